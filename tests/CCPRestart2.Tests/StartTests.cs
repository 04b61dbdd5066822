using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class StartTests
{
    /// <summary>Runs the program's start on the given adapters and typed actions; returns what it printed.</summary>
    internal static string Run(string adapters, params string[] actions) => Run(adapters, new StringReader(string.Join("\n", actions)));

    internal static string Run(string adapters, TextReader actions)
    {
        Win32.Windows.Clear();
        Win32.Tray.Clear();
        Win32.Queue.Clear();
        Win32.QuitPosted = false;
        Win32.PopupMenu = 0;
        Module1.SetAppIsExiting(0);   // not exiting, as in a fresh process
        string path = Path.GetTempFileName();
        File.WriteAllText(path, adapters);
        var output = new StringWriter();
        Host.In = actions;
        Host.Out = output;
        Assert.Equal(0, Module1.Main(new[] { path }));
        File.Delete(path);
        return output.ToString();
    }

    /// <summary>The printed screen cut at each typed action.</summary>
    internal static string[] Steps(string output) => output.Split(new[] { "> " }, StringSplitOptions.RemoveEmptyEntries);

    /// <summary>Native memory from the program's heap, and a CString field of it.</summary>
    internal static byte* New(int n) => (byte*)Module1.@new((uint)n);
    internal static void Set(byte* p, int off, string s) => Module1.SetCStr(p + off, s);

    /// <summary>Typed actions that run a step of the test's own before each next line is read.</summary>
    internal sealed class Probe : StringReader
    {
        private readonly System.Action _before;
        internal Probe(string text, System.Action before) : base(text) { _before = before; }
        public override string ReadLine()
        {
            _before();
            return base.ReadLine();
        }
    }

    private const string ThreeAdapters = "wl Wireless up on\neth Ethernet down\nwwan Mobile up on\n";

    [Fact]
    public void StartShowsOneTrayIconPerAdapterWithItsLinkIcon()
    {
        string output = Run(ThreeAdapters, "tick");
        Assert.Contains("tray 1 icon=2 tip=\"Wireless\"", output);
        Assert.Contains("tray 2 icon=1 tip=\"Ethernet\"", output);
        Assert.Contains("tray 3 icon=2 tip=\"Mobile\"", output);
        Assert.Empty(Win32.Tray);
        Assert.Empty(Win32.Windows);
    }

    [Fact]
    public void TrayMenuCommandClickAndLinkChangeReachTheFrames()
    {
        string output = Run(ThreeAdapters, "rclick 1", "choose 32771", "close", "click 2", "link Ethernet up", "radio Wireless off", "link Mobile down");
        string[] steps = Steps(output);
        Assert.Contains("  menu", steps[0]);
        Assert.Contains("window #32770 id=100", steps[1]);
        Assert.DoesNotContain("window #32770", steps[2]);
        Assert.Contains("window #32770 id=100", steps[3]);
        Assert.Contains("tray 2 icon=2 tip=\"Ethernet\"", steps[4]);
        Assert.Contains("tray 1 icon=3 tip=\"Wireless\"", steps[5]);
        Assert.Contains("tray 3 icon=1 tip=\"Mobile\" balloon=\"Mobile\"", steps[6]);
        Assert.Empty(Win32.Windows);
    }

    /// <summary>The shell forgets every icon when the taskbar restarts; each frame adds its own back.</summary>
    [Fact]
    public void TaskbarRestartBringsBackEveryTrayIconWithItsIdAndTip()
    {
        var seen = new System.Collections.Generic.List<string>();
        Run(ThreeAdapters + "bcm Direct up on 2\nhwh Peers down on\nhsm Hotspot up on 1\nism Band up on 1\nsap Soft down on\n",
            new Probe("taskbar\n", () => seen.Add(string.Join("|", Win32.Tray.Select(t => $"{t.Hwnd} {t.Id} {t.CallbackMessage} {t.Icon} {t.Tip}")))));
        Assert.Equal(8, seen[0].Split('|').Length);
        Assert.Equal(seen[0], seen[1]);
    }

    [Fact]
    public void MonitorCommandStartsAndStopsTheConnectionManagerThread()
    {
        var threads = new System.Collections.Generic.List<int>();
        Run("wl Wireless up on\n", new Probe("rclick 1\nchoose 32774\nrclick 1\nchoose 32774\nrclick 1\nchoose 32774\n", () => { lock (WinThread.ById) threads.Add(WinThread.ById.Count); }));
        // before each read: start, after rclick, after start, after rclick, after stop, ..., end
        Assert.Equal(new[] { 0, 0, 1, 1, 0, 0, 1 }, threads);
        lock (WinThread.ById) Assert.Empty(WinThread.ById);   // the frame's destruction stopped it
    }
}
