/*
 * Drives the program's profile actions, dialogs and chart code directly on memory blocks built by
 * hand. Each test writes fields at fixed byte offsets, then calls the program's functions and
 * checks what they return or leave behind. The helpers build leaf actions that keep their manager
 * pointer at +20 and their own entry list at +28, and they fill share and drive entries through
 * the program's copy functions. Several tests share the process-wide fake state
 * (PrinterConnections, NetShares, MappedDrives and the Win32 message queue), so they clear it
 * before use. Dialog tests create real fake windows and reach controls by id through the dialog's
 * handle at +32.
 */
using Xunit;
using static Module1;
using static StartTests;
using Status = Action.status_t;

/// <summary>Profile actions, login and connection dialogs, charts. No
/// screen of the program holds them: they run through the program's own functions.</summary>
public unsafe class ActionsChartsTests
{
    /// <summary>A leaf action (manager at +20, info at +24) on a manager of the given size.</summary>
    private static byte* Act(int size, byte* mgr)
    {
        // Every action built here keeps its manager as a 32-bit value at +20, and only the size
        // changes by action type: 56 for printer, share and drive, 36 for script, 44 for hotspot,
        // 68 for VPN.
        byte* a = New(size);
        *(int*)(a + 20) = (int)mgr;
        return a;
    }

    private static byte* ShareAction(byte* mgr, string name)
    {
        // A 24-byte share entry is staged with the name at +4 and the path at +12. The path is
        // "/srv/" plus the name, which is what the share test expects to find in NetShares as
        // Item4.
        byte* a = Act(56, mgr), data = New(24);
        // The action's ShareInfo block at +24 is constructed here so it holds a valid state before
        // any start reads it.
        ShareInfoConstruct((ShareInfo*)(a + 24));
        Set(data, 4, name);
        Set(data, 12, "/srv/" + name);
        // ListAddTailInline reserves a 24-byte slot at the tail of the list at +28, and
        // ShareDataCopy fills it from the staged entry.
        ShareDataCopy((ShareData*)ListAddTailInline(a + 28, 24), (ShareData*)data);
        return a;
    }

    private static byte* DriveAction(byte* mgr, string local, string remote)
    {
        // Drive entries are 20 bytes, with the local name at +4 and the remote path at +8.
        byte* a = Act(56, mgr), data = New(20);
        Set(data, 4, local);
        Set(data, 8, remote);
        // The entry is copied into a new 20-byte tail slot of the action's list, the same way
        // share entries are.
        MapDriveDataCopy((MapDriveData*)ListAddTailInline(a + 28, 20), (MapDriveData*)data);
        return a;
    }

