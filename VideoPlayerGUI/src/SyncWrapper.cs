/*
 * Keeps a video player and a separately driven audio player in step on one shared timeline, where
 * the two files may start at different offsets. The video player is created here, and its events
 * arrive in the vPlayer_ handlers. The audio player's owner forwards its events to the public
 * sPlayer_ methods and receives commands through the OnSetStartAudio, OnSetStopAudio and
 * OnSetChangePos events. Both streams feed m_LastPos, which goes to the UI through
 * OnApplyChangePos, and a timer advances it across gaps that neither file covers. The UI calls
 * OpenFile and then the button and slider methods; combined play, pause, stop, end and close
 * results come back through the OnApply events once each relevant side has reported.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

using UVStream;
using RALMEFEN.Utils;

namespace VideoPlayerGUI
{
	public class SyncWrapper : IDisposable
	{
		#region Static

		static readonly ILogTool Log = RALMEFEN.Utils.Log.Instance;

		#endregion

		#region Struct and Enums

		/// <summary>
		/// Per-stream integer pair; init sets both values to -1, which the code treats as not yet
		/// known or not reported.
		/// </summary>
		private struct FilesIntState
		{
			public int video;
			public int audio;

			public void init()
			{
				video = -1;
				audio = -1;
			}
		}

		private struct FilesBoolState
		{
			public bool video;
			public bool audio;

			public void init()
			{
				video = false;
				audio = false;
			}
		}

		/// <summary>
		/// Loop playback state: start is the timeline position the loop jumps back to, and init
		/// sets it to -1.
		/// </summary>
		private struct RingState
		{
			public bool enable;
			public int start;

			public void init()
			{
				enable = false;
				start = -1;
			}
		}

		/// <summary>
		/// Most checks test only for Running; Play tells Paused apart so that a paused video keeps
		/// its position when seeking is off.
		/// </summary>
		private enum FileState
		{
			Stopped,
			Paused,
			Running
		}

		#endregion

		#region Delegates

		public delegate void delegateOnApplyChangePos(int _pos);
		public delegate void delegateOnApplyEnd();
		public delegate void delegateOnApplyFileClose();
		public delegate void delegateOnApplyPause();
		public delegate void delegateOnApplyPlay();
		public delegate void delegateOnApplyRing(bool _enable);
		public delegate void delegateOnApplyStop();
		public delegate void delegateOnSetChangePos(int _pos);
		public delegate void delegateOnSetEnableCtrls(bool _enable);
		public delegate void delegateOnSetFilesSize(int _size);
		public delegate void delegateOnSetNextFile();
		public delegate void delegateOnSetPrevFile();
		public delegate void delegateOnSetStartAudio(int _pos);
		public delegate void delegateOnSetStopAudio();
		public delegate void delegateOnVideoOpenFileError();
		public delegate void delegateOnVideoPlayerCreate();

		#endregion

		#region Fields

		/// <summary>
		/// Tick length of the gap timer in milliseconds; OnTimer adds it to m_LastPos on each tick,
		/// so timeline positions are counted in milliseconds.
		/// </summary>
		private const int TIMER_INTERVAL = 300;
		/// <summary>
		/// A Prev click before this timeline position switches to the previous file instead of
		/// restarting the current one.
		/// </summary>
		private const int PREV_CLICK_PERIOD = 2000;
		private IVideoPlayer m_VideoPlayer = null;

		/// <summary>
		/// Offset between the streams. If positive, the audio position equals the timeline and
		/// video position is timeline minus offset. If negative, the video position equals the
		/// timeline and audio position is timeline plus offset, so -2000 means audio begins at
		/// timeline 2000.
		/// </summary>
		private int m_Difference = 0;
		private FileState m_AudioState = FileState.Stopped;
		private FileState m_VideoState = FileState.Stopped;
		/// <summary>
		/// Start position taken from the audio size report; StartPlay uses it only when position
		/// changes are enabled.
		/// </summary>
		private int m_StartPos = 0;
		/// <summary>
		/// Current shared timeline position, the value ApplyChangePos sends to the UI.
		/// </summary>
		private int m_LastPos = 0;
		/// <summary>
		/// Set while the slider is held, so player updates don't move it under the user.
		/// </summary>
		private bool m_DisableChangePos = false;
		/// <summary>
		/// Set by OnPlayButtonClick and cleared once the players confirm play or pause, so repeated
		/// clicks in between are ignored.
		/// </summary>
		private bool m_BlockButtons = false;
		/// <summary>
		/// Audio position requested by the last seek, or -1; until audio reports exactly this
		/// value, its other reports are dropped.
		/// </summary>
		private int m_ManualAudioChangePos = -1;
		/// <summary>
		/// True after the user paused the video, so audio position reports don't restart it.
		/// </summary>
		private bool m_ManualVideoPaused = false;
		/// <summary>
		/// True when no audio stream is involved; the audio checks are then skipped.
		/// </summary>
		private bool m_OnlyVideo = false;

		/// <summary>
		/// Stream sizes in timeline units, -1 until reported.
		/// </summary>
		private FilesIntState m_FilesSize;
		/// <summary>
		/// Which streams reported loaded; StartPlay runs once the needed ones have.
		/// </summary>
		private FilesBoolState m_FilesLoaded;
		private FilesBoolState m_FilesClosed;
		/// <summary>
		/// Timeline positions at which each stream reported its pause, -1 if not reported.
		/// </summary>
		private FilesIntState m_PausePos;
		private RingState m_RingState;

		private object lockVideoPlayer = new object();
		#endregion

		/// <summary>
		/// WinForms timer ticking on the UI thread; it moves m_LastPos through gaps where no stream
		/// plays.
		/// </summary>
		private Timer m_Timer = null;
		/// <summary>
		/// Fires once per loop length and seeks back to the loop start.
		/// </summary>
		private Timer m_RingTimer = null;

		private Form m_OwnerStored = null;

		#region Properties
		private bool m_EnableChangePosition = false;

		private bool m_VideoEnabled = true;
		private int m_VideoSize = 50;
		private bool m_VideoAutoScaling = true;

		/// <summary>
		/// Set when the video reports its end, which keeps audio reports from restarting it until a
		/// button click or seek clears the flag.
		/// </summary>
		private bool m_VideoFinished = false;
		#endregion

		#region Event Handlers
		/// <summary>
		/// OnSet events are commands to the audio side or the UI, and OnApply events report
		/// combined results; OnSetStartAudio receives -1 on the pause paths.
		/// </summary>
		public event delegateOnSetFilesSize OnSetFilesSize;
		public event delegateOnSetStartAudio OnSetStartAudio;
		public event delegateOnSetStopAudio OnSetStopAudio;
		public event delegateOnSetChangePos OnSetChangePos;
		public event delegateOnSetEnableCtrls OnSetEnableCtrls;
		public event delegateOnApplyChangePos OnApplyChangePos;
		public event delegateOnApplyPlay OnApplyPlay;
		public event delegateOnApplyPause OnApplyPause;
		public event delegateOnApplyStop OnApplyStop;
		public event delegateOnApplyEnd OnApplyEnd;
		public event delegateOnApplyFileClose OnApplyFileClose;
		public event delegateOnApplyRing OnApplyRing;
		public event delegateOnVideoOpenFileError OnVideoOpenFileError;
		public event delegateOnSetPrevFile OnSetPrevFile;
		public event delegateOnSetNextFile OnSetNextFile;
		public event delegateOnVideoPlayerCreate OnVideoPlayerCreate;

		#endregion

		#region Constructor
		/// <summary>
		/// Creates the video player and subscribes to its events. Per-file state is reset in
		/// OpenVideoFile, so that must run before playback. The ring timer gets its interval when a
		/// loop starts.
		/// </summary>
		public SyncWrapper()
		{
			m_VideoPlayer = new UMediaPlayer();
			m_VideoPlayer.OnSetFileSize    += vPlayer_OnSetFileSize;
			m_VideoPlayer.OnChangePos      += vPlayer_OnChangePos;
			m_VideoPlayer.OnFileLoaded     += vPlayer_OnFileLoaded;
			m_VideoPlayer.OnApplyPlay      += vPlayer_OnApplyPlay;
			m_VideoPlayer.OnApplyPause     += vPlayer_OnApplyPause;
			m_VideoPlayer.OnApplyStop      += vPlayer_OnApplyStop;
			m_VideoPlayer.OnApplyEnd       += vPlayer_OnApplyEnd;
			m_VideoPlayer.OnApplyFileClose += vPlayer_OnApplyFileClose;
			m_VideoPlayer.OnError          += vVideoPlayer_OnError;
			m_VideoPlayer.OnRequestPause   += new VideoPlayerEvents.delegateOnRequestPause(vVideoPlayer_OnRequestPause);

			m_Timer         = new Timer();
			m_Timer.Interval = TIMER_INTERVAL;
			m_Timer.Tick    += OnTimer;

			m_RingTimer     = new Timer();
			m_RingTimer.Tick += OnRingTimer;

			m_FilesClosed.init();
		}
		#endregion

		/// <summary>
		/// When the player is a Form, attaches it to the given owner; Show followed by Hide leaves
		/// it hidden, and Play makes it visible later through ChangeVisible. A null owner is
		/// ignored.
		/// </summary>
		public void SetOwner(Form _owner)
		{
			if (_owner != null)
			{
				if( m_OwnerStored != _owner )
				{
					m_OwnerStored = _owner;
				}
				if( m_VideoPlayer != null)
				{
					if( m_VideoPlayer is Form )
					{
						((Form)m_VideoPlayer).Owner = m_OwnerStored;
						((Form)m_VideoPlayer).TopLevel = true;
						((Form)m_VideoPlayer).Show();
						((Form)m_VideoPlayer).Hide();
					}
				}
			}
		}

		#region Video

		#region Function for play file
		/// <summary>
		/// When off, SetPosition accepts only 0, both intervals count as covering every position,
		/// and Play restarts an unpaused video at 0.
		/// </summary>
		public void EnableChangePosition(bool _enable)
		{
			m_EnableChangePosition = _enable;
		}

		/// <summary>
		/// Runs once all needed files are loaded. If video starts first on the timeline (video
		/// only, or a negative offset), the video plays at m_StartPos. Otherwise audio is started,
		/// and sPlayer_OnChangePos starts the video once audio passes the offset.
		/// </summary>
		private void StartPlay()
		{
			if (OnSetEnableCtrls != null)
				OnSetEnableCtrls(true);

			if (m_OnlyVideo || m_Difference < 0)
			{
				Play(m_StartPos);
			}
			else
			{
				if (OnSetStartAudio != null)
					OnSetStartAudio(m_StartPos);
			}
		}

		#endregion

		#region Functions for open/change file/closing
		/// <summary>
		/// Stops both timers and hides and closes the video; per-file state is left for
		/// OpenVideoFile to reset.
		/// </summary>
		public void OnOpenNext()
		{
			if (m_Timer.Enabled)
				m_Timer.Stop();
			
			if (m_RingTimer.Enabled)
				m_RingTimer.Stop();

			m_VideoPlayer.ChangeVisible(false);
			m_VideoPlayer.CloseFile();
		}

		public void OnClosing()
		{
			m_VideoPlayer.OnClosing();
		}
		#endregion

		#region Apply Events

		private void vPlayer_OnApplyPlay()
		{
			Trace.WriteLine("Video Apply Play");
			m_VideoState = FileState.Running;
			SetApplyPlay();
		}

		public void sPlayer_OnApplyPlay()
		{
			Trace.WriteLine("Audio Apply Play");
			m_AudioState = FileState.Running;
			Trace.Write("SyncWrapper::sPlayer_OnApplyPlay m_AudioState = FileState.Running");
			SetApplyPlay();
		}

		/// <summary>
		/// Raises OnApplyPlay only when every stream whose interval contains m_LastPos is running,
		/// or, if neither covers it, only while the gap timer runs. Both play handlers call this,
		/// so the event fires when the last required side confirms.
		/// </summary>
		private void SetApplyPlay()
		{
			bool inAudio = InAudioInterval();
			bool inVideo = InVideoInterval();

			if (!m_OnlyVideo)
			{
				if (inAudio && m_AudioState != FileState.Running)
				{
					return;
				}
			}
			if (inVideo && m_VideoState != FileState.Running)
			{
				return;
			}

			if (!inAudio && !inVideo && !m_Timer.Enabled)
				return;

			if (OnApplyPlay != null)
				OnApplyPlay();

			m_BlockButtons = false;
		}

		private void vPlayer_OnApplyPause(int _pos)
		{
			if (m_VideoState != FileState.Running)
				return;

			Trace.WriteLine("Video Apply Pause");
			m_VideoState = FileState.Paused;

			// A positive offset moves the video position onto the timeline, for example offset
			// 3000 and video 1500 give 4500.
			if (m_Difference > 0)
				_pos += m_Difference;

			m_PausePos.video = _pos;
			SetApplyPause();
		}

		public void sPlayer_OnApplyPause(int _pos)
		{
			if (m_AudioState != FileState.Running)
				return;

			Trace.WriteLine("Audio Apply Pause");
			m_AudioState = FileState.Paused;
			Trace.Write("SyncWrapper::sPlayer_OnApplyPause m_AudioState = FileState.Paused");

			// A negative offset is subtracted, for example offset -2000 and audio 5000 give
			// timeline 7000.
			if (m_Difference < 0)
				_pos -= m_Difference;

			m_PausePos.audio = _pos;
			SetApplyPause();
		}

		/// <summary>
		/// Fires only when neither stream is running, that is, after the last running side has
		/// paused.
		/// </summary>
		private void SetApplyPause()
		{
			if (m_AudioState != FileState.Running && m_VideoState != FileState.Running)
			{
				SetPausePos();
				if (OnApplyPause != null)
					OnApplyPause();
				m_BlockButtons = false;
			}
		}

		/// <summary>
		/// Takes the smaller of the two reported pause positions, or the one that was reported,
		/// then clears both for the next pause; for example video 7100 and audio 7000 give 7000.
		/// </summary>
		private void SetPausePos()
		{
			if (m_PausePos.video != -1 && m_PausePos.audio != -1)
			{
				if (m_PausePos.video > m_PausePos.audio)
				{
					m_LastPos = m_PausePos.audio;
				}
				else
				{
					m_LastPos = m_PausePos.video;
				}
			}
			else if (m_PausePos.audio == -1)
			{
				m_LastPos = m_PausePos.video;
			}
			else if(m_PausePos.video == -1)
			{
				m_LastPos = m_PausePos.audio;
			}

			m_PausePos.init();
		}

		private void vPlayer_OnApplyStop()
		{
			if (m_VideoState != FileState.Running)
				return;

			m_VideoState = FileState.Stopped;

			// A video size plus a negative offset below zero means the video ends before audio
			// starts (size 3000, offset -5000). The gap timer then carries m_LastPos on until
			// OnTimer starts the audio. Otherwise the stop completes once audio isn't running.
			if( (m_FilesSize.video + m_Difference) < 0 )
			{
				if (m_FilesSize.video != -1)
				{
					m_Timer.Start();
					return;
				}
			}
			else if( m_AudioState != FileState.Running )
			{
				SetApplyStop();
			}
		}

		public void sPlayer_OnApplyStop()
		{
			if (m_AudioState != FileState.Running)
				return;

			m_AudioState = FileState.Stopped;
			Trace.Write("SyncWrapper::sPlayer_OnApplyStop m_AudioState = FileState.Stopped");

			// Audio ends before the video starts when its size minus a positive offset is not
			// above zero (size 2000, offset 2000); the gap timer bridges to the video start.
			if( (m_FilesSize.audio - m_Difference) <= 0 )
			{
				if (m_FilesSize.audio != -1)
				{
					m_Timer.Start();
					return;
				}
			}
			else if( m_VideoState != FileState.Running )
			{
				SetApplyStop();
			}
		}

		/// <summary>
		/// Resets the timeline to 0, publishes it unless the slider is held, and hides the video.
		/// </summary>
		private void SetApplyStop()
		{
			m_LastPos = 0;

			if (OnApplyStop != null)
				OnApplyStop();

			ApplyChangePos();
			m_VideoPlayer.ChangeVisible(false);
		}

		/// <summary>
		/// Treats a player error as end and stop of the video before stopping the player and
		/// reporting the error; vPlayer_OnApplyStop acts only if the video was running.
		/// </summary>
		private void vVideoPlayer_OnError(string message)
		{
			vPlayer_OnApplyEnd();
			vPlayer_OnApplyStop();

			m_VideoPlayer.Stop();

			if (OnVideoOpenFileError != null)
				OnVideoOpenFileError();
		}

		/// <summary>
		/// The video ends on the timeline at its size plus the offset, and OnApplyEnd is raised
		/// only when that lies beyond the audio size (10000 + 2000 &gt; 11000).
		/// </summary>
		private void vPlayer_OnApplyEnd()
		{
			m_VideoFinished = true;
			if ((m_FilesSize.video + m_Difference) > m_FilesSize.audio)
			{
				if (OnApplyEnd != null)
					OnApplyEnd();
			}
		}

		public void sPlayer_OnApplyEnd()
		{
			// Mirrors the video check: the audio end, its size minus the offset, is compared with
			// the video size.
			if( (m_FilesSize.audio - m_Difference) > m_FilesSize.video )
			{
				if (OnApplyEnd != null)
					OnApplyEnd();
			}
		}

		public void sPlayer_OnApplyFileClose()
		{
			if (m_OnlyVideo)
				return;

			m_FilesClosed.audio = true;
			SetApplyFileClose();
		}

		private void vPlayer_OnApplyFileClose()
		{
			m_FilesClosed.video = true;
			SetApplyFileClose();
		}

		private void SetApplyFileClose()
		{
			// Close is reported once both sides have closed, or video alone in video-only mode,
			// and the flags are then reset for the next file.
			if ((m_FilesClosed.audio || m_OnlyVideo) && m_FilesClosed.video)
			{
				if (OnApplyFileClose != null)
					OnApplyFileClose();
				m_FilesClosed.init();
			}
		}

		#endregion

		#region Init Events

		public void sPlayer_OnSetFileSize(int _size, int _startPos)
		{
			// Non-positive sizes are ignored.
			if (_size > 0)
			{
				SetFilesSize(false, _size);

				if (m_EnableChangePosition)
					m_StartPos = _startPos;
			}
		}

		private void vPlayer_OnSetFileSize(int _size)
		{
			SetFilesSize(true, _size);
		}

		/// <summary>
		/// Video-only mode reports the video size at once. Otherwise this waits for both sizes,
		/// shifts the later-starting stream by the offset and reports the later end. For example
		/// video 10000, audio 8000 and offset 3000 give a video end of 13000, which is reported. A
		/// zero video size with seeking off is replaced by that length.
		/// </summary>
		private void SetFilesSize(bool _video, int _size)
		{
			if (_video)
				m_FilesSize.video = _size;
			else
				m_FilesSize.audio = _size;

			if( m_OnlyVideo && m_FilesSize.video != -1)
			{
				if (OnSetFilesSize != null)
					OnSetFilesSize(m_FilesSize.video);
				return;
			}

			if (m_FilesSize.video != -1 && m_FilesSize.audio != -1)
			{
				int video = m_FilesSize.video;
				int audio = m_FilesSize.audio;

				if (m_Difference < 0)
					audio -= m_Difference;
				else
					video += m_Difference;

				int maxSize = audio;

				if (video > maxSize)
					maxSize = video;

				if (!m_EnableChangePosition && m_FilesSize.video == 0)
					m_FilesSize.video = maxSize;

				if (OnSetFilesSize != null)
					OnSetFilesSize(maxSize);
			}
		}

		#endregion

		#region Change Position Events
		/// <summary>
		/// While the video runs it drives the timeline, and audio reports are ignored. With the
		/// video idle, audio moves the timeline; for a non-negative offset, the video starts once
		/// audio passes the offset (offset 2000, audio 2300 gives video from 300). It doesn't start
		/// if the user paused it, it has finished, or the position lies past its end.
		/// </summary>
		public void sPlayer_OnChangePos(int _pos)
		{
			// After a seek, reports from before it are dropped until audio reaches the requested
			// position.
			if (m_ManualAudioChangePos != -1)
			{
				if (_pos != m_ManualAudioChangePos)
					return;
				m_ManualAudioChangePos = -1;
			}

			if (m_AudioState != FileState.Running)
				return;

			if (m_VideoState != FileState.Running)
			{
				if (_pos == 0)
					return;

				if (m_Difference >= 0)
				{
					if (_pos > m_Difference && (!m_ManualVideoPaused) && (_pos - m_Difference) < m_FilesSize.video  && !m_VideoFinished)
					{
						Trace.WriteLine("Video start at " + (_pos - m_Difference));
						Play(_pos - m_Difference);
					}
				}
				else
				{
					// With a negative offset, the audio position minus the offset gives the
					// timeline.
					_pos -= m_Difference;

				}

				m_LastPos = _pos;

				ApplyChangePos();
			}
		}

		private void vVideoPlayer_OnRequestPause(bool pause)
		{
			OnPlayButtonClick();
		}
		
		/// <summary>
		/// Video reports drive the timeline while the video runs. With a negative offset the video
		/// position equals the timeline, and audio is started once the timeline passes the audio
		/// start.
		/// </summary>
		private void vPlayer_OnChangePos(int _pos)
		{
			if (m_VideoState != FileState.Running)
				return;

			if (m_OnlyVideo)
			{
				ApplyChangePos();
			}

			if (m_Difference < 0)
			{
				if (_pos + m_Difference > 0 && m_AudioState != FileState.Running)
				{
					if (OnSetStartAudio != null)
					{

						OnSetStartAudio(GetCurrentAudioPos());
					}
				}
			}
			else
			{
				// With a non-negative offset, the video position plus the offset gives the
				// timeline.
				_pos += m_Difference;
				
			}

			m_LastPos = _pos;

			ApplyChangePos();
		}

		/// <summary>
		/// Advances m_LastPos by one tick. Once the timeline reaches the idle stream's start, this
		/// starts that stream and stops itself; until then it publishes the position. With offset
		/// 1000, a step from 900 to 1200 passes 1000 and plays the video at 200.
		/// </summary>
		private void OnTimer(Object myObject, EventArgs myEventArgs)
		{
			m_LastPos += TIMER_INTERVAL;
			if( m_Difference < 0 )
			{
				if( ((m_LastPos + m_Difference) > 0) && m_AudioState != FileState.Running)
				{
					if (OnSetStartAudio != null)
						OnSetStartAudio(GetCurrentAudioPos());
					m_Timer.Stop();
					return;
				}
			}
			else
			{
				if( m_LastPos > m_Difference && m_VideoState != FileState.Running )
				{
					Play(GetCurrentVideoPos());
					m_Timer.Stop();
					return;
				}
			}
			ApplyChangePos();
		}

		private void ApplyChangePos()
		{
			if (m_DisableChangePos)
				return;

			if (OnApplyChangePos != null)
				OnApplyChangePos(m_LastPos);
		}

		#endregion

		#region FileLoaded

		private void vPlayer_OnFileLoaded()
		{
			FileLoaded(true);
		}

		public void sPlayer_OnFileLoaded()
		{
			FileLoaded(false);
		}

		/// <summary>
		/// Records which stream loaded. When the video alone is loaded in video-only mode, or both
		/// are, this resets the flags and starts playback once.
		/// </summary>
		public void FileLoaded(bool _video)
		{
			if(_video)
				m_FilesLoaded.video = true;
			else
				m_FilesLoaded.audio = true;

			if ((m_OnlyVideo && m_FilesLoaded.video) || (m_FilesLoaded.video && m_FilesLoaded.audio))
			{
				m_FilesLoaded.init();
				StartPlay();
			}
		}

		#endregion

		#region Open Video File Functions
		/// <summary>
		/// Writes the digits with dashes after the fourth, sixth and eighth, so 1234567890 becomes
		/// "1234-56-78-90".
		/// </summary>
		private static string CallIDtoString(long callLID)
		{
			string ci = string.Empty;
			string sci = callLID.ToString();
			for (int i = 0; i < sci.Length; ++i)
			{
				ci += sci[i];
				if (i == 3 || i == 5 || i == 7)
					ci += "-";
			}
			return ci;
		}

		/// <summary>
		/// Playlist overload: no offset, and only_video decides whether audio takes part.
		/// </summary>
		public int OpenFile(SL2PlayList playlist, bool only_video = false)
		{
			m_OnlyVideo = only_video;
			m_Difference = 0;
			return OpenVideoFile(playlist);
		}

		/// <summary>
		/// Opens the video to run with audio at the given offset, which follows the m_Difference
		/// rules.
		/// </summary>
		public int OpenFile(VideoFileInfo _vfi, int _diff)
		{
			m_OnlyVideo = false;
			m_Difference = _diff;
			return OpenVideoFile(_vfi);
		}

		/// <summary>
		/// Video only, no offset.
		/// </summary>
		public int OpenFile(VideoFileInfo _vfi)
		{
			m_OnlyVideo = true;
			m_Difference = 0;
			return OpenVideoFile(_vfi);
		}

		/// <summary>
		/// Turns off an active loop in the UI, resets all per-file state and opens the file; a
		/// nonzero result hides the video window, which casts the player to Form.
		/// </summary>
		private int OpenVideoFile(SL2PlayList playlist)
		{
			m_FilesSize.init();
			m_FilesLoaded.init();
			m_PausePos.init();

			if (m_RingState.enable && OnApplyRing != null)
				OnApplyRing(false);
			m_RingState.init();

			m_Timer.Stop();
			m_RingTimer.Stop();
			m_LastPos = 0;
			m_StartPos = 0;
			m_ManualAudioChangePos = -1;
			m_AudioState = FileState.Stopped;
			m_VideoState = FileState.Stopped;
			m_DisableChangePos = false;
			m_BlockButtons = false;
			m_ManualVideoPaused = false;
			m_VideoFinished = false;

			int ret = m_VideoPlayer.OpenFile(playlist);

			if (ret != 0)
				((Form)m_VideoPlayer).Hide();

			return ret;
		}

		/// <summary>
		/// Does the same reset as the playlist overload, then opens by path or URL.
		/// </summary>
		private int OpenVideoFile(VideoFileInfo _vfi)
		{
			string _filePath = _vfi.VideoFilePathOrUrl;

			m_FilesSize.init();
			m_FilesLoaded.init();
			m_PausePos.init();

			if (m_RingState.enable && OnApplyRing != null)
				OnApplyRing(false);
			m_RingState.init();

			m_Timer.Stop();
			m_RingTimer.Stop();
			m_LastPos = 0;
			m_StartPos = 0;
			m_ManualAudioChangePos = -1;
			m_AudioState = FileState.Stopped;
			m_VideoState = FileState.Stopped;
			m_DisableChangePos = false;
			m_BlockButtons = false;
			m_ManualVideoPaused = false;
			m_VideoFinished = false;

			string channelInfo;
			if (_vfi.CallId > 0 && _vfi.ChannelId > 0)
				channelInfo = _vfi.CallId + "/" + _vfi.ChannelId + " - " + _vfi.StTime;
			else
				if (_vfi.CallId > 0 && _vfi.ChannelId == 0)
					channelInfo = CallIDtoString(_vfi.CallId) + "/IP" + " - " + _vfi.StTime;

			int ret = m_VideoPlayer.OpenFile(_filePath);

			if (ret != 0)
				((Form)m_VideoPlayer).Hide();

			return ret;
		}
		#endregion

		#region Video Enabled (VideoPlayControl)

		public bool GetVideoEnabled()
		{
			return m_VideoEnabled;
		}

		/// <summary>
		/// Only a switch from enabled to disabled hides and closes the video; enabling just stores
		/// the flag.
		/// </summary>
		public void SetVideoEnabled(bool _enabled)
		{ 
			if(m_VideoEnabled == true && _enabled == false)
			{
				m_VideoPlayer.ShowEnable(_enabled);
				m_VideoPlayer.CloseFile();
			}

			m_VideoEnabled = _enabled; 
		}
		#endregion

		#region Video Size(VideoPlayControl)
		/// <summary>
		/// Converts the zoom factor to a percentage: 0.5 gives 50.
		/// </summary>
		public int GetVideoSize()
		{
			return (int)Math.Round(m_VideoPlayer.GetZoom() * 100);
		}
		/// <summary>
		/// Converts the percentage to a factor: 75 gives 0.75.
		/// </summary>
		public void SetVideoSize(int _percent)
		{
			m_VideoSize = _percent;
			m_VideoPlayer.Zoom((_percent * 1.0) / 100);
		}
		#endregion

		#region Video Auto Scaling
		public bool GetVideoAutoScaling()
		{
			return m_VideoPlayer.IsAutoScaling();
		}
		public void SetVideoAutoScaling(bool _enabled)
		{
			m_VideoAutoScaling = _enabled;
			m_VideoPlayer.SetAutoScaling(_enabled);
		}
		#endregion

		#region Video Functions

		/// <summary>
		/// Shows the video and plays from pos. With seeking off, an unpaused video restarts at 0. A
		/// paused one keeps pos, but SetPosition refuses non-zero values, so playback resumes where
		/// it paused.
		/// </summary>
		private void Play(int pos)
		{
			m_VideoPlayer.ChangeVisible(true);

			if ((m_VideoState != FileState.Paused) && (!m_EnableChangePosition))
				pos = 0;

			SetPosition(pos);
			m_VideoPlayer.Play();
		}

		private void Pause()
		{
			m_VideoPlayer.Pause();
		}		
		
		private void Stop()
		{
			m_VideoPlayer.Stop();
		}

		/// <summary>
		/// With seeking off, refuses non-zero positions and returns false without touching the
		/// player.
		/// </summary>
		private bool SetPosition(int pos)
		{
			if (!m_EnableChangePosition && (pos != 0))
				return false;

			return m_VideoPlayer.SetPosition(pos);
		}

		/// <summary>
		/// Checks whether m_LastPos lies in the audio span, which is always true with seeking off.
		/// Offset -2000 with audio 8000 gives a span of 2000..10000; with a non-negative offset the
		/// span is 0..audio size.
		/// </summary>
		private bool InAudioInterval()
		{
			if (!m_EnableChangePosition)
				return true;
			if (m_Difference < 0)
			{
				if (((m_LastPos + m_Difference) >= 0) && (m_LastPos <= (m_FilesSize.audio - m_Difference)))
					return true;
			}
			else
			{
				if (m_LastPos <= m_FilesSize.audio)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Video span: 0..size for a negative offset, otherwise offset..size+offset, so offset 3000
		/// with size 5000 gives 3000..8000.
		/// </summary>
		private bool InVideoInterval()
		{
			if (!m_EnableChangePosition)
				return true;
			if(m_Difference < 0)
			{
				if (m_LastPos <= m_FilesSize.video)
					return true;
			}
			else
			{
				if ((m_LastPos >= m_Difference) && (m_LastPos <= (m_FilesSize.video + m_Difference)))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Maps the timeline to a video position clamped at 0: timeline 1000 with offset 3000 gives
		/// 0.
		/// </summary>
		private int GetCurrentVideoPos()
		{
			int currPos = m_LastPos;
			if (m_Difference > 0)
				currPos -= m_Difference;
			if (currPos < 0)
				currPos = 0;
			return currPos;
		}

		/// <summary>
		/// Maps the timeline to an audio position clamped at 0: timeline 1500 with offset -2000
		/// gives 0.
		/// </summary>
		private int GetCurrentAudioPos()
		{
			int currPos = m_LastPos;
			if (m_Difference < 0)
				currPos += m_Difference;
			if (currPos < 0)
				currPos = 0;
			return currPos;
		}

		/// <summary>
		/// Toggles play and pause for each stream that covers m_LastPos. When neither covers it,
		/// this toggles the gap timer and raises OnApplyPlay or OnApplyPause itself, since no
		/// player will confirm.
		/// </summary>
		public void OnPlayButtonClick()
		{
			m_VideoFinished = false;
			bool inVideo = InVideoInterval();
			bool inAudio = InAudioInterval();

			if (inVideo || inAudio)
			{
				// Further clicks are ignored until SetApplyPlay or SetApplyPause clears the block.
				if (m_BlockButtons == true)
					return;
				m_BlockButtons = true;
			}

			m_ManualVideoPaused = false;

			FileState state = FileState.Stopped;
			if (m_VideoState == FileState.Running || m_AudioState == FileState.Running || m_Timer.Enabled)
				state = FileState.Running;

			// A loop pauses along with playback: the ring timer stops on pause and restarts on
			// play.
			if (m_RingState.enable)
			{
				if (state == FileState.Running)
					m_RingTimer.Stop();
				else
					m_RingTimer.Start();
			}

			if (!m_OnlyVideo)
			{
				if (inAudio)
				{
					if (m_AudioState == FileState.Running)
					{
						Trace.WriteLine("Audio Pause");
						if (OnSetStartAudio != null)
							OnSetStartAudio(-1);
					}
					else
					{
						Trace.WriteLine("Audio play at " + GetCurrentAudioPos());
						if (OnSetStartAudio != null)
							OnSetStartAudio(GetCurrentAudioPos());
					}
				}
			}

			if (inVideo)
			{
				if (m_VideoState == FileState.Running)
				{
					Pause();
					m_ManualVideoPaused = true;
					Trace.WriteLine("Video pause");
				}
				else
				{
					Play(GetCurrentVideoPos());
					Trace.WriteLine("Video play at " + GetCurrentVideoPos());
				}
			}

			if (!inVideo && !inAudio)
			{
				if (m_Timer.Enabled)
				{
					if (OnApplyPause != null)
						OnApplyPause();
					m_Timer.Stop();
					return;
				}

				if (OnApplyPlay != null)
					OnApplyPlay();
				
				m_Timer.Start();
			}
		}

		/// <summary>
		/// Cancels any loop, stops each running stream and the gap timer, then SetApplyStop resets
		/// the timeline to 0.
		/// </summary>
		public void OnStopButtonClick()
		{
			m_ManualVideoPaused = false;
			m_BlockButtons = false;
			m_VideoFinished = false;
			if(m_RingState.enable)
			{
				m_RingState.enable = false;
				m_RingTimer.Stop();
				if (OnApplyRing != null)
					OnApplyRing(false);
			}

			if(m_VideoState == FileState.Running)
			{
				m_VideoState = FileState.Stopped;
				Stop();
			}

			if (m_AudioState == FileState.Running)
			{
				m_AudioState = FileState.Stopped;
				Trace.Write("SyncWrapper::OnStopButtonClick m_AudioState = FileState.Stopped");
				if (OnSetStopAudio != null)
					OnSetStopAudio();
			}

			if (m_Timer.Enabled)
				m_Timer.Stop();

			SetApplyStop();
		}

		/// <summary>
		/// Freezes UI position updates until OnPosMouseUp.
		/// </summary>
		public void OnPosMouseDown()
		{
			m_DisableChangePos = true;
		}

		/// <summary>
		/// Seeks to a timeline position: streams that cover it are moved there, streams that don't
		/// are paused, and if nothing covers it during playback the gap timer takes over. state
		/// records whether playback was active beforehand, so a seek while stopped only positions
		/// the streams.
		/// </summary>
		public void OnPosMouseUp(int _pos)
		{
			m_DisableChangePos = false;
			m_ManualVideoPaused = false;
			m_VideoFinished = false;
			
			// With seeking off, only a jump to 0 is allowed.
			if (!m_EnableChangePosition && _pos != 0)
				return;

			// During a loop, seeks other than to the loop start are refused, and the slider is
			// restored from m_LastPos.
			if (m_RingState.enable && _pos != m_RingState.start)
			{
				ApplyChangePos();
				return;
			}

			m_LastPos = _pos;

			bool inVideo = InVideoInterval();
			bool inAudio = InAudioInterval();

			FileState state = FileState.Stopped;

			if (m_VideoState == FileState.Running || m_AudioState == FileState.Running || m_Timer.Enabled)
				state = FileState.Running;

			if (inVideo)
			{
				if (m_Timer.Enabled)
					m_Timer.Stop();

				if (m_AudioState == FileState.Running && !inAudio)
				{
					m_AudioState = FileState.Paused;
					Trace.Write("SyncWrapper::OnPosMouseUp(inVideo) m_AudioState = FileState.Paused");
					if (OnSetStartAudio != null)
						OnSetStartAudio(-1);
				}

				if (m_VideoState != FileState.Running && state == FileState.Running)
					Play(GetCurrentVideoPos());
				else
					SetPosition(GetCurrentVideoPos());
			}

			if (inAudio)
			{
				if (m_Timer.Enabled)
					m_Timer.Stop();

				if (m_VideoState == FileState.Running && !inVideo)
				{
					m_VideoState = FileState.Paused;
					Pause();
				}

				if (m_AudioState != FileState.Running && state == FileState.Running)
				{
					if (OnSetStartAudio != null)
						OnSetStartAudio(GetCurrentAudioPos());
				}
				else
				{
					if (OnSetChangePos != null)
					{
						int currPos = GetCurrentAudioPos();
						OnSetChangePos(currPos);
						// Stores the target so sPlayer_OnChangePos drops older audio reports.
						m_ManualAudioChangePos = currPos;
					}
				}
			}

			if (!inVideo && !inAudio)
			{
				if (state != FileState.Running)
					return;
				
				if (m_VideoState == FileState.Running)
				{
					m_VideoState = FileState.Paused;
					Pause();
				}

				if (m_AudioState == FileState.Running)
				{
					m_AudioState = FileState.Paused;
					Trace.Write("SyncWrapper::OnPosMouseUp(!inVideo && !inAudio) m_AudioState = FileState.Paused");
					if (OnSetStartAudio != null)
						OnSetStartAudio(-1);
				}

				if (!m_Timer.Enabled)
					m_Timer.Start();
			}
		}

		/// <summary>
		/// Within the first PREV_CLICK_PERIOD of the timeline this moves to the previous file.
		/// Later, it seeks back to 0 and, if nothing was playing, publishes the position.
		/// </summary>
		public void OnPrevButtonClick()
		{
			m_ManualVideoPaused = false;
			m_BlockButtons = false;
			m_VideoFinished = false;
			if (m_LastPos < PREV_CLICK_PERIOD)
			{
				if (OnSetPrevFile != null)
					OnSetPrevFile();
				return;
			}

			FileState state = FileState.Stopped;
			if (m_VideoState == FileState.Running || m_AudioState == FileState.Running || m_Timer.Enabled)
				state = FileState.Running;

			OnPosMouseUp(0);
			if (state == FileState.Stopped)
				ApplyChangePos();
		}

		public void OnNextButtonClick()
		{
			m_ManualVideoPaused = false;
			m_BlockButtons = false;
			m_VideoFinished = false;
			if (OnSetNextFile != null)
				OnSetNextFile();
		}

		/// <summary>
		/// Stops the timers, returns to the stopped state at 0 and closes the video.
		/// </summary>
		public void CloseFile()
		{
			if (m_Timer.Enabled)
				m_Timer.Stop();

			if (m_RingTimer.Enabled)
				m_RingTimer.Stop();

			SetApplyStop();
			m_VideoPlayer.CloseFile();
		}
		#endregion

		#endregion

		#region Ring Events

		/// <summary>
		/// Toggles a loop that ends at the current position. The loop start is m_LastPos minus
		/// _ringSize, clamped at 0, and the ring timer seeks back to it once per loop length.
		/// Position 5000 with size 3000 loops from 2000 every 3000 ms; position 1000 loops from 0
		/// every 1000 ms. At position 0 nothing happens.
		/// </summary>
		public void OnRingButtonClick(int _ringSize)
		{
			m_ManualVideoPaused = false;
			m_VideoFinished = false;
			if (!m_RingState.enable)
			{
				int ringSize = _ringSize;
				int ringStart = m_LastPos;

				if (ringStart <= 0)
					return;

				int ringEnd = ringStart - _ringSize;

				if (ringEnd < 0)
				{
					ringSize = ringStart;
					ringEnd = 0;
				}

				// Set before OnPosMouseUp, so that its loop check accepts the jump to ringEnd.
				m_RingState.enable = true;
				m_RingState.start = ringEnd;

				OnPosMouseUp(ringEnd);

				m_RingTimer.Interval = ringSize;
				m_RingTimer.Start();

				if (OnApplyRing != null)
					OnApplyRing(true);

				return;
			}

			m_RingState.enable = false;
			m_RingTimer.Stop();

			if (OnApplyRing != null)
				OnApplyRing(false);
		}

		private void OnRingTimer(Object myObject, EventArgs myEventArgs)
		{
			OnPosMouseUp(m_RingState.start);
		}

		#endregion

		#region VideoWrapperForm change in Control
		/// <summary>
		/// Turns the video form into a borderless child that fills a UserControl; WinForms adds a
		/// form as a child control only once TopLevel is false. The form is added only to an empty
		/// container, so repeated calls keep one copy.
		/// </summary>
		public bool WrapVideoInControl()
		{
			Form videoForm = (Form)m_VideoPlayer;

			if (videoForm == null)
				return false;

			videoForm.TopLevel = false;
			videoForm.FormBorderStyle = FormBorderStyle.None;
			videoForm.Dock = DockStyle.Fill;

			if(m_VideoControl == null)
				m_VideoControl = new UserControl();

			if (m_VideoControl.Controls.Count > 0)
				if (m_VideoControl.Controls[0] != videoForm)
					if (m_VideoControl.Controls[0] == null)
						m_VideoControl.Controls.Clear();

			if (m_VideoControl.Controls.Count == 0)
				m_VideoControl.Controls.Add(videoForm);

			return true;
		}

		/// <summary>
		/// Detaches the video form from the container and drops the container reference.
		/// </summary>
		public void DisposeVideoControl()
		{
			if (m_VideoControl != null)
			{
				m_VideoControl.Controls.Clear();
				m_VideoControl = null;
			}
		}

		UserControl m_VideoControl = null;
		public UserControl GetVideoControl()
		{
			return m_VideoControl;
		}
		#endregion

		#region IDisposable Members
		
		delegate void delegateOnSetControl(Control _ctrl);
		delegate void delegateOnChangeVisible(bool _show);

		/// <summary>
		/// Stops and disposes both timers and closes the file. It then processes pending window
		/// messages while the handlers are still attached, before unsubscribing and closing the
		/// form. Exceptions are logged and not rethrown.
		/// </summary>
		public void Dispose()
		{
			try
			{
				m_Timer.Stop();
				m_Timer.Dispose();
				m_RingTimer.Stop();
				m_RingTimer.Dispose();

				lock (lockVideoPlayer)
				{
					if (m_VideoPlayer != null)
					{
						m_VideoPlayer.CloseFile();

						System.Windows.Forms.Application.DoEvents();

						m_VideoPlayer.OnSetFileSize    -= vPlayer_OnSetFileSize;
						m_VideoPlayer.OnChangePos      -= vPlayer_OnChangePos;
						m_VideoPlayer.OnFileLoaded     -= vPlayer_OnFileLoaded;
						m_VideoPlayer.OnApplyPlay      -= vPlayer_OnApplyPlay;
						m_VideoPlayer.OnApplyPause     -= vPlayer_OnApplyPause;
						m_VideoPlayer.OnApplyStop      -= vPlayer_OnApplyStop;
						m_VideoPlayer.OnApplyEnd       -= vPlayer_OnApplyEnd;
						m_VideoPlayer.OnApplyFileClose -= vPlayer_OnApplyFileClose;
						m_VideoPlayer.OnError          -= vVideoPlayer_OnError;
						m_VideoPlayer.OnRequestPause   -= vVideoPlayer_OnRequestPause;

						((Form)m_VideoPlayer).Close();
						((Form)m_VideoPlayer).Dispose();

						m_VideoPlayer = null;
					}
				}
			}
			catch(Exception ex)
			{
				Log.Exception(ex).Error("SyncWrapper.Dispose() throw Exception: {0}", ex.Message);
			}
		}
		
		#endregion
	}
}
