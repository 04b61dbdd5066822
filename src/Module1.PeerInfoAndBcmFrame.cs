/*
 * Helpers that read and write native MFC-style objects at fixed byte offsets for a peer list
 * dialog, a Wi-Fi Direct tray frame and custom button and list box controls. Peer records are
 * 16-byte entries and column specs are 8-byte entries. Both are kept in arrays with the data
 * pointer at offset 4 and the count at 8, accessed with bounds checks and serialized through an
 * archive. The tray frame works out a UI state from its link flag and adapter queries, and that
 * state picks an icon from a table. A GCHandle kept as an int inside a native object holds the
 * managed P2P configuration. The Init functions register matching destroy routines to run at exit,
 * and the Get functions map auth and encryption values between two enum families.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1{
/// <summary>
/// Compares the strings at offsets 4, 8 and 12 in that order and returns 1 only when all three
/// match. The first mismatch returns 0 at once, so when the first fields differ the second and
/// third are never compared.
/// </summary>
internal static unsafe int PeerInfoData_Equals(PeerInfoData* self, PeerInfoData* Info)
{
	int result;
	// CStringCompareNoCase returns 0 for a case-insensitive match, so "Peer" and "PEER" count as
	// equal here.
	int firstCompare = CStringCompareNoCase((ATL.CStringT*)((nint)self + 4),CSimpleStringGetString((ATL.CSimpleStringT*)((nint)Info + 4)));
	if (firstCompare == 0) {
		int restEqual;
		int secondCompare = CStringCompareNoCase((ATL.CStringT*)((nint)self + 8),CSimpleStringGetString((ATL.CSimpleStringT*)((nint)Info + 8)));
		if (secondCompare == 0) {
			int lastEqual;
			int thirdCompare = CStringCompareNoCase((ATL.CStringT*)((nint)self + 12),CSimpleStringGetString((ATL.CSimpleStringT*)((nint)Info + 12)));
			if (thirdCompare == 0) {
				lastEqual = 1;
			}
			else {
				lastEqual = 0;
			}
			restEqual = lastEqual;
		}
		else {
			restEqual = 0;
		}
		result = restEqual;
	}
	else {
		result = 0;
	}
	return result;
}
/// <summary>
/// The inverse of PeerInfoData_Equals: 1 when any of the three fields differs.
/// </summary>
internal static unsafe int PeerInfoData_NotEquals(PeerInfoData* self, PeerInfoData* Info)
{
	int result;
	int equal = PeerInfoData_Equals(self, Info);
	if (equal == 0) {
		result = 1;
	}
	else {
		result = 0;
	}
	return result;
}
internal static unsafe AFX_MSGMAP* PeerInfoListGetMessageMap(PeerInfoDisplayList* self)
{
	return PeerInfoListGetThisMessageMap();
}
/// <summary>
/// Forwards the key release to the parent window as WM_KEYUP (257), passing the same key code and
/// flags. The repeat count is not passed on. Window handles are read from offset 32 of each CWnd,
/// and nothing is sent when the parent lookup gives null.
/// </summary>
internal static unsafe void PeerInfoListOnKeyUp(PeerInfoDisplayList* self, uint nChar, uint nRepCnt, uint nFlags)
{
	CWnd* parent = CWnd_FromHandle(GetParent((HWND__*)*(int*)((nint)self + 32)));
	if (parent != null) {
		SendMessageW((HWND__*)*(int*)((nint)parent + 32), 257u, nChar, (int)nFlags);
	}
}
/// <summary>
/// Only stores the flag at offset 192. Nothing is redrawn or re-sorted here.
/// </summary>
internal static unsafe void PeerInfoListSetSortable(PeerInfoDisplayList* self, int bSortable)
{
	*(int*)((nint)self + 192) = bSortable;
}
/// <summary>
/// Records the column at 164 and the direction at 168 without re-sorting anything.
/// </summary>
internal static unsafe void PeerInfoListSetSortColumn(PeerInfoDisplayList* self, int nColumnIndex, int bSortAscending)
{
	*(int*)((nint)self + 168) = bSortAscending;
	*(int*)((nint)self + 164) = nColumnIndex;
}
/// <summary>
/// Copies the int at offset 0 and the string at offset 4 from source, then returns self so
/// assignments can be chained.
/// </summary>
internal static unsafe PeerInfoDisplayList.ColumnSpec* PeerColumnSpecAssign(PeerInfoDisplayList.ColumnSpec* self, PeerInfoDisplayList.ColumnSpec* source)
{
	*(int*)self = *(int*)source;
	CStringAssign((ATL.CStringT*)((nint)self + 4),(ATL.CStringT*)((nint)source + 4));
	return self;
}
/// <summary>
/// Returns 1 whatever PeerInfoListShowPeers did.
/// </summary>
internal static unsafe int PeerInfoListOnShowPeers(PeerInfoDisplayList* self, uint wParam, int lParam)
{
	PeerInfoListShowPeers(self, wParam, lParam);
	return 1;
}
/// <summary>
/// Marks the notification handled with result 0 and takes no other action on a header click.
/// </summary>
internal static unsafe void PeerInfoListOnClickHeader(PeerInfoDisplayList* self, tagNMHDR* pNMHDR, int* pResult)
{
	*pResult = 0;
}
internal static unsafe void PeerInfoListOnDestroy(PeerInfoDisplayList* self)
{
	WndOnDestroy((CWnd*)self);
}
internal static unsafe int PeerInfoListDefWindowProc(PeerInfoDisplayList* self, uint message, uint wParam, int lParam)
{
	return WndDefWindowProc((CWnd*)self, message, wParam, lParam);
}
/// <summary>
/// True only when str1 sorts strictly before str2 ignoring case. For example, "abc" against "ABD"
/// gives true, and equal strings give false.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
internal static unsafe bool CString_LessThan(ATL.CStringT* str1, ATL.CStringT* str2)
{
	return CStringCompareNoCase(str1,CSimpleStringGetString((ATL.CSimpleStringT*)str2)) < 0;
}
/// <summary>
/// Returns the element buffer pointer at offset 4. The count lives at offset 8 in the same array.
/// </summary>
internal static unsafe PeerInfoData* PeerInfoArrayGetData(CArray_PeerInfoData* self)
{
	return (PeerInfoData*)*(int*)((nint)self + 4);
}
/// <summary>
/// Copying an array onto itself is skipped. Otherwise the target is resized to the source count
/// first, then each 16-byte record is assigned through PeerInfoData_Assign.
/// </summary>
internal static unsafe void PeerInfoArrayCopy(CArray_PeerInfoData* self, CArray_PeerInfoData* src)
{
	if (self != src) {
		// The -1 growth argument keeps the array's current growth setting, as in MFC's
		// CArray::SetSize.
		PeerInfoArraySetSize(self, *(int*)((nint)src + 8), -1);
		PeerInfoData* target;
		PeerInfoData* source;
		int remaining = *(int*)((nint)src + 8);
		source = (PeerInfoData*)*(int*)((nint)src + 4);
		target = (PeerInfoData*)*(int*)((nint)self + 4);
		if (remaining != 0) {
			// A nonzero count with a null buffer on either side throws before any record is
			// touched.
			if (target == null || source == null) {
				AfxThrowInvalidArgException();
			}
			do {
				remaining = remaining - 1;
				PeerInfoData* current = target;
				target = (PeerInfoData*)((nint)target + 16);
				PeerInfoData_Assign(current, source);
				source = (PeerInfoData*)((nint)source + 16);
			} while (remaining != 0);
		}
	}
}
/// <summary>
/// Valid indices run from 0 to count-1, and the address is data + index*16, so index 2 sits 32
/// bytes in. Any other index throws. The null return after the throw is only there to end the
/// method.
/// </summary>
internal static unsafe PeerInfoData* PeerInfoArrayGetAt(CArray_PeerInfoData* self, int nIndex)
{
	if (nIndex >= 0 && nIndex < *(int*)((nint)self + 8)) {
		return (PeerInfoData*)(nIndex * 16 + *(int*)((nint)self + 4));
	}
	AfxThrowInvalidArgException();
	return null;
}
internal static unsafe int PeerColumnSpecArrayGetSize(CArray_PeerInfoDisplayList_ColumnSpec* self)
{
	return *(int*)((nint)self + 8);
}
/// <summary>
/// Empties the array by resizing it to zero with the default growth setting.
/// </summary>
internal static unsafe void PeerColumnSpecArrayRemoveAll(CArray_PeerInfoDisplayList_ColumnSpec* self)
{
	PeerInfoColumnSpecArraySetSize(self, 0, -1);
}
/// <summary>
/// Column specs are 8 bytes each, so index 3 is found at data + 24. An out-of-range index throws.
/// </summary>
internal static unsafe PeerInfoDisplayList.ColumnSpec* PeerColumnSpecArrayGetAt(CArray_PeerInfoDisplayList_ColumnSpec* self, int nIndex)
{
	if (nIndex >= 0 && nIndex < *(int*)((nint)self + 8)) {
		return (PeerInfoDisplayList.ColumnSpec*)(nIndex * 8 + *(int*)((nint)self + 4));
	}
	AfxThrowInvalidArgException();
	return null;
}
/// <summary>
/// Bit 0 of the archive mode decides the direction. On store the count is written before the
/// elements. On load the count is read and the array resized before SerializePeerColumnSpecElements fills it, so both sides
/// must keep this order.
/// </summary>
internal static unsafe void PeerColumnSpecArraySerialize(CArray_PeerInfoDisplayList_ColumnSpec* self, CArchive* archive)
{
	if ((*(int*)((nint)archive + 24) & 1) == 0) {
		ArchiveWriteCount(archive, (uint)*(int*)((nint)self + 8));
	}
	else {
		uint count = ArchiveReadCount(archive);
		PeerInfoColumnSpecArraySetSize(self, (int)count, -1);
	}
	// After either branch the count at offset 8 matches the buffer, so one element call serves
	// both store and load.
	SerializePeerColumnSpecElements(archive, (PeerInfoDisplayList.ColumnSpec*)*(int*)((nint)self + 4), *(int*)((nint)self + 8));
}
/// <summary>
/// Runs the column spec destructor, then frees the memory only when bit 0 of flags is set, so one
/// routine serves both in-place and heap destruction. It returns self in both cases.
/// </summary>
internal static unsafe void* PeerColumnSpecDeletingDestructor(PeerInfoDisplayList.ColumnSpec* self, uint flags)
{
	DestroyColumnSpec(self);
	if ((flags & 1) != 0) {
		delete(self);
	}
	return self;
}
/// <summary>
/// Uses the same bounds check and 16-byte stride as PeerInfoArrayGetAt.
/// </summary>
internal static unsafe PeerInfoData* PeerInfoArrayElementAt(CArray_PeerInfoData* self, int nIndex)
{
	if (nIndex >= 0 && nIndex < *(int*)((nint)self + 8)) {
		return (PeerInfoData*)(nIndex * 16 + *(int*)((nint)self + 4));
	}
	AfxThrowInvalidArgException();
	return null;
}
/// <summary>
/// Assigns nCount consecutive 16-byte records front to back. Each target is the source address plus
/// the fixed byte distance between the two buffers. For example, if pDest is pSrc + 64, record 0
/// lands at +64 and record 1 at +80.
/// </summary>
internal static unsafe void CopyPeerInfoElements(PeerInfoData* pDest, PeerInfoData* pSrc, int nCount)
{
	if (nCount != 0) {
		// With a nonzero count both buffers must be non-null, or the call throws before copying.
		if (pDest == null || pSrc == null) {
			AfxThrowInvalidArgException();
		}
		int offset = (int)((nint)pDest - (nint)pSrc);
		do {
			nCount = nCount - 1;
			PeerInfoData* target = (PeerInfoData*)(offset + (nint)pSrc);
			PeerInfoData_Assign(target, pSrc);
			pSrc = (PeerInfoData*)((nint)pSrc + 16);
		} while (nCount != 0);
	}
}
/// <summary>
/// Same check and 8-byte stride as PeerColumnSpecArrayGetAt.
/// </summary>
internal static unsafe PeerInfoDisplayList.ColumnSpec* PeerColumnSpecArrayElementAt(CArray_PeerInfoDisplayList_ColumnSpec* self, int nIndex)
{
	if (nIndex >= 0 && nIndex < *(int*)((nint)self + 8)) {
		return (PeerInfoDisplayList.ColumnSpec*)(nIndex * 8 + *(int*)((nint)self + 4));
	}
	AfxThrowInvalidArgException();
	return null;
}
/// <summary>
/// Each column spec is stored as its 4-byte value at offset 0, followed by its string at offset 4.
/// Elements are processed in chunks of at most 268435455. For example, 5 elements make a single
/// chunk of 5, and the loop ends when the remaining count reaches 0.
/// </summary>
internal static unsafe void SerializePeerColumnSpecElements(CArchive* ar, PeerInfoDisplayList.ColumnSpec* pElements, int nCount)
{
	// A null element buffer is accepted only together with a count of 0.
	if (nCount != 0 && pElements == null) {
		AfxThrowInvalidArgException();
	}
	uint readRemaining;
	uint writeRemaining;
	uint readChunk;
	uint writeChunk;
	PeerInfoDisplayList.ColumnSpec* readPosition;
	// Bit 0 of the archive mode at offset 24 is clear when storing, so this branch writes.
	if ((*(int*)((nint)ar + 24) & 1) == 0) {
		writeRemaining = (uint)nCount;
		PeerInfoDisplayList.ColumnSpec* writePosition = pElements;
		if ((uint)nCount > 0) {
			do {
				if (writeRemaining < 268435455) {
					writeChunk = writeRemaining;
				}
				else {
					writeChunk = 268435455;
				}
				// The width goes as it is, the title as its text rather than the CString's pointer.
				for (uint i = 0; i < writeChunk; i++) {
					ArchiveWrite(ar, (void*)((nint)writePosition + i * 8), 4);
					ArchiveWriteString(ar, (ATL.CStringW*)((nint)writePosition + i * 8 + 4));
				}
				writeRemaining = writeRemaining - writeChunk;
				// Moves the position past the chunk just written, chunk*8 bytes, so the next chunk
				// continues at the following element.
				writePosition = (PeerInfoDisplayList.ColumnSpec*)((int)(writeChunk * 8) + (nint)writePosition);
			} while (writeRemaining > 0);
		}
	}
	else {
		readRemaining = (uint)nCount;
		readPosition = pElements;
		if ((uint)nCount > 0) {
			do {
				if (readRemaining < 268435455) {
					readChunk = readRemaining;
				}
				else {
					readChunk = 268435455;
				}
				// A short read stops the loop with an archive exception.
				for (uint i = 0; i < readChunk; i++) {
					if (ArchiveRead(ar, (void*)((nint)readPosition + i * 8), 4) != 4) {
						AfxThrowArchiveException(ArchiveEndOfFile, 0);
						return;
					}
					ArchiveReadString(ar, (ATL.CStringW*)((nint)readPosition + i * 8 + 4));
				}
				readRemaining = readRemaining - readChunk;
				// Moves the read position by chunk*8 bytes, mirroring the store side.
				readPosition = (PeerInfoDisplayList.ColumnSpec*)((int)(readChunk * 8) + (nint)readPosition);
			} while (readRemaining > 0);
		}
	}
}
/// <summary>
/// Registers DestroyPeerInfoDlgStatics through _atexit_m so that it runs when the module shuts
/// down.
/// </summary>
internal static unsafe void InitPeerInfoDlgStatics()
{
	_atexit_m(&DestroyPeerInfoDlgStatics);
}
/// <summary>
/// The peer array is embedded at offset 144 inside the list object, so the returned pointer is
/// valid only as long as the list is.
/// </summary>
internal static unsafe CArray_PeerInfoData* PeerInfoListGetPeers(PeerInfoDisplayList* self)
{
	return (CArray_PeerInfoData*)((nint)self + 144);
}
/// <summary>
/// Returns 1 when the status at offset 708 is 0. That is the field PeerInfoDlgSetStatus writes.
/// </summary>
internal static unsafe int PeerInfoDlgIsIdle(PeerInfoDlg* self)
{
	int result;
	if (*(int*)((nint)self + 708) == 0) {
		result = 1;
	}
	else {
		result = 0;
	}
	return result;
}
internal static unsafe CRuntimeClass* PeerInfoDlgGetBaseClass()
{
	return GetDialogClass();
}
/// <summary>
/// Binds control ids 1276, 1277 and 1283 to the child controls embedded at offsets 348, 464 and
/// 580, using MFC DDX_Control.
/// </summary>
internal static unsafe void PeerInfoDlgDoDataExchange(PeerInfoDlg* self, CDataExchange* pDX)
{
	DDX_Control(pDX, 1276, (CWnd*)((nint)self + 348));
	DDX_Control(pDX, 1277, (CWnd*)((nint)self + 464));
	DDX_Control(pDX, 1283, (CWnd*)((nint)self + 580));
}
internal static unsafe AFX_MSGMAP* PeerInfoDlgGetMessageMap(PeerInfoDlg* self)
{
	return PeerInfoDlgGetThisMessageMap();
}
/// <summary>
/// Timer 1 also triggers PeerInfoDlgRefreshPeerList, and every timer id still reaches WndDefault.
/// </summary>
internal static unsafe void PeerInfoDlgOnTimer(PeerInfoDlg* self, uint nIDEvent)
{
	if (nIDEvent == 1) {
		PeerInfoDlgRefreshPeerList(self);
	}
	WndDefault((CWnd*)self);
}
/// <summary>
/// Only notifications from the peer list's own window reach PeerInfoListOnParentRefresh. All others return 1.
/// </summary>
internal static unsafe int PeerInfoDlgOnListMessage(PeerInfoDlg* self, uint wParam, int lParam)
{
	// The peer list control is embedded at offset 152. Its window handle at offset 32 is what gets
	// compared with wParam.
	PeerInfoDlg* list = (PeerInfoDlg*)((nint)self + 152);
	HWND__* listWindow;
	if (list == null) {
		listWindow = null;
	}
	else {
		listWindow = (HWND__*)*(int*)((nint)list + 32);
	}
	// In this message wParam carries a window handle. Only a handle equal to the list's own is
	// routed to the list.
	if ((nint)(nuint)wParam == (nint)listWindow) {
		return PeerInfoListOnParentRefresh((PeerInfoDisplayList*)list, wParam, lParam);
	}
	return 1;
}
/// <summary>
/// Writes the status at offset 708 inside the critical section at 712, so writers that take the
/// same lock cannot interleave.
/// </summary>
internal static unsafe void PeerInfoDlgSetStatus(PeerInfoDlg* self, PeerInfoDlg.tagPEERINFO_STATUS eAction)
{
	PeerInfoDlg* statusLock = (PeerInfoDlg*)((nint)self + 712);
	EnterCriticalSection((_RTL_CRITICAL_SECTION*)statusLock);
	*(int*)((nint)self + 708) = (int)eAction;
	LeaveCriticalSection((_RTL_CRITICAL_SECTION*)statusLock);
}
internal static unsafe int PeerInfoArrayGetSize(CArray_PeerInfoData* self)
{
	return *(int*)((nint)self + 8);
}
/// <summary>
/// Registers DestroyBcmTrayFrameStatics to run at exit.
/// </summary>
internal static unsafe void InitBcmTrayFrameStatics()
{
	_atexit_m(&DestroyBcmTrayFrameStatics);
}
/// <summary>
/// Returns the int at offset 176 unchanged.
/// </summary>
internal static unsafe int P2PDiscoverResultDlg_IsClosing(P2PDiscoverResultDlg* self)
{
	return *(int*)((nint)self + 176);
}
/// <summary>
/// These accessors return raw ints from fixed offsets in the configuration dialog without any
/// validation. aixs reads offset 1248, aixv reads 1112 and aixw reads 1320.
/// </summary>
internal static unsafe uint P2PConfDlg_GetFirstMode(P2PConfDlg* self)
{
	return (uint)*(int*)((nint)self + 1240);
}
internal static unsafe uint P2PConfDlg_GetSecondMode(P2PConfDlg* self)
{
	return (uint)*(int*)((nint)self + 1244);
}
internal static unsafe uint aixs(P2PConfDlg* self)
{
	return (uint)*(int*)((nint)self + 1248);
}
internal static unsafe int P2PConfDlg_GetSecurityEnabled(P2PConfDlg* self)
{
	return *(int*)((nint)self + 624);
}
internal static unsafe uint P2PConfDlg_GetIpAddress(P2PConfDlg* self)
{
	return (uint)*(int*)((nint)self + 1104);
}
internal static unsafe uint aixv(P2PConfDlg* self)
{
	return (uint)*(int*)((nint)self + 1112);
}
internal static unsafe int aixw(P2PConfDlg* self)
{
	return *(int*)((nint)self + 1320);
}
internal static unsafe CRuntimeClass* BcmTrayFrameGetBaseClass()
{
	return VirtualTrayFrameGetThisClass();
}
internal static unsafe AFX_MSGMAP* BcmTrayFrameGetMessageMap(CVirtualWlBCMTrayFrame* self)
{
	return BcmTrayFrameGetThisMessageMap();
}
internal static unsafe void BcmTrayFrameLoadMenu(CVirtualWlBCMTrayFrame* self)
{
	// Loads menu resource 130 from the module that AfxFindResourceHandle picks for resource type 4
	// (RT_MENU), and attaches it to the CMenu embedded at offset 120.
	MenuAttach((CMenu*)((nint)self + 120), LoadMenuW(AfxFindResourceHandle(130, 4), 130));
}
/// <summary>
/// aiyk has an empty body.
/// </summary>
internal static unsafe void aiyk(CVirtualWlBCMTrayFrame* self)
{
}
internal static unsafe int BcmTrayFrameConnect(CVirtualWlBCMTrayFrame* self, int bListenOnly, int bSilent)
{
	return VirtualTrayFrameConnect((CVirtualWlBaseTrayFrame*)self, bListenOnly, bSilent);
}
/// <summary>
/// Checks five tray windows whose ids sit at 2696, 2700, 2704, 2708 and 2716 (2712 is not checked),
/// plus the base frame's own check. All six calls run before the result is combined. The result is
/// 1 if any of them reports open.
/// </summary>
internal static unsafe int BcmTrayFrameHasOpenDialog(CVirtualWlBCMTrayFrame* self)
{
	int result;
	int firstActive = TrayFrameIsWindowOpen((CTrayFrame*)self, *(int*)((nint)self + 2696));
	int secondActive = TrayFrameIsWindowOpen((CTrayFrame*)self, *(int*)((nint)self + 2700));
	int thirdActive = TrayFrameIsWindowOpen((CTrayFrame*)self, *(int*)((nint)self + 2704));
	int fourthActive = TrayFrameIsWindowOpen((CTrayFrame*)self, *(int*)((nint)self + 2708));
	int fifthActive = TrayFrameIsWindowOpen((CTrayFrame*)self, *(int*)((nint)self + 2716));
	int baseActive = VirtualTrayFrameHasOpenDialog((CVirtualWlBaseTrayFrame*)self);
	if (baseActive == 0 && firstActive == 0 && secondActive == 0 && thirdActive == 0 && fourthActive == 0 && fifthActive == 0) {
		result = 0;
	}
	else {
		result = 1;
	}
	return result;
}
internal static unsafe void BcmTrayFrameOpenStatusPage(CVirtualWlBCMTrayFrame* self)
{
	// Asks the tray frame to refresh with command id 1017.
	TrayFrameRefresh((CTrayFrame*)self, 1017u);
}
internal static unsafe int BcmTrayFrameStartSession(CVirtualWlBCMTrayFrame* self)
{
	// Starts the base Wi-Fi Direct session with a fixed argument of 0.
	return VirtualTrayFrameStartWiFiDirect((CVirtualWlBaseTrayFrame*)self, 0);
}
/// <summary>
/// The menu item at 2720 is recorded only when the base handling succeeded. BcmTrayFrameUpdateSessionItems is called in every
/// case with that result.
/// </summary>
internal static unsafe int BcmTrayFramePreparePopupMenu(CVirtualWlBCMTrayFrame* self, CMenu* pPopupMenu)
{
	int shown = VirtualTrayFramePreparePopupMenu((CVirtualWlBaseTrayFrame*)self, pPopupMenu);
	if (shown != 0) {
		int menuItem;
		// Offset 2340 is the connected flag that VirtualTrayFrameIsConnected returns. A
		// disconnected frame records item 4430 and a connected one records 4431.
		int connected = *(int*)((nint)self + 2340);
		if (connected == 0) {
			menuItem = 4430;
		}
		else {
			menuItem = 4431;
		}
		*(int*)((nint)self + 2720) = menuItem;
	}
	BcmTrayFrameUpdateSessionItems(self, pPopupMenu, shown);
	return shown;
}
internal static unsafe WLRemoting.P2PConfigurationInfo BcmTrayFrameGetP2PConfig(CVirtualWlBCMTrayFrame* self)
{
	return VirtualTrayFrameGetP2PConfig((CVirtualWlBaseTrayFrame*)self);
}
internal static unsafe void BcmTrayFrameOnWfdStateChanged(CVirtualWlBCMTrayFrame* self, _PEERNET_WFD_STATE state, _PEERNET_WFD_STATE_CHANGE_REASON stateChangeReason)
{
	// The base handler runs first so its state flags are current before the discover dialog is
	// told. A dialog id of 0 at offset 2700 means no dialog, and then nothing is notified.
	VirtualTrayFrameOnWfdStateChanged((CVirtualWlBaseTrayFrame*)self, state, stateChangeReason);
	uint dialog = (uint)*(int*)((nint)self + 2700);
	if (dialog != 0) {
		NotifyP2PDiscoverResultDlgState(dialog, state, stateChangeReason);
	}
}
internal static unsafe void BcmTrayFrameCloseDiscoverDialog(CVirtualWlBCMTrayFrame* self)
{
	// Offset 2700 holds the same dialog id that BcmTrayFrameOnWfdStateChanged notifies. A zero id
	// skips the close.
	uint dialog = (uint)*(int*)((nint)self + 2700);
	if (dialog != 0) {
		CloseP2PDiscoverResultDlg(dialog);
	}
}
[SecuritySafeCritical]
internal static unsafe WLRemoting.P2PConfigurationInfo P2PConfigRootGetTarget(gcroot_P2PConfigurationInfo* self)
{
	// Rebuilds the GCHandle from the int kept in the slot. The cast gives null for an empty target
	// and throws InvalidCastException for a target of another type.
	nint handlePointer = new IntPtr(*(int*)self);
	GCHandle handle = (GCHandle)handlePointer;
	return (WLRemoting.P2PConfigurationInfo)handle.Target;
}
/// <summary>
/// Registers DestroyVirtualTrayFrameStatics to run at exit.
/// </summary>
internal static unsafe void InitVirtualTrayFrameStatics()
{
	_atexit_m(&DestroyVirtualTrayFrameStatics);
}
/// <summary>
/// ajar sets the int at offset 160 to 1. ajas and ajat below have empty bodies.
/// </summary>
internal static unsafe void ajar(EnterPSKDlg* self)
{
	*(int*)((nint)self + 160) = 1;
}
internal static unsafe void ajas(CVirtualWlBaseTrayFrame* self)
{
}
internal static unsafe void ajat(CVirtualWlBaseTrayFrame* self)
{
}
internal static unsafe CRuntimeClass* VirtualTrayFrameGetBaseClass()
{
	return TrayFrameGetThisClass();
}
internal static unsafe AFX_MSGMAP* VirtualTrayFrameGetMessageMap(CVirtualWlBaseTrayFrame* self)
{
	return VirtualTrayFrameGetThisMessageMap();
}
internal static unsafe HICON__* VirtualTrayFrameGetIcon(CVirtualWlBaseTrayFrame* self)
{
	// Passes the link flag at offset 2200 to the overload below.
	return VirtualTrayFrameGetIcon(self, *(int*)((nint)self + 2200));
}
/// <summary>
/// Icons are kept in a table at offset 1168, one 4-byte entry per P2P_UI_STATE value, so a state
/// value of 3 reads offset 1168+12. P2P_UI_NONE gives a null icon, and the state is recomputed
/// rather than taken from the argument.
/// </summary>
internal static unsafe HICON__* VirtualTrayFrameGetIcon(CVirtualWlBaseTrayFrame* self, int LinkIsUp)
{
	int icon = 0;
	P2P_UI_STATE state = VirtualTrayFrameGetUiState(self);
	if (state != P2P_UI_STATE.P2P_UI_NONE) {
		icon = *(int*)((int)state * 4 + (nint)self + 1168);
	}
	return (HICON__*)icon;
}
/// <summary>
/// With the link down, the order is: no adapter, then radio off, then busy or ready, then none.
/// With the link up, the result is WPS if that window is open, otherwise a state chosen from the
/// peer count.
/// </summary>
internal static unsafe P2P_UI_STATE VirtualTrayFrameGetUiState(CVirtualWlBaseTrayFrame* self)
{
	P2P_UI_STATE state;
	int linkIsUp = *(int*)((nint)self + 2200);
	if (linkIsUp == 0) {
		// The adapter object is reached through the managed handle embedded at offset 2304.
		gcroot_IVirtualWlAdapterObject* adapter = (gcroot_IVirtualWlAdapterObject*)((nint)self + 2304);
		int adapterAvailable = VirtualAdapterRootArrow(adapter).IsPhysicalAdapterAvailable();
		if (adapterAvailable == 0) {
			state = P2P_UI_STATE.P2P_UI_NO_ADAPTER;
		}
		else {
			int radioEnabled = VirtualAdapterRootArrow(adapter).IsRadioEnabled();
			if (radioEnabled == 0) {
				state = P2P_UI_STATE.P2P_UI_RADIO_OFF;
			}
			else {
				int firstFlag = *(int*)((nint)self + 2364);
				if (firstFlag != 0) {
					int secondFlag = *(int*)((nint)self + 2368);
					if (secondFlag != 0) {
						// Busy is checked only when both flags at 2364 and 2368 are set, and it
						// takes priority over the ready flag at 2312. In every other path the
						// ready flag alone decides between READY and NONE.
						int busy = VirtualTrayFrameIsBusy(self);
						if (busy != 0) {
							state = P2P_UI_STATE.P2P_UI_BUSY;
						}
						else {
							int ready = *(int*)((nint)self + 2312);
							if (ready != 0) {
								state = P2P_UI_STATE.P2P_UI_READY;
							}
							else {
								state = P2P_UI_STATE.P2P_UI_NONE;
							}
						}
					}
					else {
						int ready = *(int*)((nint)self + 2312);
						if (ready != 0) {
							state = P2P_UI_STATE.P2P_UI_READY;
						}
						else {
							state = P2P_UI_STATE.P2P_UI_NONE;
						}
					}
				}
				else {
					int ready = *(int*)((nint)self + 2312);
					if (ready != 0) {
						state = P2P_UI_STATE.P2P_UI_READY;
					}
					else {
						state = P2P_UI_STATE.P2P_UI_NONE;
					}
				}
			}
		}
	}
	else {
		gcroot_IVirtualWlAdapterObject* adapter = (gcroot_IVirtualWlAdapterObject*)((nint)self + 2304);
		int wpsWindowOpen = VirtualAdapterRootArrow(adapter).IsWPSWindowOpen();
		if (wpsWindowOpen != 0) {
			state = P2P_UI_STATE.P2P_UI_WPS;
		}
		else {
			uint peersConnected = VirtualAdapterRootArrow(adapter).GetPeerConnected();
			int connectedState;
			// The count is unsigned, so this test means exactly zero peers. Zero peers gives state
			// value 1 and one or more gives 4, both cast straight to P2P_UI_STATE.
			if (peersConnected <= 0) {
				connectedState = 1;
			}
			else {
				connectedState = 4;
			}
			state = (P2P_UI_STATE)connectedState;
		}
	}
	return state;
}
internal static unsafe void VirtualTrayFrameOnLButtonUp(CVirtualWlBaseTrayFrame* self, uint nFlags, CPoint point)
{
	// Posts message 33770 with zero parameters to the frame's own window at offset 32, then
	// returns without waiting. The click is handled later from the message queue.
	PostMessageW(*(int*)((nint)self + 32), 33770, 0, 0);
}
internal static unsafe int VirtualTrayFrameHasOpenDialog(CVirtualWlBaseTrayFrame* self)
{
	int result;
	// Dialog ids at 2352 and 2680 are both checked before the status window test, and any open
	// window gives 1.
	int firstActive = TrayFrameIsWindowOpen((CTrayFrame*)self, *(int*)((nint)self + 2352));
	int secondActive = TrayFrameIsWindowOpen((CTrayFrame*)self, *(int*)((nint)self + 2680));
	if (TrayFrameIsStatusWindowOpen((CTrayFrame*)self) == 0 && firstActive == 0 && secondActive == 0) {
		result = 0;
	}
	else {
		result = 1;
	}
	return result;
}
internal static unsafe void VirtualTrayFrameOnConnectingInfo(CVirtualWlBaseTrayFrame* self, PeernetPrivateAdapter* pPeernetPrivateAdapter, _PEERNET_WFD_DATA_CONNECTING_INFO_CHANGE* pConnInfoChangeData)
{
	// Shows the connection request with a third argument of 0. The frame itself is not otherwise
	// involved.
	ShowP2PConnectionRequest(pPeernetPrivateAdapter, pConnInfoChangeData, 0);
}
/// <summary>
/// Nonzero when the connected flag or either state flag kept by VirtualTrayFrameOnWfdStateChanged is set.
/// </summary>
internal static unsafe int VirtualTrayFrameGetConnectionState(CVirtualWlBaseTrayFrame* self)
{
	int result;
	if (*(int*)((nint)self + 2340) != 0) {
		result = 1;
	}
	else {
		if (*(int*)((nint)self + 2356) != 0) {
			result = 1;
		}
		else {
			if (*(int*)((nint)self + 2360) == 0) {
				result = 0;
			}
			else {
				result = 1;
			}
		}
	}
	return result;
}
/// <summary>
/// When not connected, PeernetIsHandleOpen is never called.
/// </summary>
internal static unsafe int VirtualTrayFrameIsSessionOpen(CVirtualWlBaseTrayFrame* self)
{
	int result;
	int connected = *(int*)((nint)self + 2340);
	if (connected == 0) {
		result = 0;
	}
	else {
		// Offset 2336 holds the handle passed to PeernetIsHandleOpen.
		result = PeernetIsHandleOpen(*(int*)((nint)self + 2336));
	}
	return result;
}
internal static unsafe int VirtualTrayFramePreparePopupMenu(CVirtualWlBaseTrayFrame* self, CMenu* pPopupMenu)
{
	// The popup menu is not examined. The result is just VirtualTrayFrameCanConnect.
	return VirtualTrayFrameCanConnect(self);
}
internal static unsafe int VirtualTrayFrameIsConnected(CVirtualWlBaseTrayFrame* self)
{
	// Returns the raw connected flag at 2340, the same one VirtualTrayFrameIsSessionOpen tests.
	return *(int*)((nint)self + 2340);
}
/// <summary>
/// State 0 clears both flags at 2356 and 2360, and state 2 sets 2360. Other states leave both flags
/// as they are, and VirtualTrayFrameGetConnectionState reports them.
/// </summary>
internal static unsafe void VirtualTrayFrameOnWfdStateChanged(CVirtualWlBaseTrayFrame* self, _PEERNET_WFD_STATE state, _PEERNET_WFD_STATE_CHANGE_REASON stateChangeReason)
{
	if ((int)state != 0) {
		if (state == (_PEERNET_WFD_STATE)2) {
			*(int*)((nint)self + 2360) = 1;
		}
	}
	else {
		*(int*)((nint)self + 2356) = 0;
		*(int*)((nint)self + 2360) = 0;
	}
}
internal static unsafe void VirtualTrayFrameStopServer(CVirtualWlBaseTrayFrame* self)
{
	// Stops the server without checking or changing any frame state.
	fsh_stop_server();
}
[SecuritySafeCritical]
[DebuggerStepThrough]
internal static unsafe gcroot_P2PConfigurationInfo* P2PConfigRootConstruct(gcroot_P2PConfigurationInfo* self)
{
	// Allocates a GCHandle with no target and keeps it as an int inside the native object. P2PConfigRootAssign
	// and P2PConfigRootGetTarget require this to have run first.
	IntPtr handle = (IntPtr)GCHandle.Alloc(null);
	*(int*)self = (int)handle.ToPointer();
	return self;
}
[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe void P2PConfigRootFree(gcroot_P2PConfigurationInfo* self)
{
	// Frees the handle and zeroes the slot. After this, P2PConfigRootGetTarget or P2PConfigRootAssign would turn a zero pointer
	// into a GCHandle, which throws.
	nint handlePointer = new IntPtr(*(int*)self);
	GCHandle handle = (GCHandle)handlePointer;
	handle.Free();
	*(int*)self = 0;
}
[SecurityCritical]
[DebuggerStepThrough]
internal static unsafe gcroot_P2PConfigurationInfo* P2PConfigRootAssign(gcroot_P2PConfigurationInfo* self, WLRemoting.P2PConfigurationInfo t)
{
	nint handlePointer = new IntPtr(*(int*)self);
	GCHandle handle = (GCHandle)handlePointer;
	// Only the handle's target changes. The handle itself, and so the int in the slot, stays the
	// same.
	handle.Target = t;
	return self;
}
/// <summary>
/// Registers DestroyPeernetBaseStatics to run at exit.
/// </summary>
internal static unsafe void InitPeernetBaseStatics()
{
	_atexit_m(&DestroyPeernetBaseStatics);
}
/// <summary>
/// Closes the handle at offset 4 with flag 0 and zeroes it. A second call then does nothing, and
/// PeernetBaseIsOpen reports 0.
/// </summary>
internal static unsafe void PeernetBaseClose(PeernetBase* self)
{
	uint peernetHandle = (uint)*(int*)((nint)self + 4);
	if (peernetHandle != 0) {
		PeernetCloseHandle(peernetHandle, 0);
		*(int*)((nint)self + 4) = 0;
	}
}
internal static unsafe int PeernetBaseIsOpen(PeernetBase* self)
{
	int result;
	if (*(int*)((nint)self + 4) == 0) {
		result = 0;
	}
	else {
		result = 1;
	}
	return result;
}
/// <summary>
/// Frees the extra buffer at offset 28 before the block that points to it. A null argument does
/// nothing.
/// </summary>
internal static unsafe void PeernetFreeNotificationData(_PEERNET_NOTIFICATION_DATA* pNotifyData)
{
	if (pNotifyData != null) {
		uint extraData = (uint)*(int*)((nint)pNotifyData + 28);
		if (extraData != 0) {
			delete((void*)extraData);
			*(int*)((nint)pNotifyData + 28) = 0;
		}
		delete(pNotifyData);
	}
}
/// <summary>
/// ajfa always returns 0.
/// </summary>
internal static unsafe int ajfa(PeernetAdapter* self)
{
	return 0;
}
internal static unsafe void InitPeernetPrivateAdapterStatics()
{
	_atexit_m(&DestroyPeernetPrivateAdapterStatics);
}
/// <summary>
/// Turns a status of 0 into 1 and any nonzero status into 0. The buffer and its length go through
/// unchanged.
/// </summary>
internal static unsafe int PeernetPrivateAdapterGenerateWpsPin(PeernetPrivateAdapter* self, char* szPin, int iBufLen)
{
	int result = 0;
	int status = (int)PeernetGenerateWpsPin(szPin, iBufLen);
	if (status == 0) {
		result = 1;
	}
	return result;
}
/// <summary>
/// Same status mapping as PeernetPrivateAdapterGenerateWpsPin: 1 only for status 0.
/// </summary>
internal static unsafe int PeernetPrivateAdapterValidateWpsPin(PeernetPrivateAdapter* self, char* szPin)
{
	int result = 0;
	int status = (int)PeernetValidateWpsPin(szPin);
	if (status == 0) {
		result = 1;
	}
	return result;
}
/// <summary>
/// ajjs registers ajjt to run at exit, and InitSecurityMappingStatics registers ajlb the same way.
/// </summary>
internal static unsafe void ajjs()
{
	_atexit_m(&ajjt);
}
internal static unsafe void InitSecurityMappingStatics()
{
	_atexit_m(&ajlb);
}
	/// <summary>
	/// Maps three authentication values one to one. Any other E_AUTH becomes the default value of
	/// the target enum.
	/// </summary>
	internal static _PEERNET_SOFTAP_NETWORK_AUTHENTICATION GetPeerAuth(E_AUTH eAuth) {
		_PEERNET_SOFTAP_NETWORK_AUTHENTICATION c; if (eAuth == E_AUTH.E_AUTH_OPEN) { c = _PEERNET_SOFTAP_NETWORK_AUTHENTICATION.PEERNET_SOFTAP_NETWORK_AUTHENTICATION_OPEN; }
		else if (eAuth == E_AUTH.E_AUTH_WPAPSK) { c = _PEERNET_SOFTAP_NETWORK_AUTHENTICATION.PEERNET_SOFTAP_NETWORK_AUTHENTICATION_WPAPSK; }
		else if (eAuth == E_AUTH.E_AUTH_WPA2PSK) { c = _PEERNET_SOFTAP_NETWORK_AUTHENTICATION.PEERNET_SOFTAP_NETWORK_AUTHENTICATION_WPA2PSK; }
		else { c = default(_PEERNET_SOFTAP_NETWORK_AUTHENTICATION); }
		return c;
	}
	/// <summary>
	/// Maps four encryption values. Anything else becomes the default value of the target enum.
	/// </summary>
	internal static _PEERNET_SOFTAP_NETWORK_ENCRYPTION GetPeerEnc(E_CRYPT eEnc) {
		_PEERNET_SOFTAP_NETWORK_ENCRYPTION c; if (eEnc == E_CRYPT.E_CRYPT_NONE) { c = _PEERNET_SOFTAP_NETWORK_ENCRYPTION.PEERNET_SOFTAP_NETWORK_ENCRYPTION_NONE; }
		else if (eEnc == E_CRYPT.E_CRYPT_WEP) { c = _PEERNET_SOFTAP_NETWORK_ENCRYPTION.PEERNET_SOFTAP_NETWORK_ENCRYPTION_WEP; }
		else if (eEnc == E_CRYPT.E_CRYPT_TKIP) { c = _PEERNET_SOFTAP_NETWORK_ENCRYPTION.PEERNET_SOFTAP_NETWORK_ENCRYPTION_TKIP; }
		else if (eEnc == E_CRYPT.E_CRYPT_AES) { c = _PEERNET_SOFTAP_NETWORK_ENCRYPTION.PEERNET_SOFTAP_NETWORK_ENCRYPTION_AES; }
		else { c = default(_PEERNET_SOFTAP_NETWORK_ENCRYPTION); }
		return c;
	}
	/// <summary>
	/// Reverse of GetPeerAuth for the same three values. Unlisted inputs give default(E_AUTH).
	/// </summary>
	internal static E_AUTH GetAuth(_PEERNET_SOFTAP_NETWORK_AUTHENTICATION ePeerAuth) {
		E_AUTH c; if (ePeerAuth == _PEERNET_SOFTAP_NETWORK_AUTHENTICATION.PEERNET_SOFTAP_NETWORK_AUTHENTICATION_OPEN) { c = E_AUTH.E_AUTH_OPEN; }
		else if (ePeerAuth == _PEERNET_SOFTAP_NETWORK_AUTHENTICATION.PEERNET_SOFTAP_NETWORK_AUTHENTICATION_WPAPSK) { c = E_AUTH.E_AUTH_WPAPSK; }
		else if (ePeerAuth == _PEERNET_SOFTAP_NETWORK_AUTHENTICATION.PEERNET_SOFTAP_NETWORK_AUTHENTICATION_WPA2PSK) { c = E_AUTH.E_AUTH_WPA2PSK; }
		else { c = default(E_AUTH); }
		return c;
	}
	internal static E_CRYPT GetEnc(_PEERNET_SOFTAP_NETWORK_ENCRYPTION ePeerEnc) {
		// The switch has no default branch, so unlisted inputs keep this starting value of
		// E_CRYPT_NONE.
		E_CRYPT c = E_CRYPT.E_CRYPT_NONE;
		switch (ePeerEnc) {
		case _PEERNET_SOFTAP_NETWORK_ENCRYPTION.PEERNET_SOFTAP_NETWORK_ENCRYPTION_NONE: c = E_CRYPT.E_CRYPT_NONE; break;
		case _PEERNET_SOFTAP_NETWORK_ENCRYPTION.PEERNET_SOFTAP_NETWORK_ENCRYPTION_WEP: c = E_CRYPT.E_CRYPT_WEP; break;
		case _PEERNET_SOFTAP_NETWORK_ENCRYPTION.PEERNET_SOFTAP_NETWORK_ENCRYPTION_TKIP: c = E_CRYPT.E_CRYPT_TKIP; break;
		case _PEERNET_SOFTAP_NETWORK_ENCRYPTION.PEERNET_SOFTAP_NETWORK_ENCRYPTION_AES: c = E_CRYPT.E_CRYPT_AES; break;
		}
		return c;
	}
internal static unsafe void CRect_CopyRect(CRect* self, tagRECT* lpSrcRect)
{
	CopyRect((tagRECT*)self, lpSrcRect);
}
internal static unsafe void InitBcmBitmapButtonStatics()
{
	_atexit_m(&DestroyBcmBitmapButtonStatics);
}
internal static unsafe CRuntimeClass* BcmBitmapButtonGetBaseClass()
{
	return GetBitmapButtonClass();
}
/// <summary>
/// The button's boolean options are single bytes at offsets 152 to 157. Each setter only stores a
/// value and does not repaint.
/// </summary>
internal static unsafe void BcmBitmapButtonSetResizeBitmap(CBCMBitmapButton* self, [MarshalAs(UnmanagedType.U1)] bool bResizeBitmap)
{
	*(bool*)((nint)self + 152) = bResizeBitmap;
}
internal static unsafe void BcmBitmapButtonSetDrawText(CBCMBitmapButton* self, [MarshalAs(UnmanagedType.U1)] bool bDrawText)
{
	*(bool*)((nint)self + 153) = bDrawText;
}
internal static unsafe void BcmBitmapButtonSetTextColorWhite(CBCMBitmapButton* self, [MarshalAs(UnmanagedType.U1)] bool bTextColorWhite)
{
	*(sbyte*)((nint)self + 154) = (sbyte)(bTextColorWhite ? 1 : 0);
}
internal static unsafe void BcmBitmapButtonSetFontHeight(CBCMBitmapButton* self, int nHeight)
{
	*(int*)((nint)self + 164) = nHeight;
}
internal static unsafe void BcmBitmapButtonSetFontWeight(CBCMBitmapButton* self, int nWeight)
{
	// The unsigned comparison accepts 0 to 900 and silently ignores everything else. For example,
	// -1 becomes 4294967295 and 1000 exceeds the limit, so both leave the stored weight unchanged.
	if ((uint)nWeight <= 900) {
		*(int*)((nint)self + 168) = nWeight;
	}
}
/// <summary>
/// The int at offset 160 is the visual state: 0 for stable and 2 for faded.
/// </summary>
internal static unsafe void BcmBitmapButtonSetStable(CBCMBitmapButton* self)
{
	*(int*)((nint)self + 160) = 0;
}
internal static unsafe void BcmBitmapButtonSetFaded(CBCMBitmapButton* self)
{
	*(int*)((nint)self + 160) = 2;
}
internal static unsafe void BcmBitmapButtonSetPressed(CBCMBitmapButton* self, [MarshalAs(UnmanagedType.U1)] bool bPressed)
{
	*(bool*)((nint)self + 155) = bPressed;
}
/// <summary>
/// Clears the hover byte at 156 and invalidates the whole client area without erasing, then returns
/// 0. The hover handler below sets the byte, erases while invalidating, and returns 1.
/// </summary>
internal static unsafe int BcmBitmapButtonOnMouseLeave(CBCMBitmapButton* self, uint wparam, int lparam)
{
	*(sbyte*)((nint)self + 156) = 0;
	InvalidateRect(*(int*)((nint)self + 32), 0, 0);
	return 0;
}
internal static unsafe int BcmBitmapButtonOnMouseHover(CBCMBitmapButton* self, uint wparam, int lparam)
{
	*(sbyte*)((nint)self + 156) = 1;
	InvalidateRect(*(int*)((nint)self + 32), 0, 1);
	return 1;
}
internal static unsafe void BcmBitmapButtonSetMove(CBCMBitmapButton* self, [MarshalAs(UnmanagedType.U1)] bool bMove)
{
	*(bool*)((nint)self + 157) = bMove;
}
internal static unsafe AFX_MSGMAP* BcmBitmapButtonGetMessageMap(CBCMBitmapButton* self)
{
	return BcmBitmapButtonGetThisMessageMap();
}
internal static unsafe int CPtrList_GetCount(CPtrList* self)
{
	// The element count is kept at offset 12 of the list.
	return *(int*)((nint)self + 12);
}
internal static unsafe void** CPtrList_GetHead(CPtrList* self)
{
	// The head node pointer is at offset 4, and the element data sits 8 bytes into the node, after
	// its two link pointers. The list must not be empty, because a null head would give address 8.
	return (void**)(*(int*)((nint)self + 4) + 8);
}
/// <summary>
/// Registers DestroyBcmListBoxStatics to run at exit.
/// </summary>
internal static unsafe void InitBcmListBoxStatics()
{
	_atexit_m(&DestroyBcmListBoxStatics);
}
internal static unsafe void* CListBox_GetItemDataPtr(CListBox* self, int nIndex)
{
	// Sends LB_GETITEMDATA (409) and returns the stored item value as a pointer.
	return (void*)SendMessageW(*(int*)((nint)self + 32), 409, (uint)nIndex, 0);
}
internal static unsafe int CListBox_SetItemDataPtr(CListBox* self, int nIndex, void* pData)
{
	// Sends LB_SETITEMDATA (410) and returns the control's reply.
	return SendMessageW(*(int*)((nint)self + 32), 410, (uint)nIndex, pData);
}
internal static unsafe int CListBox_GetItemRect(CListBox* self, int nIndex, tagRECT* lpRect)
{
	// Sends LB_GETITEMRECT (408), which fills lpRect for the item.
	return SendMessageW(*(int*)((nint)self + 32), 408, (uint)nIndex, lpRect);
}
internal static unsafe void ListItemPtrList_Destruct(CTypedPtrList_CPtrList_CListItemData_ptr* self)
{
	PtrListDestruct((CPtrList*)self);
}
internal static unsafe void ListItemPtrList2_Destruct(_CTypedPtrList_CPtrList_CListItemData_ptr* self)
{
	PtrListDestruct((CPtrList*)self);
}
/// <summary>
/// Destroys the string at offset 0 of the item, then frees the item only when bit 0 of flags is
/// set.
/// </summary>
internal static unsafe void* ListItemDataDeletingDestructor(CListItemData* self, uint flags)
{
	CStringDestruct((ATL.CStringT*)self);
	if ((flags & 1) != 0) {
		delete(self);
	}
	return self;
}
internal static unsafe void ListItemDataDestruct(CListItemData* self)
{
	CStringDestruct((ATL.CStringT*)self);
}
internal static unsafe AFX_MSGMAP* BcmListBoxGetMessageMap(CBCMListBox* self)
{
	return BcmListBoxGetThisMessageMap();
}
/// <summary>
/// ajpj, ajpk and ajpl store a color value at offsets 144, 148 and 152 respectively.
/// </summary>
internal static unsafe void ajpj(CBCMListBox* self, uint clr)
{
	*(int*)((nint)self + 144) = (int)clr;
}
internal static unsafe void ajpk(CBCMListBox* self, uint clr)
{
	*(int*)((nint)self + 148) = (int)clr;
}
internal static unsafe void ajpl(CBCMListBox* self, uint clr)
{
	*(int*)((nint)self + 152) = (int)clr;
}
/// <summary>
/// Only stores the flag at offset 156. The window itself is not enabled or disabled here.
/// </summary>
internal static unsafe void BcmListBoxEnable(CBCMListBox* self, int bEnable)
{
	*(int*)((nint)self + 156) = bEnable;
}
/// <summary>
/// The stored selection and the control's LB_SETCURSEL are updated together before BcmListBoxRedraw runs.
/// </summary>
internal static unsafe void BcmListBoxSetCurSel(CBCMListBox* self, int curSel)
{
	*(int*)((nint)self + 160) = curSel;
	SendMessageW(*(int*)((nint)self + 32), 390, (uint)curSel, 0);
	BcmListBoxRedraw(self);
}
internal static unsafe int BcmListBoxGetCurSel(CBCMListBox* self)
{
	return *(int*)((nint)self + 160);
}
/// <summary>
/// itemHeight (offset 16 of MEASUREITEMSTRUCT) is 40 when the flag at 176 is 0, and otherwise the
/// height stored at 164. itemWidth (offset 12) always comes from 168.
/// </summary>
internal static unsafe void BcmListBoxMeasureItem(CBCMListBox* self, tagMEASUREITEMSTRUCT* lpMIS)
{
	if (*(int*)((nint)self + 176) == 0) {
		*(int*)((nint)lpMIS + 16) = 40;
	}
	else {
		*(int*)((nint)lpMIS + 16) = *(int*)((nint)self + 164);
	}
	*(int*)((nint)lpMIS + 12) = *(int*)((nint)self + 168);
}
/// <summary>
/// Sets only the stored selection to -1. The control is not sent any message and is not redrawn.
/// </summary>
internal static unsafe void BcmListBoxClearSelection(CBCMListBox* self)
{
	*(int*)((nint)self + 160) = -1;
}
/// <summary>
/// ajpt always returns 0.
/// </summary>
internal static unsafe int ajpt(CBCMListBox* self)
{
	return 0;
}
/// <summary>
/// For VK_UP (38), nIndex is selected only when it is above 0. For VK_DOWN (40), it is selected
/// only when it is below the LB_GETCOUNT (395) result. For example, with 5 items, index 4 is
/// selected and index 5 is ignored. Returning -1 lets the list box carry out its default key
/// action.
/// </summary>
internal static unsafe int BcmListBoxOnVKeyToItem(CBCMListBox* self, uint nKey, uint nIndex)
{
	if (nKey == 38) {
		if (nIndex > 0) {
			BcmListBoxSetCurSel(self, (int)nIndex);
		}
	}
	else if (nKey == 40) {
		HWND__* listWindow = (HWND__*)*(int*)((nint)self + 32);
		int itemCount = SendMessageW(listWindow, 395, 0, 0);
		if (nIndex < (uint)itemCount) {
			BcmListBoxSetCurSel(self, (int)nIndex);
		}
	}
	return -1;
}
internal static unsafe __POSITION* ListItemPtrList_AddTail(CTypedPtrList_CPtrList_CListItemData_ptr* self, CListItemData* newElement)
{
	// Appends the item pointer at the tail and returns the new node's position.
	return PtrListAddTail((CPtrList*)self, newElement);
}
/// <summary>
/// The same head-data access as CPtrList_GetHead, so the list must not be empty.
/// </summary>
internal static unsafe CListItemData** ListItemPtrList2_GetHead(_CTypedPtrList_CPtrList_CListItemData_ptr* self)
{
	return (CListItemData**)(*(int*)((nint)self + 4) + 8);
}
internal static unsafe CListItemData* ListItemPtrList2_RemoveHead(_CTypedPtrList_CPtrList_CListItemData_ptr* self)
{
	// Removes the head node through PtrListRemoveHead and returns its data as an item pointer.
	return (CListItemData*)PtrListRemoveHead((CPtrList*)self);
}
/// <summary>
/// Registers DestroyBcmPopupMenuStatics to run at exit.
/// </summary>
internal static unsafe void InitBcmPopupMenuStatics()
{
	_atexit_m(&DestroyBcmPopupMenuStatics);
}
}
