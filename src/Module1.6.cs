using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal unsafe partial class Module1
{
    /// <summary>
    /// The first 4 bytes of the struct hold a GCHandle stored as an int, so this layout assumes a
    /// 32-bit process. The handle is freed and the slot zeroed, so the zero marks it as released
    /// and it must not be freed again.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static void acvo(atv* @this)
    {
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        global::System.Runtime.InteropServices.GCHandle handle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(hGCHandle);
        handle.Free();
        *(int*)@this = default(int);
    }

    /// <summary>
    /// Replaces the target of the existing handle in place and keeps the handle value. The slot
    /// must already hold an allocated handle, because GCHandle.FromIntPtr throws on a zero value.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal unsafe static atv* acvp(atv* @this, WLRemoting.IVirtualWlAdapterObject pWlAdapter)
    {
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        global::System.Runtime.InteropServices.GCHandle handle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(hGCHandle);
        handle.Target = pWlAdapter;
        return @this;
    }

    [SecuritySafeCritical]
    internal unsafe static WLRemoting.IVirtualWlAdapterObject acvq(atv* @this)
    {
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        global::System.Runtime.InteropServices.GCHandle handle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(hGCHandle);
        return (WLRemoting.IVirtualWlAdapterObject)handle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static WLRemoting.IVirtualWlAdapterObject acvr(atv* @this)
    {
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        global::System.Runtime.InteropServices.GCHandle handle = global::System.Runtime.InteropServices.GCHandle.FromIntPtr(hGCHandle);
        return (WLRemoting.IVirtualWlAdapterObject)handle.Target;
    }

    /// <summary>
    /// The count is at offset 8 and the element buffer at offset 4. Each element is 16 bytes.
    /// </summary>
    internal unsafe static int acvt(aoh* @this)
    {
        return *(int*)((byte*)@this + 8);
    }

    internal unsafe static void acvu(aoh* @this)
    {
        // Resizing to 0 empties the array. The -1 is passed on as the grow-by argument.
        acwa(@this, 0, -1);
    }

    /// <summary>
    /// Valid indexes are 0 to count-1. Any other index throws, and the null return after the throw
    /// is never reached. For example, index 3 in a buffer at 0x1000 gives 0x1000 + 3*16 = 0x1030.
    /// </summary>
    internal unsafe static PeerInfoData* acvv(aoh* @this, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((byte*)@this + 8))
        {
            return (PeerInfoData*)((nIndex * 16) + *(int*)((byte*)@this + 4));
        }

        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Appends by writing at index == count, which makes acwb grow the array by one.
    /// </summary>
    internal unsafe static int acvw(aoh* @this, PeerInfoData* newElement)
    {
        int result = *(int*)((byte*)@this + 8);
        acwb(@this, result, newElement);
        return result;
    }

    /// <summary>
    /// Bit 0 of the archive mode is MFC's load flag. Storing writes the count first, and loading
    /// reads it and resizes before the elements are read. Both sides must keep this order for a
    /// saved file to read back.
    /// </summary>
    internal unsafe static void acvy(aoh* @this, CArchive* ar)
    {
        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            asiw(ar, (uint)(*(int*)((byte*)@this + 8)));
        }
        else
        {
            uint count = asiv(ar);
            acwa(@this, (int)count, -1);
        }

        acwc(ar, *(PeerInfoData**)((byte*)@this + 4), *(int*)((byte*)@this + 8));
    }

    /// <summary>
    /// A negative index throws. An index at or past the end grows the array to index+1 before the
    /// copy, so writing at index 5 of a 2-element array gives 6 elements.
    /// </summary>
    internal unsafe static void acwb(aoh* @this, int nIndex, PeerInfoData* newElement)
    {
        if (nIndex < 0)
        {
            AfxThrowInvalidArgException();
        }

        if (nIndex >= *(int*)((byte*)@this + 8))
        {
            acwa(@this, nIndex + 1, -1);
        }

        aisd((PeerInfoData*)(nIndex * 16 + *(int*)((byte*)@this + 4)), newElement);
    }

    /// <summary>
    /// A zero count with a null buffer is accepted. A nonzero count with a null buffer throws.
    /// </summary>
    internal unsafe static void acwc(CArchive* ar, PeerInfoData* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }

        if ((*(int*)((byte*)ar + 24) & 1) == 0)
        {
            uint remaining = (uint)nCount;
            PeerInfoData* cursor = pElements;
            if ((uint)nCount > 0u)
            {
                do
                {
                    // Work is done in chunks of at most 134217727 elements, so the byte count
                    // stays below 2^31. 134217727*16 = 2147483632 fits in an int, while one more
                    // element would not.
                    uint chunk = ((remaining >= 134217727) ? 134217727u : remaining);
                    uint bytes = chunk * 16;
                    asiu(ar, cursor, bytes);
                    remaining -= chunk;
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
                uint chunk = ((remaining >= 134217727) ? 134217727u : remaining);
                uint bytes = chunk * 16;
                // A short read raises the MFC end-of-file archive exception (code 3) and leaves
                // the remaining elements unfilled.
                if (asit(ar, cursor, bytes) != bytes)
                {
                    AfxThrowArchiveException(3, 0);
                    return;
                }

                remaining -= chunk;
                cursor = (PeerInfoData*)((byte*)cursor + bytes);
            }
        }
    }

    internal unsafe static char* T2W(char* lp)
    {
        return lp;
    }

    internal unsafe static void acxj(CRect* rect, int x, int y)
    {
        OffsetRect((tagRECT*)rect, x, y);
    }

    internal unsafe static void acxk()
    {
        _atexit_m((delegate*<void>)(&acxl));
    }

    internal unsafe static int acxn(CBrush* @this, uint crColor)
    {
        return asfh((CGdiObject*)@this, (void*)CreateSolidBrush(crColor));
    }

    internal unsafe static int acxo(CDC* @this, int x, int y, HICON__* hIcon)
    {
        return DrawIcon(*(int*)((byte*)@this + 4), x, y, hIcon);
    }

    internal unsafe static int acxp(CWnd* @this)
    {
        return IsIconic(*(int*)((byte*)@this + 32));
    }

    internal unsafe static int acxq(CWnd* @this)
    {
        return SetForegroundWindow(*(int*)((byte*)@this + 32));
    }

    internal unsafe static void acxr(CWnd* @this, tagWINDOWPOS* lpwndpos)
    {
        asfz(@this);
    }

    internal unsafe static void acxs(CWnd* @this, uint nFlags, CPoint point)
    {
        asfz(@this);
    }

    /// <summary>
    /// 4926 is TCM_INSERTITEMW. The window handle sits at offset 32 of every CWnd used in this
    /// file.
    /// </summary>
    internal unsafe static int acxt(CTabCtrl* @this, int nItem, tagTCITEMW* pTabCtrlItem)
    {
        return SendMessageW(*(int*)((byte*)@this + 32), 4926u, (uint)nItem, pTabCtrlItem);
    }

    /// <summary>
    /// 4875 is TCM_GETCURSEL. It returns -1 when no tab is selected.
    /// </summary>
    internal unsafe static int acxu(CTabCtrl* @this)
    {
        return SendMessageW(*(int*)((byte*)@this + 32), 4875u, 0u, 0);
    }

    /// <summary>
    /// 4876 is TCM_SETCURSEL. It changes the selection without sending a selection-change
    /// notification.
    /// </summary>
    internal unsafe static int acxv(CTabCtrl* @this, int nItem)
    {
        return SendMessageW(*(int*)((byte*)@this + 32), 4876u, (uint)nItem, 0);
    }

    /// <summary>
    /// 4904 is TCM_ADJUSTRECT. A nonzero bLarger turns a display rectangle into a window rectangle.
    /// </summary>
    internal unsafe static void acxw(CTabCtrl* @this, int bLarger, tagRECT* lpRect)
    {
        SendMessageW(*(int*)((byte*)@this + 32), 4904u, (uint)bLarger, lpRect);
    }

    internal unsafe static ATL.ck* acxz(CTrayFrame* @this)
    {
        return (ATL.ck*)((byte*)@this + 2192);
    }

    internal unsafe static void acye(HWHMainDlg* @this, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1304, (CWnd*)((byte*)@this + 1292));
    }

    internal unsafe static AFX_MSGMAP* acyf(HWHMainDlg* @this)
    {
        return acyg();
    }

    /// <summary>
    /// The page stored at offset 572 is applied before the window is raised. Timer 1001 fires every
    /// 500 ms and is handled in aczb.
    /// </summary>
    internal unsafe static int acyh(HWHMainDlg* @this)
    {
        aadc((CusTabControl*)@this);
        acyi(@this, *(int*)((byte*)@this + 572));
        BringWindowToTop(*(int*)((byte*)@this + 32));
        SetForegroundWindow(*(int*)((byte*)@this + 32));
        SetTimer(*(int*)((byte*)@this + 32), 1001u, 500u, null);
        return 1;
    }

    /// <summary>
    /// The page is stored before any check, so an out-of-range value is still remembered even
    /// though no control is touched.
    /// </summary>
    internal unsafe static void acyi(HWHMainDlg* @this, int nOpenTabPage)
    {
        *(int*)((byte*)@this + 572) = nOpenTabPage;
        CWnd* tabControl = (CWnd*)((byte*)@this + 1292);
        if (tabControl != null)
        {
            HWND__* hWnd = (HWND__*)*(int*)((byte*)tabControl + 32);
            // The unsigned cast makes negative pages fail too, so only pages 0 and 1 get through.
            // Nothing is changed while the tab control has no window.
            if (!(hWnd == null || (uint)nOpenTabPage > 1u))
            {
                // 0xF3 below is BM_SETSTATE. The button at offset 960 stays pressed for page 0 and
                // the one at 1136 for page 1.
                SendMessageW(*(int*)((byte*)@this + 1324), 4876u, (uint)nOpenTabPage, 0);
                acyp(@this);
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

                SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
                SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 0u, 0);
            }
        }
    }

    internal unsafe static void acyj(HWHMainDlg* @this)
    {
        aadd((CusTabControl*)@this);
    }

    internal unsafe static HICON__* acyn(HWHMainDlg* @this)
    {
        return (HICON__*)*(int*)((byte*)@this + 1288);
    }

    internal unsafe static void acyq(HWHMainDlg* @this, tagNMHDR* pNMHDR, int* pResult)
    {
        acyp(@this);
        *pResult = 0;
    }

    /// <summary>
    /// Releasing capture and then posting WM_NCLBUTTONDOWN with HTCAPTION (2) lets the user drag
    /// the dialog from anywhere in its client area.
    /// </summary>
    internal unsafe static void acys(HWHMainDlg* @this, uint nFlags, CPoint point)
    {
        ReleaseCapture();
        SendMessageW(*(int*)((byte*)@this + 32), 0xA1u, 2u, 0);
        asfz((CWnd*)@this);
    }

    internal unsafe static HBRUSH__* acyt(HWHMainDlg* @this, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return ashs((CWnd*)@this, pDC, pWnd, nCtlColor);
    }

    /// <summary>
    /// If page 0 is already selected, the page is not re-selected and only its button is pressed
    /// again.
    /// </summary>
    internal unsafe static void acyu(HWHMainDlg* @this)
    {
        HWND__* hWnd = (HWND__*)*(int*)((byte*)@this + 1324);
        if (0 == SendMessageW(hWnd, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
            return;
        }

        // Order: select the tab, store the page, call acyp, then set the button states. acyp runs
        // after the page has been stored.
        SendMessageW(*(int*)((byte*)@this + 1324), 4876u, 0u, 0);
        *(int*)((byte*)@this + 572) = 0;
        acyp(@this);
        SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
        SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 0u, 0);
    }

    /// <summary>
    /// Same as acyu but for page 1 and the button at offset 1136.
    /// </summary>
    internal unsafe static void acyv(HWHMainDlg* @this)
    {
        HWND__* hWnd = (HWND__*)*(int*)((byte*)@this + 1324);
        if (1 == SendMessageW(hWnd, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
            return;
        }

        SendMessageW(*(int*)((byte*)@this + 1324), 4876u, 1u, 0);
        *(int*)((byte*)@this + 572) = 1;
        acyp(@this);
        SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
    }

    internal unsafe static void acyw(HWHMainDlg* @this)
    {
        asfc((CWnd*)@this, 6);
    }

    internal unsafe static void acyx(HWHMainDlg* @this)
    {
        aczg(@this);
        asjj((CDialog*)@this);
    }

    /// <summary>
    /// Each tick presses the current page's button again, so its pressed look comes back if
    /// something clears it. Other timer ids only go on to the base handler.
    /// </summary>
    internal unsafe static void aczb(HWHMainDlg* @this, uint nIDEvent)
    {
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

        asfz((CWnd*)@this);
    }

    internal unsafe static void aczc(HWHMainDlg* @this)
    {
    }

    internal unsafe static void aczd(HWHMainDlg* @this, tagWINDOWPOS* lpwndpos)
    {
        asfz((CWnd*)@this);
    }

    internal unsafe static int aczm(HWHMainDlg* @this)
    {
        return ajbp(*(int*)((byte*)@this + 536));
    }

    internal unsafe static void adat()
    {
        _atexit_m((delegate*<void>)(&adau));
    }

    internal unsafe static AppParam* adax(CVirtualWlBaseTrayFrame* @this)
    {
        return (AppParam*)*(int*)((byte*)@this + 2320);
    }

    internal unsafe static void adbb(HWHMainWFDDlg* @this, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1304, (CWnd*)((byte*)@this + 1292));
    }

    internal unsafe static AFX_MSGMAP* adbc(HWHMainWFDDlg* @this)
    {
        return adbd();
    }

    /// <summary>
    /// Works the same as acyh, with the same offsets and the same 500 ms timer 1001.
    /// </summary>
    internal unsafe static int adbe(HWHMainWFDDlg* @this)
    {
        aadc((CusTabControl*)@this);
        adbf(@this, *(int*)((byte*)@this + 572));
        BringWindowToTop(*(int*)((byte*)@this + 32));
        SetForegroundWindow(*(int*)((byte*)@this + 32));
        SetTimer(*(int*)((byte*)@this + 32), 1001u, 500u, null);
        return 1;
    }

    /// <summary>
    /// The same rule as acyi applies: the page is stored first and only pages 0 and 1 are applied.
    /// </summary>
    internal unsafe static void adbf(HWHMainWFDDlg* @this, int nOpenTabPage)
    {
        *(int*)((byte*)@this + 572) = nOpenTabPage;
        CWnd* tabControl = (CWnd*)((byte*)@this + 1292);
        if (tabControl != null)
        {
            HWND__* hWnd = (HWND__*)*(int*)((byte*)tabControl + 32);
            if (!(hWnd == null || (uint)nOpenTabPage > 1u))
            {
                SendMessageW(*(int*)((byte*)@this + 1324), 4876u, (uint)nOpenTabPage, 0);
                adbm(@this);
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

                SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
                SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 0u, 0);
            }
        }
    }

    internal unsafe static void adbg(HWHMainWFDDlg* @this)
    {
        aadd((CusTabControl*)@this);
    }

    internal unsafe static HICON__* adbk(HWHMainWFDDlg* @this)
    {
        return (HICON__*)*(int*)((byte*)@this + 1288);
    }

    internal unsafe static void adbn(HWHMainWFDDlg* @this, tagNMHDR* pNMHDR, int* pResult)
    {
        adbm(@this);
        *pResult = 0;
    }

    internal unsafe static void adbp(HWHMainWFDDlg* @this, uint nFlags, CPoint point)
    {
        ReleaseCapture();
        SendMessageW(*(int*)((byte*)@this + 32), 0xA1u, 2u, 0);
        asfz((CWnd*)@this);
    }

    internal unsafe static HBRUSH__* adbq(HWHMainWFDDlg* @this, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return ashs((CWnd*)@this, pDC, pWnd, nCtlColor);
    }

    internal unsafe static void adbr(HWHMainWFDDlg* @this)
    {
        HWND__* hWnd = (HWND__*)*(int*)((byte*)@this + 1324);
        if (0 == SendMessageW(hWnd, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
            return;
        }

        SendMessageW(*(int*)((byte*)@this + 1324), 4876u, 0u, 0);
        *(int*)((byte*)@this + 572) = 0;
        adbm(@this);
        SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 1u, 0);
        SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 0u, 0);
    }

    internal unsafe static void adbs(HWHMainWFDDlg* @this)
    {
        HWND__* hWnd = (HWND__*)*(int*)((byte*)@this + 1324);
        if (1 == SendMessageW(hWnd, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
            return;
        }

        SendMessageW(*(int*)((byte*)@this + 1324), 4876u, 1u, 0);
        *(int*)((byte*)@this + 572) = 1;
        adbm(@this);
        SendMessageW(*(int*)((byte*)@this + 960), 0xF3u, 0u, 0);
        SendMessageW(*(int*)((byte*)@this + 1136), 0xF3u, 1u, 0);
    }

    internal unsafe static void adbt(HWHMainWFDDlg* @this)
    {
        asfc((CWnd*)@this, 6);
    }

    internal unsafe static void adbu(HWHMainWFDDlg* @this)
    {
        adcd(@this);
        asjj((CDialog*)@this);
    }

    internal unsafe static void adby(HWHMainWFDDlg* @this, uint nIDEvent)
    {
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

        asfz((CWnd*)@this);
    }

    internal unsafe static void adbz(HWHMainWFDDlg* @this)
    {
    }

    internal unsafe static void adca(HWHMainWFDDlg* @this, tagWINDOWPOS* lpwndpos)
    {
        asfz((CWnd*)@this);
    }

    internal unsafe static int adcj(HWHMainWFDDlg* @this)
    {
        return ajbp(*(int*)((byte*)@this + 536));
    }

    internal unsafe static void adds()
    {
        _atexit_m((delegate*<void>)(&addt));
    }

    internal unsafe static CRuntimeClass* addw()
    {
        return asht();
    }

    internal unsafe static void adec(HWHOpenAppDlg* @this, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* aded(HWHOpenAppDlg* @this)
    {
        return adee();
    }

    internal unsafe static void adeg(HWHOpenAppDlg* @this)
    {
        aaay((CusBaseDlg*)@this);
    }

    /// <summary>
    /// Each button is subclassed to its control id (1562 and 1563) and given four bitmap ids:
    /// normal, selected, focused and disabled in CBitmapButton order.
    /// </summary>
    internal unsafe static void adeh(HWHOpenAppDlg* @this)
    {
        aaaz((CusBaseDlg*)@this);
        HWHOpenAppDlg* button = (HWHOpenAppDlg*)((byte*)@this + 764);
        ajmu((CBCMBitmapButton*)button, 1562u, (CWnd*)@this);
        aaao((CBitmapButton*)button, 258, 258, 259, 258);
        ajmx((CBCMBitmapButton*)button, true);
        ajmy((CBCMBitmapButton*)button, true);
        ajmz((CBCMBitmapButton*)button, true);
        button = (HWHOpenAppDlg*)((byte*)@this + 588);
        ajmu((CBCMBitmapButton*)button, 1563u, (CWnd*)@this);
        aaao((CBitmapButton*)button, 260, 260, 261, 260);
        ajmx((CBCMBitmapButton*)button, true);
        ajmy((CBCMBitmapButton*)button, true);
        ajmz((CBCMBitmapButton*)button, true);
    }

    internal unsafe static void adei(HWHOpenAppDlg* @this)
    {
        asjj((CDialog*)@this);
    }

    /// <summary>
    /// The icon handle at offset 948 is zeroed after DestroyIcon, so a second call does nothing.
    /// </summary>
    internal unsafe static void adej(HWHOpenAppDlg* @this)
    {
        asji((CWnd*)@this);
        uint icon = (uint)(*(int*)((byte*)@this + 948));
        if (icon != 0)
        {
            DestroyIcon(icon);
            *(int*)((byte*)@this + 948) = 0;
        }
    }

    internal unsafe static void adel(HWHOpenAppDlg* @this, int nIDCtl, tagDRAWITEMSTRUCT* lpDrawItemStruct)
    {
        aabd((CusBaseDlg*)@this, nIDCtl, lpDrawItemStruct);
    }

    internal unsafe static void adem(HWHOpenAppDlg* @this, uint nFlags, CPoint point)
    {
        ReleaseCapture();
        SendMessageW(*(int*)((byte*)@this + 32), 0xA1u, 2u, 0);
        asfz((CWnd*)@this);
    }

    internal unsafe static HBRUSH__* aden(HWHOpenAppDlg* @this, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return ashs((CWnd*)@this, pDC, pWnd, nCtlColor);
    }

    internal unsafe static void adfz()
    {
        _atexit_m((delegate*<void>)(&adga));
    }

    /// <summary>
    /// Converts the rectangle's edges to x, y, width and height. For example, {10, 20, 110, 70}
    /// becomes 10, 20, 100, 50.
    /// </summary>
    internal unsafe static void adgb(CWnd* hWnd, tagRECT* lpRect, int bRepaint)
    {
        int top = *(int*)((byte*)lpRect + 4);
        int left = *(int*)lpRect;
        adgb(hWnd, left, top, *(int*)((byte*)lpRect + 8) - left, *(int*)((byte*)lpRect + 12) - top, bRepaint);
    }

    internal unsafe static CWaitCursor* adgc(CWaitCursor* @this)
    {
        askj(*(int*)((byte*)AfxGetModuleState() + 4));
        return @this;
    }

    /// <summary>
    /// 186 is EM_GETLINECOUNT.
    /// </summary>
    internal unsafe static int adgg(CRichEditCtrl* @this)
    {
        return SendMessageW(*(int*)((byte*)@this + 32), 186u, 0u, 0);
    }

    /// <summary>
    /// 194 is EM_REPLACESEL, which inserts at the caret or replaces the selection.
    /// </summary>
    internal unsafe static void adgh(CRichEditCtrl* @this, char* lpszNewText, int bCanUndo)
    {
        SendMessageW(*(int*)((byte*)@this + 32), 194u, (uint)bCanUndo, lpszNewText);
    }

    /// <summary>
    /// 0x44A is EM_STREAMOUT. It returns the number of characters written.
    /// </summary>
    internal unsafe static int adgi(CRichEditCtrl* @this, int nFormat, _editstream* es)
    {
        return SendMessageW(*(int*)((byte*)@this + 32), 0x44Au, (uint)nFormat, es);
    }

    /// <summary>
    /// 14 is WM_GETTEXTLENGTH.
    /// </summary>
    internal unsafe static int adgj(CRichEditCtrl* @this)
    {
        return SendMessageW(*(int*)((byte*)@this + 32), 14u, 0u, 0);
    }

    /// <summary>
    /// Returns 1 when the begin and end pointers at offsets 272 and 276 are equal. The &amp; -4
    /// rounds the byte difference down to whole 4-byte pointers.
    /// </summary>
    internal unsafe static int adgo(CMainFrame* @this)
    {
        return ((*(int*)((byte*)@this + 276) - *(int*)((byte*)@this + 272)) & -4) == 0 ? 1 : 0;
    }

    internal unsafe static std.xg* adgp(CMainFrame* @this)
    {
        return (std.xg*)((byte*)@this + 272);
    }

    internal unsafe static void adgt(LogDlg* @this, CDataExchange* pDX)
    {
        DDX_Control(pDX, 1026, (CWnd*)((byte*)@this + 152));
        DDX_Radio(pDX, 1234, (int*)((byte*)@this + 268));
    }

    internal unsafe static AFX_MSGMAP* adgu(LogDlg* @this)
    {
        return adgv();
    }

    /// <summary>
    /// Timer 1 repeats. Timer 2 is killed before adgy runs, so it fires only once per SetTimer.
    /// </summary>
    internal unsafe static void adgx(LogDlg* @this, uint nIDEvent)
    {
        if (nIDEvent != 1)
        {
            if (nIDEvent == 2)
            {
                KillTimer(*(int*)((byte*)@this + 32), 2u);
                adgy(@this);
            }
        }
        else
        {
            adhc(@this);
        }

        asfz((CWnd*)@this);
    }

    /// <summary>
    /// The length is read through the rich edit's own window handle: 152 + 32 = 184. The caret is
    /// then placed after the last character.
    /// </summary>
    internal unsafe static void adhf(LogDlg* @this)
    {
        LogDlg* richEdit = (LogDlg*)((byte*)@this + 152);
        asjs((CRichEditCtrl*)richEdit, -1, 0);
        int length = SendMessageW(*(int*)((byte*)@this + 184), 14u, 0u, 0);
        asjs((CRichEditCtrl*)richEdit, length, length);
    }

    internal unsafe static int adhm(LogDlg* @this)
    {
        return aaan((CDialog*)@this, 148, 0);
    }

    internal unsafe static void adhn(LogDlg* @this)
    {
    }

    internal unsafe static void adho(LogDlg* @this)
    {
    }

    internal unsafe static void adhq(LogDlg* @this)
    {
        adhp(@this);
    }

    internal unsafe static void adhs(LogDlg* @this)
    {
        adhu(@this);
    }

    internal unsafe static void adht(LogDlg* @this)
    {
        adhu(@this);
    }

    /// <summary>
    /// The byte span divided by 4 gives the pointer count. For example, begin 0x100 and end 0x10C
    /// give 3.
    /// </summary>
    internal unsafe static uint adhv(std.xg* @this)
    {
        return (uint)((*(int*)((byte*)@this + 4) - *(int*)@this) >> 2);
    }

    internal unsafe static void adjc()
    {
        _atexit_m((delegate*<void>)(&adjd));
    }

    internal unsafe static WLRemoting.IAdapterObject adjg(CTrayFrame* @this)
    {
        return adjt((yb*)((byte*)@this + 128));
    }

    internal unsafe static WLRemoting.IWlAdapterObject adjh(CWlTrayFrame* @this)
    {
        return adju((bld*)((byte*)@this + 2328));
    }

    /// <summary>
    /// The writes happen in this order, and anything that reads this file must read them in the
    /// same order.
    /// </summary>
    internal unsafe static void adjp(CStdioFile* file, std.xg* rTrayList)
    {
        adjl(file);
        adjm(file);
        adjn(file, rTrayList);
        adjo(file, rTrayList);
    }

    [SecuritySafeCritical]
    internal unsafe static WLRemoting.IAdapterObject adjt(yb* @this)
    {
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        GCHandle handle = GCHandle.FromIntPtr(hGCHandle);
        return (WLRemoting.IAdapterObject)handle.Target;
    }

    [SecuritySafeCritical]
    internal unsafe static WLRemoting.IWlAdapterObject adju(bld* @this)
    {
        IntPtr hGCHandle = new IntPtr(*(int*)@this);
        GCHandle handle = GCHandle.FromIntPtr(hGCHandle);
        return (WLRemoting.IWlAdapterObject)handle.Target;
    }

    internal unsafe static std.ble* adjv(std.xg* @this, std.ble* _Result)
    {
        *(int*)_Result = *(int*)@this;
        return _Result;
    }

    internal unsafe static std.ble* adjw(std.xg* @this, std.ble* _Result)
    {
        *(int*)_Result = *(int*)((byte*)@this + 4);
        return _Result;
    }

    internal unsafe static CTrayFrame** adjx(std.ble* @this)
    {
        return (CTrayFrame**)*(int*)@this;
    }

    /// <summary>
    /// Compares iterator positions as unsigned addresses.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal unsafe static bool adjz(std.blf* @this, std.blf* _Right)
    {
        return ((byte)(((uint)(*(int*)@this) < (uint)(*(int*)_Right)) ? 1u : 0u)) != 0;
    }

    internal unsafe static std.abr* adka(std.abr* @this)
    {
        *(int*)@this = 0;
        *(int*)((byte*)@this + 4) = 0;
        *(int*)((byte*)@this + 8) = 0;
        return @this;
    }

    internal unsafe static void adkb(std.abr* @this)
    {
        adkg(@this);
    }

    /// <summary>
    /// The position is not checked, and each element is 16 bytes.
    /// </summary>
    internal unsafe static SUPPLICANT_INFO_t* adkc(std.abr* @this, uint _Pos)
    {
        return (SUPPLICANT_INFO_t*)((int)(_Pos * 16u) + *(int*)@this);
    }

    internal unsafe static std.ble* adkd(std.ble* @this, CTrayFrame** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)@this = (int)_Parg;
        return @this;
    }

    internal unsafe static std.ble* adjy(std.ble* @this)
    {
        *(int*)@this = (*(int*)@this) + 4;
        return @this;
    }

    internal unsafe static CTrayFrame** adke(std.blf* @this)
    {
        return (CTrayFrame**)*(int*)@this;
    }

    internal unsafe static void adkf(std.blf* @this, std.blf* _Right)
    {
    }

    /// <summary>
    /// Each element is destroyed through the allocator at offset 12, then the buffer is freed. All
    /// three pointers are zeroed afterward, so calling this again on an emptied vector does
    /// nothing.
    /// </summary>
    internal unsafe static void adkg(std.abr* @this)
    {
        if (*(int*)@this != 0)
        {
            ashh((std._Container_base0*)@this);
            SUPPLICANT_INFO_t* last = (SUPPLICANT_INFO_t*)*(int*)((byte*)@this + 4);
            SUPPLICANT_INFO_t* current = (SUPPLICANT_INFO_t*)*(int*)@this;
            if (current != last)
            {
                std.abr* allocator = (std.abr*)((byte*)@this + 12);
                do
                {
                    aaqg((std.abu*)allocator, current);
                    current = (SUPPLICANT_INFO_t*)((byte*)current + 16);
                }while (current != last);
            }

            delete(*(int*)@this);
        }

        *(int*)@this = 0;
        *(int*)((byte*)@this + 4) = 0;
        *(int*)((byte*)@this + 8) = 0;
    }

    internal unsafe static std.blg* adkh(std.blg* @this, std.abu* _Al)
    {
        *(int*)@this = 0;
        *(int*)((byte*)@this + 4) = 0;
        *(int*)((byte*)@this + 8) = 0;
        return @this;
    }

    internal unsafe static void adki(std.blg* @this)
    {
    }

    internal unsafe static std.abu* adkj(std.abu* @this)
    {
        return @this;
    }

    [SpecialName]
    internal unsafe static std.abu* adkj(std.abu* _Param_1, std.abu* _Param_2)
    {
        return _Param_1;
    }

    internal unsafe static std.blf* adkk(std.blf* @this, CTrayFrame** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)@this = (int)_Parg;
        return @this;
    }

    internal unsafe static std.blf* adkl(std.blf* @this)
    {
        *(int*)@this = (*(int*)@this) + 4;
        return @this;
    }

    internal unsafe static void adls()
    {
        _atexit_m((delegate*<void>)(&adlt));
    }

    internal unsafe static HINSTANCE__* AfxGetInstanceHandle()
    {
        return (HINSTANCE__*)*(int*)((byte*)AfxGetModuleState() + 8);
    }

    internal unsafe static void adlu(CWnd* pCallbackWnd, int iErrorMsg)
    {
        uwb = pCallbackWnd;
        uwr = iErrorMsg;
    }

    internal unsafe static int adlv(ClientApp* @this)
    {
        return *(int*)((byte*)@this + 228);
    }

    internal unsafe static void adlw(ClientApp* @this, int bNetworkOnExit)
    {
        *(int*)((byte*)@this + 220) = bNetworkOnExit;
    }

    internal static void adlx(int bAppIsExiting)
    {
        kxs = bAppIsExiting;
    }

    internal static int adly()
    {
        return kxs;
    }

    unsafe internal static WLRemoting.IServerAppObject admb(HsmSession* @this)
    {
        return adpa((xf*)((byte*)@this + 240));
    }

    unsafe internal static void admc(FirstTimeDlg* @this, tagFIRSTHINT eHint)
    {
        *(int*)((byte*)@this + 160) = (int)eHint;
    }

    unsafe internal static int admd(FirstTimeDlg* @this)
    {
        return *(int*)((byte*)@this + 156);
    }

    unsafe internal static ATL.ck* adme(CTrayFrame* @this)
    {
        return (ATL.ck*)((byte*)@this + 116);
    }

    unsafe internal static _GUID* admf(CTrayFrame* @this)
    {
        return (_GUID*)((byte*)@this + 2204);
    }

    internal static void admg()
    {
        nuc = null;
    }

    /// <summary>
    /// If the allocation returns null, the result is null. If the constructor throws, the finally
    /// block frees the raw memory through aajc, because constructed is still false.
    /// </summary>
    unsafe internal static CObject* admk()
    {
        CMainFrame* frame = (CMainFrame*)@new(360u);
        bool constructed = false;
        CMainFrame* result;
        try
        {
            if (frame != null)
            {
                result = admq(frame);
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
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)(&aajc), frame);
            }
        }

        return (CObject*)result;
    }

    unsafe internal static CRuntimeClass* adml()
    {
        return asko();
    }

    unsafe internal static AFX_MSGMAP* admo(CMainFrame* @this)
    {
        return admp();
    }

    /// <summary>
    /// The notification is dropped while the app is exiting (kxs), when there is no context, or
    /// when the target window no longer exists. Posting instead of sending keeps the calling thread
    /// from waiting on the UI thread.
    /// </summary>
    internal unsafe static void admt(_PEERNET_NOTIFICATION_DATA* pNotification, void* pClientContext)
    {
        if (kxs == 0 && pClientContext != null && IsWindow(*(int*)((byte*)pClientContext + 32)) != 0)
        {
            _PEERNET_NOTIFICATION_DATA* lParam = ajet(pNotification);
            PostMessageW(*(int*)((byte*)pClientContext + 32), 33796u, 0u, lParam);
        }
    }

    unsafe internal static void adnj(CMainFrame* @this)
    {
    }

    /// <summary>
    /// Timers 1 and 3 retry every tick until their call returns nonzero, and only then are they
    /// killed. Timer 2 is stopped once by adop.
    /// </summary>
    unsafe internal static void adnl(CMainFrame* @this, uint nIDEvent)
    {
        switch (nIDEvent)
        {
            case 1u:
            {
                if (aalk(*(int*)((byte*)AfxGetModuleState() + 4)) != 0)
                {
                    KillTimer(*(int*)((byte*)@this + 32), 1u);
                }

                break;
            }
            case 2u:
                {
                    adop(@this);
                    break;
                }
            case 3u:
                {
                    if (ShowConsole(0) == 0)
                    {
                        break;
                    }

                    KillTimer(*(int*)((byte*)@this + 32), 3u);
                    break;
                }
        }

        asfz((CWnd*)@this);
    }

    /// <summary>
    /// Bit 0 of c asks for the memory to be freed after destruction. Without it, only the
    /// destructor runs, which suits objects not allocated with new.
    /// </summary>
    unsafe internal static void* adnp(ATL.ck* @this, uint c)
    {
        asex(@this);
        if ((c & 1) != 0)
        {
            delete((void*)@this);
        }

        return @this;
    }

    unsafe internal static int adns(CMainFrame* @this, uint c, int e)
    {
        return 1;
    }

    unsafe internal static int adnt(CMainFrame* @this, uint c, int e)
    {
        return 1;
    }

    /// <summary>
    /// A nonzero e is freed here and not used again.
    /// </summary>
    unsafe internal static int adnu(CMainFrame* @this, uint c, int e)
    {
        if (e != 0)
        {
            delete(e);
        }

        return 1;
    }

    unsafe internal static int adnv(CMainFrame* @this, uint c, int e)
    {
        if (e != 0)
        {
            delete(e);
        }

        return 1;
    }

    unsafe internal static int adoa(CMainFrame* @this, uint c, int e)
    {
        adpa((xf*)(*(int*)((byte*)@this + 292) + 240)).MWNCPNamespace(e);
        return 1;
    }

    unsafe internal static int adob(CMainFrame* @this)
    {
        return adpa((xf*)(*(int*)((byte*)@this + 292) + 240)).DoesMWNCPNamespaceExist();
    }

    /// <summary>
    /// Runs only when the flag at offset 324 is set. It unregisters exactly two hotkeys, with ids
    /// at offsets 316 and 320.
    /// </summary>
    unsafe internal static void adog(CMainFrame* @this)
    {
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

    /// <summary>
    /// The flag at offset 336 makes sure timer 2 is killed only once. Later calls do nothing until
    /// the flag is cleared.
    /// </summary>
    unsafe internal static void adop(CMainFrame* @this)
    {
        if (*(int*)((byte*)@this + 336) == 0)
        {
            KillTimer(*(int*)((byte*)@this + 32), 2u);
            *(int*)((byte*)@this + 336) = 1;
        }
    }
}