    [Fact]
    public void ActionsStartReportRunningStopAndReportFailedWhenTheirManagerFails()
    {
        // A printer: the action's changed info is copied to the manager before the start.
        byte* printer = New(20), print = Act(56, printer);
        // The printer path goes into the action's own field at +28. The start copies it to the
        // manager's name at +12 before it connects, which the next assertions check.
        Set(print, 28, @"\\srv\laser");
        // A fresh action reports notRun before any start.
        Assert.Equal(Status.Action_notRun, ActionMapPrinterGetStatus((ActionMapPrinter*)print));
        ActionMapPrinterStart((ActionMapPrinter*)print);
        Assert.Equal(@"\\srv\laser", CStr((byte*)printer + 12));
        // PrinterConnections is the fake connection list that a successful start adds to and a
        // stop removes from.
        Assert.Contains(@"\\srv\laser", PrinterConnections);
        Assert.Equal(Status.Action_running, ActionMapPrinterGetStatus((ActionMapPrinter*)print));
        ActionMapPrinterStop((ActionMapPrinter*)print);
        Assert.Equal(Status.Action_notRun, ActionMapPrinterGetStatus((ActionMapPrinter*)print));
        Assert.DoesNotContain(@"\\srv\laser", PrinterConnections);
        // This second action on the same manager has nothing at +28, so its start has no printer
        // to connect and ends in failed.
        byte* unnamed = Act(56, printer);
        ActionMapPrinterStart((ActionMapPrinter*)unnamed);
        Assert.Equal(Status.Action_failed, ActionMapPrinterGetStatus((ActionMapPrinter*)unnamed));

        // A script: a real process; a missing one fails.
        byte* scripts = New(80), script = Act(36, scripts);
        // The script action keeps the program path at +28 and its arguments at +32. Using /bin/sh
        // with exit 0 gives a process that can really be started.
        Set(script, 28, "/bin/sh");
        Set(script, 32, "-c \"exit 0\"");
        ActionScriptStart((ActionScript*)script);
        Assert.Equal(Status.Action_running, ActionScriptGetStatus((ActionScript*)script));
        ActionScriptStop((ActionScript*)script);
        Assert.Equal(Status.Action_notRun, ActionScriptGetStatus((ActionScript*)script));
        // The same action is started again with a path that does not exist, so the status is
        // worked out anew on every start.
        Set(script, 28, "/nonexistent/logon.sh");
        ActionScriptStart((ActionScript*)script);
        Assert.Equal(Status.Action_failed, ActionScriptGetStatus((ActionScript*)script));

        // A share: shared in the machine's list, unshared; a name already shared fails.
        NetShares.Clear();
        // The share manager block is 172 bytes and carries its own ShareInfo at +104, which is
        // constructed on the next line.
        byte* shares = New(172), share = ShareAction(shares, "Docs");
        // Every share manager in these tests gets its ShareInfo at +104 constructed before any of
        // its actions starts.
        ShareInfoConstruct((ShareInfo*)(shares + 104));
        ActionShareStart((ActionShare*)share);
        Assert.Equal(Status.Action_running, ActionShareGetStatus((ActionShare*)share));
        Assert.Contains(NetShares, s => s.Item1 == "Docs" && s.Item4 == "/srv/Docs");
        // A second manager with an action for the same name "Docs" must fail, because the first
        // share is still in the list.
        byte* others = New(172), again = ShareAction(others, "Docs");
        ShareInfoConstruct((ShareInfo*)(others + 104));
        ActionShareStart((ActionShare*)again);
        Assert.Equal(Status.Action_failed, ActionShareGetStatus((ActionShare*)again));
        // Stopping the first share removes its entry. The failed second action added nothing, so
        // NetShares ends empty.
        ActionShareStop((ActionShare*)share);
        Assert.Equal(Status.Action_notRun, ActionShareGetStatus((ActionShare*)share));
        Assert.Empty(NetShares);

    }

    [Fact]
    public void DriveActionMapsItsDrivesAndFailsOnNoneOrATakenLocalName()
    {
        // MappedDrives maps local names to remote paths and is shared between tests, so it is
        // emptied first.
        MappedDrives.Clear();
        byte* drives = New(104), drive = DriveAction(drives, "Z:", @"\\srv\home");
        ActionMapDriveStart((ActionMapDrive*)drive);
        Assert.Equal(Status.Action_running, ActionMapDriveGetStatus((ActionMapDrive*)drive));
        Assert.Equal(@"\\srv\home", MappedDrives["Z:"]);
        // An action on another manager that asks for the same local name Z: fails, because Z: is
        // already taken.
        byte* others = New(104), taken = DriveAction(others, "Z:", @"\\srv\other");
        ActionMapDriveStart((ActionMapDrive*)taken);
        Assert.Equal(Status.Action_failed, ActionMapDriveGetStatus((ActionMapDrive*)taken));
        // Stopping the first action unmaps Z:. The failed action never mapped anything, so the map
        // ends empty.
        ActionMapDriveStop((ActionMapDrive*)drive);
        Assert.Equal(Status.Action_notRun, ActionMapDriveGetStatus((ActionMapDrive*)drive));
        Assert.Empty(MappedDrives);
        // An action whose drive list is empty fails instead of reporting running with nothing
        // mapped.
        byte* none = Act(56, New(104));
        ActionMapDriveStart((ActionMapDrive*)none);
        Assert.Equal(Status.Action_failed, ActionMapDriveGetStatus((ActionMapDrive*)none));
    }

