// The program's own types and code that Module1.QuickListAndSubclass.cs calls but does not hold: the quick list's cell
// helpers, the message maps of FFListCtrl, CQuickList, CRetrySoftAPDlg and CStaticLink, the
// CSubclassWnd hook chain, and the atexit targets of its RegisterStaticCleanup7..14.
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 136)] internal struct CQuickList
{
    [StructLayout(LayoutKind.Sequential, Size = 148)] internal struct CListItemData { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CListHitInfo { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CHeaderRightClick { }
}
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct FFListCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct CRetrySoftAPDlg { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CStaticLink { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CSubclassWndMap { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CSortStringArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct ConnMgr { }
internal struct ActMgr { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct WLHelp { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct RuleMatchInfo { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct OtherHSLoginDlg { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct OtherVpnLoginDlg { }
internal struct CRemoteHost { }

internal unsafe partial class Module1
{
    // ---- CQuickList: its list-view window at +32, column navigation flag +120, navigation column
    // +124, the shared cell record at *(+132). ----

    /// <summary>
    /// Draws one cell: the record from QuickListGetItemData (the parent may change it), background,
    /// progress bar in the text colour when the cell has a total, then the text with the record's
    /// DrawText style.
    /// </summary>
    internal static void QuickListDrawCell(CQuickList* b, int item, int subitem, CDC* pDC)
    {
        CQuickList.CListItemData* id = QuickListGetItemData(b, item, subitem);
        CRect rect, bar;
        QuickListGetCellRect(b, id, &rect);
        QuickListFillSolidRect(b, pDC, (tagRECT*)&rect, QuickListGetBackColor(b, id, false));
        if (QuickListGetProgressRect(b, id, &bar, true))
        {
            bar.right = bar.left + QuickListGetProgressWidth(b, id, &bar);
            QuickListFillSolidRect(b, pDC, (tagRECT*)&bar, QuickListGetTextColor(b, id, false, false));
        }
        DrawTextW(*((int*)pDC + 1), CSimpleStringGetString((ATL.CSimpleStringT*)id), -1, (tagRECT*)&rect, (uint)*((int*)id + 4));
    }

    /// <summary>The cell's rectangle: LVM_GETSUBITEMRECT (0x1038) with LVIR_BOUNDS for the record's cell.</summary>
    internal static void QuickListGetCellRect(CQuickList* b, CQuickList.CListItemData* id, CRect* rect)
    {
        CRect* cell = (CRect*)LowHeap.Alloc(16);   // an LPARAM address must fit in 4 bytes
        cell->top = ItemDataGetSubItem(id);
        SendMessageW(*((int*)b + 8), 0x1038u, (uint)ItemDataGetItem(id), cell);
        *rect = *cell;
        LowHeap.Free(cell);
    }

    /// <summary>
    /// DrawText alignment of a column from its LVCOLUMN format (LVM_GETCOLUMNW 0x105F, LVCF_FMT):
    /// right gives DT_RIGHT (2), centre DT_CENTER (1), left DT_LEFT (0).
    /// </summary>
    internal static uint QuickListGetColumnAlignment(CQuickList* b, int subitem)
    {
        int* col = (int*)LowHeap.Alloc(32);
        col[0] = 1;
        SendMessageW(*((int*)b + 8), 0x105Fu, (uint)subitem, col);
        int fmt = col[1];
        LowHeap.Free(col);
        switch (fmt & 3)
        {
            case 1: return 2u;
            case 2: return 1u;
            default: return 0u;
        }
    }

    /// <summary>
    /// Hit test by LVM_SUBITEMHITTEST (0x1039): item and subitem under point, false on no item. The
    /// two part flags (check box and image) stay false: the parts' positions come from drawing.
    /// </summary>
    internal static bool QuickListHitTestCell(CQuickList* b, tagPOINT* point, int* item, int* subitem, bool* part1, bool* part2)
    {
        int* ht = (int*)LowHeap.Alloc(24);
        ht[0] = point->x;
        ht[1] = point->y;
        ht[3] = -1;
        SendMessageW(*((int*)b + 8), 0x1039u, 0u, ht);
        *item = ht[3];
        *subitem = ht[4];
        *part1 = false;
        *part2 = false;
        LowHeap.Free(ht);
        return *item != -1;
    }

    /// <summary>
    /// Invalidates the cells of rows top..bottom (clipped to the visible rows) in column, or whole
    /// rows when column is negative. Modes 0 items, 1 check boxes, 2 images, 3 text all take the
    /// cell: the parts' positions come from drawing.
    /// </summary>
    internal static void QuickListRedrawCells(CQuickList* b, int top, int bottom, int column, int mode, int erase)
    {
        if (!QuickListClipToVisible(b, &top, &bottom)) return;
        tagRECT* r = (tagRECT*)LowHeap.Alloc(16);   // an LPARAM address must fit in 4 bytes
        for (int i = top; i <= bottom; i++)
        {
            *r = default;
            r->top = column;
            SendMessageW(*((int*)b + 8), column < 0 ? 0x100Eu : 0x1038u, (uint)i, r);
            InvalidateRect(*((int*)b + 8), r, erase);
        }
        LowHeap.Free(r);
    }

    /// <summary>Sets the navigation column, kept within the header's columns.</summary>
    internal static void QuickListMoveNavigationColumn(CQuickList* b, int col)
    {
        int count = SendMessageW(SendMessageW(*((int*)b + 8), 0x101Fu, 0u, 0), 0x1200u, 0u, 0);
        if (col >= count) col = count - 1;
        if (col < 0) col = 0;
        QuickListSetNavigationColumn(b, col);
    }

    // ---- Message maps ----

    private static AFX_MSGMAP* s_FFListMessageMap, s_QuickListMessageMap, s_RetrySoftApDlgMessageMap, s_StaticLinkMessageMap;

    /// <summary>FFListCtrl: WM_ERASEBKGND over CListCtrl.</summary>
    internal static AFX_MSGMAP* FFListGetThisMessageMap() => s_FFListMessageMap != null ? s_FFListMessageMap : s_FFListMessageMap = Afx.Map(null,
        Afx.On(0x0014, AfxSig.b_dc, (void*)(delegate*<FFListCtrl*, CDC*, int>)&FFListOnEraseBkgnd));

    /// <summary>
    /// CQuickList over CListCtrl: reflected NM_CUSTOMDRAW (WM_NOTIFY + 0xBC00), WM_KEYDOWN,
    /// WM_LBUTTONDBLCLK and WM_DESTROY. Its scroll and wheel handlers only pass the message on to the
    /// default, so they are left out.
    /// </summary>
    internal static AFX_MSGMAP* QuickListGetThisMessageMap() => s_QuickListMessageMap != null ? s_QuickListMessageMap : s_QuickListMessageMap = Afx.Map(null,
        Afx.On(0xBC4E, AfxSig.notify, (void*)(delegate*<CQuickList*, tagNMHDR*, int*, void>)&QuickListOnCustomDraw),
        Afx.On(0x0100, AfxSig.lwl, (void*)(delegate*<CQuickList*, uint, int, int>)&QuickListKeyDownMsg),
        Afx.On(0x0203, AfxSig.v_u_pt, (void*)(delegate*<CQuickList*, uint, CPoint, void>)&QuickListOnLButtonDblClk),
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<CQuickList*, void>)&QuickListOnDestroy));

    /// <summary>WM_KEYDOWN unpacked as MFC does: repeat count low word, flags high word of lParam.</summary>
    private static int QuickListKeyDownMsg(CQuickList* b, uint wParam, int lParam)
    {
        QuickListOnKeyDown(b, wParam, (uint)lParam & 0xFFFF, (uint)lParam >> 16);
        return 0;
    }

    /// <summary>CRetrySoftAPDlg: no entries of its own over CBaseDlg.</summary>
    internal static AFX_MSGMAP* RetrySoftApDlgGetThisMessageMap() => s_RetrySoftApDlgMessageMap != null ? s_RetrySoftApDlgMessageMap : s_RetrySoftApDlgMessageMap = Afx.Map(&BaseDlgGetThisMessageMap);

    /// <summary>CStaticLink over CStatic: WM_NCHITTEST.</summary>
    internal static AFX_MSGMAP* StaticLinkGetThisMessageMap() => s_StaticLinkMessageMap != null ? s_StaticLinkMessageMap : s_StaticLinkMessageMap = Afx.Map(null,
        Afx.On(0x0084, AfxSig.lwl, (void*)(delegate*<CStaticLink*, uint, int, int>)&StaticLinkNcHitTestMsg));

    private static int StaticLinkNcHitTestMsg(CStaticLink* b, uint wParam, int lParam) =>
        StaticLinkOnNcHitTest(b, new CPoint { x = (short)lParam, y = lParam >> 16 });

    // ---- CSubclassWnd hook chain: +4 HWND, +8 the window's old procedure, +12 next in chain. The
    // map holds each hooked window's chain head. ----

    private static CSubclassWndMap* s_subclassMap;
    private static int s_hookProc;

    /// <summary>The one CSubclassWndMap.</summary>
    internal static CSubclassWndMap* GetSubclassWndMap() => s_subclassMap != null ? s_subclassMap : s_subclassMap = (CSubclassWndMap*)LowHeap.Alloc(28);

    /// <summary>
    /// Adds sub at the head of hwnd's chain. The first hook puts the hook procedure in place and
    /// keeps the old one at +8; later hooks copy it, so the last one left can put it back.
    /// </summary>
    internal static void SubclassMapAdd(CSubclassWndMap* map, HWND__* hwnd, CSubclassWnd* sub)
    {
        CSubclassWnd* head = SubclassMapLookup(map, hwnd);
        if (head == null)
        {
            if (s_hookProc == 0) s_hookProc = Handles.Add((WndProc)SubclassHookProc);
            *((int*)sub + 2) = SetWindowLongW(hwnd, -4, s_hookProc);
        }
        else
        {
            *((int*)sub + 2) = *((int*)head + 2);
        }
        *((int*)sub + 3) = (int)head;
        *(int*)PtrMapIndex((CMapPtrToPtr*)map, hwnd) = (int)sub;
    }

    /// <summary>The head of hwnd's chain, or null.</summary>
    internal static CSubclassWnd* SubclassMapLookup(CSubclassWndMap* map, HWND__* hwnd)
    {
        int sub = 0;
        PtrMapLookup((CMapPtrToPtr*)map, hwnd, (void**)&sub);
        return (CSubclassWnd*)sub;
    }

    /// <summary>
    /// CSubclassWnd::WindowProc: passes the message to the next object in the chain, or, at the
    /// end, to the window's old procedure.
    /// </summary>
    internal static int SubclassWndWindowProc(CSubclassWnd* sub, uint msg, uint wp, int lp)
    {
        CSubclassWnd* next = (CSubclassWnd*)*((int*)sub + 3);
        if (next != null) return SubclassWndWindowProc(next, msg, wp, lp);
        return CallWindowProcW(*((int*)sub + 2), *((int*)sub + 1), msg, wp, lp);
    }

    /// <summary>
    /// The hook procedure: the message, kept in the thread state for Default, goes to the chain
    /// head. After WM_NCDESTROY the window's hooks are removed.
    /// </summary>
    private static int SubclassHookProc(int hwnd, uint msg, uint wp, int lp)
    {
        CSubclassWnd* head = SubclassMapLookup(GetSubclassWndMap(), (HWND__*)hwnd);
        if (head == null) return DefWindowProcW(hwnd, msg, wp, lp);
        tagMSG* cur = (tagMSG*)((byte*)AfxGetThreadState() + 88);
        tagMSG saved = *cur;
        *cur = new tagMSG { hwnd = hwnd, message = msg, wParam = wp, lParam = lp };
        try
        {
            return SubclassWndWindowProc(head, msg, wp, lp);
        }
        finally
        {
            *cur = saved;
            if (msg == 0x0082) SubclassMapRemoveAll(GetSubclassWndMap(), (HWND__*)hwnd);
        }
    }

    /// <summary>~CSubclassWnd: unhooks the object if it is hooked.</summary>
    internal static void SubclassWndDestruct(CSubclassWnd* sub)
    {
        if (*((int*)sub + 1) != 0) SubclassWndHookWindow(sub, null);
    }

    // ---- atexit destructors registered by RegisterStaticCleanup7..14: each destroys one static
    // object of its source file; those objects are not in the sources, so there is nothing to
    // destroy. ----

    internal static void StaticCleanup9() { }
    internal static void StaticCleanup10() { }
    internal static void StaticCleanup11() { }
    internal static void StaticCleanup12() { }
    internal static void StaticCleanup13() { }
    internal static void StaticCleanup14() { }
    internal static void StaticCleanup7() { }
    internal static void StaticCleanup8() { }
}
