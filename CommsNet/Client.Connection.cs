/*
 * A client connection. Connect sends the client's name and version and waits for the server to
 * accept it; SendMessage sends one request and waits for its reply, throwing the server's error.
 * Every frame on the wire is a little-endian int (version, message id or status) followed by a
 * length-prefixed block of bytes (name, message content or error text).
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

namespace CommsNet
{
    public unsafe partial class Client
    {
        /// <summary>
        /// Allocates the unmanaged CommsClient_t with no connection yet; the name is kept reachable
        /// from unmanaged memory through a GCHandle, which Dispose frees.
        /// </summary>
        public Client(string name, int version)
        {
            m_Client = (CommsClient_t*)Module.@new((uint)sizeof(CommsClient_t));
            m_Client->m_connection = IntPtr.Zero;
            m_Client->m_name = GCHandle.ToIntPtr(GCHandle.Alloc(name));
            m_Client->m_version = version;
        }

        ~Client()
        {
            Dispose(false);
        }

        /// <summary>
        /// The TcpClient constructor connects at once, then the handshake sends one frame of
        /// version and UTF-8 name and expects an OK status. On any failure only the new socket is
        /// closed, so an earlier connection stays in place. The swap happens under the lock, so a
        /// SendMessage already holding it finishes on the old connection before that connection is
        /// closed.
        /// </summary>
        public void Connect(string host, int port)
        {
            TcpClient connection = new TcpClient(host, port);
            try
            {
                string name = (string)GCHandle.FromIntPtr(m_Client->m_name).Target;
                Frame.Write(connection.GetStream(), m_Client->m_version, Encoding.UTF8.GetBytes(name));
                int status;
                byte[] reply = Frame.Read(connection.GetStream(), out status);
                if (status != Frame.OK)
                {
                    throw new Exception(Encoding.UTF8.GetString(reply));
                }
            }
            catch
            {
                connection.Close();
                throw;
            }
            lock (this)
            {
                CloseConnection();
                m_Client->m_connection = GCHandle.ToIntPtr(GCHandle.Alloc(connection));
            }
        }

        /// <summary>
        /// Writing and reading under one lock keeps concurrent callers from interleaving frames, so
        /// each reply pairs with its own request. The status is checked after the lock is released.
        /// The reply bytes go into a new Message with read position 0, so the caller reads values
        /// in the order the server appended them; the request stays owned by the caller.
        /// </summary>
        public Message SendMessage(int messageID, Message message)
        {
            byte[] reply;
            int status;
            lock (this)
            {
                NetworkStream stream = ((TcpClient)GCHandle.FromIntPtr(m_Client->m_connection).Target).GetStream();
                Frame.Write(stream, messageID, MessageUtils.GetData(message.m_Message));
                reply = Frame.Read(stream, out status);
            }
            if (status != Frame.OK)
            {
                throw new Exception(Encoding.UTF8.GetString(reply));
            }
            Message response = new Message();
            MessageUtils.AppendBytes(response.m_Message, reply);
            return response;
        }

        /// <summary>
        /// The null check makes a second call do nothing; the connection and the name handle are
        /// released before the struct holding them is freed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            lock (this)
            {
                if (m_Client != null)
                {
                    CloseConnection();
                    GCHandle.FromIntPtr(m_Client->m_name).Free();
                    Module.delete(m_Client);
                    m_Client = null;
                }
            }
        }

        /// <summary>
        /// Both callers hold the lock and have a non-null m_Client; zeroing the field makes a
        /// repeat call a no-op and leaves room for Connect's new handle.
        /// </summary>
        private void CloseConnection()
        {
            if (m_Client->m_connection != IntPtr.Zero)
            {
                GCHandle handle = GCHandle.FromIntPtr(m_Client->m_connection);
                ((TcpClient)handle.Target).Close();
                handle.Free();
                m_Client->m_connection = IntPtr.Zero;
            }
        }
    }

    /// <summary>Reads and writes the frames that client and server exchange</summary>
    internal static class Frame
    {
        public const int OK = 0;
        public const int ERROR = 1;

        /// <summary>
        /// Header and data go out in one buffer and one Write: bytes 0-3 hold the value, 4-7 the
        /// data length, then the data, so 5 data bytes make a 13-byte frame.
        /// </summary>
        public static void Write(Stream stream, int value, byte[] data)
        {
            byte[] frame = new byte[8 + data.Length];
            PutInt(frame, 0, value);
            PutInt(frame, 4, data.Length);
            data.CopyTo(frame, 8);
            stream.Write(frame, 0, frame.Length);
            stream.Flush();
        }

        public static byte[] Read(Stream stream, out int value)
        {
            byte[] header = ReadExactly(stream, 8);
            value = GetInt(header, 0);
            return ReadExactly(stream, GetInt(header, 4));
        }

        /// <summary>
        /// Stream.Read may return fewer bytes than asked, so this loops until count bytes arrive; a
        /// return of 0 means the peer closed. A count of 0 returns an empty array without reading.
        /// </summary>
        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] bytes = new byte[count];
            for (int offset = 0; offset < count; )
            {
                int read = stream.Read(bytes, offset, count - offset);
                if (read <= 0)
                {
                    throw new IOException("Connection closed");
                }
                offset += read;
            }
            return bytes;
        }

        private static void PutInt(byte[] bytes, int offset, int value)
        {
            // Least significant byte first: 258 becomes 02 01 00 00 and -1 becomes FF FF FF FF.
            for (int i = 0; i < 4; ++i)
            {
                bytes[offset + i] = (byte)(value >> (8 * i));
            }
        }

        private static int GetInt(byte[] bytes, int offset)
        {
            // Each byte is promoted to int before shifting and the top byte shifted by 24 lands in
            // the sign bit, so FF FF FF FF reads back as -1.
            return bytes[offset] | (bytes[offset + 1] << 8) | (bytes[offset + 2] << 16) | (bytes[offset + 3] << 24);
        }
    }
}
