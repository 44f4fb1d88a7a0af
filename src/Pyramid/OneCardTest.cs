/*
 * Test script that builds and shuffles its own deck and creates its own sprite controller with
 * new, without injection. It shows one card on start and deals the next card each time A is
 * pressed. Each time it writes the card's value[1] and type to the label.
 */
using UnityEngine;
using Assets.Cards;

namespace Assets.Cards.Pyramid
{
    public class OneCardTest : MonoBehaviour
    {
        public tk2dSprite cardSprite;
        public tk2dTextMesh logLabel;

        private DeckManager deckManager;
        private CardSpriteController cardSpriteController;

        /// <summary>
        /// The most recently drawn card, replaced on every A press.
        /// </summary>
        private Deck.Card card;

        private void Start()
        {
            deckManager = new DeckManager();
            cardSpriteController = new CardSpriteController();
            deckManager.CreateDeck();
            deckManager.ShuffleDeck();

            cardSpriteController.Initialize();

            GetNewCard();
        }

        private void GetNewCard()
        {
            card = deckManager.GetCard();
            SetCardSprite(card);
            logLabel.text = card.value[1] + " " + card.type;
        }

        private void SetCardSprite(Deck.Card card)
        {
            cardSpriteController.SetCard(card, cardSprite);
        }

        private void Update()
        {
            if(Input.GetKeyDown(KeyCode.A))
            {
                GetNewCard();
            }
        }
    }
}
