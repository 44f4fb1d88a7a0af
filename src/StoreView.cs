/*
 * Inspector references for the store screen's back and store buttons.
 */
using UnityEngine;
using strange.extensions.mediation.impl;

namespace Assets.Cards
{
    public class StoreView : View
    {

        public tk2dUIItem backButton;
        public tk2dUIItem storeButton;





    }

}
