/*
 * Exercises the program's engine functions directly, through unsafe pointers into blocks from New.
 * Fields are read and written at fixed byte offsets, and strings go through Set, CStr and Get.
 * Each test builds its inputs in raw memory, calls the function under test, then checks fields or
 * return codes. Several tests go through the Win32 window list, timers and message queue,
 * NetShares, registry, file and socket calls. Tests that take the debug-log lock release it, and
 * tests that read Win32.Windows or Win32.Queue clear them first, so later tests start from a known
 * state.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using static Module1;
using static StartTests;

/// <summary>The engines, through the program's own functions.</summary>
public unsafe class EngineTests
{
    /// <summary>
    /// Reads the C string stored at byte offset off from p; the offsets used are those of the
    /// structures' string fields.
    /// </summary>
    private static string Get(byte* p, int off) => Module1.CStr(p + off);

    /// <summary>
    /// Builds a 64-byte rule record for the ConnRule tests. For kind 10 the ints at offsets 4, 8,
    /// 12 and 16 are 11, 12, 13 and 14. The int at offset 44 is left as New returns it, which
    /// ExactAndLooseMatchCountersAndMarks later changes.
    /// </summary>
    private static byte* Rule(int kind, string ssid, string note)
    {
        byte* r = New(64);
        for (int i = 1; i <= 4; i++) *(int*)(r + i * 4) = kind + i;
        // Slots 5 to 13 except 11 are strings at four times the slot number. Slot 7 (offset 28)
        // gets the SSID, slot 5 (offset 20) the note, and the rest empty strings.
        foreach (int s in new[] { 5, 6, 7, 8, 9, 10, 12, 13 }) Set(r, s * 4, s == 7 ? ssid : s == 5 ? note : "");
        return r;
    }

    /// <summary>
    /// Allocates a list header of the given size with 10 in its int at offset 24, the state the
    /// StrEncList and ushort-list calls below start from.
    /// </summary>
    private static byte* StrList(int size)
    {
        byte* l = New(size);
        *(int*)(l + 24) = 10;
        return l;
    }

    [Fact]
    public void DebugLogEntriesAreClearedUnderTheLock()
    {
        // Fills the shared entry list with three strings and sets the text buffer, so
        // ClearLogEntries has something to empty.
        for (int i = 0; i < 3; i++)
        {
            byte* entry = New(4);
            Set(entry, 0, "entry " + i);
            AddString((CTypedPtrList_CPtrList_CString_ptr*)s_debugLogEntries, (ATL.CStringT*)entry);
        }
        SetCStr(s_debugLogText, "text");
        ClearLogEntries();
        // ORing the fields at offsets 12 and 4 makes one assertion fail if either is left nonzero
        // after the clear.
        Assert.Equal(0, *(int*)((byte*)s_debugLogEntries + 12) | *(int*)((byte*)s_debugLogEntries + 4));
        Assert.Equal("", CStr(s_debugLogText));
        // The log lock is the wait handle stored at offset 4 of s_debugLog.
        int lockEvent = *(int*)(s_debugLog + 4);
        LockLog();
        // A zero-timeout wait returns 0x102 (WAIT_TIMEOUT) because LockLog holds the handle;
        // UnlockLog then releases it so other tests can take the lock.
        Assert.Equal(0x102u, WaitForSingleObject(lockEvent, 0));
        UnlockLog();
    }

    [Fact]
    public void LogViewTimerMovesPendingEntriesIntoTheView()
    {
        // Builds the log dialog through NewWnd with a class made from its message-map and
        // data-exchange functions, then creates it. Its view's handle sits at offset 184 and its
        // own window handle at offset 32.
        var log = (LogDlg*)NewWnd(sizeof(LogDlg), P2PClass((void*)(delegate*<LogDlg*, AFX_MSGMAP*>)&LogDlgGetMessageMap, null, (void*)(delegate*<LogDlg*, CDataExchange*, void>)&LogDlgDoDataExchange, null));
        LogDlgCreate(log);
        Wnd view = Win32.W(*(int*)((byte*)log + 184));
        // Seeding the view with text shows that the timer appends the pending entries instead of
        // replacing the view's contents.
        view.Text = "start\r\n";
        foreach (string line in new[] { "one\r\n", "two\r\n" })
        {
            byte* entry = New(4);
            Set(entry, 0, line);
            AddString((CTypedPtrList_CPtrList_CString_ptr*)s_debugLogEntries, (ATL.CStringT*)entry);
        }
        // Sends WM_TIMER (0x0113) with timer id 1. The handler moves both queued entries to the
        // end of the view and empties the list, giving "start\r\none\r\ntwo\r\n".
        Win32.Send(*(int*)((byte*)log + 32), 0x0113, 1, 0);
        Assert.Equal("start\r\none\r\ntwo\r\n", view.Text);
        Assert.Equal(0, *(int*)((byte*)s_debugLogEntries + 12));
        Assert.Equal(0u, WaitForSingleObject(*(int*)(s_debugLog + 4), 0));   // the lock is free again
        // The successful wait above takes the lock, so this release keeps it free for the other
        // tests.
        UnlockLog();
        Win32.DestroyWindow(*(int*)((byte*)log + 32));
    }

    [Fact]
    public void ActionManagersTakeInfoAndClearTheirStartedFlag()
    {
        // The script manager keeps a started flag at offset 76 and its copy of the info at offset
        // 56. SetInfo after SetStarted(1) must leave the flag at 0 and the copy equal to the
        // input.
        byte* mgr = New(80), info = New(12);
        Set(info, 4, "logon.cmd");
        Set(info, 8, "/quiet");
        ScriptMgrSetStarted((ScriptMgr*)mgr, 1);
        ScriptMgrSetInfo((ScriptMgr*)mgr, (ScriptInfo*)info);
        Assert.Equal(0, *(int*)(mgr + 76));
        Assert.Equal(1, ScriptInfoEquals((ScriptInfo*)(mgr + 56), (ScriptInfo*)info));

        // The share manager keeps its own ShareInfo at offset 104 and its shared flag at offset
        // 156. The source ShareInfo holds one 24-byte ShareData named "Docs", added inline to its
        // list at offset 4.
        byte* share = New(160), shares = New(32), data = New(24);
        ShareInfoConstruct((ShareInfo*)shares);
        ShareInfoConstruct((ShareInfo*)(share + 104));
        Set(data, 4, "Docs");
        ShareDataCopy((ShareData*)ListAddTailInline(shares + 4, 24), (ShareData*)data);
        ShareMgrSetShared((ShareMgr*)share, 1);
        ShareMgrSetInfo((ShareMgr*)share, (ShareInfo*)shares);
        Assert.Equal(0, *(int*)(share + 156));
        Assert.Equal(0, ShareInfoNotEquals((ShareInfo*)(share + 104), (ShareInfo*)shares));
        // Writes "changed" into the manager's copy through the pointer at offset 112. The source
        // list is untouched, so the two now compare unequal, which shows SetInfo built its own
        // elements rather than pointing at the source's.
        Set((byte*)*(int*)(share + 112), 12, "changed");
        Assert.Equal(1, ShareInfoNotEquals((ShareInfo*)(share + 104), (ShareInfo*)shares));
    }

    [Fact]
    public void VpnCompareSkipsSlotsNineAndTen()
    {
        // The VPN stores its VPNInfo at offset 4; the info's slot 2 (offset 8) and slot 9 (offset
        // 36) hold strings.
        byte* vpn = New(108), a = New(44);
        Set(a, 8, "office");
        Set(a, 36, "old");
        VpnSetInfo((Vpn*)vpn, (VPNInfo*)a);
        // Changing only slot 9 after the copy still compares equal, since that slot is skipped.
        // Setting slot 3 (offset 12) to 7 below makes NotEquals return 1.
        Set(a, 36, "new");
        Assert.Equal(1, VPNInfoEquals((VPNInfo*)(vpn + 4), (VPNInfo*)a));
        *(int*)(a + 12) = 7;
        Assert.Equal(1, VPNInfoNotEquals((VPNInfo*)(vpn + 4), (VPNInfo*)a));
    }

    [Fact]
    public void RulesRecordsSortedArrayAndJoinedList()
    {
        // The rule manager's list lives at offset 4. HasRule finds the kind-20 "Work" rule though
        // its note differs, but not one whose SSID is "Cafe", so the note is not part of the
        // match.
        byte* mgr = New(32);
        RuleInfoListAddTail((CTypedPtrList_CPtrList_ConnRuleInfo_ptr*)(mgr + 4), (ConnRuleInfo*)Rule(10, "Home", "a"));
        RuleInfoListAddTail((CTypedPtrList_CPtrList_ConnRuleInfo_ptr*)(mgr + 4), (ConnRuleInfo*)Rule(20, "Work", "a"));
        Assert.Equal(1, ConnRuleMgrHasRule((ConnRuleMgr*)mgr, (ConnRuleInfo*)Rule(20, "Work", "other note")));
        Assert.Equal(0, ConnRuleMgrHasRule((ConnRuleMgr*)mgr, (ConnRuleInfo*)Rule(20, "Cafe", "a")));

        byte* act = New(24);
        // An action info with its name at offset 8 and 0x34 at offset 16 becomes a record with the
        // name at offset 12. The ushort at offset 20 holds 0x3400, the value moved up one byte.
        Set(act, 8, "Map drive");
        *(int*)(act + 16) = 0x34;
        byte* record = (byte*)ActionRecordFromInfo((ActDBInfo*)act, 1);
        Assert.Equal(("Map drive", 0x3400), (Get(record, 12), (int)*(ushort*)(record + 20)));
        // A ContDBInfo with 7 at offset 76 becomes a record of type 1. With 0 as the second
        // argument, ActionRecordFromInfo returns null for the action info.
        byte* cont = New(80);
        *(int*)(cont + 76) = 7;
        Assert.Equal(1, ActionRecordIsType(ActionRecordFromInfo((ContDBInfo*)cont, 1), 1));
        Assert.True(ActionRecordFromInfo((ActDBInfo*)act, 0) == null);

        byte* arr = New(20);
        string[] words = { "b", "C", "a" };
        for (int i = 0; i < 3; i++) { byte* s = New(4); Set(s, 0, words[i]); StringArraySetAtGrow((CStringArray*)arr, i, (ATL.CStringT*)s); }
        // The sort ignores case: "b", "C", "a" come out as "a b C", whereas an ordinal order would
        // put "C" first.
        SortStringArraySort((CSortStringArray*)arr);
        Assert.Equal("a b C", string.Join(" ", Enumerable.Range(0, 3).Select(i => Module1.CStr(StringArrayGetAt((CStringArray*)arr, i)))));

        byte* list = StrList(32), text = New(4), joined = New(4);
        // The separator ";" is the string at offset 28 of the list. Setting "x;y;z" and reading
        // back gives "x;y;z;", each item followed by the separator.
        Set(list, 28, ";");
        Set(text, 0, "x;y;z");
        StrEncListSetString((CStrEncList*)list, (ATL.CStringT*)text);
        StrEncListGetString((CStrEncList*)list, (ATL.CStringT*)joined);
        Assert.Equal("x;y;z;", Get(joined, 0));
        Set(text, 0, "y");
        // MatchString finds "y" among the items but not "Y", so the match is case-sensitive.
        Assert.Equal((tagRESULTCODE)1, PolicyMgrMatchString(null, (CStrEncList*)list, (ATL.CStringT*)text));
        Set(text, 0, "Y");
        Assert.Equal((tagRESULTCODE)0, PolicyMgrMatchString(null, (CStrEncList*)list, (ATL.CStringT*)text));
        Set(text, 0, "x;;z;");                                   // an empty string reads back as one
        StrEncListSetString((CStrEncList*)list, (ATL.CStringT*)text);
        StrEncListGetString((CStrEncList*)list, (ATL.CStringT*)joined);
        Assert.Equal("x;;z;", Get(joined, 0));
    }

    [Fact]
    public void RecordChildListWalksFindsAndEmptiesTwoNodes()
    {
        byte* list = StrList(28);
        // Adds 7 and 9 as two-byte payloads; the walk returns them in order and sets pos to null
        // after the last.
        foreach (ushort v in new ushort[] { 7, 9 }) *(ushort*)ListAddTailInline(list, 2) = v;
        __POSITION* pos = UShortListGetHeadPosition((CList_ushort*)list);
        Assert.Equal(7, *UShortListGetNext((CList_ushort*)list, &pos));
        Assert.Equal(9, *UShortListGetNext((CList_ushort*)list, &pos));
        Assert.True(pos == null);
        ushort nine = 9;
        // Finding 9 from the start returns the node whose address is stored at offset 8 of the
        // list. Searching again after that node returns null, since 9 occurs only once.
        __POSITION* found = UShortListFind((CList_ushort*)list, &nine, null);
        Assert.Equal(*(int*)(list + 8), (int)found);
        Assert.True(UShortListFind((CList_ushort*)list, &nine, found) == null);
        UShortListRemoveAll((CList_ushort*)list);
        Assert.Equal(1, UShortListIsEmpty((CList_ushort*)list));
        Assert.True(UShortListGetHeadPosition((CList_ushort*)list) == null);
    }

    [Fact]
    public void ExactAndLooseMatchCountersAndMarks()
    {
        // a and b differ only in their note. The exact Equals compares the note and the loose
        // Matches does not, but Matches does compare slot 11 (offset 44), so setting it to 9 in b
        // breaks the match.
        byte* a = Rule(1, "Home", "x"), b = Rule(1, "Home", "y");
        Assert.Equal(0, ConnRuleInfoEquals((ConnRuleInfo*)a, (ConnRuleInfo*)b));
        Assert.Equal(1, ConnRuleInfoMatches((ConnRuleInfo*)a, (ConnRuleInfo*)b));
        *(int*)(b + 44) = 9;
        Assert.Equal(0, ConnRuleInfoMatches((ConnRuleInfo*)a, (ConnRuleInfo*)b));

        byte* cd = New(4);
        // Setting flag 0x104 leaves only 4 in the byte, its low eight bits. So testing 0x100 finds
        // nothing, and clearing 0x104 takes the byte back to 0.
        RuleCounterSetFlag(null, (CRuleCounter.counterData_t*)cd, 0x104);
        Assert.Equal(4, *cd);
        Assert.Equal(0, RuleCounterTestFlag(null, (CRuleCounter.counterData_t*)cd, 0x100));
        RuleCounterClearFlag(null, (CRuleCounter.counterData_t*)cd, 0x104);
        Assert.Equal(0, *cd);

        // A mark with no UID is invalid. Once its UID is "rule-1" it is valid on its own, but not
        // when checked against the different UID "rule-2".
        byte* mark = New(12), uid = New(4);
        Assert.Equal(0, RuleCounterMarkIsValid((CRuleCounterMark*)mark));
        Set(mark, 0, "rule-1");
        Set(uid, 0, "rule-2");
        Assert.Equal(1, RuleCounterMarkIsValid((CRuleCounterMark*)mark));
        Assert.Equal(0, RuleCounterMarkIsValid((CRuleCounterMark*)mark, (ATL.CStringT*)uid));
    }

    [Fact]
    public void PolicyManagerTimersAndCommandsReachTheTrayFrame()
    {
        // Loads one wireless adapter from a one-line temporary config. It then clears
        // Win32.Windows and Win32.Queue so that only windows and messages from this test are seen.
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "wl Wireless up on\n");
        var adapter = WLRemoting.ServerApp.Load(path).GetAdapters()[0];
        File.Delete(path);
        Win32.Windows.Clear();
        Win32.Queue.Clear();
        // The tray frame's window handle, read from offset 32, is stored at offset 1648 of the
        // policy manager, where the commands and messages below are sent.
        int frame = *(int*)((byte*)CreateTrayFrame(adapter, 1) + 32);
        byte* pm = New(1704);
        *(int*)(pm + 1648) = frame;
        int hwnd = Afx.CreateWindow(pm, "PolicyMgr", 0, 0, 0);
        PolicyMgrStartFirstTimer((PolicyMgr*)pm);
        // The second start with 900 does not replace the running 500 timer; timer 1 runs at the
        // interval PolicyMgrGetTimer1Interval reports.
        PolicyMgrStartSecondTimer((PolicyMgr*)pm, 500);
        PolicyMgrStartSecondTimer((PolicyMgr*)pm, 900);
        Assert.Equal(PolicyMgrGetTimer1Interval((PolicyMgr*)pm), Win32.W(hwnd).Timers[1]);
        Assert.Equal(500u, Win32.W(hwnd).Timers[2]);
        PolicyMgrStopFirstTimer((PolicyMgr*)pm);
        PolicyMgrStopSecondTimer((PolicyMgr*)pm);
        Assert.Empty(Win32.W(hwnd).Timers);

        PolicyMgrPostCommand((PolicyMgr*)pm, 0x10000 | ID_TRAY_STATUS);
        // Pumping the queue delivers the posted status command to the frame, which shows a visible
        // dialog of class #32770 with id 100.
        while (Win32.Queue.Count > 0) { tagMSG m = Win32.Queue.Dequeue(); DispatchMessageW(&m); }
        Assert.Contains(Win32.Windows, w => w.Class == "#32770" && w.Id == 100 && w.Visible);
        // With the frame destroyed, PostMessage queues nothing.
        DestroyWindow(frame);
        PolicyMgrPostMessage((PolicyMgr*)pm, WM_TRAYREFRESH);
        Assert.Empty(Win32.Queue);
        DestroyWindow(hwnd);
    }

    [Fact]
    public void ConnectionManagerThreadStopsOnItsMessage()
    {
        // Init gives the thread its adapter; Start returns 1 once the thread runs.
        byte* t = (byte*)ConnMgrThreadCreateObject();
        ConnMgrThreadInit((ConnMgrThread*)t, new WLRemoting.Adapter { Name = "Wireless" }, null, null, null);
        Assert.Equal(1, ConnMgrThreadStart((ConnMgrThread*)t));
        // Stop runs on a task with a five-second wait, so a hang fails the test instead of
        // blocking it.
        Assert.True(Task.Run(() => ConnMgrThreadStop((ConnMgrThread*)t)).Wait(5000));
        Assert.Equal(0, *(int*)(t + 68));
        // After Stop, the field at offset 68 is 0 and the handle at offset 44 is signalled.
        // Posting 0x9388 to the thread id at offset 48 then fails, and a second Stop still
        // returns.
        Assert.Equal(0u, WaitForSingleObject(*(int*)(t + 44), 0));
        Assert.Equal(0, PostThreadMessageW((uint)*(int*)(t + 48), 0x9388, 0, 0));
        Assert.True(Task.Run(() => ConnMgrThreadStop((ConnMgrThread*)t)).Wait(5000));
        // The adapter handed to Init is still reachable through the root at offset 104 after both
        // stops.
        Assert.Equal("Wireless", AdapterRootGet((gcroot_IAdapterObject*)(t + 104)).Name);
    }

    private static byte* OpenUnder(string sub)
    {
        // The root Registry's key at offset 8 is HKEY_CURRENT_USER (0x80000001). RegistryAssign
        // copies it into a second Registry, which the tests then use, with its last error at
        // offset 4.
        byte* root = New(24), reg = New(24);
        *(int*)(root + 8) = unchecked((int)0x80000001);
        RegistryAssign((Registry*)reg, (Registry*)root);
        return reg;
    }

    [Fact]
    public void RegistryOpenSetWatchAndDeleteWithFallback()
    {
        byte* reg = OpenUnder(null), path = New(4), value = New(4);
        Assert.Equal(0, *(int*)(reg + 4));
        RegistryWatchChanges((Registry*)reg);
        // CheckChanged reports 1 once and then 0, so each change is reported a single time.
        Assert.Equal(1, RegistryCheckChanged((Registry*)reg));
        Assert.Equal(0, RegistryCheckChanged((Registry*)reg));
        Set(path, 0, @"Software\RegistryTest\Name");
        Set(value, 0, "abc");
        // The last part of the path, "Name", is the value name and the rest is the key under
        // HKEY_CURRENT_USER. The write also trips the watch set above.
        RegistrySetStringValue((Registry*)reg, (ATL.CStringT*)path, (ATL.CStringT*)value);
        Assert.Equal(0, *(int*)(reg + 4));
        Assert.Equal(1, RegistryCheckChanged((Registry*)reg));
        Assert.Equal(0, RegistryCheckChanged((Registry*)reg));

        int key;
        // 0xF003F is KEY_ALL_ACCESS; the key is opened directly to check what SetStringValue
        // stored.
        fixed (char* sub = @"Software\RegistryTest") Assert.Equal(0, RegOpenKeyExW(unchecked((int)0x80000001), sub, 0, 0xF003F, (HKEY__**)&key));
        byte* buf = New(16);
        uint type, cb = 16;
        // cb goes in as the 16-byte buffer size and comes back as 8: three UTF-16 characters plus
        // the terminator.
        fixed (char* name = "Name") Assert.Equal(0, RegQueryValueExW(key, name, null, &type, buf, &cb));
        Assert.Equal(("abc\0", 8u, 1u), (new string((char*)buf, 0, 4), cb, type));   // REG_SZ, as the handle form writes
        int software;
        fixed (char* sub = "Software") RegOpenKeyExW(unchecked((int)0x80000001), sub, 0, 0xF003F, (HKEY__**)&software);
        fixed (char* test = "RegistryTest")
        {
            // DeleteValue, given the Software key and the name "RegistryTest", removes that
            // subkey: opening it again fails with 2 (ERROR_FILE_NOT_FOUND).
            RegistryDeleteValue((Registry*)reg, (HKEY__*)software, test);
            Assert.Equal(0, *(int*)(reg + 4));
            Assert.Equal(2, RegOpenKeyExW(software, test, 0, 0xF003F, (HKEY__**)&key));
        }
        RegistryClose((Registry*)reg);
        // Close zeroes both fields at offsets 8 and 12.
        Assert.Equal(0, *(int*)(reg + 8) | *(int*)(reg + 12));
    }

    [Fact]
    public void PathPartsBufferTooSmallAndFailedOpens()
    {
        char* part = stackalloc char[4];
        char* next;
        uint size = 4;
        fixed (char* p = @"Software\Run")
        {
            // "Software" needs 9 characters with its terminator, but the buffer holds 4. So the
            // call returns 234 (ERROR_MORE_DATA), reports 9 in size and leaves next at the start.
            Assert.Equal(234u, GetNextPathPart(p, &next, part, &size));
            Assert.Equal(9u, size);
            Assert.True(next == p);
        }
        fixed (char* p = @"ab\")
        {
            size = 4;
            // "ab" fits in four characters, and next moves past the backslash to the terminating
            // null, so a trailing separator ends the path.
            Assert.Equal(0u, GetNextPathPart(p, &next, part, &size));
            Assert.Equal("ab", new string(part));
            Assert.Equal('\0', *next);
        }
        byte* reg = OpenUnder(null), path = New(4), arr = New(20);
        // The 300-character first part makes SetBinaryValue stop with the same 234 in its last
        // error.
        Set(path, 0, new string('k', 300) + @"\Value");
        DWordArraySetSize((CDWordArray*)arr, 2, -1);
        RegistrySetBinaryValue((Registry*)reg, (ATL.CStringT*)path, (CByteArray*)arr);
        Assert.Equal(234, *(int*)(reg + 4));

        byte* bad = New(24), other = New(24);
        *(int*)(bad + 8) = 0x7777;
        RegistryAssign((Registry*)other, (Registry*)bad);
        Assert.Equal(0, *(int*)(other + 8));
        RegistryWatchChanges((Registry*)other);
        Assert.Equal(6, *(int*)(other + 4));
        Assert.Equal(0, RegistryCheckChanged((Registry*)other));
    }

    private static byte* Net(string ssid, byte lastBssid, int privacy, int auth, ushort crypt)
    {
        // A 92-byte available-network record: SSID string at offset 4, privacy int at 12, and the
        // six BSSID bytes at 24 to 29 (0x10 to 0x14, then lastBssid). Auth is an int at 84 and
        // crypt a ushort at 88; byte 16 is read as the signal level.
        byte* n = New(92);
        Set(n, 4, ssid);
        *(int*)(n + 12) = privacy;
        for (int i = 0; i < 5; i++) n[24 + i] = (byte)(0x10 + i);
        n[29] = lastBssid;
        *(int*)(n + 84) = auth;
        *(ushort*)(n + 88) = crypt;
        return n;
    }

    [Fact]
    public void AdapterKindsAndAvailableNetworks()
    {
        // Each kind test gets a kind it rejects, then one it accepts: wireless 3 then 4, Ethernet
        // 1 then 2, WWan 6 then 5, virtual wireless 7 then 8.
        Assert.Equal(new[] { 0, 1, 0, 1, 0, 1, 0, 1 }, new[] { 3, 4, 1, 2, 6, 5, 7, 8 }.Select((k, i) => i < 2 ? IsAdapterWireless(k) : i < 4 ? IsAdapterEthernet(k) : i < 6 ? IsAdapterWWan(k) : IsAdapterVirtualWireless(k)).ToArray());

        // home and same differ only in auth and crypt, yet IsSameNetwork returns 1, so security is
        // not compared. With privacy 0, auth 2 and crypt 3 map to WPA2-PSK and AES.
        byte* home = Net("Home", 1, 0, 2, 3), same = Net("Home", 1, 0, 0, 0);
        Assert.Equal(1, IsSameNetwork((CAvailNet*)home, (CAvailNet*)same));
        E_AUTH auth;
        E_CRYPT crypt;
        Assert.Equal(0, GetSecurity((CAvailNet*)home, &auth, &crypt));
        Assert.Equal((E_AUTH.E_AUTH_WPA2PSK, E_CRYPT.E_CRYPT_AES), (auth, crypt));
    }

    [Fact]
    public void BssidSecurityWithPrivacyAndSignedSignal()
    {
        byte* a = Net("Home", 1, 0, 0, 0), b = Net("Home", 2, 0, 0, 0), c = Net("Cafe", 1, 0, 0, 0);
        // Changing only the last BSSID byte or only the SSID makes networks differ, while
        // HasSameBssid looks at the BSSID alone.
        Assert.Equal(0, IsSameNetwork((CAvailNet*)a, (CAvailNet*)b));
        Assert.Equal(0, IsSameNetwork((CAvailNet*)a, (CAvailNet*)c));
        Assert.Equal(1, HasSameBssid((CAvailNet*)a, (CAvailNet*)c));
        // Sentinels of 9 show which outputs GetSecurity writes.
        E_AUTH auth = (E_AUTH)9;
        E_CRYPT crypt = (E_CRYPT)9;
        // With privacy set, auth 2 and crypt 3 give open authentication with WEP instead of their
        // own mapping.
        Assert.Equal(0, GetSecurity((CAvailNet*)Net("Wep", 1, 1, 2, 3), &auth, &crypt));
        Assert.Equal((E_AUTH.E_AUTH_OPEN, E_CRYPT.E_CRYPT_WEP), (auth, crypt));
        auth = (E_AUTH)9;
        // Privacy with auth 7 returns 13 and leaves auth untouched.
        Assert.Equal(13, GetSecurity((CAvailNet*)Net("Odd", 1, 1, 7, 0), &auth, &crypt));
        Assert.Equal((E_AUTH)9, auth);
        // Byte 16 is read as signed, so 200 becomes 200 - 256 = -56.
        a[16] = 200;
        Assert.Equal(-56, GetSignalLevel((CAvailNet*)a));
    }

    /// <summary>An HTTP server on 127.0.0.1 for n requests: GET /file.txt, PUT /up.txt, else 404.</summary>
    private sealed class LocalServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, which is read back through Port.
        /// </summary>
        private readonly TcpListener _l = new TcpListener(IPAddress.Loopback, 0);
        /// <summary>
        /// Set from the PUT body before the reply is written, so it is in place by the time the
        /// client's call returns.
        /// </summary>
        internal string Received;
        internal int Port => ((IPEndPoint)_l.LocalEndpoint).Port;
        internal LocalServer(int n)
        {
            _l.Start();
            // Serves exactly n connections, one after another, on a background thread. Dispose
            // stops the listener, and the SocketException this raises in a pending accept ends the
            // thread quietly.
            new Thread(() => { try { for (int i = 0; i < n; i++) using (TcpClient c = _l.AcceptTcpClient()) Serve(c); } catch (SocketException) { } }) { IsBackground = true }.Start();
        }
        private void Serve(TcpClient c)
        {
            c.ReceiveTimeout = c.SendTimeout = 5000;
            var s = c.GetStream();
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n")) head.Append((char)s.ReadByte());
            string h = head.ToString(), reply = "", status = "404 No";
            int at = h.IndexOf("Content-Length:", StringComparison.OrdinalIgnoreCase);
            // 15 is the length of "Content-Length:", and the number runs to the next carriage
            // return. For example, "Content-Length: 6\r" gives a 6-byte body.
            var body = new byte[at < 0 ? 0 : int.Parse(h.Substring(at + 15, h.IndexOf('\r', at) - at - 15))];
            // Read may return fewer bytes than asked for, so it loops until the body is complete.
            for (int got = 0; got < body.Length;) got += s.Read(body, got, body.Length - got);
            if (h.StartsWith("GET /file.txt ")) { status = "200 OK"; reply = "hello"; }
            if (h.StartsWith("PUT /up.txt ")) { status = "201 Created"; Received = Encoding.ASCII.GetString(body); }
            // Every reply states its length and closes the connection; only GET /file.txt carries
            // a body.
            byte[] r = Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Length: {reply.Length}\r\nConnection: close\r\n\r\n{reply}");
            s.Write(r, 0, r.Length);
        }
        public void Dispose() => _l.Stop();
    }

    private static byte* Info(int port, string obj)
    {
        // A 28-byte HttpInfo: host string at offset 4, port int at 8, object path at 12, and empty
        // strings at 16, 20 and 24.
        byte* info = New(28);
        Set(info, 4, "127.0.0.1");
        *(int*)(info + 8) = port;
        Set(info, 12, obj);
        foreach (int off in new[] { 16, 20, 24 }) Set(info, off, "");
        return info;
    }

    [Fact]
    public void FetchAndTransferAgainstALocalServer()
    {
        string local = Path.GetTempFileName(), upload = Path.GetTempFileName();
        File.WriteAllText(upload, "report");
        // The server takes two connections, one for the download and one for the upload.
        using (var server = new LocalServer(2))
        {
            byte* http = New(32);
            // FetchFile writes the body "hello" from GET /file.txt into the temp file and returns
            // 1.
            fixed (char* f = local) Assert.Equal(1, FetchFile((Http*)http, f, (HttpInfo*)Info(server.Port, "/file.txt")));
            Assert.Equal("hello", File.ReadAllText(local));
            // TransferFile sends the upload file's contents by PUT to /up.txt, which the server
            // records.
            fixed (char* f = upload) Assert.Equal(1, TransferFile((Http*)http, f, (HttpInfo*)Info(server.Port, "/up.txt")));
            Assert.Equal("report", server.Received);
        }
        File.Delete(local);
        File.Delete(upload);
    }

    [Fact]
    public void NullFileMissingObjectAndNoServerFail()
    {
        string local = Path.GetTempFileName();
        byte* http = New(32);
        using (var server = new LocalServer(2))
        {
            // With no local file name, FetchFile returns 0 before storing the request, so the
            // object string at offset 12 of the Http's info at offset 4 stays empty.
            Assert.Equal(0, FetchFile((Http*)http, null, (HttpInfo*)Info(server.Port, "/file.txt")));
            Assert.Equal("", Get(http + 4, 12));
            fixed (char* f = local)
            {
                // A 404 reply returns 0 but leaves "/missing" stored; the following call with null
                // info also returns 0 without replacing it.
                Assert.Equal(0, FetchFile((Http*)http, f, (HttpInfo*)Info(server.Port, "/missing")));
                Assert.Equal(0, FetchFile((Http*)http, f, null));
                Assert.Equal("/missing", Get(http + 4, 12));
            }
        }
        int closed;
        // Opening and disposing a server yields a port nothing listens on, so the fetch cannot
        // connect and returns 0.
        using (var probe = new LocalServer(0)) closed = probe.Port;
        fixed (char* f = local) Assert.Equal(0, FetchFile((Http*)http, f, (HttpInfo*)Info(closed, "/file.txt")));
        File.Delete(local);
    }

    [Fact]
    public void ShareEnumeratorStepsThroughTheReportedShares()
    {
        // NetShares supplies the enumerator with a name, type, remark and path for each share.
        NetShares.Clear();
        NetShares.Add(Tuple.Create("Public", 0u, "Shared files", @"C:\Users\Public"));
        NetShares.Add(Tuple.Create("IPC$", 0x80000003u, "Remote IPC", ""));
        byte* s = New(40);
        Assert.Equal(0u, SharesOpen((Shares*)s));
        Assert.Equal(1, SharesGetNext((Shares*)s));
        // The first share comes back with name, remark and path at offsets 0, 4 and 8, type 0 at
        // 12, 0 at 24 and -1 at 20.
        Assert.Equal(("Public", "Shared files", @"C:\Users\Public", 0, 0, -1), (Get(s, 0), Get(s, 4), Get(s, 8), *(int*)(s + 12), *(int*)(s + 24), *(int*)(s + 20)));
        Assert.Equal(1, SharesGetNext((Shares*)s));
        // Type 0x80000003 is split: the low part 3 goes to offset 12 and the high bit shows as 1
        // at offset 24. After the second share, GetNext returns 0.
        Assert.Equal(("IPC$", 3, 1), (Get(s, 0), *(int*)(s + 12), *(int*)(s + 24)));
        Assert.Equal(0, SharesGetNext((Shares*)s));
        SharesClose((Shares*)s);
    }

    [Fact]
    public void ArraysRoundTripThroughCArchive()
    {
        // Both arrays go into one stream one after the other and are read back in the same order,
        // each through its own archive over the stream.
        var stream = new MemoryStream();
        byte* words = New(20), pairs = New(20);
        for (int i = 0; i < 3; i++) DWordArrayAdd((CDWordArray*)words, (uint)(0xA0 + i));
        DiffArraySetSize((CArray_diff_t*)pairs, 2, -1);
        *(long*)DiffArrayElementAt((CArray_diff_t*)pairs, 1) = 0x1122334455667788;
        DWordArraySerialize((CDWordArray*)words, ArchiveOver(stream, false));
        DiffArraySerialize((CArray_diff_t*)pairs, ArchiveOver(stream, false));
        stream.Position = 0;
        byte* words2 = New(20), pairs2 = New(20);
        DWordArraySerialize((CDWordArray*)words2, ArchiveOver(stream, true));
        DiffArraySerialize((CArray_diff_t*)pairs2, ArchiveOver(stream, true));
        Assert.Equal(new uint[] { 0xA0, 0xA1, 0xA2 }, Enumerable.Range(0, 3).Select(i => *DWordArrayElementAt((CDWordArray*)words2, i)).ToArray());
        Assert.Equal(0x1122334455667788, *(long*)DiffArrayElementAt((CArray_diff_t*)pairs2, 1));
        Assert.Equal(2, DiffArrayGetSize((CArray_diff_t*)pairs2));

        // A column spec keeps its width and its title's text; the loaded title is a string of its own.
        var columns = new MemoryStream();
        byte* specs = New(20), specs2 = New(20);
        ColumnSpecArraySetSize((ColumnSpecArray*)specs, 2, -1);
        // Element 1 gets width 80 and title "Channel"; element 0 keeps an empty title.
        byte* spec = (byte*)ColumnSpecArrayGetAt((ColumnSpecArray*)specs, 1);
        *(int*)spec = 80;
        Set(spec, 4, "Channel");
        ColumnSpecArraySerialize((ColumnSpecArray*)specs, ArchiveOver(columns, false));
        columns.Position = 0;
        ColumnSpecArraySerialize((ColumnSpecArray*)specs2, ArchiveOver(columns, true));
        byte* loaded = (byte*)ColumnSpecArrayGetAt((ColumnSpecArray*)specs2, 1);
        Assert.NotEqual(*(int*)(spec + 4), *(int*)(loaded + 4));
        Assert.Equal((80, "Channel", ""), (*(int*)loaded, Get(loaded, 4), Get((byte*)ColumnSpecArrayGetAt((ColumnSpecArray*)specs2, 0), 4)));
    }

    [Fact]
    public void ShortReadsThrowTheArchiveEndOfFile()
    {
        // The bytes hold a two-byte count of 3 but only one four-byte element, so reading the
        // second element throws an IOException.
        var stream = new MemoryStream(new byte[] { 3, 0, 1, 0, 0, 0 });
        byte* words = New(20);
        var e = Assert.Throws<IOException>(() => DWordArraySerialize((CDWordArray*)words, ArchiveOver(stream, true)));
        Assert.EndsWith(" 3", e.Message);
        ushort* shorts = stackalloc ushort[4];
        // Three bytes hold one ushort and half of another, so reading two throws; a null buffer
        // with a count of 1 throws ArgumentException instead.
        var ar = ArchiveOver(new MemoryStream(new byte[] { 1, 0, 2 }), true);
        Assert.Throws<IOException>(() => SerializeUShortElements(ar, shorts, 2));
        Assert.Throws<ArgumentException>(() => SerializeUShortElements(ar, null, 1));
    }

    [Fact]
    public void VpnPairsCarryTheCodeAndTheGivenLabel()
    {
        byte* pair = New(28), copy = New(24);
        // The pair takes the state's value 4 as its int and the label as its std::string at offset
        // 4.
        var state = (bcmwlrmt.VpnEnums.States)4;
        fixed (byte* label = Encoding.ASCII.GetBytes("a label given here, longer than 15\0"))
            MakePair((std.pair_int_string*)pair, &state, (a.kcj*)label);
        Assert.Equal(4, *(int*)pair);
        // The 34-character label is longer than 15, so the string's text sits behind the pointer
        // in its first field; the copy gets a pointer of its own holding the same text.
        Assert.Equal(34u, StdStringSize((std.basic_string_char*)(pair + 4)));
        StdStringCopyConstruct((std.basic_string_char*)copy, (std.basic_string_char*)(pair + 4));
        Assert.NotEqual(*(int*)(pair + 4), *(int*)copy);
        Assert.Equal("a label given here, longer than 15", new string((sbyte*)*(int*)copy));
        // Reusing pair with a one-character label: "n" is short enough to be stored within the
        // string itself, so its text is read straight from offset 4.
        var nat = (vpn_nat_mode_t)1;
        fixed (byte* label = new byte[] { (byte)'n', 0 })
            MakePair((std.pair_int_string*)pair, &nat, (a.be*)label);
        Assert.Equal((1, 1u, "n"), (*(int*)pair, StdStringSize((std.basic_string_char*)(pair + 4)), new string((sbyte*)(pair + 4))));
    }
}
