using System.Drawing;

namespace MMiscLib
{
    /// <summary>
    /// The library's own pictures (the progress animations). The image files are not part of the
    /// sources, so each is a blank placeholder.
    /// </summary>
    public static class Images
    {
        public static Image GenericLoader
        {
            get { return new Bitmap(32, 32); }
        }

        public static Image Sticks
        {
            get { return new Bitmap(16, 16); }
        }
    }
}
