/*
 * Module1 exposes a point-cloud SDK through flat Rec_ functions and holds the native runtime
 * imports, allocation helpers and module lifecycle code those functions rest on. Every Rec_
 * function fetches the shared SdkImpl from GetSdkImpl and forwards its arguments. Many of them
 * then read the status back through GetErrorCode, which reads the first int of that object, while
 * a few return Rec_NoError whatever happened. The typed Allocate helpers share one pattern:
 * multiply the count by the element size, saturate on overflow, and choose a routine by byte size.
 * The lifecycle part counts app domains, stores load-failure messages behind GCHandles, sets up
 * encoded at-exit lists, and guards them with a reference-counted Monitor lock.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using b;
using Rec3Sdk;
using std;

internal partial class Module1
{
	/// <summary>
	/// Stays 0 until DomainUnload flips it to 1 with Interlocked.Exchange, so the unload work runs
	/// at most once. ResetDomainUninitialized puts it back to 0. FixedAddressValueType pins each of
	/// these statics at one address for its lifetime.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainUninitialized;

	/// <summary>
	/// Progress marker for vtable setup. Only ResetVtablesProgress writes it here, setting
	/// Progress.NotStarted.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress vtablesProgress;

	/// <summary>
	/// Progress marker for native setup, returned to Progress.NotStarted by ResetNativeProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress nativeProgress;

	/// <summary>
	/// While this is 0, DomainUnload skips all its work. ResetDomainInitialized clears it.
	/// </summary>
	[FixedAddressValueType]
	internal static int domainInitialized;

	/// <summary>
	/// Set back to false by ResetDefaultDomainEntered. Nothing else here reads or writes it.
	/// </summary>
	[FixedAddressValueType]
	internal static bool defaultDomainEntered;

	/// <summary>
	/// Per-process progress marker, cleared to NotStarted by ResetPerProcessProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress perProcessProgress;

	/// <summary>
	/// Per-app-domain progress marker, cleared to NotStarted by ResetPerAppDomainProgress.
	/// </summary>
	[FixedAddressValueType]
	internal static Progress perAppDomainProgress;

	/// <summary>
	/// After _initatexit_app_domain runs, this holds the same encoded value as
	/// __onexitbegin_app_domain. Begin equal to end is the state of an empty list.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void** __onexitend_app_domain;

	/// <summary>
	/// Raw GCHandle value for the lock object. Null means no handle exists, and GetLockHandle then
	/// returns null instead of a boxed handle.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void* lockHandle;

	/// <summary>
	/// Count of holders of the lock. AddLockReference resets it to 0 when the lock is first
	/// created, then adds one. RemoveLockReference calls buf when it drops to 0.
	/// </summary>
	[FixedAddressValueType]
	internal static int lockRefCount;

	/// <summary>
	/// Capacity of the app-domain exit list in slots. It is set to 32 because the 256-byte block
	/// holds 32 eight-byte pointers.
	/// </summary>
	[FixedAddressValueType]
	internal static ulong __exit_list_size_app_domain;

	/// <summary>
	/// Start of the app-domain exit list. It is stored as an EncodePointer result, so it is not a
	/// usable address until passed through DecodePointer.
	/// </summary>
	[FixedAddressValueType]
	internal static unsafe void** __onexitbegin_app_domain;

	/// <summary>
	/// kernel32 import that turns a value from EncodePointer back into the real pointer. The pair
	/// only round-trips within the same process.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "DecodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* DecodePointer(void* _Ptr);

	/// <summary>
	/// kernel32 import used by both at-exit initialisers to encode the address of the newly
	/// allocated list block before storing it.
	/// </summary>
	[DllImport("KERNEL32.dll", EntryPoint = "EncodePointer")]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	public unsafe static extern void* EncodePointer(void* _Ptr);

	/// <summary>
	/// Every msvcrt import here uses the cdecl convention and SetLastError=true, so
	/// Marshal.GetLastWin32Error can read the error code right after each call.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong LocaleIdIndex(locale.id* p0);

	/// <summary>
	/// U1 marshals the returned bool as a single byte; any nonzero byte becomes true.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool CodecvtAlwaysNoconv(codecvt_base* p0);

	/// <summary>
	/// U2 marshals the return as a two-byte unsigned char, which matches the size of a C# char.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	internal unsafe static extern char CtypeWiden(bu* p0, sbyte p1);

	/// <summary>
	/// Takes the address of a facet pointer, so the callee can write a facet pointer back through
	/// its first argument.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong GetCtypeCategory(locale.facet** p0, locale* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IosGood(ios_base* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool IosFail(ios_base* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int IosFlags(ios_base* p0);

	/// <summary>
	/// Overload with one argument, which only reads the width.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long IosWidth(ios_base* p0);

	/// <summary>
	/// Two-argument overload of IosWidth. C# picks between the two by argument count alone.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long IosWidth(ios_base* p0, long p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern locale* IosGetLocale(ios_base* p0, locale* p1);

	/// <summary>
	/// WideStreamInsert has overloads for ulong, long, uint and int. The static type of the
	/// argument at the call site chooses which one is bound, so an int literal binds the int
	/// version.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cl* WideStreamInsert(cl* p0, ulong p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cl* WideStreamInsert(cl* p0, long p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WideStreamOsfx(cl* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WideStreambufDestroy(cm* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WideIosDestroy(cn* p0);

	/// <summary>
	/// Passes a raw sbyte buffer with a long count. Nothing on the managed side checks that the
	/// buffer really holds that many bytes.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cr* StreamWrite(cr* p0, sbyte* p1, long p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cr* StreamInsert(cr* p0, ulong p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cr* StreamInsert(cr* p0, int p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreamOsfx(cr* p0);

	/// <summary>
	/// Takes a long offset and an int third argument and returns the same cs pointer type.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cs* InputStreamSeekg(cs* p0, long p1, int p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cs* InputStreamRead(cs* p0, sbyte* p1, long p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void InputStreamDestroy(cs* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long StreambufGetN(cp* p0, sbyte* p1, long p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long StreambufPutN(cp* p0, sbyte* p1, long p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreambufDestroy(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void IosDestroy(ct* p0);

	/// <summary>
	/// CodecvtIn and CodecvtOut share one shape: facet, state, a source range given as two pointers
	/// plus a pointer-to-pointer, then a destination range in the same form. The double pointers
	/// let the callee report back how far it got in each range.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CodecvtIn(ch* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CodecvtOut(ch* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	/// <summary>
	/// The bool is marshalled as one byte (U1) so it matches the one-byte native flag.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cl* WideStreamConstruct(cl* p0, cm* p1, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, int p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* WideEback(cm* p0);

	/// <summary>
	/// Three-pointer WideSetp. A two-pointer overload is declared further down, and the caller's
	/// argument count chooses between them.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WideSetp(cm* p0, char* p1, char* p2, char* p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* WidePbase(cm* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WideSetg(cm* p0, char* p1, char* p2, char* p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WideGbump(cm* p0, int p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* WideGptr(cm* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* WideEgptr(cm* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* WidePptr(cm* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* WideEpptr(cm* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cn* WideIosConstruct(cn* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U2)]
	internal unsafe static extern char WideIosFill(cn* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cm* WideIosRdbuf(cn* p0);

	/// <summary>
	/// The bool flag is again marshalled as a single byte.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WideIosSetState(cn* p0, int p1, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cr* StreamConstruct(cr* p0, cp* p1, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, int p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long StreambufShowManyc(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* StreambufEback(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreambufSetp(cp* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreambufGbump(cp* p0, int p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long StreambufInAvail(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* StreambufGptr(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* StreambufPptr(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* StreambufEgptr(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreambufSetg(cp* p0, sbyte* p1, sbyte* p2, sbyte* p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreambufPbump(cp* p0, int p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* StreambufPbase(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* StreambufEpptr(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* StreambufGndec(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* StreambufGninc(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long StreambufXsgetn(cp* p0, sbyte* p1, long p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ct* IosConstruct(ct* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte IosFill(ct* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cp* IosRdbuf(ct* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void IosSetState(ct* p0, int p1, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int CodecvtUnshift(ch* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cl* WideStreamFlush(cl* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WideStreamDestroy(cl* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WideSetp(cm* p0, char* p1, char* p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern char* WideGndec(cm* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cm* WideStreambufConstruct(cm* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cl* WideIosTie(cn* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cr* StreamFlush(cr* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreamDestroy(cr* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cs* InputStreamConstruct(cs* p0, cp* p1, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p2, int p3);

	/// <summary>
	/// StreambufInit comes in two forms: this one takes six out-pointers for its buffer positions
	/// and counts, and a one-argument form follows it.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreambufInit(cp* p0, sbyte** p1, sbyte** p2, int* p3, sbyte** p4, sbyte** p5, int* p6);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreambufInit(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreambufSetp(cp* p0, sbyte* p1, sbyte* p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* StreambufPninc(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cp* StreambufConstruct(cp* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cr* IosTie(ct* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ushort WideSputc(cm* p0, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U2)] char p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int StreambufSputc(cp* p0, sbyte p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern locale* StreambufGetLocale(cp* p0, locale* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong GetCodecvtCategory(locale.facet** p0, locale* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern long WideXsputn(cm* p0, char* p1, long p2);

	/// <summary>
	/// Triple pointers let the callee hand back pointers to the stream's own buffer fields, not
	/// copies of their values.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _get_stream_buffer_pointers(_iobuf* p0, sbyte*** p1, sbyte*** p2, int** p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void _invalid_parameter_noinfo_noreturn();

	/// <summary>
	/// Takes a 64-bit offset, while fseek further down takes an int, so offsets beyond the int
	/// range must go through this import.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _fseeki64(_iobuf* p0, long p1, int p2);

	/// <summary>
	/// This import has no DllImport attribute. MethodImplOptions.Unmanaged with PreserveSig means
	/// its native body is in this module's own image and not in a named DLL. The same applies to
	/// the other extern methods declared this way.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static extern bool NativeBufferCheck(sbyte* p0, ulong p1, sbyte* p2);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern ulong NativeSizeAdjust(ulong p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void NativeBufferCopy(sbyte* p0, ulong p1, sbyte* p2, ulong* p3);

	/// <summary>
	/// Standard C fread with 64-bit size and count. It returns the number of whole items read.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong fread(void* p0, ulong p1, ulong p2, _iobuf* p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fsetpos(_iobuf* p0, long* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ungetc(int p0, _iobuf* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static int __CxxQueryExceptionSize();

	/// <summary>
	/// Takes an untyped exception object pointer and a _s__ThrowInfo pointer describing its type.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int setvbuf(_iobuf* p0, sbyte* p1, int p2, ulong p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fgetpos(_iobuf* p0, long* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxDetectRethrow(void* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ulong fwrite(void* p0, ulong p1, ulong p2, _iobuf* p3);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _lock_file(_iobuf* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _unlock_file(_iobuf* p0);

	/// <summary>
	/// Sized free. CreatePointCloud, Clone and Destroy(ColorLayerPtr) pass the same byte count the
	/// block was allocated or constructed with.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void delete(void* p0, ulong p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fgetc(_iobuf* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_copy(__std_exception_data* p0, __std_exception_data* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ThrowLengthError(sbyte* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _iobuf* OpenWideFile(char* p0, int p1, int p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void ThrowOutOfRange(sbyte* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static extern bool UncaughtException();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern locale._Locimp* LocaleGetGlobal();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _Lockit* LockitConstruct(_Lockit* p0, int p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LockitDestroy(_Lockit* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fclose(_iobuf* p0);

	/// <summary>
	/// The @ prefix lets the C# keyword new be used as the method name. The sized allocations in
	/// this class go through it.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* @new(ulong p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fflush(_iobuf* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* memmove(void* p0, void* p1, ulong p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fputc(int p0, _iobuf* p1);

	/// <summary>
	/// Two DeleteArray overloads exist, this sized one and a pointer-only one; both have native
	/// bodies in this image.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* p0, ulong p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void __std_exception_destroy(__std_exception_data* p0);

	/// <summary>
	/// Single-precision C maths imports. Values stay float, with no widening to double.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern float acosf(float p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern float sqrtf(float p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern float atan2f(float p0, float p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cr* StreamInsert(cr* p0, double p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cs* InputStreamExtract(cs* p0, double* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreamSwap(cr* p0, cr* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void StreambufSwap(cp* p0, cp* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int atoi(sbyte* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern gp* StdObjectConstruct(gp* p0, long p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void ThrowBadAlloc();

	/// <summary>
	/// Wide-character path and mode strings plus an int third argument. It returns an _iobuf
	/// pointer, which is null when the open fails.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern _iobuf* _wfsopen(char* p0, char* p1, int p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int _wmkdir(char* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cl* WideStreamInsert(cl* p0, uint p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern cl* WideStreamInsert(cl* p0, int p1);

	/// <summary>
	/// Five-argument runtime dynamic-cast import taking untyped pointers.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* __RTDynamicCast(void* p0, int p1, void* p2, void* p3, int p4);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void LocimpAddFacet(locale._Locimp* p0, locale.facet* p1, ulong p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WideCodecvtIn(bt* p0, _Mbstatet* p1, sbyte* p2, sbyte* p3, sbyte** p4, char* p5, char* p6, char** p7);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int WideCodecvtOut(bt* p0, _Mbstatet* p1, char* p2, char* p3, char** p4, sbyte* p5, sbyte* p6, sbyte** p7);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern bt* WideCodecvtConstruct(bt* p0, ulong p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void WideCodecvtDestroy(bt* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern ci* LocinfoConstruct(ci* p0, sbyte* p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern locale._Locimp* LocaleInit([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern locale._Locimp* LocimpConstruct(locale._Locimp* p0);

	/// <summary>
	/// Native-bodied array allocation, paired with the DeleteArray overloads.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* NewArray(ulong p0);

	/// <summary>
	/// Int-offset seek, limited to offsets that fit in 32 bits.
	/// </summary>
	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int fseek(_iobuf* p0, int p1, int p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ferror(_iobuf* p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void DeleteArray(void* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int ftell(_iobuf* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int InputStreamGet(cs* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int InputStreamPeek(cs* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern sbyte* strchr(sbyte* p0, int p1);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static int isspace(int p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int strncmp(sbyte* p0, sbyte* p1, ulong p2);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static int isalnum(int p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static int isalpha(int p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static int tolower(int p0);

	/// <summary>
	/// These Unmanaged, PreserveSig externs, including the _Init_thread_ group below, have no
	/// DllImport and bind to native code inside this image.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void* _getFiberPtrId();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void _cexit();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void Sleep(uint p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void abort();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void __security_init_cookie();

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("msvcrt", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal extern static void terminate();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_wait(uint p0);

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_notify();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_unlock();

	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	internal static extern void _Init_thread_lock();

	/// <summary>
	/// Returns the byte size for a type-code character, or -1 for any character not listed. Only
	/// the first character of the string is read.
	/// </summary>
	internal unsafe static int GetTypeCodeSize(sbyte* c)
	{
		// Subtracting 66 (the ASCII code of 'B') puts each accepted letter at a small offset.
		// Example: 'd' is 100, 100 - 66 = 34, which hits case 34 and returns 8.
		switch (*c - 66)
		{
		// Each pair of cases is 32 apart, which is the gap between an ASCII upper-case letter and
		// its lower-case form. So 'B' and 'b' both return 1, and case does not matter.
		case 0:
		case 32:
			return 1;
		case 2:
		case 34:
			return 8;
		case 4:
		case 36:
			return 4;
		case 6:
		case 38:
			return 2;
		case 7:
		case 39:
			return 4;
		case 17:
		case 49:
			return 2;
		default:
			// Any other character, including a NUL at an empty string's start, lands here and
			// gives -1. Callers must test for it before using the result as a size.
			return -1;
		}
	}

	/// <summary>
	/// Forwards teardown of the vector to aps. This and the other one-line Destroy overloads only
	/// forward.
	/// </summary>
	internal unsafe static void Destroy(ByteVector* c)
	{
		aps(c);
	}

	internal unsafe static void Destroy(cd* c)
	{
		apt(c);
	}

	internal unsafe static void Destroy(cf* c)
	{
		apv(c);
	}

	/// <summary>
	/// These empty Destroy overloads release nothing, so calling them has no effect on the object.
	/// </summary>
	internal unsafe static void Destroy(cu* c)
	{
	}

	internal unsafe static void Destroy(cv* c)
	{
	}

	internal unsafe static void Destroy(cw._Bxty* c)
	{
	}

	internal unsafe static void Destroy(cx._Bxty* c)
	{
	}

	/// <summary>
	/// Fixed cap that ignores c: 0x7FFFFFFFFFFFFFFF, the largest signed 64-bit value.
	/// </summary>
	internal unsafe static ulong MaxSize(bs* c)
	{
		return 0x7FFFFFFFFFFFFFFFuL;
	}

	/// <summary>
	/// Allocates storage for _Count two-byte chars. The byte size computed below decides which
	/// allocation routine is used.
	/// </summary>
	internal unsafe static char* Allocate(cy* c, ulong _Count)
	{
		// Byte size is count times 2. If the multiply overflowed it would silently wrap to a small
		// number, and the next check guards against that.
		ulong num = _Count * 2;
		// 9223372036854775807 is ulong.MaxValue / 2. A larger count would overflow when doubled,
		// so the size is pinned at ulong.MaxValue and never wraps to a small request.
		if (9223372036854775807uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		// Blocks of 4096 bytes or more go to atd and smaller ones to @new. Example: 1000 chars is
		// 2000 bytes and uses @new, while 3000 chars is 6000 bytes and uses atd.
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			// A zero count allocates nothing and returns null, so the caller must accept a null
			// buffer for empty storage.
			ptr = null;
		}
		return (char*)ptr;
	}

	/// <summary>
	/// Returns the same address retyped as cc*, so the allocator is treated as living at the start
	/// of the vector itself.
	/// </summary>
	internal unsafe static cc* GetAllocator(ByteVector* c)
	{
		return (cc*)c;
	}

	/// <summary>
	/// The range holds plain bytes, so there is nothing to run per element and the method does
	/// nothing.
	/// </summary>
	internal unsafe static void DestroyRange(ByteVector* c, byte* _First, byte* _Last)
	{
	}

	internal unsafe static cg* GetAllocator(cf* c)
	{
		return (cg*)c;
	}

	internal unsafe static void DestroyRange(cf* c, ulong* _First, ulong* _Last)
	{
	}

	/// <summary>
	/// Fixed cap of 0x7FFFFFFFFFFFFFFE, one below the signed 64-bit maximum. It does not depend on
	/// c.
	/// </summary>
	internal unsafe static ulong MaxSize(bv* c)
	{
		return 0x7FFFFFFFFFFFFFFEuL;
	}

	/// <summary>
	/// Maps one set of mode bits onto another through four independent bit tests. Example: _Mode 1
	/// gives 0 from the first test, then bit 2 is clear so 2 is OR-ed in, and the result is 2.
	/// _Mode 0 gives 4 | 2 = 6.
	/// </summary>
	internal static int TranslateOpenMode(int _Mode)
	{
		int num = 0;
		int num2;
		// Bit 1 set starts the result at 0; bit 1 clear starts it at 4.
		if ((_Mode & 1) != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 4;
		}
		num = num2;
		// This test is inverted: 2 is added when input bit 2 is clear, not when it is set. So
		// _Mode 3 gives 0.
		if ((_Mode & 2) == 0)
		{
			num |= 2;
		}
		// Bit 8 passes through unchanged.
		if ((_Mode & 8) != 0)
		{
			num |= 8;
		}
		// Input bit 4 moves to output bit 0x10. Example: _Mode 5 gives 0 | 2 | 0x10 = 18.
		if ((_Mode & 4) != 0)
		{
			num |= 0x10;
		}
		return num;
	}

	/// <summary>
	/// The body matches TranslateOpenMode line for line, so both return the same value for every
	/// input. A change to one leaves them different unless it is copied to the other.
	/// </summary>
	internal static int TranslateWideOpenMode(int _Mode)
	{
		int num = 0;
		int num2;
		if ((_Mode & 1) != 0)
		{
			num2 = num;
		}
		else
		{
			num2 = 4;
		}
		num = num2;
		if ((_Mode & 2) == 0)
		{
			num |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			num |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			num |= 0x10;
		}
		return num;
	}

	/// <summary>
	/// Reads the object's first eight bytes as an address and calls aps with it only when nonzero.
	/// An empty (zero) object is skipped.
	/// </summary>
	internal unsafe static void Destroy(db* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			aps(num);
		}
	}

	internal unsafe static void Destroy(dc* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			apt(num);
		}
	}

	internal unsafe static void Destroy(dd* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			apv(num);
		}
	}

	/// <summary>
	/// Eight-byte elements, using the same saturate-then-size pattern. 2305843009213693951 is
	/// ulong.MaxValue / 8.
	/// </summary>
	internal unsafe static ulong* Allocate(cg* c, ulong _Count)
	{
		ulong num = _Count * 8;
		if (2305843009213693951uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (ulong*)ptr;
	}

	internal unsafe static void Destroy(_Iterator_base12* c)
	{
	}

	internal unsafe static void Destroy(ex* c)
	{
	}

	/// <summary>
	/// Runs avc first, then detaches and frees the 16-byte block whose address is stored at the
	/// start of the object.
	/// </summary>
	internal unsafe static void Destroy(ez* c)
	{
		avc(c);
		// The pointer is read before the field is zeroed, so the field never keeps a freed address
		// after this method.
		_Container_proxy* ptr = (_Container_proxy*)*(long*)c;
		*(long*)c = 0L;
		// 16 bytes matches the element size used by the _Container_proxy Allocate overload.
		delete(ptr, (ulong)16L);
	}

	/// <summary>
	/// Appends by handing the address of the value to aup, which decides on copying and any growth.
	/// </summary>
	internal unsafe static void PushBack(fb* c, double* _Val)
	{
		aup(c, _Val);
	}

	internal unsafe static void Destroy(fb* c)
	{
		avk(c);
	}

	internal unsafe static void Destroy(fc* c)
	{
		// Treats the fc object as fl and calls awv, the same routine Destroy(fl) uses.
		awv((fl*)c);
	}

	internal unsafe static void Destroy(fd* c)
	{
		avr(c);
	}

	internal unsafe static void Destroy(fi* c)
	{
		avy(c);
	}

	internal unsafe static fk* GetAllocator(fb* c)
	{
		return (fk*)c;
	}

	/// <summary>
	/// Allocates double storage: 8 bytes per element, with the same overflow limit as the other
	/// 8-byte allocators.
	/// </summary>
	internal unsafe static double* Allocate(fk* c, ulong _Count)
	{
		ulong num = _Count * 8;
		if (2305843009213693951uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (double*)ptr;
	}

	internal unsafe static fm* GetAllocator(fd* c)
	{
		return (fm*)c;
	}

	internal unsafe static void DestroyRange(fd* c, float* _First, float* _Last)
	{
	}

	internal unsafe static fn* GetAllocator(fi* c)
	{
		return (fn*)c;
	}

	/// <summary>
	/// The elements are double pointers, each 8 bytes on a 64-bit process, so the size limit is the
	/// same as for doubles.
	/// </summary>
	internal unsafe static double** Allocate(fp* c, ulong _Count)
	{
		ulong num = _Count * 8;
		if (2305843009213693951uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (double**)ptr;
	}

	internal unsafe static void DestroyRange(fb* c, double* _First, double* _Last)
	{
	}

	internal unsafe static void DestroyRange(fl* c, uint* _First, uint* _Last)
	{
	}

	internal unsafe static void Destroy(fl* c)
	{
		awv(c);
	}

	/// <summary>
	/// Four-byte float elements. 4611686018427387903 is ulong.MaxValue / 4, the largest count that
	/// does not overflow.
	/// </summary>
	internal unsafe static float* Allocate(fm* c, ulong _Count)
	{
		ulong num = _Count * 4;
		if (4611686018427387903uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (float*)ptr;
	}

	/// <summary>
	/// Stores only the element pointer in the iterator's first eight bytes. _Pvector is accepted
	/// but not recorded.
	/// </summary>
	internal unsafe static fr* ConstructIterator(fr* c, int* _Parg, _Container_base0* _Pvector)
	{
		*(long*)c = (long)_Parg;
		return c;
	}

	internal unsafe static void DestroyRange(fi* c, int* _First, int* _Last)
	{
	}

	internal unsafe static int* Allocate(fn* c, ulong _Count)
	{
		ulong num = _Count * 4;
		if (4611686018427387903uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (int*)ptr;
	}

	internal unsafe static fs* GetAllocator(fl* c)
	{
		return (fs*)c;
	}

	/// <summary>
	/// Four-byte uint elements. Example: 2000 elements is 8000 bytes and is served by atd.
	/// </summary>
	internal unsafe static uint* Allocate(fs* c, ulong _Count)
	{
		ulong num = _Count * 4;
		if (4611686018427387903uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (uint*)ptr;
	}

	/// <summary>
	/// Sixteen-byte _Container_proxy blocks. 1152921504606846975 is ulong.MaxValue / 16.
	/// </summary>
	internal unsafe static _Container_proxy* Allocate(ft* c, ulong _Count)
	{
		ulong num = _Count * 16;
		if (1152921504606846975uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (_Container_proxy*)ptr;
	}

	internal unsafe static void Destroy(fx* c)
	{
	}

	/// <summary>
	/// Sorts three doubles in place so that *_First &lt;= *_Mid &lt;= *_Last, using at most three
	/// compare-and-swap steps. _Pred is never called; the values are compared with &lt; directly.
	/// </summary>
	internal unsafe static void MedianOfThree(double* _First, double* _Mid, double* _Last, bp _Pred)
	{
		// Both values are loaded into locals first so the swap can write both slots without a
		// temporary read back. Example: (3, 1, 2) becomes (1, 3, 2) here.
		double num = *_Mid;
		double num2 = *_First;
		int num3;
		if (num < num2)
		{
			num3 = 1;
		}
		else
		{
			num3 = 0;
		}
		// The 0/1 int is only used as a flag for whether the first two values were out of order.
		if ((byte)num3 != 0)
		{
			double num4 = num;
			*_Mid = num2;
			*_First = num4;
		}
		// Compares the last value against the current middle. Continuing the example, 2 < 3, so
		// last becomes 3 and mid becomes 2.
		double num5 = *_Last;
		int num6;
		if (num5 < *_Mid)
		{
			num6 = 1;
		}
		else
		{
			num6 = 0;
		}
		if ((byte)num6 != 0)
		{
			double num7 = num5;
			*_Last = *_Mid;
			*_Mid = num7;
			// After a swap with the last value, the new middle may now be below the first, so the
			// pair is checked again. With (1, 2, 3) nothing moves and the order is final. A NaN
			// compares false with everything and is never moved by any of these tests.
			num2 = *_First;
			int num8;
			if (num7 < num2)
			{
				num8 = 1;
			}
			else
			{
				num8 = 0;
			}
			if ((byte)num8 != 0)
			{
				*_Mid = num2;
				*_First = num7;
			}
		}
	}

	/// <summary>
	/// Int version of the same three-step in-place ordering, and _Pred is ignored here too.
	/// Example: (5, 9, 1) becomes (5, 1, 9), then (1, 5, 9).
	/// </summary>
	internal unsafe static void MedianOfThree(int* _First, int* _Mid, int* _Last, bp _Pred)
	{
		int num = *_Mid;
		int num2 = *_First;
		if ((byte)((num < num2) ? 1u : 0u) != 0)
		{
			int num3 = num;
			*_Mid = num2;
			*_First = num3;
		}
		int num4 = *_Last;
		if ((byte)((num4 < *_Mid) ? 1u : 0u) != 0)
		{
			int num5 = num4;
			*_Last = *_Mid;
			*_Mid = num5;
			num2 = *_First;
			if ((byte)((num5 < num2) ? 1u : 0u) != 0)
			{
				*_Mid = num2;
				*_First = num5;
			}
		}
	}

	/// <summary>
	/// The base-node overloads of these To… casts all return null. Only the overloads taking the
	/// exact node type, further down, return their argument, so the static pointer type at the call
	/// decides the result.
	/// </summary>
	internal unsafe static TiXmlDocument* ToDocument(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlElement* ToElement(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlComment* ToComment(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlUnknown* ToUnknown(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlText* ToText(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlDeclaration* ToDeclaration(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlDocument* ToDocumentConst(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlElement* ToElementConst(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlComment* ToCommentConst(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlUnknown* ToUnknownConst(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlText* ToTextConst(TiXmlNode* c)
	{
		return null;
	}

	internal unsafe static TiXmlDeclaration* ToDeclarationConst(TiXmlNode* c)
	{
		return null;
	}

	/// <summary>
	/// For a pointer already typed as TiXmlText, the cast is just an identity.
	/// </summary>
	internal unsafe static TiXmlText* ToText(TiXmlText* c)
	{
		return c;
	}

	internal unsafe static TiXmlText* ToTextConst(TiXmlText* c)
	{
		return c;
	}

	internal unsafe static TiXmlUnknown* ToUnknown(TiXmlUnknown* c)
	{
		return c;
	}

	internal unsafe static TiXmlUnknown* ToUnknownConst(TiXmlUnknown* c)
	{
		return c;
	}

	/// <summary>
	/// Forwards teardown to azo.
	/// </summary>
	internal unsafe static void Destroy(fj* c)
	{
		azo(c);
	}

	internal unsafe static go* GetAllocator(fj* c)
	{
		return (go*)c;
	}

	internal unsafe static void DestroyRange(fj* c, RGBcolor* _First, RGBcolor* _Last)
	{
	}

	internal unsafe static void Destroy(gq* c)
	{
	}

	/// <summary>
	/// RGBcolor elements are 3 bytes each. 6148914691236517205 is ulong.MaxValue / 3, the first
	/// count at which the size would overflow.
	/// </summary>
	internal unsafe static RGBcolor* Allocate(go* c, ulong _Count)
	{
		ulong num = _Count * 3;
		if (6148914691236517205uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (RGBcolor*)ptr;
	}

	/// <summary>
	/// Destroys the grid cloud as a plain PointCloud, since Destroy(GridPointCloud) adds no
	/// teardown of its own.
	/// </summary>
	internal unsafe static void Destroy(GridPointCloud* c)
	{
		Destroy((PointCloud*)c);
	}

	/// <summary>
	/// A grid cloud reports itself as structured; the plain PointCloud overload reports false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsStructured(GridPointCloud* c)
	{
		return true;
	}

	/// <summary>
	/// Adds 8 bytes to the base cloud size from bcs. Example: if bcs returns 1000, this returns
	/// 1008.
	/// </summary>
	internal unsafe static ulong GetSizeInBytes(GridPointCloud* c)
	{
		return bcs((PointCloud*)c) + 8;
	}

	internal unsafe static TiXmlDocument* ToDocument(TiXmlDocument* c)
	{
		return c;
	}

	internal unsafe static TiXmlDocument* ToDocumentConst(TiXmlDocument* c)
	{
		return c;
	}

	internal unsafe static PointCloud* CreatePointCloud()
	{
		PointCloud* ptr = (PointCloud*)@new(416uL);
		// Only after bbq returns does the flag become true. If bbq throws, the flag stays false
		// and the finally block frees the raw block.
		bool flag = false;
		PointCloud* result;
		try
		{
			if (ptr != null)
			{
				result = bbq(ptr);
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
				// The 416-byte size passed here must match the @new request above.
				delete(ptr, (ulong)416L);
			}
		}
		return result;
	}

	/// <summary>
	/// Plain clouds are unstructured, in contrast to GridPointCloud.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsStructured(PointCloud* c)
	{
		return false;
	}

	/// <summary>
	/// Both extra-XML hooks are empty for a plain cloud, so it reads and writes no additional
	/// elements.
	/// </summary>
	internal unsafe static void ReadExtraXml(PointCloud* c, TiXmlElement* element)
	{
	}

	internal unsafe static void WriteExtraXml(PointCloud* c, TiXmlElement* el)
	{
	}

	/// <summary>
	/// Forwards to bdk; PointFlagsVector and PointVector forward to bdl and bdo.
	/// </summary>
	internal unsafe static void Destroy(ColorLayerVector* c)
	{
		bdk(c);
	}

	internal unsafe static void Destroy(PointFlagsVector* c)
	{
		bdl(c);
	}

	internal unsafe static void Destroy(PointVector* c)
	{
		bdo(c);
	}

	/// <summary>
	/// Flags and points need no per-element cleanup, so both DestroyRange overloads are empty.
	/// </summary>
	internal unsafe static void DestroyRange(PointFlagsVector* c, Rec_PointFlags* _First, Rec_PointFlags* _Last)
	{
	}

	internal unsafe static void DestroyRange(PointVector* c, Point3f* _First, Point3f* _Last)
	{
	}

	/// <summary>
	/// Both GetAllocator overloads return the vector's own address retyped, with no separate
	/// object.
	/// </summary>
	internal unsafe static hi* GetAllocator(PointFlagsVector* c)
	{
		return (hi*)c;
	}

	internal unsafe static hj* GetAllocator(PointVector* c)
	{
		return (hj*)c;
	}

	/// <summary>
	/// ColorLayerPtr slots are 8 bytes, so the limit is ulong.MaxValue / 8.
	/// </summary>
	internal unsafe static ColorLayerPtr* Allocate(hg* c, ulong _Count)
	{
		ulong num = _Count * 8;
		if (2305843009213693951uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (ColorLayerPtr*)ptr;
	}

	internal unsafe static void Destroy(hl* c)
	{
	}

	internal unsafe static void Destroy(hm* c)
	{
	}

	/// <summary>
	/// Releases the owned ColorLayer when the stored address is nonzero; a zero pointer makes the
	/// call do nothing.
	/// </summary>
	internal unsafe static void Destroy(ColorLayerPtr* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			ColorLayer* ptr = (ColorLayer*)num;
			// bff runs on the layer before the memory is returned, so the layer's own teardown
			// sees valid memory.
			bff(ptr);
			// Frees 208 bytes, which must equal the size the layer was allocated with.
			delete(ptr, (ulong)208L);
		}
	}

	/// <summary>
	/// Four-byte Rec_PointFlags entries.
	/// </summary>
	internal unsafe static Rec_PointFlags* Allocate(hi* c, ulong _Count)
	{
		ulong num = _Count * 4;
		if (4611686018427387903uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (Rec_PointFlags*)ptr;
	}

	/// <summary>
	/// Twelve-byte Point3f entries. 1537228672809129301 is ulong.MaxValue / 12. Example: 1000
	/// points is 12000 bytes and goes to atd.
	/// </summary>
	internal unsafe static Point3f* Allocate(hj* c, ulong _Count)
	{
		ulong num = _Count * 12;
		if (1537228672809129301uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (Point3f*)ptr;
	}

	/// <summary>
	/// Seventy-two-byte hv entries. 256204778801521550 is ulong.MaxValue / 72.
	/// </summary>
	internal unsafe static hv* Allocate(hx* c, ulong _Count)
	{
		ulong num = _Count * 72;
		if (256204778801521550uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (hv*)ptr;
	}

	/// <summary>
	/// Destroys ic by treating it as ia and calling bga.
	/// </summary>
	internal unsafe static void Destroy(ic* c)
	{
		bga((ia*)c);
	}

	/// <summary>
	/// The error code is read from the shared SdkImpl returned by GetSdkImpl. It reflects the last call
	/// made through that object, so it must be read before any other SDK call.
	/// </summary>
	internal unsafe static Rec_ErrorCode Rec_lastErrorCode()
	{
		return GetErrorCode(GetSdkImpl());
	}

	/// <summary>
	/// Returns the cloud pointer straight from OpenFile. The status of the open has to be fetched
	/// afterwards with Rec_lastErrorCode.
	/// </summary>
	internal unsafe static Rec_PointCloud* Rec_openFile(char* fileName)
	{
		return OpenFile(GetSdkImpl(), fileName);
	}

	/// <summary>
	/// This wrapper and the others that return Rec_ErrorCode make the call first and then read the
	/// code, so the returned status belongs to that call.
	/// </summary>
	internal unsafe static Rec_ErrorCode Rec_PointCloud_close(Rec_PointCloud* theCloud)
	{
		CloseCloud(GetSdkImpl(), theCloud);
		return GetErrorCode(GetSdkImpl());
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Rec_PointCloud_isStructured(Rec_PointCloud* theCloud)
	{
		// Pass-through query; there is no error code to return, so failures are only visible
		// through Rec_lastErrorCode.
		return IsStructured(GetSdkImpl(), theCloud);
	}

	internal unsafe static uint Rec_PointCloud_getNumPoints(Rec_PointCloud* theCloud)
	{
		return GetNumPoints(GetSdkImpl(), theCloud);
	}

	internal unsafe static uint Rec_PointCloud_getNumValidPoints(Rec_PointCloud* theCloud)
	{
		return GetNumValidPoints(GetSdkImpl(), theCloud);
	}

	internal unsafe static int Rec_PointCloud_getNumColorLayers(Rec_PointCloud* theCloud)
	{
		return GetNumColorLayers(GetSdkImpl(), theCloud);
	}

	/// <summary>
	/// The index is forwarded without any range check here.
	/// </summary>
	internal unsafe static Rec_ColorLayer* Rec_PointCloud_getColorLayer(Rec_PointCloud* theCloud, int colorLayerIdx)
	{
		return GetColorLayer(GetSdkImpl(), theCloud, colorLayerIdx);
	}

	internal unsafe static Rec_ColorLayer* Rec_PointCloud_findColorLayerByName(Rec_PointCloud* theCloud, sbyte* colorName)
	{
		return FindColorLayerByName(GetSdkImpl(), theCloud, colorName);
	}

	internal unsafe static sbyte* Rec_ColorLayer_getName(Rec_ColorLayer* theColor)
	{
		return GetColorLayerName(GetSdkImpl(), theColor);
	}

	internal unsafe static ushort Rec_ColorLayer_getNumFields(Rec_ColorLayer* theColor)
	{
		return GetNumFields(GetSdkImpl(), theColor);
	}

	internal unsafe static sbyte* Rec_ColorLayer_getDataType(Rec_ColorLayer* theColor)
	{
		return GetDataType(GetSdkImpl(), theColor);
	}

	internal unsafe static ushort Rec_ColorLayer_getDataFieldSize(Rec_ColorLayer* theColor)
	{
		return GetDataFieldSize(GetSdkImpl(), theColor);
	}

	/// <summary>
	/// Two data-field overloads: one takes a flat point index, the next takes a row and a column.
	/// </summary>
	internal unsafe static byte* Rec_ColorLayer_getDataField(Rec_ColorLayer* theColor, uint i)
	{
		return GetDataField(GetSdkImpl(), theColor, i);
	}

	internal unsafe static byte* Rec_ColorLayer_getDataFieldFromRowCol(Rec_ColorLayer* theColor, uint row, uint col)
	{
		return GetDataField(GetSdkImpl(), theColor, row, col);
	}

	/// <summary>
	/// Returns a raw pointer to the layer's data. Its length has to be worked out by the caller,
	/// for example from the field size and the number of fields.
	/// </summary>
	internal unsafe static byte* Rec_ColorLayer_getDataRawBuffer(Rec_ColorLayer* theColor)
	{
		return GetDataRawBuffer(GetSdkImpl(), theColor);
	}

	internal unsafe static float* Rec_ColorLayer_getFloatDataField(Rec_ColorLayer* theColor, uint i)
	{
		return GetFloatDataField(GetSdkImpl(), theColor, i);
	}

	internal unsafe static char* Rec_PointCloud_getFilepath(Rec_PointCloud* theCloud)
	{
		return GetFilepath(GetSdkImpl(), theCloud);
	}

	/// <summary>
	/// Creation wrappers return the new cloud pointer, or whatever GetSdkImpl's routine gives on
	/// failure. Neither reads the error code.
	/// </summary>
	internal unsafe static Rec_PointCloud* Rec_createEmptyUnstructuredCloud(uint numPoints)
	{
		return CreateEmptyUnstructuredCloud(GetSdkImpl(), numPoints);
	}

	internal unsafe static Rec_PointCloud* Rec_createEmptyStructuredCloud(uint width, uint height)
	{
		return CreateEmptyStructuredCloud(GetSdkImpl(), width, height);
	}

	/// <summary>
	/// The colour name and data type are passed as sbyte strings unchanged.
	/// </summary>
	internal unsafe static Rec_ColorLayer* Rec_PointCloud_addColorLayer(Rec_PointCloud* theCloud, sbyte* colorName, sbyte* dataType)
	{
		return AddColorLayer(GetSdkImpl(), theCloud, colorName, dataType);
	}

	internal unsafe static Rec_ErrorCode Rec_PointCloud_setFilepath(Rec_PointCloud* theCloud, char* filePath)
	{
		SetFilepath(GetSdkImpl(), theCloud, filePath);
		return GetErrorCode(GetSdkImpl());
	}

	internal unsafe static Rec_ErrorCode Rec_PointCloud_save(Rec_PointCloud* theCloud)
	{
		Save(GetSdkImpl(), theCloud);
		return GetErrorCode(GetSdkImpl());
	}

	/// <summary>
	/// The caller owns gpm, and its size is not checked here before the call writes through it.
	/// </summary>
	internal unsafe static Rec_ErrorCode Rec_PointCloud_getGlobalPoseMatrix(Rec_PointCloud* theCloud, double* gpm)
	{
		GetGlobalPoseMatrix(GetSdkImpl(), theCloud, gpm);
		return GetErrorCode(GetSdkImpl());
	}

	/// <summary>
	/// bbmin and bbmax are caller-owned output buffers filled by GetBoundingBox.
	/// </summary>
	internal unsafe static Rec_ErrorCode Rec_PointCloud_getBoundingBox(Rec_PointCloud* theCloud, double* bbmin, double* bbmax)
	{
		GetBoundingBox(GetSdkImpl(), theCloud, bbmin, bbmax);
		return GetErrorCode(GetSdkImpl());
	}

	internal unsafe static sbyte* Rec_PointCloud_getSensorUsed(Rec_PointCloud* theCloud)
	{
		return GetSensorUsed(GetSdkImpl(), theCloud);
	}

	internal unsafe static uint Rec_PointCloud_getWidth(Rec_PointCloud* theCloud)
	{
		return GetWidth(GetSdkImpl(), theCloud);
	}

	internal unsafe static uint Rec_PointCloud_getHeight(Rec_PointCloud* theCloud)
	{
		return GetHeight(GetSdkImpl(), theCloud);
	}

	/// <summary>
	/// xyz is caller-owned; the point is written into it and the status is read afterwards.
	/// </summary>
	internal unsafe static Rec_ErrorCode Rec_PointCloud_getPoint(Rec_PointCloud* theCloud, uint pointIdx, float* xyz)
	{
		GetPoint(GetSdkImpl(), theCloud, pointIdx, xyz);
		return GetErrorCode(GetSdkImpl());
	}

	internal unsafe static Rec_ErrorCode Rec_PointCloud_getPointFromRowCol(Rec_PointCloud* theCloud, uint row, uint col, float* xyz)
	{
		GetPoint(GetSdkImpl(), theCloud, row, col, xyz);
		return GetErrorCode(GetSdkImpl());
	}

	/// <summary>
	/// Raw point buffer access, with no status returned.
	/// </summary>
	internal unsafe static float* Rec_PointCloud_getPointsRawBuffer(Rec_PointCloud* theCloud)
	{
		return GetPointsRawBuffer(GetSdkImpl(), theCloud);
	}

	internal unsafe static Rec_PointFlags* Rec_PointCloud_getPointFlagsRawBuffer(Rec_PointCloud* theCloud)
	{
		return GetPointFlagsRawBuffer(GetSdkImpl(), theCloud);
	}

	internal unsafe static Rec_ErrorCode Rec_PointCloud_setPoint(Rec_PointCloud* theCloud, uint pointIdx, float* xyz)
	{
		SetPoint(GetSdkImpl(), theCloud, pointIdx, xyz);
		return GetErrorCode(GetSdkImpl());
	}

	/// <summary>
	/// The row/column setter calls SetPointFromRowCol by name, whereas the flags setter below
	/// relies on a SetPointFlags overload with row and column arguments.
	/// </summary>
	internal unsafe static Rec_ErrorCode Rec_PointCloud_setPointFromRowCol(Rec_PointCloud* theCloud, uint row, uint col, float* xyz)
	{
		SetPointFromRowCol(GetSdkImpl(), theCloud, row, col, xyz);
		return GetErrorCode(GetSdkImpl());
	}

	internal unsafe static Rec_ErrorCode Rec_PointCloud_setPointFlags(Rec_PointCloud* theCloud, uint pointIdx, Rec_PointFlags flags)
	{
		SetPointFlags(GetSdkImpl(), theCloud, pointIdx, flags);
		return GetErrorCode(GetSdkImpl());
	}

	internal unsafe static Rec_ErrorCode Rec_PointCloud_setPointFlagsFromRowCol(Rec_PointCloud* theCloud, uint row, uint col, Rec_PointFlags flags)
	{
		SetPointFlags(GetSdkImpl(), theCloud, row, col, flags);
		return GetErrorCode(GetSdkImpl());
	}

	internal unsafe static Rec_ErrorCode Rec_PointCloud_setGlobalPoseMatrix(Rec_PointCloud* theCloud, double* gpm)
	{
		SetGlobalPoseMatrix(GetSdkImpl(), theCloud, gpm);
		return GetErrorCode(GetSdkImpl());
	}

	/// <summary>
	/// Always reports Rec_NoError, whatever CloseAllClouds did.
	/// </summary>
	internal unsafe static Rec_ErrorCode Rec_releaseAllSDKresources()
	{
		CloseAllClouds(GetSdkImpl());
		return Rec_ErrorCode.Rec_NoError;
	}

	/// <summary>
	/// Returns GetRAMUsed's value unchanged.
	/// </summary>
	internal unsafe static ulong Rec_getRAMused()
	{
		return GetRAMUsed(GetSdkImpl());
	}

	/// <summary>
	/// The points and color buffers are supplied by the caller, and maxPointsVisible is passed
	/// along with them. The return value comes straight from GetPointsForRendering.
	/// </summary>
	internal unsafe static ulong Rec_getPointsForRendering(double* renderingOffset, float* points, byte* color, ulong maxPointsVisible)
	{
		return GetPointsForRendering(GetSdkImpl(), renderingOffset, points, color, maxPointsVisible);
	}

	internal unsafe static int Rec_PointCloud_getRenderingLayerIdx(Rec_PointCloud* theCloud)
	{
		return GetRenderingLayerIdx(GetSdkImpl(), theCloud);
	}

	/// <summary>
	/// Always returns Rec_NoError. Any failure from SetRenderingLayerIdx is not reported here.
	/// </summary>
	internal unsafe static Rec_ErrorCode Rec_PointCloud_setRenderingLayerIdx(Rec_PointCloud* theCloud, int idx)
	{
		SetRenderingLayerIdx(GetSdkImpl(), theCloud, idx);
		return Rec_ErrorCode.Rec_NoError;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool Rec_PointCloud_isVisible(Rec_PointCloud* theCloud)
	{
		return IsVisible(GetSdkImpl(), theCloud);
	}

	/// <summary>
	/// Like setRenderingLayerIdx, this always returns Rec_NoError and does not consult
	/// GetErrorCode.
	/// </summary>
	internal unsafe static Rec_ErrorCode Rec_PointCloud_setVisible(Rec_PointCloud* theCloud, [MarshalAs(UnmanagedType.U1)] bool visible)
	{
		SetVisible(GetSdkImpl(), theCloud, visible);
		return Rec_ErrorCode.Rec_NoError;
	}

	/// <summary>
	/// orientation and trimValue are output pointers written by AnalyzeForAutoShotTrimming before
	/// the status is read.
	/// </summary>
	internal unsafe static Rec_ErrorCode Rec_PointCloud_analyzeForAutoShotTrimming(Rec_PointCloud* theCloud, Rec_TrimmingOrientation* orientation, int* trimValue)
	{
		AnalyzeForAutoShotTrimming(GetSdkImpl(), theCloud, orientation, trimValue);
		return GetErrorCode(GetSdkImpl());
	}

	/// <summary>
	/// Returns the trimmed cloud pointer; the status needs a separate Rec_lastErrorCode call.
	/// </summary>
	internal unsafe static Rec_PointCloud* Rec_PointCloud_trim(Rec_PointCloud* inputCloud, Rec_TrimmingOrientation orientation, int trimValue)
	{
		return Trim(GetSdkImpl(), inputCloud, orientation, trimValue);
	}

	/// <summary>
	/// The status is the first four bytes of SdkImpl, read as an int and cast to the enum. That
	/// field has to stay at offset 0 for this to keep working.
	/// </summary>
	internal unsafe static Rec_ErrorCode GetErrorCode(SdkImpl* c)
	{
		return (Rec_ErrorCode)(*(int*)c);
	}

	/// <summary>
	/// Each of these four forwards teardown to its own routine (bjf, bjj, bjm, bjn).
	/// </summary>
	internal unsafe static void Destroy(jd* c)
	{
		bjf(c);
	}

	internal unsafe static void Destroy(je* c)
	{
		bjj(c);
	}

	internal unsafe static void Destroy(jc* c)
	{
		bjm(c);
	}

	internal unsafe static void Destroy(jb* c)
	{
		bjn(c);
	}

	/// <summary>
	/// The cloud vector's allocator is its own address retyped as jj*.
	/// </summary>
	internal unsafe static jj* GetAllocator(CloudVector* c)
	{
		return (jj*)c;
	}

	/// <summary>
	/// Forwards teardown of the cloud vector to bjq.
	/// </summary>
	internal unsafe static void Destroy(CloudVector* c)
	{
		bjq(c);
	}

	internal unsafe static jl* GetAllocator(jd* c)
	{
		return (jl*)c;
	}

	internal unsafe static void DestroyRange(jd* c, ColorLayer** _First, ColorLayer** _Last)
	{
	}

	/// <summary>
	/// ColorLayer pointers take 8 bytes each, so the limit is ulong.MaxValue / 8.
	/// </summary>
	internal unsafe static ColorLayer** Allocate(jl* c, ulong _Count)
	{
		ulong num = _Count * 8;
		if (2305843009213693951uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (ColorLayer**)ptr;
	}

	/// <summary>
	/// Twenty-four-byte jc entries. 768614336404564650 is ulong.MaxValue / 24.
	/// </summary>
	internal unsafe static jc* Allocate(jm* c, ulong _Count)
	{
		ulong num = _Count * 24;
		if (768614336404564650uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (jc*)ptr;
	}

	internal unsafe static jg* Allocate(jf* c, ulong _Count)
	{
		ulong num = _Count * 8;
		if (2305843009213693951uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (jg*)ptr;
	}

	internal unsafe static ji* Allocate(jh* c, ulong _Count)
	{
		ulong num = _Count * 8;
		if (2305843009213693951uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (ji*)ptr;
	}

	/// <summary>
	/// CloudPtr slots are 8 bytes. Example: 600 clouds is 4800 bytes and goes to atd.
	/// </summary>
	internal unsafe static CloudPtr* Allocate(jj* c, ulong _Count)
	{
		ulong num = _Count * 8;
		if (2305843009213693951uL < _Count)
		{
			num = ulong.MaxValue;
		}
		void* ptr;
		if (num >= 4096)
		{
			ptr = atd(num);
		}
		else if (num != 0)
		{
			ptr = @new(num);
		}
		else
		{
			ptr = null;
		}
		return (CloudPtr*)ptr;
	}

	internal unsafe static void Destroy(SmartSubsampler* c)
	{
	}

	/// <summary>
	/// Fixed answers for the jz facet: encoding 0, maximum length 6, and no-conversion reported as
	/// false.
	/// </summary>
	internal unsafe static int DoEncoding(jz* c)
	{
		return 0;
	}

	internal unsafe static int DoMaxLength(jz* c)
	{
		return 6;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool DoAlwaysNoconv(jz* c)
	{
		return false;
	}

	internal unsafe static int DoLength(jz* c, _Mbstatet* _State, sbyte* _First1, sbyte* _Last1, ulong _Count)
	{
		// Length is worked out by boi over the same range and count.
		return boi(c, _State, _First1, _Last1, _Count);
	}

	/// <summary>
	/// Writes nothing: the output position is set to its start, and 3 is returned. No parameter
	/// other than _Mid2 is touched.
	/// </summary>
	internal unsafe static int DoUnshift(jz* c, _Mbstatet* __unnamed000, sbyte* _First2, sbyte* __unnamed002, sbyte** _Mid2)
	{
		*_Mid2 = _First2;
		return 3;
	}

	/// <summary>
	/// Calls aqc with the stored address only when that address is nonzero.
	/// </summary>
	internal unsafe static void Destroy(ka* c)
	{
		ulong num = *(ulong*)c;
		if (num != 0)
		{
			aqc(num);
		}
	}

	/// <summary>
	/// Three-argument form that forwards with null as the fourth argument.
	/// </summary>
	internal unsafe static void Print(TiXmlAttribute* c, _iobuf* cfile, int depth)
	{
		Print(c, cfile, depth, null);
	}

	/// <summary>
	/// Typed overloads like this one return their own argument, unlike the TiXmlNode overloads,
	/// which return null.
	/// </summary>
	internal unsafe static TiXmlElement* ToElement(TiXmlElement* c)
	{
		return c;
	}

	internal unsafe static TiXmlElement* ToElementConst(TiXmlElement* c)
	{
		return c;
	}

	internal unsafe static TiXmlComment* ToComment(TiXmlComment* c)
	{
		return c;
	}

	internal unsafe static TiXmlComment* ToCommentConst(TiXmlComment* c)
	{
		return c;
	}

	internal unsafe static TiXmlDeclaration* ToDeclaration(TiXmlDeclaration* c)
	{
		return c;
	}

	internal unsafe static TiXmlDeclaration* ToDeclarationConst(TiXmlDeclaration* c)
	{
		return c;
	}

	/// <summary>
	/// Allocates a 192-byte document, constructs it with ConstructTiXmlDocument, and copies this one into it with CopyTo.
	/// If construction throws, the raw block is freed. If allocation gives null, the method returns
	/// null.
	/// </summary>
	internal unsafe static TiXmlNode* Clone(TiXmlDocument* c)
	{
		TiXmlDocument* ptr = (TiXmlDocument*)@new(192uL);
		bool flag = false;
		TiXmlDocument* ptr2;
		try
		{
			if (ptr != null)
			{
				ptr2 = ConstructTiXmlDocument(ptr);
			}
			else
			{
				ptr2 = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, (ulong)192L);
			}
		}
		if (ptr2 == null)
		{
			return null;
		}
		CopyTo(c, ptr2);
		return (TiXmlNode*)ptr2;
	}

	/// <summary>
	/// Same clone pattern for a 200-byte declaration, copied by CopyTo.
	/// </summary>
	internal unsafe static TiXmlNode* Clone(TiXmlDeclaration* c)
	{
		TiXmlDeclaration* ptr = (TiXmlDeclaration*)@new(200uL);
		bool flag = false;
		TiXmlDeclaration* ptr2;
		try
		{
			if (ptr != null)
			{
				ptr2 = ConstructTiXmlDeclaration(ptr);
			}
			else
			{
				ptr2 = null;
			}
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, (ulong)200L);
			}
		}
		if (ptr2 == null)
		{
			return null;
		}
		CopyTo(c, ptr2);
		return (TiXmlNode*)ptr2;
	}

	/// <summary>
	/// True for characters isspace accepts and also for 10 and 13, the ASCII line feed and carriage
	/// return.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsWhiteSpace(sbyte c)
	{
		int num;
		// The byte cast keeps isspace's argument in the 0–255 range. Example: sbyte -1 becomes
		// 255, not a negative int.
		if (isspace((byte)c) == 0 && (int)c != 10 && (int)c != 13)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	/// <summary>
	/// Raises ModuleLoadExceptionHandlerException carrying both the first failure and the one
	/// raised while cleaning up after it.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		// Both ThrowModuleLoadException forms always throw and never return.
		throw new ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to the module uninitializer; RegisterForUnloadEvents uses it to hook
	/// DomainUnload.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		int num;
		// Only a __scrt_native_dllmain_reason value above 1 gives true.
		if (__scrt_native_dllmain_reason > 1u)
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return num != 0;
	}

	/// <summary>
	/// Keeps a boxed int.MaxValue alive and returns 0; cookie is ignored.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCallback(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsInitializationPending()
	{
		int num;
		// Pending when bss() holds while alk is false, or when bst() holds while alq is false and
		// the native startup state is still uninitialized.
		if ((bss() && !alk) || (bst() && !alq && __scrt_current_native_startup_state == __scrt_native_startup_state.__scrt_uninitialized))
		{
			num = 1;
		}
		else
		{
			num = 0;
		}
		return (byte)num != 0;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVtablesInitialized()
	{
		// Reports vtablesInitialized unchanged.
		return vtablesInitialized;
	}

	internal static void ResetDomainInitialized()
	{
		// These Reset methods each clear one flag or progress field to its starting value and
		// touch nothing else.
		domainInitialized = 0;
	}

	internal static void ResetDomainUninitialized()
	{
		domainUninitialized = 0;
	}

	internal static void ResetDefaultDomainEntered()
	{
		defaultDomainEntered = false;
	}

	internal static void ResetPerProcessProgress()
	{
		perProcessProgress = Progress.NotStarted;
	}

	internal static void ResetVtablesProgress()
	{
		vtablesProgress = Progress.NotStarted;
	}

	internal static void ResetPerAppDomainProgress()
	{
		perAppDomainProgress = Progress.NotStarted;
	}

	internal static void ResetNativeProgress()
	{
		nativeProgress = Progress.NotStarted;
	}

	[SecuritySafeCritical]
	internal unsafe static void InitializeDefaultAppDomain(LanguageSupport* c)
	{
		// The message is stored before bsw runs, so a failure inside bsw is reported with this
		// text by InitializeLanguageSupport.
		SetHandleTarget((kj*)c, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		bsw();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void RegisterForUnloadEvents(LanguageSupport* c)
	{
		SetHandleTarget((kj*)c, "The C++ module failed to load during registration for the unload events.\n");
		// DomainUnload is hooked only after the message is set, so a failure while registering
		// reports the unload-event text.
		RegisterModuleUninitializer(DomainUnload);
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		// Runs _app_exit_callback; DomainUnload and Cleanup both call it.
		_app_exit_callback();
	}

	[SecurityCritical]
	internal unsafe static int NativeExitCallback(void* cookie)
	{
		// The exit callback runs first; afterwards alk, aln and alq are cleared, so
		// IsInitializationPending can report true again.
		_exit_callback();
		alk = false;
		// _cexit runs, and the startup state is reset, only when aln was set.
		if (aln)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.__scrt_uninitialized;
			aln = false;
		}
		alq = false;
		// Always returns 0; cookie is not read.
		return 0;
	}

	/// <summary>
	/// PrePrepareMethod and the reliability contract let this handler be prepared ahead of time so
	/// it can run inside a constrained region during unload.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	[SecurityCritical]
	internal static void DomainUnload(object A_0, EventArgs A_1)
	{
		// Interlocked.Exchange returns the old value, so only the first caller sees 0 and
		// continues. Concurrent or repeated unload events skip the body.
		if (domainInitialized != 0 && Interlocked.Exchange(ref domainUninitialized, 1) == 0)
		{
			// The result of the decrement is taken before the exit callback runs. btn runs only
			// when this domain was the last one counted.
			bool num = Interlocked.Decrement(ref domainCount) == 0;
			RunAppExitCallback();
			if ((byte)(num ? 1 : 0) != 0)
			{
				btn();
			}
		}
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void Cleanup(LanguageSupport* c, Exception innerException)
	{
		try
		{
			// Undoes the count added in InitializeLanguageSupport. As in DomainUnload, reaching 0
			// also triggers btn.
			bool num = Interlocked.Decrement(ref domainCount) == 0;
			RunAppExitCallback();
			if (num)
			{
				btn();
			}
		}
		catch (Exception ex)
		{
			// A failure during cleanup is rethrown together with the original load failure, so
			// neither one is lost.
			ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			// Catches non-Exception throws and reports them with a null nested exception.
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[SecurityCritical]
	internal unsafe static LanguageSupport* ConstructLanguageSupport(LanguageSupport* c)
	{
		// Allocates a GCHandle and stores it in the first eight bytes of c, where SetHandleTarget
		// and GetHandleTarget expect to find it.
		AllocateHandle((kj*)c);
		return c;
	}

	[SecurityCritical]
	internal unsafe static void DestroyLanguageSupport(LanguageSupport* c)
	{
		// Frees the handle and zeroes the slot.
		FreeHandle((kj*)c);
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void InitializeLanguageSupport(LanguageSupport* c)
	{
		bool flag = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// Sets the generic failure message first; InitializeModule may overwrite it with a
			// stage-specific one before it fails.
			SetHandleTarget((kj*)c, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			// The increment runs inside a finally in a constrained region, so a thread abort
			// cannot land between the increment and flag = true.
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref domainCount);
				flag = true;
			}
			// Any exception from here on leaves flag true, so the catch blocks undo the domain
			// count before rethrowing.
			InitializeModule(c);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				Cleanup(c, ex);
			}
			// The message is read back from the GCHandle, so the text set by the latest stage
			// becomes the exception message.
			ThrowModuleLoadException(GetHandleTarget((kj*)c), ex);
		}
		catch
		{
			if (flag)
			{
				Cleanup(c, null);
			}
			ThrowModuleLoadException(GetHandleTarget((kj*)c), (Exception)null);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static string GetHandleTarget(kj* c)
	{
		// Rebuilds the GCHandle from the eight bytes stored at c and returns its target as a
		// string. The handle must already be allocated.
		IntPtr intPtr = new IntPtr(*(long*)c);
		GCHandle gCHandle = (GCHandle)intPtr;
		return (string)gCHandle.Target;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static kj* SetHandleTarget(kj* c, string t)
	{
		// Replaces the target of the existing handle in place; no new handle is allocated.
		IntPtr intPtr = new IntPtr(*(long*)c);
		GCHandle gCHandle = (GCHandle)intPtr;
		gCHandle.Target = t;
		return c;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeHandle(kj* c)
	{
		IntPtr intPtr = new IntPtr(*(long*)c);
		GCHandle gCHandle = (GCHandle)intPtr;
		// After Free the slot is set to 0, so it no longer names the released handle.
		gCHandle.Free();
		*(long*)c = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static kj* AllocateHandle(kj* c)
	{
		// The handle starts with a null target and gets a message later through SetHandleTarget.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)c = (long)value.ToPointer();
		return c;
	}

	internal unsafe static void RegisterExitHandler()
	{
		// Registers ReleaseSdkImpl through _atexit_m, so it is called at managed exit.
		_atexit_m((delegate*<void>)(&ReleaseSdkImpl));
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetLockHandle()
	{
		// Returns null when no handle exists; otherwise returns the handle rebuilt from lockHandle
		// and boxed.
		if (lockHandle != null)
		{
			IntPtr intPtr = new IntPtr(lockHandle);
			return (ValueType)GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void SetLockObject(object value)
	{
		// Clears lockHandle first, then AllocateLockHandle stores a handle for the new object.
		lockHandle = null;
		AllocateLockHandle(value);
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsLockCreated()
	{
		int num;
		// The lock counts as created when bue returns an object.
		if (bue() == null)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		return (byte)num != 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AddLockReference()
	{
		// The first reference creates the lock object and resets the count to 0, so the increment
		// below brings it to 1.
		if (!IsLockCreated())
		{
			SetLockObject(new object());
			lockRefCount = 0;
		}
		lockRefCount++;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void RemoveLockReference()
	{
		// When the count reaches 0, buf runs. Each AddLockReference needs a matching call here.
		lockRefCount--;
		if (lockRefCount == 0)
		{
			buf();
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void EnterLock()
	{
		// Enters a Monitor on the lock object from bue. Each EnterLock must be paired with
		// ExitLock on the same thread.
		Monitor.Enter(bue());
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ExitLock()
	{
		Monitor.Exit(bue());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterLock()
	{
		bool result = false;
		// The lock is entered only when it exists; the result tells the caller whether a matching
		// TryExitLock is needed.
		if (IsLockCreated())
		{
			EnterLock();
			result = true;
		}
		return result;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitLock()
	{
		bool result = false;
		if (IsLockCreated())
		{
			ExitLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLock()
	{
		// Adds a reference, creating the lock if needed, then reports whether the lock now exists.
		AddLockReference();
		return IsLockCreated();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockReference()
	{
		RemoveLockReference();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		// The exit list is set up only when the lock exists; otherwise the method returns 0 and
		// the list stays untouched.
		if (InitializeLock() == flag)
		{
			// 256 bytes from the global heap. The pointer is encoded before it is stored, so
			// readers must decode it.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_m = (void**)EncodePointer(intPtr.ToPointer());
			// End equals begin, which makes the list start empty.
			__onexitend_m = __onexitbegin_m;
			// 32 slots, because 256 bytes hold 32 eight-byte pointers.
			__exit_list_size = 32uL;
			result = 1;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_app_domain()
	{
		if (InitializeLock() == true)
		{
			// Same list setup as _initatexit_m, but for the app-domain fields.
			IntPtr intPtr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (void**)EncodePointer(intPtr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		// Returns 1 even when InitializeLock fails and the list was not set up.
		return 1;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		// Takes the module of the ThisModule type, so method tokens are resolved within this
		// module.
		return typeof(ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		// The pointer value itself is treated as a metadata token and truncated to int. The
		// returned pointer is the resolved method's native entry point.
		RuntimeMethodHandle runtimeMethodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr functionPointer = runtimeMethodHandle.GetFunctionPointer();
		return (delegate*<void*>)functionPointer.ToPointer();
	}
}
