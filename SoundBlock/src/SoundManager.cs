/*
 * Plays the sound files mapped to channel and station events one at a time on a single background
 * thread. Events arrive as bit masks. InputSounds turns each set flag that has a file in the event
 * table into a queued file name and pulses the monitor on m_playedSounds, where PlayerThreadDoWork
 * waits. Channel updates made inside a station update are queued as InputEvents and merged by
 * ProcessingInput when OnUpdateStation(false) closes the batch, while hot calls skip the batch.
 * Call FillingHash before events arrive, since unmapped events play nothing, and call Dispose to
 * stop the thread.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.IO;
using System.Media;
using System.Threading;
using PropertyGridUtils;
using RALMEFEN.Utils;

namespace SoundBlock
{
    public class SoundManager : IDisposable
    {
        /// <summary>
        /// Guards m_inputEvents across the station and channel update calls. m_playedSounds serves
        /// separately as the lock and monitor for the play queue and the event table.
        /// </summary>
        static object m_inputEventsLock = new object();

        enum TypeEvent 
        {
            BeginUpdate = 0,
            EndUpdate   = 1,
            Data        = 2
        };

        /// <summary>
        /// A queued update marker. m_Event carries the sound-event mask only for Data entries and
        /// is 0 for BeginUpdate and EndUpdate.
        /// </summary>
        class InputEvent
        {
            public UInt32 m_Event;
            public TypeEvent m_Type;

            public InputEvent(TypeEvent Type)
            {
                m_Type = Type;
                m_Event = 0;
            }
            public InputEvent(TypeEvent Type, UInt32 Event)
            {
                m_Type = Type;
                m_Event = Event;
            }
        }

        #region private fields

        private static volatile SoundManager m_soundManager;
        private Thread m_playerThread;
        private Queue<InputEvent> m_inputEvents = new Queue<InputEvent>();
        private ConcurrentQueue<String> m_playedSounds = new ConcurrentQueue<String>();
        /// <summary>
        /// Maps each SbChannel.SoundEvents flag to a file name. InputSounds skips entries whose
        /// value is not a string.
        /// </summary>
        private Hashtable m_soundEventsTable = new Hashtable();
        /// <summary>
        /// Set by Dispose to stop the player loop. It is only polled with WaitOne(0) and never
        /// waited on.
        /// </summary>
        private ManualResetEvent m_workEvent = new ManualResetEvent(false);
        #endregion

        /// <summary>
        /// Private, so Instance is the only way to create the manager. If starting the thread
        /// fails, the error is logged and the manager exists without a player.
        /// </summary>
        private SoundManager()
        {
            try
            {
                m_playerThread = new Thread(PlayerThreadDoWork) { IsBackground = true, Name = "SMPlayerThread" };
                m_playerThread.Start();
            }
            catch (Exception e)
            {
                Log.Instance.Exception(e).Error("[SoundManager] Exception in ctor");
            }
        }

        public void Dispose()
        {
            // The stop signal is set before the lock is taken. The player thread, which checks it
            // under the same lock, either sees it before waiting or is woken by the pulse below. A
            // sound already playing still finishes.
            m_workEvent.Set();

            String fileName;
            lock (m_playedSounds)
            {  
                while (m_playedSounds.TryDequeue(out fileName)) ;

                Monitor.PulseAll(m_playedSounds);
            }
        }

         /// <summary>
         /// Double-checked creation: the volatile field lets the unlocked first check see a fully
         /// built instance, and the second check under the lock stops two threads from each
         /// creating one.
         /// </summary>
         public static SoundManager Instance
        {
            get
            {
                if (m_soundManager == null)
                {
                    lock (typeof(SoundManager))
                    {
                        if (m_soundManager == null)
                        {
                            m_soundManager = new SoundManager();
                        }
                    }
                }
                return m_soundManager;
            }
        }

        /// <summary>
        /// Replaces the whole table under the m_playedSounds lock, and a null argument leaves the
        /// current table. Every key must be an SbChannel.SoundEvents, or the foreach cast throws,
        /// and that exception is not caught here.
        /// </summary>
        public void FillingHash(Hashtable hash)
        {
            if (hash != null)
            {
                lock (m_playedSounds)
                {
                    m_soundEventsTable.Clear();
                    foreach (SbChannel.SoundEvents se in hash.Keys)
                    {
                        m_soundEventsTable.Add(se, hash[se]);
                    }
                }
            }
        }

        /// <summary>
        /// With hotCall false the mask waits in m_inputEvents for the next ProcessingInput. With
        /// true it is played at once, outside any batch.
        /// </summary>
        public void OnUpdateChannel(UInt32 type, Boolean hotCall)
        {
            if (hotCall == false)
            {
                lock (m_inputEventsLock)
                {
                    m_inputEvents.Enqueue(new InputEvent(TypeEvent.Data, type));
                }
            }
            else
            {
                InputSounds(type);
            }
        }

        public void OnUpdateExtra(SbStation _station)
        {
            // Always raises the ServiceDown sound event, whatever station is passed.
            InputSounds(SbChannel.SoundEvents.ServiceDown);
        }


        /// <summary>
        /// Only the closing call processes input, so masks queued between a start call and an end
        /// call play together once, after the end call.
        /// </summary>
        public void OnUpdateStation(Boolean _start)
        {
            Boolean signal = false;
            try
            {
                if (_start == true)
                {
                    lock (m_inputEventsLock)
                    {
                        m_inputEvents.Enqueue(new InputEvent(TypeEvent.BeginUpdate));
                    }
                }
                else
                {
                    lock (m_inputEventsLock)
                    {
                        m_inputEvents.Enqueue(new InputEvent(TypeEvent.EndUpdate));
                        signal = true;
                    }
                }
                if (signal == true)
                {
                    ProcessingInput();
                }
            }
            catch (Exception e)
            {
                Log.Instance.Exception(e).Error("[SoundManager] OnUpdateStation({0})", _start);
            }
        }

        private void InputSounds(UInt32 _events)
        {
            InputSounds((SbChannel.SoundEvents)_events);
        }

        private void InputSounds(SbChannel.SoundEvents _events)
        {
            Boolean signal = false;
            try
            {
                Log.Instance.Debug("[SoundManager] Received sound events pack - {0}", _events);

                // Enum.GetValues returns members in ascending value order, so when a mask holds
                // several flags their files are queued, and later played, in that order. A
                // zero-valued member, if the enum has one, passes HasFlag for every mask.
                foreach(SbChannel.SoundEvents soundEvent in Enum.GetValues(typeof(SbChannel.SoundEvents)))
                {
                    if(_events.HasFlag(soundEvent) == false) 
                        continue;

                    String fileName = m_soundEventsTable[soundEvent] as string;
                    if(fileName == null) continue;
                    m_playedSounds.Enqueue(fileName);
                    signal = true;
                }

                // One PulseAll per call, taken under the lock so it cannot slip in between the
                // player's empty check and its Wait.
                if(signal == true)
                {
                    lock(m_playedSounds)
                    {
                        Monitor.PulseAll(m_playedSounds);
                    }
                }

            }
            catch(Exception e)
            {
                Log.Instance.Exception(e).Error("SoundManager.InputSounds: ");
            }
        }

        private void PlayerThreadDoWork()
        {
            try
            {
                Log.Instance.Debug("[SoundManager] Player thread started");
                // Each pass checks the stop signal without blocking, then waits for work and
                // drains the queue.
                while (!m_workEvent.WaitOne(0))
                {
                    try
                    {
                        String fileName;
                        lock (m_playedSounds)
                        {   
                            // The thread waits only when nothing is queued and no stop was requested.
                            if (m_playedSounds.IsEmpty && !m_workEvent.WaitOne(0))
                                Monitor.Wait(m_playedSounds);
                        }
                            // Dequeuing and playback happen outside the lock, so producers can
                            // enqueue and pulse while a file plays.
                            while (m_playedSounds.TryDequeue(out fileName))
                            {
                                try
                                {
                                    // A missing file is turned into an exception, so the handler
                                    // below logs it and the loop moves on to the next file.
                                    if (!File.Exists(fileName))
                                        throw new FileNotFoundException(fileName);
                                    using (var player = new SoundPlayer(fileName))
                                    {
                                        // Plays synchronously, so sounds never overlap.
                                        player.PlaySync();
                                    }
                                }
                                catch (ThreadAbortException)
                                {
                                    // Rethrown at each level so an abort ends the thread through
                                    // the outer handler instead of being logged as a play failure.
                                    throw;
                                }
                                catch (Exception e)
                                {
                                    Log.Instance.Exception(e).Warning("[SoundManager] Could not play file '{0}'",
                                                                        fileName);
                                }
                            }
                    }
                    catch (ThreadAbortException)
                    {
                        throw;
                    }
                    catch(Exception e)
                    {
                        Log.Instance.Exception(e).Warning("[SoundManager] Exception in player thread loop");
                    }
                }
            }
            catch (ThreadAbortException)
            {
                Log.Instance.Warning("[SoundManager] Player thread aborted");
            }
            catch (Exception e)
            {
                Log.Instance.Exception(e).Debug("[SoundManager] Exception in player thread");
            }
            finally
            {
                Log.Instance.Debug("[SoundManager] Player thread finished work");
            }
        }

        /// <summary>
        /// Example: a queue of Data 0x1, BeginUpdate, Data 0x2, Data 0x4, EndUpdate, Data 0x8 gives
        /// inData 0x6. The 0x1 entry is dropped because it comes before BeginUpdate, and 0x8 stays
        /// queued past the break.
        /// </summary>
        private void ProcessingInput()
        {
            Boolean begin = false;
            UInt32 inData = 0;

            try
            {
                lock (m_inputEventsLock)
                {
                    InputEvent dequeueItem = null;
                    // Entries before the first BeginUpdate are discarded and a second BeginUpdate
                    // inside the batch is ignored. Without an EndUpdate, the whole queue is
                    // drained.
                    while (m_inputEvents.Count > 0 && (dequeueItem = m_inputEvents.Dequeue()) != null)
                    {
                        if (!begin && dequeueItem.m_Type == TypeEvent.BeginUpdate)
                        {
                            begin = true;
                            continue;
                        }
                        if (begin == true)
                        {
                            if (dequeueItem.m_Type == TypeEvent.Data)
                            {
                                inData = inData | dequeueItem.m_Event;
                            }
                            else if (dequeueItem.m_Type == TypeEvent.EndUpdate)
                            {
                                break;
                            }
                        }
                    }
                    // A zero mask means no Data entries fell inside the batch, so nothing is
                    // passed on. InputSounds is called while m_inputEventsLock is still held.
                    if (inData != 0)
                    {
                        InputSounds(inData);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Instance.Exception(e).Error("[SoundManager] Exception during events processing");
            }
        }
    }
}
