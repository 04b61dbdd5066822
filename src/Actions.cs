// The profile action engine's own code that Module1.ActionEngine.cs calls but does not hold: the
// managers' start, stop and state functions, the action bases' destructors, the login and
// connection dialogs' message maps and helpers, and the atexit destructors of their statics.
internal unsafe partial class Module1
{
    // ---- Action managers ----
    // The action code reads a manager's status as failed when it is exactly 1 (ScriptMgrHasFailed, ShareMgrHasFailed, ActionMapPrinterGetStatus,
    // HotSpotIsFailed, VpnIsFailed); the setters below write that value on a failure and 0 on a success.

    // HotSpotMgr: its HotSpot at +4 (status +24, logged in +52). No hotspot server exists here.
    private static HotSpot* MgrHotSpot(HotSpotMgr* b) => (HotSpot*)*(int*)((byte*)b + 4);

    internal static int HotSpotMgrIsLoggedIn(HotSpotMgr* b) => MgrHotSpot(b) != null && HotSpotIsLoggedIn(MgrHotSpot(b)) != 0 ? 1 : 0;

    internal static int HotSpotMgrIsFailed(HotSpotMgr* b) => MgrHotSpot(b) != null ? HotSpotIsFailed(MgrHotSpot(b)) : 0;

    /// <summary>Logs out of the hotspot: the logged-in flag cleared, the status ok.</summary>
    internal static void HotSpotMgrLogout(HotSpotMgr* b)
    {
        HotSpot* hotSpot = MgrHotSpot(b);
        if (hotSpot == null)
        {
            return;
        }
        *(int*)((byte*)hotSpot + 52) = 0;
        HotSpotSetStatus(hotSpot, tagACTION_STATUS.Ok);
    }

    // VpnMgr: its Vpn at +4 (status +48, connected +104 as the Pptp, Cisco and Other VPNs read it).
    private static Vpn* MgrVpn(VpnMgr* b) => (Vpn*)*(int*)((byte*)b + 4);

    internal static int VpnMgrIsConnected(VpnMgr* b) => MgrVpn(b) != null && *(int*)((byte*)MgrVpn(b) + 104) != 0 ? 1 : 0;

    internal static int VpnMgrIsFailed(VpnMgr* b) => MgrVpn(b) != null ? VpnIsFailed(MgrVpn(b)) : 0;

    /// <summary>Disconnects the VPN: the connected flag cleared, the status ok.</summary>
    internal static void VpnMgrDisconnect(VpnMgr* b)
    {
        Vpn* vpn = MgrVpn(b);
        if (vpn == null)
        {
            return;
        }
        *(int*)((byte*)vpn + 104) = 0;
        VpnSetStatus(vpn, tagACTION_STATUS.Ok);
    }

    // PrintMgr: status +4, printer (PrinterInfo, name at +4) +8, connected +16.
    internal static void PrintMgrConnect(PrintMgr* b)
    {
        int ok = AddPrinterConnectionW(CStr((byte*)b + 12));
        *(int*)((byte*)b + 4) = (int)(ok != 0 ? tagACTION_STATUS.Ok : tagACTION_STATUS.Failed);
        *(int*)((byte*)b + 16) = ok;
    }

    internal static void PrintMgrDisconnect(PrintMgr* b)
    {
        DeletePrinterConnectionW(CStr((byte*)b + 12));
        *(int*)((byte*)b + 16) = 0;
    }

    // ScriptMgr: status +4, script (ScriptInfo: path +4, parameters +8) +56, started +76.
    internal static void ScriptMgrRun(ScriptMgr* b, int bStop)
    {
        if (ShellExecuteW(CStr((byte*)b + 60), CStr((byte*)b + 64)) > 32)
        {
            ScriptMgrSetStatus(b, tagACTION_STATUS.Ok);
            ScriptMgrSetStarted(b, 1);
        }
        else
        {
            ScriptMgrSetStatus(b, tagACTION_STATUS.Failed);
        }
    }

    /// <summary>The script ran to its end (or was ended) in ScriptMgrRun: only the started flag is cleared.</summary>
    internal static void ScriptMgrStop(ScriptMgr* b, int bStop)
    {
        ScriptMgrSetStarted(b, 0);
    }

    // MapDriveMgr: the drives of its info (+56) mapped or unmapped by MapDriveMgrMapDrivesInModes; status +4, mapped +100.
    internal static void MapDriveMgrStart(MapDriveMgr* b)
    {
        MapDriveMgrMapDrivesInModes(b, (MapDriveInfo*)((byte*)b + 56), 1);
        MapDriveMgrSetMapped(b, *(int*)((byte*)b + 4) == (int)tagACTION_STATUS.Ok ? 1 : 0);
    }

    internal static void MapDriveMgrStop(MapDriveMgr* b)
    {
        MapDriveMgrMapDrivesInModes(b, (MapDriveInfo*)((byte*)b + 56), 0);
        MapDriveMgrSetMapped(b, 0);
    }

