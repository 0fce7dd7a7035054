// Stands in for the root Infragistics.Win types the grid needs until the win stand-in provides them;
// each goes away when the win branch brings its own.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }
	public enum HAlign { Default, Left, Center, Right }
	public enum UIElementBorderStyle { Default, None, Solid, Dotted, Dashed, Etched, Raised, Inset, RaisedSoft, InsetSoft, Rounded1, Rounded4, TwoColor, WindowsVista }
	public enum HeaderStyle { Default, Standard, XPThemed, WindowsXPCommand }
	public enum EmbeddableElementDisplayStyle { Default, Standard, StandardAlternate }
	public enum EditorWithComboValueSource { Default, SelectedItem, CheckedItems }
	public enum ItemCheckArea { Default, CheckBox, Item }
	public enum ValueListDisplayStyle { Default, DisplayText, DataValue, Picture, DisplayTextAndPicture, DataValueAndPicture }

	public class FontData
	{
		public DefaultableBoolean Bold { get; set; }
	}

	public class Appearance
	{
		public Appearance() { }
		public Appearance(string key) { }
		public Color BackColor { get; set; }
		public Color ForeColor { get; set; }
		public Image Image { get; set; }
		public FontData FontData { get; } = new FontData();
	}

	public interface IValueList { }

	public class ValueListItem
	{
		public ValueListItem() { }
		public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
		public object DataValue { get; set; }
		public string DisplayText { get; set; }
		public Appearance Appearance { get; } = new Appearance();
	}

	public class ValueListItemsCollection : List<ValueListItem>
	{
		public ValueListItem Add(object dataValue, string displayText) { var i = new ValueListItem(dataValue, displayText); Add(i); return i; }
	}

	public class ValueList : IValueList
	{
		public ValueList() { }
		public ValueList(string key) { Key = key; }
		public string Key { get; set; }
		public ValueListDisplayStyle DisplayStyle { get; set; }
		public ValueListItemsCollection ValueListItems { get; } = new ValueListItemsCollection();
	}

	public class ValueListsCollection : List<ValueList>
	{
		public ValueList this[string key] => Find(v => v.Key == key);
		public ValueList Add(string key) { var v = new ValueList(key); Add(v); return v; }
		public int IndexOf(string key) => FindIndex(v => v.Key == key);
	}

	public class UIElement
	{
		object m_context;
		public UIElement(UIElement parent, object context) { Parent = parent; m_context = context; }
		public UIElement Parent { get; }
		public Rectangle Rect { get; set; }
		public virtual object GetContext(Type type)
		{
			for (UIElement e = this; e != null; e = e.Parent)
				if (e.m_context != null && type.IsInstanceOfType(e.m_context)) return e.m_context;
			return null;
		}
		public UIElement GetAncestor(Type type)
		{
			for (UIElement e = this; e != null; e = e.Parent) if (type.IsInstanceOfType(e)) return e;
			return null;
		}
		public virtual UIElement ElementFromPoint(Point point) => this;
		public virtual UIElement LastElementEntered { get; set; }
	}

	public class UIElementEventArgs : EventArgs
	{
		public UIElementEventArgs(UIElement element) { Element = element; }
		public UIElement Element { get; }
	}
	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

	public interface IUIElementDrawFilter { }
	public interface IUIElementCreationFilter { }
	public class EmbeddableEditorBase { }
}
