// Stand-in for MFC's list, header, edit, scroll bar and image list controls, CMapPtrToPtr,
// CStringArray, CSingleLock and the CString, CWnd, CMenu and GDI routines that the quick list, the
// subclass hook chain and their neighbours call under obfuscated names. Library types keep the 32-bit
// layouts the code reads: a control's window handle at +32, CImageList's handle at +4, CStringArray
// data +4, size +8, capacity +12, grow-by +16.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CListCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CHeaderCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CEdit { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CScrollBar { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CImageList { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CSingleLock { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CMapPtrToPtr { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CStringArray { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct _HD_ITEMW { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagCREATESTRUCTW { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct IDispatch { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct IWMPRemoteMediaServices { }

internal unsafe partial class Module1
{
    // user32 and kernel32
    /// <summary>Window background and highlight text white, everything else black: no drawing here.</summary>
    internal static uint GetSysColor(int nIndex) => nIndex == 5 || nIndex == 14 ? 0xFFFFFFu : 0u;
    internal static int lstrlenW(char* s) => s == null ? 0 : Win32.Str(s).Length;
    /// <summary>The length copied, or the size needed (with the terminator) when the buffer is too small.</summary>
    internal static uint GetCurrentDirectoryW(uint nBufferLength, char* lpBuffer)
    {
        string dir = Environment.CurrentDirectory;
        if (lpBuffer == null || nBufferLength <= (uint)dir.Length) return (uint)dir.Length + 1;
        return (uint)Win32.CopyStr(dir, lpBuffer, (int)nBufferLength);
    }

    // C runtime: memcpy_s(dst, dstBytes, src, n); 22 (EINVAL) or 34 (ERANGE) on failure.
    internal static int memcpy_s(void* dst, uint dstBytes, H src, uint n)
    {
        if (n == 0) return 0;
        if (dst == null || src.V == 0) return 22;
        if (n > dstBytes) return 34;
        Buffer.MemoryCopy((void*)src, dst, dstBytes, n);
        return 0;
    }

    // CString: Empty, operator=(PCWSTR).
    internal static void CSimpleStringEmpty(ATL.CSimpleStringT* s) => SetCStr(s, "");
    internal static ATL.CStringT* CStringAssign(ATL.CStringT* s, char* text) { SetCStr(s, Win32.Str(text) ?? ""); return s; }

    // Runtime classes of CStatic and CObject.
    internal static CRuntimeClass* GetStaticClass() => RuntimeClass("CStatic");
    internal static CRuntimeClass* GetObjectClass() => RuntimeClass("CObject");

    // CWnd: GetStyle, PreTranslateMessage (no tooltips, not handled), and the handlers that only
    // run Default: OnHScroll, OnVScroll.
    internal static uint WndGetStyle(CWnd* w) => (uint)GetWindowLongW(Hwnd(w), -16);
    internal static int WndPreTranslateMessage(CWnd* w, tagMSG* pMsg) => 0;
    internal static void WndOnHScroll(CWnd* w, uint nSBCode, uint nPos, CScrollBar* pScrollBar) => WndDefault(w);
    internal static void WndOnVScroll(CWnd* w, uint nSBCode, uint nPos, CScrollBar* pScrollBar) => WndDefault(w);

    // Temporary wrappers from handles: CDC (DC at +4 and +8), CGdiObject, CImageList (+4), CMenu.
    internal static CDC* DcFromHandle(H hdc)
    {
        byte* dc = (byte*)LowHeap.Alloc(12);
        *(int*)(dc + 4) = hdc;
        *(int*)(dc + 8) = hdc;
        return (CDC*)dc;
    }
    internal static CGdiObject* GdiObjectFromHandle(H h) => GdiObjectFromHandle((void*)h);
    internal static CImageList* ImageListFromHandle(H himl) => himl.V == 0 ? null : (CImageList*)GdiObjectFromHandle((void*)himl);
    internal static CMenu* CMenuFromHandle(H hMenu) => hMenu.V == 0 ? null : (CMenu*)MenuFromHandle(hMenu);
    /// <summary>CDC::FillSolidRect: nothing is drawn; the list view stand-in logs it.</summary>
    internal static void DcFillSolidRect(CDC* dc, tagRECT* rect, uint color) => ListView.Fill(rect, color);

