// The program's own code that Module1.PeerInfoAndBcmFrame.cs needs: the virtual Wi-Fi tray frames' helpers, the peer info dialog and list, the BCM list box, and their types.
using System;
using System.Runtime.InteropServices;

// The program's own native types, read by byte offset; each size is at least the largest offset touched.
[StructLayout(LayoutKind.Sequential, Size = 196)] internal struct PeerInfoDisplayList { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ColumnSpec { } }
[StructLayout(LayoutKind.Sequential, Size = 736)] internal struct PeerInfoDlg { internal enum tagPEERINFO_STATUS { PEERINFO_IDLE = 0 } }
[StructLayout(LayoutKind.Sequential, Size = 644)] internal struct P2PDiscoverResultDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1328)] internal partial struct P2PConfDlg { }
[StructLayout(LayoutKind.Sequential, Size = 2724)] internal struct CVirtualWlBCMTrayFrame { }
[StructLayout(LayoutKind.Sequential, Size = 164)] internal struct EnterPSKDlg { }
[StructLayout(LayoutKind.Sequential, Size = 180)] internal struct CBCMListBox { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CListItemData { }
// The Wi-Fi Direct wrappers: the library handle at +4.
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PeernetBase { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PeernetAdapter { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct PeernetPrivateAdapter { }

/// <summary>The virtual Wi-Fi tray icon's state; it indexes the icon table at +1168.</summary>
internal enum P2P_UI_STATE { P2P_UI_NONE = -1, P2P_UI_READY, P2P_UI_NO_PEERS, P2P_UI_RADIO_OFF, P2P_UI_WPS, P2P_UI_CONNECTED, P2P_UI_NO_ADAPTER, P2P_UI_BUSY }
internal enum E_AUTH { E_AUTH_OPEN, E_AUTH_WPAPSK, E_AUTH_WPA2PSK }
internal enum E_CRYPT { E_CRYPT_NONE, E_CRYPT_WEP, E_CRYPT_TKIP, E_CRYPT_AES }

internal unsafe partial class Module1
{
    // PeerInfoData's assignment (readable in Module1.P2PDialogs.cs).

    // PeerInfoDisplayList
    /// <summary>ColumnSpec's destructor: its CString at +4.</summary>
    internal static void DestroyColumnSpec(PeerInfoDisplayList.ColumnSpec* self) => CStringDestruct((ATL.CStringT*)((byte*)self + 4));
    /// <summary>WM_KEYUP as MFC decodes it: repeat count in the low word, flags in the high word.</summary>
    private static int aisnMsg(PeerInfoDisplayList* self, uint wParam, int lParam)
    {
        PeerInfoListOnKeyUp(self, wParam, (uint)lParam & 0xFFFF, (uint)lParam >> 16);
        return 0;
    }

    // P2PDiscoverResultDlg: OnStateChanged and CloseDialog (readable in Module1.P2PDialogs.cs).
    internal static void NotifyP2PDiscoverResultDlgState(uint dialog, _PEERNET_WFD_STATE state, _PEERNET_WFD_STATE_CHANGE_REASON stateChangeReason) => P2PDiscoverResultDlg_OnStateChanged((P2PDiscoverResultDlg*)dialog, state, stateChangeReason);
    internal static void CloseP2PDiscoverResultDlg(uint dialog) => P2PDiscoverResultDlg_CloseDialog((P2PDiscoverResultDlg*)dialog);

    // CTrayFrame: a tracked window (a CWnd* in an int slot) is open; the base frame's status window at +2248.
    internal static int TrayFrameIsWindowOpen(CTrayFrame* self, int wnd) => wnd != 0 && IsWindow(*(int*)((byte*)wnd + 32)) != 0 ? 1 : 0;
    internal static int TrayFrameIsStatusWindowOpen(CTrayFrame* self) => TrayFrameIsWindowOpen(self, *(int*)((byte*)self + 2248));

    // CVirtualWlBaseTrayFrame: the Wi-Fi Direct adapter (PeernetPrivateAdapter*) at +2336, connected +2340.
    private static CRuntimeClass* s_virtualTrayFrameClass;
    internal static CRuntimeClass* VirtualTrayFrameGetThisClass() => s_virtualTrayFrameClass != null ? s_virtualTrayFrameClass : s_virtualTrayFrameClass = (CRuntimeClass*)LowHeap.Alloc(24);
    /// <summary>OnInitMenuPopup: CFrameWnd's handling, the default here.</summary>
    internal static void VirtualTrayFrameOnInitMenuPopup(CVirtualWlBaseTrayFrame* self, CMenu* pPopupMenu, uint nIndex, int bSysMenu) => WndDefault((CWnd*)self);
    /// <summary>OnQueryEndSession: the session may end.</summary>
    internal static int VirtualTrayFrameOnQueryEndSession(CVirtualWlBaseTrayFrame* self) => 1;
    /// <summary>A double click on the icon does what a click does: the frame's own 0x83EA handler.</summary>
    internal static void OnVirtualTrayDoubleClick(CVirtualWlBaseTrayFrame* self) => VirtualTrayFrameOnLButtonUp(self, 0, default);
    /// <summary>Starts Wi-Fi Direct, showing its progress when bShow is set.</summary>
    internal static int VirtualTrayFrameStartWiFiDirect(CVirtualWlBaseTrayFrame* self, int bShow) => VirtualTrayFrameConnect(self, 0, bShow == 0 ? 1 : 0);
    /// <summary>Starts or listens for Wi-Fi Direct: the library handle at +2336 opens on the adapter's service
    /// (named by its GCHandle at +2304); a start then asks the service for the session and the frame is
    /// connected (+2340) when it comes up.</summary>
    internal static int VirtualTrayFrameConnect(CVirtualWlBaseTrayFrame* self, int bListenOnly, int bSilent)
    {
        PeernetBase* peernet = (PeernetBase*)*(int*)((byte*)self + 2336);
        if (peernet == null) *(int*)((byte*)self + 2336) = (int)(peernet = (PeernetBase*)@new((uint)sizeof(PeernetPrivateAdapter)));
        *(int*)((byte*)peernet + 4) = *(int*)((byte*)self + 2304);
        if (bListenOnly != 0) return PeernetIsHandleOpen((int)peernet);
        return *(int*)((byte*)self + 2340) = VirtualAdapterRootArrow((gcroot_IVirtualWlAdapterObject*)((byte*)self + 2304)).StartWiFiDirect(1);
    }
    /// <summary>The disconnect item: a connected session ends, its library handle closes and the service takes the link down.</summary>
    internal static void OnVirtualDisconnect(CVirtualWlBaseTrayFrame* self)
    {
        if (VirtualTrayFrameIsSessionOpen(self) == 0) return;
        PeernetBaseClose((PeernetBase*)*(int*)((byte*)self + 2336));
        *(int*)((byte*)self + 2340) = 0;
        VirtualAdapterRootArrow((gcroot_IVirtualWlAdapterObject*)((byte*)self + 2304)).StartWiFiDirect(0);
    }
    internal static int PeernetIsHandleOpen(int pAdapter) => pAdapter != 0 ? PeernetBaseIsOpen((PeernetBase*)pAdapter) : 0;
    /// <summary>The connect item is usable unless the adapter is missing, its radio off, or it is busy.</summary>
    internal static int VirtualTrayFrameCanConnect(CVirtualWlBaseTrayFrame* self)
    {
        P2P_UI_STATE state = VirtualTrayFrameGetUiState(self);
        return state != P2P_UI_STATE.P2P_UI_NO_ADAPTER && state != P2P_UI_STATE.P2P_UI_RADIO_OFF && state != P2P_UI_STATE.P2P_UI_BUSY ? 1 : 0;
    }
    internal static int VirtualTrayFrameIsBusy(CVirtualWlBaseTrayFrame* self) => VirtualTrayFrameGetConnectionState(self);
    /// <summary>The service's Wi-Fi Direct configuration.</summary>
    internal static WLRemoting.P2PConfigurationInfo VirtualTrayFrameGetP2PConfig(CVirtualWlBaseTrayFrame* self) => new WLRemoting.P2PConfigurationInfo();
    /// <summary>An incoming connection request: unless silent, the accept/reject dialog asks the user.</summary>
    internal static void ShowP2PConnectionRequest(PeernetPrivateAdapter* pAdapter, _PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE* pConnInfoChangeData, int bSilent)
    {
        if (bSilent == 0) DialogCreate((CDialog*)NewP2PAcceptRejectDlg(), IDD_P2P_ACCEPT_REJECT, 0);
    }
    /// <summary>A Wi-Fi Direct notification that PeernetNotificationCallback posted (33796): its data at +28, a connecting-info
    /// change, goes to the frame's handler (VirtualTrayFrameOnConnectingInfo, or its class's own), then the copy is freed.</summary>
    private static int ajbzMsg(CVirtualWlBaseTrayFrame* self, uint wParam, int lParam)
    {
        var pAdapter = (PeernetPrivateAdapter*)*(int*)((byte*)self + 2336);
        var pInfo = (_PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE*)*(int*)((byte*)lParam + 28);
        var onConnectingInfo = TrayClass(self).OnConnectingInfo;
        if (onConnectingInfo != null) onConnectingInfo((CTrayFrame*)self, pAdapter, pInfo); else VirtualTrayFrameOnConnectingInfo(self, pAdapter, pInfo);
        PeernetFreeNotificationData((_PEERNET_NOTIFICATION_DATA*)lParam);
        return 0;
    }

    /// <summary>A Wi-Fi Direct popup: when it was prepared the connect or disconnect item that the
    /// preparation recorded is enabled; when it was not, both are greyed.</summary>
    internal static void EnableSessionItems(CMenu* pPopupMenu, int prepared, int recorded, uint connect, uint disconnect)
    {
        int menu = *(int*)((byte*)pPopupMenu + 4);
        if (prepared != 0) EnableMenuItem(menu, (uint)recorded, 0u);
        else { EnableMenuItem(menu, connect, 1u); EnableMenuItem(menu, disconnect, 1u); }
    }

    // CVirtualWlBCMTrayFrame: its items are 4430 and 4431, the recorded one at +2720.
    internal static void BcmTrayFrameUpdateSessionItems(CVirtualWlBCMTrayFrame* self, CMenu* pPopupMenu, int shown)
        => EnableSessionItems(pPopupMenu, shown, *(int*)((byte*)self + 2720), 4430u, 4431u);

    private static void aiyyCmd(CVirtualWlBCMTrayFrame* self) => BcmTrayFrameStartSession(self);

    // CBCMListBox: the new selection is redrawn.
    internal static void BcmListBoxRedraw(CBCMListBox* self) => InvalidateRect(*(int*)((byte*)self + 32), null, 1);

    // Message maps
    private static AFX_MSGMAP* s_PeerInfoListMessageMap, s_PeerInfoDlgMessageMap, s_VirtualTrayFrameMessageMap, s_BcmTrayFrameMessageMap, s_BcmBitmapButtonMessageMap, s_BcmListBoxMessageMap;
    internal static AFX_MSGMAP* PeerInfoListGetThisMessageMap() => s_PeerInfoListMessageMap != null ? s_PeerInfoListMessageMap : s_PeerInfoListMessageMap = Afx.Map(null,
        Afx.On(0x0101, AfxSig.lwl, (void*)(delegate*<PeerInfoDisplayList*, uint, int, int>)&aisnMsg),
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<PeerInfoDisplayList*, void>)&PeerInfoListOnDestroy));
    internal static AFX_MSGMAP* PeerInfoDlgGetThisMessageMap() => s_PeerInfoDlgMessageMap != null ? s_PeerInfoDlgMessageMap : s_PeerInfoDlgMessageMap = Afx.Map(null,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<PeerInfoDlg*, uint, void>)&PeerInfoDlgOnTimer));
    internal static AFX_MSGMAP* VirtualTrayFrameGetThisMessageMap() => s_VirtualTrayFrameMessageMap != null ? s_VirtualTrayFrameMessageMap : s_VirtualTrayFrameMessageMap = Afx.Map(&TrayFrameGetThisMessageMap,
        Afx.On(0x0202, AfxSig.v_u_pt, (void*)(delegate*<CVirtualWlBaseTrayFrame*, uint, CPoint, void>)&VirtualTrayFrameOnLButtonUp),
        Afx.On(0x0117, AfxSig.v_menu_u_b, (void*)(delegate*<CVirtualWlBaseTrayFrame*, CMenu*, uint, int, void>)&VirtualTrayFrameOnInitMenuPopup),
        Afx.On(0x8404, AfxSig.lwl, (void*)(delegate*<CVirtualWlBaseTrayFrame*, uint, int, int>)&ajbzMsg),
        Afx.Command(ID_TRAY_DEFAULT, (void*)(delegate*<CVirtualWlBaseTrayFrame*, void>)&OnVirtualTrayDoubleClick));
    internal static AFX_MSGMAP* BcmTrayFrameGetThisMessageMap() => s_BcmTrayFrameMessageMap != null ? s_BcmTrayFrameMessageMap : s_BcmTrayFrameMessageMap = Afx.Map(&VirtualTrayFrameGetThisMessageMap,
        Afx.On(0x83EA, AfxSig.vv, (void*)(delegate*<CVirtualWlBCMTrayFrame*, void>)&BcmTrayFrameOpenStatusPage),
        Afx.Command(4430, (void*)(delegate*<CVirtualWlBCMTrayFrame*, void>)&aiyyCmd),
        Afx.Command(4431, (void*)(delegate*<CVirtualWlBaseTrayFrame*, void>)&OnVirtualDisconnect),
        Afx.Command(ID_TRAY_STATUS, (void*)(delegate*<CVirtualWlBCMTrayFrame*, void>)&BcmTrayFrameOpenStatusPage));
    internal static AFX_MSGMAP* BcmBitmapButtonGetThisMessageMap() => s_BcmBitmapButtonMessageMap != null ? s_BcmBitmapButtonMessageMap : s_BcmBitmapButtonMessageMap = Afx.Map(null,
        Afx.On(0x02A3, AfxSig.lwl, (void*)(delegate*<CBCMBitmapButton*, uint, int, int>)&BcmBitmapButtonOnMouseLeave),
        Afx.On(0x02A1, AfxSig.lwl, (void*)(delegate*<CBCMBitmapButton*, uint, int, int>)&BcmBitmapButtonOnMouseHover));
    internal static AFX_MSGMAP* BcmListBoxGetThisMessageMap() => s_BcmListBoxMessageMap != null ? s_BcmListBoxMessageMap : s_BcmListBoxMessageMap = Afx.Map(null,
        Afx.On(0xBC2C, AfxSig.lwl, (void*)(delegate*<CBCMListBox*, uint, int, int>)&BcmListBoxMeasureItemMsg),
        Afx.On(0xBC2E, AfxSig.lwl, (void*)(delegate*<CBCMListBox*, uint, int, int>)&BcmListBoxVKeyToItemMsg));

    // Destructors of the statics, registered with atexit: the statics they destroy are not in the sources.
    internal static void DestroyPeerInfoDlgStatics() { }
    internal static void DestroyBcmTrayFrameStatics() { }
    internal static void DestroyVirtualTrayFrameStatics() { }
    internal static void DestroyPeernetBaseStatics() { }
    internal static void DestroyPeernetPrivateAdapterStatics() { }
    internal static void ajjt() { }
    internal static void ajlb() { }
    internal static void DestroyBcmBitmapButtonStatics() { }
    internal static void DestroyBcmListBoxStatics() { }
    internal static void DestroyBcmPopupMenuStatics() { }
}
