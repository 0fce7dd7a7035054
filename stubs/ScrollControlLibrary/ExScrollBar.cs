// Stand-in for ScrollControlLibrary.ExScrollBar, an image-drawn slider, on the Windows Forms
// TrackBar (0..100): the value, the Scroll event and the mouse events come from the TrackBar;
// the image and layout settings are kept only.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ScrollControlLibrary
{
    public enum ButtonsFunctions { None, Step, Page }

    public enum ScrollBarStyle { Normal, TextBorderLeft, TextBorderRight }

    public enum SizeStyles { Normal, Stretch }

    public enum TickLocations { None, TopLeft, BottomRight, Both }

    public class ExScrollBar : TrackBar
    {
        // the parts of the image-drawn bar, here the slider itself
        public Control panelScrollBase;
        public Control panelStick;

        public ExScrollBar()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Minimum = 0;
            Maximum = 100;
            panelScrollBase = this;
            panelStick = this;
        }

        public Image BaseBackgroundImage { get; set; }
        public Image ScrollerImage { get; set; }
        public bool ButtonsBreak { get; set; }
        public ButtonsFunctions ButtonsFunction { get; set; }
        public int ButtonsHeight { get; set; }
        public int ButtonsWidth { get; set; }
        public InterpolationMode Interpolation { get; set; }
        public ScrollBarStyle ScrollBarStyle { get; set; }
        public SizeStyles SizeStyle { get; set; }
        public int StickHeight { get; set; }
        public int StickWidth { get; set; }
        public int TickDistance { get; set; }
        public TickLocations TickLocation { get; set; }
    }
}
