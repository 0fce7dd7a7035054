using System.Drawing;

namespace ArGui
{
    /// <summary>
    /// The images of the access-rights screens: blank placeholders; the online / offline marks of the users grid
    /// are a dot of their colour.
    /// </summary>
    internal static class Images
    {
        internal static Bitmap filter { get { return new Bitmap(16, 16); } }
        internal static Bitmap loading51 { get { return new Bitmap(51, 51); } }
        internal static Bitmap green { get { return Dot(Color.LimeGreen); } }
        internal static Bitmap grey { get { return Dot(Color.Gray); } }

        private static Bitmap Dot(Color _color)
        {
            var bitmap = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(_color))
                g.FillEllipse(brush, 3, 3, 10, 10);
            return bitmap;
        }
    }
}
