/*
 * The native C++ types that Module.cs names. Most are opaque: only pointers to them pass through
 * the code, so each is declared empty. CommsMessage_t, CommsClient_t and ServerImpl_t hold the
 * state of the Message, Client and Server wrappers in unmanaged memory; a managed object they
 * reach (a socket, a name) is held through a GCHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace std
{
    public struct @string { }
    public struct wstreambuf { }
    public struct streambuf { }
    public struct wstring { }
    public struct ios { }
    public struct wios { }
    public struct _Vector_val { }
    public struct allocator { }
    public struct wallocator { }
    public struct ctype { }
    public struct wctype { }
    public struct ios_base { }
    public struct logic_error { }
    public struct _Lockit { }
    public struct _Scalar_ptr_iterator_tag { }
    public struct _Nonscalar_ptr_iterator_tag { }
    public struct vector { public struct const_iterator { } }
    public struct locale { public struct facet { } public struct id { } }
    public struct wostream { public struct sentry { } }
    public struct ostream { public struct sentry { } }
    public struct istream { public struct sentry { } }
    public struct wistream { public struct sentry { } }
}

public struct exception { }
public struct bad_cast { }
public struct _s__ThrowInfo { }
public struct ServerRoot { }
public struct HandlerRoot { }
public struct CommsServer_t { public struct ClientHandler_t { } public struct ClientInfo_t { } }

/// <summary>A message: a growable byte buffer and the position the next read starts at</summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CommsMessage_t
{
    public IntPtr m_data;
    public int m_length;
    public int m_capacity;
    public int m_readPosition;
}

/// <summary>A client: its connection and name (GCHandles) and its version</summary>
[StructLayout(LayoutKind.Sequential, Pack = 4)]
public struct CommsClient_t
{
    public IntPtr m_connection;
    public IntPtr m_name;
    public int m_version;
}

namespace CommsNet.Native
{
    /// <summary>A server: its listening socket (a GCHandle) and, at offset 8, the root of the managed Server</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 4)]
    public struct ServerImpl_t
    {
        public IntPtr m_listener;
        public int m_serverRoot;
    }

    public struct ClientHandlerImpl_t { }
}
