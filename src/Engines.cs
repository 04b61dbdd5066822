// The engines' own code that Module1.RegistryLogAndNetwork.cs, Module1.ManagersAndThreads.cs,
// Module1.MakePair.cs and Module1.ActionInfoRecords.cs call but do not hold: the debug log and
// registry statics, the registry path writer, HTTP fetch and transfer, the network model's lookups,
// the share enumerator's open and close, the connection-manager thread's constructor, start and
// message map, the policy manager's message map and rule predicates, the info records'
// constructors, copies and comparisons, the string lists' split and sort step, and the destructors
// the RegisterCleanup functions register.

internal unsafe partial class Module1
{
    // Statics: the debug log (+4 its lock, an auto-reset event that is signalled while free), its
    // entries (a CPtrList of CString*) and its text; the registry view used when an object sets none;
    // the one-time init flag and result; the shared value.
    internal static byte* s_debugLog = NewDebugLog();
    internal static CPtrList* s_debugLogEntries = (CPtrList*)@new(28u);
    internal static ATL.CStringT* s_debugLogText = CStringConstruct((ATL.CStringT*)@new(4u));
    internal static uint s_defaultRegistryView;
    internal static int s_oneTimeInitStarted, s_oneTimeInitResult, s_sharedValue;

    private static byte* NewDebugLog()
    {
        byte* log = (byte*)@new(8u);
        *(int*)(log + 4) = (int)CreateEventW(null, 0, 1, null);
        return log;
    }

    /// <summary>The dialog's texts come from the string table, which is hidden data: nothing to set.</summary>
    internal static void LocalizeDialog(CWnd* pWnd, int bAssertOnTranslationFailure)
    {
    }

    /// <summary>Narrows the focus rectangle of a check box to its text; nothing is drawn here.</summary>
    internal static void FixOneCheckBoxFocusRect(CButton* pButton, uint boxImageWidth)
    {
    }

    internal static int IsVista() => 1;

    internal static int Is2K() => 0;

    internal static int OneTimeInit() => 1;

    /// <summary>
    /// Encodes (1) or decodes (0) a buffer in place with a key. The cipher is not in the sources and
    /// protects the program's stored data: no coder is written, the buffer is left as it is and 0
    /// (failure) is returned.
    /// </summary>
    internal static int EncodeDecodeBuffer(int bEncode, byte* data, uint* dataLength, uint bufferSize, char* pszKey) => 0;



    internal static AdapterInfo* AssignAdapterInfo(AdapterInfo* self, uint info) => AssignAdapterInfo(self, (AdapterInfo*)info);

    internal static ConnRuleInfo* ConnRuleInfoAssign(ConnRuleInfo* p, uint info) => ConnRuleInfoAssign(p, (ConnRuleInfo*)info);

    /// <summary>
    /// Writes data as the given type (REG_BINARY unless told) under a backslash path below the
    /// object's key: every part but the last is a subkey, created when missing; the last is the value
    /// name. The status goes to +4 (234 when a part is longer than the 255-character buffer).
    /// </summary>
    internal static void RegistrySetPathValue(Registry* self, ATL.CStringT* path, byte* data, uint cb, uint type = 3u)
    {
        char* part = stackalloc char[256];
        char* next;
        char* rest = CSimpleStringGetString((ATL.CSimpleStringT*)path);
        int root = *(int*)((byte*)self + 8);
        int key = root;
        int status;
        while (true)
        {
            uint size = 256u;
            status = (int)GetNextPathPart(rest, &next, part, &size);
            if (status != 0 || *next == '\0')
            {
                break;
            }
            int sub = 0;
            status = RegCreateKeyExW(key, part, 0u, null, 0u, RegistryGetView(self) | 0xF003Fu, null, (HKEY__**)&sub, null);
            if (key != root)
            {
                RegCloseKey(key);
            }
            key = sub;
            if (status != 0)
            {
                break;
            }
            rest = next;
        }
        if (status == 0)
        {
            status = RegSetValueExW(key, part, 0u, type, data, cb);
        }
        if (key != root && key != 0)
        {
            RegCloseKey(key);
        }
        *(int*)((byte*)self + 4) = status;
    }