    // ShareMgr: the ShareData (name +4, remark +8, path +12) of its info (list at +108) shared;
    // status +52, shared +156.
    internal static void ShareMgrStartSharing(ShareMgr* b)
    {
        uint status = 0u;
        for (int* node = (int*)*(int*)((byte*)b + 112); node != null; node = (int*)*node)
        {
            byte* data = (byte*)(node + 2);
            uint result = NetShareAdd(CStr(data + 4), CStr(data + 12), CStr(data + 8));
            if (result != 0u)
            {
                status = result;
            }
        }
        ShareMgrSetStatus(b, status == 0u ? tagACTION_STATUS.Ok : tagACTION_STATUS.Failed);
        ShareMgrSetShared(b, status == 0u ? 1 : 0);
    }

    internal static void ShareMgrStopSharing(ShareMgr* b)
    {
        for (int* node = (int*)*(int*)((byte*)b + 112); node != null; node = (int*)*node)
        {
            NetShareDel(CStr((byte*)(node + 2) + 4));
        }
        ShareMgrSetShared(b, 0);
    }

    // ---- Actions ----

    /// <summary>
    /// Builds or finds the action of a profile's container. Nothing in the program creates an action
    /// manager or says how an action tree is built from the database: no action.
    /// </summary>
    internal static Action* ActMgrImplFindOrCreateAction(ActMgrImpl* self, ContDBInfo* pInfo, int create) => null;

    /// <summary>ActionCont's destructor: its child list.</summary>
    internal static void ActionContDestruct(ActionCont* self) => PtrListDestruct((CPtrList*)((byte*)self + 12));

    // The bases' destructors: the info held at +24.
    internal static void ActionHotspotBaseDestruct(ActionHotspotBase* self)
    {
    }

    internal static void ActionScriptBaseDestruct(ActionScriptBase* self)
    {
        CStringDestruct((ATL.CStringT*)((byte*)self + 28));
        CStringDestruct((ATL.CStringT*)((byte*)self + 32));
    }

    internal static void ActionShareBaseDestruct(ActionShareBase* self) => PtrListDestruct((CPtrList*)((byte*)self + 28));

    // ---- CBaseCMDlg and the login and connection dialogs ----
    // 0x113 WM_TIMER. The other-hotspot login's result comes as a message of its own, whose number
    // is not in the sources: WM_USER + 1 here.
    internal const uint WM_HSLOGIN_RESULT = 0x0401;

    private static AFX_MSGMAP* s_BaseCMDlgMessageMap, s_BannerDlgMessageMap, s_ConnectDlgMessageMap, s_FirstTimeDlgMessageMap, s_LoginDlgMessageMap, s_OtherHSLoginDlgMessageMap, s_OtherVpnLoginDlgMessageMap;
    private static Vtbl s_banner, s_connect, s_firstTime, s_login, s_otherHs, s_otherVpn;

    internal static AFX_MSGMAP* BaseCMDlgGetThisMessageMap() => s_BaseCMDlgMessageMap != null ? s_BaseCMDlgMessageMap : s_BaseCMDlgMessageMap = Afx.Map(&BaseDlgGetThisMessageMap);

    internal static AFX_MSGMAP* BannerDlgGetThisMessageMap() => s_BannerDlgMessageMap != null ? s_BannerDlgMessageMap : s_BannerDlgMessageMap = Afx.Map(&BaseCMDlgGetThisMessageMap);

    internal static AFX_MSGMAP* ConnectDlgGetThisMessageMap() => s_ConnectDlgMessageMap != null ? s_ConnectDlgMessageMap : s_ConnectDlgMessageMap = Afx.Map(&BaseCMDlgGetThisMessageMap);

    internal static AFX_MSGMAP* FirstTimeDlgGetThisMessageMap() => s_FirstTimeDlgMessageMap != null ? s_FirstTimeDlgMessageMap : s_FirstTimeDlgMessageMap = Afx.Map(&BaseCMDlgGetThisMessageMap);

    internal static AFX_MSGMAP* LoginDlgGetThisMessageMap() => s_LoginDlgMessageMap != null ? s_LoginDlgMessageMap : s_LoginDlgMessageMap = Afx.Map(&BaseCMDlgGetThisMessageMap);

