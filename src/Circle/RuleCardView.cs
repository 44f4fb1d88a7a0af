/*
 * Flips the rule card with DOTween and plays the flip sound. ShowCard activates the card, turns it
 * face up over one second and writes the rule only when the tween ends. Close clears the text
 * first, turns the card to 180 degrees about Y and deactivates it when done.
 */
using Assets.Cards.Audio;
using DG.Tweening;
using strange.extensions.mediation.impl;
using UnityEngine;
using AudioType = Assets.Cards.Audio.AudioType;

namespace Assets.Cards.Circle
{
    public class RuleCardView : View
    {
        public tk2dUIItem card;
        public tk2dSprite cardSprite;
        public tk2dTextMesh ruleLabel;
        public RulesModel rules;
        public GameObject contanier;
        
        [Inject]
        public PlayAudioSignal playAudio { get; set; }

        public RuleCardView() { }

        internal void Close()
        {
            ruleLabel.text = string.Empty;
            playAudio.Dispatch(AudioType.Flip);
            card.transform.DOLocalRotate(Vector3.up * 180, 1).OnComplete(() =>
            {
                card.gameObject.SetActive(false);
            });
        }

        internal void ShowCard(string rule)
        {
            Debug.Log(rule);
            card.gameObject.SetActive(true);
            playAudio.Dispatch(AudioType.Flip);
            card.transform.DOLocalRotate(Vector3.zero, 1).OnComplete(() =>
            {
                ruleLabel.text = rule;
            });
        }
    }
}
