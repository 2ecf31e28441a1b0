// Stands in for the game's server: its connections, the game protocol over TCP and the interface
// calls over HTTP (req= XXTea-encoded JSON), on 127.0.0.1, handed to the parts that register them.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;
using ProtoBuf;
using utils.se.orange.com;

namespace GameServer
{
    /// <summary>One client connection. Writes are serialised; the server never closes it first.</summary>
    public class Session
    {
        public int Uid;
        internal TcpClient Client;
        private readonly object _write = new object();

        public void Send(int cmd, IExtensible msg)
        {
            using (MemoryStream m = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(m, msg);
                SendBody(cmd, m.ToArray());
            }
        }

        public void SendBody(int cmd, byte[] body)
        {
            byte[] frame = Frame.Encode(cmd, body);
            lock (_write)
            {
                try
                {
                    Client.GetStream().Write(frame, 0, frame.Length);
                }
                catch (Exception e)
                {
                    Console.WriteLine("send failed cmd=" + cmd + ": " + e.Message);
                }
            }
        }
    }

    public delegate void TcpHandler(Server server, Session session, int cmd, byte[] body);

    /// <summary>An interface call: the player its sesskey names (null if none) and its
    /// game_param; returns the reply's "data" (code 1), or throws for code 0.</summary>
    public delegate object HttpHandler(Server server, PlayerData player, JsonObject gameParam);

    /// <summary>
    /// The game's server stand-in: the game protocol over TCP and the interface calls over HTTP,
    /// both on 127.0.0.1, answering from its State.
    /// </summary>
    public class Server
    {
        public readonly State State;
        public int TcpPort { get; private set; }
        public int HttpPort { get; private set; }
        public string InterfaceUrl { get { return "http://127.0.0.1:" + HttpPort + "/interface"; } }

        /// <summary>Off: heartbeats are read but not answered (the link then looks dead).</summary>
        public volatile bool AnswerHeartbeats = true;

        /// <summary>Every frame received: (uid, wire cmd, plain body); every interface method called.</summary>
        public readonly ConcurrentQueue<Tuple<int, int, byte[]>> Received = new ConcurrentQueue<Tuple<int, int, byte[]>>();
        public readonly ConcurrentQueue<string> Calls = new ConcurrentQueue<string>();

        /// <summary>Handlers by wire cmd and by "Class.method"; the room and lobby parts add theirs.</summary>
        public readonly Dictionary<int, TcpHandler> TcpHandlers = new Dictionary<int, TcpHandler>();
        public readonly Dictionary<string, HttpHandler> HttpMethods = new Dictionary<string, HttpHandler>();

        private readonly List<Session> _sessions = new List<Session>();
        private readonly ProtocolConfig _ids = new ProtocolConfig();
        private TcpListener _tcp;
        private HttpListener _http;
        private volatile bool _running;

        public Server(string dataPath)
        {
            State = State.Load(dataPath);
            _ids.LoadCfg();
            Hall.Register(this);
            ClassicalTable.Register(this);
            NormalTable.Register(this);
            CrazyTable.Register(this);
            Social.Register(this);
            SignIn.Register(this, dataPath);
            Rewards.Register(this);
            Pushes.Register(this);
        }

        public static string DefaultDataPath
        {
            get { return Path.Combine(AppContext.BaseDirectory, "data.json"); }
        }

        /// <summary>Port 0 picks a free port.</summary>
        public void Start(int tcpPort, int httpPort)
        {
            _running = true;
            _tcp = new TcpListener(IPAddress.Loopback, tcpPort);
            _tcp.Start();
            TcpPort = ((IPEndPoint)_tcp.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true, Name = "GameServer.tcp" }.Start();

            HttpPort = httpPort != 0 ? httpPort : FreePort();
            _http = new HttpListener();
            _http.Prefixes.Add("http://127.0.0.1:" + HttpPort + "/");
            _http.Start();
            new Thread(HttpLoop) { IsBackground = true, Name = "GameServer.http" }.Start();
        }

        public void Stop()
        {
            _running = false;
            _tcp.Stop();
            _http.Close();
            lock (_sessions)
            {
                foreach (Session s in _sessions)
                {
                    s.Client.Close();
                }
                _sessions.Clear();
            }
        }

        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>Sends to every session of that player (a push such as the lobby notify).</summary>
        public void Push(int uid, int cmd, IExtensible msg)
        {
            List<Session> to;
            lock (_sessions)
            {
                to = _sessions.FindAll(s => s.Uid == uid);
            }
            foreach (Session s in to)
            {
                s.Send(cmd, msg);
            }
        }

