using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module
{
    #region Methods

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.g* StringConstruct(std.g* str, std.g* source);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern exception* ExceptionConstruct(exception* ex);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void ExceptionDestruct(exception* ex);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void StringDestruct(std.g* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte* StringCStr(std.g* str);

    public static void delete(void* ptr)
    {
        Marshal.FreeHGlobal(new IntPtr(ptr));
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void DeleteArray(void* ptr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.g* StringAssign(std.g* str, sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern CommsMessage_t* CommsMessageConstruct(CommsMessage_t* message);

    public static void* @new(uint size)
    {
        return Marshal.AllocHGlobal((int)size).ToPointer();
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsMessageWrite(CommsMessage_t* message, int value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsMessageWrite(CommsMessage_t* message, double value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsMessageWrite(CommsMessage_t* message, std.g* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.g* StringConstruct(std.g* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void __CxxUnregisterExceptionObject(void* exceptionObject, int exceptionState);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int __CxxRegisterExceptionObject(void* exceptionPointers, void* storage);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int CommsMessageReadInt(CommsMessage_t* message);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int __CxxQueryExceptionSize();

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int __CxxDetectRethrow(void* exceptionPointers);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int __CxxExceptionFilter(void* exceptionPointers, void* type, int adjectives, void* buildObject);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern double CommsMessageReadDouble(CommsMessage_t* message);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.g* CommsMessageReadString(CommsMessage_t* message, std.g* result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsMessageDestruct(CommsMessage_t* message);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsServerStart(CommsServer_t* server, int port);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern CommsClient_t* CommsClientConstruct(CommsClient_t* client, std.g* host, int port);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsClientConnect(CommsClient_t* client, std.g* host, int port);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void WideStreambufLock(std.w* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.w* WideIosRdbuf(std.aj* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void StreambufLock(std.u* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.u* IosRdbuf(std.ai* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void WideStreambufUnlock(std.w* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void StreambufUnlock(std.u* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.g* StringConstruct(std.g* str, sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern exception* ExceptionConstruct(exception* ex, exception* source);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void LockitDestruct(std._Lockit* lockit);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void FacetIncref(std.locale.facet* facet);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void FacetRegister(std.locale.facet* facet);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern bad_cast* BadCastConstruct(bad_cast* ex, sbyte* message);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint CtypeGetcat(std.locale.facet** facet);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.locale.facet* LocaleGetfacet(std.locale* locale, uint id);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint LocaleIdValue(std.locale.id* id);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std._Lockit* LockitConstruct(std._Lockit* lockit, int kind);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint WideCtypeGetcat(std.locale.facet** facet);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.g* StringAppend(std.g* str, std.g* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.g* StringConstruct(std.g* str, uint count, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.g* StringAppend(std.g* str, sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.g* StringAppend(std.g* str, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void WideStringDestruct(std.ad* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.ad* WideStringAppend(std.ad* str, std.ad* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.ad* WideStringConstruct(std.ad* str, std.ad* source);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.ad* WideStringConstruct(std.ad* str, ushort* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.ad* WideStringConstruct(std.ad* str, uint count, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.ad* WideStringAppend(std.ad* str, ushort* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.ad* WideStringAppend(std.ad* str, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void* memmove(void* destination, void* source, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern CommsServer_t* CommsServerConstruct(CommsServer_t* server);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsServerDestruct(CommsServer_t* server);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern CommsServer_t.ClientHandler_t* ClientHandlerConstruct(CommsServer_t.ClientHandler_t* handler);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void ClientHandlerDestruct(CommsServer_t.ClientHandler_t* handler);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.m* WideOstreamFlush(std.m* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.m* WideIosTie(std.aj* ios);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool IosGood(std.ios_base* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void WideOstreamOsfx(std.m* stream);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool UncaughtException();

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool IstreamIpfx(std.o* stream, bool noskip);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool WideIstreamIpfx(std.p* stream, bool noskip);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.n* OstreamFlush(std.n* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.n* IosTie(std.ai* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void OstreamOsfx(std.n* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int IosFlags(std.ios_base* ios, int flags);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void IosSetstate(std.ai* ios, int state, bool reraise);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int StreambufSgetc(std.u* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.g* StringAppend(std.g* str, uint count, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte CharTraitsToChar(int* value);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool CtypeIs(std.j* ctype, short mask, sbyte ch);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool CharTraitsEqIntType(int* left, int* right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int StreambufSnextc(std.u* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint StringSize(std.g* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int IosFlags(std.ios_base* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.g* StringErase(std.g* str, uint offset, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void LocaleDestruct(std.locale* locale);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.locale* IosGetloc(std.ios_base* ios, std.locale* result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint StringMaxSize(std.g* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int StreambufSbumpc(std.u* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int CharTraitsToIntType(sbyte* ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte* StringAt(std.g* str, uint offset);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte IosFill(std.ai* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int StreambufSputc(std.u* buffer, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int IosWidth(std.ios_base* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void WideIosSetstate(std.aj* ios, int state, bool reraise);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideStreambufSgetc(std.w* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.ad* WideStringAppend(std.ad* str, uint count, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideCharTraitsToChar(ushort* value);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool WideCtypeIs(std.k* ctype, short mask, ushort ch);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool WideCharTraitsEqIntType(ushort* left, ushort* right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideStreambufSnextc(std.w* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint WideStringSize(std.ad* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.ad* WideStringErase(std.ad* str, uint offset, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint WideStringMaxSize(std.ad* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideStreambufSbumpc(std.w* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideCharTraitsToIntType(ushort* ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort* WideStringAt(std.ad* str, uint offset);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideIosFill(std.aj* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideStreambufSputc(std.w* buffer, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte IosWiden(std.ai* ios, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideIosWiden(std.aj* ios, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern CommsMessage_t* CommsClientSendRequest(CommsClient_t* client, CommsMessage_t* result, int messageType, CommsMessage_t* request);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern CommsNet.Native.ClientHandlerImpl_t* fi(CommsNet.Native.ClientHandlerImpl_t* handlerImpl, CommsNet.ClientHandler handler);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte* ie(std.am.const_iterator _First, std.am.const_iterator _Last, sbyte* _Dest, std.d* _Al, std._Nonscalar_ptr_iterator_tag __unnamed004);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void hf(std.am* vector);

    public static void* @new(uint __unnamed000, void* _Where)
    {
        return _Where;
    }

    public static std._Scalar_ptr_iterator_tag PtrCategory(sbyte* __unnamed000, sbyte* __unnamed001)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    public static void CheckPointer(sbyte* __unnamed000)
    {
    }

    public static sbyte* LogicErrorWhat(std.logic_error* error)
    {
        return StringCStr((std.g*)((byte*)error + 12));
    }

    public static void MarshalString(string s1, std.g* s2)
    {
        sbyte* g = (sbyte*)Marshal.StringToHGlobalAnsi(s1).ToPointer();
        StringAssign(s2, g);
        IntPtr i = default(IntPtr);
        i = new IntPtr((void*)g);
        Marshal.FreeHGlobal(i);
    }

    public static void* CommsMessageDelete(CommsMessage_t* s1, uint s2)
    {
        CommsMessageDestruct(s1);
        if ((s2 & 1u) != 0u)
        {
            delete((void*)s1);
        }
        return (void*)s1;
    }

    public static CommsMessage_t* CommsMessageAssign(CommsMessage_t* s1, CommsMessage_t* s2)
    {
        VectorAssign((std.am*)s1, (std.am*)s2);
        *(int*)((byte*)s1 + 16) = *(int*)((byte*)s2 + 16);
        return s1;
    }

    public static CommsServer_t.ClientHandler_t* ServerHandleConnection(CommsNet.Native.ServerImpl_t* s1, CommsServer_t.ClientInfo_t* ClientInfo)
    {
        CommsNet.Server.ClientInfo managedObject = new CommsNet.Server.ClientInfo();
        managedObject.m_ipAddressb1 = *(byte*)ClientInfo;
        managedObject.m_ipAddressb2 = *((byte*)ClientInfo + 1);
        managedObject.m_ipAddressb3 = *((byte*)ClientInfo + 2);
        managedObject.m_ipAddressb4 = *((byte*)ClientInfo + 3);
        managedObject.m_name = new string(StringCStr((std.g*)((byte*)ClientInfo + 4)));
        managedObject.m_version = *(int*)((byte*)ClientInfo + 32);
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)s1 + 8));
        CommsNet.ClientHandler handler = ((CommsNet.Server)handle.Target).HandleConnection(managedObject);
        if (handler == null)
        {
            return null;
        }
        CommsNet.Native.ClientHandlerImpl_t* handlerImpl = (CommsNet.Native.ClientHandlerImpl_t*)@new(8u);
        CommsNet.Native.ClientHandlerImpl_t* result;
        bool flag = false;
        try
        {
            if (handlerImpl != null)
            {
                result = fi(handlerImpl, handler);
            }
            else
            {
                result = null;
            }
            flag = true;
        }
        finally
        {
            if (!flag)
            {
                delete((void*)handlerImpl);
            }
        }
        return (CommsServer_t.ClientHandler_t*)result;
    }

    [SpecialName]
    public static std.d* AllocatorCopy(std.d* s1, std.d* __unnamed000)
    {
        return s1;
    }

    [SpecialName]
    public static std.f* AllocatorCopy(std.f* s1, std.f* __unnamed000)
    {
        return s1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool SentryOk(std.m.sentry* s1)
    {
        return *((byte*)s1 + 4) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool SentryOk(std.o.sentry* s1)
    {
        return *((byte*)s1 + 4) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool SentryOk(std.p.sentry* s1)
    {
        return *((byte*)s1 + 4) != 0;
    }

    public static void VectorDestruct(std.am* s1)
    {
        uint first = (uint)(*(int*)((byte*)s1 + 4));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((byte*)s1 + 4) = 0;
        *(int*)((byte*)s1 + 8) = 0;
        *(int*)((byte*)s1 + 12) = 0;
    }

    public static std.am* VectorAssign(std.am* s1, std.am* _Right)
    {
        if (s1 != _Right)
        {
            uint rightFirst = (uint)(*(int*)((byte*)_Right + 4));
            int rightLast = 0;
            int newSize = 0;
            if (rightFirst != 0u)
            {
                rightLast = *(int*)((byte*)_Right + 8);
                newSize = rightLast - (int)rightFirst;
            }
            if (newSize == 0)
            {
                uint oldFirst = (uint)(*(int*)((byte*)s1 + 4));
                if (oldFirst != 0u)
                {
                    delete((void*)oldFirst);
                }
                *(int*)((byte*)s1 + 4) = 0;
                *(int*)((byte*)s1 + 8) = 0;
                *(int*)((byte*)s1 + 12) = 0;
            }
            else
            {
                uint first = (uint)(*(int*)((byte*)s1 + 4));
                int size = first == 0u ? 0 : *(int*)((byte*)s1 + 8) - (int)first;
                if ((uint)newSize <= (uint)size)
                {
                    CopyOpt((sbyte*)rightFirst, (sbyte*)rightLast, (sbyte*)first, default(std._Scalar_ptr_iterator_tag));
                    *(int*)((byte*)s1 + 8) = *(int*)((byte*)s1 + 4) + (int)VectorSize(_Right);
                }
                else
                {
                    int capacity = first == 0u ? 0 : *(int*)((byte*)s1 + 12) - (int)first;
                    if ((uint)newSize <= (uint)capacity)
                    {
                        sbyte* middle = (sbyte*)(VectorSize(s1) + rightFirst);
                        CopyOpt((sbyte*)rightFirst, middle, (sbyte*)first, default(std._Scalar_ptr_iterator_tag));
                        *(int*)((byte*)s1 + 8) = (int)UninitCopyOpt(middle, (sbyte*)rightLast, (sbyte*)*(int*)((byte*)s1 + 8), (std.d*)s1, default(std._Scalar_ptr_iterator_tag));
                    }
                    else
                    {
                        if (first != 0u)
                        {
                            delete((void*)first);
                        }
                        if (VectorBuy(s1, VectorSize(_Right)))
                        {
                            *(int*)((byte*)s1 + 8) = (int)UninitCopyOpt((sbyte*)rightFirst, (sbyte*)rightLast, (sbyte*)*(int*)((byte*)s1 + 4), (std.d*)s1, default(std._Scalar_ptr_iterator_tag));
                        }
                    }
                }
            }
        }
        return s1;
    }

    [SpecialName]
    public static an* ServerRootConstruct(an* s1)
    {
        GCHandle handle = GCHandle.Alloc((object)null);
        IntPtr i = (IntPtr)handle;
        *(int*)s1 = i.ToInt32();
        return s1;
    }

    public static void ServerRootDestruct(an* s1)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)s1);
        handle.Free();
        *(int*)s1 = 0;
    }

    public static an* ServerRootAssign(an* s1, CommsNet.Server server)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)s1);
        handle.Target = (object)server;
        return s1;
    }

    public static CommsNet.Server ServerRootGet(an* s1)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)s1);
        return (CommsNet.Server)handle.Target;
    }

    [SpecialName]
    public static ao* HandlerRootConstruct(ao* s1)
    {
        GCHandle handle = GCHandle.Alloc((object)null);
        IntPtr i = (IntPtr)handle;
        *(int*)s1 = i.ToInt32();
        return s1;
    }

    public static void HandlerRootDestruct(ao* s1)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)s1);
        handle.Free();
        *(int*)s1 = 0;
    }

    public static ao* HandlerRootAssign(ao* s1, CommsNet.ClientHandler handler)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)s1);
        handle.Target = (object)handler;
        return s1;
    }

    public static CommsNet.ClientHandler HandlerRootGet(ao* s1)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)s1);
        return (CommsNet.ClientHandler)handle.Target;
    }

    public static void AllocatorDeallocate(std.d* s1, sbyte* _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    public static uint VectorCapacity(std.am* s1)
    {
        uint first = (uint)(*(int*)((byte*)s1 + 4));
        int capacity;
        if (first == 0u)
        {
            capacity = 0;
        }
        else
        {
            capacity = *(int*)((byte*)s1 + 12) - (int)first;
        }
        return (uint)capacity;
    }

    public static std.am.const_iterator* VectorBegin(std.am* s1, std.am.const_iterator* result)
    {
        *(int*)result = *(int*)((byte*)s1 + 4);
        return result;
    }

    public static std.am.const_iterator* VectorEnd(std.am* s1, std.am.const_iterator* result)
    {
        *(int*)result = *(int*)((byte*)s1 + 8);
        return result;
    }

    public static uint VectorSize(std.am* s1)
    {
        uint first = (uint)(*(int*)((byte*)s1 + 4));
        int size;
        if (first == 0u)
        {
            size = 0;
        }
        else
        {
            size = *(int*)((byte*)s1 + 8) - (int)first;
        }
        return (uint)size;
    }

    public static void VectorTidy(std.am* s1)
    {
        uint first = (uint)(*(int*)((byte*)s1 + 4));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((byte*)s1 + 4) = 0;
        *(int*)((byte*)s1 + 8) = 0;
        *(int*)((byte*)s1 + 12) = 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool VectorBuy(std.am* s1, uint _Capacity)
    {
        *(int*)((byte*)s1 + 4) = 0;
        *(int*)((byte*)s1 + 8) = 0;
        *(int*)((byte*)s1 + 12) = 0;
        if (_Capacity == 0u)
        {
            return false;
        }
        if (uint.MaxValue < _Capacity)
        {
            hf(s1);
        }
        int first = (int)@new(_Capacity);
        *(int*)((byte*)s1 + 4) = first;
        *(int*)((byte*)s1 + 8) = first;
        *(int*)((byte*)s1 + 12) = first + (int)_Capacity;
        return true;
    }

    public static void VectorDestroy(std.am* s1, sbyte* _First, sbyte* _Last)
    {
    }

    public static void VectorClear(std.am* s1)
    {
        uint first = (uint)(*(int*)((byte*)s1 + 4));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((byte*)s1 + 4) = 0;
        *(int*)((byte*)s1 + 8) = 0;
        *(int*)((byte*)s1 + 12) = 0;
    }

    [SpecialName]
    public static std.ap* VectorValConstruct(std.ap* s1, std.d* _Al)
    {
        return s1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool SentryOk(std.n.sentry* s1)
    {
        return *((byte*)s1 + 4) != 0;
    }

    public static sbyte* AllocatorAllocate(std.d* s1, uint _Count)
    {
        return (sbyte*)@new(_Count);
    }

    public static uint VectorMaxSize(std.am* s1)
    {
        return uint.MaxValue;
    }

    [SpecialName]
    public static std.am.const_iterator* ConstIteratorConstruct(std.am.const_iterator* s1, sbyte* _Ptr)
    {
        *(int*)s1 = (int)_Ptr;
        return s1;
    }

    public static uint AllocatorMaxSize(std.d* s1)
    {
        return uint.MaxValue;
    }

    public static sbyte* VectorUcopy(std.am* s1, std.am.const_iterator _First, std.am.const_iterator _Last, sbyte* _Ptr)
    {
        return UninitializedCopy(_First, _Last, _Ptr, (std.d*)s1);
    }

    public static sbyte* Copy(sbyte* _First, sbyte* _Last, sbyte* _Dest)
    {
        return CopyOpt(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
    }

    public static sbyte* VectorUcopy(std.am* s1, sbyte* _First, sbyte* _Last, sbyte* _Ptr)
    {
        return UninitCopyOpt(_First, _Last, _Ptr, (std.d*)s1, default(std._Scalar_ptr_iterator_tag));
    }

    public static void DestroyRange(sbyte* _First, sbyte* _Last, std.d* _Al)
    {
    }

    public static sbyte* Allocate(uint _Count, sbyte* __unnamed001)
    {
        return (sbyte*)@new(_Count);
    }

    public static sbyte* UninitializedCopy(std.am.const_iterator _First, std.am.const_iterator _Last, sbyte* _Dest, std.d* _Al)
    {
        return ie(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }

    public static sbyte* CopyOpt(sbyte* _First, sbyte* _Last, sbyte* _Dest, std._Scalar_ptr_iterator_tag __unnamed003)
    {
        int _Count = (int)(_Last - _First);
        return (sbyte*)memmove((void*)_Dest, (void*)_First, (uint)_Count) + _Count;
    }

    public static sbyte* UninitializedCopy(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.d* _Al)
    {
        return UninitCopyOpt(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static void DestroyRange(sbyte* _First, sbyte* _Last, std.d* _Al, std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    public static std._Nonscalar_ptr_iterator_tag PtrCategory(std.am.const_iterator* __unnamed000, sbyte** __unnamed001)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    public static sbyte* UninitCopyOpt(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.d* __unnamed003, std._Scalar_ptr_iterator_tag __unnamed004)
    {
        uint _Count = (uint)(int)(_Last - _First);
        return (sbyte*)memmove((void*)_Dest, (void*)_First, _Count) + (int)_Count;
    }

    public static void ConstructElement(std.d* s1, sbyte* _Ptr, sbyte* _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    public static void DestroyElement(std.d* s1, sbyte* _Ptr)
    {
    }

    public static sbyte* ConstIteratorDeref(std.am.const_iterator* s1)
    {
        return (sbyte*)*(int*)s1;
    }

    public static std.am.const_iterator* ConstIteratorIncrement(std.am.const_iterator* s1)
    {
        *(int*)s1 = *(int*)s1 + 1;
        return s1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool ConstIteratorNotEqual(std.am.const_iterator* s1, std.am.const_iterator* _Right)
    {
        return *(int*)s1 != *(int*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static bool ConstIteratorEqual(std.am.const_iterator* s1, std.am.const_iterator* _Right)
    {
        return *(int*)s1 == *(int*)_Right;
    }

    public static void ConstructElement(sbyte* _Ptr, sbyte* _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }
    #endregion
}
