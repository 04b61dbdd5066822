using System;
using System.Collections.Generic;

// The dialogs' own code that the first commit calls but does not contain: the message maps of the
// skinned dialog bases (CusBaseDlg, CusTabControl, CBaseDlg), the about dialogs, the Wi-Fi Direct
// main and open-app dialogs, the log dialog and the bandwidth manager's option and error dialogs;
// the bases' handlers; the CMainFrame tray-list writer; CBCMBitmapButton::SubclassDlgItem; and the
// atexit destructors of the module's static objects.
internal unsafe partial class Module1
{
    // Messages in the maps below: 0x2 WM_DESTROY, 0xF WM_PAINT, 0x2B WM_DRAWITEM, 0x37
    // WM_QUERYDRAGICON, 0x46 WM_WINDOWPOSCHANGING, 0x113 WM_TIMER, 0x201 WM_LBUTTONDOWN; TCN_SELCHANGE
    // is -551 (0xFFFFFDD9).
    private static unsafe AFX_MSGMAP* s_CusBaseDlgMessageMap, s_CusTabControlMessageMap, s_AboutDlgMessageMap, s_AboutPeerNetDlgMessageMap, s_BaseDlgMessageMap, s_HwhMainDlgMessageMap, s_HwhMainWfdDlgMessageMap, s_HwhOpenAppDlgMessageMap, s_LogDlgMessageMap, s_NbmErrorDlgMessageMap, s_NbmOptionsDlgMessageMap;

    /// <summary>
    /// A map with ON_WM_CTLCOLOR when onCtlColor is set: MFC sends every WM_CTLCOLORxxx
    /// (0x132..0x138) to the one handler, with nCtlColor = message - 0x132.
    /// </summary>
    internal static unsafe AFX_MSGMAP* MapWithCtlColor(delegate*<AFX_MSGMAP*> baseMap, void* onCtlColor, params AFX_MSGMAP_ENTRY[] entries)
    {
        var all = new List<AFX_MSGMAP_ENTRY>(entries);
        for (uint msg = 0x132; onCtlColor != null && msg <= 0x138; msg++)
        {
            all.Add(Afx.On(msg, AfxSig.hbr, onCtlColor));
        }
        return Afx.Map(baseMap, all.ToArray());
    }

    // ---- CusBaseDlg, the skinned dialog base (caption buttons at +184 and +360) ----

    internal static unsafe AFX_MSGMAP* CusBaseDlgGetThisMessageMap()
    {
        return s_CusBaseDlgMessageMap != null ? s_CusBaseDlgMessageMap : s_CusBaseDlgMessageMap = Afx.Map(null,
            Afx.On(0x002B, AfxSig.v_i_dis, (void*)(delegate*<CusBaseDlg*, int, tagDRAWITEMSTRUCT*, void>)&CusBaseDlgOnDrawItem));
    }

    /// <summary>CusBaseDlg::Initialize, the hook run before the controls are set up: the base has nothing to do.</summary>
    internal static unsafe void CusBaseDlgInitialize(CusBaseDlg* @this)
    {
    }

    /// <summary>CusBaseDlg::InitControls: the caption buttons.</summary>
    internal static unsafe void CusBaseDlgInitControls(CusBaseDlg* @this)
    {
        InitCusBaseDlgButtons(@this);
    }

    internal static unsafe void CusBaseDlgSetOwnerDraw(CusBaseDlg* @this, int nID)
    {
        MakeStaticOwnerDraw(@this, nID);
    }

    /// <summary>CusBaseDlg::OnDrawItem: nothing is drawn here, the message goes on to the default.</summary>
    internal static unsafe void CusBaseDlgOnDrawItem(CusBaseDlg* @this, int nIDCtl, tagDRAWITEMSTRUCT* lpDrawItemStruct)
    {
        WndDefault((CWnd*)@this);
    }

    // ---- CusTabControl, the base of the two-tab main dialogs ----

    internal static unsafe AFX_MSGMAP* CusTabControlGetThisMessageMap()
    {
        return s_CusTabControlMessageMap != null ? s_CusTabControlMessageMap : s_CusTabControlMessageMap = Afx.Map(&CusBaseDlgGetThisMessageMap,
            Afx.On(0x000F, AfxSig.vv, (void*)(delegate*<CusTabControl*, void>)&CusTabControlOnPaint));
    }

    /// <summary>CusTabControl::OnInitDialog: the dialog's data, then the CusBaseDlg hooks.</summary>
    internal static unsafe int CusTabControlOnInitDialog(CusTabControl* @this)
    {
        DialogOnInitDialog((CDialog*)@this);
        CusBaseDlgInitialize((CusBaseDlg*)@this);
        CusBaseDlgInitControls((CusBaseDlg*)@this);
        return 1;
    }

