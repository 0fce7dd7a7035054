using System.Drawing;

namespace TimeControls.Properties
{
    /// <summary>
    /// Images of the selection handles on the scale (blank placeholders)
    /// </summary>
    internal static class Resources
    {
        private static Bitmap m_left;
        private static Bitmap m_right;

        internal static Bitmap Left
        {
            get { return m_left ?? (m_left = new Bitmap(7, 20)); }
        }

        internal static Bitmap Right
        {
            get { return m_right ?? (m_right = new Bitmap(7, 20)); }
        }
    }
}
