/*
 * Flat static helpers that act on raw pointers to native ATL-style structures: critical sections,
 * BSTR and VARIANT holders, registry keys, parse buffers, callback thunks, windows and module
 * lifetime. Each helper takes the struct pointer as its first argument and reads or writes fields
 * at fixed byte offsets. The assumed layouts (for example the safe-delete flag at offset 24 and
 * the module lock count at offset 8) must therefore match every other user of these structs. Most
 * failures come back as HRESULT-style ints, while a few helpers throw through AtlThrow or the Afx
 * throw helpers. The Construct helpers zero the pointer slot that the matching Assign, Attach,
 * Detach and Destroy helpers later read, so they must run first.
 */
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Copies with wcsncpy_s and maps its errno-style result. A result of 0 or 80 is passed back
	/// unchanged. A result of 22, 34 or any code not listed raises the invalid-argument exception,
	/// and the default branch returns 0 if that throw returns.
	/// </summary>
	internal unsafe static int CheckedWcsncpy(char* _Dest, uint _SizeInChars, char* _Source, uint _Count)
	{
		int num = wcsncpy_s(_Dest, _SizeInChars, _Source, _Count);
		switch (num)
		{
		case 0:
		case 80:
			return num;
		case 12:
			AfxThrowMemoryException();
			AfxThrowInvalidArgException();
			return num;
		case 22:
		case 34:
			AfxThrowInvalidArgException();
			return num;
		default:
			AfxThrowInvalidArgException();
			return 0;
		}
	}

	/// <summary>
	/// Releases nothing: the critical section stays initialized after this call.
	/// </summary>
	internal unsafe static void CriticalSectionDispose(ATL.CComCriticalSection* _pThis)
	{
	}

	internal unsafe static int CriticalSectionLock(ATL.CComCriticalSection* _pThis)
	{
		// Casts the struct pointer directly, so the critical section must sit at offset 0. The
		// result is always 0.
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)_pThis);
		return 0;
	}

	internal unsafe static int CriticalSectionUnlock(ATL.CComCriticalSection* _pThis)
	{
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)_pThis);
		return 0;
	}

	/// <summary>
	/// Uses a spin count of 0. On failure it turns GetLastError into an HRESULT with the same
	/// formula as HResultFromWin32.
	/// </summary>
	internal unsafe static int CriticalSectionInit(ATL.CComCriticalSection* _pThis)
	{
		uint num = 0u;
		if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)_pThis, 0u) == 0)
		{
			num = GetLastError();
			uint num2;
			// Only positive codes are rewrapped. Zero, or a value whose top bit is already set,
			// passes through unchanged.
			if ((int)num > 0)
			{
				num2 = (num & 0xFFFF) | 2147942400u;
			}
			else
			{
				num2 = num;
			}
			return (int)num2;
		}
		return 0;
	}

	/// <summary>
	/// The byte at offset 24 records that initialization happened. Clearing it before the delete
	/// makes a second Term call a no-op, so DeleteCriticalSection runs at most once per
	/// initialization.
	/// </summary>
	internal unsafe static void SafeDeleteCriticalSectionTerm(ATL.CComSafeDeleteCriticalSection* _pThis)
	{
		if (*(sbyte*)((int)_pThis + 24) != 0)
		{
			*(sbyte*)((int)_pThis + 24) = 0;
			DeleteCriticalSection((_RTL_CRITICAL_SECTION*)_pThis);
		}
	}

	/// <summary>
	/// Sets the offset-24 flag on every path that does not return a negative code, which lets
	/// SafeDeleteCriticalSectionTerm know there is a section to delete.
	/// </summary>
	internal unsafe static int SafeDeleteCriticalSectionInit(ATL.CComSafeDeleteCriticalSection* _pThis)
	{
		uint num = 0u;
		if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)_pThis, 0u) == 0)
		{
			num = GetLastError();
			int result = (int)num <= 0 ? (int)num : ((int)num & 0xFFFF) | -2147024896;
			if (result < 0)
			{
				return result;
			}
		}
		*(sbyte*)((int)_pThis + 24) = 1;
		return 0;
	}

	internal unsafe static int SafeDeleteCriticalSectionLock(ATL.CComSafeDeleteCriticalSection* _pThis)
	{
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)_pThis);
		return 0;
	}

	internal unsafe static HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* _pThis)
	{
		// The module instance handle is stored at offset 4.
		return *(HINSTANCE__**)((int)_pThis + 4);
	}

	internal static int HResultFromLastError()
	{
		uint num = GetLastError();
		// Example: a last error of 5 becomes (5 & 0xFFFF) | 0x80070000 = 0x80070005, which is
		// negative when read as int.
		return (int)((int)num <= 0 ? num : (num & 0xFFFF) | 2147942400u);
	}

	internal static int HResultFromWin32(uint nError)
	{
		// Example: nError 2 gives 0x80070002, which is -2147024894 as int. An nError of 0 stays 0,
		// so it still reads as success.
		return (int)((int)nError <= 0 ? nError : (nError & 0xFFFF) | 2147942400u);
	}

	/// <summary>
	/// Zeroes the interface pointer slot so that later assignment or release code sees null rather
	/// than garbage.
	/// </summary>
	internal unsafe static ATL.CComPtr_IDispatch* InitializePointerHolder(ATL.CComPtr_IDispatch* _this)
	{
		*(int*)_this = 0;
		return _this;
	}

	internal unsafe static ATL.CComBSTR* ConstructComBstr(ATL.CComBSTR* _this)
	{
		*(int*)_this = 0;
		return _this;
	}

	/// <summary>
	/// A negative size throws. A size of 0 leaves a null BSTR with no allocation. Otherwise
	/// SysAllocStringLen with a null source allocates nSize characters without copying any text
	/// into them.
	/// </summary>
	internal unsafe static ATL.CComBSTR* ConstructComBstr(ATL.CComBSTR* _this, int nSize)
	{
		if (nSize < 0)
		{
			AtlThrow(-2147024809);
		}
		if (nSize == 0)
		{
			*(int*)_this = 0;
		}
		else
		{
			char* ptr = SysAllocStringLen(null, (uint)nSize);
			*(int*)_this = (int)ptr;
			if (ptr == null)
			{
				AtlThrow(-2147024882);
			}
		}
		return _this;
	}

	/// <summary>
	/// A null source gives a null BSTR. Otherwise the string is copied up to its terminator.
	/// </summary>
	internal unsafe static ATL.CComBSTR* ConstructComBstr(ATL.CComBSTR* _this, char* pSrc)
	{
		if (pSrc == null)
		{
			*(int*)_this = 0;
		}
		else
		{
			char* ptr = SysAllocString(pSrc);
			*(int*)_this = (int)ptr;
			if (ptr == null)
			{
				AtlThrow(-2147024882);
			}
		}
		return _this;
	}

	internal unsafe static ATL.CComBSTR* AssignComBstr(ATL.CComBSTR* _this, char* pSrc)
	{
		char* ptr = (char*)*(int*)_this;
		// Assigning the string already held is a no-op; without this check the string would be
		// freed and then copied from freed memory.
		if (pSrc != ptr)
		{
			SysFreeString(ptr);
			if (pSrc != null)
			{
				char* ptr3 = SysAllocString(pSrc);
				*(int*)_this = (int)ptr3;
				if (ptr3 == null)
				{
					AtlThrow(-2147024882);
				}
			}
			else
			{
				*(int*)_this = 0;
			}
		}
		return _this;
	}

	internal unsafe static uint GetComBstrLength(ATL.CComBSTR* _this)
	{
		// SysStringLen reports 0 for a null BSTR, so an empty holder reads as length 0.
		return SysStringLen(*(int*)_this);
	}

	internal unsafe static char* GetComBstrValue(ATL.CComBSTR* _this)
	{
		return (char*)*(int*)_this;
	}

	/// <summary>
	/// Lets a callee write a new BSTR straight into the slot. Any string already held is not freed
	/// here, so writing through this address while the slot is non-null loses that string.
	/// </summary>
	internal unsafe static char** GetComBstrAddress(ATL.CComBSTR* _this)
	{
		return (char**)_this;
	}

	/// <summary>
	/// Takes ownership of src without copying it. The old string is freed unless it is the same
	/// pointer, which avoids freeing the string being attached.
	/// </summary>
	internal unsafe static void AttachComBstr(ATL.CComBSTR* _this, char* src)
	{
		char* ptr = (char*)*(int*)_this;
		if (ptr != src)
		{
			SysFreeString(ptr);
			*(int*)_this = (int)src;
		}
	}

	/// <summary>
	/// Hands ownership to the caller. Zeroing the slot keeps a later free or Attach from releasing
	/// the returned string.
	/// </summary>
	internal unsafe static char* DetachComBstr(ATL.CComBSTR* _this)
	{
		char* result = (char*)*(int*)_this;
		*(int*)_this = 0;
		return result;
	}

	internal unsafe static void DestroyComVariant(ATL.CComVariant* _pThis)
	{
		VariantClear((tagVARIANT*)_pThis);
	}

	/// <summary>
	/// Clears the previous content first and throws if that fails. It then writes type tag 8 at
	/// offset 0 and the new string at offset 8.
	/// </summary>
	internal unsafe static ATL.CComVariant* AssignComVariantString(ATL.CComVariant* _pThis, char* lpszSrc)
	{
		int num = VariantClear((tagVARIANT*)_pThis);
		if (num < 0)
		{
			AtlThrow(num);
		}
		*(short*)_pThis = 8;
		// A null lpszSrc yields a null payload with tag 8 and no throw, because the failure branch
		// requires a non-null source.
		char* ptr = SysAllocString(lpszSrc);
		*(char**)((int)_pThis + 8) = ptr;
		if (ptr == null && lpszSrc != null)
		{
			*(short*)_pThis = 10;
			*(int*)((int)_pThis + 8) = -2147024882;
			AtlThrow(-2147024882);
		}
		return _pThis;
	}

	internal unsafe static int ClearComVariant(ATL.CComVariant* _pThis)
	{
		return VariantClear((tagVARIANT*)_pThis);
	}

	internal unsafe static void ClearComVariantOrThrow(ATL.CComVariant* _pThis)
	{
		// Throws only for a negative result. Non-negative codes are ignored.
		int num = VariantClear((tagVARIANT*)_pThis);
		if (num < 0)
		{
			AtlThrow(num);
		}
	}

	internal unsafe static uint InterlockedDecrementUnsigned(int* p)
	{
		// The interlocked result is reinterpreted as unsigned, so a count that drops to -1 returns
		// 0xFFFFFFFF.
		return (uint)InterlockedDecrement(p);
	}

	/// <summary>
	/// A plain read-modify-write without interlocking. Concurrent callers can lose updates.
	/// </summary>
	internal unsafe static uint SingleThreadIncrement(int* p)
	{
		int num = *p;
		*p = num + 1;
		return (uint)*p;
	}

	internal unsafe static uint SingleThreadDecrement(int* p)
	{
		int num = *p;
		*p = num + -1;
		return (uint)*p;
	}

	internal unsafe static int IsIUnknownGuid(_GUID* rguid1)
	{
		// Compares the GUID as four 32-bit words against fixed values and returns 1 only if all
		// four match.
		if (*(int*)rguid1 == 0 && *(int*)((int)rguid1 + 4) == 0 && *(int*)((int)rguid1 + 8) == 192 && *(int*)((int)rguid1 + 12) == 1174405120)
		{
			return 1;
		}
		return 0;
	}

	internal unsafe static void AddCreateWndData(ATL.CAtlWinModule* _pThis, ATL._AtlCreateWndData* pData, void* pObject)
	{
		AtlWinModuleAddCreateWndData((ATL._ATL_WIN_MODULE70*)_pThis, pData, pObject);
	}

	internal unsafe static void* ExtractCreateWndData(ATL.CAtlWinModule* _pThis)
	{
		return AtlWinModuleExtractCreateWndData((ATL._ATL_WIN_MODULE70*)_pThis);
	}

	internal unsafe static void RegisterModuleTermination()
	{
		// Registers DestroyAtlModuleStatic with the managed atexit list so that module teardown
		// runs at exit.
		_atexit_m(&DestroyAtlModuleStatic);
	}

	internal unsafe static void TermAtlModule(ATL.CAtlModule* _pThis)
	{
		AtlModuleTerm(_pThis);
	}

	internal unsafe static int LockAtlModule(ATL.CAtlModule* _pThis)
	{
		// The module lock count lives at offset 8 and is changed only through interlocked calls.
		return InterlockedIncrement((int*)((int)_pThis + 8));
	}

	internal unsafe static int UnlockAtlModule(ATL.CAtlModule* _pThis)
	{
		return InterlockedDecrement((int*)((int)_pThis + 8));
	}

	internal unsafe static int GetAtlModuleLockCount(ATL.CAtlModule* _pThis)
	{
		// A plain read without interlocking, so the value can be stale by the time the caller uses
		// it.
		return *(int*)((int)_pThis + 8);
	}

	/// <summary>
	/// Copies lp into lpDest, doubling every single quote, and writes at most destSizeInChars - 1
	/// characters plus a terminator. Example: size 5 and "a'b" write 'a' (num 1), then the quote
	/// and its double (num 2, then 3), then 'b' (num 4), then stop with "a''b" and a NUL. A size of
	/// 0 writes nothing. A size of 1 writes only the terminator.
	/// </summary>
	internal unsafe static void EscapeSingleQuotes(char* lpDest, uint destSizeInChars, char* lp)
	{
		if (destSizeInChars == 0)
		{
			return;
		}
		uint num = 0u;
		if (num < destSizeInChars - 1)
		{
			while (true)
			{
				char c = *lp;
				if (c == '\0')
				{
					break;
				}
				*lpDest = c;
				// Pointers advance by 2 bytes, which is one UTF-16 character.
				lpDest = (char*)((int)lpDest + 2);
				// The doubled quote is written only if room remains. When it is not written, num
				// still counts the extra slot.
				if (*lp == '\'' && ++num < destSizeInChars - 1)
				{
					*lpDest = '\'';
					lpDest = (char*)((int)lpDest + 2);
				}
				lp = (char*)((int)lp + 2);
				if (++num >= destSizeInChars - 1)
				{
					break;
				}
			}
		}
		*lpDest = '\0';
	}

	/// <summary>
	/// Returns a pointer to the character after the first character of p1 that also appears in p2,
	/// not to the match itself. Example: p1 "ab=c" with p2 "=" returns a pointer to "c". The result
	/// is null when there is no match or when either string is null or empty.
	/// </summary>
	internal unsafe static char* FindOneOf(char* p1, char* p2)
	{
		while (p1 != null && *p1 != '\0')
		{
			for (char* ptr = p2; ptr != null && *ptr != '\0'; ptr = CharNextW(ptr))
			{
				if (*p1 == *ptr)
				{
					return CharNextW(p1);
				}
			}
			p1 = CharNextW(p1);
		}
		return null;
	}

	internal unsafe static void InitializeModuleStub(ATL._ATL_MODULE70* pM)
	{
	}

	internal unsafe static int UpdateRegistryFromResourceD(ATL.CComModule* _pThis, char* lpszRes, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
	{
		// Both D overloads return a fixed failure code without touching the registry. Only the S
		// overloads do any work.
		return -2147467259;
	}

	internal unsafe static int UpdateRegistryFromResourceD(ATL.CComModule* _pThis, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
	{
		return -2147467259;
	}

	internal unsafe static int UpdateRegistryFromResourceS(ATL.CComModule* _pThis, char* lpszRes, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
	{
		return AtlModuleUpdateRegistryFromResourceS((ATL.CAtlModule*)_pThis, lpszRes, bRegister, pMapEntries);
	}

	internal unsafe static int UpdateRegistryFromResourceS(ATL.CComModule* _pThis, uint nResID, int bRegister, ATL._ATL_REGMAP_ENTRY* pMapEntries)
	{
		return AtlModuleUpdateRegistryFromResourceS((ATL.CAtlModule*)_pThis, nResID, bRegister, pMapEntries);
	}

	/// <summary>
	/// Reason 1 is a load. The s_atlInitFailed flag makes the load return 0 before any init. If init fails, the
	/// module is torn down and the load is refused. Reason 0 tears down. Every other reason returns
	/// 1.
	/// </summary>
	internal unsafe static int ComModuleDllMain(ATL.CComModule* _pThis, HINSTANCE__* hInstance, uint dwReason, void* reserved, ATL._ATL_OBJMAP_ENTRY30* pObjMap, _GUID* pLibID)
	{
		if (dwReason == 1)
		{
			if (s_atlInitFailed)
			{
				return 0;
			}
			// A negative init result triggers ComModuleTerm before the load is refused, so
			// partially initialized state is torn down.
			if (ComModuleInit(_pThis, pObjMap, hInstance, pLibID) < 0)
			{
				ComModuleTerm(_pThis);
				return 0;
			}
		}
		else if (dwReason == 0)
		{
			ComModuleTerm(_pThis);
		}
		return 1;
	}

	internal unsafe static void TermComModule(ATL.CAtlModuleT_CComModule* pM)
	{
		AtlModuleTerm((ATL.CAtlModule*)pM);
	}

	/// <summary>
	/// Stores the key handle at offset 0, a second field at offset 4, and the transaction manager
	/// pointer at offset 8. Only the manager pointer is taken from the caller.
	/// </summary>
	internal unsafe static ATL.CRegKey* ConstructRegKey(ATL.CRegKey* _this, ATL.CAtlTransactionManager* pTM)
	{
		*(int*)_this = 0;
		*(int*)((int)_this + 4) = 0;
		*(ATL.CAtlTransactionManager**)((int)_this + 8) = pTM;
		return _this;
	}

	/// <summary>
	/// Discards the RegCloseKey result. CloseRegKey returns it instead. Both clear the handle and
	/// the offset-4 field, so a repeat call does nothing.
	/// </summary>
	internal unsafe static void DestroyRegKey(ATL.CRegKey* _this)
	{
		HKEY__* ptr = *(HKEY__**)_this;
		if (ptr != null)
		{
			RegCloseKey(ptr);
			*(int*)_this = 0;
		}
		*(int*)((int)_this + 4) = 0;
	}

	internal unsafe static HKEY__* GetRegKeyHandle(ATL.CRegKey* _this)
	{
		return *(HKEY__**)_this;
	}

	internal unsafe static int DeleteRegValue(ATL.CRegKey* _this, char* lpszValue)
	{
		return RegDeleteValueW(*(HKEY__**)_this, lpszValue);
	}

	internal unsafe static int CloseRegKey(ATL.CRegKey* _this)
	{
		// Stays 0 when there is no open handle, so closing an already closed key reports success.
		int result = 0;
		HKEY__* ptr = *(HKEY__**)_this;
		if (ptr != null)
		{
			result = RegCloseKey(ptr);
			*(int*)_this = 0;
		}
		*(int*)((int)_this + 4) = 0;
		return result;
	}

	internal unsafe static int SetRegStringValue(ATL.CRegKey* _this, char* pszValueName, char* pszValue, uint dwType)
	{
		// Returns 13 for a null value without calling the registry.
		if (pszValue == null)
		{
			return 13;
		}
		// The byte count includes the terminator: "abc" gives 3 * 2 + 2 = 8 bytes.
		return RegSetValueExW(*(HKEY__**)_this, pszValueName, 0u, dwType, (byte*)pszValue, (uint)(lstrlenW(pszValue) * 2 + 2));
	}

	internal unsafe static int SetRegMultiStringValue(ATL.CRegKey* _this, char* pszValueName, char* pszValue)
	{
		if (pszValue == null)
		{
			return 13;
		}
		// Walks the NUL-separated strings until it reaches an empty one, which is the final
		// terminator, and totals their sizes in bytes. Example: "a\0bc\0\0" adds 4 + 6 + 2 = 12
		// bytes. The registry call uses type 7.
		char* ptr = pszValue;
		uint num = 0u;
		uint num3;
		uint num2;
		do
		{
			num2 = (uint)((lstrlenW(ptr) + 1) * 2);
			ptr = (char*)(int)(num2 + (uint)(int)ptr);
			num3 = num2 + num;
			num = num3;
		}
		while (num2 != 2);
		return RegSetValueExW(*(HKEY__**)_this, pszValueName, 0u, 7u, (byte*)pszValue, num3);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool KeysEqualIgnoreCase(char* k1, char* k2)
	{
		// Case-insensitive comparison through lstrcmpiW. A result of 0 means equal.
		return lstrcmpiW(k1, k2) == 0;
	}

	internal unsafe static int RegParserGenerateError(ATL.CRegParser* _pThis, uint errorId)
	{
		// errorId is ignored, and the same fixed code is always returned.
		return -2147352567;
	}

	/// <summary>
	/// Fields are the used count at 0, the capacity in characters at 4, and the buffer at 8. A
	/// requested capacity below 100 becomes 1000. Example: nInitial 50 allocates 1000 characters,
	/// which is 2000 bytes.
	/// </summary>
	internal unsafe static ATL.CRegParser.CParseBuffer* ConstructParseBuffer(ATL.CRegParser.CParseBuffer* _pThis, int nInitial)
	{
		if (nInitial < 100)
		{
			nInitial = 1000;
		}
		*(int*)_pThis = 0;
		*(int*)((int)_pThis + 4) = nInitial;
		// The byte size is computed in 64 bits, so a capacity whose doubled size exceeds 32 bits
		// yields a null buffer instead of a truncated allocation.
		ulong num = (uint)nInitial * 2uL;
		void* n;
		if (num <= uint.MaxValue)
		{
			n = CoTaskMemAlloc((uint)num);
		}
		else
		{
			n = null;
		}
		*(void**)((int)_pThis + 8) = n;
		// When allocation fails the buffer is null, but the capacity stays recorded.
		if (n != null)
		{
			*(char*)n = '\0';
		}
		return _pThis;
	}

	internal unsafe static void DestroyParseBuffer(ATL.CRegParser.CParseBuffer* _pThis)
	{
		CoTaskMemFree(*(void**)((int)_pThis + 8));
	}

	internal unsafe static int AddCharToParseBuffer(ATL.CRegParser.CParseBuffer* _pThis, char* pch)
	{
		return ParseBufferAddString(_pThis, pch, 1);
	}

	/// <summary>
	/// Hands the CoTaskMem buffer to the caller and zeroes all three fields, so a later
	/// DestroyParseBuffer frees null.
	/// </summary>
	internal unsafe static char* DetachParseBuffer(ATL.CRegParser.CParseBuffer* _pThis)
	{
		char* result = *(char**)((int)_pThis + 8);
		*(int*)((int)_pThis + 8) = 0;
		*(int*)_pThis = 0;
		*(int*)((int)_pThis + 4) = 0;
		return result;
	}

	internal unsafe static int RegObjectQueryInterface(ATL.CRegObject* _pThis, _GUID* riid, void** ppvObject)
	{
		// QueryInterface returns a fixed failure code. AddRef and Release below return 1 and 0
		// without keeping any count.
		return -2147467263;
	}

	internal unsafe static uint RegObjectAddRef(ATL.CRegObject* _pThis)
	{
		return 1u;
	}

	internal unsafe static uint RegObjectRelease(ATL.CRegObject* _pThis)
	{
		return 0u;
	}

	/// <summary>
	/// Initializes the safe-delete critical section embedded at offset 16, following the same steps
	/// and flag rule as SafeDeleteCriticalSectionInit.
	/// </summary>
	internal unsafe static int RegObjectFinalConstruct(ATL.CRegObject* _pThis)
	{
		ATL.CComSafeDeleteCriticalSection* _pThis2 = (ATL.CComSafeDeleteCriticalSection*)((int)_pThis + 16);
		uint num = 0u;
		if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)_pThis2, 0u) == 0)
		{
			num = GetLastError();
			int result = (int)num <= 0 ? (int)num : ((int)num & 0xFFFF) | -2147024896;
			if (result < 0)
			{
				return result;
			}
		}
		*(sbyte*)((int)_pThis2 + 24) = 1;
		return 0;
	}

	internal unsafe static void AutoDeleteCriticalSectionTerm(ATL.CComAutoDeleteCriticalSection* _pThis)
	{
		// The initialized flag sits at offset 24 of the section, and it is cleared before the
		// delete so the delete runs only once.
		ATL.CComAutoDeleteCriticalSection* ptr = (ATL.CComAutoDeleteCriticalSection*)((int)_pThis + 24);
		if (*(sbyte*)ptr != 0)
		{
			*(sbyte*)ptr = 0;
			DeleteCriticalSection((_RTL_CRITICAL_SECTION*)_pThis);
		}
	}

	internal unsafe static int RegObjectClearReplacements(ATL.CRegObject* _pThis)
	{
		// Holds the lock at offset 16 while the expansion vector at offset 4 is cleared, and
		// releases it before returning the result.
		ATL.CRegObject* ptr = (ATL.CRegObject*)((int)_pThis + 16);
		EnterCriticalSection((_RTL_CRITICAL_SECTION*)ptr);
		int result = ExpansionVectorClearReplacements((ATL.CExpansionVector*)((int)_pThis + 4));
		LeaveCriticalSection((_RTL_CRITICAL_SECTION*)ptr);
		return result;
	}

	internal static byte HexDigitValue([MarshalAs(UnmanagedType.U2)] char ch)
	{
		int num;
		// The unsigned cast makes characters below '0' wrap to large values, so a single
		// comparison checks both bounds.
		if ((uint)(num = ch - 48) <= 9u)
		{
			return (byte)num;
		}
		if ((uint)(ch - 65) <= 5u)
		{
			// Example: 'B' (66) gives 66 - 55 = 11, and 'f' (102) gives 102 - 87 = 15. Any non-hex
			// character returns 0, which cannot be told apart from '0'.
			return (byte)(ch - 55);
		}
		if ((uint)(ch - 97) <= 5u)
		{
			return (byte)(ch - 87);
		}
		return 0;
	}

	/// <summary>
	/// Returns a pointer to the first occurrence of ch, or null when lpsz is null or ch is absent.
	/// Steps with CharNextW.
	/// </summary>
	internal unsafe static char* FindChar(char* lpsz, [MarshalAs(UnmanagedType.U2)] char ch)
	{
		if (lpsz == null)
		{
			return null;
		}
		char c = *lpsz;
		while (c != '\0')
		{
			if (c == ch)
			{
				return lpsz;
			}
			lpsz = CharNextW(lpsz);
			c = *lpsz;
		}
		return null;
	}

	internal unsafe static ATL.CRegParser* ConstructRegParser(ATL.CRegParser* _this, ATL.CRegObject* pRegObj)
	{
		*(ATL.CRegObject**)((int)_this + 4) = pRegObj;
		*(int*)_this = 0;
		return _this;
	}

	internal unsafe static int IsSpace(ATL.CRegParser* _pThis, [MarshalAs(UnmanagedType.U2)] char ch)
	{
		// Only space, tab, LF and CR count as whitespace. Other Unicode spaces do not.
		switch (ch)
		{
		case '\u0020':
		case '\u0009':
		case '\n':
		case '\r':
			return 1;
		default:
			return 0;
		}
	}

	internal unsafe static IRegistrarBase* ConstructRegistrarBase(IRegistrarBase* _this)
	{
		return _this;
	}

	internal unsafe static ATL.CExpansionVector* ConstructExpansionVector(ATL.CExpansionVector* _this)
	{
		*(int*)_this = 0;
		*(int*)((int)_this + 4) = 0;
		*(int*)((int)_this + 8) = 0;
		return _this;
	}

	internal unsafe static IUnknown* ConstructUnknown(IUnknown* _pThis)
	{
		return _pThis;
	}

	internal unsafe static int GetPerUserRegistration(bool* pbEnabled)
	{
		// A null output pointer returns a fixed error code. Otherwise the static
		// s_perUserRegistration flag is copied out and 0 is returned.
		if (pbEnabled == null)
		{
			return -2147467261;
		}
		*pbEnabled = s_perUserRegistration;
		return 0;
	}

	/// <summary>
	/// Fills a 13-byte block: a constant word at 0, pThis at 4, a constant byte at 8, and at 9 the
	/// address of proc measured from the end of the block. Example: a thunk at 0x1000 and proc at
	/// 0x2000 store 0x2000 - 0x1000 - 13 = 0xFF3.
	/// </summary>
	internal unsafe static int InitStdCallThunk(ATL._stdcallthunk* _this, uint proc, void* pThis)
	{
		*(int*)_this = 69485767;
		*(void**)((int)_this + 4) = pThis;
		*(sbyte*)((int)_this + 8) = -23;
		*(int*)((int)_this + 9) = (int)(proc - (int)_this - 13);
		// The instruction cache is flushed so the processor executes the bytes just written rather
		// than stale ones.
		FlushInstructionCache(GetCurrentProcess(), _this, 13u);
		return 1;
	}

	internal unsafe static void* GetStdCallThunkCode(ATL._stdcallthunk* _this)
	{
		return _this;
	}

	internal unsafe static void* AllocateThunk(uint _nBlockUse)
	{
		// _nBlockUse is ignored.
		return AllocStdCallThunk();
	}

	internal unsafe static void FreeThunk(void* pThunk)
	{
		FreeStdCallThunk(pThunk);
	}

	internal unsafe static ATL.CDynamicStdCallThunk* ConstructDynamicThunk(ATL.CDynamicStdCallThunk* _this)
	{
		*(int*)_this = 0;
		return _this;
	}

	internal unsafe static void DestroyDynamicThunk(ATL.CDynamicStdCallThunk* _this)
	{
		void* ptr = *(void**)_this;
		if (ptr != null)
		{
			FreeStdCallThunk(ptr);
		}
	}

	/// <summary>
	/// Allocates the thunk block on first use and reuses it afterwards. If allocation fails it
	/// returns 0 and leaves the slot null, so a later call tries again.
	/// </summary>
	internal unsafe static int InitDynamicThunk(ATL.CDynamicStdCallThunk* _this, uint proc, void* pThis)
	{
		if (*(int*)_this == 0)
		{
			void* n = AllocStdCallThunk();
			*(void**)_this = n;
			if (n == null)
			{
				return 0;
			}
		}
		ATL._stdcallthunk* ptr = *(ATL._stdcallthunk**)_this;
		*(int*)ptr = 69485767;
		*(void**)((int)ptr + 4) = pThis;
		*(sbyte*)((int)ptr + 8) = -23;
		*(int*)((int)ptr + 9) = (int)(proc - (int)ptr - 13);
		FlushInstructionCache(GetCurrentProcess(), ptr, 13u);
		return 1;
	}

	internal unsafe static void* GetDynamicThunkCode(ATL.CDynamicStdCallThunk* _this)
	{
		return *(void**)_this;
	}

	internal unsafe static ATL.CComObjectRootBase* ConstructObjectRootBase(ATL.CComObjectRootBase* _this)
	{
		*(int*)_this = 0;
		return _this;
	}

	internal unsafe static void ObjectRootFinalRelease(ATL.CComObjectRootBase* _pThis)
	{
	}

	internal unsafe static int ObjectRootFinalConstruct(ATL.CComObjectRootBase* _this)
	{
		return 0;
	}

	internal unsafe static int ObjectRootInitialConstruct(ATL.CComObjectRootBase* _pThis)
	{
		return 0;
	}

	internal unsafe static void ObjectRootDestroy(ATL.CComObjectRootBase* _this)
	{
	}

	internal unsafe static void ObjectRootObjectMain(ATL.CComObjectRootBase* _pThis, void* starting)
	{
	}

	internal unsafe static void ObjectRootInternalFinalConstructAddRef(ATL.CComObjectRootBase* _pThis)
	{
	}

	internal unsafe static void ObjectRootInternalFinalConstructRelease(ATL.CComObjectRootBase* _pThis)
	{
	}

	internal unsafe static void ObjectRootExDestroy(ATL.CComObjectRootEx_CComSingleThreadModel* _this)
	{
	}

	internal unsafe static uint ObjectRootExAddRef(ATL.CComObjectRootEx_CComSingleThreadModel* _this)
	{
		*(int*)_this = *(int*)_this + 1;
		return (uint)*(int*)_this;
	}

	internal unsafe static uint ObjectRootExRelease(ATL.CComObjectRootEx_CComSingleThreadModel* _this)
	{
		*(int*)_this = *(int*)_this + -1;
		return (uint)*(int*)_this;
	}

	internal unsafe static int ObjectRootExInitialConstruct(ATL.CComObjectRootEx_CComSingleThreadModel* _pThis)
	{
		return 0;
	}

	internal unsafe static int EnsureTypeInfo(ATL.CComTypeInfoHolder* _this, uint lcid)
	{
		int result = 0;
		// Refetches type info when either the field at offset 12 or the field at offset 20 is
		// still zero. Otherwise it returns 0 without doing any work.
		if (*(int*)((int)_this + 12) == 0 || *(int*)((int)_this + 20) == 0)
		{
			result = ComTypeInfoHolderGetTI(_this, lcid);
		}
		return result;
	}

	internal unsafe static int SetWindowLongPtrW(HWND__* hWnd, int nIndex, int dwNewLong)
	{
		// Forwards to the 32-bit SetWindowLongW, so the new value is int-sized.
		return SetWindowLongW(hWnd, nIndex, dwNewLong);
	}

	internal unsafe static int GetWindowLongPtrW(HWND__* hWnd, int nIndex)
	{
		return GetWindowLongW(hWnd, nIndex);
	}

	internal unsafe static ATL._U_RECT* ConstructRectParam(ATL._U_RECT* _this, tagRECT* rc)
	{
		*(tagRECT**)_this = rc;
		return _this;
	}

	internal unsafe static ATL._U_MENUorID* ConstructMenuOrId(ATL._U_MENUorID* _this, uint nID)
	{
		*(int*)_this = (int)nID;
		return _this;
	}

	internal unsafe static ATL.CWindow* ConstructWindow(ATL.CWindow* _this, HWND__* hWnd)
	{
		*(HWND__**)_this = hWnd;
		return _this;
	}

	internal unsafe static char* GetWindowClassName()
	{
		return null;
	}

	internal unsafe static HWND__* GetWindowHandle(ATL.CWindow* _pThis)
	{
		return *(HWND__**)_pThis;
	}

	internal unsafe static int GetWindowClientRect(ATL.CWindow* _this, tagRECT* lpRect)
	{
		return GetClientRect(*(HWND__**)_this, lpRect);
	}

	internal unsafe static int ShowWindowHandle(ATL.CWindow* _this, int nCmdShow)
	{
		return ShowWindow(*(HWND__**)_this, nCmdShow);
	}

	internal unsafe static int RedrawWindowHandle(ATL.CWindow* _this, tagRECT* lpRectUpdate, HRGN__* hRgnUpdate, uint flags)
	{
		return RedrawWindow(*(HWND__**)_this, lpRectUpdate, hRgnUpdate, flags);
	}

	internal unsafe static int IsChildWindow(ATL.CWindow* _this, HWND__* hWnd)
	{
		return IsChild(*(HWND__**)_this, hWnd);
	}

	internal unsafe static ATL.CWindow* GetParentWindow(ATL.CWindow* _this, ATL.CWindow* parent)
	{
		*(HWND__**)parent = GetParent(*(HWND__**)_this);
		return parent;
	}

	internal unsafe static ATL.CWindow* GetDialogItem(ATL.CWindow* _this, ATL.CWindow* item, int nID)
	{
		*(HWND__**)item = GetDlgItem(*(HWND__**)_this, nID);
		return item;
	}

	internal unsafe static int FrameProcessWindowMessage(ATL.CAxFrameWindow* _pThis, HWND__* hWnd, uint message, uint wParam, int lParam, int* lResult, uint mapId)
	{
		return 0;
	}

	internal unsafe static int FrameContextSensitiveHelp(ATL.CAxFrameWindow* _pThis, int enterMode)
	{
		return 0;
	}

	internal unsafe static int FrameGetBorder(ATL.CAxFrameWindow* _pThis, tagRECT* border)
	{
		return 0;
	}

	internal unsafe static int FrameRequestBorderSpace(ATL.CAxFrameWindow* _pThis, tagRECT* widths)
	{
		// RequestBorderSpace returns a fixed failure code, while the other border calls report
		// success.
		return -2147221087;
	}

	internal unsafe static int FrameSetBorderSpace(ATL.CAxFrameWindow* _pThis, tagRECT* widths)
	{
		return 0;
	}

	internal unsafe static int FrameSetActiveObject(ATL.CAxFrameWindow* _pThis, IOleInPlaceActiveObject* pActiveObject, char* objectName)
	{
		// Stores the active object in the smart-pointer field at offset 36. objectName is ignored.
		ComPtrAssignInPlaceActiveObject((ATL.CComPtr_IOleInPlaceActiveObject*)((int)_pThis + 36), pActiveObject);
		return 0;
	}

	internal unsafe static int FrameInsertMenus(ATL.CAxFrameWindow* _pThis, HMENU__* sharedMenu, tagOleMenuGroupWidths* menuWidths)
	{
		return 0;
	}

	internal unsafe static int FrameSetMenu(ATL.CAxFrameWindow* _pThis, HMENU__* sharedMenu, void* oleMenu, HWND__* activeObjectWindow)
	{
		return 0;
	}

	internal unsafe static int FrameRemoveMenus(ATL.CAxFrameWindow* _pThis, HMENU__* sharedMenu)
	{
		return 0;
	}

	internal unsafe static int FrameSetStatusText(ATL.CAxFrameWindow* _pThis, char* statusText)
	{
		return 0;
	}

	internal unsafe static int FrameEnableModeless(ATL.CAxFrameWindow* _pThis, int enable)
	{
		return 0;
	}

	internal unsafe static int FrameTranslateAccelerator(ATL.CAxFrameWindow* _pThis, tagMSG* msg, ushort commandId)
	{
		// Returns 1 for every message.
		return 1;
	}

	internal unsafe static ATL.CWindowImpl_CAxFrameWindow* ConstructFrameWindowImpl(ATL.CWindowImpl_CAxFrameWindow* _this)
	{
		WindowImplBaseConstruct((ATL.CWindowImplBaseT_CWindow*)_this);
		return _this;
	}

	internal unsafe static void DestroyFrameWindowImpl(ATL.CWindowImpl_CAxFrameWindow* _this)
	{
		// The window-proc thunk sits at offset 8, and its allocated code pointer at offset 12
		// within it. It is freed only if one was allocated.
		ATL.CWndProcThunk* ptr = (ATL.CWndProcThunk*)((int)_this + 8);
		void* num = *(void**)((int)ptr + 12);
		if (num != null)
		{
			FreeStdCallThunk(num);
		}
	}

	internal unsafe static IOleInPlaceFrame* ConstructInPlaceFrame(IOleInPlaceFrame* _pThis)
	{
		return _pThis;
	}

	internal unsafe static void DestroyWindowImpl(ATL.CWindowImplBaseT_CWindow* _this)
	{
		ATL.CWndProcThunk* ptr = (ATL.CWndProcThunk*)((int)_this + 8);
		void* num = *(void**)((int)ptr + 12);
		if (num != null)
		{
			FreeStdCallThunk(num);
		}
	}

	internal unsafe static IOleInPlaceUIWindow* ConstructInPlaceUIWindow(IOleInPlaceUIWindow* _pThis)
	{
		return _pThis;
	}

	internal unsafe static IOleWindow* ConstructOleWindow(IOleWindow* _pThis)
	{
		return _pThis;
	}

	internal unsafe static int UIWindowProcessWindowMessage(ATL.CAxUIWindow* _pThis, HWND__* hWnd, uint message, uint wParam, int lParam, int* lResult, uint mapId)
	{
		return 0;
	}

	internal unsafe static int UIWindowContextSensitiveHelp(ATL.CAxUIWindow* _pThis, int enterMode)
	{
		return 0;
	}

	internal unsafe static int UIWindowGetBorder(ATL.CAxUIWindow* _pThis, tagRECT* border)
	{
		return 0;
	}

	internal unsafe static int UIWindowRequestBorderSpace(ATL.CAxUIWindow* _pThis, tagRECT* widths)
	{
		// Same fixed failure code as the frame window's RequestBorderSpace.
		return -2147221087;
	}

	internal unsafe static int UIWindowSetBorderSpace(ATL.CAxUIWindow* _pThis, tagRECT* widths)
	{
		return 0;
	}

	internal unsafe static int UIWindowSetActiveObject(ATL.CAxUIWindow* _pThis, IOleInPlaceActiveObject* pActiveObject, char* objectName)
	{
		// Uses the same offset-36 smart-pointer field as the frame window version.
		ComPtrAssignInPlaceActiveObject((ATL.CComPtr_IOleInPlaceActiveObject*)((int)_pThis + 36), pActiveObject);
		return 0;
	}

	internal unsafe static ATL.CWindowImpl_CAxUIWindow* ConstructUIWindowImpl(ATL.CWindowImpl_CAxUIWindow* _this)
	{
		WindowImplBaseConstruct((ATL.CWindowImplBaseT_CWindow*)_this);
		return _this;
	}

	internal unsafe static void DestroyUIWindowImpl(ATL.CWindowImpl_CAxUIWindow* _this)
	{
		ATL.CWndProcThunk* ptr = (ATL.CWndProcThunk*)((int)_this + 8);
		void* num = *(void**)((int)ptr + 12);
		if (num != null)
		{
			FreeStdCallThunk(num);
		}
	}

	internal unsafe static void HostWindowFinalRelease(ATL.CAxHostWindow* _pThis)
	{
		// Final release delegates all cleanup to AxHostWindowReleaseAll.
		AxHostWindowReleaseAll(_pThis);
	}
}
