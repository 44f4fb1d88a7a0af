/*
 * Runs the spread of face-down cards in the circle game. On register it lays out the buttons.
 * After that it lets only one card be taken per turn: a tap is ignored until the Selecting state
 * re-arms isPlaying. Each taken card is hidden, counted down and reported by index through
 * OnSelectCardSignal. When the game returns to WaitForPlayer with no cards left, it ends the game
 * and shows the over message.
 */
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Cards.Circle
{
    public class CircleCardsMediator : Mediator
    {
        string lblCIRCLEOVER = LocalizationText.GetText("lblCIRCLEOVER");
        int cardCount;
        List<tk2dSprite> cards = new List<tk2dSprite>();
        /// <summary>
        /// Starts true, so the first tap is accepted even before any Selecting state arrives.
        /// </summary>
        bool isPlaying = true;

        public CircleCardsMediator() { }

        [Inject]
        public CircleCardsView view { get; set; }
        [Inject]
        public OnSelectCardSignal onSelectCard { get; set; }
        [Inject]
        public OnUpdateCircleSignal onUpdateCircleSignal { get; set; }
        [Inject]
        public OnGeneralMessageSignal onGeneralMessageSignal { get; set; }
        
        public override void OnRegister()
        {
            base.OnRegister();
            
            PutCardsinCircle();

            onUpdateCircleSignal.AddListener(OnUpdateGame);
            onGeneralMessageSignal.AddListener(OnGeneralMessage);

            // Counted after the layout; it drops by one for each accepted tap.
            cardCount = view.cardsButtons.Length;
        }

        private void OnGeneralMessage(bool isOpen, string message)
        {
        }

        private void OnUpdateGame(GameState state)
        {
            if(state == GameState.WaitForPlayer)
            {
                if (cardCount <= 0)
                {
                    // Dispatching End from inside this listener notifies the other
                    // OnUpdateCircleSignal listeners before this call returns.
                    onUpdateCircleSignal.Dispatch(GameState.End);
                    onGeneralMessageSignal.Dispatch(true, lblCIRCLEOVER);
                }
            }
            else if(state == GameState.Selecting)
            {
                isPlaying = true;
            }
        }

        void PutCardsinCircle()
        {
            float distanceFrom = 6.78f;
            float angle = 0f;
            for (int i = 0; i < view.cardsButtons.Length; i++)
            {
                // The pointer turns a further 6.78 degrees about Z before each card copies
                // setCardPos's current pose; e.g. card 0 sees 6.78 degrees and card 2 sees 20.34.
                view.pointer.rotation = Quaternion.Euler(Vector3.forward * (angle+=distanceFrom));
                view.cardsButtons[i].transform.position = view.setCardPos.position;
                view.cardsButtons[i].transform.rotation = view.setCardPos.rotation;
                // Both child sprites get sorting order i, so later cards draw above earlier ones.
                view.cardsButtons[i].GetComponentsInChildren<tk2dSprite>()[0].SortingOrder = i;
                view.cardsButtons[i].GetComponentsInChildren<tk2dSprite>()[1].SortingOrder = i;
                view.cardsButtons[i].OnDownUIItem += OnDownCardButton;
                // The index is stored in the object name so that OnDownCardButton can recover it
                // with int.Parse.
                view.cardsButtons[i].name = i.ToString();
            }
        }

        private void OnDownCardButton(tk2dUIItem item)
        {
            if (isPlaying)
            {
                isPlaying = false;
                int index = int.Parse(item.name);
                onSelectCard.Dispatch(index);
                item.gameObject.SetActive(false);
                cardCount -= 1;
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
