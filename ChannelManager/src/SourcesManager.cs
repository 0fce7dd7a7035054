namespace ChannelManager
{
    /// <summary>
    /// Explicit numeric values keep states stable if stored or compared as integers; zero is the
    /// default.
    /// </summary>
    public enum WrapperState
    {
        Uninitialized = 0,
        Initialized = 1,
        Activating = 2,
        Active = 3,
        Error = 4,
        // The console (OperatorUI) calls a working station started.
        Started = Active
    }

    public enum SourceEvent
    {
        /// <summary>
        /// Zero is the default value, so an unset event reads as None.
        /// </summary>
        None = 0,
        SourceAdded = 1,        // Source has been added
        SourceChanged = 2,      // Source properties has been changed
        SourceRemoved = 3       // Source has been removed
    }
}
