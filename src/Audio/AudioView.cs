/*
 * Holds the AudioSource components that AudioMediator indexes by AudioType.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Cards.Audio
{
    public class AudioView : View
    {
        public AudioSource[] audios; 

        public AudioView() { }
    }    
}
