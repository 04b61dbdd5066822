// The program's own code that Global_Functions.cs, Module1.PopupMenusAndHsmPages.cs and Module1.IsmDialogsAndScrollBar.cs call but do not
// hold: the hotspot manager's (HSM) tray frame, main dialog, pages and advanced dialogs, the ISM
// main dialog and pages, the skinned scroll bar, their constructors, message maps and helpers.
using System;
using System.Runtime.InteropServices;

// The program's own native types, read by byte offset; each size is at least the largest offset touched.
[StructLayout(LayoutKind.Sequential, Size = 2768)] internal struct CVirtualWlHSMTrayFrame { }
[StructLayout(LayoutKind.Sequential, Size = 1880)] internal struct HSMMainDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1584)] internal struct HSMConfigurePageDlg { }
[StructLayout(LayoutKind.Sequential, Size = 520)] internal struct HSMHelpPageDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1268)] internal struct HSMAdvancedPageDlg { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct HSMAdvNetworkModeDlg { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct HSMAdvNetworkStatusDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1420)] internal struct HSMAdvSharedDlg { }
[StructLayout(LayoutKind.Sequential, Size = 872)] internal struct HSMAdvWpsSettingsDlg { }
[StructLayout(LayoutKind.Sequential, Size = 2144)] internal struct HSMAdvFolderSyncDlg { }
[StructLayout(LayoutKind.Sequential, Size = 704)] internal struct HSMAdvClientInfoDlg { internal enum tagPEERINFO_STATUS { PEERINFO_IDLE = 0 } }
[StructLayout(LayoutKind.Sequential, Size = 868)] internal struct HSMDiscoveredDeviceDlg { }
[StructLayout(LayoutKind.Sequential, Size = 656)] internal struct HSMWiFiDirectInviteDlg { }
[StructLayout(LayoutKind.Sequential, Size = 512)] internal struct HSMWpsExchangeDlg { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct ISMAdvancedPageDlg { }
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct ISMConfigurePageDlg { }
[StructLayout(LayoutKind.Sequential, Size = 520)] internal struct ISMHelpPageDlg { }
[StructLayout(LayoutKind.Sequential, Size = 304)] internal struct CScrollBarBase { }
[StructLayout(LayoutKind.Sequential, Size = 304)] internal struct OwnerDrawScrollbar { }
// The owner-drawn popup menu and one item's data (its text, a CString at +0).
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CBCMPopuMenu { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CMenuData { }
// gcroot<IEthAdapterObject> and gcroot<IWWanAdapterObject>: one GCHandle value in 4 bytes.
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct EthAdapterRoot { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct WWanAdapterRoot { }
// The scroll bar's hit area (one int) and its values; the draw states of an element.
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct tagXSB_STAREA { }
internal enum tagXSB_EAREA { eNone, eTLbutton, eBRbutton, eTLchannel, eBRchannel, eThumb }
internal enum tagXSB_EDRAWELEM { eNotDrawn, eDisabled, eNormal, eDown, eHot }

internal unsafe partial class Module1
{
    // The dialog templates and the control ids of the HSM and ISM dialogs are hidden resources:
    // the ids below are this file's, each dialog's controls made on first request (Afx.DlgItem).
    internal const ushort IDD_HSM_MAIN = 300, IDD_HSM_ADVANCED = 301, IDD_HSM_CONFIGURE = 302, IDD_HSM_HELP = 303,
        IDD_HSM_NETMODE = 304, IDD_HSM_NETSTATUS = 305, IDD_HSM_SHARED = 306, IDD_HSM_WPS = 307, IDD_HSM_FOLDERSYNC = 308,
        IDD_HSM_CLIENTINFO = 309, IDD_HSM_ERROR = 310, IDD_HSM_INVITE = 311, IDD_HSM_DISCOVERED = 312, IDD_HSM_WPSEXCHANGE = 313,
        IDD_ISM_MAIN = 320, IDD_ISM_ADVANCED = 321, IDD_ISM_CONFIGURE = 322, IDD_ISM_HELP = 323;
    // Main dialogs (HSM and ISM): tab buttons, minimise, close, help; 1304 the tab control, 1311 apply.
    internal const int IDC_TAB0 = 1361, IDC_TAB1 = 1362, IDC_TAB2 = 1363, IDC_MINIMIZE = 1364, IDC_CLOSE = 1365, IDC_HELP = 1366;
    // The HSM tray menu (resource 200): open the main dialog, open it to configure only, help.
    internal const uint ID_HSM_OPEN = 32771, ID_HSM_CONFIGURE = 32772, ID_HSM_HELP = 32773;

    private static TrayVtbl s_hsmFrame;
    private static Vtbl s_hsmMain, s_hsmAdvanced, s_hsmNetMode, s_hsmNetStatus, s_hsmShared, s_hsmWps,
        s_hsmFolderSync, s_hsmClientInfo, s_hsmError, s_hsmInvite, s_hsmWpsExchange, s_scrollBar,
        s_ismMain, s_ismAdvanced, s_ismConfigure, s_ismHelp;

    /// <summary>A dialog object of the given class: zeroed, its class at +0, its owner at +152.</summary>
    internal static byte* NewDialog(uint size, Vtbl vt, void* owner)
    {
        byte* d = NewWnd((int)size, vt);
        *(int*)(d + 152) = (int)owner;
        return d;
    }

    /// <summary>A page: a hidden child dialog of the given parent.</summary>
    internal static byte* CreatePage(uint size, Vtbl vt, void* owner, ushort id, void* parent)
    {
        byte* d = NewDialog(size, vt, owner);
        DialogCreate((CDialog*)d, id, (CWnd*)parent);
        ShowWindow(Hwnd(d), 0);
        return d;
    }

    // ---- CVirtualWlHSMTrayFrame: state +2764, status +2700 under the lock at +2712, main dialog +2248 ----

    internal static TrayVtbl HsmFrameClass() => s_hsmFrame ??= (TrayVtbl)new TrayVtbl
    {
        GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CVirtualWlHSMTrayFrame*, AFX_MSGMAP*>)&HsmTrayFrameGetMessageMap,
        LoadMenu = (delegate*<CTrayFrame*, void>)(delegate*<CVirtualWlHSMTrayFrame*, void>)&HsmTrayFrameLoadTrayMenu,
        GetIcon = (delegate*<CTrayFrame*, HICON__*>)(delegate*<CVirtualWlBaseTrayFrame*, HICON__*>)&VirtualTrayFrameGetIcon,
        PreparePopupMenu = (delegate*<CTrayFrame*, CMenu*, int>)(delegate*<CVirtualWlHSMTrayFrame*, CMenu*, int>)&HsmTrayFramePreparePopupMenu,
        OnLinkChanged = (delegate*<CTrayFrame*, int, void>)(delegate*<CVirtualWlBaseTrayFrame*, int, void>)&OnPrimaryLinkChanged,
        OnConnectingInfo = (delegate*<CTrayFrame*, PeernetPrivateAdapter*, _PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE*, void>)(delegate*<CVirtualWlHSMTrayFrame*, PeernetPrivateAdapter*, _PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE*, void>)&HsmTrayFrameOnConnectingInfo,
        IconCount = 7,
    }.Register();

    private static AFX_MSGMAP* s_HsmTrayFrameMessageMap;
    internal static AFX_MSGMAP* HsmTrayFrameGetThisMessageMap() => s_HsmTrayFrameMessageMap != null ? s_HsmTrayFrameMessageMap : s_HsmTrayFrameMessageMap = Afx.Map(&VirtualTrayFrameGetThisMessageMap,
        Afx.On(0x0117, AfxSig.v_menu_u_b, (void*)(delegate*<CVirtualWlHSMTrayFrame*, CMenu*, uint, int, void>)&HsmTrayFrameOnInitMenuPopup),
        Afx.On(0x0011, AfxSig.lwl, (void*)(delegate*<CVirtualWlHSMTrayFrame*, uint, int, int>)&aljaMsg),
        Afx.On(0x83EA, AfxSig.vv, (void*)(delegate*<CVirtualWlHSMTrayFrame*, void>)&HsmTrayFrameOnClickTaskBarIcon),
        Afx.Command(ID_HSM_OPEN, (void*)(delegate*<CVirtualWlHSMTrayFrame*, void>)&HsmTrayFrameOpenMainDialog),
        Afx.Command(ID_TRAY_DEFAULT, (void*)(delegate*<CVirtualWlHSMTrayFrame*, void>)&HsmTrayFrameOpenMainDialog),
        Afx.Command(ID_HSM_CONFIGURE, (void*)(delegate*<CVirtualWlHSMTrayFrame*, void>)&OnHsmConfigure),
        Afx.Command(ID_HSM_HELP, (void*)(delegate*<CVirtualWlHSMTrayFrame*, void>)&HsmTrayFrameOnHelp),
        Afx.Command(4421, (void*)(delegate*<CVirtualWlHSMTrayFrame*, void>)&aljiCmd),
        Afx.Command(4507, (void*)(delegate*<CVirtualWlBaseTrayFrame*, void>)&OnVirtualDisconnect));

    private static void aljiCmd(CVirtualWlHSMTrayFrame* b) => HsmTrayFrameOnClose(b);

    private static int aljaMsg(CVirtualWlHSMTrayFrame* b, uint wParam, int lParam) => HsmTrayFrameOnUpdateCommand(b);

    /// <summary>Opens the main dialog, or brings the open one to the front.</summary>
    internal static void HsmTrayFrameOpenMainDlg(CVirtualWlHSMTrayFrame* b) => OpenHsmMainDialog(b, 0);

    internal static void OnHsmConfigure(CVirtualWlHSMTrayFrame* b) => OpenHsmMainDialog(b, 1);

    private static void OpenHsmMainDialog(CVirtualWlHSMTrayFrame* b, int bConfigureOnly)
    {
        byte* dlg = (byte*)*(int*)((byte*)b + 2248);
        if (dlg == null || IsWindow(Hwnd(dlg)) == 0)
        {
            dlg = NewDialog((uint)sizeof(HSMMainDlg), HsmMainClass(), b);
            Global_Functions.set_configure_only((HSMMainDlg*)dlg, bConfigureOnly);
            *(int*)((byte*)b + 2248) = (int)dlg;
            DialogCreate((CDialog*)dlg, IDD_HSM_MAIN, 0);
        }
        WndShowWindow((CWnd*)dlg, 5);
        SetForegroundWindow(Hwnd(dlg));
    }

    /// <summary>The tray icon clicked: the main dialog opens.</summary>
    internal static void HsmTrayFrameOnIconClick(CVirtualWlHSMTrayFrame* b) => HsmTrayFrameOpenMainDlg(b);

    /// <summary>The connect or disconnect item chosen at +2696 is enabled only when the menu was prepared.</summary>
    internal static void HsmTrayFrameUpdateSessionItems(CVirtualWlHSMTrayFrame* b, CMenu* pPopupMenu, int prepared) => HwhTrayFrameUpdateSessionItems((CVirtualWlHWHTrayFrame*)b, pPopupMenu, prepared);

    /// <summary>Help on a chapter: the help file's name is a hidden string, so none is given.</summary>
    internal static void HsmTrayFrameShowHelp(CVirtualWlHSMTrayFrame* b, uint chapter) => ShowHtmlHelpChapter((int)b, chapter);

    /// <summary>An incoming Wi-Fi Direct connection: the invite dialog asks the user.</summary>
    internal static void HsmTrayFrameOnConnectionRequest(PeernetPrivateAdapter* pAdapter, _PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE* pInfo, int bSilent)
    {
        if (bSilent != 0) return;
        byte* dlg = NewDialog((uint)sizeof(HSMWiFiDirectInviteDlg), s_hsmInvite ??= new Vtbl
        {
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<HSMWiFiDirectInviteDlg*, AFX_MSGMAP*>)&Global_Functions._get_this_message_map,
            OnInitDialog = (delegate*<void*, int>)(delegate*<HSMWiFiDirectInviteDlg*, int>)&InviteOnInitDialog,
        }.Register(), null);
        DialogCreate((CDialog*)dlg, IDD_HSM_INVITE, 0);
    }

    /// <summary>The invite's icon at +652; timer 1 (id at +648) ends the invite unanswered.</summary>
    private static int InviteOnInitDialog(HSMWiFiDirectInviteDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        *(int*)((byte*)b + 652) = LoadIconW(AfxGetInstanceHandle(), 128);
        *(int*)((byte*)b + 648) = (int)SetTimer(Hwnd(b), 1u, 30000u, null);
        return 1;
    }

    /// <summary>The invite timed out: it closes as declined.</summary>
    internal static void HsmInviteDlgOnTimeout(HSMWiFiDirectInviteDlg* b) => PostMessageW(Hwnd(b), 0x0010, 0u, 0);

    // ---- HSMMainDlg ----

    internal static Vtbl HsmMainClass() => s_hsmMain ??= new Vtbl
    {
        GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<HSMMainDlg*, AFX_MSGMAP*>)&Global_Functions._get_this_message_map,
        DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<HSMMainDlg*, CDataExchange*, void>)&Global_Functions.DoDataExchange,
        OnInitDialog = (delegate*<void*, int>)(delegate*<HSMMainDlg*, int>)&HsmMainOnInitDialog,
    }.Register();

    /// <summary>The tab control (DDX), icon, the three tab buttons, the caption buttons, the pages,
    /// then the first tab: 1 (configure) in configure-only mode, where the other two are disabled.</summary>
    internal static int HsmMainOnInitDialog(HSMMainDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        *(int*)((byte*)b + 1832) = LoadIconW(AfxGetInstanceHandle(), 128);
        Global_Functions.CBCMBitmapButton_InitIcon((CWnd*)b, (HICON__*)*(int*)((byte*)b + 1832), 1);
        for (int k = 0; k < 3; k++) BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 1296 + 176 * k), (uint)(IDC_TAB0 + k), (CWnd*)b);
        WndGetDlgItem((CWnd*)b, IDC_MINIMIZE);
        WndGetDlgItem((CWnd*)b, IDC_CLOSE);
        WndEnableWindow(WndGetDlgItem((CWnd*)b, 1311), 0);
        Global_Functions.UpdateShowTabDialog(b);
        SetTimer(Hwnd(b), 1001u, 500u, null);
        int configureOnly = HsmMainDlgIsConfigureOnly(b);
        Global_Functions.OnSelChangedTabDialogs(b, configureOnly != 0 ? 1 : 0, -1);
        if (configureOnly != 0)
        {
            WndEnableWindow(WndGetDlgItem((CWnd*)b, IDC_TAB0), 0);
            WndEnableWindow(WndGetDlgItem((CWnd*)b, IDC_TAB2), 0);
        }
        return 1;
    }

    // ---- HSMAdvancedPageDlg: pages at +156..+176 and +1240..+1260, buttons at +184 + 176k, tab +1264 ----

    internal static Vtbl HsmAdvancedClass() => s_hsmAdvanced ??= new Vtbl
    {
        GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<HSMAdvancedPageDlg*, AFX_MSGMAP*>)&HsmAdvancedPageGetMessageMap,
        DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<HSMAdvancedPageDlg*, CDataExchange*, void>)&HsmAdvancedPageDoDataExchange,
        OnInitDialog = (delegate*<void*, int>)(delegate*<HSMAdvancedPageDlg*, int>)&HsmAdvancedPageOnInitDialog,
    }.Register();

    /// <summary>The advanced page's constructor: no tab is shown yet (+1264 outside 0..5).</summary>
    internal static HSMAdvancedPageDlg* HsmAdvancedPageCtor(HSMAdvancedPageDlg* b, void* owner)
    {
        *(int*)b = HsmAdvancedClass().Id;
        *(int*)((byte*)b + 152) = (int)owner;
        *(int*)((byte*)b + 1264) = -1;
        return b;
    }

    internal const int IDC_ADV_TAB0 = 1370;

    /// <summary>The six pages: network mode, network status, shared settings, WPS settings, folder
    /// sync, client info; each kept in both tables. The network mode and client info pages keep this
    /// page at +152 (in the shared and folder-sync pages +152 is a button).</summary>
    internal static void HsmAdvancedPageCreatePages(HSMAdvancedPageDlg* b)
    {
        byte*[] pages =
        {
            CreatePage((uint)sizeof(HSMAdvNetworkModeDlg), s_hsmNetMode ??= DialogClass<HSMAdvNetworkModeDlg>(&Global_Functions._get_this_message_map, &Global_Functions.DoDataExchange, &NetworkModeOnInitDialog), b, IDD_HSM_NETMODE, b),
            CreatePage((uint)sizeof(HSMAdvNetworkStatusDlg), s_hsmNetStatus ??= DialogClass<HSMAdvNetworkStatusDlg>(&Global_Functions._get_this_message_map, &Global_Functions.DoDataExchange, &NetworkStatusOnInitDialog), null, IDD_HSM_NETSTATUS, b),
            CreatePage((uint)sizeof(HSMAdvSharedDlg), s_hsmShared ??= DialogClass<HSMAdvSharedDlg>(&Global_Functions._get_this_message_map, &Global_Functions.DoDataExchange, &SharedOnInitDialog), null, IDD_HSM_SHARED, b),
            CreatePage((uint)sizeof(HSMAdvWpsSettingsDlg), s_hsmWps ??= DialogClass<HSMAdvWpsSettingsDlg>(&Global_Functions._get_this_message_map, &Global_Functions.DoDataExchange, &WpsSettingsOnInitDialog), null, IDD_HSM_WPS, b),
            CreatePage((uint)sizeof(HSMAdvFolderSyncDlg), s_hsmFolderSync ??= DialogClass<HSMAdvFolderSyncDlg>(&HsmFolderSyncGetMessageMap, &HsmFolderSyncDoDataExchange, &FolderSyncOnInitDialog), null, IDD_HSM_FOLDERSYNC, b),
            CreatePage((uint)sizeof(HSMAdvClientInfoDlg), s_hsmClientInfo ??= DialogClass<HSMAdvClientInfoDlg>(&HsmClientInfoGetMessageMap, &HsmClientInfoDoDataExchange, &ClientInfoOnInitDialog), b, IDD_HSM_CLIENTINFO, b),
        };
        for (int k = 0; k < 6; k++)
        {
            *(int*)((byte*)b + 156 + 4 * k) = (int)pages[k];
            *(int*)((byte*)b + 1240 + 4 * k) = (int)pages[k];
        }
    }

    /// <summary>The six tab buttons.</summary>
    internal static void HsmAdvancedPageCreateTabButtons(HSMAdvancedPageDlg* b)
    {
        for (int k = 0; k < 6; k++) BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 184 + 176 * k), (uint)(IDC_ADV_TAB0 + k), (CWnd*)b);
    }

    /// <summary>OnDestroy: the brush at +180 goes.</summary>
    internal static void HsmAdvancedPageDeleteBrush(HSMAdvancedPageDlg* b)
    {
        DeleteObject(*(int*)((byte*)b + 180));
        WndOnDestroy((CWnd*)b);
    }

    private static AFX_MSGMAP* s_HsmAdvancedPageMessageMap;
    internal static AFX_MSGMAP* HsmAdvancedPageGetThisMessageMap() => s_HsmAdvancedPageMessageMap != null ? s_HsmAdvancedPageMessageMap : s_HsmAdvancedPageMessageMap = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<HSMAdvancedPageDlg*, void>)&HsmAdvancedPageOnDestroy),
        Afx.Command(IDC_ADV_TAB0, (void*)(delegate*<HSMAdvancedPageDlg*, void>)&HsmAdvancedPageOnTab0),
        Afx.Command(IDC_ADV_TAB0 + 1, (void*)(delegate*<HSMAdvancedPageDlg*, void>)&HsmAdvancedPageOnTab1),
        Afx.Command(IDC_ADV_TAB0 + 2, (void*)(delegate*<HSMAdvancedPageDlg*, void>)&HsmAdvancedPageOnTab2),
        Afx.Command(IDC_ADV_TAB0 + 3, (void*)(delegate*<HSMAdvancedPageDlg*, void>)&HsmAdvancedPageOnTab3),
        Afx.Command(IDC_ADV_TAB0 + 4, (void*)(delegate*<HSMAdvancedPageDlg*, void>)&HsmAdvancedPageOnTab4),
        Afx.Command(IDC_ADV_TAB0 + 5, (void*)(delegate*<HSMAdvancedPageDlg*, void>)&HsmAdvancedPageOnTab5));

    internal static Vtbl DialogClass<T>(delegate*<T*, AFX_MSGMAP*> map, delegate*<T*, CDataExchange*, void> ddx, delegate*<T*, int> init) where T : unmanaged =>
        P2PClass(map, init, ddx, null);

    /// <summary>The adapter of a page's virtual Wi-Fi frame, through the owner chain: the page's owner
    /// (+152) is a dialog whose owner (+152) is the frame; null where the chain ends.</summary>
    internal static WLRemoting.IVirtualWlAdapterObject AdapterOfPage(void* page)
    {
        byte* dlg = page == null ? null : (byte*)*(int*)((byte*)page + 152);
        byte* frame = dlg == null ? null : (byte*)*(int*)(dlg + 152);
        return frame == null ? null : VirtualAdapterRootGet((gcroot_IVirtualWlAdapterObject*)(frame + 2304));
    }

    // Network mode: radios 1380 (start) and 1381 (stop), the mode's content 1382.
    internal const int IDC_MODE_START = 1380, IDC_MODE_STOP = 1381, IDC_MODE_CONTENT = 1382;
    private static int NetworkModeOnInitDialog(HSMAdvNetworkModeDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        WndGetDlgItem((CWnd*)b, IDC_MODE_START);
        WndGetDlgItem((CWnd*)b, IDC_MODE_STOP);
        WndGetDlgItem((CWnd*)b, IDC_MODE_CONTENT);
        return 1;
    }

    // Network status: the shared Ethernet and WWAN links (1391, 1392), refreshed on timer 1001.
    internal const int IDC_STATUS_ETH = 1391, IDC_STATUS_WWAN = 1392;
    private static int NetworkStatusOnInitDialog(HSMAdvNetworkStatusDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        Global_Functions.InitViewEthStatus(b);
        SetTimer(Hwnd(b), 1001u, 5000u, null);
        return 1;
    }

    // Shared settings: toggles guest 1331 (+152), inband 1332 (+328), W70 1333 (+504), port 1339, OK 1337.
    internal const int IDC_SHARED_GUEST = 1331, IDC_SHARED_INBAND = 1332, IDC_SHARED_W70 = 1333, IDC_SHARED_OK = 1337, IDC_SHARED_PORT = 1339;
    private static int SharedOnInitDialog(HSMAdvSharedDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 152), IDC_SHARED_GUEST, (CWnd*)b);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 328), IDC_SHARED_INBAND, (CWnd*)b);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 504), IDC_SHARED_W70, (CWnd*)b);
        WndGetDlgItem((CWnd*)b, IDC_SHARED_OK);
        Global_Functions.LoadSharedSettings(b);
        return 1;
    }

    // WPS settings: method radios 1340 (+520) and 1341 (+696); 1329 starts the exchange.
    internal const int IDC_WPS_PIN = 1340, IDC_WPS_APS2WPS = 1341, IDC_WPS_START = 1329;
    private static int WpsSettingsOnInitDialog(HSMAdvWpsSettingsDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 520), IDC_WPS_PIN, (CWnd*)b);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 696), IDC_WPS_APS2WPS, (CWnd*)b);
        Global_Functions.OnBnClickedBtnWps(b);
        return 1;
    }

    /// <summary>The WPS exchange dialog, modeless over the settings page.</summary>
    internal static void OnStartWpsExchange(HSMAdvWpsSettingsDlg* b)
    {
        byte* dlg = NewDialog((uint)sizeof(HSMWpsExchangeDlg), s_hsmWpsExchange ??= DialogClass<HSMWpsExchangeDlg>(&HsmWpsExchangeGetMessageMap, &HsmWpsExchangeDoDataExchange, &WpsExchangeOnInitDialog), b);
        DialogCreate((CDialog*)dlg, IDD_HSM_WPSEXCHANGE, (CWnd*)b);
    }

    private static int WpsExchangeOnInitDialog(HSMWpsExchangeDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        *(int*)((byte*)b + 508) = LoadIconW(AfxGetInstanceHandle(), 128);
        return 1;
    }

    private static AFX_MSGMAP* s_HsmWpsExchangeMessageMap;
    internal static AFX_MSGMAP* HsmWpsExchangeGetThisMessageMap() => s_HsmWpsExchangeMessageMap != null ? s_HsmWpsExchangeMessageMap : s_HsmWpsExchangeMessageMap = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<HSMWpsExchangeDlg*, void>)&HsmWpsExchangeOnDestroy));

    // Folder sync: panels under-zero 1400 (+1568), under-two 1401 (+1744), send-empty 1402 (+1928),
    // the active button 1403 (+1392), the option button 1414 (+152).
    internal const int IDC_SYNC_UNDERZERO = 1400, IDC_SYNC_UNDERTWO = 1401, IDC_SYNC_SENDEMPTY = 1402, IDC_SYNC_ACTIVE = 1403,
        IDC_SYNC_SEND = 1410, IDC_SYNC_RECV = 1411, IDC_SYNC_SENDRECV = 1412, IDC_SYNC_STATUS = 1413, IDC_SYNC_OPTION = 1414, IDC_SYNC_CLOSE = 1415;
    private static int FolderSyncOnInitDialog(HSMAdvFolderSyncDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        int[] ids = { IDC_SYNC_UNDERZERO, IDC_SYNC_UNDERTWO, IDC_SYNC_SENDEMPTY, IDC_SYNC_ACTIVE, IDC_SYNC_OPTION };
        int[] offsets = { 1568, 1744, 1928, 1392, 152 };
        for (int i = 0; i < ids.Length; i++) BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + offsets[i]), (uint)ids[i], (CWnd*)b);
        for (int id = IDC_SYNC_SEND; id <= IDC_SYNC_CLOSE; id++) WndGetDlgItem((CWnd*)b, id);
        Global_Functions.HidePopups(b);
        *(int*)((byte*)b + 2112) = 0;
        return 1;
    }

    /// <summary>The popups close when asked (a nonzero bHide).</summary>
    internal static void HsmFolderSyncHidePopupsIf(HSMAdvFolderSyncDlg* b, int bHide)
    {
        if (bHide != 0) Global_Functions.HidePopups(b);
    }

    private static int FolderSyncSetCursorMsg(HSMAdvFolderSyncDlg* b, uint wParam, int lParam) =>
        Global_Functions.OnSetCursor(b, (CWnd*)Afx.FromHandle((int)wParam), (uint)lParam & 0xFFFF, (uint)lParam >> 16);

    private static AFX_MSGMAP* s_HsmFolderSyncMessageMap;
    internal static AFX_MSGMAP* HsmFolderSyncGetThisMessageMap() => s_HsmFolderSyncMessageMap != null ? s_HsmFolderSyncMessageMap : s_HsmFolderSyncMessageMap = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.On(0x0020, AfxSig.lwl, (void*)(delegate*<HSMAdvFolderSyncDlg*, uint, int, int>)&FolderSyncSetCursorMsg),
        Afx.Command(IDC_SYNC_SEND, (void*)(delegate*<HSMAdvFolderSyncDlg*, void>)&Global_Functions.OnSendEmpty),
        Afx.Command(IDC_SYNC_RECV, (void*)(delegate*<HSMAdvFolderSyncDlg*, void>)&Global_Functions.OnRecvEmpty),
        Afx.Command(IDC_SYNC_SENDRECV, (void*)(delegate*<HSMAdvFolderSyncDlg*, void>)&Global_Functions.OnSendReceive),
        Afx.Command(IDC_SYNC_STATUS, (void*)(delegate*<HSMAdvFolderSyncDlg*, void>)&Global_Functions.StatusUpdataAndSwitchFunc),
        Afx.Command(IDC_SYNC_OPTION, (void*)(delegate*<HSMAdvFolderSyncDlg*, void>)&HsmFolderSyncToggleOption),
        Afx.Command(IDC_SYNC_CLOSE, (void*)(delegate*<HSMAdvFolderSyncDlg*, void>)&HsmFolderSyncOnClose));

    // Client info: list 1389 of the connected clients, its scroll bar 1417, timer 1.
    internal const int IDC_CLIENT_LIST = 1389, IDC_CLIENT_SCROLL = 1417;
    private static int ClientInfoOnInitDialog(HSMAdvClientInfoDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        *(int*)((byte*)b + 164) = CreateSolidBrush(0xE3E3E3);
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)b + 680));
        WndGetDlgItem((CWnd*)b, IDC_CLIENT_LIST);
        CScrollBarBase* sb = ScrollBarCtor((CScrollBarBase*)@new((uint)sizeof(CScrollBarBase)), 1);
        Afx.Attach(sb, Afx.DlgItem(Hwnd(b), IDC_CLIENT_SCROLL));
        HsmClientInfoRefreshList(b);
        SetTimer(Hwnd(b), 1u, 5000u, null);
        return 1;
    }

    /// <summary>Refills list 1389 with one row per connected client (the service gives no names
    /// here), then sets the scroll bar's range to the rows and follows the list's top row.</summary>
    internal static void HsmClientInfoRefreshList(HSMAdvClientInfoDlg* b)
    {
        WLRemoting.IVirtualWlAdapterObject adapter = AdapterOfPage((void*)*(int*)((byte*)b + 152));
        int list = Hwnd(WndGetDlgItem((CWnd*)b, IDC_CLIENT_LIST));
        SendMessageW(list, 0x0184, 0u, 0);
        uint peers = adapter == null ? 0u : adapter.GetPeerConnected();
        char* empty = (char*)@new(2);
        for (uint i = 0; i < peers; i++) SendMessageW(list, 0x0180, 0u, empty);
        delete(empty);
        HsmClientInfoSetStatus(b, HSMAdvClientInfoDlg.tagPEERINFO_STATUS.PEERINFO_IDLE);
        SendMessageW(Hwnd(WndGetDlgItem((CWnd*)b, IDC_CLIENT_SCROLL)), 0x00E6, 0u, (int)Math.Max(peers, 1u) - 1);
        HsmClientInfoSyncScrollBar(b);
    }

    // The client list's menu: its resource id is hidden, 202 is this file's.
    internal const ushort IDR_CLIENT_MENU = 202;

    /// <summary>The client list's context menu: its menu's first popup tracks at the point, its commands going to the page.</summary>
    internal static void HsmClientInfoShowContextMenu(HSMAdvClientInfoDlg* b, CPoint point)
    {
        int menu = LoadMenuW(AfxFindResourceHandle(IDR_CLIENT_MENU, 4), IDR_CLIENT_MENU);
        int popup = GetSubMenu(menu, 0);
        if (popup != 0) TrackPopupMenu(popup, 2, point.x, point.y, 0, Hwnd(b), null);
        DestroyMenu(menu);
    }

    private static int ClientInfoContextMenuMsg(HSMAdvClientInfoDlg* b, uint wParam, int lParam)
    {
        HsmClientInfoOnContextMenu(b, (CWnd*)Afx.FromHandle((int)wParam), new CPoint { x = (short)lParam, y = lParam >> 16 });
        return 0;
    }

    private static AFX_MSGMAP* s_HsmClientInfoMessageMap;
    internal static AFX_MSGMAP* HsmClientInfoGetThisMessageMap() => s_HsmClientInfoMessageMap != null ? s_HsmClientInfoMessageMap : s_HsmClientInfoMessageMap = MapWithCtlColor(&BaseDlgGetThisMessageMap, (void*)(delegate*<HSMAdvClientInfoDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&HsmClientInfoOnCtlColor,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HSMAdvClientInfoDlg*, uint, void>)&HsmClientInfoOnTimer),
        Afx.On(0x007B, AfxSig.lwl, (void*)(delegate*<HSMAdvClientInfoDlg*, uint, int, int>)&ClientInfoContextMenuMsg),
        Afx.Command(IDC_CLIENT_LIST, (void*)(delegate*<HSMAdvClientInfoDlg*, void>)&HsmClientInfoSyncScrollBar, 1));

    // ---- IHSMErrorDlg: owner (the HSM frame) +152, icon +172, timer 1001, the retry flag +364 ----

    /// <summary>The error dialog over the HSM frame: it retries each second (timer 1001) until the
    /// frame's adapter is usable again, or for good while its retry flag is set.</summary>
    internal static IHSMErrorDlg* OpenHsmErrorDialog(CVirtualWlHSMTrayFrame* owner, int bRetryAlways)
    {
        byte* dlg = NewDialog((uint)sizeof(IHSMErrorDlg), s_hsmError ??= DialogClass<IHSMErrorDlg>(&HsmErrorDlgGetMessageMap, &HsmErrorDlgDoDataExchange, &ErrorOnInitDialog), owner);
        SetErrorDlgEnabled((IHSMErrorDlg*)dlg, bRetryAlways);
        DialogCreate((CDialog*)dlg, IDD_HSM_ERROR, 0);
        return (IHSMErrorDlg*)dlg;
    }

    private static int ErrorOnInitDialog(IHSMErrorDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        *(int*)((byte*)b + 172) = LoadIconW(AfxGetInstanceHandle(), 128);
        SetTimer(Hwnd(b), 1001u, 1000u, null);
        return 1;
    }

    /// <summary>A retry: the owner frame reads its adapter's state again.</summary>
    internal static void HsmErrorDlgRetry(IHSMErrorDlg* b)
    {
        CTrayFrame* frame = (CTrayFrame*)*(int*)((byte*)b + 152);
        if (frame != null) TrayFrameRefresh(frame);
    }

    /// <summary>Nonzero once the owner frame's adapter is usable again (present, radio on).</summary>
    internal static int HsmErrorDlgIsAdapterReady(IHSMErrorDlg* b)
    {
        CVirtualWlBaseTrayFrame* frame = (CVirtualWlBaseTrayFrame*)*(int*)((byte*)b + 152);
        return frame != null && VirtualTrayFrameCanConnect(frame) != 0 ? 1 : 0;
    }

    private static AFX_MSGMAP* s_HsmErrorDlgMessageMap;
    internal static AFX_MSGMAP* HsmErrorDlgGetThisMessageMap() => s_HsmErrorDlgMessageMap != null ? s_HsmErrorDlgMessageMap : s_HsmErrorDlgMessageMap = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<IHSMErrorDlg*, void>)&HsmErrorDlgOnDestroy),
        Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<IHSMErrorDlg*, uint, CPoint, void>)&HsmErrorDlgOnLButtonDown),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<IHSMErrorDlg*, uint, void>)&HsmErrorDlgOnTimer),
        Afx.Command(1, (void*)(delegate*<IHSMErrorDlg*, void>)&HsmErrorDlgOnCancel),
        Afx.Command(2, (void*)(delegate*<IHSMErrorDlg*, void>)&HsmErrorDlgOnCancel));

    // ---- CScrollBarBase: +120 enabled, +124/+128 focus, +132 vertical, +136 position, +140 drag
    // position, +144 page, +148 min, +152 max, +156 auto-disabled, +160 last position, +164 dragging,
    // +168/+176 hot element, +172 key scroll sent, +180 pressed element, +192 client, +208 thumb,
    // +224/+240 arrows, +256/+272 channel parts, +288 pixels per unit, +296 channel length, +300
    // minimum thumb length ----

    internal static Vtbl ScrollBarClass() => s_scrollBar ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CScrollBarBase*, AFX_MSGMAP*>)&ScrollBarBaseGetMessageMap }.Register();

    internal static CScrollBarBase* ScrollBarCtor(CScrollBarBase* b, int bVertical)
    {
        *(int*)b = ScrollBarClass().Id;
        *(int*)((byte*)b + 120) = 1;
        *(int*)((byte*)b + 132) = bVertical;
        *(int*)((byte*)b + 300) = 8;
        return b;
    }

    /// <summary>A scroll code to the parent: WM_VSCROLL for a vertical bar, else WM_HSCROLL.</summary>
    internal static void ScrollBarSendScroll(CScrollBarBase* b, uint code, uint pos)
    {
        int hwnd = Hwnd(b);
        SendMessageW(GetParent(hwnd), *(int*)((byte*)b + 132) != 0 ? 0x0115u : 0x0114u, (pos << 16) | (code & 0xFFFF), hwnd);
    }

    /// <summary>Lays out the arrows, the channel parts and the thumb along the bar.</summary>
    internal static void ScrollBarRecalcLayout(CScrollBarBase* b)
    {
        tagRECT* client = (tagRECT*)((byte*)b + 192);
        GetClientRect(Hwnd(b), client);
        bool vertical = *(int*)((byte*)b + 132) != 0;
        int length = (int)ScrollBarBaseGetChannelLength(b), thickness = vertical ? client->right - client->left : client->bottom - client->top;
        int arrow = Math.Min(thickness, length / 2), channel = length - 2 * arrow;
        int xy = 0, cxy = 0;
        bool thumb = ScrollBarBaseCalcThumb(b, channel, &xy, &cxy) != 0;
        if (!thumb) { xy = channel; cxy = 0; }
        int[] from = { 0, length - arrow, arrow, arrow + xy, arrow + xy + cxy };
        int[] to = { arrow, length, arrow + xy, arrow + xy + cxy, length - arrow };
        int[] slot = { 224, 240, 256, 208, 272 };
        for (int i = 0; i < 5; i++)
        {
            tagRECT* r = (tagRECT*)((byte*)b + slot[i]);
            if (vertical) SetRect(r, client->left, client->top + from[i], client->right, client->top + to[i]);
            else SetRect(r, client->left + from[i], client->top, client->left + to[i], client->bottom);
        }
    }

    private static int algfMsg(CScrollBarBase* b, uint wParam, int lParam) { ScrollBarBaseOnSize(b, wParam, (short)lParam, lParam >> 16); return 0; }
    private static int alggMsg(CScrollBarBase* b, uint wParam, int lParam) { ScrollBarBaseOnSetFocus(b, (CWnd*)Afx.FromHandle((int)wParam)); return 0; }
    private static int alghMsg(CScrollBarBase* b, uint wParam, int lParam) { ScrollBarBaseOnKillFocus(b, (CWnd*)Afx.FromHandle((int)wParam)); return 0; }
    private static int algiMsg(CScrollBarBase* b, uint wParam, int lParam) { ScrollBarBaseOnEnable(b, (int)wParam); return 0; }

    private static AFX_MSGMAP* s_ScrollBarBaseMessageMap;
    internal static AFX_MSGMAP* ScrollBarBaseGetThisMessageMap() => s_ScrollBarBaseMessageMap != null ? s_ScrollBarBaseMessageMap : s_ScrollBarBaseMessageMap = Afx.Map(null,
        Afx.On(0x00E0, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&ScrollBarBaseOnSetPos),
        Afx.On(0x00E1, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&ScrollBarBaseOnGetPos),
        Afx.On(0x00E2, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&ScrollBarBaseOnSetRange),
        Afx.On(0x00E6, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&ScrollBarBaseOnSetRangeRedraw),
        Afx.On(0x00E4, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&ScrollBarBaseOnEnableArrows),
        Afx.On(0x0100, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&ScrollBarBaseOnKeyDown),
        Afx.On(0x0101, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&ScrollBarBaseOnKeyUp),
        Afx.On(0x020A, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&ScrollBarBaseOnMouseWheel),
        Afx.On(0x02A3, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&ScrollBarBaseOnMouseLeave),
        Afx.On(0x0202, AfxSig.v_u_pt, (void*)(delegate*<CScrollBarBase*, uint, CPoint, void>)&ScrollBarBaseOnLButtonUp),
        Afx.On(0x0014, AfxSig.b_dc, (void*)(delegate*<CScrollBarBase*, CDC*, int>)&ScrollBarBaseOnEraseBkgnd),
        Afx.On(0x0005, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&algfMsg),
        Afx.On(0x0007, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&alggMsg),
        Afx.On(0x0008, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&alghMsg),
        Afx.On(0x000A, AfxSig.lwl, (void*)(delegate*<CScrollBarBase*, uint, int, int>)&algiMsg));

    private static AFX_MSGMAP* s_OwnerDrawScrollbarMessageMap;
    /// <summary>OwnerDrawScrollbar adds nothing to its base's map.</summary>
    internal static AFX_MSGMAP* OwnerDrawScrollbarGetThisMessageMap() => s_OwnerDrawScrollbarMessageMap != null ? s_OwnerDrawScrollbarMessageMap : s_OwnerDrawScrollbarMessageMap = Afx.Map(&ScrollBarBaseGetThisMessageMap);

    private static CRuntimeClass* s_scrollBarBaseClass;
    internal static CRuntimeClass* ScrollBarBaseGetThisClass() => s_scrollBarBaseClass != null ? s_scrollBarBaseClass : s_scrollBarBaseClass = (CRuntimeClass*)LowHeap.Alloc(24);

    // ---- ISMMainDlg: owner +152, pages +156/+160/+164, page +212, configure-only +216, apply
    // one-shot +220, tab buttons +1312/+1488/+1664 (objects at +1280 + 176k), icon +1816, tab +1820 ----

    internal static Vtbl IsmMainClass() => s_ismMain ??= DialogClass<ISMMainDlg>(&IsmMainDlgGetMessageMap, &IsmMainDlgDoDataExchange, &IsmMainOnInitDialog);

    internal static ISMMainDlg* IsmMainDlgCtor(ISMMainDlg* b, void* owner)
    {
        *(int*)b = IsmMainClass().Id;
        *(int*)((byte*)b + 152) = (int)owner;
        return b;
    }

    private static int IsmMainOnInitDialog(ISMMainDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        *(int*)((byte*)b + 1816) = LoadIconW(AfxGetInstanceHandle(), 128);
        IsmMainDlgInitTitle(b);
        SetTimer(Hwnd(b), 1001u, 500u, null);
        IsmMainDlgOpenTabPage(b, *(int*)((byte*)b + 216) != 0 ? 1 : 0);
        return 1;
    }

    /// <summary>The title's buttons: the three tab buttons, minimise, close, help; apply 1311 off.</summary>
    internal static void IsmMainDlgInitButtons(ISMMainDlg* b)
    {
        for (int k = 0; k < 3; k++) BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 1280 + 176 * k), (uint)(IDC_TAB0 + k), (CWnd*)b);
        WndGetDlgItem((CWnd*)b, IDC_MINIMIZE);
        WndGetDlgItem((CWnd*)b, IDC_CLOSE);
        WndGetDlgItem((CWnd*)b, IDC_HELP);
        WndEnableWindow(WndGetDlgItem((CWnd*)b, 1311), 0);
    }

    /// <summary>The three pages (advanced, configure, help) and their tabs.</summary>
    internal static void IsmMainDlgCreatePages(ISMMainDlg* b)
    {
        *(int*)((byte*)b + 156) = (int)CreatePage((uint)sizeof(ISMAdvancedPageDlg), s_ismAdvanced ??= DialogClass<ISMAdvancedPageDlg>(&IsmAdvancedPageGetMessageMap, &IsmAdvancedPageDoDataExchange, &IsmPageOnInitDialog), b, IDD_ISM_ADVANCED, b);
        *(int*)((byte*)b + 160) = (int)CreatePage((uint)sizeof(ISMConfigurePageDlg), s_ismConfigure ??= IsmConfigureClass(), b, IDD_ISM_CONFIGURE, b);
        *(int*)((byte*)b + 164) = (int)CreatePage((uint)sizeof(ISMHelpPageDlg), s_ismHelp ??= DialogClass<ISMHelpPageDlg>(&IsmHelpPageGetMessageMap, &IsmHelpPageDoDataExchange, &IsmHelpOnInitDialog), b, IDD_ISM_HELP, b);
        for (int k = 0; k < 3; k++) SendMessageW(*(int*)((byte*)b + 1852), 0x133Eu, (uint)k, 0);
    }

    /// <summary>Shows the page of the current tab (+212), hides the others.</summary>
    internal static void IsmMainDlgShowCurrentPage(ISMMainDlg* b) => ShowPageOfTab((byte*)b, *(int*)((byte*)b + 212));

    /// <summary>The page at +156 + 4 * tab shows, the other two of +156..+164 hide.</summary>
    internal static void ShowPageOfTab(byte* dlg, int tab)
    {
        for (int k = 0; k < 3; k++)
        {
            int page = *(int*)(dlg + 156 + 4 * k);
            if (page != 0) WndShowWindow(page, k == tab ? 5 : 0);
        }
    }

    /// <summary>Help on a chapter for the owner window (an int slot).</summary>
    internal static void ShowHtmlHelpChapter(int owner, uint chapter) => HtmlHelpW((HWND__*)Hwnd((void*)owner), null, 0x000F, chapter);

    private static int alsqMsg(ISMMainDlg* b, uint wParam, int lParam) => (int)IsmMainDlgOnQueryDragIcon(b);

    private static AFX_MSGMAP* s_IsmMainDlgMessageMap;
    internal static AFX_MSGMAP* IsmMainDlgGetThisMessageMap() => s_IsmMainDlgMessageMap != null ? s_IsmMainDlgMessageMap : s_IsmMainDlgMessageMap = MapWithCtlColor(&BaseDlgGetThisMessageMap, (void*)(delegate*<ISMMainDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&IsmMainDlgOnCtlColor,
        Afx.On(0x0037, AfxSig.lwl, (void*)(delegate*<ISMMainDlg*, uint, int, int>)&alsqMsg),
        Afx.Notify(0xFFFFFDDA, 1304, (void*)(delegate*<ISMMainDlg*, tagNMHDR*, int*, void>)&IsmMainDlgOnTabSelChange),
        Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<ISMMainDlg*, uint, CPoint, void>)&IsmMainDlgOnLButtonDown),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<ISMMainDlg*, uint, void>)&IsmMainDlgOnTimer),
        Afx.On(0x0010, AfxSig.vv, (void*)(delegate*<ISMMainDlg*, void>)&IsmMainDlgOnCancel),
        Afx.Command(IDC_TAB0, (void*)(delegate*<ISMMainDlg*, void>)&IsmMainDlgShowFirstTab),
        Afx.Command(IDC_TAB1, (void*)(delegate*<ISMMainDlg*, void>)&IsmMainDlgShowSecondTab),
        Afx.Command(IDC_TAB2, (void*)(delegate*<ISMMainDlg*, void>)&IsmMainDlgShowThirdTab),
        Afx.Command(IDC_MINIMIZE, (void*)(delegate*<ISMMainDlg*, void>)&IsmMainDlgOnMinimize),
        Afx.Command(IDC_CLOSE, (void*)(delegate*<ISMMainDlg*, void>)&IsmMainDlgOnCancel),
        Afx.Command(IDC_HELP, (void*)(delegate*<ISMMainDlg*, void>)&IsmMainDlgOnHelp));

    // ISM pages: each keeps its owner, the main dialog, at +152.
    // The mode buttons 1350 (mode 0) and 1351 (mode 1), the kept mode shown on timer 1001.
    private static int IsmPageOnInitDialog(ISMAdvancedPageDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        WndGetDlgItem((CWnd*)b, IDC_ISM_MODE0);
        WndGetDlgItem((CWnd*)b, IDC_ISM_MODE1);
        IsmAdvancedPageShowMode(b);
        SetTimer(Hwnd(b), 1001u, 1000u, null);
        return 1;
    }

    internal const int IDC_ISM_MODE0 = 1350, IDC_ISM_MODE1 = 1351, IDC_ISM_TOGGLE = 1355, IDC_ISM_HELPLINK = 1356, IDC_ISM_APON = 1357, IDC_ISM_APOFF = 1358;

    private static void SetButtonCheck(void* dlg, int id, bool bChecked) => SendMessageW(Hwnd(WndGetDlgItem((CWnd*)dlg, id)), 0x00F1u, bChecked ? 1u : 0u, 0);

    /// <summary>A choice on an ISM page enables the owner's (+152) apply 1311.</summary>
    private static void EnableIsmApply(void* page)
    {
        IsmMainDlgSetApplyPending((ISMMainDlg*)*(int*)((byte*)page + 152));
        IsmMainDlgEnablePending((ISMMainDlg*)*(int*)((byte*)page + 152));
    }

    /// <summary>The mode chosen (1350: 0, 1351: 1) is kept by the ISM adapter; the choice enables the apply.</summary>
    internal static void IsmAdvancedPageSetMode0(ISMAdvancedPageDlg* b) => AdapterOfPage(b)?.SetSetting(WLRemoting.AdapterSetting.Mode, 0u);
    internal static void IsmAdvancedPageSetMode1(ISMAdvancedPageDlg* b) => AdapterOfPage(b)?.SetSetting(WLRemoting.AdapterSetting.Mode, 1u);
    internal static void IsmAdvancedPageEnableApply(ISMAdvancedPageDlg* b) => EnableIsmApply(b);

    /// <summary>The mode the ISM adapter keeps shows on its button.</summary>
    internal static void IsmAdvancedPageShowMode(ISMAdvancedPageDlg* b)
    {
        WLRemoting.IVirtualWlAdapterObject adapter = AdapterOfPage(b);
        if (adapter == null) return;
        uint mode = adapter.GetSetting(WLRemoting.AdapterSetting.Mode);
        SetButtonCheck(b, IDC_ISM_MODE0, mode == 0);
        SetButtonCheck(b, IDC_ISM_MODE1, mode == 1);
    }

    private static AFX_MSGMAP* s_IsmAdvancedPageMessageMap, s_IsmConfigurePageMessageMap, s_IsmHelpPageMessageMap;
    internal static AFX_MSGMAP* IsmAdvancedPageGetThisMessageMap() => s_IsmAdvancedPageMessageMap != null ? s_IsmAdvancedPageMessageMap : s_IsmAdvancedPageMessageMap = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<ISMAdvancedPageDlg*, uint, void>)&IsmAdvancedPageOnTimer),
        Afx.Command(IDC_ISM_MODE0, (void*)(delegate*<ISMAdvancedPageDlg*, void>)&IsmAdvancedPageOnMode0),
        Afx.Command(IDC_ISM_MODE1, (void*)(delegate*<ISMAdvancedPageDlg*, void>)&IsmAdvancedPageOnMode1));

    private static int IsmConfigureOnInitDialog(ISMConfigurePageDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        *(int*)((byte*)b + 164) = CreateSolidBrush(0xE3E3E3);
        WndGetDlgItem((CWnd*)b, IDC_ISM_TOGGLE);
        IsmConfigurePageLoadToggle(b);
        SetTimer(Hwnd(b), 1001u, 1000u, null);
        return 1;
    }

    /// <summary>The configure page's toggle (byte +168) shows on its button and is kept.</summary>
    internal static void IsmConfigurePageSetToggle(ISMConfigurePageDlg* b, bool bOn)
    {
        SetButtonCheck(b, IDC_ISM_TOGGLE, bOn);
        IsmConfigurePageSaveToggle(b);
    }

    /// <summary>The toggle (+168) is kept by the ISM adapter; the choice enables the owner's apply.</summary>
    internal static void IsmConfigurePageSaveToggle(ISMConfigurePageDlg* b)
    {
        AdapterOfPage(b)?.SetSetting(WLRemoting.AdapterSetting.Toggle, *((byte*)b + 168));
        EnableIsmApply(b);
    }

    /// <summary>The toggle the ISM adapter keeps comes back to +168 and its button.</summary>
    internal static void IsmConfigurePageLoadToggle(ISMConfigurePageDlg* b)
    {
        WLRemoting.IVirtualWlAdapterObject adapter = AdapterOfPage(b);
        if (adapter == null) return;
        *((byte*)b + 168) = (byte)adapter.GetSetting(WLRemoting.AdapterSetting.Toggle);
        SetButtonCheck(b, IDC_ISM_TOGGLE, *((byte*)b + 168) != 0);
    }

    /// <summary>The configure page's OnOK and OnCancel (IsmConfigurePageOnOK, IsmConfigurePageOnCancel: Enter and Esc) keep its toggle instead of ending the page.</summary>
    private static Vtbl IsmConfigureClass()
    {
        Vtbl vt = P2PClass((delegate*<ISMConfigurePageDlg*, AFX_MSGMAP*>)&IsmConfigurePageGetMessageMap, (delegate*<ISMConfigurePageDlg*, int>)&IsmConfigureOnInitDialog, (delegate*<ISMConfigurePageDlg*, CDataExchange*, void>)&IsmConfigurePageDoDataExchange, (delegate*<ISMConfigurePageDlg*, void>)&IsmConfigurePageOnOK);
        vt.OnCancel = (delegate*<void*, void>)(delegate*<ISMConfigurePageDlg*, void>)&IsmConfigurePageOnCancel;
        return vt;
    }

    internal static AFX_MSGMAP* IsmConfigurePageGetThisMessageMap() => s_IsmConfigurePageMessageMap != null ? s_IsmConfigurePageMessageMap : s_IsmConfigurePageMessageMap = MapWithCtlColor(&BaseDlgGetThisMessageMap, (void*)(delegate*<ISMConfigurePageDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&IsmConfigurePageOnCtlColor,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<ISMConfigurePageDlg*, uint, void>)&IsmConfigurePageOnTimer),
        Afx.Command(IDC_ISM_TOGGLE, (void*)(delegate*<ISMConfigurePageDlg*, void>)&IsmConfigurePageOnToggle));

    private static int IsmHelpOnInitDialog(ISMHelpPageDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 164), IDC_ISM_APON, (CWnd*)b);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)b + 340), IDC_ISM_APOFF, (CWnd*)b);
        WndGetDlgItem((CWnd*)b, IDC_ISM_HELPLINK);
        IsmHelpPageShowDetails(b, false);
        return 1;
    }

    internal static AFX_MSGMAP* IsmHelpPageGetThisMessageMap() => s_IsmHelpPageMessageMap != null ? s_IsmHelpPageMessageMap : s_IsmHelpPageMessageMap = MapWithCtlColor(&BaseDlgGetThisMessageMap, (void*)(delegate*<ISMHelpPageDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&IsmHelpPageOnCtlColor,
        Afx.Command(IDC_ISM_APOFF, (void*)(delegate*<ISMHelpPageDlg*, void>)&IsmHelpPageOnShowDetails),
        Afx.Command(IDC_ISM_HELPLINK, (void*)(delegate*<ISMHelpPageDlg*, void>)&IsmHelpPageShowHelp));

    // Destructors of the statics, registered with atexit: the statics they destroy are not in the sources.
    internal static void DestroyHsmErrorDlgStatics() { }
    internal static void DestroyHsmAdvancedPageStatics() { }
    internal static void DestroyHsmClientInfoStatics() { }
    internal static void DestroyHsmFolderSyncStatics() { }
    internal static void DestroyHsmWpsExchangeStatics() { }
    internal static void DestroyScrollBarBaseStatics() { }
    internal static void DestroyHsmTrayFrameStatics() { }
    internal static void DestroyIsmAdvancedPageStatics() { }
    internal static void DestroyIsmConfigurePageStatics() { }
    internal static void DestroyIsmHelpPageStatics() { }
    internal static void DestroyIsmMainDlgStatics() { }
}

