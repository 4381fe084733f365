/*
 * Computes day totals and per-rule checks over a task array and over s_SANG, reading tasks only
 * while the first ten characters of cRuleNo match strRuleNum and grouping them by the first five
 * characters of the spec sequence number. Subfunc_0106010001 adds up the days of an insurance
 * period covered by runs of diagnoses whose subject code is CONST_STR_PREC_01 or "03". The
 * 0107010001 and 0107010003 checks read each group twice. The first pass totals execution
 * frequencies by the character at cDivCd[5]. The second pass visits each task and records
 * adjustments, messages or code changes against fifteen- and thirty-day limits. Every check
 * returns 0; whatever it finds goes out only through the tr_expert_* calls it makes.
 */
using System;
using BizLoadBase;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region "hwakins"

        //타서비스와의 겹침
        int Subfunc_0106010001(CLS_JG_JRNAE itmt)
        {
            // Returns the days, summed with TrFuncs.GetDayCnt, inside runs of diagnoses coded
            // CONST_STR_PREC_01 or "03". Each run is measured from its first diagnosis date to the
            // next run's date or, for the last run, to this insurance's end date.
            int i = 0, j = 0, k = 0;
            // nHwakin flags each segment: 1 when its entries carry CONST_STR_PREC_01 or "03", 0
            // otherwise. stringFromDate and stringEndDate hold the bounds of the same segment, and
            // k counts the segments filled.
            int[] nHwakin = new int[CONST_LEN_HWAKIN];
            string[] stringFromDate = new string[CONST_LEN_HWAKIN];
            string[] stringEndDate = new string[CONST_LEN_HWAKIN];
            int nSumOfHwakin = 0;

            int cnt = 0;
            // dsbjtcode and frdt hold one entry per run of equal diagnosis start dates, in s_SANG
            // order; cnt counts the entries.
            string[] dsbjtcode = new string[CONST_LEN_HWAKIN];
            string[] frdt = new string[CONST_LEN_HWAKIN];

            // Every slot starts as an empty string or 0 before any copy or compare touches it.
            for (i = 0 ; i < CONST_LEN_HWAKIN ; i++)
            {
                dsbjtcode[i] = "";
                frdt[i] = "";
                nHwakin[i] = 0;
                stringFromDate[i] = "";
                stringEndDate[i] = "";
            }

            string strEndDayOfThisInsurance;
            string strStartDayOfThisInsurance;

            strEndDayOfThisInsurance = strStartDayOfThisInsurance = "";

            // s_SANG[0] is copied without checking its spec sequence number, so cnt is at least 1
            // and frdt[cnt - 1] below always refers to a filled entry.
            i = 0;
            //write sang into array
            TrFuncs.StrNCpy(ref dsbjtcode[cnt], s_SANG[i].cDsbjtCd, 2);
            TrFuncs.StrNCpy(ref frdt[cnt], s_SANG[i].cDiagFrDt, 8);
            cnt++;

            //write all sangs into array
            for (j = 1 ; j < nSangCnt ; j++)
            {
                // From index 1 on, only diagnoses whose first five characters of cSpecSeqNo match
                // itmt's are read. A start date different from the last stored one opens a new
                // entry. A repeat of the last stored date keeps one entry, so only adjacent equal
                // dates merge.
                if (TrFuncs.StrNCmp(s_SANG[j].cSpecSeqNo, itmt.cSpecSeqNo, 5) == 0)
                {
                    if (TrFuncs.StrNCmp(s_SANG[j].cDiagFrDt, frdt[cnt - 1], 8) != 0)
                    {
                        TrFuncs.StrNCpy(ref dsbjtcode[cnt], s_SANG[j].cDsbjtCd, 2);
                        TrFuncs.StrNCpy(ref frdt[cnt], s_SANG[j].cDiagFrDt, 8);
                        cnt++;
                    }
                    else if (TrFuncs.StrNCmp(s_SANG[j].cDsbjtCd, CONST_STR_PREC_01, 2) == 0 || TrFuncs.StrNCmp(s_SANG[j].cDsbjtCd, "03", 2) == 0)
                    {
                        // A repeated date with a flagged code overwrites the stored code, and a
                        // repeat with any other code is dropped. An entry is therefore flagged if
                        // any diagnosis merged into it carries CONST_STR_PREC_01 or "03".
                        TrFuncs.StrNCpy(ref dsbjtcode[cnt - 1], s_SANG[j].cDsbjtCd, 2);
                    }
                }
            }

            // The end date fetched here closes whichever segment reaches the last entry.
            tr_Expert_ge_get_from_end_date(itmt, ref strStartDayOfThisInsurance, ref strEndDayOfThisInsurance);
            


            // With two or more entries, consecutive entries of the same class (flagged or not)
            // merge into one segment. A segment ends on the date of the entry that breaks the run,
            // so that boundary date is both one segment's end and the next one's start.
            i = 0;
            if (cnt > 1)
            {
                // The scan stops at index cnt - 2, and j never reaches past cnt - 1, so the last
                // entry's class is not inspected here. After the loop i is exactly cnt - 1, and
                // the tail step below decides where that entry belongs.
                while (i <= cnt - 2)
                {
                    // Flagged run: look ahead for the first entry that is not flagged.
                    if (TrFuncs.StrNCmp(dsbjtcode[i], CONST_STR_PREC_01, 2) == 0 || TrFuncs.StrNCmp(dsbjtcode[i], "03", 2) == 0)
                    {
                        nHwakin[k] = 1;
                        TrFuncs.StrNCpy(ref stringFromDate[k], frdt[i], 8);
                        // If no unflagged entry turns up before cnt - 1, j ends at cnt - 1 and the
                        // segment runs to the last entry's date.
                        for (j = i + 1 ; j < cnt - 1 ; j++)
                        {
                            if (!(TrFuncs.StrNCmp(dsbjtcode[j], CONST_STR_PREC_01, 2) == 0 || TrFuncs.StrNCmp(dsbjtcode[j], "03", 2) == 0))
                            {
                                break;
                            }
                        }
                        // Example: codes "03", X, "03" on dates D0, D1, D2, where X is neither
                        // flagged code. Segment 0 becomes flagged D0 to D1, segment 1 unflagged D1
                        // to D2, and the loop ends with i = 2.
                        TrFuncs.StrNCpy(ref stringEndDate[k], frdt[j], 8);
                        i = j;
                        k = k + 1;
                    }
                    else
                    {
                        // Unflagged run: the mirror of the branch above, stopping at the first
                        // flagged entry.
                        nHwakin[k] = 0;
                        TrFuncs.StrNCpy(ref stringFromDate[k], frdt[i], 8);
                        for (j = i + 1 ; j < cnt - 1 ; j++)
                        {
                            if ((TrFuncs.StrNCmp(dsbjtcode[j], CONST_STR_PREC_01, 2) == 0 || TrFuncs.StrNCmp(dsbjtcode[j], "03", 2) == 0))
                            {
                                break;
                            }
                        }
                        TrFuncs.StrNCpy(ref stringEndDate[k], frdt[j], 8);
                        i = j;
                        k = k + 1;
                    }
                }

            }
            else
            {
                // With one entry, a single segment runs from its date to the insurance end. i
                // stays 0, so the tail step re-examines the same entry, finds its class in
                // nHwakin[0] and only rewrites the same end date.
                if (TrFuncs.StrNCmp(dsbjtcode[i], CONST_STR_PREC_01, 2) == 0  || TrFuncs.StrNCmp(dsbjtcode[i], "03", 2) == 0)
                {
                    nHwakin[k] = 1;
                }
                else
                {
                    nHwakin[k] = 0;
                }
                TrFuncs.StrNCpy(ref stringFromDate[k], frdt[i], 8);
                TrFuncs.StrNCpy(ref stringEndDate[k], strEndDayOfThisInsurance, 8);
                k = k + 1;
            }

            // Tail step for the last entry. If its class matches the last segment, that segment is
            // stretched to the insurance end; otherwise a new segment runs from the entry's date
            // to the insurance end. In the example, entry 2 is flagged but segment 1 is not, so
            // segment 2 becomes D2 to the insurance end and k becomes 3.
            if (TrFuncs.StrNCmp(dsbjtcode[ i ], CONST_STR_PREC_01, 2) == 0 || TrFuncs.StrNCmp(dsbjtcode[i], "03", 2) == 0)
            {
                if (nHwakin[k - 1] != 0)
                {
                    TrFuncs.StrNCpy(ref stringEndDate[k - 1], strEndDayOfThisInsurance, 8);
                }
                else
                {
                    nHwakin[k] = 1;
                    TrFuncs.StrNCpy(ref stringFromDate[k], frdt[i], 8);
                    TrFuncs.StrNCpy(ref stringEndDate[k], strEndDayOfThisInsurance, 8);
                    k = k + 1;
                }
            }
            else
            {
                // Same rule for an unflagged last entry: extend an unflagged final segment, or
                // open a new unflagged one.
                if (nHwakin[k - 1] == 0)
                {
                    TrFuncs.StrNCpy(ref stringEndDate[k - 1], strEndDayOfThisInsurance, 8);
                }
                else
                {
                    nHwakin[k] = 0;
                    TrFuncs.StrNCpy(ref stringFromDate[k], frdt[i], 8);
                    TrFuncs.StrNCpy(ref stringEndDate[k], strEndDayOfThisInsurance, 8);
                    k = k + 1;
                }
            }

            // Only flagged segments add days. The example yields GetDayCnt(D0, D1) + GetDayCnt(D2,
            // insurance end); the unflagged D1 to D2 segment contributes nothing.
            for (i = 0 ; i < k ; i++)
            {
                if (nHwakin[i] != 0)
                {
                    nSumOfHwakin = nSumOfHwakin + TrFuncs.GetDayCnt(stringFromDate[i], stringEndDate[i]);
                }
            }
            return nSumOfHwakin;
        }

        #endregion



        #region "check_funcs"


        //1-06.1-01-0002
        int tr_expert_check_0106010002(S_TASK[] sPrmTaskArr)
        {
            // Holds the age-count result for the current spec sequence group. Starting at EXIT_ERR
            // keeps the end-of-group test from matching before any group has been opened.
            int nDangHang = EXIT_ERR;
            string strFromDate = "";
            string strEndDate = "";
            string strDoseFrDt = "";
            // Five spaces, so the first task's spec sequence number differs from it (unless it is
            // blank too) and opens the first group.
            string strThisSb = "".PadRight(5);

            S_TASK itmt;
            int jj;

            // A group is opened each time the spec sequence number changes between neighbouring
            // tasks, so tasks of one group are handled together only when they sit next to each
            // other. When cIsSort is 'Y', the array is sorted before the walk.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            jj = 0;
            itmt = sPrmTaskArr[jj];
            // The only exit is the break below, taken at the first task whose first ten characters
            // of cRuleNo differ from strRuleNum.
            while (true)
            {
                // A change of rule or spec sequence closes the current group. The rule test is
                // then repeated to choose between stopping and opening the next group.
                if(TrFuncs.StrNCmp(itmt.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(itmt.sItem.cSpecSeqNo, strThisSb, 5) != 0)
                {
                    if (nDangHang == 0)
                    {
                        TrFuncs.StrNCmp(strFromDate, strDoseFrDt, 8);
                    }
                    if(TrFuncs.StrNCmp(itmt.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    if (TrFuncs.StrNCmp(itmt.sItem.cSpecSeqNo, strThisSb, 5) != 0)
                    {
                        // Opening a group: record its spec sequence number, then fetch the
                        // age-count result (arguments 8 and "I"), the insurance start and end
                        // dates, and the date tr_expert_jinryokwa_deptdate gives for
                        // "01|03|11|23".
                        TrFuncs.StrNCpy(ref strThisSb, itmt.sItem.cSpecSeqNo, 5);
                        nDangHang = tr_expert_injung_uninjung_age_cnt(itmt, 8, "I");
                        tr_Expert_ge_get_from_end_date(itmt.sItem, ref strFromDate, ref strEndDate);
                        tr_expert_jinryokwa_deptdate(itmt, "01|03|11|23", ref strDoseFrDt, 1);
                    }
                }

                // Past the last element, a new default S_TASK is examined instead of indexing out
                // of range, and the rule-number test against it is what ends the loop.
                jj++;
                if (jj >= sPrmTaskArr.Length)
                {
                    itmt = new S_TASK();
                }
                else
                {
                    itmt = sPrmTaskArr[jj];
                }
            }
            // Always 0; nothing found during the walk changes the return value.
            return 0;
        }


        //1-07.1-01-0001
        int tr_expert_check_0107010001(S_TASK[] sPrmTaskArr)
        {
            // Per-group totals of lMdcnExecFreq split by the character at cDivCd[5]: '8' goes into
            // fFamilyDays, '9' into fSameServiceDays and anything else into fDays. fReportingDays
            // counts tasks whose cDivCd holds one of the listed two-character codes.
            double fDays = 0;
            double fFamilyDays = 0;
            double fSameServiceDays = 0;
            double fReportingDays = 0;

            // nCurrentDays is the group's count from tr_Expert_ge_inoutday after the adjustments
            // below, and it picks the limit branch in the second pass.
            int nCurrentDays;
            // nCmp indexes forward from jj during the totalling pass. nFmCmp is the changing limit
            // used by the last fDays > 15 branch, and nSameService is the integer result of
            // tr_expert_sunhaeng_exists for "0107010001".
            int nCmp = 0, nFmCmp = 0, nSameService = 0;
            // fCmp counts '0' and blank tasks already visited in the second pass, and fFmCmp
            // counts '8' tasks; fDres holds how far a total went past its limit.
            double fCmp = 0, fFmCmp = 0, fSameCmp = 0;
            double fDres = 0;
            // bIsDirectdistance and bIsSelfdistance turn 'Y' once fCmp or fFmCmp reaches its
            // limit. From then on, later tasks of that kind have their code changed instead of
            // being counted toward a new overrun.
            char bIsDirectdistance = 'N';
            char bIsSelfdistance = 'N';
            string strRecord;
            char bIsMonth;
            string tmps, tmpe;

            S_TASK items;
            int kk, jj;


            string strThisSb = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
           
            kk = jj = 0;
            items = sPrmTaskArr[kk];

            // One pass of this loop per spec sequence group. Each group is read twice: first to
            // total its frequencies without moving jj, then task by task with jj advancing.
            do
            {
                TrFuncs.StrNCpy(ref strThisSb, items.sItem.cSpecSeqNo, 5);
                // nSameService and bIsMonth decide below whether the group's tasks are examined at
                // all.
                nSameService = (int)tr_expert_sunhaeng_exists(items, "0107010001", "X", "Y");
                bIsMonth = tr_expert_ismonth_chunggu(items);
                tmps = ""; tmpe = "";

                tr_Expert_ge_get_from_end_date(items.sItem, ref tmps, ref tmpe);

                // Dates compare as eight-character strings. A start date greater than "19990100"
                // takes one day off the tr_Expert_ge_inoutday count, while others keep the full
                // count.
                if (TrFuncs.StrNCmp(tmps, "19990100", 8) > 0)
                {
                    nCurrentDays = tr_Expert_ge_inoutday(items.sItem.cSpecSeqNo) - 1;
                }
                else
                {
                    nCurrentDays = tr_Expert_ge_inoutday(items.sItem.cSpecSeqNo);
                }

                // The value returned for "9999990101" is subtracted as days. Example: an inout
                // count of 21 with a later start date gives 20, and a returned 2 leaves
                // nCurrentDays at 18, over 15 but within 30.
                fSameCmp = tr_expert_sunhaeng_exists(items, "9999990101", "X", "T");
                nCurrentDays = (int)(nCurrentDays - fSameCmp);
                // Totals, counters, flags and strRecord reset for each group, so nothing carries
                // over from the previous spec sequence.
                fDays = 0;
                fFamilyDays = 0;
                fSameServiceDays = 0;
                fReportingDays = 0;

                fCmp = 0; fFmCmp = 0; fSameCmp = 0;
                bIsDirectdistance = bIsSelfdistance = 'N';
                strRecord = "";

                nCmp = 0;
    
                // Totalling pass. It reads sPrmTaskArr[jj + nCmp] and stops at the array end, at a
                // different rule or at a different spec sequence number; the length is checked
                // before each further read.
                do
                {
                    if (sPrmTaskArr[jj + nCmp].sItem.cDivCd[5] == '8')
                    {
                        fFamilyDays = fFamilyDays + sPrmTaskArr[jj + nCmp].sItem.lMdcnExecFreq;
                    }
                    else if (sPrmTaskArr[jj + nCmp].sItem.cDivCd[5] == '9')
                    {
                        fSameServiceDays = fSameServiceDays + sPrmTaskArr[jj + nCmp].sItem.lMdcnExecFreq;
                    }
                    else
                    {
                        fDays = fDays + sPrmTaskArr[jj + nCmp].sItem.lMdcnExecFreq;
                    }

                    // Spaces are stripped only for the length test. The two characters taken by
                    // MidX(cDivCd, 7, 2) come from the unstripped code and are looked up as a
                    // substring of "01|02|03|04|11|12|13|".
                    if (TrFuncs.LenX(sPrmTaskArr[jj + nCmp].sItem.cDivCd.Replace(" ", "")) > 5)
                    {
                        if ("01|02|03|04|11|12|13|".IndexOf(TrFuncs.MidX(sPrmTaskArr[jj + nCmp].sItem.cDivCd, 7, 2)) != -1)
                        {
                            fReportingDays++;
                        }
                    }
                    nCmp++;

                } while (jj + nCmp < sPrmTaskArr.Length && TrFuncs.StrNCmp(sPrmTaskArr[jj + nCmp].cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(sPrmTaskArr[jj + nCmp].sItem.cSpecSeqNo, strThisSb, 5) == 0);

                // Second pass. Each task of the group is visited in turn, with jj advanced and
                // items reloaded at the end of every visit. It leaves with items on the first task
                // of the next group, or breaks out at the array end.
                do
                {
                    strRecord = "";
                    // Groups of 15 days or fewer are stepped over task by task with no output.
                    if (nCurrentDays <= 15)
                    {
                        jj++;

                        if (jj >= sPrmTaskArr.Length)
                        {
                            break;
                        }

                        items = sPrmTaskArr[jj];

                    }
                    else
                    {
                        // The nCurrentDays <= 15 test can't hold inside this else. A group is
                        // therefore examined only when nSameService is non-zero or bIsMonth is not
                        // 'Y'; otherwise its tasks are just stepped over.
                        if (nCurrentDays <= 15 || nSameService != 0 || bIsMonth != 'Y')
                        {
                            // From 16 to 30 days, only groups with fDays over 15 are handled. The
                            // else-if chain after this block covers counts above 30.
                            if (nCurrentDays <= 30)
                            {
                                if (fDays > 15)
                                {
                                    // Any '9' days or any reporting task in the group give every
                                    // task of the group a "01070102" jojung insert.
                                    if (fSameServiceDays > 0)
                                    {
                                        tr_expert_jrnae_jojung_insert(items, "01070102", "B", "X");
                                    }
                                    else if (fReportingDays > 0)
                                    {
                                        tr_expert_jrnae_jojung_insert(items, "01070102", "B", "X");
                                    }
                                    else if (fFamilyDays > 15)
                                    {
                                        // With family days also over 15, '0' and blank tasks are
                                        // limited to 15 through fCmp, and '8' tasks to 15 through
                                        // fFmCmp, each with its own flag.
                                        if (items.sItem.cDivCd[5] == '0' || items.sItem.cDivCd[5] == ' ')
                                        {
                                            if (items.sItem.cDivCd[5] == '0')
                                            {
                                                // strRecord is cDivCd with '9' at index 5 and the
                                                // rest kept. A blank at index 5 instead gives the
                                                // first five characters plus "900".
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(strRecord, 1, 5) + "9" + TrFuncs.MidX(strRecord, 7);
                                            }
                                            else
                                            {
                                                strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "900";
                                            }
                                            fCmp = fCmp + items.sItem.lMdcnExecFreq;

                                            // Limit pattern used throughout. Under 15 nothing is
                                            // recorded. The task that brings the total to exactly
                                            // 15 only sets the flag, and a task that pushes it
                                            // past 15 sets the flag and gets a jojung insert.
                                            // Every later task of that kind has its code changed.
                                            // Example: frequencies 10, 5, 3 give nothing, then the
                                            // flag, then a change; 10, 8 give nothing, then an
                                            // insert with fDres = 3.
                                            if (bIsDirectdistance == 'Y')
                                            {
                                                tr_expert_change_code(items, 1, strRecord, "01070101", "B", "X");
                                            }
                                            else if (fCmp == 15)
                                            {
                                                bIsDirectdistance = 'Y';
                                            }
                                            else if (fCmp > 15)
                                            {
                                                bIsDirectdistance = 'Y';
                                                fDres = fCmp - 15;
                                                tr_expert_jrnae_jojung_insert(items, "01070101", "B", "X");
                                            }
                                        }
                                        else if (items.sItem.cDivCd[5] == '8')
                                        {
                                            fFmCmp = fFmCmp + items.sItem.lMdcnExecFreq;

                                            if (bIsSelfdistance == 'Y')
                                            {
                                                // For '8' tasks past the limit, the replacement
                                                // passed is the single string "9", whereas the '0'
                                                // and blank branch passes the whole rebuilt code.
                                                tr_expert_change_code(items, 1, "9", "01070101", "B", "X");
                                            }
                                            else if (fFmCmp == 15)
                                            {
                                                bIsSelfdistance = 'Y';
                                            }
                                            else if (fFmCmp > 15)
                                            {
                                                bIsSelfdistance = 'Y';
                                                fDres = fFmCmp - 15;
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(strRecord, 1, 5) + "9" + TrFuncs.MidX(strRecord, 7);
                                                tr_expert_jrnae_jojung_insert(items, "01070101", "B", "X");
                                            }
                                        }
                                    }
                                    else if ((fDays + fFamilyDays) <= 30)
                                    {
                                        // When fDays and family days together stay within 30, '0'
                                        // and blank tasks are rebuilt with '8' at index 5 (or
                                        // "800" after the first five characters) and held to the
                                        // same 15 limit. '8' and '9' tasks are left alone here.
                                        if (items.sItem.cDivCd[5] == '0' || items.sItem.cDivCd[5] == ' ')
                                        {
                                            if (items.sItem.cDivCd[5] == '0')
                                            {
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(strRecord, 1, 5) + "8" + TrFuncs.MidX(strRecord, 7);
                                            }
                                            else
                                            {
                                                strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "800";
                                            }
                                            fCmp = fCmp + items.sItem.lMdcnExecFreq;

                                            if (bIsDirectdistance == 'Y')
                                            {
                                                tr_expert_change_code(items, 1, strRecord, "01070101", "B", "X");
                                            }
                                            else if (fCmp == 15)
                                            {
                                                bIsDirectdistance = 'Y';
                                            }
                                            else if (fCmp > 15)
                                            {
                                                bIsDirectdistance = 'Y';
                                                fDres = fCmp - 15;
                                                tr_expert_jrnae_jojung_insert(items, "01070101", "B", "X");
                                            }
                                        }
                                    }
									else if (items.sItem.cDivCd[5] == '0' || items.sItem.cDivCd[5] == ' ')
                                    {
                                        // Remaining case: fDays over 15, family days at most 15,
                                        // and the two together over 30. While fCmp fits within 30
                                        // - fFamilyDays, the task is rebuilt with '8' and the
                                        // limit is 15. Beyond that, it is rebuilt with '9' and the
                                        // limit becomes 30 - fFamilyDays, and the flag is cleared
                                        // whenever the limit changes so the new limit is tested
                                        // afresh.
                                        fCmp = fCmp + items.sItem.lMdcnExecFreq;

                                        if (fCmp <= (30 - fFamilyDays)) 
                                        {
                                            if (items.sItem.cDivCd[5] == '0')
                                            {
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(strRecord, 1, 5) + "8" + TrFuncs.MidX(strRecord, 7);
                                            }
                                            else
                                            {
                                                strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "800";
                                            }
                                            if (nFmCmp != 15)
                                            {
                                                nFmCmp = 15;
                                            }
                                        }
                                        else
                                        {
                                            if (items.sItem.cDivCd[5] == '0')
                                            {
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(strRecord, 1, 5) + "9" + TrFuncs.MidX(strRecord, 7);
                                            }
                                            else
                                            {
                                                strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "900";
                                            }
                                            if (nFmCmp != (int)(30 - fFamilyDays))
                                            {
                                                nFmCmp = (int)(30 - fFamilyDays);
                                                bIsDirectdistance = 'N';
                                            }
                                        }
                                        if (bIsDirectdistance == 'Y')
                                        {
                                            tr_expert_change_code(items, 1, strRecord, "01070101", "B", "X");
                                        }
                                        else if (fCmp == nFmCmp)
                                        {
                                            bIsDirectdistance = 'Y';
                                        }
                                        else if (fCmp > nFmCmp)
                                        {
                                            bIsDirectdistance = 'Y';
                                            fDres = fCmp - nFmCmp;

                                            // Example: fFamilyDays 10 with '0' tasks of 12 and 13.
                                            // The first gives fCmp 12 against limit 15, so nothing
                                            // happens. The second gives fCmp 25 over 20, so the
                                            // limit becomes 20 and fDres is 5. Since 25 + 10
                                            // exceeds 30, the frequency is cut by 25 - 15 = 10,
                                            // leaving 3, and tr_expert_jrnae_apit_b3 gets the '8'
                                            // code with 5 days and the '9' code with 5 days.
                                            if ((fCmp + fFamilyDays) > 30)
                                            {
                                                string strThis = "";
                                                if (items.sItem.cDivCd[5] == '0')
                                                {
                                                    TrFuncs.StrCpy(ref strThis, items.sItem.cDivCd);
                                                    strThis = TrFuncs.MidX(strThis, 1, 5) + "8" + TrFuncs.MidX(strThis, 7);
                                                }
                                                else
                                                {
                                                    strThis = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "800";
                                                }

                                                items.sItem.lMdcnExecFreq = (int)(items.sItem.lMdcnExecFreq - (fCmp - 15));

                                                tr_expert_jrnae_apit_b3(items, "T", strThis, (15 - fFamilyDays), strRecord, fDres, "01070101", "B", "X");
                                            }
                                            else
                                            {
                                                // When the overrun still fits within 30 together
                                                // with the family days, a plain jojung insert is
                                                // recorded instead.
                                                tr_expert_jrnae_jojung_insert(items, "01070101", "B", "X");
                                            }
                                        }
                                    }
                                }
                            }
                            else if (fDays == 15)
                            {
                                // Above 30 days with fDays exactly 15. If the group has reporting
                                // tasks and family days over 15, each task gets a "01070103"
                                // message. Otherwise, with family days over 15, only '8' tasks are
                                // rebuilt with '9' and held to 15.
                                if (fFamilyDays > 15 && fReportingDays > 0)
                                {
                                    tr_expert_jrnae_msg(items, "01070103", "X", '1');
                                }
                                else if (fFamilyDays > 15 && items.sItem.cDivCd[5] == '8')
                                {
                                    TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                    strRecord = TrFuncs.MidX(strRecord, 1, 5) + "9" + TrFuncs.MidX(strRecord, 7);

                                    fFmCmp = fFmCmp + items.sItem.lMdcnExecFreq;

                                    if (bIsSelfdistance == 'Y')
                                    {
                                        tr_expert_change_code(items, 1, strRecord, "01070101", "B", "X");
                                    }
                                    else if (fFmCmp == 15)
                                    {
                                        bIsSelfdistance = 'Y';
                                    }
                                    else if (fFmCmp > 15)
                                    {
                                        bIsSelfdistance = 'Y';
                                        fDres = fFmCmp - 15;
                                        tr_expert_jrnae_jojung_insert(items, "01070101", "B", "X");
                                    }
                                }
                            }
                            else if (fDays < 15)
                            {
                                // fDays under 15: each task gets a "01070102" insert only when
                                // fDays plus family days exceed 30.
                                if ((fDays + fFamilyDays) > 30)
                                {
                                    tr_expert_jrnae_jojung_insert(items, "01070102", "B", "X");
                                }
                            }
                            else if (fFamilyDays == 15)
                            {
                                // fDays over 15 with family days exactly 15. A reporting task in
                                // the group sends every task to an insert; otherwise '0' and blank
                                // tasks are rebuilt with '9' and held to 15.
                                if (fReportingDays > 0)
                                {
                                    tr_expert_jrnae_jojung_insert(items, "01070102", "B", "X");
                                }
                                else if (items.sItem.cDivCd[5] == '0' || items.sItem.cDivCd[5] == ' ')
                                {
                                    if (items.sItem.cDivCd[5] == '0')
                                    {
                                        TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                        strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "9" + TrFuncs.MidX(strRecord, 7);
                                    }
                                    else
                                    {
                                        strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "900";
                                    }

                                    fCmp = fCmp + items.sItem.lMdcnExecFreq;
                                    if (bIsDirectdistance == 'Y')
                                    {
                                        tr_expert_change_code(items, 1, strRecord, "01070101", "B", "X");
                                    }
                                    else if (fCmp == 15)
                                    {
                                        bIsDirectdistance = 'Y';
                                    }
                                    else if (fCmp > 15)
                                    {
                                        bIsDirectdistance = 'Y';
                                        fDres = fCmp - 15;
                                        tr_expert_jrnae_jojung_insert(items, "01070101", "B", "X");
                                    }
                                }
                            }
                            else if (fFamilyDays != 15)
                            {
                                // fDays over 15 with family days other than 15: every task of the
                                // group gets a "01070102" insert.
                                tr_expert_jrnae_jojung_insert(items, "01070102", "B", "X");
                            }
                        }

                        // Move to the next task. At the array end the break leaves this loop, and
                        // the outer loop's jj test then ends the walk.
                        jj++;
                        if (jj >= sPrmTaskArr.Length)
                        {
                            break;
                        }

                        items = sPrmTaskArr[jj];
                    }
                } while (TrFuncs.StrNCmp(items.cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(items.sItem.cSpecSeqNo, strThisSb, 5) == 0);
            } while (jj < sPrmTaskArr.Length && TrFuncs.StrNCmp(items.cRuleNo, strRuleNum, 10) == 0);
            // Always 0; the checks report only through the calls above.
            return 0;
        }

        //1-07.1-01-0002
        int tr_expert_check_0107010002(S_TASK[] sPrmTaskArr)
        {
            // Each task gets a day allowance built from the periods fetched under "JT003". Every
            // from/to pair adds its GetDayCnt, capped at 15 per pair unless cDivCd[5] is '9'.
            string[] strArr;
            int nDays = 0;
            int dDays = 0;
            int i;

            S_TASK items;
            int kk, jj;

            string strThisSb = "".PadRight(5);
            string strFetchSp = "";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            kk = jj = 0;
            items = sPrmTaskArr[kk];
            do
            {
                TrFuncs.StrNCpy(ref strThisSb, items.sItem.cSpecSeqNo, 5);
                nDays = 0;

                tr_expert_special_fetch(items, "JT003", 'L', ref strFetchSp);
                strArr = strFetchSp.Split("/".ToCharArray());

                // Work happens on odd indexes, each paired with the element before it, so a
                // trailing unpaired element is ignored. Example: "A/B/C/D" with 20 days for A to B
                // and 10 for C to D gives 15 + 10 = 25 on a '0' task and 30 on a '9' task.
                for (i = 0; i < strArr.Length; i++)
                {
                    if (i % 2 != 0)
                    {
                        dDays = TrFuncs.GetDayCnt(strArr[i-1], strArr[i]);

                        if (items.sItem.cDivCd[5] != '9' && dDays > 15)
                        {
                            nDays = nDays + 15;
                        }
                        else
                        {
                            nDays = nDays + dDays;
                        }
                    }
                }
                // With no pairs, or pairs totalling 0 days, the allowance falls back to 15.
                if (nDays == 0)
                {
                    nDays = 15;
                }
                // A task whose lMdcnExecFreq exceeds the allowance gets a "01070102" jojung
                // insert.
                if (items.sItem.lMdcnExecFreq > nDays)
                {
                    tr_expert_jrnae_jojung_insert(items, "01070102", "B", "X");
                }
                // The loop condition tests only the rule number, so every task of the rule is
                // checked on its own, including several from one spec sequence. At the array end
                // items keeps the last task, and the jj test stops the loop.
                jj++;
                if (jj < sPrmTaskArr.Length)
                {
                    items = sPrmTaskArr[jj];
                }
            } while (jj < sPrmTaskArr.Length && TrFuncs.StrNCmp(items.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        //1-07.1-01-0003
        int tr_expert_check_0107010003(S_TASK[] sPrmTaskArr)
        {

            // Same two-pass walk as tr_expert_check_0107010001, with two differences: the group's
            // day count comes from the tasks' own quantities, and there is no reporting count.
            // Overruns mostly go to tr_expert_jrnae_msg2 under "01070104" or "01070103".
            double fDays = 0;
            double fFamilyDays = 0;
            double fSameServiceDays = 0;
            int nDays = 0;
            int nCmp = 0, nFmCmp = 0, nSameService = 0;
            double fCmp = 0, fFmCmp = 0, fSameCmp = 0;
            double fDres = 0;
            char bIsDirectdistance = 'N';
            char bIsSelfdistance = 'N';
            string strRecord = "";
            char bIsMonth;
            string tmps, tmpe;

            S_TASK items;
            int kk, jj;

            string strThisSb = "".PadRight(5);
            tmps = ""; tmpe = "";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            kk = jj = 0;
            items = sPrmTaskArr[kk];

            do
            {
                TrFuncs.StrNCpy(ref strThisSb, items.sItem.cSpecSeqNo, 5);
                // nSameService and bIsMonth choose below between a "01070110" message for every
                // task and the limit branches.
                nSameService = (int)tr_expert_sunhaeng_exists(items, "0107010001", "X", "Y");
                bIsMonth = tr_expert_ismonth_chunggu(items);
                tr_Expert_ge_get_from_end_date(items.sItem, ref tmps, ref tmpe);

                nDays = 0;
                nCmp = 0;
                // nDays sums lMdcnExecFreq times fDdMqtyExecFreq over the group, skipping products
                // that are zero or negative and truncating each running sum to int. Example:
                // frequencies 10 and 8 with a daily quantity of 1 give 18, and a returned 2 for
                // "9999990101" leaves 16.
                do
                {
                    if ((sPrmTaskArr[jj + nCmp].sItem.lMdcnExecFreq * sPrmTaskArr[jj + nCmp].sItem.fDdMqtyExecFreq) > 0)
                    {
                        nDays = (int)(nDays + sPrmTaskArr[jj + nCmp].sItem.lMdcnExecFreq * sPrmTaskArr[jj + nCmp].sItem.fDdMqtyExecFreq);
                    }

                    nCmp = nCmp + 1;

                } while (jj + nCmp < sPrmTaskArr.Length && TrFuncs.StrNCmp(sPrmTaskArr[jj + nCmp].cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(sPrmTaskArr[jj + nCmp].sItem.cSpecSeqNo, strThisSb, 5) == 0);

                fSameCmp = tr_expert_sunhaeng_exists(items, "9999990101", "X", "T");
                nDays = (int)(nDays - fSameCmp);

                // The second totalling pass walks the group again from jj, splitting plain
                // frequencies by cDivCd[5] as in 0107010001.
                tmps = ""; tmpe = "";
                fDays = 0;
                fFamilyDays = 0;
                fSameServiceDays = 0;
                fCmp = 0; fFmCmp = 0; fSameCmp = 0;
                bIsDirectdistance = bIsSelfdistance = 'N';
                strRecord = "";
                nCmp = 0;
                do
                {
                    if (sPrmTaskArr[jj + nCmp].sItem.cDivCd[5] == '8')
                    {
                        fFamilyDays = fFamilyDays + sPrmTaskArr[jj + nCmp].sItem.lMdcnExecFreq;
                    }
                    else if (sPrmTaskArr[jj + nCmp].sItem.cDivCd[5] == '9')
                    {
                        fSameServiceDays = fSameServiceDays + sPrmTaskArr[jj + nCmp].sItem.lMdcnExecFreq;
                    }
                    else
                    {
                        fDays = fDays + sPrmTaskArr[jj + nCmp].sItem.lMdcnExecFreq;
                    }
                    nCmp = nCmp + 1;
                } while (jj + nCmp < sPrmTaskArr.Length && TrFuncs.StrNCmp(sPrmTaskArr[jj + nCmp].cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(sPrmTaskArr[jj + nCmp].sItem.cSpecSeqNo, strThisSb, 5) == 0);
                do
                {
                    strRecord = "";

                    // Groups of 15 days or fewer are stepped over without output.
                    if (nDays <= 15)
                    {
                        jj++;
                        if (jj >= sPrmTaskArr.Length)
                        {
                            break;
                        }
                        items = sPrmTaskArr[jj];
                    }
                    else
                    {
                        // A group with nSameService 0 and bIsMonth 'Y' is not skipped here as it
                        // is in 0107010001: each of its tasks gets a "01070110" message and the
                        // limit branches are bypassed.
                        if (nDays > 15 && nSameService == 0 && bIsMonth == 'Y')
                        {
                            tr_expert_jrnae_msg(items, "01070110", "X", '1');
                        }
                        else
                        {
                            if (nDays <= 30)
                            {
                                // Within 30 days, '9' days send every task to a "01070102" insert.
                                // Other cases follow the 15-day limit pattern, but an overrun goes
                                // to tr_expert_jrnae_msg2 with fDres and the rebuilt code rather
                                // than to a jojung insert.
                                if (fDays > 15)
                                {
                                    if (fSameServiceDays > 0)
                                    {
                                        tr_expert_jrnae_jojung_insert(items, "01070102", "B", "X");
                                    }
                                    else if (fFamilyDays > 15)
                                    {
                                        if (items.sItem.cDivCd[5] == '0' || items.sItem.cDivCd[5] == ' ')
                                        {
                                            if (items.sItem.cDivCd[5] == '0')
                                            {
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "9" + TrFuncs.MidX(strRecord, 7);
                                            }
                                            else
                                            {
                                                strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "900";
                                            }
                                            fCmp = fCmp + items.sItem.lMdcnExecFreq;
                                            if (bIsDirectdistance == 'Y')
                                            {
                                                tr_expert_change_code(items, 1, strRecord, "01070104", "B", "X");
                                            }
                                            else if (fCmp == 15)
                                            {
                                                bIsDirectdistance = 'Y';
                                            }
                                            else if (fCmp > 15)
                                            {
                                                bIsDirectdistance = 'Y';
                                                fDres = fCmp - 15;
                                                tr_expert_jrnae_msg2(items, fDres, "T", strRecord, "01070104", "B", "X", 0);
                                            }
                                        }
                                        else if (items.sItem.cDivCd[5] == '8')
                                        {
                                            fFmCmp = fFmCmp + items.sItem.lMdcnExecFreq;
                                            if (bIsSelfdistance == 'Y')
                                            {
                                                // As in 0107010001, '8' tasks past the limit are
                                                // changed using the single string "9".
                                                tr_expert_change_code(items, 1, "9", "01070104", "B", "X");
                                            }
                                            else if (fFmCmp == 15)
                                            {
                                                bIsSelfdistance = 'Y';
                                            }
                                            else if (fFmCmp > 15)
                                            {
                                                bIsSelfdistance = 'Y';
                                                fDres = fFmCmp - 15;
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(strRecord, 1, 5) + "9" + TrFuncs.MidX(strRecord, 7);
                                                tr_expert_jrnae_msg2(items, fDres, "T", strRecord, "01070104", "B", "X", 0);
                                            }

                                        }
                                    }
                                    else if ((fDays + fFamilyDays) <= 30)
                                    {
                                        if (items.sItem.cDivCd[5] == '0' || items.sItem.cDivCd[5] == ' ')
                                        {
                                            if (items.sItem.cDivCd[5] == '0')
                                            {
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(strRecord, 1, 5) + "8" + TrFuncs.MidX(strRecord, 7);
                                            }
                                            else
                                            {
                                                strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "800";
                                            }
                                            fCmp = fCmp + items.sItem.lMdcnExecFreq;
                                            if (bIsDirectdistance == 'Y')
                                            {
                                                tr_expert_change_code(items, 1, strRecord, "01070104", "B", "X");
                                            }
                                            else if (fCmp == 15)
                                            {
                                                bIsDirectdistance = 'Y';
                                            }
                                            else if (fCmp > 15)
                                            {
                                                bIsDirectdistance = 'Y';
                                                fDres = fCmp - 15;
                                                tr_expert_jrnae_msg2(items, fDres, "T", strRecord, "01070104", "B", "X", 0);
                                            }
                                        }
                                    }
                                    else if (items.sItem.cDivCd[5] == '0' || items.sItem.cDivCd[5] == ' ')
                                    {
                                        // Same changing limit as in 0107010001: 15 while fCmp fits
                                        // within 30 - fFamilyDays, otherwise 30 - fFamilyDays,
                                        // with the flag cleared when the limit changes.
                                        fCmp = fCmp + items.sItem.lMdcnExecFreq;
                                        if (fCmp <= 30 - fFamilyDays)
                                        {
                                            if (strRecord.Length <= 5 || strRecord[5] != '8')
                                            {
                                                nFmCmp = 15;
                                            }
                                            if (items.sItem.cDivCd[5] == '0')
                                            {
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(strRecord, 1, 5) + "8" + TrFuncs.MidX(strRecord, 7);
                                            }
                                            else
                                            {
                                                strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "800";
                                            }
                                        }
                                        else
                                        {
                                            if (nFmCmp != (int)(30 - fFamilyDays))
                                            {
                                                nFmCmp = (int)(30 - fFamilyDays);
                                                bIsDirectdistance = 'N';
                                            }
                                            if (items.sItem.cDivCd[5] == '0')
                                            {
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(strRecord, 1, 5) + "9" + TrFuncs.MidX(strRecord, 7);
                                            }
                                            else
                                            {
                                                strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "900";
                                            }
                                        }
                                        if (bIsDirectdistance == 'Y')
                                        {
                                            tr_expert_change_code(items, 1, strRecord, "01070104", "B", "X");
                                        }
                                        else if (fCmp == nFmCmp)
                                        {
                                            bIsDirectdistance = 'Y';
                                        }
                                        else if (fCmp > nFmCmp)
                                        {
                                            bIsDirectdistance = 'Y';
                                            fDres = fCmp - nFmCmp;
                                            if ((fCmp + fFamilyDays) > 30)
                                            {
                                                string strThis = "";
                                                if (items.sItem.cDivCd[5] == '0')
                                                {
                                                    TrFuncs.StrCpy(ref strThis, items.sItem.cDivCd);
                                                    strThis = TrFuncs.MidX(strThis, 1, 5) + "8" + TrFuncs.MidX(strThis, 7);
                                                }
                                                else
                                                {
                                                    strThis = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "800";
                                                }
                                                // Splits the overrun. The frequency is cut by fCmp -
                                                // 15, and tr_expert_jrnae_apit_b3 receives the '8'
                                                // code with 15 - fFamilyDays and the '9' code with
                                                // fDres. With family days 10 and fCmp 25, that is a
                                                // cut of 10, then 5 days and 5 days.
                                                items.sItem.lMdcnExecFreq -= (int)(fCmp - 15);
                                                tr_expert_jrnae_apit_b3(items, "T", strThis, 15 - fFamilyDays, strRecord, fDres, "01070104", "B", "X");
                                            }
                                            else
                                            {
                                                tr_expert_jrnae_msg2(items, fDres, "T", strRecord, "01070104", "B", "X", 0);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Above 30 days the branch follows fDays. At exactly 15, only '8'
                                // tasks are held to 15 when family days exceed 15. Under 15, each
                                // task gets a "01070103" insert when fDays plus family days pass
                                // 30. Over 15, each task gets a "01070102" insert unless family
                                // days are exactly 15, in which case '0' and blank tasks are held
                                // to 15 under "01070103".
                                if (fDays == 15)
                                {
                                    if (fFamilyDays > 15 && items.sItem.cDivCd[5] == '8')
                                    {
                                        TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                        strRecord = TrFuncs.MidX(strRecord, 1, 5) + "9" + TrFuncs.MidX(strRecord, 7);
                                        fFmCmp = fFmCmp + items.sItem.lMdcnExecFreq;
                                        if (bIsSelfdistance == 'Y')
                                        {
                                            tr_expert_change_code(items, 1, strRecord, "01070104", "B", "X");
                                        }
                                        else if (fFmCmp == 15)
                                        {
                                            bIsSelfdistance = 'Y';
                                        }
                                        else if (fFmCmp > 15)
                                        {
                                            bIsSelfdistance = 'Y';
                                            fDres = fFmCmp - 15;
                                            tr_expert_jrnae_msg2(items, fDres, "T", strRecord, "01070104", "B", "X", 0);
                                        }
                                    }
                                }
                                else
                                {
                                    if (fDays < 15)
                                    {
                                        if ((fDays + fFamilyDays) > 30)
                                        {
                                            tr_expert_jrnae_jojung_insert(items, "01070103", "B", "X");
                                        }
                                    }
                                    else
                                    {
                                        if (fFamilyDays != 15)
                                        {
                                            tr_expert_jrnae_jojung_insert(items, "01070102", "B", "X");
                                        }
                                        else if (items.sItem.cDivCd[5] == '0' || items.sItem.cDivCd[5] == ' ')
                                        {
                                            if (items.sItem.cDivCd[5] == '0')
                                            {
                                                TrFuncs.StrCpy(ref strRecord, items.sItem.cDivCd);
                                                strRecord = TrFuncs.MidX(strRecord, 1, 5) + "9" + TrFuncs.MidX(strRecord, 7);
                                            }
                                            else
                                            {
                                                strRecord = TrFuncs.MidX(items.sItem.cDivCd, 1, 5) + "900";
                                            }
                                            fCmp = fCmp + items.sItem.lMdcnExecFreq;
                                            if (bIsDirectdistance == 'Y')
                                            {
                                                tr_expert_change_code(items, 1, strRecord, "01070103", "B", "X");
                                            }
                                            else if (fCmp == 15)
                                            {
                                                bIsDirectdistance = 'Y';
                                            }
                                            else if (fCmp > 15)
                                            {
                                                bIsDirectdistance = 'Y';
                                                fDres = fCmp - 15;
                                                tr_expert_jrnae_msg2(items, fDres, "T", strRecord, "01070103", "B", "X", 0);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Move to the next task. At the array end the break leaves this loop, and
                        // the outer jj test ends the walk.
                        jj++;
                        if (jj >= sPrmTaskArr.Length)
                        {
                            break;
                        }
                        items = sPrmTaskArr[jj];
                    }
                } while (TrFuncs.StrNCmp(items.cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(items.sItem.cSpecSeqNo, strThisSb, 5) == 0);
            } while (jj < sPrmTaskArr.Length && TrFuncs.StrNCmp(items.cRuleNo, strRuleNum, 10) == 0);

            // Always 0.
            return 0;
        }

        //1-07.1-01-0004
        int tr_expert_check_0107010004(S_TASK[] sPrmTaskArr)
        {
            // Returns 0 without reading sPrmTaskArr, so this rule records nothing.
            return 0;
        }
        #endregion
    }
}
