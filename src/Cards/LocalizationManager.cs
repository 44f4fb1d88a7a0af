/*
 * Fills each listed text mesh once at start with the localized string for its key;
 * localizationTextModel pairs a mesh with that key in the inspector.
 */
using UnityEngine;

namespace Cards
{
    public class LocalizationManager : MonoBehaviour
    {
        public localizationTextModel[] text;

        private void Start()
        {
            for (int i = 0; i < text.Length; i++)
            {
                text[i].label.text = LocalizationText.GetText(text[i].localizationString);
            }

        }
    }

    [System.Serializable]
    public class localizationTextModel
    {
        public tk2dTextMesh label;
        public string localizationString;
    }
}
