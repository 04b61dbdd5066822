using System.Runtime.InteropServices;

// The bandwidth manager's, the SoftAP and RF-aware dialogs' and the ISM and SAP frames' own native
// types (Module1.SoftApRfAwareAndNbm.cs, Module1.NbmDialogsAndProcessMap.cs), read by byte offset; each size is at least the largest
// offset touched.
[StructLayout(LayoutKind.Sequential, Size = 2756)] internal struct CVirtualWlISMTrayFrame { }
[StructLayout(LayoutKind.Sequential, Size = 2752)] internal struct CVirtualWlSAPTrayFrame { }
[StructLayout(LayoutKind.Sequential, Size = 1856)] internal struct ISMMainDlg { }
[StructLayout(LayoutKind.Sequential, Size = 2376)] internal struct SoftAPMainDlg { }
[StructLayout(LayoutKind.Sequential, Size = 656)] internal struct RFAwareDlg { }
[StructLayout(LayoutKind.Sequential, Size = 224)] internal struct RFDisplayList { [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct ColumnSpec { } }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct RFData { }
// CArray<RFData> and CArray<ColumnSpec>: data +4, size +8, capacity +12, grow-by +16.
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct RFDataArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct ColumnSpecArray { }
[StructLayout(LayoutKind.Sequential, Size = 1068)] internal struct NBMAddAppDlg { }
// The process map (ProcessInfoList) is kept at +296, after the fields the code reads.
[StructLayout(LayoutKind.Sequential, Size = 308)] internal struct NBMBandwidthCtrlPageDlg { internal enum tagPROCESS_INFO_STATUS { PROCESS_INFO_RESET = 0, PROCESS_INFO_UPDATE = 1 } }
[StructLayout(LayoutKind.Sequential, Size = 1064)] internal struct NBMConfigurePageDlg { }
[StructLayout(LayoutKind.Sequential, Size = 344)] internal struct NBMHelpPageDlg { }
[StructLayout(LayoutKind.Sequential, Size = 1664)] internal struct NBMMainDlg { }
[StructLayout(LayoutKind.Sequential, Size = 908)] internal struct NBMProcessDlg { }
// Two CStrings (name, path) and an int (process id).
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ProcessItem { }
// +4 the name, +8 the process record.
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ProcessInfo { }
// The process record: +0 id, +4 bytes sent, +8 bytes received, +12 limit.
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _PROCESS_INFO { }
// std::map<CStringW, ProcessInfo*>: +4 head node, +8 size.
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct ProcessInfoList { }
