/*
 * Wraps MFC-style C++ objects held as raw pointers. Most wrappers read a window, menu or GDI
 * handle from a fixed dword of the object and pass it to a Win32 call. The quick-list code has one
 * shared per-cell record that QuickListGetItemData resets with defaults, fills with the cell's
 * row, column and selection state, and hands to the parent window by SendMessageW so it can set
 * text colors, background colors and progress values. The color, progress-rect and custom-draw
 * methods read that record during painting, and the key handler moves a navigation column and
 * repaints the affected cells. The remaining code keeps a per-window chain of subclass objects in
 * a pointer map, appends to a BSTR with overflow checks, and provides small accessors, message-map
 * getters and atexit registrations.
 */
using System;
internal partial class Module1 {
    /// <summary>
    /// Every list and header wrapper below treats dword 8 of the object as its window handle and
    /// returns the SendMessageW result unchanged.
    /// </summary>
    internal static unsafe CImageList* ListGetImageList(CListCtrl* b, int nImageList) {
        return ImageListFromHandle(SendMessageW((HWND__*)*((int*)b + 8), 4098u, (uint)nImageList, 0));
    }

    internal static unsafe int ListGetItemCount(CListCtrl* b) {
        return SendMessageW((HWND__*)*((int*)b + 8), 4100u, 0u, 0);
    }

    /// <summary>
    /// nFlags is cut to its low 16 bits before it is sent, so higher flag bits never reach the
    /// control.
    /// </summary>
    internal static unsafe int ListGetNextItem(CListCtrl* b, int nItem, int nFlags) {
        return SendMessageW((HWND__*)*((int*)b + 8), 4108u, (uint)nItem, (ushort)nFlags);
    }

    internal static unsafe int ListGetColumnWidth(CListCtrl* b, int nCol) {
        return SendMessageW((HWND__*)*((int*)b + 8), 4125u, (uint)nCol, 0);
    }

    internal static unsafe uint ListGetTextColor(CListCtrl* b) {
        return (uint)SendMessageW((HWND__*)*((int*)b + 8), 4131u, 0u, 0);
    }

    internal static unsafe int ListGetTopIndex(CListCtrl* b) {
        return SendMessageW((HWND__*)*((int*)b + 8), 4135u, 0u, 0);
    }

    internal static unsafe int ListGetCountPerPage(CListCtrl* b) {
        return SendMessageW((HWND__*)*((int*)b + 8), 4136u, 0u, 0);
    }

    internal static unsafe uint ListGetItemState(CListCtrl* b, int nItem, uint nMask) {
        return (uint)SendMessageW((HWND__*)*((int*)b + 8), 4140u, (uint)nItem, (int)nMask);
    }

    internal static unsafe int HeaderGetItemCount(CHeaderCtrl* b) {
        return SendMessageW((HWND__*)*((int*)b + 8), 4608u, 0u, 0);
    }

    internal static unsafe int HeaderGetItem(CHeaderCtrl* b, int nPos, _HD_ITEMW* pHeaderItem) {
        return SendMessageW((HWND__*)*((int*)b + 8), 4619u, (uint)nPos, (int)pHeaderItem);
    }

    internal static unsafe int ListGetSelectionMark(CListCtrl* b) {
        return SendMessageW((HWND__*)*((int*)b + 8), 4162u, 0u, 0);
    }

    internal static unsafe uint ListGetExtendedStyle(CListCtrl* b) {
        return (uint)SendMessageW((HWND__*)*((int*)b + 8), 4151u, 0u, 0);
    }

    internal static unsafe int HeaderGetItemRect(CHeaderCtrl* b, int nIndex, tagRECT* lpRect) {
        return SendMessageW((HWND__*)*((int*)b + 8), 4615u, (uint)nIndex, (int)lpRect);
    }

    internal static unsafe AFX_MSGMAP* FFListGetMessageMap(FFListCtrl* b) {
        return FFListGetThisMessageMap();
    }

    /// <summary>
    /// Returns nonzero without drawing, so no background erase happens here and the cells are left
    /// to paint the whole area.
    /// </summary>
    internal static unsafe int FFListOnEraseBkgnd(FFListCtrl* b, CDC* pDC) {
        return 1;
    }

    /// <summary>
    /// The row index is dword 34 and the column is dword 35 of the record; the selected and marked
    /// flags are single bytes at offsets 144 and 145.
    /// </summary>
    internal static unsafe int ItemDataGetItem(CQuickList.CListItemData* b) {
        return *((int*)b + 34);
    }

    internal static unsafe int ItemDataGetSubItem(CQuickList.CListItemData* b) {
        return *((int*)b + 35);
    }

    internal static unsafe bool ItemDataIsSelected(CQuickList.CListItemData* b) {
        return *((byte*)b + 144) != 0;
    }

    internal static unsafe bool ItemDataHasSelectionMark(CQuickList.CListItemData* b) {
        return *((byte*)b + 145) != 0;
    }

