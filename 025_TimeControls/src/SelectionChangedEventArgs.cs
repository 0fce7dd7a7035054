using System;

namespace TimeControls
{
    /// <summary>
    /// Выделение на шкале оператора изменено (пустое, если отрезок оказался слишком коротким)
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
