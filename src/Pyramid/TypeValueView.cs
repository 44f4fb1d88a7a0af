/*
 * Animates the single card of the suit-guess game. StarGame slides it to local X 0 with a swap
 * sound, ShowCard rotates it back to zero with a flip sound, and ResetGame returns it to the start
 * position turned 180° on Y. The four suit buttons are only exposed here; TypeViewMediator handles
 * their presses.
 */
using UnityEngine;

using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

using DG.Tweening;

namespace Assets.Cards.Pyramid
{
    public class TypeValueView : View
    {
        [Inject]
        public Audio.PlayAudioDelaySignal playAudio { get; set; }

        public tk2dSprite cardSprite;
        public tk2dUIItem clubsValueButton;
        public tk2dUIItem spadesValueButton;
        public tk2dUIItem diamonsValueButton;
        public tk2dUIItem heartsValueButton;

        /// <summary>
        /// World position that ResetGame restores. StarGame tweens only local X from here.
        /// </summary>
        private Vector3 startVector = new Vector3(9.37f, 2.66f, 0);

        internal void StarGame()
        {
            playAudio.Dispatch(Audio.AudioType.CardSwap,0);
            cardSprite.transform.DOLocalMoveX(0, 0.5f);
        }

        public void ShowCard()
        {
            playAudio.Dispatch(Audio.AudioType.Flip, 0);
            cardSprite.transform.DOLocalRotate(Vector3.zero, 0.5f);
        }

        internal void ResetGame()
        {
            cardSprite.transform.position = startVector;
            cardSprite.transform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }
}
