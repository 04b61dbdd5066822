using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WLRemoting;
using Xunit;
using static StartTests;

public unsafe class BandwidthTests
{
    /// <summary>Typed input whose Action items run (checks, service changes) when the loop reaches them.</summary>
    private sealed class Script : TextReader
    {
        private readonly Queue<object> _steps;
        internal Script(object[] steps) { _steps = new Queue<object>(steps); }
        public override string ReadLine()
        {
            while (_steps.Count > 0)
            {
                object step = _steps.Dequeue();
                if (step is System.Action check) check(); else return (string)step;
            }
            return null;
        }
    }

    private static string Run(string adapters, params object[] steps) => StartTests.Run(adapters, new Script(steps));

    private static byte* Dialog(int id) => (byte*)Win32.Windows.Find(w => w.Id == id).Object;
    private static Wnd Control(int dialogId, int id) => Win32.Windows.Find(w => w.Id == id && w.Parent == Win32.Windows.Find(d => d.Id == dialogId).Handle);

    private static void Processes(params string[] names)
    {
        Bandwidth.Reset();
        Bandwidth.Processes.Clear();
        for (int i = 0; i < names.Length; i++) Bandwidth.Processes.Add(new NetProcess { Id = 10 + i, Name = names[i], Path = "/bin/" + names[i] });
    }

    // The ISM and SAP frames' icons, menus (SAP's resource 131 through its LoadTrayMenu), the
    // commands and clicks that open their dialogs, and their dialogs closed with them.
    [Fact]
    public void IsmAndSapFramesOpenTheirDialogsFromMenuAndClickAndCloseThemOnExit()
    {
        int sapMenu = 0;
        Processes();
        string output = Run("ism Bandwidth up on\nsap Soft down off\n", "rclick 1", "choose 32771", "close", "click 2",
            (System.Action)(() => sapMenu = Handles.Get<Menu>(*(int*)((byte*)Win32.W(Win32.Tray[1].Hwnd).Object + 124)).ResourceId), "quit");
        string[] steps = Steps(output);
        Assert.Contains("tray 1 icon=2 tip=\"Bandwidth\"", steps[0]);
        Assert.Contains("tray 2 icon=3 tip=\"Soft\"", steps[0]);
        Assert.Contains("  menu", steps[0]);
        Assert.Contains("window #32770 id=170", steps[1]);
        Assert.Contains("window #32770 id=171", steps[1]);
        Assert.DoesNotContain("window #32770 id=170", steps[2]);
        Assert.Contains("window #32770 id=176", steps[3]);
        Assert.Equal(131, sapMenu);
        Assert.Empty(Win32.Windows);
    }

    // The name and key apply to the service, the key shows on demand, the status icon follows
    // the link the service reports on the dialog's timer.
    [Fact]
    public void SoftApAppliesNameAndKeyShowsTheKeyAndFollowsTheLink()
    {
        byte* dialog = null;
        char hidden = '\0', shown = 'x';
        uint iconDown = 0, iconUp = 0;
        Processes();
        string output = Run("sap Soft down on\n", "click 1", (System.Action)(() => { dialog = Dialog(176); iconDown = Handles.Get<GdiObject>(*(int*)(dialog + 2372)).Color; }),
            "type 1501 HomeNet", "type 1502 secret12", "press 1477", (System.Action)(() => hidden = Control(176, 1502).PasswordChar),
            "press 1503", (System.Action)(() => shown = Control(176, 1502).PasswordChar),
            "link Soft up", "tick", (System.Action)(() => iconUp = Handles.Get<GdiObject>(*(int*)(dialog + 2372)).Color));
        string[] steps = Steps(output);
        Assert.Contains("id=1477 text=\"\" disabled", steps[0]);
        Assert.DoesNotContain("id=1477 text=\"\" disabled", steps[1]);
        Assert.Contains("id=1477 text=\"\" disabled", steps[3]);
        Assert.Equal("HomeNet", Bandwidth.SoftApSsid);
        Assert.Equal("secret12", Bandwidth.SoftApKey);
        Assert.Equal('*', hidden);
        Assert.Equal('\0', shown);
        Assert.Equal(244u, iconDown);
        Assert.Equal(232u, iconUp);
        Assert.Contains("id=1492 text=\"\" disabled", steps[6]);
    }

