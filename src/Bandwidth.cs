// The program's own code that Module1.SoftApRfAwareAndNbm.cs and Module1.NbmDialogsAndProcessMap.cs call but do not hold: the ISM and SAP
// tray frames' menus, dialogs and maps, the SoftAP and RF-aware dialogs' workers, the bandwidth
// manager's (NBM) dialogs, pages and process list, the process map and vector, and their statics.
using System;
using WLRemoting;

internal unsafe partial class Module1
{
    // Dialog templates and their controls are resources, which are not in the sources: these ids
    // only tell the windows and controls apart.
    internal const ushort IDD_NBM_MAIN = 170, IDD_NBM_BANDWIDTH = 171, IDD_NBM_CONFIGURE = 172, IDD_NBM_HELP = 173,
        IDD_NBM_PROCESS = 174, IDD_NBM_ADDAPP = 175, IDD_SOFTAP = 176, IDD_RFAWARE = 177, IDD_NBM_OPTIONS = 178;
    /// <summary>
    /// These ids are keys in the message maps and arguments to the GetDlgItem lookups.
    /// BandwidthPageOnInitDialog walks IDC_NBM_PROCESSES through IDC_NBM_OPTIONS (1471 to 1473),
    /// and AddAppDlgOnInitDialog walks IDC_ADDAPP_FLS through IDC_ADDAPP_SETTING (1452 to 1454),
    /// each with a plain counting loop. Those two runs must therefore stay consecutive, or the
    /// loops touch the wrong controls.
    /// </summary>
    internal const int IDC_NBM_PAGE0 = 1305, IDC_NBM_PAGE1 = 1306, IDC_NBM_PAGE2 = 1307, IDC_NBM_CONFIGURE = 1322, IDC_NBM_DETAILS = 1446,
        IDC_NBM_PROCESSES = 1471, IDC_NBM_ADDAPP = 1472, IDC_NBM_OPTIONS = 1473, IDC_PROCESS_TOGGLE = 1468,
        IDC_ADDAPP_FLS = 1452, IDC_ADDAPP_NOFLS = 1453, IDC_ADDAPP_SETTING = 1454, IDC_ADDAPP_PANEL = 1463,
        IDC_SOFTAP_SSID = 1501, IDC_SOFTAP_KEY = 1502, IDC_SOFTAP_SHOWKEY = 1503, IDC_SOFTAP_APPLY = 1477,
        IDC_RF_APLIST = 4500, IDC_RF_CHANNELLIST = 4501;
    /// <summary>
    /// Both tray-frame maps route this command, through Afx.Command, to their own OnHelp handler.
    /// </summary>
    internal const uint ID_HELP = 0xE146;                 // MFC's help command
    /// <summary>
    /// BandwidthPageRequestRefresh sends it to the page's own window, and the page's map routes it
    /// to BandwidthPageOnRefreshProcess.
    /// </summary>
    internal const uint WM_REFRESHPROCESS = 0x8410;       // WM_APP + 1040: the process list changed

    private static TrayVtbl s_ismFrame, s_sapFrame;
    /// <summary>
    /// Each Vtbl is built with ??= the first time an object of its class is made, then shared by
    /// every later object of that class. Register supplies the Id that goes into the object's first
    /// word, and message dispatch finds the class's map through that Id.
    /// </summary>
    private static Vtbl s_nbmMain, s_nbmBandwidth, s_nbmConfigure, s_nbmHelp, s_nbmProcess, s_nbmAddApp, s_nbmOptions, s_softAp, s_rfAware, s_rfList;

    // ---- The virtual Wi-Fi base frame's OnCreate ----
    internal static int BaseTrayFrameOnCreate(CVirtualWlBaseTrayFrame* frame, tagCREATESTRUCTW* lpCreateStruct) => TrayFrameOnCreate((CTrayFrame*)frame, lpCreateStruct);

    // ---- CBCMBitmapButton's EnableWindow ----
    internal static void ButtonEnable(CBCMBitmapButton* button, bool bEnable) => EnableWindow(*(int*)((byte*)button + 32), bEnable ? 1 : 0);

    // ---- ISM and SAP tray frames: their dialog at +2736 ----
    /// <summary>A link change reaches the bandwidth manager while its dialog is open.</summary>
    internal static void IsmTrayFrameOnLinkChanged(CVirtualWlISMTrayFrame* frame, int bLinkUp)
    {
        // The base frame's link handling runs first, and only then is the bandwidth dialog told.
        OnPrimaryLinkChanged((CVirtualWlBaseTrayFrame*)frame, bLinkUp);
        int dialog = *(int*)((byte*)frame + 2736);
        // The dialog slot at +2736 is never cleared when its window is destroyed, so it can hold
        // an object whose window is gone. The dialog is therefore told only when the pointer is
        // nonzero and its HWND at +32 is still a window.
        if (dialog != 0 && IsWindow(*(int*)(dialog + 32)) != 0) MainDlgOnLinkChange((NBMMainDlg*)dialog, bLinkUp);
    }

    /// <summary>The ISM menu's id is a resource, not in the sources; the SAP menu is 131.</summary>
    internal static void IsmTrayFrameInitResourceMenu(CVirtualWlISMTrayFrame* frame) => MenuAttach((CMenu*)((byte*)frame + 120), LoadMenuW(AfxFindResourceHandle(132, 4), 132));

    /// <summary>Shows the frame's dialog at +2736, creating it first when it has no window.</summary>
    private static void OpenFrameDialog(void* frame, delegate*<void*, void*> create, ushort id)
    {
        // A frame has one dialog slot at +2736: the ISM frame keeps the bandwidth manager there,
        // the SAP frame the SoftAP dialog.
        CWnd* dialog = (CWnd*)*(int*)((byte*)frame + 2736);
        // A new object is made when the slot is empty or when its window has been destroyed. In
        // that second case the new pointer overwrites the old one in the slot.
        if (dialog == null || IsWindow(*(int*)((byte*)dialog + 32)) == 0)
        {
            // The callback (NbmMainDlgNew or SoftApDlgNew) builds the object and is handed the
            // frame. SoftApDlgNew keeps the frame at +160 for its link checks.
            dialog = (CWnd*)create(frame);
            *(int*)((byte*)frame + 2736) = (int)dialog;
            // The slot is written before DialogCreate, so code that runs during creation and reads
            // +2736 already sees the new object. Parent 0 makes the dialog a modeless top-level
            // window.
            DialogCreate((CDialog*)dialog, id, 0);
        }
        // 5 is SW_SHOW. It runs on every call, so a dialog that exists but is hidden appears again
        // without being recreated.
        WndShowWindow(dialog, 5);
        // The dialog's HWND at +32 is brought to the front, so a reopened dialog is not left
        // behind other windows.
        SetForegroundWindow(*(int*)((byte*)dialog + 32));
    }

    /// <summary>A dialog hidden by close (+168 cleared) may be shown again.</summary>
    internal static void IsmTrayFrameOpenBandwidthControl(CVirtualWlISMTrayFrame* frame)
    {
        int dialog = *(int*)((byte*)frame + 2736);
        // For a live dialog that close only hid, +168 is set again here. A newly created dialog
        // gets the flag from NbmMainDlgOnInitDialog instead, so both paths end with it set.
        if (dialog != 0 && IsWindow(*(int*)(dialog + 32)) != 0) *(int*)(dialog + 168) = 1;
        OpenFrameDialog(frame, &NbmMainDlgNew, IDD_NBM_MAIN);
    }
    /// <summary>
    /// This uses the same +2736 slot and show logic as the bandwidth dialog, but without the +168
    /// flag.
    /// </summary>
    internal static void SapTrayFrameOpenSoftApDialog(CVirtualWlSAPTrayFrame* frame) => OpenFrameDialog(frame, &SoftApDlgNew, IDD_SOFTAP);
    /// <summary>
    /// A click on the tray icon does what ID_TRAY_STATUS does in the frame's message map: it opens
    /// the main dialog.
    /// </summary>
    internal static void IsmTrayFrameHandleIconClick(CVirtualWlISMTrayFrame* frame) => IsmTrayFrameOpenMainDialog(frame);
    internal static void SapTrayFrameHandleIconClick(CVirtualWlSAPTrayFrame* frame) => SapTrayFrameOpenMainDialog(frame);

    /// <summary>Help opens the help file at a chapter, as the hotspot frame does (ShowHtmlHelpChapter).</summary>
    internal static void IsmTrayFrameShowHelp(CVirtualWlISMTrayFrame* frame, uint chapter) => ShowHtmlHelpChapter((int)frame, chapter);
    /// <summary>
    /// The frame pointer goes to ShowHtmlHelpChapter as an int, the same way the hotspot frame
    /// passes it.
    /// </summary>
    internal static void SapTrayFrameShowHelp(CVirtualWlSAPTrayFrame* frame, uint chapter) => ShowHtmlHelpChapter((int)frame, chapter);

