// Stand-in for the common controls' list view and header (SysListView32, SysHeader32) in report
// view: columns, rows with their subitem texts and state, 16-pixel rows under no header, cell
// rectangles, hit test, and a paint that runs the custom-draw cycle through the parent. Also MFC's
// reflection of a child's notification back to the child (ON_NOTIFY_REFLECT and the reflected
// WM_MEASUREITEM and WM_VKEYTOITEM), and a log of what FillSolidRect and DrawText paint.
using System;
using System.Collections.Generic;

internal sealed class ListViewState
{
    internal sealed class Column { internal int Fmt, Width; internal string Text = ""; }
    internal sealed class Row { internal readonly List<string> Texts = new List<string>(); internal int State, Data; }
    internal readonly List<Column> Columns = new List<Column>();
    internal readonly List<Row> Rows = new List<Row>();
    internal int Header, ExStyle, SelectionMark = -1;
}

internal static unsafe class ListView
{
    internal const int RowHeight = 16;
    internal static readonly Dictionary<int, ListViewState> States = new Dictionary<int, ListViewState>();
    /// <summary>What was painted: "fill l,t,r,b RRGGBB" and "text l,t,r,b TEXT".</summary>
    internal static readonly List<string> Painted = new List<string>();
    private static readonly int s_proc = Handles.Add((WndProc)ListViewProc), s_headerProc = Handles.Add((WndProc)HeaderProc);

    /// <summary>A list view child of parent with the id and style given, and its hidden header.</summary>
    internal static int Create(int parent, int id, int style)
    {
        Wnd w = Win32.Create("SysListView32", "", style, parent, id);
        Attach(w.Handle);
        return w.Handle;
    }

    /// <summary>Makes a window (a dialog's control created on request) a list view with its header;
    /// an MFC-subclassed control keeps its MFC procedure in front.</summary>
    internal static void Attach(int hwnd)
    {
        Wnd w = Win32.W(hwnd);
        if (w == null || States.ContainsKey(hwnd)) return;
        w.Class = "SysListView32";
        if (Afx.Super.ContainsKey(hwnd)) Afx.Super[hwnd] = s_proc; else w.Proc = s_proc;
        Wnd h = Win32.Create("SysHeader32", "", 0x40000000, hwnd, 0);
        h.Proc = s_headerProc;
        States[hwnd] = new ListViewState { Header = h.Handle };
    }

    internal static void Fill(tagRECT* r, uint color) => Log($"fill {r->left},{r->top},{r->right},{r->bottom} {color:X6}");
    internal static void Text(char* s, int n, tagRECT* r) => Log($"text {r->left},{r->top},{r->right},{r->bottom} {Win32.Str(s, n)}");
    private static void Log(string line)
    {
        if (Painted.Count >= 4096) Painted.Clear();   // only the latest paints are of interest
        Painted.Add(line);
    }

    private static int ColumnLeft(ListViewState s, int col)
    {
        int x = 0;
        for (int i = 0; i < col; i++) x += s.Columns[i].Width;
        return x;
    }

    private static int TotalWidth(ListViewState s) => ColumnLeft(s, s.Columns.Count);

    private static void Sync(Wnd w, ListViewState s)
    {
        w.Items.Clear();
        foreach (var row in s.Rows) w.Items.Add(row.Texts.Count > 0 ? row.Texts[0] : "");
    }

    private static string Cell(ListViewState.Row row, int sub) => sub < row.Texts.Count ? row.Texts[sub] : "";

    private static void SetCell(ListViewState.Row row, int sub, string text)
    {
        while (row.Texts.Count <= sub) row.Texts.Add("");
        row.Texts[sub] = text;
    }

    private static int HeaderProc(int h, uint msg, uint wp, int lp)
    {
        Wnd w = Win32.W(h);
        if (w == null || !States.TryGetValue(w.Parent, out ListViewState s)) return Win32.DefWindowProc(h, msg, wp, lp);
        switch (msg)
        {
            case 0x1200: return s.Columns.Count;                                      // HDM_GETITEMCOUNT
            case 0x1207:                                                              // HDM_GETITEMRECT
                if ((int)wp < 0 || (int)wp >= s.Columns.Count) return 0;
                *(tagRECT*)lp = new tagRECT { left = ColumnLeft(s, (int)wp), right = ColumnLeft(s, (int)wp + 1) };
                return 1;
        }
        return Win32.DefWindowProc(h, msg, wp, lp);
    }

