/*
 * Named integer result codes: zero for success, plus a consecutive run from 0x400 to 0x404 for
 * authentication, domain, user, role and restart outcomes.
 */
namespace OperatorUI
{
    public class ResultCode
    {
        public const int Success =               0x00000000;
        public const int AuthenticationFailed =  0x00000400;
        public const int InvalidDomain =         0x00000401;
        public const int UserNotFound =          0x00000402;
        public const int UserHasNoRoles =        0x00000403;
        public const int RestartSystem =         0x00000404;
    }
}
