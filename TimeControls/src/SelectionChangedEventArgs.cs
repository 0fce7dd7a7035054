using System;

namespace TimeControls
{
    /// <summary>
    /// The selection on an operator's scale changed (empty if the span turned out too short)
    /// </summary>
    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs(OperatorsSchedule.Selection _selection)
        {
            Selection = _selection;
        }

        public OperatorsSchedule.Selection Selection { get; private set; }
    }
}
