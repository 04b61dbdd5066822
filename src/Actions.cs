// The profile action engine's own code that Module1.10 calls but does not hold: the managers' start,
// stop and state functions, the action bases' destructors, the login and connection dialogs'
// message maps and helpers, and the atexit destructors of their statics.
internal unsafe partial class Module1
{
    // ---- Action managers ----
    // The action code reads a manager's status as failed when it is exactly 1 (afkz, afle, afob,
    // aqnn, aqpg); the setters below write that value on a failure and 0 on a success.

    // HotSpotMgr: its HotSpot at +4 (status +24, logged in +52). No hotspot server exists here.
    private static HotSpot* MgrHotSpot(HotSpotMgr* b) => (HotSpot*)*(int*)((byte*)b + 4);

    internal static int aqow(HotSpotMgr* b) => MgrHotSpot(b) != null && aqno(MgrHotSpot(b)) != 0 ? 1 : 0;

    internal static int aqox(HotSpotMgr* b) => MgrHotSpot(b) != null ? aqnn(MgrHotSpot(b)) : 0;

    /// <summary>Logs out of the hotspot: the logged-in flag cleared, the status ok.</summary>
    internal static void aqov(HotSpotMgr* b)
    {
        HotSpot* hotSpot = MgrHotSpot(b);
        if (hotSpot == null)
        {
            return;
        }
        *(int*)((byte*)hotSpot + 52) = 0;
        aqnv(hotSpot, tagACTION_STATUS.Ok);
    }

    // VpnMgr: its Vpn at +4 (status +48, connected +104 as the Pptp, Cisco and Other VPNs read it).
    private static Vpn* MgrVpn(VpnMgr* b) => (Vpn*)*(int*)((byte*)b + 4);

    internal static int aqsn(VpnMgr* b) => MgrVpn(b) != null && *(int*)((byte*)MgrVpn(b) + 104) != 0 ? 1 : 0;

    internal static int aqso(VpnMgr* b) => MgrVpn(b) != null ? aqpg(MgrVpn(b)) : 0;

    /// <summary>Disconnects the VPN: the connected flag cleared, the status ok.</summary>
    internal static void aqsm(VpnMgr* b)
    {
        Vpn* vpn = MgrVpn(b);
        if (vpn == null)
        {
            return;
        }
        *(int*)((byte*)vpn + 104) = 0;
        aqpx(vpn, tagACTION_STATUS.Ok);
    }

    // PrintMgr: status +4, printer (PrinterInfo, name at +4) +8, connected +16.
    internal static void aqvm(PrintMgr* b)
    {
        int ok = AddPrinterConnectionW(CStr((byte*)b + 12));
        *(int*)((byte*)b + 4) = (int)(ok != 0 ? tagACTION_STATUS.Ok : tagACTION_STATUS.Failed);
        *(int*)((byte*)b + 16) = ok;
    }

    internal static void aqvn(PrintMgr* b)
    {
        DeletePrinterConnectionW(CStr((byte*)b + 12));
        *(int*)((byte*)b + 16) = 0;
    }

    // ScriptMgr: status +4, script (ScriptInfo: path +4, parameters +8) +56, started +76.
    internal static void aqvw(ScriptMgr* b, int bStop)
    {
        if (ShellExecuteW(CStr((byte*)b + 60), CStr((byte*)b + 64)) > 32)
        {
            aqvu(b, tagACTION_STATUS.Ok);
            aqvv(b, 1);
        }
        else
        {
            aqvu(b, tagACTION_STATUS.Failed);
        }
    }

    /// <summary>The script ran to its end (or was ended) in aqvw: only the started flag is cleared.</summary>
    internal static void aqvx(ScriptMgr* b, int bStop)
    {
        aqvv(b, 0);
    }

