// The program's own code that Module1.WifiDirectPages.cs and Module1.P2PDialogs.cs need: the Wi-Fi Direct (HWH) main
// windows' constructors and pages, the CusBaseDlg base OnInitDialog, the pages' bodies and message
// maps, the P2P dialogs' helpers, constructors and message maps, and their types.
using System;
using System.Runtime.InteropServices;

// The pages of the HWH main windows (CusBaseDlg, 540 bytes, is their base).
[StructLayout(LayoutKind.Sequential, Size = 1116)] internal struct HWHAdvSettsWFDPageDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1612)] internal struct HWHAdvWFDSettingsDlg { }
[StructLayout(LayoutKind.Sequential, Size = 920)] internal struct HWHConfigurePageDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1112)] internal struct HWHConnSettsPageDlg { internal enum tagPEERINFO_STATUS { PEERINFO_IDLE = 0, PEERINFO_BUSY } }
[StructLayout(LayoutKind.Sequential, Size = 920)] internal struct HWHDevListPageDlg { internal enum tagPEERINFO_STATUS { PEERINFO_IDLE = 0, PEERINFO_BUSY } }
// The P2P dialogs (CBaseDlg, 152 bytes of CDialog state, is their base).
internal partial struct P2PConfDlg
{
    [StructLayout(LayoutKind.Sequential, Size = 36)] internal struct ControlInfo { }
    internal enum CONFIG_KEY_TYPE { KEY_NONE, KEY_PASSPHRASE, KEY_SOFTAP }
}
[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct P2PAcceptRejectDlg { }
[StructLayout(LayoutKind.Sequential, Size = 968)] internal struct P2PConnectDlg { internal enum SCAN_STATE { SCAN_IDLE, SCAN_SCANNING, SCAN_CONNECTING } }
[StructLayout(LayoutKind.Sequential, Size = 388)] internal struct P2PICSPrefDlg { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct P2POpenWPSDlg { }
[StructLayout(LayoutKind.Sequential, Size = 272)] internal struct PinDisplayDlg { }
[StructLayout(LayoutKind.Sequential, Size = 272)] internal struct PinKeypadDlg { }
// CArray<ControlInfo> and CArray<CAvailNet>: data +4, size +8, capacity +12.
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct ControlInfoArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct AvailNetArray { }
// A network: its name (CString) at +8; CAvailNet is a CWlNet.
[StructLayout(LayoutKind.Sequential, Size = 100)] internal struct CAvailNet { }
[StructLayout(LayoutKind.Sequential, Size = 100)] internal struct CWlNet { }
// The network list control: a list control with the XP-icon flag at +308.
[StructLayout(LayoutKind.Sequential, Size = 312)] internal struct CNetDisplayList { }
// The connect dialog's text value: the text pointer.
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct TextValue { }

/// <summary>CusBaseDlg's own virtual functions beside MFC's: Initialize, then InitControls, run by
/// its OnInitDialog.</summary>
internal sealed unsafe class CusVtbl : Vtbl
{
    internal delegate*<CusBaseDlg*, void> Initialize;
    internal delegate*<CusBaseDlg*, void> InitControls;
}

internal unsafe partial class Module1
{
    // Dialog template ids of the Wi-Fi Direct windows (the templates are not in the sources; a
    // window's id is its template's).
    internal const ushort IDD_HWH_MAIN = 220, IDD_HWH_MAIN_WFD = 226, IDD_HWH_CONFIGURE = 221, IDD_HWH_ADVANCED = 222,
        IDD_HWH_CONNECTION = 223, IDD_HWH_DEVICES = 224, IDD_HWH_ADV_WFD = 225, IDD_P2P_ACCEPT_REJECT = 227;
    // The advanced page's three tab buttons, the main windows' two tab buttons, and the advanced
    // Wi-Fi Direct page's two panels: their ids are not in the sources.
    internal const int IDC_ADV_TAB1 = 1556, IDC_ADV_TAB2 = 1557, IDC_ADV_TAB3 = 1558, IDC_MAIN_TAB1 = 1305, IDC_MAIN_TAB2 = 1306,
        IDC_PANEL1 = 1587, IDC_PANEL2 = 1588;

    private static TrayVtbl s_hwhFrame;
    private static Vtbl s_hwhMain, s_hwhMainWfd, s_p2pConf, s_p2pConnect, s_p2pDiscover, s_p2pIcsPref, s_p2pAcceptReject, s_pinDisplay, s_pinKeypad;
    private static CusVtbl s_advPage, s_advWfdPage, s_configurePage, s_connPage, s_devListPage;

    // ---- CusBaseDlg ----

    /// <summary>CusBaseDlg::OnInitDialog: the dialog's data, then its Initialize and InitControls.</summary>
    internal static int CusBaseDlgOnInitDialog(CusBaseDlg* @this)
    {
        DialogOnInitDialog((CDialog*)@this);
        CusVtbl vt = Vtbl.Of(@this) as CusVtbl;
        if (vt?.Initialize != null) vt.Initialize(@this); else CusBaseDlgInitialize(@this);
        if (vt?.InitControls != null) vt.InitControls(@this); else CusBaseDlgInitControls(@this);
        return 1;
    }

    /// <summary>A zeroed object of the class (its Vtbl id at +0).</summary>
    internal static byte* NewWnd(int size, Vtbl vt)
    {
        byte* p = (byte*)@new((uint)size);
        *(int*)p = vt.Id;
        return p;
    }

    // ---- The Wi-Fi Direct tray frame: its commands open the main window ----

    internal static CTrayFrame* CreateHwhFrame(WLRemoting.IVirtualWlAdapterObject adapter)
    {
        CTrayFrame* frame = CreateVirtualFrame((uint)sizeof(CVirtualWlHWHTrayFrame), adapter);
        *(int*)frame = (s_hwhFrame ??= (TrayVtbl)new TrayVtbl
        {
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CVirtualWlHWHTrayFrame*, AFX_MSGMAP*>)&GetHwhMessageMap,
            LoadMenu = (delegate*<CTrayFrame*, void>)(delegate*<CVirtualWlHWHTrayFrame*, void>)&LoadHwhMenu,
            GetIcon = (delegate*<CTrayFrame*, HICON__*>)(delegate*<CVirtualWlBaseTrayFrame*, HICON__*>)&VirtualTrayFrameGetIcon,
            PreparePopupMenu = (delegate*<CTrayFrame*, CMenu*, int>)(delegate*<CVirtualWlHWHTrayFrame*, CMenu*, int>)&HwhPreparePopupMenu,
            OnLinkChanged = (delegate*<CTrayFrame*, int, void>)(delegate*<CVirtualWlHWHTrayFrame*, int, void>)&HwhOnLinkChanged,
            IconCount = 7,
        }.Register()).Id;
        return frame;
    }

    /// <summary>The main window (kept at +2252, or +2256 for the Wi-Fi Direct one, so the frame
    /// closes it): either one that is open is brought to the front; else it is opened on its first
    /// tab, the WFD one with the Wi-Fi Direct link up. What the command's nPage (1003) selects is not in the sources.</summary>
    internal static void HwhOpenMainDlg(CVirtualWlHWHTrayFrame* b, uint nPage)
    {
        for (int open, i = 2252; i <= 2256; i += 4)
        {
            if (TrayFrameIsWindowOpen((CTrayFrame*)b, open = *(int*)((byte*)b + i)) == 0) continue;
            BringWindowToTop(*(int*)(open + 32));
            return;
        }
        bool wfd = *(int*)((byte*)b + 2200) == 1;
        int slot = wfd ? 2256 : 2252;
        byte* dlg = wfd ? (byte*)HWHMainWFDDlg_Construct(b) : (byte*)HWHMainDlg_Construct(b);
        *(int*)((byte*)b + slot) = (int)dlg;
        DialogCreate((CDialog*)dlg, wfd ? IDD_HWH_MAIN_WFD : IDD_HWH_MAIN, 0);
    }

    /// <summary>A Wi-Fi Direct link change reaches the open main window's connection page as a
    /// state change made by the remote side: idle when the link goes down, connected when it comes up.</summary>
    internal static void HwhOnLinkChanged(CVirtualWlHWHTrayFrame* b, int link)
    {
        for (int slot = 2252; slot <= 2256; slot += 4)
        {
            int dlg = *(int*)((byte*)b + slot);
            if (TrayFrameIsWindowOpen((CTrayFrame*)b, dlg) == 0) continue;
            byte* conn = (byte*)*(int*)(*(int*)(dlg + 544) + 540);
            if (*(int*)(conn + 32) == 0) continue;
            ConnSettsPage_OnWfdStateChanged((HWHConnSettsPageDlg*)conn, link != 0 ? _PEERNET_WFD_STATE.wfd_CONNECTED : _PEERNET_WFD_STATE.wfd_IDLE,
                link != 0 ? _PEERNET_WFD_STATE_CHANGE_REASON.PEERNET_WFD_STATE_CHANGE_REASON_CONNECT_COMPLETE : _PEERNET_WFD_STATE_CHANGE_REASON.wfdStateChangedByRemote);
            if (link != 0) ConnSettsPage_FillPeerList((HWHConnSettsPageDlg*)conn);
        }
    }

    // ---- HWHMainDlg and HWHMainWFDDlg: tab 0 the configure page (+540), tab 1 the advanced page (+544) ----

    private static HWHMainDlg* HWHMainDlg_Construct(CVirtualWlHWHTrayFrame* frame) => (HWHMainDlg*)NewMainDlg(frame, s_hwhMain ??= new Vtbl
    {
        GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<HWHMainDlg*, AFX_MSGMAP*>)&HwhMainDlgMap,
        OnInitDialog = (delegate*<void*, int>)(delegate*<HWHMainDlg*, int>)&HwhMainDlgOnInitDialog,
        DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<HWHMainDlg*, CDataExchange*, void>)&HwhMainDlgDoDataExchange,
        OnCancel = (delegate*<void*, void>)(delegate*<HWHMainDlg*, void>)&HwhMainDlgOnCancel,
    }.Register());

    private static HWHMainWFDDlg* HWHMainWFDDlg_Construct(CVirtualWlHWHTrayFrame* frame) => (HWHMainWFDDlg*)NewMainDlg(frame, s_hwhMainWfd ??= new Vtbl
    {
        GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<HWHMainWFDDlg*, AFX_MSGMAP*>)&HwhMainWfdDlgMap,
        OnInitDialog = (delegate*<void*, int>)(delegate*<HWHMainWFDDlg*, int>)&HwhMainWfdDlgOnInitDialog,
        DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<HWHMainWFDDlg*, CDataExchange*, void>)&HwhMainWfdDlgDoDataExchange,
        OnCancel = (delegate*<void*, void>)(delegate*<HWHMainWFDDlg*, void>)&HwhMainWfdDlgOnCancel,
    }.Register());

    /// <summary>The main window's object: the frame at +536, page 0 open (+572), its two pages.</summary>
    private static byte* NewMainDlg(CVirtualWlHWHTrayFrame* frame, Vtbl vt)
    {
        byte* dlg = NewWnd(sizeof(HWHMainDlg), vt);
        *(int*)(dlg + 536) = (int)frame;
        *(int*)(dlg + 540) = (int)NewPage(sizeof(HWHConfigurePageDlg), frame, s_configurePage ??= CusClass((void*)(delegate*<HWHConfigurePageDlg*, AFX_MSGMAP*>)&ConfigurePage_GetMessageMap, null, (void*)(delegate*<HWHConfigurePageDlg*, void>)&ConfigurePage_InitControls, null));
        *(int*)(dlg + 544) = (int)HWHAdvSettsWFDPageDlg_Construct(frame);
        return dlg;
    }

    private static byte* NewPage(int size, CVirtualWlHWHTrayFrame* frame, CusVtbl vt)
    {
        byte* page = NewWnd(size, vt);
        *(int*)(page + 536) = (int)frame;
        return page;
    }

    private static CusVtbl CusClass(void* getMap, delegate*<CusBaseDlg*, void> initialize, void* initControls, void* onInitDialog)
    {
        var vt = new CusVtbl
        {
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)getMap,
            OnInitDialog = onInitDialog != null ? (delegate*<void*, int>)onInitDialog : (delegate*<void*, int>)(delegate*<CusBaseDlg*, int>)&CusBaseDlgOnInitDialog,
            Initialize = initialize,
            InitControls = (delegate*<CusBaseDlg*, void>)initControls,
        };
        vt.Register();
        return vt;
    }

    /// <summary>The page of the chosen tab is shown and the other hidden; the pages' windows are
    /// created the first time, with the tab buttons.</summary>
    internal static void ShowHwhMainPage(byte* dlg, int page)
    {
        int hwnd = *(int*)(dlg + 32);
        for (int i = 0; i < 2; i++)
        {
            byte* p = (byte*)*(int*)(dlg + 540 + i * 4);
            if (*(int*)(p + 32) == 0)
            {
                DialogCreate((CDialog*)p, i == 0 ? IDD_HWH_CONFIGURE : IDD_HWH_ADVANCED, hwnd);
                BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)(dlg + 928 + i * 176), (uint)(IDC_MAIN_TAB1 + i), (CWnd*)dlg);
            }
            WndShowWindow((CWnd*)p, i == page ? 5 : 0);
        }
    }

    private static AFX_MSGMAP* s_hwhMainMap, s_hwhMainWfdMap;
    internal static AFX_MSGMAP* HwhMainDlgMap(HWHMainDlg* @this) => s_hwhMainMap != null ? s_hwhMainMap : s_hwhMainMap = Afx.Map(&HwhMainDlgGetThisMessageMap,
        Afx.Command(IDC_MAIN_TAB1, (void*)(delegate*<HWHMainDlg*, void>)&HwhMainDlgShowFirstTab),
        Afx.Command(IDC_MAIN_TAB2, (void*)(delegate*<HWHMainDlg*, void>)&HwhMainDlgShowSecondTab));
    internal static AFX_MSGMAP* HwhMainWfdDlgMap(HWHMainWFDDlg* @this) => s_hwhMainWfdMap != null ? s_hwhMainWfdMap : s_hwhMainWfdMap = Afx.Map(&HwhMainWfdDlgGetThisMessageMap,
        Afx.Command(IDC_MAIN_TAB1, (void*)(delegate*<HWHMainWFDDlg*, void>)&HwhMainWfdDlgShowFirstTab),
        Afx.Command(IDC_MAIN_TAB2, (void*)(delegate*<HWHMainWFDDlg*, void>)&HwhMainWfdDlgShowSecondTab));

    // ---- HWHAdvSettsWFDPageDlg: three tabs, the connection (+540), device list (+544) and advanced
    // Wi-Fi Direct (+548) pages, kept also at +1100..+1108 for hiding ----

    private static HWHAdvSettsWFDPageDlg* HWHAdvSettsWFDPageDlg_Construct(CVirtualWlHWHTrayFrame* frame)
    {
        byte* page = NewPage(sizeof(HWHAdvSettsWFDPageDlg), frame, s_advPage ??= CusClass((void*)(delegate*<HWHAdvSettsWFDPageDlg*, AFX_MSGMAP*>)&AdvSettsWfdPage_GetMessageMap, null,
            (void*)(delegate*<HWHAdvSettsWFDPageDlg*, void>)&AdvSettsWfdPage_InitControls, (void*)(delegate*<HWHAdvSettsWFDPageDlg*, int>)&AdvSettsWfdPage_OnInitDialog));
        byte* conn = NewPage(sizeof(HWHConnSettsPageDlg), frame, s_connPage ??= CusClass((void*)(delegate*<HWHConnSettsPageDlg*, AFX_MSGMAP*>)&ConnSettsPage_GetMessageMap,
            (delegate*<CusBaseDlg*, void>)(delegate*<HWHConnSettsPageDlg*, void>)&ConnSettsPage_Initialize, (void*)(delegate*<HWHConnSettsPageDlg*, void>)&ConnSettsPage_InitControls, null));
        byte* dev = NewPage(sizeof(HWHDevListPageDlg), frame, s_devListPage ??= CusClass((void*)(delegate*<HWHDevListPageDlg*, AFX_MSGMAP*>)&DevListPage_GetMessageMap,
            (delegate*<CusBaseDlg*, void>)(delegate*<HWHDevListPageDlg*, void>)&DevListPage_Initialize, (void*)(delegate*<HWHDevListPageDlg*, void>)&DevListPage_InitControls, null));
        byte* adv = NewPage(sizeof(HWHAdvWFDSettingsDlg), frame, s_advWfdPage ??= CusClass((void*)(delegate*<HWHAdvWFDSettingsDlg*, AFX_MSGMAP*>)&AdvWfdSettings_GetMessageMap, null,
            (void*)(delegate*<HWHAdvWFDSettingsDlg*, void>)&AdvWfdSettings_InitControls, (void*)(delegate*<HWHAdvWFDSettingsDlg*, int>)&AdvWfdSettings_OnInitDialog));
        int[] pages = { (int)conn, (int)dev, (int)adv };
        for (int i = 0; i < 3; i++)
        {
            *(int*)(page + 540 + i * 4) = pages[i];
            *(int*)(page + 1100 + i * 4) = pages[i];
        }
        *(int*)(page + 1112) = -1;
        return (HWHAdvSettsWFDPageDlg*)page;
    }

    /// <summary>The tab buttons and the three pages' windows, hidden until their tab opens.</summary>
    internal static void AdvSettsWfdPage_InitControls(HWHAdvSettsWFDPageDlg* b)
    {
        int hwnd = *(int*)((byte*)b + 32);
        ushort[] ids = { IDD_HWH_CONNECTION, IDD_HWH_DEVICES, IDD_HWH_ADV_WFD };
        for (int i = 0; i < 3; i++)
        {
            BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 568 + i * 176), (uint)(IDC_ADV_TAB1 + i), (CWnd*)b);
            CWnd* page = (CWnd*)*(int*)((byte*)b + 540 + i * 4);
            DialogCreate((CDialog*)page, ids[i], hwnd);
            WndShowWindow(page, 0);
        }
        CusBaseDlgInitControls((CusBaseDlg*)b);
    }

    /// <summary>The 5-second refresh: the status controls.</summary>
    internal static void AdvSettsWfdPage_RefreshStatus(HWHAdvSettsWFDPageDlg* b) => AdvSettsWfdPage_ShowStatusControls(b, true);

    private static AFX_MSGMAP* s_AdvSettsWfdPageMessageMap, s_AdvWfdSettingsMessageMap, s_HwhConfigurePageMessageMap, s_ConnSettsPageMessageMap, s_DevListPageMessageMap;
    internal static AFX_MSGMAP* AdvSettsWfdPage_GetThisMessageMap() => s_AdvSettsWfdPageMessageMap != null ? s_AdvSettsWfdPageMessageMap : s_AdvSettsWfdPageMessageMap = MapWithCtlColor(&CusBaseDlgGetThisMessageMap, (void*)(delegate*<HWHAdvSettsWFDPageDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&AdvSettsWfdPage_OnCtlColor,
        Afx.Command(IDC_ADV_TAB1, (void*)(delegate*<HWHAdvSettsWFDPageDlg*, void>)&AdvSettsWfdPage_OnFirstTab),
        Afx.Command(IDC_ADV_TAB2, (void*)(delegate*<HWHAdvSettsWFDPageDlg*, void>)&AdvSettsWfdPage_OnSecondTab),
        Afx.Command(IDC_ADV_TAB3, (void*)(delegate*<HWHAdvSettsWFDPageDlg*, void>)&AdvSettsWfdPage_OnThirdTab),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HWHAdvSettsWFDPageDlg*, uint, void>)&AdvSettsWfdPage_OnTimer));

    // ---- HWHAdvWFDSettingsDlg: two collapsible panels (+1244, +1424) ----

    internal static AFX_MSGMAP* AdvWfdSettings_GetThisMessageMap() => s_AdvWfdSettingsMessageMap != null ? s_AdvWfdSettingsMessageMap : s_AdvWfdSettingsMessageMap = MapWithCtlColor(&CusBaseDlgGetThisMessageMap, (void*)(delegate*<HWHAdvWFDSettingsDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&AdvWfdSettings_OnCtlColor,
        Afx.Command(1590, (void*)(delegate*<HWHAdvWFDSettingsDlg*, void>)&AdvWfdSettings_OnFirstButton),
        Afx.Command(1589, (void*)(delegate*<HWHAdvWFDSettingsDlg*, void>)&AdvWfdSettings_OnSecondButton));

    /// <summary>The panels take their controls and start hidden.</summary>
    internal static void AdvWfdSettings_InitPanels(HWHAdvWFDSettingsDlg* b)
    {
        int hwnd = *(int*)((byte*)b + 32);
        Afx.Attach((byte*)b + 1244, Afx.DlgItem(hwnd, IDC_PANEL1));
        Afx.Attach((byte*)b + 1424, Afx.DlgItem(hwnd, IDC_PANEL2));
        AdvWfdSettings_HidePanels(b);
    }

    internal static void AdvWfdSettings_OnFirstPanelButton(HWHAdvWFDSettingsDlg* b) => AdvWfdSettings_ToggleFirstPanel(b);
    internal static void AdvWfdSettings_OnSecondPanelButton(HWHAdvWFDSettingsDlg* b) => AdvWfdSettings_ToggleSecondPanel(b);

    // ---- HWHConfigurePageDlg: the password edit 1567 and its mask button 1569 ----

    internal static AFX_MSGMAP* ConfigurePage_GetThisMessageMap() => s_HwhConfigurePageMessageMap != null ? s_HwhConfigurePageMessageMap : s_HwhConfigurePageMessageMap = MapWithCtlColor(&CusBaseDlgGetThisMessageMap, (void*)(delegate*<HWHConfigurePageDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&ConfigurePage_OnCtlColor,
        Afx.Command(1569, (void*)(delegate*<HWHConfigurePageDlg*, void>)&ConfigurePage_ToggleHidePassword),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HWHConfigurePageDlg*, uint, void>)&ConfigurePage_OnTimer));

    /// <summary>The 5-second refresh: the status controls.</summary>
    internal static void ConfigurePage_RefreshStatus(HWHConfigurePageDlg* b) => ConfigurePage_ShowStatusControls(b, true);

    // ---- HWHConnSettsPageDlg: the peer list 1570 (item data: a PeerInfoData each) ----

    internal static AFX_MSGMAP* ConnSettsPage_GetThisMessageMap() => s_ConnSettsPageMessageMap != null ? s_ConnSettsPageMessageMap : s_ConnSettsPageMessageMap = MapWithCtlColor(&CusBaseDlgGetThisMessageMap, (void*)(delegate*<HWHConnSettsPageDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&ConnSettsPage_OnCtlColor,
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<HWHConnSettsPageDlg*, void>)&ConnSettsPage_OnDestroy));

    /// <summary>Initialize: the status lock and the peers of the frame's adapter. (The colours of the
    /// brushes at +540/+544 are not in the sources; without them the controls keep the default.)</summary>
    internal static void ConnSettsPage_InitPeers(HWHConnSettsPageDlg* b)
    {
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)b + 1088));
        ConnSettsPage_FillPeerList(b);
    }

    /// <summary>The peer list again from the Wi-Fi Direct service of the frame's adapter (+536).</summary>
    internal static void ConnSettsPage_FillPeerList(HWHConnSettsPageDlg* b) => FillPeerListBox((CWnd*)b);

    /// <summary>The reset: the peers go.</summary>

    private static void FillPeerListBox(CWnd* page)
    {
        int list = *(int*)((byte*)WndGetDlgItem(page, 1570) + 32);
        int frame = *(int*)((byte*)page + 536);
        byte* peers = (byte*)PeerServiceWFDGetResultList(frame == 0 ? 0u : (uint)*(int*)(frame + 2304));
        ConnSettsPage_ClearPeerList((HWHConnSettsPageDlg*)page);   // the device list page has the same list and scroll bar
        for (int i = 0; i < *(int*)peers; i++)
        {
            PeerInfoData* data = (PeerInfoData*)@new((uint)sizeof(PeerInfoData));
            for (int off = 4; off <= 12; off += 4) CStringConstruct((ATL.CStringT*)((byte*)data + off));
            SetCStr((byte*)data + 4, new string((char*)(peers + 4 + i * 72)));
            int index = SendMessageW(list, 0x0180, 0u, peers + 4 + i * 72);
            SendMessageW(list, 0x019A, (uint)index, data);
        }
        WndEnableWindow(WndGetDlgItem(page, 1417), SendMessageW(list, 0x018B, 0u, 0) > 0 ? 1 : 0);
        delete(peers);
    }

    // ---- HWHDevListPageDlg: the device list 1570, refreshed by timer 1 ----

    internal static AFX_MSGMAP* DevListPage_GetThisMessageMap() => s_DevListPageMessageMap != null ? s_DevListPageMessageMap : s_DevListPageMessageMap = Afx.Map(&CusBaseDlgGetThisMessageMap,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HWHDevListPageDlg*, uint, void>)&DevListPage_OnTimer));

    /// <summary>Initialize: the status lock, the list, and the 5-second refresh timer.</summary>
    internal static void DevListPage_InitList(HWHDevListPageDlg* b)
    {
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)b + 896));
        DevListPage_RefreshList(b);
        SetTimer(*(int*)((byte*)b + 32), 1u, 5000u, 0);
    }

    /// <summary>The refresh, while no peer query is under way: the list again from the service.</summary>
    internal static void DevListPage_RefreshList(HWHDevListPageDlg* b)
    {
        if (DevListPage_IsPeerInfoIdle(b) != 0) FillPeerListBox((CWnd*)b);
    }


    // ---- atexit destructors of Module1.WifiDirectPages.cs's statics: those objects are not in the sources ----
    internal static void DestroyAdvWfdSettingsStatics() { }
    internal static void DestroyConfigurePageStatics() { }
    internal static void DestroyConnSettsPageStatics() { }
    internal static void DestroyDevListPageStatics() { }

    // ---- CBCMBitmapButton: the text offset at +172 ----
    internal static void BcmBitmapButtonSetTextOffset(CBCMBitmapButton* b, int nOffset) => *(int*)((byte*)b + 172) = nOffset;

    // ---- The P2P dialogs (CBaseDlg). No code in the sources opens them: each has its constructor
    // (NewP2P*) and is created as a modeless dialog by its caller. ----

    /// <summary>A dialog class: its map, OnInitDialog, DoDataExchange and OnOK (any may be null); the
    /// hotspot and bandwidth dialogs register through it too.</summary>
    internal static Vtbl P2PClass(void* getMap, void* onInitDialog, void* doDataExchange, void* onOK)
    {
        return new Vtbl
        {
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)getMap,
            OnInitDialog = (delegate*<void*, int>)onInitDialog,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)doDataExchange,
            OnOK = (delegate*<void*, void>)onOK,
        }.Register();
    }

    // P2PConfDlg: the group's name (CString +152), address check 1240 (+620), security 1262 (+624),
    // modes +1240/+1244, the address (+1104), anchors (ControlInfoArray +1264), initialised (+1324).
    internal const int IDC_CONF_FIRST_MODE = 1248, IDC_CONF_SECOND_MODE = 1250;

    internal static P2PConfDlg* NewP2PConfDlg()
    {
        byte* d = NewWnd(sizeof(P2PConfDlg), s_p2pConf ??= P2PClass((void*)(delegate*<P2PConfDlg*, AFX_MSGMAP*>)&P2PConfDlg_GetMessageMap,
            (void*)(delegate*<P2PConfDlg*, int>)&P2PConfDlg_OnInitDialog, (void*)(delegate*<P2PConfDlg*, CDataExchange*, void>)&P2PConfDlg_DoDataExchange,
            (void*)(delegate*<P2PConfDlg*, void>)&P2PConfDlg_OnOK));
        CStringConstruct((ATL.CStringT*)(d + 152));
        return (P2PConfDlg*)d;
    }

    internal static int P2PConfDlg_OnInitDialog(P2PConfDlg* d)
    {
        BaseDlgOnInitDialog((CBaseDlg*)d);
        CommonControls.IpAddress(Afx.DlgItem(*(int*)((byte*)d + 32), 1269));
        P2PConfDlg_InitLayout(d);
        *(int*)((byte*)d + 1324) = 1;
        P2PConfDlg_OnSecurityCheckClicked(d);
        return 1;
    }

    /// <summary>OK: the dialog's data, then the address rules; the dialog stays open on an error.</summary>
    internal static void P2PConfDlg_OnOK(P2PConfDlg* d)
    {
        UpdateData((CWnd*)d, 1);
        if (P2PConfDlg_ValidateIpAddress(d, 1) == 0) return;
        EndDialog(*(int*)((byte*)d + 32), 1);
    }

    internal static void P2PConfDlg_ApplyFirstMode(P2PConfDlg* d) => *(int*)((byte*)d + 1240) = CWnd_IsDlgButtonChecked((CWnd*)d, IDC_CONF_FIRST_MODE) != 0 ? 1 : 0;
    internal static void P2PConfDlg_ApplySecondMode(P2PConfDlg* d) => *(int*)((byte*)d + 1244) = CWnd_IsDlgButtonChecked((CWnd*)d, IDC_CONF_SECOND_MODE) != 0 ? 1 : 0;

    /// <summary>The key controls show while security is on (+624).</summary>
    internal static void P2PConfDlg_UpdateControls(P2PConfDlg* d)
    {
        P2PConfDlg_ShowKeyControls(d, *(int*)((byte*)d + 624));
        P2PConfDlg_UpdateKeyControls(d);
    }

    /// <summary>The automatic-key check 1244 is usable only while security is on.</summary>
    internal static void P2PConfDlg_UpdateSecurityState(P2PConfDlg* d) => WndEnableWindow(WndGetDlgItem((CWnd*)d, 1244), *(int*)((byte*)d + 624));

    /// <summary>Moves the anchored controls with the window; windows here keep their size, so
    /// nothing moves.</summary>
    internal static void P2PConfDlg_UpdateLayout(P2PConfDlg* d) { }

    internal static void P2PConfDlg_ResetAnchors(P2PConfDlg* d) => ControlInfoArray_RemoveAll((ControlInfoArray*)((byte*)d + 1264));

    /// <summary>An anchor: the control's id, its horizontal and vertical anchoring, and its rectangle.</summary>
    internal static void P2PConfDlg_AddAnchor(P2PConfDlg* d, uint id, int anchorX, int anchorY)
    {
        P2PConfDlg.ControlInfo info;
        ControlInfo_Construct(&info);
        *(int*)&info = (int)id;
        *((int*)&info + 1) = anchorX;
        *((int*)&info + 2) = anchorY;
        GetWindowRect(Afx.DlgItem(*(int*)((byte*)d + 32), (int)id), (tagRECT*)((int*)&info + 3));
        ControlInfoArray_Add((ControlInfoArray*)((byte*)d + 1264), &info);
    }

    internal static void P2PConfDlg_ShowError(P2PConfDlg* d, uint nIDPrompt) => AfxMessageBox(nIDPrompt, 0x10);

    private static AFX_MSGMAP* s_p2pConfMap, s_p2pConnectMap, s_p2pDiscoverMap, s_p2pIcsMap, s_p2pAcceptMap, s_p2pOpenWpsMap, s_pinDisplayMap, s_pinKeypadMap;
    internal static AFX_MSGMAP* P2PConfDlg_GetThisMessageMap() => s_p2pConfMap != null ? s_p2pConfMap : s_p2pConfMap = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.Command(1244, (void*)(delegate*<P2PConfDlg*, void>)&P2PConfDlg_OnAutoKeyClicked),
        Afx.Command(1262, (void*)(delegate*<P2PConfDlg*, void>)&P2PConfDlg_OnSecurityCheckClicked),
        Afx.Command(IDC_CONF_FIRST_MODE, (void*)(delegate*<P2PConfDlg*, void>)&P2PConfDlg_OnSelectFirstMode),
        Afx.Command(IDC_CONF_SECOND_MODE, (void*)(delegate*<P2PConfDlg*, void>)&P2PConfDlg_OnSelectSecondMode),
        Afx.Command(1256, (void*)(delegate*<P2PConfDlg*, void>)&P2PConfDlg_OnFocusFirstEdit, 0x0100),
        Afx.Command(1259, (void*)(delegate*<P2PConfDlg*, void>)&P2PConfDlg_OnFocusSecondEdit, 0x0100),
        Afx.Command(1246, (void*)(delegate*<P2PConfDlg*, void>)&P2PConfDlg_OnFocusKeyEdit, 0x0100));

    // P2PConnectDlg: the networks (AvailNetArray +696) in list 1242 (CNetDisplayList +384), the
    // refresh timer id (+916), the scan state (+932), the text value (+960).
    internal static P2PConnectDlg* NewP2PConnectDlg(AvailNetArray* networks)
    {
        byte* d = NewWnd(sizeof(P2PConnectDlg), s_p2pConnect ??= P2PClass((void*)(delegate*<P2PConnectDlg*, AFX_MSGMAP*>)&P2PConnectDlg_GetMessageMap,
            (void*)(delegate*<P2PConnectDlg*, int>)&P2PConnectDlg_OnInitDialog, (void*)(delegate*<P2PConnectDlg*, CDataExchange*, void>)&P2PConnectDlg_DoDataExchange,
            null));
        for (int i = 0; i < AvailNetArray_GetSize(networks); i++) AvailNetArray_Add((AvailNetArray*)(d + 696), AvailNetArray_GetAt(networks, i));
        return (P2PConnectDlg*)d;
    }

    /// <summary>The list: invalid and repeated networks go, the rest are listed by name.</summary>
    internal static int P2PConnectDlg_OnInitDialog(P2PConnectDlg* d)
    {
        BaseDlgOnInitDialog((CBaseDlg*)d);
        AvailNetArray* nets = (AvailNetArray*)((byte*)d + 696);
        P2PConnectDlg_RemoveInvalidNetworks(d, nets);
        P2PConnectDlg_RemoveDuplicateNetworks(d, nets);
        int list = *(int*)((byte*)d + 416);
        CommonControls.ListView(list);
        for (int i = 0; i < AvailNetArray_GetSize(nets); i++) InsertListItem(list, i, CWlNet_GetName((CWlNet*)AvailNetArray_ElementAt(nets, i)), 0);
        *(int*)((byte*)d + 932) = (int)P2PConnectDlg_SetScanState(d, P2PConnectDlg.SCAN_STATE.SCAN_IDLE);
        return 1;
    }

    /// <summary>Connect (button 1241 or a double click): only with a network chosen.</summary>
    internal static void P2PConnectDlg_Connect(P2PConnectDlg* d)
    {
        if (SendMessageW(*(int*)((byte*)d + 416), 0x100C, uint.MaxValue, 2) == -1) return;
        P2PConnectDlg_BeginConnect(d);
    }

    /// <summary>The new scan state, which the caller keeps at +932.</summary>
    internal static P2PConnectDlg.SCAN_STATE P2PConnectDlg_SetScanState(P2PConnectDlg* d, P2PConnectDlg.SCAN_STATE state) => state;

    /// <summary>The network list's own message: not handled beyond the list control's.</summary>
    internal static int CNetDisplayList_HandleMessage(CNetDisplayList* list, uint wParam, int lParam) => 0;

    /// <summary>A network is usable when it has a name.</summary>
    internal static int CAvailNet_IsValid(CAvailNet* net) => CStr((byte*)net + 8).Length != 0 ? 1 : 0;

    /// <summary>A network's 100 bytes, its name (CString +8) copied as a string.</summary>
    internal static CAvailNet* CAvailNet_Assign(CAvailNet* target, CAvailNet* src)
    {
        if (target == src) return target;
        int name = *(int*)((byte*)target + 8);
        memcpy(target, src, 100);
        *(int*)((byte*)target + 8) = name;
        if (name == 0) CStringConstruct((ATL.CStringT*)((byte*)target + 8));
        CStringAssign((ATL.CStringT*)((byte*)target + 8), (ATL.CStringT*)((byte*)src + 8));
        return target;
    }

    internal static char* TextValue_Get(TextValue* v) => (char*)*(int*)((byte*)v + 4);

    internal static AFX_MSGMAP* P2PConnectDlg_GetThisMessageMap() => s_p2pConnectMap != null ? s_p2pConnectMap : s_p2pConnectMap = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.Command(1241, (void*)(delegate*<P2PConnectDlg*, void>)&P2PConnectDlg_Connect),
        Afx.Notify(0xFFFFFFFD, 1242, (void*)(delegate*<P2PConnectDlg*, tagNMHDR*, int*, void>)&P2PConnectDlg_OnListDblClick));

    // P2PDiscoverResultDlg: the service (+152), its results (+160), refresh (+164), timer id (+172),
    // the list 1023 (+180) and the peer's details 1049..1051.
    internal static P2PDiscoverResultDlg* NewP2PDiscoverResultDlg(uint service, int refresh)
    {
        byte* d = NewWnd(sizeof(P2PDiscoverResultDlg), s_p2pDiscover ??= P2PClass((void*)(delegate*<P2PDiscoverResultDlg*, AFX_MSGMAP*>)&P2PDiscoverResultDlg_GetMessageMap,
            (void*)(delegate*<P2PDiscoverResultDlg*, int>)&P2PDiscoverResultDlg_OnInitDialog, (void*)(delegate*<P2PDiscoverResultDlg*, CDataExchange*, void>)&P2PDiscoverResultDlg_DoDataExchange, null));
        *(int*)(d + 152) = (int)service;
        *(int*)(d + 164) = refresh;
        return (P2PDiscoverResultDlg*)d;
    }

    internal static void P2PDiscoverResultDlg_InitList(P2PDiscoverResultDlg* d) => CommonControls.ListView(*(int*)((byte*)d + 212));

    /// <summary>One row a peer, named, its record as the row's data.</summary>
    internal static void P2PDiscoverResultDlg_FillList(P2PDiscoverResultDlg* d, _PEERNET_WFD_DISCOVER_INFO_LIST* results)
    {
        int list = *(int*)((byte*)d + 212);
        SendMessageW(list, 0x1009, 0u, 0);
        for (int i = 0; results != null && i < *(int*)results; i++)
        {
            byte* peer = (byte*)results + 4 + i * 72;
            InsertListItem(list, i, (char*)peer, (int)peer);
        }
    }

    /// <summary>LVM_INSERTITEMW with an LVITEM (mask +0, item +4, text +20, lParam +32) of text and data.</summary>
    private static void InsertListItem(int list, int index, char* text, int data)
    {
        int* item = (int*)LowHeap.Alloc(52);
        item[0] = 1 | 4;
        item[1] = index;
        item[5] = (int)text;
        item[8] = data;
        SendMessageW(list, 0x104D, 0u, item);
        LowHeap.Free(item);
    }

    internal static _PEERNET_WFD_PEER_INFO* CListCtrl_GetItemPeerInfo(CListCtrl* list, int nItem)
    {
        int* item = (int*)LowHeap.Alloc(52);
        item[0] = 4;
        item[1] = nItem;
        _PEERNET_WFD_PEER_INFO* peer = SendMessageW(*(int*)((byte*)list + 32), 0x104B, 0u, item) != 0 ? (_PEERNET_WFD_PEER_INFO*)item[8] : null;
        LowHeap.Free(item);
        return peer;
    }

    /// <summary>The peer's name (1049) and MAC address (1050), or empty fields.</summary>
    internal static void P2PDiscoverResultDlg_ShowPeerInfo(P2PDiscoverResultDlg* d, _PEERNET_WFD_PEER_INFO* peer)
    {
        byte* p = (byte*)peer;
        Win32.W(*(int*)((byte*)d + 328)).Text = p == null ? "" : new string((char*)p);
        Win32.W(*(int*)((byte*)d + 444)).Text = p == null ? "" : $"{p[66]:X2}:{p[67]:X2}:{p[68]:X2}:{p[69]:X2}:{p[70]:X2}:{p[71]:X2}";
    }

    /// <summary>Timer 1: the results again from the service.</summary>
    internal static void P2PDiscoverResultDlg_OnTimer(P2PDiscoverResultDlg* d, uint nIDEvent)
    {
        if (nIDEvent == 1u)
        {
            delete(*(int*)((byte*)d + 160));
            *(int*)((byte*)d + 160) = (int)PeerServiceWFDGetResultList((uint)*(int*)((byte*)d + 152));
            P2PDiscoverResultDlg_FillList(d, (_PEERNET_WFD_DISCOVER_INFO_LIST*)*(int*)((byte*)d + 160));
        }
        WndDefault((CWnd*)d);
    }

    /// <summary>The list stand-in reports a chosen row as a command: the row change follows.</summary>
    private static void P2PDiscoverResultDlg_OnListSelect(P2PDiscoverResultDlg* d)
    {
        int result;
        P2PDiscoverResultDlg_OnItemChanged(d, null, &result);
    }

    internal static AFX_MSGMAP* P2PDiscoverResultDlg_GetThisMessageMap() => s_p2pDiscoverMap != null ? s_p2pDiscoverMap : s_p2pDiscoverMap = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.Notify(0xFFFFFF9B, 1023, (void*)(delegate*<P2PDiscoverResultDlg*, tagNMHDR*, int*, void>)&P2PDiscoverResultDlg_OnItemChanged),
        Afx.Command(1023, (void*)(delegate*<P2PDiscoverResultDlg*, void>)&P2PDiscoverResultDlg_OnListSelect, 1),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<P2PDiscoverResultDlg*, uint, void>)&P2PDiscoverResultDlg_OnTimer));

    // P2PICSPrefDlg: the preferred connection (CString +152), "none" check 1284 (+156), the
    // connections in preference order, list 1285 (+272).
    internal static P2PICSPrefDlg* NewP2PICSPrefDlg()
    {
        byte* d = NewWnd(sizeof(P2PICSPrefDlg), s_p2pIcsPref ??= P2PClass((void*)(delegate*<P2PICSPrefDlg*, AFX_MSGMAP*>)&P2PICSPrefDlg_GetMessageMap,
            (void*)(delegate*<P2PICSPrefDlg*, int>)&P2PICSPrefDlg_OnInitDialog, (void*)(delegate*<P2PICSPrefDlg*, CDataExchange*, void>)&P2PICSPrefDlg_DoDataExchange, null));
        CStringConstruct((ATL.CStringT*)(d + 152));
        return (P2PICSPrefDlg*)d;
    }

    /// <summary>The connections that can be shared: the service's Wi-Fi, Ethernet and WWAN adapters.</summary>
    internal static void P2PICSPrefDlg_FillList(P2PICSPrefDlg* d)
    {
        int list = *(int*)((byte*)d + 304), name = 0;
        foreach (WLRemoting.IAdapterObject a in WLRemoting.ServerApp.Current.GetAdapters())
        {
            if (a.Kind > WLRemoting.AdapterKind.WWan) continue;
            SetCStr(&name, a.Name);
            SendMessageW(list, 0x0180, 0u, name);
        }
        CStringDestruct((ATL.CStringT*)&name);
        if (SendMessageW(list, 0x018B, 0u, 0) > 0) SendMessageW(list, 0x0186, 0u, 0);
    }

    /// <summary>Swaps the chosen connection with the one above (up) or below, keeping it chosen.</summary>
    internal static void P2PICSPrefDlg_MoveSelection(P2PICSPrefDlg* d, int up)
    {
        int list = *(int*)((byte*)d + 304);
        int sel = SendMessageW(list, 0x0188, 0u, 0), to = up != 0 ? sel - 1 : sel + 1;
        if (sel < 0 || to < 0 || to >= SendMessageW(list, 0x018B, 0u, 0)) return;
        char* text = (char*)LowHeap.Alloc((uint)(SendMessageW(list, 0x018A, (uint)sel, 0) + 1) * 2);
        SendMessageW(list, 0x0189, (uint)sel, text);
        CListBox_DeleteString((CListBox*)((byte*)d + 272), (uint)sel);
        CListBox_InsertString((CListBox*)((byte*)d + 272), to, text);
        CListBox_SetCurSel((CListBox*)((byte*)d + 272), to);
        LowHeap.Free(text);
        P2PICSPrefDlg_UpdateMoveButtons(d);
    }

    internal static AFX_MSGMAP* P2PICSPrefDlg_GetThisMessageMap() => s_p2pIcsMap != null ? s_p2pIcsMap : s_p2pIcsMap = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.Command(1284, (void*)(delegate*<P2PICSPrefDlg*, void>)&P2PICSPrefDlg_UpdateControls),
        Afx.Command(1285, (void*)(delegate*<P2PICSPrefDlg*, void>)&P2PICSPrefDlg_UpdateMoveButtons, 1),
        Afx.Command(1286, (void*)(delegate*<P2PICSPrefDlg*, void>)&P2PICSPrefDlg_OnMoveUp),
        Afx.Command(1287, (void*)(delegate*<P2PICSPrefDlg*, void>)&P2PICSPrefDlg_OnMoveDown));

    // P2PAcceptRejectDlg: an incoming request, rejected when timer 1 (id +164) runs out.
    internal const uint P2P_ACCEPT_TIMEOUT = 30000;

    internal static P2PAcceptRejectDlg* NewP2PAcceptRejectDlg() => (P2PAcceptRejectDlg*)NewWnd(sizeof(P2PAcceptRejectDlg), s_p2pAcceptReject ??= P2PClass(
        (void*)(delegate*<P2PAcceptRejectDlg*, AFX_MSGMAP*>)&P2PAcceptRejectDlg_GetMessageMap, (void*)(delegate*<P2PAcceptRejectDlg*, int>)&P2PAcceptRejectDlg_OnInitDialog, null, null));

    internal static AFX_MSGMAP* P2PAcceptRejectDlg_GetMessageMap(P2PAcceptRejectDlg* d) => s_p2pAcceptMap != null ? s_p2pAcceptMap : s_p2pAcceptMap = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<P2PAcceptRejectDlg*, uint, void>)&P2PAcceptRejectDlg_OnTimer));

    internal static int P2PAcceptRejectDlg_OnInitDialog(P2PAcceptRejectDlg* d)
    {
        BaseDlgOnInitDialog((CBaseDlg*)d);
        *(int*)((byte*)d + 164) = (int)SetTimer(*(int*)((byte*)d + 32), 1u, P2P_ACCEPT_TIMEOUT, 0);
        return 1;
    }

    /// <summary>No answer in time: the request is rejected (IDCANCEL).</summary>
    internal static void P2PAcceptRejectDlg_OnTimeout(P2PAcceptRejectDlg* d) => EndDialog(*(int*)((byte*)d + 32), 2);

    // P2POpenWPSDlg, PinDisplayDlg and PinKeypadDlg: the PIN in edit 1044 (+156).
    internal static PinDisplayDlg* NewPinDisplayDlg() => (PinDisplayDlg*)NewWnd(sizeof(PinDisplayDlg), s_pinDisplay ??= P2PClass(
        (void*)(delegate*<PinDisplayDlg*, AFX_MSGMAP*>)&PinDisplayDlg_GetMessageMap, (void*)(delegate*<PinDisplayDlg*, int>)&PinDisplayDlg_OnInitDialog, (void*)(delegate*<PinDisplayDlg*, CDataExchange*, void>)&PinDisplayDlg_DoDataExchange, null));

    internal static PinKeypadDlg* NewPinKeypadDlg() => (PinKeypadDlg*)NewWnd(sizeof(PinKeypadDlg), s_pinKeypad ??= P2PClass(
        (void*)(delegate*<PinKeypadDlg*, AFX_MSGMAP*>)&PinKeypadDlg_GetMessageMap, (void*)(delegate*<CBaseDlg*, int>)&BaseDlgOnInitDialog, (void*)(delegate*<PinKeypadDlg*, CDataExchange*, void>)&PinKeypadDlg_DoDataExchange,
        (void*)(delegate*<PinKeypadDlg*, void>)&PinKeypadDlg_OnOK));

    /// <summary>A new WPS PIN in 1044.</summary>
    internal static int PinDisplayDlg_OnInitDialog(PinDisplayDlg* d)
    {
        BaseDlgOnInitDialog((CBaseDlg*)d);
        char* pin = stackalloc char[9];
        if (PeernetPrivateAdapterGenerateWpsPin(null, pin, 9) != 0) Win32.W(*(int*)((byte*)d + 188)).Text = new string(pin);
        return 1;
    }

    /// <summary>OK ends the keypad only with a valid WPS PIN in 1044.</summary>
    internal static void PinKeypadDlg_OnOK(PinKeypadDlg* d)
    {
        fixed (char* pin = Win32.W(*(int*)((byte*)d + 188)).Text)
        {
            if (PeernetPrivateAdapterValidateWpsPin(null, pin) == 0) return;
        }
        EndDialog(*(int*)((byte*)d + 32), 1);
    }

    internal static AFX_MSGMAP* P2POpenWPSDlg_GetThisMessageMap() => s_p2pOpenWpsMap != null ? s_p2pOpenWpsMap : s_p2pOpenWpsMap = Afx.Map(&BaseDlgGetThisMessageMap);
    internal static AFX_MSGMAP* PinDisplayDlg_GetThisMessageMap() => s_pinDisplayMap != null ? s_pinDisplayMap : s_pinDisplayMap = Afx.Map(&BaseDlgGetThisMessageMap);
    internal static AFX_MSGMAP* PinKeypadDlg_GetThisMessageMap() => s_pinKeypadMap != null ? s_pinKeypadMap : s_pinKeypadMap = Afx.Map(&BaseDlgGetThisMessageMap);

    // atexit destructors of Module1.P2PDialogs.cs's statics: those objects are not in the sources.
    internal static void DestroyP2PConfDlgStatics() { }
    internal static void DestroyP2PConnectDlgStatics() { }
    internal static void DestroyP2PDiscoverResultDlgStatics() { }
    internal static void DestroyP2PICSPrefDlgStatics() { }
    internal static void DestroyP2POpenWPSDlgStatics() { }
    internal static void DestroyPinDisplayDlgStatics() { }
    internal static void DestroyPinKeypadDlgStatics() { }
    internal static void DestroyPeerInfoStatics() { }
}
