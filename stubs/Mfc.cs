// Stand-in for MFC, the C runtime and the C++ library the program was linked with: message maps and
// their dispatch, CWnd/CDialog/CFrameWnd behaviour the code calls, CString, the collections and
// archives it reads by offset, atexit, and the thread and module state. Obfuscated names are the
// library routines the code calls under them.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal unsafe struct AFX_MSGMAP
{
    // delegate*<AFX_MSGMAP*>, kept as void*: Mono cannot lay out a struct whose function pointer
    // field names the struct itself.
    internal void* pfnGetBaseMap;
    internal AFX_MSGMAP_ENTRY* lpEntries;
}

internal unsafe struct AFX_MSGMAP_ENTRY
{
    internal uint nMessage, nCode, nID, nLastID;
    internal AfxSig nSig;
    internal void* pfn;
}

/// <summary>Handler signatures, as MFC's AfxSig values name them.</summary>
internal enum AfxSig
{
    end, vv, vw, lwl, v_u_pt, hbr, is_create, v_i_dis, notify, v_menu_u_b, b_dc, v_b_u, vv_cmd,
}

/// <summary>The virtual functions MFC calls on the program's window classes; its id is slot +0.</summary>
internal unsafe class Vtbl
{
    internal static readonly List<Vtbl> All = new List<Vtbl> { new Vtbl() };
    internal delegate*<void*, AFX_MSGMAP*> GetMessageMap;
    internal delegate*<void*, int> OnInitDialog;
    internal delegate*<void*, CDataExchange*, void> DoDataExchange;
    internal delegate*<void*, void> OnOK, OnCancel, PostNcDestroy;
    internal delegate*<void*, tagMSG*, int> PreTranslateMessage;
    internal int Id;
    internal Vtbl Register() { Id = All.Count; All.Add(this); return this; }
    internal static Vtbl Of(void* obj) { int i = *(int*)obj; return i > 0 && i < All.Count ? All[i] : All[0]; }
}

internal static unsafe class Afx
{
    internal static byte* ModuleState, ThreadState, Thread;
    internal static readonly Dictionary<int, int> Permanent = new Dictionary<int, int>();
    internal static readonly Dictionary<int, int> Super = new Dictionary<int, int>();
    internal static readonly List<IntPtr> AtExit = new List<IntPtr>();
    internal static int WndProcId;
    internal static int ModalDepth;

    static Afx()
    {
        ModuleState = (byte*)LowHeap.Alloc(64);
        ThreadState = (byte*)LowHeap.Alloc(256);
        Thread = (byte*)LowHeap.Alloc(128);
        WndProcId = Handles.Add((WndProc)AfxWndProc);
    }

    internal static AFX_MSGMAP* Map(delegate*<AFX_MSGMAP*> baseMap, params AFX_MSGMAP_ENTRY[] entries)
    {
        var map = (AFX_MSGMAP*)Marshal.AllocHGlobal(sizeof(AFX_MSGMAP));
        var e = (AFX_MSGMAP_ENTRY*)Marshal.AllocHGlobal(sizeof(AFX_MSGMAP_ENTRY) * (entries.Length + 1));
        for (int i = 0; i < entries.Length; i++) e[i] = entries[i];
        e[entries.Length] = default;
        map->pfnGetBaseMap = (void*)baseMap;
        map->lpEntries = e;
        return map;
    }

    /// <summary>A modal loop: the typed actions run until done.</summary>
    internal static void RunModal(Func<bool> done)
    {
        ModalDepth++;
        try { Host.RunLoop(done); }
        finally { ModalDepth--; }
    }

    internal static AFX_MSGMAP_ENTRY On(uint msg, AfxSig sig, void* pfn) => new AFX_MSGMAP_ENTRY { nMessage = msg, nSig = sig, pfn = pfn };
    internal static AFX_MSGMAP_ENTRY Command(uint id, void* pfn, uint code = 0) => new AFX_MSGMAP_ENTRY { nMessage = 0x0111, nCode = code, nID = id, nLastID = id, nSig = AfxSig.vv, pfn = pfn };
    internal static AFX_MSGMAP_ENTRY Notify(uint code, uint id, void* pfn) => new AFX_MSGMAP_ENTRY { nMessage = 0x004E, nCode = code, nID = id, nLastID = id, nSig = AfxSig.notify, pfn = pfn };

