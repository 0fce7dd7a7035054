/*
 * Two empty policy structs whose copy and move methods take native pointers and do nothing.
 * Copying or moving through them therefore leaves both operands unchanged.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

namespace std
{
    [DebugInfoInPDB]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeCopyPolicy
    {
        public static unsafe void CopyFrom(NativeCopyPolicy* _this, NativeCopyPolicy* _Right)
        {
        }
    }

    [MiscellaneousBits(64)]
    [DebugInfoInPDB]
    [NativeCppClass]
    internal struct NativeMovePolicy
    {
        public static unsafe void MoveFrom(NativeMovePolicy* _this, NativeMovePolicy* _Right)
        {
        }
    }
}
