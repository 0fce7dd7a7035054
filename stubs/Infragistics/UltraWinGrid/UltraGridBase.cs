// Stands in for the Infragistics UltraGridBase, what UltraGrid and UltraCombo share: the DisplayLayout over
// the bound DataSource and the InitializeLayout / InitializeRow events.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public abstract class UltraGridBase : Control, ISupportInitialize, IGridHost
	{
		object m_dataSource;
		string m_dataMember;

		internal UltraGridBase() { DisplayLayout = new UltraGridLayout(this); }

		public event InitializeLayoutEventHandler InitializeLayout;
		public event InitializeRowEventHandler InitializeRow;

		public UltraGridLayout DisplayLayout { get; }
		public RowsCollection Rows => DisplayLayout.Rows;
		public abstract UltraGridRow ActiveRow { get; set; }
		public IUIElementDrawFilter DrawFilter { get; set; }
		public IUIElementCreationFilter CreationFilter { get; set; }
		public object DataSource { get => m_dataSource; set { m_dataSource = value; DataBind(); } }
		public string DataMember { get => m_dataMember; set { m_dataMember = value; if (m_dataSource != null) DataBind(); } }

		public void DataBind() { DisplayLayout.Bind(m_dataSource, m_dataMember); }

		public void SetDataBinding(object dataSource, string dataMember)
		{
			m_dataSource = dataSource;
			m_dataMember = dataMember;
			DataBind();
		}

		public void BeginInit() { }
		public virtual void EndInit() { }

		#region IGridHost
		void IGridHost.OnInitializeLayout(UltraGridLayout layout)
		{
			InitializeLayout?.Invoke(this, new InitializeLayoutEventArgs(layout));
			OnLayoutInitialized();
		}
		void IGridHost.OnInitializeRow(UltraGridRow row) { InitializeRow?.Invoke(this, new InitializeRowEventArgs(row)); }
		void IGridHost.OnRowsChanged() { OnRowsChanged(); }
		void IGridHost.OnColumnChanged(UltraGridColumn column) { OnColumnChanged(column); }
		bool IGridHost.IsRowSelected(UltraGridRow row) => IsRowSelected(row);
		void IGridHost.SelectRow(UltraGridRow row, bool selected) { SelectRow(row, selected); }
		UIElement IGridHost.CreateUIElement() => CreateUIElement();

		internal virtual void OnLayoutInitialized() { }
		internal abstract void OnRowsChanged();
		internal virtual void OnColumnChanged(UltraGridColumn column) { }
		internal abstract bool IsRowSelected(UltraGridRow row);
		internal abstract void SelectRow(UltraGridRow row, bool selected);
		internal virtual UIElement CreateUIElement() => new UltraGridUIElement(this);
		#endregion
	}

	/// <summary>The root element of a grid: its client area, with rows, their cell areas and cells, and headers below.</summary>
	public class UltraGridUIElement : ControlUIElementBase
	{
		public UltraGridUIElement(Control control) : base(control) { }
		public UIElement LastElementEntered { get; internal set; }
	}
}
