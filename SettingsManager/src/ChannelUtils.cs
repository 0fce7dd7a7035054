/*
 * Builds and registers .NET Remoting channels (IPC, TCP or HTTP) from ChannelSettings.
 * RegisterChannel copies the port into a ChannelProperties dictionary, plus the host name, bind
 * address and rejection flag for server settings. It creates the channel with a formatter sink
 * chosen by protocol and registers it with ChannelServices. The returned ChannelWrapper undoes the
 * registration when disposed, through UnregisterChannel, which does its check-and-remove under one
 * static lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using System.Collections;
using System.Runtime.Remoting.Channels;

namespace SettingsManager
{
    /// <summary>
    /// Ties a registered channel to a disposal owner; disposing it more than once has no further
    /// effect because UnregisterChannel skips channels that are no longer registered.
    /// </summary>
    public class ChannelWrapper : IDisposable
    {
        public IChannel Channel
        {
            get;
            private set;
        }

        public ChannelWrapper(IChannel _channel)
        {
            // Null is refused here so Dispose never has to deal with a missing channel.
            if (_channel != null)
            {
                Channel = _channel;
            }
            else
            {
                throw new ArgumentNullException("_channel");
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            ChannelUtils.UnregisterChannel(Channel);
        }
        #endregion
    }

    /// <summary>
    /// The name the station adapter (SbCPWrapperCore) registers its channel by.
    /// </summary>
    public class ChannelsUtils : ChannelUtils
    {
    }

    public class ChannelUtils
    {
        #region Convenience

        public static ChannelWrapper RegisterIpcChannel(ChannelSettings _settings)
        {
            return RegisterChannel(Protocol.Ipc, _settings);
        }

        public static ChannelWrapper RegisterTcpChannel(ChannelSettings _settings)
        {
            return RegisterChannel(Protocol.Tcp, _settings);
        }

        public static ChannelWrapper RegisterHttpChannel(ChannelSettings _settings)
        {
            return RegisterChannel(Protocol.Http, _settings);
        }

        #endregion

        ///<remarks>Register a channel with specified settings.</remarks>
        ///<param name="_protocol">Protocol: Ipc, Tcp, Http.</param>
        /// <param name="_settings">Server settings to use. Server clients will ignore this settings.</param>
        public static ChannelWrapper RegisterChannel(Protocol _protocol, ChannelSettings _settings)
        {
            ChannelProperties props = new ChannelProperties();

            // This goes through a setter that writes directly, so the empty name is stored rather
            // than dropped as SetElement would drop it; an empty remoting channel name lets
            // several channels of the same type be registered side by side.
            props.Name = String.Empty;
            // Example: client settings with Port 0 produce no "port" entry at all, since
            // SetElement skips empty values.
            props.Port = _settings.Port;

            // Only server settings add these keys; for ClientChannelSettings the dictionary holds
            // just the name and, if nonzero, the port.
            ServerChannelSettings serverChannelSettings = _settings as ServerChannelSettings;
            IChannel channel = null;
            if (serverChannelSettings != null)
            {
                props.MachineName = System.Net.Dns.GetHostName();
                props.BindTo = serverChannelSettings.AddressNIC;
                props.RejectRemoteRequests = serverChannelSettings.RejectRemoteRequests;
            }

            // No client sink provider is passed, so the channel builds its default client chain;
            // the server chain uses the protocol's formatter at TypeFilterLevel.Low.
            ChannelServices.RegisterChannel(channel = CreateChannel(_protocol, props, null, CreateServerSinkProvider(_protocol)), false);

            return new ChannelWrapper(channel);
        }

        /// <summary>
        /// Typed view over the dictionary that the channel constructors read; the keys are remoting
        /// property names such as "port" and "bindTo". Writes lock on the dictionary's SyncRoot,
        /// reads do not.
        /// </summary>
        public class ChannelProperties
        {
            private Dictionary<String, Object> m_elements = new Dictionary<String, Object>();

            public String Name
            {
                get { return GetElement<String>("name"); }
                set { lock (SyncRoot) { m_elements["name"] = value; } }
            }

            public Int32 Port
            {
                get { return GetElement<Int32>("port"); }
                set { SetElement<Int32>("port", value); }
            }

            public String BindTo
            {
                get { return GetElement<String>("bindTo"); }
                set { SetElement<String>("bindTo", value); }
            }

            public Boolean RejectRemoteRequests
            {
                get { return GetElement<Boolean>("rejectRemoteRequests"); }
                set { SetElement<Boolean>("rejectRemoteRequests", value); }
            }

            public String MachineName
            {
                get { return GetElement<String>("machineName"); }
                set { SetElement<String>("machineName", value); }
            }

            /// <summary>
            /// Hands the live dictionary itself to CreateChannel.
            /// </summary>
            internal IDictionary Data
            {
                get { return m_elements; }
            }

            private Object SyncRoot
            {
                get { return ((ICollection)m_elements).SyncRoot; }
            }

            /// <summary>
            /// Returns default(T) when the key is missing or holds a value of another type, e.g. 0
            /// for an unset port and null for an unset bindTo.
            /// </summary>
            private T GetElement<T>(String _key)
            {
                T value = default(T);
                Object element = null;
                if (m_elements.TryGetValue(_key, out element) && element is T)
                {
                    value = (T)element;
                }

                return value;
            }

            private void SetElement<T>(String _key, T _value)
            {
                lock (SyncRoot)
                {
                    // A new key is added only for a non-empty value, but an existing key is always
                    // overwritten. Setting a value back to empty after it was set therefore stores
                    // the empty value instead of keeping the old one.
                    if (m_elements.ContainsKey(_key) || !IsValueEmpty(_value))
                    {
                        m_elements[_key] = _value;
                    }
                }
            }

            private bool IsValueEmpty<T>(T _value)
            {
                // For a string, default(T) is null, so an empty string would not count as empty
                // without the check below.
                Boolean result = Object.Equals(_value, default(T));
                if (_value is String)
                {
                    result = String.IsNullOrEmpty(_value as String);
                }

                return result;
            }
        }

        #region Fields

        /// <summary>
        /// Shared by all callers so that the Contains check and the unregistration cannot
        /// interleave between threads.
        /// </summary>
        private static Object m_syncRoot = new Object();

        #endregion

        #region Construction

        public ChannelUtils()
        {
        }

        #endregion

        #region Operations
        
        /// <summary>
        /// REM: Не будет совместим с .NET Framework 2.0.
        /// </summary>
        public static void UnregisterChannel(IChannel _channel)
        {
            if (_channel != null)
            {
                lock (m_syncRoot)
                {
                    // ChannelServices.UnregisterChannel throws for a channel that is not
                    // registered, so this check makes repeated disposal a no-op.
                    if (ChannelServices.RegisteredChannels.Contains(_channel))
                    {
                        ChannelServices.UnregisterChannel(_channel);
                    }
                }
            }
        }

        ///<remarks>Create a channel with specified type (Ipc, Tcp, Http), channel properties, and client and server channel sinks.</remarks>
        ///<param name="_protocol">Protocol: Ipc, Tcp, Http.</param>
        ///<param name="_prperties">Channel properties.</param>
        public static IChannel CreateChannel(Protocol _protocol, ChannelProperties _prperties, IClientChannelSinkProvider _cientSink, IServerChannelSinkProvider _serverSink)
        {
            IChannel channel = null;
            // A null ChannelProperties is passed to the channel constructor as a null dictionary.
            IDictionary properties = _prperties != null ? _prperties.Data : null;

            switch (_protocol)
            {
                case Protocol.Ipc:
                    {
                        channel = new System.Runtime.Remoting.Channels.Ipc.IpcChannel(properties, _cientSink, _serverSink);
                        break;
                    }

                case Protocol.Tcp:
                    {
                        channel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel(properties, _cientSink, _serverSink);
                        break;
                    }

                case Protocol.Http:
                    {
                        channel = new System.Runtime.Remoting.Channels.Http.HttpChannel(properties, _cientSink, _serverSink);
                        break;
                    }

                // Any other Protocol value is rejected instead of returning a null channel.
                default:
                    {
                        throw new ArgumentOutOfRangeException("_protocol");
                    }
            }

            return channel;
        }

        public static IClientChannelSinkProvider CreateClientSinkProvider(Protocol _protocol)
        {
            IClientChannelSinkProvider provider = null;

            switch (_protocol)
            {
                // HTTP uses the SOAP formatter; IPC, TCP and any other value get the binary
                // formatter.
                case Protocol.Http:
                    {
                        provider = new SoapClientFormatterSinkProvider();
                        break;
                    }
                default:
                    {
                        provider = new BinaryClientFormatterSinkProvider();
                        break;
                    }
            }

            return provider;
        }

        public static IServerChannelSinkProvider CreateServerSinkProvider(Protocol _protocol)
        {
            IServerChannelSinkProvider provider = null;

            switch (_protocol)
            {
                case Protocol.Http:
                    {
                        // Both branches set TypeFilterLevel.Low, which limits deserialization to
                        // the basic remoting type set for SOAP and binary channels alike.
                        provider = new SoapServerFormatterSinkProvider
                        {
                            TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low
                        };

                        break;
                    }
                default:
                    {
                        provider = new BinaryServerFormatterSinkProvider
                        {
                            TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Low
                        };

                        break;
                    }
            }

            return provider;
        }

        #endregion
    }

}
