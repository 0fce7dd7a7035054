// Stand-in for WPF's UIElement and routed event arguments (PresentationCore): a plain stand-in, no rendering. The
// element keeps its values and exposes the input events as plain CLR events (no input device raises them here).
using System.Windows.Input;

namespace System.Windows
{
    public class RoutedEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class UIElement : DependencyObject
    {
        public event KeyEventHandler PreviewKeyDown;
        public event MouseButtonEventHandler PreviewMouseDown;
        public event MouseButtonEventHandler PreviewMouseUp;
        public event MouseEventHandler MouseLeave;
        public event MouseWheelEventHandler PreviewMouseWheel;

        /// <summary>
        /// Takes the keyboard focus (there is one focused element in the process)
        /// </summary>
        public bool Focus()
        {
            Keyboard.FocusedElement = this;
            return true;
        }
    }
}