    // Slip: OnDestroy destroys the status icon at +2372 (it read +2324) and clears the slot.
    [Fact]
    public void SoftApDestroyReleasesTheStatusIcon()
    {
        byte* dialog = null;
        int icon = 0;
        Processes();
        Run("sap Soft up on\n", "click 1", (System.Action)(() => { dialog = Dialog(176); icon = *(int*)(dialog + 2372); }), "close");
        Assert.NotEqual(0, icon);
        Assert.Null(Handles.Get<GdiObject>(icon));
        Assert.Equal(0, *(int*)(dialog + 2372));
    }

    // Three tabs and their buttons, the process list from the service refreshed on its timer
    // and on a link change,
    // configure and help pages, the process dialog (names or paths), add-app and options dialogs.
    [Fact]
    public void BandwidthManagerTabsProcessListAndDialogs()
    {
        Processes("mail", "browser", "chat", "game", "sync");
        string output = Run("ism Bandwidth up on\n", "click 1", (System.Action)(() => { Bandwidth.Processes.RemoveAt(3); Bandwidth.Processes[0].Sent = 7; }), "tick",
            "press 1306", "press 1322", "press 1307", "press 1446", "press 1305",
            "press 1471", "press 1468", "close", "press 1472", "press 1454", "close", "press 1473", "tick", "press 1313",
            (System.Action)(() => Bandwidth.Processes.Add(new NetProcess { Name = "zoom" })), "link Bandwidth down");
        string[] steps = Steps(output);
        Assert.Contains("id=1301 text=\"\" items=browser 0 0|chat 0 0|game 0 0|mail 0 0|sync 0 0", steps[0]);
        Assert.Contains("id=1301 text=\"\" items=browser 0 0|chat 0 0|mail 7 0|sync 0 0", steps[1]);
        Assert.Contains("window #32770 id=172", steps[2]);
        Assert.DoesNotContain("window #32770 id=171", steps[2]);
        Assert.Contains("id=1321 text=\"\" disabled", steps[2]);
        Assert.DoesNotContain("id=1321 text=\"\" disabled", steps[3]);
        Assert.Contains("window #32770 id=173", steps[4]);
        Assert.DoesNotContain("id=1445", steps[4]);
        Assert.Contains("id=1445", steps[5]);
        Assert.Contains("window #32770 id=171", steps[6]);
        Assert.Contains("id=1301 text=\"\" items=/bin/mail|/bin/browser|/bin/chat|/bin/sync", steps[8]);
        Assert.DoesNotContain("window #32770 id=174", steps[9]);
        Assert.Contains("window control id=1463", steps[11]);
        Assert.Contains("window #32770 id=178", steps[14]);
        Assert.DoesNotContain("window #32770 id=178", steps[15]);
        Assert.Contains("|sync 0 0|zoom 0 0", steps[16]);
    }

    // Tab bounds: only pages 0..2 reach the tab control; page 1 highlights its own button (the
    // page-1 branch pressed page 0's).
    [Fact]
    public void NbmOpenTabPageKeepsToThreePagesAndHighlightsTheOpenPagesButton()
    {
        byte* dialog = null;
        int[] selected = new int[4];
        uint[] pressed = new uint[3];
        Processes();
        Run("ism Bandwidth up on\n", "click 1", (System.Action)(() =>
        {
            dialog = Dialog(170);
            Wnd tabs = Win32.W(*(int*)(dialog + 1660));
            Module1.MainDlgOpenTabPage((NBMMainDlg*)dialog, 2);
            selected[0] = tabs.Sel;
            Module1.MainDlgOpenTabPage((NBMMainDlg*)dialog, 3);
            selected[1] = tabs.Sel;
            Module1.MainDlgOpenTabPage((NBMMainDlg*)dialog, -1);
            selected[2] = tabs.Sel;
            Module1.MainDlgOpenTabPage((NBMMainDlg*)dialog, 1);
            selected[3] = tabs.Sel;
            for (int i = 0; i < 3; i++) pressed[i] = (uint)Win32.W(*(int*)(dialog + new[] { 1296, 1120, 1472 }[i])).State;
        }));
        Assert.Equal(new[] { 2, 2, 2, 1 }, selected);
        Assert.Equal(new uint[] { 0, 4, 0 }, pressed);
    }