    /// <summary>WM_DESTROY: the frame's dialogs (+2736 up to last) go with it, then the base's handling.</summary>
    private static void DestroyFrameDialogs(CTrayFrame* frame, int last)
    {
        // The slots run from 2736 up to and including last, 4 bytes apart. With last 2748 (ISM)
        // that is four slots, 2736, 2740, 2744 and 2748; with 2744 (SAP) it is three.
        for (int slot = 2736; slot <= last; slot += 4)
        {
            int dialog = *(int*)((byte*)frame + slot);
            // Empty slots and dialogs whose windows are already gone are skipped. The slots keep
            // their pointers afterwards.
            if (dialog != 0 && IsWindow(*(int*)(dialog + 32)) != 0) DestroyWindow(*(int*)(dialog + 32));
        }
        // The base frame's WM_DESTROY handling runs only after the child dialogs are gone.
        TrayFrameOnDestroy(frame);
    }
    /// <summary>
    /// The ISM frame's dialog slots end at 2748, so four slots are checked.
    /// </summary>
    internal static void IsmTrayFrameOnDestroy(CVirtualWlISMTrayFrame* frame) => DestroyFrameDialogs((CTrayFrame*)frame, 2748);
    /// <summary>
    /// The SAP frame's dialog slots end at 2744, so three slots are checked.
    /// </summary>
    internal static void SapTrayFrameOnDestroy(CVirtualWlSAPTrayFrame* frame) => DestroyFrameDialogs((CTrayFrame*)frame, 2744);