    // Http: the request info at +4 (HttpInfo: server +4, port +8, object +12, user +16, password
    // +20, agent +24).

    /// <summary>Downloads the info's object into the file pFile: 1 when the server answered 200 (the
    /// body's writes are not checked).</summary>
    internal static int HttpDownloadFile(Http* self, char* pFile) => HttpRequest(self, pFile, 0);

    /// <summary>Sends the file pFile to the info's object with PUT: 1 when the server answered 2xx.</summary>
    internal static int HttpUploadFile(Http* self, char* pFile) => HttpRequest(self, pFile, 1);

    private static int HttpRequest(Http* self, char* pFile, int bSend)
    {
        byte* info = (byte*)self + 4;
        int result = 0;
        void* file = CreateFileW(pFile, bSend != 0 ? 0x80000000u : 0x40000000u, 0u, null, bSend != 0 ? 3u : 2u, 0x80u, null);
        if ((nint)file == -1)
        {
            return 0;
        }
        void* net = InternetOpenW(CSimpleStringGetString((ATL.CSimpleStringT*)(info + 24)), 1u, null, null, 0u);
        void* connection = InternetConnectW(net, CSimpleStringGetString((ATL.CSimpleStringT*)(info + 4)), (ushort)*(int*)(info + 8), CSimpleStringGetString((ATL.CSimpleStringT*)(info + 16)), CSimpleStringGetString((ATL.CSimpleStringT*)(info + 20)), 3u, 0u, 0u);
        void* request = null;
        fixed (char* verb = bSend != 0 ? "PUT" : "GET")
        {
            request = connection == null ? null : HttpOpenRequestW(connection, verb, CSimpleStringGetString((ATL.CSimpleStringT*)(info + 12)), null, null, null, 0x84000000u, 0u);
        }
        byte* buffer = (byte*)@new(4096u);
        uint count = 0u;
        if (request != null)
        {
            int sent;
            if (bSend != 0)
            {
                uint size = GetFileSize(file, null);
                byte* body = (byte*)@new(size + 1u);
                ReadFile(file, body, size, &count, null);
                sent = HttpSendRequestW(request, null, 0u, body, count);
                delete(body);
            }
            else
            {
                sent = HttpSendRequestW(request, null, 0u, null, 0u);
            }
            int code = 0;
            uint length = 4u;
            if (sent != 0 && HttpQueryInfoW(request, 0x20000013u, &code, &length, null) != 0)
            {
                if (bSend != 0)
                {
                    result = (code >= 200 && code < 300) ? 1 : 0;
                }
                else if (code == 200)
                {
                    result = 1;
                    while (InternetReadFile(request, buffer, 4096u, &count) != 0 && count != 0)
                    {
                        WriteFile(file, buffer, count, &count, null);
                    }
                }
            }
            InternetCloseHandle(request);
        }
        delete(buffer);
        if (connection != null)
        {
            InternetCloseHandle(connection);
        }
        InternetCloseHandle(net);
        CloseHandle(file);
        return result;
    }

    // The network model. CWlNet: SSID +4; CAvailNet adds privacy +12, RSSI +16, mode +20, BSSID +24,
    // authentication +84 and cipher +88.

    /// <summary>The base networks are the same when their SSIDs are.</summary>
    internal static int WlNetEquals(CWlNet* self, CWlNet* rhs) => CStringCompare((ATL.CStringT*)((byte*)self + 4), CSimpleStringGetString((ATL.CSimpleStringT*)((byte*)rhs + 4))) == 0 ? 1 : 0;

