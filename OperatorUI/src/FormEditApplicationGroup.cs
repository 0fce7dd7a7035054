/*
 * Dialog that edits one application group's name, description and colour. The caller assigns
 * Group, and optionally Groups (the existing groups used for the duplicate-name check), before
 * showing it. OK runs ultraButtonOK_Click, which clears CanCloseForm when the name is empty or
 * already taken; the Closing handler then cancels that close and resets the flag. Reading Group
 * afterwards copies the edited values back into the same object that was passed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using NetUIResources;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications;

namespace OperatorUI {
    /// <summary>
    /// Summary description for FormEditApplicationGroup.
    /// </summary>
    public class FormEditApplicationGroup : System.Windows.Forms.Form {
        /// <summary>
        /// Group being edited; the OK handler reads its Name, so Group must be set before OK is
        /// pressed.
        /// </summary>
        private RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications.ApplicationGroup m_group;
        private Infragistics.Win.Misc.UltraButton ultraButtonOK;
        private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor tb_GroupName;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor tb_GroupDesc;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private Infragistics.Win.Misc.UltraLabel ulGroupColor;
        private Infragistics.Win.UltraWinEditors.UltraColorPicker ucpGroupColor;
        /// <summary>
        /// Handoff from the OK click to the Closing handler that runs right after it; false blocks
        /// exactly one close.
        /// </summary>
        private bool CanCloseForm = true;
        private System.ComponentModel.IContainer components;

        public FormEditApplicationGroup() {
            InitializeComponent();
        }

        /// <summary>
        /// Задает список родительских групп, чтобы избежать дубликатов имен.
        /// </summary>
        public ICollection<RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications.ApplicationGroup> Groups { get; set; }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditApplicationGroup));
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.tb_GroupName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.tb_GroupDesc = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.ucpGroupColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
            this.ulGroupColor = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.tb_GroupName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_GroupDesc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpGroupColor)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraButtonOK
            // 
            resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
            this.ultraButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ultraButtonOK.Name = "ultraButtonOK";
            this.ultraButtonOK.Click += new System.EventHandler(this.ultraButtonOK_Click);
            // 
            // ultraButtonCancel
            // 
            resources.ApplyResources(this.ultraButtonCancel, "ultraButtonCancel");
            this.ultraButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ultraButtonCancel.Name = "ultraButtonCancel";
            // 
            // tb_GroupName
            // 
            resources.ApplyResources(this.tb_GroupName, "tb_GroupName");
            this.tb_GroupName.MaxLength = 30;
            this.tb_GroupName.Name = "tb_GroupName";
            // 
            // ultraLabel1
            // 
            resources.ApplyResources(appearance3, "appearance3");
            appearance3.ForceApplyResources = "";
            this.ultraLabel1.Appearance = appearance3;
            resources.ApplyResources(this.ultraLabel1, "ultraLabel1");
            this.ultraLabel1.Name = "ultraLabel1";
            // 
            // ultraLabel2
            // 
            resources.ApplyResources(this.ultraLabel2, "ultraLabel2");
            resources.ApplyResources(appearance2, "appearance2");
            appearance2.ForceApplyResources = "";
            this.ultraLabel2.Appearance = appearance2;
            this.ultraLabel2.Name = "ultraLabel2";
            // 
            // tb_GroupDesc
            // 
            resources.ApplyResources(this.tb_GroupDesc, "tb_GroupDesc");
            this.tb_GroupDesc.Name = "tb_GroupDesc";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // ucpGroupColor
            // 
            resources.ApplyResources(this.ucpGroupColor, "ucpGroupColor");
            this.ucpGroupColor.Name = "ucpGroupColor";
            // 
            // ulGroupColor
            // 
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "|FontData";
            this.ulGroupColor.Appearance = appearance1;
            resources.ApplyResources(this.ulGroupColor, "ulGroupColor");
            this.ulGroupColor.Name = "ulGroupColor";
            // 
            // FormEditApplicationGroup
            // 
            this.AcceptButton = this.ultraButtonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ultraButtonCancel;
            this.Controls.Add(this.ulGroupColor);
            this.Controls.Add(this.ucpGroupColor);
            this.Controls.Add(this.tb_GroupDesc);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.ultraButtonOK);
            this.Controls.Add(this.ultraButtonCancel);
            this.Controls.Add(this.tb_GroupName);
            this.Controls.Add(this.ultraLabel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditApplicationGroup";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormEditApplicationGroup_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.tb_GroupName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tb_GroupDesc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ucpGroupColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Проверяет, не существует ли уже группа с заданным именем.
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        private bool IsExistsGroup(string groupName) {
            // With no Groups list assigned, every name counts as free.
            if (Groups == null)
                return false;
            // Exact, case-sensitive match on Name.
            foreach (var a in Groups)
                if (a.Name == groupName)
                    return true;
            return false;
        }

        private void FormEditApplicationGroup_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Reset so a later Cancel or window close is not blocked by an earlier failed OK.
            e.Cancel = !CanCloseForm;
            CanCloseForm = true;
        }

        private void ultraButtonOK_Click(object sender, EventArgs e) {
            CanCloseForm = true;

            if (tb_GroupName.Text.Length == 0) {
                CanCloseForm = false;
                errorProvider1.SetError(this.tb_GroupName, ResStringLoader.LoadString("NameCannotBeEmpty"));
            }
            // Only a changed name is looked up, so keeping the group's current name is never a
            // duplicate; if both checks fail, this message replaces the empty-name one.
            if (m_group.Name != tb_GroupName.Text && IsExistsGroup(tb_GroupName.Text)) {
                CanCloseForm = false;
                errorProvider1.SetError(this.tb_GroupName, string.Format(ResStringLoader.LoadString("FormEditApplicationGroup_GroupExistsMessage"), tb_GroupName.Text));
            }
        }

        public RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications.ApplicationGroup Group {
            get {
                // Writes the editor values into the stored object and returns that same instance,
                // so every read updates it.
                m_group.Name = tb_GroupName.Text;
                m_group.Description = tb_GroupDesc.Text;
                m_group.GroupColor = ucpGroupColor.Color;
                return m_group;
            }
            set {
                m_group = value;
                tb_GroupName.Text = m_group.Name;
                tb_GroupDesc.Text = m_group.Description;
                // The picker starts on the group's stored colour, which the getter copies back
                // unchanged unless the user picks another.
                ucpGroupColor.Color = m_group.GroupColor;
            }
        }
    }
}
