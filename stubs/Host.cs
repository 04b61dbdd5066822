// Stand-in for the user and the screen: typed actions on standard input, one a line, and after each
// the visible windows and the tray icons printed. End of input ends the loop as WM_QUIT would.
using System;
using System.IO;
using System.Linq;

internal static unsafe class Host
{
    internal static TextReader In = Console.In;
    internal static TextWriter Out = Console.Out;

    /// <summary>Delivers queued messages; when none is left, takes the next typed action.</summary>
    internal static void RunLoop(Func<bool> done)
    {
        while (!done() && !Win32.QuitPosted)
        {
            if (Win32.Queue.Count > 0)
            {
                tagMSG m = Win32.Queue.Dequeue();
                if (m.message == 0x0012) { Win32.QuitPosted = true; break; }
                Module1.DispatchMessageW(&m);
                continue;
            }
            string line = In.ReadLine();
            if (line == null) { Win32.QuitPosted = true; break; }
            line = line.Trim();
            if (line.Length == 0 || line[0] == '#') continue;
            Out.WriteLine("> " + line);
            Act(line.Split((char[])null, 3, StringSplitOptions.RemoveEmptyEntries));
            while (Win32.Queue.Count > 0 && !Win32.QuitPosted)
            {
                tagMSG m = Win32.Queue.Dequeue();
                Module1.DispatchMessageW(&m);
            }
            Print();
        }
    }

    private static TrayIcon Icon(string which)
    {
        int i;
        if (int.TryParse(which, out i)) return i >= 1 && i <= Win32.Tray.Count ? Win32.Tray[i - 1] : null;
        return Win32.Tray.FirstOrDefault(t => t.Tip == which);
    }

    /// <summary>A window is on the screen when it and all its parents are visible.</summary>
    private static bool Shown(Wnd w)
    {
        for (; w != null; w = Win32.W(w.Parent)) if (!w.Visible) return false;
        return true;
    }

    private static Wnd Control(string id) => Win32.Windows.LastOrDefault(w => w.Id.ToString() == id && Shown(w));

    /// <summary>A typed number; anything else refuses the action with a one-line message.</summary>
    private static bool Number(string s, out int n)
    {
        if (int.TryParse(s, out n)) return true;
        Out.WriteLine("not a number");
        return false;
    }

