using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Native types of the screen-video decoder that the managed wrappers hold by pointer only.

namespace MScrPlayLib
{
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct IScreenReceiver
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct Player
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct RawScreenReceiver
{
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct CRawPlayer
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct _RTL_CRITICAL_SECTION
{
}
}
