/*
 * Drives the single hidden answer card in the Difference game from game-state signals. It hides
 * the card while a player is being prompted, deals a random card face-down when the state reaches
 * WaitForCard, then moves the game on to Play, and flips the card face-up when the game ends. The
 * dealt card is stored in the injected DifferenceModel.
 */
using Assets.Cards.Audio;
using DG.Tweening;
using RTSF.Utils.Strange;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards.Difference
{
    public class CardMediator : Mediator
    {
        [Inject]
        public CardView view { get; set; }

        [Inject]
        public UpdateGameStateSignal updateGameStateSignal { get; set; }

        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        [Inject]
        public DeckManager deckManager { get; set; }

        [Inject]
        public DifferenceModel model { get; set; }

        [Inject]
        public OnEndGameSignal onEndGame { get; set; }

        public bool isCardOpen;
        public bool isPlaying;

        public override void OnRegister()
        {
            base.OnRegister();
            updateGameStateSignal.AddListener(OnUpdateGame);
            onEndGame.AddListener(OnEndGame);
            view.CoverCard();
            view.cardButton.OnDown += CardButton_OnDown;
            // The card starts hidden until the first WaitForCard deals it.
            view.card.gameObject.SetActive(false);
        }

        private void OnEndGame()
        {
            view.ShowCard();
        }

        private void CardButton_OnDown()
        {
        }

        private void OnUpdateGame(GameState state)
        {
            if (state == GameState.WaitForPlayer)
            {
                view.card.gameObject.SetActive(false);
                isCardOpen = false;
                isPlaying = false;
            }
            else if (state == GameState.WaitForCard)
            {
                view.CoverCard();
                // The integer overload of Random.Range excludes the upper bound, so the index
                // drawn is one of 0–11.
                model.answerCard = deckManager.CheckCardIndex(Random.Range(0, 12));
                cardSpriteController.SetCard(model.answerCard, view.card);
                view.card.gameObject.SetActive(true);
                isPlaying = true;
                // Play is dispatched from inside this WaitForCard handling, after the card is set
                // and made visible.
                updateGameStateSignal.Dispatch(GameState.Play);
            }
        }

        public override void OnRemove()
        {
            base.OnRemove();
            updateGameStateSignal.RemoveListener(OnUpdateGame);
            onEndGame.RemoveListener(OnEndGame);
        }
    }
}