    // MapDriveMgr: the drives of its info (+56) mapped or unmapped by aqxa; status +4, mapped +100.
    internal static void aqwp(MapDriveMgr* b)
    {
        aqxa(b, (MapDriveInfo*)((byte*)b + 56), 1);
        aqwo(b, *(int*)((byte*)b + 4) == (int)tagACTION_STATUS.Ok ? 1 : 0);
    }

    internal static void aqwq(MapDriveMgr* b)
    {
        aqxa(b, (MapDriveInfo*)((byte*)b + 56), 0);
        aqwo(b, 0);
    }

    // ShareMgr: the ShareData (name +4, remark +8, path +12) of its info (list at +108) shared;
    // status +52, shared +156.
    internal static void aqun(ShareMgr* b)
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
        aqul(b, status == 0u ? tagACTION_STATUS.Ok : tagACTION_STATUS.Failed);
        aqum(b, status == 0u ? 1 : 0);
    }

    internal static void aquo(ShareMgr* b)
    {
        for (int* node = (int*)*(int*)((byte*)b + 112); node != null; node = (int*)*node)
        {
            NetShareDel(CStr((byte*)(node + 2) + 4));
        }
        aqum(b, 0);
    }

    // ---- Actions ----

    /// <summary>
    /// Builds or finds the action of a profile's container. Nothing in the program creates an action
    /// manager or says how an action tree is built from the database: no action.
    /// </summary>
    internal static Action* afpa(ActMgrImpl* self, ContDBInfo* pInfo, int create) => null;

    /// <summary>ActionCont's destructor: its child list.</summary>
    internal static void afpo(ActionCont* self) => asog((CPtrList*)((byte*)self + 12));

    // The bases' destructors: the info held at +24.
    internal static void afmx(cqr* self)
    {
    }

    internal static void afnj(cqu* self)
    {
        asex((ATL.ck*)((byte*)self + 28));
        asex((ATL.ck*)((byte*)self + 32));
    }

    internal static void afnr(cqw* self) => asog((CPtrList*)((byte*)self + 28));

    // ---- CBaseCMDlg and the login and connection dialogs ----
    // 0x113 WM_TIMER. The other-hotspot login's result comes as a message of its own, whose number
    // is not in the sources: WM_USER + 1 here.
    internal const uint WM_HSLOGIN_RESULT = 0x0401;

    private static AFX_MSGMAP* s_afur, s_afte, s_afwj, s_afyb, s_afzu, s_agbm, s_agdk;
    private static Vtbl s_banner, s_connect, s_firstTime, s_login, s_otherHs, s_otherVpn;

    internal static AFX_MSGMAP* afur() => s_afur != null ? s_afur : s_afur = Afx.Map(&aahr);

    internal static AFX_MSGMAP* afte() => s_afte != null ? s_afte : s_afte = Afx.Map(&afur);

    internal static AFX_MSGMAP* afwj() => s_afwj != null ? s_afwj : s_afwj = Afx.Map(&afur);

    internal static AFX_MSGMAP* afyb() => s_afyb != null ? s_afyb : s_afyb = Afx.Map(&afur);

    internal static AFX_MSGMAP* afzu() => s_afzu != null ? s_afzu : s_afzu = Afx.Map(&afur);

    internal static AFX_MSGMAP* agbm() => s_agbm != null ? s_agbm : s_agbm = Afx.Map(&afur,
        Afx.On(WM_HSLOGIN_RESULT, AfxSig.lwl, (void*)(delegate*<OtherHSLoginDlg*, uint, int, int>)&agbq),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<OtherHSLoginDlg*, uint, void>)&agbr));

    internal static AFX_MSGMAP* agdk() => s_agdk != null ? s_agdk : s_agdk = Afx.Map(&afur,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<OtherVpnLoginDlg*, uint, void>)&OtherVpnLoginOnTimer));

    /// <summary>The other-VPN login's timer ends the dialog (agdn).</summary>
    private static void OtherVpnLoginOnTimer(OtherVpnLoginDlg* self, uint nIDEvent) => agdn(self);

    /// <summary>CBaseDlg's further set-up, asked for by the flag at +152: the base has nothing to add.</summary>
    internal static void aaht(CBaseDlg* self)
    {
    }

    /// <summary>
    /// Polls the hotspot login for its result. No hotspot server answers here: the result stays as
    /// the message left it.
    /// </summary>
    internal static void agbo(OtherHSLoginDlg* self)
    {
    }

    // The dialogs' objects: the CBaseCMDlg flag at +152 clear, the CStrings constructed.
    internal static BannerDlg* NewBannerDlg() => (BannerDlg*)NewCMDlg(sizeof(BannerDlg), ref s_banner, (void*)(delegate*<BannerDlg*, AFX_MSGMAP*>)&aftd, (void*)(delegate*<BannerDlg*, int>)&aftf, (void*)(delegate*<BannerDlg*, CDataExchange*, void>)&aftc, 1);

    internal static ConnectDlg* NewConnectDlg() => (ConnectDlg*)NewCMDlg(sizeof(ConnectDlg), ref s_connect, (void*)(delegate*<ConnectDlg*, AFX_MSGMAP*>)&afwi, (void*)(delegate*<ConnectDlg*, int>)&afwk, (void*)(delegate*<ConnectDlg*, CDataExchange*, void>)&afwh, 2);

    internal static FirstTimeDlg* NewFirstTimeDlg() => (FirstTimeDlg*)NewCMDlg(sizeof(FirstTimeDlg), ref s_firstTime, (void*)(delegate*<FirstTimeDlg*, AFX_MSGMAP*>)&afya, (void*)(delegate*<CBaseCMDlg*, int>)&afus, (void*)(delegate*<FirstTimeDlg*, CDataExchange*, void>)&afxz, 0);

    internal static LoginDlg* NewLoginDlg() => (LoginDlg*)NewCMDlg(sizeof(LoginDlg), ref s_login, (void*)(delegate*<LoginDlg*, AFX_MSGMAP*>)&afzt, (void*)(delegate*<CBaseCMDlg*, int>)&afus, (void*)(delegate*<LoginDlg*, CDataExchange*, void>)&afzs, 2);

    internal static OtherHSLoginDlg* NewOtherHSLoginDlg() => (OtherHSLoginDlg*)NewCMDlg(sizeof(OtherHSLoginDlg), ref s_otherHs, (void*)(delegate*<OtherHSLoginDlg*, AFX_MSGMAP*>)&agbl, (void*)(delegate*<OtherHSLoginDlg*, int>)&agbn, (void*)(delegate*<OtherHSLoginDlg*, CDataExchange*, void>)&agbk, 0);

    internal static OtherVpnLoginDlg* NewOtherVpnLoginDlg() => (OtherVpnLoginDlg*)NewCMDlg(sizeof(OtherVpnLoginDlg), ref s_otherVpn, (void*)(delegate*<OtherVpnLoginDlg*, AFX_MSGMAP*>)&agdj, (void*)(delegate*<CBaseCMDlg*, int>)&afus, (void*)(delegate*<OtherVpnLoginDlg*, CDataExchange*, void>)&agdi, 0);

    private static void* NewCMDlg(int size, ref Vtbl vtbl, void* map, void* init, void* ddx, int strings)
    {
        byte* dialog = (byte*)NewDialog(size, ref vtbl, map, init, ddx);
        for (int i = 0; i < strings; i++)
        {
            asew((ATL.ck*)(dialog + 156 + i * 4));
        }
        return dialog;
    }

    // atexit destructors of the dialogs' and wrappers' statics: the statics are not in the sources.
    internal static void afsu() { }
    internal static void afun() { }
    internal static void afwa() { }
    internal static void afxs() { }
    internal static void afzl() { }
    internal static void agbd() { }
    internal static void agcz() { }
    internal static void agew() { }
    internal static void agkw() { }
    internal static void agnh() { }
}
