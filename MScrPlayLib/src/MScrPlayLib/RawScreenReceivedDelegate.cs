/*
 * Signature for raw-player frame events: the sender, a timestamp and the frame bitmap.
 */
using System.Drawing;

namespace MScrPlayLib
{
    public delegate void RawScreenReceivedDelegate(object sender, double time, Bitmap bitmap);
}
