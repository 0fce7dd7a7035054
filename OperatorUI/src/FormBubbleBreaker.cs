/*
 * Hosts the bubble breaker control in a fixed dialog, shows the total score when the game ends and
 * closes when Escape is pressed.
 */
using System.Windows.Forms;

namespace OperatorUI {
  public partial class FormBubbleBreaker : Form {
    public FormBubbleBreaker() {
      InitializeComponent();
      // Builds the board only after InitializeComponent has created the control.
      ucBubbleBreaker1.Create(24, 24);
    } // FormBubbleBreaker

    private void ucBubbleBreaker1_OnGameOver(int totalScore) {
      MessageBox.Show(@"Game over. Total score is " + totalScore);
    }

    private void FormBubbleBreaker_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyCode == Keys.Escape)
      {
        Close();
      }

    }
  }
}
