/*
 * Carries the statistics table's localized column labels and its rows of label, total and per-call
 * average.
 */
namespace RALMEFEN.SmartLogger2.DesktopLogger.UserControls.JSONObjects.TableClasses
{
    public class TableData
    {
        public string parameterLabel { get; set; }
        public string allCallslabel { get; set; }
        public string averageLabel { get; set; }

        public object[] data { get; set; }
    }
}
