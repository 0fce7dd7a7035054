// Stand-in for WPF's XamlReader (PresentationFramework, System.Windows.Markup): a plain stand-in that reads loose
// XAML into the element tree. An element names a type of the presentation namespace (this stand-in) or of a
// clr-namespace; x:Name enters the root's name scope (FindName); an attribute sets the property through its type's
// converter, Owner.Property calls the owner's static SetProperty (attached); child elements go into the type's content
// property (Content, Children, Items) and Owner.Property elements into that property.
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace System.Windows.Markup
{
    public class XamlParseException : SystemException
    {
        public XamlParseException(string message) : base(message)
        {
        }
    }

    public class XamlReader
    {
        private const string Presentation = "http://schemas.microsoft.com/winfx/2006/xaml/presentation";
        private static readonly XName XamlName = XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml");

        public static object Parse(string xamlText)
        {
            var names = new Dictionary<string, object>();
            object root = Create(XElement.Parse(xamlText), names);
            var element = root as FrameworkElement;
            if (element != null)
                element.m_nameScope = names;
            return root;
        }

        private static object Create(XElement element, Dictionary<string, object> names)
        {
            Type type = TypeOf(element.Name);
            object instance = Activator.CreateInstance(type);
            foreach (var attribute in element.Attributes().Where(a => !a.IsNamespaceDeclaration))
            {
                string local = attribute.Name.LocalName;
                if (attribute.Name == XamlName || attribute.Name == "Name")
                {
                    // A repeated name throws ArgumentException from the dictionary here, where WPF
                    // reports it as a XamlParseException.
                    names.Add(attribute.Value, instance);
                    var name = type.GetProperty("Name");
                    if (name != null)
                        name.SetValue(instance, attribute.Value, null);
                }
                else if (local.Contains("."))
                {
                    XNamespace ns = attribute.Name.Namespace == XNamespace.None ? element.GetDefaultNamespace() : attribute.Name.Namespace;
                    Type owner = TypeOf(ns + local.Substring(0, local.IndexOf('.')));
                    MethodInfo setter = owner.GetMethod("Set" + local.Substring(local.IndexOf('.') + 1), BindingFlags.Public | BindingFlags.Static);
                    if (setter == null)
                        throw new XamlParseException("No attached property " + local);
                    setter.Invoke(null, new[] { instance, Convert(attribute.Value, setter.GetParameters()[1].ParameterType) });
                }
                else
                {
                    // Other attributes of the XAML namespace, such as x:Key, land here and fail
                    // unless the type has a property of that name; WPF accepts them.
                    PropertyInfo property = type.GetProperty(local);
                    if (property == null || !property.CanWrite)
                        throw new XamlParseException("No property " + local + " on " + type.Name);
                    property.SetValue(instance, Convert(attribute.Value, property.PropertyType), null);
                }
            }
            foreach (var child in element.Elements())
            {
                string local = child.Name.LocalName;
                if (local.Contains("."))
                    Fill(instance, type.GetProperty(local.Substring(local.IndexOf('.') + 1)), child.Elements().Select(e => Create(e, names)).ToList());
                else
                    Fill(instance, ContentProperty(type), new[] { Create(child, names) });
            }
            if (!element.HasElements && element.Value.Trim().Length > 0)
                Fill(instance, ContentProperty(type), new object[] { element.Value.Trim() });
            return instance;
        }

        /// <summary>
        /// A read-only property is a collection the values are added to; another takes the value
        /// </summary>
        private static void Fill(object instance, PropertyInfo property, IList<object> values)
        {
            if (property == null)
                throw new XamlParseException("No property for the content of " + instance.GetType().Name);
            if (property.CanWrite)
            {
                property.SetValue(instance, values.Single(), null);
                return;
            }
            object collection = property.GetValue(instance, null);
            MethodInfo add = collection.GetType().GetMethod("Add");
            foreach (object value in values)
                add.Invoke(collection, new[] { value });
        }

        private static PropertyInfo ContentProperty(Type type)
        {
            var content = (ContentPropertyAttribute)type.GetCustomAttributes(typeof(ContentPropertyAttribute), true).FirstOrDefault();
            return content == null ? null : type.GetProperty(content.Name);
        }

        private static object Convert(string value, Type type)
        {
            // No markup extensions: a value such as {Binding ...} or {StaticResource ...} reaches
            // the converter as plain text, where WPF evaluates it.
            if (type == typeof(string) || type == typeof(object))
                return value;
            return TypeDescriptor.GetConverter(type).ConvertFromInvariantString(value);
        }

        /// <summary>
        /// The presentation namespace is this stand-in's; clr-namespace:N;assembly=A a namespace of a loaded assembly
        /// </summary>
        private static Type TypeOf(XName name)
        {
            Type type = null;
            string ns = name.NamespaceName;
            if (ns == Presentation)
                type = typeof(XamlReader).Assembly.GetExportedTypes().Concat(typeof(UIElement).Assembly.GetExportedTypes())
                    .FirstOrDefault(t => t.Name == name.LocalName);
            else if (ns.StartsWith("clr-namespace:"))
            {
                string[] parts = ns.Substring("clr-namespace:".Length).Split(';');
                string fullName = parts[0] + "." + name.LocalName;
                var assemblies = AppDomain.CurrentDomain.GetAssemblies();
                if (parts.Length > 1)
                {
                    string assemblyName = parts[1].Substring(parts[1].IndexOf('=') + 1);
                    assemblies = new[] { assemblies.FirstOrDefault(a => a.GetName().Name == assemblyName) ?? Assembly.Load(assemblyName) };
                }
                type = assemblies.Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
            }
            if (type == null)
                throw new XamlParseException("Unknown type " + name);
            return type;
        }
    }
}
