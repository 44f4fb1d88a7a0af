namespace Assets.Cards.Audio
{
    /// <summary>
    /// Indexes AudioView.audios, so the order is that of the sources in the inspector.
    /// </summary>
    public enum AudioType
    {
        Background,
        Flip,
        CardSwap
    }
}
