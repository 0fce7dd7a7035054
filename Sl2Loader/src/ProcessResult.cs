using OperatorUI;

namespace Sl2Loader
{
    /// <summary>
    /// What the launcher makes of the console's exit: the console's own result codes
    /// (OperatorUI.ResultCode), and Fatal for an exit it does not know or a start that failed.
    /// </summary>
    public enum ProcessResult
    {
        Success = ResultCode.Success,
        Failed = ResultCode.AuthenticationFailed,
        InvalidDomain = ResultCode.InvalidDomain,
        UserNotFound = ResultCode.UserNotFound,
        UserHasNoRoles = ResultCode.UserHasNoRoles,
        Restart = ResultCode.RestartSystem,
        Fatal = -1
    }
}