    /// <summary>Authentication and cipher as the network reports them; 13 (ERROR_INVALID_DATA) when they
    /// are outside E_AUTH and E_CRYPT, and then neither is written.</summary>
    internal static int AvailNetQuerySecurity(CAvailNet* self, E_AUTH* auth, E_CRYPT* crypt)
    {
        int a = *(int*)((byte*)self + 84);
        int c = *(ushort*)((byte*)self + 88);
        if (a < 0 || a > 2 || c > 3)
        {
            return 13;
        }
        *auth = (E_AUTH)a;
        *crypt = (E_CRYPT)c;
        return 0;
    }

    /// <summary>The signal level is the RSSI itself: the sources give no scale.</summary>
    internal static int RssiToSignalLevel(sbyte rssi) => rssi;

    internal static int MapNetworkMode(int mode) => mode;

    // Driver information: the wireless service reports none, so each lookup finds nothing.
    internal static uint QueryDriverDate(int adapter, ATL.CStringT* driverDate) { CSimpleStringEmpty((ATL.CSimpleStringT*)driverDate); return 2u; }

    internal static int QueryDriverName(int adapter, ATL.CStringT* driver) { CSimpleStringEmpty((ATL.CSimpleStringT*)driver); return 2; }

    internal static uint QueryDriverVersion(int adapter, ATL.CStringT* version) { CSimpleStringEmpty((ATL.CSimpleStringT*)version); return 2u; }

    internal static int QueryAdapterDescription(int adapter, ATL.CStringT* desc, ushort subvendor, ushort subdevice) { CSimpleStringEmpty((ATL.CSimpleStringT*)desc); return 2; }

    // Shares: name +0, remark +4, path +8 (CStrings), type +12, current uses +16, max uses +20,
    // special +24, index +28, the SHARE_INFO_2 buffer +32 and its count +36.

    /// <summary>Reads the machine's shares; SharesGetNext then steps through them. The status of NetShareEnum.</summary>
    internal static uint SharesOpen(Shares* b)
    {
        CStringConstruct((ATL.CStringT*)b);
        CStringConstruct((ATL.CStringT*)((byte*)b + 4));
        CStringConstruct((ATL.CStringT*)((byte*)b + 8));
        *(int*)((byte*)b + 28) = -1;
        uint read = 0u, total = 0u, resume = 0u;
        uint status = NetShareEnum(null, 2u, (byte**)((byte*)b + 32), 0xFFFFFFFFu, &read, &total, &resume);
        *(int*)((byte*)b + 36) = status == 0 ? (int)read : 0;
        return status;
    }

    internal static void SharesClose(Shares* b)
    {
        if (*(int*)((byte*)b + 32) != 0)
        {
            NetApiBufferFree((void*)*(int*)((byte*)b + 32));
            *(int*)((byte*)b + 32) = 0;
        }
        CStringDestruct((ATL.CStringT*)b);
        CStringDestruct((ATL.CStringT*)((byte*)b + 4));
        CStringDestruct((ATL.CStringT*)((byte*)b + 8));
    }

    // ConnMgrThread (a CWinThread): thread handle +44, id +48, started +68, policy manager +72, lock
    // +80, adapter +104, action manager +108, tray window +112, notify +116.

    private static Vtbl s_connMgrThread;
    private static AFX_MSGMAP* s_ConnMgrThreadMessageMap;

