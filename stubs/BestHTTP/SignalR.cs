// Stand-in for BestHTTP's SignalR client. A hub call is encoded by the connection's JsonEncoder
// and handed to the game-server stand-in set in StandIn.SignalR.HubHost; its answer and every push
// come back decoded on a later engine frame, never inside Call.
using System;
using System.Collections.Generic;
using System.Linq;
using BestHTTP;
using BestHTTP.SignalR.Authentication;
using BestHTTP.SignalR.Hubs;
using BestHTTP.SignalR.JsonEncoders;
using BestHTTP.SignalR.Messages;
using LitJson;
using Org.BouncyCastle.Crypto.Tls;
using StandIn.SignalR;

namespace BestHTTP
{
    public sealed class HTTPRequest
    {
        private readonly Dictionary<string, string> headers = new Dictionary<string, string>();

        public ICertificateVerifyer CustomCertificateVerifyer { get; set; }
        public bool UseAlternateSSL { get; set; }
        public IReadOnlyDictionary<string, string> Headers { get { return headers; } }

        /// <summary>
        /// Replaces any earlier value under the same name; in BestHTTP, AddHeader keeps every value
        /// added under a name, and SetHeader is the call that replaces.
        /// </summary>
        public void AddHeader(string name, string value) { headers[name] = value; }

        public bool HasHeader(string name) { return headers.ContainsKey(name); }
    }
}

namespace BestHTTP.SignalR
{
    public enum ConnectionStates { Initial, Authenticating, Negotiating, Connecting, Connected, Reconnecting, Closed }

    public enum RequestTypes { Negotiate, Connect, Start, Poll, Send, Reconnect, Abort, Ping }

    public delegate void OnConnectedDelegate(Connection connection);

    public delegate void OnClosedDelegate(Connection connection);

    public delegate void OnErrorDelegate(Connection connection, string error);

    public delegate void OnPrepareRequestDelegate(Connection connection, HTTPRequest req, RequestTypes type);

    public sealed class Connection
    {
        private static readonly List<Connection> pumping = new List<Connection>();
        private readonly Queue<Action> inbox = new Queue<Action>();
        private readonly Dictionary<string, Hub> hubs;
        private HubLink link;
        private int nextId;

        static Connection() { StandIn.Engine.FrameUpdate += Pump; }

        public Connection(Uri uri, params Hub[] hubs)
        {
            Uri = uri;
            this.hubs = hubs.ToDictionary(h => h.Name);
            foreach (var hub in hubs) hub.connection = this;
            State = ConnectionStates.Initial;
            pumping.Add(this);
        }

        public Uri Uri { get; private set; }
        public ConnectionStates State { get; private set; }
        public IJsonEncoder JsonEncoder { get; set; }
        public IAuthenticationProvider AuthenticationProvider { get; set; }
        public OnPrepareRequestDelegate RequestPreparator { get; set; }

        public event OnConnectedDelegate OnConnected;
        public event OnClosedDelegate OnClosed;
        public event OnErrorDelegate OnError;
        public event OnConnectedDelegate OnReconnecting;
        public event OnConnectedDelegate OnReconnected;

        public Hub this[string hubName] { get { return hubs[hubName]; } }

        private static void Pump()
        {
            foreach (var connection in pumping.ToArray())
            {
                int count = connection.inbox.Count;
                for (int i = 0; i < count; i++) connection.inbox.Dequeue()();
            }
        }

        private HTTPRequest Prepare(RequestTypes type)
        {
            var request = new HTTPRequest();
            AuthenticationProvider?.PrepareRequest(request, type);
            RequestPreparator?.Invoke(this, request, type);
            return request;
        }

        public void Open()
        {
            if (State == ConnectionStates.Connecting || State == ConnectionStates.Connected) return;
            // Goes straight to Connecting. BestHTTP authenticates first when the provider says
            // pre-authentication is required, then negotiates before connecting. This stub never
            // enters Authenticating or Negotiating and never calls StartAuthentication.
            State = ConnectionStates.Connecting;
            var request = Prepare(RequestTypes.Connect);
            inbox.Enqueue(() =>
            {
                if (State != ConnectionStates.Connecting) return;
                link = new HubLink(this);
                if (HubHost.Server == null || !HubHost.Server.Open(link, request))
                {
                    link = null;
                    OnError?.Invoke(this, "No server");
                    Closed();
                    return;
                }
                State = ConnectionStates.Connected;
                OnConnected?.Invoke(this);
            });
        }

        public void Close()
        {
            if (link != null) HubHost.Server.Close(link);
            Closed();
        }

        private void Closed()
        {
            link = null;
            State = ConnectionStates.Closed;
            OnClosed?.Invoke(this);
        }

        internal void Send(Hub hub, string method, OnMethodResultDelegate onResult, object[] args)
        {
            if (State != ConnectionStates.Connected) return;
            var id = (nextId++).ToString();
            var call = new Dictionary<string, object> { { "H", hub.Name }, { "M", method }, { "A", args }, { "I", id } };
            var clientMessage = new ClientMessage(hub, method, args);
            var request = Prepare(RequestTypes.Send);
            var reply = HubHost.Server.Invoke(link, request, JsonEncoder.Encode(call));
            var target = link;
            inbox.Enqueue(() =>
            {
                if (target != link || reply == null) return;
                var message = JsonEncoder.DecodeMessage(reply);
                if (message.TryGetValue("E", out var error)) OnError?.Invoke(this, (string)error);
                else onResult?.Invoke(hub, clientMessage, new ResultMessage(message.TryGetValue("R", out var value) ? value : null));
            });
        }

