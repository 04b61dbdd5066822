internal partial class Module1 {
    internal static unsafe void P2PAcceptRejectDlg_OnTimer(P2PAcceptRejectDlg* dialog, uint nIDEvent) {
        if (nIDEvent == 1u) {
            // Timer ID 1 is this dialog's one-shot timer: the ID saved at offset 164 is killed and
            // cleared before the timeout handler runs, so the handler never sees a live timer.
            KillTimer(*(int*)((nint)dialog + 32), (uint)(*(int*)((nint)dialog + 164)));
            *(int*)((nint)dialog + 164) = 0;
            P2PAcceptRejectDlg_OnTimeout(dialog);
        }
        // Default processing runs for every timer event, including IDs other than 1 that this
        // method does not handle.
        WndDefault((CWnd*)dialog);
    }
    internal static unsafe void InitP2PConfDlgStatics() {
        // Registers the matching destroy routine with the module's exit list, so the dialog's
        // statics are torn down at process exit.
        _atexit_m(&DestroyP2PConfDlgStatics);
    }
    internal static unsafe int CComboBox_SelectString(CComboBox* comboBox, int nStartAfter, char* lpszString) {
        // Sends CB_SELECTSTRING to the window handle held at offset 32 of the wrapper; the result
        // is the index of the matched item.
        return SendMessageW(*(int*)((nint)comboBox + 32), 333u, (uint)nStartAfter, lpszString);
    }
    internal static unsafe int CEdit_GetModify(CEdit* edit) {
        // EM_GETMODIFY: returns the edit control's modified flag.
        return SendMessageW(*(int*)((nint)edit + 32), 184u, 0u, 0);
    }
    internal static unsafe void CEdit_SetModify(CEdit* edit, int bModified) {
        // EM_SETMODIFY: sets or clears the modified flag to bModified.
        SendMessageW(*(int*)((nint)edit + 32), 185u, (uint)bModified, 0);
    }
    internal static unsafe void CEdit_LimitText(CEdit* edit, int nChars) {
        // EM_LIMITTEXT: caps the edit control's text length at nChars.
        SendMessageW(*(int*)((nint)edit + 32), 197u, (uint)nChars, 0);
    }
    internal static unsafe int CIPAddressCtrl_GetAddress(CIPAddressCtrl* addressCtrl, uint* dwAddress) {
        // IPM_GETADDRESS writes the packed four-field address into *dwAddress, with the first
        // field in the high byte.
        return SendMessageW(*(int*)((nint)addressCtrl + 32), 1126u, 0u, dwAddress);
    }
    internal static unsafe void CIPAddressCtrl_SetAddress(CIPAddressCtrl* addressCtrl, uint dwAddress) {
        // IPM_SETADDRESS: dwAddress uses the same packing, first field in the high byte.
        SendMessageW(*(int*)((nint)addressCtrl + 32), 1125u, 0u, (int)dwAddress);
    }
    internal static unsafe void CIPAddressCtrl_SetFieldFocus(CIPAddressCtrl* addressCtrl, ushort nField) {
        // IPM_SETFOCUS: nField is zero-based, so 0 is the first field and 3 is the last.
        SendMessageW(*(int*)((nint)addressCtrl + 32), 1128u, nField, 0);
    }
    /// <summary>
    /// Zeroes nine 4-byte fields at offsets 0 through 32, all 36 bytes of a ControlInfo; this
    /// matches the 36-byte stride ControlInfoArray uses.
    /// </summary>
    internal static unsafe P2PConfDlg.ControlInfo* ControlInfo_Construct(P2PConfDlg.ControlInfo* info) {
        *(int*)((nint)info + 12) = 0;
        *(int*)((nint)info + 12 + 4) = 0;
        *(int*)((nint)info + 12 + 8) = 0;
        *(int*)((nint)info + 12 + 12) = 0;
        *(int*)info = 0;
        *(int*)((nint)info + 8) = 0;
        *(int*)((nint)info + 4) = 0;
        *(int*)((nint)info + 20) = 0;
        *(int*)((nint)info + 12) = 0;
        *(int*)((nint)info + 24) = 0;
        *(int*)((nint)info + 16) = 0;
        *(int*)((nint)info + 32) = 0;
        *(int*)((nint)info + 28) = 0;
        // Returns the same pointer so the call can be chained or used as an expression.
        return info;
    }
    internal static unsafe int CTrayFrame_GetStatus(CTrayFrame* frame) {
        // Raw read of the status field at offset 2200, with no validation or mapping.
        return *(int*)((nint)frame + 2200);
    }
    internal static unsafe int CVirtualWlBaseTrayFrame_IsReady(CVirtualWlBaseTrayFrame* frame) {
        int result;
        // Ready only when both fields at offsets 2364 and 2368 are nonzero; either one zero gives
        // 0.
        if (*(int*)((nint)frame + 2364) != 0 && *(int*)((nint)frame + 2368) != 0) {
            result = 1;
        } else {
            result = 0;
        }
        return result;
    }
    internal static unsafe CRuntimeClass* P2PConfDlg_GetBaseClass() {
        // Reports CBaseDlg as the runtime base class, so MFC's run-time type checks treat this
        // dialog as a CBaseDlg.
        return CBaseDlg_GetThisClass();
    }
    /// <summary>
    /// Binds dialog controls to member objects. Control members are laid out 116 bytes apart (156,
    /// 272, 388, 504). Each member's window handle is 32 bytes into it, which is where the focus
    /// handlers below find handles such as offset 188 for control 1256.
    /// </summary>
    internal static unsafe void P2PConfDlg_DoDataExchange(P2PConfDlg* dialog, CDataExchange* pDX) {
        // Text of control 1237 is exchanged with the CString at offset 152.
        DDX_Text(pDX, 1237, (ATL.CString*)((nint)dialog + 152));
        DDX_Control(pDX, 1256, (CWnd*)((nint)dialog + 156));
        DDX_Control(pDX, 1257, (CWnd*)((nint)dialog + 272));
        DDX_Control(pDX, 1259, (CWnd*)((nint)dialog + 388));
        DDX_Control(pDX, 1260, (CWnd*)((nint)dialog + 504));
        // Checkbox 1240 maps to the int at offset 620; ValidateIpAddress skips all checks when
        // that int is nonzero.
        DDX_Check(pDX, 1240, (int*)((nint)dialog + 620));
        // Checkbox 1262 maps to offset 624, the security flag that OnSecurityCheckClicked
        // refreshes and UpdateKeyControls reads.
        DDX_Check(pDX, 1262, (int*)((nint)dialog + 624));
        DDX_Control(pDX, 1246, (CWnd*)((nint)dialog + 980));
        DDX_Control(pDX, 1249, (CWnd*)((nint)dialog + 628));
        DDX_Control(pDX, 1251, (CWnd*)((nint)dialog + 744));
        DDX_Control(pDX, 1253, (CWnd*)((nint)dialog + 860));
        DDX_Control(pDX, 1271, (CWnd*)((nint)dialog + 1116));
    }
    internal static unsafe AFX_MSGMAP* P2PConfDlg_GetMessageMap(P2PConfDlg* dialog) {
        // Returns the class's static message map; the instance argument is not used.
        return P2PConfDlg_GetThisMessageMap();
    }
    internal static unsafe void P2PConfDlg_ShowKeyControls(P2PConfDlg* dialog, int bShow) {
        int show;
        // Normalises any nonzero bShow to 1, so ShowWindow gets either 0 (hide) or 1 (show) and
        // never an arbitrary command value.
        if (bShow == 0) {
            show = 0;
        } else {
            show = 1;
        }
        // Each control is null-checked because WndGetDlgItem may not find it.
        CWnd* keyLabel = WndGetDlgItem((CWnd*)dialog, 1247);
        if (keyLabel != null) {
            WndShowWindow(keyLabel, show);
        }
        CWnd* keyEdit = WndGetDlgItem((CWnd*)dialog, 1246);
        if (keyEdit != null) {
            WndShowWindow(keyEdit, show);
        }
    }
    internal static unsafe void P2PConfDlg_UpdateKeyControls(P2PConfDlg* dialog) {
        // Does nothing unless the field at offset 1324 is nonzero, so the key controls keep their
        // current state until that flag is set.
        if (*(int*)((nint)dialog + 1324) != 0) {
            int enable;
            // The key controls are enabled only when checkbox 1244 is unchecked and the security
            // flag at offset 624 is set. For example, security on and 1244 unchecked gives
            // enable=1; checking 1244 disables both controls.
            if (CWnd_IsDlgButtonChecked((CWnd*)dialog, 1244) == 0u && *(int*)((nint)dialog + 624) != 0) {
                enable = 1;
            } else {
                enable = 0;
            }
            // The returned items are passed to WndEnableWindow without a null check.
            WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1246), enable);
            WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1247), enable);
        }
    }
    internal static unsafe void P2PConfDlg_OnAutoKeyClicked(P2PConfDlg* dialog) {
        int notChecked;
        // Stores the inverse of checkbox 1244 at offset 1100, so 1 means the box is unchecked.
        if (CWnd_IsDlgButtonChecked((CWnd*)dialog, 1244) == 0u) {
            notChecked = 1;
        } else {
            notChecked = 0;
        }
        *(int*)((nint)dialog + 1100) = notChecked;
        // Re-evaluates the key controls so they reflect the new check state at once.
        P2PConfDlg_UpdateKeyControls(dialog);
    }
    internal static unsafe void P2PConfDlg_OnSelectFirstMode(P2PConfDlg* dialog) {
        // The mode is applied first, then three refresh passes run in a fixed order; address
        // controls are refreshed last, after controls and layout.
        P2PConfDlg_ApplyFirstMode(dialog);
        P2PConfDlg_UpdateControls(dialog);
        P2PConfDlg_UpdateLayout(dialog);
        P2PConfDlg_UpdateAddressControls(dialog);
    }
    internal static unsafe void P2PConfDlg_OnSelectSecondMode(P2PConfDlg* dialog) {
        // Same refresh sequence as OnSelectFirstMode, after applying the other mode.
        P2PConfDlg_ApplySecondMode(dialog);
        P2PConfDlg_UpdateControls(dialog);
        P2PConfDlg_UpdateLayout(dialog);
        P2PConfDlg_UpdateAddressControls(dialog);
    }
    internal static unsafe void P2PConfDlg_UpdateAddressControls(P2PConfDlg* dialog) {
        int enable;
        // Address controls are enabled when either field at offset 1240 or 1244 is nonzero, and
        // disabled only when both are zero.
        if (*(int*)((nint)dialog + 1240) == 0 && *(int*)((nint)dialog + 1244) == 0) {
            enable = 0;
        } else {
            enable = 1;
        }
        int show = enable;
        // Controls 1257 and 1260 are shown only when enabled and the field at offset 1252 is zero.
        // If 1252 is nonzero they are hidden even while the rest is enabled.
        if (enable != 0 && *(int*)((nint)dialog + 1252) != 0) {
            show = 0;
        }
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1254), enable);
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1256), enable);
        WndShowWindow(WndGetDlgItem((CWnd*)dialog, 1257), show);
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1258), enable);
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1259), enable);
        WndShowWindow(WndGetDlgItem((CWnd*)dialog, 1260), show);
        int enableLast;
        // Control 1261 follows the same rule as the shown pair: enable=1 and field 1252 zero. For
        // example, 1240=1, 1252=1 gives enable=1, show=0, enableLast=0.
        if (enable != 0 && *(int*)((nint)dialog + 1252) == 0) {
            enableLast = 1;
        } else {
            enableLast = 0;
        }
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1261), enableLast);
    }
    internal static unsafe void P2PConfDlg_OnFocusFirstEdit(P2PConfDlg* dialog) {
        // Posts EM_SETSEL(0, -1) to control 1256 (handle at 156+32=188) to select all its text.
        // Posting instead of sending lets the selection apply after the current focus message is
        // handled.
        PostMessageW(*(int*)((nint)dialog + 188), 177u, 0u, -1);
    }
    internal static unsafe void P2PConfDlg_OnFocusSecondEdit(P2PConfDlg* dialog) {
        // Same select-all for control 1259, whose handle is at 388+32=420.
        PostMessageW(*(int*)((nint)dialog + 420), 177u, 0u, -1);
    }
    internal static unsafe int P2PConfDlg_GetConfigKeyType(P2PConfDlg* dialog, P2PConfDlg.CONFIG_KEY_TYPE* keyType) {
        int result;
        // The mode is read as unsigned, so a negative stored value falls to the default branch.
        uint mode = (uint)(*(int*)((nint)dialog + 1240));
        switch (mode) {
        case 0:
        case 1:
            // For mode 0 or 1, key type 1 is chosen when mode is 1 or the field at offset 1244
            // equals exactly 1. Only mode 0 with 1244 not equal to 1 yields key type 0 and a
            // return of 0.
            if (*(int*)((nint)dialog + 1244) != 1 && mode != 1u) {
                result = 0;
                *(int*)keyType = 0;
            } else {
                result = 1;
                *(int*)keyType = 1;
            }
            break;
        default:
            // Any mode other than 0 or 1 yields key type 2 and a return of 1.
            result = 1;
            *(int*)keyType = 2;
            break;
        }
        return result;
    }
    internal static unsafe int P2PConfDlg_IsEnterInEdit(P2PConfDlg* dialog, tagMSG* pMsg) {
        // Matches WM_KEYDOWN (256) with VK_RETURN (13). MSG stores the window handle at offset 0,
        // the message at 4 and wParam at 8.
        if (*(int*)((nint)pMsg + 4) == 256 && *(int*)((nint)pMsg + 8) == 13) {
            CWnd* target = CWnd_FromHandle(*(int*)pMsg);
            // Returns 1 only when the key went to one of the four edit-type controls 1237, 1256,
            // 1259 or 1246. An Enter pressed elsewhere returns 0.
            if (target != WndGetDlgItem((CWnd*)dialog, 1237) && target != WndGetDlgItem((CWnd*)dialog, 1256) && target != WndGetDlgItem((CWnd*)dialog, 1259) && target != WndGetDlgItem((CWnd*)dialog, 1246)) {
                return 0;
            }
            return 1;
        }
        return 0;
    }
    internal static unsafe void P2PConfDlg_OnSecurityCheckClicked(P2PConfDlg* dialog) {
        CButton* button = (CButton*)WndGetDlgItem((CWnd*)dialog, 1262);
        if (button != null) {
            *(int*)((nint)dialog + 624) = SendMessageW(*(int*)((nint)button + 32), 240u, 0u, 0) == 1 ? 1 : 0;
        } else {
            *(int*)((nint)dialog + 624) = 0;
        }
        // The security flag at offset 624 must be stored before these refreshes, because
        // UpdateKeyControls reads it; the key controls are refreshed last.
        P2PConfDlg_UpdateSecurityState(dialog);
        P2PConfDlg_UpdateControls(dialog);
        P2PConfDlg_UpdateAddressControls(dialog);
        P2PConfDlg_UpdateKeyControls(dialog);
    }
    internal static unsafe void P2PConfDlg_OnFocusKeyEdit(P2PConfDlg* dialog) {
        // Select-all for key edit 1246, whose handle is at 980+32=1012.
        PostMessageW(*(int*)((nint)dialog + 1012), 177u, 0u, -1);
    }
    internal static unsafe void P2PConfDlg_InitLayout(P2PConfDlg* dialog) {
        // Saves the dialog's current window rectangle at offset 1288 before any anchors are
        // registered, as the reference size for later layout.
        GetWindowRect(*(int*)((nint)dialog + 32), (tagRECT*)((nint)dialog + 1288));
        // Existing anchors are cleared first so repeated initialisation does not register controls
        // twice.
        P2PConfDlg_ResetAnchors(dialog);
        // Each control gets anchor flags (1, 0) here; only the last five entries, including
        // control IDs 1 and 2, use (0, 1).
        P2PConfDlg_AddAnchor(dialog, 1263u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1248u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1249u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1250u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1251u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1254u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1256u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1257u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1258u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1259u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1260u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1261u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1252u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1253u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1264u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1244u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1245u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1247u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1246u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1267u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1268u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1269u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1270u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1271u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1262u, 1, 0);
        P2PConfDlg_AddAnchor(dialog, 1272u, 0, 1);
        P2PConfDlg_AddAnchor(dialog, 1u, 0, 1);
        P2PConfDlg_AddAnchor(dialog, 2u, 0, 1);
        P2PConfDlg_AddAnchor(dialog, 1265u, 0, 1);
        P2PConfDlg_AddAnchor(dialog, 1266u, 0, 1);
    }
    internal static unsafe int P2PConfDlg_ValidateIpAddress(P2PConfDlg* dialog, int bLaunchErrDialog) {
        // When the checkbox value at offset 620 is set, no address check is done and the address
        // is reported valid.
        if (*(int*)((nint)dialog + 620) != 0) {
            return 1;
        }
        CIPAddressCtrl* addressCtrl = (CIPAddressCtrl*)WndGetDlgItem((CWnd*)dialog, 1269);
        if (addressCtrl != null) {
            // Reads the packed address into offset 1104. If the control is missing, the previously
            // stored value is checked instead.
            SendMessageW(*(int*)((nint)addressCtrl + 32), 1126u, 0u, (int)((nint)dialog + 1104));
        }
        // On little-endian layout, the byte at offset 1107 is the high byte of the packed address,
        // which is the first field.
        uint firstOctet = *(byte*)((nint)dialog + 1107);
        // Unsigned wrap makes this true only for first fields 1 to 223 other than 127. A first
        // field of 0 wraps to 4294967295 and fails.
        if (firstOctet - 1u <= 222u && firstOctet != 127u) {
            if ((*(int*)((nint)dialog + 1104) & 255) != 1) {
                if (bLaunchErrDialog != 0) {
                    // Shows error 4450, then moves focus to the last field (index 3) so the user
                    // sees which part was changed.
                    P2PConfDlg_ShowError(dialog, 4450u);
                    SendMessageW(*(int*)((nint)addressCtrl + 32), 1128u, 3u, 0);
                }
                *(sbyte*)((nint)dialog + 1104) = 1;
                SendMessageW(*(int*)((nint)addressCtrl + 32), 1125u, 0u, *(int*)((nint)dialog + 1104));
                return 0;
            }
            return 1;
        }
        // First field out of range: 127 reports error 4446, and any other rejected value (0 or 224
        // and up) reports 4447. Focus then moves to the first field.
        if (bLaunchErrDialog != 0) {
            if (firstOctet == 127u) {
                P2PConfDlg_ShowError(dialog, 4446u);
            } else {
                P2PConfDlg_ShowError(dialog, 4447u);
            }
            SendMessageW(*(int*)((nint)addressCtrl + 32), 1128u, 0u, 0);
        }
        return 0;
    }
    internal static unsafe int ControlInfoArray_GetSize(ControlInfoArray* array) {
        // The element count is stored at offset 8 and the data pointer at offset 4.
        return *(int*)((nint)array + 8);
    }
    internal static unsafe void ControlInfoArray_RemoveAll(ControlInfoArray* array) {
        // Resizing to zero removes every element; -1 keeps the default grow-by setting.
        ControlInfoArray_SetSize(array, 0, -1);
    }
    internal static unsafe int ControlInfoArray_Add(ControlInfoArray* array, P2PConfDlg.ControlInfo* newElement) {
        // Appends by writing at index == current size, so SetAtGrow extends the array by one. The
        // new element's index is returned.
        int index = *(int*)((nint)array + 8);
        ControlInfoArray_SetAtGrow(array, index, newElement);
        return index;
    }
    internal static unsafe P2PConfDlg.ControlInfo* ControlInfoArray_ElementAt(ControlInfoArray* array, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8)) {
            // Elements are 36 bytes apart from the data pointer. An index outside 0..count-1
            // throws instead of returning a pointer.
            return (P2PConfDlg.ControlInfo*)(nIndex * 36 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    internal static unsafe void ControlInfoArray_Serialize(ControlInfoArray* array, CArchive* ar) {
        // Bit 0 of the archive's mode field at offset 24 set means loading.
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            // When storing, the count is written first so a later load can size the array before
            // reading elements.
            ArchiveWriteCount(ar, (uint)(*(int*)((nint)array + 8)));
        } else {
            uint count = ArchiveReadCount(ar);
            // When loading, the array is resized to the stored count before the raw bytes are read
            // into it.
            ControlInfoArray_SetSize(array, (int)count, -1);
        }
        // Elements are copied as raw 36-byte blocks in both directions.
        SerializeControlInfos(ar, (P2PConfDlg.ControlInfo*)(*(int*)((nint)array + 4)), *(int*)((nint)array + 8));
    }
    internal static unsafe P2PConfDlg.ControlInfo* ControlInfoArray_GetAt(ControlInfoArray* array, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8)) {
            return (P2PConfDlg.ControlInfo*)(nIndex * 36 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    internal static unsafe void SerializeControlInfos(CArchive* ar, P2PConfDlg.ControlInfo* pElements, int nCount) {
        // A null buffer is accepted only when there are no elements.
        if (nCount != 0 && pElements == null) {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        P2PConfDlg.ControlInfo* current = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            while (remaining > 0u) {
                // Works in chunks of at most 59652323 elements, since 59652323 × 36 = 2147483628
                // bytes, which stays below 2^31.
                uint chunk = remaining < 59652323u ? remaining : 59652323u;
                uint bytes = chunk * 36u;
                ArchiveWrite(ar, (void*)current, bytes);
                remaining = remaining - chunk;
                current = (P2PConfDlg.ControlInfo*)((int)bytes + (nint)current);
            }
        } else {
            while (remaining > 0u) {
                uint chunk = remaining < 59652323u ? remaining : 59652323u;
                uint bytes = chunk * 36u;
                // A short read means the archive ended early; this raises an end-of-file archive
                // exception instead of leaving elements half-filled.
                if (ArchiveRead(ar, (void*)current, bytes) != bytes) {
                    AfxThrowArchiveException(ArchiveEndOfFile, 0);
                    return;
                }
                remaining = remaining - chunk;
                current = (P2PConfDlg.ControlInfo*)((int)bytes + (nint)current);
            }
        }
    }
    internal static unsafe void InitP2PConnectDlgStatics() {
        _atexit_m(&DestroyP2PConnectDlgStatics);
    }
    internal static unsafe char* CWlNet_GetName(CWlNet* net) {
        // Returns the string buffer of the name member at offset 8; the pointer belongs to that
        // string.
        return CSimpleString_GetString((ATL.CSimpleString*)((nint)net + 8));
    }
    internal static unsafe void CNetDisplayList_SetXPIcon(CNetDisplayList* list, int bXPIcon) {
        *(int*)((nint)list + 308) = bXPIcon;
    }
    internal static unsafe CRuntimeClass* P2PConnectDlg_GetBaseClass() {
        return CBaseDlg_GetThisClass();
    }
    internal static unsafe void P2PConnectDlg_DoDataExchange(P2PConnectDlg* dialog, CDataExchange* pDX) {
        // Binds controls 1241, 1243 and 1242 to members spaced 116 bytes apart. The network list,
        // 1242, sits at offset 384.
        DDX_Control(pDX, 1241, (CWnd*)((nint)dialog + 152));
        DDX_Control(pDX, 1243, (CWnd*)((nint)dialog + 268));
        DDX_Control(pDX, 1242, (CWnd*)((nint)dialog + 384));
    }
    internal static unsafe AFX_MSGMAP* P2PConnectDlg_GetMessageMap(P2PConnectDlg* dialog) {
        return P2PConnectDlg_GetThisMessageMap();
    }
    internal static unsafe int P2PConnectDlg_OnNetListMessage(P2PConnectDlg* dialog, uint wParam, int lParam) {
        // Forwards the message to the network list member at offset 384 and returns its result
        // unchanged.
        return CNetDisplayList_HandleMessage((CNetDisplayList*)((nint)dialog + 384), wParam, lParam);
    }
    internal static unsafe void P2PConnectDlg_StopTimer(P2PConnectDlg* dialog) {
        uint timerId = (uint)(*(int*)((nint)dialog + 916));
        // A zero ID means no timer is running. Clearing the ID after KillTimer makes a second call
        // do nothing.
        if (timerId != 0u) {
            KillTimer(*(int*)((nint)dialog + 32), timerId);
            *(int*)((nint)dialog + 916) = 0;
        }
    }
    /// <summary>
    /// Keeps the first entry for each name and removes later entries whose name at offset 8
    /// compares equal. Elements are 100 bytes apart.
    /// </summary>
    internal static unsafe void P2PConnectDlg_RemoveDuplicateNetworks(P2PConnectDlg* dialog, AvailNetArray* networklist) {
        int index = 0;
        int count = *(int*)((nint)networklist + 8);
        while (index < count) {
            // This range check repeats the loop condition and cannot fail while count is refreshed
            // after each removal.
            if (index < 0 || index >= count) {
                AfxThrowInvalidArgException();
                return;
            }
            CAvailNet* current = (CAvailNet*)(*(int*)((nint)networklist + 4) + index * 100);
            int other = index + 1;
            while (other < count) {
                if (other < 0 || other >= count) {
                    AfxThrowInvalidArgException();
                    return;
                }
                CAvailNet* candidate = (CAvailNet*)(*(int*)((nint)networklist + 4) + other * 100);
                if (CString_Compare((ATL.CString*)((nint)current + 8), CSimpleString_GetString((ATL.CSimpleString*)((nint)candidate + 8))) == 0) {
                    // After a removal the next element slides into slot `other`, so the index is
                    // not advanced, and count is reread below. For example, names A,B,A,C,B become
                    // A,B,C after passes at index 0 and 1.
                    AvailNetArray_RemoveAt(networklist, other, 1);
                } else {
                    other = other + 1;
                }
                count = *(int*)((nint)networklist + 8);
            }
            index = index + 1;
            count = *(int*)((nint)networklist + 8);
        }
    }
    internal static unsafe void P2PConnectDlg_RemoveInvalidNetworks(P2PConnectDlg* dialog, AvailNetArray* networklist) {
        int index = 0;
        int count = *(int*)((nint)networklist + 8);
        while (index < count) {
            if (index < 0 || index >= count) {
                AfxThrowInvalidArgException();
                return;
            }
            // Same in-place pattern: an invalid entry is removed and the index stays, so the
            // element shifted into its slot is checked next.
            if (CAvailNet_IsValid((CAvailNet*)(*(int*)((nint)networklist + 4) + index * 100)) == 0) {
                AvailNetArray_RemoveAt(networklist, index, 1);
            } else {
                index = index + 1;
            }
            count = *(int*)((nint)networklist + 8);
        }
    }
    internal static unsafe int P2PConnectDlg_GetNumericValue(P2PConnectDlg* dialog) {
        uint text = (uint)(*(int*)((nint)dialog + 964));
        // A zero field at offset 964 is treated as no text and gives 0 without parsing.
        if (text != 0u) {
            return StringToInt(text);
        }
        return 0;
    }
    internal static unsafe int P2PConnectDlg_HasNumericValue(P2PConnectDlg* dialog) {
        if (TextValue_Get((TextValue*)((nint)dialog + 960)) == null) {
            return 0;
        }
        int result;
        // A text value that parses to 0 counts as no numeric value, the same as having no text.
        if (P2PConnectDlg_GetNumericValue(dialog) == 0) {
            result = 0;
        } else {
            result = 1;
        }
        return result;
    }
    internal static unsafe void P2PConnectDlg_BeginConnect(P2PConnectDlg* dialog) {
        // The control at offset 152 (ID 1241) is disabled first. The refresh timer is then stopped
        // so the scan list does not change while the connection starts.
        WndEnableWindow((CWnd*)((nint)dialog + 152), 0);
        P2PConnectDlg_StopTimer(dialog);
        *(int*)((nint)dialog + 932) = (int)P2PConnectDlg_SetScanState(dialog, P2PConnectDlg.SCAN_STATE.SCAN_CONNECTING);
    }
    internal static unsafe void P2PConnectDlg_OnListDblClick(P2PConnectDlg* dialog, tagNMHDR* pNMHDR, int* pResult) {
        // Any double-click on the list starts a connection; the notification result is always 0.
        P2PConnectDlg_Connect(dialog);
        *pResult = 0;
    }
    internal static unsafe int AvailNetArray_GetSize(AvailNetArray* array) {
        return *(int*)((nint)array + 8);
    }
    internal static unsafe void AvailNetArray_RemoveAll(AvailNetArray* array) {
        AvailNetArray_SetSize(array, 0, -1);
    }
    internal static unsafe CAvailNet* AvailNetArray_ElementAt(AvailNetArray* array, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8)) {
            // Same bounds-checked access as ControlInfoArray, with a 100-byte stride.
            return (CAvailNet*)(nIndex * 100 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    internal static unsafe int AvailNetArray_Add(AvailNetArray* array, CAvailNet* newElement) {
        int index = *(int*)((nint)array + 8);
        // Appends at index == current size; returns that index.
        AvailNetArray_SetAtGrow(array, index, newElement);
        return index;
    }
    internal static unsafe CAvailNet* AvailNetArray_GetAt(AvailNetArray* array, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8)) {
            return (CAvailNet*)(nIndex * 100 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    internal static unsafe void AvailNetArray_Serialize(AvailNetArray* array, CArchive* ar) {
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            ArchiveWriteCount(ar, (uint)(*(int*)((nint)array + 8)));
        } else {
            uint count = ArchiveReadCount(ar);
            AvailNetArray_SetSize(array, (int)count, -1);
        }
        SerializeAvailNets(ar, (CAvailNet*)(*(int*)((nint)array + 4)), *(int*)((nint)array + 8));
    }
    internal static unsafe CAvailNet* AvailNetArray_Index(AvailNetArray* array, int nIndex) {
        if (nIndex >= 0 && nIndex < *(int*)((nint)array + 8)) {
            return (CAvailNet*)(nIndex * 100 + *(int*)((nint)array + 4));
        }
        AfxThrowInvalidArgException();
        return null;
    }
    internal static unsafe void AvailNetArray_SetAtGrow(AvailNetArray* array, int nIndex, CAvailNet* newElement) {
        // A negative index throws. An index past the end grows the array to nIndex+1, so any gap
        // is filled by SetSize.
        if (nIndex < 0) {
            AfxThrowInvalidArgException();
        }
        if (nIndex >= *(int*)((nint)array + 8)) {
            AvailNetArray_SetSize(array, nIndex + 1, -1);
        }
        // Copies through CAvailNet_Assign, element by element, rather than as raw bytes.
        CAvailNet_Assign((CAvailNet*)(nIndex * 100 + *(int*)((nint)array + 4)), newElement);
    }
    internal static unsafe void SerializeAvailNets(CArchive* ar, CAvailNet* pElements, int nCount) {
        if (nCount != 0 && pElements == null) {
            AfxThrowInvalidArgException();
        }
        uint remaining = (uint)nCount;
        CAvailNet* current = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0) {
            while (remaining > 0u) {
                // Chunks of at most 21474836 elements keep each block under 2^31 bytes (21474836 ×
                // 100 = 2147483600).
                uint chunk = remaining < 21474836u ? remaining : 21474836u;
                uint bytes = chunk * 100u;
                ArchiveWrite(ar, (void*)current, bytes);
                remaining = remaining - chunk;
                current = (CAvailNet*)((int)bytes + (nint)current);
            }
        } else {
            while (remaining > 0u) {
                uint chunk = remaining < 21474836u ? remaining : 21474836u;
                uint bytes = chunk * 100u;
                // Like SerializeControlInfos, a short read raises an end-of-file archive
                // exception.
                if (ArchiveRead(ar, (void*)current, bytes) != bytes) {
                    AfxThrowArchiveException(ArchiveEndOfFile, 0);
                    return;
                }
                remaining = remaining - chunk;
                current = (CAvailNet*)((int)bytes + (nint)current);
            }
        }
    }
    internal static unsafe void InitP2PDiscoverResultDlgStatics() {
        _atexit_m(&DestroyP2PDiscoverResultDlgStatics);
    }
    internal static unsafe int CListCtrl_DeleteAllItems(CListCtrl* listCtrl) {
        // LVM_DELETEALLITEMS: clears every row of the list control.
        return SendMessageW(*(int*)((nint)listCtrl + 32), 4105u, 0u, 0);
    }
    internal static unsafe CRuntimeClass* P2PDiscoverResultDlg_GetBaseClass() {
        return CBaseDlg_GetThisClass();
    }
    internal static unsafe void P2PDiscoverResultDlg_DoDataExchange(P2PDiscoverResultDlg* dialog, CDataExchange* pDX) {
        // Binds the list control 1023 at offset 180 (handle at 212) and three further controls
        // spaced 116 bytes apart.
        DDX_Control(pDX, 1023, (CWnd*)((nint)dialog + 180));
        DDX_Control(pDX, 1049, (CWnd*)((nint)dialog + 296));
        DDX_Control(pDX, 1050, (CWnd*)((nint)dialog + 412));
        DDX_Control(pDX, 1051, (CWnd*)((nint)dialog + 528));
    }
    internal static unsafe AFX_MSGMAP* P2PDiscoverResultDlg_GetMessageMap(P2PDiscoverResultDlg* dialog) {
        return P2PDiscoverResultDlg_GetThisMessageMap();
    }
    internal static unsafe int P2PDiscoverResultDlg_OnInitDialog(P2PDiscoverResultDlg* dialog) {
        // Buttons 1026 and 1027 start disabled; OnItemChanged and OnStateChanged enable them
        // later.
        BaseDlgOnInitDialog((CBaseDlg*)dialog);
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1026), 0);
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1027), 0);
        P2PDiscoverResultDlg_InitList(dialog);
        uint service = (uint)(*(int*)((nint)dialog + 152));
        // Without a service handle at offset 152 the list stays empty and no refresh timer starts.
        if (service != 0u) {
            _PEERNET_WFD_DISCOVER_INFO_LIST* resultList = PeerServiceWFDGetResultList(service);
            *(int*)((nint)dialog + 160) = (int)resultList;
            P2PDiscoverResultDlg_FillList(dialog, resultList);
            // When the field at offset 164 is set, timer ID 1 fires every 5000 ms (5 seconds); its
            // ID is stored at offset 172.
            if (*(int*)((nint)dialog + 164) != 0) {
                *(int*)((nint)dialog + 172) = (int)SetTimer(*(int*)((nint)dialog + 32), 1u, 5000u, 0);
            }
        }
        // Passing null clears the peer detail display until an item is selected.
        P2PDiscoverResultDlg_ShowPeerInfo(dialog, null);
        // Returning 1 lets Windows set the default focus.
        return 1;
    }
    internal static unsafe void P2PDiscoverResultDlg_OnItemChanged(P2PDiscoverResultDlg* dialog, tagNMHDR* pNMHDR, int* pResult) {
        // LVM_GETNEXTITEM starting at -1 with LVNI_SELECTED (2) returns the first selected row, or
        // -1 if none.
        int selected = SendMessageW(*(int*)((nint)dialog + 212), 4108u, uint.MaxValue, 2);
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1026), selected != -1 ? 1 : 0);
        // Button 1027 is disabled on every selection change; only OnStateChanged enables it.
        WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1027), 0);
        if (selected != -1) {
            _PEERNET_WFD_PEER_INFO* peerInfo = CListCtrl_GetItemPeerInfo((CListCtrl*)((nint)dialog + 180), selected);
            P2PDiscoverResultDlg_ShowPeerInfo(dialog, peerInfo);
        } else {
            P2PDiscoverResultDlg_ShowPeerInfo(dialog, null);
        }
        *pResult = 0;
    }
    internal static unsafe void P2PDiscoverResultDlg_OnStateChanged(P2PDiscoverResultDlg* dialog, _PEERNET_WFD_STATE state, _PEERNET_WFD_STATE_CHANGE_REASON stateChangeReason) {
        // Only disconnected and connected states are handled; any other state leaves the dialog
        // unchanged.
        if (state != _PEERNET_WFD_STATE.PEERNET_WFD_STATE_DISCONNECTED) {
            if (state == _PEERNET_WFD_STATE.PEERNET_WFD_STATE_CONNECTED) {
                // On a connected state with a service-stopped reason, the close is only posted, so
                // the button updates below still run.
                if (stateChangeReason == _PEERNET_WFD_STATE_CHANGE_REASON.PEERNET_WFD_STATE_CHANGE_REASON_SERVICE_STOPPED) {
                    P2PDiscoverResultDlg_CloseDialog(dialog);
                }
                WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1026), 0);
                WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1027), 1);
            }
        } else {
            *(int*)((nint)dialog + 168) = 0;
            if (stateChangeReason == _PEERNET_WFD_STATE_CHANGE_REASON.PEERNET_WFD_STATE_CHANGE_REASON_SERVICE_STOPPED) {
                P2PDiscoverResultDlg_CloseDialog(dialog);
            }
        }
    }
    internal static unsafe void P2PDiscoverResultDlg_SelectPeer(P2PDiscoverResultDlg* dialog, _PEERNET_WFD_PEER_INFO* pSelPeerInfo) {
        // This first item-count query discards its result. The loop below re-queries the count on
        // each pass.
        SendMessageW(*(int*)((nint)dialog + 212), 4100u, 0u, 0);
        int index = 0;
        while (index < SendMessageW(*(int*)((nint)dialog + 212), 4100u, 0u, 0)) {
            _PEERNET_WFD_PEER_INFO* peerInfo = CListCtrl_GetItemPeerInfo((CListCtrl*)((nint)dialog + 180), index);
            // A peer matches only when the string at the start of the record is equal under
            // lstrcmpW (case-sensitive) and the 6 bytes at offset 66 are identical.
            if (peerInfo != null && lstrcmpW((char*)peerInfo, (char*)pSelPeerInfo) == 0) {
                byte* peerAddress = (byte*)((nint)peerInfo + 66);
                byte* selectedAddress = (byte*)((nint)pSelPeerInfo + 66);
                int matched = 0;
                while (matched < 6 && peerAddress[matched] == selectedAddress[matched]) {
                    matched = matched + 1;
                }
                if (matched == 6) {
                    // LVIS_SELECTED (2) is set on the first match and the search stops; if nothing
                    // matches, no item is selected.
                    CListCtrl_SetItemState((CListCtrl*)((nint)dialog + 180), index, 2u, 2u);
                    return;
                }
            }
            index = index + 1;
        }
    }
    internal static unsafe void P2PDiscoverResultDlg_CloseDialog(P2PDiscoverResultDlg* dialog) {
        *(int*)((nint)dialog + 176) = 1;
        PostMessageW(*(int*)((nint)dialog + 32), 16u, 0u, 0);
    }
    internal static unsafe void InitP2PICSPrefDlgStatics() {
        _atexit_m(&DestroyP2PICSPrefDlgStatics);
    }
    internal static unsafe int CListBox_SetCurSel(CListBox* listBox, int nSelect) {
        // LB_SETCURSEL; -1 clears the selection.
        return SendMessageW(*(int*)((nint)listBox + 32), 390u, (uint)nSelect, 0);
    }
    internal static unsafe int CListBox_DeleteString(CListBox* listBox, uint nIndex) {
        // LB_DELETESTRING: returns the remaining count, or LB_ERR.
        return SendMessageW(*(int*)((nint)listBox + 32), 386u, nIndex, 0);
    }
    internal static unsafe int CListBox_InsertString(CListBox* listBox, int nIndex, char* lpszItem) {
        // LB_INSERTSTRING: inserts at nIndex without sorting; -1 appends.
        return SendMessageW(*(int*)((nint)listBox + 32), 385u, (uint)nIndex, lpszItem);
    }
    internal static unsafe CRuntimeClass* P2PICSPrefDlg_GetBaseClass() {
        return CBaseDlg_GetThisClass();
    }
    internal static unsafe void P2PICSPrefDlg_DoDataExchange(P2PICSPrefDlg* dialog, CDataExchange* pDX) {
        // Checkbox 1284 is at offset 156 (handle at 188) and list box 1285 at 272 (handle at 304).
        DDX_Control(pDX, 1284, (CWnd*)((nint)dialog + 156));
        DDX_Control(pDX, 1285, (CWnd*)((nint)dialog + 272));
    }
    internal static unsafe AFX_MSGMAP* P2PICSPrefDlg_GetMessageMap(P2PICSPrefDlg* dialog) {
        return P2PICSPrefDlg_GetThisMessageMap();
    }
    internal static unsafe int P2PICSPrefDlg_OnInitDialog(P2PICSPrefDlg* dialog) {
        BaseDlgOnInitDialog((CBaseDlg*)dialog);
        P2PICSPrefDlg_FillList(dialog);
        int check;
        // The checkbox is set (BM_SETCHECK, 241) when the string at offset 152 is empty, and
        // cleared when it has text.
        if (!CSimpleString_IsEmpty((ATL.CSimpleString*)((nint)dialog + 152))) {
            check = 0;
        } else {
            check = 1;
        }
        SendMessageW(*(int*)((nint)dialog + 188), 241u, (uint)check, 0);
        // Runs after the list is filled and the box set, so move-button states match the initial
        // selection.
        P2PICSPrefDlg_UpdateControls(dialog);
        return 1;
    }
    internal static unsafe void P2PICSPrefDlg_OnMoveUp(P2PICSPrefDlg* dialog) {
        // The argument is 1 for up and 0 for down.
        P2PICSPrefDlg_MoveSelection(dialog, 1);
    }
    internal static unsafe void P2PICSPrefDlg_OnMoveDown(P2PICSPrefDlg* dialog) {
        P2PICSPrefDlg_MoveSelection(dialog, 0);
    }
    internal static unsafe void P2PICSPrefDlg_UpdateControls(P2PICSPrefDlg* dialog) {
        // When the checkbox is checked, list box 1285 is disabled; otherwise it is enabled.
        if (SendMessageW(*(int*)((nint)dialog + 188), 240u, 0u, 0) == 1) {
            WndEnableWindow((CWnd*)((nint)dialog + 272), 0);
        } else {
            WndEnableWindow((CWnd*)((nint)dialog + 272), 1);
        }
        // Move buttons are refreshed after the list's enabled state changes, because
        // UpdateMoveButtons reads it.
        P2PICSPrefDlg_UpdateMoveButtons(dialog);
    }
    internal static unsafe void P2PICSPrefDlg_UpdateMoveButtons(P2PICSPrefDlg* dialog) {
        // UpdateData(TRUE) first pulls current control values into the members.
        UpdateData((CWnd*)dialog, 1);
        // Both move buttons are disabled unless the list is enabled and LB_GETCURSEL returns
        // something other than LB_ERR (-1).
        if (CWnd_IsWindowEnabled((CWnd*)((nint)dialog + 272)) != 0 && SendMessageW(*(int*)((nint)dialog + 304), 392u, 0u, 0) != -1) {
            int enableUp;
            // Up (1286) is disabled at the first row. Down (1287) is disabled at the last row
            // (count - 1). For example, with 3 items and selection 2, Up is enabled and Down is
            // disabled.
            if (SendMessageW(*(int*)((nint)dialog + 304), 392u, 0u, 0) == 0) {
                enableUp = 0;
            } else {
                enableUp = 1;
            }
            WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1286), enableUp);
            int selected = SendMessageW(*(int*)((nint)dialog + 304), 392u, 0u, 0);
            int enableDown;
            if (selected == SendMessageW(*(int*)((nint)dialog + 304), 395u, 0u, 0) - 1) {
                enableDown = 0;
            } else {
                enableDown = 1;
            }
            WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1287), enableDown);
        } else {
            WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1286), 0);
            WndEnableWindow(WndGetDlgItem((CWnd*)dialog, 1287), 0);
        }
    }
    internal static unsafe void InitP2POpenWPSDlgStatics() {
        // Same exit-time registration as the other dialogs.
        _atexit_m(&DestroyP2POpenWPSDlgStatics);
    }
    internal static unsafe CRuntimeClass* P2POpenWPSDlg_GetBaseClass() {
        return CBaseDlg_GetThisClass();
    }
    /// <summary>
    /// No controls are bound, so data exchange does nothing for this dialog.
    /// </summary>
    internal static unsafe void P2POpenWPSDlg_DoDataExchange(P2POpenWPSDlg* dialog, CDataExchange* pDX) {
    }
    internal static unsafe AFX_MSGMAP* P2POpenWPSDlg_GetMessageMap(P2POpenWPSDlg* dialog) {
        return P2POpenWPSDlg_GetThisMessageMap();
    }
    internal static unsafe void InitPinDisplayDlgStatics() {
        _atexit_m(&DestroyPinDisplayDlgStatics);
    }
    internal static unsafe CRuntimeClass* PinDisplayDlg_GetBaseClass() {
        return CBaseDlg_GetThisClass();
    }
    internal static unsafe void PinDisplayDlg_DoDataExchange(PinDisplayDlg* dialog, CDataExchange* pDX) {
        // Binds control 1044 to the member at offset 156.
        DDX_Control(pDX, 1044, (CWnd*)((nint)dialog + 156));
    }
    internal static unsafe AFX_MSGMAP* PinDisplayDlg_GetMessageMap(PinDisplayDlg* dialog) {
        return PinDisplayDlg_GetThisMessageMap();
    }
    internal static unsafe void InitPinKeypadDlgStatics() {
        _atexit_m(&DestroyPinKeypadDlgStatics);
    }
    internal static unsafe CRuntimeClass* PinKeypadDlg_GetBaseClass() {
        return CBaseDlg_GetThisClass();
    }
    internal static unsafe void PinKeypadDlg_DoDataExchange(PinKeypadDlg* dialog, CDataExchange* pDX) {
        // Uses the same control ID and offset as PinDisplayDlg.
        DDX_Control(pDX, 1044, (CWnd*)((nint)dialog + 156));
    }
    internal static unsafe AFX_MSGMAP* PinKeypadDlg_GetMessageMap(PinKeypadDlg* dialog) {
        return PinKeypadDlg_GetThisMessageMap();
    }
    internal static unsafe void InitPeerInfoStatics() {
        _atexit_m(&DestroyPeerInfoStatics);
    }
    internal static unsafe int CListCtrl_SetColumn(CListCtrl* listCtrl, int nCol, tagLVCOLUMNW* pColumn) {
        // LVM_SETCOLUMNW: applies the column attributes in pColumn to column nCol.
        return SendMessageW(*(int*)((nint)listCtrl + 32), 4192u, (uint)nCol, pColumn);
    }
    internal static unsafe PeerInfoData* PeerInfoData_Assign(PeerInfoData* target, PeerInfoData* Info) {
        // Self-assignment returns at once without copying.
        if (target == Info) {
            return target;
        }
        PeerInfoData_Copy(target, Info);
        return target;
    }
    /// <summary>
    /// Copies only the three strings at offsets 4, 8 and 12; the value at offset 0 of target keeps
    /// its old content.
    /// </summary>
    internal static unsafe void PeerInfoData_Copy(PeerInfoData* target, PeerInfoData* Info) {
        CString_Assign((ATL.CString*)((nint)target + 4), (ATL.CString*)((nint)Info + 4));
        CString_Assign((ATL.CString*)((nint)target + 8), (ATL.CString*)((nint)Info + 8));
        CString_Assign((ATL.CString*)((nint)target + 12), (ATL.CString*)((nint)Info + 12));
    }
}
