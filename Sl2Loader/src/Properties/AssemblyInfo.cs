using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Sl2Loader")]
[assembly: AssemblyVersion("2.0.0.0")]
[assembly: ComVisible(false)]
// Program.MutexName: one running launcher per Windows user.
[assembly: Guid("6c0f3e2a-8d5b-4f4e-9a61-2b7d0c9e5a13")]
