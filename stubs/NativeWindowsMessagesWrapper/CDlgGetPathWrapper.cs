// Stands in for the native folder dialog that picks a channel's sound folder: a FolderBrowserDialog
// opened on the current folder; null when cancelled.
using System;
using System.Windows.Forms;

namespace NativeWindowsMessagesWrapper
{
    public static class CDlgGetPathWrapper
    {
        public static string GetSoundDirTitled(string _title, string _folderName, string _stationName)
        {
            using (var dialog = new FolderBrowserDialog { Description = string.Format("{0} ({1})", _title, _stationName), SelectedPath = _folderName ?? string.Empty })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.SelectedPath : null;
        }
    }
}
