/*
 * Checks DeckManager and Deck directly, then Purple, Pyramid and Difference branches through the
 * game. The card checks fix the frame layout that Game.Rank and Game.IsRed assume: suits in blocks
 * of 13, the ace first in each block, and Hearts from frame 26. The game checks reach the skip
 * window, a lone player and a second-try hit.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Cards;
using Assets.Cards.Purple;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The rules and branches the screens and games rest on.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void Deck_DealsEachOfTheFiftyTwoCardsOnceThenReshufflesThem()
        {
            DeckManager deck = new DeckManager();
            deck.CreateDeck();
            deck.ShuffleDeck();
            // Draws the whole deck. Every (type, value[1]) pair must differ, value[1] must span 2
            // to 14, and the suits from Hearts on must be exactly the red ones.
            List<Deck.Card> drawn = Enumerable.Range(0, 52).Select(i => deck.GetCard()).ToList();
            Assert.Equal(52, drawn.Select(card => (card.type, card.value[1])).Distinct().Count());
            Assert.Equal(new[] { 2, 14 }, new[] { drawn.Min(card => card.value[1]), drawn.Max(card => card.value[1]) });
            Assert.All(drawn, card => Assert.Equal(card.type >= Deck.CardType.Hearts, card.color == Deck.Color.Red));
            Assert.True(deck.IsDeckComplete);

            // The 53rd draw starts a fresh deck, so IsDeckComplete drops and the card repeats one
            // already drawn.
            Deck.Card again = deck.GetCard();
            Assert.False(deck.IsDeckComplete);
            Assert.Contains(drawn, card => Deck.CompareCards(card, again));
        }

        [Fact]
        public void CardSprites_TakeTheSuitsBlockWithTheAceFirst()
        {
            CardSpriteController sprites = new CardSpriteController();
            sprites.Initialize();
            tk2dSprite sprite = new GameObject("card").AddComponent<tk2dSprite>();
            List<Deck.Card> cards = new Deck().InitializeCards();
            // Sets each card of a fresh Deck on one sprite and reads its frame. Frames 0 to 51
            // must follow list order, and card 26 must be the ace of Hearts. Game.Rank relies on
            // this: 26 % 13 is 0, which it reads as 14.
            int[] frames = cards.Select(card =>
            {
                sprites.SetCard(card, sprite);
                return sprite.spriteId;
            }).ToArray();
            Assert.Equal(Enumerable.Range(0, 52), frames);
            Assert.Equal((14, Deck.CardType.Hearts), (cards[26].value[1], cards[26].type));
        }

        /// <summary>
        /// Guesses every option in turn, checking each judgement against the cards shown, the pile
        /// count in each message, and both answers to the skip window.
        /// </summary>
        [Fact]
        public void Purple_JudgesEveryOptionCountsThePileAndOffersToPassIt()
        {
            Game.Start();
            Game.ToMenu(2);
            Game.Do("tap 1", "tap player", "wait 1.5");
            // Option values double as tap indices. The first guess is black, since only colours
            // are offered then; later guesses cycle through plan by loop count.
            Option[] plan = { Option.black, Option.major, Option.minor, Option.purple, Option.equal, Option.red };
            HashSet<string> seen = new HashSet<string>();
            int card = 0, pile = 0, turn = 0, last = -1;
            // Stops once all nine outcomes are seen (the six options plus wrong, no and yes), or
            // after 400 guesses.
            for (int i = 0; i < 400 && seen.Count < 9; i++)
            {
                Option option = last < 0 ? Option.black : plan[i % plan.Length];
                Game.Do("tap " + (int)option);
                int shown = Game.Sprite("CardsView/card" + card);
                card = (card + 1) % 4;
                // purple is right when the shown card and the next slot's card differ in colour;
                // it then takes both cards, so the pile grows by 2.
                bool right = option == Option.black ? !Game.IsRed(shown)
                    : option == Option.red ? Game.IsRed(shown)
                    : option == Option.equal ? Game.Rank(shown) == Game.Rank(last)
                    : option == Option.minor ? Game.Rank(shown) < Game.Rank(last)
                    : option == Option.major ? Game.Rank(shown) > Game.Rank(last)
                    : Game.IsRed(shown) != Game.IsRed(Game.Sprite("CardsView/card" + card));
                if (option == Option.purple)
                {
                    shown = Game.Sprite("CardsView/card" + card);
                    card = (card + 1) % 4;
                }
                last = shown;
                pile += option == Option.purple ? 2 : 1;
                seen.Add(option.ToString());

                // The pile counts cards taken since the last wrong guess. For example, right
                // guesses on black then major give 2 and a pile message, and a third right card
                // opens the skip window.
                if (!right)
                {
                    Assert.Equal("Wrong! Drink " + pile + (pile == 1 ? " sip" : " sips"), Game.Text("window/message"));
                    pile = 0;
                    seen.Add("wrong");
                    Game.Do("tap close");
                }
                else if (pile <= 2)
                {
                    Assert.Equal(pile + (pile == 1 ? " card in the pile" : " cards in the pile"), Game.Text("window/message"));
                    Game.Do("tap close", "wait 1.5");
                    continue;
                }
                else if (!seen.Contains("no"))
                {
                    Assert.Equal("Pass the pile to the next player?", Game.Text("SkipTurnView/message"));
                    Game.Do("tap no");
                    Assert.Equal(pile + " cards in the pile", Game.Text("window/message"));
                    Game.Do("tap close", "wait 1.5");
                    seen.Add("no");
                    continue;
                }
                else
                {
                    Game.Do("tap yes");
                    seen.Add("yes");
                }
                turn++;
                Assert.Equal("player " + (turn % 2 + 1), Game.Text("PlayersView/name"));
                Game.Do("tap player", "wait 1.5");
            }
            Assert.Equal(9, seen.Count);
        }

        [Fact]
        public void Pyramid_ALonePlayerStartsWithTheColourRound()
        {
            Game.Start();
            Game.ToMenu(1);
            Game.Do("tap 0", "tap player");
            Assert.NotNull(Game.Shown("ColorView/red"));
            Assert.Null(Game.Shown("CardValueView/higher"));
        }

        [Fact]
        public void Difference_AHitOnTheSecondTryMakesTheDealerDrinkOneAndPassesTheTurn()
        {
            Game.Start();
            Game.ToMenu(2);
            Game.Do("tap next", "tap 5", "tap player", "wait 2");
            int hidden = Game.Sprite("CardView/hidden");
            // The miss taps choice 1 or 0, whichever differs from the hidden card's frame; the hit
            // taps the choice whose index equals that frame.
            Game.Do("tap " + (hidden == 0 ? 1 : 0), "tap close", "tap " + hidden);
            Assert.Equal("Found it! The dealer drinks 1 shot", Game.Text("window/message"));
            Game.Do("tap close");
            Assert.Equal("player 2", Game.Text("PlayerView/name"));

            Game.Do("tap player", "wait 2");
            hidden = Game.Sprite("CardView/hidden");
            // Two misses at (hidden + 1) % 12 and (hidden + 2) % 12 (for example 0 and 1 when the
            // frame is 11) make player 2 drink.
            Game.Do("tap " + (hidden + 1) % 12, "tap close", "tap " + (hidden + 2) % 12);
            Assert.StartsWith("player 2 drinks", Game.Text("window/message"));
        }
    }
}
