// The charts' own code that Module1.ActionEngine.cs and Module1.ChartControls.cs call but do not
// hold: the grid's colours and lines, the chart control's set-up, layout, point counts and paint
// passes, the chart data's clear, destructor and history records, and the chart control's message
// map.
internal unsafe partial class Module1
{
    // ---- GridObject ----

    /// <summary>The colour with each channel at nPercent of its value, capped at 255.</summary>
    internal static uint ScaleColorPercent(uint color, uint nPercent)
    {
        uint result = 0u;
        for (int shift = 0; shift < 24; shift += 8)
        {
            uint channel = ((color >> shift) & 0xFFu) * nPercent / 100u;
            result |= (channel > 255u ? 255u : channel) << shift;
        }
        return result;
    }

    /// <summary>The grid's colour: a solid one-pixel pen of it.</summary>
    internal static void GridSetColor(GridObject* self, uint color) => GridObjectSetPen(self, 0, 1, color);

    internal static void GridDraw(GridObject* self, CDC* pDC, CRect* rcBound)
    {
        GridDrawVerticalLines(self, pDC, rcBound, 1f);
        GridDrawHorizontalLines(self, pDC, rcBound, 1f);
    }

    /// <summary>The vertical lines, one every unit width (+0) times x gap (+8) times scale pixels.</summary>
    internal static void GridDrawVerticalLines(GridObject* self, CDC* pDC, CRect* rc, float scale)
    {
        int step = (int)(*(int*)self * *(int*)((byte*)self + 8) * scale);
        for (int x = rc->left; step > 0 && x < rc->right; x += step)
        {
            MoveToEx(*(int*)((byte*)pDC + 4), x, rc->top, null);
            LineTo(*(int*)((byte*)pDC + 4), x, rc->bottom);
        }
    }

    /// <summary>The horizontal lines, one every unit height (+4) times y gap (+12) times scale pixels, up from the bottom.</summary>
    internal static void GridDrawHorizontalLines(GridObject* self, CDC* pDC, CRect* rc, float scale)
    {
        int step = (int)(*(int*)((byte*)self + 4) * *(int*)((byte*)self + 12) * scale);
        for (int y = rc->bottom; step > 0 && y > rc->top; y -= step)
        {
            MoveToEx(*(int*)((byte*)pDC + 4), rc->left, y, null);
            LineTo(*(int*)((byte*)pDC + 4), rc->right, y);
        }
    }

    // ---- ChartCtrlBase: window +32, history +116, pixels per point +124/+128, visible counts
    // +132/+136, fitting counts +140/+144, origins +148/+152, outer rect +156, plot rect +172, title
    // height +204, title +208, title at top +212, y-axis title +220 (height +240), background +244,
    // scale type +248, grid shown +252, grid +256, starts +404/+408, ends follow the history while
    // +412/+420 are set, ends +416/+424. ----

    private static AFX_MSGMAP* s_ChartCtrlBaseMessageMap;

    internal static AFX_MSGMAP* ChartCtrlBaseGetThisMessageMap() => s_ChartCtrlBaseMessageMap != null ? s_ChartCtrlBaseMessageMap : s_ChartCtrlBaseMessageMap = Afx.Map(null);

    /// <summary>Set-up: the titles' strings, one pixel a point (the sizes are divisors), one-pixel grid cells.</summary>
    internal static void ChartCtrlBaseInit(ChartCtrlBase* b)
    {
        CStringConstruct((ATL.CStringT*)((byte*)b + 208));
        CStringConstruct((ATL.CStringT*)((byte*)b + 220));
        *(int*)((byte*)b + 124) = 1;
        *(int*)((byte*)b + 128) = 1;
        GridObjectSetUnitSize((GridObject*)((byte*)b + 256), 1u, 1u);
    }

    /// <summary>
    /// Layout: the outer rect is the client area; the plot rect is what is left of it after the y
    /// tick area and its gap on the left (GridObjectGetYTickRect) and the x tick area below (GridObjectGetXTickRect).
    /// </summary>
    internal static void ChartCtrlBaseCalcLayout(ChartCtrlBase* b)
    {
        GetClientRect(*(int*)((byte*)b + 32), (tagRECT*)((byte*)b + 156));
        GridObject* grid = (GridObject*)((byte*)b + 256);
        *(CRect*)((byte*)b + 172) = *(CRect*)((byte*)b + 156);
        *(int*)((byte*)b + 172) += GridObjectGetYTickWidth(grid) + GridObjectGetTickGap(grid);
        *(int*)((byte*)b + 184) -= GridObjectGetXTickHeight(grid);
    }

