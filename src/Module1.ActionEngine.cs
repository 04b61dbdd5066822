internal partial class Module1
{
    /// <summary>
    /// Returns the address of the ScriptInfo embedded at +56, the same block ActionScriptStart and
    /// ActionScriptStop compare against and overwrite through ScriptMgrSetInfo.
    /// </summary>
    internal static unsafe ScriptInfo* ScriptMgrGetInfo(ScriptMgr* self)
    {
        return (ScriptInfo*)((nint)self + 56);
    }

    /// <summary>
    /// +76 is the running flag tested by ActionScriptStart, ActionScriptStop and ActionScriptGetStatus.
    /// </summary>
    internal static unsafe int ScriptMgrIsRunning(ScriptMgr* self)
    {
        // Returns the raw int, so any nonzero value counts as running for callers that test it
        // against zero.
        return *(int*)((nint)self + 76);
    }

    /// <summary>
    /// Only exactly 1 maps to 1, and any other value gives 0. ActionScriptGetStatus treats this field as the failure
    /// flag.
    /// </summary>
    internal static unsafe int ScriptMgrHasFailed(ScriptMgr* self)
    {
        return *(int*)((nint)self + 4) == 1 ? 1 : 0;
    }

    /// <summary>
    /// Returns the address of the ShareInfo embedded at +104, the block ActionShareStart and
    /// ActionShareStop compare with the action's own info.
    /// </summary>
    internal static unsafe ShareInfo* ShareMgrGetInfo(ShareMgr* self)
    {
        return (ShareInfo*)((nint)self + 104);
    }

    /// <summary>
    /// Stores the tray frame handle as a 32-bit int at +48.
    /// </summary>
    internal static unsafe void ShareMgrSetTrayFrame(ShareMgr* self, HWND__* hTrayFrame)
    {
        *(int*)((nint)self + 48) = (int)hTrayFrame;
    }

    /// <summary>
    /// Stores the flag unchanged at +168; a nonzero value is kept as given rather than normalized
    /// to 1.
    /// </summary>
    internal static unsafe void ShareMgrSetCurrUserAdmin(ShareMgr* self, int bCurrUserAdmin)
    {
        *(int*)((nint)self + 168) = bCurrUserAdmin;
    }

    /// <summary>
    /// +156 is the running flag tested by ActionShareStart, ActionShareStop and ActionShareGetStatus.
    /// </summary>
    internal static unsafe int ShareMgrIsRunning(ShareMgr* self)
    {
        return *(int*)((nint)self + 156);
    }

    /// <summary>
    /// +52 is the field ActionShareGetStatus treats as failed when it equals 1.
    /// </summary>
    internal static unsafe int ShareMgrHasFailed(ShareMgr* self)
    {
        return *(int*)((nint)self + 52) == 1 ? 1 : 0;
    }

    /// <summary>
    /// Clears the caller's pointer, so a plain ActionImpl reports no database record; ActionInt and
    /// ActionCont supply real records through their own overloads.
    /// </summary>
    internal static unsafe void ActionImplGetDBInfo(ActionImpl* self, CommonDBInfo** pInfo)
    {
        *(int*)pInfo = 0;
    }

    /// <summary>
    /// Same as the CommonDBInfo overload: the out pointer is set to null.
    /// </summary>
    internal static unsafe void ActionImplGetDBInfo(ActionImpl* self, ActDBInfo** pInfo)
    {
        *(int*)pInfo = 0;
    }

    /// <summary>
    /// Same as the other ActionImpl overloads: the out pointer is set to null.
    /// </summary>
    internal static unsafe void ActionImplGetDBInfo(ActionImpl* self, ContDBInfo** pInfo)
    {
        *(int*)pInfo = 0;
    }

    /// <summary>
    /// A plain ActionImpl has no children, so the caller's list is emptied rather than left holding
    /// earlier entries.
    /// </summary>
    internal static unsafe void ActionImplGetChildren(ActionImpl* self, Action.actionList_t* list)
    {
        PtrListRemoveAll((CPtrList*)list);
    }

    /// <summary>
    /// The owning Action pointer is the int stored at +4.
    /// </summary>
    internal static unsafe Action* ActionImplGetOwner(ActionImpl* self)
    {
        return (Action*)*(int*)((nint)self + 4);
    }

    /// <summary>
    /// Constant tag; ActionContGetType reports Action_cont the same way.
    /// </summary>
    internal static unsafe Action.type_t ActionIntGetType(ActionInt* self)
    {
        return Action.type_t.Action_int;
    }

    /// <summary>
    /// Hands out the ActDBInfo pointer stored at +12 unchanged, null included.
    /// </summary>
    internal static unsafe void ActionIntGetDBInfo(ActionInt* self, ActDBInfo** pInfo)
    {
        *(int*)pInfo = *(int*)((nint)self + 12);
    }

    internal static unsafe void ActionIntGetDBInfo(ActionInt* self, CommonDBInfo** pInfo)
    {
        // Reads the same ActDBInfo pointer as the overload above, widened to an unsigned value for
        // the address arithmetic.
        ulong val = (ulong)*(int*)((nint)self + 12);
        int res;
        // The null test keeps a missing record null, since adding 4 unconditionally would turn
        // null into address 4. Example: a pointer 0x2000 gives 0x2004, while 0 gives 0.
        if (val != 0)
        {
            res = (int)(val + 4);
        }
        else
        {
            res = 0;
        }
        *(int*)pInfo = res;
    }

    /// <summary>
    /// ActMgrImpl holds its four managers in consecutive slots: VPN at +4, hotspot at +8, print at
    /// +12 and script at +16.
    /// </summary>
    internal static unsafe VpnMgr* ActMgrImplGetVpnMgr(ActMgrImpl* self)
    {
        return (VpnMgr*)*(int*)((nint)self + 4);
    }

    internal static unsafe HotSpotMgr* ActMgrImplGetHotSpotMgr(ActMgrImpl* self)
    {
        return (HotSpotMgr*)*(int*)((nint)self + 8);
    }

    internal static unsafe PrintMgr* ActMgrImplGetPrintMgr(ActMgrImpl* self)
    {
        return (PrintMgr*)*(int*)((nint)self + 12);
    }

    internal static unsafe ScriptMgr* ActMgrImplGetScriptMgr(ActMgrImpl* self)
    {
        return (ScriptMgr*)*(int*)((nint)self + 16);
    }

    /// <summary>
    /// Constant tag, paired with ActionIntGetType.
    /// </summary>
    internal static unsafe Action.type_t ActionContGetType(ActionCont* self)
    {
        return Action.type_t.Action_cont;
    }

    /// <summary>
    /// Hands out the ContDBInfo pointer stored at +40 unchanged, null included.
    /// </summary>
    internal static unsafe void ActionContGetDBInfo(ActionCont* self, ContDBInfo** pInfo)
    {
        *(int*)pInfo = *(int*)((nint)self + 40);
    }

    internal static unsafe void ActionContGetDBInfo(ActionCont* self, CommonDBInfo** pInfo)
    {
        // Same offset-by-4 rule as ActionIntGetDBInfo, applied to the ContDBInfo held at +40.
        ulong val = (ulong)*(int*)((nint)self + 40);
        int res;
        if (val != 0)
        {
            res = (int)(val + 4);
        }
        else
        {
            res = 0;
        }
        *(int*)pInfo = res;
    }

    /// <summary>
    /// Passes the caller's list and this container's own child list at +12 to ActionListAppend;
    /// unlike ActionImplGetChildren, the caller's list is not cleared first.
    /// </summary>
    internal static unsafe void ActionContGetChildren(ActionCont* self, Action.actionList_t* list)
    {
        ActionListAppend(list, (Action.actionList_t*)((nint)self + 12));
    }

    /// <summary>
    /// Returns the embedded list itself, not a copy, so it lives exactly as long as the container
    /// and any change made through it reaches the container's children.
    /// </summary>
    internal static unsafe Action.actionList_t* ActionContGetChildList(ActionCont* self)
    {
        return (Action.actionList_t*)((nint)self + 12);
    }

    /// <summary>
    /// Serial and parallel containers both use the ActionCont destructor, with no teardown of their
    /// own.
    /// </summary>
    internal static unsafe void ActionContSerialDestruct(ActionContSerial* self)
    {
        ActionContDestruct((ActionCont*)self);
    }

    internal static unsafe void ActionContParallelDestruct(ActionContParallel* self)
    {
        ActionContDestruct((ActionCont*)self);
    }

    /// <summary>
    /// Reads the ActionData pointer stored at +216 of the client app.
    /// </summary>
    internal static unsafe ActionData* ClientAppGetActionData(ClientApp* self)
    {
        return (ActionData*)*(int*)((nint)self + 216);
    }

    /// <summary>
    /// Both typed maps are torn down by the untyped string-to-pointer map destructor.
    /// </summary>
    internal static unsafe void DriveMgrMapDestruct(CTypedPtrMap_CMapStringToPtr_CString_MapDriveMgr_ptr* self)
    {
        MapStringToPtrDestruct((CMapStringToPtr*)self);
    }

    internal static unsafe void ShareMgrMapDestruct(CTypedPtrMap_CMapStringToPtr_CString_ShareMgr_ptr* self)
    {
        MapStringToPtrDestruct((CMapStringToPtr*)self);
    }

    /// <summary>
    /// Each concrete action forwards to its base destructor with no extra cleanup of its own.
    /// </summary>
    internal static unsafe void ActionHotspotDestruct(ActionHotspot* self)
    {
        ActionHotspotBaseDestruct((ActionHotspotBase*)self);
    }

    internal static unsafe void ActionScriptDestruct(ActionScript* self)
    {
        ActionScriptBaseDestruct((ActionScriptBase*)self);
    }

    internal static unsafe void ActionShareDestruct(ActionShare* self)
    {
        ActionShareBaseDestruct((ActionShareBase*)self);
    }

    /// <summary>
    /// HotSpotMgrLogout is called only when HotSpotMgrIsLoggedIn reports running, which is the test ActionHotspotGetStatus maps to
    /// Action_running. The result is 1 either way.
    /// </summary>
    internal static unsafe int ActionHotspotStop(ActionHotspot* self)
    {
        // The manager pointer at +20 is the same slot ActionHotspotGetStatus reads.
        HotSpotMgr* mgr = (HotSpotMgr*)*(int*)((nint)self + 20);
        if (HotSpotMgrIsLoggedIn(mgr) != 0)
        {
            HotSpotMgrLogout(mgr);
        }
        return 1;
    }

    internal static unsafe Action.status_t ActionHotspotGetStatus(ActionHotspot* self)
    {
        Action.status_t ret;
        HotSpotMgr* mgr = (HotSpotMgr*)*(int*)((nint)self + 20);
        // Logged-in is tested before failed, so a manager reporting both states gives
        // Action_running; only when neither holds is the result Action_notRun.
        if (HotSpotMgrIsLoggedIn(mgr) != 0)
        {
            ret = Action.status_t.Action_running;
        }
        else if (HotSpotMgrIsFailed(mgr) != 0)
        {
            ret = Action.status_t.Action_failed;
        }
        else
        {
            ret = Action.status_t.Action_notRun;
        }
        return ret;
    }

    /// <summary>
    /// Same shape as ActionHotspotStop: VpnMgrDisconnect runs only while connected, and 1 is
    /// returned either way.
    /// </summary>
    internal static unsafe int ActionVpnStop(ActionVpn* self)
    {
        VpnMgr* mgr = (VpnMgr*)*(int*)((nint)self + 20);
        if (VpnMgrIsConnected(mgr) != 0)
        {
            VpnMgrDisconnect(mgr);
        }
        return 1;
    }

    internal static unsafe Action.status_t ActionVpnGetStatus(ActionVpn* self)
    {
        Action.status_t ret;
        VpnMgr* mgr = (VpnMgr*)*(int*)((nint)self + 20);
        // Connected is tested before failed, the same precedence as ActionHotspotGetStatus.
        if (VpnMgrIsConnected(mgr) != 0)
        {
            ret = Action.status_t.Action_running;
        }
        else if (VpnMgrIsFailed(mgr) != 0)
        {
            ret = Action.status_t.Action_failed;
        }
        else
        {
            ret = Action.status_t.Action_notRun;
        }
        return ret;
    }

    /// <summary>
    /// The action's info at +24 is passed to PrintMgrSetPrinter only when PrinterInfoNotEquals returns nonzero for the manager's
    /// info at +8. PrintMgrConnect is then called only while the running flag at +16 is clear. Always returns
    /// 1, so callers never see a failure from here.
    /// </summary>
    internal static unsafe int ActionMapPrinterStart(ActionMapPrinter* self)
    {
        // As in the script, drive and share actions, the manager pointer sits at +20 and the
        // action's own settings block starts at +24.
        PrintMgr* mgr = (PrintMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        // The info is handed over before the running check, so PrintMgrConnect runs with this action's info.
        if (PrinterInfoNotEquals((PrinterInfo*)((nint)mgr + 8), (PrinterInfo*)info) != 0)
        {
            PrintMgrSetPrinter(mgr, (PrinterInfo*)info);
        }
        if (*(int*)((nint)mgr + 16) == 0)
        {
            PrintMgrConnect(mgr);
        }
        return 1;
    }

    /// <summary>
    /// PrintMgrDisconnect is reached only while +16 shows running, so repeating this on an idle manager does
    /// nothing.
    /// </summary>
    internal static unsafe int ActionMapPrinterStop(ActionMapPrinter* self)
    {
        PrintMgr* mgr = (PrintMgr*)*(int*)((nint)self + 20);
        if (*(int*)((nint)mgr + 16) != 0)
        {
            PrintMgrDisconnect(mgr);
        }
        return 1;
    }

    internal static unsafe Action.status_t ActionMapPrinterGetStatus(ActionMapPrinter* self)
    {
        Action.status_t ret;
        PrintMgr* mgr = (PrintMgr*)*(int*)((nint)self + 20);
        // Tested first, so a running manager never reports failure. Otherwise +4 decides: exactly
        // 1 gives Action_failed, and any other value, 0 or 2 alike, gives Action_notRun.
        if (*(int*)((nint)mgr + 16) != 0)
        {
            ret = Action.status_t.Action_running;
        }
        else if (*(int*)((nint)mgr + 4) != 1)
        {
            ret = Action.status_t.Action_notRun;
        }
        else
        {
            ret = Action.status_t.Action_failed;
        }
        return ret;
    }

    /// <summary>
    /// Same order as ActionMapPrinterStart: sync this action's ScriptInfo first, then call ScriptMgrRun only while the
    /// running flag at +76 is clear.
    /// </summary>
    internal static unsafe int ActionScriptStart(ActionScript* self)
    {
        ScriptMgr* mgr = (ScriptMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        // ScriptInfoNotEquals compares the manager's copy at +56 with this action's copy, and
        // ScriptMgrSetInfo runs only on a difference, so an unchanged info is not rewritten.
        if (ScriptInfoNotEquals((ScriptInfo*)((nint)mgr + 56), (ScriptInfo*)info) != 0)
        {
            ScriptMgrSetInfo(mgr, (ScriptInfo*)info);
        }
        if (*(int*)((nint)mgr + 76) == 0)
        {
            // ScriptMgrRun is called with 0 as its second argument only when the manager is idle,
            // so a second start while running only syncs the info.
            ScriptMgrRun(mgr, 0);
        }
        return 1;
    }

    /// <summary>
    /// The info is synced here too, but ScriptMgrStop is reached only while +76 shows running.
    /// </summary>
    internal static unsafe int ActionScriptStop(ActionScript* self)
    {
        ScriptMgr* mgr = (ScriptMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        if (ScriptInfoNotEquals((ScriptInfo*)((nint)mgr + 56), (ScriptInfo*)info) != 0)
        {
            ScriptMgrSetInfo(mgr, (ScriptInfo*)info);
        }
        // Stop is reached only with the flag set; an idle manager is left alone, though its info
        // may have been replaced just above.
        if (*(int*)((nint)mgr + 76) != 0)
        {
            ScriptMgrStop(mgr, 0);
        }
        return 1;
    }

    /// <summary>
    /// Same precedence as ActionMapPrinterGetStatus, with the running flag at +76.
    /// </summary>
    internal static unsafe Action.status_t ActionScriptGetStatus(ActionScript* self)
    {
        Action.status_t ret;
        ScriptMgr* mgr = (ScriptMgr*)*(int*)((nint)self + 20);
        if (*(int*)((nint)mgr + 76) != 0)
        {
            ret = Action.status_t.Action_running;
        }
        else if (*(int*)((nint)mgr + 4) != 1)
        {
            ret = Action.status_t.Action_notRun;
        }
        else
        {
            ret = Action.status_t.Action_failed;
        }
        return ret;
    }

    internal static unsafe int ActionMapDriveStart(ActionMapDrive* self)
    {
        // MapDriveMgr keeps its MapDriveInfo at +56 and its running flag at +100.
        MapDriveMgr* mgr = (MapDriveMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        // The action's drive info replaces the manager's only when they differ, and this happens
        // before the running test, as in ActionScriptStart.
        if (MapDriveInfoNotEquals((MapDriveInfo*)((nint)mgr + 56), (MapDriveInfo*)info) != 0)
        {
            MapDriveMgrSetDrive(mgr, (MapDriveInfo*)info);
        }
        // MapDriveMgrStart is skipped when the manager already runs, so repeated starts return 1
        // without starting it again.
        if (*(int*)((nint)mgr + 100) == 0)
        {
            MapDriveMgrStart(mgr);
        }
        return 1;
    }

    internal static unsafe int ActionMapDriveStop(ActionMapDrive* self)
    {
        MapDriveMgr* mgr = (MapDriveMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        if (MapDriveInfoNotEquals((MapDriveInfo*)((nint)mgr + 56), (MapDriveInfo*)info) != 0)
        {
            MapDriveMgrSetDrive(mgr, (MapDriveInfo*)info);
        }
        // As in ActionScriptStop, the info is synced first and MapDriveMgrStop runs only while
        // +100 is nonzero.
        if (*(int*)((nint)mgr + 100) != 0)
        {
            MapDriveMgrStop(mgr);
        }
        return 1;
    }

    /// <summary>
    /// Same precedence as ActionMapPrinterGetStatus, with the running flag at +100.
    /// </summary>
    internal static unsafe Action.status_t ActionMapDriveGetStatus(ActionMapDrive* self)
    {
        Action.status_t ret;
        MapDriveMgr* mgr = (MapDriveMgr*)*(int*)((nint)self + 20);
        if (*(int*)((nint)mgr + 100) != 0)
        {
            ret = Action.status_t.Action_running;
        }
        else if (*(int*)((nint)mgr + 4) != 1)
        {
            ret = Action.status_t.Action_notRun;
        }
        else
        {
            ret = Action.status_t.Action_failed;
        }
        return ret;
    }

    internal static unsafe int ActionShareStart(ActionShare* self)
    {
        // ShareMgr keeps its ShareInfo at +104 and its running flag at +156, the same offsets
        // ShareMgrGetInfo and ShareMgrIsRunning use.
        ShareMgr* mgr = (ShareMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        if (ShareInfoNotEquals((ShareInfo*)((nint)mgr + 104), (ShareInfo*)info) != 0)
        {
            ShareMgrSetInfo(mgr, (ShareInfo*)info);
        }
        // ShareMgrStartSharing runs only while the manager is idle.
        if (*(int*)((nint)mgr + 156) == 0)
        {
            ShareMgrStartSharing(mgr);
        }
        return 1;
    }

    internal static unsafe int ActionShareStop(ActionShare* self)
    {
        ShareMgr* mgr = (ShareMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        if (ShareInfoNotEquals((ShareInfo*)((nint)mgr + 104), (ShareInfo*)info) != 0)
        {
            ShareMgrSetInfo(mgr, (ShareInfo*)info);
        }
        // ShareMgrStopSharing runs only while sharing; the info sync above happens either way.
        if (*(int*)((nint)mgr + 156) != 0)
        {
            ShareMgrStopSharing(mgr);
        }
        return 1;
    }

    internal static unsafe Action.status_t ActionShareGetStatus(ActionShare* self)
    {
        Action.status_t ret;
        ShareMgr* mgr = (ShareMgr*)*(int*)((nint)self + 20);
        // Running wins; otherwise +52 equal to 1 gives Action_failed and any other value gives
        // Action_notRun. The failure field here is +52, not the +4 used by the script, printer and
        // drive managers.
        if (*(int*)((nint)mgr + 156) != 0)
        {
            ret = Action.status_t.Action_running;
        }
        else if (*(int*)((nint)mgr + 52) != 1)
        {
            ret = Action.status_t.Action_notRun;
        }
        else
        {
            ret = Action.status_t.Action_failed;
        }
        return ret;
    }

    /// <summary>
    /// Returns the action at +20 only while the int at +28 is nonzero; with +28 zero the result is
    /// null even if +20 still holds a pointer.
    /// </summary>
    internal static unsafe Action* ActMgrImplGetCurrentAction(ActMgrImpl* self)
    {
        Action* ret;
        if (*(int*)((nint)self + 28) == 0)
        {
            ret = null;
        }
        else
        {
            ret = (Action*)*(int*)((nint)self + 20);
        }
        return ret;
    }

    /// <summary>
    /// Forwards to ActMgrImplFindOrCreateAction with 0 as the third argument.
    /// </summary>
    internal static unsafe Action* ActMgrImplFindAction(ActMgrImpl* self, ContDBInfo* pInfo)
    {
        return ActMgrImplFindOrCreateAction(self, pInfo, 0);
    }

    /// <summary>
    /// All three list destructors share the untyped CPtrList destructor.
    /// </summary>
    internal static unsafe void ActionListDestruct(Action.actionList_t* self)
    {
        PtrListDestruct((CPtrList*)self);
    }

    internal static unsafe void ActionPtrListDestruct(CTypedPtrList_CPtrList_Action_ptr* self)
    {
        PtrListDestruct((CPtrList*)self);
    }

    internal static unsafe void ActionTypedListDestruct(_CTypedPtrList_CPtrList_Action_ptr* self)
    {
        PtrListDestruct((CPtrList*)self);
    }

    /// <summary>
    /// Returns the value stored at +44 cast to status_t; the children are not consulted here.
    /// </summary>
    internal static unsafe Action.status_t ActionContGetStatus(ActionCont* self)
    {
        return (Action.status_t)(*(int*)((nint)self + 44));
    }

    /// <summary>
    /// Returns the new node's POSITION, the value the GetNext and GetPrev helpers below take.
    /// </summary>
    internal static unsafe __POSITION* ActionPtrListAddTail(CTypedPtrList_CPtrList_Action_ptr* self, Action* newElement)
    {
        return PtrListAddTail((CPtrList*)self, newElement);
    }

    /// <summary>
    /// Casts the untyped head element back to Action*.
    /// </summary>
    internal static unsafe Action* ActionTypedListRemoveHead(_CTypedPtrList_CPtrList_Action_ptr* self)
    {
        return (Action*)PtrListRemoveHead((CPtrList*)self);
    }

    internal static unsafe Action** ActionTypedListGetNext(_CTypedPtrList_CPtrList_Action_ptr* self, __POSITION** rPosition)
    {
        // A list node stores the next node at +0, the previous node at +4 and the element at +8.
        CPtrList.CNode* node = (CPtrList.CNode*)*(int*)rPosition;
        if (node == null)
        {
            // A null position raises an invalid-argument exception instead of being read through.
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)node;
        // The position now holds the following node, which is null after the tail and ends the
        // caller's loop; the returned slot lets the caller replace the element in place.
        return (Action**)((nint)node + 8);
    }

    /// <summary>
    /// Same walk as ActionTypedListGetNext, but it returns the element itself instead of its slot.
    /// </summary>
    internal static unsafe Action* ActionTypedListGetNextValue(_CTypedPtrList_CPtrList_Action_ptr* self, __POSITION** rPosition)
    {
        CPtrList.CNode* node = (CPtrList.CNode*)*(int*)rPosition;
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)node;
        // Reads the element out of its slot at +8 instead of returning the slot.
        return (Action*)*(int*)((nint)node + 8);
    }

    internal static unsafe Action** ActionTypedListGetPrev(_CTypedPtrList_CPtrList_Action_ptr* self, __POSITION** rPosition)
    {
        CPtrList.CNode* node = (CPtrList.CNode*)*(int*)rPosition;
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)((nint)node + 4);
        // The position moves to the previous node from +4, null before the head; the returned slot
        // is still this node's element.
        return (Action**)((nint)node + 8);
    }

    /// <summary>
    /// Both map lookups forward to MapStringToPtrLookup, return its result and write the stored
    /// pointer through rValue.
    /// </summary>
    internal static unsafe int DriveMgrMapLookup(CTypedPtrMap_CMapStringToPtr_CString_MapDriveMgr_ptr* self, char* key, MapDriveMgr** rValue)
    {
        return MapStringToPtrLookup((CMapStringToPtr*)self, key, (void**)rValue);
    }

    internal static unsafe int ShareMgrMapLookup(CTypedPtrMap_CMapStringToPtr_CString_ShareMgr_ptr* self, char* key, ShareMgr** rValue)
    {
        return MapStringToPtrLookup((CMapStringToPtr*)self, key, (void**)rValue);
    }

    internal static unsafe void SerializeMapDriveDataElements(CArchive* ar, MapDriveData* pElements, int nCount)
    {
        // A null array is accepted only with a zero count, in which case neither loop runs; with a
        // nonzero count it raises an invalid-argument exception.
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint count = (uint)nCount;
        MapDriveData* data = pElements;
        // Bit 0 of the int at +24 clear means the archive is storing, so records are written; set
        // means loading, so they are read.
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (count > 0u)
            {
                // Chunks are capped so each byte length fits in a positive int: 107374182 × 20 =
                // 2,147,483,640, just under int.MaxValue. Example: 3 records make one chunk of 60
                // bytes.
                uint chunk = count < 107374182u ? count : 107374182u;
                uint length = chunk * 20u;
                ArchiveWrite(ar, data, length);
                count -= chunk;
                // The cap keeps length within int range, so the (int) cast used to advance the
                // pointer stays positive.
                data = (MapDriveData*)((nint)data + (int)length);
            }
        }
        else
        {
            while (count > 0u)
            {
                uint chunk = count < 107374182u ? count : 107374182u;
                uint length = chunk * 20u;
                // A short read means the archive ended before all nCount records arrived and
                // raises an end-of-file archive exception.
                if (ArchiveRead(ar, data, length) != length)
                {
                    AfxThrowArchiveException(ArchiveEndOfFile, 0);
                    return;
                }
                count -= chunk;
                data = (MapDriveData*)((nint)data + (int)length);
            }
        }
    }

    /// <summary>
    /// Same scheme as SerializeMapDriveDataElements, for 24-byte ShareData records.
    /// </summary>
    internal static unsafe void SerializeShareDataElements(CArchive* ar, ShareData* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint count = (uint)nCount;
        ShareData* data = pElements;
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (count > 0u)
            {
                // 89478485 × 24 = 2,147,483,640, the largest multiple of 24 within int.MaxValue,
                // so a chunk's byte length never goes negative when cast to int.
                uint chunk = count < 89478485u ? count : 89478485u;
                uint length = chunk * 24u;
                ArchiveWrite(ar, data, length);
                count -= chunk;
                data = (ShareData*)((nint)data + (int)length);
            }
        }
        else
        {
            while (count > 0u)
            {
                uint chunk = count < 89478485u ? count : 89478485u;
                uint length = chunk * 24u;
                // Same end-of-file rule as the MapDriveData loop.
                if (ArchiveRead(ar, data, length) != length)
                {
                    AfxThrowArchiveException(ArchiveEndOfFile, 0);
                    return;
                }
                count -= chunk;
                data = (ShareData*)((nint)data + (int)length);
            }
        }
    }

    /// <summary>
    /// Registers CleanupBannerDlg to run when the managed module exits. The other one-line _atexit_m
    /// registrations below work the same way.
    /// </summary>
    internal static unsafe void RegisterBannerDlgCleanup()
    {
        _atexit_m(&CleanupBannerDlg);
    }

    /// <summary>
    /// Each dialog class here reports the dialog runtime class from GetDialogClass as its base.
    /// </summary>
    internal static unsafe CRuntimeClass* BannerDlgGetBaseClass()
    {
        return GetDialogClass();
    }

    internal static unsafe void BaseCMDlgDestruct(CBaseCMDlg* self)
    {
        // The base dialog destructor is the only teardown; no CBaseCMDlg fields are released here.
        DialogDestruct((CDialog*)self);
    }

    internal static unsafe void BannerDlgDoDataExchange(BannerDlg* self, CDataExchange* pDX)
    {
        // Binds control 4335 to the CString at +156; whether data flows into the control or out to
        // the field is decided by pDX.
        DDX_Text(pDX, 4335, (ATL.CStringT*)((nint)self + 156));
    }

    internal static unsafe AFX_MSGMAP* BannerDlgGetMessageMap(BannerDlg* self)
    {
        return BannerDlgGetThisMessageMap();
    }

    internal static unsafe int BannerDlgOnInitDialog(BannerDlg* self)
    {
        // Runs the shared CBaseCMDlg init; returning 1 from OnInitDialog tells Windows to set the
        // default keyboard focus.
        BaseCMDlgOnInitDialog((CBaseCMDlg*)self);
        return 1;
    }

    internal static unsafe void RegisterBaseCMDlgCleanup()
    {
        _atexit_m(&CleanupBaseCMDlg);
    }

    internal static unsafe AFX_MSGMAP* BaseCMDlgGetMessageMap(CBaseCMDlg* self)
    {
        return BaseCMDlgGetThisMessageMap();
    }

    /// <summary>
    /// Shared init for the CBaseCMDlg dialogs. After BaseDlgOnInitDialog the window is brought to the foreground,
    /// and BaseDlgOptionalInit runs only when the flag at +152 is set.
    /// </summary>
    internal static unsafe int BaseCMDlgOnInitDialog(CBaseCMDlg* self)
    {
        BaseDlgOnInitDialog((CBaseDlg*)self);
        // The int at +32 is the window handle passed to every Win32 window call in this file,
        // including PostMessageW, SetTimer, KillTimer and EnableScrollBar.
        SetForegroundWindow(*(int*)((nint)self + 32));
        // BaseDlgOptionalInit is skipped unless the flag at +152 is nonzero; the foreground call
        // above runs in both cases.
        if (*(int*)((nint)self + 152) != 0)
        {
            BaseDlgOptionalInit((CBaseDlg*)self);
        }
        return 1;
    }

    internal static unsafe void RegisterConnectDlgCleanup()
    {
        _atexit_m(&CleanupConnectDlg);
    }

    internal static unsafe CRuntimeClass* ConnectDlgGetBaseClass()
    {
        return GetDialogClass();
    }

    internal static unsafe void ConnectDlgDoDataExchange(ConnectDlg* self, CDataExchange* pDX)
    {
        // Each string field has its own control: 4208 pairs with +156 and 4209 with +160.
        DDX_Text(pDX, 4208, (ATL.CStringT*)((nint)self + 156));
        DDX_Text(pDX, 4209, (ATL.CStringT*)((nint)self + 160));
    }

    internal static unsafe AFX_MSGMAP* ConnectDlgGetMessageMap(ConnectDlg* self)
    {
        return ConnectDlgGetThisMessageMap();
    }

    internal static unsafe int ConnectDlgOnInitDialog(ConnectDlg* self)
    {
        // Only the shared init runs, and 1 is returned regardless of its outcome.
        BaseCMDlgOnInitDialog((CBaseCMDlg*)self);
        return 1;
    }

    internal static unsafe void RegisterFirstTimeDlgCleanup()
    {
        _atexit_m(&CleanupFirstTimeDlg);
    }

    internal static unsafe CRuntimeClass* FirstTimeDlgGetBaseClass()
    {
        return GetDialogClass();
    }

    internal static unsafe void FirstTimeDlgDoDataExchange(FirstTimeDlg* self, CDataExchange* pDX)
    {
        // Binds checkbox 4337 to the int at +156; DDX_Check carries the button state as 0, 1 or 2,
        // the last meaning indeterminate.
        DDX_Check(pDX, 4337, (int*)((nint)self + 156));
    }

    internal static unsafe AFX_MSGMAP* FirstTimeDlgGetMessageMap(FirstTimeDlg* self)
    {
        return FirstTimeDlgGetThisMessageMap();
    }

    internal static unsafe void RegisterLoginDlgCleanup()
    {
        _atexit_m(&CleanupLoginDlg);
    }

    internal static unsafe CRuntimeClass* LoginDlgGetBaseClass()
    {
        return GetDialogClass();
    }

    internal static unsafe void LoginDlgDoDataExchange(LoginDlg* self, CDataExchange* pDX)
    {
        LoginDlg* ppassword;
        LoginDlg* pname;

        pname = (LoginDlg*)((nint)self + 156);
        DDX_Text(pDX, 4200, (ATL.CStringT*)pname);
        // DDV_MaxChars must directly follow its DDX_Text, because MFC applies it to the control
        // the preceding DDX call prepared; on save a longer string fails validation, and on load
        // the control is limited to 255 characters.
        DDV_MaxChars(pDX, (ATL.CStringT*)pname, 255);
        ppassword = (LoginDlg*)((nint)self + 160);
        // The password at +160 gets the same 255-character limit as the name at +156.
        DDX_Text(pDX, 4198, (ATL.CStringT*)ppassword);
        DDV_MaxChars(pDX, (ATL.CStringT*)ppassword, 255);
    }

    internal static unsafe AFX_MSGMAP* LoginDlgGetMessageMap(LoginDlg* self)
    {
        return LoginDlgGetThisMessageMap();
    }

    internal static unsafe void RegisterOtherHSLoginDlgCleanup()
    {
        _atexit_m(&CleanupOtherHSLoginDlg);
    }

    internal static unsafe CRuntimeClass* OtherHSLoginDlgGetBaseClass()
    {
        return GetDialogClass();
    }

    /// <summary>
    /// No controls are exchanged; this dialog's result comes in through
    /// OtherHSLoginDlgOnLoginResult.
    /// </summary>
    internal static unsafe void OtherHSLoginDlgDoDataExchange(OtherHSLoginDlg* self, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* OtherHSLoginDlgGetMessageMap(OtherHSLoginDlg* self)
    {
        return OtherHSLoginDlgGetThisMessageMap();
    }

    internal static unsafe int OtherHSLoginDlgOnInitDialog(OtherHSLoginDlg* self)
    {
        BaseCMDlgOnInitDialog((CBaseCMDlg*)self);
        // The result is polled once as soon as the dialog opens; later polls come from timer
        // ticks.
        OtherHSLoginDlgPollResult(self);
        return 1;
    }

    /// <summary>
    /// lParam is kept at +156. When nonzero, WndShowWindow(0) runs and WM_CLOSE (0x10) is posted, so the
    /// close is handled after this message returns. When zero, timer 1 fires after 100 ms and OtherHSLoginDlgOnTimer
    /// handles it.
    /// </summary>
    internal static unsafe int OtherHSLoginDlgOnLoginResult(OtherHSLoginDlg* self, uint wParam, int lParam)
    {
        *(int*)((nint)self + 156) = lParam;
        // lParam is stored before the branch, so +156 holds the latest result on either path.
        if (lParam != 0)
        {
            WndShowWindow((CWnd*)self, 0);
            // The window is hidden at once, while the posted close is handled only after this
            // handler returns.
            PostMessageW(*(int*)((nint)self + 32), 0x10u, 0u, 0);
        }
        else
        {
            SetTimer(*(int*)((nint)self + 32), 1u, 100u, null);
        }
        return 1;
    }

    /// <summary>
    /// The timer is killed on its first tick, so each SetTimer in OtherHSLoginDlgOnLoginResult leads to one OtherHSLoginDlgPollResult call.
    /// </summary>
    internal static unsafe void OtherHSLoginDlgOnTimer(OtherHSLoginDlg* self, uint nIDEvent)
    {
        // KillTimer takes the event ID passed in rather than a fixed one; the poll then runs with
        // no timer pending, and WndDefault hands the current message on for default handling.
        KillTimer(*(int*)((nint)self + 32), nIDEvent);
        OtherHSLoginDlgPollResult(self);
        WndDefault((CWnd*)self);
    }

    internal static unsafe void RegisterOtherVpnLoginDlgCleanup()
    {
        _atexit_m(&CleanupOtherVpnLoginDlg);
    }

    internal static unsafe CRuntimeClass* OtherVpnLoginDlgGetBaseClass()
    {
        return GetDialogClass();
    }

    /// <summary>
    /// Empty like OtherHSLoginDlgDoDataExchange; no controls are bound.
    /// </summary>
    internal static unsafe void OtherVpnLoginDlgDoDataExchange(OtherVpnLoginDlg* self, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* OtherVpnLoginDlgGetMessageMap(OtherVpnLoginDlg* self)
    {
        return OtherVpnLoginDlgGetThisMessageMap();
    }

    internal static unsafe void OtherVpnLoginDlgEndDialog(OtherVpnLoginDlg* self)
    {
        // Timer 1 is killed before the dialog ends, so no tick reaches a closing window; the
        // dialog then ends with result code 4.
        KillTimer(*(int*)((nint)self + 32), 1u);
        DialogEndDialog((CDialog*)self, 4);
    }

    internal static unsafe int RectEqualRect(CRect* self, tagRECT* lpRect)
    {
        // CRect shares RECT's layout, so its address goes straight to EqualRect, which returns
        // nonzero only when all four edges match.
        return EqualRect((tagRECT*)self, lpRect);
    }

    internal static unsafe void RegisterChartCleanup()
    {
        _atexit_m(&CleanupChart);
    }

    internal static unsafe int PenGetLogPen(CPen* self, tagLOGPEN* pLogPen)
    {
        // The GDI handle is at +4; 16 bytes is the size of LOGPEN, so GetObjectW fills the whole
        // struct and returns the bytes written, or 0 on failure.
        return GetObjectW(*(int*)((nint)self + 4), 16, pLogPen);
    }

    internal static unsafe int BrushCreateHatchBrush(CBrush* self, int nIndex, uint crColor)
    {
        // The new hatch brush handle goes straight to GdiObjectAttach, and its result is returned.
        return GdiObjectAttach((CGdiObject*)self, CreateHatchBrush(nIndex, crColor));
    }

    internal static unsafe int DcGetROP2(CDC* self)
    {
        // Reads the DC handle at +8, while the drawing helpers below use the one at +4.
        return GetROP2(*(int*)((nint)self + 8));
    }

    internal static unsafe void DcFrameRect(CDC* self, tagRECT* lpRect, CBrush* pBrush)
    {
        void* hBrush;
        // A null brush pointer becomes a null HBRUSH instead of being read through.
        if (pBrush == null)
        {
            hBrush = null;
        }
        else
        {
            hBrush = (void*)*(int*)((nint)pBrush + 4);
        }
        FrameRect(*(int*)((nint)self + 4), lpRect, (HBRUSH__*)hBrush);
    }

    internal static unsafe int DcPolygon(CDC* self, tagPOINT* lpPoints, int nCount)
    {
        // Forwards the point array and count unchanged to GDI Polygon on the handle at +4.
        return Polygon(*(int*)((nint)self + 4), lpPoints, nCount);
    }

    internal static unsafe int DcRectangle(CDC* self, int x1, int y1, int x2, int y2)
    {
        return Rectangle(*(int*)((nint)self + 4), x1, y1, x2, y2);
    }

    /// <summary>
    /// A null source CDC becomes a null source HDC, as in DcFrameRect.
    /// </summary>
    internal static unsafe int DcStretchBlt(CDC* self, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, uint dwRop)
    {
        HDC__* hSrc;
        if (pSrcDC == null)
        {
            hSrc = null;
        }
        else
        {
            hSrc = (HDC__*)*(int*)((nint)pSrcDC + 4);
        }
        return StretchBlt((HDC__*)*(int*)((nint)self + 4), x, y, nWidth, nHeight, hSrc, xSrc, ySrc, nSrcWidth, nSrcHeight, dwRop);
    }

    /// <summary>
    /// nSBFlags is reinterpreted as unsigned for EnableScrollBar.
    /// </summary>
    internal static unsafe int WndEnableScrollBar(CWnd* self, int nSBFlags, uint nArrowFlags)
    {
        return EnableScrollBar(*(int*)((nint)self + 32), (uint)nSBFlags, nArrowFlags);
    }

    internal static unsafe void WndOnSize(CWnd* self, uint nType, int cx, int cy)
    {
        // The size arguments are ignored; the current message goes to default window processing.
        WndDefault(self);
    }

    internal static unsafe void WndOnMouseDefault(CWnd* self, uint nFlags, CPoint point)
    {
        // Flags and point are ignored, and the current message goes to default processing.
        WndDefault(self);
    }

    /// <summary>
    /// The label height at +64 also feeds the height computed by GridObjectGetXTickHeight.
    /// </summary>
    internal static unsafe int GridObjectGetLabelHeight(GridObject* self)
    {
        return *(int*)((nint)self + 64);
    }

    internal static unsafe void GridObjectSetBkColor(GridObject* self, uint bkColor)
    {
        *(int*)((nint)self + 56) = (int)bkColor;
    }

    internal static unsafe uint GridObjectGetUnitWidth(GridObject* self)
    {
        // Unit width is the first field at +0 and unit height the next one at +4, both set by
        // GridObjectSetUnitSize.
        return (uint)*(int*)self;
    }

    internal static unsafe uint GridObjectGetUnitHeight(GridObject* self)
    {
        return (uint)*(int*)((nint)self + 4);
    }

    internal static unsafe int GridObjectHasXGap(GridObject* self)
    {
        int ret;
        // Normalizes the x gap units at +8 to 0 or 1; for example, 3 gap units gives 1.
        if (*(int*)((nint)self + 8) == 0)
        {
            ret = 0;
        }
        else
        {
            ret = 1;
        }
        return ret;
    }

    internal static unsafe int GridObjectHasYGap(GridObject* self)
    {
        int ret;
        // Same 0-or-1 test, on the y gap units at +12.
        if (*(int*)((nint)self + 12) == 0)
        {
            ret = 0;
        }
        else
        {
            ret = 1;
        }
        return ret;
    }

    /// <summary>
    /// Tick-label origins at +32 and +36 and origin bases at +40 and +44 are plain stores with no
    /// range checks.
    /// </summary>
    internal static unsafe void GridObjectSetXTickLabelOrigin(GridObject* self, int xTickLabelOrigin)
    {
        *(int*)((nint)self + 32) = xTickLabelOrigin;
    }

    internal static unsafe void GridObjectSetYTickLabelOrigin(GridObject* self, int yTickLabelOrigin)
    {
        *(int*)((nint)self + 36) = yTickLabelOrigin;
    }

    internal static unsafe void GridObjectSetXOriginBase(GridObject* self, int xOriginBase)
    {
        *(int*)((nint)self + 40) = xOriginBase;
    }

    internal static unsafe void GridObjectSetYOriginBase(GridObject* self, int yOriginBase)
    {
        *(int*)((nint)self + 44) = yOriginBase;
    }

    /// <summary>
    /// The gap at +76 separates the bars from the y tick area in GridObjectGetYTickRect.
    /// </summary>
    internal static unsafe void GridObjectSetTickGap(GridObject* self, int sizeInPixels)
    {
        *(int*)((nint)self + 76) = sizeInPixels;
    }

    internal static unsafe int GridObjectGetTickGap(GridObject* self)
    {
        return *(int*)((nint)self + 76);
    }

    /// <summary>
    /// The enabled flag at +380 is stored as given and returned unchanged by
    /// ChartCtrlBaseIsEnabled.
    /// </summary>
    internal static unsafe void ChartCtrlBaseSetEnabled(ChartCtrlBase* self, int bEnable)
    {
        *(int*)((nint)self + 380) = bEnable;
    }

    internal static unsafe int ChartCtrlBaseIsEnabled(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 380);
    }

    internal static unsafe int ChartCtrlBaseGetTitleHeight(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 204);
    }

    internal static unsafe int ChartCtrlBaseGetYAxisTitleHeight(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 240);
    }

    /// <summary>
    /// Both outputs are written: x from +124 and y from +128.
    /// </summary>
    internal static unsafe void ChartCtrlBaseGetPixelsPerPoint(ChartCtrlBase* self, int* xPixels, int* yPixels)
    {
        *xPixels = *(int*)((nint)self + 124);
        *yPixels = *(int*)((nint)self + 128);
    }

    /// <summary>
    /// Visible counts sit at +132 and +136 and fitting counts at +140 and +144, each read as a
    /// plain int.
    /// </summary>
    internal static unsafe int ChartCtrlBaseGetVisibleCountX(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 132);
    }

    internal static unsafe int ChartCtrlBaseGetVisibleCountY(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 136);
    }

    internal static unsafe int ChartCtrlBaseGetFittingCountX(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 140);
    }

    internal static unsafe int ChartCtrlBaseGetFittingCountY(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 144);
    }

    /// <summary>
    /// Start positions are stored at +404 and +408, apart from the origins at +148 and +152.
    /// </summary>
    internal static unsafe int ChartCtrlBaseGetStartX(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 404);
    }

    internal static unsafe int ChartCtrlBaseGetStartY(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 408);
    }

    internal static unsafe int ChartCtrlBaseGetXOrigin(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 148);
    }

    internal static unsafe int ChartCtrlBaseGetYOrigin(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 152);
    }

    internal static unsafe ChartCtrlBase.SCALE_TYPE ChartCtrlBaseGetScaleType(ChartCtrlBase* self)
    {
        // The raw int at +248 is cast to SCALE_TYPE without a range check, so an unlisted value
        // passes through as is.
        return (ChartCtrlBase.SCALE_TYPE)(*(int*)((nint)self + 248));
    }

    internal static unsafe int ChartCtrlBaseIsGridShown(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 252);
    }

    internal static unsafe uint ColorValueMagnitude(int* colorValue)
    {
        // Returns the absolute value as unsigned: 5 and -5 both give 5, and 0 gives 0.
        int x = *colorValue;
        int ret;
        if (x > 0)
        {
            ret = x;
        }
        else
        {
            ret = -x;
        }
        return (uint)ret;
    }

    internal static uint BlendColors(uint colFore, uint colBK, uint nForePercent)
    {
        byte red, green, blue;
        // colBK is split in COLORREF order, with red in bits 0-7, green in bits 8-15 and blue in
        // bits 16-23; the top byte is ignored.
        green = (byte)((ushort)colBK >> 8);
        blue = (byte)(colBK >> 16);
        red = (byte)colBK;

        // Each channel is (fore*p + back*(100-p))/100, written as ((fore-back)*p + back*100)/100;
        // for p from 0 to 100 the numerator is never negative. Example for red: fore 200, back
        // 100, p 50 gives (5000+10000)/100 = 150. The channels are reassembled with blue in bits
        // 16-23 and the top byte 0.
        return
            ((uint)(byte)((uint)(((byte)(colFore >> 16) - blue) * (int)nForePercent + blue * 100) / 100u) << 8 |
              (byte)((uint)(((byte)((ushort)colFore >> 8) - green) * (int)nForePercent + green * 100) / 100u)) << 8 |
              (byte)((uint)(((byte)colFore - red) * (int)nForePercent + red * 100) / 100u);
    }

    internal static unsafe void GridObjectSetPen(GridObject* self, int penStyle, int penWidth, uint penColor)
    {
        // The CPen is embedded at +68, so its handle is at +72, pen+4.
        GridObject* pen = (GridObject*)((nint)self + 68);
        // An existing handle is deleted first, so the old pen is released and the object is empty
        // before the new pen is attached.
        if (pen != null && *(int*)((nint)pen + 4) != 0)
        {
            GdiObjectDeleteObject((CGdiObject*)pen);
        }
        GdiObjectAttach((CGdiObject*)pen, CreatePen(penStyle, penWidth, penColor));
    }

    internal static unsafe void GridObjectSetColorsFromBk(GridObject* self, uint bkColor)
    {
        // The grid colour comes from ScaleColorPercent at 50, and the value stored at +80 comes
        // from the same call at 100.
        GridSetColor(self, ScaleColorPercent(bkColor, 50u));
        *(int*)((nint)self + 80) = (int)ScaleColorPercent(bkColor, 100u);
    }

    internal static unsafe void GridObjectSetUnitSize(GridObject* self, uint unitWidthInPixels, uint unitHeightInPixels)
    {
        *(int*)self = (int)unitWidthInPixels;
        *(int*)((nint)self + 4) = (int)unitHeightInPixels;
    }

    internal static unsafe void GridObjectSetGapUnits(GridObject* self, uint xGapUnits, uint yGapUnits)
    {
        *(int*)((nint)self + 8) = (int)xGapUnits;
        *(int*)((nint)self + 12) = (int)yGapUnits;
    }

    /// <summary>
    /// Tick units and styles are stored in pairs, x at +16 and +20, y at +24 and +28; a zero unit
    /// count turns the matching tick area off in the width and height helpers.
    /// </summary>
    internal static unsafe void GridObjectSetTicks(GridObject* self, uint xTickUnits, GridObject.TICK_STYLE x_tickStyle, uint yTickUnits, GridObject.TICK_STYLE y_tickStyle)
    {
        *(int*)((nint)self + 16) = (int)xTickUnits;
        *(int*)((nint)self + 20) = (int)x_tickStyle;
        *(int*)((nint)self + 24) = (int)yTickUnits;
        *(int*)((nint)self + 28) = (int)y_tickStyle;
    }

    internal static unsafe int GridObjectGetYTickWidth(GridObject* self)
    {
        // Zero y tick units means no y ticks, so the width is 0 whatever the style bits say.
        if (*(int*)((nint)self + 24) == 0)
        {
            return 0;
        }
        int ret = 0;
        nint flags = *(int*)((nint)self + 28);
        // Bit 2 reserves 22 pixels and bit 1 adds 6, so both bits give 28, bit 2 alone gives 22
        // and bit 1 alone gives 6.
        if ((flags & 2) != 0)
        {
            ret = 22;
        }
        if ((flags & 1) != 0)
        {
            ret += 6;
        }
        return ret;
    }

    /// <summary>
    /// Puts the y tick area left of the bars. Its right edge is the bars' left minus the gap at
    /// +76, and its width comes from GridObjectGetYTickWidth. Example: bars left 100, gap 5, both styles gives right
    /// 95, left 67. Top and bottom follow the bars.
    /// </summary>
    internal static unsafe void GridObjectGetYTickRect(GridObject* self, CRect* rcBoundBars, CRect* rcTickRect)
    {
        int tickRight;
        int padding = GridObjectGetYTickWidth(self);
        tickRight = *(int*)rcBoundBars - *(int*)((nint)self + 76);
        *(int*)((nint)rcTickRect + 8) = tickRight;
        *(int*)rcTickRect = tickRight - padding;
        *(int*)((nint)rcTickRect + 4) = *(int*)((nint)rcBoundBars + 4);
        *(int*)((nint)rcTickRect + 12) = *(int*)((nint)rcBoundBars + 12);
    }

    internal static unsafe int GridObjectGetXTickHeight(GridObject* self)
    {
        int ret = 0;
        // Zero x tick units means no x tick area, so the height is 0.
        if (*(int*)((nint)self + 16) == 0)
        {
            return 0;
        }
        nint flags = *(int*)((nint)self + 20);
        // Bit 1 gives 6 pixels, and bit 2 adds the label height at +64 plus 2. Example: label
        // height 14 with both bits gives 6 + 14 + 2 = 22, and bit 2 alone gives 16.
        if ((flags & 1) != 0)
        {
            ret = 6;
        }
        if ((flags & 2) != 0)
        {
            ret = *(int*)((nint)self + 64) + ret + 2;
        }
        return ret;
    }

    internal static unsafe void GridObjectGetXTickRect(GridObject* self, CRect* rcBoundBars, CRect* rcTickRect)
    {
        *(int*)rcTickRect = *(int*)rcBoundBars;
        *(int*)((nint)rcTickRect + 8) = *(int*)((nint)rcBoundBars + 8);
        int padding; nint bottom;
        // With no x ticks the rectangle collapses to zero height at the bars' bottom edge while
        // keeping the bars' width.
        if (*(int*)((nint)self + 16) == 0)
        {
            bottom = *(int*)((nint)rcBoundBars + 12);
            *(int*)((nint)rcTickRect + 4) = (int)bottom;
            *(int*)((nint)rcTickRect + 12) = (int)bottom;
        }
        else
        {
            // This repeats GridObjectGetXTickHeight's sum and has to stay in step with it.
            padding = 0;
            nint flags = *(int*)((nint)self + 20);
            if ((flags & 1) != 0)
            {
                padding = 6;
            }
            // The tick rectangle runs from the bars' bottom downward by padding: a bars bottom of
            // 300 with padding 22 gives top 300 and bottom 322.
            if ((flags & 2) != 0)
            {
                padding = *(int*)((nint)self + 64) + padding + 2;
            }
            *(int*)((nint)rcTickRect + 4) = *(int*)((nint)rcBoundBars + 12);
            *(int*)((nint)rcTickRect + 12) = padding + *(int*)((nint)rcBoundBars + 12);
        }
    }

    internal static unsafe AFX_MSGMAP* ChartCtrlBaseGetMessageMap(ChartCtrlBase* self)
    {
        return ChartCtrlBaseGetThisMessageMap();
    }
}