    internal static AFX_MSGMAP* OtherHSLoginDlgGetThisMessageMap() => s_OtherHSLoginDlgMessageMap != null ? s_OtherHSLoginDlgMessageMap : s_OtherHSLoginDlgMessageMap = Afx.Map(&BaseCMDlgGetThisMessageMap,
        Afx.On(WM_HSLOGIN_RESULT, AfxSig.lwl, (void*)(delegate*<OtherHSLoginDlg*, uint, int, int>)&OtherHSLoginDlgOnLoginResult),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<OtherHSLoginDlg*, uint, void>)&OtherHSLoginDlgOnTimer));

    internal static AFX_MSGMAP* OtherVpnLoginDlgGetThisMessageMap() => s_OtherVpnLoginDlgMessageMap != null ? s_OtherVpnLoginDlgMessageMap : s_OtherVpnLoginDlgMessageMap = Afx.Map(&BaseCMDlgGetThisMessageMap,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<OtherVpnLoginDlg*, uint, void>)&OtherVpnLoginOnTimer));

    /// <summary>The other-VPN login's timer ends the dialog (OtherVpnLoginDlgEndDialog).</summary>
    private static void OtherVpnLoginOnTimer(OtherVpnLoginDlg* self, uint nIDEvent) => OtherVpnLoginDlgEndDialog(self);

    /// <summary>CBaseDlg's further set-up, asked for by the flag at +152: the base has nothing to add.</summary>
    internal static void BaseDlgOptionalInit(CBaseDlg* self)
    {
    }

    /// <summary>
    /// Polls the hotspot login for its result. No hotspot server answers here: the result stays as
    /// the message left it.
    /// </summary>
    internal static void OtherHSLoginDlgPollResult(OtherHSLoginDlg* self)
    {
    }

    // The dialogs' objects: the CBaseCMDlg flag at +152 clear, the CStrings constructed.
    internal static BannerDlg* NewBannerDlg() => (BannerDlg*)NewCMDlg(sizeof(BannerDlg), ref s_banner, (void*)(delegate*<BannerDlg*, AFX_MSGMAP*>)&BannerDlgGetMessageMap, (void*)(delegate*<BannerDlg*, int>)&BannerDlgOnInitDialog, (void*)(delegate*<BannerDlg*, CDataExchange*, void>)&BannerDlgDoDataExchange, 1);

    internal static ConnectDlg* NewConnectDlg() => (ConnectDlg*)NewCMDlg(sizeof(ConnectDlg), ref s_connect, (void*)(delegate*<ConnectDlg*, AFX_MSGMAP*>)&ConnectDlgGetMessageMap, (void*)(delegate*<ConnectDlg*, int>)&ConnectDlgOnInitDialog, (void*)(delegate*<ConnectDlg*, CDataExchange*, void>)&ConnectDlgDoDataExchange, 2);

    internal static FirstTimeDlg* NewFirstTimeDlg() => (FirstTimeDlg*)NewCMDlg(sizeof(FirstTimeDlg), ref s_firstTime, (void*)(delegate*<FirstTimeDlg*, AFX_MSGMAP*>)&FirstTimeDlgGetMessageMap, (void*)(delegate*<CBaseCMDlg*, int>)&BaseCMDlgOnInitDialog, (void*)(delegate*<FirstTimeDlg*, CDataExchange*, void>)&FirstTimeDlgDoDataExchange, 0);

    internal static LoginDlg* NewLoginDlg() => (LoginDlg*)NewCMDlg(sizeof(LoginDlg), ref s_login, (void*)(delegate*<LoginDlg*, AFX_MSGMAP*>)&LoginDlgGetMessageMap, (void*)(delegate*<CBaseCMDlg*, int>)&BaseCMDlgOnInitDialog, (void*)(delegate*<LoginDlg*, CDataExchange*, void>)&LoginDlgDoDataExchange, 2);

    internal static OtherHSLoginDlg* NewOtherHSLoginDlg() => (OtherHSLoginDlg*)NewCMDlg(sizeof(OtherHSLoginDlg), ref s_otherHs, (void*)(delegate*<OtherHSLoginDlg*, AFX_MSGMAP*>)&OtherHSLoginDlgGetMessageMap, (void*)(delegate*<OtherHSLoginDlg*, int>)&OtherHSLoginDlgOnInitDialog, (void*)(delegate*<OtherHSLoginDlg*, CDataExchange*, void>)&OtherHSLoginDlgDoDataExchange, 0);

    internal static OtherVpnLoginDlg* NewOtherVpnLoginDlg() => (OtherVpnLoginDlg*)NewCMDlg(sizeof(OtherVpnLoginDlg), ref s_otherVpn, (void*)(delegate*<OtherVpnLoginDlg*, AFX_MSGMAP*>)&OtherVpnLoginDlgGetMessageMap, (void*)(delegate*<CBaseCMDlg*, int>)&BaseCMDlgOnInitDialog, (void*)(delegate*<OtherVpnLoginDlg*, CDataExchange*, void>)&OtherVpnLoginDlgDoDataExchange, 0);

    private static void* NewCMDlg(int size, ref Vtbl vtbl, void* map, void* init, void* ddx, int strings)
    {
        byte* dialog = (byte*)NewDialog(size, ref vtbl, map, init, ddx);
        for (int i = 0; i < strings; i++)
        {
            CStringConstruct((ATL.CStringT*)(dialog + 156 + i * 4));
        }
        return dialog;
    }

    // atexit destructors of the dialogs' and wrappers' statics: the statics are not in the sources.
    internal static void CleanupBannerDlg() { }
    internal static void CleanupBaseCMDlg() { }
    internal static void CleanupConnectDlg() { }
    internal static void CleanupFirstTimeDlg() { }
    internal static void CleanupLoginDlg() { }
    internal static void CleanupOtherHSLoginDlg() { }
    internal static void CleanupOtherVpnLoginDlg() { }
    internal static void CleanupChart() { }
    internal static void CleanupChartCtrl() { }
    internal static void CleanupChartData() { }
}
