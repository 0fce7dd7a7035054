/*
 * Keeps the calls grid in step with its data: it refreshes rows and the complex calls behind their
 * parent rows, then recolors and repaints them. It also remembers the active call's ID, restores
 * the cursor and copies the first band's sort order into the filter options. It moves the active
 * row to the next or previous row the user may relabel, and shows the auto-update state in the
 * status bar. The refresh methods always re-read the complex call before recoloring, so colors
 * reflect the refreshed data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalc;
using CallsFilterLib;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;
using MMiscLib;
using NetUIResources;

namespace OperatorUI {
	partial class UCCallsTable {
		#region gCalls routines
		/// <summary>
		/// A child row refreshes its parent's complex call and recolors the parent; a top-level row
		/// refreshes its own complex call and recolors each row of its first child band. Either
		/// way, the row itself is recolored and repainted at the end.
		/// </summary>
		private void RefreshRow(UltraGridRow Row) {
			if (Row != null) {
				if (Row.ParentRow != null) {
					var complexCall = GetRowComplexCall(Row.ParentRow);
					if (complexCall != null) {
						complexCall.Refresh();
						SetRowColorLabel(Row.ParentRow);
						Row.ParentRow.Refresh();
					}
				}
				else {
					var complexCall = GetRowComplexCall(Row);
					if (complexCall != null) {
						complexCall.Refresh();
						SetRowColorLabel(Row);
						if (Row.ChildBands != null && Row.ChildBands.Count != 0) {
							foreach (var childRow in Row.ChildBands[0].Rows) {
								SetRowColorLabel(childRow);
								childRow.Refresh();
							}
						}
					}
				}
				SetRowColorLabel(Row);
				Row.Refresh();
			}
		}

		private void RefreshRows(List<UltraGridRow> rows) {
			// Each parent is collected only once, so a complex call shared by several changed
			// children is refreshed a single time, after all children are repainted.
			List<UltraGridRow> rowsToRefresh = null;
			foreach (UltraGridRow childRow in rows) {
				if (childRow.ParentRow != null) {
					if (rowsToRefresh == null) {
						rowsToRefresh = new List<UltraGridRow>();
					}
					if (!rowsToRefresh.Contains(childRow.ParentRow)){
						rowsToRefresh.Add(childRow.ParentRow);
					}
				}
				SetRowColorLabel(childRow);
				childRow.Refresh();
			}
			if (rowsToRefresh != null) {
				foreach (var Row in rowsToRefresh) {
					var complexCall = GetRowComplexCall(Row);
					if (complexCall != null) {
						complexCall.Refresh();
						SetRowColorLabel(Row);
						Row.Refresh();
					}					
				}
			}
		}

		private void RememberActiveRow() {
			// Reset first so that no stale ID survives when there is no active row or neither call
			// lookup succeeds.
			m_CallIdToActivate = System.Guid.Empty;
			if (gCalls.ActiveRow != null) {
				var call = ActiveRowCall;
				if (call != null) {
					// A plain call's ID takes precedence over the complex call's ID.
					m_CallIdToActivate = call.CallID;
				}
				else {
					var complexCall = ActiveRowComplexCall;
					if (complexCall != null) {
						m_CallIdToActivate = complexCall.CallID;
					}
				}
			}
		}

		private void RestoreCursor() {
			// The check makes repeated calls harmless: the saved cursor is restored once and the
			// flag is cleared.
			if (WaitCursor) {
				Cursor = m_savedCursor;
				WaitCursor = false;
			}
		}

		private void SaveSorting() {
			var filterState = m_options.Filter;
			if (filterState != null) {
				filterState.SortingOrderList.Clear();
				if (gCalls.DisplayLayout.Bands[0].HasSortedColumns) {
					foreach (UltraGridColumn column in gCalls.DisplayLayout.Bands[0].SortedColumns) {
						// Keys match case-insensitively; with no match FirstOrDefault yields the
						// default value that the next line compares against.
						SortingOrderState orderState = filterState.SortingOrderList.FirstOrDefault(x => String.Equals(x.Key, column.Key, StringComparison.InvariantCultureIgnoreCase));
						if (!default(SortingOrderState).Equals(orderState)) {
							orderState.Asc = column.SortIndicator == SortIndicator.Ascending;
							orderState.Enabled = true;
						}
						else {
							// A new entry is added as enabled, ascending only when the column's
							// indicator is Ascending.
							filterState.SortingOrderList.Add(new SortingOrderState(column.Key, true, column.SortIndicator == SortIndicator.Ascending));
						}						
					}
				}
			}
		}

		/// <summary>
		/// With one selected row, this proceeds only when called from the button. It then scans the
		/// grid for the next row that UserCanChangeLabel accepts and makes it the expanded, sole
		/// selected, active row. With two or more selected rows, it steps only among selected rows
		/// and keeps the selection. It returns false with no selection or no acceptable row.
		/// </summary>
		private bool SeekOnNextNotFilteredOut(bool fromButton) {
			var selCount = gCalls.Selected.Rows.Count;
			if (selCount > 0) {
				bool result = false;
				if (selCount > 1) {
					result = true;
				}
				else if (!fromButton) {
					return false;
				}
				if (!result) {
					var Row = gCalls.ActiveRow;
					do {
						Row = GetNextRow(Row, !fromButton);
						if (Row == null) {
							return false;
						}
					} while (!UserCanChangeLabel(Row));
					Row.ExpandAll();
					gCalls.Selected.Rows.Clear();
					gCalls.ActiveRow = Row;
					Row.Selected = true;
					return true;
				}
				if (gCalls.Selected.Rows.Count < 2) {
					return false;
				}
				var row = gCalls.ActiveRow;
				do {
					row = GetNextSelectedRow(row);
					
					if (row == null) {
						return false;
					}
				} while (!UserCanChangeLabel(row));
				gCalls.ActiveRow = row;
				return true;
			}
			return false;
		}

		/// <summary>
		/// This mirrors the forward search but backward, and it has no button condition: a single
		/// selected row always triggers the whole-grid scan.
		/// </summary>
		private bool SeekOnPrevNotFilteredOut() {
			var selCount = gCalls.Selected.Rows.Count;
			if (selCount > 0) {
				bool result = false;
				if (selCount > 1) {
					result = true;
				}
				if (!result) {
					var Row = gCalls.ActiveRow;
					do {
						Row = GetPrevRow(Row, false);
						if (Row == null) {
							return false;
						}
					} while (!UserCanChangeLabel(Row));
					Row.ExpandAll();
					gCalls.Selected.Rows.Clear();
					gCalls.ActiveRow = Row;
					Row.Selected = true;
					return true;
				}
				if (gCalls.Selected.Rows.Count < 2) {
					return false;
				}
				var row = gCalls.ActiveRow;
				do {
					row = GetPrevSelectedRow(row);
					if (row == null) {
						return false;
					}
				} while (!UserCanChangeLabel(row));
				gCalls.ActiveRow = row;
				return true;
			}
			return false;
		}

		private void SetAutoUpdateState(AutoUpdateState _state) {
			// The panel update runs inside the InvokeSafe wrapper on this control; a state not
			// listed here leaves the panel text unchanged.
			MMiscLib.ControlExtensions.InvokeSafe(this, () => {
					var panel = ucStatusBar.Panels["AutoUpdateState"];
					switch (_state) {
						case AutoUpdateState.AutoUpdateCancel:
							panel.Text = ResStringLoader.LoadString(@"UCCallsTableAutoUpdateCanceled");
							break;
						case AutoUpdateState.AutoUpdateDisabled:
							panel.Text = ResStringLoader.LoadString(@"UCCallsTableAutoUpdateDisabled");
							break;
						case AutoUpdateState.AutoUpdateIdleNewData:
							panel.Text = ResStringLoader.LoadString(@"UCCallsTableAutoUpdateEnabled");
							break;
						case AutoUpdateState.AutoUpdateIdleNoNewData:
							panel.Text = ResStringLoader.LoadString(@"UCCallsTableAutoUpdateNoNewData");
							break;
						case AutoUpdateState.AutoUpdateProcessing:
							panel.Text = ResStringLoader.LoadString(@"UCCallsTableAutoUpdateProcessing");
							break;
					}
			});
		}
		#endregion
	}
}
