// Stand-in for the Windows API (user32, gdi32, kernel32, shell32, oleaut32) with no drawing: one
// handle table, a window table whose standard controls answer from their own state, a message
// queue, timers that fire on a typed "tick", menus that hold their items, and the tray icons.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>A handle or LPARAM as the code passes it: an int slot or a typed pointer.</summary>
internal unsafe readonly struct H
{
    internal readonly int V;
    private H(int v) { V = v; }
    public static implicit operator H(int v) => new H(v);
    public static implicit operator H(uint v) => new H((int)v);
    public static implicit operator H(ushort v) => new H(v);
    public static implicit operator H(void* v) => new H((int)v);
    public static implicit operator H(HWND__* v) => new H((int)v);
    public static implicit operator int(H h) => h.V;
    public static implicit operator void*(H h) => (void*)h.V;
    public static implicit operator HWND__*(H h) => (HWND__*)h.V;
    public static implicit operator HMENU__*(H h) => (HMENU__*)h.V;
    public static implicit operator HICON__*(H h) => (HICON__*)h.V;
    public static implicit operator HBRUSH__*(H h) => (HBRUSH__*)h.V;
    public static implicit operator HBITMAP__*(H h) => (HBITMAP__*)h.V;
    public static implicit operator HFONT__*(H h) => (HFONT__*)h.V;
    public static implicit operator HDC__*(H h) => (HDC__*)h.V;
    public static implicit operator HRGN__*(H h) => (HRGN__*)h.V;
    public static implicit operator HINSTANCE__*(H h) => (HINSTANCE__*)h.V;
    public static implicit operator HRSRC__*(H h) => (HRSRC__*)h.V;
    public static implicit operator HGDIOBJ__*(H h) => (HGDIOBJ__*)h.V;
}

internal delegate int WndProc(int hwnd, uint msg, uint wParam, int lParam);

/// <summary>Every handle is a small integer; its object lives here.</summary>
internal static class Handles
{
    private static readonly Dictionary<int, object> s_table = new Dictionary<int, object>();
    private static int s_next = 0x100;
    internal static int Add(object o) { int h = s_next; s_next += 4; s_table[h] = o; return h; }
    internal static T Get<T>(int h) where T : class => s_table.TryGetValue(h, out object o) ? o as T : null;
    internal static void Remove(int h) => s_table.Remove(h);
}

internal sealed class GdiObject { internal int Kind; internal uint Color; }

internal sealed class Menu
{
    internal sealed class Item { internal uint Id; internal string Text = ""; internal uint State; internal int Popup; }
    internal readonly List<Item> Items = new List<Item>();
    internal int ResourceId;
}

internal sealed class Wnd
{
    internal int Handle, Parent, Id, Style, UserData, Proc, Object, Sel = -1, Top, Check, State, Group;
    internal string Class = "", Text = "";
    internal bool Visible, Enabled = true, Ended;
    internal int ModalResult;
    internal char PasswordChar;
    internal int ScrollPos, ScrollMin, ScrollMax = 100;
    internal int SelStart, SelEnd;
    internal tagRECT Rect;
    internal readonly List<string> Items = new List<string>();
    internal readonly List<int> ItemData = new List<int>();
    internal readonly Dictionary<uint, uint> Timers = new Dictionary<uint, uint>();
}

internal sealed class TrayIcon { internal int Hwnd, Id, CallbackMessage, Icon; internal string Tip = "", Balloon = "", Title = ""; }

internal static unsafe class Win32
{
    internal static readonly List<Wnd> Windows = new List<Wnd>();
    internal static readonly Queue<tagMSG> Queue = new Queue<tagMSG>();
    internal static readonly List<TrayIcon> Tray = new List<TrayIcon>();
    internal static readonly Dictionary<string, uint> Registered = new Dictionary<string, uint>();
    internal static int DefProc, LastError, Focus, Capture, PopupMenu, PopupOwner, Clicked;
    internal static bool QuitPosted;

    static Win32() { DefProc = Handles.Add((WndProc)DefWindowProc); }

    internal static Wnd W(int h) => Handles.Get<Wnd>(h);

    internal static string Str(char* p, int n = -1)
    {
        if (p == null) return null;
        if (n < 0) { n = 0; while (p[n] != 0) n++; }
        return new string(p, 0, n);
    }

    internal static int CopyStr(string s, char* dst, int max)
    {
        if (dst == null || max <= 0) return 0;
        int n = Math.Min(s.Length, max - 1);
        for (int i = 0; i < n; i++) dst[i] = s[i];
        dst[n] = '\0';
        return n;
    }

