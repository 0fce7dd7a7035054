/*
 * Creates each of four 16×16 arrow bitmaps on first read and caches it, so every later read
 * returns the same instance.
 */
using System.Drawing;

namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls.Properties
{
    /// <summary>
    /// The day picker's arrow images (blank placeholders).
    /// </summary>
    internal static class Resources
    {
        private static Bitmap s_previousLeft;
        private static Bitmap s_previousLeftHover;
        private static Bitmap s_previousRight;
        private static Bitmap s_previousRightHover;

        /// <summary>
        /// Bitmap(16, 16) is 32bpp ARGB with every pixel transparent, so these images draw nothing.
        /// Callers share each instance, so disposing it breaks every later use.
        /// </summary>
        internal static Bitmap previous_left { get { return s_previousLeft ?? (s_previousLeft = new Bitmap(16, 16)); } }
        internal static Bitmap previous_left_hover { get { return s_previousLeftHover ?? (s_previousLeftHover = new Bitmap(16, 16)); } }
        internal static Bitmap previous_right { get { return s_previousRight ?? (s_previousRight = new Bitmap(16, 16)); } }
        internal static Bitmap previous_right_hover { get { return s_previousRightHover ?? (s_previousRightHover = new Bitmap(16, 16)); } }
    }
}
