/*
 * Edits white or black list conditions, each a phone number mask with a call direction, for one or
 * more channels at once. SourceLists maps each channel Guid to an ArrayList of Dalc.BWItem, and a
 * change in the channel table's selection rebinds the grid either to that channel's own list or to
 * a copy holding the conditions the selected channels share. Assigning builds an item from the
 * mask editor and adds it to the grid's list, and also to every selected channel's list when more
 * than one is selected. Removing by button or Delete key first takes the selected rows out of
 * every selected channel's list, then deletes them from the grid. The handlers expect SourceLists
 * to hold an ArrayList for every channel that can be selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using NetUIResources;
using NetUtils;

namespace OperatorUI
{

    // Клас компонента фільтра білих та чорних списків
    public class UCBWFilter : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Copied into TypeWhite of each new item and used to choose the tooltip title formats;
        /// defaults to a white list.
        /// </summary>
        private bool _IsWhite = true;
        /// <summary>
        /// Keyed by channel Guid with ArrayList values; the control adds to and removes from these
        /// lists in place, so the owner sees the edits in its own lists.
        /// </summary>
        private System.Collections.Hashtable _SourceLists = new System.Collections.Hashtable();

        // Властівості білих чорних списків
        public bool IsWhite
        {
            get { return _IsWhite; }
            set { _IsWhite = value; }
        }
        /// <summary>
        /// Replacing the table does not rebind the grid, which keeps showing the previous list
        /// until the channel selection changes.
        /// </summary>
        public System.Collections.Hashtable SourceLists
        {
            get { return _SourceLists; }
            set { _SourceLists = value; }
        }

        // Поточні умови білих чорних списків
        private System.Collections.ArrayList bwitems = new System.Collections.ArrayList();

        // Контейнер елементів керування        
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Bound to bwitems, and rebound after every change because that list raises no change
        /// events.
        /// </summary>
        private Infragistics.Win.UltraWinGrid.UltraGrid ChannelListGrid;
        /// <summary>
        /// Its selected channel IDs decide which lists the grid shows and which lists an assign or
        /// remove changes.
        /// </summary>
        private UCChannelsTable ucChannelsTable1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraButton btn_assign;
        private Infragistics.Win.Misc.UltraButton btn_remove;
        /// <summary>
        /// Supplies the mask text and direction for new items; the designer starts it on incoming.
        /// </summary>
        private UCBWMaskEditor MaskEditor;
        /// <summary>
        /// Holds the tooltips for both buttons and the grid tooltip that is rebuilt on mouse entry.
        /// </summary>
        private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;
        private System.ComponentModel.IContainer components;

        // Конструктор
		public UCBWFilter()
		{
			// Handlers are wired here, but the grid gets its data source only in the Load handler.
			InitializeComponent();
		}

        // Процедура звільнення ресурсів, займаних класом
        protected override void Dispose(bool disposing)
        {
            // The tooltip manager was created with components, so it is disposed with them; the
            // child controls are disposed by base.Dispose through the control collection.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
        // Обов'язковий метод для підтримки конструктора - не слід змінювати
        // вміст даного методу в редакторі коду.
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UCBWFilter));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btn_remove = new Infragistics.Win.Misc.UltraButton();
            this.btn_assign = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.MaskEditor = new OperatorUI.UCBWMaskEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.ucChannelsTable1 = new OperatorUI.UCChannelsTable();
            this.ChannelListGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelListGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.Controls.Add(this.btn_remove);
            this.panel1.Controls.Add(this.btn_assign);
            this.panel1.Controls.Add(this.ultraLabel1);
            this.panel1.Controls.Add(this.MaskEditor);
            this.panel1.Controls.Add(this.ultraLabel3);
            this.panel1.Controls.Add(this.ultraLabel2);
            this.panel1.Controls.Add(this.ucChannelsTable1);
            this.panel1.Controls.Add(this.ChannelListGrid);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // btn_remove
            // 
            this.btn_remove.AccessibleDescription = resources.GetString("btn_remove.AccessibleDescription");
            this.btn_remove.AccessibleName = resources.GetString("btn_remove.AccessibleName");
            this.btn_remove.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btn_remove.Anchor")));
            this.btn_remove.AutoSize = ((bool)(resources.GetObject("btn_remove.AutoSize")));
            this.btn_remove.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_remove.BackgroundImage")));
            this.btn_remove.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btn_remove.Dock")));
            this.btn_remove.Enabled = ((bool)(resources.GetObject("btn_remove.Enabled")));
            this.btn_remove.Font = ((System.Drawing.Font)(resources.GetObject("btn_remove.Font")));
            this.btn_remove.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btn_remove.ImeMode")));
            this.btn_remove.Location = ((System.Drawing.Point)(resources.GetObject("btn_remove.Location")));
            this.btn_remove.Name = "btn_remove";
            this.btn_remove.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btn_remove.RightToLeft")));
            this.btn_remove.Size = ((System.Drawing.Size)(resources.GetObject("btn_remove.Size")));
            this.btn_remove.TabIndex = ((int)(resources.GetObject("btn_remove.TabIndex")));
            this.btn_remove.Text = resources.GetString("btn_remove.Text");
            this.btn_remove.Visible = ((bool)(resources.GetObject("btn_remove.Visible")));
            this.btn_remove.Click += new System.EventHandler(this.btn_remove_Click);
            // 
            // btn_assign
            // 
            this.btn_assign.AccessibleDescription = resources.GetString("btn_assign.AccessibleDescription");
            this.btn_assign.AccessibleName = resources.GetString("btn_assign.AccessibleName");
            this.btn_assign.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btn_assign.Anchor")));
            this.btn_assign.AutoSize = ((bool)(resources.GetObject("btn_assign.AutoSize")));
            this.btn_assign.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btn_assign.BackgroundImage")));
            this.btn_assign.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btn_assign.Dock")));
            this.btn_assign.Enabled = ((bool)(resources.GetObject("btn_assign.Enabled")));
            this.btn_assign.Font = ((System.Drawing.Font)(resources.GetObject("btn_assign.Font")));
            this.btn_assign.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btn_assign.ImeMode")));
            this.btn_assign.Location = ((System.Drawing.Point)(resources.GetObject("btn_assign.Location")));
            this.btn_assign.Name = "btn_assign";
            this.btn_assign.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btn_assign.RightToLeft")));
            this.btn_assign.Size = ((System.Drawing.Size)(resources.GetObject("btn_assign.Size")));
            this.btn_assign.TabIndex = ((int)(resources.GetObject("btn_assign.TabIndex")));
            this.btn_assign.Text = resources.GetString("btn_assign.Text");
            this.btn_assign.Visible = ((bool)(resources.GetObject("btn_assign.Visible")));
            this.btn_assign.Click += new System.EventHandler(this.btn_assign_Click);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.AccessibleDescription = resources.GetString("ultraLabel1.AccessibleDescription");
            this.ultraLabel1.AccessibleName = resources.GetString("ultraLabel1.AccessibleName");
            this.ultraLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel1.Anchor")));
            this.ultraLabel1.AutoSize = ((bool)(resources.GetObject("ultraLabel1.AutoSize")));
            this.ultraLabel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel1.BackgroundImage")));
            this.ultraLabel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel1.Dock")));
            this.ultraLabel1.Enabled = ((bool)(resources.GetObject("ultraLabel1.Enabled")));
            this.ultraLabel1.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel1.Font")));
            this.ultraLabel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel1.ImeMode")));
            this.ultraLabel1.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel1.Location")));
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel1.RightToLeft")));
            this.ultraLabel1.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel1.Size")));
            this.ultraLabel1.TabIndex = ((int)(resources.GetObject("ultraLabel1.TabIndex")));
            this.ultraLabel1.Text = resources.GetString("ultraLabel1.Text");
            this.ultraLabel1.Visible = ((bool)(resources.GetObject("ultraLabel1.Visible")));
            // 
            // MaskEditor
            // 
            this.MaskEditor.AccessibleDescription = resources.GetString("MaskEditor.AccessibleDescription");
            this.MaskEditor.AccessibleName = resources.GetString("MaskEditor.AccessibleName");
            this.MaskEditor.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("MaskEditor.Anchor")));
            this.MaskEditor.AutoScroll = ((bool)(resources.GetObject("MaskEditor.AutoScroll")));
            this.MaskEditor.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("MaskEditor.AutoScrollMargin")));
            this.MaskEditor.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("MaskEditor.AutoScrollMinSize")));
            this.MaskEditor.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("MaskEditor.BackgroundImage")));
            this.MaskEditor.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("MaskEditor.Dock")));
            this.MaskEditor.Enabled = ((bool)(resources.GetObject("MaskEditor.Enabled")));
            this.MaskEditor.Font = ((System.Drawing.Font)(resources.GetObject("MaskEditor.Font")));
            this.MaskEditor.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("MaskEditor.ImeMode")));
            this.MaskEditor.IsIncoming = true;
            this.MaskEditor.Location = ((System.Drawing.Point)(resources.GetObject("MaskEditor.Location")));
            this.MaskEditor.Name = "MaskEditor";
            this.MaskEditor.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("MaskEditor.RightToLeft")));
            this.MaskEditor.Size = ((System.Drawing.Size)(resources.GetObject("MaskEditor.Size")));
            this.MaskEditor.TabIndex = ((int)(resources.GetObject("MaskEditor.TabIndex")));
            this.MaskEditor.Visible = ((bool)(resources.GetObject("MaskEditor.Visible")));
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.AccessibleDescription = resources.GetString("ultraLabel3.AccessibleDescription");
            this.ultraLabel3.AccessibleName = resources.GetString("ultraLabel3.AccessibleName");
            this.ultraLabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel3.Anchor")));
            this.ultraLabel3.AutoSize = ((bool)(resources.GetObject("ultraLabel3.AutoSize")));
            this.ultraLabel3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel3.BackgroundImage")));
            this.ultraLabel3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel3.Dock")));
            this.ultraLabel3.Enabled = ((bool)(resources.GetObject("ultraLabel3.Enabled")));
            this.ultraLabel3.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel3.Font")));
            this.ultraLabel3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel3.ImeMode")));
            this.ultraLabel3.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel3.Location")));
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel3.RightToLeft")));
            this.ultraLabel3.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel3.Size")));
            this.ultraLabel3.TabIndex = ((int)(resources.GetObject("ultraLabel3.TabIndex")));
            this.ultraLabel3.Text = resources.GetString("ultraLabel3.Text");
            this.ultraLabel3.Visible = ((bool)(resources.GetObject("ultraLabel3.Visible")));
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.AccessibleDescription = resources.GetString("ultraLabel2.AccessibleDescription");
            this.ultraLabel2.AccessibleName = resources.GetString("ultraLabel2.AccessibleName");
            this.ultraLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ultraLabel2.Anchor")));
            this.ultraLabel2.AutoSize = ((bool)(resources.GetObject("ultraLabel2.AutoSize")));
            this.ultraLabel2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ultraLabel2.BackgroundImage")));
            this.ultraLabel2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ultraLabel2.Dock")));
            this.ultraLabel2.Enabled = ((bool)(resources.GetObject("ultraLabel2.Enabled")));
            this.ultraLabel2.Font = ((System.Drawing.Font)(resources.GetObject("ultraLabel2.Font")));
            this.ultraLabel2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ultraLabel2.ImeMode")));
            this.ultraLabel2.Location = ((System.Drawing.Point)(resources.GetObject("ultraLabel2.Location")));
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ultraLabel2.RightToLeft")));
            this.ultraLabel2.Size = ((System.Drawing.Size)(resources.GetObject("ultraLabel2.Size")));
            this.ultraLabel2.TabIndex = ((int)(resources.GetObject("ultraLabel2.TabIndex")));
            this.ultraLabel2.Text = resources.GetString("ultraLabel2.Text");
            this.ultraLabel2.Visible = ((bool)(resources.GetObject("ultraLabel2.Visible")));
            // 
            // ucChannelsTable1
            // 
            this.ucChannelsTable1.AccessibleDescription = resources.GetString("ucChannelsTable1.AccessibleDescription");
            this.ucChannelsTable1.AccessibleName = resources.GetString("ucChannelsTable1.AccessibleName");
            this.ucChannelsTable1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ucChannelsTable1.Anchor")));
            this.ucChannelsTable1.AutoScroll = ((bool)(resources.GetObject("ucChannelsTable1.AutoScroll")));
            this.ucChannelsTable1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("ucChannelsTable1.AutoScrollMargin")));
            this.ucChannelsTable1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("ucChannelsTable1.AutoScrollMinSize")));
            this.ucChannelsTable1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ucChannelsTable1.BackgroundImage")));
            this.ucChannelsTable1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ucChannelsTable1.Dock")));
            this.ucChannelsTable1.Enabled = ((bool)(resources.GetObject("ucChannelsTable1.Enabled")));
            this.ucChannelsTable1.Font = ((System.Drawing.Font)(resources.GetObject("ucChannelsTable1.Font")));
            this.ucChannelsTable1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ucChannelsTable1.ImeMode")));
            this.ucChannelsTable1.Location = ((System.Drawing.Point)(resources.GetObject("ucChannelsTable1.Location")));
            this.ucChannelsTable1.Name = "ucChannelsTable1";
            this.ucChannelsTable1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ucChannelsTable1.RightToLeft")));
            this.ucChannelsTable1.Size = ((System.Drawing.Size)(resources.GetObject("ucChannelsTable1.Size")));
            this.ucChannelsTable1.TabIndex = ((int)(resources.GetObject("ucChannelsTable1.TabIndex")));
            this.ucChannelsTable1.Visible = ((bool)(resources.GetObject("ucChannelsTable1.Visible")));
            this.ucChannelsTable1.OnSelectionChanged += new OperatorUI.UCChannelsTable.SelectionChanged(this.ucChannelsTable1_OnSelectionChanged);
            // 
            // ChannelListGrid
            // 
            this.ChannelListGrid.AccessibleDescription = resources.GetString("ChannelListGrid.AccessibleDescription");
            this.ChannelListGrid.AccessibleName = resources.GetString("ChannelListGrid.AccessibleName");
            this.ChannelListGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("ChannelListGrid.Anchor")));
            this.ChannelListGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ChannelListGrid.BackgroundImage")));
            this.ChannelListGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
            this.ChannelListGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ChannelListGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.NotAllowed;
            this.ChannelListGrid.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ChannelListGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ChannelListGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            this.ChannelListGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
            this.ChannelListGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ChannelListGrid.DisplayLayout.Override.FilterRowPrompt = resources.GetString("resource.FilterRowPrompt");
            this.ChannelListGrid.DisplayLayout.Override.GroupByRowDescriptionMask = resources.GetString("resource.GroupByRowDescriptionMask");
            this.ChannelListGrid.DisplayLayout.Override.NullText = resources.GetString("resource.NullText");
            this.ChannelListGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ChannelListGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            this.ChannelListGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ChannelListGrid.DisplayLayout.Override.TemplateAddRowPrompt = resources.GetString("resource.TemplateAddRowPrompt");
            this.ChannelListGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("ChannelListGrid.Dock")));
            this.ChannelListGrid.Enabled = ((bool)(resources.GetObject("ChannelListGrid.Enabled")));
            this.ChannelListGrid.Font = ((System.Drawing.Font)(resources.GetObject("ChannelListGrid.Font")));
            this.ChannelListGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("ChannelListGrid.ImeMode")));
            this.ChannelListGrid.Location = ((System.Drawing.Point)(resources.GetObject("ChannelListGrid.Location")));
            this.ChannelListGrid.Name = "ChannelListGrid";
            this.ChannelListGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("ChannelListGrid.RightToLeft")));
            this.ChannelListGrid.Size = ((System.Drawing.Size)(resources.GetObject("ChannelListGrid.Size")));
            this.ChannelListGrid.TabIndex = ((int)(resources.GetObject("ChannelListGrid.TabIndex")));
            this.ChannelListGrid.Text = resources.GetString("ChannelListGrid.Text");
            this.ChannelListGrid.Visible = ((bool)(resources.GetObject("ChannelListGrid.Visible")));
            this.ChannelListGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ListGrid_InitializeLayout);
            this.ChannelListGrid.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ChannelListGrid_MouseEnterElement);
            this.ChannelListGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChannelListGrid_KeyDown);
            // 
            // UCBWFilter
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.panel1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "UCBWFilter";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Load += new System.EventHandler(this.UCBWFilter_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChannelListGrid)).EndInit();
            this.ResumeLayout(false);

		}

        // Конкретизація відображення списків умов
        private void ListGrid_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            // The layout may run before any columns exist, and these column keys must match
            // Dalc.BWItem property names.
            if (e.Layout.Bands[0].Columns.Count > 0)
            {
                Infragistics.Win.UltraWinGrid.UltraGridColumn column = null;
                // Each shown column takes the next position, so the mask is at 0 and the direction
                // at 1.
                int visible_position = 0;

                // Маска номера
                column = e.Layout.Bands[0].Columns["PhoneNumber"];
                column.Header.Caption = ResStringLoader.LoadString("UCBWFilter_ListGridMaskCaption");
                // Tag holds a readable name even where the caption is blank, as it is for the
                // direction column.
                column.Header.Tag = column.Header.Caption;
                column.Header.VisiblePosition = visible_position++;
                column.Hidden = false;
                column.Width = 80;

                // Напрямок
                column = e.Layout.Bands[0].Columns["TypeIncoming"];
                column.Header.Tag = ResStringLoader.LoadString("UCCallsTableCallDirection");
                column.Header.Appearance.Image = ResStringLoader.LoadImage("directionheader.png");
                column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
                column.Header.Caption = "";
                column.Header.VisiblePosition = visible_position++;
                column.Hidden = false;
                column.Width = 20;

                // Адреса телефону
                column = e.Layout.Bands[0].Columns["PhoneAddress"];
                column.Hidden = true;

                // Типи білого та чорного списку
                column = e.Layout.Bands[0].Columns["TypeWhite"];
                column.Hidden = true;

                // Реалізація використання v-полів
                if (this.ChannelListGrid.DisplayLayout.ValueLists.IndexOf("TypeIncoming") < 0)
                {
                    // The value list is created only once, because the layout can be initialized
                    // again on every rebind and a second Add with the same key would clash.
                    this.ChannelListGrid.DisplayLayout.ValueLists.Add("TypeIncoming");
                    // True shows the incoming picture and false the outgoing one; with the Picture
                    // display style the cell shows only the image.
                    this.ChannelListGrid.DisplayLayout.ValueLists["TypeIncoming"].ValueListItems.Add(ValueListItemFactory.Create(true, "UCCallsTableIngoing", "ingoing.png"));
                    this.ChannelListGrid.DisplayLayout.ValueLists["TypeIncoming"].ValueListItems.Add(ValueListItemFactory.Create(false, "UCCallsTableOutgoing", "outgoing.png"));
                    this.ChannelListGrid.DisplayLayout.ValueLists["TypeIncoming"].DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
                }
                // This runs on every layout pass, because each rebind can give the direction
                // column anew and it must be joined to the list again.
                this.ChannelListGrid.DisplayLayout.Bands[0].Columns["TypeIncoming"].ValueList = this.ChannelListGrid.DisplayLayout.ValueLists["TypeIncoming"];

                // Загальні моменти
                UltraGridUtils.SetCommonLayoutSelected(e.Layout);
                // The grid's own cell tips are hidden so they do not overlap the tooltip built on
                // mouse entry.
                e.Layout.Override.TipStyleCell = Infragistics.Win.UltraWinGrid.TipStyle.Hide;
            }

        }
        #endregion

        // Ініціалізація
        private void UCBWFilter_Load(object sender, System.EventArgs e)
        {
            // This binds the empty starting list, which stays in the grid until a channel is
            // selected.
            this.ChannelListGrid.DataSource = this.bwitems;
            this.ChannelListGrid.DataBind();

            // Контекстні підказки
            ultraToolTipManager1.SetUltraToolTip(btn_assign, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(ResStringLoader.LoadString("UCBWFilter_ToolTip1"), Infragistics.Win.ToolTipImage.Info, "", Infragistics.Win.DefaultableBoolean.True));
            ultraToolTipManager1.SetUltraToolTip(btn_remove, new Infragistics.Win.UltraWinToolTip.UltraToolTipInfo(ResStringLoader.LoadString("UCBWFilter_ToolTip2"), Infragistics.Win.ToolTipImage.Info, "", Infragistics.Win.DefaultableBoolean.True));
        }

        // Додання поточного запису у списки
        private void btn_assign_Click(object sender, System.EventArgs e)
        {
            // Nothing happens when the mask is empty or no channel is selected.
            if (this.MaskEditor.Text.Length > 0 && this.ucChannelsTable1.GetSelectedChannelsID().Count > 0)
            {
                // Items made here always have TypePhone set to true.
                Dalc.BWItem item = new Dalc.BWItem();
                item.TypePhone = true;
                item.TypeWhite = this._IsWhite;
                item.PhoneNumber = this.MaskEditor.Text;
                item.TypeIncoming = this.MaskEditor.IsIncoming;
                // The duplicate checks go by whatever equality Dalc.BWItem defines.
                if (!this.bwitems.Contains(item)) this.bwitems.Add(item);

                // Додання умови у відібрані області                
                System.Collections.ArrayList ids = this.ucChannelsTable1.GetSelectedChannelsID();
                // A single channel already got the item through the shared bwitems list, so only
                // the multi-channel case writes into each list.
                if (ids.Count > 1) // Добавление в другие каналы
                {
                    System.Collections.ArrayList sourceList;
                    // With several channels, bwitems is a copy of their shared conditions, so
                    // adding to it reaches no channel; this loop therefore covers every selected
                    // channel, the first one too, and the Contains check keeps a channel that
                    // already has the item from getting it twice.
                    foreach (System.Guid id in ids)
                    {
                        // Every selected Guid must have an ArrayList in _SourceLists, or this cast
                        // gives null and the next line throws.
                        sourceList = (System.Collections.ArrayList)this._SourceLists[id];
                        if (!sourceList.Contains(item)) sourceList.Add(item);
                    }
                }

                // The grid is bound again because an ArrayList does not notify the grid that it
                // changed.
                this.ChannelListGrid.DataSource = this.bwitems;
                this.ChannelListGrid.DataBind();
            }
        }

        // Процедура видалення записів зі списків
        private void RemoveItems()
        {
            // Called before the grid deletes its selected rows, while the selection still lists
            // the rows to remove.
            System.Collections.ArrayList ids = this.ucChannelsTable1.GetSelectedChannelsID();
            // For a single channel, DeleteSelectedRows alone removes the rows from the channel's
            // own list, so only the multi-channel case is handled here.
            if (ids.Count > 1) // Удаление в других каналов
            {
                if (this.ChannelListGrid.Selected.Rows.Count > 0)
                {
                    // ArrayList.Remove drops only the first equal entry and does nothing when a
                    // list lacks the item.
                    foreach (Infragistics.Win.UltraWinGrid.UltraGridRow row in this.ChannelListGrid.Selected.Rows)
                    {
                        Dalc.BWItem item = row.ListObject as Dalc.BWItem;
                        foreach (System.Guid id in ids)
                        {
                            ((System.Collections.ArrayList)this._SourceLists[id]).Remove(item);
                        }
                    }
                }
            }
        }

        // Видалення умов зі списків
        private void btn_remove_Click(object sender, System.EventArgs e)
        {
            // This must run before DeleteSelectedRows, which clears the selected rows this method
            // reads.
            this.RemoveItems();
            // Passing false deletes without a confirmation prompt; the rows go out of bwitems,
            // which for one channel is that channel's own list.
            this.ChannelListGrid.DeleteSelectedRows(false);
        }

        // Видалення записів при натисканні кнопки видалення
        private void ChannelListGrid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Same order as the remove button: the channel lists are changed first, then the
                // grid rows are deleted.
                this.RemoveItems();
                this.ChannelListGrid.DeleteSelectedRows(false);
            }
        }

        // Перелік вибраних каналів відбулася зміна
        private void ucChannelsTable1_OnSelectionChanged()
        {
            // Runs on every selection change, so the grid always shows data for the current
            // selection.
            System.Collections.ArrayList ids = this.ucChannelsTable1.GetSelectedChannelsID();
            // With no channel selected, bwitems keeps its previous list and the grid is bound to
            // it again.
            if (ids.Count == 1)
            {
                // With one channel, bwitems is that channel's own list from _SourceLists, not a
                // copy, so adding to or deleting from the grid changes the channel's list
                // directly.
                this.bwitems = this._SourceLists[ids[0]] as System.Collections.ArrayList;
            }
            else if (ids.Count > 1)
            {
                // Відібрати спільні умови пошуку
                this.bwitems = new System.Collections.ArrayList(this._SourceLists[ids[0]] as System.Collections.ArrayList);
                System.Collections.ArrayList sourceList;
                // Starts at 1 because bwitems already begins as a copy of the first channel's
                // list.
                for (int i = 1; i < ids.Count; i++)
                {
                    sourceList = this._SourceLists[ids[i]] as System.Collections.ArrayList;
                    // The index only moves on when an item is kept, because Remove shifts the
                    // later items down. For example, lists [x,y,z], [y,z] and [z] leave only [z].
                    for (int a = 0; a < this.bwitems.Count;)
                    {
                        if (!sourceList.Contains(this.bwitems[a]))
                        {
                            this.bwitems.Remove(this.bwitems[a]);
                        }
                        else
                            a++;
                    }
                }
            }
            // For several channels the grid is bound to the new copy, so grid deletes leave the
            // channel lists alone and RemoveItems handles them.
            this.ChannelListGrid.DataSource = this.bwitems;
            this.ChannelListGrid.DataBind();
        }

        // Поява контекстних підказок
        private void ChannelListGrid_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
        {
            // The element under the mouse may be a cell, a header or empty space; only a row
            // context produces a tooltip.
            Infragistics.Win.UltraWinGrid.UltraGridRow currow = (Infragistics.Win.UltraWinGrid.UltraGridRow)e.Element.GetContext(typeof(Infragistics.Win.UltraWinGrid.UltraGridRow));
            // GetContext returns null outside a row, and the type test then fails.
            if (currow is Infragistics.Win.UltraWinGrid.UltraGridRow)
            {
                Dalc.BWItem item = currow.ListObject as Dalc.BWItem;
                // Rows without a mask get no tooltip, and whatever tooltip is already set stays.
                if (item != null && item.PhoneNumber != null)
                {
                    // The tooltip text explains the mask one position at a time: '?' is any
                    // symbol, '&' any letter, '$' any digit, and any other character stands for
                    // itself.
                    string mask = item.PhoneNumber;
                    StringBuilder sb = new StringBuilder();
                    for (int a = 0; a < mask.Length; a++)
                    {
                        char c = mask[a];
                        // Positions are counted from 1, so "7?$" gives entries for positions 1, 2
                        // and 3.
                        if(c == '?') sb.AppendFormat(ResStringLoader.LoadString("UCBWFilter_ToolTipAnySymbol"), a+1);
                        else if (c == '&') sb.AppendFormat(ResStringLoader.LoadString("UCBWFilter_ToolTipAnyLetter"), a + 1);
                        else if (c == '$') sb.AppendFormat(ResStringLoader.LoadString("UCBWFilter_ToolTipAnyDigit"), a + 1);
                        else sb.AppendFormat(ResStringLoader.LoadString("UCBWFilter_ToolTipSymbol"), a + 1, c);                        
                        // Entries are separated by ";\n" and the last one ends with ".".
                        if (a < mask.Length - 1) sb.Append(";\n"); else sb.Append(".");
                    }

                    // The grid's existing tooltip info is changed in place, so no new tooltip is
                    // registered on each mouse entry.
                    Infragistics.Win.UltraWinToolTip.UltraToolTipInfo toolTip = this.ultraToolTipManager1.GetUltraToolTip(this.ChannelListGrid);
                    // The shown tooltip is hidden before its content is replaced.
                    this.ultraToolTipManager1.HideToolTip();
                    // The title picks its format by list type and direction, with the pattern
                    // length as argument {0}.
                    if (this._IsWhite) toolTip.ToolTipTitle = String.Format((item.TypeIncoming) ? ResStringLoader.LoadString("UCBWFilter_ToolTip51") : ResStringLoader.LoadString("UCBWFilter_ToolTip52"), mask.Length);
                    else toolTip.ToolTipTitle = String.Format((item.TypeIncoming) ? ResStringLoader.LoadString("UCBWFilter_ToolTip41") : ResStringLoader.LoadString("UCBWFilter_ToolTip42"), mask.Length);                    
                    // For the mask "7?" the text has two entries, for position 1 with '7' and
                    // position 2 as any symbol, joined by ";\n" and ending in ".".
                    toolTip.ToolTipText = sb.ToString();
                    // Enabled is set after the title and text, so the tooltip shows the content
                    // just built.
                    toolTip.Enabled = Infragistics.Win.DefaultableBoolean.True;
                }
            }
        }
    }
}
