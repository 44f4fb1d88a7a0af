using System;
using UnityEngine.SceneManagement;

namespace RTSF.Utils
{
    /// <summary>
    /// Loads scenes one at a time and tells when the new one has loaded.
    /// </summary>
    public class SceneLoaderBase
    {
        public Action OnLoadComplete;

        public void Initialize()
        {
            SceneManager.sceneLoaded += OnSceneLoaded;
        }

        public void LoadLevel(string scene)
        {
            SceneManager.LoadScene(scene);
        }

        /// <summary>
        /// A single-mode load, so the new scene replaces lastScene.
        /// </summary>
        public void LoadLevel(string scene, string lastScene)
        {
            LoadLevel(scene);
        }

        private void OnSceneLoaded(Scene scene, LoadSceneMode mode)
        {
            if (OnLoadComplete != null)
            {
                OnLoadComplete();
            }
        }
    }
}