    private static int ListViewProc(int h, uint msg, uint wp, int lp)
    {
        Wnd w = Win32.W(h);
        if (w == null || !States.TryGetValue(h, out ListViewState s)) return Win32.DefWindowProc(h, msg, wp, lp);
        int item = (int)wp;
        bool valid = item >= 0 && item < s.Rows.Count;
        int* lv = (int*)lp;
        switch (msg)
        {
            case 0x000F: Paint(w, s); return 0;                                       // WM_PAINT
            case 0x0082: States.Remove(h); break;                                     // WM_NCDESTROY
            case 0x1002: return 0;                                                    // LVM_GETIMAGELIST: none
            case 0x1004: return s.Rows.Count;                                         // LVM_GETITEMCOUNT
            case 0x1009: s.Rows.Clear(); s.SelectionMark = -1; Sync(w, s); return 1;  // LVM_DELETEALLITEMS
            case 0x100C:                                                              // LVM_GETNEXTITEM
                for (int i = item + 1; i < s.Rows.Count; i++) if ((s.Rows[i].State & lp & 3) == (lp & 3)) return i;
                return -1;
            case 0x100E:                                                              // LVM_GETITEMRECT
                if (!valid) return 0;
                *(tagRECT*)lp = new tagRECT { top = item * RowHeight, right = TotalWidth(s), bottom = (item + 1) * RowHeight };
                return 1;
            case 0x101D: return item >= 0 && item < s.Columns.Count ? s.Columns[item].Width : 0; // LVM_GETCOLUMNWIDTH
            case 0x101F: return s.Header;                                             // LVM_GETHEADER
            case 0x1023: return 0;                                                    // LVM_GETTEXTCOLOR
            case 0x1027: return 0;                                                    // LVM_GETTOPINDEX
            case 0x1028: return w.Rect.bottom > w.Rect.top ? (w.Rect.bottom - w.Rect.top) / RowHeight : 20; // LVM_GETCOUNTPERPAGE
            case 0x102B:                                                              // LVM_SETITEMSTATE (-1: all)
                for (int i = 0; i < s.Rows.Count; i++)
                    if (item == -1 || i == item) s.Rows[i].State = (s.Rows[i].State & ~lv[4]) | (lv[3] & lv[4]);
                return item == -1 || valid ? 1 : 0;
            case 0x102C: return valid ? s.Rows[item].State & lp : 0;                 // LVM_GETITEMSTATE
            case 0x1036: { int old = s.ExStyle; s.ExStyle = (s.ExStyle & ~(wp == 0 ? -1 : (int)wp)) | lp; return old; }
            case 0x1037: return s.ExStyle;                                            // LVM_GETEXTENDEDLISTVIEWSTYLE
            case 0x1038:                                                              // LVM_GETSUBITEMRECT
            {
                tagRECT* r = (tagRECT*)lp;
                int sub = r->top;
                if (!valid || sub < 0 || sub >= s.Columns.Count) return 0;
                bool row = sub == 0 && r->left == 0;                                  // LVIR_BOUNDS of subitem 0: the row
                *r = new tagRECT { left = row ? 0 : ColumnLeft(s, sub), top = item * RowHeight, right = row ? TotalWidth(s) : ColumnLeft(s, sub + 1), bottom = (item + 1) * RowHeight };
                return 1;
            }
            case 0x1039:                                                              // LVM_SUBITEMHITTEST
            {
                int x = lv[0], y = lv[1], row = y >= 0 ? y / RowHeight : -1, col = -1;
                for (int c = 0; c < s.Columns.Count; c++) if (x >= ColumnLeft(s, c) && x < ColumnLeft(s, c + 1)) col = c;
                bool hit = row >= 0 && row < s.Rows.Count && col >= 0;
                lv[2] = hit ? 4 : 1;
                lv[3] = hit ? row : -1;
                lv[4] = hit ? col : -1;
                return lv[3];
            }
            case 0x1042: return s.SelectionMark;                                     // LVM_GETSELECTIONMARK
            case 0x1043: { int old = s.SelectionMark; s.SelectionMark = lp; return old; }
            case 0x104D:                                                              // LVM_INSERTITEMW
            {
                var row = new ListViewState.Row();
                SetCell(row, 0, (lv[0] & 1) != 0 ? Win32.Str((char*)lv[5]) ?? "" : "");
                if ((lv[0] & 8) != 0) row.State = lv[3] & lv[4];
                if ((lv[0] & 4) != 0) row.Data = lv[8];
                int at = lv[1] < 0 || lv[1] > s.Rows.Count ? s.Rows.Count : lv[1];
                s.Rows.Insert(at, row);
                Sync(w, s);
                return at;
            }
            case 0x104B:                                                              // LVM_GETITEMW
                if (lv[1] < 0 || lv[1] >= s.Rows.Count) return 0;
                if ((lv[0] & 4) != 0) lv[8] = s.Rows[lv[1]].Data;
                if ((lv[0] & 8) != 0) lv[3] = s.Rows[lv[1]].State & lv[4];
                return 1;
            case 0x105F:                                                              // LVM_GETCOLUMNW
                if (item < 0 || item >= s.Columns.Count) return 0;
                if ((lv[0] & 1) != 0) lv[1] = s.Columns[item].Fmt;
                if ((lv[0] & 2) != 0) lv[2] = s.Columns[item].Width;
                if ((lv[0] & 4) != 0) Win32.CopyStr(s.Columns[item].Text, (char*)lv[3], lv[4]);
                return 1;
            case 0x1061:                                                              // LVM_INSERTCOLUMNW
            {
                var col = new ListViewState.Column { Fmt = lv[1], Width = lv[2], Text = (lv[0] & 4) != 0 ? Win32.Str((char*)lv[3]) ?? "" : "" };
                int at = item < 0 || item > s.Columns.Count ? s.Columns.Count : item;
                s.Columns.Insert(at, col);
                return at;
            }
            case 0x1073: return valid ? Win32.CopyStr(Cell(s.Rows[item], lv[2]), (char*)lv[5], lv[6]) : 0; // LVM_GETITEMTEXTW
            case 0x1074:                                                              // LVM_SETITEMTEXTW
                if (!valid) return 0;
                SetCell(s.Rows[item], lv[2], Win32.Str((char*)lv[5]) ?? "");
                Sync(w, s);
                return 1;
        }
        return Win32.DefWindowProc(h, msg, wp, lp);
    }

