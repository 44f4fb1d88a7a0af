/*
 * Sets up a Purple game. Both commands build and shuffle the deck, prepare the card sprites, then
 * dispatch NextPlayer, which shows the first player's panel. PurpleFirstStartCommand first fills
 * PlayersModel with two fixed players and enables the scene's AudioListener. PurpleStartCommand
 * keeps the existing players and starts the background audio.
 */
using System.Collections.Generic;
using UnityEngine;
using RTSF.Utils.Strange;
using Assets.Cards.Audio;
using Assets.Cards.Players;

namespace Assets.Cards.Purple
{
    class PurpleFirstStartCommand : strange.extensions.command.impl.Command
    {
        [Inject]
        public UpdateGameStateSignal updateGameState { get; set; }

        [Inject]
        public DeckManager deckManager { get; set; }

        [Inject]
        public PurpleController purpleController { get; set; }

        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        public override void Execute()
        {
            // The name list and TotalPlayers are set together, so PlayerMediator's wrapped index
            // stays within the list.
            PlayersModel.playersNameList = new List<string>() { "one", "two" };
            PlayersModel.TotalPlayers = 2;
            // FindObjectOfType returns null when the scene has no AudioListener, and this line
            // then throws.
            Object.FindObjectOfType<AudioListener>().enabled = true;
            // Create, shuffle, then initialise sprites; NextPlayer comes last, so the deck is
            // ready before the first turn draws.
            deckManager.CreateDeck();
            deckManager.ShuffleDeck();
            cardSpriteController.Initialize();
            updateGameState.Dispatch(GameState.NextPlayer);
        }
    }

    public class PurpleStartCommand:strange.extensions.command.impl.Command
    {
        [Inject]
        public UpdateGameStateSignal updateGameState { get; set; }

        [Inject]
        public DeckManager deckManager { get; set; }

        [Inject]
        public PurpleController purpleController { get; set; }

        [Inject]
        public CardSpriteController cardSpriteController { get; set; }

        [Inject]
        public PlayAudioSignal playAudioSignals { get; set; }
        
        public override void Execute()
        {
            deckManager.CreateDeck();
            deckManager.ShuffleDeck();
            cardSpriteController.Initialize();
            updateGameState.Dispatch(GameState.NextPlayer);
            playAudioSignals.Dispatch(Assets.Cards.Audio.AudioType.Background);
        }
    }
}
