namespace Assets.Cards
{
    /// <summary>
    /// The turn states of the Circle, Difference and Purple games.
    /// </summary>
    public enum GameState
    {
        WaitForPlayer,
        Selecting,
        End,
        WaitingForMessage,
        WaitForCard,
        Play,
        Continue,
        NextPlayer,
        Starting,
        ShowCard,
        Playing
    }
}
