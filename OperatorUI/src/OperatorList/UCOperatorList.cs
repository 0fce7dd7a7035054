/*
 * Hosts a grid of operators with status filters and a search box, and turns mouse actions into
 * monitoring requests and context-menu events for the host. A data-source object built in the
 * constructor owns the grid's rows, the four status filters, the search pattern and each
 * operator's monitoring flag. This control reacts to that object's events and raises its own
 * events upward. The host reports the outcome back through MonitoringStarted or DisableMonitoring.
 * Filter flags and grid layout are read from the user profile on construction and written back
 * when the parent form closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;
using static OperatorUI.ChanneList.ChannelsTree;
using QMCommon.BasicControls;
using ArGui;
using RALMEFEN.Utils;
using NetUIResources;

namespace OperatorUI.OperatorList
{
	public partial class UCOperatorList : UserControl
	{
		/// <summary>
		/// Raised on right-click over a row with the channels of the selected rows; only raised
		/// when at least one selected row has a channel.
		/// </summary>
		public delegate void OnContextMenuDelegate( IEnumerable<ChannelManager.ScreenChannel> channels );
		public event OnContextMenuDelegate OnContextMenu;
		/// <summary>
		/// Asks the host to start or stop monitoring a channel. Double-click and data-source
		/// requests are dropped when nothing is subscribed.
		/// </summary>
		public event EventHandler<MonitringRequestEventArgs> MonitoringRequest;

		#region .... Constructor ....

		/// <summary>
		/// Wraps the grid and the status-filter control; holds the rows, filter flags, search
		/// pattern and monitoring state. It is disposed when the parent form closes.
		/// </summary>
		private OperatorsDataSource m_Operators;

		/// <summary>
		/// Pass-through to the data source's channel source; the grid rows come from whatever is
		/// assigned here.
		/// </summary>
		public ChannelManager.ChannelSource DataSource
		{
			get { return m_Operators.DataSource; }
			set { m_Operators.DataSource = value; }
		}

		#region .... ctor & Load ....

		public UCOperatorList()
		{
			InitializeComponent();

			// The data source must exist before the handlers and filter flags below touch it.
			m_Operators = new OperatorsDataSource( ultraGrid1, ucOperatorFilter );
			m_Operators.OnSourceListChanged += SourceChanged;
			m_Operators.OnMonitoringStarted += Operators_OnMonitoringStarted;
			m_Operators.OnFilterChanged += Operators_OnFilterChanged;

			// The profile stores "Hide" flags, so each one is inverted: a stored true hides that
			// status. Parent_FormClosing saves them with the same inversion.
			m_Operators.ShowRecording = !UserProfile.UserProfileConfig.Instance.LoadBoolean( "UCOperatorList_Filter_HideRecording" );
			m_Operators.ShowReady = !UserProfile.UserProfileConfig.Instance.LoadBoolean( "UCOperatorList_Filter_HideReady" );
			m_Operators.ShowRecOff = !UserProfile.UserProfileConfig.Instance.LoadBoolean( "UCOperatorList_Filter_HideRecOff" );
			m_Operators.ShowLoggedOff = !UserProfile.UserProfileConfig.Instance.LoadBoolean( "UCOperatorList_Filter_HideLoggedOff" );

			// Subscribing before Initialize routes typed search text to the data source instead of
			// the filter box's own grid filtering.
			ucGridFilterBox1.SearchOverride += ucGridFilterBox1_SearchOverride;
			ucGridFilterBox1.Initialize( ultraGrid1 );
			// Fills both status panels once so they show counts and filter text before any
			// selection or source change.
			UpdateStatusBar();
		}//ctor

		/// <summary>
		/// A change to the status filters clears any search text in the filter box.
		/// </summary>
		private void Operators_OnFilterChanged()
		{
			ucGridFilterBox1.SearchString = null;
		}

		private void ucGridFilterBox1_SearchOverride( object sender, MMiscLib.EventArgs<string> e )
		{
			// The pattern is lower-cased before the data source gets it.
			var value = e.Value.ToLower() ?? "";
			m_Operators.SearchPattern = value;
		}

		#endregion

		/// <summary>
		/// The parent form is only known once the control is loaded, so the closing hook is
		/// attached here and not in the constructor.
		/// </summary>
		private void UCOperatorList_Load( object sender, EventArgs e )
		{
			var parentForm = FindForm();
			parentForm.FormClosing += Parent_FormClosing;
		}
		private void Parent_FormClosing( object sender, FormClosingEventArgs e )
		{
			// Grid layout and filter flags are saved before Dispose, because the flags are read
			// from the data source.
			UserProfile.UserProfileConfig.Instance.Save( ultraGrid1 );
			UserProfile.UserProfileConfig.Instance.SaveBoolean( "UCOperatorList_Filter_HideRecording", !m_Operators.ShowRecording );
			UserProfile.UserProfileConfig.Instance.SaveBoolean( "UCOperatorList_Filter_HideReady", !m_Operators.ShowReady );
			UserProfile.UserProfileConfig.Instance.SaveBoolean( "UCOperatorList_Filter_HideRecOff", !m_Operators.ShowRecOff );
			UserProfile.UserProfileConfig.Instance.SaveBoolean( "UCOperatorList_Filter_HideLoggedOff", !m_Operators.ShowLoggedOff );
			m_Operators.Dispose();
		}//form are closing

		/// <summary>
		/// Lets the host trigger a refresh of the data source.
		/// </summary>
		public void OnRefresh()
		{
			m_Operators.OnRefresh();
		}//OnRefresh
		 
		private void ultraGrid1_InitializeLayout( object sender, InitializeLayoutEventArgs e )
		{
			var grid = sender as UltraGrid;
			var layout = e.Layout;
			// Applies the default look, value lists and column setup; a null sender or layout
			// skips all of it.
			if ( layout != null && grid != null )
			{
				layout.Override.CellClickAction = CellClickAction.RowSelect;
				layout.Override.SelectTypeCol = SelectType.None;
				layout.Override.BorderStyleCell = Infragistics.Win.UIElementBorderStyle.None;
				layout.Override.BorderStyleRow = Infragistics.Win.UIElementBorderStyle.None;
				layout.Override.SelectTypeRow = SelectType.SingleAutoDrag;
				layout.Override.ActiveCellBorderThickness = 0;
				layout.Override.HeaderStyle = Infragistics.Win.HeaderStyle.XPThemed;
				layout.Override.HeaderClickAction = HeaderClickAction.SortSingle;
				layout.Override.CellSpacing = 0;
				layout.Appearance.TextVAlign = Infragistics.Win.VAlign.Middle;
				layout.Override.RowSizing = RowSizing.Fixed;
				// The active row gets a fixed blue background, and the selected-row colours below
				// copy it, so active and selected rows look alike.
				layout.Override.ActiveRowAppearance.BackColor = Color.FromArgb( 139, 174, 255 );
				layout.Override.ActiveCellAppearance = layout.Override.ActiveRowAppearance;
				layout.Override.ActiveRowCellAppearance = null;
				layout.Override.SelectedRowAppearance.ForeColor = layout.Override.ActiveRowAppearance.ForeColor;
				layout.Override.SelectedRowAppearance.BackColor = layout.Override.ActiveRowAppearance.BackColor;
				layout.Override.AllowAddNew = AllowAddNew.No;
				layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
				layout.Override.RowAlternateAppearance.BackColor = Color.WhiteSmoke;
				layout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
				// Without a band there are no columns to configure, so only the general overrides
				// above take effect.
				if ( layout.Bands.Count == 0 ) return;
				var band = layout.Bands[0];

				UltraGridColumn column;
				var visiblePosition = 0;

				band.HeaderVisible = false;

				// Each value list is created only if missing, so running the layout setup again
				// doesn't add duplicate lists.
				if ( layout.ValueLists.IndexOf( "IsMonitoring" ) < 0 )
				{
					var valueList = ultraGrid1.DisplayLayout.ValueLists.Add( "IsMonitoring" );
					valueList.ValueListItems.Add( CreateValueListItem( true, null, ResStringLoader.LoadImage("processed.png") ) );
					valueList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
				}
				if ( layout.ValueLists.IndexOf( "SourceMode" ) < 0 )
				{
					var valueList = ultraGrid1.DisplayLayout.ValueLists.Add( "SourceMode" );
					// Each of the four SourceMode values gets its own picture. The list is shared
					// by the AudioMode and VideoMode columns.
					valueList.ValueListItems.Add( CreateValueListItem( (DomainModel.SourceMode) 0x0600, null, OperatorUI.Properties.Resources.red ) );
					valueList.ValueListItems.Add( CreateValueListItem( (DomainModel.SourceMode) 0x0200, null, OperatorUI.Properties.Resources.green ) );
					valueList.ValueListItems.Add( CreateValueListItem( (DomainModel.SourceMode) 0x0100, null, OperatorUI.Properties.Resources.grey ) );
					valueList.ValueListItems.Add( CreateValueListItem( (DomainModel.SourceMode) 0x0000, null, OperatorUI.Properties.Resources.nothing ) );
					valueList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
				}
				if ( layout.ValueLists.IndexOf( "Direction" ) < 0 )
				{
					var valueList = ultraGrid1.DisplayLayout.ValueLists.Add( "Direction" );
					valueList.ValueListItems.Add( CreateValueListItem( DomainModel.CallDirection.In,
						null,
						ResStringLoader.LoadImage( "left_base.png" ) ) );
					valueList.ValueListItems.Add( CreateValueListItem( DomainModel.CallDirection.Out,
						null,
						ResStringLoader.LoadImage( "right_base.png" ) ) );
					valueList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
				}
				if ( layout.ValueLists.IndexOf( "IsVIP" ) < 0 )
				{
					var valueList = ultraGrid1.DisplayLayout.ValueLists.Add( "IsVIP" );
					valueList.ValueListItems.Add( CreateValueListItem( true, null, OperatorUI.Properties.Resources.star_hover_active) );
                    valueList.DisplayStyle = Infragistics.Win.ValueListDisplayStyle.Picture;
				}

				#region .... AudioMode column ....
				// Each column block sets width, hides the caption in favour of a header image, and
				// stores tooltip text in Header.Tag. ultraGrid1_MouseEnterElement reads that Tag.
				// visiblePosition++ fixes the left-to-right order in the same sequence as these
				// blocks.
				column = band.Columns["AudioMode"];
				column.Width = 30;
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_AudioMode;
				column.ValueList = ultraGrid1.DisplayLayout.ValueLists["SourceMode"];
				column.Header.Caption = "";
				column.Header.Appearance.Image = OperatorUI.Properties.Resources.sound;
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... VideoMode column ....
				column = band.Columns["VideoMode"];
				column.Width = 30;
				column.Header.Caption = "";
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_VideoMode;
				column.ValueList = ultraGrid1.DisplayLayout.ValueLists["SourceMode"];
				column.Header.Appearance.Image = OperatorUI.Properties.Resources.video;
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... IsMonitoring column ....
				column = band.Columns["IsMonitoring"];
				column.Width = 30;
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_IsMonitoring;
				column.ValueList = ultraGrid1.DisplayLayout.ValueLists["IsMonitoring"];
				column.Header.Caption = "";
				column.Header.Appearance.Image = OperatorUI.Properties.Resources.earphones; 
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... OperatorName column ....
				column = band.Columns["OperatorName"];
				column.Width = 150;
				column.Header.Caption = "";
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_Operator;
				column.Header.Appearance.Image = OperatorUI.Properties.Resources._operator;
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... Extension column ....
				column = band.Columns["Extension"];
				column.Width = 60;
				column.Header.Caption = "";
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_Extension;
				column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
				column.Header.Appearance.Image = OperatorUI.Properties.Resources.voip;
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... Level ....
				column = band.Columns["Level"];
				column.Width = 50;
				column.Header.Caption = "";
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_Level;
				column.Header.Appearance.Image = ResStringLoader.LoadImage("level.png");
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... StartTime ....
				// StartTime and IsVIP keep a text caption; the other columns show only a header
				// image.
				column = band.Columns["StartTime"];
				column.Width = 80;
				column.Header.Caption = Localization.UCOperatorList_Grid_Caption_StartTime;
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_StartTime;
				column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion
				#region .... Duration ....
				column = band.Columns["Duration"];
				column.Width = 60;
				column.CellAppearance.TextHAlign = Infragistics.Win.HAlign.Center;
				column.Header.Caption = "";
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_Duration;
				column.Header.Appearance.Image = OperatorUI.Properties.Resources.length;
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... Direction column ....
				column = band.Columns["Direction"];
				column.Width = 30;
				column.ValueList = ultraGrid1.DisplayLayout.ValueLists["Direction"];
				column.Header.Caption = "";
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_Direction;
				column.Header.Appearance.Image = OperatorUI.Properties.Resources.direction; 
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... IsVIP column ....
				column = band.Columns["IsVIP"];
				column.Width = 30;
				column.Header.Caption = Localization.UCOperatorList_Grid_Caption_IsVIP;
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_IsVIP;
				column.ValueList = ultraGrid1.DisplayLayout.ValueLists["IsVIP"];
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... FarName column ....
				column = band.Columns["FarName"];
				column.Width = 120;
				column.Header.Caption = "";
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_FarName;
				column.Header.Appearance.Image = OperatorUI.Properties.Resources.sub2;
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... SourceId column ....
				column = band.Columns["SourceIdentifier"];
				column.Width = 80;
				column.Header.Caption = "";
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_SourceIdentifier;
				column.Header.Appearance.Image = OperatorUI.Properties.Resources.channel;
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				#region .... Groups column (Id, Name) Icon ...
				column = band.Columns["Groups"];
				column.Width = 180;
				column.Header.Caption = "";
				column.Header.Tag = Localization.UCOperatorList_Grid_Tip_Groups;
				column.Header.Appearance.Image = ResStringLoader.LoadImage("operator_group.png");
				column.Header.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
				column.Header.VisiblePosition = visiblePosition++;
				#endregion

				// Runs after the defaults above, so any layout saved in the profile is applied
				// over them.
				UserProfile.UserProfileConfig.Instance.Load(ultraGrid1);

				#region .... Level Power Bar ....
				// The progress-bar editor and the sort indicator below are set after the profile
				// load, so they are applied on top of whatever it restores.
				column = band.Columns["Level"];
				var progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
				progressBar.UseFlatMode = Infragistics.Win.DefaultableBoolean.True;
				progressBar.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Default;
				progressBar.FillAppearance.ImageBackground = global::OperatorUI.Properties.Resources.level;
				// Fill colours have alpha 0, so only the level image shows in the filled part of
				// the bar.
				progressBar.FillAppearance.ForeColor = Color.FromArgb( 0, 255, 255, 255 );
				progressBar.FillAppearance.BackColor = Color.FromArgb( 0, 255, 255, 255 );
				progressBar.TextVisible = false;
				column.EditorComponent = progressBar;
				column.CellAppearance.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
				#endregion

				column = band.Columns["OperatorName"];
				// Shows an ascending sort on operator name.
				column.SortIndicator = SortIndicator.Ascending;
			}
		}//ultraGrid1_InitializeLayout

		/// <summary>
		/// Builds a picture-only list entry: the cell shows the centred image for the matching data
		/// value, and text is passed as null by every caller here.
		/// </summary>
		private ValueListItem CreateValueListItem( object dataValue, string text, Image image )
		{
			var item = new ValueListItem();
			item.DataValue = dataValue;
			item.DisplayText = text;
			item.Appearance = new Infragistics.Win.Appearance();
			item.Appearance.Image = image;
			item.Appearance.ImageHAlign = Infragistics.Win.HAlign.Center;
			return item;
		}//CreateValueListItem

		#endregion

		#region .... Events ....

		private void ultraGrid1_MouseDoubleClick( object sender, MouseEventArgs e )
		{
			// Only the right button is filtered out; middle double-clicks pass through.
			if ( e.Button == MouseButtons.Right )
				return; // This event handle only double click by left button

			if ( MonitoringRequest == null )
				return;

			var position = new NetUtils.MousePositionOverUltraGrid( ultraGrid1 );
			if ( position.Row == null ) return;
			// A double-clicked row that isn't selected becomes the only selected and active row,
			// so selection matches the operator being toggled.
			if ( !position.Row.Selected )
			{
				ultraGrid1.Selected.Rows.Clear();
				position.Row.Selected = true;
				position.Row.Activate();
			}
			var operatorItem = (OperatorItem) position.Row.ListObject;

			// Operators without a channel are toggled locally. Any other operator already
			// monitoring is stopped first, so only one stays active. That one is stopped locally
			// if it has no channel, otherwise the host is asked to stop its channel.
			if ( operatorItem.Channel == null )
			{
				Log.Instance.Debug( "UCOperatorList.ultraGrid1_DoubleClick: # Operator name: '{0}', no channel, is started: '{1}'",
					operatorItem.OperatorName, !operatorItem.IsMonitoring );

				var operatorMonitoringStarted = m_Operators.FirstOrDefault( x => x.IsMonitoring );
				if ( operatorMonitoringStarted != null && !ReferenceEquals( operatorMonitoringStarted, operatorItem ) )
				{
					if ( operatorMonitoringStarted.Channel == null )
					{
						m_Operators.SetMonitoringState( operatorMonitoringStarted, false );
					}
					else
					{
						var arg = new MonitringRequestEventArgs( operatorMonitoringStarted.Channel, false );
						MonitoringRequest( this,
							arg );
					}
				}
				// Example: an operator with no channel and IsMonitoring false becomes true, and a
				// second double-click sets it back to false.
				m_Operators.SetMonitoringState( operatorItem, !operatorItem.IsMonitoring );
			}
			else
			{
				// With a channel, only a request for the opposite state is raised; the local flag
				// isn't changed here. MonitoringStarted is the method that sets it for a channel.
				Log.Instance.Debug( "UCOperatorList.ultraGrid1_DoubleClick: # Operator name: '{0}', channel: '{1}', is started: '{2}'",
					operatorItem.OperatorName, operatorItem.Channel.SourceIdentifier, !operatorItem.IsMonitoring );

				var arg = new MonitringRequestEventArgs( operatorItem.Channel, !operatorItem.IsMonitoring );
				MonitoringRequest( this, arg );
			}
		}//ultraGrid1_DoubleClick

		/// <summary>
		/// Forwards a monitoring start or stop from the data source to the host as a
		/// MonitoringRequest; dropped if nobody listens.
		/// </summary>
		private void Operators_OnMonitoringStarted( ChannelManager.ScreenChannel channel, bool isStarted )
		{
			if ( MonitoringRequest == null ) return;
			Log.Instance.Debug( "UCOperatorList.Operators_OnMonitoringStarted: # Channel: '{0}', is started: '{1}'",
				channel.SourceIdentifier, isStarted );
			var arg = new MonitringRequestEventArgs( channel, isStarted );
			MonitoringRequest( this,
				arg );
		}//Operators_OnMonitoringStarted

		/// <summary>
		/// Called with the outcome of a monitoring change. It first clears the first operator
		/// flagged as monitoring. It then flags the channel's operator only when isStarted is true
		/// and the OperatorId is non-empty and known to the data source. Example: a stop, or a
		/// channel with Guid.Empty, only clears the flag.
		/// </summary>
		public void MonitoringStarted( ChannelManager.ScreenChannel channel, bool isStarted )
		{
			Log.Instance.Debug( "UCOperatorList.MonitoringStarted: # Channel: '{0}', is started: '{1}'",
				channel.SourceIdentifier, isStarted );

			var item = m_Operators.FirstOrDefault( x => x.IsMonitoring );
			if ( item != null ) m_Operators.SetMonitoringState( item, false );

			if ( !isStarted || channel.OperatorId == Guid.Empty || !m_Operators.ContainsKey( channel.OperatorId ) )
				return;

			var operatorItem = m_Operators[channel.OperatorId];
			m_Operators.SetMonitoringState( operatorItem, true );
		}//MonitoringStarted

		/// <summary>
		/// Clears the first operator flagged as monitoring without raising MonitoringRequest, so
		/// the host isn't asked to stop anything.
		/// </summary>
		public void DisableMonitoring()
		{
			Log.Instance.Debug( "UCOperatorList.DisableMonitoring: # Disable monitoring..." );
			var item = m_Operators.FirstOrDefault( x => x.IsMonitoring );
			if ( item != null ) m_Operators.SetMonitoringState( item, false );
		}//DisableMonitoring

		private void ultraGrid1_MouseClick( object sender, MouseEventArgs e )
		{
			if ( e.Button == MouseButtons.Right )
			{
				var position = new NetUtils.MousePositionOverUltraGrid( ultraGrid1 );
				// A right-click on empty grid space opens the grid customization popup instead of
				// the context menu.
				if ( position.Row == null )
				{
					var popupMenu = (PopupMenuTool) ultraToolbarsManager1.Tools["PopupMenuCustomizeGrid"];
					popupMenu.ShowPopup();
					return;
				}
				if ( OnContextMenu != null )
				{
					// The clicked row becomes the sole selection when it isn't already selected.
					// Otherwise the existing multi-selection is kept, so the menu acts on all
					// selected rows.
					if ( !position.Row.Selected )
					{
						ultraGrid1.Selected.Rows.Clear();
						position.Row.Selected = true;
						position.Row.Activate();
					}
					List<ChannelManager.ScreenChannel> channels = null;
					foreach ( var row in ultraGrid1.Selected.Rows )
					{
						var item = (OperatorItem) row.ListObject;
						// Rows without a channel are skipped. Example: three selected rows, one
						// without a channel, give two channels. If none have one, the list stays
						// null and the event isn't raised.
						if ( item.Channel == null ) continue;
						if ( channels == null ) channels = new List<ChannelManager.ScreenChannel>();
						channels.Add( item.Channel );
					}
					if ( channels != null ) OnContextMenu( channels );
				}
			}
		}

		private void ultraGrid1_MouseEnterElement( object sender, Infragistics.Win.UIElementEventArgs e )
		{
			var position = new NetUtils.MousePositionOverUltraGrid( ultraGrid1 );
			// Header tooltips come from the text stored in Header.Tag during layout setup.
			if ( position.Header != null )
			{
				var description = (string) position.Header.Column.Header.Tag;
				NetUtils.UltraGridToolTips.SetToolTip( ultraGrid1,
					ultraToolTipManager1,
					description );
			}
			else if ( position.Cell != null && ArManager.Instance.CanViewVipDetails)
			{
				// Only a VIP cell holding true, and only when the user may view VIP details, gets
				// a tooltip. Other cells under that permission leave the current tooltip as it is.
				if ( position.Cell.Column.Key == "IsVIP" && position.Cell.Value != null && (bool) position.Cell.Value )
				{
					var row = position.Cell.Row;
					var vipData = (OperatorItem) row.ListObject;
					if ( vipData == null ) return;
					string vipInfo = vipData.VIPInfo.Name;
					// Adds a second line with company and position, or whichever one is non-blank.
					// Example: a blank position and a company gives "Name\nCompany".
					if ( !string.IsNullOrWhiteSpace( vipData.VIPInfo.Company )
					     && !string.IsNullOrWhiteSpace( vipData.VIPInfo.Position ) )
					{
						vipInfo += string.Format( "\n{0}, {1}", vipData.VIPInfo.Company, vipData.VIPInfo.Position );
					}
					else if ( !string.IsNullOrWhiteSpace( vipData.VIPInfo.Company ) )
					{
						vipInfo += string.Format( "\n{0}", vipData.VIPInfo.Company );
					}
					else if ( !string.IsNullOrWhiteSpace( vipData.VIPInfo.Position ) )
					{
						vipInfo += string.Format( "\n{0}", vipData.VIPInfo.Position );
					}
					NetUtils.UltraGridToolTips.SetToolTip( ultraGrid1, ultraToolTipManager1, vipInfo );
				}
			}
			else
			{
				// Reached over non-header elements when there is no cell or no VIP permission;
				// hides any tooltip.
				NetUtils.UltraGridToolTips.OnMouseLeaveGrid( ultraGrid1, ultraToolTipManager1 );
			}
		}//ultraGrid1_MouseEnterElement

		private void ultraGrid1_MouseLeaveElement( object sender, Infragistics.Win.UIElementEventArgs e )
		{
			NetUtils.UltraGridToolTips.OnMouseLeaveGrid( ultraGrid1, ultraToolTipManager1 );
		}//ultraGrid1_MouseLeaveElement

		private void ultraGrid1_AfterSortChange( object sender, BandEventArgs e )
		{
			// After the user sorts by a header, the data source refreshes all rows.
			m_Operators.RefreshAll();
		}//ultraGrid1_AfterSortChange

		private void ultraGrid1_AfterSelectChange( object sender, AfterSelectChangeEventArgs e )
		{
			UpdateStatusBar();
		}//ultraGrid1_AfterSelectChange

		void SourceChanged()
		{
			// The search box shows filtered and total counts only while a search pattern is set,
			// e.g. "12/40". Otherwise its previous text stays.
			if ( !string.IsNullOrEmpty( m_Operators.SearchPattern ) )
			{
				ucGridFilterBox1.SearchResultsDetails = string.Format( "{0}/{1}", m_Operators.SearchFiltered, m_Operators.SearchTotal );
			}
			UpdateStatusBar();
		}//SourceChanged

		#endregion

		#region .... StatusBar ....

		private void UpdateStatusBar()
		{
			var statusPanel = ultraStatusBar1.Panels["SelectionState"];
			// With no rows hidden, this shows selected/total, e.g. "2/40". With rows hidden, it
			// shows selected/visible/total, e.g. "2/12/40".
			if ( ultraGrid1.Rows.VisibleRowCount == ultraGrid1.Rows.Count )
			{
				statusPanel.Text = string.Format( "{0}/{1}", ultraGrid1.Selected.Rows.Count, ultraGrid1.Rows.Count );
				statusPanel.ToolTipText = Localization.UCOperatorList_SelectionState_NoFilter;
			}
			else
			{
				statusPanel.Text = string.Format( "{0}/{1}/{2}", ultraGrid1.Selected.Rows.Count, ultraGrid1.Rows.VisibleRowCount, ultraGrid1.Rows.Count );
				statusPanel.ToolTipText = Localization.UCOperatorList_SelectionState_Filter;
			}

			statusPanel = ultraStatusBar1.Panels["FilterInfo"];
			// All four statuses shown means no filter. Otherwise the shown statuses are joined
			// with ", " after a prefix, e.g. prefix + "Recording, Ready". With none shown, a
			// separate message is used instead.
			if (m_Operators.ShowRecording && m_Operators.ShowReady && m_Operators.ShowRecOff && m_Operators.ShowLoggedOff)
			{
				statusPanel.Text = Localization.UCOperatorList_FilterInfo_NoFilter;
			}
			else
			{
				var sb = new StringBuilder();
				if ( m_Operators.ShowRecording )
				{
					sb.Append( Localization.UCOperatorList_FilterInfo_Filter_Recording);
				}
				if ( m_Operators.ShowReady )
				{
					if (sb.Length == 0)
						sb.Append(Localization.UCOperatorList_FilterInfo_Filter_Ready);
					else
						sb.AppendFormat(", {0}", Localization.UCOperatorList_FilterInfo_Filter_Ready);
				}
				if (m_Operators.ShowRecOff)
				{
					if (sb.Length == 0)
						sb.Append(Localization.UCOperatorList_FilterInfo_Filter_RecOff);
					else
						sb.AppendFormat(", {0}", Localization.UCOperatorList_FilterInfo_Filter_RecOff);
				}
				if (m_Operators.ShowLoggedOff)
				{
					if (sb.Length == 0)
						sb.Append(Localization.UCOperatorList_FilterInfo_Filter_Off);
					else
						sb.AppendFormat(", {0}", Localization.UCOperatorList_FilterInfo_Filter_Off);
				}
				if (sb.Length == 0)
				{
					statusPanel.Text = Localization.UCOperatorList_FilterInfo_Filter_Bad;
				}
				else
				{
					statusPanel.Text = string.Concat(Localization.UCOperatorList_FilterInfo_FilterPrefix, sb);
				}
			}
		}

		#endregion

		#region .... Toolbar ....

		private void ultraToolbarsManager1_ToolClick( object sender, ToolClickEventArgs e )
		{
			// Only the "CustomizeGrid" tool is handled; other tool keys are ignored.
			switch ( e.Tool.Key )
			{
				case "CustomizeGrid":
					ShowUltraGridCustomization();
					break;
			}
		}//ultraToolbarsManager1_ToolClick

		private void ShowUltraGridCustomization()
		{
			var form = new FormCallsGridConfig
			           { Grid = ultraGrid1 };
			// The layout is saved right away only when the dialog returns OK with SaveAsDefault.
			// Parent_FormClosing also saves the grid layout when the form closes.
			if ( form.ShowDialog() == DialogResult.OK && form.SaveAsDefault )
			{
				UserProfile.UserProfileConfig.Instance.Save( ultraGrid1 );
			}
		}//ShowUltraGridCustomization

		#endregion

	}//UCOperatorList
}//OperatorUI
