using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

// The search line of the karaoke view (TranscribeResultView.xaml). The shared library that has it is WPF and
// OperatorUI is the only part that shows it, so it is built here, in the namespace the view names.
namespace NetUtils.Wpf.Controls.Searcher
{
    /// <summary>
    /// The search line: the text, "current of found" and the back / forward moves over SearcherViewModel
    /// (the Searcher property of the view model the line stands in)
    /// </summary>
    public class SearcherView : UserControl
    {
        private readonly TextBox m_text = new TextBox { MinWidth = 120 };

        public SearcherView()
        {
            var panel = new DockPanel();
            panel.SetBinding(FrameworkElement.DataContextProperty, new Binding("Searcher"));
            m_text.SetBinding(TextBox.TextProperty, new Binding("Text") { UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });

            var current = new TextBlock { Margin = new Thickness(4, 0, 4, 0), VerticalAlignment = VerticalAlignment.Center };
            var position = new MultiBinding { StringFormat = "{0}/{1}" };
            position.Bindings.Add(new Binding("Current"));
            position.Bindings.Add(new Binding("Count"));
            current.SetBinding(TextBlock.TextProperty, position);

            var back = new Button { Content = "<", MinWidth = 24 };
            back.Click += (sender, args) => Model.OnBack();
            var next = new Button { Content = ">", MinWidth = 24 };
            next.Click += (sender, args) => Model.OnNext();

            DockPanel.SetDock(next, Dock.Right);
            DockPanel.SetDock(back, Dock.Right);
            DockPanel.SetDock(current, Dock.Right);
            panel.Children.Add(next);
            panel.Children.Add(back);
            panel.Children.Add(current);
            panel.Children.Add(m_text);
            Content = panel;
        }

        private SearcherViewModel Model
        {
            get { return (SearcherViewModel)((FrameworkElement)Content).DataContext; }
        }

        public void SearchTextFocus()
        {
            m_text.Focus();
            m_text.SelectAll();
        }
    }
}
