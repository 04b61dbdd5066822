// Stand-in for the Windows, MFC, ATL, STL and COM type declarations (windows.h, afxwin.h, atlbase.h,
// <vector>, ...). Handles are opaque; the other types keep the 32-bit layouts the code reads.
using System.Runtime.InteropServices;

/// <summary>
/// These handle types are declared with no members, where windows.h's DECLARE_HANDLE gives each of
/// them an int field named unused.
/// </summary>
internal struct HWND__ { }
internal struct HMENU__ { }
internal struct HICON__ { }
internal struct HBITMAP__ { }
internal struct HBRUSH__ { }
internal struct HDC__ { }
internal struct HFONT__ { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct HRGN__ { }
internal struct HRSRC__ { }
internal struct HGDIOBJ__ { }
internal struct __POSITION { }
internal struct _editstream { }
/// <summary>
/// These structures keep only the size of their Windows counterparts and none of their fields, so
/// any member can be reached only by byte offset.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _GUID { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _SECURITY_ATTRIBUTES { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagVARIANT { }
internal struct tagPOINT { internal int x, y; }
internal struct tagRECT { internal int left, top, right, bottom; }
internal struct tagMSG { internal int hwnd; internal uint message; internal uint wParam; internal int lParam; internal uint time; internal tagPOINT pt; }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct tagBITMAP { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct tagDRAWITEMSTRUCT { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct tagDRAWTEXTPARAMS { }
[StructLayout(LayoutKind.Sequential, Size = 92)] internal struct tagLOGFONTW { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct tagLOGPALETTE { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct tagNMHDR { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct tagTCITEMW { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct tagWINDOWPOS { }
[StructLayout(LayoutKind.Sequential, Size = 956)] internal struct _NOTIFYICONDATAW { }

// MFC
internal struct CObject { }
internal struct CRuntimeClass { }
internal struct CDumpContext { }
/// <summary>
/// This is declared empty. UpdateData in this stub builds a 16-byte block with the save flag at +0
/// and the window at +4, matching the first two members of MFC's CDataExchange.
/// </summary>
internal struct CDataExchange { }
/// <summary>
/// This is sized to end just after the window handle at +32. MFC's CWnd carries further members
/// after m_hWnd, so this is smaller than the library's object.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CWnd { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CDialog { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CStatic { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CTabCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 36)] internal struct CRichEditCtrl { }
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct CBitmapButton { }
[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CDC { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CGdiObject { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CBrush { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CFont { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CBitmap { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPalette { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CRgn { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CMenu { }
[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CWaitCursor { }
internal struct CRect { internal int left, top, right, bottom; }
internal struct CPoint { internal int x, y; public static implicit operator tagPOINT(CPoint p) => new tagPOINT { x = p.x, y = p.y }; }
internal struct CSize { internal int cx, cy; }
[StructLayout(LayoutKind.Sequential, Size = 176)] internal struct CWinApp { }
[StructLayout(LayoutKind.Sequential, Size = 64)] internal struct CWinThread { }
[StructLayout(LayoutKind.Sequential, Size = 48)] internal struct COleMessageFilter { }
/// <summary>
/// At 28 bytes this is far smaller than MFC's CArchive. The archive routines here read a
/// handle-table index for a .NET stream from +4 instead of using MFC's file pointer and buffer
/// fields.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CArchive { }
[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CStdioFile { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CPtrList { internal struct CNode { } }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CStringList { internal struct CNode { } }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CMapStringToPtr { }
[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPlex { }
// Instantiations of the MFC collection templates (CArray, CList, CTypedPtrList, CMap).
// CMap<int, int, CString, CString&>: count +12; an entry's key +0, its CString +4.
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct IntStringMap
{
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CAssoc { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CPair { }
}
// CArray<ColumnSpec>: data +4, size +8, capacity +12; CTypedPtrList<CPtrList, CListItemData*> twice.
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CArray_PeerInfoDisplayList_ColumnSpec { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CTypedPtrList_CPtrList_CListItemData_ptr { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct _CTypedPtrList_CPtrList_CListItemData_ptr { }
// CDWordArray, CArray<diff_t>: data +4, size +8, capacity +12, grow-by +16.
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CDWordArray { }
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CArray_diff_t { }
// CStringList-like lists: head +4, tail +8, count +12, free list +16, blocks +20, block size +24.
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CTypedPtrList_CPtrList_CString_ptr { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct _CTypedPtrList_CPtrList_CString_ptr { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CTypedPtrList_CPtrList_ConnRuleInfo_ptr { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CList_ushort { internal struct CNode { } }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CList_MapDriveData { internal struct CNode { } }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct jzt { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct jzv { }
// CMapStringToPtr-like maps.
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CTypedPtrMap_CMapStringToPtr_CString_ShareInfo_ptr { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CTypedPtrMap_CMapStringToPtr_CString_MapDriveInfo_ptr { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct jzu { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CTypedPtrMap_CMapStringToPtr_CString_CRuleCounterMark_ptr { }
// CArray<PeerInfoData>, the rule list and the share list.
[StructLayout(LayoutKind.Sequential, Size = 20)] internal struct CArray_PeerInfoData { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct _CTypedPtrList_CPtrList_ConnRuleInfo_ptr { }
[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CList_ShareData { internal struct CNode { } }
internal struct CComCtlWrapper
{
    internal struct ImageList_SetBkColor_Type { }
    internal struct ImageList_GetBkColor_Type { }
    internal struct ImageList_GetImageInfo_Type { }
}

namespace ATL
{
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CStringT { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CSimpleStringT { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComBSTR { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CComVariant { }
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct CComCriticalSection { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CFileTimeSpan { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CHandle { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CRegKey { }
    internal struct IAtlStringMgr { }
    internal struct CAtlReleaseManagedClassFactories { }
}

namespace std
{
    internal struct _Container_base0 { }
    internal struct _Container_base12 { }
    internal struct _Iterator_base0 { }
    internal struct _Iterator_base12 { }
    internal struct _Scalar_ptr_iterator_tag { }
    internal struct _Nonscalar_ptr_iterator_tag { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct _Exception_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct exception { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct runtime_error { }
    [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct system_error { }
    internal struct ios_base { [StructLayout(LayoutKind.Sequential, Size = 20)] internal struct failure { } }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct locale { }
    // wstring: buffer +0, size +16, capacity +20
    [StructLayout(LayoutKind.Sequential, Size = 28)] internal struct wstring { }
    // vector<SUPPLICANT_INFO_t>, vector<CTrayFrame*>, vector<CString>: first, last, end, allocator
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct vector_SUPPLICANT_INFO_t { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct vector_CTrayFrame_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct vector_CString { }
    internal struct vector_SUPPLICANT_INFO_t_const_iterator { }
    internal struct vector_SUPPLICANT_INFO_t_iterator { }
    internal struct allocator_SUPPLICANT_INFO_t { }
    internal struct vector_CTrayFrame_ptr_iterator { }
    internal struct vector_CTrayFrame_ptr_const_iterator { }
    internal struct _Vector_val_SUPPLICANT_INFO_t { }
    internal struct allocator_CTrayFrame_ptr { }
    internal struct _Vector_val_CTrayFrame_ptr { }
    internal struct vector_CString_iterator { }
    internal struct vector_CString_const_iterator { }
    internal struct allocator_CString { }
    internal struct _Vector_val_CString { }
    internal struct wr { }
    internal struct allocator_char { }
    internal struct allocator_wchar_t { }
    internal struct _String_val_wchar_t { }
    // vector<CBCMPopuMenu*> and vector<CMenuData*>: first, last, end, allocator; their iterators,
    // allocators and value holders.
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct vector_CBCMPopuMenu_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct vector_CMenuData_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct vector_CMenuData_ptr_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct vector_CMenuData_ptr_const_iterator { }
    internal struct allocator_CBCMPopuMenu_ptr { }
    internal struct allocator_CMenuData_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _Vector_val_CBCMPopuMenu_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct _Vector_val_CMenuData_ptr { }
    // The process map std::map<CStringW, ProcessInfo*> (its tree, node and value types) and its
    // iterators: a node's links left +0, parent +4, right +8, value +12 (key CString,
    // ProcessInfo* at +16), colour +20, nil +21.
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct map_CString_ProcessInfo_ptr_less_CString { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct map_CString_ProcessInfo_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Tree_nod_CString_ProcessInfo_ptr { [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _Node { } }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Tree_val_CString_ProcessInfo_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct map_CString_ProcessInfo_ptr_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct map_CString_ProcessInfo_ptr_const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Tree_unchecked_const_iterator_CString_ProcessInfo_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct pair_const_CString_ProcessInfo_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 8)] internal struct hce { }
    internal struct less_CString { }
    internal struct allocator_Tree_nod_CString_ProcessInfo_ptr_Node { }
    internal struct allocator_pair_const_CString_ProcessInfo_ptr { }
    // std::vector<ProcessItem> (first, last, end, allocator), its iterators and values.
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct vector_ProcessItem { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct vector_ProcessItem_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct vector_ProcessItem_const_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_val_ProcessItem { }
    internal struct allocator_ProcessItem { }
    // std::vector<ChartCtrlBase*>: first +0, last +4, end of storage +8, allocator +12; iterators.
    [StructLayout(LayoutKind.Sequential, Size = 16)] internal struct vector_ChartCtrlBase_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct vector_ChartCtrlBase_ptr_iterator { }
    [StructLayout(LayoutKind.Sequential, Size = 1)] internal struct allocator_ChartCtrlBase_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 12)] internal struct _Vector_val_ChartCtrlBase_ptr { }
    [StructLayout(LayoutKind.Sequential, Size = 4)] internal struct vector_ChartCtrlBase_ptr_const_iterator { }
}
