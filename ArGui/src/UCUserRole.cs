/*
 * Shows a list of UserWrapper objects in an Infragistics UltraGrid where only a name column and a
 * roles column are visible. The grid is sorted by name, is read-only, and selects whole rows. The
 * Users property binds a BindingList to the grid, and the Load handler binds the current list
 * again, so a list assigned before the control loads is still shown. When the grid builds its
 * layout, the InitializeLayout handler hides every bound column, shows the two wanted ones with
 * captions from resource strings, and applies the single or multiple row selection chosen by
 * AllowMultiSelect. Callers read the active row through SelectedItem and SelectedItemPosition and
 * get grid double-clicks through ControlRowDoubleClick.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NetUtils;
using NetUIResources;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace ArGui
{
    /// <summary>
    /// Класс редактора ролей пользователя
    /// </summary>
    [Serializable]
    [DesignTimeVisible(false)]
    public class UCUserRole : UserControl
    {
        /// <summary>
        /// Делегат для событйи DoubleClickRow
        /// </summary>
        /// <param name="sender">источник</param>
        /// <param name="e">параметры события</param>
        public delegate void DelegateControlRowDoubleClick(object sender, DoubleClickRowEventArgs e);
        /// <summary>
        /// Событие двойного клика по строке грида  
        /// </summary>
        public event DelegateControlRowDoubleClick ControlRowDoubleClick;

        /// <summary>
        /// Текст колонки пользователей
        /// </summary>
        private string textUserName;
        /// <summary>
        /// Текст колонки ролей пользователя
        /// </summary>
        private string textRoles;
        /// <summary>
        /// Множественный выбор ролей
        /// </summary>
        private bool m_AllowMultiSelect;

        /// <summary>
        /// Список пользователей
        /// </summary>
        private BindingList<UserWrapper> userList;

        /// <summary>
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Грид ролей
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGridUserRole;
        
        /// <summary>
        /// Текст колонки пользователей
        /// </summary>
        /// <value>
        /// <para type="description">Установить/получить текст, представляющий столбец пользователей</para>
        /// </value>
        [Category("Extended"),
         Description("Установить/получить текст, представляющий столбец пользователей"),
         Localizable(true),
         DefaultValue(""),
         SettingsBindable(true)]
        public string TextUserName
        {
            get { return textUserName; }
            set { textUserName = value; }
        }

        /// <summary>
        /// Текст колонки ролей пользователя
        /// </summary>
        /// <value>
        /// <para type="description">Установить/получить текст, представляющий столбец ролей</para>
        /// </value>
        [Category("Extended"),
        Description("Установить/получить текст, представляющий столбец ролей"),
        Localizable(true),
        DefaultValue(""),
        SettingsBindable(true)]
        public string TextRoles
        {
            get { return textRoles; }
            set { textRoles = value; }
        }

        /// <summary>
        /// Грид ролей
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UltraGrid UltraGrid
        {
            // Returns the inner grid itself, not a copy of its settings, so callers can change its
            // layout or selection directly.
            get { return ultraGridUserRole; }
        }

        /// <summary>
        /// Множественный выбор ролей
        /// </summary>
        /// <value>
        /// true - множественный выбор ролей
        /// false - одинарный выбор роли
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowMultiSelect
        {
            get { return m_AllowMultiSelect; }
            set
            {
                // The flag is kept as well as applied, because ultraGridUserRole_InitializeLayout
                // applies it again whenever the grid rebuilds its layout.
                m_AllowMultiSelect = value;
                // Applies the choice to the live grid at once, so a change made after the layout
                // was built still takes effect: true gives Extended (several rows), false gives
                // Single.
                ultraGridUserRole.DisplayLayout.Override.SelectTypeRow = m_AllowMultiSelect ? SelectType.Extended : SelectType.Single;
            }
        }



        /// <summary>
        /// Список пользователей
        /// </summary>
        /// <value>
        /// Список пользователей
        /// </value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<UserWrapper> Users
        {
            get { return userList; }
            set 
            { 
                // The list is stored before binding, so the Load handler binds this same list
                // again if the control has not loaded yet.
                userList = value;
                // Assigning null clears the grid's data source, and the getter then returns null.
                ultraGridUserRole.DataSource = userList;
                if (userList != null)
                {
                    // Raises a reset notification so the grid reloads every row from the new list,
                    // even when the same list object is assigned again after its items changed.
                    userList.ResetBindings();
                }
            }
        }

        /// <summary>
        /// Возвращает выбранного пользователя
        /// </summary>
        public UserWrapper SelectedItem
        {
            get
            {
                // ActiveRow is the row with focus, which is not always a selected row, and it is
                // null when the grid has no rows or none is active.
                if (ultraGridUserRole.ActiveRow != null)
                {
                    // ListObject is the bound item behind the row, so the cast holds while the
                    // data source is a list of UserWrapper.
                    return (UserWrapper)(ultraGridUserRole.ActiveRow.ListObject);
                }
                return null;
            }
        }

        /// <summary>
        /// Устанавливает/возвращает позицию выбранного пользователя в гриде
        /// </summary>
        public int SelectedItemPosition
        {
            get
            {
                if (ultraGridUserRole.ActiveRow != null)
                {
                    // ListIndex is the position in the bound list, not on screen: for a list [B,
                    // A] sorted by name, A is shown first but returns 1.
                    return ultraGridUserRole.ActiveRow.ListIndex;
                }
                return -1;
            }
            set
            {
                // Negative values, including the -1 the getter returns for no row, are ignored and
                // leave the current selection unchanged.
                if (value > -1)
                {
                    // The value is an index into the bound list, the same numbering the getter
                    // returns, so a read value can be set back after the grid is re-sorted.
                    UltraGridRow row = ultraGridUserRole.Rows.GetRowWithListIndex(value);
                    row.Activate();
                    // Clearing before adding leaves exactly one selected row, the active one, even
                    // when multiple selection is on.
                    ultraGridUserRole.Selected.Rows.Clear();
                    ultraGridUserRole.Selected.Rows.Add(row);
                }
            }
        }


        /// <summary>
        /// Конструктор
        /// </summary>
        public UCUserRole()
        {
            // InitializeComponent creates the grid first, because the AllowMultiSelect and Users
            // setters write to it.
            InitializeComponent();

            // Starts with an empty list, so Users is not null and the Load handler has something
            // to bind unless a caller assigns null.
            userList = new BindingList<UserWrapper>();
           
        }
        /// <summary>
        /// InitializeLayout
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">InitializeLayoutEventArgs</param>
        private void ultraGridUserRole_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Column setup runs only once the band has columns, so an empty layout passes through
            // unchanged.
            if (e.Layout.Bands[0].Columns.Count > 0)
            {
                // Every bound property starts hidden, so properties later added to UserWrapper
                // stay out of view unless shown here.
                foreach (UltraGridColumn col in e.Layout.Bands[0].Columns)
                {
                    col.Hidden = true;
                }
                // Post-increment gives the name column position 0 and the roles column position 1.
                int i = 0;
                // Columns are looked up by the bound property names, so UserWrapper must expose
                // properties named Name and RolesNames.
                UltraGridColumn loginCol = e.Layout.Bands[0].Columns["Name"];
                loginCol.Header.Caption = ResStringLoader.LoadString("UCUserRole_Name");
                // The header Tag keeps a copy of the localized caption text.
                loginCol.Header.Tag = loginCol.Header.Caption;
                loginCol.Header.Appearance.TextHAlign = HAlign.Center;
                loginCol.Header.VisiblePosition = i++;
                loginCol.Hidden = false;
                loginCol.Width = 100;
                // Marks the name column as sorted in ascending order, which orders the rows by
                // name when the layout is built.
                loginCol.SortIndicator = SortIndicator.Ascending;

                UltraGridColumn roleCol = e.Layout.Bands[0].Columns["RolesNames"];
                    roleCol.Header.Caption = ResStringLoader.LoadString("UCUserRole_Roles");
                    roleCol.Header.Tag = roleCol.Header.Caption;
                    roleCol.Header.Appearance.TextHAlign = HAlign.Center;
                    roleCol.Header.VisiblePosition = i++;
                    roleCol.Hidden = false;
                    roleCol.Width = 100;

                // Repeats the AllowMultiSelect setting on the new layout, because a setting made
                // on an earlier layout does not carry over to it.
                e.Layout.Override.SelectTypeRow = m_AllowMultiSelect ? SelectType.Extended : SelectType.Single;
                UltraGridUtils.SetCommonLayout(e.Layout);
                // Set after SetCommonLayout, so this value wins over any delete setting the shared
                // layout makes.
                e.Layout.Override.AllowDelete = DefaultableBoolean.False;
                // Passes the keys of the two visible columns, in display order.
                UltraGridUtils.InitIntelesence((UltraGrid)sender, new string[]{"Name", "RolesNames"}, false);
            }
        }
        /// <summary>
        /// Load
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">EventArgs</param>
        private void UCUserRole_Load(object sender, EventArgs e)
        {
            // Binds whatever userList holds at load time, either the empty list from the
            // constructor or a list set through Users earlier.
            ultraGridUserRole.DataSource = userList;
        }

        /// <summary>
        /// DoubleClickRow
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">DoubleClickRowEventArgs</param>
        private void ultraGridUserRole_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
        {
            // The null check lets the grid be double-clicked when nobody has subscribed.
            if (ControlRowDoubleClick != null)
            {
                // Passes the grid, not this control, as the sender, with the grid's own event
                // arguments, so handlers can read e.Row.
                ControlRowDoubleClick(sender, e);
            }
          
        }

        /// <summary>
        /// Очистка ресурсов.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary>
        /// Это метод поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraGridUserRole = new Infragistics.Win.UltraWinGrid.UltraGrid();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridUserRole)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraGridUserRole
            // 
            this.ultraGridUserRole.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ultraGridUserRole.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ExtendLastColumn;
            this.ultraGridUserRole.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGridUserRole.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridUserRole.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridUserRole.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGridUserRole.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGridUserRole.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            this.ultraGridUserRole.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGridUserRole.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridUserRole.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGridUserRole.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGridUserRole.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGridUserRole.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGridUserRole.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGridUserRole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGridUserRole.Location = new System.Drawing.Point(0, 0);
            this.ultraGridUserRole.Name = "ultraGridUserRole";
            this.ultraGridUserRole.Size = new System.Drawing.Size(507, 408);
            this.ultraGridUserRole.TabIndex = 1;
            this.ultraGridUserRole.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGridUserRole_InitializeLayout);
            this.ultraGridUserRole.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.ultraGridUserRole_DoubleClickRow);
            // 
            // UCUserRole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ultraGridUserRole);
            this.Name = "UCUserRole";
            this.Size = new System.Drawing.Size(507, 408);
            this.Load += new System.EventHandler(this.UCUserRole_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGridUserRole)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