    internal static void Attach(void* wnd, int hwnd)
    {
        *(int*)((byte*)wnd + 32) = hwnd;
        Permanent[hwnd] = (int)wnd;
        Wnd w = Win32.W(hwnd);
        if (w != null && w.Proc != WndProcId)
        {
            Super[hwnd] = w.Proc;
            w.Proc = WndProcId;
        }
        if (w != null) w.Object = (int)wnd;
    }

    /// <summary>Creates an MFC window object's window and attaches the object to it.</summary>
    internal static int CreateWindow(void* wnd, string cls, int style, int parent, int id)
    {
        Wnd w = Win32.Create(cls, "", style, parent, id);
        Attach(wnd, w.Handle);
        return w.Handle;
    }

    internal static int FromHandle(int hwnd)
    {
        if (hwnd == 0 || Win32.W(hwnd) == null) return 0;
        if (Permanent.TryGetValue(hwnd, out int p)) return p;
        // A handle with no object gets a 36-byte block holding only the handle at +32, stored in
        // Permanent and never freed. MFC instead makes a temporary CWnd in its temporary map and
        // deletes it at idle time.
        byte* tmp = (byte*)LowHeap.Alloc(36);
        *(int*)(tmp + 32) = hwnd;
        Permanent[hwnd] = (int)tmp;
        return (int)tmp;
    }

    /// <summary>The control with this id in the dialog, created on first request.</summary>
    internal static int DlgItem(int parent, int id)
    {
        int h = Module1.GetDlgItem(parent, id);
        if (h == 0 && Win32.W(parent) != null)
        {
            h = Win32.Create("control", "", 0x50000000, parent, id).Handle;
        }
        return h;
    }

    internal static int AfxWndProc(int hwnd, uint msg, uint wp, int lp)
    {
        if (!Permanent.TryGetValue(hwnd, out int obj)) return Win32.DefWindowProc(hwnd, msg, wp, lp);
        tagMSG saved = *(tagMSG*)(ThreadState + 88);
        *(tagMSG*)(ThreadState + 88) = new tagMSG { hwnd = hwnd, message = msg, wParam = wp, lParam = lp };
        try
        {
            if (OnWndMsg((void*)obj, hwnd, msg, wp, lp, out int result)) return result;
            return Default(hwnd, msg, wp, lp);
        }
        finally
        {
            *(tagMSG*)(ThreadState + 88) = saved;
            if (msg == 0x0082) NcDestroy(hwnd, (void*)obj);
        }
    }

    private static void NcDestroy(int hwnd, void* obj)
    {
        Permanent.Remove(hwnd);
        Super.Remove(hwnd);
        Vtbl vt = Vtbl.Of(obj);
        if (vt.PostNcDestroy != null) vt.PostNcDestroy(obj);
    }

    internal static int Default(int hwnd, uint msg, uint wp, int lp)
    {
        Wnd w = Win32.W(hwnd);
        if (w != null && w.Class == "#32770" && Permanent.TryGetValue(hwnd, out int obj))
        {
            Vtbl vt = Vtbl.Of((void*)obj);
            if (msg == 0x0110) return vt.OnInitDialog != null ? vt.OnInitDialog((void*)obj) : Module1.DialogOnInitDialog((CDialog*)obj);
            if (msg == 0x0010) { Win32.Send(hwnd, 0x0111, 2, 0); return 0; }
            if (msg == 0x0111 && lp == 0 || msg == 0x0111 && (wp >> 16) == 0 && ((wp & 0xFFFF) == 1 || (wp & 0xFFFF) == 2))
            {
                if ((wp & 0xFFFF) == 1) { if (vt.OnOK != null) vt.OnOK((void*)obj); else Module1.EndDialog(hwnd, 1); return 0; }
                if ((wp & 0xFFFF) == 2) { if (vt.OnCancel != null) vt.OnCancel((void*)obj); else Module1.EndDialog(hwnd, 2); return 0; }
            }
        }
        if (Super.TryGetValue(hwnd, out int super)) return Win32.Call(super, hwnd, msg, wp, lp);
        return Win32.DefWindowProc(hwnd, msg, wp, lp);
    }

