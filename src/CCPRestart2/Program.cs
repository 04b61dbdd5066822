    internal partial class Module1
    {
        /// <summary>
        /// Offsets in this file count 4-byte slots, so (int*)b + 2 is byte 8, where the critical
        /// section sits. The spin count is 0. Returns 0 on success.
        /// </summary>
        internal static unsafe int apme(CCriticalSection* b)
        {
            if (InitializeCriticalSectionAndSpinCount((_RTL_CRITICAL_SECTION*)((int*)b + 2), 0u) == 0)
            {
                int num = (int)GetLastError();
                int result;
                if (num <= 0)
                {
                    result = num;
                }
                else
                {
                    // The low 16 bits of the Win32 code go under the 0x80070000 prefix, so error 8
                    // becomes 0x80070008. Codes of zero or below are returned unchanged.
                    result = (num & 65535 | -2147024896);
                }
                return result;
            }
            return 0;
        }

        /// <summary>
        /// EnterCriticalSection waits until the section is owned, and the result is always 1. Each
        /// call must be matched by one apmj on the same thread.
        /// </summary>
        internal static unsafe int apmi(CCriticalSection* b, uint dwTimeout)
        {
            EnterCriticalSection((_RTL_CRITICAL_SECTION*)((int*)b + 2));
            return 1;
        }

        internal static unsafe int apmj(CCriticalSection* b)
        {
            LeaveCriticalSection((_RTL_CRITICAL_SECTION*)((int*)b + 2));
            return 1;
        }

        internal static unsafe void apmm(ActDBRsImpl* b)
        {
            apnv((cjl*)b);
        }

        /// <summary>
        /// Only the low byte of the 16-bit field at byte offset 20 is compared. aqib stores 0 there
        /// for records built from ActDBInfo and 1 for ContDBInfo, so 0x0301 matches type 1.
        /// </summary>
        internal static unsafe int apmn(ActionRecord* b, byte type)
        {
            return ((byte)(*(ushort*)((int*)b + 5)) == type) ? 1 : 0;
        }

        internal static unsafe void apnh(ContDBRsImpl* b)
        {
            apoa((jhm*)b);
        }

        /// <summary>
        /// Returns 0 when apnm finds no entry for strID. Otherwise it returns 1 only when the int
        /// at byte offset 56 of the entry is positive.
        /// </summary>
        internal static unsafe int apnp(ProfDBInt* b, ATL.ck* strID)
        {
            ContDBInfo* info = apnm(b, strID);
            if (info == null)
            {
                return 0;
            }
            return (*(int*)((int*)info + 14) > 0) ? 1 : 0;
        }

        internal static unsafe void apnx(cjl* b)
        {
            *(int*)((int*)b + 2) = 0;
        }

        internal static unsafe void apoc(jhm* b)
        {
            *(int*)((int*)b + 2) = 0;
        }

        internal static unsafe int apoe(jhn* b)
        {
            return (*(int*)((int*)b + 3) == 0) ? 1 : 0;
        }

        /// <summary>
        /// This is an upper bound, not a size: the count at byte offset 8 minus one, so an empty
        /// array yields -1.
        /// </summary>
        internal static unsafe int appp(CStringArray* b)
        {
            return *(int*)((int*)b + 2) - 1;
        }

        /// <summary>
        /// Valid indices are 0 to count-1; any other index, negative included, throws. Elements are
        /// 4-byte slots from the data pointer at byte offset 4, so index 3 is data + 12.
        /// </summary>
        internal static unsafe ATL.ck* appq(CStringArray* b, int nIndex)
        {
            if (nIndex >= 0 && nIndex < *(int*)((int*)b + 2))
            {
                return (ATL.ck*)(nIndex * 4 + *(int*)((int*)b + 1));
            }
            AfxThrowInvalidArgException();
            return null;
        }

        /// <summary>
        /// The bounds rule is the same as in appq; the element is assigned through asfv.
        /// </summary>
        internal static unsafe void appr(CStringArray* b, int nIndex, ATL.ck* newElement)
        {
            if (nIndex >= 0 && nIndex < *(int*)((int*)b + 2))
            {
                asfv((ATL.ck*)(nIndex * 4 + *(int*)((int*)b + 1)), newElement);
            }
            else
            {
                AfxThrowInvalidArgException();
            }
        }

        /// <summary>
        /// appt is registered with _atexit_m so that it runs at module shutdown.
        /// </summary>
        internal static unsafe void apps()
        {
            _atexit_m((delegate*<void>)(&appt));
        }

        internal static unsafe void appz(CStrEncList* b, ATL.ck* strEnc)
        {
            appy(b, strEnc);
        }

        /// <summary>
        /// strEncOut is reset with ashq first. Then asfw receives each node's string followed by
        /// the value at byte offset 28, so that value comes after every element, the last included.
        /// </summary>
        internal static unsafe void apqa(CStrEncList* b, ATL.ck* strEncOut)
        {
            ashq((ATL.ew*)strEncOut);
            __POSITION* pos = (__POSITION*)*((int*)b + 1);
            while (pos != null)
            {
                // MFC list nodes hold pNext at byte 0, pPrev at byte 4 and the data at byte 8.
                CStringList.CNode* node = (CStringList.CNode*)pos;
                // GetNext: position = node->pNext;
                pos = (__POSITION*)*(int*)pos;
                asfw(strEncOut, (ATL.ew*)((int*)node + 2));
                asfw(strEncOut, (ATL.ew*)((int*)b + 7));
            }
        }

        /// <summary>
        /// Passes call apqd for each index from 0 to count-2 and repeat until a whole pass gets 0
        /// from every call. With fewer than two elements, one pass makes no calls and the loop
        /// ends. The count is re-read after each call.
        /// </summary>
        internal static unsafe void apqc(CSortStringArray* b)
        {
            int num;
            int flag;
            int i = *(int*)((int*)b + 2) - 1;
            do
            {
                flag = 0;
                num = 0;
                if (0 < i)
                {
                    do
                    {
                        flag |= apqd(b, num);
                        num++;
                        i = *(int*)((int*)b + 2) - 1;
                    } while (num < i);
                }
            } while (flag != 0);
        }

        /// <summary>
        /// A null position throws. Otherwise this returns the address of the data slot at byte
        /// offset 8, so the caller can read or overwrite it in place.
        /// </summary>
        internal static unsafe void** aprk(CPtrList* b, __POSITION* position)
        {
            if (position == null)
            {
                AfxThrowInvalidArgException();
            }
            return (void**)((int*)position + 2);
        }

        internal static unsafe void aprl()
        {
            _atexit_m((delegate*<void>)(&aprm));
        }

        internal static unsafe void aprt(civ* b)
        {
            asog((CPtrList*)b);
        }

        internal static unsafe void apru(cip* b)
        {
            asog((CPtrList*)b);
        }

        /// <summary>
        /// Self-assignment returns p untouched; otherwise every field is copied with aprx.
        /// </summary>
        internal static unsafe ConnRuleInfo* aprw(ConnRuleInfo* p, ConnRuleInfo* info)
        {
            if ((int*)p == (int*)info)
            {
                return p;
            }
            aprx(p, info);
            return p;
        }

        /// <summary>
        /// Ints in slots 1 to 4, 11, 14 and 15 are copied directly, and strings in slots 5 to 10,
        /// 12 and 13 through asfv. A field added to ConnRuleInfo needs a line here and in apry.
        /// </summary>
        internal static unsafe void aprx(ConnRuleInfo* p, ConnRuleInfo* info)
        {
            *(int*)((int*)p + 1) = *(int*)((int*)info + 1);
            *(int*)((int*)p + 2) = *(int*)((int*)info + 2);
            *(int*)((int*)p + 3) = *(int*)((int*)info + 3);
            *(int*)((int*)p + 4) = *(int*)((int*)info + 4);
            asfv((ATL.ck*)((int*)p + 5), (ATL.ck*)((int*)info + 5));
            asfv((ATL.ck*)((int*)p + 6), (ATL.ck*)((int*)info + 6));
            asfv((ATL.ck*)((int*)p + 7), (ATL.ck*)((int*)info + 7));
            asfv((ATL.ck*)((int*)p + 8), (ATL.ck*)((int*)info + 8));
            asfv((ATL.ck*)((int*)p + 9), (ATL.ck*)((int*)info + 9));
            asfv((ATL.ck*)((int*)p + 10), (ATL.ck*)((int*)info + 10));
            *(int*)((int*)p + 11) = *(int*)((int*)info + 11);
            asfv((ATL.ck*)((int*)p + 12), (ATL.ck*)((int*)info + 12));
            asfv((ATL.ck*)((int*)p + 13), (ATL.ck*)((int*)info + 13));
            *(int*)((int*)p + 14) = *(int*)((int*)info + 14);
            *(int*)((int*)p + 15) = *(int*)((int*)info + 15);
        }

        /// <summary>
        /// This is full equality over every field aprx copies; any difference returns 0.
        /// </summary>
        internal static unsafe int apry(ConnRuleInfo* p, ConnRuleInfo* info)
        {
            if (*(int*)((int*)p + 1) == *(int*)((int*)info + 1) && *(int*)((int*)p + 2) == *(int*)((int*)info + 2) && *(int*)((int*)p + 3) == *(int*)((int*)info + 3) && *(int*)((int*)p + 4) == *(int*)((int*)info + 4) && acvl((ATL.ck*)((int*)p + 5), (ATL.ck*)((int*)info + 5)) && acvl((ATL.ck*)((int*)p + 6), (ATL.ck*)((int*)info + 6)) && acvl((ATL.ck*)((int*)p + 7), (ATL.ck*)((int*)info + 7)) && acvl((ATL.ck*)((int*)p + 8), (ATL.ck*)((int*)info + 8)) && acvl((ATL.ck*)((int*)p + 9), (ATL.ck*)((int*)info + 9)) && acvl((ATL.ck*)((int*)p + 10), (ATL.ck*)((int*)info + 10)) && *(int*)((int*)p + 11) == *(int*)((int*)info + 11) && acvl((ATL.ck*)((int*)p + 12), (ATL.ck*)((int*)info + 12)) && *(int*)((int*)p + 15) == *(int*)((int*)info + 15) && acvl((ATL.ck*)((int*)p + 13), (ATL.ck*)((int*)info + 13)) && *(int*)((int*)p + 14) == *(int*)((int*)info + 14))
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe int aprz(ConnRuleInfo* p, ConnRuleInfo* info)
        {
            return (apry(p, info) == 0) ? 1 : 0;
        }

        /// <summary>
        /// This is looser than apry. It ignores the strings in slots 5, 6 and 13 and the ints in
        /// slots 14 and 15, so two rules that differ only there count as a match.
        /// </summary>
        internal static unsafe int apsa(ConnRuleInfo* p, ConnRuleInfo* info)
        {
            if (*(int*)((int*)p + 1) == *(int*)((int*)info + 1) && *(int*)((int*)p + 2) == *(int*)((int*)info + 2) && *(int*)((int*)p + 3) == *(int*)((int*)info + 3) && *(int*)((int*)p + 4) == *(int*)((int*)info + 4) && acvl((ATL.ck*)((int*)p + 7), (ATL.ck*)((int*)info + 7)) && acvl((ATL.ck*)((int*)p + 8), (ATL.ck*)((int*)info + 8)) && acvl((ATL.ck*)((int*)p + 9), (ATL.ck*)((int*)info + 9)) && acvl((ATL.ck*)((int*)p + 10), (ATL.ck*)((int*)info + 10)) && *(int*)((int*)p + 11) == *(int*)((int*)info + 11) && acvl((ATL.ck*)((int*)p + 12), (ATL.ck*)((int*)info + 12)))
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns the address of the list embedded at byte offset 4, not a copy.
        /// </summary>
        internal static unsafe civ* apsj(ConnRuleMgr* b)
        {
            return (civ*)((int*)b + 1);
        }

        /// <summary>
        /// apsi is called before walking the list whose head is at byte offset 8. Returns 1 at the
        /// first stored rule that apsa matches with pNewRule. An empty list or no match returns 0.
        /// </summary>
        internal static unsafe int apso(ConnRuleMgr* b, ConnRuleInfo* pNewRule)
        {
            apsi(b);
            __POSITION* num = (__POSITION*)*((int*)b + 2);
            int result = 0;
            while (num != null)
            {
                CPtrList.CNode* node = (CPtrList.CNode*)num;
                // GetNext: position = node->pNext;
                num = (__POSITION*)*(int*)num;
                if (apsa((ConnRuleInfo*)*((int*)node + 2), pNewRule) != 0)
                {
                    result = 1;
                    break;
                }
            }
            return result;
        }

        internal static unsafe __POSITION* apsw(civ* b, ConnRuleInfo* newElement)
        {
            return asoe((CPtrList*)b, (void*)newElement);
        }

        /// <summary>
        /// A null position throws. Otherwise rPosition moves to the next node (null after the
        /// tail), and the stored rule pointer is returned.
        /// </summary>
        internal static unsafe ConnRuleInfo* atav(cip* b, __POSITION** rPosition)
        {
            CPtrList.CNode* node = *(CPtrList.CNode**)rPosition;
            if (node == null)
            {
                AfxThrowInvalidArgException();
            }
            *(int*)rPosition = *(int*)node;
            return *(ConnRuleInfo**)((int*)node + 2);
        }

        internal static unsafe ConnRuleInfo** apsx(cip* b, __POSITION* position)
        {
            if (position == null)
            {
                AfxThrowInvalidArgException();
            }
            return (ConnRuleInfo**)((int*)position + 2);
        }

        internal static unsafe __POSITION* apsy(cip* b, __POSITION* position, ConnRuleInfo* newElement)
        {
            return asxv((CPtrList*)b, position, (void*)newElement);
        }

        /// <summary>
        /// A CTimeSpan holds one 64-bit count; this overload sets it to zero.
        /// </summary>
        internal static unsafe ATL.CTimeSpan* apuj(ATL.CTimeSpan* tss)
        {
            *(long*)tss = 0L;
            return tss;
        }

        internal static unsafe ATL.CTimeSpan* apuj(ATL.CTimeSpan* tss, long time)
        {
            *(long*)tss = time;
            return tss;
        }

        internal static unsafe long apuk(ATL.CTimeSpan* ts)
        {
            return *(long*)ts;
        }

        internal static unsafe void apup()
        {
            _atexit_m((delegate*<void>)(&apuq));
        }

        /// <summary>
        /// The mark keeps a string at byte offset 0 and a CTime at byte offset 4 (see apuv and
        /// apuu).
        /// </summary>
        internal static unsafe int apus(CRuleCounterMark* b)
        {
            return (!asft((ATL.ew*)b)) ? 1 : 0;
        }

        /// <summary>
        /// This adds a second condition to the one-argument form: asis against strRuleUid must
        /// return 0.
        /// </summary>
        internal static unsafe int apus(CRuleCounterMark* b, ATL.ck* strRuleUid)
        {
            return (!asft((ATL.ew*)b) && asis((ATL.ck*)b, aseu((ATL.ew*)strRuleUid)) == 0) ? 1 : 0;
        }

        internal static unsafe void aput(CRuleCounterMark* b)
        {
            ashq((ATL.ew*)b);
        }

        internal static unsafe ATL.CTime* apuu(CRuleCounterMark* b)
        {
            return (ATL.CTime*)((int*)b + 1);
        }

        internal static unsafe ATL.ck* apuv(CRuleCounterMark* b)
        {
            return (ATL.ck*)b;
        }

        /// <summary>
        /// Flags live in the first byte of counterData_t, so only the low 8 bits of nMask take
        /// part. A mask of 0x104 tests, sets or clears only 0x04.
        /// </summary>
        internal static unsafe int apuw(CRuleCounter* b, CRuleCounter.counterData_t* cd, uint nMask)
        {
            return ((*(byte*)cd & nMask) == 0) ? 0 : 1;
        }

        internal static unsafe void apux(CRuleCounter* b, CRuleCounter.counterData_t* cd, uint nMask)
        {
            *(sbyte*)cd = (sbyte)(*(byte*)cd | (byte)nMask);
        }

        /// <summary>
        /// The result is truncated back to one byte, so bits of nMask above 0xFF have no effect.
        /// </summary>
        internal static unsafe void apuy(CRuleCounter* b, CRuleCounter.counterData_t* cd, uint nMask)
        {
            *(sbyte*)cd = (sbyte)(*(byte*)cd & ~(int)nMask);
        }

        internal static unsafe void apve(jmf* b)
        {
            ason((CMapStringToPtr*)b);
        }

        internal static unsafe void apvi(CRuleCounterMark* b)
        {
            asex((ATL.ck*)b);
        }

        internal static unsafe int apvv(CRuleCounter* b)
        {
            return apvw(b, 1);
        }

        internal static unsafe int apvz(CRuleCounter* b)
        {
            return apvx(b);
        }

        /// <summary>
        /// The string at byte offset 8 of the counter is the default third argument; apwc does the
        /// same.
        /// </summary>
        internal static unsafe int apwb(CRuleCounter* b, CRuleCounter.counterData_t* cd)
        {
            return apwb(b, cd, (ATL.ck*)((int*)b + 2));
        }

        internal static unsafe int apwc(CRuleCounter* b, CRuleCounter.counterData_t* cd)
        {
            return apwc(b, cd, (ATL.ck*)((int*)b + 2));
        }

        internal static unsafe int apwj(jmf* b, char* key, CRuleCounterMark** rValue)
        {
            return asol((CMapStringToPtr*)b, key, (void**)rValue);
        }

        internal static unsafe void apxs()
        {
            _atexit_m((delegate*<void>)(&apxt));
        }

        /// <summary>
        /// Self-assignment returns b untouched. Otherwise the strings in slots 1 to 3 and the ints
        /// in slots 4 and 5 are copied, the same fields apxw copies and apxx compares.
        /// </summary>
        internal static unsafe ShareData* apxv(ShareData* b, ShareData* Info)
        {
            if ((int*)b == (int*)Info)
            {
                return b;
            }
            asfv((ATL.ck*)((int*)b + 1), (ATL.ck*)((int*)Info + 1));
            asfv((ATL.ck*)((int*)b + 2), (ATL.ck*)((int*)Info + 2));
            asfv((ATL.ck*)((int*)b + 3), (ATL.ck*)((int*)Info + 3));
            *(int*)((int*)b + 4) = *(int*)((int*)Info + 4);
            *(int*)((int*)b + 5) = *(int*)((int*)Info + 5);
            return b;
        }

        internal static unsafe void apxw(ShareData* b, ShareData* Info)
        {
            asfv((ATL.ck*)((int*)b + 1), (ATL.ck*)((int*)Info + 1));
            asfv((ATL.ck*)((int*)b + 2), (ATL.ck*)((int*)Info + 2));
            asfv((ATL.ck*)((int*)b + 3), (ATL.ck*)((int*)Info + 3));
            *(int*)((int*)b + 4) = *(int*)((int*)Info + 4);
            *(int*)((int*)b + 5) = *(int*)((int*)Info + 5);
        }

        /// <summary>
        /// Equal only when ashi returns 0 for all three strings and both ints match.
        /// </summary>
        internal static unsafe int apxx(ShareData* b, ShareData* Info)
        {
            if (ashi((ATL.ck*)((int*)b + 1), aseu((ATL.ew*)((int*)Info + 1))) == 0 && ashi((ATL.ck*)((int*)b + 2), aseu((ATL.ew*)((int*)Info + 2))) == 0 && ashi((ATL.ck*)((int*)b + 3), aseu((ATL.ew*)((int*)Info + 3))) == 0 && *(int*)((int*)b + 4) == *(int*)((int*)Info + 4) && *(int*)((int*)b + 5) == *(int*)((int*)Info + 5))
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe int apxy(ShareData* b, ShareData* Info)
        {
            return (apxx(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe ShareInfo* apya(ShareInfo* b, ShareInfo* Info)
        {
            if ((int*)b == (int*)Info)
            {
                return b;
            }
            apyb(b, Info);
            return b;
        }

        internal static unsafe int apyd(ShareInfo* b, ShareInfo* Info)
        {
            return (apyc(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe int apyg(qz* b)
        {
            return *(int*)((int*)b + 3);
        }

        /// <summary>
        /// rPosition must hold a non-null position, since the node is read directly. It moves to
        /// the next node. The return value is the address of the ShareData inside the node, not a
        /// copy.
        /// </summary>
        internal static unsafe ShareData* ataw(qz* b, __POSITION** rPosition)
        {
            qz.CNode* node = *(qz.CNode**)rPosition;
            *(int*)rPosition = *(int*)node;
            return (ShareData*)((int*)node + 2);
        }

        internal static unsafe void apzn()
        {
            _atexit_m((delegate*<void>)(&apzo));
        }

        internal static unsafe VPNInfo* apzq(VPNInfo* b, VPNInfo* Info)
        {
            if ((int*)b == (int*)Info)
            {
                return b;
            }
            apzr(b, Info);
            return b;
        }

        internal static unsafe void apzr(VPNInfo* b, VPNInfo* Info)
        {
            *(int*)((int*)b + 1) = *(int*)((int*)Info + 1);
            asfv((ATL.ck*)((int*)b + 2), (ATL.ck*)((int*)Info + 2));
            *(int*)((int*)b + 3) = *(int*)((int*)Info + 3);
            *(int*)((int*)b + 4) = *(int*)((int*)Info + 4);
            asfv((ATL.ck*)((int*)b + 5), (ATL.ck*)((int*)Info + 5));
            asfv((ATL.ck*)((int*)b + 6), (ATL.ck*)((int*)Info + 6));
            asfv((ATL.ck*)((int*)b + 9), (ATL.ck*)((int*)Info + 9));
            asfv((ATL.ck*)((int*)b + 10), (ATL.ck*)((int*)Info + 10));
            asfv((ATL.ck*)((int*)b + 7), (ATL.ck*)((int*)Info + 7));
            asfv((ATL.ck*)((int*)b + 8), (ATL.ck*)((int*)Info + 8));
        }

        /// <summary>
        /// apzr copies slots 9 and 10, but they are not compared here, so records that differ only
        /// there are equal. Strings use three comparisons: ashi for slot 2, asis for slot 5 and
        /// acvl for slots 6 to 8.
        /// </summary>
        internal static unsafe int apzs(VPNInfo* b, VPNInfo* Info)
        {
            if (*(int*)((int*)b + 1) == *(int*)((int*)Info + 1) && ashi((ATL.ck*)((int*)b + 2), aseu((ATL.ew*)((int*)Info + 2))) == 0 && *(int*)((int*)b + 4) == *(int*)((int*)Info + 4) && asis((ATL.ck*)((int*)b + 5), aseu((ATL.ew*)((int*)Info + 5))) == 0 && acvl((ATL.ck*)((int*)b + 6), (ATL.ck*)((int*)Info + 6)) && acvl((ATL.ck*)((int*)b + 7), (ATL.ck*)((int*)Info + 7)) && acvl((ATL.ck*)((int*)b + 8), (ATL.ck*)((int*)Info + 8)) && *(int*)((int*)b + 3) == *(int*)((int*)Info + 3))
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe int apzt(VPNInfo* b, VPNInfo* Info)
        {
            return (apzs(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe void aqba()
        {
            _atexit_m((delegate*<void>)(&aqbb));
        }

        /// <summary>
        /// Self-assignment returns b untouched. Otherwise the int in slot 1, the strings in slots 2
        /// and 3, and the int in slot 4 are copied.
        /// </summary>
        internal static unsafe HotSpotInfo* aqbd(HotSpotInfo* b, HotSpotInfo* Info)
        {
            if ((int*)b == (int*)Info)
            {
                return b;
            }
            *(int*)((int*)b + 1) = *(int*)((int*)Info + 1);
            asfv((ATL.ck*)((int*)b + 2), (ATL.ck*)((int*)Info + 2));
            asfv((ATL.ck*)((int*)b + 3), (ATL.ck*)((int*)Info + 3));
            *(int*)((int*)b + 4) = *(int*)((int*)Info + 4);
            return b;
        }

        internal static unsafe void aqbe(HotSpotInfo* b, HotSpotInfo* Info)
        {
            *(int*)((int*)b + 1) = *(int*)((int*)Info + 1);
            asfv((ATL.ck*)((int*)b + 2), (ATL.ck*)((int*)Info + 2));
            asfv((ATL.ck*)((int*)b + 3), (ATL.ck*)((int*)Info + 3));
            *(int*)((int*)b + 4) = *(int*)((int*)Info + 4);
        }

        internal static unsafe int aqbf(HotSpotInfo* b, HotSpotInfo* Info)
        {
            if (*(int*)((int*)b + 1) == *(int*)((int*)Info + 1) && ashi((ATL.ck*)((int*)b + 2), aseu((ATL.ew*)((int*)Info + 2))) == 0 && ashi((ATL.ck*)((int*)b + 3), aseu((ATL.ew*)((int*)Info + 3))) == 0 && *(int*)((int*)b + 4) == *(int*)((int*)Info + 4))
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe int aqbg(HotSpotInfo* b, HotSpotInfo* Info)
        {
            return (aqbf(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe void aqcn()
        {
            _atexit_m((delegate*<void>)(&aqco));
        }

        internal static unsafe PrinterInfo* aqcq(PrinterInfo* b, PrinterInfo* Info)
        {
            if ((int*)b == (int*)Info)
            {
                return b;
            }
            asfv((ATL.ck*)((int*)b + 1), (ATL.ck*)((int*)Info + 1));
            return b;
        }

        internal static unsafe void aqcr(PrinterInfo* b, PrinterInfo* Info)
        {
            asfv((ATL.ck*)((int*)b + 1), (ATL.ck*)((int*)Info + 1));
        }

        internal static unsafe int aqcs(PrinterInfo* b, PrinterInfo* Info)
        {
            return (ashi((ATL.ck*)((int*)b + 1), aseu((ATL.ew*)((int*)Info + 1))) == 0) ? 1 : 0;
        }

        internal static unsafe int aqct(PrinterInfo* b, PrinterInfo* Info)
        {
            return (ashi((ATL.ck*)((int*)b + 1), aseu((ATL.ew*)((int*)Info + 1))) == 0) ? 0 : 1;
        }

        internal static unsafe void aqea()
        {
            _atexit_m((delegate*<void>)(&aqeb));
        }

        internal static unsafe ScriptInfo* aqed(ScriptInfo* b, ScriptInfo* Info)
        {
            if ((int*)b == (int*)Info)
            {
                return b;
            }
            asfv((ATL.ck*)((int*)b + 1), (ATL.ck*)((int*)Info + 1));
            asfv((ATL.ck*)((int*)b + 2), (ATL.ck*)((int*)Info + 2));
            return b;
        }

        internal static unsafe void aqee(ScriptInfo* b, ScriptInfo* Info)
        {
            asfv((ATL.ck*)((int*)b + 1), (ATL.ck*)((int*)Info + 1));
            asfv((ATL.ck*)((int*)b + 2), (ATL.ck*)((int*)Info + 2));
        }

        internal static unsafe int aqef(ScriptInfo* b, ScriptInfo* Info)
        {
            if (ashi((ATL.ck*)((int*)b + 1), aseu((ATL.ew*)((int*)Info + 1))) == 0 && ashi((ATL.ck*)((int*)b + 2), aseu((ATL.ew*)((int*)Info + 2))) == 0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// This is the logical inverse of aqef: it returns 1 when either string differs.
        /// </summary>
        internal static unsafe int aqeg(ScriptInfo* b, ScriptInfo* Info)
        {
            if (ashi((ATL.ck*)((int*)b + 1), aseu((ATL.ew*)((int*)Info + 1))) != 0 || ashi((ATL.ck*)((int*)b + 2), aseu((ATL.ew*)((int*)Info + 2))) != 0)
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe void aqfn()
        {
            _atexit_m((delegate*<void>)(&aqfo));
        }

        internal static unsafe MapDriveData* aqfq(MapDriveData* b, MapDriveData* Info)
        {
            if ((int*)b == (int*)Info)
            {
                return b;
            }
            asfv((ATL.ck*)((int*)b + 1), (ATL.ck*)((int*)Info + 1));
            asfv((ATL.ck*)((int*)b + 2), (ATL.ck*)((int*)Info + 2));
            asfv((ATL.ck*)((int*)b + 3), (ATL.ck*)((int*)Info + 3));
            asfv((ATL.ck*)((int*)b + 4), (ATL.ck*)((int*)Info + 4));
            return b;
        }

        internal static unsafe void aqfr(MapDriveData* b, MapDriveData* Info)
        {
            asfv((ATL.ck*)((int*)b + 1), (ATL.ck*)((int*)Info + 1));
            asfv((ATL.ck*)((int*)b + 2), (ATL.ck*)((int*)Info + 2));
            asfv((ATL.ck*)((int*)b + 3), (ATL.ck*)((int*)Info + 3));
            asfv((ATL.ck*)((int*)b + 4), (ATL.ck*)((int*)Info + 4));
        }

        internal static unsafe int aqfs(MapDriveData* b, MapDriveData* Info)
        {
            if (ashi((ATL.ck*)((int*)b + 1), aseu((ATL.ew*)((int*)Info + 1))) == 0 && ashi((ATL.ck*)((int*)b + 2), aseu((ATL.ew*)((int*)Info + 2))) == 0 && ashi((ATL.ck*)((int*)b + 3), aseu((ATL.ew*)((int*)Info + 3))) == 0 && ashi((ATL.ck*)((int*)b + 4), aseu((ATL.ew*)((int*)Info + 4))) == 0)
            {
                return 1;
            }
            return 0;
        }

        internal static unsafe int aqft(MapDriveData* b, MapDriveData* Info)
        {
            return (aqfs(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe MapDriveInfo* aqfv(MapDriveInfo* b, MapDriveInfo* Info)
        {
            if ((int*)b == (int*)Info)
            {
                return b;
            }
            aqfw(b, Info);
            return b;
        }

        internal static unsafe int aqfy(MapDriveInfo* b, MapDriveInfo* Info)
        {
            return (aqfx(b, Info) == 0) ? 1 : 0;
        }

        internal static unsafe int aqgb(qy* b)
        {
            return *(int*)((int*)b + 3);
        }

        internal static unsafe __POSITION* aqgc(qy* b)
        {
            return (__POSITION*)*((int*)b + 1);
        }

        /// <summary>
        /// rPosition must hold a non-null position, as in atbd.
        /// </summary>
        internal static unsafe MapDriveData* aqgd(qy* b, __POSITION** rPosition)
        {
            qy.CNode* node = *(qy.CNode**)rPosition;
            *(int*)rPosition = *(int*)node;
            return (MapDriveData*)((int*)node + 2);
        }

        internal static unsafe MapDriveData* atbd(qy* b, __POSITION** rPosition)
        {
            qy.CNode* node = *(qy.CNode**)rPosition;
            *(int*)rPosition = *(int*)node;
            return (MapDriveData*)((int*)node + 2);
        }

        internal static unsafe long aqhk(ATL.CTime* b)
        {
            return *(long*)b;
        }

        /// <summary>
        /// Returns bit 0 of the int at byte offset 24, so the result is only 0 or 1.
        /// </summary>
        internal static unsafe int aqhl(CArchive* b)
        {
            return *(int*)((int*)b + 6) & 1;
        }

        internal static unsafe CArchive* aqho(CArchive* ar, CObject* pOb)
        {
            asya(ar, pOb);
            return ar;
        }

        internal static unsafe void aqhp()
        {
            _atexit_m((delegate*<void>)(&aqhq));
        }

        /// <summary>
        /// This allocates 0x70 (112) bytes and runs aqhs on them. It returns null when the
        /// allocation returns null.
        /// </summary>
        internal static unsafe CObject* aqhu()
        {
            void* pvVar1 = @new(0x70);
            if (pvVar1 != null)
            {
                ActionRecord* pAVar2 = aqhs((ActionRecord*)pvVar1);
                return (CObject*)pAVar2;
            }
            return null;
        }

        internal static unsafe CRuntimeClass* aqhv()
        {
            return asyc();
        }

        /// <summary>
        /// A null pInfo returns null. A nonzero bNew builds a fresh record. A zero bNew looks one
        /// up through aqif by the string at byte offset 4, and a failed lookup also returns null.
        /// </summary>
        internal static unsafe ActionRecord* aqib(ActDBInfo* pInfo, int bNew)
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
                    ActionRecord* pAVar2 = aqhs((ActionRecord*)pvVar1);
                    pActionRecord = pAVar2;
                }
                else
                {
                    pActionRecord = null;
                }
            }
            else
            {
                pActionRecord = aqif(aseu((ATL.ew*)((int*)pInfo + 1)));
            }
            // The 16-bit field at byte offset 20 gets the low byte of pInfo's int at byte offset
            // 16 as its high byte and 0 as its low byte. For example, 0x1234 gives 0x3400. apmn
            // reads that low byte as the record type. Bytes 12 and 13 of pInfo go to record bytes
            // 72 and 73.
            if (pActionRecord != null)
            {
                asfv((ATL.ck*)((int*)pActionRecord + 3), (ATL.ck*)((int*)pInfo + 2));
                *(ushort*)((int*)pActionRecord + 5) = (ushort)((byte)*(int*)((int*)pInfo + 4) << 8);
                asfv((ATL.ck*)((int*)pActionRecord + 19), (ATL.ck*)((int*)pInfo + 5));
                *((byte*)pActionRecord + 72) = *((byte*)pInfo + 12);
                *((byte*)pActionRecord + 73) = *((byte*)pInfo + 13);
            }
            return pActionRecord;
        }

        internal static unsafe ActionRecord* aqib(ContDBInfo* pInfo, int bNew)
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
                    ActionRecord* pAVar2 = aqhs((ActionRecord*)pvVar1);
                    pActionRecord = pAVar2;
                }
                else
                {
                    pActionRecord = null;
                }
            }
            else
            {
                pActionRecord = aqif(aseu((ATL.ew*)((int*)pInfo + 1)));
            }
            // This follows the ActDBInfo form, but the low byte is 1 and the high byte comes from
            // the int at byte offset 76, so 0x07 gives 0x0701. The low byte of the int at byte
            // offset 72 goes to record byte 40. The string list at byte offset 16 is passed to
            // aqiv with the list at record byte 84.
            if (pActionRecord != null)
            {
                asfv((ATL.ck*)((int*)pActionRecord + 3), (ATL.ck*)((int*)pInfo + 2));
                *(ushort*)((int*)pActionRecord + 5) = (ushort)((byte)*(int*)((int*)pInfo + 19) << 8 | 1);
                *((byte*)pActionRecord + 72) = *((byte*)pInfo + 12);
                *((byte*)pActionRecord + 73) = *((byte*)pInfo + 13);
                *(sbyte*)((int*)pActionRecord + 10) = (sbyte)(*(int*)((int*)pInfo + 18));
                aqiv((jhn*)((int*)pActionRecord + 21), (CStringList*)((int*)pInfo + 4));
            }
            return pActionRecord;
        }

        internal static unsafe ActionRecord* aqin(ushort* hash)
        {
            return aqim(hash);
        }

        /// <summary>
        /// Head (slot 1, see aqjb) and count (slot 3, see apoe) are zeroed with slots 2 and 4. Then
        /// the value in slot 5 is passed to asoj and cleared.
        /// </summary>
        internal static unsafe void aqja(jhn* b)
        {
            jhn.CNode* pNode = (jhn.CNode*)*((int*)b + 1);
            if (pNode != null)
            {
                do
                {
                    pNode = (jhn.CNode*)*(int*)pNode;
                }
                while (pNode != null);
            }
            *(int*)((int*)b + 3) = 0;
            *(int*)((int*)b + 4) = 0;
            *(int*)((int*)b + 2) = 0;
            *(int*)((int*)b + 1) = 0;
            asoj(*(int*)((int*)b + 5));
            *(int*)((int*)b + 5) = 0;
        }

        internal static unsafe __POSITION* aqjb(jhn* b)
        {
            return (__POSITION*)*((int*)b + 1);
        }

        internal static unsafe ushort* aqjc(jhn* b, __POSITION** rPosition)
        {
            jhn.CNode* pNode = *(jhn.CNode**)rPosition;
            *(int*)rPosition = *(int*)pNode; // 推进 position 指向下一节点
            return (ushort*)((int*)pNode + 2);
        }

        /// <summary>
        /// The search starts at the node after startAfter, or at the head when startAfter is null.
        /// Only the first 16-bit value of each node's data is compared. Passing the previous result
        /// continues past it. Returns null when nothing matches or the list is empty.
        /// </summary>
        internal static unsafe __POSITION* aqje(jhn* b, ushort* searchValue, __POSITION* startAfter)
        {
            jhn.CNode* pLoop;
            if (startAfter == null)
            {
                pLoop = (jhn.CNode*)*((int*)b + 1);
            }
            else
            {
                pLoop = (jhn.CNode*)*(int*)startAfter;
            }
            while (pLoop != null)
            {
                ushort* pValue = (ushort*)((int*)pLoop + 2);
                if (pValue == null || searchValue == null)
                {
                    AfxThrowInvalidArgException();
                    return (__POSITION*)pLoop;
                }
                if (*pValue == *searchValue)
                {
                    return (__POSITION*)pLoop;
                }
                pLoop = (jhn.CNode*)*(int*)pLoop;
            }
            return null;
        }

        /// <summary>
        /// The character count is written with AfxWriteStringLength in Unicode mode, then the
        /// UTF-16 characters. The byte count is the length shifted left by one, so 5 characters
        /// write 10 bytes.
        /// </summary>
        internal static unsafe CArchive* aqjh(CArchive* b, ATL.ck* str)
        {
            AfxWriteStringLength(b, (uint)asev((ATL.ew*)str), 1);
            asiu(b, (void*)aseu((ATL.ew*)str), (uint)(asev((ATL.ew*)str) << 1));
            return b;
        }

        internal static unsafe int aqjk(jww* b)
        {
            return *(int*)((int*)b + 2);
        }

        /// <summary>
        /// asfn is called only when the value at byte offset 4 is non-zero, and that value is then
        /// zeroed, so a second call skips asfn. The ints at byte offsets 8 and 12 are always
        /// zeroed.
        /// </summary>
        internal static unsafe void aqjl(jww* b)
        {
            uint num = *(uint*)((int*)b + 1);
            if (num != 0)
            {
                asfn(num);
                *(int*)((int*)b + 1) = 0;
            }
            *(int*)((int*)b + 3) = 0;
            *(int*)((int*)b + 2) = 0;
        }
    }
