internal partial class Module1 {
    /// <summary>
    /// Here b points 36 bytes into the host object, so b - 36 is the object itself. b - 32 is its
    /// window handle field, which HostWindowReleaseWindow reads as base + 4. The method returns 1 unchanged when hWnd
    /// is not a live window.
    /// </summary>
    internal unsafe static int HostWindowAttachControl(ATL.CAxHostWindow* b, IUnknown* pUnkControl, HWND__* hWnd)
    {
        uint num;
        int num2 = 1;
        // AxHostWindowReleaseAll runs on the host object first, before the handle at b - 32 is
        // read, whether or not hWnd later turns out to be a live window.
        AxHostWindowReleaseAll((ATL.CAxHostWindow*)((nint)b - 36));
        bool flag = false;
        num = (uint)*(int*)((nint)b - 32);
        // The held window is repainted and released only when one is held and it differs from
        // hWnd. Passing the window already held keeps it: with 0x1234 held and hWnd 0x1234, both
        // calls are skipped and the subclass step below is skipped too.
        if (num != 0 && (int)num != (nint)hWnd)
        {
            RedrawWindow(num, 0, 0, 1287u);
            HostWindowReleaseWindow((ATL.CAxHostWindow*)((nint)b - 36));
        }
        if (IsWindow(hWnd) != 0)
        {
            if (*(int*)((nint)b - 32) != (nint)hWnd)
            {
                // WindowImplBaseSubclassWindow's result is stored in bit 0x10 at base + 200. HostWindowReleaseWindow reads that bit to choose
                // WindowImplBaseUnsubclassWindow over DestroyWindow, so it must be set before any later release.
                int num3 = WindowImplBaseSubclassWindow((ATL.CWindowImplBaseT_CWindow*)((nint)b - 36), hWnd);
                *(int*)((nint)b - 36 + 200) ^= (num3 << 4 ^ *(int*)((nint)b - 36 + 200)) & 0x10;
                // Records that this call took hWnd, so a failed AxHostWindowActivateAx releases only a window taken
                // here.
                flag = true;
            }
            // Activation runs whether the window was just subclassed or was already held. Its
            // HRESULT becomes the method's result, so a negative value still reaches the caller
            // after the cleanup below.
            num2 = AxHostWindowActivateAx((ATL.CAxHostWindow*)((nint)b - 36), pUnkControl, true, 0);
            // On failure AxHostWindowReleaseAll runs again and the current window is repainted. The window is
            // released only when flag is set, which leaves a window held from before this call in
            // place.
            if (num2 < 0)
            {
                AxHostWindowReleaseAll((ATL.CAxHostWindow*)((nint)b - 36));
                // The handle is read again after AxHostWindowReleaseAll, so the cleanup works on
                // whatever window the host holds at this point rather than on the value read at
                // the start.
                num = (uint)*(int*)((nint)b - 32);
                if (num != 0)
                {
                    RedrawWindow(num, 0, 0, 1287u);
                    if (flag)
                    {
                        HostWindowReleaseWindow((ATL.CAxHostWindow*)((nint)b - 36));
                    }
                }
            }
        }
        return num2;
    }

    /// <summary>
    /// pDisp is stored in the interface slot at b + 84 through ComPtrAssignDispatch. The method
    /// returns S_OK for any pointer, including null.
    /// </summary>
    internal unsafe static int HostWindowSetExternalDispatch(ATL.CAxHostWindow* b, IDispatch* pDisp)
    {
        ComPtrAssignDispatch((ATL.CComPtr_IDispatch*)((nint)b + 84), pDisp);
        return 0;
    }

    /// <summary>
    /// Same pattern as HostWindowSetExternalDispatch, using the UI handler slot at b + 88.
    /// </summary>
    internal unsafe static int HostWindowSetExternalUIHandler(ATL.CAxHostWindow* b, IDocHostUIHandlerDispatch* pUIHandler)
    {
        ComPtrAssignDocHostUIHandlerDispatch((ATL.CComPtr_IDocHostUIHandlerDispatch*)((nint)b + 88), pUIHandler);
        return 0;
    }

    /// <summary>
    /// Each bit of the word at b + 124 holds one boolean option, and this setter keeps only the low
    /// bit of bAllowWindowless in bit 0. Example: -1 has its low bit set, so bit 0 is set. 2 has
    /// its low bit clear, so bit 0 is cleared. No ambient change is fired for this option.
    /// </summary>
    internal unsafe static int HostWindowPutAllowWindowlessActivation(ATL.CAxHostWindow* b, short bAllowWindowless)
    {
        *(int*)((nint)b + 124) ^= (bAllowWindowless ^ *(int*)((nint)b + 124)) & 1;
        return 0;
    }

    /// <summary>
    /// The other boolean getters follow this pattern. A null out-pointer returns E_POINTER
    /// (-2147467261) and nothing is written.
    /// </summary>
    internal unsafe static int HostWindowGetAllowWindowlessActivation(ATL.CAxHostWindow* b, short* pbAllowWindowless)
    {
        if (pbAllowWindowless == null)
        {
            return -2147467261;
        }

        // num starts at -1 and becomes ~(-1) = 0 when bit 0 is clear. The caller therefore gets -1
        // for set and 0 for clear, and never 1.
        int num = -1;
        if ((*(int*)((nint)b + 124) & 1) == 0)
        {
            num = ~num;
        }

        *pbAllowWindowless = (short)num;
        return 0;
    }

    /// <summary>
    /// Copies the 32-bit background color stored at b + 128 bit for bit into the out-parameter.
    /// </summary>
    internal unsafe static int HostWindowGetBackColor(ATL.CAxHostWindow* b, uint* pclrBackground)
    {
        if (pclrBackground == null)
        {
            return -2147467261;
        }

        *(int*)pclrBackground = *(int*)((nint)b + 128);
        return 0;
    }

    /// <summary>
    /// The color is written before AxHostWindowFireAmbientPropertyChange runs on the host at b -
    /// 76. A control that reads the property while handling the notification therefore sees the new
    /// value. -704 identifies the changed property.
    /// </summary>
    internal unsafe static int HostWindowPutForeColor(ATL.CAxHostWindow* b, uint clrForeground)
    {
        *(int*)((nint)b + 132) = (int)clrForeground;
        AxHostWindowFireAmbientPropertyChange((ATL.CAxHostWindow*)((nint)b - 76), -704);
        return 0;
    }

    internal unsafe static int HostWindowGetForeColor(ATL.CAxHostWindow* b, uint* pclrForeground)
    {
        if (pclrForeground == null)
        {
            return -2147467261;
        }

        *(int*)pclrForeground = *(int*)((nint)b + 132);
        return 0;
    }