    /// <summary>The x-axis title area: under the x tick area, as wide as the plot, one label high.</summary>
    internal static void ChartCtrlBaseGetXAxisTitleRect(ChartCtrlBase* b, CRect* xAxisRect)
    {
        GridObject* grid = (GridObject*)((byte*)b + 256);
        xAxisRect->left = *(int*)((byte*)b + 172);
        xAxisRect->right = *(int*)((byte*)b + 180);
        xAxisRect->top = *(int*)((byte*)b + 184) + GridObjectGetXTickHeight(grid);
        xAxisRect->bottom = xAxisRect->top + GridObjectGetLabelHeight(grid);
    }

    /// <summary>How many points the rect holds on each axis at the pixels per point.</summary>
    internal static void ChartCtrlBaseCountFittingPoints(ChartCtrlBase* b, CRect* rc)
    {
        *(int*)((byte*)b + 140) = (rc->right - rc->left) / *(int*)((byte*)b + 124);
        *(int*)((byte*)b + 144) = (rc->bottom - rc->top) / *(int*)((byte*)b + 128);
    }

    /// <summary>Scrolls an axis (0 x, 1 y) to its end: the start is the end less the points that fit, at least 0.</summary>
    internal static void ChartCtrlBaseScrollAxisToEnd(ChartCtrlBase* b, int axis, int bRedraw)
    {
        ChartCtrlBaseUpdateVisibleCounts(b);
        int start = *(int*)((byte*)b + 416 + axis * 8) - *(int*)((byte*)b + 140 + axis * 4);
        *(int*)((byte*)b + 404 + axis * 4) = start < 0 ? 0 : start;
        ChartCtrlBaseUpdateVisibleCounts(b);
        if (bRedraw != 0 && *(int*)((byte*)b + 32) != 0)
        {
            InvalidateRect(*(int*)((byte*)b + 32), (tagRECT*)((byte*)b + 172), 1);
        }
    }

    // The paint passes of the base (under the grid, the data, the axes): nothing is drawn here.
    internal static void ChartCtrlBaseDrawUnderGrid(ChartCtrlBase* b, CDC* pDC)
    {
    }

    internal static void ChartCtrlBaseDrawData(ChartCtrlBase* b, CDC* pDC)
    {
    }

    internal static void ChartCtrlBaseDrawAxes(ChartCtrlBase* b, CDC* pDC)
    {
    }

    // ---- ChartData: entries (CObArray of _tChartDataEntry*) +8, maximum +32; ChartHistory: records
    // kept while +64 is set, the record closed +68, records (CObArray) +76. ----

    /// <summary>The data's viewers would be told here; no chart keeps a link to its data.</summary>
    internal static void ChartDataNotifyViewers(ChartData* b, int bRepaint)
    {
    }

    /// <summary>Deletes every entry and the maximum.</summary>
    internal static void ChartDataClear(ChartData* b, int bRepaint)
    {
        CObArray* entries = (CObArray*)((byte*)b + 8);
        for (int i = 0; i < ObArrayGetSize(entries); i++)
        {
            ChartDataEntryDeletingDestructor((ChartData._tChartDataEntry*)((int*)*(int*)((byte*)entries + 4))[i], 1u);
        }
        ObArrayRemoveAll(entries);
        *(double*)((byte*)b + 32) = 0.0;
        ChartDataNotifyViewers(b, bRepaint);
    }

    internal static void ChartDataDestruct(ChartData* b) => ChartDataClear(b, 0);

    /// <summary>A record: the time it is taken at +0, empty data at +8.</summary>
    internal static ChartHistoryRecord* ChartHistoryRecordConstruct(ChartHistoryRecord* b)
    {
        CTimeGetCurrentTime((ATL.CTime*)b);
        return b;
    }

    /// <summary>Copies the entries of data into the record's data.</summary>
    internal static void ChartHistoryRecordCopyData(ChartHistoryRecord* b, ChartData* data)
    {
        CObArray* entries = (CObArray*)((byte*)data + 8);
        for (int i = 0; i < ObArrayGetSize(entries); i++)
        {
            ChartDataAddEntry((ChartData*)((byte*)b + 8), (ChartData._tChartDataEntry*)((int*)*(int*)((byte*)entries + 4))[i], 0, 0);
        }
    }
}
