namespace Assets.Cards.Purple
{
    /// <summary>
    /// A guess; each button is named after its value. The first two are the only guesses of a
    /// game's first card.
    /// </summary>
    public enum Option
    {
        black,
        red,
        equal,
        minor,
        major,
        purple
    }
}
