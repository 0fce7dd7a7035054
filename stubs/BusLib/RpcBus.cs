// Stand-in for the message bus library (BusLib): typed RPC over the bus, handed on to an AMQP broker
// (the connection string of BusConfig, amqp://localhost by default) through RabbitMQ.Client. A server
// publishes an implementation of the contract T under a host address: it consumes the queue named by
// T and the host. A client addressed to that host sends each call there as a request (the method and
// its arguments, binary-serialized) and waits for the reply on the broker's direct reply-to. A call
// fails as a bus request fails when no server of that contract listens on that host (the broker
// returns the request as unroutable) or none answers within the timeout.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using BusLib.Config;
using RabbitMQ.Client;
using RabbitMQ.Client.Events;

namespace BusLib
{
    public class RpcBusServer<T> : IDisposable where T : class
    {
        readonly T m_implementation;
        readonly string m_host;
        IModel m_model;

        /// <summary>_host: the address the server listens on; null for this machine.</summary>
        public RpcBusServer(T _implementation, string _host)
        {
            m_implementation = _implementation;
            m_host = _host;
        }

        public string Host { get { return m_host ?? BusConnectionFactory.Instance.LocalHost; } }

        public void Start()
        {
            if (m_model != null) return;
            m_model = BusConnectionFactory.Instance.CreateModel();
            string queue = BusConnectionFactory.Instance.QueueName(typeof(T), Host);
            // Deleted by the broker when its last server goes, so that a call to it fails at once.
            m_model.QueueDeclare(queue, false, false, true, null);
            var consumer = new EventingBasicConsumer(m_model);
            consumer.Received += OnRequest;
            m_model.BasicConsume(queue, true, consumer);
        }

        public void Stop()
        {
            if (m_model == null) return;
            try { m_model.Close(); } catch (Exception) { }
            m_model = null;
        }

        public void Dispose() { Stop(); }

        /// <summary>Runs the request on the implementation and sends back its result, its out values or its exception.</summary>
        void OnRequest(object _sender, BasicDeliverEventArgs _request)
        {
            object[] reply;
            try
            {
                var call = (object[])BusConnectionFactory.Deserialize(_request.Body.ToArray());
                var method = (MethodInfo)Type.GetType((string)call[0], true).Module.ResolveMethod((int)call[1]);
                var args = (object[])call[2];
                try { reply = new[] { method.Invoke(m_implementation, args), args, null }; }
                catch (TargetInvocationException ex) { reply = new object[] { null, null, ex.InnerException }; }
            }
            catch (Exception ex)
            {
                reply = new object[] { null, null, ex };
            }
            byte[] body;
            try { body = BusConnectionFactory.Serialize(reply); }
            catch (Exception ex) { body = BusConnectionFactory.Serialize(new object[] { null, null, new Exception(ex.Message) }); }
            var model = (IModel)((EventingBasicConsumer)_sender).Model;
            var properties = model.CreateBasicProperties();
            properties.CorrelationId = _request.BasicProperties.CorrelationId;
            try { model.BasicPublish("", _request.BasicProperties.ReplyTo, false, properties, body); }
            catch (Exception) { }   // the server stopped meanwhile
        }
    }

    public class RpcBusClient<T> : IDisposable where T : class
    {
        /// <summary>The broker's own queue of replies to the channel that sent the request.</summary>
        const string ReplyTo = "amq.rabbitmq.reply-to";

        readonly string m_host;
        readonly Dictionary<string, Pending> m_pending = new Dictionary<string, Pending>();
        readonly object m_sync = new object();
        IModel m_model;
        bool m_disposed;

        class Pending
        {
            public readonly ManualResetEvent Done = new ManualResetEvent(false);
            public byte[] Reply;
        }

        public RpcBusClient(string _destinationHost)
        {
            m_host = _destinationHost;
            RequestsTimeout = TimeSpan.FromSeconds(5);
            Channel = (T)new CallProxy(this).GetTransparentProxy();
        }

        public TimeSpan RequestsTimeout { get; set; }

        /// <summary>The contract as seen through the bus: each call is a request to the destination host.</summary>
        public T Channel { get; private set; }

        public void Dispose()
        {
            lock (m_sync)
            {
                m_disposed = true;
                if (m_model != null)
                    try { m_model.Close(); } catch (Exception) { }
                m_model = null;
            }
        }

