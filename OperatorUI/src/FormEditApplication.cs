/*
 * Dialog that edits one application record: its display name, its bare executable file name, and
 * one group picked from a grid. The caller sets Application, Applications (used for duplicate
 * checks) and Groups (fills the grid) before showing the form; GroupId then presets or reads the
 * picked row. Pressing OK runs ultraButtonOK_Click, which validates the text boxes and clears
 * CanCloseForm on any failure; the Closing handler that follows cancels the close and resets the
 * flag. Reading Application afterwards copies the text box values back into the same object that
 * was passed in.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using NetUIResources;
using NetUtils;
using System.Collections.Generic;
using System.Drawing;
using DomainModel;
using RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications;

namespace OperatorUI {
    /// <summary>
    /// Summary description for FormEditApplication.
    /// </summary>
    public class FormEditApplication : System.Windows.Forms.Form {
        /// <summary>
        /// Object being edited; assigned through the Application setter and read by the OK
        /// validation, so it must be set before OK is pressed.
        /// </summary>
        private RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications.Application m_application;
        private Infragistics.Win.Misc.UltraButton ultraButtonOK;
        private Infragistics.Win.Misc.UltraButton ultraButtonCancel;
        private Infragistics.Win.Misc.UltraLabel ulApplicationName;
        private Infragistics.Win.UltraWinGrid.UltraGrid GroupsGrid;
        public Infragistics.Win.UltraWinEditors.UltraTextEditor tbApplicationName;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        public UltraTextEditor tbProcessFileName;
        private UltraLabel ulProcessFileName;
        /// <summary>
        /// Handoff between the OK click and the Closing handler that runs right after it, since the
        /// OK button's DialogResult closes the form once Click returns; false blocks exactly one
        /// close.
        /// </summary>
        private bool CanCloseForm = true;
        /// <summary>
        /// Never added to Controls; it only serves as the cell editor of the unbound Checked
        /// column, where its single item with DataValue true draws each cell as a radio-style
        /// option.
        /// </summary>
        private UltraOptionSet ultraOptionSet1;
        private System.ComponentModel.IContainer components;

        public FormEditApplication() {
            InitializeComponent();
            GroupsGrid.CellChange += new CellEventHandler(GroupsGrid_CellChange);
        }

        /// <summary>
        /// Список имеющихся групп. необходим для того чтоб можно было сравнить по Checked.
        /// </summary>
        private ICollection<UCApplicationGroups.Group> m_groups;

        private void GroupsGrid_CellChange(object sender, CellEventArgs e) {
            // Makes Checked act as one radio group across rows: turning any cell on turns every
            // other row's cell off, so GroupId finds at most one checked row. Edits in other
            // columns are ignored.
            if (e.Cell.Column.Key == "Checked") {
                // отжимаем у всех решеточек, т.к. только одна может быть нажата
                foreach (var gridRow in GroupsGrid.Rows) {
                    if (gridRow.Cells["Checked"] != e.Cell) {
                        gridRow.Cells["Checked"].Value = false;
                    }
                }
            }
        }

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormEditApplication));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
            this.ultraButtonCancel = new Infragistics.Win.Misc.UltraButton();
            this.tbApplicationName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ulApplicationName = new Infragistics.Win.Misc.UltraLabel();
            this.GroupsGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.tbProcessFileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ulProcessFileName = new Infragistics.Win.Misc.UltraLabel();
            this.ultraOptionSet1 = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
            ((System.ComponentModel.ISupportInitialize)(this.tbApplicationName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProcessFileName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet1)).BeginInit();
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
            // tbApplicationName
            // 
            resources.ApplyResources(this.tbApplicationName, "tbApplicationName");
            this.tbApplicationName.MaxLength = 30;
            this.tbApplicationName.Name = "tbApplicationName";
            // 
            // ulApplicationName
            // 
            resources.ApplyResources(appearance1, "appearance1");
            resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
            appearance1.ForceApplyResources = "|FontData";
            this.ulApplicationName.Appearance = appearance1;
            resources.ApplyResources(this.ulApplicationName, "ulApplicationName");
            this.ulApplicationName.Name = "ulApplicationName";
            // 
            // GroupsGrid
            // 
            resources.ApplyResources(this.GroupsGrid, "GroupsGrid");
            this.GroupsGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.GroupsGrid.DisplayLayout.MaxColScrollRegions = 1;
            this.GroupsGrid.DisplayLayout.MaxRowScrollRegions = 1;
            this.GroupsGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.Yes;
            this.GroupsGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinGroup;
            this.GroupsGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.GroupsGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.GroupsGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.GroupsGrid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.GroupsGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.HeadersOnly;
            this.GroupsGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.GroupsGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.GroupsGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.GroupsGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.GroupsGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
            this.GroupsGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.GroupsGrid.Name = "GroupsGrid";
            this.GroupsGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.GroupsGrid_InitializeLayout);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // tbProcessFileName
            // 
            resources.ApplyResources(this.tbProcessFileName, "tbProcessFileName");
            this.tbProcessFileName.MaxLength = 255;
            this.tbProcessFileName.Name = "tbProcessFileName";
            // 
            // ulProcessFileName
            // 
            resources.ApplyResources(appearance6, "appearance6");
            resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
            appearance6.ForceApplyResources = "|FontData";
            this.ulProcessFileName.Appearance = appearance6;
            resources.ApplyResources(this.ulProcessFileName, "ulProcessFileName");
            this.ulProcessFileName.Name = "ulProcessFileName";
            // 
            // valueListItem1
            // 
            valueListItem1.DataValue = true;
            resources.ApplyResources(valueListItem1, "valueListItem1");
            valueListItem1.ForceApplyResources = "";
            this.ultraOptionSet1.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1});
            resources.ApplyResources(this.ultraOptionSet1, "ultraOptionSet1");
            this.ultraOptionSet1.Name = "ultraOptionSet1";
            // 
            // FormEditApplication
            // 
            this.AcceptButton = this.ultraButtonOK;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.ultraButtonCancel;
            this.Controls.Add(this.tbProcessFileName);
            this.Controls.Add(this.ulProcessFileName);
            this.Controls.Add(this.GroupsGrid);
            this.Controls.Add(this.ultraButtonOK);
            this.Controls.Add(this.ultraButtonCancel);
            this.Controls.Add(this.tbApplicationName);
            this.Controls.Add(this.ulApplicationName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormEditApplication";
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormEditApplication_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.tbApplicationName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.GroupsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbProcessFileName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraOptionSet1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications.Application Application {
            get {
                // The getter writes the text boxes into the stored object and returns that same
                // instance, so every read changes what the caller passed in.
                m_application.Name = tbApplicationName.Text;
                m_application.ProcessFileName = System.IO.Path.GetFileName(tbProcessFileName.Text);
                return m_application;
            }
            set {
                m_application = value;
                tbApplicationName.Text = m_application.Name;
                // Only the file name part is shown; for example "C:\Apps\foo.exe" becomes
                // "foo.exe".
                tbProcessFileName.Text = System.IO.Path.GetFileName(m_application.ProcessFileName);
            }
        }

        /// <summary>
        /// Задает список родительских приложений, чтобы избежать дубликатов имен.
        /// </summary>
        public ICollection<RALMEFEN.SmartLogger2.DesktopLogger.Server.Dalc.Analysis.Domain.Applications.Application> Applications { get; set; }
        
        public ICollection<UCApplicationGroups.Group> Groups {
            get { return m_groups; }
            set {
                m_groups = value;
                // Binding raises GroupsGrid_InitializeLayout, which captions the columns and adds
                // the Checked column.
                GroupsGrid.DataSource = m_groups;
                GroupsGrid.DataBind();
            }
        }

        public int? GroupId {
            get {
                // Returns the ApplicationGroupId of the first row whose Checked cell is true, or
                // null when none is checked or the grid is empty.
                foreach (var gridRow in GroupsGrid.Rows) {
                    var o = (UCApplicationGroups.Group) gridRow.ListObject;
                    if ((bool)gridRow.Cells["Checked"].Value)
                        return o.GetGroup().ApplicationGroupId;
                }
                return null;
            }
            set {
                foreach (var gridRow in GroupsGrid.Rows) {
                    var o = (UCApplicationGroups.Group)gridRow.ListObject;
                    var chked = gridRow.Cells["Checked"];
                    // A null value leaves every row unchecked; otherwise only rows whose id equals
                    // value are checked.
                    chked.Value = (o.GetGroup().ApplicationGroupId == value) && (value != null);
                }
            }
        }

        private void GroupsGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e) {
            // Skips all layout work while the band has no columns, such as before any data source
            // is bound.
            if (e.Layout.Bands[0].Columns.Count > 0) {
                e.Layout.SetCommonLayoutActive();
                var layout = e.Layout;
                // задание цвета выделения строки
                layout.Override.SelectedAppearancesEnabled = Infragistics.Win.DefaultableBoolean.False;
                layout.Override.ActiveRowAppearance.BackColor = Color.FromArgb(139, 174, 255);
                // The active cell reuses the active row's appearance object, so both get the same
                // blue back colour.
                layout.Override.ActiveCellAppearance = layout.Override.ActiveRowAppearance;
                layout.Override.ActiveRowCellAppearance = null;
                layout.Override.RowAlternateAppearance.BackColor = Color.WhiteSmoke;
                e.Layout.Override.ActiveRowAppearance.ForeColor = Color.White;
                e.Layout.Override.SelectedRowAppearance.ForeColor = Color.White;
                e.Layout.Override.SelectedRowAppearance.BackColor = Color.FromArgb(139, 174, 255);

                UltraGridColumn col;
                // Running display index: GroupName 0, Description 1, GroupColor 2, Checked 3.
                var posizion = 0;
                e.Layout.TabNavigation = TabNavigation.NextControlOnLastCell;

                col = e.Layout.Bands[0].Columns["GroupName"];
                col.Header.Caption = ResStringLoader.LoadString("UCApplicationGroups_Name");
                col.Header.Appearance.Image = ResStringLoader.LoadImage("cti_group.png");
                col.Header.VisiblePosition = posizion++;
                col.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
                col.SortIndicator = Infragistics.Win.UltraWinGrid.SortIndicator.None;
                col.Width = 90;

                col = e.Layout.Bands[0].Columns["Description"];
                col.Header.Caption = ResStringLoader.LoadString("UCApplicationGroups_Description");
                col.Header.VisiblePosition = posizion++;

                col = e.Layout.Bands[0].Columns["GroupColor"];
                col.Header.Caption = ResStringLoader.LoadString("UCApplicationGroups_Color");
                col.Header.VisiblePosition = posizion++;
                // решлочка для выбора групп, группа может быть только одна, поэтому обрабатываем
                // смену выбранной решлочки
                // код для создания решлочки в столбце
                if (e.Layout.Bands[0].Columns.IndexOf("Checked") < 0) {
                    col = e.Layout.Bands[0].Columns.Add("Checked", "");

                    col.DataType = typeof(Boolean);
                    col.DefaultCellValue = false;
                    col.Header.VisiblePosition = posizion++;
                    col.Width = 15;
                    col.MinWidth = 15;
                    col.MaxWidth = 15;
                    col.EditorComponent = ultraOptionSet1;
                }
            }
        }

        /// <summary>
        /// Проверяет, не существует ли уже приложение с заданным именем.
        /// </summary>
        /// <param name="applicationName"></param>
        /// <returns></returns>
        private bool IsExistsApplication(string applicationName) {
            // Exact, case-sensitive comparison against each entry in Applications.
            foreach (var a in Applications)
                if (a.Name == applicationName)
                    return true;
            return false;
        }

        /// <summary>
        /// Проверяет, не существует ли уже приложение с заданным именем исполняемого файла.
        /// </summary>
        /// <param name="applicationProcessFileName"></param>
        /// <returns></returns>
        private bool IsExistsProcessFileName(string applicationProcessFileName) {
            return Applications.Any(application => application.ProcessFileName == applicationProcessFileName);
        }

        private void FormEditApplication_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Cancels only the close that follows a failed OK check, then resets the flag so a
            // later Cancel or window close goes through.
            e.Cancel = !CanCloseForm;
            CanCloseForm = true;
        }

        private void ultraButtonOK_Click(object sender, EventArgs e) {
            // Starts from "can close"; every check below runs, and any failure blocks the close. A
            // later SetError on the same box replaces an earlier message, so only the last failing
            // message per box is shown.
            CanCloseForm = true;

            if (tbApplicationName.Text.Length == 0) {
                CanCloseForm = false;
                errorProvider1.SetError(tbApplicationName, ResStringLoader.LoadString("NameCannotBeEmpty"));
            }

            // An unchanged name is not looked up, so keeping the current name never counts as a
            // duplicate of itself.
            if (m_application.Name != tbApplicationName.Text && IsExistsApplication(tbApplicationName.Text)) {
                CanCloseForm = false;
                errorProvider1.SetError(tbApplicationName, string.Format(ResStringLoader.LoadString("FormEditApplication_ApplicationExistsMessage"), tbApplicationName.Text));
            }

            if (tbProcessFileName.Text.Length == 0) {
                CanCloseForm = false;
                errorProvider1.SetError(this.tbProcessFileName, string.Format(ResStringLoader.LoadString("FormEditApplication_ProcessFileNameCannotBeEmpty"), tbProcessFileName.Text));
            }

            // Same rule as for the name: only a changed process file name is looked up.
            if (m_application.ProcessFileName != tbProcessFileName.Text && IsExistsProcessFileName(tbProcessFileName.Text)) {
                CanCloseForm = false;
                errorProvider1.SetError(tbProcessFileName, string.Format(ResStringLoader.LoadString("FormEditApplication_ApplicationExistsMessage"), tbProcessFileName.Text));
            }

            // Rejects paths as well as stray characters: in "C:\foo.exe" both ':' and '\' are
            // invalid file name characters on Windows, so only a bare name such as "foo.exe"
            // passes. An empty box passes here, as it is caught above.
            if (tbProcessFileName.Text.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) != -1) {
                CanCloseForm = false;
                errorProvider1.SetError(tbProcessFileName, string.Format(ResStringLoader.LoadString("FormEditApplication_IvalidCharactersInProcessFileName"), tbProcessFileName.Text));
            }
        }
    }
}
