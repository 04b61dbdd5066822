/*
 * Provides low-level support for MFC menu wrappers, two growable arrays of raw pointers (one
 * holding CBCMPopuMenu pointers, one holding CMenuData pointers), and message handlers for several
 * HSM dialogs. Each array keeps three 32-bit words: begin at +0, end at +4 and capacity end at +8,
 * with an allocator object at +12. Size and capacity are byte distances shifted right by 2. A
 * push-back checks whether end has reached capacity end, calls the matching Reserve helper,
 * constructs the new element at end and then moves end forward by 4. The dialog handlers read
 * window handles, brushes and state from fixed offsets, where +32 holds the window handle as
 * WndGetSafeHwnd shows. Their timer handlers kill the timer before doing work and re-arm it
 * afterwards, and the advanced page records the open tab index at +1264.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Returns the menu handle stored as a 32-bit int at +4 of the CMenu, or null when b itself is
    /// null, so a caller can pass an absent menu without a check of its own.
    /// </summary>
    internal static unsafe global::HMENU__* MenuGetSafeHmenu(global::CMenu* b)
    {
        int num;
        if (b == null)
        {
            num = 0;
        }
        else
        {
            num = *(int*)((nint)b + 4);
        }
        return (global::HMENU__*)num;
    }

    /// <summary>
    /// Unlike MenuGetSafeHmenu, b must not be null here. The handle at offset 4 is read directly.
    /// </summary>
    internal static unsafe uint MenuGetMenuItemID(global::CMenu* b, int nPos)
    {
        return GetMenuItemID(*(int*)((nint)b + 4), nPos);
    }

    /// <summary>
    /// Reads the handle at +4 without a null check, as MenuGetMenuItemID does, and passes position
    /// and flags to RemoveMenu unchanged, returning RemoveMenu's result as it is.
    /// </summary>
    internal static unsafe int MenuRemoveMenu(global::CMenu* b, uint nPosition, uint nFlags)
    {
        return RemoveMenu(*(int*)((nint)b + 4), nPosition, nFlags);
    }

    /// <summary>
    /// The CMenuData is treated as beginning with a CStringT, which is constructed in place.
    /// Returning b lets the call be used where the constructed object is expected. Pair it with
    /// MenuDataDestruct or MenuDataDeletingDestructor.
    /// </summary>
    internal static unsafe global::CMenuData* MenuDataConstruct(global::CMenuData* b)
    {
        global::Module1.CStringConstruct((global::ATL.CStringT*)b);
        return b;
    }

    /// <summary>
    /// Destroys only the embedded string and leaves the memory to the caller.
    /// MenuDataDeletingDestructor with bit 0 set also frees the memory.
    /// </summary>
    internal static unsafe void MenuDataDestruct(global::CMenuData* b)
    {
        global::Module1.CStringDestruct((global::ATL.CStringT*)b);
    }

    /// <summary>
    /// Destructor with a flags word: CStringDestruct always runs, and bit 0 of flags also frees the memory. A
    /// caller that passes 0 keeps ownership of the storage.
    /// </summary>
    internal static unsafe void* MenuDataDeletingDestructor(global::CMenuData* b, uint flags)
    {
        global::Module1.CStringDestruct((global::ATL.CStringT*)b);
        if ((flags & 1) != 0)
        {
            Module1.delete(b);
        }
        // The same pointer comes back on both paths. When bit 0 was set it now points to freed
        // memory and must not be dereferenced.
        return b;
    }

    /// <summary>
    /// Zeroing begin, end and capacity end gives an empty vector with no buffer, so size and
    /// capacity both read 0. The allocator word at +12 is left alone.
    /// </summary>
    internal static unsafe global::std.vector_CBCMPopuMenu_ptr* PopupMenuVectorInit(global::std.vector_CBCMPopuMenu_ptr* b)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return b;
    }

    /// <summary>
    /// Frees the buffer only when begin is non-null. Only the pointer array is passed to delete,
    /// and the CBCMPopuMenu objects it points to are not touched here. Zeroing afterwards makes a
    /// second call a no-op.
    /// </summary>
    internal static unsafe void PopupMenuVectorDestroy(global::std.vector_CBCMPopuMenu_ptr* b)
    {
        if (*(int*)b != 0)
        {
            // Orphaning runs before the buffer is released so that it still sees the container
            // while the storage exists.
            global::Module1.ContainerBaseOrphanAll((global::std._Container_base0*)b);
            global::Module1.delete(*(int*)b);
        }
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }

    /// <summary>
    /// Size is the byte distance from begin to end divided by 4. For example, begin 0x1000 and end
    /// 0x100C give (12 &gt;&gt; 2) = 3 elements.
    /// </summary>
    internal static unsafe uint PopupMenuVectorSize(global::std.vector_CBCMPopuMenu_ptr* b)
    {
        return (uint)((*(int*)((nint)b + 4) - *(int*)b) >> 2);
    }

    /// <summary>
    /// No bounds check is made, so _Pos must be below PopupMenuVectorSize. The address is begin +
    /// _Pos * 4, so index 2 lies 8 bytes past begin.
    /// </summary>
    internal static unsafe global::CBCMPopuMenu** PopupMenuVectorAt(global::std.vector_CBCMPopuMenu_ptr* b, uint _Pos)
    {
        return (global::CBCMPopuMenu**)((int)(_Pos * 4) + *(int*)b);
    }

    internal static unsafe void PopupMenuVectorPushBack(global::std.vector_CBCMPopuMenu_ptr* b, global::CBCMPopuMenu** _Val)
    {
        uint num = (uint)*(int*)((nint)b + 4);
        // When _Val points inside this vector's own buffer, its index is taken before PopupMenuVectorReserve may
        // reallocate, so the copy reads the element from the new buffer and not from freed memory.
        if ((uint)_Val < num && (uint)*(int*)b <= (uint)_Val)
        {
            // Converts the aliased pointer to an element index. For example, begin 0x2000 and _Val
            // 0x2008 give index 2.
            uint num2 = (uint)((int)((nint)_Val - *(int*)b) >> 2);
            // The buffer is full when end equals capacity end, which includes the empty vector
            // with no buffer where both are 0.
            if (num == *(int*)((nint)b + 8))
            {
                global::Module1.PopupMenuVectorReserve(b, 1);
            }
            // The source is rebuilt as begin + index * 4 after the possible reserve, so it points
            // into the current buffer.
            global::Module1.PopupMenuPtrConsValRef((global::std.allocator_CBCMPopuMenu_ptr*)((nint)b + 12), (global::CBCMPopuMenu**)*(int*)((nint)b + 4), (global::CBCMPopuMenu**)((int)(num2 * 4) + *(int*)b));
            *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + 4;
            return;
        }
        // _Val points outside this vector here, so it stays valid across a reallocation and is
        // copied directly.
        if (num == *(int*)((nint)b + 8))
        {
            global::Module1.PopupMenuVectorReserve(b, 1);
        }
        global::Module1.PopupMenuPtrConsVal((global::std.allocator_CBCMPopuMenu_ptr*)((nint)b + 12), (global::CBCMPopuMenu**)*(int*)((nint)b + 4), _Val);
        *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + 4;
    }

    /// <summary>
    /// Same empty initialisation as PopupMenuVectorInit: no buffer, size 0, capacity 0.
    /// </summary>
    internal static unsafe global::std.vector_CMenuData_ptr* MenuDataVectorInit(global::std.vector_CMenuData_ptr* b)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return b;
    }

    /// <summary>
    /// Same release as PopupMenuVectorDestroy. Zeroing afterwards leaves the vector valid and empty.
    /// </summary>
    internal static unsafe void MenuDataVectorDestroy(global::std.vector_CMenuData_ptr* b)
    {
        if (*(int*)b != 0)
        {
            global::Module1.ContainerBaseOrphanAll((global::std._Container_base0*)b);
            global::Module1.delete(*(int*)b);
        }
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }

    /// <summary>
    /// Writes the begin pointer into the caller's iterator and returns that same iterator. For a
    /// vector with no buffer the iterator holds 0.
    /// </summary>
    internal static unsafe global::std.vector_CMenuData_ptr_iterator* MenuDataVectorBegin(global::std.vector_CMenuData_ptr* b, global::std.vector_CMenuData_ptr_iterator* result)
    {
        *(int*)result = *(int*)b;
        return result;
    }

    /// <summary>
    /// Element count is (end - begin) &gt;&gt; 2. Eight bytes of difference give 2.
    /// </summary>
    internal static unsafe uint MenuDataVectorSize(global::std.vector_CMenuData_ptr* b)
    {
        return (uint)((*(int*)((nint)b + 4) - *(int*)b) >> 2);
    }

    /// <summary>
    /// Unchecked indexing: the caller must keep _Pos below MenuDataVectorSize. The result is begin
    /// + _Pos * 4.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataVectorAt(global::std.vector_CMenuData_ptr* b, uint _Pos)
    {
        return (global::CMenuData**)((int)(_Pos * 4) + *(int*)b);
    }

    /// <summary>
    /// Same append as PopupMenuVectorPushBack for the CMenuData pointer vector. The alias check on _Val has the same
    /// reason: the index survives a reallocation in MenuDataVectorReserve and the raw pointer would not.
    /// </summary>
    internal static unsafe void MenuDataVectorPushBack(global::std.vector_CMenuData_ptr* b, global::CMenuData** _Val)
    {
        uint num = (uint)*(int*)((nint)b + 4);
        // An element of this vector is re-read through its index after a possible MenuDataVectorReserve
        // reallocation.
        if ((uint)_Val < num && (uint)*(int*)b <= (uint)_Val)
        {
            // The index is taken from the old begin before MenuDataVectorReserve can move the
            // buffer.
            uint num2 = (uint)((int)((nint)_Val - *(int*)b) >> 2);
            if (num == *(int*)((nint)b + 8))
            {
                global::Module1.MenuDataVectorReserve(b, 1);
            }
            // The source address is recomputed from the possibly new begin, so it points at the
            // same element in the current buffer.
            global::Module1.MenuDataPtrConsValRef((global::std.allocator_CMenuData_ptr*)((nint)b + 12), (global::CMenuData**)*(int*)((nint)b + 4), (global::CMenuData**)((int)(num2 * 4) + *(int*)b));
            *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + 4;
            return;
        }
        if (num == *(int*)((nint)b + 8))
        {
            global::Module1.MenuDataVectorReserve(b, 1);
        }
        // _Val lies outside the vector's storage on this path, so it can be read after a
        // reallocation.
        global::Module1.MenuDataPtrConsVal((global::std.allocator_CMenuData_ptr*)((nint)b + 12), (global::CMenuData**)*(int*)((nint)b + 4), _Val);
        *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + 4;
    }

    /// <summary>
    /// Tests the half-open range from begin to end. A pointer equal to end counts as outside, and
    /// for a vector with no buffer both bounds are 0, so the result is false.
    /// </summary>
    internal static unsafe bool PopupMenuVectorInside(global::std.vector_CBCMPopuMenu_ptr* b, global::CBCMPopuMenu** _Ptr)
    {
        return (uint)_Ptr < (uint)*(int*)((nint)b + 4) && (uint)*(int*)b <= (uint)_Ptr;
    }

    /// <summary>
    /// Releases the buffer exactly as PopupMenuVectorDestroy does and leaves a valid empty vector
    /// with zeroed words.
    /// </summary>
    internal static unsafe void PopupMenuVectorTidy(global::std.vector_CBCMPopuMenu_ptr* b)
    {
        if (*(int*)b != 0)
        {
            global::Module1.ContainerBaseOrphanAll((global::std._Container_base0*)b);
            global::Module1.delete(*(int*)b);
        }
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }

    internal static unsafe void PopupMenuVectorOrphanRange(global::std.vector_CBCMPopuMenu_ptr* b, global::CBCMPopuMenu** _First, global::CBCMPopuMenu** _Last)
    {
    }

    /// <summary>
    /// Zeroes the three pointer words. The allocator argument _Al is not read.
    /// </summary>
    internal static unsafe global::std._Vector_val_CBCMPopuMenu_ptr* PopupMenuVectorValInit(global::std._Vector_val_CBCMPopuMenu_ptr* b, global::std.allocator_CBCMPopuMenu_ptr* _Al)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return b;
    }

    internal static unsafe void PopupMenuVectorValDestroy(global::std._Vector_val_CBCMPopuMenu_ptr* b)
    {
    }

    /// <summary>
    /// The allocator carries no state, so construction only returns b.
    /// </summary>
    internal static unsafe global::std.allocator_CBCMPopuMenu_ptr* PopupMenuPtrAllocatorInit(global::std.allocator_CBCMPopuMenu_ptr* b)
    {
        return b;
    }

    /// <summary>
    /// Copy construction of the stateless allocator. _Right is ignored and b is returned.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe global::std.allocator_CBCMPopuMenu_ptr* PopupMenuPtrAllocatorInit(global::std.allocator_CBCMPopuMenu_ptr* b, global::std.allocator_CBCMPopuMenu_ptr* _Right)
    {
        return b;
    }

    /// <summary>
    /// The elements are plain pointers, which need no per-element destruction, so the range is left
    /// untouched.
    /// </summary>
    internal static unsafe void MenuDataVectorDestroyRange(global::std.vector_CMenuData_ptr* b, global::CMenuData** _First, global::CMenuData** _Last)
    {
    }

    /// <summary>
    /// Same half-open [begin, end) test as PopupMenuVectorInside, applied to the CMenuData pointer
    /// vector.
    /// </summary>
    internal static unsafe bool MenuDataVectorInside(global::std.vector_CMenuData_ptr* b, global::CMenuData** _Ptr)
    {
        return (uint)_Ptr < (uint)*(int*)((nint)b + 4) && (uint)*(int*)b <= (uint)_Ptr;
    }

    /// <summary>
    /// Same release-and-zero sequence as MenuDataVectorDestroy. The CMenuData objects behind the
    /// pointers are not freed here.
    /// </summary>
    internal static unsafe void MenuDataVectorTidy(global::std.vector_CMenuData_ptr* b)
    {
        if (*(int*)b != 0)
        {
            global::Module1.ContainerBaseOrphanAll((global::std._Container_base0*)b);
            global::Module1.delete(*(int*)b);
        }
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }

    internal static unsafe void MenuDataVectorOrphanRange(global::std.vector_CMenuData_ptr* b, global::CMenuData** _First, global::CMenuData** _Last)
    {
    }

    /// <summary>
    /// Zeroes begin, end and capacity end. The allocator argument is not used.
    /// </summary>
    internal static unsafe global::std._Vector_val_CMenuData_ptr* MenuDataVectorValInit(global::std._Vector_val_CMenuData_ptr* b, global::std.allocator_CMenuData_ptr* _Al)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return b;
    }

    internal static unsafe void MenuDataVectorValDestroy(global::std._Vector_val_CMenuData_ptr* b)
    {
    }

    /// <summary>
    /// The stateless allocator needs no setup, so b is returned as it is.
    /// </summary>
    internal static unsafe global::std.allocator_CMenuData_ptr* MenuDataPtrAllocatorInit(global::std.allocator_CMenuData_ptr* b)
    {
        return b;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe global::std.allocator_CMenuData_ptr* MenuDataPtrAllocatorInit(global::std.allocator_CMenuData_ptr* b, global::std.allocator_CMenuData_ptr* _Right)
    {
        return b;
    }

    /// <summary>
    /// The iterator is a single pointer word set to _Parg. _Pvector is not recorded.
    /// </summary>
    internal static unsafe global::std.vector_CMenuData_ptr_iterator* MenuDataVectorIteratorInit(global::std.vector_CMenuData_ptr_iterator* b, global::CMenuData** _Parg, global::std._Container_base0 *_Pvector)
    {
        *(int*)b = (int)_Parg;
        return b;
    }

    /// <summary>
    /// Moves the iterator by whole elements, _Off * 4 bytes. For example, _Off 3 adds 12 and _Off
    /// -1 subtracts 4.
    /// </summary>
    internal static unsafe global::std.vector_CMenuData_ptr_iterator* MenuDataVectorIteratorAdvance(global::std.vector_CMenuData_ptr_iterator* b, int _Off)
    {
        *(int*)b = *(int*)b + (_Off << 2);
        return b;
    }

    /// <summary>
    /// Capacity is (capacity end - begin) &gt;&gt; 2. A 40-byte buffer gives 10 slots.
    /// </summary>
    internal static unsafe uint PopupMenuVectorCapacity(global::std.vector_CBCMPopuMenu_ptr* b)
    {
        return (uint)((*(int*)((nint)b + 8) - *(int*)b) >> 2);
    }

    /// <summary>
    /// 1073741823 is 2^30 - 1, the largest count of 4-byte elements whose byte size still fits in
    /// 32 bits. PopupMenuVectorGrowTo compares against the same constant.
    /// </summary>
    internal static unsafe uint PopupMenuVectorMaxSize(global::std.vector_CBCMPopuMenu_ptr* b)
    {
        return 1073741823;
    }

    internal static unsafe void PopupMenuVectorDestroyRange(global::std.vector_CBCMPopuMenu_ptr* b, global::CBCMPopuMenu** _First, global::CBCMPopuMenu** _Last)
    {
    }

    /// <summary>
    /// Proposes the current capacity plus half of it and returns _Count when that is smaller, so
    /// the result is at least _Count. For example, capacity 10 gives 15, and with _Count 20 the
    /// result is 20. Capacity 0 proposes 0, so the first growth uses _Count.
    /// </summary>
    internal static unsafe uint PopupMenuVectorGrowTo(global::std.vector_CBCMPopuMenu_ptr* b, uint _Count)
    {
        uint num = (uint)((*(int*)((nint)b + 8) - *(int*)b) >> 2);
        uint num2 = num >> 1;
        uint num3;
        // The test is written as a subtraction so that num2 + num cannot exceed 1073741823. If it
        // would, the proposal drops to 0 and _Count decides the result.
        if (1073741823 - num2 >= num)
        {
            num3 = num2 + num;
        }
        else
        {
            num3 = 0;
        }
        uint result = num3;
        if (num3 < _Count)
        {
            result = _Count;
        }
        return result;
    }

    /// <summary>
    /// The element count argument is ignored. Only the pointer is passed to delete.
    /// </summary>
    internal static unsafe void PopupMenuPtrAllocatorDeallocate(global::std.allocator_CBCMPopuMenu_ptr* b, global::CBCMPopuMenu** _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// Same capacity calculation as PopupMenuVectorCapacity: the byte span to capacity end divided
    /// by 4.
    /// </summary>
    internal static unsafe uint MenuDataVectorCapacity(global::std.vector_CMenuData_ptr* b)
    {
        return (uint)((*(int*)((nint)b + 8) - *(int*)b) >> 2);
    }

    /// <summary>
    /// Same fixed limit as PopupMenuVectorMaxSize.
    /// </summary>
    internal static unsafe uint MenuDataVectorMaxSize(global::std.vector_CMenuData_ptr* b)
    {
        return 1073741823;
    }

    /// <summary>
    /// Same growth rule as PopupMenuVectorGrowTo for the CMenuData vector. For example, a capacity of 8 with _Count
    /// 9 gives 12, and with _Count 20 gives 20.
    /// </summary>
    internal static unsafe uint MenuDataVectorGrowTo(global::std.vector_CMenuData_ptr* b, uint _Count)
    {
        uint num = (uint)((*(int*)((nint)b + 8) - *(int*)b) >> 2);
        uint num2 = num >> 1;
        uint num3;
        if (1073741823 - num2 >= num)
        {
            num3 = num2 + num;
        }
        else
        {
            num3 = 0;
        }
        uint result = num3;
        if (num3 < _Count)
        {
            result = _Count;
        }
        return result;
    }

    /// <summary>
    /// Frees the buffer through delete and ignores the count argument.
    /// </summary>
    internal static unsafe void MenuDataPtrAllocatorDeallocate(global::std.allocator_CMenuData_ptr* b, global::CMenuData** _Ptr, uint __unnamed001)
    {
        Module1.delete(_Ptr);
    }

    /// <summary>
    /// The const iterator is built in the same way as the mutable one: it stores _Parg and ignores
    /// _Pvector.
    /// </summary>
    internal static unsafe global::std.vector_CMenuData_ptr_const_iterator* MenuDataVectorConstIteratorInit(global::std.vector_CMenuData_ptr_const_iterator* b, global::CMenuData** _Parg, global::std._Container_base0* _Pvector)
    {
        *(int*)b = (int)_Parg;
        return b;
    }

    /// <summary>
    /// Moves the const iterator by _Off elements of 4 bytes each, forward or backward according to
    /// the sign.
    /// </summary>
    internal static unsafe global::std.vector_CMenuData_ptr_const_iterator* MenuDataVectorConstIteratorAdvance(global::std.vector_CMenuData_ptr_const_iterator* b, int _Off)
    {
        *(int*)b = *(int*)b + (_Off << 2);
        return b;
    }

    /// <summary>
    /// Allocation of _Count pointer slots goes to StdAllocatePopupMenuPtrs with 0 as the second
    /// argument. The allocator object b is not consulted.
    /// </summary>
    internal static unsafe global::CBCMPopuMenu** PopupMenuPtrAllocatorAllocate(global::std.allocator_CBCMPopuMenu_ptr* b, uint _Count)
    {
        return Module1.StdAllocatePopupMenuPtrs(_Count, 0);
    }

    /// <summary>
    /// Matches PopupMenuVectorMaxSize, so the vector and its allocator report the same limit.
    /// </summary>
    internal static unsafe uint PopupMenuPtrAllocatorMaxSize(global::std.allocator_CBCMPopuMenu_ptr* b)
    {
        return 1073741823;
    }

    /// <summary>
    /// Passes _Count to StdAllocateMenuDataPtrs with 0 as the second argument and returns its
    /// result.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataPtrAllocatorAllocate(global::std.allocator_CMenuData_ptr* b, uint _Count)
    {
        return Module1.StdAllocateMenuDataPtrs(_Count, 0);
    }

    internal static unsafe uint MenuDataPtrAllocatorMaxSize(global::std.allocator_CMenuData_ptr* b)
    {
        return 1073741823;
    }

    /// <summary>
    /// Identity: the address of a pointer slot is the slot pointer itself.
    /// </summary>
    internal static unsafe global::CBCMPopuMenu** PopupMenuPtrAddressOf(global::CBCMPopuMenu** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies one 32-bit pointer value from _Src into the slot at _Pdest. A null _Pdest is accepted
    /// and nothing is written. flag is set on both paths, so the finally block passes ptr and
    /// _Pdest to delete only when the copy throws before flag is set.
    /// </summary>
    internal static unsafe void PopupMenuPtrConsValRef(
        global::std.allocator_CBCMPopuMenu_ptr* _Alval,
        global::CBCMPopuMenu** _Pdest,
        global::CBCMPopuMenu** _Src)
    {
        global::CBCMPopuMenu** ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Pdest = *(int*)_Src;
                flag = true;
            }
        }
        finally
        {

            if (!flag)
            {
                Module1.delete(ptr, _Pdest);
            }
        }
    }

    /// <summary>
    /// Same guarded copy as PopupMenuPtrConsValRef. Both ptr and ptr2 hold _Pdest, so the delete in
    /// the finally block receives the destination twice.
    /// </summary>
    internal static unsafe void PopupMenuPtrConsVal(
        global::std.allocator_CBCMPopuMenu_ptr* _Alval,
        global::CBCMPopuMenu** _Pdest,
        global::CBCMPopuMenu** _Src)
    {
        global::CBCMPopuMenu** ptr;
        void* ptr2 = _Pdest;

        ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Pdest = *(int*)_Src;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// Identity helper that returns the slot address it is given.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataPtrAddressOf(global::CMenuData** _Val)
    {
        return _Val;
    }

    /// <summary>
    /// Copies the CMenuData pointer value into the slot at _Pdest, or does nothing for a null slot.
    /// The finally cleanup runs only if an exception occurs before flag is set.
    /// </summary>
    internal static unsafe void MenuDataPtrConsValRef(
        global::std.allocator_CMenuData_ptr* _Alval,
        global::CMenuData** _Pdest,
        global::CMenuData** _Src)
    {
        global::CMenuData** ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Pdest = *(int*)_Src;
                flag = true;
            }
        }
        finally
        {

            if (!flag)
            {
                Module1.delete(ptr, _Pdest);
            }
        }
    }

    /// <summary>
    /// Same guarded single-word copy as MenuDataPtrConsValRef. This is the variant
    /// MenuDataVectorPushBack uses for sources outside the vector.
    /// </summary>
    internal static unsafe void MenuDataPtrConsVal(
        global::std.allocator_CMenuData_ptr* _Alval,
        global::CMenuData** _Pdest,
        global::CMenuData** _Src)
    {
        global::CMenuData** ptr;
        void* ptr2 = _Pdest;

        ptr = _Pdest;
        bool flag = false;
        try
        {
            if (_Pdest == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Pdest = *(int*)_Src;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// Copies the range into _Dest with memmove, so overlapping ranges are handled, and returns the
    /// slot just past the last one written. For example, 3 elements move 12 bytes and the result is
    /// _Dest + 12.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataPtrMove(global::CMenuData** _First, global::CMenuData** _Last, global::CMenuData** _Dest)
    {
        // Shifting right before multiplying rounds the byte distance down to whole 4-byte
        // elements, so a stray remainder byte is not copied.
        uint num = (uint)(((int)_Last - (int)_First >> 2) * 4);
        memmove(_Dest, _First, num);
        return (global::CMenuData**)((int)num + (nint)_Dest);
    }

    /// <summary>
    /// Plain pointers need no destruction, so this range overload leaves memory as it is.
    /// </summary>
    internal static unsafe void MenuDataPtrDestroyRange(
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::std.allocator_CMenuData_ptr* _Al)
    {
    }

    /// <summary>
    /// memmove returns its destination, so the result equals _Ptr plus the bytes copied, one past
    /// the last moved element. The vector b is not read.
    /// </summary>
    internal static unsafe global::CBCMPopuMenu** PopupMenuVectorUmove(
        global::std.vector_CBCMPopuMenu_ptr* b,
        global::CBCMPopuMenu** _First,
        global::CBCMPopuMenu** _Last,
        global::CBCMPopuMenu** _Ptr)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return (global::CBCMPopuMenu**)((nint)memmove(_Ptr, _First, size) + (int)size);
    }

    /// <summary>
    /// No-op destroy for a range of plain pointers.
    /// </summary>
    internal static unsafe void PopupMenuPtrDestroyRange(
        global::CBCMPopuMenu** _First,
        global::CBCMPopuMenu** _Last,
        global::std.allocator_CBCMPopuMenu_ptr* _Al)
    {
    }

    /// <summary>
    /// Same move as PopupMenuVectorUmove for CMenuData pointers: memmove, then the end of the
    /// destination range is returned.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataVectorUmove(
        global::std.vector_CMenuData_ptr* b,
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::CMenuData** _Ptr)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return (global::CMenuData**)((nint)memmove(_Ptr, _First, size) + (int)size);
    }

    /// <summary>
    /// Writes *_Val into *_Ptr unless _Ptr is null. The allocator b is unused, and the finally
    /// block frees the slot only when the copy fails before flag is set.
    /// </summary>
    internal static unsafe void PopupMenuPtrAllocatorConstruct(
        global::std.allocator_CBCMPopuMenu_ptr* b,
        global::CBCMPopuMenu** _Ptr,
        global::CBCMPopuMenu** _Val)
    {
        global::CBCMPopuMenu** ptr;
        void* ptr2 = _Ptr;

        ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Ptr = *(int*)_Val;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// Same null-tolerant single-word construct as PopupMenuPtrAllocatorConstruct, for the
    /// CMenuData pointer allocator.
    /// </summary>
    internal static unsafe void MenuDataPtrAllocatorConstruct(
        global::std.allocator_CMenuData_ptr* b,
        global::CMenuData** _Ptr,
        global::CMenuData** _Val)
    {
        global::CMenuData** ptr;
        void* ptr2 = _Ptr;

        ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Ptr = *(int*)_Val;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// Forwarding is an identity for plain pointers.
    /// </summary>
    internal static unsafe global::CBCMPopuMenu** PopupMenuPtrForward(global::CBCMPopuMenu** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Reference form of the construct: it copies *_Val into a non-null _Ptr. Apart from passing
    /// _Ptr directly to delete, it behaves like PopupMenuPtrAllocatorConstruct.
    /// </summary>
    internal static unsafe void PopupMenuPtrAllocatorConstructRef(
        global::std.allocator_CBCMPopuMenu_ptr* b,
        global::CBCMPopuMenu** _Ptr,
        global::CBCMPopuMenu** _Val)
    {
        global::CBCMPopuMenu** ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Ptr = *(int*)_Val;
                flag = true;
            }
        }
        finally
        {

            if (!flag)
            {
                Module1.delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Const forwarding returns the pointer it is given.
    /// </summary>
    internal static unsafe global::CBCMPopuMenu** PopupMenuPtrForwardConst(global::CBCMPopuMenu** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Identity forwarding for CMenuData pointer slots.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataPtrForward(global::CMenuData** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Copies the pointer value into a non-null slot. A null slot is skipped and flag is still set,
    /// so no cleanup happens.
    /// </summary>
    internal static unsafe void MenuDataPtrAllocatorConstructRef(
        global::std.allocator_CMenuData_ptr* b,
        global::CMenuData** _Ptr,
        global::CMenuData** _Val)
    {
        global::CMenuData** ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Ptr = *(int*)_Val;
                flag = true;
            }
        }
        finally
        {

            if (!flag)
            {
                Module1.delete(ptr, _Ptr);
            }
        }
    }

    /// <summary>
    /// Returns _Arg unchanged.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataPtrForwardConst(global::CMenuData** _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns an empty tag value whose type matches the last parameter of the four-argument
    /// MenuDataPtrMove and MenuDataPtrDestroyRange. b and c are not read.
    /// </summary>
    internal static unsafe global::std._Scalar_ptr_iterator_tag MenuDataPtrPtrCat(
        global::CMenuData** b,
        global::CMenuData** c)
    {
        return default(global::std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// Tagged overload with the same body as the three-argument MenuDataPtrMove. The tag argument
    /// is ignored.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataPtrMove(
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::CMenuData** _Dest,
        global::std._Scalar_ptr_iterator_tag __unnamed003)
    {
        uint num = (uint)(((int)_Last - (int)_First >> 2) * 4);
        memmove(_Dest, _First, num);
        return (global::CMenuData**)((int)num + (nint)_Dest);
    }

    /// <summary>
    /// The tagged destroy over plain pointers does nothing, like its untagged form.
    /// </summary>
    internal static unsafe void MenuDataPtrDestroyRange(
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::std.allocator_CMenuData_ptr* _Al,
        global::std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Moves the pointer range with memmove and returns _Dest plus the byte count. The allocator is
    /// not used.
    /// </summary>
    internal static unsafe global::CBCMPopuMenu** PopupMenuPtrUninitializedMove(
        global::CBCMPopuMenu** _First,
        global::CBCMPopuMenu** _Last,
        global::CBCMPopuMenu** _Dest,
        global::std.allocator_CBCMPopuMenu_ptr* _Al)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return (global::CBCMPopuMenu**)((nint)memmove(_Dest, _First, size) + (int)size);
    }

    /// <summary>
    /// Produces an empty tag value of the type taken by the tagged PopupMenuPtrDestroyRange. Its
    /// arguments are ignored.
    /// </summary>
    internal static unsafe global::std._Scalar_ptr_iterator_tag PopupMenuPtrPtrCat(
        global::CBCMPopuMenu** b,
        global::CBCMPopuMenu** c)
    {
        return default(global::std._Scalar_ptr_iterator_tag);
    }

    internal static unsafe void PopupMenuPtrDestroyRange(
        global::CBCMPopuMenu** _First,
        global::CBCMPopuMenu** _Last,
        global::std.allocator_CBCMPopuMenu_ptr* _Al,
        global::std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    /// <summary>
    /// Same memmove-based move as PopupMenuPtrUninitializedMove, for CMenuData pointers.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataPtrUninitializedMove(
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::CMenuData** _Dest,
        global::std.allocator_CMenuData_ptr* _Al)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return (global::CMenuData**)((nint)memmove(_Dest, _First, size) + (int)size);
    }

    /// <summary>
    /// Allocator-free construct: copies *_Val into *_Ptr when _Ptr is non-null, with the same
    /// finally cleanup on an early exception.
    /// </summary>
    internal static unsafe void PopupMenuPtrConstruct(
        global::CBCMPopuMenu** _Ptr,
        global::CBCMPopuMenu** _Val)
    {
        global::CBCMPopuMenu** ptr;
        void* ptr2 = _Ptr;

        ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Ptr = *(int*)_Val;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// Copies one CMenuData pointer into a non-null slot and skips a null one.
    /// </summary>
    internal static unsafe void MenuDataPtrConstruct(
        global::CMenuData** _Ptr,
        global::CMenuData** _Val)
    {
        global::CMenuData** ptr;
        void* ptr2 = _Ptr;

        ptr = _Ptr;
        bool flag = false;
        try
        {
            if (_Ptr == null)
            {
                flag = true;
            }
            else
            {
                *(int*)_Ptr = *(int*)_Val;
                flag = true;
            }
        }
        finally
        {
            if (!flag)
            {
                Module1.delete(ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// Ignores b and returns null. The returned value's type matches the __unnamed004 parameter of
    /// PopupMenuPtrUninitMove.
    /// </summary>
    internal static unsafe global::CBCMPopuMenu** PopupMenuPtrValType(global::CBCMPopuMenu** b)
    {
        return null;
    }

    /// <summary>
    /// Only _First, _Last and _Dest take part: the byte count is rounded down to whole elements,
    /// the range is moved with memmove, and the end of the destination range is returned.
    /// </summary>
    internal static unsafe global::CBCMPopuMenu** PopupMenuPtrUninitMove(
        global::CBCMPopuMenu** _First,
        global::CBCMPopuMenu** _Last,
        global::CBCMPopuMenu** _Dest,
        global::std.allocator_CBCMPopuMenu_ptr* __unnamed003,
        global::CBCMPopuMenu** __unnamed004,
        global::std._Scalar_ptr_iterator_tag __unnamed005)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return (global::CBCMPopuMenu**)((nint)memmove(_Dest, _First, size) + (int)size);
    }

    /// <summary>
    /// Returns null regardless of b, with the pointer type that MenuDataPtrUninitMove accepts.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataPtrValType(global::CMenuData** b)
    {
        return null;
    }

    /// <summary>
    /// Moves (_Last - _First) rounded down to a multiple of 4 bytes and returns _Dest advanced by
    /// that many bytes. The last three arguments are ignored.
    /// </summary>
    internal static unsafe global::CMenuData** MenuDataPtrUninitMove(
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::CMenuData** _Dest,
        global::std.allocator_CMenuData_ptr* __unnamed003,
        global::CMenuData** __unnamed004,
        global::std._Scalar_ptr_iterator_tag __unnamed005)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return (global::CMenuData**)((nint)memmove(_Dest, _First, size) + (int)size);
    }

    /// <summary>
    /// Registers DestroyHsmErrorDlgStatics through _atexit_m so that it runs at exit.
    /// </summary>
    internal static unsafe void RegisterHsmErrorDlgCleanup()
    {
        _atexit_m(&DestroyHsmErrorDlgStatics);
    }

    /// <summary>
    /// Returns the int stored at +2200 of the frame without checking b for null.
    /// </summary>
    internal static unsafe int CVirtualWlBaseTrayFrame_GetStatus(global::CVirtualWlBaseTrayFrame* b)
    {
        return *(int*)((nint)b + 2200);
    }

    /// <summary>
    /// Reports the dialog runtime class from GetDialogClass as the base class.
    /// </summary>
    internal static unsafe global::CRuntimeClass* HsmErrorDlgGetBaseClass()
    {
        return Module1.GetDialogClass();
    }

    /// <summary>
    /// Empty body: no control values are exchanged through pDX.
    /// </summary>
    internal static unsafe void HsmErrorDlgDoDataExchange(
        global::IHSMErrorDlg* b,
        global::CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Returns the table produced by HsmErrorDlgGetThisMessageMap. The instance b is not used.
    /// </summary>
    internal static unsafe global::AFX_MSGMAP* HsmErrorDlgGetMessageMap(global::IHSMErrorDlg* b)
    {
        return HsmErrorDlgGetThisMessageMap();
    }

    /// <summary>
    /// Cancel goes straight to the base dialog's DialogOnCancel.
    /// </summary>
    internal static unsafe void HsmErrorDlgOnCancel(global::IHSMErrorDlg* b)
    {
        Module1.DialogOnCancel((global::CDialog*)b);
    }

    /// <summary>
    /// Base destruction runs first. Then, if an icon handle is stored at +172, it is destroyed and
    /// the field is zeroed, so a repeated call does not destroy the same handle twice.
    /// </summary>
    internal static unsafe void HsmErrorDlgOnDestroy(global::IHSMErrorDlg* b)
    {
        global::Module1.WndOnDestroy((global::CWnd*)b);
        uint num = (uint)*(int*)((nint)b + 172);
        if (num != 0)
        {
            DestroyIcon(num);
            *(int*)((nint)b + 172) = 0;
        }
    }

    /// <summary>
    /// The click point and flags are ignored, and only the default window processing runs.
    /// </summary>
    internal static unsafe void HsmErrorDlgOnLButtonDown(global::IHSMErrorDlg* b, uint nFlags, global::CPoint point)
    {
        Module1.WndDefault((global::CWnd*)b);
    }

    /// <summary>
    /// Timer 1001 is killed before any work, so a slow HsmErrorDlgRetry or HsmErrorDlgIsAdapterReady cannot stack further ticks. It
    /// is re-armed for 1000 ms only on the paths below. Other timer ids fall through to WndDefault alone.
    /// </summary>
    internal static unsafe void HsmErrorDlgOnTimer(global::IHSMErrorDlg* b, uint nIDEvent)
    {
        if (nIDEvent == 1001)
        {
            // +32 is the window handle, the same field WndGetSafeHwnd reads.
            KillTimer(*(int*)((nint)b + 32), 1001);
            // With the flag at +364 set, the timer is always re-armed. Otherwise retries continue
            // only while HsmErrorDlgIsAdapterReady returns 0, and a nonzero result ends the cycle.
            if (*(int*)((nint)b + 364) != 0)
            {
                HsmErrorDlgRetry(b);
                Sleep(100);
                SetTimer(*(int*)((nint)b + 32), 1001u, 1000u, 0);
            }
            else
            {
                HsmErrorDlgRetry(b);
                Sleep(100);
                // A zero result from the readiness check schedules another attempt after a further
                // 100 ms pause. Any other value leaves the timer stopped.
                if (HsmErrorDlgIsAdapterReady(b) == 0)
                {
                    Sleep(100);
                    SetTimer(*(int*)((nint)b + 32), 1001, 1000u, 0);
                }
            }
        }
        // Default processing runs for every timer id, including 1001 after its work.
        Module1.WndDefault((global::CWnd*)b);
    }

    /// <summary>
    /// Schedules DestroyHsmAdvancedPageStatics to run at exit through _atexit_m.
    /// </summary>
    internal static unsafe void RegisterHsmAdvancedPageCleanup()
    {
        _atexit_m(&DestroyHsmAdvancedPageStatics);
    }

    /// <summary>
    /// The base class of the advanced page is the dialog class returned by GetDialogClass.
    /// </summary>
    internal static unsafe global::CRuntimeClass* HsmAdvancedPageGetBaseClass()
    {
        return Module1.GetDialogClass();
    }

    internal static unsafe void HsmAdvancedPageDoDataExchange(
        global::HSMAdvancedPageDlg* b,
        global::CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Creates the brush stored at +180, runs HsmAdvancedPageCreatePages and HsmAdvancedPageCreateTabButtons, then asks for tab 0. Returning 1
    /// follows the MFC dialog-init convention.
    /// </summary>
    internal static unsafe int HsmAdvancedPageOnInitDialog(global::HSMAdvancedPageDlg* b)
    {
        // The base dialog initialisation runs first, and its return value is not used.
        global::Module1.BaseDlgOnInitDialog((global::CBaseDlg*)b);
        *(int*)((nint)b + 180) = CreateSolidBrush(14935011);
        Module1.HsmAdvancedPageCreatePages(b);
        Module1.HsmAdvancedPageCreateTabButtons(b);
        // HsmAdvancedPageOpenTabPage does nothing if +1264 already holds 0, so tab 0 only gets its show call here when
        // +1264 held another value.
        Module1.HsmAdvancedPageOpenTabPage(b, 0);
        return 1;
    }

    internal static unsafe global::AFX_MSGMAP* HsmAdvancedPageGetMessageMap(global::HSMAdvancedPageDlg* b)
    {
        return HsmAdvancedPageGetThisMessageMap();
    }

    /// <summary>
    /// Teardown here consists only of HsmAdvancedPageDeleteBrush.
    /// </summary>
    internal static unsafe void HsmAdvancedPageOnDestroy(global::HSMAdvancedPageDlg* b)
    {
        Module1.HsmAdvancedPageDeleteBrush(b);
    }

    /// <summary>
    /// Each tab handler maps its button to a fixed index from 0 to 5 and relies on
    /// HsmAdvancedPageOpenTabPage to ignore a repeat of the current tab.
    /// </summary>
    internal static unsafe void HsmAdvancedPageOnTab0(global::HSMAdvancedPageDlg* b)
    {
        Module1.HsmAdvancedPageOpenTabPage(b, 0);
    }

    internal static unsafe void HsmAdvancedPageOnTab1(global::HSMAdvancedPageDlg* b)
    {
        Module1.HsmAdvancedPageOpenTabPage(b, 1);
    }

    internal static unsafe void HsmAdvancedPageOnTab2(global::HSMAdvancedPageDlg* b)
    {
        Module1.HsmAdvancedPageOpenTabPage(b, 2);
    }

    internal static unsafe void HsmAdvancedPageOnTab3(global::HSMAdvancedPageDlg* b)
    {
        Module1.HsmAdvancedPageOpenTabPage(b, 3);
    }

    internal static unsafe void HsmAdvancedPageOnTab4(global::HSMAdvancedPageDlg* b)
    {
        Module1.HsmAdvancedPageOpenTabPage(b, 4);
    }

    internal static unsafe void HsmAdvancedPageOnTab5(global::HSMAdvancedPageDlg* b)
    {
        Module1.HsmAdvancedPageOpenTabPage(b, 5);
    }

    /// <summary>
    /// Switches the visible page to nOpenTabPage. The casts to uint reject negative values, since
    /// -1 becomes 0xFFFFFFFF, which is above 5, and asking for the tab already stored at +1264
    /// returns at once.
    /// </summary>
    internal static unsafe void HsmAdvancedPageOpenTabPage(global::HSMAdvancedPageDlg* b, int nOpenTabPage)
    {
        global::HSMAdvancedPageDlg* ptr;
        global::HSMAdvancedPageDlg* ptr2;

        // Every non-null slot of the six-entry array from +1240 to +1263 is passed to WndShowWindow with 0
        // before the chosen page gets 5. This way only one page ends up with 5 at a time.
        if (*(int*)((nint)b + 1264) != nOpenTabPage && (uint)nOpenTabPage <= 5)
        {
            // The six 4-byte slots are walked with a countdown from 6, moving ptr by 4 on each
            // pass.
            ptr = (global::HSMAdvancedPageDlg*)((nint)b + 1240);
            uint num = 6;
            do
            {
                uint num2 = (uint)*(int*)ptr;
                if (num2 != 0)
                {
                    Module1.WndShowWindow(num2, 0);
                }
                ptr = (global::HSMAdvancedPageDlg*)((nint)ptr + 4);
                num--;
            } while (num > 0);
            *(int*)((nint)b + 1264) = nOpenTabPage;
            // The six button objects are 176 bytes apart, starting at +184 and running through
            // +1064. All are released before the chosen one is pressed.
            Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)((nint)b + 184), false);
            Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)((nint)b + 360), false);
            Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)((nint)b + 536), false);
            Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)((nint)b + 712), false);
            // ptr2 and ptr keep the fifth and sixth button addresses for reuse in cases 4 and 5.
            ptr2 = (global::HSMAdvancedPageDlg*)((nint)b + 888);
            Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)ptr2, false);
            ptr = (global::HSMAdvancedPageDlg*)((nint)b + 1064);
            Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)ptr, false);
            // Each button's handle sits 32 bytes into its object (184 + 32 = 216), and each
            // receives message 243 with 0 before the chosen one receives 1.
            SendMessageW(*(int*)((nint)b + 216), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)b + 392), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)b + 568), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)b + 744), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)b + 920), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)b + 1096), 243u, 0u, 0);
            // Page window handles sit at +156 + 4 * index, so tab 3 shows the handle at +168.
            // Indexes outside 0 to 5 were already rejected above, so the switch needs no default.
            switch (nOpenTabPage)
            {
            case 0:
                SendMessageW(*(int*)((nint)b + 216), 243u, 1u, 0);
                Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)((nint)b + 184), true);
                Module1.WndShowWindow(*(int*)((nint)b + 156), 5);
                break;
            case 1:
                SendMessageW(*(int*)((nint)b + 392), 243u, 1u, 0);
                Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)((nint)b + 360), true);
                Module1.WndShowWindow(*(int*)((nint)b + 160), 5);
                break;
            case 2:
                SendMessageW(*(int*)((nint)b + 568), 243u, 1u, 0);
                Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)((nint)b + 536), true);
                Module1.WndShowWindow(*(int*)((nint)b + 164), 5);
                break;
            case 3:
                SendMessageW(*(int*)((nint)b + 744), 243u, 1u, 0);
                Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)((nint)b + 712), true);
                Module1.WndShowWindow(*(int*)((nint)b + 168), 5);
                break;
            case 4:
                SendMessageW(*(int*)((nint)b + 920), 243u, 1u, 0);
                Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)ptr2, true);
                Module1.WndShowWindow(*(int*)((nint)b + 172), 5);
                break;
            case 5:
                SendMessageW(*(int*)((nint)b + 1096), 243u, 1u, 0);
                Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)ptr, true);
                Module1.WndShowWindow(*(int*)((nint)b + 176), 5);
                break;
            }
            // All six button windows are invalidated so that both the released and the pressed
            // buttons repaint. The erase argument is 0.
            InvalidateRect(*(int*)((nint)b + 216), 0, 0);
            InvalidateRect(*(int*)((nint)b + 392), 0, 0);
            InvalidateRect(*(int*)((nint)b + 568), 0, 0);
            InvalidateRect(*(int*)((nint)b + 744), 0, 0);
            InvalidateRect(*(int*)((nint)b + 920), 0, 0);
            InvalidateRect(*(int*)((nint)b + 1096), 0, 0);
        }
    }

    /// <summary>
    /// Adds DestroyHsmClientInfoStatics to the exit-time callbacks through _atexit_m.
    /// </summary>
    internal static unsafe void RegisterHsmClientInfoCleanup()
    {
        _atexit_m(&DestroyHsmClientInfoStatics);
    }

    /// <summary>
    /// Thin wrapper that forwards all arguments to CWnd_MessageBox and returns its result.
    /// </summary>
    internal static unsafe int WndMessageBox(
        global::CWnd* b,
        char* lpszText,
        char* lpszCaption,
        uint nType)
    {
        return Module1.CWnd_MessageBox(b, lpszText, lpszCaption, nType);
    }

    /// <summary>
    /// Returns 1 when the status int at +676 is 0 and 0 otherwise. The read does not take the
    /// critical section that HsmClientInfoSetStatus uses.
    /// </summary>
    internal static unsafe int HsmClientInfoIsIdle(global::HSMAdvClientInfoDlg* b)
    {
        return (*(int*)((nint)b + 676) == 0) ? 1 : 0;
    }

    /// <summary>
    /// Returns the dialog class from GetDialogClass as the base runtime class.
    /// </summary>
    internal static unsafe global::CRuntimeClass* HsmClientInfoGetBaseClass()
    {
        return Module1.GetDialogClass();
    }

    /// <summary>
    /// Has no data exchange: pDX is not used.
    /// </summary>
    internal static unsafe void HsmClientInfoDoDataExchange(
        global::HSMAdvClientInfoDlg* b,
        global::CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Returns the table from HsmClientInfoGetThisMessageMap, independent of b.
    /// </summary>
    internal static unsafe global::AFX_MSGMAP* HsmClientInfoGetMessageMap(global::HSMAdvClientInfoDlg* b)
    {
        return HsmClientInfoGetThisMessageMap();
    }

    /// <summary>
    /// Timer 1 is stopped while HsmClientInfoRefreshList refreshes and then restarted for 5000 ms. A refresh that takes
    /// longer than the period therefore never overlaps the next one.
    /// </summary>
    internal static unsafe void HsmClientInfoOnTimer(global::HSMAdvClientInfoDlg* b, uint nIDEvent)
    {
        if (nIDEvent == 1)
        {
            KillTimer(*(int*)((nint)b + 32), 1);
            Module1.HsmClientInfoRefreshList(b);
            SetTimer(*(int*)((nint)b + 32), 1, 5000u, 0);
        }
        // Default processing follows for timer 1 and for any other id.
        Module1.WndDefault((global::CWnd*)b);
    }

    /// <summary>
    /// Starts from the base handler's brush and replaces it with the brush stored at +164 only for
    /// the control with id IDC_CLIENT_LIST or 1390. Every other control keeps the base brush.
    /// </summary>
    internal static unsafe global::HBRUSH__* HsmClientInfoOnCtlColor(
        global::HSMAdvClientInfoDlg* b,
        global::CDC* pDC,
        global::CWnd* pWnd,
        uint nCtlColor)
    {
        global::HBRUSH__* hBRUSH = Module1.WndOnCtlColor((global::CWnd*)b, pDC, pWnd, nCtlColor);
        if (Module1.WndGetDlgCtrlId(pWnd) == IDC_CLIENT_LIST || Module1.WndGetDlgCtrlId(pWnd) == 1390)
        {
            hBRUSH = (global::HBRUSH__*)*(int*)((nint)b + 164);
        }
        return hBRUSH;
    }

    /// <summary>
    /// The window argument c is ignored, and only the point is passed on to
    /// HsmClientInfoShowContextMenu.
    /// </summary>
    internal static unsafe void HsmClientInfoOnContextMenu(
        global::HSMAdvClientInfoDlg* b,
        global::CWnd* c,
        global::CPoint e)
    {
        Module1.HsmClientInfoShowContextMenu(b, e);
    }

    /// <summary>
    /// The critical section at +680 must already be initialised. It guards the write of the status
    /// value to +676.
    /// </summary>
    internal static unsafe void HsmClientInfoSetStatus(global::HSMAdvClientInfoDlg* b, global::HSMAdvClientInfoDlg.tagPEERINFO_STATUS eAction)
    {
        global::HSMAdvClientInfoDlg* ptr = (global::HSMAdvClientInfoDlg*)((nint)b + 680);
        EnterCriticalSection((global::_RTL_CRITICAL_SECTION*)ptr);
        *(int*)((nint)b + 676) = (int)eAction;
        LeaveCriticalSection((global::_RTL_CRITICAL_SECTION*)ptr);
    }

    /// <summary>
    /// Queries the list control at IDC_CLIENT_LIST with message 395 and continues only when the
    /// result is positive, so an empty list changes nothing. The result of message 398 becomes the
    /// position of the IDC_CLIENT_SCROLL control unless it is -1.
    /// </summary>
    internal static unsafe void HsmClientInfoSyncScrollBar(global::HSMAdvClientInfoDlg* b)
    {
        int num;
        global::CWnd* ptr = (global::CWnd*)Module1.WndGetDlgItem((global::CWnd*)b, IDC_CLIENT_LIST);
        if (SendMessageW(*(int*)((nint)ptr + 32), 395u, 0u, 0) > 0)
        {
            num = SendMessageW(*(int*)((nint)ptr + 32), 398u, 0u, 0);
            if (-1 != num)
            {
                // The scroll control's handle is read from +32 of the CWnd that WndGetDlgItem
                // returns, and the final argument 1 is passed through to SetScrollPos.
                SetScrollPos(*(int*)((nint)Module1.WndGetDlgItem((global::CWnd*)b, IDC_CLIENT_SCROLL) + 32), 2, num, 1);
            }
        }
    }

    /// <summary>
    /// Hides the dialog only when the int at +152 is nonzero. Otherwise no call is made.
    /// </summary>
    internal static unsafe void HsmClientInfoHide(global::HSMAdvClientInfoDlg* b)
    {
        if (*(int*)((nint)b + 152) != 0)
        {
            Module1.WndShowWindow((global::CWnd*)b, 0);
        }
    }

    /// <summary>
    /// The int at b is a GCHandle. Its target is replaced with VirtualAdapterRootGet(r) and no new handle is made,
    /// so b keeps owning the same handle slot.
    /// </summary>
    internal static unsafe global::gcroot_IVirtualWlAdapterObject* VirtualAdapterRootAssign(
        global::gcroot_IVirtualWlAdapterObject* b,
        global::gcroot_IVirtualWlAdapterObject* r)
    {
        System.Runtime.InteropServices.GCHandle gchandle = (GCHandle)new IntPtr(*(int*)b);
        gchandle.Target =Module1.VirtualAdapterRootGet(r);
        return b;
    }

    /// <summary>
    /// Registers DestroyHsmFolderSyncStatics with _atexit_m.
    /// </summary>
    internal static unsafe void RegisterHsmFolderSyncCleanup()
    {
        _atexit_m(&DestroyHsmFolderSyncStatics);
    }

    /// <summary>
    /// Null-safe read of the window handle at +32: a null b gives a null handle rather than a
    /// fault.
    /// </summary>
    internal static unsafe global::HWND__* WndGetSafeHwnd(global::CWnd* b)
    {
        int num;
        if (b == null)
        {
            num = 0;
        }
        else
        {
            num = *(int*)((nint)b + 32);
        }
        return (global::HWND__*)num;
    }

    /// <summary>
    /// The cursor arguments are ignored, and the result of WndDefault is returned.
    /// </summary>
    internal static unsafe int WndOnSetCursor(
        global::CWnd* b,
        global::CWnd* pWnd,
        uint nHitTest,
        uint message)
    {
        return Module1.WndDefault(b);
    }

    /// <summary>
    /// The base class is GetDialogClass's dialog runtime class.
    /// </summary>
    internal static unsafe global::CRuntimeClass* HsmFolderSyncGetBaseClass()
    {
        return Module1.GetDialogClass();
    }

    internal static unsafe void HsmFolderSyncDoDataExchange(
        global::HSMAdvFolderSyncDlg* b,
        global::CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Returns HsmFolderSyncGetThisMessageMap's table. b is not consulted.
    /// </summary>
    internal static unsafe global::AFX_MSGMAP* HsmFolderSyncGetMessageMap(global::HSMAdvFolderSyncDlg* b)
    {
        return HsmFolderSyncGetThisMessageMap();
    }

    /// <summary>
    /// Shows the window whose handle is stored at +1384 by passing 5 to WndShowWindow.
    /// </summary>
    internal static unsafe void HsmFolderSyncShowChildWindow(global::HSMAdvFolderSyncDlg* b)
    {
        Module1.WndShowWindow(*(int*)((nint)b + 1384), 5);
    }

    /// <summary>
    /// Flips bit 0 of the byte at +2140 and sets the button at +152 to match. For example, 0
    /// becomes 1 and the button is pressed, 1 becomes 0 and it is released, and a stored 2 becomes
    /// 3, which is nonzero, so the button is pressed.
    /// </summary>
    internal static unsafe void HsmFolderSyncToggleOption(global::HSMAdvFolderSyncDlg* b)
    {
        byte b2 = (byte)(*(byte*)((nint)b + 2140) ^ 1);
        *(byte*)((nint)b + 2140) = b2;
        if (b2 != 0)
        {
            Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)((nint)b + 152), true);
            return;
        }
        Module1.BcmBitmapButtonSetPressed((global::CBCMBitmapButton*)((nint)b + 152), false);
    }

    /// <summary>
    /// Closing only calls HsmFolderSyncHidePopupsIf with 1.
    /// </summary>
    internal static unsafe void HsmFolderSyncOnClose(global::HSMAdvFolderSyncDlg* b)
    {
        Module1.HsmFolderSyncHidePopupsIf(b, 1);
    }
}
