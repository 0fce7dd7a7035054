/*
 * Hosts an embedded Gecko browser that shows statistics for a set of calls. AddCalls drops calls
 * with an empty id and hands the rest to a background progress worker. The worker fetches a result
 * timeline from the data service and builds the table JSON, storing both in fields. On completion,
 * the UI thread either opens the statistics HTML page or loads a one-line message page built from
 * Template. When the page finishes loading, DocumentCompleted pushes the diagram and table JSON
 * into its scripts, but only if a timeline exists.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.OperatorUI;
using RALMEFEN.Utils;
using System.Collections.Generic;
using Dalc;
using MMiscLib;
using RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls
{
    public class CallSatisticsUI : UserControl
    {
        /// <summary>
        /// A "script" folder beside the executing assembly, holding the xulrunner runtime and the
        /// statistics HTML page. It stays null in design mode.
        /// </summary>
        private readonly string m_scriptDirectory;
        private Type m_progressWorkerType;
        /// <summary>
        /// Written by the worker thread in WorkerOnDoWork and read on the UI thread afterwards.
        /// Null marks that the no-results message page is shown, so DocumentCompleted runs no
        /// diagram scripts.
        /// </summary>
        private ApplicationTimelineResult[] m_timeline;
        /// <summary>
        /// Table JSON computed together with the timeline and cleared once drawTable has received
        /// it.
        /// </summary>
        private string m_tableData = string.Empty;
        /// <summary>
        /// Message page for the no-results case; WorkerOnRunWorkerCompleted replaces the [TEXT]
        /// placeholder with a localized string.
        /// </summary>
        private const string Template = @"<!DOCTYPE html><meta charset=""utf-8""><html><head>
<style type=""text/css""> 
@font-face {
    font-family: ""Segoe UI"";
    font-weight: 200;
    src: local(""Segoe UI Light"");
}
@font-face {
    font-family: ""Segoe UI"";
    font-weight: 400;
    src: local(""Segoe UI"");
}
@font-face {
    font-family: ""Segoe UI"";
    font-weight: 600;
    src: local(""Segoe UI Semibold"");
}
@font-face {
    font-family: ""Segoe UI"";
    font-weight: 700;
    src: local(""Segoe UI Bold"");
}
@font-face {
    font-family: ""Segoe UI"";
    font-style: italic;
    font-weight: 400;
    src: local(""Segoe UI Italic"");
}
@font-face {
    font-family: ""Segoe UI"";
    font-style: italic;
    font-weight: 700;
    src: local(""Segoe UI Bold Italic"");
}
html, body {
    font-family: Segoe UI;
    font-size: 12px;
}
</style>
</head><body><h2><center>[TEXT]</center></h2></body></html>";
        

        public CallSatisticsUI()
        {
            // Gecko is set up before InitializeComponent so the runtime is ready when the browser
            // control is created.
            if (!DesignMode)
            {
                var dllPath = Assembly.GetExecutingAssembly().Location;
                var dllDir = Path.GetDirectoryName(dllPath);
                m_scriptDirectory = Path.Combine(dllDir, "script");
                
                // once it has been initialized for the whole process 
                Gecko.Xpcom.Initialize(Path.Combine(m_scriptDirectory, "xulrunner"));
                // http://stackoverflow.com/questions/2974095/javascript-runs-slow-in-geckofx
                Gecko.GeckoPreferences.User["dom.max_script_run_time"] = 0;

            }

            InitializeComponent();

            // Attaching log to web browser events
            geckoWebBrowser.JavascriptError +=
                (o, args) => Log.Error(
                    "CallSatisticsUI.JavascriptError file:{0}, line: {1}, pos: {2} - error: {3}",
                    args.Filename,
                    args.Line,
                    args.Pos,
                    args.Message);

            geckoWebBrowser.ConsoleMessage += (o, args) => Log.Debug("CallSatisticsUI.ConsoleMessage: {0}", args.Message);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode)
            {
                return;
            }
            // Attached in OnLoad and skipped in design mode, so the designer never wires up the
            // browser.
            geckoWebBrowser.DocumentCompleted += GeckoWebBrowserOnDocumentCompleted;
            geckoWebBrowser.AddMessageEventListener("bilevelCallback", CallFromBilevelPage);

            // Avoid from ctrl + scroll zoom
            // http://stackoverflow.com/questions/7410739/avoid-control-scrolling-zoom-feature-in-geckofx
            geckoWebBrowser.DomMouseScroll += (sender, args) =>
            {
                if (args.CtrlKey == true)
                {
                    args.Handled = true;
                }
            };
        }

        private void CallFromBilevelPage(string message)
        {
        }

        public void AddCalls(IEnumerable<CallBase> calls)
        {
            // Calls whose id is Guid.Empty are dropped before the timeline query; the count later
            // shown is of the remaining calls only.
            var filteredCalls = calls.Where(cb => !cb.CallID.Equals(Guid.Empty)).ToArray();

            // m_progressWorkerType must already have been set through SetProgressWorkerType.
            var bw = DesktopLoggerUiHelper.GetInstanceOfProgressWorker<ProgressWorker>(m_progressWorkerType, this);
            bw.DoWork += WorkerOnDoWork;
            bw.RunWorkerCompleted += WorkerOnRunWorkerCompleted;
            bw.LockerPanel.Text = NetUIResources.ResStringLoader.LoadString("PleaseWait");
            
            // The filtered array becomes e.Argument in WorkerOnDoWork.
            bw.RunWorkerAsync(filteredCalls);
        }

        /// <summary>
        /// Runs on the UI thread after DoWork ends. An exception thrown in DoWork, such as from an
        /// unparsable Duration, arrives here as e.Error.
        /// </summary>
        private void WorkerOnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Log.Exception(e.Error);
                ErrorsHandling.Errors.Show("UnknownError", e.Error);
                return;
            }

            if (m_timeline.Any())
            {
                var fileName = NetUIResources.ResStringLoader.LoadString("CallStatistics_main_html");
                var debugPath = string.Format("file:///{0}", Path.Combine(m_scriptDirectory, fileName));
                // Navigating triggers GeckoWebBrowserOnDocumentCompleted, which feeds m_timeline
                // and m_tableData to the page.
                geckoWebBrowser.Navigate(debugPath);
            }
            else
            {
                // Nulling the empty timeline stops DocumentCompleted from calling scripts the
                // message page does not have.
                m_timeline = null;
                // The count picks the wording: 3 calls use the plural message, while 1 or 0 calls
                // use the singular one.
                var callsCount = (int)e.Result;

                //Error message that no results found,Load a static page and pass the message in that page and call
                var resultMessage = NetUIResources.ResStringLoader.
                    LoadString((callsCount > 1) ? "CallStatistics_no_result_for_calls" : "CallStatistics_no_result_for_a_call");
                string html = Template.Replace("[TEXT]", resultMessage);
                geckoWebBrowser.LoadHtml(html);
            }
        }

        /// <summary>
        /// Runs on a background thread, so it touches no controls; it only fills the shared fields
        /// and e.Result.
        /// </summary>
        private void WorkerOnDoWork(object sender, DoWorkEventArgs e)
        {
            var calls = (CallBase[])e.Argument;

            var service = new DesktopLoggerDataServiceDalc();

            // calculating the result
            m_timeline = service.GetCallResultTimeline(
                calls.Select(CreateDesktopLoggerDataServiceDalcCall).ToArray());

            m_tableData = JsonStringFactory.CalculateTableData(calls, m_timeline);

            e.Result = calls.Length;
        }

        /// <summary>
        /// Fires for both the statistics page and the message page. Only the statistics page, with
        /// a non-null timeline, receives data.
        /// </summary>
        private void GeckoWebBrowserOnDocumentCompleted(object sender, EventArgs eventArgs)
        {
            if (m_timeline != null)
            {
                var jsonDataBilevel = JsonStringFactory.CalculateCircleDiagramData(m_timeline);
                var jsonDataBubble = JsonStringFactory.CalculateVerticalBubbleDiagramData(m_timeline);
                geckoWebBrowser.ExecuteScript("setBilevelFrame", jsonDataBilevel);
                geckoWebBrowser.ExecuteScript("setBubbleFrame2", jsonDataBubble);
                geckoWebBrowser.ExecuteScript("drawTable", m_tableData);
                m_tableData = null;
            }
            // The browser is made visible whichever page loaded.
            geckoWebBrowser.Visible = true;
        }

        /// <summary>
        /// End time is start plus the parsed Duration: a start of 10:00:00 with Duration "00:02:30"
        /// gives an end of 10:02:30.
        /// </summary>
        private static DesktopLoggerDataServiceDalc.Call CreateDesktopLoggerDataServiceDalcCall(CallBase call)
        {
            return new DesktopLoggerDataServiceDalc.Call
            {
                CallId = call.CallID,
                CallStartTime = call.StartTime,
                CallEndTime = call.StartTime.Add(TimeSpan.Parse(call.Duration))
            };
        }

        /// <summary>
        /// Stored for AddCalls, which passes it to the helper that creates the progress worker.
        /// </summary>
        public void SetProgressWorkerType(Type progressWorkerType)
        {
            m_progressWorkerType = progressWorkerType;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.geckoWebBrowser = new Gecko.GeckoWebBrowser();
            this.SuspendLayout();
            // 
            // geckoWebBrowser
            // 
            this.geckoWebBrowser.DisableWmImeSetContext = false;
            this.geckoWebBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.geckoWebBrowser.Location = new System.Drawing.Point(0, 0);
            this.geckoWebBrowser.Name = "geckoWebBrowser";
            this.geckoWebBrowser.NoDefaultContextMenu = true;
            this.geckoWebBrowser.Size = new System.Drawing.Size(150, 150);
            this.geckoWebBrowser.TabIndex = 0;
            this.geckoWebBrowser.UseHttpActivityObserver = false;
            // 
            // CallSatisticsUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.geckoWebBrowser);
            this.Name = "CallSatisticsUI";
            this.ResumeLayout(false);

        }

        #endregion

        private IContainer components;
        private Gecko.GeckoWebBrowser geckoWebBrowser;

        private static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;
    }
}