    /// <summary>
    /// Same store-then-notify order as HostWindowPutForeColor, with the locale at b + 136 and the
    /// ID -705.
    /// </summary>
    internal unsafe static int HostWindowPutLocaleID(ATL.CAxHostWindow* b, uint lcidLocaleID)
    {
        *(int*)((nint)b + 136) = (int)lcidLocaleID;
        AxHostWindowFireAmbientPropertyChange((ATL.CAxHostWindow*)((nint)b - 76), -705);
        return 0;
    }

    internal unsafe static int HostWindowGetLocaleID(ATL.CAxHostWindow* b, uint* plcidLocaleID)
    {
        if (plcidLocaleID == null)
        {
            return -2147467261;
        }

        *(int*)plcidLocaleID = *(int*)((nint)b + 136);
        return 0;
    }

    /// <summary>
    /// The low bit of bUserMode is shifted left by one and masked with 2, so it lands in bit 1 of
    /// the word at b + 124. The change is then reported with -709, and HostWindowGetUserMode reads
    /// the same bit.
    /// </summary>
    internal unsafe static int HostWindowPutUserMode(ATL.CAxHostWindow* b, short bUserMode)
    {
        *(int*)((nint)b + 124) ^= (bUserMode << 1 ^ *(int*)((nint)b + 124)) & 2;
        AxHostWindowFireAmbientPropertyChange((ATL.CAxHostWindow*)((nint)b - 76), -709);
        return 0;
    }

    internal unsafe static int HostWindowGetUserMode(ATL.CAxHostWindow* b, short* pbUserMode)
    {
        if (pbUserMode == null)
        {
            return -2147467261;
        }

        // Same -1/0 mapping as HostWindowGetAllowWindowlessActivation, applied to bit 1.
        int num = -1;
        if ((*(int*)((nint)b + 124) & 2) == 0)
        {
            num = ~num;
        }

        *pbUserMode = (short)num;
        return 0;
    }

    /// <summary>
    /// Stores the value in bit 2 of the word at b + 124, mask 4, and reports it with -713.
    /// </summary>
    internal unsafe static int HostWindowPutDisplayAsDefault(ATL.CAxHostWindow* b, short bDisplayAsDefault)
    {
        *(int*)((nint)b + 124) ^= (bDisplayAsDefault << 2 ^ *(int*)((nint)b + 124)) & 4;
        AxHostWindowFireAmbientPropertyChange((ATL.CAxHostWindow*)((nint)b - 76), -713);
        return 0;
    }

    internal unsafe static int HostWindowGetDisplayAsDefault(ATL.CAxHostWindow* b, short* pbDisplayAsDefault)
    {
        if (pbDisplayAsDefault == null)
        {
            return -2147467261;
        }

        int num = -1;
        if ((*(int*)((nint)b + 124) & 4) == 0)
        {
            num = ~num;
        }

        *pbDisplayAsDefault = (short)num;
        return 0;
    }

    /// <summary>
    /// The font is assigned into the interface slot at b + 140 before the change for -703 is fired.
    /// </summary>
    internal unsafe static int HostWindowPutFont(ATL.CAxHostWindow* b, IFontDisp* pFont)
    {
        ComPtrAssignFontDisp((ATL.CComPtr_IFontDisp*)((nint)b + 140), pFont);
        AxHostWindowFireAmbientPropertyChange((ATL.CAxHostWindow*)((nint)b - 76), -703);
        return 0;
    }

    /// <summary>
    /// Stores the value in bit 3, mask 8, and reports it with -706.
    /// </summary>
    internal unsafe static int HostWindowPutMessageReflect(ATL.CAxHostWindow* b, short bMessageReflect)
    {
        *(int*)((nint)b + 124) ^= (bMessageReflect << 3 ^ *(int*)((nint)b + 124)) & 8;
        AxHostWindowFireAmbientPropertyChange((ATL.CAxHostWindow*)((nint)b - 76), -706);
        return 0;
    }

    internal unsafe static int HostWindowGetMessageReflect(ATL.CAxHostWindow* b, short* pbMessageReflect)
    {
        if (pbMessageReflect == null)
        {
            return -2147467261;
        }

        int num = -1;
        if ((*(int*)((nint)b + 124) & 8) == 0)
        {
            num = ~num;
        }

        *pbMessageReflect = (short)num;
        return 0;
    }

    /// <summary>
    /// Always reports 0 for grab handles without consulting the stored flags.
    /// </summary>
    internal unsafe static int HostWindowGetShowGrabHandles(ATL.CAxHostWindow* b, short* pbShowGrabHandles)
    {
        *pbShowGrabHandles = 0;
        return 0;
    }

    /// <summary>
    /// Reports the same constant 0 for hatching, after the null check.
    /// </summary>
    internal unsafe static int HostWindowGetShowHatching(ATL.CAxHostWindow* b, short* pbShowHatching)
    {
        if (pbShowHatching == null)
        {
            return -2147467261;
        }

        *pbShowHatching = 0;
        return 0;
    }

    /// <summary>
    /// The flags replace the word at b + 148 as a whole. The change is fired with -1 instead of a
    /// single property's ID.
    /// </summary>
    internal unsafe static int HostWindowPutDocHostFlags(ATL.CAxHostWindow* b, uint dwDocHostFlags)
    {
        *(int*)((nint)b + 148) = (int)dwDocHostFlags;
        AxHostWindowFireAmbientPropertyChange((ATL.CAxHostWindow*)((nint)b - 76), -1);
        return 0;
    }

    internal unsafe static int HostWindowGetDocHostFlags(ATL.CAxHostWindow* b, uint* pdwDocHostFlags)
    {
        if (pdwDocHostFlags == null)
        {
            return -2147467261;
        }

        *(int*)pdwDocHostFlags = *(int*)((nint)b + 148);
        return 0;
    }

    /// <summary>
    /// Stored at b + 152 without any ambient change notification, unlike HostWindowPutDocHostFlags.
    /// </summary>
    internal unsafe static int HostWindowPutDocHostDoubleClickFlags(ATL.CAxHostWindow* b, uint dwDocHostDoubleClickFlags)
    {
        *(int*)((nint)b + 152) = (int)dwDocHostDoubleClickFlags;
        return 0;
    }

    internal unsafe static int HostWindowGetDocHostDoubleClickFlags(ATL.CAxHostWindow* b, uint* pdwDocHostDoubleClickFlags)
    {
        if (pdwDocHostDoubleClickFlags == null)
        {
            return -2147467261;
        }

        *(int*)pdwDocHostDoubleClickFlags = *(int*)((nint)b + 152);
        return 0;
    }

    /// <summary>
    /// Stores the value in bit 5, mask 0x20, of the word at b + 124. Like the allow-windowless
    /// setter, it fires no notification.
    /// </summary>
    internal unsafe static int HostWindowPutAllowContextMenu(ATL.CAxHostWindow* b, short bAllowContextMenu)
    {
        *(int*)((nint)b + 124) ^= (bAllowContextMenu << 5 ^ *(int*)((nint)b + 124)) & 0x20;
        return 0;
    }

