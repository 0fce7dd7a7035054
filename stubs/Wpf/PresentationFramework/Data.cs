// Stand-in for WPF's data binding (PresentationFramework, System.Windows.Data): a plain stand-in. A binding is kept
// on the element it is set on; only a binding of DataContext is read (its property path on the inherited context).
using System.Collections;
using System.Collections.ObjectModel;

namespace System.Windows
{
    public class PropertyPath
    {
        public PropertyPath(string path)
        {
            Path = path;
        }

        public string Path { get; set; }
    }
}

namespace System.Windows.Data
{
    public enum UpdateSourceTrigger
    {
        Default,
        PropertyChanged,
        LostFocus,
        Explicit
    }

    public abstract class BindingBase
    {
        public string StringFormat { get; set; }
    }

    public class Binding : BindingBase
    {
        public Binding()
        {
        }

        public Binding(string path)
        {
            Path = new PropertyPath(path);
        }

        public PropertyPath Path { get; set; }
        public UpdateSourceTrigger UpdateSourceTrigger { get; set; }
    }

    public class MultiBinding : BindingBase
    {
        private readonly Collection<BindingBase> m_bindings = new Collection<BindingBase>();

        public Collection<BindingBase> Bindings
        {
            get { return m_bindings; }
        }
    }

    /// <summary>
    /// A binding set on a property of an element
    /// </summary>
    public class BindingExpressionBase
    {
        internal BindingExpressionBase(DependencyObject target, DependencyProperty targetProperty, BindingBase binding)
        {
            Target = target;
            TargetProperty = targetProperty;
            ParentBindingBase = binding;
        }

        public DependencyObject Target { get; private set; }
        public DependencyProperty TargetProperty { get; private set; }
        public BindingBase ParentBindingBase { get; private set; }

        /// <summary>
        /// The value of a plain binding's path (properties joined by dots) on source; null where it breaks
        /// </summary>
        internal object Read(object source)
        {
            var binding = ParentBindingBase as Binding;
            if (binding == null)
                return null;
            if (binding.Path == null || string.IsNullOrEmpty(binding.Path.Path) || binding.Path.Path == ".")
                return source;
            foreach (string name in binding.Path.Path.Split('.'))
            {
                var property = source == null ? null : source.GetType().GetProperty(name);
                source = property == null ? null : property.GetValue(source, null);
            }
            return source;
        }
    }

    /// <summary>
    /// A view over a collection
    /// </summary>
    public class CollectionView : IEnumerable
    {
        public CollectionView(IList list)
        {
            List = list;
        }

        protected IList List { get; private set; }

        public virtual int Count
        {
            get { return List.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return List.GetEnumerator();
        }
    }
}
