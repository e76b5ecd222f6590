/*
 * A listening server. Start listens on a port and serves each connection on its own thread: the
 * client's name and version go to HandleConnection, which accepts the client by returning its
 * handler or refuses it with null. Each request then goes to the handler's HandleMessage, whose
 * exception is sent back as the error; a closed connection ends in the handler's Disconnected.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using CommsNet.Native;

namespace CommsNet
{
    public abstract unsafe partial class Server
    {
        ~Server()
        {
            Dispose(false);
        }

        public void Start(int port)
        {
            // Listens on all IPv4 interfaces.
            TcpListener listener = new TcpListener(IPAddress.Any, port);
            listener.Start();
            // The GCHandle lets Dispose reach the listener to stop it.
            m_Server->m_listener = GCHandle.ToIntPtr(GCHandle.Alloc(listener));
            // The accept loop runs on a background thread, so Start returns at once and the thread
            // does not keep the process alive.
            Thread thread = new Thread(delegate() { Accept(listener); });
            thread.IsBackground = true;
            thread.Start();
        }

        protected virtual void Dispose(bool disposing)
        {
            // Stopping the listener makes the pending AcceptTcpClient throw, which ends Accept's
            // loop; the server root at offset 8 is destructed before the struct is freed.
            if (m_Server != null)
            {
                if (m_Server->m_listener != IntPtr.Zero)
                {
                    GCHandle handle = GCHandle.FromIntPtr(m_Server->m_listener);
                    ((TcpListener)handle.Target).Stop();
                    handle.Free();
                }
                Module.ServerRootDestruct((ServerRoot*)&m_Server->m_serverRoot);
                Module.delete(m_Server);
                m_Server = null;
            }
        }

        private void Accept(TcpListener listener)
        {
            try
            {
                for (;;)
                {
                    // connection is declared inside the loop, so each thread's delegate captures
                    // its own connection.
                    TcpClient connection = listener.AcceptTcpClient();
                    Thread thread = new Thread(delegate() { Serve(connection); });
                    thread.IsBackground = true;
                    thread.Start();
                }
            }
            catch (Exception)
            {
                // The listener was stopped
            }
        }

        /// <summary>
        /// The first frame must carry the version in its int slot and the UTF-8 name as data.
        /// Refusal replies with ERROR and closes; acceptance replies with OK and an empty body,
        /// then loops one request, one reply. An exception from HandleMessage becomes an ERROR
        /// reply and the loop goes on; any other exception, such as the peer closing, ends it.
        /// </summary>
        private void Serve(TcpClient connection)
        {
            ClientHandler handler = null;
            try
            {
                NetworkStream stream = connection.GetStream();
                ClientInfo clientInfo = new ClientInfo();
                clientInfo.m_name = Encoding.UTF8.GetString(Frame.Read(stream, out clientInfo.m_version));
                byte[] address = ((IPEndPoint)connection.Client.RemoteEndPoint).Address.MapToIPv4().GetAddressBytes();
                clientInfo.m_ipAddressb1 = address[0];
                clientInfo.m_ipAddressb2 = address[1];
                clientInfo.m_ipAddressb3 = address[2];
                clientInfo.m_ipAddressb4 = address[3];
                handler = HandleConnection(clientInfo);
                if (handler == null)
                {
                    Frame.Write(stream, Frame.ERROR, Encoding.UTF8.GetBytes("Connection refused"));
                    return;
                }
                Frame.Write(stream, Frame.OK, new byte[0]);
                for (;;)
                {
                    int messageID;
                    Message request = new Message();
                    MessageUtils.AppendBytes(request.m_Message, Frame.Read(stream, out messageID));
                    int status = Frame.OK;
                    byte[] reply;
                    try
                    {
                        Message response = handler.HandleMessage(messageID, request);
                        // A null response is sent as an OK reply with no data.
                        reply = response != null ? MessageUtils.GetData(response.m_Message) : new byte[0];
                    }
                    catch (Exception e)
                    {
                        status = Frame.ERROR;
                        reply = Encoding.UTF8.GetBytes(e.Message);
                    }
                    Frame.Write(stream, status, reply);
                }
            }
            catch (Exception)
            {
                // The connection was closed
            }
            finally
            {
                connection.Close();
                // Disconnected is only called for an accepted client; a refused client, or one
                // lost before HandleConnection returned, gets no call.
                if (handler != null)
                {
                    handler.Disconnected();
                }
            }
        }
    }
}

internal unsafe partial class Module
{
    /// <summary>
    /// No listener exists until Start; the managed server is assigned into the root at offset 8 of
    /// the struct.
    /// </summary>
    public static ServerImpl_t* InitServerImpl(ServerImpl_t* server, CommsNet.Server managedServer)
    {
        server->m_listener = IntPtr.Zero;
        ServerRootConstruct((ServerRoot*)&server->m_serverRoot);
        ServerRootAssign((ServerRoot*)&server->m_serverRoot, managedServer);
        return server;
    }
}
