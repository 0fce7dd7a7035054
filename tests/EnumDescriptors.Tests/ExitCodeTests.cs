using EnumDescriptors;
using Xunit;

namespace EnumDescriptors.Tests
{
    public class ExitCodeTests
    {
        // The console's sign-in failures come back to the loader as the codes it switches on
        // (1024 failed, 1025 domain, 1026 not found, 1027 no roles, 1028 restart).
        [Fact]
        public void ExitCode_SignInNamesCarryTheLoadersCodes()
        {
            Assert.Equal(1024, (int)ExitCode.InvalidLoginOrPassword);
            Assert.Equal(1025, (int)ExitCode.PasswordExpired);
            Assert.Equal(1026, (int)ExitCode.UserDisabled);
            Assert.Equal(1027, (int)ExitCode.PasswordAuthenticationFailure);
            Assert.Equal(1028, (int)ExitCode.ApplicationUpdated);
        }
    }
}
