internal unsafe partial class Module1
{
    internal static void DestroyProcessMap(std.map_CString_ProcessInfo_ptr_less_CString* map)
    {
        MapDestruct((std.map_CString_ProcessInfo_ptr*)map);
    }
    internal static HBRUSH__* BandwidthPageOnCtlColor(NBMBandwidthCtrlPageDlg* dialog, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        HBRUSH__* brush = WndOnCtlColor((CWnd*)dialog, pDC, pWnd, nCtlColor);
        // The controls for which WndGetDlgCtrlId returns 1470 or 1301 get the brush stored at offset 292.
        // Every other control keeps the brush from WndOnCtlColor.
        if (WndGetDlgCtrlId(pWnd) == 1470)
        {
            // The int at offset 292 of the dialog is read as a brush handle on each call, so
            // whatever brush is stored there when the message arrives is the one returned.
            brush = (HBRUSH__*)*(int*)((nint)dialog + 292);
        }
        if (WndGetDlgCtrlId(pWnd) == 1301)
        {
            brush = (HBRUSH__*)*(int*)((nint)dialog + 292);
        }
        return brush;
    }
    internal static void BandwidthPageOnTimer(NBMBandwidthCtrlPageDlg* dialog, uint nIDEvent)
    {
        if (nIDEvent == 100u)
        {
            // Only timer 100 triggers BandwidthPageRequestRefresh. Every event, this one included, is still passed on to
            // WndDefault.
            BandwidthPageRequestRefresh(dialog);
        }
        WndDefault((CWnd*)dialog);
    }
    internal static void BandwidthPageSetProcessStatus(NBMBandwidthCtrlPageDlg* dialog, NBMBandwidthCtrlPageDlg.tagPROCESS_INFO_STATUS eAction)
    {
        // This setter and BandwidthPageGetProcessStatus both take the critical section at offset
        // 156 around the int at offset 152, so a status written on one thread is read whole on
        // another. The section must be initialized before either method is called.
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((nint)dialog + 156);
        EnterCriticalSection(section);
        *(int*)((nint)dialog + 152) = (int)eAction;
        LeaveCriticalSection(section);
    }
    internal static int BandwidthPageGetProcessStatus(NBMBandwidthCtrlPageDlg* dialog)
    {
        _RTL_CRITICAL_SECTION* section = (_RTL_CRITICAL_SECTION*)((nint)dialog + 156);
        EnterCriticalSection(section);
        // The value is copied to a local while the lock is held, so it is returned after
        // LeaveCriticalSection without reading the field again.
        int status = *(int*)((nint)dialog + 152);
        LeaveCriticalSection(section);
        return status;
    }
    /// <summary>
    /// The end iterator is the head node, whose address the map keeps at offset 4. MapLeftmost,
    /// MapRoot and MapRightmost read the head's links from that same pointer.
    /// </summary>
    internal static std.map_CString_ProcessInfo_ptr_iterator* MapEnd(std.map_CString_ProcessInfo_ptr* tree, std.map_CString_ProcessInfo_ptr_iterator* result)
    {
        *(int*)result = *(int*)((nint)tree + 4);
        return result;
    }
    /// <summary>
    /// The begin, end and capacity-end pointers at offsets 0, 4 and 8 all start at zero, so a new
    /// vector has size 0 and capacity 0 until storage is reserved.
    /// </summary>
    internal static std.vector_ProcessItem* VectorInit(std.vector_ProcessItem* vector)
    {
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
        return vector;
    }
    internal static void VectorDestroy(std.vector_ProcessItem* vector)
    {
        VectorTidy(vector);
    }
    internal static std.vector_ProcessItem_iterator* VectorBegin(std.vector_ProcessItem* vector, std.vector_ProcessItem_iterator* result)
    {
        *(int*)result = *(int*)vector;
        return result;
    }
    internal static std.vector_ProcessItem_iterator* VectorEnd(std.vector_ProcessItem* vector, std.vector_ProcessItem_iterator* result)
    {
        *(int*)result = *(int*)((nint)vector + 4);
        return result;
    }
    internal static uint VectorSize(std.vector_ProcessItem* vector)
    {
        // Size is the byte distance from begin to end divided by the 12-byte item size. For
        // example, begin 0x1000 and end 0x1024 give 36 / 12 = 3 items.
        return (uint)((*(int*)((nint)vector + 4) - *(int*)vector) / 12);
    }
    internal static std.map_CString_ProcessInfo_ptr_const_iterator* MapConstIteratorInit(std.map_CString_ProcessInfo_ptr_const_iterator* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool MapConstIteratorNotEqual(std.map_CString_ProcessInfo_ptr_const_iterator* iterator, std.map_CString_ProcessInfo_ptr_const_iterator* _Right)
    {
        // Map iterators hold only a node pointer, so two iterators are equal exactly when they
        // point at the same node.
        return *(int*)iterator != *(int*)_Right;
    }
    internal static ProcessItem* VectorConstIteratorDeref(std.vector_ProcessItem_const_iterator* iterator)
    {
        return (ProcessItem*)((int*)iterator)[0];
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool VectorConstIteratorLess(std.vector_ProcessItem_const_iterator* iterator, std.vector_ProcessItem_const_iterator* _Right)
    {
        // Order is decided by the raw element address, compared as unsigned, so addresses above
        // 0x7FFFFFFF still sort after lower ones.
        return (uint)((int*)iterator)[0] < (uint)((int*)_Right)[0];
    }
    internal static std.pair_const_CString_ProcessInfo_ptr* MapIteratorArrow(std.map_CString_ProcessInfo_ptr_iterator* iterator)
    {
        // A node keeps its links and flags ahead of the stored pair, which starts at byte 12.
        // NodeValue, MapIteratorValue, MapConstIteratorValue and TreeIteratorValue use the same
        // offset.
        return (std.pair_const_CString_ProcessInfo_ptr*)(((int*)iterator)[0] + 12);
    }
    internal static std.map_CString_ProcessInfo_ptr_iterator* MapFind(std.map_CString_ProcessInfo_ptr* tree, std.map_CString_ProcessInfo_ptr_iterator* result, ATL.CStringT* _Keyval)
    {
        *(int*)result = MapFindNode(tree, _Keyval);
        return result;
    }
    internal static void MapEraseSubtree(std.map_CString_ProcessInfo_ptr* tree, std._Tree_nod_CString_ProcessInfo_ptr._Node* _Rootnode)
    {
        std._Tree_nod_CString_ProcessInfo_ptr._Node* node = _Rootnode;
        // A nonzero byte at offset 21 marks the nil sentinel. A subtree whose root is nil returns
        // at once and frees nothing.
        if (*(sbyte*)((nint)_Rootnode + 21) == 0)
        {
            std.map_CString_ProcessInfo_ptr* allocator = (std.map_CString_ProcessInfo_ptr*)((nint)tree + 13);
            do
            {
                // Right subtrees, linked at offset 8, are erased by recursion, and left links at
                // offset 0 are followed by the loop. Recursion depth therefore grows only with the
                // right-hand depth.
                MapEraseSubtree(tree, (std._Tree_nod_CString_ProcessInfo_ptr._Node*)((int*)node)[2]);
                // The left link is read before this node is deleted, because the node's memory
                // cannot be read after delete.
                node = (std._Tree_nod_CString_ProcessInfo_ptr._Node*)((int*)node)[0];
                // Only the pair's CString key is destructed before the node is freed. The second
                // member of the pair is left as it is.
                DestroyValue((std.allocator_pair_const_CString_ProcessInfo_ptr*)allocator, (std.pair_const_CString_ProcessInfo_ptr*)((nint)_Rootnode + 12));
                delete(_Rootnode);
                _Rootnode = node;
            }
            while (*(sbyte*)((nint)node + 21) == 0);
        }
    }
    internal static std._Tree_nod_CString_ProcessInfo_ptr._Node** MapLeftmost(std.map_CString_ProcessInfo_ptr* tree)
    {
        return (std._Tree_nod_CString_ProcessInfo_ptr._Node**)((int*)tree)[1];
    }
    internal static std._Tree_nod_CString_ProcessInfo_ptr._Node** MapRightmost(std.map_CString_ProcessInfo_ptr* tree)
    {
        return (std._Tree_nod_CString_ProcessInfo_ptr._Node**)(((int*)tree)[1] + 8);
    }
    internal static std._Tree_nod_CString_ProcessInfo_ptr._Node** MapRoot(std.map_CString_ProcessInfo_ptr* tree)
    {
        return (std._Tree_nod_CString_ProcessInfo_ptr._Node**)(((int*)tree)[1] + 4);
    }
    internal static void MapFreeHead(std._Tree_val_CString_ProcessInfo_ptr* list)
    {
        // Only the head node at offset 4 is freed. The tree is not walked here, so the other nodes
        // must be released separately, for example through MapEraseSubtree.
        delete((void*)((int*)list)[1]);
    }
    internal static ATL.CStringT* NodeKey(std._Tree_nod_CString_ProcessInfo_ptr._Node* _Pnode)
    {
        return (ATL.CStringT*)((nint)_Pnode + 12);
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool KeyLess(std.less_CString* comparer, ATL.CStringT* _Left, ATL.CStringT* _Right)
    {
        // Keys are compared without regard to case through CStringCompareNoCase, so two names that
        // differ only in letter case are the same key. A negative result means _Left sorts first.
        return CStringCompareNoCase(_Left, CSimpleStringGetString((ATL.CSimpleStringT*)_Right)) < 0;
    }
    internal static void VectorTidy(std.vector_ProcessItem* vector)
    {
        // A null begin means no storage was ever allocated, so the only step taken is resetting
        // the three pointers at the end.
        if (((int*)vector)[0] != 0)
        {
            ContainerBaseOrphanAll((std._Container_base0*)vector);
            ProcessItem* item;
            ProcessItem* end = (ProcessItem*)((int*)vector)[1];
            item = (ProcessItem*)((int*)vector)[0];
            if (item != end)
            {
                std.vector_ProcessItem* allocator = (std.vector_ProcessItem*)((nint)vector + 12);
                // Each 12-byte item in [begin, end) is destroyed in order. Slots between end and
                // capacity-end hold no live items and are skipped.
                do
                {
                    DestroyProcessItem((std.allocator_ProcessItem*)allocator, item);
                    item = (ProcessItem*)((nint)item + 12);
                }
                while (item != end);
            }
            // The block is freed once through its begin pointer. All three pointers are then
            // zeroed, so the vector is empty and usable again, and a second VectorTidy only zeroes
            // them again.
            delete((void*)((int*)vector)[0]);
        }
        *(int*)vector = 0;
        *(int*)((nint)vector + 4) = 0;
        *(int*)((nint)vector + 8) = 0;
    }
    /// <summary>
    /// The allocator argument is ignored; the three pointers are zeroed exactly as in VectorInit.
    /// </summary>
    internal static std._Vector_val_ProcessItem* VectorValInit(std._Vector_val_ProcessItem* value, std.allocator_ProcessItem* _Al)
    {
        *(int*)value = 0;
        *(int*)((nint)value + 4) = 0;
        *(int*)((nint)value + 8) = 0;
        return value;
    }
    internal static void VectorValDestroy(std._Vector_val_ProcessItem* value)
    {
    }
    /// <summary>
    /// Both overloads return the allocator unchanged; nothing is initialized or copied.
    /// </summary>
    internal static std.allocator_ProcessItem* AllocatorInit(std.allocator_ProcessItem* allocator)
    {
        return allocator;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static std.allocator_ProcessItem* AllocatorInit(std.allocator_ProcessItem* allocator, std.allocator_ProcessItem* other)
    {
        return allocator;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool MapConstIteratorEqual(std.map_CString_ProcessInfo_ptr_const_iterator* iterator, std.map_CString_ProcessInfo_ptr_const_iterator* _Right)
    {
        return *(int*)iterator == *(int*)_Right;
    }
    internal static std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr* TreeIteratorInit(std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr* iterator)
    {
        *(int*)iterator = 0;
        return iterator;
    }
    internal static std._Tree_nod_CString_ProcessInfo_ptr._Node* TreeIteratorNode(std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr* iterator)
    {
        return (std._Tree_nod_CString_ProcessInfo_ptr._Node*)((int*)iterator)[0];
    }
    internal static ProcessItem* VectorConstIteratorArrow(std.vector_ProcessItem_const_iterator* iterator)
    {
        return (ProcessItem*)((int*)iterator)[0];
    }
    internal static std.vector_ProcessItem_const_iterator* VectorConstIteratorIncrement(std.vector_ProcessItem_const_iterator* iterator)
    {
        ((int*)iterator)[0] = ((int*)iterator)[0] + 12;
        return iterator;
    }
    internal static void VectorConstIteratorCompat(std.vector_ProcessItem_const_iterator* iterator, std.vector_ProcessItem_const_iterator* other)
    {
    }
    /// <summary>
    /// _Pvector is ignored; the iterator stores only the element address.
    /// </summary>
    internal static std.vector_ProcessItem_iterator* VectorIteratorInit(std.vector_ProcessItem_iterator* iterator, ProcessItem* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)iterator = (int)_Parg;
        return iterator;
    }
    /// <summary>
    /// _Plist is ignored; the iterator stores only the node address, as in MapConstIteratorInit and
    /// TreeIteratorInit.
    /// </summary>
    internal static std.map_CString_ProcessInfo_ptr_iterator* MapIteratorInit(std.map_CString_ProcessInfo_ptr_iterator* iterator, std._Tree_nod_CString_ProcessInfo_ptr._Node* _Pnode, std._Tree_val_CString_ProcessInfo_ptr* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }
    internal static std.pair_const_CString_ProcessInfo_ptr* MapIteratorValue(std.map_CString_ProcessInfo_ptr_iterator* iterator)
    {
        return (std.pair_const_CString_ProcessInfo_ptr*)(((int*)iterator)[0] + 12);
    }
    internal static std.map_CString_ProcessInfo_ptr_iterator* MapIteratorIncrement(std.map_CString_ProcessInfo_ptr_iterator* iterator)
    {
        // Advancing is handed to MapIteratorInc on the same memory viewed as a tree iterator. All
        // of these iterator types hold just the node pointer at offset 0.
        MapIteratorInc((std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr*)iterator);
        return iterator;
    }
    internal static sbyte* NodeIsNil(std._Tree_nod_CString_ProcessInfo_ptr._Node* _Pnode)
    {
        // The returned byte is the nil flag tested by MapEraseSubtree. NodeColor reads the byte
        // next to it, at offset 20.
        return (sbyte*)((nint)_Pnode + 21);
    }
    internal static std._Tree_nod_CString_ProcessInfo_ptr._Node** NodeLeft(std._Tree_nod_CString_ProcessInfo_ptr._Node* _Pnode)
    {
        // The node layout used by these accessors is: left link at 0, parent at 4, right at 8,
        // pair at 12, color byte at 20 and nil byte at 21.
        return (std._Tree_nod_CString_ProcessInfo_ptr._Node**)_Pnode;
    }
    internal static std._Tree_nod_CString_ProcessInfo_ptr._Node** NodeParent(std._Tree_nod_CString_ProcessInfo_ptr._Node* _Pnode)
    {
        return (std._Tree_nod_CString_ProcessInfo_ptr._Node**)((nint)_Pnode + 4);
    }
    internal static std._Tree_nod_CString_ProcessInfo_ptr._Node** NodeRight(std._Tree_nod_CString_ProcessInfo_ptr._Node* _Pnode)
    {
        return (std._Tree_nod_CString_ProcessInfo_ptr._Node**)((nint)_Pnode + 8);
    }
    internal static std.pair_const_CString_ProcessInfo_ptr* NodeValue(std._Tree_nod_CString_ProcessInfo_ptr._Node* _Pnode)
    {
        return (std.pair_const_CString_ProcessInfo_ptr*)((nint)_Pnode + 12);
    }
    internal static void NodeAllocatorDeallocate(std.allocator_Tree_nod_CString_ProcessInfo_ptr_Node* allocator, std._Tree_nod_CString_ProcessInfo_ptr._Node* _Ptr, uint count)
    {
        // The count is ignored, and the node is released with a single delete.
        delete(_Ptr);
    }
    internal static void VectorDestroyRange(std.vector_ProcessItem* vector, ProcessItem* _First, ProcessItem* _Last)
    {
        ProcessItem* item = _First;
        // The range is half-open. Equal pointers destroy nothing; otherwise each item from _First
        // up to, but not including, _Last is destroyed in steps of 12 bytes.
        if (_First != _Last)
        {
            // The allocator used to destroy each item is the one stored at offset 12 of the
            // vector, just after its three pointers.
            std.vector_ProcessItem* allocator = (std.vector_ProcessItem*)((nint)vector + 12);
            do
            {
                DestroyProcessItem((std.allocator_ProcessItem*)allocator, item);
                item = (ProcessItem*)((nint)item + 12);
            }
            while (item != _Last);
        }
    }
    internal static void AllocatorDeallocate(std.allocator_ProcessItem* allocator, ProcessItem* _Ptr, uint count)
    {
        // The count is ignored; the whole block goes to one delete call.
        delete(_Ptr);
    }
    internal static std.map_CString_ProcessInfo_ptr_const_iterator* MapConstIteratorInit(std.map_CString_ProcessInfo_ptr_const_iterator* iterator, std._Tree_nod_CString_ProcessInfo_ptr._Node* _Pnode, std._Tree_val_CString_ProcessInfo_ptr* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }
    internal static std.pair_const_CString_ProcessInfo_ptr* MapConstIteratorValue(std.map_CString_ProcessInfo_ptr_const_iterator* iterator)
    {
        return (std.pair_const_CString_ProcessInfo_ptr*)(((int*)iterator)[0] + 12);
    }
    internal static std.map_CString_ProcessInfo_ptr_const_iterator* MapConstIteratorIncrement(std.map_CString_ProcessInfo_ptr_const_iterator* iterator)
    {
        MapIteratorInc((std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr*)iterator);
        return iterator;
    }
    internal static std.vector_ProcessItem_const_iterator* VectorConstIteratorInit(std.vector_ProcessItem_const_iterator* iterator, ProcessItem* _Parg, std._Container_base0* _Pvector)
    {
        *(int*)iterator = (int)_Parg;
        return iterator;
    }
    internal static std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr* TreeIteratorInit(std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr* iterator, std._Tree_nod_CString_ProcessInfo_ptr._Node* _Pnode, std._Tree_val_CString_ProcessInfo_ptr* _Plist)
    {
        *(int*)iterator = (int)_Pnode;
        return iterator;
    }
    internal static sbyte* NodeColor(std._Tree_nod_CString_ProcessInfo_ptr._Node* _Pnode)
    {
        return (sbyte*)((nint)_Pnode + 20);
    }
    internal static std.pair_const_CString_ProcessInfo_ptr* ForwardPair(std.pair_const_CString_ProcessInfo_ptr* _Val)
    {
        return _Val;
    }
    internal static void DestroyValue(std.allocator_pair_const_CString_ProcessInfo_ptr* _Alval, std.pair_const_CString_ProcessInfo_ptr* _Pdest)
    {
        // The pair begins with its CString key, so destroying the pair means destructing that
        // string. PairAllocatorDestroy, DestroyPair and PairDestructor do the same.
        CStringDestruct((ATL.CStringT*)_Pdest);
    }
    internal static ATL.CStringT* PairKey(std.pair_const_CString_ProcessInfo_ptr* _Val)
    {
        return (ATL.CStringT*)_Val;
    }
    internal static void DestroyRange(ProcessItem* _First, ProcessItem* _Last, std.allocator_ProcessItem* _Al)
    {
        ProcessItem* item = _First;
        if (_First != _Last)
        {
            do
            {
                DestroyProcessItem(_Al, item);
                item = (ProcessItem*)((nint)item + 12);
            }
            while (item != _Last);
        }
    }
    internal static void SwapBytes(sbyte* _Left, sbyte* _Right)
    {
        sbyte temp = *_Left;
        *_Left = *_Right;
        *_Right = temp;
    }
    internal static void PairAllocatorDestroy(std.allocator_pair_const_CString_ProcessInfo_ptr* allocator, std.pair_const_CString_ProcessInfo_ptr* _Ptr)
    {
        CStringDestruct((ATL.CStringT*)_Ptr);
    }
    internal static std._Nonscalar_ptr_iterator_tag PointerCategory(ProcessItem* first, ProcessItem* last)
    {
        // The tag carries no data. Only its type matters, because it selects the DestroyRange and
        // CopyItems overloads that take it.
        std._Nonscalar_ptr_iterator_tag tag;
        return tag;
    }
    internal static void DestroyRange(ProcessItem* _First, ProcessItem* _Last, std.allocator_ProcessItem* _Al, std._Nonscalar_ptr_iterator_tag tag)
    {
        if (_First != _Last)
        {
            do
            {
                DestroyProcessItem(_Al, _First);
                _First = (ProcessItem*)((nint)_First + 12);
            }
            while (_First != _Last);
        }
    }
    internal static sbyte* ForwardBytePointer(sbyte* _Arg)
    {
        return _Arg;
    }
    internal static void DestroyPair(std.pair_const_CString_ProcessInfo_ptr* _Ptr)
    {
        CStringDestruct((ATL.CStringT*)_Ptr);
    }
    internal static void* PairDeletingDestructor(std.pair_const_CString_ProcessInfo_ptr* pair, uint flags)
    {
        CStringDestruct((ATL.CStringT*)pair);
        // Bit 0 of flags decides whether the memory is freed as well. With flags 0 only the string
        // is destructed and the caller keeps the block.
        if ((flags & 1u) != 0u)
        {
            delete(pair);
        }
        // The pointer is returned whether or not it was freed, so when bit 0 was set the caller
        // must not use it.
        return pair;
    }
    internal static void PairDestructor(std.pair_const_CString_ProcessInfo_ptr* pair)
    {
        CStringDestruct((ATL.CStringT*)pair);
    }
    internal static void DestroyEntry(std.hce* entry)
    {
        CStringDestruct((ATL.CStringT*)entry);
    }
    internal static void RegisterConfigurePageCleanup()
    {
        // CleanupConfigurePage is registered to run at process exit.
        _atexit_m(&CleanupConfigurePage);
    }
    internal static CRuntimeClass* ConfigurePageGetRuntimeClass()
    {
        // The configure, help and process pages all return the same runtime class, the one from
        // GetDialogClass.
        return GetDialogClass();
    }
    internal static void ConfigurePageDoDataExchange(NBMConfigurePageDlg* dialog, CDataExchange* pDX)
    {
    }
    internal static AFX_MSGMAP* ConfigurePageGetMessageMap(NBMConfigurePageDlg* dialog)
    {
        return ConfigurePageGetThisMessageMap();
    }
    internal static HBRUSH__* ConfigurePageOnCtlColor(NBMConfigurePageDlg* dialog, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        HBRUSH__* brush = WndOnCtlColor((CWnd*)dialog, pDC, pWnd, nCtlColor);
        if (WndGetDlgCtrlId(pWnd) == 1460)
        {
            // Controls 1460, 1449 and 1301 all get the brush handle stored at offset 172. Every
            // other control keeps the brush from WndOnCtlColor.
            brush = (HBRUSH__*)*(int*)((nint)dialog + 172);
        }
        if (WndGetDlgCtrlId(pWnd) == 1449)
        {
            brush = (HBRUSH__*)*(int*)((nint)dialog + 172);
        }
        if (WndGetDlgCtrlId(pWnd) == 1301)
        {
            brush = (HBRUSH__*)*(int*)((nint)dialog + 172);
        }
        return brush;
    }
    internal static void ConfigurePageOnConfigure(NBMConfigurePageDlg* dialog)
    {
        // The byte at offset 1060 sets the pressed state of the bitmap button at offset 880, so
        // the button always mirrors that flag.
        if (*(byte*)((nint)dialog + 1060) != 0)
        {
            BcmBitmapButtonSetPressed((CBCMBitmapButton*)((nint)dialog + 880), true);
        }
        else
        {
            BcmBitmapButtonSetPressed((CBCMBitmapButton*)((nint)dialog + 880), false);
        }
        // The pointer at offset 152 is the owning main dialog, which is switched to configure-only
        // mode and has its pending apply enabled.
        MainDlgSetConfigureOnly((NBMMainDlg*)*(int*)((nint)dialog + 152), 1);
        MainDlgEnablePending((NBMMainDlg*)*(int*)((nint)dialog + 152));
        // Control 1321 of this page is enabled only after the owning main dialog has been updated.
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1321), 1);
    }
    internal static void ConfigurePageOnTimer(NBMConfigurePageDlg* dialog, uint nIDEvent)
    {
        // No timer id gets special handling on this page; every event goes straight to WndDefault.
        WndDefault((CWnd*)dialog);
    }
    internal static ProcessItem* VectorAt(std.vector_ProcessItem* vector, uint _Pos)
    {
        // The address is begin plus _Pos * 12, with no range check, so _Pos must be below
        // VectorSize. For example, _Pos 2 with begin 0x1000 gives 0x1018.
        return (ProcessItem*)((int)(_Pos * 12u) + ((int*)vector)[0]);
    }
    internal static void VectorPushBack(std.vector_ProcessItem* vector, ProcessItem* _Val)
    {
        uint end = (uint)((int*)vector)[1];
        int inside;
        // _Val counts as inside when begin <= _Val < end, compared as unsigned addresses. This is
        // the same test VectorInside makes.
        if (!((nuint)_Val >= end) && !((uint)((int*)vector)[0] > (nuint)_Val))
        {
            inside = 1;
        }
        else
        {
            inside = 0;
        }
        if (inside != 0)
        {
            // The index is taken before VectorReserve may reallocate, because a reallocation would leave
            // _Val pointing at freed storage. The source is then found again from the new begin
            // plus index * 12.
            uint index = (uint)((int)(((nint)_Val - ((int*)vector)[0]) / 12));
            // The vector is full when the old end equals capacity-end at offset 8. Only then is
            // VectorReserve called before the new item is constructed.
            if ((int)end == ((int*)vector)[2])
            {
                VectorReserve(vector, 1u);
            }
            // With begin 0x1000 and _Val 0x1018 the index is 2. If reserving moves the storage to
            // begin 0x2000, the copy is taken from 0x2018, which is the same item at its new
            // place.
            ConstructValue((std.allocator_ProcessItem*)((nint)vector + 12), (ProcessItem*)((int*)vector)[1], (ProcessItem*)((int)(index * 12u) + ((int*)vector)[0]));
            ((int*)vector)[1] = ((int*)vector)[1] + 12;
        }
        else
        {
            if ((int)end == ((int*)vector)[2])
            {
                VectorReserve(vector, 1u);
            }
            // A source outside the vector does not move when storage is reallocated, so _Val is
            // copied as given into the slot at end. End then advances by one item.
            ConstructValue((std.allocator_ProcessItem*)((nint)vector + 12), (ProcessItem*)((int*)vector)[1], _Val);
            ((int*)vector)[1] = ((int*)vector)[1] + 12;
        }
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool VectorInside(std.vector_ProcessItem* vector, ProcessItem* _Ptr)
    {
        return !((nuint)_Ptr >= (uint)((int*)vector)[1]) && !((uint)((int*)vector)[0] > (nuint)_Ptr);
    }
    internal static void VectorOrphanRange(std.vector_ProcessItem* vector, ProcessItem* first, ProcessItem* last)
    {
    }
    internal static std.vector_ProcessItem_iterator* VectorIteratorAdvance(std.vector_ProcessItem_iterator* iterator, int _Off)
    {
        ((int*)iterator)[0] = ((int*)iterator)[0] + _Off * 12;
        return iterator;
    }
    internal static uint VectorCapacity(std.vector_ProcessItem* vector)
    {
        return (uint)((((int*)vector)[2] - ((int*)vector)[0]) / 12);
    }
    internal static uint VectorMaxSize(std.vector_ProcessItem* vector)
    {
        // 357913941 is 4294967295 / 12 rounded down, the most 12-byte items a 32-bit byte count
        // can cover. AllocatorMaxSize returns the same value.
        return 357913941u;
    }
    internal static uint VectorGrowTo(std.vector_ProcessItem* vector, uint _Count)
    {
        uint grown;
        // Growth proposes capacity plus half of it. For capacity 10, half is 5 and the proposal is
        // 15.
        uint capacity = (uint)((((int*)vector)[2] - ((int*)vector)[0]) / 12);
        uint half = capacity >> 1;
        // If adding half would pass the 357913941 maximum, the proposal drops to 0, so _Count
        // alone decides the result.
        if (357913941u - half < capacity)
        {
            grown = 0u;
        }
        else
        {
            grown = half + capacity;
        }
        uint result = grown;
        // The larger of the proposal and _Count wins. Capacity 10 with _Count 16 returns 16, with
        // _Count 12 returns 15, and an empty vector (capacity 0) returns _Count.
        if (grown < _Count)
        {
            result = _Count;
        }
        return result;
    }
    internal static std.vector_ProcessItem_const_iterator* VectorConstIteratorAdvance(std.vector_ProcessItem_const_iterator* iterator, int _Off)
    {
        ((int*)iterator)[0] = ((int*)iterator)[0] + _Off * 12;
        return iterator;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool VectorConstIteratorNotEqual(std.vector_ProcessItem_const_iterator* iterator, std.vector_ProcessItem_const_iterator* _Right)
    {
        return *(int*)iterator != *(int*)_Right;
    }
    internal static ProcessItem* AllocatorAllocate(std.allocator_ProcessItem* allocator, uint _Count)
    {
        // Allocating _Count items is handed to AllocateItems; the second argument is always 0
        // here.
        return AllocateItems(_Count, 0);
    }
    internal static uint AllocatorMaxSize(std.allocator_ProcessItem* allocator)
    {
        return 357913941u;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool VectorConstIteratorEqual(std.vector_ProcessItem_const_iterator* iterator, std.vector_ProcessItem_const_iterator* _Right)
    {
        return *(int*)iterator == *(int*)_Right;
    }
    internal static ProcessItem* ForwardItem(ProcessItem* _Val)
    {
        return _Val;
    }
    internal static void ConstructValue(std.allocator_ProcessItem* _Alval, ProcessItem* _Pdest, ProcessItem* _Src)
    {
        // The destination is raw storage, so the item is copy-constructed there by
        // ProcessItemCopyConstruct rather than assigned.
        ProcessItemCopyConstruct(_Pdest, _Src);
    }
    internal static ProcessItem* CopyItems(ProcessItem* _First, ProcessItem* _Last, ProcessItem* _Dest)
    {
        std._Nonscalar_ptr_iterator_tag tag, category;
        // Only the tag's type matters: it routes the call to the four-argument CopyItems overload.
        tag = category;
        return CopyItems(_First, _Last, _Dest, tag);
    }
    internal static ProcessItem* VectorUmove(std.vector_ProcessItem* vector, ProcessItem* _First, ProcessItem* _Last, ProcessItem* _Ptr)
    {
        std._Nonscalar_ptr_iterator_tag tag, category;
        tag = category;
        // Items in [_First, _Last) are copied into uninitialized storage at _Ptr, using the
        // allocator stored at offset 12 of the vector.
        return UninitializedCopyItemsImpl(_First, _Last, _Ptr, (std.allocator_ProcessItem*)((nint)vector + 12), 0, tag);
    }
    internal static void AllocatorConstruct(std.allocator_ProcessItem* allocator, ProcessItem* _Ptr, ProcessItem* _Val)
    {
        ProcessItemCopyConstruct(_Ptr, _Val);
    }
    internal static ProcessItem* ItemAddress(ProcessItem* _Arg)
    {
        return _Arg;
    }
    internal static ProcessItem* MoveItem(ProcessItem* _Arg)
    {
        return _Arg;
    }
    internal static ProcessItem* CopyItems(ProcessItem* _First, ProcessItem* _Last, ProcessItem* _Dest, std._Nonscalar_ptr_iterator_tag tag)
    {
        // Unlike the uninitialized copies, this overload assigns into items that already exist at
        // _Dest. An empty range copies nothing and returns _Dest unchanged.
        if (_First != _Last)
        {
            do
            {
                CStringAssign((ATL.CStringT*)_Dest, (ATL.CStringT*)_First);
                // (nint)_First + 8 - 4 is offset 4, the second string field, which matches what
                // AssignItem copies.
                CStringAssign((ATL.CStringT*)((nint)_Dest + 4), (ATL.CStringT*)((nint)_First + 8 - 4));
                *(int*)((nint)_Dest + 8) = *(int*)((nint)_First + 8);
                _Dest = (ProcessItem*)((nint)_Dest + 12);
                _First = (ProcessItem*)((nint)_First + 12);
            }
            while (_First != _Last);
        }
        // The returned pointer is one past the last item written. Copying 3 items to 0x2000
        // returns 0x2024.
        return _Dest;
    }
    internal static ProcessItem* UninitializedCopyItems(ProcessItem* _First, ProcessItem* _Last, ProcessItem* _Dest, std.allocator_ProcessItem* _Al)
    {
        std._Nonscalar_ptr_iterator_tag tag, category;
        tag = category;
        return UninitializedCopyItemsImpl(_First, _Last, _Dest, _Al, 0, tag);
    }
    internal static ProcessItem* AssignItem(ProcessItem* target, ProcessItem* source)
    {
        // Each item holds two fields at offsets 0 and 4, assigned through CStringAssign, and an int at
        // offset 8.
        CStringAssign((ATL.CStringT*)target, (ATL.CStringT*)source);
        CStringAssign((ATL.CStringT*)((nint)target + 4), (ATL.CStringT*)((nint)source + 4));
        *(int*)((nint)target + 8) = *(int*)((nint)source + 8);
        return target;
    }
    internal static ProcessItem* ForwardItemArgument(ProcessItem* _Arg)
    {
        return _Arg;
    }
    internal static ProcessItem* NullItem(ProcessItem* item)
    {
        // The argument is ignored, and null is always returned.
        return null;
    }
    internal static ProcessItem* MoveItemArgument(ProcessItem* _Arg)
    {
        return _Arg;
    }
    internal static void RegisterHelpPageCleanup()
    {
        // As with the configure page, CleanupHelpPage is registered through _atexit_m to run at
        // process exit. RegisterMainDlgCleanup and RegisterProcessDlgCleanup do the same for their
        // own cleanup functions.
        _atexit_m(&CleanupHelpPage);
    }
    internal static CRuntimeClass* HelpPageGetRuntimeClass()
    {
        return GetDialogClass();
    }
    internal static void HelpPageDoDataExchange(NBMHelpPageDlg* dialog, CDataExchange* pDX)
    {
    }
    internal static AFX_MSGMAP* HelpPageGetMessageMap(NBMHelpPageDlg* dialog)
    {
        return HelpPageGetThisMessageMap();
    }
    internal static HBRUSH__* HelpPageOnCtlColor(NBMHelpPageDlg* dialog, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        // The help page does not change any control's colors; the default brush is returned for
        // every control.
        return WndOnCtlColor((CWnd*)dialog, pDC, pWnd, nCtlColor);
    }
    internal static void HelpPageShowDetails(NBMHelpPageDlg* dialog, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool bShow)
    {
        CStatic* third;
        CStatic* second;
        // The three static controls 1445, 1441 and 1447 are looked up before the visibility
        // change, so they are shown or hidden together.
        CStatic* first = (CStatic*)WndGetDlgItem((CWnd*)dialog, 1445);
        second = (CStatic*)WndGetDlgItem((CWnd*)dialog, 1441);
        third = (CStatic*)WndGetDlgItem((CWnd*)dialog, 1447);
        *(bool*)((nint)dialog + 340) = bShow;
        if (bShow)
        {
            // ShowWindow code 5 (SW_SHOW) shows the controls, and 0 (SW_HIDE) in the other branch
            // hides them.
            WndShowWindow((CWnd*)first, 5);
            WndShowWindow((CWnd*)second, 5);
            WndShowWindow((CWnd*)third, 5);
        }
        else
        {
            WndShowWindow((CWnd*)first, 0);
            WndShowWindow((CWnd*)second, 0);
            WndShowWindow((CWnd*)third, 0);
        }
    }
    internal static void HelpPageOnShowDetails(NBMHelpPageDlg* dialog)
    {
        // BM_SETSTATE (243) with 1 sets the highlight on the button whose window handle is at
        // offset 196, and then the details are shown.
        SendMessageW(*(int*)((nint)dialog + 196), 243u, 1u, 0);
        HelpPageShowDetails(dialog, true);
    }
    internal static void RegisterMainDlgCleanup()
    {
        _atexit_m(&CleanupMainDlg);
    }
    internal static void MainDlgDoDataExchange(NBMMainDlg* dialog, CDataExchange* pDX)
    {
        // DDX_Control binds control 1304 to the tab control object at offset 1628. Its window
        // handle sits 32 bytes into that object, at dialog offset 1660, where the tab methods read
        // it.
        DDX_Control(pDX, 1304, (CWnd*)((nint)dialog + 1628));
    }
    internal static AFX_MSGMAP* MainDlgGetMessageMap(NBMMainDlg* dialog)
    {
        return MainDlgGetThisMessageMap();
    }
    internal static void MainDlgOpenTabPage(NBMMainDlg* dialog, int nOpenTabPage)
    {
        *(int*)((nint)dialog + 196) = nOpenTabPage;
        int page;
        CWnd* tabControl = (CWnd*)((nint)dialog + 1628);
        if (tabControl != null)
        {
            HWND__* tabWindow = (HWND__*)*(int*)((nint)tabControl + 32);
            // Casting to uint turns a negative page into a large number, so only 0, 1 and 2 pass.
            // The page number was already stored at offset 196 before this check.
            if (tabWindow != null && (uint)nOpenTabPage <= 2u)
            {
                // 4876 is TCM_SETCURSEL. After MainDlgShowCurrentPage, exactly one button is set highlighted for the
                // page: 0 is at offset 1296, 1 at 1120 and 2 at 1472.
                SendMessageW(*(int*)((nint)dialog + 1660), 4876u, (uint)nOpenTabPage, 0);
                MainDlgShowCurrentPage(dialog);
                // The page is read back from offset 196 rather than taken from the argument, and
                // the branches test it in the order 2, then 0, then 1.
                page = *(int*)((nint)dialog + 196);
                if (2 == page)
                {
                    SendMessageW(*(int*)((nint)dialog + 1120), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)dialog + 1296), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)dialog + 1472), 243u, 1u, 0);
                }
                else if (0 == page)
                {
                    SendMessageW(*(int*)((nint)dialog + 1120), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)dialog + 1472), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)dialog + 1296), 243u, 1u, 0);
                }
                else
                {
                    SendMessageW(*(int*)((nint)dialog + 1296), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)dialog + 1472), 243u, 0u, 0);
                    SendMessageW(*(int*)((nint)dialog + 1120), 243u, 1u, 0);
                }
            }
        }
    }
    internal static void MainDlgInitTitle(NBMMainDlg* dialog)
    {
        MainDlgInitTitleButtons(dialog);
        CStatic* title = (CStatic*)WndGetDlgItem((CWnd*)dialog, 1442);
        // The title static's style is read with GWL_STYLE (-16), the value 13 is ORed in, and the
        // result is written back. The window handle comes from offset 32 of the CStatic.
        int style = GetWindowLongW(*(int*)((nint)title + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)title + 32), -16, style);
        // MainDlgCreatePages runs last, after the title buttons and the title style have been set
        // up.
        MainDlgCreatePages(dialog);
    }
    internal static HICON__* MainDlgOnQueryDragIcon(NBMMainDlg* dialog)
    {
        // The icon handle stored at offset 1624 is returned as it is; no icon is loaded here.
        return (HICON__*)*(int*)((nint)dialog + 1624);
    }
    /// <summary>
    /// Only the result is set to 0 here. Tab changes are done by MainDlgShowFirstTab,
    /// MainDlgShowSecondTab, MainDlgShowThirdTab and MainDlgOpenTabPage.
    /// </summary>
    internal static void MainDlgOnTabSelChange(NBMMainDlg* dialog, tagNMHDR* pNMHDR, int* pResult)
    {
        *pResult = 0;
    }
    internal static void MainDlgOnLButtonDown(NBMMainDlg* dialog, uint nFlags, CPoint point)
    {
        // Once capture is released, WM_NCLBUTTONDOWN (161) with HTCAPTION (2) is sent to the
        // dialog's own window at offset 32. A press anywhere in the client area then moves the
        // window as if the title bar had been grabbed. ProcessDlgOnLButtonDown works the same way.
        ReleaseCapture();
        SendMessageW(*(int*)((nint)dialog + 32), 161u, 2u, 0);
        WndDefault((CWnd*)dialog);
    }
    internal static HBRUSH__* MainDlgOnCtlColor(NBMMainDlg* dialog, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        return WndOnCtlColor((CWnd*)dialog, pDC, pWnd, nCtlColor);
    }
    internal static void MainDlgShowSecondTab(NBMMainDlg* dialog)
    {
        HWND__* tabs = (HWND__*)*(int*)((nint)dialog + 1660);
        // TCM_GETCURSEL (4875) returns the selected tab. If tab 1 is already selected, only its
        // button at offset 1120 is highlighted again, and the page is not shown again.
        if (1 == SendMessageW(tabs, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((nint)dialog + 1120), 243u, 1u, 0);
        }
        else
        {
            // Otherwise tab 1 is selected, and 1 is stored at offset 196 before
            // MainDlgShowCurrentPage reads it. The three buttons are then set so that only the one
            // at 1120 is highlighted.
            SendMessageW(*(int*)((nint)dialog + 1660), 4876u, 1u, 0);
            *(int*)((nint)dialog + 196) = 1;
            MainDlgShowCurrentPage(dialog);
            SendMessageW(*(int*)((nint)dialog + 1120), 243u, 1u, 0);
            SendMessageW(*(int*)((nint)dialog + 1296), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)dialog + 1472), 243u, 0u, 0);
        }
    }
    internal static void MainDlgShowFirstTab(NBMMainDlg* dialog)
    {
        HWND__* tabs = (HWND__*)*(int*)((nint)dialog + 1660);
        // MainDlgShowFirstTab follows the same pattern for tab 0 and the button at offset 1296.
        if (0 == SendMessageW(tabs, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((nint)dialog + 1296), 243u, 1u, 0);
        }
        else
        {
            SendMessageW(*(int*)((nint)dialog + 1660), 4876u, 0u, 0);
            *(int*)((nint)dialog + 196) = 0;
            MainDlgShowCurrentPage(dialog);
            SendMessageW(*(int*)((nint)dialog + 1120), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)dialog + 1296), 243u, 1u, 0);
            SendMessageW(*(int*)((nint)dialog + 1472), 243u, 0u, 0);
        }
    }
    internal static void MainDlgShowThirdTab(NBMMainDlg* dialog)
    {
        HWND__* tabs = (HWND__*)*(int*)((nint)dialog + 1660);
        // MainDlgShowThirdTab follows the same pattern for tab 2 and the button at offset 1472.
        if (2 == SendMessageW(tabs, 4875u, 0u, 0))
        {
            SendMessageW(*(int*)((nint)dialog + 1472), 243u, 1u, 0);
        }
        else
        {
            SendMessageW(*(int*)((nint)dialog + 1660), 4876u, 2u, 0);
            *(int*)((nint)dialog + 196) = 2;
            MainDlgShowCurrentPage(dialog);
            SendMessageW(*(int*)((nint)dialog + 1120), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)dialog + 1296), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)dialog + 1472), 243u, 1u, 0);
        }
    }
    internal static void MainDlgOnMinimize(NBMMainDlg* dialog)
    {
        // ShowWindow code 6 is SW_MINIMIZE.
        WndShowWindow((CWnd*)dialog, 6);
    }
    internal static void MainDlgOnClose(NBMMainDlg* dialog)
    {
        *(int*)((nint)dialog + 168) = 0;
        // The flag at offset 168 is cleared before hiding, so MainDlgOnWindowPosChanging strips
        // the show flag and the hidden dialog stays hidden. MainDlgOnCancel and MainDlgOnHide do
        // the same two steps.
        WndShowWindow((CWnd*)dialog, 0);
    }
    internal static void MainDlgOnCancel(NBMMainDlg* dialog)
    {
        *(int*)((nint)dialog + 168) = 0;
        WndShowWindow((CWnd*)dialog, 0);
    }
    internal static void MainDlgOnHide(NBMMainDlg* dialog)
    {
        *(int*)((nint)dialog + 168) = 0;
        WndShowWindow((CWnd*)dialog, 0);
    }
    internal static void MainDlgOnTimer(NBMMainDlg* dialog, uint nIDEvent)
    {
        // Timer 1001 applies the highlight to the current page's button again. A page number other
        // than 0, 1 or 2 changes nothing, and every timer id still reaches WndDefault.
        if (nIDEvent == 1001u)
        {
            int page = *(int*)((nint)dialog + 196);
            if (2 == page)
            {
                SendMessageW(*(int*)((nint)dialog + 1472), 243u, 1u, 0);
            }
            else if (0 == page)
            {
                SendMessageW(*(int*)((nint)dialog + 1296), 243u, 1u, 0);
            }
            else if (1 == page)
            {
                SendMessageW(*(int*)((nint)dialog + 1120), 243u, 1u, 0);
            }
        }
        WndDefault((CWnd*)dialog);
    }
    internal static void MainDlgEnablePending(NBMMainDlg* dialog)
    {
        // The flag at offset 204 acts once: when it is 1, control 1311 is enabled and the flag is
        // cleared, so a second call finds 0 and does nothing.
        if (1 == *(int*)((nint)dialog + 204))
        {
            WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1311), 1);
            *(int*)((nint)dialog + 204) = 0;
        }
    }
    /// <summary>
    /// The value is stored at offset 200 without any check; ConfigurePageOnConfigure passes 1.
    /// </summary>
    internal static void MainDlgSetConfigureOnly(NBMMainDlg* dialog, int bConFigureOnly)
    {
        *(int*)((nint)dialog + 200) = bConFigureOnly;
    }
    internal static void MainDlgOnLinkChange(NBMMainDlg* dialog, int bLinkUp)
    {
        // bLinkUp is not used. Any link change asks the bandwidth page, whose pointer is at offset
        // 156, to refresh.
        BandwidthPageRequestRefresh((NBMBandwidthCtrlPageDlg*)*(int*)((nint)dialog + 156));
    }
    internal static void MainDlgEmptyHandler(NBMMainDlg* dialog)
    {
    }
    internal static void MainDlgEmptyHandler2(NBMMainDlg* dialog)
    {
    }
    internal static void MainDlgOnWindowPosChanging(NBMMainDlg* dialog, tagWINDOWPOS* lpwndpos)
    {
        // While the flag at offset 168 is 0, bit 0x40 (SWP_SHOWWINDOW) is cleared from the flags
        // field, the seventh int of WINDOWPOS. Position changes then cannot show the window, and
        // all other flags pass through.
        if (*(int*)((nint)dialog + 168) == 0)
        {
            ((int*)lpwndpos)[6] = ((int*)lpwndpos)[6] & -65;
        }
        WndDefault((CWnd*)dialog);
    }
    internal static void RegisterProcessDlgCleanup()
    {
        _atexit_m(&CleanupProcessDlg);
    }
    internal static CRuntimeClass* ProcessDlgGetRuntimeClass()
    {
        return GetDialogClass();
    }
    internal static void ProcessDlgDoDataExchange(NBMProcessDlg* dialog, CDataExchange* pDX)
    {
    }
    internal static AFX_MSGMAP* ProcessDlgGetMessageMap(NBMProcessDlg* dialog)
    {
        return ProcessDlgGetThisMessageMap();
    }
    internal static void ProcessDlgOnDestroy(NBMProcessDlg* dialog)
    {
        // The base WndOnDestroy runs first. The icon handle at int index 181 (offset 724) is then
        // destroyed and zeroed, so a repeated call finds 0 and skips DestroyIcon.
        WndOnDestroy((CWnd*)dialog);
        uint icon = (uint)((int*)dialog)[181];
        if (icon != 0u)
        {
            DestroyIcon(icon);
            ((int*)dialog)[181] = 0;
        }
    }
    internal static void ProcessDlgOnLButtonDown(NBMProcessDlg* dialog, uint nFlags, CPoint point)
    {
        ReleaseCapture();
        SendMessageW(*(int*)((nint)dialog + 32), 161u, 2u, 0);
        WndDefault((CWnd*)dialog);
    }
    internal static HBRUSH__* ProcessDlgOnCtlColor(NBMProcessDlg* dialog, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        HBRUSH__* brush = WndOnCtlColor((CWnd*)dialog, pDC, pWnd, nCtlColor);
        if (WndGetDlgCtrlId(pWnd) == 1466)
        {
            // SetBkMode 1 (TRANSPARENT) makes text in control 1466 draw without filling its
            // background. Its brush stays the default one.
            DcSetBkMode(pDC, 1);
        }
        if (WndGetDlgCtrlId(pWnd) == 1469)
        {
            // Controls 1469 and 1301 both get the brush handle stored at offset 188.
            brush = (HBRUSH__*)*(int*)((nint)dialog + 188);
        }
        if (WndGetDlgCtrlId(pWnd) == 1301)
        {
            brush = (HBRUSH__*)*(int*)((nint)dialog + 188);
        }
        return brush;
    }
    internal static void ProcessDlgOnTimer(NBMProcessDlg* dialog, uint nIDEvent)
    {
        if (nIDEvent == 1u)
        {
            // The timer is stopped during ProcessDlgFillProcessList and started again afterwards. This stops ticks from
            // piling up during a slow refresh, and the 5000 ms interval counts from the end of
            // each refresh.
            KillTimer(*(int*)((nint)dialog + 32), 1u);
            ProcessDlgFillProcessList(dialog);
            SetTimer(*(int*)((nint)dialog + 32), 1u, 5000u, 0);
        }
        WndDefault((CWnd*)dialog);
    }
    internal static void ProcessDlgOnToggle(NBMProcessDlg* dialog)
    {
        // XOR with 1 flips the low bit of the byte at offset 904, so 0 becomes 1 and 1 becomes 0.
        // The new value sets the pressed state of the bitmap button at offset 192.
        byte state = (byte)(*(byte*)((nint)dialog + 904) ^ 1u);
        *(byte*)((nint)dialog + 904) = state;
        if (state != 0)
        {
            BcmBitmapButtonSetPressed((CBCMBitmapButton*)((nint)dialog + 192), true);
        }
        else
        {
            BcmBitmapButtonSetPressed((CBCMBitmapButton*)((nint)dialog + 192), false);
        }
        // The list is refilled right away rather than at the next tick of timer 1.
        ProcessDlgFillProcessList(dialog);
    }
    internal static void ProcessDlgOnListSelChange(NBMProcessDlg* dialog)
    {
        int selection;
        CListBox* list = (CListBox*)WndGetDlgItem((CWnd*)dialog, 1301);
        // LB_GETCURSEL (392) returns -1 when no item is selected. In that case the string at
        // offset 152 keeps its previous text.
        selection = SendMessageW(*(int*)((nint)list + 32), 392u, 0u, 0);
        if (selection != -1)
        {
            ListBox_GetText(list, selection, (ATL.CStringT*)((nint)dialog + 152));
        }
    }
    internal static std.pair_const_CString_ProcessInfo_ptr* TreeIteratorValue(std._Tree_unchecked_const_iterator_CString_ProcessInfo_ptr* iterator)
    {
        // As with the map iterators, the value is read at offset 12 of the node held in the
        // iterator.
        return (std.pair_const_CString_ProcessInfo_ptr*)(((int*)iterator)[0] + 12);
    }
}
