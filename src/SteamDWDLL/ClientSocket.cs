/*
 * Keeps one TCP connection to a fixed endpoint and turns its incoming byte stream into
 * length-prefixed packets. ConnectToServer opens the connection and starts a background thread
 * running Listening. Each pass of that thread blocks in ReceiveData and appends the bytes to the
 * shared __Buffer. GetBytePackage then cuts out every complete packet and hands it to the delegate
 * bound through IANA, so IANA needs to be set before connecting. Send writes on the caller's
 * thread, and DownConnect sets Stop, closes the stream and client, and joins the listener.
 */
namespace SteamDWDLL
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Runtime.CompilerServices;
    using System.Threading;


    /// <summary>
    /// Receives each complete packet with its 2-byte length header included; ClientSocket binds
    /// AnalySisData through its IANA property.
    /// </summary>
    public interface IAnalysisData
    {
        void AnalySisData(byte[] data);
    }

    /// <summary>
    /// Growable FIFO byte store: writes append at writeIndex and reads consume from readIndex. Both
    /// indices rewind to 0 only when everything written has been read, so consumed space is not
    /// reused before then.
    /// </summary>
    public class __Buffer
    {
        private byte[] buffer = new byte[0x400];
        private int readIndex;
        private int writeIndex;

        public void Write(byte[] bytes, int size)
        {
            // Grows to twice the capacity plus size when the tail lacks room, e.g. capacity 1024
            // with writeIndex 1000 and size 100 becomes 2148; consumed bytes are copied along.
            if (this.buffer.Length < (this.writeIndex + size))
            {
                byte[] buffer = new byte[(this.buffer.Length * 2) + size];
                Buffer.BlockCopy(this.buffer, 0, buffer, 0, this.buffer.Length);
                this.buffer = buffer;
            }
            Buffer.BlockCopy(bytes, 0, this.buffer, this.writeIndex, size);
            this.writeIndex += size;
        }

        /// <summary>
        /// The caller must ensure length is at most GetLength(); draining exactly to writeIndex
        /// rewinds both indices so the next Write starts at 0.
        /// </summary>
        public void RemoveBytes(byte[] bytes, int length)
        {
            Buffer.BlockCopy(this.buffer, this.readIndex, bytes, 0, length);
            this.readIndex += length;
            if (this.readIndex == this.writeIndex)
            {
                this.readIndex = 0;
                this.writeIndex = 0;
            }
        }

        /// <summary>
        /// Peeks a big-endian 16-bit value at readIndex without advancing, e.g. bytes 0x01 0x04
        /// give 260; needs at least two unread bytes.
        /// </summary>
        public short ReadShort()
        {
            return (short)(((this.buffer[this.readIndex] & 0xff) << 8) | (this.buffer[this.readIndex + 1] & 0xff));
        }

        public int GetLength()
        {
            return (this.writeIndex - this.readIndex);
        }

        /// <summary>
        /// Returns the backing array itself; only the range readIndex..writeIndex holds live data.
        /// </summary>
        public byte[] GetBytes()
        {
            return this.buffer;
        }
    }

    /// <summary>
    /// Callbacks for socket errors; within ClientSocket only OnIPParseException is invoked.
    /// </summary>
    public interface INetWorkSocketException
    {
        void OnNetWorkUnknowException(string errorMsg);

        void OnConnectServiceException(string errorMsg);

        void OnSendDataException(string errorMsg);

        void OnReceviedDataException(string errorMsg);

        void OnIPParseException(string errorMsg);
    }

    public class ClientSocket
    {
        public bool IsConnectionSuccessful = false;
        public IPEndPoint endPoint;
        public string connectip;
        public AddressFamily connecttype;
        public int connectport;
        private bool isListening = false;
        /// <summary>
        /// Bound once, by the first IANA assignment, and invoked for every complete packet on the
        /// listener thread.
        /// </summary>
        private ClientSocket.AnalysisData ana;
        private IAnalysisData _iana;
        public INetWorkSocketException NetWorkException;
        /// <summary>
        /// Filled by ReceiveData and drained by GetBytePackage, both on the listener thread.
        /// </summary>
        private __Buffer receiveBufferPool = new __Buffer();
        private string socketexception = null;
        private NetworkStream stream;
        private TcpClient tcpClient;
        private Thread threadClient;

        public ClientSocket(string ip, int port, AddressFamily ipType)
        {
            try
            {
                this.connectip = ip;
                this.connectport = port;
                this.connecttype = ipType;
                // IPAddress.Parse takes only a literal address; on failure the message is logged
                // and endPoint stays null, so a later ConnectToServer fails and records that in
                // SocketError.
                this.endPoint = new IPEndPoint(IPAddress.Parse(ip), port);
            }
            catch (Exception exception)
            {
                global::NetService.tools.DebugLog("Socket error" + exception.Message);
                if (this.NetWorkException != null)
                {
                    this.NetWorkException.OnIPParseException(exception.Message);
                }
            }
        }

        public void ConnectToServer()
        {
            try
            {
                this.tcpClient = new TcpClient(this.connecttype);
                // Connect blocks the caller; the listener starts only once the stream exists, and
                // IsConnectionSuccessful is set after it starts.
                this.tcpClient.Connect(this.endPoint);
                this.stream = this.tcpClient.GetStream();
                this.isListening = true;
                this.threadClient = new Thread(new ThreadStart(Listening));
                this.threadClient.Start();
                this.IsConnectionSuccessful = true;
                global::NetService.tools.DebugLog("Connect Server Successed!");
                global::MyGirl.netMgr.ConnectSuccess();
            }
            catch (Exception exception)
            {
                // Any failure in the sequence above lands here and stores its message in
                // global::NetService.SocketError.
                this.IsConnectionSuccessful = false;
                global::NetService.SocketError = exception.Message;
                global::NetService.tools.DebugLog("与服务器连接失败，原因:" + exception.Message);
            }
        }

        public void DownConnect()
        {
            if (this.tcpClient != null)
            {
                // Stop is set before closing, so the read the listener is blocked in fails while
                // isListening is already false and that failure is not stored in SocketError; Join
                // then waits for the thread to end.
                this.Stop = true;
                if (this.stream != null)
                {
                    this.stream.Close();
                }
                if (this.tcpClient != null)
                {
                    this.tcpClient.Close();
                }
                if (this.threadClient != null)
                {
                    this.threadClient.Join();
                }
            }
        }

        public void GetBytePackage(__Buffer bufferPool)
        {
            // The length counts its own 2 header bytes, and all length bytes go to ana: 00 05 AA
            // BB CC is one packet, while with only 00 05 AA buffered the loop waits for more. A
            // length under 2, which includes any header with the top bit set because ReadShort is
            // signed, stops listening.
            while (bufferPool.GetLength() >= 2)
            {
                int length = bufferPool.ReadShort();
                if (length < 2)
                {
                    global::NetService.tools.DebugLog("Socket receive data failure, Reason: invalid package length " + length);
                    this.Stop = true;
                    break;
                }
                if (length > bufferPool.GetLength())
                {
                    break;
                }
                byte[] bytes = new byte[length];
                bufferPool.RemoveBytes(bytes, length);
                this.ana(bytes);
            }
        }

        private void Listening()
        {
            // An exception does not end the loop by itself; only Stop being set, by a closed peer,
            // an invalid length or DownConnect, ends it.
            while (this.isListening)
            {
                try
                {
                    this.ReceiveData(this.stream, 0x200);
                    if (this.isListening)
                    {
                        this.GetBytePackage(this.receiveBufferPool);
                    }
                }
                catch (Exception exception)
                {
                    global::NetService.tools.DebugLog("Socket receive data failure, Reason:" + exception.Message);
                    if (this.isListening)
                    {
                        global::NetService.SocketError = exception.Message;
                        // Matches the exact message thrown by ReceiveData when a read returns 0,
                        // so the two strings must stay identical.
                        if (exception.Message == "Read failure")
                        {
                            this.Stop = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Always reads once, blocking, then keeps reading while bytes are already available. A
        /// read of 0 means the peer closed the connection and throws "Read failure".
        /// </summary>
        public void ReceiveData(NetworkStream stream, int BufferSize)
        {
            if (stream.CanRead)
            {
                do
                {
                    byte[] bytes = new byte[BufferSize];
                    int size = stream.Read(bytes, 0, BufferSize);
                    if (size > 0)
                    {
                        this.receiveBufferPool.Write(bytes, size);
                    }
                    else
                    {
                        throw new Exception("Read failure");
                    }
                }
                while (stream.DataAvailable);
            }
        }

        public void Send(byte[] data)
        {
            // Before a connection the stream is null, and that exception is caught and recorded
            // like any other send failure.
            try
            {
                this.stream.Write(data, 0, data.Length);
                this.stream.Flush();
            }
            catch (Exception exception)
            {
                global::NetService.SocketError = exception.Message;
                global::NetService.tools.DebugLog("发送数据发生异常" + exception.Message);
            }
        }

        public IAnalysisData IANA
        {
            get
            {
                return this._iana;
            }
            set
            {
                this._iana = value;
                // Only the first assignment binds ana; later assignments change what the getter
                // returns, but packets keep going to the first object's AnalySisData.
                if (this.ana == null)
                {
                    this.ana = new ClientSocket.AnalysisData(value.AnalySisData);
                }
            }
        }

        /// <summary>
        /// Inverse view of isListening; setting it true ends the Listening loop after its current
        /// pass.
        /// </summary>
        public bool Stop
        {
            get
            {
                return !this.isListening;
            }
            set
            {
                this.isListening = !value;
            }
        }

        public delegate void AnalysisData(byte[] data);
    }
}
