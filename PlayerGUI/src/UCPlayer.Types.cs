/*
 * Holds the nested types that support the UCPlayer control: the stretcher range, the indices of
 * the engine's processing objects, file and file-group descriptors, and delegate signatures for
 * player callbacks. The StateChanged and AbsoluteTimeChanged events keep their handler lists with
 * a lock-free compare-and-swap loop, so subscribers may attach or detach from any thread.
 * PlayerPlay, PlayerStop and SetPosition let macro code drive the player through the same handlers
 * the buttons use. Event argument classes and UltraButtonEx, a button that swaps between two image
 * sets, sit alongside.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Runtime.Versioning;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using CLIWrapper;
using DigitalSignatureModels;
using ErrorsHandling;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using NetUtils;
using OscillogramBuilder;
using OscillogramBuilder.OscilloBox;
using UVStream;

namespace PlayerGUI
{
	public partial class UCPlayer : UserControl
	{
		#region Messaggio da form
		public delegate void OnChecked();

		#endregion Messaggio da form

		#region COSTANTS
		/// <summary>
		/// Bounds and start value for the stretcher coefficient k: it runs from -7 to 6, fourteen
		/// steps in all, with 0 as the initial value inside that range.
		/// </summary>
		private enum Constants
		{
			MIN_STRETCHER_K = -7,
			MAX_STRETCHER_K = 6
			,
			INIT_STRETCHER_K = 0
			,
		}
		/// <summary>
		/// Processing objects of the player by their index in the engine (the order of CLIWrapper.ObjectOrder).
		/// </summary>
		internal enum ObjectButtonID
		{
			/// <summary>
			/// Values are implicit (AGC = 0, Denoiser = 1, SpeechSearch = 2), so inserting or
			/// reordering members shifts every later index and breaks the match with the engine's
			/// object order.
			/// </summary>
			AGC,
			Denoiser,
			SpeechSearch
		}
		#endregion COSTANTS

		#region UPDATED 2015-07-25 Oscillogram
		/// <summary>
		/// Subscription takes no lock: it reads the current delegate, builds a combined one, and
		/// publishes it with Interlocked.CompareExchange only if the field still holds what was
		/// read.
		/// </summary>
		public event EventHandler<StateChangedEventArgs> StateChanged
		{
			add
			{
				EventHandler<StateChangedEventArgs> oldHandler, prevHandler;
				oldHandler = stateChanged;
				do
				{
					prevHandler = oldHandler;
					EventHandler<StateChangedEventArgs> newHandler = ( EventHandler<StateChangedEventArgs> )Delegate.Combine( prevHandler, value );
					// CompareExchange returns the value it found there; if another thread changed
					// the field meanwhile, that value differs from prevHandler and the loop
					// retries on top of it, so no concurrent subscription is lost.
					oldHandler = System.Threading.Interlocked.CompareExchange( ref stateChanged, newHandler, prevHandler );
				} while( ( object )oldHandler != ( object )prevHandler );
			}
			remove
			{
				EventHandler<StateChangedEventArgs> oldHandler, prevHandler;
				oldHandler = stateChanged;
				do
				{
					prevHandler = oldHandler;
					// Delegate.Remove drops the last matching occurrence of value; removing a
					// handler that was never added leaves the list unchanged, and removing the
					// only one leaves null.
					EventHandler<StateChangedEventArgs> newHandler = ( EventHandler<StateChangedEventArgs> )Delegate.Remove( prevHandler, value );
					oldHandler = System.Threading.Interlocked.CompareExchange( ref stateChanged, newHandler, prevHandler );
				} while( ( object )oldHandler != ( object )prevHandler );
			}
		}


		/// <summary>
		/// Same compare-and-swap pattern as StateChanged, applied to the absoluteTimeChanged
		/// delegate.
		/// </summary>
		public event EventHandler<AbsoluteTimeChangedEventArgs> AbsoluteTimeChanged
		{
			add
			{
				EventHandler<AbsoluteTimeChangedEventArgs> oldHandler, prevHandler;
				oldHandler = absoluteTimeChanged;
				do
				{
					prevHandler = oldHandler;
					EventHandler<AbsoluteTimeChangedEventArgs> newHandler = ( EventHandler<AbsoluteTimeChangedEventArgs> )Delegate.Combine( prevHandler, value );
					oldHandler = System.Threading.Interlocked.CompareExchange( ref absoluteTimeChanged, newHandler, prevHandler );
				} while( ( object )oldHandler != ( object )prevHandler );
			}
			remove
			{
				EventHandler<AbsoluteTimeChangedEventArgs> oldHandler, prevHandler;
				oldHandler = absoluteTimeChanged;
				do
				{
					prevHandler = oldHandler;
					EventHandler<AbsoluteTimeChangedEventArgs> newHandler = ( EventHandler<AbsoluteTimeChangedEventArgs> )Delegate.Remove( prevHandler, value );
					oldHandler = System.Threading.Interlocked.CompareExchange( ref absoluteTimeChanged, newHandler, prevHandler );
				} while( ( object )oldHandler != ( object )prevHandler );
			}
		}

		#endregion UPDATED 2015-07-25 Oscillogram

		#region Public Methods
		/// <summary>
		/// Дубликат кнопки Стоп для Макроса.
		/// </summary>
		public void PlayerStop()
		{
			// Calls the Stop button's click handler directly, with this control as sender, so a
			// macro stop follows exactly the same path as a user click.
			ultraButtonStop_Click( this, new EventArgs() );
		}

		/// <summary>
		/// Дубликат кнопки Воспроизведение для Макроса.
		/// </summary>
		public void PlayerPlay()
		{
			// Same as PlayerStop, but through the Play button's click handler.
			ultraButtonPlay_Click( this, new EventArgs() );
		}

		/// <summary>
		/// Задать позицию в записи, не сдвигая запись.
		/// </summary>
		public void SetPosition( int pos )
		{
			// Hands pos straight to FormDigitalSignatureOnWatermarkPlay; no range check is made
			// here.
			FormDigitalSignatureOnWatermarkPlay( pos );
		}
		#endregion Public Methods

		#region DTO Classes
		public class FileDescriptor
		{
			public string FileName;
			/// <summary>
			/// Offset in milliseconds, unlike PhonoDescriptor.StartOffsetInSec, which is a double
			/// in seconds; converting between them needs a factor of 1000.
			/// </summary>
			public int StartOffsetInMs;
			public long CallId;
			public int ChannelId;
			public List<TextLabel> Labels;
			public List<TextLabelDesktopEvent> DesktopLoggerLabels;
			/// <summary>
			/// UTC time for start of record
			/// </summary>
			public DateTime StartTime;
		}

		public class FilegroupDescriptor
		{
			/// <summary>
			/// The agent name is fixed at construction; files are added afterwards one at a time
			/// through AddFile.
			/// </summary>
			public FilegroupDescriptor( string _agentName )
			{
				AgentName = _agentName;
			}

			public readonly string AgentName;
			/// <summary>
			/// Builds the array lazily from m_files and reuses it on later reads, so repeated reads
			/// return the same instance until AddFile runs; with no files added it returns an empty
			/// array.
			/// </summary>
			public FileDescriptor[] Files
			{
				get
				{
					if( m_filesCache == null )
					{
						m_filesCache = m_files.ToArray();
					}

					return m_filesCache;
				}
			}
			public void AddFile( FileDescriptor _file )
			{
				m_files.Add( _file );
				// Drops the cached array so the next read of Files rebuilds it with the new file;
				// without this Files would keep returning the old snapshot.
				m_filesCache = null;
			}

			private List<FileDescriptor> m_files = new List<FileDescriptor>();

			private FileDescriptor[] m_filesCache = null;
		}

		private class PhonoDescriptor
		{
			public string FileName;
			public double StartOffsetInSec;
			public PhonogramDescriptor Phonogram;
		}

		/// <summary>
		/// Data contract for a list of file names; the member is serialized under the name
		/// FileList, and the serializer can fill the protected setter while ordinary code outside
		/// the type and its subclasses cannot.
		/// </summary>
		[DataContract]
		public class Files
		{
			[DataMember( Name = "FileList" )]
			public string[] FileList { get; protected set; }

		}
		#endregion DTO Classes

		#region delegates

		/// <summary>
		/// Callback signatures for player actions; most of them carry a waveoutdevid argument
		/// alongside the value being reported.
		/// </summary>
		internal delegate void delegateOnAruChanged( bool enabled );

		internal delegate void delegateOnBalanceSettingChanged( int val );

		public delegate void delegateOnClickButton( int waveoutdevid );

		internal delegate void delegateOnDenoiserEnabled( bool enabled, int waveoutdevid );
		public delegate void delegateOnLoadComplete();

		internal delegate void delegateOnMixerChanged( int cmd );

		public delegate void delegateOnNextClickButton( bool fromButton );
		internal delegate void delegateOnPositionMouseUp( int pos, int waveoutdevid );

		public delegate void delegateOnPrevButtonClick();

		/// <summary>
		/// Обработчик Click пункта Свойства
		/// </summary>
		/// <param name="PlayerWrapperDevID">Id устройства</param>
		public delegate void delegateOnPropertyClicked( int PlayerWrapperDevID );
		internal delegate void delegateOnRingClick( bool currentRingEnabled, int waveoutdevid );
		internal delegate void delegateOnSettingsButtonClicked( int waveoutdevid );
		internal delegate void delegateOnSpeechSearchEnabled( bool enabled, int waveoutdevid );
		internal delegate void delegateOnStretcherChanged( int k, int waveoutdevid );

		internal delegate void delegateOnVolumeScroll( int pos, int waveoutdevid );

		private delegate void delegateChangeSettings( int code, object[] args );
		private delegate void delegateEndOfFile( int waveoutdevid );

		
		private delegate void delegateMakeMixer( int _channel_id, bool _mute, bool _solo, int _left, int _right, int waveoutdevid );
		private delegate void delegateMakeRingSize( int sizeS );
		private delegate void delegateMixerChange( int cmd );
		private delegate void delegateSetObjectButtonImage( ObjectOrder objectCode, bool enabled, int waveoutdevid );
		#endregion delegates
	}

	/// <summary>
	/// Immutable argument: the position is set once in the constructor and exposed as a readonly
	/// field.
	/// </summary>
	public class PositionChangedEventArgs : EventArgs
	{
		public readonly double Position;

		public PositionChangedEventArgs( double position )
		{
			Position = position;
		}
	}

	/// <summary>
	/// Carries the new PlayerFormState for StateChanged subscribers, fixed at construction.
	/// </summary>
	public class StateChangedEventArgs : EventArgs
	{
		public readonly PlayerFormState State;

		public StateChangedEventArgs( PlayerFormState state )
		{
			State = state;
		}
	}
	/// <summary>
	/// Carries the flag Value and the DateTime Offset together; both are readonly and set only in
	/// the constructor.
	/// </summary>
	public class AbsoluteTimeChangedEventArgs : EventArgs
	{
		public readonly bool Value;
		public readonly DateTime Offset;

		public AbsoluteTimeChangedEventArgs( bool value, DateTime offset )
		{
			Value = value;
			Offset = offset;
		}
	}

    /// <summary>
    /// Button that holds two sets of three images, plain and active, for the idle, hover and
    /// pressed looks; the properties only store images, and nothing changes on screen until
    /// SwitchBgImages copies one set onto the appearances.
    /// </summary>
    public class UltraButtonEx : UltraButton
    {
		#region Public Properties
		public Image Image
        {
            get 
            { 
                return m_image; 
            }
            set
            {
                m_image = value;
            }
        }
		public Image ImageHover
        {
            get 
            { 
                return m_imageHover; 
            }
            set
            {
                m_imageHover = value;
            }
        }
		public Image ImagePressed
        {
            get 
            { 
                return m_imagePressed; 
            }
            set
            {
                m_imagePressed = value;
            }
        }
		public Image Image_Active
        {
            get 
            { 
                return m_image_Active; 
            }
            set
            {
                m_image_Active = value;
            }
        }
		public Image ImageHover_Active
        {
            get 
            { 
                return m_imageHover_Active; 
            }
            set
            {
                m_imageHover_Active = value;
            }
        }
		public Image ImagePressed_Active
        {
            get 
            { 
                return m_imagePressed_Active; 
            }
            set
            {
                m_imagePressed_Active = value;
            }
        }

		#endregion Public Properties

		#region Public Methods
		/// <summary>
		/// false applies the plain set and true the _Active set; all three appearances are replaced
		/// on each call, so a property left null assigns null to the matching appearance.
		/// </summary>
		public void SwitchBgImages( bool _pressed )
		{
			if( _pressed == false )
			{
				Appearance.Image = m_image;
				HotTrackAppearance.Image = m_imageHover;
				PressedAppearance.Image = m_imagePressed;
			}
			else
			{
				Appearance.Image = m_image_Active;
				HotTrackAppearance.Image = m_imageHover_Active;
				PressedAppearance.Image = m_imagePressed_Active;
			}
		}

		#endregion Public Methods

		#region Private Methods

		#endregion Private Methods

		#region Protected Methods
		protected override void Dispose( bool disposing )
		{
			// components is disposed only on an explicit Dispose, not from a finalizer, and only
			// if it exists; the base button is disposed in either case.
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
	    #endregion Protected Methods

		#region Variables

		private System.Drawing.Image m_image;

		private System.Drawing.Image m_imageHover;

		private System.Drawing.Image m_imagePressed;

		private System.Drawing.Image m_image_Active;

		private System.Drawing.Image m_imageHover_Active;

		private System.Drawing.Image m_imagePressed_Active;

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion Variables
	}
}