    /// <summary>
    /// NM_CUSTOMDRAW to the parent (NMLVCUSTOMDRAW: stage +12, hdc +16, item +36, subitem +56) at the
    /// paint, item and subitem stages as the parent asks; a cell the parent does not draw (CDRF_SKIPDEFAULT)
    /// is drawn as its text.
    /// </summary>
    private static void Paint(Wnd w, ListViewState s)
    {
        int* nm = (int*)LowHeap.Alloc(60);
        nm[0] = w.Handle;
        nm[1] = w.Id;
        nm[2] = -12;
        nm[4] = Module1.GetDC(w.Handle);
        int Notify(int stage, int item, int sub)
        {
            nm[3] = stage;
            nm[9] = item;
            nm[14] = sub;
            return Win32.Send(w.Parent, 0x004E, (uint)w.Id, (int)nm);
        }
        int paint = Notify(1, 0, 0);
        for (int i = 0; i < s.Rows.Count; i++)
        {
            int itemResult = (paint & 0x20) != 0 ? Notify(0x10001, i, 0) : 0;
            for (int c = 0; c < s.Columns.Count; c++)
            {
                if ((itemResult & 0x20) != 0 && (Notify(0x30001, i, c) & 4) != 0) continue;
                tagRECT r = new tagRECT { left = ColumnLeft(s, c), top = i * RowHeight, right = ColumnLeft(s, c + 1), bottom = (i + 1) * RowHeight };
                fixed (char* t = Cell(s.Rows[i], c)) Text(t, Cell(s.Rows[i], c).Length, &r);
            }
        }
        Module1.ReleaseDC(w.Handle, nm[4]);
        LowHeap.Free(nm);
    }
}

internal unsafe partial class Module1
{
    /// <summary>
    /// MFC's reflection: a notification from a child MFC window whose message map takes the reflected
    /// message (WM_REFLECT_BASE + message) goes back to the child first. The child is the NMHDR's
    /// sender (WM_NOTIFY), lParam (WM_VKEYTOITEM) or the control with the CtlID (WM_MEASUREITEM).
    /// </summary>
    internal static bool ReflectToChild(int hwnd, uint msg, uint wp, int lp, out int result)
    {
        result = 0;
        int child = msg == 0x004E && lp != 0 ? *(int*)lp : msg == 0x002E ? lp : msg == 0x002C && lp != 0 && *(int*)lp != 1 ? (int)GetDlgItem(hwnd, *(int*)((byte*)lp + 4)) : 0;
        if (child == 0 || !Afx.Permanent.TryGetValue(child, out int obj) || Afx.Find((void*)obj, 0xBC00 + msg) == null) return false;
        result = Win32.Send(child, 0xBC00 + msg, wp, lp);
        return true;
    }
}
