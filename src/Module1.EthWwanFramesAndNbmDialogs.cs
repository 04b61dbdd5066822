/*
 * Holds native-layout helpers for the tray icons and two dialogs. These are a growable array of
 * CTrayFrame pointers, GC handle slots that let native structures hold managed remoting objects,
 * handlers for the Eth and WWan tray frames and for two NBM dialogs, and thin wrappers over GDI
 * and window calls. Structs are reached through raw byte offsets with 4-byte pointers, so the
 * vector is three 32-bit words (first, last, end) with its allocator at offset 12.
 * TrayFrameVectorPushBack reserves space when full, copies one pointer through the construct
 * helpers and advances last. Window wrappers read the window handle at offset 32, and
 * device-context wrappers read the handle at offset 4 or 8.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1 {
    /// <summary>
    /// wParam and lParam are not read, and the work is handed to MainFrameRefreshTrayFrames.
    /// </summary>
    internal static unsafe int MainFrameOnRefreshTrays(CMainFrame* self, uint wParam, int lParam) {
        MainFrameRefreshTrayFrames(self);
        // The result is always 1, whatever MainFrameRefreshTrayFrames does.
        return 1;
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe WLRemoting.IServerAppObject ServerAppGcRootGet(gcroot_IServerAppObject* self) {
        // The first 32 bits of the slot hold a GCHandle value. It is turned back into a handle and
        // its Target is cast to IServerAppObject, which gives null for a null target and throws
        // InvalidCastException for an object of another type.
        IntPtr handlePtr = new System.IntPtr(*(int*)self);
        GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        return (WLRemoting.IServerAppObject)handle.Target;
    }
    
    /// <summary>
    /// Sets first, last and end to zero, which is the empty state. Capacity ((end - first) &gt;&gt;
    /// 2) is then 0, and TrayFrameVectorDestruct skips the delete.
    /// </summary>
    internal static unsafe std.vector_CTrayFrame_ptr* TrayFrameVectorConstruct(std.vector_CTrayFrame_ptr* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    
    internal static unsafe void TrayFrameVectorDestruct(std.vector_CTrayFrame_ptr* self) {
        // Only the pointer array is freed, and only when first is non-null; the CTrayFrame objects
        // the elements point to are not deleted here. Zeroing all three words afterwards restores
        // the empty state, so a second call does nothing.
        if (*(int*)self != 0) {
            ContainerBaseOrphanAll((std._Container_base0*)self);
            delete(*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }

    /// <summary>
    /// Appends one CTrayFrame pointer. Each element takes 4 bytes, so last moves forward by 4 per
    /// push, and the storage end at offset 8 marks when the buffer is full.
    /// </summary>
    internal static unsafe void TrayFrameVectorPushBack(std.vector_CTrayFrame_ptr* self, CTrayFrame** _Val) {
        uint last = (uint)(*(int*)((nint)self + 4));
        int isInside;
        // _Val counts as inside when first <= _Val < last, the same test as TrayFrameVectorInside.
        // Example: with first 0x1000 and last 0x100C, 0x1008 is inside and 0x100C is not.
        if (!(((nuint)(nint)_Val) >= last) && !(((uint)(*(int*)self)) > ((nuint)(nint)_Val))) {
            isInside = 1;
        }
        else {
            isInside = 0;
        }
        if ((byte)isInside != 0) {
            // The element index is taken before TrayFrameVectorReserve runs, because growing can move the buffer and
            // leave _Val dangling. The copy is then read from the same index in the new buffer.
            // Example: first 0x1000 and _Val 0x1008 give index 2, read later from newFirst + 8.
            uint index = (uint)(int)(((nint)_Val - *(int*)self) >> 2);
            // A full buffer has last equal to the storage end; TrayFrameVectorReserve is asked for room for one more
            // element before the slot at last is written.
            if ((int)last == *(int*)((nint)self + 8)) {
                TrayFrameVectorReserve(self, 1u);
            }
            // Both the destination (the slot at last) and the source (first + index * 4) are read
            // from self after any reserve, so they refer to the current buffer.
            TrayFrameConsVal(((std.allocator_CTrayFrame_ptr*)((nint)self + 12)), (CTrayFrame**)(*(int*)((nint)self + 4)), (CTrayFrame**)((int)(index * 4u) + *(int*)self));
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 4;
        }
        else {
            // _Val lies outside the buffer, so growing cannot affect it and it is read directly
            // after any TrayFrameVectorReserve.
            if ((int)last == *(int*)((nint)self + 8)) {
                TrayFrameVectorReserve(self, 1u);
            }
            TrayFrameConsValConst(((std.allocator_CTrayFrame_ptr*)((nint)self + 12)), (CTrayFrame**)(*(int*)((nint)self + 4)), _Val);
            *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 4;
        }
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TrayFrameIteratorNotEqual(std.vector_CTrayFrame_ptr_const_iterator* self, std.vector_CTrayFrame_ptr_const_iterator* _Right) {
        // Iterators compare only their element pointer in the first 32 bits, and
        // TrayFrameIteratorEqual is the exact negation of this test.
        return *(int*)self != *(int*)_Right;
    }
    
    internal static unsafe void TrayFrameVectorOrphanRange(std.vector_CTrayFrame_ptr* self, CTrayFrame** _First, CTrayFrame** _Last) {
    }
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TrayFrameVectorInside(std.vector_CTrayFrame_ptr* self, CTrayFrame** _Ptr) {
        int isInside;
        // This is a half-open test against [first, last). A pointer equal to last, or one into
        // spare capacity between last and end, returns false.
        if (!(((nuint)(nint)_Ptr) >= (uint)(*(int*)((nint)self + 4))) && !(((uint)(*(int*)self)) > ((nuint)(nint)_Ptr))) {
            isInside = 1;
        }
        else {
            isInside = 0;
        }
        return (byte)isInside != 0;
    }
    
    internal static unsafe void TrayFrameVectorTidy(std.vector_CTrayFrame_ptr* self) {
        // Same release as TrayFrameVectorDestruct: free when first is non-null, then zero first, last and end so
        // repeating the call is harmless.
        if (*(int*)self != 0) {
            ContainerBaseOrphanAll((std._Container_base0*)self);
            delete(*(int*)self);
        }
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
    }
    
    /// <summary>
    /// Empty body: elements are plain pointers, so removing a range does no per-element teardown
    /// and leaves the pointed-to frames alone.
    /// </summary>
    internal static unsafe void TrayFrameVectorDestroyRange(std.vector_CTrayFrame_ptr* self, CTrayFrame** _First, CTrayFrame** _Last) {
    }
    
    /// <summary>
    /// Builds the empty first/last/end triple, and _Al is not read.
    /// </summary>
    internal static unsafe std._Vector_val_CTrayFrame_ptr* TrayFrameVectorValConstruct(std._Vector_val_CTrayFrame_ptr* self, std.allocator_CTrayFrame_ptr* _Al) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        *(int*)((nint)self + 8) = 0;
        return self;
    }
    
    internal static unsafe void TrayFrameVectorValDestruct(std._Vector_val_CTrayFrame_ptr* self) {
    }
    
    
    /// <summary>
    /// Neither allocator constructor writes to self, and the copying overload ignores other.
    /// </summary>
    internal static unsafe std.allocator_CTrayFrame_ptr* TrayFrameAllocatorConstruct(std.allocator_CTrayFrame_ptr* self) {
        return self;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.allocator_CTrayFrame_ptr* TrayFrameAllocatorConstruct(std.allocator_CTrayFrame_ptr* self, std.allocator_CTrayFrame_ptr* other) {
        return self;
    }
        
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool TrayFrameIteratorEqual(std.vector_CTrayFrame_ptr_const_iterator* self, std.vector_CTrayFrame_ptr_const_iterator* _Right) {
        return *(int*)self == *(int*)_Right;
    }
    
    
    internal static unsafe uint TrayFrameVectorCapacity(std.vector_CTrayFrame_ptr* self) {
        // Capacity in elements is the byte span end - first shifted right by 2. Example: first
        // 0x1000 and end 0x1018 span 24 bytes, which gives 6.
        return (uint)((*(int*)((nint)self + 8) - *(int*)self) >> 2);
    }

    
    internal static unsafe uint TrayFrameVectorMaxSize(std.vector_CTrayFrame_ptr* self) {
        // 1073741823 is 2^30 - 1, the largest count whose size at 4 bytes each (4294967292) still
        // fits in a 32-bit unsigned value. TrayFrameAllocatorMaxSize returns the same figure.
        return 1073741823U;
    }

    
    /// <summary>
    /// Picks the next capacity: 1.5 times the current one, or _Count when that is larger.
    /// </summary>
    internal static unsafe uint TrayFrameVectorGrowTo(std.vector_CTrayFrame_ptr* self, uint _Count) {
        uint grown;
        uint capacity = (uint)((*(int*)((nint)self + 8) - *(int*)self) >> 2);
        uint half = capacity >> 1;
        // Checks whether capacity + half would pass 1073741823 without computing the sum, which
        // could wrap. On overflow grown is 0, so _Count alone is returned. Example: capacity 10
        // gives half 5 and grown 15, so a request of 12 returns 15 and a request of 20 returns 20.
        // Capacity 0 or 1 gives grown 0 or 1, so _Count wins.
        if (1073741823U - half < capacity) {
            grown = 0;
        }
        else {
            grown = half + capacity;
        }
        uint result = grown;
        if (grown < _Count) {
            result = _Count;
        }
        return result;
    }

    internal static unsafe void TrayFrameAllocatorDeallocate(std.allocator_CTrayFrame_ptr* self, CTrayFrame** _Ptr, uint count) {
        // count is ignored, and the whole block from TrayFrameAllocatorAllocate is released with
        // delete.
        delete((void*)_Ptr);
    }
    
    
    internal static unsafe CTrayFrame** TrayFrameAllocatorAllocate(std.allocator_CTrayFrame_ptr* self, uint _Count) {
        return StdAllocateTrayFramePtrs(_Count, 0);
    }
    
    
    internal static unsafe uint TrayFrameAllocatorMaxSize(std.allocator_CTrayFrame_ptr* self) {
        return 1073741823U;
    }
    
    internal static unsafe CTrayFrame** TrayFrameAddressOf(CTrayFrame** _Val) {
        return _Val;
    }
    
    /// <summary>
    /// Copies one 4-byte pointer from _Src into _Pdest. A null _Pdest skips the copy but still
    /// counts as constructed. The finally releases the slot only if the copy threw, because
    /// constructed is set right after it. TrayFrameConsValConst, TrayFrameAllocatorConstructAt,
    /// TrayFrameAllocatorConstructForward and TrayFrameConstruct follow the same pattern.
    /// </summary>
    internal static unsafe void TrayFrameConsVal(std.allocator_CTrayFrame_ptr* _Alval, CTrayFrame** _Pdest, CTrayFrame** _Src) {
        CTrayFrame** target = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *(int*)_Pdest = *(int*)_Src;
            }
            constructed = true;
        }
        finally {
            if (!constructed) {
                delete((void*)target, (void*)_Pdest);
            }
        }
    }
    
    internal static unsafe void TrayFrameConsValConst(std.allocator_CTrayFrame_ptr* _Alval, CTrayFrame** _Pdest, CTrayFrame** _Src) {
        CTrayFrame** target;
        void* memory = _Pdest;
        target = _Pdest;
        bool constructed = false;
        try {
            if (_Pdest != null) {
                *(int*)_Pdest = *(int*)_Src;
            }
            constructed = true;
        }
        finally {
            if (!constructed) {
                delete((void*)target, memory);
            }
        }
    }
    
    
    /// <summary>
    /// Moves the range with memmove, which copes with overlapping source and destination, and
    /// returns the end of the written range. The byte count is the span rounded down to whole
    /// 4-byte elements. Example: 3 pointers give 12 bytes, and _Dest + 12 is returned.
    /// </summary>
    internal static unsafe CTrayFrame** TrayFrameMove(CTrayFrame** _First, CTrayFrame** _Last, CTrayFrame** _Dest) {
        uint size = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        memmove((void*)_Dest, (void*)_First, size);
        return (CTrayFrame**)((int)size + (nint)_Dest);
    }
    
    
    internal static unsafe void TrayFrameDestroyRange(CTrayFrame** _First, CTrayFrame** _Last, std.allocator_CTrayFrame_ptr* _Al) {
    }
    
    
    /// <summary>
    /// Uses the same byte count as TrayFrameMove. memmove returns its destination, so adding size
    /// gives _Ptr + size.
    /// </summary>
    internal static unsafe CTrayFrame** TrayFrameVectorUmove(std.vector_CTrayFrame_ptr* self, CTrayFrame** _First, CTrayFrame** _Last, CTrayFrame** _Ptr) {
        uint size = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (CTrayFrame**)((nint)memmove((void*)_Ptr, (void*)_First, size) + (int)size);
    }
    
    internal static unsafe void TrayFrameAllocatorConstructAt(std.allocator_CTrayFrame_ptr* self, CTrayFrame** _Ptr, CTrayFrame** _Val) {
        CTrayFrame** target;
        void* memory = _Ptr;
        target = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = *(int*)_Val;
            }
            constructed = true;
        }
        finally {
            if (!constructed) {
                delete((void*)target, memory);
            }
        }
    }
    
    
    internal static unsafe CTrayFrame** TrayFrameForward(CTrayFrame** _Arg) {
        return _Arg;
    }

    internal static unsafe void TrayFrameAllocatorConstructForward(std.allocator_CTrayFrame_ptr* self, CTrayFrame** _Ptr, CTrayFrame** _Val) {
        CTrayFrame** target = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = *(int*)_Val;
            }
            constructed = true;
        }
        finally {
            if (!constructed) {
                delete((void*)target, (void*)_Ptr);
            }
        }
    }
    
    
    internal static unsafe CTrayFrame** TrayFrameForwardRef(CTrayFrame** _Arg) {
        return _Arg;
    }
    
    
    internal static unsafe std._Scalar_ptr_iterator_tag TrayFramePtrCat(CTrayFrame** self, CTrayFrame** other) {
        return default(std._Scalar_ptr_iterator_tag);
    }

    /// <summary>
    /// This overload takes an iterator tag that is not read, and its result matches the
    /// three-argument TrayFrameMove.
    /// </summary>
    internal static unsafe CTrayFrame** TrayFrameMove(CTrayFrame** _First, CTrayFrame** _Last, CTrayFrame** _Dest, std._Scalar_ptr_iterator_tag iteratorTag) {
        uint size = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        memmove((void*)_Dest, (void*)_First, size);
        return (CTrayFrame**)((int)size + (nint)_Dest);
    }
    
    internal static unsafe void TrayFrameDestroyRange(CTrayFrame** _First, CTrayFrame** _Last, std.allocator_CTrayFrame_ptr* _Al, std._Scalar_ptr_iterator_tag iteratorTag) {
    }
    
    /// <summary>
    /// Same computation as TrayFrameVectorUmove, and the allocator argument is not read.
    /// </summary>
    internal static unsafe CTrayFrame** TrayFrameUninitializedMove(CTrayFrame** _First, CTrayFrame** _Last, CTrayFrame** _Dest, std.allocator_CTrayFrame_ptr* _Al) {
        uint size = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (CTrayFrame**)((nint)memmove((void*)_Dest, (void*)_First, size) + (int)size);
    }

    internal static unsafe void TrayFrameConstruct(CTrayFrame** _Ptr, CTrayFrame** _Val) {
        CTrayFrame** target;
        void* memory = _Ptr;
        target = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                *(int*)_Ptr = *(int*)_Val;
            }
            constructed = true;
        }
        finally {
            if (!constructed) {
                delete((void*)target, memory);
            }
        }
    }
    
    
    /// <summary>
    /// Returns null whatever self holds.
    /// </summary>
    internal static unsafe CTrayFrame** TrayFrameValType(CTrayFrame** self) {
        return null;
    }
    
    
    /// <summary>
    /// Same computation again, and the allocator, value tag and iterator tag are not read.
    /// </summary>
    internal static unsafe CTrayFrame** TrayFrameUninitMove(CTrayFrame** _First, CTrayFrame** _Last, CTrayFrame** _Dest, std.allocator_CTrayFrame_ptr* allocator, CTrayFrame** valueTag, std._Scalar_ptr_iterator_tag iteratorTag) {
        uint size = (uint)(int)((((nint)_Last - (nint)_First) >> 2) * 4);
        return (CTrayFrame**)((nint)memmove((void*)_Dest, (void*)_First, size) + (int)size);
    }

    
    internal static unsafe void RegisterNbmErrorDlgCleanup() {
        // DestroyNbmErrorDlgStatics is registered with _atexit_m to run when the module shuts down.
        _atexit_m(&DestroyNbmErrorDlgStatics);
    }

    
    /// <summary>
    /// Both NBM dialogs report the class from GetDialogClass as their base.
    /// </summary>
    internal static unsafe CRuntimeClass* NbmErrorDlgGetBaseClass() {
        return GetDialogClass();
    }
    
    
    /// <summary>
    /// Empty body, so a data exchange pass moves no values in either direction.
    /// </summary>
    internal static unsafe void NbmErrorDlgDoDataExchange(NBMErrorDlg* self, CDataExchange* pDX) {
    }
    
    internal static unsafe AFX_MSGMAP* NbmErrorDlgGetMessageMap(NBMErrorDlg* self) {
        return NbmErrorDlgGetThisMessageMap();
    }
    
    internal static unsafe void NbmErrorDlgOnCancel(NBMErrorDlg* self) {
        DialogOnCancel(((CDialog*)self));
    }
    
    internal static unsafe void NbmErrorDlgOnDestroy(NBMErrorDlg* self) {
        WndOnDestroy(((CWnd*)self));
        // The base handler runs first. Then the icon handle at offset 168, if set, is destroyed
        // and the slot is zeroed, so a repeated destroy does not release it twice.
        uint icon = (uint)(*(int*)((nint)self + 168));
        if (icon != 0) {
            DestroyIcon(icon);
            *(int*)((nint)self + 168) = 0;
        }
    }

    
    /// <summary>
    /// Mouse clicks and timer events both fall through to WndDefault, so the error dialog adds no
    /// handling of its own.
    /// </summary>
    internal static unsafe void NbmErrorDlgOnLButtonDown(NBMErrorDlg* self, uint nFlags, CPoint point) {
        WndDefault(((CWnd*)self));
    }

    
    internal static unsafe void NbmErrorDlgOnTimer(NBMErrorDlg* self, uint nIDEvent) {
        WndDefault(((CWnd*)self));
    }
    
    /// <summary>
    /// Same registration as RegisterNbmErrorDlgCleanup, for DestroyNbmOptionsDlgStatics.
    /// </summary>
    internal static unsafe void RegisterNbmOptionsDlgCleanup() {
        _atexit_m(&DestroyNbmOptionsDlgStatics);
    }
    
    
    internal static unsafe CRuntimeClass* NbmOptionsDlgGetBaseClass() {
        return GetDialogClass();
    }
    
    
    internal static unsafe void NbmOptionsDlgDoDataExchange(NBMOptionsDlg* self, CDataExchange* pDX) {
    }
    
    internal static unsafe AFX_MSGMAP* NbmOptionsDlgGetMessageMap(NBMOptionsDlg* self) {
        return NbmOptionsDlgGetThisMessageMap();
    }
    
    /// <summary>
    /// The steps run in this order: base dialog setup, NbmOptionsDlgLoadOptions, the bitmap
    /// buttons, NbmOptionsDlgSetupOwnerDrawControls and last NbmOptionsDlgUpdateControls. The final
    /// call therefore runs after the options are loaded and every control is configured.
    /// </summary>
    internal static unsafe int NbmOptionsDlgOnInitDialog(NBMOptionsDlg* self) {
        BaseDlgOnInitDialog(((CBaseDlg*)self));
        NbmOptionsDlgLoadOptions(self);
        // Control 1313 is shown through WndShowWindow with 5 before it is subclassed as the bitmap
        // button stored at offset 696.
        WndShowWindow(WndGetDlgItem(((CWnd*)self), 1313), 5);
        NBMOptionsDlg* headerButton = (NBMOptionsDlg*)((nint)self + 696);
        BcmBitmapButtonSubclassDlgItem(((CBCMBitmapButton*)headerButton), 1313u, ((CWnd*)self));
        // Only two bitmap IDs are given and the last two are 0. Text drawing is switched off for
        // this button, unlike the buttons below.
        BitmapButtonLoadBitmaps(((CBitmapButton*)headerButton), 2308, 2309, 0, 0);
        BcmBitmapButtonSetResizeBitmap(((CBCMBitmapButton*)headerButton), true);
        BcmBitmapButtonSetDrawText(((CBCMBitmapButton*)headerButton), false);
        *(int*)((nint)self + 680) = CreateSolidBrush(3355443u);
        // The buttons at offsets 328 and 504 get identical setup for controls 1518 and 1519: the
        // same four bitmap IDs, resizing, text drawing and BcmBitmapButtonSetTextColorWhite
        // enabled.
        NBMOptionsDlg* firstButton = (NBMOptionsDlg*)((nint)self + 328);
        BcmBitmapButtonSubclassDlgItem(((CBCMBitmapButton*)firstButton), 1518u, ((CWnd*)self));
        BitmapButtonLoadBitmaps(((CBitmapButton*)firstButton), 168, 168, 2310, 2311);
        BcmBitmapButtonSetResizeBitmap(((CBCMBitmapButton*)firstButton), true);
        BcmBitmapButtonSetDrawText(((CBCMBitmapButton*)firstButton), true);
        BcmBitmapButtonSetTextColorWhite(((CBCMBitmapButton*)firstButton), true);
        NBMOptionsDlg* secondButton = (NBMOptionsDlg*)((nint)self + 504);
        BcmBitmapButtonSubclassDlgItem(((CBCMBitmapButton*)secondButton), 1519u, ((CWnd*)self));
        BitmapButtonLoadBitmaps(((CBitmapButton*)secondButton), 168, 168, 2310, 2311);
        BcmBitmapButtonSetResizeBitmap(((CBCMBitmapButton*)secondButton), true);
        BcmBitmapButtonSetDrawText(((CBCMBitmapButton*)secondButton), true);
        BcmBitmapButtonSetTextColorWhite(((CBCMBitmapButton*)secondButton), true);
        NbmOptionsDlgSetupOwnerDrawControls(self);
        NbmOptionsDlgUpdateControls(self);
        // Returns 1, which in MFC lets the dialog manager set the initial focus.
        return 1;
    }
    
    internal static unsafe void NbmOptionsDlgOnCloseButton(NBMOptionsDlg* self) {
        DialogOnCancel(((CDialog*)self));
    }
    
    internal static unsafe void NbmOptionsDlgOnDestroy(NBMOptionsDlg* self) {
        WndOnDestroy(((CWnd*)self));
        // Mirrors the error dialog's destroy handler, with the icon handle at offset 692.
        uint icon = (uint)(*(int*)((nint)self + 692));
        if (icon != 0) {
            DestroyIcon(icon);
            *(int*)((nint)self + 692) = 0;
        }
    }
    
    internal static unsafe void NbmOptionsDlgOnLButtonDown(NBMOptionsDlg* self, uint nFlags, CPoint point) {
        // Capture is released before message 161 with wParam 2 is sent synchronously to the
        // dialog's own window handle at offset 32. WndDefault then runs for the original click.
        ReleaseCapture();
        SendMessageW(*(int*)((nint)self + 32), 161u, 2u, 0);
        WndDefault(((CWnd*)self));
    }
    
    internal static unsafe HBRUSH__* NbmOptionsDlgOnCtlColor(NBMOptionsDlg* self, CDC* pDC, CWnd* pWnd, uint nCtlColor) {
        // Colour handling is left entirely to WndOnCtlColor.
        return WndOnCtlColor(((CWnd*)self), pDC, pWnd, nCtlColor);
    }
    
    /// <summary>
    /// Ten static controls get 13 OR-ed into their GetWindowLongW index -16 value. Control 1513
    /// becomes a bitmap button at offset 152 with the same setup as 1518 and 1519. OR-ing keeps
    /// existing bits, so repeat calls leave the value unchanged. Each control's window handle is
    /// read at offset 32 of the CWnd returned by WndGetDlgItem.
    /// </summary>
    internal static unsafe void NbmOptionsDlgSetupOwnerDrawControls(NBMOptionsDlg* self) {
        NBMOptionsDlg* button;
        CStatic* label1459 = (CStatic*)(WndGetDlgItem(((CWnd*)self), 1459));
        int style1459 = GetWindowLongW(*(int*)((nint)label1459 + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)label1459 + 32), -16, style1459);
        button = (NBMOptionsDlg*)((nint)self + 152);
        BcmBitmapButtonSubclassDlgItem(((CBCMBitmapButton*)button), 1513u, ((CWnd*)self));
        BitmapButtonLoadBitmaps(((CBitmapButton*)button), 168, 168, 2310, 2311);
        BcmBitmapButtonSetResizeBitmap(((CBCMBitmapButton*)button), true);
        BcmBitmapButtonSetDrawText(((CBCMBitmapButton*)button), true);
        BcmBitmapButtonSetTextColorWhite(((CBCMBitmapButton*)button), true);
        CStatic* label1514 = (CStatic*)(WndGetDlgItem(((CWnd*)self), 1514));
        int style1514 = GetWindowLongW(*(int*)((nint)label1514 + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)label1514 + 32), -16, style1514);
        CStatic* label1516 = (CStatic*)(WndGetDlgItem(((CWnd*)self), 1516));
        int style1516 = GetWindowLongW(*(int*)((nint)label1516 + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)label1516 + 32), -16, style1516);
        CStatic* label1517 = (CStatic*)(WndGetDlgItem(((CWnd*)self), 1517));
        int style1517 = GetWindowLongW(*(int*)((nint)label1517 + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)label1517 + 32), -16, style1517);
        CStatic* label1520 = (CStatic*)(WndGetDlgItem(((CWnd*)self), 1520));
        int style1520 = GetWindowLongW(*(int*)((nint)label1520 + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)label1520 + 32), -16, style1520);
        CStatic* label1515 = (CStatic*)(WndGetDlgItem(((CWnd*)self), 1515));
        int style1515 = GetWindowLongW(*(int*)((nint)label1515 + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)label1515 + 32), -16, style1515);
        CStatic* label1523 = (CStatic*)(WndGetDlgItem(((CWnd*)self), 1523));
        int style1523 = GetWindowLongW(*(int*)((nint)label1523 + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)label1523 + 32), -16, style1523);
        CStatic* label1532 = (CStatic*)(WndGetDlgItem(((CWnd*)self), 1532));
        int style1532 = GetWindowLongW(*(int*)((nint)label1532 + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)label1532 + 32), -16, style1532);
        CStatic* label1534 = (CStatic*)(WndGetDlgItem(((CWnd*)self), 1534));
        int style1534 = GetWindowLongW(*(int*)((nint)label1534 + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)label1534 + 32), -16, style1534);
        CStatic* label1521 = (CStatic*)(WndGetDlgItem(((CWnd*)self), 1521));
        int style1521 = GetWindowLongW(*(int*)((nint)label1521 + 32), -16) | 13;
        SetWindowLongW(*(int*)((nint)label1521 + 32), -16, style1521);
    }
    
    
    /// <summary>
    /// Registers DestroyEthTrayFrameStatics with _atexit_m, as the dialog registrations do.
    /// </summary>
    internal static unsafe void RegisterEthTrayFrameCleanup() {
        _atexit_m(&DestroyEthTrayFrameStatics);
    }
    
    /// <summary>
    /// The ID is cut to its low 16 bits before both the resource lookup and LoadMenuW. Example:
    /// 0x10081 becomes 0x0081, which is 129.
    /// </summary>
    internal static unsafe int MenuLoadMenu(CMenu* self, uint nIDResource) {
        ushort resourceId = (ushort)nIDResource;
        return MenuAttach(self, LoadMenuW(AfxFindResourceHandle(resourceId, 4), resourceId));
    }
    
    internal static unsafe int adwg(CTrayFrame* self) {
        return 0;
    }
    
    internal static unsafe void adwh(CTrayFrame* self) {
    }
    
    
    /// <summary>
    /// Both tray frame kinds report TrayFrameGetThisClass as their base class.
    /// </summary>
    internal static unsafe CRuntimeClass* EthTrayFrameGetBaseClass() {
        return TrayFrameGetThisClass();
    }
    
    
    internal static unsafe AFX_MSGMAP* EthTrayFrameGetMessageMap(CEthTrayFrame* self) {
        return EthTrayFrameGetThisMessageMap();
    }
    
    internal static unsafe void EthTrayFrameLoadMenu(CEthTrayFrame* self) {
        // Loads menu resource 129 and attaches it to the CMenu embedded at offset 120.
        // WWanTrayFrameLoadMenu does the same.
        MenuAttach((CMenu*)((nint)self + 120), LoadMenuW(AfxFindResourceHandle((ushort)129, 4), (ushort)129));
    }
    
    internal static unsafe int EthTrayFrameUpdateIcon(CEthTrayFrame* self) {
        // Returns whatever TrayFrameUpdateIconAndSucceed returns, while the WWan counterpart
        // returns nothing from its base call.
        return TrayFrameUpdateIconAndSucceed(((CTrayFrame*)self));
    }
    
    /// <summary>
    /// Link and radio changes are ignored for this frame kind. The WWan frame forwards both to
    /// WWanTrayFrameOnStateChanged.
    /// </summary>
    internal static unsafe void EthTrayFrameOnLinkChanged(CEthTrayFrame* self, int bLinkUp) {
    }
    
    internal static unsafe void EthTrayFrameOnRadioChanged(CEthTrayFrame* self, int bLinkUp) {
    }
    
    internal static unsafe HICON__* EthTrayFrameGetIcon(CEthTrayFrame* self) {
        // The no-argument overload passes the stored value at offset 2200 as LinkIsUp.
        return EthTrayFrameGetIcon(self, *(int*)((nint)self + 2200));
    }
    
    internal static unsafe HICON__* EthTrayFrameGetIcon(CEthTrayFrame* self, int LinkIsUp) {
        HICON__* icon = null;
        // When the link is up, the icon comes from a table of 4-byte handles at offset 1168,
        // indexed by TrayFrameGetLinkIconIndex. Example: index 3 reads offset 1180. When the link is down, entry 0 is
        // returned only while the flag at offset 2308 is set, and otherwise null.
        if (LinkIsUp != 0) {
            icon = (HICON__*)(*(int*)((int)TrayFrameGetLinkIconIndex(((CTrayFrame*)self)) * 4 + ((nint)self) + 1168));
        }
        else if (*(int*)((nint)self + 2308) != 0) {
            icon = (HICON__*)(*(int*)((nint)self + 1168));
        }
        return icon;
    }
    
    internal static unsafe void EthTrayFrameOnLButtonUp(CEthTrayFrame* self, uint nFlags, CPoint point) {
        // Posts message 33770 to the frame's window handle at offset 32 and returns without
        // waiting for it to be handled. The WWan frame posts the same message.
        PostMessageW(*(int*)((nint)self + 32), 33770u, 0u, 0);
    }
    
    internal static unsafe void EthTrayFrameOnClickTaskBarIcon(CEthTrayFrame* self) {
        // Runs TrayFrameDoDefaultAction with argument 5, and the WWan frame passes the same value.
        TrayFrameDoDefaultAction(((CTrayFrame*)self), 5);
    }
    
    
    internal static unsafe CRuntimeClass* WWanTrayFrameGetBaseClass() {
        return TrayFrameGetThisClass();
    }
    
    
    internal static unsafe AFX_MSGMAP* WWanTrayFrameGetMessageMap(CWWanTrayFrame* self) {
        return WWanTrayFrameGetThisMessageMap();
    }
    
    internal static unsafe void WWanTrayFrameLoadMenu(CWWanTrayFrame* self) {
        MenuAttach((CMenu*)((nint)self + 120), LoadMenuW(AfxFindResourceHandle((ushort)129, 4), (ushort)129));
    }
    
    internal static unsafe void WWanTrayFrameUpdateIcon(CWWanTrayFrame* self) {
        TrayFrameUpdateTrayIcon(((CTrayFrame*)self));
    }
    
    internal static unsafe void WWanTrayFrameOnLinkChanged(CWWanTrayFrame* self, int bLinkUp) {
        // Both notifications go to WWanTrayFrameOnStateChanged and differ only in the IRTYPE. This one reports link
        // state.
        WWanTrayFrameOnStateChanged(self, bLinkUp, IRTYPE.IRTYPE_LINK);
    }
    
    internal static unsafe void WWanTrayFrameOnRadioChanged(CWWanTrayFrame* self, int bLinkUp) {
        WWanTrayFrameOnStateChanged(self, bLinkUp, IRTYPE.IRTYPE_RADIO);
    }
    
    internal static unsafe HICON__* WWanTrayFrameGetIcon(CWWanTrayFrame* self) {
        return WWanTrayFrameGetIcon(self, *(int*)((nint)self + 2200));
    }
    
    /// <summary>
    /// Same lookup as EthTrayFrameGetIcon: the table at offset 1168 when the link is up, and entry
    /// 0 only while offset 2308 is non-zero.
    /// </summary>
    internal static unsafe HICON__* WWanTrayFrameGetIcon(CWWanTrayFrame* self, int LinkIsUp) {
        HICON__* icon = null;
        if (LinkIsUp != 0) {
            icon = (HICON__*)(*(int*)((int)TrayFrameGetLinkIconIndex(((CTrayFrame*)self)) * 4 + ((nint)self) + 1168));
        }
        else if (*(int*)((nint)self + 2308) != 0) {
            icon = (HICON__*)(*(int*)((nint)self + 1168));
        }
        return icon;
    }
    
    internal static unsafe void WWanTrayFrameOnLButtonUp(CWWanTrayFrame* self, uint nFlags, CPoint point) {
        PostMessageW(*(int*)((nint)self + 32), 33770u, 0u, 0);
    }
    
    internal static unsafe void WWanTrayFrameOnClickTaskBarIcon(CWWanTrayFrame* self) {
        TrayFrameDoDefaultAction(((CTrayFrame*)self), 5);
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe gcroot_IEthAdapterObject* EthAdapterGcRootConstruct(gcroot_IEthAdapterObject* self) {
        // A normal handle with a null target is allocated here, and its value goes into the 32-bit
        // slot at offset 0. The slot holds this same handle until EthAdapterGcRootDestruct frees it, and EthAdapterGcRootAssign only
        // replaces the target.
        IntPtr handlePtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)self = (int)handlePtr.ToPointer();
        return self;
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void EthAdapterGcRootDestruct(gcroot_IEthAdapterObject* self) {
        IntPtr handlePtr = new System.IntPtr(*(int*)self);
        GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        // After Free the slot is zeroed. A later EthAdapterGcRootAssign or EthAdapterGcRootGet then converts zero to a GCHandle,
        // which throws InvalidOperationException rather than touching a freed handle.
        handle.Free();
        *(int*)self = 0;
    }
    
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe gcroot_IEthAdapterObject* EthAdapterGcRootAssign(gcroot_IEthAdapterObject* self, WLRemoting.IEthAdapterObject t) {
        // Only the handle's Target changes. The 32-bit slot keeps the same value, and the previous
        // object is no longer held by this slot.
        IntPtr handlePtr = new System.IntPtr(*(int*)self);
        GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Target = t;
        return self;
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe WLRemoting.IEthAdapterObject EthAdapterGcRootGet(gcroot_IEthAdapterObject* self) {
        // A null target returns null, and a target of another type throws InvalidCastException at
        // the cast.
        IntPtr handlePtr = new System.IntPtr(*(int*)self);
        GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        return (WLRemoting.IEthAdapterObject)handle.Target;
    }
    
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe gcroot_IWWanAdapterObject* WWanAdapterGcRootConstruct(gcroot_IWWanAdapterObject* self) {
        // Same pattern as EthAdapterGcRootConstruct, for the wide-area adapter object.
        IntPtr handlePtr = (nint)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(int*)self = (int)handlePtr.ToPointer();
        return self;
    }
    
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void WWanAdapterGcRootDestruct(gcroot_IWWanAdapterObject* self) {
        // As in EthAdapterGcRootDestruct, the handle is freed and the slot is zeroed.
        IntPtr handlePtr = new System.IntPtr(*(int*)self);
        GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Free();
        *(int*)self = 0;
    }
    
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe gcroot_IWWanAdapterObject* WWanAdapterGcRootAssign(gcroot_IWWanAdapterObject* self, WLRemoting.IWWanAdapterObject t) {
        IntPtr handlePtr = new System.IntPtr(*(int*)self);
        GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        handle.Target = t;
        return self;
    }
    
    [System.Security.SecuritySafeCritical]
    internal static unsafe WLRemoting.IWWanAdapterObject WWanAdapterGcRootGet(gcroot_IWWanAdapterObject* self) {
        IntPtr handlePtr = new System.IntPtr(*(int*)self);
        GCHandle handle = (System.Runtime.InteropServices.GCHandle)handlePtr;
        return (WLRemoting.IWWanAdapterObject)handle.Target;
    }
    
    internal static unsafe int WcsToMbsz(sbyte* mbstr, char* wcstr, uint count) {
        // A non-null output buffer with count 0 returns 0 without converting. A null buffer with
        // count 0 reaches WideCharToMultiByte, which then reports the byte count needed. A length
        // of -1 makes the conversion stop at the input's terminator and include it.
        if (count == 0 && mbstr != null) {
            return 0;
        }
        return WideCharToMultiByte(3u, 0u, wcstr, -1, mbstr, (int)count, 0, 0);
    }
    
    internal static unsafe CSize* SizeConstruct(CSize* self, int initCX, int initCY) {
        *(int*)self = initCX;
        *(int*)((nint)self + 4) = initCY;
        return self;
    }
    
    internal static unsafe CPoint* PointConstruct(CPoint* self) {
        *(int*)self = 0;
        *(int*)((nint)self + 4) = 0;
        return self;
    }
    
    internal static unsafe CPoint* PointConstruct(CPoint* self, int dwPoint) {
        *(int*)self = (short)dwPoint;
        *(int*)((nint)self + 4) = (short)((uint)dwPoint >> 16);
        return self;
    }
    
    internal static unsafe CSize* RectSize(CRect* self, CSize* result) {
        *(int*)result = *(int*)((nint)self + 8) - *(int*)self;
        *(int*)((nint)result + 4) = *(int*)((nint)self + 12) - *(int*)((nint)self + 4);
        return result;
    }
    
    internal static unsafe CPoint* RectTopLeft(CRect* self) {
        // Returns the rect itself, because left and top are its first two ints.
        return (CPoint*)self;
    }
    
    internal static unsafe CPoint* RectCenterPoint(CRect* self, CPoint* result) {
        *(int*)result = (*(int*)((nint)self + 8) + *(int*)self) / 2;
        *(int*)((nint)result + 4) = (*(int*)((nint)self + 12) + *(int*)((nint)self + 4)) / 2;
        return result;
    }
    
    internal static unsafe tagRECT* RectAsLpRect(CRect* self) {
        return (tagRECT*)self;
    }
    
    internal static unsafe int RectPtInRect(CRect* self, tagPOINT point) {
        return PtInRect((tagRECT*)self, point);
    }
    
    internal static unsafe void RectDeflateRect(CRect* self, int x, int y) {
        // Deflating is inflating by negated amounts. Example: x 2 and y 3 turn (0, 0, 10, 10) into
        // (2, 3, 8, 7).
        InflateRect((tagRECT*)self, -x, -y);
    }
    
    internal static unsafe int RectUnionRect(CRect* self, tagRECT* lpRect1, tagRECT* lpRect2) {
        return UnionRect((tagRECT*)self, lpRect1, lpRect2);
    }
    
    internal static unsafe void RegisterMfcWrapperCleanup() {
        _atexit_m(&aeal);
    }
    
    internal static unsafe HINSTANCE__* DllIsolationWrapperGetModuleHandle(CDllIsolationWrapperBase* self) {
        // The handle cached at offset 4 is resolved once. An already-loaded module is looked up by
        // the name string at offset 12 first, and LoadLibraryW runs only if that fails. The byte
        // at offset 8 records whether LoadLibraryW succeeded and is written only on that path. If
        // both lookups fail, the cache stays 0 and the next call tries again.
        if (*(int*)((nint)self + 4) == 0) {
            HINSTANCE__* module;
            CDllIsolationWrapperBase* dllName = (CDllIsolationWrapperBase*)((nint)self + 12);
            module = GetModuleHandleW(CSimpleStringGetString(((ATL.CSimpleStringT*)dllName)));
            *(int*)((nint)self + 4) = (int)module;
            if (module == null) {
                module = LoadLibraryW(CSimpleStringGetString(((ATL.CSimpleStringT*)dllName)));
                *(int*)((nint)self + 4) = (int)module;
                int loaded;
                if (module == null) {
                    loaded = 0;
                }
                else {
                    loaded = 1;
                }
                *(sbyte*)((nint)self + 8) = (sbyte)loaded;
            }
        }
        return (HINSTANCE__*)(*(int*)((nint)self + 4));
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ImageListSetBkColorIsUnresolved(CComCtlWrapper.ImageList_SetBkColor_Type* self) {
        // A zero function pointer in the first word means the entry is unresolved. The two checks
        // below test the first word of their own types in the same way.
        return *(int*)self == 0;
    }
    
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ImageListGetBkColorIsUnresolved(CComCtlWrapper.ImageList_GetBkColor_Type* self) {
        return *(int*)self == 0;
    }
    
    
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool ImageListGetImageInfoIsUnresolved(CComCtlWrapper.ImageList_GetImageInfo_Type* self) {
        return *(int*)self == 0;
    }
    
    
    internal static unsafe CFont* FontFromHandle(HFONT__* hFont) {
        return (CFont*)GdiObjectFromHandle((void*)hFont);
    }
    
    internal static unsafe int FontCreateFontIndirect(CFont* self, tagLOGFONTW* lpLogFont) {
        // The font created from lpLogFont is attached to self, and the return value is
        // GdiObjectAttach's.
        return GdiObjectAttach((CGdiObject*)self, (void*)CreateFontIndirectW(lpLogFont));
    }
    
    internal static unsafe int FontGetLogFont(CFont* self, tagLOGFONTW* pLogFont) {
        // The font handle at offset 4 is queried, and GetObjectW writes at most 92 bytes into
        // pLogFont.
        return GetObjectW(*(int*)((nint)self + 4), 92, (void*)pLogFont);
    }
    
    internal static unsafe int BitmapCreateCompatibleBitmap(CBitmap* self, CDC* pDC, int nWidth, int nHeight) {
        // The bitmap is made compatible with pDC's handle at offset 4 and attached to self.
        return GdiObjectAttach((CGdiObject*)self, (void*)CreateCompatibleBitmap(*(int*)((nint)pDC + 4), nWidth, nHeight));
    }
    
    internal static unsafe uint DcGetBkColor(CDC* self) {
        // GetBkColor and DcGetCurrentFont query the CDC handle at offset 8, while the drawing and
        // visibility wrappers use the handle at offset 4.
        return GetBkColor(*(int*)((nint)self + 8));
    }
    
    internal static unsafe int DcPtVisible(CDC* self, int x, int y) {
        return PtVisible(*(int*)((nint)self + 4), x, y);
    }
    
    internal static unsafe int DcRectVisible(CDC* self, tagRECT* lpRect) {
        return RectVisible(*(int*)((nint)self + 4), lpRect);
    }
    
    internal static unsafe int DcDrawEdge(CDC* self, tagRECT* lpRect, uint nEdge, uint nFlags) {
        return DrawEdge(*(int*)((nint)self + 4), lpRect, nEdge, nFlags);
    }
    
    internal static unsafe int DcDrawFrameControl(CDC* self, tagRECT* lpRect, uint nType, uint nState) {
        return DrawFrameControl(*(int*)((nint)self + 4), lpRect, nType, nState);
    }
    
    internal static unsafe int DcTextOut(CDC* self, int x, int y, char* lpszString, int nCount) {
        return TextOutW(*(int*)((nint)self + 4), x, y, lpszString, nCount);
    }
    
    internal static unsafe int DcExtTextOut(CDC* self, int x, int y, uint nOptions, tagRECT* lpRect, char* lpszString, uint nCount, int* lpDxWidths) {
        return ExtTextOutW(*(int*)((nint)self + 4), x, y, nOptions, lpRect, lpszString, nCount, lpDxWidths);
    }
    
    internal static unsafe CSize* DcTabbedTextOut(CDC* self, CSize* result, int x, int y, char* lpszString, int nCount, int nTabPositions, int* lpnTabStopPositions, int nTabOrigin) {
        // The return value packs the text extent as width in the low 16 bits and height in the
        // high 16 bits, each sign-extended. Example: 0x00100040 gives 64 by 16.
        uint extent = (uint)TabbedTextOutW(*(int*)((nint)self + 4), x, y, lpszString, nCount, nTabPositions, lpnTabStopPositions, nTabOrigin);
        *(int*)result = (short)extent;
        *(int*)((nint)result + 4) = (short)(extent >> 16);
        return result;
    }
    
    internal static unsafe int DcDrawText(CDC* self, char* lpszString, int nCount, tagRECT* lpRect, uint nFormat) {
        return DrawTextW(*(int*)((nint)self + 4), lpszString, nCount, lpRect, nFormat);
    }
    
    internal static unsafe int DcDrawTextEx(CDC* self, char* lpszString, int nCount, tagRECT* lpRect, uint nFormat, tagDRAWTEXTPARAMS* lpDTParams) {
        return DrawTextExW(*(int*)((nint)self + 4), lpszString, nCount, lpRect, nFormat, lpDTParams);
    }
    
    internal static unsafe int DcEscape(CDC* self, int nEscape, int nCount, sbyte* lpszInData, void* lpOutData) {
        return Escape(*(int*)((nint)self + 4), nEscape, nCount, lpszInData, lpOutData);
    }
    
    internal static unsafe CFont* DcGetCurrentFont(CDC* self) {
        return (CFont*)GdiObjectFromHandle(GetCurrentObject(*(int*)((nint)self + 8), 6u));
    }
    
    internal static unsafe void WndClientToScreen(CWnd* self, tagPOINT* lpPoint) {
        // The window wrappers here pass the handle stored at offset 32 of the CWnd.
        ClientToScreen(*(int*)((nint)self + 32), lpPoint);
    }
    
    internal static unsafe void WndScreenToClient(CWnd* self, tagPOINT* lpPoint) {
        ScreenToClient(*(int*)((nint)self + 32), lpPoint);
    }
    
    internal static unsafe void WndInvalidateRect(CWnd* self, tagRECT* lpRect, int bErase) {
        InvalidateRect(*(int*)((nint)self + 32), lpRect, bErase);
    }
    
    internal static unsafe int WndIsWindowVisible(CWnd* self) {
        return IsWindowVisible(*(int*)((nint)self + 32));
    }
    
    
    internal static unsafe CWnd* WndGetFocus() {
        return CWnd_FromHandle(GetFocus());
    }
    
    internal static unsafe CWnd* WndGetParent(CWnd* self) {
        return CWnd_FromHandle(GetParent(*(int*)((nint)self + 32)));
    }
    
    internal static unsafe void WndOnKeyDown(CWnd* self, uint nChar, uint nRepCnt, uint nFlags) {
        // Keyboard and wheel input both fall through to WndDefault, and the wheel handler returns
        // its result.
        WndDefault(self);
    }
    
    internal static unsafe int WndOnMouseWheel(CWnd* self, uint nFlags, short zDelta, CPoint pt) {
        return WndDefault(self);
    }
}