/// <summary>The HSM dialogs' own code that Global_Functions.cs calls but does not hold.</summary>
internal unsafe partial class Global_Functions
{
    // ---- HSMMainDlg: pages at +156 (advanced), +160 (configure), +164 (help) ----

    /// <summary>The help button is usable once the dialog is up.</summary>
    internal static void m_pBtnHelp_EnableWindow(HSMMainDlg* b)
    {
        WndEnableWindow(WndGetDlgItem((CWnd*)b, IDC_HELP), 1);
    }

    /// <summary>The three pages, hidden children of the dialog, and the tab control's three tabs.</summary>
    internal static void InitTabDialogs(HSMMainDlg* b)
    {
        byte* adv = (byte*)HsmAdvancedPageCtor((HSMAdvancedPageDlg*)@new((uint)sizeof(HSMAdvancedPageDlg)), b);
        DialogCreate((CDialog*)adv, IDD_HSM_ADVANCED, (CWnd*)b);
        ShowWindow(WindowHandleValue(adv), 0);
        byte* configure = NewDialog((uint)sizeof(HSMConfigurePageDlg), s_configurePage ??= DialogClass<HSMConfigurePageDlg>(&_get_this_message_map, &DoDataExchange, &ConfigurePageOnInitDialog), null);
        *IntAt(configure, ConfigPageOwner) = (int)b;
        DialogCreate((CDialog*)configure, IDD_HSM_CONFIGURE, (CWnd*)b);
        ShowWindow(WindowHandleValue(configure), 0);
        byte* help = CreatePage((uint)sizeof(HSMHelpPageDlg), s_helpPage ??= DialogClass<HSMHelpPageDlg>(&_get_this_message_map, &DoDataExchange, &HelpPageOnInitDialog), b, IDD_HSM_HELP, b);
        *IntAt(b, 156) = (int)adv;
        *IntAt(b, 160) = (int)configure;
        *IntAt(b, MainSubPageHost) = (int)help;
        for (int k = 0; k < 3; k++) SendMessageW(WindowHandleOf(WndAt(b, MainTabControl)), 0x133Eu, (uint)k, 0);
    }

