/*
 * Provides native-layout helpers for a tray application's dialogs and main frame. They read and
 * write objects at fixed byte offsets, and the window handle sits at offset 32 of every window
 * object. GCHandle slots link native objects to managed adapter and server objects. A 16-byte
 * peer-record array supports growth and archive serialization. Two near-identical tabbed main
 * dialogs keep the open page at offset 572: the open-page, show-tab and timer handlers all read or
 * write that field and then press the matching button at offset 960 or 1136. Peer notifications
 * are copied and posted to a window, and the message handlers free any nonzero lParam.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void VirtualAdapterRootFree(gcroot_IVirtualWlAdapterObject* @this)
    {
        // The slot holds a 32-bit GCHandle value, which is rebuilt into a handle on each call.
        // After Free, the slot is zeroed so it no longer holds the released handle value.
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        global::System.Runtime.InteropServices.GCHandle handle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(hGCHandle);
        handle.Free();
        *(int*)@this = 0;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static gcroot_IVirtualWlAdapterObject* VirtualAdapterRootAssign(gcroot_IVirtualWlAdapterObject* @this, WLRemoting.IVirtualWlAdapterObject pWlAdapter)
    {
        // Only the target of the handle already in the slot is replaced; no handle is allocated
        // here, so the slot must already hold a live handle. The slot pointer is returned so calls
        // can be chained.
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        global::System.Runtime.InteropServices.GCHandle handle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(hGCHandle);
        handle.Target = pWlAdapter;
        return @this;
    }

    [SecuritySafeCritical]
    internal unsafe static WLRemoting.IVirtualWlAdapterObject VirtualAdapterRootGet(gcroot_IVirtualWlAdapterObject* @this)
    {
        // A null target returns null, while a target of another type makes the cast throw
        // InvalidCastException.
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        global::System.Runtime.InteropServices.GCHandle handle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(hGCHandle);
        return (WLRemoting.IVirtualWlAdapterObject)handle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static WLRemoting.IVirtualWlAdapterObject VirtualAdapterRootArrow(gcroot_IVirtualWlAdapterObject* @this)
    {
        // Reads the slot exactly as VirtualAdapterRootGet does.
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        global::System.Runtime.InteropServices.GCHandle handle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(hGCHandle);
        return (WLRemoting.IVirtualWlAdapterObject)handle.Target;
    }

    internal unsafe static int PeerInfoArray_GetSize(CArray_PeerInfoData* @this)
    {
        // The array header keeps the element buffer pointer at offset 4 and the element count at
        // offset 8.
        return *(int*)((byte*)@this + 8);
    }

    internal unsafe static void PeerInfoArray_RemoveAll(CArray_PeerInfoData* @this)
    {
        // Resizing to zero, with -1 passed as the grow-by argument, empties the array.
        PeerInfoArraySetSize(@this, 0, -1);
    }

    internal unsafe static PeerInfoData* PeerInfoArray_ElementAt(CArray_PeerInfoData* @this, int nIndex)
    {
        // The index must lie in [0, count). The element address is the buffer plus nIndex * 16;
        // for example, index 3 gives buffer + 48.
        if (nIndex >= 0 && nIndex < *(int*)((byte*)@this + 8))
        {
            return (PeerInfoData*)(nIndex * 16 + *(int*)((byte*)@this + 4));
        }

        // An out-of-range index throws here. The null return after it is reached only if that call
        // returns.
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Appends by writing at index == count, which makes PeerInfoArray_SetAtGrow grow the array by one.
    /// </summary>
    internal unsafe static int PeerInfoArray_Add(CArray_PeerInfoData* @this, PeerInfoData* newElement)
    {
        int result = *(int*)((byte*)@this + 8);
        // The return value is the index the element was stored at. For example, with a count of 5
        // the element goes to index 5, 5 is returned and the count becomes 6.
        PeerInfoArray_SetAtGrow(@this, result, newElement);
        return result;
    }

    internal unsafe static void PeerInfoArray_Serialize(CArray_PeerInfoData* @this, CArchive* ar)
    {
        // Bit 0 of the archive word at offset 24 selects the direction: clear means storing and
        // set means loading. On store, the count is written first. On load, the count is read and
        // the array resized before the elements are read, so the buffer already has room for all
        // of them.
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            ArchiveWriteCount(ar, (uint)*(int*)((byte*)@this + 8));
        }
        else
        {
            uint count = ArchiveReadCount(ar);
            PeerInfoArraySetSize(@this, (int)count, -1);
        }

        // The elements then travel as raw 16-byte blocks that follow the count.
        SerializePeerInfoDataElements(ar, *(PeerInfoData**)((byte*)@this + 4), *(int*)((byte*)@this + 8));
    }

    internal unsafe static void PeerInfoArray_SetAtGrow(CArray_PeerInfoData* @this, int nIndex, PeerInfoData* newElement)
    {
        // A negative index is rejected before any resize is attempted.
        if (nIndex < 0)
        {
            AfxThrowInvalidArgException();
        }

        if (nIndex >= *(int*)((byte*)@this + 8))
        {
            // An index at or past the count grows the array to nIndex + 1. For example, a count of
            // 2 and an index of 5 give a size of 6.
            PeerInfoArraySetSize(@this, nIndex + 1, -1);
        }

        // The new element is copied into its 16-byte slot through PeerInfoData_Assign.
        PeerInfoData_Assign((PeerInfoData*)(nIndex * 16 + *(int*)((byte*)@this + 4)), newElement);
    }

    internal unsafe static void SerializePeerInfoDataElements(CArchive* ar, PeerInfoData* pElements, int nCount)
    {
        // A null buffer is accepted only when the count is zero.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint remaining = (uint)nCount;
            PeerInfoData* cursor = pElements;
            // The guard keeps a zero count from entering the do-while, so nothing is written.
            if ((uint)nCount > 0u)
            {
                do
                {
                    // Chunks are capped at 134217727 elements, so chunk * 16 = 2147483632 stays
                    // below 2^31. For example, 10 elements take one write of 160 bytes.
                    uint chunk = remaining >= 134217727 ? 134217727u : remaining;
                    uint bytes = chunk * 16;
                    ArchiveWrite(ar, cursor, bytes);
                    remaining -= chunk;
                    // The cursor advances by exactly the bytes just written, so the next chunk
                    // starts where this one ended.
                    cursor = (PeerInfoData*)((byte*)cursor + bytes);
                }while (remaining > 0);
            }
        }
        else
        {
            uint remaining = (uint)nCount;
            PeerInfoData* cursor = pElements;
            while (remaining > 0)
            {
                uint chunk = remaining >= 134217727 ? 134217727u : remaining;
                uint bytes = chunk * 16;
                // A read shorter than requested throws an end-of-file archive exception. The
                // return after it runs only if that call returns.
                if (ArchiveRead(ar, cursor, bytes) != bytes)
                {
                    AfxThrowArchiveException(ArchiveEndOfFile, 0);
                    return;
                }

                remaining -= chunk;
                cursor = (PeerInfoData*)((byte*)cursor + bytes);
            }
        }
    }

    internal unsafe static char* T2W(char* lp)
    {
        // Returns the same pointer, because char* already points at UTF-16 text here.
        return lp;
    }

    internal unsafe static void RectOffsetRect(CRect* rect, int x, int y)
    {
        // CRect is reinterpreted with the RECT layout (left, top, right, bottom) and moved in
        // place by x and y.
        OffsetRect((tagRECT*)rect, x, y);
    }

    internal unsafe static void RegisterHwhMainDlgCleanup()
    {
        // Registers DestroyHwhMainDlgStatics to run at process exit.
        _atexit_m(&DestroyHwhMainDlgStatics);
    }

    internal unsafe static int BrushCreateSolidBrush(CBrush* @this, uint crColor)
    {
        // Creates the GDI brush and attaches its handle to the CBrush object, returning the result
        // of the attach.
        return GdiObjectAttach((CGdiObject*)@this, (void*)CreateSolidBrush(crColor));
    }

    internal unsafe static int DcDrawIcon(CDC* @this, int x, int y, HICON__* hIcon)
    {
        // The CDC keeps its device-context handle at offset 4.
        return DrawIcon(*(int*)((byte*)@this + 4), x, y, hIcon);
    }

    internal unsafe static int WndIsIconic(CWnd* @this)
    {
        // Offset 32 of a CWnd holds its window handle, and every other helper here reads the
        // handle from that offset.
        return IsIconic(*(int*)((byte*)@this + 32));
    }

    internal unsafe static int WndSetForegroundWindow(CWnd* @this)
    {
        return SetForegroundWindow(*(int*)((byte*)@this + 32));
    }

    internal unsafe static void WndOnWindowPosChanging(CWnd* @this, tagWINDOWPOS* lpwndpos)
    {
        // Only default processing runs; the window position is passed on unchanged.
        WndDefault(@this);
    }

    internal unsafe static void WndOnLButtonDown(CWnd* @this, uint nFlags, CPoint point)
    {
        WndDefault(@this);
    }

    internal unsafe static int TabCtrlInsertItem(CTabCtrl* @this, int nItem, tagTCITEMW* pTabCtrlItem)
    {
        // Sends TCM_INSERTITEMW, with the insertion index in wParam and the item description in
        // lParam.
        return SendMessageW(*(int*)((byte*)@this + 32), 4926u, (uint)nItem, pTabCtrlItem);
    }

    internal unsafe static int TabCtrlGetCurSel(CTabCtrl* @this)
    {
        // Sends TCM_GETCURSEL, which returns the selected tab index, or -1 when no tab is
        // selected.
        return SendMessageW(*(int*)((byte*)@this + 32), 4875u, 0u, 0);
    }

    internal unsafe static int TabCtrlSetCurSel(CTabCtrl* @this, int nItem)
    {
        // TCM_SETCURSEL selects the tab but sends no selection-change notification, so callers
        // must refresh the page themselves.
        return SendMessageW(*(int*)((byte*)@this + 32), 4876u, (uint)nItem, 0);
    }

    internal unsafe static void TabCtrlAdjustRect(CTabCtrl* @this, int bLarger, tagRECT* lpRect)
    {
        // Sends TCM_ADJUSTRECT. A nonzero bLarger turns a display rectangle into a window
        // rectangle, and zero does the reverse.
        SendMessageW(*(int*)((byte*)@this + 32), 4904u, (uint)bLarger, lpRect);
    }

    internal unsafe static ATL.CStringT* acxz(CTrayFrame* @this)
    {
        // Returns the address of the CStringT stored inline at offset 2192 of the tray frame.
        return (ATL.CStringT*)((byte*)@this + 2192);
    }

    internal unsafe static void HwhMainDlgDoDataExchange(HWHMainDlg* @this, CDataExchange* pDX)
    {
        // Binds control ID 1304 to the tab-control member at offset 1292. That member's window
        // handle therefore sits at 1292 + 32 = 1324, the offset the tab helpers below read.
        DDX_Control(pDX, 1304, (CWnd*)((byte*)@this + 1292));
    }

    internal unsafe static AFX_MSGMAP* HwhMainDlgGetMessageMap(HWHMainDlg* @this)
    {
        return HwhMainDlgGetThisMessageMap();
    }

    /// <summary>
    /// The page stored at offset 572 is applied before the window is raised. Timer 1001 fires every
    /// 500 ms and is handled in HwhMainDlgOnTimer.
    /// </summary>
    internal unsafe static int HwhMainDlgOnInitDialog(HWHMainDlg* @this)
    {
        // The base dialog initialization runs first, so the tab control is bound before a page is
        // selected.
        CusTabControlOnInitDialog((CusTabControl*)@this);
        HwhMainDlgOpenTabPage(@this, *(int*)((byte*)@this + 572));
        BringWindowToTop(*(int*)((byte*)@this + 32));
        SetForegroundWindow(*(int*)((byte*)@this + 32));
        SetTimer(*(int*)((byte*)@this + 32), 1001u, 500u, null);
        // Returning 1 lets the dialog manager set the default focus.
        return 1;
    }

    internal unsafe static void HwhMainDlgOpenTabPage(HWHMainDlg* @this, int nOpenTabPage)
    {
        *(int*)((byte*)@this + 572) = nOpenTabPage;
        CWnd* tabControl = (CWnd*)((byte*)@this + 1292);
        if (tabControl != null)
        {
            HWND__* hWnd = (HWND__*)*(int*)((byte*)tabControl + 32);
            // The page is stored before this check, so a value such as 2 or -1 is kept at offset
            // 572 but never applied. The unsigned cast turns -1 into 0xFFFFFFFF, so one comparison
            // rejects both negative values and values above 1.
            if (!(hWnd == null || (uint)nOpenTabPage > 1u))
            {
                // Because TCM_SETCURSEL raises no change notification,
                // HwhMainDlgShowCurrentTabPage is called right after it.
                SendMessageW(*(int*)((byte*)@this + 1324), 4876u, (uint)nOpenTabPage, 0);
                HwhMainDlgShowCurrentTabPage(@this);
                int openPage = *(int*)((byte*)@this + 572);
                // BM_SETSTATE with 1 shows a button as pushed and 0 releases it, so exactly one of
                // the buttons at 960 and 1136 looks pressed.
                if (0 == openPage)
                {
                    SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
                    SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 0u, 0);
                    return;
                }

                if (1 == openPage)
                {
                    SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 0u, 0);
                    SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
                    return;
                }

                // This fallback runs only if the value reread from offset 572 is neither 0 nor 1
                // after HwhMainDlgShowCurrentTabPage, and then the page-0 button is pressed.
                SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
                SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 0u, 0);
            }
        }
    }

    internal unsafe static void HwhMainDlgOnPaint(HWHMainDlg* @this)
    {
        CusTabControlOnPaint((CusTabControl*)@this);
    }

    internal unsafe static HICON__* HwhMainDlgOnQueryDragIcon(HWHMainDlg* @this)
    {
        // Returns the icon handle stored at offset 1288 to use as the drag icon.
        return (HICON__*)*(int*)((byte*)@this + 1288);
    }

    internal unsafe static void HwhMainDlgOnTabSelChange(HWHMainDlg* @this, tagNMHDR* pNMHDR, int* pResult)
    {
        // The tab control has already changed its selection, so only the page display is
        // refreshed. A result of 0 marks the notification handled.
        HwhMainDlgShowCurrentTabPage(@this);
        *pResult = 0;
    }

    internal unsafe static void HwhMainDlgOnLButtonDown(HWHMainDlg* @this, uint nFlags, CPoint point)
    {
        // Releases the mouse capture and sends WM_NCLBUTTONDOWN with HTCAPTION, so a click
        // anywhere in the dialog drags the window as if on its title bar.
        ReleaseCapture();
        SendMessageW(*(int*)((byte*)@this + 32), 0xA1u, 2u, 0);
        WndDefault((CWnd*)@this);
    }

    internal unsafe static HBRUSH__* HwhMainDlgOnCtlColor(HWHMainDlg* @this, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return WndOnCtlColor((CWnd*)@this, pDC, pWnd, nCtlColor);
    }

    internal unsafe static void HwhMainDlgShowFirstTab(HWHMainDlg* @this)
    {
        HWND__* hWnd = (HWND__*)*(int*)((byte*)@this + 1324);
        // TCM_GETCURSEL is asked first. If page 0 is already selected, only its button is pressed
        // again and the page is not reloaded.
        if (0 == SendMessageW(hWnd, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
            return;
        }

        // Order: select the tab, store the page, call HwhMainDlgShowCurrentTabPage, then set the button states. HwhMainDlgShowCurrentTabPage runs
        // after the page has been stored.
        SendMessageW(*(int*)((byte*)@this + 1324), 4876u, 0u, 0);
        *(int*)((byte*)@this + 572) = 0;
        HwhMainDlgShowCurrentTabPage(@this);
        SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
        SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 0u, 0);
    }

    /// <summary>
    /// Same as HwhMainDlgShowFirstTab but for page 1 and the button at offset 1136.
    /// </summary>
    internal unsafe static void HwhMainDlgShowSecondTab(HWHMainDlg* @this)
    {
        HWND__* hWnd = (HWND__*)*(int*)((byte*)@this + 1324);
        // If page 1 is already selected, only its button is pressed again.
        if (1 == SendMessageW(hWnd, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
            return;
        }

        SendMessageW(*(int*)((byte*)@this + 1324), 4876u, 1u, 0);
        *(int*)((byte*)@this + 572) = 1;
        HwhMainDlgShowCurrentTabPage(@this);
        SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
    }

    internal unsafe static void HwhMainDlgOnMinimize(HWHMainDlg* @this)
    {
        // Shows the window with SW_MINIMIZE.
        WndShowWindow((CWnd*)@this, 6);
    }

    internal unsafe static void HwhMainDlgOnCancel(HWHMainDlg* @this)
    {
        // HwhMainDlgStopButtonTimer runs before DialogOnCancel ends the dialog.
        HwhMainDlgStopButtonTimer(@this);
        DialogOnCancel((CDialog*)@this);
    }

    internal unsafe static void HwhMainDlgOnTimer(HWHMainDlg* @this, uint nIDEvent)
    {
        // Every 500 ms tick presses the current page's button again. Any other stored page leaves
        // both buttons alone, and other timer IDs go only to default processing.
        if (nIDEvent == 1001)
        {
            int openPage = *(int*)((byte*)@this + 572);
            if (1 == openPage)
            {
                SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
            }
            else if (0 == openPage)
            {
                SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
            }
        }

        WndDefault((CWnd*)@this);
    }

    internal unsafe static void HwhMainDlgEmptyHandler(HWHMainDlg* @this)
    {
    }

    internal unsafe static void HwhMainDlgOnWindowPosChanging(HWHMainDlg* @this, tagWINDOWPOS* lpwndpos)
    {
        WndDefault((CWnd*)@this);
    }

    internal unsafe static int aczm(HWHMainDlg* @this)
    {
        // Passes the int stored at offset 536 to ajbp and returns its result.
        return ajbp(*(int*)((byte*)@this + 536));
    }

    internal unsafe static void RegisterHwhMainWfdDlgCleanup()
    {
        // Registers DestroyHwhMainWfdDlgStatics to run at process exit.
        _atexit_m(&DestroyHwhMainWfdDlgStatics);
    }

    internal unsafe static AppParam* VirtualWlBaseTrayFrameGetAppParam(CVirtualWlBaseTrayFrame* @this)
    {
        // Returns the AppParam pointer stored at offset 2320 of the frame.
        return (AppParam*)*(int*)((byte*)@this + 2320);
    }

    internal unsafe static void HwhMainWfdDlgDoDataExchange(HWHMainWFDDlg* @this, CDataExchange* pDX)
    {
        // The same binding as the other main dialog, so its tab window handle is also read from
        // offset 1324.
        DDX_Control(pDX, 1304, (CWnd*)((byte*)@this + 1292));
    }

    internal unsafe static AFX_MSGMAP* HwhMainWfdDlgGetMessageMap(HWHMainWFDDlg* @this)
    {
        return HwhMainWfdDlgGetThisMessageMap();
    }

    /// <summary>
    /// Works the same as HwhMainDlgOnInitDialog, with the same offsets and the same 500 ms timer 1001.
    /// </summary>
    internal unsafe static int HwhMainWfdDlgOnInitDialog(HWHMainWFDDlg* @this)
    {
        CusTabControlOnInitDialog((CusTabControl*)@this);
        HwhMainWfdDlgOpenTabPage(@this, *(int*)((byte*)@this + 572));
        BringWindowToTop(*(int*)((byte*)@this + 32));
        SetForegroundWindow(*(int*)((byte*)@this + 32));
        SetTimer(*(int*)((byte*)@this + 32), 1001u, 500u, null);
        return 1;
    }

    /// <summary>
    /// The same rule as HwhMainDlgOpenTabPage applies: the page is stored first and only pages 0 and 1 are applied.
    /// </summary>
    internal unsafe static void HwhMainWfdDlgOpenTabPage(HWHMainWFDDlg* @this, int nOpenTabPage)
    {
        *(int*)((byte*)@this + 572) = nOpenTabPage;
        CWnd* tabControl = (CWnd*)((byte*)@this + 1292);
        if (tabControl != null)
        {
            HWND__* hWnd = (HWND__*)*(int*)((byte*)tabControl + 32);
            if (!(hWnd == null || (uint)nOpenTabPage > 1u))
            {
                // Selects the tab and then refreshes the page explicitly, since TCM_SETCURSEL
                // sends no notification.
                SendMessageW(*(int*)((byte*)@this + 1324), 4876u, (uint)nOpenTabPage, 0);
                HwhMainWfdDlgShowCurrentTabPage(@this);
                int openPage = *(int*)((byte*)@this + 572);
                if (0 == openPage)
                {
                    SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
                    SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 0u, 0);
                    return;
                }

                if (1 == openPage)
                {
                    SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 0u, 0);
                    SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
                    return;
                }

                // Reached only if the stored page changed away from 0 or 1 during
                // HwhMainWfdDlgShowCurrentTabPage.
                SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
                SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 0u, 0);
            }
        }
    }

    internal unsafe static void HwhMainWfdDlgOnPaint(HWHMainWFDDlg* @this)
    {
        CusTabControlOnPaint((CusTabControl*)@this);
    }

    internal unsafe static HICON__* HwhMainWfdDlgOnQueryDragIcon(HWHMainWFDDlg* @this)
    {
        return (HICON__*)*(int*)((byte*)@this + 1288);
    }

    internal unsafe static void HwhMainWfdDlgOnTabSelChange(HWHMainWFDDlg* @this, tagNMHDR* pNMHDR, int* pResult)
    {
        // Refreshes the page for a selection the user made and reports the notification as
        // handled.
        HwhMainWfdDlgShowCurrentTabPage(@this);
        *pResult = 0;
    }

    internal unsafe static void HwhMainWfdDlgOnLButtonDown(HWHMainWFDDlg* @this, uint nFlags, CPoint point)
    {
        ReleaseCapture();
        // Lets a click anywhere in the dialog drag the window through the caption hit-test.
        SendMessageW(*(int*)((byte*)@this + 32), 0xA1u, 2u, 0);
        WndDefault((CWnd*)@this);
    }

    internal unsafe static HBRUSH__* HwhMainWfdDlgOnCtlColor(HWHMainWFDDlg* @this, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return WndOnCtlColor((CWnd*)@this, pDC, pWnd, nCtlColor);
    }

    internal unsafe static void HwhMainWfdDlgShowFirstTab(HWHMainWFDDlg* @this)
    {
        HWND__* hWnd = (HWND__*)*(int*)((byte*)@this + 1324);
        // Page 0 already selected means only its button is pressed again.
        if (0 == SendMessageW(hWnd, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
            return;
        }

        // Selects the tab and stores the page, and only then refreshes the page, so the refresh
        // sees page 0.
        SendMessageW(*(int*)((byte*)@this + 1324), 4876u, 0u, 0);
        *(int*)((byte*)@this + 572) = 0;
        HwhMainWfdDlgShowCurrentTabPage(@this);
        SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
        SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 0u, 0);
    }

    internal unsafe static void HwhMainWfdDlgShowSecondTab(HWHMainWFDDlg* @this)
    {
        HWND__* hWnd = (HWND__*)*(int*)((byte*)@this + 1324);
        // Page 1 already selected means only its button is pressed again.
        if (1 == SendMessageW(hWnd, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
            return;
        }

        // The stored page is set to 1 before the refresh that reads it.
        SendMessageW(*(int*)((byte*)@this + 1324), 4876u, 1u, 0);
        *(int*)((byte*)@this + 572) = 1;
        HwhMainWfdDlgShowCurrentTabPage(@this);
        SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
    }

    internal unsafe static void HwhMainWfdDlgOnMinimize(HWHMainWFDDlg* @this)
    {
        // Minimizes through SW_MINIMIZE.
        WndShowWindow((CWnd*)@this, 6);
    }

    internal unsafe static void HwhMainWfdDlgOnCancel(HWHMainWFDDlg* @this)
    {
        // The button timer is stopped before the dialog is cancelled.
        HwhMainWfdDlgStopButtonTimer(@this);
        DialogOnCancel((CDialog*)@this);
    }

    internal unsafe static void HwhMainWfdDlgOnTimer(HWHMainWFDDlg* @this, uint nIDEvent)
    {
        // Re-presses the button of page 1 or page 0 on each timer 1001 tick, then runs default
        // processing for every timer ID.
        if (nIDEvent == 1001)
        {
            int openPage = *(int*)((byte*)@this + 572);
            if (1 == openPage)
            {
                SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
            }
            else if (0 == openPage)
            {
                SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
            }
        }

        WndDefault((CWnd*)@this);
    }

    internal unsafe static void HwhMainWfdDlgEmptyHandler(HWHMainWFDDlg* @this)
    {
    }

    internal unsafe static void HwhMainWfdDlgOnWindowPosChanging(HWHMainWFDDlg* @this, tagWINDOWPOS* lpwndpos)
    {
        WndDefault((CWnd*)@this);
    }

    internal unsafe static int adcj(HWHMainWFDDlg* @this)
    {
        // Passes the int stored at offset 536 to ajbp and returns its result.
        return ajbp(*(int*)((byte*)@this + 536));
    }

    internal unsafe static void RegisterHwhOpenAppDlgCleanup()
    {
        // Registers DestroyHwhOpenAppDlgStatics to run at process exit.
        _atexit_m(&DestroyHwhOpenAppDlgStatics);
    }

    internal unsafe static CRuntimeClass* HwhOpenAppDlgGetBaseClass()
    {
        // The runtime-class base of this dialog is the dialog class.
        return GetDialogClass();
    }

    internal unsafe static void HwhOpenAppDlgDoDataExchange(HWHOpenAppDlg* @this, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* HwhOpenAppDlgGetMessageMap(HWHOpenAppDlg* @this)
    {
        return HwhOpenAppDlgGetThisMessageMap();
    }

    internal unsafe static void HwhOpenAppDlgInitialize(HWHOpenAppDlg* @this)
    {
        // All initialization is delegated to the base dialog.
        CusBaseDlgInitialize((CusBaseDlg*)@this);
    }

    internal unsafe static void HwhOpenAppDlgInitControls(HWHOpenAppDlg* @this)
    {
        // The base controls are set up first. The two embedded bitmap buttons then subclass
        // existing dialog items, so the dialog window must already exist.
        CusBaseDlgInitControls((CusBaseDlg*)@this);
        HWHOpenAppDlg* button = (HWHOpenAppDlg*)((byte*)@this + 764);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)button, 1562u, (CWnd*)@this);
        // In MFC order (up, down, focus, disabled), bitmap 259 shows only while the button is
        // pressed and 258 is used for the other states.
        BitmapButtonLoadBitmaps((CBitmapButton*)button, 258, 258, 259, 258);
        BcmBitmapButtonSetResizeBitmap((CBCMBitmapButton*)button, true);
        BcmBitmapButtonSetDrawText((CBCMBitmapButton*)button, true);
        BcmBitmapButtonSetTextColorWhite((CBCMBitmapButton*)button, true);
        button = (HWHOpenAppDlg*)((byte*)@this + 588);
        BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)button, 1563u, (CWnd*)@this);
        // The second button, at offset 588 with ID 1563, follows the same pattern with bitmaps 260
        // and 261.
        BitmapButtonLoadBitmaps((CBitmapButton*)button, 260, 260, 261, 260);
        BcmBitmapButtonSetResizeBitmap((CBCMBitmapButton*)button, true);
        BcmBitmapButtonSetDrawText((CBCMBitmapButton*)button, true);
        BcmBitmapButtonSetTextColorWhite((CBCMBitmapButton*)button, true);
    }

    internal unsafe static void HwhOpenAppDlgOnClose(HWHOpenAppDlg* @this)
    {
        // Closing the window is handled as a cancel.
        DialogOnCancel((CDialog*)@this);
    }

    internal unsafe static void HwhOpenAppDlgOnDestroy(HWHOpenAppDlg* @this)
    {
        // Base destruction runs first. The icon at offset 948 is then destroyed once, and the slot
        // is zeroed so a later pass skips it.
        WndOnDestroy((CWnd*)@this);
        uint icon = (uint)*(int*)((byte*)@this + 948);
        if (icon != 0)
        {
            DestroyIcon(icon);
            *(int*)((byte*)@this + 948) = 0;
        }
    }

    internal unsafe static void HwhOpenAppDlgOnDrawItem(HWHOpenAppDlg* @this, int nIDCtl, tagDRAWITEMSTRUCT* lpDrawItemStruct)
    {
        // Owner-drawn controls are painted by the base dialog.
        CusBaseDlgOnDrawItem((CusBaseDlg*)@this, nIDCtl, lpDrawItemStruct);
    }

    internal unsafe static void HwhOpenAppDlgOnLButtonDown(HWHOpenAppDlg* @this, uint nFlags, CPoint point)
    {
        ReleaseCapture();
        // Releasing the capture and sending WM_NCLBUTTONDOWN with HTCAPTION makes the whole dialog
        // draggable.
        SendMessageW(*(int*)((byte*)@this + 32), 0xA1u, 2u, 0);
        WndDefault((CWnd*)@this);
    }

    internal unsafe static HBRUSH__* HwhOpenAppDlgOnCtlColor(HWHOpenAppDlg* @this, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return WndOnCtlColor((CWnd*)@this, pDC, pWnd, nCtlColor);
    }

    internal unsafe static void RegisterLogDlgCleanup()
    {
        // Registers adga to run at process exit.
        _atexit_m(&adga);
    }

    internal unsafe static void WndMoveWindow(CWnd* hWnd, tagRECT* lpRect, int bRepaint)
    {
        int top = *(int*)((byte*)lpRect + 4);
        int left = *(int*)lpRect;
        // Converts the RECT (left, top, right, bottom at offsets 0, 4, 8 and 12) to a position and
        // a size. For example, {10, 20, 110, 70} gives x 10, y 20, width 100 and height 50.
        WndMoveWindow(hWnd, left, top, *(int*)((byte*)lpRect + 8) - left, *(int*)((byte*)lpRect + 12) - top, bRepaint);
    }

    internal unsafe static CWaitCursor* WaitCursorConstruct(CWaitCursor* @this)
    {
        // Starts the wait cursor on the object the module state holds at offset 4; nothing is
        // stored in the CWaitCursor itself.
        CmdTargetBeginWaitCursor(*(int*)((byte*)AfxGetModuleState() + 4));
        return @this;
    }

    internal unsafe static int RichEditGetLineCount(CRichEditCtrl* @this)
    {
        // Sends EM_GETLINECOUNT, which returns the number of lines in the rich edit control.
        return SendMessageW(*(int*)((byte*)@this + 32), 186u, 0u, 0);
    }

    internal unsafe static void RichEditReplaceSel(CRichEditCtrl* @this, char* lpszNewText, int bCanUndo)
    {
        // Sends EM_REPLACESEL, where a nonzero wParam makes the replacement undoable.
        SendMessageW(*(int*)((byte*)@this + 32), 194u, (uint)bCanUndo, lpszNewText);
    }

    internal unsafe static int RichEditStreamOut(CRichEditCtrl* @this, int nFormat, _editstream* es)
    {
        // Sends EM_STREAMOUT; the format flags go in wParam and the callback description in
        // lParam.
        return SendMessageW(*(int*)((byte*)@this + 32), 0x44Au, (uint)nFormat, es);
    }

    internal unsafe static int RichEditGetTextLength(CRichEditCtrl* @this)
    {
        // Sends WM_GETTEXTLENGTH, which returns the text length in characters.
        return SendMessageW(*(int*)((byte*)@this + 32), 14u, 0u, 0);
    }

    internal unsafe static int MainFrameIsTrayListEmpty(CMainFrame* @this)
    {
        // The tray vector keeps begin at offset 272 and end at offset 276. The byte difference is
        // masked to a multiple of 4, and zero means empty. For example, begin 0x1000 and end
        // 0x1008 give 8 bytes, which is two frames, so the result is 0.
        return ((*(int*)((byte*)@this + 276) - *(int*)((byte*)@this + 272)) & -4) == 0 ? 1 : 0;
    }

    internal unsafe static std.vector_CTrayFrame_ptr* MainFrameGetTrayList(CMainFrame* @this)
    {
        return (std.vector_CTrayFrame_ptr*)((byte*)@this + 272);
    }

    internal unsafe static void LogDlgDoDataExchange(LogDlg* @this, CDataExchange* pDX)
    {
        // The rich edit member at 152 is bound to control 1026. The index of the selected radio
        // button in the group starting at 1234 is exchanged with the int at 268.
        DDX_Control(pDX, 1026, (CWnd*)((byte*)@this + 152));
        DDX_Radio(pDX, 1234, (int*)((byte*)@this + 268));
    }

    internal unsafe static AFX_MSGMAP* LogDlgGetMessageMap(LogDlg* @this)
    {
        return LogDlgGetThisMessageMap();
    }

    /// <summary>
    /// Timer 1 repeats. Timer 2 is killed before LogDlgOnShowTimer runs, so it fires only once per SetTimer.
    /// </summary>
    internal unsafe static void LogDlgOnTimer(LogDlg* @this, uint nIDEvent)
    {
        if (nIDEvent != 1)
        {
            if (nIDEvent == 2)
            {
                KillTimer(*(int*)((byte*)@this + 32), 2u);
                LogDlgOnShowTimer(@this);
            }
        }
        else
        {
            // Timer 1 flushes pending entries on every tick.
            LogDlgFlushPendingEntries(@this);
        }

        WndDefault((CWnd*)@this);
    }

    internal unsafe static void LogDlgScrollToEnd(LogDlg* @this)
    {
        // SetSel(-1, 0) clears the selection first. The caret is then placed at the text length,
        // read through the rich edit's handle at 152 + 32 = 184, which scrolls the log to its end.
        LogDlg* richEdit = (LogDlg*)((byte*)@this + 152);
        RichEditSetSel((CRichEditCtrl*)richEdit, -1, 0);
        int length = SendMessageW(*(int*)((byte*)@this + 184), 14u, 0u, 0);
        RichEditSetSel((CRichEditCtrl*)richEdit, length, length);
    }

    internal unsafe static int LogDlgCreate(LogDlg* @this)
    {
        // Creates the dialog from template 148 with a null parent.
        return DialogCreate((CDialog*)@this, 148, 0);
    }

    internal unsafe static void adhn(LogDlg* @this)
    {
    }

    internal unsafe static void adho(LogDlg* @this)
    {
    }

    internal unsafe static void adhq(LogDlg* @this)
    {
        // adhq passes straight through to adhp.
        adhp(@this);
    }

    internal unsafe static void LogDlgOnFirstRadio(LogDlg* @this)
    {
        // Both radio handlers read the choice again, so selecting either button updates the stored
        // value.
        LogDlgReadRadioChoice(@this);
    }

    internal unsafe static void LogDlgOnSecondRadio(LogDlg* @this)
    {
        LogDlgReadRadioChoice(@this);
    }

    internal unsafe static uint TrayFrameVectorSize(std.vector_CTrayFrame_ptr* @this)
    {
        // The byte distance between end and begin, shifted right by 2, counts the 4-byte pointers.
        // For example, 12 bytes give 3 frames.
        return (uint)((*(int*)((byte*)@this + 4) - *(int*)@this) >> 2);
    }

    internal unsafe static void RegisterTrayListCleanup()
    {
        _atexit_m(&DestroyMainFrameStatics);
    }

    internal unsafe static WLRemoting.IAdapterObject CTrayFrame_GetAdapterObject(CTrayFrame* @this)
    {
        // The adapter object is reached through the GCHandle slot at offset 128 of the tray frame.
        return AdapterRootArrow((gcroot_IAdapterObject*)((byte*)@this + 128));
    }

    internal unsafe static WLRemoting.IWlAdapterObject CWlTrayFrame_GetWlAdapterObject(CWlTrayFrame* @this)
    {
        // The WL adapter object is reached through the GCHandle slot at offset 2328.
        return WlAdapterRootArrow((gcroot_IWlAdapterObject*)((byte*)@this + 2328));
    }

    internal unsafe static void WriteTrayListFile(CStdioFile* file, std.vector_CTrayFrame_ptr* rTrayList)
    {
        // The four steps run in this fixed order; the first two take only the file, and the last
        // two also take the tray list.
        MainFrameWriteTrayListStep1(file);
        MainFrameWriteTrayListStep2(file);
        MainFrameWriteTrayListStep3(file, rTrayList);
        MainFrameWriteTrayListStep4(file, rTrayList);
    }

    [SecuritySafeCritical]
    internal unsafe static WLRemoting.IAdapterObject AdapterRootArrow(gcroot_IAdapterObject* @this)
    {
        // The slot's 32-bit handle value is turned back into a GCHandle, and its target is cast to
        // the adapter interface.
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        GCHandle handle = GCHandle.FromIntPtr(hGCHandle);
        return (WLRemoting.IAdapterObject)handle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static WLRemoting.IWlAdapterObject WlAdapterRootArrow(gcroot_IWlAdapterObject* @this)
    {
        // Reads the slot as AdapterRootArrow does, casting to the WL adapter interface.
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        GCHandle handle = GCHandle.FromIntPtr(hGCHandle);
        return (WLRemoting.IWlAdapterObject)handle.Target;
    }

    internal unsafe static std.vector_CTrayFrame_ptr_iterator* TrayFrameVectorBegin(std.vector_CTrayFrame_ptr* @this, std.vector_CTrayFrame_ptr_iterator* _Result)
    {
        *(int*)_Result = *(int*)@this;
        return _Result;
    }

    internal unsafe static std.vector_CTrayFrame_ptr_iterator* TrayFrameVectorEnd(std.vector_CTrayFrame_ptr* @this, std.vector_CTrayFrame_ptr_iterator* _Result)
    {
        *(int*)_Result = *(int*)((byte*)@this + 4);
        return _Result;
    }

    internal unsafe static CTrayFrame** TrayFrameIteratorDeref(std.vector_CTrayFrame_ptr_iterator* @this)
    {
        // Returns the stored address, which points at the vector slot and not at the frame.
        return (CTrayFrame**)*(int*)@this;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool TrayFrameConstIteratorLess(std.vector_CTrayFrame_ptr_const_iterator* @this, std.vector_CTrayFrame_ptr_const_iterator* _Right)
    {
        // Compares the two addresses as unsigned values, the order in which the slots lie in
        // memory.
        return (uint)*(int*)@this < (uint)*(int*)_Right;
    }

    /// <summary>
    /// Begin, end and capacity all start at zero, which is an empty vector with no storage.
    /// </summary>
    internal unsafe static std.vector_SUPPLICANT_INFO_t* SupplicantVectorConstruct(std.vector_SUPPLICANT_INFO_t* @this)
    {
        *(int*)@this = 0;
        *(int*)((byte*)@this + 4) = 0;
        *(int*)((byte*)@this + 8) = 0;
        return @this;
    }

    internal unsafe static void SupplicantVectorDestruct(std.vector_SUPPLICANT_INFO_t* @this)
    {
        SupplicantVectorTidy(@this);
    }

    internal unsafe static SUPPLICANT_INFO_t* SupplicantVectorAt(std.vector_SUPPLICANT_INFO_t* @this, uint _Pos)
    {
        // The address is the buffer plus _Pos * 16 (for example, position 2 gives +32), so callers
        // must keep _Pos below the element count.
        return (SUPPLICANT_INFO_t*)((int)(_Pos * 16u) + *(int*)@this);
    }

    internal unsafe static std.vector_CTrayFrame_ptr_iterator* TrayFrameIteratorInit(std.vector_CTrayFrame_ptr_iterator* @this, CTrayFrame** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)@this = (int)_Parg;
        return @this;
    }

    internal unsafe static std.vector_CTrayFrame_ptr_iterator* TrayFrameIteratorIncrement(std.vector_CTrayFrame_ptr_iterator* @this)
    {
        *(int*)@this = *(int*)@this + 4;
        return @this;
    }

    internal unsafe static CTrayFrame** TrayFrameConstIteratorDeref(std.vector_CTrayFrame_ptr_const_iterator* @this)
    {
        return (CTrayFrame**)*(int*)@this;
    }

    internal unsafe static void TrayFrameConstIteratorCompat(std.vector_CTrayFrame_ptr_const_iterator* @this, std.vector_CTrayFrame_ptr_const_iterator* _Right)
    {
    }

    internal unsafe static void SupplicantVectorTidy(std.vector_SUPPLICANT_INFO_t* @this)
    {
        // The elements are destroyed and the block freed only when storage exists. The three words
        // are then reset whatever the path, which leaves an empty vector that can be used again.
        if (*(int*)@this != 0)
        {
            ContainerBaseOrphanAll((std._Container_base0*)@this);
            SUPPLICANT_INFO_t* last = (SUPPLICANT_INFO_t*)*(int*)((byte*)@this + 4);
            SUPPLICANT_INFO_t* current = (SUPPLICANT_INFO_t*)*(int*)@this;
            if (current != last)
            {
                // The allocator sits at offset 12 and destroys each 16-byte element from begin up
                // to end.
                std.vector_SUPPLICANT_INFO_t* allocator = (std.vector_SUPPLICANT_INFO_t*)((byte*)@this + 12);
                do
                {
                    SupplicantAllocatorDestroy((std.allocator_SUPPLICANT_INFO_t*)allocator, current);
                    current = (SUPPLICANT_INFO_t*)((byte*)current + 16);
                }while (current != last);
            }

            // The buffer is freed only after every element has been destroyed.
            delete(*(int*)@this);
        }

        *(int*)@this = 0;
        *(int*)((byte*)@this + 4) = 0;
        *(int*)((byte*)@this + 8) = 0;
    }

    internal unsafe static std._Vector_val_SUPPLICANT_INFO_t* SupplicantVectorValConstruct(std._Vector_val_SUPPLICANT_INFO_t* @this, std.allocator_SUPPLICANT_INFO_t* _Al)
    {
        *(int*)@this = 0;
        *(int*)((byte*)@this + 4) = 0;
        *(int*)((byte*)@this + 8) = 0;
        return @this;
    }

    internal unsafe static void SupplicantVectorValDestruct(std._Vector_val_SUPPLICANT_INFO_t* @this)
    {
    }

    internal unsafe static std.allocator_SUPPLICANT_INFO_t* SupplicantAllocatorConstruct(std.allocator_SUPPLICANT_INFO_t* @this)
    {
        return @this;
    }

    [SpecialName]
    internal unsafe static std.allocator_SUPPLICANT_INFO_t* SupplicantAllocatorConstruct(std.allocator_SUPPLICANT_INFO_t* _Param_1, std.allocator_SUPPLICANT_INFO_t* _Param_2)
    {
        return _Param_1;
    }

    internal unsafe static std.vector_CTrayFrame_ptr_const_iterator* TrayFrameConstIteratorInit(std.vector_CTrayFrame_ptr_const_iterator* @this, CTrayFrame** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)@this = (int)_Parg;
        return @this;
    }

    internal unsafe static std.vector_CTrayFrame_ptr_const_iterator* TrayFrameConstIteratorIncrement(std.vector_CTrayFrame_ptr_const_iterator* @this)
    {
        *(int*)@this = *(int*)@this + 4;
        return @this;
    }

    internal unsafe static void RegisterClientAppCleanup()
    {
        // Registers adlt to run at process exit.
        _atexit_m(&adlt);
    }

    internal unsafe static HINSTANCE__* AfxGetInstanceHandle()
    {
        // The module state keeps the instance handle at offset 8.
        return (HINSTANCE__*)*(int*)((byte*)AfxGetModuleState() + 8);
    }

    internal unsafe static void SetErrorCallback(CWnd* pCallbackWnd, int iErrorMsg)
    {
        // Stores the window and message used for error callbacks in shared statics; a later call
        // replaces both.
        s_errorCallbackWnd = pCallbackWnd;
        s_errorMsg = iErrorMsg;
    }

    internal unsafe static int adlv(ClientApp* @this)
    {
        // Returns the int stored at offset 228 of the app object.
        return *(int*)((byte*)@this + 228);
    }

    internal unsafe static void ClientAppSetNetworkOnExit(ClientApp* @this, int bNetworkOnExit)
    {
        *(int*)((byte*)@this + 220) = bNetworkOnExit;
    }

    internal static void SetAppIsExiting(int bAppIsExiting)
    {
        // This flag is read by PeernetNotificationCallback and returned by IsAppExiting.
        s_appIsExiting = bAppIsExiting;
    }

    internal static int IsAppExiting()
    {
        return s_appIsExiting;
    }

    unsafe internal static WLRemoting.IServerAppObject HsmSessionGetServerApp(HsmSession* @this)
    {
        // The server app object lives in the GCHandle slot at offset 240 of the session.
        return ServerAppGcRootGet((gcroot_IServerAppObject*)((byte*)@this + 240));
    }

    unsafe internal static void FirstTimeDlgSetHint(FirstTimeDlg* @this, tagFIRSTHINT eHint)
    {
        *(int*)((byte*)@this + 160) = (int)eHint;
    }

    unsafe internal static int FirstTimeDlgGetCheck(FirstTimeDlg* @this)
    {
        return *(int*)((byte*)@this + 156);
    }

    unsafe internal static ATL.CStringT* CTrayFrame_GetAdapterName(CTrayFrame* @this)
    {
        // The adapter name is a CStringT stored inline at offset 116; a pointer to it is returned,
        // not a copy.
        return (ATL.CStringT*)((byte*)@this + 116);
    }

    unsafe internal static _GUID* CTrayFrame_GetAdapterGuid(CTrayFrame* @this)
    {
        // The adapter GUID is stored inline at offset 2204.
        return (_GUID*)((byte*)@this + 2204);
    }

    internal static void MarkUninitialized()
    {
        // Clearing s_initHandle marks the module as not initialized.
        s_initHandle = null;
    }

    /// <summary>
    /// If the allocation returns null, the result is null. If the constructor throws, the finally
    /// block frees the raw memory through delete, because constructed is still false.
    /// </summary>
    unsafe internal static CObject* MainFrameCreateObject()
    {
        // 360 bytes are requested for the frame object.
        CMainFrame* frame = (CMainFrame*)@new(360u);
        bool constructed = false;
        CMainFrame* result;
        try
        {
            if (frame != null)
            {
                result = MainFrameConstruct(frame);
                constructed = true;
            }
            else
            {
                result = null;
                constructed = true;
            }
        }
        finally
        {
            if (!constructed)
            {
                // Reached only when MainFrameConstruct throws, and the raw block is then released
                // through delete.
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&delete), frame);
            }
        }

        return (CObject*)result;
    }

    unsafe internal static CRuntimeClass* MainFrameGetBaseClass()
    {
        // The runtime-class base of the main frame is the frame-window class.
        return GetFrameWndClass();
    }

    unsafe internal static AFX_MSGMAP* MainFrameGetMessageMap(CMainFrame* @this)
    {
        return MainFrameGetThisMessageMap();
    }

    /// <summary>
    /// The notification is dropped while the app is exiting (s_appIsExiting), when there is no context, or
    /// when the target window no longer exists. Posting instead of sending keeps the calling thread
    /// from waiting on the UI thread.
    /// </summary>
    internal unsafe static void PeernetNotificationCallback(_PEERNET_NOTIFICATION_DATA* pNotification, void* pClientContext)
    {
        // The context is treated as a window object whose handle is at offset 32.
        if (s_appIsExiting == 0 && pClientContext != null && IsWindow(*(int*)((byte*)pClientContext + 32)) != 0)
        {
            // A copy of the notification is posted, not the caller's pointer, because the message
            // is handled after this callback has returned.
            _PEERNET_NOTIFICATION_DATA* lParam = CopyPeernetNotification(pNotification);
            PostMessageW(*(int*)((byte*)pClientContext + 32), 33796u, 0u, lParam);
        }
    }

    unsafe internal static void adnj(CMainFrame* @this)
    {
    }

    /// <summary>
    /// Timers 1 and 3 retry every tick until their call returns nonzero, and only then are they
    /// killed. Timer 2 is stopped once by MainFrameStopSecondTimer.
    /// </summary>
    unsafe internal static void MainFrameOnTimer(CMainFrame* @this, uint nIDEvent)
    {
        switch (nIDEvent)
        {
            case 1u:
            {
                // The connect attempt gets the object the module state holds at offset 4.
                if (ClientAppTryConnectService(*(int*)((byte*)AfxGetModuleState() + 4)) != 0)
                {
                    KillTimer(*(int*)((byte*)@this + 32), 1u);
                }

                break;
            }
            case 2u:
                {
                    MainFrameStopSecondTimer(@this);
                    break;
                }
            case 3u:
                {
                    // ShowConsole(0) returning zero leaves timer 3 running for another try.
                    if (ShowConsole(0) == 0)
                    {
                        break;
                    }

                    KillTimer(*(int*)((byte*)@this + 32), 3u);
                    break;
                }
        }

        // Default processing runs for every timer ID, including ones not listed.
        WndDefault((CWnd*)@this);
    }

    /// <summary>
    /// Bit 0 of flags asks for the memory to be freed after destruction. Without it, only the
    /// destructor runs, which suits objects not allocated with new.
    /// </summary>
    unsafe internal static void* StringDeletingDestructor(ATL.CStringT* @this, uint flags)
    {
        CStringDestruct(@this);
        if ((flags & 1) != 0)
        {
            delete(@this);
        }

        // The pointer is returned even after it has been freed, so callers may compare it but must
        // not use it.
        return @this;
    }

    unsafe internal static int adns(CMainFrame* @this, uint wParam, int lParam)
    {
        // Always reports the message as handled; neither parameter is used.
        return 1;
    }

    unsafe internal static int adnt(CMainFrame* @this, uint wParam, int lParam)
    {
        // Always reports the message as handled; neither parameter is used.
        return 1;
    }

    /// <summary>
    /// A nonzero lParam is freed here and not used again.
    /// </summary>
    unsafe internal static int MainFrameOnPeernetNotification(CMainFrame* @this, uint wParam, int lParam)
    {
        if (lParam != 0)
        {
            delete(lParam);
        }

        return 1;
    }

    unsafe internal static int MainFrameFreeMessageData(CMainFrame* @this, uint wParam, int lParam)
    {
        if (lParam != 0)
        {
            // Frees a nonzero lParam and reports the message as handled.
            delete(lParam);
        }

        return 1;
    }

    unsafe internal static int MainFrameOnMWNCPNamespace(CMainFrame* @this, uint wParam, int lParam)
    {
        // The frame holds at offset 292 a pointer to an object whose GCHandle slot at offset 240
        // gives the server app; lParam is passed through unchanged.
        ServerAppGcRootGet((gcroot_IServerAppObject*)(*(int*)((byte*)@this + 292) + 240)).MWNCPNamespace(lParam);
        return 1;
    }

    unsafe internal static int MainFrameDoesMWNCPNamespaceExist(CMainFrame* @this)
    {
        // Reaches the server app through the same pointer at offset 292 and slot at offset 240.
        return ServerAppGcRootGet((gcroot_IServerAppObject*)(*(int*)((byte*)@this + 292) + 240)).DoesMWNCPNamespaceExist();
    }

    unsafe internal static void MainFrameOnDestroy(CMainFrame* @this)
    {
        // A nonzero value at offset 324 means hotkeys need removing. The loop unregisters the two
        // IDs stored at offsets 316 and 320 against the window handle at offset 32.
        if (*(int*)((byte*)@this + 324) != 0)
        {
            uint count = 2u;
            CMainFrame* windowHandle = (CMainFrame*)((byte*)@this + 32);
            CMainFrame* hotKeyId = (CMainFrame*)((byte*)@this + 316);
            do
            {
                UnregisterHotKey(*(int*)windowHandle, *(int*)hotKeyId);
                hotKeyId = (CMainFrame*)((byte*)hotKeyId + 4);
                count--;
            }while (count > 0);
        }
    }

    unsafe internal static void MainFrameStopSecondTimer(CMainFrame* @this)
    {
        // The flag at offset 336 makes KillTimer run only on the first call; later calls do
        // nothing.
        if (*(int*)((byte*)@this + 336) == 0)
        {
            KillTimer(*(int*)((byte*)@this + 32), 2u);
            *(int*)((byte*)@this + 336) = 1;
        }
    }
}
