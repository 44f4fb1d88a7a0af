/*
 * Animates the two sprites of the CardValue game. StarGame slides both in and turns the first
 * over, ShowCard turns the second over, and ResetGame puts both back. Each audio cue is dispatched
 * with the same delay as the tween it goes with.
 */
using UnityEngine;

using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

using DG.Tweening;

namespace Assets.Cards.Pyramid
{
    public class CardValueView : View
    {
        [Inject]
        public Audio.PlayAudioDelaySignal playAudio { get; set; }

        public tk2dSprite[] cardSprite;
        public tk2dUIItem majorValueButton;
        public tk2dUIItem equalValueButton;
        public tk2dUIItem minorValueButton;

        /// <summary>
        /// World position that ResetGame restores. The StarGame tweens then move the sprites only
        /// along local X.
        /// </summary>
        private Vector3 startVector = new Vector3(9.37f, 2.66f, 0);

        internal void StarGame()
        {
            
            playAudio.Dispatch(Audio.AudioType.CardSwap, 0);

            // The first card slides in at once and starts rotating to zero at 0.6 s, just after
            // its 0.5 s move ends.
            cardSprite[0].transform.DOLocalMoveX(-1.14f, 0.5f);

            playAudio.Dispatch(Audio.AudioType.Flip, 0.6f);
            cardSprite[0].transform.DOLocalRotate(Vector3.zero, 0.5f).SetDelay(0.6f);


            playAudio.Dispatch(Audio.AudioType.CardSwap, 0.5f);
            // The second card starts moving at 0.5 s and stays turned away until ShowCard runs.
            cardSprite[1].transform.DOLocalMoveX(1.44f, 0.5f).SetDelay(0.5f);
        }

        public void ShowCard()
        {
            playAudio.Dispatch(Audio.AudioType.Flip, 0.6f);
            cardSprite[1].transform.DOLocalRotate(Vector3.zero, 0.5f);
        }

        internal void ResetGame()
        {
            for (int i = 0; i < cardSprite.Length; i++)
            {
                cardSprite[i].transform.position = startVector;
                // A 180° Y rotation keeps the card turned away until a tween rotates it back to
                // zero.
                cardSprite[i].transform.rotation = Quaternion.Euler(0, 180, 0);
            }
        }
    }
}
