/*
 * Tests the owner-drawn quick list, the static link and the subclass hook chain on windows from
 * the fake Win32 layer. QuickList builds a dialog whose window procedure is ParentProc, fills a
 * list view with three columns and three rows using raw list-view messages, then attaches a
 * CQuickList to it. Painting asks ParentProc about every cell through message 0xBBB, and s_asked
 * and ListView.Painted record the questions and the drawing. The hook test chains CSubclassWnd
 * objects on a window whose original procedure, RecordProc, logs into s_received.
 */
using System.Collections.Generic;
using Xunit;

/// <summary>The quick list, the static link, the subclass hook chain.</summary>
public unsafe class QuickListHookTests
{
    /// <summary>
    /// One "row,column" entry per cell query.
    /// </summary>
    private static readonly List<string> s_asked = new List<string>();
    private static readonly WndProc s_parentProc = ParentProc, s_recordProc = RecordProc;
    private static readonly List<uint> s_received = new List<uint>();

    /// <summary>The list's parent answers 0xBBB: cell text, a progress cell (1,1) in red, a green cell (0,2).</summary>
    private static int ParentProc(int h, uint msg, uint wp, int lp)
    {
        // Every message except the 0xBBB cell query goes to the normal MFC procedure.
        if (msg != 0xBBB) return Afx.AfxWndProc(h, msg, wp, lp);
        int* rec = (int*)lp;
        // Record indices 34 and 35 hold the row and the column being drawn.
        s_asked.Add($"{rec[34]},{rec[35]}");
        Module1.SetCStr(rec, $"r{rec[34]}c{rec[35]}");
        // Cell (1,1) gets 100 and 50 in fields 21 and 22 and red text in field 26 (a COLORREF is
        // 0x00BBGGRR); the paint test expects half a progress bar in that colour.
        if (rec[34] == 1 && rec[35] == 1) { rec[21] = 100; rec[22] = 50; rec[26] = 0x0000FF; }
        // Cell (0,2) gets a green back colour in field 27.
        if (rec[34] == 0 && rec[35] == 2) rec[27] = 0x00FF00;
        return 0;
    }

    private static int RecordProc(int h, uint msg, uint wp, int lp) { s_received.Add(msg); return 0; }

    /// <summary>A dialog holding a quick list of three rows and columns of the given widths; row 2 selected.</summary>
    private static CQuickList* QuickList(int width)
    {
        Win32.Windows.Clear();
        ListView.Painted.Clear();
        // The lists are static and shared between tests, so they are emptied before each build.
        s_asked.Clear();
        Win32.Focus = 0;
        // DialogCreate builds template 100 in these 160 raw bytes.
        byte* dlg = (byte*)LowHeap.Alloc(160);
        Module1.DialogCreate((CDialog*)dlg, 100, 0);
        int parent = *(int*)(dlg + 32);
        Win32.W(parent).Proc = Handles.Add(s_parentProc);
        int lv = ListView.Create(parent, 1000, 0x50000009);
        int* col = (int*)LowHeap.Alloc(24), item = (int*)LowHeap.Alloc(52);
        // Column mask 2 (LVCF_WIDTH) with the width in the cx field; the same column is inserted
        // three times.
        col[0] = 2;
        col[2] = width;
        for (int i = 0; i < 3; i++) Win32.Send(lv, 0x1061, (uint)i, (int)col);
        // Field 1 is the item index, so rows 0, 1 and 2 are inserted.
        for (int i = 0; i < 3; i++) { item[1] = i; Win32.Send(lv, 0x104D, 0, (int)item); }
        // state and stateMask 2 (LVIS_SELECTED), applied to row 2 below.
        item[3] = item[4] = 2;
        Win32.Send(lv, 0x102B, 2, (int)item);
        var q = (CQuickList*)LowHeap.Alloc(136);
        Module1.QuickListConstruct(q);
        // Attach wraps a list that is already filled, so the quick list sees three rows from the
        // start.
        Afx.Attach(q, lv);
        return q;
    }

    [Fact]
    public void QuickListPaintAsksTheParentForEachCellAndDrawsItsColoursSelectionAndProgress()
    {
        CQuickList* q = QuickList(60);
        // WM_PAINT on the list's handle (offset 32) brings one 0xBBB query per cell, nine in all.
        Win32.Send(*(int*)((byte*)q + 32), 0x000F, 0, 0);
        Assert.Equal(9, s_asked.Count);
        Assert.Contains("text 0,0,180,16 r0c0", ListView.Painted);
        Assert.Contains("fill 120,0,180,16 00FF00", ListView.Painted);   // the parent's back colour
        Assert.Contains("fill 60,0,120,16 FFFFFF", ListView.Painted);    // unset: COLOR_WINDOW
        Assert.Contains("fill 0,32,180,48 000000", ListView.Painted);    // selected row, list without focus
        Assert.Contains("fill 68,19,90,28 0000FF", ListView.Painted);    // half the bar in the text colour
    }

