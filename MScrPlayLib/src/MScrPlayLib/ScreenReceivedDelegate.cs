/*
 * Signature for frame events that carry only the bitmap.
 */
using System.Drawing;

namespace MScrPlayLib
{
    public delegate void ScreenReceivedDelegate(Bitmap bitmap);
}
