/*
 * Callback contract: turns each incoming numbered message into a reply, and reports disconnection.
 */
using System.Runtime.CompilerServices;

namespace CommsNet
{
    public interface ClientHandler
    {
        Message HandleMessage(int messageID, Message message);

        void Disconnected();
    }
}
