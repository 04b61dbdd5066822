/*
 * Supplies MFC-style handlers for several dialogs, a tray frame and an owner-drawn scroll bar. All
 * of them read and write object fields at fixed byte offsets, with the window handle read at
 * offset 32. The scroll bar keeps range, page and position fields: ScrollBarBaseOnSetRange derives
 * the highest start position from them, ScrollBarBaseOnSetPos clamps into it, and
 * ScrollBarBaseCalcThumb turns the same values into a thumb offset and length inside the channel
 * measured by ScrollBarBaseGetChannelLength. Hit testing and draw-state lookup share the part
 * rectangles at offsets 192 through 272, and the key-up, wheel and button-up handlers close a run
 * of scrolls with code 8. The ISM main dialog keeps its current tab index at offset 212 and keeps
 * a tab control and three check buttons in step with it. Its help and timer handlers read that
 * index back.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Timer 1 is single-use. It is killed before HsmInviteDlgOnTimeout runs, and the stored timer id at offset 648
    /// is zeroed so it is never killed twice.
    /// </summary>
    internal static unsafe void WiFiDirectInviteDlgOnTimer(HSMWiFiDirectInviteDlg* b, uint nIDEvent)
    {
        if (nIDEvent == 1u)
        {
            KillTimer(*(int*)((nint)b + 32), (uint)(*(int*)((nint)b + 648)));
            *(int*)((nint)b + 648) = 0;
            HsmInviteDlgOnTimeout(b);
        }

        // Reached for every timer id, so any id other than 1 gets only the default handling.
        WndDefault((CWnd*)b);
    }

    internal static unsafe void RegisterHsmWpsExchangeCleanup()
    {
        // Hands DestroyHsmWpsExchangeStatics to _atexit_m so those statics are torn down at
        // process exit; each Register*Cleanup method below follows the same pattern with its own
        // destroy function.
        _atexit_m(&DestroyHsmWpsExchangeStatics);
    }

    internal static unsafe CRuntimeClass* HsmWpsExchangeGetBaseClass()
    {
        return GetDialogClass();
    }

    /// <summary>
    /// Binds no controls, so no data moves through DDX for this dialog.
    /// </summary>
    internal static unsafe void HsmWpsExchangeDoDataExchange(HSMWpsExchangeDlg* b, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* HsmWpsExchangeGetMessageMap(HSMWpsExchangeDlg* b)
    {
        return HsmWpsExchangeGetThisMessageMap();
    }

    internal static unsafe void HsmWpsExchangeOnDestroy(HSMWpsExchangeDlg* b)
    {
        // The base OnDestroy runs first. The icon handle at offset 508 is released afterwards and
        // zeroed, so a second destroy pass finds 0 and skips DestroyIcon.
        WndOnDestroy((CWnd*)b);
        uint num = (uint)(*(int*)((nint)b + 508));
        if (num != 0)
        {
            DestroyIcon(num);
            *(int*)((nint)b + 508) = 0;
        }
    }

    /// <summary>
    /// CPoint layout as used here: X at offset 0, Y at offset 4.
    /// </summary>
    internal static unsafe void PointSetPoint(CPoint* b, int X, int Y)
    {
        *(int*)b = X;
        *(int*)((nint)b + 4) = Y;
    }

    /// <summary>
    /// These three wrappers forward the CRect as a tagRECT to the matching Win32 rectangle
    /// functions and return their results unchanged.
    /// </summary>
    internal static unsafe int RectIsRectEmpty(CRect* b)
    {
        return IsRectEmpty((tagRECT*)b);
    }

    internal static unsafe void RectSetRect(CRect* b, int x1, int y1, int x2, int y2)
    {
        SetRect((tagRECT*)b, x1, y1, x2, y2);
    }

    internal static unsafe void RectSetRectEmpty(CRect* b)
    {
        SetRectEmpty((tagRECT*)b);
    }

    internal static unsafe void RegisterScrollBarCleanup()
    {
        _atexit_m(&DestroyScrollBarBaseStatics);
    }

    internal static unsafe void aleh(CWnd* b)
    {
        WndDefault(b);
    }

    internal static unsafe void WndOnContextMenu(CWnd* b, CWnd* pWnd, CPoint pos)
    {
        WndDefault(b);
    }

    internal static unsafe void WndOnEnable(CWnd* b, int bEnable)
    {
        WndDefault(b);
    }

    internal static unsafe void WndOnKillFocus(CWnd* b, CWnd* pNewWnd)
    {
        WndDefault(b);
    }

    /// <summary>
    /// An XSB area is a single int at offset 0. As the predicates below test it, 0 is none, 1 and 2
    /// are the TL and BR buttons, 3 and 4 the TL and BR channel parts, and 5 the thumb; Init writes
    /// the none code.
    /// </summary>
    internal static unsafe tagXSB_STAREA* XsbAreaInit(tagXSB_STAREA* b)
    {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// Copies the enum's integer value straight into the area with no range check.
    /// </summary>
    internal static unsafe void XsbAreaAssign(tagXSB_STAREA* b, tagXSB_EAREA eArea)
    {
        *(int*)b = (int)eArea;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XsbAreaNotEqual(tagXSB_STAREA* b, tagXSB_STAREA* stB)
    {
        // Compares only the stored codes, so two areas holding the same code are equal whatever
        // else surrounds them.
        return *(int*)b != *(int*)stB;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XsbAreaIsNone(tagXSB_STAREA* b)
    {
        return *(int*)b == 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XsbAreaIsButton(tagXSB_STAREA* b)
    {
        int num = *(int*)b;

        return num == 1 || num == 2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XsbAreaIsThumb(tagXSB_STAREA* b)
    {
        return *(int*)b == 5;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XsbAreaIsChannel(tagXSB_STAREA* b)
    {
        int num = *(int*)b;

        return num == 3 || num == 4;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XsbAreaIsTLButton(tagXSB_STAREA* b)
    {
        return *(int*)b == 1;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XsbAreaIsBRButton(tagXSB_STAREA* b)
    {
        return *(int*)b == 2;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XsbAreaIsTLChannel(tagXSB_STAREA* b)
    {
        return *(int*)b == 3;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool XsbAreaIsBRChannel(tagXSB_STAREA* b)
    {
        return *(int*)b == 4;
    }

    internal static double fabs_dbl(double dbl)
    {
        // Returns the magnitude: -3.5 becomes 3.5, and 2.0 is returned as is.
        if (dbl >= 0.0)
        {
            return dbl;
        }

        return -dbl;
    }

    internal static int round_ud_dbl(double dbl)
    {
        // Rounds to nearest with exact halves going toward zero: the sign is stripped, the
        // fraction must exceed 0.5 to round up, and then the sign is restored. Examples: 2.6 gives
        // 3, 2.5 gives 2, -2.6 gives -3 and -2.5 gives -2.
        int num2 = 0;
        if (dbl < 0.0)
        {
            num2 = 1;
            dbl = -dbl;
        }

        int num3 = (int)dbl;
        if (dbl - num3 > 0.5)
        {
            num3++;
        }

        if (num2 != 0)
        {
            num3 = -num3;
        }

        return num3;
    }

    internal static unsafe CRuntimeClass* ScrollBarBaseGetBaseClass()
    {
        return GetScrollBarClass();
    }

    internal static unsafe AFX_MSGMAP* ScrollBarBaseGetMessageMap(CScrollBarBase* b)
    {
        return ScrollBarBaseGetThisMessageMap();
    }

    /// <summary>
    /// Paints nothing at this level.
    /// </summary>
    internal static unsafe void ScrollBarBaseDraw(CScrollBarBase* b, CDC* pDC)
    {
    }

    internal static unsafe int ScrollBarBaseOnGetPos(CScrollBarBase* b, uint wparam, int lparam)
    {
        // The position lives at offset 136, and this handler returns it unchanged.
        return *(int*)((nint)b + 136);
    }

    internal static unsafe int ScrollBarBaseOnSetPos(CScrollBarBase* b, uint wparam, int lparam)
    {
        // The old position is kept so it can be returned. The new one, taken from wparam, is
        // clamped between the minimum at 148 and the highest start at 160, which
        // ScrollBarBaseOnSetRange derives from range and page. Example: with bounds 0 and 90, a
        // wparam of 120 gives position 90.
        int num = *(int*)((nint)b + 136);
        *(int*)((nint)b + 136) = (int)wparam;
        if ((int)wparam < *(int*)((nint)b + 148))
        {
            *(int*)((nint)b + 136) = *(int*)((nint)b + 148);
        }
        else if ((int)wparam > *(int*)((nint)b + 160))
        {
            *(int*)((nint)b + 136) = *(int*)((nint)b + 160);
        }

        // When the flag at 156 is set while the enable state at 120 is zero, the flag is cleared
        // and the window is enabled; ScrollBarBaseOnSetRange does the same.
        if (*(int*)((nint)b + 156) != 0 && *(int*)((nint)b + 120) == 0)
        {
            *(int*)((nint)b + 156) = 0;
            WndEnableWindow((CWnd*)b, 1);
        }

        // Layout is recalculated on every call, but the repaint happens only when lparam is
        // nonzero.
        ScrollBarRecalcLayout(b);
        if (lparam != 0)
        {
            InvalidateRect(*(int*)((nint)b + 32), 0, 1);
        }

        return num;
    }

    internal static unsafe int ScrollBarBaseOnSetRange(CScrollBarBase* b, uint wparam, int lparam)
    {
        *(int*)((nint)b + 148) = (int)wparam;
        *(int*)((nint)b + 152) = lparam;
        // wparam becomes the minimum at 148 and lparam the maximum at 152. A maximum below the
        // minimum is raised to equal it, so the stored range never inverts.
        if (lparam < (int)wparam)
        {
            *(int*)((nint)b + 152) = (int)wparam;
        }

        int num = *(int*)((nint)b + 152);
        // The range size counts both ends: a minimum of 0 and a maximum of 99 give 100.
        int num2 = Math.Abs(num - (int)wparam) + 1;
        // The page size at 144 is compared as unsigned and cut down to the range size, so a page
        // of 200 over 100 values becomes 100.
        if ((uint)(*(int*)((nint)b + 144)) > (uint)num2)
        {
            *(int*)((nint)b + 144) = num2;
        }

        // This sets the highest start position at 160. With a page, it is maximum minus page plus
        // 1, so a page of 10 gives 99 - 10 + 1 = 90. With a page of 0, it is the maximum itself.
        uint num3 = (uint)(*(int*)((nint)b + 144));
        CScrollBarBase* num4;
        if (num3 == 0)
        {
            num4 = (CScrollBarBase*)((nint)b + 160);
            *(int*)num4 = num;
        }
        else
        {
            num4 = (CScrollBarBase*)((nint)b + 160);
            *(int*)num4 = num - (int)num3 + 1;
        }

        // The old position is kept and then clamped between the minimum and the highest start just
        // computed.
        int num5 = *(int*)((nint)b + 136);
        int num6 = num5;
        if (num5 < (int)wparam)
        {
            *(int*)((nint)b + 136) = (int)wparam;
        }
        else
        {
            int num7 = *(int*)num4;
            if (num5 > num7)
            {
                *(int*)((nint)b + 136) = num7;
            }
        }

        if (*(int*)((nint)b + 156) != 0 && *(int*)((nint)b + 120) == 0)
        {
            *(int*)((nint)b + 156) = 0;
            WndEnableWindow((CWnd*)b, 1);
        }

        ScrollBarRecalcLayout(b);
        // Returns the old position only if clamping moved it, and 0 otherwise; an old position
        // that was itself 0 also yields 0.
        return (num6 != *(int*)((nint)b + 136)) ? num6 : 0;
    }

    internal static unsafe int ScrollBarBaseOnSetRangeRedraw(CScrollBarBase* b, uint wparam, int lparam)
    {
        // Same as ScrollBarBaseOnSetRange, but it always repaints.
        int num = ScrollBarBaseOnSetRange(b, wparam, lparam);
        InvalidateRect(*(int*)((nint)b + 32), 0, 1);
        return num;
    }

    /// <summary>
    /// Passes 1 to WndEnableWindow only when both low bits of wparam are clear, and always returns 1.
    /// </summary>
    internal static unsafe int ScrollBarBaseOnEnableArrows(CScrollBarBase* b, uint wparam, int lparam)
    {
        WndEnableWindow((CWnd*)b, ((wparam & 3) == 0) ? 1 : 0);
        return 1;
    }

    internal static unsafe int ScrollBarBaseOnEraseBkgnd(CScrollBarBase* b, CDC* pDC)
    {
        // Returning nonzero reports the background as handled, so Windows performs no erase.
        return 1;
    }

    /// <summary>
    /// wParam values 33 through 40 are the virtual-key codes VK_PRIOR through VK_DOWN. Left and up
    /// map to code 0, and right and down map to code 1. The flag at offset 172 records that a key
    /// scroll was sent, so ScrollBarBaseOnKeyUp can send its code 8 exactly once.
    /// </summary>
    internal static unsafe int ScrollBarBaseOnKeyDown(CScrollBarBase* b, uint wParam, int lParam)
    {
        switch (wParam - 33)
        {
            // Page keys send codes 2 and 3, End sends 7 and Home sends 6, matching the Win32
            // SB_PAGEUP, SB_PAGEDOWN, SB_BOTTOM and SB_TOP values.
            case 0:
                ScrollBarSendScroll(b, 2, 0);
                *(int*)((nint)b + 172) = 1;
                break;
            case 1:
                ScrollBarSendScroll(b, 3, 0);
                *(int*)((nint)b + 172) = 1;
                break;
            case 2:
                ScrollBarSendScroll(b, 7, 0);
                *(int*)((nint)b + 172) = 1;
                break;
            case 3:
                ScrollBarSendScroll(b, 6, 0);
                *(int*)((nint)b + 172) = 1;
                break;
            case 4:
            case 5:
                ScrollBarSendScroll(b, 0, 0);
                *(int*)((nint)b + 172) = 1;
                break;
            case 6:
            case 7:
                ScrollBarSendScroll(b, 1, 0);
                *(int*)((nint)b + 172) = 1;
                break;
        }

        // Any other key sends nothing and leaves the flag alone; the handler returns 0 in every
        // case.
        return 0;
    }

    internal static unsafe int ScrollBarBaseOnKeyUp(CScrollBarBase* b, uint wParam, int lParam)
    {
        // Code 8 is the Win32 SB_ENDSCROLL value. ScrollBarBaseOnLButtonUp also consumes this
        // flag, so end-scroll goes out at most once per run of key scrolls.
        if (*(int*)((nint)b + 172) != 0)
        {
            ScrollBarSendScroll(b, 8, 0);
            *(int*)((nint)b + 172) = 0;
        }

        return 0;
    }

    internal static unsafe void ScrollBarBaseOnLButtonUp(CScrollBarBase* b, uint nFlags, CPoint point)
    {
        // Ends the mouse interaction. Capture is released and both repeat timers, 1001 and 1002,
        // are stopped before any notification goes out. The element at 180 is then cleared, so
        // ScrollBarBaseGetElementRect no longer reports state 3 for it.
        ReleaseCapture();
        KillTimer(*(int*)((nint)b + 32), 1001u);
        KillTimer(*(int*)((nint)b + 32), 1002u);
        *(int*)((nint)b + 180) = 0;
        // When the flag at 164 is set, code 4 (SB_THUMBPOSITION) is sent carrying only the low 16
        // bits of the value at 140, so 70000 arrives as 4464. The flag is then cleared and the
        // layout recalculated.
        if (*(int*)((nint)b + 164) != 0)
        {
            ScrollBarSendScroll(b, 4, (ushort)(*(int*)((nint)b + 140)));
            *(int*)((nint)b + 164) = 0;
            ScrollBarRecalcLayout(b);
        }

        // A pending key scroll is also closed with code 8 here.
        if (*(int*)((nint)b + 172) != 0)
        {
            ScrollBarSendScroll(b, 8, 0);
            *(int*)((nint)b + 172) = 0;
        }

        InvalidateRect(*(int*)((nint)b + 32), 0, 1);
        WndDefault((CWnd*)b);
    }

    internal static unsafe int ScrollBarBaseOnMouseWheel(CScrollBarBase* b, uint wParam, int lParam)
    {
        // The high word of wParam is the signed wheel delta, in steps of 120.
        short num = (short)(wParam >> 16);

        // The wheel is handled only when the flag at 132 is zero, the same flag that makes
        // ScrollBarBaseGetChannelLength measure height instead of width. Otherwise 1 is returned
        // and nothing is sent.
        if (*(int*)((nint)b + 132) == 0)
        {
            // A delta smaller than one step in either direction sends nothing. A positive delta
            // sends code 0; a negative one is negated and sends code 1.
            if (num >= 120 || num <= -120)
            {
                ushort param = 0;
                if (num < 120)
                {
                    param = 1;
                    num = (short)(-num);
                }

                // One send per full step, with the remainder dropped: 240 sends code 0 twice, -360
                // sends code 1 three times, and 200 sends once. Code 8 follows the loop.
                do
                {
                    ScrollBarSendScroll(b, param, 0);
                    num -= 120;
                }
                while (num >= 120);
                ScrollBarSendScroll(b, 8, 0);
            }

            return 0;
        }

        return 1;
    }

    /// <summary>
    /// Clears the element compared at offset 176 in ScrollBarBaseGetElementRect, so no element keeps draw state 4.
    /// </summary>
    internal static unsafe int ScrollBarBaseOnMouseLeave(CScrollBarBase* b, uint wparam, int lparam)
    {
        *(int*)((nint)b + 168) = 0;
        *(int*)((nint)b + 176) = 0;
        InvalidateRect(*(int*)((nint)b + 32), 0, 1);
        return 0;
    }

    internal static unsafe void ScrollBarBaseOnSize(CScrollBarBase* b, uint nType, int cx, int cy)
    {
        WndDefault((CWnd*)b);
        // The layout needs a live window, so recalculation is skipped while the handle at offset
        // 32 is zero.
        if (*(int*)((nint)b + 32) != 0)
        {
            ScrollBarRecalcLayout(b);
        }
    }

    /// <summary>
    /// Timer 1003 runs at 500 ms only between this handler and ScrollBarBaseOnKillFocus, which kills it.
    /// </summary>
    internal static unsafe void ScrollBarBaseOnSetFocus(CScrollBarBase* b, CWnd* pOldWnd)
    {
        // Both focus handlers set 128 to 1, while 124 follows focus: it is 1 here and 0 in
        // ScrollBarBaseOnKillFocus.
        WndOnSetFocus((CWnd*)b, pOldWnd);
        *(int*)((nint)b + 124) = 1;
        *(int*)((nint)b + 128) = 1;
        SetTimer(*(int*)((nint)b + 32), 1003u, 500u, null);
        InvalidateRect(*(int*)((nint)b + 32), 0, 1);
    }

    internal static unsafe void ScrollBarBaseOnKillFocus(CScrollBarBase* b, CWnd* pNewWnd)
    {
        WndDefault((CWnd*)b);
        *(int*)((nint)b + 124) = 0;
        *(int*)((nint)b + 128) = 1;
        KillTimer(*(int*)((nint)b + 32), 1003u);
        InvalidateRect(*(int*)((nint)b + 32), 0, 1);
    }

    internal static unsafe void ScrollBarBaseOnEnable(CScrollBarBase* b, int bEnable)
    {
        // The enable state stored at 120 is what ScrollBarBaseCalcThumb and
        // ScrollBarBaseGetElementRect read, so the layout is recomputed and repainted after it
        // changes.
        WndDefault((CWnd*)b);
        *(int*)((nint)b + 120) = bEnable;
        ScrollBarRecalcLayout(b);
        InvalidateRect(*(int*)((nint)b + 32), 0, 1);
    }

    internal static unsafe tagXSB_EAREA ScrollBarBaseHitTest(CScrollBarBase* b, CPoint point)
    {
        // A point outside the bounding rect at 192 hits nothing. Inside it, the thumb at 208 is
        // tested before the buttons at 224 and 240 and the channel parts at 256 and 272, so the
        // thumb wins where rects overlap. A point inside the bounds but in no part returns eNone.
        if (PtInRect((tagRECT*)((nint)b + 192), point) == 0)
        {
            return tagXSB_EAREA.eNone;
        }

        if (PtInRect((tagRECT*)((nint)b + 208), point) != 0)
        {
            return tagXSB_EAREA.eThumb;
        }

        if (PtInRect((tagRECT*)((nint)b + 224), point) != 0)
        {
            return tagXSB_EAREA.eTLbutton;
        }

        if (PtInRect((tagRECT*)((nint)b + 240), point) != 0)
        {
            return tagXSB_EAREA.eBRbutton;
        }

        if (PtInRect((tagRECT*)((nint)b + 256), point) != 0)
        {
            return tagXSB_EAREA.eTLchannel;
        }

        return PtInRect((tagRECT*)((nint)b + 272), point) switch
        {
            0 => tagXSB_EAREA.eNone,
            _ => tagXSB_EAREA.eBRchannel,
        };
    }

    internal static unsafe CRect* ScrollBarBaseGetElementRect(CScrollBarBase* b, tagXSB_EAREA eElem, tagXSB_EDRAWELEM* eState)
    {
        // Maps each part to the same rect offsets ScrollBarBaseHitTest uses. eNone and any
        // unlisted value leave the pointer null, and null is what gets returned.
        CRect* ptr = null;
        *(int*)eState = 0;
        switch (eElem)
        {
            case tagXSB_EAREA.eTLbutton:
                ptr = (CRect*)((nint)b + 224);
                break;
            case tagXSB_EAREA.eBRbutton:
                ptr = (CRect*)((nint)b + 240);
                break;
            case tagXSB_EAREA.eTLchannel:
                ptr = (CRect*)((nint)b + 256);
                break;
            case tagXSB_EAREA.eBRchannel:
                ptr = (CRect*)((nint)b + 272);
                break;
            case tagXSB_EAREA.eThumb:
                ptr = (CRect*)((nint)b + 208);
                break;
        }

        if (ptr == null || IsRectEmpty((tagRECT*)ptr) != 0)
        {
            *(int*)eState = 0;
        }

        // The draw state is 1 whenever the enable state at 120 is zero. Otherwise it is 3 when the
        // element matches the one at 180, 4 when it matches the one at 176, and 2 in all other
        // cases. The disabled test comes first, so a disabled bar never reports 3 or 4.
        if (*(int*)((nint)b + 120) == 0)
        {
            *(int*)eState = 1;
        }
        else if (*(int*)((nint)b + 180) == (int)eElem)
        {
            *(int*)eState = 3;
        }
        else
        {
            *(int*)eState = (*(int*)((nint)b + 176) == (int)eElem) ? 4 : 2;
        }

        return ptr;
    }

    internal static unsafe int ScrollBarBaseCalcThumb(CScrollBarBase* b, int cxyChannel, int* xyThumb, int* cxyThumb)
    {
        // The span counts both ends of the stored range, as in ScrollBarBaseOnSetRange.
        int num = *(int*)((nint)b + 148);
        int num2 = Math.Abs(*(int*)((nint)b + 152) - num) + 1;
        // Works only when the channel is longer than the minimum thumb size at 300 and the enable
        // state at 120 is nonzero. Otherwise it returns 0 and leaves both outputs untouched.
        if (num2 != 0 && cxyChannel > *(int*)((nint)b + 300) && *(int*)((nint)b + 120) != 0)
        {
            double num3 = cxyChannel;
            // Pixels per value, also cached at 288. Example: a 200-pixel channel over the range
            // 0..99 gives 2.0.
            double num4 = num3 / num2;
            *(double*)((nint)b + 288) = num4;
            // The thumb offset is (position - minimum) times pixels per value, rounded up only
            // when the fraction exceeds 0.5; position 45 gives 90.
            double num5 = (*(int*)((nint)b + 136) - num) * num4;
            int num6 = (int)num5;
            *xyThumb = num6;
            if (fabs_dbl(num5 - num6) > 0.5)
            {
                *xyThumb = num6 + 1;
            }

            // The thumb length is page size times pixels per value, rounded the same way; a page
            // of 10 gives 20.
            double num7 = (double)(uint)(*(int*)((nint)b + 144)) * *(double*)((nint)b + 288);
            int num8 = (int)num7;
            *cxyThumb = num8;
            if (fabs_dbl(num7 - num8) > 0.5)
            {
                *cxyThumb = num8 + 1;
            }

            int num9 = *cxyThumb;
            int num10 = *(int*)((nint)b + 300);
            // A thumb shorter than the minimum at 300 is stretched to it, and the offset is pulled
            // back by excess / channel * offset. Example: minimum 30, length 20, offset 90 in 200
            // pixels gives an excess of 10 and a shift of 10/200*90 = 4.5. That is truncated to 4
            // because 0.5 is not above 0.5, so the offset becomes 86.
            if (num9 < num10)
            {
                int num11 = num10 - num9;
                *cxyThumb = num10;
                int num12 = *xyThumb;
                double num13 = num11 / num3 * num12;
                int num14 = (int)num13;
                if (fabs_dbl(num13 - num14) > 0.5)
                {
                    num14++;
                }

                *xyThumb = num12 - num14;
            }

            // Final clamps keep the thumb inside the channel. The offset is limited to at most
            // channel minus length, then to at least 0, and then the length is trimmed so offset
            // plus length stays within the channel.
            int num15 = cxyChannel - *cxyThumb;
            if (*xyThumb > num15)
            {
                *xyThumb = num15;
            }

            if (*xyThumb < 0)
            {
                *xyThumb = 0;
            }

            int num16 = *xyThumb;
            if (*cxyThumb + num16 > cxyChannel)
            {
                *cxyThumb = cxyChannel - num16;
            }

            return 1;
        }

        return 0;
    }

    internal static unsafe uint ScrollBarBaseGetChannelLength(CScrollBarBase* b)
    {
        // A nonzero value at 296 overrides the measured length. Otherwise the bounding rect at 192
        // is measured: bottom minus top when the flag at 132 is set, and right minus left when it
        // is clear.
        uint num = (uint)(*(int*)((nint)b + 296));
        if (num != 0)
        {
            return num;
        }

        if (*(int*)((nint)b + 132) != 0)
        {
            return (uint)(*(int*)((nint)b + 192 + 12) - *(int*)((nint)b + 192 + 4));
        }

        return (uint)(*(int*)((nint)b + 192 + 8) - *(int*)((nint)b + 192));
    }

    internal static unsafe CRuntimeClass* OwnerDrawScrollbarGetBaseClass()
    {
        return ScrollBarBaseGetThisClass();
    }

    internal static unsafe AFX_MSGMAP* OwnerDrawScrollbarGetMessageMap(OwnerDrawScrollbar* b)
    {
        return OwnerDrawScrollbarGetThisMessageMap();
    }

    internal static unsafe long CrtTime(long* _Time)
    {
        // _time64 returns the current time in seconds since the epoch and, when _Time is not null,
        // also stores it there.
        return _time64(_Time);
    }

    internal static unsafe void RegisterHsmTrayFrameCleanup()
    {
        _atexit_m(&DestroyHsmTrayFrameStatics);
    }

    internal static unsafe int HsmMainDlgIsConfigureOnly(HSMMainDlg* b)
    {
        return *(int*)((nint)b + 232);
    }

    internal static unsafe int HsmTrayFrameGetState(CVirtualWlHSMTrayFrame* b)
    {
        return *(int*)((nint)b + 2764);
    }

    internal static unsafe CRuntimeClass* HsmTrayFrameGetBaseClass()
    {
        return VirtualTrayFrameGetThisClass();
    }

    internal static unsafe AFX_MSGMAP* HsmTrayFrameGetMessageMap(CVirtualWlHSMTrayFrame* b)
    {
        return HsmTrayFrameGetThisMessageMap();
    }

    internal static unsafe void HsmTrayFrameLoadTrayMenu(CVirtualWlHSMTrayFrame* b)
    {
        // Loads menu resource 200, looked up with resource type 4 (RT_MENU), and attaches the
        // resulting handle to the CMenu embedded at offset 120.
        MenuAttach((CMenu*)((nint)b + 120), LoadMenuW(AfxFindResourceHandle(200, 4), 200));
    }

    internal static unsafe void HsmTrayFrameOnInitMenuPopup(CVirtualWlHSMTrayFrame* b, CMenu* pPopupMenu, uint nIndex, int bSysMenu)
    {
        VirtualTrayFrameOnInitMenuPopup((CVirtualWlBaseTrayFrame*)b, pPopupMenu, nIndex, bSysMenu);
        AfxGetThreadState();
    }

    internal static unsafe int HsmTrayFrameOnCommand(CVirtualWlHSMTrayFrame* b, uint wparam, int lparam)
    {
        // Every command reaching this handler opens the main dialog and returns 1, whatever wparam
        // and lparam hold.
        HsmTrayFrameOpenMainDlg(b);
        return 1;
    }

    internal static unsafe int HsmTrayFrameOnUpdateCommand(CVirtualWlHSMTrayFrame* b)
    {
        return VirtualTrayFrameOnQueryEndSession((CVirtualWlBaseTrayFrame*)b);
    }

    internal static unsafe void HsmTrayFrameOpenMainDialog(CVirtualWlHSMTrayFrame* b)
    {
        HsmTrayFrameOpenMainDlg(b);
    }

    internal static unsafe void HsmTrayFrameOnHelp(CVirtualWlHSMTrayFrame* b)
    {
        HsmTrayFrameShowHelp(b, 1003u);
    }

    internal static unsafe int HsmTrayFrameOnClose(CVirtualWlHSMTrayFrame* b)
    {
        return VirtualTrayFrameStartWiFiDirect((CVirtualWlBaseTrayFrame*)b, 1);
    }

    /// <summary>
    /// The value at offset 2696 is updated only when VirtualTrayFramePreparePopupMenu returns nonzero. The result is passed to
    /// HsmTrayFrameUpdateSessionItems either way.
    /// </summary>
    internal static unsafe int HsmTrayFramePreparePopupMenu(CVirtualWlHSMTrayFrame* b, CMenu* pPopupMenu)
    {
        int num = VirtualTrayFramePreparePopupMenu((CVirtualWlBaseTrayFrame*)b, pPopupMenu);
        if (num != 0)
        {
            *(int*)((nint)b + 2696) = (*(int*)((nint)b + 2340) == 0) ? 4421 : 4507;
        }

        HsmTrayFrameUpdateSessionItems(b, pPopupMenu, num);
        return num;
    }

    internal static unsafe void HsmTrayFrameOnClickTaskBarIcon(CVirtualWlHSMTrayFrame* b)
    {
        HsmTrayFrameOnIconClick(b);
    }

    internal static unsafe void HsmTrayFrameUpdateUiStatus(CVirtualWlHSMTrayFrame* b, tagIHSM_STATUS sStatus)
    {
        // The critical section embedded at offset 2712 guards the status at 2700, and the write
        // happens inside it.
        CVirtualWlHSMTrayFrame* ptr = (CVirtualWlHSMTrayFrame*)((nint)b + 2712);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)ptr);
        *(int*)((nint)b + 2700) = (int)sStatus;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)ptr);
    }

    internal static unsafe int HsmTrayFrameConnect(CVirtualWlHSMTrayFrame* b, int bListenOnly, int bSilent)
    {
        return VirtualTrayFrameConnect((CVirtualWlBaseTrayFrame*)b, bListenOnly, bSilent);
    }

    internal static unsafe int HsmTrayFrameGetConnectionState(CVirtualWlHSMTrayFrame* b)
    {
        return VirtualTrayFrameGetConnectionState((CVirtualWlBaseTrayFrame*)b);
    }

    internal static unsafe void HsmTrayFrameOnConnectingInfo(CVirtualWlHSMTrayFrame* b, PeernetPrivateAdapter* pPeernetPrivateAdapter, _PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE* pConnInfoChangeData)
    {
        // The frame itself is not passed on. Only the adapter and the change data go to
        // HsmTrayFrameOnConnectionRequest, with 0 as the last argument.
        HsmTrayFrameOnConnectionRequest(pPeernetPrivateAdapter, pConnInfoChangeData, 0);
    }

    internal static unsafe void RegisterIsmAdvancedPageCleanup()
    {
        _atexit_m(&DestroyIsmAdvancedPageStatics);
    }

    internal static unsafe void IsmMainDlgSetConfigureOnly(ISMMainDlg* b, int bConFigureOnly)
    {
        *(int*)((nint)b + 216) = bConFigureOnly;
    }

    internal static unsafe CRuntimeClass* IsmAdvancedPageGetBaseClass()
    {
        return GetDialogClass();
    }

    internal static unsafe void IsmAdvancedPageDoDataExchange(ISMAdvancedPageDlg* b, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* IsmAdvancedPageGetMessageMap(ISMAdvancedPageDlg* b)
    {
        return IsmAdvancedPageGetThisMessageMap();
    }

    internal static unsafe void IsmAdvancedPageOnMode0(ISMAdvancedPageDlg* b)
    {
        // Each mode handler sets its mode first and only then calls IsmAdvancedPageEnableApply.
        IsmAdvancedPageSetMode0(b);
        IsmAdvancedPageEnableApply(b);
    }

    internal static unsafe void IsmAdvancedPageOnMode1(ISMAdvancedPageDlg* b)
    {
        IsmAdvancedPageSetMode1(b);
        IsmAdvancedPageEnableApply(b);
    }

    internal static unsafe void IsmAdvancedPageOnTimer(ISMAdvancedPageDlg* b, uint nIDEvent)
    {
        // Only timer 1001 refreshes the shown mode, and every id then reaches WndDefault.
        if (nIDEvent == 1001u)
        {
            IsmAdvancedPageShowMode(b);
        }

        WndDefault((CWnd*)b);
    }

    internal static unsafe void RegisterIsmConfigurePageCleanup()
    {
        _atexit_m(&DestroyIsmConfigurePageStatics);
    }

    internal static unsafe void IsmMainDlgSetApplyPending(ISMMainDlg* b)
    {
        *(int*)((nint)b + 220) = 1;
    }

    internal static unsafe CRuntimeClass* IsmConfigurePageGetBaseClass()
    {
        return GetDialogClass();
    }

    internal static unsafe void IsmConfigurePageDoDataExchange(ISMConfigurePageDlg* b, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* IsmConfigurePageGetMessageMap(ISMConfigurePageDlg* b)
    {
        return IsmConfigurePageGetThisMessageMap();
    }

    internal static unsafe HBRUSH__* IsmConfigurePageOnCtlColor(ISMConfigurePageDlg* b, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        // The base brush is computed first. Control 1354 gets a transparent background (mode 1,
        // TRANSPARENT) and the brush handle stored at 164. Edit controls (nCtlColor 1,
        // CTLCOLOR_EDIT) keep the base brush, and everything else also gets the brush at 164.
        HBRUSH__* num = WndOnCtlColor((CWnd*)b, pDC, pWnd, nCtlColor);
        if (WndGetDlgCtrlId(pWnd) == 1354)
        {
            DcSetBkMode(pDC, 1);
            return (HBRUSH__*)(*(int*)((nint)b + 164));
        }

        if (nCtlColor == 1)
        {
            return num;
        }

        return (HBRUSH__*)(*(int*)((nint)b + 164));
    }

    internal static unsafe void IsmConfigurePageOnOK(ISMConfigurePageDlg* b)
    {
        // OK and Cancel behave identically here: each calls IsmConfigurePageSaveToggle and nothing
        // else.
        IsmConfigurePageSaveToggle(b);
    }

    internal static unsafe void IsmConfigurePageOnCancel(ISMConfigurePageDlg* b)
    {
        IsmConfigurePageSaveToggle(b);
    }

    internal static unsafe void IsmConfigurePageOnTimer(ISMConfigurePageDlg* b, uint nIDEvent)
    {
        // Timer 1001 reloads the toggle state; other ids get only the default handling.
        if (nIDEvent == 1001u)
        {
            IsmConfigurePageLoadToggle(b);
        }

        WndDefault((CWnd*)b);
    }

    internal static unsafe void IsmConfigurePageOnToggle(ISMConfigurePageDlg* b)
    {
        // Flips bit 0 of the byte at 168, stores it back, and passes on whether the result is
        // nonzero: 0 becomes 1 and true, and 1 becomes 0 and false.
        byte b2 = *(byte*)((nint)b + 168);
        b2 = (byte)(b2 ^ 1u);
        *(byte*)((nint)b + 168) = b2;
        IsmConfigurePageSetToggle(b, b2 != 0);
    }

    internal static unsafe void RegisterIsmHelpPageCleanup()
    {
        _atexit_m(&DestroyIsmHelpPageStatics);
    }

    internal static unsafe CRuntimeClass* IsmHelpPageGetBaseClass()
    {
        return GetDialogClass();
    }

    internal static unsafe void IsmHelpPageDoDataExchange(ISMHelpPageDlg* b, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* IsmHelpPageGetMessageMap(ISMHelpPageDlg* b)
    {
        return IsmHelpPageGetThisMessageMap();
    }

    internal static unsafe HBRUSH__* IsmHelpPageOnCtlColor(ISMHelpPageDlg* b, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return WndOnCtlColor((CWnd*)b, pDC, pWnd, nCtlColor);
    }

    internal static unsafe void IsmHelpPageShowDetails(ISMHelpPageDlg* b, [MarshalAs(UnmanagedType.U1)] bool bShow)
    {
        // Fetches controls 1309, 1307 and 1308 and shows all three together (5, SW_SHOW) or hides
        // them together (0, SW_HIDE). The requested state is stored at 516 before either branch
        // runs.
        CStatic* ptr = (CStatic*)WndGetDlgItem((CWnd*)b, 1309);
        CStatic* ptr2 = (CStatic*)WndGetDlgItem((CWnd*)b, 1307);
        CStatic* ptr3 = (CStatic*)WndGetDlgItem((CWnd*)b, 1308);
        *(bool*)((nint)b + 516) = bShow;
        if (bShow)
        {
            WndShowWindow((CWnd*)ptr, 5);
            WndShowWindow((CWnd*)ptr2, 5);
            WndShowWindow((CWnd*)ptr3, 5);
        }
        else
        {
            WndShowWindow((CWnd*)ptr, 0);
            WndShowWindow((CWnd*)ptr2, 0);
            WndShowWindow((CWnd*)ptr3, 0);
        }
    }

    internal static unsafe void IsmHelpPageOnShowDetails(ISMHelpPageDlg* b)
    {
        // Message 243 is BM_SETCHECK. The button whose handle is at 196 is unchecked and the one
        // at 372 is checked before the details are shown.
        SendMessageW(*(int*)((nint)b + 196), 243u, 0u, 0);
        SendMessageW(*(int*)((nint)b + 372), 243u, 1u, 0);
        IsmHelpPageShowDetails(b, bShow: true);
    }

    internal static unsafe void IsmHelpPageShowHelp(ISMHelpPageDlg* b)
    {
        // The help page reads its ISMMainDlg pointer from offset 152 and always asks for chapter
        // 1001.
        IsmMainDlgShowHelp((ISMMainDlg*)(*(int*)((nint)b + 152)), 1001u);
    }

    internal static unsafe void RegisterIsmMainDlgCleanup()
    {
        _atexit_m(&DestroyIsmMainDlgStatics);
    }

    internal static unsafe void IsmMainDlgDoDataExchange(ISMMainDlg* b, CDataExchange* pDX)
    {
        // Binds dialog control 1304 to the window object embedded at offset 1820. That object's
        // handle, at 1820 + 32 = 1852, is what the tab methods below send messages to.
        DDX_Control(pDX, 1304, (CWnd*)((nint)b + 1820));
    }

    internal static unsafe AFX_MSGMAP* IsmMainDlgGetMessageMap(ISMMainDlg* b)
    {
        return IsmMainDlgGetThisMessageMap();
    }

    /// <summary>
    /// The index is stored at 212 before any check, so an index that the checks below reject still
    /// becomes the current index that IsmMainDlgOnHelp and IsmMainDlgOnTimer read.
    /// </summary>
    internal static unsafe void IsmMainDlgOpenTabPage(ISMMainDlg* b, int nOpenTabPage)
    {
        *(int*)((nint)b + 212) = nOpenTabPage;
        CWnd* ptr = (CWnd*)((nint)b + 1820);
        if (ptr != null)
        {
            HWND__* window_handle = (HWND__*)(*(int*)((nint)ptr + 32));
            // Acts only when the tab control's handle is nonzero and the index is 0, 1 or 2. The
            // unsigned compare also rejects negatives, since -1 becomes 4294967295.
            if ((nint)window_handle != 0 && (uint)nOpenTabPage <= 2u)
            {
                // 4876 is TCM_SETCURSEL. After the page is shown, exactly one of the buttons at
                // 1312, 1488 and 1664 is checked through BM_SETCHECK: index 0 checks 1312, 1
                // checks 1488 and 2 checks 1664, and the other two are unchecked.
                SendMessageW(*(int*)((nint)b + 1852), 4876u, (uint)nOpenTabPage, 0);
                IsmMainDlgShowCurrentPage(b);
                int num = *(int*)((nint)b + 212);
                if (2 == num)
                {
                    SendMessageW(*(int*)((nint)b + 1312), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)b + 1488), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)b + 1664), 243u, 1u, 0);
                }
                else if (1 == num)
                {
                    SendMessageW(*(int*)((nint)b + 1312), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)b + 1664), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)b + 1488), 243u, 1u, 0);
                }
                else
                {
                    SendMessageW(*(int*)((nint)b + 1488), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)b + 1664), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)b + 1312), 243u, 1u, 0);
                }
            }
        }
    }

    internal static unsafe void IsmMainDlgInitTitle(ISMMainDlg* b)
    {
        IsmMainDlgInitButtons(b);
        CStatic* ptr = (CStatic*)WndGetDlgItem((CWnd*)b, 1302);
        // Style index -16 is GWL_STYLE; 0xD is ORed into the style of static control 1302 before
        // the pages are created.
        int newLong = GetWindowLongW(*(int*)((nint)ptr + 32), -16) | 0xD;
        SetWindowLongW(*(int*)((nint)ptr + 32), -16, newLong);
        IsmMainDlgCreatePages(b);
    }

    internal static unsafe HICON__* IsmMainDlgOnQueryDragIcon(ISMMainDlg* b)
    {
        // Returns the icon handle stored at 1816, which Windows shows while the minimized window
        // is dragged.
        return (HICON__*)(*(int*)((nint)b + 1816));
    }

    /// <summary>
    /// Only sets the notification result to 0; no tab or page state changes here.
    /// </summary>
    internal static unsafe void IsmMainDlgOnTabSelChange(ISMMainDlg* b, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
    }

    internal static unsafe void IsmMainDlgOnLButtonDown(ISMMainDlg* b, uint nFlags, CPoint point)
    {
        // Releasing capture and sending WM_NCLBUTTONDOWN (161) with HTCAPTION (2) makes a press
        // anywhere in the client area move the dialog as a drag on its title bar would.
        ReleaseCapture();
        SendMessageW(*(int*)((nint)b + 32), 161u, 2u, 0);
        WndDefault((CWnd*)b);
    }

    internal static unsafe HBRUSH__* IsmMainDlgOnCtlColor(ISMMainDlg* b, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return WndOnCtlColor((CWnd*)b, pDC, pWnd, nCtlColor);
    }

    internal static unsafe void IsmMainDlgShowFirstTab(ISMMainDlg* b)
    {
        HWND__* window_handle = (HWND__*)(*(int*)((nint)b + 1852));
        // 4875 is TCM_GETCURSEL. If tab 0 is already selected, only its button is rechecked.
        // Otherwise the tab is selected, 212 is set to 0, the page is shown and only 1312 is left
        // checked. The second and third tab methods follow the same pattern with indices 1 and 2.
        if (0 == SendMessageW(window_handle, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((nint)b + 1312), 243u, 1u, 0);
            return;
        }

        SendMessageW(*(int*)((nint)b + 1852), 4876u, 0u, 0);
        *(int*)((nint)b + 212) = 0;
        IsmMainDlgShowCurrentPage(b);
        SendMessageW(*(int*)((nint)b + 1312), 243u, 1u, 0);
        SendMessageW(*(int*)((nint)b + 1488), 243u, 0u, 0);
        SendMessageW(*(int*)((nint)b + 1664), 243u, 0u, 0);
    }

    internal static unsafe void IsmMainDlgShowSecondTab(ISMMainDlg* b)
    {
        HWND__* window_handle = (HWND__*)(*(int*)((nint)b + 1852));
        if (1 == SendMessageW(window_handle, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((nint)b + 1488), 243u, 1u, 0);
            return;
        }

        SendMessageW(*(int*)((nint)b + 1852), 4876u, 1u, 0);
        *(int*)((nint)b + 212) = 1;
        IsmMainDlgShowCurrentPage(b);
        SendMessageW(*(int*)((nint)b + 1312), 243u, 0u, 0);
        SendMessageW(*(int*)((nint)b + 1488), 243u, 1u, 0);
        SendMessageW(*(int*)((nint)b + 1664), 243u, 0u, 0);
    }

    internal static unsafe void IsmMainDlgShowThirdTab(ISMMainDlg* b)
    {
        HWND__* window_handle = (HWND__*)(*(int*)((nint)b + 1852));
        if (2 == SendMessageW(window_handle, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((nint)b + 1664), 243u, 1u, 0);
            return;
        }

        SendMessageW(*(int*)((nint)b + 1852), 4876u, 2u, 0);
        *(int*)((nint)b + 212) = 2;
        IsmMainDlgShowCurrentPage(b);
        SendMessageW(*(int*)((nint)b + 1312), 243u, 0u, 0);
        SendMessageW(*(int*)((nint)b + 1488), 243u, 0u, 0);
        SendMessageW(*(int*)((nint)b + 1664), 243u, 1u, 0);
    }

    internal static unsafe void IsmMainDlgOnMinimize(ISMMainDlg* b)
    {
        // 6 is SW_MINIMIZE.
        WndShowWindow((CWnd*)b, 6);
    }

    internal static unsafe void IsmMainDlgOnCancel(ISMMainDlg* b)
    {
        DialogOnCancel((CDialog*)b);
    }

    internal static unsafe void IsmMainDlgOnHelp(ISMMainDlg* b)
    {
        // The chapter depends on the current tab: 2 gives 1001, 1 gives 1002 and 0 gives 1003. Any
        // other stored value, such as one IsmMainDlgOpenTabPage rejected, falls back to 1000.
        uint chapter = 1000u;
        int num = *(int*)((nint)b + 212);
        if (2 == num)
        {
            chapter = 1001u;
        }
        else if (1 == num)
        {
            chapter = 1002u;
        }
        else if (0 == num)
        {
            chapter = 1003u;
        }

        IsmMainDlgShowHelp(b, chapter);
    }

    internal static unsafe void IsmMainDlgShowHelp(ISMMainDlg* b, uint chapter)
    {
        // The value at offset 152 is passed to ShowHtmlHelpChapter together with the chapter.
        ShowHtmlHelpChapter(*(int*)((nint)b + 152), chapter);
    }

    internal static unsafe void IsmMainDlgOnTimer(ISMMainDlg* b, uint nIDEvent)
    {
        // Timer 1001 re-applies the check to the button matching the current tab at 212 without
        // unchecking the others; an index outside 0..2 checks none.
        if (nIDEvent == 1001u)
        {
            int num = *(int*)((nint)b + 212);
            if (2 == num)
            {
                SendMessageW(*(int*)((nint)b + 1664), 243u, 1u, 0);
            }
            else if (1 == num)
            {
                SendMessageW(*(int*)((nint)b + 1488), 243u, 1u, 0);
            }
            else if (0 == num)
            {
                SendMessageW(*(int*)((nint)b + 1312), 243u, 1u, 0);
            }
        }

        WndDefault((CWnd*)b);
    }

    /// <summary>
    /// The flag at offset 220 is set by IsmMainDlgSetApplyPending and consumed here, so WndEnableWindow runs once per set.
    /// </summary>
    internal static unsafe void IsmMainDlgEnablePending(ISMMainDlg* b)
    {
        if (1 == *(int*)((nint)b + 220))
        {
            WndEnableWindow(WndGetDlgItem((CWnd*)b, 1311), 1);
            *(int*)((nint)b + 220) = 0;
        }
    }

    internal static unsafe void IsmMainDlgOpenThirdTabPage(ISMMainDlg* b)
    {
        // Opens index 2, the page tied to the button at 1664.
        IsmMainDlgOpenTabPage(b, 2);
    }
}
