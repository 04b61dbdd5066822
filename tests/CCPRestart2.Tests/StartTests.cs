using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    /// <summary>Runs the program's start on the given adapters and typed actions; returns what it printed.</summary>
    internal static string Run(string adapters, params string[] actions)
    {
        Win32.Windows.Clear();
        Win32.Tray.Clear();
        Win32.Queue.Clear();
        Win32.QuitPosted = false;
        Win32.PopupMenu = 0;
        string path = Path.GetTempFileName();
        File.WriteAllText(path, adapters);
        var output = new StringWriter();
        Host.In = new StringReader(string.Join("\n", actions));
        Host.Out = output;
        Assert.Equal(0, Module1.Main(new[] { path }));
        File.Delete(path);
        return output.ToString();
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
        string output = Run(ThreeAdapters, "rclick 1", "choose 32771", "close", "click 2", "link Ethernet up", "radio Wireless off");
        string[] steps = output.Split(new[] { "> " }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Contains("  menu", steps[0]);
        Assert.Contains("window #32770 id=100", steps[1]);
        Assert.DoesNotContain("window #32770", steps[2]);
        Assert.Contains("window #32770 id=100", steps[3]);
        Assert.Contains("tray 2 icon=2 tip=\"Ethernet\"", steps[4]);
        Assert.Contains("tray 1 icon=3 tip=\"Wireless\"", steps[5]);
        Assert.Empty(Win32.Windows);
    }
}