    internal static void Act(string[] a)
    {
        string arg = a.Length > 1 ? a[1] : "", rest = a.Length > 2 ? a[2] : "";
        TrayIcon t;
        Wnd w;
        switch (a[0])
        {
            case "click": case "dblclick": case "rclick":
                if ((t = Icon(arg)) == null) { Out.WriteLine("no such tray icon"); return; }
                uint mouse = a[0] == "click" ? 0x0202u : a[0] == "dblclick" ? 0x0203u : 0x0205u;
                Win32.Send(t.Hwnd, (uint)t.CallbackMessage, (uint)t.Id, (int)mouse);
                break;
            case "choose":
                if (Win32.PopupMenu == 0) { Out.WriteLine("no menu open"); return; }
                int owner = Win32.PopupOwner;
                Win32.PopupMenu = 0;
                if (!Number(arg, out int item)) return;
                Module1.PostMessageW(owner, 0x0111, (uint)item & 0xFFFF, 0);
                break;
            case "press":
                if ((w = Control(arg)) == null || !w.Enabled) { Out.WriteLine("no such button"); return; }
                Win32.Send(w.Handle, 0x00F5, 0, 0);
                break;
            case "type":
                if ((w = Control(arg)) == null) { Out.WriteLine("no such edit"); return; }
                w.Text = rest;
                Win32.Notify(w, 0x0300);
                break;
            case "select":
                if ((w = Control(arg)) == null) { Out.WriteLine("no such list"); return; }
                if (!Number(rest, out int sel)) return;
                w.Sel = sel;
                if (ListView.States.TryGetValue(w.Handle, out ListViewState lv))
                    for (int i = 0; i < lv.Rows.Count; i++) lv.Rows[i].State = i == w.Sel ? lv.Rows[i].State | 3 : lv.Rows[i].State & ~3;
                Win32.Notify(w, 1);   // LBN_SELCHANGE, CBN_SELCHANGE
                break;
            case "tick":
                foreach (Wnd x in Win32.Windows.ToArray())
                    foreach (uint id in x.Timers.Keys.ToArray())
                        if (Win32.W(x.Handle) != null && x.Timers.ContainsKey(id)) Win32.Send(x.Handle, 0x0113, id, 0);
                break;
            case "close":
                if ((w = arg.Length > 0 ? Control(arg) : Win32.Windows.LastOrDefault(x => x.Visible && x.Parent == 0)) == null) { Out.WriteLine("no window"); return; }
                Win32.Send(w.Handle, 0x0010, 0, 0);
                break;
            case "link": case "radio": case "wps": case "peers": case "adapter":
                var ad = WLRemoting.ServerApp.Current?.Find(arg);
                if (ad == null) { Out.WriteLine("no such adapter"); return; }
                int peers = 0;
                if (a[0] == "peers" && !Number(rest, out peers)) return;
                if (a[0] == "link") ad.Link = rest == "up";
                else if (a[0] == "radio") ad.Radio = rest == "on";
                else if (a[0] == "wps") ad.Wps = rest == "on";
                else if (a[0] == "adapter") ad.Physical = rest == "on";
                else ad.Peers = peers;
                ad.Raise();
                break;
            case "process":
                if (!WLRemoting.Bandwidth.Report(arg, rest)) Out.WriteLine("not a number");
                break;
            case "request":
                var peer = WLRemoting.ServerApp.Current?.Find(arg);
                if (peer == null || peer.Kind <= WLRemoting.AdapterKind.WWan || !peer.SessionPossible || !Module1.PeernetConnectRequest(arg)) { Out.WriteLine("no such adapter"); return; }
                break;
            case "taskbar":
                Win32.Tray.Clear();
                uint created;
                fixed (char* name = "TaskbarCreated") created = Module1.RegisterWindowMessageW(name);
                foreach (Wnd x in Win32.Windows.Where(x => x.Parent == 0).ToArray()) Module1.PostMessageW(x.Handle, created, 0u, 0);
                break;
            case "quit":
                Module1.PostQuitMessage(0);
                break;
            default:
                Out.WriteLine("unknown action");
                break;
        }
    }

    internal static void Print()
    {
        foreach (Wnd w in Win32.Windows)
        {
            if (!Shown(w)) continue;
            Out.WriteLine($"  window {w.Class} id={w.Id} text=\"{w.Text}\"{(w.Enabled ? "" : " disabled")}{(w.Check != 0 ? " checked" : "")}{(w.State != 0 ? " pressed" : "")}{(w.PasswordChar != 0 ? " password" : "")}{(w.Items.Count > 0 ? " items=" + string.Join("|", w.Items) : "")}");
        }
        for (int i = 0; i < Win32.Tray.Count; i++)
        {
            TrayIcon t = Win32.Tray[i];
            GdiObject icon = Handles.Get<GdiObject>(t.Icon);
            Out.WriteLine($"  tray {i + 1} icon={(icon == null ? 0 : icon.Color)} tip=\"{t.Tip}\"{(t.Balloon.Length + t.Title.Length > 0 ? $" balloon=\"{t.Title}\" \"{t.Balloon}\"" : "")}");
        }
        if (Win32.PopupMenu != 0)
        {
            Menu m = Handles.Get<Menu>(Win32.PopupMenu);
            Out.WriteLine("  menu" + (m == null ? "" : string.Concat(m.Items.Select(i => $" [{i.Id}{((i.State & 3) != 0 ? " grayed" : "")}{((i.State & 8) != 0 ? " checked" : "")}]"))));
        }
    }
}

internal unsafe partial class Module1
{
    /// <summary>The service's console window: there is none here, so showing it is done at once.</summary>
    internal static int ShowConsole(int show) => 1;
}
