using System;
using System.Windows.Forms;

namespace OperatorUI
{
    /// <summary>
    /// Choice of a folder (for the recordings export): null if the choice is cancelled
    /// </summary>
    public class BrowseForFolder
    {
        public string SelectFolder(string _title, string _currentFolder, IntPtr _owner)
        {
            using (var dialog = new FolderBrowserDialog { Description = _title, SelectedPath = _currentFolder ?? string.Empty, ShowNewFolderButton = true })
            {
                var owner = Control.FromHandle(_owner);
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.SelectedPath : null;
            }
        }
    }
}
