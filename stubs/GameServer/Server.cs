// Stand-in of the game's servers: one small program with the login server (TCP), the game server
// (TCP) and an HTTP server (server-check page, resource server over StreamingAssets, charge-order
// pages), all bound to 127.0.0.1. It answers each request from the request and PlayerState; it is
// not the real servers, and no real sign-in or payment happens (orders are never paid).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GameServer
{
    /// <summary>One TCP request as received (for tests).</summary>
    public class ServerRequest
    {
        /// <summary>"login" or "game".</summary>
        public string server;
        public short id;
        /// <summary>The bytes after the id.</summary>
        public byte[] body;
        public DateTime time = DateTime.UtcNow;

        public override string ToString() { return server + " " + id + " (" + body.Length + " bytes)"; }
    }

    /// <summary>One HTTP request as received (for tests).</summary>
    public class HttpHit
    {
        public string method;
        /// <summary>Path as sent (URL-decoded, before "//" are folded).</summary>
        public string path;
        /// <summary>Raw query string without '?'.</summary>
        public string query = "";
        /// <summary>Raw body of a POST ("" otherwise).</summary>
        public string form = "";
        /// <summary>Query and form fields together (form wins on a clash).</summary>
        public Dictionary<string, string> fields = new Dictionary<string, string>();
        public int status;
        public DateTime time = DateTime.UtcNow;

        public override string ToString() { return method + " " + path + (query.Length > 0 ? "?" + query : "") + " -> " + status; }
    }

    /// <summary>Settings of the stand-in (change before or while it runs).</summary>
    public class ServerSettings
    {
        // ---- login server ----
        /// <summary>loadingclose of SC_SESSION_OPEN / SC_SelectGame: 0 = download mode (resources
        /// fetched from the resource server), 1 = local mode (StreamingAssets read in place),
        /// 2 = download with the AndroidConfigGG2p52 config folder.</summary>
        public int LoadingClose = 0;
        /// <summary>When not 0, every login (password, quick, SDK, phone) and register answers this
        /// result instead, e.g. -20 .. -23 for the billboard path, -4 for a ban.</summary>
        public int ForcedLoginResult = 0;
        /// <summary>Phone registration (CS_MobilePhoneLogin with an authcode): when set, the authcode
        /// must equal it (else -1); when null any non-empty code passes (no SMS here).</summary>
        public string PhoneAuthCode = null;
        /// <summary>Host sent in SC_SelectGame.</summary>
        public string GameHost = "127.0.0.1";

        // ---- server-check page (loginCheckStatsKey JSON) ----
        public bool Fb = false;
        public bool IadAct = false;
        public bool OpenIad = false;
        public bool OpenTopIad = false;
        /// <summary>otherpath: the folder the SDK bridges put between paypath and createorder.php.</summary>
        public string OtherPath = "";
        public bool MyCardSandBox = true;
        public string ConfigPath = "Android/cf";
        public string ResPath = "Android/ab";
        public string VideoPath = "Android/vd";
        public int Gift = 0;
        /// <summary>Login notice; non-empty makes the client open a tip.</summary>
        public string Notice = "";
        public int ServerId = 1;
        public string ServerName = "local";
        public bool Exchange = true;
        public bool IsApp = false;
        public string AppId = "";
        public string Debug = "0";
        /// <summary>When set, the check page answers this HTTP status with no JSON (net-error path).</summary>
        public int CheckPageStatus = 0;

        /// <summary>Log to the console.</summary>
        public bool Verbose = true;
    }

    public partial class Server
    {
        public readonly string StreamingAssetsPath;
        public readonly ServerSettings Settings = new ServerSettings();
        public readonly PlayerState State = new PlayerState();

        public int HttpPort { get; private set; }
        public int LoginPort { get; private set; }
        public int GamePort { get; private set; }

        /// <summary>Every TCP request received (lock the list to read it, or use GetRequests).</summary>
        public readonly List<ServerRequest> Requests = new List<ServerRequest>();
        /// <summary>Every HTTP request received (lock the list to read it, or use GetHttpHits).</summary>
        public readonly List<HttpHit> HttpHits = new List<HttpHit>();

        /// <summary>Where log lines go (default: console, when Settings.Verbose).</summary>
        public Action<string> Logger;

        TcpListener loginListener;
        TcpListener gameListener;
        readonly List<Connection> connections = new List<Connection>();
        volatile bool running;

        public Server(string streamingAssetsPath)
        {
            StreamingAssetsPath = Path.GetFullPath(streamingAssetsPath);
            Logger = line => { if (Settings.Verbose) Console.WriteLine("[GameServer] " + line); };
            FillResources();
        }

        /// <summary>http://127.0.0.1:HttpPort (no trailing slash).</summary>
        public string HttpAddress { get { return "http://127.0.0.1:" + HttpPort; } }
        /// <summary>The server-check page address to put in DataNet.loginServerLink.</summary>
        public string CheckPageUrl { get { return HttpAddress + "/login_server/check.php"; } }
        /// <summary>paypath of SC_SelectGame (charge address of the client).</summary>
        public string PayAddress { get { return HttpAddress + "/pay/"; } }

        /// <summary>Binds the three servers to 127.0.0.1; a port of 0 picks a free one.</summary>
        public void Start(int httpPort = 0, int loginPort = 0, int gamePort = 0)
        {
            if (running) throw new InvalidOperationException("already started");
            running = true;
            loginListener = Listen(loginPort);
            LoginPort = ((IPEndPoint)loginListener.LocalEndpoint).Port;
            gameListener = Listen(gamePort);
            GamePort = ((IPEndPoint)gameListener.LocalEndpoint).Port;
            StartHttp(httpPort);
            StartAccepting(loginListener, "login");
            StartAccepting(gameListener, "game");
            Log("http " + HttpPort + ", login " + LoginPort + ", game " + GamePort + ", assets " + StreamingAssetsPath);
        }

        public void Stop()
        {
            if (!running) return;
            running = false;
            try { loginListener.Stop(); } catch (Exception) { }
            try { gameListener.Stop(); } catch (Exception) { }
            StopHttp();
            foreach (Connection c in Connections()) c.Close();
        }

        /// <summary>Sends SC_SESSION_CLOSE(type) to the connected client: to the game server's
        /// clients, or when there is none, to the login server's (the client is on one server at a
        /// time). 0 = closed on request (no tip), 1 = forced by the server, 2 = replaced by the same
        /// account. The socket stays open; the client closes it. Returns how many got it.</summary>
        public int CloseSession(sbyte type)
        {
            List<Connection> targets = new List<Connection>(GameConnections());
            if (targets.Count == 0) targets.AddRange(LoginConnections());
            int sent = 0;
            foreach (Connection c in targets)
            {
                c.SendSessionClose(type);
                sent++;
            }
            Log("CloseSession(" + type + ") sent to " + sent + " client(s)");
            return sent;
        }

        /// <summary>The connected clients, game server only.</summary>
        public List<GameConnection> GameConnections()
        {
            List<GameConnection> list = new List<GameConnection>();
            foreach (Connection c in Connections())
                if (c is GameConnection g && g.IsOpen) list.Add(g);
            return list;
        }

        /// <summary>The connected clients, login server only.</summary>
        public List<LoginConnection> LoginConnections()
        {
            List<LoginConnection> list = new List<LoginConnection>();
            foreach (Connection c in Connections())
                if (c is LoginConnection l && l.IsOpen) list.Add(l);
            return list;
        }

        /// <summary>Snapshot of Requests, optionally of one server ("login"/"game").</summary>
        public ServerRequest[] GetRequests(string server = null)
        {
            lock (Requests)
            {
                return Requests.FindAll(r => server == null || r.server == server).ToArray();
            }
        }

        /// <summary>Snapshot of HttpHits.</summary>
        public HttpHit[] GetHttpHits()
        {
            lock (HttpHits)
            {
                return HttpHits.ToArray();
            }
        }

        /// <summary>Waits until a request with this id has come to this server, up to timeoutMs.</summary>
        public ServerRequest WaitForRequest(string server, short id, int timeoutMs = 5000)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (true)
            {
                lock (Requests)
                {
                    ServerRequest r = Requests.FindLast(x => x.server == server && x.id == id);
                    if (r != null) return r;
                }
                if (DateTime.UtcNow >= end) return null;
                Thread.Sleep(10);
            }
        }

        public void Log(string line)
        {
            Action<string> l = Logger;
            if (l != null) l(line);
        }

        // ---- internals ----
        internal void Record(string server, short id, byte[] body)
        {
            lock (Requests)
            {
                Requests.Add(new ServerRequest { server = server, id = id, body = body });
            }
        }

        internal void Forget(Connection c)
        {
            lock (connections) connections.Remove(c);
        }

        List<Connection> Connections()
        {
            lock (connections) return new List<Connection>(connections);
        }

        static TcpListener Listen(int port)
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            return l;
        }

        void StartAccepting(TcpListener listener, string kind)
        {
            Thread t = new Thread(() =>
            {
                while (running)
                {
                    TcpClient client;
                    try { client = listener.AcceptTcpClient(); }
                    catch (Exception)
                    {
                        if (!running) break;
                        continue;
                    }
                    Connection c = kind == "login" ? (Connection)new LoginConnection(this, client) : new GameConnection(this, client);
                    lock (connections) connections.Add(c);
                    Log(kind + ": client connected");
                    c.Start();
                }
            }) { IsBackground = true, Name = kind + "-accept" };
            t.Start();
        }

        /// <summary>A free loopback port (for the HTTP listener, which cannot take port 0).</summary>
        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        /// <summary>SC_GameResource list: each config bundle folder under ConfigPath (type 1) and the
        /// story bundle yj_storyconfig under ResPath (type 7), version 1, gid 2, in the order the
        /// client parses them (ConfigYJ.Analytical), other folders after.</summary>
        void FillResources()
        {
            string[] order = {
                "yj_basic", "yj_tip", "yj_gift", "yj_affair", "yj_lianai", "yj_video", "yj_storyres", "yj_item",
                "yj_shangcheng", "yj_signin", "yj_character", "yj_equipment", "yj_cloth", "yj_ccloth", "yj_label",
                "yj_compose", "yj_level", "yj_mainlevel", "yj_equiplevel", "yj_instance", "yj_instanceall",
                "yj_guide", "yj_invitation", "yj_vip", "yj_daily" };
            List<string> names = new List<string>();
            string cf = Path.Combine(StreamingAssetsPath, Settings.ConfigPath);
            if (Directory.Exists(cf))
            {
                List<string> found = new List<string>();
                foreach (string d in Directory.GetDirectories(cf)) found.Add(Path.GetFileName(d));
                foreach (string n in order) if (found.Remove(n)) names.Add(n);
                found.Sort(StringComparer.Ordinal);
                names.AddRange(found);
            }
            else
            {
                Log("no config folder " + cf);
            }
            int idx = 0;
            foreach (string n in names)
                State.Resources.Add(new TalsaTo.GameResourceInfo { idx = ++idx, name = n, type = 1, ver = 1, gid = 2 });
            if (Directory.Exists(Path.Combine(StreamingAssetsPath, Settings.ResPath, "yj_storyconfig")))
                State.Resources.Add(new TalsaTo.GameResourceInfo { idx = ++idx, name = "yj_storyconfig", type = 7, ver = 1, gid = 2 });
        }
    }
}
