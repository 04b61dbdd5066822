/*
 * Drives the hotspot tray frame, its main and advanced dialogs, the ISM dialog, a scroll bar and
 * the popup-menu vector through the fake Win32 layer, then checks the state they leave. Scripted
 * tests give StartTests.Run a two-adapter description and a list of steps, and Steps splits the
 * result so that s[i] is the output recorded after step i. Direct tests build one dialog or
 * control with Module1, send it raw window messages and read fields at fixed offsets. All tests
 * share the static Win32 window list, the message queue and Module1.HelpRequests, so each clears
 * them, by Reset or by hand, before counting windows or help calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static StartTests;

/// <summary>The hotspot manager (HSM) frame and dialogs, the ISM dialog, scroll bars and popup-menu vectors.</summary>
public unsafe class HotspotTests
{
    /// <summary>
    /// Two adapters, one per line: the hotspot that the tests drive, and an Ethernet link whose
    /// state a later step changes with "link Ethernet up".
    /// </summary>
    private const string Hsm = "hsm Hotspot up on 2\neth Ethernet down\n";

    /// <summary>
    /// Takes the last window with that id, so after a close and reopen the newest copy is found;
    /// Last throws if no window matches.
    /// </summary>
    private static Wnd Find(int id) => Win32.Windows.Last(w => w.Id == id);

    private static void Pump()
    {
        // Count is read again on each turn, so messages posted while another is dispatched are
        // handled too; tests call this to run queued closes before checking that a window is gone.
        while (Win32.Queue.Count > 0) { tagMSG m = Win32.Queue.Dequeue(); Module1.DispatchMessageW(&m); }
    }

    private static void Reset()
    {
        // Clears the shared window list, queue and help log, so Find, the Empty checks and the
        // help counts see only what the caller creates next.
        Win32.Windows.Clear();
        Win32.Queue.Clear();
        Module1.HelpRequests.Clear();
    }

    [Fact]
    public void HsmFrameIconMenuAndCommandsOpenTheMainDialogAndHelp()
    {
        // Cleared so that the single expected help id is the one asked for in this run.
        Module1.HelpRequests.Clear();
        // Step order: 0 tray right-click, 1 command 32771 opens dialog 300, 2 close, 3
        // double-click reopens it, 4 and 5 the menu again with command 32773, 6 the hotspot link
        // goes down.
        string[] s = Steps(StartTests.Run(Hsm, "rclick 1", "choose 32771", "close", "dblclick 1", "rclick 1", "choose 32773", "link Hotspot down"));
        Assert.Contains("tray 1 icon=5 tip=\"Hotspot\"", s[0]);       // peers connected
        Assert.Contains("  menu", s[0]);
        Assert.Contains("window #32770 id=300", s[1]);
        Assert.DoesNotContain("id=300", s[2]);
        Assert.Contains("window #32770 id=300", s[3]);
        Assert.Equal(new uint[] { 1003 }, Module1.HelpRequests);
        Assert.Contains("tray 1 icon=1 ", s[6]);                        // link down: ready
        // Run ends with every window destroyed, the tray frame's included.
        Assert.Empty(Win32.Windows);
    }

    [Fact]
    public void HsmMainDialogTabsConfigureOnlyMinimiseAndClose()
    {
        Module1.HelpRequests.Clear();
        // Indices: 2 swaps page 301 for 302, 3 asks for help, 4 shows page 303, 5 minimises, 6 a
        // tray click restores the same page, 7 closes, 9 command 32772 opens the configure page
        // only, and 10 presses the disabled 1361.
        string[] s = Steps(StartTests.Run(Hsm, "rclick 1", "choose 32771", "press 1362", "press 1366", "press 1363", "press 1364",
            "click 1", "press 1365", "rclick 1", "choose 32772", "press 1361"));
        Assert.Contains("id=301", s[1]);
        Assert.DoesNotContain("id=302", s[1]);
        Assert.Contains("id=302", s[2]);
        Assert.DoesNotContain("id=301", s[2]);
        Assert.Equal(new uint[] { 1002 }, Module1.HelpRequests);      // help on the configure tab
        Assert.Contains("id=303", s[4]);
        Assert.DoesNotContain("id=300", s[5]);                          // minimised
        Assert.Contains("id=303", s[6]);                                // back as it was
        Assert.DoesNotContain("id=300", s[7]);                          // closed
        Assert.Contains("id=302", s[9]);                                // configure only
        Assert.Contains("window control id=1361 text=\"\" disabled", s[9]);
        Assert.Contains("no such button", s[10]);
    }

    [Fact]
    public void HsmConfigurePageTogglesAndTheHelpPageFollowsItsPart()
    {
        Module1.HelpRequests.Clear();
        // Steps 3 to 5 work the configure page: 1323 disables 1311, the first 1296 enables it
        // again and the second disables 1299. Steps 6 to 11 check that the help page's control
        // 1309 follows the part chosen last.
        string[] s = Steps(StartTests.Run(Hsm, "rclick 1", "choose 32771", "press 1362", "press 1323", "press 1296", "press 1296",
            "press 1363", "press 1362", "press 1325", "press 1363", "press 1306", "press 1303"));
        Assert.Contains("window control id=1311 text=\"\" disabled", s[3]);
        // Replace drops carriage returns, so a newline right after text="" proves that the control
        // carries no disabled flag.
        Assert.Contains("window control id=1311 text=\"\"\n", s[4].Replace("\r", ""));
        Assert.Contains("window control id=1299 text=\"\" disabled", s[5]);
        Assert.Contains("id=1309", s[6]);                               // simple-config help shown
        Assert.DoesNotContain("id=1309", s[9]);                         // advanced settings: hidden
        Assert.Contains("id=1309", s[10]);                              // AP off shows it again
        Assert.Equal(new uint[] { 1001 }, Module1.HelpRequests);
    }

    [Fact]
    public void HsmAdvancedPagesModeStatusPortWpsFolderSyncAndClients()
    {
        // Steps 2 and 3 press 1381 and 1371. Steps 4 and 5 raise the link and tick to refresh
        // 1391. Steps 7 to 10 type into port field 1339. Steps 11 and 12 press 1373 and 1341.
        // Steps 13 to 16 run the WPS exchange 313. Steps 17 to 19 cover client list 1389, which
        // empties once the hotspot reports no peers.
        string[] s = Steps(StartTests.Run(Hsm, "rclick 1", "choose 32771", "press 1381", "press 1371", "link Ethernet up", "tick",
            "press 1372", "type 1339 070000", "press 1337", "type 1339 080", "press 1337", "press 1373", "press 1341", "press 1329",
            "press 1374", "press 1410", "press 1411", "press 1375", "peers Hotspot 0", "tick"));
        Assert.Contains("window control id=1382 text=\"\" disabled", s[2]);
        Assert.Contains("window control id=1311 text=\"\"\n", s[2].Replace("\r", ""));
        Assert.Contains("window control id=1391 text=\"\" disabled", s[3]);
        Assert.Contains("window control id=1391 text=\"\"\n", s[5].Replace("\r", ""));
        // 070000 is 70000, above 65535.
        Assert.Contains("text=\"070000\"", s[8]);                        // refused: left as typed
        // 080 is 80, inside 1..65535, so it is applied and shown without the leading zero.
        Assert.Contains("window control id=1339 text=\"80\"", s[10]);
        Assert.Contains("window control id=1356 text=\"\" disabled", s[11]);
        Assert.Contains("window control id=1356 text=\"\"\n", s[12].Replace("\r", ""));
        Assert.Contains("window #32770 id=313", s[13]);                 // WPS exchange
        Assert.Contains("id=1400", s[14]);
        Assert.DoesNotContain("id=1400", s[15]);
        Assert.Contains("id=1401", s[15]);
        Assert.Contains("id=1402", s[16]);
        Assert.Contains("window control id=1389 text=\"\" items=|", s[17]);
        Assert.Contains("window control id=1389 text=\"\"\n", s[19].Replace("\r", ""));
        Assert.Empty(Win32.Windows);
    }

    [Fact]
    public void HsmSharedSettingsAreKeptByTheHotspotAcrossAReopen()
    {
        // Step 2 opens the port page, which shows 0. Steps 3 to 5 type 8080, tick 1331 and apply.
        // Steps 6 and 7 try 0, which is refused. Steps 8 and 9 close and reopen the dialog, and
        // step 10 shows the port page again.
        string[] s = Steps(StartTests.Run(Hsm, "rclick 1", "choose 32771", "press 1372", "type 1339 8080", "press 1331", "press 1337",
            "type 1339 0", "press 1337", "close", "dblclick 1", "press 1372"));
        Assert.Contains("window control id=1339 text=\"0\"", s[2]);
        Assert.Contains("window control id=1339 text=\"8080\"", s[10]);  // the refused 0 was not kept
        // The tick on 1331 in step 4 is stored on the server's adapter as SharedGuest = 1, so it
        // outlives the dialog.
        Assert.Equal(1u, WLRemoting.ServerApp.Current.Find("Hotspot").GetSetting(WLRemoting.AdapterSetting.SharedGuest));
    }

    private static byte* AdvancedPage()
    {
        StartTests.Run("");                                             // its status tab reads the application's frames
        // Reset after Run, so that Find sees only the page built below.
        Reset();
        // Memory from Module1.@new goes through the constructor before DialogCreate builds
        // template 301 on it; callers then read the returned pointer at raw offsets.
        byte* adv = (byte*)Module1.HsmAdvancedPageCtor((HSMAdvancedPageDlg*)Module1.@new((uint)sizeof(HSMAdvancedPageDlg)), null);
        Module1.DialogCreate((CDialog*)adv, 301, 0);
        return adv;
    }

    [Fact]
    public void SharedPortIsCheckedToOneThrough65535()
    {
        // Offset 164 of the page holds the shared-settings sub-dialog's address as a 32-bit int.
        byte* shared = (byte*)*(int*)(AdvancedPage() + 164);
        var shown = new List<string>();
        // m_pBtnOK_EnableWindow checks each value. 01 and 065535 fall in 1..65535 and are
        // rewritten without leading zeros. 00 (0), 065536 (65536) and x are refused and stay as
        // typed.
        foreach (string typed in new[] { "01", "065535", "00", "065536", "x" })
        {
            Find(1339).Text = typed;
            Global_Functions.m_pBtnOK_EnableWindow((HSMAdvSharedDlg*)shared);
            shown.Add(Find(1339).Text);
        }
        Assert.Equal(new[] { "1", "65535", "00", "065536", "x" }, shown);   // refused values are not applied
        // 65536 is from the last text that parsed as a number; x did not replace it.
        Assert.Equal(65536u, *(uint*)(shared + 1392));                      // as MFC's DDX leaves it
    }

    [Fact]
    public void AdvancedTabsOutsideZeroToFiveAndTheCurrentTabAreIgnored()
    {
        byte* adv = AdvancedPage();
        // Offset 1264 holds the current tab index, which is 0 after creation.
        Assert.Equal(0, *(int*)(adv + 1264));
        Module1.HsmAdvancedPageOpenTabPage((HSMAdvancedPageDlg*)adv, 5);
        // 6 and -1 lie outside 0..5 and 5 is already current, so none of these calls changes
        // anything.
        foreach (int tab in new[] { 6, -1, 5 }) Module1.HsmAdvancedPageOpenTabPage((HSMAdvancedPageDlg*)adv, tab);
        Assert.Equal(5, *(int*)(adv + 1264));
        // Tab k shows page 304 + k, so only page 309 is visible.
        Assert.Equal(new[] { false, false, false, false, false, true }, Enumerable.Range(0, 6).Select(k => Find(304 + k).Visible));
        // 4 is BST_PUSHED.
        Assert.Equal(4, Find(1375).State);                               // its button pressed
    }

    [Fact]
    public void ErrorDialogRetriesUntilTheAdapterIsBackOrForGoodWhenAsked()
    {
        // Runs once with always = 0 and once with always = 1; Reset between the rounds makes
        // Find(310) return this round's dialog.
        foreach (int always in new[] { 0, 1 })
        {
            Reset();
            var adapter = new WLRemoting.Adapter { Kind = WLRemoting.AdapterKind.Hsm, Name = "Hotspot", Physical = false };
            var frame = (CVirtualWlHSMTrayFrame*)Module1.CreateTrayFrame(adapter, 1);
            IHSMErrorDlg* dlg = Module1.OpenHsmErrorDialog(frame, always);
            Wnd w = Find(310);
            // 0x0113 is WM_TIMER, and timer 1001 runs the adapter check.
            Module1.SendMessageW(w.Handle, 0x0113, 1001u, 0);
            Assert.True(w.Timers.ContainsKey(1001));                    // still no adapter
            adapter.Physical = true;
            // With the adapter physical again, the timer stays only when always is 1.
            Module1.SendMessageW(w.Handle, 0x0113, 1001u, 0);
            Assert.Equal(always == 1, w.Timers.ContainsKey(1001));
        }
    }

    [Fact]
    public void InviteTimesOutOnceAndDiscoveredDevicesConnectByCommand()
    {
        Reset();
        // A last argument of 1 makes the request silent and opens nothing; 0 below opens invite
        // dialog 311.
        Module1.HsmTrayFrameOnConnectionRequest(null, null, 1);
        Assert.Empty(Win32.Windows);                                    // silent: nobody is asked
        Module1.HsmTrayFrameOnConnectionRequest(null, null, 0);
        Wnd invite = Find(311);
        // Timer 1 fires once: the handler kills the timer and queues the close, which Pump then
        // runs.
        Module1.SendMessageW(invite.Handle, 0x0113, 1u, 0);
        Assert.Empty(invite.Timers);
        Pump();
        Assert.DoesNotContain(invite, Win32.Windows);

        // As with every wrapped window in these tests, the handle is at offset 32.
        var d = (byte*)Global_Functions.OpenDiscoveredDevices(null);
        int h = *(int*)(d + 32);
        Module1.SendMessageW(h, 0x0111, 5003u, 0);
        // WM_COMMAND with notification code 1 in the high word. Only a zero high word counts as a
        // choice, so the value at offset 856 is still the one left by the 5003 command.
        Module1.SendMessageW(h, 0x0111, (1u << 16) | 5001u, 0);        // a notification, not a choice
        Assert.Equal(3, *(int*)(d + 856));
        // A connection reported by the remote side does not set ready. Only the connect-complete
        // reason makes GetWiFiDirectReady 1, and the pump after that destroys the dialog.
        Global_Functions.OnEnumDeviceStateChanged((HSMDiscoveredDeviceDlg*)d, _PEERNET_WFD_STATE.PEERNET_WFD_STATE_CONNECTED, _PEERNET_WFD_STATE_CHANGE_REASON.wfdStateChangedByRemote);
        Pump();
        Assert.Equal(0, Global_Functions.GetWiFiDirectReady((HSMDiscoveredDeviceDlg*)d));
        Global_Functions.OnEnumDeviceStateChanged((HSMDiscoveredDeviceDlg*)d, _PEERNET_WFD_STATE.PEERNET_WFD_STATE_CONNECTED, _PEERNET_WFD_STATE_CHANGE_REASON.PEERNET_WFD_STATE_CHANGE_REASON_CONNECT_COMPLETE);
        Assert.Equal(1, Global_Functions.GetWiFiDirectReady((HSMDiscoveredDeviceDlg*)d));
        Pump();
        Assert.Equal(0, Module1.IsWindow(h));
    }

    /// <summary>The ISM main dialog over an ISM frame (nothing in the program opens it).</summary>
    private static byte* IsmDialog(out WLRemoting.Adapter adapter)
    {
        Reset();
        // An ISM adapter; the dialog reads and writes its Mode and Toggle settings directly.
        adapter = new WLRemoting.Adapter { Kind = WLRemoting.AdapterKind.Ism, Name = "Bandwidth" };
        var frame = Module1.CreateTrayFrame(adapter, 1);
        // The frame built for this adapter goes to the constructor, which ties dialog 320 to the
        // adapter.
        byte* ism = (byte*)Module1.IsmMainDlgCtor((ISMMainDlg*)Module1.@new((uint)sizeof(ISMMainDlg)), frame);
        Module1.DialogCreate((CDialog*)ism, 320, 0);
        return ism;
    }

    [Fact]
    public void IsmMainDialogTabsPagesHelpAndApplyOnce()
    {
        byte* ism = IsmDialog(out _);
        Func<int, bool> visible = id => Find(id).Visible;
        Assert.True(visible(321) && !visible(322) && !visible(323));
        // 0x00F5 is BM_CLICK; 1362 switches to page 322.
        Win32.Send(Find(1362).Handle, 0x00F5, 0, 0);
        Assert.True(!visible(321) && visible(322));
        Win32.Send(Find(1355).Handle, 0x00F5, 0, 0);                    // configure toggle
        Assert.Equal(1, Find(1355).Check);
        Assert.True(Find(1311).Enabled);
        Find(1311).Enabled = false;
        Win32.Send(Find(1355).Handle, 0x00F5, 0, 0);
        Assert.Equal(0, Find(1355).Check);
        Win32.Send(Find(1363).Handle, 0x00F5, 0, 0);
        Win32.Send(Find(1358).Handle, 0x00F5, 0, 0);                    // AP off shows the help
        Assert.True(visible(323) && visible(1309));
        Module1.IsmMainDlgOpenTabPage((ISMMainDlg*)ism, 5);                               // out of range: stored only
        // Tab control 1304 keeps index 2, the tab that 1363 selected above.
        Assert.Equal(2, Find(1304).Sel);
        Win32.Send(Find(1366).Handle, 0x00F5, 0, 0);
        Win32.Send(Find(1356).Handle, 0x00F5, 0, 0);
        // Help id 1000 comes from 1366 and 1001 from 1356, in the order they were pressed.
        Assert.Equal(new uint[] { 1000, 1001 }, Module1.HelpRequests);
        Win32.Send(Find(1365).Handle, 0x00F5, 0, 0);
        // 1365 closes the dialog, leaving only the tray frame window.
        Assert.Equal(new[] { "CTrayFrame" }, Win32.Windows.Select(w => w.Class));
    }

    [Fact]
    public void IsmModeAndToggleAreKeptByTheAdapterAndShownOnTheTimer()
    {
        IsmDialog(out WLRemoting.Adapter adapter);
        // Clicking radio 1351 writes Mode = 1 straight to the adapter.
        Win32.Send(Find(1351).Handle, 0x00F5, 0, 0);
        Assert.Equal(1u, adapter.GetSetting(WLRemoting.AdapterSetting.Mode));
        Assert.True(Find(1311).Enabled);
        // Timer 1001 on page 321 reads the adapter back, so 1351 is checked and 1350 is not. Once
        // Mode is set to 0 outside the dialog, the next tick swaps them.
        Module1.SendMessageW(Find(321).Handle, 0x0113, 1001u, 0);
        Assert.Equal((0, 1), (Find(1350).Check, Find(1351).Check));
        adapter.SetSetting(WLRemoting.AdapterSetting.Mode, 0);
        Module1.SendMessageW(Find(321).Handle, 0x0113, 1001u, 0);
        Assert.Equal((1, 0), (Find(1350).Check, Find(1351).Check));
        Win32.Send(Find(1355).Handle, 0x00F5, 0, 0);                    // configure toggle
        Assert.Equal(1u, adapter.GetSetting(WLRemoting.AdapterSetting.Toggle));
        adapter.SetSetting(WLRemoting.AdapterSetting.Toggle, 0);
        // A Toggle cleared outside the dialog reaches check box 1355 on page 322's next tick.
        Module1.SendMessageW(Find(322).Handle, 0x0113, 1001u, 0);
        Assert.Equal(0, Find(1355).Check);
    }

    private static (IntPtr sb, List<uint> log) ScrollBar()
    {
        Reset();
        var log = new List<uint>();
        Wnd parent = Win32.Create("test", "", 0, 0, 0);
        // The parent logs the low word of each WM_HSCROLL (0x0114) wParam, which is the scroll
        // code.
        parent.Proc = Handles.Add((WndProc)((h, m, wp, lp) => { if (m == 0x0114) log.Add(wp & 0xFFFF); return 0; }));
        var sb = Module1.ScrollBarCtor((CScrollBarBase*)Module1.@new((uint)sizeof(CScrollBarBase)), 0);
        int hwnd = Afx.CreateWindow(sb, "scrollbar", 0x50000000, parent.Handle, 1417);
        // The bar is 200 by 20 pixels; the hit-area test depends on this size.
        Module1.MoveWindow(hwnd, 0, 0, 200, 20, 0);
        *(int*)((byte*)sb + 144) = 10;
        // The value 10 is written at offset 144 just before. SBM_SETRANGE 0..99 therefore stores
        // 99 - 10 + 1 = 90 at offset 160 as the last position.
        Module1.SendMessageW(hwnd, 0x00E2, 0u, 99);
        return ((IntPtr)sb, log);
    }

    [Fact]
    public void ScrollBarRangeAndPositionAreClampedToTheLastFullPage()
    {
        var (sb, _) = ScrollBar();
        int hwnd = *(int*)((byte*)sb + 32);
        Assert.Equal(90, *(int*)((byte*)sb + 160));
        // SBM_SETPOS returns the old position 0 and clamps 95 to 90; -5 then returns 90 and clamps
        // to 0.
        Assert.Equal(0, Module1.SendMessageW(hwnd, 0x00E0, 95u, 0));
        Assert.Equal(90, Module1.SendMessageW(hwnd, 0x00E1, 0u, 0));
        Assert.Equal(90, Module1.SendMessageW(hwnd, 0x00E0, unchecked((uint)-5), 0));
        Assert.Equal(0, Module1.SendMessageW(hwnd, 0x00E1, 0u, 0));
        Module1.SendMessageW(hwnd, 0x00E0, 50u, 0);
        Assert.Equal(50, Module1.SendMessageW(hwnd, 0x00E2, 0u, 39));    // 0..39 page 10: last 30
        // SETRANGE returned the old position 50, which is then clamped to 39 - 10 + 1 = 30.
        Assert.Equal(30, Module1.SendMessageW(hwnd, 0x00E1, 0u, 0));
    }

    [Fact]
    public void ScrollBarKeysAndWheelSendTheirScrollCodes()
    {
        var (sb, log) = ScrollBar();
        int hwnd = *(int*)((byte*)sb + 32);
        // Keys 33 to 41 are Page Up, Page Down, End, Home, Left, Up, Right, Down and VK_SELECT.
        for (uint vk = 33; vk <= 41; vk++) Module1.SendMessageW(hwnd, 0x0100, vk, 0);
        Module1.SendMessageW(hwnd, 0x0101, 0u, 0);
        Module1.SendMessageW(hwnd, 0x0101, 0u, 0);
        // The log holds page up 2, page down 3, bottom 7, top 6, line up 0 twice and line down 1
        // twice, then a single SB_ENDSCROLL 8.
        Assert.Equal(new uint[] { 2, 3, 7, 6, 0, 0, 1, 1, 8 }, log);
        log.Clear();
        // The delta goes in the high word. 360 is three 120 notches of line up followed by
        // end-scroll. -250 gives two line downs and end-scroll. 100 adds no code.
        foreach (int delta in new[] { 360, -250, 100 }) Module1.SendMessageW(hwnd, 0x020A, (uint)(delta << 16), 0);
        Assert.Equal(new uint[] { 0, 0, 0, 8, 1, 1, 8 }, log);
    }

    [Fact]
    public void ScrollBarHitAreasWithTheThumbFirst()
    {
        var (sb, _) = ScrollBar();
        // Between the 20-pixel arrows the track is 160 pixels. Position 45 puts the thumb at 20 +
        // 45 * 160 / 100 = 92, and page 10 makes it 10 * 160 / 100 = 16 long.
        Module1.SendMessageW(*(int*)((byte*)sb + 32), 0x00E0, 45u, 0);   // thumb at 20 + 72, 16 long
        var areas = new[] { (10, 5), (190, 5), (50, 5), (100, 5), (150, 5), (250, 5), (10, 30) }
            .Select(p => (int)Module1.ScrollBarBaseHitTest((CScrollBarBase*)sb, new CPoint { x = p.Item1, y = p.Item2 }));
        // Left arrow 1, right arrow 2, track before the thumb 3, thumb (92..108) 5, track after it
        // 4; points off the 200x20 bar give 0.
        Assert.Equal(new[] { 1, 2, 3, 5, 4, 0, 0 }, areas);
    }

    [Fact]
    public void PopupMenuVectorsGrowByHalfAndKeepAPushedOwnElement()
    {
        var v = (std.vector_CMenuData_ptr*)Module1.@new(16);
        var item = (CMenuData**)Module1.@new(4);                        // the code compares addresses as 32-bit
        *(int*)item = 0x1234;
        // Four pushes fill a capacity of exactly 4.
        for (int i = 0; i < 4; i++) Module1.MenuDataVectorPushBack(v, item);
        Assert.Equal(4u, Module1.MenuDataVectorSize(v));
        Assert.Equal(4u, Module1.MenuDataVectorCapacity(v));
        // The pointer pushed here points into the vector's own storage, which this push
        // reallocates. The value 0x1234 must still arrive at index 4, and capacity grows by half,
        // from 4 to 6.
        Module1.MenuDataVectorPushBack(v, Module1.MenuDataVectorAt(v, 2));                             // its own element, at capacity
        Assert.Equal(5u, Module1.MenuDataVectorSize(v));
        Assert.Equal(6u, Module1.MenuDataVectorCapacity(v));
        Assert.Equal(0x1234, *(int*)Module1.MenuDataVectorAt(v, 4));
        // Asking for 9 gives 6 + 6 / 2 = 9. For 20 the half step, 9 + 4 = 13, is too small, so the
        // request itself is used.
        Assert.Equal(9u, Module1.PopupMenuVectorGrowTo((std.vector_CBCMPopuMenu_ptr*)v, 9));
        Assert.Equal(20u, Module1.PopupMenuVectorGrowTo((std.vector_CBCMPopuMenu_ptr*)v, 20));
    }
}
