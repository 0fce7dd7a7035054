/*
 * Form hosting the operator import control; its designer part forwards that control's
 * ImportComplete event.
 */
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;

namespace OperatorUI
{
    public partial class FormOperatorsImport : Form
    {
        public FormOperatorsImport()
        {
            InitializeComponent();
        }
    }
}
