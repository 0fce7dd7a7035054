// A plain stand-in for the transcriber service (Transcr2SL): the console sets the recording (call, sound file,
// date, label) before it starts the Word transcriber, and hears from it when the document is saved or the
// transcriber closes. Word and its add-in do not run here: nothing raises the recording-saved event, a close
// request is answered at once, and a new transcription starts from an empty document.
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Transcr2SL
{
    public class RecordingSavedEventArgs : EventArgs
    {
        public RecordingSavedEventArgs(Guid _callID) { CallID = _callID; }
        public Guid CallID { get; private set; }
    }

    public class RecordingClosedEventArgs : EventArgs
    {
        public RecordingClosedEventArgs(Guid _callID) { CallID = _callID; }
        public Guid CallID { get; private set; }
    }

    public class T2SlService
    {
        private static readonly object s_lock = new object();
        private static T2SlService s_instance;

        public static T2SlService Instance
        {
            get { lock (s_lock) return s_instance ?? (s_instance = new T2SlService()); }
        }

        public static void ReleaseInstance()
        {
            lock (s_lock) s_instance = null;
        }

        public Guid CallID { get; set; }
        public string Filename { get; set; }
        public string Date { get; set; }
        public string Tag { get; set; }

        public event EventHandler<RecordingSavedEventArgs> OnRecordingSaved;
        public event EventHandler<RecordingClosedEventArgs> OnRecordingClosed;

        /// <summary>Asks the transcriber to close; with no transcriber running it is closed already.</summary>
        public void FireCloseTranscrEvent(string _reason)
        {
            var handler = OnRecordingClosed;
            if (handler != null) handler(this, new RecordingClosedEventArgs(CallID));
        }
    }

    /// <summary>
    /// The transcriber's mutex: Open takes it (true - the transcriber does not run), Close lets it go.
    /// </summary>
    public static class TransMutexHelper
    {
        private static Mutex s_mutex;

        public static bool Open()
        {
            lock (typeof(TransMutexHelper))
            {
                if (s_mutex != null)
                    return true;
                bool created;
                var mutex = new Mutex(true, "Transcr2SL.Transcriber", out created);
                if (!created)
                {
                    mutex.Dispose();
                    return false;
                }
                s_mutex = mutex;
                return true;
            }
        }

        public static void Close()
        {
            lock (typeof(TransMutexHelper))
            {
                if (s_mutex == null)
                    return;
                s_mutex.ReleaseMutex();
                s_mutex.Dispose();
                s_mutex = null;
            }
        }
    }

    /// <summary>
    /// The empty document a new transcription starts from (made once in the temp folder)
    /// </summary>
    public static class SourceDocFileGenerator
    {
        public static string GetSourceDocFileName()
        {
            string fileName = Path.Combine(Path.GetTempPath(), "Transcr2SL", "source.doc");
            if (!File.Exists(fileName))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                File.WriteAllBytes(fileName, new byte[0]);
            }
            return fileName;
        }
    }

    /// <summary>
    /// The window that starts the Word transcriber on a recording and its document; the transcriber is not
    /// here, so showing it starts nothing.
    /// </summary>
    public class FormStartingTranscriberWord : Form
    {
        public string SoundFileName { get; set; }
        public string DocFileName { get; set; }
    }
}
