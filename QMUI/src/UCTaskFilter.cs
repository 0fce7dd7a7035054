/*
 * A wizard page collects the settings for a task: its name, a template, a time window, a call
 * duration range, call directions, auto-prolongation, and optional use of an active calls filter.
 * The constructor sets default values and loads the templates assigned to the current station.
 * OnDataChanged keeps the duration range consistent, and UpdateControls locks the editors whose
 * values the active filter would override. The host calls CheckInput, and only after it succeeds
 * calls Apply, which writes every value into the shared ValuesTable under fixed string keys.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QMUI
{
    public class UCTaskFilter: UserControl, NetUtils.PageInterface
    {
        /// <summary>
        /// Shared with the other wizard pages and filled by Apply.
        /// </summary>
        private System.Collections.Hashtable m_ValuesTable = null;
        /// <summary>
        /// Set only through ActiveFilter. Both UpdateControls and Apply check it for null before
        /// reading its Duration and CallDirection.
        /// </summary>
        private CallsFilterLib.CallsFilterState m_ActiveFilter;

        /// <summary>
        /// Setting this replaces only the reference. Apply writes into whichever table is assigned
        /// at the moment it runs, so every page holding the same instance sees the results.
        /// </summary>
        public Hashtable ValuesTable
        {
            get { return m_ValuesTable; }
            set { m_ValuesTable = value; }
        }

        /// <summary>
        /// CheckInput clears this on every call and then marks the one control that failed,
        /// sometimes with a message.
        /// </summary>
        private NetUtils.ErrorHelper m_ErrorHelper = new NetUtils.ErrorHelper();

        public UCTaskFilter()
        {
            InitializeComponent();
            // DesignMode is not yet reliable inside a constructor, so LicenseManager is checked
            // too. This keeps the designer from reaching the data layer.
            if (DesignMode ||
                System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;

            // The defaults are assigned before the DataChanged handlers are attached, so
            // OnDataChanged does not run for them.
            tseMinDuration.TimeSpan = new TimeSpan(0, 0, 10);
            tseMaxDuration.TimeSpan = new TimeSpan(1, 0, 0);
            tseMinDuration.DataChanged += new TimeIntervalEditor.NumericEditor.DataChangedHandler(OnDataChanged);
            tseMaxDuration.DataChanged += new TimeIntervalEditor.NumericEditor.DataChangedHandler(OnDataChanged); 

            // A US short date pattern is shown day-first instead; any other culture keeps its own
            // pattern. The whole mask is lower-cased to match the lowercase tokens the editor mask
            // uses.
            string dtformat = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern == "M/d/yyyy" ?
                "dd/MM/yyyy" : System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern;
            // For example, with the pattern M/d/yyyy and a short time pattern of h:mm tt, the mask
            // becomes dd/mm/yyyy h:mm tt.
            string format = (dtformat + " " + System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortTimePattern).ToLower();
            dteStartTime.MaskInput = format;
            dteEndTime.MaskInput = format;
            dteStartTime.Value = DateTime.Now.Date;
            // The default window covers all of today, from 00:00 to 23:59:59.999.
            dteEndTime.Value = DateTime.Now.Date.AddDays(1).AddMilliseconds(-1);

            // Each direction is added with a true flag. CheckInput rejects the page when none is
            // checked, and Apply combines the checked ones.
            cbDirection.Items.Add(new CallDirectionWrapper(Dalc.QM.CallDirection.Inbound), true);
            cbDirection.Items.Add(new CallDirectionWrapper(Dalc.QM.CallDirection.Outbound), true);
            cbDirection.Items.Add(new CallDirectionWrapper(Dalc.QM.CallDirection.Internal), true);
            cbDirection.UpdateText();

            // A null location skips the template list entirely, which leaves cbTemplates without a
            // SelectedTemplate and makes CheckInput fail.
            Dalc.QM.StationInfo myLocation = Dalc.QM.QMDalc.Instance.GetMyLocation();

            if (myLocation != null)
            {
                BindingList<Dalc.QM.TemplateTask> templateTaskList = new BindingList<Dalc.QM.TemplateTask>();
                // Only templates assigned to this station are offered. With no known location the
                // selector is left unfilled.
                foreach (Dalc.QM.TemplateTask task in Dalc.QM.QMDalc.Instance.TemplateTaskList(true))
                {
                    // A template whose AssignedStations is null is left out, just like one that
                    // does not list this station.
                    if (task.AssignedStations != null
                        && task.AssignedStations.Contains(myLocation.ID))
                        templateTaskList.Add(task);
                }

                this.cbTemplates.TemplatesList = templateTaskList;
            }

            // Disables the active-filter checkbox until the host supplies a non-empty filter.
            ActiveFilter = null;
        }

        /// <summary>
        /// Assigning a new filter changes only whether cbUseActiveFilter is enabled. It does not
        /// change the checkbox's checked state, and it does not call UpdateControls.
        /// </summary>
        public CallsFilterLib.CallsFilterState ActiveFilter
        {
            get { return m_ActiveFilter; }
            
            set 
            {
                m_ActiveFilter = value;

                cbUseActiveFilter.Enabled = (m_ActiveFilter != null)
                    && (!m_ActiveFilter.IsEmpty());
            }
        }

        /// <summary>
        /// For example, take the checkbox checked and a filter whose Duration is enabled but
        /// CallDirection is not. Both duration editors are disabled, and cbDirection stays enabled.
        /// </summary>
        private void UpdateControls()
        {
            // The duration editors and the direction selector are locked only while the active
            // filter is in use and that filter sets the same criterion.
            bool filterApplied = cbUseActiveFilter.Checked && (m_ActiveFilter != null);
            bool durationFilterValid = filterApplied && m_ActiveFilter.Duration.Enabled;
            bool directionFilterValid = filterApplied && m_ActiveFilter.CallDirection.Enabled;

            // Because durationFilterValid already implies filterApplied, each of these expressions
            // reduces to the negation of its filter flag.
            tseMinDuration.Enabled = !filterApplied || !durationFilterValid;
            tseMaxDuration.Enabled = !filterApplied || !durationFilterValid;
            cbDirection.Enabled = !filterApplied || !directionFilterValid;
        }

        /// <summary>
        /// This is the only place that calls UpdateControls, so editor locking follows the checkbox
        /// and not assignments to ActiveFilter.
        /// </summary>
        private void cbUseActiveFilter_CheckedChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Raised by either duration editor. It enforces a minimum of at least 1 s and a maximum
        /// strictly greater than the minimum.
        /// </summary>
        private void OnDataChanged()
        {
            // The minimum is clamped first so that the maximum is compared against the corrected
            // value. For example, min 0 s becomes 1 s, and max 5 s with min 5 s becomes 6 s.
            TimeSpan minSpan = TimeSpan.FromSeconds(1);
            if (tseMinDuration.TimeSpan < minSpan)
                tseMinDuration.TimeSpan = minSpan;

            if (tseMaxDuration.TimeSpan <= tseMinDuration.TimeSpan)
                tseMaxDuration.TimeSpan = tseMinDuration.TimeSpan + minSpan;
        }

        #region PageInterface Members

        /// <summary>
        /// Raised by OnBusy when a handler is attached.
        /// </summary>
        public event NetUtils.OnBusyHandler OnBusyEvent;

        /// <summary>
        /// Raised by OnIdle when a handler is attached.
        /// </summary>
        public event NetUtils.OnIdleHandler OnIdleEvent;

        /// <summary>
        /// Showing and hiding only toggle Visible. No values are reloaded or saved.
        /// </summary>
        public void ShowPage()
        {
            this.Visible = true;
        }

        public void HidePage()
        {
            this.Visible = false;
        }

        /// <summary>
        /// Always returns true, so this page is never skipped.
        /// </summary>
        public bool NeedToShow()
        {
            return true;
        }

        /// <summary>
        /// Stops at the first invalid field, so only one error is flagged per call.
        /// </summary>
        public bool CheckInput()
        {
            // Clearing first means a control marked by an earlier failed call is no longer
            // flagged.
            m_ErrorHelper.Clear();

            // A name that is empty or all whitespace marks the field without a message.
            if (this.teTaskName.Text == null || this.teTaskName.Text.Trim().Length == 0)
            {
                m_ErrorHelper.Add(this.teTaskName);
                return false;
            }

            // The trimmed copy is used only for validation. Apply stores teTaskName.Text as typed,
            // including any surrounding spaces.
            string taskName = this.teTaskName.Text.Trim();

            // The length limit and the forbidden characters apply to the trimmed name.
            if (taskName.Length > 256 || taskName.IndexOfAny("!<>?/\\&;*\t\r\n\v".ToCharArray()) != -1)
            {
                m_ErrorHelper.Add(this.teTaskName, NetUIResources.ResStringLoader.LoadString("FormTaskHelper_InvalidTaskName"));
                return false;
            }

            // Fails when no template is chosen, including when the constructor found no station
            // location and loaded no list.
            if (this.cbTemplates.SelectedTemplate == null)
            {
                m_ErrorHelper.Add(this.cbTemplates);
                return false;
            }

            // This is one minute. A window of 59 seconds, such as 10:00:00 to 10:00:59, is
            // rejected.
            TimeSpan minTaskInterval = new TimeSpan(0, 0, 1, 0);

            // Start equal to end fails the first test. Any window shorter than one minute fails
            // the second.
            if (this.dteStartTime.DateTime >= this.dteEndTime.DateTime
                || (this.dteEndTime.DateTime - this.dteStartTime.DateTime) < minTaskInterval)
            {
                // Minutes is only the minutes component of the span: it gives 1 here, but an
                // interval of 1 h 30 min would give 30.
                String message = String.Format(NetUIResources.ResStringLoader.LoadString("FormTaskHelper_InvalidTaskTimeInterval"), minTaskInterval.Minutes);
                m_ErrorHelper.Add(this.dteEndTime, message);
                // Both editors are marked, but the message goes on the end time.
                m_ErrorHelper.Add(this.dteStartTime);
                return false;
            }

            if (cbDirection.CheckedItems.Count == 0)
            {
                string message = NetUIResources.ResStringLoader.LoadString("FormTaskHelper_CallDirectionNotSelected");
                m_ErrorHelper.Add(this.cbDirection, message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Assumes CheckInput returned true, so a template is selected, and that ValuesTable has
        /// been assigned, since the table is indexed directly.
        /// </summary>
        public void Apply()
        {
            // CheckInput has already ensured that SelectedTemplate is not null.
            Guid templateId = this.cbTemplates.SelectedTemplate.ID;

            // The as cast yields null when the key is missing or holds another type, and in that
            // case the constraint clearing is skipped.
            Dalc.QM.TemplateTask templateTask = m_ValuesTable["TemplateTask"] as Dalc.QM.TemplateTask;

            // Constraints from an earlier pass belong to the previously chosen template. They are
            // cleared in place when the template changes.
            if(templateTask != null && templateTask.ID != templateId)
            {
                List<Dalc.QM.TaskConstraint> taskConstraints = m_ValuesTable["TaskConstraints"] as List<Dalc.QM.TaskConstraint>;
                if(taskConstraints != null)
                    taskConstraints.Clear();
            }

            // The template is fetched again by ID rather than taken from the selector item.
            m_ValuesTable["TemplateTask"] = Dalc.QM.QMDalc.Instance.TemplateTaskGet(templateId);
            // The time window, auto-prolongation flag and durations are stored as the editors hold
            // them, without further checks.
            m_ValuesTable["FromTime"] = this.dteStartTime.DateTime;
            m_ValuesTable["ToTime"] = this.dteEndTime.DateTime;
            m_ValuesTable["AutoProlongation"] = this.cbAutoProlongation.Checked;
            m_ValuesTable["DurationMin"] = this.tseMinDuration.TimeSpan;
            m_ValuesTable["DurationMax"] = this.tseMaxDuration.TimeSpan;

            // For example, with Inbound and Outbound checked, the stored value is Inbound |
            // Outbound.
            CallDirectionWrapper direction = new CallDirectionWrapper();
            // Checked directions are OR-ed into one flag value. CheckInput guarantees at least one
            // is checked.
            foreach (CallDirectionWrapper v in cbDirection.CheckedItems)
                direction.CallDirection |= v.CallDirection;

            m_ValuesTable["Direction"] = direction;
            // Stored untrimmed, while CheckInput validated the trimmed form.
            m_ValuesTable["TaskName"] = this.teTaskName.Text;
            m_ValuesTable["ActiveFilterUse"] = this.cbUseActiveFilter.Checked;
            // The filter is stored even when the checkbox is unchecked. ActiveFilterUse tells the
            // reader whether to apply it.
            m_ValuesTable["ActiveFilterValue"] = m_ActiveFilter;

            // Duration and direction from the active filter override the editor values written
            // above, so this block must stay after them.
            if(this.cbUseActiveFilter.Checked && m_ActiveFilter != null)
            {
                if (m_ActiveFilter.Duration.Enabled)
                {
                    // Filter durations are seconds truncated to int.
                    m_ValuesTable["DurationMin"] = new TimeSpan(0, 0, (int)m_ActiveFilter.Duration.MinValue);
                    m_ValuesTable["DurationMax"] = new TimeSpan(0, 0, (int)m_ActiveFilter.Duration.MaxValue);
                }
                if (m_ActiveFilter.CallDirection.Enabled)
                {
                    // The filter's State replaces the combined checkbox value entirely rather than
                    // being merged with it.
                    m_ValuesTable["Direction"] = new CallDirectionWrapper((Dalc.QM.CallDirection)m_ActiveFilter.CallDirection.State);
                }

                // Operators are fetched only on this path, when the active filter is in use.
                Dalc.CTIOperator[] ctiOperators = Dalc.CTIDALC.Instance.GetOperators(false);

                // With no operators returned, any earlier "TaskOperators" entry is left untouched.
                if (ctiOperators != null && ctiOperators.Length > 0)
                {
                    // The array is copied into a new list, so the stored list is separate from the
                    // returned array.
                    m_ValuesTable["TaskOperators"] = new List<Dalc.CTIOperator>(ctiOperators);
                }
            }
        }

        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        public void OnBusy()
        {
            // Nothing is raised when no handler is attached.
            if (OnBusyEvent != null)
                OnBusyEvent();
        }

        public void OnIdle()
        {
            if (OnIdleEvent != null)
                OnIdleEvent();
        }

        #endregion



        #region Component Designer generated code
        /// <summary>
        /// When disposing is true, the components container is disposed before the base control.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        
        private System.Windows.Forms.Label label3;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteEndTime;
        private System.Windows.Forms.Label label2;
        private Infragistics.Win.UltraWinEditors.UltraDateTimeEditor dteStartTime;
        /// <summary>
        /// InitializeComponent never assigns this field, which is why Dispose checks it for null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private NetUtils.UCTimeSpanEditor tseMinDuration;
        private NetUtils.UCTimeSpanEditor tseMaxDuration;
        private System.Windows.Forms.CheckBox cbUseActiveFilter;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private NetUtils.UCSearchableMultiSelectionCombo cbDirection;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox3;
        private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox4;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor teTaskName;
        private System.Windows.Forms.CheckBox cbAutoProlongation;
        private QMCommon.UCQMTemplateSelector cbTemplates;

        /// <summary>
        /// Layout and texts come from the resource file. The mask inputs and zero time spans set
        /// here are replaced by the constructor's culture-based mask and default durations, except
        /// in design mode.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTaskFilter));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbAutoProlongation = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.dteEndTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.label2 = new System.Windows.Forms.Label();
            this.dteStartTime = new Infragistics.Win.UltraWinEditors.UltraDateTimeEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraGroupBox2 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbDirection = new NetUtils.UCSearchableMultiSelectionCombo();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.tseMaxDuration = new NetUtils.UCTimeSpanEditor();
            this.tseMinDuration = new NetUtils.UCTimeSpanEditor();
            this.cbUseActiveFilter = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGroupBox4 = new Infragistics.Win.Misc.UltraGroupBox();
            this.teTaskName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraGroupBox3 = new Infragistics.Win.Misc.UltraGroupBox();
            this.cbTemplates = new QMCommon.UCQMTemplateSelector();
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).BeginInit();
            this.ultraGroupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).BeginInit();
            this.ultraGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teTaskName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).BeginInit();
            this.ultraGroupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraGroupBox1
            // 
            resources.ApplyResources(this.ultraGroupBox1, "ultraGroupBox1");
            this.ultraGroupBox1.Controls.Add(this.cbAutoProlongation);
            this.ultraGroupBox1.Controls.Add(this.label3);
            this.ultraGroupBox1.Controls.Add(this.dteEndTime);
            this.ultraGroupBox1.Controls.Add(this.label2);
            this.ultraGroupBox1.Controls.Add(this.dteStartTime);
            this.ultraGroupBox1.Name = "ultraGroupBox1";
            // 
            // cbAutoProlongation
            // 
            resources.ApplyResources(this.cbAutoProlongation, "cbAutoProlongation");
            this.cbAutoProlongation.Name = "cbAutoProlongation";
            this.cbAutoProlongation.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // dteEndTime
            // 
            resources.ApplyResources(this.dteEndTime, "dteEndTime");
            this.dteEndTime.MaskInput = "mm/dd/yyyy, hh:mm";
            this.dteEndTime.Name = "dteEndTime";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dteStartTime
            // 
            resources.ApplyResources(this.dteStartTime, "dteStartTime");
            this.dteStartTime.MaskInput = "mm/dd/yyyy, hh:mm";
            this.dteStartTime.Name = "dteStartTime";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(appearance1, "appearance1");
            appearance1.ForceApplyResources = "";
            this.ultraLabel2.Appearance = appearance1;
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            this.ultraLabel1.Appearance = appearance2;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraLabel3
            // 
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "";
            this.ultraLabel3.Appearance = appearance3;
            resources.ApplyResources(this.ultraLabel3, "ultraLabel3");
            this.ultraLabel3.Name = "ultraLabel3";
            // 
            // ultraGroupBox2
            // 
            resources.ApplyResources(this.ultraGroupBox2, "ultraGroupBox2");
            this.ultraGroupBox2.Controls.Add(this.cbDirection);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel4);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel3);
            this.ultraGroupBox2.Controls.Add(this.tseMaxDuration);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel2);
            this.ultraGroupBox2.Controls.Add(this.tseMinDuration);
            this.ultraGroupBox2.Controls.Add(this.ultraLabel1);
            this.ultraGroupBox2.Controls.Add(this.cbUseActiveFilter);
            this.ultraGroupBox2.Name = "ultraGroupBox2";
            // 
            // cbDirection
            // 
            this.cbDirection.CheckedItems = (System.Collections.ArrayList)(resources.GetObject("cbDirection.CheckedItems"));
            resources.ApplyResources(this.cbDirection, "cbDirection");
            this.cbDirection.Name = "cbDirection";
            // 
            // ultraLabel4
            // 
            resources.ApplyResources(appearance4, "appearance4");
            appearance4.ForceApplyResources = "";
            this.ultraLabel4.Appearance = appearance4;
            resources.ApplyResources(this.ultraLabel4, "ultraLabel4");
            this.ultraLabel4.Name = "ultraLabel4";
            // 
            // tseMaxDuration
            // 
            resources.ApplyResources(this.tseMaxDuration, "tseMaxDuration");
            this.tseMaxDuration.Name = "tseMaxDuration";
            this.tseMaxDuration.TimeSpan = System.TimeSpan.Parse("00:00:00");
            this.tseMaxDuration.TotalSeconds = 0;
            // 
            // tseMinDuration
            // 
            resources.ApplyResources(this.tseMinDuration, "tseMinDuration");
            this.tseMinDuration.Name = "tseMinDuration";
            this.tseMinDuration.TimeSpan = System.TimeSpan.Parse("00:00:00");
            this.tseMinDuration.TotalSeconds = 0;
            // 
            // cbUseActiveFilter
            // 
            resources.ApplyResources(this.cbUseActiveFilter, "cbUseActiveFilter");
            this.cbUseActiveFilter.Name = "cbUseActiveFilter";
            this.cbUseActiveFilter.UseVisualStyleBackColor = true;
            this.cbUseActiveFilter.CheckedChanged += new System.EventHandler(this.cbUseActiveFilter_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ultraGroupBox4);
            this.panel1.Controls.Add(this.ultraGroupBox3);
            this.panel1.Controls.Add(this.ultraGroupBox1);
            this.panel1.Controls.Add(this.ultraGroupBox2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ultraGroupBox4
            // 
            resources.ApplyResources(this.ultraGroupBox4, "ultraGroupBox4");
            this.ultraGroupBox4.Controls.Add(this.teTaskName);
            this.ultraGroupBox4.Name = "ultraGroupBox4";
            // 
            // teTaskName
            // 
            resources.ApplyResources(this.teTaskName, "teTaskName");
            this.teTaskName.Name = "teTaskName";
            // 
            // ultraGroupBox3
            // 
            resources.ApplyResources(this.ultraGroupBox3, "ultraGroupBox3");
            this.ultraGroupBox3.Controls.Add(this.cbTemplates);
            this.ultraGroupBox3.Name = "ultraGroupBox3";
            // 
            // cbTemplates
            // 
            resources.ApplyResources(this.cbTemplates, "cbTemplates");
            this.cbTemplates.Name = "cbTemplates";
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // UCTaskFilter
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.MinimumSize = new System.Drawing.Size(480, 480);
            this.Name = "UCTaskFilter";
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            this.ultraGroupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dteEndTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dteStartTime)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox2)).EndInit();
            this.ultraGroupBox2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox4)).EndInit();
            this.ultraGroupBox4.ResumeLayout(false);
            this.ultraGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.teTaskName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox3)).EndInit();
            this.ultraGroupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
