internal partial class Module1
{
    internal static unsafe ScriptInfo* afkx(ScriptMgr* self)
    {
        return (ScriptInfo*)((nint)self + 56);
    }

    /// <summary>
    /// +76 is the running flag tested by afoc, afod and afoe.
    /// </summary>
    internal static unsafe int afky(ScriptMgr* self)
    {
        return *(int*)((nint)self + 76);
    }

    /// <summary>
    /// Only exactly 1 maps to 1, and any other value gives 0. afoe treats this field as the failure
    /// flag.
    /// </summary>
    internal static unsafe int afkz(ScriptMgr* self)
    {
        return *(int*)((nint)self + 4) == 1 ? 1 : 0;
    }

    internal static unsafe ShareInfo* afla(ShareMgr* self)
    {
        return (ShareInfo*)((nint)self + 104);
    }

    internal static unsafe void aflb(ShareMgr* self, HWND__* hTrayFrame)
    {
        *(int*)((nint)self + 48) = (int)hTrayFrame;
    }

    internal static unsafe void aflc(ShareMgr* self, int bCurrUserAdmin)
    {
        *(int*)((nint)self + 168) = bCurrUserAdmin;
    }

    /// <summary>
    /// +156 is the running flag tested by afoi, afoj and afok.
    /// </summary>
    internal static unsafe int afld(ShareMgr* self)
    {
        return *(int*)((nint)self + 156);
    }

    /// <summary>
    /// +52 is the field afok treats as failed when it equals 1.
    /// </summary>
    internal static unsafe int afle(ShareMgr* self)
    {
        return *(int*)((nint)self + 52) == 1 ? 1 : 0;
    }

    /// <summary>
    /// All three overloads report no record by writing null, whatever self holds.
    /// </summary>
    internal static unsafe void aflj(ActionImpl* self, CommonDBInfo** pInfo)
    {
        *(int*)pInfo = 0;
    }

    internal static unsafe void aflj(ActionImpl* self, ActDBInfo** pInfo)
    {
        *(int*)pInfo = 0;
    }

    internal static unsafe void aflj(ActionImpl* self, ContDBInfo** pInfo)
    {
        *(int*)pInfo = 0;
    }

    internal static unsafe void aflk(ActionImpl* self, Action.actionList_t* list)
    {
        asof((CPtrList*)list);
    }

    internal static unsafe Action* aflm(ActionImpl* self)
    {
        return (Action*)*(int*)((nint)self + 4);
    }

    internal static unsafe Action.type_t aflr(ActionInt* self)
    {
        return Action.type_t.Action_int;
    }

    internal static unsafe void afls(ActionInt* self, ActDBInfo** pInfo)
    {
        *(int*)pInfo = *(int*)((nint)self + 12);
    }

