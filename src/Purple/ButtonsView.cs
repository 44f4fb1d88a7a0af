/*
 * Shows or hides the buttons from index 2 onward and leaves the first two as they are, so those
 * stay under the mediator's own control.
 */
using UnityEngine;

namespace Assets.Cards.Purple
{
    public class ButtonsView : strange.extensions.mediation.impl.View
    {
        public tk2dUIItem[] buttons;

        internal void HideButtons()
        {
            for (int i = 2; i < buttons.Length; i++)
            {
                buttons[i].gameObject.SetActive(false);
            }
        }

        internal void ShowAllButtons()
        {
            for (int i = 2; i < buttons.Length; i++)
            {
                buttons[i].gameObject.SetActive(true);
            }
        }
    }
}