    /// <summary>
    /// CSingleLock::Unlock (sync object +0, acquired +8): the object is a CCriticalSection, its
    /// critical section at +8.
    /// </summary>
    internal static int SingleLockUnlock(CSingleLock* l)
    {
        int* p = (int*)l;
        if (p[2] != 0)
        {
            LeaveCriticalSection((_RTL_CRITICAL_SECTION*)(p[0] + 8));
            p[2] = 0;
        }
        return 1;
    }

    // CMapPtrToPtr: kept by key in the handle table from slot +4, count at +12; each value is a
    // 4-byte slot in the low heap.
    internal static Dictionary<int, IntPtr> PtrMap(CMapPtrToPtr* map, bool create)
    {
        var table = Handles.Get<Dictionary<int, IntPtr>>(*(int*)((byte*)map + 4));
        if (table == null && create) *(int*)((byte*)map + 4) = Handles.Add(table = new Dictionary<int, IntPtr>());
        return table;
    }
    /// <summary>CMapPtrToPtr::operator[]: the value slot of key, added (null) when missing.</summary>
    internal static void** PtrMapIndex(CMapPtrToPtr* map, void* key)
    {
        var table = PtrMap(map, true);
        if (!table.TryGetValue((int)key, out IntPtr slot)) { table[(int)key] = slot = (IntPtr)LowHeap.Alloc(4); *(int*)((byte*)map + 12) = table.Count; }
        return (void**)slot;
    }
    /// <summary>CMapPtrToPtr::RemoveKey: 1 when the key was there.</summary>
    internal static int PtrMapRemoveKey(CMapPtrToPtr* map, void* key)
    {
        var table = PtrMap(map, false);
        if (table == null || !table.TryGetValue((int)key, out IntPtr slot)) return 0;
        table.Remove((int)key);
        LowHeap.Free((void*)slot);
        *(int*)((byte*)map + 12) = table.Count;
        return 1;
    }
    /// <summary>CMapPtrToPtr::Lookup: 1 and the value when the key is there.</summary>
    internal static int PtrMapLookup(CMapPtrToPtr* map, void* key, void** rValue)
    {
        var table = PtrMap(map, false);
        if (table == null || !table.TryGetValue((int)key, out IntPtr slot)) return 0;
        *(int*)rValue = *(int*)slot;
        return 1;
    }

    // CStringArray: data +4, size +8, capacity +12, grow-by +16; 4-byte CString elements.
    /// <summary>CStringArray::SetSize: new elements are empty strings, dropped ones are destroyed.</summary>
    internal static void StringArraySetSize(CStringArray* a, int newSize, int growBy)
    {
        int* p = (int*)a;
        if (newSize < 0) AfxThrowInvalidArgException();
        for (int i = newSize; i < p[2]; i++) CStringDestruct((ATL.CStringT*)(p[1] + i * 4));
        int kept = Math.Min(p[2], newSize);
        ArraySetSize(a, newSize, growBy, 4);
        for (int i = kept; i < newSize; i++) CStringConstruct((ATL.CStringT*)(p[1] + i * 4));
    }
    /// <summary>CStringArray::SetAtGrow: grows to index + 1 when needed, then assigns.</summary>
    internal static void StringArraySetAtGrow(CStringArray* a, int index, ATL.CStringT* newElement)
    {
        if (index < 0) AfxThrowInvalidArgException();
        if (index >= *((int*)a + 2)) StringArraySetSize(a, index + 1, -1);
        CStringAssign((ATL.CStringT*)(*((int*)a + 1) + index * 4), newElement);
    }
    /// <summary>~CStringArray: destroys the elements and frees the data.</summary>
    internal static void StringArrayDestruct(CStringArray* a) => StringArraySetSize(a, 0, -1);
}
