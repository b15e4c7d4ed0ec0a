/*
 * Bridges native COM-style objects to managed code from one partial class: it declares the
 * unmanaged entry points it calls, implements ATL-style helpers over raw memory, forwards proxy
 * calls to .NET remoting objects, and keeps module start-up and shutdown state. The descriptors,
 * TM database and user manager proxies all follow one pattern. Connect builds an endpoint URL with
 * MakeUrl, gets a proxy from Activator.GetObject and stores it as the target of a GCHandle kept
 * inside the native object. Each later call reads that handle, converts BSTR arguments with
 * BstrToString, converts results with StringToBstr and turns any exception into an HRESULT;
 * FinalRelease frees the handle. Native structures are reached through fixed byte offsets with
 * 4-byte pointer slots, so every offset must match the native layout exactly. The start-up helpers
 * pair an Interlocked increment with later decrements and call aok when a decrement reaches zero.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using ATL;
using b;


internal partial class Module1
{
	/// <summary>
	/// Set to 1 by OnDomainUnload through Interlocked.Exchange. The exchange only succeeds once
	/// from 0, so the unload work runs at most once until ResetUninitialized puts the field back to
	/// 0.
	/// </summary>
	[FixedAddressValueType] internal static int uninitializedFlag;

	/// <summary>
	/// This field, nativeState, vtablesState and perProcessState are only reset in this code, each
	/// by its own Reset method, to Progress.State.Uninitialized.
	/// </summary>
	[FixedAddressValueType] internal static Progress.State perAppDomainState;

	/// <summary>
	/// Cleared by ResetDefaultDomain; nothing here sets it to true.
	/// </summary>
	[FixedAddressValueType] internal static bool isDefaultDomain;

	[FixedAddressValueType] internal static Progress.State nativeState;

	/// <summary>
	/// OnDomainUnload does nothing while this is 0, so shutdown work only follows a completed
	/// initialization; ResetInitialized sets it back to 0.
	/// </summary>
	[FixedAddressValueType] internal static int initializedFlag;

	[FixedAddressValueType] internal static Progress.State vtablesState;

	[FixedAddressValueType] internal static Progress.State perProcessState;

	/// <summary>
	/// Capacity of the per-domain exit list, in entries. _initatexit_app_domain sets it to 32,
	/// which matches a 128-byte block of 4-byte function pointer slots.
	/// </summary>
	[FixedAddressValueType] internal static uint __exit_list_size_app_domain;

	[FixedAddressValueType] internal static ft moduleGcRoot;

	/// <summary>
	/// Start of the per-domain exit list. _initatexit_app_domain points this field and
	/// __onexitend_app_domain at the same fresh block, so the list starts empty.
	/// </summary>
	[FixedAddressValueType] internal static unsafe delegate*<void>* __onexitbegin_app_domain;

	/// <summary>
	/// Next free slot of the per-domain exit list; it equals __onexitbegin_app_domain while the
	/// list is empty.
	/// </summary>
	[FixedAddressValueType] internal static unsafe delegate*<void>* __onexitend_app_domain;

	/// <summary>
	/// Every DllImport here uses an empty library name and SetLastError, with StdCall for most
	/// Win32 and OLE functions and Cdecl for most C runtime helpers. A mismatched convention
	/// corrupts the stack, so the convention must stay in step with the native export.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CoCreateInstance(_GUID* p0, IUnknown* p1, uint p2, _GUID* p3, void** p4);

	/// <summary>
	/// ModuleUnlock uses this on the lock count at offset 8 of CAtlModule. The decrement is atomic,
	/// so concurrent lock and unlock calls cannot lose updates.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InterlockedDecrement(int* p0);

	/// <summary>
	/// Used by ModuleLock, which passes the incremented count back to its caller unchanged.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InterlockedIncrement(int* p0);

	/// <summary>
	/// FindExtension and FindChar step through ANSI strings with this instead of raw pointer
	/// increments. A double-byte character is therefore skipped whole, and its trail byte is never
	/// mistaken for '.' or '\\'.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* CharNextA(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxDetectRethrow(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* api(uint p0);

	/// <summary>
	/// LeaveLock calls this only while its locked flag is set and then clears the flag, so a second
	/// LeaveLock on the same object does nothing.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int StringFromGUID2(_GUID* p0, char* p1, int p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int lstrlenW(char* p0);

	/// <summary>
	/// ConvertWideToAnsi calls this once with a guessed buffer size. After a failure with last
	/// error 122 it calls again with a null buffer to learn the needed size, and a third time to
	/// convert.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, char* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int _resetstkoflw();

	/// <summary>
	/// malloc and free are paired in the temp buffer, safe-alloca, string-map and array helpers. A
	/// block from here has to be released with free, not with CoTaskMemFree.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* malloc(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int strcpy_s(sbyte* p0, uint p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int strcat_s(sbyte* p0, uint p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegOpenKeyExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, HKEY__** p4);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegQueryInfoKeyA(HKEY__* p0, sbyte* p1, uint* p2, uint* p3, uint* p4, uint* p5, uint* p6, uint* p7, uint* p8, uint* p9, uint* p10, _FILETIME* p11);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegCloseKey(HKEY__* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegDeleteKeyA(HKEY__* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void SysFreeString(char* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint GetModuleFileNameA(HINSTANCE__* p0, sbyte* p1, uint p2);

	/// <summary>
	/// Read by HResultFromLastError, ThrowLastError and ConvertWideToAnsi directly after the call
	/// that failed, before another call can replace the thread's last error.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetLastError();

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int lstrlenA(sbyte* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, char* p4, int p5);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int LoadTypeLib(char* p0, ITypeLib** p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe char* SysAllocString(char* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int UnRegisterTypeLib(_GUID* p0, ushort p1, ushort p2, uint p3, int p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int wcsncpy_s(char* p0, uint p1, char* p2, uint p3);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SysStringLen(char* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegisterTypeLib(ITypeLib* p0, char* p1, char* p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void InitializeCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void RaiseException(uint p0, uint p1, uint p2, uint* p3);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int SetThreadLocale(uint p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern uint GetThreadLocale();

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	/// <summary>
	/// Grows the parallel arrays in StringMapAdd and StringPairMapAdd and the byte array in
	/// SimpleArrayAdd. On a null result those callers return 0 and keep their stored pointer for
	/// that array, since the old block is still valid.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _recalloc(void* p0, uint p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void free(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void apj(void* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void delete(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* GetModuleHandleA(sbyte* p0);

	/// <summary>
	/// CheckedMemcpy, CopyChars and ocscpy_s check this result. ocscpy_s accepts only 0, and the
	/// checked helpers also accept 80.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int memcpy_s(void* p0, uint p1, void* p2, uint p3);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* LoadLibraryExA(sbyte* p0, void* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HRSRC__* FindResourceA(HINSTANCE__* p0, sbyte* p1, sbyte* p2);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* LoadResource(HINSTANCE__* p0, HRSRC__* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SizeofResource(HINSTANCE__* p0, HRSRC__* p1);

	/// <summary>
	/// InitParseBuffer allocates with this, CoTaskMemRecalloc resizes with CoTaskMemRealloc, and
	/// DestroyParseBuffer frees with CoTaskMemFree, so a parse buffer stays in the COM task
	/// allocator for its whole life.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* CoTaskMemAlloc(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _mbsnbcpy_s(byte* p0, uint p1, byte* p2, uint p3);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int lstrcmpiA(sbyte* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* CoTaskMemRealloc(void* p0, uint p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegDeleteValueA(HKEY__* p0, sbyte* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegCreateKeyExA(HKEY__* p0, sbyte* p1, uint p2, sbyte* p3, uint p4, uint p5, _SECURITY_ATTRIBUTES* p6, HKEY__** p7, uint* p8);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern int IsDBCSLeadByte(byte p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int VarUI4FromStr(char* p0, uint p1, uint p2, uint* p3);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegSetValueExA(HKEY__* p0, sbyte* p1, uint p2, uint p3, byte* p4, uint p5);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int RegEnumKeyExA(HKEY__* p0, uint p1, sbyte* p2, uint* p3, uint* p4, sbyte* p5, uint* p6, _FILETIME* p7);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void CoTaskMemFree(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int FreeLibrary(HINSTANCE__* p0);

	/// <summary>
	/// Escaped with @ because new is a C# keyword.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* @new(uint p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int LoadRegTypeLib(_GUID* p0, ushort p1, ushort p2, uint p3, ITypeLib** p4);

	/// <summary>
	/// MakeUrl uses this to test whether the server URL already ends with the site string.
	/// </summary>
	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int wcsncmp(char* p0, char* p1, uint p2);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* calloc(uint p0, uint p1);

	/// <summary>
	/// Declared with PreserveSig and without a DllImport attribute, unlike the imports around it.
	/// </summary>
	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HINSTANCE__* apk(CAtlBaseModule* p0, int p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe HRSRC__* FindResourceExA(HINSTANCE__* p0, sbyte* p1, sbyte* p2, ushort p3);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* LockResource(void* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int StringFromCLSID(_GUID* p0, char** p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SHGetFileInfoA(sbyte* p0, uint p1, _SHFILEINFOA* p2, uint p3, uint p4);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int _wcsicmp(char* p0, char* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetErrorInfo(uint p0, IErrorInfo** p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int VariantChangeType(tagVARIANT* p0, tagVARIANT* p1, ushort p2, ushort p3);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int VariantClear(tagVARIANT* p0);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void VariantInit(tagVARIANT* p0);

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void apl([MarshalAs(UnmanagedType.U1)] bool p0);

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* _getFiberPtrId();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _amsg_exit(int p0);

	[MethodImpl(MethodImplOptions.Unmanaged|MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void __security_init_cookie();

	[DllImport("", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void Sleep(uint p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void apm(string p0, Exception p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void apm(string p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void apn();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void apo(Exception p0, Exception p1);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void app(EventHandler p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void _cexit();

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

	[DllImport("", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	public static extern void terminate();

	/// <summary>
	/// Hands the module object to wn as a bd pointer; the cast only reinterprets the address.
	/// </summary>
	internal static unsafe void DestroyClientModule(CTmAnywhereClientModule* p)
	{
		wn((bd*)p);
	}

	/// <summary>
	/// Reads the lock count at byte offset 8 of CAtlModule without synchronisation, so the value
	/// may already be stale when the caller uses it.
	/// </summary>
	internal static unsafe int ModuleGetLockCount(CAtlModule* p)
	{
		return *(int*)((nint)p + 8);
	}

	internal static unsafe int ModuleUnlock(CAtlModule* p)
	{
		return InterlockedDecrement((int*)((nint)p + 8));
	}

	/// <summary>
	/// Adjusts the same offset-8 count as ModuleUnlock and returns the new value. Example: from 0,
	/// ModuleLock returns 1 and a following ModuleUnlock returns 0.
	/// </summary>
	internal static unsafe int ModuleLock(CAtlModule* p)
	{
		return InterlockedIncrement((int*)((nint)p + 8));
	}

	/// <summary>
	/// Compares the GUIDs as four 32-bit words and returns 1 only when all four match. It reads 16
	/// bytes through each pointer, so neither pointer may be null.
	/// </summary>
	internal static unsafe int InlineIsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		int result;
		if (*(int*)rguid1 == *(int*)rguid2 && *(int*)((nint)rguid1 + 4) == *(int*)((nint)rguid2 + 4) && *(int*)((nint)rguid1 + 8) == *(int*)((nint)rguid2 + 8) && *(int*)((nint)rguid1 + 12) == *(int*)((nint)rguid2 + 12))
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Walks both GUIDs byte by byte as signed bytes and stays in the loop only while the two bytes
	/// are equal. It returns 1 when all 16 pairs match and 0 at the first difference. Example:
	/// GUIDs that differ only in the last byte pass 15 rounds and then leave with 0 before reaching
	/// the num == 1 return.
	/// </summary>
	internal static unsafe int IsEqualGUID(_GUID* rguid1, _GUID* rguid2)
	{
		sbyte a = *(sbyte*)rguid1;
		sbyte b = *(sbyte*)rguid2;
		uint num = 16u;
		_GUID* ptr = rguid2;
		int result;
		if (a >= b)
		{
			// num2 is the distance from rguid2 to rguid1, so num2 + ptr addresses the byte of
			// rguid1 at the same offset that ptr has in rguid2.
			long num2 = (byte*)rguid1 - (byte*)rguid2;
			while (a <= b)
			{
				if (num == 1u)
				{
					result = 1;
					return result;
				}
				num -= 1u;
				ptr = (_GUID*)((byte*)ptr + 1);
				a = *(sbyte*)(num2 + (nint)ptr);
				b = *(sbyte*)ptr;
				if (a < b)
				{
					break;
				}
			}
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Multiplies in 64 bits and accepts the product only if it fits a signed 32-bit int. Adding
	/// 2^31 moves the range [-2^31, 2^31-1] onto [0, 2^32-1], so a single unsigned compare checks
	/// both ends. Example: 65536 * 32768 = 2^31, one past int.MaxValue, so *piResult is left alone
	/// and -2147024809 is returned.
	/// </summary>
	internal static unsafe int MultiplyChecked(int* piResult, int iLeft, int iRight)
	{
		long num = (long)iLeft * (long)iRight;
		int result;
		if ((ulong)(num + 2147483648L) <= 4294967295ul)
		{
			*piResult = (int)num;
			result = 0;
		}
		else
		{
			result = -2147024809;
		}
		return result;
	}

	/// <summary>
	/// Checks the room left below uint.MaxValue instead of adding first, so the test cannot wrap.
	/// Example: tLeft 0xFFFFFFF0 leaves 15, so tRight 32 returns -2147024809 and *ptResult keeps
	/// its old value.
	/// </summary>
	internal static unsafe int AddChecked(uint* ptResult, uint tLeft, uint tRight)
	{
		int result;
		if (uint.MaxValue - tLeft < tRight)
		{
			result = -2147024809;
		}
		else
		{
			*(int*)ptResult = (int)(tLeft + tRight);
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Puts an 8-byte header in front of each block. The header's first word keeps the previous
	/// head from *p, and *p then points at the new block, so all blocks form a list from newest to
	/// oldest. Example: a 100-byte request mallocs 108 bytes and returns the address 8 bytes past
	/// the start. When malloc returns null, null is returned and the list is unchanged.
	/// </summary>
	internal static unsafe void* SafeAllocaAllocate(_ATL_SAFE_ALLOCA_IMPL.bk* p, uint nRequestedSize)
	{
		uint num = 0u;
		// The header is added only after checking that the sum cannot wrap past uint.MaxValue.
		if (uint.MaxValue - nRequestedSize >= 8u)
		{
			num = nRequestedSize + 8u;
		}
		else
		{
			xz(-2147024809);
		}
		_ATL_SAFE_ALLOCA_IMPL.bk.CAtlSafeAllocBufferNode* ptr = (_ATL_SAFE_ALLOCA_IMPL.bk.CAtlSafeAllocBufferNode*)malloc(num);
		void* result;
		if (ptr == null)
		{
			result = null;
		}
		else
		{
			*(int*)ptr = *(int*)p;
			*(int*)p = (int)ptr;
			result = (void*)((nint)ptr + 8);
		}
		return result;
	}

	/// <summary>
	/// The key handle lives in the first int, and 0 means no key is open; DestroyRegKey and
	/// CloseRegKey rely on that.
	/// </summary>
	internal static unsafe CRegKey* InitRegKey(CRegKey* p)
	{
		*(int*)p = 0;
		return p;
	}

	/// <summary>
	/// Closes the key only when one is open, then zeroes the slot, so a second call or a call after
	/// CloseRegKey does nothing. The RegCloseKey result is dropped here, while CloseRegKey returns
	/// it.
	/// </summary>
	internal static unsafe void DestroyRegKey(CRegKey* p)
	{
		uint num = (uint)(*(int*)p);
		if (num != 0u)
		{
			RegCloseKey((HKEY__*)num);
			*(int*)p = 0;
		}
	}

	/// <summary>
	/// Maps strcpy_s results as follows: 0 and 80 return quietly, 12 is first passed to xz as
	/// -2147024882, then 12, 22 and 34 are passed as -2147024809, and any other code as
	/// -2147467259. CheckedStrcat, CheckedMemcpy, CopyChars, CheckedStrcpyAnsi and CheckedMbsnbcpy
	/// use the same mapping.
	/// </summary>
	internal static unsafe void CheckedStrcpy(sbyte* _S1, uint _S1max, sbyte* _S2)
	{
		int error = strcpy_s(_S1, _S1max, _S2);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			xz(-2147024882);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			xz(-2147024809);
		}
		xz(-2147467259);
	}

	internal static unsafe void CheckedStrcat(sbyte* _Dst, uint _SizeInChars, sbyte* _Src)
	{
		int error = strcat_s(_Dst, _SizeInChars, _Src);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			xz(-2147024882);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			xz(-2147024809);
		}
		xz(-2147467259);
	}

	/// <summary>
	/// Behaves like DestroyRegKey but returns RegCloseKey's status, or 0 when no key was open.
	/// </summary>
	internal static unsafe int CloseRegKey(CRegKey* p)
	{
		int result = 0;
		uint num = (uint)(*(int*)p);
		if (num != 0u)
		{
			result = RegCloseKey((HKEY__*)num);
			*(int*)p = 0;
		}
		return result;
	}

	/// <summary>
	/// Frees the BSTR held in the first int but leaves the slot as it is, so the object must not be
	/// used after this call.
	/// </summary>
	internal static unsafe void DestroyComBstr(CComBSTR* p)
	{
		SysFreeString((char*)*(int*)p);
	}

	/// <summary>
	/// Converts the thread's last error the same way HResultFromWin32 converts its argument. Values
	/// that read as 0 or below pass through; positive values keep their low 16 bits and gain
	/// 0x80070000. Example: 5 becomes 0x80070005, which is -2147024891.
	/// </summary>
	internal static int HResultFromLastError()
	{
		uint lastError = GetLastError();
		uint result;
		if ((int)lastError <= 0)
		{
			result = lastError;
		}
		else
		{
			result = (lastError & 65535u) | 2147942400u;
		}
		return (int)result;
	}

	/// <summary>
	/// Returns a pointer to the last '.' (46) after the last '\\' (92), or to the terminating nul
	/// when there is no such dot; only a null input returns null. Example: "C:\\x.y\\lib" forgets
	/// the dot at the final backslash and returns the nul, while "C:\\x.y\\lib.tlb" returns ".tlb".
	/// An empty string returns itself.
	/// </summary>
	internal static unsafe sbyte* FindExtension(sbyte* psz)
	{
		sbyte* result;
		if (psz == null)
		{
			result = null;
		}
		else
		{
			sbyte* ptr = null;
			sbyte b = *psz;
			if (b != 0)
			{
				do
				{
					int num = b;
					if (num != 46)
					{
						if (num == 92)
						{
							ptr = null;
						}
					}
					else
					{
						ptr = psz;
					}
					psz = CharNextA(psz);
					b = *psz;
				}
				while (b != 0);
				if (ptr != null)
				{
					result = ptr;
					return result;
				}
			}
			result = psz;
		}
		return result;
	}

	/// <summary>
	/// Returns how many wide chars come before and include the last '\\', '/' or ':', which is the
	/// length of the directory part. Example: in "C:\\dir\\f.tlb" the last separator is at index 6,
	/// so 7 is returned. A bare "f.tlb" returns 0, as does null.
	/// </summary>
	internal static unsafe uint GetDirLength(char* lpszPathName)
	{
		uint result;
		if (lpszPathName == null)
		{
			result = 0u;
		}
		else
		{
			char* ptr = lpszPathName;
			char* ptr2 = lpszPathName;
			if (*(ushort*)lpszPathName != 0)
			{
				ushort num;
				char* ptr3;
				do
				{
					num = *(ushort*)ptr2;
					if (num != 0)
					{
						// Steps one wide char forward but stays on the terminator, so ptr3 never
						// moves past the end of the string.
						ptr3 = (char*)((byte*)ptr2 + 2);
					}
					else
					{
						ptr3 = ptr2;
					}
					if (num == 92 || num == 47 || num == 58)
					{
						ptr = ptr3;
					}
					ptr2 = ptr3;
				}
				while (*(ushort*)ptr3 != 0);
			}
			result = (uint)(((byte*)ptr - (byte*)lpszPathName) >> 1);
		}
		return result;
	}

	/// <summary>
	/// Returns 0 on success. The filter catches only the exception code -1073741801 raised by
	/// InitializeCriticalSection and reports it as -2147024882; any other exception passes on to
	/// the caller.
	/// </summary>
	internal static unsafe int InitCriticalSection(CComCriticalSection* p)
	{
		int result;
		try
		{
			InitializeCriticalSection((_RTL_CRITICAL_SECTION*)p);
			result = 0;
		}
		catch when (-1073741801 == System.Runtime.InteropServices.Marshal.GetExceptionCode())
		{
			result = -2147024882;
		}
		return result;
	}

	/// <summary>
	/// The lock object keeps a critical-section pointer in its first int and a locked flag byte at
	/// offset 4.
	/// </summary>
	internal static unsafe void LeaveLock(m* p)
	{
		if (*(byte*)((nint)p + 4) != 0)
		{
			LeaveCriticalSection((_RTL_CRITICAL_SECTION*)*(int*)p);
			*(sbyte*)((nint)p + 4) = 0;
		}
	}

	/// <summary>
	/// Returns -2147467263 for every interface id and writes nothing to *ppv. AddRef and Release
	/// below return fixed values, so no reference count governs this object's lifetime.
	/// </summary>
	internal static unsafe int RegObjectQueryInterface(CRegObject* p, _GUID* t, void** ppv)
	{
		return -2147467263;
	}

	internal static unsafe uint RegObjectAddRef(CRegObject* p)
	{
		return 1u;
	}

	internal static unsafe uint RegObjectRelease(CRegObject* p)
	{
		return 0u;
	}

	/// <summary>
	/// Passes the expansion vector at offset 4 to yf and returns its result.
	/// </summary>
	internal static unsafe int RegObjectClearReplacements(CRegObject* p)
	{
		return yf((CExpansionVector*)((nint)p + 4));
	}

	/// <summary>
	/// The map keeps a key array at 0, a value array at 4 and the count at 8. This frees both
	/// arrays, zeroes the pointers and resets the count, leaving a usable empty map. The keys and
	/// values the arrays point to are not freed here.
	/// </summary>
	internal static unsafe void ClearStringMap(bt* p)
	{
		uint num = (uint)(*(int*)p);
		if (num != 0u)
		{
			free((void*)num);
			*(int*)p = 0;
		}
		uint num2 = (uint)(*(int*)((nint)p + 4));
		if (num2 != 0u)
		{
			free((void*)num2);
			*(int*)((nint)p + 4) = 0;
		}
		*(int*)((nint)p + 8) = 0;
	}

	/// <summary>
	/// Copies the whole source string including its terminator, lstrlenW + 1 wide chars, into dest,
	/// whose size is maxSize wide chars. Example: "abc" needs 8 bytes, so maxSize must be at least
	/// 4. It returns true only when memcpy_s returns 0.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool ocscpy_s(char* dest, uint maxSize, char* src)
	{
		int num = lstrlenW(src);
		int num2 = memcpy_s((void*)dest, maxSize * 2, (void*)src, (uint)(num * 2 + 2));
		return (byte)((num2 == 0) ? 1 : 0) != 0;
	}

	/// <summary>
	/// Passes the buffer pointer to apj and zeroes the slot, so a repeated call passes null.
	/// </summary>
	internal static unsafe void FreeParserBuffer(bw* p)
	{
		apj((void*)*(int*)p);
		*(int*)p = 0;
	}

	internal static unsafe void FreeAllocation(bx* p)
	{
		apj((void*)*(int*)p);
		*(int*)p = 0;
	}

	/// <summary>
	/// Wraps memcpy_s with the same result mapping as CheckedStrcpy; _S1max is a byte count.
	/// </summary>
	internal static unsafe void CheckedMemcpy(void* _S1, uint _S1max, void* _S2, uint _N)
	{
		int error = memcpy_s(_S1, _S1max, _S2, _N);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			xz(-2147024882);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			xz(-2147024809);
		}
		xz(-2147467259);
	}

	/// <summary>
	/// Grows the key and value arrays by exactly one 4-byte slot each, fills the new last slot,
	/// then increments the count at offset 8. Example: with 3 entries both arrays are resized to 4
	/// slots and the pair lands at index 3. Returns 1 on success and 0 when either _recalloc fails.
	/// If only the second one fails, the key array is already resized but the count stays the same.
	/// </summary>
	internal static unsafe int StringMapAdd(bt* p, sbyte** key, char** val)
	{
		sbyte** ptr = (sbyte**)_recalloc((void*)*(int*)p, (uint)(*(int*)((nint)p + 8) + 1), 4u);
		int result;
		if (ptr == null)
		{
			result = 0;
		}
		else
		{
			*(int*)p = (int)ptr;
			char** ptr2 = (char**)_recalloc((void*)*(int*)((nint)p + 4), (uint)(*(int*)((nint)p + 8) + 1), 4u);
			if (ptr2 == null)
			{
				result = 0;
			}
			else
			{
				*(int*)((nint)p + 4) = (int)ptr2;
				StringMapSetAt(p, *(int*)((nint)p + 8), key, val);
				*(int*)((nint)p + 8) = *(int*)((nint)p + 8) + 1;
				result = 1;
			}
		}
		return result;
	}

	/// <summary>
	/// Stores the key and value pointers, not copies of the strings, in slot nIndex. ClearStringMap
	/// never frees them, so the strings must stay valid for as long as the map uses them.
	/// </summary>
	internal static unsafe void StringMapSetAt(bt* p, int nIndex, sbyte** key, char** val)
	{
		// The slot address is the array base plus nIndex * 4, because each slot holds a 4-byte
		// pointer.
		bt.bu* ptr = (bt.bu*)(*(int*)p + nIndex * 4);
		bool flag = false;
		try
		{
			if (ptr == null)
			{
				flag = true;
			}
			else
			{
				*(int*)ptr = *(int*)key;
				flag = true;
			}
		}
		finally
		{
			// Both branches set the flag, so the empty OnKeyStoreFailed hook is reached only if
			// the store itself throws.
			if (!flag)
			{
				OnKeyStoreFailed((void*)ptr, (sbyte**)(*(int*)p + nIndex * 4));
			}
		}
		bt.bv* ptr2 = (bt.bv*)(*(int*)((nint)p + 4) + nIndex * 4);
		bool flag2 = false;
		try
		{
			if (ptr2 == null)
			{
				flag2 = true;
			}
			else
			{
				*(int*)ptr2 = *(int*)val;
				flag2 = true;
			}
		}
		finally
		{
			if (!flag2)
			{
				OnValueStoreFailed((void*)ptr2, (char**)(*(int*)((nint)p + 4) + nIndex * 4));
			}
		}
	}

	/// <summary>
	/// Empty hooks for a store that threw partway through; copying a pointer leaves nothing to
	/// undo.
	/// </summary>
	internal static unsafe void OnKeyStoreFailed(void* p, sbyte** t)
	{
	}

	internal static unsafe void OnValueStoreFailed(void* p, char** t)
	{
	}

	/// <summary>
	/// The buffer pointer lives in the first int, followed by inline storage at offset 4; 0 means
	/// nothing has been handed out yet.
	/// </summary>
	internal static unsafe bz* InitTempBuffer1024(bz* p)
	{
		*(int*)p = 0;
		return p;
	}

	/// <summary>
	/// Frees only a heap block, since a pointer equal to the inline storage at offset 4 has nothing
	/// to free. After Init alone the pointer is 0, so free receives null.
	/// </summary>
	internal static unsafe void DestroyTempBuffer1024(bz* p)
	{
		if (!(*(int*)p == (nint)p + 4))
		{
			FreeTempBuffer1024(p);
		}
	}

	internal static unsafe void FreeTempBuffer1024(bz* p)
	{
		free((void*)*(int*)p);
	}

	/// <summary>
	/// Requests of up to 1024 bytes use the inline storage at offset 4, and larger ones are
	/// malloc'ed. Example: 1024 returns p + 4, while 1025 goes through AllocateTempBufferHeap1024.
	/// The pointer is also kept in the first int so Destroy can tell the two cases apart.
	/// </summary>
	internal static unsafe sbyte* AllocateTempBuffer1024(bz* p, uint nElements)
	{
		uint num = 0u;
		ulong num2 = nElements;
		if (num2 <= 4294967295ul)
		{
			num = (uint)num2;
		}
		else
		{
			xz(-2147024809);
		}
		if (num > 1024u)
		{
			AllocateTempBufferHeap1024(p, num);
		}
		else
		{
			*(int*)p = (int)((byte*)p + 4);
		}
		return (sbyte*)*(int*)p;
	}

	/// <summary>
	/// When malloc returns null, passes -2147024882 to xz before the pointer is stored.
	/// </summary>
	internal static unsafe void AllocateTempBufferHeap1024(bz* p, uint nBytes)
	{
		sbyte* ptr = (sbyte*)malloc(nBytes);
		if (ptr == null)
		{
			xz(-2147024882);
		}
		*(int*)p = (int)ptr;
	}

	/// <summary>
	/// The buffer keeps a position at 0, a capacity at 4 and a task-allocator block at 8. The
	/// block's first byte is set to nul so the text starts empty. Capacities below 100 become 1000,
	/// so a request for 50 allocates 1000 bytes. A failed allocation leaves 0 in the block slot.
	/// </summary>
	internal static unsafe CRegParser.CParseBuffer* InitParseBuffer(CRegParser.CParseBuffer* p, int nInitial)
	{
		if (nInitial < 100)
		{
			nInitial = 1000;
		}
		*(int*)p = 0;
		*(int*)((nint)p + 4) = nInitial;
		void* ptr;
		ulong num = (uint)nInitial;
		if (num <= 4294967295ul)
		{
			ptr = CoTaskMemAlloc((uint)num);
		}
		else
		{
			ptr = null;
		}
		*(int*)((nint)p + 8) = (int)ptr;
		if (ptr != null)
		{
			*(sbyte*)ptr = 0;
		}
		return p;
	}

	/// <summary>
	/// Releases the block with CoTaskMemFree, which also accepts a 0 block.
	/// </summary>
	internal static unsafe void DestroyParseBuffer(CRegParser.CParseBuffer* p)
	{
		CoTaskMemFree((void*)*(int*)((nint)p + 8));
	}

	/// <summary>
	/// Returns the first occurrence of ch, stepping with CharNextA so double-byte characters are
	/// skipped whole. It returns null when ch is absent, the string is empty or lpsz is null, so a
	/// search for nul also returns null rather than the terminator.
	/// </summary>
	internal static unsafe sbyte* FindChar(sbyte* lpsz, sbyte ch)
	{
		sbyte* ptr = null;
		if (lpsz == null)
		{
			lpsz = null;
		}
		else
		{
			sbyte b = *lpsz;
			if (b != 0)
			{
				do
				{
					if (b == ch)
					{
						ptr = lpsz;
						break;
					}
					lpsz = CharNextA(lpsz);
					b = *lpsz;
				}
				while (b != 0);
			}
		}
		return ptr;
	}

	/// <summary>
	/// Uses the same mapping as CheckedStrcpy but returns the code, which is 0 or 80 on success.
	/// </summary>
	internal static unsafe int CheckedMbsnbcpy(sbyte* _Dest, uint _SizeInChars, sbyte* _Source, uint _Count)
	{
		int num = _mbsnbcpy_s((byte*)_Dest, _SizeInChars, (byte*)_Source, _Count);
		if (num == 0 || num == 80)
		{
			return num;
		}
		if (num == 12)
		{
			xz(-2147024882);
		}
		if (num == 12 || num == 22 || num == 34)
		{
			xz(-2147024809);
			return num;
		}
		xz(-2147467259);
		return 0;
	}

	/// <summary>
	/// Computes the size in 64 bits so nCount * nSize cannot wrap, and returns null without
	/// touching pvMemory for sizes above uint.MaxValue. Example: 65536 * 65536 = 2^32 is refused.
	/// Otherwise the block is resized with CoTaskMemRealloc and that call's result is returned.
	/// </summary>
	internal static unsafe void* CoTaskMemRecalloc(void* pvMemory, uint nCount, uint nSize)
	{
		ulong num = (ulong)nCount * (ulong)nSize;
		uint nBytes;
		if (num <= 4294967295ul)
		{
			nBytes = (uint)num;
		}
		else
		{
			return null;
		}
		return CoTaskMemRealloc(pvMemory, nBytes);
	}

	/// <summary>
	/// Writes the string together with its terminator, so "abc" is stored as 4 bytes. The key
	/// handle comes from the CRegKey's first int, and RegSetValueExA's status is returned
	/// unchanged. A null pszValue is first passed to xz.
	/// </summary>
	internal static unsafe int SetRegStringValue(CRegKey* p, sbyte* pszValueName, sbyte* pszValue, uint dwType)
	{
		if (pszValue == null)
		{
			xz(-2147467259);
		}
		return RegSetValueExA((HKEY__*)*(int*)p, pszValueName, 0u, dwType, (byte*)pszValue, (uint)(lstrlenA(pszValue) + 1));
	}

	internal static unsafe void DestroyTempBuffer256(cd* p)
	{
		if (!(*(int*)p == (nint)p + 4))
		{
			FreeTempBuffer256(p);
		}
	}

	internal static unsafe void FreeTempBuffer256(cd* p)
	{
		free((void*)*(int*)p);
	}

	/// <summary>
	/// Uses the same scheme as AllocateTempBuffer1024, but with 256 bytes of inline storage at
	/// offset 4.
	/// </summary>
	internal static unsafe sbyte* AllocateTempBuffer256(cd* p, uint nElements)
	{
		uint num = 0u;
		ulong num2 = nElements;
		if (num2 <= 4294967295ul)
		{
			num = (uint)num2;
		}
		else
		{
			xz(-2147024809);
		}
		if (num > 256u)
		{
			AllocateTempBufferHeap256(p, num);
		}
		else
		{
			*(int*)p = (int)((byte*)p + 4);
		}
		return (sbyte*)*(int*)p;
	}

	internal static unsafe void AllocateTempBufferHeap256(cd* p, uint nBytes)
	{
		sbyte* ptr = (sbyte*)malloc(nBytes);
		if (ptr == null)
		{
			xz(-2147024882);
		}
		*(int*)p = (int)ptr;
	}

	/// <summary>
	/// Measures a run of nul-terminated strings ended by an empty string and stores it with value
	/// type 7. Each step adds length + 1, and the empty string adds 1 and stops the loop. Example:
	/// "a\0bc\0\0" adds 2, 3 and 1, for 6 bytes. The input must end with that empty string, or the
	/// walk runs past the data.
	/// </summary>
	internal static unsafe int SetRegMultiStringValue(CRegKey* p, sbyte* pszValueName, sbyte* pszValue)
	{
		if (pszValue == null)
		{
			xz(-2147467259);
		}
		uint num = 0u;
		sbyte* ptr = pszValue;
		uint num2;
		do
		{
			num2 = (uint)(lstrlenA(ptr) + 1);
			ptr += num2;
			num += num2;
		}
		while (num2 != 1u);
		return RegSetValueExA((HKEY__*)*(int*)p, pszValueName, 0u, 7u, (byte*)pszValue, num);
	}

	/// <summary>
	/// The byte buffer has the same layout as the 256-byte temp buffer: a pointer at 0 and inline
	/// storage at offset 4.
	/// </summary>
	internal static unsafe void DestroyByteBuffer256(ce* p)
	{
		if (!(*(int*)p == (nint)p + 4))
		{
			FreeByteBuffer256(p);
		}
	}

	internal static unsafe void FreeByteBuffer256(ce* p)
	{
		free((void*)*(int*)p);
	}

	internal static unsafe byte* AllocateByteBuffer256(ce* p, uint nElements)
	{
		uint num = 0u;
		ulong num2 = nElements;
		if (num2 <= 4294967295ul)
		{
			num = (uint)num2;
		}
		else
		{
			xz(-2147024809);
		}
		if (num > 256u)
		{
			AllocateByteBufferHeap256(p, num);
		}
		else
		{
			*(int*)p = (int)((byte*)p + 4);
		}
		return (byte*)*(int*)p;
	}

	internal static unsafe void AllocateByteBufferHeap256(ce* p, uint nBytes)
	{
		byte* ptr = (byte*)malloc(nBytes);
		if (ptr == null)
		{
			xz(-2147024882);
		}
		*(int*)p = (int)ptr;
	}

	/// <summary>
	/// Converts one hex digit. '0'-'9' give 0-9; 'A'-'F' (17-22 past '0') give 10-15 through ch -
	/// 55; 'a'-'f' (49-54 past '0') give 10-15 through ch - 87. Example: 'C' (67) gives 12. Any
	/// other character gives 0, the same as '0', so callers cannot spot bad input from the result.
	/// </summary>
	internal static byte HexCharToByte(sbyte ch)
	{
		int num = ch - 48;
		if (num >= 0 && num <= 9)
		{
			return (byte)num;
		}
		if (num >= 17 && num <= 22)
		{
			return (byte)(ch - 55);
		}
		if (num >= 49 && num <= 54)
		{
			return (byte)(ch - 87);
		}
		return 0;
	}

	/// <summary>
	/// Values that read as 0 or negative pass through unchanged, including values already in
	/// HRESULT form. Positive codes keep their low 16 bits and gain 0x80070000; for example, 2
	/// becomes 0x80070002.
	/// </summary>
	internal static int HResultFromWin32(uint nError)
	{
		uint num;
		if ((int)nError <= 0)
		{
			num = nError;
		}
		else
		{
			num = (nError & 65535u) | 2147942400u;
		}
		return (int)num;
	}

	/// <summary>
	/// Returns the pointer last stored by AllocateTempBuffer1024, which is 0 before the first
	/// allocation.
	/// </summary>
	internal static unsafe sbyte* GetTempBuffer1024(bz* p)
	{
		return (sbyte*)*(int*)p;
	}

	/// <summary>
	/// Returns agx's result unchanged.
	/// </summary>
	internal static unsafe int DescriptorsFinalConstruct(CDescriptorsAccessorProxy* p)
	{
		return agx();
	}

	/// <summary>
	/// Builds the endpoint URL from the server address and pa, gets an IDescriptorsAccessor proxy
	/// from Activator.GetObject and stores it through SetDescriptorsAccessor. GetObject does not
	/// contact the server, so an unreachable URL usually only shows up on the first forwarded call.
	/// Any exception becomes the returned HRESULT, including the one from MakeUrl when
	/// TmAnywhereServerUrl is null.
	/// </summary>
	internal static unsafe int DescriptorsConnect(CDescriptorsAccessorProxy* p, char* TmAnywhereServerUrl)
	{
		int result;
		try
		{
			string uri = MakeUrl(TmAnywhereServerUrl, pa);
			SetDescriptorsAccessor((cw*)((nint)p + 12), (Drarovex.TmAnywhere.Interface.IDescriptorsAccessor)System.Activator.GetObject(typeof(Drarovex.TmAnywhere.Interface.IDescriptorsAccessor), uri));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Forwards to GetTMs and writes *TMs only after the call returns, so on failure the caller's
	/// pointer keeps its old value. The new BSTR belongs to the caller.
	/// </summary>
	internal static unsafe int DescriptorsGetTMs(CDescriptorsAccessorProxy* p, char* Server, char** TMs)
	{
		int result;
		try
		{
			string tMs;
			GetDescriptorsAccessor((cw*)((nint)p + 16)).GetTMs(BstrToString(Server), out tMs);
			*TMs = StringToBstr(tMs);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Same pattern as DescriptorsGetTMs: *Connection receives a new caller-owned BSTR only when
	/// Login succeeds.
	/// </summary>
	internal static unsafe int DescriptorsLogin(CDescriptorsAccessorProxy* p, char* Login, char** Connection)
	{
		int result;
		try
		{
			string value;
			GetDescriptorsAccessor((cw*)((nint)p + 16)).Login(BstrToString(Login), out value);
			*Connection = StringToBstr(value);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Calls that return nothing only forward the converted arguments; success is reported as 0 and
	/// any exception as its HRESULT.
	/// </summary>
	internal static unsafe int DescriptorsLogout(CDescriptorsAccessorProxy* p, char* Connection)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).Logout(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsTouch(CDescriptorsAccessorProxy* p, char* Connection)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).Touch(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Stores the uint result through an int cast, which keeps the bit pattern unchanged.
	/// </summary>
	internal static unsafe int DescriptorsGetStatus(CDescriptorsAccessorProxy* p, char* Connection, uint* pVal)
	{
		int result;
		try
		{
			*(int*)pVal = (int)GetDescriptorsAccessor((cw*)((nint)p + 16)).get_Status(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsSetStatus(CDescriptorsAccessorProxy* p, char* Connection, uint pVal)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).set_Status(BstrToString(Connection), pVal);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsGetContainers(CDescriptorsAccessorProxy* p, char* Connection, char** Containers)
	{
		int result;
		try
		{
			string value;
			GetDescriptorsAccessor((cw*)((nint)p + 16)).GetContainers(BstrToString(Connection), out value);
			*Containers = StringToBstr(value);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Only -1 counts as true; 0, 1 and every other value are passed as false. The other flag
	/// parameters below are mapped the same way.
	/// </summary>
	internal static unsafe int DescriptorsAddContainer(CDescriptorsAccessorProxy* p, char* Container, short CreateObjects)
	{
		int result;
		try
		{
			int createObjects = -1 == CreateObjects ? 1 : 0;
			GetDescriptorsAccessor((cw*)((nint)p + 16)).AddContainer(BstrToString(Container), createObjects != 0);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsRemoveContainer(CDescriptorsAccessorProxy* p, char* Container, short DeleteObjects)
	{
		int result;
		try
		{
			int deleteObjects = -1 == DeleteObjects ? 1 : 0;
			GetDescriptorsAccessor((cw*)((nint)p + 16)).RemoveContainer(BstrToString(Container), deleteObjects != 0);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// *TM is never read. The service receives null through the ref parameter, and whatever it sets
	/// there is returned as a new BSTR.
	/// </summary>
	internal static unsafe int DescriptorsAddTM(CDescriptorsAccessorProxy* p, char* NiceName, char** TM, uint Locale, char* TargetLocales, uint Timeout, int MaxConnectionCount, short CreateObjects)
	{
		int result;
		string text = null;
		try
		{
			int createObjects = -1 == CreateObjects ? 1 : 0;
			GetDescriptorsAccessor((cw*)((nint)p + 16)).AddTM(BstrToString(NiceName), ref text, Locale, BstrToString(TargetLocales), Timeout, MaxConnectionCount, createObjects != 0);
			*TM = StringToBstr(text);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsRemoveTM(CDescriptorsAccessorProxy* p, char* NiceName, char* TM, short DeleteObjects)
	{
		int result;
		try
		{
			int deleteObjects = -1 == DeleteObjects ? 1 : 0;
			GetDescriptorsAccessor((cw*)((nint)p + 16)).RemoveTM(BstrToString(NiceName), BstrToString(TM), deleteObjects != 0);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// ActiveOnly follows the same -1-only rule before the call; *Connections is written only on
	/// success.
	/// </summary>
	internal static unsafe int DescriptorsGetConnections(CDescriptorsAccessorProxy* p, char* Server, char** Connections, short ActiveOnly)
	{
		int result;
		try
		{
			int activeOnly = -1 == ActiveOnly ? 1 : 0;
			string text;
			GetDescriptorsAccessor((cw*)((nint)p + 16)).GetConnections(BstrToString(Server), out text, activeOnly != 0);
			*Connections = StringToBstr(text);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsRemoveConnections(CDescriptorsAccessorProxy* p, char* Connection)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).RemoveConnections(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Getters that return a string wrap it straight into a new BSTR; a null result from the
	/// service is passed to StringToBstr as is.
	/// </summary>
	internal static unsafe int DescriptorsGetStatusComment(CDescriptorsAccessorProxy* p, char* Connection, char** pVal)
	{
		int result;
		try
		{
			*pVal = StringToBstr(GetDescriptorsAccessor((cw*)((nint)p + 16)).get_StatusComment(BstrToString(Connection)));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsSetStatusComment(CDescriptorsAccessorProxy* p, char* Connection, char* pVal)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).set_StatusComment(BstrToString(Connection), BstrToString(pVal));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsGetTimeout(CDescriptorsAccessorProxy* p, char* Connection, uint* pVal)
	{
		int result;
		try
		{
			*(int*)pVal = (int)GetDescriptorsAccessor((cw*)((nint)p + 16)).get_Timeout(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsSetTimeout(CDescriptorsAccessorProxy* p, char* Connection, uint pVal)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).set_Timeout(BstrToString(Connection), pVal);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsGetMaxConnectionCount(CDescriptorsAccessorProxy* p, char* Connection, int* pVal)
	{
		int result;
		try
		{
			*pVal = GetDescriptorsAccessor((cw*)((nint)p + 16)).get_MaxConnectionCount(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsSetMaxConnectionCount(CDescriptorsAccessorProxy* p, char* Connection, int pVal)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).set_MaxConnectionCount(BstrToString(Connection), pVal);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsGetNiceName(CDescriptorsAccessorProxy* p, char* Connection, char** pVal)
	{
		int result;
		try
		{
			*pVal = StringToBstr(GetDescriptorsAccessor((cw*)((nint)p + 16)).get_NiceName(BstrToString(Connection)));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsSetNiceName(CDescriptorsAccessorProxy* p, char* Connection, char* pVal)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).set_NiceName(BstrToString(Connection), BstrToString(pVal));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsGetDbServers(CDescriptorsAccessorProxy* p, char* Connection, char** DbServers)
	{
		int result;
		try
		{
			string value;
			GetDescriptorsAccessor((cw*)((nint)p + 16)).GetDbServers(BstrToString(Connection), out value);
			*DbServers = StringToBstr(value);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsAddDbServer(CDescriptorsAccessorProxy* p, char* DbServer)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).AddDbServer(BstrToString(DbServer));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsRemoveDbServer(CDescriptorsAccessorProxy* p, char* DbServer)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).RemoveDbServer(BstrToString(DbServer));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsGetMiddlewareDescription(CDescriptorsAccessorProxy* p, char* Connection, char** pVal)
	{
		int result;
		try
		{
			*pVal = StringToBstr(GetDescriptorsAccessor((cw*)((nint)p + 16)).get_MiddlewareDescription(BstrToString(Connection)));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsSetMiddlewareDescription(CDescriptorsAccessorProxy* p, char* Connection, char* pVal)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).set_MiddlewareDescription(BstrToString(Connection), BstrToString(pVal));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsGetContainerDescription(CDescriptorsAccessorProxy* p, char* Connection, char** pVal)
	{
		int result;
		try
		{
			*pVal = StringToBstr(GetDescriptorsAccessor((cw*)((nint)p + 16)).get_ContainerDescription(BstrToString(Connection)));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsSetContainerDescription(CDescriptorsAccessorProxy* p, char* Connection, char* pVal)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).set_ContainerDescription(BstrToString(Connection), BstrToString(pVal));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsGetConnectionArchiveLifetime(CDescriptorsAccessorProxy* p, char* Connection, uint* pVal)
	{
		int result;
		try
		{
			*(int*)pVal = (int)GetDescriptorsAccessor((cw*)((nint)p + 16)).get_ConnectionArchiveLifetime(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsSetConnectionArchiveLifetime(CDescriptorsAccessorProxy* p, char* Connection, uint pVal)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).set_ConnectionArchiveLifetime(BstrToString(Connection), pVal);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsGetDatabases(CDescriptorsAccessorProxy* p, char* Connection, char** Databases)
	{
		int result;
		try
		{
			string value;
			GetDescriptorsAccessor((cw*)((nint)p + 16)).GetDatabases(BstrToString(Connection), out value);
			*Databases = StringToBstr(value);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Turns the bool into the -1 / 0 form the incoming flags use: true keeps -1, and false becomes
	/// ~(-1) = 0.
	/// </summary>
	internal static unsafe int DescriptorsTouchServer(CDescriptorsAccessorProxy* p, char* Connection, short* pAvailable)
	{
		int result;
		try
		{
			short value;
			bool num = GetDescriptorsAccessor((cw*)((nint)p + 16)).TouchServer(BstrToString(Connection));
			int num2 = -1;
			if (!num)
			{
				num2 = ~num2;
			}
			value = (short)num2;
			*pAvailable = value;
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsGetCount(CDescriptorsAccessorProxy* p, char* Connection, uint* pVal)
	{
		int result;
		try
		{
			*(int*)pVal = (int)GetDescriptorsAccessor((cw*)((nint)p + 16)).GetCount(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int DescriptorsCloseIdleConnections(CDescriptorsAccessorProxy* p, char* Connection)
	{
		int result;
		try
		{
			GetDescriptorsAccessor((cw*)((nint)p + 16)).CloseIdleConnections(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Reports one type info. A null pctinfo returns -2147467261 instead of being written through.
	/// </summary>
	internal static unsafe int DescriptorsGetTypeInfoCount(cu* p, uint* pctinfo)
	{
		int result;
		if (pctinfo == null)
		{
			result = -2147467261;
		}
		else
		{
			*(int*)pctinfo = 1;
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Returns null, so the object has no description string.
	/// </summary>
	internal static unsafe sbyte* DescriptorsObjectDescription()
	{
		return null;
	}

	/// <summary>
	/// The slot must already hold an allocated GCHandle. Only its Target is replaced, so no new
	/// handle is created and the proxy stays reachable for as long as that handle lives.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe cw* SetDescriptorsAccessor(cw* p, Drarovex.TmAnywhere.Interface.IDescriptorsAccessor t)
	{
		System.IntPtr intPtr = new System.IntPtr(*(int*)p);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Target = t;
		return p;
	}

	/// <summary>
	/// Casts the handle's target back to the interface. When the slot holds 0, converting it to a
	/// GCHandle throws, and the proxy methods report that exception as an HRESULT.
	/// </summary>
	internal static unsafe Drarovex.TmAnywhere.Interface.IDescriptorsAccessor GetDescriptorsAccessor(cw* p)
	{
		System.IntPtr intPtr = new System.IntPtr(*(int*)p);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		return (Drarovex.TmAnywhere.Interface.IDescriptorsAccessor)gchandle.Target;
	}

	/// <summary>
	/// Calls acr when pv is null and acs otherwise, passing riid and ppv through unchanged.
	/// </summary>
	internal static unsafe int DescriptorsCreateInstance(void* pv, _GUID* riid, void** ppv)
	{
		int result;
		if (pv == null)
		{
			result = acr(null, riid, ppv);
		}
		else
		{
			result = acs(pv, riid, ppv);
		}
		return result;
	}

	/// <summary>
	/// Increments the count at offset 12 and returns the new value; for example, 1 becomes 2.
	/// </summary>
	internal static unsafe uint DescriptorsObjectAddRef(cz* p)
	{
		*(int*)((nint)p + 12) = *(int*)((nint)p + 12) + 1;
		return (uint)(*(int*)((nint)p + 12));
	}

	/// <summary>
	/// Does the same for the count kept at offset 4.
	/// </summary>
	internal static unsafe uint DescriptorsClassAddRef(da* p)
	{
		*(int*)((nint)p + 4) = *(int*)((nint)p + 4) + 1;
		return (uint)(*(int*)((nint)p + 4));
	}

	/// <summary>
	/// Frees the handle at offset 16 and zeroes the slot, so later accessor calls on this object
	/// fail and are reported as HRESULTs. It must run only once, because converting the zeroed slot
	/// back to a handle throws.
	/// </summary>
	internal static unsafe void DescriptorsFinalRelease(CDescriptorsAccessorProxy* p)
	{
		cw* ptr = (cw*)((nint)p + 16);
		nint intPtr = new System.IntPtr(*(int*)ptr);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Free();
		*(int*)ptr = 0;
	}

	internal static unsafe void DescriptorsObjectFinalRelease(db* p)
	{
		cw* ptr = (cw*)((nint)p + 16);
		nint intPtr = new System.IntPtr(*(int*)ptr);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Free();
		*(int*)ptr = 0;
	}

	/// <summary>
	/// Compares rguid1 word by word against one fixed GUID value (0, 0, 192, 1174405120) and
	/// returns 1 only on a full match.
	/// </summary>
	internal static unsafe int IsEqualIUnknown(_GUID* rguid1)
	{
		int result;
		if (*(int*)rguid1 == 0 && *(int*)((nint)rguid1 + 4) == 0 && *(int*)((nint)rguid1 + 8) == 192 && *(int*)((nint)rguid1 + 12) == 1174405120)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// The critical section sits at offset 4, with an initialized flag byte 24 bytes after its
	/// start. The flag is cleared before DeleteCriticalSection, so a repeated call skips the
	/// delete.
	/// </summary>
	internal static unsafe void DestroyAutoCriticalSection(cy* p)
	{
		CComAutoDeleteCriticalSection* ptr = (CComAutoDeleteCriticalSection*)((nint)p + 4);
		CComAutoDeleteCriticalSection* ptr2 = (CComAutoDeleteCriticalSection*)((nint)ptr + 24);
		if (*(byte*)ptr2 != 0)
		{
			*(sbyte*)ptr2 = 0;
			DeleteCriticalSection((_RTL_CRITICAL_SECTION*)ptr);
		}
	}

	/// <summary>
	/// Frees the BSTR name held in the entry's first int.
	/// </summary>
	internal static unsafe void DestroyStringDispId(CComTypeInfoHolder.stringdispid* p)
	{
		SysFreeString((char*)*(int*)p);
	}

	/// <summary>
	/// Allocates a new BSTR that the receiver must release with SysFreeString.
	/// </summary>
	internal static unsafe char* StringToBstr(string str)
	{
		System.IntPtr bstr = System.Runtime.InteropServices.Marshal.StringToBSTR(str);
		return (char*)bstr.ToPointer();
	}

	/// <summary>
	/// A null BSTR becomes a null string rather than an empty one.
	/// </summary>
	internal static unsafe string BstrToString(char* bstr)
	{
		string result;
		if (bstr == null)
		{
			result = null;
		}
		else
		{
			nint s = new System.IntPtr(bstr);
			result = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(s);
		}
		return result;
	}

	internal static unsafe string MakeUrl(char* ServerUrl, char* Site)
	{
		string text;
		if (ServerUrl == null)
		{
			text = null;
		}
		else
		{
			nint s = new System.IntPtr(ServerUrl);
			text = System.Runtime.InteropServices.Marshal.PtrToStringBSTR(s);
		}
		char* ptr;
		// Counts Site's wide chars up to its terminator.
		if (*(short*)Site == 0)
		{
			ptr = Site;
		}
		else
		{
			ptr = Site;
			do
			{
				ptr += 1;
			}
			while (*(short*)ptr != 0);
		}
		uint num = (uint)(((byte*)ptr - (byte*)Site) >> 1);
		uint num2 = (uint)text.Length;
		// The offset comes from the BSTR's length, so wcsncmp looks at the last num characters of
		// the URL. A URL shorter than Site is always extended.
		if (num2 < num || 0 != wcsncmp(ServerUrl + (num2 - num), Site, num))
		{
			text = string.Concat(text, new string(Site));
		}
		return text;
	}

	/// <summary>
	/// Clears the vector like ClearStringMap does: it frees the arrays at 0 and 4, zeroes both
	/// pointers and resets the count at 8.
	/// </summary>
	internal static unsafe void ClearExpansionVector(CVMExpansionVector* p)
	{
		uint num = (uint)(*(int*)p);
		if (num != 0u)
		{
			free((void*)num);
			*(int*)p = 0;
		}
		CVMExpansionVector* ptr = (CVMExpansionVector*)((nint)p + 4);
		uint num2 = (uint)(*(int*)ptr);
		if (num2 != 0u)
		{
			free((void*)num2);
			*(int*)ptr = 0;
		}
		*(int*)((nint)p + 8) = 0;
	}

	/// <summary>
	/// Returns 1 and changes no count; RegistryVmRelease does the same.
	/// </summary>
	internal static unsafe uint RegistryVmAddRef(CRegistryVirtualMachine* p)
	{
		return 1u;
	}

	internal static unsafe uint RegistryVmRelease(CRegistryVirtualMachine* p)
	{
		return 1u;
	}

	/// <summary>
	/// Converts psz to the given code page into a buffer whose pointer is at 0, with 128 bytes of
	/// inline storage at offset 4. The first attempt reserves 4 bytes per wide char, terminator
	/// included, so "abc" needs 16 bytes and fits inline. A null psz only stores 0.
	/// </summary>
	internal static unsafe void ConvertWideToAnsi(dz* p, char* psz, uint nConvertCodePage)
	{
		if (psz == null)
		{
			*(int*)p = 0;
		}
		else
		{
			int lpWideCharString = lstrlenW(psz) + 1;
			int nLength = lpWideCharString << 2;
			AllocateConversionBuffer((sbyte**)p, nLength, (sbyte*)((nint)p + 4), 128);
			if (0 == WideCharToMultiByte(nConvertCodePage, 0u, psz, lpWideCharString, (sbyte*)*(int*)p, nLength, null, null))
			{
				bool converted = false;
				// Only last error 122 gets a retry. The next call passes a null buffer to get the
				// exact byte count, the buffer is resized to that count and the conversion is
				// repeated. Any other failure, or a failed retry, goes to ThrowLastError.
				if (GetLastError() == 122u)
				{
					nLength = WideCharToMultiByte(nConvertCodePage, 0u, psz, lpWideCharString, null, 0, null, null);
					AllocateConversionBuffer((sbyte**)p, nLength, (sbyte*)((nint)p + 4), 128);
					converted = 0 != WideCharToMultiByte(nConvertCodePage, 0u, psz, lpWideCharString, (sbyte*)*(int*)p, nLength, null, null);
				}
				if (!converted)
				{
					ThrowLastError();
				}
			}
		}
	}

	/// <summary>
	/// Handles four cases from the current pointer. A heap block is grown with _recalloc when
	/// nLength is larger than the inline size, or freed and swapped for the inline buffer when it
	/// fits. When the pointer is already the inline buffer, a larger request gets a fresh calloc
	/// block and a smaller one keeps the inline buffer. Example: inline with 200 bytes calloc's
	/// 200; a heap block with a 100-byte request is freed and the 128 inline bytes are used.
	/// </summary>
	internal static unsafe void AllocateConversionBuffer(sbyte** ppBuff, int nLength, sbyte* pszFixedBuffer, int nFixedBufferLength)
	{
		// Each bad argument is passed to xz as -2147024809 before the pointer is read.
		if (ppBuff == null)
		{
			xz(-2147024809);
		}
		if (nLength < 0)
		{
			xz(-2147024809);
		}
		if (pszFixedBuffer == null)
		{
			xz(-2147024809);
		}
		sbyte* pbyte = (sbyte*)*(int*)ppBuff;
		if ((int)pbyte != (nint)pszFixedBuffer)
		{
			if (nLength > nFixedBufferLength)
			{
				sbyte* ptr = (sbyte*)_recalloc(pbyte, (uint)nLength, 1u);
				if (ptr == null)
				{
					xz(-2147024882);
				}
				*(int*)ppBuff = (int)ptr;
			}
			else
			{
				free(pbyte);
				*(int*)ppBuff = (int)pszFixedBuffer;
			}
		}
		else if (nLength > nFixedBufferLength)
		{
			*(int*)ppBuff = (int)calloc((uint)nLength, 1u);
		}
		else
		{
			*(int*)ppBuff = (int)pszFixedBuffer;
		}
		// A null pointer after any of the four cases goes to xz as -2147024882.
		if (*(int*)ppBuff == 0)
		{
			xz(-2147024882);
		}
	}

	/// <summary>
	/// Converts the last error the same way as HResultFromLastError, then passes the result to xz.
	/// </summary>
	internal static void ThrowLastError()
	{
		uint lastError = GetLastError();
		uint num;
		if ((int)lastError <= 0)
		{
			num = lastError;
		}
		else
		{
			num = (lastError & 65535u) | 2147942400u;
		}
		xz((int)num);
	}

	/// <summary>
	/// Frees only when the pointer is not the inline buffer at offset 4.
	/// </summary>
	internal static unsafe void DestroyConversionBuffer(dz* p)
	{
		sbyte* ptr = (sbyte*)*(int*)p;
		if ((nint)ptr != (nint)p + 4)
		{
			free((void*)ptr);
		}
	}

	/// <summary>
	/// Each entry is 8 bytes, with the value at 0 and a flag byte at 4, so iLoc 3 reads offset 24.
	/// The value is copied to *dwValueOrIndex, and the result is 1 only when the flag byte is 1.
	/// </summary>
	internal static unsafe int GetRgsDword(CRegistryVirtualMachine* p, RGSDWORD* rgDWORDS, uint iLoc, uint* dwValueOrIndex)
	{
		RGSDWORD* ptr = (RGSDWORD*)((byte*)rgDWORDS + iLoc * 8u);
		*(int*)dwValueOrIndex = *(int*)ptr;
		return (*(byte*)((nint)ptr + 4) == 1) ? 1 : 0;
	}

	/// <summary>
	/// The buffer pointer is at 0, and its header sits 16 bytes before the buffer. The header's int
	/// at 4 raises nLength to at least that value. When the int at 12 is above 1 the call goes to
	/// afm; otherwise the buffer grows only when the int at 8 is below nLength.
	/// </summary>
	internal static unsafe void PrepareStringWrite(ec* p, int nLength)
	{
		CStringData* ptr = (CStringData*)(*(int*)p - 16);
		int num2 = *(int*)((nint)ptr + 4);
		if (num2 > nLength)
		{
			nLength = num2;
		}
		if ((byte)((*(int*)((nint)ptr + 12) > 1) ? 1 : 0) != 0)
		{
			afm(p, nLength);
		}
		else
		{
			int num3 = *(int*)((nint)ptr + 8);
			if (num3 < nLength)
			{
				// A size above 1024 grows by 1024 and a smaller one doubles, and the result is
				// never less than nLength. Example: 600 with 700 needed gives 1200; 2000 with 2100
				// needed gives 3024; 10 with 100 needed doubles to 20 and is then raised to 100.
				int num_2 = num3;
				if (num_2 > 1024)
				{
					num_2 += 1024;
				}
				else
				{
					num_2 *= 2;
				}
				if (num_2 < nLength)
				{
					num_2 = nLength;
				}
				afo(p, num_2);
			}
		}
	}

	internal static void ThrowOutOfMemory()
	{
		xz(-2147024882);
	}

	/// <summary>
	/// An nSrcLength of -1 means measure up to the terminator and copy the terminator too. Both
	/// lengths are in wide chars and are doubled into byte counts for memcpy_s, which refuses a
	/// source that does not fit. Example: "ab" with -1 copies 3 chars, or 6 bytes.
	/// </summary>
	internal static unsafe void CopyChars(char* pszDest, int nDestLength, char* pszSrc, int nSrcLength)
	{
		if (nSrcLength == -1)
		{
			char* ptr = pszSrc;
			if (*(short*)pszSrc != 0)
			{
				do
				{
					ptr += 1;
				}
				while (*(short*)ptr != 0);
			}
			nSrcLength = (int)((((byte*)ptr - (byte*)pszSrc) >> 1) + 1);
		}
		int error = memcpy_s((void*)pszDest, (uint)(nDestLength * 2), (void*)pszSrc, (uint)(nSrcLength * 2));
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			xz(-2147024882);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			xz(-2147024809);
		}
		xz(-2147467259);
	}

	internal static unsafe char* GetStringBuffer(ec* p)
	{
		return (char*)*(int*)p;
	}

	/// <summary>
	/// The array keeps its data pointer at 0, its count at 4 and its capacity at 8; all three are
	/// zero when empty.
	/// </summary>
	internal static unsafe ed* InitSimpleArray(ed* p)
	{
		*(int*)p = 0;
		*(int*)((nint)p + 4) = 0;
		*(int*)((nint)p + 8) = 0;
		return p;
	}

	/// <summary>
	/// Frees the data and resets count and capacity, leaving a usable empty array.
	/// </summary>
	internal static unsafe void ClearSimpleArray(ed* p)
	{
		uint num = (uint)(*(int*)p);
		if (num != 0u)
		{
			free((void*)num);
			*(int*)p = 0;
		}
		*(int*)((nint)p + 4) = 0;
		*(int*)((nint)p + 8) = 0;
	}

	internal static unsafe ee* InitByteBuffer1024(ee* p)
	{
		*(int*)p = 0;
		return p;
	}

	internal static unsafe void DestroyByteBuffer1024(ee* p)
	{
		if (!(*(int*)p == (nint)p + 4))
		{
			FreeByteBuffer1024(p);
		}
	}

	internal static unsafe void FreeByteBuffer1024(ee* p)
	{
		free((void*)*(int*)p);
	}

	/// <summary>
	/// Each entry is 12 bytes: a data pointer at 0, a length at 4 and a flag byte at 8, so iLoc 2
	/// reads offset 24. Pointer and length are copied out, and the result is 1 only when the flag
	/// byte is 1.
	/// </summary>
	internal static unsafe int GetRgsBinary(CRegistryVirtualMachine* p, RGSBinary* rgBinary, uint iLoc, byte** ppValue, uint* pdwLen)
	{
		RGSBinary* ptr = (RGSBinary*)((byte*)rgBinary + iLoc * 12u);
		*(int*)ppValue = *(int*)ptr;
		*(int*)pdwLen = *(int*)((nint)ptr + 4);
		return (*(byte*)((nint)ptr + 8) == 1) ? 1 : 0;
	}

	/// <summary>
	/// Uses the same inline-or-heap scheme as AllocateTempBuffer1024, returning a byte pointer.
	/// </summary>
	internal static unsafe byte* AllocateByteBuffer1024(ee* p, uint nElements)
	{
		uint num = 0u;
		ulong num2 = nElements;
		if (num2 <= 4294967295ul)
		{
			num = (uint)num2;
		}
		else
		{
			xz(-2147024809);
		}
		if (num > 1024u)
		{
			AllocateByteBufferHeap1024(p, num);
		}
		else
		{
			*(int*)p = (int)((byte*)p + 4);
		}
		return (byte*)*(int*)p;
	}

	internal static unsafe void AllocateByteBufferHeap1024(ee* p, uint nBytes)
	{
		byte* ptr = (byte*)malloc(nBytes);
		if (ptr == null)
		{
			xz(-2147024882);
		}
		*(int*)p = (int)ptr;
	}

	internal static unsafe byte* GetByteBuffer1024(ee* p)
	{
		return (byte*)*(int*)p;
	}

	/// <summary>
	/// Uses exactly the same digit mapping as HexCharToByte and never uses the machine pointer.
	/// </summary>
	internal static unsafe byte VmHexCharToByte(CRegistryVirtualMachine* p, sbyte ch)
	{
		int num = ch - 48;
		if (num >= 0 && num <= 9)
		{
			return (byte)num;
		}
		if (num >= 17 && num <= 22)
		{
			return (byte)(ch - 55);
		}
		if (num >= 49 && num <= 54)
		{
			return (byte)(ch - 87);
		}
		return 0;
	}

	/// <summary>
	/// Appends one byte. When count equals capacity, the capacity doubles, starting at 1 for an
	/// empty array: 0, 1, 2, 4, 8. A doubled size that goes negative, or a failed _recalloc,
	/// returns 0 with count and data unchanged. Otherwise *t is stored at index count, the count is
	/// incremented and 1 is returned.
	/// </summary>
	internal static unsafe int SimpleArrayAdd(ed* p, sbyte* t)
	{
		ed* ptr = (ed*)((nint)p + 8);
		ed* ptr2 = (ed*)((nint)p + 4);
		int num = *(int*)ptr2;
		int num2 = *(int*)ptr;
		if (num == num2)
		{
			int num3;
			if (num2 == 0)
			{
				num3 = 1;
			}
			else
			{
				num3 = num << 1;
				// num << 1 becomes negative once the count reaches 2^30, which stops growth there.
				if (num3 < 0 || (uint)num3 > 2147483647u)
				{
					return 0;
				}
			}
			sbyte* ptr3 = (sbyte*)_recalloc((void*)*(int*)p, (uint)num3, 1u);
			if (ptr3 == null)
			{
				return 0;
			}
			*(int*)ptr = num3;
			*(int*)p = (int)ptr3;
		}
		int num4 = *(int*)ptr2 * 1;
		sbyte* ptr4 = (sbyte*)(*(int*)p + num4);
		bool flag = false;
		try
		{
			if (ptr4 == null)
			{
				flag = true;
			}
			else
			{
				*(sbyte*)ptr4 = *t;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				OnArrayStoreFailed((void*)ptr4, (sbyte*)(*(int*)p + num4));
			}
		}
		*(int*)ptr2 = *(int*)ptr2 + 1;
		return 1;
	}

	internal static unsafe void OnArrayStoreFailed(void* p, sbyte* t)
	{
	}

	/// <summary>
	/// Stores nBytes raw bytes with value type 3 and returns RegSetValueExA's status unchanged.
	/// </summary>
	internal static unsafe int SetRegBinaryValue(CRegKey* p, sbyte* pszValueName, void* pValue, uint nBytes)
	{
		return RegSetValueExA((HKEY__*)*(int*)p, pszValueName, 0u, 3u, (byte*)pValue, nBytes);
	}

	internal static unsafe void CheckedStrcpyAnsi(sbyte* _Dst, uint _SizeInChars, sbyte* _Src)
	{
		int error = strcpy_s(_Dst, _SizeInChars, _Src);
		if (error == 0 || error == 80)
		{
			return;
		}
		if (error == 12)
		{
			xz(-2147024882);
		}
		if (error == 12 || error == 22 || error == 34)
		{
			xz(-2147024809);
		}
		xz(-2147467259);
	}

	/// <summary>
	/// Works like StringMapAdd, but the value array holds ANSI string pointers; growth, failure
	/// results and the count at offset 8 behave the same.
	/// </summary>
	internal static unsafe int StringPairMapAdd(cs* p, sbyte** key, sbyte** val)
	{
		sbyte** ptr = (sbyte**)_recalloc((void*)*(int*)p, (uint)(*(int*)((nint)p + 8) + 1), 4u);
		int result;
		if (ptr == null)
		{
			result = 0;
		}
		else
		{
			*(int*)p = (int)ptr;
			sbyte** ptr2 = (sbyte**)_recalloc((void*)*(int*)((nint)p + 4), (uint)(*(int*)((nint)p + 8) + 1), 4u);
			if (ptr2 == null)
			{
				result = 0;
			}
			else
			{
				*(int*)((nint)p + 4) = (int)ptr2;
				StringPairMapSetAt(p, *(int*)((nint)p + 8), key, val);
				*(int*)((nint)p + 8) = *(int*)((nint)p + 8) + 1;
				result = 1;
			}
		}
		return result;
	}

	/// <summary>
	/// Stores the two pointers in slot nIndex of the two arrays. As in StringMapSetAt, the empty
	/// hook runs only if a store throws.
	/// </summary>
	internal static unsafe void StringPairMapSetAt(cs* p, int nIndex, sbyte** key, sbyte** val)
	{
		cs.ct* ptr = (cs.ct*)(*(int*)p + nIndex * 4);
		bool flag = false;
		try
		{
			if (ptr == null)
			{
				flag = true;
			}
			else
			{
				*(int*)ptr = *(int*)key;
				flag = true;
			}
		}
		finally
		{
			if (!flag)
			{
				OnPairStoreFailed((void*)ptr, (sbyte**)(*(int*)p + nIndex * 4));
			}
		}
		cs.ct* ptr2 = (cs.ct*)(*(int*)((nint)p + 4) + nIndex * 4);
		bool flag2 = false;
		try
		{
			if (ptr2 == null)
			{
				flag2 = true;
			}
			else
			{
				*(int*)ptr2 = *(int*)val;
				flag2 = true;
			}
		}
		finally
		{
			if (!flag2)
			{
				OnPairStoreFailed((void*)ptr2, (sbyte**)(*(int*)((nint)p + 4) + nIndex * 4));
			}
		}
	}

	internal static unsafe void OnPairStoreFailed(void* p, sbyte** t)
	{
	}

	/// <summary>
	/// Starts the variant empty through VariantInit. ClearComVariant later releases its contents
	/// through VariantClear.
	/// </summary>
	internal static unsafe CComVariant* InitComVariant(CComVariant* p)
	{
		VariantInit((tagVARIANT*)p);
		return p;
	}

	internal static unsafe void ClearComVariant(CComVariant* p)
	{
		VariantClear((tagVARIANT*)p);
	}

	/// <summary>
	/// Returns null, so the object has no category entries.
	/// </summary>
	internal static unsafe _ATL_CATMAP_ENTRY* GetCategoryMap()
	{
		return null;
	}

	/// <summary>
	/// Passes the address of aha to _atexit_m.
	/// </summary>
	internal static unsafe void RegisterModuleExit()
	{
		_atexit_m((delegate* < void >)(&aha));
	}

	/// <summary>
	/// The native record holds a byte count at 0 and a data pointer at 4. When both are nonzero,
	/// that many bytes are copied into a new array; otherwise Data is set to null, so an empty
	/// record and a missing one look the same. Example: a count of 5 copies 5 bytes.
	/// </summary>
	internal static unsafe void NativeToDotNet(Drarovex.TmAnywhere.Interface.TMDBRecordData Net, tagTMDBRecordData* Native)
	{
		uint num = (uint)(*(int*)Native);
		if (num != 0u && *(int*)((nint)Native + 4) != 0)
		{
			Net.Data = new byte[(int)num];
			nint intPtr = new System.IntPtr(*(int*)((nint)Native + 4));
			System.Runtime.InteropServices.Marshal.Copy(intPtr, Net.Data, 0, *(int*)Native);
		}
		else
		{
			Net.Data = null;
		}
	}

	/// <summary>
	/// Copies count 32-bit values into an int array, then BlockCopy moves the raw bytes into the
	/// uint array, keeping every bit pattern; for example, -1 becomes 4294967295. A zero count or
	/// pointer sets Features to null.
	/// </summary>
	internal static unsafe void NativeToDotNet(ref Drarovex.TmAnywhere.Interface.TMDBFeatureVector Net, tagTMDBFeatureVector* Native)
	{
		uint num = (uint)(*(int*)Native);
		if (num != 0u && *(int*)((nint)Native + 4) != 0)
		{
			Net.Features = new uint[(int)num];
			nint intPtr = new System.IntPtr(*(int*)((nint)Native + 4));
			int[] features = new int[(int)num];
			System.Runtime.InteropServices.Marshal.Copy(intPtr, features, 0, *(int*)Native);
			System.Buffer.BlockCopy(features, 0, Net.Features, 0, features.Length * 4);
		}
		else
		{
			Net.Features = null;
		}
	}

	internal static unsafe int TmDbFinalConstruct(CTmDbIndexProxy* p)
	{
		return agx();
	}

	/// <summary>
	/// Connects like DescriptorsConnect, but passes sb to MakeUrl and asks for an ITMDBInterface
	/// proxy.
	/// </summary>
	internal static unsafe int TmDbConnect(CTmDbIndexProxy* p, char* TmAnywhereServerUrl)
	{
		int result;
		try
		{
			string uri = MakeUrl(TmAnywhereServerUrl, sb);
			SetTmDbInterface((eu*)((nint)p + 12), (Drarovex.TmAnywhere.Interface.ITMDBInterface)System.Activator.GetObject(typeof(Drarovex.TmAnywhere.Interface.ITMDBInterface), uri));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Passes a fresh TMDBRecordData by ref, so the service may fill it or replace it.
	/// DotNetToNative then copies whichever object came back into *pResource, only after
	/// GetResource returns.
	/// </summary>
	internal static unsafe int TmDbGetResource(CTmDbIndexProxy* p, char* Connection, uint Reference, tagTMDBRecordData* pResource)
	{
		Drarovex.TmAnywhere.Interface.TMDBRecordData tmdbrecordData = null;
		int result;
		try
		{
			tmdbrecordData = new Drarovex.TmAnywhere.Interface.TMDBRecordData();
			GetTmDbInterface((eu*)((nint)p + 16)).GetResource(BstrToString(Connection), Reference, ref tmdbrecordData);
			DotNetToNative(pResource, tmdbrecordData);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int TmDbCreate(CTmDbIndexProxy* p, char* Connection, uint Locale, uint RecordHeaderSize, uint BlockSize, uint MaxResourceCount, uint Columns)
	{
		int result;
		try
		{
			GetTmDbInterface((eu*)((nint)p + 16)).Create(BstrToString(Connection), Locale, RecordHeaderSize, BlockSize, MaxResourceCount, Columns);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int TmDbDelete(CTmDbIndexProxy* p, char* Connection)
	{
		int result;
		try
		{
			GetTmDbInterface((eu*)((nint)p + 16)).Delete(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int TmDbGetRecord(CTmDbIndexProxy* p, char* Connection, uint Reference, tagTMDBRecordData* pRecord)
	{
		Drarovex.TmAnywhere.Interface.TMDBRecordData tmdbrecordData = null;
		int result;
		try
		{
			tmdbrecordData = new Drarovex.TmAnywhere.Interface.TMDBRecordData();
			GetTmDbInterface((eu*)((nint)p + 16)).GetRecord(BstrToString(Connection), Reference, ref tmdbrecordData);
			DotNetToNative(pRecord, tmdbrecordData);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int TmDbDeleteResource(CTmDbIndexProxy* p, char* Connection, uint Reference)
	{
		int result;
		try
		{
			GetTmDbInterface((eu*)((nint)p + 16)).DeleteResource(BstrToString(Connection), Reference);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Reads one named parameter; the uint result is stored through an int cast that keeps its
	/// bits.
	/// </summary>
	internal static unsafe int TmDbGetParameter(CTmDbIndexProxy* p, char* Connection, char* Name, uint* pVal)
	{
		int result;
		try
		{
			*(int*)pVal = (int)GetTmDbInterface((eu*)((nint)p + 16)).get_Parameter(BstrToString(Connection), BstrToString(Name));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int TmDbSetParameter(CTmDbIndexProxy* p, char* Connection, char* Name, uint pVal)
	{
		int result;
		try
		{
			GetTmDbInterface((eu*)((nint)p + 16)).set_Parameter(BstrToString(Connection), BstrToString(Name), pVal);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int TmDbGetWordCount(CTmDbIndexProxy* p, char* Connection, uint* pCount)
	{
		int result;
		try
		{
			*(int*)pCount = (int)GetTmDbInterface((eu*)((nint)p + 16)).GetWordCount(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int TmDbBeginReorg(CTmDbIndexProxy* p, char* Connection)
	{
		int result;
		try
		{
			GetTmDbInterface((eu*)((nint)p + 16)).BeginReorg(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int TmDbEndReorg(CTmDbIndexProxy* p, char* Connection)
	{
		int result;
		try
		{
			GetTmDbInterface((eu*)((nint)p + 16)).EndReorg(BstrToString(Connection));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Forward follows the -1-only rule. Whatever hits object the service returns through the ref
	/// argument is copied to *pRecords.
	/// </summary>
	internal static unsafe int TmDbBulkGetRecords(CTmDbIndexProxy* p, char* Connection, uint StartReference, uint NumberOfRecords, short Forward, tagTMDBSearchHits* pRecords)
	{
		Drarovex.TmAnywhere.Interface.TMDBSearchHits tmdbsearchHits = null;
		int result;
		try
		{
			tmdbsearchHits = new Drarovex.TmAnywhere.Interface.TMDBSearchHits();
			int forward2 = -1 == Forward ? 1 : 0;
			GetTmDbInterface((eu*)((nint)p + 16)).BulkGetRecords(BstrToString(Connection), StartReference, NumberOfRecords, forward2 != 0, ref tmdbsearchHits);
			DotNetToNative(pRecords, tmdbsearchHits);
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe sbyte* TmDbObjectDescription()
	{
		return null;
	}

	/// <summary>
	/// Like SetDescriptorsAccessor, this only replaces the target of a handle that is already
	/// allocated in the slot.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe eu* SetTmDbInterface(eu* p, Drarovex.TmAnywhere.Interface.ITMDBInterface t)
	{
		System.IntPtr intPtr = new System.IntPtr(*(int*)p);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Target = t;
		return p;
	}

	internal static unsafe Drarovex.TmAnywhere.Interface.ITMDBInterface GetTmDbInterface(eu* p)
	{
		System.IntPtr intPtr = new System.IntPtr(*(int*)p);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		return (Drarovex.TmAnywhere.Interface.ITMDBInterface)gchandle.Target;
	}

	internal static unsafe int TmDbCreateInstance(void* pv, _GUID* riid, void** ppv)
	{
		int result;
		if (pv == null)
		{
			result = aiw(null, riid, ppv);
		}
		else
		{
			result = aix(pv, riid, ppv);
		}
		return result;
	}

	internal static unsafe uint TmDbObjectAddRef(ev* p)
	{
		*(int*)((nint)p + 12) = *(int*)((nint)p + 12) + 1;
		return (uint)(*(int*)((nint)p + 12));
	}

	internal static unsafe uint TmDbClassAddRef(ew* p)
	{
		*(int*)((nint)p + 4) = *(int*)((nint)p + 4) + 1;
		return (uint)(*(int*)((nint)p + 4));
	}

	/// <summary>
	/// Frees the handle at offset 16 and zeroes the slot, so later GetTmDbInterface calls on this
	/// object throw and are reported as HRESULTs.
	/// </summary>
	internal static unsafe void TmDbFinalRelease(CTmDbIndexProxy* p)
	{
		eu* ptr = (eu*)((nint)p + 16);
		nint intPtr = new System.IntPtr(*(int*)ptr);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Free();
		*(int*)ptr = 0;
	}

	internal static unsafe void TmDbObjectFinalRelease(ex* p)
	{
		eu* ptr = (eu*)((nint)p + 16);
		nint intPtr = new System.IntPtr(*(int*)ptr);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Free();
		*(int*)ptr = 0;
	}

	/// <summary>
	/// Returns -2147467263 without touching any output. The same holds for every UserManager method
	/// down to UserManagerHasRole; only Connect, GetPassport and SetUser reach the remote object.
	/// </summary>
	internal static unsafe int UserManagerLoginToServer(CUserManagerProxy* p, char* cookie, char* Server, char* database, char* userName, char* Password, char* databaseType)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerGetCurrentLogin(CUserManagerProxy* p, char* cookie, char** Server, char** database, char** userName, char** Password, char** databaseType)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerLogout(CUserManagerProxy* p, char* cookie)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerIsLoggedIn(CUserManagerProxy* p, char* cookie, int* pRetVal)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerGetOptionsString(CUserManagerProxy* p, char* cookie, char** pRetVal)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerDeleteRole(CUserManagerProxy* p, char* cookie, char* ID)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerSetRole(CUserManagerProxy* p, char* cookie, char* ID, char* Name, char* Description)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerDeleteUser(CUserManagerProxy* p, char* cookie, char* ID)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerSetUserEntry(CUserManagerProxy* p, char* cookie, char* ID, char* Name, char* Description)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerDeleteGroup(CUserManagerProxy* p, char* cookie, char* ID)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerSetGroup(CUserManagerProxy* p, char* cookie, char* ID, char* Name, char* Description)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerDeleteApplication(CUserManagerProxy* p, char* cookie, char* ID)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerSetApplication(CUserManagerProxy* p, char* cookie, char* ID, char* Name, char* Description)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerDeleteResource(CUserManagerProxy* p, char* cookie, char* ID)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerSetResource(CUserManagerProxy* p, char* cookie, char* ID, char* Name, char* Description)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerDeleteRight(CUserManagerProxy* p, char* cookie, char* ID)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerAddRoleToRight(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerRemoveRoleFromRight(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerAddGroupToRight(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerRemoveGroupFromRight(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerAddUserToRight(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId, char* userId, short windows)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerSetUserRightInheritance(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId, char* userId, short windows, short Inherit)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerAddGroupRight(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId, char* groupId, short windows)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerSetGroupRightInheritance(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId, char* groupId, short windows, short Inherit)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerCancelUserRightReference(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerCancelUserRightInheritance(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerCancelGroupRightReference(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerCancelGroupRightInheritance(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerHasUserRight(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId, char* userId, short windows)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerHasInheritedUserRight(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId, char* userId, short windows)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerHasGroupRight(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId, char* groupId, short windows)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerHasInheritedGroupRight(CUserManagerProxy* p, char* cookie, char* roleId, char* rightId, char* groupId, short windows)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerRegisterApplicationResource(CUserManagerProxy* p, char* cookie, char* applicationId, char* resourceId)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerUnregisterApplicationResource(CUserManagerProxy* p, char* cookie, char* applicationId, char* resourceId)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerStopServer(CUserManagerProxy* p, char* cookie)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerSetUserData(CUserManagerProxy* p, char* cookie, char* userName, char* personalData)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerRemoveUserData(CUserManagerProxy* p, char* cookie, char* userName)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerHasRole(CUserManagerProxy* p, char* applicationId, char* resourceId, char* userId, short* pRetVal)
	{
		return -2147467263;
	}

	internal static unsafe int UserManagerFinalConstruct(CUserManagerProxy* p)
	{
		return agx();
	}

	/// <summary>
	/// Connects like DescriptorsConnect, but passes um to MakeUrl and asks for an IUserManager
	/// proxy.
	/// </summary>
	internal static unsafe int UserManagerConnect(CUserManagerProxy* p, char* TmAnywhereServerUrl)
	{
		int result;
		try
		{
			string uri = MakeUrl(TmAnywhereServerUrl, um);
			SetUserManager((fg*)((nint)p + 12), (Drarovex.Interop.AmTypes.IUserManager)System.Activator.GetObject(typeof(Drarovex.Interop.AmTypes.IUserManager), uri));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Converts the five BSTR arguments, with null becoming null, and returns the passport as a new
	/// caller-owned BSTR in *pRetVal.
	/// </summary>
	internal static unsafe int UserManagerGetPassport(CUserManagerProxy* p, char* applicationId, char* resourceId, char* roleId, char* User, char* Password, char** pRetVal)
	{
		int result;
		try
		{
			*pRetVal = StringToBstr(GetUserManager((fg*)((nint)p + 16)).GetPassport(BstrToString(applicationId), BstrToString(resourceId), BstrToString(roleId), BstrToString(User), BstrToString(Password)));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	/// <summary>
	/// Forwards four converted strings and reports success as 0 and any exception as its HRESULT.
	/// </summary>
	internal static unsafe int UserManagerSetUser(CUserManagerProxy* p, char* cookie, char* userName, char* Password, char* Description)
	{
		int result;
		try
		{
			GetUserManager((fg*)((nint)p + 16)).SetUser(BstrToString(cookie), BstrToString(userName), BstrToString(Password), BstrToString(Description));
		}
		catch (Exception ex)
		{
			result = System.Runtime.InteropServices.Marshal.GetHRForException(ex);
			return result;
		}
		result = 0;
		return result;
	}

	internal static unsafe int UserManagerGetTypeInfoCount(fe* p, uint* pctinfo)
	{
		int result;
		if (pctinfo == null)
		{
			result = -2147467261;
		}
		else
		{
			*(int*)pctinfo = 1;
			result = 0;
		}
		return result;
	}

	internal static unsafe sbyte* UserManagerObjectDescription()
	{
		return null;
	}

	[DebuggerStepThrough]
	internal static unsafe fg* SetUserManager(fg* p, Drarovex.Interop.AmTypes.IUserManager t)
	{
		System.IntPtr intPtr = new System.IntPtr(*(int*)p);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Target = t;
		return p;
	}

	internal static unsafe Drarovex.Interop.AmTypes.IUserManager GetUserManager(fg* p)
	{
		System.IntPtr intPtr = new System.IntPtr(*(int*)p);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		return (Drarovex.Interop.AmTypes.IUserManager)gchandle.Target;
	}

	internal static unsafe int UserManagerCreateInstance(void* pv, _GUID* riid, void** ppv)
	{
		int result;
		if (pv == null)
		{
			result = amh(null, riid, ppv);
		}
		else
		{
			result = ami(pv, riid, ppv);
		}
		return result;
	}

	internal static unsafe uint UserManagerObjectAddRef(fh* p)
	{
		*(int*)((nint)p + 12) = *(int*)((nint)p + 12) + 1;
		return (uint)(*(int*)((nint)p + 12));
	}

	internal static unsafe uint UserManagerClassAddRef(fi* p)
	{
		*(int*)((nint)p + 4) = *(int*)((nint)p + 4) + 1;
		return (uint)(*(int*)((nint)p + 4));
	}

	internal static unsafe void UserManagerFinalRelease(CUserManagerProxy* p)
	{
		fg* ptr = (fg*)((nint)p + 16);
		nint intPtr = new System.IntPtr(*(int*)ptr);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Free();
		*(int*)ptr = 0;
	}

	internal static unsafe void UserManagerObjectFinalRelease(fj* p)
	{
		fg* ptr = (fg*)((nint)p + 16);
		nint intPtr = new System.IntPtr(*(int*)ptr);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Free();
		*(int*)ptr = 0;
	}

	/// <summary>
	/// Treats uint.MaxValue as an unset reason. It returns true when the dllmain reason is unset or
	/// the vcclrit reason is set; otherwise it returns true only when the dllmain reason is neither
	/// 0 nor 1. Example: a dllmain reason of 1 with the vcclrit reason unset gives false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool CanLoadInCurrentContext()
	{
		int num;
		if (__native_dllmain_reason == uint.MaxValue)
		{
			num = 0;
		}
		else
		{
			num = 1;
		}
		if ((byte)num == 0)
		{
			return true;
		}
		int num2;
		if (__native_vcclrit_reason == uint.MaxValue)
		{
			num2 = 0;
		}
		else
		{
			num2 = 1;
		}
		if ((byte)num2 != 0)
		{
			return true;
		}
		int result;
		if ((byte)((__native_dllmain_reason == 1u) ? 1 : 0) == 0 && (byte)((__native_dllmain_reason == 0u) ? 1 : 0) == 0)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Keeps a boxed int.MaxValue alive and returns 0; the cookie is not used.
	/// </summary>
	internal static unsafe int KeepAliveCallback(void* cookie)
	{
		System.GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// &amp;&amp; binds tighter than ||, so the start-up state test belongs only to the anr()
	/// branch. The result is true when anq() holds and vn is false, or when anr() holds, vp is
	/// false and the native start-up state is __uninitialized.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool NeedsNativeInitialization()
	{
		int result;
		if (anq() && !vn || anr() && !vp && __native_startup_state == __enative_startup_state.__uninitialized)
		{
			result = 1;
		}
		else
		{
			result = 0;
		}
		return (byte)result != 0;
	}

	/// <summary>
	/// Each Reset method restores a single field to its starting value and leaves the others alone.
	/// </summary>
	internal static void ResetInitialized()
	{
		initializedFlag = 0;
	}

	internal static void ResetUninitialized()
	{
		uninitializedFlag = 0;
	}

	internal static void ResetDefaultDomain()
	{
		isDefaultDomain = false;
	}

	internal static void ResetVtablesState()
	{
		vtablesState = Progress.State.Uninitialized;
	}

	internal static void ResetNativeState()
	{
		nativeState = Progress.State.Uninitialized;
	}

	internal static void ResetPerProcessState()
	{
		perProcessState = Progress.State.Uninitialized;
	}

	internal static void ResetPerAppDomainState()
	{
		perAppDomainState = Progress.State.Uninitialized;
	}

	/// <summary>
	/// Stores this failure message in the GC root before calling ant(). GcRootGet returns the last
	/// message stored, so a failure reported from the root after this point carries this text.
	/// </summary>
	internal static unsafe void InitializeDefaultDomain(LanguageSupport* p)
	{
		GcRootSet((fp*)p, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		ant();
	}

	/// <summary>
	/// Stores its own failure message, then passes OnDomainUnload to app as an EventHandler.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe void RegisterDomainUnload(LanguageSupport* p)
	{
		GcRootSet((fp*)p, "The C++ module failed to load during registration for the unload events.\n");
		app(new System.EventHandler(OnDomainUnload));
	}

	internal static void InvokeAppExitCallback()
	{
		_app_exit_callback();
	}

	/// <summary>
	/// Calls _exit_callback and sets vn to false. When vu is set, it also calls _cexit, sets the
	/// native start-up state back to __uninitialized and clears vu; vp is cleared in either case.
	/// The cookie is unused and 0 is returned.
	/// </summary>
	internal static unsafe int ProcessExitCallback(void* cookie)
	{
		_exit_callback();
		vn = false;
		if (vu)
		{
			_cexit();
			__native_startup_state = __enative_startup_state.__uninitialized;
			vu = false;
		}
		vp = false;
		return 0;
	}

	/// <summary>
	/// Runs at most once per initialization: it needs initializedFlag set and must be first to swap
	/// uninitializedFlag from 0 to 1. The decrement is taken before _app_exit_callback, and aok
	/// runs only when that decrement reached 0.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		if (initializedFlag != 0 && System.Threading.Interlocked.Exchange(ref uninitializedFlag, 1) == 0)
		{
			bool flag = System.Threading.Interlocked.Decrement(ref vq) == 0;
			_app_exit_callback();
			if ((byte)(flag ? 1 : 0) != 0)
			{
				aok();
			}
		}
	}

	/// <summary>
	/// Repeats the decrement, exit-callback and aok sequence on the failure path. Any exception it
	/// raises goes to apo with innerException, using null when the thrown object is not an
	/// Exception.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static unsafe void CleanupModule(LanguageSupport* p, Exception innerException)
	{
		try
		{
			bool num = System.Threading.Interlocked.Decrement(ref vq) == 0;
			InvokeAppExitCallback();
			if (num)
			{
				aok();
			}
		}
		catch (Exception ex)
		{
			apo(innerException, ex);
		}
		catch
		{
			apo(innerException, null);
		}
	}

	/// <summary>
	/// Stores a generic failure message, increments the shared counter and then calls aoh. The
	/// increment and flag = true sit in the finally of an empty try inside a constrained region, so
	/// they always happen together, even under thread abort. The catch blocks therefore call
	/// CleanupModule only when the increment really happened, and then pass the message currently
	/// in the GC root to apm.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static unsafe void InitializeLanguageSupport(LanguageSupport* p)
	{
		bool flag = false;
		System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			GcRootSet((fp*)p, "The C++ module failed to load.\n");
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				System.Threading.Interlocked.Increment(ref vq);
				flag = true;
			}
			aoh(p);
		}
		catch (Exception ex)
		{
			if (flag)
			{
				CleanupModule(p, ex);
			}
			apm(GcRootGet((fp*)p), ex);
		}
		catch
		{
			if (flag)
			{
				CleanupModule(p, null);
			}
			apm(GcRootGet((fp*)p), null);
		}
	}

	internal static unsafe LanguageSupport* ConstructLanguageSupport(LanguageSupport* p)
	{
		GcRootConstruct((fp*)p);
		return p;
	}

	internal static unsafe void DestructLanguageSupport(LanguageSupport* p)
	{
		GcRootDestruct((fp*)p);
	}

	/// <summary>
	/// Allocates a GCHandle with a null target and keeps it in the first int. GcRootSet and
	/// GcRootGet replace and read its target as a string, and GcRootDestruct frees it and zeroes
	/// the slot, so construct must come first and destruct last, only once.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe fp* GcRootConstruct(fp* p)
	{
		System.IntPtr intPtr = (System.IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
		*(int*)p = (int)intPtr;
		return p;
	}

	[DebuggerStepThrough]
	internal static unsafe void GcRootDestruct(fp* p)
	{
		nint intPtr = new System.IntPtr(*(int*)p);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Free();
		*(int*)p = 0;
	}

	[DebuggerStepThrough]
	internal static unsafe fp* GcRootSet(fp* p, string t)
	{
		nint intPtr = new System.IntPtr(*(int*)p);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		gchandle.Target = t;
		return p;
	}

	internal static unsafe string GcRootGet(fp* p)
	{
		nint intPtr = new System.IntPtr(*(int*)p);
		System.Runtime.InteropServices.GCHandle gchandle = (System.Runtime.InteropServices.GCHandle)intPtr;
		return (string)gchandle.Target;
	}

	/// <summary>
	/// Passes the address of aoy to _atexit_m_appdomain.
	/// </summary>
	internal static unsafe void RegisterAppDomainExit()
	{
		_atexit_m_appdomain((delegate* < void >)(&aoy));
	}

	/// <summary>
	/// Calls aov only when aow() reports false, then asks aow() again, so the result reflects the
	/// state after the attempt.
	/// </summary>
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool EnsureAppDomainStarted()
	{
		if (!aow())
		{
			aov();
		}
		return aow();
	}

	/// <summary>
	/// Allocates 128 bytes of unmanaged memory as 32 four-byte slots, points wc and wb at the start
	/// so the list begins empty, and sets wa to 32. It returns 1 only when the domain is started;
	/// otherwise nothing is allocated and 0 is returned.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_m()
	{
		bool flag = true;
		int result = 0;
		if (EnsureAppDomainStarted() == flag)
		{
			System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			wc = (delegate* < void >*)intPtr.ToPointer();
			wb = wc;
			wa = 32u;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Does the same for the per-domain exit list, but returns 1 even when the domain did not start
	/// and nothing was allocated.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe int _initatexit_app_domain()
	{
		bool flag = true;
		if (EnsureAppDomainStarted() == flag)
		{
			System.IntPtr intPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
			__onexitbegin_app_domain = (delegate* < void >*)intPtr.ToPointer();
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32u;
		}
		return 1;
	}

	/// <summary>
	/// Returns null for a 0 slot; otherwise it returns the boxed GCHandle rebuilt from the stored
	/// value, not the handle's target.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe System.ValueType GetGcHandleValue(ft* p)
	{
		uint num = (uint)(*(int*)p);
		if (num != 0u)
		{
			nint intPtr = new System.IntPtr(num);
			return (System.ValueType)System.Runtime.InteropServices.GCHandle.FromIntPtr(intPtr);
		}
		return null;
	}

	/// <summary>
	/// Gets the handle of the module that defines ThisModule, which ResolveFunctionPointer uses for
	/// token lookup.
	/// </summary>
	[DebuggerStepThrough]
	internal static System.ModuleHandle GetThisModuleHandle()
	{
		return typeof(ThisModule).Module.ModuleHandle;
	}

	/// <summary>
	/// Treats the pointer's value as a metadata token by casting it to int, resolves it to a method
	/// in this module and returns that method's native entry address. A value that is not a method
	/// token of this module makes ResolveMethodHandle throw.
	/// </summary>
	[DebuggerStepThrough]
	internal static unsafe delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		System.ModuleHandle moduleHandle = GetThisModuleHandle();
		System.RuntimeMethodHandle handle = moduleHandle.ResolveMethodHandle((int)methodToken);
		System.IntPtr functionPointer = handle.GetFunctionPointer();
		return (delegate* < void * >)functionPointer.ToPointer();
	}
}
