using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace RALMEFEN.LogsGatherer
{
    /// <summary>
    /// Gathers the program's log files written within a time window into one folder, to hand over as a whole.
    /// </summary>
    public class LogsGatherer
    {
        /// <summary>
        /// The folder of the program's logs (logs/ beside the program, where its log4net configuration writes)
        /// </summary>
        public static string DefaultLogsFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "logs"); }
        }

        /// <summary>
        /// Copies the files of _logsFolder (and its subfolders) written within _from to _to into _targetFolder,
        /// keeping their relative paths; returns the files copied.
        /// </summary>
        public static List<string> Gather(string _logsFolder, DateTime _from, DateTime _to, string _targetFolder)
        {
            var copied = new List<string>();
            if (!Directory.Exists(_logsFolder))
                return copied;
            string root = Path.GetFullPath(_logsFolder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            foreach (string file in Directory.GetFiles(root, "*", SearchOption.AllDirectories).OrderBy(x => x))
            {
                var info = new FileInfo(file);
                // written in the window: last written after its start, and begun before its end
                if (info.LastWriteTime < _from || info.CreationTime > _to)
                    continue;
                string target = Path.Combine(_targetFolder, file.Substring(root.Length));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
                copied.Add(target);
            }
            return copied;
        }
    }
}
