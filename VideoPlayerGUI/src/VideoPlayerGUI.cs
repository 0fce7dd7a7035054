/*
 * Declares a pause-request delegate with the same shape as delegateOnRequestPause.
 */
using System.Windows.Forms;
using UVStream;

namespace VideoPlayerGUI
{
    public delegate void VideoPlayerRequestPause(bool pause);
}
