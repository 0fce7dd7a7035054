namespace NetUIResources
{
    /// <summary>
    /// Texts of the string table by property, for the callers that read them so.
    /// </summary>
    public static class Localization
    {
        public static string ExportCallHaveNotRecords
        {
            get { return ResStringLoader.LoadString("ExportCallHaveNotRecords"); }
        }

        public static string ExportFileNotFound
        {
            get { return ResStringLoader.LoadString("ExportFileNotFound"); }
        }
    }
}
