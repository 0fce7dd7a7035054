using System.Drawing;
using System.Windows.Forms;

namespace OperatorUI
{
  /// <summary>
  /// Сообщение о том, что консоль уже запущена этим пользователем (Program: одна копия на
  /// пользователя Windows, пока не разрешен MultipleOperator).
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
