/*
 * Holds the choice-card buttons and their sprites, with helpers to snap one card to its back and
 * to flip the whole row face-up.
 */
using DG.Tweening;
using strange.extensions.mediation.impl;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Cards.Difference
{
    public class SelectView : View
    {
        public GameObject container;
        public tk2dUIItem[] cardButtons;
        [HideInInspector]
        public List<tk2dSprite> cardsSprites = new List<tk2dSprite>();

        internal void ShowCards()
        {
            for (int i = 0; i < cardsSprites.Count; i++)
            {
                // Staggers the flips by 0.1 s per card, so the fourth card starts after 0.3 s;
                // each flip takes 0.5 s.
                cardsSprites[i].transform.DOLocalRotate(Vector3.zero, 0.5f).SetDelay(i * 0.1f);
            }
        }

        internal void CoverCard(Transform cardTransform)
        {
            cardTransform.rotation = Quaternion.Euler(0, 180, 0);
        }
    }
}