    /// <summary>CusTabControl::OnPaint: no drawing here, the default validates the window.</summary>
    internal static unsafe void CusTabControlOnPaint(CusTabControl* @this)
    {
        WndDefault((CWnd*)@this);
    }

    // ---- CBaseDlg and the about dialogs ----

    internal static unsafe AFX_MSGMAP* BaseDlgGetThisMessageMap()
    {
        return s_BaseDlgMessageMap != null ? s_BaseDlgMessageMap : s_BaseDlgMessageMap = Afx.Map(null);
    }

    /// <summary>CBaseDlg::OnInitDialog.</summary>
    internal static unsafe int BaseDlgOnInitDialog(CBaseDlg* @this)
    {
        return DialogOnInitDialog((CDialog*)@this);
    }

    internal static unsafe AFX_MSGMAP* AboutDlgGetThisMessageMap()
    {
        return s_AboutDlgMessageMap != null ? s_AboutDlgMessageMap : s_AboutDlgMessageMap = Afx.Map(null);
    }

    internal static unsafe AFX_MSGMAP* AboutPeerNetDlgGetThisMessageMap()
    {
        return s_AboutPeerNetDlgMessageMap != null ? s_AboutPeerNetDlgMessageMap : s_AboutPeerNetDlgMessageMap = Afx.Map(&AboutDlgGetThisMessageMap);
    }

    private static Vtbl s_aboutDlg, s_aboutPeerNetDlg;

