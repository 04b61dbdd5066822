internal partial class Module1 {
    /// <summary>
    /// Returns 1 only when pWindow is non-null and the handle stored at +32 still names a live
    /// window according to IsWindow. The window is hidden first and then sent message 16 (WM_CLOSE)
    /// with SendMessageW. Because that send is synchronous, the window's close handling has
    /// finished before this returns. The frame pointer b is passed in but not read.
    /// </summary>
    internal static unsafe int CloseChildWindow(CTrayFrame* b, CWnd* pWindow) {
        int closed = 0;
        if (pWindow != null && IsWindow(*(HWND__**)((nint)pWindow + 32)) != 0) {
            closed = 1;
            WndShowWindow(pWindow, 0);
            SendMessageW(*(HWND__**)((nint)pWindow + 32), 16u, 0u, 0);
        }
        return closed;
    }
    internal static unsafe int CloseChildWindows(CTrayFrame* b) {
        // Each of the six child-window pointers at +2248 to +2268 goes through CloseChildWindow,
        // in the order 2248, 2256, 2252, 2260, 2264, 2268. Every call runs before the results are
        // combined, so one window closing never skips the others. The result is 1 if any of them
        // closed and 0 if none did.
        int closedFirst = CloseChildWindow(b, (CWnd*)*(int*)((nint)b + 2248));
        int closedThird = CloseChildWindow(b, (CWnd*)*(int*)((nint)b + 2256));
        int closedSecond = CloseChildWindow(b, (CWnd*)*(int*)((nint)b + 2252));
        int closedFourth = CloseChildWindow(b, (CWnd*)*(int*)((nint)b + 2260));
        int closedFifth = CloseChildWindow(b, (CWnd*)*(int*)((nint)b + 2264));
        int closedSixth = CloseChildWindow(b, (CWnd*)*(int*)((nint)b + 2268));
        if (closedFirst == 0 && closedThird == 0 && closedSecond == 0 && closedFourth == 0 && closedFifth == 0 && closedSixth == 0) {
            return 0;
        }
        return 1;
    }
    internal static unsafe void OnDefaultTrayAction(CTrayFrame* b) {
        TrayFrameDoDefaultAction(b, 0);
    }
    internal static unsafe int OnRefreshRequest(CTrayFrame* b, uint wParam, int lParam) {
        TrayFrameRefresh(b);
        return 1;
    }
    internal static unsafe void StartMonitor(CTrayFrame* b) {
        // The value at +2276 is the connection monitor handle, and zero means there is none. In
        // that case StartMonitor, StopMonitor and RefreshMonitor do nothing, and IsMonitorActive
        // reports 0.
        uint monitor = (uint)*(int*)((nint)b + 2276);
        if (monitor != 0u) {
            ConnMgrStart(monitor);
        }
    }
    internal static unsafe void StopMonitor(CTrayFrame* b) {
        uint monitor = (uint)*(int*)((nint)b + 2276);
        if (monitor != 0u) {
            ConnMgrStop(monitor, 1);
        }
    }
    internal static unsafe void RefreshMonitor(CTrayFrame* b) {
        uint monitor = (uint)*(int*)((nint)b + 2276);
        if (monitor != 0u) {
            ConnMgrRefresh(monitor);
        }
    }
    /// <summary>
    /// Reports 1 only when the handle is nonzero and ConnMgrIsRunning also returns nonzero. A zero
    /// handle gives 0 without calling ConnMgrIsRunning.
    /// </summary>
    internal static unsafe int IsMonitorActive(CTrayFrame* b) {
        int active = 0;
        uint monitor = (uint)*(int*)((nint)b + 2276);
        if (monitor != 0u && ConnMgrIsRunning(monitor) != 0) {
            active = 1;
        }
        return active;
    }
    internal static unsafe void OnToggleMonitor(CTrayFrame* b) {
        ToggleMonitor(b);
    }
    internal static unsafe void ToggleMonitor(CTrayFrame* b) {
        // The start and stop calls below read +2276 again instead of using this local, and they
        // pass the same second argument, 1, that StopMonitor uses.
        uint monitor = (uint)*(int*)((nint)b + 2276);
        if (monitor != 0u) {
            // When ConnMgrIsRunning reports zero, this makes the StartMonitor call; otherwise it makes the
            // StopMonitor call.
            if (ConnMgrIsRunning(monitor) == 0) {
                ConnMgrStart(*(int*)((nint)b + 2276));
            } else {
                ConnMgrStop(*(int*)((nint)b + 2276), 1);
            }
        }
    }
    internal static unsafe void OnOpenStatus(CTrayFrame* b) {
        TrayFrameOpenStatus(b);
    }
    internal static unsafe void OnOpenPage1(CTrayFrame* b) {
        TrayFrameOpenStatusWindow(b, 1);
    }
    internal static unsafe void OnOpenPage2(CTrayFrame* b) {
        TrayFrameOpenStatusWindow(b, 2);
    }
    /// <summary>
    /// Returns 1 when s_initHandle is zero, otherwise 0.
    /// </summary>
    internal static int IsUninitialized() {
        return s_initHandle == 0 ? 1 : 0;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecuritySafeCritical]
    internal static unsafe gcroot_IAdapterObject* AdapterRootInit(gcroot_IAdapterObject* b) {
        // Allocates a normal GCHandle with a null target and stores its IntPtr in the first
        // pointer-sized slot of b. Any object later assigned as the target stays reachable through
        // this handle until AdapterRootFree runs. AdapterRootAssign and AdapterRootGet call
        // FromIntPtr on this slot, so Init must run first and Free must run last.
        System.IntPtr handle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *(System.IntPtr*)b = handle;
        return b;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void AdapterRootFree(gcroot_IAdapterObject* b) {
        // Releases the handle and writes zero into the slot. After this, GCHandle.FromIntPtr on
        // the zeroed slot throws, so Assign, Get and Free must not be called again until Init has
        // run.
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)b);
        handle.Free();
        *(System.IntPtr*)b = System.IntPtr.Zero;
    }
    [System.Security.SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe gcroot_IAdapterObject* AdapterRootAssign(gcroot_IAdapterObject* b, WLRemoting.IAdapterObject t) {
        // Only the handle's target is replaced; the IntPtr in b stays the same. Any other copy of
        // that slot therefore sees the new object.
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)b);
        handle.Target = t;
        return b;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe WLRemoting.IAdapterObject AdapterRootGet(gcroot_IAdapterObject* b) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)b);
        // Returns null while no object has been assigned. A target of a different type makes the
        // cast throw InvalidCastException.
        return (WLRemoting.IAdapterObject)handle.Target;
    }
    /// <summary>
    /// A position is really a node pointer: the node's first word links to the next node, and its
    /// data lies at +8. The method advances *rPosition to the next node and returns the address of
    /// the data slot, not the stored value. A null position raises AfxThrowInvalidArgException, so
    /// the caller must stop looping once the position becomes null.
    /// </summary>
    internal static unsafe ConnRuleInfo** ConnRuleListGetNext(_CTypedPtrList_CPtrList_ConnRuleInfo_ptr* b, __POSITION** rPosition) {
        CPtrList.CNode* node = (CPtrList.CNode*)*rPosition;
        if (node == null) {
            AfxThrowInvalidArgException();
        }
        *rPosition = *(__POSITION**)node;
        return (ConnRuleInfo**)((nint)node + 8);
    }
    /// <summary>
    /// The list keeps its head node at +4. A null head means the list is empty, and callers then
    /// pass it straight to ShareListGetNext's loop test.
    /// </summary>
    internal static unsafe __POSITION* ShareListGetHeadPosition(CList_ShareData* b) {
        return *(__POSITION**)((nint)b + 4);
    }
    /// <summary>
    /// Works like ConnRuleListGetNext: it follows the next link at the node's first word and
    /// returns a pointer to the data at +8. There is no null check here, so *rPosition must be
    /// non-null on entry.
    /// </summary>
    internal static unsafe ShareData* ShareListGetNext(CList_ShareData* b, __POSITION** rPosition) {
        CList_ShareData.CNode* node = (CList_ShareData.CNode*)*rPosition;
        *rPosition = *(__POSITION**)node;
        return (ShareData*)((nint)node + 8);
    }
    /// <summary>
    /// A null pWnd becomes a null HWND passed to SubclassWndHookWindow. Otherwise the HWND is taken
    /// from the CWnd field at +32.
    /// </summary>
    internal static unsafe int HookWindow(CSubclassWnd* b, CWnd* pWnd) {
        HWND__* hwnd;
        if (pWnd == null) {
            hwnd = null;
        } else {
            hwnd = *(HWND__**)((nint)pWnd + 32);
        }
        return SubclassWndHookWindow(b, hwnd);
    }
    internal static unsafe CRuntimeClass* GetBaseRuntimeClass() {
        return GetCmdTargetClass();
    }
    internal static unsafe void DestroyTrayHook(CTrayIcon.CTrayHook* b) {
        SubclassWndDestruct((CSubclassWnd*)b);
    }
    internal static unsafe void SetNotificationWnd(CTrayIcon* b, CWnd* pNotifyWnd, uint uCbMsg) {
        // The HWND is read from the CWnd handle at +32. A null pNotifyWnd stores a null window and
        // passes null to SubclassWndHookWindow.
        HWND__* notifyHwnd = pNotifyWnd == null ? null : *(HWND__**)((nint)pNotifyWnd + 32);
        *(int*)((nint)b + 36) = (int)notifyHwnd;
        *(int*)((nint)b + 48) = (int)uCbMsg;
        // The window stored at +36 and the callback message stored at +48 are what SetIcon checks
        // before adding flag 1 (NIF_MESSAGE). Both must therefore be set before the icon is shown
        // if tray mouse messages are to be delivered.
        CWnd* topWnd = pNotifyWnd != null ? WndGetTopLevelParent(pNotifyWnd) : null;
        HWND__* hookHwnd = pNotifyWnd == null ? null : *(HWND__**)((nint)pNotifyWnd + 32);
        SubclassWndHookWindow((CSubclassWnd*)((nint)b + 988), hookHwnd);
        // The window returned by WndGetTopLevelParent gets the second hook at +1008 only when it differs from
        // pNotifyWnd, so the same window is not hooked through both members.
        if (topWnd != pNotifyWnd) {
            HWND__* topHwnd = topWnd == null ? null : *(HWND__**)((nint)topWnd + 32);
            SubclassWndHookWindow((CSubclassWnd*)((nint)b + 1008), topHwnd);
        }
    }
    /// <summary>
    /// A nonzero uID loads its string into the tooltip buffer at +56, up to 128 characters. It also
    /// loads an icon whose resource ID is the low 16 bits of uID, found in the module that holds a
    /// resource of type 14 (RT_GROUP_ICON). A zero uID leaves the tooltip as it was and passes a
    /// null icon, which removes any shown tray icon.
    /// </summary>
    internal static unsafe int SetIcon(CTrayIcon* b, uint uID) {
        HICON__* icon = null;
        if (uID != 0u) {
            AfxLoadString(uID, (char*)((nint)b + 56), 128u);
            AfxGetModuleState();
            ushort resourceId = (ushort)uID;
            icon = LoadIconW(AfxFindResourceHandle(resourceId, 14), resourceId);
        }
        return SetIcon(b, icon, null);
    }
    /// <summary>
    /// The block starting at +32 is the NOTIFYICONDATAW: +44 is uFlags, rebuilt from zero on each
    /// call, and +52 holds the icon currently shown. A non-null icon sends 0 (NIM_ADD) when the
    /// slot is empty and 1 (NIM_MODIFY) otherwise. A null icon sends 2 (NIM_DELETE) when an icon is
    /// present, and returns 1 with no shell call when none is. For example, the first icon is
    /// added, a second icon modifies it, and null deletes it.
    /// </summary>
    internal static unsafe int SetIcon(CTrayIcon* b, HICON__* hicon, char* lpTip) {
        *(int*)((nint)b + 44) = 0;
        int* iconSlot = (int*)((nint)b + 52);
        uint message;
        if (hicon != null) {
            message = *iconSlot == 0 ? 0u : 1u;
            *iconSlot = (int)hicon;
            *(int*)((nint)b + 44) = 2;
        } else {
            if (*iconSlot == 0) {
                return 1;
            }
            message = 2u;
        }
        if (lpTip != null) {
            // wcsncpy does not terminate a source of 128 or more characters. Offset 310 is 56 +
            // 127 × 2, the last character of the 128-character buffer, and zeroing it keeps the
            // tooltip terminated.
            wcsncpy((char*)((nint)b + 56), lpTip, 128u);
            *(short*)((nint)b + 310) = 0;
        }
        // Flag 4 (NIF_TIP) is added whenever the buffer is non-empty, including a tooltip left
        // there by an earlier call. The tooltip is therefore sent again even when lpTip is null.
        if (*(ushort*)((nint)b + 56) != 0) {
            *(int*)((nint)b + 44) = *(int*)((nint)b + 44) | 4;
        }
        if (*(int*)((nint)b + 48) != 0 && *(int*)((nint)b + 36) != 0) {
            *(int*)((nint)b + 44) = *(int*)((nint)b + 44) | 1;
        }
        // The icon slot is cleared only after a successful delete, so the next non-null icon is
        // added again. If the delete fails, the slot keeps the old icon and the next call modifies
        // it instead.
        int result = Shell_NotifyIconW(message, (_NOTIFYICONDATAW*)((nint)b + 32));
        if (result != 0 && message == 2u) {
            *iconSlot = 0;
        }
        return result;
    }
    /// <summary>
    /// Always sends 1 (NIM_MODIFY). Because uFlags is reset, the icon and callback are not sent
    /// again. With an empty tooltip buffer the flags stay 0.
    /// </summary>
    internal static unsafe int SetTooltip(CTrayIcon* b, char* lpTip) {
        *(int*)((nint)b + 44) = 0;
        if (lpTip != null) {
            wcsncpy((char*)((nint)b + 56), lpTip, 128u);
            *(short*)((nint)b + 310) = 0;
        }
        if (*(ushort*)((nint)b + 56) != 0) {
            *(int*)((nint)b + 44) = *(int*)((nint)b + 44) | 4;
        }
        return Shell_NotifyIconW(1u, (_NOTIFYICONDATAW*)((nint)b + 32));
    }
    /// <summary>
    /// Sets uFlags to exactly 16 (NIF_INFO), so only the balloon fields are sent. The text goes to
    /// +320 with room for 256 characters, and +830 (320 + 255 × 2) is zeroed to keep it terminated.
    /// The timeout is stored at +832.
    /// </summary>
    internal static unsafe int ShowBalloonTip(CTrayIcon* b, char* lpInfo, uint dwTimeout) {
        *(int*)((nint)b + 44) = 16;
        wcsncpy((char*)((nint)b + 320), lpInfo, 256u);
        *(short*)((nint)b + 830) = 0;
        *(int*)((nint)b + 832) = (int)dwTimeout;
        return Shell_NotifyIconW(1u, (_NOTIFYICONDATAW*)((nint)b + 32));
    }
    /// <summary>
    /// In addition to the balloon text, the title is copied to +836 with room for 64 characters.
    /// Offset +962 (836 + 63 × 2) is zeroed to keep the title terminated, and the field at +964 is
    /// set to 4.
    /// </summary>
    internal static unsafe int ShowBalloonTip(CTrayIcon* b, char* lpTitle, char* lpInfo, uint dwTimeout) {
        *(int*)((nint)b + 44) = 16;
        wcsncpy((char*)((nint)b + 320), lpInfo, 256u);
        *(short*)((nint)b + 830) = 0;
        wcsncpy((char*)((nint)b + 836), lpTitle, 64u);
        *(short*)((nint)b + 962) = 0;
        *(int*)((nint)b + 832) = (int)dwTimeout;
        *(int*)((nint)b + 964) = 4;
        return Shell_NotifyIconW(1u, (_NOTIFYICONDATAW*)((nint)b + 32));
    }
    /// <summary>
    /// The slot is cleared before SetIcon runs, so SetIcon sees no current icon and sends NIM_ADD
    /// instead of NIM_MODIFY. This puts the saved icon back into a newly created taskbar. When no
    /// icon was shown, nothing is sent.
    /// </summary>
    internal static unsafe int OnTaskbarCreated(CTrayIcon* b, uint wp, int lp) {
        HICON__* icon = (HICON__*)*(int*)((nint)b + 52);
        *(int*)((nint)b + 52) = 0;
        if (icon != null) {
            SetIcon(b, icon, null);
        }
        return 0;
    }
    /// <summary>
    /// The current icon is saved, then SetIcon(b, 0) removes it from the tray. The slot is zeroed
    /// even if that removal failed, so the next SetIcon adds the icon rather than modifying it. The
    /// saved icon is re-added, or hdefaulticon if no icon was shown. For example, with no icon and
    /// a null hdefaulticon, both calls return 1 without any shell call.
    /// </summary>
    internal static unsafe int RefreshIcon(CTrayIcon* b, HICON__* hdefaulticon) {
        HICON__* icon = (HICON__*)*(int*)((nint)b + 52);
        SetIcon(b, 0u);
        *(int*)((nint)b + 52) = 0;
        if (icon != null) {
            return SetIcon(b, icon, null);
        }
        return SetIcon(b, hdefaulticon, null);
    }
    internal static unsafe long GetTime64(long* _Time) {
        return _time64(_Time);
    }
    internal static unsafe void OnPrimaryLinkChanged(CVirtualWlBaseTrayFrame* b, int bLinkUp) {
    }
    internal static unsafe void OnSecondaryLinkChanged(CVirtualWlBaseTrayFrame* b, int bLinkUp) {
    }
    /// <summary>
    /// Always reports 0; the surrounding empty handlers likewise ignore their arguments.
    /// </summary>
    internal static unsafe int GetPendingState(CVirtualWlBaseTrayFrame* b) {
        return 0;
    }
    internal static unsafe void OnBaseIdle(CVirtualWlBaseTrayFrame* b) {
    }
    internal static unsafe void SetErrorDlgEnabled(IHSMErrorDlg* b, int bEnable) {
        *(int*)((nint)b + 364) = bEnable;
    }
    /// <summary>
    /// Reads the field at +2764 directly, without taking the section at +2712 that SetHsmStatus
    /// uses.
    /// </summary>
    internal static unsafe int GetHwhState(CVirtualWlHWHTrayFrame* b) {
        return *(int*)((nint)b + 2764);
    }
    internal static unsafe CRuntimeClass* GetHwhBaseRuntimeClass() {
        return VirtualTrayFrameGetThisClass();
    }
    internal static unsafe AFX_MSGMAP* GetHwhMessageMap(CVirtualWlHWHTrayFrame* b) {
        return HwhTrayFrameGetThisMessageMap();
    }
    internal static unsafe void LoadHwhMenu(CVirtualWlHWHTrayFrame* b) {
        // Loads menu resource 201 from the module that holds a resource of type 4 (RT_MENU) with
        // that ID, and attaches it to the CMenu member at +120.
        MenuAttach((CMenu*)((nint)b + 120), LoadMenuW(AfxFindResourceHandle(201, 4), 201));
    }
    internal static unsafe void OnHwhInitMenuPopup(CVirtualWlHWHTrayFrame* b, CMenu* pPopupMenu, uint nIndex, int bSysMenu) {
        VirtualTrayFrameOnInitMenuPopup((CVirtualWlBaseTrayFrame*)b, pPopupMenu, nIndex, bSysMenu);
        AfxGetThreadState();
    }
    internal static unsafe int OnHwhRefreshMessage(CVirtualWlHWHTrayFrame* b, uint wparam, int lparam) {
        HwhTrayFrameRefresh(b);
        return 1;
    }
    internal static unsafe int HwhQueryState(CVirtualWlHWHTrayFrame* b) {
        return VirtualTrayFrameOnQueryEndSession((CVirtualWlBaseTrayFrame*)b);
    }
    internal static unsafe void OnHwhRefresh(CVirtualWlHWHTrayFrame* b) {
        HwhTrayFrameRefresh(b);
    }
    internal static unsafe void OnHwhShowPage(CVirtualWlHWHTrayFrame* b) {
        HwhTrayFrameShowPage(b, 1003u);
    }
    internal static unsafe int HwhStartSession(CVirtualWlHWHTrayFrame* b) {
        return VirtualTrayFrameStartWiFiDirect((CVirtualWlBaseTrayFrame*)b, 1);
    }
    internal static unsafe int HwhPreparePopupMenu(CVirtualWlHWHTrayFrame* b, CMenu* pPopupMenu) {
        int prepared = VirtualTrayFramePreparePopupMenu((CVirtualWlBaseTrayFrame*)b, pPopupMenu);
        // When VirtualTrayFramePreparePopupMenu reports success, +2696 gets 4421 if +2340 is zero and 4507 otherwise. HwhTrayFrameUpdateSessionItems is
        // called in either case with VirtualTrayFramePreparePopupMenu's result.
        if (prepared != 0) {
            *(int*)((nint)b + 2696) = *(int*)((nint)b + 2340) == 0 ? 4421 : 4507;
        }
        HwhTrayFrameUpdateSessionItems(b, pPopupMenu, prepared);
        return prepared;
    }
    internal static unsafe void OnHwhClose(CVirtualWlHWHTrayFrame* b) {
        HwhTrayFrameCloseWindows(b);
    }
    /// <summary>
    /// The status at +2700 is written while holding the critical section at +2712. A reader that
    /// takes the same section never sees the write half done.
    /// </summary>
    internal static unsafe void SetHsmStatus(CVirtualWlHWHTrayFrame* b, tagIHSM_STATUS sStatus) {
        _RTL_CRITICAL_SECTION* statusLock = (_RTL_CRITICAL_SECTION*)((nint)b + 2712);
        EnterCriticalSection(statusLock);
        *(int*)((nint)b + 2700) = (int)sStatus;
        LeaveCriticalSection(statusLock);
    }
    internal static unsafe int HwhConnect(CVirtualWlHWHTrayFrame* b, int bListenOnly, int bSilent) {
        return VirtualTrayFrameConnect((CVirtualWlBaseTrayFrame*)b, bListenOnly, bSilent);
    }
    internal static unsafe void OnHwhIdle(CVirtualWlHWHTrayFrame* b) {
    }
    internal static unsafe int HwhGetConnectionState(CVirtualWlHWHTrayFrame* b) {
        return VirtualTrayFrameGetConnectionState((CVirtualWlBaseTrayFrame*)b);
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe WLRemoting.P2PConfigurationInfo P2PConfigRootGet(gcroot_P2PConfigurationInfo* b) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)b);
        return (WLRemoting.P2PConfigurationInfo)handle.Target;
    }
    /// <summary>
    /// Uses the HMENU kept at +4 of the CMenu. The result is CheckMenuItem's previous check state,
    /// or 0xFFFFFFFF when the item does not exist.
    /// </summary>
    internal static unsafe uint MenuCheckItem(CMenu* b, uint nIDCheckItem, uint nCheck) {
        return CheckMenuItem(*(HMENU__**)((nint)b + 4), nIDCheckItem, nCheck);
    }
    internal static unsafe CRuntimeClass* GetTrayFrameBaseRuntimeClass() {
        return TrayFrameGetThisClass();
    }
    internal static unsafe AFX_MSGMAP* GetTrayFrameMessageMap(CWlTrayFrame* b) {
        return WlTrayFrameGetThisMessageMap();
    }
    internal static unsafe void LoadTrayMenu(CWlTrayFrame* b) {
        MenuAttach((CMenu*)((nint)b + 120), LoadMenuW(AfxFindResourceHandle(3, 4), 3));
    }
    /// <summary>
    /// First closes the six base child windows, then the three at +2384, +2388 and +2392. Every
    /// close is attempted, and the result is 1 if any window closed.
    /// </summary>
    internal static unsafe int CloseAllWindows(CWlTrayFrame* b) {
        int closedBase = CloseChildWindows((CTrayFrame*)b);
        int closedFirst = CloseChildWindow((CTrayFrame*)b, *(CWnd**)((nint)b + 2384));
        int closedSecond = CloseChildWindow((CTrayFrame*)b, *(CWnd**)((nint)b + 2388));
        int closedThird = CloseChildWindow((CTrayFrame*)b, *(CWnd**)((nint)b + 2392));
        if (closedBase == 0 && closedFirst == 0 && closedSecond == 0 && closedThird == 0) {
            return 0;
        }
        return 1;
    }
    internal static unsafe uint UpdateRadioState(CWlTrayFrame* b) {
        // The adapter comes from the managed handle slot at +2328. If no adapter object has been
        // assigned there, the GetRadioState call throws NullReferenceException.
        uint radioState = (uint)WlAdapterRootGet((gcroot_IWlAdapterObject*)((nint)b + 2328)).GetRadioState();
        uint previousState = (uint)*(int*)((nint)b + 2336);
        // The cache at +2336 and the monitor refresh change only when the state differs. The
        // refresh also needs one of the low two bits set. The previous state is returned, not the
        // new one. For example, previous 0 and new 1 stores 1, refreshes, and returns 0; previous
        // 1 and new 1 returns 1 with no refresh.
        if (radioState != previousState) {
            *(int*)((nint)b + 2336) = (int)radioState;
            if ((radioState & 3u) != 0u) {
                RefreshMonitor((CTrayFrame*)b);
            }
        }
        return previousState;
    }
    internal static unsafe void OnEnableChanged(CWlTrayFrame* b, int bEnable) {
        WlTrayFrameRefresh(b);
    }
    internal static unsafe void OnTrayClick(CWlTrayFrame* b, uint nFlags, CPoint point) {
        // Posts message 33770 to this frame's own window, whose HWND is at +32. The post returns
        // at once, and the work happens later when the message loop handles it.
        PostMessageW(*(HWND__**)((nint)b + 32), 33770u, 0u, 0);
    }
    internal static unsafe void OnTrayCommand(CWlTrayFrame* b) {
        WlTrayFrameDoDefaultAction(b);
    }
    internal static unsafe void ResetView(CWlTrayFrame* b) {
        WlTrayFrameResetView(b, 0);
    }
    internal static unsafe void OnResetView(CWlTrayFrame* b) {
        ResetView(b);
    }
    [System.Security.SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe gcroot_IWlAdapterObject* WlAdapterRootInit(gcroot_IWlAdapterObject* b) {
        // Same protocol as AdapterRootInit: this slot must be initialized before
        // WlAdapterRootAssign or WlAdapterRootGet, and freed once at the end.
        System.IntPtr handle = System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(null));
        *(System.IntPtr*)b = handle;
        return b;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe void WlAdapterRootFree(gcroot_IWlAdapterObject* b) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)b);
        handle.Free();
        *(System.IntPtr*)b = System.IntPtr.Zero;
    }
    [System.Diagnostics.DebuggerStepThrough]
    [System.Security.SecurityCritical]
    internal static unsafe gcroot_IWlAdapterObject* WlAdapterRootAssign(gcroot_IWlAdapterObject* b, WLRemoting.IWlAdapterObject t) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)b);
        handle.Target = t;
        return b;
    }
    [System.Security.SecuritySafeCritical]
    internal static unsafe WLRemoting.IWlAdapterObject WlAdapterRootGet(gcroot_IWlAdapterObject* b) {
        System.Runtime.InteropServices.GCHandle handle = System.Runtime.InteropServices.GCHandle.FromIntPtr(*(System.IntPtr*)b);
        return (WLRemoting.IWlAdapterObject)handle.Target;
    }
    /// <summary>
    /// The vector has a fixed layout: +0 is begin, +4 is the end of the used elements, +8 is the
    /// end of storage, and +12 is the allocator. Each element takes 4 bytes, which is why sizes
    /// below shift byte distances right by 2. An empty vector has all three pointers null.
    /// </summary>
    internal static unsafe std.vector_CString* StringVectorInit(std.vector_CString* b) {
        *(nint*)b = 0;
        *(nint*)((nint)b + 4) = 0;
        *(nint*)((nint)b + 8) = 0;
        return b;
    }
    internal static unsafe void StringVectorPushBack(std.vector_CString* b, ATL.CStringT* _Val) {
        ATL.CStringT* last = *(ATL.CStringT**)((nint)b + 4);
        // _Val may point into this vector's own storage, and StringVectorReserve can move that storage. Its
        // position is therefore saved as an element index and worked out again after growth.
        // Example: _Val at begin+8 gives index 2, and the copy is then taken from the new begin+8.
        bool inside = _Val < last && *(ATL.CStringT**)b <= _Val;
        if (inside) {
            nint index = ((nint)_Val - *(nint*)b) >> 2;
            // Growth happens only when the used end at +4 has reached the storage end at +8. The
            // new element is then built at the possibly moved +4, and +4 advances by 4 afterwards.
            if (last == *(ATL.CStringT**)((nint)b + 8)) {
                StringVectorReserve(b, 1u);
            }
            StringConstruct((std.allocator_CString*)((nint)b + 12), *(ATL.CStringT**)((nint)b + 4), (ATL.CStringT*)(*(nint*)b + index * 4));
        } else {
            if (last == *(ATL.CStringT**)((nint)b + 8)) {
                StringVectorReserve(b, 1u);
            }
            StringConstruct((std.allocator_CString*)((nint)b + 12), *(ATL.CStringT**)((nint)b + 4), _Val);
        }
        *(nint*)((nint)b + 4) = *(nint*)((nint)b + 4) + 4;
    }
    internal static unsafe void StringVectorDestroy(std.vector_CString* b) {
        StringVectorTidy(b);
    }
    internal static unsafe std.vector_CString_const_iterator* StringVectorBegin(std.vector_CString* b, std.vector_CString_const_iterator* result) {
        *(nint*)result = *(nint*)b;
        return result;
    }
    internal static unsafe std.vector_CString_const_iterator* StringVectorEnd(std.vector_CString* b, std.vector_CString_const_iterator* result) {
        *(nint*)result = *(nint*)((nint)b + 4);
        return result;
    }
    internal static unsafe uint StringVectorSize(std.vector_CString* b) {
        // The size is the byte distance from begin to the used end, divided by 4. For example, 12
        // bytes gives 3 elements.
        return (uint)((*(nint*)((nint)b + 4) - *(nint*)b) >> 2);
    }
    internal static unsafe ATL.CStringT* StringVectorAt(std.vector_CString* b, uint _Pos) {
        // No bounds check is made. The position is multiplied by 4 in unsigned arithmetic and
        // added to begin, so _Pos 3 gives begin + 12.
        return (ATL.CStringT*)((nint)(int)(_Pos * 4u) + *(nint*)b);
    }
    internal static unsafe std.vector_CString_iterator* StringIteratorInit(std.vector_CString_iterator* b) {
        *(nint*)b = 0;
        return b;
    }
    internal static unsafe ATL.CStringT* StringIteratorGet(std.vector_CString_iterator* b) {
        return *(ATL.CStringT**)b;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringIteratorNotEquals(std.vector_CString_iterator* b, std.vector_CString_iterator* _Right) {
        return *(nint*)b != *(nint*)_Right;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringVectorContains(std.vector_CString* b, ATL.CStringT* _Ptr) {
        // The range is half-open, from begin up to but not including the used end. Spare capacity
        // past +4 does not count as inside.
        return _Ptr < *(ATL.CStringT**)((nint)b + 4) && *(ATL.CStringT**)b <= _Ptr;
    }
    /// <summary>
    /// When storage exists, iterators are orphaned, each element from begin to the used end is
    /// destroyed, and the block is freed. All three pointers are then zeroed in every case, so
    /// calling it again on an emptied vector only rewrites zeros.
    /// </summary>
    internal static unsafe void StringVectorTidy(std.vector_CString* b) {
        if (*(nint*)b != 0) {
            ContainerBaseOrphanAll((std._Container_base0*)b);
            ATL.CStringT* last = *(ATL.CStringT**)((nint)b + 4);
            for (ATL.CStringT* item = *(ATL.CStringT**)b; item != last; item = (ATL.CStringT*)((nint)item + 4)) {
                StringDestroy((std.allocator_CString*)((nint)b + 12), item);
            }
            delete(*(void**)b);
        }
        *(nint*)b = 0;
        *(nint*)((nint)b + 4) = 0;
        *(nint*)((nint)b + 8) = 0;
    }
    internal static unsafe void StringVectorOrphanRange(std.vector_CString* b, ATL.CStringT* first, ATL.CStringT* last) {
    }
    internal static unsafe std._Vector_val_CString* StringVectorValInit(std._Vector_val_CString* b, std.allocator_CString* _Al) {
        *(nint*)b = 0;
        *(nint*)((nint)b + 4) = 0;
        *(nint*)((nint)b + 8) = 0;
        return b;
    }
    internal static unsafe void StringVectorValDestroy(std._Vector_val_CString* b) {
    }
    internal static unsafe std.allocator_CString* StringAllocatorInit(std.allocator_CString* b) {
        return b;
    }
    [System.Runtime.CompilerServices.SpecialName]
    internal static unsafe std.allocator_CString* StringAllocatorInit(std.allocator_CString* b, std.allocator_CString* other) {
        return b;
    }
    internal static unsafe std.vector_CString_iterator* StringIteratorIncrement(std.vector_CString_iterator* b) {
        *(nint*)b = *(nint*)b + 4;
        return b;
    }
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static unsafe bool StringIteratorEquals(std.vector_CString_iterator* b, std.vector_CString_iterator* _Right) {
        return *(nint*)b == *(nint*)_Right;
    }
    internal static unsafe std.vector_CString_const_iterator* StringConstIteratorInit(std.vector_CString_const_iterator* b, ATL.CStringT* _Parg, std._Container_base0* _Pvector) {
        *(ATL.CStringT**)b = _Parg;
        return b;
    }
    internal static unsafe uint StringVectorCapacity(std.vector_CString* b) {
        return (uint)((*(nint*)((nint)b + 8) - *(nint*)b) >> 2);
    }
    internal static unsafe uint StringVectorMaxSize(std.vector_CString* b) {
        // 1073741823 is 2^30 − 1, the largest element count whose byte size (count × 4) still fits
        // in 32 bits.
        return 1073741823u;
    }
    internal static unsafe void StringVectorDestroyRange(std.vector_CString* b, ATL.CStringT* _First, ATL.CStringT* _Last) {
        for (ATL.CStringT* item = _First; item != _Last; item = (ATL.CStringT*)((nint)item + 4)) {
            StringDestroy((std.allocator_CString*)((nint)b + 12), item);
        }
    }
    internal static unsafe uint StringVectorGrowTo(std.vector_CString* b, uint _Count) {
        // The new capacity is the current capacity plus half of it, unless adding the half would
        // pass the maximum, in which case the grown value is 0. The result is never less than
        // _Count. For example, capacity 10 gives 15, but a request for 20 returns 20; capacity 0
        // returns _Count.
        uint capacity = (uint)((*(nint*)((nint)b + 8) - *(nint*)b) >> 2);
        uint half = capacity >> 1;
        uint grown = 1073741823u - half < capacity ? 0u : half + capacity;
        return grown < _Count ? _Count : grown;
    }
    /// <summary>
    /// The element count is ignored; the whole block is released with delete.
    /// </summary>
    internal static unsafe void StringAllocatorDeallocate(std.allocator_CString* b, ATL.CStringT* _Ptr, uint count) {
        delete(_Ptr);
    }
    internal static unsafe std.vector_CString_iterator* StringIteratorInit(std.vector_CString_iterator* b, ATL.CStringT* _Parg, std._Container_base0* _Pvector) {
        *(ATL.CStringT**)b = _Parg;
        return b;
    }
    internal static unsafe void StringIteratorCopy(std.vector_CString_iterator* b, std.vector_CString_iterator* other) {
    }
    internal static unsafe ATL.CStringT* StringAllocatorAllocate(std.allocator_CString* b, uint _Count) {
        // Allocation is left to StdAllocateCStrings, with a null hint.
        return StdAllocateCStrings(_Count, null);
    }
    internal static unsafe uint StringAllocatorMaxSize(std.allocator_CString* b) {
        return 1073741823u;
    }
    internal static unsafe ATL.CStringT* StringMove(ATL.CStringT* _Val) {
        return _Val;
    }
    internal static unsafe ATL.CStringT* StringForward(ATL.CStringT* _Arg) {
        return _Arg;
    }
    internal static unsafe void StringConstruct(std.allocator_CString* _Alval, ATL.CStringT* _Pdest, ATL.CStringT* _Src) {
        ATL.CStringT* target = _Pdest;
        bool constructed = false;
        // If CStringConstruct throws, the finally block runs the matching delete on the destination and the
        // exception still propagates. A null destination is skipped but still counts as
        // constructed.
        try {
            if (_Pdest != null) {
                CStringConstruct(_Pdest, _Src);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete(target, _Pdest);
            }
        }
    }
    internal static unsafe ATL.CStringT* StringUninitializedMove(ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Dest) {
        ATL.CStringT* target = _Dest;
        // Each source string is assigned into the next 4-byte destination slot. The return value
        // points one past the last written slot, so three strings copied to dest return dest + 12.
        for (ATL.CStringT* source = _First; source != _Last; source = (ATL.CStringT*)((nint)source + 4)) {
            CStringAssign(target, source);
            target = (ATL.CStringT*)((nint)target + 4);
        }
        return target;
    }
    internal static unsafe ATL.CStringT* StringVectorUninitializedMove(std.vector_CString* b, ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Ptr) {
        // Uses the vector's own allocator at +12 and forwards to the nonscalar-pointer overload.
        return StringUninitializedMoveNonscalar(_First, _Last, _Ptr, (std.allocator_CString*)((nint)b + 12), null, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal static unsafe void StringDestroyRange(ATL.CStringT* _First, ATL.CStringT* _Last, std.allocator_CString* _Al) {
        for (ATL.CStringT* item = _First; item != _Last; item = (ATL.CStringT*)((nint)item + 4)) {
            StringDestroy(_Al, item);
        }
    }
    internal static unsafe void StringAllocatorConstruct(std.allocator_CString* b, ATL.CStringT* _Ptr, ATL.CStringT* _Val) {
        // Follows the same pattern as StringConstruct: a throw from CStringConstruct makes the
        // finally block run delete(target, _Ptr), and then the exception propagates.
        ATL.CStringT* target = _Ptr;
        bool constructed = false;
        try {
            if (_Ptr != null) {
                CStringConstruct(_Ptr, _Val);
            }
            constructed = true;
        } finally {
            if (!constructed) {
                delete(target, _Ptr);
            }
        }
    }
    internal static unsafe std._Nonscalar_ptr_iterator_tag StringPointerCategory(ATL.CStringT* first, ATL.CStringT* second) {
        return default(std._Nonscalar_ptr_iterator_tag);
    }
    internal static unsafe ATL.CStringT* StringUninitializedMove(ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Dest, std._Nonscalar_ptr_iterator_tag category) {
        while (_First != _Last) {
            CStringAssign(_Dest, _First);
            _Dest = (ATL.CStringT*)((nint)_Dest + 4);
            _First = (ATL.CStringT*)((nint)_First + 4);
        }
        return _Dest;
    }
    internal static unsafe ATL.CStringT* StringUninitializedMoveAlloc(ATL.CStringT* _First, ATL.CStringT* _Last, ATL.CStringT* _Dest, std.allocator_CString* _Al) {
        return StringUninitializedMoveNonscalar(_First, _Last, _Dest, _Al, null, default(std._Nonscalar_ptr_iterator_tag));
    }
    internal static unsafe void StringDestroyRange(ATL.CStringT* _First, ATL.CStringT* _Last, std.allocator_CString* _Al, std._Nonscalar_ptr_iterator_tag category) {
        while (_First != _Last) {
            StringDestroy(_Al, _First);
            _First = (ATL.CStringT*)((nint)_First + 4);
        }
    }
    internal static unsafe ATL.CStringT* StringUnchecked(ATL.CStringT* _Arg) {
        return _Arg;
    }
    internal static unsafe ATL.CStringT* StringNoPointer(ATL.CStringT* b) {
        return null;
    }
    internal static unsafe void StringDestroy(std.allocator_CString* _Alval, ATL.CStringT* _Pdest) {
        CStringDestruct(_Pdest);
    }
    internal static unsafe void StringAllocatorDestroy(std.allocator_CString* b, ATL.CStringT* _Ptr) {
        CStringDestruct(_Ptr);
    }
    internal static unsafe void StringDestroyAt(ATL.CStringT* _Ptr) {
        CStringDestruct(_Ptr);
    }
    internal static unsafe int PtrListIsEmpty(CPtrList* b) {
        // The element count lives at +12, with the head at +4 and the tail at +8. The method
        // returns 1 only when the count is zero.
        return *(int*)((nint)b + 12) == 0 ? 1 : 0;
    }
    internal static unsafe __POSITION* PtrListGetTailPosition(CPtrList* b) {
        return *(__POSITION**)((nint)b + 8);
    }
    /// <summary>
    /// Unlike the GetNext helpers, which return the address of the data slot, this returns the
    /// stored pointer value itself. A null position still raises AfxThrowInvalidArgException.
    /// </summary>
    internal static unsafe void* PtrListGetNextValue(CPtrList* b, __POSITION** rPosition) {
        CPtrList.CNode* node = (CPtrList.CNode*)*rPosition;
        if (node == null) {
            AfxThrowInvalidArgException();
        }
        *rPosition = *(__POSITION**)node;
        return *(void**)((nint)node + 8);
    }
    internal static unsafe void** PtrListGetPrev(CPtrList* b, __POSITION** rPosition) {
        // Follows the previous link at +4 of the node rather than the next link at +0. Starting
        // from PtrListGetTailPosition, this walks the list from tail to head.
        CPtrList.CNode* node = (CPtrList.CNode*)*rPosition;
        if (node == null) {
            AfxThrowInvalidArgException();
        }
        *rPosition = *(__POSITION**)((nint)node + 4);
        return (void**)((nint)node + 8);
    }
    internal static unsafe ATL.CStringT* StringListGetNext(CStringList* b, __POSITION** rPosition) {
        // Follows the same node layout as the pointer lists: the next link is at +0 and the string
        // is at +8, and a null position throws.
        CStringList.CNode* node = (CStringList.CNode*)*rPosition;
        if (node == null) {
            AfxThrowInvalidArgException();
        }
        *rPosition = *(__POSITION**)node;
        return (ATL.CStringT*)((nint)node + 8);
    }
    internal static unsafe void PtrMapSetAt(CMapStringToPtr* b, char* key, void* newValue) {
        *(void**)MapStringToPtrIndex(b, key) = newValue;
    }
    internal static unsafe void* PlexData(CPlex* b) {
        // The block's data begins 4 bytes past its start, just after the link to the next block.
        return (void*)((nint)b + 4);
    }
    internal static unsafe void ActionListAppend(Action.actionList_t* b, Action.actionList_t* src) {
        // Walks src from its head at +4 and passes each data pointer to PtrListAddTail on b, in list order.
        __POSITION* position = (__POSITION*)*(int*)((nint)src + 4);
        while (position != null) {
            CPtrList.CNode* node = (CPtrList.CNode*)position;
            position = (__POSITION*)*(int*)node;
            PtrListAddTail((CPtrList*)b, (void*)*(int*)((nint)node + 8));
        }
    }
    internal static unsafe int VpnIsActive(VpnMgr* b) {
        // Any nonzero value at +4 counts as active. PrintMgrIsActive and MapDriveMgrIsActive
        // instead need exactly 1, so a value of 2 reads as active here but inactive there.
        return *(int*)((nint)b + 4) == 0 ? 0 : 1;
    }
    internal static unsafe int HotSpotIsActive(HotSpotMgr* b) {
        return *(int*)((nint)b + 4) == 0 ? 0 : 1;
    }
    internal static unsafe PrinterInfo* PrintMgrGetPrinter(PrintMgr* b) {
        // Returns a pointer into the manager at +8, not a copy. It stays valid only as long as the
        // manager object does, and the same holds for MapDriveMgrGetDrive at +56.
        return (PrinterInfo*)((nint)b + 8);
    }
    internal static unsafe int PrintMgrGetStatus(PrintMgr* b) {
        return *(int*)((nint)b + 16);
    }
    internal static unsafe int PrintMgrIsActive(PrintMgr* b) {
        return *(int*)((nint)b + 4) == 1 ? 1 : 0;
    }
    internal static unsafe MapDriveInfo* MapDriveMgrGetDrive(MapDriveMgr* b) {
        return (MapDriveInfo*)((nint)b + 56);
    }
    internal static unsafe int MapDriveMgrGetStatus(MapDriveMgr* b) {
        return *(int*)((nint)b + 100);
    }
    internal static unsafe int MapDriveMgrIsActive(MapDriveMgr* b) {
        return *(int*)((nint)b + 4) == 1 ? 1 : 0;
    }
}
