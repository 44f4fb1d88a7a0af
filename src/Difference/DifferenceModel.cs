/*
 * Shared round state: the card to guess and whether the player found it.
 */
using Assets.Cards.Circle;

namespace Assets.Cards.Difference
{
    public class DifferenceModel
    {
        public Deck.Card answerCard;
        internal bool isPlayerWinner;
    }
}
