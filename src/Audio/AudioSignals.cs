/*
 * Declares the audio signals, each carrying the AudioType to act on, with a delay in seconds for
 * the delayed one, plus an empty AudioStartCommand.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace Assets.Cards.Audio
{
    public class PlayAudioSignal : Signal<AudioType>{}
    public class PlayAudioDelaySignal : Signal<AudioType, float> { }
    public class StopAudioSignal : Signal<AudioType>{}

    public class AudioStartCommand : Command
    {
        public override void Execute()
        {
        }
    }
}
