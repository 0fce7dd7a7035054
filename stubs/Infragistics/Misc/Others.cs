// Stand-in for the smaller Infragistics.Win controls: UltraProgressBar (and its grid cell editor) on
// ProgressBar, UltraListBar on a panel of group headers and item buttons, UltraCalendarCombo on
// DateTimePicker, UltraActivityIndicator on a marquee ProgressBar, and the masked edit modes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
    public enum ProgressBarStyle { Default, Continuous, Segmented, SegmentedPartial }

    public class UltraProgressBar : ProgressBar
    {
        Appearance m_Appearance, m_FillAppearance;

        public new int Value { get { return base.Value; } set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); ValueChanged?.Invoke(this, EventArgs.Empty); } }
        public new ProgressBarStyle Style { get; set; }
        public Appearance Appearance { get { if (m_Appearance == null) Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; Appearance.Watch(this, value); } }
        public Appearance FillAppearance { get { return m_FillAppearance ?? (m_FillAppearance = new Appearance()); } set { m_FillAppearance = value; } }
        public UIElementBorderStyle BorderStyle { get; set; }
        public DefaultableBoolean UseOsThemes { get; set; }
        public DefaultableBoolean UseFlatMode { get; set; }
        public bool TextVisible { get; set; }
        public event EventHandler ValueChanged;
    }

    /// <summary>A progress bar drawn in grid cells: the cell's value against 0..Maximum.</summary>
    public class ProgressBarEditor : EmbeddableEditorBase
    {
        public int Maximum { get; set; } = 100;
        public ProgressBarStyle Style { get; set; }
        public Appearance FillAppearance { get; set; } = new Appearance();
    }
}

namespace Infragistics.Win.UltraWinListBar
{
    public class Item : Shared.KeyedSubObjectBase
    {
        public int LargeImageIndex { get; set; } = -1;
        public string Text { get; set; }
    }

    public class ItemsCollection : List<Item>
    {
    }

    public class Group : Shared.KeyedSubObjectBase
    {
        public Group() { }
        public Group(bool selected) { }
        public string Text { get; set; }
        public ItemsCollection Items { get; } = new ItemsCollection();
    }

    public class GroupsCollection : List<Group>
    {
    }

    public class ItemEventArgs : EventArgs
    {
        public ItemEventArgs(Item item) { Item = item; }
        public Item Item { get; private set; }
    }

    public delegate void ItemEventHandler(object sender, ItemEventArgs e);

    /// <summary>Each group as a header with its items as buttons under it; clicking an item raises ItemSelected.</summary>
    public class UltraListBar : FlowLayoutPanel, ISupportInitialize
    {
        Appearance m_Appearance;

        public UltraListBar() { FlowDirection = FlowDirection.TopDown; WrapContents = false; AutoScroll = true; }

        public GroupsCollection Groups { get; } = new GroupsCollection();
        public ImageList LargeImageList { get; set; }
        public ImageList SmallImageList { get; set; }
        public Appearance Appearance { get { if (m_Appearance == null) Appearance = new Appearance(); return m_Appearance; } set { m_Appearance = value; Appearance.Watch(this, value); } }
        public Appearance HeaderAppearance { get; set; }
        public bool ShowContextMenus { get; set; }
        public event ItemEventHandler ItemSelected;

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SuspendLayout();
            Controls.Clear();
            int width = ClientSize.Width - SystemInformation.VerticalScrollBarWidth - 6;
            foreach (Group group in Groups)
            {
                Controls.Add(new Label { Text = group.Text, Width = width, BorderStyle = BorderStyle.FixedSingle, TextAlign = ContentAlignment.MiddleCenter });
                foreach (Item item in group.Items)
                {
                    Item it = item;
                    ImageList images = LargeImageList ?? SmallImageList;
                    var button = new Button { Text = it.Text, Width = width, Height = 56, FlatStyle = FlatStyle.Flat, TextImageRelation = TextImageRelation.ImageAboveText };
                    if (images != null && it.LargeImageIndex >= 0 && it.LargeImageIndex < images.Images.Count) button.Image = images.Images[it.LargeImageIndex];
                    button.Click += (s, e) => ItemSelected?.Invoke(this, new ItemEventArgs(it));
                    Controls.Add(button);
                }
            }
            ResumeLayout();
        }
    }
}

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
    public class DateButton
    {
    }
}

namespace Infragistics.Win.UltraWinSchedule
{
    public class UltraCalendarCombo : DateTimePicker, ISupportInitialize
    {
        public List<CalendarCombo.DateButton> DateButtons { get; } = new List<CalendarCombo.DateButton>();
        public int NonAutoSizeHeight { get; set; }
        /// <summary>A date outside the picker's range (DateTime.MinValue: no date), kept until the user picks one.</summary>
        DateTime? m_outside;
        public new object Value
        {
            get { return ShowCheckBox && !Checked ? null : (object)(m_outside ?? base.Value); }
            set
            {
                m_outside = null;
                if (value == null || value is DBNull) { if (ShowCheckBox) Checked = false; return; }
                DateTime date = Convert.ToDateTime(value);
                if (date < MinDate || date > MaxDate) m_outside = date; else base.Value = date;
            }
        }
        protected override void OnValueChanged(EventArgs eventargs) { m_outside = null; base.OnValueChanged(eventargs); }
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace Infragistics.Win.UltraActivityIndicator
{
    /// <summary>A busy indicator: a marquee bar that moves while AnimationEnabled.</summary>
    public class UltraActivityIndicator : ProgressBar
    {
        public UltraActivityIndicator() { Style = System.Windows.Forms.ProgressBarStyle.Marquee; MarqueeAnimationSpeed = 0; }
        public bool AnimationEnabled { get { return MarqueeAnimationSpeed > 0; } set { MarqueeAnimationSpeed = value ? 30 : 0; } }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth, IncludeLiteralsWithPadding }
}
