// Stand-in for the MFC, Windows, HTML Help and C runtime routines that Global_Functions.cs,
// Module1.PopupMenusAndHsmPages.cs and Module1.IsmDialogsAndScrollBar.cs call: Global_Functions' readable names point at the routines of
// Mfc.cs and MfcWnd.cs; the rest are CWnd, CDC, CMap, DDX/DDV and rectangle routines.
using System;
using System.Collections.Generic;

/// <summary>Global_Functions reaches the Windows and MFC stand-ins as Module1's members.</summary>
internal unsafe partial class Global_Functions : Module1
{
    internal static HBRUSH__* DialogOnCtlColor(CWnd* w, CDC* pDC, CWnd* pWnd, uint nCtlColor) => WndOnCtlColor(w, pDC, pWnd, nCtlColor);
    /// <summary>CWnd::WindowProc: the message through the window's message map, else its default.</summary>
    internal static int CWndWindowProc(CWnd* w, uint message, uint wParam, int lParam) => Afx.AfxWndProc(*(int*)((byte*)w + 32), message, wParam, lParam);

    // CStringW under Global_Functions' names
    internal static ATL.CStringW* StringConstruct(ATL.CStringW* s) => (ATL.CStringW*)CStringConstruct((ATL.CStringT*)s);
    internal static void StringDestruct(ATL.CStringW* s) => CStringDestruct((ATL.CStringT*)s);
    internal static char* StringGetString(ATL.CSimpleStringW* s) => CSimpleStringGetString((ATL.CSimpleStringT*)s);
    internal static int StringCompare(ATL.CStringW* s, char* text) => CStringCompare((ATL.CStringT*)s, text);

    /// <summary>CMap&lt;int, int, CString, CString&amp;&gt;::operator[]: the entry of the key, added when
    /// missing (entries kept by key in the handle table from slot +4, count +12).</summary>
    internal static ATL.CStringW* GetValueRef(IntStringMap* map, int key)
    {
        var table = PtrMap((CMapPtrToPtr*)map, true);
        if (!table.TryGetValue(key, out IntPtr assoc))
        {
            table[key] = assoc = (IntPtr)CAssoc_ctor((IntStringMap.CAssoc*)LowHeap.Alloc(8), key);
            *(int*)((byte*)map + 12) = table.Count;
        }
        return (ATL.CStringW*)((byte*)assoc + 4);
    }
}

/// <summary>MFC's CUserException: thrown by CDataExchange::Fail, caught by UpdateData.</summary>
internal sealed class UserException : Exception { }

internal unsafe partial class Module1
{
    /// <summary>DDX_Text for an unsigned value: the edit's text parsed, or the value written in it.</summary>
    internal static void DDX_Text(CDataExchange* pDX, int id, uint* value)
    {
        int edit = Afx.DlgItem(Hwnd((void*)*(int*)((byte*)pDX + 4)), id);
        *(int*)((byte*)pDX + 8) = id;
        if (*(int*)pDX == 0) { Win32.W(edit).Text = (*value).ToString(); return; }
        if (!uint.TryParse(Win32.W(edit).Text.Trim(), out uint v)) { CWnd_MessageBox(null, null, null, 0x30); throw new UserException(); }
        *value = v;
    }

    /// <summary>DDV_MinMaxUInt: a value outside the range is refused, as MFC's message box and
    /// CDataExchange::Fail do; UpdateData then returns FALSE.</summary>
    internal static void DDV_MinMaxUInt(CDataExchange* pDX, uint value, uint min, uint max)
    {
        if (*(int*)pDX == 0 || (value >= min && value <= max)) return;
        CWnd_MessageBox(null, null, null, 0x30);
        SetFocus(GetDlgItem(Hwnd((void*)*(int*)((byte*)pDX + 4)), *(int*)((byte*)pDX + 8)));
        throw new UserException();
    }

    internal static double _difftime64(long t1, long t2) => t1 - t2;

    /// <summary>Help requests made: there is no help viewer or help file on this machine.</summary>
    internal static readonly List<uint> HelpRequests = new List<uint>();
    internal static HWND__* HtmlHelpW(HWND__* hwndCaller, char* pszFile, uint uCommand, uint dwData)
    {
        HelpRequests.Add(dwData);
        return null;
    }

    /// <summary>CWnd::MessageBox: no one answers here; the box is taken as OK.</summary>
    internal static int CWnd_MessageBox(CWnd* w, char* text, char* caption, uint type) => 1;
    internal static void WndOnSetFocus(CWnd* w, CWnd* pOldWnd) => WndDefault(w);
    /// <summary>CWnd::ShowWindow on a CWnd pointer the code keeps in an int slot.</summary>
    internal static int WndShowWindow(H w, int nCmdShow) => WndShowWindow((CWnd*)(void*)w, nCmdShow);
    internal static CRuntimeClass* GetScrollBarClass() => RuntimeClass("CScrollBar");

    // std::vector<CBCMPopuMenu*> and vector<CMenuData*>: reserve one more, allocate n slots.
    internal static void PopupMenuVectorReserve(std.vector_CBCMPopuMenu_ptr* b, uint n) => Grow(b, n, 4);
    internal static void MenuDataVectorReserve(std.vector_CMenuData_ptr* b, uint n) => Grow(b, n, 4);
    internal static CBCMPopuMenu** StdAllocatePopupMenuPtrs(uint count, int hint) => (CBCMPopuMenu**)Allocate(count, 4);
    internal static CMenuData** StdAllocateMenuDataPtrs(uint count, int hint) => (CMenuData**)Allocate(count, 4);

    // user32
    internal static uint GetMenuItemID(H hMenu, int nPos)
    {
        Menu m = Handles.Get<Menu>(hMenu);
        if (m == null || nPos < 0 || nPos >= m.Items.Count) return 0xFFFFFFFF;
        return m.Items[nPos].Popup != 0 ? 0xFFFFFFFF : m.Items[nPos].Id;
    }
    /// <summary>SetScrollPos: a scroll bar control (SB_CTL) is sent SBM_SETPOS; a window keeps its own.</summary>
    internal static int SetScrollPos(H hWnd, int nBar, int nPos, int bRedraw)
    {
        if (nBar == 2) return SendMessageW(hWnd, 0x00E0, (uint)nPos, bRedraw);
        Wnd w = Win32.W(hWnd);
        if (w == null) return 0;
        int old = w.ScrollPos;
        w.ScrollPos = nPos;
        return old;
    }
    internal static int IsRectEmpty(tagRECT* r) => r->right <= r->left || r->bottom <= r->top ? 1 : 0;
    internal static int SetRect(tagRECT* r, int l, int t, int rt, int bt) { *r = new tagRECT { left = l, top = t, right = rt, bottom = bt }; return 1; }
    internal static int SetRectEmpty(tagRECT* r) { *r = default; return 1; }
}