    internal static Wnd Create(string cls, string text, int style, int parent, int id)
    {
        var w = new Wnd { Class = cls, Text = text ?? "", Style = style, Parent = parent, Id = id, Proc = DefProc };
        w.Handle = Handles.Add(w);
        w.Visible = (style & 0x10000000) != 0;
        Windows.Add(w);
        return w;
    }

    internal static int Call(int proc, int h, uint msg, uint wp, int lp)
    {
        WndProc f = Handles.Get<WndProc>(proc) ?? DefWindowProc;
        return f(h, msg, wp, lp);
    }

    internal static int Send(int h, uint msg, uint wp, int lp)
    {
        Wnd w = W(h);
        return w == null ? 0 : Call(w.Proc, h, msg, wp, lp);
    }

    internal static void Notify(Wnd w, int code)
    {
        if (w.Parent != 0) Send(w.Parent, 0x0111, (uint)((code << 16) | (w.Id & 0xFFFF)), w.Handle);
    }

    /// <summary>The standard controls' answers, from the window's own state.</summary>
    internal static int DefWindowProc(int h, uint msg, uint wp, int lp)
    {
        Wnd w = W(h);
        if (w == null) return 0;
        switch (msg)
        {
            case 0x000C: w.Text = Str((char*)lp) ?? ""; return 1;                          // WM_SETTEXT
            case 0x000D: return CopyStr(w.Text, (char*)lp, (int)wp);                           // WM_GETTEXT
            case 0x000E: return w.Text.Length;                                                // WM_GETTEXTLENGTH
            case 0x0010: DestroyWindow(h); return 0;                                          // WM_CLOSE
            // WM_COMMAND and WM_NOTIFY reach the parent of a child window here, whereas the
            // DefWindowProc of Windows does not forward them and returns 0.
            case 0x0111: case 0x004E: return w.Parent != 0 && (w.Style & 0x40000000) != 0 ? Send(w.Parent, msg, wp, lp) : 0;
            case 0x00F0:                                                                      // BM_GETCHECK
                AutoButton(w, 3, 0);
                if (Clicked == h) { Clicked = 0; ClickCheck(w); }
                return w.Check;
            case 0x00F1: w.Check = (int)wp; return 0;                                         // BM_SETCHECK
            case 0x00F2: return w.State | w.Check;                                            // BM_GETSTATE
            case 0x00F3: w.State = wp != 0 ? 4 : 0; return 0;                                // BM_SETSTATE
            case 0x00F5:                                                                      // BM_CLICK
                if ((w.Style & 0xF) == 0) Clicked = h; else ClickCheck(w);
                Notify(w, 0);
                if (Clicked == h) Clicked = 0;
                return 0;
            case 0x00CC: w.PasswordChar = (char)wp; return 0;                                 // EM_SETPASSWORDCHAR
            case 0x00D2: return w.PasswordChar;                                               // EM_GETPASSWORDCHAR
            case 0x0180: case 0x0143: w.Items.Add(Str((char*)lp) ?? ""); w.ItemData.Add(0); return w.Items.Count - 1;
            case 0x0181: case 0x014A:                                                         // LB_/CB_INSERTSTRING
            {
                int i = (int)wp < 0 || (int)wp > w.Items.Count ? w.Items.Count : (int)wp;
                w.Items.Insert(i, Str((char*)lp) ?? ""); w.ItemData.Insert(i, 0); return i;
            }
            case 0x0182: case 0x0144:                                                         // LB_/CB_DELETESTRING
                if ((int)wp < 0 || (int)wp >= w.Items.Count) return -1;
                w.Items.RemoveAt((int)wp); w.ItemData.RemoveAt((int)wp); return w.Items.Count;
            case 0x0184: case 0x014B: w.Items.Clear(); w.ItemData.Clear(); w.Sel = -1; return 0;
            case 0x0186: case 0x014E: w.Sel = (int)wp < w.Items.Count ? (int)wp : -1; return w.Sel;
            case 0x0188: case 0x0147: return w.Sel;                                          // GETCURSEL
            case 0x018B: case 0x0146: return w.Items.Count;                                   // GETCOUNT
            case 0x018E: return w.Top;                                                        // LB_GETTOPINDEX
            case 0x0197: w.Top = (int)wp; return 0;                                           // LB_SETTOPINDEX
            case 0x0189: case 0x0148:                                                         // GETTEXT
                return (int)wp < w.Items.Count ? CopyStr(w.Items[(int)wp], (char*)lp, 1 << 16) : -1;
            case 0x018A: case 0x0149: return (int)wp < w.Items.Count ? w.Items[(int)wp].Length : -1;
            case 0x0199: case 0x0150: return (int)wp < w.ItemData.Count ? w.ItemData[(int)wp] : -1;
            case 0x019A: case 0x0151: if ((int)wp >= w.ItemData.Count) return -1; w.ItemData[(int)wp] = lp; return 0;
            case 0x1304: return w.Items.Count;                                                // TCM_GETITEMCOUNT
            case 0x130B: return w.Sel;                                                        // TCM_GETCURSEL
            case 0x130C: { int old = w.Sel; w.Sel = (int)wp; return old; }                    // TCM_SETCURSEL
            case 0x1307: case 0x133E: w.Items.Insert(Math.Min((int)wp, w.Items.Count), ""); w.ItemData.Add(0); return (int)wp;
            case 0x00B1:                                                                      // EM_SETSEL
            {
                int end = lp < 0 ? w.Text.Length : Math.Min(lp, w.Text.Length);
                if ((int)wp >= 0) { w.SelStart = Math.Min((int)wp, end); w.SelEnd = end; } else w.SelStart = w.SelEnd;
                return 1;
            }
            case 0x00C2:                                                                      // EM_REPLACESEL
            {
                string text = Str((char*)lp) ?? "";
                int start = Math.Min(w.SelStart, w.Text.Length), end = Math.Min(Math.Max(w.SelEnd, start), w.Text.Length);
                w.Text = w.Text.Substring(0, start) + text + w.Text.Substring(end);
                w.SelStart = w.SelEnd = start + text.Length;
                return 0;
            }
        }
        return 0;
    }