    [Fact]
    public void DriveActionThatFailsPartWayUnmapsWhatItMapped()
    {
        MappedDrives.Clear();
        // The first entry maps X: normally, and a second entry is appended below it.
        byte* drive = DriveAction(New(104), "X:", @"\\nas\ok"), data = New(20);
        // An empty local name makes this second entry fail, after X: has already been mapped.
        Set(data, 4, "");
        Set(data, 8, @"\\nas\other");
        MapDriveDataCopy((MapDriveData*)ListAddTailInline(drive + 28, 20), (MapDriveData*)data);
        // The entries are mapped in list order, so X: is in place when the second one fails, and
        // the start has to undo it.
        ActionMapDriveStart((ActionMapDrive*)drive);
        Assert.Equal(Status.Action_failed, ActionMapDriveGetStatus((ActionMapDrive*)drive));
        // The empty map shows that X: was unmapped again after the failure.
        Assert.Empty(MappedDrives);
    }

    [Fact]
    public void StatusRunningWinsOverFailedAndOnlyOneMeansFailed()
    {
        // The printer action's status is read from its manager's fields, which are set by hand at
        // +4 and +16 below.
        byte* printer = New(20), print = Act(56, printer);
        *(int*)(printer + 4) = 1;
        *(int*)(printer + 16) = 1;
        // With +4 = 1 and +16 = 1 the status is running, so the flag at +16 outranks the failure
        // value.
        Assert.Equal(Status.Action_running, ActionMapPrinterGetStatus((ActionMapPrinter*)print));
        *(int*)(printer + 16) = 0;
        // With +16 cleared, +4 = 1 alone gives failed.
        Assert.Equal(Status.Action_failed, ActionMapPrinterGetStatus((ActionMapPrinter*)print));
        *(int*)(printer + 4) = 2;
        // With +4 = 2 the status is notRun, so only exactly 1 at +4 counts as failed.
        Assert.Equal(Status.Action_notRun, ActionMapPrinterGetStatus((ActionMapPrinter*)print));

        // Hotspot and VPN: running (logged in, connected) over failed; stop only what runs.
        byte* hotspot = New(56), hsMgr = New(8), hs = Act(44, hsMgr);
        *(int*)(hsMgr + 4) = (int)hotspot;
        *(int*)(hotspot + 24) = 1;
        // The hotspot manager points to its object at +4. With the object's +24 at 1 and +52 still
        // 0, the status is failed.
        Assert.Equal(Status.Action_failed, ActionHotspotGetStatus((ActionHotspot*)hs));
        *(int*)(hotspot + 52) = 1;
        // Setting +52 to 1 turns the same state into running, so that flag wins over +24.
        Assert.Equal(Status.Action_running, ActionHotspotGetStatus((ActionHotspot*)hs));
        // Stop acts on the running hotspot, and afterwards the status reads notRun.
        ActionHotspotStop((ActionHotspot*)hs);
        Assert.Equal(Status.Action_notRun, ActionHotspotGetStatus((ActionHotspot*)hs));
        // The VPN action mirrors the hotspot: with both +104 and +48 set on the object, the status
        // is running.
        byte* vpn = New(108), vpnMgr = New(8), v = Act(68, vpnMgr);
        *(int*)(vpnMgr + 4) = (int)vpn;
        *(int*)(vpn + 104) = 1;
        *(int*)(vpn + 48) = 1;
        Assert.Equal(Status.Action_running, ActionVpnGetStatus((ActionVpn*)v));
        ActionVpnStop((ActionVpn*)v);
        Assert.Equal(Status.Action_notRun, ActionVpnGetStatus((ActionVpn*)v));
        // A VPN action whose manager has no object pointer at +4 reports notRun rather than
        // failed.
        Assert.Equal(Status.Action_notRun, ActionVpnGetStatus((ActionVpn*)Act(68, New(8))));
    }

