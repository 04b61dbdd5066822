/*
 * Declares the program's own dialogs, tray frames, session, application and data records in the
 * same way: as empty structs whose StructLayout Size sets sizeof and the stride of pointer
 * arithmetic, while their contents are reached through byte offsets. Some manager types carry no
 * Size and some enums have no members, yet these still serve as pointer and parameter types. Each
 * gcroot slot type has room for a single 4-byte handle value.
 */
using System.Runtime.InteropServices;

// The program's own native types, opaque to the code, which reads them by byte offset. Each size is
// at least the largest offset the code touches.
[StructLayout(LayoutKind.Sequential, Size = 540)] internal struct CusBaseDlg { }
[StructLayout(LayoutKind.Sequential, Size = 180)] internal struct CusTabControl { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct CBaseDlg { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct CAboutDlg { }
[StructLayout(LayoutKind.Sequential, Size = 160)] internal struct CAboutPeerNetDlg { }
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct CBCMBitmapButton { }
[StructLayout(LayoutKind.Sequential, Size = 40)] internal struct CHyperlink { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CSubclassWnd { }
/// <summary>
/// CTrayHook is a separate 20-byte nested type, so CTrayIcon stays at 1028 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1028)] internal struct CTrayIcon { [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CTrayHook { } }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CDllIsolationWrapperBase { }
[StructLayout(LayoutKind.Sequential, Size = 360)] internal struct CMainFrame { }
[StructLayout(LayoutKind.Sequential, Size = 2312)] internal struct CTrayFrame { }
[StructLayout(LayoutKind.Sequential, Size = 2400)] internal struct CWlTrayFrame { }
/// <summary>
/// CEthTrayFrame and CWWanTrayFrame match CTrayFrame's 2312 bytes, CWlTrayFrame is 2400, and the
/// two virtual wireless frames above them are larger still.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 2312)] internal struct CEthTrayFrame { }
[StructLayout(LayoutKind.Sequential, Size = 2312)] internal struct CWWanTrayFrame { }
[StructLayout(LayoutKind.Sequential, Size = 2724)] internal struct CVirtualWlBaseTrayFrame { }
[StructLayout(LayoutKind.Sequential, Size = 2768)] internal struct CVirtualWlHWHTrayFrame { }
[StructLayout(LayoutKind.Sequential, Size = 232)] internal struct ClientApp { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct AppParam { }
[StructLayout(LayoutKind.Sequential, Size = 248)] internal struct HsmSession { }
[StructLayout(LayoutKind.Sequential, Size = 168)] internal struct FirstTimeDlg { }
[StructLayout(LayoutKind.Sequential, Size = 368)] internal struct IHSMErrorDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1328)] internal struct HWHMainDlg { }
/// <summary>
/// HWHMainWFDDlg is declared with the same 1328 bytes as HWHMainDlg.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 1328)] internal struct HWHMainWFDDlg { }
[StructLayout(LayoutKind.Sequential, Size = 952)] internal struct HWHOpenAppDlg { }
[StructLayout(LayoutKind.Sequential, Size = 272)] internal struct LogDlg { }
[StructLayout(LayoutKind.Sequential, Size = 172)] internal struct NBMErrorDlg { }
[StructLayout(LayoutKind.Sequential, Size = 872)] internal struct NBMOptionsDlg { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct EapQuery { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct SUPPLICANT_INFO_t { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct PeerInfoData { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct ConnRuleInfo { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct ShareData { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct PrinterInfo { }
[StructLayout(LayoutKind.Sequential, Size = 32)] internal struct MapDriveInfo { }
/// <summary>
/// These three carry no layout attribute, so each is an empty C# struct of one byte; code can pass
/// pointers to them, but their declared layout has no room for data.
/// </summary>
internal struct HotSpotMgr { }
internal struct VpnMgr { }
internal struct PrintMgr { }
internal partial struct MapDriveMgr { }
internal partial struct Action { internal struct actionList_t { } }
// gcroot<T> slots: one GCHandle value in 4 bytes.
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_IVirtualWlAdapterObject { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_IWlAdapterObject { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_IEthAdapterObject { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_IWWanAdapterObject { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_P2PConfigurationInfo { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_IServerAppObject { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct gcroot_IAdapterObject { }

/// <summary>
/// These enums have no named members, so every value enters by a cast from an integer, and the
/// default is 0.
/// </summary>
internal enum QUERY_EAP_DLL_TYPE { }
internal enum tagFIRSTHINT { }
internal enum tagIHSM_STATUS { }
/// <summary>
/// With no values given, IRTYPE_LINK is 0 and IRTYPE_RADIO is 1.
/// </summary>
internal enum IRTYPE { IRTYPE_LINK, IRTYPE_RADIO }
