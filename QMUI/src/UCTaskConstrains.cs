/*
 * Wizard page that edits constraints on a task's parameters, keeping one constraint per parameter
 * ID. The parameter tree raises selection events. Before each switch, the editor's current
 * constraint is committed to a dictionary if it is marked active, or removed if it is not. The
 * editor is then loaded with the stored constraint or a fresh one. ShowPage rebuilds the
 * dictionary from the shared values table, and Apply writes it back, but only when
 * "ActiveFilterUse" is false, so ValuesTable must be set before the page is used.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Dalc.QM;

#endregion

namespace QMUI
{
    /// <summary>
    /// Wizard page for editing task parameter constraints.
    /// </summary>
    public class UCTaskConstrains : UserControl, NetUtils.PageInterface
    {
        /// <summary>
        /// Shared wizard state. This page reads "TaskId", "TemplateTask", "TaskConstraints" and
        /// "ActiveFilterUse", and writes "TaskConstraints" and "ParameterNames".
        /// </summary>
        private Hashtable m_ValuesTable;

        public Hashtable ValuesTable
        {
            set
            {
                m_ValuesTable = value;
            }

            get
            {
                return m_ValuesTable;
            }
        }

        /// <summary>
        /// Holds only constraints whose editor was active when saved, keyed by ParameterID.
        /// </summary>
        private Dictionary<Guid, TaskConstraint> m_Constraints = new Dictionary<Guid, TaskConstraint>();
        /// <summary>
        /// Display names keyed by ParameterID. Entries are added or overwritten here but never
        /// removed or cleared.
        /// </summary>
        private Dictionary<Guid, string> m_ParameterNames = new Dictionary<Guid, string>();

        public UCTaskConstrains()
        {
            InitializeComponent();

            // At design time, event wiring and the data-layer call are skipped.
            if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return;
            ucParameterTree1.OnTaskParameterSelected += new UCParameterTree.TaskParameterSelectedDelegate(TaskParametersSelected);
            ucParameterTree1.OnTaskGroupSelected += new UCParameterTree.TaskGroupSelectedDelegate(TaskGroupSelected);
            ucParameterTree1.TemplateTaskParameters = Dalc.BasicDalc<Dalc.QM.QMDalc>.Instance.TemplateTaskParameters();

        }

        private void SaveTaskConstraint()
        {
            // The editor is null after a group selection or ShowPage, so nothing is saved or
            // removed in that state.
            TaskConstraint taskConstraint = ucEditConstrain1.TaskConstraint;
            if (taskConstraint != null && ucEditConstrain1.IsActive)
            {
                m_Constraints[taskConstraint.ParameterID] = taskConstraint;
                // The name comes from the editor's Tag, which TaskParametersSelected sets together
                // with the constraint.
                m_ParameterNames[taskConstraint.ParameterID] = ucEditConstrain1.Tag as string;
            }
            else if (taskConstraint != null && m_Constraints.ContainsKey(taskConstraint.ParameterID))
            {
                m_Constraints.Remove(taskConstraint.ParameterID);
            }
        }


        private void TaskGroupSelected(Dalc.QM.ParameterGroup group,string name)
        {
            SaveTaskConstraint();
            // Clearing the editor makes the next SaveTaskConstraint a no-op, so a group never
            // stores a constraint.
            ucEditConstrain1.Enabled = false;
            ucEditConstrain1.TaskConstraint = null;
        }

        private void TaskParametersSelected(Dalc.QM.Parameter parameter, string name)
        {
            ucEditConstrain1.Enabled = true;

            // This must run before the editor is given a new constraint, otherwise the edits for
            // the previously selected parameter are lost.
            SaveTaskConstraint();

            TaskConstraint restr = null;
            if (!m_Constraints.ContainsKey(parameter.ID))
            {
                restr = new TaskConstraint();
                restr.ParameterID = parameter.ID;
                // The unboxing cast requires a Guid stored under "TaskId".
                restr.TaskID = (Guid)m_ValuesTable["TaskId"];
                // A new constraint stays inactive, so it is discarded on the next save unless the
                // user activates it.
                ucEditConstrain1.IsActive = false;
            }
            else
            {
                restr = m_Constraints[parameter.ID];
                ucEditConstrain1.IsActive = true;
            }
            
            ucEditConstrain1.TaskConstraint = restr;
            // The parameter name travels in Tag so SaveTaskConstraint can record it.
            ucEditConstrain1.Tag = name;
    
        }                    

        #region --   PageInterface --
        public event NetUtils.OnBusyHandler OnBusyEvent;
        public event NetUtils.OnIdleHandler OnIdleEvent;

        public void ShowPage()
        {
            ucEditConstrain1.Enabled = false;
            ucEditConstrain1.TaskConstraint = null;

            // The tree gets the template task from the table.
            ucParameterTree1.TemplateTask = m_ValuesTable["TemplateTask"] as Dalc.QM.TemplateTask;

            m_Constraints.Clear();

            // A missing or differently typed entry leaves the dictionary empty. A duplicate
            // ParameterID makes Dictionary.Add throw.
            List<TaskConstraint> taskConstraints = m_ValuesTable["TaskConstraints"] as List<TaskConstraint>;
       
            if (taskConstraints != null)
                foreach(TaskConstraint taskConstraint in taskConstraints)
                    m_Constraints.Add(taskConstraint.ParameterID, taskConstraint);

            Visible = true;
        }

        public void HidePage()
        {
            Visible = false;
        }

        public bool NeedToShow()
        {
            // The unboxing cast throws if "ActiveFilterUse" is absent. The page is shown only when
            // it is false.
            bool activeFilter = (bool)m_ValuesTable["ActiveFilterUse"];

            return (!activeFilter);
        }

        public bool CheckInput()
        {
            return ucEditConstrain1.CheckInput();
        }

        public void Apply()
        {
            
            bool activeFilter = (bool)m_ValuesTable["ActiveFilterUse"];

            if (!activeFilter)
            {
                // This flushes the constraint still open in the editor before collecting, so the
                // last edit is included.
                SaveTaskConstraint();
                List<TaskConstraint> taskConstraints = new List<TaskConstraint>();
                foreach (TaskConstraint val in m_Constraints.Values)
                    taskConstraints.Add(val);
                m_ValuesTable["TaskConstraints"] = taskConstraints;
                // The dictionary itself is stored, not a copy, so later edits on this page show
                // through the table.
                m_ValuesTable["ParameterNames"] = m_ParameterNames;
            }
        }

        public void OnBusy()
        {
            // The event is raised only when something has subscribed.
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

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private NetUtils.UCBottomBorderedBar ucBottomBorderedBar1;
        private UCParameterTree ucParameterTree1;
        private System.Windows.Forms.Panel panel2;
        private UCEditConstrain ucEditConstrain1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only the designer container is disposed here; child controls are disposed by the
            // base class.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCTaskConstrains));
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ucParameterTree1 = new QMUI.UCParameterTree();
            this.ucBottomBorderedBar1 = new NetUtils.UCBottomBorderedBar();
            this.ucEditConstrain1 = new QMUI.UCEditConstrain();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.ucParameterTree1);
            this.panel2.Controls.Add(this.ucEditConstrain1);
            this.panel2.Name = "panel2";
            // 
            // ucParameterTree1
            // 
            resources.ApplyResources(this.ucParameterTree1, "ucParameterTree1");
            this.ucParameterTree1.Name = "ucParameterTree1";
            this.ucParameterTree1.TemplateTaskParameters = null;
            // 
            // ucBottomBorderedBar1
            // 
            resources.ApplyResources(this.ucBottomBorderedBar1, "ucBottomBorderedBar1");
            this.ucBottomBorderedBar1.Name = "ucBottomBorderedBar1";
            // 
            // ucEditConstrain1
            // 
            resources.ApplyResources(this.ucEditConstrain1, "ucEditConstrain1");
            this.ucEditConstrain1.Name = "ucEditConstrain1";
            // 
            // UCTaskConstrains
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ucBottomBorderedBar1);
            this.Name = "UCTaskConstrains";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
