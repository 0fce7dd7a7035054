using System;
using System.IO;
using System.Text.RegularExpressions;

namespace OperatorUI.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>
        /// The call files' cache folder: SmartLogger2CacheDir with its environment variables expanded. Where there is no
        /// temp variable (Mono outside Windows), %temp% is the system's temp folder, as on Windows; a backslash is the
        /// system's folder separator.
        /// </summary>
        public string ExpandCacheDir()
        {
            string dir = SmartLogger2CacheDir;
            if (Environment.GetEnvironmentVariable("temp") == null)
                dir = Regex.Replace(dir, "%temp%", _ => Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar), RegexOptions.IgnoreCase);
            return Environment.ExpandEnvironmentVariables(dir).Replace('\\', Path.DirectorySeparatorChar);
        }
    }
}
