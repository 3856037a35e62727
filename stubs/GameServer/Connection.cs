// Stand-in of the game's servers: one TCP client of the login or the game server. Frames are
// [short total length incl. itself][short id][body], big-endian (the client's ClientSocket /
// SteamDWDLL.Message framing). Each request is recorded in Server.Requests, then handled under
// lock (Server.State).
using System;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using SteamDWDLL;

namespace GameServer
{
    public abstract class Connection
    {
        public Server server;
        /// <summary>"login" or "game".</summary>
        public readonly string kind;
        /// <summary>Package name the client sent in CS_SESSION_OPEN (login server only; "" otherwise).</summary>
        public string packageName = "";
        /// <summary>Session id of the last SC_SESSION_OPEN sent on this connection.</summary>
        public string sessionId = "";

        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly object writeLock = new object();
        volatile bool closed;

        protected Connection(Server server, TcpClient client, string kind)
        {
            this.server = server;
            this.client = client;
            this.kind = kind;
            this.client.NoDelay = true;
            this.stream = client.GetStream();
        }

        public bool IsOpen { get { return !closed; } }

        /// <summary>Writes one frame: length (4 + body), opcode, body. A gone socket is only logged.</summary>
        public void Send(short opcode, Action<InStream> body)
        {
            InStream b = new InStream();
            if (body != null) body(b);
            byte[] bytes = b.ToArray();
            int length = 4 + bytes.Length;
            if (length > short.MaxValue)
                throw new InvalidOperationException("frame too long for the client (" + length + " bytes), opcode " + opcode);
            byte[] frame = new byte[length];
            frame[0] = (byte)(length >> 8);
            frame[1] = (byte)length;
            frame[2] = (byte)(opcode >> 8);
            frame[3] = (byte)opcode;
            Buffer.BlockCopy(bytes, 0, frame, 4, bytes.Length);
            lock (writeLock)
            {
                if (closed) return;
                try
                {
                    stream.Write(frame, 0, frame.Length);
                    stream.Flush();
                }
                catch (Exception e)
                {
                    server.Log(kind + ": send " + opcode + " failed: " + e.Message);
                    return;
                }
            }
            server.Log(kind + " -> " + opcode + " (" + bytes.Length + " bytes)");
        }

        /// <summary>Closes the socket (the client then sees its connection end).</summary>
        public void Close()
        {
            if (closed) return;
            closed = true;
            try { client.Client.Shutdown(SocketShutdown.Both); } catch (Exception) { }
            try { client.Close(); } catch (Exception) { }
        }

        internal void Start()
        {
            Thread t = new Thread(Run) { IsBackground = true, Name = kind + "-connection" };
            t.Start();
        }

        void Run()
        {
            try
            {
                byte[] head = new byte[2];
                while (!closed)
                {
                    if (!ReadFully(head, 2)) break;
                    int length = (head[0] << 8) | head[1];
                    if (length < 4)
                    {
                        server.Log(kind + ": bad frame length " + length + ", closing");
                        break;
                    }
                    byte[] rest = new byte[length - 2];
                    if (!ReadFully(rest, rest.Length)) break;
                    short id = (short)((rest[0] << 8) | rest[1]);
                    byte[] body = new byte[rest.Length - 2];
                    Buffer.BlockCopy(rest, 2, body, 0, body.Length);
                    server.Record(kind, id, body);
                    server.Log(kind + " <- " + id + " (" + body.Length + " bytes)");
                    try
                    {
                        lock (server.State)
                        {
                            Dispatch(id, body);
                        }
                    }
                    catch (Exception e)
                    {
                        server.Log(kind + ": request " + id + " failed: " + e);
                    }
                }
            }
            catch (Exception e)
            {
                if (!closed) server.Log(kind + ": connection error: " + e.Message);
            }
            finally
            {
                Close();
                server.Forget(this);
                server.Log(kind + ": client gone");
            }
        }

        bool ReadFully(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n;
                try { n = stream.Read(buffer, read, count - read); }
                catch (IOException) { return false; }
                catch (ObjectDisposedException) { return false; }
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        /// <summary>Handles one request (called under lock (server.State)); body = the bytes after the id.</summary>
        protected abstract void Dispatch(short id, byte[] body);

        /// <summary>SC_SESSION_CLOSE (229, same body on both servers: type sbyte).</summary>
        public void SendSessionClose(sbyte type)
        {
            Send(229, b => b.WriteSByte(type));
        }

        protected static string NewSessionId()
        {
            return Guid.NewGuid().ToString("N");
        }
    }
}
