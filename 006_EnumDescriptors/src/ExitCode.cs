namespace EnumDescriptors
{
	/// <summary>
	/// The console's exit codes, which the loader reads back (OperatorUI.ResultCode holds the same
	/// numbers): 0 is success and the failures are numbered upward from 0x400.
	/// </summary>
	public enum ExitCode
	{
		Success = 0x00000000,
		AuthenticationFailed = 0x00000400,
		InvalidDomain = 0x00000401,
		UserNotFound = 0x00000402,
		UserHasNoRoles = 0x00000403,
		RestartSystem = 0x00000404,
		/// <summary>
		/// The names the console's sign-in uses, one per ArManager.LoginErrorType.
		/// </summary>
		InvalidLoginOrPassword = AuthenticationFailed,
		PasswordExpired = InvalidDomain,
		UserDisabled = UserNotFound,
		PasswordAuthenticationFailure = UserHasNoRoles,
		ApplicationUpdated = RestartSystem
	}
}
