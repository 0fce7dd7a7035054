/*
 * Serialized shape of the vertical bubble chart: axis start, stop and step, legend entries and
 * data points.
 */
namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.VerticalBubble
{
    internal class RootObject
    {
        public int start { get; set; }
        public int stop { get; set; }
        public int step { get; set; }
        public ApplicationDescription[] applications { get; set; }
        public ApplicationData[] data { get; set; }
    }
}
