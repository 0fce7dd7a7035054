// Stand-in for QMControlsWindowsFormsAdapter.Helpers.QMRights, the rights the QM template editor is given:
// the flags the console combines from the signed-in user's privileges.
using System;

namespace QMControlsWindowsFormsAdapter.Helpers
{
    [Flags]
    public enum QMRights
    {
        None = 0,
        Publish = 1,
        Edit = 2,
        Delete = 4
    }
}
