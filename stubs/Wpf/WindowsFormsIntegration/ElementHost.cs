// Stand-in for WPF's ElementHost (WindowsFormsIntegration): a plain stand-in, no rendering. A Windows Forms control
// that keeps the WPF element it hosts; nothing of the element is drawn.
namespace System.Windows.Forms.Integration
{
    public class ElementHost : Control
    {
        public UIElement Child { get; set; }
    }
}
