/*
 * Shows the edit dialog modally and returns true only when it closes with OK.
 */
using System.Windows.Forms;

using OscillogramBuilder.OscilloBox;

namespace OperatorUI
{
	public class TextLabelEditor : ITextLabelEditor
	{
		public bool EditLabel(TextLabel _label)
		{
			return new FormEditTextLabel(_label).ShowDialog() == DialogResult.OK;
		}
	}
}
