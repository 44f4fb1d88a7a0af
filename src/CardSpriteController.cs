/*
 * Maps a card to its tk2d sprite id by adding the card's rank offset to a per-suit base index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Cards
{
    public class CardSpriteController
    {
        Dictionary<Deck.CardType, int> cardSpriteIndex = new Dictionary<Deck.CardType, int>();

        /// <summary>
        /// Calling this twice on one instance throws, because Dictionary.Add rejects a key that is
        /// already present.
        /// </summary>
        public void Initialize()
        {
            cardSpriteIndex.Add(Deck.CardType.Clubs, 0);
            cardSpriteIndex.Add(Deck.CardType.Spades, 13);
            cardSpriteIndex.Add(Deck.CardType.Hearts, 26);
            cardSpriteIndex.Add(Deck.CardType.Diamons, 39);
        }

        public void SetCard(Deck.Card card, tk2dSprite cardSprite)
        {
            // Ranks 2 to 13 map to rank-1 past the suit base, and the ace, stored as 14, takes the
            // base itself; e.g. the 5 of Hearts is 4+26=30 and the ace of Spades is 13.
            if (card.value[1] != 14)
            {
                cardSprite.SetSprite((card.value[1] - 1) + cardSpriteIndex[card.type]);
            }
            else
            {
                cardSprite.SetSprite(cardSpriteIndex[card.type]);
            }
            
        }
    }
}