        internal void Deliver(HubLink from, string json)
        {
            inbox.Enqueue(() =>
            {
                if (from != link) return;
                var message = JsonEncoder.DecodeMessage(json);
                foreach (IDictionary<string, object> call in (IList<object>)message["M"])
                {
                    hubs[(string)call["H"]].Receive((string)call["M"], ((IList<object>)call["A"]).ToArray());
                }
            });
        }

        internal void Dropped(HubLink from)
        {
            inbox.Enqueue(() => { if (from == link) Closed(); });
        }

        internal void Reconnect(HubLink from, bool done)
        {
            inbox.Enqueue(() =>
            {
                if (from != link) return;
                State = done ? ConnectionStates.Connected : ConnectionStates.Reconnecting;
                if (done) OnReconnected?.Invoke(this);
                else OnReconnecting?.Invoke(this);
            });
        }
    }
}

namespace BestHTTP.SignalR.Hubs
{
    public delegate void OnMethodResultDelegate(Hub hub, ClientMessage originalMessage, ResultMessage result);

    public delegate void OnMethodCallCallbackDelegate(Hub hub, MethodCallMessage methodCall);

    public class Hub
    {
        internal Connection connection;
        private readonly Dictionary<string, OnMethodCallCallbackDelegate> handlers = new Dictionary<string, OnMethodCallCallbackDelegate>();

        public Hub(string name) { Name = name; }

        public string Name { get; private set; }

        public bool Call(string method, OnMethodResultDelegate onResult, params object[] args)
        {
            bool connected = connection.State == ConnectionStates.Connected;
            connection.Send(this, method, onResult, args);
            return connected;
        }

        public void On(string method, OnMethodCallCallbackDelegate callback) { handlers[method] = callback; }

        public void Off(string method) { handlers.Remove(method); }

        internal void Receive(string method, object[] args)
        {
            if (handlers.TryGetValue(method, out var handler)) handler(this, new MethodCallMessage(Name, method, args));
        }
    }
}

namespace BestHTTP.SignalR.Messages
{
    public struct ClientMessage
    {
        public readonly Hub Hub;
        public readonly string Method;
        public readonly object[] Args;

        public ClientMessage(Hub hub, string method, object[] args)
        {
            Hub = hub;
            Method = method;
            Args = args;
        }
    }

    public sealed class ResultMessage
    {
        public ResultMessage(object returnValue) { ReturnValue = returnValue; }

        public object ReturnValue { get; private set; }
    }

    public sealed class MethodCallMessage
    {
        public MethodCallMessage(string hub, string method, object[] arguments)
        {
            Hub = hub;
            Method = method;
            Arguments = arguments;
        }

        public string Hub { get; private set; }
        public string Method { get; private set; }
        public object[] Arguments { get; private set; }
    }
}

namespace BestHTTP.SignalR.JsonEncoders
{
    public interface IJsonEncoder
    {
        string Encode(object obj);
        IDictionary<string, object> DecodeMessage(string json);
    }

    /// <summary>JSON through LitJson; decoded values are dictionaries, lists and plain values.</summary>
    public sealed class LitJsonEncoder : IJsonEncoder
    {
        public string Encode(object obj) { return JsonMapper.ToJson(obj); }

        public IDictionary<string, object> DecodeMessage(string json)
        {
            return (IDictionary<string, object>)Plain(JsonMapper.ToObject(json));
        }

        private static object Plain(JsonData data)
        {
            if (data == null) return null;
            if (data.IsObject) return data.Keys.ToDictionary(k => k, k => Plain(data[k]));
            if (data.IsArray) return Enumerable.Range(0, data.Count).Select(i => Plain(data[i])).ToList();
            if (data.IsString) return (string)data;
            if (data.IsInt) return (int)data;
            if (data.IsLong) return (long)data;
            if (data.IsDouble) return (double)data;
            if (data.IsBoolean) return (bool)data;
            return null;
        }
    }
}

namespace BestHTTP.SignalR.Authentication
{
    public delegate void OnAuthenticationSuccededDelegate(IAuthenticationProvider provider);

    public delegate void OnAuthenticationFailedDelegate(IAuthenticationProvider provider, string reason);

    public interface IAuthenticationProvider
    {
        bool IsPreAuthRequired { get; }
        event OnAuthenticationSuccededDelegate OnAuthenticationSucceded;
        event OnAuthenticationFailedDelegate OnAuthenticationFailed;
        void StartAuthentication();
        void PrepareRequest(HTTPRequest request, RequestTypes type);
    }
}

namespace BestHTTP.SignalR.Transports
{
    internal static class Namespace { }
}

namespace Org.BouncyCastle.Crypto.Tls
{
    /// <summary>BestHTTP's certificate check for its own TLS stack.</summary>
    public interface ICertificateVerifyer
    {
        bool IsValid(Uri serverUri, Org.BouncyCastle.Asn1.X509.X509CertificateStructure[] certs);
    }
}

namespace StandIn.SignalR
{
    /// <summary>The game server the connections talk to (set by the host and the tests).</summary>
    public interface IHubServer
    {
        bool Open(HubLink link, HTTPRequest request);
        string Invoke(HubLink link, HTTPRequest request, string callJson);
        void Close(HubLink link);
    }

    public static class HubHost
    {
        public static IHubServer Server;
    }

    /// <summary>One open connection as the server sees it: pushes, drops and reconnects go through it.</summary>
    public sealed class HubLink
    {
        private readonly BestHTTP.SignalR.Connection connection;

        internal HubLink(BestHTTP.SignalR.Connection connection) { this.connection = connection; }

        public void Push(string messageJson) { connection.Deliver(this, messageJson); }

        public void Drop() { connection.Dropped(this); }

        public void Reconnecting() { connection.Reconnect(this, false); }

        public void Reconnected() { connection.Reconnect(this, true); }
    }
}