    internal unsafe static int HostWindowGetAllowContextMenu(ATL.CAxHostWindow* b, short* pbAllowContextMenu)
    {
        if (pbAllowContextMenu == null)
        {
            return -2147467261;
        }

        int num = -1;
        if ((*(int*)((nint)b + 124) & 0x20) == 0)
        {
            num = ~num;
        }

        *pbAllowContextMenu = (short)num;
        return 0;
    }

    /// <summary>
    /// Stores the value in bit 6, mask 0x40, again without a notification.
    /// </summary>
    internal unsafe static int HostWindowPutAllowShowUI(ATL.CAxHostWindow* b, short bAllowShowUI)
    {
        *(int*)((nint)b + 124) ^= (bAllowShowUI << 6 ^ *(int*)((nint)b + 124)) & 0x40;
        return 0;
    }

    internal unsafe static int HostWindowGetAllowShowUI(ATL.CAxHostWindow* b, short* pbAllowShowUI)
    {
        if (pbAllowShowUI == null)
        {
            return -2147467261;
        }

        int num = -1;
        if ((*(int*)((nint)b + 124) & 0x40) == 0)
        {
            num = ~num;
        }

        *pbAllowShowUI = (short)num;
        return 0;
    }

    /// <summary>
    /// The string goes to AssignComBstr for the CComBSTR at b + 156. The result of that assignment
    /// is not examined, so the method always returns S_OK.
    /// </summary>
    internal unsafe static int HostWindowPutOptionKeyPath(ATL.CAxHostWindow* b, char* bstrOptionKeyPath)
    {
        AssignComBstr((ATL.CComBSTR*)((nint)b + 156), bstrOptionKeyPath);
        return 0;
    }

    /// <summary>
    /// Returns a fresh SysAllocString copy rather than the stored string. The caller owns the copy,
    /// and the value at b + 156 stays with the host.
    /// </summary>
    internal unsafe static int HostWindowGetOptionKeyPath(ATL.CAxHostWindow* b, char** pbstrOptionKeyPath)
    {
        if (pbstrOptionKeyPath == null)
        {
            return -2147467261;
        }

        *(int*)pbstrOptionKeyPath = (int)SysAllocString((char*)*(int*)((nint)b + 156));
        return 0;
    }

    /// <summary>
    /// The ambient dispatch goes to the slot at b + 8, which is separate from the external dispatch
    /// slot at b + 84.
    /// </summary>
    internal unsafe static int HostWindowSetAmbientDispatch(ATL.CAxHostWindow* b, IDispatch* pDispatch)
    {
        ComPtrAssignDispatch((ATL.CComPtr_IDispatch*)((nint)b + 8), pDispatch);
        return 0;
    }

    /// <summary>
    /// Operations this host does not support return E_NOTIMPL (-2147467263) without touching their
    /// arguments.
    /// </summary>
    internal unsafe static int HostWindowSaveObject(ATL.CAxHostWindow* b)
    {
        return -2147467263;
    }

    internal unsafe static int HostWindowGetMoniker(ATL.CAxHostWindow* b, uint dwAssign, uint dwWhichMoniker, IMoniker** ppmk)
    {
        return -2147467263;
    }

    internal unsafe static int HostWindowOnShowWindow(ATL.CAxHostWindow* b, int fShow)
    {
        return -2147467263;
    }

    internal unsafe static int HostWindowRequestNewObjectLayout(ATL.CAxHostWindow* b)
    {
        return -2147467263;
    }

    /// <summary>
    /// Unlike the getters above, a null phwnd returns E_FAIL (-2147467259) rather than E_POINTER.
    /// The handle at b - 40 is the same field the invalidate and capture methods of this interface
    /// use.
    /// </summary>
    internal unsafe static int HostWindowGetWindow(ATL.CAxHostWindow* b, HWND__** phwnd)
    {
        if (phwnd == null)
        {
            return -2147467259;
        }

        *(int*)phwnd = *(int*)((nint)b - 40);
        return 0;
    }

    internal unsafe static int HostWindowContextSensitiveHelp(ATL.CAxHostWindow* b, int fEnterMode)
    {
        return -2147467263;
    }

    /// <summary>
    /// Always S_OK, so in-place activation is always allowed. HostWindowRequestUIActivate also
    /// always accepts.
    /// </summary>
    internal unsafe static int HostWindowCanInPlaceActivate(ATL.CAxHostWindow* b)
    {
        return 0;
    }

    /// <summary>
    /// Bit 1 of the state word at b + 108 is set here and cleared by HostWindowOnUIDeactivate through the &amp; -3
    /// mask.
    /// </summary>
    internal unsafe static int HostWindowOnUIActivate(ATL.CAxHostWindow* b)
    {
        *(int*)((nint)b + 108) |= 2;
        return 0;
    }

    internal unsafe static int HostWindowScroll(ATL.CAxHostWindow* b, tagSIZE scrollExtant)
    {
        return -2147467263;
    }

    /// <summary>
    /// The -3 mask clears only bit 1, leaving the other bits of the state word at b + 108 intact,
    /// including capture bit 4 and focus bit 5.
    /// </summary>
    internal unsafe static int HostWindowOnUIDeactivate(ATL.CAxHostWindow* b, int fUndoable)
    {
        *(int*)((nint)b + 108) &= -3;
        return 0;
    }

    internal unsafe static int HostWindowDiscardUndoState(ATL.CAxHostWindow* b)
    {
        return -2147467263;
    }

    internal unsafe static int HostWindowDeactivateAndUndo(ATL.CAxHostWindow* b)
    {
        return -2147467263;
    }

    internal unsafe static int HostWindowRequestUIActivate(ATL.CAxHostWindow* b)
    {
        return 0;
    }

    /// <summary>
    /// Returns 0 when bit 0 of the word at b + 156 is set and 1 when it is clear. Example: a stored
    /// 5 gives ~5 &amp; 1 = 0.
    /// </summary>
    internal unsafe static int HostWindowCanWindowlessActivate(ATL.CAxHostWindow* b)
    {
        return ~*(int*)((nint)b + 156) & 1;
    }

    internal unsafe static int HostWindowGetCapture(ATL.CAxHostWindow* b)
    {
        // Returns 0 while bit 4 at b + 108 is set and 1 otherwise. HostWindowSetCapture sets that bit together
        // with SetCapture.
        return (~(*(int*)((nint)b + 108) >>> 4)) & 1;
    }

