/*
 * Lays out and paints a chart control that lives in raw memory, and supplies the data store,
 * history records and pointer list it relies on. Layout shrinks the plot rect at 172 (left, top,
 * right and bottom at 172 to 184) to a whole multiple of the grid step or of the pixels per point,
 * and centres the leftover. The scale type at 248 decides which axes are fitted and how grid lines
 * are scaled. Painting fills the client rect at 156 with the colour at 244, then draws grid, data
 * and axes in that order. Data entries are copied into an object array while the largest value at
 * 32 is tracked, and history can save closed records into a second array at 76. The pointer list
 * keeps begin, end and capacity-end words at 0, 4 and 8, and grows by half its capacity.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// Runs only while the grid flag at 252 is nonzero. For each axis the scale type does not fix,
    /// the rect is cut to the largest multiple of the grid step that fits, and the leftover is
    /// split so the far side gets the larger half. Example: left 10, right 115, step 20 gives width
    /// 105, used 100 and rest 5, so left becomes 12 and right 112.
    /// </summary>
    internal static unsafe void ChartCtrlBaseFitPlotToGrid(ChartCtrlBase* b)
    {
        int gridX;
        int gridY;

        if (*(int*)((byte*)b + 252) != 0)
        {
            ChartCtrlBase.SCALE_TYPE scaleType = (ChartCtrlBase.SCALE_TYPE)(*(int*)((byte*)b + 248));
            int extent;
            if ((scaleType & ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_X) == ChartCtrlBase.SCALE_TYPE.SCALE_NONE)
            {
                // The X step is the first int of the grid object at 256. The Y step is read from
                // the next int.
                gridX = *(int*)((byte*)b + 256);
                extent = *(int*)((byte*)b + 172 + 8) - *(int*)((byte*)b + 172);
                // Integer division truncates, so used is the largest multiple of the step that
                // does not exceed the width. For a positive width, rest then lies between 0 and
                // one less than the step.
                int used = extent / gridX * gridX;
                extent = *(int*)((byte*)b + 172 + 8) - *(int*)((byte*)b + 172);
                int rest = extent - used;
                // A width that is already a multiple gives rest zero, and the rect is left as it
                // is.
                if (rest > 0)
                {
                    // Left moves in by half the remainder and right is rebuilt from the new left
                    // plus the used width, so the rect shrinks by exactly rest pixels.
                    int* left = (int*)((byte*)b + 172);
                    *(int*)((byte*)b + 180) = (*left = *(int*)((byte*)b + 172) + (rest >> 1)) + used;
                }
            }
            // Same fit on the vertical axis, moving top at 176 and bottom at 184.
            if ((scaleType & ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_Y) == ChartCtrlBase.SCALE_TYPE.SCALE_NONE)
            {
                gridY = *(int*)((byte*)b + 260);
                extent = *(int*)((byte*)b + 172 + 12) - *(int*)((byte*)b + 172 + 4);
                int used = extent / gridY * gridY;
                extent = *(int*)((byte*)b + 172 + 12) - *(int*)((byte*)b + 172 + 4);
                int rest = extent - used;
                if (rest > 0)
                {
                    int* top = (int*)((byte*)b + 176);
                    *(int*)((byte*)b + 184) = (*top = *(int*)((byte*)b + 176) + (rest >> 1)) + used;
                }
            }
        }
    }

    /// <summary>
    /// Same centring as ChartCtrlBaseFitPlotToGrid, but the step is the pixels per point at 124 and
    /// 128, and it runs whatever the grid flag says. Example: 3 pixels per point and width 100 give
    /// used 99 and rest 1, so left stays and right comes in by one pixel. BarChartCtrlCalcLayout
    /// calls it after the grid fit, so it trims the grid-fitted rect further.
    /// </summary>
    internal static unsafe void ChartCtrlBaseFitPlotToPoints(ChartCtrlBase* b)
    {
        // ChartCtrlBaseSetPixelsPerPoint stores one in place of zero, so values set through it are
        // nonzero here.
        int pixelsX = *(int*)((byte*)b + 124);
        int pixelsY = *(int*)((byte*)b + 128);
        ChartCtrlBase.SCALE_TYPE scaleType = (ChartCtrlBase.SCALE_TYPE)(*(int*)((byte*)b + 248));
        int extent;
        if ((scaleType & ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_X) == ChartCtrlBase.SCALE_TYPE.SCALE_NONE)
        {
            extent = *(int*)((byte*)b + 172 + 8) - *(int*)((byte*)b + 172);
            int used = extent / pixelsX * pixelsX;
            extent = *(int*)((byte*)b + 172 + 8) - *(int*)((byte*)b + 172);
            int rest = extent - used;
            if (rest > 0)
            {
                int* left = (int*)((byte*)b + 172);
                *(int*)((byte*)b + 180) = (*left = *(int*)((byte*)b + 172) + (rest >> 1)) + used;
            }
        }
        if ((scaleType & ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_Y) == ChartCtrlBase.SCALE_TYPE.SCALE_NONE)
        {
            extent = *(int*)((byte*)b + 172 + 12) - *(int*)((byte*)b + 172 + 4);
            int used = extent / pixelsY * pixelsY;
            extent = *(int*)((byte*)b + 172 + 12) - *(int*)((byte*)b + 172 + 4);
            int rest = extent - used;
            if (rest > 0)
            {
                int* top = (int*)((byte*)b + 176);
                *(int*)((byte*)b + 184) = (*top = *(int*)((byte*)b + 176) + (rest >> 1)) + used;
            }
        }
    }

    /// <summary>
    /// Returns 1 without erasing anything; the background is painted by the solid fill in
    /// ChartCtrlBaseDrawChart.
    /// </summary>
    internal static unsafe int ChartCtrlBaseOnEraseBkgnd(ChartCtrlBase* b, CDC* pDC)
    {
        return 1;
    }

    /// <summary>
    /// Draws only when the pointer is non-null and the window handle at 32 is nonzero. Each later
    /// step paints over the earlier ones: background, the under-grid pass, vertical lines,
    /// horizontal lines, data, then axes.
    /// </summary>
    internal static unsafe void ChartCtrlBaseDrawChart(ChartCtrlBase* b, CDC* pDC)
    {
        int count;
        if (b != null)
        {
            if (*(int*)((byte*)b + 32) != 0)
            {
                // The previous mode returned by DcSetBkMode is restored right after the fill, so the
                // caller's device context keeps its state.
                int brushFillMode = DcSetBkMode(pDC, 2);
                DcFillSolidRect(pDC, (tagRECT*)((byte*)b + 156), (uint)*(int*)((byte*)b + 244));
                DcSetBkMode(pDC, brushFillMode);
                ChartCtrlBaseDrawUnderGrid(b, pDC);
                ChartCtrlBase.SCALE_TYPE scaleType = (ChartCtrlBase.SCALE_TYPE)(*(int*)((byte*)b + 248));
                float scale = 1f;
                // With a fixed X axis, the line scale is the visible count at 132 over the fitting
                // count at 140; otherwise it is 1. Example: 50 visible of 200 fitting gives 0.25.
                // A fitting count of zero yields 0 instead of a division.
                if ((scaleType & ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_X) != ChartCtrlBase.SCALE_TYPE.SCALE_NONE)
                {
                    count = *(int*)((byte*)b + 140);
                    if (count != 0)
                    {
                        scale = (float)*(int*)((byte*)b + 132) / count;
                    }
                    else
                    {
                        scale = 0f;
                    }
                }
                GridDrawVerticalLines((GridObject*)((byte*)b + 256), pDC, (CRect*)((byte*)b + 172), scale);
                // Reset so the Y lines do not inherit the X scale when Y is not fixed.
                scale = 1f;
                if ((scaleType & ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_Y) != ChartCtrlBase.SCALE_TYPE.SCALE_NONE)
                {
                    count = *(int*)((byte*)b + 144);
                    if (count != 0)
                    {
                        scale = (float)*(int*)((byte*)b + 136) / count;
                    }
                    else
                    {
                        scale = 0f;
                    }
                }
                GridDrawHorizontalLines((GridObject*)((byte*)b + 256), pDC, (CRect*)((byte*)b + 172), scale);
                ChartCtrlBaseDrawData(b, pDC);
                ChartCtrlBaseDrawAxes(b, pDC);
            }
        }
    }

    /// <summary>
    /// The colour is stored at 244, used to derive the grid colours, and copied to 312. The whole
    /// client area is then invalidated with erase when a window exists.
    /// </summary>
    internal static unsafe void ChartCtrlBaseSetBkColor(ChartCtrlBase* b, uint colorBK)
    {
        *(int*)((byte*)b + 244) = (int)colorBK;
        GridObjectSetColorsFromBk((GridObject*)((byte*)b + 256), colorBK);
        *(int*)((byte*)b + 312) = *(int*)((byte*)b + 244);
        int hWnd = *(int*)((byte*)b + 32);
        if (hWnd != 0)
        {
            InvalidateRect(hWnd, null, 1);
        }
    }

    /// <summary>
    /// Stores the flag read by ChartCtrlBaseFitPlotToGrid and ChartCtrlBaseDrawBarsBackground. The
    /// layout is not recomputed here. When asked to redraw and a window exists, only the plot rect
    /// at 172 is invalidated.
    /// </summary>
    internal static unsafe void ChartCtrlBaseShowGrid(ChartCtrlBase* b, int bShow, int bRedraw)
    {
        *(int*)((byte*)b + 252) = bShow;
        if (bRedraw != 0)
        {
            int hWnd = *(int*)((byte*)b + 32);
            if (hWnd != 0)
            {
                InvalidateRect(hWnd, (tagRECT*)((byte*)b + 172), 1);
            }
        }
    }

    /// <summary>
    /// The title spans the client rect's left and right at 156 and 164, and its height is the value
    /// at 204. With flag 212 set it starts 12 pixels below the client top; otherwise it ends 12
    /// pixels above the client bottom. Example: client top 0 and height 20 with the flag set give
    /// 12 to 32.
    /// </summary>
    internal static unsafe void ChartCtrlBaseGetTitleRect(ChartCtrlBase* b, CRect* rcTitle)
    {
        *(int*)rcTitle = *(int*)((byte*)b + 156);
        *(int*)((byte*)rcTitle + 8) = *(int*)((byte*)b + 164);
        // When CSimpleStringIsEmpty holds for the object at 208, the title rect is given zero height at the top.
        if (CSimpleStringIsEmpty((ATL.CSimpleStringT*)((byte*)b + 208)))
        {
            *(int*)((byte*)rcTitle + 12) = *(int*)((byte*)rcTitle + 4) = *(int*)((byte*)b + 160);
        }
        else if (*(int*)((byte*)b + 212) != 0)
        {
            *(int*)((byte*)rcTitle + 4) = *(int*)((byte*)b + 160) + 12;
            *(int*)((byte*)rcTitle + 12) = *(int*)((byte*)b + 204) + *(int*)((byte*)rcTitle + 4);
        }
        else
        {
            *(int*)((byte*)rcTitle + 12) = *(int*)((byte*)b + 168) - 12;
            *(int*)((byte*)rcTitle + 4) = *(int*)((byte*)rcTitle + 12) - *(int*)((byte*)b + 204);
        }
    }

    /// <summary>
    /// The area runs from 12 pixels right of the client left to the client right, and ends above
    /// the plot top by half the value at 332 plus one pixel. Example: plot top 40 and 6 at 332 give
    /// bottom 36. When text is present, a further 4-pixel gap is taken off the bottom and the
    /// height comes from 240.
    /// </summary>
    internal static unsafe void ChartCtrlBaseGetYAxisRect(ChartCtrlBase* b, CRect* yAxisRect)
    {
        *(int*)yAxisRect = *(int*)((byte*)b + 156) + 12;
        *(int*)((byte*)yAxisRect + 8) = *(int*)((byte*)b + 164);
        *(int*)((byte*)yAxisRect + 12) = *(int*)((byte*)b + 176) - (*(int*)((byte*)b + 332) >> 1) - 1;
        // When CSimpleStringIsEmpty holds for the object at 220, the area collapses to zero height.
        if (CSimpleStringIsEmpty((ATL.CSimpleStringT*)((byte*)b + 220)))
        {
            *(int*)((byte*)yAxisRect + 4) = *(int*)((byte*)yAxisRect + 12);
            return;
        }
        *(int*)((byte*)yAxisRect + 12) = *(int*)((byte*)yAxisRect + 12) - 4;
        *(int*)((byte*)yAxisRect + 4) = *(int*)((byte*)yAxisRect + 12) - *(int*)((byte*)b + 240);
    }

    /// <summary>
    /// Counts are saved before ChartCtrlBaseCountFittingPoints runs, so only axes whose visible point count really changed get
    /// ChartCtrlBaseScrollAxisToEnd and an origin reset. The window is repainted only if something changed.
    /// </summary>
    internal static unsafe void ChartCtrlBaseSetScaleType(ChartCtrlBase* b, ChartCtrlBase.SCALE_TYPE scaleType)
    {
        // The counts at 140 and 144 are what ChartCtrlBaseCountFittingPoints rewrites, so these
        // two copies are the basis for the comparison.
        int oldCountX = *(int*)((byte*)b + 140);
        int oldCountY = *(int*)((byte*)b + 144);
        *(int*)((byte*)b + 248) = (int)scaleType;
        ChartCtrlBaseCountFittingPoints(b, (CRect*)((byte*)b + 172));
        int changed = 0;
        if (*(int*)((byte*)b + 140) != oldCountX)
        {
            // The scroll runs first, then the X origin is reset to the value at 404.
            // ChartCtrlBaseSetXOrigin writes it to both 148 and 288.
            ChartCtrlBaseScrollAxisToEnd(b, 0, 1);
            ChartCtrlBaseSetXOrigin(b, *(int*)((byte*)b + 404));
            changed = 1;
        }
        // A changed Y count repaints even when X stayed the same; the early return happens only
        // when neither axis changed.
        if (*(int*)((byte*)b + 144) != oldCountY)
        {
            ChartCtrlBaseScrollAxisToEnd(b, 1, 1);
            ChartCtrlBaseSetYOrigin(b, *(int*)((byte*)b + 408));
        }
        else if (changed == 0)
        {
            return;
        }
        // UpdateWindow follows InvalidateRect so the repaint happens at once rather than on a
        // later paint message.
        InvalidateRect(*(int*)((byte*)b + 32), null, 1);
        UpdateWindow(*(int*)((byte*)b + 32));
    }

    /// <summary>
    /// Gives data units per pixel for each axis. A fixed axis with nonzero plot size uses visible
    /// count over plot size, so 50 points over 200 pixels gives 0.25. Otherwise, or when that ratio
    /// is 0 because nothing is visible, it is one over the pixels per point, for example 0.25 at 4
    /// pixels per point.
    /// </summary>
    internal static unsafe void ChartCtrlBaseGetUnitsPerPixel(ChartCtrlBase* b, double* xScale, double* yScale)
    {
        *xScale = 1.0;
        int pixelsX = *(int*)((byte*)b + 124);
        int pixelsY = *(int*)((byte*)b + 128);
        int width = *(int*)((byte*)b + 172 + 8) - *(int*)((byte*)b + 172);
        if ((*(int*)((byte*)b + 248) & (int)ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_X) != 0 && width != 0)
        {
            double scaleX = (double)*(int*)((byte*)b + 132) / width;
            *xScale = scaleX;
            if (scaleX == 0.0)
            {
                *xScale = 1.0 / pixelsX;
            }
        }
        else
        {
            *xScale = 1.0 / pixelsX;
        }
        *yScale = 1.0;
        int height = *(int*)((byte*)b + 172 + 12) - *(int*)((byte*)b + 172 + 4);
        if ((*(int*)((byte*)b + 248) & (int)ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_Y) != 0 && height != 0)
        {
            double scaleY = (double)*(int*)((byte*)b + 136) / height;
            *yScale = scaleY;
            if (scaleY == 0.0)
            {
                *yScale = 1.0 / pixelsY;
            }
        }
        else
        {
            *yScale = 1.0 / pixelsY;
        }
    }

    /// <summary>
    /// Like the background step of ChartCtrlBaseDrawChart, but it fills the given rect instead of
    /// the client rect. The grid is drawn over it only while the flag at 252 is set, and the
    /// previous background mode is restored after the fill.
    /// </summary>
    internal static unsafe void ChartCtrlBaseDrawBarsBackground(ChartCtrlBase* b, CDC* pDC, CRect* rcBoundBars, int bMemDC)
    {
        if (b != null)
        {
            if (*(int*)((byte*)b + 32) != 0)
            {
                int brushFillMode = DcSetBkMode(pDC, 2);
                DcFillSolidRect(pDC, (tagRECT*)rcBoundBars, (uint)*(int*)((byte*)b + 244));
                DcSetBkMode(pDC, brushFillMode);
                if (*(int*)((byte*)b + 252) != 0)
                {
                    GridDraw((GridObject*)((byte*)b + 256), pDC, rcBoundBars);
                }
            }
        }
    }

    /// <summary>
    /// Both overloads read the history pointer at 116; the other one also returns the flag at 120
    /// through bAutoDelete.
    /// </summary>
    internal static unsafe ChartHistory* ChartCtrlBaseGetHistory(ChartCtrlBase* b)
    {
        return (ChartHistory*)*(int*)((byte*)b + 116);
    }

    internal static unsafe ChartHistory* ChartCtrlBaseGetHistory(ChartCtrlBase* b, int* bAutoDelete)
    {
        *bAutoDelete = *(int*)((byte*)b + 120);
        return (ChartHistory*)*(int*)((byte*)b + 116);
    }

    /// <summary>
    /// Always reports one pixel per point on each axis, whatever the state;
    /// BarChartCtrlGetPointSize adds bar size and gap instead.
    /// </summary>
    internal static unsafe void ChartCtrlBaseGetPointSize(ChartCtrlBase* b, int* xPixels, int* yPixels)
    {
        *xPixels = 1;
        *yPixels = 1;
    }

    /// <summary>
    /// Zero becomes one because ChartCtrlBaseFitPlotToPoints and ChartCtrlBaseGetUnitsPerPixel
    /// divide by these values. The fitting points are then recounted for the current plot rect.
    /// </summary>
    internal static unsafe void ChartCtrlBaseSetPixelsPerPoint(ChartCtrlBase* b, int xPixels, int yPixels)
    {
        if (xPixels == 0)
        {
            xPixels = 1;
        }
        if (yPixels == 0)
        {
            yPixels = 1;
        }
        *(int*)((byte*)b + 124) = xPixels;
        *(int*)((byte*)b + 128) = yPixels;
        ChartCtrlBaseCountFittingPoints(b, (CRect*)((byte*)b + 172));
    }

    /// <summary>
    /// Each origin is held in two places, 148 and 288 for X, or 152 and 292 for Y, and the two are
    /// always written together.
    /// </summary>
    internal static unsafe void ChartCtrlBaseSetXOrigin(ChartCtrlBase* b, int xOrigin)
    {
        *(int*)((byte*)b + 148) = xOrigin;
        *(int*)((byte*)b + 288) = xOrigin;
    }

    internal static unsafe void ChartCtrlBaseSetYOrigin(ChartCtrlBase* b, int yOrigin)
    {
        *(int*)((byte*)b + 152) = yOrigin;
        *(int*)((byte*)b + 292) = yOrigin;
    }

    /// <summary>
    /// For each axis, when its flag at 412 or 420 is set and a history exists, the total at 416 or
    /// 424 is refreshed from the history's entry count. The visible count at 132 or 136 is that
    /// total minus the origin at 404 or 408, floored at zero. Example: 120 entries with origin 100
    /// give 20, while origin 130 gives 0.
    /// </summary>
    internal static unsafe void ChartCtrlBaseUpdateVisibleCounts(ChartCtrlBase* b)
    {
        int count;
        ChartHistory* history = ChartCtrlBaseGetHistory(b);
        if (*(int*)((byte*)b + 412) != 0 && history != null)
        {
            *(int*)((byte*)b + 416) = ChartDataGetCount((ChartData*)history);
        }
        count = *(int*)((byte*)b + 416) - *(int*)((byte*)b + 404);
        *(int*)((byte*)b + 132) = count;
        if (count < 0)
        {
            *(int*)((byte*)b + 132) = 0;
        }
        if (*(int*)((byte*)b + 420) != 0 && history != null)
        {
            *(int*)((byte*)b + 424) = ChartDataGetCount((ChartData*)history);
        }
        count = *(int*)((byte*)b + 424) - *(int*)((byte*)b + 408);
        *(int*)((byte*)b + 136) = count;
        if (count < 0)
        {
            *(int*)((byte*)b + 136) = 0;
        }
    }

    /// <summary>
    /// Width is pixels per point times either the visible count (fixed X) or the fitting count,
    /// raised to at least the plot width; height is built the same way from the Y values. Example:
    /// 3 pixels per point and 50 visible give 150, which a plot width of 200 raises to 200.
    /// </summary>
    internal static unsafe void ChartCtrlBaseGetBitmapSize(ChartCtrlBase* b, int* bmpWidth, int* bmpHeight)
    {
        int width;
        int height;
        int plotHeight;
        ChartCtrlBase.SCALE_TYPE scaleType = (ChartCtrlBase.SCALE_TYPE)(*(int*)((byte*)b + 248));
        if ((scaleType & ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_X) != ChartCtrlBase.SCALE_TYPE.SCALE_NONE)
        {
            width = *(int*)((byte*)b + 132);
        }
        else
        {
            width = *(int*)((byte*)b + 140);
        }
        width = *(int*)((byte*)b + 124) * width;
        height = *(int*)((byte*)b + 172 + 8) - *(int*)((byte*)b + 172);
        if (width < height)
        {
            width = height;
        }
        if ((scaleType & ChartCtrlBase.SCALE_TYPE.SCALE_FIXED_Y) != ChartCtrlBase.SCALE_TYPE.SCALE_NONE)
        {
            height = *(int*)((byte*)b + 136);
        }
        else
        {
            height = *(int*)((byte*)b + 144);
        }
        height = *(int*)((byte*)b + 128) * height;
        plotHeight = *(int*)((byte*)b + 172 + 12) - *(int*)((byte*)b + 172 + 4);
        if (height < plotHeight)
        {
            height = plotHeight;
        }
        *bmpWidth = width;
        *bmpHeight = height;
    }

    /// <summary>
    /// X is scrolled before Y, each with the same third argument of 1 that
    /// ChartCtrlBaseSetScaleType passes.
    /// </summary>
    internal static unsafe void ChartCtrlBaseScrollToEnd(ChartCtrlBase* b)
    {
        ChartCtrlBaseScrollAxisToEnd(b, 0, 1);
        ChartCtrlBaseScrollAxisToEnd(b, 1, 1);
    }

    internal static unsafe void agjl(ChartCtrlBase* b, CPoint* ptClient, CPoint* ptAxis, ChartData._tChartDataEntry* pEntry)
    {
    }

    /// <summary>
    /// CleanupChartCtrl is queued with _atexit_m, so it runs at exit and not here.
    /// </summary>
    internal static unsafe void RegisterChartCtrlCleanup()
    {
        _atexit_m(&CleanupChartCtrl);
    }

    /// <summary>
    /// The new region handle goes straight to GdiObjectAttach, whose result is returned.
    /// </summary>
    internal static unsafe int RgnCreateRectRgn(CRgn* b, int x1, int y1, int x2, int y2)
    {
        return GdiObjectAttach((CGdiObject*)b, (void*)CreateRectRgn(x1, y1, x2, y2));
    }

    /// <summary>
    /// The device handle is the int at offset 4 of the device context wrapper.
    /// </summary>
    internal static unsafe uint DcSetPixel(CDC* b, int x, int y, uint crColor)
    {
        return SetPixel(*(int*)((byte*)b + 4), x, y, crColor);
    }

    /// <summary>
    /// ChartDataAddEntry keeps this value at the largest entry value seen since the first entry.
    /// </summary>
    internal static unsafe double ChartDataGetMaxValue(ChartData* b)
    {
        return *(double*)((byte*)b + 32);
    }

    /// <summary>
    /// ChartCtrlBaseGetPointSize and BarChartCtrlGetPointSize read these back: size plus gap per
    /// axis, so bar 10 with gap 4 gives 14 pixels per point.
    /// </summary>
    internal static unsafe void BarChartCtrlSetBarSizes(BarChartCtrl* b, uint vBarSize, uint vBarGap, uint hBarSize, uint hBarGap)
    {
        *(int*)((byte*)b + 444) = (int)vBarSize;
        *(int*)((byte*)b + 448) = (int)vBarGap;
        *(int*)((byte*)b + 452) = (int)hBarSize;
        *(int*)((byte*)b + 456) = (int)hBarGap;
    }

    internal static unsafe void BarChartCtrlSetBarStyle(BarChartCtrl* b, BarChartCtrl.BAR_STYLE style, int bRoundCorner)
    {
        *(int*)((byte*)b + 464) = (int)style;
        *(int*)((byte*)b + 460) = bRoundCorner;
    }

    /// <summary>
    /// The base init runs first; the 1 at 380 is written afterwards, so it is not overwritten by
    /// that init.
    /// </summary>
    internal static unsafe void BarChartCtrlInit(BarChartCtrl* b)
    {
        ChartCtrlBaseInit((ChartCtrlBase*)b);
        *(int*)((byte*)b + 380) = 1;
    }

    internal static unsafe void BarChartCtrlGetPointSize(BarChartCtrl* b, int* xPixels, int* yPixels)
    {
        *xPixels = *(int*)((byte*)b + 448) + *(int*)((byte*)b + 444);
        *yPixels = *(int*)((byte*)b + 456) + *(int*)((byte*)b + 452);
    }

    /// <summary>
    /// 16 pixels are reserved below the plot before fitting. The grid fit runs first and the point
    /// fit second, so the rect ends up on whole points, and ChartCtrlBaseCountFittingPoints then sees the final size.
    /// </summary>
    internal static unsafe void BarChartCtrlCalcLayout(BarChartCtrl* b)
    {
        ChartCtrlBaseCalcLayout((ChartCtrlBase*)b);
        int* bottom = (int*)((byte*)b + 184);
        *bottom -= 16;
        ChartCtrlBaseFitPlotToGrid((ChartCtrlBase*)b);
        ChartCtrlBaseFitPlotToPoints((ChartCtrlBase*)b);
        ChartCtrlBaseCountFittingPoints((ChartCtrlBase*)b, (CRect*)((byte*)b + 172));
    }

    /// <summary>
    /// The base X axis title rect is moved down 14 pixels with its height unchanged.
    /// </summary>
    internal static unsafe void BarChartCtrlGetXAxisRect(BarChartCtrl* b, CRect* xAxisRect)
    {
        ChartCtrlBaseGetXAxisTitleRect((ChartCtrlBase*)b, xAxisRect);
        *(int*)((byte*)xAxisRect + 4) += 14;
        *(int*)((byte*)xAxisRect + 12) += 14;
    }

    /// <summary>
    /// This overrides the style set by BarChartCtrlSetBarStyle. Adjust-X mode gets style 0, any other mode gets style
    /// 1, and rounded corners are always turned on.
    /// </summary>
    internal static unsafe void BarChartCtrlSetScaleType(BarChartCtrl* b, ChartCtrlBase.SCALE_TYPE scaleType)
    {
        ChartCtrlBaseSetScaleType((ChartCtrlBase*)b, scaleType);
        if (scaleType == ChartCtrlBase.SCALE_TYPE.SCALE_ADJUST_X_AXIS)
        {
            *(int*)((byte*)b + 464) = 0;
            *(int*)((byte*)b + 460) = 1;
            return;
        }
        *(int*)((byte*)b + 464) = 1;
        *(int*)((byte*)b + 460) = 1;
    }

    /// <summary>
    /// Draws a bar as a frame plus one-pixel lines whose colour runs between the ScaleColorPercent shade (86)
    /// and the base colour. The channels are read as a COLORREF, red in the low byte.
    /// </summary>
    internal static unsafe void BarChartCtrlDrawGradientBar(BarChartCtrl* b, CDC* pDC, int x, int y, int areaWidth, int areaHeight, uint areaColor, int bVert)
    {
        DcSetBkMode(pDC, 1);
        // The full area is filled first in the 100 percent shade, and the line loops then cover
        // the inside. In the vertical case the left, right and bottom one-pixel edges keep the
        // frame colour. In the horizontal case the outer columns and the top and bottom rows do.
        uint frameColor = ScaleColorPercent(areaColor, 100u);
        DcFillSolidRect(pDC, x, y, areaWidth, areaHeight, frameColor);
        uint darkColor = ScaleColorPercent(areaColor, 86u);
        // Channels are taken from bits 0 to 7, 8 to 15 and 16 to 23, and later reassembled in the
        // same order.
        int darkRed = (byte)darkColor;
        int darkGreen = (byte)((ushort)darkColor >> 8);
        int darkBlue = (byte)(darkColor >> 16);
        int baseRed = (byte)areaColor;
        int baseGreen = (byte)((ushort)areaColor >> 8);
        int baseBlue = (byte)(areaColor >> 16);
        // Vertical bars are painted row by row from i equal to height minus 2 down to row 0. Each
        // row's channel is dark plus (base minus dark) times i over the height, kept in a running
        // product instead of multiplying each row. Example: dark 60, base 100, height 20 gives 96
        // at row 18 and 60 at row 0.
        if (bVert != 0)
        {
            x++;
            areaWidth -= 2;
            int lineWidth = areaWidth;
            int i = areaHeight - 2;
            if (i >= 0)
            {
                int half = areaHeight / 2;
                int accBlue = (baseBlue - darkBlue) * i;
                int accGreen = (baseGreen - darkGreen) * i;
                int accRed = (baseRed - darkRed) * i;
                int stepBlue = darkBlue - baseBlue;
                int stepGreen = darkGreen - baseGreen;
                int stepRed = darkRed - baseRed;
                // Rows below the middle pass through BlendColors with white (16777215) and an amount of i
                // * 5 + 32, capped at 100. Example: height 20 starts at 122, so 100, and reaches
                // 87 at row 11.
                int highlight = i * 5 + 32;
                while (true)
                {
                    int red = accRed / areaHeight + darkRed;
                    int green = accGreen / areaHeight + darkGreen;
                    int blue = accBlue / areaHeight + darkBlue;
                    uint lineColor;
                    if (i > half)
                    {
                        int amount = (highlight > 100) ? 100 : highlight;
                        uint shadeColor = ((uint)(byte)blue << 8 | (uint)(byte)green) << 8 | (uint)(byte)red;
                        lineColor = BlendColors(shadeColor, 16777215u, (uint)amount);
                    }
                    else
                    {
                        lineColor = ((uint)(byte)blue << 8 | (uint)(byte)green) << 8 | (uint)(byte)red;
                    }
                    // Each row is one pixel high and as wide as the inset area.
                    DcFillSolidRect(pDC, x, i + y, lineWidth, 1, lineColor);
                    i--;
                    accRed += stepRed;
                    accGreen += stepGreen;
                    accBlue += stepBlue;
                    highlight -= 5;
                    if (i < 0)
                    {
                        return;
                    }
                }
            }
        }
        else
        {
            // Horizontal bars are painted column by column from 1 to width minus 2, each channel
            // being dark plus (base minus dark) times i over the width. Columns left of the middle
            // are blended with the same 5 times i plus 32 amount, capped at 100. Example: width 30
            // blends columns 1 to 14, from 37 up to 100.
            y++;
            areaHeight -= 2;
            int i = 1;
            int last = areaWidth - 2;
            if (1 <= last)
            {
                int half = areaWidth / 2;
                int stepBlue = baseBlue - darkBlue;
                int accBlue = stepBlue;
                int stepGreen = baseGreen - darkGreen;
                int accGreen = stepGreen;
                int stepRed = baseRed - darkRed;
                int accRed = stepRed;
                int highlight = 37;
                while (true)
                {
                    int red = accRed / areaWidth + darkRed;
                    int green = accGreen / areaWidth + darkGreen;
                    int blue = accBlue / areaWidth + darkBlue;
                    uint lineColor;
                    if (i < half)
                    {
                        int amount = (highlight > 100) ? 100 : highlight;
                        uint shadeColor = ((uint)(byte)blue << 8 | (uint)(byte)green) << 8 | (uint)(byte)red;
                        lineColor = BlendColors(shadeColor, 16777215u, (uint)amount);
                    }
                    else
                    {
                        lineColor = ((uint)(byte)blue << 8 | (uint)(byte)green) << 8 | (uint)(byte)red;
                    }
                    DcFillSolidRect(pDC, i + x, y, 1, areaHeight, lineColor);
                    i++;
                    accRed += stepRed;
                    accGreen += stepGreen;
                    accBlue += stepBlue;
                    highlight += 5;
                    if (i > last)
                    {
                        return;
                    }
                }
            }
        }
    }

    /// <summary>
    /// _time64 with a null argument returns the current time in seconds, stored as the 64-bit
    /// value.
    /// </summary>
    internal static unsafe ATL.CTime* CTimeGetCurrentTime(ATL.CTime* b)
    {
        *(long*)b = _time64(null);
        return b;
    }

    /// <summary>
    /// The parameterless overload sets the value to zero; the other stores the given time as is.
    /// </summary>
    internal static unsafe ATL.CTime* CTimeConstruct(ATL.CTime* b)
    {
        *(long*)b = 0L;
        return b;
    }

    internal static unsafe ATL.CTime* CTimeConstruct(ATL.CTime* b, long time)
    {
        *(long*)b = time;
        return b;
    }

    /// <summary>
    /// The element count is the int at offset 8. ObArrayAdd appends at that index through
    /// ObArraySetAtGrow and returns the index it used.
    /// </summary>
    internal static unsafe int ObArrayGetSize(CObArray* b)
    {
        return *(int*)((byte*)b + 8);
    }

    internal static unsafe void ObArrayRemoveAll(CObArray* b)
    {
        // Passing -1 as the growth argument keeps the array's growth setting while emptying it.
        ObArraySetSize(b, 0, -1);
    }

    internal static unsafe int ObArrayAdd(CObArray* b, CObject* newElement)
    {
        int index = *(int*)((byte*)b + 8);
        ObArraySetAtGrow(b, index, newElement);
        return index;
    }

    internal static unsafe void RegisterChartDataCleanup()
    {
        _atexit_m(&CleanupChartData);
    }

    /// <summary>
    /// This flag at 64 makes ChartHistoryAddEntry save a copy of each record as it closes.
    /// </summary>
    internal static unsafe int ChartHistoryIsKeepingRecords(ChartHistory* b)
    {
        return *(int*)((byte*)b + 64);
    }

    /// <summary>
    /// Only the string at the start of the entry is constructed; the double and ints after it are
    /// left as they are.
    /// </summary>
    internal static unsafe ChartData._tChartDataEntry* ChartDataEntryConstruct(ChartData._tChartDataEntry* b)
    {
        CStringConstruct((ATL.CStringT*)b);
        return b;
    }

    internal static unsafe void ChartDataEntryDestruct(ChartData._tChartDataEntry* b)
    {
        CStringDestruct((ATL.CStringT*)b);
    }

    /// <summary>
    /// Copies the entry into a new 32-byte block: the string, the double at 8 and the three ints at
    /// 16 to 24. It is appended at the array's current size, which is also the count
    /// ChartDataGetCount reads at 16. The largest value at 32 follows the entries, so values 5, 3,
    /// 9 leave 9, and viewers are notified last with bRepaint.
    /// </summary>
    internal static unsafe void ChartDataAddEntry(ChartData* b, ChartData._tChartDataEntry* pData, int bLast, int bRepaint)
    {
        // Emptiness is checked before the append changes the count, so the first entry sets the
        // largest value instead of being compared with an old one.
        int isFirst = (*(int*)((byte*)b + 16) == 0) ? 1 : 0;
        ChartData._tChartDataEntry* entry;
        ChartData._tChartDataEntry* memory = (ChartData._tChartDataEntry*)@new(32u);
        if (memory != null)
        {
            CStringConstruct((ATL.CStringT*)memory);
            entry = memory;
        }
        else
        {
            entry = null;
        }
        CStringAssign((ATL.CStringT*)entry, (ATL.CStringT*)pData);
        *(double*)((byte*)entry + 8) = *(double*)((byte*)pData + 8);
        *(int*)((byte*)entry + 16) = *(int*)((byte*)pData + 16);
        *(int*)((byte*)entry + 20) = *(int*)((byte*)pData + 20);
        *(int*)((byte*)entry + 24) = *(int*)((byte*)pData + 24);
        ObArraySetAtGrow((CObArray*)((byte*)b + 8), *(int*)((byte*)b + 8 + 8), (CObject*)entry);
        if (isFirst != 0)
        {
            *(double*)((byte*)b + 32) = *(double*)((byte*)pData + 8);
        }
        else if (*(double*)((byte*)b + 32) < *(double*)((byte*)pData + 8))
        {
            *(double*)((byte*)b + 32) = *(double*)((byte*)pData + 8);
        }
        ChartDataNotifyViewers(b, bRepaint);
    }

    /// <summary>
    /// Destroys the entry, and frees its memory only when bit 0 of flags is set. ChartHistoryRecordDeletingDestructor follows the same
    /// rule.
    /// </summary>
    internal static unsafe void* ChartDataEntryDeletingDestructor(ChartData._tChartDataEntry* b, uint flags)
    {
        // The string is destroyed in every case; the block is freed only when bit 0 of flags is
        // set.
        CStringDestruct((ATL.CStringT*)b);
        if ((flags & 1u) != 0u)
        {
            delete((void*)b);
        }
        return (void*)b;
    }

    internal static unsafe int ChartDataGetCount(ChartData* b)
    {
        return *(int*)((byte*)b + 16);
    }

    /// <summary>
    /// Only the data embedded at offset 8 of the record is destroyed.
    /// </summary>
    internal static unsafe void ChartHistoryRecordDestruct(ChartHistoryRecord* b)
    {
        ChartDataDestruct((ChartData*)((byte*)b + 8));
    }

    /// <summary>
    /// A record that was closed by the previous call is finished with ChartDataClear before anything else.
    /// ChartDataAddEntry runs before ChartHistorySaveRecord, so the record it builds ends with this entry.
    /// </summary>
    internal static unsafe void ChartHistoryAddEntry(ChartHistory* b, ChartData._tChartDataEntry* pData, int bLastInTheRecord, int bRepaint)
    {
        if (*(int*)((byte*)b + 68) != 0)
        {
            ChartDataClear((ChartData*)b, 1);
            *(int*)((byte*)b + 68) = 0;
        }
        ChartDataAddEntry((ChartData*)b, pData, bLastInTheRecord, bRepaint);
        // Only the last entry of a record sets the closed flag, so a finished record stays in the
        // data until the next entry arrives and clears it.
        if (bLastInTheRecord != 0)
        {
            *(int*)((byte*)b + 68) = 1;
            if (*(int*)((byte*)b + 64) != 0)
            {
                ChartHistorySaveRecord(b);
            }
        }
    }

    /// <summary>
    /// Nothing happens when there are no entries. If ChartHistoryRecordConstruct throws, the 72-byte block is freed in
    /// finally. The record is then filled from this data and appended at 76.
    /// </summary>
    internal static unsafe void ChartHistorySaveRecord(ChartHistory* b)
    {
        if (ChartDataGetCount((ChartData*)b) > 0)
        {
            ChartHistoryRecord* record;
            ChartHistoryRecord* memory = (ChartHistoryRecord*)@new(72u);
            bool constructed = false;
            try
            {
                if (memory != null)
                {
                    record = ChartHistoryRecordConstruct(memory);
                }
                else
                {
                    record = null;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    delete((void*)memory);
                }
            }
            // The new record gets a copy of this data and is appended at the size of the array at
            // 76, read from 84.
            ChartHistoryRecordCopyData(record, (ChartData*)b);
            ObArraySetAtGrow((CObArray*)((byte*)b + 76), *(int*)((byte*)b + 76 + 8), (CObject*)record);
        }
    }

    internal static unsafe void* ChartHistoryRecordDeletingDestructor(ChartHistoryRecord* b, uint flags)
    {
        ChartHistoryRecordDestruct(b);
        if ((flags & 1u) != 0u)
        {
            delete((void*)b);
        }
        return (void*)b;
    }

    /// <summary>
    /// All three words at zero mean an empty list with no storage; size and capacity both read as
    /// 0.
    /// </summary>
    internal static unsafe std.vector_ChartCtrlBase_ptr* ChartVectorInit(std.vector_ChartCtrlBase_ptr* b)
    {
        *(int*)b = 0;
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    /// <summary>
    /// Storage is freed only when the begin word is set; the three words are zeroed in any case.
    /// ChartVectorTidy does exactly the same.
    /// </summary>
    internal static unsafe void ChartVectorDestroy(std.vector_ChartCtrlBase_ptr* b)
    {
        if (*(int*)b != 0)
        {
            ContainerBaseOrphanAll((std._Container_base0*)b);
            delete((void*)*(int*)b);
        }
        *(int*)b = 0;
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
    }

    /// <summary>
    /// An iterator is a bare pointer: Begin copies the first slot and End the one-past-last slot.
    /// </summary>
    internal static unsafe std.vector_ChartCtrlBase_ptr_iterator* ChartVectorBegin(std.vector_ChartCtrlBase_ptr* b, std.vector_ChartCtrlBase_ptr_iterator* result)
    {
        *(int*)result = *(int*)b;
        return result;
    }

    internal static unsafe std.vector_ChartCtrlBase_ptr_iterator* ChartVectorEnd(std.vector_ChartCtrlBase_ptr* b, std.vector_ChartCtrlBase_ptr_iterator* result)
    {
        *(int*)result = *(int*)((byte*)b + 4);
        return result;
    }

    /// <summary>
    /// When _Val points into this list's own storage, its index is taken before ChartCtrlVectorReserve runs. Growth
    /// can move the storage, so the source is then reread from the new buffer.
    /// </summary>
    internal static unsafe void ChartVectorPushBack(std.vector_ChartCtrlBase_ptr* b, ChartCtrlBase** _Val)
    {
        uint end = (uint)*(int*)((byte*)b + 4);
        if ((uint)_Val < end && (uint)*(int*)b <= (uint)_Val)
        {
            // The index is the byte offset divided by the 4-byte pointer size, so an offset of 12
            // gives 3.
            uint index = (uint)(((int)_Val - *(int*)b) >> 2);
            // Storage grows only when end has reached the capacity end.
            if ((int)end == *(int*)((byte*)b + 8))
            {
                ChartCtrlVectorReserve(b, 1u);
            }
            // The destination is the end slot read again after any growth, and the source comes
            // from the index, not from the old _Val address.
            ChartVectorConsValFromStorage((std.allocator_ChartCtrlBase_ptr*)((byte*)b + 12), (ChartCtrlBase**)*(int*)((byte*)b + 4), (ChartCtrlBase**)((int)(index * 4u) + *(int*)b));
            *(int*)((byte*)b + 4) = *(int*)((byte*)b + 4) + 4;
            return;
        }
        // A value from outside the list needs no index; its pointer stays valid across the growth.
        if ((int)end == *(int*)((byte*)b + 8))
        {
            ChartCtrlVectorReserve(b, 1u);
        }
        ChartVectorConsVal((std.allocator_ChartCtrlBase_ptr*)((byte*)b + 12), (ChartCtrlBase**)*(int*)((byte*)b + 4), _Val);
        *(int*)((byte*)b + 4) = *(int*)((byte*)b + 4) + 4;
    }

    internal static unsafe ChartCtrlBase** ChartVectorIteratorDeref(std.vector_ChartCtrlBase_ptr_iterator* b)
    {
        return (ChartCtrlBase**)*(int*)b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ChartVectorConstIteratorNotEqual(std.vector_ChartCtrlBase_ptr_const_iterator* b, std.vector_ChartCtrlBase_ptr_const_iterator* _Right)
    {
        return *(int*)b != *(int*)_Right;
    }

    internal static unsafe void ChartVectorOrphanRange(std.vector_ChartCtrlBase_ptr* b, ChartCtrlBase** _First, ChartCtrlBase** _Last)
    {
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ChartVectorInside(std.vector_ChartCtrlBase_ptr* b, ChartCtrlBase** _Ptr)
    {
        // The range is half-open, so the end slot itself does not count as inside.
        return (uint)_Ptr < (uint)*(int*)((byte*)b + 4) && (uint)*(int*)b <= (uint)_Ptr;
    }

    internal static unsafe void ChartVectorTidy(std.vector_ChartCtrlBase_ptr* b)
    {
        if (*(int*)b != 0)
        {
            ContainerBaseOrphanAll((std._Container_base0*)b);
            delete((void*)*(int*)b);
        }
        *(int*)b = 0;
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
    }

    internal static unsafe void ChartVectorDestroyRange(std.vector_ChartCtrlBase_ptr* b, ChartCtrlBase** _First, ChartCtrlBase** _Last)
    {
    }

    internal static unsafe std._Vector_val_ChartCtrlBase_ptr* ChartVectorValInit(std._Vector_val_ChartCtrlBase_ptr* b, std.allocator_ChartCtrlBase_ptr* _Al)
    {
        *(int*)b = 0;
        *(int*)((byte*)b + 4) = 0;
        *(int*)((byte*)b + 8) = 0;
        return b;
    }

    internal static unsafe void ChartVectorValDestroy(std._Vector_val_ChartCtrlBase_ptr* b)
    {
    }

    internal static unsafe std.allocator_ChartCtrlBase_ptr* ChartAllocatorInit(std.allocator_ChartCtrlBase_ptr* b)
    {
        return b;
    }

    [SpecialName]
    internal static unsafe std.allocator_ChartCtrlBase_ptr* ChartAllocatorInit(std.allocator_ChartCtrlBase_ptr* b, std.allocator_ChartCtrlBase_ptr* _Right)
    {
        return b;
    }

    internal static unsafe std.vector_ChartCtrlBase_ptr_iterator* ChartVectorIteratorInit(std.vector_ChartCtrlBase_ptr_iterator* b, ChartCtrlBase** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)b = (int)_Parg;
        return b;
    }

    internal static unsafe std.vector_ChartCtrlBase_ptr_iterator* ChartVectorIteratorIncrement(std.vector_ChartCtrlBase_ptr_iterator* b)
    {
        *(int*)b = *(int*)b + 4;
        return b;
    }

    internal static unsafe ChartCtrlBase** ChartVectorConstIteratorDeref(std.vector_ChartCtrlBase_ptr_const_iterator* b)
    {
        return (ChartCtrlBase**)*(int*)b;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ChartVectorConstIteratorEqual(std.vector_ChartCtrlBase_ptr_const_iterator* b, std.vector_ChartCtrlBase_ptr_const_iterator* _Right)
    {
        return *(int*)b == *(int*)_Right;
    }

    /// <summary>
    /// Counts are byte distances divided by 4, so 40 bytes give 10; ChartVectorSize measures to end
    /// and this one to the capacity end.
    /// </summary>
    internal static unsafe uint ChartVectorCapacity(std.vector_ChartCtrlBase_ptr* b)
    {
        return (uint)(*(int*)((byte*)b + 8) - *(int*)b) / 4u;
    }

    internal static unsafe uint ChartVectorSize(std.vector_ChartCtrlBase_ptr* b)
    {
        return (uint)(*(int*)((byte*)b + 4) - *(int*)b) / 4u;
    }

    internal static unsafe uint ChartVectorMaxSize(std.vector_ChartCtrlBase_ptr* b)
    {
        return 1073741823u;
    }

    /// <summary>
    /// The new capacity is the old one plus half of it, or the requested count if that is larger.
    /// Example: 10 grows to 15, and 0 gives 0, so a request for 1 wins. If adding half would pass
    /// the maximum, grown becomes 0 and the request is used.
    /// </summary>
    internal static unsafe uint ChartVectorGrowTo(std.vector_ChartCtrlBase_ptr* b, uint _Count)
    {
        uint capacity = (uint)(*(int*)((byte*)b + 8) - *(int*)b) / 4u;
        uint half = capacity >> 1;
        unchecked
        {
            uint grown = (1073741823u - half < capacity) ? 0u : (half + capacity);
            return (grown >= _Count) ? grown : _Count;
        }
    }

    /// <summary>
    /// The element count argument is not needed to free the block.
    /// </summary>
    internal static unsafe void ChartAllocatorDeallocate(std.allocator_ChartCtrlBase_ptr* b, ChartCtrlBase** _Ptr, uint __unnamed001)
    {
        delete((void*)_Ptr);
    }

    internal static unsafe std.vector_ChartCtrlBase_ptr_const_iterator* ChartVectorConstIteratorInit(std.vector_ChartCtrlBase_ptr_const_iterator* b, ChartCtrlBase** _Parg, std._Container_base0* _Pvector)
    {
        *(int*)b = (int)_Parg;
        return b;
    }

    internal static unsafe std.vector_ChartCtrlBase_ptr_const_iterator* ChartVectorConstIteratorIncrement(std.vector_ChartCtrlBase_ptr_const_iterator* b)
    {
        *(int*)b = *(int*)b + 4;
        return b;
    }

    internal static unsafe void ChartVectorConstIteratorCompat(std.vector_ChartCtrlBase_ptr_const_iterator* b, std.vector_ChartCtrlBase_ptr_const_iterator* _Right)
    {
    }

    /// <summary>
    /// The allocation is passed on with a null hint.
    /// </summary>
    internal static unsafe ChartCtrlBase** ChartAllocatorAllocate(std.allocator_ChartCtrlBase_ptr* b, uint _Count)
    {
        return StdAllocateChartCtrlPtrs(_Count, null);
    }

    internal static unsafe uint ChartAllocatorMaxSize(std.allocator_ChartCtrlBase_ptr* b)
    {
        return 1073741823u;
    }

    /// <summary>
    /// Returns the pointer as given; ForwardChartPointerArgument does the same.
    /// </summary>
    internal static unsafe ChartCtrlBase** ForwardChartPointer(ChartCtrlBase** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// The copy is skipped when the destination is null. ChartVectorConsVal and ChartAllocatorConstruct do the same.
    /// </summary>
    internal static unsafe void ChartVectorConsValFromStorage(std.allocator_ChartCtrlBase_ptr* _Alval, ChartCtrlBase** _Pdest, ChartCtrlBase** _Src)
    {
        ChartCtrlBase** memory = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory, (void*)_Pdest);
            }
        }
    }

    internal static unsafe void ChartVectorConsVal(std.allocator_ChartCtrlBase_ptr* _Alval, ChartCtrlBase** _Pdest, ChartCtrlBase** _Src)
    {
        ChartCtrlBase** memory = _Pdest;
        bool constructed = false;
        try
        {
            if (_Pdest != null)
            {
                *(int*)_Pdest = *(int*)_Src;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory, (void*)_Pdest);
            }
        }
    }

    /// <summary>
    /// Byte count is rounded down to whole pointers, for example three pointers give 12 bytes.
    /// memmove copes with overlapping ranges, and the return is the slot after the last one copied.
    /// </summary>
    internal static unsafe ChartCtrlBase** UninitializedMoveChartPointers(ChartCtrlBase** _First, ChartCtrlBase** _Last, ChartCtrlBase** _Dest)
    {
        uint byteCount = (uint)(((int)_Last - (int)_First) / 4) << 2;
        memmove(_Dest, _First, byteCount);
        return (ChartCtrlBase**)((byte*)_Dest + (int)byteCount);
    }

    internal static unsafe void DestroyChartPointerRange(ChartCtrlBase** _First, ChartCtrlBase** _Last, std.allocator_ChartCtrlBase_ptr* _Al)
    {
    }

    /// <summary>
    /// Same copy as UninitializedMoveChartPointers, taking the end position from memmove's returned
    /// destination.
    /// </summary>
    internal static unsafe ChartCtrlBase** ChartVectorUmove(std.vector_ChartCtrlBase_ptr* b, ChartCtrlBase** _First, ChartCtrlBase** _Last, ChartCtrlBase** _Ptr)
    {
        uint byteCount = (uint)(((int)_Last - (int)_First) / 4) << 2;
        return (ChartCtrlBase**)((byte*)memmove(_Ptr, _First, byteCount) + (int)byteCount);
    }

    /// <summary>
    /// Same copy rule as ChartVectorConsVal: one pointer is stored into the slot, and a null slot
    /// skips the write.
    /// </summary>
    internal static unsafe void ChartAllocatorConstruct(std.allocator_ChartCtrlBase_ptr* b, ChartCtrlBase** _Ptr, ChartCtrlBase** _Val)
    {
        ChartCtrlBase** memory = _Ptr;
        bool constructed = false;
        try
        {
            if (_Ptr != null)
            {
                *(int*)_Ptr = *(int*)_Val;
            }
            constructed = true;
        }
        finally
        {
            if (!constructed)
            {
                delete((void*)memory, (void*)_Ptr);
            }
        }
    }

    internal static unsafe ChartCtrlBase** ForwardChartPointerArgument(ChartCtrlBase** _Arg)
    {
        return _Arg;
    }
}