    internal static ConnMgrThread* ConnMgrThreadConstruct(ConnMgrThread* b)
    {
        *(int*)b = (s_connMgrThread ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<ConnMgrThread*, AFX_MSGMAP*>)&ConnMgrThreadGetMessageMap }.Register()).Id;
        *(int*)((byte*)b + 68) = 0;
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)b + 80));
        AdapterRootInit((gcroot_IAdapterObject*)((byte*)b + 104));
        return b;
    }

    /// <summary>The thread's messages: 0x9388, posted by ConnMgrThreadStop, ends it.</summary>
    internal static AFX_MSGMAP* ConnMgrThreadGetMessageMap(ConnMgrThread* b) => s_ConnMgrThreadMessageMap != null ? s_ConnMgrThreadMessageMap : s_ConnMgrThreadMessageMap = Afx.Map(null,
        Afx.On(0x9388, AfxSig.vw, (void*)(delegate*<ConnMgrThread*, uint, int, void>)&ConnMgrThreadOnQuit));

    /// <summary>Starts the thread; ConnMgrThreadStop stops it.</summary>
    internal static int ConnMgrThreadStart(ConnMgrThread* b)
    {
        *(int*)((byte*)b + 68) = 1;
        return CreateWinThread((CWinThread*)b);
    }

    // PolicyMgr (a CWnd): timers 1 (+1696) and 2 (+1692) on its window, the tray window at +1648.
    private static AFX_MSGMAP* s_PolicyMgrMessageMap;

    /// <summary>The handlers of the policy manager's window are not in the sources: its map is empty.</summary>
    internal static AFX_MSGMAP* PolicyMgrGetThisMessageMap() => s_PolicyMgrMessageMap != null ? s_PolicyMgrMessageMap : s_PolicyMgrMessageMap = Afx.Map(null);

    /// <summary>Timer 1's interval: not in the sources, 30 seconds.</summary>
    internal static uint PolicyMgrGetTimer1Interval(PolicyMgr* b) => 30000u;

    // The policy's adapter rules are not in the sources: no adapter matches them.
    internal static int arad(PolicyMgr* b, AdapterInfo* info) => 0;

    internal static int arag(PolicyMgr* b, AdapterInfo* info) => 0;

    internal static tagRESULTCODE PolicyMgrMatchString(PolicyMgr* b, ATL.CStringT* entry, ATL.CStringT* str) => CStringCompare(entry, CSimpleStringGetString((ATL.CSimpleStringT*)str)) == 0 ? (tagRESULTCODE)1 : (tagRESULTCODE)0;

    /// <summary>The VPN client's state: no VPN client runs here.</summary>
    internal static int GetVpnClientState() => 0;

    private static byte* s_aqqj;

    internal static void* aqqj() => s_aqqj != null ? s_aqqj : s_aqqj = (byte*)@new(16u);

    // Rule records: the databases and rule stores behind them are not in the sources.
    internal static ContDBInfo* ProfDBIntGetContainerInfo(ProfDBInt* b, ATL.CStringT* strID) => null;

    internal static void ActDBRsBaseDestruct(ActDBRsBase* b) => ActDBRsBaseReset(b);

    internal static void ContDBRsBaseDestruct(ContDBRsBase* b) => ContDBRsBaseReset(b);

    internal static void apsi(ConnRuleMgr* b)
    {
    }

    internal static int apvw(CRuleCounter* b, int n) => 0;

    internal static int apvx(CRuleCounter* b) => 0;

    internal static int apwb(CRuleCounter* b, CRuleCounter.counterData_t* cd, ATL.CStringT* strRuleUid) => 0;

    internal static int apwc(CRuleCounter* b, CRuleCounter.counterData_t* cd, ATL.CStringT* strRuleUid) => 0;

    internal static ActionRecord* ActionRecordFindById(char* strID) => null;

    internal static ActionRecord* ActionRecordFindByHash(ushort* hash) => null;

    internal static void HashListFromStringList(CList_ushort* b, CStringList* list)
    {
    }

    /// <summary>ActionRecord: name +12, type +20, container flag +40, two bytes +72, +73, text +76,
    /// CList&lt;ushort&gt; +84.</summary>
    internal static ActionRecord* ActionRecordConstruct(ActionRecord* b)
    {
        CStringConstruct((ATL.CStringT*)((byte*)b + 12));
        CStringConstruct((ATL.CStringT*)((byte*)b + 76));
        *(int*)((byte*)b + 108) = 10;
        return b;
    }

    /// <summary>The inverse of StrEncListGetString: the list becomes the parts of strEnc between separators (+28).</summary>
    internal static void StrEncListSplit(CStrEncList* b, ATL.CStringT* strEnc)
    {
        PtrListDestruct((CPtrList*)b);
        string separator = CStr((byte*)b + 28);
        string text = CStr(strEnc);
        string[] parts = separator.Length == 0 ? new[] { text } : text.Split(new[] { separator }, System.StringSplitOptions.None);
        for (int i = 0; i < parts.Length; i++)
        {
            if (i == parts.Length - 1 && parts[i].Length == 0)
            {
                continue;   // what follows the separator StrEncListGetString writes after the last part
            }
            int slot = 0;
            SetCStr(&slot, parts[i]);
            PtrListAddTail((CPtrList*)b, (void*)slot);
        }
    }

    /// <summary>Swaps the elements at index and index + 1 when they are out of order, case ignored: 1 when swapped.</summary>
    internal static int SortStringArraySwapIfGreater(CSortStringArray* b, int index)
    {
        int* data = (int*)*(int*)((byte*)b + 4);
        if (string.Compare(CStr(data + index), CStr(data + index + 1), System.StringComparison.OrdinalIgnoreCase) <= 0)
        {
            return 0;
        }
        int t = data[index];
        data[index] = data[index + 1];
        data[index + 1] = t;
        return 1;
    }

    // ShareInfo and MapDriveInfo: a CList of ShareData (24 bytes) or MapDriveData (20 bytes) at +4.
    internal static ShareInfo* ShareInfoConstruct(ShareInfo* b)
    {
        *(int*)((byte*)b + 28) = 10;
        return b;
    }

    internal static void ShareInfoCopy(ShareInfo* b, ShareInfo* Info)
    {
        LaunchShareThreadInfoDestruct((ShareMgr.tagLAUNCH_SHARE_THREAD_INFO*)b);
        for (int* node = (int*)*(int*)((byte*)Info + 8); node != null; node = (int*)*node)
        {
            ShareDataCopy((ShareData*)ListAddTailInline((byte*)b + 4, 24), (ShareData*)(node + 2));
        }
    }

    internal static int ShareInfoEquals(ShareInfo* b, ShareInfo* Info)
    {
        if (*(int*)((byte*)b + 16) != *(int*)((byte*)Info + 16))
        {
            return 0;
        }
        for (int* x = (int*)*(int*)((byte*)b + 8), y = (int*)*(int*)((byte*)Info + 8); x != null; x = (int*)*x, y = (int*)*y)
        {
            if (ShareDataEquals((ShareData*)(x + 2), (ShareData*)(y + 2)) == 0)
            {
                return 0;
            }
        }
        return 1;
    }

    /// <summary>Empties the share list, its strings destroyed.</summary>
    internal static void LaunchShareThreadInfoDestruct(ShareMgr.tagLAUNCH_SHARE_THREAD_INFO* b)
    {
        for (int* node = (int*)*(int*)((byte*)b + 8); node != null;)
        {
            int* next = (int*)*node;
            for (int i = 1; i <= 3; i++) CStringDestruct((ATL.CStringT*)(node + 2 + i));
            delete(node);
            node = next;
        }
        *(int*)((byte*)b + 8) = *(int*)((byte*)b + 12) = *(int*)((byte*)b + 16) = 0;
    }

    internal static MapDriveInfo* MapDriveInfoConstruct(MapDriveInfo* b)
    {
        *(int*)((byte*)b + 28) = 10;
        return b;
    }

    internal static void MapDriveInfoCopy(MapDriveInfo* b, MapDriveInfo* Info)
    {
        for (int* node = (int*)*(int*)((byte*)b + 8); node != null;)
        {
            int* next = (int*)*node;
            for (int i = 1; i <= 4; i++) CStringDestruct((ATL.CStringT*)(node + 2 + i));
            delete(node);
            node = next;
        }
        *(int*)((byte*)b + 8) = *(int*)((byte*)b + 12) = *(int*)((byte*)b + 16) = 0;
        for (int* node = (int*)*(int*)((byte*)Info + 8); node != null; node = (int*)*node)
        {
            MapDriveDataCopy((MapDriveData*)ListAddTailInline((byte*)b + 4, 20), (MapDriveData*)(node + 2));
        }
    }

    internal static int MapDriveInfoEquals(MapDriveInfo* b, MapDriveInfo* Info)
    {
        if (*(int*)((byte*)b + 16) != *(int*)((byte*)Info + 16))
        {
            return 0;
        }
        for (int* x = (int*)*(int*)((byte*)b + 8), y = (int*)*(int*)((byte*)Info + 8); x != null; x = (int*)*x, y = (int*)*y)
        {
            if (MapDriveDataEquals((MapDriveData*)(x + 2), (MapDriveData*)(y + 2)) == 0)
            {
                return 0;
            }
        }
        return 1;
    }

    /// <summary>
    /// Maps (start) or unmaps the info's drives (MapDriveData: local name +4, remote name +8). MapDriveMgrMapDrivesInModes
    /// runs this twice (modes 1 and 3): a drive already mapped to its share is left as it is, so the
    /// second run changes nothing. A start is Ok when every drive, and at least one, is mapped; a
    /// failed start unmaps the drives that it mapped itself.
    /// </summary>
    internal static void MapDriveMgrMapDrivesWithMode(MapDriveMgr* b, MapDriveInfo* pInfo, int bStart, uint mode)
    {
        int mapped = 0, failed = 0;
        var added = new System.Collections.Generic.List<string>();
        __POSITION* pos = MapDriveListGetHeadPosition((CList_MapDriveData*)((byte*)pInfo + 4));
        while (pos != null)
        {
            MapDriveData* data = MapDriveListGetNext((CList_MapDriveData*)((byte*)pInfo + 4), &pos);
            string local = CStr((byte*)data + 4), remote = CStr((byte*)data + 8);
            bool held = WNetGetConnectionW(local) == remote;
            if (bStart == 0)
            {
                if (held) WNetCancelConnection2W(local);
            }
            else if (held) mapped++;
            else if (WNetAddConnection2W(local, remote) == 0u) { mapped++; added.Add(local); }
            else failed++;
        }
        if (bStart != 0)
        {
            if (failed > 0) added.ForEach(local => WNetCancelConnection2W(local));
            MapDriveMgrSetStatus(b, mapped > 0 && failed == 0 ? tagACTION_STATUS.Ok : tagACTION_STATUS.Failed);
        }
    }

    // Destructors of statics that the RegisterCleanup functions register: the statics themselves are
    // not in the sources.
    internal static void CleanupStatics01() { }
    internal static void CleanupStatics02() { }
    internal static void CleanupStatics03() { }
    internal static void CleanupStatics04() { }
    internal static void CleanupStatics05() { }
    internal static void CleanupStatics06() { }
    internal static void CleanupStatics07() { }
    internal static void CleanupStatics08() { }
    internal static void CleanupStatics09() { }
    internal static void CleanupStatics10() { }
    internal static void CleanupStatics11() { }
    internal static void CleanupStatics12() { }
    internal static void CleanupStatics13() { }
    internal static void CleanupStatics14() { }
    internal static void CleanupStatics15() { }
    internal static void CleanupStatics16() { }
    internal static void CleanupStatics17() { }
    internal static void CleanupStatics18() { }
    internal static void CleanupStatics19() { }
    internal static void CleanupStrEncList() { }
    internal static void CleanupConnRuleMgr() { }
    internal static void CleanupRuleCounter() { }
    internal static void CleanupShareInfo() { }
    internal static void CleanupVPNInfo() { }
    internal static void CleanupHotSpotInfo() { }
    internal static void CleanupPrinterInfo() { }
    internal static void CleanupScriptInfo() { }
    internal static void CleanupMapDriveInfo() { }
    internal static void CleanupActionRecord() { }
    internal static void CleanupPolicyMgr() { }
}
