using NetUIResources;

namespace OperatorUI
{
    /// <summary>
    /// Texts of the calls table that its pieces read through Localization but that the resource class lacks:
    /// they come from the string table (ResStringLoader), as UCCallsTable.7 reads its column names.
    /// </summary>
    public partial class Localization
    {
        public static string LoadString(string _name)
        {
            return ResStringLoader.LoadString(_name);
        }

        public static string ProgressBarExportTitle
        {
            get { return ResStringLoader.LoadString("ProgressBarExportTitle"); }
        }

        public static string UCCallsTable_errorDuringExportPhonogramConversionErrorMessage
        {
            get { return ResStringLoader.LoadString("UCCallsTable_errorDuringExportPhonogramConversionErrorMessage"); }
        }

        public static string UCCallsTable_errorDuringExportPhonogramErrorsDetected
        {
            get { return ResStringLoader.LoadString("UCCallsTable_errorDuringExportPhonogramErrorsDetected"); }
        }
    }
}
