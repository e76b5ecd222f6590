/*
 * xUnit tests of the CommsNet client and server on a local port. EchoServer serves as both the
 * server and the handler for each connection it accepts: it admits only clients named "Test" at
 * version 1 and answers a message by transforming the int, double and string it reads, or throws
 * for message ID 2. The network tests start a server on a free port and connect Clients to it.
 * They check replies, refused connections, handler errors surfacing in SendMessage, the disconnect
 * notice and a second Start on a taken port, while one test checks reads past a message's end
 * without any network.
 */
using System;
using System.Threading;
using CommsNet;
using Xunit;

namespace Tests
{
    public class CommsNetTests
    {
        /// <summary>Accepts clients named "Test" version 1; echoes an int, a double and a string, or throws</summary>
        private class EchoServer : Server, ClientHandler
        {
            /// <summary>
            /// Set by Disconnected, so the first test can wait up to five seconds for the server
            /// side to notice that the client has gone.
            /// </summary>
            public ManualResetEvent Disconnect = new ManualResetEvent(false);

            public override ClientHandler HandleConnection(ClientInfo clientInfo)
            {
                // Returning null refuses the connection, and ErrorsReachTheCaller expects Connect
                // to throw when either the name or the version differs.
                return clientInfo.m_name == "Test" && clientInfo.m_version == 1 ? this : null;
            }

            public Message HandleMessage(int messageID, Message message)
            {
                // ID 2 fails every time, so a test can check that the handler's exception message
                // reaches the client's SendMessage unchanged.
                if (messageID == 2)
                {
                    throw new Exception("Handler failed");
                }
                Message reply = new Message();
                // For ID 1 and a request of -41, 1.25 and "héllo", the reply is -41 + 1 = -40,
                // 1.25 * 2 = 2.5 and "héllo!".
                reply.AddInt(message.GetInt() + messageID);
                reply.AddDouble(message.GetDouble() * 2.0);
                reply.AddString(message.GetString() + "!");
                return reply;
            }

            public void Disconnected()
            {
                Disconnect.Set();
            }
        }

        [Fact]
        public void MessagesRoundTripAndTheConnectionEndsInDisconnected()
        {
            int port = TestSupport.FreePort();
            using (EchoServer server = new EchoServer())
            {
                server.Start(port);
                Client client = new Client("Test", 1);
                client.Connect("localhost", port);
                Message request = new Message();
                request.AddInt(-41);
                request.AddDouble(1.25);
                request.AddString("héllo");
                Message reply = client.SendMessage(1, request);
                Assert.Equal(-40, reply.GetInt());
                Assert.Equal(2.5, reply.GetDouble());
                Assert.Equal("héllo!", reply.GetString());
                client.Dispose();
                Assert.True(server.Disconnect.WaitOne(5000));
            }
        }

        [Fact]
        public void ErrorsReachTheCaller()
        {
            int port = TestSupport.FreePort();
            using (EchoServer server = new EchoServer())
            {
                server.Start(port);
                Assert.Throws<Exception>(() => new Client("Other", 1).Connect("localhost", port));
                Assert.Throws<Exception>(() => new Client("Test", 2).Connect("localhost", port));

                Client client = new Client("Test", 1);
                client.Connect("localhost", port);
                Exception error = Assert.Throws<Exception>(() => client.SendMessage(2, new Message()));
                Assert.Equal("Handler failed", error.Message);
                // A request too short for the handler's reads fails the same way, and the
                // connection stays usable
                Assert.Throws<Exception>(() => client.SendMessage(1, new Message()));
                Message request = new Message();
                request.AddInt(0);
                request.AddDouble(0.0);
                request.AddString("");
                // Zeros and an empty string with ID 1 give an int of 0 + 1, which shows the
                // connection still works after the two failed requests.
                Assert.Equal(1, client.SendMessage(1, request).GetInt());
                client.Dispose();
            }
        }

        [Fact]
        public void ReadingPastTheEndThrows()
        {
            Message message = new Message();
            message.AddInt(7);
            Assert.Equal(7, message.GetInt());
            // Once the only int has been read, a further read of any type throws.
            Assert.Throws<Exception>(() => message.GetInt());
            Assert.Throws<Exception>(() => message.GetDouble());
            Assert.Throws<Exception>(() => message.GetString());
        }

        [Fact]
        public void StartFailsOnAPortInUse()
        {
            int port = TestSupport.FreePort();
            using (EchoServer first = new EchoServer())
            using (EchoServer second = new EchoServer())
            {
                first.Start(port);
                // The first server holds the port, so the second Start must fail; ThrowsAny
                // accepts any exception type, whereas Throws needs exactly Exception.
                Assert.ThrowsAny<Exception>(() => second.Start(port));
            }
        }
    }
}
