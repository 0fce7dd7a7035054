// Stand-in for Infragistics.Win.ValueList / ValueListItem / ValueListsCollection: lists of data values with
// display text and picture that editors and grid columns map their values through.
using System.Collections.Generic;
using System.Linq;

namespace Infragistics.Win
{
    /// <summary>
    /// Value lists find an item by object.Equals on its data value, where the first match wins.
    /// They give that item's display text, or its value's text when it has none. The items
    /// collection raises Changed on every insert, removal or clear, so AddRange raises it once per
    /// item.
    /// </summary>
    public interface IValueList
    {
        /// <summary>The display text of the item holding the value, or null.</summary>
        string GetText(object dataValue);
    }

    public class ValueListItem : Shared.SubObjectBase
    {
        Appearance m_Appearance;
        public ValueListItem() { }
        public ValueListItem(object dataValue) { DataValue = dataValue; }
        public ValueListItem(object dataValue, string displayText) { DataValue = dataValue; DisplayText = displayText; }
        public object DataValue { get; set; }
        /// <summary>The object of the bound list this item was made from.</summary>
        public object ListObject { get; internal set; }
        public string DisplayText { get; set; }
        public string ForceApplyResources { get; set; }
        public Appearance Appearance { get { return m_Appearance ?? (m_Appearance = new Appearance()); } set { m_Appearance = value; } }
        public override string ToString() { return DisplayText ?? (DataValue != null ? DataValue.ToString() : string.Empty); }
    }

    public class ValueListItemsCollection : System.Collections.ObjectModel.Collection<ValueListItem>
    {
        /// <summary>Raised when items are added or removed, so that a control shows them again.</summary>
        internal event System.EventHandler Changed;
        protected override void InsertItem(int index, ValueListItem item) { base.InsertItem(index, item); Changed?.Invoke(this, System.EventArgs.Empty); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Changed?.Invoke(this, System.EventArgs.Empty); }
        protected override void ClearItems() { base.ClearItems(); Changed?.Invoke(this, System.EventArgs.Empty); }
        public void AddRange(ValueListItem[] items) { foreach (ValueListItem item in items) base.Add(item); }
        public ValueListItem Add(object dataValue, string displayText)
        {
            var item = new ValueListItem(dataValue, displayText);
            base.Add(item);
            return item;
        }
        public ValueListItem Add(object dataValue)
        {
            if (dataValue is ValueListItem item) { base.Add(item); return item; }
            return Add(dataValue, dataValue != null ? dataValue.ToString() : null);
        }
        internal ValueListItem ValueListItemFromValue(object dataValue) { return this.FirstOrDefault(i => Equals(i.DataValue, dataValue)); }
    }

    public class ValueList : Shared.KeyedSubObjectBase, IValueList
    {
        readonly ValueListItemsCollection m_Items = new ValueListItemsCollection();
        public ValueList() { }
        public ValueList(string key) { Key = key; }
        public ValueListItemsCollection ValueListItems { get { return m_Items; } }
        public ValueListDisplayStyle DisplayStyle { get; set; }
        public string GetText(object dataValue)
        {
            ValueListItem item = m_Items.ValueListItemFromValue(dataValue);
            return item != null ? item.ToString() : null;
        }
    }

    public class ValueListsCollection : List<ValueList>
    {
        public ValueList this[string key] { get { return this.FirstOrDefault(v => v.Key == key); } }
        public ValueList Add(string key)
        {
            var list = new ValueList(key);
            Add(list);
            return list;
        }
        public int IndexOf(string key) { return FindIndex(v => v.Key == key); }
    }
}
