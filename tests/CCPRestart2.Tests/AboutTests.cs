using Xunit;
using static StartTests;

public unsafe class AboutTests
{
    [Fact]
    public void AboutDialogsOpenCloseOnOkAndTakeTheirBitmapOnlyFromAResource()
    {
        Run("wl Wireless up on\n");
        var about = Module1.AboutDlgConstruct((CAboutDlg*)New(sizeof(CAboutDlg)));
        var peerNet = Module1.AboutPeerNetDlgConstruct((CAboutPeerNetDlg*)New(sizeof(CAboutPeerNetDlg)));
        Assert.Equal(1, Module1.DialogCreate((CDialog*)about, 100, 0));
        Assert.Equal(1, Module1.DialogCreate((CDialog*)peerNet, 101, 0));
        // The bitmap resource is not in the sources: loading it fails cleanly.
        Assert.Equal(0, Module1.LoadBitmapResource(about, 130u, (CBitmap*)New(8), (CPalette*)New(8)));
        // A packed 2-colour DIB of 4 x 2 makes the palette and the bitmap.
        byte* dib = New(40 + 8);
        *(int*)dib = 40; *(int*)(dib + 4) = 4; *(int*)(dib + 8) = 2; *(ushort*)(dib + 14) = 1;
        var palette = (CPalette*)New(8);
        Assert.Equal(1, Module1.AboutDlgCreateBitmapAndPalette(about, dib, (CBitmap*)New(8), palette));
        Assert.NotEqual(0, *(int*)((byte*)palette + 4));
        Win32.Send(*(int*)((byte*)about + 32), 0x0111, 1, 0);      // OK
        Win32.Send(*(int*)((byte*)peerNet + 32), 0x0010, 0, 0);    // close
        Assert.DoesNotContain(Win32.Windows, w => w.Class == "#32770");
    }
}