    internal static unsafe void ItemDataReset(CQuickList.CListItemData* b) {
        // Restores the shared record to defaults before each fill. Every color slot from dword 23
        // to dword 33 gets 0xFF000000, which the color getters read as "not set" and replace with
        // a system color. Dword 21, the progress total, becomes -1, so QuickListGetProgressRect
        // reports no progress bar until the parent sets a positive total. Dword 25 becomes 10,
        // which switches on the interior inset. Dword 4 gets 0x8024, the same base that
        // QuickListGetItemData later combines with the column alignment.
        CSimpleStringEmpty((ATL.CSimpleStringT*)b);
        *((int*)b + 35) = 0;
        *((int*)b + 34) = 0;
        *((bool*)b + 144) = false;
        *((bool*)b + 145) = false;
        *((bool*)b + 8) = false;
        *((int*)b + 4) = 32804;
        *((bool*)b + 12) = false;
        *((bool*)b + 13) = false;
        *((int*)b + 5) = -1;
        *((int*)b + 6) = -1;
        *((int*)b + 7) = -1;
        *((int*)b + 8) = -1;
        *((int*)b + 9) = -1;
        *((int*)b + 10) = -1;
        *((int*)b + 11) = -1;
        *((int*)b + 12) = -1;
        *((int*)b + 13) = -1;
        *((int*)b + 14) = -1;
        *((int*)b + 15) = -1;
        *((int*)b + 16) = 0;
        *((bool*)b + 68) = true;
        *((bool*)b + 69) = false;
        *((int*)b + 18) = 4;
        *((bool*)b + 80) = false;
        *((int*)b + 19) = 0;
        *((bool*)b + 82) = true;
        *((bool*)b + 81) = false;
        *((int*)b + 26) = -16777216;
        *((int*)b + 28) = -16777216;
        *((int*)b + 31) = -16777216;
        *((int*)b + 29) = -16777216;
        *((int*)b + 30) = -16777216;
        *((int*)b + 27) = -16777216;
        *((int*)b + 33) = -16777216;
        *((int*)b + 32) = -16777216;
        *((int*)b + 21) = -1;
        *((int*)b + 22) = 0;
        *((int*)b + 23) = -16777216;
        *((int*)b + 24) = -16777216;
        *((int*)b + 25) = 10;
    }

    internal static unsafe AFX_MSGMAP* QuickListGetMessageMap(CQuickList* b) {
        return QuickListGetThisMessageMap();
    }

    /// <summary>
    /// Editing is not built in here: the enable and stop setters do nothing, QuickListIsEditing
    /// always answers false, the edit style is 0 and there is no edit control.
    /// </summary>
    internal static unsafe void QuickListEnableEditOnEnter(CQuickList* b, bool edit) {
    }

    internal static unsafe void QuickListEnableEditOnF2(CQuickList* b, bool edit) {
    }

    internal static unsafe void QuickListEnableEditOnDoubleClick(CQuickList* b, bool edit) {
    }

    internal static unsafe void QuickListSetAutoEndEdit(CQuickList* b, bool autoend) {
    }

    internal static unsafe bool QuickListIsEditing(CQuickList* b) {
        return false;
    }

    internal static unsafe uint QuickListGetEditStyle(CQuickList* b) {
        return 0u;
    }

    internal static unsafe CEdit* QuickListGetEditControl(CQuickList* b) {
        return null;
    }

    internal static unsafe void QuickListOnCustomDraw(CQuickList* b, tagNMHDR* pNMHDR, int* pResult) {
        uint code;
        CDC* pDC;

        // The stage code is dword 3 of the notification; dword 4 holds the device-context handle,
        // and dwords 9 and 14 hold the row and column passed to QuickListDrawCell.
        code = (uint)*((int*)pNMHDR + 3);
        // The first two stage codes both answer 32, so the control keeps sending notifications
        // down to the per-cell stage.
        if (1u == code) {
            *pResult = 32;
        } else if (0x10001u == code) {
            *pResult = 32;
        } else if (0x30001u == code) {
            // The cell is painted entirely by QuickListDrawCell, and the result 4 is returned only
            // after that drawing. Stages not listed here leave *pResult unchanged.
            pDC = DcFromHandle(*((int*)pNMHDR + 4));
            QuickListDrawCell(b, *((int*)pNMHDR + 9), *((int*)pNMHDR + 14), pDC);
            *pResult = 4;
        }
    }

    /// <summary>
    /// Picks the first value that is set, in order. A navigation-column cell that is selected while
    /// the list has focus uses dword 32. Any other selected cell uses dword 29, or system color 14
    /// when the list is focused and 8 when it is not. An unselected cell in the row that equals the
    /// result of message 4157 uses dword 28 or system color 26. Every other cell uses dword 26 or
    /// system color 8.
    /// </summary>
    internal static unsafe uint QuickListGetTextColor(CQuickList* b, CQuickList.CListItemData* id, bool forceNoSelection, bool forceSelection) {
        uint result;
        uint hi;
        uint si;
        uint ti;
        bool draw;

        draw = false;
        // A cell counts as the navigation cell only while navigation is on (byte 120 of the list)
        // and its column equals the list's dword 31.
        if (ItemDataGetSubItem(id) == *((int*)b + 31) && *((byte*)b + 120) != 0) {
            draw = true;
        }

        // forceSelection wins over forceNoSelection: when both are true, the cell is still colored
        // as selected.
        if ((!forceNoSelection && ItemDataIsSelected(id)) || forceSelection) {
            if (draw && (nint)CWnd_FromHandle(GetFocus()) == (nint)b) {
                ti = (uint)*((int*)id + 32);
                if (ti != 0xFF000000u)
                    return ti;
                return GetSysColor(14);
            } else {
                hi = (uint)*((int*)id + 29);
                if (hi != 0xFF000000u)
                    return hi;
                if ((nint)CWnd_FromHandle(GetFocus()) == (nint)b) {
                    return GetSysColor(14);
                } else {
                    return GetSysColor(8);
                }
            }
        } else {
            // This is the same comparison that QuickListGetItemData stores in byte 145 of the
            // record, here made again against the live control.
            if (SendMessageW((HWND__*)*((int*)b + 8), 4157u, 0u, 0) == ItemDataGetItem(id)) {
                si = (uint)*((int*)id + 28);
                if (si != 0xFF000000u)
                    return si;
                return GetSysColor(26);
            } else {
                result = (uint)*((int*)id + 26);
                if (result != 0xFF000000u)
                    return result;
                return GetSysColor(8);
            }
        }
    }

