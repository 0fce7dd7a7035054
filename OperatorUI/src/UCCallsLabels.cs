/*
 * Shows a grid of call labels bound to a BindingList and lets the user add, rename, delete and
 * recolour them. CallLabels replaces or reads the list, and grid selection drives SelectedLabels,
 * which the colour buttons, the rename and delete buttons and AfterSelectChange all read. Each
 * user change alters the CallLabel objects in m_dataSource in place, writes a UserAction entry
 * through DbLoggerAssistant, then refreshes the grid so gridLabels_InitializeRow repaints rows
 * from each label's ARGB colours. CallLabels must be set before adding, since btn_add_Click adds
 * to m_dataSource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using Infragistics.Win.UltraWinGrid;

namespace OperatorUI {
    /// <summary>
    /// Таблица меток вызовов с выбором одной или нескольких меток.
    /// </summary>
    public partial class UCCallsLabels : UserControl {

        /// <summary>
        /// Holds the labels shown in the grid; it stays null until CallLabels is set, and until
        /// then the getter yields an empty array.
        /// </summary>
        private BindingList<CallLabel> m_dataSource;

        public UCCallsLabels() {
            InitializeComponent();
        }

        /// <summary>
        /// Список меток вызова в текущем отображении.
        /// </summary>
        public CallLabel[] CallLabels {
            get {
                // Returns a snapshot array, so callers see labels added or removed so far, but
                // changing the array does not change the grid.
                return m_dataSource == null ? new CallLabel[0] : m_dataSource.ToArray();
            }
            set {
                // A fresh list is built each time, so a null value gives an empty grid and the
                // caller's array is never bound directly; the label objects themselves are shared,
                // so colour and name edits reach the caller's instances.
                m_dataSource = new BindingList<CallLabel>();
                if (value != null) {
                    foreach (var label in value) {
                        m_dataSource.Add(label);
                    }

                }
                // Rebinding the grid to the new list is when its InitializeLayout and
                // InitializeRow handlers run for the new rows.
                gridLabels.SetDataBinding(m_dataSource, null);
            }
        }
        /// <summary>
        /// Первая выбранная метка
        /// </summary>
        public CallLabel SelectedLabel {
            get {
                // Null when nothing is selected.
                return SelectedLabels.FirstOrDefault();
            }
        }
        
        /// <summary>
        /// Список выбранных меток
        /// </summary>
        public CallLabel[] SelectedLabels{
            get
            {
                // Reads the selection straight from the grid on each call, so the result follows
                // the current selection and is empty, never null, when no row is selected.
                return (from x in gridLabels.Selected.Rows.All.Cast<UltraGridRow>()
                       select x.ListObject as CallLabel).ToArray();
            }            
        }

        /// <summary>
        /// Перевод цвета в текстовое значение. В формате #FF0000
        /// </summary>
        /// <param name="_color">Цвет</param>
        /// <returns>цвет в формате #rrggbb</returns>
        private string ColorToHex(Color _color) {

            // Drops the alpha channel; for example an ARGB of 0xFF00FF80 gives "#00FF80".
            return string.Format("#{0:X2}{1:X2}{2:X2}", _color.R, _color.G, _color.B);
        }

        private bool RenameCallLabel(CallLabel _label) {
            // A label is required; the dialog opens with its current LocalizedName.
            if (_label == null) {
                throw new ArgumentNullException("_label");
            }
            var result = false;
            var dlg = new FormEditCallLabelName();
            dlg.LabelName = _label.LocalizedName;
            // The name changes only on OK, and the method returns true on OK even if the text is
            // unchanged, so callers compare names themselves.
            if(dlg.ShowDialog(this) == DialogResult.OK){
                _label.LocalizedName = dlg.LabelName;
                result = true;
            }
                       
            return result;
        }

        private void UCCallsLabels_Load(object sender, EventArgs e) {
            btn_delete.Enabled = btn_rename.Enabled = false;

            // Both design-time checks keep the designer from calling ArManager; at run time, when
            // access restriction is on and the user is not an administrator, every control on
            // panel1 has its visibility flipped.
            if (!DesignMode && LicenseManager.UsageMode != LicenseUsageMode.Designtime && ArGui.ArManager.Instance.AccessRestrictionEnabled && !ArGui.ArManager.Instance.IsAdministrator) {
                foreach (Control control in panel1.Controls) control.Visible = !control.Visible;
            }

        }


        /// <summary>
        /// Смена цвета фона выбранных меток
        /// </summary>
        /// <param name="_newColor"></param>
        private void UCColorBackgroundChanged(Color _newColor) {
            
            var labels = SelectedLabels;
            if (labels != null) {
                foreach (var label in labels) {
                    // ColorTranslator.ToHtml may give a colour name such as "Red" for named
                    // colours, while the old value is always in #rrggbb form.
                    var newColorStr = System.Drawing.ColorTranslator.ToHtml(_newColor);
                    // Compares full ARGB values, so labels already in this colour are neither
                    // logged nor changed.
                    if (label.BackColor != _newColor.ToArgb()) {
                        var oldColorStr = ColorToHex(Color.FromArgb(label.BackColor));                        
                        DbLoggerAssistant.Write(EnumDescriptors.EventType.UserAction,
                            EnumDescriptors.MessageID.NetUIOptionsColoredLabelChanged,
                            label.ID,
                            label.LocalizedName,".BackgroundColor",
                            oldColorStr,
                            newColorStr);
                        label.BackColor = _newColor.ToArgb();
                    }

                }
                // FireInitializeRow reruns gridLabels_InitializeRow for every row so the new
                // colours are painted.
                gridLabels.Rows.Refresh(RefreshRow.FireInitializeRow);
            }
        }

        /// <summary>
        /// Смена цвета текста выбранных меток
        /// </summary>
        /// <param name="_newColor"></param>
        private void UCColorForegroundChanged(Color _newColor) {
            var labels = SelectedLabels;
            if (labels != null) {
                foreach (var label in labels) {
                    var newColorStr = System.Drawing.ColorTranslator.ToHtml(_newColor);
                    // Same rule as the background handler: only labels whose text colour differs
                    // are logged and updated.
                    if (label.ForeColor != _newColor.ToArgb()) {
                        var oldColorStr = ColorToHex(Color.FromArgb(label.ForeColor));                        
                        DbLoggerAssistant.Write(EnumDescriptors.EventType.UserAction,
                            EnumDescriptors.MessageID.NetUIOptionsColoredLabelChanged,
                            label.ID,
                            label.LocalizedName,
                            ".TextColor",
                            oldColorStr,
                            newColorStr);
                        label.ForeColor = _newColor.ToArgb();
                    }
                }
                gridLabels.Rows.Refresh(RefreshRow.FireInitializeRow);
            }
        }
        /// <summary>
        /// Добавление новой метки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_add_Click(object sender, EventArgs e) {
            // The new label starts with the localized default name and whatever colours CallLabel
            // gives it, and it is kept only if the rename dialog returns OK.
            var lbl = new CallLabel();
            lbl.LocalizedName = OperatorUI.Localization.UCCallsLabels_defaultLabelName;
            if (this.RenameCallLabel(lbl)) {
                var bgstr = ColorToHex(Color.FromArgb(lbl.BackColor));
                var fcolor = ColorToHex(Color.FromArgb(lbl.ForeColor));
                m_dataSource.Add(lbl);
                // The log text records the addition; for example a label named Urgent with black
                // text on white gives "[+] 'Urgent'(T:#000000, B:#FFFFFF)".
                DbLoggerAssistant.Write(EnumDescriptors.EventType.UserAction,
                            EnumDescriptors.MessageID.NetUIOptionsColoredLabelChanged,
                            lbl.ID,
                            "", "", "",
                            string.Format("[+] '{0}'(T:{1}, B:{2})", lbl.LocalizedName,fcolor,bgstr));
                gridLabels.Rows.Refresh(RefreshRow.RefreshDisplay);
            }
        }

        /// <summary>
        /// Удаление метки
        /// </summary>
        
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_delete_Click(object sender, EventArgs e) {
            var labels = SelectedLabels;
            foreach (var label in labels) {
                // Labels with bCanDelete false stay in the list, and one warning box naming the
                // label is shown for each of them.
                if (label.bCanDelete) {
                    // The label is removed from the bound list before logging, while label still holds
                    // its ID, name and colours for the log text.
                    m_dataSource.Remove(label);
                    var bgstr = ColorToHex(Color.FromArgb(label.BackColor));
                    var fcolor = ColorToHex(Color.FromArgb(label.ForeColor));
                    // Logged as "[-] 'name'(T:..., B:...)", mirroring the entry written on add.
                    DbLoggerAssistant.Write(EnumDescriptors.EventType.UserAction,
                        EnumDescriptors.MessageID.NetUIOptionsColoredLabelChanged,
                        label.ID,
                        "", "", "",
                        string.Format("[-] '{0}'(T:{1}, B:{2})", label.LocalizedName,fcolor,bgstr));
                } else { 
                    System.Windows.Forms.MessageBox.Show(string.Format(NetUIResources.ResStringLoader.LoadString("NetUIFormFormCallsLabels_ErrDeleteMessage"),label.LocalizedName),
                         NetUIResources.ResStringLoader.LoadString("NetUIFormFormCallsLabels_ErrDeleteHeader"),
                                             System.Windows.Forms.MessageBoxButtons.OK,
                                             System.Windows.Forms.MessageBoxIcon.Exclamation
                    );
                }
            }
        }

        
        private void btn_rename_Click(object sender, EventArgs e) {
            // Only the first selected label is renamed; AfterSelectChange enables this button only
            // when a single label is selected.
            var label = SelectedLabel;
            string oldName;
            if (label != null) {
                oldName = label.LocalizedName;
                var renameCallLabel = this.RenameCallLabel(label);
                if (renameCallLabel) {
                    // Logs the old and new names only when the text really changed.
                    if (!label.LocalizedName.Equals(oldName)) {
                        DbLoggerAssistant.Write(EnumDescriptors.EventType.UserAction,
                            EnumDescriptors.MessageID.NetUIOptionsColoredLabelChanged,
                            label.ID,
                            "", "",
                            oldName,
                            label.LocalizedName);
                    }
                    gridLabels.Rows.Refresh(RefreshRow.RefreshDisplay);
                }
            }
        }

        private void ucColorBackground_Load(object sender, EventArgs e) {

        }

        /// <summary>
        /// Управление доступностью кнопок переименования и удаления
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ultraGrid1_AfterSelectChange(object sender, AfterSelectChangeEventArgs e) {
            var list = this.SelectedLabels;
            
            // With no selection the colour buttons show a white background and black text, and
            // both buttons are disabled.
            if (list == null || !list.Any()) {
                this.ucColorBackground.Color = Color.White;
                this.ucColorForeground.Color = Color.Black;
                btn_delete.Enabled = btn_rename.Enabled = false;
                return;
            }
            if (list.Length == 1) {
                this.ucColorBackground.Color = Color.FromArgb(list[0].BackColor);
                this.ucColorForeground.Color = Color.FromArgb(list[0].ForeColor);
                btn_delete.Enabled = true;
                // Localizable labels can be deleted but not renamed.
                btn_rename.Enabled = !list[0].bIsLocalizable;
            } else {
                // With several labels selected the colour buttons show neutral defaults, and a
                // ColorChanged from either button then applies to all selected labels.
                this.ucColorBackground.Color = Color.White;
                this.ucColorForeground.Color = Color.Black;
                btn_delete.Enabled = true;
                btn_rename.Enabled = false;
            }

        }

        private void GridLabelsInitializeLayout(object sender, InitializeLayoutEventArgs e) {
            // Requires the bound type to expose a LocalizedName column.
            e.Layout.Bands[0].Columns["LocalizedName"].Header.Caption = NetUIResources.ResStringLoader.LoadString("NetUIFormFormCallsLabels_NameHeader");
            var grid = sender as UltraGrid;
            var layout = grid.DisplayLayout;

            if (layout != null) {
                layout.Override.ActiveRowAppearance.BackColor = layout.Override.SelectedRowAppearance.BackColor = Color.LightSteelBlue;
                layout.Override.ActiveRowAppearance.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
                layout.Override.ActiveRowAppearance.ForeColor = layout.Override.SelectedRowAppearance.ForeColor = Color.Black;
                // Overrides the designer's AllowDelete, so rows leave the grid only through
                // btn_delete_Click with its bCanDelete check and logging.
                layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            }
        }

        /// <summary>
        /// Установка цветов текста и фона ячейки
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridLabels_InitializeRow(object sender, InitializeRowEventArgs e) {
            // Rows whose ListObject is not a CallLabel keep their default appearance.
            var clabel = (e.Row.ListObject as CallLabel);
            if (clabel != null) {
                var appearance = e.Row.Appearance;
                // Colours are stored as ARGB integers on the label, so they are converted back
                // with Color.FromArgb.
                appearance.BackColor = Color.FromArgb(clabel.BackColor);
                appearance.ForeColor = Color.FromArgb(clabel.ForeColor); 
            }             
         }
    }
}
