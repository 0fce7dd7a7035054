// Stand-in for the QM template editor control of QMControlLib (the outside library is not available): a plain
// control that keeps the rights and the user it is given, so the tab that hosts it can run.
using System.Windows.Forms;
using QMControlsWindowsFormsAdapter.Helpers;

namespace QMControlLib
{
    public class QMTemplatesEditor : UserControl
    {
        public QMRights UserRights { get; set; }

        public string UserName { get; set; }

        public void Reload()
        {
        }
    }
}
