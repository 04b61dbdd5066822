// Stand-in for the MFC controls, the common-control types and the Wi-Fi Direct library calls that
// the Wi-Fi Direct dialogs and pages (Module1.WifiDirectPages.cs, Module1.P2PDialogs.cs) use.
using System;
using System.Runtime.InteropServices;

// The HotspotHelper assembly that Module1.WifiDirectPages.cs imports; nothing of it is used.
namespace HotspotHelper { internal static class Imported { } }
namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CString { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CSimpleString { }
}
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CIPAddressCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CEvent { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CMapStringToString { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct tagSCROLLINFO { }
[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct tagLVCOLUMNW { }
// Peernet: a peer (name at +0, MAC address at +66) and a discovery result list (count +0, peers from +4).
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct _PEERNET_WFD_PEER_INFO { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _PEERNET_WFD_DISCOVER_INFO_LIST { }

/// <summary>The list view and IP address controls, answering from the window's own state.</summary>
internal static unsafe class CommonControls
{
    private static int s_ipAddress;

    /// <summary>Gives a dialog's control the list view's answers (items, item data, selection).</summary>
    internal static void ListView(int hwnd) => global::ListView.Attach(hwnd);

    /// <summary>Gives a dialog's control the IP address control's answers; the address is its text "a.b.c.d".</summary>
    internal static void IpAddress(int hwnd) => SetProc(hwnd, "SysIPAddress32", s_ipAddress != 0 ? s_ipAddress : s_ipAddress = Handles.Add((WndProc)IpAddressProc));

    private static void SetProc(int hwnd, string cls, int proc)
    {
        Wnd w = Win32.W(hwnd);
        if (w == null || w.Class == cls) return;
        w.Class = cls;
        if (Afx.Super.ContainsKey(hwnd)) Afx.Super[hwnd] = proc; else w.Proc = proc;
    }

    private static int IpAddressProc(int h, uint msg, uint wp, int lp)
    {
        Wnd w = Win32.W(h);
        switch (msg)
        {
            case 0x0466:                                                                        // IPM_GETADDRESS
            {
                string[] f = w.Text.Split('.');
                uint a = 0;
                int filled = 0;
                for (int i = 0; i < 4; i++)
                {
                    uint v = 0;
                    if (i < f.Length && uint.TryParse(f[i], out v)) filled++;
                    a |= Math.Min(v, 255u) << (24 - 8 * i);
                }
                if (lp != 0) *(uint*)lp = a;
                return filled;
            }
            case 0x0465:                                                                        // IPM_SETADDRESS
                w.Text = $"{(uint)lp >> 24}.{((uint)lp >> 16) & 255}.{((uint)lp >> 8) & 255}.{(uint)lp & 255}";
                return 1;
            case 0x0468:                                                                        // IPM_SETFOCUS: the field in Sel
                Win32.Focus = h;
                w.Sel = (int)wp;
                return 1;
        }
        return Win32.DefWindowProc(h, msg, wp, lp);
    }
}

internal unsafe partial class Module1
{
    // CWnd and CDialog routines that Module1.WifiDirectPages.cs calls under these names.
    internal static uint CWnd_IsDlgButtonChecked(CWnd* w, int id) => (uint)SendMessageW(Afx.DlgItem(Hwnd(w), id), 0x00F0, 0u, 0);
    internal static int CWnd_IsWindowEnabled(CWnd* w) => Win32.W(Hwnd(w))?.Enabled == true ? 1 : 0;
    internal static CRuntimeClass* CBaseDlg_GetThisClass() => GetDialogClass();
    /// <summary>CWnd::ModifyStyle: removes, then adds style bits.</summary>
    internal static int WndModifyStyle(CWnd* w, uint remove, uint add, uint flags)
    {
        int style = GetWindowLongW(Hwnd(w), -16);
        int next = (int)(((uint)style & ~remove) | add);
        if (next == style) return 0;
        SetWindowLongW(Hwnd(w), -16, next);
        return 1;
    }
    internal static void WndInvalidate(CWnd* w) => InvalidateRect(Hwnd(w), null, 1);
    internal static int WndSetScrollInfo(CWnd* w, int bar, tagSCROLLINFO* info, int bRedraw) => 1;
    internal static int WndGetScrollInfo(CWnd* w, int bar, tagSCROLLINFO* info, uint mask) => 0;
    internal static int WndGetScrollLimit(CWnd* w, int bar) => Win32.W(Hwnd(w))?.ScrollMax ?? 0;
    internal static void DDX_Check(CDataExchange* pDX, int id, int* value)
    {
        int h = Afx.DlgItem(Hwnd((void*)*(int*)((byte*)pDX + 4)), id);
        *(int*)((byte*)pDX + 8) = id;   // the last control, for DDV
        Win32.AutoButton(Win32.W(h), 3, 0);
        if (*(int*)pDX != 0) *value = SendMessageW(h, 0x00F0, 0u, 0); else SendMessageW(h, 0x00F1, (uint)*value, 0);
    }
    internal static void DDX_Text(CDataExchange* pDX, int id, ATL.CString* value) => DDX_Text(pDX, id, (ATL.CStringW*)value);

    // user32, kernel32 and the C runtime
    internal static int GetScrollPos(H hWnd, int bar) => Win32.W(hWnd)?.ScrollPos ?? 0;
    internal static int GetScrollRange(H hWnd, int bar, int* min, int* max)
    {
        Wnd w = Win32.W(hWnd);
        *min = w?.ScrollMin ?? 0;
        *max = w?.ScrollMax ?? 0;
        return 1;
    }
    internal static int DrawFocusRect(H hdc, tagRECT* r) => 1;
    internal static int lstrcmpW(char* a, char* b) => Math.Sign(string.CompareOrdinal(Win32.Str(a) ?? "", Win32.Str(b) ?? ""));
    /// <summary>_wtoi.</summary>
    internal static int StringToInt(H text)
    {
        string s = Win32.Str((char*)(void*)text) ?? "";
        int i = 0, sign = 1, v = 0;
        while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
        if (i < s.Length && (s[i] == '-' || s[i] == '+')) sign = s[i++] == '-' ? -1 : 1;
        while (i < s.Length && s[i] >= '0' && s[i] <= '9') v = unchecked(v * 10 + (s[i++] - '0'));
        return sign * v;
    }

    // CString, CArchive and CMapStringToString under the names Module1.P2PDialogs.cs and Module1.WifiDirectPages.cs use.
    internal static ATL.CString* CString_Assign(ATL.CString* s, ATL.CString* src) => (ATL.CString*)CStringAssign((ATL.CStringT*)s, (ATL.CStringT*)src);
    internal static int CString_Compare(ATL.CString* s, char* psz) => CStringCompare((ATL.CStringT*)s, psz);
    internal static char* CSimpleString_GetString(ATL.CSimpleString* s) => CSimpleStringGetString((ATL.CSimpleStringT*)s);
    internal static bool CSimpleString_IsEmpty(ATL.CSimpleString* s) => CSimpleStringIsEmpty((ATL.CSimpleStringT*)s);
    internal static ATL.CString* CStringAssign(ATL.CString* s, char* text) => (ATL.CString*)CStringAssign((ATL.CStringT*)s, text);
    /// <summary>CMapStringToString::operator[]: the value slot of key, kept like CMapStringToPtr's.</summary>
    internal static ATL.CString* MapStringToStringIndex(CMapStringToString* map, char* key)
    {
        void** slot = MapStringToPtrIndex((CMapStringToPtr*)map, key);
        if (*(int*)slot == 0) CStringConstruct((ATL.CStringT*)slot);
        return (ATL.CString*)slot;
    }

    // CListCtrl: LVM_SETITEMSTATE with an LVITEM of state and mask.
    internal static int CListCtrl_SetItemState(CListCtrl* list, int nItem, uint nState, uint nMask)
    {
        int* item = (int*)LowHeap.Alloc(52);
        item[3] = (int)nState;
        item[4] = (int)nMask;
        int result = SendMessageW(Hwnd(list), 0x102B, (uint)nItem, item);
        LowHeap.Free(item);
        return result;
    }

    // CArray::SetSize and RemoveAt for 36-byte ControlInfo and 100-byte CAvailNet elements (data +4,
    // size +8, capacity +12): new elements start zeroed; a dropped CAvailNet's name (+8) is destroyed.
    internal static void ControlInfoArray_SetSize(ControlInfoArray* a, int size, int growBy) => ArraySetSize(a, size, growBy, 36);
    internal static void ControlInfoArray_SetAtGrow(ControlInfoArray* a, int index, P2PConfDlg.ControlInfo* e) => *(P2PConfDlg.ControlInfo*)ArrayAtGrow(a, index, 36) = *e;
    internal static void AvailNetArray_SetSize(AvailNetArray* a, int size, int growBy)
    {
        int* f = (int*)a;
        for (int i = Math.Max(size, 0); i < f[2]; i++) CStringDestruct((ATL.CStringT*)(f[1] + i * 100 + 8));
        ArraySetSize(a, size, growBy, 100);
    }
    internal static void AvailNetArray_RemoveAt(AvailNetArray* a, int index, int count)
    {
        int* f = (int*)a;
        if (index < 0 || count < 0 || index + count > f[2]) AfxThrowInvalidArgException();
        for (int i = index; i < index + count; i++) CStringDestruct((ATL.CStringT*)(f[1] + i * 100 + 8));
        int after = f[2] - index - count;
        if (after > 0) Buffer.MemoryCopy((void*)(f[1] + (index + count) * 100), (void*)(f[1] + index * 100), after * 100, after * 100);
        f[2] -= count;
    }

    // Peernet: the discovery results of a Wi-Fi Direct service. The service is named by the
    // adapter's GCHandle; its peers are the adapter's connected-peer count, named "Peer N", with
    // the MAC address 02:00:00:00:00:N. The list: count at +0, then 72-byte peer records.
    internal static _PEERNET_WFD_DISCOVER_INFO_LIST* PeerServiceWFDGetResultList(uint service)
    {
        var adapter = service == 0 ? null : GCHandle.FromIntPtr((IntPtr)(int)service).Target as WLRemoting.IVirtualWlAdapterObject;
        int n = adapter == null ? 0 : (int)adapter.GetPeerConnected();
        byte* list = (byte*)LowHeap.Alloc((uint)(4 + n * 72));
        for (int i = 0; i < 4 + n * 72; i++) list[i] = 0;
        *(int*)list = n;
        for (int i = 0; i < n; i++)
        {
            byte* peer = list + 4 + i * 72;
            Win32.CopyStr("Peer " + (i + 1), (char*)peer, 33);
            peer[66] = 2;
            peer[71] = (byte)(i + 1);
        }
        return (_PEERNET_WFD_DISCOVER_INFO_LIST*)list;
    }

    /// <summary>AfxMessageBox(nIDPrompt): a modal box whose id is the string id (the text is hidden
    /// data, so it is empty), printed at once; it runs the typed actions until it is closed.</summary>
    internal static int AfxMessageBox(uint nIDPrompt, uint nType)
    {
        Wnd box = Win32.Create("MessageBox", "", 0x10000000, 0, (int)nIDPrompt);
        Host.Print();
        Afx.RunModal(() => Win32.W(box.Handle) == null);
        return 1;
    }
}