    [Fact]
    public void ContainerHandsOverItsChildrenInOrder()
    {
        // The container's child list is a CPtrList at +12. The 28-byte output list keeps its head
        // position at +4 and its count at +12.
        byte* cont = New(48), list = New(28);
        // The children are the pointer values 16, 32 and 48, which are never dereferenced, so
        // their order is easy to check.
        for (int i = 1; i <= 3; i++) PtrListAddTail((CPtrList*)(cont + 12), (void*)(i * 16));
        // GetChildren appends the container's children to the given list in their original order.
        ActionContGetChildren((ActionCont*)cont, (Action.actionList_t*)list);
        Assert.Equal(3, *(int*)(list + 12));
        // The walk starts from the head position at +4 and uses the typed list's GetNext,
        // expecting 16, 32 and 48.
        __POSITION* pos = (__POSITION*)*(int*)(list + 4);
        for (int i = 1; i <= 3; i++) Assert.Equal(i * 16, (int)ActionTypedListGetNextValue((_CTypedPtrList_CPtrList_Action_ptr*)list, &pos));
        // Destructing the container empties its own list, so the count at +12 inside the list at
        // +12 drops to 0.
        ActionContDestruct((ActionCont*)cont);
        Assert.Equal(0, *(int*)(cont + 12 + 12));
    }

    private static string Field(void* d, int id, string text = null)
    {
        // The dialog's window handle at +32 leads to the child control with the given id. A
        // non-null text is written first and then read back.
        Wnd w = Win32.W(Afx.DlgItem(*(int*)((byte*)d + 32), id));
        if (text != null) w.Text = text;
        return w.Text;
    }

    [Fact]
    public void DialogsExchangeTheirFields()
    {
        // The string at +156 is pushed into control 4208 when the dialog is created. UpdateData
        // with 1 saves control 4209 back into +160.
        ConnectDlg* connect = NewConnectDlg();
        Set((byte*)connect, 156, "office");
        // DialogCreate returns 1 on success, here with resource 210.
        Assert.Equal(1, DialogCreate((CDialog*)connect, 210, 0));
        Assert.Equal("office", Field(connect, 4208));
        Field(connect, 4209, "192.168.0.0");
        Assert.Equal(1, UpdateData((CWnd*)connect, 1));
        Assert.Equal("192.168.0.0", CStr((byte*)connect + 160));

        BannerDlg* banner = NewBannerDlg();
        // The banner text at +156 appears in control 4335 once the dialog is created.
        Set((byte*)banner, 156, "welcome");
        DialogCreate((CDialog*)banner, 211, 0);
        Assert.Equal("welcome", Field(banner, 4335));

        FirstTimeDlg* first = NewFirstTimeDlg();
        DialogCreate((CDialog*)first, 212, 0);
        // Ticking checkbox 4337 and saving stores 1 in the dialog's int at +156.
        Win32.W(Afx.DlgItem(*(int*)((byte*)first + 32), 4337)).Check = 1;
        UpdateData((CWnd*)first, 1);
        Assert.Equal(1, *(int*)((byte*)first + 156));
    }

