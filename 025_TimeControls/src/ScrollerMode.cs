namespace TimeControls
{
    /// <summary>
    /// Полоса прокрутки таймлайна
    /// </summary>
    public enum ScrollerMode
    {
        Vertical,
        Horizontal
    }
}
