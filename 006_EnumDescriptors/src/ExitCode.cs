using EnumDescriptors;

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
		RestartSystem = 0x00000404
	}
}

/// <summary>
/// The other names the parts use for these values: names only, not members, so that each value stays
/// one member of the enum (Enum.GetValues, the descriptors, the audit). In the global namespace, so
/// that they resolve also where EnumDescriptors is written out rather than imported.
/// </summary>
public static class ExitCodeNames
{
	extension(ExitCode)
	{
		/// <summary>
		/// The names the console's sign-in uses, one per ArManager.LoginErrorType.
		/// </summary>
		public static ExitCode InvalidLoginOrPassword => ExitCode.AuthenticationFailed;
		public static ExitCode PasswordExpired => ExitCode.InvalidDomain;
		public static ExitCode UserDisabled => ExitCode.UserNotFound;
		public static ExitCode PasswordAuthenticationFailure => ExitCode.UserHasNoRoles;
		public static ExitCode ApplicationUpdated => ExitCode.RestartSystem;
	}
}