    [Fact]
    public void LoginFieldsAreCappedAt255Characters()
    {
        LoginDlg* login = NewLoginDlg();
        DialogCreate((CDialog*)login, 213, 0);
        // 255 characters in field 4200 is the longest name that still saves.
        Field(login, 4200, new string('n', 255));
        Field(login, 4198, "secret");
        Assert.Equal(1, UpdateData((CWnd*)login, 1));
        Assert.Equal(255, CStr((byte*)login + 156).Length);
        Assert.Equal("secret", CStr((byte*)login + 160));
        // 256 characters in field 4198 makes UpdateData return 0, so the whole save fails.
        Field(login, 4198, new string('p', 256));
        Assert.Equal(0, UpdateData((CWnd*)login, 1));
        // The other field is reset to one character, so the next failure can only come from the
        // 256-character field 4200.
        Field(login, 4198, "x");
        Field(login, 4200, new string('n', 256));
        Assert.Equal(0, UpdateData((CWnd*)login, 1));
    }

    [Fact]
    public void OtherLoginsPollCloseOrEndOnTheirTimer()
    {
        OtherHSLoginDlg* hs = NewOtherHSLoginDlg();
        DialogCreate((CDialog*)hs, 214, 0);
        int h = *(int*)((byte*)hs + 32);
        // A result of 0 in the last parameter keeps the dialog open and arms timer 1 so it polls
        // again.
        Win32.Send(h, WM_HSLOGIN_RESULT, 0, 0);
        Assert.True(Win32.W(h).Timers.ContainsKey(1));
        // 0x0113 is WM_TIMER, and firing timer 1 kills that timer.
        Win32.Send(h, 0x0113, 1, 0);
        Assert.False(Win32.W(h).Timers.ContainsKey(1));
        // The queue is cleared so the close message checked below cannot be a leftover.
        Win32.Queue.Clear();
        // A non-zero result, here 7, is stored, the window is hidden, and 0x10 (WM_CLOSE) is
        // posted to the dialog itself.
        Win32.Send(h, WM_HSLOGIN_RESULT, 0, 7);
        Assert.Equal(7, OtherHsLoginDlgGetResult(hs));
        Assert.False(Win32.W(h).Visible);
        Assert.Contains(Win32.Queue, m => m.hwnd == h && m.message == 0x10);
        Win32.Queue.Clear();

        OtherVpnLoginDlg* vpn = NewOtherVpnLoginDlg();
        DialogCreate((CDialog*)vpn, 215, 0);
        int v = *(int*)((byte*)vpn + 32);
        // Timer 1 is armed by hand and ModalDepth is raised around the tick, so the dialog runs as
        // if it were modal. The tick ends it with result 4 and removes every timer.
        SetTimer(v, 1, 1000, null);
        Afx.ModalDepth++;
        Win32.Send(v, 0x0113, 1, 0);
        Afx.ModalDepth--;
        Assert.True(Win32.W(v).Ended);
        Assert.Equal(4, Win32.W(v).ModalResult);
        Assert.Empty(Win32.W(v).Timers);
        DestroyWindow(v);
    }

    private static ChartData._tChartDataEntry* Entry(double value)
    {
        // A chart entry is 32 bytes and holds its value as a double at +8.
        byte* e = New(32);
        *(double*)(e + 8) = value;
        return (ChartData._tChartDataEntry*)e;
    }

