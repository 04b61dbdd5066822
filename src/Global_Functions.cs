/*
 * Win32/MFC dialog handlers reach into native dialog objects through fixed byte offsets and drive
 * child windows with raw window messages. The helpers near the top turn an object pointer plus an
 * offset into a typed pointer or window handle, and every handler uses them. The folder-sync
 * handlers keep pop-up panels and integer "hidden" flags in step. The main-dialog handlers keep
 * the tab control, the current-page field and three radio-style buttons agreeing. Other handlers
 * toggle button states, filter control colours, or route timer and command messages.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Global_Functions
{
    /// <summary>
    /// Byte offset of the 32-bit window handle inside any CWnd-shaped object; WindowHandleValue
    /// reads it for every control pointer in this class.
    /// </summary>
    private const int WndHandleOffset = 32;

    /// <summary>
    /// Folder-sync dialog layout: the *Panel and *Button offsets are embedded CWnd objects, and the
    /// *Hidden offsets are int flags where 1 means hidden and 0 means shown. Every handler that
    /// calls WndShowWindow on a panel also updates its flag, so the flags can be trusted to reflect
    /// visibility.
    /// </summary>
    private const int FolderSyncActiveButton = 1392;
    private const int FolderSyncUnderZeroPanel = 1568;
    private const int FolderSyncUnderTwoPanel = 1744;
    private const int FolderSyncUnderTwoHidden = 1924;
    private const int FolderSyncSendEmptyPanel = 1928;
    private const int FolderSyncSendEmptyHidden = 2108;
    private const int FolderSyncUnderZeroHidden = 2112;

    /// <summary>
    /// Integer-to-string map layout: the element count is an int at byte 12, and each association
    /// stores its int key at byte 0 and its CStringW value at byte 4.
    /// </summary>
    private const int MapCount = 12;
    private const int MapEntryValue = 4;

    /// <summary>
    /// Both tray frame types keep their adapter root at the same offset, and that root holds a
    /// GCHandle value read by GetEthAdapterObject and GetWWanAdapterObject.
    /// </summary>
    private const int TrayFrameAdapterRoot = 2304;
    private const int TrayFrameEnableId = 2356;

    /// <summary>
    /// Shared-settings dialog: the *Button offsets are embedded bitmap buttons, the *Enabled
    /// offsets are single bytes toggled by XOR, and SharedPortValue is the uint bound to the port
    /// edit box.
    /// </summary>
    private const int SharedGuestButton = 152;
    private const int SharedInbandButton = 328;
    private const int SharedW70Button = 504;
    private const int SharedGuestEnabled = 1388;
    private const int SharedPortValue = 1392;
    private const int SharedInbandEnabled = 1404;
    private const int SharedW70Enabled = 1416;

    /// <summary>
    /// WPS settings dialog: a signed byte set to 0 for the WPS method and 1 for the APS2WPS method,
    /// plus the two radio buttons that show that choice.
    /// </summary>
    private const int WpsIsAps2Wps = 160;
    private const int WpsMethodsRadio = 520;
    private const int Aps2WpsMethodsRadio = 696;

    /// <summary>
    /// Configure-page dialog: ConfigPageOwner holds a pointer to the main dialog stored as an int,
    /// ConfigPageBrush holds the brush made in OnInitDialog, and ConfigPageRegDomainShown is a byte
    /// toggle.
    /// </summary>
    private const int ConfigPageOwner = 164;
    private const int ConfigPageBrush = 168;
    private const int ConfigPageRegDomainShown = 172;
    private const int ConfigPageChannelDownButton = 176;
    private const int ConfigPageApDownButton = 352;
    private const int ConfigPageDeleteProfileButton = 528;
    private const int ConfigPageSimpleConfigButton = 704;
    private const int ConfigPageAdvSettingsButton = 880;
    private const int ConfigPageDefaultSettingsButton = 1056;
    private const int ConfigPageResetButton = 1232;
    private const int ConfigPageCustomSettingsOkButton = 1408;

    /// <summary>
    /// Discovered-device dialog: a brush used for two title controls, a ready flag set once a
    /// connection completes, and a counter reset when the state returns to idle.
    /// </summary>
    private const int DiscoveredTitleBrush = 152;
    private const int DiscoveredWiFiDirectReady = 836;
    private const int DiscoveredTimerCount = 864;

    private const int HelpOwner = 152;
    private const int HelpApOnButton = 164;
    private const int HelpApOffButton = 340;
    private const int HelpLastState = 516;

    /// <summary>
    /// Main dialog: MainCurTabPage holds the selected page (0 connections, 1 setting, 2 about),
    /// MainWps is a one-shot flag, and the three button offsets are the radio-style page buttons.
    /// </summary>
    private const int MainOwner = 152;
    private const int MainSubPageHost = 164;
    private const int MainCurTabPage = 228;
    private const int MainConfigureOnly = 232;
    private const int MainWps = 236;
    private const int MainConnectionsButton = 1296;
    private const int MainSettingButton = 1472;
    private const int MainAboutButton = 1648;
    private const int MainIcon = 1832;
    private const int MainTabControl = 1840;

    private const int InviteIcon = 652;

    /// <summary>
    /// Pointer helpers: each adds a byte offset to an object address and reinterprets the result.
    /// No bounds or type checks are made, so each offset must match the native layout of the type
    /// passed in.
    /// </summary>
    private static unsafe int* IntAt(void* obj, int offset) { return (int*)((nint)obj + offset); }
    private static unsafe byte* ByteAt(void* obj, int offset) { return (byte*)((nint)obj + offset); }
    private static unsafe CWnd* WndAt(void* obj, int offset) { return (CWnd*)((nint)obj + offset); }
    private static unsafe CBCMBitmapButton* ButtonAt(void* obj, int offset) { return (CBCMBitmapButton*)((nint)obj + offset); }
    /// <summary>
    /// Reads the handle as a 32-bit int and WindowHandleOf widens it back to a pointer, so handles
    /// round-trip only through their low 32 bits.
    /// </summary>
    private static unsafe int WindowHandleValue(void* wnd) { return *(int*)((nint)wnd + WndHandleOffset); }
    private static unsafe HWND__* WindowHandleOf(void* wnd) { return (HWND__*)(nint)WindowHandleValue(wnd); }

    /// <summary>
    /// Hides the send-empty panel, then swaps which one of the two lower panels is visible. For
    /// example, with UnderTwoHidden = 1 the UnderTwo panel is shown (SW_SHOW = 5) and UnderZero is
    /// hidden. Otherwise the reverse happens.
    /// </summary>
    internal static unsafe void OnSendEmpty(HSMAdvFolderSyncDlg* this_)
    {
        WndShowWindow(WndAt(this_, FolderSyncSendEmptyPanel), 0);
        *IntAt(this_, FolderSyncSendEmptyHidden) = 1;
        if (*IntAt(this_, FolderSyncUnderTwoHidden) == 1)
        {
            WndShowWindow(WndAt(this_, FolderSyncUnderTwoPanel), 5);
            *IntAt(this_, FolderSyncUnderTwoHidden) = 0;
            WndShowWindow(WndAt(this_, FolderSyncUnderZeroPanel), 0);
            *IntAt(this_, FolderSyncUnderZeroHidden) = 1;
        }
        else
        {
            WndShowWindow(WndAt(this_, FolderSyncUnderTwoPanel), 0);
            *IntAt(this_, FolderSyncUnderTwoHidden) = 1;
            WndShowWindow(WndAt(this_, FolderSyncUnderZeroPanel), 5);
            *IntAt(this_, FolderSyncUnderZeroHidden) = 0;
        }
    }
    /// <summary>
    /// Toggles the send-empty panel, deciding the new state only from its hidden flag and not from
    /// the window itself.
    /// </summary>
    internal static unsafe void OnRecvEmpty(HSMAdvFolderSyncDlg* this_)
    {
        if (*IntAt(this_, FolderSyncSendEmptyHidden) == 1)
        {
            WndShowWindow(WndAt(this_, FolderSyncSendEmptyPanel), 5);
            *IntAt(this_, FolderSyncSendEmptyHidden) = 0;
        }
        else
        {
            WndShowWindow(WndAt(this_, FolderSyncSendEmptyPanel), 0);
            *IntAt(this_, FolderSyncSendEmptyHidden) = 1;
        }
    }
    /// <summary>
    /// Leaves the lower panels untouched and only closes the send-empty pop-up.
    /// </summary>
    internal static unsafe void OnSendReceive(HSMAdvFolderSyncDlg* this_)
    {
        WndShowWindow(WndAt(this_, FolderSyncSendEmptyPanel), 0);
        *IntAt(this_, FolderSyncSendEmptyHidden) = 1;
    }
    internal static unsafe void StatusUpdataAndSwitchFunc(HSMAdvFolderSyncDlg* this_)
    {
        WndShowWindow(WndAt(this_, FolderSyncUnderTwoPanel), 0);
        *IntAt(this_, FolderSyncUnderTwoHidden) = 1;
    }
    /// <summary>
    /// Re-enables the UnderZero panel without changing its visibility, then hides both pop-ups and
    /// marks them hidden.
    /// </summary>
    internal static unsafe void HidePopups(HSMAdvFolderSyncDlg* this_)
    {
        WndEnableWindow(WndAt(this_, FolderSyncUnderZeroPanel), 1);
        WndShowWindow(WndAt(this_, FolderSyncUnderTwoPanel), 0);
        *IntAt(this_, FolderSyncUnderTwoHidden) = 1;
        WndShowWindow(WndAt(this_, FolderSyncSendEmptyPanel), 0);
        *IntAt(this_, FolderSyncSendEmptyHidden) = 1;
    }
    /// <summary>
    /// Acts as a hover-away rule. When the cursor is over any window other than the UnderTwo panel,
    /// the active button, the send-empty panel or the UnderZero panel, both pop-ups close and
    /// UnderZero is restored. Windows are matched by comparing raw handle values.
    /// </summary>
    internal static unsafe int OnSetCursor(HSMAdvFolderSyncDlg* this_, CWnd* pWnd, uint nHitTest, uint message)
    {
        int hwnd = WindowHandleValue(pWnd);
        if (hwnd != WindowHandleValue(WndAt(this_, FolderSyncUnderTwoPanel)))
        {
            CWnd* pActive = WndAt(this_, FolderSyncActiveButton);
            int activeHwnd = pActive == null ? 0 : WindowHandleValue(pActive);
            if (hwnd != activeHwnd && hwnd != WindowHandleValue(WndAt(this_, FolderSyncSendEmptyPanel)) && hwnd != WindowHandleValue(WndAt(this_, FolderSyncUnderZeroPanel)))
            {
                // UnderZero is re-enabled and shown only when its flag says it is hidden, so
                // repeated cursor messages don't repeat the show call.
                if (*IntAt(this_, FolderSyncUnderZeroHidden) != 0)
                {
                    CWnd* pUnderZero = WndAt(this_, FolderSyncUnderZeroPanel);
                    WndEnableWindow(pUnderZero, 1);
                    WndShowWindow(pUnderZero, 5);
                    *IntAt(this_, FolderSyncUnderZeroHidden) = 0;
                }
                WndShowWindow(WndAt(this_, FolderSyncUnderTwoPanel), 0);
                *IntAt(this_, FolderSyncUnderTwoHidden) = 1;
                WndShowWindow(WndAt(this_, FolderSyncSendEmptyPanel), 0);
                *IntAt(this_, FolderSyncSendEmptyHidden) = 1;
            }
        }
        // Default processing runs on every path, so cursor handling still happens after the panel
        // bookkeeping.
        return WndDefault((CWnd*)this_);
    }
    internal static unsafe void set_configure_only(HSMMainDlg* this_, int bConFigureOnly) { *IntAt(this_, MainConfigureOnly) = bConFigureOnly; }
    internal static unsafe CRuntimeClass* GetNetworkModeBaseClass() { return GetDialogClass(); }
    internal static unsafe void DoDataExchange(HSMAdvNetworkModeDlg* this_, CDataExchange* pDX) { }
    internal static unsafe AFX_MSGMAP* _get_this_message_map(HSMAdvNetworkModeDlg* this_) { return GetNetworkModeMessageMap(); }
    /// <summary>
    /// Both radio handlers first change the mode content and then refresh the settings button, so
    /// the button can see the new content state.
    /// </summary>
    internal static unsafe void OnRadioModeStart(HSMAdvNetworkModeDlg* this_) { EnableModeContent(this_); m_pBtnSettings_EnableWindow(this_); }
    internal static unsafe void OnRadioModeStop(HSMAdvNetworkModeDlg* this_) { DisableModeContent(this_); m_pBtnSettings_EnableWindow(this_); }
    /// <summary>
    /// Returns the stored count field directly; no entries are walked.
    /// </summary>
    internal static unsafe int GetCount(IntStringMap* this_) { return *IntAt(this_, MapCount); }
    /// <summary>
    /// GetValueRef supplies the slot for the key, and the string is assigned into it.
    /// </summary>
    internal static unsafe void SetAt(IntStringMap* this_, int key, ATL.CStringW* newValue) { StringAssign(GetValueRef(this_, key), newValue); }
    internal static unsafe void CAssoc_dtor(IntStringMap.CAssoc* this_) { StringDestruct((ATL.CStringW*)((nint)this_ + MapEntryValue)); }
    internal static unsafe void CPair_dtor(IntStringMap.CPair* this_) { StringDestruct((ATL.CStringW*)((nint)this_ + MapEntryValue)); }
    /// <summary>
    /// Both constructors write the key into the first int and construct the string at offset 4,
    /// matching the layout the destructors tear down.
    /// </summary>
    internal static unsafe IntStringMap.CAssoc* CAssoc_ctor(IntStringMap.CAssoc* this_, int key) { *(int*)this_ = key; StringConstruct((ATL.CStringW*)((nint)this_ + MapEntryValue)); return this_; }
    internal static unsafe IntStringMap.CPair* CPair_ctor(IntStringMap.CPair* this_, int keyval) { *(int*)this_ = keyval; StringConstruct((ATL.CStringW*)((nint)this_ + MapEntryValue)); return this_; }
    /// <summary>
    /// Follows the equality-helper convention: 1 when both ints are equal and 0 otherwise. A null
    /// pointer raises AfxThrowInvalidArgException before any dereference.
    /// </summary>
    internal static unsafe int CompareElements(int* pElement1, int* pElement2) { if (pElement1 == null || pElement2 == null) { AfxThrowInvalidArgException(); } return *pElement1 == *pElement2 ? 1 : 0; }
    internal static unsafe WLRemoting.IEthAdapterObject EthObject(CEthTrayFrame* this_) { return GetEthAdapterObject((EthAdapterRoot*)((nint)this_ + TrayFrameAdapterRoot)); }
    internal static unsafe WLRemoting.IWWanAdapterObject WWanObject(CWWanTrayFrame* this_) { return GetWWanAdapterObject((WWanAdapterRoot*)((nint)this_ + TrayFrameAdapterRoot)); }
    internal static unsafe CRuntimeClass* GetNetworkStatusBaseClass() { return GetDialogClass(); }
    internal static unsafe void DoDataExchange(HSMAdvNetworkStatusDlg* this_, CDataExchange* pDX) { }
    internal static unsafe AFX_MSGMAP* _get_this_message_map(HSMAdvNetworkStatusDlg* this_) { return GetNetworkStatusMessageMap(); }
    /// <summary>
    /// Timer 1001 is killed, the Ethernet status view is refreshed, and then the timer is restarted
    /// at 5000 ms. The next tick therefore comes five seconds after the refresh finishes rather
    /// than on a fixed schedule. Other timer IDs go straight to default handling.
    /// </summary>
    internal static unsafe void OnTimer(HSMAdvNetworkStatusDlg* this_, uint nIDEvent)
    {
        if (nIDEvent == 1001)
        {
            KillTimer(WindowHandleOf(this_), 1001);
            InitViewEthStatus(this_);
            SetTimer(WindowHandleOf(this_), 1001, 5000, null);
        }
        WndDefault((CWnd*)this_);
    }
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsDifferent(ATL.CStringW* str1, ATL.CStringW* str2)
    {
        // Compares str1 with str2's raw buffer; any nonzero result means different, returned as a
        // one-byte bool for native callers.
        return StringCompare(str1, StringGetString((ATL.CSimpleStringW*)str2)) != 0;
    }
    [SecuritySafeCritical]
    internal static unsafe WLRemoting.IEthAdapterObject GetEthAdapterObject(EthAdapterRoot* root) { return (WLRemoting.IEthAdapterObject)((GCHandle)new IntPtr(*(int*)root)).Target; }
    [SecuritySafeCritical]
    internal static unsafe WLRemoting.IWWanAdapterObject GetWWanAdapterObject(WWanAdapterRoot* root) { return (WLRemoting.IWWanAdapterObject)((GCHandle)new IntPtr(*(int*)root)).Target; }
    internal static unsafe CRuntimeClass* GetSharedBaseClass() { return GetDialogClass(); }
    /// <summary>
    /// Exchanges the port edit control with the uint field, then validates it against 1 to 65535,
    /// the usable TCP/UDP port range. Out-of-range input fails validation in the usual DDV way.
    /// </summary>
    internal static unsafe void DoDataExchange(HSMAdvSharedDlg* this_, CDataExchange* pDX)
    {
        uint* e = (uint*)((nint)this_ + SharedPortValue);
        DDX_Text(pDX, IDC_SHARED_PORT, e);
        DDV_MinMaxUInt(pDX, *e, 1, 65535);
    }
    internal static unsafe AFX_MSGMAP* _get_this_message_map(HSMAdvSharedDlg* this_) { return GetSharedMessageMap(); }
    /// <summary>
    /// The base colour handler picks the brush, and controls 1334 to 1336 also get a transparent
    /// background (SetBkMode 1) so their text draws over the parent's background.
    /// </summary>
    internal static unsafe HBRUSH__* OnCtlColor(HSMAdvSharedDlg* this_, CDC* pDC, CWnd* pWnd, uint nCtlColor) { HBRUSH__* hbr = DialogOnCtlColor((CWnd*)this_, pDC, pWnd, nCtlColor); if ((WndGetDlgCtrlId(pWnd) == 1334) || (WndGetDlgCtrlId(pWnd) == 1335) || (WndGetDlgCtrlId(pWnd) == 1336)) { DcSetBkMode(pDC, 1); } return hbr; }
    /// <summary>
    /// XOR with 1 flips 0 to 1 and 1 to 0, and the button's pressed look follows the new value. A
    /// stored 2 would become 3, which still counts as pressed. The two toggles below work the same
    /// way on their own byte and button.
    /// </summary>
    internal static unsafe void UpdateGuestEnable(HSMAdvSharedDlg* this_) { byte _30 = (byte)(*ByteAt(this_, SharedGuestEnabled) ^ 1u); *ByteAt(this_, SharedGuestEnabled) = _30; if (_30 != 0) { BcmBitmapButtonSetPressed(ButtonAt(this_, SharedGuestButton), true); } else { BcmBitmapButtonSetPressed(ButtonAt(this_, SharedGuestButton), false); } }
    internal static unsafe void UpdateInbanEnable(HSMAdvSharedDlg* this_) { byte _52 = (byte)(*ByteAt(this_, SharedInbandEnabled) ^ 1u); *ByteAt(this_, SharedInbandEnabled) = _52; if (_52 != 0) { BcmBitmapButtonSetPressed(ButtonAt(this_, SharedInbandButton), true); } else { BcmBitmapButtonSetPressed(ButtonAt(this_, SharedInbandButton), false); } }
    internal static unsafe void UpdateW70Enable(HSMAdvSharedDlg* this_) { byte _74 = (byte)(*ByteAt(this_, SharedW70Enabled) ^ 1u); *ByteAt(this_, SharedW70Enabled) = _74; if (_74 != 0) { BcmBitmapButtonSetPressed(ButtonAt(this_, SharedW70Button), true); } else { BcmBitmapButtonSetPressed(ButtonAt(this_, SharedW70Button), false); } }
    /// <summary>
    /// Despite its name, this applies the shared settings and does not enable any window.
    /// </summary>
    internal static unsafe void m_pBtnOK_EnableWindow(HSMAdvSharedDlg* this_) { ApplySharedSettings(this_); }
    internal static unsafe void OnBnClickedBtnTabInband(HSMAdvSharedDlg* this_) { }
    internal static unsafe CRuntimeClass* GetWpsSettingsBaseClass() { return GetDialogClass(); }
    internal static unsafe void DoDataExchange(HSMAdvWpsSettingsDlg* this_, CDataExchange* pDX) { }
    internal static unsafe AFX_MSGMAP* _get_this_message_map(HSMAdvWpsSettingsDlg* this_) { return GetWpsSettingsMessageMap(); }
    internal static unsafe void OnBnClickedBtnWps(HSMAdvWpsSettingsDlg* this_)
    {
        // BM_SETCHECK (243) sets the native radio state, and BcmBitmapButtonSetPressed keeps the
        // bitmap drawing in step. Both pairs must agree.
        SendMessageW(WindowHandleOf(ButtonAt(this_, WpsMethodsRadio)), 243, 1, 0);
        SendMessageW(WindowHandleOf(ButtonAt(this_, Aps2WpsMethodsRadio)), 243, 0, 0);
        BcmBitmapButtonSetPressed(ButtonAt(this_, WpsMethodsRadio), true);
        BcmBitmapButtonSetPressed(ButtonAt(this_, Aps2WpsMethodsRadio), false);
        // Choosing WPS disables control 1356 while keeping the start control enabled; the APS2WPS
        // handler below enables 1356 instead.
        WndEnableWindow(WndGetDlgItem((CWnd*)this_, 1356), 0);
        WndEnableWindow(WndGetDlgItem((CWnd*)this_, IDC_WPS_START), 1);
        *(sbyte*)((nint)this_ + WpsIsAps2Wps) = 0;
    }
    internal static unsafe void OnBnClickedBtnAps2Wps(HSMAdvWpsSettingsDlg* this_)
    {
        SendMessageW(WindowHandleOf(ButtonAt(this_, WpsMethodsRadio)), 243, 0, 0);
        SendMessageW(WindowHandleOf(ButtonAt(this_, Aps2WpsMethodsRadio)), 243, 1, 0);
        BcmBitmapButtonSetPressed(ButtonAt(this_, Aps2WpsMethodsRadio), true);
        BcmBitmapButtonSetPressed(ButtonAt(this_, WpsMethodsRadio), false);
        WndEnableWindow(WndGetDlgItem((CWnd*)this_, 1356), 1);
        WndEnableWindow(WndGetDlgItem((CWnd*)this_, IDC_WPS_START), 1);
        *(sbyte*)((nint)this_ + WpsIsAps2Wps) = 1;
    }
    /// <summary>
    /// Shows (1, SW_SHOWNORMAL) or hides controls 1333 and 1356 together; any nonzero bShow counts
    /// as show, and a missing control is skipped.
    /// </summary>
    internal static unsafe void ShowCtrls(HSMAdvWpsSettingsDlg* this_, int bShow) { CWnd* pStaticForApPin; CWnd* pApPin; int nShow = bShow != 0 ? 1 : 0; pApPin = WndGetDlgItem((CWnd*)this_, 1333); if (pApPin != null) { WndShowWindow(pApPin, nShow); } pStaticForApPin = WndGetDlgItem((CWnd*)this_, 1356); if (pStaticForApPin != null) { WndShowWindow(pStaticForApPin, nShow); } }
    /// <summary>
    /// Sets the one-shot flag consumed by OnQuerySimpleConfigFromOthers; despite its name it
    /// touches no window.
    /// </summary>
    internal static unsafe void m_pBtnWPS_EnableWindow(HSMMainDlg* this_) { *IntAt(this_, MainWps) = 1; }
    internal static unsafe int GetEnableId(CVirtualWlBaseTrayFrame* this_) { return *IntAt(this_, TrayFrameEnableId); }
    internal static unsafe int GetWiFiDirectReady(HSMDiscoveredDeviceDlg* this_) { return *IntAt(this_, DiscoveredWiFiDirectReady); }
    internal static unsafe CRuntimeClass* GetConfigurePageBaseClass() { return GetDialogClass(); }
    internal static unsafe void DoDataExchange(HSMConfigurePageDlg* this_, CDataExchange* pDX) { }
    internal static unsafe AFX_MSGMAP* _get_this_message_map(HSMConfigurePageDlg* this_) { return GetConfigurePageMessageMap(); }
    internal static unsafe void OnInitDialog(HSMConfigurePageDlg* this_)
    {
        *IntAt(this_, ConfigPageBrush) = (int)(nint)CreateSolidBrush(0xE3E3E3);

        // Each block subclasses a dialog item into its bitmap-button object, loads its bitmaps by
        // resource ID, and then sets move, resize, font or text-colour options. Subclassing has to
        // come first so the later calls act on an attached control.
        CBCMBitmapButton* pChannelDown = ButtonAt(this_, ConfigPageChannelDownButton);
        BcmBitmapButtonSubclassDlgItem(pChannelDown, 1296, (CWnd*)this_);
        BitmapButtonLoadBitmaps((CBitmapButton*)pChannelDown, 184, 185, 0, 0);
        BcmBitmapButtonSetMove(pChannelDown, false);
        BcmBitmapButtonSetResizeBitmap(pChannelDown, false);

        CBCMBitmapButton* pApDown = ButtonAt(this_, ConfigPageApDownButton);
        BcmBitmapButtonSubclassDlgItem(pApDown, 1301, (CWnd*)this_);
        BitmapButtonLoadBitmaps((CBitmapButton*)pApDown, 184, 185, 0, 0);
        BcmBitmapButtonSetMove(pApDown, false);
        BcmBitmapButtonSetResizeBitmap(pApDown, false);

        CBCMBitmapButton* pDeleteProfile = ButtonAt(this_, ConfigPageDeleteProfileButton);
        BcmBitmapButtonSubclassDlgItem(pDeleteProfile, 1294, (CWnd*)this_);
        BitmapButtonLoadBitmaps((CBitmapButton*)pDeleteProfile, 172, 188, 0, 0);
        BcmBitmapButtonSetFontHeight(pDeleteProfile, 15);
        BcmBitmapButtonSetFontWeight(pDeleteProfile, 600);
        BcmBitmapButtonSetMove(pDeleteProfile, true);

        CBCMBitmapButton* pSimpleConfig = ButtonAt(this_, ConfigPageSimpleConfigButton);
        BcmBitmapButtonSubclassDlgItem(pSimpleConfig, 1323, (CWnd*)this_);
        BitmapButtonLoadBitmaps((CBitmapButton*)pSimpleConfig, 210, 210, 209, 208);
        BcmBitmapButtonSetMove(pSimpleConfig, true);
        BcmBitmapButtonSetFontWeight(pSimpleConfig, 600);
        BcmBitmapButtonSetResizeBitmap(pSimpleConfig, false);

        CBCMBitmapButton* pAdvSettings = ButtonAt(this_, ConfigPageAdvSettingsButton);
        BcmBitmapButtonSubclassDlgItem(pAdvSettings, 1325, (CWnd*)this_);
        BitmapButtonLoadBitmaps((CBitmapButton*)pAdvSettings, 210, 210, 209, 208);
        BcmBitmapButtonSetMove(pAdvSettings, true);
        BcmBitmapButtonSetFontWeight(pAdvSettings, 600);
        BcmBitmapButtonSetResizeBitmap(pAdvSettings, false);

        CBCMBitmapButton* pDefaultSettings = ButtonAt(this_, ConfigPageDefaultSettingsButton);
        BcmBitmapButtonSubclassDlgItem(pDefaultSettings, 1327, (CWnd*)this_);
        BitmapButtonLoadBitmaps((CBitmapButton*)pDefaultSettings, 168, 168, 2310, 2311);
        BcmBitmapButtonSetMove(pDefaultSettings, true);
        BcmBitmapButtonSetResizeBitmap(pDefaultSettings, true);
        BcmBitmapButtonSetTextColorWhite(pDefaultSettings, true);

        CBCMBitmapButton* pReset = ButtonAt(this_, ConfigPageResetButton);
        BcmBitmapButtonSubclassDlgItem(pReset, 1324, (CWnd*)this_);
        BitmapButtonLoadBitmaps((CBitmapButton*)pReset, 168, 168, 2310, 2311);
        BcmBitmapButtonSetMove(pReset, true);
        BcmBitmapButtonSetResizeBitmap(pReset, true);
        BcmBitmapButtonSetTextColorWhite(pReset, true);

        CBCMBitmapButton* pCustomSettingsOk = ButtonAt(this_, ConfigPageCustomSettingsOkButton);
        BcmBitmapButtonSubclassDlgItem(pCustomSettingsOk, 1326, (CWnd*)this_);
        BitmapButtonLoadBitmaps((CBitmapButton*)pCustomSettingsOk, 168, 168, 2310, 2311);
        BcmBitmapButtonSetMove(pCustomSettingsOk, true);
        BcmBitmapButtonSetResizeBitmap(pCustomSettingsOk, true);
        BcmBitmapButtonSetTextColorWhite(pCustomSettingsOk, true);

        // ORs 13 (the SS_OWNERDRAW value for static controls) into each listed control's GWL_STYLE
        // (-16) bits. This assumes every listed ID exists, because the handle read has no null
        // check.
        void AddStaticStyle(int nID)
        {
            CWnd* pStatic = WndGetDlgItem((CWnd*)this_, nID);
            int winStyle = GetWindowLongW(WindowHandleOf(pStatic), -16) | 13;
            SetWindowLongW(WindowHandleOf(pStatic), -16, winStyle);
        }
        AddStaticStyle(1287);
        AddStaticStyle(1289);
        AddStaticStyle(1305);
        AddStaticStyle(1290);
        AddStaticStyle(1304);
        AddStaticStyle(1297);
        AddStaticStyle(1298);
        AddStaticStyle(1302);
        AddStaticStyle(1295);
        AddStaticStyle(1300);
    }
    /// <summary>
    /// Controls 1296 and 1301 get a transparent background and the gray brush. Every colour type
    /// other than 1 (CTLCOLOR_EDIT) also gets the gray brush, so only edit controls keep the base
    /// handler's brush.
    /// </summary>
    internal static unsafe HBRUSH__* OnCtlColor(HSMConfigurePageDlg* this_, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        HBRUSH__* hbr = DialogOnCtlColor((CWnd*)this_, pDC, pWnd, nCtlColor);
        HBRUSH__* hBrushStatusStatic = (HBRUSH__*)(nint)(*IntAt(this_, ConfigPageBrush));
        if ((WndGetDlgCtrlId(pWnd) == 1296) || (WndGetDlgCtrlId(pWnd) == 1301)) { DcSetBkMode(pDC, 1); return hBrushStatusStatic; }
        if (nCtlColor != 1) { return hBrushStatusStatic; }
        return hbr;
    }
    internal static unsafe void UpdateOtherGUIWhenSimpleConfigOpen(HSMConfigurePageDlg* this_) { SwitchtoSimpleConfigResult(this_); }
    /// <summary>
    /// Timer 1001 is treated as the failure signal; default handling runs for every timer ID.
    /// </summary>
    internal static unsafe void OnTimer(HSMConfigurePageDlg* this_, uint nIDEvent) { if (nIDEvent == 1001) { OnFailed(this_); } WndDefault((CWnd*)this_); }
    /// <summary>
    /// Flips the shown byte and sets the channel button's pressed state, enabling or disabling
    /// controls 1299 and 1323 to match. Whatever the new state is, control 1311 on the owner dialog
    /// is enabled.
    /// </summary>
    internal static unsafe void ToggleRegDomainEditCtrlStatus(HSMConfigurePageDlg* this_)
    {
        CWnd* pRegDomainEditCtrl = WndGetDlgItem((CWnd*)this_, 1299);
        CWnd* pRegDomainButtonCtrl = WndGetDlgItem((CWnd*)this_, 1323);
        byte bChecked = (byte)(*ByteAt(this_, ConfigPageRegDomainShown) ^ 1u);
        *ByteAt(this_, ConfigPageRegDomainShown) = bChecked;
        if (bChecked != 0)
        {
            BcmBitmapButtonSetPressed(ButtonAt(this_, ConfigPageChannelDownButton), true);
            WndEnableWindow(pRegDomainEditCtrl, 1);
            WndEnableWindow(pRegDomainButtonCtrl, 1);
        }
        else
        {
            BcmBitmapButtonSetPressed(ButtonAt(this_, ConfigPageChannelDownButton), false);
            WndEnableWindow(pRegDomainEditCtrl, 0);
            WndEnableWindow(pRegDomainButtonCtrl, 0);
        }
        WndEnableWindow(WndGetDlgItem((CWnd*)(nint)(*IntAt(this_, ConfigPageOwner)), 1311), 1);
    }
    /// <summary>
    /// Both highlight handlers send the owner main dialog to page 1, with sub-page 4 or 5 passed
    /// through to SwitchToHelpPage.
    /// </summary>
    internal static unsafe void OnAdvSettingsTabHightlight(HSMConfigurePageDlg* this_) { OnSelChangedTabDialogs((HSMMainDlg*)(nint)(*IntAt(this_, ConfigPageOwner)), 1, 4); }
    internal static unsafe void OnSimpleTabHighlight(HSMConfigurePageDlg* this_) { OnSelChangedTabDialogs((HSMMainDlg*)(nint)(*IntAt(this_, ConfigPageOwner)), 1, 5); }
    internal static unsafe CRuntimeClass* GetDiscoveredDeviceBaseClass() { return GetDialogClass(); }
    internal static unsafe void DoDataExchange(HSMDiscoveredDeviceDlg* this_, CDataExchange* pDX) { }
    internal static unsafe AFX_MSGMAP* _get_this_message_map(HSMDiscoveredDeviceDlg* this_) { return GetDiscoveredDeviceMessageMap(); }
    internal static unsafe void OnDestroy(HSMDiscoveredDeviceDlg* this_) { WndOnDestroy((CWnd*)this_); }
    /// <summary>
    /// Controls 1389 and 1430 use the title brush stored at DiscoveredTitleBrush; all others keep
    /// the base brush.
    /// </summary>
    internal static unsafe HBRUSH__* OnCtlColor(HSMDiscoveredDeviceDlg* this_, CDC* pDC, CWnd* pWnd, uint nCtlColor) { HBRUSH__* hbr = DialogOnCtlColor((CWnd*)this_, pDC, pWnd, nCtlColor); if ((WndGetDlgCtrlId(pWnd) == 1389) || (WndGetDlgCtrlId(pWnd) == 1430)) { hbr = (HBRUSH__*)(nint)(*IntAt(this_, DiscoveredTitleBrush)); } return hbr; }
    /// <summary>
    /// Handles WM_COMMAND (273) with notification code 0 and command ID 5000 or above as a connect
    /// choice whose index is the ID minus 5000. For example, ID 5003 connects entry 3. All other
    /// messages fall back to the base window procedure.
    /// </summary>
    internal static unsafe int DoUserMsg(HSMDiscoveredDeviceDlg* this_, uint message, uint wp, int lp) { if (message == 273 && (ushort)(wp >> 16) == 0) { uint cmd = (ushort)wp; if (cmd >= 5000) { CompleteConnect(this_, (int)cmd - 5000); return 0; } } return CWndWindowProc((CWnd*)this_, message, wp, lp); }
    /// <summary>
    /// A connected state counts only when the reason is connect-complete. Returning to idle always
    /// clears the counter, and it also finishes the connection when the reason is connect-complete.
    /// </summary>
    internal static unsafe void OnEnumDeviceStateChanged(HSMDiscoveredDeviceDlg* this_, _PEERNET_WFD_STATE state, _PEERNET_WFD_STATE_CHANGE_REASON stateChangeReason)
    {
        if (state != _PEERNET_WFD_STATE.PEERNET_WFD_STATE_IDLE)
        {
            if (state == _PEERNET_WFD_STATE.PEERNET_WFD_STATE_CONNECTED && stateChangeReason == _PEERNET_WFD_STATE_CHANGE_REASON.PEERNET_WFD_STATE_CHANGE_REASON_CONNECT_COMPLETE) { HandleOneSecondTimer(this_); }
        }
        else
        {
            *IntAt(this_, DiscoveredTimerCount) = 0;
            if (stateChangeReason == _PEERNET_WFD_STATE_CHANGE_REASON.PEERNET_WFD_STATE_CHANGE_REASON_CONNECT_COMPLETE) { HandleOneSecondTimer(this_); }
        }
    }
    /// <summary>
    /// Updates the status, marks Wi-Fi Direct ready, and posts WM_CLOSE (16). Posting instead of
    /// sending lets the current handler return before the dialog closes.
    /// </summary>
    internal static unsafe void HandleOneSecondTimer(HSMDiscoveredDeviceDlg* this_) { UpdateConnectionStatus(this_); *IntAt(this_, DiscoveredWiFiDirectReady) = 1; PostMessageW(WindowHandleOf(this_), 16, 0, 0); }
    internal static unsafe CRuntimeClass* GetHelpPageBaseClass() { return GetDialogClass(); }
    internal static unsafe void DoDataExchange(HSMHelpPageDlg* this_, CDataExchange* pDX) { }
    internal static unsafe AFX_MSGMAP* _get_this_message_map(HSMHelpPageDlg* this_) { return GetHelpPageMessageMap(); }
    internal static unsafe HBRUSH__* OnCtlColor(HSMHelpPageDlg* this_, CDC* pDC, CWnd* pWnd, uint nCtlColor) { return DialogOnCtlColor((CWnd*)this_, pDC, pWnd, nCtlColor); }
    /// <summary>
    /// Records bShow in the last-state byte, then shows (5) or hides (0) controls 1309, 1307 and
    /// 1308 together.
    /// </summary>
    internal static unsafe void RefreshSimpleConfigHelpMessage(HSMHelpPageDlg* this_, [MarshalAs(UnmanagedType.U1)] bool bShow) { CWnd* pFirstHBar; CWnd* pSimpleContet; CWnd* pstaForSimle1 = WndGetDlgItem((CWnd*)this_, 1309); pFirstHBar = WndGetDlgItem((CWnd*)this_, 1307); pSimpleContet = WndGetDlgItem((CWnd*)this_, 1308); *(bool*)((nint)this_ + HelpLastState) = bShow; if (bShow) { WndShowWindow(pstaForSimle1, 5); WndShowWindow(pFirstHBar, 5); WndShowWindow(pSimpleContet, 5); } else { WndShowWindow(pstaForSimle1, 0); WndShowWindow(pFirstHBar, 0); WndShowWindow(pSimpleContet, 0); } }
    /// <summary>
    /// Unchecks the AP-on radio and checks AP-off through BM_SETCHECK, then shows the simple-config
    /// help text.
    /// </summary>
    internal static unsafe void SelectApOff(HSMHelpPageDlg* this_)
    {
        SendMessageW(WindowHandleOf(ButtonAt(this_, HelpApOnButton)), 243, 0, 0);
        SendMessageW(WindowHandleOf(ButtonAt(this_, HelpApOffButton)), 243, 1, 0);
        RefreshSimpleConfigHelpMessage(this_, true);
    }
    /// <summary>
    /// Asks the owner main dialog to arm its refresh timer with chapter 1001.
    /// </summary>
    internal static unsafe void CheckButton(HSMHelpPageDlg* this_) { HandleTimerControl((HSMMainDlg*)(nint)(*IntAt(this_, HelpOwner)), 1001); }
    internal static double DiffTime(long _Time1, long _Time2) { return _difftime64(_Time1, _Time2); }
    internal static unsafe long GetTime(long* _Time) { return _time64(_Time); }
    /// <summary>
    /// Sends WM_SETICON (128) with bBigIcon as the size selector and returns the icon previously
    /// set for that size.
    /// </summary>
    internal static unsafe HICON__* CBCMBitmapButton_InitIcon(CWnd* b, HICON__* hIcon, int bBigIcon) { return (HICON__*)(nint)SendMessageW(WindowHandleOf(b), 128, (uint)bBigIcon, (int)(nint)hIcon); }
    /// <summary>
    /// Binds dialog control 1304 to the embedded tab control, so MFC attaches it and later tab
    /// messages have a valid handle.
    /// </summary>
    internal static unsafe void DoDataExchange(HSMMainDlg* this_, CDataExchange* pDX) { DDX_Control(pDX, 1304, WndAt(this_, MainTabControl)); }
    internal static unsafe AFX_MSGMAP* _get_this_message_map(HSMMainDlg* this_) { return GetMainMessageMap(); }
    /// <summary>
    /// Records the requested page first, then acts only when the tab control has a handle and the
    /// page is 0 to 2. The uint cast rejects negatives, e.g. -1 becomes 4294967295. It selects the
    /// tab (TCM_SETCURSEL 4876), refreshes dependent controls, and checks the one button for that
    /// page. Page 1 also opens sub-page nSubPage unless it is -1.
    /// </summary>
    internal static unsafe void OnSelChangedTabDialogs(HSMMainDlg* this_, int nOpenTabPage, int nSubPage)
    {
        *IntAt(this_, MainCurTabPage) = nOpenTabPage;
        CWnd* pTabCtrl = WndAt(this_, MainTabControl);
        if (pTabCtrl != null)
        {
            if (WindowHandleValue(pTabCtrl) != 0 && (uint)nOpenTabPage <= 2u)
            {
                SendMessageW(WindowHandleOf(pTabCtrl), 4876, (uint)nOpenTabPage, 0);
                RenewSaveAndDeleteAndChannelSelection(this_);
                int iCurSel = *IntAt(this_, MainCurTabPage);
                if (2 == iCurSel)
                {
                    SendMessageW(WindowHandleOf(ButtonAt(this_, MainConnectionsButton)), 243, 0, 0);
                    SendMessageW(WindowHandleOf(ButtonAt(this_, MainSettingButton)), 243, 0, 0);
                    SendMessageW(WindowHandleOf(ButtonAt(this_, MainAboutButton)), 243, 1, 0);
                }
                else if (1 == iCurSel)
                {
                    SendMessageW(WindowHandleOf(ButtonAt(this_, MainConnectionsButton)), 243, 0, 0);
                    SendMessageW(WindowHandleOf(ButtonAt(this_, MainAboutButton)), 243, 0, 0);
                    SendMessageW(WindowHandleOf(ButtonAt(this_, MainSettingButton)), 243, 1, 0);
                    if (-1 != nSubPage) { SwitchToHelpPage((CWnd*)(nint)(*IntAt(this_, MainSubPageHost)), nSubPage); }
                }
                else
                {
                    SendMessageW(WindowHandleOf(ButtonAt(this_, MainSettingButton)), 243, 0, 0);
                    SendMessageW(WindowHandleOf(ButtonAt(this_, MainAboutButton)), 243, 0, 0);
                    SendMessageW(WindowHandleOf(ButtonAt(this_, MainConnectionsButton)), 243, 1, 0);
                }
            }
        }
    }
    /// <summary>
    /// Adds the same style bits as AddStaticStyle to title control 1302 before creating the tab
    /// dialogs.
    /// </summary>
    internal static unsafe void UpdateShowTabDialog(HSMMainDlg* this_) { m_pBtnHelp_EnableWindow(this_); CWnd* pStaTitle = WndGetDlgItem((CWnd*)this_, 1302); int winStyle = GetWindowLongW(WindowHandleOf(pStaTitle), -16) | 13; SetWindowLongW(WindowHandleOf(pStaTitle), -16, winStyle); InitTabDialogs(this_); }
    internal static unsafe HICON__* m_GetMainIcon(HSMMainDlg* this_) { return (HICON__*)(nint)(*IntAt(this_, MainIcon)); }
    /// <summary>
    /// Setting the result to 0 allows every tab selection change to proceed.
    /// </summary>
    internal static unsafe void OnSelChangingTabDialogs(HSMMainDlg* this_, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
    }
    /// <summary>
    /// Releasing capture and sending WM_NCLBUTTONDOWN (161) with HTCAPTION (2) makes a click
    /// anywhere in the client area start a window drag.
    /// </summary>
    internal static unsafe void OnLButtonDown(HSMMainDlg* this_, uint nFlags, CPoint point)
    {
        ReleaseCapture();
        SendMessageW(WindowHandleOf(this_), 161, 2, 0);
        WndDefault((CWnd*)this_);
    }
    internal static unsafe HBRUSH__* OnCtlColor(HSMMainDlg* this_, CDC* pDC, CWnd* pWnd, uint nCtlColor) { return DialogOnCtlColor((CWnd*)this_, pDC, pWnd, nCtlColor); }
    /// <summary>
    /// Reads the current tab with TCM_GETCURSEL (4875). If page 0 is already selected, it only
    /// re-checks the Connections button. Otherwise it selects page 0, updates the page field,
    /// refreshes dependent controls and sets all three button checks. The Setting and About
    /// handlers follow the same pattern for pages 1 and 2.
    /// </summary>
    internal static unsafe void OnBnClickedButtonConnections(HSMMainDlg* this_)
    {
        HWND__* hTabCtrl = WindowHandleOf(WndAt(this_, MainTabControl));
        if (0 == SendMessageW(hTabCtrl, 4875, 0, 0))
        {
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainConnectionsButton)), 243, 1, 0);
        }
        else
        {
            SendMessageW(WindowHandleOf(WndAt(this_, MainTabControl)), 4876, 0, 0);
            *IntAt(this_, MainCurTabPage) = 0;
            RenewSaveAndDeleteAndChannelSelection(this_);
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainConnectionsButton)), 243, 1, 0);
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainSettingButton)), 243, 0, 0);
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainAboutButton)), 243, 0, 0);
        }
    }
    internal static unsafe void OnBnClickedButtonSetting(HSMMainDlg* this_)
    {
        HWND__* hTabCtrl = WindowHandleOf(WndAt(this_, MainTabControl));
        if (1 == SendMessageW(hTabCtrl, 4875, 0, 0))
        {
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainSettingButton)), 243, 1, 0);
        }
        else
        {
            SendMessageW(WindowHandleOf(WndAt(this_, MainTabControl)), 4876, 1, 0);
            *IntAt(this_, MainCurTabPage) = 1;
            RenewSaveAndDeleteAndChannelSelection(this_);
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainConnectionsButton)), 243, 0, 0);
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainSettingButton)), 243, 1, 0);
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainAboutButton)), 243, 0, 0);
        }
    }
    internal static unsafe void OnBnClickedButtonAbout(HSMMainDlg* this_)
    {
        HWND__* hTabCtrl = WindowHandleOf(WndAt(this_, MainTabControl));
        if (2 == SendMessageW(hTabCtrl, 4875, 0, 0))
        {
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainAboutButton)), 243, 1, 0);
        }
        else
        {
            SendMessageW(WindowHandleOf(WndAt(this_, MainTabControl)), 4876, 2, 0);
            *IntAt(this_, MainCurTabPage) = 2;
            RenewSaveAndDeleteAndChannelSelection(this_);
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainConnectionsButton)), 243, 0, 0);
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainSettingButton)), 243, 0, 0);
            SendMessageW(WindowHandleOf(ButtonAt(this_, MainAboutButton)), 243, 1, 0);
        }
    }
    /// <summary>
    /// ShowWindow 6 is SW_MINIMIZE.
    /// </summary>
    internal static unsafe void OnBnClickedMinimize(HSMMainDlg* this_) { WndShowWindow((CWnd*)this_, 6); }
    /// <summary>
    /// Both the close button and WM_CLOSE end the dialog through OnCancel.
    /// </summary>
    internal static unsafe void OnBnClickedClose(HSMMainDlg* this_) { DialogOnCancel((CDialog*)this_); }
    internal static unsafe void OnClose(HSMMainDlg* this_) { DialogOnCancel((CDialog*)this_); }
    /// <summary>
    /// Maps the current page to a refresh timer ID: 2 gives 1001, 1 gives 1002, 0 gives 1003, and
    /// any other value gives 1000.
    /// </summary>
    internal static unsafe void HandleRefreshStatus(HSMMainDlg* this_) { uint timerEventId = 1000; int iCurSelection = *IntAt(this_, MainCurTabPage); if (2 == iCurSelection) { timerEventId = 1001; } else if (1 == iCurSelection) { timerEventId = 1002; } else if (0 == iCurSelection) { timerEventId = 1003; } HandleTimerControl(this_, timerEventId); }
    /// <summary>
    /// The timer is armed on the owner window stored at MainOwner, not on this dialog.
    /// </summary>
    internal static unsafe void HandleTimerControl(HSMMainDlg* this_, uint chapter) { SetRefreshTimer((CWnd*)(nint)(*IntAt(this_, MainOwner)), chapter); }
    /// <summary>
    /// Timer 1001 re-asserts the check on the current page's button, and timer 1002 handles a saved
    /// profile. Every ID then reaches default handling.
    /// </summary>
    internal static unsafe void OnTimer(HSMMainDlg* this_, uint nIDEvent)
    {
        if (nIDEvent != 1001)
        {
            if (nIDEvent == 1002) { OnSavedProfile(this_); }
        }
        else
        {
            int nCurSel = *IntAt(this_, MainCurTabPage);
            if (2 == nCurSel) { SendMessageW(WindowHandleOf(ButtonAt(this_, MainAboutButton)), 243, 1, 0); }
            else if (1 == nCurSel) { SendMessageW(WindowHandleOf(ButtonAt(this_, MainSettingButton)), 243, 1, 0); }
            else if (0 == nCurSel) { SendMessageW(WindowHandleOf(ButtonAt(this_, MainConnectionsButton)), 243, 1, 0); }
        }
        WndDefault((CWnd*)this_);
    }
    /// <summary>
    /// Consumes the flag set by m_pBtnWPS_EnableWindow: it enables control 1311 once and clears the
    /// flag, so later calls do nothing until the flag is set again.
    /// </summary>
    internal static unsafe void OnQuerySimpleConfigFromOthers(HSMMainDlg* this_) { if (1 == *IntAt(this_, MainWps)) { WndEnableWindow(WndGetDlgItem((CWnd*)this_, 1311), 1); *IntAt(this_, MainWps) = 0; } }
    /// <summary>
    /// Opens page 2; the sub-page -1 is ignored there because it applies only to page 1.
    /// </summary>
    internal static unsafe void SwitchToSimpleConfig(HSMMainDlg* this_) { OnSelChangedTabDialogs(this_, 2, -1); }
    internal static unsafe CRuntimeClass* GetWiFiDirectInviteBaseClass() { return GetDialogClass(); }
    internal static unsafe void DoDataExchange(HSMWiFiDirectInviteDlg* this_, CDataExchange* pDX) { }
    internal static unsafe AFX_MSGMAP* _get_this_message_map(HSMWiFiDirectInviteDlg* this_) { return GetWiFiDirectInviteMessageMap(); }
    /// <summary>
    /// Runs base destruction first, then destroys the stored icon and zeroes its field, so a second
    /// call finds 0 and skips DestroyIcon.
    /// </summary>
    internal static unsafe void OnDestroy(HSMWiFiDirectInviteDlg* this_) { WndOnDestroy((CWnd*)this_); uint icon = (uint)*IntAt(this_, InviteIcon); if (icon != 0) { DestroyIcon((HICON__*)(nint)icon); *IntAt(this_, InviteIcon) = 0; } }
}
