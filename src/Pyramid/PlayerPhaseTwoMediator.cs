/*
 * Shows each player's dealt cards during the pyramid's second phase and highlights a card when the
 * players controller reports a match. OnRegister maps player indices 0 to 5 to the view's sprite
 * lists, collects each container's label and hides everything. StartPhaseTwoSignal then reveals
 * the containers of the active players, names them from PlayersModel and paints their cards. Each
 * OnCardFind event starts a coroutine on the injected runner that enlarges the matched card for a
 * few seconds.
 */
using Assets.Cards.Players;
using DG.Tweening;
using strange.extensions.mediation.impl;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Cards.Pyramid
{

    public class PlayerPhaseTwoMediator : Mediator
    {

        [Inject]
        public PlayerPhaseTwoView view { get; set; }

        [Inject]
        public PlayersController playersController { get; set; }

        [Inject]
        public StartPhaseTwoSignal startPhase { get; set; }

        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        [Inject]
        public RTSF.Utils.Strange.IRoutineRunner runner { get; set; }



        /// <summary>
        /// The key is the 0-based player index, and each list holds that player's card sprites in
        /// slot order.
        /// </summary>
        private Dictionary<int, List<tk2dSprite>> playersCardsList = new Dictionary<int, List<tk2dSprite>>();
        /// <summary>
        /// One label per container, in container order, taken from the first text mesh under it.
        /// </summary>
        private List<tk2dTextMesh> playersLabel = new List<tk2dTextMesh>();

        public override void OnRegister()
        {
            base.OnRegister();
           

            playersCardsList.Add(0, view.cardsPlayer1);
            playersCardsList.Add(1, view.cardsPlayer2);
            playersCardsList.Add(2, view.cardsPlayer3);
            playersCardsList.Add(3, view.cardsPlayer4);
            playersCardsList.Add(4, view.cardsPlayer5);
            playersCardsList.Add(5, view.cardsPlayer6);

        
            startPhase.AddListener(OnStartPhase);

            playersController.OnCardFind += OnFindCardInPlayer;

            for(int i = 0; i < view.cardsPlayersContainer.Length; i++)
            {
                playersLabel.Add(view.cardsPlayersContainer[i].GetComponentInChildren<tk2dTextMesh>());
                view.cardsPlayersContainer[i].SetActive(false);
            }

            // The whole view stays hidden until StartPhaseTwoSignal arrives.
            view.gameObject.SetActive(false);

        }

      
        private void OnStartPhase()
        {
            view.gameObject.SetActive(true);

            // Only the first GetTotalPlayers containers are shown; the rest stay hidden from
            // OnRegister.
            for (int i = 0; i < playersController.GetTotalPlayers; i++)
            {
                playersLabel[i].text = PlayersModel.playersNameList[i];
                view.cardsPlayersContainer[i].SetActive(true);
                List<Deck.Card> playerCardList = playersController.GetPlayerCards(i);

                // The loop runs over sprite slots, so the player's card list needs at least as
                // many cards as that player has sprites.
                for (int c = 0; c < playersCardsList[i].Count; c++)
                {
                    cardSpriteController.SetCard(playerCardList[c],playersCardsList[i][c]);
                }

            }

        }

        private void OnFindCardInPlayer(int player,int index)
        {
            // player and index select the sprite from the map built in OnRegister.
            runner.StartCoroutine(EnlargeCard(playersCardsList[player][index]));
        }

        IEnumerator EnlargeCard(tk2dSprite card)
        {
            // The sorting order is saved so that the card returns to its layer after being raised
            // to 4.
            int sort = card.SortingOrder;

            card.SortingOrder = 4;

            // Tweens the scale to 0.3 over 0.5 s after a 0.5 s delay, so the growth ends about 1 s
            // in, inside the 3 s wait.
            DOTween.To(() => card.scale, x => card.scale = x, Vector3.one * 0.3f, 0.5f).SetDelay(0.5f);

            yield return new WaitForSeconds(3);

            // The scale is set to 0.2 directly rather than restored from a saved value, so these
            // sprites are expected to rest at 0.2.
            card.scale = Vector3.one * 0.2f;

            card.SortingOrder = sort;

        }










        public override void OnRemove()
        {
            base.OnRemove();
        }

    
    }

}