    private static bool OnWndMsg(void* obj, int hwnd, uint msg, uint wp, int lp, out int result)
    {
        if (Module1.ReflectToChild(hwnd, msg, wp, lp, out result)) return true;
        uint code = 0, id = 0;
        if (msg == 0x0111) { code = wp >> 16; id = wp & 0xFFFF; }
        else if (msg == 0x004E && lp != 0) { id = *(uint*)((byte*)lp + 4); code = *(uint*)((byte*)lp + 8); }
        AFX_MSGMAP_ENTRY* e = Find(obj, msg, code, id);
        if (e == null && msg == 0x004E) e = Find(obj, msg);   // ON_MESSAGE(WM_NOTIFY) takes what no ON_NOTIFY does
        if (e == null) return false;
        result = Invoke(e, obj, msg, wp, lp);
        return true;
    }

    /// <summary>The entry for the message in the object's message map or its bases (a command or
    /// notification also by code and id), or null.</summary>
    internal static AFX_MSGMAP_ENTRY* Find(void* obj, uint msg, uint code = 0, uint id = 0)
    {
        Vtbl vt = Vtbl.Of(obj);
        if (vt.GetMessageMap == null) return null;
        for (AFX_MSGMAP* map = vt.GetMessageMap(obj); map != null; map = map->pfnGetBaseMap == null ? null : ((delegate*<AFX_MSGMAP*>)map->pfnGetBaseMap)())
        {
            for (AFX_MSGMAP_ENTRY* e = map->lpEntries; e != null && e->nSig != AfxSig.end; e++)
            {
                if (e->nMessage != msg) continue;
                if ((msg == 0x0111 || msg == 0x004E) && (e->nCode != code || id < e->nID || id > e->nLastID)) continue;
                return e;
            }
        }
        return null;
    }

    private static int Invoke(AFX_MSGMAP_ENTRY* e, void* obj, uint msg, uint wp, int lp)
    {
        switch (e->nSig)
        {
            case AfxSig.vv: ((delegate*<void*, void>)e->pfn)(obj); return 0;
            case AfxSig.vw: ((delegate*<void*, uint, void>)e->pfn)(obj, wp); return 0;
            case AfxSig.lwl: return ((delegate*<void*, uint, int, int>)e->pfn)(obj, wp, lp);
            case AfxSig.v_u_pt: ((delegate*<void*, uint, CPoint, void>)e->pfn)(obj, wp, new CPoint { x = (short)lp, y = lp >> 16 }); return 0;
            case AfxSig.hbr: return (int)((delegate*<void*, CDC*, CWnd*, uint, HBRUSH__*>)e->pfn)(obj, Module1.DcFromHandle(wp), (CWnd*)FromHandle(lp), msg - 0x0132);
            case AfxSig.is_create: return ((delegate*<void*, void*, int>)e->pfn)(obj, (void*)lp);
            case AfxSig.v_i_dis: ((delegate*<void*, int, tagDRAWITEMSTRUCT*, void>)e->pfn)(obj, (int)wp, (tagDRAWITEMSTRUCT*)lp); return 1;
            case AfxSig.notify: { int r = 0; ((delegate*<void*, tagNMHDR*, int*, void>)e->pfn)(obj, (tagNMHDR*)lp, &r); return r; }
            case AfxSig.v_menu_u_b: ((delegate*<void*, CMenu*, uint, int, void>)e->pfn)(obj, (CMenu*)Module1.MenuFromHandle((int)wp), (uint)(lp & 0xFFFF), lp >> 16); return 0;
            // This passes a null CDC, where MFC passes CDC::FromHandle of the device context in
            // wParam, so a handler with this signature never receives its DC in this stub.
            case AfxSig.b_dc: return ((delegate*<void*, CDC*, int>)e->pfn)(obj, null);
            case AfxSig.v_b_u: ((delegate*<void*, int, uint, void>)e->pfn)(obj, (int)wp, (uint)lp); return 0;
        }
        return 0;
    }
}

