/*
 * The Home screen. It wires the menu, shop and warning buttons and picks the warning sprite for
 * the current language; scene changes go through the persistent LoadLevel.
 */
using Assets.Cards;
using UnityEngine;

public class HomeManager : MonoBehaviour
{
    public tk2dUIItem menuButton;
    public tk2dUIItem shopButton;
    public tk2dUIItem warningButton;

    private void Start()
    {
        menuButton.OnDown += MenuButton_OnDown;
        shopButton.OnDown += onShopButton;
        warningButton.OnDown += OnWarningButton;

        // Any code other than ES, FR or EN leaves the warning sprite as it was set in the scene.
        switch (LocalizationText.GetLanguage())
        {
            case "ES":
                warningButton.GetComponentInChildren<tk2dSprite>().SetSprite(7); //Espanish
                break;

            case "FR":
                warningButton.GetComponentInChildren<tk2dSprite>().SetSprite(5); //French
                break;

            case "EN":
                warningButton.GetComponentInChildren<tk2dSprite>().SetSprite(6); //English
                break;
        }

    }

    void onShopButton()
    {
        FindObjectOfType<LoadLevel>().LoadScene("Store");
    }
    private void OnWarningButton()
    {
        // Tapping the warning only hides it.
        warningButton.gameObject.SetActive(false);
    }

    private void MenuButton_OnDown()
    {
        Debug.Log("Load Menu");
        FindObjectOfType<LoadLevel>().LoadScene("Players");
    }
}
