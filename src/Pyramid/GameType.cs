namespace Assets.Cards.Pyramid
{
    /// <summary>
    /// The phase one rounds, in round order: PyramidController starts (GameType)round.
    /// </summary>
    public enum GameType
    {
        Color,
        CardValue,
        RangeValue,
        TypeValue
    }
}
