/*
 * Builds a 52-card deck and deals from it. Deck creates one card per suit and rank, with the ace
 * stored as 14, and compares two cards by color, suit and rank. DeckManager keeps the list and a
 * deal position. GetCard hands out cards in list order and reshuffles the same list when it runs
 * out, while CheckCardIndex reads a card by position without moving the deal position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using ZMB.Utils;

namespace Assets.Cards
{
    public class Deck
    {
        const int CARDSNUMBER = 13;

        public enum Color
        {
            Black,
            Red
        };

        public enum CardType
        {
            Clubs,
            Spades,
            Hearts,
            Diamons
        };

        public struct Card
        {
            /// <summary>
            /// value[0] holds the suit index 0 to 3 and value[1] the rank 2 to 14.
            /// </summary>
            public int[] value;
            public CardType type;
            public Color color;
        }

        public static bool CompareCards(Card card, Card card2)
        {
            // value[0] is not compared, so two cards match when color, suit and rank agree.
            if (card.color != card2.color)
            {
                return false;
            }
            else if(card.type != card2.type)
            {
                return false;
            }
            else if (card.value[1] != card2.value[1])
            {
                return false;
            }
            return true;
        }

        public List<Card> InitializeCards()
        {
            List<Card> list = new List<Card>();

            for (int x = 0; x < 4; x++)
            {
                for (int y = 0; y < CARDSNUMBER; y++)
                {
                    Card card = new Card();
                    card.value = new int[2] { x, y + 1 };

                    // Rank 1 is stored as 14 so the ace counts above King 13 in rank comparisons;
                    // e.g. x=2, y=0 gives the ace of Hearts as {2, 14}.
                    if(y == 0){
                        card.value[1] = 14;
                    }

                    switch (x)
                    {
                        case 0:
                            card.color = Color.Black;
                            card.type = CardType.Clubs;
                            break;
                        case 1:
                            card.color = Color.Black;
                            card.type = CardType.Spades;
                            break;
                        case 2:
                            card.color = Color.Red;
                            card.type = CardType.Hearts;
                            break;
                        case 3:
                            card.color = Color.Red;
                            card.type = CardType.Diamons;
                            break;
                    }
                    list.Add(card);
                }
            }
            return list;
        }
    }

    public class DeckManager
    {
        protected List<Deck.Card> cards = new List<Deck.Card>();
        int MAXDECKS = 1;
        int currentDeckPosition;
        
        public bool IsDeckComplete
        {
            get
            {
                // True once every card has been dealt; CreateDeck and ResetIndexCards make it
                // false again for a non-empty list.
                return currentDeckPosition >= cards.Count;
            }
        }

        public void CreateDeck()
        {
            // With MAXDECKS at 1 the list ends up holding the 52 cards in suit-then-rank order,
            // and dealing restarts from the top.
            for (int i = 0; i < MAXDECKS; i++)
            {
                Deck deck = new Deck();
                cards.Clear();
                cards.AddRange(deck.InitializeCards());
            }
            currentDeckPosition = 0;
        }

        public void ShuffleDeck()
        {
            // The list is passed by ref to ListHelpers.RandomizeList, so the helper may replace
            // the list instance.
            ListHelpers.RandomizeList(ref cards);
        }

        public Deck.Card GetCard()
        {
            // On an exhausted deck the position restarts at zero and the same cards are reshuffled
            // before dealing goes on.
            if (currentDeckPosition >= cards.Count)
            {
                ResetIndexCards();
                ShuffleDeck();
            }
            Deck.Card card = cards[currentDeckPosition];
            currentDeckPosition += 1;
            return card;
        }

        public Deck.Card CheckCardIndex(int card)
        {
            // An empty list is first filled, unshuffled, by CreateDeck; an index outside 0 to
            // Count-1 throws ArgumentOutOfRangeException either way.
            if (cards.Count > 0)
            {
                return cards[card];
            }

            CreateDeck();
            return cards[card];
        }

        public void ResetIndexCards()
        {
            currentDeckPosition = 0;
        }

        internal void RemoveCards(Dictionary<int, List<Deck.Card>> playersCards)
        {
            Debug.Log(cards.Count);
            foreach (KeyValuePair<int, List<Deck.Card>> card in playersCards)
            {
                for (int i = 0; i < card.Value.Count; i++)
                {
                    cards.RemoveAll(x => x.color == card.Value[i].color && x.value == card.Value[i].value);
                }
            }
            Debug.Log(cards.Count);
        }
    }
}
