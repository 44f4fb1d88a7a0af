/*
 * Test script that builds its own deck and sprite controller, shows a card in sprite 0 and hides
 * sprite 1. Pressing A shows sprite 1 with a newly drawn card. Pressing B hides sprite 1 and deals
 * a new card into sprite 0. The label always shows value[1] and type of the latest card.
 */
using UnityEngine;
using Assets.Cards;

namespace Assets.Cards.Pyramid
{
    public class TwoCardTest : MonoBehaviour
    {
        public tk2dSprite[] cardSprite;
        public tk2dTextMesh logLabel;

        private DeckManager deckManager;
        private CardSpriteController cardSpriteController;

        private Deck.Card card;

        private void Start()
        {
            deckManager = new DeckManager();
            cardSpriteController = new CardSpriteController();
            deckManager.CreateDeck();
            deckManager.ShuffleDeck();

            cardSpriteController.Initialize();

            cardSprite[1].gameObject.SetActive(false);

            GetNewCard();
        }

        private void GetNewCard()
        {
            card = deckManager.GetCard();
            cardSpriteController.SetCard(card, cardSprite[0]);
            logLabel.text = card.value[1] + " " + card.type;
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.A))
            {
                // Each A press draws again, so repeated presses replace the card in sprite 1.
                card = deckManager.GetCard();

                cardSprite[1].gameObject.SetActive(true);

                cardSpriteController.SetCard(card, cardSprite[1]);
                logLabel.text = card.value[1] + " " + card.type;

            } else if (Input.GetKeyDown(KeyCode.B))
            {
                cardSprite[1].gameObject.SetActive(false);
                GetNewCard();
            }
        }
    }
}
