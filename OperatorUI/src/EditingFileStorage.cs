/*
 * Keeps, per call ID, the files opened for editing and the fax calls in progress, so that changed
 * editor files can be committed together later. One shared instance is reached through
 * GetInstance. Every public method locks m_Locker, so calls from different threads run one at a
 * time. For editor files the expected order is: PushTranscriberHandle when a file opens,
 * MarkTranscriberFileAsChanged after edits, and CommitChangedTranscriberFiles at shutdown, which
 * commits the marked files and forgets all entries. Fax calls are added by PushFaxCall and dropped
 * by CommitFaxFile.
 */
using Dalc;
using FilenameSystem;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OperatorUI
{
    /// <summary>
    /// Данный класс не следует использовать для работы с ресурсами вне
    /// сценария открытия/закрытия.
    /// </summary>
    public sealed class EditingFileStorage
    {
        /// <summary>
        /// Created once when the class is first used; the private constructor keeps it the only
        /// instance.
        /// </summary>
        static readonly EditingFileStorage m_Instance = new EditingFileStorage();

        public static EditingFileStorage GetInstance()
        {
            return m_Instance;
        }

        private EditingFileStorage()
        {
        }

        sealed class TranscriberHandle
        {
            public readonly FilenameHandle m_FilenameHandle;

            /// <summary>
            /// Set by MarkTranscriberFileAsChanged; it decides whether
            /// CommitChangedTranscriberFiles commits this file.
            /// </summary>
            public bool m_Changed;

            public TranscriberHandle(FilenameHandle filenameHandle)
            {
                this.m_FilenameHandle = filenameHandle;
            }

            public override int GetHashCode()
            {
                return m_FilenameHandle.GetHashCode();
            }
        }

        sealed class FaxHandle
        {
            public readonly Call m_Call;

            public string m_Folder;

            public FaxHandle(Call call, string folder)
            {
                this.m_Call = call;
                this.m_Folder = folder;
            }

            public override int GetHashCode()
            {
                return m_Call.CallID.GetHashCode();
            }
        }

        readonly Dictionary<Guid, TranscriberHandle> m_TranscriberHandles = new Dictionary<Guid, TranscriberHandle>();
        readonly Dictionary<Guid, FaxHandle> m_FaxHandles = new Dictionary<Guid, FaxHandle>();

        readonly object m_Locker = new object();

        /// <summary>
        /// Используется для открытия файла в редакторе Transcr2.
        /// Сначала на файл вызывается PushTranscriberHandle. При закрытии
        /// приложения вызывается CommitChangedTranscriberFiles.
        /// </summary>
        public void PushTranscriberHandle(Call call, FilenameHandle handle, bool resetChanged = true)
        {
            lock (m_Locker)
            {
                bool changed = false;

                // Remember the flag of the entry being replaced so it can be carried over when
                // resetChanged is false; for a new call ID it stays false.
                if (m_TranscriberHandles.ContainsKey(call.CallID))
                {
                    changed = m_TranscriberHandles[call.CallID].m_Changed;
                }

                // Any earlier handle for the call is replaced. For example, a marked file pushed
                // again with resetChanged false stays marked; with the default true it loses the
                // mark and will not be committed.
                m_TranscriberHandles[call.CallID] = new TranscriberHandle(handle);
                if (!resetChanged)
                {
                    m_TranscriberHandles[call.CallID].m_Changed = changed;
                }
            }
        }

        public void PushFaxCall(Call call, string folder)
        {
            lock (m_Locker)
            {
                m_FaxHandles[call.CallID] = new FaxHandle(call, folder);
            }
        }

        /// <summary>
        /// Отмечает файл как нуждающийся в обработке функцией CommitChangedTranscriberFiles.
        /// </summary>
        public void MarkTranscriberFileAsChanged(Guid callId)
        {
            lock (m_Locker)
            {
                try
                {
                    // An ID with no pushed handle throws here and the exception is swallowed, so
                    // marking an unknown call does nothing.
                    TranscriberHandle handle = m_TranscriberHandles[callId];
                    handle.m_Changed = true;
                }
                catch (KeyNotFoundException)
                {
                    //OK
                }
            }
        }

        public void CommitChangedTranscriberFiles()
        {
            lock (m_Locker)
            {
                foreach (TranscriberHandle handle in
                    m_TranscriberHandles.Values.Where((TranscriberHandle handle) => { return handle.m_Changed; }))
                {
                    handle.m_FilenameHandle.Commit();
                    handle.m_Changed = false;
                }

                // Unchanged entries are dropped without committing. If a Commit throws, the
                // exception leaves before this line and all entries stay.
                m_TranscriberHandles.Clear();
            }
        }

        public void CommitFaxFile(Guid callId, bool decoded)
        {
            lock (m_Locker)
            {
                try
                {
                    FaxHandle handle = m_FaxHandles[callId];

                    // Only removes the entry; an unknown ID is ignored.
                    m_FaxHandles.Remove(callId);
                }
                catch (KeyNotFoundException)
                {
                    //OK
                }
            }
        }
    }
}