    /// <summary>The code reads this button's check: a push button becomes an automatic check box
    /// (3), or a radio button (9) of the group whose first id is given (DDX_Radio).</summary>
    internal static void AutoButton(Wnd w, int style, int group)
    {
        if (w == null || (w.Style & 0xF) != 0) return;
        w.Style |= style;
        w.Group = group;
    }

    /// <summary>A click changes an automatic button's check before its parent hears of it, as Windows
    /// does: a check box toggles; a radio button is checked and the others of its group cleared. A
    /// button first read during its own click takes that click's change then.</summary>
    private static void ClickCheck(Wnd w)
    {
        if ((w.Style & 0xF) == 3) w.Check = w.Check == 0 ? 1 : 0;
        else if ((w.Style & 0xF) == 9)
            foreach (Wnd b in Windows)
                if (b.Parent == w.Parent && (b.Style & 0xF) == 9 && b.Group == w.Group) b.Check = b == w ? 1 : 0;
    }

    internal static void DestroyWindow(int h)
    {
        Wnd w = W(h);
        if (w == null) return;
        Send(h, 0x0002, 0, 0);   // WM_DESTROY, before the children's
        foreach (Wnd c in Windows.ToArray())
        {
            if (c.Parent == h) DestroyWindow(c.Handle);
        }
        Send(h, 0x0082, 0, 0);   // WM_NCDESTROY, after the children's
        w.Timers.Clear();
        w.Ended = true;
        Windows.Remove(w);
        Handles.Remove(h);
        Tray.RemoveAll(t => t.Hwnd == h);
        if (PopupOwner == h) PopupMenu = 0;
    }
}

internal unsafe partial class Module1
{
    // user32: messages
    internal static int SendMessageW(H hWnd, uint Msg, uint wParam, H lParam) => Win32.Send(hWnd, Msg, wParam, lParam);
    internal static int PostMessageW(H hWnd, uint Msg, uint wParam, H lParam)
    {
        if (Win32.W(hWnd) == null) return 0;
        Win32.Queue.Enqueue(new tagMSG { hwnd = hWnd, message = Msg, wParam = wParam, lParam = lParam });
        return 1;
    }
    internal static unsafe int DispatchMessageW(tagMSG* m) => Win32.Send(m->hwnd, m->message, m->wParam, m->lParam);
    internal static unsafe int TranslateMessage(tagMSG* m) => 0;
    internal static void PostQuitMessage(int code) { if (!WinThread.PostQuit()) Win32.QuitPosted = true; }
    internal static int CallWindowProcW(H proc, H hWnd, uint Msg, uint wParam, H lParam) => Win32.Call(proc, hWnd, Msg, wParam, lParam);
    internal static int DefWindowProcW(H hWnd, uint Msg, uint wParam, H lParam) => Win32.DefWindowProc(hWnd, Msg, wParam, lParam);

