/*
 * Lets the player cycle the game language among three codes from a button. The chosen index is
 * kept in PlayerPrefs so it survives restarts, and it is applied through LocalizationText both at
 * start and on each press.
 */
using UnityEngine;

namespace Assets
{
    public class LanguageManager : MonoBehaviour
    {
        public tk2dUIItem languageButton;
        public tk2dTextMesh languagelabel;
        public tk2dTextMesh languageTitle;

        private int currentLanguage;
        private string[] languages = new string[] { "EN", "FR", "ES" };


        private void Start()
        {
            languageButton.OnDown += LanguageButton_OnDown;
            // An absent key reads as 0, so a first run starts on EN; the stored value must stay
            // within 0–2 to index languages.
            currentLanguage = PlayerPrefs.GetInt("language");
            languagelabel.text = languages[currentLanguage];
            LocalizationText.SetLanguage(languages[currentLanguage]);
        }

        private void LanguageButton_OnDown()
        {
            currentLanguage++;

            // From ES at 2 a press reaches 3, which wraps back to EN at 0.
            if (currentLanguage >= languages.Length)
            {
                currentLanguage = 0;
            }

            LocalizationText.SetLanguage(languages[currentLanguage]);
            languagelabel.text = languages[currentLanguage];
            languageTitle.text = LocalizationText.GetText("currentLanguage");
            PlayerPrefs.SetInt("language", currentLanguage);

        }
    }
}