    /// <summary>
    /// Mirrors QuickListGetTextColor but has no forceSelection. A selected navigation cell in a
    /// focused list uses dword 33 or system color 26. Other selected cells use dword 30 when
    /// focused or dword 31 when not. After that, a row flagged by byte 145 falls back to color 26
    /// while navigation is off, a focused list to 13 and an unfocused list to 15. Unselected cells
    /// use dword 27 or system color 5.
    /// </summary>
    internal static unsafe uint QuickListGetBackColor(CQuickList* b, CQuickList.CListItemData* id, bool forceNoSelection) {
        uint result;
        uint hi;
        uint ti;
        uint ui;
        bool draw;
        bool drawFocused;

        draw = false;
        if (ItemDataGetSubItem(id) == *((int*)b + 31) && *((byte*)b + 120) != 0) {
            draw = true;
        }

        drawFocused = (nint)CWnd_FromHandle(GetFocus()) == (nint)b;

        if (!forceNoSelection && ItemDataIsSelected(id)) {
            if (draw && (nint)CWnd_FromHandle(GetFocus()) == (nint)b) {
                ti = (uint)*((int*)id + 33);
                if (ti != 0xFF000000u)
                    return ti;
                return GetSysColor(26);
            } else {
                if (drawFocused) {
                    hi = (uint)*((int*)id + 30);
                    if (hi != 0xFF000000u) {
                        return hi;
                    }
                } else {
                    ui = (uint)*((int*)id + 31);
                    if (ui != 0xFF000000u)
                        return ui;
                }
                // This fallback is reached only when the slot for the current focus state holds
                // 0xFF000000. With navigation on, byte 145 is ignored and only the focus state
                // decides.
                if (!QuickListIsColumnNavigationOn(b) && ItemDataHasSelectionMark(id)) {
                    return GetSysColor(26);
                } else if (drawFocused) {
                    return GetSysColor(13);
                } else {
                    return GetSysColor(15);
                }
            }
        } else {
            result = (uint)*((int*)id + 27);
            if (result != 0xFF000000u)
                return result;
            return GetSysColor(5);
        }
    }

