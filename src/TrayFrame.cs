// The tray frames' own code that the decompiled files call but do not hold: the CTrayFrame base
// (creation, tray icon, popup menu, refresh from the adapter, status windows) and the Wi-Fi,
// Ethernet and WWAN frames' constructors, message maps and icon choice.

/// <summary>The tray frame classes' own virtual functions, beside MFC's.</summary>
internal sealed unsafe class TrayVtbl : Vtbl
{
    /// <summary>
    /// Called unconditionally and first by TrayFrameOnCreate, so every class a frame is given must
    /// fill it. The menu it loads is read through the handle at +124 when the tray popup is built.
    /// </summary>
    internal delegate*<CTrayFrame*, void> LoadMenu;
    /// <summary>
    /// Called unconditionally by TrayFrameUpdateTrayIcon on every refresh. The handle it returns
    /// comes from the icon table that TrayFrameOnCreate fills at +1168.
    /// </summary>
    internal delegate*<CTrayFrame*, HICON__*> GetIcon;
    /// <summary>
    /// Optional. TrayFrameRefresh null-checks it and calls it only when IsLinkUp differs from the
    /// value kept at +2200, after storing the new value there.
    /// </summary>
    internal delegate*<CTrayFrame*, int, void> OnLinkChanged;
    /// <summary>
    /// TrayFrameRefresh calls this without a null check, but only for a frame whose class is
    /// s_wwanFrame, the only class built here that sets it.
    /// </summary>
    internal delegate*<CTrayFrame*, int, void> OnRadioChanged;
    /// <summary>
    /// Optional and null-checked in TrayFrameOnTrayNotify. It runs on the popup before
    /// WM_INITMENUPOPUP is sent and before the menu is tracked. Among the classes built here only
    /// the Bcm class sets it.
    /// </summary>
    internal delegate*<CTrayFrame*, CMenu*, int> PreparePopupMenu;
    internal delegate*<CTrayFrame*, PeernetPrivateAdapter*, _PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE*, void> OnConnectingInfo;
    /// <summary>
    /// The number of icons TrayFrameOnCreate loads, with resource ids 1..IconCount into slots +1168
    /// onward. The virtual Wi-Fi classes set 7, which fills +1168..+1192. The default of 3 matches
    /// WlGetIcon's indices 0..2.
    /// </summary>
    internal int IconCount = 3;
}

internal unsafe partial class Module1
{
    // Frame layout: +120 CMenu, +128 gcroot<IAdapterObject>, +132 CTrayIcon, +1168 icon table,
    // +2200 link state, +2276 connection monitor, +2296 WWAN radio state, +2304 gcroot of the
    // kind's adapter object, +2308 show an icon while the link is down.
    internal const int TrayIconOffset = 132;
    internal const uint WM_TRAYNOTIFY = 0x83E8;   // WM_APP + 1000, the tray icon's callback message
    /// <summary>
    /// Because this is posted and not sent, the refresh runs on the window's own thread in its
    /// message loop, whatever thread raised the adapter's Changed event.
    /// </summary>
    internal const uint WM_TRAYREFRESH = 0x83E9;  // WM_APP + 1001, posted when the adapter changes
    /// <summary>
    /// The base message map routes these ids to its command handlers. ID_TRAY_DEFAULT is also sent
    /// by TrayFrameOnTrayNotify on a double click.
    /// </summary>
    internal const uint ID_TRAY_STATUS = 32771, ID_TRAY_PAGE1 = 32772, ID_TRAY_PAGE2 = 32773, ID_TRAY_MONITOR = 32774, ID_TRAY_RESETVIEW = 32775, ID_TRAY_DEFAULT = 32776;

    /// <summary>
    /// Each class object is built on the first frame of its kind and shared by later ones.
    /// TrayFrameRefresh and TrayFrameOnDestroy compare against these references to tell the kinds
    /// apart.
    /// </summary>
    private static TrayVtbl s_wlFrame, s_ethFrame, s_wwanFrame, s_bcmFrame;

    /// <summary>
    /// The as-cast yields null for a class object that is not a TrayVtbl. Callers dereference the
    /// result directly, so every tray frame must carry a TrayVtbl id in its first int.
    /// </summary>
    internal static TrayVtbl TrayClass(void* frame) => Vtbl.Of(frame) as TrayVtbl;

    private static CRuntimeClass* s_trayFrameClass;
    /// <summary>
    /// The 24 bytes are allocated on the first call and the same pointer is returned afterwards;
    /// nothing here fills them.
    /// </summary>
    internal static CRuntimeClass* TrayFrameGetThisClass() => s_trayFrameClass != null ? s_trayFrameClass : s_trayFrameClass = (CRuntimeClass*)LowHeap.Alloc(24);

