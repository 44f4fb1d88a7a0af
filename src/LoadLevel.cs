/*
 * A scene loader that survives scene changes. It picks the language and builds the localized
 * content, then loads Home. For each later request it shows a loading overlay with rocking text
 * until SceneLoaderBase reports completion.
 */
using DG.Tweening;
using RTSF.Utils;
using UnityEngine;

namespace Assets.Cards
{
    public class LoadLevel : MonoBehaviour
    {
        public GameObject loaderBG;
        public Transform loadingText;
        public tk2dTextMesh loadingLabel;

        private SceneLoaderBase loaderBase;
        private string lastScene = string.Empty;
        private string gameId = "YOUR_GAME_ID";

        private void Start()
        {

            DontDestroyOnLoad(this);


            loaderBase = new SceneLoaderBase();
            loaderBase.Initialize();
            loaderBase.OnLoadComplete += OnLoad;
            SetLanguage();
            loaderBase.LoadLevel("Home");
            lastScene = "Home";

            // Rocks the text to 15° and back endlessly; LoadScene resumes this tween and OnLoad
            // pauses it.
            loadingText.DOLocalRotate(new Vector3(0, 0, 15), 0.5f).SetLoops(-1, LoopType.Yoyo);


        }

        private static void SetLanguage()
        {
            if (PlayerPrefs.HasKey("language"))
            {
                LocalizationText.SetLanguage(PlayerPrefs.GetString("language"));
            }
            else
            {
                // With no saved language, Spanish is the default.
                LocalizationText.SetLanguage("ES");
            }
            LocalizationText.CreateContent();
        }

        public void LoadScene(string scene)
        {
            loadingLabel.text = LocalizationText.GetText("loadingText");

            loaderBG.SetActive(true);
            // The previous scene name is passed along and then replaced, so lastScene names the
            // scene most recently requested.
            loaderBase.LoadLevel(scene, lastScene);
            lastScene = scene;
            loadingText.DOPlay();
        }


        private void OnLoad()
        {
            loadingText.DOPause();
            Debug.Log("load complete");
            loaderBG.SetActive(false);
        }
    }
}