    /// <summary>
    /// A row counts only if its selected state bit is set. Without full-row select, only subitem 0
    /// can be selected. When the list lacks focus, selection shows only if bit 0x8 of the value
    /// WndGetStyle returns is set.
    /// </summary>
    internal static unsafe bool QuickListIsSelected(CQuickList* b, int item, int subitem) {
        // This sends the same message as ListGetItemState, with mask 2, and treats any nonzero
        // result as a selected row.
        if (SendMessageW((HWND__*)*((int*)b + 8), 4140u, (uint)item, 2) != 0) {
            if (subitem == 0 || QuickListHasFullRowSelect(b)) {
                if ((HWND__*)*((int*)b + 8) != GetFocus()) {
                    return (WndGetStyle((CWnd*)b) & 8u) != 0;
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The text is kept in the list's own string at byte offset 128, and the assignment replaces
    /// any earlier message.
    /// </summary>
    internal static unsafe void QuickListSetEmptyMessage(CQuickList* b, ATL.CStringT* message) {
        CStringAssign((ATL.CStringT*)((nint)b + 128), message);
    }

    /// <summary>
    /// Returns false and leaves rect untouched when the record has no positive progress total in
    /// dword 21. Otherwise rect becomes the cell rectangle shrunk to fit the bar.
    /// </summary>
    internal static unsafe bool QuickListGetProgressRect(CQuickList* b, CQuickList.CListItemData* id, CRect* rect, bool interior) {
        int right;
        int left;
        int delta;

        if (*((int*)id + 21) <= 0) {
            return false;
        }
        QuickListGetCellRect(b, id, rect);
        right = *((int*)rect + 2);
        left = *(int*)rect;

        delta = right - left;
        // Cells at least 24 pixels wide lose 6 on each side and narrower cells lose 1; every cell
        // loses 1 at the top and 2 at the bottom. Example: cell (0,0)-(100,20) becomes
        // (6,1)-(94,18).
        if (delta >= 32) {
            *(int*)rect = left + 6;
            *((int*)rect + 2) = right - 6;
            *((int*)rect + 1) += 1;
            *((int*)rect + 3) = *((int*)rect + 3) - 2;
        } else if (delta >= 24) {
            *(int*)rect = left + 6;
            *((int*)rect + 2) = right - 6;
            *((int*)rect + 1) += 1;
            *((int*)rect + 3) = *((int*)rect + 3) - 2;
        } else {
            *(int*)rect = left + 1;
            *((int*)rect + 2) = right - 1;
            *((int*)rect + 1) += 1;
            *((int*)rect + 3) = *((int*)rect + 3) - 2;
        }

        // The interior, meaning the area inside the bar's frame, is shrunk by 2 more on every side
        // only while dword 25 is nonzero, which the reset default of 10 satisfies. Continuing the
        // example, the interior is (8,3)-(92,16).
        if (interior && *((int*)id + 25) != 0) {
            InflateRect((tagRECT*)rect, -2, -2);
        }
        return true;
    }

    /// <summary>
    /// Scales the position in dword 22 against the total in dword 21, the field
    /// QuickListGetProgressRect requires to be positive, across the rect's width.
    /// </summary>
    internal static unsafe int QuickListGetProgressWidth(CQuickList* b, CQuickList.CListItemData* id, CRect* rect) {
        int width;
        int total;
        int position;
        int result;

        width = *((int*)rect + 2) - *(int*)rect;
        position = *((int*)id + 22);
        total = *((int*)id + 21);

        // Integer math truncates the result. Example: width 100, position 30, total 120 gives
        // 3000/120 = 25 pixels.
        result = (position * width) / total;
        // A position at or beyond the total fills the full width, so overfull values never draw
        // past the rect.
        if (position >= total) {
            result = width;
        }
        return result;
    }

    /// <summary>
    /// The color uint.MaxValue means "don't paint", so the cell keeps whatever is already drawn
    /// beneath it.
    /// </summary>
    internal static unsafe void QuickListFillSolidRect(CQuickList* b, CDC* pDC, tagRECT* rect, uint color) {
        if (color != uint.MaxValue) {
            DcFillSolidRect(pDC, rect, color);
        }
    }

    /// <summary>
    /// Every call reuses the single record at dword 33 of the list. A pointer from an earlier call
    /// therefore shows the newest cell's data once this method runs again.
    /// </summary>
    internal static unsafe CQuickList.CListItemData* QuickListGetItemData(CQuickList* b, int item, int subitem) {
        CQuickList.CListItemData* id;
        CWnd* owner;

        id = (CQuickList.CListItemData*)*((int*)b + 33);
        // The reset has to come first, so that values the parent set for an earlier cell don't
        // carry over into this one.
        ItemDataReset(id);
        *((int*)id + 34) = item;
        *((int*)id + 35) = subitem;
        *((bool*)id + 144) = QuickListIsSelected(b, item, subitem);
        *((bool*)id + 145) = SendMessageW((HWND__*)*((int*)b + 8), 4157u, 0u, 0) == *((int*)id + 34);
        *((int*)id + 16) = (int)ImageListFromHandle(SendMessageW((HWND__*)*((int*)b + 8), 4098u, 1u, 0));
        if (!QuickListHasFullRowSelect(b)) {
            *((bool*)id + 68) = true;
        }
        *((int*)id + 4) = (int)QuickListGetColumnAlignment(b, subitem) | 0x8024;
        owner = CWnd_FromHandle(GetParent((HWND__*)*((int*)b + 8)));
        // Message 0xBBB carries the list's handle and the record's address. SendMessageW returns
        // only after the parent's handler finishes, so anything the parent writes into the record
        // is in place when it is returned. With no parent, the message is sent to a null handle.
        SendMessageW(owner != null ? (HWND__*)*((int*)owner + 8) : null, 0xBBBu, (uint)*((int*)b + 8), (int)id);
        return id;
    }

    /// <summary>
    /// Full-row select is read as bit 0x20 of the value that ListGetExtendedStyle also returns.
    /// </summary>
    internal static unsafe bool QuickListHasFullRowSelect(CQuickList* b) {
        return (SendMessageW((HWND__*)*((int*)b + 8), 4151u, 0u, 0) & 0x20) != 0;
    }

    /// <summary>
    /// The hit-info block holds the row at dword 0 and the column at dword 1, followed by two flag
    /// bytes at offsets 9 and 8.
    /// </summary>
    internal static unsafe bool QuickListHitTest(CQuickList* b, tagPOINT* point, CQuickList.CListHitInfo* info) {
        return QuickListHitTestCell(b, point, (int*)info, (int*)info + 1, (bool*)info + 9, (bool*)info + 8);
    }

    /// <summary>
    /// These four helpers differ only in the part selector passed to QuickListRedrawCells: 0 for
    /// whole items, 1 for check boxes, 2 for images and 3 for text.
    /// </summary>
    internal static unsafe void QuickListRedrawImages(CQuickList* b, int topitem, int bottomitem, int column, int erase) {
        QuickListRedrawCells(b, topitem, bottomitem, column, 2, erase);
    }

    internal static unsafe void QuickListRedrawCheckBoxes(CQuickList* b, int topitem, int bottomitem, int column, int erase) {
        QuickListRedrawCells(b, topitem, bottomitem, column, 1, erase);
    }

    internal static unsafe void QuickListRedrawItems(CQuickList* b, int topitem, int bottomitem, int column, int erase) {
        QuickListRedrawCells(b, topitem, bottomitem, column, 0, erase);
    }

    internal static unsafe void QuickListRedrawText(CQuickList* b, int topitem, int bottomitem, int column, int erase) {
        QuickListRedrawCells(b, topitem, bottomitem, column, 3, erase);
    }

    /// <summary>
    /// Clamps an inclusive row range to the visible rows and returns false when the range lies
    /// entirely above or below them.
    /// </summary>
    internal static unsafe bool QuickListClipToVisible(CQuickList* b, int* top, int* bottom) {
        int topvisible;
        int bottomvisible;

        topvisible = SendMessageW((HWND__*)*((int*)b + 8), 4135u, 0u, 0);

        // The last visible row is taken as top index plus rows per page, then capped at the last
        // existing row. Example: top 10, 20 per page and 25 rows give 30, which is capped to 24.
        bottomvisible = SendMessageW((HWND__*)*((int*)b + 8), 4136u, 0u, 0) + topvisible;
        if (bottomvisible >= SendMessageW((HWND__*)*((int*)b + 8), 4100u, 0u, 0)) {
            bottomvisible = SendMessageW((HWND__*)*((int*)b + 8), 4100u, 0u, 0) - 1;
        }
        // With visible rows 10–24, the range 5–8 returns false, while 5–40 becomes 10–24 and
        // returns true.
        if (*top < topvisible && *bottom < topvisible) {
            return false;
        } else if (*top > bottomvisible && *bottom > bottomvisible) {
            return false;
        } else if (*top < topvisible) {
            *top = topvisible;
        }
        // The bottom is clamped even when the top needed no change, so a range starting inside the
        // view is still trimmed at its end.
        if (*bottom > bottomvisible) {
            *bottom = bottomvisible;
        }
        return true;
    }

    /// <summary>
    /// Only the column index is stored here. Nothing is redrawn, unlike the key-driven move in
    /// QuickListOnKeyDown.
    /// </summary>
    internal static unsafe void QuickListSetNavigationColumn(CQuickList* b, int col) {
        *((int*)b + 31) = col;
    }

    internal static unsafe int QuickListOnMouseWheel(CQuickList* b, uint nFlags, short zDelta, CPoint pt) {
        return WndDefault((CWnd*)b);
    }

    internal static unsafe void QuickListOnHScroll(CQuickList* b, uint nSBCode, uint nPos, CScrollBar* pScrollBar) {
        WndOnHScroll((CWnd*)b, nSBCode, nPos, pScrollBar);
    }

    internal static unsafe void QuickListOnVScroll(CQuickList* b, uint nSBCode, uint nPos, CScrollBar* pScrollBar) {
        WndOnVScroll((CWnd*)b, nSBCode, nPos, pScrollBar);
    }

    internal static unsafe void QuickListStopEdit(CQuickList* b, bool cancel) {
    }

    internal static unsafe void QuickListOnKeyDown(CQuickList* b, uint nChar, uint nRepCnt, uint nFlags) {
        int selection;
        int cell_backup;
        int top;
        bool handled;

        // With column navigation off, every key goes to default handling.
        if (*((byte*)b + 120) == 0) {
            WndDefault((CWnd*)b);
        } else {
            selection = *((int*)b + 31);
            cell_backup = selection;
            handled = false;
            // Key 37 asks for the column one to the left and key 39 for the column one to the
            // right. Whether the column really moves is up to QuickListMoveNavigationColumn.
            if (nChar == 37) {
                QuickListMoveNavigationColumn(b, selection - 1);
                handled = true;
            } else if (nChar == 39) {
                QuickListMoveNavigationColumn(b, selection + 1);
                handled = true;
            }
            // Only when the stored column changed are both the old and the new cell of the focused
            // row repainted, so the navigation color leaves one cell and shows on the other.
            if (cell_backup != *((int*)b + 31)) {
                top = QuickListGetFocusItem(b);
                QuickListRedrawItems(b, top, top, cell_backup, 0);
                QuickListRedrawItems(b, top, top, *((int*)b + 31), 0);
            }
            // Keys other than 37 and 39 still get default handling while navigation is on.
            if (!handled) {
                WndDefault((CWnd*)b);
            }
        }
    }

    internal static unsafe void QuickListEnableColumnNavigation(CQuickList* b, bool enable) {
        *((bool*)b + 120) = enable;
    }

    internal static unsafe int QuickListGetNavigationColumn(CQuickList* b) {
        return *((int*)b + 31);
    }

    internal static unsafe bool QuickListIsColumnNavigationOn(CQuickList* b) {
        return *((byte*)b + 120) != 0;
    }

    internal static unsafe int QuickListPreTranslateMessage(CQuickList* b, tagMSG* pMsg) {
        // A message 0x100 carrying wParam 13 is translated and dispatched directly to its window
        // and reported as handled, so base pre-translation never sees it.
        if (*((int*)pMsg + 1) == 0x100 && *((int*)pMsg + 2) == 13) {
            TranslateMessage(pMsg);
            DispatchMessageW(pMsg);
            return 1;
        }
        return WndPreTranslateMessage((CWnd*)b, pMsg);
    }

    internal static unsafe int QuickListOnToolTipText(CQuickList* b, tagNMHDR* pNMHDR, int* pResult) {
        return 0;
    }

    /// <summary>
    /// Asks the control for the first row, searching from -1, that matches flag 1. The result is -1
    /// when no row matches.
    /// </summary>
    internal static unsafe int QuickListGetFocusItem(CQuickList* b) {
        return SendMessageW((HWND__*)*((int*)b + 8), 4108u, uint.MaxValue, 1);
    }

    internal static unsafe void QuickListOnLButtonDblClk(CQuickList* b, uint nFlags, CPoint point) {
    }

    /// <summary>
    /// Every header notification routed here is answered with -1.
    /// </summary>
    internal static unsafe void QuickListOnHeaderNotify(CQuickList* b, tagNMHDR* pNMHDR, int* pResult) {
        *pResult = -1;
    }

    internal static unsafe void QuickListOnDestroy(CQuickList* b) {
        WndOnDestroy((CWnd*)b);
    }

    /// <summary>
    /// Zeroes dwords 1 and 2 and returns the same pointer, so the call can be chained like a
    /// constructor.
    /// </summary>
    internal static unsafe CQuickList.CHeaderRightClick* HeaderRightClickInit(CQuickList.CHeaderRightClick* b) {
        *((int*)b + 1) = 0;
        *((int*)b + 2) = 0;
        return b;
    }

    /// <summary>
    /// Each of these registration methods schedules one StaticCleanupN routine through _atexit_m,
    /// so it runs when the process shuts down.
    /// </summary>
    internal static unsafe void RegisterStaticCleanup9() {
        _atexit_m(&StaticCleanup9);
    }

    internal static unsafe void RegisterStaticCleanup10() {
        _atexit_m(&StaticCleanup10);
    }

    internal static void UninitializeRemotingClient() {
    }

    internal static unsafe uint GetCurrentDirectory(uint nBufferLength, char* lpBuffer) {
        return GetCurrentDirectoryW(nBufferLength, lpBuffer);
    }

    internal static unsafe int BstrAppend(ATL.CComBSTR* b, char* lpsz) {
        return BstrAppend(b, lpsz, lstrlenW(lpsz));
    }

    /// <summary>
    /// Returns 0 on success and a negative code on failure. On failure the existing string stays as
    /// it was.
    /// </summary>
    internal static unsafe int BstrAppend(ATL.CComBSTR* b, char* lpsz, int nLen) {
        uint existing;
        uint oldLength;
        uint newLength;
        uint newBytes;
        uint oldBytes;
        ulong newSize;
        ulong oldSize;
        uint appendBytes;
        char* allocstr;

        // A null source counts as success and changes nothing.
        if (lpsz == null) {
            return 0;
        }
        existing = (uint)*(int*)b;
        // Appending nothing to an existing string is a no-op. With no existing string, a length of
        // 0 still allocates an empty BSTR.
        if (existing != 0u && nLen == 0) {
            return 0;
        }
        if (nLen < 0) {
            return -2147024809;
        }
        oldLength = SysStringLen(existing);
        // Each size step is checked before use and fails with the same overflow code as UIntAdd:
        // first the combined length, then both byte counts at two bytes per char.
        if (uint.MaxValue - oldLength >= (uint)nLen) {
            newLength = oldLength + (uint)nLen;
        } else {
            return -2147024362;
        }
        newSize = newLength * 2ul;
        if (newSize <= 0xFFFFFFFFul) {
            newBytes = (uint)newSize;
        } else {
            return -2147024362;
        }
        oldSize = oldLength * 2ul;
        if (oldSize <= 0xFFFFFFFFul) {
            oldBytes = (uint)oldSize;
        } else {
            return -2147024362;
        }

        // A fresh buffer of the combined length is built, so the old BSTR is never resized in
        // place.
        allocstr = SysAllocStringLen(null, newLength);
        if (allocstr == null) {
            return -2147024882;
        }
        // Example: old "ab" plus 3 chars gives newLength 5. The 4 old bytes are copied first, and
        // then 6 bytes are written starting at char 2.
        if (SysStringLen(*(int*)b) > 0u) {
            memcpy_s((void*)allocstr, newBytes, *(int*)b, oldBytes);
        }

        appendBytes = (uint)(nLen * 2);
        memcpy_s((void*)(allocstr + oldLength), appendBytes, (void*)lpsz, appendBytes);
        // The terminator goes at index newLength, just past the appended text.
        allocstr[newLength] = '\0';
        // The old string is freed only after both copies are done, because the first copy reads
        // from it.
        SysFreeString(*(int*)b);
        *(int*)b = (int)allocstr;
        return 0;
    }

    internal static unsafe void RegisterStaticCleanup11() {
        _atexit_m(&StaticCleanup11);
    }

    internal static unsafe IWMPRemoteMediaServices* RemoteMediaServicesSelf(IWMPRemoteMediaServices* b) {
        return b;
    }

    /// <summary>
    /// Both outputs are cleared whenever they are given, even though the method always returns the
    /// same fixed failure code.
    /// </summary>
    internal static unsafe int RemoteHostGetScriptableObject(CRemoteHost* b, char** pbstrName, IDispatch** ppDispatch) {
        if (pbstrName != null) {
            *(int*)pbstrName = 0;
        }
        if (ppDispatch != null) {
            *(int*)ppDispatch = 0;
        }
        return -2147467263;
    }

    /// <summary>
    /// On overflow *ptResult keeps its old value. Example: 0xFFFFFFF0 + 0x20 fails because only 0xF
    /// remains below uint.MaxValue.
    /// </summary>
    internal static unsafe int UIntAdd(uint* ptResult, uint tLeft, uint tRight) {
        if (uint.MaxValue - tLeft >= tRight) {
            *ptResult = tLeft + tRight;
            return 0;
        } else {
            return -2147024362;
        }
    }

    internal static unsafe void RegisterStaticCleanup12() {
        _atexit_m(&StaticCleanup12);
    }

    internal static unsafe CRuntimeClass* RetrySoftApDlgGetRuntimeClass() {
        return GetDialogClass();
    }

    internal static unsafe void RetrySoftApDlgDoDataExchange(CRetrySoftAPDlg* b, CDataExchange* pDX) {
    }

    internal static unsafe AFX_MSGMAP* RetrySoftApDlgGetMessageMap(CRetrySoftAPDlg* b) {
        return RetrySoftApDlgGetThisMessageMap();
    }

    internal static unsafe int RetrySoftApDlgOnInitDialog(CRetrySoftAPDlg* b) {
        BaseDlgOnInitDialog((CBaseDlg*)b);
        return 1;
    }

    internal static unsafe void RegisterStaticCleanup13() {
        _atexit_m(&StaticCleanup13);
    }

    /// <summary>
    /// Both variants query the handle at dword 1 with the same GetObjectW call.
    /// </summary>
    internal static unsafe int GdiGetObject(CGdiObject* b, int nCount, void* lpObject) {
        return GetObjectW((HGDIOBJ__*)*((int*)b + 1), nCount, lpObject);
    }

    internal static unsafe int GdiGetObjectCopy(CGdiObject* b, int nCount, void* lpObject) {
        return GetObjectW((HGDIOBJ__*)*((int*)b + 1), nCount, lpObject);
    }

    /// <summary>
    /// A null font object gives a null handle instead of a read through a null pointer.
    /// </summary>
    internal static unsafe HFONT__* FontGetSafeHandle(CFont* b) {
        int ret;

        if (b == null) {
            ret = 0;
        } else {
            ret = *((int*)b + 1);
        }
        return (HFONT__*)ret;
    }

    internal static unsafe CFont* WindowGetFont(CWnd* b) {
        return (CFont*)GdiObjectFromHandle(SendMessageW((HWND__*)*((int*)b + 8), 49u, 0u, 0));
    }

    /// <summary>
    /// The ID is cut to 16 bits and used both to find the resource module and as the cursor's
    /// resource ID.
    /// </summary>
    internal static unsafe HICON__* AppLoadCursor(CWinApp* b, uint nIDResource) {
        ushort resourceid;

        resourceid = (ushort)nIDResource;
        return LoadCursorW(AfxFindResourceHandle(resourceid, 12), resourceid);
    }

    internal static unsafe CHyperlink* HyperlinkConstruct(CHyperlink* b, char* lpLink) {
        CStringConstruct((ATL.CStringT*)b, lpLink);
        return b;
    }

    internal static unsafe CHyperlink* HyperlinkAssign(CHyperlink* b, char* lpsz) {
        CStringAssign((ATL.CStringT*)b, lpsz);
        return b;
    }

    internal static unsafe char* HyperlinkGetText(CHyperlink* b) {
        return CSimpleStringGetString((ATL.CSimpleStringT*)b);
    }

    internal static unsafe CRuntimeClass* StaticLinkGetRuntimeClass() {
        return GetStaticClass();
    }

    internal static unsafe AFX_MSGMAP* StaticLinkGetMessageMap(CStaticLink* b) {
        return StaticLinkGetThisMessageMap();
    }

    internal static unsafe int StaticLinkOnNcHitTest(CStaticLink* b, CPoint point) {
        return 1;
    }

    internal static unsafe void RegisterStaticCleanup14() {
        _atexit_m(&StaticCleanup14);
    }

    /// <summary>
    /// The value is written straight into the slot returned by PtrMapIndex for the key.
    /// </summary>
    internal static unsafe void PtrMapSetAt(CMapPtrToPtr* b, void* key, void* newValue) {
        *(int*)PtrMapIndex(b, key) = (int)newValue;
    }

    internal static unsafe void RegisterStaticCleanup7() {
        _atexit_m(&StaticCleanup7);
    }

    internal static unsafe CRuntimeClass* SubclassWndGetRuntimeClass() {
        return GetObjectClass();
    }

    /// <summary>
    /// A non-null hwnd is handed to SubclassMapAdd with the shared map. A null hwnd unhooks a hooked object
    /// and clears its slot 2. Removal reads the old handle from slot 1, so slot 1 is overwritten
    /// only afterwards. Always returns 1.
    /// </summary>
    internal static unsafe int SubclassWndHookWindow(CSubclassWnd* b, HWND__* hwnd) {
        if (hwnd != null) {
            SubclassMapAdd(GetSubclassWndMap(), hwnd, b);
        } else if (*((int*)b + 1) != 0) {
            SubclassMapRemove(GetSubclassWndMap(), b);
            *((int*)b + 2) = 0;
        }
        *((int*)b + 1) = (int)hwnd;
        return 1;
    }

    internal static unsafe int SubclassWndDefault(CSubclassWnd* b) {
        tagMSG* thread_msg;

        // The current message is read from the thread-state block at byte offset 88 (message,
        // wParam, lParam) and handed again to this object's window procedure.
        thread_msg = (tagMSG*)((nint)AfxGetThreadState() + 88);
        return SubclassWndWindowProc(b, (uint)*((int*)thread_msg + 1), (uint)*((int*)thread_msg + 2), *((int*)thread_msg + 3));
    }

    /// <summary>
    /// The map keys each window handle to the head of a chain of subclass objects linked through
    /// dword 3. The window handle comes from dword 1 of the object being removed. The object must
    /// be in that chain, because the walk below stops only when it finds it.
    /// </summary>
    internal static unsafe void SubclassMapRemove(CSubclassWndMap* b, CSubclassWnd* pSubclassWnd) {
        CSubclassWnd* pFirst;
        CSubclassWnd* pNext;
        HWND__* hWnd;
        uint nextssw;

        hWnd = (HWND__*)*((int*)pSubclassWnd + 1);
        pFirst = SubclassMapLookup(b, hWnd);
        // Removing the head either promotes the next object into the map or, when none is left,
        // drops the key and writes dword 2 back to the window with SetWindowLongW index -4.
        if (pFirst == pSubclassWnd) {
            nextssw = (uint)*((int*)pFirst + 3);
            if (nextssw != 0u) {
                *(int*)PtrMapIndex((CMapPtrToPtr*)b, (void*)hWnd) = (int)nextssw;
            } else {
                PtrMapRemoveKey((CMapPtrToPtr*)b, (void*)hWnd);
                SetWindowLongW(hWnd, -4, *((int*)pFirst + 2));
            }
        } else {
            // For an object further down the chain, its predecessor is found and relinked to the
            // object's successor.
            pNext = (CSubclassWnd*)((nint)pFirst + 12);
            while (*(int*)pNext != (int)pSubclassWnd) {
                pFirst = (CSubclassWnd*)*(int*)pNext;
                pNext = (CSubclassWnd*)((nint)pFirst + 12);
            }
            *((int*)pFirst + 3) = *((int*)pSubclassWnd + 3);
        }
    }

    internal static unsafe void SubclassMapRemoveAll(CSubclassWndMap* b, HWND__* hwnd) {
        CSubclassWnd* pSub;

        // Each unhook takes the current head out of the chain, so the loop goes through the whole
        // chain and ends when the lookup finds nothing.
        for (pSub = SubclassMapLookup(b, hwnd); pSub != null; pSub = SubclassMapLookup(b, hwnd)) {
            SubclassWndHookWindow(pSub, null);
        }
    }

    internal static unsafe int StringArrayGetSize(CStringArray* b) {
        return *((int*)b + 2);
    }

    internal static unsafe void StringArrayRemoveAll(CStringArray* b) {
        StringArraySetSize(b, 0, -1);
    }

    /// <summary>
    /// The array holds 4-byte element slots starting at dword 1, with the count at dword 2. An
    /// index outside 0..count-1 throws instead of returning a pointer.
    /// </summary>
    internal static unsafe ATL.CStringT* StringArrayElementAt(CStringArray* b, int nIndex) {
        if (nIndex >= 0 && nIndex < *((int*)b + 2)) {
            return (ATL.CStringT*)(nIndex * 4 + *((int*)b + 1));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// The returned index is the count before growing. Example: adding to a 3-element array stores
    /// at index 3 and returns 3.
    /// </summary>
    internal static unsafe int StringArrayAdd(CStringArray* b, ATL.CStringT* newElement) {
        int elementcount = *((int*)b + 2);
        StringArraySetAtGrow(b, elementcount, newElement);
        return elementcount;
    }

    internal static unsafe ATL.CStringT* StringArrayIndex(CStringArray* b, int nIndex) {
        if (nIndex >= 0 && nIndex < *((int*)b + 2)) {
            return (ATL.CStringT*)(nIndex * 4 + *((int*)b + 1));
        }
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe __POSITION* PtrListGetHeadPosition(CPtrList* b) {
        return (__POSITION*)*((int*)b + 1);
    }

    internal static unsafe void** PtrListGetNext(CPtrList* b, __POSITION** rPosition) {
        CPtrList.CNode* node;
        // A null position throws. Otherwise the position moves on to the node's first dword, its
        // next link, before the node's data slot at byte offset 8 is returned.
        node = (CPtrList.CNode*)*(int*)rPosition;
        if (node == null) {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)node;
        return (void**)((nint)node + 8);
    }

    internal static unsafe void RegisterStaticCleanup8() {
        _atexit_m(&StaticCleanup8);
    }

    internal static unsafe int MenuDeleteMenu(CMenu* b, uint nPosition, uint nFlags) {
        return DeleteMenu((HMENU__*)*((int*)b + 1), nPosition, nFlags);
    }

    internal static unsafe int MenuAppendMenu(CMenu* b, uint nFlags, uint nIDNewItem, char* lpszNewItem) {
        return AppendMenuW((HMENU__*)*((int*)b + 1), nFlags, nIDNewItem, lpszNewItem);
    }

    internal static unsafe uint MenuEnableMenuItem(CMenu* b, uint nIDEnableItem, uint nEnable) {
        return (uint)EnableMenuItem((HMENU__*)*((int*)b + 1), nIDEnableItem, nEnable);
    }

    internal static unsafe int MenuGetMenuItemCount(CMenu* b) {
        return GetMenuItemCount((HMENU__*)*((int*)b + 1));
    }

    internal static unsafe CMenu* MenuGetSubMenu(CMenu* b, int nPos) {
        return CMenuFromHandle(GetSubMenu((HMENU__*)*((int*)b + 1), nPos));
    }

    internal static unsafe int MenuModifyMenu(CMenu* b, uint nPosition, uint nFlags, uint nIDNewItem, char* lpszNewItem) {
        return ModifyMenuW((HMENU__*)*((int*)b + 1), nPosition, nFlags, nIDNewItem, lpszNewItem);
    }

    internal static unsafe int WindowOnCreate(CWnd* b, tagCREATESTRUCTW* lpCreateStruct) {
        return WndDefault(b);
    }

    internal static unsafe void SingleLockRelease(CSingleLock* b) {
        SingleLockUnlock(b);
    }

    internal static unsafe int ClientAppGetFlags(ClientApp* b) {
        return *((int*)b + 56);
    }

    /// <summary>
    /// Like the nearby accessors, this returns the raw value at a fixed dword of the object, with
    /// no checks.
    /// </summary>
    internal static unsafe ConnMgr* TrayFrameGetConnMgr(CTrayFrame* b) {
        return (ConnMgr*)*((int*)b + 569);
    }

    internal static unsafe int WLHelpGetValue(WLHelp* b) {
        return *(int*)b;
    }

    /// <summary>
    /// Dword 2 starts at -1 and dwords 0, 1 and 3 start at 0. The same pointer is returned for
    /// chaining.
    /// </summary>
    internal static unsafe RuleMatchInfo* RuleMatchInfoInit(RuleMatchInfo* b) {
        *(int*)b = 0;
        *((int*)b + 1) = 0;
        *((int*)b + 2) = -1;
        *((int*)b + 3) = 0;
        return b;
    }

    internal static unsafe ActMgr* ConnMgrGetActMgr(ConnMgr* b) {
        return (ActMgr*)*((int*)b + 4);
    }

    internal static unsafe int OtherHsLoginDlgGetResult(OtherHSLoginDlg* b) {
        return *((int*)b + 39);
    }

    internal static unsafe int OtherVpnLoginDlgGetResult(OtherVpnLoginDlg* b) {
        return *((int*)b + 39);
    }

    internal static unsafe CRuntimeClass* SubclassWndGetBaseRuntimeClass() {
        return GetObjectClass();
    }

    internal static unsafe AFX_MSGMAP* TrayFrameGetMessageMap(CTrayFrame* b) {
        return TrayFrameGetThisMessageMap();
    }

    internal static unsafe void SortStringArrayCleanup(CSortStringArray* b) {
        StringArrayDestruct((CStringArray*)b);
    }

    internal static unsafe void WLHelpCleanup(WLHelp* b) {
        CStringDestruct((ATL.CStringT*)((nint)b + 4));
    }

    /// <summary>
    /// Starts timer 3 on the frame's window with a 100 millisecond interval and keeps SetTimer's
    /// return value in dword 558.
    /// </summary>
    internal static unsafe void TrayFrameStartTimer(CTrayFrame* b) {
        *((int*)b + 558) = (int)SetTimer((HWND__*)*((int*)b + 8), 3u, 100u, null);
    }
}
