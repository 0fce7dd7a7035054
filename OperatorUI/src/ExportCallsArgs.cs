/*
 * Bundles the inputs for one export of call records from the database: calls, labels, destination,
 * compression settings, progress form and index writer. Completion is signalled through
 * ExportFinished, which RaizeExportFinished raises with this object as sender.
 */
using System;
using Dalc;
using RALMEFEN.Utils;

namespace OperatorUI
{
    /// <summary>
    /// экспортировать информации о вызовах, находящихся в базе данных
    /// </summary>
    public class ExportCallsArgs
    {
        public CallBase[] Calls { get; set; }
        public CallLabel[] Labels { get; set; }
        public bool JoinComplexCalls { get; set; }
        public string Destination { get; set; }
        public FormExportProgress ProgressForm { get; set; }
        public MediaUtils.CompressionInfo CompressionInfo { get; set; }
        public IndexFileWriter IndexFileWriter { get; set; }

        public event EventHandler ExportFinished;

        public void RaizeExportFinished()
        {
            EventTools.Raize(ExportFinished, this, EventArgs.Empty);
        }
    }
}
