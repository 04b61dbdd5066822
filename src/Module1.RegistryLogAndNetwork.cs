/*
 * Gathers small helpers for a native UI and networking program, and most of them read or write
 * fields of MFC, ATL and STL objects at fixed byte offsets. One group wraps a registry key object:
 * it keeps the last status code at offset 4, the key handle at 8, a change-notification event at
 * 12 and a registry view at 20, and every call that touches the registry records its result in
 * that status field. Another group keeps a debug log as a pointer list of heap CStrings, guarded
 * by a handle-based lock that must bracket any change to the list. The rest convert strings
 * between code pages, tidy menus and check-box focus rectangles, copy and compare adapter, HTTP
 * and wireless-network records, and read, grow, copy and serialize DWORD arrays.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Treats the iterator's first field as a tree-node pointer; the key/value pair of that node
    /// sits 12 bytes into it.
    /// </summary>
    internal static unsafe std.pair_const_CString_ProcessInfo_ptr* TreeHeadValue(std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr* self)
    {
        // The int read and the pointer arithmetic assume 32-bit pointers, as do all the offset
        // reads in this file.
        return (std.pair_const_CString_ProcessInfo_ptr*)(*(int*)self + 12);
    }

    internal static unsafe void RegisterCleanup01()
    {
        // Registers CleanupStatics01 to run when the module shuts down. The other RegisterCleanup methods do
        // the same for their own functions.
        _atexit_m(&CleanupStatics01);
    }

    internal static unsafe ATL.CStringT* ProcessInfoName(ProcessInfo* self)
    {
        // The name is reached through a pointer stored at offset 4 of the ProcessInfo, not held
        // inline.
        return (ATL.CStringT*)(*(int*)((nint)self + 4));
    }

    internal static ushort SwapBytes16(ushort val)
    {
        // Moves the low byte up and the high byte down, so 0x1234 becomes 0x3412.
        return checked((ushort)((uint)unchecked((ushort)((uint)val << 8 & 65280u)) | (uint)val >> 8));
    }

    internal static unsafe void DestroyEntry(std.pair_CString_ProcessInfo_ptr* self)
    {
        // Only the CString key at the start of the pair is destroyed; the ProcessInfo it points to
        // is left alone.
        CStringDestruct((ATL.CStringT*)self);
    }

    internal static unsafe void DestroyEntry(std.hld* self)
    {
        CStringDestruct((ATL.CStringT*)self);
    }

    internal static unsafe std.allocator_pair_const_CString_ProcessInfo_ptr* InitAllocator(std.allocator_pair_const_CString_ProcessInfo_ptr* self)
    {
        return self;
    }

    internal static unsafe std.allocator_pair_const_CString_ProcessInfo_ptr* InitAllocator(std.allocator_pair_const_CString_ProcessInfo_ptr* self, std.allocator_pair_const_CString_ProcessInfo_ptr* other)
    {
        return self;
    }

    internal static unsafe std._Tree_nod_CString_ProcessInfo_ptr* ConstructList(std._Tree_nod_CString_ProcessInfo_ptr* self, std.less_CString* _Parg, std.allocator_pair_const_CString_ProcessInfo_ptr* _Al)
    {
        std.less_CString _Parg2 = *_Parg;
        return self;
    }

    internal static unsafe std._Tree_nod_CString_ProcessInfo_ptr._Node* AllocateNodes(std.allocator_Tree_nod_CString_ProcessInfo_ptr_Node* self, uint _Count)
    {
        return StdAllocateTreeNodes(_Count, 0);
    }

    internal static unsafe std._Tmap_traits_CString_ProcessInfo_ptr* InitListValue(std._Tmap_traits_CString_ProcessInfo_ptr* self, std.less_CString _Parg)
    {
        return self;
    }

    internal static unsafe std.allocator_Tree_nod_CString_ProcessInfo_ptr_Node* InitNodeAllocator(std.allocator_Tree_nod_CString_ProcessInfo_ptr_Node* self, std.allocator_pair_const_CString_ProcessInfo_ptr* allocator)
    {
        return self;
    }

    internal static unsafe ATL.CStringT* AddressOfString(ATL.CStringT* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ProcessInfo** AddressOfProcessInfo(ProcessInfo** _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.pair_CString_ProcessInfo_ptr* AddressOfEntry(std.pair_CString_ProcessInfo_ptr* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.pair_map_CString_ProcessInfo_ptr_iterator_bool* InsertEntry(std.map_CString_ProcessInfo_ptr* self, std.pair_map_CString_ProcessInfo_ptr_iterator_bool* result, std.pair_CString_ProcessInfo_ptr* _Val)
    {
        // TreeBuyNode builds a new node from _Val, and TreeInsertNoHint writes the iterator/bool
        // outcome into result, which is returned as the same pointer.
        TreeInsertNoHint(self, result, TreeBuyNode((std._Tree_val_CString_ProcessInfo_ptr*)self, _Val), false);
        return result;
    }

    internal static unsafe std.map_CString_ProcessInfo_ptr_iterator* InitTree(std.map_CString_ProcessInfo_ptr_iterator* self)
    {
        TreeInit((std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr*)self);
        return self;
    }

    internal static unsafe uint MaxSize(std.map_CString_ProcessInfo_ptr* self)
    {
        return 536870911u;
    }

    internal static unsafe std.map_CString_ProcessInfo_ptr_const_iterator* InitTree(std.map_CString_ProcessInfo_ptr_const_iterator* self)
    {
        TreeInit((std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr*)self);
        return self;
    }

    internal static unsafe uint MaxSize(std.allocator_pair_const_CString_ProcessInfo_ptr* self)
    {
        return 536870911u;
    }

    internal static unsafe std.map_CString_ProcessInfo_ptr_iterator* ForwardNode(std.map_CString_ProcessInfo_ptr_iterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* ForwardFlag(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe std.map_CString_ProcessInfo_ptr_iterator* MoveNode(std.map_CString_ProcessInfo_ptr_iterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe bool* MoveFlag(bool* _Arg)
    {
        return _Arg;
    }

    internal static unsafe ProcessInfo** ForwardProcessInfo(ProcessInfo** _Arg)
    {
        return _Arg;
    }

    internal static unsafe int UnlockResource(void* self)
    {
        return 0;
    }

    internal static unsafe void RegisterCleanup02()
    {
        _atexit_m(&CleanupStatics02);
    }

    internal static unsafe void RegisterCleanup03()
    {
        _atexit_m(&CleanupStatics03);
    }

    internal static unsafe CWnd* GetRelatedWindow(CWnd* self, uint nCmd)
    {
        // Offset 32 of a CWnd holds its window handle; nCmd is passed straight to GetWindow, and
        // the result is wrapped with CWnd_FromHandle.
        return CWnd_FromHandle(GetWindow(*(int*)((nint)self + 32), nCmd));
    }

    internal static unsafe int ComboDeleteString(CComboBox* self, uint nIndex)
    {
        // Message 324 is CB_DELETESTRING, so nIndex is the zero-based item to remove and the
        // return value is the remaining count or an error code.
        return SendMessageW(*(int*)((nint)self + 32), 324u, nIndex, 0);
    }

    internal static unsafe int ComboInsertString(CComboBox* self, int nIndex, char* lpszString)
    {
        // Message 330 is CB_INSERTSTRING; unlike adding a string, it places the text at nIndex
        // without sorting.
        return SendMessageW(*(int*)((nint)self + 32), 330u, (uint)nIndex, lpszString);
    }

    internal static unsafe int ButtonGetTextMargin(CButton* self, tagRECT* pmargin)
    {
        // Message 5637 is BCM_GETTEXTMARGIN, which fills pmargin with the button's text margins.
        return SendMessageW(*(int*)((nint)self + 32), 5637u, 0u, pmargin);
    }

    internal static unsafe void LocalizeDialog(HWND__* hDlg, int bAssertOnTranslationFailure)
    {
        CWnd* cWnd = CWnd_FromHandle(hDlg);
        // The overload taking a CWnd* is called only when a wrapper exists and it holds a nonzero
        // handle.
        if (cWnd != null && *(int*)((nint)cWnd + 32) != 0)
        {
            LocalizeDialog(cWnd, bAssertOnTranslationFailure);
        }
    }

    internal static unsafe void FixAllCheckBoxFocusRect(CWnd* pWnd, uint boxImageWidth)
    {
        // Command 5 (GW_CHILD) gets the first child; the loop then follows command 2 (GW_HWNDNEXT)
        // through its siblings until none remain.
        CWnd* child = CWnd_FromHandle(GetWindow(*(int*)((nint)pWnd + 32), 5u));
        if (child != null)
        {
            do
            {
                int handle = (child == null) ? 0 : *(int*)((nint)child + 32);
                // Index -16 is GWL_STYLE, and the low four bits of a button's style give its type;
                // 2, 3, 5 and 6 are the check-box and three-state types.
                switch (GetWindowLongW(handle, -16) & 0xF)
                {
                    case 2:
                    case 3:
                    case 5:
                    case 6:
                        {
                            // The control is looked up again by its dialog ID so that
                            // FixOneCheckBoxFocusRect receives it as a CButton of the parent.
                            int iId = WndGetDlgCtrlId(child);
                            FixOneCheckBoxFocusRect((CButton*)WndGetDlgItem(pWnd, iId), boxImageWidth);
                            break;
                        }
                }
                child = CWnd_FromHandle(GetWindow(*(int*)((nint)child + 32), 2u));
            }
            while (child != null);
        }
    }

    internal static unsafe void RegisterCleanup04()
    {
        _atexit_m(&CleanupStatics04);
    }

    internal static unsafe void LockLog()
    {
        // Blocks with an infinite timeout on the handle at offset 4 of the log object; every
        // LockLog must be paired with UnlockLog, which sets that handle again so the next waiter
        // can go on.
        WaitForSingleObject(*(int*)((nint)s_debugLog + 4), uint.MaxValue);
    }

    internal static unsafe void UnlockLog()
    {
        SetEvent(*(int*)((nint)s_debugLog + 4));
    }

    internal static unsafe void OpenLogFile(char* lpszLogFile, int bEnhanced, char* lpszPrefix)
    {
    }

    internal static unsafe void ClearLogEntries()
    {
        // Runs under the log lock. The next position is read before the node's string is
        // destroyed, and only then are the list and s_debugLogText emptied.
        LockLog();
        // Offset 4 of the list is its head node. In each node, offset 0 links to the next node and
        // offset 8 holds the stored CString pointer.
        __POSITION* position = (__POSITION*)(*(int*)((nint)s_debugLogEntries + 4));
        while (position != null)
        {
            CPtrList.CNode* node = (CPtrList.CNode*)position;
            position = (__POSITION*)(*(int*)position);
            ATL.CStringT* entry = (ATL.CStringT*)(*(int*)((nint)node + 8));
            if (entry != null)
            {
                CStringDestruct(entry);
                delete(entry);
            }
        }
        PtrListRemoveAll((CPtrList*)s_debugLogEntries);
        CSimpleStringEmpty((ATL.CSimpleStringT*)s_debugLogText);
        UnlockLog();
    }

    internal static unsafe void LogDbgC(char* inStr)
    {
        DebugTrace(inStr);
    }

    internal static unsafe __POSITION* AddString(CTypedPtrList_CPtrList_CString_ptr* self, ATL.CStringT* newElement)
    {
        // Only the pointer is stored at the tail, so the list refers to the caller's CString and
        // the returned position identifies the new node.
        return PtrListAddTail((CPtrList*)self, (void*)newElement);
    }

    internal static unsafe ATL.CStringT** GetHeadString(_CTypedPtrList_CPtrList_CString_ptr* self)
    {
        // Returns the address of the data slot at offset 8 of the head node, so a caller can read
        // or replace the stored pointer.
        return (ATL.CStringT**)(*(int*)((nint)self + 4) + 8);
    }

    internal static unsafe ATL.CStringT* RemoveHeadString(_CTypedPtrList_CPtrList_CString_ptr* self)
    {
        // The CString pointer taken off the head is handed back, and the caller then owns it.
        return (ATL.CStringT*)PtrListRemoveHead((CPtrList*)self);
    }

    internal static unsafe ATL.CStringT** GetNextString(_CTypedPtrList_CPtrList_CString_ptr* self, __POSITION** rPosition)
    {
        // The position is the current node itself. A null position throws, so iteration must stop
        // once the position becomes null.
        CPtrList.CNode* node = (CPtrList.CNode*)(*(int*)rPosition);
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)node;
        return (ATL.CStringT**)((nint)node + 8);
    }

    internal static unsafe void ClearStrings(_CTypedPtrList_CPtrList_CString_ptr* self)
    {
        PtrListDestruct((CPtrList*)self);
    }

    internal static unsafe void ClearStrings(CTypedPtrList_CPtrList_CString_ptr* self)
    {
        PtrListDestruct((CPtrList*)self);
    }


    internal static unsafe void RegisterCleanup05()
    {
        _atexit_m(&CleanupStatics05);
    }

    internal static unsafe void ConvertByteToTString(byte* pBuffer, int nChars, ATL.CStringT* strOutput)
    {
        // Emptying the string first means any nChars of zero or less leaves an empty string.
        CSimpleStringEmpty((ATL.CSimpleStringT*)strOutput);
        if (nChars > 0)
        {
            char* buffer = CSimpleStringGetBuffer((ATL.CSimpleStringT*)strOutput, nChars + 1);
            // With an explicit length, MultiByteToWideChar writes no terminator. One is stored
            // after the characters it wrote, and CSimpleStringReleaseBuffer(-1) then takes the length from it. Example:
            // nChars 5 allocates 6 characters; five single bytes put the terminator at index 5,
            // a double-byte character among them at index 4. Code page 0 is the ANSI code page.
            int written = MultiByteToWideChar(0u, 0u, (sbyte*)pBuffer, nChars, buffer, nChars);
            *(char*)((nint)(written * 2) + (nint)buffer) = '\0';
            CSimpleStringReleaseBuffer((ATL.CSimpleStringT*)strOutput, -1);
        }
    }

    internal static unsafe uint FormatMessage(uint dwFlags, void* lpSource, uint dwMessageId, uint dwLanguageId, char* lpBuffer, uint nSize, sbyte** Arguments)
    {
        return FormatMessageW(dwFlags, lpSource, dwMessageId, dwLanguageId, lpBuffer, nSize, Arguments);
    }

    internal static unsafe int ByteArraySize(CByteArray* self)
    {
        // Offset 8 of a CByteArray holds its element count, and offset 4 holds its data pointer,
        // as ByteArrayData reads.
        return *(int*)((nint)self + 8);
    }

    internal static unsafe void RegisterCleanup06()
    {
        _atexit_m(&CleanupStatics06);
    }

    internal static unsafe uint MenuGetState(CMenu* self, uint nID, uint nFlags)
    {
        // Offset 4 of a CMenu holds its menu handle; the result is the raw GetMenuState flags, or
        // 0xFFFFFFFF when the item does not exist.
        return GetMenuState(*(int*)((nint)self + 4), nID, nFlags);
    }

    internal static uint PreVistaFlag512()
    {
        // The flag is returned only when both IsVista and Is2K report zero; otherwise the result
        // is 0.
        return (uint)((IsVista() == 0 && Is2K() == 0) ? 512 : 0);
    }

    internal static uint PreVistaFlag256()
    {
        return (uint)((IsVista() == 0 && Is2K() == 0) ? 256 : 0);
    }

    internal static unsafe int RemoveInputFromConsole()
    {
        int result = 0;
        // 4294967286 is (DWORD)-10, STD_INPUT_HANDLE. Only INVALID_HANDLE_VALUE counts as failure,
        // and once the flush has been attempted the method returns 1.
        void* handle = GetStdHandle(4294967286u);
        if ((nint)handle != -1)
        {
            FlushConsoleInputBuffer(handle);
            result = 1;
        }
        return result;
    }

    internal static unsafe int CompareUInt32(void* elem1, void* elem2)
    {
        // Both values are compared as unsigned, qsort style, so 0xFFFFFFFF sorts after 1 and the
        // result is 1, not -1.
        uint first = (uint)(*(int*)elem1);
        uint second = (uint)(*(int*)elem2);
        if (first == second)
        {
            return 0;
        }
        int order = -1;
        // At this point the values differ, so first >= second means first is greater and the sign
        // flips to 1.
        if (first >= second)
        {
            order = -order;
        }
        return order;
    }

    internal static unsafe void DeleteBogusMenuSeparators(CMenu* pMenu)
    {
        // Every GetMenuState and DeleteMenu call here uses flag 1024 (MF_BYPOSITION), and state
        // bit 0x800 is MF_SEPARATOR.
        if (pMenu != null && IsMenu(*(int*)((nint)pMenu + 4)) != 0)
        {
            uint position = 0u;
            int previousWasSeparator = 0;
            if (0u < (uint)GetMenuItemCount(*(int*)((nint)pMenu + 4)))
            {
                do
                {
                    uint menuState = GetMenuState(*(int*)((nint)pMenu + 4), position, 1024u);
                    if (menuState != uint.MaxValue && (menuState & 0x800) != 0)
                    {
                        // When a separator follows another, it is deleted and position is stepped
                        // back, so the position++ below examines the item that slid into its
                        // place. In the sequence item, sep, sep, item, the second separator goes
                        // and the scan resumes at index 2.
                        if (previousWasSeparator != 0 && DeleteMenu(*(int*)((nint)pMenu + 4), position, 1024u) != 0)
                        {
                            position--;
                        }
                        previousWasSeparator = 1;
                    }
                    else
                    {
                        previousWasSeparator = 0;
                    }
                    position++;
                }
                while (position < (uint)GetMenuItemCount(*(int*)((nint)pMenu + 4)));
            }
            // With runs collapsed, a separator left at the top of the menu is removed.
            uint menuState2 = GetMenuState(*(int*)((nint)pMenu + 4), 0u, 1024u);
            if (menuState2 != uint.MaxValue && (menuState2 & 0x800) != 0)
            {
                DeleteMenu(*(int*)((nint)pMenu + 4), 0u, 1024u);
            }
            int menuItemCount = GetMenuItemCount(*(int*)((nint)pMenu + 4));
            // On an empty menu, count - 1 wraps to 0xFFFFFFFF, GetMenuState reports failure, and
            // nothing is deleted.
            uint menuState3 = GetMenuState(*(int*)((nint)pMenu + 4), unchecked((uint)(menuItemCount - 1)), 1024u);
            if (menuState3 != uint.MaxValue && (menuState3 & 0x800) != 0)
            {
                uint uPosition = unchecked((uint)(GetMenuItemCount(*(int*)((nint)pMenu + 4)) - 1));
                DeleteMenu(*(int*)((nint)pMenu + 4), uPosition, 1024u);
            }
        }
    }

    internal static unsafe char* GetWideCharString(sbyte* lpsz)
    {
        sbyte* end = lpsz;
        // The source length is measured by hand, and passing length + 1 includes the terminator,
        // so the converted text comes out null-terminated.
        if (*lpsz != 0)
        {
            do
            {
                end++;
            }
            while (*end != 0);
        }
        int length = (int)((long)end - (long)lpsz);
        // The first call, with a null buffer, returns the number of wide characters needed,
        // including the terminator; code page 0 is the ANSI code page.
        int wideLength = MultiByteToWideChar(0u, 0u, lpsz, length + 1, null, 0);
        // The byte count is twice the character count. The caller must release the result with
        // DeleteWideCharString.
        char* result = (char*)OperatorNew((uint)(((uint)wideLength <= int.MaxValue) ? (wideLength * 2) : (-1)));
        sbyte* end2 = lpsz;
        if (*lpsz != 0)
        {
            do
            {
                end2++;
            }
            while (*end2 != 0);
        }
        int length2 = (int)((long)end2 - (long)lpsz);
        MultiByteToWideChar(0u, 0u, lpsz, length2 + 1, result, wideLength);
        return result;
    }

    internal static unsafe void DeleteWideCharString(char* lpsz)
    {
        if (lpsz != null)
        {
            delete(lpsz);
        }
    }

    internal static unsafe sbyte* GetMultiByteString(char* lpsz)
    {
        // A length of -1 makes WideCharToMultiByte measure up to and including the terminator, so
        // the byte count it returns already has room for it.
        int length = WideCharToMultiByte(0u, 0u, lpsz, -1, null, 0, 0, 0);
        // The buffer is sized exactly to that count, and the caller must release it with
        // DeleteMultiByteString.
        sbyte* result = (sbyte*)OperatorNew((uint)length);
        WideCharToMultiByte(0u, 0u, lpsz, -1, result, length, 0, 0);
        return result;
    }

    internal static unsafe void DeleteMultiByteString(sbyte* lpsz)
    {
        if (lpsz != null)
        {
            delete(lpsz);
        }
    }

    internal static unsafe void SetThreadName(sbyte* lpstrThreadName, uint dwThreadID)
    {
    }

    internal static unsafe void RegisterCleanup07()
    {
        _atexit_m(&CleanupStatics07);
    }

    internal static unsafe byte* ByteArrayData(CByteArray* self)
    {
        // Returns the CByteArray's data pointer from offset 4, which is null when nothing has been
        // allocated.
        return (byte*)(*(int*)((nint)self + 4));
    }

    internal static unsafe void RegisterCleanup08()
    {
        _atexit_m(&CleanupStatics08);
    }

    internal static unsafe void RegistrySetView(Registry* self, uint view)
    {
        *(int*)((nint)self + 20) = (int)view;
    }

    internal static unsafe uint RegistryGetView(Registry* self)
    {
        uint view = (uint)(*(int*)((nint)self + 20));
        // A stored view of 0 means the s_defaultRegistryView default is used.
        return (view != 0) ? view : s_defaultRegistryView;
    }

    internal static unsafe Registry* RegistryAssign(Registry* self, Registry* reg)
    {
        if (self != reg)
        {
            uint storedView = (uint)(*(int*)((nint)self + 20));
            uint view = ((storedView != 0) ? storedView : s_defaultRegistryView);
            // The key this object held is closed. Opening reg's key with a null subkey gives this
            // object its own handle to the same key. It uses this object's view (or the s_defaultRegistryView
            // default) with 0xF003F access. The status is kept at offset 4, and a failed open
            // closes this object.
            RegistryClose(self);
            // The view bits are ORed into the access mask, and 0xF003F is KEY_ALL_ACCESS.
            int status = RegOpenKeyExW(*(int*)((nint)reg + 8), null, 0u, view | 0xF003F, (HKEY__**)((nint)self + 8));
            *(int*)((nint)self + 4) = status;
            if (status != 0)
            {
                RegistryClose(self);
            }
        }
        return self;
    }

    internal static unsafe uint GetNextPathPart(char* path, char** next, char* buf, uint* bufsize)
    {
        // Copies the text before the first backslash into buf and sets *next to what follows it.
        // For "Software\App" with *bufsize 10, buf becomes "Software", *bufsize becomes 9 and
        // *next points at "App"; the next call yields "App" and leaves *next on the terminator.
        char* end = path;
        *next = path;
        while (*end != '\0' && *end != '\\')
        {
            end++;
        }
        // The size needed counts the terminator. An empty path needs 1 and yields an empty part.
        uint needed = (uint)(end - path + 1);
        if (needed > *bufsize)
        {
            *bufsize = needed;
            // 234 is ERROR_MORE_DATA. *bufsize now holds the size required and *next still points
            // at path, so the caller can grow buf and call again.
            return 234u;
        }
        int count = 0;
        for (char* source = path; source < end; source++)
        {
            buf[count] = *source;
            count++;
        }
        buf[count] = '\0';
        *bufsize = (uint)(count + 1);
        // The backslash is skipped so that the next part starts after it. At the end of the
        // string, *next stays on the terminator.
        if (*end != '\0')
        {
            end++;
        }
        *next = end;
        return 0u;
    }

    internal static unsafe void RegistryClose(Registry* self)
    {
        // The change event from RegistryWatchChanges is closed and cleared before the key, so that
        // RegistryCheckChanged sees no event afterwards.
        uint changeEvent = (uint)(*(int*)((nint)self + 12));
        if (changeEvent != 0)
        {
            CloseHandle(changeEvent);
            *(int*)((nint)self + 12) = 0;
        }
        uint key = (uint)(*(int*)((nint)self + 8));
        if (key != 0)
        {
            *(int*)((nint)self + 4) = RegCloseKey(key);
        }
        *(int*)((nint)self + 8) = 0;
    }

    internal static unsafe void RegistrySetStringValue(Registry* self, HKEY__* hKey, char* name, ATL.CStringT* value)
    {
        int length = CSimpleStringGetLength((ATL.CSimpleStringT*)value);
        *(int*)((nint)self + 4) = RegSetValueExW(hKey, name, 0u, 1u, (byte*)CSimpleStringGetString((ATL.CSimpleStringT*)value), (uint)(length * 2 + 2));
    }

    internal static unsafe void RegistrySetStringValue(Registry* self, ATL.CStringT* path, ATL.CStringT* value)
    {
        int nNewLen = CSimpleStringGetLength((ATL.CSimpleStringT*)value);
        // GetBuffer supplies a writable pointer to the text for RegistrySetPathValue, and
        // ReleaseBuffer with the same length then leaves the string unchanged.
        char* p = CSimpleStringGetBuffer((ATL.CSimpleStringT*)value, nNewLen);
        RegistrySetPathValue(self, path, (byte*)p, (uint)(nNewLen * 2 + 2), 1u);
        CSimpleStringReleaseBuffer((ATL.CSimpleStringT*)value, nNewLen);
    }

    internal static unsafe void RegistrySetBinaryValue(Registry* self, ATL.CStringT* path, CByteArray* value)
    {
        // The CByteArray's data pointer at offset 4 and its element count at offset 8 are passed
        // as the value bytes and their length.
        RegistrySetPathValue(self, path, (byte*)(*(int*)((nint)value + 4)), (uint)(*(int*)((nint)value + 8)));
    }

    internal static unsafe void RegistrySetBinaryValue(Registry* self, HKEY__* hKey, char* vName, byte* pData, uint dwDataLen)
    {
        *(int*)((nint)self + 4) = RegSetValueExW(hKey, vName, 0u, 3u, pData, dwDataLen);
    }

    internal static unsafe void RegistryDeleteValue(Registry* self, HKEY__* hKey, char* vName)
    {
        int status = RegDeleteValueW(hKey, vName);
        *(int*)((nint)self + 4) = status;
        // When no value has that name, a subkey with the same name is deleted instead, and the
        // status then reflects that second attempt.
        if (status != 0)
        {
            *(int*)((nint)self + 4) = RegDeleteKeyW(hKey, vName);
        }
    }

    internal static unsafe void RegistryWatchChanges(Registry* self)
    {
        // The event auto-resets and starts signalled. The SetEvent after a successful registration
        // signals it again, so the first RegistryCheckChanged reports a change.
        void* changeEvent = CreateEventW(null, 0, 1, null);
        *(int*)((nint)self + 12) = (int)changeEvent;
        if (changeEvent != null)
        {
            // The watch covers the whole subtree and uses filter 5 (name and last-set changes),
            // and it signals the event asynchronously. Such a registration fires only once, which
            // is why RegistryCheckChanged renews it.
            int status = RegNotifyChangeKeyValue(*(int*)((nint)self + 8), 1, 5u, changeEvent, 1);
            *(int*)((nint)self + 4) = status;
            // On failure the event is closed and the field cleared, so RegistryCheckChanged will
            // report no changes; the error code stays at offset 4.
            if (status != 0)
            {
                CloseHandle(*(int*)((nint)self + 12));
                *(int*)((nint)self + 12) = 0;
            }
            else
            {
                SetEvent(*(int*)((nint)self + 12));
            }
        }
        else
        {
            *(int*)((nint)self + 4) = (int)GetLastError();
        }
    }

    internal static unsafe void* RegistryGetChangeEvent(Registry* self)
    {
        // The handle is returned so a caller can wait on it along with other handles; it stays
        // owned by this object, and RegistryClose closes it.
        return (void*)(*(int*)((nint)self + 12));
    }

    internal static unsafe int RegistryCheckChanged(Registry* self)
    {
        int result = 0;
        uint changeEvent = (uint)(*(int*)((nint)self + 12));
        // The zero-timeout wait only polls. A result of 0 (WAIT_OBJECT_0) also resets the
        // auto-reset event, so each notification is reported once.
        if (changeEvent != 0 && WaitForSingleObject(changeEvent, 0u) == 0)
        {
            result = 1;
            *(int*)((nint)self + 4) = RegNotifyChangeKeyValue(*(int*)((nint)self + 8), 1, 5u, *(int*)((nint)self + 12), 1);
        }
        return result;
    }

    internal static unsafe uint RegistryQueryInfo(Registry* self, char* lpClass, uint* lpcClass, uint* lpcSubKeys, uint* lpcMaxSubKeyLen, uint* lpcMaxClassLen, uint* lpcValues, uint* lpcMaxValueNameLen, uint* lpcMaxValueLen, uint* lpcbSecurityDescriptor, _FILETIME* lpftLastWriteTime)
    {
        // The reserved argument is passed as null, and the registry error code is returned
        // directly instead of being stored at offset 4.
        return (uint)RegQueryInfoKeyW(*(int*)((nint)self + 8), lpClass, lpcClass, null, lpcSubKeys, lpcMaxSubKeyLen, lpcMaxClassLen, lpcValues, lpcMaxValueNameLen, lpcMaxValueLen, lpcbSecurityDescriptor, lpftLastWriteTime);
    }

    internal static unsafe void RegisterCleanup09()
    {
        _atexit_m(&CleanupStatics09);
    }

    internal static unsafe void RegisterCleanup10()
    {
        _atexit_m(&CleanupStatics10);
    }
    internal static int IsAdapterWireless(int iType)
    {
        // Returns 1 only for type 4; the three checks below work the same way for 2, 5 and 8.
        int result = 0;
        if (iType == 4)
        {
            result = 1;
        }
        return result;
    }
    internal static int IsAdapterEthernet(int iType)
    {
        int result = 0;
        if (iType == 2)
        {
            result = 1;
        }
        return result;
    }
    internal static int IsAdapterWWan(int iType)
    {
        int result = 0;
        if (iType == 5)
        {
            result = 1;
        }
        return result;
    }
    internal static int IsAdapterVirtualWireless(int iType)
    {
        int result = 0;
        if (iType == 8)
        {
            result = 1;
        }
        return result;
    }

    internal static unsafe void RegisterCleanup11()
    {
        _atexit_m(&CleanupStatics11);
    }

    internal static unsafe byte GetTransitionDepth(Hsm* self, State* target)
    {
        byte depth = 0;
        // Each State's first field is its parent. Offset 20 of the machine holds the current
        // state.
        State* current = (State*)(*(int*)((nint)self + 20));
        if (current == target)
        {
            // Returns 1 when the target is the current state, before any search is made.
            return 1;
        }
        // Counts steps up from the current state until one of them is the target or one of its
        // ancestors. With current C under B under A, and target T under A, the walk matches A
        // after two steps and returns 2. The result is also 0 when the current state is itself an
        // ancestor of the target, and when the two share no ancestor.
        for (State* source = current; source != null; source = (State*)(*(int*)source))
        {
            for (State* candidate = target; candidate != null; candidate = (State*)(*(int*)candidate))
            {
                if (source == candidate)
                {
                    return depth;
                }
            }
            depth = (byte)(depth + 1);
        }
        return 0;
    }

    internal static unsafe char* __insecure__wcsupr(char* _String)
    {
        return _wcsupr(_String);
    }

    internal static unsafe char* UpperCaseString(char** _String)
    {
        // The string is uppercased in place through the pointer it points to, and that same
        // pointer is returned.
        return _wcsupr(*_String);
    }

    internal static unsafe void RegisterCleanup12()
    {
        _atexit_m(&CleanupStatics12);
    }

    internal static unsafe int PingHost(CBasePing* self, char* pstrHost)
    {
        return 0;
    }

    internal static unsafe void RegisterCleanup13()
    {
        _atexit_m(&CleanupStatics13);
    }

    internal static unsafe CFileStatus* InitFileStatus(CFileStatus* self)
    {
        *(long*)self = 0L;
        *(long*)((nint)self + 8) = 0L;
        *(long*)((nint)self + 16) = 0L;
        return self;
    }

    internal static unsafe int ShowHelp(WLHelp* self, HWND__* parentWindow, uint ucommand, uint dwData)
    {
        int result = 0;
        // Help is shown only when the first field is nonzero, using the help-file path CString at
        // offset 4; the result is 1 when HtmlHelpW returns a window.
        if (*(int*)self != 0 && HtmlHelpW(parentWindow, CSimpleStringGetString((ATL.CSimpleStringT*)((nint)self + 4)), ucommand, dwData) != null)
        {
            result = 1;
        }
        return result;
    }

    internal static unsafe void IgnoreException(CException* self)
    {
    }

    internal static unsafe void RegisterCleanup14()
    {
        _atexit_m(&CleanupStatics14);
    }
    internal static void EnsureInitialized()
    {
        // The flag is set before OneTimeInit runs, so a call that re-enters during OneTimeInit returns without
        // running it again.
        if (s_oneTimeInitStarted == 0)
        {
            s_oneTimeInitStarted = 1;
            // The result is cached once; later calls leave s_oneTimeInitResult unchanged, even
            // when the first run failed.
            s_oneTimeInitResult = OneTimeInit();
        }
    }

    internal static unsafe int EncodeBuffer(byte* data, uint* dataLength, uint bufferSize, char* pszKey)
    {
        // Mode 1 encodes. bufferSize gives EncodeDecodeBuffer the full capacity of data, while
        // *dataLength is the number of bytes currently in use.
        return EncodeDecodeBuffer(1, data, dataLength, bufferSize, pszKey);
    }

    internal static unsafe int DecodeBuffer(byte* data, uint* dataLength, char* pszKey)
    {
        // Mode 0 decodes. The current length is passed as the buffer size, so decoding has to fit
        // within the bytes already present.
        return EncodeDecodeBuffer(0, data, dataLength, *dataLength, pszKey);
    }

    internal static unsafe void RegisterCleanup15()
    {
        _atexit_m(&CleanupStatics15);
    }

    internal static unsafe void RegisterCleanup16()
    {
        _atexit_m(&CleanupStatics16);
    }

    internal static unsafe void SetAdapterErrorCode(AdapterBase* self, uint dwErrCode)
    {
        *(int*)((nint)self + 44) = (int)dwErrCode;
    }

    internal static unsafe AdapterInfo* AssignAdapterInfo(AdapterInfo* self, AdapterInfo* info)
    {
        // The self-assignment check skips copying an object onto itself.
        if (self == info)
        {
            return self;
        }
        CopyAdapterInfo(self, info);
        return self;
    }

    internal static unsafe void CopyAdapterInfo(AdapterInfo* self, AdapterInfo* info)
    {
        // Seven CStrings (offsets 0 to 20 and 32) are copied by value, and the two ints at 24 and
        // 28 are copied directly, so every field is carried across.
        CStringAssign((ATL.CStringT*)self, (ATL.CStringT*)info);
        CStringAssign((ATL.CStringT*)((nint)self + 4), (ATL.CStringT*)((nint)info + 4));
        CStringAssign((ATL.CStringT*)((nint)self + 8), (ATL.CStringT*)((nint)info + 8));
        CStringAssign((ATL.CStringT*)((nint)self + 12), (ATL.CStringT*)((nint)info + 12));
        CStringAssign((ATL.CStringT*)((nint)self + 16), (ATL.CStringT*)((nint)info + 16));
        CStringAssign((ATL.CStringT*)((nint)self + 20), (ATL.CStringT*)((nint)info + 20));
        CStringAssign((ATL.CStringT*)((nint)self + 32), (ATL.CStringT*)((nint)info + 32));
        *(int*)((nint)self + 24) = *(int*)((nint)info + 24);
        *(int*)((nint)self + 28) = *(int*)((nint)info + 28);
    }

    internal static unsafe uint GetDriverDate(AdapterBase* self, ATL.CStringT* DriverDate)
    {
        // Each driver query below passes the value at offset 4 of the adapter to its matching
        // helper, along with the output CString.
        return QueryDriverDate(*(int*)((nint)self + 4), DriverDate);
    }

    internal static unsafe int GetDriverName(AdapterBase* self, ATL.CStringT* Driver)
    {
        return QueryDriverName(*(int*)((nint)self + 4), Driver);
    }

    internal static unsafe int GetDriverVersion(AdapterBase* self, ATL.CStringT* strDriverVersion)
    {
        return (int)QueryDriverVersion(*(int*)((nint)self + 4), strDriverVersion);
    }

    internal static unsafe int GetAdapterDescription(AdapterBase* self, ATL.CStringT* Desc, ushort subvendor, ushort subdevice)
    {
        return QueryAdapterDescription(*(int*)((nint)self + 4), Desc, subvendor, subdevice);
    }

    internal static unsafe int __insecure__vswprintf(char* _Dest, char* _Format, sbyte* _ArgList)
    {
        return _vswprintf(_Dest, _Format, _ArgList);
    }

    internal static unsafe void RegisterCleanup17()
    {
        _atexit_m(&CleanupStatics17);
    }

    internal static unsafe HttpInfo* AssignHttpInfo(HttpInfo* self, HttpInfo* Info)
    {
        if (self == Info)
        {
            return self;
        }
        CopyHttpInfo(self, Info);
        return self;
    }

    internal static unsafe void CopyHttpInfo(HttpInfo* self, HttpInfo* Info)
    {
        // Offset 0 is not copied. The CStrings at 4, 12, 16, 20 and 24 and the int at 8 are the
        // same fields HttpInfoEquals compares.
        CStringAssign((ATL.CStringT*)((nint)self + 4), (ATL.CStringT*)((nint)Info + 4));
        *(int*)((nint)self + 8) = *(int*)((nint)Info + 8);
        CStringAssign((ATL.CStringT*)((nint)self + 12), (ATL.CStringT*)((nint)Info + 12));
        CStringAssign((ATL.CStringT*)((nint)self + 16), (ATL.CStringT*)((nint)Info + 16));
        CStringAssign((ATL.CStringT*)((nint)self + 20), (ATL.CStringT*)((nint)Info + 20));
        CStringAssign((ATL.CStringT*)((nint)self + 24), (ATL.CStringT*)((nint)Info + 24));
    }

    internal static unsafe int HttpInfoEquals(HttpInfo* self, HttpInfo* Info)
    {
        // All six fields must match, and the check stops at the first one that differs.
        if (CStringCompare((ATL.CStringT*)((nint)self + 4), CSimpleStringGetString((ATL.CSimpleStringT*)((nint)Info + 4))) == 0 && *(int*)((nint)self + 8) == *(int*)((nint)Info + 8) && CStringCompare((ATL.CStringT*)((nint)self + 12), CSimpleStringGetString((ATL.CSimpleStringT*)((nint)Info + 12))) == 0 && CStringCompare((ATL.CStringT*)((nint)self + 16), CSimpleStringGetString((ATL.CSimpleStringT*)((nint)Info + 16))) == 0 && CStringCompare((ATL.CStringT*)((nint)self + 20), CSimpleStringGetString((ATL.CSimpleStringT*)((nint)Info + 20))) == 0 && CStringCompare((ATL.CStringT*)((nint)self + 24), CSimpleStringGetString((ATL.CSimpleStringT*)((nint)Info + 24))) == 0)
        {
            return 1;
        }
        return 0;
    }

    internal static unsafe int HttpInfoDiffers(HttpInfo* self, HttpInfo* Info)
    {
        return (HttpInfoEquals(self, Info) == 0) ? 1 : 0;
    }

    internal static unsafe int FetchFile(Http* self, char* pFile, HttpInfo* pInfo)
    {
        int result = 0;
        if (pFile != null)
        {
            // A null pInfo keeps the settings already stored at offset 4 of the Http object; a
            // null file returns 0 and changes nothing.
            if (pInfo != null)
            {
                AssignHttpInfo((HttpInfo*)((nint)self + 4), pInfo);
            }
            result = HttpDownloadFile(self, pFile);
        }
        return result;
    }

    internal static unsafe int TransferFile(Http* self, char* pFile, HttpInfo* pInfo)
    {
        int result = 0;
        if (pFile != null)
        {
            if (pInfo != null)
            {
                // As in FetchFile, any new settings are copied into the object before the upload
                // reads them.
                AssignHttpInfo((HttpInfo*)((nint)self + 4), pInfo);
            }
            result = HttpUploadFile(self, pFile);
        }
        return result;
    }

    internal static unsafe void RegisterCleanup18()
    {
        _atexit_m(&CleanupStatics18);
    }

    internal static float ceilf(float _X)
    {
        // Rounded through double and narrowed back, so ceilf(1.2f) gives 2.0f.
        return (float)ceil((double)_X);
    }

    internal static float ceil(float _X)
    {
        return (float)ceil((double)_X);
    }

    internal static unsafe void RegisterCleanup19()
    {
        _atexit_m(&CleanupStatics19);
    }

    internal static int GetSharedValue()
    {
        return s_sharedValue;
    }

    internal static uint SwapBytes32(uint val)
    {
        // Reverses all four bytes. For 0x11223344, the left half gives 0x44330000 and the right
        // half gives 0x2211, so the result is 0x44332211.
        return ((val & 0xFF00) | (val << 16)) << 8 | ((val & 0xFF0000) | (val >> 16)) >> 8;
    }

    /// <summary>
    /// Both the base network comparison (WlNetEquals) and the 6 bytes at offset 24 must match.
    /// HasSameBssid checks only the bytes.
    /// </summary>
    internal static unsafe int IsSameNetwork(CAvailNet* self, CAvailNet* rhs)
    {
        if (WlNetEquals((CWlNet*)self, (CWlNet*)rhs) == 0)
        {
            return 0;
        }
        byte* own = (byte*)((nint)self + 24);
        byte* other = (byte*)((nint)rhs + 24);
        for (int index = 0; index < 6; index++)
        {
            if (own[index] != other[index])
            {
                return 0;
            }
        }
        return 1;
    }

    internal static unsafe int HasSameBssid(CAvailNet* self, CAvailNet* other)
    {
        byte* own = (byte*)((nint)self + 24);
        byte* theirs = (byte*)((nint)other + 24);
        for (int index = 0; index < 6; index++)
        {
            if (own[index] != theirs[index])
            {
                return 0;
            }
        }
        return 1;
    }

    internal static unsafe int IsPrivacyEnabled(CAvailNet* self)
    {
        // The nonzero int at offset 12 is what GetSecurity treats as the privacy flag.
        return *(int*)((nint)self + 12);
    }

    internal static unsafe int GetMappedMode(CAvailNet* self)
    {
        return MapNetworkMode(*(int*)((nint)self + 20));
    }

    internal static unsafe int GetSignalLevel(CAvailNet* self)
    {
        // The byte at offset 16 is read as signed, so values above 127 reach RssiToSignalLevel as
        // negative numbers.
        return RssiToSignalLevel(*(sbyte*)((nint)self + 16));
    }

    internal static unsafe void DestroyEnumerator(IEEnumerator* self)
    {
        ByteArrayDestruct((CByteArray*)self);
    }

    internal static unsafe uint GetAttributeValue(CAvailNet* self)
    {
        // Plain reads of the int at offset 84 and the ushort at offset 88 of the network record.
        return (uint)(*(int*)((nint)self + 84));
    }

    internal static unsafe ushort GetShortAttribute(CAvailNet* self)
    {
        return *(ushort*)((nint)self + 88);
    }

    internal static unsafe int GetSecurity(CAvailNet* self, E_AUTH* auth, E_CRYPT* crypt)
    {
        int status = AvailNetQuerySecurity(self, auth, crypt);
        // Only a successful lookup is overridden. When the privacy flag is set, auth becomes 0 and
        // crypt 1, whatever AvailNetQuerySecurity reported.
        if (status == 0 && IsPrivacyEnabled(self) != 0)
        {
            *(int*)auth = 0;
            *(int*)crypt = 1;
        }
        return status;
    }

    internal static unsafe int DWordArrayGetCount(CDWordArray* self)
    {
        return *(int*)((nint)self + 8);
    }

    internal static unsafe int DWordArrayAdd(CDWordArray* self, uint newElement)
    {
        // The new element goes at index count. For a count of 3, the value is stored at 3 and 3 is
        // returned, after DWordArraySetAtGrow has grown the array.
        int index = *(int*)((nint)self + 8);
        DWordArraySetAtGrow(self, index, newElement);
        return index;
    }

    internal static unsafe void DWordArrayCopy(CDWordArray* self, CDWordArray* src)
    {
        if (self == src)
        {
            return;
        }
        // The target is resized first, and its data pointer is read only afterwards, because
        // resizing can move the storage.
        DWordArraySetSize(self, *(int*)((nint)src + 8), -1);
        uint* source = (uint*)(*(int*)((nint)src + 4));
        int count = *(int*)((nint)src + 8);
        uint* target = (uint*)(*(int*)((nint)self + 4));
        // An empty source returns here, before the null-pointer check, so copying an empty array
        // never throws.
        if (count == 0)
        {
            return;
        }
        if (target == null || source == null)
        {
            AfxThrowInvalidArgException();
        }
        do
        {
            count--;
            *target = *source;
            target++;
            source++;
        }
        while (count != 0);
    }

    internal static unsafe uint* DWordArrayElementAt(CDWordArray* self, int nIndex)
    {
        // The index must be at least 0 and below the count at offset 8, and the result is the
        // address of that element in the data at offset 4.
        if (nIndex >= 0 && nIndex < *(int*)((nint)self + 8))
        {
            return (uint*)(nIndex * 4 + *(int*)((nint)self + 4));
        }
        // AfxThrowInvalidArgException throws, so the null return after it is never reached.
        AfxThrowInvalidArgException();
        return null;
    }

    internal static unsafe void DWordArraySerialize(CDWordArray* self, CArchive* archive)
    {
        // Bit 1 of the archive mode marks loading. The format is the element count followed by
        // that many 32-bit values. When loading, the count is read and the array resized before
        // DWordArraySerializeElements fills it, so this order must stay.
        if ((*(int*)((nint)archive + 24) & 1) != 0)
        {
            int nNewSize = (int)ArchiveReadCount(archive);
            DWordArraySetSize(self, nNewSize, -1);
        }
        else
        {
            ArchiveWriteCount(archive, (uint)(*(int*)((nint)self + 8)));
        }
        // The same call handles both directions and uses the count as it stands now, which on
        // loading is the newly read size.
        DWordArraySerializeElements(archive, *(int*)((nint)self + 4), *(int*)((nint)self + 8));
    }
}