internal unsafe partial class Module1
{
    // Thread and module state: +4 of the module state is the application object; +88 of the thread
    // state is the message being handled; +64 of the thread is its OLE message filter.
    internal static unsafe void* AfxGetModuleState() => Afx.ModuleState;
    internal static unsafe void* AfxGetThreadState() => Afx.ThreadState;
    internal static unsafe CWinThread* AfxGetThread() => (CWinThread*)Afx.Thread;
    /// <summary>
    /// This always returns the same fixed instance handle and ignores both arguments, whereas MFC
    /// searches the application's resource modules for the named resource.
    /// </summary>
    internal static HINSTANCE__* AfxFindResourceHandle(H lpszName, H lpszType) => (HINSTANCE__*)0x400000;
    /// <summary>The string table is not in the sources: no string is found.</summary>
    internal static int AfxLoadString(uint nIDS, char* lpszBuf, uint nMaxBuf) { if (lpszBuf != null && nMaxBuf > 0) *lpszBuf = '\0'; return 0; }
    /// <summary>
    /// This is always null in this stub, where MFC returns the process-wide string manager that
    /// CString allocations go through.
    /// </summary>
    internal static ATL.IAtlStringMgr* AfxGetStringManager() => null;
    private static readonly Dictionary<string, IntPtr> s_runtimeClasses = new Dictionary<string, IntPtr>();
    /// <summary>The runtime class record of an MFC class, one static record each.</summary>
    internal static CRuntimeClass* RuntimeClass(string name)
    {
        lock (s_runtimeClasses)
        {
            // Each name gets a 24-byte block that this stub never fills, so only the record's
            // address tells classes apart. MFC's static records carry the class name, object size,
            // schema and base class.
            if (!s_runtimeClasses.TryGetValue(name, out IntPtr p)) s_runtimeClasses[name] = p = (IntPtr)LowHeap.Alloc(24);
            return (CRuntimeClass*)p;
        }
    }

    /// <summary>
    /// Each of these throws a .NET exception, where MFC throws a heap-allocated object derived from
    /// CException (CMemoryException, COleException, CInvalidArgException, CArchiveException). The
    /// archive name is ignored and only the cause goes into the message.
    /// </summary>
    internal static void AfxThrowMemoryException() => throw new OutOfMemoryException();
    internal static void AfxThrowOleException(int sc) => throw new COMException("OLE exception", sc);
    internal static void AfxThrowInvalidArgException() => throw new ArgumentException();
    internal static void AfxThrowArchiveException(int cause, char* lpszArchiveName) => throw new System.IO.IOException("archive exception " + cause);
    internal static void AfxThrowArchiveException(int cause, int lpszArchiveName) => AfxThrowArchiveException(cause, (char*)lpszArchiveName);

