namespace OperatorUI
{
	partial class UCApplicationsAndGroups
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCApplicationsAndGroups));
			this.ultraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.addContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.groupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.applicationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripAppNode = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemAppEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemAppMoveTo = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemNoGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuStripGroupNode = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItemGroupEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemGroupDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItemGroupAddApp = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.treeView = new CustomTreeView();
			this.ucFilterBox = new QMCommon.BasicControls.UCGridFilterBox();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).BeginInit();
			this.addContextMenuStrip.SuspendLayout();
			this.contextMenuStripAppNode.SuspendLayout();
			this.contextMenuStripGroupNode.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraGrid
			// 
			resources.ApplyResources(this.ultraGrid, "ultraGrid");
			this.ultraGrid.Name = "ultraGrid";
			// 
			// addContextMenuStrip
			// 
			resources.ApplyResources(this.addContextMenuStrip, "addContextMenuStrip");
			this.addContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.groupToolStripMenuItem,
			this.applicationToolStripMenuItem});
			this.addContextMenuStrip.Name = "addContextMenuStrip";
			this.addContextMenuStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_ItemClicked);
			// 
			// groupToolStripMenuItem
			// 
			resources.ApplyResources(this.groupToolStripMenuItem, "groupToolStripMenuItem");
			this.groupToolStripMenuItem.Name = "groupToolStripMenuItem";
			// 
			// applicationToolStripMenuItem
			// 
			resources.ApplyResources(this.applicationToolStripMenuItem, "applicationToolStripMenuItem");
			this.applicationToolStripMenuItem.Name = "applicationToolStripMenuItem";
			// 
			// contextMenuStripAppNode
			// 
			resources.ApplyResources(this.contextMenuStripAppNode, "contextMenuStripAppNode");
			this.contextMenuStripAppNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemAppEdit,
			this.toolStripMenuItemAppMoveTo});
			this.contextMenuStripAppNode.Name = "nodeContextMenuStrip";
			this.contextMenuStripAppNode.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_ItemClicked);
			// 
			// toolStripMenuItemAppEdit
			// 
			resources.ApplyResources(this.toolStripMenuItemAppEdit, "toolStripMenuItemAppEdit");
			this.toolStripMenuItemAppEdit.Name = "toolStripMenuItemAppEdit";
			// 
			// toolStripMenuItemAppMoveTo
			// 
			resources.ApplyResources(this.toolStripMenuItemAppMoveTo, "toolStripMenuItemAppMoveTo");
			this.toolStripMenuItemAppMoveTo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemNoGroup});
			this.toolStripMenuItemAppMoveTo.Name = "toolStripMenuItemAppMoveTo";
			// 
			// toolStripMenuItemNoGroup
			// 
			resources.ApplyResources(this.toolStripMenuItemNoGroup, "toolStripMenuItemNoGroup");
			this.toolStripMenuItemNoGroup.Name = "toolStripMenuItemNoGroup";
			// 
			// contextMenuStripGroupNode
			// 
			resources.ApplyResources(this.contextMenuStripGroupNode, "contextMenuStripGroupNode");
			this.contextMenuStripGroupNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItemGroupEdit,
			this.toolStripMenuItemGroupDelete,
			this.toolStripMenuItemGroupAddApp});
			this.contextMenuStripGroupNode.Name = "contextMenuStripGroupNode";
			this.contextMenuStripGroupNode.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip_ItemClicked);
			// 
			// toolStripMenuItemGroupEdit
			// 
			resources.ApplyResources(this.toolStripMenuItemGroupEdit, "toolStripMenuItemGroupEdit");
			this.toolStripMenuItemGroupEdit.Name = "toolStripMenuItemGroupEdit";
			// 
			// toolStripMenuItemGroupDelete
			// 
			resources.ApplyResources(this.toolStripMenuItemGroupDelete, "toolStripMenuItemGroupDelete");
			this.toolStripMenuItemGroupDelete.Name = "toolStripMenuItemGroupDelete";
			// 
			// toolStripMenuItemGroupAddApp
			// 
			resources.ApplyResources(this.toolStripMenuItemGroupAddApp, "toolStripMenuItemGroupAddApp");
			this.toolStripMenuItemGroupAddApp.Name = "toolStripMenuItemGroupAddApp";
			// 
			// buttonAdd
			// 
			resources.ApplyResources(this.buttonAdd, "buttonAdd");
			this.buttonAdd.Image = global::OperatorUI.Properties.Resources.dropdown_arrow;
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// treeView
			// 
			resources.ApplyResources(this.treeView, "treeView");
			this.treeView.AllowDrop = true;
			this.treeView.BackColor = System.Drawing.SystemColors.Window;
			this.treeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
			this.treeView.LineColor = System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(109)))), ((int)(((byte)(109)))));
			this.treeView.Name = "treeView";
			this.treeView.ShowNodeToolTips = true;
			this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.treeView.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_ItemDrag);
			this.treeView.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
			this.treeView.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
			this.treeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_DragDrop);
			this.treeView.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_DragEnter);
			this.treeView.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_DragOver);
			this.treeView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyUp);
			// 
			// ucFilterBox
			// 
			resources.ApplyResources(this.ucFilterBox, "ucFilterBox");
			this.ucFilterBox.Name = "ucFilterBox";
			this.ucFilterBox.SearchResultsDetails = "...";
			this.ucFilterBox.SearchString = "";
			// 
			// UCApplicationsAndGroups
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ultraGrid);
			this.Controls.Add(this.buttonAdd);
			this.Controls.Add(this.treeView);
			this.Controls.Add(this.ucFilterBox);
			this.Name = "UCApplicationsAndGroups";
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid)).EndInit();
			this.addContextMenuStrip.ResumeLayout(false);
			this.contextMenuStripAppNode.ResumeLayout(false);
			this.contextMenuStripGroupNode.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.ContextMenuStrip addContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem groupToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem applicationToolStripMenuItem;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripAppNode;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAppEdit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAppMoveTo;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemNoGroup;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripGroupNode;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGroupEdit;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGroupDelete;
		private QMCommon.BasicControls.UCGridFilterBox ucFilterBox;
		private System.Windows.Forms.Button buttonAdd;
		private CustomTreeView treeView;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGroupAddApp;
	}
}
