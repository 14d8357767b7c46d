/*
 * Declares unmanaged external functions as static methods that take raw pointers and return status
 * integers or handles. Because of PreserveSig, each native return value comes back unchanged, so
 * callers must check the integer or pointer results themselves. Because of
 * SuppressUnmanagedCodeSecurity, no code-access security stack walk runs on each call. The class
 * keeps no state.
 */
using System.Runtime.CompilerServices;
using System.Security;

// ReSharper disable once CheckNamespace
// ReSharper disable once IdentifierTypo
internal class Module
{
    /// <summary>
    /// The sbyte** parameter is a pointer to an array of byte-string pointers. Every pointed-to
    /// buffer must stay at a fixed address until the call returns, because the garbage collector
    /// may move managed memory that is not pinned.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int StartServiceA(SC_HANDLE__* p0, uint p1, sbyte** p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int QueryServiceStatus(SC_HANDLE__* p0, _SERVICE_STATUS* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CloseServiceHandle(SC_HANDLE__* p0);

    /// <summary>
    /// The returned pointer is the only result. A failed call can show only as the value it
    /// returns, never as an exception.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SC_HANDLE__* OpenServiceA(SC_HANDLE__* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SC_HANDLE__* OpenSCManagerA(sbyte* p0, sbyte* p1, uint p2);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CloseHandle(void* p0);

    /// <summary>
    /// The struct pointers pass the caller's own memory with no marshalling copy. Structs on the
    /// stack or pinned in a fixed block satisfy this, while movable managed objects do not.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CreateProcessA(
        sbyte* p0,
        sbyte* p1,
        _SECURITY_ATTRIBUTES* p2,
        _SECURITY_ATTRIBUTES* p3,
        int p4,
        uint p5,
        void* p6,
        sbyte* p7,
        _STARTUPINFOA* p8,
        _PROCESS_INFORMATION* p9);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern uint GetLastError();

    /// <summary>
    /// Every sbyte* argument is a raw byte pointer, so the caller owns the buffers and must keep
    /// them valid for the duration of the call.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint SearchPathA(
        sbyte* p0,
        sbyte* p1,
        sbyte* p2,
        uint p3,
        sbyte* p4,
        sbyte** p5);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe HWND__* FindWindowA(sbyte* p0, sbyte* p1);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void CoUninitialize();

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CoCreateInstance(
        _GUID* p0,
        IUnknown* p1,
        uint p2,
        _GUID* p3,
        void** p4);

    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int CoInitialize(void* p0);
}
