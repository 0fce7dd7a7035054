/*
 * Runs the removal of chosen keywords from calls on a background ThreadClass worker while this
 * wizard page shows progress. ShowPage resets the bar and calls StartClean, whose delegate reads
 * the date range, preset and keywords from ValuesTable, walks the range in one-hour slices, loads
 * each slice's calls and sends them in batches as XML to UpdateCallKeywords. Every UI change is
 * posted back with BeginInvoke to OnStarted, OnProgress and OnFinished. The Break button calls
 * StopClean, and the worker polls NeedWork, ending through an OperationCanceledException whose
 * message is then shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Xml;
using RALMEFEN.Utils;
using Dalc.QM;
using Dalc;
using CallsFilterLib;
using NetUtils;

namespace QMUI
{
    public partial class UCCleanKeywordsProgress : UserControl, PageInterface2, PageInterface
    {
        /// <summary>
        /// Bar scale: getProgress maps any count onto 0..1000, so the bar moves in thousandths of
        /// the whole run.
        /// </summary>
        internal static readonly int mMaxProgress = 1000;

        /// <summary>
        /// Assigned by StartClean before Start, and read by the delegate for Sleep and NeedWork.
        /// </summary>
        private ThreadClass m_workerThread = null;

        public UCCleanKeywordsProgress()
        {
            InitializeComponent();
        }

        public void Apply()
        {
        }

        /// <summary>
        /// The page has no input, so it only clears earlier error marks and always accepts.
        /// </summary>
        public bool CheckInput()
        {
            m_ErrorHelper.Clear();

            return true;
        }

        /// <summary>
        /// Shared wizard state; StartClean reads the keys DateFrom, DateTo, SelectedPreset and
        /// SelectedKeywords from it.
        /// </summary>
        private System.Collections.Hashtable m_ValuesTable = null;

        public System.Collections.Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set { m_ValuesTable = value; }
        }

        #region OnCompletedEvent
        public event OnCompletedHandler OnCompletedEvent;

        /// <summary>
        /// Raised on the UI thread from OnStarted, just before OnBusy.
        /// </summary>
        public void OnCompleted()
        {
            if (OnCompletedEvent != null)
                OnCompletedEvent();
        }
        #endregion

        #region OnIdleEvent
        public event OnIdleHandler OnIdleEvent;

        public void OnIdle()
        {
            if (OnIdleEvent != null)
                OnIdleEvent();
        }
        #endregion

        #region OnBusyEvent
        public event OnBusyHandler OnBusyEvent;

        public void OnBusy()
        {
            if (OnBusyEvent != null)
                OnBusyEvent();
        }
        #endregion

        public void HidePage()
        {
            Visible = false;
        }

        public bool NeedToShow()
        {
            return true;
        }

        /// <summary>
        /// Every call starts a new worker, so showing the page again runs the cleaning again.
        /// </summary>
        public void ShowPage()
        {
            this.tbMessage.Visible = false;
            this.btnBreak.Enabled = false;
            this.btnBreak.Visible = false;
            // Continuous until the first OnProgress switches the bar to Blocks.
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.Minimum = 0;
            this.progressBar1.Maximum = UCCleanKeywordsProgress.mMaxProgress;
            this.progressBar1.Value = 0;
            this.progressBar1.Step = 1;
            Visible = true;

            StartClean();
        }

        /// <summary>
        /// Writes one Call element per call and keyword pair under a Calls root, each with isAdd 0;
        /// 3 calls and 2 words give 6 elements. Returns an empty string when either list is null or
        /// empty, and the caller then sends nothing.
        /// </summary>
        internal string createCleanKeywordsXML(List<CallBase> lsCalls, List<Word> lsWords)
        {
            if (lsCalls == null || lsCalls.Count == 0)
                return "";
            if (lsWords == null || lsWords.Count == 0)
                return "";

            string strResult = null;

            using (StringWriter outputStream = new StringWriter())
            {
                XmlTextWriter wr = new XmlTextWriter(outputStream);
                wr.WriteStartElement("Calls");

                string id;
                string startTime;
                foreach (CallBase callRow in lsCalls)
                {
                    id = callRow.CallID.ToString();
                    // The "s" pattern gives a sortable yyyy-MM-ddTHH:mm:ss text that does not
                    // depend on culture.
                    startTime = callRow.StartTime.ToString("s");
                    foreach (Word wd in lsWords)
                    {
                        wr.WriteStartElement("Call");
                        wr.WriteAttributeString("id", id);
                        wr.WriteAttributeString("startTime", startTime);
                        wr.WriteAttributeString("word", wd.Text);
                        wr.WriteAttributeString("isAdd", "0");
                        wr.WriteEndElement();
                    }
                }
                wr.WriteEndElement();
                strResult = outputStream.ToString();
            }

            return strResult;
        }

        /// <summary>
        /// Scales cur out of full, truncating: 3 of 12 slices gives 3 * 1000 / 12 = 250. A full of
        /// zero or less returns the maximum, so an empty range shows as done.
        /// </summary>
        internal int getProgress(long cur, long full)
        {
            if (full <= 0)
                return UCCleanKeywordsProgress.mMaxProgress;
            double val = ((double)cur) * UCCleanKeywordsProgress.mMaxProgress / full;
            return (int)val;
        }

        #region Helper Functions
        /// <summary>
        /// Queues the delegate on the control's UI thread and returns at once, so the worker never
        /// waits for the UI; the control's handle must exist.
        /// </summary>
        private void FormThreadInvoke(MethodInvoker del)
        {
            BeginInvoke(del);
        }

        private void FormThreadInvoke(MethodInvoker del, Object arg1)
        {
            BeginInvoke(del, new object[] { arg1 });
        }
        #endregion
        #region Thread Functions

        /// <summary>
        /// Runs on the UI thread after every run; the message box appears only for a failed run
        /// with non-blank text, which includes a user break.
        /// </summary>
        private void OnFinished(bool succeeded, string error)
        {
            btnBreak.Enabled = false;
            btnBreak.Visible = false;
            OnIdle();
            if (!succeeded && !string.IsNullOrWhiteSpace(error))
            {
                tbMessage.Visible = true;
                tbMessage.Text = error;
            }
        }
        /// <summary>
        /// The value is written only when it changes, and the style switch happens once.
        /// </summary>
        private void OnProgress(int cur)
        {
            if (progressBar1.Value != cur)
            {
                progressBar1.Value = cur;
            }
            if (progressBar1.Style != ProgressBarStyle.Blocks)
            {
                progressBar1.Style = ProgressBarStyle.Blocks;
            }
        }
        /// <summary>
        /// OnCompleted is raised before OnBusy, then Break becomes usable for the length of the
        /// run.
        /// </summary>
        private void OnStarted()
        {
            OnCompleted();
            OnBusy();
            btnBreak.Enabled = true;
            btnBreak.Visible = true;
        }

        private void StartClean()
        {
            ThreadClass.TreadFuncDelegate cleanKeywords = delegate()
            {
                bool succeeded = false;
                String error = "";

                FormThreadInvoke(OnStarted);
                m_workerThread.Sleep(100);

                try
                {
                    DateTime dateFrom = (DateTime)m_ValuesTable["DateFrom"];
                    DateTime dateTo = (DateTime)m_ValuesTable["DateTo"];
                    FilterPreset preset = (FilterPreset)m_ValuesTable["SelectedPreset"];
                    List<Word> keywordList = (List<Word>)m_ValuesTable["SelectedKeywords"];

                    // With no keywords every batch XML is empty and nothing is sent; the slices
                    // are still walked.
                    if (keywordList == null)
                    {
                        keywordList = new List<Word>();
                    }

                    TimeSpan period = dateTo - dateFrom;
                    TimeSpan step = new TimeSpan(1, 0, 0);

                    long prg_cur = 0;
                    // Number of one-hour slices, rounded up: a 2 h 30 min range gives 2, plus 1
                    // for the remainder, so 3. A zero or negative range gives 0 or less, which
                    // getProgress shows as complete.
                    long prg_full = (int)(period.Ticks / step.Ticks);
                    if (period.Ticks % step.Ticks != 0)
                    {
                        prg_full++;
                    }

                    // The lambda captures prg_cur itself, so the bar shows the count held when the
                    // UI thread runs it, not when it was queued.
                    FormThreadInvoke(delegate()
                        {
                            OnProgress(getProgress(prg_cur, prg_full));
                        });
                    m_workerThread.Sleep(1);

                    DateTime thisDateFrom = dateFrom;
                    // do-while handles at least one slice even for an empty range.
                    do
                    {
                        // Cancellation is checked before each slice and before each call row.
                        if (m_workerThread.NeedWork == false)
                        {
                            throw new OperationCanceledException(NetUIResources.ResStringLoader.LoadString("FormCleanKeywords_UserBreak"));
                        }

                        DateTime thisDateTo = thisDateFrom + step;
                        // Only the last slice is clamped: for 2 h 30 min the slices end at 1 h, 2
                        // h and 2 h 30 min.
                        if (thisDateTo >= dateTo) thisDateTo = dateTo;

                        FilterCommandData commandData = new FilterCommandData(
                                    thisDateFrom
                                    , thisDateTo
                                    , preset.CallsFilterState
                                );

                        Log.Instance.Debug("UCCleanKeywordsProgress.StartClean > call CallsTableList.Create({0})", commandData.ToString());
                        CallsTableList callsTableList = CallsTableList.Create(commandData, 20000, false, null, null, null);
                        callsTableList.Update();

                        List<CallBase> lsCalls = new List<CallBase>();

                        // A DataSource of any other type throws InvalidCastException, which the
                        // general catch reports.
                        BindingList<ComplexCall> complexCallList = (BindingList<ComplexCall>)callsTableList.DataSource;
                        foreach (ComplexCall callRow in complexCallList)
                        {
                            if (m_workerThread.NeedWork == false)
                            {
                                throw new OperationCanceledException(NetUIResources.ResStringLoader.LoadString("FormCleanKeywords_UserBreak"));
                            }

                            // Flushes before adding the next row once calls × keywords reaches
                            // 400, so with 5 keywords every 80 calls. A ComplexCall can add
                            // several calls at once, so a batch may hold more than 400 elements.
                            if ((lsCalls.Count * keywordList.Count) >= 400)
                            {
                                string sCleanKeywords = this.createCleanKeywordsXML(lsCalls, keywordList);
                                lsCalls.Clear();

                                if (!string.IsNullOrWhiteSpace(sCleanKeywords))
                                    BasicDalc<QMDalc>.Instance.UpdateCallKeywords(sCleanKeywords);
                            }

                            // A row holding one call, or without a Calls list, is sent as itself;
                            // otherwise its member calls are sent instead.
                            if (callRow.Count == 1 || callRow.Calls == null)
                            {
                                lsCalls.Add(callRow);
                            }
                            else
                            {
                                lsCalls.AddRange(callRow.Calls);
                            }

                        }

                        // Sends the part batch left after the slice's last row.
                        if (lsCalls.Count > 0)
                        {
                            string sCleanKeywords = this.createCleanKeywordsXML(lsCalls, keywordList);
                            lsCalls.Clear();

                            if (!string.IsNullOrWhiteSpace(sCleanKeywords))
                                BasicDalc<QMDalc>.Instance.UpdateCallKeywords(sCleanKeywords);
                        }

                        prg_cur++;
                        thisDateFrom += step;
                        FormThreadInvoke(delegate()
                        {
                            OnProgress(getProgress(prg_cur, prg_full));
                        });
                        m_workerThread.Sleep(1);
                    } while (thisDateFrom < dateTo);
                    // Forces the bar to its maximum whatever the slice count was.
                    FormThreadInvoke(delegate()
                    {
                        OnProgress(getProgress(prg_full, prg_full));
                    });
                    succeeded = true;
                }
                catch (OperationCanceledException exUserRequest)
                {
                    // A user break is not logged; only its message reaches tbMessage.
                    error = exUserRequest.Message;
                }
                catch (Exception ex)
                {
                    Log.Instance.Exception(ex).Error("Exception occured during keywords removal");
                    // Other failures are logged and shown with their stack trace.
                    error = string.Format("{0}\r\n{1}", ex.Message, ex.StackTrace);
                }

                // Queued after success, break and failure alike, so Break is always hidden and
                // OnIdle raised.
                FormThreadInvoke(delegate()
                {
                    OnFinished(succeeded, error);
                });
            };
            // The field is set before Start because the delegate calls m_workerThread.Sleep.
            m_workerThread = new ThreadClass(cleanKeywords);
            m_workerThread.Name = "KeywordsCleaning";
            m_workerThread.Start();
        }
        #endregion

        /// <summary>
        /// Stops the worker and drops the reference.
        /// </summary>
        private void StopClean()
        {
            m_workerThread.Stop();
            m_workerThread = null;
        }

        private ErrorHelper m_ErrorHelper = new ErrorHelper();

        /// <summary>
        /// The button is shown and enabled only between OnStarted and OnFinished.
        /// </summary>
        private void btnBreak_Click(object sender, EventArgs e)
        {
            StopClean();
        }
    }
}
