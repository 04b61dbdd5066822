// The program's own code for the controls of Module1.QuickListAndSubclass.cs and Module1.PeerInfoAndBcmFrame.cs that the sources call
// but do not hold: the constructors that give each window class its message map (quick list, static
// link, retry-SoftAP dialog, bitmap button, skinned list box, peer info dialog and its list), the
// peer list's sorted display and the peer info dialog's refresh, and the skinned list box's
// reflected WM_MEASUREITEM and WM_VKEYTOITEM.

internal unsafe partial class Module1
{
    private static Vtbl s_quickListClass, s_staticLinkClass, s_retrySoftApClass, s_bcmButtonClass, s_bcmListBoxClass, s_peerInfoDlgClass, s_peerInfoListClass;

    /// <summary>CQuickList: column navigation off, the empty-list message (+128) and the shared cell record (+132).</summary>
    internal static CQuickList* QuickListConstruct(CQuickList* b)
    {
        *(int*)b = (s_quickListClass ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CQuickList*, AFX_MSGMAP*>)&QuickListGetMessageMap, PreTranslateMessage = (delegate*<void*, tagMSG*, int>)(delegate*<CQuickList*, tagMSG*, int>)&QuickListPreTranslateMessage }.Register()).Id;
        CStringConstruct((ATL.CStringT*)((byte*)b + 128));
        CQuickList.CListItemData* record = (CQuickList.CListItemData*)@new((uint)sizeof(CQuickList.CListItemData));
        CStringConstruct((ATL.CStringT*)record);
        ItemDataReset(record);
        *(int*)((byte*)b + 132) = (int)record;
        return b;
    }

    internal static CStaticLink* StaticLinkConstruct(CStaticLink* b)
    {
        *(int*)b = (s_staticLinkClass ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CStaticLink*, AFX_MSGMAP*>)&StaticLinkGetMessageMap }.Register()).Id;
        return b;
    }

    internal static CRetrySoftAPDlg* RetrySoftApDlgConstruct(CRetrySoftAPDlg* b)
    {
        *(int*)b = (s_retrySoftApClass ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CRetrySoftAPDlg*, AFX_MSGMAP*>)&RetrySoftApDlgGetMessageMap, OnInitDialog = (delegate*<void*, int>)(delegate*<CRetrySoftAPDlg*, int>)&RetrySoftApDlgOnInitDialog, DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<CRetrySoftAPDlg*, CDataExchange*, void>)&RetrySoftApDlgDoDataExchange }.Register()).Id;
        return b;
    }

    /// <summary>CBCMBitmapButton: stable (+160 = 0), not hovered, not pressed.</summary>
    internal static CBCMBitmapButton* BcmBitmapButtonConstruct(CBCMBitmapButton* b)
    {
        *(int*)b = (s_bcmButtonClass ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CBCMBitmapButton*, AFX_MSGMAP*>)&BcmBitmapButtonGetMessageMap }.Register()).Id;
        BcmBitmapButtonSetStable(b);
        return b;
    }

    /// <summary>CBCMListBox: no selection yet.</summary>
    internal static CBCMListBox* BcmListBoxConstruct(CBCMListBox* b)
    {
        *(int*)b = (s_bcmListBoxClass ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<CBCMListBox*, AFX_MSGMAP*>)&BcmListBoxGetMessageMap }.Register()).Id;
        BcmListBoxClearSelection(b);
        return b;
    }

    /// <summary>The reflected WM_MEASUREITEM: the list box's MeasureItem.</summary>
    private static int BcmListBoxMeasureItemMsg(CBCMListBox* self, uint wParam, int lParam)
    {
        BcmListBoxMeasureItem(self, (tagMEASUREITEMSTRUCT*)lParam);
        return 1;
    }

    /// <summary>The reflected WM_VKEYTOITEM: the key in the low word, the caret index in the high word.</summary>
    private static int BcmListBoxVKeyToItemMsg(CBCMListBox* self, uint wParam, int lParam) => BcmListBoxOnVKeyToItem(self, wParam & 0xFFFF, wParam >> 16);

    /// <summary>
    /// PeerInfoDlg: status idle (+708) under the lock at +712; its peer list at +152 (peers +144, sort
    /// column +164, ascending +168, column specs +172, sortable +192).
    /// </summary>
    internal static PeerInfoDlg* PeerInfoDlgConstruct(PeerInfoDlg* b)
    {
        *(int*)b = (s_peerInfoDlgClass ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<PeerInfoDlg*, AFX_MSGMAP*>)&PeerInfoDlgGetMessageMap, OnInitDialog = (delegate*<void*, int>)(delegate*<PeerInfoDlg*, int>)&PeerInfoDlgOnInitDialog, DoDataExchange = (delegate*<void*, CDataExchange*, void>)(delegate*<PeerInfoDlg*, CDataExchange*, void>)&PeerInfoDlgDoDataExchange }.Register()).Id;
        PeerInfoDisplayList* list = (PeerInfoDisplayList*)((byte*)b + 152);
        *(int*)list = (s_peerInfoListClass ??= new Vtbl { GetMessageMap = (delegate*<void*, AFX_MSGMAP*>)(delegate*<PeerInfoDisplayList*, AFX_MSGMAP*>)&PeerInfoListGetMessageMap }.Register()).Id;
        PeerInfoListSetSortColumn(list, 0, 1);
        InitializeCriticalSection((_RTL_CRITICAL_SECTION*)((byte*)b + 712));
        PeerInfoDlgSetStatus(b, PeerInfoDlg.tagPEERINFO_STATUS.PEERINFO_IDLE);
        return b;
    }

    /// <summary>The peer list's control id: the dialog's template is not in the sources.</summary>
    internal const int IDC_PEERINFO_LIST = 1275;

    /// <summary>OnInitDialog: the peer list takes over its control, timer 1 refreshes it, and it shows its peers at once.</summary>
    internal static int PeerInfoDlgOnInitDialog(PeerInfoDlg* b)
    {
        int hwnd = *(int*)((byte*)b + 32);
        BaseDlgOnInitDialog((CBaseDlg*)b);
        Afx.Attach((byte*)b + 152, Afx.DlgItem(hwnd, IDC_PEERINFO_LIST));
        CommonControls.ListView(*(int*)((byte*)b + 184));
        SetTimer(hwnd, 1u, 1000u, null);
        PeerInfoDlgRefreshPeerList(b);
        return 1;
    }

    /// <summary>What the parent hands back to the list (PeerInfoDlgOnListMessage): the list shows its peers again.</summary>
    internal static int PeerInfoListOnParentRefresh(PeerInfoDisplayList* self, uint wParam, int lParam) => PeerInfoListOnShowPeers(self, wParam, lParam);

    /// <summary>
    /// Shows the peers: when the list is sortable, the peer array is first put in the order of the
    /// sort column's string (CString_LessThan), ascending or descending as PeerInfoListSetSortColumn stored; then one row a peer, its
    /// three strings in the three columns.
    /// </summary>
    internal static void PeerInfoListShowPeers(PeerInfoDisplayList* self, uint wParam, int lParam)
    {
        CArray_PeerInfoData* peers = PeerInfoListGetPeers(self);
        int count = PeerInfoArrayGetSize(peers), column = *(int*)((byte*)self + 164);
        bool ascending = *(int*)((byte*)self + 168) != 0;
        if (*(int*)((byte*)self + 192) != 0 && column >= 0 && column < 3)
        {
            for (int i = 1; i < count; i++)
            {
                for (int j = i; j > 0; j--)
                {
                    PeerInfoData* before = PeerInfoArrayGetAt(peers, j - 1), after = PeerInfoArrayGetAt(peers, j);
                    ATL.CStringT* a = (ATL.CStringT*)((byte*)before + 4 + column * 4), z = (ATL.CStringT*)((byte*)after + 4 + column * 4);
                    if (!(ascending ? CString_LessThan(z, a) : CString_LessThan(a, z))) break;
                    PeerInfoData swap = *before;
                    *before = *after;
                    *after = swap;
                }
            }
        }
        int hwnd = *(int*)((byte*)self + 32);
        SendMessageW(hwnd, 0x1009u, 0u, 0);
        int* item = (int*)LowHeap.Alloc(52);   // LVITEMW, at an address that fits an LPARAM
        for (int i = 0; i < count; i++)
        {
            for (int sub = 0; sub < 3; sub++)
            {
                for (int k = 0; k < 13; k++) item[k] = 0;
                item[0] = 1;
                item[1] = i;
                item[2] = sub;
                item[5] = (int)CSimpleStringGetString((ATL.CSimpleStringT*)((byte*)PeerInfoArrayGetAt(peers, i) + 4 + sub * 4));
                SendMessageW(hwnd, sub == 0 ? 0x104Du : 0x1074u, sub == 0 ? 0u : (uint)i, item);
            }
        }
        LowHeap.Free(item);
    }

    /// <summary>Timer 1: while the dialog's status is idle, the peer list is shown afresh.</summary>
    internal static void PeerInfoDlgRefreshPeerList(PeerInfoDlg* self)
    {
        if (PeerInfoDlgIsIdle(self) != 0) PeerInfoListShowPeers((PeerInfoDisplayList*)((byte*)self + 152), 0u, 0);
    }
}
