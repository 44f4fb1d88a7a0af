/*
 * Two commands that start a circle round. CircleFirstCommand fills the player list with two fixed
 * names and asks for the first player. CircleStartCommand builds and shuffles the deck, fills the
 * sprite table, asks for a player and starts the background sound.
 */
using Assets.Cards.Audio;
using Assets.Cards.Players;
using strange.extensions.command.impl;
using System.Collections.Generic;

namespace Assets.Cards.Circle
{
    public class CircleFirstCommand : Command
    {
        public CircleFirstCommand() { }

        [Inject]
        public OnUpdateCircleSignal onUpdateCircle { get; set; }

        public override void Execute()
        {

            PlayersModel.playersNameList = new List<string> { "one", "two" };
            PlayersModel.TotalPlayers = 2;

            onUpdateCircle.Dispatch(GameState.WaitForPlayer);
        }
    }

    class CircleStartCommand : Command
    {
        public CircleStartCommand() { }

        [Inject]
        public OnUpdateCircleSignal onUpdateCircle { get; set; }

        [Inject]
        public PlayAudioSignal playAudioSignals { get; set; }

        [Inject]
        public DeckManager deckManager { get; set; }
        
        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        public override void Execute()
        {
            // The deck must exist before it is shuffled, and the sprite table before any card is
            // shown; WaitForPlayer goes out after both, so listeners see a ready deck.
            deckManager.CreateDeck();
            deckManager.ShuffleDeck();
            cardSpriteController.Initialize();
            onUpdateCircle.Dispatch(GameState.WaitForPlayer);
            playAudioSignals.Dispatch(AudioType.Background);
        }
    }
}