    // user32: windows
    internal static int IsWindow(H hWnd) => Win32.W(hWnd) != null ? 1 : 0;
    internal static int IsWindowVisible(H hWnd) => Win32.W(hWnd)?.Visible == true ? 1 : 0;
    internal static int IsIconic(H hWnd) => 0;
    internal static int ShowWindow(H hWnd, int nCmdShow)
    {
        Wnd w = Win32.W(hWnd);
        if (w == null) return 0;
        // Only 0 (SW_HIDE) and 6 (SW_MINIMIZE) hide here, while Windows leaves a minimized window
        // visible.
        bool was = w.Visible, show = nCmdShow != 0 && nCmdShow != 6;
        if (show != was)
        {
            // WM_WINDOWPOSCHANGING: the window may take SWP_SHOWWINDOW or SWP_HIDEWINDOW out of the flags (+24).
            int* pos = (int*)LowHeap.Alloc(28);
            pos[0] = hWnd;
            pos[6] = show ? 0x40 : 0x80;
            Win32.Send(hWnd, 0x0046, 0, (int)pos);
            if (pos[6] == 0) show = was;
            LowHeap.Free(pos);
        }
        w.Visible = show;
        return was ? 1 : 0;
    }
    internal static int EnableWindow(H hWnd, int bEnable)
    {
        Wnd w = Win32.W(hWnd);
        if (w == null) return 0;
        bool was = !w.Enabled;
        w.Enabled = bEnable != 0;
        return was ? 1 : 0;
    }
    internal static int DestroyWindow(H hWnd) { Win32.DestroyWindow(hWnd); return 1; }
    internal static H GetParent(H hWnd) => Win32.W(hWnd)?.Parent ?? 0;
    internal static H GetDlgItem(H hWnd, int id) => Win32.Windows.Find(w => w.Parent == hWnd && w.Id == id)?.Handle ?? 0;
    internal static int GetDlgCtrlID(H hWnd) => Win32.W(hWnd)?.Id ?? 0;
    internal static H GetFocus() => Win32.Focus;
    internal static H SetFocus(H hWnd) { int old = Win32.Focus; Win32.Focus = hWnd; return old; }
    internal static H GetDesktopWindow() => 0;
    internal static int SetForegroundWindow(H hWnd) => Win32.W(hWnd) != null ? 1 : 0;
    internal static int BringWindowToTop(H hWnd) => Win32.W(hWnd) != null ? 1 : 0;
    internal static int ReleaseCapture() { Win32.Capture = 0; return 1; }
    internal static int UpdateWindow(H hWnd) => 1;
    internal static unsafe int InvalidateRect(H hWnd, tagRECT* lpRect, int bErase) => 1;
    internal static unsafe int RedrawWindow(H hWnd, tagRECT* lprcUpdate, H hrgnUpdate, uint flags) => 1;
    internal static int SetWindowRgn(H hWnd, H hRgn, int bRedraw) => 1;
    internal static int IsChild(H hWndParent, H hWnd)
    {
        for (Wnd w = Win32.W(hWnd); w != null; w = Win32.W(w.Parent)) if (w.Parent == hWndParent) return 1;
        return 0;
    }
    internal static int GetWindowLongW(H hWnd, int nIndex)
    {
        Wnd w = Win32.W(hWnd);
        if (w == null) return 0;
        switch (nIndex) { case -16: return w.Style; case -4: return w.Proc; case -21: return w.UserData; case -12: return w.Id; }
        return 0;
    }
    internal static int SetWindowLongW(H hWnd, int nIndex, H dwNewLong)
    {
        Wnd w = Win32.W(hWnd);
        if (w == null) return 0;
        int old = GetWindowLongW(hWnd, nIndex);
        switch (nIndex)
        {
            case -16: w.Style = dwNewLong; w.Visible = (w.Style & 0x10000000) != 0; break;
            case -4: w.Proc = dwNewLong; break;
            case -21: w.UserData = dwNewLong; break;
            case -12: w.Id = dwNewLong; break;
        }
        return old;
    }
    internal static unsafe int GetWindowRect(H hWnd, tagRECT* lpRect)
    {
        Wnd w = Win32.W(hWnd);
        if (w == null || lpRect == null) return 0;
        *lpRect = w.Rect;
        return 1;
    }
    internal static unsafe int GetClientRect(H hWnd, tagRECT* lpRect)
    {
        Wnd w = Win32.W(hWnd);
        if (w == null || lpRect == null) return 0;
        *lpRect = new tagRECT { right = w.Rect.right - w.Rect.left, bottom = w.Rect.bottom - w.Rect.top };
        return 1;
    }
    internal static int MoveWindow(H hWnd, int x, int y, int cx, int cy, int bRepaint)
    {
        Wnd w = Win32.W(hWnd);
        if (w == null) return 0;
        w.Rect = new tagRECT { left = x, top = y, right = x + cx, bottom = y + cy };
        return 1;
    }
    internal static unsafe int ClientToScreen(H hWnd, tagPOINT* p) => 1;
    internal static unsafe int ScreenToClient(H hWnd, tagPOINT* p) => 1;
    internal static unsafe int GetCursorPos(tagPOINT* p) { if (p != null) *p = default; return 1; }
    internal static int UnregisterHotKey(H hWnd, int id) => 1;
    /// <summary>One number from 0xC000 up for each name, the same for every caller.</summary>
    internal static uint RegisterWindowMessageW(char* lpString)
    {
        string name = Win32.Str(lpString).ToUpperInvariant();
        if (!Win32.Registered.TryGetValue(name, out uint msg)) Win32.Registered[name] = msg = 0xC000u + (uint)Win32.Registered.Count;
        return msg;
    }

