/*
 * Runs the row of choice cards in the Difference game. Each button is named by its position and
 * paired with the deck card at that position. The cards are covered and re-skinned when a turn
 * starts, flipped face-up on Play, and a tapped position is reported through OnSelectCardSignal.
 * Only one tap is accepted until Play or Continue allows another.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Cards.Difference
{
    public class SelectMediator : Mediator
    {
        [Inject]
        public SelectView view { get; set; }

        [Inject]
        public UpdateGameStateSignal updateGameStateSignal { get; set; }

        [Inject]
        public OnSelectCardSignal onSelectCardSignal { get; set; }

        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        [Inject]
        public DeckManager deckManager { get; set; }

        private bool isPlaying;
        /// <summary>
        /// Filled once at registration, parallel to view.cardButtons: entry i is the card drawn on
        /// button i.
        /// </summary>
        private List<Deck.Card> cardList = new List<Deck.Card>();

        public override void OnRegister()
        {
            base.OnRegister();

            updateGameStateSignal.AddListener(OnUpdateGame);

            for (int i = 0; i < view.cardButtons.Length; i++)
            {
                tk2dSprite sprite = view.cardButtons[i].GetComponent<tk2dSprite>();
                view.cardsSprites.Add(sprite);
                // The index stored in the name is how OnDownCardButton recovers which button was
                // tapped.
                view.cardButtons[i].name = i.ToString();
                view.cardButtons[i].OnDownUIItem += OnDownCardButton;
                Deck.Card card = deckManager.CheckCardIndex(i);
                cardList.Add(card);
            }

            view.container.SetActive(false);
        }

        private void OnUpdateGame(GameState state)
        {
            if (state == GameState.WaitingForMessage)
            {
                InitilizeCards();
            }
            else if (state == GameState.Play)
            {
                deckManager.ResetIndexCards();
                view.container.SetActive(true);
                view.ShowCards();
                isPlaying = true;
            }
            else if (state == GameState.Continue)
            {
                // Continue re-arms selection without re-showing or re-dealing the cards.
                isPlaying = true;
            }
            else if (state == GameState.WaitForPlayer)
            {
                // The row is hidden during the player prompt; Play shows it again.
                view.container.SetActive(false);
            }
        }

        private void InitilizeCards()
        {
            for (int i = 0; i < view.cardButtons.Length; i++)
            {
                tk2dSprite sprite = view.cardButtons[i].GetComponent<tk2dSprite>();
                view.CoverCard(sprite.transform);
                cardSpriteController.SetCard(cardList[i], sprite);
            }
        }

        private void OnDownCardButton(tk2dUIItem item)
        {
            if (isPlaying)
            {
                // Cleared before dispatching, so later taps are ignored until Play or Continue
                // sets it again.
                isPlaying = false;
                int index = int.Parse(item.name);
                onSelectCardSignal.Dispatch(index);
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            updateGameStateSignal.RemoveListener(OnUpdateGame);
        }
    }
}
