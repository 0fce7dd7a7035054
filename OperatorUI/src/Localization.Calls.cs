using NetUIResources;

namespace OperatorUI
{
    /// <summary>
    /// Texts of the calls table that its pieces read through Localization but that the resource class lacks:
    /// they come from the string table (ResStringLoader), as UCCallsTable.ColumnNames reads its column names.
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

        // The grid export names a value of an enum column by the non-public property "CallExport" + column + member
        // (CallExportHelper): the call-break initiator's, as the filter names them.
        internal static string CallExportBreakInitiatorNone
        {
            get { return ResStringLoader.LoadString("CallBreakInitiator_None"); }
        }

        internal static string CallExportBreakInitiatorAc
        {
            get { return ResStringLoader.LoadString("CallBreakInitiator_Ac"); }
        }

        internal static string CallExportBreakInitiatorBc
        {
            get { return ResStringLoader.LoadString("CallBreakInitiator_Bc"); }
        }
    }
}