    // user32: timers
    internal static uint SetTimer(H hWnd, uint nIDEvent, uint uElapse, void* lpTimerFunc)
    {
        Wnd w = Win32.W(hWnd);
        if (w == null) return 0;
        // lpTimerFunc is ignored, and with no window 0 is returned; Windows then makes a thread
        // timer with an id of its own.
        w.Timers[nIDEvent] = uElapse;
        return nIDEvent;
    }
    internal static uint SetTimer(H hWnd, uint nIDEvent, uint uElapse, int lpTimerFunc) => SetTimer(hWnd, nIDEvent, uElapse, (void*)lpTimerFunc);
    internal static int KillTimer(H hWnd, uint uIDEvent) => Win32.W(hWnd)?.Timers.Remove(uIDEvent) == true ? 1 : 0;

    // user32: menus
    internal static H CreatePopupMenu() => Win32Menu(new Menu());
    private static int Win32Menu(Menu m) => Handles.Add(m);
    internal static H LoadMenuW(H hInstance, H lpMenuName) => Handles.Add(new Menu { ResourceId = lpMenuName });
    internal static H GetSubMenu(H hMenu, int nPos)
    {
        Menu m = Handles.Get<Menu>(hMenu);
        if (m == null) return 0;
        // A resource menu's popups are not in the sources: its first popup is an empty menu.
        if (nPos == 0 && m.Items.Count == 0) m.Items.Add(new Menu.Item { Popup = Handles.Add(new Menu()) });
        return nPos < m.Items.Count ? m.Items[nPos].Popup : 0;
    }
    internal static int GetMenuItemCount(H hMenu) => Handles.Get<Menu>(hMenu)?.Items.Count ?? -1;
    private static Menu.Item FindItem(H hMenu, uint id, uint flags)
    {
        Menu m = Handles.Get<Menu>(hMenu);
        if (m == null) return null;
        if ((flags & 0x400) != 0) return id < m.Items.Count ? m.Items[(int)id] : null;
        // By command only this menu's own items are searched; Windows also searches its submenus.
        return m.Items.Find(i => i.Id == id && i.Popup == 0);
    }
    internal static unsafe int AppendMenuW(H hMenu, uint uFlags, uint uIDNewItem, char* lpNewItem)
    {
        Menu m = Handles.Get<Menu>(hMenu);
        if (m == null) return 0;
        // MF_POPUP is not honoured here: uIDNewItem is kept as an id and Popup stays 0, whereas
        // Windows takes it as the submenu handle.
        m.Items.Add(new Menu.Item { Id = uIDNewItem, Text = (uFlags & 0x800) != 0 ? "-" : Win32.Str(lpNewItem) ?? "", State = uFlags & 0xB });
        return 1;
    }
    internal static unsafe int ModifyMenuW(H hMenu, uint uPosition, uint uFlags, uint uIDNewItem, char* lpNewItem)
    {
        Menu.Item i = FindItem(hMenu, uPosition, uFlags);
        if (i == null) return 0;
        i.Id = uIDNewItem;
        if (lpNewItem != null) i.Text = Win32.Str(lpNewItem);
        i.State = uFlags & 0xB;
        return 1;
    }
    internal static int DeleteMenu(H hMenu, uint uPosition, uint uFlags)
    {
        Menu.Item i = FindItem(hMenu, uPosition, uFlags);
        if (i == null) return 0;
        Handles.Get<Menu>(hMenu).Items.Remove(i);
        return 1;
    }
    internal static int RemoveMenu(H hMenu, uint uPosition, uint uFlags) => DeleteMenu(hMenu, uPosition, uFlags);
    internal static uint CheckMenuItem(H hMenu, uint uIDCheckItem, uint uCheck)
    {
        Menu.Item i = FindItem(hMenu, uIDCheckItem, uCheck);
        if (i == null) return 0xFFFFFFFF;
        uint old = i.State & 8;
        i.State = (i.State & ~8u) | (uCheck & 8);
        return old;
    }
    internal static int EnableMenuItem(H hMenu, uint uIDEnableItem, uint uEnable)
    {
        Menu.Item i = FindItem(hMenu, uIDEnableItem, uEnable);
        if (i == null) return -1;
        int old = (int)(i.State & 3);
        i.State = (i.State & ~3u) | (uEnable & 3);
        return old;
    }
    internal static int SetMenuDefaultItem(H hMenu, uint uItem, uint fByPos) => 1;
    /// <summary>Shows the popup until the user's next action; a typed "choose" sends its command.</summary>
    internal static unsafe int TrackPopupMenu(H hMenu, uint uFlags, int x, int y, int nReserved, H hWnd, tagRECT* prcRect)
    {
        // Returns 1 at once whatever uFlags holds; with TPM_RETURNCMD Windows blocks and returns
        // the chosen command id.
        Win32.PopupMenu = hMenu;
        Win32.PopupOwner = hWnd;
        return 1;
    }
    internal static int DestroyMenu(H hMenu) { Handles.Remove(hMenu); return 1; }

