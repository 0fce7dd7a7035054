/*
 * A 28-byte native string that is built and torn down through raw offsets rather than named
 * fields.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace std
{
    [StructLayout(LayoutKind.Sequential, Size = 28)]
    [DebugInfoInPDB]
    [UnsafeValueType]
    [MiscellaneousBits(64)]
    [NativeCppClass]
    internal struct NativeString
    {
        /// <summary>
        /// The fields are reset first, so Assign copies _Right into an empty value.
        /// </summary>
        public static unsafe void Initialize(NativeString* _this, NativeString* _Right)
        {
            *(int*)((byte*)_this + 20) = 7;
            *(int*)((byte*)_this + 16) = 0;
            *(short*)_this = 0;
            NativeMethods.Assign(_this, _Right, 0u, uint.MaxValue);
        }

        public static unsafe void Destroy(NativeString* _this)
        {
            // The first int is passed to delete only when the int at offset 20 is 8 or more. The
            // value 7 that Initialize writes never frees anything.
            if (8u <= (uint)*(int*)((byte*)_this + 20))
                NativeMethods.delete(*(int*)_this);
            *(int*)((byte*)_this + 20) = 7;
            *(int*)((byte*)_this + 16) = 0;
            *(short*)_this = 0;
        }
    }
}
