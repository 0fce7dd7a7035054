/*
 * Extends the calls-table control with property-change notification, a warning tooltip anchored to
 * the status bar's total-count panel, sort comparers for grid columns, an auto-update state enum,
 * several delegate types, and a handler that runs when the QM task viewer splitter's collapsed
 * state changes. Both comparers unwrap grid cells and call themselves again on the cell values, so
 * cells and raw values follow the same type rules. The splitter handler detaches itself while it
 * may set Collapsed and reattaches in finally, so its own changes do not raise it again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using Infragistics.Excel;

using Dalc;
using static Dalc.CallBase;
using OperatorUI.Annotations;


using NetUIResources;
using MediaUtils;
using PlayerGUI;
using RALMEFEN.Utils;
using QMUI;
using UserProfile;
using Utils = RALMEFEN.Utils.Utils;
using EnumDescriptors;
using Dalc.QM;
using ErrorsHandling;

namespace OperatorUI
{
	public partial class UCCallsTable : UserControl, INotifyPropertyChanged
	{
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		[NotifyPropertyChangedInvocator]
		protected virtual void OnPropertyChanged(string _propertyName)
		{
			// Copying the event to a local means a subscriber removed between the null check and
			// the call cannot cause a NullReferenceException.
			var handler = PropertyChanged;
			if (handler != null) handler(this, new System.ComponentModel.PropertyChangedEventArgs(_propertyName));
		}

		private void ShowTopExceededWarning()
		{
			var toolTip = ultraToolTipManager1.GetUltraToolTip(this);

			// Hides any tooltip already showing, so the warning is shown again at the panel
			// position with the settings below.
			ultraToolTipManager1.HideToolTip();

			// The warning stays visible for 15000 milliseconds before it closes by itself.
			ultraToolTipManager1.AutoPopDelay = 15000;

			toolTip.ToolTipImage = ToolTipImage.Warning;
			toolTip.ToolTipTitle = ResStringLoader.LoadString("WarningCaption");
			toolTip.ToolTipText = ResStringLoader.LoadString("UCCAllsTableTopExceeded");
			toolTip.Appearance.FontData.Name = SystemFonts.MenuFont.Name;
			toolTip.Appearance.FontData.SizeInPoints = SystemFonts.MenuFont.SizeInPoints;

			var panel = this.ucStatusBar.Panels["TotalCallsCount"];
			// The element drawn for the panel can be null, for example before the status bar has
			// been laid out; in that case no tooltip is shown.
			var panelElement = ((UIElement)this.ucStatusBar.UIElement).GetDescendant(typeof(PanelUIElement), panel);
			if (panelElement != null && panelElement.Control != null)
			{
				var rect = panelElement.Control.RectangleToScreen(panelElement.ClipRect);
				// The tooltip is placed in screen coordinates, 8 pixels left of the panel's right
				// edge and 4 pixels below its top.
				ultraToolTipManager1.ShowToolTip(this, false, new Point(rect.Right - 8, rect.Top + 4));
			}
		}

		#region IComparer

		/// <summary>
		/// This class is used to sort the grid 
		/// </summary>
		public class FTRColumnComparer : IComparer
		{
/// <summary>
/// Compares the specified _x.
/// </summary>
/// <param name="_x">The _x.</param>
/// <param name="_y">The _y.</param>

			public int Compare(object _x, object _y)
			{
				int ret = 0;

				if ( (_x is UltraGridCell) && (_y is UltraGridCell) )
				{
					// Recursing on the cell values lets a cell pair sort by content under the same
					// rules as plain values.
					ret = Compare( (_x as UltraGridCell).Value, (_y as UltraGridCell).Value );
				}
				else if ( (_x is IComparable) && (_y is IComparable) )
				{
					ret = (_x as IComparable).CompareTo( _y );
				}
				else
					ret = Comparer.Default.Compare( _x, _y );

				return ret;
			}
		}

		/// <summary>
		/// This class is used to sort the grid 
		/// </summary>
		public class QmColumnComparer : IComparer
		{
			/// <summary>
			/// Compares the specified _x.
			/// </summary>
			/// <param name="_x">The _x.</param>
			/// <param name="_y">The _y.</param>

			public int Compare(object _x, object _y)
			{
				int ret = 0;

				if ((_x is UltraGridCell) && (_y is UltraGridCell))
				{
					ret = Compare((_x as UltraGridCell).Value, (_y as UltraGridCell).Value);
				}
				else if((_x is QmTaskResult) && (_y is QmTaskResult))
				{
					// Ignored results sort as if their value were 10 rather than their own enum
					// value, after every other result. Every other result sorts by its underlying
					// integer.
					int x = (((QmTaskResult)_x) == QmTaskResult.Ignored) ? 10 : (int)_x;
					int y = (((QmTaskResult)_y) == QmTaskResult.Ignored) ? 10 : (int)_y;
					// For example, Ignored against a result whose value is 2 compares 10 with 2,
					// so the result is positive.
					ret = x.CompareTo(y);
				}
				else if ((_x is TaskStateValues) && (_y is TaskStateValues))
				{
					// Task states sort by the numeric values assigned in TaskStateValues, not by
					// their names.
					int x = (int)(TaskStateValues)_x;
					int y = (int)(TaskStateValues)_y;
					ret = x.CompareTo(y);
				}
				else if ((_x is IComparable) && (_y is IComparable))
				{
					// Other comparable values, such as strings or numbers, use their own ordering.
					ret = (_x as IComparable).CompareTo(_y);
				}
				else
					ret = Comparer.Default.Compare(_x, _y);

				return ret;
			}
		}

		#endregion

		public enum AutoUpdateState
		{
			AutoUpdateDisabled = 0,
			AutoUpdateIdleNoNewData = 1,
			AutoUpdateIdleNewData = 2,
			AutoUpdateProcessing = 3,
			AutoUpdateCancel = 4
		}

		#region Export

		private enum Constants
		{
			MaxRecordsCount2NotShowFilterDropDownDialog = 100
		}

		#endregion Export

		private delegate void delegateInvokeChangeConnectionState(string key, string text);
		public delegate void delegateMakeDelete();
		private delegate void delegateMakeMerge();
		public delegate void delegateMakeSelectRow();
		private delegate void delegateOnAutoUpdateFinished(IAsyncResult res);
		public delegate void delegateOnChangeAutoUpdateState(AutoUpdateState state);
		public delegate void delegateOnDeleteCalls(IEnumerable<Guid> calls);
		public delegate void delegateOnPlaySoundFile(PlayerDataLoader data, UCCallsTable uc, IEnumerable<Call> calls, int offset);
		public delegate void delegateOnPlaySoundWithVideoFile(PlayerDataLoader _data, UCCallsTable uc, IEnumerable<Call> calls, int offset);
		private delegate void delegateProcessConnect();
		private delegate void delegateProcessDisconnect();

		/// <summary>
		/// The lock is taken on this instance for the whole call, so calls that overlap run one at
		/// a time.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		private void splttrQmTaskViewer_CollapsedChanged(object sender, EventArgs e)
		{
			try
			{
				// Without detaching, setting Collapsed to true below would raise this handler
				// again from inside itself.
				splttrQmTaskViewer.CollapsedChanged -= splttrQmTaskViewer_CollapsedChanged;

				// Both checks run in turn, so when both fail the user sees two messages and the
				// splitter is collapsed twice.
				if (!ArGui.ArManager.Instance.AccessRestrictionEnabled)
				{
					Warnings.ShowWarning("NetUIFormAccessRestricitionSystemShoulBeEnabled");
					splttrQmTaskViewer.Collapsed = true;
				}

				if (!BasicDalc<QMDalc>.Instance.IsQMInstalled())
				{
					MessageBox.Show(ResStringLoader.LoadString("QM_NoQMInstalled"), ResStringLoader.LoadString("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					splttrQmTaskViewer.Collapsed = true;
				}

				// The task selector is reloaded only when the splitter is still expanded after
				// both checks.
				if (!splttrQmTaskViewer.Collapsed)
					ucQMTaskSelector.Reinitialize();
			}
			catch (Exception ex)
			{
				// The exception is logged and not rethrown, so it does not leave the event
				// handler.
				Log.Instance.Exception(ex).Error("Exception occurred in event handler");
			}
			finally
			{
				// Placed in finally, so the handler is attached again even when a check throws.
				splttrQmTaskViewer.CollapsedChanged += splttrQmTaskViewer_CollapsedChanged;
			}
		}
	}
}