    // user32: resources
    internal static H LoadIconW(H hInstance, H lpIconName) => Gdi(3, (uint)(int)lpIconName);
    internal static H LoadImageW(H hInst, H name, uint type, int cx, int cy, uint fuLoad) => Gdi((int)type, (uint)(int)name);
    internal static H LoadCursorW(H hInstance, H lpCursorName) => Gdi(2);
    internal static int DestroyIcon(H hIcon) { Handles.Remove(hIcon); return 1; }
    internal static H FindResourceW(H hModule, H lpName, H lpType) => 0;
    internal static H LoadResource(H hModule, H hResInfo) => 0;
    internal static void* LockResource(H hResData) => null;

    // user32: rectangles
    internal static unsafe int OffsetRect(tagRECT* r, int dx, int dy) { r->left += dx; r->right += dx; r->top += dy; r->bottom += dy; return 1; }
    internal static unsafe int InflateRect(tagRECT* r, int dx, int dy) { r->left -= dx; r->right += dx; r->top -= dy; r->bottom += dy; return 1; }
    internal static unsafe int CopyRect(tagRECT* dst, tagRECT* src) { *dst = *src; return 1; }
    internal static unsafe int PtInRect(tagRECT* r, tagPOINT p) => p.x >= r->left && p.x < r->right && p.y >= r->top && p.y < r->bottom ? 1 : 0;
    internal static unsafe int UnionRect(tagRECT* dst, tagRECT* a, tagRECT* b)
    {
        bool ea = IsRectEmpty(a) != 0, eb = IsRectEmpty(b) != 0;
        if (ea && eb) { *dst = default; return 0; }
        if (ea) { *dst = *b; return 1; }
        if (eb) { *dst = *a; return 1; }
        *dst = new tagRECT { left = Math.Min(a->left, b->left), top = Math.Min(a->top, b->top), right = Math.Max(a->right, b->right), bottom = Math.Max(a->bottom, b->bottom) };
        return 1;
    }