    [Fact]
    public void ChartDataKeepsItsMaximumAndHistory()
    {
        byte* data = New(64);
        ChartDataAddEntry((ChartData*)data, Entry(-5), 0, 0);
        // With only -5 added, the maximum is -5 rather than 0, so the maximum does not start from
        // zero.
        Assert.Equal(-5.0, ChartDataGetMaxValue((ChartData*)data));
        // Adding -7 leaves the maximum at -5, and adding 3 then raises it to 3.
        ChartDataAddEntry((ChartData*)data, Entry(-7), 0, 0);
        ChartDataAddEntry((ChartData*)data, Entry(3), 0, 0);
        Assert.Equal(3, ChartDataGetCount((ChartData*)data));
        Assert.Equal(3.0, ChartDataGetMaxValue((ChartData*)data));
        ChartDataClear((ChartData*)data, 0);
        Assert.Equal(0, ChartDataGetCount((ChartData*)data));

        // History: the entry that closes a record ends its snapshot; the next one starts afresh.
        byte* history = New(96);
        *(int*)(history + 64) = 1;
        // The history's flag at +64 is set above, and the entry 9 passed with third argument 1
        // closes a record.
        ChartHistoryAddEntry((ChartHistory*)history, Entry(4), 0, 0);
        ChartHistoryAddEntry((ChartHistory*)history, Entry(9), 1, 0);
        // Closed records are kept in a CObArray at +76, and its data pointer at +80 gives the
        // first record, whose chart data starts at +8.
        Assert.Equal(1, ObArrayGetSize((CObArray*)(history + 76)));
        byte* record = (byte*)((int*)*(int*)(history + 80))[0];
        Assert.NotEqual(0L, *(long*)record);
        Assert.Equal(2, ChartDataGetCount((ChartData*)(record + 8)));                    // the closing entry too
        Assert.Equal(9.0, ChartDataGetMaxValue((ChartData*)(record + 8)));
        // The history still holds both entries until the next entry arrives.
        Assert.Equal(2, ChartDataGetCount((ChartData*)history));
        // The next entry first clears the history, so only the entry 1 remains and the maximum
        // becomes 1.
        ChartHistoryAddEntry((ChartHistory*)history, Entry(1), 0, 0);
        Assert.Equal(1, ChartDataGetCount((ChartData*)history));
        Assert.Equal(1.0, ChartDataGetMaxValue((ChartData*)history));
    }

    private static BarChartCtrl* BarChart(int width, int height)
    {
        // The window is created under the class ChartCtrl and sized before Init, so the layout
        // works from that size.
        BarChartCtrl* b = (BarChartCtrl*)New(468);
        int h = Afx.CreateWindow(b, "ChartCtrl", 0, 0, 0);
        MoveWindow(h, 0, 0, width, height, 0);
        BarChartCtrlInit(b);
        return b;
    }

    [Fact]
    public void BarChartLaysOutWholePointsAndScales()
    {
        BarChartCtrl* b = BarChart(205, 120);
        // Each axis gets bar 10 and gap 2, which makes a point 12 pixels. GetPointSize returns
        // these sizes, and they are fed back as pixels per point.
        BarChartCtrlSetBarSizes(b, 10, 2, 10, 2);
        int x, y;
        BarChartCtrlGetPointSize(b, &x, &y);
        ChartCtrlBaseSetPixelsPerPoint((ChartCtrlBase*)b, x, y);
        BarChartCtrlCalcLayout(b);
        // The plot rectangle is kept at +172.
        CRect plot = *(CRect*)((byte*)b + 172);
        // The 205-pixel width is cut to 204 = 17 × 12, and the height runs from 4 to 100, giving
        // 96 = 8 × 12, so only whole points are plotted.
        Assert.Equal((0, 4, 204, 100), (plot.left, plot.top, plot.right, plot.bottom));
        Assert.Equal(17, ChartCtrlBaseGetFittingCountX((ChartCtrlBase*)b));
        Assert.Equal(8, ChartCtrlBaseGetFittingCountY((ChartCtrlBase*)b));
        // SCALE_ADJUST_X_AXIS leaves the int at +464 at 0, while SCALE_FIXED_X sets it and +460 to
        // 1.
        BarChartCtrlSetScaleType(b, ChartCtrlBase.SCALE_TYPE.SCALE_ADJUST_X_AXIS);
        Assert.Equal(0, *(int*)((byte*)b + 464));
        BarChartCtrlSetScaleType(b, ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_X);
        Assert.Equal(1, *(int*)((byte*)b + 464));
        Assert.Equal(1, *(int*)((byte*)b + 460));
        DestroyWindow(*(int*)((byte*)b + 32));
    }

