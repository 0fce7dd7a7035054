using System.ComponentModel;

namespace MMiscLib
{
    /// <summary>
    /// The background worker that the program's refresh operations run on (the calls table, the
    /// event log, the channels tree); ProgressWorker builds on it.
    /// </summary>
    public class AbortableBackgroundWorker : BackgroundWorker
    {
    }
}
