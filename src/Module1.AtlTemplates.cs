/*
 * Provides small unsafe helpers that work on ATL and MFC objects by reading and writing fields at
 * fixed byte offsets from the object's address. Smart-pointer slots hold one interface pointer in
 * their first bytes, so these helpers clear it, hand out its address, read it or compare it by raw
 * address. Temporary buffers keep small requests inline at offset 4 and send larger ones to
 * malloc. Critical-section wrappers and locks record their state in a one-byte flag. Several
 * helpers read pointers through int, so every offset assumes 4-byte pointers. Buffers pair
 * AllocateBytes or AllocateElements with ReleaseTempBuffer, critical sections pair
 * InitCriticalSection with TermCriticalSection, and locks pair InitLock with ReleaseLock.
 */
using System.Runtime.InteropServices;

#pragma warning disable 1591

internal partial class Module1
{
    /// <summary>
    /// Clears only the data-pointer slot at offset 0. The inline storage at b + 4 is untouched
    /// until AllocateBytes or AllocateElements points the slot at it or at heap memory.
    /// </summary>
    internal static unsafe ATL.CTempBuffer_BYTE_256* InitNull(ATL.CTempBuffer_BYTE_256* b)
    {
        *(byte**)b = null;
        return b;
    }
    /// <summary>
    /// Frees only when the data pointer differs from the inline storage at b + 4, so a buffer that
    /// stayed at or under 256 bytes is not passed to free. FreeHeap itself frees without checking,
    /// so this test has to come first.
    /// </summary>
    internal static unsafe void ReleaseTempBuffer(ATL.CTempBuffer_BYTE_256* b)
    {
        if ((byte*)*(int*)b != (byte*)b + 4)
        {
            FreeHeap(b);
        }
    }
    /// <summary>
    /// Returns whatever the slot holds: null after InitNull, the inline address b + 4, or a malloc
    /// block from AllocateHeap.
    /// </summary>
    internal static unsafe byte* GetPointer(ATL.CTempBuffer_BYTE_256* b)
    {
        return (byte*)*(int*)b;
    }
    /// <summary>
    /// Counts one byte per element, so the element count is also the byte count. For example, 256
    /// elements stay inline at b + 4, while 300 elements go through AllocateHeap to malloc.
    /// </summary>
    internal static unsafe byte* AllocateElements(ATL.CTempBuffer_BYTE_256* b, uint nElements)
    {
        uint _nBytes = 0;
        ulong _B = nElements;
        if (_B <= 4294967295)
        {
            _nBytes = (uint)_B;
        }
        else
        {
            // AtlThrow receives the HRESULT 0x80070216 when the count does not fit in 32 bits.
            // MultiplyChecked raises the same HRESULT on overflow.
            AtlThrow(unchecked((int)0x80070216));
        }

        if (_nBytes > 256)
        {
            AllocateHeap(b, _nBytes);
        }
        else
        {
            *(int*)b = (int)((byte*)b + 4);
        }

        // The slot is re-read here so that the inline case and the heap case both return the
        // pointer that was just stored.
        return (byte*)*(int*)b;
    }
    internal static unsafe ATL.cq* InitNull(ATL.cq* b)
    {
        *(void**)b = null;
        return b;
    }
    /// <summary>
    /// Returns the address of the slot itself so that a call can write an interface pointer into
    /// it. The value already in the slot is not released here; it is overwritten.
    /// </summary>
    internal static unsafe IConnectionPointContainer** AddressOf(ATL.CComPtrBase_IConnectionPointContainer* b)
    {
        return (IConnectionPointContainer**)b;
    }
    /// <summary>
    /// Reinterprets the stored pointer as the no-AddRef/Release view. It does no null check and
    /// leaves the reference count unchanged.
    /// </summary>
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IConnectionPointContainer* Arrow(ATL.CComPtrBase_IConnectionPointContainer* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IConnectionPointContainer**)b;
    }
    internal static unsafe ATL.ct* InitNull(ATL.ct* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IConnectionPoint** AddressOf(ATL.CComPtrBase_IConnectionPoint* b)
    {
        return (IConnectionPoint**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IConnectionPoint* Arrow(ATL.CComPtrBase_IConnectionPoint* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IConnectionPoint**)b;
    }
    internal static unsafe ATL.akf* InitNull(ATL.akf* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ITypeInfo* GetPointer(ATL.CComPtrBase_ITypeInfo* b)
    {
        return *(ITypeInfo**)b;
    }
    internal static unsafe ITypeInfo** AddressOf(ATL.CComPtrBase_ITypeInfo* b)
    {
        return (ITypeInfo**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_ITypeInfo* Arrow(ATL.CComPtrBase_ITypeInfo* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_ITypeInfo**)b;
    }
    /// <summary>
    /// Hands the stored reference to the caller and nulls the slot. Any later release through the
    /// slot then finds null, and the caller becomes responsible for the reference.
    /// </summary>
    internal static unsafe ITypeInfo* Detach(ATL.CComPtrBase_ITypeInfo* b)
    {
        ITypeInfo* pT = *(ITypeInfo**)b;
        *(ITypeInfo**)b = null;
        return pT;
    }
    /// <summary>
    /// Undoes InitCriticalSection. The object's critical section starts 4 bytes in, and its
    /// one-byte "initialized" flag sits 24 bytes after that, at b + 28.
    /// </summary>
    internal static unsafe void TermCriticalSection(ATL.CComObjectRootEx_CComMultiThreadModel* b)
    {
        ATL.CComAutoDeleteCriticalSection* pT;
        ATL.CComAutoDeleteCriticalSection* pcs = (ATL.CComAutoDeleteCriticalSection*)((byte*)b + 4);
        pT = (ATL.CComAutoDeleteCriticalSection*)((byte*)pcs + 24);
        // The flag is cleared before DeleteCriticalSection runs, so a second call, or a call after
        // a failed initialization, deletes nothing.
        if (*(byte*)pT != 0)
        {
            *(byte*)pT = 0;
            DeleteCriticalSection((_RTL_CRITICAL_SECTION*)pcs);
        }
    }
    internal static unsafe ATL.aki* InitNull(ATL.aki* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ITypeInfo2** AddressOf(ATL.CComPtrBase_ITypeInfo2* b)
    {
        return (ITypeInfo2**)b;
    }
    internal static unsafe void FreeThunk(ATL.aml* b)
    {
        uint _dwStyle;
        // The thunk sits 8 bytes into this object, so the value tested below is at b + 20 overall.
        ATL.CWndProcThunk* _pT = (ATL.CWndProcThunk*)((byte*)b + 8);
        // A zero at offset 12 means InitThunk ran but nothing was stored, so FreeStdCallThunk is skipped.
        _dwStyle = *(uint*)((byte*)_pT + 12);
        if (_dwStyle != 0)
        {
            FreeStdCallThunk(_dwStyle);
        }
    }
    /// <summary>
    /// The window handle is stored before AtlAxWinInit is called. The return value of AtlAxWinInit
    /// is ignored, so the object is returned even if that setup fails.
    /// </summary>
    internal static unsafe ATL.CAxWindowT_CWindow* InitAxWindow(ATL.CAxWindowT_CWindow* b, HWND__* hWnd)
    {
        *(HWND__**)b = hWnd;

        AtlAxWinInit();
        return b;
    }
    /// <summary>
    /// Stores the caller's string pointer without copying it. The string therefore has to outlive
    /// this object and every GetWindowClassName call.
    /// </summary>
    internal static unsafe ATL.CW2CWEX_128* InitWindowClass(ATL.CW2CWEX_128* b, char* psz)
    {
        *(char**)b = psz;
        return b;
    }
    /// <summary>
    /// Has nothing to do, because InitWindowClass allocated nothing.
    /// </summary>
    internal static unsafe void ReleaseWindowClass(ATL.CW2CWEX_128* b)
    {
    }
    internal static unsafe char* GetWindowClassName(ATL.CW2CWEX_128* b)
    {
        return *(char**)b;
    }
    internal static unsafe ATL.ako* InitNull(ATL.ako* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IClassFactory2** AddressOf(ATL.CComPtrBase_IClassFactory2* b)
    {
        return (IClassFactory2**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IClassFactory2* Arrow(ATL.CComPtrBase_IClassFactory2* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IClassFactory2**)b;
    }
    /// <summary>
    /// The window handle sits at b + 4. Any nonzero result from DestroyWindow is turned into 1, so
    /// callers see only 0 or 1.
    /// </summary>
    internal static unsafe int DestroyHostWindow(ATL.CWindowImplBaseT_CWindow* b)
    {
        int _ = DestroyWindow(*(HWND__**)((byte*)b + 4));
        return (_ != 0) ? 1 : 0;
    }
    /// <summary>
    /// Replays the message currently being handled through the saved window procedure at b + 32.
    /// The current message pointer is kept at b + 24.
    /// </summary>
    internal static unsafe int CallDefaultWindowProc(ATL.CWindowImplBaseT_CWindow* b)
    {
        ATL._ATL_MSG* pm = *(ATL._ATL_MSG**)((byte*)b + 24);
        int lResult = 0;
        // With no current message, the call is skipped and the method returns 0.
        if (pm != null)
        {
            uint _wParam;
            uint _uMsg;
            // The message record stores the message number at offset 4, wParam at 8 and lParam at
            // 12.
            int _lParam = *(int*)((byte*)pm + 12);
            _wParam = *(uint*)((byte*)pm + 8);
            _uMsg = *(uint*)((byte*)pm + 4);
            lResult = CallWindowProcW(*(WNDPROC*)((byte*)b + 32), *(HWND__**)((byte*)b + 4), _uMsg, _wParam, _lParam);
        }

        return lResult;
    }
    /// <summary>
    /// Uses the same saved procedure and handle as the overload above, but takes the message from
    /// the caller instead of the stored record.
    /// </summary>
    internal static unsafe int CallDefaultWindowProc(ATL.CWindowImplBaseT_CWindow* b, uint uMsg, uint wParam, int lParam)
    {
        return CallWindowProcW(*(WNDPROC*)((byte*)b + 32), *(HWND__**)((byte*)b + 4), uMsg, wParam, lParam);
    }
    /// <summary>
    /// No final-message cleanup is done for this window type.
    /// </summary>
    internal static unsafe void OnFinalMessage(ATL.CWindowImplBaseT_CWindow* b, HWND__* hWnd)
    {
    }
    internal static unsafe ATL.CComPtr_IOleInPlaceActiveObject* InitNull(ATL.CComPtr_IOleInPlaceActiveObject* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IOleInPlaceActiveObject* GetPointer(ATL.CComPtrBase_IOleInPlaceActiveObject* b)
    {
        return *(IOleInPlaceActiveObject**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IOleInPlaceActiveObject* Arrow(ATL.CComPtrBase_IOleInPlaceActiveObject* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IOleInPlaceActiveObject**)b;
    }
    /// <summary>
    /// A null output pointer gets the HRESULT 0x80004003 and nothing is written. Otherwise the
    /// count reported is 1.
    /// </summary>
    internal static unsafe int GetTypeInfoCount(ATL.IDispatchImpl_IAxWinAmbientDispatchEx* b, uint* pctinfo)
    {
        if (pctinfo == null)
        {
            return unchecked((int)0x80004003);
        }

        *pctinfo = 1;
        return 0;
    }
    internal static unsafe ATL.aky* InitNull(ATL.aky* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IOleObject* GetPointer(ATL.CComPtrBase_IOleObject* b)
    {
        return *(IOleObject**)b;
    }
    internal static unsafe IOleObject** AddressOf(ATL.CComPtrBase_IOleObject* b)
    {
        return (IOleObject**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IOleObject* Arrow(ATL.CComPtrBase_IOleObject* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IOleObject**)b;
    }
    /// <summary>
    /// Compares raw addresses only. Two different interface pointers to the same COM object
    /// therefore count as not equal.
    /// </summary>
    internal static unsafe bool IsNotEqual(ATL.CComPtrBase_IOleObject* b, IOleObject* pT)
    {
        return *(void**)b != (void*)pT;
    }
    internal static unsafe ATL.akz* InitNull(ATL.akz* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.ala* InitNull(ATL.ala* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.alb* InitNull(ATL.alb* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IViewObjectEx* GetPointer(ATL.CComPtrBase_IViewObjectEx* b)
    {
        return *(IViewObjectEx**)b;
    }
    internal static unsafe IViewObjectEx** AddressOf(ATL.CComPtrBase_IViewObjectEx* b)
    {
        return (IViewObjectEx**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IViewObjectEx* Arrow(ATL.CComPtrBase_IViewObjectEx* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IViewObjectEx**)b;
    }
    internal static unsafe bool IsNotEqual(ATL.CComPtrBase_IViewObjectEx* b, IViewObjectEx* pT)
    {
        return *(void**)b != (void*)pT;
    }
    internal static unsafe bool IsEqual(ATL.CComPtrBase_IViewObjectEx* b, IViewObjectEx* pT)
    {
        return *(void**)b == (void*)pT;
    }
    internal static unsafe ATL.alc* InitNull(ATL.alc* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IOleInPlaceObjectWindowless* GetPointer(ATL.CComPtrBase_IOleInPlaceObjectWindowless* b)
    {
        return *(IOleInPlaceObjectWindowless**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IOleInPlaceObjectWindowless* Arrow(ATL.CComPtrBase_IOleInPlaceObjectWindowless* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IOleInPlaceObjectWindowless**)b;
    }
    internal static unsafe ATL.CComPtr_IDocHostUIHandlerDispatch* InitNull(ATL.CComPtr_IDocHostUIHandlerDispatch* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe bool IsNotEqual(ATL.CComPtrBase_IDocHostUIHandlerDispatch* b, IDocHostUIHandlerDispatch* pT)
    {
        return *(void**)b != (void*)pT;
    }
    internal static unsafe ATL.CComPtr_IFontDisp* InitNull(ATL.CComPtr_IFontDisp* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe bool IsEqual(ATL.CComPtrBase_IFontDisp* b, IFontDisp* pT)
    {
        return *(void**)b == (void*)pT;
    }
    internal static unsafe ATL.alf* InitNull(ATL.alf* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.ali* InitNull(ATL.ali* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IObjectWithSite** AddressOf(ATL.CComPtrBase_IObjectWithSite* b)
    {
        return (IObjectWithSite**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IObjectWithSite* Arrow(ATL.CComPtrBase_IObjectWithSite* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IObjectWithSite**)b;
    }
    internal static unsafe bool IsNotEqual(ATL.CComPtrBase_IObjectWithSite* b, IObjectWithSite* pT)
    {
        return *(void**)b != (void*)pT;
    }
    internal static unsafe ATL.alj* InitNull(ATL.alj* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IOleClientSite* GetPointer(ATL.CComPtrBase_IOleClientSite* b)
    {
        return *(IOleClientSite**)b;
    }
    internal static unsafe IOleClientSite** AddressOf(ATL.CComPtrBase_IOleClientSite* b)
    {
        return (IOleClientSite**)b;
    }
    internal static unsafe bool IsNotEqual(ATL.CComPtrBase_IOleClientSite* b, IOleClientSite* pT)
    {
        return *(void**)b != (void*)pT;
    }
    internal static unsafe ATL.alk* InitNull(ATL.alk* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IStream* GetPointer(ATL.CComPtrBase_IStream* b)
    {
        return *(IStream**)b;
    }
    internal static unsafe IStream** AddressOf(ATL.CComPtrBase_IStream* b)
    {
        return (IStream**)b;
    }
    internal static unsafe ATL.all* InitNull(ATL.all* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IPersistStreamInit* GetPointer(ATL.CComPtrBase_IPersistStreamInit* b)
    {
        return *(IPersistStreamInit**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IPersistStreamInit* Arrow(ATL.CComPtrBase_IPersistStreamInit* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IPersistStreamInit**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IOleControl* Arrow(ATL.CComPtrBase_IOleControl* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IOleControl**)b;
    }
    internal static unsafe bool IsNotEqual(ATL.CComPtrBase_IOleControl* b, IOleControl* pT)
    {
        return *(void**)b != (void*)pT;
    }
    /// <summary>
    /// Atomically increments the 32-bit count at b + 4 and returns the new value. For example, from
    /// a count of 1, two threads adding at once receive 2 and 3.
    /// </summary>
    internal static unsafe uint AddRef(ATL.ans* b)
    {
        return (uint)InterlockedIncrement((int*)((byte*)b + 4));
    }
    internal static unsafe uint AddRef(ATL.ant* b)
    {
        return (uint)InterlockedIncrement((int*)((byte*)b + 4));
    }
    /// <summary>
    /// Same as the other interlocked AddRef helpers, but the count lives at b + 24.
    /// </summary>
    internal static unsafe uint AddRef(ATL.anu* b)
    {
        return (uint)InterlockedIncrement((int*)((byte*)b + 24));
    }
    /// <summary>
    /// Moves the cursor at b + 16 back to the start of the array at b + 8. The end pointer at b +
    /// 12 is left alone, so Skip and Next see the whole array again.
    /// </summary>
    internal static unsafe int Reset(ATL.CComEnumImpl_IEnumUnknown_IUnknown_ptr* b)
    {
        *(byte**)((byte*)b + 16) = *(byte**)((byte*)b + 8);
        return 0;
    }
    internal static unsafe IAdviseSink* GetPointer(ATL.CComPtrBase_IAdviseSink* b)
    {
        return *(IAdviseSink**)b;
    }
    /// <summary>
    /// Stores the converted string pointer. FreeConversion later decides from the header in front
    /// of it whether it is heap memory.
    /// </summary>
    internal static unsafe ATL.CAutoStackPtr_wchar_t* InitConversion(ATL.CAutoStackPtr_wchar_t* b, char* p)
    {
        *(char**)b = p;
        return b;
    }
    /// <summary>
    /// Heap blocks carry an 8-byte header, and the first int of that header holds the marker 56797.
    /// Only a pointer whose header matches is freed, at the header address rather than the data
    /// address.
    /// </summary>
    internal static unsafe void FreeConversion(ATL.CAutoStackPtr_wchar_t* b)
    {
        void* v = *(void**)b;
        if (v != null)
        {
            v = (void*)((byte*)v - 8);
            if (*(int*)v == 56797)
            {
                free(v);
            }
        }

        *(void**)b = null;
    }
    internal static unsafe char* GetPointer(ATL.CAutoStackPtr_wchar_t* b)
    {
        return *(char**)b;
    }
    internal static unsafe ATL.alu* InitNull(ATL.alu* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IAxWinHostWindowLic** AddressOf(ATL.CComPtrBase_IAxWinHostWindowLic* b)
    {
        return (IAxWinHostWindowLic**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IAxWinHostWindowLic* Arrow(ATL.CComPtrBase_IAxWinHostWindowLic* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IAxWinHostWindowLic**)b;
    }
    internal static unsafe ATL.alv* InitNull(ATL.alv* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IAxWinHostWindow** AddressOf(ATL.CComPtrBase_IAxWinHostWindow* b)
    {
        return (IAxWinHostWindow**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IAxWinHostWindow* Arrow(ATL.CComPtrBase_IAxWinHostWindow* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IAxWinHostWindow**)b;
    }
    internal static unsafe ATL.arl* InitNull(ATL.arl* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IWMPPlayer4* GetPointer(ATL.CComPtrBase_IWMPPlayer4* b)
    {
        return *(IWMPPlayer4**)b;
    }
    internal static unsafe IWMPPlayer4** AddressOf(ATL.CComPtrBase_IWMPPlayer4* b)
    {
        return (IWMPPlayer4**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IWMPPlayer4* Arrow(ATL.CComPtrBase_IWMPPlayer4* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IWMPPlayer4**)b;
    }
    internal static unsafe ATL.arm* InitNull(ATL.arm* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IWindowsMediaLibrarySharingServices* GetPointer(ATL.CComPtrBase_IWindowsMediaLibrarySharingServices* b)
    {
        return *(IWindowsMediaLibrarySharingServices**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IWindowsMediaLibrarySharingServices* Arrow(ATL.CComPtrBase_IWindowsMediaLibrarySharingServices* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IWindowsMediaLibrarySharingServices**)b;
    }
    internal static unsafe ATL.arn* InitNull(ATL.arn* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IWMPLibrarySharingServices** AddressOf(ATL.CComPtrBase_IWMPLibrarySharingServices* b)
    {
        return (IWMPLibrarySharingServices**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IWMPLibrarySharingServices* Arrow(ATL.CComPtrBase_IWMPLibrarySharingServices* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IWMPLibrarySharingServices**)b;
    }
    internal static unsafe ATL.aro* InitNull(ATL.aro* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IWMPFolderMonitorServices** AddressOf(ATL.CComPtrBase_IWMPFolderMonitorServices* b)
    {
        return (IWMPFolderMonitorServices**)b;
    }
    internal static unsafe ATL._NoAddRefReleaseOnCComPtr_IWMPFolderMonitorServices* Arrow(ATL.CComPtrBase_IWMPFolderMonitorServices* b)
    {
        return *(ATL._NoAddRefReleaseOnCComPtr_IWMPFolderMonitorServices**)b;
    }
    /// <summary>
    /// Increments the count at b + 8 with a plain, non-interlocked increment and returns the new
    /// value.
    /// </summary>
    internal static unsafe uint AddRef(ATL.ary* b)
    {
        return (uint)++*(int*)((byte*)b + 8);
    }
    /// <summary>
    /// Same zero test as the FreeThunk overload above, applied directly to a thunk instead of one
    /// embedded 8 bytes into another object.
    /// </summary>
    internal static unsafe void FreeThunk(ATL.CWndProcThunk* b)
    {
        uint _dwStyle;
        _dwStyle = *(uint*)((byte*)b + 12);
        if (_dwStyle != 0)
        {
            FreeStdCallThunk(_dwStyle);
        }
    }
    internal static unsafe bool IsEqual(ATL.CComPtrBase_IDispatch* b, IDispatch* pT)
    {
        return *(void**)b == (void*)pT;
    }
    internal static unsafe ATL.CComPtrBase_IUnknown* InitNull(ATL.CComPtrBase_IUnknown* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IPersistStream* InitNull(ATL.CComPtrBase_IPersistStream* b)
    {
        *(void**)b = null;
        return b;
    }
    /// <summary>
    /// Each element is 2 bytes and the array base is the pointer in the first 4 bytes. For example,
    /// nIndex 3 writes to base + 6. No bounds check is made, so nIndex must already be inside the
    /// allocated array.
    /// </summary>
    internal static unsafe void SetElement(ATL.CSimpleArray_wchar_t* b, int nIndex, ushort* t)
    {
        ushort* pElement = (ushort*)((byte*)*(int*)b + nIndex * 2);
        bool constructed = false;
        try
        {
            if (pElement != null)
            {
                InitWrapper((ATL.CSimpleArray_wchar_t.Wrapper*)pElement, t);
            }

            constructed = true;
        }
        finally
        {
            // The constructed flag is false only if InitWrapper threw. In that case
            // PlacementDelete receives the element address, but the overload for it does nothing.
            if (constructed == false)
            {
                PlacementDelete(pElement, (ushort*)((byte*)*(int*)b + nIndex * 2));
            }
        }
    }
    internal static void EmptyFunction()
    {
    }
    /// <summary>
    /// The keys live in the array whose pointer is at b and the values in the array whose pointer
    /// is at b + 4. Both use 4-byte slots, so nIndex 2 writes at offset 8 in each. The key is
    /// written before the value.
    /// </summary>
    internal static unsafe void SetElement(ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr* b, int nIndex, char** key, char** val)
    {
        ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr.Wrapper* pElement;
        ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr.Wrapper* pval;
        int offset = nIndex * 4;
        pElement = (ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr.Wrapper*)((byte*)*(int*)b + offset);
        bool keyConstructed = false;
        try
        {
            if (pElement != null)
            {
                InitWrapper(pElement, key);
            }

            keyConstructed = true;
        }
        finally
        {
            if (keyConstructed == false)
            {
                PlacementDelete(pElement, (char**)((byte*)*(int*)b + nIndex * 4));
            }
        }

        // The value array is reached through the second pointer field at b + 4, using the same
        // offset that was computed for the key.
        pval = (ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr.Wrapper*)((byte*)*(int*)((byte*)b + 4) + offset);
        bool valConstructed = false;
        try
        {
            if (pval != null)
            {
                InitWrapper(pval, val);
            }

            valConstructed = true;
        }
        finally
        {
            if (valConstructed == false)
            {
                PlacementDelete(pval, (char**)((byte*)*(int*)((byte*)b + 4) + nIndex * 4));
            }
        }
    }
    /// <summary>
    /// Releases the block with array delete and then nulls the slot, so a repeated call passes
    /// null.
    /// </summary>
    internal static unsafe void FreeHeapPointer(ATL.CAutoVectorPtr_wchar_t* b)
    {
        OperatorDeleteArray(*(void**)b);
        *(void**)b = null;
    }
    internal static unsafe char* AllocateBytes(ATL.CTempBuffer_wchar_t_1024* b, uint nBytes)
    {
        // This buffer type keeps up to 1024 bytes inline at b + 4, unlike the 256-byte limit of
        // the CTempBuffer_wchar_t_256 and CTempBuffer_BYTE_256 variants. A request of 1025 bytes
        // is the first to reach malloc.
        if (nBytes > 1024)
        {
            AllocateHeap(b, nBytes);
        }
        else
        {
            *(char**)b = (char*)((byte*)b + 4);
        }

        return *(char**)b;
    }
    /// <summary>
    /// Frees the data pointer unconditionally. It is only correct when the pointer came from
    /// AllocateHeap, not from the inline storage at b + 4.
    /// </summary>
    internal static unsafe void FreeHeap(ATL.CTempBuffer_wchar_t_1024* b)
    {
        free(*(void**)b);
    }
    /// <summary>
    /// Inline capacity is 256 bytes at b + 4. For example, 256 bytes stay inline and 257 go to
    /// malloc.
    /// </summary>
    internal static unsafe char* AllocateBytes(ATL.CTempBuffer_wchar_t_256* b, uint nBytes)
    {
        if (nBytes > 256)
        {
            AllocateHeap(b, nBytes);
        }
        else
        {
            *(char**)b = (char*)((byte*)b + 4);
        }

        return *(char**)b;
    }
    internal static unsafe void FreeHeap(ATL.CTempBuffer_wchar_t_256* b)
    {
        free(*(void**)b);
    }
    /// <summary>
    /// Same 256-byte inline limit as AllocateElements, but takes a byte count directly with no
    /// overflow check.
    /// </summary>
    internal static unsafe byte* AllocateBytes(ATL.CTempBuffer_BYTE_256* b, uint nBytes)
    {
        if (nBytes > 256)
        {
            AllocateHeap(b, nBytes);
        }
        else
        {
            *(byte**)b = (byte*)b + 4;
        }

        return *(byte**)b;
    }
    internal static unsafe void FreeHeap(ATL.CTempBuffer_BYTE_256* b)
    {
        free(*(void**)b);
    }
    internal static unsafe ATL.CComPtrBase_IConnectionPointContainer* InitNull(ATL.CComPtrBase_IConnectionPointContainer* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IConnectionPoint* InitNull(ATL.CComPtrBase_IConnectionPoint* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_ITypeInfo* InitNull(ATL.CComPtrBase_ITypeInfo* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_ITypeInfo2* InitNull(ATL.CComPtrBase_ITypeInfo2* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IClassFactory2* InitNull(ATL.CComPtrBase_IClassFactory2* b)
    {
        *(void**)b = null;
        return b;
    }
    /// <summary>
    /// No caption: the method returns null.
    /// </summary>
    internal static unsafe char* GetWindowCaption()
    {
        return null;
    }
    /// <summary>
    /// A zero style is replaced by the default 0x56000000, and any nonzero style passes through
    /// unchanged. For example, 0 becomes 0x56000000, while 0x10000000 stays 0x10000000.
    /// </summary>
    internal static uint GetWindowStyle(uint dwStyle)
    {
        return (dwStyle == 0) ? 0x56000000u : dwStyle;
    }
    /// <summary>
    /// The extended style is passed through as given; zero stays zero.
    /// </summary>
    internal static uint GetWindowExStyle(uint dwExStyle)
    {
        return dwExStyle;
    }
    internal static unsafe ATL.CComPtrBase_IOleInPlaceActiveObject* InitNull(ATL.CComPtrBase_IOleInPlaceActiveObject* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe bool IsNotEqual(ATL.CComPtrBase_IOleInPlaceActiveObject* b, IOleInPlaceActiveObject* pT)
    {
        return *(void**)b != (void*)pT;
    }
    /// <summary>
    /// No control caption: the method returns null.
    /// </summary>
    internal static unsafe char* GetControlCaption()
    {
        return null;
    }
    internal static unsafe ATL.CComPtrBase_IOleObject* InitNull(ATL.CComPtrBase_IOleObject* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe bool IsEqual(ATL.CComPtrBase_IOleObject* b, IOleObject* pT)
    {
        return *(void**)b == (void*)pT;
    }
    internal static unsafe ATL.amw* InitNull(ATL.amw* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.amx* InitNull(ATL.amx* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IViewObjectEx* InitNull(ATL.CComPtrBase_IViewObjectEx* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IOleInPlaceObjectWindowless* InitNull(ATL.CComPtrBase_IOleInPlaceObjectWindowless* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IDocHostUIHandlerDispatch* InitNull(ATL.CComPtrBase_IDocHostUIHandlerDispatch* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IDocHostUIHandlerDispatch* GetPointer(ATL.CComPtrBase_IDocHostUIHandlerDispatch* b)
    {
        return *(IDocHostUIHandlerDispatch**)b;
    }
    internal static unsafe bool IsEqual(ATL.CComPtrBase_IDocHostUIHandlerDispatch* b, IDocHostUIHandlerDispatch* pT)
    {
        return *(void**)b == (void*)pT;
    }
    internal static unsafe ATL.CComPtrBase_IFontDisp* InitNull(ATL.CComPtrBase_IFontDisp* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe IFontDisp* GetPointer(ATL.CComPtrBase_IFontDisp* b)
    {
        return *(IFontDisp**)b;
    }
    internal static unsafe bool IsNotEqual(ATL.CComPtrBase_IFontDisp* b, IFontDisp* pT)
    {
        return *(void**)b != (void*)pT;
    }
    internal static unsafe ATL.ang* InitNull(ATL.ang* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IObjectWithSite* InitNull(ATL.CComPtrBase_IObjectWithSite* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe bool IsEqual(ATL.CComPtrBase_IObjectWithSite* b, IObjectWithSite* pT)
    {
        return *(void**)b == (void*)pT;
    }
    internal static unsafe ATL.CComPtrBase_IOleClientSite* InitNull(ATL.CComPtrBase_IOleClientSite* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe bool IsEqual(ATL.CComPtrBase_IOleClientSite* b, IOleClientSite* pT)
    {
        return *(void**)b == (void*)pT;
    }
    internal static unsafe ATL.CComPtrBase_IStream* InitNull(ATL.CComPtrBase_IStream* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IPersistStreamInit* InitNull(ATL.CComPtrBase_IPersistStreamInit* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.als* InitNull(ATL.als* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe bool IsEqual(ATL.CComPtrBase_IOleControl* b, IOleControl* pT)
    {
        return *(void**)b == (void*)pT;
    }
    internal static unsafe ATL.alt* InitNull(ATL.alt* b)
    {
        *(void**)b = null;
        return b;
    }
    /// <summary>
    /// Works the same way as FreeConversion: it checks the marker 8 bytes before the data, frees
    /// only on a match and then nulls the slot.
    /// </summary>
    internal static unsafe void FreeConversionBuffer(ATL.CAutoStackPtr_wchar_t* b)
    {
        void* v = *(void**)b;
        if (v != null)
        {
            v = (void*)((byte*)v - 8);
            if (*(int*)v == 56797)
            {
                free(v);
            }
        }

        *(void**)b = null;
    }
    internal static unsafe ATL.CComPtrBase_IAxWinHostWindowLic* InitNull(ATL.CComPtrBase_IAxWinHostWindowLic* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IAxWinHostWindow* InitNull(ATL.CComPtrBase_IAxWinHostWindow* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IWMPPlayer4* InitNull(ATL.CComPtrBase_IWMPPlayer4* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IWindowsMediaLibrarySharingServices* InitNull(ATL.CComPtrBase_IWindowsMediaLibrarySharingServices* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IWMPLibrarySharingServices* InitNull(ATL.CComPtrBase_IWMPLibrarySharingServices* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IWMPFolderMonitorServices* InitNull(ATL.CComPtrBase_IWMPFolderMonitorServices* b)
    {
        *(void**)b = null;
        return b;
    }
    /// <summary>
    /// Does no extra construction work and reports success.
    /// </summary>
    internal static unsafe int FinalConstruct(ATL.CComPolyObject_CAxHostWindow* b)
    {
        return 0;
    }
    /// <summary>
    /// Raises and then lowers the count at b + 4 with nothing in between, so the count ends where
    /// it started and the result is 0.
    /// </summary>
    internal static unsafe int InternalFinalConstruct(ATL.CComPolyObject_CAxHostWindow* b)
    {
        ++*(int*)((byte*)b + 4);
        --*(int*)((byte*)b + 4);
        return 0;
    }
    /// <summary>
    /// Plain, non-interlocked increment of the count at b + 4; the new value is returned.
    /// </summary>
    internal static unsafe uint AddRef(ATL.CComPolyObject_CAxHostWindow* b)
    {
        return (uint)++*(int*)((byte*)b + 4);
    }
    /// <summary>
    /// Returns the interface pointer stored at b + 80 without calling AddRef.
    /// </summary>
    internal static unsafe IUnknown* GetPaletteContainer(ATL.CComContainedObject_CAxHostWindow* b)
    {
        return *(IUnknown**)((byte*)b + 80);
    }
    internal static unsafe ATL.CMessageMap* InitMessageMap(ATL.CMessageMap* b)
    {
        return b;
    }
    /// <summary>
    /// Zeroing offset 12 is what makes both FreeThunk overloads skip FreeStdCallThunk until a real
    /// value is stored there.
    /// </summary>
    internal static unsafe ATL.CWndProcThunk* InitThunk(ATL.CWndProcThunk* b)
    {
        *(void**)((byte*)b + 12) = null;
        return b;
    }
    internal static unsafe IEnumUnknown* InitEnumerator(IEnumUnknown* b)
    {
        return b;
    }
    /// <summary>
    /// Hands the same address to AxHostWindowDestruct, treating the contained object as the host
    /// window itself.
    /// </summary>
    internal static unsafe void ReleaseHostWindow(ATL.CComContainedObject_CAxHostWindow* b)
    {
        AxHostWindowDestruct((ATL.CAxHostWindow*)b);
    }
    internal static unsafe void AllocateHeap(ATL.CTempBuffer_wchar_t_1024* b, uint nBytes)
    {
        // A failed malloc is passed to AtlThrow with the out-of-memory HRESULT before the pointer is
        // stored.
        char* pOldData = (char*)malloc(nBytes);
        if (pOldData == null)
        {
            AtlThrow(unchecked((int)0x8007000E));
        }

        *(char**)b = pOldData;
    }
    internal static unsafe void AllocateHeap(ATL.CTempBuffer_wchar_t_256* b, uint nBytes)
    {
        char* psz = (char*)malloc(nBytes);
        if (psz == null)
        {
            AtlThrow(unchecked((int)0x8007000E));
        }

        *(char**)b = psz;
    }
    internal static unsafe void AllocateHeap(ATL.CTempBuffer_BYTE_256* b, uint nBytes)
    {
        byte* pData = (byte*)malloc(nBytes);
        if (pData == null)
        {
            AtlThrow(unchecked((int)0x8007000E));
        }

        *(byte**)b = pData;
    }
    internal static unsafe bool IsEqual(ATL.CComPtrBase_IOleInPlaceActiveObject* b, IOleInPlaceActiveObject* pT)
    {
        return *(void**)b == (void*)pT;
    }
    internal static unsafe ATL.CComPtrBase_IOleControl* InitNull(ATL.CComPtrBase_IOleControl* b)
    {
        *(void**)b = null;
        return b;
    }
    internal static unsafe ATL.CComPtrBase_IAdviseSink* InitNull(ATL.CComPtrBase_IAdviseSink* b)
    {
        *(void**)b = null;
        return b;
    }
    /// <summary>
    /// The host window sits 8 bytes into the poly object, so b + 8 is passed on to
    /// AxHostWindowReleaseAll.
    /// </summary>
    internal static unsafe void FinalRelease(ATL.CComPolyObject_CAxHostWindow* b)
    {
        AxHostWindowReleaseAll((ATL.CAxHostWindow*)((byte*)b + 8));
    }
    /// <summary>
    /// Copies one 16-bit value into the slot.
    /// </summary>
    internal static unsafe ATL.CSimpleArray_wchar_t.Wrapper* InitWrapper(ATL.CSimpleArray_wchar_t.Wrapper* b, ushort* _t)
    {
        *(ushort*)b = *_t;
        return b;
    }
    /// <summary>
    /// Copies the pointer only; the string it points to is shared, not duplicated.
    /// </summary>
    internal static unsafe ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr.Wrapper* InitWrapper(ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr.Wrapper* b, char** _t)
    {
        *(char**)b = *_t;
        return b;
    }
    /// <summary>
    /// Applies the same zero-to-0x56000000 default as GetWindowStyle.
    /// </summary>
    internal static uint GetControlStyle(uint dwStyle)
    {
        return (dwStyle == 0) ? 0x56000000u : dwStyle;
    }
    internal static uint GetControlExStyle(uint dwExStyle)
    {
        return dwExStyle;
    }
    /// <summary>
    /// The lock keeps the critical-section pointer in its first 4 bytes and a one-byte "locked"
    /// flag at b + 4. The flag starts at 0 and is set only after EnterCriticalSection returns.
    /// </summary>
    internal static unsafe ATL.CComCritSecLock_CComCriticalSection* InitLock(ATL.CComCritSecLock_CComCriticalSection* b, ATL.CComCriticalSection* cs, bool bInitialLock)
    {
        *(int*)b = (int)cs;
        *((byte*)b + 4) = 0;
        if (bInitialLock)
        {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)cs);
            *((byte*)b + 4) = 1;
        }

        return b;
    }
    /// <summary>
    /// Leaves the critical section only when the flag is set and then clears it. A lock that was
    /// never entered, or was already released through Unlock, is therefore not left a second time.
    /// </summary>
    internal static unsafe void ReleaseLock(ATL.CComCritSecLock_CComCriticalSection* b)
    {
        if (*((byte*)b + 4) != 0)
        {
            LeaveCriticalSection((_RTL_CRITICAL_SECTION*)*(int*)b);
            *((byte*)b + 4) = 0;
        }
    }
    /// <summary>
    /// Enters unconditionally and sets the flag. The flag records only one entry, so Lock should be
    /// called only while the flag is clear, or ReleaseLock will leave just once.
    /// </summary>
    internal static unsafe int Lock(ATL.CComCritSecLock_CComCriticalSection* b)
    {
        EnterCriticalSection((_RTL_CRITICAL_SECTION*)*(int*)b);
        *((byte*)b + 4) = 1;
        return 0;
    }
    /// <summary>
    /// The cursor is at b + 16 and the end pointer at b + 12. The number skipped is capped at the
    /// number of elements left.
    /// </summary>
    internal static unsafe int Skip(ATL.CComEnumImpl_IEnumUnknown_IUnknown_ptr* b, uint celt)
    {
        uint celtActual;
        byte* rgelt = *(byte**)((byte*)b + 16);
        // Pointer slots are 4 bytes, so the byte distance to the end is shifted right by 2. For
        // example, a cursor 12 bytes before the end leaves 3 elements.
        uint celtSkipped = (uint)((*(byte**)((byte*)b + 12) - rgelt) >> 2);
        if (celt <= celtSkipped)
        {
            celtActual = celt;
        }
        else
        {
            celtActual = celtSkipped;
        }

        *(byte**)((byte*)b + 16) = rgelt + (int)celtActual * 4;
        // Returns 0 when the full count was skipped and 1 when the end came first. For example,
        // with 3 left, Skip(5) moves to the end and returns 1.
        return (celt == celtActual) ? 0 : 1;
    }
    internal static uint MultiplyChecked(uint tLeft, uint tRight)
    {
        // The product is formed in 64 bits so it cannot wrap before the check. For example, 65536
        // × 65536 = 4294967296 exceeds the uint range and goes to AtlThrow instead of returning 0.
        ulong _B = (ulong)tLeft * tRight;
        uint _ = 0;
        if (_B <= 4294967295)
        {
            _ = (uint)_B;
        }
        else
        {
            AtlThrow(unchecked((int)0x80070216));
        }

        return _;
    }
    /// <summary>
    /// Returns the given address unchanged; nothing is allocated.
    /// </summary>
    internal static unsafe void* PlacementNew(uint __unnamed000, ushort* p)
    {
        return (void*)p;
    }
    /// <summary>
    /// Does nothing; this matches the placement form above, which allocated nothing.
    /// </summary>
    internal static unsafe void PlacementDelete(void* b, ushort* _Where)
    {
    }
    internal static unsafe void* PlacementNew(uint __unnamed000, char** p)
    {
        return (void*)p;
    }
    internal static unsafe void PlacementDelete(void* b, char** _Where)
    {
    }
    /// <summary>
    /// The critical section lives at b + 4 and is created with a spin count of 0. The HRESULT
    /// returned is also the signal TermCriticalSection relies on through the flag set below.
    /// </summary>
    internal static unsafe int InitCriticalSection(ATL.CComObjectRootEx_CComMultiThreadModel* b)
    {
        uint dwError;
        int hr;
        ATL.CComSafeDeleteCriticalSection* pcs = (ATL.CComSafeDeleteCriticalSection*)((byte*)b + 4);
        hr = 0;
        if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)pcs, 0) == 0)
        {
            dwError = GetLastError();
            // A positive Win32 error code is turned into an HRESULT by keeping its low 16 bits and
            // adding 0x80070000. For example, error 8 becomes 0x80070008.
            if ((int)dwError > 0)
            {
                hr = (int)dwError & 0xffff | unchecked((int)0x80070000);
            }
            else
            {
                hr = (int)dwError;
            }
        }

        // The "initialized" flag at pcs + 24 is set only for a non-negative result, so
        // TermCriticalSection deletes only a section this method marked.
        if (hr >= 0)
        {
            *((byte*)pcs + 24) = 1;
        }

        return hr;
    }
    internal static unsafe ITypeInfo2* GetPointer(ATL.CComPtrBase_ITypeInfo2* b)
    {
        return *(ITypeInfo2**)b;
    }
    /// <summary>
    /// Leaves the pointer as it is and makes no Release call.
    /// </summary>
    internal static unsafe void ReleaseNothing(IUnknown** b)
    {
    }
    /// <summary>
    /// Leaves unconditionally and clears the flag, so it must follow a Lock or an InitLock that
    /// entered.
    /// </summary>
    internal static unsafe void Unlock(ATL.CComCritSecLock_CComCriticalSection* b)
    {
        LeaveCriticalSection((_RTL_CRITICAL_SECTION*)*(int*)b);
        *((byte*)b + 4) = 0;
    }
    /// <summary>
    /// x is stored at offset 0 and y at offset 4.
    /// </summary>
    internal static unsafe CPoint* InitPoint(CPoint* b, int initX, int initY)
    {
        *(int*)b = initX;
        *(int*)((byte*)b + 4) = initY;
        return b;
    }
    internal static unsafe void RegisterExitHandler()
    {
        // DestroyAtlRuntimeStatic is registered to run when the module's atexit handlers run.
        _atexit_m(&DestroyAtlRuntimeStatic);
    }
    internal static unsafe int CreatePenObject(CPen* b, int nPenStyle, int nWidth, uint crColor)
    {
        // The new pen handle is attached to the CGdiObject through GdiObjectAttach, and its result is
        // returned.
        return GdiObjectAttach((CGdiObject*)b, (void*)CreatePen(nPenStyle, nWidth, crColor));
    }
    /// <summary>
    /// The DC handle is read at b + 4.
    /// </summary>
    internal static unsafe void FillRectangle(CDC* b, tagRECT* lpRect, CBrush* pBrush)
    {
        HBRUSH__* _;
        if (pBrush == null)
        {
            _ = null;
        }
        else
        {
            // The brush handle is read at pBrush + 4. A null CBrush instead passes a null handle
            // to FillRect.
            _ = *(HBRUSH__**)((byte*)pBrush + 4);
        }

        FillRect(*(HDC__**)((byte*)b + 4), lpRect, _);
    }
    /// <summary>
    /// The window handle is read at b + 32; the return value of GetClientRect is discarded.
    /// </summary>
    internal static unsafe void GetClientRectangle(CWnd* b, tagRECT* lpRect)
    {
        GetClientRect(*(HWND__**)((byte*)b + 32), lpRect);
    }
    /// <summary>
    /// pDC is ignored, and the result comes from WndDefault for this window.
    /// </summary>
    internal static unsafe int CallDefault(CWnd* b, CDC* pDC)
    {
        return WndDefault(b);
    }
    /// <summary>
    /// The window handle is read at b + 32. bHighlight is sent as wParam with message 243, and
    /// lParam is 0.
    /// </summary>
    internal static unsafe void SetButtonState(CButton* b, int bHighlight)
    {
        SendMessageW(*(HWND__**)((byte*)b + 32), 243, (uint)bHighlight, 0);
    }
    /// <summary>
    /// Returns the adapter pointer stored at b + 2336 without checking for null.
    /// </summary>
    internal static unsafe PeernetPrivateAdapter* GetWlAdapter(CVirtualWlBaseTrayFrame* b)
    {
        return *(PeernetPrivateAdapter**)((byte*)b + 2336);
    }
    /// <summary>
    /// Reports the class returned by GetDialogClass.
    /// </summary>
    internal static unsafe CRuntimeClass* GetThisClass()
    {
        return GetDialogClass();
    }
    /// <summary>
    /// Exchanges no control data.
    /// </summary>
    internal static unsafe void DoDataExchange(HWHAdvSettsWFDPageDlg* b, CDataExchange* pDX)
    {
    }
}

#pragma warning restore 1591
