/*
 * Test script that builds its own deck and sprite controller, shows the first card in sprite 0 and
 * hides sprites 1 and 2. Each A press advances an index. For indexes 1 and 2 it shows that sprite
 * and deals a card into it. Past 2 it hides sprites 1 and 2 and returns the index to 0, leaving
 * sprite 0's card as it was.
 */
using UnityEngine;
using Assets.Cards;

namespace Assets.Cards.Pyramid
{
    public class ThreeCardTest : MonoBehaviour
    {
        public tk2dSprite[] cardSprite;
        public tk2dTextMesh logLabel;

        private DeckManager deckManager;
        private CardSpriteController cardSpriteController;

        private Deck.Card card;

        /// <summary>
        /// Index of the sprite that receives the next dealt card, from 0 to 2.
        /// </summary>
        private int currentCard;

        private void Start()
        {
            deckManager = new DeckManager();
            cardSpriteController = new CardSpriteController();
            deckManager.CreateDeck();
            deckManager.ShuffleDeck();

            cardSpriteController.Initialize();


            cardSprite[1].gameObject.SetActive(false);
            cardSprite[2].gameObject.SetActive(false);

            GetNewCard();
        }

        private void GetNewCard()
        {
            card = deckManager.GetCard();
            cardSpriteController.SetCard(card, cardSprite[currentCard]);
            logLabel.text = card.value[1] + " " + card.type;
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                currentCard++;
                card = deckManager.GetCard();

                // Wrap case: a press at index 2 makes it 3, which resets it to 0.
                if (currentCard > 2)
                {
                    currentCard = 0;

                    cardSprite[1].gameObject.SetActive(false);
                    cardSprite[2].gameObject.SetActive(false);
                }
                else
                {
                    cardSprite[currentCard].gameObject.SetActive(true);
                    GetNewCard();
                }
            }
        }
    }
}