    // The process map: find by key (the CString order), the head when missing, in-order walk, and
    // erase of every node (both children of the root) through the list's destructor.
    [Fact]
    public void ProcessMapFindsByNameWalksInOrderAndErasesEveryNode()
    {
        var map = (std.map_CString_ProcessInfo_ptr*)LowHeap.Alloc(12);
        Module1.ProcessMapInit(map);
        var keys = new[] { "mail", "chat", "sync", "browser", "zip" };
        var values = new Dictionary<string, int>();
        foreach (string k in keys)
        {
            int key = 0;
            Module1.SetCStr(&key, k);
            values[k] = (int)LowHeap.Alloc(12);
            Module1.ProcessMapInsert(map, (ATL.CStringT*)&key, (ProcessInfo*)values[k]);
        }
        int head = *(int*)((byte*)map + 4), found;
        foreach (string k in keys.Append("none"))
        {
            int key = 0;
            Module1.SetCStr(&key, k);
            Module1.MapFind(map, (std.map_CString_ProcessInfo_ptr_iterator*)&found, (ATL.CStringT*)&key);
            Assert.Equal(k == "none" ? head : values[k], k == "none" ? found : *(int*)(found + 16));
        }
        var walked = new List<string>();
        for (int node = *(int*)head; node != head; Module1.MapIteratorInc((std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr*)&node)) walked.Add(Module1.CStr((void*)(node + 12)));
        Assert.Equal(new[] { "browser", "chat", "mail", "sync", "zip" }, walked);
        Assert.Equal(5, *(int*)((byte*)map + 8));
        Module1.ProcessInfoListDestruct((ProcessInfoList*)map);
        Assert.Equal(0, *(int*)((byte*)map + 4));
    }

    // A refresh message resets the page's status (SetStatus is SetProcessStatus), then updates one
    // process by id, or reloads the list for an unknown one.
    [Fact]
    public void RefreshProcessResetsStatusAndUpdatesOneProcessOrReloads()
    {
        byte* page = null;
        int status = -1;
        string before = null, updated = null, reloaded = null;
        Processes("mail", "chat");
        Run("ism Bandwidth up on\n", "click 1", (System.Action)(() =>
        {
            page = Dialog(171);
            Wnd list = Control(171, 1301);
            before = string.Join("|", list.Items);
            *(int*)(page + 152) = 1;
            Bandwidth.Processes[0].Received = 5;
            Bandwidth.Processes.Add(new NetProcess { Id = 99, Name = "new" });
            Win32.Send(Win32.Windows.Find(w => w.Id == 171).Handle, Module1.WM_REFRESHPROCESS, 0, 10);
            status = *(int*)(page + 152);
            updated = string.Join("|", list.Items);
            Win32.Send(Win32.Windows.Find(w => w.Id == 171).Handle, Module1.WM_REFRESHPROCESS, 0, 99);
            reloaded = string.Join("|", list.Items);
        }));
        Assert.Equal("chat 0 0|mail 0 0", before);
        Assert.Equal(0, status);
        Assert.Equal("chat 0 0|mail 0 5", updated);
        Assert.Equal("chat 0 0|mail 0 5|new 0 0", reloaded);
    }

    private static RFAwareDlg* OpenRfAware(string adapters = "")
    {
        StartTests.Run(adapters);
        RFAwareDlg* dialog = Module1.RfAwareDlgNew();
        Module1.DialogCreate((CDialog*)dialog, Module1.IDD_RFAWARE, 0);
        return dialog;
    }