    /// <summary>Creates the frame of the adapter's kind, its window and its tray icon.</summary>
    internal static CTrayFrame* CreateTrayFrame(WLRemoting.IAdapterObject adapter, int id)
    {
        // The switch allocates the concrete class, wires the kind-specific adapter root and writes
        // the class id into the first int. The code after the switch then sets what every kind
        // shares.
        CTrayFrame* frame;
        switch (adapter.Kind)
        {
            // The cast to IEthAdapterObject just below throws InvalidCastException if the adapter
            // reports Eth but does not implement that interface. The root at +2304 is constructed
            // before it is assigned.
            case WLRemoting.AdapterKind.Eth:
                frame = (CTrayFrame*)@new((uint)sizeof(CEthTrayFrame));
                EthAdapterGcRootConstruct((gcroot_IEthAdapterObject*)((byte*)frame + 2304));
                EthAdapterGcRootAssign((gcroot_IEthAdapterObject*)((byte*)frame + 2304), (WLRemoting.IEthAdapterObject)adapter);
                *(int*)frame = (s_ethFrame ??= (TrayVtbl)new TrayVtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CEthTrayFrame*, AFX_MSGMAP*>)&EthTrayFrameGetMessageMap, LoadMenu = (delegate*<CTrayFrame*, void>)(delegate*<CEthTrayFrame*, void>)&EthTrayFrameLoadMenu, GetIcon = (delegate*<CTrayFrame*, HICON__*>)(delegate*<CEthTrayFrame*, HICON__*>)&EthTrayFrameGetIcon, OnLinkChanged = (delegate*<CTrayFrame*, int, void>)(delegate*<CEthTrayFrame*, int, void>)&EthTrayFrameOnLinkChanged }.Register()).Id;
                break;
            // The radio state is stored at +2296 at creation. The first TrayFrameRefresh then
            // calls OnRadioChanged only if the radio changes after this point.
            case WLRemoting.AdapterKind.WWan:
                frame = (CTrayFrame*)@new((uint)sizeof(CWWanTrayFrame));
                WWanAdapterGcRootConstruct((gcroot_IWWanAdapterObject*)((byte*)frame + 2304));
                WWanAdapterGcRootAssign((gcroot_IWWanAdapterObject*)((byte*)frame + 2304), (WLRemoting.IWWanAdapterObject)adapter);
                *(int*)frame = (s_wwanFrame ??= (TrayVtbl)new TrayVtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CWWanTrayFrame*, AFX_MSGMAP*>)&WWanTrayFrameGetMessageMap, LoadMenu = (delegate*<CTrayFrame*, void>)(delegate*<CWWanTrayFrame*, void>)&WWanTrayFrameLoadMenu, GetIcon = (delegate*<CTrayFrame*, HICON__*>)(delegate*<CWWanTrayFrame*, HICON__*>)&WWanTrayFrameGetIcon, OnLinkChanged = (delegate*<CTrayFrame*, int, void>)(delegate*<CWWanTrayFrame*, int, void>)&WWanTrayFrameOnLinkChanged, OnRadioChanged = (delegate*<CTrayFrame*, int, void>)(delegate*<CWWanTrayFrame*, int, void>)&WWanTrayFrameOnRadioChanged }.Register()).Id;
                *(int*)((byte*)frame + 2296) = ((WLRemoting.IWWanAdapterObject)adapter).IsRadioEnabled();
                break;
            // The virtual Wi-Fi kinds share CreateVirtualFrame and VirtualTrayFrameGetIcon, and
            // each loads 7 icons. Bcm alone adds PreparePopupMenu, so its tray popup is adjusted
            // before it is shown.
            case WLRemoting.AdapterKind.Bcm:
                frame = CreateVirtualFrame((uint)sizeof(CVirtualWlBCMTrayFrame), (WLRemoting.IVirtualWlAdapterObject)adapter);
                *(int*)frame = (s_bcmFrame ??= (TrayVtbl)new TrayVtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CVirtualWlBCMTrayFrame*, AFX_MSGMAP*>)&BcmTrayFrameGetMessageMap, LoadMenu = (delegate*<CTrayFrame*, void>)(delegate*<CVirtualWlBCMTrayFrame*, void>)&BcmTrayFrameLoadMenu, GetIcon = (delegate*<CTrayFrame*, HICON__*>)(delegate*<CVirtualWlBaseTrayFrame*, HICON__*>)&VirtualTrayFrameGetIcon, PreparePopupMenu = (delegate*<CTrayFrame*, CMenu*, int>)(delegate*<CVirtualWlBCMTrayFrame*, CMenu*, int>)&BcmTrayFramePreparePopupMenu, OnLinkChanged = (delegate*<CTrayFrame*, int, void>)(delegate*<CVirtualWlBaseTrayFrame*, int, void>)&OnPrimaryLinkChanged, IconCount = 7 }.Register()).Id;
                break;
            case WLRemoting.AdapterKind.Ism:
                frame = CreateVirtualFrame((uint)sizeof(CVirtualWlISMTrayFrame), (WLRemoting.IVirtualWlAdapterObject)adapter);
                *(int*)frame = (s_ismFrame ??= (TrayVtbl)new TrayVtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CVirtualWlISMTrayFrame*, AFX_MSGMAP*>)&IsmTrayFrameGetMessageMap, LoadMenu = (delegate*<CTrayFrame*, void>)(delegate*<CVirtualWlISMTrayFrame*, void>)&IsmTrayFrameInitResourceMenu, GetIcon = (delegate*<CTrayFrame*, HICON__*>)(delegate*<CVirtualWlBaseTrayFrame*, HICON__*>)&VirtualTrayFrameGetIcon, OnLinkChanged = (delegate*<CTrayFrame*, int, void>)(delegate*<CVirtualWlISMTrayFrame*, int, void>)&IsmTrayFrameOnLinkChanged, IconCount = 7 }.Register()).Id;
                break;
            case WLRemoting.AdapterKind.Sap:
                frame = CreateVirtualFrame((uint)sizeof(CVirtualWlSAPTrayFrame), (WLRemoting.IVirtualWlAdapterObject)adapter);
                *(int*)frame = (s_sapFrame ??= (TrayVtbl)new TrayVtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CVirtualWlSAPTrayFrame*, AFX_MSGMAP*>)&SapTrayFrameGetMessageMap, LoadMenu = (delegate*<CTrayFrame*, void>)(delegate*<CVirtualWlSAPTrayFrame*, void>)&SapTrayFrameLoadTrayMenu, GetIcon = (delegate*<CTrayFrame*, HICON__*>)(delegate*<CVirtualWlBaseTrayFrame*, HICON__*>)&VirtualTrayFrameGetIcon, OnLinkChanged = (delegate*<CTrayFrame*, int, void>)(delegate*<CVirtualWlBaseTrayFrame*, int, void>)&OnPrimaryLinkChanged, IconCount = 7 }.Register()).Id;
                break;
            case WLRemoting.AdapterKind.Hsm:
                frame = CreateVirtualFrame((uint)sizeof(CVirtualWlHSMTrayFrame), (WLRemoting.IVirtualWlAdapterObject)adapter);
                *(int*)frame = HsmFrameClass().Id;
                break;
            case WLRemoting.AdapterKind.Hwh: frame = CreateHwhFrame((WLRemoting.IVirtualWlAdapterObject)adapter); break;
            // Any kind not listed above is built as a plain Wi-Fi frame. Its adapter root sits at
            // +2328, not +2304, and it gets a connection monitor at +2276 holding a pointer back
            // to the frame.
            default:
                frame = (CTrayFrame*)@new((uint)sizeof(CWlTrayFrame));
                WlAdapterRootInit((gcroot_IWlAdapterObject*)((byte*)frame + 2328));
                WlAdapterRootAssign((gcroot_IWlAdapterObject*)((byte*)frame + 2328), (WLRemoting.IWlAdapterObject)adapter);
                *(int*)((byte*)frame + 2276) = (int)ConnMgrConstruct(frame);
                *(int*)frame = (s_wlFrame ??= (TrayVtbl)new TrayVtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CWlTrayFrame*, AFX_MSGMAP*>)&GetTrayFrameMessageMap, LoadMenu = (delegate*<CTrayFrame*, void>)(delegate*<CWlTrayFrame*, void>)&LoadTrayMenu, GetIcon = (delegate*<CTrayFrame*, HICON__*>)(delegate*<CWlTrayFrame*, HICON__*>)&WlGetIcon }.Register()).Id;
                break;
        }
        // Every kind also gets the base adapter root at +128. TrayFrameRefresh and ConnMgrStart
        // read the adapter through this root.
        AdapterRootInit((gcroot_IAdapterObject*)((byte*)frame + 128));
        AdapterRootAssign((gcroot_IAdapterObject*)((byte*)frame + 128), adapter);
        // The name CString at +116 is read back as its character pointer. It becomes the tray
        // tooltip and the balloon title.
        CStringConstruct((ATL.CStringT*)((byte*)frame + 116));
        SetCStr((ATL.CStringT*)((byte*)frame + 116), adapter.Name);
        *(int*)((byte*)frame + TrayIconOffset + 40) = id;
        *(int*)((byte*)frame + 2308) = 1;
        *(int*)((byte*)frame + 2200) = -1;
        // The -1 stored at +2200 just above differs from both 0 and 1. So the first refresh from
        // WM_CREATE sees a link change and calls OnLinkChanged with the initial state.
        int hwnd = Afx.CreateWindow(frame, "CTrayFrame", 0, 0, 0);
        // The lambda captures the window handle, not the frame. The event only queues
        // WM_TRAYREFRESH, and the base map routes that to OnRefreshRequest.
        adapter.Changed += () => PostMessageW(hwnd, WM_TRAYREFRESH, 0u, 0);
        // Message 0x0001 is WM_CREATE, which the base map routes to TrayFrameOnCreate. That
        // handler loads the menu and icons, sets up the tray icon and does the first refresh.
        Win32.Send(hwnd, 0x0001, 0, 0);
        return frame;
    }

    /// <summary>A virtual Wi-Fi frame: its adapter root at +2304, ready (+2312) once it has one.</summary>
    internal static CTrayFrame* CreateVirtualFrame(uint size, WLRemoting.IVirtualWlAdapterObject adapter)
    {
        // The caller's size is the concrete class, so the extra fields of each virtual kind fit in
        // the same block.
        CTrayFrame* frame = (CTrayFrame*)@new(size);
        VirtualAdapterRootAssign(GcRoot_Construct((gcroot_IVirtualWlAdapterObject*)((byte*)frame + 2304)), adapter);
        *(int*)((byte*)frame + 2312) = 1;
        // The frame has no class id yet; CreateTrayFrame writes it right after this returns.
        return frame;
    }

    /// <summary>WM_CREATE: menu, icon table, the tray icon's window and the first refresh.</summary>
    internal static int TrayFrameOnCreate(CTrayFrame* b, void* lpCreateStruct)
    {
        // Loading the menu comes first, so the handle at +124 exists before any tray popup can be
        // requested.
        TrayClass(b).LoadMenu(b);
        // Slot i receives icon resource id i+1. With IconCount 7, ids 1..7 land at +1168, +1172 …
        // +1192.
        for (int i = 0; i < TrayClass(b).IconCount; i++)
        {
            *(int*)((byte*)b + 1168 + i * 4) = LoadIconW(AfxGetInstanceHandle(), i + 1);
        }
        // The notification window must be set before TrayFrameRefresh puts the icon in the tray.
        // From then on mouse events on the icon arrive as WM_TRAYNOTIFY.
        SetNotificationWnd((CTrayIcon*)((byte*)b + TrayIconOffset), (CWnd*)b, WM_TRAYNOTIFY);
        TrayFrameRefresh(b);
        return 0;
    }

    /// <summary>WM_DESTROY: the tray icon goes, the child windows close, the roots are freed.</summary>
    internal static void TrayFrameOnDestroy(CTrayFrame* b)
    {
        // The tray icon is cleared before the monitor stops and the windows close, so no tray
        // callback reaches a frame that is being torn down.
        SetIcon((CTrayIcon*)((byte*)b + TrayIconOffset), null, null);
        StopMonitor(b);
        // A plain Wi-Fi frame closes all its windows; every other kind closes only its child
        // windows.
        if (TrayClass(b) == s_wlFrame) CloseAllWindows((CWlTrayFrame*)b); else CloseChildWindows(b);
        // The window's default processing still runs for WM_DESTROY.
        WndDefault((CWnd*)b);
    }

    /// <summary>The tray icon's callback: lParam is the mouse message.</summary>
    internal static int TrayFrameOnTrayNotify(CTrayFrame* b, uint wParam, int lParam)
    {
        int hwnd = *(int*)((byte*)b + 32);
        // wParam is not read; only the mouse message in lParam picks the action, and other
        // messages fall through.
        switch (lParam)
        {
            case 0x0205: // WM_RBUTTONUP: the popup menu
                // The popup is submenu 0 of the menu whose handle LoadMenu left at +124. With no
                // such submenu nothing is shown.
                int popup = GetSubMenu(*(int*)((byte*)b + 124), 0);
                if (popup == 0) break;
                TrayVtbl vt = TrayClass(b);
                if (vt.PreparePopupMenu != null) vt.PreparePopupMenu(b, (CMenu*)MenuFromHandle(popup));   // greys what it cannot do
                // WM_INITMENUPOPUP is sent by hand so map handlers such as OnHwhInitMenuPopup can
                // update items before the menu appears.
                SendMessageW(hwnd, 0x0117, (uint)popup, 0);   // WM_INITMENUPOPUP
                // The window is made foreground before TrackPopupMenu so the menu closes when the
                // user clicks elsewhere.
                SetForegroundWindow(hwnd);
                // Flag 2 is TPM_RIGHTBUTTON, so the right button can also pick items.
                TrackPopupMenu(popup, 2, 0, 0, 0, hwnd, null);
                break;
            case 0x0202: // WM_LBUTTONUP
                // The click is resent to the frame as its own WM_LBUTTONUP with zero wParam and
                // lParam. The derived maps route it to OnTrayClick or the Eth and WWAN handlers;
                // the base map has no entry for it.
                SendMessageW(hwnd, 0x0202, 0u, 0);
                break;
            case 0x0203: // WM_LBUTTONDBLCLK
                // 0x0111 is WM_COMMAND, routed by the base map to OnDefaultTrayAction.
                SendMessageW(hwnd, 0x0111, ID_TRAY_DEFAULT, 0);
                break;
        }
        return 0;
    }

    /// <summary>The shell's "TaskbarCreated" message: the tray icon is added again.</summary>
    internal static int TrayFrameOnTaskbarCreated(CTrayFrame* b, uint wParam, int lParam) => OnTaskbarCreated((CTrayIcon*)((byte*)b + TrayIconOffset), wParam, lParam);

    internal static uint WM_TASKBARCREATED()
    {
        // RegisterWindowMessageW returns the same id for the same name, so this matches the
        // message the shell broadcasts when the taskbar is recreated.
        fixed (char* name = "TaskbarCreated") return RegisterWindowMessageW(name);
    }

    /// <summary>
    /// Page 0 means the refresh opens no status window.
    /// </summary>
    internal static void TrayFrameRefresh(CTrayFrame* b) => TrayFrameRefresh(b, 0u);

    /// <summary>Refresh: the link and radio state from the adapter, then the icon and tooltip; a
    /// nonzero nPage then opens the status window on that page.</summary>
    internal static void TrayFrameRefresh(CTrayFrame* b, uint nPage)
    {
        // The adapter comes from the base root at +128 that every kind has.
        WLRemoting.IAdapterObject adapter = AdapterRootGet((gcroot_IAdapterObject*)((byte*)b + 128));
        TrayVtbl vt = TrayClass(b);
        int link = adapter.IsLinkUp();
        // Work happens only on a change. For example, +2200 holding 1 and IsLinkUp returning 0
        // stores 0, calls OnLinkChanged(b, 0) and refreshes the monitor.
        if (link != *(int*)((byte*)b + 2200))
        {
            *(int*)((byte*)b + 2200) = link;
            if (vt.OnLinkChanged != null) vt.OnLinkChanged(b, link);
            RefreshMonitor(b);
        }
        // A plain Wi-Fi frame's radio state is updated on every refresh, whether or not the link
        // changed.
        if (vt == s_wlFrame) UpdateRadioState((CWlTrayFrame*)b);
        if (vt == s_wwanFrame)
        {
            int radio = ((WLRemoting.IWWanAdapterObject)adapter).IsRadioEnabled();
            // The radio state is compared with the value at +2296, which was stored at creation or
            // by WWanTrayFrameOnStateChanged. This method does not write it.
            if (radio != *(int*)((byte*)b + 2296)) vt.OnRadioChanged(b, radio);
        }
        // The icon and tooltip are put back on every refresh, whether or not anything changed.
        TrayFrameUpdateTrayIcon(b);
        if (nPage != 0) TrayFrameOpenStatusWindow(b, (int)nPage);
    }

    /// <summary>Puts the frame's current icon and the adapter's name in the tray.</summary>
    internal static void TrayFrameUpdateTrayIcon(CTrayFrame* b)
    {
        // The first int of the CString is read as its character buffer, which is the tooltip text.
        SetIcon((CTrayIcon*)((byte*)b + TrayIconOffset), TrayClass(b).GetIcon(b), (char*)*(int*)((byte*)b + 116));
    }

    /// <summary>Index in the icon table of the link-up icon.</summary>
    internal static int TrayFrameGetLinkIconIndex(CTrayFrame* b) => 1;

    /// <summary>
    /// Callers that need a success result get 1 after the icon is updated.
    /// </summary>
    internal static int TrayFrameUpdateIconAndSucceed(CTrayFrame* b) { TrayFrameUpdateTrayIcon(b); return 1; }

    internal static HICON__* WlGetIcon(CWlTrayFrame* b)
    {
        // If the low two bits of +2336 are zero the icon is slot 2, else slot 1 while the link is
        // up, else slot 0. For example, +2336 = 4 gives slot 2 at +1176, and +2336 = 1 with the
        // link up gives slot 1 at +1172.
        int index = (*(int*)((byte*)b + 2336) & 3) == 0 ? 2 : *(int*)((byte*)b + 2200) != 0 ? TrayFrameGetLinkIconIndex((CTrayFrame*)b) : 0;
        return (HICON__*)*(int*)((byte*)b + 1168 + index * 4);
    }

    /// <summary>A WWAN link or radio change: the state is kept and the icon follows.</summary>
    internal static void WWanTrayFrameOnStateChanged(CWWanTrayFrame* b, int state, IRTYPE type)
    {
        // A link event updates +2200; any other type updates +2296, the radio state
        // TrayFrameRefresh compares against.
        if (type == IRTYPE.IRTYPE_LINK) *(int*)((byte*)b + 2200) = state; else *(int*)((byte*)b + 2296) = state;
        char* info = stackalloc char[256];
        // The string id comes from type and state. For example, a link event with state 0 loads
        // 102, and a radio event with state 1 loads 103. The text is cut to the 256-char buffer.
        AfxLoadString(type == IRTYPE.IRTYPE_LINK ? (state != 0 ? 101u : 102u) : (state != 0 ? 103u : 104u), info, 256);
        // The balloon's title is the adapter name at +116, with a timeout of 10000 ms.
        ShowBalloonTip((CTrayIcon*)((byte*)b + TrayIconOffset), (char*)*(int*)((byte*)b + 116), info, 10000);
        TrayFrameUpdateTrayIcon((CTrayFrame*)b);
    }

    /// <summary>The status window, opened on page nPage or brought to the front; kept at +2248.</summary>
    internal static void TrayFrameOpenStatusWindow(CTrayFrame* b, int nPage)
    {
        CWnd* status = *(CWnd**)((byte*)b + 2248);
        // The dialog is created again when no pointer is kept or when its window has since been
        // destroyed.
        if (status == null || IsWindow(*(int*)((byte*)status + 32)) == 0)
        {
            // A new 160-byte dialog object replaces the pointer at +2248 and is created from
            // template 100.
            status = (CWnd*)@new(160);
            *(int*)((byte*)b + 2248) = (int)status;
            DialogCreate((CDialog*)status, 100, 0);
        }
        // 5 is SW_SHOW. The page number is written to +156 only after the dialog is shown and
        // brought forward.
        WndShowWindow(status, 5);
        SetForegroundWindow(*(int*)((byte*)status + 32));
        *(int*)((byte*)status + 156) = nPage;
    }

    internal static void TrayFrameOpenStatus(CTrayFrame* b) => TrayFrameOpenStatusWindow(b, 0);

    /// <summary>The default tray action: open the status window on the given page.</summary>
    internal static void TrayFrameDoDefaultAction(CTrayFrame* b, int nPage) => TrayFrameOpenStatusWindow(b, nPage);

    // CWlTrayFrame
    internal static void WlTrayFrameRefresh(CWlTrayFrame* b) => TrayFrameRefresh((CTrayFrame*)b);
    internal static void WlTrayFrameDoDefaultAction(CWlTrayFrame* b) => TrayFrameDoDefaultAction((CTrayFrame*)b, 0);
    internal static void WlTrayFrameResetView(CWlTrayFrame* b, int nPage)
    {
        // Every window is closed before the icon is updated, so the tray reflects the frame with
        // nothing open.
        CloseAllWindows(b);
        TrayFrameUpdateTrayIcon((CTrayFrame*)b);
    }

    // Message maps
    private static AFX_MSGMAP* s_TrayFrameMessageMap, s_WlTrayFrameMessageMap, s_EthTrayFrameMessageMap, s_WWanTrayFrameMessageMap;
    /// <summary>
    /// The base map is built once and cached. Each derived map passes this getter as its base, so
    /// messages it does not handle fall through to these entries.
    /// </summary>
    internal static AFX_MSGMAP* TrayFrameGetThisMessageMap() => s_TrayFrameMessageMap != null ? s_TrayFrameMessageMap : s_TrayFrameMessageMap = Afx.Map(null,
        Afx.On(0x0001, AfxSig.is_create, (void*)(delegate*<CTrayFrame*, void*, int>)&TrayFrameOnCreate),
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<CTrayFrame*, void>)&TrayFrameOnDestroy),
        Afx.On(WM_TRAYNOTIFY, AfxSig.lwl, (void*)(delegate*<CTrayFrame*, uint, int, int>)&TrayFrameOnTrayNotify),
        Afx.On(WM_TRAYREFRESH, AfxSig.lwl, (void*)(delegate*<CTrayFrame*, uint, int, int>)&OnRefreshRequest),
        Afx.On(WM_TASKBARCREATED(), AfxSig.lwl, (void*)(delegate*<CTrayFrame*, uint, int, int>)&TrayFrameOnTaskbarCreated),
        Afx.Command(ID_TRAY_STATUS, (void*)(delegate*<CTrayFrame*, void>)&OnOpenStatus),
        Afx.Command(ID_TRAY_PAGE1, (void*)(delegate*<CTrayFrame*, void>)&OnOpenPage1),
        Afx.Command(ID_TRAY_PAGE2, (void*)(delegate*<CTrayFrame*, void>)&OnOpenPage2),
        Afx.Command(ID_TRAY_MONITOR, (void*)(delegate*<CTrayFrame*, void>)&OnToggleMonitor),
        Afx.Command(ID_TRAY_DEFAULT, (void*)(delegate*<CTrayFrame*, void>)&OnDefaultTrayAction));

    /// <summary>
    /// 0x83EA is WM_APP + 1002. The WM_LBUTTONUP entry receives the click that
    /// TrayFrameOnTrayNotify resends.
    /// </summary>
    internal static AFX_MSGMAP* WlTrayFrameGetThisMessageMap() => s_WlTrayFrameMessageMap != null ? s_WlTrayFrameMessageMap : s_WlTrayFrameMessageMap = Afx.Map(&TrayFrameGetThisMessageMap,
        Afx.On(0x0202, AfxSig.v_u_pt, (void*)(delegate*<CWlTrayFrame*, uint, CPoint, void>)&OnTrayClick),
        Afx.On(0x83EA, AfxSig.vv, (void*)(delegate*<CWlTrayFrame*, void>)&OnTrayCommand),
        Afx.Command(ID_TRAY_RESETVIEW, (void*)(delegate*<CWlTrayFrame*, void>)&OnResetView));

    /// <summary>
    /// The Eth map has the same two entries as the Wi-Fi map, pointing at its own handlers.
    /// </summary>
    internal static AFX_MSGMAP* EthTrayFrameGetThisMessageMap() => s_EthTrayFrameMessageMap != null ? s_EthTrayFrameMessageMap : s_EthTrayFrameMessageMap = Afx.Map(&TrayFrameGetThisMessageMap,
        Afx.On(0x0202, AfxSig.v_u_pt, (void*)(delegate*<CEthTrayFrame*, uint, CPoint, void>)&EthTrayFrameOnLButtonUp),
        Afx.On(0x83EA, AfxSig.vv, (void*)(delegate*<CEthTrayFrame*, void>)&EthTrayFrameOnClickTaskBarIcon));

    /// <summary>
    /// The WWAN map has the same two entries, pointing at its own handlers.
    /// </summary>
    internal static AFX_MSGMAP* WWanTrayFrameGetThisMessageMap() => s_WWanTrayFrameMessageMap != null ? s_WWanTrayFrameMessageMap : s_WWanTrayFrameMessageMap = Afx.Map(&TrayFrameGetThisMessageMap,
        Afx.On(0x0202, AfxSig.v_u_pt, (void*)(delegate*<CWWanTrayFrame*, uint, CPoint, void>)&WWanTrayFrameOnLButtonUp),
        Afx.On(0x83EA, AfxSig.vv, (void*)(delegate*<CWWanTrayFrame*, void>)&WWanTrayFrameOnClickTaskBarIcon));

    // CVirtualWlHWHTrayFrame (Wi-Fi Direct): its refresh, page, close and popup-menu steps.
    private static AFX_MSGMAP* s_HwhTrayFrameMessageMap;
    /// <summary>
    /// This map is searched before the virtual frame map. Its WM_TRAYREFRESH entry therefore takes
    /// the place of the base map's OnRefreshRequest for Wi-Fi Direct frames, and ID_TRAY_STATUS
    /// opens its page instead of the status window.
    /// </summary>
    internal static AFX_MSGMAP* HwhTrayFrameGetThisMessageMap() => s_HwhTrayFrameMessageMap != null ? s_HwhTrayFrameMessageMap : s_HwhTrayFrameMessageMap = Afx.Map(&VirtualTrayFrameGetThisMessageMap,
        Afx.On(0x0117, AfxSig.v_menu_u_b, (void*)(delegate*<CVirtualWlHWHTrayFrame*, CMenu*, uint, int, void>)&OnHwhInitMenuPopup),
        Afx.On(WM_TRAYREFRESH, AfxSig.lwl, (void*)(delegate*<CVirtualWlHWHTrayFrame*, uint, int, int>)&OnHwhRefreshMessage),
        Afx.On(0x83EA, AfxSig.vv, (void*)(delegate*<CVirtualWlHWHTrayFrame*, void>)&OnHwhShowPage),
        Afx.Command(4421, (void*)(delegate*<CVirtualWlHWHTrayFrame*, void>)&HwhStartSessionCmd),
        Afx.Command(4507, (void*)(delegate*<CVirtualWlBaseTrayFrame*, void>)&OnVirtualDisconnect),
        Afx.Command(ID_TRAY_STATUS, (void*)(delegate*<CVirtualWlHWHTrayFrame*, void>)&OnHwhShowPage),
        Afx.Command(ID_TRAY_RESETVIEW, (void*)(delegate*<CVirtualWlHWHTrayFrame*, void>)&OnHwhRefresh));

    /// <summary>The base frame's refresh: the link from the adapter, then the state icon with the adapter's name.</summary>
    internal static void HwhTrayFrameRefresh(CVirtualWlHWHTrayFrame* b)
    {
        // The base refresh handles the link, the monitor and the tray icon, with page 0.
        TrayFrameRefresh((CTrayFrame*)b);
    }

    /// <summary>
    /// The page number is passed straight to the Wi-Fi Direct main dialog.
    /// </summary>
    internal static void HwhTrayFrameShowPage(CVirtualWlHWHTrayFrame* b, uint nPage) => HwhOpenMainDlg(b, nPage);

    internal static void HwhTrayFrameCloseWindows(CVirtualWlHWHTrayFrame* b) => CloseChildWindows((CTrayFrame*)b);

    private static void HwhStartSessionCmd(CVirtualWlHWHTrayFrame* b) => HwhStartSession(b);

    /// <summary>The Wi-Fi Direct frame's items are 4421 and 4507, the recorded one at +2696.</summary>
    internal static void HwhTrayFrameUpdateSessionItems(CVirtualWlHWHTrayFrame* b, CMenu* pPopupMenu, int prepared)
        => EnableSessionItems(pPopupMenu, prepared, *(int*)((byte*)b + 2696), 4421u, 4507u);

    // The connection monitor at +2276 (ConnMgr: tray frame +4, running +8, thread +12, action
    // manager +16): running, it is the connection-manager thread on the frame's adapter, whose
    // notifications go to the frame's window.
    internal static ConnMgr* ConnMgrConstruct(CTrayFrame* frame)
    {
        // 20 bytes cover the five int fields up to the action manager at +16. The back-pointer at
        // +4 is how Start reaches the adapter root and the window.
        ConnMgr* mgr = (ConnMgr*)@new(20u);
        *(int*)((byte*)mgr + 4) = (int)frame;
        return mgr;
    }

    internal static void ConnMgrStart(H mgr)
    {
        byte* m = (byte*)(void*)mgr;
        // A second Start while the running flag at +8 is set does nothing.
        if (*(int*)(m + 8) != 0) return;
        CTrayFrame* frame = (CTrayFrame*)*(int*)(m + 4);
        ConnMgrThread* thread = (ConnMgrThread*)ConnMgrThreadCreateObject();
        // The thread gets the base adapter, the action manager from +16 and the frame's window
        // from +32, which is where its notifications go.
        ConnMgrThreadInit(thread, AdapterRootGet((gcroot_IAdapterObject*)((byte*)frame + 128)), (ActMgr*)*(int*)(m + 16), (HWND__*)*(int*)((byte*)frame + 32), null);
        // The thread pointer and the running flag are stored only after the thread has started.
        ConnMgrThreadStart(thread);
        *(int*)(m + 12) = (int)thread;
        *(int*)(m + 8) = 1;
    }

    /// <summary>Stops the thread; it is waited for whatever bWait says, since its object is freed.</summary>
    internal static void ConnMgrStop(H mgr, int bWait)
    {
        byte* m = (byte*)(void*)mgr;
        ConnMgrThread* thread = (ConnMgrThread*)*(int*)(m + 12);
        // With no thread, only the two fields are cleared. Because both are zeroed below,
        // ConnMgrStart can run again afterwards.
        if (thread != null)
        {
            ConnMgrThreadStop(thread);
            delete(thread);
        }
        *(int*)(m + 12) = 0;
        *(int*)(m + 8) = 0;
    }

    /// <summary>What the thread re-checks on a refresh is not in the sources.</summary>
    internal static void ConnMgrRefresh(H mgr) { }
    /// <summary>
    /// The handle is reinterpreted as the ConnMgr pointer and passed to the overload that takes it.
    /// </summary>
    internal static int ConnMgrIsRunning(H mgr) => ConnMgrIsRunning((ConnMgr*)(void*)mgr);
}
