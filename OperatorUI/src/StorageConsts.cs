namespace OperatorUI
{
    /// <summary>
    /// Extensions of a call's recording files in the storage (with the dot, in lower case)
    /// </summary>
    public static class StorageConsts
    {
        public const string WAV_RECORD = ".wav";
        public const string SL2_RECORD = ".sl2";
        public const string WMV_RECORD = ".wmv";
        public const string RVF_RECORD = ".rvf";
        public const string BMP_RECORD = ".bmp";
        public const string DOC_RECORD = ".doc";
        public const string TXT_RECORD = ".txt";
    }
}
