using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace OperatorUI.Controls
{
    /// <summary>
    /// Pages (images) to view: caption -> file. RefreshImages lays them out in a grid, each with its caption;
    /// a double click opens the file in the viewer.
    /// </summary>
    public class UCPreviewImages : UserControl
    {
        private readonly FlowLayoutPanel m_panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };

        public UCPreviewImages()
        {
            Controls.Add(m_panel);
            Files = new Dictionary<string, string>();
        }

        /// <summary>
        /// Page caption -> full path of the file, in the order shown
        /// </summary>
        public IDictionary<string, string> Files { get; private set; }

        public void RefreshImages()
        {
            m_panel.Controls.Clear();
            foreach (KeyValuePair<string, string> pair in Files)
            {
                var box = new GroupBox { Text = pair.Key, Width = 300, Height = 300 };
                var picture = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Tag = pair.Value };
                if (File.Exists(pair.Value))
                {
                    using (var stream = File.OpenRead(pair.Value))
                        picture.Image = new Bitmap(Image.FromStream(stream));
                }
                picture.DoubleClick += (s, e) => System.Diagnostics.Process.Start((string)((PictureBox)s).Tag);
                box.Controls.Add(picture);
                m_panel.Controls.Add(box);
            }
        }
    }
}
