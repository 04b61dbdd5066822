/*
 * Checks the WPS PIN helpers, the peer info dialog's sortable list, the bitmap button's hover
 * states and the skinned list box on windows from the fake Win32 layer. Pin copies a string into a
 * 16-character LowHeap buffer, and Dialog creates a template in a raw 160-byte object. Each test
 * builds its objects with Module1 constructors, subclasses or attaches windows, sends raw messages
 * and reads the state back from fixed offsets.
 */
using Xunit;

/// <summary>WPS PIN, the peer info dialog and its sortable list, the bitmap button and the skinned list box.</summary>
public unsafe class VirtualWlControlsTests
{
    private static char* Pin(string s)
    {
        // 32 bytes hold 16 UTF-16 characters, room for an 8-digit PIN and its terminator.
        char* p = (char*)LowHeap.Alloc(32);
        Win32.CopyStr(s, p, 16);
        return p;
    }

    [Fact]
    public void WpsPinIsGeneratedWithItsChecksumAndAWrongChecksumFails()
    {
        char* pin = Pin("");
        // A length of 9 fits 8 digits plus the terminator; a length of 8 is refused below.
        Assert.Equal(1, Module1.PeernetPrivateAdapterGenerateWpsPin(null, pin, 9));
        Assert.Matches("^[0-9]{8}$", Win32.Str(pin));
        Assert.Equal(1, Module1.PeernetPrivateAdapterValidateWpsPin(null, pin));
        // 3 * (1 + 3 + 5 + 7) + (2 + 4 + 6) = 60, so the check digit is (10 - 60 % 10) % 10 = 0,
        // and a last digit of 8 fails.
        Assert.Equal(1, Module1.PeernetPrivateAdapterValidateWpsPin(null, Pin("12345670")));
        Assert.Equal(0, Module1.PeernetPrivateAdapterValidateWpsPin(null, Pin("12345678")));   // checksum digit should be 0
        Assert.Equal(0, Module1.PeernetPrivateAdapterValidateWpsPin(null, Pin("1234567")));
        Assert.Equal(0, Module1.PeernetPrivateAdapterGenerateWpsPin(null, pin, 8));             // no room for 8 digits
    }

    private static byte* Dialog(int id)
    {
        byte* dlg = (byte*)LowHeap.Alloc(160);
        Module1.DialogCreate((CDialog*)dlg, (ushort)id, 0);
        return dlg;
    }

    [Fact]
    public void PeerInfoListShowsPeersInTheStoredSortOrderOnTheTimerWhileTheStatusIsIdle()
    {
        // The peer list sits at offset 152 of this 736-byte dialog.
        var d = (PeerInfoDlg*)LowHeap.Alloc(736);
        Module1.PeerInfoDlgConstruct(d);
        var list = (PeerInfoDisplayList*)((byte*)d + 152);
        CArray_PeerInfoData* peers = Module1.PeerInfoListGetPeers(list);
        Module1.PeerInfoArraySetSize(peers, 3, -1);
        string[,] data = { { "alpha", "3", "x" }, { "bravo", "1", "y" }, { "charlie", "2", "z" } };
        for (int i = 0; i < 3; i++)
            for (int c = 0; c < 3; c++) Module1.SetCStr((byte*)Module1.PeerInfoArrayGetAt(peers, i) + 4 + c * 4, data[i, c]);
        Module1.PeerInfoListSetSortable(list, 1);
        // Column 1 holds 3, 1 and 2. With 0 as the last argument the list is ordered 3, 2, 1
        // (alpha, charlie, bravo), and this order is applied when the dialog opens.
        Module1.PeerInfoListSetSortColumn(list, 1, 0);
        Module1.DialogCreate((CDialog*)d, 0, 0);
        int hwnd = *(int*)((byte*)d + 32);
        Assert.NotEqual(0, (int)Module1.GetDlgItem(hwnd, 1283));
        Wnd w = Win32.W(*(int*)((byte*)list + 32));
        Assert.Equal(new[] { "alpha", "charlie", "bravo" }, w.Items);   // listed and sorted on opening
        // Timer 1 drives the refresh.
        Assert.True(Win32.W(hwnd).Timers.ContainsKey(1));
        Module1.PeerInfoListSetSortColumn(list, 1, 1);
        // Status 1 is not idle, so the WM_TIMER below keeps the old order although the sort now
        // asks for 1, 2, 3.
        Module1.PeerInfoDlgSetStatus(d, (PeerInfoDlg.tagPEERINFO_STATUS)1);
        Win32.Send(hwnd, 0x0113, 1, 0);
        Assert.Equal(new[] { "alpha", "charlie", "bravo" }, w.Items);   // busy: no refresh
        Module1.PeerInfoDlgSetStatus(d, PeerInfoDlg.tagPEERINFO_STATUS.PEERINFO_IDLE);
        Win32.Send(hwnd, 0x0113, 1, 0);
        Assert.Equal(new[] { "bravo", "charlie", "alpha" }, w.Items);
        Module1.PeerInfoListSetSortable(list, 0);
        Module1.PeerInfoListSetSortColumn(list, 0, 0);
        // Column 0 with 0 would give charlie, bravo, alpha, but because the list is not sortable
        // the refresh keeps bravo, charlie, alpha.
        Win32.Send(hwnd, 0x0113, 1, 0);
        Assert.Equal(new[] { "bravo", "charlie", "alpha" }, w.Items);   // not sortable: order kept
        Win32.DestroyWindow(hwnd);
    }

