namespace PlayerGUI
{
	/// <summary>
	/// The playback state reported through StateChanged.
	/// </summary>
	public enum PlayerFormState
	{
		FileNotLoaded,
		FileOpenedStopped,
		FileOpenedPaused,
		FileOpenedPlayed
	}

	/// <summary>
	/// The new height is passed as an int.
	/// </summary>
	public delegate void HeightChangeDlg( int _height );

	public delegate void TextLabelEventHandler( object sender, TextLabelEventArgs e );

    /// <summary>
	/// Определяет какого канала касается текстовая метка
	/// </summary>
    public enum LabelChannel
    {
		/// <summary>
		/// Любого
		/// </summary>
        Both,
		/// <summary>
		/// Левого
		/// </summary>
        Left,
		/// <summary>
		/// Правого
		/// </summary>
        Right
    }
}
