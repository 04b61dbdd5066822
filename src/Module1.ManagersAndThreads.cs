/*
 * Low-level helpers that work on raw object memory at fixed byte offsets. They cover
 * bounds-checked access to diff arrays, chunked archive I/O for diff and ushort arrays, and
 * ATL-style temporary buffers that use a 128-byte inline area or malloc. They also hold accessors
 * and setters for the connection-thread, hotspot, VPN, share, script, drive-mapping and policy
 * managers. Most status and flag setters write their field while holding a critical section
 * embedded in the same object. A temp buffer's pointer is valid only after a Construct or Allocate
 * call, and the matching Destruct frees it only when it is not the inline area. The policy-manager
 * timers keep their ID in the object, and a nonzero ID doubles as the running flag.
 */
using System.Runtime.CompilerServices;

internal unsafe partial class Module1
{
    /// <summary>
    /// The count at +8 bounds the index, and an element's address is the data pointer at +4 plus 8
    /// bytes per element. For example, index 3 with data at 0x1000 gives 0x1018. A negative index,
    /// or one at or past the count, goes to AfxThrowInvalidArgException, and null is returned only
    /// if that call comes back.
    /// </summary>
    internal static ActionRecord.diff_t* DiffArrayElementAt(CArray_diff_t* b, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)b + 8))
            return (ActionRecord.diff_t*)(nIndex * 8 + *(int*)((nint)b + 4));
        AfxThrowInvalidArgException();
        return null;
    }

    internal static void DiffArraySerialize(CArray_diff_t* b, CArchive* ar)
    {
        // Bit 0 of the flags at +24 of the archive selects loading when set. When it is clear the
        // archive is storing, and the element count from +8 is written ahead of the elements.
        if ((*(uint*)((nint)ar + 24) & 1u) == 0)
            ArchiveWriteCount(ar, (uint)*(int*)((nint)b + 8));
        else
        {
            uint num = ArchiveReadCount(ar);
            // On load, the array is resized to the stored count before SerializeDiffElements fills it, so SerializeDiffElements's
            // writes stay inside the buffer.
            DiffArraySetSize(b, (int)num, -1);
        }

        // The data pointer and count are read after any resize, so on load they describe the
        // resized buffer. The element bytes follow the count in both directions.
        SerializeDiffElements(ar, (ActionRecord.diff_t*)*(int*)((nint)b + 4), *(int*)((nint)b + 8));
    }

    /// <summary>
    /// Each element is one byte, so the byte size equals nElements. For example, 128 stays inline
    /// and 129 goes to the heap.
    /// </summary>
    internal static ATL.CTempBuffer_char* TempBufferCharConstruct(ATL.CTempBuffer_char* b, uint nElements)
    {
        *(int*)b = 0;
        uint num = 0U;
        ulong num2 = nElements;
        // A count that does not fit 32 bits is reported through AtlThrow. The size is not silently
        // truncated.
        if (num2 <= uint.MaxValue)
            num = (uint)num2;
        else
            AtlThrow(-2147024362);
        // Up to 128 bytes go in the inline buffer at b+4; anything larger is taken from malloc.
        // TempBufferCharDestruct relies on this split.
        if (num > 128U)
            TempBufferCharAllocateHeap(b, num);
        else
            *(int*)b = (int)((nint)b + 4);
        return b;
    }

    /// <summary>
    /// The inline area is recognised by its address (b+4), so only a buffer whose pointer was set
    /// by TempBufferCharAllocateHeap is freed.
    /// </summary>
    internal static void TempBufferCharDestruct(ATL.CTempBuffer_char* b)
    {
        if (*(int*)b != (nint)b + 4)
            TempBufferCharFreeHeap(b);
    }

    /// <summary>
    /// Reads back the 32-bit pointer stored by a Construct or Allocate call. Before one of those
    /// calls it holds no buffer address.
    /// </summary>
    internal static sbyte* TempBufferCharGetPointer(ATL.CTempBuffer_char* b) => (sbyte*)*(int*)b;

    /// <summary>
    /// The byte size is nElements times 2, computed in 64 bits before the range check. For example,
    /// 64 wide chars are 128 bytes and stay inline, while 65 are 130 bytes and go to the heap.
    /// </summary>
    internal static ATL.CTempBuffer_wchar_t* TempBufferWCharConstruct(ATL.CTempBuffer_wchar_t* b, uint nElements)
    {
        *(int*)b = 0;
        uint num = 0U;
        ulong num2 = (ulong)nElements * 2UL;
        if (num2 <= uint.MaxValue)
            num = (uint)num2;
        else
            AtlThrow(-2147024362);
        if (num > 128U)
            TempBufferWCharAllocateHeap(b, num);
        else
            *(int*)b = (int)((nint)b + 4);
        return b;
    }

    /// <summary>
    /// Uses the same inline-address test as TempBufferCharDestruct, so an inline buffer is never
    /// passed to free.
    /// </summary>
    internal static void TempBufferWCharDestruct(ATL.CTempBuffer_wchar_t* b)
    {
        if (*(int*)b != (nint)b + 4)
            TempBufferWCharFreeHeap(b);
    }

    internal static char* TempBufferWCharGetPointer(ATL.CTempBuffer_wchar_t* b) => (char*)*(int*)b;

    /// <summary>
    /// Unlike TempBufferCharConstruct, *b is not cleared first. It is assigned on every path that returns.
    /// </summary>
    internal static sbyte* TempBufferCharAllocate(ATL.CTempBuffer_char* b, uint nElements)
    {
        uint num = 0U;
        ulong num2 = nElements;
        if (num2 <= uint.MaxValue)
            num = (uint)num2;
        else
            AtlThrow(-2147024362);
        if (num > 128U)
            TempBufferCharAllocateHeap(b, num);
        else
            *(int*)b = (int)((nint)b + 4);
        return (sbyte*)*(int*)b;
    }

    /// <summary>
    /// Frees the pointer stored in the first field, which must have come from malloc in
    /// TempBufferCharAllocateHeap.
    /// </summary>
    internal static void TempBufferCharFreeHeap(ATL.CTempBuffer_char* b) => free(*(void**)b);

    /// <summary>
    /// Sizes the buffer like TempBufferWCharConstruct (2 bytes per element, 128-byte inline limit),
    /// but leaves *b uncleared and returns the buffer pointer directly.
    /// </summary>
    internal static char* TempBufferWCharAllocate(ATL.CTempBuffer_wchar_t* b, uint nElements)
    {
        uint num = 0U;
        ulong num2 = (ulong)nElements * 2UL;
        if (num2 <= uint.MaxValue)
            num = (uint)num2;
        else
            AtlThrow(-2147024362);
        if (num > 128U)
            TempBufferWCharAllocateHeap(b, num);
        else
            *(int*)b = (int)((nint)b + 4);
        return (char*)*(int*)b;
    }

    internal static void TempBufferWCharFreeHeap(ATL.CTempBuffer_wchar_t* b) => free(*(void**)b);

    /// <summary>
    /// Takes a ready byte count with no multiplication or range check. Only the 128-byte threshold
    /// decides between inline and heap.
    /// </summary>
    internal static sbyte* TempBufferCharAllocateBytes(ATL.CTempBuffer_char* b, uint nBytes)
    {
        if (nBytes > 128U)
            TempBufferCharAllocateHeap(b, nBytes);
        else
            *(int*)b = (int)((nint)b + 4);
        return (sbyte*)*(int*)b;
    }

    internal static char* TempBufferWCharAllocateBytes(ATL.CTempBuffer_wchar_t* b, uint nBytes)
    {
        if (nBytes > 128U)
            TempBufferWCharAllocateHeap(b, nBytes);
        else
            *(int*)b = (int)((nint)b + 4);
        return (char*)*(int*)b;
    }

    /// <summary>
    /// A null from malloc is handed to AtlThrow before the store. The result is kept as a 32-bit
    /// value in the first field, which the pointer getters and TempBufferCharFreeHeap read back.
    /// </summary>
    internal static void TempBufferCharAllocateHeap(ATL.CTempBuffer_char* b, uint nBytes)
    {
        sbyte* ptr = (sbyte*)malloc(nBytes);
        if (ptr == null)
            AtlThrow(-2147024882);
        *(int*)b = (int)ptr;
    }

    /// <summary>
    /// Same as TempBufferCharAllocateHeap, but for the wide buffer. nBytes is already a byte count.
    /// </summary>
    internal static void TempBufferWCharAllocateHeap(ATL.CTempBuffer_wchar_t* b, uint nBytes)
    {
        char* ptr = (char*)malloc(nBytes);
        if (ptr == null)
            AtlThrow(-2147024882);
        *(int*)b = (int)ptr;
    }

    /// <summary>
    /// Pushes the node onto the free list whose head is at +16 and decrements the count at +12.
    /// When the count reaches zero, the fields at +4, +8, +12 and +16 are all zeroed and the block
    /// chain at +20 is released in one call.
    /// </summary>
    internal static void UShortListFreeNode(CList_ushort* b, CList_ushort.CNode* pNode)
    {
        *(int*)pNode = *(int*)((nint)b + 16);
        *(int*)((nint)b + 16) = (int)pNode;
        *(int*)((nint)b + 12) = *(int*)((nint)b + 12) - 1;
        if (*(int*)((nint)b + 12) != 0)
            return;
        CList_ushort.CNode* cnodePtr = (CList_ushort.CNode*)*(int*)((nint)b + 4);
        if (cnodePtr != null)
        {
            do
            {
                cnodePtr = (CList_ushort.CNode*)*(int*)cnodePtr;
            }
            while (cnodePtr != null);
        }

        *(int*)((nint)b + 12) = 0;
        *(int*)((nint)b + 16) = 0;
        *(int*)((nint)b + 8) = 0;
        *(int*)((nint)b + 4) = 0;
        // The chain pointer is passed before it is zeroed, so every block reachable from +20 is
        // handed to PlexFreeDataChain together.
        PlexFreeDataChain((void*)*(int*)((nint)b + 20));
        *(int*)((nint)b + 20) = 0;
    }

    /// <summary>
    /// Tests equality, not order: the result is 1 when the two values are equal and 0 otherwise. A
    /// null argument is sent to AfxThrowInvalidArgException.
    /// </summary>
    internal static int CompareUShortElements(ushort* pElement1, ushort* pElement2)
    {
        if (pElement1 == null || pElement2 == null)
            AfxThrowInvalidArgException();
        return *pElement1 == *pElement2 ? 1 : 0;
    }

    /// <summary>
    /// A zero count with a null pointer is allowed, because neither loop runs. A nonzero count with
    /// a null pointer is rejected.
    /// </summary>
    internal static void SerializeUShortElements(CArchive* ar, ushort* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();
        if ((*(uint*)((nint)ar + 24) & 1u) != 0)
        {
            // Work is done in chunks of at most 1073741823 elements so that chunk*2 bytes still
            // fits in a uint. For example, a count of 5 is one chunk of 10 bytes.
            for (uint index = (uint)nCount; index != 0U; index -= index < 1073741823U ? index : 1073741823U)
            {
                uint chunk = index < 1073741823U ? index : 1073741823U;
                // A short read means the archive ended early, and it is reported as an end-of-file
                // archive exception.
                if (ArchiveRead(ar, pElements, chunk * 2U) != chunk * 2U)
                {
                    AfxThrowArchiveException(ArchiveEndOfFile, null);
                    break;
                }

                // Advances by chunk elements (chunk*2 bytes divided by the 2-byte element size).
                pElements += (nint)((chunk * 2U) / 2U);
            }
        }
        else
        {
            for (uint num = (uint)nCount; num != 0U; num -= num < 1073741823U ? num : 1073741823U)
            {
                uint num2 = num < 1073741823U ? num : 1073741823U;
                ArchiveWrite(ar, pElements, num2 * 2U);
                pElements += (nint)((num2 * 2U) / 2U);
            }
        }
    }

    /// <summary>
    /// Same bounds rule and address arithmetic as DiffArrayElementAt: 8-byte elements, data at +4
    /// and count at +8.
    /// </summary>
    internal static ActionRecord.diff_t* DiffArrayGetAt(CArray_diff_t* b, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)b + 8))
            return (ActionRecord.diff_t*)(nIndex * 8 + *(int*)((nint)b + 4));
        AfxThrowInvalidArgException();
        return null;
    }

    /// <summary>
    /// Elements are 8 bytes each. The chunk limit of 268435455 keeps chunk*8 at 2147483640 bytes at
    /// most, which fits the uint byte count.
    /// </summary>
    internal static void SerializeDiffElements(CArchive* ar, ActionRecord.diff_t* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
            AfxThrowInvalidArgException();
        if ((*(uint*)((nint)ar + 24) & 1u) != 0)
        {
            for (uint index = (uint)nCount; index != 0U; index -= index < 268435455U ? index : 268435455U)
            {
                uint chunk = index < 268435455U ? index : 268435455U;
                if (ArchiveRead(ar, (void*)pElements, chunk * 8U) != chunk * 8U)
                {
                    AfxThrowArchiveException(ArchiveEndOfFile, null);
                    break;
                }

                // Steps the pointer by bytes, chunk*8, so the next chunk starts right after the
                // last element handled.
                pElements = (ActionRecord.diff_t*)((nint)pElements + chunk * 8U);
            }
        }
        else
        {
            for (uint num = (uint)nCount; num != 0U; num -= num < 268435455U ? num : 268435455U)
            {
                uint num2 = num < 268435455U ? num : 268435455U;
                ArchiveWrite(ar, pElements, num2 * 8U);
                pElements = (ActionRecord.diff_t*)((nint)pElements + num2 * 8U);
            }
        }
    }

    /// <summary>
    /// Returns 0 when AfxOleInit fails. On success, if the current thread object holds a message
    /// filter pointer at +64, the ints at +40 and +44 of that filter are set to 0, and 1 is
    /// returned.
    /// </summary>
    internal static int InitializeCOM()
    {
        if (AfxOleInit() == 0)
            return 0;
        COleMessageFilter* oleMessageFilter = *(COleMessageFilter**)((nint)AfxGetThread() + 64);
        if (oleMessageFilter != null)
        {
            *(int*)((nint)oleMessageFilter + 40) = 0;
            *(int*)((nint)oleMessageFilter + 44) = 0;
        }

        return 1;
    }

    /// <summary>
    /// The event lies at offset 0 of the state, so both have the same address.
    /// </summary>
    internal static CEvent* CEvGStateGetEvent(CEvGState* b) => (CEvent*)b;

    /// <summary>
    /// Always returns 1 without reading b.
    /// </summary>
    internal static int aqkv(CEvGThBase* b) => 1;

    internal static CEvGState* CEvGThBaseGetState(CEvGThBase* b) => (CEvGState*)((nint)b + 16);

    internal static CWinThread* CEvGThBaseGetThread(CEvGThBase* b) => *(CWinThread**)((nint)b + 12);

    /// <summary>
    /// The event is embedded at +96. Its handle, at +4 inside the event, is the +100 that
    /// CEvGThWorkSetEvent passes to SetEvent.
    /// </summary>
    internal static CEvent* CEvGThWorkGetEvent(CEvGThWork* b) => (CEvent*)((nint)b + 96);

    internal static void CEvGThDestruct(CEvGTh* b) => WinThreadDestruct((CWinThread*)b);

    internal static void CEvGObSetSink(CEvGOb* b, CEvGSink* pSink) => *(int*)((nint)b + 4) = (int)pSink;

    internal static void CEvGThWorkSetEvent(CEvGThWork* b) => SetEvent(*(void**)((nint)b + 100));

    internal static void CEvGThOnQuit(CEvGTh* b, uint wParam, int lParam) => PostQuitMessage(0);

    /// <summary>
    /// The thread ID is kept at +48 of the thread object. ConnMgrThreadStop posts to the same
    /// field. The return value is PostThreadMessageW's own result.
    /// </summary>
    internal static int WinThreadPostThreadMessage(CWinThread* b, uint message, uint wParam, int lParam) =>
        PostThreadMessageW((uint)*(int*)((nint)b + 48), message, wParam, lParam);

    /// <summary>
    /// A CEvent keeps its handle at +4, the same offset CEvGThWorkSetEvent relies on.
    /// </summary>
    internal static int Event_ResetEvent(CEvent* b) => ResetEvent(*(void**)((nint)b + 4));

    /// <summary>
    /// Copies the adapter info at offset 0, the connection rule info at +36, and the ints at +100
    /// and +104. Copying +100 also copies the validity marker that RuleMatchInfoCacheIsValid
    /// checks.
    /// </summary>
    internal static RuleMatchInfoCache* RuleMatchInfoCacheAssign(RuleMatchInfoCache* b, RuleMatchInfoCache* rmic)
    {
        AssignAdapterInfo((AdapterInfo*)b, (AdapterInfo*)rmic);
        ConnRuleInfoAssign((ConnRuleInfo*)((nint)b + 36), (ConnRuleInfo*)((nint)rmic + 36));
        *(int*)((nint)b + 100) = *(int*)((nint)rmic + 100);
        *(int*)((nint)b + 104) = *(int*)((nint)rmic + 104);
        return b;
    }

    internal static PolicyMgr* ConnMgrThreadGetPolicyMgr(ConnMgrThread* b) => *(PolicyMgr**)((nint)b + 72);

    internal static CObject* ConnMgrThreadCreateObject()
    {
        // If new returns null, null is returned. When construction throws, the finally block frees
        // the 120-byte block through ConnMgrThreadConstruct's unwind delete, because flag is still false.
        ConnMgrThread* pObject = (ConnMgrThread*)@new(120U);
        ConnMgrThread* connMgrThreadPtr;
        bool flag = false;
        try
        {
            if (pObject != null)
            {
                connMgrThreadPtr = ConnMgrThreadConstruct(pObject);
                flag = true;
            }
            else
            {
                connMgrThreadPtr = null;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
                ___CxxCallUnwindDelDtor((delegate*<void*, void>)&delete, pObject);
        }

        return (CObject*)connMgrThreadPtr;
    }

    /// <summary>
    /// The base class reported for this runtime class is the CWinThread runtime class.
    /// </summary>
    internal static CRuntimeClass* ConnMgrThreadGetBaseClass() => GetWinThreadClass();

    internal static void ConnMgrThreadInit(
        ConnMgrThread* b,
        WLRemoting.IAdapterObject pAdapter,
        ActMgr* pActionMgr,
        HWND__* hTrayFrame,
        COMMAND_NOTIFY* pNotify)
    {
        // The managed adapter is kept through a gcroot at +104. The action manager, tray window
        // and notify pointers are stored as plain 32-bit fields.
        AdapterRootAssign((gcroot_IAdapterObject*)((nint)b + 104), pAdapter);
        *(int*)((nint)b + 108) = (int)pActionMgr;
        *(HWND__**)((nint)b + 112) = hTrayFrame;
        *(int*)((nint)b + 116) = (int)pNotify;
    }

    /// <summary>
    /// All work is done under the critical section at +80. A nonzero flag at +68 is cleared first,
    /// so a second Stop finds it zero and does nothing. The lock is held through the unbounded wait
    /// on the handle at +44, so other users of that lock block until the thread object's wait ends.
    /// </summary>
    internal static void ConnMgrThreadStop(ConnMgrThread* b)
    {
        ConnMgrThread* connMgrThreadPtr = (ConnMgrThread*)((nint)b + 80);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)connMgrThreadPtr);
        if (*(int*)((nint)b + 68) != 0)
        {
            *(int*)((nint)b + 68) = 0;
            // Message 37768 is posted to the thread ID at +48, and the wait then depends on that
            // thread reacting to it.
            PostThreadMessageW((uint)*(int*)((nint)b + 48), 37768U, 0U, 0);
            WaitForSingleObject(*(void**)((nint)b + 44), uint.MaxValue);
        }

        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)connMgrThreadPtr);
    }

    /// <summary>
    /// PostQuitMessage(0) ends the message loop of the thread that handles this call.
    /// </summary>
    internal static void ConnMgrThreadOnQuit(ConnMgrThread* b, uint wParam, int lParam) => PostQuitMessage(0);

    internal static int ConnMgrIsRunning(ConnMgr* b) => *(int*)((nint)b + 8);

    internal static void HotSpotSetInfo(HotSpot* b, HotSpotInfo* Info) => HotSpotInfoAssign((HotSpotInfo*)((nint)b + 4), Info);

    internal static HotSpotInfo* HotSpotGetInfo(HotSpot* b) => (HotSpotInfo*)((nint)b + 4);

    /// <summary>
    /// Returns 1 only when the status field at +24 equals 1. HotSpotSetStatus writes that field
    /// under the lock at +28.
    /// </summary>
    internal static int HotSpotIsFailed(HotSpot* b) => *(int*)((nint)b + 24) == 1 ? 1 : 0;

    internal static int HotSpotIsLoggedIn(HotSpot* b) => *(int*)((nint)b + 52);

    internal static void HotSpotSetLoggedIn(HotSpot* b, int bLoggedIn)
    {
    }

    internal static void HotSpotSetStatus(HotSpot* b, tagACTION_STATUS eAction)
    {
        HotSpot* hotSpotPtr = (HotSpot*)((nint)b + 28);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)hotSpotPtr);
        *(int*)((nint)b + 24) = (int)eAction;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)hotSpotPtr);
    }

    /// <summary>
    /// Follows the pointer at +4 of the manager, then adds 4, the same offset at which
    /// HotSpotGetInfo finds the info.
    /// </summary>
    internal static HotSpotInfo* HotSpotMgrGetInfo(HotSpotMgr* b) => (HotSpotInfo*)(*(int*)((nint)b + 4) + 4);

    internal static int aqpc(HotSpotMgr* b) => 1;

    internal static void VpnSetInfo(Vpn* b, VPNInfo* Info) => VPNInfoAssign((VPNInfo*)((nint)b + 4), Info);

    internal static VPNInfo* VpnGetInfo(Vpn* b) => (VPNInfo*)((nint)b + 4);

    /// <summary>
    /// The status is at +48, and VpnSetStatus writes it under the lock at +52.
    /// </summary>
    internal static int VpnIsFailed(Vpn* b) => *(int*)((nint)b + 48) == 1 ? 1 : 0;

    internal static void VpnSetRunning(Vpn* b, int bRunning)
    {
    }

    internal static void VpnSetThread(Vpn* b, int bThread)
    {
    }

    /// <summary>
    /// The base version always reports 0. The PPTP, Cisco and other VPN versions instead read the
    /// int at +104.
    /// </summary>
    internal static int VpnIsConnected(Vpn* b) => 0;

    internal static int PptpVpnIsConnected(PptpVpn* b) => *(int*)((nint)b + 104);

    internal static int CiscoVpnIsConnected(CiscoVpn* b) => *(int*)((nint)b + 104);

    internal static int OtherVpnIsConnected(OtherVpn* b) => *(int*)((nint)b + 104);

    /// <summary>
    /// Uses memmove, so the source and destination ranges may overlap.
    /// </summary>
    internal static sbyte* MoveNarrowChars(sbyte* _First1, sbyte* _First2, uint _Count) => (sbyte*)memmove(_First1, _First2, _Count);

    internal static void AssignNarrowChar(sbyte* _Left, sbyte* _Right) => *_Left = *_Right;

    internal static byte aqpr(ApiStateChange* b) => *((byte*)b + 29);

    /// <summary>
    /// Writes the byte at +30, next to the byte at +29 that aqpr reads.
    /// </summary>
    internal static void ApiStateChangeSetDeliver(ApiStateChange* b, byte deliver) => *((byte*)b + 30) = deliver;

    internal static void VpnSetStatus(Vpn* b, tagACTION_STATUS eAction)
    {
        Vpn* vpnPtr = (Vpn*)((nint)b + 52);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)vpnPtr);
        *(int*)((nint)b + 48) = (int)eAction;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)vpnPtr);
    }

    internal static int aqqk(tagRASENTRYNAMEW* lpTempRasEntryName) => 1;

    /// <summary>
    /// Returns 1 when the int at +12 of the object returned by aqqj is nonzero, and 0 otherwise.
    /// </summary>
    internal static int aqql() => *(int*)((nint)aqqj() + 12) != 0 ? 1 : 0;

    internal static int CiscoVpnGetClientState(CiscoVpn* b) => GetVpnClientState();

    internal static VPNInfo* VpnMgrGetInfo(VpnMgr* b) => (VPNInfo*)(*(int*)((nint)b + 4) + 4);

    /// <summary>
    /// The target is first made a valid empty small string: capacity 15 at +20, size 0 at +16 and a
    /// terminator in the first byte. StdStringAssign then copies from position 0 with count
    /// uint.MaxValue, which means the whole of _Right.
    /// </summary>
    [SpecialName]
    internal static std.basic_string_char* StdStringCopyConstruct(std.basic_string_char* b, std.basic_string_char* _Right)
    {
        *(int*)((nint)b + 20) = 15;
        *(int*)((nint)b + 16) = 0;
        *(sbyte*)b = 0;
        StdStringAssign(b, _Right, 0U, uint.MaxValue);
        return b;
    }

    internal static uint StdStringSize(std.basic_string_char* b) => (uint)*(int*)((nint)b + 16);

    internal static std._String_val_char* StdStringValInit(std._String_val_char* b, std.allocator_char* _Al) => b;

    internal static void StdStringValDestroy(std._String_val_char* b)
    {
    }

    internal static void StdCharAllocatorDeallocate(std.allocator_char* b, sbyte* _Ptr, uint __unnamed001) => delete(_Ptr);

    internal static uint StdStringMaxSize(std.basic_string_char* b) => uint.MaxValue - 1U;

    internal static uint StdCharAllocatorMaxSize(std.allocator_char* b) => uint.MaxValue;

    /// <summary>
    /// The position is a node pointer, and the node's string lies 8 bytes into it. A null position
    /// is sent to AfxThrowInvalidArgException.
    /// </summary>
    internal static ATL.CStringT* StringListGetAt(CStringList* b, __POSITION* position)
    {
        if (position == null)
            AfxThrowInvalidArgException();
        return (ATL.CStringT*)((nint)position + 8);
    }

    /// <summary>
    /// The index at +28 is incremented before it is compared with the entry count at +36. A caller
    /// that starts it at -1 therefore gets entry 0 first. When the index reaches the count, 0 is
    /// returned and no fields change.
    /// </summary>
    internal static int SharesGetNext(Shares* b)
    {
        int num1 = 0;
        *(int*)((nint)b + 28) = *(int*)((nint)b + 28) + 1;
        uint num2 = (uint)*(int*)((nint)b + 28);
        if ((int)num2 != *(int*)((nint)b + 36))
        {
            num1 = 1;
            // Entries are 32 bytes each, so entry n is at the buffer pointer at +32 plus n*32.
            _SHARE_INFO_2* siInfo2Ptr = (_SHARE_INFO_2*)((int)(num2 * 32U) + *(int*)((nint)b + 32));
            CStringAssign((ATL.CStringT*)b, siInfo2Ptr->shi2_netname);
            // The path goes to +8 and the remark to +4, so these two fields are swapped relative
            // to the order of the entry.
            CStringAssign((ATL.CStringT*)((nint)b + 8), siInfo2Ptr->shi2_path);
            CStringAssign((ATL.CStringT*)((nint)b + 4), siInfo2Ptr->shi2_remark);
            *(int*)((nint)b + 12) = *(int*)((nint)siInfo2Ptr + 4) & 15;
            *(int*)((nint)b + 24) = (*(int*)((nint)siInfo2Ptr + 4) & int.MinValue) != 0 ? 1 : 0;
            *(int*)((nint)b + 20) = *(int*)((nint)siInfo2Ptr + 16);
            *(int*)((nint)b + 16) = *(int*)((nint)siInfo2Ptr + 20);
        }

        return num1;
    }

    internal static void ShareInfoMapDestruct(CTypedPtrMap_CMapStringToPtr_CString_ShareInfo_ptr* b) => MapStringToPtrDestruct((CMapStringToPtr*)b);

    internal static int ShareMgrInit(ShareMgr* b) => 1;

    /// <summary>
    /// The info at +104 is assigned outside the lock. Only the shared flag at +156 is cleared under
    /// the critical section at +80.
    /// </summary>
    internal static int ShareMgrInit(ShareMgr* b, ShareInfo* Info)
    {
        ShareInfoAssign((ShareInfo*)((nint)b + 104), Info);
        ShareMgr* shareMgrPtr = (ShareMgr*)((nint)b + 80);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)shareMgrPtr);
        *(int*)((nint)b + 156) = 0;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)shareMgrPtr);
        return 1;
    }

    internal static void ShareMgrSetInfo(ShareMgr* b, ShareInfo* Info)
    {
        ShareInfoAssign((ShareInfo*)((nint)b + 104), Info);
        ShareMgr* shareMgrPtr = (ShareMgr*)((nint)b + 80);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)shareMgrPtr);
        *(int*)((nint)b + 156) = 0;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)shareMgrPtr);
    }

    /// <summary>
    /// The status uses its own lock at +56, separate from the lock at +80 that guards the shared
    /// flag.
    /// </summary>
    internal static void ShareMgrSetStatus(ShareMgr* b, tagACTION_STATUS eAction)
    {
        ShareMgr* shareMgrPtr = (ShareMgr*)((nint)b + 56);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)shareMgrPtr);
        *(int*)((nint)b + 52) = (int)eAction;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)shareMgrPtr);
    }

    internal static void ShareMgrSetShared(ShareMgr* b, int bShared)
    {
        ShareMgr* shareMgrPtr = (ShareMgr*)((nint)b + 80);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)shareMgrPtr);
        *(int*)((nint)b + 156) = bShared;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)shareMgrPtr);
    }

    /// <summary>
    /// The thread-info structure begins with a ShareInfo, so constructing it builds that ShareInfo
    /// in place.
    /// </summary>
    internal static ShareMgr.tagLAUNCH_SHARE_THREAD_INFO* LaunchShareThreadInfoConstruct(ShareMgr.tagLAUNCH_SHARE_THREAD_INFO* b)
    {
        ShareInfoConstruct((ShareInfo*)b);
        return b;
    }

    internal static void* LaunchShareThreadInfoDeletingDestructor(ShareMgr.tagLAUNCH_SHARE_THREAD_INFO* b, uint flags)
    {
        LaunchShareThreadInfoDestruct(b);
        // Bit 0 of flags decides whether the memory is freed as well as destroyed.
        if ((flags & 1U) != 0U)
            delete(b);
        return b;
    }

    internal static void ShareInfoMapGetNextAssoc(
        CTypedPtrMap_CMapStringToPtr_CString_ShareInfo_ptr* b,
        __POSITION** rPosition,
        ATL.CStringT* rKey,
        ShareInfo** rValue)
    {
        MapStringToPtrGetNextAssoc((CMapStringToPtr*)b, rPosition, rKey, (void**)rValue);
    }

    internal static int PrintMgrInit(PrintMgr* b) => 1;

    internal static int PrintMgrInit(PrintMgr* b, PrinterInfo* Info)
    {
        PrinterInfoAssign((PrinterInfo*)((nint)b + 8), Info);
        *(int*)((nint)b + 16) = 0;
        return 1;
    }

    internal static void PrintMgrSetPrinter(PrintMgr* b, PrinterInfo* Info)
    {
        PrinterInfoAssign((PrinterInfo*)((nint)b + 8), Info);
        *(int*)((nint)b + 16) = 0;
    }

    internal static int ScriptMgrInit(ScriptMgr* b) => 1;

    /// <summary>
    /// The info is at +56. The started flag at +76 is cleared under the lock at +32, so a fresh or
    /// replaced script info starts as not started.
    /// </summary>
    internal static int ScriptMgrInit(ScriptMgr* b, ScriptInfo* Info)
    {
        ScriptInfoAssign((ScriptInfo*)((nint)b + 56), Info);
        ScriptMgr* scriptMgrPtr = (ScriptMgr*)((nint)b + 32);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)scriptMgrPtr);
        *(int*)((nint)b + 76) = 0;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)scriptMgrPtr);
        return 1;
    }

    internal static void ScriptMgrSetInfo(ScriptMgr* b, ScriptInfo* Info)
    {
        ScriptInfoAssign((ScriptInfo*)((nint)b + 56), Info);
        ScriptMgr* scriptMgrPtr = (ScriptMgr*)((nint)b + 32);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)scriptMgrPtr);
        *(int*)((nint)b + 76) = 0;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)scriptMgrPtr);
    }

    /// <summary>
    /// The status field at +4 has its own lock at +8, separate from the one guarding the started
    /// flag.
    /// </summary>
    internal static void ScriptMgrSetStatus(ScriptMgr* b, tagACTION_STATUS eAction)
    {
        ScriptMgr* scriptMgrPtr = (ScriptMgr*)((nint)b + 8);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)scriptMgrPtr);
        *(int*)((nint)b + 4) = (int)eAction;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)scriptMgrPtr);
    }

    internal static void ScriptMgrSetStarted(ScriptMgr* b, int bStarted)
    {
        ScriptMgr* scriptMgrPtr = (ScriptMgr*)((nint)b + 32);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)scriptMgrPtr);
        *(int*)((nint)b + 76) = bStarted;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)scriptMgrPtr);
    }

    internal static ScriptMgr.tagLAUNCH_SCRIPTS_THREAD_INFO* LaunchScriptsThreadInfoConstruct(ScriptMgr.tagLAUNCH_SCRIPTS_THREAD_INFO* b)
    {
        CStringConstruct((ATL.CStringT*)b);
        return b;
    }

    /// <summary>
    /// Only the string at offset 0 is destroyed. Bit 0 of flags decides whether the memory is freed
    /// too.
    /// </summary>
    internal static void* LaunchScriptsThreadInfoDeletingDestructor(ScriptMgr.tagLAUNCH_SCRIPTS_THREAD_INFO* b, uint flags)
    {
        CStringDestruct((ATL.CStringT*)b);
        if ((flags & 1U) != 0U)
            delete(b);
        return b;
    }

    internal static void LaunchScriptsThreadInfoDestruct(ScriptMgr.tagLAUNCH_SCRIPTS_THREAD_INFO* b) => CStringDestruct((ATL.CStringT*)b);

    internal static void MapDriveInfoMapDestruct(CTypedPtrMap_CMapStringToPtr_CString_MapDriveInfo_ptr* b) => MapStringToPtrDestruct((CMapStringToPtr*)b);

    internal static int MapDriveMgrInit(MapDriveMgr* b) => 1;

    /// <summary>
    /// The info is at +56. The mapped flag at +100 is reset under the lock at +32 each time the
    /// info is set.
    /// </summary>
    internal static int MapDriveMgrInit(MapDriveMgr* b, MapDriveInfo* Info)
    {
        MapDriveInfoAssign((MapDriveInfo*)((nint)b + 56), Info);
        MapDriveMgr* mapDriveMgrPtr = (MapDriveMgr*)((nint)b + 32);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)mapDriveMgrPtr);
        *(int*)((nint)b + 100) = 0;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)mapDriveMgrPtr);
        return 1;
    }

    internal static void MapDriveMgrSetDrive(MapDriveMgr* b, MapDriveInfo* Info)
    {
        MapDriveInfoAssign((MapDriveInfo*)((nint)b + 56), Info);
        MapDriveMgr* mapDriveMgrPtr = (MapDriveMgr*)((nint)b + 32);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)mapDriveMgrPtr);
        *(int*)((nint)b + 100) = 0;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)mapDriveMgrPtr);
    }

    /// <summary>
    /// The status at +4 uses the lock at +8, so status and mapped-flag updates do not wait on each
    /// other.
    /// </summary>
    internal static void MapDriveMgrSetStatus(MapDriveMgr* b, tagACTION_STATUS eAction)
    {
        MapDriveMgr* mapDriveMgrPtr = (MapDriveMgr*)((nint)b + 8);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)mapDriveMgrPtr);
        *(int*)((nint)b + 4) = (int)eAction;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)mapDriveMgrPtr);
    }

    internal static void MapDriveMgrSetMapped(MapDriveMgr* b, int bMapped)
    {
        MapDriveMgr* mapDriveMgrPtr = (MapDriveMgr*)((nint)b + 32);
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)mapDriveMgrPtr);
        *(int*)((nint)b + 100) = bMapped;
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)mapDriveMgrPtr);
    }

    internal static MapDriveMgr.tagLAUNCH_MAP_THREAD_INFO* LaunchMapThreadInfoConstruct(MapDriveMgr.tagLAUNCH_MAP_THREAD_INFO* b)
    {
        MapDriveInfoConstruct((MapDriveInfo*)b);
        return b;
    }

    /// <summary>
    /// Runs MapDriveMgrMapDrivesWithMode twice with the same info and bStart, first with mode 1 and
    /// then with mode 3.
    /// </summary>
    internal static void MapDriveMgrMapDrivesInModes(MapDriveMgr* b, MapDriveInfo* pInfo, int bStart)
    {
        MapDriveMgrMapDrivesWithMode(b, pInfo, bStart, 1U);
        MapDriveMgrMapDrivesWithMode(b, pInfo, bStart, 3U);
    }

    internal static void MapDriveInfoMapGetNextAssoc(
        CTypedPtrMap_CMapStringToPtr_CString_MapDriveInfo_ptr* b,
        __POSITION** rPosition,
        ATL.CStringT* rKey,
        MapDriveInfo** rValue)
    {
        MapStringToPtrGetNextAssoc((CMapStringToPtr*)b, rPosition, rKey, (void**)rValue);
    }

    /// <summary>
    /// Registers CleanupPolicyMgr with _atexit_m, so it runs during exit processing.
    /// </summary>
    internal static void RegisterPolicyMgrCleanup() => _atexit_m(&CleanupPolicyMgr);

    internal static void PolicyHsmSetPolicyMgr(PolicyHsm* b, PolicyMgr* pPolicyMgr) => *(int*)((nint)b + 56) = (int)pPolicyMgr;

    internal static RuleMatchInfo* RuleMatchInfoAssign(RuleMatchInfo* b, RuleMatchInfo* rmi)
    {
        *(int*)b = *(int*)rmi;
        *(int*)((nint)b + 4) = *(int*)((nint)rmi + 4);
        *(int*)((nint)b + 8) = *(int*)((nint)rmi + 8);
        *(int*)((nint)b + 12) = *(int*)((nint)rmi + 12);
        return b;
    }

    /// <summary>
    /// The first two fields of rmi are pointers, and each is copied only when nonzero. A null
    /// pointer leaves the cache's current adapter or rule info unchanged, while the two ints are
    /// always copied.
    /// </summary>
    internal static RuleMatchInfoCache* RuleMatchInfoCacheAssign(RuleMatchInfoCache* b, RuleMatchInfo* rmi)
    {
        uint num1 = (uint)*(int*)rmi;
        if (num1 != 0U)
            AssignAdapterInfo((AdapterInfo*)b, num1);
        uint num2 = (uint)*(int*)((nint)rmi + 4);
        if (num2 != 0U)
            ConnRuleInfoAssign((ConnRuleInfo*)((nint)b + 36), num2);
        *(int*)((nint)b + 100) = *(int*)((nint)rmi + 8);
        *(int*)((nint)b + 104) = *(int*)((nint)rmi + 12);
        return b;
    }

    /// <summary>
    /// Builds a RuleMatchInfo view inside the cache at +108 whose pointers refer to the cache's own
    /// adapter info (offset 0) and rule info (+36). The result points into the cache and is
    /// rewritten by each call, and feeding it to RuleMatchInfoCacheAssign reproduces the cache's
    /// values.
    /// </summary>
    internal static RuleMatchInfo* RuleMatchInfoCacheGetRuleMatchInfo(RuleMatchInfoCache* b)
    {
        RuleMatchInfoCache* ruleMatchInfoCachePtr = (RuleMatchInfoCache*)((nint)b + 108);
        *(RuleMatchInfoCache**)ruleMatchInfoCachePtr = b;
        *(int*)((nint)b + 112) = (int)((nint)b + 36);
        *(int*)((nint)b + 116) = *(int*)((nint)b + 100);
        *(int*)((nint)b + 120) = *(int*)((nint)b + 104);
        return (RuleMatchInfo*)ruleMatchInfoCachePtr;
    }

    /// <summary>
    /// -1 at +100 marks the cache as empty; RuleMatchInfoCacheInvalidate sets it.
    /// </summary>
    internal static int RuleMatchInfoCacheIsValid(RuleMatchInfoCache* b) => *(int*)((nint)b + 100) != -1 ? 1 : 0;

    /// <summary>
    /// Any assignment that copies a value other than -1 into +100 makes the cache valid again.
    /// </summary>
    internal static void RuleMatchInfoCacheInvalidate(RuleMatchInfoCache* b) => *(int*)((nint)b + 100) = -1;

    internal static int aqzb(PolicyMgr* b) => *(int*)((nint)b + 1612);

    internal static int aqzc(PolicyMgr* b) => *(int*)((nint)b + 1700);

    internal static AFX_MSGMAP* PolicyMgrGetMessageMap(PolicyMgr* b) => PolicyMgrGetThisMessageMap();

    internal static void aqzh(jzt* b) => PtrListDestruct((CPtrList*)b);

    internal static void aqzi(jzu* b) => MapStringToPtrDestruct((CMapStringToPtr*)b);

    internal static void aqzj(jzv* b) => PtrListDestruct((CPtrList*)b);

    /// <summary>
    /// Does nothing if the handle at +1648 is no longer a window. Otherwise nID is cut to its low
    /// 16 bits as wParam, so for example 0x10005 is posted as 5.
    /// </summary>
    internal static void PolicyMgrPostCommand(PolicyMgr* b, uint nID)
    {
        if (IsWindow(*(int*)((nint)b + 1648)) == 0)
            return;
        PostMessageW(*(int*)((nint)b + 1648), 273U, (ushort)nID, 0);
    }

    /// <summary>
    /// Unlike PolicyMgrPostCommand, nID here is the message itself, and wParam and lParam are both
    /// 0.
    /// </summary>
    internal static void PolicyMgrPostMessage(PolicyMgr* b, uint nID)
    {
        if (IsWindow(*(int*)((nint)b + 1648)) == 0)
            return;
        PostMessageW(*(int*)((nint)b + 1648), nID, 0U, 0);
    }

    /// <summary>
    /// Walks the nodes from the head at +4 through the next pointer at offset 0 and stops at the
    /// first element that matches. An empty list gives NoMatch.
    /// </summary>
    internal static tagRESULTCODE PolicyMgrMatchString(PolicyMgr* b, CStrEncList* strList, ATL.CStringT* str)
    {
        for (__POSITION* position = (__POSITION*)*(int*)((nint)strList + 4);
            position != null;
            position = (__POSITION*)*(int*)position)
        {
            if (PolicyMgrMatchString(b, (ATL.CStringT*)((nint)position + 8), str) == tagRESULTCODE.Match)
                return tagRESULTCODE.Match;
        }

        return tagRESULTCODE.NoMatch;
    }

    /// <summary>
    /// Returns 1 only for the values 1, 3 and 5 in the int at +1220.
    /// </summary>
    internal static int aqzz(PolicyMgr* b)
    {
        switch (*(int*)((nint)b + 1220))
        {
            case 1:
            case 3:
            case 5:
                return 1;
            default:
                return 0;
        }
    }

    internal static int araf(PolicyMgr* b, AdapterInfo* info) => arad(b, info);

    /// <summary>
    /// Returns 1 only when arad and arag are both nonzero for info. The &amp;&amp; chain stops at
    /// the first zero.
    /// </summary>
    internal static int arah(PolicyMgr* b, AdapterInfo* info)
    {
        return arad(b, info) != 0 && arad(b, info) != 0 && arag(b, info) != 0 ? 1 : 0;
    }

    internal static void PolicyMgrStartFirstTimer(PolicyMgr* b)
    {
        // A nonzero value at +1696 is both the "timer running" guard and the ID used to kill it.
        // PolicyMgrStopFirstTimer zeroes it so this can start the timer again.
        if (*(int*)((nint)b + 1696) != 0)
            return;
        // Timer ID 1 is set on the window handle at +32. If SetTimer fails it returns 0, which
        // leaves the guard clear so the next call tries again.
        uint msg = PolicyMgrGetTimer1Interval(b);
        *(int*)((nint)b + 1696) = (int)SetTimer(*(int*)((nint)b + 32), 1, msg, null);
    }

    /// <summary>
    /// The stored ID is passed to KillTimer and then zeroed, so calling this again, or when no
    /// timer is running, does nothing.
    /// </summary>
    internal static void PolicyMgrStopFirstTimer(PolicyMgr* b)
    {
        uint num = (uint)*(int*)((nint)b + 1696);
        if (num == 0U)
            return;
        KillTimer(*(int*)((nint)b + 32), num);
        *(int*)((nint)b + 1696) = 0;
    }

    /// <summary>
    /// Timer ID 2 uses the interval the caller supplies. The ID at +1692 acts both as the running
    /// guard and as the value that PolicyMgrStopSecondTimer kills.
    /// </summary>
    internal static void PolicyMgrStartSecondTimer(PolicyMgr* b, uint nElapse)
    {
        if (*(int*)((nint)b + 1692) != 0)
            return;
        *(int*)((nint)b + 1692) = (int)SetTimer(*(int*)((nint)b + 32), 2, nElapse, null);
    }

    internal static void PolicyMgrStopSecondTimer(PolicyMgr* b)
    {
        uint num = (uint)*(int*)((nint)b + 1692);
        if (num == 0U)
            return;
        KillTimer(*(int*)((nint)b + 32), num);
        *(int*)((nint)b + 1692) = 0;
    }
}
