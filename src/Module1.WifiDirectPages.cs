/*
 * Implements message handlers and small helpers for several MFC-style dialog pages, reaching each
 * object's fields through fixed byte offsets from its base pointer. The window handle is the int
 * at offset 32 of a window object, and the device-context handle is the int at offset 4 of a DC
 * object. One page switches among three tab pages using paired bitmap buttons. Other pages toggle
 * two panels, mask or reveal a password edit, and keep a peer list box and its separate scroll bar
 * in step. Several pages refresh themselves on a 5000 ms timer with ID 1. The remaining methods
 * are thin wrappers that forward to Win32 messages or read MFC collection fields directly.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using ATL;
using HotspotHelper;
using WLRemoting;

internal partial class Module1
{
    /// <summary>
    /// Runs the base dialog setup first, then stores two GDI resources on the object: a solid brush
    /// at offset 552, later returned by OnCtlColor, and icon resource 187 at offset 556. It returns
    /// 1 so the dialog manager applies default focus.
    /// </summary>
    unsafe internal static int AdvSettsWfdPage_OnInitDialog(HWHAdvSettsWFDPageDlg* b)
    {
		// The base setup must run before any child lookups, so the dialog items exist when
		// WndGetDlgItem is called on them.
		CusBaseDlgOnInitDialog((CusBaseDlg*)b);
		*(int*)((byte*)b + 552) = Module1.CreateSolidBrush(14145495u);
		*(int*)((byte*)b + 556) = Module1.LoadImageW(Module1.GetModuleHandleW(0), 187, 1u, 0, 0, 32u);
		// Message 368 (STM_SETICON) gives the icon handle loaded above to static items 1561 and
		// 1545.
		Module1.SendMessageW(*(int*)((byte*)Module1.WndGetDlgItem((CWnd*)b, 1561) + 32), 368u, (uint)*(int*)((byte*)b + 556), 0);
		Module1.SendMessageW(*(int*)((byte*)Module1.WndGetDlgItem((CWnd*)b, 1545) + 32), 368u, (uint)*(int*)((byte*)b + 556), 0);
		// The same two steps repeat for nine items: read the GWL_STYLE (-16) word through the
		// handle at offset 32, OR in 13, and write it back. Bits already set are kept, because the
		// value is OR-ed in rather than assigned.
		CWnd* cwnd = Module1.WndGetDlgItem((CWnd*)b, 1544);
		int style = Module1.GetWindowLongW(*(int*)((byte*)cwnd + 32), -16) | 13;
		Module1.SetWindowLongW(*(int*)((byte*)cwnd + 32), -16, style);
		cwnd = Module1.WndGetDlgItem((CWnd*)b, 1543);
		style = Module1.GetWindowLongW(*(int*)((byte*)cwnd + 32), -16) | 13;
		Module1.SetWindowLongW(*(int*)((byte*)cwnd + 32), -16, style);
		cwnd = Module1.WndGetDlgItem((CWnd*)b, 1551);
		style = Module1.GetWindowLongW(*(int*)((byte*)cwnd + 32), -16) | 13;
		Module1.SetWindowLongW(*(int*)((byte*)cwnd + 32), -16, style);
		cwnd = Module1.WndGetDlgItem((CWnd*)b, 1547);
		style = Module1.GetWindowLongW(*(int*)((byte*)cwnd + 32), -16) | 13;
		Module1.SetWindowLongW(*(int*)((byte*)cwnd + 32), -16, style);
		cwnd = Module1.WndGetDlgItem((CWnd*)b, 1553);
		style = Module1.GetWindowLongW(*(int*)((byte*)cwnd + 32), -16) | 13;
		Module1.SetWindowLongW(*(int*)((byte*)cwnd + 32), -16, style);
		cwnd = Module1.WndGetDlgItem((CWnd*)b, 1552);
		style = Module1.GetWindowLongW(*(int*)((byte*)cwnd + 32), -16) | 13;
		Module1.SetWindowLongW(*(int*)((byte*)cwnd + 32), -16, style);
		cwnd = Module1.WndGetDlgItem((CWnd*)b, 1555);
		style = Module1.GetWindowLongW(*(int*)((byte*)cwnd + 32), -16) | 13;
		Module1.SetWindowLongW(*(int*)((byte*)cwnd + 32), -16, style);
		cwnd = Module1.WndGetDlgItem((CWnd*)b, 1554);
		style = Module1.GetWindowLongW(*(int*)((byte*)cwnd + 32), -16) | 13;
		Module1.SetWindowLongW(*(int*)((byte*)cwnd + 32), -16, style);
		cwnd = Module1.WndGetDlgItem((CWnd*)b, 1549);
		style = Module1.GetWindowLongW(*(int*)((byte*)cwnd + 32), -16) | 13;
		Module1.SetWindowLongW(*(int*)((byte*)cwnd + 32), -16, style);
		// Starts timer 1 with a 5000 ms period on this dialog's handle. OnTimer re-arms it after
		// each refresh.
		Module1.SetTimer(*(int*)((byte*)b + 32), 1u, 5000u, 0);
		// Opening tab 0 works at startup only if the current-tab field at offset 1112 holds a
		// value other than 0; otherwise OpenTabPage returns without changing anything.
		Module1.AdvSettsWfdPage_OpenTabPage(b, 0);
		return 1;
    }

    /// <summary>
    /// Returns the message map shared by every instance of this page, so the object pointer is not
    /// used.
    /// </summary>
    unsafe internal static AFX_MSGMAP* AdvSettsWfdPage_GetMessageMap(HWHAdvSettsWFDPageDlg* b)
    {
        return Module1.AdvSettsWfdPage_GetThisMessageMap();
    }

    /// <summary>
    /// The three tab handlers differ only in the index they pass to OpenTabPage, which checks the
    /// range itself.
    /// </summary>
    unsafe internal static void AdvSettsWfdPage_OnFirstTab(HWHAdvSettsWFDPageDlg* b)
    {
		Module1.AdvSettsWfdPage_OpenTabPage(b, 0);
    }

    unsafe internal static void AdvSettsWfdPage_OnSecondTab(HWHAdvSettsWFDPageDlg* b)
    {
		Module1.AdvSettsWfdPage_OpenTabPage(b, 1);
    }

    unsafe internal static void AdvSettsWfdPage_OnThirdTab(HWHAdvSettsWFDPageDlg* b)
    {
		Module1.AdvSettsWfdPage_OpenTabPage(b, 2);
    }

    /// <summary>
    /// Switches the visible tab. It hides every page whose pointer is stored in the three-slot
    /// array at offset 1100, clears the pressed state of all three tab buttons, and then presses
    /// and shows only the chosen tab. The button objects sit at offsets 568, 744 and 920, and their
    /// window handles are 32 bytes further in, at 600, 776 and 952.
    /// </summary>
    unsafe internal static void AdvSettsWfdPage_OpenTabPage(HWHAdvSettsWFDPageDlg* b, int nOpenTabPage)
    {
		// This guard makes the call a no-op when the tab is already open or the index is out of
		// range. The uint cast also rejects negative values: for example, -1 becomes 4294967295,
		// which is greater than 2.
		if (*(int*)((byte*)b + 1112) != nOpenTabPage && (uint)nOpenTabPage <= 2u)
		{
			// Walks three int slots starting at offset 1100. Null slots are skipped, so a page
			// that was never created is harmless.
			uint remaining = 3u;
			int* pages = (int*)((byte*)b + 1100);
			do
			{
				CWnd* page = (CWnd*)*pages;
				if (page != null)
				{
					Module1.WndShowWindow(page, 0);
				}
				pages++;
				remaining -= 1u;
			}
			while (remaining > 0u);
			*(int*)((byte*)b + 1112) = nOpenTabPage;
			// Resets both the owner-drawn pressed flag and the native button state (BM_SETSTATE,
			// 243, with 0) for all three buttons. The switch below then sets only one of them.
			Module1.BcmBitmapButtonSetPressed((CBCMBitmapButton*)((byte*)b + 568), false);
			CBCMBitmapButton* secondTabButton = (CBCMBitmapButton*)((byte*)b + 744);
			Module1.BcmBitmapButtonSetPressed(secondTabButton, false);
			CBCMBitmapButton* thirdTabButton = (CBCMBitmapButton*)((byte*)b + 920);
			Module1.BcmBitmapButtonSetPressed(thirdTabButton, false);
			Module1.SendMessageW(*(int*)((byte*)b + 600), 243u, 0u, 0);
			Module1.SendMessageW(*(int*)((byte*)b + 776), 243u, 0u, 0);
			Module1.SendMessageW(*(int*)((byte*)b + 952), 243u, 0u, 0);
			// The pages shown here come from the fields at offsets 540, 544 and 548, which is a
			// different location from the array walked above.
			switch (nOpenTabPage)
			{
			case 0:
				Module1.SendMessageW(*(int*)((byte*)b + 600), 243u, 1u, 0);
				Module1.BcmBitmapButtonSetPressed((CBCMBitmapButton*)((byte*)b + 568), true);
				Module1.WndShowWindow((CWnd*)*(int*)((byte*)b + 540), 5);
				break;
			case 1:
				Module1.SendMessageW(*(int*)((byte*)b + 776), 243u, 1u, 0);
				Module1.BcmBitmapButtonSetPressed(secondTabButton, true);
				Module1.WndShowWindow((CWnd*)*(int*)((byte*)b + 544), 5);
				break;
			// Only the value 2 can reach this branch, because the guard above limits the index to
			// 0 through 2.
			default:
				if (nOpenTabPage == 2)
				{
					Module1.SendMessageW(*(int*)((byte*)b + 952), 243u, 1u, 0);
					Module1.BcmBitmapButtonSetPressed(thirdTabButton, true);
					Module1.WndShowWindow((CWnd*)*(int*)((byte*)b + 548), 5);
				}
				break;
			}
			// The rectangles are invalidated without erasing, so all three buttons repaint with
			// their new pressed state.
			Module1.InvalidateRect(*(int*)((byte*)b + 600), 0, 0);
			Module1.InvalidateRect(*(int*)((byte*)b + 776), 0, 0);
			Module1.InvalidateRect(*(int*)((byte*)b + 952), 0, 0);
		}
    }

    /// <summary>
    /// Starts from the default colour handling. For items 1561 and 1545 it switches to a
    /// transparent background (mode 1) and returns the brush created in OnInitDialog instead.
    /// </summary>
    unsafe internal static HBRUSH__* AdvSettsWfdPage_OnCtlColor(HWHAdvSettsWFDPageDlg* b, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
		HBRUSH__* result = Module1.WndOnCtlColor((CWnd*)b, pDC, pWnd, nCtlColor);
		if (Module1.WndGetDlgCtrlId(pWnd) == 1561 || Module1.WndGetDlgCtrlId(pWnd) == 1545)
		{
			Module1.DcSetBkMode(pDC, 1);
			result = (HBRUSH__*)*(int*)((byte*)b + 552);
		}
		return result;
    }

    /// <summary>
    /// For timer 1, the timer is stopped before the refresh and restarted after it. This keeps
    /// refreshes from stacking up, and the next 5 s period is counted from the end of the refresh.
    /// Every timer ID, including 1, is still passed on to default handling.
    /// </summary>
    unsafe internal static void AdvSettsWfdPage_OnTimer(HWHAdvSettsWFDPageDlg* b, uint nIDEvent)
    {
		if (nIDEvent == 1u)
		{
			Module1.KillTimer(*(int*)((byte*)b + 32), 1u);
			Module1.AdvSettsWfdPage_RefreshStatus(b);
			Module1.SetTimer(*(int*)((byte*)b + 32), 1u, 5000u, 0);
		}
		Module1.WndDefault((CWnd*)b);
    }

    /// <summary>
    /// Shows items 1561, 1545, 1544 and 1543 with SW_SHOW (5). The body does not read bShow.
    /// </summary>
    unsafe internal static void AdvSettsWfdPage_ShowStatusControls(HWHAdvSettsWFDPageDlg* b, [MarshalAs(UnmanagedType.U1)] [In] bool bShow)
    {
		CWnd* wnd = Module1.WndGetDlgItem((CWnd*)b, 1561);
		CWnd* wnd2 = Module1.WndGetDlgItem((CWnd*)b, 1545);
		CWnd* wnd3 = Module1.WndGetDlgItem((CWnd*)b, 1544);
		CWnd* wnd4 = Module1.WndGetDlgItem((CWnd*)b, 1543);
		Module1.WndShowWindow(wnd, 5);
		Module1.WndShowWindow(wnd2, 5);
		Module1.WndShowWindow(wnd3, 5);
		Module1.WndShowWindow(wnd4, 5);
    }

    /// <summary>
    /// Registers the teardown routine for this page's static objects, so it runs at module exit.
    /// </summary>
    unsafe internal static void RegisterFirstExitHandler()
    {
        Module1._atexit_m(&DestroyAdvWfdSettingsStatics);
    }

    /// <summary>
    /// Each ListBox_ helper sends one list-box message to the handle at offset 32 and returns the
    /// result unchanged. This one sends LB_GETCOUNT (395).
    /// </summary>
    unsafe internal static int ListBox_GetCount(CListBox* b)
    {
        return Module1.SendMessageW(*(int*)((byte*)b + 32), 395u, 0u, 0);
    }

    unsafe internal static int ListBox_GetCurSel(CListBox* b)
    {
        return Module1.SendMessageW(*(int*)((byte*)b + 32), 392u, 0u, 0);
    }

    /// <summary>
    /// LB_GETITEMDATA (409). The pointer-sized item value is returned as a uint.
    /// </summary>
    unsafe internal static uint ListBox_GetItemData(CListBox* b, int nIndex)
    {
        return (uint)Module1.SendMessageW(*(int*)((byte*)b + 32), 409u, (uint)nIndex, 0);
    }

    /// <summary>
    /// LB_GETITEMHEIGHT (417) for the given index.
    /// </summary>
    unsafe internal static int ListBox_GetItemHeight(CListBox* b, int nIndex)
    {
        return Module1.SendMessageW(*(int*)((byte*)b + 32), 417u, (uint)nIndex, 0);
    }

    /// <summary>
    /// LB_RESETCONTENT (388) drops the items without freeing anything their item data points to.
    /// </summary>
    unsafe internal static void ListBox_ResetContent(CListBox* b)
    {
        Module1.SendMessageW(*(int*)((byte*)b + 32), 388u, 0u, 0);
    }

    /// <summary>
    /// Stores the width in the int at offset 168 of the list object. Nothing is sent to the window
    /// here.
    /// </summary>
    unsafe internal static void VELLELORListBox_SetItemWidth(CBCMListBox* b, int nWidth)
    {
        *(int*)((byte*)b + 168) = nWidth;
    }

    /// <summary>
    /// Stores the offset in the int at offset 172, next to the width set above.
    /// </summary>
    unsafe internal static void VELLELORListBox_SetItemOffset(CBCMListBox* b, int nOffset)
    {
        *(int*)((byte*)b + 172) = nOffset;
    }

    /// <summary>
    /// Every dialog page in this file reports the same dialog runtime class as its base.
    /// </summary>
    unsafe internal static CRuntimeClass* AdvWfdSettings_GetBaseClass()
    {
        return Module1.GetDialogClass();
    }

    /// <summary>
    /// Exchanges no data, so UpdateData on this page moves no values.
    /// </summary>
    unsafe internal static void AdvWfdSettings_DoDataExchange(HWHAdvWFDSettingsDlg* b, CDataExchange* pDX)
    {
    }

    unsafe internal static AFX_MSGMAP* AdvWfdSettings_GetMessageMap(HWHAdvWFDSettingsDlg* b)
    {
        return Module1.AdvWfdSettings_GetThisMessageMap();
    }

    /// <summary>
    /// Items 1585 and 1586 are marked owner-drawn after the base setup, and then the panels are
    /// initialised. It returns 1 for default focus.
    /// </summary>
    unsafe internal static int AdvWfdSettings_OnInitDialog(HWHAdvWFDSettingsDlg* b)
    {
		Module1.CusBaseDlgOnInitDialog((CusBaseDlg*)b);
		// These calls come after the base initialisation, which has already created the dialog
		// items they mark.
		Module1.CusBaseDlgSetOwnerDraw((CusBaseDlg*)b, 1585);
		Module1.CusBaseDlgSetOwnerDraw((CusBaseDlg*)b, 1586);
		Module1.AdvWfdSettings_InitPanels(b);
		return 1;
    }

    /// <summary>
    /// Subclasses items 1590 and 1589 into the bitmap-button objects at offsets 540 and 716. Both
    /// get the same bitmaps, resizing, drawn text and white text. The base control initialisation
    /// runs last.
    /// </summary>
    unsafe internal static void AdvWfdSettings_InitControls(HWHAdvWFDSettingsDlg* b)
    {
		CBCMBitmapButton* firstButton = (CBCMBitmapButton*)((byte*)b + 540);
		Module1.BcmBitmapButtonSubclassDlgItem(firstButton, 1590u, (CWnd*)b);
		Module1.BitmapButtonLoadBitmaps((CBitmapButton*)firstButton, 168, 168, 2310, 2311);
		Module1.BcmBitmapButtonSetResizeBitmap(firstButton, true);
		Module1.BcmBitmapButtonSetDrawText(firstButton, true);
		Module1.BcmBitmapButtonSetTextColorWhite(firstButton, true);
		CBCMBitmapButton* secondButton = (CBCMBitmapButton*)((byte*)b + 716);
		Module1.BcmBitmapButtonSubclassDlgItem(secondButton, 1589u, (CWnd*)b);
		Module1.BitmapButtonLoadBitmaps((CBitmapButton*)secondButton, 168, 168, 2310, 2311);
		Module1.BcmBitmapButtonSetResizeBitmap(secondButton, true);
		Module1.BcmBitmapButtonSetDrawText(secondButton, true);
		Module1.BcmBitmapButtonSetTextColorWhite(secondButton, true);
		Module1.CusBaseDlgInitControls((CusBaseDlg*)b);
    }

    /// <summary>
    /// Hides both embedded panel windows (offsets 1244 and 1424) and sets their flags (1604 and
    /// 1608) to 1. A flag value of 1 means the panel is hidden, and the toggle methods rely on
    /// this.
    /// </summary>
    unsafe internal static void AdvWfdSettings_HidePanels(HWHAdvWFDSettingsDlg* b)
    {
		Module1.WndShowWindow((CWnd*)((byte*)b + 1244), 0);
		*(int*)((byte*)b + 1604) = 1;
		Module1.WndShowWindow((CWnd*)((byte*)b + 1424), 0);
		*(int*)((byte*)b + 1608) = 1;
    }

    /// <summary>
    /// For items 1591 and 1492 it only makes the text background transparent; the brush chosen by
    /// the default handler is kept.
    /// </summary>
    unsafe internal static HBRUSH__* AdvWfdSettings_OnCtlColor(HWHAdvWFDSettingsDlg* b, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
		HBRUSH__* result = Module1.WndOnCtlColor((CWnd*)b, pDC, pWnd, nCtlColor);
		if (Module1.WndGetDlgCtrlId(pWnd) == 1591 || Module1.WndGetDlgCtrlId(pWnd) == 1492)
		{
			Module1.DcSetBkMode(pDC, 1);
		}
		return result;
    }

    /// <summary>
    /// Hides the panel first, then flips it by its flag. Flag 1 (hidden) leads to a show and sets
    /// the flag to 0; otherwise the panel stays hidden and the flag becomes 1. For example, after
    /// HidePanels, one call shows the panel and a second call hides it again.
    /// </summary>
    unsafe internal static void AdvWfdSettings_ToggleFirstPanel(HWHAdvWFDSettingsDlg* b)
    {
		CWnd* panel = (CWnd*)((byte*)b + 1244);
		Module1.WndShowWindow(panel, 0);
		if (*(int*)((byte*)b + 1604) == 1)
		{
			Module1.WndShowWindow(panel, 5);
			*(int*)((byte*)b + 1604) = 0;
		}
		else
		{
			Module1.WndShowWindow(panel, 0);
			*(int*)((byte*)b + 1604) = 1;
		}
    }

    /// <summary>
    /// Works like ToggleFirstPanel but on the panel at offset 1424 and its flag at offset 1608.
    /// </summary>
    unsafe internal static void AdvWfdSettings_ToggleSecondPanel(HWHAdvWFDSettingsDlg* b)
    {
		CWnd* panel = (CWnd*)((byte*)b + 1424);
		Module1.WndShowWindow(panel, 0);
		if (*(int*)((byte*)b + 1608) == 1)
		{
			Module1.WndShowWindow(panel, 5);
			*(int*)((byte*)b + 1608) = 0;
		}
		else
		{
			Module1.WndShowWindow(panel, 0);
			*(int*)((byte*)b + 1608) = 1;
		}
    }

    /// <summary>
    /// Hides only the first panel and sets its flag to 1, so the next toggle shows it.
    /// </summary>
    unsafe internal static void AdvWfdSettings_HideFirstPanel(HWHAdvWFDSettingsDlg* b)
    {
		Module1.WndShowWindow((CWnd*)((byte*)b + 1244), 0);
		*(int*)((byte*)b + 1604) = 1;
    }

    /// <summary>
    /// Does the same as HidePanels: both panels are hidden and both flags are set to 1.
    /// </summary>
    unsafe internal static void AdvWfdSettings_HideBothPanels(HWHAdvWFDSettingsDlg* b)
    {
		Module1.WndShowWindow((CWnd*)((byte*)b + 1244), 0);
		*(int*)((byte*)b + 1604) = 1;
		Module1.WndShowWindow((CWnd*)((byte*)b + 1424), 0);
		*(int*)((byte*)b + 1608) = 1;
    }

    /// <summary>
    /// Both button handlers forward without extra work to the panel-button routines.
    /// </summary>
    unsafe internal static void AdvWfdSettings_OnFirstButton(HWHAdvWFDSettingsDlg* b)
    {
		Module1.AdvWfdSettings_OnFirstPanelButton(b);
    }

    unsafe internal static void AdvWfdSettings_OnSecondButton(HWHAdvWFDSettingsDlg* b)
    {
		Module1.AdvWfdSettings_OnSecondPanelButton(b);
    }

    /// <summary>
    /// Registers the teardown routine for the configure page's statics, to run at module exit.
    /// </summary>
    unsafe internal static void RegisterSecondExitHandler()
    {
        Module1._atexit_m(&DestroyConfigurePageStatics);
    }

    /// <summary>
    /// STM_SETIMAGE (370) with wParam 0. It returns the image the control held before.
    /// </summary>
    unsafe internal static HBITMAP__* Static_SetBitmap(CStatic* b, HBITMAP__* hBitmap)
    {
        return (HBITMAP__*)Module1.SendMessageW(*(int*)((byte*)b + 32), 370u, 0u, hBitmap);
    }

    /// <summary>
    /// EM_SETPASSWORDCHAR (204). A character value of 0 makes the edit show plain text.
    /// </summary>
    unsafe internal static void Edit_SetPasswordChar(CEdit* b, [MarshalAs(UnmanagedType.U2)] [In] char ch)
    {
        Module1.SendMessageW(*(int*)((byte*)b + 32), 204u, (uint)ch, 0);
    }

    unsafe internal static CRuntimeClass* ConfigurePage_GetBaseClass()
    {
        return Module1.GetDialogClass();
    }

    unsafe internal static void ConfigurePage_DoDataExchange(HWHConfigurePageDlg* b, CDataExchange* pDX)
    {
    }

    unsafe internal static AFX_MSGMAP* ConfigurePage_GetMessageMap(HWHConfigurePageDlg* b)
    {
        return Module1.ConfigurePage_GetThisMessageMap();
    }

    /// <summary>
    /// Sets up the apply button (item 1546, object at offset 744) and the hide toggle (item 1569,
    /// object at offset 568). It then sets the hide flag at offset 552 to 1 and masks the password,
    /// so the stored flag and the edit's state start out matching.
    /// </summary>
    unsafe internal static void ConfigurePage_InitControls(HWHConfigurePageDlg* b)
    {
		CBCMBitmapButton* applyButton = (CBCMBitmapButton*)((byte*)b + 744);
		Module1.BcmBitmapButtonSubclassDlgItem(applyButton, 1546u, (CWnd*)b);
		Module1.BitmapButtonLoadBitmaps((CBitmapButton*)applyButton, 168, 168, 2310, 2311);
		Module1.BcmBitmapButtonSetResizeBitmap(applyButton, true);
		Module1.BcmBitmapButtonSetDrawText(applyButton, true);
		// BM_SETSTATE with 1 on the apply button's handle at 776, which is offset 744 plus 32.
		Module1.SendMessageW(*(int*)((byte*)b + 776), 243u, 1u, 0);
		Module1.BcmBitmapButtonSetTextColorWhite(applyButton, true);
		// This button gets no text; its pressed state mirrors the hide flag through
		// SetHidePassword.
		CBCMBitmapButton* hideButton = (CBCMBitmapButton*)((byte*)b + 568);
		Module1.BcmBitmapButtonSubclassDlgItem(hideButton, 1569u, (CWnd*)b);
		Module1.BitmapButtonLoadBitmaps((CBitmapButton*)hideButton, 184, 185, 0, 0);
		Module1.BcmBitmapButtonSetResizeBitmap(hideButton, true);
		Module1.BcmBitmapButtonSetDrawText(hideButton, false);
		*(sbyte*)((byte*)b + 552) = 1;
		Module1.ConfigurePage_SetHidePassword(b, true);
    }

    /// <summary>
    /// Only item 1569 gets a transparent text background; the default brush is returned for every
    /// control.
    /// </summary>
    unsafe internal static HBRUSH__* ConfigurePage_OnCtlColor(HWHConfigurePageDlg* b, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
		HBRUSH__* result = Module1.WndOnCtlColor((CWnd*)b, pDC, pWnd, nCtlColor);
		if (Module1.WndGetDlgCtrlId(pWnd) == 1569)
		{
			Module1.DcSetBkMode(pDC, 1);
		}
		return result;
    }

    /// <summary>
    /// Same timer pattern as the other pages: timer 1 is stopped, the status is refreshed, and the
    /// timer is restarted at 5000 ms. Every message is still passed on to default handling.
    /// </summary>
    unsafe internal static void ConfigurePage_OnTimer(HWHConfigurePageDlg* b, uint nIDEvent)
    {
		if (nIDEvent == 1u)
		{
			Module1.KillTimer(*(int*)((byte*)b + 32), 1u);
			Module1.ConfigurePage_RefreshStatus(b);
			Module1.SetTimer(*(int*)((byte*)b + 32), 1u, 5000u, 0);
		}
		Module1.WndDefault((CWnd*)b);
    }

    /// <summary>
    /// Shows items 1561, 1545, 1544 and 1543 with SW_SHOW. The body does not read bShow.
    /// </summary>
    unsafe internal static void ConfigurePage_ShowStatusControls(HWHConfigurePageDlg* b, [MarshalAs(UnmanagedType.U1)] [In] bool bShow)
    {
		CWnd* wnd = Module1.WndGetDlgItem((CWnd*)b, 1561);
		CWnd* wnd2 = Module1.WndGetDlgItem((CWnd*)b, 1545);
		CWnd* wnd3 = Module1.WndGetDlgItem((CWnd*)b, 1544);
		CWnd* wnd4 = Module1.WndGetDlgItem((CWnd*)b, 1543);
		Module1.WndShowWindow(wnd, 5);
		Module1.WndShowWindow(wnd2, 5);
		Module1.WndShowWindow(wnd3, 5);
		Module1.WndShowWindow(wnd4, 5);
    }

    /// <summary>
    /// XOR with 1 flips the byte flag at offset 552 between 0 and 1 before it is applied. For
    /// example, 1 becomes 0, which reveals the text.
    /// </summary>
    unsafe internal static void ConfigurePage_ToggleHidePassword(HWHConfigurePageDlg* b)
    {
		byte hide = (byte)(*(sbyte*)((byte*)b + 552) ^ 1);
		*(sbyte*)((byte*)b + 552) = (sbyte)hide;
		Module1.ConfigurePage_SetHidePassword(b, hide != 0);
    }

    /// <summary>
    /// Applies the mode to edit item 1567. When hiding, it sets '*' (42) as the mask character;
    /// when revealing, it sets 0, which shows plain text. The two branches pass style value 32 in
    /// swapped argument positions of WndModifyStyle, and the handle at 600 belongs to the hide
    /// button at offset 568.
    /// </summary>
    unsafe internal static void ConfigurePage_SetHidePassword(HWHConfigurePageDlg* b, [MarshalAs(UnmanagedType.U1)] [In] bool bHideCharAsType)
    {
		CEdit* cedit = (CEdit*)Module1.WndGetDlgItem((CWnd*)b, 1567);
		if (bHideCharAsType)
		{
			// Setting the password character and repainting with Invalidate is needed, because
			// text already in the edit is not redrawn by itself.
			Module1.SendMessageW(*(int*)((byte*)cedit + 32), 204u, 42u, 0);
			Module1.WndModifyStyle((CWnd*)cedit, 0u, 32u, 0u);
			Module1.WndInvalidate((CWnd*)cedit);
			// The hide button shows as pressed while the text is masked and released when it is
			// shown.
			Module1.SendMessageW(*(int*)((byte*)b + 600), 243u, 1u, 0);
		}
		else
		{
			Module1.SendMessageW(*(int*)((byte*)cedit + 32), 204u, 0u, 0);
			Module1.WndModifyStyle((CWnd*)cedit, 32u, 0u, 0u);
			Module1.WndInvalidate((CWnd*)cedit);
			Module1.SendMessageW(*(int*)((byte*)b + 600), 243u, 0u, 0);
		}
    }

    /// <summary>
    /// Zeroes both int fields of the size (cx at 0 and cy at 4) and returns the same pointer so the
    /// call can be chained.
    /// </summary>
    unsafe internal static CSize* Size_Construct(CSize* b)
    {
		*(int*)b = 0;
		*(int*)((byte*)b + 4) = 0;
		return b;
    }

    /// <summary>
    /// CopyRect copies all four coordinates from the source into this rectangle.
    /// </summary>
    unsafe internal static CRect* Rect_Construct(CRect* b, tagRECT* srcRect)
    {
        Module1.CopyRect((tagRECT*)b, srcRect);
        return b;
    }

    /// <summary>
    /// Registers the teardown routine for the connection page's statics, to run at module exit.
    /// </summary>
    unsafe internal static void RegisterThirdExitHandler()
    {
		Module1._atexit_m(&DestroyConnSettsPageStatics);
    }

    /// <summary>
    /// Draws on the device-context handle stored at offset 4 of the DC object.
    /// </summary>
    unsafe internal static void DC_DrawFocusRect(CDC* b, tagRECT* lpRect)
    {
        Module1.DrawFocusRect(*(int*)((byte*)b + 4), lpRect);
    }

    /// <summary>
    /// Gets a DC for the window handle at offset 32 and wraps it with DcFromHandle. It must be
    /// given back with Wnd_ReleaseDC on the same window.
    /// </summary>
    unsafe internal static CDC* Wnd_GetDC(CWnd* b)
    {
        return Module1.DcFromHandle(Module1.GetDC(*(int*)((byte*)b + 32)));
    }

    unsafe internal static int Wnd_ReleaseDC(CWnd* b, CDC* pDC)
    {
        return Module1.ReleaseDC(*(int*)((byte*)b + 32), *(int*)((byte*)pDC + 4));
    }

    /// <summary>
    /// WM_SETREDRAW (11). A value of 0 stops repainting and a nonzero value allows it again.
    /// </summary>
    unsafe internal static void Wnd_SetRedraw(CWnd* b, int bRedraw)
    {
        Module1.SendMessageW(*(int*)((byte*)b + 32), 11u, (uint)bRedraw, 0);
    }

    unsafe internal static CWnd* Wnd_GetDesktopWindow()
    {
        return Module1.CWnd_FromHandle(Module1.GetDesktopWindow());
    }

    /// <summary>
    /// LB_GETTOPINDEX (398) returns the index of the first visible item.
    /// </summary>
    unsafe internal static int ListBox_GetTopIndex(CListBox* b)
    {
        return Module1.SendMessageW(*(int*)((byte*)b + 32), 398u, 0u, 0);
    }

    /// <summary>
    /// LB_SETTOPINDEX (407) scrolls so the given index is at the top.
    /// </summary>
    unsafe internal static int ListBox_SetTopIndex(CListBox* b, int nIndex)
    {
        return Module1.SendMessageW(*(int*)((byte*)b + 32), 407u, (uint)nIndex, 0);
    }

    /// <summary>
    /// LB_SETITEMDATA (410) stores the 32-bit value, passed as lParam, with the item.
    /// </summary>
    unsafe internal static int ListBox_SetItemData(CListBox* b, int nIndex, uint dwItemData)
    {
        return Module1.SendMessageW(*(int*)((byte*)b + 32), 410u, (uint)nIndex, (int)dwItemData);
    }

    /// <summary>
    /// The height is cast to ushort because LB_SETITEMHEIGHT reads only the low word. For example,
    /// 70000 is sent as 4464.
    /// </summary>
    unsafe internal static int ListBox_SetItemHeight(CListBox* b, int nIndex, uint cyItemHeight)
    {
        return Module1.SendMessageW(*(int*)((byte*)b + 32), 416u, (uint)nIndex, (ushort)cyItemHeight);
    }

    /// <summary>
    /// LB_ADDSTRING (384). It returns the new item's index.
    /// </summary>
    unsafe internal static int ListBox_AddString(CListBox* b, char* lpszItem)
    {
        return Module1.SendMessageW(*(int*)((byte*)b + 32), 384u, 0u, lpszItem);
    }

    /// <summary>
    /// LB_SELECTSTRING (396) searches from just after nStartAfter.
    /// </summary>
    unsafe internal static int ListBox_SelectString(CListBox* b, int nStartAfter, char* lpszItem)
    {
        return Module1.SendMessageW(*(int*)((byte*)b + 32), 396u, (uint)nStartAfter, lpszItem);
    }

    /// <summary>
    /// The scroll-bar helpers pass bar type 2 (SB_CTL), so they act on the scroll-bar control
    /// itself rather than on a window's built-in bars.
    /// </summary>
    unsafe internal static int ScrollBar_GetScrollPos(CScrollBar* b)
    {
        return Module1.GetScrollPos(*(int*)((byte*)b + 32), 2);
    }

    unsafe internal static int ScrollBar_SetScrollPos(CScrollBar* b, int nPos, int bRedraw)
    {
        return Module1.SetScrollPos(*(int*)((byte*)b + 32), 2, nPos, bRedraw);
    }

    unsafe internal static void ScrollBar_GetScrollRange(CScrollBar* b, int* lpMinPos, int* lpMaxPos)
    {
        Module1.GetScrollRange(*(int*)((byte*)b + 32), 2, lpMinPos, lpMaxPos);
    }

    unsafe internal static int ScrollBar_SetScrollInfo(CScrollBar* b, tagSCROLLINFO* lpScrollInfo, int bRedraw)
    {
        return Module1.WndSetScrollInfo((CWnd*)b, 2, lpScrollInfo, bRedraw);
    }

    unsafe internal static int ScrollBar_GetScrollInfo(CScrollBar* b, tagSCROLLINFO* lpScrollInfo, uint nMask)
    {
        return Module1.WndGetScrollInfo((CWnd*)b, 2, lpScrollInfo, nMask);
    }

    unsafe internal static int ScrollBar_GetScrollLimit(CScrollBar* b)
    {
        return Module1.WndGetScrollLimit((CWnd*)b, 2);
    }

    /// <summary>
    /// Stores the flag in the int at offset 364 of the error dialog object.
    /// </summary>
    unsafe internal static void ErrorDlg_SetEnabled(IHSMErrorDlg* b, int bEnable)
    {
        *(int*)((byte*)b + 364) = bEnable;
    }

    unsafe internal static CRuntimeClass* ConnSettsPage_GetBaseClass()
    {
        return Module1.GetDialogClass();
    }

    unsafe internal static void ConnSettsPage_DoDataExchange(HWHConnSettsPageDlg* b, CDataExchange* pDX)
    {
    }

    unsafe internal static AFX_MSGMAP* ConnSettsPage_GetMessageMap(HWHConnSettsPageDlg* b)
    {
        return Module1.ConnSettsPage_GetThisMessageMap();
    }

    /// <summary>
    /// The base initialisation runs before the peers are set up.
    /// </summary>
    unsafe internal static void ConnSettsPage_Initialize(HWHConnSettsPageDlg* b)
    {
		Module1.CusBaseDlgInitialize((CusBaseDlg*)b);
		Module1.ConnSettsPage_InitPeers(b);
    }

    /// <summary>
    /// Sets up connect item 1575 in the button object at offset 560 with the shared bitmaps, white
    /// drawn text and a text offset of 5. The base control initialisation runs last.
    /// </summary>
    unsafe internal static void ConnSettsPage_InitControls(HWHConnSettsPageDlg* b)
    {
		CBCMBitmapButton* connectButton = (CBCMBitmapButton*)((byte*)b + 560);
		Module1.BcmBitmapButtonSubclassDlgItem(connectButton, 1575u, (CWnd*)b);
		Module1.BitmapButtonLoadBitmaps((CBitmapButton*)connectButton, 168, 168, 2310, 2311);
		Module1.BcmBitmapButtonSetResizeBitmap(connectButton, true);
		Module1.BcmBitmapButtonSetDrawText(connectButton, true);
		// BM_SETSTATE with 1 on the handle at 592, which is offset 560 plus 32.
		Module1.SendMessageW(*(int*)((byte*)b + 592), 243u, 1u, 0);
		Module1.BcmBitmapButtonSetTextColorWhite(connectButton, true);
		Module1.BcmBitmapButtonSetStable(connectButton);
		Module1.BcmBitmapButtonSetTextOffset(connectButton, 5);
		Module1.CusBaseDlgInitControls((CusBaseDlg*)b);
    }

    /// <summary>
    /// Items 1561 and 1545 get a transparent background and the brush at offset 544. Peer list item
    /// 1570 gets the brush at offset 540. All other controls keep the default brush.
    /// </summary>
    unsafe internal static HBRUSH__* ConnSettsPage_OnCtlColor(HWHConnSettsPageDlg* b, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
		HBRUSH__* result = Module1.WndOnCtlColor((CWnd*)b, pDC, pWnd, nCtlColor);
		if (Module1.WndGetDlgCtrlId(pWnd) == 1561 || Module1.WndGetDlgCtrlId(pWnd) == 1545)
		{
			Module1.DcSetBkMode(pDC, 1);
			result = (HBRUSH__*)*(int*)((byte*)b + 544);
		}
		if (Module1.WndGetDlgCtrlId(pWnd) == 1570)
		{
			result = (HBRUSH__*)*(int*)((byte*)b + 540);
		}
		return result;
    }

    /// <summary>
    /// Left empty, so the command it is mapped to has no effect on this page.
    /// </summary>
    unsafe internal static void ConnSettsPage_OnEmptyCommand(HWHConnSettsPageDlg* b)
    {
    }

    /// <summary>
    /// Shows items 1561, 1545, 1544 and 1543 with SW_SHOW. The body does not read bShow.
    /// </summary>
    unsafe internal static void ConnSettsPage_ShowStatusControls(HWHConnSettsPageDlg* b, [MarshalAs(UnmanagedType.U1)] [In] bool bShow)
    {
		CWnd* wnd = Module1.WndGetDlgItem((CWnd*)b, 1561);
		CWnd* wnd2 = Module1.WndGetDlgItem((CWnd*)b, 1545);
		CWnd* wnd3 = Module1.WndGetDlgItem((CWnd*)b, 1544);
		CWnd* wnd4 = Module1.WndGetDlgItem((CWnd*)b, 1543);
		Module1.WndShowWindow(wnd, 5);
		Module1.WndShowWindow(wnd2, 5);
		Module1.WndShowWindow(wnd3, 5);
		Module1.WndShowWindow(wnd4, 5);
    }

    /// <summary>
    /// Writes the status field at offset 1084 while holding the critical section at offset 1088.
    /// </summary>
    unsafe internal static void ConnSettsPage_SetPeerInfoStatus(HWHConnSettsPageDlg* b, HWHConnSettsPageDlg.tagPEERINFO_STATUS eAction)
    {
        _RTL_CRITICAL_SECTION* criticalSection = (_RTL_CRITICAL_SECTION*)((byte*)b + 1088);
        Module1.EnterCriticalSection(criticalSection);
		*(int*)((byte*)b + 1084) = (int)eAction;
        Module1.LeaveCriticalSection(criticalSection);
    }

    /// <summary>
    /// Frees the object behind every item's data, then empties list 1570. Freeing must come first,
    /// because resetting the list discards the pointers. It also disables scroll-bar item 1417 and
    /// repaints the page at once. If the list is empty, nothing is done.
    /// </summary>
    unsafe internal static void ConnSettsPage_ClearPeerList(HWHConnSettsPageDlg* b)
    {
		CListBox* listBox = (CListBox*)Module1.WndGetDlgItem((CWnd*)b, 1570);
		if (Module1.SendMessageW(*(int*)((byte*)listBox + 32), 395u, 0u, 0) > 0)
		{
			int index = 0;
			// The count is asked for again on each pass. For example, with three items, indexes 0,
			// 1 and 2 are freed and the loop ends when index equals 3.
			if (0 < Module1.SendMessageW(*(int*)((byte*)listBox + 32), 395u, 0u, 0))
			{
				do
				{
					Module1.delete(Module1.SendMessageW(*(int*)((byte*)listBox + 32), 409u, (uint)index, 0));
					index++;
				}
				while (index < Module1.SendMessageW(*(int*)((byte*)listBox + 32), 395u, 0u, 0));
			}
			// Until this reset, each item's data points to memory that has already been freed.
			Module1.SendMessageW(*(int*)((byte*)listBox + 32), 388u, 0u, 0);
			Module1.WndEnableWindow(Module1.WndGetDlgItem((CWnd*)b, 1417), 0);
			Module1.InvalidateRect(*(int*)((byte*)b + 32), 0, 1);
			Module1.UpdateWindow(*(int*)((byte*)b + 32));
		}
    }

    /// <summary>
    /// Moves scroll bar 1417 to match the list's top index. An empty list, or a top index of -1
    /// (LB_ERR), leaves the scroll bar unchanged.
    /// </summary>
    unsafe internal static void ConnSettsPage_SyncScrollBar(HWHConnSettsPageDlg* b)
    {
		CListBox* listBox = (CListBox*)Module1.WndGetDlgItem((CWnd*)b, 1570);
		if (Module1.SendMessageW(*(int*)((byte*)listBox + 32), 395u, 0u, 0) > 0)
		{
			int topIndex = Module1.SendMessageW(*(int*)((byte*)listBox + 32), 398u, 0u, 0);
			if (-1 != topIndex)
			{
                Module1.SetScrollPos(*(int*)((byte*)Module1.WndGetDlgItem((CWnd*)b, 1417) + 32), 2, topIndex, 1);
			}
		}
    }

    /// <summary>
    /// Frees each peer list item's data object before the base destroy handling runs. A missing
    /// list, or a list without a window handle, skips the freeing but still runs the base handler.
    /// </summary>
    unsafe internal static void ConnSettsPage_OnDestroy(HWHConnSettsPageDlg* b)
    {
		CListBox* listBox = (CListBox*)Module1.WndGetDlgItem((CWnd*)b, 1570);
		if (listBox != null)
		{
			int hwnd = *(int*)((byte*)listBox + 32);
			if (hwnd != 0 && Module1.SendMessageW(hwnd, 395u, 0u, 0) > 0)
			{
				int index = 0;
				// The handle is read again on each pass instead of being cached.
				int currentHwnd = *(int*)((byte*)listBox + 32);
				if (0 < Module1.SendMessageW(currentHwnd, 395u, 0u, 0))
				{
					do
					{
						Module1.delete(Module1.SendMessageW(*(int*)((byte*)listBox + 32), 409u, (uint)index, 0));
						index++;
						currentHwnd = *(int*)((byte*)listBox + 32);
					}
					while (index < Module1.SendMessageW(currentHwnd, 395u, 0u, 0));
				}
			}
		}
		Module1.WndOnDestroy((CWnd*)b);
    }

    /// <summary>
    /// In the idle state it clears the field at offset 1076 and re-enables the connect button
    /// (offset 560); a change made by the remote side also resets the connection. In the connected
    /// state, only remote or timeout reasons reset it. Any other state is ignored.
    /// </summary>
    unsafe internal static void ConnSettsPage_OnWfdStateChanged(HWHConnSettsPageDlg* b, _PEERNET_WFD_STATE state, _PEERNET_WFD_STATE_CHANGE_REASON stateChangeReason)
    {
		if (state != _PEERNET_WFD_STATE.wfd_IDLE)
		{
			if (state == _PEERNET_WFD_STATE.wfd_CONNECTED)
			{
				if (stateChangeReason == _PEERNET_WFD_STATE_CHANGE_REASON.wfdStateChangedByRemote)
				{
					Module1.ConnSettsPage_ResetConnection(b);
				}
				else if (stateChangeReason == _PEERNET_WFD_STATE_CHANGE_REASON.wfdStateChangedByTimeout)
				{
					Module1.ConnSettsPage_ResetConnection(b);
				}
			}
		}
		else
		{
			*(int*)((byte*)b + 1076) = 0;
			if (stateChangeReason == _PEERNET_WFD_STATE_CHANGE_REASON.wfdStateChangedByRemote)
			{
				Module1.ConnSettsPage_ResetConnection(b);
			}
			Module1.WndEnableWindow((CWnd*)((byte*)b + 560), 1);
		}
    }

    /// <summary>
    /// Empties the peer list first, then sets the field at offset 1048 to 1.
    /// </summary>
    unsafe internal static void ConnSettsPage_ResetConnection(HWHConnSettsPageDlg* b)
    {
		Module1.ConnSettsPage_ClearPeerList(b);
		*(int*)((byte*)b + 1048) = 1;
    }

    /// <summary>
    /// Reads the element count stored at offset 12 of the list.
    /// </summary>
    unsafe internal static int StringList_GetCount(CStringList* b)
    {
        return *(int*)((byte*)b + 12);
    }

    /// <summary>
    /// Returns the head node pointer stored at offset 4. It is null when the list is empty.
    /// </summary>
    unsafe internal static __POSITION* StringList_GetHeadPosition(CStringList* b)
    {
        return *(__POSITION**)((byte*)b + 4);
    }

    /// <summary>
    /// Treats the position as a node. It moves the caller's position to the node's first field (the
    /// next node) and returns the string stored at offset 8. At the last node the position becomes
    /// null, which ends the iteration.
    /// </summary>
    unsafe internal static ATL.CStringT* StringList_GetNext(CStringList* b, __POSITION** rPosition)
    {
		CStringList.CNode* node = (CStringList.CNode*)*rPosition;
		if (node == null)
		{
			// A null position means iteration has already ended, so an invalid-argument exception
			// is thrown instead of reading through null.
			Module1.AfxThrowInvalidArgException();
		}
		*rPosition = *(__POSITION**)node;
		return (ATL.CStringT*)((byte*)node + 8);
    }

    /// <summary>
    /// Index creates the key's entry if it is missing, so SetAt either inserts or overwrites.
    /// </summary>
    unsafe internal static void MapStringToString_SetAt(CMapStringToString* b, char* key, char* newValue)
    {
		Module1.CStringAssign(Module1.MapStringToStringIndex(b, key), newValue);
    }

    /// <summary>
    /// Returns null when the count at offset 12 is 0. Otherwise it returns ~0, the all-ones start
    /// marker that the map's GetNextAssoc understands.
    /// </summary>
    unsafe internal static __POSITION* MapStringToString_GetStartPosition(CMapStringToString* b)
    {
		__POSITION* result = default(__POSITION*);
		if (*(int*)((byte*)b + 12) != 0)
		{
			result = (__POSITION*)(~(int)result);
		}
		return result;
    }

    /// <summary>
    /// Bit 0 of the mode word at offset 24 marks loading, so the result is 1 exactly when that bit
    /// is clear.
    /// </summary>
    unsafe internal static int Archive_IsStoring(CArchive* b)
    {
        return ~*(int*)((byte*)b + 24) & 1;
    }

    /// <summary>
    /// A short read, where fewer than nCount bytes arrive, is turned into an end-of-file archive
    /// exception, so callers never see partial data.
    /// </summary>
    unsafe internal static void Archive_EnsureRead(CArchive* b, void* lpBuf, uint nCount)
    {
        if (Module1.ArchiveRead(b, lpBuf, nCount) != nCount)
        {
            Module1.AfxThrowArchiveException(ArchiveEndOfFile, 0);
        }
    }

    /// <summary>
    /// Registers the teardown routine for the device list page's statics, to run at module exit.
    /// </summary>
    unsafe internal static void RegisterFourthExitHandler()
    {
        Module1._atexit_m(&DestroyDevListPageStatics);
    }

    /// <summary>
    /// Signals the event handle stored at offset 4.
    /// </summary>
    unsafe internal static int Event_SetEvent(CEvent* b)
    {
        return Module1.SetEvent(*(int*)((byte*)b + 4));
    }

    /// <summary>
    /// Gets the managed adapter object held by the gcroot slot at offset 2304 of the frame.
    /// </summary>
    unsafe internal static IVirtualWlAdapterObject TrayFrame_GetAdapterObject(CVirtualWlBaseTrayFrame* b)
    {
        return Module1.VirtualAdapterRootGet((gcroot_IVirtualWlAdapterObject*)((byte*)b + 2304));
    }

    /// <summary>
    /// Returns 1 when the status at offset 892 is 0, and 0 otherwise.
    /// </summary>
    unsafe internal static int DevListPage_IsPeerInfoIdle(HWHDevListPageDlg* b)
    {
        return (*(int*)((byte*)b + 892) == 0) ? 1 : 0;
    }

    unsafe internal static CRuntimeClass* DevListPage_GetBaseClass()
    {
        return Module1.GetDialogClass();
    }

    unsafe internal static void DevListPage_DoDataExchange(HWHDevListPageDlg* b, CDataExchange* pDX)
    {
    }

    unsafe internal static AFX_MSGMAP* DevListPage_GetMessageMap(HWHDevListPageDlg* b)
    {
        return Module1.DevListPage_GetThisMessageMap();
    }

    /// <summary>
    /// The base initialisation runs before the list is built.
    /// </summary>
    unsafe internal static void DevListPage_Initialize(HWHDevListPageDlg* b)
    {
		Module1.CusBaseDlgInitialize((CusBaseDlg*)b);
		Module1.DevListPage_InitList(b);
    }

    unsafe internal static void DevListPage_InitControls(HWHDevListPageDlg* b)
    {
        Module1.CusBaseDlgInitControls((CusBaseDlg*)b);
    }

    /// <summary>
    /// Timer 1 rebuilds the list and then realigns the scroll bar with the new top index before
    /// re-arming at 5000 ms. Every message is still passed on to default handling.
    /// </summary>
    unsafe internal static void DevListPage_OnTimer(HWHDevListPageDlg* b, uint nIDEvent)
    {
		if (nIDEvent == 1u)
		{
			Module1.KillTimer(*(int*)((byte*)b + 32), 1u);
			Module1.DevListPage_RefreshList(b);
			Module1.DevListPage_SyncScrollBar(b);
			Module1.SetTimer(*(int*)((byte*)b + 32), 1u, 5000u, 0);
		}
		Module1.WndDefault((CWnd*)b);
    }

    unsafe internal static void DevListPage_OnEmptyCommand(HWHDevListPageDlg* b)
    {
    }

    unsafe internal static void DevListPage_ShowStatusControls(HWHDevListPageDlg* b, [MarshalAs(UnmanagedType.U1)] [In] bool bShow)
    {
        CWnd* wnd = Module1.WndGetDlgItem((CWnd*)b, 1561);
        CWnd* wnd2 = Module1.WndGetDlgItem((CWnd*)b, 1545);
        CWnd* wnd3 = Module1.WndGetDlgItem((CWnd*)b, 1544);
        CWnd* wnd4 = Module1.WndGetDlgItem((CWnd*)b, 1543);
        Module1.WndShowWindow(wnd, 5);
        Module1.WndShowWindow(wnd2, 5);
        Module1.WndShowWindow(wnd3, 5);
        Module1.WndShowWindow(wnd4, 5);
    }

    /// <summary>
    /// Writes the status field at offset 892 while holding the critical section at offset 896.
    /// </summary>
    unsafe internal static void DevListPage_SetPeerInfoStatus(HWHDevListPageDlg* b, HWHDevListPageDlg.tagPEERINFO_STATUS eAction)
    {
        _RTL_CRITICAL_SECTION* criticalSection = (_RTL_CRITICAL_SECTION*)((byte*)b + 896);
        Module1.EnterCriticalSection(criticalSection);
		*(int*)((byte*)b + 892) = (int)eAction;
        Module1.LeaveCriticalSection(criticalSection);
    }

    /// <summary>
    /// Works like the connection page's SyncScrollBar, using the same item IDs 1570 and 1417.
    /// </summary>
    unsafe internal static void DevListPage_SyncScrollBar(HWHDevListPageDlg* b)
    {
		CListBox* listBox = (CListBox*)Module1.WndGetDlgItem((CWnd*)b, 1570);
		if (Module1.SendMessageW(*(int*)((byte*)listBox + 32), 395u, 0u, 0) > 0)
		{
			int topIndex = Module1.SendMessageW(*(int*)((byte*)listBox + 32), 398u, 0u, 0);
			if (-1 != topIndex)
			{
				Module1.SetScrollPos(*(int*)((byte*)Module1.WndGetDlgItem((CWnd*)b, 1417) + 32), 2, topIndex, 1);
			}
		}
    }

    /// <summary>
    /// The comparison ignores case, so "Abc" and "aBC" are treated as equal.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool StringEquals(ATL.CStringT* str1, ATL.CStringT* str2)
    {
        return Module1.CStringCompareNoCase(str1, Module1.CSimpleStringGetString((CSimpleStringT*)str2)) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool StringEquals(ATL.CStringT* str1, char* psz2)
    {
        return Module1.CStringCompareNoCase(str1, psz2) == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe internal static bool StringNotEquals(ATL.CStringT* str1, char* psz2)
    {
        return Module1.CStringCompareNoCase(str1, psz2) != 0;
    }

    /// <summary>
    /// Fills the gcroot slot with a new GCHandle that points to null. A managed object can be
    /// stored in the slot later.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    unsafe internal static gcroot_IVirtualWlAdapterObject* GcRoot_Construct(gcroot_IVirtualWlAdapterObject* b)
    {
        IntPtr value = (IntPtr)GCHandle.Alloc(null);
        *(void**)b = value.ToPointer();
        return b;
    }
}