    // C runtime
    internal static void _atexit_m(delegate*<void> f) => Afx.AtExit.Add((IntPtr)f);
    internal static void RunAtExit()
    {
        for (int i = Afx.AtExit.Count - 1; i >= 0; i--) ((delegate*<void>)Afx.AtExit[i])();
        Afx.AtExit.Clear();
    }
    internal static void* memmove(void* dst, void* src, uint n) { Buffer.MemoryCopy(src, dst, n, n); return dst; }
    internal static void* memcpy(void* dst, void* src, uint n) { Buffer.MemoryCopy(src, dst, n, n); return dst; }
    internal static char* wcsncpy(char* dst, char* src, uint n)
    {
        uint i = 0;
        for (; i < n && src[i] != 0; i++) dst[i] = src[i];
        for (; i < n; i++) dst[i] = '\0';
        return dst;
    }
    internal static long _time64(long* t)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (t != null) *t = now;
        return now;
    }
    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> dtor, void* obj) => dtor(obj);

    // C++ library
    internal static void ContainerBaseOrphanAll(std._Container_base0* b) { }
    internal static void ExceptionDestruct(std.exception* b) { }
    /// <summary>
    /// This does nothing here, where the library's increment raises the locale implementation's
    /// reference count.
    /// </summary>
    internal static void LocaleIncref(int impl) { }
    internal static void __ExceptionPtrCopy(void* dst, void* src) { *(long*)dst = *(long*)src; }
    private static void* Allocate(uint count, uint size)
    {
        if (count > 0 && size > uint.MaxValue / count) throw new OutOfMemoryException();
        return count == 0 ? null : LowHeap.Alloc(count * size);
    }
    internal static char* StdAllocateChars(uint count, char* hint) => (char*)Allocate(count, 2);
    internal static SUPPLICANT_INFO_t* StdAllocateSupplicants(uint count, SUPPLICANT_INFO_t* hint) => (SUPPLICANT_INFO_t*)Allocate(count, 16);
    internal static CTrayFrame** StdAllocateTrayFramePtrs(uint count, int hint) => (CTrayFrame**)Allocate(count, 4);
    internal static ATL.CStringT* StdAllocateCStrings(uint count, ATL.CStringT* hint) => (ATL.CStringT*)Allocate(count, 4);
    /// <summary>vector::reserve for one more: capacity grows by half, elements move by memcpy.</summary>
    private static void Grow(void* vec, uint extra, uint elem)
    {
        int* v = (int*)vec;
        uint size = (uint)(v[1] - v[0]) / elem, cap = (uint)(v[2] - v[0]) / elem;
        if (size + extra <= cap) return;
        uint want = Math.Max(size + extra, cap + cap / 2);
        byte* nb = (byte*)Allocate(want, elem);
        if (v[0] != 0) { Buffer.MemoryCopy((void*)v[0], nb, size * elem, size * elem); LowHeap.Free((void*)v[0]); }
        v[0] = (int)nb; v[1] = (int)(nb + size * elem); v[2] = (int)(nb + want * elem);
    }
    internal static void SupplicantVectorReserve(std.vector_SUPPLICANT_INFO_t* b, uint n) => Grow(b, n, 16);
    internal static void TrayFrameVectorReserve(std.vector_CTrayFrame_ptr* b, uint n) => Grow(b, n, 4);
    internal static void StringVectorReserve(std.vector_CString* b, uint n) => Grow(b, n, 4);
    internal static SUPPLICANT_INFO_t* SupplicantUninitializedMove(SUPPLICANT_INFO_t* first, SUPPLICANT_INFO_t* last, SUPPLICANT_INFO_t* dest, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; first < last; first++, dest++) *dest = *first;
        return dest;
    }
    internal static ATL.CStringT* StringUninitializedMoveNonscalar(ATL.CStringT* first, ATL.CStringT* last, ATL.CStringT* dest, std.allocator_CString* al, void* hint, std._Nonscalar_ptr_iterator_tag tag)
    {
        for (; first < last; first = (ATL.CStringT*)((byte*)first + 4), dest = (ATL.CStringT*)((byte*)dest + 4)) CStringConstruct(dest, first);
        return dest;
    }
    internal static void SupplicantAllocatorDestroy(std.allocator_SUPPLICANT_INFO_t* al, SUPPLICANT_INFO_t* p) { }
    /// <summary>wstring::assign(right, pos, n): buffer +0 (inline when capacity &lt; 8), size +16, capacity +20.</summary>
    internal static std.wstring* WstringAssign(std.wstring* b, std.wstring* right, uint pos, uint n)
    {
        uint size = *(uint*)((byte*)right + 16);
        // A pos past the end throws ArgumentOutOfRangeException here, where the library throws
        // std::out_of_range.
        if (pos > size) throw new ArgumentOutOfRangeException();
        n = Math.Min(n, size - pos);
        char* src = (*(uint*)((byte*)right + 20) >= 8 ? (char*)*(int*)right : (char*)right) + pos;
        string s = new string(src, 0, (int)n);
        char* dst;
        if (n < 8) { dst = (char*)b; *(uint*)((byte*)b + 20) = 7; }
        else { dst = (char*)LowHeap.Alloc(n * 2 + 2); *(int*)b = (int)dst; *(uint*)((byte*)b + 20) = n; }
        for (int i = 0; i < n; i++) dst[i] = s[i];
        dst[n] = '\0';
        *(uint*)((byte*)b + 16) = n;
        return b;
    }

    // CString: a 4-byte slot holding the text; the length sits 12 bytes before it.
    internal static string CStr(void* s) => *(int*)s == 0 ? "" : new string((char*)*(int*)s);
    internal static void SetCStr(void* s, string v)
    {
        byte* p = (byte*)LowHeap.Alloc((uint)(16 + v.Length * 2 + 2));
        *(int*)(p + 4) = v.Length;
        *(int*)(p + 8) = v.Length;
        *(int*)(p + 12) = 1;
        char* t = (char*)(p + 16);
        for (int i = 0; i < v.Length; i++) t[i] = v[i];
        t[v.Length] = '\0';
        int old = *(int*)s;
        *(int*)s = (int)t;
        if (old != 0) LowHeap.Free((byte*)old - 16);
    }
    internal static ATL.CStringT* CStringConstruct(ATL.CStringT* s) { *(int*)s = 0; SetCStr(s, ""); return s; }
    internal static ATL.CStringT* CStringConstruct(ATL.CStringT* s, char* text) { *(int*)s = 0; SetCStr(s, Win32.Str(text) ?? ""); return s; }
    internal static void CStringDestruct(ATL.CStringT* s) { if (*(int*)s != 0) LowHeap.Free((byte*)*(int*)s - 16); *(int*)s = 0; }
    /// <summary>
    /// Assignment and copy construction give the target its own new buffer with the text copied,
    /// where ATL shares the source buffer and raises its reference count at +12. CStringDestruct
    /// accordingly frees the buffer without looking at that count.
    /// </summary>
    internal static ATL.CStringT* CStringAssign(ATL.CStringT* s, ATL.CStringT* src) { SetCStr(s, CStr(src)); return s; }
    internal static ATL.CStringT* CStringConstruct(ATL.CStringT* s, ATL.CStringT* src) { *(int*)s = 0; SetCStr(s, CStr(src)); return s; }

    // Collections: CPtrList (head +4, tail +8, count +12; node next +0, prev +4, data +8) and
    // CMapStringToPtr, kept by key in the handle table from slot +4.
    internal static __POSITION* PtrListAddTail(CPtrList* list, void* data)
    {
        int* e = (int*)ListAddTailInline(list, 4);
        *e = (int)data;
        return (__POSITION*)(e - 2);
    }
    internal static void** MapStringToPtrIndex(CMapStringToPtr* map, char* key)
    {
        var table = StrMap(map, true);
        string k = Win32.Str(key);
        if (!table.TryGetValue(k, out IntPtr slot)) { table[k] = slot = (IntPtr)LowHeap.Alloc(4); *(int*)((byte*)map + 12) = table.Count; }
        return (void**)slot;
    }
    /// <summary>CArray::SetSize for 16-byte elements.</summary>
    internal static void PeerInfoArraySetSize(CArray_PeerInfoData* a, int size, int growBy) => ArraySetSize(a, size, growBy, 16);

    // CArchive over a stream kept in the handle table from slot +4; mode +24 (1 = load).
    private static System.IO.Stream ArchiveStream(CArchive* ar) => Handles.Get<System.IO.Stream>(*(int*)((byte*)ar + 4));
    internal static uint ArchiveRead(CArchive* ar, void* buf, uint n) => (uint)StreamRead(ArchiveStream(ar), buf, n);
    internal static void ArchiveWrite(CArchive* ar, void* buf, uint n) => StreamWrite(ArchiveStream(ar), buf, n);
    /// <summary>Up to n bytes of the stream into a native buffer; the count read.</summary>
    internal static int StreamRead(System.IO.Stream s, void* buf, uint n)
    {
        byte[] b = new byte[n];
        int got = s.Read(b, 0, (int)n);
        Marshal.Copy(b, 0, (IntPtr)buf, got);
        return got;
    }
    internal static void StreamWrite(System.IO.Stream s, void* buf, uint n)
    {
        byte[] b = new byte[n];
        if (n > 0) Marshal.Copy((IntPtr)buf, b, 0, (int)n);
        s.Write(b, 0, (int)n);
    }
    internal static uint ArchiveReadCount(CArchive* ar)
    {
        ushort w;
        if (ArchiveRead(ar, &w, 2) != 2) AfxThrowArchiveException(3, 0);
        if (w != 0xFFFF) return w;
        uint d;
        if (ArchiveRead(ar, &d, 4) != 4) AfxThrowArchiveException(3, 0);
        return d;
    }
    internal static void ArchiveWriteCount(CArchive* ar, uint count)
    {
        if (count < 0xFFFF) { ushort w = (ushort)count; ArchiveWrite(ar, &w, 2); }
        else { ushort w = 0xFFFF; ArchiveWrite(ar, &w, 2); ArchiveWrite(ar, &count, 4); }
    }
}
