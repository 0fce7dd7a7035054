namespace EnumDescriptors
{
	/// <summary>
	/// The console's exit codes on a failed sign-in or an update, which the loader reads back
	/// (OperatorUI.ResultCode holds the same numbers, upward from 0x400).
	/// </summary>
	public enum ExitCode
	{
		InvalidLoginOrPassword = 0x00000400,
		PasswordExpired = 0x00000401,
		UserDisabled = 0x00000402,
		PasswordAuthenticationFailure = 0x00000403,
		ApplicationUpdated = 0x00000404
	}
}