    /// <summary>
    /// Each map is built on the first call to its GetThisMessageMap and then returned from the
    /// static on every later call.
    /// </summary>
    private static AFX_MSGMAP* s_ismMap, s_sapMap;
    /// <summary>
    /// The ISM map is chained to the virtual tray frame's map, so messages it does not list fall
    /// through to the base frame. It takes WM_CREATE, WM_DESTROY, WM_INITMENUPOPUP, the 0x83EA
    /// icon-click message, and the status and help commands.
    /// </summary>
    internal static AFX_MSGMAP* IsmTrayFrameGetThisMessageMap() => s_ismMap != null ? s_ismMap : s_ismMap = Afx.Map(&VirtualTrayFrameGetThisMessageMap,
        Afx.On(0x0001, AfxSig.is_create, (void*)(delegate*<CVirtualWlISMTrayFrame*, tagCREATESTRUCTW*, int>)&IsmTrayFrameOnCreate),
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<CVirtualWlISMTrayFrame*, void>)&IsmTrayFrameOnDestroy),
        Afx.On(0x0117, AfxSig.v_menu_u_b, (void*)(delegate*<CVirtualWlISMTrayFrame*, CMenu*, uint, int, void>)&IsmTrayFrameOnInitMenuPopup),
        Afx.On(0x83EA, AfxSig.vv, (void*)(delegate*<CVirtualWlISMTrayFrame*, void>)&IsmTrayFrameOnClickTaskBarIcon),
        Afx.Command(ID_TRAY_STATUS, (void*)(delegate*<CVirtualWlISMTrayFrame*, void>)&IsmTrayFrameOpenMainDialog),
        Afx.Command(ID_HELP, (void*)(delegate*<CVirtualWlISMTrayFrame*, void>)&IsmTrayFrameOnHelp));
    /// <summary>
    /// The SAP frame's map has the same messages and base as the ISM map, with the SAP handlers.
    /// </summary>
    internal static AFX_MSGMAP* SapTrayFrameGetThisMessageMap() => s_sapMap != null ? s_sapMap : s_sapMap = Afx.Map(&VirtualTrayFrameGetThisMessageMap,
        Afx.On(0x0001, AfxSig.is_create, (void*)(delegate*<CVirtualWlSAPTrayFrame*, tagCREATESTRUCTW*, int>)&SapTrayFrameOnCreate),
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<CVirtualWlSAPTrayFrame*, void>)&SapTrayFrameOnDestroy),
        Afx.On(0x0117, AfxSig.v_menu_u_b, (void*)(delegate*<CVirtualWlSAPTrayFrame*, CMenu*, uint, int, void>)&SapTrayFrameOnInitMenuPopup),
        Afx.On(0x83EA, AfxSig.vv, (void*)(delegate*<CVirtualWlSAPTrayFrame*, void>)&SapTrayFrameOnClickTaskBarIcon),
        Afx.Command(ID_TRAY_STATUS, (void*)(delegate*<CVirtualWlSAPTrayFrame*, void>)&SapTrayFrameOpenMainDialog),
        Afx.Command(ID_HELP, (void*)(delegate*<CVirtualWlSAPTrayFrame*, void>)&SapTrayFrameOnHelp));

    // ---- SoftAPMainDlg: +160 its SAP frame, +208 show the key, +212 the connection state shown ----
    internal static void* SoftApDlgNew(void* frame)
    {
        // The object gets the SoftAP Vtbl's Id in its first word and its frame at +160. The
        // shown-state field at +212 starts at -1. SoftApDlgRefreshStatus only ever computes 0 or
        // 1, so its first call always differs from -1 and draws the status.
        var dialog = (SoftAPMainDlg*)@new((uint)sizeof(SoftAPMainDlg));
        *(int*)dialog = (s_softAp ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<SoftAPMainDlg*, AFX_MSGMAP*>)&SoftApDlgGetMessageMap, OnInitDialog = (delegate*<void*, int>)(delegate*<SoftAPMainDlg*, int>)&SoftApDlgOnInitDialog, DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<SoftAPMainDlg*, CDataExchange*, void>)&SoftApDlgDoDataExchange, OnOK = (delegate*<void*, void>)(delegate*<SoftAPMainDlg*, void>)&SoftApDlgOnOK, OnCancel = (delegate*<void*, void>)(delegate*<SoftAPMainDlg*, void>)&SoftApDlgOnCancel }.Register()).Id;
        *(int*)((byte*)dialog + 160) = (int)frame;
        *(int*)((byte*)dialog + 212) = -1;
        return dialog;
    }

    internal static int SoftApDlgOnInitDialog(SoftAPMainDlg* dialog)
    {
        // The CDialog base initialisation runs first, so the controls exist before the title and
        // controls are set up.
        DialogOnInitDialog((CDialog*)dialog);
        SoftApDlgSetupTitle(dialog);
        // Timer 2001 fires every 1000 ms on the dialog's HWND. Its tick is the status refresh
        // described at SoftApDlgRefreshStatus.
        SetTimer(*(int*)((byte*)dialog + 32), 2001u, 1000u, null);
        // A nonzero return from WM_INITDIALOG lets Windows give focus to the default control.
        return 1;
    }

    /// <summary>The network's name and key from the service, the key hidden, apply disabled until a
    /// change; the minimise button.</summary>
    internal static void SoftApDlgInitControls(SoftAPMainDlg* dialog)
    {
        // The show-key control is subclassed into the CBCMBitmapButton embedded at +740, so that
        // object handles the control's messages.
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)dialog + 740), IDC_SOFTAP_SHOWKEY, (CWnd*)dialog);
        // The name and key come from the Bandwidth service fields and are written with WM_SETTEXT
        // through SetControlText.
        SetControlText(dialog, IDC_SOFTAP_SSID, Bandwidth.SoftApSsid);
        SetControlText(dialog, IDC_SOFTAP_KEY, Bandwidth.SoftApKey);
        // The byte at +208 decides whether the key is shown as plain characters or masked. It is
        // nonzero only when showing was chosen.
        SoftApDlgShowPasswordChars(dialog, *(byte*)((byte*)dialog + 208) != 0);
        // Apply starts disabled. SoftApDlgApplyChanges enables it after an edit, and
        // SoftApDlgApplySettings disables it again.
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, IDC_SOFTAP_APPLY), 0);
        WndGetDlgItem((CWnd*)dialog, IDC_MINIMIZE);
        *(int*)((byte*)dialog + 204) = 1;
        // Because +212 still holds -1 from SoftApDlgNew, this call always builds the status once,
        // whatever the link state.
        SoftApDlgRefreshStatus(dialog);
    }

    /// <summary>Sends a message whose lParam is text, the text in the low heap (a 4-byte pointer).</summary>
    private static int SendText(int hwnd, uint message, string text)
    {
        // A 4-byte int serves as the CString's storage, since pointers here are 4 bytes wide.
        // SetCStr fills it, and its value is passed as lParam.
        int s = 0;
        SetCStr(&s, text);
        // SendMessageW does not return until the window has handled the message, so the text only
        // has to live until the next line. The result (for LB_ADDSTRING, the new index) is
        // returned unchanged.
        int result = SendMessageW(hwnd, message, 0u, s);
        // The temporary CString is released after the send.
        CStringDestruct((ATL.CStringT*)&s);
        return result;
    }

    /// <summary>
    /// 0x000C is WM_SETTEXT. The control is looked up through the dialog's HWND at +32.
    /// </summary>
    private static void SetControlText(void* dialog, int id, string text) => SendText(Afx.DlgItem(*(int*)((byte*)dialog + 32), id), 0x000C, text);

    private static string GetControlText(void* dialog, int id)
    {
        int control = Afx.DlgItem(*(int*)((byte*)dialog + 32), id);
        // 512 bytes hold 256 UTF-16 characters, matching the 256 passed as wParam on the next
        // line.
        char* buffer = (char*)@new(512);
        // 0x000D is WM_GETTEXT. It copies at most 255 characters plus a terminator and returns the
        // count copied, which becomes the string's length, so longer text is cut at 255.
        int n = SendMessageW(control, 0x000D, 256u, buffer);
        string text = new string(buffer, 0, n);
        // The buffer is freed after its characters have been copied into the managed string.
        delete(buffer);
        return text;
    }

    /// <summary>An edited name or key: apply becomes possible.</summary>
    internal static void SoftApDlgApplyChanges(SoftAPMainDlg* dialog) => SoftApDlgReenableButton(dialog);

    /// <summary>Apply: the name and key go to the service; apply waits for the next change.</summary>
    internal static void SoftApDlgApplySettings(SoftAPMainDlg* dialog)
    {
        // Both fields are read back and stored into the Bandwidth service, name first and then
        // key.
        Bandwidth.SoftApSsid = GetControlText(dialog, IDC_SOFTAP_SSID);
        Bandwidth.SoftApKey = GetControlText(dialog, IDC_SOFTAP_KEY);
        // Apply is disabled until the next edit calls SoftApDlgReenableButton through
        // SoftApDlgApplyChanges.
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, IDC_SOFTAP_APPLY), 0);
        *(int*)((byte*)dialog + 204) = 1;
    }

    /// <summary>Timer 2001: the status icon and buttons follow the SAP frame's link state (+2200).</summary>
    internal static void SoftApDlgRefreshStatus(SoftAPMainDlg* dialog)
    {
        int frame = *(int*)((byte*)dialog + 160);
        // Connected is 1 only when the dialog has a frame and the int at frame+2200 is positive. A
        // missing frame counts as disconnected.
        int connected = frame != 0 && *(int*)(frame + 2200) > 0 ? 1 : 0;
        // When nothing changed, the call returns without redrawing. For example, a shown value of
        // 1 with the link still up does nothing.
        if (connected == *(int*)((byte*)dialog + 212)) return;
        *(int*)((byte*)dialog + 212) = connected;
        // When the state does change, for example 0 to 1, the new value is stored first. The old
        // icon at +2372, if any, is then released before the status is rebuilt for the new state.
        if (*(int*)((byte*)dialog + 2372) != 0) DestroyIcon(*(int*)((byte*)dialog + 2372));
        SoftApDlgInitSoftApStatus(dialog, connected);
    }

    private static AFX_MSGMAP* s_softApMap;
    /// <summary>
    /// The map has no base map (null). Besides the window messages, the 0x0300 notification from
    /// the name and key edits goes to their change handlers, and those handlers re-enable apply.
    /// </summary>
    internal static AFX_MSGMAP* SoftApDlgGetThisMessageMap() => s_softApMap != null ? s_softApMap : s_softApMap = Afx.Map(null,
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<SoftAPMainDlg*, void>)&SoftApDlgOnDestroy),
        Afx.On(0x0014, AfxSig.b_dc, (void*)(delegate*<SoftAPMainDlg*, CDC*, int>)&SoftApDlgOnEraseBkgnd),
        Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<SoftAPMainDlg*, uint, CPoint, void>)&SoftApDlgOnLButtonDown),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<SoftAPMainDlg*, uint, void>)&SoftApDlgOnTimer),
        Afx.Command(IDC_SOFTAP_SSID, (void*)(delegate*<SoftAPMainDlg*, void>)&SoftApDlgOnSsidChanged, 0x0300),
        Afx.Command(IDC_SOFTAP_KEY, (void*)(delegate*<SoftAPMainDlg*, void>)&SoftApDlgOnPasswordChanged, 0x0300),
        Afx.Command(IDC_SOFTAP_SHOWKEY, (void*)(delegate*<SoftAPMainDlg*, void>)&SoftApDlgToggleShowPassword),
        Afx.Command(IDC_SOFTAP_APPLY, (void*)(delegate*<SoftAPMainDlg*, void>)&SoftApDlgOnApply),
        Afx.Command(IDC_MINIMIZE, (void*)(delegate*<SoftAPMainDlg*, void>)&SoftApDlgOnMinimize));

    // ---- RFAwareDlg: display lists at +152 (access points) and +376 (channels); +608 keep the
    // window as it is, +628 an enable pending, +652 busy (wait cursor) ----
    internal static RFAwareDlg* RfAwareDlgNew()
    {
        // The dialog object is allocated here and given the RF-aware Vtbl's Id.
        var dialog = (RFAwareDlg*)@new((uint)sizeof(RFAwareDlg));
        *(int*)dialog = (s_rfAware ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<RFAwareDlg*, AFX_MSGMAP*>)&RfAwareDlgGetMessageMap, OnInitDialog = (delegate*<void*, int>)(delegate*<RFAwareDlg*, int>)&RfAwareDlgOnInitDialog, DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<RFAwareDlg*, CDataExchange*, void>)&RfAwareDlgDoDataExchange, OnOK = (delegate*<void*, void>)(delegate*<RFAwareDlg*, void>)&RfAwareDlgOnOK, OnCancel = (delegate*<void*, void>)(delegate*<RFAwareDlg*, void>)&RfAwareDlgOnCancel }.Register()).Id;
        // Both embedded display lists, at +152 and +376, share one DisplayList Vtbl, registered
        // once. Its Id in each list's first word routes the attached list controls' messages to
        // DisplayListGetThisMessageMap.
        s_rfList ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<RFDisplayList*, AFX_MSGMAP*>)&DisplayListGetMessageMap }.Register();
        *(int*)((byte*)dialog + 152) = s_rfList.Id;
        *(int*)((byte*)dialog + 376) = s_rfList.Id;
        return dialog;
    }

    /// <summary>Both lists sortable; timer 1 starts the work once, timer 5 enables the controls.</summary>
    internal static int RfAwareDlgOnInitDialog(RFAwareDlg* dialog)
    {
        // The HWND at +32 is read before the base initialisation, since the window already exists
        // when OnInitDialog runs.
        int hwnd = *(int*)((byte*)dialog + 32);
        DialogOnInitDialog((CDialog*)dialog);
        // Each list control is attached to its embedded object: access points to +152, channels to
        // +376.
        Afx.Attach((byte*)dialog + 152, Afx.DlgItem(hwnd, IDC_RF_APLIST));
        Afx.Attach((byte*)dialog + 376, Afx.DlgItem(hwnd, IDC_RF_CHANNELLIST));
        DisplayListSetSortable((RFDisplayList*)((byte*)dialog + 152), 1);
        DisplayListSetSortable((RFDisplayList*)((byte*)dialog + 376), 1);
        // Only the channel list is switched to all-channel mode.
        DisplayListSetAllChannelMode((RFDisplayList*)((byte*)dialog + 376), 1);
        // The optional controls are hidden before either timer can fire.
        RfAwareDlgHideOptionalControls(dialog);
        *(int*)((byte*)dialog + 628) = 1;
        // The +628 flag set above tells timer 5 that an enable is pending. Timer 1 fires after 100
        // ms and timer 5 every 1000 ms.
        SetTimer(hwnd, 1u, 100u, null);
        SetTimer(hwnd, 5u, 1000u, null);
        return 1;
    }

    /// <summary>The lists show what they hold, each in its sort order.</summary>
    internal static void RfAwareDlgExecSelIfList(RFAwareDlg* dialog)
    {
        // Each list sorts and repaints its own data independently, access points first and then
        // channels.
        DisplayListRefresh((RFDisplayList*)((byte*)dialog + 152));
        DisplayListRefresh((RFDisplayList*)((byte*)dialog + 376));
    }

    /// <summary>Timer 2 redraws the lists, timer 3 scans.</summary>
    internal static void RfAwareDlgStartRefresh(RFAwareDlg* dialog)
    {
        // Timer 2 runs every 1000 ms and timer 3 every 5000 ms. Both go through the dialog's timer
        // handler.
        SetTimer(*(int*)((byte*)dialog + 32), 2u, 1000u, null);
        SetTimer(*(int*)((byte*)dialog + 32), 3u, 5000u, null);
    }

    /// <summary>A scan: the access points the service reports fill the access point list, the strongest
    /// on each channel the channel list, both shown; busy until timer 4, the selection refreshed by timer 6.</summary>
    internal static void RfAwareDlgExecRfAware(RFAwareDlg* dialog)
    {
        *(int*)((byte*)dialog + 652) = 1;
        // Each list's RFDataArray sits at +200 inside it, so the arrays are at dialog+352 and
        // dialog+576.
        var points = (RFDataArray*)((byte*)dialog + 152 + 200);
        var channels = (RFDataArray*)((byte*)dialog + 376 + 200);
        // Both arrays are emptied, so a scan replaces the previous results rather than adding to
        // them.
        RFDataArraySetSize(points, 0, -1);
        RFDataArraySetSize(channels, 0, -1);
        // A row is five ints, the 20-byte RFData. row[1] to row[4] take a point's four values;
        // row[0] is not written here.
        int* row = stackalloc int[5];
        foreach (int[] point in Bandwidth.RfScan())
        {
            for (int k = 0; k < 4; k++) row[k + 1] = point[k];
            // Every reported point goes into the access point list, in the order the service gave
            // them.
            RFDataArrayAdd(points, (RFData*)row);
            int i = 0, n = RFDataArrayGetSize(channels);
            while (i < n && *(int*)((byte*)RFDataArrayGetAt(channels, i) + 4) != row[1]) i++;
            // When no entry matches, i equals n and SetAtGrow appends the row. Otherwise the entry
            // at i is replaced when DisplayListCompareByRssi(entry, row) is negative. Two points
            // with the same row[1] thus leave one entry, chosen by that comparison.
            if (i == n || DisplayListCompareByRssi(RFDataArrayGetAt(channels, i), row) < 0) RFDataArraySetAtGrow(channels, i, (RFData*)row);
        }
        // Both lists are sorted and shown once the scan is complete.
        RfAwareDlgExecSelIfList(dialog);
        // Timers 4 and 6 each fire after 500 ms. The busy flag at +652 set above lasts until timer
        // 4 is handled.
        SetTimer(*(int*)((byte*)dialog + 32), 4u, 500u, null);
        SetTimer(*(int*)((byte*)dialog + 32), 6u, 500u, null);
    }

    /// <summary>
    /// 9 is SW_RESTORE, which brings a minimised or maximised window back to its normal size.
    /// </summary>
    internal static void RfAwareDlgRestoreWindow(RFAwareDlg* dialog) => WndShowWindow((CWnd*)dialog, 9);
    internal static void RfAwareDlgRefreshSelection(RFAwareDlg* dialog) => RfAwareDlgExecSelIfList(dialog);

    /// <summary>Timer 5: the pending enable is done once.</summary>
    internal static void RfAwareDlgOnEnableTimer(RFAwareDlg* dialog)
    {
        // The lists are enabled only while the pending flag at +628 is set. The flag is not
        // cleared here.
        if (*(int*)((byte*)dialog + 628) != 0)
        {
            WndEnableWindow(WndGetDlgItem((CWnd*)dialog, IDC_RF_APLIST), 1);
            WndEnableWindow(WndGetDlgItem((CWnd*)dialog, IDC_RF_CHANNELLIST), 1);
        }
        // The timer is stopped on every tick, whether or not the enable ran, so timer 5 takes
        // effect at most once per start.
        RfAwareDlgStopEnableTimer(dialog);
    }

    internal static void RfAwareDlgKillTimers(RFAwareDlg* dialog)
    {
        // Timers 1 and 4 are killed here directly. The others go through RfAwareDlgStopRefresh and
        // RfAwareDlgStopEnableTimer.
        KillTimer(*(int*)((byte*)dialog + 32), 1u);
        KillTimer(*(int*)((byte*)dialog + 32), 4u);
        RfAwareDlgStopRefresh(dialog);
        RfAwareDlgStopEnableTimer(dialog);
    }

    /// <summary>WM_SETCURSOR as MFC decodes it: the window, the hit test low word, the message high word.</summary>
    private static int RfAwareDlgSetCursorMsg(RFAwareDlg* dialog, uint wParam, int lParam) => RfAwareDlgOnSetCursor(dialog, (CWnd*)Afx.FromHandle((int)wParam), (uint)lParam & 0xFFFF, (uint)lParam >> 16);

    private static AFX_MSGMAP* s_rfAwareMap, s_rfListMap;
    /// <summary>
    /// The map has no base map. WM_NOTIFY carries the lists' column clicks to the dialog, and
    /// WM_SETCURSOR goes through the lwl adapter because it has no AfxSig of its own.
    /// </summary>
    internal static AFX_MSGMAP* RfAwareDlgGetThisMessageMap() => s_rfAwareMap != null ? s_rfAwareMap : s_rfAwareMap = Afx.Map(null,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<RFAwareDlg*, uint, void>)&RfAwareDlgOnTimer),
        Afx.On(0x0010, AfxSig.vv, (void*)(delegate*<RFAwareDlg*, void>)&RfAwareDlgOnClose),
        Afx.On(0x004E, AfxSig.lwl, (void*)(delegate*<RFAwareDlg*, uint, int, int>)&RfAwareDlgOnNotify),
        Afx.On(0x0020, AfxSig.lwl, (void*)(delegate*<RFAwareDlg*, uint, int, int>)&RfAwareDlgSetCursorMsg));

    // ---- RFDisplayList: +164 sort column, +168 ascending, +172 ColumnSpecArray, +192 sortable,
    // +196 all channels, +200 its RFDataArray ----
    private const int RfColumnCount = 5;
    /// <summary>
    /// Columns 0 to 3 each have their own comparison. Any other value, including 4, compares by MAC
    /// address. DisplayListHandleHeaderNotify keeps the column within 0 to RfColumnCount-1.
    /// </summary>
    private static int RfCompare(int column, void* elem1, void* elem2) => column switch
    {
        0 => DisplayListCompareByColumn(elem1, elem2),
        1 => DisplayListCompareBySsi(elem1, elem2),
        2 => DisplayListCompareByRssi(elem1, elem2),
        3 => DisplayListCompareBySignalQuality(elem1, elem2),
        _ => DisplayListCompareByMacAddress(elem1, elem2),
    };

    /// <summary>A header click (HDN_ITEMCLICKW or LVN_COLUMNCLICK) sorts by that column.</summary>
    internal static int DisplayListOnNotify(RFDisplayList* list, uint wParam, int lParam)
    {
        // The notification code is the third 32-bit field of the NMHDR, after hwndFrom and idFrom.
        int code = *(int*)((byte*)lParam + 8);
        // Only the two header-click codes reach the header handler. Any other notification returns
        // 1 without being handled.
        return code == -322 || code == -108 ? DisplayListOnHeaderNotify(list, wParam, lParam) : 1;
    }

    /// <summary>The clicked column (HDN_ITEMCLICKW's at +12, LVN_COLUMNCLICK's at +16) becomes the sort
    /// column, ascending; a second click on it turns the order round.</summary>
    internal static void DisplayListHandleHeaderNotify(RFDisplayList* list, uint wParam, int lParam)
    {
        // A list that is not sortable (+192 clear) ignores header clicks.
        if (*(int*)((byte*)list + 192) == 0) return;
        // LVN_COLUMNCLICK's NMLISTVIEW has iItem at +12 and iSubItem at +16, and the column is
        // iSubItem. HDN_ITEMCLICKW's NMHEADER has the column in iItem at +12.
        int column = *(int*)((byte*)lParam + (*(int*)((byte*)lParam + 8) == -108 ? 16 : 12));
        // A column outside 0 to 4 leaves the sort as it was.
        if (column < 0 || column >= RfColumnCount) return;
        // For example, sorting by column 2 ascending (+168 set): another click on 2 gives 0,
        // descending; a click on 3 gives 1, ascending on the new column.
        int ascending = column == *(int*)((byte*)list + 164) ? (*(int*)((byte*)list + 168) == 0 ? 1 : 0) : 1;
        DisplayListSetSortColumn(list, column, ascending);
        DisplayListRefresh(list);
    }

    /// <summary>Sorts the list's data by its sort column (stable) and shows each row.</summary>
    internal static void DisplayListRefresh(RFDisplayList* list)
    {
        RFDataArray* data = (RFDataArray*)((byte*)list + 200);
        // sign is +1 for ascending and -1 for descending, so one comparison serves both orders.
        int n = RFDataArrayGetSize(data), column = *(int*)((byte*)list + 164), sign = *(int*)((byte*)list + 168) != 0 ? 1 : -1;
        byte* items = (byte*)RFDataArrayGetData(data);
        // An element is copied out to held because its slot is overwritten while the larger
        // elements shift up.
        byte* held = stackalloc byte[20];
        for (int i = 1; i < n; i++)
        {
            Buffer.MemoryCopy(items + i * 20, held, 20, 20);
            int j = i;
            // This is an insertion sort. An element moves past a neighbour only when the signed
            // comparison is strictly positive, so equal rows keep their order (a stable sort).
            // With sign -1, a comparison of -1 becomes 1 and shifts, which reverses the order.
            for (; j > 0 && sign * RfCompare(column, items + (j - 1) * 20, held) > 0; j--) Buffer.MemoryCopy(items + (j - 1) * 20, items + j * 20, 20, 20);
            // The sort rearranges the array itself, so the data keeps the displayed order after
            // the call.
            Buffer.MemoryCopy(held, items + j * 20, 20, 20);
        }
        // The control is emptied and refilled on every refresh, so it always matches the array.
        ListCtrlDeleteAllItems((CWnd*)list);
        for (int i = 0; i < n; i++)
        {
            int* row = (int*)(items + i * 20);
            // Each line is row[1] to row[4] separated by spaces; row[0] is not shown.
            ListCtrlAddItem((CWnd*)list, $"{row[1]} {row[2]} {row[3]} {row[4]}");
        }
    }

    /// <summary>WM_KEYDOWN as MFC decodes it: repeat count low word, flags high word.</summary>
    private static int DisplayListKeyDownMsg(RFDisplayList* list, uint wParam, int lParam)
    {
        // lParam's low word becomes the repeat count and its high word the flags, as the summary
        // above says MFC decodes them.
        DisplayListOnKeyDown(list, wParam, (uint)lParam & 0xFFFF, (uint)lParam >> 16);
        // 0 tells the window procedure that the key was handled.
        return 0;
    }

    // A click on its header (HDN_ITEMCLICKW, id 0) is answered here; the list's LVN_COLUMNCLICK to the
    // dialog sorts it.
    internal static AFX_MSGMAP* DisplayListGetThisMessageMap() => s_rfListMap != null ? s_rfListMap : s_rfListMap = Afx.Map(null,
        Afx.On(0x0100, AfxSig.lwl, (void*)(delegate*<RFDisplayList*, uint, int, int>)&DisplayListKeyDownMsg),
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<RFDisplayList*, void>)&DisplayListOnDestroy),
        Afx.Notify(0xFFFFFEBE, 0, (void*)(delegate*<RFDisplayList*, tagNMHDR*, int*, void>)&DisplayListOnClickHeader));

    /// <summary>CArray::SetSize for 20-byte RFData and 8-byte ColumnSpec (whose dropped CStrings
    /// are destroyed first) through the stand-in's ArraySetSize.</summary>
    internal static void RFDataArraySetSize(RFDataArray* array, int size, int growBy) => ArraySetSize(array, size, growBy, 20);
    /// <summary>
    /// Seen as ints, the CArray holds its data pointer at [1] and its current size at [2], and each
    /// ColumnSpec is 8 bytes.
    /// </summary>
    internal static void ColumnSpecArraySetSize(ColumnSpecArray* array, int size, int growBy)
    {
        int* a = (int*)array;
        // Specs that the new size drops have their CStrings destroyed first. Shrinking from 5 to 2
        // destroys specs 2, 3 and 4. A negative size counts as 0, so every spec is destroyed.
        // Growing destroys none.
        for (int i = Math.Max(size, 0); i < a[2]; i++) ColumnSpecDestruct((RFDisplayList.ColumnSpec*)(a[1] + i * 8));
        ArraySetSize(array, size, growBy, 8);
    }
    /// <summary>
    /// A ColumnSpec's CString sits at +4.
    /// </summary>
    internal static void ColumnSpecDestruct(RFDisplayList.ColumnSpec* spec) => CStringDestruct((ATL.CStringT*)((byte*)spec + 4));

    // ---- NBMMainDlg: +156/+160/+164 its bandwidth, configure and help pages, +168 may be shown,
    // +196 the open page, +200 configure only, +204 enable 1311 once; page buttons at +1088,
    // +1264, +1440 (window handles at +1120, +1296, +1472) ----
    internal static void* NbmMainDlgNew(void* frame)
    {
        // The main dialog object is allocated here and given its class's Vtbl Id.
        var dialog = (NBMMainDlg*)@new((uint)sizeof(NBMMainDlg));
        *(int*)dialog = (s_nbmMain ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<NBMMainDlg*, AFX_MSGMAP*>)&MainDlgGetMessageMap, OnInitDialog = (delegate*<void*, int>)(delegate*<NBMMainDlg*, int>)&NbmMainDlgOnInitDialog, DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<NBMMainDlg*, CDataExchange*, void>)&MainDlgDoDataExchange, OnCancel = (delegate*<void*, void>)(delegate*<NBMMainDlg*, void>)&MainDlgOnCancel }.Register()).Id;
        *(int*)((byte*)dialog + 204) = 1;
        // +204 starts at 1, which is the one-time enable of control 1311 described in the header
        // above.
        return dialog;
    }

    internal static int NbmMainDlgOnInitDialog(NBMMainDlg* dialog)
    {
        DialogOnInitDialog((CDialog*)dialog);
        *(int*)((byte*)dialog + 168) = 1;
        MainDlgInitTitle(dialog);
        // The page stored at +196 is opened. This runs after MainDlgInitTitle, which comes first.
        MainDlgOpenTabPage(dialog, *(int*)((byte*)dialog + 196));
        // Timer 1001 fires every 500 ms on the dialog's window.
        SetTimer(*(int*)((byte*)dialog + 32), 1001u, 500u, null);
        return 1;
    }

    /// <summary>InitTitle, first half: the icon, the three page buttons, the caption buttons; apply
    /// 1311 off until MainDlgEnablePending.</summary>
    internal static void MainDlgInitTitleButtons(NBMMainDlg* dialog)
    {
        *(int*)((byte*)dialog + 1624) = LoadIconW(AfxFindResourceHandle(232, 14), 232);
        // The buttons are not in offset order. PAGE0 goes to +1264, PAGE1 to +1088 and PAGE2 to
        // +1440, and each object's HWND lies 32 bytes in.
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)dialog + 1264), IDC_NBM_PAGE0, (CWnd*)dialog);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)dialog + 1088), IDC_NBM_PAGE1, (CWnd*)dialog);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)dialog + 1440), IDC_NBM_PAGE2, (CWnd*)dialog);
        WndGetDlgItem((CWnd*)dialog, IDC_MINIMIZE);
        WndGetDlgItem((CWnd*)dialog, IDC_CLOSE);
        // Control 1311 stays disabled until MainDlgEnablePending, which is the one enable that
        // +204 allows.
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1311), 0);
    }

    /// <summary>The three tabs and their pages, children of the dialog.</summary>
    internal static void MainDlgCreatePages(NBMMainDlg* dialog)
    {
        // The tab control's HWND is read from +1660, and pages are created as children of the
        // dialog's HWND.
        int hwnd = *(int*)((byte*)dialog + 32), tabs = *(int*)((byte*)dialog + 1660);
        // Three tabs are inserted, one for each page created below.
        for (uint i = 0; i < 3; i++) SendMessageW(tabs, 0x133E, i, 0);   // TCM_INSERTITEMW
        // The bandwidth page is stored at +156 before it is created, so the pointer is in place by
        // the time its OnInitDialog runs.
        void* page = NewDialog(sizeof(NBMBandwidthCtrlPageDlg), ref s_nbmBandwidth, (void*)(delegate*<NBMBandwidthCtrlPageDlg*, AFX_MSGMAP*>)&BandwidthPageGetMessageMap, (void*)(delegate*<NBMBandwidthCtrlPageDlg*, int>)&BandwidthPageOnInitDialog, (void*)(delegate*<NBMBandwidthCtrlPageDlg*, CDataExchange*, void>)&BandwidthPageDoDataExchange);
        *(int*)((byte*)dialog + 156) = (int)page;
        DialogCreate((CDialog*)page, IDD_NBM_BANDWIDTH, hwnd);
        page = NewDialog(sizeof(NBMConfigurePageDlg), ref s_nbmConfigure, (void*)(delegate*<NBMConfigurePageDlg*, AFX_MSGMAP*>)&ConfigurePageGetMessageMap, (void*)(delegate*<NBMConfigurePageDlg*, int>)&ConfigurePageOnInitDialog, (void*)(delegate*<NBMConfigurePageDlg*, CDataExchange*, void>)&ConfigurePageDoDataExchange);
        *(int*)((byte*)page + 152) = (int)dialog;
        *(int*)((byte*)dialog + 160) = (int)page;
        DialogCreate((CDialog*)page, IDD_NBM_CONFIGURE, hwnd);
        page = NewDialog(sizeof(NBMHelpPageDlg), ref s_nbmHelp, (void*)(delegate*<NBMHelpPageDlg*, AFX_MSGMAP*>)&HelpPageGetMessageMap, (void*)(delegate*<NBMHelpPageDlg*, int>)&HelpPageOnInitDialog, (void*)(delegate*<NBMHelpPageDlg*, CDataExchange*, void>)&HelpPageDoDataExchange);
        *(int*)((byte*)dialog + 164) = (int)page;
        DialogCreate((CDialog*)page, IDD_NBM_HELP, hwnd);
    }

    /// <summary>Shows the open page (+196), hides the other two.</summary>
    internal static void MainDlgShowCurrentPage(NBMMainDlg* dialog) => ShowPageOfTab((byte*)dialog, *(int*)((byte*)dialog + 196));

    /// <summary>A dialog object of size bytes with its class's Vtbl (map, OnInitDialog, DoDataExchange).</summary>
    private static void* NewDialog(int size, ref Vtbl vtbl, void* map, void* init, void* ddx)
    {
        // The Vtbl is built by P2PClass only on the first call for a class. On later calls the
        // map, init and ddx arguments are not looked at, because the existing Vtbl is reused.
        return NewWnd(size, vtbl ??= P2PClass(map, init, ddx, null));
    }

    // WM_QUERYDRAGICON and WM_WINDOWPOSCHANGING have no AfxSig here: they go through lwl.
    private static int MainDlgOnQueryDragIconMsg(NBMMainDlg* dialog, uint wParam, int lParam) => (int)MainDlgOnQueryDragIcon(dialog);
    /// <summary>
    /// lParam carries the WINDOWPOS pointer, and 0 is returned as handled.
    /// </summary>
    private static int MainDlgOnWindowPosChangingMsg(NBMMainDlg* dialog, uint wParam, int lParam) { MainDlgOnWindowPosChanging(dialog, (tagWINDOWPOS*)lParam); return 0; }

    private static AFX_MSGMAP* s_MainDlgMessageMap, s_NbmConfigurePageMessageMap, s_HelpPageMessageMap, s_ProcessDlgMessageMap, s_bandwidthMap, s_addAppMap;
    /// <summary>
    /// MapWithCtlColor adds the colour handler in front of the listed entries. IDC_CLOSE goes to
    /// MainDlgOnHide rather than ending the dialog, and the selection change of tab control 1304
    /// goes to MainDlgOnTabSelChange.
    /// </summary>
    internal static AFX_MSGMAP* MainDlgGetThisMessageMap() => s_MainDlgMessageMap != null ? s_MainDlgMessageMap : s_MainDlgMessageMap = MapWithCtlColor(null, (void*)(delegate*<NBMMainDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&MainDlgOnCtlColor,
        Afx.On(0x0037, AfxSig.lwl, (void*)(delegate*<NBMMainDlg*, uint, int, int>)&MainDlgOnQueryDragIconMsg),
        Afx.On(0x0046, AfxSig.lwl, (void*)(delegate*<NBMMainDlg*, uint, int, int>)&MainDlgOnWindowPosChangingMsg),
        Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<NBMMainDlg*, uint, CPoint, void>)&MainDlgOnLButtonDown),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<NBMMainDlg*, uint, void>)&MainDlgOnTimer),
        Afx.On(0x0010, AfxSig.vv, (void*)(delegate*<NBMMainDlg*, void>)&MainDlgOnClose),
        Afx.Command(IDC_MINIMIZE, (void*)(delegate*<NBMMainDlg*, void>)&MainDlgOnMinimize),
        Afx.Command(IDC_CLOSE, (void*)(delegate*<NBMMainDlg*, void>)&MainDlgOnHide),
        Afx.Notify(0xFFFFFDD9, 1304, (void*)(delegate*<NBMMainDlg*, tagNMHDR*, int*, void>)&MainDlgOnTabSelChange),
        Afx.Command(IDC_NBM_PAGE0, (void*)(delegate*<NBMMainDlg*, void>)&MainDlgShowFirstTab),
        Afx.Command(IDC_NBM_PAGE1, (void*)(delegate*<NBMMainDlg*, void>)&MainDlgShowSecondTab),
        Afx.Command(IDC_NBM_PAGE2, (void*)(delegate*<NBMMainDlg*, void>)&MainDlgShowThirdTab));

    // ---- NBMBandwidthCtrlPageDlg: +152 status under the lock at +156, +292 brush, +296 the process
    // map (name -> ProcessInfo*) ----
    internal static int BandwidthPageOnInitDialog(NBMBandwidthCtrlPageDlg* page)
    {
        DialogOnInitDialog((CDialog*)page);
        // The critical section at +156 guards the status at +152. It is initialised before
        // anything on the page can use that status.
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)page + 156));
        *(int*)((byte*)page + 292) = CreateSolidBrush(0x333333u);
        // The map must be initialised before the reload below, because the reload starts by
        // freeing and destroying the map.
        ProcessMapInit((std.map_CString_ProcessInfo_ptr*)((byte*)page + 296));
        for (int id = IDC_NBM_PROCESSES; id <= IDC_NBM_OPTIONS; id++) WndGetDlgItem((CWnd*)page, id);
        // Timer 100 fires every 2000 ms and, as the comment at BandwidthPageRequestRefresh says,
        // leads to a refresh.
        SetTimer(*(int*)((byte*)page + 32), 100u, 2000u, null);
        // The list is filled once at start-up, so it does not wait for the first timer tick.
        BandwidthPageReloadProcessList(page);
        return 1;
    }

    /// <summary>Timer 100 and a link change: the page refreshes its process list.</summary>
    internal static void BandwidthPageRequestRefresh(NBMBandwidthCtrlPageDlg* page)
    {
        // The refresh message is sent, not posted, so the list is refreshed before this call
        // returns. A null page is ignored.
        if (page != null) SendMessageW(*(int*)((byte*)page + 32), WM_REFRESHPROCESS, 0u, 0);
    }

    /// <summary>The page shows the popup icon only where the tray asks for it: never here.</summary>
    internal static int BandwidthPageIsNotPopupIcon(NBMBandwidthCtrlPageDlg* page) => 1;

    /// <summary>The map is rebuilt from the processes the service reports, then shown.</summary>
    internal static void BandwidthPageReloadProcessList(NBMBandwidthCtrlPageDlg* page)
    {
        std.map_CString_ProcessInfo_ptr* map = (std.map_CString_ProcessInfo_ptr*)((byte*)page + 296);
        // Values are freed first, while the nodes still point at them. The map's own destruction
        // then removes the nodes and keys.
        ProcessMapFreeValues(map);
        DestroyProcessMap((std.map_CString_ProcessInfo_ptr_less_CString*)map);
        // A fresh empty map replaces the one just destroyed, and the new entries go into it.
        ProcessMapInit(map);
        foreach (NetProcess p in Bandwidth.Processes)
        {
            // A ProcessInfo keeps its name CString at +4 and its record pointer at +8.
            var info = (ProcessInfo*)@new((uint)sizeof(ProcessInfo));
            CStringConstruct((ATL.CStringT*)((byte*)info + 4));
            SetCStr((byte*)info + 4, p.Name);
            var record = (_PROCESS_INFO*)@new((uint)sizeof(_PROCESS_INFO));
            *(int*)((byte*)info + 8) = (int)record;
            // The record holds the id at +0 and the sent and received counters at +4 and +8.
            ProcessRecordSet(record, p);
            // The info's own name is the key, and ProcessMapInsert copies it into the node. With
            // two processes of the same name, the later one's info replaces the earlier one's
            // value in that node.
            ProcessMapInsert(map, (ATL.CStringT*)((byte*)info + 4), info);
        }
        BandwidthPageShowProcesses(page);
    }

    /// <summary>One process (by id) has new counters; one that is not in the map reloads the list.</summary>
    internal static void BandwidthPageUpdateProcess(NBMBandwidthCtrlPageDlg* page, int processId)
    {
        // The map is keyed by name, so the id is first turned into a name through the service's
        // process list.
        NetProcess p = Bandwidth.Processes.Find(x => x.Id == processId);
        std.map_CString_ProcessInfo_ptr* map = (std.map_CString_ProcessInfo_ptr*)((byte*)page + 296);
        int key = 0;
        CStringConstruct((ATL.CStringT*)&key);
        // For an unknown id the key is the empty name, and the check below reloads the list either
        // way.
        SetCStr(&key, p?.Name ?? "");
        int node;
        // MapFind sets node to the matching node, or to the head when no key matches.
        MapFind(map, (std.map_CString_ProcessInfo_ptr_iterator*)&node, (ATL.CStringT*)&key);
        CStringDestruct((ATL.CStringT*)&key);
        // An unknown id, or a name missing from the map, rebuilds the whole map instead of
        // updating one entry.
        if (p == null || node == *(int*)((byte*)map + 4)) { BandwidthPageReloadProcessList(page); return; }
        // Only the found node's record is rewritten. Its name and its place in the map stay the
        // same.
        ProcessRecordSet(ProcessInfoGetData((ProcessInfo*)*(int*)(node + 16)), p);
        BandwidthPageShowProcesses(page);
    }

    private static void ProcessRecordSet(_PROCESS_INFO* record, NetProcess p)
    {
        *(int*)record = p.Id;
        *(uint*)((byte*)record + 4) = p.Sent;
        *(uint*)((byte*)record + 8) = p.Received;
    }

    /// <summary>List 1301: one line per process in the map's (name) order.</summary>
    private static void BandwidthPageShowProcesses(NBMBandwidthCtrlPageDlg* page)
    {
        // The list box's HWND is read from +32 of the CWnd that GetDlgItem returns.
        int list = *(int*)((byte*)WndGetDlgItem((CWnd*)page, 1301) + 32);
        std.map_CString_ProcessInfo_ptr* map = (std.map_CString_ProcessInfo_ptr*)((byte*)page + 296);
        SendMessageW(list, 0x0184, 0u, 0);   // LB_RESETCONTENT
        // The walk starts at the head's left link, the first key, and ends back at the head, so an
        // empty map sends no lines.
        int head = *(int*)((byte*)map + 4);
        for (int node = *(int*)head; node != head; MapIteratorInc((std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr*)&node))
        {
            _PROCESS_INFO* record = ProcessInfoGetData((ProcessInfo*)*(int*)(node + 16));
            // Each line is the node's key at +12 followed by the record's sent and received
            // counts.
            string line = $"{CStr((void*)(node + 12))} {*(uint*)((byte*)record + 4)} {*(uint*)((byte*)record + 8)}";
            // 0x0180 is LB_ADDSTRING.
            SendText(list, 0x0180, line);
        }
    }

    // The page's modal dialogs are top-level (no owner), as its owned windows are.
    internal static void BandwidthPageOnProcesses(NBMBandwidthCtrlPageDlg* page) => DoModal((CDialog*)NewDialog(sizeof(NBMProcessDlg), ref s_nbmProcess, (void*)(delegate*<NBMProcessDlg*, AFX_MSGMAP*>)&ProcessDlgGetMessageMap, (void*)(delegate*<NBMProcessDlg*, int>)&ProcessDlgOnInitDialog, (void*)(delegate*<NBMProcessDlg*, CDataExchange*, void>)&ProcessDlgDoDataExchange), IDD_NBM_PROCESS, 0);
    internal static void BandwidthPageOnAddApp(NBMBandwidthCtrlPageDlg* page)
    {
        // The dialog object is built through NewDialog with the add-app class's map, init and data
        // exchange.
        void* dialog = NewDialog(sizeof(NBMAddAppDlg), ref s_nbmAddApp, (void*)(delegate*<NBMAddAppDlg*, AFX_MSGMAP*>)&AddAppDlgGetMessageMap, (void*)(delegate*<NBMAddAppDlg*, int>)&AddAppDlgOnInitDialog, (void*)(delegate*<NBMAddAppDlg*, CDataExchange*, void>)&AddAppDlgDoDataExchange);
        // The name and path CStrings at +152 and +156 are constructed before the modal loop can
        // touch them.
        CStringConstruct((ATL.CStringT*)((byte*)dialog + 152));
        CStringConstruct((ATL.CStringT*)((byte*)dialog + 156));
        // OnOK is added to the shared Vtbl only when NewDialog has not yet given it one, so it is
        // set on the first add-app dialog and kept after that.
        if (s_nbmAddApp.OnOK == null) s_nbmAddApp.OnOK = (delegate*<void*, void>)(delegate*<NBMAddAppDlg*, void>)&AddAppDlgOnOK;
        DoModal((CDialog*)dialog, IDD_NBM_ADDAPP, 0);
    }
    /// <summary>
    /// The options dialog is modal and ownerless, like the other two dialogs opened from this page.
    /// </summary>
    internal static void BandwidthPageOnOptions(NBMBandwidthCtrlPageDlg* page) => DoModal((CDialog*)NewDialog(sizeof(NBMOptionsDlg), ref s_nbmOptions, (void*)(delegate*<NBMOptionsDlg*, AFX_MSGMAP*>)&NbmOptionsDlgGetMessageMap, (void*)(delegate*<NBMOptionsDlg*, int>)&NbmOptionsDlgOnInitDialog, (void*)(delegate*<NBMOptionsDlg*, CDataExchange*, void>)&NbmOptionsDlgDoDataExchange), IDD_NBM_OPTIONS, 0);

    /// <summary>
    /// The map has no base map. The command ids go to the three buttons that open the process,
    /// add-app and options dialogs.
    /// </summary>
    internal static AFX_MSGMAP* BandwidthPageGetThisMessageMap() => s_bandwidthMap != null ? s_bandwidthMap : s_bandwidthMap = MapWithCtlColor(null, (void*)(delegate*<NBMBandwidthCtrlPageDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&BandwidthPageOnCtlColor,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<NBMBandwidthCtrlPageDlg*, uint, void>)&BandwidthPageOnTimer),
        Afx.On(WM_REFRESHPROCESS, AfxSig.lwl, (void*)(delegate*<NBMBandwidthCtrlPageDlg*, uint, int, int>)&BandwidthPageOnRefreshProcess),
        Afx.Command(IDC_NBM_PROCESSES, (void*)(delegate*<NBMBandwidthCtrlPageDlg*, void>)&BandwidthPageOnProcesses),
        Afx.Command(IDC_NBM_ADDAPP, (void*)(delegate*<NBMBandwidthCtrlPageDlg*, void>)&BandwidthPageOnAddApp),
        Afx.Command(IDC_NBM_OPTIONS, (void*)(delegate*<NBMBandwidthCtrlPageDlg*, void>)&BandwidthPageOnOptions));

    // ---- NBMConfigurePageDlg (+152 its main dialog, +172 brush, configure button at +880, +1060
    // pressed) and NBMHelpPageDlg (details button at +164, its window at +196) ----
    internal static int ConfigurePageOnInitDialog(NBMConfigurePageDlg* page)
    {
        DialogOnInitDialog((CDialog*)page);
        *(int*)((byte*)page + 172) = CreateSolidBrush(0x333333u);
        // The configure button is subclassed into the object at +880.
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)page + 880), IDC_NBM_CONFIGURE, (CWnd*)page);
        // Control 1321 starts disabled.
        WndEnableWindow(WndGetDlgItem((CWnd*)page, 1321), 0);
        return 1;
    }

    internal static int HelpPageOnInitDialog(NBMHelpPageDlg* page)
    {
        DialogOnInitDialog((CDialog*)page);
        // The details button is subclassed into the object at +164.
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)page + 164), IDC_NBM_DETAILS, (CWnd*)page);
        // The page starts with its details hidden.
        HelpPageShowDetails(page, false);
        return 1;
    }

    /// <summary>
    /// The configure page's map adds its timer and the configure command to the colour handler.
    /// </summary>
    internal static AFX_MSGMAP* ConfigurePageGetThisMessageMap() => s_NbmConfigurePageMessageMap != null ? s_NbmConfigurePageMessageMap : s_NbmConfigurePageMessageMap = MapWithCtlColor(null, (void*)(delegate*<NBMConfigurePageDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&ConfigurePageOnCtlColor,
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<NBMConfigurePageDlg*, uint, void>)&ConfigurePageOnTimer),
        Afx.Command(IDC_NBM_CONFIGURE, (void*)(delegate*<NBMConfigurePageDlg*, void>)&ConfigurePageOnConfigure));
    /// <summary>
    /// The help page's map adds only the details command to its colour handler.
    /// </summary>
    internal static AFX_MSGMAP* HelpPageGetThisMessageMap() => s_HelpPageMessageMap != null ? s_HelpPageMessageMap : s_HelpPageMessageMap = MapWithCtlColor(null, (void*)(delegate*<NBMHelpPageDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&HelpPageOnCtlColor,
        Afx.Command(IDC_NBM_DETAILS, (void*)(delegate*<NBMHelpPageDlg*, void>)&HelpPageOnShowDetails));

    // ---- NBMProcessDlg: +152 the chosen process, +188 brush, toggle button at +192, +724 icon,
    // +904 show paths ----
    internal static int ProcessDlgOnInitDialog(NBMProcessDlg* dialog)
    {
        DialogOnInitDialog((CDialog*)dialog);
        // This dialog constructs its CString at +152 during OnInitDialog, not when the object is
        // created.
        CStringConstruct((ATL.CStringT*)((byte*)dialog + 152));
        *(int*)((byte*)dialog + 188) = CreateSolidBrush(0x333333u);
        *(int*)((byte*)dialog + 724) = LoadIconW(AfxFindResourceHandle(232, 14), 232);
        // The toggle button is subclassed into the object at +192. The toggle decides between
        // names and paths.
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)((byte*)dialog + 192), IDC_PROCESS_TOGGLE, (CWnd*)dialog);
        ProcessDlgFillProcessList(dialog);
        // Timer 1 fires every 5000 ms on the dialog's window.
        SetTimer(*(int*)((byte*)dialog + 32), 1u, 5000u, null);
        return 1;
    }

    /// <summary>List 1301 refilled from the service's processes, through a vector of ProcessItems:
    /// their names, or their paths while +904 is set.</summary>
    internal static void ProcessDlgFillProcessList(NBMProcessDlg* dialog)
    {
        // The vector's header is kept in 16 stack bytes. VectorInit sets up the first, last and
        // end pointers.
        byte* vectorStorage = stackalloc byte[16];
        std.vector_ProcessItem* items = (std.vector_ProcessItem*)vectorStorage;
        VectorInit(items);
        // The 12-byte ProcessItem holds name at +0, path at +4 and id at +8, here as three ints.
        int* item = stackalloc int[3];
        foreach (NetProcess p in Bandwidth.Processes)
        {
            CStringConstruct((ATL.CStringT*)item);
            SetCStr(item, p.Name);
            CStringConstruct((ATL.CStringT*)(item + 1));
            SetCStr(item + 1, p.Path);
            item[2] = p.Id;
            VectorPushBack(items, (ProcessItem*)item);
            // The temporary's strings are destroyed after the push, so the same 12 bytes can be
            // constructed again on the next pass.
            DestroyProcessItem(null, (ProcessItem*)item);
        }
        int list = *(int*)((byte*)WndGetDlgItem((CWnd*)dialog, 1301) + 32);
        // The list box is emptied with LB_RESETCONTENT before it is refilled.
        SendMessageW(list, 0x0184, 0u, 0);
        for (uint i = 0; i < VectorSize(items); i++)
        {
            // Adding 4 picks the path when the byte at +904 is set, and otherwise the name at +0.
            SendText(list, 0x0180, CStr((byte*)VectorAt(items, i) + (*(byte*)((byte*)dialog + 904) != 0 ? 4 : 0)));
        }
        // The vector's items and block go once the list box has its lines.
        VectorDestroy(items);
    }

    /// <summary>
    /// Notification code 1 from list 1301, a selection change, goes to ProcessDlgOnListSelChange.
    /// </summary>
    internal static AFX_MSGMAP* ProcessDlgGetThisMessageMap() => s_ProcessDlgMessageMap != null ? s_ProcessDlgMessageMap : s_ProcessDlgMessageMap = MapWithCtlColor(null, (void*)(delegate*<NBMProcessDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&ProcessDlgOnCtlColor,
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<NBMProcessDlg*, void>)&ProcessDlgOnDestroy),
        Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<NBMProcessDlg*, uint, CPoint, void>)&ProcessDlgOnLButtonDown),
        Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<NBMProcessDlg*, uint, void>)&ProcessDlgOnTimer),
        Afx.Command(IDC_PROCESS_TOGGLE, (void*)(delegate*<NBMProcessDlg*, void>)&ProcessDlgOnToggle),
        Afx.Command(1301, (void*)(delegate*<NBMProcessDlg*, void>)&ProcessDlgOnListSelChange, 1));

    // ---- NBMAddAppDlg: +152 name, +156 path, the setting panel at +868, +1048 brush, +1056 the
    // panel hidden, +1064 icon ----
    internal static int AddAppDlgOnInitDialog(NBMAddAppDlg* dialog)
    {
        // The dialog's HWND at +32 is read first and used by the control lookups below.
        int hwnd = *(int*)((byte*)dialog + 32);
        DialogOnInitDialog((CDialog*)dialog);
        *(int*)((byte*)dialog + 1064) = LoadIconW(AfxFindResourceHandle(232, 14), 232);
        *(int*)((byte*)dialog + 1048) = CreateSolidBrush(0x333333u);
        for (int id = IDC_ADDAPP_FLS; id <= IDC_ADDAPP_SETTING; id++) Afx.DlgItem(hwnd, id);
        // The panel control is attached to the object embedded at +868.
        Afx.Attach((byte*)dialog + 868, Afx.DlgItem(hwnd, IDC_ADDAPP_PANEL));
        // The no-FLS radio handler runs once at start, which sets the dialog's first state.
        AddAppDlgOnClickedRadioNoFls(dialog);
        return 1;
    }

    /// <summary>
    /// The add-app map adds WM_DESTROY, the left click, the two radio buttons and the setting
    /// button to the colour handler.
    /// </summary>
    internal static AFX_MSGMAP* AddAppDlgGetThisMessageMap() => s_addAppMap != null ? s_addAppMap : s_addAppMap = MapWithCtlColor(null, (void*)(delegate*<NBMAddAppDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&AddAppDlgOnCtlColor,
        Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<NBMAddAppDlg*, void>)&AddAppDlgOnDestroy),
        Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<NBMAddAppDlg*, uint, CPoint, void>)&AddAppDlgOnLButtonDown),
        Afx.Command(IDC_ADDAPP_FLS, (void*)(delegate*<NBMAddAppDlg*, void>)&AddAppDlgOnClickedRadioFls),
        Afx.Command(IDC_ADDAPP_NOFLS, (void*)(delegate*<NBMAddAppDlg*, void>)&AddAppDlgOnClickedRadioNoFls),
        Afx.Command(IDC_ADDAPP_SETTING, (void*)(delegate*<NBMAddAppDlg*, void>)&AddAppDlgOnClickedSetting));

    // ---- The process map: std::map<CStringW, ProcessInfo*> (+4 head, +8 size); a node's links left
    // +0, parent +4, right +8, key +12, value +16, colour +20, nil +21; the head's parent is the root,
    // its left the first node and its right the last. Inserted nodes are not rebalanced. ----
    internal static void ProcessMapInit(std.map_CString_ProcessInfo_ptr* map)
    {
        // The head is a 24-byte node that never holds a key. Its left, parent and right links all
        // point at itself, so in an empty map begin equals end.
        int* head = (int*)@new(24);
        // Each walk over the map stops at a node whose +21 byte is nonzero. The head is marked
        // that way, so it ends every descent and iteration.
        head[0] = head[1] = head[2] = (int)head;
        *((byte*)head + 20) = 1;
        *((byte*)head + 21) = 1;
        *(int*)((byte*)map + 4) = (int)head;
        *(int*)((byte*)map + 8) = 0;
    }

    /// <summary>
    /// Inserting walks down from the root and hangs a new leaf below the last real node passed.
    /// Nodes are linked but the tree is not rebalanced.
    /// </summary>
    internal static void ProcessMapInsert(std.map_CString_ProcessInfo_ptr* map, ATL.CStringT* key, ProcessInfo* value)
    {
        // The descent starts at the root, the head's parent link. In an empty map that link is the
        // head itself, so the loop body never runs.
        int head = *(int*)((byte*)map + 4), parent = head, node = *(int*)(head + 4);
        bool left = true;
        while (*(byte*)(node + 21) == 0)
        {
            parent = node;
            // left is set when the new key sorts before the node's key.
            left = KeyLess(null, key, (ATL.CStringT*)(node + 12));
            // When neither key is less than the other, the key is already present. Its value is
            // replaced, nothing is allocated and the size stays the same.
            if (!left && !KeyLess(null, (ATL.CStringT*)(node + 12), key)) { *(int*)(node + 16) = (int)value; return; }
            node = *(int*)(node + (left ? 0 : 8));
        }
        int* created = (int*)@new(24);
        // A new leaf's left and right links point at the head, which serves as the nil node.
        created[0] = created[2] = head;
        created[1] = parent;
        // The node holds its own copy of the key.
        CStringConstruct((ATL.CStringT*)(created + 3), key);
        created[4] = (int)value;
        // When the tree is empty, the first node becomes the root and also the first and last
        // node.
        if (parent == head) { *(int*)(head + 4) = *(int*)head = *(int*)(head + 8) = (int)created; }
        else if (left) { *(int*)parent = (int)created; if (*(int*)head == parent) *(int*)head = (int)created; }
        else { *(int*)(parent + 8) = (int)created; if (*(int*)(head + 8) == parent) *(int*)(head + 8) = (int)created; }
        *(int*)((byte*)map + 8) += 1;
    }

    /// <summary>Frees each entry's ProcessInfo and its record (the map's own erase frees the keys).</summary>
    private static void ProcessMapFreeValues(std.map_CString_ProcessInfo_ptr* map)
    {
        int head = *(int*)((byte*)map + 4);
        // A map already taken down by MapDestruct (head 0) has nothing to free.
        if (head == 0) return;
        for (int node = *(int*)head; node != head; MapIteratorInc((std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr*)&node))
        {
            var info = (ProcessInfo*)*(int*)(node + 16);
            // Each entry's record (+8 of the info) is freed first, then its name and the info
            // itself. The node's own key is left for the map's erase.
            delete(*(int*)((byte*)info + 8));
            CStringDestruct((ATL.CStringT*)((byte*)info + 4));
            delete(info);
        }
    }

    /// <summary>The map's destructor: every node, then the head.</summary>
    internal static void MapDestruct(std.map_CString_ProcessInfo_ptr* map)
    {
        int head = *(int*)((byte*)map + 4);
        if (head == 0) return;
        // Erasing starts at the root, the head's parent link, and takes every node below it.
        MapEraseSubtree(map, (std._Tree_nod_CString_ProcessInfo_ptr._Node*)*(int*)(head + 4));
        // The head is deleted last, after every node below it has been erased.
        delete(head);
        *(int*)((byte*)map + 4) = 0;
        *(int*)((byte*)map + 8) = 0;
    }

    /// <summary>find: the node whose key equals key, else the head.</summary>
    internal static int MapFindNode(std.map_CString_ProcessInfo_ptr* map, ATL.CStringT* key)
    {
        // This search finds the first node whose key is not less than key; found stays the head
        // when there is none.
        int head = *(int*)((byte*)map + 4), node = *(int*)(head + 4), found = head;
        while (*(byte*)(node + 21) == 0)
        {
            // A node whose key is less leads right. Any other node becomes the best candidate so
            // far, and the search goes left.
            if (KeyLess(null, (ATL.CStringT*)(node + 12), key)) node = *(int*)(node + 8);
            else { found = node; node = *(int*)node; }
        }
        // With keys "a" and "c", finding "b" ends at "c". Since "b" is less than "c", the head is
        // returned. Finding "c" returns the "c" node.
        return found == head || KeyLess(null, key, (ATL.CStringT*)(found + 12)) ? head : found;
    }

    /// <summary>Iterator ++: the next node in key order (the head after the last).</summary>
    internal static void MapIteratorInc(std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr* iterator)
    {
        int node = *(int*)iterator;
        // Incrementing the head leaves it where it is.
        if (*(byte*)(node + 21) != 0) return;
        int next = *(int*)(node + 8);
        // When the node has a real right child, the next node is that child's leftmost descendant.
        if (*(byte*)(next + 21) == 0)
        {
            while (*(byte*)(*(int*)next + 21) == 0) next = *(int*)next;
        }
        else
        {
            // Otherwise the walk climbs while the node is its parent's right child. With keys a,
            // b, c and b as root: from a the next is b; from c it climbs to b and then to the
            // head, which is the end.
            for (next = *(int*)(node + 4); *(byte*)(next + 21) == 0 && node == *(int*)(next + 8); next = *(int*)(next + 4)) node = next;
        }
        *(int*)iterator = next;
    }

    // ---- std::vector<ProcessItem>: first +0, last +4, end +8; items 12 bytes ----
    internal static void ProcessItemCopyConstruct(ProcessItem* dest, ProcessItem* src)
    {
        // Both CStrings are copy-constructed, and the id at +8 is copied as it is.
        CStringConstruct((ATL.CStringT*)dest, (ATL.CStringT*)src);
        CStringConstruct((ATL.CStringT*)((byte*)dest + 4), (ATL.CStringT*)((byte*)src + 4));
        *(int*)((byte*)dest + 8) = *(int*)((byte*)src + 8);
    }
    internal static void DestroyProcessItem(std.allocator_ProcessItem* al, ProcessItem* item)
    {
        // Both strings are released. The id needs nothing, and al is not used.
        CStringDestruct((ATL.CStringT*)item);
        CStringDestruct((ATL.CStringT*)((byte*)item + 4));
    }
    internal static ProcessItem* AllocateItems(uint count, int hint)
    {
        // 357913941 is the largest count whose size, count*12, still fits in 32 bits (357913941*12
        // is 4294967292). Any larger count throws a memory exception.
        if (count > 357913941u) AfxThrowMemoryException();
        return (ProcessItem*)@new(count * 12);
    }
    internal static ProcessItem* UninitializedCopyItemsImpl(ProcessItem* first, ProcessItem* last, ProcessItem* dest, std.allocator_ProcessItem* al, int hint, std._Nonscalar_ptr_iterator_tag tag)
    {
        // Each item in [first, last) is copy-constructed into dest, and the end of the written
        // range is returned.
        for (; first != last; first = (ProcessItem*)((byte*)first + 12), dest = (ProcessItem*)((byte*)dest + 12)) ProcessItemCopyConstruct(dest, first);
        return dest;
    }
    /// <summary>Room for count more items: the items move to a block VectorGrowTo sizes.</summary>
    internal static void VectorReserve(std.vector_ProcessItem* vector, uint count)
    {
        // The vector is read as three ints: first, last, end.
        int* v = (int*)vector;
        uint size = VectorSize(vector);
        // Written as a subtraction, this check cannot overflow. It throws when size plus count
        // would pass the 357913941-item limit.
        if (357913941u - size < count) AfxThrowMemoryException();
        // VectorGrowTo decides the new capacity from the size needed.
        uint capacity = VectorGrowTo(vector, size + count);
        ProcessItem* block = AllocateItems(capacity, 0);
        // The items are copied into the new block before the old one is destroyed.
        UninitializedCopyItemsImpl((ProcessItem*)v[0], (ProcessItem*)v[1], block, null, 0, default);
        int first = v[0];
        // An empty vector (first 0) has nothing to destroy or free.
        if (first != 0) { DestroyRange((ProcessItem*)v[0], (ProcessItem*)v[1], null); delete(first); }
        v[0] = (int)block;
        // For example, size 2 and capacity 4 give last = block + 24 and end = block + 48.
        v[1] = (int)block + (int)size * 12;
        v[2] = (int)block + (int)capacity * 12;
    }

    // ---- Destructors of the statics, registered with atexit: the statics are not in the sources ----
    internal static void CleanupIsmTrayFrame() { }
    internal static void CleanupSoftApDialog() { }
    internal static void CleanupSapTrayFrame() { }
    internal static void CleanupRfAwareDialog() { }
    internal static void CleanupDisplayList() { }
    internal static void CleanupAddAppDialog() { }
    internal static void CleanupBandwidthPage() { }
    internal static void CleanupConfigurePage() { }
    internal static void CleanupHelpPage() { }
    internal static void CleanupMainDlg() { }
    internal static void CleanupProcessDlg() { }
}
