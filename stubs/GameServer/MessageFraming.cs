// Plain stand-in for the balancer and game server: the message framing shared by both sockets.
using System;
using System.IO;
using System.Text;

namespace GameServer
{
    /// <summary>
    /// Every message on both sockets is a 4-byte big-endian length, then that many bytes of UTF-8
    /// JSON text.
    /// </summary>
    public static class MessageFraming
    {
        /// <summary>
        /// A length prefix above this is taken as a broken stream.
        /// </summary>
        public const int MaxMessageLength = 64 * 1024 * 1024;

        /// <summary>
        /// Reads one message. Returns null when the stream ends cleanly between messages.
        /// </summary>
        public static string Read(Stream stream)
        {
            byte[] header = new byte[4];
            if (!ReadFully(stream, header))
            {
                return null;
            }

            int length = (header[0] << 24) | (header[1] << 16) | (header[2] << 8) | header[3];
            if (length < 0 || length > MaxMessageLength)
            {
                throw new InvalidDataException("Bad message length " + length);
            }

            byte[] body = new byte[length];
            if (length > 0 && !ReadFully(stream, body))
            {
                throw new EndOfStreamException("Connection closed inside a message");
            }

            return Encoding.UTF8.GetString(body);
        }

        public static void Write(Stream stream, string message)
        {
            byte[] body = Encoding.UTF8.GetBytes(message);
            byte[] frame = new byte[4 + body.Length];
            frame[0] = (byte)(body.Length >> 24);
            frame[1] = (byte)(body.Length >> 16);
            frame[2] = (byte)(body.Length >> 8);
            frame[3] = (byte)body.Length;
            Buffer.BlockCopy(body, 0, frame, 4, body.Length);
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
        }

        private static bool ReadFully(Stream stream, byte[] buffer)
        {
            int offset = 0;
            while (offset < buffer.Length)
            {
                int read = stream.Read(buffer, offset, buffer.Length - offset);
                if (read <= 0)
                {
                    if (offset == 0)
                    {
                        return false;
                    }

                    throw new EndOfStreamException("Connection closed inside a message");
                }

                offset += read;
            }

            return true;
        }
    }
}