    // Timer 1 starts the refresh once, timer 5 enables once, timer 3 scans (busy until timer
    // 4, selection refreshed by timer 6), cancel closes the dialog.
    [Fact]
    public void RfAwareTimersRunInTheirOrder()
    {
        RFAwareDlg* dialog = OpenRfAware();
        Wnd w = Win32.W(*(int*)((byte*)dialog + 32));
        string Timer(uint id)
        {
            Win32.Send(w.Handle, 0x0113, id, 0);
            return string.Join(",", w.Timers.Keys.OrderBy(k => k)) + (*(int*)((byte*)dialog + 652) != 0 ? " busy" : "");
        }
        Assert.Equal("1,5", string.Join(",", w.Timers.Keys.OrderBy(k => k)));
        Assert.Equal("2,3,5", Timer(1));
        Assert.Equal("2,3", Timer(5));
        Assert.Equal("2,3,4,6 busy", Timer(3));
        Assert.Equal("2,3,6", Timer(4));
        Assert.Equal("2,3", Timer(6));
        Win32.Send(w.Handle, 0x0111, 2, 0);
        Assert.Null(Win32.W(w.Handle));
    }

    private static string Rows(RFAwareDlg* dialog, int list) => string.Join("|", Win32.W(*(int*)((byte*)dialog + list + 32)).Items);

    // A scan (timer 3) fills the access point list from the service's adapters whose radio is on
    // and that have a channel, and the channel list with the strongest on each channel; the wait
    // cursor (WM_SETCURSOR answered) shows until timer 4.
    [Fact]
    public void RfAwareScanFillsBothListsFromTheServicesAdapters()
    {
        RFAwareDlg* dialog = OpenRfAware("wl Home up on 0 6 -40\nhsm Spot up on 1 6 -70\nsap Soft down on 0 11 -90\neth Wire up\n");
        int hwnd = *(int*)((byte*)dialog + 32);
        Win32.Send(hwnd, 0x0113, 3, 0);
        Assert.Equal("11 20 3 -90|6 100 1 -40|6 60 2 -70", Rows(dialog, 152));
        Assert.Equal("11 20 3 -90|6 100 1 -40", Rows(dialog, 376));
        Assert.Equal(1, Win32.Send(hwnd, 0x0020, (uint)hwnd, 0x02000001));
        ServerApp.Current.Find("Home").Radio = false;
        Win32.Send(hwnd, 0x0113, 3, 0);
        Assert.Equal("11 20 3 -90|6 60 2 -70", Rows(dialog, 152));
        Assert.Equal("11 20 3 -90|6 60 2 -70", Rows(dialog, 376));
    }

    // A click on a list's column header (LVN_COLUMNCLICK to the dialog, its column at +16) sorts
    // that list by the column, ascending, then descending on a second click.
    [Fact]
    public void RfAwareHeaderClickSortsTheClickedListByItsColumn()
    {
        RFAwareDlg* dialog = OpenRfAware("wl A up on 0 6 -40\nwl B up on 0 1 -70\nwl C up on 0 11 -55\n");
        int hwnd = *(int*)((byte*)dialog + 32);
        Win32.Send(hwnd, 0x0113, 3, 0);
        int* nm = (int*)LowHeap.Alloc(20);
        nm[2] = -108;
        nm[3] = -1;
        string Click(int list, int column)
        {
            nm[0] = *(int*)((byte*)dialog + list + 32);
            nm[1] = list == 152 ? Module1.IDC_RF_APLIST : Module1.IDC_RF_CHANNELLIST;
            nm[4] = column;
            Win32.Send(hwnd, 0x004E, (uint)nm[1], (int)nm);
            return string.Join("|", Win32.W(nm[0]).Items.Select(r => r.Split(' ')[2]));
        }
        Assert.Equal("1|2|3", Click(152, 4));   // address
        Assert.Equal("3|2|1", Click(152, 4));
        Assert.Equal("2|3|1", Click(152, 2));   // RSSI: -70, -55, -40
        Assert.Equal("2|1|3", Click(376, 0));   // channel: 1, 6, 11
    }
}