    [Fact]
    public void QuickListRulesNavigationColumnBoundsHitTestColourFallbackAndNarrowProgress()
    {
        CQuickList* q = QuickList(20);
        int lv = *(int*)((byte*)q + 32);
        // With navigation on, Right (39) and Left (37) move the column; the moves stop at 2 and at
        // 0.
        Module1.QuickListEnableColumnNavigation(q, true);
        Win32.Send(lv, 0x0100, 39, 0);
        Assert.Equal(1, Module1.QuickListGetNavigationColumn(q));
        for (int i = 0; i < 3; i++) Win32.Send(lv, 0x0100, 39, 0);
        Assert.Equal(2, Module1.QuickListGetNavigationColumn(q));
        for (int i = 0; i < 3; i++) Win32.Send(lv, 0x0100, 37, 0);
        Assert.Equal(0, Module1.QuickListGetNavigationColumn(q));
        Module1.QuickListSetNavigationColumn(q, 2);
        Win32.Send(lv, 0x0100, 37, 0);
        Assert.Equal(1, Module1.QuickListGetNavigationColumn(q));

        int* hit = stackalloc int[3];
        // With rows 16 high and columns 20 wide, (25,20) falls in column 1 (20..40) and row 1
        // (16..32); y = 60 is past the third row, which ends at 48.
        var pt = new tagPOINT { x = 25, y = 20 };
        Assert.True(Module1.QuickListHitTest(q, &pt, (CQuickList.CListHitInfo*)hit));
        Assert.Equal(1, hit[0]);
        Assert.Equal(1, hit[1]);
        pt.y = 60;
        Assert.False(Module1.QuickListHitTest(q, &pt, (CQuickList.CListHitInfo*)hit));

        // Giving the list focus changes the system colours that the selected row 2 falls back to.
        Win32.Focus = lv;
        CQuickList.CListItemData* id = Module1.QuickListGetItemData(q, 2, 0);
        Assert.Equal(0xFFFFFFu, Module1.QuickListGetTextColor(q, id, false, false));   // unset: COLOR_HIGHLIGHTTEXT
        Assert.Equal(0u, Module1.QuickListGetBackColor(q, id, false));                 // unset: COLOR_HOTLIGHT
        id = Module1.QuickListGetItemData(q, 0, 2);
        Assert.Equal(0x00FF00u, Module1.QuickListGetBackColor(q, id, false));

        CRect bar;
        id = Module1.QuickListGetItemData(q, 1, 1);
        Assert.True(Module1.QuickListGetProgressRect(q, id, &bar, false));
        // Cell (1,1) spans 20..40 by 16..32. The bar sits one pixel in from the left, right and
        // top and two pixels up from the bottom.
        Assert.Equal((21, 17, 39, 30), (bar.left, bar.top, bar.right, bar.bottom));
    }

    [Fact]
    public void StaticLinkTakesTheMouse()
    {
        int st = Win32.Create("Static", "", 0x50000000, 0, 0).Handle;
        // 0x0084 is WM_NCHITTEST; the plain static answers 0 before the link is attached.
        Assert.Equal(0, Win32.Send(st, 0x0084, 0, 0));
        var sl = (CStaticLink*)LowHeap.Alloc(36);
        Module1.StaticLinkConstruct(sl);
        Afx.Attach(sl, st);
        Assert.Equal(1, Win32.Send(st, 0x0084, 0, 0));   // HTCLIENT: the link gets the clicks
        Win32.DestroyWindow(st);
    }

    [Fact]
    public void HookChainRoutesMessagesDefaultPassesThemOnAndTheLastRemovalRestoresTheProcedure()
    {
        Wnd w = Win32.Create("test", "", 0, 0, 0);
        // orig is RecordProc's id, kept to check that the last unhook restores it.
        int orig = w.Proc = Handles.Add(s_recordProc);
        // Runs twice, so the hooks are removed in both orders.
        foreach (bool headFirst in new[] { false, true })
        {
            var a = (CSubclassWnd*)LowHeap.Alloc(16);
            var b = (CSubclassWnd*)LowHeap.Alloc(16);
            Module1.SubclassWndHookWindow(a, (HWND__*)w.Handle);
            Module1.SubclassWndHookWindow(b, (HWND__*)w.Handle);
            Assert.NotEqual(orig, w.Proc);
            s_received.Clear();
            Win32.Send(w.Handle, 0x0400, 0, 0);
            *(tagMSG*)((byte*)Module1.AfxGetThreadState() + 88) = new tagMSG { hwnd = w.Handle, message = 0x0401 };
            // Default sends the thread state's current message, written at offset 88 just above,
            // on to the original procedure. RecordProc therefore logs 0x0401 after the 0x0400 that
            // passed through both hooks.
            Module1.SubclassWndDefault(b);
            Assert.Equal(new uint[] { 0x0400, 0x0401 }, s_received);
            // Removing either hook first leaves the window subclassed; only the second removal
            // restores orig.
            Module1.SubclassWndHookWindow(headFirst ? b : a, null);
            Assert.NotEqual(orig, w.Proc);
            Module1.SubclassWndHookWindow(headFirst ? a : b, null);
            Assert.Equal(orig, w.Proc);
        }
        var c = (CSubclassWnd*)LowHeap.Alloc(16);
        Module1.SubclassWndHookWindow(c, (HWND__*)w.Handle);
        Win32.DestroyWindow(w.Handle);
        Assert.Equal(0, *((int*)c + 1));   // WM_NCDESTROY unhooks
    }
}
