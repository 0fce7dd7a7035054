/*
 * Lists the sources returned by SourceDALC in an Infragistics grid and lets the operator edit the
 * folder, name and importance of the selected one. On load the form restores its user profile,
 * wraps each Source in a SourceWrapper inside a BindingList and binds that list to the grid. The
 * grid's InitializeLayout then hides every column and shows a fixed, captioned set. Double-click
 * and the modify button both lead to EditSource, which opens FormEditChannel, applies the changes,
 * refreshes the row, saves to the database and logs each changed field; closing the form saves the
 * profile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using EnumDescriptors;
using System.Linq;
using NetUtils;
using Dalc;

namespace OperatorUI
{
	public class FormChannels : Form
	{
		private MousePositionOverUltraGrid _MousePositionOverUltraGrid = null;
		private Infragistics.Win.Misc.UltraButton btnModifyChannel;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Rebuilt by FillChannels on each load; EditSource refreshes an entry by the active row's
		/// ListIndex, so grid rows are expected to map to positions in this list.
		/// </summary>
		private BindingList<SourceWrapper> m_Sources;
		private System.Windows.Forms.ToolTip toolTip1;
		private Infragistics.Win.Misc.UltraButton ultraButtonOK;
		private Infragistics.Win.Misc.UltraButton ultraButtonPrint;
		private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager1;

		public FormChannels()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Shows eleven named columns of band 0 at consecutive visible positions starting at
		/// StartColumnPos, each captioned from resources; with StartColumnPos 0, Name lands at 0
		/// and GWSourceName at 10.
		/// </summary>
		public static void InitializeLayoutEx(InitializeLayoutEventArgs e, int StartColumnPos)
		{
			int iCol = StartColumnPos;

			// Hiding everything first keeps any bound property not listed below invisible.
			foreach (UltraGridColumn column in e.Layout.Bands[0].Columns)
				column.Hidden = true;

			UltraGridUtils.SetCommonLayoutActive(e.Layout);

			UltraGridColumn column2 = e.Layout.Bands[0].Columns["Name"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormArchiveRightsName");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			column2 = e.Layout.Bands[0].Columns["ChannelID"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormChannelsChannelID");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			column2 = e.Layout.Bands[0].Columns["StationName"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormChannelsStationName");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			column2 = e.Layout.Bands[0].Columns["PrevRCID"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormChannelsPrevRCID");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			column2 = e.Layout.Bands[0].Columns["Important"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormChannelsImportant");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			column2 = e.Layout.Bands[0].Columns["FolderName"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormChannelsFolderName");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			column2 = e.Layout.Bands[0].Columns["CardSerial"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormChannelsCardSerial");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			column2 = e.Layout.Bands[0].Columns["CardType"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormChannelsCardType");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			column2 = e.Layout.Bands[0].Columns["ChannelNumberOnCard"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormChannelsChannelNumberOnCard");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			column2 = e.Layout.Bands[0].Columns["Address"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormChannelsAddress");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			column2 = e.Layout.Bands[0].Columns["GWSourceName"];
			column2.Header.Caption = NetUIResources.ResStringLoader.LoadString("FormChannelsGWSourceName");
			column2.Header.VisiblePosition = iCol++;
			column2.Hidden = false;

			UltraGridUtils.SetCommonRowAlternateLayout(e.Layout);

			InitIntelesence(e.Layout.Grid as UltraGrid);

			// Sizing runs last, after captions and visibility are final, and measures only the
			// visible rows.
			e.Layout.PerformAutoResizeColumns(true, PerformAutoSizeType.VisibleRows);
		}

		/// <summary>
		/// Registers the five text columns of the grid with UltraGridUtils.InitIntelesence.
		/// </summary>
		public static void InitIntelesence(UltraGrid grid)
		{
			UltraGridUtils.InitIntelesence(grid, new string[] { "Name", 
				"StationName", "FolderName", "Address", "GWSourceName"}, false);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChannels));
			this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.ultraButtonOK = new Infragistics.Win.Misc.UltraButton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ultraButtonPrint = new Infragistics.Win.Misc.UltraButton();
			this.btnModifyChannel = new Infragistics.Win.Misc.UltraButton();
			this.ultraToolTipManager1 = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraGrid1
			// 
			resources.ApplyResources(this.ultraGrid1, "ultraGrid1");
			this.ultraGrid1.DisplayLayout.AutoFitStyle = Infragistics.Win.UltraWinGrid.AutoFitStyle.ResizeAllColumns;
			this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ultraGrid1.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGrid1.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
			this.ultraGrid1.MouseEnterElement += new Infragistics.Win.UIElementEventHandler(this.ultraGrid1_MouseEnterElement);
			this.ultraGrid1.MouseLeaveElement += new Infragistics.Win.UIElementEventHandler(this.ultraGrid1_MouseLeaveElement);
			this.ultraGrid1.DoubleClick += new System.EventHandler(this.ultraGrid1_DoubleClick);
			// 
			// ultraButtonOK
			// 
			resources.ApplyResources(this.ultraButtonOK, "ultraButtonOK");
			this.ultraButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ultraButtonOK.Name = "ultraButtonOK";
			// 
			// ultraButtonPrint
			// 
			resources.ApplyResources(this.ultraButtonPrint, "ultraButtonPrint");
			this.ultraButtonPrint.Name = "ultraButtonPrint";
			this.ultraButtonPrint.Click += new System.EventHandler(this.ultraButtonPrint_Click);
			// 
			// btnModifyChannel
			// 
			resources.ApplyResources(this.btnModifyChannel, "btnModifyChannel");
			this.btnModifyChannel.Name = "btnModifyChannel";
			this.btnModifyChannel.Click += new System.EventHandler(this.btnModifyChannel_Click);
			// 
			// ultraToolTipManager1
			// 
			this.ultraToolTipManager1.ContainingControl = this;
			// 
			// FormChannels
			// 
			this.AcceptButton = this.ultraButtonOK;
			resources.ApplyResources(this, "$this");
			this.CancelButton = this.ultraButtonOK;
			this.Controls.Add(this.btnModifyChannel);
			this.Controls.Add(this.ultraButtonPrint);
			this.Controls.Add(this.ultraButtonOK);
			this.Controls.Add(this.ultraGrid1);
			this.MinimizeBox = false;
			this.Name = "FormChannels";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormChannels_FormClosing);
			this.Load += new System.EventHandler(this.FormChannels_Load);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private void EditSource(Source _source)
		{
			try
			{
				FormEditChannel dChannels = new FormEditChannel();
				dChannels.FolderName = _source.FolderName;
				dChannels.StationName = _source.StationName;
				dChannels.ChannelName = _source.Name;
				dChannels.Important = _source.Important;

				// Captured before the dialog so every log entry names the channel as it was before
				// any rename.
				string OldChannelName = _source.Name;

				if (dChannels.ShowDialog(this) == DialogResult.OK)
				{
					List<string> ls_Source_Changes = new List<string>();
					Guid OldFolderID = _source.FolderID;
					// The comparison ignores case, so changing only letter case of the folder or
					// channel name is not recorded or applied.
					if (!(_source.FolderName.Equals(dChannels.FolderName, StringComparison.InvariantCultureIgnoreCase)))
					{
						// A renamed folder gets a brand-new ID instead of a lookup of an existing
						// folder; the previous ID stays in OldFolderID and goes to
						// UpdateSourceAndFolders.
						Guid newFolderID = Guid.NewGuid();
						ls_Source_Changes.Add(string.Format("Source.FolderName: '{0}'({1}) => '{2}'({3})", _source.FolderName, _source.FolderID, dChannels.FolderName, newFolderID));
						_source.FolderName = dChannels.FolderName;
						_source.FolderID = newFolderID;
					}
					if (!(_source.Name.Equals(dChannels.ChannelName, StringComparison.InvariantCultureIgnoreCase)))
					{
						ls_Source_Changes.Add(string.Format("Source.Name: '{0}' => '{1}'", _source.Name, dChannels.ChannelName));
						_source.Name = dChannels.ChannelName;
					}
					if (_source.Important != dChannels.Important)
					{
						ls_Source_Changes.Add(string.Format("Source.Important: {0} => {1}", _source.Important, dChannels.Important));
						_source.Important = dChannels.Important;
					}
					
					// Tells the grid to redraw the active row; this happens before the database
					// update, which may still fail.
					m_Sources.ResetItem(ultraGrid1.ActiveRow.ListIndex);

					try
					{
						Dalc.SourceDALC.Instance.UpdateSourceAndFolders(_source, OldFolderID);
						foreach (string lstr_SourceChange in ls_Source_Changes)
						{
							List<string> ls_args = new List<string>();
							ls_args.Add(OldChannelName);
							// Splitting at "=>" turns each change into old channel name, before
							// part and after part; "Source.Important: False => True" gives
							// "OldName", "Source.Important: False " and " True", spaces kept.
							ls_args.AddRange(lstr_SourceChange.Split(new string[]{ "=>" }, StringSplitOptions.None));
							// One log entry per changed field, written only after the update
							// returned; if it throws, nothing is logged.
							DbLoggerAssistant.Write(EventType.UserAction, MessageID.NetUIOptionsUserFieldChanged,
													_source.SourceID, ls_args.ToArray());
						}
					}
					catch (Exception ex)
					{
						// Database failures are reported under the DalC module, apart from the
						// outer User-module handler.
						ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.DalC, ex);
					}
				}
			}
			catch (Exception ex)
			{
				ErrorsHandling.Errors.LogAndShow(ErrorsHandling.Errors.Modules.User, ex);
			}
		}

		private void FillChannels()
		{
			// Each call makes a new list, so a reload drops the previous wrappers; setting
			// DataSource makes the grid raise InitializeLayout.
			m_Sources = new BindingList<SourceWrapper>();
			foreach (Source curSource in Dalc.SourceDALC.Instance.GetSources())
			{
				m_Sources.Add(new SourceWrapper(curSource));
			}

			ultraGrid1.DataSource = m_Sources;
		}

		private void FormChannels_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Both checks keep profile saving out of the designer.
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

			UserProfile.UserProfileConfig.Instance.Save(this);
		}

		private void FormChannels_Load(object sender, EventArgs e)
		{
			// Profile restore and data loading are skipped at design time, so the designer never
			// queries SourceDALC.
			if (DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime) return;

			UserProfile.UserProfileConfig.Instance.Load(this);

			FillChannels();
		}

		private void btnModifyChannel_Click(object sender, EventArgs e)
		{
			// Reuses the double-click handler, so the same check for an active row applies.
			ultraGrid1_DoubleClick(ultraGrid1, EventArgs.Empty);
		}

		private void ultraButtonPrint_Click(object sender, EventArgs e)
		{
			// Opens a print preview of the grid as currently laid out.
			UltraGridPrinter printer = new UltraGridPrinter(this.ultraGrid1, UltraGridPrinterMode.Default);
			printer.Preview();
		}

		private void ultraGrid1_DoubleClick(object sender, EventArgs e)
		{
			if (ultraGrid1.ActiveRow != null)
			{
				// The cast relies on every row being bound to a SourceWrapper from m_Sources.
				Source source = ((SourceWrapper)ultraGrid1.ActiveRow.ListObject).GetSource();
				EditSource(source);
			}
		}

		private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			// Overrides the designer's SingleBand style with MultiBand each time the layout is
			// initialized.
			ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.MultiBand;
			InitializeLayoutEx(e, 0);
		}

		private void ultraGrid1_MouseEnterElement(object sender, Infragistics.Win.UIElementEventArgs e)
		{
			// Passes "FormChannels" as the key for this grid's tooltips.
			UltraGridToolTips.OnMouseEnterGrid(ultraGrid1, ultraToolTipManager1, "FormChannels");
		}

		private void ultraGrid1_MouseLeaveElement(object sender, Infragistics.Win.UIElementEventArgs e)
		{
			UltraGridToolTips.OnMouseLeaveGrid(ultraGrid1, ultraToolTipManager1);
		}
	}
}
