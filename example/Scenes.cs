/*
 * Builds, for each scene name, the tree of GameObjects and components that the scene's scripts
 * read, and passes one builder per name to Engine.RegisterScene. Each builder makes a root object,
 * adds view components under it and fills their public fields with new child objects: texts,
 * sprites, card rows and buttons. Object names matter as much as the wiring, because Host finds a
 * button by the end of its slash-joined path and prints the same paths in Look. So "tap counts/3"
 * in Players reaches the button named 3 under PlayersNumberView/counts. Pieces shared by several
 * scenes, the message window and the common back button, are built by one helper each and get the
 * same names in every scene.
 */
using System;
using System.Linq;
using Assets;
using Assets.Cards;
using Assets.Cards.Audio;
using Assets.Cards.Circle;
using Assets.Cards.Difference;
using Assets.Cards.Menu;
using Assets.Cards.Players;
using Assets.Cards.Purple;
using Assets.Cards.Pyramid;
using Cards;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Example
{
    /// <summary>
    /// The objects each scene holds, as the scene files would: names, children and the inspector
    /// values the code reads. Sprites are blank placeholders: only their ids are kept.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// The index of each game gives its menu button's name and sprite id, and the name is the
        /// button's label. For example, index 3 makes the button "3" with sprite 13 and the label
        /// "Circle".
        /// </summary>
        static readonly string[] games = { "Pyramid", "Purple", "Chochole", "Circle", "Escobar", "Difference" };

        public static void Register()
        {
            // Loading is the scene Program starts in when no scene is given.
            Engine.RegisterScene("Loading", Loading);
            Engine.RegisterScene("Home", Home);
            Engine.RegisterScene("Players", Players);
            Engine.RegisterScene("Menu", Menu);
            Engine.RegisterScene("Store", Store);
            Engine.RegisterScene("Pyramid", Pyramid);
            Engine.RegisterScene("Purple", Purple);
            Engine.RegisterScene("Circle", Circle);
            Engine.RegisterScene("Difference", Difference);
            // The three card test scenes are built inline. Each is one test component on a root of
            // the same name, with its card sprites and a "log" text as children.
            Engine.RegisterScene("OneCardTest", () => Object("OneCardTest").AddComponent<OneCardTest>().Set(test =>
            {
                test.cardSprite = Sprite("card", test.gameObject);
                test.logLabel = Text("log", test.gameObject);
            }));
            Engine.RegisterScene("TwoCardTest", () => Object("TwoCardTest").AddComponent<TwoCardTest>().Set(test =>
            {
                // Cards makes children named card0 and card1, so two card sprites sit under
                // TwoCardTest.
                test.cardSprite = Cards("card", 2, test.gameObject);
                test.logLabel = Text("log", test.gameObject);
            }));
            Engine.RegisterScene("ThreeCardTest", () => Object("ThreeCardTest").AddComponent<ThreeCardTest>().Set(test =>
            {
                test.cardSprite = Cards("card", 3, test.gameObject);
                test.logLabel = Text("log", test.gameObject);
            }));
        }

        static void Loading()
        {
            GameObject root = Object("Loading");
            LoadLevel loader = root.AddComponent<LoadLevel>();
            root.AddComponent<StoreController>();
            loader.loaderBG = Object("loaderBG", root);
            // The loading text lives under loaderBG, and the loader also keeps that text's
            // transform as loadingText.
            loader.loadingLabel = Text("loadingText", loader.loaderBG);
            loader.loadingText = loader.loadingLabel.transform;
            // AudioRoot sits on its own parent object, and AudioView is a child of that parent, so
            // the sources below have the path Loading/AudioRoot/AudioView/NAME.
            AudioView audio = View<AudioView>("AudioView", Object("AudioRoot", root).Set(audioRoot => audioRoot.AddComponent<AudioRoot>()));
            // Makes one child AudioSource per AudioType name, in enum order, so audios[(int)type]
            // is the source of that type. For example, audios[1] is the child named Flip.
            audio.audios = Array.ConvertAll(Enum.GetNames(typeof(Assets.Cards.Audio.AudioType)), name =>
                Object(name, audio.gameObject).AddComponent<AudioSource>().Set(source =>
                {
                    // Only the Background source loops. Look prints a source only while it plays,
                    // so the looping one can keep showing as "playing".
                    source.loop = name == "Background";
                    source.clipLength = 0.5f;
                }));
        }

        static void Home()
        {
            LanguageManager language = Object("Language").AddComponent<LanguageManager>();
            language.languageButton = Button("languageButton", language.gameObject);
            // The language code text is a child of the button, so its path is
            // Language/languageButton/code.
            language.languagelabel = Text("code", language.languageButton.gameObject);
            language.languageTitle = Text("title", language.gameObject);
            HomeManager home = Object("Home").AddComponent<HomeManager>();
            // label: "" still creates an empty "label" child, which Label below finds and which
            // LocalizationManager is given under lblPLAY. Look skips texts that are empty.
            home.menuButton = Button("menuButton", home.gameObject, label: "");
            home.shopButton = Button("shopButton", home.gameObject, label: "");
            home.warningButton = Button("warningButton", home.gameObject, sprite: 7);
            // Lists the three texts to localize: the labels inside the play and shop buttons, and
            // the language title with its key.
            Object("Localization").AddComponent<LocalizationManager>().text = new[]
            {
                Label(home.menuButton, "lblPLAY"),
                Label(home.shopButton, "lblSHOP"),
                new localizationTextModel { label = language.languageTitle, localizationString = "currentLanguage" }
            };
        }

        static void Players()
        {
            // Set adds the scene component and returns the GameObject itself, so root stays the
            // object and can parent the views.
            GameObject root = Object("Players").Set(scene => scene.AddComponent<SelectPlayerRoot>());
            PlayersNumberView count = View<PlayersNumberView>("PlayersNumberView", root);
            count.selectContainer = Object("counts", count.gameObject);
            // Six buttons named and labelled 1 to 6. IsNamed puts a slash before the name, so "tap
            // 3" matches counts/3 but never player3.
            count.playersButton = Array.ConvertAll(new[] { "1", "2", "3", "4", "5", "6" }, name => Button(name, count.selectContainer, label: name));
            PlayersNameView names = View<PlayersNameView>("PlayersNameView", root);
            names.container = Object("names", names.gameObject);
            names.selectContainer = Object("select", names.container);
            // Six fixed slots, player0 to player5, each with an empty label.
            names.playersButtons = Enumerable.Range(0, 6).Select(i => Button("player" + i, names.selectContainer, label: "")).ToArray();
            names.editContainer = Object("edit", names.container);
            // The only text input any builder here creates. Host's type command writes into the
            // first active input it finds, so typing lands here while the edit container is
            // active.
            names.nameInput = Object("nameInput", names.editContainer).AddComponent<tk2dUITextInput>();
            names.nameInput.emptyDisplayLabel = Text("hint", names.nameInput.gameObject);
            names.savePlayer = Button("save", names.editContainer, label: "");
            // next sits under names and not under edit, so it stays outside the edit container.
            names.nextButton = Button("next", names.container);
            MessageWindow(root);
            CommonUI(root);
        }

        static void Menu()
        {
            GameObject root = Object("Menu").Set(scene => scene.AddComponent<MenuRoot>());
            SelectGameView select = View<SelectGameView>("SelectGameView", root);
            // Button i is named by its index and given sprite 10 + i, so "tap SelectGameView/0"
            // picks Pyramid.
            select.gameButton = new tk2dUIItem[games.Length];
            for (int i = 0; i < games.Length; i++)
            {
                select.gameButton[i] = Button(i.ToString(), select.gameObject, sprite: 10 + i, label: games[i]);
            }
            select.nextButton = Button("next", select.gameObject);
            // MenuView's back button hangs directly under the Menu root, so its path is Menu/back.
            // No CommonUIView is built in this scene.
            View<MenuView>("MenuView", root).backButton = Button("back", root);
        }

        static void Store()
        {
            GameObject root = Object("Store").Set(scene => scene.AddComponent<StoreRoot>());
            GamesContainerView container = View<GamesContainerView>("GamesContainerView", root);
            // Makes one GameView per ShopProductNames value, named game0, game1 and so on. Each
            // has a buy button, so "tap game2/buy" reaches the third product.
            string[] products = Enum.GetNames(typeof(ShopProductNames));
            container.games = new GameView[products.Length];
            for (int i = 0; i < products.Length; i++)
            {
                GameView game = container.games[i] = View<GameView>("game" + i, container.gameObject);
                // The title text goes into no field. It only shows the product's enum name to
                // Look.
                Text("title", game.gameObject).text = products[i];
                game.valueText = Text("price", game.gameObject);
                game.buyButton = Button("buy", game.gameObject, sprite: 1);
            }
            CommonUI(root);
            StoreView store = View<StoreView>("StoreView", root);
            // The view's backButton is the object named homeButton, so it is tapped as
            // "homeButton", not "back".
            store.backButton = Button("homeButton", store.gameObject);
            store.storeButton = Button("storeButton", store.gameObject);
            MessageWindow(root);
        }

        static void Pyramid()
        {
            GameObject root = Object("Pyramid").Set(scene => scene.AddComponent<PyramidRoot>());
            ColorView color = View<ColorView>("ColorView", root);
            color.cardSprite = Sprite("card", color.gameObject);
            color.redButton = Button("red", color.gameObject);
            color.blackButton = Button("black", color.gameObject);
            CardValueView value = View<CardValueView>("CardValueView", root);
            // Two card sprites, card0 and card1, under CardValueView. The range view below gets
            // three.
            value.cardSprite = Cards("card", 2, value.gameObject);
            value.majorValueButton = Button("higher", value.gameObject);
            value.equalValueButton = Button("equal", value.gameObject);
            value.minorValueButton = Button("lower", value.gameObject);
            RangeValueView range = View<RangeValueView>("RangeValueView", root);
            range.cardSprite = Cards("card", 3, range.gameObject);
            range.inButton = Button("inside", range.gameObject);
            range.outButton = Button("outside", range.gameObject);
            TypeValueView type = View<TypeValueView>("TypeValueView", root);
            type.cardSprite = Sprite("card", type.gameObject);
            type.clubsValueButton = Button("clubs", type.gameObject);
            type.spadesValueButton = Button("spades", type.gameObject);
            type.heartsValueButton = Button("hearts", type.gameObject);
            type.diamonsValueButton = Button("diamonds", type.gameObject);
            // The namespace is written out because Pyramid, Purple, Circle and Difference each
            // have their own player view, and all four namespaces are imported.
            Assets.Cards.Pyramid.PlayerView player = View<Assets.Cards.Pyramid.PlayerView>("PlayerView", root);
            player.nextPlayerContainer = Object("prompt", player.gameObject);
            // The next-player button and the name text share the prompt container, so the button's
            // path ends in prompt/player.
            player.nextPlayerButton = Button("player", player.nextPlayerContainer, sprite: 0);
            player.playerLabel = Text("name", player.nextPlayerContainer);
            PyramidCardsView pyramid = View<PyramidCardsView>("PyramidCardsView", root);
            pyramid.cardsContainer = Object("pyramid", pyramid.gameObject);
            // Fifteen card sprites, card0 to card14. The next step turns each one's own object
            // into a button, so "tap pyramid/card14" touches the last card.
            pyramid.cards = Cards("card", 15, pyramid.cardsContainer);
            pyramid.cardsButtons = Array.ConvertAll(pyramid.cards, card => AddButton(card.gameObject));
            PlayerPhaseTwoView hands = View<PlayerPhaseTwoView>("PlayerPhaseTwoView", root);
            // The hands are named hand1 to hand6, counting from one, while the fields cardsPlayer1
            // to cardsPlayer6 take containers 0 to 5. Each hand gets a "name" text that goes into
            // no field.
            hands.cardsPlayersContainer = Enumerable.Range(1, 6).Select(i => Object("hand" + i, hands.gameObject)).ToArray();
            Array.ForEach(hands.cardsPlayersContainer, hand => Text("name", hand));
            // Each hand holds four cards, card0 to card3, wrapped by target-typed new in the type
            // of that field.
            hands.cardsPlayer1 = new(Cards("card", 4, hands.cardsPlayersContainer[0]));
            hands.cardsPlayer2 = new(Cards("card", 4, hands.cardsPlayersContainer[1]));
            hands.cardsPlayer3 = new(Cards("card", 4, hands.cardsPlayersContainer[2]));
            hands.cardsPlayer4 = new(Cards("card", 4, hands.cardsPlayersContainer[3]));
            hands.cardsPlayer5 = new(Cards("card", 4, hands.cardsPlayersContainer[4]));
            hands.cardsPlayer6 = new(Cards("card", 4, hands.cardsPlayersContainer[5]));
            MessageWindow(root);
            CommonUI(root);
        }

        static void Purple()
        {
            GameObject root = Object("Purple").Set(scene => scene.AddComponent<PurpleRoot>());
            CardsView cards = View<CardsView>("CardsView", root);
            cards.cards = Cards("card", 4, cards.gameObject);
            // Each of the four cards gets a child sprite named back, with id 0, such as
            // CardsView/card2/back.
            Array.ForEach(cards.cards, card => Sprite("back", card.gameObject));
            ButtonsView buttons = View<ButtonsView>("ButtonsView", root);
            // One button per Option value, named by its number and labelled with its name. For
            // example, purple, the sixth value, becomes button "5" labelled "purple".
            buttons.buttons = Array.ConvertAll((Option[])Enum.GetValues(typeof(Option)), option =>
                Button(((int)option).ToString(), buttons.gameObject, label: option.ToString()));
            MessageWindow(root);
            Assets.Cards.Purple.PlayersView player = View<Assets.Cards.Purple.PlayersView>("PlayersView", root);
            player.playerButton = Button("player", player.gameObject, sprite: 0);
            player.playerLabel = Text("name", player.gameObject);
            CommonUI(root);
            SkipTurnView skip = View<SkipTurnView>("SkipTurnView", root);
            skip.message = Text("message", skip.gameObject);
            skip.yesButton = Button("yes", skip.gameObject, label: "");
            skip.noButton = Button("no", skip.gameObject, label: "");
        }

        static void Circle()
        {
            GameObject root = Object("Circle").Set(scene => scene.AddComponent<CircleRoot>());
            Assets.Cards.Circle.PlayersView player = View<Assets.Cards.Circle.PlayersView>("PlayersView", root);
            player.playerButton = Button("player", player.gameObject, sprite: 0);
            player.playerLabel = Text("name", player.gameObject);
            CircleCardsView circle = View<CircleCardsView>("CircleCardsView", root);
            circle.container = Object("circle", circle.gameObject);
            circle.pointer = Object("pointer", circle.gameObject).transform;
            // The anchor is a child of the pointer, so it moves and turns with the pointer's
            // transform.
            circle.setCardPos = Object("anchor", circle.pointer.gameObject).transform;
            // new int[53] only sets the count, and its values go unused. All 53 buttons are named
            // "card", each with a sprite child and a back child of id 52. So "tap card" touches
            // the first one in Engine.Objects that can be tapped.
            circle.cardsButtons = Array.ConvertAll(new int[53], i => Button("card", circle.container, sprite: 52).Set(card => Sprite("back", card.gameObject, 52)));
            RuleCardView rule = View<RuleCardView>("RuleCardView", root);
            rule.contanier = Object("ruleCard", rule.gameObject);
            rule.cardSprite = Sprite("card", rule.contanier);
            // The rule card's sprite object is also its button, so tapping ruleCard/card touches
            // it.
            rule.card = AddButton(rule.cardSprite.gameObject);
            rule.ruleLabel = Text("rule", rule.contanier);
            // Thirteen rule keys, messCIRCLERULE1 to messCIRCLERULE13, one per rank index plus
            // one.
            rule.rules = new RulesModel { rules = Enumerable.Range(1, 13).Select(i => "messCIRCLERULE" + i).ToArray() };
            MessageWindow(root);
            CommonUI(root);
        }

        static void Difference()
        {
            GameObject root = Object("Difference").Set(scene => scene.AddComponent<DifferenceRoot>());
            InfoView info = View<InfoView>("InfoView", root);
            info.container = Object("info", info.gameObject);
            info.label = Text("label", info.container);
            CardView card = View<CardView>("CardView", root);
            card.card = Sprite("hidden", card.gameObject);
            // The hidden card sprite doubles as the button, on the same object.
            card.cardButton = AddButton(card.card.gameObject);
            SelectView select = View<SelectView>("SelectView", root);
            select.container = Object("choices", select.gameObject);
            // Twelve choices, choice0 to choice11. Only their buttons are kept, and the sprites
            // are reached through the buttons' objects.
            select.cardButtons = Array.ConvertAll(Cards("choice", 12, select.container), choice => AddButton(choice.gameObject));
            StartView start = View<StartView>("StartView", root);
            // The intro starts inactive. Look and type skip inactive objects, so intro/start and
            // intro/label show only once something activates the intro.
            start.container = Object("intro", start.gameObject).Set(intro => intro.SetActive(false));
            start.closeButton = Button("start", start.container);
            start.label = Text("label", start.container);
            Assets.Cards.Difference.PlayerView player = View<Assets.Cards.Difference.PlayerView>("PlayerView", root);
            player.playerButton = Button("player", player.gameObject, sprite: 0);
            player.playerLabel = Text("name", player.gameObject);
            MessageWindow(root);
            CommonUI(root);
        }

        /// <summary>
        /// Adds the same message window to every scene that calls it: MessageWindowView/window,
        /// with a message text and a close button.
        /// </summary>
        static void MessageWindow(GameObject root)
        {
            MessageWindowView window = View<MessageWindowView>("MessageWindowView", root);
            window.container = Object("window", window.gameObject);
            window.label = Text("message", window.container);
            window.CloseButton = Button("close", window.container);
        }

        static void CommonUI(GameObject root)
        {
            CommonUIView common = View<CommonUIView>("CommonUIView", root);
            // Its back button is CommonUIView/back. In scenes that have it, "tap back" can reach
            // this button.
            common.backButton = Button("back", common.gameObject);
        }

        /// <summary>
        /// With no parent, transform.parent is set to null and the object is a root, whose path in
        /// Host is just its name.
        /// </summary>
        static GameObject Object(string name, GameObject parent = null)
        {
            GameObject gameObject = new GameObject(name);
            gameObject.transform.parent = parent?.transform;
            return gameObject;
        }

        /// <summary>
        /// Creates the named child and adds the view component to it. The component, not the
        /// object, is returned.
        /// </summary>
        static T View<T>(string name, GameObject parent) where T : Component
        {
            return Object(name, parent).AddComponent<T>();
        }

        /// <summary>
        /// Only the sprite id is set. Every sprite without an id shows id 0 in Look.
        /// </summary>
        static tk2dSprite Sprite(string name, GameObject parent, int id = 0)
        {
            tk2dSprite sprite = Object(name, parent).AddComponent<tk2dSprite>();
            sprite.SetSprite(id);
            return sprite;
        }

        /// <summary>
        /// Card sprites named name0, name1...
        /// </summary>
        static tk2dSprite[] Cards(string name, int count, GameObject parent)
        {
            // The children are named name0 to name(count-1), in order. For count 0 the array is
            // empty.
            tk2dSprite[] cards = new tk2dSprite[count];
            for (int i = 0; i < count; i++)
            {
                cards[i] = Sprite(name + i, parent);
            }
            return cards;
        }

        static tk2dTextMesh Text(string name, GameObject parent)
        {
            return Object(name, parent).AddComponent<tk2dTextMesh>();
        }

        /// <summary>
        /// A touchable item: its Collider, and a sprite child and a label child with its text where
        /// asked for.
        /// </summary>
        static tk2dUIItem Button(string name, GameObject parent, int? sprite = null, string label = null)
        {
            // The item goes on the named object itself, and the optional sprite and label become
            // its children named sprite and label.
            tk2dUIItem button = AddButton(Object(name, parent));
            if (sprite.HasValue)
            {
                Sprite("sprite", button.gameObject, sprite.Value);
            }
            // An empty label still counts here: only null leaves the label child out.
            if (label != null)
            {
                Text("label", button.gameObject).text = label;
            }
            return button;
        }

        static tk2dUIItem AddButton(GameObject gameObject)
        {
            // The Collider is added on the same object, just before the tk2dUIItem.
            gameObject.AddComponent<Collider>();
            return gameObject.AddComponent<tk2dUIItem>();
        }

        static localizationTextModel Label(tk2dUIItem button, string key)
        {
            // Takes the first tk2dTextMesh in the button or its children. For buttons built with a
            // label, this is the "label" child.
            return new localizationTextModel { label = button.GetComponentInChildren<tk2dTextMesh>(), localizationString = key };
        }

        /// <summary>
        /// Runs set on target and returns target unchanged, so a setup step fits inside one
        /// expression. For example, Object(...).Set(intro =&gt; intro.SetActive(false)) still gives
        /// the GameObject.
        /// </summary>
        static T Set<T>(this T target, Action<T> set)
        {
            set(target);
            return target;
        }
    }
}
