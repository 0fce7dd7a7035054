using System;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Infragistics.Win.UltraWinEditors;
using System.ComponentModel;
using CallsFilterLib;

namespace OperatorUI
{
	/// <summary>
	/// Contains filter control for call identifiers.
	/// </summary>
	public class UCFilterTextFieldCallID : UCFilterTextField
	{
		/// <summary>
		/// Symbol for separating call identifiers.
		/// </summary>
		public static readonly string CallIdentifiersSeparator = UCFilterTextField.MultivalueFieldsSeparator;

		/// <summary>
		/// Symbol for separating internal call identifiers.
		/// </summary>
		public static readonly string CallInternalIdentifiersSeparator = "-";

		/// <summary>
		/// Regular expression for the valid value of text being entered in the default input mask.
		/// </summary>
		public static string DefaultInputMaskRegex = string.Format(@"[\d\{0}\{1} ]", CallIdentifiersSeparator, CallInternalIdentifiersSeparator);
		/// <summary>
		/// Regular expression for the valid value of text being after entering in the default input mask.
		/// </summary>
		public static string DefaultPostInputMaskRegex = @"^[\d]{4}\-*[\d]{2}\-*[\d]{2}\-*[\d]{7}$";

		/// <summary>
		/// Initializes a new instance of the <see cref="UCFilterTextFieldCallID"/> class.
		/// </summary>
		public UCFilterTextFieldCallID()
		{
			// The clear button must not raise validation, otherwise an invalid entry would keep
			// focus trapped and the field could not be cleared.
			ultraButtonClear.CausesValidation = false;

			ultraTextEditorText.Validating += UltraTextEditorTextValidating;
			ultraTextEditorText.Validated += UltraTextEditorTextValidated;

			ultraCheckEditorEnabled.CheckedChanged += ultraCheckEditorEnabled_CheckedChanged;
		}
		/// <summary>
		/// Masked text editor mask.
		/// </summary>
		public override Regex InputMask
		{
			get { return m_mask; }
		}
		/// <summary>
		/// Regular expression for testing validity of entered text in the input field.
		/// </summary>
		private Regex m_mask = new Regex(DefaultInputMaskRegex, RegexOptions.Compiled);

		/// <summary>
		/// Regular expression for testing validity of entered text in the input field.
		/// </summary>
		private Regex m_postMaskRegex = new Regex(DefaultPostInputMaskRegex, RegexOptions.Compiled);

		/// <summary>
		/// Receiving the status of control.
		/// </summary>
		/// <returns>Returns the status of control.</returns>
		public override FilterText GetState()
		{
			// The text is normalized before the base state is read, so the stored filter never
			// holds blank entries or padding around identifiers.
			string normalized = GetLIDsList(EditedText);
			EditedText = normalized;
			return base.GetState();
		}

		/// <summary>
		/// Processing text with call identifiers for use as a filter.
		/// </summary>
		/// <param name="_input">Text to process.</param>
		/// <returns>Processed string.</returns>
		private string GetLIDsList(string _input)
		{
			// Null is rejected rather than treated as empty, so callers must always supply text.
			if (_input == null)
			{
				throw new ArgumentNullException("_input");
			}

			string result = _input.Trim();

			// Using the call identifiers separator.
			string separator = CallIdentifiersSeparator;
			
			// Splitting into separate LIDs
			string[] options = result.Split(new[] { CallIdentifiersSeparator }, StringSplitOptions.RemoveEmptyEntries);
			
			// Associate LIDs with the delimiter and trim every LID.
			result = String.Join(separator, options.Select(x => x.Trim()));

			// For example " 1 ;; 2 " becomes "1;2" when the separator is ";": empty entries are
			// dropped and each one is trimmed.
			return result;
		}

		/// <summary>
		/// Validating text being entered in mask editor.
		/// </summary>
		/// <param name="_sender">Sending object.</param>
		/// <param name="e">Event arguments.</param>
		private void UltraTextEditorTextValidating(object _sender, CancelEventArgs e)
		{
			// Proccessing only enabled field.
			var maskedTextEdit = (UltraTextEditor)_sender;
			if (!ultraCheckEditorEnabled.Checked || !maskedTextEdit.Enabled)
			{
				// An unchecked or disabled field is not used as a filter, so its content is never
				// checked and focus may always leave.
				return;
			}

			// Each entry must be four digits, two, two and seven, with optional hyphens between
			// groups, so both "2023-01-15-0000123" and "20230115000012" style values of the right
			// digit counts pass; an empty or separator-only field yields no keys and is accepted.
			string text = (maskedTextEdit.Text ?? string.Empty).Trim();
			string[] keys = text.Split(new[] { CallIdentifiersSeparator }, StringSplitOptions.RemoveEmptyEntries);

			// Check for correct values.
			bool result = keys.Select(x => x.Trim()).All(x => m_postMaskRegex.IsMatch(x));

			// Cancelling keeps focus in the editor until every entry matches, so the user cannot
			// leave the field with a malformed identifier.
			if (!result)
			{
				// Cancel event for disabling focus leaving.
				e.Cancel = true;
				// Set error from incorrect value.
				ctrlErrorProvider.SetError(maskedTextEdit, Localization.UCFilterTextFieldCallID_error_incorrectValue);
			}
		}

		/// <summary>
		/// Validating text being entered in mask editor.
		/// </summary>
		/// <param name="_sender">Sending object.</param>
		/// <param name="e">Event arguments.</param>
		private void UltraTextEditorTextValidated(object _sender, EventArgs e)
		{
			var maskedTextEdit = (UltraTextEditor)_sender;

			// Dismissing error on correct value entering.
			ctrlErrorProvider.SetError(maskedTextEdit, string.Empty);
		}

		/// <summary>
		/// Processing switch of checkbox for using field or not - text editable state updating.
		/// </summary>
		/// <param name="sender">Sending object.</param>
		/// <param name="e">Event arguments.</param>
		private void ultraCheckEditorEnabled_CheckedChanged(object sender, EventArgs e)
		{
			// If control is focused and was checked, then moving focus to the text area,
			// because it became enabled, this moment.
			if (ultraCheckEditorEnabled.Checked && ultraCheckEditorEnabled.Focused)
			{
				// The text editor becomes usable once the box is checked, so focus follows the
				// user's click straight into it.
				ultraTextEditorText.Focus();
			}
		}
	}
}
