/*
 * Shows the log gathering control in its own window, with a time filter set around the current
 * hour, and closes when Escape is pressed.
 */
using System;
using System.Windows.Forms;
using OperatorUI.Properties;

namespace OperatorUI {
  /// <summary>
  /// Форма сбора логов.
  /// </summary>
  public partial class FormLogsGatherer : Form {

    #region Public constructors

    /// <summary>
    /// Основной конструктор.
    /// </summary>
    public FormLogsGatherer() {
      InitializeComponent();
      Icon = System.Drawing.Icon.FromHandle(Resources.score_card.GetHicon());
      DateTime now = DateTime.Now;
      // The filter runs from two hours before the start of the current hour to its end: at 14:35
      // this gives 12:00 to 15:00, and at 01:10 the start falls back to 23:00 the day before.
      ucLogsGatherer.FilterStartTime = now.Date.AddHours(now.Hour - 2);
      ucLogsGatherer.FilterEndTime = now.Date.AddHours(now.Hour + 1);
    }

    #endregion

    /// <summary>See <see cref="Control"/></summary>
    protected override bool ProcessCmdKey(ref Message _msg, Keys _keyData)
    {
      if (_keyData == Keys.Escape)
      {
        Close();
      }

      return base.ProcessCmdKey(ref _msg, _keyData);
    }

  }
}
