/*
 * Exercises the program's ATL support on raw blocks laid out by hand: BSTR and VARIANT wrappers,
 * critical sections and locks, module lock counting, registry helpers, the ActiveX host window,
 * simple arrays and maps, and temporary buffers. Each test writes or reads fields at fixed offsets
 * and compares them with what the Module1 functions return, including HRESULTs and exceptions for
 * bad sizes, indexes and null pointers. The Win32 fake supplies windows, the message queue and the
 * registry, so tests that check posted messages clear the queue first. The last test registers a
 * vtable so that DialogCreate can reach the media-share dialog's message map before its buttons
 * are bound.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;
using static StartTests;

/// <summary>The ATL runtime and the media-share dialog's setup, run through the program's functions.</summary>
public unsafe class AtlRuntimeTests
{
    private static char* Text(string s)
    {
        // Room is reserved for a terminating zero char after the text, and the loop copies only
        // the text itself.
        char* p = (char*)New(s.Length * 2 + 2);
        for (int i = 0; i < s.Length; i++) p[i] = s[i];
        return p;
    }

    private static string Read(void* p, int n = -1) => Win32.Str((char*)p, n);

    [Fact]
    public void ComBstrAndVariantCopyAssignAttachDetach()
    {
        var s = (ATL.CComBSTR*)New(8);                           // two strings side by side
        var next = (ATL.CComBSTR*)((byte*)s + 4);
        // The neighbour is built first with a length-only constructor, so a write past s's four
        // bytes would show up as a changed length.
        Module1.ConstructComBstr(next, 3);
        Module1.ConstructComBstr(s, Text("media"));
        Assert.Equal(3u, Module1.GetComBstrLength(next));
        Assert.Equal("media", Read(Module1.GetComBstrValue(s)));
        Assert.Equal(5u, Module1.GetComBstrLength(s));
        char* held = Module1.GetComBstrValue(s);
        Module1.AssignComBstr(s, held);                          // its own string: kept, not freed first
        Assert.Equal("media", Read(Module1.GetComBstrValue(s)));
        char* other = Module1.SysAllocString(Text("share"));
        // Attach takes over a string made by SysAllocString as it is.
        Module1.AttachComBstr(s, other);
        Assert.Equal("share", Read(Module1.GetComBstrValue(s)));
        // Detach hands back that same pointer and leaves a null wrapper, and the neighbour's
        // length is unchanged.
        Assert.True(Module1.DetachComBstr(s) == other);
        Assert.Equal(0, *(int*)s);
        Assert.Equal(3u, Module1.GetComBstrLength(next));

        var v = (ATL.CComVariant*)New(16);
        Module1.AssignComVariantString(v, Text("key"));
        // Type 8 is VT_BSTR, and the string pointer sits at +8.
        Assert.Equal(8, *(short*)v);
        Assert.Equal("key", Read((char*)*(int*)((byte*)v + 8)));
        char* old = (char*)*(int*)((byte*)v + 8);
        Module1.AssignComVariantString(v, Text("new"));          // the old string is freed before the new one is made
        // The new string lands at the old address, which shows the old one was freed before the
        // new allocation.
        Assert.True((char*)*(int*)((byte*)v + 8) == old);
    }

    [Fact]
    public void NullSourceOutOfMemoryAndBounds()
    {
        var s = (ATL.CComBSTR*)New(4);
        Module1.ConstructComBstr(s, (char*)null);
        Assert.Equal(0, *(int*)s);
        Module1.ConstructComBstr(s, Text("x"));
        // Assigning null frees the held string and leaves a null wrapper whose length is 0.
        Module1.AssignComBstr(s, null);
        Assert.Equal(0, *(int*)s);
        Assert.Equal(0u, Module1.GetComBstrLength(s));
        var v = (ATL.CComVariant*)New(16);
        Module1.AssignComVariantString(v, null);                // null source: type 8, no failure
        Assert.Equal(8, *(short*)v);
        Assert.Equal(0, *(int*)((byte*)v + 8));

        // A length of 0x40000000 characters throws OutOfMemoryException, while -1 throws a
        // COMException carrying 0x80070057 (E_INVALIDARG).
        Assert.Throws<OutOfMemoryException>(() => Module1.ConstructComBstr(s, 0x40000000));
        Assert.Equal(unchecked((int)0x80070057), Assert.Throws<COMException>(() => Module1.ConstructComBstr(s, -1)).ErrorCode);

        char* dst = (char*)New(16);
        // Three chars plus the terminator fit four slots exactly, and the call returns 0.
        Assert.Equal(0, Module1.CheckedWcsncpy(dst, 4, Text("abc"), 3));
        Assert.Equal("abc", Read(dst));
        // With a count of uint.MaxValue the copy is truncated to 3 chars and returns 80
        // (STRUNCATE).
        Assert.Equal(80, Module1.CheckedWcsncpy(dst, 4, Text("abcdef"), uint.MaxValue));
        Assert.Equal("abc", Read(dst));
        // An explicit count of 6 into 4 slots, or a null source, throws ArgumentException instead
        // of truncating.
        Assert.Throws<ArgumentException>(() => Module1.CheckedWcsncpy(dst, 4, Text("abcdef"), 6));
        Assert.Throws<ArgumentException>(() => Module1.CheckedWcsncpy(dst, 4, null, 3));
    }

    [Fact]
    public void LocksModuleCountAndShutdownMonitorPostsQuit()
    {
        var cs = (ATL.CComSafeDeleteCriticalSection*)New(28);
        // Init returns 0 and sets the flag byte at +24, which Term clears so that a second Term
        // does nothing.
        Assert.Equal(0, Module1.SafeDeleteCriticalSectionInit(cs));
        Assert.Equal(1, *((byte*)cs + 24));
        Module1.SafeDeleteCriticalSectionLock(cs);
        // Lock and LeaveCriticalSection pair up, so the section is free again before Term.
        Module1.LeaveCriticalSection((_RTL_CRITICAL_SECTION*)cs);
        Module1.SafeDeleteCriticalSectionTerm(cs);
        Module1.SafeDeleteCriticalSectionTerm(cs);                // a second term deletes nothing
        Assert.Equal(0, *((byte*)cs + 24));
        var guard = (ATL.CComCritSecLock_CComCriticalSection*)New(8);
        var plain = (ATL.CComCriticalSection*)New(28);
        Module1.CriticalSectionInit(plain);
        // The guard wraps the section without taking it (false), so its held flag at +4 stays 0
        // and ReleaseLock has nothing to release.
        Module1.InitLock(guard, plain, false);
        Module1.ReleaseLock(guard);                               // not held: nothing left
        // Lock sets the held flag to 1, and ReleaseLock clears it again.
        Module1.Lock(guard);
        Assert.Equal(1, *((byte*)guard + 4));
        Module1.ReleaseLock(guard);
        Assert.Equal(0, *((byte*)guard + 4));

        var exe = (CExeModule*)New(60);
        Module1.AtlModuleConstruct((ATL.CAtlModule*)exe);
        // After construction the lock count is 0, so two locks return 1 and then 2.
        Assert.Equal(1, Module1.LockAtlModule((ATL.CAtlModule*)exe));
        Assert.Equal(2, Module1.LockAtlModule((ATL.CAtlModule*)exe));
        *(int*)((byte*)exe + 52) = Module1.CreateEventW(null, 0, 0, null);
        *(int*)((byte*)exe + 48) = 1;
        // A fresh event sits at +52 and +48 is set to 1. Unlocking from 2 to 1 returns 1 and
        // leaves the byte at +56 at 0.
        Assert.Equal(1, Module1.ExeModuleUnlock(exe));                      // still locked: no signal
        Assert.Equal(0, *((byte*)exe + 56));
        Win32.Queue.Clear();
        // Reaching a count of 0 sets the byte at +56 to 1.
        Assert.Equal(0, Module1.ExeModuleUnlock(exe));
        Assert.Equal(1, *((byte*)exe + 56));
        Module1.ExeModuleMonitorProc(exe);                                       // quiet after the signal: shuts down
        // 18 is WM_QUIT, and it is the only message posted.
        Assert.Equal(18u, Assert.Single(Win32.Queue).message);
        Assert.Equal(0, Module1.SetEvent(*(int*)((byte*)exe + 52)));   // the event is closed
        Win32.Queue.Clear();
        Module1.TermAtlModule((ATL.CAtlModule*)exe);
        // Term leaves +4 at 0.
        Assert.Equal(0, *(int*)((byte*)exe + 4));
    }

    [Fact]
    public void QuotingParserCharactersAndRegistrarValues()
    {
        char* dst = (char*)New(32);
        // Each single quote is doubled while the 10-char destination still has room.
        Module1.EscapeSingleQuotes(dst, 10, Text("it's"));
        Assert.Equal("it''s", Read(dst));
        Module1.EscapeSingleQuotes(dst, 4, Text("it's"));         // no room for the doubled quote
        Assert.Equal("it'", Read(dst));
        // Hex digits map to 0 to 15 in either case, and a non-hex character gives 0.
        Assert.Equal(11, Module1.HexDigitValue('B'));
        Assert.Equal(15, Module1.HexDigitValue('f'));
        Assert.Equal(0, Module1.HexDigitValue('g'));
        char* script = Text("Key = s 'v'");
        // In "Key = s 'v'" the '=' is at index 4: FindOneOf returns the position after it and
        // FindChar the match itself, and FindChar on null gives null.
        Assert.True(Module1.FindOneOf(script, Text("=")) == script + 5);
        Assert.True(Module1.FindChar(script, '=') == script + 4);
        Assert.True(Module1.FindChar(null, '=') == null);

        var key = (ATL.CRegKey*)New(16);
        Module1.ConstructRegKey(key, null);
        // 0x80000001 is HKEY_CURRENT_USER, and the created handle is written into the key's first
        // field.
        Assert.Equal(0, Module1.RegCreateKeyExW(unchecked((int)0x80000001), Text("Software\\Test"), 0, null, 0, 0, null, (HKEY__**)key, null));
        Assert.Equal(0, Module1.SetRegStringValue(key, Text("Name"), Text("abc"), 1));
        // A null value is refused with 13 (ERROR_INVALID_DATA).
        Assert.Equal(13, Module1.SetRegStringValue(key, Text("Name"), null, 1));
        // "a", "bc" and the final terminator make six UTF-16 chars (a, 0, b, c, 0, 0), which are
        // stored as 12 bytes of type 7 (REG_MULTI_SZ).
        Assert.Equal(0, Module1.SetRegMultiStringValue(key, Text("List"), Text("a\0bc\0")));
        uint type, cb = 64;
        byte* data = New(64);
        Assert.Equal(0, Module1.RegQueryValueExW(*(int*)key, Text("List"), null, &type, data, &cb));
        Assert.Equal(7u, type);
        Assert.Equal(12u, cb);
        cb = 64;
        Assert.Equal(0, Module1.RegQueryValueExW(*(int*)key, Text("Name"), null, &type, data, &cb));
        Assert.Equal("abc", Read(data));
        Assert.Equal(0, Module1.DeleteRegValue(key, Text("Name")));
        // Deleting the same value again gives 2, not found.
        Assert.Equal(2, Module1.DeleteRegValue(key, Text("Name")));
        Assert.Equal(0, Module1.CloseRegKey(key));
        // Close zeroes the handle, and closing a zero handle again returns 0.
        Assert.Equal(0, *(int*)key);
        Assert.Equal(0, Module1.CloseRegKey(key));               // closed: nothing to close again

        var reg = (ATL.CRegObject*)New(44);
        // FinalConstruct sets up the replacement map, which lies at +4.
        Assert.Equal(0, Module1.RegObjectFinalConstruct(reg));
        var replacements = (ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr*)((byte*)reg + 4);
        char* k = Text("APPID"), val = (char*)Module1.CoTaskMemAlloc(8);
        Assert.Equal(1, Module1.SimpleMapAdd(replacements, &k, &val));
        Assert.Equal(1, Module1.SimpleMapGetSize(replacements));
        // ClearReplacements empties the map back to size 0.
        Assert.Equal(0, Module1.RegObjectClearReplacements(reg));
        Assert.Equal(0, Module1.SimpleMapGetSize(replacements));
    }

    [Fact]
    public void HostSiteAttachesControlWindowAndKeepsAmbientAndInPlaceState()
    {
        byte* host = New(244);
        Wnd w = Win32.Create("control", "caption", 0x50000000, 0, 5);
        // The pointer passed is 36 bytes into the block, yet the handle lands at +4 and bit 0x10
        // is set at +200. The call therefore works on the whole object from that interface offset
        // and marks the window as subclassed.
        Assert.Equal(0, Module1.HostWindowAttachControl((ATL.CAxHostWindow*)(host + 36), null, (HWND__*)w.Handle));
        Assert.Equal(w.Handle, *(int*)(host + 4));
        Assert.Equal(0x10, *(int*)(host + 200) & 0x10);          // subclassed by this call

        // The offsets +76 and +44 are other entry points into the same host block, used for
        // ambient properties and for the in-place site.
        var amb = (ATL.CAxHostWindow*)(host + 76);
        short flag;
        uint colour;
        Module1.HostWindowPutAllowWindowlessActivation(amb, -1);
        Assert.Equal(0, Module1.HostWindowGetAllowWindowlessActivation(amb, &flag));
        Assert.Equal(-1, flag);
        // Each put records the ambient DISPID it announces: -709 for user mode and -704 for fore
        // colour.
        Module1.HostWindowPutUserMode(amb, 0);
        Assert.Equal(-709, Module1.AmbientDispid);
        Module1.HostWindowGetUserMode(amb, &flag);
        Assert.Equal(0, flag);
        Module1.HostWindowPutForeColor(amb, 0x123456);
        Assert.Equal(-704, Module1.AmbientDispid);
        Module1.HostWindowGetForeColor(amb, &colour);
        Assert.Equal(0x123456u, colour);
        // A null out pointer gives E_POINTER (-2147467261).
        Assert.Equal(-2147467261, Module1.HostWindowGetForeColor(amb, null));
        Assert.Equal(-2147467261, Module1.HostWindowGetAllowShowUI(amb, null));
        Module1.HostWindowPutOptionKeyPath(amb, Text("Software\\Opts"));
        char* copy;
        Module1.HostWindowGetOptionKeyPath(amb, &copy);
        Assert.Equal("Software\\Opts", Read(copy));

        var site = (ATL.CAxHostWindow*)(host + 44);
        HWND__* got;
        Assert.Equal(0, Module1.HostWindowGetWindow(site, &got));
        Assert.Equal(w.Handle, (int)got);
        // GetWindow with a null out pointer gives E_FAIL.
        Assert.Equal(-2147467259, Module1.HostWindowGetWindow(site, null));
        // GetCapture returns S_OK (0) while the control window holds capture and S_FALSE (1) after
        // SetCapture 0 releases it.
        Module1.HostWindowSetCapture(site, 1);
        Assert.Equal(w.Handle, Win32.Capture);
        Assert.Equal(0, Module1.HostWindowGetCapture(site));
        Module1.HostWindowSetCapture(site, 0);
        Assert.Equal(1, Module1.HostWindowGetCapture(site));
        int result;
        Module1.HostWindowOnDefWindowMessage(site, 0x000E, 0, 0, &result);               // WM_GETTEXTLENGTH to the window's own procedure
        // "caption" has 7 characters.
        Assert.Equal(7, result);
        Win32.DestroyWindow(w.Handle);
    }

    [Fact]
    public void FailedActivationReleasesOnlyTheWindowThisCallTook()
    {
        byte* host = New(244);
        Wnd mine = Win32.Create("control", "", 0x50000000, 0, 6);
        // A four-byte block passed as the control makes the attach fail with E_NOINTERFACE.
        Assert.Equal(-2147467262, Module1.HostWindowAttachControl((ATL.CAxHostWindow*)(host + 36), (IUnknown*)New(4), (HWND__*)mine.Handle));
        Assert.Equal(0, *(int*)(host + 4));                      // unsubclassed and let go, not destroyed
        Assert.Equal(0, *(int*)(host + 200) & 0x10);
        Assert.NotNull(Win32.W(mine.Handle));

        *(int*)(host + 4) = mine.Handle;                         // a window held, not subclassed
        // The first window is stored at +4 by hand with the subclass bit clear, so attaching this
        // new window destroys the old one before taking over the new one.
        Wnd next = Win32.Create("control", "", 0x50000000, 0, 7);
        Assert.Equal(0, Module1.HostWindowAttachControl((ATL.CAxHostWindow*)(host + 36), null, (HWND__*)next.Handle));
        Assert.Null(Win32.W(mine.Handle));                       // the old one is destroyed
        Assert.Equal(next.Handle, *(int*)(host + 4));
        IUnknown* control;
        // The plain control window carries no control, so AtlAxGetControl gives E_FAIL, and
        // AtlAxGetHost with a null out pointer gives E_POINTER.
        Assert.Equal(-2147467259, Module1.AtlAxGetControl((HWND__*)next.Handle, &control));   // the window names no control
        Assert.Equal(-2147467261, Module1.AtlAxGetHost((HWND__*)next.Handle, null));
        Win32.DestroyWindow(next.Handle);
    }

    [Fact]
    public void SimpleArrayMapAndTempBuffers()
    {
        var arr = (ATL.CSimpleArray_wchar_t*)New(12);
        for (ushort c = 'a'; c <= 'c'; c++) Assert.Equal(1, Module1.SimpleArrayAdd(arr, &c));
        Assert.Equal(3, *(int*)((byte*)arr + 4));
        Assert.Equal(4, *(int*)((byte*)arr + 8));                // 0 -> 1 -> 2 -> 4
        // The array's data pointer is its first field, and the count at +4 shows three chars.
        Assert.Equal("abc", Read((char*)*(int*)arr, 3));

        var map = (ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr*)New(12);
        Module1.ConstructSimpleMap(map);
        char* k1 = Text("k1"), v1 = Text("v1"), k2 = Text("k2"), v2 = Text("v2");
        Module1.SimpleMapAdd(map, &k1, &v1);
        Module1.SimpleMapAdd(map, &k2, &v2);
        // Keys and values are looked up by the same index, so index 1 is the second pair and index
        // 0 the first.
        Assert.Equal("k2", Read(*(char**)Module1.SimpleMapGetKeyAt(map, 1)));
        Assert.Equal("v1", Read((char*)*(int*)Module1.SimpleMapGetValueAt(map, 0)));
        Module1.DestroySimpleMap(map);
        Assert.Equal(0, Module1.SimpleMapGetSize(map));

        var small = (ATL.CTempBuffer_wchar_t_1024*)New(1028);
        // Up to 512 chars (1024 bytes) come from the inline space at +4, while 513 chars go to the
        // heap as a 1026-byte block.
        Assert.True(Module1.AllocateElements(small, 512) == (char*)((byte*)small + 4));
        Module1.ReleaseTempBuffer(small);                                     // inline: nothing freed
        var large = (ATL.CTempBuffer_wchar_t_1024*)New(1028);
        char* heap = Module1.AllocateElements(large, 513);
        Assert.True(LowHeap.SizeOf(heap) == 1026);
        Module1.ReleaseTempBuffer(large);
        var bytes = (ATL.CTempBuffer_BYTE_256*)New(260);
        // 200 bytes fit within the 256-byte inline space.
        byte* inline = Module1.AllocateElements(bytes, 200);
        Assert.True(inline == (byte*)bytes + 4);
        for (int i = 0; i < 200; i++) inline[i] = 0xAB;
        Assert.True(Module1.GetPointer(bytes) == inline);
        Module1.ReleaseTempBuffer(bytes);
    }

    [Fact]
    public void BoundsOverflowAndOutOfMemory()
    {
        var map = (ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr*)New(12);
        // Index 0 on an empty map, or index -1, raises 0xC000008C (array bounds exceeded).
        Assert.Equal(unchecked((int)0xC000008C), Assert.ThrowsAny<ExternalException>(() => Module1.SimpleMapGetKeyAt(map, 0)).ErrorCode);
        Assert.Equal(unchecked((int)0xC000008C), Assert.ThrowsAny<ExternalException>(() => Module1.SimpleMapGetValueAt(map, -1)).ErrorCode);

        ushort c = 'x';
        var arr = (ATL.CSimpleArray_wchar_t*)New(12);
        *(int*)arr = (int)New(16);
        *(int*)((byte*)arr + 4) = *(int*)((byte*)arr + 8) = 0x20000000;   // full; doubling passes 0x3FFFFFFF
        // Count and capacity are both 0x20000000, so doubling would pass the limit: Add returns 0
        // and leaves the count as it was.
        Assert.Equal(0, Module1.SimpleArrayAdd(arr, &c));
        Assert.Equal(0x20000000, *(int*)((byte*)arr + 4));

        var buf = (ATL.CTempBuffer_wchar_t_256*)New(260);
        // 0x80000000 chars × 2 bytes overflows and gives 0x80070216, the same result
        // MultiplyChecked gives for 65536 × 65536. 0x40000000 chars makes 0x80000000 bytes, which
        // fits but cannot be allocated.
        Assert.Equal(unchecked((int)0x80070216), Assert.Throws<COMException>(() => Module1.AllocateElements(buf, 0x80000000u)).ErrorCode);
        Assert.Throws<OutOfMemoryException>(() => Module1.AllocateElements(buf, 0x40000000u));
        Assert.Equal(unchecked((int)0x80070216), Assert.Throws<COMException>(() => Module1.MultiplyChecked(65536, 65536)).ErrorCode);
    }

    [Fact]
    public void MediaShareDialogInitControlsBindsItsFourButtons()
    {
        var dlg = (HWHAdvMediaShareDlg*)New(1244);
        *(int*)dlg = new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<HWHAdvMediaShareDlg*, AFX_MSGMAP*>)&Module1.AdvMediaShareDlgGetMessageMap }.Register().Id;
        // The vtable registered above lets DialogCreate reach the dialog's message map, here for
        // resource 1592.
        Assert.Equal(1, Module1.DialogCreate((CDialog*)dlg, 1592, 0));
        // InitControls binds four 176-byte button objects, starting at +540, to controls 1593,
        // 1596, 1594 and 1601 in that order.
        Module1.AdvMediaShareDlgInitControls(dlg);
        int[] ids = { 1593, 1596, 1594, 1601 };
        for (int i = 0; i < 4; i++)
        {
            byte* button = (byte*)dlg + 540 + i * 176;
            Wnd w = Win32.W(*(int*)(button + 32));
            Assert.Equal(ids[i], w.Id);
            Assert.NotEqual(0, *(int*)(button + 40));            // its bitmaps are loaded
        }
        Win32.DestroyWindow(*(int*)((byte*)dlg + 32));
    }
}