    private static Vtbl s_configurePage, s_helpPage, s_discoveredClass;

    /// <summary>Shows the page of the current tab (+228) and hides the other two.</summary>
    internal static void RenewSaveAndDeleteAndChannelSelection(HSMMainDlg* b) => ShowPageOfTab((byte*)b, *IntAt(b, MainCurTabPage));

    /// <summary>The help page follows the configure page's part: simple-config help for part 5.</summary>
    internal static void SwitchToHelpPage(CWnd* helpPage, int nSubPage)
    {
        if (helpPage != null) RefreshSimpleConfigHelpMessage((HSMHelpPageDlg*)helpPage, nSubPage == 5);
    }

    /// <summary>Help on a chapter through the owner, the HSM tray frame.</summary>
    internal static void SetRefreshTimer(CWnd* owner, uint chapter)
    {
        if (owner != null) HsmTrayFrameShowHelp((CVirtualWlHSMTrayFrame*)owner, chapter);
    }

    /// <summary>Timer 1002: the profile has been saved, apply 1311 is done with.</summary>
    internal static void OnSavedProfile(HSMMainDlg* b)
    {
        KillTimer(WindowHandleOf(b), 1002);
        WndEnableWindow(WndGetDlgItem((CWnd*)b, 1311), 0);
    }

