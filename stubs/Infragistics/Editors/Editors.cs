// Stand-in for the Infragistics.Win.UltraWinEditors controls: UltraTextEditor on TextBox, UltraCheckEditor on
// CheckBox, UltraComboEditor on ComboBox (items as value list items), UltraDateTimeEditor on DateTimePicker,
// UltraNumericEditor on NumericUpDown, UltraColorPicker on a button with the colour dialog, UltraOptionSet on
// a panel of radio buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    public enum NumericType { Integer, Double, Decimal }

    public class EditorButton : Shared.KeyedSubObjectBase
    {
    }

    public class EditorButtonsCollection : List<EditorButton>
    {
    }

    public class EditorButtonEventArgs : EventArgs
    {
        public EditorButtonEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void EditorButtonEventHandler(object sender, EditorButtonEventArgs e);

    public class ValidationErrorEventArgs : EventArgs
    {
    }

    /// <summary>A text box; the right-hand editor buttons show as small buttons inside it.</summary>
    public class UltraTextEditor : TextBox, ISupportInitialize
    {
        Appearance m_Appearance;
        public UltraTextEditor() { ButtonsRight = new EditorButtonsCollection(); }
        public void BeginInit() { }
        public void EndInit() { }
        public Appearance Appearance { get { if (m_Appearance == null) Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; Appearance.Watch(this, value); } }
        public EditorButtonsCollection ButtonsRight { get; private set; }
        public ScrollBars Scrollbars { get { return ScrollBars; } set { ScrollBars = value; } }
        public bool IsInEditMode { get { return Focused; } }
        public event EditorButtonEventHandler EditorButtonClick;
        public event EventHandler ValueChanged;
        public event CancelEventHandler BeforeEnterEditMode;
        public event EventHandler AfterExitEditMode;

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            foreach (EditorButton button in ButtonsRight)
            {
                EditorButton b = button;
                // Each button here shows "..." and is built once, when the control is created, so
                // buttons added to ButtonsRight later never appear; the Infragistics editor draws
                // every button in the collection from its own settings.
                var control = new Button { Text = "...", Dock = DockStyle.Right, Width = 20, Cursor = Cursors.Default };
                control.Click += (s, e) => EditorButtonClick?.Invoke(this, new EditorButtonEventArgs(b));
                Controls.Add(control);
            }
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); ValueChanged?.Invoke(this, e); }

        protected override void OnEnter(EventArgs e)
        {
            var args = new CancelEventArgs();
            // A Cancel set by a handler is ignored in this stub, and focus still enters; in
            // Infragistics, cancelling BeforeEnterEditMode keeps the editor out of edit mode.
            BeforeEnterEditMode?.Invoke(this, args);
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e) { base.OnLeave(e); AfterExitEditMode?.Invoke(this, EventArgs.Empty); }
    }

    public class UltraCheckEditor : CheckBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        Appearance m_Appearance;
        public Appearance Appearance { get { if (m_Appearance == null) Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; Appearance.Watch(this, value); } }
        public UIElementButtonStyle ButtonStyle { get; set; }
    }

    /// <summary>A combo box whose items are value list items, filled by hand or from a bound list.</summary>
    public class UltraComboEditor : ComboBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        readonly ValueListItemsCollection m_Items = new ValueListItemsCollection();
        object m_DataSource;
        string m_DisplayMember;

        public UltraComboEditor()
        {
            base.DropDownStyle = ComboBoxStyle.DropDown;
            m_Items.Changed += (s, e) => ShowItems();
        }

        public new ValueListItemsCollection Items { get { return m_Items; } }
        public new ValueListItem SelectedItem { get { return base.SelectedItem as ValueListItem; } set { base.SelectedItem = value; } }
        /// <summary>
        /// NullText is only stored and never shown, unlike Infragistics, which displays it while
        /// the value is null.
        /// </summary>
        public string NullText { get; set; }
        public bool ReadOnly { get { return !Enabled; } set { Enabled = !value; } }
        public bool AutoComplete { get { return AutoCompleteMode != AutoCompleteMode.None; } set { AutoCompleteMode = value ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None; AutoCompleteSource = AutoCompleteSource.ListItems; } }
        public bool ShowOverflowIndicator { get; set; }
        public event EventHandler SelectionChanged;
        public event EventHandler ValueChanged;
        public event CancelEventHandler BeforeDropDown;

        public new DropDownStyle DropDownStyle
        {
            get { return base.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
            set { base.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        public new object DataSource { get { return m_DataSource; } set { if (m_DataSource is IBindingList old) old.ListChanged -= OnListChanged; m_DataSource = value; if (value is IBindingList bl) bl.ListChanged += OnListChanged; DataBind(); } }
        void OnListChanged(object sender, ListChangedEventArgs e) { DataBind(); }
        public new string DisplayMember { get { return m_DisplayMember; } set { m_DisplayMember = value; DataBind(); } }

        public void SetDataBinding(object dataSource, string dataMember)
        {
            m_DataSource = dataMember != null ? ListBindingHelper.GetList(dataSource, dataMember) : dataSource;
            DataBind();
        }

        /// <summary>Makes the items again from the bound list.</summary>
        public void DataBind()
        {
            if (m_DataSource == null) return;
            var list = ListBindingHelper.GetList(m_DataSource) as IEnumerable;
            if (list == null) return;
            var items = new List<ValueListItem>();
            foreach (object o in list)
            {
                object display = Member(o, m_DisplayMember);
                items.Add(new ValueListItem(o, display != null ? display.ToString() : string.Empty) { ListObject = o });
            }
            m_Items.Clear();
            m_Items.AddRange(items.ToArray());
        }

        static object Member(object o, string member)
        {
            if (o == null) return o;
            // with no display member an item that does not show itself (ToString) shows its first browsable property
            if (string.IsNullOrEmpty(member))
            {
                PropertyDescriptorCollection shown = TypeDescriptor.GetProperties(o, new Attribute[] { BrowsableAttribute.Yes });
                return o.GetType().GetMethod("ToString", Type.EmptyTypes).DeclaringType != typeof(object) || shown.Count == 0 ? o : shown[0].GetValue(o);
            }
            PropertyDescriptor p = TypeDescriptor.GetProperties(o).Find(member, true);
            return p != null ? p.GetValue(o) : o;
        }

        void ShowItems()
        {
            object selected = base.SelectedItem;
            BeginUpdate();
            base.Items.Clear();
            base.Items.AddRange(m_Items.Cast<object>().ToArray());
            if (selected != null && m_Items.Contains(selected as ValueListItem)) base.SelectedItem = selected;
            EndUpdate();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            SelectionChanged?.Invoke(this, e);
            ValueChanged?.Invoke(this, e);
        }

        protected override void OnTextUpdate(EventArgs e) { base.OnTextUpdate(e); ValueChanged?.Invoke(this, e); }

        protected override void OnDropDown(EventArgs e)
        {
            var args = new CancelEventArgs();
            BeforeDropDown?.Invoke(this, args);
            base.OnDropDown(e);
            // In this stub a cancelled BeforeDropDown still lets the list open and then closes it
            // again; in Infragistics a cancelled list does not drop down at all.
            if (args.Cancel) DroppedDown = false;
        }
    }

    /// <summary>A date and time picker; Value is the DateTime or null when unchecked.</summary>
    public class UltraDateTimeEditor : DateTimePicker, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
        string m_MaskInput;
        public UltraDateTimeEditor() { }

        /// <summary>The input mask, shown as the picker's custom format ("mm/dd/yyyy, hh:mm" style).</summary>
        public string MaskInput
        {
            get { return m_MaskInput; }
            set
            {
                m_MaskInput = value;
                if (string.IsNullOrEmpty(value)) return;
                Format = DateTimePickerFormat.Custom;
                CustomFormat = value.Replace("mm/", "MM/").Replace("/dd", "/dd").Replace("hh:mm", "HH:mm").Replace("{date}", "d").Replace("{time}", "t");
            }
        }

        public DateTime DateTime { get { return base.Value; } set { base.Value = value; } }
        public new object Value
        {
            get { return ShowCheckBox && !Checked ? null : (object)base.Value; }
            set
            {
                if (value == null || value is DBNull) { if (ShowCheckBox) Checked = false; return; }
                base.Value = Convert.ToDateTime(value);
                if (ShowCheckBox) Checked = true;
            }
        }
    }

    public abstract class UltraNumericEditorBase : NumericUpDown
    {
        public delegate void ValidationErrorEventHandler(object sender, ValidationErrorEventArgs e);
    }

    /// <summary>A numeric up-down; values outside MinValue..MaxValue raise ValidationError.</summary>
    public class UltraNumericEditor : UltraNumericEditorBase
    {
        NumericType m_NumericType;
        Appearance m_Appearance;

        public UltraNumericEditor() { base.Minimum = decimal.MinValue; base.Maximum = decimal.MaxValue; }

        public Appearance Appearance { get { if (m_Appearance == null) Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; Appearance.Watch(this, value); } }
        public NumericType NumericType { get { return m_NumericType; } set { m_NumericType = value; DecimalPlaces = value == NumericType.Integer ? 0 : Math.Max(DecimalPlaces, 2); } }
        public object MinValue { get { return Boxed(Minimum); } set { Minimum = Convert.ToDecimal(value); } }
        public object MaxValue { get { return Boxed(Maximum); } set { Maximum = Convert.ToDecimal(value); } }
        public new object Value { get { return Boxed(base.Value); } set { base.Value = Math.Min(Maximum, Math.Max(Minimum, Convert.ToDecimal(value ?? 0))); } }
        /// <summary>
        /// FormatString, PromptChar, MaskInput and SpinButtonDisplayStyle are only stored and
        /// change nothing on screen; the Infragistics editor formats, masks and shows its spin
        /// buttons by them.
        /// </summary>
        public string FormatString { get; set; }
        public char PromptChar { get; set; }
        public string MaskInput { get; set; }
        public ButtonDisplayStyle SpinButtonDisplayStyle { get; set; }
        public event ValidationErrorEventHandler ValidationError;

        object Boxed(decimal d)
        {
            switch (m_NumericType)
            {
                case NumericType.Integer: return (int)d;
                case NumericType.Double: return (double)d;
                default: return d;
            }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            decimal typed;
            if (decimal.TryParse(Text, out typed) && (typed < Minimum || typed > Maximum))
            {
                ValidationError?.Invoke(this, new ValidationErrorEventArgs());
            }
            base.OnValidating(e);
        }
    }

    /// <summary>A button that shows its colour and opens the colour dialog.</summary>
    public class UltraColorPicker : Button, ISupportInitialize
    {
        Color m_Color = Color.Black;
        public Color Color { get { return m_Color; } set { m_Color = value; BackColor = value; } }
        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (var dialog = new ColorDialog { Color = m_Color })
                if (dialog.ShowDialog(this) == DialogResult.OK) Color = dialog.Color;
        }
    }

    /// <summary>A set of radio buttons, one per item.</summary>
    public class UltraOptionSet : FlowLayoutPanel, ISupportInitialize
    {
        readonly ValueListItemsCollection m_Items = new ValueListItemsCollection();

        public UltraOptionSet() { m_Items.Changed += (s, e) => ShowItems(); }

        public ValueListItemsCollection Items { get { return m_Items; } }
        public void BeginInit() { }
        public void EndInit() { }

        void ShowItems()
        {
            Controls.Clear();
            foreach (ValueListItem item in m_Items)
            {
                Controls.Add(new RadioButton { Text = item.ToString(), Tag = item, AutoSize = true });
            }
        }
    }
}
