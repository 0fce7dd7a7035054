using System.Diagnostics;
using RALMEFEN.Utils;

namespace OperatorUI
{
    public class ProcessHelper
    {
        /// <summary>
        /// Starts without waiting, since a timeout of 0 skips the wait; true only means the process
        /// was started.
        /// </summary>
        public static bool StartProcess(string cmd, string arg = "")
        {
            return StartProcess(cmd, arg, 0);
        }

        public static bool StartProcess(string cmd, string arg, int timeout)
        {
            Process process = new Process();
            ProcessStartInfo startInfo = new ProcessStartInfo(cmd, arg);
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;
            startInfo.UseShellExecute = false;
            process.StartInfo = startInfo;
            if (process.Start())
            {
                // A timeout of zero or less returns true at once and never kills the process.
                if (0 < timeout)
                {
                    if (process.WaitForExit(timeout))
                    {
                        Log.Instance.Debug("ProcessHelper: successfully started '{0}', {1}'", cmd, arg);
                        return true;
                    }
                    // A process still running when the timeout expires is killed, and the call
                    // reports false.
                    process.Kill();
                    Log.Instance.Debug("ProcessHelper: process killed '{0}', {1}'", cmd, arg);
                    return false;
                }
                return true;
            }
            Log.Instance.Debug("ProcessHelper: Couldn\'t start '{0}', {1}'", cmd, arg);
            return false;
        }
    }
}
