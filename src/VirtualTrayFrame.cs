// The program's own code that Module1.13.cs needs: the virtual Wi-Fi tray frames' helpers, the peer info dialog and list, the BCM list box, and their types.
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
    // PeerInfoData's assignment (readable in Module1.12.cs).
    internal static PeerInfoData* aisd(PeerInfoData* target, PeerInfoData* Info) => PeerInfoData_Assign(target, Info);

    // PeerInfoDisplayList
    /// <summary>ColumnSpec's destructor: its CString at +4.</summary>
    internal static void assi(PeerInfoDisplayList.ColumnSpec* self) => asex((ATL.ck*)((byte*)self + 4));
    /// <summary>WM_KEYUP as MFC decodes it: repeat count in the low word, flags in the high word.</summary>
    private static int aisnMsg(PeerInfoDisplayList* self, uint wParam, int lParam)
    {
        aisn(self, wParam, (uint)lParam & 0xFFFF, (uint)lParam >> 16);
        return 0;
    }

    // P2PDiscoverResultDlg: OnStateChanged and CloseDialog (readable in Module1.12.cs).
    internal static void aije(uint dialog, _PEERNET_WFD_STATE state, _PEERNET_WFD_STATE_CHANGE_REASON stateChangeReason) => P2PDiscoverResultDlg_OnStateChanged((P2PDiscoverResultDlg*)dialog, state, stateChangeReason);
    internal static void aiji(uint dialog) => P2PDiscoverResultDlg_CloseDialog((P2PDiscoverResultDlg*)dialog);

    // CTrayFrame: a tracked window (a CWnd* in an int slot) is open; the base frame's status window at +2248.
    internal static int aeuw(CTrayFrame* self, int wnd) => wnd != 0 && IsWindow(*(int*)((byte*)wnd + 32)) != 0 ? 1 : 0;
    internal static int aeux(CTrayFrame* self) => aeuw(self, *(int*)((byte*)self + 2248));

    // CVirtualWlBaseTrayFrame: the Wi-Fi Direct adapter (PeernetPrivateAdapter*) at +2336, connected +2340.
    private static CRuntimeClass* s_virtualTrayFrameClass;
    internal static CRuntimeClass* ajav() => s_virtualTrayFrameClass != null ? s_virtualTrayFrameClass : s_virtualTrayFrameClass = (CRuntimeClass*)LowHeap.Alloc(24);
    /// <summary>OnInitMenuPopup: CFrameWnd's handling, the default here.</summary>
    internal static void ajbi(CVirtualWlBaseTrayFrame* self, CMenu* pPopupMenu, uint nIndex, int bSysMenu) => asfz((CWnd*)self);
    /// <summary>OnQueryEndSession: the session may end.</summary>
    internal static int ajbm(CVirtualWlBaseTrayFrame* self) => 1;
    /// <summary>A double click on the icon does what a click does: the frame's own 0x83EA handler.</summary>
    internal static void OnVirtualTrayDoubleClick(CVirtualWlBaseTrayFrame* self) => ajbk(self, 0, default);
    /// <summary>Starts Wi-Fi Direct, showing its progress when bShow is set.</summary>
    internal static int ajbw(CVirtualWlBaseTrayFrame* self, int bShow) => ajck(self, 0, bShow == 0 ? 1 : 0);
    /// <summary>Starts or listens for Wi-Fi Direct: the library handle at +2336 opens on the adapter's service
    /// (named by its GCHandle at +2304); a start then asks the service for the session and the frame is
    /// connected (+2340) when it comes up.</summary>
    internal static int ajck(CVirtualWlBaseTrayFrame* self, int bListenOnly, int bSilent)
    {
        PeernetBase* peernet = (PeernetBase*)*(int*)((byte*)self + 2336);
        if (peernet == null) *(int*)((byte*)self + 2336) = (int)(peernet = (PeernetBase*)@new((uint)sizeof(PeernetPrivateAdapter)));
        *(int*)((byte*)peernet + 4) = *(int*)((byte*)self + 2304);
        if (bListenOnly != 0) return ajhd((int)peernet);
        return *(int*)((byte*)self + 2340) = acvr((atv*)((byte*)self + 2304)).StartWiFiDirect(1);
    }
    /// <summary>The disconnect item: a connected session ends, its library handle closes and the service takes the link down.</summary>
    internal static void OnVirtualDisconnect(CVirtualWlBaseTrayFrame* self)
    {
        if (ajcd(self) == 0) return;
        ajep((PeernetBase*)*(int*)((byte*)self + 2336));
        *(int*)((byte*)self + 2340) = 0;
        acvr((atv*)((byte*)self + 2304)).StartWiFiDirect(0);
    }
    internal static int ajhd(int pAdapter) => pAdapter != 0 ? ajeq((PeernetBase*)pAdapter) : 0;
    /// <summary>The connect item is usable unless the adapter is missing, its radio off, or it is busy.</summary>
    internal static int ajcj(CVirtualWlBaseTrayFrame* self)
    {
        P2P_UI_STATE state = ajbh(self);
        return state != P2P_UI_STATE.P2P_UI_NO_ADAPTER && state != P2P_UI_STATE.P2P_UI_RADIO_OFF && state != P2P_UI_STATE.P2P_UI_BUSY ? 1 : 0;
    }
    internal static int ajcm(CVirtualWlBaseTrayFrame* self) => ajcc(self);
    /// <summary>The service's Wi-Fi Direct configuration.</summary>
    internal static WLRemoting.P2PConfigurationInfo ajbs(CVirtualWlBaseTrayFrame* self) => new WLRemoting.P2PConfigurationInfo();
    /// <summary>An incoming connection request: unless silent, the accept/reject dialog asks the user.</summary>
    internal static void ahzj(PeernetPrivateAdapter* pAdapter, _PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE* pConnInfoChangeData, int bSilent)
    {
        if (bSilent == 0) aaan((CDialog*)NewP2PAcceptRejectDlg(), IDD_P2P_ACCEPT_REJECT, 0);
    }
    /// <summary>A Wi-Fi Direct notification that admt posted (33796): its data at +28, a connecting-info
    /// change, goes to the frame's handler (ajbz, or its class's own), then the copy is freed.</summary>
    private static int ajbzMsg(CVirtualWlBaseTrayFrame* self, uint wParam, int lParam)
    {
        var pAdapter = (PeernetPrivateAdapter*)*(int*)((byte*)self + 2336);
        var pInfo = (_PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE*)*(int*)((byte*)lParam + 28);
        var onConnectingInfo = TrayClass(self).OnConnectingInfo;
        if (onConnectingInfo != null) onConnectingInfo((CTrayFrame*)self, pAdapter, pInfo); else ajbz(self, pAdapter, pInfo);
        ajeu((_PEERNET_NOTIFICATION_DATA*)lParam);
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
    internal static void aiyh(CVirtualWlBCMTrayFrame* self, CMenu* pPopupMenu, int shown)
        => EnableSessionItems(pPopupMenu, shown, *(int*)((byte*)self + 2720), 4430u, 4431u);

    private static void aiyyCmd(CVirtualWlBCMTrayFrame* self) => aiyy(self);

    // CBCMListBox: the new selection is redrawn.
    internal static void ajps(CBCMListBox* self) => InvalidateRect(*(int*)((byte*)self + 32), null, 1);

    // Message maps
    private static AFX_MSGMAP* s_aisl, s_aivr, s_ajay, s_aiyb, s_ajnk, s_ajph;
    internal static AFX_MSGMAP* aisl() => s_aisl != null ? s_aisl : s_aisl = Afx.Map(null,
        Afx.On(0x0101, AfxSig.lwl, (void*)(delegate*<PeerInfoDisplayList*, uint, int, int>)&aisnMsg),
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<PeerInfoDisplayList*, void>)&aitc));
    internal static AFX_MSGMAP* aivr() => s_aivr != null ? s_aivr : s_aivr = Afx.Map(null,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<PeerInfoDlg*, uint, void>)&aivt));
    internal static AFX_MSGMAP* ajay() => s_ajay != null ? s_ajay : s_ajay = Afx.Map(&aeul,
        Afx.On(0x0202, AfxSig.v_u_pt, (void*)(delegate*<CVirtualWlBaseTrayFrame*, uint, CPoint, void>)&ajbk),
        Afx.On(0x0117, AfxSig.v_menu_u_b, (void*)(delegate*<CVirtualWlBaseTrayFrame*, CMenu*, uint, int, void>)&ajbi),
        Afx.On(0x8404, AfxSig.lwl, (void*)(delegate*<CVirtualWlBaseTrayFrame*, uint, int, int>)&ajbzMsg),
        Afx.Command(ID_TRAY_DEFAULT, (void*)(delegate*<CVirtualWlBaseTrayFrame*, void>)&OnVirtualTrayDoubleClick));
    internal static AFX_MSGMAP* aiyb() => s_aiyb != null ? s_aiyb : s_aiyb = Afx.Map(&ajay,
        Afx.On(0x83EA, AfxSig.vv, (void*)(delegate*<CVirtualWlBCMTrayFrame*, void>)&aiyx),
        Afx.Command(4430, (void*)(delegate*<CVirtualWlBCMTrayFrame*, void>)&aiyyCmd),
        Afx.Command(4431, (void*)(delegate*<CVirtualWlBaseTrayFrame*, void>)&OnVirtualDisconnect),
        Afx.Command(ID_TRAY_STATUS, (void*)(delegate*<CVirtualWlBCMTrayFrame*, void>)&aiyx));
    internal static AFX_MSGMAP* ajnk() => s_ajnk != null ? s_ajnk : s_ajnk = Afx.Map(null,
        Afx.On(0x02A3, AfxSig.lwl, (void*)(delegate*<CBCMBitmapButton*, uint, int, int>)&ajng),
        Afx.On(0x02A1, AfxSig.lwl, (void*)(delegate*<CBCMBitmapButton*, uint, int, int>)&ajnh));
    internal static AFX_MSGMAP* ajph() => s_ajph != null ? s_ajph : s_ajph = Afx.Map(null,
        Afx.On(0xBC2C, AfxSig.lwl, (void*)(delegate*<CBCMListBox*, uint, int, int>)&BcmListBoxMeasureItemMsg),
        Afx.On(0xBC2E, AfxSig.lwl, (void*)(delegate*<CBCMListBox*, uint, int, int>)&BcmListBoxVKeyToItemMsg));

    // Destructors of the statics, registered with atexit: the statics they destroy are not in the sources.
    internal static void aive() { }
    internal static void aixm() { }
    internal static void ajan() { }
    internal static void ajei() { }
    internal static void ajgx() { }
    internal static void ajjt() { }
    internal static void ajlb() { }
    internal static void ajmk() { }
    internal static void ajou() { }
    internal static void ajrk() { }
}