    /// <summary>The about dialogs' constructors: their maps and (empty) data exchange.</summary>
    internal static unsafe CAboutDlg* AboutDlgConstruct(CAboutDlg* @this)
    {
        *(int*)@this = (s_aboutDlg ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CAboutDlg*, AFX_MSGMAP*>)&GetAboutDlgMessageMap, DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<CAboutDlg*, CDataExchange*, void>)&AboutDlgDoDataExchange }.Register()).Id;
        return @this;
    }

    internal static unsafe CAboutPeerNetDlg* AboutPeerNetDlgConstruct(CAboutPeerNetDlg* @this)
    {
        *(int*)@this = (s_aboutPeerNetDlg ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CAboutPeerNetDlg*, AFX_MSGMAP*>)&GetAboutPeerNetDlgMessageMap, DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<CAboutPeerNetDlg*, CDataExchange*, void>)&AboutPeerNetDlgDoDataExchange }.Register()).Id;
        return @this;
    }

    /// <summary>
    /// The logical palette and the device bitmap of a packed DIB (BITMAPINFOHEADER, colour table,
    /// bits). 0 when there is no DIB or either object can't be made.
    /// </summary>
    internal static unsafe int AboutDlgCreateBitmapAndPalette(CAboutDlg* @this, byte* dib, CBitmap* bitmap, CPalette* palette)
    {
        if (dib == null)
        {
            return 0;
        }
        int bitCount = *(ushort*)(dib + 14);
        int colors = *(int*)(dib + 32) != 0 ? *(int*)(dib + 32) : bitCount <= 8 ? 1 << bitCount : 0;
        byte* logPalette = (byte*)@new((uint)(4 + 4 * Math.Max(colors, 1)));
        *(ushort*)logPalette = 0x300;
        *(ushort*)(logPalette + 2) = (ushort)colors;
        byte* rgbQuad = dib + *(int*)dib;
        for (int i = 0; i < colors; i++)
        {
            // RGBQUAD is blue, green, red; PALETTEENTRY is red, green, blue, flags.
            logPalette[4 + i * 4] = rgbQuad[i * 4 + 2];
            logPalette[5 + i * 4] = rgbQuad[i * 4 + 1];
            logPalette[6 + i * 4] = rgbQuad[i * 4];
            logPalette[7 + i * 4] = 0;
        }
        int ok = colors == 0 || CreatePaletteObject(palette, (tagLOGPALETTE*)logPalette) != 0 ? 1 : 0;
        delete(logPalette);
        if (ok != 0)
        {
            int hdc = GetDC(0);
            ok = GdiObjectAttach((CGdiObject*)bitmap, CreateCompatibleBitmap(hdc, *(int*)(dib + 4), Math.Abs(*(int*)(dib + 8))));
            ReleaseDC(0, hdc);
        }
        return ok;
    }

    // ---- HWHMainDlg and HWHMainWFDDlg: tab 1304 (hwnd +1324), page +572, tab buttons at +928/+1104 ----

    // Handlers whose MFC signatures (HCURSOR(), void(WINDOWPOS*)) have no AfxSig here go through lwl.
    private static unsafe int acynMsg(HWHMainDlg* @this, uint wParam, int lParam) => (int)HwhMainDlgOnQueryDragIcon(@this);
    private static unsafe int aczdMsg(HWHMainDlg* @this, uint wParam, int lParam) { HwhMainDlgOnWindowPosChanging(@this, (tagWINDOWPOS*)lParam); return 0; }
    private static unsafe int adbkMsg(HWHMainWFDDlg* @this, uint wParam, int lParam) => (int)HwhMainWfdDlgOnQueryDragIcon(@this);
    private static unsafe int adcaMsg(HWHMainWFDDlg* @this, uint wParam, int lParam) { HwhMainWfdDlgOnWindowPosChanging(@this, (tagWINDOWPOS*)lParam); return 0; }

    internal static unsafe AFX_MSGMAP* HwhMainDlgGetThisMessageMap()
    {
        return s_HwhMainDlgMessageMap != null ? s_HwhMainDlgMessageMap : s_HwhMainDlgMessageMap = MapWithCtlColor(&CusTabControlGetThisMessageMap, (void*)(delegate*<HWHMainDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&HwhMainDlgOnCtlColor,
            Afx.On(0x000F, AfxSig.vv, (void*)(delegate*<HWHMainDlg*, void>)&HwhMainDlgOnPaint),
            Afx.On(0x0037, AfxSig.lwl, (void*)(delegate*<HWHMainDlg*, uint, int, int>)&acynMsg),
            Afx.Notify(0xFFFFFDD9, 1304, (void*)(delegate*<HWHMainDlg*, tagNMHDR*, int*, void>)&HwhMainDlgOnTabSelChange),
            Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<HWHMainDlg*, uint, CPoint, void>)&HwhMainDlgOnLButtonDown),
            Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HWHMainDlg*, uint, void>)&HwhMainDlgOnTimer),
            Afx.On(0x0046, AfxSig.lwl, (void*)(delegate*<HWHMainDlg*, uint, int, int>)&aczdMsg));
    }

    internal static unsafe AFX_MSGMAP* HwhMainWfdDlgGetThisMessageMap()
    {
        return s_HwhMainWfdDlgMessageMap != null ? s_HwhMainWfdDlgMessageMap : s_HwhMainWfdDlgMessageMap = MapWithCtlColor(&CusTabControlGetThisMessageMap, (void*)(delegate*<HWHMainWFDDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&HwhMainWfdDlgOnCtlColor,
            Afx.On(0x000F, AfxSig.vv, (void*)(delegate*<HWHMainWFDDlg*, void>)&HwhMainWfdDlgOnPaint),
            Afx.On(0x0037, AfxSig.lwl, (void*)(delegate*<HWHMainWFDDlg*, uint, int, int>)&adbkMsg),
            Afx.Notify(0xFFFFFDD9, 1304, (void*)(delegate*<HWHMainWFDDlg*, tagNMHDR*, int*, void>)&HwhMainWfdDlgOnTabSelChange),
            Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<HWHMainWFDDlg*, uint, CPoint, void>)&HwhMainWfdDlgOnLButtonDown),
            Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HWHMainWFDDlg*, uint, void>)&HwhMainWfdDlgOnTimer),
            Afx.On(0x0046, AfxSig.lwl, (void*)(delegate*<HWHMainWFDDlg*, uint, int, int>)&adcaMsg));
    }

    /// <summary>
    /// The page of the current tab: the tab control's selection becomes the open page (+572), its
    /// page dialog shows and the two tab buttons show it pressed.
    /// </summary>
    internal static unsafe void HwhMainDlgShowCurrentTabPage(HWHMainDlg* @this)
    {
        ShowHwhTabPage((byte*)@this);
    }

    internal static unsafe void HwhMainWfdDlgShowCurrentTabPage(HWHMainWFDDlg* @this)
    {
        ShowHwhTabPage((byte*)@this);
    }

    private static unsafe void ShowHwhTabPage(byte* dlg)
    {
        int page = SendMessageW(*(int*)(dlg + 1324), 4875u, 0u, 0);
        if (page < 0)
        {
            return;
        }
        *(int*)(dlg + 572) = page;
        ShowHwhMainPage(dlg, page);
        SendMessageW(*(int*)(dlg + 960), 0xF3u, page == 0 ? 1u : 0u, 0);
        SendMessageW(*(int*)(dlg + 1136), 0xF3u, page == 1 ? 1u : 0u, 0);
    }

    /// <summary>Before closing: the 500 ms button timer 1001 set by OnInitDialog stops.</summary>
    internal static unsafe void HwhMainDlgStopButtonTimer(HWHMainDlg* @this)
    {
        KillTimer(*(int*)((byte*)@this + 32), 1001u);
    }

    internal static unsafe void HwhMainWfdDlgStopButtonTimer(HWHMainWFDDlg* @this) => HwhMainDlgStopButtonTimer((HWHMainDlg*)@this);

    /// <summary>
    /// The query the main dialogs make on their tray frame (+536), a virtual Wi-Fi frame routine
    /// (aczm, adcj). It is not in the sources and nothing calls those two: it answers 0.
    /// </summary>
    internal static unsafe int ajbp(int value)
    {
        return 0;
    }

    // ---- HWHOpenAppDlg (CusBaseDlg) ----

    internal static unsafe AFX_MSGMAP* HwhOpenAppDlgGetThisMessageMap()
    {
        return s_HwhOpenAppDlgMessageMap != null ? s_HwhOpenAppDlgMessageMap : s_HwhOpenAppDlgMessageMap = MapWithCtlColor(&CusBaseDlgGetThisMessageMap, (void*)(delegate*<HWHOpenAppDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&HwhOpenAppDlgOnCtlColor,
            Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<HWHOpenAppDlg*, void>)&HwhOpenAppDlgOnDestroy),
            Afx.On(0x002B, AfxSig.v_i_dis, (void*)(delegate*<HWHOpenAppDlg*, int, tagDRAWITEMSTRUCT*, void>)&HwhOpenAppDlgOnDrawItem),
            Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<HWHOpenAppDlg*, uint, CPoint, void>)&HwhOpenAppDlgOnLButtonDown));
    }

    // ---- LogDlg: rich edit 1026 at +152, radio group 1234 -> +268 ----

    internal static unsafe AFX_MSGMAP* LogDlgGetThisMessageMap()
    {
        return s_LogDlgMessageMap != null ? s_LogDlgMessageMap : s_LogDlgMessageMap = Afx.Map(null,
            Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<LogDlg*, uint, void>)&LogDlgOnTimer),
            Afx.Command(1234, (void*)(delegate*<LogDlg*, void>)&LogDlgOnFirstRadio),
            Afx.Command(1235, (void*)(delegate*<LogDlg*, void>)&LogDlgOnSecondRadio));
    }

    /// <summary>One-shot timer 2: once the window is up, the view goes to the last line.</summary>
    internal static unsafe void LogDlgOnShowTimer(LogDlg* @this)
    {
        LogDlgScrollToEnd(@this);
    }

    /// <summary>
    /// Timer 1: under the debug log's lock (Module1.RegistryLogAndNetwork.cs), each pending entry of s_debugLogEntries moves to the end
    /// of the rich edit, and the list is emptied; then the view goes to the last line.
    /// </summary>
    internal static unsafe void LogDlgFlushPendingEntries(LogDlg* @this)
    {
        LockLog();
        for (__POSITION* pos = (__POSITION*)*(int*)((byte*)s_debugLogEntries + 4); pos != null;)
        {
            ATL.CStringT* entry = *GetNextString((_CTypedPtrList_CPtrList_CString_ptr*)s_debugLogEntries, &pos);
            LogDlgScrollToEnd(@this);
            RichEditReplaceSel((CRichEditCtrl*)((byte*)@this + 152), CSimpleStringGetString((ATL.CSimpleStringT*)entry), 0);
            CStringDestruct(entry);
            delete(entry);
        }
        PtrListRemoveAll(s_debugLogEntries);
        UnlockLog();
        LogDlgScrollToEnd(@this);
    }

    /// <summary>The button's job (its file name or text) is not in the sources: nothing to do.</summary>
    internal static unsafe void adhp(LogDlg* @this)
    {
    }

    /// <summary>A radio of group 1234 was clicked: its index is read into +268.</summary>
    internal static unsafe void LogDlgReadRadioChoice(LogDlg* @this)
    {
        UpdateData((CWnd*)@this, 1);
    }

    // ---- NBMErrorDlg and NBMOptionsDlg ----

    internal static unsafe AFX_MSGMAP* NbmErrorDlgGetThisMessageMap()
    {
        return s_NbmErrorDlgMessageMap != null ? s_NbmErrorDlgMessageMap : s_NbmErrorDlgMessageMap = Afx.Map(null,
            Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<NBMErrorDlg*, void>)&NbmErrorDlgOnDestroy),
            Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<NBMErrorDlg*, uint, CPoint, void>)&NbmErrorDlgOnLButtonDown),
            Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<NBMErrorDlg*, uint, void>)&NbmErrorDlgOnTimer));
    }

    /// <summary>The header button 1313, set up like the caption buttons, closes the dialog.</summary>
    internal static unsafe AFX_MSGMAP* NbmOptionsDlgGetThisMessageMap()
    {
        return s_NbmOptionsDlgMessageMap != null ? s_NbmOptionsDlgMessageMap : s_NbmOptionsDlgMessageMap = MapWithCtlColor(&BaseDlgGetThisMessageMap, (void*)(delegate*<NBMOptionsDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&NbmOptionsDlgOnCtlColor,
            Afx.Command(1313, (void*)(delegate*<NBMOptionsDlg*, void>)&NbmOptionsDlgOnCloseButton),
            Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<NBMOptionsDlg*, void>)&NbmOptionsDlgOnDestroy),
            Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<NBMOptionsDlg*, uint, CPoint, void>)&NbmOptionsDlgOnLButtonDown));
    }

    /// <summary>Loads the options into the dialog; the options and where they are kept are not in the sources.</summary>
    internal static unsafe void NbmOptionsDlgLoadOptions(NBMOptionsDlg* @this)
    {
    }

    /// <summary>Brings the controls in line with the options; those are not in the sources.</summary>
    internal static unsafe void NbmOptionsDlgUpdateControls(NBMOptionsDlg* @this)
    {
    }

    // ---- CMainFrame tray-list writer (WriteTrayListFile: MainFrameWriteTrayListStep1, MainFrameWriteTrayListStep2, MainFrameWriteTrayListStep3, MainFrameWriteTrayListStep4 in that order) ----
    // Its lines are the program's hidden strings and there is no caller of WriteTrayListFile: nothing is written.

    internal static unsafe void MainFrameWriteTrayListStep1(CStdioFile* file)
    {
    }

    internal static unsafe void MainFrameWriteTrayListStep2(CStdioFile* file)
    {
    }

    internal static unsafe void MainFrameWriteTrayListStep3(CStdioFile* file, std.vector_CTrayFrame_ptr* rTrayList)
    {
    }

    internal static unsafe void MainFrameWriteTrayListStep4(CStdioFile* file, std.vector_CTrayFrame_ptr* rTrayList)
    {
    }

    // ---- CWnd and CBCMBitmapButton ----

    /// <summary>CWnd::MoveWindow(x, y, cx, cy, bRepaint).</summary>
    internal static unsafe void WndMoveWindow(CWnd* @this, int x, int y, int cx, int cy, int bRepaint)
    {
        MoveWindow(*(int*)((byte*)@this + 32), x, y, cx, cy, bRepaint);
    }

    /// <summary>CBCMBitmapButton::SubclassDlgItem: the button object, given its class when it has
    /// none (a dialog's member), takes over the dialog's control.</summary>
    internal static unsafe int BcmBitmapButtonSubclassDlgItem(CBCMBitmapButton* btn, uint id, CWnd* parent)
    {
        if (*(int*)btn == 0) BcmBitmapButtonConstruct(btn);
        Afx.Attach(btn, Afx.DlgItem(*(int*)((byte*)parent + 32), (int)id));
        return 1;
    }

    /// <summary>vector&lt;SUPPLICANT_INFO_t&gt; element copy: 16 bytes.</summary>
    internal static unsafe void SupplicantInfoCopy(SUPPLICANT_INFO_t* dst, SUPPLICANT_INFO_t* src)
    {
        *dst = *src;
    }

    // ---- atexit destructors: each destroys one static object of its source file; those objects
    // are not in the sources, so there is nothing to destroy. ----

    internal static unsafe void DestroyAtlReleaseManagedClassFactories() { }
    internal static unsafe void DestroyCusTabControlStatics() { }
    internal static unsafe void DestroyAboutDlgStatics() { }
    internal static unsafe void DestroyBaseDlgStatics() { }
    internal static unsafe void DestroyClientAppStatics() { }
    internal static unsafe void DestroyEapQueryStatics() { }
    internal static unsafe void DestroyHwhMainDlgStatics() { }
    internal static unsafe void DestroyHwhMainWfdDlgStatics() { }
    internal static unsafe void DestroyHwhOpenAppDlgStatics() { }
    internal static unsafe void adga() { }
    internal static unsafe void DestroyMainFrameStatics() { }
    internal static unsafe void adlt() { }
    internal static unsafe void DestroyNbmErrorDlgStatics() { }
    internal static unsafe void DestroyNbmOptionsDlgStatics() { }
    internal static unsafe void DestroyEthTrayFrameStatics() { }
    internal static unsafe void aeal() { }
}
