namespace TimeControls
{
    /// <summary>
    /// The timeline's scroll bar
    /// </summary>
    public enum ScrollerMode
    {
        Vertical,
        Horizontal
    }
}
