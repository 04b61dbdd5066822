// Stand-in for the MFC routines and types that the bandwidth manager, SoftAP and RF-aware dialogs
// call under readable names (Module1.SoftApRfAwareAndNbm.cs, Module1.NbmDialogsAndProcessMap.cs), and for the wireless service's report of
// the processes that use the network (this program, and those a typed "process" action reports) and
// of the access points its adapters see.
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CComboBox { }

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CStringW { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CSimpleStringW { }
}

namespace WLRemoting
{
    /// <summary>A process that uses the network, as the service reports it.</summary>
    internal sealed class NetProcess
    {
        public int Id;
        public string Name = "", Path = "";
        public uint Sent, Received;
    }

    /// <summary>The service's bandwidth and SoftAP side: the processes that use the network (at the
    /// start this program itself) and the SoftAP network's name and key as last applied.</summary>
    internal static class Bandwidth
    {
        internal static readonly List<NetProcess> Processes = new List<NetProcess>();
        internal static string SoftApSsid = "", SoftApKey = "";

        static Bandwidth() => Reset();

        internal static void Reset()
        {
            var self = System.Diagnostics.Process.GetCurrentProcess();
            Processes.Clear();
            Processes.Add(new NetProcess { Id = self.Id, Name = "CCPRestart2", Path = typeof(Bandwidth).Assembly.Location });
            SoftApSsid = SoftApKey = "";
        }

        /// <summary>An RF scan: each adapter whose radio is on and that has a channel is an access point
        /// {channel, signal quality (RSSI -100..-50 dBm as 0..100), address, RSSI}; the adapters have no
        /// hardware address here, their place in the service's list stands for it.</summary>
        internal static IEnumerable<int[]> RfScan()
        {
            IList<IAdapterObject> adapters = ServerApp.Current?.GetAdapters() ?? new IAdapterObject[0];
            for (int i = 0; i < adapters.Count; i++)
            {
                if (adapters[i] is Adapter a && a.Radio && a.Channel > 0)
                    yield return new[] { a.Channel, System.Math.Max(0, System.Math.Min(100, 2 * (a.Rssi + 100))), i + 1, a.Rssi };
            }
        }

        /// <summary>A typed "process NAME SENT RECEIVED": the process's byte counts; a new name is a new
        /// process. Counts that are not two numbers are refused (false).</summary>
        internal static bool Report(string name, string counts)
        {
            string[] c = counts.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
            if (c.Length != 2 || !uint.TryParse(c[0], out uint sent) || !uint.TryParse(c[1], out uint received)) return false;
            NetProcess p = Processes.Find(x => x.Name == name);
            if (p == null) Processes.Add(p = new NetProcess { Id = Processes.Select(x => x.Id).DefaultIfEmpty().Max() + 1, Name = name, Path = name });
            p.Sent = sent;
            p.Received = received;
            return true;
        }
    }
}

internal unsafe partial class Module1
{
    // CWnd::EnableWindow under the readable name Module1.SoftApRfAwareAndNbm.cs calls it by.
    internal static int WndEnableWindow(CWnd* w, int bEnable) => EnableWindow(Hwnd(w), bEnable);
    /// <summary>CWnd::FromHandlePermanent: the MFC object attached to the window, or null.</summary>
    internal static CWnd* WndFromHandlePermanent(H hwnd) => Afx.Permanent.TryGetValue(hwnd, out int p) ? (CWnd*)p : null;
    /// <summary>CListBox::GetText into a CString.</summary>
    internal static void ListBox_GetText(CListBox* list, int index, ATL.CStringT* text)
    {
        Wnd w = Win32.W(Hwnd(list));
        SetCStr(text, w != null && index >= 0 && index < w.Items.Count ? w.Items[index] : "");
    }
    /// <summary>DDX_Text for a CString: the control's text in or out; the exchange's last control id is kept at +8.</summary>
    internal static void DDX_Text(CDataExchange* pDX, int id, ATL.CStringW* value)
    {
        *(int*)((byte*)pDX + 8) = id;
        int control = Afx.DlgItem(Hwnd((void*)*(int*)((byte*)pDX + 4)), id);
        if (*(int*)pDX != 0) SetCStr(value, Win32.W(control)?.Text ?? "");
        else if (Win32.W(control) != null) Win32.W(control).Text = CStr(value);
    }
    internal static ATL.CStringW* StringAssign(ATL.CStringW* s, ATL.CStringW* src) => (ATL.CStringW*)CStringAssign((ATL.CStringT*)s, (ATL.CStringT*)src);

    // CArchive under readable names.
    /// <summary>CArchive's operators for a CString: its length as AfxWriteStringLength writes it, then its characters.</summary>
    internal static void ArchiveWriteString(CArchive* ar, ATL.CStringW* s)
    {
        string text = CStr(s);
        AfxWriteStringLength(ar, (uint)text.Length, 1);
        fixed (char* c = text) ArchiveWrite(ar, c, (uint)text.Length * 2);
    }
    internal static void ArchiveReadString(CArchive* ar, ATL.CStringW* s)
    {
        uint n = AfxReadStringLength(ar);
        char[] text = new char[n + 1];
        fixed (char* c = text) if (ArchiveRead(ar, c, n * 2) != n * 2) AfxThrowArchiveException(3, 0);
        SetCStr(s, new string(text, 0, (int)n));
    }

    // user32 and gdi32
    internal static int SetLayeredWindowAttributes(H hwnd, uint crKey, byte bAlpha, uint dwFlags) => 1;
    internal static H CreateRoundRectRgn(int x1, int y1, int x2, int y2, int w, int h) => Gdi(8);
    internal static H SetCursor(H hCursor) => 0;

    // CListCtrl::DeleteAllItems and InsertItem: the list's items are its rows' text.
    internal static void ListCtrlDeleteAllItems(CWnd* list) => Win32.W(Hwnd(list))?.Items.Clear();
    internal static void ListCtrlAddItem(CWnd* list, string text) => Win32.W(Hwnd(list))?.Items.Add(text);
}
