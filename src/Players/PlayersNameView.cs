/*
 * Inspector references for the name screen: the text input, the outer, select and edit panels, the
 * save and next buttons, and one button per player slot.
 */
using strange.extensions.mediation.impl;

namespace Assets.Cards.Players
{
    internal class PlayersNameView : View
    {

       
        public tk2dUITextInput nameInput;
        public UnityEngine.GameObject container;
        public UnityEngine.GameObject selectContainer;
        public UnityEngine.GameObject editContainer;
        public tk2dUIItem savePlayer;
        public tk2dUIItem nextButton;
        public tk2dUIItem[] playersButtons;



    }

}
