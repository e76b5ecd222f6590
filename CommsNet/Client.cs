/*
 * Gives Client its pointer to unmanaged state and its IDisposable side; Dispose and __dtor both
 * suppress finalization and release that state through Dispose(bool).
 */
using System;
using System.Runtime.CompilerServices;

namespace CommsNet
{
    public unsafe partial class Client
    {
        private CommsClient_t* m_Client;
    }

    public unsafe partial class Client : IDisposable
    {
        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void __dtor()
        {
            GC.SuppressFinalize(this);
            Dispose(false);
        }
    }
}
