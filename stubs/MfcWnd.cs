// Stand-in for MFC's CWnd, CDialog, CFrameWnd, CMenu and GDI wrapper routines that the code calls
// under their obfuscated names. The window handle is at +32 of a CWnd, the GDI handle at +4 of a
// CGdiObject, the DC at +4 and +8 of a CDC, the menu at +4 of a CMenu.
using System;

internal unsafe partial class Module1
{
    private static int Hwnd(void* w) => w == null ? 0 : *(int*)((byte*)w + 32);

    // Runtime classes.
    internal static CRuntimeClass* GetDialogClass() => RuntimeClass("CDialog");
    internal static CRuntimeClass* GetFrameWndClass() => RuntimeClass("CFrameWnd");
    internal static CRuntimeClass* GetCmdTargetClass() => RuntimeClass("CCmdTarget");

    /// <summary>CWnd::Default: the current message to the window's previous procedure.</summary>
    internal static int WndDefault(CWnd* w)
    {
        tagMSG* m = (tagMSG*)((byte*)AfxGetThreadState() + 88);
        return Afx.Default(Hwnd(w), m->message, m->wParam, m->lParam);
    }
    internal static void asga(CWnd* w) => WndDefault(w);
    internal static CWnd* WndGetDlgItem(CWnd* w, int id) => (CWnd*)Afx.FromHandle(Afx.DlgItem(Hwnd(w), id));
    internal static int WndShowWindow(CWnd* w, int nCmdShow) => ShowWindow(Hwnd(w), nCmdShow);
    internal static CWnd* CWnd_FromHandle(H hwnd) => (CWnd*)Afx.FromHandle(hwnd);
    internal static CWnd* WndGetTopLevelParent(CWnd* w)
    {
        int h = Hwnd(w);
        while (GetParent(h) != 0) h = GetParent(h);
        return (CWnd*)Afx.FromHandle(h);
    }
    /// <summary>
    /// This is always null and never calls the previous window procedure, where MFC's
    /// CWnd::OnCtlColor returns the brush that Default() produces.
    /// </summary>
    internal static HBRUSH__* WndOnCtlColor(CWnd* w, CDC* pDC, CWnd* pWnd, uint nCtlColor) => null;
    internal static void WndOnDestroy(CWnd* w) => WndDefault(w);
    internal static void DialogOnCancel(CDialog* d) => EndDialog(Hwnd(d), 2);
    internal static void DialogDestruct(CDialog* d) { }
    /// <summary>
    /// This does nothing, where MFC switches the application to the wait cursor.
    /// </summary>
    internal static void CmdTargetBeginWaitCursor(int app) { }
    internal static void RichEditSetSel(CRichEditCtrl* c, int start, int end) => SendMessageW(Hwnd(c), 0x00B1, (uint)start, end);

    /// <summary>CDialog::Create(id, parent): a modeless dialog, initialised and shown.</summary>
    internal static int DialogCreate(CDialog* d, ushort id, CWnd* parent) => DialogCreate(d, id, Hwnd(parent));
    internal static int DialogCreate(CDialog* d, ushort id, int parent)
    {
        *(int*)((byte*)d + 64) = id;
        int h = Afx.CreateWindow(d, "#32770", 0x10000000, parent == 0 ? 0 : parent, id);
        if (h == 0) return 0;
        Win32.Send(h, 0x0110, 0, 0);
        if (Win32.W(h) != null) Win32.W(h).Visible = true;
        return 1;
    }

    /// <summary>CDialog::DoModal: runs the typed actions until the dialog ends.</summary>
    internal static int DoModal(CDialog* d, ushort id, int parent)
    {
        if (DialogCreate(d, id, parent) == 0) return -1;
        Wnd w = Win32.W(Hwnd(d));
        Afx.RunModal(() => w.Ended);
        if (Win32.W(w.Handle) != null) DestroyWindow(w.Handle);
        return w.ModalResult;
    }

