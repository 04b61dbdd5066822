using System;
using System.IO;
using Xunit;
using static StartTests;

public unsafe class WifiDirectTests
{
    /// <summary>The Wi-Fi Direct tray frame's command opens the main window; its tabs, the
    /// advanced page's three tabs, the panels, the password mask, the peer lists and their refresh.</summary>
    [Fact]
    public void HwhMainWindowPagesFromTheTrayMenu()
    {
        string[] s = Steps(StartTests.Run("hwh Direct down on 2\n", "rclick 1", "choose 32771", "press 1569", "press 1306",
            "link Direct up", "link Direct down", "press 1557", "peers Direct 3", "tick", "press 1558", "press 1590", "press 1590", "close"));
        Assert.Contains("window #32770 id=220", s[1]);                       // the main window, configure page
        Assert.Contains("id=1567 text=\"\" password", s[1]);                  // the password is masked
        Assert.Contains("id=1569 text=\"\" pressed", s[1]);
        Assert.DoesNotContain("password", s[2]);                             // the mask button shows it
        Assert.Contains("window #32770 id=223", s[3]);                       // advanced page: connection tab
        Assert.Contains("id=1556 text=\"\" pressed", s[3]);
        Assert.Contains("id=1570 text=\"\" items=Peer 1|Peer 2", s[3]);
        Assert.Contains("items=Peer 1|Peer 2", s[4]);                        // connected: the list again
        Assert.DoesNotContain("items=", s[5]);                               // idle by the remote side: cleared
        Assert.Contains("window #32770 id=224", s[6]);                       // device list tab
        Assert.Contains("id=1557 text=\"\" pressed", s[6]);
        Assert.DoesNotContain("id=1556 text=\"\" pressed", s[6]);
        Assert.Contains("items=Peer 1|Peer 2|Peer 3", s[8]);                 // refreshed on its timer
        Assert.Contains("window #32770 id=225", s[9]);                       // advanced Wi-Fi Direct tab
        Assert.DoesNotContain("id=1587", s[9]);
        Assert.Contains("id=1587", s[10]);                                   // the first panel opens
        Assert.DoesNotContain("id=1587", s[11]);                             // and closes
        Assert.DoesNotContain("#32770", s[12]);
    }

    /// <summary>Creates a P2P dialog as a modeless window and runs the typed actions on it.</summary>
    private static string RunDialog(void* dlg, ushort id, params string[] actions)
    {
        Win32.Windows.Clear();
        Win32.Queue.Clear();
        Win32.QuitPosted = false;
        var output = new StringWriter();
        Host.In = new StringReader(string.Join("\n", actions));
        Host.Out = output;
        Module1.DialogCreate((CDialog*)dlg, id, 0);
        int hwnd = *(int*)((byte*)dlg + 32);
        Afx.DlgItem(hwnd, 1);   // the template's OK button
        Host.RunLoop(() => Win32.W(hwnd) == null);
        return output.ToString();
    }

    /// <summary>The group configuration's OK checks the address; an error shows its string
    /// and the dialog stays open until the address is right.</summary>
    [Fact]
    public void P2PConfigurationOkChecksTheAddress()
    {
        string[] s = Steps(RunDialog(Module1.NewP2PConfDlg(), 300, "type 1269 192.168.0.7", "press 1", "close", "press 1"));
        Assert.Contains("window MessageBox id=4450", s[1]);
        Assert.Contains("id=1269 text=\"192.168.0.1\"", s[2]);               // the last octet is forced to 1
        Assert.DoesNotContain("#32770", s[3]);                               // then OK ends the dialog
    }

    /// <summary>Each address error: its string id, the field that takes the focus, the result.</summary>
    [Theory]
    [InlineData("127.0.0.1", 4446, 0)]
    [InlineData("0.1.2.1", 4447, 0)]
    [InlineData("224.0.0.1", 4447, 0)]
    public void P2PConfigurationAddressErrors(string address, int stringId, int field)
    {
        P2PConfDlg* dlg = Module1.NewP2PConfDlg();
        string[] s = Steps(RunDialog(dlg, 300, "type 1269 " + address, "press 1"));
        Assert.Contains("window MessageBox id=" + stringId, s[1]);
        Wnd ip = Win32.Windows.Find(w => w.Id == 1269);
        Assert.Equal(ip.Handle, Win32.Focus);
        Assert.Equal(field, ip.Sel);
        Assert.NotNull(Win32.W(*(int*)((byte*)dlg + 32)));                  // the dialog stays open
        Assert.Equal(address, ip.Text);
    }

