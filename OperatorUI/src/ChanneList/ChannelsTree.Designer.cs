namespace OperatorUI.ChanneList
{
	partial class ChannelsTree
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelsTree));
			this.imgIcom = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.clmName = new Aga.Controls.Tree.TreeColumn();
			this.lblName = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.imgAudio = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.clmAudio = new Aga.Controls.Tree.TreeColumn();
			this.imgVideo = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.imgMonitor = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.clmMonitor = new Aga.Controls.Tree.TreeColumn();
			this.lblDuration = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.clmDuration = new Aga.Controls.Tree.TreeColumn();
			this.lblNear = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.clmNear = new Aga.Controls.Tree.TreeColumn();
			this.imgDirection = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.clmDirection = new Aga.Controls.Tree.TreeColumn();
			this.lblFar = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.clmFar = new Aga.Controls.Tree.TreeColumn();
			this.lblOperator = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.clmOperator = new Aga.Controls.Tree.TreeColumn();
			this.imlNodes = new System.Windows.Forms.ImageList(this.components);
			this.imlStates = new System.Windows.Forms.ImageList(this.components);
			this.imlDirection = new System.Windows.Forms.ImageList(this.components);
			this.lblStation = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.clmStation = new Aga.Controls.Tree.TreeColumn();
			this.barProgress = new Aga.Controls.Tree.NodeControls.NodeProgress();
			this.clmLevel = new Aga.Controls.Tree.TreeColumn();
			this.lblGroup = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.clmGroup = new Aga.Controls.Tree.TreeColumn();
			this.clmIdentifier = new Aga.Controls.Tree.TreeColumn();
			this.lblIdentifier = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.clmAddress = new Aga.Controls.Tree.TreeColumn();
			this.lblAddress = new Aga.Controls.Tree.NodeControls.NodeTextBox();
			this.mnuContext = new OperatorUI.ChanneList.ChannelsTreeContextMenu(this.components);
			this.imlGroupedState = new System.Windows.Forms.ImageList(this.components);
			this.imgGrouped = new Aga.Controls.Tree.NodeControls.NodeIcon();
			this.SuspendLayout();
			// 
			// imgIcom
			// 
			this.imgIcom.DataPropertyName = "Icon";
			this.imgIcom.LeftMargin = 1;
			this.imgIcom.ParentColumn = this.clmName;
			this.imgIcom.ScaleMode = Aga.Controls.Tree.ImageScaleMode.DoNotScale;
			// 
			// clmName
			// 
			resources.ApplyResources(this.clmName, "clmName");
			this.clmName.Image = ((System.Drawing.Image)(resources.GetObject("clmName.Image")));
			this.clmName.Sortable = true;
			this.clmName.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// lblName
			// 
			this.lblName.DataPropertyName = "Name";
			this.lblName.IncrementalSearchEnabled = true;
			this.lblName.LeftMargin = 3;
			this.lblName.ParentColumn = this.clmName;
			// 
			// imgAudio
			// 
			this.imgAudio.DataPropertyName = "Audio";
			this.imgAudio.LeftMargin = 1;
			this.imgAudio.ParentColumn = this.clmAudio;
			this.imgAudio.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// clmAudio
			// 
			resources.ApplyResources(this.clmAudio, "clmAudio");
			this.clmAudio.Image = ((System.Drawing.Image)(resources.GetObject("clmAudio.Image")));
			this.clmAudio.Sortable = true;
			this.clmAudio.SortOrder = System.Windows.Forms.SortOrder.None;
			this.clmAudio.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// imgVideo
			// 
			this.imgVideo.DataPropertyName = "Video";
			this.imgVideo.LeftMargin = 1;
			this.imgVideo.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// imgMonitor
			// 
			this.imgMonitor.DataPropertyName = "Monitor";
			this.imgMonitor.LeftMargin = 1;
			this.imgMonitor.ParentColumn = this.clmMonitor;
			this.imgMonitor.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// clmMonitor
			// 
			resources.ApplyResources(this.clmMonitor, "clmMonitor");
			this.clmMonitor.Image = ((System.Drawing.Image)(resources.GetObject("clmMonitor.Image")));
			this.clmMonitor.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// lblDuration
			// 
			this.lblDuration.DataPropertyName = "Duration";
			this.lblDuration.IncrementalSearchEnabled = true;
			this.lblDuration.LeftMargin = 3;
			this.lblDuration.ParentColumn = this.clmDuration;
			this.lblDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// clmDuration
			// 
			resources.ApplyResources(this.clmDuration, "clmDuration");
			this.clmDuration.Image = ((System.Drawing.Image)(resources.GetObject("clmDuration.Image")));
			this.clmDuration.Sortable = true;
			this.clmDuration.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// lblNear
			// 
			this.lblNear.DataPropertyName = "Near";
			this.lblNear.IncrementalSearchEnabled = true;
			this.lblNear.LeftMargin = 3;
			this.lblNear.ParentColumn = this.clmNear;
			// 
			// clmNear
			// 
			resources.ApplyResources(this.clmNear, "clmNear");
			this.clmNear.Image = ((System.Drawing.Image)(resources.GetObject("clmNear.Image")));
			this.clmNear.Sortable = true;
			this.clmNear.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// imgDirection
			// 
			this.imgDirection.DataPropertyName = "Direction";
			this.imgDirection.LeftMargin = 1;
			this.imgDirection.ParentColumn = this.clmDirection;
			this.imgDirection.ScaleMode = Aga.Controls.Tree.ImageScaleMode.Clip;
			// 
			// clmDirection
			// 
			resources.ApplyResources(this.clmDirection, "clmDirection");
			this.clmDirection.Image = ((System.Drawing.Image)(resources.GetObject("clmDirection.Image")));
			this.clmDirection.Sortable = true;
			this.clmDirection.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// lblFar
			// 
			this.lblFar.DataPropertyName = "Far";
			this.lblFar.IncrementalSearchEnabled = true;
			this.lblFar.LeftMargin = 3;
			this.lblFar.ParentColumn = this.clmFar;
			// 
			// clmFar
			// 
			resources.ApplyResources(this.clmFar, "clmFar");
			this.clmFar.Image = ((System.Drawing.Image)(resources.GetObject("clmFar.Image")));
			this.clmFar.Sortable = true;
			this.clmFar.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// lblOperator
			// 
			this.lblOperator.DataPropertyName = "Operator";
			this.lblOperator.IncrementalSearchEnabled = true;
			this.lblOperator.LeftMargin = 3;
			this.lblOperator.ParentColumn = this.clmOperator;
			// 
			// clmOperator
			// 
			resources.ApplyResources(this.clmOperator, "clmOperator");
			this.clmOperator.Image = ((System.Drawing.Image)(resources.GetObject("clmOperator.Image")));
			this.clmOperator.Sortable = true;
			this.clmOperator.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// imlNodes
			// 
			this.imlNodes.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlNodes.ImageStream")));
			this.imlNodes.TransparentColor = System.Drawing.Color.Transparent;
			this.imlNodes.Images.SetKeyName(0, "record_station (2).png");
			this.imlNodes.Images.SetKeyName(1, "operator_group.png");
			this.imlNodes.Images.SetKeyName(2, "phone_2.png");
			this.imlNodes.Images.SetKeyName(3, "voip.png");
			this.imlNodes.Images.SetKeyName(4, "echolot_result_approved.png");
			// 
			// imlStates
			// 
			this.imlStates.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlStates.ImageStream")));
			this.imlStates.TransparentColor = System.Drawing.Color.Transparent;
			this.imlStates.Images.SetKeyName(0, "grey.png");
			this.imlStates.Images.SetKeyName(1, "green.png");
			this.imlStates.Images.SetKeyName(2, "yellow.png");
			this.imlStates.Images.SetKeyName(3, "red.png");
			this.imlStates.Images.SetKeyName(4, "white_pause.png");
			this.imlStates.Images.SetKeyName(5, "red_pause.png");
			// 
			// imlDirection
			// 
			this.imlDirection.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlDirection.ImageStream")));
			this.imlDirection.TransparentColor = System.Drawing.Color.Transparent;
			this.imlDirection.Images.SetKeyName(0, "left_base.png");
			this.imlDirection.Images.SetKeyName(1, "right_base.png");
			this.imlDirection.Images.SetKeyName(2, "bell.png");
			// 
			// lblStation
			// 
			this.lblStation.DataPropertyName = "StationName";
			this.lblStation.IncrementalSearchEnabled = true;
			this.lblStation.LeftMargin = 3;
			this.lblStation.ParentColumn = this.clmStation;
			// 
			// clmStation
			// 
			resources.ApplyResources(this.clmStation, "clmStation");
			this.clmStation.Image = ((System.Drawing.Image)(resources.GetObject("clmStation.Image")));
			this.clmStation.Sortable = true;
			this.clmStation.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// barProgress
			// 
			this.barProgress.DataPropertyName = "Level";
			this.barProgress.LeftMargin = 1;
			this.barProgress.MaxValue = 100;
			this.barProgress.ParentColumn = this.clmLevel;
			// 
			// clmLevel
			// 
			resources.ApplyResources(this.clmLevel, "clmLevel");
			this.clmLevel.Image = ((System.Drawing.Image)(resources.GetObject("clmLevel.Image")));
			this.clmLevel.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// lblGroup
			// 
			this.lblGroup.DataPropertyName = "Groups";
			this.lblGroup.IncrementalSearchEnabled = true;
			this.lblGroup.LeftMargin = 3;
			this.lblGroup.ParentColumn = this.clmGroup;
			// 
			// clmGroup
			// 
			resources.ApplyResources(this.clmGroup, "clmGroup");
			this.clmGroup.Image = ((System.Drawing.Image)(resources.GetObject("clmGroup.Image")));
			this.clmGroup.Sortable = true;
			this.clmGroup.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// clmIdentifier
			// 
			resources.ApplyResources(this.clmIdentifier, "clmIdentifier");
			this.clmIdentifier.Image = ((System.Drawing.Image)(resources.GetObject("clmIdentifier.Image")));
			this.clmIdentifier.Sortable = true;
			this.clmIdentifier.SortOrder = System.Windows.Forms.SortOrder.None;
			// 
			// lblIdentifier
			// 
			this.lblIdentifier.DataPropertyName = "Identifier";
			this.lblIdentifier.IncrementalSearchEnabled = true;
			this.lblIdentifier.LeftMargin = 3;
			this.lblIdentifier.ParentColumn = this.clmIdentifier;
			// 
			// clmAddress
			// 
			resources.ApplyResources(this.clmAddress, "clmAddress");
			this.clmAddress.Image = null;
			this.clmAddress.SortOrder = System.Windows.Forms.SortOrder.None;
			this.clmAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// lblAddress
			// 
			this.lblAddress.DataPropertyName = "Address";
			this.lblAddress.IncrementalSearchEnabled = true;
			this.lblAddress.LeftMargin = 3;
			this.lblAddress.ParentColumn = this.clmAddress;
			// 
			// mnuContext
			// 
			resources.ApplyResources(this.mnuContext, "mnuContext");
			this.mnuContext.CanAudioDisable = false;
			this.mnuContext.CanAudioEnable = false;
			this.mnuContext.CanChannelsJoin = false;
			this.mnuContext.CanChannelsUnjoin = false;
			this.mnuContext.CanGwSettings = false;
			this.mnuContext.CanMarkAs = false;
			this.mnuContext.CanMonitoringDisable = false;
			this.mnuContext.CanMonitoringEnable = false;
			this.mnuContext.CanRecordMode = false;
			this.mnuContext.CanResumeRecord = false;
			this.mnuContext.CanSbSettings = false;
			this.mnuContext.CanStopRecord = false;
			this.mnuContext.CanVideoDisable = false;
			this.mnuContext.CanVideoEnable = false;
			this.mnuContext.Name = "mnuContext";
			this.mnuContext.ChannelsAction += new System.EventHandler<OperatorUI.ChanneList.ChannelsActionEventArgs>(this.mnuContext_ChannelsAction);
			// 
			// imlGroupedState
			// 
			this.imlGroupedState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imlGroupedState.ImageStream")));
			this.imlGroupedState.TransparentColor = System.Drawing.Color.Transparent;
			this.imlGroupedState.Images.SetKeyName(0, "Single.png");
			this.imlGroupedState.Images.SetKeyName(1, "Master.png");
			this.imlGroupedState.Images.SetKeyName(2, "Slave.png");
			// 
			// imgGrouped
			// 
			this.imgGrouped.DataPropertyName = "GroupedState";
			this.imgGrouped.LeftMargin = 1;
			this.imgGrouped.ParentColumn = this.clmName;
			this.imgGrouped.ScaleMode = Aga.Controls.Tree.ImageScaleMode.DoNotScale;
			// 
			// ChannelsTree
			// 
			resources.ApplyResources(this, "$this");
			this.AllowColumnReorder = true;
			this.BackgroundMode = Aga.Controls.Tree.TreeListBackgroundMode.TiledAllignBottomEdge;
			this.ColumnHeaderHeight = 20;
			this.Columns.Add(this.clmName);
			this.Columns.Add(this.clmIdentifier);
			this.Columns.Add(this.clmLevel);
			this.Columns.Add(this.clmAudio);
			this.Columns.Add(this.clmMonitor);
			this.Columns.Add(this.clmDuration);
			this.Columns.Add(this.clmNear);
			this.Columns.Add(this.clmDirection);
			this.Columns.Add(this.clmFar);
			this.Columns.Add(this.clmOperator);
			this.Columns.Add(this.clmStation);
			this.Columns.Add(this.clmGroup);
			this.Columns.Add(this.clmAddress);
			this.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.FullRowSelect = true;
			this.HighlightBorderClor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(174)))), ((int)(((byte)(255)))));
			this.HighlightClor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(174)))), ((int)(((byte)(255)))));
			this.InactiveHighlightClor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(174)))), ((int)(((byte)(255)))));
			this.NodeControls.Add(this.imgGrouped);
			this.NodeControls.Add(this.imgIcom);
			this.NodeControls.Add(this.lblName);
			this.NodeControls.Add(this.imgAudio);
			this.NodeControls.Add(this.imgVideo);
			this.NodeControls.Add(this.imgMonitor);
			this.NodeControls.Add(this.lblDuration);
			this.NodeControls.Add(this.lblNear);
			this.NodeControls.Add(this.imgDirection);
			this.NodeControls.Add(this.lblFar);
			this.NodeControls.Add(this.lblOperator);
			this.NodeControls.Add(this.lblStation);
			this.NodeControls.Add(this.barProgress);
			this.NodeControls.Add(this.lblGroup);
			this.NodeControls.Add(this.lblIdentifier);
			this.NodeControls.Add(this.lblAddress);
			this.RowHeight = 20;
			this.SelectionMode = Aga.Controls.Tree.TreeSelectionMode.MultiSameParent;
			this.UseColumns = true;
			this.NodeMouseClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.ChannelsTree_NodeMouseClick);
			this.NodeMouseDoubleClick += new System.EventHandler<Aga.Controls.Tree.TreeNodeAdvMouseEventArgs>(this.ChannelsTree_NodeMouseDoubleClick);
			this.ColumnClicked += new System.EventHandler<Aga.Controls.Tree.TreeColumnEventArgs>(this.ChannelsTree_ColumnClicked);
			this.SelectionChanged += new System.EventHandler(this.ChannelsTree_SelectionChanged);
			this.RowDraw += new System.EventHandler<Aga.Controls.Tree.TreeViewRowDrawEventArgs>(this.ChannelsTree_RowDraw);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ChannelsTree_KeyDown);
			this.ResumeLayout(false);

        }

		#endregion
	}

}
