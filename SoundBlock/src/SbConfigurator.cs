/*
 * Connects to a remote sound-block configurator through .NET Remoting and exposes its proxy,
 * channel state interface and host name until it is disposed. The constructor builds a base
 * address from the connection settings and the host name. Run then appends the remote object's
 * path, creates the proxy and fetches the state interface under a lock. Dispose drops both
 * references and sets a flag, after which each property throws through CheckDisposed.
 */
using System;
using System.Runtime.CompilerServices;

using RemoteSbInterface;
using SettingsManager;

using NetUIResources;

namespace SoundBlock
{
    /// thin wrapper around a remote configurator object and its channel state
    public sealed class SbConfigurator : IDisposable
    {
        private Object _lockConfigurator = new Object();

        private ISbConfigurator _Configurator;
        private ISbState _State;
        private String _Name;

        /// <summary>
        /// Set once by Dispose and never cleared; each property checks it before returning a value.
        /// </summary>
        private Boolean DisposedFlag = false;

        public String _Uri = String.Empty;
        public SbConfigurator(String name)
        {
            // Connect the ProxyObject to SB server(remote object server).
            ConnectionSettings settings = ConnectionSettings.Create("ConnectionSettings.xml", 5100, 5101);
            String Uri = settings._Protocol.ToString().ToLower() + "://" + name + ":" + settings._RemotingServerChannelSettings.port.ToString();

            Run(Uri);

            this._Name = name;
        }
        public void Run(String host)
        {
            // A later call replaces the stored address, the proxy and the state interface.
            String Uri = host + "/" + RemoteSbConnection.Uri;
            _Uri = Uri;

            lock (_lockConfigurator)
            {
                // GetObject only builds a proxy, so the GetChannelStateInterface call below is the
                // first to reach the server; a connection failure surfaces there and leaves _State
                // unassigned.
                _Configurator = (ISbConfigurator)Activator.GetObject(typeof(ISbConfigurator), Uri);

                Console.WriteLine("RemoteSb object created");
                _State = _Configurator.GetChannelStateInterface();
            }
        }

        ~SbConfigurator()
        {
            this.Dispose(false);
        }

        public ISbConfigurator Configurator
        {
            get
            {
                lock (_lockConfigurator)
                {
                    CheckDisposed();

                    return this._Configurator;
                }
            }
        }

        public ISbState State
        {
            get
            {
                CheckDisposed();

                return this._State;
            }
        }

        public String Name
        {
            get
            {
                CheckDisposed();

                return this._Name;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// The body runs only once, and the lock ensures a concurrent Configurator read sees either
        /// the live proxy or the disposed state.
        /// </summary>
        private void Dispose(Boolean disposing)
        {
            if (!DisposedFlag)
            {
                lock (_lockConfigurator)
                {
                    _State = null;
                    _Configurator = null;
                    DisposedFlag = true;
                }
            }
        }
        private void CheckDisposed()
        {
            if (DisposedFlag)
            {
                throw new SbCPObjectDisposedException(
                    this.GetType().Name,
                    ResStringLoader.LoadString("ErrorSbConfiguratorSbCPDisposed"));
            }
        }
    }
}
