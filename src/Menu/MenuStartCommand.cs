/*
 * Runs when the menu starts and stops the background music, such as the loop that a Difference
 * round starts.
 */
using Assets.Cards.Audio;
using strange.extensions.command.impl;

namespace Assets.Cards.Menu
{
    internal class MenuStartCommand : Command
    {
        [Inject]
        public StopAudioSignal stopAudio { get; set; }

        public override void Execute()
        {
            stopAudio.Dispatch(AudioType.Background);
        }
    }
}
