/*
 * Bridges managed code and a native communications library: it declares extern entry points for
 * native messages, clients, servers and C++ standard string, stream, locale and exception helpers,
 * and implements the rest in managed code. Native objects are read and written as raw memory at
 * fixed byte offsets, with pointers stored as 32-bit ints. Heap blocks come from @new and go back
 * through delete, and the byte vector, message copy and connection callback all rely on that
 * pairing. Native server and handler objects reach their managed counterparts through GCHandle
 * values kept in their first int or at a fixed offset, which ServerHandleConnection follows to
 * call into CommsNet.Server.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module
{
    #region Methods

    /// <summary>
    /// Every extern here has no managed body: Unmanaged with PreserveSig binds it straight to
    /// native code, and its return value is passed back as is rather than turned into an exception.
    /// Members marked SpecialName take caller-supplied storage as their first argument and return a
    /// pointer to it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.@string* StringConstruct(std.@string* str, std.@string* source);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern exception* ExceptionConstruct(exception* ex);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void ExceptionDestruct(exception* ex);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void StringDestruct(std.@string* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte* StringCStr(std.@string* str);

    public static void delete(void* ptr)
    {
        Marshal.FreeHGlobal(new IntPtr(ptr));
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void DeleteArray(void* ptr);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.@string* StringAssign(std.@string* str, sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern CommsMessage_t* CommsMessageConstruct(CommsMessage_t* message);

    /// <summary>
    /// Allocates size bytes on the unmanaged heap and returns the raw pointer. The size is cast to
    /// int before the call, and AllocHGlobal throws instead of returning null when it cannot
    /// allocate. The memory is not zeroed, so callers must write every field they later read.
    /// </summary>
    public static void* @new(uint size)
    {
        return Marshal.AllocHGlobal((int)size).ToPointer();
    }

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsMessageWrite(CommsMessage_t* message, int value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsMessageWrite(CommsMessage_t* message, double value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsMessageWrite(CommsMessage_t* message, std.@string* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.@string* StringConstruct(std.@string* str);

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

    /// <summary>
    /// The string read from the message is written into the caller-supplied result, and that same
    /// pointer is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.@string* CommsMessageReadString(CommsMessage_t* message, std.@string* result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsMessageDestruct(CommsMessage_t* message);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsServerStart(CommsServer_t* server, int port);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern CommsClient_t* CommsClientConstruct(CommsClient_t* client, std.@string* host, int port);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void CommsClientConnect(CommsClient_t* client, std.@string* host, int port);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void WideStreambufLock(std.wstreambuf* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.wstreambuf* WideIosRdbuf(std.wios* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void StreambufLock(std.streambuf* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.streambuf* IosRdbuf(std.ios* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void WideStreambufUnlock(std.wstreambuf* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void StreambufUnlock(std.streambuf* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void _CxxThrowException(void* exceptionObject, _s__ThrowInfo* throwInfo);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.@string* StringConstruct(std.@string* str, sbyte* text);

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
    public static extern std.@string* StringAppend(std.@string* str, std.@string* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.@string* StringConstruct(std.@string* str, uint count, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.@string* StringAppend(std.@string* str, sbyte* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.@string* StringAppend(std.@string* str, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void WideStringDestruct(std.wstring* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.wstring* WideStringAppend(std.wstring* str, std.wstring* value);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.wstring* WideStringConstruct(std.wstring* str, std.wstring* source);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.wstring* WideStringConstruct(std.wstring* str, ushort* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SpecialName, SuppressUnmanagedCodeSecurity]
    public static extern std.wstring* WideStringConstruct(std.wstring* str, uint count, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.wstring* WideStringAppend(std.wstring* str, ushort* text);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.wstring* WideStringAppend(std.wstring* str, ushort ch);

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
    public static extern std.wostream* WideOstreamFlush(std.wostream* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.wostream* WideIosTie(std.wios* ios);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool IosGood(std.ios_base* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void WideOstreamOsfx(std.wostream* stream);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool UncaughtException();

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool IstreamIpfx(std.istream* stream, bool noskip);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool WideIstreamIpfx(std.wistream* stream, bool noskip);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.ostream* OstreamFlush(std.ostream* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.ostream* IosTie(std.ios* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void OstreamOsfx(std.ostream* stream);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int IosFlags(std.ios_base* ios, int flags);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void IosSetstate(std.ios* ios, int state, bool reraise);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int StreambufSgetc(std.streambuf* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.@string* StringAppend(std.@string* str, uint count, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte CharTraitsToChar(int* value);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool CtypeIs(std.ctype* ctype, short mask, sbyte ch);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool CharTraitsEqIntType(int* left, int* right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int StreambufSnextc(std.streambuf* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint StringSize(std.@string* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int IosFlags(std.ios_base* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.@string* StringErase(std.@string* str, uint offset, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void LocaleDestruct(std.locale* locale);

    /// <summary>
    /// The locale is built into the caller-supplied result, so the caller owns it and must release
    /// it with LocaleDestruct.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.locale* IosGetloc(std.ios_base* ios, std.locale* result);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint StringMaxSize(std.@string* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int StreambufSbumpc(std.streambuf* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int CharTraitsToIntType(sbyte* ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte* StringAt(std.@string* str, uint offset);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte IosFill(std.ios* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int StreambufSputc(std.streambuf* buffer, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern int IosWidth(std.ios_base* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void WideIosSetstate(std.wios* ios, int state, bool reraise);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideStreambufSgetc(std.wstreambuf* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.wstring* WideStringAppend(std.wstring* str, uint count, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideCharTraitsToChar(ushort* value);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool WideCtypeIs(std.wctype* ctype, short mask, ushort ch);

    [return: MarshalAs(UnmanagedType.U1)]
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern bool WideCharTraitsEqIntType(ushort* left, ushort* right);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideStreambufSnextc(std.wstreambuf* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint WideStringSize(std.wstring* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern std.wstring* WideStringErase(std.wstring* str, uint offset, uint count);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern uint WideStringMaxSize(std.wstring* str);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideStreambufSbumpc(std.wstreambuf* buffer);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideCharTraitsToIntType(ushort* ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort* WideStringAt(std.wstring* str, uint offset);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideIosFill(std.wios* ios);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideStreambufSputc(std.wstreambuf* buffer, ushort ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte IosWiden(std.ios* ios, sbyte ch);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern ushort WideIosWiden(std.wios* ios, sbyte ch);

    /// <summary>
    /// The reply is written into caller-supplied storage at result, and that pointer is returned.
    /// The caller keeps ownership of both request and result.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern CommsMessage_t* CommsClientSendRequest(CommsClient_t* client, CommsMessage_t* result, int messageType, CommsMessage_t* request);

    /// <summary>
    /// Builds the native handler wrapper in the block at handlerImpl around the managed handler.
    /// ServerHandleConnection supplies an 8-byte block for it.
    /// </summary>
    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern CommsNet.Native.ClientHandlerImpl_t* ClientHandlerImplConstruct(CommsNet.Native.ClientHandlerImpl_t* handlerImpl, CommsNet.ClientHandler handler);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern sbyte* UninitCopy(std.vector.const_iterator _First, std.vector.const_iterator _Last, sbyte* _Dest, std.allocator* _Al, std._Nonscalar_ptr_iterator_tag tag);

    [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig), SuppressUnmanagedCodeSecurity]
    public static extern void VectorLengthError(std.vector* vector);

    /// <summary>
    /// Placement form: it allocates nothing and returns _Where unchanged, so the object is built in
    /// memory the caller already owns.
    /// </summary>
    public static void* @new(uint size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// Returns a scalar tag for raw byte pointers, which selects the memmove-based copy overloads.
    /// The const_iterator overload further down returns the non-scalar tag, which routes to the
    /// element-wise native UninitCopy.
    /// </summary>
    public static std._Scalar_ptr_iterator_tag PtrCategory(sbyte* _First, sbyte* _Dest)
    {
        return default(std._Scalar_ptr_iterator_tag);
    }

    public static void CheckPointer(sbyte* _Ptr)
    {
    }

    /// <summary>
    /// The message string sits 12 bytes into a logic_error, and the result is the C string pointer
    /// of that string. The pointer lives only as long as the error object.
    /// </summary>
    public static sbyte* LogicErrorWhat(std.logic_error* error)
    {
        return StringCStr((std.@string*)((byte*)error + 12));
    }

    /// <summary>
    /// Converts a managed string to a null-terminated ANSI copy on the unmanaged heap and assigns
    /// it into the native string at result.
    /// </summary>
    public static void MarshalString(string value, std.@string* result)
    {
        // The temporary ANSI buffer exists only across the StringAssign call.
        sbyte* text = (sbyte*)Marshal.StringToHGlobalAnsi(value).ToPointer();
        StringAssign(result, text);
        // Frees the temporary buffer with FreeHGlobal, the match for StringToHGlobalAnsi, so no
        // unmanaged memory outlives the call.
        Marshal.FreeHGlobal(new IntPtr(text));
    }

    /// <summary>
    /// Destroys a message and, depending on flags, also frees its memory, returning the pointer
    /// either way. For example, flags 1 runs CommsMessageDestruct and then delete, while flags 0
    /// only runs the destructor and leaves the block with its owner.
    /// </summary>
    public static void* CommsMessageDelete(CommsMessage_t* message, uint flags)
    {
        CommsMessageDestruct(message);
        // Only bit 0 of flags decides whether the block is freed. Any other bits are ignored.
        if ((flags & 1u) != 0u)
        {
            delete(message);
        }
        return message;
    }

    /// <summary>
    /// Copies one message into another. The message begins with the byte vector layout, and an int
    /// field at offset 16 follows it.
    /// </summary>
    public static CommsMessage_t* CommsMessageAssign(CommsMessage_t* message, CommsMessage_t* source)
    {
        // The vector part is copied through VectorAssign, which reuses or replaces the destination
        // buffer as needed. A message assigned to itself skips the buffer copy.
        VectorAssign((std.vector*)message, (std.vector*)source);
        *(int*)((byte*)message + 16) = *(int*)((byte*)source + 16);
        return message;
    }

    /// <summary>
    /// Called when the native server accepts a client. It copies the native client description into
    /// a managed ClientInfo, asks the managed Server for a handler, and wraps that handler in a
    /// native object whose pointer is returned. A null return means the managed server supplied no
    /// handler.
    /// </summary>
    public static CommsServer_t.ClientHandler_t* ServerHandleConnection(CommsNet.Native.ServerImpl_t* server, CommsServer_t.ClientInfo_t* clientInfo)
    {
        CommsNet.Server.ClientInfo managedObject = new CommsNet.Server.ClientInfo();
        // The first four bytes of the native client info are the IP address octets, taken in
        // memory order. For example, bytes 192, 168, 0, 5 become m_ipAddressb1 through
        // m_ipAddressb4.
        managedObject.m_ipAddressb1 = *(byte*)clientInfo;
        managedObject.m_ipAddressb2 = *((byte*)clientInfo + 1);
        managedObject.m_ipAddressb3 = *((byte*)clientInfo + 2);
        managedObject.m_ipAddressb4 = *((byte*)clientInfo + 3);
        // The client name is a native string at offset 4, and its null-terminated bytes are copied
        // into a new managed string.
        managedObject.m_name = new string(StringCStr((std.@string*)((byte*)clientInfo + 4)));
        // The client version is the int at offset 32, after the embedded native string.
        managedObject.m_version = *(int*)((byte*)clientInfo + 32);
        // The native server keeps, at offset 8, an int that holds a GCHandle to its managed
        // Server. Turning it back into a GCHandle and reading Target recovers that Server.
        GCHandle handle = (GCHandle)new IntPtr(*(int*)((byte*)server + 8));
        CommsNet.ClientHandler handler = ((CommsNet.Server)handle.Target).HandleConnection(managedObject);
        // No handler from the managed side means no native wrapper is allocated and null goes back
        // to the caller.
        if (handler == null)
        {
            return null;
        }
        // Eight bytes are allocated for the wrapper, which ClientHandlerImplConstruct then fills
        // in.
        CommsNet.Native.ClientHandlerImpl_t* handlerImpl = (CommsNet.Native.ClientHandlerImpl_t*)@new(8u);
        CommsNet.Native.ClientHandlerImpl_t* result;
        // The constructed flag stays false if ClientHandlerImplConstruct throws. The finally block
        // then frees the 8-byte block, so it does not leak while the exception propagates.
        bool constructed = false;
        try
        {
            if (handlerImpl != null)
            {
                result = ClientHandlerImplConstruct(handlerImpl, handler);
            }
            else
            {
                result = null;
            }
            constructed = true;
        }
        finally
        {
            // Runs only on the exceptional path. On success the block belongs to the returned
            // wrapper and must not be freed here.
            if (!constructed)
            {
                delete(handlerImpl);
            }
        }
        // The wrapper is returned as the native ClientHandler_t type the server expects.
        return (CommsServer_t.ClientHandler_t*)result;
    }

    /// <summary>
    /// The allocator carries no state, so copying it changes nothing and the destination is
    /// returned unchanged. The wide overload below behaves the same way.
    /// </summary>
    public static std.allocator* AllocatorCopy(std.allocator* allocator, std.allocator* source)
    {
        return allocator;
    }

    public static std.wallocator* AllocatorCopy(std.wallocator* allocator, std.wallocator* source)
    {
        return allocator;
    }

    /// <summary>
    /// A sentry's success flag is the byte at offset 4, and any non-zero value counts as true. The
    /// istream, wistream and ostream overloads read the same offset.
    /// </summary>
    public static bool SentryOk(std.wostream.sentry* sentry)
    {
        return *((byte*)sentry + 4) != 0;
    }

    public static bool SentryOk(std.istream.sentry* sentry)
    {
        return *((byte*)sentry + 4) != 0;
    }

    public static bool SentryOk(std.wistream.sentry* sentry)
    {
        return *((byte*)sentry + 4) != 0;
    }

    /// <summary>
    /// The vector keeps three pointers as ints: first at offset 4, last at 8 and end of capacity at
    /// 12. Any buffer is freed, and all three are zeroed so the vector is left empty and holds no
    /// dangling pointers.
    /// </summary>
    public static void VectorDestruct(std.vector* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
    }

    /// <summary>
    /// Makes the vector a byte-for-byte copy of _Right, choosing between overwriting in place,
    /// growing into spare capacity and reallocating. It returns the destination, as an assignment
    /// operator does.
    /// </summary>
    public static std.vector* VectorAssign(std.vector* vector, std.vector* _Right)
    {
        // Self-assignment is skipped entirely. Copying a buffer onto itself through the paths
        // below is unnecessary, and the reallocating path would free the source before reading it.
        if (vector != _Right)
        {
            uint rightFirst = (uint)(*(int*)((byte*)_Right + 4));
            int rightLast = 0;
            int newSize = 0;
            // A null first pointer in _Right means it is empty, so newSize stays 0 without reading
            // its last pointer.
            if (rightFirst != 0u)
            {
                rightLast = *(int*)((byte*)_Right + 8);
                newSize = rightLast - (int)rightFirst;
            }
            // Assigning an empty vector releases the destination buffer rather than keeping its
            // capacity, so afterwards all three pointers are zero.
            if (newSize == 0)
            {
                uint oldFirst = (uint)(*(int*)((byte*)vector + 4));
                if (oldFirst != 0u)
                {
                    delete((void*)oldFirst);
                }
                *(int*)((byte*)vector + 4) = 0;
                *(int*)((byte*)vector + 8) = 0;
                *(int*)((byte*)vector + 12) = 0;
            }
            else
            {
                uint first = (uint)(*(int*)((byte*)vector + 4));
                int size = first == 0u ? 0 : *(int*)((byte*)vector + 8) - (int)first;
                // When the destination already holds at least as many bytes, it is overwritten in
                // place. For example, with 20 bytes held and 8 incoming, 8 bytes are copied, last
                // becomes first + 8, and the capacity stays as it was.
                if ((uint)newSize <= (uint)size)
                {
                    // CopyOpt uses memmove, so the copy is correct even if the two ranges overlap.
                    // Bytes past the new last pointer stay in the buffer but fall outside the
                    // size.
                    CopyOpt((sbyte*)rightFirst, (sbyte*)rightLast, (sbyte*)first, default(std._Scalar_ptr_iterator_tag));
                    *(int*)((byte*)vector + 8) = *(int*)((byte*)vector + 4) + (int)VectorSize(_Right);
                }
                else
                {
                    int capacity = first == 0u ? 0 : *(int*)((byte*)vector + 12) - (int)first;
                    // Spare capacity lets the copy grow without reallocating. For example, with
                    // size 4, capacity 16 and 10 incoming bytes, the first 4 overwrite the
                    // existing bytes and the other 6 go after the old last pointer, so last ends
                    // at first + 10.
                    if ((uint)newSize <= (uint)capacity)
                    {
                        // middle marks where the already-sized part of the source ends, that is,
                        // rightFirst plus the destination's current size.
                        sbyte* middle = (sbyte*)(VectorSize(vector) + rightFirst);
                        CopyOpt((sbyte*)rightFirst, middle, (sbyte*)first, default(std._Scalar_ptr_iterator_tag));
                        *(int*)((byte*)vector + 8) = (int)UninitCopyOpt(middle, (sbyte*)rightLast, (sbyte*)*(int*)((byte*)vector + 8), (std.allocator*)vector, default(std._Scalar_ptr_iterator_tag));
                    }
                    else
                    {
                        // With too little capacity, the old buffer is freed before a new one of
                        // exactly newSize bytes is bought. The new capacity is therefore equal to
                        // the size, with no growth factor.
                        if (first != 0u)
                        {
                            delete((void*)first);
                        }
                        // VectorBuy zeroes all three pointers before allocating, so if @new
                        // throws, the vector is left empty and not pointing at the freed buffer.
                        // newSize is non-zero on this path, so VectorBuy allocates.
                        if (VectorBuy(vector, VectorSize(_Right)))
                        {
                            *(int*)((byte*)vector + 8) = (int)UninitCopyOpt((sbyte*)rightFirst, (sbyte*)rightLast, (sbyte*)*(int*)((byte*)vector + 4), (std.allocator*)vector, default(std._Scalar_ptr_iterator_tag));
                        }
                    }
                }
            }
        }
        return vector;
    }

    /// <summary>
    /// Creates a normal GCHandle with a null target and stores it as an int in the first four bytes
    /// of the root. A normal handle keeps whatever object is assigned to it alive until it is
    /// freed.
    /// </summary>
    public static ServerRoot* ServerRootConstruct(ServerRoot* root)
    {
        // The handle is allocated before any Server exists, so ServerRootAssign can set the target
        // later without changing the stored value.
        GCHandle handle = GCHandle.Alloc(null);
        *(int*)root = ((IntPtr)handle).ToInt32();
        return root;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. This must run exactly once per construct. Once the
    /// slot is zero, converting it back to a GCHandle throws InvalidOperationException, so Assign,
    /// Get and Destruct must not follow.
    /// </summary>
    public static void ServerRootDestruct(ServerRoot* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Free();
        *(int*)root = 0;
    }

    /// <summary>
    /// Replaces the handle's target in place, so the int stored in native memory stays valid while
    /// the referenced Server changes.
    /// </summary>
    public static ServerRoot* ServerRootAssign(ServerRoot* root, CommsNet.Server server)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Target = server;
        return root;
    }

    /// <summary>
    /// Returns the current target cast to Server. It is null until ServerRootAssign has run.
    /// </summary>
    public static CommsNet.Server ServerRootGet(ServerRoot* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        return (CommsNet.Server)handle.Target;
    }

    /// <summary>
    /// Same scheme as ServerRootConstruct, but for a ClientHandler. The construct, assign, get and
    /// destruct methods below follow the same order rules as the ServerRoot ones.
    /// </summary>
    public static HandlerRoot* HandlerRootConstruct(HandlerRoot* root)
    {
        GCHandle handle = GCHandle.Alloc(null);
        *(int*)root = ((IntPtr)handle).ToInt32();
        return root;
    }

    public static void HandlerRootDestruct(HandlerRoot* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Free();
        *(int*)root = 0;
    }

    public static HandlerRoot* HandlerRootAssign(HandlerRoot* root, CommsNet.ClientHandler handler)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        handle.Target = handler;
        return root;
    }

    public static CommsNet.ClientHandler HandlerRootGet(HandlerRoot* root)
    {
        GCHandle handle = (GCHandle)new IntPtr(*(int*)root);
        return (CommsNet.ClientHandler)handle.Target;
    }

    /// <summary>
    /// Elements are single bytes, so _Count is not needed and the block is simply returned through
    /// delete.
    /// </summary>
    public static void AllocatorDeallocate(std.allocator* allocator, sbyte* _Ptr, uint _Count)
    {
        delete(_Ptr);
    }

    /// <summary>
    /// Capacity in bytes is the end-of-capacity pointer minus first. An unallocated vector (first
    /// equal to 0) reports 0 without reading the other fields.
    /// </summary>
    public static uint VectorCapacity(std.vector* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        int capacity;
        if (first == 0u)
        {
            capacity = 0;
        }
        else
        {
            capacity = *(int*)((byte*)vector + 12) - (int)first;
        }
        return (uint)capacity;
    }

    /// <summary>
    /// A const_iterator is a single raw pointer, so begin copies the vector's first pointer into
    /// it.
    /// </summary>
    public static std.vector.const_iterator* VectorBegin(std.vector* vector, std.vector.const_iterator* result)
    {
        *(int*)result = *(int*)((byte*)vector + 4);
        return result;
    }

    /// <summary>
    /// End copies the last pointer, which is one byte past the final element.
    /// </summary>
    public static std.vector.const_iterator* VectorEnd(std.vector* vector, std.vector.const_iterator* result)
    {
        *(int*)result = *(int*)((byte*)vector + 8);
        return result;
    }

    /// <summary>
    /// Size in bytes is last minus first. For example, first 0x1000 and last 0x100A give 10. A null
    /// first pointer gives 0.
    /// </summary>
    public static uint VectorSize(std.vector* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        int size;
        if (first == 0u)
        {
            size = 0;
        }
        else
        {
            size = *(int*)((byte*)vector + 8) - (int)first;
        }
        return (uint)size;
    }

    /// <summary>
    /// Frees the buffer and zeroes all three pointers, exactly like VectorDestruct.
    /// </summary>
    public static void VectorTidy(std.vector* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
    }

    /// <summary>
    /// Allocates exactly _Capacity bytes and sets first and last to the start and end to start +
    /// _Capacity, so the vector is empty with room for _Capacity bytes. It returns false without
    /// allocating when _Capacity is 0.
    /// </summary>
    public static bool VectorBuy(std.vector* vector, uint _Capacity)
    {
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
        // The pointers are already zeroed above, so a zero request leaves a valid empty vector.
        if (_Capacity == 0u)
        {
            return false;
        }
        if (uint.MaxValue < _Capacity)
        {
            VectorLengthError(vector);
        }
        // Allocation goes through @new, so the buffer must later be released with delete, as the
        // vector helpers do.
        int first = (int)@new(_Capacity);
        *(int*)((byte*)vector + 4) = first;
        *(int*)((byte*)vector + 8) = first;
        *(int*)((byte*)vector + 12) = first + (int)_Capacity;
        return true;
    }

    /// <summary>
    /// Bytes need no destruction, so there is nothing to do for the range. DestroyRange and
    /// DestroyElement are empty for the same reason.
    /// </summary>
    public static void VectorDestroy(std.vector* vector, sbyte* _First, sbyte* _Last)
    {
    }

    /// <summary>
    /// Clearing releases the storage instead of keeping capacity, so a later growth always
    /// reallocates.
    /// </summary>
    public static void VectorClear(std.vector* vector)
    {
        uint first = (uint)(*(int*)((byte*)vector + 4));
        if (first != 0u)
        {
            delete((void*)first);
        }
        *(int*)((byte*)vector + 4) = 0;
        *(int*)((byte*)vector + 8) = 0;
        *(int*)((byte*)vector + 12) = 0;
    }

    /// <summary>
    /// Nothing is initialised here, and the pointer fields keep whatever the caller wrote.
    /// VectorBuy or explicit zeroing must set them before use.
    /// </summary>
    public static std._Vector_val* VectorValConstruct(std._Vector_val* val, std.allocator* _Al)
    {
        return val;
    }

    public static bool SentryOk(std.ostream.sentry* sentry)
    {
        return *((byte*)sentry + 4) != 0;
    }

    public static sbyte* AllocatorAllocate(std.allocator* allocator, uint _Count)
    {
        return (sbyte*)@new(_Count);
    }

    /// <summary>
    /// The maximum size reported is uint.MaxValue. AllocatorMaxSize below reports the same value.
    /// </summary>
    public static uint VectorMaxSize(std.vector* vector)
    {
        return uint.MaxValue;
    }

    /// <summary>
    /// Wraps a raw byte pointer as an iterator by storing it in the iterator's only int.
    /// </summary>
    public static std.vector.const_iterator* ConstIteratorConstruct(std.vector.const_iterator* iterator, sbyte* _Ptr)
    {
        *(int*)iterator = (int)_Ptr;
        return iterator;
    }

    public static uint AllocatorMaxSize(std.allocator* allocator)
    {
        return uint.MaxValue;
    }

    /// <summary>
    /// The const_iterator overload goes through UninitializedCopy, which takes the element-wise
    /// native path. The raw pointer overload below uses memmove.
    /// </summary>
    public static sbyte* VectorUcopy(std.vector* vector, std.vector.const_iterator _First, std.vector.const_iterator _Last, sbyte* _Ptr)
    {
        return UninitializedCopy(_First, _Last, _Ptr, (std.allocator*)vector);
    }

    /// <summary>
    /// Copies [_First, _Last) to _Dest and returns the pointer just past the last byte written, so
    /// calls can be chained.
    /// </summary>
    public static sbyte* Copy(sbyte* _First, sbyte* _Last, sbyte* _Dest)
    {
        return CopyOpt(_First, _Last, _Dest, default(std._Scalar_ptr_iterator_tag));
    }

    public static sbyte* VectorUcopy(std.vector* vector, sbyte* _First, sbyte* _Last, sbyte* _Ptr)
    {
        return UninitCopyOpt(_First, _Last, _Ptr, (std.allocator*)vector, default(std._Scalar_ptr_iterator_tag));
    }

    public static void DestroyRange(sbyte* _First, sbyte* _Last, std.allocator* _Al)
    {
    }

    public static sbyte* Allocate(uint _Count, sbyte* _Ptr)
    {
        return (sbyte*)@new(_Count);
    }

    public static sbyte* UninitializedCopy(std.vector.const_iterator _First, std.vector.const_iterator _Last, sbyte* _Dest, std.allocator* _Al)
    {
        return UninitCopy(_First, _Last, _Dest, _Al, default(std._Nonscalar_ptr_iterator_tag));
    }

    /// <summary>
    /// Copies the byte range with memmove and returns the pointer just past the copied bytes in the
    /// destination. For example, copying 6 bytes to address D returns D + 6.
    /// </summary>
    public static sbyte* CopyOpt(sbyte* _First, sbyte* _Last, sbyte* _Dest, std._Scalar_ptr_iterator_tag tag)
    {
        // The count comes from pointer subtraction, so _Last must not come before _First.
        int _Count = (int)(_Last - _First);
        return (sbyte*)memmove(_Dest, _First, (uint)_Count) + _Count;
    }

    public static sbyte* UninitializedCopy(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.allocator* _Al)
    {
        return UninitCopyOpt(_First, _Last, _Dest, _Al, default(std._Scalar_ptr_iterator_tag));
    }

    public static void DestroyRange(sbyte* _First, sbyte* _Last, std.allocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
    }

    public static std._Nonscalar_ptr_iterator_tag PtrCategory(std.vector.const_iterator* _First, sbyte** _Dest)
    {
        return default(std._Nonscalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Same as CopyOpt but for destination memory that holds no live elements yet. With raw bytes,
    /// constructing an element is just copying it, so memmove is enough.
    /// </summary>
    public static sbyte* UninitCopyOpt(sbyte* _First, sbyte* _Last, sbyte* _Dest, std.allocator* _Al, std._Scalar_ptr_iterator_tag tag)
    {
        uint _Count = (uint)(int)(_Last - _First);
        return (sbyte*)memmove(_Dest, _First, _Count) + (int)_Count;
    }

    /// <summary>
    /// Copies one byte into the destination slot. A null destination is skipped and nothing is
    /// written.
    /// </summary>
    public static void ConstructElement(std.allocator* allocator, sbyte* _Ptr, sbyte* _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }

    public static void DestroyElement(std.allocator* allocator, sbyte* _Ptr)
    {
    }

    /// <summary>
    /// Returns the iterator's stored pointer, which is where the current element is.
    /// </summary>
    public static sbyte* ConstIteratorDeref(std.vector.const_iterator* iterator)
    {
        return (sbyte*)*(int*)iterator;
    }

    /// <summary>
    /// Advances by one byte, the size of one element.
    /// </summary>
    public static std.vector.const_iterator* ConstIteratorIncrement(std.vector.const_iterator* iterator)
    {
        *(int*)iterator = *(int*)iterator + 1;
        return iterator;
    }

    /// <summary>
    /// Iterators are compared by their stored pointers only, so iterators from different vectors
    /// compare equal only if they hold the same address.
    /// </summary>
    public static bool ConstIteratorNotEqual(std.vector.const_iterator* iterator, std.vector.const_iterator* _Right)
    {
        return *(int*)iterator != *(int*)_Right;
    }

    public static bool ConstIteratorEqual(std.vector.const_iterator* iterator, std.vector.const_iterator* _Right)
    {
        return *(int*)iterator == *(int*)_Right;
    }

    /// <summary>
    /// Same as the allocator overload: one byte is copied, and a null destination is skipped.
    /// </summary>
    public static void ConstructElement(sbyte* _Ptr, sbyte* _Val)
    {
        if (_Ptr != null)
        {
            *_Ptr = *_Val;
        }
    }
    #endregion
}
