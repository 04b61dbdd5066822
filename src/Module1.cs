using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal partial class Module1
{
	internal static void AtlThrow(int hr)
	{
		// The out-of-memory HRESULT maps to an MFC memory exception, which does not return. Every
		// other code becomes an OLE exception.
		if (hr == -2147024882)
		{
			AfxThrowMemoryException();
		}
		AfxThrowOleException(hr);
	}

	internal unsafe static int TermCriticalSection(ATL.CComCriticalSection* b)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)b);
		return 0;
	}

	[SpecialName]
	internal unsafe static ATL.CComBSTR* CopyBstr(ATL.CComBSTR* b, ATL.CComBSTR* src)
	{
		char* bstr;
		if (*(int*)src == 0)
		{
			bstr = null;
		}
		else
		{
			uint num = (uint)(*(int*)src);
			if (num != 0)
			{
				// The copy uses the byte length, not the text up to the first zero, so BSTRs with
				// embedded zeros or odd byte counts copy whole.
				bstr = SysAllocStringByteLen((char*)(*(int*)src), SysStringByteLen(num));
			}
			else
			{
				bstr = SysAllocStringByteLen(null, 0u);
			}
		}
		*(int*)b = (int)bstr;
		// A null source stays null. Only a failed allocation for a non-null source throws.
		if (*(int*)src != 0 && bstr == null)
		{
			AtlThrow(-2147024882);
		}
		return b;
	}

	internal unsafe static char* CopyBstrValue(ATL.CComBSTR* b)
	{
		if (*(int*)b == 0)
		{
			return null;
		}
		uint num = (uint)(*(int*)b);
		if (num != 0)
		{
			return SysAllocStringByteLen((char*)(*(int*)b), SysStringByteLen(num));
		}
		return SysAllocStringByteLen(null, 0u);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsBstrNull(ATL.CComBSTR* b)
	{
		return *(int*)b == 0;
	}

	[SpecialName]
	internal unsafe static ATL.CComVariant* CopyVariant(ATL.CComVariant* b, ATL.CComVariant* varSrc)
	{
		*(short*)b = 0;
		int num = VariantCopy((tagVARIANT*)b, (tagVARIANT*)varSrc);
		if (num < 0)
		{
			*(short*)b = 10;
			*(int*)((int)b + 8) = num;
			AtlThrow(num);
		}
		return b;
	}

	internal unsafe static int CopyVariantFrom(ATL.CComVariant* b, tagVARIANT* pSrc)
	{
		return VariantCopy((tagVARIANT*)b, pSrc);
	}

	internal unsafe static void InternalCopyVariant(ATL.CComVariant* b, tagVARIANT* pSrc)
	{
		// Unlike CopyVariant, the type is not reset first, so the destination must already hold a
		// valid variant.
		int num = VariantCopy((tagVARIANT*)b, pSrc);
		if (num < 0)
		{
			*(short*)b = 10;
			*(int*)((int)b + 8) = num;
			AtlThrow(num);
		}
	}

	[SpecialName]
	internal unsafe static ATL.CFileTimeSpan* CopyFileTimeSpan(ATL.CFileTimeSpan* b, ATL.CFileTimeSpan* span)
	{
		void* ptr = span;
		*(int*)b = *(int*)ptr;
		*(int*)((int)b + 4) = *(int*)((int)ptr + 4);
		return b;
	}

	internal unsafe static CRect* InitRect(CRect* b)
	{
		*(int*)b = 0;
		*(int*)((int)b + 4) = 0;
		*(int*)((int)b + 8) = 0;
		*(int*)((int)b + 12) = 0;
		return b;
	}

	internal unsafe static CRect* InitRect(CRect* rect, int l, int t, int r, int b)
	{
		*(int*)rect = l;
		*(int*)((int)rect + 4) = t;
		*(int*)((int)rect + 8) = r;
		*(int*)((int)rect + 12) = b;
		return rect;
	}

	internal unsafe static int RectWidth(CRect* b)
	{
		// Width is right minus left: (10, 20, 110, 70) gives 100. Height from the same rect is 50.
		// Neither is clamped, so an unnormalised rect gives a negative value.
		return *(int*)((int)b + 8) - *(int*)b;
	}

	internal unsafe static int RectHeight(CRect* b)
	{
		return *(int*)((int)b + 12) - *(int*)((int)b + 4);
	}

	internal unsafe static tagRECT* AsRect(CRect* b)
	{
		return (tagRECT*)b;
	}

	internal static int _AfxInitManaged()
	{
		return 0;
	}

	internal unsafe static CObject* InitObject(CObject* b)
	{
		return b;
	}

	internal unsafe static void DestroyObject(CObject* b)
	{
	}

	internal unsafe static void SerializeObject(CObject* b, CArchive* ar)
	{
	}

	internal unsafe static void AssertValidObject(CObject* b)
	{
	}

	internal unsafe static void DumpObject(CObject* b, CDumpContext* dc)
	{
	}

	[SpecialName]
	internal unsafe static CArchive* AssignArchive(CArchive* b, CArchive* arSrc)
	{
		CStringConstruct((ATL.CStringT*)((int)b + 20));
		return b;
	}

	[SpecialName]
	internal unsafe static CDumpContext* AssignDumpContext(CDumpContext* b, CDumpContext* dcSrc)
	{
		return b;
	}

	[SpecialName]
	internal unsafe static ATL.CHandle* MoveHandle(ATL.CHandle* b, ATL.CHandle* h)
	{
		// The source handle is read before it is cleared. If b and h are the same object, the
		// handle survives.
		void* num = (void*)(*(int*)h);
		*(int*)h = 0;
		*(int*)b = (int)num;
		return b;
	}

	internal unsafe static void AttachHandle(ATL.CHandle* b, void* h)
	{
		*(int*)b = (int)h;
	}

	/// <summary>
	/// After detaching, the caller owns the handle and the wrapper holds null.
	/// </summary>
	internal unsafe static void* DetachHandle(ATL.CHandle* b)
	{
		int num = *(int*)b;
		*(int*)b = 0;
		return (void*)num;
	}

	internal unsafe static ATL.CAtlReleaseManagedClassFactories* InitReleaseManagedClassFactories(ATL.CAtlReleaseManagedClassFactories* b)
	{
		return b;
	}

	internal unsafe static void RegisterStaticCleanup1()
	{
		_atexit_m(&DestroyAtlReleaseManagedClassFactories);
	}

	[SpecialName]
	internal unsafe static ATL.CRegKey* MoveRegKey(ATL.CRegKey* b, ATL.CRegKey* key)
	{
		// The key is read before the source is cleared, so moving a key onto itself keeps it. Both
		// sides get zero in their other two fields.
		void* ptr = (void*)(*(int*)key);
		*(int*)key = 0;
		*(int*)((int)key + 4) = 0;
		*(int*)((int)key + 8) = 0;
		*(int*)b = (int)ptr;
		*(int*)((int)b + 4) = 0;
		*(int*)((int)b + 8) = 0;
		return b;
	}

	internal unsafe static HKEY__* DetachRegKey(ATL.CRegKey* b)
	{
		int num = *(int*)b;
		*(int*)b = 0;
		*(int*)((int)b + 4) = 0;
		*(int*)((int)b + 8) = 0;
		return (HKEY__*)num;
	}

	internal unsafe static void AttachRegKey(ATL.CRegKey* b, HKEY__* hKey)
	{
		*(int*)b = (int)hKey;
		*(int*)((int)b + 4) = 0;
		*(int*)((int)b + 8) = 0;
	}

	internal unsafe static void* GetGdiSafeHandle(CGdiObject* b)
	{
		void* result;
		// The null-tolerant getters return null for a missing wrapper instead of reading through
		// it.
		if (b == null)
		{
			result = null;
		}
		else
		{
			result = (void*)(*(int*)((int)b + 4));
		}
		return result;
	}

	internal unsafe static int CreateFontObject(CFont* b, int nHeight, int nWidth, int nEscapement, int nOrientation, int nWeight, byte bItalic, byte bUnderline, byte cStrikeOut, byte nCharSet, byte nOutPrecision, byte nClipPrecision, byte nQuality, byte nPitchAndFamily, char* lpszFacename)
	{
		return GdiObjectAttach((CGdiObject*)b, CreateFontW(nHeight, nWidth, nEscapement, nOrientation, nWeight, (uint)bItalic, (uint)bUnderline, (uint)cStrikeOut, (uint)nCharSet, (uint)nOutPrecision, (uint)nClipPrecision, (uint)nQuality, (uint)nPitchAndFamily, lpszFacename));
	}

	internal unsafe static int CreateRegionFromPath(CRgn* b, CDC* pDC)
	{
		return GdiObjectAttach((CGdiObject*)b, PathToRegion((HDC__*)(*(int*)((int)pDC + 4))));
	}

	internal unsafe static int DrawAngleArc(CDC* b, int x, int y, int nRadius, float fStartAngle, float fSweepAngle)
	{
		return AngleArc((HDC__*)(*(int*)((int)b + 4)), x, y, (uint)nRadius, fStartAngle, fSweepAngle);
	}

	internal unsafe static int StartPath(CDC* b)
	{
		return BeginPath((HDC__*)(*(int*)((int)b + 4)));
	}

	internal unsafe static int ClosePathFigure(CDC* b)
	{
		return CloseFigure((HDC__*)(*(int*)((int)b + 4)));
	}

	internal unsafe static int FinishPath(CDC* b)
	{
		return EndPath((HDC__*)(*(int*)((int)b + 4)));
	}

	internal unsafe static int SetWindowRegion(CWnd* b, HRGN__* hRgn, int bRedraw)
	{
		return SetWindowRgn((HWND__*)(*(int*)((int)b + 32)), hRgn, bRedraw);
	}

	internal unsafe static void BringToTop(CWnd* b)
	{
		BringWindowToTop((HWND__*)(*(int*)((int)b + 32)));
	}

	internal unsafe static void GetWndRect(CWnd* b, tagRECT* lpRect)
	{
		GetWindowRect((HWND__*)(*(int*)((int)b + 32)), lpRect);
	}

	internal unsafe static void InvalidateWnd(CWnd* b, int bErase)
	{
		InvalidateRect((HWND__*)(*(int*)((int)b + 32)), null, bErase);
	}

	internal unsafe static void WndDoDataExchange(CWnd* b, CDataExchange* pDX)
	{
	}

	internal unsafe static void DisableWnd(CWnd* b)
	{
		EnableWindow((HWND__*)(*(int*)((int)b + 32)), 0);
	}

	internal unsafe static void EnableWnd(CWnd* b)
	{
		EnableWindow((HWND__*)(*(int*)((int)b + 32)), 1);
	}

	internal unsafe static int CreateDialogFromId(CDialog* b, uint nIDTemplate, CWnd* pParentWnd)
	{
		return DialogCreate(b, (ushort)nIDTemplate, pParentWnd);
	}

	internal unsafe static int LoadButtonBitmaps(CBitmapButton* b, uint nIDBitmapResource, uint nIDBitmapResourceSel, uint nIDBitmapResourceFocus, uint nIDBitmapResourceDisabled)
	{
		return BitmapButtonLoadBitmaps(b, (ushort)nIDBitmapResource, (ushort)nIDBitmapResourceSel, (ushort)nIDBitmapResourceFocus, (ushort)nIDBitmapResourceDisabled);
	}

	internal unsafe static AFX_MSGMAP* GetCusBaseDlgMessageMap(CusBaseDlg* b)
	{
		return CusBaseDlgGetThisMessageMap();
	}

	internal unsafe static void InitCusBaseDlgButtons(CusBaseDlg* b)
	{
		// A control ID of 0 means the dialog has no such button. Otherwise the control is
		// subclassed as a bitmap button using its normal and selected bitmap IDs, and the focus
		// and disabled bitmaps are passed as 0.
		int num = *(int*)((int)b + 156);
		if (num != 0)
		{
			CWnd* ptr = WndGetDlgItem((CWnd*)b, num);
			WndShowWindow(ptr, 5);
			CusBaseDlg* ptr2 = (CusBaseDlg*)((int)b + 184);
			BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)ptr2, (uint)(*(int*)((int)b + 156)), (CWnd*)b);
			BitmapButtonLoadBitmaps((CBitmapButton*)ptr2, (ushort)(*(int*)((int)b + 164)), (ushort)(*(int*)((int)b + 168)), 0, 0);
			BcmBitmapButtonSetResizeBitmap((CBCMBitmapButton*)ptr2, true);
			BcmBitmapButtonSetDrawText((CBCMBitmapButton*)ptr2, false);
		}
		int num2 = *(int*)((int)b + 160);
		if (num2 != 0)
		{
			CWnd* ptr = WndGetDlgItem((CWnd*)b, num2);
			WndShowWindow(ptr, 5);
			// The second button object sits at its own offset, with its bitmap IDs read from
			// fields 172 and 176.
			CusBaseDlg* ptr3 = (CusBaseDlg*)((int)b + 360);
			BcmBitmapButtonSubclassDlgItem((CBCMBitmapButton*)ptr3, (uint)(*(int*)((int)b + 160)), (CWnd*)b);
			BitmapButtonLoadBitmaps((CBitmapButton*)ptr3, (ushort)(*(int*)((int)b + 172)), (ushort)(*(int*)((int)b + 176)), 0, 0);
			BcmBitmapButtonSetResizeBitmap((CBCMBitmapButton*)ptr3, true);
			BcmBitmapButtonSetDrawText((CBCMBitmapButton*)ptr3, false);
		}
	}

	internal unsafe static int CusBaseDlgHandleMessage(CusBaseDlg* b, uint wParam, int lParam)
	{
		return 1;
	}

	internal unsafe static void InvalidateCusBaseDlgButtons(CusBaseDlg* b)
	{
		// Only buttons with a non-zero ID are repainted, and the background is not erased, to
		// match InitCusBaseDlgButtons.
		int num = *(int*)((int)b + 156);
		if (num != 0)
		{
			InvalidateRect((HWND__*)(*(int*)((int)WndGetDlgItem((CWnd*)b, num) + 32)), null, 0);
		}
		int num2 = *(int*)((int)b + 160);
		if (num2 != 0)
		{
			InvalidateRect((HWND__*)(*(int*)((int)WndGetDlgItem((CWnd*)b, num2) + 32)), null, 0);
		}
	}

	internal unsafe static void MakeStaticOwnerDraw(CusBaseDlg* b, int nID)
	{
		CStatic* ptr = (CStatic*)WndGetDlgItem((CWnd*)b, nID);
		HWND__* ptr2 = (HWND__*)(*(int*)((int)ptr + 32));
		// GWL_STYLE is read and the owner-draw static value 13 is OR-ed in, so the other style
		// bits stay as they are.
		SetWindowLongW(ptr2, -16, GetWindowLongW(ptr2, -16) | 13);
	}

	internal unsafe static void RegisterStaticCleanup2()
	{
		_atexit_m(&DestroyCusTabControlStatics);
	}

	internal unsafe static AFX_MSGMAP* GetCusTabControlMessageMap(CusTabControl* b)
	{
		return CusTabControlGetThisMessageMap();
	}

	internal unsafe static void DestroyCusTabControl(CusTabControl* b)
	{
	}

	internal unsafe static int GetObject(void* h, int c, void* pv)
	{
		return GetObjectW(h, c, pv);
	}

	internal unsafe static void RegisterStaticCleanup3()
	{
		_atexit_m(&DestroyAboutDlgStatics);
	}

	internal unsafe static CWinApp* AfxGetApp()
	{
		return (CWinApp*)(*(int*)((int)AfxGetModuleState() + 4));
	}

	internal unsafe static uint GetBitmapData(CBitmap* b, uint dwCount, void* lpBits)
	{
		return (uint)GetBitmapBits((HBITMAP__*)(*(int*)((int)b + 4)), (int)dwCount, lpBits);
	}

	internal unsafe static int GetBitmapInfo(CBitmap* b, tagBITMAP* pBitMap)
	{
		// 24 is the size of a BITMAP structure in this 32-bit layout. A smaller buffer would make
		// GetObjectW fail.
		return GetObjectW((void*)(*(int*)((int)b + 4)), 24, pBitMap);
	}

	internal unsafe static int CreatePaletteObject(CPalette* b, tagLOGPALETTE* lpLogPalette)
	{
		return GdiObjectAttach((CGdiObject*)b, CreatePalette(lpLogPalette));
	}

	internal unsafe static HDC__* GetDCSafeHdc(CDC* b)
	{
		HDC__* result;
		if (b == null)
		{
			result = null;
		}
		else
		{
			result = (HDC__*)(*(int*)((int)b + 4));
		}
		return result;
	}

	internal unsafe static int CreateCompatibleDCFrom(CDC* b, CDC* pDC)
	{
		HDC__* ptr;
		// A null source DC yields a null handle, which CreateCompatibleDC treats as the screen.
		if (pDC == null)
		{
			ptr = null;
		}
		else
		{
			ptr = (HDC__*)(*(int*)((int)pDC + 4));
		}
		return DcAttach(b, CreateCompatibleDC(ptr));
	}

	internal unsafe static int GetDCDeviceCaps(CDC* b, int nIndex)
	{
		// Device capabilities come from the handle at offset 8, not the one at offset 4 that the
		// drawing helpers use.
		return GetDeviceCaps((HDC__*)(*(int*)((int)b + 8)), nIndex);
	}

	internal unsafe static CBitmap* SelectBitmap(CDC* b, CBitmap* pBitmap)
	{
		void* ptr;
		if (pBitmap == null)
		{
			ptr = null;
		}
		else
		{
			ptr = (void*)(*(int*)((int)pBitmap + 4));
		}
		return (CBitmap*)DcSelectGdiObject((HDC__*)(*(int*)((int)b + 4)), ptr);
	}

	internal unsafe static uint RealizeDCPalette(CDC* b)
	{
		return RealizePalette((HDC__*)(*(int*)((int)b + 4)));
	}

	internal unsafe static int DCBitBlt(CDC* b, int x, int y, int nWidth, int nHeight, CDC* pSrcDC, int xSrc, int ySrc, uint dwRop)
	{
		HDC__* ptr;
		if (pSrcDC == null)
		{
			ptr = null;
		}
		else
		{
			ptr = (HDC__*)(*(int*)((int)pSrcDC + 4));
		}
		return BitBlt((HDC__*)(*(int*)((int)b + 4)), x, y, nWidth, nHeight, ptr, xSrc, ySrc, dwRop);
	}

	internal unsafe static void WndForwardToBase(CWnd* b)
	{
		WndDefault(b);
	}

	internal unsafe static int DCTransparentBlt(CDC* b, int xDest, int yDest, int nDestWidth, int nDestHeight, CDC* pSrcDC, int xSrc, int ySrc, int nSrcWidth, int nSrcHeight, uint clrTransparent)
	{
		HDC__* ptr;
		if (pSrcDC == null)
		{
			ptr = null;
		}
		else
		{
			ptr = (HDC__*)(*(int*)((int)pSrcDC + 4));
		}
		return TransparentBlt((HDC__*)(*(int*)((int)b + 4)), xDest, yDest, nDestWidth, nDestHeight, ptr, xSrc, ySrc, nSrcWidth, nSrcHeight, clrTransparent);
	}

	internal unsafe static ClientApp* GetApp()
	{
		return (ClientApp*)(*(int*)((int)AfxGetModuleState() + 4));
	}

	internal unsafe static void DestroyHyperlink(CHyperlink* b)
	{
		CStringDestruct((ATL.CStringT*)b);
	}

	internal unsafe static void DestroyBaseDlg(CBaseDlg* b)
	{
		DialogDestruct((CDialog*)b);
	}

	internal unsafe static void AboutDlgDoDataExchange(CAboutDlg* b, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetAboutDlgMessageMap(CAboutDlg* b)
	{
		return AboutDlgGetThisMessageMap();
	}

	internal unsafe static int LoadBitmapResource(CAboutDlg* b, uint nIDResource, CBitmap* bitmap, CPalette* palette)
	{
		int num = 0;
		// Resource type 2 is RT_BITMAP. If no module holds the ID, the result is 0 and nothing is
		// loaded.
		HINSTANCE__* ptr = AfxFindResourceHandle((char*)(ushort)nIDResource, (char*)2);
		if (ptr != null)
		{
			num = LoadBitmapResource(b, ptr, nIDResource, bitmap, palette);
		}
		return num;
	}

	internal unsafe static int LoadBitmapResource(CAboutDlg* b, HINSTANCE__* hInstance, uint nIDResource, CBitmap* bitmap, CPalette* palette)
	{
		// Each failure step returns 0, so callers only see success or failure.
		HRSRC__* ptr = FindResourceW(hInstance, (char*)(ushort)nIDResource, (char*)2);
		void* ptr2;
		if (ptr != null)
		{
			ptr2 = LoadResource(hInstance, ptr);
			if (ptr2 != null)
			{
				return AboutDlgCreateBitmapAndPalette(b, (byte*)LockResource(ptr2), bitmap, palette);
			}
			return 0;
		}
		GetLastError();
		return 0;
	}

	internal unsafe static void AboutDlgForwardFirst(CAboutDlg* b)
	{
		WndDefault((CWnd*)b);
	}

	internal unsafe static void AboutDlgForwardSecond(CAboutDlg* b)
	{
		asga((CWnd*)b);
	}

	internal unsafe static void AboutPeerNetDlgDoDataExchange(CAboutPeerNetDlg* b, CDataExchange* pDX)
	{
	}

	internal unsafe static AFX_MSGMAP* GetAboutPeerNetDlgMessageMap(CAboutPeerNetDlg* b)
	{
		return AboutPeerNetDlgGetThisMessageMap();
	}

	internal unsafe static void AboutPeerNetDlgForwardFirst(CAboutPeerNetDlg* b)
	{
		AboutDlgForwardFirst((CAboutDlg*)b);
	}

	internal unsafe static void AboutPeerNetDlgForwardSecond(CAboutPeerNetDlg* b)
	{
		AboutDlgForwardSecond((CAboutDlg*)b);
	}

	internal unsafe static void RegisterStaticCleanup4()
	{
		_atexit_m(&DestroyBaseDlgStatics);
	}

	internal unsafe static AFX_MSGMAP* GetBaseDlgMessageMap(CBaseDlg* b)
	{
		return BaseDlgGetThisMessageMap();
	}

	internal unsafe static int BaseDlgHandleMessage(CBaseDlg* b, uint wParam, int lParam)
	{
		return 1;
	}

	internal unsafe static int CreateDirectory(char* lpPathName, _SECURITY_ATTRIBUTES* lpSecurityAttributes)
	{
		return CreateDirectoryW(lpPathName, lpSecurityAttributes);
	}

	internal unsafe static int DispatchMessage(tagMSG* lpMsg)
	{
		return DispatchMessageW(lpMsg);
	}

	internal unsafe static int SendMessage(HWND__* hWnd, uint Msg, uint wParam, int lParam)
	{
		return SendMessageW(hWnd, Msg, wParam, lParam);
	}

	internal unsafe static char* wmemmove(char* _S1, char* _S2, uint _N)
	{
		// _N counts wide characters and memmove counts bytes, hence the doubling: 5 characters
		// move 10 bytes. Overlapping ranges are allowed.
		return (char*)memmove(_S1, _S2, _N << 1);
	}

	internal unsafe static void FreeMemory(void* p)
	{
		delete(p);
	}

	internal unsafe static void* AllocateMemory(uint nSize)
	{
		return @new(nSize);
	}

	internal unsafe static void RegisterStaticCleanup5()
	{
		_atexit_m(&DestroyClientAppStatics);
	}

	internal unsafe static int SupportsRestartManager(CWinApp* b)
	{
		// These flag tests return the masked bit itself, not 0 or 1. For example,
		// SupportsAutosaveAtInterval returns 8 when set, so callers should test for non-zero only.
		return *(int*)((int)b + 172) & 1;
	}

	internal unsafe static int SupportsApplicationRecovery(CWinApp* b)
	{
		return *(int*)((int)b + 172) & 2;
	}

	internal unsafe static int SupportsAutosaveAtRestart(CWinApp* b)
	{
		return *(int*)((int)b + 172) & 4;
	}

	internal unsafe static int SupportsAutosaveAtInterval(CWinApp* b)
	{
		return *(int*)((int)b + 172) & 8;
	}

	internal unsafe static int ReopenPreviousFilesAtRestart(CWinApp* b)
	{
		return *(int*)((int)b + 172) & 16;
	}

	internal unsafe static int RestoreAutosavedFilesAtRestart(CWinApp* b)
	{
		return *(int*)((int)b + 172) & 32;
	}

	internal unsafe static uint GetApplicationRestartFlags(CWinApp* b)
	{
		return 0u;
	}

	internal unsafe static void* GetApplicationRecoveryParameter(CWinApp* b)
	{
		return null;
	}

	/// <summary>
	/// The recovery ping interval is fixed at 5000 ms.
	/// </summary>
	internal unsafe static uint GetApplicationRecoveryPingInterval(CWinApp* b)
	{
		return 5000u;
	}

	internal unsafe static COleMessageFilter* AfxOleGetMessageFilter()
	{
		return (COleMessageFilter*)(*(int*)((int)AfxGetThread() + 64));
	}

	internal unsafe static HWND__* GetWndSafeHwnd(CWnd* b)
	{
		HWND__* result;
		if (b == null)
		{
			result = null;
		}
		else
		{
			result = (HWND__*)(*(int*)((int)b + 32));
		}
		return result;
	}

	internal unsafe static int SendWindowMessage1(CWnd* b, uint message, uint wParam, int lParam)
	{
		return SendMessageW((HWND__*)(*(int*)((int)b + 32)), message, wParam, lParam);
	}

	internal unsafe static int SendWindowMessage2(CWnd* b, uint message, uint wParam, int lParam)
	{
		return SendMessageW((HWND__*)(*(int*)((int)b + 32)), message, wParam, lParam);
	}

	internal unsafe static int PostWindowMessage(CWnd* b, uint message, uint wParam, int lParam)
	{
		return PostMessageW((HWND__*)(*(int*)((int)b + 32)), message, wParam, lParam);
	}

	internal unsafe static void UpdateWnd(CWnd* b)
	{
		UpdateWindow((HWND__*)(*(int*)((int)b + 32)));
	}

	internal unsafe static void EnableBusyDialog(COleMessageFilter* b, int bEnableBusy)
	{
		*(int*)((int)b + 40) = bEnableBusy;
	}

	internal unsafe static void EnableNotRespondingDialog(COleMessageFilter* b, int bEnableNotResponding)
	{
		*(int*)((int)b + 44) = bEnableNotResponding;
	}

	internal static void SetCount(int iCount)
	{
		s_count = iCount;
	}

	internal static void SetListRequired(int bListRequired)
	{
		s_listRequired = bListRequired;
	}

	internal unsafe static AppParam* GetAppParam(ClientApp* b)
	{
		return (AppParam*)(*(int*)((int)b + 212));
	}

	[SpecialName]
	internal unsafe static std._Exception_ptr* CopyExceptionPtr(std._Exception_ptr* b, std._Exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy(b, _Rhs);
		return b;
	}

	/// <summary>
	/// The count is in characters and is doubled into bytes, as in wmemmove.
	/// </summary>
	internal unsafe static char* MoveChars(char* _First1, char* _First2, uint _Count)
	{
		return (char*)memmove(_First1, _First2, _Count << 1);
	}

	internal unsafe static void AssignChar(char* _Left, char* _Right)
	{
		*(short*)_Left = *(short*)_Right;
	}

	internal unsafe static void AdoptIterator(std._Iterator_base12* b, std._Container_base12* _Parent)
	{
		// A null container leaves the iterator as it was.
		if (_Parent != null)
		{
			*(int*)b = *(int*)_Parent;
		}
	}

	[SpecialName]
	internal unsafe static std.wr* AssignWr(std.wr* b, std.wr* _Right)
	{
		return b;
	}

	internal unsafe static void DestroyRuntimeError(std.runtime_error* b)
	{
		ExceptionDestruct((std.exception*)b);
	}

	[SpecialName]
	internal unsafe static std.locale* CopyLocale(std.locale* b, std.locale* _Right)
	{
		// The new locale shares the same implementation pointer as _Right. LocaleIncref is called on that
		// pointer right after.
		int _Newp = *(int*)_Right;
		*(int*)b = _Newp;
		LocaleIncref(_Newp);
		return b;
	}

	internal unsafe static void DestroySystemError(std.system_error* b)
	{
		ExceptionDestruct((std.exception*)b);
	}

	internal unsafe static void DestroyIosFailure(std.ios_base.failure* b)
	{
		ExceptionDestruct((std.exception*)b);
	}

	internal unsafe static AFX_MSGMAP* GetClientAppMessageMap(ClientApp* b)
	{
		return ClientAppGetThisMessageMap();
	}

	internal unsafe static int RunClientAppThread(ClientApp* b)
	{
		return WinThreadRun((CWinThread*)(*(int*)((int)b + 32)));
	}

	internal static int ShutdownHandler(uint dwType)
	{
		// After ClientAppShutdown runs, the handler waits 20 seconds before reporting the event as handled.
		// dwType is not looked at.
		ClientAppShutdown();
		Sleep(20000u);
		return 1;
	}

	internal unsafe static int GetMaskedAppFlag(ClientApp* b)
	{
		int trayId = AppParamGetTrayMask(*(int*)((int)b + 212));
		return *(int*)((int)b + 220) & trayId;
	}

	internal unsafe static int QueryFirstState(ClientApp* b)
	{
		return ClientAppQueryFirstState();
	}

	internal unsafe static int QuerySecondState(ClientApp* b)
	{
		return ClientAppQuerySecondState();
	}

	[SpecialName]
	internal unsafe static std.wstring* CopyWString(std.wstring* b, std.wstring* _Right)
	{
		// The target is first made a valid empty inline string (capacity 7, size 0, terminator) so
		// that WstringAssign assigns into a consistent object. uint.MaxValue asks for the whole of _Right.
		*(int*)((int)b + 20) = 7;
		*(int*)((int)b + 16) = 0;
		*(short*)b = 0;
		WstringAssign(b, _Right, 0u, uint.MaxValue);
		return b;
	}

	internal unsafe static void TidyWString(std.wstring* b)
	{
		// A capacity of 8 or more means the text lives on the heap. Smaller strings sit in the
		// 8-character inline buffer, which is never freed.
		if (8u <= (uint)(*(int*)((int)b + 20)))
		{
			delete((void*)(*(int*)b));
		}
		*(int*)((int)b + 20) = 7;
		*(int*)((int)b + 16) = 0;
		*(short*)b = 0;
	}

	internal unsafe static uint WStringSize(std.wstring* b)
	{
		return (uint)(*(int*)((int)b + 16));
	}

	internal unsafe static ATL.IAtlStringMgr* GetStringManager()
	{
		return AfxGetStringManager();
	}

	[SpecialName]
	internal unsafe static std.allocator_char* AssignYc(std.allocator_char* b, std.allocator_char* _Right)
	{
		return b;
	}

	internal unsafe static std._String_val_wchar_t* InitYi(std._String_val_wchar_t* b, std.allocator_wchar_t* _Al)
	{
		return b;
	}

	internal unsafe static void DestroyYi(std._String_val_wchar_t* b)
	{
	}

	[SpecialName]
	internal unsafe static std.allocator_wchar_t* AssignYe(std.allocator_wchar_t* b, std.allocator_wchar_t* _Right)
	{
		return b;
	}

	/// <summary>
	/// The terminator goes at index _Newsize, so the buffer must hold _Newsize + 1 characters. For
	/// size 3, a zero is written 6 bytes in.
	/// </summary>
	internal unsafe static void SetWStringEnd(std.wstring* b, uint _Newsize)
	{
		*(int*)((int)b + 16) = (int)_Newsize;
		char* ptr;
		if (8u <= (uint)(*(int*)((int)b + 20)))
		{
			ptr = (char*)(*(int*)b);
		}
		else
		{
			ptr = (char*)b;
		}
		*(short*)((int)(_Newsize * 2u) + (int)ptr) = 0;
	}

	internal unsafe static void DeallocateChars(std.allocator_wchar_t* b, char* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static uint WStringMaxSize(std.wstring* b)
	{
		return 2147483646u;
	}

	internal unsafe static char* AllocateChars(std.allocator_wchar_t* b, uint _Count)
	{
		return StdAllocateChars(_Count, null);
	}

	internal unsafe static uint CharAllocatorMaxSize(std.allocator_wchar_t* b)
	{
		return 2147483647u;
	}

	internal unsafe static void* @new(uint size, void* _Where)
	{
		return _Where;
	}

	internal unsafe static void delete(void* b, void* _Where)
	{
	}

	internal unsafe static void RegisterStaticCleanup6()
	{
		_atexit_m(&DestroyEapQueryStatics);
	}

	internal unsafe static void AdoptIteratorBase(std._Iterator_base0* b, void* _Parent)
	{
	}

	internal unsafe static void InitEapQuery(EapQuery* b, uint authorId, byte eapType, uint vendorId, uint vendorType, QUERY_EAP_DLL_TYPE dllType)
	{
		*(int*)((int)b + 16) = (int)authorId;
		*(byte*)((int)b + 4) = eapType;
		*(int*)((int)b + 8) = (int)vendorId;
		*(int*)((int)b + 12) = (int)vendorType;
		*(int*)((int)b + 20) = (int)dllType;
	}

	internal unsafe static uint SupplicantCount(std.vector_SUPPLICANT_INFO_t* b)
	{
		// Count and capacity are byte distances divided by the 16-byte element size: 64 bytes
		// apart means 4 elements.
		return (uint)(*(int*)((int)b + 4) - *(int*)b >> 4);
	}

	internal unsafe static void PushBackSupplicant(std.vector_SUPPLICANT_INFO_t* b, SUPPLICANT_INFO_t* _Val)
	{
		// _Val may point into this vector's own storage. Its index is taken before any growth,
		// because growing can move the storage. The element is then read again at that index in
		// the new block.
		uint num = (uint)(*(int*)((int)b + 4));
		if (((uint)_Val < num) && ((uint)(*(int*)b) <= (uint)_Val))
		{
			// The index is in elements of 16 bytes: an address 48 bytes past the start gives index
			// 3.
			uint num2 = (uint)((int)_Val - *(int*)b >> 4);
			if (num == *(int*)((int)b + 8))
			{
				SupplicantVectorReserve(b, 1u);
			}
			ConstructSupplicant((std.allocator_SUPPLICANT_INFO_t*)((int)b + 12), (SUPPLICANT_INFO_t*)(*(int*)((int)b + 4)), (SUPPLICANT_INFO_t*)((int)(num2 * 16u) + *(int*)b));
			*(int*)((int)b + 4) = *(int*)((int)b + 4) + 16;
		}
		else
		{
			if (num == *(int*)((int)b + 8))
			{
				SupplicantVectorReserve(b, 1u);
			}
			ConstructSupplicantMoved((std.allocator_SUPPLICANT_INFO_t*)((int)b + 12), (SUPPLICANT_INFO_t*)(*(int*)((int)b + 4)), _Val);
			*(int*)((int)b + 4) = *(int*)((int)b + 4) + 16;
		}
	}

	internal unsafe static std.vector_SUPPLICANT_INFO_t_iterator* SupplicantBegin(std.vector_SUPPLICANT_INFO_t* b, std.vector_SUPPLICANT_INFO_t_iterator* result)
	{
		*(int*)result = *(int*)b;
		return result;
	}

	internal unsafe static std.vector_SUPPLICANT_INFO_t_iterator* SupplicantEnd(std.vector_SUPPLICANT_INFO_t* b, std.vector_SUPPLICANT_INFO_t_iterator* result)
	{
		*(int*)result = *(int*)((int)b + 4);
		return result;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsInsideSupplicants(std.vector_SUPPLICANT_INFO_t* b, SUPPLICANT_INFO_t* _Ptr)
	{
		// The range is half-open: the first element counts as inside, the end address does not.
		return ((uint)_Ptr < (uint)(*(int*)((int)b + 4))) && ((uint)(*(int*)b) <= (uint)_Ptr);
	}

	internal unsafe static void DestroySupplicantRange(std.vector_SUPPLICANT_INFO_t* b, SUPPLICANT_INFO_t* _First, SUPPLICANT_INFO_t* _Last)
	{
	}

	internal unsafe static uint SupplicantCapacity(std.vector_SUPPLICANT_INFO_t* b)
	{
		return (uint)(*(int*)((int)b + 8) - *(int*)b >> 4);
	}

	internal unsafe static uint SupplicantMaxSize(std.vector_SUPPLICANT_INFO_t* b)
	{
		return 268435455u;
	}

	internal unsafe static void DestroySupplicants(std.vector_SUPPLICANT_INFO_t* b, SUPPLICANT_INFO_t* _First, SUPPLICANT_INFO_t* _Last)
	{
		SUPPLICANT_INFO_t* ptr = _First;
		// An empty range touches nothing. Otherwise each 16-byte element is passed to SupplicantAllocatorDestroy in
		// order.
		if (_First != _Last)
		{
			std.vector_SUPPLICANT_INFO_t* ptr2 = (std.vector_SUPPLICANT_INFO_t*)((int)b + 12);
			do
			{
				SupplicantAllocatorDestroy((std.allocator_SUPPLICANT_INFO_t*)ptr2, ptr);
				ptr = (SUPPLICANT_INFO_t*)((int)ptr + 16);
			}
			while (ptr != _Last);
		}
	}

	internal unsafe static uint CalculateSupplicantGrowth(std.vector_SUPPLICANT_INFO_t* b, uint _Count)
	{
		// Growth adds half the current capacity: capacity 10 becomes 15. If that would pass the
		// maximum of 268435455 elements it gives 0. Either way a larger requested count wins.
		uint result = (uint)(*(int*)((int)b + 8) - *(int*)b >> 4);
		uint num = result >> 1;
		uint num2;
		// This test is written as a subtraction so the check itself cannot overflow.
		if (268435455u - num < result)
		{
			num2 = 0u;
		}
		else
		{
			num2 = num + result;
		}
		uint num3 = num2;
		if (num2 < _Count)
		{
			num3 = _Count;
		}
		return num3;
	}

	internal unsafe static std.vector_SUPPLICANT_INFO_t_iterator* InitSupplicantIterator(std.vector_SUPPLICANT_INFO_t_iterator* b, SUPPLICANT_INFO_t* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)b = (int)_Parg;
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqual(std.vector_SUPPLICANT_INFO_t_const_iterator* b, std.vector_SUPPLICANT_INFO_t_const_iterator* _Right)
	{
		return *(int*)b != *(int*)_Right;
	}

	internal unsafe static void DeallocateSupplicants(std.allocator_SUPPLICANT_INFO_t* b, SUPPLICANT_INFO_t* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	internal unsafe static SUPPLICANT_INFO_t* AllocateSupplicants(std.allocator_SUPPLICANT_INFO_t* b, uint _Count)
	{
		return StdAllocateSupplicants(_Count, null);
	}

	internal unsafe static uint SupplicantAllocatorMaxSize(std.allocator_SUPPLICANT_INFO_t* b)
	{
		return 268435455u;
	}

	internal unsafe static std.vector_SUPPLICANT_INFO_t_const_iterator* InitSupplicantConstIterator(std.vector_SUPPLICANT_INFO_t_const_iterator* b, SUPPLICANT_INFO_t* _Parg, std._Container_base0* _Pvector)
	{
		*(int*)b = (int)_Parg;
		return b;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqual(std.vector_SUPPLICANT_INFO_t_const_iterator* b, std.vector_SUPPLICANT_INFO_t_const_iterator* _Right)
	{
		return *(int*)b == *(int*)_Right;
	}

	internal unsafe static void CopyConstIterator(std.vector_SUPPLICANT_INFO_t_const_iterator* b, std.vector_SUPPLICANT_INFO_t_const_iterator* _Right)
	{
	}

	internal unsafe static SUPPLICANT_INFO_t* ForwardSupplicant(SUPPLICANT_INFO_t* _Val)
	{
		return _Val;
	}

	internal unsafe static void ConstructSupplicant(std.allocator_SUPPLICANT_INFO_t* _Alval, SUPPLICANT_INFO_t* _Pdest, SUPPLICANT_INFO_t* _Src)
	{
		SUPPLICANT_INFO_t* ptr = _Pdest;
		bool flag = false;
		try
		{
			// A null destination constructs nothing. The matching placement delete in finally is a
			// no-op that only runs if SupplicantInfoCopy throws.
			if (_Pdest == null)
			{
				flag = true;
				return;
			}
			SupplicantInfoCopy(_Pdest, _Src);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr, _Pdest);
			}
		}
	}

	internal unsafe static void ConstructSupplicantMoved(std.allocator_SUPPLICANT_INFO_t* _Alval, SUPPLICANT_INFO_t* _Pdest, SUPPLICANT_INFO_t* _Src)
	{
		void* ptr = _Pdest;
		SUPPLICANT_INFO_t* ptr2 = _Pdest;
		bool flag = false;
		try
		{
			if (_Pdest == null)
			{
				flag = true;
				return;
			}
			SupplicantInfoCopy(_Pdest, _Src);
			flag = true;
		}
		finally
		{
			if (!flag)
			{
				delete(ptr2, ptr);
			}
		}
	}

	internal unsafe static SUPPLICANT_INFO_t* UninitializedMoveSupplicants(SUPPLICANT_INFO_t* _First, SUPPLICANT_INFO_t* _Last, SUPPLICANT_INFO_t* _Dest)
	{
		return SupplicantUninitializedMove(_First, _Last, _Dest, default(std._Nonscalar_ptr_iterator_tag));
	}
}
