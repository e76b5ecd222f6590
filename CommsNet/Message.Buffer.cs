/*
 * The message buffer behind Message: little-endian ints and doubles and length-prefixed UTF-8
 * strings, appended in order and read back in the same order. Reading past the end throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace CommsNet
{
    public static unsafe class MessageUtils
    {
        /// <summary>
        /// Sets an empty message without freeing anything, so it only suits fresh memory or a
        /// buffer already freed; it returns the pointer so the Message constructor can use it in an
        /// expression.
        /// </summary>
        public static CommsMessage_t* InitMessage(CommsMessage_t* message)
        {
            message->m_data = IntPtr.Zero;
            message->m_length = 0;
            message->m_capacity = 0;
            message->m_readPosition = 0;
            return message;
        }

        /// <summary>
        /// Re-initialising after the free leaves an empty message with a zero pointer, so a repeat
        /// call frees nothing twice.
        /// </summary>
        public static void FreeMessageData(CommsMessage_t* message)
        {
            if (message->m_data != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(message->m_data);
            }
            InitMessage(message);
        }

        /// <summary>
        /// An empty array returns before any allocation. Growth takes the larger of the needed
        /// length and double the capacity: capacity 8 holding 8 bytes plus 4 more gives max(12, 16)
        /// = 16, while a first append of 4 bytes gives max(4, 0) = 4.
        /// </summary>
        public static void AppendBytes(CommsMessage_t* message, byte[] bytes)
        {
            int length = message->m_length + bytes.Length;
            if (bytes.Length == 0)
            {
                return;
            }
            if (length > message->m_capacity)
            {
                int capacity = Math.Max(length, 2 * message->m_capacity);
                message->m_data = message->m_data == IntPtr.Zero ? Marshal.AllocHGlobal(capacity) : Marshal.ReAllocHGlobal(message->m_data, (IntPtr)capacity);
                message->m_capacity = capacity;
            }
            Marshal.Copy(bytes, 0, message->m_data + message->m_length, bytes.Length);
            message->m_length = length;
        }

        public static void AppendInt32(CommsMessage_t* message, int value)
        {
            // Ints and doubles are stored least significant byte first whatever the machine's byte
            // order.
            AppendBytes(message, LittleEndian(BitConverter.GetBytes(value)));
        }

        public static void AppendDouble(CommsMessage_t* message, double value)
        {
            AppendBytes(message, LittleEndian(BitConverter.GetBytes(value)));
        }

        public static void AppendString(CommsMessage_t* message, string value)
        {
            // The prefix counts UTF-8 bytes, not characters, so "é" is prefixed with 2.
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            AppendInt32(message, bytes.Length);
            AppendBytes(message, bytes);
        }

        public static byte[] ReadBytes(CommsMessage_t* message, int count)
        {
            // A negative count or one past the unread bytes throws with the read position
            // unchanged: with length 12 and position 8, ReadInt32 succeeds but ReadDouble throws.
            if (count < 0 || count > message->m_length - message->m_readPosition)
            {
                throw new Exception("Read past the end of the message");
            }
            byte[] bytes = new byte[count];
            Marshal.Copy(message->m_data + message->m_readPosition, bytes, 0, count);
            message->m_readPosition += count;
            return bytes;
        }

        public static int ReadInt32(CommsMessage_t* message)
        {
            return BitConverter.ToInt32(LittleEndian(ReadBytes(message, 4)), 0);
        }

        public static double ReadDouble(CommsMessage_t* message)
        {
            return BitConverter.ToDouble(LittleEndian(ReadBytes(message, 8)), 0);
        }

        public static string ReadString(CommsMessage_t* message)
        {
            // The length prefix is consumed even when the body read then throws.
            return Encoding.UTF8.GetString(ReadBytes(message, ReadInt32(message)));
        }

        /// <summary>The whole content, whatever has been read</summary>
        public static byte[] GetData(CommsMessage_t* message)
        {
            // Copies from the start up to m_length, ignoring m_readPosition; the guard skips the
            // copy when the buffer may still be a zero pointer.
            byte[] bytes = new byte[message->m_length];
            if (bytes.Length > 0)
            {
                Marshal.Copy(message->m_data, bytes, 0, bytes.Length);
            }
            return bytes;
        }

        private static byte[] LittleEndian(byte[] bytes)
        {
            // Reverses in place and returns the same array; reversal undoes itself, so the same
            // call serves writing and reading.
            if (!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            return bytes;
        }
    }

    public unsafe partial class Message
    {
        ~Message()
        {
            Dispose(false);
        }

        public void AddString(string value)
        {
            MessageUtils.AppendString(m_Message, value);
        }

        /// <summary>
        /// Each Get advances the shared read position, so values must be read in the order and
        /// types they were added.
        /// </summary>
        public int GetInt()
        {
            return MessageUtils.ReadInt32(m_Message);
        }

        public double GetDouble()
        {
            return MessageUtils.ReadDouble(m_Message);
        }

        public string GetString()
        {
            return MessageUtils.ReadString(m_Message);
        }
    }
}
