/*
 * Periodically logs the registered threads and their stack traces from a background thread.
 * Threads are added to a locked set by RegisterNewThread, and they are never removed. Start
 * launches the loop, which waits one DumpPeriod and then repeatedly snapshots the set and logs a
 * list of names and IDs. It then logs each live thread's stack and sleeps again. DumpPeriod should
 * be set before Start, because its default of zero makes the loop run without pause.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Security;
using System.Text;
using System.Threading;
using RALMEFEN.Utils;
using System.Collections.Generic;

namespace OperatorUI
{
    /// <summary>
    /// Утилита раз в указанный промежуток времени (<see cref="DumpPeriod"/>) логгирует
    /// информацию о зарегистрированных потоках
    /// </summary>
    public class ThreadDumper
    {
        /// <summary>
        /// The period is read at every sleep, so a change applies from the next wait. Thread.Sleep
        /// rejects negative spans other than -1 ms.
        /// </summary>
        public TimeSpan DumpPeriod { get; set; }
        /// <summary>
        /// Being a set, it ignores duplicate registrations. Dead threads stay in it and are listed
        /// by name only.
        /// </summary>
        private readonly HashSet<Thread> m_threads = new HashSet<Thread>();
        private readonly Thread m_thread;

        public ThreadDumper()
        {
            // The thread is a background thread, so it does not keep the process alive. Start may
            // be called only once, since a Thread cannot be started twice.
            m_thread = new Thread(ThreadCycle)
            {
                IsBackground = true,
                Name = "DlkViewer"
            };
        }

        public void RegisterNewThread()
        {
            RegisterNewThread(Thread.CurrentThread);
        }

        /// <summary>
        /// With PublicationOnly, racing first accesses may each construct an instance, but only one
        /// is published. The extra instances hold unstarted threads.
        /// </summary>
        private static readonly Lazy<ThreadDumper> m_instance = 
            new Lazy<ThreadDumper>(System.Threading.LazyThreadSafetyMode.PublicationOnly);
        public static ThreadDumper Instance
        {
            get { return m_instance.Value; }
        }

        public void RegisterNewThread(Thread _thread)
        {
            if (_thread == null) throw new ArgumentNullException("_thread");

            Log.Instance.Debug("[ThreadDumper.RegisterNewThread] Registering thread {0}...", _thread);
            lock (m_threads)
            {
                m_threads.Add(_thread);
            }
        }

        public void Start()
        {
            m_thread.Start();
        }

        private static string GetStackTrace(Thread t)
        {
            // Suspending the calling thread would stop it before it could resume itself, so
            // dumping the current thread is refused.
            if (ReferenceEquals(t, Thread.CurrentThread))
                throw new InvalidOperationException();

            // The target is suspended while its stack is captured and resumed right after, even
            // if the capture throws.
            StackTrace st;
            // StackTrace(Thread, bool) needs the target thread to be suspended.
            t.Suspend();
            try
            {
                st = new StackTrace(t, true);
            }
            finally
            {
                t.Resume();
            }

            var sb = new StringBuilder(255);
            sb.AppendLine();
            // Each frame is written as "   at Namespace.Type.Method (ParamType name, ...)". When a
            // source file is known, " in file:line N" is added.
            for (int k = 0; k < st.FrameCount; k++)
            {
                StackFrame frame = st.GetFrame(k);
                sb.Append("   at ");

                var method = frame.GetMethod();

                var declaring = method.DeclaringType;
                if (declaring != null)
                {
                    var ns = declaring.Namespace;
                    if (ns != null)
                    {
                        sb.Append(ns);
                        sb.Append(".");
                    }

                    sb.Append(declaring.Name);
                    sb.Append(".");
                }
                var parameters = method.GetParameters();
                sb.AppendFormat("{0} ({1})", method.Name, string.Join(", ", parameters.Select(x => ((x.ParameterType != null ? x.ParameterType.Name : "<UnknownType>") + " " + x.Name))));

                // The file and line appear only when the IL offset is known and a file name is
                // available. A SecurityException just leaves them out.
                if (frame.GetILOffset() != -1)
                {
                    String fileName = null;
                    try { fileName = frame.GetFileName(); } catch (SecurityException) { }
                    if (fileName != null)
                    {
                        sb.Append(" in " + fileName + ":line " + frame.GetFileLineNumber());
                    }
                }

                // No line break follows the last frame, because WriteThreadInfo adds the blank
                // lines after each thread.
                if (k != st.FrameCount - 1)
                    sb.AppendLine();
            }

            return sb.ToString();
        }

        private static void WriteThreadInfo(StringBuilder sw, IEnumerable<Thread> _threads)
        {
            foreach (var workingThread in _threads)
            {
                // The header shows "[id]name". Errors such as a thread ending between the IsAlive
                // check and Suspend are written under it instead of a stack.
                sw.AppendFormat("Thread name : [{0}]{1}", workingThread.ManagedThreadId, workingThread.Name);
                try
                {
                    // For a dead thread, continue still runs the finally block, so it also gets
                    // its two line breaks.
                    if (!workingThread.IsAlive)
                        continue;

                    sw.Append(GetStackTrace(workingThread));
                }
                catch (Exception e)
                {
                    sw.AppendFormat("\r\n\t Exception occurred - {0}\r\n{1}", e.Message, e.StackTrace);
                }
                finally
                {
                    sw.AppendLine();
                    sw.AppendLine();
                }
            }
        }


        private void ThreadCycle()
        {
            // The first dump comes one period after Start.
            Thread.Sleep(DumpPeriod);
            while (true)
            {
                var infoCollector = new StringBuilder();
                infoCollector.AppendFormat("[ThreadDumper.ThreadCycle]");
                try
                {
                    Thread[] threads;
                    lock (m_threads)
                    {
                        // The set is copied under the lock, so registrations are not blocked
                        // during the slow stack captures.
                        threads = m_threads.ToArray();
                    }

                    infoCollector.AppendFormat("Threads list({0}):\r\n", threads.Count());

                    foreach (var thread in threads)
                        infoCollector.AppendFormat("\t[{1}] {0}\r\n", thread.Name, thread.ManagedThreadId);

                    infoCollector.AppendFormat("End of Threads list({0}):\r\n\r\n\r\n", threads.Count());

                    WriteThreadInfo(infoCollector, threads);
                }
                catch (Exception e)
                {
                    infoCollector.AppendFormat("Exception occurred - {0}\r\n{1}", e, e.StackTrace);
                }
                finally
                {
                    // Logging and sleeping sit in finally, so partial output is still logged after
                    // an exception, and the loop keeps its pace.
                    Log.Instance.Debug(infoCollector.ToString());
                    Thread.Sleep(DumpPeriod);
                }
            }
        }
    }
}
