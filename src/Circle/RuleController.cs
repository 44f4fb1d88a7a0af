/*
 * Turns a card rank into localized rule text from the RulesModel passed to Initilize.
 */
using UnityEngine;

namespace Assets.Cards.Circle
{
    public class RuleController
    {
        public RuleController() { }

        [Inject]
        public DeckManager deckManager { get; set; }

        RulesModel rules;
        public void Initilize(RulesModel model)
        {
            rules = model;
        }

        internal string GetRule(int cardValue)
        {
            Debug.Log(cardValue);
            // The ace, stored as 14, uses the first rule; other ranks index rank-1, so 2 reads
            // rules[1] and King 13 reads rules[12].
            if (cardValue == 14)
            {
                cardValue = 1;
            }

            return LocalizationText.GetText(rules.rules[cardValue - 1]);
        }
    }
}
