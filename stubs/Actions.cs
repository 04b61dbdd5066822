// Stand-in for what the profile actions, the login dialogs and the charts call from Windows, MFC and
// the shell: GDI wrappers (no drawing), CObArray, DDX/DDV for a CString,
// CDialog::EndDialog, and the machine's printer connections, mapped drives and script runs (a real
// process, bounded) that the action managers start and stop.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CObArray { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagLOGPEN { }

internal unsafe partial class Module1
{
    // gdi32 and user32: handles and success, nothing is drawn.
    internal static int EqualRect(tagRECT* a, tagRECT* b) => a->left == b->left && a->top == b->top && a->right == b->right && a->bottom == b->bottom ? 1 : 0;
    internal static H CreateHatchBrush(int style, uint color) => Gdi(2, color);
    internal static H CreateRectRgn(int x1, int y1, int x2, int y2) => Gdi(8);
    internal static int GetROP2(H hdc) => 13;                                   // R2_COPYPEN
    internal static int FrameRect(H hdc, tagRECT* r, HBRUSH__* brush) => 1;
    internal static int Polygon(H hdc, tagPOINT* points, int count) => 1;
    internal static int Rectangle(H hdc, int x1, int y1, int x2, int y2) => 1;
    internal static int StretchBlt(HDC__* dst, int x, int y, int cx, int cy, HDC__* src, int xs, int ys, int cxs, int cys, uint rop) => 1;
    internal static uint SetPixel(H hdc, int x, int y, uint color) => color;
    internal static int MoveToEx(H hdc, int x, int y, tagPOINT* old) => 1;
    internal static int LineTo(H hdc, int x, int y) => 1;
    internal static int EnableScrollBar(H hWnd, uint wSBflags, uint wArrows) => Win32.W(hWnd) != null ? 1 : 0;

    // MFC: CGdiObject::DeleteObject, CDC::FillSolidRect(x, y, cx, cy), CDialog::EndDialog.
    internal static int GdiObjectDeleteObject(CGdiObject* o)
    {
        int h = *(int*)((byte*)o + 4);
        *(int*)((byte*)o + 4) = 0;
        return h != 0 ? DeleteObject(h) : 0;
    }
    internal static void DcFillSolidRect(CDC* dc, int x, int y, int cx, int cy, uint color)
    {
        tagRECT r = new tagRECT { left = x, top = y, right = x + cx, bottom = y + cy };
        DcFillSolidRect(dc, &r, color);
    }
    internal static void DialogEndDialog(CDialog* d, int result) => EndDialog(Hwnd(d), result);

    // CObArray: data +4, size +8, capacity +12, grow-by +16.
    internal static void ObArraySetSize(CObArray* a, int newSize, int growBy) => ArraySetSize(a, newSize, growBy, 4);
    internal static void ObArraySetAtGrow(CObArray* a, int index, CObject* element) => *(int*)ArrayAtGrow(a, index, 4) = (int)element;

    // DDX/DDV. The exchange's last control id is kept at +8, as MFC's m_idLastControl.
    internal static void DDX_Text(CDataExchange* pDX, int id, ATL.CStringT* value) => DDX_Text(pDX, id, (ATL.CStringW*)value);
    /// <summary>DDV_MaxChars: loading limits the edit (EM_LIMITTEXT); saving refuses a longer text as
    /// MFC's message box and CDataExchange::Fail do.</summary>
    internal static void DDV_MaxChars(CDataExchange* pDX, ATL.CStringT* value, int nChars)
    {
        int edit = GetDlgItem(Hwnd((void*)*(int*)((byte*)pDX + 4)), *(int*)((byte*)pDX + 8));
        if (*(int*)pDX == 0) { SendMessageW(edit, 0x00C5, (uint)nChars, 0); return; }
        if (CStr(value).Length <= nChars) return;
        CWnd_MessageBox(null, null, null, 0x30);
        SetFocus(edit);
        throw new UserException();
    }

    // winspool: the printer connections made on this machine (none at the start).
    internal static readonly List<string> PrinterConnections = new List<string>();
    /// <summary>AddPrinterConnection: a named printer is connected; an empty name is refused.</summary>
    internal static int AddPrinterConnectionW(string name)
    {
        if (string.IsNullOrEmpty(name)) return 0;
        if (!PrinterConnections.Contains(name)) PrinterConnections.Add(name);
        return 1;
    }
    internal static int DeletePrinterConnectionW(string name) => PrinterConnections.Remove(name) ? 1 : 0;

    // mpr: the network drives mapped on this machine (none at the start), local name to remote name.
    internal static readonly Dictionary<string, string> MappedDrives = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
    /// <summary>WNetAddConnection2: the local name is mapped to the remote one; an empty or already
    /// mapped local name is refused.</summary>
    internal static uint WNetAddConnection2W(string local, string remote)
    {
        if (string.IsNullOrEmpty(local)) return 1200;                              // ERROR_BAD_DEVICE
        if (MappedDrives.ContainsKey(local)) return 85;                             // ERROR_ALREADY_ASSIGNED
        MappedDrives.Add(local, remote);
        return 0;
    }
    internal static uint WNetCancelConnection2W(string local) => MappedDrives.Remove(local) ? 0u : 2250u; // ERROR_NOT_CONNECTED
    /// <summary>WNetGetConnection: the remote name a local name is mapped to, or null.</summary>
    internal static string WNetGetConnectionW(string local) => MappedDrives.TryGetValue(local, out string remote) ? remote : null;

    // netapi32: a share added or deleted in the list NetShareEnum reports.
    internal static uint NetShareAdd(string name, string path, string remark)
    {
        if (string.IsNullOrEmpty(name)) return 87;                              // ERROR_INVALID_PARAMETER
        if (NetShares.Exists(s => string.Equals(s.Item1, name, StringComparison.OrdinalIgnoreCase))) return 2118; // NERR_DuplicateShare
        NetShares.Add(Tuple.Create(name, 0u, remark, path));
        return 0;
    }
    internal static uint NetShareDel(string name) => NetShares.RemoveAll(s => string.Equals(s.Item1, name, StringComparison.OrdinalIgnoreCase)) > 0 ? 0u : 2310u; // NERR_NetNameNotFound

    /// <summary>ShellExecute of a script: a real process on this machine, waited for at most
    /// ScriptWaitMs and ended if still running then. Above 32 is success, 2 a file not found.</summary>
    internal static int ScriptWaitMs = 5000;
    internal static int ShellExecuteW(string file, string parameters)
    {
        try
        {
            using (Process p = Process.Start(new ProcessStartInfo(file, parameters ?? "") { UseShellExecute = false }))
            {
                if (!p.WaitForExit(ScriptWaitMs)) p.Kill();
            }
            return 33;
        }
        catch (System.ComponentModel.Win32Exception)
        {
            return 2;
        }
    }
}

internal unsafe partial class Module1
{
    // std::vector<ChartCtrlBase*>: reserve room for n more, allocate n slots.
    internal static void ChartCtrlVectorReserve(std.vector_ChartCtrlBase_ptr* b, uint n) => Grow(b, n, 4);
    internal static ChartCtrlBase** StdAllocateChartCtrlPtrs(uint count, void* hint) => (ChartCtrlBase**)Allocate(count, 4);
}