    internal static unsafe void afls(ActionInt* self, CommonDBInfo** pInfo)
    {
        // The common part sits 4 bytes into the stored ActDBInfo. The null test keeps a missing
        // record null instead of turning it into address 4.
        ulong val = (ulong)(*(int*)((nint)self + 12));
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

    internal static unsafe VpnMgr* aflw(ActMgrImpl* self)
    {
        return (VpnMgr*)*(int*)((nint)self + 4);
    }

    internal static unsafe HotSpotMgr* aflx(ActMgrImpl* self)
    {
        return (HotSpotMgr*)*(int*)((nint)self + 8);
    }

    internal static unsafe PrintMgr* afly(ActMgrImpl* self)
    {
        return (PrintMgr*)*(int*)((nint)self + 12);
    }

    internal static unsafe ScriptMgr* aflz(ActMgrImpl* self)
    {
        return (ScriptMgr*)*(int*)((nint)self + 16);
    }

    internal static unsafe Action.type_t afma(ActionCont* self)
    {
        return Action.type_t.Action_cont;
    }

    internal static unsafe void afmb(ActionCont* self, ContDBInfo** pInfo)
    {
        *(int*)pInfo = *(int*)((nint)self + 40);
    }

    internal static unsafe void afmb(ActionCont* self, CommonDBInfo** pInfo)
    {
        // Same offset-by-4 rule as afls, applied to the ContDBInfo held at +40.
        ulong val = (ulong)(*(int*)((nint)self + 40));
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

    internal static unsafe void afmc(ActionCont* self, Action.actionList_t* list)
    {
        ActionListAppend(list, (Action.actionList_t*)((nint)self + 12));
    }

    internal static unsafe Action.actionList_t* afmd(ActionCont* self)
    {
        return (Action.actionList_t*)((nint)self + 12);
    }

    internal static unsafe void afmg(ActionContSerial* self)
    {
        afpo((ActionCont*)self);
    }

    internal static unsafe void afmj(ActionContParallel* self)
    {
        afpo((ActionCont*)self);
    }

    internal static unsafe ActionData* afmk(ClientApp* self)
    {
        return (ActionData*)*(int*)((nint)self + 216);
    }

    internal static unsafe void afmn(cqp* self)
    {
        ason((CMapStringToPtr*)self);
    }

    internal static unsafe void afms(cqq* self)
    {
        ason((CMapStringToPtr*)self);
    }

    internal static unsafe void afmy(ActionHotspot* self)
    {
        afmx((cqr*)self);
    }

    internal static unsafe void afnk(ActionScript* self)
    {
        afnj((cqu*)self);
    }

    internal static unsafe void afns(ActionShare* self)
    {
        afnr((cqw*)self);
    }

    /// <summary>
    /// aqov is called only when aqow reports running, which is the test afnv maps to
    /// Action_running. The result is 1 either way.
    /// </summary>
    internal static unsafe int afnu(ActionHotspot* self)
    {
        HotSpotMgr* mgr = (HotSpotMgr*)*(int*)((nint)self + 20);
        if (aqow(mgr) != 0)
        {
            aqov(mgr);
        }
        return 1;
    }

    /// <summary>
    /// Running is checked before failure, so a manager reporting both shows as running.
    /// </summary>
    internal static unsafe Action.status_t afnv(ActionHotspot* self)
    {
        Action.status_t ret;
        HotSpotMgr* mgr = (HotSpotMgr*)*(int*)((nint)self + 20);
        if (aqow(mgr) != 0)
        {
            ret = Action.status_t.Action_running;
        }
        else if (aqox(mgr) != 0)
        {
            ret = Action.status_t.Action_failed;
        }
        else
        {
            ret = Action.status_t.Action_notRun;
        }
        return ret;
    }

    internal static unsafe int afnx(ActionVpn* self)
    {
        VpnMgr* mgr = (VpnMgr*)*(int*)((nint)self + 20);
        if (aqsn(mgr) != 0)
        {
            aqsm(mgr);
        }
        return 1;
    }

    internal static unsafe Action.status_t afny(ActionVpn* self)
    {
        Action.status_t ret;
        VpnMgr* mgr = (VpnMgr*)*(int*)((nint)self + 20);
        if (aqsn(mgr) != 0)
        {
            ret = Action.status_t.Action_running;
        }
        else if (aqso(mgr) != 0)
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
    /// The action's info at +24 is passed to aqvk only when aqct returns nonzero for the manager's
    /// info at +8. aqvm is then called only while the running flag at +16 is clear. Always returns
    /// 1, so callers never see a failure from here.
    /// </summary>
    internal static unsafe int afnz(ActionMapPrinter* self)
    {
        PrintMgr* mgr = (PrintMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        // The info is handed over before the running check, so aqvm runs with this action's info.
        if (aqct((PrinterInfo*)((nint)mgr + 8), (PrinterInfo*)info) != 0)
        {
            aqvk(mgr, (PrinterInfo*)info);
        }
        if (*(int*)((nint)mgr + 16) == 0)
        {
            aqvm(mgr);
        }
        return 1;
    }

    /// <summary>
    /// aqvn is reached only while +16 shows running, so repeating this on an idle manager does
    /// nothing.
    /// </summary>
    internal static unsafe int afoa(ActionMapPrinter* self)
    {
        PrintMgr* mgr = (PrintMgr*)*(int*)((nint)self + 20);
        if (*(int*)((nint)mgr + 16) != 0)
        {
            aqvn(mgr);
        }
        return 1;
    }

    /// <summary>
    /// Running takes priority. The failure flag at +4 counts only when it is exactly 1, and only
    /// while +16 is clear.
    /// </summary>
    internal static unsafe Action.status_t afob(ActionMapPrinter* self)
    {
        Action.status_t ret;
        PrintMgr* mgr = (PrintMgr*)*(int*)((nint)self + 20);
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
    /// Same order as afnz: sync this action's ScriptInfo first, then call aqvw only while the
    /// running flag at +76 is clear.
    /// </summary>
    internal static unsafe int afoc(ActionScript* self)
    {
        ScriptMgr* mgr = (ScriptMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        if (aqeg((ScriptInfo*)((nint)mgr + 56), (ScriptInfo*)info) != 0)
        {
            aqvt(mgr, (ScriptInfo*)info);
        }
        if (*(int*)((nint)mgr + 76) == 0)
        {
            aqvw(mgr, 0);
        }
        return 1;
    }

    /// <summary>
    /// The info is synced here too, but aqvx is reached only while +76 shows running.
    /// </summary>
    internal static unsafe int afod(ActionScript* self)
    {
        ScriptMgr* mgr = (ScriptMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        if (aqeg((ScriptInfo*)((nint)mgr + 56), (ScriptInfo*)info) != 0)
        {
            aqvt(mgr, (ScriptInfo*)info);
        }
        if (*(int*)((nint)mgr + 76) != 0)
        {
            aqvx(mgr, 0);
        }
        return 1;
    }

    /// <summary>
    /// Same precedence as afob, with the running flag at +76.
    /// </summary>
    internal static unsafe Action.status_t afoe(ActionScript* self)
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

    /// <summary>
    /// Same pattern for drives, with the info at +56 and the running flag at +100.
    /// </summary>
    internal static unsafe int afof(ActionMapDrive* self)
    {
        MapDriveMgr* mgr = (MapDriveMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        if (aqfy((MapDriveInfo*)((nint)mgr + 56), (MapDriveInfo*)info) != 0)
        {
            aqwm(mgr, (MapDriveInfo*)info);
        }
        if (*(int*)((nint)mgr + 100) == 0)
        {
            aqwp(mgr);
        }
        return 1;
    }

    internal static unsafe int afog(ActionMapDrive* self)
    {
        MapDriveMgr* mgr = (MapDriveMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        if (aqfy((MapDriveInfo*)((nint)mgr + 56), (MapDriveInfo*)info) != 0)
        {
            aqwm(mgr, (MapDriveInfo*)info);
        }
        if (*(int*)((nint)mgr + 100) != 0)
        {
            aqwq(mgr);
        }
        return 1;
    }

    /// <summary>
    /// Same precedence as afob, with the running flag at +100.
    /// </summary>
    internal static unsafe Action.status_t afoh(ActionMapDrive* self)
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

    /// <summary>
    /// Same pattern for shares, with the info at +104 and the running flag at +156.
    /// </summary>
    internal static unsafe int afoi(ActionShare* self)
    {
        ShareMgr* mgr = (ShareMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        if (apyd((ShareInfo*)((nint)mgr + 104), (ShareInfo*)info) != 0)
        {
            aquk(mgr, (ShareInfo*)info);
        }
        if (*(int*)((nint)mgr + 156) == 0)
        {
            aqun(mgr);
        }
        return 1;
    }

    internal static unsafe int afoj(ActionShare* self)
    {
        ShareMgr* mgr = (ShareMgr*)*(int*)((nint)self + 20);
        nint info = (nint)self + 24;
        if (apyd((ShareInfo*)((nint)mgr + 104), (ShareInfo*)info) != 0)
        {
            aquk(mgr, (ShareInfo*)info);
        }
        if (*(int*)((nint)mgr + 156) != 0)
        {
            aquo(mgr);
        }
        return 1;
    }

    /// <summary>
    /// Here the failure flag is at +52, not +4. It still counts only when exactly 1.
    /// </summary>
    internal static unsafe Action.status_t afok(ActionShare* self)
    {
        Action.status_t ret;
        ShareMgr* mgr = (ShareMgr*)*(int*)((nint)self + 20);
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
    /// The pointer at +20 is returned only while the flag at +28 is set. Otherwise the result is
    /// null whatever +20 holds.
    /// </summary>
    internal static unsafe Action* afoy(ActMgrImpl* self)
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
    /// Forwards to afpa with 0 as the third argument.
    /// </summary>
    internal static unsafe Action* afpb(ActMgrImpl* self, ContDBInfo* pInfo)
    {
        return afpa(self, pInfo, 0);
    }

    internal static unsafe void afpk(Action.actionList_t* self)
    {
        asog((CPtrList*)self);
    }

    internal static unsafe void afpm(cqx* self)
    {
        asog((CPtrList*)self);
    }

    internal static unsafe void afpn(cqy* self)
    {
        asog((CPtrList*)self);
    }

    internal static unsafe Action.status_t afps(ActionCont* self)
    {
        return (Action.status_t)(*(int*)((nint)self + 44));
    }

    internal static unsafe __POSITION* afpy(cqx* self, Action* newElement)
    {
        return asoe((CPtrList*)self, newElement);
    }

    internal static unsafe Action* afpz(cqy* self)
    {
        return (Action*)asod((CPtrList*)self);
    }

    /// <summary>
    /// Node layout used here: next link at 0, previous link at 4, element at 8. A null position
    /// throws instead of being dereferenced.
    /// </summary>
    internal static unsafe Action** afqa(cqy* self, __POSITION** rPosition)
    {
        // The position moves to the next node before the element slot is returned. After the last
        // node it becomes null, which ends a forward walk.
        CPtrList.CNode* node = (CPtrList.CNode*)*(int*)rPosition;
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)node;
        return (Action**)((nint)node + 8);
    }

    /// <summary>
    /// Same walk as afqa, but it returns the element itself instead of its slot.
    /// </summary>
    internal static unsafe Action* atax(cqy* self, __POSITION** rPosition)
    {
        CPtrList.CNode* node = (CPtrList.CNode*)*(int*)rPosition;
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)node;
        return (Action*)*(int*)((nint)node + 8);
    }

    /// <summary>
    /// Walks backward: the position takes the previous link at offset 4.
    /// </summary>
    internal static unsafe Action** afqb(cqy* self, __POSITION** rPosition)
    {
        CPtrList.CNode* node = (CPtrList.CNode*)*(int*)rPosition;
        if (node == null)
        {
            AfxThrowInvalidArgException();
        }
        *(int*)rPosition = *(int*)((nint)node + 4);
        return (Action**)((nint)node + 8);
    }

    internal static unsafe int afqd(cqp* self, char* key, MapDriveMgr** rValue)
    {
        return asol((CMapStringToPtr*)self, key, (void**)rValue);
    }

    internal static unsafe int afqg(cqq* self, char* key, ShareMgr** rValue)
    {
        return asol((CMapStringToPtr*)self, key, (void**)rValue);
    }

    /// <summary>
    /// Serializes nCount 20-byte MapDriveData records as raw bytes. A null pElements is accepted
    /// only when nCount is 0, and then neither loop runs.
    /// </summary>
    internal static unsafe void afrh(CArchive* ar, MapDriveData* pElements, int nCount)
    {
        if (nCount != 0 && pElements == null)
        {
            AfxThrowInvalidArgException();
        }
        uint count = (uint)nCount;
        MapDriveData* data = pElements;
        // Bit 1 of the archive mode is the MFC load flag. Clear means the records are stored, set
        // means they are loaded.
        if ((*(int*)((nint)ar + 24) & 1) == 0)
        {
            while (count > 0u)
            {
                // Chunks are capped at 107374182 records so the byte length fits in an int:
                // 107374182 * 20 = 2147483640, just under 2147483647. That keeps the (int)length
                // pointer step from going negative.
                uint chunk = count < 107374182u ? count : 107374182u;
                uint length = chunk * 20u;
                asiu(ar, data, length);
                count -= chunk;
                data = (MapDriveData*)((nint)data + (int)length);
            }
        }
        else
        {
            while (count > 0u)
            {
                uint chunk = count < 107374182u ? count : 107374182u;
                uint length = chunk * 20u;
                // A short read ends the load with an archive exception of cause 3, MFC's
                // end-of-file code. Records copied before it stay in the buffer.
                if (asit(ar, data, length) != length)
                {
                    AfxThrowArchiveException(3, 0);
                    return;
                }
                count -= chunk;
                data = (MapDriveData*)((nint)data + (int)length);
            }
        }
    }

    /// <summary>
    /// Same scheme as afrh, for 24-byte ShareData records.
    /// </summary>
    internal static unsafe void afrk(CArchive* ar, ShareData* pElements, int nCount)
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
                // 89478485 * 24 = 2147483640 is the largest record count whose byte length still
                // fits in an int.
                uint chunk = count < 89478485u ? count : 89478485u;
                uint length = chunk * 24u;
                asiu(ar, data, length);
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
                if (asit(ar, data, length) != length)
                {
                    AfxThrowArchiveException(3, 0);
                    return;
                }
                count -= chunk;
                data = (ShareData*)((nint)data + (int)length);
            }
        }
    }

    /// <summary>
    /// Registers afsu to run when the managed module exits. The other one-line _atexit_m
    /// registrations below work the same way.
    /// </summary>
    internal static unsafe void afst()
    {
        _atexit_m(&afsu);
    }

    internal static unsafe CRuntimeClass* afsv()
    {
        return asht();
    }

    internal static unsafe void afta(CBaseCMDlg* self)
    {
        asfm((CDialog*)self);
    }

    internal static unsafe void aftc(BannerDlg* self, CDataExchange* pDX)
    {
        DDX_Text(pDX, 4335, (ATL.ck*)((nint)self + 156));
    }

    internal static unsafe AFX_MSGMAP* aftd(BannerDlg* self)
    {
        return afte();
    }

    internal static unsafe int aftf(BannerDlg* self)
    {
        afus((CBaseCMDlg*)self);
        return 1;
    }

    internal static unsafe void afum()
    {
        _atexit_m(&afun);
    }

    internal static unsafe AFX_MSGMAP* afuq(CBaseCMDlg* self)
    {
        return afur();
    }

    /// <summary>
    /// Shared init for the CBaseCMDlg dialogs. After aahs the window is brought to the foreground,
    /// and aaht runs only when the flag at +152 is set.
    /// </summary>
    internal static unsafe int afus(CBaseCMDlg* self)
    {
        aahs((CBaseDlg*)self);
        SetForegroundWindow(*(int*)((nint)self + 32));
        if (*(int*)((nint)self + 152) != 0)
        {
            aaht((CBaseDlg*)self);
        }
        return 1;
    }

    internal static unsafe void afvz()
    {
        _atexit_m(&afwa);
    }

    internal static unsafe CRuntimeClass* afwb()
    {
        return asht();
    }

    internal static unsafe void afwh(ConnectDlg* self, CDataExchange* pDX)
    {
        DDX_Text(pDX, 4208, (ATL.ck*)((nint)self + 156));
        DDX_Text(pDX, 4209, (ATL.ck*)((nint)self + 160));
    }

    internal static unsafe AFX_MSGMAP* afwi(ConnectDlg* self)
    {
        return afwj();
    }

    internal static unsafe int afwk(ConnectDlg* self)
    {
        afus((CBaseCMDlg*)self);
        return 1;
    }

    internal static unsafe void afxr()
    {
        _atexit_m(&afxs);
    }

    internal static unsafe CRuntimeClass* afxt()
    {
        return asht();
    }

    internal static unsafe void afxz(FirstTimeDlg* self, CDataExchange* pDX)
    {
        DDX_Check(pDX, 4337, (int*)((nint)self + 156));
    }

    internal static unsafe AFX_MSGMAP* afya(FirstTimeDlg* self)
    {
        return afyb();
    }

    internal static unsafe void afzk()
    {
        _atexit_m(&afzl);
    }

    internal static unsafe CRuntimeClass* afzm()
    {
        return asht();
    }

    /// <summary>
    /// Each DDV_MaxChars must directly follow the DDX_Text for its field, because MFC validates the
    /// control exchanged last. Name and password are both capped at 255 characters.
    /// </summary>
    internal static unsafe void afzs(LoginDlg* self, CDataExchange* pDX)
    {
        LoginDlg* ppassword;
        LoginDlg* pname;

        pname = (LoginDlg*)((nint)self + 156);
        DDX_Text(pDX, 4200, (ATL.ck*)pname);
        DDV_MaxChars(pDX, (ATL.ck*)pname, 255);
        ppassword = (LoginDlg*)((nint)self + 160);
        DDX_Text(pDX, 4198, (ATL.ck*)ppassword);
        DDV_MaxChars(pDX, (ATL.ck*)ppassword, 255);
    }

    internal static unsafe AFX_MSGMAP* afzt(LoginDlg* self)
    {
        return afzu();
    }

    internal static unsafe void agbc()
    {
        _atexit_m(&agbd);
    }

    internal static unsafe CRuntimeClass* agbe()
    {
        return asht();
    }

    internal static unsafe void agbk(OtherHSLoginDlg* self, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* agbl(OtherHSLoginDlg* self)
    {
        return agbm();
    }

    internal static unsafe int agbn(OtherHSLoginDlg* self)
    {
        afus((CBaseCMDlg*)self);
        agbo(self);
        return 1;
    }

    /// <summary>
    /// lParam is kept at +156. When nonzero, asfc(0) runs and WM_CLOSE (0x10) is posted, so the
    /// close is handled after this message returns. When zero, timer 1 fires after 100 ms and agbr
    /// handles it.
    /// </summary>
    internal static unsafe int agbq(OtherHSLoginDlg* self, uint wParam, int lParam)
    {
        *(int*)((nint)self + 156) = lParam;
        if (lParam != 0)
        {
            asfc((CWnd*)self, 0);
            PostMessageW(*(int*)((nint)self + 32), 0x10u, 0u, 0);
        }
        else
        {
            SetTimer(*(int*)((nint)self + 32), 1u, 100u, null);
        }
        return 1;
    }

    /// <summary>
    /// The timer is killed on its first tick, so each SetTimer in agbq leads to one agbo call.
    /// </summary>
    internal static unsafe void agbr(OtherHSLoginDlg* self, uint nIDEvent)
    {
        KillTimer(*(int*)((nint)self + 32), nIDEvent);
        agbo(self);
        asfz((CWnd*)self);
    }

    internal static unsafe void agcy()
    {
        _atexit_m(&agcz);
    }

    internal static unsafe CRuntimeClass* agdc()
    {
        return asht();
    }

    internal static unsafe void agdi(OtherVpnLoginDlg* self, CDataExchange* pDX)
    {
    }

    internal static unsafe AFX_MSGMAP* agdj(OtherVpnLoginDlg* self)
    {
        return agdk();
    }

    internal static unsafe void agdn(OtherVpnLoginDlg* self)
    {
        KillTimer(*(int*)((nint)self + 32), 1u);
        ashm((CDialog*)self, 4);
    }

    internal static unsafe int ageu(CRect* self, tagRECT* lpRect)
    {
        return EqualRect((tagRECT*)self, lpRect);
    }

    internal static unsafe void agev()
    {
        _atexit_m(&agew);
    }

    internal static unsafe int agex(CPen* self, tagLOGPEN* pLogPen)
    {
        // 16 is the size of LOGPEN: a style, a POINT width and a COLORREF.
        return GetObjectW(*(int*)((nint)self + 4), 16, (void*)pLogPen);
    }

    internal static unsafe int agey(CBrush* self, int nIndex, uint crColor)
    {
        return asfh((CGdiObject*)self, CreateHatchBrush(nIndex, crColor));
    }

    internal static unsafe int agez(CDC* self)
    {
        return GetROP2(*(int*)((nint)self + 8));
    }

    /// <summary>
    /// A null CBrush becomes a null HBRUSH instead of a read at offset 4.
    /// </summary>
    internal static unsafe void agfa(CDC* self, tagRECT* lpRect, CBrush* pBrush)
    {
        void* hBrush;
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

    internal static unsafe int agfb(CDC* self, tagPOINT* lpPoints, int nCount)
    {
        return Polygon(*(int*)((nint)self + 4), lpPoints, nCount);
    }

    internal static unsafe int agfc(CDC* self, int x1, int y1, int x2, int y2)
    {
        return Rectangle(*(int*)((nint)self + 4), x1, y1, x2, y2);
    }

    /// <summary>
    /// A null source CDC becomes a null source HDC, as in agfa.
    /// </summary>
    internal static unsafe int agfd(CDC* self, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, uint dwRop)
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

    internal static unsafe int agfe(CWnd* self, int nSBFlags, uint nArrowFlags)
    {
        return EnableScrollBar(*(int*)((nint)self + 32), (uint)nSBFlags, nArrowFlags);
    }

    internal static unsafe void agff(CWnd* self, uint nType, int cx, int cy)
    {
        asfz(self);
    }

    internal static unsafe void agfg(CWnd* self, uint nFlags, CPoint point)
    {
        asfz(self);
    }

    internal static unsafe int agfh(GridObject* self)
    {
        return *(int*)((nint)self + 64);
    }

    internal static unsafe void agfi(GridObject* self, uint bkColor)
    {
        *(int*)((nint)self + 56) = (int)bkColor;
    }

    internal static unsafe uint agfj(GridObject* self)
    {
        return (uint)(*(int*)self);
    }

    internal static unsafe uint agfk(GridObject* self)
    {
        return (uint)(*(int*)((nint)self + 4));
    }

    internal static unsafe int agfl(GridObject* self)
    {
        int ret;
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

    internal static unsafe int agfm(GridObject* self)
    {
        int ret;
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

    internal static unsafe void agfn(GridObject* self, int xTickLabelOrigin)
    {
        *(int*)((nint)self + 32) = xTickLabelOrigin;
    }

    internal static unsafe void agfo(GridObject* self, int yTickLabelOrigin)
    {
        *(int*)((nint)self + 36) = yTickLabelOrigin;
    }

    internal static unsafe void agfp(GridObject* self, int xOriginBase)
    {
        *(int*)((nint)self + 40) = xOriginBase;
    }

    internal static unsafe void agfq(GridObject* self, int yOriginBase)
    {
        *(int*)((nint)self + 44) = yOriginBase;
    }

    internal static unsafe void agfr(GridObject* self, int sizeInPixels)
    {
        *(int*)((nint)self + 76) = sizeInPixels;
    }

    internal static unsafe int agfs(GridObject* self)
    {
        return *(int*)((nint)self + 76);
    }

    internal static unsafe void agft(ChartCtrlBase* self, int bEnable)
    {
        *(int*)((nint)self + 380) = bEnable;
    }

    internal static unsafe int agfu(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 380);
    }

    internal static unsafe int agfv(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 204);
    }

    internal static unsafe int agfw(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 240);
    }

    internal static unsafe void agfx(ChartCtrlBase* self, int* xPixels, int* yPixels)
    {
        *xPixels = *(int*)((nint)self + 124);
        *yPixels = *(int*)((nint)self + 128);
    }

    internal static unsafe int agfy(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 132);
    }

    internal static unsafe int agfz(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 136);
    }

    internal static unsafe int agga(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 140);
    }

    internal static unsafe int aggb(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 144);
    }

    internal static unsafe int aggc(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 404);
    }

    internal static unsafe int aggd(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 408);
    }

    internal static unsafe int agge(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 148);
    }

