// Stand-in for WPF's FrameworkElement and its layout values (PresentationFramework): a plain stand-in, no layout or
// rendering. An element keeps its values, its logical parent, the names of the XAML it was read from and the
// bindings set on it; DataContext is inherited from the parent, and a binding of DataContext reads its path there.
using System.Collections.Generic;
using System.Windows.Data;

namespace System.Windows
{
    public class FrameworkElement : UIElement
    {
        public static readonly DependencyProperty DataContextProperty =
            DependencyProperty.Register("DataContext", typeof(object), typeof(FrameworkElement));

        private readonly Dictionary<DependencyProperty, BindingExpressionBase> m_bindings = new Dictionary<DependencyProperty, BindingExpressionBase>();
        private object m_dataContext;
        private bool m_dataContextSet;
        internal Dictionary<string, object> m_nameScope;

        public event RoutedEventHandler Unloaded;

        public string Name { get; set; }
        public double MinWidth { get; set; }
        public Thickness Margin { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }

        public DependencyObject Parent { get; private set; }

        public object DataContext
        {
            get
            {
                if (m_dataContextSet)
                    return m_dataContext;
                var parent = Parent as FrameworkElement;
                object inherited = parent == null ? null : parent.DataContext;
                BindingExpressionBase binding;
                if (m_bindings.TryGetValue(DataContextProperty, out binding))
                    return binding.Read(inherited);
                return inherited;
            }
            set
            {
                m_dataContext = value;
                m_dataContextSet = true;
            }
        }

        public BindingExpressionBase SetBinding(DependencyProperty dp, BindingBase binding)
        {
            var expression = new BindingExpressionBase(this, dp, binding);
            m_bindings[dp] = expression;
            return expression;
        }

        /// <summary>
        /// The element of that name in the nearest XAML name scope up the logical tree
        /// </summary>
        public object FindName(string name)
        {
            for (var element = this; element != null; element = element.Parent as FrameworkElement)
            {
                object found;
                if (element.m_nameScope != null)
                    return element.m_nameScope.TryGetValue(name, out found) ? found : null;
            }
            return null;
        }

        /// <summary>
        /// Makes this the logical parent of child (null: lets it go)
        /// </summary>
        internal void Adopt(object child, bool adopt)
        {
            var element = child as FrameworkElement;
            if (element != null)
                element.Parent = adopt ? this : null;
        }
    }

    public struct Thickness
    {
        public Thickness(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
    }

    public enum VerticalAlignment
    {
        Top,
        Center,
        Bottom,
        Stretch
    }

    public enum GridUnitType
    {
        Auto,
        Pixel,
        Star
    }

    /// <summary>
    /// A row or column size: Auto, pixels or a share of the rest ("*", "2*")
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(GridLengthConverter))]
    public struct GridLength
    {
        public GridLength(double value, GridUnitType type)
        {
            Value = value;
            GridUnitType = type;
        }

        public double Value { get; private set; }
        public GridUnitType GridUnitType { get; private set; }

        public static GridLength Auto
        {
            get { return new GridLength(1, GridUnitType.Auto); }
        }
    }

    public class GridLengthConverter : System.ComponentModel.TypeConverter
    {
        public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string);
        }

        public override object ConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            string text = ((string)value).Trim();
            if (string.Equals(text, "Auto", StringComparison.OrdinalIgnoreCase))
                return GridLength.Auto;
            if (text.EndsWith("*"))
                return new GridLength(text.Length == 1 ? 1 : double.Parse(text.TrimEnd('*'), System.Globalization.CultureInfo.InvariantCulture), GridUnitType.Star);
            return new GridLength(double.Parse(text, System.Globalization.CultureInfo.InvariantCulture), GridUnitType.Pixel);
        }
    }
}
