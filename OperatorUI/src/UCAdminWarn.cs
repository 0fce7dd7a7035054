using System.Drawing;
using System.Windows.Forms;
using NetUIResources;

namespace OperatorUI
{
    /// <summary>
    /// The warning an options page shows above its settings: they are the administrator's to change.
    /// </summary>
    public class UCAdminWarn : UserControl
    {
        public UCAdminWarn()
        {
            var icon = new PictureBox { Image = SystemIcons.Warning.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Dock = DockStyle.Left };
            var text = new Label { Text = ResStringLoader.LoadString("NetUIFormUserShouldBeAdministrator"), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            Controls.Add(text);
            Controls.Add(icon);
            Size = new Size(300, 36);
        }
    }
}
