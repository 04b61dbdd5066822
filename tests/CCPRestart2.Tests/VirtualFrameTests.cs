using Xunit;

public class VirtualFrameTests
{
    /// <summary>The state icon (state + 1) of a virtual Wi-Fi frame as the service reports each change.</summary>
    [Fact]
    public void BcmTrayIconFollowsEachStateTheAdapterReports()
    {
        string output = StartTests.Run("bcm Direct down off\n", "tick", "radio Direct on", "link Direct up", "peers Direct 2",
            "wps Direct on", "link Direct down", "adapter Direct off");
        string[] steps = StartTests.Steps(output);
        Assert.Contains("tray 1 icon=3 ", steps[0]);   // radio off
        Assert.Contains("tray 1 icon=1 ", steps[1]);   // ready
        Assert.Contains("tray 1 icon=2 ", steps[2]);   // no peers
        Assert.Contains("tray 1 icon=5 ", steps[3]);   // peers connected
        Assert.Contains("tray 1 icon=4 ", steps[4]);   // WPS window open
        Assert.Contains("tray 1 icon=1 ", steps[5]);   // link down: ready again
        Assert.Contains("tray 1 icon=6 ", steps[6]);   // no adapter
    }

    /// <summary>Without an adapter or with the radio off a Wi-Fi Direct icon's menu still opens (the preparation greys its connect item).</summary>
    [Fact]
    public void WifiDirectPopupMenusOpenWithoutAnAdapterOrRadioAndTheCommandOpensTheStatusWindow()
    {
        string output = StartTests.Run("bcm Direct down on\nhwh Peers down off\n", "rclick 2", "choose 32775", "rclick 1", "choose 32771",
            "adapter Direct off", "rclick 1");
        string[] steps = StartTests.Steps(output);
        Assert.Contains("  menu", steps[0]);
        Assert.DoesNotContain("  menu", steps[1]);
        Assert.Contains("  menu", steps[2]);
        Assert.Contains("window #32770 id=100", steps[3]);
        Assert.Contains("  menu", steps[5]);
    }

    /// <summary>A preparation that fails (radio off) greys the frame's connect and disconnect items; one
    /// that succeeds enables the item it records. The menu resources are hidden, so the test gives
    /// each frame's popup the four items before the first action.</summary>
    [Fact]
    public void PopupMenuGreysConnectAndDisconnectUnlessThePreparationSucceeds()
    {
        string output = StartTests.Run("bcm Direct down on\nhwh Peers down off\n", new StartTests.Probe(
            "rclick 1\nchoose 4430\nrclick 1\nchoose 4431\nradio Direct off\nrclick 1\nrclick 2", GiveMenuItems));
        string[] steps = StartTests.Steps(output);
        Assert.Contains("menu [4430] [4431] [4421] [4507]", steps[0]);
        Assert.Contains("menu [4430] [4431] [4421] [4507]", steps[2]);
        Assert.Contains("menu [4430 grayed] [4431 grayed] [4421] [4507]", steps[5]);
        Assert.Contains("menu [4430] [4431] [4421 grayed] [4507 grayed]", steps[6]);
    }

    private static unsafe void GiveMenuItems()
    {
        foreach (Wnd w in Win32.Windows)
        {
            if (w.Class != "CTrayFrame") continue;
            int popup = Module1.GetSubMenu(*(int*)((byte*)Afx.Permanent[w.Handle] + 124), 0);
            if (Module1.GetMenuItemCount(popup) == 0)
                foreach (uint id in new uint[] { 4430, 4431, 4421, 4507 }) Module1.AppendMenuW(popup, 0, id, null);
        }
    }

    /// <summary>The connect item starts a Wi-Fi Direct session, whose link comes up; the disconnect item ends it.</summary>
    [Fact]
    public void ConnectAndDisconnectItemsStartAndEndTheWifiDirectSession()
    {
        string output = StartTests.Run("bcm Peers down on\nhwh Direct down on 2\n", "rclick 1", "choose 4430", "rclick 1", "choose 4431",
            "rclick 2", "choose 4421", "rclick 2", "choose 4507");
        string[] steps = StartTests.Steps(output);
        Assert.Contains("tray 1 icon=2 ", steps[1]);   // connected, no peers
        Assert.Contains("tray 1 icon=1 ", steps[3]);   // ready again
        Assert.Contains("tray 2 icon=5 ", steps[5]);   // connected, peers
        Assert.Contains("tray 2 icon=1 ", steps[7]);
    }

    /// <summary>A peer's connection request reaches the frame through the library's notification: the
    /// Wi-Fi Direct frame asks with the accept/reject dialog, the hotspot frame with its invite.</summary>
    [Fact]
    public void ConnectionRequestOpensTheAcceptRejectOrTheInviteDialog()
    {
        string[] steps = StartTests.Steps(StartTests.Run("hwh Direct down on\nhsm Hotspot up on\n", "request Direct", "close", "request Hotspot"));
        Assert.Contains("window #32770 id=227", steps[0]);
        Assert.DoesNotContain("id=311", steps[0]);
        Assert.Contains("window #32770 id=311", steps[2]);
        Assert.DoesNotContain("id=227", steps[2]);
    }
}
