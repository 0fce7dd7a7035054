// Stand-in for WPF's keyboard and mouse input (PresentationCore, System.Windows.Input): a plain stand-in, no input
// device. The event arguments carry what a handler reads; no key is ever held down.
namespace System.Windows.Input
{
    public class KeyEventArgs : RoutedEventArgs
    {
        public KeyEventArgs(Key key)
        {
            Key = key;
        }

        public Key Key { get; private set; }
    }

    public class MouseEventArgs : RoutedEventArgs
    {
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
    }

    public class MouseWheelEventArgs : MouseEventArgs
    {
        public MouseWheelEventArgs(int delta)
        {
            Delta = delta;
        }

        public int Delta { get; private set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
    public delegate void MouseEventHandler(object sender, MouseEventArgs e);
    public delegate void MouseButtonEventHandler(object sender, MouseButtonEventArgs e);
    public delegate void MouseWheelEventHandler(object sender, MouseWheelEventArgs e);

    public static class Keyboard
    {
        public static UIElement FocusedElement { get; internal set; }

        public static bool IsKeyDown(Key key)
        {
            return false;
        }
    }
}