    [Fact]
    public void ScaleTypesGiveUnitsPerPixelAndVisibleCounts()
    {
        BarChartCtrl* b = BarChart(200, 100);
        ChartCtrlBase* c = (ChartCtrlBase*)b;
        // Each point takes 4 pixels in x and 5 in y.
        ChartCtrlBaseSetPixelsPerPoint(c, 4, 5);
        ChartCtrlBaseCalcLayout(c);
        ChartCtrlBaseCountFittingPoints(c, (CRect*)((byte*)b + 172));
        byte* history = New(96);
        // 120 entries with values 0 to 119 are put into a history block, which is hooked into the
        // chart at +116, with +412 set to 1.
        for (int i = 0; i < 120; i++) ChartDataAddEntry((ChartData*)history, Entry(i), 0, 0);
        *(int*)((byte*)b + 116) = (int)history;
        *(int*)((byte*)b + 412) = 1;
        // 200 pixels at 4 per point show 50 points, so scrolling to the end puts the first visible
        // index at +404 to 120 − 50 = 70.
        ChartCtrlBaseScrollToEnd(c);
        Assert.Equal(70, *(int*)((byte*)b + 404));
        Assert.Equal(50, ChartCtrlBaseGetVisibleCountX(c));
        double sx, sy;
        // Units per pixel are the inverse of pixels per point: 1/4 and 1/5.
        ChartCtrlBaseGetUnitsPerPixel(c, &sx, &sy);
        Assert.Equal((0.25, 0.2), (sx, sy));
        ChartCtrlBaseSetScaleType(c, ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_X | ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_Y);
        ChartCtrlBaseGetUnitsPerPixel(c, &sx, &sy);
        Assert.Equal((0.25, 1.0 / 5), (sx, sy));
        // With the origin and the first index at 100, only 20 entries remain visible across 200
        // pixels, so x becomes 20/200 = 0.1 units per pixel.
        ChartCtrlBaseSetXOrigin(c, 100);
        *(int*)((byte*)b + 404) = 100;
        ChartCtrlBaseUpdateVisibleCounts(c);
        ChartCtrlBaseGetUnitsPerPixel(c, &sx, &sy);
        Assert.Equal(20.0 / 200, sx);
        int w, hgt;
        // The bitmap matches the 200 by 100 window.
        ChartCtrlBaseGetBitmapSize(c, &w, &hgt);
        Assert.Equal((200, 100), (w, hgt));
        DestroyWindow(*(int*)((byte*)b + 32));
    }

    [Fact]
    public void TickAreasSitBesideAndUnderTheBars()
    {
        GridObject* grid = (GridObject*)New(84);
        // The x axis gets marks and labels and the y axis only labels. A size of 12 is set at +64,
        // and the tick gap is 5.
        GridObjectSetTicks(grid, 1, GridObject.TICK_STYLE.TICK_MARKS | GridObject.TICK_STYLE.TICK_LABELS, 1, GridObject.TICK_STYLE.TICK_LABELS);
        *(int*)((byte*)grid + 64) = 12;
        GridObjectSetTickGap(grid, 5);
        CRect bars = new CRect { left = 100, top = 20, right = 300, bottom = 80 };
        // The tick rectangle starts as 999 on every side, so each edge the call writes shows up.
        CRect ticks = new CRect { left = 999, top = 999, right = 999, bottom = 999 };
        // The x tick area lies under the bars, with the same left and right, running from the
        // bars' bottom at 80 down to 100.
        GridObjectGetXTickRect(grid, &bars, &ticks);
        Assert.Equal((100, 80, 300, 100), (ticks.left, ticks.top, ticks.right, ticks.bottom));
        // The y tick area lies left of the bars and spans their height from 20 to 80. It ends at
        // 95, the gap of 5 before the bars' left edge at 100.
        GridObjectGetYTickRect(grid, &bars, &ticks);
        Assert.Equal((73, 20, 95, 80), (ticks.left, ticks.top, ticks.right, ticks.bottom));
    }
}