    internal static unsafe int aggf(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 152);
    }

    internal static unsafe ChartCtrlBase.SCALE_TYPE aggg(ChartCtrlBase* self)
    {
        return (ChartCtrlBase.SCALE_TYPE)(*(int*)((nint)self + 248));
    }

    internal static unsafe int aggj(ChartCtrlBase* self)
    {
        return *(int*)((nint)self + 252);
    }

    /// <summary>
    /// Returns the magnitude of the stored value, so a negative color value maps to its positive
    /// counterpart.
    /// </summary>
    internal static unsafe uint aggk(int* colorValue)
    {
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

    /// <summary>
    /// Blends colFore over colBK per channel as bk + (fore - bk) * nForePercent / 100, on the
    /// COLORREF layout 0x00BBGGRR. A percent of 0 gives the background and 100 gives the
    /// foreground. Example: fore red 200, background red 100 at 50 percent gives (100 * 50 + 100 *
    /// 100) / 100 = 150.
    /// </summary>
    internal static uint aggm(uint colFore, uint colBK, uint nForePercent)
    {
        byte red, green, blue;
        green = (byte)((uint)(ushort)colBK >> 8);
        blue = (byte)(colBK >> 16);
        red = (byte)(colBK);

        // Blue is shifted up twice and red stays in the low byte, so the top byte of the result is
        // always 0.
        return
            ((uint)(byte)((uint)(((byte)(colFore >> 16) - blue) * (int)nForePercent + blue * 100) / 100u) << 8 |
              (byte)((uint)(((byte)((ushort)colFore >> 8) - green) * (int)nForePercent + green * 100) / 100u)) << 8 |
              (byte)((uint)(((byte)colFore - red) * (int)nForePercent + red * 100) / 100u);
    }

    /// <summary>
    /// Any existing pen handle is released before the new pen is attached, so repeated calls do not
    /// pile up GDI pens.
    /// </summary>
    internal static unsafe void aggr(GridObject* self, int penStyle, int penWidth, uint penColor)
    {
        GridObject* pen = (GridObject*)((nint)self + 68);
        if (pen != null && *(int*)((nint)pen + 4) != 0)
        {
            asfj((CGdiObject*)pen);
        }
        asfh((CGdiObject*)pen, CreatePen(penStyle, penWidth, penColor));
    }

    internal static unsafe void aggs(GridObject* self, uint bkColor)
    {
        aggt(self, aggl(bkColor, 50u));
        *(int*)((nint)self + 80) = (int)aggl(bkColor, 100u);
    }

    internal static unsafe void aggv(GridObject* self, uint unitWidthInPixels, uint unitHeightInPixels)
    {
        *(int*)self = (int)unitWidthInPixels;
        *(int*)((nint)self + 4) = (int)unitHeightInPixels;
    }

    internal static unsafe void aggw(GridObject* self, uint xGapUnits, uint yGapUnits)
    {
        *(int*)((nint)self + 8) = (int)xGapUnits;
        *(int*)((nint)self + 12) = (int)yGapUnits;
    }

    internal static unsafe void aggx(GridObject* self, uint xTickUnits, GridObject.TICK_STYLE x_tickStyle, uint yTickUnits, GridObject.TICK_STYLE y_tickStyle)
    {
        *(int*)((nint)self + 16) = (int)xTickUnits;
        *(int*)((nint)self + 20) = (int)x_tickStyle;
        *(int*)((nint)self + 24) = (int)yTickUnits;
        *(int*)((nint)self + 28) = (int)y_tickStyle;
    }

    /// <summary>
    /// Width in pixels reserved for y tick marks and labels. It is 0 when yTickUnits is 0, 6 for
    /// style bit 1, 22 for bit 2 and 28 for both.
    /// </summary>
    internal static unsafe int aghb(GridObject* self)
    {
        if (*(int*)((nint)self + 24) == 0)
        {
            return 0;
        }
        int ret = 0;
        nint flags = *(int*)((nint)self + 28);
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
    /// +76, and its width comes from aghb. Example: bars left 100, gap 5, both styles gives right
    /// 95, left 67. Top and bottom follow the bars.
    /// </summary>
    internal static unsafe void aghc(GridObject* self, CRect* rcBoundBars, CRect* rcTickRect)
    {
        int tickRight;
        int padding = aghb(self);
        tickRight = *(int*)rcBoundBars - *(int*)((nint)self + 76);
        *(int*)((nint)rcTickRect + 8) = tickRight;
        *(int*)rcTickRect = tickRight - padding;
        *(int*)((nint)rcTickRect + 4) = *(int*)((nint)rcBoundBars + 4);
        *(int*)((nint)rcTickRect + 12) = *(int*)((nint)rcBoundBars + 12);
    }

    /// <summary>
    /// Height for x ticks: 6 for style bit 1, plus the label height at +64 plus 2 for bit 2.
    /// Example: label height 12 with both bits gives 20.
    /// </summary>
    internal static unsafe int aghd(GridObject* self)
    {
        int ret = 0;
        if (*(int*)((nint)self + 16) == 0)
        {
            return 0;
        }
        nint flags = *(int*)((nint)self + 20);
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

    /// <summary>
    /// Places the x tick strip under the bars with the same left and right edges. Without x ticks
    /// it collapses to zero height at the bars' bottom.
    /// </summary>
    internal static unsafe void aghe(GridObject* self, CRect* rcBoundBars, CRect* rcTickRect)
    {
        *(int*)rcTickRect = *(int*)rcBoundBars;
        *(int*)((nint)rcTickRect + 8) = *(int*)((nint)rcBoundBars + 8);
        int padding; nint bottom;
        if (*(int*)((nint)self + 16) == 0)
        {
            bottom = *(int*)((nint)rcBoundBars + 12);
            *(int*)((nint)rcTickRect + 4) = (int)bottom;
            *(int*)((nint)rcTickRect + 12) = (int)bottom;
        }
        else
        {
            // This repeats aghd's sum and has to stay in step with it.
            padding = 0;
            nint flags = *(int*)((nint)self + 20);
            if ((flags & 1) != 0)
            {
                padding = 6;
            }
            if ((flags & 2) != 0)
            {
                padding = *(int*)((nint)self + 64) + padding + 2;
            }
            *(int*)((nint)rcTickRect + 4) = *(int*)((nint)rcBoundBars + 12);
            *(int*)((nint)rcTickRect + 12) = (int)(padding + *(int*)((nint)rcBoundBars + 12));
        }
    }

    internal static unsafe AFX_MSGMAP* aghi(ChartCtrlBase* self)
    {
        return aghj();
    }
}
