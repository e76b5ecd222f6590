/*
 * Holds the Server's unmanaged ServerImpl_t and the ClientInfo it passes to HandleConnection; the
 * constructor builds the state through Module.InitServerImpl and Dispose releases it.
 */
using System;
using System.Runtime.CompilerServices;
using CommsNet.Native;

namespace CommsNet
{
    public abstract unsafe partial class Server
    {
        private ServerImpl_t* m_Server;

        public class ClientInfo
        {
            /// <summary>
            /// The IPv4 address of the client, one byte per field, b1 first.
            /// </summary>
            public int m_ipAddressb1;
            public int m_ipAddressb2;
            public int m_ipAddressb3;
            public int m_ipAddressb4;
            public string m_name;
            public int m_version;
        }
    }

    public abstract unsafe partial class Server : IDisposable
    {
        public Server()
        {
            // 12 bytes fits ServerImpl_t in a 64-bit process: the 8-byte listener pointer and the
            // 4-byte root at offset 8.
            ServerImpl_t* memory = (ServerImpl_t*)Module.@new(12u);
            bool constructed = false;
            ServerImpl_t* server;
            try
            {
                server = memory != null ? Module.InitServerImpl(memory, this) : null;
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Module.delete(memory);
                }
            }
            m_Server = server;
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called on each connection's own thread, so it can run concurrently for different
        /// clients.
        /// </summary>
        public abstract ClientHandler HandleConnection(ClientInfo clientInfo);

        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Dispose(false);
        }
    }
}
