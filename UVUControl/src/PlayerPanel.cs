using System.Drawing;
using System.Reflection;

namespace UVUControl
{
    /// <summary>
    /// The player panel's images, embedded in the assembly as UVUControl.PlayerPanel.&lt;name&gt;.png
    /// (plain placeholders). Each read gives a new bitmap, as a resource property does.
    /// </summary>
    internal static class PlayerPanel
    {
        internal static Bitmap slider_act
        {
            get { return Load("slider_act"); }
        }

        internal static Bitmap slider_no_sound
        {
            get { return Load("slider_no_sound"); }
        }

        internal static Bitmap slider_controller
        {
            get { return Load("slider_controller"); }
        }

        private static Bitmap Load(string _name)
        {
            using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("UVUControl.PlayerPanel." + _name + ".png"))
            using (var image = new Bitmap(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
