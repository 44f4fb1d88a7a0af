/*
 * Sets up a Difference game with two fixed player entries, builds the deck and card sprites, then
 * opens the first turn by dispatching WaitForPlayer.
 */
using Assets.Cards.Players;
using strange.extensions.command.impl;

namespace Assets.Cards.Difference
{
    internal class DifferenceFirstStartCommand : Command
    {
        [Inject]
        public DeckManager deckManager { get; set; }

        [Inject]
        public UpdateGameStateSignal updateGameStateSignal { get; set; }

        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        [Inject]
        public DifferenceModel model { get; set; }

        [Inject]
        public DifferenceController controller { get; set; }

        public override void Execute()
        {
            // TotalPlayers must not exceed the length of this list, because PlayerMediator indexes
            // the list with values below TotalPlayers.
            PlayersModel.playersNameList = new System.Collections.Generic.List<string>() { "one", "two" };
            PlayersModel.TotalPlayers = 2;
            deckManager.CreateDeck();
            cardSpriteController.Initialize();
            updateGameStateSignal.Dispatch(GameState.WaitForPlayer);
        }
    }
}
