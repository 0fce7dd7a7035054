using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("OperatorUI")]
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: ComVisible(false)]
// Program.MutexName: one running console per Windows user.
[assembly: Guid("3f9a1c64-27e0-4b8d-b5c2-9e4d7a0f1b28")]
