/*
 * Shows one row per speech info type in a grid, where each row has a localized name and a color
 * that can be edited. On load, and when the defaults link is clicked, six colors from
 * PlayerGUI.PlayerLabelHelper become LabelColor rows bound to the grid. Grid layout setup then
 * puts a shared color picker editor on the Color column. Edits and reads through Colors both force
 * the alpha channel to 117, so callers always get semi-transparent colors in row order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ArGui;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using NetUtils;
using RALMEFEN.Utils;
using Infragistics.Win;

namespace OperatorUI
{
    public class UCPlayerLabelsColors : UserControl
    {
        #region Члены
        private const string COLOR_COLUMN_KEY = "Color";

        /// <summary>
        /// Settings that make the color picker treat its value as a Color; the picker is made once
        /// and shared by the Color column.
        /// </summary>
        private DefaultEditorOwnerSettings m_editorSettings;
        private ColorPickerEditor m_colorEditor;

        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private UCAdminWarn ucAdminWarn1;
        private System.Windows.Forms.LinkLabel linkLabelLoadDefaults;
        private System.ComponentModel.Container components = null;
        #endregion

        #region Конструктор
        public UCPlayerLabelsColors()
        {
            InitializeComponent();

            m_editorSettings = new DefaultEditorOwnerSettings();
            m_editorSettings.DataType = typeof(Color);
            m_colorEditor = new ColorPickerEditor(new DefaultEditorOwner(m_editorSettings));

            ultraGrid1.InitializeRow += new InitializeRowEventHandler(ultraGrid1_InitializeRow);
            ultraGrid1.CellChange += new CellEventHandler(ultraGrid1_CellChange);
        }

        /// <summary>
        /// Builds a new array on each read, in grid row order, so index i matches the speech info
        /// type given to row i. For example, opaque red (255,255,0,0) comes back as (117,255,0,0).
        /// </summary>
        public Color[] Colors 
        { 
            get
            {
                List<Color> lst = new List<Color>();
                foreach (UltraGridRow r in this.ultraGrid1.Rows)
                {
                    Color c = (Color) r.Cells[COLOR_COLUMN_KEY].Value;
                    c = Color.FromArgb(117, c);
                    lst.Add(c);
                }
                return lst.ToArray();
            }
        }
        #endregion

        /// <summary>
        /// Runs after the grid is bound; it fixes the Color column at 40 pixels and shows the
        /// picker button at all times.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            e.Layout.Bands[0].Columns[COLOR_COLUMN_KEY].ButtonDisplayStyle = Infragistics.Win.UltraWinGrid.ButtonDisplayStyle.Always;
            e.Layout.Bands[0].Columns[COLOR_COLUMN_KEY].MaskDisplayMode =
                Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth;
            e.Layout.Bands[0].Columns[COLOR_COLUMN_KEY].MaskDataMode
                = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;

            e.Layout.Bands[0].Columns[COLOR_COLUMN_KEY].MinWidth = 40;
            e.Layout.Bands[0].Columns[COLOR_COLUMN_KEY].MaxWidth = 40;
            e.Layout.Bands[0].Columns[COLOR_COLUMN_KEY].Editor = this.m_colorEditor;

            UltraGridUtils.SetCommonLayoutSelected(e.Layout);
        }

        /// <summary>
        /// Writes the picker's value back into the cell with alpha 117, so an edited color is
        /// stored semi-transparent like the ones read through Colors.
        /// </summary>
        void ultraGrid1_CellChange(object sender, CellEventArgs e)
        {
            if (e.Cell.Column.Key == COLOR_COLUMN_KEY)
            {
                Color c = (Color)m_colorEditor.Value;
                e.Cell.Value = Color.FromArgb(117, c);
            }
        }

        private void ultraGrid1_InitializeRow(object sender, InitializeRowEventArgs e)
        {
        }

        #region Методы
        /// <summary>
        /// Uses exactly the first six entries, so the array must hold at least six or indexing
        /// throws. Extra entries are ignored.
        /// </summary>
        void LoadLabelColors(Color[] _colors)
        {
            if (this.DesignMode || System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;

            List<LabelColor> lstColors = new List<LabelColor>();
            for (int i = 0; i < 6; i++ )
            {
                Color c = _colors[i];
                LabelColor lc = new LabelColor();
                lc.Color = c;
                // The loop index is cast to the enum, so entry 0 becomes the SpeechInfoType with
                // value 0, and so on.
                lc.SpeechInfoType = (PlayerGUI.PlayerLabelHelper.SpeechInfoType)(short)i;
                lstColors.Add(lc);
            }

            // Replacing the data source rebuilds the rows; any edits not yet read through Colors
            // are lost.
            this.ultraGrid1.DataSource = lstColors;
        }
        #endregion
        #region Обработчики событий

        private void UCCallsLabels_Load(object sender, EventArgs e)
        {
            if (this.DesignMode || System.ComponentModel.LicenseManager.UsageMode == System.ComponentModel.LicenseUsageMode.Designtime)
                return;

            LoadLabelColors(PlayerGUI.PlayerLabelHelper.PlayerLabelColors);

            // For a user who is not an administrator, this flips the visibility of every control
            // in panel1, so shown controls are hidden and hidden ones are shown.
            if (ArGui.ArManager.Instance.AccessRestrictionEnabled && !ArGui.ArManager.Instance.IsAdministrator)
            {
                foreach (Control c in this.panel1.Controls)
                {
                    c.Visible = !c.Visible;
                }
            }
        }
        #endregion

        public class LabelColor
        {
            public LabelColor() { }

            /// <summary>
            /// The resource key is built from the enum's name, for example
            /// "SpeechInfoType_Settings_" followed by that name.
            /// </summary>
            public string Name
            {
                get
                {
                    return NetUIResources.ResStringLoader.LoadString(string.Format("SpeechInfoType_Settings_{0}", this.SpeechInfoType));
                }
            }

            /// <summary>
            /// Kept out of the grid's columns, so only Name and Color are displayed.
            /// </summary>
            [Browsable(false)]
            public PlayerGUI.PlayerLabelHelper.SpeechInfoType SpeechInfoType { get; set; }

            public Color Color { get; set; }
        }

        /// <summary>
        /// This only reloads the grid. The new colors take effect when the caller reads Colors.
        /// </summary>
        private void linkLabelLoadDefaults_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LoadLabelColors(PlayerGUI.PlayerLabelHelper.PlayerLabelColorsDefault);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPlayerLabelsColors));
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            this.panel1 = new System.Windows.Forms.Panel();
            this.linkLabelLoadDefaults = new System.Windows.Forms.LinkLabel();
            this.ucAdminWarn1 = new UCAdminWarn();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.linkLabelLoadDefaults);
            this.panel1.Controls.Add(this.ucAdminWarn1);
            this.panel1.Controls.Add(this.ultraGrid1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // linkLabelLoadDefaults
            // 
            resources.ApplyResources(this.linkLabelLoadDefaults, "linkLabelLoadDefaults");
            this.linkLabelLoadDefaults.Name = "linkLabelLoadDefaults";
            this.linkLabelLoadDefaults.TabStop = true;
            this.linkLabelLoadDefaults.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLoadDefaults_LinkClicked);
            // 
            // ucAdminWarn1
            // 
            resources.ApplyResources(this.ucAdminWarn1, "ucAdminWarn1");
            this.ucAdminWarn1.Name = "ucAdminWarn1";
            // 
            // ultraGrid1
            // 
            resources.ApplyResources(this.ultraGrid1, "ultraGrid1");
            this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            ultraGridBand1.ColHeadersVisible = false;
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid1.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.True;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            // 
            // UCPlayerLabelsColors
            // 
            this.Controls.Add(this.panel1);
            this.Name = "UCPlayerLabelsColors";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UCCallsLabels_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
