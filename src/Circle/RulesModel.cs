/*
 * Serializable holder of the rule keys, one per rank, looked up through LocalizationText.
 */
using System;

namespace Assets.Cards.Circle
{
    [Serializable]
    public class RulesModel
    {
        public string[] rules;
    }
}
