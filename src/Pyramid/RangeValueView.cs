/*
 * Animates the three sprites of the RangeValue game. StarGame slides them in one after another to
 * their local X spots and turns over the first two. ShowCard turns over the third, and ResetGame
 * returns all of them to the start position turned 180° on Y. Each sound is dispatched with the
 * same delay as the tween it goes with.
 */
using UnityEngine;

using strange.extensions.signal.impl;
using strange.extensions.mediation.impl;

using DG.Tweening;

namespace Assets.Cards.Pyramid
{
    public class RangeValueView : View
    {
        [Inject]
        public Audio.PlayAudioDelaySignal playAudio { get; set; }

        public tk2dUIItem inButton;
        public tk2dUIItem outButton;

        public tk2dSprite[] cardSprite;

        /// <summary>
        /// World position that ResetGame restores. The tweens move only local X from here.
        /// </summary>
        private Vector3 startVector = new Vector3(9.37f, 2.66f, 0);

        internal void StarGame()
        {
            playAudio.Dispatch(Audio.AudioType.CardSwap, 0);

            cardSprite[0].transform.DOLocalMoveX(-1.54f, 0.5f);

            playAudio.Dispatch(Audio.AudioType.Flip, 0.6f);
            cardSprite[0].transform.DOLocalRotate(Vector3.zero, 0.5f).SetDelay(0.6f);

            playAudio.Dispatch(Audio.AudioType.CardSwap, 0.5f);
            // The second card starts moving at 0.5 s and starts rotating at 0.6 s, so it turns
            // while still sliding.
            cardSprite[1].transform.DOLocalMoveX(0.15f, 0.5f).SetDelay(0.5f);

            playAudio.Dispatch(Audio.AudioType.Flip, 0.6f);
            cardSprite[1].transform.DOLocalRotate(Vector3.zero, 0.5f).SetDelay(0.6f);

            playAudio.Dispatch(Audio.AudioType.CardSwap, 1f);
            // The third card arrives last, at 1 s, and stays turned away until ShowCard runs.
            cardSprite[2].transform.DOLocalMoveX(1.7f, 0.5f).SetDelay(1);
        }

        public void ShowCard()
        {
            playAudio.Dispatch(Audio.AudioType.Flip, 0);
            cardSprite[2].transform.DOLocalRotate(Vector3.zero, 0.5f);
        }
        

        internal void ResetGame()
        {
            for(int i = 0; i < cardSprite.Length; i++)
            {
                cardSprite[i].transform.position = startVector;
                cardSprite[i].transform.rotation = Quaternion.Euler(0, 180, 0);
            }
        }
    }
}
