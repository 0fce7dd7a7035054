// Stand-in for WPF's controls and panels (PresentationFramework, System.Windows.Controls): a plain stand-in, no
// layout or rendering. Controls keep their content, children, items, selection and text, and raise their events as
// WPF does when the code changes them (a selection, a click); nothing on a screen raises them here.
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Markup;

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
    }

    [ContentProperty("Content")]
    public class ContentControl : Control
    {
        private object m_content;

        public object Content
        {
            get { return m_content; }
            set
            {
                Adopt(m_content, false);
                m_content = value;
                Adopt(m_content, true);
            }
        }
    }

    public class UserControl : ContentControl
    {
    }

    public class Label : ContentControl
    {
    }

    public class Button : ButtonBase
    {
    }

    public class TextBox : TextBoxBase
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(TextBox));

        /// <summary>
        /// A plain auto-property here, so Text and SetValue(TextProperty) keep separate values; in
        /// WPF the Text property reads and writes TextProperty.
        /// </summary>
        public string Text { get; set; }
    }

    [ContentProperty("Text")]
    public class TextBlock : FrameworkElement
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(TextBlock));

        /// <summary>
        /// As in TextBox, Text and TextProperty are not linked here.
        /// </summary>
        public string Text { get; set; }
    }

    public class ScrollViewer : ContentControl
    {
        /// <summary>
        /// No layout measures the content, so the offset is kept as asked, only not above the top
        /// </summary>
        public double VerticalOffset { get; private set; }

        public void ScrollToVerticalOffset(double offset)
        {
            VerticalOffset = Math.Max(0, offset);
        }
    }

    #region Panels

    [ContentProperty("Children")]
    public class Panel : FrameworkElement
    {
        private readonly UIElementCollection m_children;

        public Panel()
        {
            m_children = new UIElementCollection(this, this);
        }

        public UIElementCollection Children
        {
            get { return m_children; }
        }
    }

    public class UIElementCollection : IEnumerable
    {
        private readonly List<UIElement> m_elements = new List<UIElement>();
        private readonly FrameworkElement m_logicalParent;

        /// <summary>
        /// The visual parent is ignored here; WPF makes the added elements visual children of it.
        /// </summary>
        public UIElementCollection(UIElement visualParent, FrameworkElement logicalParent)
        {
            m_logicalParent = logicalParent;
        }

        public int Count
        {
            get { return m_elements.Count; }
        }

        public UIElement this[int index]
        {
            get { return m_elements[index]; }
        }

        public int Add(UIElement element)
        {
            m_elements.Add(element);
            m_logicalParent.Adopt(element, true);
            return m_elements.Count - 1;
        }

        public IEnumerator GetEnumerator()
        {
            return m_elements.GetEnumerator();
        }
    }

    public enum Dock
    {
        Left,
        Top,
        Right,
        Bottom
    }

    public class DockPanel : Panel
    {
        public static readonly DependencyProperty DockProperty =
            DependencyProperty.RegisterAttached("Dock", typeof(Dock), typeof(DockPanel), new PropertyMetadata(Dock.Left));

        public static void SetDock(UIElement element, Dock dock)
        {
            element.SetValue(DockProperty, dock);
        }

        public static Dock GetDock(UIElement element)
        {
            return (Dock)element.GetValue(DockProperty);
        }
    }

    public enum Orientation
    {
        Horizontal,
        Vertical
    }

    public class StackPanel : Panel
    {
        /// <summary>
        /// Defaults to Horizontal here, the first enum value; WPF's StackPanel defaults to
        /// Vertical.
        /// </summary>
        public Orientation Orientation { get; set; }
    }

    public class Grid : Panel
    {
        public static readonly DependencyProperty RowProperty =
            DependencyProperty.RegisterAttached("Row", typeof(int), typeof(Grid), new PropertyMetadata(0));

        private readonly RowDefinitionCollection m_rowDefinitions = new RowDefinitionCollection();

        public RowDefinitionCollection RowDefinitions
        {
            get { return m_rowDefinitions; }
        }

        public static void SetRow(UIElement element, int value)
        {
            element.SetValue(RowProperty, value);
        }

        public static int GetRow(UIElement element)
        {
            return (int)element.GetValue(RowProperty);
        }
    }

    public class RowDefinition
    {
        public RowDefinition()
        {
            Height = new GridLength(1, GridUnitType.Star);
        }

        public GridLength Height { get; set; }
    }

    public class RowDefinitionCollection : Collection<RowDefinition>
    {
    }

    #endregion

    #region Lists

    [ContentProperty("Items")]
    public class ItemsControl : Control
    {
        private readonly ItemCollection m_items = new ItemCollection();

        public ItemCollection Items
        {
            get { return m_items; }
        }
    }

    public sealed class ItemCollection : CollectionView
    {
        internal ItemCollection() : base(new ArrayList())
        {
        }

        public object this[int index]
        {
            get { return List[index]; }
            set { List[index] = value; }
        }

        public int Add(object item)
        {
            return List.Add(item);
        }

        public void Clear()
        {
            List.Clear();
        }

        public int IndexOf(object item)
        {
            return List.IndexOf(item);
        }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems)
        {
            RemovedItems = removedItems;
            AddedItems = addedItems;
        }

        public IList RemovedItems { get; private set; }
        public IList AddedItems { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    public class ListBox : Selector
    {
        /// <summary>
        /// Nothing is shown, so nothing scrolls
        /// </summary>
        public void ScrollIntoView(object item)
        {
        }
    }

    #endregion
}

namespace System.Windows.Controls.Primitives
{
    public class ButtonBase : ContentControl
    {
        public event RoutedEventHandler Click;

        protected virtual void OnClick()
        {
            if (Click != null)
                Click(this, new RoutedEventArgs());
        }
    }

    public class TextBoxBase : Control
    {
        /// <summary>
        /// Nothing is shown, so there is no selection to show
        /// </summary>
        public void SelectAll()
        {
        }
    }

    /// <summary>
    /// The selected item of the items: setting either the index or the item raises SelectionChanged
    /// </summary>
    public class Selector : ItemsControl
    {
        private int m_selectedIndex = -1;

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get { return m_selectedIndex; }
            set
            {
                int index = value >= 0 && value < Items.Count ? value : -1;
                if (index == m_selectedIndex)
                    return;
                object removed = SelectedItem;
                m_selectedIndex = index;
                if (SelectionChanged != null)
                    SelectionChanged(this, new SelectionChangedEventArgs(removed == null ? new object[0] : new[] { removed },
                        index < 0 ? new object[0] : new[] { Items[index] }));
            }
        }

        public object SelectedItem
        {
            // Changing Items leaves the stored index as it is here, so the selection can point at
            // another item or at none; WPF updates or clears the selection when the items change.
            get { return m_selectedIndex >= 0 && m_selectedIndex < Items.Count ? Items[m_selectedIndex] : null; }
            set { SelectedIndex = Items.IndexOf(value); }
        }
    }
}
