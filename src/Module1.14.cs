using System;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Returns the menu handle kept at offset 4. A null CMenu gives 0 instead of a fault, so
    /// callers may pass an unattached pointer.
    /// </summary>
    internal static unsafe global::HMENU__* ajrl(global::CMenu* b)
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
    /// Unlike ajrl, b must not be null here. The handle at offset 4 is read directly.
    /// </summary>
    internal static unsafe uint ajrm(global::CMenu* b, int nPos)
    {
        return GetMenuItemID(*(int*)((nint)b + 4), nPos);
    }

    internal static unsafe int ajrn(global::CMenu* b, uint nPosition, uint nFlags)
    {
        return RemoveMenu(*(int*)((nint)b + 4), nPosition, nFlags);
    }

    internal static unsafe global::CMenuData* ajro(global::CMenuData* b)
    {
        global::Module1.asew((global::ATL.ck*)b);
        return (b);
    }

    internal static unsafe void ajrp(global::CMenuData* b)
    {
        global::Module1.asex((global::ATL.ck*)b);
    }

    /// <summary>
    /// Destructor with a flags word: asex always runs, and bit 0 of c also frees the memory. A
    /// caller that passes 0 keeps ownership of the storage.
    /// </summary>
    internal static unsafe void* ajrt(global::CMenuData* b, uint c)
    {
        global::Module1.asex((global::ATL.ck*)b);
        if ((c & 1) != 0)
        {
            Module1.delete((void *)b);
        }
        return (b);
    }

    internal static unsafe global::std.fgh* ajry(global::std.fgh* b)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return (b);
    }

    /// <summary>
    /// Frees the buffer only when one exists, then zeroes all three pointers. A second call, or a
    /// call on an empty vector, does nothing harmful.
    /// </summary>
    internal static unsafe void ajrz(global::std.fgh* b)
    {
        if (*(int*)b != 0)
        {
            global::Module1.ashh((global::std._Container_base0*)b);
            global::Module1.delete(*(int*)b);
        }
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }

    /// <summary>
    /// Element count: (last - first) / 4. For example, first 0x1000 and last 0x100C give 3. An
    /// empty or never-allocated vector gives 0.
    /// </summary>
    internal static unsafe uint ajsa(global::std.fgh* b)
    {
        return (uint)((*(int*)((nint)b + 4) - *(int*)b) >> 2);
    }

    internal static unsafe global::CBCMPopuMenu** ajsb(global::std.fgh* b, uint _Pos)
    {
        return (global::CBCMPopuMenu**)((int)(_Pos * 4) + *(int*)b);
    }

    /// <summary>
    /// Appends one CBCMPopuMenu pointer. Layout at b: +0 first element, +4 one past the last
    /// element, +8 end of capacity, +12 allocator. Growth by one happens only when +4 equals +8.
    /// </summary>
    internal static unsafe void ajsc(global::std.fgh* b, global::CBCMPopuMenu** _Val)
    {
        uint num = (uint)(*(int*)((nint)b + 4));
        // When _Val points inside this vector's own buffer, its index is taken before ajsm may
        // reallocate, so the copy reads the element from the new buffer and not from freed memory.
        if ((uint)_Val >= num == false && (uint)(*(int*)b) <= (uint)_Val)
        {
            uint num2 = (uint)((int)((nint)_Val - *(int*)b) >> 2);
            if (num == *(int*)((nint)b + 8))
            {
                global::Module1.ajsm(b, 1);
            }
            global::Module1.ajtx((global::std.fgk*)((nint)b + 12), (global::CBCMPopuMenu**)*(int*)((nint)b + 4), (global::CBCMPopuMenu**)((int)(num2 * 4) + *(int*)b));
            *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + 4;
            return;
        }
        if (num == *(int*)((nint)b + 8))
        {
            global::Module1.ajsm(b, 1);
        }
        global::Module1.ajty((global::std.fgk*)((nint)b + 12), (global::CBCMPopuMenu**)*(int*)((nint)b + 4), _Val);
        *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + 4;
    }

    internal static unsafe global::std.fgi* ajsd(global::std.fgi* b)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return (b);
    }

    /// <summary>
    /// Same release as ajrz. Zeroing afterwards leaves the vector valid and empty.
    /// </summary>
    internal static unsafe void ajse(global::std.fgi* b)
    {
        if (*(int*)b != 0)
        {
            global::Module1.ashh((global::std._Container_base0*)b);
            global::Module1.delete(*(int*)b);
        }
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }

    /// <summary>
    /// Copies only the first-element pointer, which gives an iterator to the vector's beginning.
    /// </summary>
    internal static unsafe global::std.fgj* ajsf(global::std.fgi* b, global::std.fgj* c)
    {
        *(int*)c = *(int*)b;
        return (c);
    }

    internal static unsafe uint ajsg(global::std.fgi* b)
    {
        return (uint)((*(int*)((nint)b + 4) - *(int*)b) >> 2);
    }

    internal static unsafe global::CMenuData** ajsh(global::std.fgi* b, uint _Pos)
    {
        return (global::CMenuData**)((int)(_Pos * 4) + *(int*)b);
    }

    /// <summary>
    /// Same append as ajsc for the CMenuData pointer vector. The alias check on _Val has the same
    /// reason: the index survives a reallocation in ajsv and the raw pointer would not.
    /// </summary>
    internal static unsafe void ajsi(global::std.fgi* b, global::CMenuData** _Val)
    {
        uint num = (uint)(*(int*)((nint)b + 4));
        // An element of this vector is re-read through its index after a possible ajsv
        // reallocation.
        if ((uint)_Val >= num == false && (uint)(*(int*)b) <= (uint)_Val)
        {
            uint num2 = (uint)((int)((nint)_Val - *(int*)b) >> 2);
            if (num == *(int*)((nint)b + 8))
            {
                global::Module1.ajsv(b, 1);
            }
            global::Module1.ajua((global::std.fgm*)((nint)b + 12), (global::CMenuData**)*(int*)((nint)b + 4), (global::CMenuData**)((int)(num2 * 4) + *(int*)b));
            *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + 4;
            return;
        }
        if (num == *(int*)((nint)b + 8))
        {
            global::Module1.ajsv(b, 1);
        }
        global::Module1.ajub((global::std.fgm*)((nint)b + 12), (global::CMenuData**)*(int*)((nint)b + 4), _Val);
        *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + 4;
    }

    internal static unsafe bool ajsl(global::std.fgh* b, global::CBCMPopuMenu** _Ptr)
    {
        return (uint)_Ptr >= (uint)(*(int*)((nint)b + 4)) == false && (uint)(*(int*)b) <= (uint)_Ptr;
    }

    internal static unsafe void ajsn(global::std.fgh* b)
    {
        if (*(int*)b != 0)
        {
            global::Module1.ashh((global::std._Container_base0*)b);
            global::Module1.delete(*(int*)b);
        }
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }

    internal static unsafe void ajso(global::std.fgh* b, global::CBCMPopuMenu** c, global::CBCMPopuMenu** e)
    {
    }

    internal static unsafe global::std.fgo* ajsp(global::std.fgo* b, global::std.fgk* _Al)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return (b);
    }

    internal static unsafe void ajsq(global::std.fgo* b)
    {
    }

    internal static unsafe global::std.fgk* ajsr(global::std.fgk* b)
    {
        return (b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe global::std.fgk* ajsr(global::std.fgk* b, global::std.fgk* c)
    {
        return (b);
    }

    internal static unsafe void ajst(global::std.fgi* b, global::CMenuData** _First, global::CMenuData** _Last)
    {
    }

    internal static unsafe bool ajsu(global::std.fgi* b, global::CMenuData** _Ptr)
    {
        return (uint)_Ptr >= (uint)(*(int*)((nint)b + 4)) == false && (uint)(*(int*)b) <= (uint)_Ptr;
    }

    internal static unsafe void ajsw(global::std.fgi* b)
    {
        if (*(int*)b != 0)
        {
            global::Module1.ashh((global::std._Container_base0*)b);
            global::Module1.delete(*(int*)b);
        }
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
    }

    internal static unsafe void ajsx(global::std.fgi* b, global::CMenuData** c, global::CMenuData** e)
    {
    }

    internal static unsafe global::std.fgp* ajsy(global::std.fgp* b, global::std.fgm* _Al)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return (b);
    }

    internal static unsafe void ajsz(global::std.fgp* b)
    {
    }

    internal static unsafe global::std.fgm* ajta(global::std.fgm* b)
    {
        return (b);
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe global::std.fgm* ajta(global::std.fgm* b, global::std.fgm* c)
    {
        return (b);
    }

    internal static unsafe global::std.fgj* ajtb(global::std.fgj* b, global::CMenuData** _Parg, global::std._Container_base0 *_Pvector)
    {
        *(int*)b = (int)_Parg;
        return (b);
    }

    /// <summary>
    /// Moves the iterator by _Off elements. The shift by 2 scales to 4-byte slots, so _Off 3
    /// advances 12 bytes.
    /// </summary>
    internal static unsafe global::std.fgj* ajtc(global::std.fgj* b, int _Off)
    {
        *(int*)b = *(int*)b + (_Off << 2);
        return (b);
    }

    /// <summary>
    /// Capacity in elements, measured to the end-of-storage pointer at +8 and not to the last
    /// element.
    /// </summary>
    internal static unsafe uint ajte(global::std.fgh* b)
    {
        return (uint)((*(int*)((nint)b + 8) - *(int*)b) >> 2);
    }

    /// <summary>
    /// 1073741823 is 2^30 - 1, the largest count of 4-byte elements whose byte size still fits in
    /// 32 bits. ajth compares against the same constant.
    /// </summary>
    internal static unsafe uint ajtf(global::std.fgh* b)
    {
        return 1073741823;
    }

    internal static unsafe void ajtg(global::std.fgh* b, global::CBCMPopuMenu** _First, global::CBCMPopuMenu** _Last)
    {
    }

    /// <summary>
    /// New capacity is the old one plus half of it. For example, 8 becomes 12. If that would pass
    /// 1073741823, the result falls back to _Count. A request larger than the grown size always
    /// wins.
    /// </summary>
    internal static unsafe uint ajth(global::std.fgh* b, uint _Count)
    {
        uint num = (uint)((*(int*)((nint)b + 8) - *(int*)b) >> 2);
        uint num2 = num >> 1;
        uint num3;
        // Written as a subtraction so the check itself can't wrap past the 32-bit range.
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
    /// The count argument is ignored. The block is released by pointer alone.
    /// </summary>
    internal static unsafe void ajtj(global::std.fgk* b, global::CBCMPopuMenu** _Ptr, uint __unnamed001)
    {
        Module1.delete((void *)_Ptr);
    }

    internal static unsafe uint ajtl(global::std.fgi* b)
    {
        return (uint)((*(int*)((nint)b + 8) - *(int*)b) >> 2);
    }

    internal static unsafe uint ajtm(global::std.fgi* b)
    {
        return 1073741823;
    }

    /// <summary>
    /// Same growth rule as ajth for the CMenuData vector. For example, a capacity of 8 with _Count
    /// 9 gives 12, and with _Count 20 gives 20.
    /// </summary>
    internal static unsafe uint ajtn(global::std.fgi* b, uint _Count)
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

    internal static unsafe void ajtp(global::std.fgm* b, global::CMenuData** _Ptr, uint __unnamed001)
    {
        Module1.delete((void*)_Ptr);
    }

    internal static unsafe global::std.ffo* ajtq(global::std.ffo* b, global::CMenuData** _Parg, global::std._Container_base0* _Pvector)
    {
        *(int*)b = (int)_Parg;
        return (b);
    }

    internal static unsafe global::std.ffo* ajtr(global::std.ffo* b, int _Off)
    {
        *(int*)b = *(int*)b + (_Off << 2);
        return (b);
    }

    internal static unsafe global::CBCMPopuMenu** ajts(global::std.fgk* b, uint _Count)
    {
        return Module1.ajuh(_Count, 0);
    }

    internal static unsafe uint ajtt(global::std.fgk* b)
    {
        return 1073741823;
    }

    internal static unsafe global::CMenuData** ajtu(global::std.fgm* b, uint _Count)
    {
        return Module1.ajui(_Count, 0);
    }

    internal static unsafe uint ajtv(global::std.fgm* b)
    {
        return 1073741823;
    }

    internal static unsafe global::CBCMPopuMenu** ajtw(global::CBCMPopuMenu** _Val)
    {
        return (_Val);
    }

    /// <summary>
    /// Copies one pointer into raw storage. A null _Pdest is skipped. flag is set on both paths, so
    /// the finally block frees nothing in normal flow.
    /// </summary>
    internal static unsafe void ajtx(
        global::std.fgk* _Alval,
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
                Module1.delete((void *)ptr, (void *)_Pdest);
            }
        }
    }

    internal static unsafe void ajty(
        global::std.fgk* _Alval,
        global::CBCMPopuMenu** _Pdest,
        global::CBCMPopuMenu** _Src)
    {
        global::CBCMPopuMenu** ptr;
        void* ptr2 = (void *)_Pdest;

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
                Module1.delete((void*)ptr, ptr2);
            }
        }
    }

    internal static unsafe global::CMenuData** ajtz(global::CMenuData** _Val)
    {
        return (_Val);
    }

    internal static unsafe void ajua(
        global::std.fgm* _Alval,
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
                Module1.delete((void *)ptr, (void *)_Pdest);
            }
        }
    }

    internal static unsafe void ajub(
        global::std.fgm* _Alval,
        global::CMenuData** _Pdest,
        global::CMenuData** _Src)
    {
        global::CMenuData** ptr;
        void* ptr2 = (void *)_Pdest;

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
                Module1.delete((void*)ptr, ptr2);
            }
        }
    }

    /// <summary>
    /// memmove and not memcpy, because source and destination can overlap when elements shift
    /// inside one buffer. Returns one past the last written slot. For example, 3 pointers move 12
    /// bytes, so the result is _Dest + 12 bytes.
    /// </summary>
    internal static unsafe global::CMenuData** ajuc(global::CMenuData** _First, global::CMenuData** _Last, global::CMenuData** _Dest)
    {
        uint num = (uint)(((int)_Last - (int)_First >> 2) * 4);
        memmove((void *)_Dest, (void *)_First, num);
        return (global::CMenuData**)((int)num + (nint)_Dest);
    }

    internal static unsafe void ajud(
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::std.fgm* _Al)
    {
    }

    /// <summary>
    /// Overlap-safe move of a pointer range, returning the end of the destination range. An empty
    /// range moves 0 bytes and returns _Ptr.
    /// </summary>
    internal static unsafe global::CBCMPopuMenu** ajue(
        global::std.fgh* b,
        global::CBCMPopuMenu** _First,
        global::CBCMPopuMenu** _Last,
        global::CBCMPopuMenu** _Ptr)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return((global::CBCMPopuMenu**)((nint)memmove((void*)_Ptr, (void*)_First, size) + (int)size));
    }

    internal static unsafe void ajuf(
        global::CBCMPopuMenu** _First,
        global::CBCMPopuMenu** _Last,
        global::std.fgk* _Al)
    {
    }

    internal static unsafe global::CMenuData** ajug(
        global::std.fgi* b,
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::CMenuData** _Ptr)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return ((global::CMenuData**)((nint)memmove((void*)_Ptr, (void*)_First, size) + (int)size));
    }

    internal static unsafe void ajuj(
        global::std.fgk* b,
        global::CBCMPopuMenu** _Ptr,
        global::CBCMPopuMenu** _Val)
    {
        global::CBCMPopuMenu** ptr;
        void* ptr2 = (void *)_Ptr;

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
                Module1.delete((void*)ptr, ptr2);
            }
        }
    }

    internal static unsafe void ajuk(
        global::std.fgm* b,
        global::CMenuData** _Ptr,
        global::CMenuData** _Val)
    {
        global::CMenuData** ptr;
        void* ptr2 = (void *)_Ptr;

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
                Module1.delete((void*)ptr, ptr2);
            }
        }
    }

    internal static unsafe global::CBCMPopuMenu** ajul(global::CBCMPopuMenu** _Arg)
    {
        return (_Arg);
    }

    internal static unsafe void ajum(
        global::std.fgk* b,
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
                Module1.delete((void *)ptr, (void *)_Ptr);
            }
        }
    }

    internal static unsafe global::CBCMPopuMenu** ajun(global::CBCMPopuMenu** _Arg)
    {
        return (_Arg);
    }

    internal static unsafe global::CMenuData** ajuo(global::CMenuData** _Arg)
    {
        return (_Arg);
    }

    internal static unsafe void ajup(
        global::std.fgm* b,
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
                Module1.delete((void *)ptr, (void *)_Ptr);
            }
        }
    }

    internal static unsafe global::CMenuData** ajuq(global::CMenuData** _Arg)
    {
        return (_Arg);
    }

    internal static unsafe global::std._Scalar_ptr_iterator_tag ajur(
        global::CMenuData** b,
        global::CMenuData** c)
    {
        global::std._Scalar_ptr_iterator_tag result = default(global::std._Scalar_ptr_iterator_tag);
        return (result);
    }

    internal static unsafe global::CMenuData** ajuc(
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::CMenuData** _Dest,
        global::std._Scalar_ptr_iterator_tag __unnamed003)
    {
        uint num = (uint)(((int)_Last - (int)_First >> 2) * 4);
        memmove((void *)_Dest, (void *)_First, num);
        return (global::CMenuData**)((int)num + (nint)_Dest);
    }

    internal static unsafe void ajud(
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::std.fgm* _Al,
        global::std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe global::CBCMPopuMenu** ajus(
        global::CBCMPopuMenu** _First,
        global::CBCMPopuMenu** _Last,
        global::CBCMPopuMenu** _Dest,
        global::std.fgk* _Al)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return((global::CBCMPopuMenu**)((nint)memmove((void*)_Dest, (void*)_First, size) + (int)size));
    }

    internal static unsafe global::std._Scalar_ptr_iterator_tag ajut(
        global::CBCMPopuMenu** b,
        global::CBCMPopuMenu** c)
    {
        global::std._Scalar_ptr_iterator_tag result = default(global::std._Scalar_ptr_iterator_tag);
        return (result);
    }

    internal static unsafe void ajuf(
        global::CBCMPopuMenu** _First,
        global::CBCMPopuMenu** _Last,
        global::std.fgk* _Al,
        global::std._Scalar_ptr_iterator_tag __unnamed003)
    {
    }

    internal static unsafe global::CMenuData** ajuu(
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::CMenuData** _Dest,
        global::std.fgm* _Al)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return ((global::CMenuData**)((nint)memmove((void*)_Dest, (void*)_First, size) + (int)size));
    }

    internal static unsafe void ajuv(
        global::CBCMPopuMenu** _Ptr,
        global::CBCMPopuMenu** _Val)
    {
        global::CBCMPopuMenu** ptr;
        void* ptr2 = (void *)_Ptr;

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
                Module1.delete((void*)ptr, ptr2);
            }
        }
    }

    internal static unsafe void ajuw(
        global::CMenuData** _Ptr,
        global::CMenuData** _Val)
    {
        global::CMenuData** ptr;
        void* ptr2 = (void *)_Ptr;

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
                Module1.delete((void*)ptr, ptr2);
            }
        }
    }

    internal static unsafe global::CBCMPopuMenu** ajux(global::CBCMPopuMenu** b)
    {
        return null;
    }

    internal static unsafe global::CBCMPopuMenu** ajuy(
        global::CBCMPopuMenu** _First,
        global::CBCMPopuMenu** _Last,
        global::CBCMPopuMenu** _Dest,
        global::std.fgk* __unnamed003,
        global::CBCMPopuMenu** __unnamed004,
        global::std._Scalar_ptr_iterator_tag __unnamed005)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return((global::CBCMPopuMenu**)((nint)memmove((void*)_Dest, (void*)_First, size) + (int)size));
    }

    internal static unsafe global::CMenuData** ajuz(global::CMenuData** b)
    {
        return null;
    }

    internal static unsafe global::CMenuData** ajva(
        global::CMenuData** _First,
        global::CMenuData** _Last,
        global::CMenuData** _Dest,
        global::std.fgm* __unnamed003,
        global::CMenuData** __unnamed004,
        global::std._Scalar_ptr_iterator_tag __unnamed005)
    {
        uint size = (uint)(((int)_Last - (int)_First >> 2) * 4);
        return ((global::CMenuData**)((nint)memmove((void*)_Dest, (void*)_First, size) + (int)size));
    }

    internal static unsafe void ajwh()
    {
        _atexit_m((delegate*<void>)(&ajwi));
    }

    internal static unsafe int ajwl(global::CVirtualWlBaseTrayFrame* b)
    {
        return *(int*)((nint)b + 2200);
    }

    internal static unsafe global::CRuntimeClass* ajwm()
    {
        return Module1.asht();
    }

    internal static unsafe void ajws(
        global::IHSMErrorDlg* b,
        global::CDataExchange* pDX)
    {
    }

    internal static unsafe global::AFX_MSGMAP* ajwt(global::IHSMErrorDlg* b)
    {
        return ajwu();
    }

    internal static unsafe void ajww(global::IHSMErrorDlg* b)
    {
        Module1.asjj((global::CDialog*)b);
    }

    /// <summary>
    /// The icon handle is destroyed once and then zeroed, so a repeated call cannot destroy the
    /// same handle twice.
    /// </summary>
    internal static unsafe void ajwx(global::IHSMErrorDlg* b)
    {
        global::Module1.asji((global::CWnd*)b);
        uint num = (uint)(*(int*)((nint)b + 172));
        if (num != 0)
        {
            DestroyIcon(num);
            *(int*)((nint)b + 172) = 0;
        }
    }

    internal static unsafe void ajxa(global::IHSMErrorDlg* b, uint nFlags, global::CPoint point)
    {
        Module1.asfz((global::CWnd*)b);
    }

    /// <summary>
    /// Timer 1001 is killed before any work, so a slow ajxc or ajxd cannot stack further ticks. It
    /// is re-armed for 1000 ms only on the paths below. Other timer ids fall through to asfz alone.
    /// </summary>
    internal static unsafe void ajxb(global::IHSMErrorDlg* b, uint nIDEvent)
    {
        if (nIDEvent == 1001)
        {
            KillTimer(*(int*)((nint)b + 32), 1001);
            // With the flag at +364 set, the timer is always re-armed. Otherwise retries continue
            // only while ajxd returns 0, and a nonzero result ends the cycle.
            if (*(int*)((nint)b + 364) != 0)
            {
                ajxc(b);
                Sleep(100);
                SetTimer(*(int*)((nint)b + 32), 1001u, 1000u, 0);
            }
            else
            {
                ajxc(b);
                Sleep(100);
                if (ajxd(b) == 0)
                {
                    Sleep(100);
                    SetTimer(*(int*)((nint)b + 32), 1001, 1000u, 0);
                }
            }
        }
        Module1.asfz((global::CWnd*)b);
    }

    internal static unsafe void ajyk()
    {
        _atexit_m((delegate*<void>)(&ajyl));
    }

    internal static unsafe global::CRuntimeClass* ajyo()
    {
        return Module1.asht();
    }

    internal static unsafe void ajyu(
        global::HSMAdvancedPageDlg* b,
        global::CDataExchange* pDX)
    {
    }

    /// <summary>
    /// Creates the brush stored at +180, runs ajzi and ajza, then asks for tab 0. Returning 1
    /// follows the MFC dialog-init convention.
    /// </summary>
    internal static unsafe int ajyv(global::HSMAdvancedPageDlg* b)
    {
        global::Module1.aahs((global::CBaseDlg*)b);
        *(int*)((nint)b + 180) = CreateSolidBrush(14935011);
        Module1.ajzi(b);
        Module1.ajza(b);
        // ajzh does nothing if +1264 already holds 0, so tab 0 only gets its show call here when
        // +1264 held another value.
        Module1.ajzh(b, 0);
        return 1;
    }

    internal static unsafe global::AFX_MSGMAP* ajyw(global::HSMAdvancedPageDlg* b)
    {
        return ajyx();
    }

    internal static unsafe void ajyz(global::HSMAdvancedPageDlg* b)
    {
        Module1.ajyy(b);
    }

    internal static unsafe void ajzb(global::HSMAdvancedPageDlg* b)
    {
        Module1.ajzh(b, 0);
    }

    internal static unsafe void ajzc(global::HSMAdvancedPageDlg* b)
    {
        Module1.ajzh(b, 1);
    }

    internal static unsafe void ajzd(global::HSMAdvancedPageDlg* b)
    {
        Module1.ajzh(b, 2);
    }

    internal static unsafe void ajze(global::HSMAdvancedPageDlg* b)
    {
        Module1.ajzh(b, 3);
    }

    internal static unsafe void ajzf(global::HSMAdvancedPageDlg* b)
    {
        Module1.ajzh(b, 4);
    }

    internal static unsafe void ajzg(global::HSMAdvancedPageDlg* b)
    {
        Module1.ajzh(b, 5);
    }

    /// <summary>
    /// Switches the visible tab. Requests equal to the current tab at +1264 are ignored. So are
    /// values outside 0..5: the unsigned cast turns a negative index into a large value that fails
    /// the check.
    /// </summary>
    internal static unsafe void ajzh(global::HSMAdvancedPageDlg* b, int nOpenTabPage)
    {
        global::HSMAdvancedPageDlg* ptr;
        global::HSMAdvancedPageDlg* ptr2;

        // Every non-null slot of the six-entry array from +1240 to +1263 is passed to asfc with 0
        // before the chosen page gets 5. This way only one page ends up with 5 at a time.
        if (*(int*)((nint)b + 1264) != nOpenTabPage && (uint)nOpenTabPage <= 5)
        {
            ptr = (global::HSMAdvancedPageDlg*)((nint)b + 1240);
            uint num = 6;
            do
            {
                uint num2 = (uint)(*(int*)ptr);
                if (num2 != 0)
                {
                    Module1.asfc(num2, 0);
                }
                ptr = (global::HSMAdvancedPageDlg*)((nint)ptr + 4);
                num--;
            } while (num > 0);
            *(int*)((nint)b + 1264) = nOpenTabPage;
            Module1.ajne((global::CBCMBitmapButton*)((nint)b + 184), false);
            Module1.ajne((global::CBCMBitmapButton*)((nint)b + 360), false);
            Module1.ajne((global::CBCMBitmapButton*)((nint)b + 536), false);
            Module1.ajne((global::CBCMBitmapButton*)((nint)b + 712), false);
            ptr2 = (global::HSMAdvancedPageDlg*)((nint)b + 888);
            Module1.ajne((global::CBCMBitmapButton*)ptr2, false);
            ptr = (global::HSMAdvancedPageDlg*)((nint)b + 1064);
            Module1.ajne((global::CBCMBitmapButton*)ptr, false);
            // Message 243 is BM_SETCHECK. All six buttons are set to unchecked (wParam 0) first,
            // and then only the chosen one is set to checked (wParam 1) in the switch.
            SendMessageW(*(int*)((nint)b + 216), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)b + 392), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)b + 568), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)b + 744), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)b + 920), 243u, 0u, 0);
            SendMessageW(*(int*)((nint)b + 1096), 243u, 0u, 0);
            switch (nOpenTabPage)
            {
            case 0:
                SendMessageW(*(int*)((nint)b + 216), 243u, 1u, 0);
                Module1.ajne((global::CBCMBitmapButton*)((nint)b + 184), true);
                Module1.asfc(*(int*)((nint)b + 156), 5);
                break;
            case 1:
                SendMessageW(*(int*)((nint)b + 392), 243u, 1u, 0);
                Module1.ajne((global::CBCMBitmapButton*)((nint)b + 360), true);
                Module1.asfc(*(int*)((nint)b + 160), 5);
                break;
            case 2:
                SendMessageW(*(int*)((nint)b + 568), 243u, 1u, 0);
                Module1.ajne((global::CBCMBitmapButton*)((nint)b + 536), true);
                Module1.asfc(*(int*)((nint)b + 164), 5);
                break;
            case 3:
                SendMessageW(*(int*)((nint)b + 744), 243u, 1u, 0);
                Module1.ajne((global::CBCMBitmapButton*)((nint)b + 712), true);
                Module1.asfc(*(int*)((nint)b + 168), 5);
                break;
            case 4:
                SendMessageW(*(int*)((nint)b + 920), 243u, 1u, 0);
                Module1.ajne((global::CBCMBitmapButton*)ptr2, true);
                Module1.asfc(*(int*)((nint)b + 172), 5);
                break;
            case 5:
                SendMessageW(*(int*)((nint)b + 1096), 243u, 1u, 0);
                Module1.ajne((global::CBCMBitmapButton*)ptr, true);
                Module1.asfc(*(int*)((nint)b + 176), 5);
                break;
            }
            // All six buttons are invalidated, not only the old and new one, so none keeps a stale
            // checked look.
            InvalidateRect(*(int*)((nint)b + 216), 0, 0);
            InvalidateRect(*(int*)((nint)b + 392), 0, 0);
            InvalidateRect(*(int*)((nint)b + 568), 0, 0);
            InvalidateRect(*(int*)((nint)b + 744), 0, 0);
            InvalidateRect(*(int*)((nint)b + 920), 0, 0);
            InvalidateRect(*(int*)((nint)b + 1096), 0, 0);
        }
    }

    internal static unsafe void akaq()
    {
        _atexit_m((delegate*<void>)(&akar));
    }

    internal static unsafe int akas(
        global::CWnd* b,
        char* lpszText,
        char* lpszCaption,
        uint nType)
    {
        return Module1.asuh(b, lpszText, lpszCaption, nType);
    }

    /// <summary>
    /// Returns 1 only while the status at +676 is 0. This read does not take the lock at +680.
    /// </summary>
    internal static unsafe int akav(global::HSMAdvClientInfoDlg* b)
    {
        return (*(int*)((nint)b + 676) == 0) ? 1 : 0;
    }

    internal static unsafe global::CRuntimeClass* akaw()
    {
        return Module1.asht();
    }

    internal static unsafe void akbc(
        global::HSMAdvClientInfoDlg* b,
        global::CDataExchange* pDX)
    {
    }

    internal static unsafe global::AFX_MSGMAP* akbd(global::HSMAdvClientInfoDlg* b)
    {
        return akbe();
    }

    /// <summary>
    /// Timer 1 is stopped while akbv refreshes and then restarted for 5000 ms. A refresh that takes
    /// longer than the period therefore never overlaps the next one.
    /// </summary>
    internal static unsafe void akbi(global::HSMAdvClientInfoDlg* b, uint nIDEvent)
    {
        if (nIDEvent == 1)
        {
            KillTimer(*(int*)((nint)b + 32), 1);
            Module1.akbv(b);
            SetTimer(*(int*)((nint)b + 32), 1, 5000u, 0);
        }
        Module1.asfz((global::CWnd*)b);
    }

    /// <summary>
    /// Controls 1389 and 1390 get the brush held at +164. All others keep the brush from the base
    /// handler.
    /// </summary>
    internal static unsafe global::HBRUSH__* akbl(
        global::HSMAdvClientInfoDlg* b,
        global::CDC* pDC,
        global::CWnd* pWnd,
        uint nCtlColor)
    {
        global::HBRUSH__* hBRUSH = Module1.ashs((global::CWnd*)b, pDC, pWnd, nCtlColor);
        if (Module1.ashr(pWnd) == 1389 || Module1.ashr(pWnd) == 1390)
        {
            hBRUSH = (global::HBRUSH__*)*(int*)((nint)b + 164);
        }
        return (hBRUSH);
    }

    internal static unsafe void akbn(
        global::HSMAdvClientInfoDlg* b,
        global::CWnd* c,
        global::CPoint e)
    {
        Module1.akbo(b, e);
    }

    /// <summary>
    /// The status at +676 is written under the critical section at +680. Other writers must take
    /// the same lock.
    /// </summary>
    internal static unsafe void akbp(global::HSMAdvClientInfoDlg* b, global::HSMAdvClientInfoDlg.tagPEERINFO_STATUS eAction)
    {
        global::HSMAdvClientInfoDlg* ptr = (global::HSMAdvClientInfoDlg*)((nint)b + 680);
        EnterCriticalSection((global::_RTL_CRITICAL_SECTION*)ptr);
        *(int*)((nint)b + 676) = (int)eAction;
        LeaveCriticalSection((global::_RTL_CRITICAL_SECTION*)ptr);
    }

    /// <summary>
    /// Mirrors the list box's first visible row into scroll bar control 1417. Message 395 is
    /// LB_GETCOUNT and 398 is LB_GETTOPINDEX. An empty list, or a top index of -1 (LB_ERR), leaves
    /// the scroll position unchanged.
    /// </summary>
    internal static unsafe void akca(global::HSMAdvClientInfoDlg* b)
    {
        int num;
        global::CWnd* ptr = (global::CWnd*)Module1.asez((global::CWnd*)b, 1389);
        if (SendMessageW((*(int*)((nint)ptr + 32)), 395u, 0u, 0) > 0)
        {
            num = SendMessageW((*(int*)((nint)ptr + 32)), 398u, 0u, 0);
            if (-1 != num)
            {
                // Bar 2 is SB_CTL, which addresses the scroll bar control itself. The last
                // argument 1 redraws it at once.
                SetScrollPos(*(int*)((nint)Module1.asez((global::CWnd*)b, 1417) + 32), 2, num, 1);
            }
        }
    }

    /// <summary>
    /// Acts only when the window handle at +152 is nonzero, so a window that isn't created is left
    /// alone.
    /// </summary>
    internal static unsafe void akcb(global::HSMAdvClientInfoDlg* b)
    {
        if (*(int*)((nint)b + 152) != 0)
        {
            Module1.asfc((global::CWnd*)b, 0);
        }
    }

    /// <summary>
    /// The int at b is a GCHandle. Its target is replaced with acvq(r) and no new handle is made,
    /// so b keeps owning the same handle slot.
    /// </summary>
    internal static unsafe global::atv* acvp(
        global::atv* b,
        global::atv* r)
    {
        IntPtr intPtr = new IntPtr(*(int*)b);
        System.Runtime.InteropServices.GCHandle gchandle = (GCHandle)intPtr;
        gchandle.Target =Module1.acvq(r);
        return b;
    }

    internal static unsafe void akdi()
    {
        _atexit_m((delegate*<void>)(&akdj));
    }

    /// <summary>
    /// Null-safe window handle read from +32. A null CWnd gives 0.
    /// </summary>
    internal static unsafe global::HWND__* akdk(global::CWnd* b)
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

    internal static unsafe int akdl(
        global::CWnd* b,
        global::CWnd* pWnd,
        uint nHitTest,
        uint message)
    {
        return Module1.asfz(b);
    }

    internal static unsafe global::CRuntimeClass* akdo()
    {
        return Module1.asht();
    }

    internal static unsafe void akdu(
        global::HSMAdvFolderSyncDlg* b,
        global::CDataExchange* pDX)
    {
    }

    internal static unsafe global::AFX_MSGMAP* akdv(global::HSMAdvFolderSyncDlg* b)
    {
        return akdw();
    }

    internal static unsafe void akec(global::HSMAdvFolderSyncDlg* b)
    {
        Module1.asfc(*(int*)((nint)b + 1384), 5);
    }

    /// <summary>
    /// Flips the option byte at +2140 and sets the button at +152 to match. XOR with 1 only toggles
    /// cleanly while the byte holds 0 or 1.
    /// </summary>
    internal static unsafe void akee(global::HSMAdvFolderSyncDlg* b)
    {
        byte b2 = (byte)(*(byte*)((nint)b + 2140) ^ 1);
        *(byte*)((nint)b + 2140) = b2;
        if (b2 != 0)
        {
            Module1.ajne((global::CBCMBitmapButton*)((nint)b + 152), true);
            return;
        }
        Module1.ajne((global::CBCMBitmapButton*)((nint)b + 152), false);
    }

    internal static unsafe void akeh(global::HSMAdvFolderSyncDlg* b)
    {
        Module1.aker(b, 1);
    }
}