    internal unsafe static int HostWindowSetCapture(ATL.CAxHostWindow* b, int fCapture)
    {
        // Bit 4 is kept in step with the capture, so HostWindowGetCapture can answer from the flag alone.
        if (fCapture != 0)
        {
            SetCapture(*(int*)((nint)b - 40));
            *(int*)((nint)b + 108) |= 16;
        }
        else
        {
            ReleaseCapture();
            *(int*)((nint)b + 108) &= -17;
        }

        return 0;
    }

    internal unsafe static int HostWindowGetFocus(ATL.CAxHostWindow* b)
    {
        // Returns 0 while focus bit 5 at b + 108, written by HostWindowSetFocus, is set, and 1 otherwise.
        return (~(*(int*)((nint)b + 108) >>> 5)) & 1;
    }

    /// <summary>
    /// Only the low bit of fGotFocus is kept, so any even value, such as 2, clears bit 5.
    /// </summary>
    internal unsafe static int HostWindowSetFocus(ATL.CAxHostWindow* b, int fGotFocus)
    {
        *(int*)((nint)b + 108) ^= (fGotFocus << 5 ^ *(int*)((nint)b + 108)) & 0x20;
        return 0;
    }

    /// <summary>
    /// The rectangle and erase flag pass straight to InvalidateRect for the window at b - 40,
    /// including a null pRect. The call's result is dropped and S_OK is returned.
    /// </summary>
    internal unsafe static int HostWindowInvalidateRect(ATL.CAxHostWindow* b, tagRECT* pRect, int fErase)
    {
        InvalidateRect(*(int*)((nint)b - 40), pRect, fErase);
        return 0;
    }

    /// <summary>
    /// Same forwarding as HostWindowInvalidateRect, but for a region, again ignoring the call's
    /// result.
    /// </summary>
    internal unsafe static int HostWindowInvalidateRgn(ATL.CAxHostWindow* b, HRGN__* hRGN, int fErase)
    {
        InvalidateRgn(*(int*)((nint)b - 40), hRGN, fErase);
        return 0;
    }

    /// <summary>
    /// Scroll requests succeed without doing anything. HostWindowAdjustRect likewise leaves prc
    /// unchanged.
    /// </summary>
    internal unsafe static int HostWindowScrollRect(ATL.CAxHostWindow* b, int dx, int dy, tagRECT* pRectScroll, tagRECT* pRectClip)
    {
        return 0;
    }

    internal unsafe static int HostWindowAdjustRect(ATL.CAxHostWindow* b, tagRECT* prc)
    {
        return 0;
    }

    /// <summary>
    /// Default processing goes through CallWindowProcW, with the value at b - 12 as the procedure
    /// and the window at b - 40. The result goes to *plResult, and the method itself always returns
    /// S_OK.
    /// </summary>
    internal unsafe static int HostWindowOnDefWindowMessage(ATL.CAxHostWindow* b, uint msg, uint wParam, int lParam, int* plResult)
    {
        *plResult = CallWindowProcW(*(int*)((nint)b - 44 + 32), *(int*)((nint)b - 44 + 4), msg, wParam, lParam);
        return 0;
    }

    /// <summary>
    /// This change notification and the lock request below are accepted with S_OK and have no
    /// effect.
    /// </summary>
    internal unsafe static int HostWindowOnControlInfoChanged(ATL.CAxHostWindow* b)
    {
        return 0;
    }

    internal unsafe static int HostWindowLockInPlaceActive(ATL.CAxHostWindow* b, int fLock)
    {
        return 0;
    }

    internal unsafe static int HostWindowTransformCoords(ATL.CAxHostWindow* b, _POINTL* pPtlHimetric, tagPOINTF* pPtfContainer, uint dwFlags)
    {
        return -2147467263;
    }

    /// <summary>
    /// Always returns 1, so no keystroke is ever reported as handled by the host here.
    /// </summary>
    internal unsafe static int HostWindowTranslateAccelerator(ATL.CAxHostWindow* b, tagMSG* pMsg, uint grfModifiers)
    {
        return 1;
    }

    /// <summary>
    /// Records focus in bit 5 of the word at b + 104 for this interface. As in HostWindowSetFocus,
    /// only the low bit of fGotFocus counts.
    /// </summary>
    internal unsafe static int HostWindowOnFocus(ATL.CAxHostWindow* b, int fGotFocus)
    {
        *(int*)((nint)b + 104) ^= (fGotFocus << 5 ^ *(int*)((nint)b + 104)) & 0x20;
        return 0;
    }

    internal unsafe static int HostWindowShowPropertyFrame(ATL.CAxHostWindow* b)
    {
        return -2147467263;
    }

    /// <summary>
    /// This and the following advise-sink callbacks are accepted and ignored.
    /// </summary>
    internal unsafe static void HostWindowOnDataChange(ATL.CAxHostWindow* b, tagFORMATETC* pFormatetc, tagSTGMEDIUM* pStgmed)
    {
    }

    internal unsafe static void HostWindowOnViewChange(ATL.CAxHostWindow* b, uint dwAspect, int lindex)
    {
    }

    internal unsafe static void HostWindowOnRename(ATL.CAxHostWindow* b, IMoniker* pmk)
    {
    }

    internal unsafe static void HostWindowOnSave(ATL.CAxHostWindow* b)
    {
    }

    internal unsafe static void HostWindowOnClose(ATL.CAxHostWindow* b)
    {
    }

    internal unsafe static int HostWindowParseDisplayName(ATL.CAxHostWindow* b, IBindCtx* pbc, char* pszDisplayName, uint* pchEaten, IMoniker** ppmkOut)
    {
        return -2147467263;
    }

    /// <summary>
    /// The lock state lives in a single bit, bit 7 of the word at b + 100. Nothing counts nested
    /// calls, so the last call decides the bit.
    /// </summary>
    internal unsafe static int HostWindowLockContainer(ATL.CAxHostWindow* b, int fLock)
    {
        *(int*)((nint)b + 100) ^= (fLock << 7 ^ *(int*)((nint)b + 100)) & 0x80;
        return 0;
    }

    internal unsafe static void HostWindowReleaseWindow(ATL.CAxHostWindow* b)
    {
        // Bit 0x10, set from WindowImplBaseSubclassWindow's result in HostWindowAttachControl, selects WindowImplBaseUnsubclassWindow, and the bit is cleared only when
        // WindowImplBaseUnsubclassWindow returns non-null. With the bit clear, the window at base + 4 is destroyed.
        if ((*(int*)((nint)b + 200) & 0x10) != 0)
        {
            if (WindowImplBaseUnsubclassWindow((ATL.CWindowImplBaseT_CWindow*)b, 1) != null)
            {
                *(int*)((nint)b + 200) &= -17;
            }
        }
        else
        {
            DestroyWindow(*(int*)((nint)b + 4));
        }
    }

