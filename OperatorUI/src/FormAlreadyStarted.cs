using System.Drawing;
using System.Windows.Forms;

namespace OperatorUI
{
  /// <summary>
  /// Message that the console is already started by this user (Program: one copy per
  /// Windows user, unless MultipleOperator is allowed).
  /// </summary>
  public class FormAlreadyStarted : Form
  {
    public FormAlreadyStarted()
    {
      Text = Application.ProductName;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      StartPosition = FormStartPosition.CenterScreen;
      MaximizeBox = false;
      MinimizeBox = false;
      ClientSize = new Size(360, 110);

      var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
      buttonOk.SetBounds(270, 75, 80, 25);
      var label = new Label { Text = "The program is already running.", TextAlign = ContentAlignment.MiddleCenter };
      label.SetBounds(10, 10, 340, 55);
      Controls.Add(label);
      Controls.Add(buttonOk);
      AcceptButton = buttonOk;
      CancelButton = buttonOk;
    }
  }
}
