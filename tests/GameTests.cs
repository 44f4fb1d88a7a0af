/*
 * Drives whole games through Game.Start, Game.ToMenu and Game.Do, then checks the screen against
 * outcomes recomputed from sprite frames with Game.Rank, Game.IsRed and the suit block frame / 13.
 * Game.Start clears PlayerPrefs, so each test begins from the same state. The waits let timed
 * animations end before the next read, and an exception the game logs fails that Game.Do step.
 */
using System.Linq;
using Assets.Cards;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The games, the audio and the card test scenes, each run from the example.
    /// </summary>
    public class GameTests
    {
        [Fact]
        public void Pyramid_PlaysFourRoundsEachThenTurnsThePyramid()
        {
            Game.Start();
            Game.ToMenu(2);
            Game.Do("tap 0");
            // Both players make the same guess each round: the colour, then higher, then inside
            // the first two cards, then the suit; kept[player, round] records the card each player
            // keeps for the pyramid hands.
            string[] guesses = { "red", "higher", "inside", "hearts" };
            int[,] kept = new int[2, 4];
            for (int round = 0; round < 4; round++)
            {
                for (int player = 0; player < 2; player++)
                {
                    Assert.Equal("player " + (player + 1), Game.Text("PlayerView/prompt/name"));
                    Game.Do("tap player", "wait 1.5", "tap " + guesses[round], "wait 2");
                    // Frames of up to three dealt cards in card order, from whichever value view
                    // shows them; the last one is the card kept in rounds 1 and 2.
                    int[] cards = new[] { 0, 1, 2 }.Select(i => Game.Shown("CardValueView/card" + i) ?? Game.Shown("RangeValueView/card" + i))
                        .Where(card => card != null).Select(card => card.GetComponent<tk2dSprite>().spriteId).ToArray();
                    kept[player, round] = round == 0 ? Game.Sprite("ColorView/card") : round == 3 ? Game.Sprite("TypeValueView/card") : cards.Last();
                    // In round 2 a tie with either bound counts as inside, so ranks 5 and 9
                    // followed by a 9 win; round 3 wins only in suit block 2, frames 26 to 38,
                    // which RuleTests shows begins with the ace of Hearts.
                    bool win = round == 0 ? Game.IsRed(Game.Sprite("ColorView/card"))
                        : round == 1 ? Game.Rank(cards[1]) > Game.Rank(cards[0])
                        : round == 2 ? Game.Rank(cards[2]) >= cards.Take(2).Min(Game.Rank) && Game.Rank(cards[2]) <= cards.Take(2).Max(Game.Rank)
                        : Game.Sprite("TypeValueView/card") / 13 == 2;
                    // 1 sip in round 0, then 2, 3 and 4 sips, so round 2 reads "You win! Give 3
                    // sips" or "You lose! Drink 3 sips".
                    string sips = round == 0 ? "1 sip" : (round + 1) + " sips";
                    Assert.Equal(win ? "You win! Give " + sips : "You lose! Drink " + sips, Game.Text("window/message"));
                    Game.Do("tap close");
                }
            }

            Assert.Null(Game.Shown("PlayerView/prompt"));
            int[][] hands = new[] { 1, 2 }.Select(hand => Enumerable.Range(0, 4).Select(c => Game.Sprite("hand" + hand + "/card" + c)).ToArray()).ToArray();
            Assert.Equal(Enumerable.Range(0, 4).Select(c => kept[0, c]), hands[0]);
            Assert.Equal(Enumerable.Range(0, 4).Select(c => kept[1, c]), hands[1]);
            Assert.Equal(("player 1", "player 2"), (Game.Text("hand1/name"), Game.Text("hand2/name")));
            Assert.True(Game.FaceDown("pyramid/card0"));
            // Tapping card9 turns pyramid/card0 face up, and the rank read here sets who gives a
            // sip once the 1.3 second wait ends.
            Game.Do("tap card9", "wait 1.2");
            Assert.False(Game.FaceDown("pyramid/card0"));
            int rank = Game.Rank(Game.Sprite("pyramid/card0"));
            Game.Do("wait 1.3");
            // Players holding that rank, player 1 first; when both hold it the message reads
            // "player 1, player 2, give 1 sip". Both sides compare ranks with the ace as 14.
            string[] holders = new[] { 0, 1 }.Where(p => hands[p].Select(Game.Rank).Contains(rank)).Select(p => "player " + (p + 1)).ToArray();
            if (holders.Length > 0)
            {
                Assert.Equal(string.Join(", ", holders) + ", give 1 sip", Game.Text("window/message"));
                Game.Do("tap close", "tap card1", "wait 1");
                Assert.False(Game.FaceDown("pyramid/card1"));
            }
            else
            {
                // With no holder no message shows, and pyramid/card0 is face down again, ready to
                // be tapped once more.
                Assert.Null(Game.Text("window/message"));
                Assert.True(Game.FaceDown("pyramid/card0"));
                Game.Do("tap card0", "wait 1");
                Assert.False(Game.FaceDown("pyramid/card0"));
            }
            Game.Do("tap back");
            Assert.Equal("Menu", Engine.SceneName);
        }

        [Fact]
        public void Purple_FirstGuessIsAColourAndAWrongGuessPassesTheTurn()
        {
            Game.Start();
            Game.ToMenu(2);
            Game.Do("tap 1");
            Assert.Equal("player 1", Game.Text("PlayersView/name"));
            Game.Do("tap player", "wait 1.5");
            // The first guess offers only black and red; ButtonsView/2 does not exist yet.
            Assert.Equal(("black", "red"), (Game.Text("ButtonsView/0/label"), Game.Text("ButtonsView/1/label")));
            Assert.Null(Game.Shown("ButtonsView/2"));

            Game.Do("tap 0");
            bool right = !Game.IsRed(Game.Sprite("CardsView/card0"));
            Assert.Equal(right ? "1 card in the pile" : "Wrong! Drink 1 sip", Game.Text("window/message"));
            Game.Do("tap close", "wait 1.5");
            // A right guess keeps the turn, so the name label is hidden and all six options up to
            // ButtonsView/5 show; a wrong guess names player 2 and shows no options.
            Assert.Equal(right ? null : "player 2", Game.Text("PlayersView/name"));
            Assert.Equal(right, Game.Shown("ButtonsView/5") != null);
        }

        [Fact]
        public void Circle_ShowsEachDrawnCardsRuleUntilEveryCardIsTaken()
        {
            Game.Start();
            Game.ToMenu(2);
            Game.Do("tap 3");
            // Taps circle cards 0 to 52, with player 1 on even draws; each tapped card leaves the
            // circle and shows as ruleCard.
            for (int i = 0; i < 53; i++)
            {
                Assert.Equal("player " + (i % 2 + 1), Game.Text("PlayersView/name"));
                Game.Do("tap player", "tap " + i, "wait 1.5");
                Assert.Null(Game.Shown("circle/" + i));
                int rank = Game.Rank(Game.Sprite("ruleCard/card"));
                // The rule key takes the ace as 1, so an ace reads messCIRCLERULE1 and a king
                // messCIRCLERULE13.
                string rule = LocalizationText.GetText("messCIRCLERULE" + (rank == 14 ? 1 : rank));
                Game.Do("tap card");
                Assert.Equal(rule, Game.Text("ruleCard/rule"));
                Game.Do("wait 1.5", "tap card", "wait 1.5");
                Assert.Null(Game.Shown("ruleCard"));
            }
            Assert.Equal("Game over: every card is taken!", Game.Text("window/message"));
            Assert.Null(Game.Shown("PlayersView/player"));
        }

        [Fact]
        public void Difference_HintsThenMakesTheLoserDrinkTheRankGap()
        {
            Game.Start();
            Game.ToMenu(2);
            Game.Do("tap next", "tap 5");
            Assert.Null(Game.Shown("choices"));
            Game.Do("tap player", "wait 2");
            Assert.Equal("Tap a card to guess the hidden one", Game.Text("InfoView/info/label"));
            // The hidden card is face down, but its frame is already set, so its rank can be read
            // before any guess.
            int hidden = Game.Rank(Game.Sprite("CardView/hidden"));
            Assert.True(Game.FaceDown("CardView/hidden"));
            int[] choices = Enumerable.Range(0, 12).Select(i => Game.Rank(Game.Sprite("choices/" + i))).ToArray();
            Assert.All(Enumerable.Range(0, 12), i => Assert.False(Game.FaceDown("choices/" + i)));
            // first is the first choice of another rank, so a hint must follow. second is the
            // nearest other rank, the earliest in choice order on a tie. For example, hidden 10
            // with second 8 gives "player 1 drinks 2 shots".
            int first = choices.First(c => c != hidden);
            int second = choices.Where(c => c != hidden).OrderBy(c => System.Math.Abs(c - hidden)).First();

            Game.Do("tap " + System.Array.IndexOf(choices, first));
            Assert.Equal(hidden > first ? "The hidden card is higher" : "The hidden card is lower", Game.Text("window/message"));
            Assert.Equal("Last try: pick again", Game.Text("InfoView/info/label"));
            Game.Do("tap close", "tap " + System.Array.IndexOf(choices, second), "wait 1");
            int gap = System.Math.Abs(hidden - second);
            Assert.Equal("player 1 drinks " + gap + (gap == 1 ? " shot" : " shots"), Game.Text("window/message"));
            Assert.False(Game.FaceDown("CardView/hidden"));

            Game.Do("tap close");
            Assert.Equal("player 2", Game.Text("PlayerView/name"));
            Game.Do("tap player", "wait 2");
            hidden = Game.Rank(Game.Sprite("CardView/hidden"));
            // The index is looked up in the ranks read on player 1's turn; a hit on the first try
            // makes the dealer drink 2 shots.
            Game.Do("tap " + System.Array.IndexOf(choices, hidden));
            Assert.Equal("First try! The dealer drinks 2 shots", Game.Text("window/message"));
        }

        [Fact]
        public void Audio_GamesPlayMusicAndCardSoundsWithTheirDelaysAndTheMenuStopsTheMusic()
        {
            Game.Start();
            Game.ToMenu(2);
            // Tap 1 opens Purple; after the player tap and 1.2 seconds, the Background music and
            // CardSwap both play.
            Game.Do("tap 1", "tap player", "wait 1.2");
            Assert.True(Game.Playing("Background"));
            Assert.True(Game.Playing("CardSwap"));
            // A guess plays Flip and stops CardSwap, which plays again a second later.
            Game.Do("wait 1", "tap 0");
            Assert.True(Game.Playing("Flip"));
            Assert.False(Game.Playing("CardSwap"));
            Game.Do("wait 1");
            Assert.True(Game.Playing("CardSwap"));
            Game.Do("tap back");
            Assert.False(Game.Playing("Background"));
        }

        [Fact]
        public void CardTestScenes_ShowTheDrawnCardsAndDrawOrHideOnKeys()
        {
            // Each card scene logs the drawn card as its rank and suit name; for example, frame 27
            // is logged as 2 followed by the name of Deck.CardType value 2.
            Game.Start("OneCardTest");
            Game.Do("look");
            int card = Game.Sprite("card");
            Assert.Equal(Game.Rank(card) + " " + (Deck.CardType)(card / 13), Game.Text("log"));
            Game.Do("key A");
            Assert.NotEqual(card, Game.Sprite("card"));
            Assert.Equal(Game.Rank(Game.Sprite("card")) + " " + (Deck.CardType)(Game.Sprite("card") / 13), Game.Text("log"));

            Game.Start("TwoCardTest");
            Game.Do("look");
            Assert.Null(Game.Shown("card1"));
            Game.Do("key A");
            Assert.Equal(Game.Rank(Game.Sprite("card1")) + " " + (Deck.CardType)(Game.Sprite("card1") / 13), Game.Text("log"));
            card = Game.Sprite("card0");
            Game.Do("key B");
            Assert.Null(Game.Shown("card1"));
            Assert.NotEqual(card, Game.Sprite("card0"));

            // Key A shows card1, a second press shows card2, and a third press hides both.
            Game.Start("ThreeCardTest");
            Game.Do("look", "key A");
            Assert.Null(Game.Shown("card2"));
            Assert.Equal(Game.Rank(Game.Sprite("card1")) + " " + (Deck.CardType)(Game.Sprite("card1") / 13), Game.Text("log"));
            Game.Do("key A");
            Assert.NotNull(Game.Shown("card2"));
            Game.Do("key A");
            Assert.Null(Game.Shown("card1"));
            Assert.Null(Game.Shown("card2"));
        }
    }
}
