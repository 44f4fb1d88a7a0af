/*
 * Command that prepares a game. It builds and shuffles the shared deck, initializes the sprite
 * controller, starts the players controller and plays background audio. The steps run in that
 * order, so the deck is filled and shuffled before StartPlayers runs.
 */
using UnityEngine;
using strange.extensions.command.impl;
using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;
using Assets.Cards.Audio;

namespace Assets.Cards.Pyramid
{
    /// <summary>
    /// Parameterless signal type declared alongside the command.
    /// </summary>
    public class StartTestSignal : Signal { }

    class PyramindStartCommand : Command
    {
        [Inject]
        public DeckManager deckManager { get; set; }
        [Inject]
        public PyramidController pyramidController { get; set; }
        [Inject]
        public CardSpriteController cardSpriteController { get; set; }
        [Inject]
        public PlayersController players { get; set; }
        [Inject]
        public PlayAudioSignal playAudioSignals { get; set; }

        public override void Execute()
        {
            deckManager.CreateDeck();
            deckManager.ShuffleDeck();
            cardSpriteController.Initialize();
            players.StartPlayers();
            playAudioSignals.Dispatch(AudioType.Background);
        }
    }
}