    /// <summary>The mode radios decide the key type and whether the address controls are usable.</summary>
    [Fact]
    public void P2PConfigurationModesSetTheKeyTypeAndTheAddressControls()
    {
        P2PConfDlg* dlg = Module1.NewP2PConfDlg();
        RunDialog(dlg, 300);
        int hwnd = *(int*)((byte*)dlg + 32);
        P2PConfDlg.CONFIG_KEY_TYPE type;
        Assert.Equal(0, Module1.P2PConfDlg_GetConfigKeyType(dlg, &type));
        Assert.False(Win32.W(Module1.GetDlgItem(hwnd, 1259)).Enabled);
        Module1.SendMessageW(Module1.GetDlgItem(hwnd, 1250), 0x00F5, 0u, 0);   // the second mode clicked
        Assert.Equal(1, Module1.P2PConfDlg_GetConfigKeyType(dlg, &type));
        Assert.Equal(1, (int)type);
        Assert.True(Win32.W(Module1.GetDlgItem(hwnd, 1259)).Enabled);
        *(int*)((byte*)dlg + 1240) = 2;
        Module1.P2PConfDlg_GetConfigKeyType(dlg, &type);
        Assert.Equal(2, (int)type);
    }

    [Fact]
    public void P2PConfigurationAddressPassesWhenValidOrAutomatic()
    {
        P2PConfDlg* dlg = Module1.NewP2PConfDlg();
        RunDialog(dlg, 300);
        Win32.W(Module1.GetDlgItem(*(int*)((byte*)dlg + 32), 1269)).Text = "223.1.1.1";
        Assert.Equal(1, Module1.P2PConfDlg_ValidateIpAddress(dlg, 1));
        Win32.W(Module1.GetDlgItem(*(int*)((byte*)dlg + 32), 1269)).Text = "127.0.0.1";
        *(int*)((byte*)dlg + 620) = 1;
        Assert.Equal(1, Module1.P2PConfDlg_ValidateIpAddress(dlg, 1));
    }

    private static AvailNetArray* Networks(params string[] names)
    {
        var a = (AvailNetArray*)Module1.@new(20);
        foreach (string n in names)
        {
            byte* net = stackalloc byte[100];
            for (int i = 0; i < 100; i++) net[i] = 0;
            Module1.SetCStr(net + 8, n);
            Module1.AvailNetArray_Add(a, (CAvailNet*)net);
        }
        return a;
    }

    private static string Names(AvailNetArray* a)
    {
        var names = new string[Module1.AvailNetArray_GetSize(a)];
        for (int i = 0; i < names.Length; i++) names[i] = Module1.CStr((byte*)Module1.AvailNetArray_GetAt(a, i) + 8);
        return string.Join("|", names);
    }

    /// <summary>The connect dialog lists each named network once, and connects only to a chosen one.</summary>
    [Fact]
    public void P2PConnectListsNetworksOnceAndConnectsTheChosenOne()
    {
        P2PConnectDlg* dlg = Module1.NewP2PConnectDlg(Networks("A", "", "B", "A", "", "C", "B"));
        string[] s = Steps(RunDialog(dlg, 301, "press 1241", "select 1242 1", "press 1241"));
        Assert.Contains("id=1242 text=\"\" items=A|B|C", s[0]);
        Assert.DoesNotContain("id=1241 text=\"\" disabled", s[0]);           // nothing chosen: no connect
        Assert.Contains("id=1241 text=\"\" disabled", s[2]);
        Assert.Equal((int)P2PConnectDlg.SCAN_STATE.SCAN_CONNECTING, *(int*)((byte*)dlg + 932));
    }