        /// <summary>Whether the player has a game connection (is online).</summary>
        public bool Connected(int uid)
        {
            lock (_sessions)
            {
                return _sessions.Exists(s => s.Uid == uid);
            }
        }

        /// <summary>The cmd a reply to this wire cmd goes out on (the shared id table).</summary>
        public int ReplyCmd(int wireCmd)
        {
            ProtocolInfo info = _ids.GetProInfo(wireCmd);
            return info != null ? info.recvCmd : wireCmd;
        }

        public static T Decode<T>(byte[] body)
        {
            using (MemoryStream m = new MemoryStream(body))
            {
                return Serializer.Deserialize<T>(m);
            }
        }

        private void AcceptLoop()
        {
            while (_running)
            {
                TcpClient c;
                try
                {
                    c = _tcp.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                Session s = new Session { Client = c };
                lock (_sessions)
                {
                    _sessions.Add(s);
                }
                new Thread(() => ReadLoop(s)) { IsBackground = true, Name = "GameServer.session" }.Start();
            }
        }

        private void ReadLoop(Session s)
        {
            try
            {
                Stream stream = s.Client.GetStream();
                while (true)
                {
                    int cmd;
                    bool ok;
                    byte[] body = Frame.Read(stream, out cmd, out ok);
                    if (body == null)
                    {
                        break;
                    }
                    if (!ok)
                    {
                        Console.WriteLine("checksum failed, frame dropped, cmd=" + cmd);
                        continue;
                    }
                    Received.Enqueue(Tuple.Create(s.Uid, cmd, body));
                    TcpHandler h;
                    if (TcpHandlers.TryGetValue(cmd, out h))
                    {
                        h(this, s, cmd, body);
                    }
                    else
                    {
                        // Answer anyway, so the client's pending entry is cleared.
                        Console.WriteLine("no handler for cmd=" + cmd + ", empty reply");
                        s.SendBody(ReplyCmd(cmd), new byte[0]);
                    }
                }
            }
            catch (Exception e)
            {
                if (_running)
                {
                    Console.WriteLine("session ended: " + e.Message);
                }
            }
            lock (_sessions)
            {
                _sessions.Remove(s);
            }
            s.Client.Close();
        }

        private void HttpLoop()
        {
            while (_running)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = _http.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(ctx));
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            string reply;
            try
            {
                string body;
                using (StreamReader r = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                {
                    body = r.ReadToEnd();
                }
                reply = ctx.Request.HttpMethod == "GET" ? Pushes.File(this, ctx.Request.Url.AbsolutePath) : XXTea.Encrypt(Call(body));
            }
            catch (Exception e)
            {
                reply = XXTea.Encrypt(JsonSerializer.Serialize(new { code = e is CodeException ? ((CodeException)e).Code : 0, msg = e.Message }));
            }
            byte[] bytes = Encoding.UTF8.GetBytes(reply);
            try
            {
                ctx.Response.ContentType = "text/plain; charset=UTF-8";
                ctx.Response.ContentLength64 = bytes.Length;
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("http reply failed: " + e.Message);
            }
        }

        /// <summary>One interface call: body "req=" + XXTea(JSON {method, sesskey, game_param}).</summary>
        private string Call(string body)
        {
            string req = body.StartsWith("req=") ? Uri.UnescapeDataString(body.Substring(4)) : body;
            JsonObject json = JsonNode.Parse(XXTea.Decrypt(req)).AsObject();
            string method = (string)json["method"];
            Calls.Enqueue(method);
            HttpHandler h;
            if (method == null || !HttpMethods.TryGetValue(method, out h))
            {
                return JsonSerializer.Serialize(new { code = 0, msg = "unknown method " + method });
            }
            PlayerData player;
            object data;
            lock (State.Lock)
            {
                player = State.PlayerBySession((string)json["sesskey"]);
                data = h(this, player, json["game_param"] as JsonObject ?? new JsonObject());
            }
            return JsonSerializer.Serialize(new Dictionary<string, object> { { "code", 1 }, { "data", data } }, State.Json);
        }
    }
}
