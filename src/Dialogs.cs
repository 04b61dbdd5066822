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
    private static unsafe AFX_MSGMAP* s_aaav, s_aadb, s_aafq, s_aagc, s_aahr, s_acyg, s_adbd, s_adee, s_adgv, s_adsg, s_adug;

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

    internal static unsafe AFX_MSGMAP* aaav()
    {
        return s_aaav != null ? s_aaav : s_aaav = Afx.Map(null,
            Afx.On(0x002B, AfxSig.v_i_dis, (void*)(delegate*<CusBaseDlg*, int, tagDRAWITEMSTRUCT*, void>)&aabd));
    }

    /// <summary>CusBaseDlg::Initialize, the hook run before the controls are set up: the base has nothing to do.</summary>
    internal static unsafe void aaay(CusBaseDlg* @this)
    {
    }

    /// <summary>CusBaseDlg::InitControls: the caption buttons.</summary>
    internal static unsafe void aaaz(CusBaseDlg* @this)
    {
        InitCusBaseDlgButtons(@this);
    }

    internal static unsafe void aabf(CusBaseDlg* @this, int nID)
    {
        MakeStaticOwnerDraw(@this, nID);
    }

    /// <summary>CusBaseDlg::OnDrawItem: nothing is drawn here, the message goes on to the default.</summary>
    internal static unsafe void aabd(CusBaseDlg* @this, int nIDCtl, tagDRAWITEMSTRUCT* lpDrawItemStruct)
    {
        asfz((CWnd*)@this);
    }

    // ---- CusTabControl, the base of the two-tab main dialogs ----

    internal static unsafe AFX_MSGMAP* aadb()
    {
        return s_aadb != null ? s_aadb : s_aadb = Afx.Map(&aaav,
            Afx.On(0x000F, AfxSig.vv, (void*)(delegate*<CusTabControl*, void>)&aadd));
    }

    /// <summary>CusTabControl::OnInitDialog: the dialog's data, then the CusBaseDlg hooks.</summary>
    internal static unsafe int aadc(CusTabControl* @this)
    {
        DialogOnInitDialog((CDialog*)@this);
        aaay((CusBaseDlg*)@this);
        aaaz((CusBaseDlg*)@this);
        return 1;
    }

    /// <summary>CusTabControl::OnPaint: no drawing here, the default validates the window.</summary>
    internal static unsafe void aadd(CusTabControl* @this)
    {
        asfz((CWnd*)@this);
    }

    // ---- CBaseDlg and the about dialogs ----

    internal static unsafe AFX_MSGMAP* aahr()
    {
        return s_aahr != null ? s_aahr : s_aahr = Afx.Map(null);
    }

    /// <summary>CBaseDlg::OnInitDialog.</summary>
    internal static unsafe int aahs(CBaseDlg* @this)
    {
        return DialogOnInitDialog((CDialog*)@this);
    }

    internal static unsafe AFX_MSGMAP* aafq()
    {
        return s_aafq != null ? s_aafq : s_aafq = Afx.Map(null);
    }

    internal static unsafe AFX_MSGMAP* aagc()
    {
        return s_aagc != null ? s_aagc : s_aagc = Afx.Map(&aafq);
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
    internal static unsafe int aafu(CAboutDlg* @this, byte* dib, CBitmap* bitmap, CPalette* palette)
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
            ok = asfh((CGdiObject*)bitmap, CreateCompatibleBitmap(hdc, *(int*)(dib + 4), Math.Abs(*(int*)(dib + 8))));
            ReleaseDC(0, hdc);
        }
        return ok;
    }

    // ---- HWHMainDlg and HWHMainWFDDlg: tab 1304 (hwnd +1324), page +572, tab buttons at +928/+1104 ----

    // Handlers whose MFC signatures (HCURSOR(), void(WINDOWPOS*)) have no AfxSig here go through lwl.
    private static unsafe int acynMsg(HWHMainDlg* @this, uint wParam, int lParam) => (int)acyn(@this);
    private static unsafe int aczdMsg(HWHMainDlg* @this, uint wParam, int lParam) { aczd(@this, (tagWINDOWPOS*)lParam); return 0; }
    private static unsafe int adbkMsg(HWHMainWFDDlg* @this, uint wParam, int lParam) => (int)adbk(@this);
    private static unsafe int adcaMsg(HWHMainWFDDlg* @this, uint wParam, int lParam) { adca(@this, (tagWINDOWPOS*)lParam); return 0; }

    internal static unsafe AFX_MSGMAP* acyg()
    {
        return s_acyg != null ? s_acyg : s_acyg = MapWithCtlColor(&aadb, (void*)(delegate*<HWHMainDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&acyt,
            Afx.On(0x000F, AfxSig.vv, (void*)(delegate*<HWHMainDlg*, void>)&acyj),
            Afx.On(0x0037, AfxSig.lwl, (void*)(delegate*<HWHMainDlg*, uint, int, int>)&acynMsg),
            Afx.Notify(0xFFFFFDD9, 1304, (void*)(delegate*<HWHMainDlg*, tagNMHDR*, int*, void>)&acyq),
            Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<HWHMainDlg*, uint, CPoint, void>)&acys),
            Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HWHMainDlg*, uint, void>)&aczb),
            Afx.On(0x0046, AfxSig.lwl, (void*)(delegate*<HWHMainDlg*, uint, int, int>)&aczdMsg));
    }

    internal static unsafe AFX_MSGMAP* adbd()
    {
        return s_adbd != null ? s_adbd : s_adbd = MapWithCtlColor(&aadb, (void*)(delegate*<HWHMainWFDDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&adbq,
            Afx.On(0x000F, AfxSig.vv, (void*)(delegate*<HWHMainWFDDlg*, void>)&adbg),
            Afx.On(0x0037, AfxSig.lwl, (void*)(delegate*<HWHMainWFDDlg*, uint, int, int>)&adbkMsg),
            Afx.Notify(0xFFFFFDD9, 1304, (void*)(delegate*<HWHMainWFDDlg*, tagNMHDR*, int*, void>)&adbn),
            Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<HWHMainWFDDlg*, uint, CPoint, void>)&adbp),
            Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<HWHMainWFDDlg*, uint, void>)&adby),
            Afx.On(0x0046, AfxSig.lwl, (void*)(delegate*<HWHMainWFDDlg*, uint, int, int>)&adcaMsg));
    }

    /// <summary>
    /// The page of the current tab: the tab control's selection becomes the open page (+572), its
    /// page dialog shows and the two tab buttons show it pressed.
    /// </summary>
    internal static unsafe void acyp(HWHMainDlg* @this)
    {
        ShowHwhTabPage((byte*)@this);
    }

    internal static unsafe void adbm(HWHMainWFDDlg* @this)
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
    internal static unsafe void aczg(HWHMainDlg* @this)
    {
        KillTimer(*(int*)((byte*)@this + 32), 1001u);
    }

    internal static unsafe void adcd(HWHMainWFDDlg* @this) => aczg((HWHMainDlg*)@this);

    /// <summary>
    /// The query the main dialogs make on their tray frame (+536), a virtual Wi-Fi frame routine
    /// (aczm, adcj). It is not in the sources and nothing calls those two: it answers 0.
    /// </summary>
    internal static unsafe int ajbp(int value)
    {
        return 0;
    }

    // ---- HWHOpenAppDlg (CusBaseDlg) ----

    internal static unsafe AFX_MSGMAP* adee()
    {
        return s_adee != null ? s_adee : s_adee = MapWithCtlColor(&aaav, (void*)(delegate*<HWHOpenAppDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&aden,
            Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<HWHOpenAppDlg*, void>)&adej),
            Afx.On(0x002B, AfxSig.v_i_dis, (void*)(delegate*<HWHOpenAppDlg*, int, tagDRAWITEMSTRUCT*, void>)&adel),
            Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<HWHOpenAppDlg*, uint, CPoint, void>)&adem));
    }

    // ---- LogDlg: rich edit 1026 at +152, radio group 1234 -> +268 ----

    internal static unsafe AFX_MSGMAP* adgv()
    {
        return s_adgv != null ? s_adgv : s_adgv = Afx.Map(null,
            Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<LogDlg*, uint, void>)&adgx),
            Afx.Command(1234, (void*)(delegate*<LogDlg*, void>)&adhs),
            Afx.Command(1235, (void*)(delegate*<LogDlg*, void>)&adht));
    }

    /// <summary>One-shot timer 2: once the window is up, the view goes to the last line.</summary>
    internal static unsafe void adgy(LogDlg* @this)
    {
        adhf(@this);
    }

    /// <summary>
    /// Timer 1: under the debug log's lock (Module1.18.cs), each pending entry of uvk moves to the end
    /// of the rich edit, and the list is emptied; then the view goes to the last line.
    /// </summary>
    internal static unsafe void adhc(LogDlg* @this)
    {
        LockLog();
        for (__POSITION* pos = (__POSITION*)*(int*)((byte*)uvk + 4); pos != null;)
        {
            ATL.ck* entry = *GetNextString((hpy*)uvk, &pos);
            adhf(@this);
            adgh((CRichEditCtrl*)((byte*)@this + 152), aseu((ATL.ew*)entry), 0);
            asex(entry);
            delete(entry);
        }
        asof(uvk);
        UnlockLog();
        adhf(@this);
    }

    /// <summary>The button's job (its file name or text) is not in the sources: nothing to do.</summary>
    internal static unsafe void adhp(LogDlg* @this)
    {
    }

    /// <summary>A radio of group 1234 was clicked: its index is read into +268.</summary>
    internal static unsafe void adhu(LogDlg* @this)
    {
        UpdateData((CWnd*)@this, 1);
    }

    // ---- NBMErrorDlg and NBMOptionsDlg ----

    internal static unsafe AFX_MSGMAP* adsg()
    {
        return s_adsg != null ? s_adsg : s_adsg = Afx.Map(null,
            Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<NBMErrorDlg*, void>)&adsj),
            Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<NBMErrorDlg*, uint, CPoint, void>)&adsm),
            Afx.On(0x0113, AfxSig.vw, (void*)(delegate*<NBMErrorDlg*, uint, void>)&adsn));
    }

    /// <summary>The header button 1313, set up like the caption buttons, closes the dialog.</summary>
    internal static unsafe AFX_MSGMAP* adug()
    {
        return s_adug != null ? s_adug : s_adug = MapWithCtlColor(&aahr, (void*)(delegate*<NBMOptionsDlg*, CDC*, CWnd*, uint, HBRUSH__*>)&adun,
            Afx.Command(1313, (void*)(delegate*<NBMOptionsDlg*, void>)&adui),
            Afx.On(0x0002, AfxSig.vv, (void*)(delegate*<NBMOptionsDlg*, void>)&aduj),
            Afx.On(0x0201, AfxSig.v_u_pt, (void*)(delegate*<NBMOptionsDlg*, uint, CPoint, void>)&adum));
    }

    /// <summary>Loads the options into the dialog; the options and where they are kept are not in the sources.</summary>
    internal static unsafe void aduu(NBMOptionsDlg* @this)
    {
    }

    /// <summary>Brings the controls in line with the options; those are not in the sources.</summary>
    internal static unsafe void adup(NBMOptionsDlg* @this)
    {
    }

    // ---- CMainFrame tray-list writer (adjp: adjl, adjm, adjn, adjo in that order) ----
    // Its lines are the program's hidden strings and there is no caller of adjp: nothing is written.

    internal static unsafe void adjl(CStdioFile* file)
    {
    }

    internal static unsafe void adjm(CStdioFile* file)
    {
    }

    internal static unsafe void adjn(CStdioFile* file, std.xg* rTrayList)
    {
    }

    internal static unsafe void adjo(CStdioFile* file, std.xg* rTrayList)
    {
    }

    // ---- CWnd and CBCMBitmapButton ----

    /// <summary>CWnd::MoveWindow(x, y, cx, cy, bRepaint).</summary>
    internal static unsafe void adgb(CWnd* @this, int x, int y, int cx, int cy, int bRepaint)
    {
        MoveWindow(*(int*)((byte*)@this + 32), x, y, cx, cy, bRepaint);
    }

    /// <summary>CBCMBitmapButton::SubclassDlgItem: the button object, given its class when it has
    /// none (a dialog's member), takes over the dialog's control.</summary>
    internal static unsafe int ajmu(CBCMBitmapButton* btn, uint id, CWnd* parent)
    {
        if (*(int*)btn == 0) BcmBitmapButtonConstruct(btn);
        Afx.Attach(btn, Afx.DlgItem(*(int*)((byte*)parent + 32), (int)id));
        return 1;
    }

    /// <summary>vector&lt;SUPPLICANT_INFO_t&gt; element copy: 16 bytes.</summary>
    internal static unsafe void aaoo(SUPPLICANT_INFO_t* dst, SUPPLICANT_INFO_t* src)
    {
        *dst = *src;
    }

    // ---- atexit destructors: each destroys one static object of its source file; those objects
    // are not in the sources, so there is nothing to destroy. ----

    internal static unsafe void zzk() { }
    internal static unsafe void aacw() { }
    internal static unsafe void aaen() { }
    internal static unsafe void aahn() { }
    internal static unsafe void aajf() { }
    internal static unsafe void aaoe() { }
    internal static unsafe void acxl() { }
    internal static unsafe void adau() { }
    internal static unsafe void addt() { }
    internal static unsafe void adga() { }
    internal static unsafe void adjd() { }
    internal static unsafe void adlt() { }
    internal static unsafe void adrv() { }
    internal static unsafe void adtv() { }
    internal static unsafe void adwc() { }
    internal static unsafe void aeal() { }
}