    private static int m_GetMainIconMsg(HSMMainDlg* b, uint wParam, int lParam) => (int)m_GetMainIcon(b);

    private static AFX_MSGMAP* s_main;
    internal static AFX_MSGMAP* GetMainMessageMap() => s_main != null ? s_main : s_main = MapWithCtlColor(&BaseDlgGetThisMessageMap, (void*)(delegate*<HSMMainDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&OnCtlColor,
        Afx.On(0x0037, AfxSig.lwl, (void*)(delegate*<HSMMainDlg*, uint, int, int>)&m_GetMainIconMsg),
        Afx.Notify(0xFFFFFDDA, 1304, (void*)(delegate*<HSMMainDlg*, tagNMHDR*, int*, void>)&OnSelChangingTabDialogs),
        Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<HSMMainDlg*, uint, CPoint, void>)&OnLButtonDown),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HSMMainDlg*, uint, void>)&OnTimer),
        Afx.On(0x0010, AfxSig.vv, (void*)(delegate*<HSMMainDlg*, void>)&OnClose),
        Afx.Command(IDC_TAB0, (void*)(delegate*<HSMMainDlg*, void>)&OnBnClickedButtonConnections),
        Afx.Command(IDC_TAB1, (void*)(delegate*<HSMMainDlg*, void>)&OnBnClickedButtonSetting),
        Afx.Command(IDC_TAB2, (void*)(delegate*<HSMMainDlg*, void>)&OnBnClickedButtonAbout),
        Afx.Command(IDC_MINIMIZE, (void*)(delegate*<HSMMainDlg*, void>)&OnBnClickedMinimize),
        Afx.Command(IDC_CLOSE, (void*)(delegate*<HSMMainDlg*, void>)&OnBnClickedClose),
        Afx.Command(IDC_HELP, (void*)(delegate*<HSMMainDlg*, void>)&HandleRefreshStatus));

    // ---- HSMConfigurePageDlg: owner +164 ----

    private static int ConfigurePageOnInitDialog(HSMConfigurePageDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        OnInitDialog(b);
        WndGetDlgItem((CWnd*)b, 1299);
        return 1;
    }

    /// <summary>The simple configuration finished: the main dialog goes to its result (tab 2).</summary>
    internal static void SwitchtoSimpleConfigResult(HSMConfigurePageDlg* b) => SwitchToSimpleConfig((HSMMainDlg*)*IntAt(b, ConfigPageOwner));

    /// <summary>Timer 1001 (the simple configuration's wait) ran out: it stops.</summary>
    internal static void OnFailed(HSMConfigurePageDlg* b) => KillTimer(WindowHandleOf(b), 1001);

    private static AFX_MSGMAP* s_configure;
    internal static AFX_MSGMAP* GetConfigurePageMessageMap() => s_configure != null ? s_configure : s_configure = MapWithCtlColor(&BaseDlgGetThisMessageMap, (void*)(delegate*<HSMConfigurePageDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&OnCtlColor,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HSMConfigurePageDlg*, uint, void>)&OnTimer),
        Afx.Command(1296, (void*)(delegate*<HSMConfigurePageDlg*, void>)&ToggleRegDomainEditCtrlStatus),
        Afx.Command(1323, (void*)(delegate*<HSMConfigurePageDlg*, void>)&OnSimpleTabHighlight),
        Afx.Command(1325, (void*)(delegate*<HSMConfigurePageDlg*, void>)&OnAdvSettingsTabHightlight),
        Afx.Command(1326, (void*)(delegate*<HSMConfigurePageDlg*, void>)&UpdateOtherGUIWhenSimpleConfigOpen));

    // ---- HSMHelpPageDlg: owner +152, AP-on 1305 (+164), AP-off 1306 (+340), check 1303 ----

    private static int HelpPageOnInitDialog(HSMHelpPageDlg* b)
    {
        DialogOnInitDialog((CDialog*)b);
        BcmBitmapButtonSubclassDlgItem(ButtonAt(b, HelpApOnButton), 1305, (CWnd*)b);
        BcmBitmapButtonSubclassDlgItem(ButtonAt(b, HelpApOffButton), 1306, (CWnd*)b);
        WndGetDlgItem((CWnd*)b, 1303);
        RefreshSimpleConfigHelpMessage(b, false);
        return 1;
    }

    private static AFX_MSGMAP* s_help;
    internal static AFX_MSGMAP* GetHelpPageMessageMap() => s_help != null ? s_help : s_help = MapWithCtlColor(&BaseDlgGetThisMessageMap, (void*)(delegate*<HSMHelpPageDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&OnCtlColor,
        Afx.Command(1306, (void*)(delegate*<HSMHelpPageDlg*, void>)&SelectApOff),
        Afx.Command(1303, (void*)(delegate*<HSMHelpPageDlg*, void>)&CheckButton));

    // ---- Advanced pages ----

    /// <summary>The network mode's content (1382) is usable while the mode is started.</summary>
    internal static void EnableModeContent(HSMAdvNetworkModeDlg* b) => WndEnableWindow(WndGetDlgItem((CWnd*)b, IDC_MODE_CONTENT), 1);
    internal static void DisableModeContent(HSMAdvNetworkModeDlg* b) => WndEnableWindow(WndGetDlgItem((CWnd*)b, IDC_MODE_CONTENT), 0);

    /// <summary>A setting changed: the main dialog's apply (1311) becomes usable.</summary>
    internal static void m_pBtnSettings_EnableWindow(HSMAdvNetworkModeDlg* b)
    {
        byte* adv = (byte*)*IntAt(b, 152);
        CWnd* main = adv == null ? null : (CWnd*)*IntAt(adv, 152);
        if (main != null) WndEnableWindow(WndGetDlgItem(main, 1311), 1);
    }

    private static AFX_MSGMAP* s_netMode, s_netStatus, s_shared, s_wps, s_discovered, s_invite;
    internal static AFX_MSGMAP* GetNetworkModeMessageMap() => s_netMode != null ? s_netMode : s_netMode = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.Command(IDC_MODE_START, (void*)(delegate*<HSMAdvNetworkModeDlg*, void>)&OnRadioModeStart),
        Afx.Command(IDC_MODE_STOP, (void*)(delegate*<HSMAdvNetworkModeDlg*, void>)&OnRadioModeStop));

    /// <summary>The shared links' state: 1391 (Ethernet) and 1392 (WWAN) are enabled while their
    /// adapter's link is up; the status texts are hidden strings.</summary>
    internal static void InitViewEthStatus(HSMAdvNetworkStatusDlg* b)
    {
        int eth = 0, wwan = 0;
        byte* main = (byte*)*(int*)((byte*)*(int*)((byte*)AfxGetModuleState() + 4) + 32);
        int* first = (int*)*(int*)(main + 272), last = (int*)*(int*)(main + 276);
        for (int* p = first; p < last; p++)
        {
            WLRemoting.IAdapterObject adapter = AdapterRootGet((gcroot_IAdapterObject*)(*p + 128));
            if (adapter.Kind == WLRemoting.AdapterKind.Eth) eth |= EthObject((CEthTrayFrame*)*p).IsLinkUp();
            if (adapter.Kind == WLRemoting.AdapterKind.WWan) wwan |= WWanObject((CWWanTrayFrame*)*p).IsLinkUp();
        }
        WndEnableWindow(WndGetDlgItem((CWnd*)b, IDC_STATUS_ETH), eth);
        WndEnableWindow(WndGetDlgItem((CWnd*)b, IDC_STATUS_WWAN), wwan);
    }

    internal static AFX_MSGMAP* GetNetworkStatusMessageMap() => s_netStatus != null ? s_netStatus : s_netStatus = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HSMAdvNetworkStatusDlg*, uint, void>)&OnTimer));

    // The shared flags kept with the port: guest, inband, W70, each its byte and its button.
    private static readonly int[,] s_sharedFlags = { { SharedGuestEnabled, SharedGuestButton }, { SharedInbandEnabled, SharedInbandButton }, { SharedW70Enabled, SharedW70Button } };

    /// <summary>The hotspot's adapter keeps the shared settings: the page's parent is the advanced page.</summary>
    private static WLRemoting.IVirtualWlAdapterObject SharedSettingsAdapter(HSMAdvSharedDlg* b) => AdapterOfPage((void*)Afx.FromHandle(GetParent(WindowHandleValue(b))));

    /// <summary>OK: the port (1339) is read and checked; a refused value leaves the settings as
    /// they were, an accepted one is kept by the hotspot's adapter with the three flags and shown back as stored.</summary>
    internal static void ApplySharedSettings(HSMAdvSharedDlg* b)
    {
        if (UpdateData((CWnd*)b, 1) == 0) return;
        WLRemoting.IVirtualWlAdapterObject adapter = SharedSettingsAdapter(b);
        if (adapter != null)
        {
            adapter.SetSetting(WLRemoting.AdapterSetting.SharedPort, *(uint*)IntAt(b, SharedPortValue));
            for (int k = 0; k < 3; k++) adapter.SetSetting(WLRemoting.AdapterSetting.SharedGuest + k, *ByteAt(b, s_sharedFlags[k, 0]));
        }
        UpdateData((CWnd*)b, 0);
    }

    /// <summary>The page opens with the settings the hotspot's adapter keeps: the port shown, the flags on their buttons.</summary>
    internal static void LoadSharedSettings(HSMAdvSharedDlg* b)
    {
        WLRemoting.IVirtualWlAdapterObject adapter = SharedSettingsAdapter(b);
        if (adapter == null) return;
        *(uint*)IntAt(b, SharedPortValue) = adapter.GetSetting(WLRemoting.AdapterSetting.SharedPort);
        for (int k = 0; k < 3; k++)
        {
            *ByteAt(b, s_sharedFlags[k, 0]) = (byte)adapter.GetSetting(WLRemoting.AdapterSetting.SharedGuest + k);
            BcmBitmapButtonSetPressed(ButtonAt(b, s_sharedFlags[k, 1]), *ByteAt(b, s_sharedFlags[k, 0]) != 0);
        }
        UpdateData((CWnd*)b, 0);
    }

    internal static AFX_MSGMAP* GetSharedMessageMap() => s_shared != null ? s_shared : s_shared = MapWithCtlColor(&BaseDlgGetThisMessageMap, (void*)(delegate*<HSMAdvSharedDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&OnCtlColor,
        Afx.Command(IDC_SHARED_GUEST, (void*)(delegate*<HSMAdvSharedDlg*, void>)&UpdateGuestEnable),
        Afx.Command(IDC_SHARED_INBAND, (void*)(delegate*<HSMAdvSharedDlg*, void>)&UpdateInbanEnable),
        Afx.Command(IDC_SHARED_W70, (void*)(delegate*<HSMAdvSharedDlg*, void>)&UpdateW70Enable),
        Afx.Command(IDC_SHARED_OK, (void*)(delegate*<HSMAdvSharedDlg*, void>)&m_pBtnOK_EnableWindow));

    internal static AFX_MSGMAP* GetWpsSettingsMessageMap() => s_wps != null ? s_wps : s_wps = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.Command(IDC_WPS_PIN, (void*)(delegate*<HSMAdvWpsSettingsDlg*, void>)&OnBnClickedBtnWps),
        Afx.Command(IDC_WPS_APS2WPS, (void*)(delegate*<HSMAdvWpsSettingsDlg*, void>)&OnBnClickedBtnAps2Wps),
        Afx.Command(IDC_WPS_START, (void*)(delegate*<HSMAdvWpsSettingsDlg*, void>)&OnStartWpsExchange));

    // ---- HSMDiscoveredDeviceDlg: title brush +152, owner frame +848, chosen device +856; HSMWiFiDirectInviteDlg ----

    /// <summary>Opens the discovered devices dialog; its window procedure is DoUserMsg.</summary>
    internal static HSMDiscoveredDeviceDlg* OpenDiscoveredDevices(void* owner)
    {
        byte* d = NewDialog((uint)sizeof(HSMDiscoveredDeviceDlg), s_discoveredClass ??= new Vtbl
        {
            GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<HSMDiscoveredDeviceDlg*, AFX_MSGMAP*>)&_get_this_message_map,
            DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<HSMDiscoveredDeviceDlg*, CDataExchange*, void>)&DoDataExchange,
        }.Register(), null);
        *IntAt(d, 848) = (int)owner;
        *IntAt(d, DiscoveredTitleBrush) = CreateSolidBrush(0xE3E3E3);
        if (DialogCreate((CDialog*)d, IDD_HSM_DISCOVERED, 0) == 0) return null;
        int obj = (int)d;
        Win32.W(WindowHandleValue(d)).Proc = Handles.Add((WndProc)((h, m, wp, lp) => DoUserMsg((HSMDiscoveredDeviceDlg*)obj, m, wp, lp)));
        return (HSMDiscoveredDeviceDlg*)d;
    }

    /// <summary>The device at deviceIndex is chosen: the connection is asked of the Wi-Fi Direct library, whose state
    /// changes come back through OnEnumDeviceStateChanged.</summary>
    internal static void CompleteConnect(HSMDiscoveredDeviceDlg* b, int deviceIndex)
    {
        *IntAt(b, 856) = deviceIndex;
        *IntAt(b, DiscoveredTimerCount) = 0;
    }

    /// <summary>The connection is made: the owner frame reads its state again.</summary>
    internal static void UpdateConnectionStatus(HSMDiscoveredDeviceDlg* b)
    {
        CTrayFrame* owner = (CTrayFrame*)*IntAt(b, 848);
        if (owner != null) TrayFrameRefresh(owner);
    }

    internal static AFX_MSGMAP* GetDiscoveredDeviceMessageMap() => s_discovered != null ? s_discovered : s_discovered = MapWithCtlColor(&BaseDlgGetThisMessageMap, (void*)(delegate*<HSMDiscoveredDeviceDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&OnCtlColor,
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<HSMDiscoveredDeviceDlg*, void>)&OnDestroy));

    internal static AFX_MSGMAP* GetWiFiDirectInviteMessageMap() => s_invite != null ? s_invite : s_invite = Afx.Map(&BaseDlgGetThisMessageMap,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HSMWiFiDirectInviteDlg*, uint, void>)&WiFiDirectInviteDlgOnTimer),
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<HSMWiFiDirectInviteDlg*, void>)&OnDestroy));
}