        /// <summary>Sends the request and waits for its reply; null when the broker returned it (nobody listens).</summary>
        byte[] Request(byte[] _body)
        {
            string id = Guid.NewGuid().ToString();
            var pending = new Pending();
            lock (m_sync)
            {
                if (m_disposed) throw new ObjectDisposedException("RpcBusClient");
                if (m_model == null || m_model.IsClosed)
                {
                    m_model = BusConnectionFactory.Instance.CreateModel();
                    var consumer = new EventingBasicConsumer(m_model);
                    consumer.Received += (s, e) => Answer(e.BasicProperties.CorrelationId, e.Body.ToArray());
                    m_model.BasicConsume(ReplyTo, true, consumer);
                    m_model.BasicReturn += (s, e) => Answer(e.BasicProperties.CorrelationId, null);
                }
                m_pending[id] = pending;
                var properties = m_model.CreateBasicProperties();
                properties.CorrelationId = id;
                properties.ReplyTo = ReplyTo;
                properties.Expiration = ((long)RequestsTimeout.TotalMilliseconds).ToString();
                m_model.BasicPublish("", BusConnectionFactory.Instance.QueueName(typeof(T), m_host), true, properties, _body);
            }
            bool answered = pending.Done.WaitOne(RequestsTimeout);
            lock (m_sync) m_pending.Remove(id);
            if (!answered || pending.Reply == null)
                throw new TimeoutException(string.Format("No answer from '{0}' for {1} within {2}.", m_host, typeof(T).Name, RequestsTimeout));
            return pending.Reply;
        }

        void Answer(string _id, byte[] _reply)
        {
            Pending pending;
            lock (m_sync)
                if (_id == null || !m_pending.TryGetValue(_id, out pending)) return;
            pending.Reply = _reply;
            pending.Done.Set();
        }

        class CallProxy : RealProxy
        {
            readonly RpcBusClient<T> m_client;

            public CallProxy(RpcBusClient<T> _client) : base(typeof(T)) { m_client = _client; }

            public override IMessage Invoke(IMessage _message)
            {
                var call = (IMethodCallMessage)_message;
                try
                {
                    var method = call.MethodBase;
                    var reply = (object[])BusConnectionFactory.Deserialize(m_client.Request(BusConnectionFactory.Serialize(
                        new object[] { method.DeclaringType.AssemblyQualifiedName, method.MetadataToken, call.Args })));
                    if (reply[2] != null)
                        return new ReturnMessage((Exception)reply[2], call);
                    var args = (object[])reply[1];
                    return new ReturnMessage(reply[0], args, args.Length, call.LogicalCallContext, call);
                }
                catch (Exception ex)
                {
                    return new ReturnMessage(ex, call);
                }
            }
        }
    }

    /// <summary>The process's bus connection: its configuration and its connection to the broker.</summary>
    public class BusConnectionFactory
    {
        static readonly BusConnectionFactory m_instance = new BusConnectionFactory();
        readonly object m_sync = new object();
        IConnection m_connection;

        public static BusConnectionFactory Instance { get { return m_instance; } }

        BusConnectionFactory() { AppDomain.CurrentDomain.ProcessExit += OnProcessExit; }

        public BusConfig Config { get; private set; }

        /// <summary>Host name this process's servers are addressed by on the bus: the machine's name.</summary>
        public string LocalHost
        {
            get { return Dns.GetHostName(); }
        }

        public void Initialize() { Initialize(new BusConfig(null)); }

        /// <summary>The configuration the process connects to the broker with (at its first call).</summary>
        public void Initialize(BusConfig _config) { Config = _config; }

        /// <summary>A channel on the broker, connected to it first when it is not (at amqp://localhost without a configuration).</summary>
        internal IModel CreateModel()
        {
            lock (m_sync)
            {
                if (m_connection == null || !m_connection.IsOpen)
                {
                    string connectionString = Config != null && !string.IsNullOrEmpty(Config.ConnectionString) ? Config.ConnectionString : "amqp://localhost";
                    m_connection = new ConnectionFactory { Uri = new Uri(connectionString) }.CreateConnection();
                }
                return m_connection.CreateModel();
            }
        }

        /// <summary>
        /// The connection closes as the process ends: left open, its reading thread, stopped by the runtime's shutdown,
        /// waits for ever for its socket to close, and the process never ends.
        /// </summary>
        void OnProcessExit(object _sender, EventArgs _e)
        {
            lock (m_sync)
                if (m_connection != null)
                    try { m_connection.Close(TimeSpan.FromSeconds(5)); } catch (Exception) { }
        }

        /// <summary>The queue of the servers of a contract on a host ("localhost" and "." are this machine).</summary>
        internal string QueueName(Type _contract, string _host)
        {
            if (string.Equals(_host, "localhost", StringComparison.OrdinalIgnoreCase) || _host == ".")
                _host = LocalHost;
            return _contract.FullName + "@" + _host.ToLowerInvariant();
        }

        internal static byte[] Serialize(object _value)
        {
            using (var stream = new MemoryStream())
            {
                new BinaryFormatter().Serialize(stream, _value);
                return stream.ToArray();
            }
        }

        internal static object Deserialize(byte[] _data)
        {
            using (var stream = new MemoryStream(_data))
                return new BinaryFormatter().Deserialize(stream);
        }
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
