using System.Drawing;
using System.Windows.Forms;

namespace NetUtils
{
    /// <summary>
    /// Панель в цветах системной темы: фон окна и рамка цвета тени.
    /// </summary>
    public class ThemedPanel : Panel
    {
        public ThemedPanel()
        {
            BackColor = SystemColors.Window;
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
        }
    }
}