    // gdi32: handles that succeed, no drawing
    private static int Gdi(int kind, uint color = 0) => Handles.Add(new GdiObject { Kind = kind, Color = color });
    internal static H CreateSolidBrush(uint color) => Gdi(2, color);
    internal static H CreateCompatibleDC(H hdc) => Gdi(10);
    internal static H CreateCompatibleBitmap(H hdc, int cx, int cy) => Gdi(7);
    internal static H CreateFontW(int h, int w, int esc, int orient, int weight, uint italic, uint underline, uint strike, uint charset, uint outPrec, uint clipPrec, uint quality, uint pitch, char* face) => Gdi(6);
    internal static H CreateFontIndirectW(tagLOGFONTW* lf) => Gdi(6);
    internal static H CreatePalette(tagLOGPALETTE* lp) => Gdi(5);
    internal static H PathToRegion(H hdc) => Gdi(8);
    internal static H GetCurrentObject(H hdc, uint type) => Gdi((int)type);
    /// <summary>
    /// Hands back a new handle on each call, whereas Windows returns the object previously selected
    /// into the DC.
    /// </summary>
    internal static H SelectObject(H hdc, H h) => Gdi(0);
    internal static int DeleteObject(H h) { Handles.Remove(h); return 1; }
    internal static int DeleteDC(H h) { Handles.Remove(h); return 1; }
    internal static H GetDC(H hWnd) => Gdi(10);
    internal static int ReleaseDC(H hWnd, H hdc) => 1;
    internal static int GetObjectW(H h, int c, void* pv)
    {
        if (Handles.Get<GdiObject>(h) == null) return 0;
        for (int i = 0; i < c; i++) ((byte*)pv)[i] = 0;
        return c;
    }
    internal static int GetBitmapBits(H hbmp, int cb, void* lpvBits) => 0;
    /// <summary>
    /// Only LOGPIXELSX (88) and LOGPIXELSY (90) answer, with 96; every other index gives 0, where
    /// Windows reports the device.
    /// </summary>
    internal static int GetDeviceCaps(H hdc, int index) => index == 88 || index == 90 ? 96 : 0;
    internal static uint GetBkColor(H hdc) => 0xFFFFFF;
    internal static int SetBkMode(H hdc, int mode) => 1;
    internal static int BeginPath(H hdc) => 1;
    internal static int EndPath(H hdc) => 1;
    internal static int CloseFigure(H hdc) => 1;
    internal static int AngleArc(H hdc, int x, int y, uint r, float start, float sweep) => 1;
    internal static uint RealizePalette(H hdc) => 0;
    internal static int BitBlt(H hdc, int x, int y, int cx, int cy, H hdcSrc, int x1, int y1, uint rop) => 1;
    internal static int TransparentBlt(H hdc, int x, int y, int cx, int cy, H hdcSrc, int x1, int y1, int cx1, int cy1, uint transparent) => 1;
    internal static int PtVisible(H hdc, int x, int y) => 1;
    internal static int RectVisible(H hdc, tagRECT* r) => 1;
    internal static int TextOutW(H hdc, int x, int y, char* s, int n) => 1;
    internal static int ExtTextOutW(H hdc, int x, int y, uint options, tagRECT* r, char* s, uint n, int* dx) => 1;
    /// <summary>
    /// Width is 8 per character and height 0; Windows returns the height in the high word and the
    /// measured width in the low word.
    /// </summary>
    internal static int TabbedTextOutW(H hdc, int x, int y, char* s, int n, int nTabs, int* tabs, int origin) => n * 8;
    internal static int DrawTextW(H hdc, char* s, int n, tagRECT* r, uint format) { ListView.Text(s, n, r); return 16; }
    internal static int DrawTextExW(H hdc, char* s, int n, tagRECT* r, uint format, tagDRAWTEXTPARAMS* p) => 16;
    internal static int DrawIcon(H hdc, int x, int y, H hIcon) => 1;
    internal static int DrawEdge(H hdc, tagRECT* r, uint edge, uint flags) => 1;
    internal static int DrawFrameControl(H hdc, tagRECT* r, uint type, uint state) => 1;
    internal static int Escape(H hdc, int esc, int cb, sbyte* inData, void* outData) => 0;

    // kernel32
    internal static uint GetLastError() => (uint)Win32.LastError;
    internal static void SetLastError(uint e) => Win32.LastError = (int)e;
    /// <summary>
    /// At most 10 ms, whereas Windows sleeps the full time.
    /// </summary>
    internal static void Sleep(uint ms) => System.Threading.Thread.Sleep((int)Math.Min(ms, 10u));
    internal static H GetModuleHandleW(H name) => name.V == 0 ? 0x400000 : 0;
    internal static H LoadLibraryW(char* name) { Win32.LastError = 126; return 0; }
    internal static int CreateDirectoryW(char* path, _SECURITY_ATTRIBUTES* sa)
    {
        string p = Win32.Str(path);
        if (System.IO.Directory.Exists(p)) { Win32.LastError = 183; return 0; }
        // Directory.CreateDirectory also makes missing parent folders; Windows fails with
        // ERROR_PATH_NOT_FOUND then.
        try { System.IO.Directory.CreateDirectory(p); return 1; } catch { Win32.LastError = 3; return 0; }
    }
    internal static int WideCharToMultiByte(uint cp, uint flags, char* src, int n, sbyte* dst, int cb, H defChar, H usedDef)
    {
        string s = n < 0 ? Win32.Str(src) + "\0" : Win32.Str(src, n);
        // cp and flags are ignored: Encoding.Default serves every code page, where Windows
        // converts to the one given.
        byte[] b = Encoding.Default.GetBytes(s);
        if (cb == 0) return b.Length;
        if (b.Length > cb) { Win32.LastError = 122; return 0; }
        for (int i = 0; i < b.Length; i++) dst[i] = (sbyte)b[i];
        return b.Length;
    }

