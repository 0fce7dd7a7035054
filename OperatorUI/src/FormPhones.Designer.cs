namespace OperatorUI
{
	partial class FormPhones
	{
		private Infragistics.Win.Misc.UltraButton btn_add;
		private Infragistics.Win.Misc.UltraButton btn_change;
		private Infragistics.Win.Misc.UltraButton btn_remove;
		private Infragistics.Win.Misc.UltraButton btn_cancel;
		private Infragistics.Win.Misc.UltraButton btn_ok;
		private Infragistics.Win.UltraWinGrid.UltraGrid PhonesGrid;
		private System.ComponentModel.Container components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPhones));
			this.btn_cancel = new Infragistics.Win.Misc.UltraButton();
			this.btn_add = new Infragistics.Win.Misc.UltraButton();
			this.btn_change = new Infragistics.Win.Misc.UltraButton();
			this.btn_remove = new Infragistics.Win.Misc.UltraButton();
			this.btn_ok = new Infragistics.Win.Misc.UltraButton();
			this.PhonesGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			((System.ComponentModel.ISupportInitialize)(this.PhonesGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// btn_cancel
			// 
			resources.ApplyResources(this.btn_cancel, "btn_cancel");
			this.btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btn_cancel.Name = "btn_cancel";
			// 
			// btn_add
			// 
			resources.ApplyResources(this.btn_add, "btn_add");
			this.btn_add.Name = "btn_add";
			this.btn_add.Click += new System.EventHandler(this.btn_add_Click);
			// 
			// btn_change
			// 
			resources.ApplyResources(this.btn_change, "btn_change");
			this.btn_change.Name = "btn_change";
			this.btn_change.Click += new System.EventHandler(this.btn_change_Click);
			// 
			// btn_remove
			// 
			resources.ApplyResources(this.btn_remove, "btn_remove");
			this.btn_remove.Name = "btn_remove";
			this.btn_remove.Click += new System.EventHandler(this.btn_remove_Click);
			// 
			// btn_ok
			// 
			resources.ApplyResources(this.btn_ok, "btn_ok");
			this.btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btn_ok.Name = "btn_ok";
			this.btn_ok.Click += new System.EventHandler(this.btn_ok_Click);
			// 
			// PhonesGrid
			// 
			resources.ApplyResources(this.PhonesGrid, "PhonesGrid");
			this.PhonesGrid.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.PhonesGrid.DisplayLayout.MaxColScrollRegions = 1;
			this.PhonesGrid.DisplayLayout.MaxRowScrollRegions = 1;
			this.PhonesGrid.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.PhonesGrid.DisplayLayout.Override.AllowColMoving = Infragistics.Win.UltraWinGrid.AllowColMoving.WithinBand;
			this.PhonesGrid.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.PhonesGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			this.PhonesGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.PhonesGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.PhonesGrid.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			this.PhonesGrid.DisplayLayout.Override.ColumnSizingArea = Infragistics.Win.UltraWinGrid.ColumnSizingArea.HeadersOnly;
			this.PhonesGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.PhonesGrid.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.PhonesGrid.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			this.PhonesGrid.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.PhonesGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
			this.PhonesGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.PhonesGrid.Name = "PhonesGrid";
			this.PhonesGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.PhonesGrid_InitializeLayout);
			this.PhonesGrid.BeforeRowsDeleted += new Infragistics.Win.UltraWinGrid.BeforeRowsDeletedEventHandler(this.PhonesGrid_BeforeRowsDeleted);
			this.PhonesGrid.DoubleClickCell += new Infragistics.Win.UltraWinGrid.DoubleClickCellEventHandler(this.PhonesGrid_DoubleClickCell);
			this.PhonesGrid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PhonesGrid_KeyDown);
			// 
			// FormPhones
			// 
			this.AcceptButton = this.btn_ok;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.btn_cancel;
			this.Controls.Add(this.PhonesGrid);
			this.Controls.Add(this.btn_ok);
			this.Controls.Add(this.btn_remove);
			this.Controls.Add(this.btn_change);
			this.Controls.Add(this.btn_cancel);
			this.Controls.Add(this.btn_add);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPhones";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormPhones_Closing);
			this.Load += new System.EventHandler(this.FormPhones_Load);
			((System.ComponentModel.ISupportInitialize)(this.PhonesGrid)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
