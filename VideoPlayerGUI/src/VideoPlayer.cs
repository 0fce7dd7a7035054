/*
 * Declares the delegate types a video player raises and the internal IVideoPlayer contract built
 * on them. Its events report file size, position changes, load completion, play, pause, stop, end
 * and close transitions, errors and pause requests. Its methods open a file or playlist, drive
 * playback, seek, set display zoom and visibility, and query bitrate, duration and VBR.
 */
using System;
using System.Windows.Forms;

using UVStream;

namespace VideoPlayerGUI
{
    #region EVENTs INTERFACE
    namespace VideoPlayerEvents
    {
        public delegate void delegateOnSetFileSize(int _size);
        public delegate void delegateOnChangePos(int _pos);
        public delegate void delegateOnFileLoaded();
        public delegate void delegateOnApplyPlay();
        /// <summary>
        /// Unlike the other applied-state delegates, the pause notification carries a position as
        /// an int.
        /// </summary>
        public delegate void delegateOnApplyPause(int _pos);
        public delegate void delegateOnApplyStop();
        public delegate void delegateOnApplyEnd();
        public delegate void delegateOnApplyFileClose();
        public delegate void delegateOnError(string message);

        /// <summary>
        /// Carries a requested pause flag rather than reporting an applied change.
        /// </summary>
        public delegate void delegateOnRequestPause(bool pause);
    }
    #endregion

    internal interface IVideoPlayer
    {
        #region EVENTS
        event VideoPlayerEvents.delegateOnSetFileSize       OnSetFileSize;
        event VideoPlayerEvents.delegateOnChangePos         OnChangePos;
        event VideoPlayerEvents.delegateOnFileLoaded        OnFileLoaded;

        event VideoPlayerEvents.delegateOnApplyPlay         OnApplyPlay;
        event VideoPlayerEvents.delegateOnApplyPause        OnApplyPause;
        event VideoPlayerEvents.delegateOnApplyStop         OnApplyStop;
        event VideoPlayerEvents.delegateOnApplyEnd          OnApplyEnd;
        event VideoPlayerEvents.delegateOnApplyFileClose    OnApplyFileClose;

        event VideoPlayerEvents.delegateOnError             OnError;
        event VideoPlayerEvents.delegateOnRequestPause      OnRequestPause;
        #endregion

        #region CONTROL
        /// <summary>
        /// Both OpenFile overloads return an int, while Play returns a bool.
        /// </summary>
        int OpenFile(SL2PlayList _playList);
        int OpenFile(string _fileName);
        void CloseFile();
        bool Play();
        void Pause();
        void Stop();

        /// <summary>
        /// Takes a long position, while OnChangePos and OnApplyPause report positions as int.
        /// </summary>
        bool SetPosition(long _pos);        // set pos parameter



        // display interface
        void Zoom(double _multiplier);              // zoom open video
        double GetZoom();

        void ChangeVisible(bool _show);             // change display visible
        void ShowEnable(bool _enable);              // enable or disable display video
        bool IsShowEnable();
        void SetAutoScaling(bool _enable);
        bool IsAutoScaling();

        /// <summary>
        /// A method the owner calls, unlike the On-prefixed event members above.
        /// </summary>
        void OnClosing();
        #endregion

        Int32 GetBitrate();
        double GetDuration();
        Boolean GetVBR();
    }
}
