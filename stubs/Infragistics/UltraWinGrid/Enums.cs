// Stands in for the enumerations of the Infragistics UltraWinGrid (values the callers name).
namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation { AllowEdit, ActivateOnly, NoEdit, Disabled }
	public enum AllowAddNew { Default, No, Yes, TemplateOnBottom, TemplateOnTop }
	public enum AllowColMoving { Default, NotAllowed, WithinBand, WithinGroup }
	public enum AllowColSizing { Default, None, Free, Synchronized }
	public enum AllowColSwapping { Default, NotAllowed, WithinBand, WithinGroup }
	public enum AutoFitStyle { None, ResizeAllColumns, ExtendLastColumn }
	public enum ButtonDisplayStyle { Default, Always, OnMouseEnter, OnCellActivate, OnRowActivate }
	public enum CellClickAction { Default, Edit, RowSelect, CellSelect, EditAndSelectText }
	public enum ColumnAutoSizeMode { Default, None, VisibleRows, AllRowsInBand, SiblingRowsOnly }
	public enum ColumnSizingArea { Default, HeadersOnly, CellsOnly, EntireColumn }
	public enum ColumnStyle { Default, Edit, DropDownList, IntegerPositive, CheckBox, Button, Color }
	public enum EmptyRowStyle { AlignWithDataRows, ExtendFirstCell, HideRowSelector, PrefixWithEmptyCell }
	public enum FilterOperandStyle { Default, None, Edit, DropDownList, Combo }
	public enum FixedRowStyle { Default, Top, Bottom }
	public enum GroupByMode { Default, Text, Value }
	public enum GroupByBoxStyle { Full, Compact }
	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti, ExternalSortSingle, ExternalSortMulti }
	public enum HeaderPlacement { Default, RepeatOnBreak, FixedOnTop, OncePerGroupedRowIsland, OncePerRowIsland }
	public enum PerformAutoSizeType { None, VisibleRows, AllRowsInBand }
	public enum RefreshRow { RefreshDisplay, FireInitializeRow, ReloadData }
	public enum RowLayoutStyle { None, ColumnLayout, GroupLayout }
	public enum RowSelectorHeaderStyle { Default, None, ExtendFirstColumn, SeparateElement, ColumnChooserButton }
	public enum RowSizing { Default, Fixed, Free, AutoFixed, AutoFree, Sychronized }
	public enum ScrollBounds { ScrollToLastItem, ScrollToFill }
	public enum Scrollbars { Default, None, Horizontal, Vertical, Both, Automatic }
	public enum ScrollStyle { Default, Immediate, Deferred }
	public enum SelectType { Default, None, Single, Extended, SingleAutoDrag, ExtendedAutoDrag }
	public enum ShowExpansionIndicator { Default, Always, Never, CheckOnExpand, CheckOnDisplay }
	public enum SortComparisonType { Default, CaseSensitive, CaseInsensitive }
	public enum SortIndicator { None, Ascending, Descending, Disabled }
	public enum TabNavigation { NextCell, NextControl, NextControlOnLastCell }
	public enum TipStyle { Default, Show, Hide }
	public enum UltraComboStyle { DropDown, DropDownList }
	public enum UltraGridAction { ExitEditMode, EnterEditMode, NextRow, PrevRow }
	public enum ViewStyle { SingleBand, MultiBand }
	public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }
}
