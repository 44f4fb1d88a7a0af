/*
 * Starts a Difference round. It builds the deck, prepares the card sprites, picks an answer card,
 * opens the first player turn and starts the background music.
 */
using Assets.Cards.Audio;
using Assets.Cards.Players;
using strange.extensions.command.impl;
using UnityEngine;

namespace Assets.Cards.Difference
{
    public class DifferenceStartCommand : Command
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

        [Inject]
        public PlayAudioSignal playAudioSignals { get; set; }

        public override void Execute()
        {
            deckManager.CreateDeck();
            cardSpriteController.Initialize();
            // This runs after CreateDeck and Initialize, so the index is looked up in the new
            // deck. The integer range gives 0–11, and CardMediator replaces this pick on each
            // WaitForCard.
            model.answerCard = deckManager.CheckCardIndex(Random.Range(0, 12));
            updateGameStateSignal.Dispatch(GameState.WaitForPlayer);
            playAudioSignals.Dispatch(Audio.AudioType.Background);
        }
    }
}
