/*
 * Gives Message its unmanaged CommsMessage_t: the constructor allocates and empties it, the Add
 * methods append through MessageUtils, and Dispose frees both the data buffer and the struct,
 * after which m_Message is null.
 */
using System;
using System.Runtime.CompilerServices;

namespace CommsNet
{
    public unsafe partial class Message
    {
        public CommsMessage_t* m_Message;
    }

    public unsafe partial class Message : IDisposable
    {
        public Message()
        {
            // 20 bytes fits CommsMessage_t in a 64-bit process: an 8-byte pointer and three 4-byte
            // ints, packed to 4.
            CommsMessage_t* memory = (CommsMessage_t*)Module.@new(20u);
            bool constructed = false;
            CommsMessage_t* message;
            try
            {
                message = memory != null ? MessageUtils.InitMessage(memory) : null;
                constructed = true;
            }
            finally
            {
                // If InitMessage throws, constructed stays false and the raw memory is freed
                // before the exception leaves the constructor.
                if (!constructed)
                {
                    Module.delete(memory);
                }
            }
            m_Message = message;
        }

        public void Dispose(bool disposing)
        {
            // The null check makes a second Dispose, or the finalizer after Dispose, do nothing.
            if (m_Message != null)
            {
                MessageUtils.FreeMessageData(m_Message);
                Module.delete(m_Message);
                m_Message = null;
            }
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void AddInt(int value)
        {
            MessageUtils.AppendInt32(m_Message, value);
        }

        public void AddDouble(double value)
        {
            MessageUtils.AppendDouble(m_Message, value);
        }

        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Dispose(false);
        }
    }
}