    [Fact]
    public void DuplicateAndInvalidNetworksAreRemoved()
    {
        AvailNetArray* a = Networks("X", "X", "X", "Y", "X", "Y");
        Module1.P2PConnectDlg_RemoveDuplicateNetworks(null, a);
        Assert.Equal("X|Y", Names(a));
        a = Networks("", "", "P", "", "");
        Module1.P2PConnectDlg_RemoveInvalidNetworks(null, a);
        Assert.Equal("P", Names(a));
    }

    /// <summary>The ICS preference order: up and down move the chosen connection; the ends disable them.</summary>
    [Fact]
    public void IcsPreferenceMovesKeepTheOrderAndTheEnds()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "wl W1 up\neth E1 up\nhwh D1 up\nwwan M1 up\n");
        WLRemoting.ServerApp.Load(path);
        File.Delete(path);
        P2PICSPrefDlg* dlg = Module1.NewP2PICSPrefDlg();
        Module1.SetCStr((byte*)dlg + 152, "W1");
        string[] s = Steps(RunDialog(dlg, 302, "press 1287", "press 1287", "press 1286", "select 1285 0"));
        Assert.Contains("id=1285 text=\"\" items=E1|W1|M1", s[0]);
        Assert.Contains("items=E1|M1|W1", s[1]);
        Assert.Contains("id=1287 text=\"\" disabled", s[1]);                 // last: no further down
        Assert.Contains("items=E1|W1|M1", s[2]);
        Assert.Contains("id=1286 text=\"\" disabled", s[3]);                 // first: no further up
        Assert.DoesNotContain("id=1287 text=\"\" disabled", s[3]);
    }

    /// <summary>The discover results list the service's peers; a chosen row shows its details and
    /// enables connect; the refresh timer lists newly found peers.</summary>
    [Fact]
    public void DiscoverResultsListPeersAndShowTheChosenOne()
    {
        var adapter = new WLRemoting.Adapter { Kind = WLRemoting.AdapterKind.Hwh, Name = "D", Peers = 2 };
        var handle = System.Runtime.InteropServices.GCHandle.Alloc(adapter);
        P2PDiscoverResultDlg* dlg = Module1.NewP2PDiscoverResultDlg((uint)(int)System.Runtime.InteropServices.GCHandle.ToIntPtr(handle), 1);
        RunDialog(dlg, 303, "select 1023 1", "tick");
        adapter.Peers = 3;
        Win32.QuitPosted = false;
        Host.In = new StringReader("tick");
        Host.RunLoop(() => false);
        handle.Free();
        string[] s = Steps(Host.Out.ToString());
        Assert.Contains("id=1023 text=\"\" items=Peer 1|Peer 2", s[0]);
        Assert.Contains("id=1049 text=\"Peer 2\"", s[0]);
        Assert.Contains("id=1050 text=\"02:00:00:00:00:02\"", s[0]);
        Assert.DoesNotContain("id=1026 text=\"\" disabled", s[0]);
        Assert.Contains("id=1027 text=\"\" disabled", s[0]);
        Assert.Contains("items=Peer 1|Peer 2|Peer 3", s[2]);
    }

    /// <summary>An unanswered request is rejected when its timer runs out; the keypad ends only
    /// with a valid WPS PIN, such as the one the display dialog shows.</summary>
    [Fact]
    public void AcceptRejectTimesOutAndPinKeypadTakesOnlyAValidPin()
    {
        P2PAcceptRejectDlg* request = Module1.NewP2PAcceptRejectDlg();
        RunDialog(request, 304, "tick");
        Assert.Empty(Win32.Windows);                                         // rejected and closed
        Assert.Equal(0, *(int*)((byte*)request + 164));
        RunDialog(Module1.NewPinDisplayDlg(), 305);
        string pin = Win32.Windows.Find(w => w.Id == 1044).Text;
        Assert.Matches("^[0-9]{8}$", pin);
        string wrong = pin.Substring(0, 7) + (char)('0' + (pin[7] - '0' + 1) % 10);
        string[] s = Steps(RunDialog(Module1.NewPinKeypadDlg(), 306, "type 1044 " + wrong, "press 1", "type 1044 " + pin, "press 1"));
        Assert.Contains("window #32770 id=306", s[1]);
        Assert.DoesNotContain("#32770", s[3]);
    }
}
