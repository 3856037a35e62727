namespace SteamDWDLL
{
    using System;
    using System.IO;
    using System.Text;


    /// <summary>
    /// Marker for messages read from the wire; each one reads itself in a constructor taking an
    /// OutStream.
    /// </summary>
    public interface IReadMessage
    {
    }

    /// <summary>
    /// A message that can be sent: getProtocol gives its id, write puts its body.
    /// </summary>
    public interface IWriteMessage
    {
        void write(InStream buffer);

        short getProtocol();
    }

    /// <summary>
    /// Writes a message body. Numbers are big-endian; a string is a short UTF-8 byte count, then
    /// the bytes.
    /// </summary>
    public class InStream
    {
        private MemoryStream stream = new MemoryStream();

        public InStream()
        {
        }

        public void WriteSByte(sbyte value)
        {
            this.stream.WriteByte((byte)value);
        }

        public void WriteShort(short value)
        {
            this.stream.WriteByte((byte)(value >> 8));
            this.stream.WriteByte((byte)value);
        }

        public void WriteInt(int value)
        {
            this.stream.WriteByte((byte)(value >> 24));
            this.stream.WriteByte((byte)(value >> 16));
            this.stream.WriteByte((byte)(value >> 8));
            this.stream.WriteByte((byte)value);
        }

        public void WriteLong(long value)
        {
            this.WriteInt((int)(value >> 32));
            this.WriteInt((int)value);
        }

        /// <summary>
        /// null is written as "". More than 32767 bytes cannot be counted in a short and throws.
        /// </summary>
        public void WriteString(string value)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(value ?? "");
            if (bytes.Length > short.MaxValue)
            {
                throw new InvalidOperationException("string too long: " + bytes.Length + " bytes");
            }
            this.WriteShort((short)bytes.Length);
            this.stream.Write(bytes, 0, bytes.Length);
        }

        public byte[] ToArray()
        {
            return this.stream.ToArray();
        }
    }

    /// <summary>
    /// Reads a received packet from its first byte. A read past the end throws
    /// EndOfStreamException and consumes nothing.
    /// </summary>
    public class OutStream
    {
        private byte[] data;
        private int position;

        public OutStream(byte[] data)
        {
            this.data = data ?? new byte[0];
            this.position = 0;
        }

        /// <summary>
        /// Bytes not yet read.
        /// </summary>
        public int getRemain()
        {
            return this.data.Length - this.position;
        }

        private void Need(int count)
        {
            if (this.getRemain() < count)
            {
                throw new EndOfStreamException("read past end: need " + count + ", remain " + this.getRemain());
            }
        }

        public sbyte ReadSByte()
        {
            this.Need(1);
            return (sbyte)this.data[this.position++];
        }

        public short ReadShort()
        {
            this.Need(2);
            short value = (short)((this.data[this.position] << 8) | this.data[this.position + 1]);
            this.position += 2;
            return value;
        }

        public int ReadInt()
        {
            this.Need(4);
            int value = (this.data[this.position] << 24) | (this.data[this.position + 1] << 16)
                | (this.data[this.position + 2] << 8) | this.data[this.position + 3];
            this.position += 4;
            return value;
        }

        public long ReadLong()
        {
            this.Need(8);
            long high = (uint)this.ReadInt();
            long low = (uint)this.ReadInt();
            return (high << 32) | low;
        }

        /// <summary>
        /// A short byte count, then UTF-8. A negative count throws.
        /// </summary>
        public string ReadString()
        {
            this.Need(2);
            short length = (short)((this.data[this.position] << 8) | this.data[this.position + 1]);
            if (length < 0)
            {
                throw new InvalidDataException("negative string length " + length);
            }
            this.Need(2 + length);
            string value = Encoding.UTF8.GetString(this.data, this.position + 2, length);
            this.position += 2 + length;
            return value;
        }
    }

    /// <summary>
    /// One whole frame: [short total length, counting itself][short protocol id][body].
    /// </summary>
    public class Message
    {
        private IWriteMessage msg;

        public Message(IWriteMessage msg)
        {
            this.msg = msg;
        }

        /// <summary>
        /// A frame over 32767 bytes cannot be framed (the reader takes the length as a signed
        /// short) and throws.
        /// </summary>
        public byte[] ToBytes()
        {
            InStream body = new InStream();
            this.msg.write(body);
            byte[] bodyBytes = body.ToArray();
            int length = 4 + bodyBytes.Length;
            if (length > short.MaxValue)
            {
                throw new InvalidOperationException("message too long: " + length + " bytes");
            }
            InStream frame = new InStream();
            frame.WriteShort((short)length);
            frame.WriteShort(this.msg.getProtocol());
            byte[] bytes = new byte[length];
            Buffer.BlockCopy(frame.ToArray(), 0, bytes, 0, 4);
            Buffer.BlockCopy(bodyBytes, 0, bytes, 4, bodyBytes.Length);
            return bytes;
        }
    }
}
