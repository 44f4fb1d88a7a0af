/*
 * Shows the drawn card and its rule in the circle game. When a card is selected it draws the next
 * card from the deck and shows its sprite and rule text. After three seconds a tap on the card
 * closes it, and one second after closing it sends WaitForPlayer to begin the next turn. Both End
 * and WaitForPlayer hide the container.
 */
using Assets.Cards;
using System.Collections;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace Assets.Cards.Circle
{
    public class RuleCardMediator : Mediator
    {
        bool isAbleToClose = false; 
        public RuleCardMediator() { }

        [Inject]
        public RuleCardView view { get; set; }

        [Inject]
        public OnUpdateCircleSignal onUpdateCircleSignal { get; set; }

        [Inject]
        public OnSelectCardSignal onSelectCardSignal { get; set; }

        [Inject]
        public RuleController ruleController { get; set; }

        [Inject]
        public DeckManager deckManager { get; set; }
        
        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            // The controller reads rules from the view's own RulesModel, so GetRule works only
            // after this call.
            ruleController.Initilize(view.rules);

            view.card.OnDown += Card_OnDown;
            onSelectCardSignal.AddListener(OnSelectCard);
            onUpdateCircleSignal.AddListener(OnUpdateCircle);
            view.card.gameObject.SetActive(false);
            view.contanier.SetActive(false);
            view.ruleLabel.text = string.Empty;
        }

        private void OnUpdateCircle(GameState state)
        {
            if(state == GameState.End)
            {
                view.contanier.SetActive(false);
            }
            else if(state == GameState.WaitForPlayer)
            {
                view.contanier.SetActive(false);
            }
        }

        private void OnSelectCard(int indexCard)
        {
            // The tapped index is not used: the card always comes from the top of the deck through
            // DeckManager.GetCard, which reshuffles when the deck runs out.
            Deck.Card card = GetCard(view.cardSprite);

            view.ShowCard(ruleController.GetRule(card.value[1]));

            StartCoroutine(WaitToClose());
        }

        private Deck.Card GetCard(tk2dSprite cardSprite)
        {
            Deck.Card card = deckManager.GetCard();
            view.contanier.SetActive(true);
            cardSpriteController.SetCard(card, cardSprite);
            return card;
        }

        IEnumerator WaitToClose()
        {
            yield return new WaitForSeconds(3);
            isAbleToClose = true;
        }

        private void Card_OnDown()
        {
            // isAbleToClose is set only by WaitToClose and cleared here, so a second tap during
            // the close tween starts no second turn change.
            if (isAbleToClose)
            {
                isAbleToClose = false;
                view.Close();
                StartCoroutine(WaitToNextPlayer());
            }
        }

        IEnumerator WaitToNextPlayer()
        {
            yield return new WaitForSeconds(1);
            onUpdateCircleSignal.Dispatch(GameState.WaitForPlayer);
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