    [Fact]
    public void BitmapButtonHoverFollowsTheMouseAndKeepsPressedAndFadedStates()
    {
        byte* dlg = Dialog(100);
        // Hover flag at offset 156, pressed flag at 155, the SetFaded value at 160.
        var btn = (CBCMBitmapButton*)LowHeap.Alloc(176);
        Module1.BcmBitmapButtonConstruct(btn);
        Module1.BcmBitmapButtonSubclassDlgItem(btn, 1500, (CWnd*)dlg);
        int h = *(int*)((byte*)btn + 32);
        Module1.BcmBitmapButtonSetFaded(btn);
        Module1.BcmBitmapButtonSetPressed(btn, true);
        Win32.Send(h, 0x02A1, 0, 0);   // WM_MOUSEHOVER
        Assert.Equal(1, *((byte*)btn + 156));
        Win32.Send(h, 0x02A3, 0, 0);   // WM_MOUSELEAVE
        Assert.Equal(0, *((byte*)btn + 156));
        // Leaving clears only the hover byte; pressed (1) and the faded value 2 stay as set.
        Assert.Equal((1, 2), (*((byte*)btn + 155), *(int*)((byte*)btn + 160)));
        Win32.DestroyWindow(*(int*)(dlg + 32));
    }

    [Fact]
    public void SkinnedListBoxMeasuresItsItemsAndMovesTheSelectionWithTheKeys()
    {
        byte* dlg = Dialog(100);
        int parent = *(int*)(dlg + 32);
        Wnd lb = Win32.Create("ListBox", "", 0x50000000, parent, 1600);
        lb.Items.AddRange(new[] { "a", "b", "c" });
        var box = (CBCMListBox*)LowHeap.Alloc(180);
        Module1.BcmListBoxConstruct(box);
        Afx.Attach(box, lb.Handle);
        *(int*)((byte*)box + 168) = 200;
        // Offset 168 was set to 200 just above. Fields are CtlType 2 (ODT_LISTBOX) at 0, CtlID at
        // 1, itemWidth at 3 and itemHeight at 4.
        int* mis = (int*)LowHeap.Alloc(24);
        mis[0] = 2;
        mis[1] = 1600;
        Win32.Send(parent, 0x002C, 1600, (int)mis);
        // The width is the 200 at offset 168. The height is 40 until the flag at 176 is set, after
        // which the 24 at 164 is used.
        Assert.Equal((200, 40), (mis[3], mis[4]));
        *(int*)((byte*)box + 176) = 1;
        *(int*)((byte*)box + 164) = 24;
        Win32.Send(parent, 0x002C, 1600, (int)mis);
        Assert.Equal(24, mis[4]);
        Assert.Equal(-1, Module1.BcmListBoxGetCurSel(box));
        // WM_VKEYTOITEM carries the key in the low word and the caret index in the high word; -1
        // tells the list box that the key was handled.
        Assert.Equal(-1, Win32.Send(parent, 0x002E, (2u << 16) | 40, lb.Handle));   // VK_DOWN at 2
        Assert.Equal((2, 2), (Module1.BcmListBoxGetCurSel(box), lb.Sel));
        Win32.Send(parent, 0x002E, 38, lb.Handle);                                 // VK_UP at 0: stays
        Win32.Send(parent, 0x002E, (3u << 16) | 40, lb.Handle);                    // VK_DOWN past the end: stays
        Assert.Equal(2, Module1.BcmListBoxGetCurSel(box));
        Win32.DestroyWindow(parent);
    }
}
