    internal partial class Module1
    {
        /// <summary>
        /// Sets up the critical section stored at byte offset 8 of b with a spin count of 0. It
        /// returns 0 on success or a negative error code on failure. CCriticalSectionLock and
        /// CCriticalSectionUnlock use the same offset, so this must run before either of them.
        /// </summary>
        internal static unsafe int CCriticalSectionInit(CCriticalSection* b)
        {
            if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)((int*)b + 2), 0u) == 0)
            {
                // GetLastError is read right after the failed call, before any other call can
                // replace the thread's last error code.
                int num = (int)GetLastError();
                int result;
                // A GetLastError value of 0 or less is returned unchanged, so a reported 0 gives
                // the same result as success; positive codes are mapped below.
                if (num <= 0)
                {
                    result = num;
                }
                else
                {
                    // This is the HRESULT_FROM_WIN32 mapping: the low 16 bits are kept and OR'd
                    // with 0x80070000, so error 5 becomes 0x80070005, a negative int.
                    result = num & 65535 | -2147024896;
                }
                return result;
            }
            return 0;
        }

        /// <summary>
        /// EnterCriticalSection waits until the section is owned, and the result is always 1. Each
        /// call must be matched by one CCriticalSectionUnlock on the same thread.
        /// </summary>
        internal static unsafe int CCriticalSectionLock(CCriticalSection* b, uint dwTimeout)
        {
            // The section at byte offset 8 must already have been set up by CCriticalSectionInit.
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)((int*)b + 2));
            return 1;
        }

        internal static unsafe int CCriticalSectionUnlock(CCriticalSection* b)
        {
            // The calling thread must be the one that entered the section through
            // CCriticalSectionLock; the result is always 1.
            LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((int*)b + 2));
            return 1;
        }

        /// <summary>
        /// The Impl pointer is passed straight to the base destructor, so the base layout sits at
        /// the start of ActDBRsImpl and this method tears down nothing beyond it.
        /// </summary>
        internal static unsafe void ActDBRsImplDestruct(ActDBRsImpl* b)
        {
            ActDBRsBaseDestruct((ActDBRsBase*)b);
        }

        /// <summary>
        /// Only the low byte of the 16-bit field at byte offset 20 is compared. ActionRecordFromInfo stores 0 there
        /// for records built from ActDBInfo and 1 for ContDBInfo, so 0x0301 matches type 1.
        /// </summary>
        internal static unsafe int ActionRecordIsType(ActionRecord* b, byte type)
        {
            // The int pointer plus 5 is byte offset 20. The byte cast drops the high byte that
            // ActionRecordFromInfo fills from the info record.
            return ((byte)(*(ushort*)((int*)b + 5)) == type) ? 1 : 0;
        }

        internal static unsafe void ContDBRsImplDestruct(ContDBRsImpl* b)
        {
            // This follows the same pattern as ActDBRsImplDestruct, using the container base
            // destructor.
            ContDBRsBaseDestruct((ContDBRsBase*)b);
        }

        /// <summary>
        /// Returns 0 when ProfDBIntGetContainerInfo finds no entry for strID. Otherwise it returns 1 only when the int
        /// at byte offset 56 of the entry is positive.
        /// </summary>
        internal static unsafe int apnp(ProfDBInt* b, ATL.CStringT* strID)
        {
            // A null lookup result is treated like a non-positive value, so callers cannot tell a
            // missing entry from a zero one.
            ContDBInfo* info = ProfDBIntGetContainerInfo(b, strID);
            if (info == null)
            {
                return 0;
            }
            return (*(int*)((int*)info + 14) > 0) ? 1 : 0;
        }

        /// <summary>
        /// Only the int at byte offset 8 is zeroed; ContDBRsBaseReset does the same on its own
        /// type.
        /// </summary>
        internal static unsafe void ActDBRsBaseReset(ActDBRsBase* b)
        {
            *(int*)((int*)b + 2) = 0;
        }

        internal static unsafe void ContDBRsBaseReset(ContDBRsBase* b)
        {
            *(int*)((int*)b + 2) = 0;
        }

        internal static unsafe int UShortListIsEmpty(CList_ushort* b)
        {
            // The count lives at byte offset 12 (slot 3), the slot UShortListRemoveAll zeroes, so
            // the list reads as empty right after that call.
            return (*(int*)((int*)b + 3) == 0) ? 1 : 0;
        }

        internal static unsafe int StringArrayGetUpperBound(CStringArray* b)
        {
            // The count is read from byte offset 8. An empty array gives -1, so a loop from 0 up
            // to this bound runs no times.
            return *(int*)((int*)b + 2) - 1;
        }

        internal static unsafe ATL.CStringT* StringArrayGetAt(CStringArray* b, int nIndex)
        {
            // Valid indices are 0 to count-1, with the count at byte offset 8. A negative index,
            // or one equal to the count, goes to AfxThrowInvalidArgException.
            if (nIndex >= 0 && nIndex < *(int*)((int*)b + 2))
            {
                // Elements are 4 bytes each, starting at the data pointer held at byte offset 4,
                // so index 3 yields data + 12. The pointer addresses the stored string in place,
                // so writes through it change the array.
                return (ATL.CStringT*)(nIndex * 4 + *(int*)((int*)b + 1));
            }
            AfxThrowInvalidArgException();
            return null;
        }

        /// <summary>
        /// The bounds rule is the same as in StringArrayGetAt; the element is assigned through CStringAssign.
        /// </summary>
        internal static unsafe void StringArraySetAt(CStringArray* b, int nIndex, ATL.CStringT* newElement)
        {
            if (nIndex >= 0 && nIndex < *(int*)((int*)b + 2))
            {
                CStringAssign((ATL.CStringT*)(nIndex * 4 + *(int*)((int*)b + 1)), newElement);
            }
            else
            {
                AfxThrowInvalidArgException();
            }
        }

        /// <summary>
        /// CleanupStrEncList is registered with _atexit_m so that it runs at module shutdown.
        /// </summary>
        internal static unsafe void RegisterStrEncListCleanup()
        {
            // The address of CleanupStrEncList is passed to _atexit_m. Each Register...Cleanup
            // method below does the same with its own routine, and each call adds one more
            // registration.
            _atexit_m(&CleanupStrEncList);
        }

        internal static unsafe void StrEncListSetString(CStrEncList* b, ATL.CStringT* strEnc)
        {
            // All parsing is done by StrEncListSplit; this method adds no step before or after it.
            StrEncListSplit(b, strEnc);
        }

        /// <summary>
        /// strEncOut is reset with CSimpleStringEmpty first. Then CStringAppend receives each node's string followed by
        /// the value at byte offset 28, so that value comes after every element, the last included.
        /// </summary>
        internal static unsafe void StrEncListGetString(CStrEncList* b, ATL.CStringT* strEncOut)
        {
            CSimpleStringEmpty((ATL.CSimpleStringT*)strEncOut);
            // The head position is read from byte offset 4. An empty list skips the loop and
            // leaves strEncOut empty after the reset above.
            __POSITION* pos = (__POSITION*)*((int*)b + 1);
            while (pos != null)
            {
                CStringList.CNode* node = (CStringList.CNode*)pos;
                // GetNext: position = node->pNext;
                pos = (__POSITION*)*(int*)pos;
                // The node's string sits at byte offset 8 of the node. With elements "a" and "b"
                // and ";" at byte offset 28, the output is "a;b;".
                CStringAppend(strEncOut, (ATL.CSimpleStringT*)((int*)node + 2));
                CStringAppend(strEncOut, (ATL.CSimpleStringT*)((int*)b + 7));
            }
        }

        /// <summary>
        /// Passes call SortStringArraySwapIfGreater for each index from 0 to count-2 and repeat until a whole pass gets 0
        /// from every call. With fewer than two elements, one pass makes no calls and the loop
        /// ends. The count is re-read after each call.
        /// </summary>
        internal static unsafe void SortStringArraySort(CSortStringArray* b)
        {
            int num;
            int flag;
            // The inner loop runs num from 0 while num is below count-1. For a count of 3, each
            // pass calls SortStringArraySwapIfGreater with 0 and then 1.
            int i = *(int*)((int*)b + 2) - 1;
            do
            {
                flag = 0;
                num = 0;
                if (0 < i)
                {
                    do
                    {
                        // OR-ing keeps flag nonzero once any call in the pass returns nonzero, and
                        // that forces one more full pass.
                        flag |= SortStringArraySwapIfGreater(b, num);
                        num++;
                        // Re-reading the count after each call lets the bound follow any change
                        // the call made to the array.
                        i = *(int*)((int*)b + 2) - 1;
                    } while (num < i);
                }
            } while (flag != 0);
        }

        /// <summary>
        /// Returns the address of the value slot at byte offset 8 of the node, so a caller can read
        /// or overwrite the stored pointer in place. A null position goes to
        /// AfxThrowInvalidArgException.
        /// </summary>
        internal static unsafe void** PtrListGetAt(CPtrList* b, __POSITION* position)
        {
            if (position == null)
            {
                AfxThrowInvalidArgException();
            }
            return (void**)((int*)position + 2);
        }

        internal static unsafe void RegisterConnRuleMgrCleanup()
        {
            _atexit_m(&CleanupConnRuleMgr);
        }

        internal static unsafe void RuleInfoListDestruct(CTypedPtrList_CPtrList_ConnRuleInfo_ptr* b)
        {
            // The typed list is treated as a plain CPtrList. ConnRuleListDestruct does the same
            // for the other typed list type.
            PtrListDestruct((CPtrList*)b);
        }

        internal static unsafe void ConnRuleListDestruct(_CTypedPtrList_CPtrList_ConnRuleInfo_ptr* b)
        {
            PtrListDestruct((CPtrList*)b);
        }

        /// <summary>
        /// Self-assignment returns p untouched; otherwise every field is copied with ConnRuleInfoCopy.
        /// </summary>
        internal static unsafe ConnRuleInfo* ConnRuleInfoAssign(ConnRuleInfo* p, ConnRuleInfo* info)
        {
            // The identity test stops ConnRuleInfoCopy from assigning each string onto itself.
            if (p == info)
            {
                return p;
            }
            ConnRuleInfoCopy(p, info);
            return p;
        }

        /// <summary>
        /// Ints in slots 1 to 4, 11, 14 and 15 are copied directly, and strings in slots 5 to 10,
        /// 12 and 13 through CStringAssign. A field added to ConnRuleInfo needs a line here and in ConnRuleInfoEquals.
        /// </summary>
        internal static unsafe void ConnRuleInfoCopy(ConnRuleInfo* p, ConnRuleInfo* info)
        {
            *(int*)((int*)p + 1) = *(int*)((int*)info + 1);
            *(int*)((int*)p + 2) = *(int*)((int*)info + 2);
            *(int*)((int*)p + 3) = *(int*)((int*)info + 3);
            *(int*)((int*)p + 4) = *(int*)((int*)info + 4);
            CStringAssign((ATL.CStringT*)((int*)p + 5), (ATL.CStringT*)((int*)info + 5));
            CStringAssign((ATL.CStringT*)((int*)p + 6), (ATL.CStringT*)((int*)info + 6));
            CStringAssign((ATL.CStringT*)((int*)p + 7), (ATL.CStringT*)((int*)info + 7));
            CStringAssign((ATL.CStringT*)((int*)p + 8), (ATL.CStringT*)((int*)info + 8));
            CStringAssign((ATL.CStringT*)((int*)p + 9), (ATL.CStringT*)((int*)info + 9));
            CStringAssign((ATL.CStringT*)((int*)p + 10), (ATL.CStringT*)((int*)info + 10));
            *(int*)((int*)p + 11) = *(int*)((int*)info + 11);
            CStringAssign((ATL.CStringT*)((int*)p + 12), (ATL.CStringT*)((int*)info + 12));
            CStringAssign((ATL.CStringT*)((int*)p + 13), (ATL.CStringT*)((int*)info + 13));
            *(int*)((int*)p + 14) = *(int*)((int*)info + 14);
            *(int*)((int*)p + 15) = *(int*)((int*)info + 15);
        }

        /// <summary>
        /// This is full equality over every field ConnRuleInfoCopy copies; any difference returns 0.
        /// </summary>
        internal static unsafe int ConnRuleInfoEquals(ConnRuleInfo* p, ConnRuleInfo* info)
        {
            if (*(int*)((int*)p + 1) == *(int*)((int*)info + 1) && *(int*)((int*)p + 2) == *(int*)((int*)info + 2) && *(int*)((int*)p + 3) == *(int*)((int*)info + 3) && *(int*)((int*)p + 4) == *(int*)((int*)info + 4) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 5), (ATL.CStringT*)((int*)info + 5)) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 6), (ATL.CStringT*)((int*)info + 6)) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 7), (ATL.CStringT*)((int*)info + 7)) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 8), (ATL.CStringT*)((int*)info + 8)) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 9), (ATL.CStringT*)((int*)info + 9)) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 10), (ATL.CStringT*)((int*)info + 10)) && *(int*)((int*)p + 11) == *(int*)((int*)info + 11) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 12), (ATL.CStringT*)((int*)info + 12)) && *(int*)((int*)p + 15) == *(int*)((int*)info + 15) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 13), (ATL.CStringT*)((int*)info + 13)) && *(int*)((int*)p + 14) == *(int*)((int*)info + 14))
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe int ConnRuleInfoNotEquals(ConnRuleInfo* p, ConnRuleInfo* info)
        {
            // This inverts full equality, not ConnRuleInfoMatches, so two rules can match and
            // still be not equal.
            return (ConnRuleInfoEquals(p, info) == 0) ? 1 : 0;
        }

        /// <summary>
        /// This is looser than ConnRuleInfoEquals. It ignores the strings in slots 5, 6 and 13 and the ints in
        /// slots 14 and 15, so two rules that differ only there count as a match.
        /// </summary>
        internal static unsafe int ConnRuleInfoMatches(ConnRuleInfo* p, ConnRuleInfo* info)
        {
            if (*(int*)((int*)p + 1) == *(int*)((int*)info + 1) && *(int*)((int*)p + 2) == *(int*)((int*)info + 2) && *(int*)((int*)p + 3) == *(int*)((int*)info + 3) && *(int*)((int*)p + 4) == *(int*)((int*)info + 4) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 7), (ATL.CStringT*)((int*)info + 7)) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 8), (ATL.CStringT*)((int*)info + 8)) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 9), (ATL.CStringT*)((int*)info + 9)) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 10), (ATL.CStringT*)((int*)info + 10)) && *(int*)((int*)p + 11) == *(int*)((int*)info + 11) && CStringOperatorEquals((ATL.CStringT*)((int*)p + 12), (ATL.CStringT*)((int*)info + 12)))
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe CTypedPtrList_CPtrList_ConnRuleInfo_ptr* ConnRuleMgrGetRuleList(ConnRuleMgr* b)
        {
            // The rule list is embedded at byte offset 4 of the manager. Its head slot is at byte
            // offset 8 of the manager, the slot ConnRuleMgrHasRule reads to start its walk.
            return (CTypedPtrList_CPtrList_ConnRuleInfo_ptr*)((int*)b + 1);
        }

        /// <summary>
        /// apsi is called before walking the list whose head is at byte offset 8. Returns 1 at the
        /// first stored rule that ConnRuleInfoMatches matches with pNewRule. An empty list or no match returns 0.
        /// </summary>
        internal static unsafe int ConnRuleMgrHasRule(ConnRuleMgr* b, ConnRuleInfo* pNewRule)
        {
            // apsi(b) runs on every call, before the first node is read, whether or not a rule
            // matches.
            apsi(b);
            __POSITION* num = (__POSITION*)*((int*)b + 2);
            int result = 0;
            while (num != null)
            {
                CPtrList.CNode* node = (CPtrList.CNode*)num;
                // GetNext: position = node->pNext;
                num = (__POSITION*)*(int*)num;
                // Each node's value at byte offset 8 is a ConnRuleInfo pointer. The stored rule is
                // passed first and pNewRule second, and the loop stops at the first hit.
                if (ConnRuleInfoMatches((ConnRuleInfo*)*((int*)node + 2), pNewRule) != 0)
                {
                    result = 1;
                    break;
                }
            }
            return result;
        }

        internal static unsafe __POSITION* RuleInfoListAddTail(CTypedPtrList_CPtrList_ConnRuleInfo_ptr* b, ConnRuleInfo* newElement)
        {
            // The list stores the pointer newElement itself, not a copy of the ConnRuleInfo it
            // points to.
            return PtrListAddTail((CPtrList*)b, newElement);
        }

        internal static unsafe ConnRuleInfo* ConnRuleListGetNextConst(_CTypedPtrList_CPtrList_ConnRuleInfo_ptr* b, __POSITION** rPosition)
        {
            // rPosition is read and advanced in place. After the call it holds the next node, or
            // null after the last node, which ends a caller's loop. A null position goes to
            // AfxThrowInvalidArgException.
            CPtrList.CNode* node = *(CPtrList.CNode**)rPosition;
            if (node == null)
            {
                AfxThrowInvalidArgException();
            }
            *(int*)rPosition = *(int*)node;
            // In this list the value at node byte offset 8 is itself a pointer, so the stored
            // ConnRuleInfo pointer is returned. The ShareData and MapDriveData lists instead
            // return the address of inline data.
            return *(ConnRuleInfo**)((int*)node + 2);
        }

        internal static unsafe ConnRuleInfo** ConnRuleListGetAt(_CTypedPtrList_CPtrList_ConnRuleInfo_ptr* b, __POSITION* position)
        {
            if (position == null)
            {
                AfxThrowInvalidArgException();
            }
            // The slot address is returned here, so a caller can replace the stored pointer.
            return (ConnRuleInfo**)((int*)position + 2);
        }

        internal static unsafe __POSITION* ConnRuleListInsertAfter(_CTypedPtrList_CPtrList_ConnRuleInfo_ptr* b, __POSITION* position, ConnRuleInfo* newElement)
        {
            // The result is the position PtrListInsertAfter returns for the new node.
            return PtrListInsertAfter((CPtrList*)b, position, newElement);
        }

        internal static unsafe ATL.CTimeSpan* CTimeSpanConstruct(ATL.CTimeSpan* tss)
        {
            *(long*)tss = 0L;
            return tss;
        }

        internal static unsafe ATL.CTimeSpan* CTimeSpanConstruct(ATL.CTimeSpan* tss, long time)
        {
            *(long*)tss = time;
            return tss;
        }

        internal static unsafe long CTimeSpanGetTimeSpan(ATL.CTimeSpan* ts)
        {
            return *(long*)ts;
        }

        internal static unsafe void RegisterRuleCounterCleanup()
        {
            _atexit_m(&CleanupRuleCounter);
        }

        /// <summary>
        /// The mark keeps a string at byte offset 0 and a CTime at byte offset 4 (see RuleCounterMarkGetRuleUid and
        /// RuleCounterMarkGetTime).
        /// </summary>
        internal static unsafe int RuleCounterMarkIsValid(CRuleCounterMark* b)
        {
            // Only the UID string at offset 0 is checked. The time at byte offset 4 plays no part,
            // so a mark is valid once its UID is non-empty, whatever its time.
            return !CSimpleStringIsEmpty((ATL.CSimpleStringT*)b) ? 1 : 0;
        }

        internal static unsafe int RuleCounterMarkIsValid(CRuleCounterMark* b, ATL.CStringT* strRuleUid)
        {
            // The mark must be non-empty, and its UID must equal strRuleUid under
            // CStringCompareNoCase. An empty mark never matches, even an empty strRuleUid, while
            // "ABC" does match "abc".
            return (!CSimpleStringIsEmpty((ATL.CSimpleStringT*)b) && CStringCompareNoCase((ATL.CStringT*)b, CSimpleStringGetString((ATL.CSimpleStringT*)strRuleUid)) == 0) ? 1 : 0;
        }

        internal static unsafe void RuleCounterMarkClear(CRuleCounterMark* b)
        {
            // Emptying the UID makes both RuleCounterMarkIsValid overloads return 0. The time at
            // byte offset 4 is left as it was.
            CSimpleStringEmpty((ATL.CSimpleStringT*)b);
        }

        internal static unsafe ATL.CTime* RuleCounterMarkGetTime(CRuleCounterMark* b)
        {
            // The CTime follows the 4-byte string at byte offset 4, and CTimeGetTime reads its 8
            // bytes.
            return (ATL.CTime*)((int*)b + 1);
        }

        internal static unsafe ATL.CStringT* RuleCounterMarkGetRuleUid(CRuleCounterMark* b)
        {
            return (ATL.CStringT*)b;
        }

        internal static unsafe int RuleCounterTestFlag(CRuleCounter* b, CRuleCounter.counterData_t* cd, uint nMask)
        {
            // Only the first byte of cd is tested, so mask bits above 0xFF never count. With a
            // flag byte of 0x05, mask 0x04 gives 1 and mask 0x02 gives 0.
            return ((*(byte*)cd & nMask) == 0) ? 0 : 1;
        }

        /// <summary>
        /// The mask is cut to its low byte before the OR, so 0x05 with mask 0x02 becomes 0x07.
        /// </summary>
        internal static unsafe void RuleCounterSetFlag(CRuleCounter* b, CRuleCounter.counterData_t* cd, uint nMask)
        {
            *(sbyte*)cd = (sbyte)(*(byte*)cd | (byte)nMask);
        }

        /// <summary>
        /// With mask 0x02, a flag byte of 0x07 becomes 0x05. Mask bits above the low byte leave the
        /// flag byte unchanged, since their complement keeps every low bit set.
        /// </summary>
        internal static unsafe void RuleCounterClearFlag(CRuleCounter* b, CRuleCounter.counterData_t* cd, uint nMask)
        {
            *(sbyte*)cd = (sbyte)(*(byte*)cd & ~(int)nMask);
        }

        internal static unsafe void RuleMarkMapDestruct(CTypedPtrMap_CMapStringToPtr_CString_CRuleCounterMark_ptr* b)
        {
            // The typed map is passed as a plain CMapStringToPtr, and this method does not call
            // RuleCounterMarkDestruct on the marks the map points to.
            MapStringToPtrDestruct((CMapStringToPtr*)b);
        }

        internal static unsafe void RuleCounterMarkDestruct(CRuleCounterMark* b)
        {
            // Only the UID string at offset 0 is destroyed; the 8-byte CTime after it holds no
            // resources.
            CStringDestruct((ATL.CStringT*)b);
        }

        internal static unsafe int apvv(CRuleCounter* b)
        {
            // apvw is called with 1 as its second argument. apvz, below, forwards to apvx
            // unchanged.
            return apvw(b, 1);
        }

        internal static unsafe int apvz(CRuleCounter* b)
        {
            return apvx(b);
        }

        internal static unsafe int apwb(CRuleCounter* b, CRuleCounter.counterData_t* cd)
        {
            // Both two-argument forms, this and apwc, pass the string at byte offset 8 of the
            // counter as the third argument of their three-argument overloads.
            return apwb(b, cd, (ATL.CStringT*)((int*)b + 2));
        }

        internal static unsafe int apwc(CRuleCounter* b, CRuleCounter.counterData_t* cd)
        {
            return apwc(b, cd, (ATL.CStringT*)((int*)b + 2));
        }

        internal static unsafe int RuleMarkMapLookup(CTypedPtrMap_CMapStringToPtr_CString_CRuleCounterMark_ptr* b, char* key, CRuleCounterMark** rValue)
        {
            // On success rValue receives the stored CRuleCounterMark pointer, and the result is
            // whatever MapStringToPtrLookup returns.
            return MapStringToPtrLookup((CMapStringToPtr*)b, key, (void**)rValue);
        }

        internal static unsafe void RegisterShareInfoCleanup()
        {
            _atexit_m(&CleanupShareInfo);
        }

        /// <summary>
        /// Self-assignment returns b untouched. Otherwise the strings in slots 1 to 3 and the ints
        /// in slots 4 and 5 are copied, the same fields ShareDataCopy copies and ShareDataEquals compares.
        /// </summary>
        internal static unsafe ShareData* ShareDataAssign(ShareData* b, ShareData* Info)
        {
            if (b == Info)
            {
                return b;
            }
            CStringAssign((ATL.CStringT*)((int*)b + 1), (ATL.CStringT*)((int*)Info + 1));
            CStringAssign((ATL.CStringT*)((int*)b + 2), (ATL.CStringT*)((int*)Info + 2));
            CStringAssign((ATL.CStringT*)((int*)b + 3), (ATL.CStringT*)((int*)Info + 3));
            *(int*)((int*)b + 4) = *(int*)((int*)Info + 4);
            *(int*)((int*)b + 5) = *(int*)((int*)Info + 5);
            return b;
        }

        internal static unsafe void ShareDataCopy(ShareData* b, ShareData* Info)
        {
            // ShareDataCopy copies the same fields as ShareDataAssign but makes no self-assignment
            // test, so passing one object twice assigns each string onto itself.
            CStringAssign((ATL.CStringT*)((int*)b + 1), (ATL.CStringT*)((int*)Info + 1));
            CStringAssign((ATL.CStringT*)((int*)b + 2), (ATL.CStringT*)((int*)Info + 2));
            CStringAssign((ATL.CStringT*)((int*)b + 3), (ATL.CStringT*)((int*)Info + 3));
            *(int*)((int*)b + 4) = *(int*)((int*)Info + 4);
            *(int*)((int*)b + 5) = *(int*)((int*)Info + 5);
        }

        /// <summary>
        /// Equal only when CStringCompare returns 0 for all three strings and both ints match.
        /// </summary>
        internal static unsafe int ShareDataEquals(ShareData* b, ShareData* Info)
        {
            // The chain stops at the first differing field: the three strings are compared first
            // and the ints in slots 4 and 5 last.
            if (CStringCompare((ATL.CStringT*)((int*)b + 1), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 1))) == 0 && CStringCompare((ATL.CStringT*)((int*)b + 2), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 2))) == 0 && CStringCompare((ATL.CStringT*)((int*)b + 3), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 3))) == 0 && *(int*)((int*)b + 4) == *(int*)((int*)Info + 4) && *(int*)((int*)b + 5) == *(int*)((int*)Info + 5))
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe int ShareDataNotEquals(ShareData* b, ShareData* Info)
        {
            return (ShareDataEquals(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe ShareInfo* ShareInfoAssign(ShareInfo* b, ShareInfo* Info)
        {
            if (b == Info)
            {
                return b;
            }
            // ShareInfoCopy does the copying; the identity test only skips it when both pointers
            // are the same object.
            ShareInfoCopy(b, Info);
            return b;
        }

        internal static unsafe int ShareInfoNotEquals(ShareInfo* b, ShareInfo* Info)
        {
            return (ShareInfoEquals(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe int ShareListGetCount(CList_ShareData* b)
        {
            // The count sits at byte offset 12, the same slot the other list types in this file
            // use.
            return *(int*)((int*)b + 3);
        }

        internal static unsafe ShareData* ShareListGetNextConst(CList_ShareData* b, __POSITION** rPosition)
        {
            // No null check is made, so rPosition must hold a valid node. The ShareData is stored
            // inline at node byte offset 8, so the returned pointer points into the node.
            CList_ShareData.CNode* node = *(CList_ShareData.CNode**)rPosition;
            *(int*)rPosition = *(int*)node;
            return (ShareData*)((int*)node + 2);
        }

        internal static unsafe void RegisterVPNInfoCleanup()
        {
            _atexit_m(&CleanupVPNInfo);
        }

        internal static unsafe VPNInfo* VPNInfoAssign(VPNInfo* b, VPNInfo* Info)
        {
            if (b == Info)
            {
                return b;
            }
            VPNInfoCopy(b, Info);
            return b;
        }

        internal static unsafe void VPNInfoCopy(VPNInfo* b, VPNInfo* Info)
        {
            *(int*)((int*)b + 1) = *(int*)((int*)Info + 1);
            // Slots 1, 3 and 4 are ints copied directly, and slots 2 and 5 to 10 are strings.
            // Slots 9 and 10 are assigned before 7 and 8, and each assignment touches only its own
            // field.
            CStringAssign((ATL.CStringT*)((int*)b + 2), (ATL.CStringT*)((int*)Info + 2));
            *(int*)((int*)b + 3) = *(int*)((int*)Info + 3);
            *(int*)((int*)b + 4) = *(int*)((int*)Info + 4);
            CStringAssign((ATL.CStringT*)((int*)b + 5), (ATL.CStringT*)((int*)Info + 5));
            CStringAssign((ATL.CStringT*)((int*)b + 6), (ATL.CStringT*)((int*)Info + 6));
            CStringAssign((ATL.CStringT*)((int*)b + 9), (ATL.CStringT*)((int*)Info + 9));
            CStringAssign((ATL.CStringT*)((int*)b + 10), (ATL.CStringT*)((int*)Info + 10));
            CStringAssign((ATL.CStringT*)((int*)b + 7), (ATL.CStringT*)((int*)Info + 7));
            CStringAssign((ATL.CStringT*)((int*)b + 8), (ATL.CStringT*)((int*)Info + 8));
        }

        /// <summary>
        /// VPNInfoCopy copies slots 9 and 10, but they are not compared here, so records that differ only
        /// there are equal. Strings use three comparisons: CStringCompare for slot 2, asis for slot 5 and
        /// CStringOperatorEquals for slots 6 to 8.
        /// </summary>
        internal static unsafe int VPNInfoEquals(VPNInfo* b, VPNInfo* Info)
        {
            // Slot 3 is compared last although it is stored before slot 4; any false test ends the
            // chain early.
            if (*(int*)((int*)b + 1) == *(int*)((int*)Info + 1) && CStringCompare((ATL.CStringT*)((int*)b + 2), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 2))) == 0 && *(int*)((int*)b + 4) == *(int*)((int*)Info + 4) && CStringCompareNoCase((ATL.CStringT*)((int*)b + 5), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 5))) == 0 && CStringOperatorEquals((ATL.CStringT*)((int*)b + 6), (ATL.CStringT*)((int*)Info + 6)) && CStringOperatorEquals((ATL.CStringT*)((int*)b + 7), (ATL.CStringT*)((int*)Info + 7)) && CStringOperatorEquals((ATL.CStringT*)((int*)b + 8), (ATL.CStringT*)((int*)Info + 8)) && *(int*)((int*)b + 3) == *(int*)((int*)Info + 3))
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe int VPNInfoNotEquals(VPNInfo* b, VPNInfo* Info)
        {
            // This inherits VPNInfoEquals's rule that slots 9 and 10 are ignored, so records that
            // differ only there are not unequal.
            return (VPNInfoEquals(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe void RegisterHotSpotInfoCleanup()
        {
            _atexit_m(&CleanupHotSpotInfo);
        }

        internal static unsafe HotSpotInfo* HotSpotInfoAssign(HotSpotInfo* b, HotSpotInfo* Info)
        {
            if (b == Info)
            {
                return b;
            }
            *(int*)((int*)b + 1) = *(int*)((int*)Info + 1);
            CStringAssign((ATL.CStringT*)((int*)b + 2), (ATL.CStringT*)((int*)Info + 2));
            CStringAssign((ATL.CStringT*)((int*)b + 3), (ATL.CStringT*)((int*)Info + 3));
            *(int*)((int*)b + 4) = *(int*)((int*)Info + 4);
            return b;
        }

        internal static unsafe void HotSpotInfoCopy(HotSpotInfo* b, HotSpotInfo* Info)
        {
            *(int*)((int*)b + 1) = *(int*)((int*)Info + 1);
            CStringAssign((ATL.CStringT*)((int*)b + 2), (ATL.CStringT*)((int*)Info + 2));
            CStringAssign((ATL.CStringT*)((int*)b + 3), (ATL.CStringT*)((int*)Info + 3));
            *(int*)((int*)b + 4) = *(int*)((int*)Info + 4);
        }

        internal static unsafe int HotSpotInfoEquals(HotSpotInfo* b, HotSpotInfo* Info)
        {
            // All four fields HotSpotInfoCopy copies are compared here, so a fresh copy compares
            // equal to its source.
            if (*(int*)((int*)b + 1) == *(int*)((int*)Info + 1) && CStringCompare((ATL.CStringT*)((int*)b + 2), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 2))) == 0 && CStringCompare((ATL.CStringT*)((int*)b + 3), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 3))) == 0 && *(int*)((int*)b + 4) == *(int*)((int*)Info + 4))
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe int HotSpotInfoNotEquals(HotSpotInfo* b, HotSpotInfo* Info)
        {
            return (HotSpotInfoEquals(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe void RegisterPrinterInfoCleanup()
        {
            _atexit_m(&CleanupPrinterInfo);
        }

        internal static unsafe PrinterInfo* PrinterInfoAssign(PrinterInfo* b, PrinterInfo* Info)
        {
            if (b == Info)
            {
                return b;
            }
            // Only the string in slot 1 is copied, the single field PrinterInfoEquals compares.
            CStringAssign((ATL.CStringT*)((int*)b + 1), (ATL.CStringT*)((int*)Info + 1));
            return b;
        }

        internal static unsafe void PrinterInfoCopy(PrinterInfo* b, PrinterInfo* Info)
        {
            CStringAssign((ATL.CStringT*)((int*)b + 1), (ATL.CStringT*)((int*)Info + 1));
        }

        internal static unsafe int PrinterInfoEquals(PrinterInfo* b, PrinterInfo* Info)
        {
            return (CStringCompare((ATL.CStringT*)((int*)b + 1), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 1))) == 0) ? 1 : 0;
        }

        internal static unsafe int PrinterInfoNotEquals(PrinterInfo* b, PrinterInfo* Info)
        {
            // The inverse of PrinterInfoEquals is computed directly rather than by calling it, so
            // a field added to one of them must also be added to the other.
            return (CStringCompare((ATL.CStringT*)((int*)b + 1), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 1))) == 0) ? 0 : 1;
        }

        internal static unsafe void RegisterScriptInfoCleanup()
        {
            _atexit_m(&CleanupScriptInfo);
        }

        internal static unsafe ScriptInfo* ScriptInfoAssign(ScriptInfo* b, ScriptInfo* Info)
        {
            if (b == Info)
            {
                return b;
            }
            // ScriptInfo has two strings, in slots 1 and 2; ScriptInfoCopy and both comparisons
            // use the same pair.
            CStringAssign((ATL.CStringT*)((int*)b + 1), (ATL.CStringT*)((int*)Info + 1));
            CStringAssign((ATL.CStringT*)((int*)b + 2), (ATL.CStringT*)((int*)Info + 2));
            return b;
        }

        internal static unsafe void ScriptInfoCopy(ScriptInfo* b, ScriptInfo* Info)
        {
            CStringAssign((ATL.CStringT*)((int*)b + 1), (ATL.CStringT*)((int*)Info + 1));
            CStringAssign((ATL.CStringT*)((int*)b + 2), (ATL.CStringT*)((int*)Info + 2));
        }

        internal static unsafe int ScriptInfoEquals(ScriptInfo* b, ScriptInfo* Info)
        {
            if (CStringCompare((ATL.CStringT*)((int*)b + 1), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 1))) == 0 && CStringCompare((ATL.CStringT*)((int*)b + 2), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 2))) == 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// This is the logical inverse of ScriptInfoEquals: it returns 1 when either string differs.
        /// </summary>
        internal static unsafe int ScriptInfoNotEquals(ScriptInfo* b, ScriptInfo* Info)
        {
            if (CStringCompare((ATL.CStringT*)((int*)b + 1), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 1))) != 0 || CStringCompare((ATL.CStringT*)((int*)b + 2), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 2))) != 0)
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe void RegisterMapDriveInfoCleanup()
        {
            _atexit_m(&CleanupMapDriveInfo);
        }

        internal static unsafe MapDriveData* MapDriveDataAssign(MapDriveData* b, MapDriveData* Info)
        {
            if (b == Info)
            {
                return b;
            }
            // MapDriveData has four strings, in slots 1 to 4, and MapDriveDataEquals compares all
            // four.
            CStringAssign((ATL.CStringT*)((int*)b + 1), (ATL.CStringT*)((int*)Info + 1));
            CStringAssign((ATL.CStringT*)((int*)b + 2), (ATL.CStringT*)((int*)Info + 2));
            CStringAssign((ATL.CStringT*)((int*)b + 3), (ATL.CStringT*)((int*)Info + 3));
            CStringAssign((ATL.CStringT*)((int*)b + 4), (ATL.CStringT*)((int*)Info + 4));
            return b;
        }

        internal static unsafe void MapDriveDataCopy(MapDriveData* b, MapDriveData* Info)
        {
            CStringAssign((ATL.CStringT*)((int*)b + 1), (ATL.CStringT*)((int*)Info + 1));
            CStringAssign((ATL.CStringT*)((int*)b + 2), (ATL.CStringT*)((int*)Info + 2));
            CStringAssign((ATL.CStringT*)((int*)b + 3), (ATL.CStringT*)((int*)Info + 3));
            CStringAssign((ATL.CStringT*)((int*)b + 4), (ATL.CStringT*)((int*)Info + 4));
        }

        internal static unsafe int MapDriveDataEquals(MapDriveData* b, MapDriveData* Info)
        {
            if (CStringCompare((ATL.CStringT*)((int*)b + 1), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 1))) == 0 && CStringCompare((ATL.CStringT*)((int*)b + 2), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 2))) == 0 && CStringCompare((ATL.CStringT*)((int*)b + 3), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 3))) == 0 && CStringCompare((ATL.CStringT*)((int*)b + 4), CSimpleStringGetString((ATL.CSimpleStringT*)((int*)Info + 4))) == 0)
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe int MapDriveDataNotEquals(MapDriveData* b, MapDriveData* Info)
        {
            return (MapDriveDataEquals(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe MapDriveInfo* MapDriveInfoAssign(MapDriveInfo* b, MapDriveInfo* Info)
        {
            if (b == Info)
            {
                return b;
            }
            // MapDriveInfoCopy does the copying; the identity test only skips it when both
            // pointers are the same object.
            MapDriveInfoCopy(b, Info);
            return b;
        }

        internal static unsafe int MapDriveInfoNotEquals(MapDriveInfo* b, MapDriveInfo* Info)
        {
            return (MapDriveInfoEquals(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe int MapDriveListGetCount(CList_MapDriveData* b)
        {
            return *(int*)((int*)b + 3);
        }

        internal static unsafe __POSITION* MapDriveListGetHeadPosition(CList_MapDriveData* b)
        {
            // The head position is read from byte offset 4. It is null for an empty list, so a
            // GetNext loop started from it runs no times.
            return (__POSITION*)*((int*)b + 1);
        }

        /// <summary>
        /// rPosition must hold a non-null position, as in MapDriveListGetNextConst.
        /// </summary>
        internal static unsafe MapDriveData* MapDriveListGetNext(CList_MapDriveData* b, __POSITION** rPosition)
        {
            // The data sits inline at node byte offset 8. Both GetNext forms return the same
            // writable pointer into the node, and both move rPosition to the next node, or to null
            // after the last.
            CList_MapDriveData.CNode* node = *(CList_MapDriveData.CNode**)rPosition;
            *(int*)rPosition = *(int*)node;
            return (MapDriveData*)((int*)node + 2);
        }

        internal static unsafe MapDriveData* MapDriveListGetNextConst(CList_MapDriveData* b, __POSITION** rPosition)
        {
            CList_MapDriveData.CNode* node = *(CList_MapDriveData.CNode**)rPosition;
            *(int*)rPosition = *(int*)node;
            return (MapDriveData*)((int*)node + 2);
        }

        internal static unsafe long CTimeGetTime(ATL.CTime* b)
        {
            // The CTime is read as its 8-byte time value.
            return *(long*)b;
        }

        internal static unsafe int ArchiveIsLoading(CArchive* b)
        {
            // Only bit 0 of the mode int at byte offset 24 decides the result; other bits in that
            // int do not affect it.
            return *(int*)((int*)b + 6) & 1;
        }

        internal static unsafe CArchive* ArchiveStoreObject(CArchive* ar, CObject* pOb)
        {
            // Returning ar allows writes to be chained, as ArchiveWriteCString does.
            ArchiveWriteObject(ar, pOb);
            return ar;
        }

        internal static unsafe void RegisterActionRecordCleanup()
        {
            _atexit_m(&CleanupActionRecord);
        }

        /// <summary>
        /// This allocates 0x70 (112) bytes and runs ActionRecordConstruct on them. It returns null when the
        /// allocation returns null.
        /// </summary>
        internal static unsafe CObject* ActionRecordCreateObject()
        {
            // Both ActionRecordFromInfo overloads allocate the same 0x70 bytes when bNew is
            // nonzero.
            void* pvVar1 = @new(0x70);
            if (pvVar1 != null)
            {
                return (CObject*)ActionRecordConstruct((ActionRecord*)pvVar1);
            }
            return null;
        }

        internal static unsafe CRuntimeClass* ActionRecordGetBaseClass()
        {
            // The base class reported is whatever GetObjectClass returns.
            return GetObjectClass();
        }

        /// <summary>
        /// A null pInfo returns null. A nonzero bNew builds a fresh record. A zero bNew looks one
        /// up through ActionRecordFindById by the string at byte offset 4, and a failed lookup also returns null.
        /// </summary>
        internal static unsafe ActionRecord* ActionRecordFromInfo(ActDBInfo* pInfo, int bNew)
        {
            if (pInfo == null)
            {
                return null;
            }
            ActionRecord* pActionRecord;
            // A nonzero bNew always makes a new record, even when one with the same id exists. A
            // zero bNew overwrites the fields of the found record in place.
            if (bNew != 0)
            {
                void* pvVar1 = @new(0x70);
                if (pvVar1 != null)
                {
                    pActionRecord = ActionRecordConstruct((ActionRecord*)pvVar1);
                }
                else
                {
                    pActionRecord = null;
                }
            }
            else
            {
                pActionRecord = ActionRecordFindById(CSimpleStringGetString((ATL.CSimpleStringT*)((int*)pInfo + 1)));
            }
            // The 16-bit field at byte offset 20 gets the low byte of pInfo's int at byte offset
            // 16 as its high byte and 0 as its low byte. For example, 0x1234 gives 0x3400. ActionRecordIsType
            // reads that low byte as the record type. Bytes 12 and 13 of pInfo go to record bytes
            // 72 and 73.
            if (pActionRecord != null)
            {
                // The string at pInfo byte offset 8 is assigned to the record's string at byte
                // offset 12.
                CStringAssign((ATL.CStringT*)((int*)pActionRecord + 3), (ATL.CStringT*)((int*)pInfo + 2));
                *(ushort*)((int*)pActionRecord + 5) = (ushort)((byte)*(int*)((int*)pInfo + 4) << 8);
                // The string at pInfo byte offset 20 goes to record byte offset 76; the ContDBInfo
                // overload has no such step.
                CStringAssign((ATL.CStringT*)((int*)pActionRecord + 19), (ATL.CStringT*)((int*)pInfo + 5));
                *((byte*)pActionRecord + 72) = *((byte*)pInfo + 12);
                *((byte*)pActionRecord + 73) = *((byte*)pInfo + 13);
            }
            return pActionRecord;
        }

        internal static unsafe ActionRecord* ActionRecordFromInfo(ContDBInfo* pInfo, int bNew)
        {
            if (pInfo == null)
            {
                return null;
            }
            ActionRecord* pActionRecord;
            if (bNew != 0)
            {
                void* pvVar1 = @new(0x70);
                if (pvVar1 != null)
                {
                    pActionRecord = ActionRecordConstruct((ActionRecord*)pvVar1);
                }
                else
                {
                    pActionRecord = null;
                }
            }
            else
            {
                pActionRecord = ActionRecordFindById(CSimpleStringGetString((ATL.CSimpleStringT*)((int*)pInfo + 1)));
            }
            // This follows the ActDBInfo form, but the low byte is 1 and the high byte comes from
            // the int at byte offset 76, so 0x07 gives 0x0701. The low byte of the int at byte
            // offset 72 goes to record byte 40. The string list at byte offset 16 is passed to
            // HashListFromStringList with the list at record byte 84.
            if (pActionRecord != null)
            {
                // As in the ActDBInfo overload, the string at pInfo byte offset 8 goes to record
                // byte offset 12.
                CStringAssign((ATL.CStringT*)((int*)pActionRecord + 3), (ATL.CStringT*)((int*)pInfo + 2));
                *(ushort*)((int*)pActionRecord + 5) = (ushort)((byte)*(int*)((int*)pInfo + 19) << 8 | 1);
                *((byte*)pActionRecord + 72) = *((byte*)pInfo + 12);
                *((byte*)pActionRecord + 73) = *((byte*)pInfo + 13);
                *(sbyte*)((int*)pActionRecord + 10) = (sbyte)*(int*)((int*)pInfo + 18);
                HashListFromStringList((CList_ushort*)((int*)pActionRecord + 21), (CStringList*)((int*)pInfo + 4));
            }
            return pActionRecord;
        }

        internal static unsafe ActionRecord* ActionRecordGetByHash(ushort* hash)
        {
            // The result is whatever ActionRecordFindByHash returns for hash.
            return ActionRecordFindByHash(hash);
        }

        /// <summary>
        /// Head (slot 1, see UShortListGetHeadPosition) and count (slot 3, see UShortListIsEmpty) are zeroed with slots 2 and 4. Then
        /// the value in slot 5 is passed to PlexFreeDataChain and cleared.
        /// </summary>
        internal static unsafe void UShortListRemoveAll(CList_ushort* b)
        {
            CList_ushort.CNode* pNode = (CList_ushort.CNode*)*((int*)b + 1);
            if (pNode != null)
            {
                do
                {
                    pNode = (CList_ushort.CNode*)*(int*)pNode;
                }
                while (pNode != null);
            }
            *(int*)((int*)b + 3) = 0;
            *(int*)((int*)b + 4) = 0;
            *(int*)((int*)b + 2) = 0;
            *(int*)((int*)b + 1) = 0;
            // Slot 5 is passed on only after the node pointers are zeroed. Clearing it afterwards
            // means a second call passes 0 to PlexFreeDataChain.
            PlexFreeDataChain(*(int*)((int*)b + 5));
            *(int*)((int*)b + 5) = 0;
        }

        internal static unsafe __POSITION* UShortListGetHeadPosition(CList_ushort* b)
        {
            // The head is read from byte offset 4, the same slot UShortListRemoveAll zeroes, so it
            // is null for an empty list.
            return (__POSITION*)*((int*)b + 1);
        }

        internal static unsafe ushort* UShortListGetNext(CList_ushort* b, __POSITION** rPosition)
        {
            CList_ushort.CNode* pNode = *(CList_ushort.CNode**)rPosition;
            *(int*)rPosition = *(int*)pNode; // 推进 position 指向下一节点
            // The value is stored inline at node byte offset 8. rPosition must hold a non-null
            // node on entry.
            return (ushort*)((int*)pNode + 2);
        }

        internal static unsafe __POSITION* UShortListFind(CList_ushort* b, ushort* searchValue, __POSITION* startAfter)
        {
            CList_ushort.CNode* pLoop;
            // With startAfter null the search starts at the head; otherwise it starts at the node
            // after startAfter, which is never tested itself. For values 7, 9, 7, searching 7 from
            // null returns the first node, and passing that node as startAfter returns the third.
            if (startAfter == null)
            {
                pLoop = (CList_ushort.CNode*)*((int*)b + 1);
            }
            else
            {
                pLoop = (CList_ushort.CNode*)*(int*)startAfter;
            }
            while (pLoop != null)
            {
                ushort* pValue = (ushort*)((int*)pLoop + 2);
                // searchValue is checked only inside the loop. A null searchValue with no nodes
                // left to visit returns null without going to AfxThrowInvalidArgException.
                if (pValue == null || searchValue == null)
                {
                    AfxThrowInvalidArgException();
                    return (__POSITION*)pLoop;
                }
                // Values are compared as 16-bit numbers, and the first equal node's position is
                // returned.
                if (*pValue == *searchValue)
                {
                    return (__POSITION*)pLoop;
                }
                pLoop = (CList_ushort.CNode*)*(int*)pLoop;
            }
            return null;
        }

        internal static unsafe CArchive* ArchiveWriteCString(CArchive* b, ATL.CStringT* str)
        {
            // The character count is written first, with 1 as the third argument, and then the
            // characters themselves.
            AfxWriteStringLength(b, (uint)CSimpleStringGetLength((ATL.CSimpleStringT*)str), 1);
            // The byte count is twice the length, two bytes per character, so a 5-character string
            // writes 10 bytes after its length.
            ArchiveWrite(b, CSimpleStringGetString((ATL.CSimpleStringT*)str), (uint)(CSimpleStringGetLength((ATL.CSimpleStringT*)str) << 1));
            return b;
        }

        internal static unsafe int DiffArrayGetSize(CArray_diff_t* b)
        {
            // The size is read from byte offset 8, the same int DiffArrayRemoveAll zeroes.
            return *(int*)((int*)b + 2);
        }

        /// <summary>
        /// OperatorDeleteArray is called only when the value at byte offset 4 is non-zero, and that value is then
        /// zeroed, so a second call skips OperatorDeleteArray. The ints at byte offsets 8 and 12 are always
        /// zeroed.
        /// </summary>
        internal static unsafe void DiffArrayRemoveAll(CArray_diff_t* b)
        {
            uint num = *(uint*)((int*)b + 1);
            if (num != 0)
            {
                OperatorDeleteArray(num);
                *(int*)((int*)b + 1) = 0;
            }
            *(int*)((int*)b + 3) = 0;
            *(int*)((int*)b + 2) = 0;
        }
    }
