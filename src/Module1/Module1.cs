using System;
using System.Linq;
using Microsoft.Xna.Framework.Content.Pipeline.Serialization.Intermediate;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using System.Security;
using System.Security.Permissions;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content.Pipeline;
using Microsoft.Xna.Framework.Content.Pipeline.Processors;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps each of these static fields at one address for its whole
    /// lifetime, so native code can hold a pointer to it. Together they carry the startup, exit and
    /// lock state shared by the methods below.
    /// </summary>
    [FixedAddressValueType]
    internal static int ExitSignaled;
    [FixedAddressValueType]
    internal static ModuleStartup.Progress.State ExitState;
    [FixedAddressValueType]
    internal static bool CallbackPending;
    [FixedAddressValueType]
    internal static ModuleStartup.Progress.State InitState;
    [FixedAddressValueType]
    internal static int ExitRegistered;
    [FixedAddressValueType]
    internal static ModuleStartup.Progress.State LoadState;
    [FixedAddressValueType]
    internal static ModuleStartup.Progress.State UnloadState;
    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitbegin_app_domain;
    [FixedAddressValueType]
    internal static unsafe delegate*<void>* __onexitend_app_domain;
    [FixedAddressValueType]
    internal static unsafe void* StoredHandle;
    [FixedAddressValueType]
    internal static int LockDepth;

    /// <summary>
    /// MethodImplOptions.Unmanaged without DllImport declares a body of native code inside this
    /// same image instead of an export from another DLL. PreserveSig passes the native return value
    /// back unchanged, and SuppressUnmanagedCodeSecurity skips the runtime's permission stack walk
    /// on every call.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();
    /// <summary>
    /// DllImport entries bind by name to an export of the named library. SetLastError = true makes
    /// the marshaler save the thread's last Win32 error after the call, where
    /// Marshal.GetLastWin32Error can read it.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();
    /// <summary>
    /// Sleep blocks the calling thread for the given number of milliseconds. It is imported with
    /// StdCall, unlike the Cdecl C runtime entries around it.
    /// </summary>
    [DllImport("KERNEL32.DLL", CallingConvention = CallingConvention.StdCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ReportModuleLoadFailure(string p0, Exception p1);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ReportModuleLoadFailure(string p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void xb();
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ReportCleanupFailure(Exception p0, Exception p1);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void RegisterUnloadHandler(EventHandler p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void terminate();
    /// <summary>
    /// _encode_pointer and _decode_pointer are inverses, so a pointer encoded by one is recovered
    /// by the other. _encoded_null gives the encoded form of null, which stored encoded values can
    /// be compared against.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);
    /// <summary>
    /// ThisCall passes the first argument as the C++ this pointer, so p0 in these imports must
    /// point at a live object of the named type.
    /// </summary>
    [DllImport("msvcp90d.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeCpp.locale.facet* xf(NativeCpp.locale.facet* p0);
    [DllImport("msvcp90d.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeCpp.basic_string* xg(NativeCpp.basic_string* p0, NativeCpp.basic_string* p1);
    [DllImport("msvcp90d.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xh(NativeCpp.basic_string* p0);
    [DllImport("msvcp90d.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* c_str(NativeCpp.basic_string* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(uint p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xj(void* p0);
    /// <summary>
    /// _lock and _unlock take a lock number and must be paired with the same number on the same
    /// thread. _Fac_tidy_m uses number 0 for both.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _lock(int p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _unlock(int p0);
    [DllImport("msvcp90d.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe NativeCpp.exception* xm(NativeCpp.exception* p0, NativeCpp.exception* p1);
    [DllImport("msvcp90d.dll", CallingConvention = CallingConvention.ThisCall, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xn(NativeCpp.exception* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void abort();
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int xo(CSLULongProxy* p0, CdotXSITemplate* p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xp(CSLULongProxy* p0, float p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float xq(CSLULongProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType.EElementType xr(CSLULongProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int xs(CSLShortProxy* p0, CdotXSITemplate* p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xt(CSLShortProxy* p0, float p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float xu(CSLShortProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType.EElementType xv(CSLShortProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int xw(CSLLongProxy* p0, CdotXSITemplate* p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void xx(CSLLongProxy* p0, float p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float xy(CSLLongProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType.EElementType xz(CSLLongProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ya(CSLFloatProxy* p0, CdotXSITemplate* p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yb(CSLFloatProxy* p0, float p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float yc(CSLFloatProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType.EElementType yd(CSLFloatProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ye(CSLDoubleProxy* p0, CdotXSITemplate* p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yf(CSLDoubleProxy* p0, float p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float yg(CSLDoubleProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType.EElementType yh(CSLDoubleProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int yi(CSLUByteProxy* p0, CdotXSITemplate* p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yj(CSLUByteProxy* p0, float p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float yk(CSLUByteProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType.EElementType yl(CSLUByteProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ym(CSLByteProxy* p0, CdotXSITemplate* p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yn(CSLByteProxy* p0, float p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float yo(CSLByteProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType.EElementType yp(CSLByteProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int yq(CSLBoolProxy* p0, CdotXSITemplate* p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yr(CSLBoolProxy* p0, float p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float ys(CSLBoolProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType.EElementType yt(CSLBoolProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void yu(CSLIntProxy* p0, float p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float yv(CSLIntProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType.EElementType yw(CSLIntProxy* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int yx(CSLAnimatableType* p0, 
        CSLTemplate* p1, 
        CCOLLADATemplate* p2, 
        int p3, 
        sbyte* p4, 
        CSLCOLLADAScene* p5, 
        int p6, 
        sbyte* p7);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int yy(CSLAnimatableType* p0, CdotXSITemplate* p1, int p2);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int _purecall();
    /// <summary>
    /// _wassert takes the failed expression text and the source file name as wide strings, plus a
    /// line number.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void _wassert(char* p0, char* p1, uint p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CdotXSIParam* yz(CSLAnimatableType* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int za(CSLIntProxy* p0, CdotXSITemplate* p1, int p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float zb(CSIBCMatrix4x4* p0, sbyte p1, sbyte p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zc(CSIBCMatrix4x4* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCMatrix4x4* zd(CSLXSITransform* p0, CSIBCMatrix4x4* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ze(CSLXSITransform* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLScene* zf(CSLTemplate* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLSceneInfo* zg(CSLScene* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float zh(CSLSceneInfo* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLCubicKey* zi(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLBezierKey* zj(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLHermiteKey* zk(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLLinearKey* zl(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLConstantKey* zm(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLTemplate.EFCurveInterpolationType zn(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int zo(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLFCurve** zp(CSLTemplate* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int zq(CSLTemplate* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSITransform* zr(CSLModel* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void zs(CSLAnimatableType* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType* tv(CSLAnimatableType* p0);
    /// <summary>
    /// The stdio imports from ungetc through fclose each take a FILE pointer, which the SIFile
    /// wrappers below read from offset 4 of the SIFile object.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ungetc(int p0, _iobuf* p1);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fflush(_iobuf* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ferror(_iobuf* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int feof(_iobuf* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fgetc(_iobuf* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ftell(_iobuf* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fseek(_iobuf* p0, int p1, int p2);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint fwrite(void* p0, uint p1, uint p2, _iobuf* p3);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint fread(void* p0, uint p1, uint p2, _iobuf* p3);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int fclose(_iobuf* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLBaseMaterial** zt(CSLMaterialLibrary* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int zu(CSLMaterialLibrary* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int zv(CSLXSIShader* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLVariantParameter** zw(CSLXSIShader* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int zx(CSLXSIShader* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* zy(CSLImage* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLImageLibrary* zz(CSLScene* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLImage* aaa(CSLImageLibrary* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLShaderConnectionPoint** aab(CSLXSIShader* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* aac(CSLShaderConnectionPoint* p0);
    /// <summary>
    /// strlen counts bytes up to the terminating zero, not including it.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint strlen(sbyte* p0);
    /// <summary>
    /// _strnicmp compares at most p2 characters while ignoring case, and returns a value below,
    /// equal to or above zero, as strcmp does.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int _strnicmp(sbyte* p0, sbyte* p1, uint p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aad(CSIBCString* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCString* aae(CSIBCString* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* aaf(CSLAnimatableType* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLVariantParameter** aag(CSLCustomPSet* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aah(CSLCustomPSet* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLCustomPSet* aai(CSLTemplate* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe TinyVariant* aaj(CSLVariantParameter* p0);
    /// <summary>
    /// strncmp compares at most p2 bytes, case-sensitively, and returns 0 when they match.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strncmp(sbyte* p0, sbyte* p1, uint p2);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* aak(CSLTemplate* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLVariantParameter* aal(CSLXSIShader* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* aam(CSLXSIShader* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSIShader* aan(CSLConnectionPoint* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* aao(CSLConnectionPoint* p0);
    /// <summary>
    /// stricmp compares whole strings while ignoring case and returns 0 on a match.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int stricmp(sbyte* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLConnectionPoint** aap(CSLXSIMaterial* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aaq(CSLXSIMaterial* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CXSIParser* GetParser(CSLScene* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* GetText(CSIBCString* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void aat(CSIBCString* p0);
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* FindSubstring(sbyte* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLModel* aau(CSLEnvelope* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aav(CSLXSITriangleList* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ed* aaw(CSLXSITriangleList* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSITriangleList** aax(CSLXSIMesh* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aay(CSLXSIMesh* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCString* aaz(CSLScene* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe SLVertexWeight* aba(CSLEnvelope* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int abb(CSLEnvelope* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLEnvelope** abc(CSLModel* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int abd(CSLModel* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSISubComponentAttributeList* abe(CSLXSIShape* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int abf(CSLXSIShape* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSISubComponentAttributeList* abg(CSLXSIShape* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSISubComponentAttributeList* abh(CSLXSIShape* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int abi(CSLXSIShape* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSISubComponentAttributeList* abj(CSLXSIShape* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSISubComponentAttributeList* abk(CSLXSIShape* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int abl(CSLXSIShape* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSISubComponentAttributeList* abm(CSLXSIShape* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int abn(CSLXSISubComponentList* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ed* abo(CSLXSISubComponentList* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSISubComponentAttributeList* abp(CSLXSIShape* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLPrimitive* abq(CSLModel* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint abr(CSIBCNode* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void abs(CSIBCNode* p0, uint p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCMatrix4x4* abt(CSIBCMatrix4x4* p0, CSIBCMatrix4x4* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int abu(CSLXSIBasePose* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCMatrix4x4* abv(CSLXSITransform* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int abw(CSLXSITransform* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCMatrix4x4* abx(CSLXSIBasePose* p0, CSIBCMatrix4x4* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe ushort aby(CSIBCMatrix4x4* p0, CSIBCMatrix4x4* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLXSIBasePose* abz(CSLModel* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCMatrix4x4* aca(CSIBCMatrix4x4* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCMatrix4x4* acb(CSIBCMatrix4x4* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLModel** acc(CSLModel* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int acd(CSLModel* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLModel* ace(CSLEnvelope* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLModel* acf(CSLScene* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLModel* acg(CSLModel* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLEnvelope** ach(CSLEnvelopeList* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int aci(CSLEnvelopeList* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLEnvelopeList* acj(CSLScene* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCMatrix4x4* ack(CSIBCMatrix4x4* p0, CSIBCMatrix4x4* p1);
    /// <summary>
    /// strcmp returns 0 only when both strings match byte for byte, including length.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int strcmp(sbyte* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCString* acl(CSIBCNode* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void FTK_free(void* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* FTK_calloc(uint p0, uint p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float acm(CSLStaticValue* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCString* aae(CSIBCString* p0, CSIBCString* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* acn(CSLStaticValue* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLStaticValue** aco(CSLAction* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int acp(CSLAction* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe FlList* acq(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe FkList* acr(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe FjList* acs(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe FiList* act(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe PtrList* acu(CSLBaseFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CdotXSITemplate* acv(CSLTemplate* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void acw(CdotXSITemplate* p0, CdotXSITemplate* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLModel* acx(CSLScene* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int acy(CSIBCString* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAnimatableType* acz(CSLScene* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe sbyte* ada(CSLActionFCurve* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int adb(CSIBCString* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLActionFCurve** adc(CSLAction* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ade(CSLAction* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int adf(CSLTemplate* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLAction** adg(CSLMixer* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int adh(CSLMixer* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLMixer* adi(CSLModel* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLMaterialLibrary* adj(CSLScene* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int adk(CSIBCString* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int adl(CSIBCPixMap* p0, int p1, int p2, int* p3, int* p4, int* p5, int* p6);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int adm(CSIBCPixMap* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int adn(CSIBCPixMap* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int ado(CSIBCPixMap* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void adp(CSIILPICFileDriver* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIILPICFileDriver* adq(CSIILPICFileDriver* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void adr(CSIBCPixMap* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCPixMap* ads(CSIBCPixMap* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSIBCString* aae(CSIBCString* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int adt(CSLScene* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int adu(CSLScene* p0);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int adv(CSLScene* p0, sbyte* p1);
    [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.Unmanaged)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe CSLScene* adw(CSLScene* p0);
    /// <summary>
    /// wcstombs_s converts a wide string to multibyte text. p0 receives the converted count
    /// including the terminator, p2 is the destination buffer size, and p4 limits how many
    /// characters are converted.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int wcstombs_s(uint* p0, sbyte* p1, uint p2, char* p3, uint p4);
    /// <summary>
    /// wcslen counts wide characters before the terminating zero.
    /// </summary>
    [DllImport("msvcr90d.dll", CallingConvention = CallingConvention.Cdecl, SetLastError = true)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe uint wcslen(char* p0);

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainReasonSet()
    {
        // 0xffffffff is the value that this method and IsUnexpectedStartupState treat as not set,
        // for both reason fields.
        return __native_dllmain_reason != 0xffffffff;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainProcessAttach()
    {
        // IsDllMainProcessAttach tests for 1 and IsDllMainProcessDetach tests for 0.
        // IsUnexpectedStartupState accepts no other set value.
        return __native_dllmain_reason == 1u;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsDllMainProcessDetach()
    {
        return __native_dllmain_reason == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsVcclritReasonSet()
    {
        return __native_vcclrit_reason != 0xffffffff;
    }

    /// <summary>
    /// Returns true in three cases, tested in order: the dllmain reason is still unset, the vcclrit
    /// reason is already set, or the dllmain reason is neither of the two values tested above. For
    /// example, a dllmain reason of 2 with vcclrit unset returns true at the last line, while 1
    /// with vcclrit unset returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsUnexpectedStartupState()
    {
        if (__native_dllmain_reason == 0xffffffff)
        {
            return true;
        }
        if (__native_vcclrit_reason != 0xffffffff)
        {
            return true;
        }
        return __native_dllmain_reason != 1u && __native_dllmain_reason != 0;
    }

    internal static unsafe int KeepAliveStub(
        void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsStartupInProgress()
    {
        // && binds tighter than ||, so this is true when qj() holds with ho false, or when qk()
        // holds with hq false and __native_startup_state still at its default value.
        return qj() && !ho || qk() && !hq && __native_startup_state == default(__enative_startup_state);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNativeInitialized()
    {
        return hp;
    }

    internal static void ClearExitRegistered()
    {
        ExitRegistered = 0;
    }

    internal static void ClearExitSignal()
    {
        ExitSignaled = 0;
    }

    internal static void ClearCallbackPending()
    {
        CallbackPending = false;
    }

    internal static void ResetLoadState()
    {
        LoadState = default(ModuleStartup.Progress.State);
    }

    internal static void ResetInitState()
    {
        InitState = default(ModuleStartup.Progress.State);
    }

    internal static void ResetUnloadState()
    {
        UnloadState = default(ModuleStartup.Progress.State);
    }

    internal static void ResetExitState()
    {
        ExitState = default(ModuleStartup.Progress.State);
    }

    /// <summary>
    /// Stores the failure message in the handle slot first, then calls InitializeDefaultAppDomain.
    /// </summary>
    internal static unsafe void RunDefaultAppDomainInitialization(
        ModuleStartup.LanguageSupport* _this)
    {
        // RunStartup's catch blocks report whatever text the handle holds when an exception
        // reaches them. Storing this message first means a failure in InitializeDefaultAppDomain
        // is reported with it.
        SetHandleMessage((HandleSlot*)_this, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultAppDomain();
    }

    /// <summary>
    /// Stores the message first, then calls RegisterUnloadHandler with OnAppDomainExit as the
    /// handler.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void RunUnloadRegistration(
        ModuleStartup.LanguageSupport* _this)
    {
        // Same pattern as above: if RegisterUnloadHandler throws and the exception reaches
        // RunStartup's catch blocks, this is the text they report.
        SetHandleMessage((HandleSlot*)_this, "The C++ module failed to load during registration for the unload events.\n");
        // The delegate wraps OnAppDomainExit, which acts only while ExitRegistered is nonzero and
        // ExitSignaled is still 0.
        RegisterUnloadHandler(new EventHandler(OnAppDomainExit));
    }

    internal static void RunAppExitCallback()
    {
        // ReleaseOnFailure goes through this wrapper, while OnAppDomainExit calls
        // _app_exit_callback directly. Both run it before deciding on OnLastReferenceReleased.
        _app_exit_callback();
    }

    /// <summary>
    /// Runs _exit_callback first, then clears ho. _cexit and the reset of __native_startup_state
    /// happen only while hz is set, and hz is cleared right after, so a second call skips that
    /// block. hq is cleared in every case, the return value is always 0, and cookie is not read.
    /// </summary>
    internal static unsafe int OnProcessExit(
        void* cookie)
    {
        _exit_callback();
        ho = false;
        if (hz)
        {
            _cexit();
            __native_startup_state = default(__enative_startup_state);
            hz = false;
        }
        hq = false;
        return 0;
    }

    /// <summary>
    /// PrePrepareMethod and the reliability contract let the runtime prepare this handler ahead of
    /// time, so it can run as part of a constrained execution region during unload.
    /// </summary>
    [PrePrepareMethod]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static void OnAppDomainExit(
        object source, 
        EventArgs arguments)
    {
        // Interlocked.Exchange returns the old value, so among repeated or concurrent unload
        // events only the one that changes ExitSignaled from 0 to 1 gets in. Because &&
        // short-circuits, ExitSignaled is left as it is while ExitRegistered is 0.
        if (ExitRegistered != 0 && Interlocked.Exchange(ref ExitSignaled, 1) == 0)
        {
            // The decrement happens before the callback, and its result is kept, so that only the
            // caller that brought the count to zero runs OnLastReferenceReleased(), and it does so
            // after the callback.
            bool lastReference = (Interlocked.Decrement(ref ReferenceCount) == 0);
            _app_exit_callback();
            if (lastReference)
            {
                OnLastReferenceReleased();
            }
        }
    }

    /// <summary>
    /// Cleanup path used when startup fails after the reference count was raised. It runs the
    /// application exit callback. The caller that brings the count to zero also runs
    /// OnLastReferenceReleased().
    /// </summary>
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [DebuggerStepThrough]
    internal static unsafe void ReleaseOnFailure(
        ModuleStartup.LanguageSupport* _this, 
        Exception innerException)
    {
        // Any failure during cleanup is reported to ReportCleanupFailure together with the original
        // startup exception, so neither one is lost.
        try
        {
            bool lastReference = (Interlocked.Decrement(ref ReferenceCount) == 0);
            RunAppExitCallback();
            if (lastReference)
            {
                OnLastReferenceReleased();
            }
        }
        catch (Exception cleanupException)
        {
            ReportCleanupFailure(innerException, cleanupException);
        }
        catch
        {
            ReportCleanupFailure(innerException, null);
        }
    }

    [DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void RunStartup(
        ModuleStartup.LanguageSupport* _this)
    {
        // Records whether the increment below happened, so the catch blocks undo the count only
        // when it was actually raised. For example, if the first SetHandleMessage throws, this
        // stays false and ReleaseOnFailure is skipped.
        bool referenceTaken = false;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            SetHandleMessage((HandleSlot*)_this, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            // The empty try with the work in its finally makes the increment and the flag update
            // act as one step. A thread abort does not cut a finally block short, so the count is
            // never raised without referenceTaken also becoming true.
            try
            {
            }
            finally
            {
                // ReferenceCount is shared with OnAppDomainExit and ReleaseOnFailure, which
                // decrement it. Whichever caller brings it to zero runs OnLastReferenceReleased.
                Interlocked.Increment(ref ReferenceCount);
                referenceTaken = true;
            }
            // InitializeModule runs outside the inner region, so any exception from it reaches the
            // catch blocks below with the count already raised.
            InitializeModule(_this);
        }
        catch (Exception startupException)
        {
            if (referenceTaken)
            {
                // Cleanup runs before the report. ReleaseOnFailure catches its own failures and
                // hands them to ReportCleanupFailure, so ReportModuleLoadFailure is still reached.
                ReleaseOnFailure(_this, startupException);
            }
            // The message passed is the one most recently stored in the handle slot. A failure
            // after a later SetHandleMessage call reports that later text instead of the default
            // set above.
            ReportModuleLoadFailure(GetHandleMessage((HandleSlot*)_this), startupException);
        }
        catch
        {
            if (referenceTaken)
            {
                ReleaseOnFailure(_this, null);
            }
            // Same order as the typed clause: release the count if it was taken, then report the
            // stored message, here without an exception object.
            ReportModuleLoadFailure(GetHandleMessage((HandleSlot*)_this), null);
        }
    }

    /// <summary>
    /// Must run before any SetHandleMessage or GetHandleMessage on the same object, because those
    /// turn the slot back into a GCHandle and an empty slot has no handle in it. Returns the same
    /// pointer it was given.
    /// </summary>
    internal static unsafe ModuleStartup.LanguageSupport* CreateLanguageSupport(
        ModuleStartup.LanguageSupport* _this)
    {
        AllocGcHandle((HandleSlot*)_this);
        return _this;
    }

    internal static unsafe void DisposeLanguageSupport(
        ModuleStartup.LanguageSupport* _this)
    {
        // Pairs with CreateLanguageSupport. Afterwards the slot holds null, and the message
        // methods can no longer be used on this object.
        FreeGcHandle((HandleSlot*)_this);
    }

    [DebuggerStepThrough]
    internal static unsafe HandleSlot* AllocGcHandle(
        HandleSlot* _this)
    {
        // GCHandle.Alloc(null) creates a normal handle with no target yet. SetHandleMessage fills
        // in the target later, and the handle keeps that string from being collected while only
        // native memory refers to it.
        IntPtr handle = (IntPtr)GCHandle.Alloc(null);
        *(void**)_this = handle.ToPointer();
        return _this;
    }

    [DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(
        HandleSlot* _this)
    {
        // Reads the slot, turns it back into the GCHandle and frees that handle. The slot is then
        // set to null so no freed handle value is left behind.
        IntPtr pointer = new IntPtr(*(void**)_this);
        GCHandle handle = (GCHandle)pointer;
        handle.Free();
        *(void**)_this = null;
    }

    [DebuggerStepThrough]
    internal static unsafe HandleSlot* SetHandleMessage(
        HandleSlot* _this, 
        string format)
    {
        IntPtr pointer = new IntPtr(*(void**)_this);
        GCHandle handle = (GCHandle)pointer;
        // Only Target changes, so the handle and the slot value stay the same across any number of
        // message updates.
        handle.Target = format;
        return _this;
    }

    internal static unsafe string GetHandleMessage(
        HandleSlot* _this)
    {
        IntPtr pointer = new IntPtr(*(void**)_this);
        GCHandle handle = (GCHandle)pointer;
        // The cast works for a string target or for a null target. A handle that has not yet been
        // given a message returns null here.
        return (string)handle.Target;
    }

    [DebuggerStepThrough]
    internal static unsafe ValueType GetStoredObject()
    {
        if (StoredHandle != null)
        {
            IntPtr pointer = new IntPtr(StoredHandle);
            return GCHandle.FromIntPtr(pointer);
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// The handle field is cleared before AllocStoredHandle stores the new value.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void SetStoredObject(
        object value)
    {
        StoredHandle = null;
        AllocStoredHandle(value);
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool HasStoredObject()
    {
        // Depends only on GetStoredTarget. EnsureStoredObject uses this answer to decide whether a
        // fresh lock object is needed.
        return GetStoredTarget() != null;
    }

    /// <summary>
    /// Creates the lock object on first use and resets the depth to 0. Every call then raises the
    /// depth by one. Each call must be matched by DecrementLockDepth or ReleaseLockDepth, which
    /// call FreeStoredHandle() when the depth returns to zero.
    /// </summary>
    [DebuggerStepThrough]
    internal static unsafe void EnsureStoredObject()
    {
        if (!HasStoredObject())
        {
            // Any new object will do, because it serves only as the Monitor target for
            // EnterStoredLock, ExitStoredLock and their Try forms.
            object lockObject = new object();
            StoredHandle = null;
            AllocStoredHandle(lockObject);
            // The depth starts over with the new object, so the increment below leaves it at 1
            // after the first call. For example, three calls give a depth of 3, and only the third
            // matching decrement frees the handle.
            LockDepth = 0;
        }
        LockDepth++;
    }

    /// <summary>
    /// The depth reaches zero only after every EnsureStoredObject call has been matched. That is
    /// the only point where FreeStoredHandle() runs.
    /// </summary>
    [DebuggerStepThrough]
    internal static void DecrementLockDepth()
    {
        // Example: after two EnsureStoredObject calls the depth is 2. The first call here leaves 1
        // and keeps the object; the second reaches 0 and runs FreeStoredHandle.
        LockDepth--;
        if (LockDepth == 0)
        {
            FreeStoredHandle();
        }
    }

    [DebuggerStepThrough]
    internal static void EnterStoredLock()
    {
        // There is no existence check here, so the caller must know a stored object exists,
        // because Monitor.Enter throws on a null argument. TryEnterStoredLock is the checked form.
        Monitor.Enter(GetStoredTarget());
    }

    [DebuggerStepThrough]
    internal static void ExitStoredLock()
    {
        // Must run on the thread that entered the lock, because Monitor.Exit throws on a thread
        // that does not own the monitor.
        Monitor.Exit(GetStoredTarget());
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryEnterStoredLock()
    {
        // Returns false without touching any lock when no object is stored. A true result means
        // the caller now holds the monitor and must release it later, for example through
        // TryExitStoredLock.
        bool entered = false;
        if (HasStoredObject())
        {
            Monitor.Enter(GetStoredTarget());
            entered = true;
        }
        return entered;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool TryExitStoredLock()
    {
        // Mirrors TryEnterStoredLock: it exits only when an object exists and reports whether it
        // did.
        bool exited = false;
        if (HasStoredObject())
        {
            Monitor.Exit(GetStoredTarget());
            exited = true;
        }
        return exited;
    }

    [DebuggerStepThrough]
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool EnsureAndCheckStoredObject()
    {
        // Raises the lock depth whatever the result, so even a false answer leaves one count to be
        // matched by DecrementLockDepth or ReleaseLockDepth.
        EnsureStoredObject();
        return HasStoredObject();
    }

    [DebuggerStepThrough]
    internal static void ReleaseLockDepth()
    {
        // Same steps as DecrementLockDepth: the handle is freed only when this call brings the
        // depth to exactly zero.
        LockDepth--;
        if (LockDepth == 0)
        {
            FreeStoredHandle();
        }
    }

    [DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        // Stays 0 unless the stored object exists, so a caller sees 1 only after the table has
        // been allocated.
        int result = 0;
        if (EnsureAndCheckStoredObject())
        {
            // 128 bytes divided among the 32 entries recorded below gives 4 bytes per entry.
            IntPtr ptr = Marshal.AllocHGlobal(128);
            // The start address is stored encoded, and setting the end equal to the start marks
            // the list as empty until entries are added.
            __onexitbegin_m = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32u;
            result = 1;
        }
        return result;
    }

    [DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        // Same table setup as _initatexit_m, but written to the app-domain start, end and size
        // fields declared above.
        if (EnsureAndCheckStoredObject())
        {
            IntPtr ptr = Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }
        return 1;
    }

    [DebuggerStepThrough]
    internal static System.ModuleHandle GetThisModuleHandle()
    {
        // typeof on a type defined in this module gives that module, whose handle
        // ResolveMethodPointer uses to resolve method tokens.
        return typeof(ModuleStartup.ThisModule).Module.ModuleHandle;
    }

    [DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethodPointer(
        delegate*<void*> methodToken)
    {
        IntPtr functionPointer;
        RuntimeMethodHandle methodHandle;
        ModuleHandle moduleHandle = GetThisModuleHandle();
        // The function-pointer argument carries a metadata method token, not a code address. Its
        // numeric value is resolved against this module, and GetFunctionPointer then gives the
        // callable entry point of that method.
        methodHandle = moduleHandle.ResolveMethodHandle((int)(void*)methodToken);
        functionPointer = methodHandle.GetFunctionPointer();
        return (delegate*<void*>)functionPointer.ToPointer();
    }

    [SpecialName]
    internal static unsafe NativeCpp._Container_base_aux* AssignContainerBase(
        NativeCpp._Container_base_aux* _this, 
        NativeCpp._Container_base_aux* source)
    {
        return _this;
    }

    internal static unsafe sbyte* GetLogicErrorMessage(
        NativeCpp.logic_error* pstr)
    {
        // Both message getters read a string member that sits 12 bytes into the exception object
        // and return its C string buffer. That pointer is only valid while the exception object
        // lives.
        return c_str((NativeCpp.basic_string*)((byte*)pstr + 12));
    }

    internal static unsafe sbyte* GetRuntimeErrorMessage(
        NativeCpp.runtime_error* pstr)
    {
        return c_str((NativeCpp.basic_string*)((byte*)pstr + 12));
    }

    internal static unsafe void _AtModuleExit_m(
        delegate*<void> pf)
    {
        // A zero result from _atexit_m_appdomain means pf was registered, and the method returns.
        // Any other result calls abort, ending the process instead of going on without the
        // callback.
        if (0u == _atexit_m_appdomain(pf))
        {
            return;
        }
        abort();
    }

    internal static unsafe NativeCpp._Fac_node* InitFacetNode(
        NativeCpp._Fac_node* _this, 
        NativeCpp._Fac_node* _Nextarg, 
        NativeCpp.locale.facet* _Facptrarg)
    {
        *(NativeCpp._Fac_node**)_this = _Nextarg;
        *(NativeCpp.locale.facet**)((byte*)_this + 4) = _Facptrarg;
        return _this;
    }

    internal static unsafe void _Fac_tidy_m()
    {
        NativeCpp._Fac_node* node;
        int lockId;
        bool locked = false;
        // Lock number 0 is passed to both _lock and _unlock, so every walk of the facet list is
        // serialized on that one lock.
        lockId = 0;
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            RuntimeHelpers.PrepareConstrainedRegions();
            // Same empty-try pattern as RunStartup: taking the lock and setting locked happen
            // together in a finally, so the outer finally releases the lock exactly when it was
            // taken.
            try
            {
            }
            finally
            {
                _lock(lockId);
                locked = true;
            }
            // The head moves forward before a node is destroyed, so FacetListHead never points at
            // freed memory. Example: for A then B then null, the first pass sets the head to B and
            // frees A, and the second sets it to null and frees B.
            while (FacetListHead != null)
            {
                node = FacetListHead;
                FacetListHead = *(NativeCpp._Fac_node**)FacetListHead;
                // A flags value of 1 makes DestroyFacetNode also free the node's 8 bytes.
                DestroyFacetNode(node, 1u);
            }
        }
        finally
        {
            if (locked)
            {
                // Unlocks only when locked was set, so an exception before the lock was taken
                // never releases a lock this thread does not hold.
                _unlock(lockId);
            }
        }
    }

    /// <summary>
    /// Bit 1 of flags also frees the node's memory after FacetNodeDestructor runs. Without that bit
    /// the memory stays allocated.
    /// </summary>
    internal static unsafe void* DestroyFacetNode(
        NativeCpp._Fac_node* _this, 
        uint flags)
    {
        FacetNodeDestructor(_this);
        if ((flags & 1u) != 0u)
        {
            delete(_this);
        }
        // The returned pointer equals the argument. When the low flag bit was set, it refers to
        // freed memory and must not be read.
        return _this;
    }

    internal static unsafe void AddFacet(
        NativeCpp.locale.facet* _Facptrarg)
    {
        // Registering _Fac_tidy_m only when the list is empty means one registration for each
        // stretch in which the list has entries. After _Fac_tidy_m empties the list, the next
        // AddFacet registers it again.
        if (FacetListHead == null)
        {
            _AtModuleExit_m(&_Fac_tidy_m);
        }
        // 8 bytes hold the two pointer fields written below, next at offset 0 and facet at offset
        // 4.
        NativeCpp._Fac_node* node = (NativeCpp._Fac_node*)@new(8u);
        bool constructed = false;
        NativeCpp._Fac_node* result;
        try
        {
            // The new node takes the current head as its next pointer, so facets are kept newest
            // first. For example, adding F1 and then F2 gives F2, F1, null.
            if (node != null)
            {
                *(NativeCpp._Fac_node**)node = FacetListHead;
                *(NativeCpp.locale.facet**)((byte*)node + 4) = _Facptrarg;
                result = node;
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            // constructed is set on both branches, so this delete runs only if an exception
            // escaped before either branch finished.
            if (!constructed)
            {
                delete(node);
            }
        }
        FacetListHead = result;
    }

    [SpecialName]
    internal static unsafe NativeCpp.NativeCppLayout* AssignLayout(
        NativeCpp.NativeCppLayout* _this, 
        NativeCpp.NativeCppLayout* source)
    {
        return _this;
    }

    internal static unsafe int CloseFile(
        SIFile* _this)
    {
        int result;
        // The SIFile object keeps its FILE pointer at offset 4. The result of fclose is returned
        // unchanged: 0 on success, EOF on failure.
        int closeResult = fclose(*(_iobuf**)((byte*)_this + 4));
        *(_iobuf**)((byte*)_this + 4) = null;
        result = closeResult;
        return result;
    }

    internal static unsafe uint ReadFile(
        SIFile* _this, 
        void* buffer, 
        uint size, 
        uint count)
    {
        // fread returns the number of whole items read, which is less than count at end of file or
        // on error. IsEndOfFile and GetFileError tell the two apart.
        uint result = fread(buffer, size, count, *(_iobuf**)((byte*)_this + 4));
        return result;
    }

    internal static unsafe uint WriteFile(
        SIFile* _this, 
        void* buffer, 
        uint size, 
        uint count)
    {
        // fwrite returns the number of whole items written, so a result below count means the
        // write stopped early.
        uint result = fwrite(buffer, size, count, *(_iobuf**)((byte*)_this + 4));
        return result;
    }

    internal static unsafe int WriteFormatted(
        SIFile* _this, 
        sbyte* format)
    {
        int result = fprintf(*(_iobuf**)((byte*)_this + 4), format);
        return result;
    }

    internal static unsafe int SeekFile(
        SIFile* _this, 
        int offset, 
        int origin)
    {
        // origin goes straight to fseek, so it takes the C runtime's SEEK_SET, SEEK_CUR and
        // SEEK_END values. A result of 0 means success.
        int result = fseek(*(_iobuf**)((byte*)_this + 4), offset, origin);
        return result;
    }

    internal static unsafe int GetFilePosition(
        SIFile* _this)
    {
        // ftell returns the current byte offset from the start of the file, or -1 on failure.
        int result = ftell(*(_iobuf**)((byte*)_this + 4));
        return result;
    }

    internal static unsafe int ReadChar(
        SIFile* _this)
    {
        // Returns the next byte as a non-negative value, or EOF when the end is reached or a read
        // fails.
        int result = fgetc(*(_iobuf**)((byte*)_this + 4));
        return result;
    }

    internal static unsafe int IsEndOfFile(
        SIFile* _this)
    {
        // Nonzero only after a read has already hit the end. It does not look ahead, so a stream
        // positioned exactly at the end still reports 0 until the next read.
        int result = feof(*(_iobuf**)((byte*)_this + 4));
        return result;
    }

    internal static unsafe int GetFileError(
        SIFile* _this)
    {
        // Nonzero once the stream's error indicator is set, and it stays set until the C runtime
        // clears it.
        int result = ferror(*(_iobuf**)((byte*)_this + 4));
        return result;
    }

    internal static unsafe int FlushFile(
        SIFile* _this)
    {
        // Pushes buffered output to the file and returns 0 on success or EOF on failure.
        int result = fflush(*(_iobuf**)((byte*)_this + 4));
        return result;
    }

    internal static unsafe int UngetChar(
        SIFile* _this, 
        int ch)
    {
        // Pushes ch back so the next ReadChar returns it. Returns ch on success and EOF on
        // failure, and passing EOF pushes nothing back.
        int result = ungetc(ch, *(_iobuf**)((byte*)_this + 4));
        return result;
    }

    internal static unsafe _iobuf* GetFileHandle(
        SIFile* _this)
    {
        // Returns the raw FILE pointer, which is null after CloseFile.
        _iobuf* result = *(_iobuf**)((byte*)_this + 4);
        return result;
    }

    /// <summary>
    /// Forwards to CloseBaseFileInterface with the same object, viewed as the file interface type.
    /// </summary>
    internal static unsafe void CloseFileInterface(
        SIFile* _this)
    {
        CloseBaseFileInterface((SIFileInterface*)_this);
    }

    [SpecialName]
    internal static unsafe CSLStringProxy* AssignStringProxy(
        CSLStringProxy* _this, 
        CSLStringProxy* in_ToCopy)
    {
        return _this;
    }

    /// <summary>
    /// Comparator in the C qsort and bsearch form: it reads one float behind each pointer and
    /// returns -1, 0 or 1. For example, 1.5 against 2.0 gives -1 and 2.0 against 1.5 gives 1. A NaN
    /// is neither less nor greater than anything, so it compares as equal.
    /// </summary>
    internal static unsafe int floatcompare(
        void* in1, 
        void* in2)
    {
        int result;
        float first = (*(float*)in1);
        float second = (*(float*)in2);
        int comparison;
        if (first < second)
        {
            comparison = -1;
        }
        else
        {
            if (first > second)
            {
                comparison = 1;
            }
            else
            {
                comparison = 0;
            }
        }
        result = comparison;
        return result;
    }

    internal static unsafe void ClearFloatArray(
        FloatArray* _this)
    {
        // Only a forward, so clearing twice does no harm: the second call finds a null buffer and
        // frees nothing.
        ReleaseFloatBuffer(_this);
    }

    internal static unsafe int GetFloatCount(
        FloatArray* _this)
    {
        int result = (*(int*)_this);
        return result;
    }

    internal static unsafe float* GetFloatAt(
        FloatArray* _this, 
        uint in_lIndex)
    {
        // The index is not checked against GetFloatCount. The result is the element's address, so
        // callers can write through it.
        float* result = *(float**)((byte*)_this + 8) + in_lIndex;
        return result;
    }

    internal static unsafe void ReleaseFloatBuffer(
        FloatArray* _this)
    {
        // delete runs only for a non-null buffer. Then the count, the int at offset 4 and the
        // buffer pointer are zeroed, while the comparator pointer at offset 12 is left as it was.
        if (*(void**)((byte*)_this + 8) != null)
        {
            delete(*(void**)((byte*)_this + 8));
        }
        *(int*)_this = 0;
        *(int*)((byte*)_this + 4) = 0;
        *(void**)((byte*)_this + 8) = null;
    }

    internal static unsafe int FindFloatIndex(
        FloatArray* _this, 
        float* key)
    {
        int result;
        // bsearch uses the comparator stored at offset 12 and expects the buffer to be sorted by
        // that same comparator, as SortFloats leaves it. With a count of 0 nothing is found and -1
        // is returned.
        float* found = (float*)bsearch(key, *(void**)((byte*)_this + 8), (uint)(*(int*)_this), 4u, *(void**)((byte*)_this + 12));
        if (found != null)
        {
            // Subtracting float pointers gives the index in elements. Example: for buffer 1, 3, 5
            // and key 5, found is the buffer plus 2, so 2 is returned; key 4 gives -1.
            int index = (int)(found - *(float**)((byte*)_this + 8));
            result = index;
        }
        else
        {
            result = -1;
        }
        return result;
    }

    /// <summary>
    /// The requested size is current count plus in_lNbElem. For example, a count of 5 and a request
    /// of 3 asks ResizeFloatArray for room for 8.
    /// </summary>
    internal static unsafe int ReserveFloats(
        FloatArray* _this, 
        int in_lNbElem)
    {
        int result = ResizeFloatArray(_this, (*(int*)_this) + in_lNbElem);
        return result;
    }

    internal static unsafe void SortFloats(
        FloatArray* _this)
    {
        // qsort sorts the count elements of 4 bytes each in place, using the comparator pointer at
        // offset 12. Equal values may end up in any relative order.
        qsort(*(void**)((byte*)_this + 8), (uint)(*(int*)_this), 4u, *(void**)((byte*)_this + 12));
    }

    /// <summary>
    /// Forwards to FindSubstring with the same arguments.
    /// </summary>
    internal static unsafe sbyte* strstr(
        sbyte* _Str, 
        sbyte* _SubStr)
    {
        sbyte* result = FindSubstring(_Str, _SubStr);
        return result;
    }

    internal static unsafe CSIBCString* AsStringFromParser(
        CXSIParser* _this)
    {
        // The parser object is read as a CSIBCString starting at its offset 0, with no adjustment.
        CSIBCString* result = (CSIBCString*)_this;
        return result;
    }

    internal static unsafe string BuildAbsolutePath(
        CSLScene* in_pScene, 
        string in_Path, 
        ContentImporterContext context)
    {
        int index;
        string result = "";
        // The scene file path comes from the scene's parser text and is copied into a managed
        // string.
        string scenePath = new string(GetText(AsStringFromParser(GetParser(in_pScene))));
        string[] sceneParts = scenePath.Split(new char[] { '\\' });
        // Both paths are split only on backslashes.
        string[] pathParts = in_Path.Split(new char[] { '\\' });
        int parentCount = 0;
        // Counts only leading ".." parts. A ".." after an ordinary part is copied into the result
        // as text.
        for (index = 0; index < pathParts.GetLength(0); index++)
        {
            if (pathParts[index] != "..")
            {
                break;
            }
            parentCount++;
        }
        // Copies the scene folders, leaving out the file name (the -1) and one more folder for
        // each leading "..". Example: scene C:\scenes\a\s.xsi with path ..\tex\w.pic gives
        // parentCount 1 and 4 scene parts, so this loop copies 2 of them: C:\scenes\.
        for (index = 0; index < sceneParts.GetLength(0) - parentCount - 1; index++)
        {
            result = string.Concat(result, sceneParts[index]);
            result = string.Concat(result, "\\");
        }
        // Adds the parts of in_Path between the ".." prefix and its last part, each followed by a
        // backslash; in the example that is tex\.
        for (index = parentCount; index < pathParts.GetLength(0) - 1; index++)
        {
            result = string.Concat(result, pathParts[index]);
            result = string.Concat(result, "\\");
        }
        // The last part is appended without a trailing separator, completing C:\scenes\tex\w.pic
        // in the example. With no leading "..", in_Path ends up in the scene file's own folder.
        result = string.Concat(result, pathParts[pathParts.GetLength(0) - 1]);
        return result;
    }

    internal static unsafe void DisposeStringArray(
        StringArray* _this)
    {
        // Frees only the buffer of string pointers; the strings the slots point to are not freed
        // here.
        ClearStringArray(_this);
    }

    /// <summary>
    /// Resets all three fields before the optional reserve, so ResizeStringArray never sees
    /// uninitialised memory. A count of 0 or less leaves the array empty with no buffer.
    /// </summary>
    internal static unsafe StringArray* InitStringArray(
        StringArray* _this, 
        int in_lNbElem)
    {
        *(int*)_this = 0;
        *(int*)((byte*)_this + 4) = 0;
        *(void**)((byte*)_this + 8) = null;
        if (in_lNbElem > 0)
        {
            ResizeStringArray(_this, in_lNbElem);
        }
        return _this;
    }

    internal static unsafe int GetStringCount(
        StringArray* _this)
    {
        int result = (*(int*)_this);
        return result;
    }

    internal static unsafe sbyte** GetStringAt(
        StringArray* _this, 
        uint in_lIndex)
    {
        // Returns the address of slot in_lIndex without checking it against the count, so callers
        // can store a string pointer into it.
        sbyte** result = *(sbyte***)((byte*)_this + 8) + in_lIndex;
        return result;
    }

    internal static unsafe void ClearStringArray(
        StringArray* _this)
    {
        // Same release sequence as ReleaseFloatBuffer: free a non-null buffer, zero both ints,
        // then null the pointer, so calling it a second time is harmless.
        if (*(void**)((byte*)_this + 8) != null)
        {
            delete(*(void**)((byte*)_this + 8));
        }
        *(int*)_this = 0;
        *(int*)((byte*)_this + 4) = 0;
        *(void**)((byte*)_this + 8) = null;
    }

    internal static unsafe int ReserveStrings(
        StringArray* _this, 
        int in_lNbElem)
    {
        // The requested size is the current count plus in_lNbElem; for example, 2 stored strings
        // and in_lNbElem 5 ask ResizeStringArray for 7.
        int result = ResizeStringArray(_this, (*(int*)_this) + in_lNbElem);
        return result;
    }

    internal static unsafe CSLXSIShape* GetShapeFromMesh(
        CSLXSIMesh* _this)
    {
        // The mesh stores its shape pointer at offset 104 and its vertex list at offset 108. Both
        // getters return the stored pointer without checking it.
        CSLXSIShape* result = *(CSLXSIShape**)((byte*)_this + 104);
        return result;
    }

    internal static unsafe CSLXSIVertexList* GetVertexListFromMesh(
        CSLXSIMesh* _this)
    {
        CSLXSIVertexList* result = *(CSLXSIVertexList**)((byte*)_this + 108);
        return result;
    }

    internal static unsafe CSLXSISubComponentAttributeList.EAttributeType GetAttributeType(
        CSLXSISubComponentAttributeList* _this)
    {
        // Reads an int at offset 112 and casts it, so a value with no named enum member comes back
        // as an unnamed enum value.
        CSLXSISubComponentAttributeList.EAttributeType result = (CSLXSISubComponentAttributeList.EAttributeType)(*(int*)((byte*)_this + 112));
        return result;
    }

    internal static unsafe AttributeStorage* GetAttributeStorage(
        CSLXSISubComponentAttributeList* _this)
    {
        // Unlike the other getters, this returns an address inside the list object at offset 96
        // rather than a pointer stored there. That address is valid only while the list object is.
        AttributeStorage* result = (AttributeStorage*)((byte*)_this + 96);
        return result;
    }

    internal static unsafe CSLBaseMaterial* GetMaterialFromTriangles(
        CSLXSITriangleList* _this)
    {
        // The triangle list stores its material pointer at offset 164, and it is returned as
        // stored.
        CSLBaseMaterial* result = *(CSLBaseMaterial**)((byte*)_this + 164);
        return result;
    }

    /// <summary>
    /// Sets the list up again as empty, freeing the buffer it owns.
    /// </summary>
    internal static unsafe void ResetFloatList(
        FloatList* _this)
    {
        ClearFloatList(_this);
    }

    internal static unsafe void ReleaseIntList(
        IntList* _this)
    {
        // ReleaseIntList and ReleaseFloatList only forward to their Clear methods, so they may be
        // called again on a list that is already cleared.
        ClearIntList(_this);
    }

    internal static unsafe void ReleaseFloatList(
        FloatList* _this)
    {
        ClearFloatList(_this);
    }

    /// <summary>
    /// Fields are cleared before ResizeIntList runs, for the same reason as InitStringArray.
    /// </summary>
    internal static unsafe IntList* InitIntList(
        IntList* _this, 
        int in_lNbElem)
    {
        *(int*)_this = 0;
        *(int*)((byte*)_this + 4) = 0;
        *(void**)((byte*)_this + 8) = null;
        if (in_lNbElem > 0)
        {
            ResizeIntList(_this, in_lNbElem);
        }
        return _this;
    }

    internal static unsafe int* GetIntAt(
        IntList* _this, 
        uint in_lIndex)
    {
        // Unchecked slot address, as in GetFloatAt: the index must be below the count stored at
        // offset 0.
        int* result = *(int**)((byte*)_this + 8) + in_lIndex;
        return result;
    }

    internal static unsafe void ClearIntList(
        IntList* _this)
    {
        if (*(void**)((byte*)_this + 8) != null)
        {
            delete(*(void**)((byte*)_this + 8));
        }
        *(int*)_this = 0;
        *(int*)((byte*)_this + 4) = 0;
        *(void**)((byte*)_this + 8) = null;
    }

    /// <summary>
    /// Fields are cleared before ResizeFloatList runs. A size of 0 or less leaves the list empty.
    /// </summary>
    internal static unsafe FloatList* InitFloatList(
        FloatList* _this, 
        int in_lNbElem)
    {
        *(int*)_this = 0;
        *(int*)((byte*)_this + 4) = 0;
        *(void**)((byte*)_this + 8) = null;
        if (in_lNbElem > 0)
        {
            ResizeFloatList(_this, in_lNbElem);
        }
        return _this;
    }

    internal static unsafe float* GetFloatListAt(
        FloatList* _this, 
        uint in_lIndex)
    {
        float* result = *(float**)((byte*)_this + 8) + in_lIndex;
        return result;
    }

    internal static unsafe void ClearFloatList(
        FloatList* _this)
    {
        if (*(void**)((byte*)_this + 8) != null)
        {
            delete(*(void**)((byte*)_this + 8));
        }
        *(int*)_this = 0;
        *(int*)((byte*)_this + 4) = 0;
        *(void**)((byte*)_this + 8) = null;
    }

    /// <summary>
    /// Placement form: returns _Where unchanged and allocates nothing. The size argument is not
    /// read, so the memory at _Where belongs to the caller.
    /// </summary>
    internal static unsafe void* @new(
        uint __unnamed000, 
        void* _Where)
    {
        void* result = _Where;
        return result;
    }

    internal static unsafe int GrowPtrList(
        PtrList* _this, 
        int in_lNewNbElem)
    {
        // Passes a fixed third argument of 2 to ResizePtrList. GrowFiList, GrowFjList, GrowFkList
        // and GrowFlList pass the same value to their own resize methods.
        int result = ResizePtrList(_this, in_lNewNbElem, 2);
        return result;
    }

    internal static unsafe int AppendPtrs(
        PtrList* _this, 
        int in_lNbElem)
    {
        // The target size is the current count plus in_lNbElem: with 4 entries and in_lNbElem 3,
        // GrowPtrList gets 7. AppendFiEntries through AppendFlEntries follow the same rule on
        // their own lists.
        int result = GrowPtrList(_this, (*(int*)_this) + in_lNbElem);
        return result;
    }

    internal static unsafe int AppendFiEntries(
        FiList* _this, 
        int in_lNbElem)
    {
        int result = GrowFiList(_this, (*(int*)_this) + in_lNbElem);
        return result;
    }

    internal static unsafe int AppendFjEntries(
        FjList* _this, 
        int in_lNbElem)
    {
        int result = GrowFjList(_this, (*(int*)_this) + in_lNbElem);
        return result;
    }

    internal static unsafe int AppendFkEntries(
        FkList* _this, 
        int in_lNbElem)
    {
        int result = GrowFkList(_this, (*(int*)_this) + in_lNbElem);
        return result;
    }

    internal static unsafe int AppendFlEntries(
        FlList* _this, 
        int in_lNbElem)
    {
        int result = GrowFlList(_this, (*(int*)_this) + in_lNbElem);
        return result;
    }

    internal static unsafe int GetPtrListCount(
        PtrList* _this)
    {
        int result = (*(int*)_this);
        return result;
    }

    internal static unsafe int GetPtrListCapacity(
        PtrList* _this)
    {
        // The Capacity getters read the int at offset 4 and the Count getters the int at offset 0,
        // the same first two fields that FloatArray, StringArray, IntList and FloatList use.
        int result = *(int*)((byte*)_this + 4);
        return result;
    }

    internal static unsafe int GrowFiList(
        FiList* _this, 
        int in_lNewNbElem)
    {
        int result = ResizeFiList(_this, in_lNewNbElem, 2);
        return result;
    }

    internal static unsafe int GrowFjList(
        FjList* _this, 
        int in_lNewNbElem)
    {
        int result = ResizeFjList(_this, in_lNewNbElem, 2);
        return result;
    }

    internal static unsafe int GrowFkList(
        FkList* _this, 
        int in_lNewNbElem)
    {
        int result = ResizeFkList(_this, in_lNewNbElem, 2);
        return result;
    }

    internal static unsafe int GrowFlList(
        FlList* _this, 
        int in_lNewNbElem)
    {
        int result = ResizeFlList(_this, in_lNewNbElem, 2);
        return result;
    }

    internal static unsafe int GetFiCount(
        FiList* _this)
    {
        int result = (*(int*)_this);
        return result;
    }

    internal static unsafe int GetFiCapacity(
        FiList* _this)
    {
        int result = *(int*)((byte*)_this + 4);
        return result;
    }

    internal static unsafe int GetFjCount(
        FjList* _this)
    {
        int result = (*(int*)_this);
        return result;
    }

    internal static unsafe int GetFjCapacity(
        FjList* _this)
    {
        int result = *(int*)((byte*)_this + 4);
        return result;
    }

    internal static unsafe int GetFkCount(
        FkList* _this)
    {
        int result = (*(int*)_this);
        return result;
    }

    internal static unsafe int GetFkCapacity(
        FkList* _this)
    {
        int result = *(int*)((byte*)_this + 4);
        return result;
    }

    internal static unsafe int GetFlCount(
        FlList* _this)
    {
        int result = (*(int*)_this);
        return result;
    }

    internal static unsafe int GetFlCapacity(
        FlList* _this)
    {
        int result = *(int*)((byte*)_this + 4);
        return result;
    }
}
