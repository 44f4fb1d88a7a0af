/*
 * Plays, delays and stops sounds: the mediator listens to the three audio signals and turns each
 * AudioType into an index into the view's AudioSource array.
 */
using strange.extensions.mediation.impl;

namespace Assets.Cards.Audio
{
    class AudioMediator : Mediator
    {
        public AudioMediator() { }

        [Inject]
        public AudioView view { get; set; }
        [Inject]
        public PlayAudioSignal playAudioSignal { get; set; }
        [Inject]
        public PlayAudioDelaySignal playAudioDelaySignal { get; set; }
        [Inject]
        public StopAudioSignal stopAudioSignal { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();

            playAudioSignal.AddListener(OnPlayAudio);
            playAudioDelaySignal.AddListener(OnPlayAudioDelay);
            stopAudioSignal.AddListener(OnStopAudio);
        }

        private void OnPlayAudioDelay(AudioType type, float delay)
        {
            // The enum value is used as an array index, so audios must be ordered to match
            // AudioType; a value past the array's end throws IndexOutOfRangeException.
            view.audios[(int)type].PlayDelayed(delay);
        }

        void OnPlayAudio(AudioType type)
        {
            view.audios[(int)type].Play();
        }

        void OnStopAudio(AudioType type)
        {
            view.audios[(int)type].Stop();
        }

        public override void OnRemove()
        {
            base.OnRemove();
        }
    }
}
