/*
 * Implements window-message handlers and helpers for two tray frames, a soft-AP dialog, an
 * RF-aware dialog with its display lists, an add-app dialog and a bandwidth page. It also
 * implements growable arrays of 20-byte RFData records and 8-byte column specs that are written to
 * and read from MFC archives. The code reaches native objects through raw pointers at fixed byte
 * offsets, and the int at offset 32 of a window object is the handle passed to Win32 calls. Both
 * tray frames write their status at 2700 while holding the critical section at 2712.
 * RfAwareDlgOnTimer dispatches the RF-aware dialog's timers 1 to 6, and the stop helpers kill
 * them. In every serializer, bit 0 of the archive flags at offset 24 selects loading, and a clear
 * bit selects storing.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Cause code passed to AfxThrowArchiveException when a read returns fewer bytes than
    /// requested, in both element serializers.
    /// </summary>
    private const int ArchiveEndOfFile = 3;

    /// <summary>
    /// Hands CleanupIsmTrayFrame to _atexit_m so that it runs during module exit; every
    /// Register...Cleanup method in this file follows the same pattern with its own cleanup
    /// routine.
    /// </summary>
    internal static unsafe void RegisterIsmTrayFrameCleanup()
    {
        _atexit_m(&CleanupIsmTrayFrame);
    }

    /// <summary>
    /// Reads the int at offset 216 without any check, so the dialog pointer must be valid.
    /// </summary>
    internal static unsafe int IsmMainDlgGetState(ISMMainDlg* dialog)
    {
        return *(int*)((nint)dialog + 216);
    }

    /// <summary>
    /// The SAP frame keeps its equivalent value at 2748, so the two getters cannot be swapped even
    /// though the frames otherwise share a layout.
    /// </summary>
    internal static unsafe int IsmTrayFrameGetState(CVirtualWlISMTrayFrame* frame)
    {
        return *(int*)((nint)frame + 2752);
    }

    /// <summary>
    /// Both tray frames report the virtual tray frame's runtime class as their base.
    /// </summary>
    internal static unsafe CRuntimeClass* IsmTrayFrameGetBaseClass()
    {
        return VirtualTrayFrameGetThisClass();
    }

    /// <summary>
    /// The frame argument is ignored, and the static message map is returned for every instance.
    /// </summary>
    internal static unsafe AFX_MSGMAP* IsmTrayFrameGetMessageMap(CVirtualWlISMTrayFrame* frame)
    {
        return IsmTrayFrameGetThisMessageMap();
    }

    /// <summary>
    /// When the base creation reports -1, this returns 0 without loading the resource menu;
    /// otherwise it initialises the menu and returns 1.
    /// </summary>
    internal static unsafe int IsmTrayFrameOnCreate(CVirtualWlISMTrayFrame* frame, tagCREATESTRUCTW* lpCreateStruct)
    {
        if (BaseTrayFrameOnCreate((CVirtualWlBaseTrayFrame*)frame, lpCreateStruct) == -1)
        {
            return 0;
        }

        IsmTrayFrameInitResourceMenu(frame);
        return 1;
    }

    /// <summary>
    /// The base prepares the popup menu; the AfxGetThreadState result is not used.
    /// </summary>
    internal static unsafe void IsmTrayFrameOnInitMenuPopup(CVirtualWlISMTrayFrame* frame, CMenu* pPopupMenu, uint nIndex, int bSysMenu)
    {
        VirtualTrayFrameOnInitMenuPopup((CVirtualWlBaseTrayFrame*)frame, pPopupMenu, nIndex, bSysMenu);
        AfxGetThreadState();
    }

    /// <summary>
    /// Both wparam and lparam are ignored, so every command routed here opens bandwidth control and
    /// is reported handled with 1.
    /// </summary>
    internal static unsafe int IsmTrayFrameOnCommand(CVirtualWlISMTrayFrame* frame, uint wparam, int lparam)
    {
        IsmTrayFrameOpenBandwidthControl(frame);
        return 1;
    }

    /// <summary>
    /// The result is whatever the base's query-end-session handler returns.
    /// </summary>
    internal static unsafe int IsmTrayFrameOnUpdateCommand(CVirtualWlISMTrayFrame* frame)
    {
        return VirtualTrayFrameOnQueryEndSession((CVirtualWlBaseTrayFrame*)frame);
    }

    /// <summary>
    /// Opening the main dialog takes the same path as a command: the bandwidth control is shown.
    /// </summary>
    internal static unsafe void IsmTrayFrameOpenMainDialog(CVirtualWlISMTrayFrame* frame)
    {
        IsmTrayFrameOpenBandwidthControl(frame);
    }

    internal static unsafe int IsmTrayFrameHasOpenDialog(CVirtualWlISMTrayFrame* frame)
    {
        int hasOpenDialog;
        // All child dialog slots are probed before the test, so each TrayFrameIsWindowOpen call runs
        // even when the base already reports an open dialog. This frame has four slots at 2736 to
        // 2748, and its state lives at 2752.
        int firstOpen = TrayFrameIsWindowOpen((CTrayFrame*)frame, *(int*)((nint)frame + 2748));
        int secondOpen = TrayFrameIsWindowOpen((CTrayFrame*)frame, *(int*)((nint)frame + 2744));
        int thirdOpen = TrayFrameIsWindowOpen((CTrayFrame*)frame, *(int*)((nint)frame + 2736));
        int fourthOpen = TrayFrameIsWindowOpen((CTrayFrame*)frame, *(int*)((nint)frame + 2740));

        // The base query is the first operand, so it runs on every call, and all four probes have
        // already run before it; short-circuiting only skips the remaining comparisons.
        if (VirtualTrayFrameHasOpenDialog((CVirtualWlBaseTrayFrame*)frame) == 0 && firstOpen == 0 && secondOpen == 0 && thirdOpen == 0 && fourthOpen == 0)
        {
            hasOpenDialog = 0;
        }
        else
        {
            hasOpenDialog = 1;
        }

        return hasOpenDialog;
    }

    /// <summary>
    /// Uses help chapter 1003, the same chapter that SapTrayFrameOnHelp passes.
    /// </summary>
    internal static unsafe void IsmTrayFrameOnHelp(CVirtualWlISMTrayFrame* frame)
    {
        IsmTrayFrameShowHelp(frame, 1003u);
    }

    /// <summary>
    /// The close handler returns the result of VirtualTrayFrameStartWiFiDirect called with 1.
    /// </summary>
    internal static unsafe int IsmTrayFrameOnClose(CVirtualWlISMTrayFrame* frame)
    {
        return VirtualTrayFrameStartWiFiDirect((CVirtualWlBaseTrayFrame*)frame, 1);
    }

    /// <summary>
    /// A taskbar icon click is passed straight to IsmTrayFrameHandleIconClick.
    /// </summary>
    internal static unsafe void IsmTrayFrameOnClickTaskBarIcon(CVirtualWlISMTrayFrame* frame)
    {
        IsmTrayFrameHandleIconClick(frame);
    }

    /// <summary>
    /// The status write at 2700 is bracketed by the critical section at 2712, which serialises it
    /// with any code that takes the same section. That section must already be initialised before
    /// the first update.
    /// </summary>
    internal static unsafe void IsmTrayFrameUpdateUiStatus(CVirtualWlISMTrayFrame* frame, tagIHSM_STATUS sStatus)
    {
        _RTL_CRITICAL_SECTION* statusLock = (_RTL_CRITICAL_SECTION*)((nint)frame + 2712);

        EnterCriticalSection(statusLock);
        *(int*)((nint)frame + 2700) = (int)sStatus;
        LeaveCriticalSection(statusLock);
    }

    internal static unsafe void RegisterSoftApDialogCleanup()
    {
        _atexit_m(&CleanupSoftApDialog);
    }

    /// <summary>
    /// A null brush gives a null handle; otherwise the int at offset 4 is returned as the handle.
    /// </summary>
    internal static unsafe HBRUSH__* BrushGetSafeHandle(CBrush* brush)
    {
        int handle;
        if (brush == null)
        {
            handle = 0;
        }
        else
        {
            handle = *(int*)((nint)brush + 4);
        }

        return (HBRUSH__*)handle;
    }

    /// <summary>
    /// The new round-rect region is attached to the CRgn object, and the attach result is returned.
    /// </summary>
    internal static unsafe int RgnCreateRoundRect(CRgn* region, int x1, int y1, int x2, int y2, int x3, int y3)
    {
        return GdiObjectAttach((CGdiObject*)region, (void*)CreateRoundRectRgn(x1, y1, x2, y2, x3, y3));
    }

    /// <summary>
    /// Message 339 is CB_SETITEMHEIGHT. The height is truncated to 16 bits, so 65537 becomes 1, and
    /// an index of -1 is sent as 0xFFFFFFFF.
    /// </summary>
    internal static unsafe int ComboSetItemHeight(CComboBox* comboBox, int nIndex, uint cyItemHeight)
    {
        return SendMessageW(*(int*)((nint)comboBox + 32), 339u, (uint)nIndex, (ushort)cyItemHeight);
    }

    /// <summary>
    /// Passes the window's handle at offset 32 to SetLayeredWindowAttributes and returns its
    /// result.
    /// </summary>
    internal static unsafe int WndSetLayeredAttributes(CWnd* window, uint crKey, byte bAlpha, uint dwFlags)
    {
        return SetLayeredWindowAttributes(*(int*)((nint)window + 32), crKey, bAlpha, dwFlags);
    }

    /// <summary>
    /// Stores the configure-only flag in the int at offset 200.
    /// </summary>
    internal static unsafe void SoftApDlgSetConfigureOnly(SoftAPMainDlg* dialog, int bConFigureOnly)
    {
        *(int*)((nint)dialog + 200) = bConFigureOnly;
    }

    /// <summary>
    /// The body is empty, so no control is bound through DDX for this dialog.
    /// </summary>
    internal static unsafe void SoftApDlgDoDataExchange(SoftAPMainDlg* dialog, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* SoftApDlgGetMessageMap(SoftAPMainDlg* dialog)
    {
        return SoftApDlgGetThisMessageMap();
    }

    /// <summary>
    /// Returning nonzero without painting tells Windows that the background has been erased,
    /// leaving all painting to other handlers.
    /// </summary>
    internal static unsafe int SoftApDlgOnEraseBkgnd(SoftAPMainDlg* dialog, CDC* pDC)
    {
        return 1;
    }

    /// <summary>
    /// Reads the style of control 1490 with GWL_STYLE (-16), ORs 13 into it and writes it back;
    /// this happens before SoftApDlgInitControls runs.
    /// </summary>
    internal static unsafe void SoftApDlgSetupTitle(SoftAPMainDlg* dialog)
    {
        CStatic* title = (CStatic*)WndGetDlgItem((CWnd*)dialog, 1490);
        int style = GetWindowLongW(*(int*)((nint)title + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)title + 32), -16, style);
        SoftApDlgInitControls(dialog);
    }

    /// <summary>
    /// Returns the icon handle that SoftApDlgInitSoftApStatus stores at offset 2372.
    /// </summary>
    internal static unsafe HICON__* SoftApDlgGetIcon(SoftAPMainDlg* dialog)
    {
        return (HICON__*)*(int*)((nint)dialog + 2372);
    }

    /// <summary>
    /// Calls the base destroy first, then destroys the icon. Zeroing the slot means a second
    /// destroy call skips DestroyIcon.
    /// </summary>
    internal static unsafe void SoftApDlgOnDestroy(SoftAPMainDlg* dialog)
    {
        WndOnDestroy((CWnd*)dialog);

        uint icon = (uint)(*(int*)((nint)dialog + 2372));
        if (icon != 0u)
        {
            DestroyIcon(icon);
            *(int*)((nint)dialog + 2372) = 0;
        }
    }

    /// <summary>
    /// Releasing capture and then sending WM_NCLBUTTONDOWN (161) with HTCAPTION (2) makes a press
    /// anywhere on the dialog drag it like its title bar.
    /// </summary>
    internal static unsafe void SoftApDlgOnLButtonDown(SoftAPMainDlg* dialog, uint nFlags, CPoint point)
    {
        ReleaseCapture();
        SendMessageW(*(int*)((nint)dialog + 32), 161u, 2u, 0);
        WndDefault((CWnd*)dialog);
    }

    /// <summary>
    /// Show code 6 is SW_MINIMIZE.
    /// </summary>
    internal static unsafe void SoftApDlgOnMinimize(SoftAPMainDlg* dialog)
    {
        WndShowWindow((CWnd*)dialog, 6);
    }

    internal static unsafe void SoftApDlgOnCancel(SoftAPMainDlg* dialog)
    {
        DialogOnCancel((CDialog*)dialog);
    }

    /// <summary>
    /// The body is empty, so pressing OK does not end the dialog through this handler.
    /// </summary>
    internal static unsafe void SoftApDlgOnOK(SoftAPMainDlg* dialog)
    {
    }

    /// <summary>
    /// Treats the int at offset 160 as the owning SAP tray frame, so that field must be set before
    /// help is requested.
    /// </summary>
    internal static unsafe void SoftApDlgShowHelp(SoftAPMainDlg* dialog, uint chapter)
    {
        SapTrayFrameShowHelp((CVirtualWlSAPTrayFrame*)*(int*)((nint)dialog + 160), chapter);
    }

    internal static unsafe void SoftApDlgEnableControls(SoftAPMainDlg* dialog, int bEnable)
    {
    }

    /// <summary>
    /// Acts only when the flag at 204 is exactly 1. It re-enables control 1477 and clears the flag,
    /// so repeated calls do nothing until the flag is set to 1 again.
    /// </summary>
    internal static unsafe void SoftApDlgReenableButton(SoftAPMainDlg* dialog)
    {
        if (1 == *(int*)((nint)dialog + 204))
        {
            WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1477), 1);
            *(int*)((nint)dialog + 204) = 0;
        }
    }

    /// <summary>
    /// Edits to either the SSID or the password go through SoftApDlgApplyChanges.
    /// </summary>
    internal static unsafe void SoftApDlgOnSsidChanged(SoftAPMainDlg* dialog)
    {
        SoftApDlgApplyChanges(dialog);
    }

    internal static unsafe void SoftApDlgOnPasswordChanged(SoftAPMainDlg* dialog)
    {
        SoftApDlgApplyChanges(dialog);
    }

    /// <summary>
    /// Only timer 2001 refreshes the status, but every timer, 2001 included, then goes on to
    /// WndDefault.
    /// </summary>
    internal static unsafe void SoftApDlgOnTimer(SoftAPMainDlg* dialog, uint nIDEvent)
    {
        if (nIDEvent == 2001u)
        {
            SoftApDlgRefreshStatus(dialog);
        }

        WndDefault((CWnd*)dialog);
    }

    internal static unsafe void SoftApDlgToggleShowPassword(SoftAPMainDlg* dialog)
    {
        // XOR with 1 toggles only the low bit: 0 becomes 1 and the characters show, 1 becomes 0
        // and they are masked, while a stored 2 becomes 3, which still counts as showing.
        byte showChars = (byte)(*(byte*)((nint)dialog + 208) ^ 1u);
        *(byte*)((nint)dialog + 208) = showChars;
        SoftApDlgShowPasswordChars(dialog, showChars != 0);
    }

    internal static unsafe void SoftApDlgShowPasswordChars(SoftAPMainDlg* dialog, [MarshalAs(UnmanagedType.U1)] bool bShowCharAsType)
    {
        CEdit* passwordEdit = (CEdit*)WndGetDlgItem((CWnd*)dialog, 1502);

        // The masked branch sends EM_SETPASSWORDCHAR (204) with '*' (42) and adds ES_PASSWORD (32)
        // to the style; the other branch clears the character and removes that style. ModifyStyle
        // takes the bits to remove first and the bits to add second.
        if (!bShowCharAsType)
        {
            SendMessageW(*(int*)((nint)passwordEdit + 32), 204u, 42u, 0);
            WndModifyStyle((CWnd*)passwordEdit, 0u, 32u, 0u);
            // The edit is invalidated so that it repaints with the new masking at once.
            WndInvalidate((CWnd*)passwordEdit);
            // The window whose handle is at offset 772 gets message 243 with 0 here and with 1 in
            // the showing branch, keeping it in step with the edit.
            SendMessageW(*(int*)((nint)dialog + 772), 243u, 0u, 0);
        }
        else
        {
            SendMessageW(*(int*)((nint)passwordEdit + 32), 204u, 0u, 0);
            WndModifyStyle((CWnd*)passwordEdit, 32u, 0u, 0u);
            WndInvalidate((CWnd*)passwordEdit);
            SendMessageW(*(int*)((nint)dialog + 772), 243u, 1u, 0);
        }
    }

    internal static unsafe void SoftApDlgOnApply(SoftAPMainDlg* dialog)
    {
        SoftApDlgApplySettings(dialog);
    }

    /// <summary>
    /// The defaults are the bitmaps and icon 232 used when connected; a bConnected of 0 switches
    /// all four bitmap ids and loads icon 244 into the same slot at 2372.
    /// </summary>
    internal static unsafe void SoftApDlgInitSoftApStatus(SoftAPMainDlg* dialog, int bConnected)
    {
        int startBitmap = 243;
        int stopBitmap = 238;
        int ssidBitmap = 240;
        int passwordBitmap = 241;

        AfxGetModuleState();
        *(int*)((nint)dialog + 2372) = (int)LoadIconW(AfxFindResourceHandle(232, 14), 232);

        if (0 == bConnected)
        {
            startBitmap = 133;
            stopBitmap = 129;
            ssidBitmap = 134;
            passwordBitmap = 135;

            AfxGetModuleState();
            *(int*)((nint)dialog + 2372) = (int)LoadIconW(AfxFindResourceHandle(244, 14), 244);
        }

        // Each button object lives inside the dialog, and its window handle sits 32 bytes in:
        // 916+32=948, 1972+32=2004, 1092+32=1124 and 1268+32=1300 are the handles invalidated
        // below.
        CBCMBitmapButton* startButton = (CBCMBitmapButton*)((nint)dialog + 916);
        BcmBitmapButtonSubclassDlgItem(startButton, 1492u, (CWnd*)dialog);
        // Only the first bitmap is supplied; the other three ids are 0.
        BitmapButtonLoadBitmaps((CBitmapButton*)startButton, (ushort)startBitmap, 0, 0, 0);
        BcmBitmapButtonSetResizeBitmap(startButton, true);
        // All four buttons start disabled, so some later code has to enable them.
        ButtonEnable(startButton, false);
        InvalidateRect(*(int*)((nint)dialog + 948), 0, 1);

        CBCMBitmapButton* stopButton = (CBCMBitmapButton*)((nint)dialog + 1972);
        BcmBitmapButtonSubclassDlgItem(stopButton, 1479u, (CWnd*)dialog);
        BitmapButtonLoadBitmaps((CBitmapButton*)stopButton, (ushort)stopBitmap, 0, 0, 0);
        BcmBitmapButtonSetResizeBitmap(stopButton, true);
        ButtonEnable(stopButton, false);
        InvalidateRect(*(int*)((nint)dialog + 2004), 0, 1);

        CBCMBitmapButton* ssidButton = (CBCMBitmapButton*)((nint)dialog + 1092);
        BcmBitmapButtonSubclassDlgItem(ssidButton, 1494u, (CWnd*)dialog);
        BitmapButtonLoadBitmaps((CBitmapButton*)ssidButton, (ushort)ssidBitmap, 0, 0, 0);
        BcmBitmapButtonSetResizeBitmap(ssidButton, true);
        ButtonEnable(ssidButton, false);
        InvalidateRect(*(int*)((nint)dialog + 1124), 0, 1);

        CBCMBitmapButton* passwordButton = (CBCMBitmapButton*)((nint)dialog + 1268);
        BcmBitmapButtonSubclassDlgItem(passwordButton, 1496u, (CWnd*)dialog);
        BitmapButtonLoadBitmaps((CBitmapButton*)passwordButton, (ushort)passwordBitmap, 0, 0, 0);
        BcmBitmapButtonSetResizeBitmap(passwordButton, true);
        ButtonEnable(passwordButton, false);
        InvalidateRect(*(int*)((nint)dialog + 1300), 0, 1);
    }

    internal static unsafe void RegisterSapTrayFrameCleanup()
    {
        _atexit_m(&CleanupSapTrayFrame);
    }

    /// <summary>
    /// Reads the int at offset 2748; the ISM frame reads its equivalent value at 2752.
    /// </summary>
    internal static unsafe int SapTrayFrameGetState(CVirtualWlSAPTrayFrame* frame)
    {
        return *(int*)((nint)frame + 2748);
    }

    internal static unsafe CRuntimeClass* SapTrayFrameGetBaseClass()
    {
        return VirtualTrayFrameGetThisClass();
    }

    internal static unsafe AFX_MSGMAP* SapTrayFrameGetMessageMap(CVirtualWlSAPTrayFrame* frame)
    {
        return SapTrayFrameGetThisMessageMap();
    }

    /// <summary>
    /// Follows the same pattern as IsmTrayFrameOnCreate: it returns 0 on base failure, otherwise
    /// loads the tray menu and returns 1.
    /// </summary>
    internal static unsafe int SapTrayFrameOnCreate(CVirtualWlSAPTrayFrame* frame, tagCREATESTRUCTW* lpCreateStruct)
    {
        if (BaseTrayFrameOnCreate((CVirtualWlBaseTrayFrame*)frame, lpCreateStruct) == -1)
        {
            return 0;
        }

        SapTrayFrameLoadTrayMenu(frame);
        return 1;
    }

    internal static unsafe void SapTrayFrameLoadTrayMenu(CVirtualWlSAPTrayFrame* frame)
    {
        // Resource type 4 is RT_MENU. Menu 131 is loaded and attached to the CMenu member at
        // offset 120 of the frame.
        MenuAttach((CMenu*)((nint)frame + 120), LoadMenuW(AfxFindResourceHandle(131, 4), 131));
    }

    /// <summary>
    /// Menu preparation is left to the base; the thread state result is not used.
    /// </summary>
    internal static unsafe void SapTrayFrameOnInitMenuPopup(CVirtualWlSAPTrayFrame* frame, CMenu* pPopupMenu, uint nIndex, int bSysMenu)
    {
        VirtualTrayFrameOnInitMenuPopup((CVirtualWlBaseTrayFrame*)frame, pPopupMenu, nIndex, bSysMenu);
        AfxGetThreadState();
    }

    /// <summary>
    /// The arguments are ignored; every command opens the soft-AP dialog and returns 1.
    /// </summary>
    internal static unsafe int SapTrayFrameOnCommand(CVirtualWlSAPTrayFrame* frame, uint wparam, int lparam)
    {
        SapTrayFrameOpenSoftApDialog(frame);
        return 1;
    }

    /// <summary>
    /// The result is whatever the base's query-end-session handler returns.
    /// </summary>
    internal static unsafe int SapTrayFrameOnUpdateCommand(CVirtualWlSAPTrayFrame* frame)
    {
        return VirtualTrayFrameOnQueryEndSession((CVirtualWlBaseTrayFrame*)frame);
    }

    /// <summary>
    /// Opening the main dialog is the same as opening the soft-AP dialog.
    /// </summary>
    internal static unsafe void SapTrayFrameOpenMainDialog(CVirtualWlSAPTrayFrame* frame)
    {
        SapTrayFrameOpenSoftApDialog(frame);
    }

    internal static unsafe int SapTrayFrameHasOpenDialog(CVirtualWlSAPTrayFrame* frame)
    {
        int hasOpenDialog;
        // This frame probes three slots, at 2744, 2736 and 2740, before the test, so each
        // TrayFrameIsWindowOpen call runs even when the base already reports an open dialog.
        int firstOpen = TrayFrameIsWindowOpen((CTrayFrame*)frame, *(int*)((nint)frame + 2744));
        int secondOpen = TrayFrameIsWindowOpen((CTrayFrame*)frame, *(int*)((nint)frame + 2736));
        int thirdOpen = TrayFrameIsWindowOpen((CTrayFrame*)frame, *(int*)((nint)frame + 2740));

        // The base is queried on every call, after the three probes; any nonzero result gives 1.
        if (VirtualTrayFrameHasOpenDialog((CVirtualWlBaseTrayFrame*)frame) == 0 && firstOpen == 0 && secondOpen == 0 && thirdOpen == 0)
        {
            hasOpenDialog = 0;
        }
        else
        {
            hasOpenDialog = 1;
        }

        return hasOpenDialog;
    }

    /// <summary>
    /// Uses help chapter 1003, as the ISM frame does.
    /// </summary>
    internal static unsafe void SapTrayFrameOnHelp(CVirtualWlSAPTrayFrame* frame)
    {
        SapTrayFrameShowHelp(frame, 1003u);
    }

    /// <summary>
    /// The close handler returns the result of VirtualTrayFrameStartWiFiDirect called with 1.
    /// </summary>
    internal static unsafe int SapTrayFrameOnClose(CVirtualWlSAPTrayFrame* frame)
    {
        return VirtualTrayFrameStartWiFiDirect((CVirtualWlBaseTrayFrame*)frame, 1);
    }

    internal static unsafe void SapTrayFrameOnClickTaskBarIcon(CVirtualWlSAPTrayFrame* frame)
    {
        SapTrayFrameHandleIconClick(frame);
    }

    /// <summary>
    /// Uses the same status offset and lock offset as IsmTrayFrameUpdateUiStatus, so both frame
    /// types share one layout for this pair.
    /// </summary>
    internal static unsafe void SapTrayFrameUpdateUiStatus(CVirtualWlSAPTrayFrame* frame, tagIHSM_STATUS sStatus)
    {
        _RTL_CRITICAL_SECTION* statusLock = (_RTL_CRITICAL_SECTION*)((nint)frame + 2712);

        EnterCriticalSection(statusLock);
        *(int*)((nint)frame + 2700) = (int)sStatus;
        LeaveCriticalSection(statusLock);
    }

    internal static unsafe void RegisterRfAwareDialogCleanup()
    {
        _atexit_m(&CleanupRfAwareDialog);
    }

    /// <summary>
    /// Stores the all-channel flag in the int at offset 196 of the list.
    /// </summary>
    internal static unsafe void DisplayListSetAllChannelMode(RFDisplayList* list, int bAllChannelMode)
    {
        *(int*)((nint)list + 196) = bAllChannelMode;
    }

    internal static unsafe CRuntimeClass* RfAwareDlgGetBaseClass()
    {
        // The RF-aware dialog, the add-app dialog and the bandwidth page all report the dialog
        // class as their base.
        return GetDialogClass();
    }

    /// <summary>
    /// The body is empty, so no control is bound through DDX.
    /// </summary>
    internal static unsafe void RfAwareDlgDoDataExchange(RFAwareDlg* dialog, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* RfAwareDlgGetMessageMap(RFAwareDlg* dialog)
    {
        return RfAwareDlgGetThisMessageMap();
    }

    /// <summary>
    /// The body is empty, so OK does not end the dialog through this handler.
    /// </summary>
    internal static unsafe void RfAwareDlgOnOK(RFAwareDlg* dialog)
    {
    }

    internal static unsafe void RfAwareDlgOnTimer(RFAwareDlg* dialog, uint nIDEvent)
    {
        switch (nIDEvent)
        {
        // Timer 1 fires once: it is killed first, then the selection is executed and periodic
        // refresh starts.
        case 1u:
            KillTimer(*(int*)((nint)dialog + 32), 1u);
            RfAwareDlgExecSelIfList(dialog);
            RfAwareDlgStartRefresh(dialog);
            break;
        // Timer 2 is not killed here, so it keeps firing until RfAwareDlgStopRefresh kills it.
        case 2u:
            RfAwareDlgExecSelIfList(dialog);
            break;
        case 3u:
            RfAwareDlgExecRfAware(dialog);
            break;
        case 4u:
            // Timer 4 fires once. It clears the busy flag at 652, which turns off the wait cursor
            // in RfAwareDlgOnSetCursor, and it restores the window only when the int at 608 is 0.
            KillTimer(*(int*)((nint)dialog + 32), 4u);
            *(int*)((nint)dialog + 652) = 0;
            if (*(int*)((nint)dialog + 608) == 0)
            {
                RfAwareDlgRestoreWindow(dialog);
            }
            break;
        case 5u:
            RfAwareDlgOnEnableTimer(dialog);
            break;
        // Timer 6 fires once and then refreshes the selection; RfAwareDlgStopScanTimers can also
        // cancel it before it fires.
        case 6u:
            KillTimer(*(int*)((nint)dialog + 32), 6u);
            RfAwareDlgRefreshSelection(dialog);
            break;
        }

        // Ids not listed, as well as handled ones, all reach WndDefault.
        WndDefault((CWnd*)dialog);
    }

    internal static unsafe int RfAwareDlgOnNotify(RFAwareDlg* dialog, uint wParam, int lParam)
    {
        // Each list object is embedded in the dialog, at offsets 152 and 376, and its handle sits
        // at offset 32 within it.
        RFDisplayList* apList = (RFDisplayList*)((nint)dialog + 152);
        int apListHandle;
        if (apList == null)
        {
            apListHandle = 0;
        }
        else
        {
            apListHandle = *(int*)((nint)apList + 32);
        }

        // The sender (the NMHDR's hwndFrom; wParam is only its id) is matched against each list's
        // handle in turn. A message for neither list is reported handled with 1 and not passed on.
        if (*(int*)lParam == apListHandle)
        {
            // A match returns that list's own notify result.
            return DisplayListOnNotify(apList, wParam, lParam);
        }

        RFDisplayList* channelList = (RFDisplayList*)((nint)dialog + 376);
        int channelListHandle;
        if (channelList == null)
        {
            channelListHandle = 0;
        }
        else
        {
            channelListHandle = *(int*)((nint)channelList + 32);
        }

        if (*(int*)lParam == channelListHandle)
        {
            return DisplayListOnNotify(channelList, wParam, lParam);
        }

        return 1;
    }

    /// <summary>
    /// Kills timer 2 and then 3 and 6, leaving timers 1, 4 and 5 alone; timer 5 has its own stop in
    /// RfAwareDlgStopEnableTimer.
    /// </summary>
    internal static unsafe void RfAwareDlgStopRefresh(RFAwareDlg* dialog)
    {
        KillTimer(*(int*)((nint)dialog + 32), 2u);
        RfAwareDlgStopScanTimers(dialog);
    }

    internal static unsafe void RfAwareDlgStopScanTimers(RFAwareDlg* dialog)
    {
        KillTimer(*(int*)((nint)dialog + 32), 3u);
        KillTimer(*(int*)((nint)dialog + 32), 6u);
    }

    /// <summary>
    /// KillTimer also removes pending WM_TIMER messages, so no queued timer work runs after close
    /// handling starts.
    /// </summary>
    internal static unsafe void RfAwareDlgOnClose(RFAwareDlg* dialog)
    {
        RfAwareDlgKillTimers(dialog);
        WndDefault((CWnd*)dialog);
    }

    internal static unsafe void RfAwareDlgOnCancel(RFAwareDlg* dialog)
    {
        RfAwareDlgKillTimers(dialog);
        DialogOnCancel((CDialog*)dialog);
    }

    /// <summary>
    /// Kills timer 5 and clears the flag at 628 together, so the two stay in step.
    /// </summary>
    internal static unsafe void RfAwareDlgStopEnableTimer(RFAwareDlg* dialog)
    {
        KillTimer(*(int*)((nint)dialog + 32), 5u);
        *(int*)((nint)dialog + 628) = 0;
    }

    /// <summary>
    /// Show code 0 is SW_HIDE, applied to controls 4516, 4513 and 4511.
    /// </summary>
    internal static unsafe void RfAwareDlgHideOptionalControls(RFAwareDlg* dialog)
    {
        WndShowWindow(WndGetDlgItem((CWnd*)dialog, 4516), 0);
        WndShowWindow(WndGetDlgItem((CWnd*)dialog, 4513), 0);
        WndShowWindow(WndGetDlgItem((CWnd*)dialog, 4511), 0);
    }

    /// <summary>
    /// While the busy flag at 652 is set, this loads the system IDC_WAIT cursor (32514, with a null
    /// instance) and returns 1 so that default cursor handling does not replace it.
    /// </summary>
    internal static unsafe int RfAwareDlgOnSetCursor(RFAwareDlg* dialog, CWnd* pWnd, uint nHitTest, uint message)
    {
        if (*(int*)((nint)dialog + 652) != 0)
        {
            AfxGetModuleState();
            SetCursor(LoadCursorW(0, 32514));
            return 1;
        }

        return WndDefault((CWnd*)dialog);
    }

    /// <summary>
    /// Appends at the current count: with a size of 3 the record goes to index 3, the size becomes
    /// 4, and 3 is returned.
    /// </summary>
    internal static unsafe int RFDataArrayAdd(RFDataArray* array, RFData* newElement)
    {
        int newElementIndex = *(int*)((nint)array + 8);
        RFDataArraySetAtGrow(array, newElementIndex, newElement);
        return newElementIndex;
    }

    /// <summary>
    /// Storing writes the count; loading reads it and resizes the array. The data pointer at offset
    /// 4 is read only after that resize, so the elements are read into the buffer SetSize may have
    /// replaced.
    /// </summary>
    internal static unsafe void RFDataArraySerialize(RFDataArray* array, CArchive* ar)
    {
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            ArchiveWriteCount(ar, (uint)(*(int*)((nint)array + 8)));
        }
        else
        {
            uint newSize = ArchiveReadCount(ar);
            RFDataArraySetSize(array, (int)newSize, -1);
        }

        SerializeRFDataElements(ar, (RFData*)*(int*)((nint)array + 4), *(int*)((nint)array + 8));
    }

    internal static unsafe void RFDataArraySetAtGrow(RFDataArray* array, int nIndex, RFData* newElement)
    {
        // A negative index throws before any growth.
        if (nIndex < 0)
        {
            AfxThrowInvalidArgException();
        }

        // An index at or past the size grows the array to index+1: a size of 2 with index 5 gives
        // a size of 6.
        if (nIndex >= *(int*)((nint)array + 8))
        {
            RFDataArraySetSize(array, nIndex + 1, -1);
        }

        // The element address is the data pointer plus index times the 20-byte stride, read after
        // any growth.
        RFDataAssign((RFData*)(nIndex * 20 + *(int*)((nint)array + 4)), newElement);
    }

    internal static unsafe void SerializeRFDataElements(CArchive* ar, RFData* pElements, int nCount)
    {
        // A null buffer is accepted only with a count of 0, which does nothing.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        uint elementsRemaining = (uint)nCount;
        RFData* current = pElements;

        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (elementsRemaining > 0u)
            {
                uint elementCount;
                // Caps each chunk at 107374182 records, because 107374182*20 = 2147483640 still
                // fits the int cast used when advancing the pointer.
                if (elementsRemaining < 107374182u)
                {
                    elementCount = elementsRemaining;
                }
                else
                {
                    elementCount = 107374182u;
                }

                uint byteSizeToWrite = elementCount * 20u;
                ArchiveWrite(ar, (void*)current, byteSizeToWrite);
                elementsRemaining = elementsRemaining - elementCount;
                // Moves forward by the bytes just written, so the next chunk starts right after
                // them.
                current = (RFData*)((int)byteSizeToWrite + (nint)current);
            }
        }
        else
        {
            while (elementsRemaining > 0u)
            {
                uint elementCount;
                if (elementsRemaining < 107374182u)
                {
                    elementCount = elementsRemaining;
                }
                else
                {
                    elementCount = 107374182u;
                }

                uint byteSizeToRead = elementCount * 20u;
                // A short read throws the end-of-file archive exception; records already read in
                // earlier chunks stay in the buffer.
                if (ArchiveRead(ar, (void*)current, byteSizeToRead) != byteSizeToRead)
                {
                    AfxThrowArchiveException(ArchiveEndOfFile, 0);
                    return;
                }

                elementsRemaining = elementsRemaining - elementCount;
                current = (RFData*)((int)byteSizeToRead + (nint)current);
            }
        }
    }

    internal static unsafe void RegisterDisplayListCleanup()
    {
        _atexit_m(&CleanupDisplayList);
    }

    internal static unsafe RFData* RFDataAssign(RFData* target, RFData* Info)
    {
        // Self-assignment returns at once without copying.
        if (target == Info)
        {
            return target;
        }

        RFDataCopyFields(target, Info);
        return target;
    }

    /// <summary>
    /// Copies only the four ints at offsets 4 to 16; the first four bytes of the target are left
    /// untouched.
    /// </summary>
    internal static unsafe void RFDataCopyFields(RFData* target, RFData* Info)
    {
        *(int*)((nint)target + 4) = *(int*)((nint)Info + 4);
        *(int*)((nint)target + 8) = *(int*)((nint)Info + 8);
        *(int*)((nint)target + 12) = *(int*)((nint)Info + 12);
        *(int*)((nint)target + 16) = *(int*)((nint)Info + 16);
    }

    internal static unsafe int RFDataEquals(RFData* left, RFData* Info)
    {
        // Equality compares the same four ints that RFDataCopyFields copies and ignores offset 0.
        if (*(int*)((nint)left + 4) == *(int*)((nint)Info + 4) && *(int*)((nint)left + 8) == *(int*)((nint)Info + 8) && *(int*)((nint)left + 12) == *(int*)((nint)Info + 12) && *(int*)((nint)left + 16) == *(int*)((nint)Info + 16))
        {
            return 1;
        }

        return 0;
    }

    internal static unsafe int RFDataNotEquals(RFData* left, RFData* Info)
    {
        // Returns 1 exactly when RFDataEquals returns 0.
        return RFDataEquals(left, Info) == 0 ? 1 : 0;
    }

    internal static unsafe AFX_MSGMAP* DisplayListGetMessageMap(RFDisplayList* list)
    {
        return DisplayListGetThisMessageMap();
    }

    internal static unsafe void DisplayListOnKeyDown(RFDisplayList* list, uint nChar, uint nRepCnt, uint nFlags)
    {
        // Looks up the parent twice through the permanent handle map. A parent with no permanent
        // CWnd gets nothing; otherwise message 257 is sent with the key code and flags.
        if (WndFromHandlePermanent(GetParent(*(int*)((nint)list + 32))) != null)
        {
            SendMessageW(*(int*)((nint)WndFromHandlePermanent(GetParent(*(int*)((nint)list + 32))) + 32), 257u, nChar, (int)nFlags);
        }
    }

    internal static unsafe void DisplayListSetSortable(RFDisplayList* list, int bSortable)
    {
        *(int*)((nint)list + 192) = bSortable;
    }

    /// <summary>
    /// Stores the ascending flag at 168 and the column index at 164.
    /// </summary>
    internal static unsafe void DisplayListSetSortColumn(RFDisplayList* list, int nColumnIndex, int bSortAscending)
    {
        *(int*)((nint)list + 168) = bSortAscending;
        *(int*)((nint)list + 164) = nColumnIndex;
    }

    /// <summary>
    /// A column spec is 8 bytes, an int at 0 and a CStringW at 4, matching the stride used by the
    /// column-spec accessors. The string goes through StringAssign rather than a raw copy.
    /// </summary>
    internal static unsafe RFDisplayList.ColumnSpec* ColumnSpecAssign(RFDisplayList.ColumnSpec* dest, RFDisplayList.ColumnSpec* src)
    {
        *(int*)dest = *(int*)src;
        StringAssign((ATL.CStringW*)((nint)dest + 4), (ATL.CStringW*)((nint)src + 4));
        return dest;
    }

    /// <summary>
    /// Returns -1, 0 or 1 from the int at offset 4 of each element: 3 against 7 gives -1, and 7
    /// against 3 gives 1.
    /// </summary>
    internal static unsafe int DisplayListCompareByColumn(void* elem1, void* elem2)
    {
        int elem1Value = *(int*)((nint)elem1 + 4);
        int elem2Value = *(int*)((nint)elem2 + 4);

        if (elem1Value == elem2Value)
        {
            return 0;
        }

        int comparisonResult = -1;
        if (elem1Value >= elem2Value)
        {
            comparisonResult = -comparisonResult;
        }

        return comparisonResult;
    }

    /// <summary>
    /// Compares the sums of the ints at offsets 12 and 8: 5+10=15 against 20 gives -1.
    /// </summary>
    internal static unsafe int DisplayListCompareBySsi(void* elem1, void* elem2)
    {
        int elem1Value = *(int*)((nint)elem1 + 12) + *(int*)((nint)elem1 + 8);
        int elem2Value = *(int*)((nint)elem2 + 12) + *(int*)((nint)elem2 + 8);

        if (elem1Value == elem2Value)
        {
            return 0;
        }

        int comparisonResult = -1;
        if (elem1Value >= elem2Value)
        {
            comparisonResult = -comparisonResult;
        }

        return comparisonResult;
    }

    /// <summary>
    /// Returns -1, 0 or 1 from the int at offset 16 of each element.
    /// </summary>
    internal static unsafe int DisplayListCompareByRssi(void* elem1, void* elem2)
    {
        int elem1Value = *(int*)((nint)elem1 + 16);
        int elem2Value = *(int*)((nint)elem2 + 16);

        if (elem1Value == elem2Value)
        {
            return 0;
        }

        int comparisonResult = -1;
        if (elem1Value >= elem2Value)
        {
            comparisonResult = -comparisonResult;
        }

        return comparisonResult;
    }

    /// <summary>
    /// Returns -1, 0 or 1 from the int at offset 8 of each element.
    /// </summary>
    internal static unsafe int DisplayListCompareBySignalQuality(void* elem1, void* elem2)
    {
        int elem1Value = *(int*)((nint)elem1 + 8);
        int elem2Value = *(int*)((nint)elem2 + 8);

        if (elem1Value == elem2Value)
        {
            return 0;
        }

        int comparisonResult = -1;
        if (elem1Value >= elem2Value)
        {
            comparisonResult = -comparisonResult;
        }

        return comparisonResult;
    }

    /// <summary>
    /// Returns -1, 0 or 1 from the int at offset 12 of each element.
    /// </summary>
    internal static unsafe int DisplayListCompareByMacAddress(void* elem1, void* elem2)
    {
        int elem1Value = *(int*)((nint)elem1 + 12);
        int elem2Value = *(int*)((nint)elem2 + 12);

        if (elem1Value == elem2Value)
        {
            return 0;
        }

        int comparisonResult = -1;
        if (elem1Value >= elem2Value)
        {
            comparisonResult = -comparisonResult;
        }

        return comparisonResult;
    }

    internal static unsafe int DisplayListOnHeaderNotify(RFDisplayList* list, uint wParam, int lParam)
    {
        // Whatever DisplayListHandleHeaderNotify does, the notification is reported handled with
        // 1.
        DisplayListHandleHeaderNotify(list, wParam, lParam);
        return 1;
    }

    /// <summary>
    /// Sets the result to 0 and does nothing else for the header click.
    /// </summary>
    internal static unsafe void DisplayListOnClickHeader(RFDisplayList* list, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
    }

    internal static unsafe void DisplayListOnDestroy(RFDisplayList* list)
    {
        WndOnDestroy((CWnd*)list);
    }

    internal static unsafe int DisplayListDefWindowProc(RFDisplayList* list, uint message, uint wParam, int lParam)
    {
        return WndDefWindowProc((CWnd*)list, message, wParam, lParam);
    }

    /// <summary>
    /// The size is the int at offset 8, and the element buffer pointer is at offset 4; the
    /// accessors that follow use both.
    /// </summary>
    internal static unsafe int RFDataArrayGetSize(RFDataArray* array)
    {
        return *(int*)((nint)array + 8);
    }

    internal static unsafe RFData* RFDataArrayGetData(RFDataArray* array)
    {
        return (RFData*)*(int*)((nint)array + 4);
    }

    /// <summary>
    /// Copying an array onto itself is skipped. Otherwise the target is resized to the source count
    /// and the records are assigned one by one with a 20-byte stride, so an empty source only
    /// shrinks the target to 0.
    /// </summary>
    internal static unsafe void RFDataArrayCopy(RFDataArray* array, RFDataArray* src)
    {
        if (array != src)
        {
            RFDataArraySetSize(array, *(int*)((nint)src + 8), -1);

            int count = *(int*)((nint)src + 8);
            RFData* source = (RFData*)*(int*)((nint)src + 4);
            RFData* dest = (RFData*)*(int*)((nint)array + 4);

            if (count != 0)
            {
                // With a nonzero count, a missing buffer on either side throws before any record
                // is copied.
                if (dest == null || source == null)
                {
                    AfxThrowInvalidArgException();
                }

                do
                {
                    count = count - 1;
                    RFData* target = dest;
                    dest = (RFData*)((nint)dest + 20);
                    RFDataAssign(target, source);
                    source = (RFData*)((nint)source + 20);
                } while (count != 0);
            }
        }
    }

    internal static unsafe RFData* RFDataArrayGetAt(RFDataArray* array, int nIndex)
    {
        // Valid indexes run from 0 to size-1; any other index throws AfxThrowInvalidArgException.
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            return (RFData*)(nIndex * 20 + *(int*)((nint)array + 4));
        }

        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe int ColumnSpecArrayGetSize(ColumnSpecArray* array)
    {
        return *(int*)((nint)array + 8);
    }

    internal static unsafe void ColumnSpecArrayRemoveAll(ColumnSpecArray* array)
    {
        // Removing all column specs means resizing the array to 0.
        ColumnSpecArraySetSize(array, 0, -1);
    }

    internal static unsafe RFDisplayList.ColumnSpec* ColumnSpecArrayGetAt(ColumnSpecArray* array, int nIndex)
    {
        // Uses the same bounds rule as RFDataArrayGetAt, but with the 8-byte column-spec stride.
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            return (RFDisplayList.ColumnSpec*)(nIndex * 8 + *(int*)((nint)array + 4));
        }

        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe void ColumnSpecArraySerialize(ColumnSpecArray* array, CArchive* ar)
    {
        // This uses the same store/load split as RFDataArraySerialize. The array is resized from
        // the stored count before the elements are read into it.
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            ArchiveWriteCount(ar, (uint)(*(int*)((nint)array + 8)));
        }
        else
        {
            uint newSize = ArchiveReadCount(ar);
            ColumnSpecArraySetSize(array, (int)newSize, -1);
        }

        SerializeColumnSpecElements(ar, (RFDisplayList.ColumnSpec*)*(int*)((nint)array + 4), *(int*)((nint)array + 8));
    }

    /// <summary>
    /// Always destructs the spec, but frees its memory only when bit 0 of flags is set, and returns
    /// the pointer in both cases.
    /// </summary>
    internal static unsafe void* ColumnSpecDeletingDestructor(RFDisplayList.ColumnSpec* spec, uint flags)
    {
        ColumnSpecDestruct(spec);
        if ((flags & 1u) != 0u)
        {
            delete((void*)spec);
        }

        return (void*)spec;
    }

    internal static unsafe RFData* RFDataArrayElementAt(RFDataArray* array, int nIndex)
    {
        // Checks bounds exactly like RFDataArrayGetAt and returns the same address.
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            return (RFData*)(nIndex * 20 + *(int*)((nint)array + 4));
        }

        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe void CopyRFDataElements(RFData* pDest, RFData* pSrc, int nCount)
    {
        if (nCount != 0)
        {
            if (pDest == null || pSrc == null)
            {
                AfxThrowInvalidArgException();
            }

            // The byte distance keeps each target in step with its source: with pDest 100 bytes
            // after pSrc, every record goes 100 bytes past the one being read, first to last.
            int distance = (int)((nint)pDest - (nint)pSrc);

            do
            {
                nCount = nCount - 1;
                RFDataAssign((RFData*)(distance + (nint)pSrc), pSrc);
                pSrc = (RFData*)((nint)pSrc + 20);
            } while (nCount != 0);
        }
    }

    internal static unsafe RFDisplayList.ColumnSpec* ColumnSpecArrayElementAt(ColumnSpecArray* array, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8))
        {
            return (RFDisplayList.ColumnSpec*)(nIndex * 8 + *(int*)((nint)array + 4));
        }

        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe void SerializeColumnSpecElements(CArchive* ar, RFDisplayList.ColumnSpec* pElements, int nCount)
    {
        // As in SerializeRFDataElements, a null buffer is allowed only when the count is 0.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        uint elementsRemaining = (uint)nCount;
        RFDisplayList.ColumnSpec* current = pElements;

        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (elementsRemaining > 0u)
            {
                uint elementCount;
                // Caps each chunk at 268435455 specs, because 268435455*8 = 2147483640 still fits
                // the int cast used when advancing.
                if (elementsRemaining < 268435455u)
                {
                    elementCount = elementsRemaining;
                }
                else
                {
                    elementCount = 268435455u;
                }

                // The width goes as it is, the title as its text rather than the CString's pointer.
                for (uint i = 0u; i < elementCount; i++)
                {
                    ArchiveWrite(ar, (void*)((nint)current + i * 8u), 4u);
                    ArchiveWriteString(ar, (ATL.CStringW*)((nint)current + i * 8u + 4));
                }
                elementsRemaining = elementsRemaining - elementCount;
                current = (RFDisplayList.ColumnSpec*)((int)(elementCount * 8u) + (nint)current);
            }
        }
        else
        {
            while (elementsRemaining > 0u)
            {
                uint elementCount;
                if (elementsRemaining < 268435455u)
                {
                    elementCount = elementsRemaining;
                }
                else
                {
                    elementCount = 268435455u;
                }

                for (uint i = 0u; i < elementCount; i++)
                {
                    // A short read of the 4-byte width throws the end-of-file archive exception
                    // before that spec's string is read.
                    if (ArchiveRead(ar, (void*)((nint)current + i * 8u), 4u) != 4u)
                    {
                        AfxThrowArchiveException(ArchiveEndOfFile, 0);
                        return;
                    }
                    // The title is read back through the archive's string reader, matching
                    // ArchiveWriteString on the store side.
                    ArchiveReadString(ar, (ATL.CStringW*)((nint)current + i * 8u + 4));
                }

                elementsRemaining = elementsRemaining - elementCount;
                current = (RFDisplayList.ColumnSpec*)((int)(elementCount * 8u) + (nint)current);
            }
        }
    }

    internal static unsafe void RegisterAddAppDialogCleanup()
    {
        _atexit_m(&CleanupAddAppDialog);
    }

    internal static unsafe CRuntimeClass* AddAppDlgGetBaseClass()
    {
        return GetDialogClass();
    }

    internal static unsafe void AddAppDlgDoDataExchange(NBMAddAppDlg* dialog, CDataExchange* pDX)
    {
        // Binds control 1451 to the string at offset 152 and control 1462 to the one at 156; pDX
        // decides the direction.
        DDX_Text(pDX, 1451, (ATL.CStringW*)((nint)dialog + 152));
        DDX_Text(pDX, 1462, (ATL.CStringW*)((nint)dialog + 156));
    }

    internal static unsafe AFX_MSGMAP* AddAppDlgGetMessageMap(NBMAddAppDlg* dialog)
    {
        return AddAppDlgGetThisMessageMap();
    }

    internal static unsafe void AddAppDlgOnCancel(NBMAddAppDlg* dialog)
    {
        DialogOnCancel((CDialog*)dialog);
    }

    /// <summary>
    /// Calls the base destroy first, then destroys the icon at 1064 and zeroes the slot so that a
    /// second call skips DestroyIcon.
    /// </summary>
    internal static unsafe void AddAppDlgOnDestroy(NBMAddAppDlg* dialog)
    {
        WndOnDestroy((CWnd*)dialog);

        uint icon = (uint)(*(int*)((nint)dialog + 1064));
        if (icon != 0u)
        {
            DestroyIcon(icon);
            *(int*)((nint)dialog + 1064) = 0;
        }
    }

    /// <summary>
    /// Uses the same WM_NCLBUTTONDOWN and HTCAPTION drag idiom as the soft-AP dialog.
    /// </summary>
    internal static unsafe void AddAppDlgOnLButtonDown(NBMAddAppDlg* dialog, uint nFlags, CPoint point)
    {
        ReleaseCapture();
        SendMessageW(*(int*)((nint)dialog + 32), 161u, 2u, 0);
        WndDefault((CWnd*)dialog);
    }

    internal static unsafe HBRUSH__* AddAppDlgOnCtlColor(NBMAddAppDlg* dialog, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        // The base brush is computed first so that every control other than 1455 keeps the default
        // colouring.
        HBRUSH__* brush = WndOnCtlColor((CWnd*)dialog, pDC, pWnd, nCtlColor);

        if (WndGetDlgCtrlId(pWnd) == 1455)
        {
            // Mode 1 is TRANSPARENT, and control 1455 gets the dialog's own brush from offset
            // 1048.
            DcSetBkMode(pDC, 1);
            return (HBRUSH__*)*(int*)((nint)dialog + 1048);
        }

        return brush;
    }

    /// <summary>
    /// Hides the panel at 868 and sets the flag at 1056 to 1, so the next settings click shows the
    /// panel.
    /// </summary>
    internal static unsafe void AddAppDlgOnClickedRadioFls(NBMAddAppDlg* dialog)
    {
        WndShowWindow((CWnd*)((nint)dialog + 868), 0);
        *(int*)((nint)dialog + 1056) = 1;
    }

    /// <summary>
    /// Toggles the panel at 868 using the flag at 1056. After a radio click sets the flag to 1, one
    /// click shows the panel (SW_SHOW, 5) and clears the flag; the next click hides it and sets the
    /// flag back to 1.
    /// </summary>
    internal static unsafe void AddAppDlgOnClickedSetting(NBMAddAppDlg* dialog)
    {
        CWnd* settingPanel = (CWnd*)((nint)dialog + 868);
        WndShowWindow(settingPanel, 0);

        if (*(int*)((nint)dialog + 1056) == 1)
        {
            WndShowWindow(settingPanel, 5);
            *(int*)((nint)dialog + 1056) = 0;
        }
        else
        {
            WndShowWindow(settingPanel, 0);
            *(int*)((nint)dialog + 1056) = 1;
        }
    }

    /// <summary>
    /// Does the same as the other radio handler: hides the panel and sets the flag to 1.
    /// </summary>
    internal static unsafe void AddAppDlgOnClickedRadioNoFls(NBMAddAppDlg* dialog)
    {
        WndShowWindow((CWnd*)((nint)dialog + 868), 0);
        *(int*)((nint)dialog + 1056) = 1;
    }

    /// <summary>
    /// The body is empty, so OK does not end the dialog through this handler.
    /// </summary>
    internal static unsafe void AddAppDlgOnOK(NBMAddAppDlg* dialog)
    {
    }

    internal static unsafe void RegisterBandwidthPageCleanup()
    {
        _atexit_m(&CleanupBandwidthPage);
    }

    /// <summary>
    /// Returns the pointer stored at offset 8 of the ProcessInfo.
    /// </summary>
    internal static unsafe _PROCESS_INFO* ProcessInfoGetData(ProcessInfo* info)
    {
        return (_PROCESS_INFO*)*(int*)((nint)info + 8);
    }

    internal static unsafe int BandwidthPageIsPopupIcon(NBMBandwidthCtrlPageDlg* page)
    {
        // Inverts BandwidthPageIsNotPopupIcon: 0 gives 1, and any nonzero value gives 0.
        return BandwidthPageIsNotPopupIcon(page) == 0 ? 1 : 0;
    }

    internal static unsafe AppParam* TrayFrameGetAppParam(CWlTrayFrame* frame)
    {
        // Returns the pointer stored at offset 2380 of the tray frame.
        return (AppParam*)*(int*)((nint)frame + 2380);
    }

    internal static unsafe CRuntimeClass* BandwidthPageGetBaseClass()
    {
        return GetDialogClass();
    }

    internal static unsafe void BandwidthPageDoDataExchange(NBMBandwidthCtrlPageDlg* page, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* BandwidthPageGetMessageMap(NBMBandwidthCtrlPageDlg* page)
    {
        return BandwidthPageGetThisMessageMap();
    }

    internal static unsafe int BandwidthPageOnRefreshProcess(NBMBandwidthCtrlPageDlg* page, uint wParam, int lParam)
    {
        // The status is reset before either branch runs, so the update or reload starts from the
        // reset state.
        BandwidthPageSetProcessStatus(page, NBMBandwidthCtrlPageDlg.tagPROCESS_INFO_STATUS.PROCESS_INFO_RESET);

        // A nonzero lParam is passed to BandwidthPageUpdateProcess unchanged; 0 reloads the whole
        // process list instead. Either way the handler returns 1.
        if (lParam != 0)
        {
            BandwidthPageUpdateProcess(page, lParam);
        }
        else
        {
            BandwidthPageReloadProcessList(page);
        }

        return 1;
    }

    internal static unsafe void* ProcessInfoListDeletingDestructor(ProcessInfoList* list, uint flags)
    {
        // The list is cast straight to its map, so the map must sit at offset 0; the memory is
        // freed only when bit 0 of flags is set.
        DestroyProcessMap((std.map_CString_ProcessInfo_ptr_less_CString*)list);
        if ((flags & 1u) != 0u)
        {
            delete((void*)list);
        }

        return (void*)list;
    }

    internal static unsafe void ProcessInfoListDestruct(ProcessInfoList* list)
    {
        // Destroys the map exactly as the deleting destructor does, but never frees the list
        // itself.
        DestroyProcessMap((std.map_CString_ProcessInfo_ptr_less_CString*)list);
    }
}
