// Plain stand-in for the native entry points of the screen-video decoder (the native half of
// MScrPlayLib): there is no decoder here, so a player is never connected and has no frames.
using System.Runtime.InteropServices;

internal static unsafe class NativeMethods
{
    public static int g_IsConnected(void* player) { return 0; }
    public static int g_IsAccumulation(void* player) { return 0; }
    public static int g_GetAccumulationTime(void* player) { return 0; }
    public static int g_GetFramesToAccumulate(void* player) { return 0; }
    public static int g_GetAccumulatedFrames(void* player) { return 0; }
    public static int g_GetCurrentFrame(void* player) { return 0; }
    public static int g_GetTotalFrames(void* player) { return 0; }
    public static int g_GetTransferSpeed(void* player) { return 0; }
    public static int g_GetQueueFreeSize(void* player) { return 0; }
    public static int g_GetTransferLimit(void* player) { return 0; }
    public static int g_GetEncodeAlgorithm(void* player) { return 0; }
    public static long l_GetCurrentPos(void* player) { return 0; }
    public static long l_GetTotalTime(void* player) { return 0; }
    public static int g_GetWidth(void* player) { return 0; }
    public static int g_GetHeight(void* player) { return 0; }
    public static int g_GetFPS(void* player) { return 0; }
    public static long l_GetBitrate(void* player) { return 0; }

    /// <summary>Copies nothing (a plain stand-in): the native string at _this stays as it is.</summary>
    public static void Assign(void* _this, void* right, uint pos, uint count) { }

    public static void delete(int p) { delete((void*)p); }

    public static void delete(void* p)
    {
        if (p != null)
            Marshal.FreeHGlobal((System.IntPtr)p);
    }
}
