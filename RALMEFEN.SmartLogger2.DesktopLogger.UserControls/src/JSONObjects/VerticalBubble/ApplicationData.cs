namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.VerticalBubble
{
    /// <summary>
    /// An application in the chart's legend: its name and its group's HTML colour.
    /// </summary>
    internal class ApplicationDescription
    {
        public string name { get; set; }
        public string color { get; set; }
    }

    /// <summary>
    /// One bubble: seconds spent in the application in the bucket ending at position (seconds).
    /// </summary>
    internal class ApplicationData
    {
        public string name { get; set; }
        public int value { get; set; }
        public int position { get; set; }
    }
}
