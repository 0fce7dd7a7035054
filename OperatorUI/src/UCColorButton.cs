using System;
using System.Drawing;
using System.Windows.Forms;

namespace OperatorUI
{
    /// <summary>
    /// A button showing a colour; a click picks another one in the colour dialog and raises ColorChanged.
    /// Setting Color from code raises nothing.
    /// </summary>
    public class UCColorButton : UserControl
    {
        public delegate void delegateColorChanged(Color _newColor);

        public event delegateColorChanged ColorChanged;

        private Button m_Button;

        public UCColorButton()
        {
            m_Button = new Button { Dock = DockStyle.Fill, FlatStyle = FlatStyle.Flat };
            m_Button.Click += (s, e) => PickColor();
            Controls.Add(m_Button);
        }

        public Color Color
        {
            get { return m_Button.BackColor; }
            set { m_Button.BackColor = value; }
        }

        private void PickColor()
        {
            using (var dialog = new ColorDialog { Color = Color, FullOpen = true })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                Color = dialog.Color;
            }
            if (ColorChanged != null)
                ColorChanged(Color);
        }
    }
}