    internal static int EndDialog(H hwnd, int result)
    {
        Wnd w = Win32.W(hwnd);
        if (w == null) return 0;
        w.ModalResult = result;
        w.Ended = true;
        w.Visible = false;
        if (Afx.ModalDepth == 0) DestroyWindow(hwnd);
        return 1;
    }

    /// <summary>CDialog::OnInitDialog: UpdateData(FALSE).</summary>
    internal static int DialogOnInitDialog(CDialog* d) { UpdateData((CWnd*)d, 0); return 1; }

    internal static int UpdateData(CWnd* w, int bSave)
    {
        Vtbl vt = Vtbl.Of(w);
        if (vt.DoDataExchange == null) return 1;
        int* dx = stackalloc int[4];
        dx[0] = bSave;
        dx[1] = (int)w;
        try { vt.DoDataExchange(w, (CDataExchange*)dx); } catch (UserException) { return 0; }
        return 1;
    }

    internal static void DDX_Control(CDataExchange* pDX, int id, CWnd* w)
    {
        if (Hwnd(w) != 0) return;
        int parent = Hwnd((void*)*(int*)((byte*)pDX + 4));
        Afx.Attach(w, Afx.DlgItem(parent, id));
    }

    internal static void DDX_Radio(CDataExchange* pDX, int id, int* value)
    {
        int parent = Hwnd((void*)*(int*)((byte*)pDX + 4));
        if (*(int*)pDX != 0)
        {
            *value = -1;
            for (int i = 0; ; i++)
            {
                Wnd b = Win32.W(GetDlgItem(parent, id + i));
                if (b == null) break;
                if (b.Check != 0) { *value = i; break; }
            }
        }
        else
        {
            Afx.DlgItem(parent, id + Math.Max(0, *value));
            for (int i = 0; ; i++)
            {
                Wnd b = Win32.W(GetDlgItem(parent, id + i));
                if (b == null) break;
                Win32.AutoButton(b, 9, id);
                b.Check = i == *value ? 1 : 0;
            }
        }
    }

    // GDI objects
    internal static int GdiObjectAttach(CGdiObject* o, H h) { *(int*)((byte*)o + 4) = h; return h.V != 0 ? 1 : 0; }
    internal static int DcAttach(CDC* dc, H h) { *(int*)((byte*)dc + 4) = h; *(int*)((byte*)dc + 8) = h; return h.V != 0 ? 1 : 0; }
    internal static CGdiObject* DcSelectGdiObject(HDC__* dc, void* obj) => (CGdiObject*)GdiObjectFromHandle((void*)SelectObject(dc, obj == null ? 0 : *(int*)((byte*)obj + 4)));
    /// <summary>
    /// Every call allocates a fresh object that is never freed, where MFC returns one temporary
    /// wrapper per handle from its temporary map.
    /// </summary>
    internal static CGdiObject* GdiObjectFromHandle(void* h)
    {
        byte* o = (byte*)LowHeap.Alloc(8);
        *(int*)(o + 4) = (int)h;
        return (CGdiObject*)o;
    }
    internal static int MenuAttach(CMenu* m, H hMenu) => GdiObjectAttach((CGdiObject*)m, hMenu);
    internal static int MenuFromHandle(int hMenu) => (int)GdiObjectFromHandle((void*)hMenu);
    /// <summary>CBitmapButton::LoadBitmaps: bitmaps load as empty objects; CBitmap members at +36.. +60.</summary>
    internal static int BitmapButtonLoadBitmaps(CBitmapButton* b, ushort normal, ushort selected, ushort focus, ushort disabled)
    {
        ushort[] ids = { normal, selected, focus, disabled };
        for (int i = 0; i < 4; i++)
        {
            *(int*)((byte*)b + 40 + i * 8) = ids[i] == 0 ? 0 : LoadImageW(0x400000, ids[i], 0, 0, 0, 0);
        }
        return normal != 0 ? 1 : 0;
    }
}
