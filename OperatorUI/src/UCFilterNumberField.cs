using System.Text.RegularExpressions;

namespace OperatorUI
{
	/// <summary>
	/// Contains filter control for numbers (digits only).
	/// </summary>
	public class UCFilterNumberField : UCFilterTextField
	{
		/// <summary>
		/// Regular expression for the valid value of text being entered in the default input mask.
		/// </summary>
		public static string DefaultInputMaskRegex = string.Format(@"[\d]");

		/// <summary>
		/// Masked text editor mask.
		/// </summary>
		public override Regex InputMask
		{
			// The mask matches one digit at a time, so every typed character is tested on its own
			// and only digits are let through.
			get { return m_mask; }
		}
		/// <summary>
		/// Regular expression for testing validity of entered text in the input field.
		/// </summary>
		private Regex m_mask = new Regex(DefaultInputMaskRegex, RegexOptions.Compiled);
	}
}
