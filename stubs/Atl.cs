// Stand-in for ATL's library code, COM and the Windows calls it makes (atlbase.h, atlcom.h,
// atlwin.h, atlhost.h, ole32, oleaut32, kernel32): the type declarations the code reads by offset,
// the ATL routines it calls under obfuscated names, events, thunk memory and the CRT calls. No COM
// object exists here and the x86 window thunks cannot run: those routines keep their bookkeeping
// and take the failure path.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CAtlBaseModule { }
    [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct CAtlModule { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CAtlTransactionManager { }
    [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CAtlWinModule { }
    [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CAxFrameWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 236)] internal struct CAxHostWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CAxUIWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CComAutoDeleteCriticalSection { }
    [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct CComModule { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComObjectRootBase { }
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CComSafeDeleteCriticalSection { }
    [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CComTypeInfoHolder { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CDynamicStdCallThunk { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CExpansionVector { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CMessageMap { }
    [StructLayout(LayoutKind.Sequential, Size = 44)] internal struct CRegObject { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CWndProcThunk { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct _ATL_MODULE70 { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct _ATL_MSG { }
    [StructLayout(LayoutKind.Sequential, Size = 36)] internal struct _ATL_OBJMAP_ENTRY30 { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _ATL_REGMAP_ENTRY { }
    [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct _ATL_WIN_MODULE70 { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _AtlCreateWndData { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _U_MENUorID { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _U_RECT { }
    [StructLayout(LayoutKind.Sequential, Size = 13)] internal struct _stdcallthunk { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct akf { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComObjectRootEx_CComSingleThreadModel { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct aki { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ako { }
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct CComObjectRootEx_CComMultiThreadModel { }
    [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CWindowImpl_CAxFrameWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtr_IOleInPlaceActiveObject { }
    [StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CWindowImplBaseT_CWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CWindowImpl_CAxUIWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CWindowImpl_CAxHostWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct akw { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct IDispatchImpl_IAxWinAmbientDispatchEx { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct aky { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct akz { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ala { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct alb { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct alc { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtr_IDocHostUIHandlerDispatch { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtr_IFontDisp { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct alf { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ali { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct alj { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct alk { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct all { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct als { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct alt { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct alu { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct alv { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_ITypeInfo { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_ITypeInfo { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_ITypeInfo2 { }
    [StructLayout(LayoutKind.Sequential, Size = 36)] internal struct aml { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CAxWindowT_CWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CW2CWEX_128 { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IClassFactory2 { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IClassFactory2 { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IOleInPlaceActiveObject { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IOleInPlaceActiveObject { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IOleObject { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IOleObject { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct amw { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct amx { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IViewObjectEx { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IViewObjectEx { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IOleInPlaceObjectWindowless { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IOleInPlaceObjectWindowless { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IDocHostUIHandlerDispatch { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IFontDisp { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ang { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IObjectWithSite { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IObjectWithSite { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IOleClientSite { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IStream { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IPersistStreamInit { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IPersistStreamInit { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IOleControl { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IOleControl { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ans { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ant { }
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct anu { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CComEnumImpl_IEnumUnknown_IUnknown_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IAdviseSink { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CAutoStackPtr_wchar_t { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IAxWinHostWindowLic { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IAxWinHostWindowLic { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IAxWinHostWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IAxWinHostWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 244)] internal struct CComPolyObject_CAxHostWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 244)] internal struct CComContainedObject_CAxHostWindow { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct arl { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct arm { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct arn { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct aro { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IWMPPlayer4 { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IWMPPlayer4 { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IWindowsMediaLibrarySharingServices { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IWindowsMediaLibrarySharingServices { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IWMPLibrarySharingServices { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IWMPLibrarySharingServices { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IWMPFolderMonitorServices { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IWMPFolderMonitorServices { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ary { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtr_IDispatch { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct cc { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ce { }
    [StructLayout(LayoutKind.Sequential, Size = 48)] internal struct CAtlModuleT_CComModule { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct cq { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ct { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IDispatch { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IUnknown { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IUnknown { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IPersistStream { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IPersistStream { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CAutoVectorPtr_wchar_t { }
    [StructLayout(LayoutKind.Sequential, Size = 1028)] internal struct CTempBuffer_wchar_t_1024 { }
    [StructLayout(LayoutKind.Sequential, Size = 260)] internal struct CTempBuffer_wchar_t_256 { }
    [StructLayout(LayoutKind.Sequential, Size = 260)] internal struct CTempBuffer_BYTE_256 { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IConnectionPointContainer { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IConnectionPointContainer { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComPtrBase_IConnectionPoint { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _NoAddRefReleaseOnCComPtr_IConnectionPoint { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CComCritSecLock_CComCriticalSection { }
    // CSimpleArray<wchar_t> and CSimpleMap<LPWSTR, LPWSTR>: data +0, count/values +4, capacity/count +8.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CSimpleArray_wchar_t { [StructLayout(LayoutKind.Sequential, Size = 2)] internal struct Wrapper { } }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CSimpleMap_wchar_t_ptr_wchar_t_ptr { [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct Wrapper { } }
    // CRegParser: cursor +0, CRegObject* +4; its parse buffer: position +0, size +4, text +8.
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CRegParser { [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CParseBuffer { } }
    internal struct _ATL_SAFE_ALLOCA_IMPL { [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CAtlSafeAllocBufferManager_CCRTAllocator { } }
}

// COM interfaces: opaque, never dereferenced here.
internal struct IUnknown { }
internal struct IAdviseSink { }
internal struct IAxWinAmbientDispatch { }
internal struct IAxWinAmbientDispatchEx { }
internal struct IAxWinHostWindow { }
internal struct IAxWinHostWindowLic { }
internal struct IBindCtx { }
internal struct IClassFactory2 { }
internal struct IConnectionPoint { }
internal struct IConnectionPointContainer { }
internal struct IDocHostUIHandler { }
internal struct IDocHostUIHandlerDispatch { }
internal struct IEnumUnknown { }
internal struct IFontDisp { }
internal struct IMoniker { }
internal struct IObjectWithSite { }
internal struct IOleClientSite { }
internal struct IOleContainer { }
internal struct IOleControl { }
internal struct IOleControlSite { }
internal struct IOleInPlaceActiveObject { }
internal struct IOleInPlaceFrame { }
internal struct IOleInPlaceObjectWindowless { }
internal struct IOleInPlaceSite { }
internal struct IOleInPlaceSiteEx { }
internal struct IOleInPlaceSiteWindowless { }
internal struct IOleInPlaceUIWindow { }
internal struct IOleObject { }
internal struct IOleWindow { }
internal struct IParseDisplayName { }
internal struct IPersistStream { }
internal struct IPersistStreamInit { }
internal struct IRegistrarBase { }
internal struct IServiceProvider { }
internal struct IStream { }
internal struct ITypeInfo { }
internal struct ITypeInfo2 { }
internal struct IViewObjectEx { }
internal struct IWMPFolderMonitorServices { }
internal struct IWMPLibrarySharingServices { }
internal struct IWMPPlayer4 { }
internal struct IWindowsMediaLibrarySharingServices { }

// Windows and MFC types
internal struct tagSIZE { internal int cx, cy; }
internal struct _POINTL { internal int x, y; }
internal struct tagPOINTF { internal float x, y; }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct tagFORMATETC { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct tagSTGMEDIUM { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct tagOleMenuGroupWidths { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagWNDCLASSEXW { }
/// <summary>A window procedure in a 4-byte slot: its id in the handle table.</summary>
internal struct WNDPROC { internal int V; }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CButton { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPen { }

internal unsafe partial class Module1
{
    // ---- kernel32, user32, gdi32 calls the ATL code makes ----
    internal static int InterlockedIncrement(int* p) => System.Threading.Interlocked.Increment(ref *p);
    internal static int InterlockedDecrement(int* p) => System.Threading.Interlocked.Decrement(ref *p);
    internal static H GetCurrentProcess() => -1;
    /// <summary>
    /// Does nothing and reports success, while the Windows call flushes the processor's instruction
    /// cache for the given range.
    /// </summary>
    internal static int FlushInstructionCache(H hProcess, void* lpBaseAddress, uint dwSize) => 1;
    /// <summary>
    /// Throws a managed ExternalException that carries only the code and ignores flags and
    /// arguments, whereas Windows raises a structured exception whose flags and arguments reach the
    /// handler.
    /// </summary>
    internal static void RaiseException(uint code, uint flags, uint nArgs, H args) => throw new ExternalException("structured exception", (int)code);
    internal static int MulDiv(int a, int b, int c)
    {
        if (c == 0) return -1;
        long p = (long)a * b, q = (Math.Abs(p) + Math.Abs((long)c) / 2) / Math.Abs((long)c);
        q = (p < 0) != (c < 0) ? -q : q;
        return q > int.MaxValue || q < int.MinValue ? -1 : (int)q;
    }
    internal static char* CharNextW(char* p) => *p == '\0' ? p : p + 1;
    /// <summary>
    /// Compares ordinally, ignoring case, and treats null as an empty string, while the Windows
    /// lstrcmpiW compares by the user's locale.
    /// </summary>
    internal static int lstrcmpiW(char* a, char* b) => Math.Sign(string.Compare(Win32.Str(a) ?? "", Win32.Str(b) ?? "", StringComparison.OrdinalIgnoreCase));
    internal static int RedrawWindow(H hWnd, int lprcUpdate, H hrgnUpdate, uint flags) => RedrawWindow(hWnd, (tagRECT*)lprcUpdate, hrgnUpdate, flags);
    internal static int CallWindowProcW(WNDPROC proc, H hWnd, uint Msg, uint wParam, H lParam) => CallWindowProcW(proc.V, hWnd, Msg, wParam, lParam);
    /// <summary>
    /// Marks nothing invalid, so no repaint follows, yet it reports success as Windows does.
    /// </summary>
    internal static int InvalidateRgn(H hWnd, H hRgn, int bErase) => 1;
    internal static H SetCapture(H hWnd) { int old = Win32.Capture; Win32.Capture = hWnd; return old; }
    /// <summary>
    /// Fails for every class name, registered or not, and sets the last error, whereas Windows
    /// fills lpwcx and returns nonzero for a registered class.
    /// </summary>
    internal static int GetClassInfoExW(H hInstance, char* lpszClass, tagWNDCLASSEXW* lpwcx) { Win32.LastError = 1411; return 0; }
    /// <summary>
    /// Ignores style and width and keeps only the colour, unlike the gdi32 call, which builds the
    /// pen from all three.
    /// </summary>
    internal static H CreatePen(int style, int width, uint color) => Gdi(1, color);
    /// <summary>
    /// Paints nothing but still returns success.
    /// </summary>
    internal static int FillRect(H hdc, tagRECT* lprc, H hbr) => 1;
    internal static int WndGetDlgCtrlId(CWnd* w) => GetDlgCtrlID(Hwnd(w));
    internal static int DcSetBkMode(CDC* dc, int nBkMode) => SetBkMode(*(int*)((byte*)dc + 4), nBkMode);

    // ---- ole32, oleaut32: task memory and BSTRs in the low heap ----
    internal static void* CoTaskMemAlloc(uint cb) => LowHeap.Alloc(cb);
    internal static void CoTaskMemFree(void* pv) => LowHeap.Free(pv);
    internal static void* CoTaskMemRealloc(void* pv, uint cb)
    {
        void* p = LowHeap.Alloc(cb);
        if (p != null && pv != null) { uint n = Math.Min(cb, LowHeap.SizeOf(pv)); Buffer.MemoryCopy(pv, p, n, n); LowHeap.Free(pv); }
        return p;
    }
    internal static char* SysAllocString(char* psz) => psz == null ? null : SysAllocStringLen(psz, (uint)lstrlenW(psz));
    internal static int CoSuspendClassObjects() => 0;

    // ---- C runtime ----
    internal static void free(uint p) => LowHeap.Free((void*)p);
    internal static void* _recalloc(H p, uint count, uint size)
    {
        ulong n = (ulong)count * size;
        if (n > uint.MaxValue) return null;
        void* q = LowHeap.Alloc((uint)n);
        if (q == null) return null;
        if (p.V != 0) { uint keep = Math.Min((uint)n, LowHeap.SizeOf(p)); Buffer.MemoryCopy(p, q, keep, keep); LowHeap.Free(p); }
        return q;
    }
    /// <summary>wcsncpy_s: 0, EINVAL 22, ERANGE 34, STRUNCATE 80 when count is _TRUNCATE and src is cut.</summary>
    internal static int wcsncpy_s(char* dst, uint size, char* src, uint count)
    {
        if (count == 0 && dst == null && size == 0) return 0;
        // Errors come back only as return values, whereas the CRT's wcsncpy_s also calls the
        // invalid-parameter handler for EINVAL and ERANGE, and by default that handler ends the
        // process.
        if (dst == null || size == 0) return 22;
        if (count == 0) { *dst = '\0'; return 0; }
        if (src == null) { *dst = '\0'; return 22; }
        uint i = 0;
        for (; i < size && i < count && src[i] != '\0'; i++) dst[i] = src[i];
        if (i < size) { dst[i] = '\0'; return 0; }
        if (count == uint.MaxValue) { dst[size - 1] = '\0'; return 80; }
        *dst = '\0';
        return 34;
    }

    // ---- ATL ----
    internal static bool s_atlInitFailed;          // CAtlBaseModule::m_bInitFailed
    internal static bool s_perUserRegistration;          // per-user registration
    /// <summary>
    /// These are fixed numbers, while ATL gets both messages from RegisterWindowMessage at run
    /// time.
    /// </summary>
    internal static uint s_atlGetHostMessage = 0xC001; // registered WM_ATLGETHOST
    internal static uint s_atlGetControlMessage = 0xC002; // registered WM_ATLGETCONTROL
    internal static void* AllocStdCallThunk() => LowHeap.Alloc(13);
    internal static void FreeStdCallThunk(H pThunk) => LowHeap.Free(pThunk);
    internal static void OperatorDeleteArray(H p) => LowHeap.Free(p);
    /// <summary>
    /// Registers no window class and reports success, whereas ATL registers its control-hosting
    /// window classes here.
    /// </summary>
    internal static int AtlAxWinInit() => 1;
    internal static int AmbientDispid;

    /// <summary>CAxHostWindow::ReleaseAll: releases the control's COM pointers; none exist here.</summary>
    internal static void AxHostWindowReleaseAll(ATL.CAxHostWindow* b) { }
    internal static void AxHostWindowDestruct(ATL.CAxHostWindow* b) => AxHostWindowReleaseAll(b);
    /// <summary>CAxHostWindow::ActivateAx: nothing to activate succeeds; no control can be activated here.</summary>
    internal static int AxHostWindowActivateAx(ATL.CAxHostWindow* b, IUnknown* pUnkControl, bool bInited, H pStream) => pUnkControl == null ? 0 : -2147467262;
    /// <summary>CAxHostWindow::FireAmbientPropertyChange: no control listens; the last DISPID is kept.</summary>
    internal static int AxHostWindowFireAmbientPropertyChange(ATL.CAxHostWindow* b, int dispid) { AmbientDispid = dispid; return 0; }
    // CComPtr<T>::operator=: no COM object exists, so there is nothing to AddRef or Release.
    internal static void* ComPtrAssignDispatch(ATL.CComPtr_IDispatch* p, IDispatch* lp) { *(int*)p = (int)lp; return lp; }
    internal static void* ComPtrAssignInPlaceActiveObject(ATL.CComPtr_IOleInPlaceActiveObject* p, IOleInPlaceActiveObject* lp) { *(int*)p = (int)lp; return lp; }
    internal static void* ComPtrAssignDocHostUIHandlerDispatch(ATL.CComPtr_IDocHostUIHandlerDispatch* p, IDocHostUIHandlerDispatch* lp) { *(int*)p = (int)lp; return lp; }
    internal static void* ComPtrAssignFontDisp(ATL.CComPtr_IFontDisp* p, IFontDisp* lp) { *(int*)p = (int)lp; return lp; }

    /// <summary>CWindowImplBaseT constructor: hwnd +4, thunk +8 (its block +20), message +24, state +28, super proc +32.</summary>
    internal static void WindowImplBaseConstruct(ATL.CWindowImplBaseT_CWindow* b)
    {
        *(int*)((byte*)b + 4) = 0; *(int*)((byte*)b + 20) = 0; *(int*)((byte*)b + 24) = 0; *(int*)((byte*)b + 28) = 0;
        *(int*)((byte*)b + 32) = Win32.DefProc;
    }
    /// <summary>SubclassWindow: the x86 thunk that would route the window's messages cannot run here;
    /// the window and its procedure are recorded as ATL records them.</summary>
    internal static int WindowImplBaseSubclassWindow(ATL.CWindowImplBaseT_CWindow* b, H hWnd)
    {
        if (IsWindow(hWnd) == 0) return 0;
        *(int*)((byte*)b + 32) = GetWindowLongW(hWnd, -4);
        *(int*)((byte*)b + 4) = hWnd;
        return 1;
    }
    /// <summary>UnsubclassWindow: our thunk is never the active procedure, so only a forced call succeeds.</summary>
    internal static HWND__* WindowImplBaseUnsubclassWindow(ATL.CWindowImplBaseT_CWindow* b, int bForce)
    {
        int h = *(int*)((byte*)b + 4);
        if (h == 0 || bForce == 0) return null;
        SetWindowLongW(h, -4, *(int*)((byte*)b + 32));
        *(int*)((byte*)b + 32) = Win32.DefProc;
        *(int*)((byte*)b + 4) = 0;
        return (HWND__*)h;
    }
    /// <summary>Create-window data list of the window module: m_pThis +0, thread +4, next +8; list head +28.</summary>
    internal static void AtlWinModuleAddCreateWndData(ATL._ATL_WIN_MODULE70* m, ATL._AtlCreateWndData* d, void* pObject)
    {
        *(int*)d = (int)pObject;
        *(int*)((byte*)d + 4) = Environment.CurrentManagedThreadId;
        *(int*)((byte*)d + 8) = *(int*)((byte*)m + 28);
        *(int*)((byte*)m + 28) = (int)d;
    }
    /// <summary>
    /// Neither this routine nor the one above it takes the window-creation lock that ATL holds
    /// around this list, and threads are told apart by the managed thread id rather than by
    /// GetCurrentThreadId.
    /// </summary>
    internal static void* AtlWinModuleExtractCreateWndData(ATL._ATL_WIN_MODULE70* m)
    {
        for (int* link = (int*)((byte*)m + 28); *link != 0; link = (int*)(*link + 8))
        {
            if (*(int*)(*link + 4) != Environment.CurrentManagedThreadId) continue;
            int d = *link;
            *link = *(int*)(d + 8);
            return (void*)*(int*)d;
        }
        return null;
    }
    /// <summary>CComTypeInfoHolder::GetTI: no type library is registered here.</summary>
    internal static int ComTypeInfoHolderGetTI(ATL.CComTypeInfoHolder* b, uint lcid) => -2147319779;

    // CAtlModule: vtable +0, cbSize +4, lock count +8, term functions +12, critical section +16 (flag +40).
    internal static ATL.CAtlModule* AtlModuleConstruct(ATL.CAtlModule* b)
    {
        *(int*)((byte*)b + 4) = 48;
        *(int*)((byte*)b + 8) = 0;
        *(int*)((byte*)b + 12) = 0;
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)b + 16));
        *((byte*)b + 40) = 1;
        return b;
    }
    internal static void AtlModuleTerm(ATL.CAtlModule* b)
    {
        if (*(int*)((byte*)b + 4) == 0) return;
        if (*((byte*)b + 40) != 0) { *((byte*)b + 40) = 0; DeleteCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)b + 16)); }
        *(int*)((byte*)b + 4) = 0;
    }
    /// <summary>
    /// Returns S_OK without storing the object map, instance handle or library id, all of which
    /// CComModule::Init records in the module.
    /// </summary>
    internal static int ComModuleInit(ATL.CComModule* b, ATL._ATL_OBJMAP_ENTRY30* pObjMap, HINSTANCE__* h, _GUID* plibid) => 0;
    internal static void ComModuleTerm(ATL.CComModule* b) => AtlModuleTerm((ATL.CAtlModule*)b);
    /// <summary>UpdateRegistryFromResourceS: the registry script is a resource, and resources are
    /// not in the sources: ERROR_RESOURCE_TYPE_NOT_FOUND.</summary>
    internal static int AtlModuleUpdateRegistryFromResourceS(ATL.CAtlModule* b, H lpszRes, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries) => HResultFromWin32(1813);

    /// <summary>CParseBuffer::AddString: appends n chars, doubling the buffer as needed; FALSE on overflow or no memory.</summary>
    internal static int ParseBufferAddString(ATL.CRegParser.CParseBuffer* b, char* pch, int n)
    {
        int* f = (int*)b;
        int newSize = f[0] + n + 1;
        if (newSize <= f[0] || newSize <= n) return 0;
        if (newSize >= f[1])
        {
            while (newSize >= f[1]) { if (f[1] > int.MaxValue / 2) return 0; f[1] *= 2; }
            void* p = CoTaskMemRealloc((void*)f[2], (uint)f[1] * 2);
            if (p == null) return 0;
            f[2] = (int)p;
        }
        Buffer.MemoryCopy(pch, (char*)f[2] + f[0], (uint)n * 2, (uint)n * 2);
        f[0] += n;
        ((char*)f[2])[f[0]] = '\0';
        return 1;
    }
    /// <summary>CExpansionVector::ClearReplacements: frees each key (new[]) and value (CoTaskMem), then the arrays.</summary>
    internal static int ExpansionVectorClearReplacements(ATL.CExpansionVector* b)
    {
        int* f = (int*)b;
        for (int i = 0; i < f[2]; i++) { delete(((int*)f[0])[i]); CoTaskMemFree((void*)((int*)f[1])[i]); }
        DestroySimpleMap((ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr*)b);
        return 0;
    }
}
