using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NetUtils
{
    /// <summary>
    /// Заголовок раздела: текст BarText с линией по нижнему краю.
    /// </summary>
    public class UCBottomBorderedBar : UserControl
    {
        private string m_BarText = "";

        public UCBottomBorderedBar()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Height = 20;
        }

        [Localizable(true)]
        [DefaultValue("")]
        public string BarText
        {
            get { return m_BarText; }
            set
            {
                m_BarText = value ?? "";
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle rect = ClientRectangle;
            using (Font bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, m_BarText, bold, new Rectangle(rect.X, rect.Y, rect.Width, rect.Height - 2),
                    ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            using (Pen pen = new Pen(SystemColors.ControlDark))
                e.Graphics.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right, rect.Bottom - 1);
        }
    }
}
