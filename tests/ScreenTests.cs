/*
 * Walks the screens from Home as a player would, checking scene names, shown labels and what
 * PlayerPrefs stores. The language cycles English, French, Spanish and back, stored under
 * "language" as 1 for French and 2 for Spanish. The menu greys out a game once it has been played
 * without being bought, and store purchases fail until IAPManager is set to succeed.
 */
using System.Linq;
using Assets;
using Assets.Cards;
using Assets.Cards.Players;
using GleyEasyIAP;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The start, home, language, players, menu and store screens, each run from the example as a
    /// person would.
    /// </summary>
    public class ScreenTests
    {
        [Fact]
        public void StartUp_SetsTheLanguageLoadsHomeAndShowsTheOverlayWhileLoading()
        {
            Game.Start();
            // Before Home loads the language reads ES; once Home is up, the tap moves it on to
            // French, hence the loading label Chargement...
            Assert.Equal("ES", LocalizationText.GetLanguage());
            Game.Do("tap languageButton");
            LoadLevel loader = Object.FindObjectOfType<LoadLevel>();
            Assert.Equal("Home", Engine.SceneName);
            Assert.False(loader.loaderBG.activeSelf);

            // LoadScene shows the overlay at once; the scene change and the hidden overlay only
            // show after the next look.
            loader.LoadScene("Players");
            Assert.True(loader.loaderBG.activeSelf);
            Assert.Equal("Chargement...", loader.loadingLabel.text);
            Game.Do("look");
            Assert.Equal("Players", Engine.SceneName);
            Assert.False(loader.loaderBG.activeSelf);
        }

        [Fact]
        public void Home_OpensPlayersAndStoreAndHidesTheWarning()
        {
            Game.Start();
            Game.Do("look");
            // The warning sprite shows frame 6; tapping the button removes it from view.
            Assert.Equal(6, Game.Sprite("warningButton/sprite"));
            Game.Do("tap warningButton");
            Assert.Null(Game.Shown("warningButton"));
            Game.Do("tap menuButton");
            Assert.Equal("Players", Engine.SceneName);

            Game.Start();
            Game.Do("tap shopButton");
            Assert.Equal("Store", Engine.SceneName);
        }

        [Fact]
        public void Language_CyclesAndIsStoredAndEveryTextFollowsIt()
        {
            Game.Start();
            Game.Do("look");
            Assert.Equal(("EN", "Language", "Play"), (Game.Text("code"), Game.Text("Language/title"), Game.Text("menuButton/label")));
            Game.Do("tap languageButton");
            Assert.Equal(("FR", "Langue", 1), (Game.Text("code"), Game.Text("Language/title"), PlayerPrefs.GetInt("language")));
            Game.Do("tap languageButton");
            Assert.Equal(("ES", "Idioma", 2), (Game.Text("code"), Game.Text("Language/title"), PlayerPrefs.GetInt("language")));
            // Two taps from Spanish pass English and land on French, so the stored value is 1
            // again.
            Game.Do("tap languageButton", "tap languageButton");
            Assert.Equal(("FR", "Langue", 1), (Game.Text("code"), Game.Text("Language/title"), PlayerPrefs.GetInt("language")));

            // Texts follow the language on other screens too: here the Players name panel, and
            // afterwards Home.
            Game.Do("tap menuButton", "tap 2", "tap 0");
            Assert.Equal(("Enregistrer", "Tapez un nom"), (Game.Text("save/label"), Game.Text("hint")));
            Game.Do("tap back", "tap back", "look");
            Assert.Equal(("FR", "Jouer", "Boutique"), (Game.Text("code"), Game.Text("menuButton/label"), Game.Text("shopButton/label")));
        }

        [Fact]
        public void Players_CountOpensNameButtonsAndSaveRemembersTheName()
        {
            Game.Start();
            // A stored name replaces the default label for its slot, and slots without one read
            // player n.
            PlayerPrefs.SetString("player0", "Ana");
            Game.Do("tap menuButton", "tap 3");
            Assert.Equal(new[] { "Ana", "player 2", "player 3" }, new[] { "0", "1", "2" }.Select(i => Game.Text("select/" + i + "/label")));
            Assert.Null(Game.Shown("select/3"));

            // While a name is typed the buttons are hidden, so that label is read with hidden set;
            // both the input and the label start empty.
            Game.Do("tap 1", "type Bob", "tap save", "tap 2");
            Assert.Equal(("", ""), (Game.Shown("nameInput").GetComponent<tk2dUITextInput>().Text, Game.Shown("select/2/label", true).GetComponent<tk2dTextMesh>().text));
            Assert.Null(Game.Shown("select"));
            Game.Do("type Cleo", "tap save");
            Assert.Equal(("Bob", "Cleo"), (Game.Text("select/1/label"), Game.Text("select/2/label")));
            // Saving writes each name to PlayersModel.playersNameList and to PlayerPrefs, under
            // player followed by the slot index.
            Assert.Equal(new[] { "Ana", "Bob", "Cleo" }, PlayersModel.playersNameList);
            Assert.Equal("Cleo", PlayerPrefs.GetString("player2"));
            Game.Do("tap next");
            Assert.Equal("Menu", Engine.SceneName);

            // Home's play button leads to Players, and back from there goes to Menu.
            Game.Do("tap back", "tap menuButton", "tap back");
            Assert.Equal("Menu", Engine.SceneName);
        }

        [Fact]
        public void Menu_PagesTheGamesAndGivesOneFreePlayOfAGameNotBought()
        {
            Game.Start();
            Game.ToMenu(2);
            Assert.NotNull(Game.Shown("SelectGameView/3"));
            Assert.Null(Game.Shown("SelectGameView/4"));
            // The next page hides the first games, and after the 1.5 second wait SelectGameView/5
            // shows at normal scale.
            Game.Do("tap next", "wait 1.5");
            Assert.Null(Game.Shown("SelectGameView/0"));
            Assert.Equal(Vector3.one, Game.Shown("SelectGameView/5/sprite").GetComponent<tk2dSprite>().scale);

            Game.Do("tap 5", "tap back", "tap next", "tap 5");
            Assert.Equal("Difference", Engine.SceneName);
            // Pyramid, which is not bought, opens once; after that its tile is grey and tapping it
            // finds nothing, while tile 1 stays white.
            Game.Do("tap back", "tap 0");
            Assert.Equal("Pyramid", Engine.SceneName);
            Assert.True(Game.Playing("Background"));
            Game.Do("tap back");
            Assert.False(Game.Playing("Background"));
            Assert.Equal(Color.gray, Game.Shown("SelectGameView/0/sprite").GetComponent<tk2dSprite>().color);
            Assert.Equal("nothing to tap: 0\n", Game.Do("tap 0"));
            Assert.Equal(Color.white, Game.Shown("SelectGameView/1/sprite").GetComponent<tk2dSprite>().color);

            Game.Do("tap back");
            Assert.Equal("Home", Engine.SceneName);
        }

        [Fact]
        public void Store_ShowsPricesAndBuysThroughTheBillingService()
        {
            Game.Start();
            Game.Do("tap shopButton");
            Assert.Equal(("0.99", "2.99"), (Game.Text("game0/price"), Game.Text("game5/price")));
            // With no success set, the billing service fails: the error is logged, the pyramid
            // button stays, and no window opens.
            Game.Do("tap pyramid");
            Assert.Contains("Error on purchase", Game.Logs);
            Assert.NotNull(Game.Shown("game0/pyramid"));
            Assert.Null(Game.Text("window/message"));

            // Once success is set, the purchase shows Done! and the bought game's button
            // disappears.
            IAPManager.Instance.SetTestPurchaseResult(true);
            Game.Do("tap purple");
            Assert.Equal("Done!", Game.Text("window/message"));
            Assert.Null(Game.Shown("game1/purple"));
            Game.Do("tap close", "tap homeButton");
            Assert.Equal("Home", Engine.SceneName);
            // Back from a store opened through Home goes to Menu.
            Game.Do("tap shopButton", "tap back");
            Assert.Equal("Menu", Engine.SceneName);
        }
    }
}
