/*
 * Declares the static state and the native entry points that Module1's managed code calls:
 * start-up and exit routines, stored-handle helpers, resize routines for several native list
 * types, and three C runtime functions reached by platform invoke. The static fields are pinned
 * value-type fields, so native and managed code can address the same storage, and the extern
 * methods have no managed body.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

/// <summary>
/// The native entry points, C runtime functions and module state that the first part of Module1
/// uses. The methods are declarations only: they stand for code of the original native module.
/// </summary>
internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these statics at one address for the life of the
    /// application domain, so a pointer taken to it stays valid while native code holds it.
    /// </summary>
    [FixedAddressValueType]
    internal static bool ho;
    [FixedAddressValueType]
    internal static bool hp;
    [FixedAddressValueType]
    internal static bool hq;
    [FixedAddressValueType]
    internal static bool hz;
    [FixedAddressValueType]
    internal static int ReferenceCount;
    /// <summary>
    /// Typed as pointers to slots of parameterless function pointers, the same kind of pointer that
    /// _atexit_m_appdomain takes; __exit_list_size is an unsigned size kept beside them.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_m;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_m;
    [FixedAddressValueType]
    internal static uint __exit_list_size;
    /// <summary>
    /// Has the node type that FacetNodeDestructor takes.
    /// </summary>
    [FixedAddressValueType]
    internal static unsafe NativeCpp._Fac_node* FacetListHead;
    [FixedAddressValueType]
    internal static uint __native_dllmain_reason;
    [FixedAddressValueType]
    internal static uint __native_vcclrit_reason;
    [FixedAddressValueType]
    internal static __enative_startup_state __native_startup_state;

    /// <summary>
    /// Unmanaged with extern and no DllImport marks a method whose body is native code in this
    /// module, not IL; SuppressUnmanagedCodeSecurity skips the code access security stack walk on
    /// each call.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern bool qj();
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern bool qk();
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void InitializeDefaultAppDomain();
    /// <summary>
    /// Takes a pointer to the LanguageSupport block, whose first field is a HandleSlot.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void InitializeModule(ModuleStartup.LanguageSupport* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void OnLastReferenceReleased();
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void AllocStoredHandle(object p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern object GetStoredTarget();
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void FreeStoredHandle();
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FacetNodeDestructor(NativeCpp._Fac_node* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void CloseBaseFileInterface(SIFileInterface* p0);
    /// <summary>
    /// Each Resize routine takes a pointer to its list and an int and returns an int; the PtrList,
    /// FiList, FjList, FkList and FlList forms take a second int.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResizeFloatArray(FloatArray* p0, int p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResizeStringArray(StringArray* p0, int p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResizeIntList(IntList* p0, int p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResizeFloatList(FloatList* p0, int p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResizePtrList(PtrList* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResizeFiList(FiList* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResizeFjList(FjList* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResizeFkList(FkList* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ResizeFlList(FlList* p0, int p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _app_exit_callback();
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _exit_callback();
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint _atexit_m_appdomain(delegate*<void> p0);
    /// <summary>
    /// Uses the cdecl convention, and SetLastError keeps the thread's last error after the call for
    /// Marshal.GetLastWin32Error. bsearch looks for the key p0 among p2 elements of p3 bytes each
    /// starting at p1, using the comparer at p4, and returns the match or null; the elements must
    /// already be sorted in that comparer's order.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* bsearch(void* p0, void* p1, uint p2, uint p3, void* p4);
    /// <summary>
    /// Sorts p1 elements of p2 bytes each at p0 in place with the comparer at p3; the sort isn't
    /// stable, so equal elements may change order.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void qsort(void* p0, uint p1, uint p2, void* p3);
    /// <summary>
    /// Declared with only a stream and a format, so the format must take no further arguments; a
    /// literal percent sign has to be written as %%.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fprintf(_iobuf* p0, sbyte* p1);
}
