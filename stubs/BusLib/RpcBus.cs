// Stand-in for the message bus library (BusLib): typed RPC over the bus. A server publishes an
// implementation of the contract T under a host address; a client addressed to that host calls it.
// Delivery is in process: calls reach the server object registered for (T, host) at call time, and
// fail as a bus request fails when no server of that contract listens on that host.
using System;
using System.Collections.Generic;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using BusLib.Config;

namespace BusLib
{
    public class RpcBusServer<T> : IDisposable where T : class
    {
        readonly T m_implementation;
        readonly string m_host;

        /// <summary>_host: the address the server listens on; null for this machine.</summary>
        public RpcBusServer(T _implementation, string _host)
        {
            m_implementation = _implementation;
            m_host = _host;
        }

        public string Host { get { return m_host ?? BusConnectionFactory.Instance.LocalHost; } }

        public void Start() { BusConnectionFactory.Instance.Register(typeof(T), Host, m_implementation); }

        public void Stop() { BusConnectionFactory.Instance.Unregister(typeof(T), Host, m_implementation); }

        public void Dispose() { Stop(); }
    }

    public class RpcBusClient<T> : IDisposable where T : class
    {
        readonly string m_host;
        bool m_disposed;

        public RpcBusClient(string _destinationHost)
        {
            m_host = _destinationHost;
            RequestsTimeout = TimeSpan.FromSeconds(5);
            Channel = (T)new CallProxy(this).GetTransparentProxy();
        }

        public TimeSpan RequestsTimeout { get; set; }

        /// <summary>The contract as seen through the bus: each call is a request to the destination host.</summary>
        public T Channel { get; private set; }

        public void Dispose() { m_disposed = true; }

        class CallProxy : RealProxy
        {
            readonly RpcBusClient<T> m_client;

            public CallProxy(RpcBusClient<T> _client) : base(typeof(T)) { m_client = _client; }

            public override IMessage Invoke(IMessage _message)
            {
                var call = (IMethodCallMessage)_message;
                try
                {
                    if (m_client.m_disposed) throw new ObjectDisposedException("RpcBusClient");
                    object server = BusConnectionFactory.Instance.Find(typeof(T), m_client.m_host);
                    if (server == null)
                        throw new TimeoutException(string.Format("No answer from '{0}' for {1} within {2}.", m_client.m_host, typeof(T).Name, m_client.RequestsTimeout));
                    object[] args = call.Args;
                    object result = ((MethodInfo)call.MethodBase).Invoke(server, args);
                    return new ReturnMessage(result, args, args.Length, call.LogicalCallContext, call);
                }
                catch (TargetInvocationException ex)
                {
                    return new ReturnMessage(ex.InnerException, call);
                }
                catch (Exception ex)
                {
                    return new ReturnMessage(ex, call);
                }
            }
        }
    }

    /// <summary>The process's bus connection: its configuration and the servers listening on it.</summary>
    public class BusConnectionFactory
    {
        static readonly BusConnectionFactory m_instance = new BusConnectionFactory();
        readonly Dictionary<string, object> m_servers = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public static BusConnectionFactory Instance { get { return m_instance; } }

        public BusConfig Config { get; private set; }

        /// <summary>Host name this process's servers are addressed by on the bus: the machine's name.</summary>
        public string LocalHost
        {
            get { return Dns.GetHostName(); }
        }

        public void Initialize() { Initialize(new BusConfig(null)); }

        public void Initialize(BusConfig _config) { Config = _config; }

        internal void Register(Type _contract, string _host, object _server)
        {
            lock (m_servers) m_servers[Key(_contract, _host)] = _server;
        }

        internal void Unregister(Type _contract, string _host, object _server)
        {
            lock (m_servers)
            {
                object current;
                if (m_servers.TryGetValue(Key(_contract, _host), out current) && current == _server)
                    m_servers.Remove(Key(_contract, _host));
            }
        }

        internal object Find(Type _contract, string _host)
        {
            if (string.Equals(_host, "localhost", StringComparison.OrdinalIgnoreCase) || _host == ".")
                _host = LocalHost;
            lock (m_servers)
            {
                object server;
                return m_servers.TryGetValue(Key(_contract, _host), out server) ? server : null;
            }
        }

        static string Key(Type _contract, string _host) { return _contract.FullName + "@" + _host; }
    }
}

namespace BusLib.Config
{
    /// <summary>
    /// Bus connection settings: the broker's connection string (amqp://...) that every party of the bus connects to.
    /// </summary>
    public class BusConfig
    {
        public BusConfig(string _connectionString)
        {
            ConnectionString = _connectionString;
        }

        public string ConnectionString { get; private set; }
    }
}