    /// <summary>
    /// Zeroes the first 32-bit field and returns the same pointer so the call can be chained.
    /// </summary>
    internal unsafe static ATL.CComObjectRootEx_CComSingleThreadModel* InitNull(ATL.CComObjectRootEx_CComSingleThreadModel* b)
    {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// Runs WindowImplBaseConstruct on the same address and returns it for chaining.
    /// </summary>
    internal unsafe static ATL.CWindowImpl_CAxHostWindow* ConstructWindowImpl(ATL.CWindowImpl_CAxHostWindow* b)
    {
        WindowImplBaseConstruct((ATL.CWindowImplBaseT_CWindow*)b);
        return b;
    }

    /// <summary>
    /// The thunk starts at b + 8 and its pointer sits 12 bytes into it. FreeStdCallThunk runs only
    /// when that pointer is nonzero.
    /// </summary>
    internal unsafe static void FreeThunk(ATL.CWindowImpl_CAxHostWindow* b)
    {
        ATL.CWndProcThunk* ptr = (ATL.CWndProcThunk*)((nint)b + 8);
        uint num = (uint)(*(int*)((nint)ptr + 12));
        if (num != 0)
        {
            FreeStdCallThunk(num);
        }
    }

    /// <summary>
    /// This and each of the As... methods below return their argument unchanged. They only give a
    /// value its interface type and change no reference count.
    /// </summary>
    internal unsafe static IAxWinHostWindowLic* AsAxWinHostWindowLic(IAxWinHostWindowLic* b)
    {
        return b;
    }

    internal unsafe static IOleClientSite* AsOleClientSite(IOleClientSite* b)
    {
        return b;
    }

    internal unsafe static IOleInPlaceSiteWindowless* AsOleInPlaceSiteWindowless(IOleInPlaceSiteWindowless* b)
    {
        return b;
    }

    internal unsafe static IOleControlSite* AsOleControlSite(IOleControlSite* b)
    {
        return b;
    }

    internal unsafe static IOleContainer* AsOleContainer(IOleContainer* b)
    {
        return b;
    }

    /// <summary>
    /// Unlike the other InitNull overloads, this one clears the field at b + 4 and leaves offset 0
    /// as it is.
    /// </summary>
    internal unsafe static ATL.akw* InitNull(ATL.akw* b)
    {
        *(int*)((nint)b + 4) = 0;
        return b;
    }

    internal unsafe static IServiceProvider* AsServiceProvider(IServiceProvider* b)
    {
        return b;
    }

    internal unsafe static IAdviseSink* AsAdviseSink(IAdviseSink* b)
    {
        return b;
    }

    internal unsafe static IDocHostUIHandler* AsDocHostUIHandler(IDocHostUIHandler* b)
    {
        return b;
    }

    internal unsafe static ATL.IDispatchImpl_IAxWinAmbientDispatchEx* AsObjectWithSiteImpl(ATL.IDispatchImpl_IAxWinAmbientDispatchEx* b)
    {
        return b;
    }

    internal unsafe static IAxWinHostWindow* AsAxWinHostWindow(IAxWinHostWindow* b)
    {
        return b;
    }

    internal unsafe static IOleInPlaceSiteEx* AsOleInPlaceSiteEx(IOleInPlaceSiteEx* b)
    {
        return b;
    }

    internal unsafe static IParseDisplayName* AsParseDisplayName(IParseDisplayName* b)
    {
        return b;
    }

    internal unsafe static IObjectWithSite* AsObjectWithSite(IObjectWithSite* b)
    {
        return b;
    }

    internal unsafe static IAxWinAmbientDispatchEx* AsAxWinAmbientDispatchEx(IAxWinAmbientDispatchEx* b)
    {
        return b;
    }

    internal unsafe static IOleInPlaceSite* AsOleInPlaceSite(IOleInPlaceSite* b)
    {
        return b;
    }

    internal unsafe static IAxWinAmbientDispatch* AsAxWinAmbientDispatch(IAxWinAmbientDispatch* b)
    {
        return b;
    }

    internal unsafe static IDispatch* AsDispatch(IDispatch* b)
    {
        return b;
    }

    internal unsafe static int AtlAxGetControl(HWND__* h, IUnknown** pp)
    {
        if (pp == null)
        {
            return -2147467261;
        }

        // The window answers the registered message s_atlGetControlMessage with the control pointer. A 0 reply still
        // writes 0 to *pp and returns E_FAIL.
        int num = SendMessageW(h, s_atlGetControlMessage, 0u, 0);
        *(int*)pp = num;
        return (num != 0) ? 0 : (-2147467259);
    }

    internal unsafe static int AtlAxGetHost(HWND__* h, IUnknown** pp)
    {
        if (pp == null)
        {
            return -2147467261;
        }

        // Same contract as AtlAxGetControl, using the registered message s_atlGetHostMessage for the host.
        int num = SendMessageW(h, s_atlGetHostMessage, 0u, 0);
        *(int*)pp = num;
        return (num != 0) ? 0 : (-2147467259);
    }

    /// <summary>
    /// Direct pass-through to GetClassInfoExW, with the same arguments and result.
    /// </summary>
    internal unsafe static int AtlGetClassInfoEx(HINSTANCE__* hinst, char* lpszClass, tagWNDCLASSEXW* lpwcx)
    {
        return GetClassInfoExW(hinst, lpszClass, lpwcx);
    }

    /// <summary>
    /// Direct pass-through to LoadCursorW.
    /// </summary>
    internal unsafe static HICON__* AtlLoadCursor(HINSTANCE__* hInstance, char* lpCursorName)
    {
        return LoadCursorW(hInstance, lpCursorName);
    }

    internal unsafe static void AtlHiMetricToPixel(tagSIZE* lpSizeInHiMetric, tagSIZE* lpSizeInPix)
    {
        // Either null argument goes to AtlThrow before any device context is taken.
        if (lpSizeInHiMetric == null)
        {
            AtlThrow(-2147467261);
        }

        if (lpSizeInPix == null)
        {
            AtlThrow(-2147467261);
        }

        // The screen DC is released right after the two capability reads, before any arithmetic.
        // Example: with 96 from the first query and a width of 2540, MulDiv(96, 2540, 2540) gives
        // 96 pixels. MulDiv uses a 64-bit intermediate, so large sizes do not overflow in the
        // multiply.
        HDC__* dC = GetDC(0);
        int num = GetDeviceCaps(dC, 88);
        int deviceCaps = GetDeviceCaps(dC, 90);
        ReleaseDC(0, dC);
        *(int*)lpSizeInPix = MulDiv(num, *(int*)lpSizeInHiMetric, 2540);
        *(int*)((nint)lpSizeInPix + 4) = MulDiv(deviceCaps, *(int*)((nint)lpSizeInHiMetric + 4), 2540);
    }

    /// <summary>
    /// Inverse of AtlHiMetricToPixel, where the capability values become divisors. Example: 96
    /// pixels with a query result of 96 gives MulDiv(2540, 96, 96) = 2540.
    /// </summary>
    internal unsafe static void AtlPixelToHiMetric(tagSIZE* lpSizeInPix, tagSIZE* lpSizeInHiMetric)
    {
        if (lpSizeInPix == null)
        {
            AtlThrow(-2147467261);
        }

        if (lpSizeInHiMetric == null)
        {
            AtlThrow(-2147467261);
        }

        HDC__* dC = GetDC(0);
        int num = GetDeviceCaps(dC, 88);
        int deviceCaps = GetDeviceCaps(dC, 90);
        ReleaseDC(0, dC);
        *(int*)lpSizeInHiMetric = MulDiv(2540, *(int*)lpSizeInPix, num);
        *(int*)((nint)lpSizeInHiMetric + 4) = MulDiv(2540, *(int*)((nint)lpSizeInPix + 4), deviceCaps);
    }

    /// <summary>
    /// Thread entry point: pv is treated as the CExeModule, and the thread returns 0 once
    /// ExeModuleMonitorShutdown comes back.
    /// </summary>
    internal unsafe static uint ExeModuleMonitorProc(void* pv)
    {
        ExeModuleMonitorShutdown((CExeModule*)pv);
        return 0u;
    }

    internal unsafe static int ExeModuleUnlock(CExeModule* b)
    {
        // The lock count at b + 8 is decremented atomically. At zero, the activity byte at b + 56
        // is set before the event at b + 52 is signalled, so ExeModuleMonitorShutdown sees the fresh activity.
        int num = InterlockedDecrement((int*)((nint)b + 8));
        if (num == 0)
        {
            *(sbyte*)((nint)b + 56) = 1;
            SetEvent(*(int*)((nint)b + 52));
        }

        return num;
    }

    /// <summary>
    /// ExeModuleMonitorProc forwards its void* argument here. The method returns only after the module has stayed
    /// idle.
    /// </summary>
    internal unsafe static void ExeModuleMonitorShutdown(CExeModule* b)
    {
        while (true)
        {
            // The first wait has no timeout, so the thread sleeps until ExeModuleUnlock signals
            // the event at b + 52.
            WaitForSingleObject(*(int*)((nint)b + 52), uint.MaxValue);
            // Each round clears the activity byte and then waits up to 5000 ms. A signal within
            // that time starts another round, so this loop ends only after 5 seconds pass with no
            // signal.
            do
            {
                *(sbyte*)((nint)b + 56) = 0;
            }
            while (WaitForSingleObject(*(int*)((nint)b + 52), 5000u) == 0);
            // Both the activity byte and the lock count at b + 8 must be zero. Otherwise the outer
            // loop returns to the untimed wait.
            if (*(byte*)((nint)b + 56) == 0 && *(int*)((nint)b + 8) == 0)
            {
                // The check is repeated after CoSuspendClassObjects because a lock or new activity
                // can arrive between the first check and the suspension. If one did, the outer
                // loop starts over.
                CoSuspendClassObjects();
                if (*(byte*)((nint)b + 56) == 0 && *(int*)((nint)b + 8) == 0)
                {
                    break;
                }
            }
        }

        // Once the loop is left, the event handle is closed and message 18 is posted to the thread
        // whose ID is stored at b + 48.
        CloseHandle(*(int*)((nint)b + 52));
        PostThreadMessageW((uint)*(int*)((nint)b + 48), 18u, 0u, 0);
    }

    /// <summary>
    /// Reports GetDialogClass's runtime class as this dialog's base class.
    /// </summary>
    internal unsafe static CRuntimeClass* AdvMediaShareDlgGetBaseClass()
    {
        return GetDialogClass();
    }

    /// <summary>
    /// Empty, so no values move between the dialog's controls and its fields.
    /// </summary>
    internal unsafe static void AdvMediaShareDlgDoDataExchange(HWHAdvMediaShareDlg* b, CDataExchange* pDX)
    {
    }

    internal unsafe static AFX_MSGMAP* AdvMediaShareDlgGetMessageMap(HWHAdvMediaShareDlg* b)
    {
        return HWHAdvMediaShareDlg_GetThisMessageMap();
    }

    /// <summary>
    /// The four buttons sit 176 bytes apart at b + 540, 716, 892 and 1068, each bound to its own
    /// control ID with the same bitmap set. CusBaseDlgInitControls runs on the dialog between the third and the
    /// fourth.
    /// </summary>
    internal unsafe static void AdvMediaShareDlgInitControls(HWHAdvMediaShareDlg* b)
    {
        CBCMBitmapButton* ptr = (CBCMBitmapButton*)((nint)b + 540);
        BcmBitmapButtonSubclassDlgItem(ptr, 1593u, (CWnd*)b);
        BitmapButtonLoadBitmaps((CBitmapButton*)ptr, 168, 168, 2310, 2311);
        BcmBitmapButtonSetResizeBitmap(ptr, true);
        BcmBitmapButtonSetDrawText(ptr, true);
        BcmBitmapButtonSetTextColorWhite(ptr, true);
        CBCMBitmapButton* ptr2 = (CBCMBitmapButton*)((nint)b + 716);
        BcmBitmapButtonSubclassDlgItem(ptr2, 1596u, (CWnd*)b);
        BitmapButtonLoadBitmaps((CBitmapButton*)ptr2, 168, 168, 2310, 2311);
        BcmBitmapButtonSetResizeBitmap(ptr2, true);
        BcmBitmapButtonSetDrawText(ptr2, true);
        BcmBitmapButtonSetTextColorWhite(ptr2, true);
        CBCMBitmapButton* ptr3 = (CBCMBitmapButton*)((nint)b + 892);
        BcmBitmapButtonSubclassDlgItem(ptr3, 1594u, (CWnd*)b);
        BitmapButtonLoadBitmaps((CBitmapButton*)ptr3, 168, 168, 2310, 2311);
        BcmBitmapButtonSetResizeBitmap(ptr3, true);
        BcmBitmapButtonSetDrawText(ptr3, true);
        BcmBitmapButtonSetTextColorWhite(ptr3, true);
        CusBaseDlgInitControls((CusBaseDlg*)b);
        CBCMBitmapButton* ptr4 = (CBCMBitmapButton*)((nint)b + 1068);
        BcmBitmapButtonSubclassDlgItem(ptr4, 1601u, (CWnd*)b);
        BitmapButtonLoadBitmaps((CBitmapButton*)ptr4, 168, 168, 2310, 2311);
        BcmBitmapButtonSetResizeBitmap(ptr4, true);
        BcmBitmapButtonSetDrawText(ptr4, true);
        BcmBitmapButtonSetTextColorWhite(ptr4, true);
    }

    internal unsafe static HBRUSH__* AdvMediaShareDlgOnCtlColor(HWHAdvMediaShareDlg* b, CDC* pDC, CWnd* pWnd, uint nCtlColor)
    {
        HBRUSH__* result = WndOnCtlColor((CWnd*)b, pDC, pWnd, nCtlColor);
        // Only a window for which WndGetDlgCtrlId gives 1334 gets the extra DcSetBkMode call. The brush from WndOnCtlColor is
        // returned as is.
        if (WndGetDlgCtrlId(pWnd) == 1334)
        {
            DcSetBkMode(pDC, 1);
        }

        return result;
    }

    /// <summary>
    /// Does nothing on destruction.
    /// </summary>
    internal unsafe static void AdvMediaShareDlgDestroy(HWHAdvMediaShareDlg* b)
    {
    }

    /// <summary>
    /// Zeroes the first field so the object starts empty, and returns it for chaining.
    /// </summary>
    internal unsafe static ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager_CCRTAllocator* InitNull(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager_CCRTAllocator* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static ATL.CComPtrBase_IDispatch* InitNull(ATL.CComPtrBase_IDispatch* b)
    {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// Reads the raw stored pointer. No AddRef is made, so the caller does not own a reference.
    /// </summary>
    internal unsafe static IDispatch* GetPointer(ATL.CComPtrBase_IDispatch* b)
    {
        return (IDispatch*)*(int*)b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool NotEqual(ATL.CComPtrBase_IDispatch* b, IDispatch* pT)
    {
        // True when the stored pointer differs from pT. Equal is the equality form.
        return *(int*)b != (nint)pT;
    }

    internal unsafe static ATL.cc* InitNull(ATL.cc* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static IUnknown* GetPointer(ATL.CComPtrBase_IUnknown* b)
    {
        return (IUnknown*)*(int*)b;
    }

    /// <summary>
    /// Returns the slot itself, which is b, so a callee can write a new pointer into it. Any
    /// pointer already there is overwritten, not released.
    /// </summary>
    internal unsafe static IUnknown** AddressOf(ATL.CComPtrBase_IUnknown* b)
    {
        return (IUnknown**)b;
    }

    /// <summary>
    /// Returns the stored pointer under a type that hides AddRef and Release. No reference count
    /// changes.
    /// </summary>
    internal unsafe static ATL._NoAddRefReleaseOnCComPtr_IUnknown* Arrow(ATL.CComPtrBase_IUnknown* b)
    {
        return (ATL._NoAddRefReleaseOnCComPtr_IUnknown*)*(int*)b;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool NotEqual(ATL.CComPtrBase_IUnknown* b, IUnknown* pT)
    {
        // Compares the stored pointer with pT by address only.
        return *(int*)b != (nint)pT;
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal unsafe static bool Equal(ATL.CComPtrBase_IUnknown* b, IUnknown* pT)
    {
        return *(int*)b == (nint)pT;
    }

    internal unsafe static ATL.ce* InitNull(ATL.ce* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static IPersistStream* GetPointer(ATL.CComPtrBase_IPersistStream* b)
    {
        return (IPersistStream*)*(int*)b;
    }

    internal unsafe static ATL._NoAddRefReleaseOnCComPtr_IPersistStream* Arrow(ATL.CComPtrBase_IPersistStream* b)
    {
        return (ATL._NoAddRefReleaseOnCComPtr_IPersistStream*)*(int*)b;
    }

    /// <summary>
    /// Layout: data pointer at b, count at b + 4, capacity at b + 8, with elements 2 bytes each.
    /// Growth happens only when count equals capacity.
    /// </summary>
    internal unsafe static int SimpleArrayAdd(ATL.CSimpleArray_wchar_t* b, ushort* t)
    {
        int num = *(int*)((nint)b + 4);
        int num2 = *(int*)((nint)b + 8);
        if (num == num2)
        {
            uint num3 = (uint)*(int*)b;
            // A t that points inside the current buffer is rejected with AtlThrow, since
            // reallocating would leave t pointing at freed memory before SetElement copies from
            // it. Example: buffer 0x1000 with capacity 4 spans [0x1000, 0x1008), so t = 0x1006 is
            // rejected.
            if ((nuint)t >= num3 && (nuint)t < (uint)(num2 * 2 + (int)num3))
            {
                AtlThrow(-2147467259);
            }

            int num4;
            // Capacity goes from 0 to 1 and then doubles from the count: 1, 2, 4, 8. A doubled
            // count below zero or above 1073741823 makes the method return 0 with the array
            // unchanged.
            if (num2 == 0)
            {
                num4 = 1;
            }
            else
            {
                int num5 = num * 2;
                if (num5 < 0 || (uint)num5 > 1073741823u)
                {
                    return 0;
                }

                num4 = num5;
            }

            // _recalloc keeps the old buffer when it fails. Returning 0 here therefore leaves
            // data, count and capacity as they were.
            ushort* ptr = (ushort*)_recalloc(num3, (uint)num4, 2u);
            if (ptr == null)
            {
                return 0;
            }

            *(int*)((nint)b + 8) = num4;
            *(int*)b = (int)ptr;
        }

        // The element is written at index count, and only then is the count raised. Success
        // returns 1.
        SetElement(b, *(int*)((nint)b + 4), t);
        *(int*)((nint)b + 4) = *(int*)((nint)b + 4) + 1;
        return 1;
    }

    internal unsafe static ATL.CAtlModuleT_CComModule* ConstructAtlModuleBase(ATL.CAtlModuleT_CComModule* b)
    {
        AtlModuleConstruct((ATL.CAtlModule*)b);
        return b;
    }

    /// <summary>
    /// Three zeroed fields: key array at b, value array at b + 4, count at b + 8.
    /// </summary>
    internal unsafe static ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr* ConstructSimpleMap(ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr* b)
    {
        *(int*)b = 0;
        *(int*)((nint)b + 4) = 0;
        *(int*)((nint)b + 8) = 0;
        return b;
    }

    /// <summary>
    /// Each array is freed only when non-null, and its field is cleared afterwards, so calling this
    /// again frees nothing further. The count is reset whether or not anything was freed.
    /// </summary>
    internal unsafe static void SimpleMapRemoveAll(ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr* b)
    {
        uint num = (uint)*(int*)b;
        if (num != 0)
        {
            free(num);
            *(int*)b = 0;
        }

        num = (uint)*(int*)((nint)b + 4);
        if (num != 0)
        {
            free(num);
            *(int*)((nint)b + 4) = 0;
        }

        *(int*)((nint)b + 8) = 0;
    }

    internal unsafe static int SimpleMapGetSize(ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr* b)
    {
        return *(int*)((nint)b + 8);
    }

    /// <summary>
    /// Both arrays grow by exactly one 4-byte slot per call, with no spare capacity. If the key
    /// reallocation succeeds and the value reallocation fails, the larger key buffer stays at b,
    /// the count is unchanged and 0 is returned.
    /// </summary>
    internal unsafe static int SimpleMapAdd(ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr* b, char** key, char** val)
    {
        char** ptr = (char**)_recalloc(*(int*)b, (uint)(*(int*)((nint)b + 8) + 1), 4u);
        if (ptr == null)
        {
            return 0;
        }

        *(int*)b = (int)ptr;
        char** ptr2 = (char**)_recalloc(*(int*)((nint)b + 4), (uint)(*(int*)((nint)b + 8) + 1), 4u);
        if (ptr2 == null)
        {
            return 0;
        }

        *(int*)((nint)b + 4) = (int)ptr2;
        SetElement(b, *(int*)((nint)b + 8), key, val);
        *(int*)((nint)b + 8) = *(int*)((nint)b + 8) + 1;
        return 1;
    }

    /// <summary>
    /// Performs the same steps as SimpleMapRemoveAll, leaving both arrays null and the count zero.
    /// </summary>
    internal unsafe static void DestroySimpleMap(ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr* b)
    {
        uint num = (uint)*(int*)b;
        if (num != 0)
        {
            free(num);
            *(int*)b = 0;
        }

        num = (uint)*(int*)((nint)b + 4);
        if (num != 0)
        {
            free(num);
            *(int*)((nint)b + 4) = 0;
        }

        *(int*)((nint)b + 8) = 0;
    }

    /// <summary>
    /// nIndex must lie in [0, count), and the result is the address of the slot, for example base +
    /// 8 for index 2. Outside that range, RaiseException is called with code 3221225612, and the
    /// null return is reached only if that call comes back.
    /// </summary>
    internal unsafe static char** SimpleMapGetKeyAt(ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr* b, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)b + 8))
        {
            return (char**)(nIndex * 4 + *(int*)b);
        }

        RaiseException(3221225612u, 1u, 0u, 0);
        return null;
    }

    /// <summary>
    /// Same bounds check and slot arithmetic, applied to the value array at b + 4.
    /// </summary>
    internal unsafe static char** SimpleMapGetValueAt(ATL.CSimpleMap_wchar_t_ptr_wchar_t_ptr* b, int nIndex)
    {
        if (nIndex >= 0 && nIndex < *(int*)((nint)b + 8))
        {
            return (char**)(nIndex * 4 + *(int*)((nint)b + 4));
        }

        RaiseException(3221225612u, 1u, 0u, 0);
        return null;
    }

    internal unsafe static ATL.CAutoVectorPtr_wchar_t* InitNull(ATL.CAutoVectorPtr_wchar_t* b)
    {
        *(int*)b = 0;
        return b;
    }

    /// <summary>
    /// OperatorDeleteArray receives whatever pointer is stored, and the field is then zeroed so the
    /// object holds nothing.
    /// </summary>
    internal unsafe static void DeleteHeapPointer(ATL.CAutoVectorPtr_wchar_t* b)
    {
        OperatorDeleteArray(*(int*)b);
        *(int*)b = 0;
    }

    /// <summary>
    /// Overwrites the field without freeing any earlier pointer.
    /// </summary>
    internal unsafe static void AttachHeapPointer(ATL.CAutoVectorPtr_wchar_t* b, char* p)
    {
        *(int*)b = (int)p;
    }

    /// <summary>
    /// Ownership moves to the caller: the field is cleared and the old pointer is returned.
    /// </summary>
    internal unsafe static char* DetachHeapPointer(ATL.CAutoVectorPtr_wchar_t* b)
    {
        int result = *(int*)b;
        *(int*)b = 0;
        return (char*)result;
    }

    /// <summary>
    /// The field at b is the current buffer pointer. Inline storage begins at b + 4, which
    /// ReleaseTempBuffer compares against.
    /// </summary>
    internal unsafe static ATL.CTempBuffer_wchar_t_1024* InitNull(ATL.CTempBuffer_wchar_t_1024* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static void ReleaseTempBuffer(ATL.CTempBuffer_wchar_t_1024* b)
    {
        // The buffer goes to FreeHeap only when it is not the inline storage at b + 4.
        if (*(int*)b != (nint)b + 4)
        {
            FreeHeap(b);
        }
    }

    internal unsafe static char* GetPointer(ATL.CTempBuffer_wchar_t_1024* b)
    {
        return (char*)*(int*)b;
    }

    internal unsafe static char* AllocateElements(ATL.CTempBuffer_wchar_t_1024* b, uint nElements)
    {
        uint num = default(uint);
        // The byte size is computed in 64 bits so nElements * 2 cannot wrap. Above uint.MaxValue,
        // AtlThrow gets the arithmetic-overflow HRESULT.
        ulong num2 = nElements * 2ul;
        if (num2 <= uint.MaxValue)
        {
            num = (uint)num2;
        }
        else
        {
            AtlThrow(-2147024362);
        }

        // Up to 1024 bytes (512 chars) uses the inline buffer at b + 4. 513 chars, or 1026 bytes,
        // goes through AllocateHeap.
        if (num > 1024)
        {
            AllocateHeap(b, num);
        }
        else
        {
            *(int*)b = (int)((nint)b + 4);
        }

        // Either branch leaves the buffer pointer at b: the inline address, or whatever
        // AllocateHeap stored there.
        return (char*)*(int*)b;
    }

    internal unsafe static ATL.CTempBuffer_wchar_t_256* InitNull(ATL.CTempBuffer_wchar_t_256* b)
    {
        *(int*)b = 0;
        return b;
    }

    internal unsafe static void ReleaseTempBuffer(ATL.CTempBuffer_wchar_t_256* b)
    {
        // The buffer goes to FreeHeap only when it is not the inline storage at b + 4.
        if (*(int*)b != (nint)b + 4)
        {
            FreeHeap(b);
        }
    }

    internal unsafe static char* GetPointer(ATL.CTempBuffer_wchar_t_256* b)
    {
        return (char*)*(int*)b;
    }

    internal unsafe static char* AllocateElements(ATL.CTempBuffer_wchar_t_256* b, uint nElements)
    {
        uint num = default(uint);
        // As in the 1024-byte variant, the byte count is checked in 64 bits before being narrowed,
        // so a wrapped size never reaches the comparison below.
        ulong num2 = nElements * 2ul;
        if (num2 <= uint.MaxValue)
        {
            num = (uint)num2;
        }
        else
        {
            AtlThrow(-2147024362);
        }

        // Same pattern with a 256-byte limit: 128 chars stay inline and 129 go through AllocateHeap.
        if (num > 256)
        {
            AllocateHeap(b, num);
        }
        else
        {
            *(int*)b = (int)((nint)b + 4);
        }

        return (char*)*(int*)b;
    }
}
