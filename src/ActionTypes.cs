using System.Runtime.InteropServices;

// The native types of the profile action engine, the login and connection dialogs and the charts
// (Module1.ActionEngine.cs, Module1.ChartControls.cs), opaque to the code, which reads them by byte
// offset. Each size is at least the largest offset the code touches.
internal partial struct Action
{
    // ActionIntGetType answers for a leaf action, ActionContGetType for a container.
    internal enum type_t { Action_int, Action_cont }
    // ActionContGetStatus reads a container's status from +44 as this enum; the leaf actions answer in this order.
    internal enum status_t { Action_notRun, Action_running, Action_failed }
}
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ActionImpl { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct ActionInt { }
// Containers: owner +4, child list (CPtrList) +12, ContDBInfo* +40, status +44.
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct ActionCont { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct ActionContSerial { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct ActionContParallel { }
// Managers: Vpn +4, HotSpot +8, Print +12, Script +16; current action +20 while +28 is set.
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct ActMgrImpl { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ActionData { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CommonDBInfo { }
// Leaf actions: manager +20, info +24.
[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct ActionHotspot { }
[StructLayout(LayoutKind.Sequential, Size = 68)] internal struct ActionVpn { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct ActionMapPrinter { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct ActionScript { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct ActionMapDrive { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct ActionShare { }
// The bases of ActionHotspot, ActionScript and ActionShare.
[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct ActionHotspotBase { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct ActionScriptBase { }
[StructLayout(LayoutKind.Sequential, Size = 56)] internal struct ActionShareBase { }
// CMapStringToPtr of drive and share managers; CPtrList of actions.
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CTypedPtrMap_CMapStringToPtr_CString_MapDriveMgr_ptr { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CTypedPtrMap_CMapStringToPtr_CString_ShareMgr_ptr { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CTypedPtrList_CPtrList_Action_ptr { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct _CTypedPtrList_CPtrList_Action_ptr { }

// Dialogs: CDialog is 152 bytes, +152 the CBaseCMDlg flag, the fields from +156.
[StructLayout(LayoutKind.Sequential, Size = 156)] internal struct CBaseCMDlg { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct BannerDlg { }
[StructLayout(LayoutKind.Sequential, Size = 164)] internal struct ConnectDlg { }
[StructLayout(LayoutKind.Sequential, Size = 164)] internal struct LoginDlg { }

// Charts.
[StructLayout(LayoutKind.Sequential, Size = 84)] internal struct GridObject
{
    [System.Flags] internal enum TICK_STYLE { TICK_NONE = 0, TICK_MARKS = 1, TICK_LABELS = 2 }
}
[StructLayout(LayoutKind.Sequential, Size = 428)] internal struct ChartCtrlBase
{
    // Flags: ChartCtrlBaseFitPlotToGrid and ChartCtrlBaseDrawChart test FIXED_X and FIXED_Y as bits (ChartCtrlBaseGetUnitsPerPixel as 2 and 4); BarChartCtrlSetScaleType tests
    // ADJUST_X_AXIS as a whole value.
    [System.Flags] internal enum SCALE_TYPE { SCALE_NONE = 0, SCALE_ADJUST_X_AXIS = 1, SCALE_FIXED_X = 2, SCALE_FIXED_Y = 4 }
}
[StructLayout(LayoutKind.Sequential, Size = 468)] internal struct BarChartCtrl
{
    internal enum BAR_STYLE { BAR_STYLE_0, BAR_STYLE_1 }
}
// ChartData: entries (CObArray) +8, maximum +32. ChartHistory adds +64, +68 and records at +76.
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct ChartData
{
    // Text (CString) +0, value +8, ints +16, +20, +24.
    [StructLayout(LayoutKind.Sequential, Size = 32)] internal struct _tChartDataEntry { }
}
[StructLayout(LayoutKind.Sequential, Size = 96)] internal struct ChartHistory { }
// Time +0, its ChartData +8.
[StructLayout(LayoutKind.Sequential, Size = 72)] internal struct ChartHistoryRecord { }
