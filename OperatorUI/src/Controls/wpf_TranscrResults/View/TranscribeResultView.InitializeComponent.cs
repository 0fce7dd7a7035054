using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml.Linq;
using NetUtils.Wpf.Controls.Searcher;

namespace OperatorUI.Controls.wpf_TranscrResults.View
{
    /// <summary>
    /// What the WPF build makes of TranscribeResultView.xaml, written by hand (no XAML compiler on this build
    /// machine): the markup (embedded) is loaded with XamlReader, the named elements are set into their fields and
    /// the event attributes are wired to the handlers of the code-behind.
    /// </summary>
    public partial class TranscribeResultView : UserControl
    {
        internal SearcherView Searcher;
        internal ListBox Sentences;
        internal Label LinkOn;
        internal Label LinkOff;

        private void InitializeComponent()
        {
            XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
            XDocument markup;
            using (Stream stream = GetType().Assembly.GetManifestResourceStream(GetType().FullName + ".xaml"))
                markup = XDocument.Load(stream);

            // Loose XAML may not name a class or handlers: take them out and keep the handlers to wire below.
            var root = markup.Root;
            root.Attribute(x + "Class").Remove();
            var handlers = new List<Tuple<string, string, string>>();
            int unnamed = 0;
            foreach (var element in root.DescendantsAndSelf())
            {
                foreach (var attribute in new List<XAttribute>(element.Attributes()))
                {
                    if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None || attribute.Name.LocalName.Contains("."))
                        continue;
                    string type = element.Name.LocalName;
                    if (element == root)
                        type = "UserControl";
                    var elementType = typeof(FrameworkElement).Assembly.GetType("System.Windows.Controls." + type) ?? typeof(SearcherView);
                    if (elementType.GetEvent(attribute.Name.LocalName) == null)
                        continue;
                    if (element != root && element.Attribute(x + "Name") == null)
                        element.SetAttributeValue(x + "Name", "unnamed" + unnamed++);
                    handlers.Add(Tuple.Create(element == root ? null : (string)element.Attribute(x + "Name"), attribute.Name.LocalName, attribute.Value));
                    attribute.Remove();
                }
            }
            // The search line is built into this assembly (the elements' names carry the namespace, so the text is changed).
            var loaded = (UserControl)XamlReader.Parse(markup.ToString().Replace("assembly=SLNetUtils", "assembly=" + typeof(SearcherView).Assembly.GetName().Name));
            Searcher = (SearcherView)loaded.FindName("Searcher");
            Sentences = (ListBox)loaded.FindName("Sentences");
            LinkOn = (Label)loaded.FindName("LinkOn");
            LinkOff = (Label)loaded.FindName("LinkOff");
            foreach (var handler in handlers)
            {
                object target = handler.Item1 == null ? this : loaded.FindName(handler.Item1);
                EventInfo ev = target.GetType().GetEvent(handler.Item2);
                ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, this, handler.Item3));
            }
            var content = loaded.Content;
            loaded.Content = null;
            Content = content;
        }
    }
}