    // Critical sections: 24 bytes as in the 32-bit layout; the lock object lives in the handle table,
    // its handle in the first slot.
    internal static void InitializeCriticalSection(_RTL_CRITICAL_SECTION* cs) => *(int*)cs = Handles.Add(new object());
    internal static int InitializeCriticalSectionAndSpinCount(_RTL_CRITICAL_SECTION* cs, uint spin) { InitializeCriticalSection(cs); return 1; }
    internal static void EnterCriticalSection(_RTL_CRITICAL_SECTION* cs)
    {
        object o = Handles.Get<object>(*(int*)cs);
        if (o != null) System.Threading.Monitor.Enter(o);
    }
    internal static void LeaveCriticalSection(_RTL_CRITICAL_SECTION* cs)
    {
        object o = Handles.Get<object>(*(int*)cs);
        if (o != null && System.Threading.Monitor.IsEntered(o)) System.Threading.Monitor.Exit(o);
    }
    internal static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* cs) { Handles.Remove(*(int*)cs); *(int*)cs = 0; }

    // shell32: the tray
    internal static int Shell_NotifyIconW(uint message, _NOTIFYICONDATAW* d)
    {
        int hwnd = *(int*)((byte*)d + 4), id = *(int*)((byte*)d + 8), flags = *(int*)((byte*)d + 12);
        TrayIcon t = Win32.Tray.Find(i => i.Hwnd == hwnd && i.Id == id);
        // NIM_SETFOCUS (3) and NIM_SETVERSION (4) fail here, unlike Windows, and NIF_STATE is not
        // read.
        switch (message)
        {
            case 0: if (t != null) return 0; Win32.Tray.Add(t = new TrayIcon { Hwnd = hwnd, Id = id }); break;
            case 1: if (t == null) return 0; break;
            case 2: return Win32.Tray.Remove(t) ? 1 : 0;
            default: return 0;
        }
        if ((flags & 1) != 0) t.CallbackMessage = *(int*)((byte*)d + 16);
        if ((flags & 2) != 0) t.Icon = *(int*)((byte*)d + 20);
        if ((flags & 4) != 0) t.Tip = Win32.Str((char*)((byte*)d + 24));
        if ((flags & 16) != 0) { t.Balloon = Win32.Str((char*)((byte*)d + 288)); t.Title = Win32.Str((char*)((byte*)d + 804)); }
        return 1;
    }

    // oleaut32: BSTRs in the low heap, length prefix before the text
    internal static char* SysAllocStringByteLen(char* psz, uint len)
    {
        byte* p = (byte*)LowHeap.Alloc(len + 6);
        if (p == null) return null;
        *(uint*)p = len;
        if (psz != null) for (uint i = 0; i < len; i++) p[4 + i] = ((byte*)psz)[i];
        return (char*)(p + 4);
    }
    internal static char* SysAllocStringLen(char* psz, uint len) => SysAllocStringByteLen(psz, len * 2);
    internal static uint SysStringByteLen(H bstr) => bstr.V == 0 ? 0 : *(uint*)((byte*)(void*)bstr - 4);
    internal static uint SysStringLen(H bstr) => SysStringByteLen(bstr) / 2;
    internal static void SysFreeString(H bstr) { if (bstr.V != 0) LowHeap.Free((byte*)(void*)bstr - 4); }
    /// <summary>VariantClear: a VT_BSTR's string is freed, and the variant becomes VT_EMPTY.</summary>
    internal static int VariantClear(tagVARIANT* v)
    {
        // Only VT_BSTR (8) is released; Windows also releases interface pointers and destroys
        // arrays.
        if (*(short*)v == 8) SysFreeString(*(int*)((byte*)v + 8));
        *(short*)v = 0;
        return 0;
    }
    internal static int VariantCopy(tagVARIANT* dst, tagVARIANT* src)
    {
        // Only a VT_BSTR is copied deeply and dst is not cleared first; Windows clears dst and
        // also copies interfaces and arrays.
        if (*(short*)src == 8)
        {
            char* s = (char*)*(int*)((byte*)src + 8);
            char* copy = s == null ? null : SysAllocStringByteLen(s, SysStringByteLen(s));
            *dst = *src;
            *(int*)((byte*)dst + 8) = (int)copy;
            return copy == null && s != null ? -2147024882 : 0;
        }
        *dst = *src;
        return 0;
    }
}
