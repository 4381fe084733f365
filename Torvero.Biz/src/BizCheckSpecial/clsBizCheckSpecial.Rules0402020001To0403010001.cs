/*
 * Three rule checks walk a task array in which rows for the current rule come first. Each groups
 * the rows by their five-character cSpecSeqNo, gathers per-group limits and flags through the
 * tr_expert_* and tr_Expert_* helpers, and then judges every row whose daily quantity times
 * execution frequency is positive. A judged row is either lowered in place or passed with a result
 * code to tr_expert_jrnae_jojung_insert, tr_expert_change_code, tr_expert_jrnae_msg2 or
 * tr_expert_jrnae_apit_rtn. Each check calls tr_expert_process_sort first when the cIsSort field
 * is 'Y', and stops at the first row whose cRuleNo differs from the strRuleNum field. Running
 * counters restart with each group but carry from row to row inside it, so results depend on row
 * order. Every check returns 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;


using System.Windows;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Rule check 0402020001. For each group, a first pass sums J1500 and other rows. Each row
        /// with a positive quantity is then coded or trimmed against limits drawn from lineCnt,
        /// n수액총량, nSunhangMin and nCnt. The running counters nMinukCount, nSumCnt, nJusaCnt and
        /// nSumExec restart with every group, so trimming is spread over the group's rows in sorted
        /// order. Two early returns end the method and skip every remaining row.
        /// </summary>
        private int tr_expert_check_0402020001(S_TASK[] sPrmTaskArr)
        {
            // Per-group 'Y'/'X' flags, where 'X' is the unset state; most are reset when a new
            // spec sequence group opens, and cJojungYN is reset inside each branch that uses it.
            char c미량필수아미노산 = 'X';
            char c알부민유지 = 'X';
            char cTmp2 = 'X';
            char cTmp1 = 'X';
            char cTmp3 = 'X';
            char cJojungYN = 'X';
            char c알부민_글로불린유지 = 'X';
            // dCnt sums lMdcnExecFreq of J1500 rows in the current group and _dCnt that of all
            // other rows; both are filled by the inner pass before any row is judged, and some
            // per-row branches later shift or clear them.
            double dCnt = 0, _dCnt = 0;
            int nMinukCount = 0, nSumCnt = 0;
            double n수액총량 = 0;
            double n미량필수아미노산_알부민_글로불린아량 = 0;
            double n미량필수아미노산_알부민아량 = 0;
            double n미량필수아미노산_글로불린아량 = 0;
            double n특A약아량 = 0;
            double nSumExec = 0;
            // m_fCompare holds the smaller of lineCnt and n수액총량 and is chosen once per group
            // together with the code in sKoupsung.
            double m_fCompare = 0;
            int nMinExec = 0;
            int nOverCnt = 0;
            int lineCnt = 0;

            string sDate = "";
            string sEndDt = "";
            string sEndDt2 = "";
            string DIVCD = "";
            string sKoupsung = "";
            int nCnt = 0;
            double nTemp = 0;
            double nJusa = 0;
            double n암키노스_아미노이드연합수액아량 = 0;
            double n아미노시럽아량 = 0;
            int nSunhangMin = 0;
            char c진료과 = ' ';
            char cHospType = ' ';

            // The loop below treats a change of cSpecSeqNo as a new group and a change of cRuleNo
            // as the end, so it needs the sort to leave each group's rows next to each other.
            System.Collections.IComparer ic = new SortItemAscSort();
            S_TASK sPreTaskPrmItem, sTaskPrmItem;
            int i = 0, j = 0;
            // Five spaces, against which the first row's cSpecSeqNo is compared to open the first
            // group.
            string sSpecSeqNo = "".PadRight(5);
            int nJusaCnt = 0;
            int nJusaFirstDay = 0;

            // tr_expert_process_sort takes nTaskCnt by reference, so it can change the count that
            // the Array.Sort call below uses.
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = j = 0;
            sPreTaskPrmItem = sPrmTaskArr[i];
            sTaskPrmItem = sPrmTaskArr[j];
            // DIVCD gets the J1500 division code; rows whose cDivCd matches it count toward dCnt
            // and nTemp, all others toward _dCnt and nJusa.
            TrFuncs.StrNCpy(ref DIVCD, "J1500", 5);
            // Only the first nTaskCnt entries are sorted. sPrmTaskArr must hold at least one row,
            // because index 0 is read without a check.
            System.Array.Sort(sPrmTaskArr, 0, nTaskCnt, ic);
            // Read again after sorting, so the walk starts from the first sorted row and not from
            // whatever sat at index 0 before.
            sPreTaskPrmItem = sPrmTaskArr[i];
            sTaskPrmItem = sPrmTaskArr[j];

            while (true)
            {
                // Entered when the row belongs to another rule or opens a new spec sequence group;
                // otherwise the row keeps the group values already computed.
                if ((TrFuncs.StrNCmp(sPreTaskPrmItem.cRuleNo, strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(sPreTaskPrmItem.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0))
                {
                    // Leaving here ends the method, so no row after the first row of another rule
                    // is examined.
                    if (TrFuncs.StrNCmp(sPreTaskPrmItem.cRuleNo, strRuleNum, 10) != 0) break;

                    if (TrFuncs.StrNCmp(sPreTaskPrmItem.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                    {
                        // Resets the group flags before the lookups below can set them to 'Y' for
                        // the new group.
                        c알부민_글로불린유지 = c미량필수아미노산 = c알부민유지 = cTmp2 = 'X';
                        TrFuncs.StrNCpy(ref sSpecSeqNo, sPreTaskPrmItem.sItem.cSpecSeqNo, 5);
                        // c진료과 decides which end date feeds sDate: '1' takes sEndDt2 and any other
                        // value takes sEndDt.
                        c진료과 = tr_Expert_ge_clause_cls(sSpecSeqNo);
                        tr_Expert_ge_get_from_end_date(sPreTaskPrmItem.sItem, ref sEndDt, ref sEndDt2);
                        if (c진료과 == '1') sDate = sEndDt2; else sDate = sEndDt;

                        // nCnt is the only limit used in the hospital type 1 or 4 branch when c진료과
                        // is not '2'.
                        nCnt = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "CNT", "X", "A");
                        nTemp = nJusa = 0;

                        // c알부민_글로불린유지 gates the first test of the inner pass: when it is not 'Y'
                        // in a c진료과 '2' group that ends after the cutoff, every row of the group
                        // is zeroed.
                        if (tr_expert_sunhaeng_exists(sPreTaskPrmItem, "0401010003", "X", "Y") != 0) c알부민_글로불린유지 = 'Y'; else c알부민_글로불린유지 = 'X';
                        n암키노스_아미노이드연합수액아량 = tr_expert_sunhaeng_exists(sPreTaskPrmItem, "0402020003", "X", "A");
                        n아미노시럽아량 = tr_expert_sunhaeng_exists(sPreTaskPrmItem, "0402020004", "X", "A");
                        // nSunhangMin is the first limit for c진료과 '2' in the hospital type 1 or 4
                        // branch; cHospType and nJusaFirstDay only select branches below.
                        nSunhangMin = tr_expert_max_naewon_cnt(sPreTaskPrmItem);
                        cHospType = tr_expert_get_hosp_type1(sPreTaskPrmItem);
                        nJusaFirstDay = tr_expert_get_hosp_dept(sPreTaskPrmItem);

                        // lineCnt caps most running totals below and is compared with n수액총량 to
                        // choose m_fCompare.
                        lineCnt = tr_Expert_ge_inoutday(sSpecSeqNo);    //입원일수
                        // n수액총량 is the group's allowed quantity for this rule and drives almost
                        // every cap below. Zero means no allowance, and such rows get the flat
                        // codes further down.
                        n수액총량 = tr_expert_medi_cnt(sPrmTaskArr, i, "0402020001", "T");

                        // Each flag becomes 'Y' if tr_expert_sunhaeng_exists finds the rule for
                        // this row, or else if tr_expert_precb_fetch finds it from position i; the
                        // second call is skipped once the first succeeds.
                        if (tr_expert_sunhaeng_exists(sPreTaskPrmItem, "0402010001", "X", "Y") != 0) c알부민유지 = 'Y';
                        if (c알부민유지 != 'Y' && tr_expert_precb_fetch(sPrmTaskArr, i, "0402010001", "X", "Y") != 0) c알부민유지 = 'Y';
                        if (tr_expert_sunhaeng_exists(sPreTaskPrmItem, "0402020002", "X", "Y") != 0) c미량필수아미노산 = 'Y';
                        if(c미량필수아미노산 != 'Y' && tr_expert_precb_fetch(sPrmTaskArr, i, "0402020002", "X", "Y") != 0) c미량필수아미노산 = 'Y';

                        #region ..내용유무..
                        // Four quantities from the 'T' form of tr_expert_sunhaeng_exists. When the
                        // first two are both zero, the group goes to the simpler paths below.
                        n미량필수아미노산_알부민_글로불린아량 = tr_expert_sunhaeng_exists(sPreTaskPrmItem, "0402020003", "X", "T");
                        n미량필수아미노산_알부민아량 = tr_expert_sunhaeng_exists(sPreTaskPrmItem, "0402020004", "X", "T");
                        n미량필수아미노산_글로불린아량 = tr_expert_sunhaeng_exists(sPreTaskPrmItem, "0402020005", "X", "T");
                        n특A약아량 = tr_expert_sunhaeng_exists(sPreTaskPrmItem, "0402020006", "X", "T");
                        // cTmp2 becomes 'Y' only when rule 0402020007 is present and at least one
                        // of n미량필수아미노산_글로불린아량 or n특A약아량 is nonzero.
                        if (n미량필수아미노산_글로불린아량 != 0 && 
                            tr_expert_sunhaeng_exists(sPreTaskPrmItem,"0402020007","X","Y") != 0) cTmp2 = 'Y';
                        if (cTmp2 != 'Y' && n특A약아량 != 0 && 
                            tr_expert_sunhaeng_exists(sPreTaskPrmItem, "0402020007", "X", "Y") != 0) cTmp2 = 'Y';

                        // Subtracts the overlapping amounts so they are not counted twice.
                        // Example: n미량필수아미노산_알부민아량 8 with n특A약아량 3 leaves 5, and
                        // n미량필수아미노산_알부민_글로불린아량 6 with n미량필수아미노산_글로불린아량 2 leaves 4. A result goes
                        // below zero when the subtracted value is larger.
                        if (cTmp2 == 'Y') { 
                            n미량필수아미노산_알부민아량 -= n특A약아량; 
                            n미량필수아미노산_알부민_글로불린아량 -= n미량필수아미노산_글로불린아량; 
                        }

                        // Example: lineCnt 10 with n수액총량 12 gives m_fCompare 10 and code 04020205,
                        // while n수액총량 7 gives m_fCompare 7 and code 04020216. sKoupsung is the
                        // code used by the trims marked Normal below.
                        if (n수액총량 >= lineCnt)
                        {
                            TrFuncs.StrNCpy(ref sKoupsung, "04020205", 10);
                            m_fCompare = lineCnt;
                        }
                        else
                        {
                            TrFuncs.StrNCpy(ref sKoupsung, "04020216", 10);
                            m_fCompare = n수액총량;
                        }
                        #endregion

                        // The inner pass starts at the group's first row and runs to its last,
                        // filling dCnt, _dCnt, nTemp and nJusa before the outer loop judges row i.
                        // The counters that carry across a group's rows are reset here.
                        sTaskPrmItem = sPreTaskPrmItem;
                        j = i;
                        dCnt = _dCnt = 0;
                        nMinukCount = nSumCnt = 0;
                        cTmp3 = cTmp1 = 'X';
                        nSumExec = 0;
                        nJusaCnt = 0;

                        while ((TrFuncs.StrNCmp(sTaskPrmItem.cRuleNo, strRuleNum, 10) == 0) &&
                               (TrFuncs.StrNCmp(sTaskPrmItem.sItem.cSpecSeqNo, sSpecSeqNo, 5) == 0))
                        {
                            // In c진료과 '2' groups that end after the cutoff and lack c알부민_글로불린유지,
                            // the row's quantities are set to 0 before code 04020219 is passed,
                            // and the row adds nothing to the sums.
                            if (TrFuncs.StrNCmp(sEndDt, "20010700", 8) > 0 && c진료과 == '2' && c알부민_글로불린유지 != 'Y')
                            {
                                sTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                sTaskPrmItem.sItem.fDdMqtyExecFreq = 0;
                                tr_expert_jrnae_jojung_insert(sTaskPrmItem, "04020219", "B", "X");
                            }
                            else if (sTaskPrmItem.sItem.fDdMqtyExecFreq * sTaskPrmItem.sItem.lMdcnExecFreq > 0)
                            {
                                // Returning here ends the whole method while still in the summing
                                // pass, so none of this group's rows reaches the per-row branches,
                                // and neither does any later group.
                                if ((TrFuncs.StrNCmp(sEndDt2, "20000701", 8) >= 0) && nJusaFirstDay >= 2 && n수액총량 != 0) return 0;

                                // The daily quantity is capped at 1 with code 04020202 unless the
                                // hospital is type 1 or 4, sDate is on or after the cutoff and
                                // nCnt exceeds 1. With n수액총량 at 0 no cap applies here.
                                if (!(((cHospType == '1') || (cHospType == '4')) && ((TrFuncs.StrCmp(sDate, "19990801") >= 0) && (nCnt > 1))))
                                {
                                    if ((n수액총량 != 0) && (sTaskPrmItem.sItem.fDdMqtyExecFreq > 1))
                                    {
                                        sTaskPrmItem.sItem.fDdMqtyExecFreq = 1;
                                        tr_expert_jrnae_jojung_insert(sTaskPrmItem, "04020202", "B", "X");
                                    }
                                }

                                // dCnt and _dCnt count executions only; nTemp and nJusa below
                                // weight each execution by the daily quantity, which may already
                                // have been capped to 1.
                                if (TrFuncs.StrNCmp(sTaskPrmItem.sItem.cDivCd, DIVCD, 5) == 0)//J1500
                                    dCnt += sTaskPrmItem.sItem.lMdcnExecFreq;
                                else
                                    _dCnt += sTaskPrmItem.sItem.lMdcnExecFreq;

                                // This split compares 8 characters against DIVCD, while the dCnt
                                // split above compares 5.
                                if (TrFuncs.StrNCmp(sTaskPrmItem.sItem.cDivCd, DIVCD, 8) == 0)
                                    nTemp += sTaskPrmItem.sItem.lMdcnExecFreq * sTaskPrmItem.sItem.fDdMqtyExecFreq;
                                else
                                    nJusa += sTaskPrmItem.sItem.lMdcnExecFreq * sTaskPrmItem.sItem.fDdMqtyExecFreq;
                            }

                            j++;
                            // Stops at the array end when the last group runs to the final row.
                            if (j >= sPrmTaskArr.Length) break;
                            sTaskPrmItem = sPrmTaskArr[j];
                        }
                    }
                }

                // Rows whose quantity product is zero or negative get no code and add nothing to
                // the running counters.
                if (sPreTaskPrmItem.sItem.fDdMqtyExecFreq * sPreTaskPrmItem.sItem.lMdcnExecFreq > 0)
                {
                    // With no allowance, every row of the group gets one flat code, chosen by
                    // c미량필수아미노산.
                    if (n수액총량 == 0.0)
                    {
                        if (c미량필수아미노산 == 'Y')
                        {
                            tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020201", "B", "X");
                        }
                        else
                        {
                            tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020212", "B", "X");
                        }
                    }
                    else
                    {
                        // This mirrors the early exit above and again ends the whole method,
                        // not the row.
                        if ((TrFuncs.StrNCmp(sEndDt2, "20000701", 8) >= 0) && nJusaFirstDay >= 2) return 0;

                        // This branch compares the group totals nTemp + nJusa with a limit, so
                        // every row of a group gets the same code, apart from 04020218 and
                        // 04020214, which also depend on the row's cDivCd.
                        if (((cHospType == '1') || (cHospType == '4')) &&
                            (TrFuncs.StrCmp(sDate, "19990801") >= 0) && (nCnt > 1))
                        {
                            if (c진료과 == '2')
                            {
                                if (n미량필수아미노산_알부민_글로불린아량 == 0 &&
                                    n미량필수아미노산_알부민아량 == 0)
                                {
                                    // Tested in order: a total over nSunhangMin gives 04020213,
                                    // otherwise a total over n수액총량 gives 04020216, so a row gets
                                    // at most one of them.
                                    if (nTemp + nJusa > nSunhangMin)
                                    {
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020213", "B", "X"); 
                                    }
                                    else if (nTemp + nJusa > n수액총량)
                                    {
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020216", "B", "X"); 
                                    }
                                }
                                else if (nTemp == 0)
                                {
                                    if (nTemp + nJusa > nSunhangMin)
                                    {
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020215", "B", "X"); 
                                    }
                                    else if (nTemp + nJusa > n수액총량)
                                    {
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020216", "B", "X"); 
                                    }
                                }
                                else
                                {
                                    // Adds the larger of n암키노스_아미노이드연합수액아량 and n아미노시럽아량 to nTemp.
                                    // Example: nTemp 3 with values 2 and 5 gives 8. With
                                    // nSunhangMin 6, a J1500 row gets 04020218, and it can also
                                    // get 04020215 or 04020216 from the test after it.
                                    if (nSunhangMin < nTemp + (n암키노스_아미노이드연합수액아량 > n아미노시럽아량 ? n암키노스_아미노이드연합수액아량 : n아미노시럽아량) &&
                                        TrFuncs.StrNCmp(sPreTaskPrmItem.sItem.cDivCd, DIVCD, 5) == 0)//J1500
                                    {
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020218", "B", "X");
                                    }

                                    if (nTemp + nJusa > nSunhangMin)
                                    {
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020215", "B", "X");
                                    }
                                    else if (nTemp + nJusa > n수액총량)
                                    {
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020216", "B", "X");
                                    }
                                }
                            }
                            else
                            {
                                // For c진료과 values other than '2', nCnt is the only limit. Every
                                // code here is 04020213, except 04020214 for J1500 rows.
                                if ((n미량필수아미노산_알부민_글로불린아량 == 0) &&
                                    (n미량필수아미노산_알부민아량 == 0))
                                {
                                    if (nTemp + nJusa > nCnt) { tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020213", "B", "X"); }
                                }
                                else if (nTemp == 0 && nJusa != 0)
                                {
                                    if (nTemp + nJusa > nCnt) { tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020213", "B", "X"); }
                                }
                                else
                                {
                                    if (nCnt < nTemp + (n암키노스_아미노이드연합수액아량 > n아미노시럽아량 ? n암키노스_아미노이드연합수액아량 : n아미노시럽아량) &&
                                       TrFuncs.StrNCmp(sPreTaskPrmItem.sItem.cDivCd, DIVCD, 5) == 0)  //J1500
                                    {
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020214", "B", "X"); 
                                    }

                                    if (nTemp + nJusa > nCnt) { tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020213", "B", "X"); }
                                }
                            }
                        }
                        else if (c진료과 == '2')
                        {
                            // The main trimming path for c진료과 '2' when the hospital type 1 or 4
                            // test fails. When either quantity is present, running counters share
                            // m_fCompare among the group's rows in order; otherwise the group's
                            // execution total is tested further down.
                            if (n미량필수아미노산_알부민아량 != 0 || n미량필수아미노산_알부민_글로불린아량 != 0)
                            {
                                // When n미량필수아미노산_알부민_글로불린아량 is at least n미량필수아미노산_알부민아량, it is the
                                // quantity compared with lineCnt here; otherwise n미량필수아미노산_알부민아량
                                // is, in the branch further down.
                                if (n미량필수아미노산_알부민_글로불린아량 >= n미량필수아미노산_알부민아량)
                                {
                                    // With no J1500 executions in the group, the row is left for
                                    // the cTmp1 cap after this chain.
                                    if (dCnt == 0)
                                    {
                                        cTmp1 = 'Y';
                                    }
                                    else if (n미량필수아미노산_알부민_글로불린아량 >= lineCnt)
                                    {
                                        if (TrFuncs.StrNCmp(sPreTaskPrmItem.sItem.cDivCd, DIVCD, 5) == 0)//J1500
                                        {
                                            cJojungYN = 'X';
                                            // J1500 rows are trimmed only when the group's J1500
                                            // total exceeds the room left after the other rows.
                                            // Example: m_fCompare 7, _dCnt 2, dCnt 9; rows of 5
                                            // and 4 bring nMinukCount to 5 and then 9, so the
                                            // second row loses 2 and keeps 2. A third row of 3
                                            // would give an excess of 5, more than its 3, so it
                                            // would drop to 0.
                                            if (dCnt > m_fCompare - _dCnt)
                                            {
                                                nMinukCount += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                                if (nMinukCount > m_fCompare)
                                                {
                                                    nMinExec = nMinukCount - (int)m_fCompare;
                                                    if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                                        sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                                    else
                                                        sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                                    tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                                    cJojungYN = 'Y';
                                                }
                                            }
                                            // Every J1500 row on this path goes to
                                            // tr_expert_change_code, with sKoupsung if it was
                                            // trimmed and 04020204 if it was not.
                                            tr_expert_change_code(sPreTaskPrmItem, 3, "6", cJojungYN == 'Y' ? sKoupsung : "04020204", "B", "X");
                                        }
                                        else if (dCnt >= m_fCompare)
                                        {
                                            // When the J1500 rows alone fill m_fCompare, a
                                            // non-J1500 row loses all its executions.
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                            tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                        }
                                        else if (_dCnt > m_fCompare - dCnt)
                                        {
                                            // Otherwise non-J1500 rows share only the room
                                            // m_fCompare - dCnt. Example: m_fCompare 7 and dCnt 4
                                            // leave 3; rows of 2 and 2 bring nSumCnt to 4, so the
                                            // second row is cut by 1.
                                            nSumCnt += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                            if (nSumCnt > m_fCompare - dCnt)
                                            {
                                                nMinExec = nSumCnt - (int)(m_fCompare - dCnt);
                                                if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                                    sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                                else
                                                    sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                                tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                            }
                                        }
                                    }
                                    else if (TrFuncs.StrNCmp(sPreTaskPrmItem.sItem.cDivCd, DIVCD, 5) == 0)//J1500
                                    {
                                        // Here the quantity is below lineCnt, so besides the
                                        // m_fCompare trim, the row is also checked for how far the
                                        // quantity plus the J1500 count so far goes past lineCnt.
                                        nMinukCount += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                        cJojungYN = 'X';
                                        if ((dCnt > m_fCompare - _dCnt) && (nMinukCount > m_fCompare))
                                        {
                                            nMinExec = nMinukCount - (int)m_fCompare;
                                            if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                                sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                            else
                                                sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                            tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                            cJojungYN = 'Y';
                                        }

                                        // Example: quantity 6, nMinukCount 5 and lineCnt 10 give
                                        // nOverCnt 1. A row with 3 executions goes to
                                        // tr_expert_jrnae_msg2 with 1, while a row with 1 or fewer
                                        // goes whole to tr_expert_change_code. The (int) cast
                                        // drops any fraction of the quantity.
                                        if (n미량필수아미노산_알부민_글로불린아량 + nMinukCount > lineCnt)
                                        {
                                            nOverCnt = (int)n미량필수아미노산_알부민_글로불린아량 + nMinukCount - lineCnt;
                                            if (nOverCnt >= sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                                tr_expert_change_code(sPreTaskPrmItem, 3, "6", cJojungYN == 'Y' ? sKoupsung : "04020207", "B", "X");
                                            else
                                                tr_expert_jrnae_msg2(sPreTaskPrmItem, nOverCnt, "T", "J1600", cJojungYN == 'Y' ? sKoupsung : "04020207", "B", "X", 0);
                                        }
                                    }
                                    else if (dCnt >= m_fCompare)
                                    {
                                        sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                    }
                                    else if (_dCnt > m_fCompare - dCnt)
                                    {
                                        nSumCnt += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                        if (nSumCnt > m_fCompare - dCnt)
                                        {
                                            nMinExec = nSumCnt - (int)(m_fCompare - dCnt);
                                            if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                                sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                            else
                                                sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                            tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                        }
                                    }
                                }
                                else if (n미량필수아미노산_알부민아량 >= lineCnt)
                                {
                                    // Same pattern as the combined-quantity branch above, using
                                    // n미량필수아미노산_알부민아량, but here the J1500 trim needs dCnt to
                                    // exceed m_fCompare itself, and the fallback code is 04020207.
                                    if (TrFuncs.StrNCmp(sPreTaskPrmItem.sItem.cDivCd, DIVCD, 5) == 0)//J1500
                                    {
                                        cJojungYN = 'X';
                                        if (dCnt > m_fCompare)
                                        {
                                            nMinukCount += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                            if (nMinukCount > m_fCompare)
                                            {
                                                nMinExec = nMinukCount - (int)m_fCompare;
                                                if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                                    sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                                else
                                                    sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                                tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                                cJojungYN = 'Y';
                                            }
                                        }
                                        tr_expert_change_code(sPreTaskPrmItem, 3, "6", cJojungYN == 'Y' ? sKoupsung : "04020207", "B", "X");
                                    }
                                    else if (dCnt >= m_fCompare)
                                    {
                                        sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                    }
                                    else if (_dCnt > m_fCompare - dCnt)
                                    {
                                        nSumCnt += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                        if (nSumCnt > m_fCompare - dCnt)
                                        {
                                            nMinExec = nSumCnt - (int)(m_fCompare - dCnt);
                                            if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                                sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                            else
                                                sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                            tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                        }
                                    }
                                }
                                else if (dCnt == 0)
                                {
                                    // With no J1500 executions and the quantity below lineCnt, the
                                    // row is marked for the cTmp3 check after this chain.
                                    cTmp3 = 'Y';
                                }
                                else if (TrFuncs.StrNCmp(sPreTaskPrmItem.sItem.cDivCd, DIVCD, 5) == 0)//J1500
                                {
                                    // Mirrors the earlier path that goes past lineCnt, with
                                    // n미량필수아미노산_알부민아량 as the quantity and 04020204 as the fallback
                                    // code.
                                    nMinukCount += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                    cJojungYN = 'X';
                                    if ((dCnt > m_fCompare - _dCnt) && (nMinukCount > m_fCompare))
                                    {
                                        nMinExec = nMinukCount - (int)m_fCompare;
                                        if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                        else
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                        cJojungYN = 'Y';
                                    }

                                    if (n미량필수아미노산_알부민아량 + nMinukCount > lineCnt)
                                    {
                                        nOverCnt = (int)n미량필수아미노산_알부민아량 + nMinukCount - lineCnt;
                                        if (nOverCnt >= sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                            tr_expert_change_code(sPreTaskPrmItem, 3, "6", cJojungYN == 'Y' ? sKoupsung : "04020204", "B", "X");
                                        else
                                            tr_expert_jrnae_msg2(sPreTaskPrmItem, nOverCnt, "T", "J1600", cJojungYN == 'Y' ? sKoupsung : "04020204", "B", "X", 0);
                                    }
                                }
                                else if (dCnt >= m_fCompare)
                                {
                                    sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                    tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                }
                                else if (_dCnt > m_fCompare - dCnt)
                                {
                                    nSumCnt += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                    if (nSumCnt > m_fCompare - dCnt)
                                    {
                                        nMinExec = nSumCnt - (int)(m_fCompare - dCnt);
                                        if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                        else
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, sKoupsung, "B", "X");   //*Normal
                                    }
                                }
                            }
                            else if (dCnt + _dCnt > lineCnt)
                            {
                                // Reached when neither quantity is present and the group's
                                // executions exceed lineCnt. With c알부민유지 'Y', each row only gets
                                // 04020208. Otherwise nJusaCnt spreads lineCnt over the rows.
                                // Example: lineCnt 5 with rows of 3 and 4; the first gets
                                // 04020225, and the second is cut by 2 to 2 and gets 04020205.
                                if (c알부민유지 == 'Y')
                                {
                                    tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020208", "B", "X");
                                }
                                else
                                {
                                    nJusaCnt += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                    if (nJusaCnt > lineCnt)
                                    {
                                        nMinExec = nJusaCnt - lineCnt;
                                        if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                        else
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020205", "B", "X");
                                    }
                                    else
                                    {
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020225", "B", "X");
                                    }
                                }
                            }
                            else if (n수액총량 < dCnt + _dCnt && c알부민유지 == 'Y')
                            {
                                // When the total is within lineCnt but above n수액총량, c알부민유지 'Y'
                                // gives 04020209 with no trim, while otherwise the next branch
                                // trims against n수액총량.
                                tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020209", "B", "X");
                            }
                            else if (n수액총량 < dCnt + _dCnt && c알부민유지 != 'Y')
                            {
                                // Rows still within n수액총량 get no code here; the excess is counted
                                // against n수액총량 cast to int.
                                nJusaCnt += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                if (nJusaCnt > n수액총량)
                                {
                                    nMinExec = nJusaCnt - (int)n수액총량;
                                    if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                        sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                    else
                                        sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                    tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020225", "B", "X");
                                }
                            }

                            // cTmp1 and cTmp3 stay 'Y' for the rest of the group once set, because
                            // they are reset only when a group opens; they add a second check
                            // after the chain above.
                            if (cTmp1 == 'Y')
                            {
                                // nSumExec spreads the smaller of lineCnt and n수액총량, the same
                                // limit as m_fCompare, over the rows, and the trimmed row gets
                                // 04020205 or 04020225 to match.
                                if (n수액총량 >= lineCnt)
                                {
                                    nSumExec += sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                    if (nSumExec > lineCnt)
                                    {
                                        nMinExec = (int)nSumExec - lineCnt;
                                        if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                        else
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020205", "B", "X");
                                    }
                                }
                                else
                                {
                                    nSumExec += sPreTaskPrmItem.sItem.lMdcnExecFreq;
                                    if (nSumExec > n수액총량)
                                    {
                                        nMinExec = (int)(nSumExec - n수액총량);
                                        if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                        else
                                            sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020225", "B", "X");
                                    }
                                }
                            }
                            else if (cTmp3 == 'Y')
                            {
                                // No trim here. The row gets 04020211 when non-J1500 executions
                                // exceed lineCnt, or, only when n수액총량 is below lineCnt, 04020210
                                // when all executions exceed n수액총량.
                                if (n수액총량 >= lineCnt)
                                {
                                    if (_dCnt > lineCnt)
                                        tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020211", "B", "X");
                                }
                                else if (dCnt + _dCnt > n수액총량)
                                {
                                    tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020210", "B", "X");
                                }
                            }
                        }
                        else if ((n미량필수아미노산_알부민_글로불린아량 != 0) || (n미량필수아미노산_알부민아량 != 0))
                        {
                            // Other c진료과 values with either quantity present. When the group has
                            // J1500 executions but none from other rows, the first row judged gets
                            // 04020204 and the count moves from dCnt to _dCnt, so later rows skip
                            // both tests. Example: dCnt 3 and _dCnt 0 become 0 and 3.
                            if ((dCnt != 0) && (_dCnt == 0))
                            {
                                tr_expert_change_code(sPreTaskPrmItem, 3, "6", "04020204", "B", "X");
                                _dCnt += dCnt;
                                dCnt = 0;
                            }
                            else if ((dCnt != 0) && (_dCnt != 0) && (TrFuncs.StrNCmp(sPreTaskPrmItem.sItem.cDivCd, DIVCD, 5) == 0))//J1500
                            {
                                // With both kinds present, the first J1500 row judged is zeroed
                                // with 04020203; clearing dCnt keeps later J1500 rows from the
                                // same treatment.
                                sPreTaskPrmItem.sItem.fDdMqtyExecFreq = 0;
                                sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020203", "B", "X");   //*Normal
                                dCnt = 0;
                            }

                            // nJusaCnt lets the group keep one execution in total. Example: rows
                            // of 1 and 2; the first passes, and the second brings the total to 3,
                            // an excess of 2, so it is set to 0 with 04020217. A row zeroed just
                            // above adds 0.
                            nJusaCnt += (int)sPreTaskPrmItem.sItem.lMdcnExecFreq;
                            if (nJusaCnt > 1)
                            {
                                nMinExec = nJusaCnt - 1;
                                if (nMinExec > sPreTaskPrmItem.sItem.lMdcnExecFreq)
                                    sPreTaskPrmItem.sItem.lMdcnExecFreq = 0;
                                else
                                    sPreTaskPrmItem.sItem.lMdcnExecFreq -= nMinExec;

                                tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020217", "B", "X");   //*Normal
                            }
                        }
                        else if (dCnt + _dCnt > 1)
                        {
                            // With neither quantity present, every row of a group with more than
                            // one execution in total gets 04020206, and nothing is trimmed.
                            tr_expert_jrnae_jojung_insert(sPreTaskPrmItem, "04020206", "B", "X");   //*Normal 중복약품
                        }
                    }
                }

                i++;
                // Past the end, a default S_TASK stands in. Its rule number should not match, so
                // the next pass leaves at the rule check at the top of the loop.
                if (i >= sPrmTaskArr.Length)
                    sPreTaskPrmItem = new S_TASK();
                else
                    sPreTaskPrmItem = sPrmTaskArr[i];
            }
            return 0;
        }
        /// <summary>
        /// Rule check 0402020002. For each spec sequence group, flags and the limits nLineCnt,
        /// n광선치료 and nMdcnCnt are gathered, and an inner pass caps daily quantities and sums
        /// nKwangCnt and n신생아Bili2. Each row with a positive quantity then gets at most one code
        /// from an ordered chain of tests. Apart from the daily cap and the 04020224 zeroing, no
        /// execution counts are trimmed.
        /// </summary>
        private int tr_expert_check_0402020002(S_TASK[] sPrmTaskArr)
        {
            char cTmp2 = 'X';
            char cTmp1 = 'X';
            char 로제트수혈 = 'X';
            
            char c신생아Bili사용 = 'X';
            char c동시입원 = 'X';
            int nLineCnt = 0;
            int nMdcnCnt = 0;
            double n광선치료 = 0;
            double n신생아Bili = 0;
            double nKwangCnt = 0;
            double n신생아Bili2 = 0;
            double n유전자재조합제제 = 0;
            char cSunInput = ' ';
            string sEndDt = "";
            string sEndDt2 = "";

            S_TASK sPrmTaskItem, sPrmTaskItem2;
            int i = 0, j = 0;
            // Five spaces, against which the first row's cSpecSeqNo is compared to open the first
            // group.
            string sSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = j = 0;
            sPrmTaskItem = sPrmTaskArr[i];
            sPrmTaskItem2 = sPrmTaskArr[j];
            // n신생아Bili2 is reset at the start of each claim group, so J5500 quantities do not
            // carry over from one claim group into the next.
            n광선치료 = 0;

            while (true)
            {
                if ((TrFuncs.StrNCmp(sPrmTaskItem.cRuleNo, strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(sPrmTaskItem.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0))
                {
                    if (TrFuncs.StrNCmp(sPrmTaskItem.cRuleNo, strRuleNum, 10) != 0) break;

                    if (TrFuncs.StrNCmp(sPrmTaskItem.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sSpecSeqNo, sPrmTaskItem.sItem.cSpecSeqNo, 5);
                        // Clears the group flags; the lookups below set each of them to 'Y' or 'N'
                        // for the new group.
                        cTmp1 = cTmp2 = 로제트수혈 = c신생아Bili사용 = c동시입원 = 'X';
                        n신생아Bili2 = 0;
                        nLineCnt = tr_Expert_ge_inoutday(sSpecSeqNo);
                        // The return values of this call and of the jikgoon_cnt call below
                        // are ignored here.
                        tr_Expert_ge_trt_day(sSpecSeqNo);
                        nMdcnCnt = tr_Expert_get_Mprsc_cnt(sSpecSeqNo);

                        // Decided once per group. c신생아Bili사용 'N' together with cSunInput '2' sends
                        // rows to the chain of checks instead of the first branch.
                        if (tr_expert_sunhaeng_exists(sPrmTaskItem, "0401010003", "X", "Y") != 0) c신생아Bili사용 = 'Y'; else c신생아Bili사용 = 'N';
                        n유전자재조합제제 = tr_expert_sunhaeng_exists(sPrmTaskItem, "0402020008", "X", "T");

                        // cTmp1 records whether n유전자재조합제제 is nonzero; it is one of the two
                        // triggers for the 04020228 test.
                        if (n유전자재조합제제 != 0) cTmp1 = 'Y'; else cTmp1 = 'N';
                        if (tr_expert_sunhaeng_exists(sPrmTaskItem, "0402020009", "X", "Y") != 0) 로제트수혈 = 'Y'; else 로제트수혈 = 'N';
                        tr_Expert_ge_get_from_end_date(sPrmTaskItem.sItem, ref sEndDt, ref sEndDt2);
                        cSunInput = tr_Expert_ge_clause_cls(sPrmTaskItem.sItem.cSpecSeqNo);
                        tr_expert_jikgoon_cnt(sPrmTaskItem, CONST_LEN_KWA_PHAR);
                        if (tr_expert_sunhaeng_exists(sPrmTaskItem, "0402020010", "X", "Y") != 0) c동시입원 = 'Y'; else c동시입원 = 'N';

                        // n광선치료 comes from tr_expert_medi_cnt for rule 0402020001 from position i,
                        // and is the bound nKwangCnt is compared with for code 04020227.
                        n광선치료 = tr_expert_medi_cnt(sPrmTaskArr, i, "0402020001", "T");
                        // The extra "55" argument is passed as is; only whether the result is zero
                        // is used, for code 04020230.
                        n신생아Bili = tr_expert_sunhaeng_exists(sPrmTaskItem, "0402020001", "X", "Y", "55");
                        // cTmp2 is 'Y' when either call finds rule 0402020001; without it the
                        // inner pass sums nothing, so nKwangCnt and n신생아Bili2 stay 0.
                        if (tr_expert_sunhaeng_exists(sPrmTaskItem, "0402020001", "X", "Y") != 0) cTmp2 = 'Y';
                        if (cTmp2 != 'Y' && tr_expert_precb_fetch(sPrmTaskArr, i, "0402020001", "X", "Y") != 0) cTmp2 = 'Y';

                        // Inner pass over the group's rows, starting at row i, before any of them
                        // is judged.
                        sPrmTaskItem2 = sPrmTaskItem;
                        j = i;
                        nKwangCnt = 0;

                        while ((TrFuncs.StrNCmp(sPrmTaskItem2.cRuleNo, strRuleNum, 10) == 0) &&
                               (TrFuncs.StrNCmp(sPrmTaskItem2.sItem.cSpecSeqNo, sSpecSeqNo, 5) == 0))
                        {
                            // Rows are capped and summed only in groups that will reach the chain
                            // of checks (cSunInput '2', c신생아Bili사용 'N'), and only when cTmp2 is
                            // 'Y'.
                            if (cSunInput == '2' && c신생아Bili사용 == 'N' && cTmp2 == 'Y' &&
                                sPrmTaskItem2.sItem.fDdMqtyExecFreq * sPrmTaskItem2.sItem.lMdcnExecFreq > 0)
                            {
                                if (sPrmTaskItem2.sItem.fDdMqtyExecFreq > 1)
                                {
                                    sPrmTaskItem2.sItem.fDdMqtyExecFreq = 1;
                                    tr_expert_jrnae_jojung_insert(sPrmTaskItem2, "04020223", "B", "X");
                                }
                                // nKwangCnt uses the capped daily quantity. Example: rows of 2×3
                                // and 1×2 sum to 3 + 2 = 5, because the first row's daily quantity
                                // is cut from 2 to 1.
                                nKwangCnt += sPrmTaskItem2.sItem.fDdMqtyExecFreq * sPrmTaskItem2.sItem.lMdcnExecFreq;
                                // This tests the row being summed (sPrmTaskItem2), so only J5500
                                // rows of the group count toward n신생아Bili2.
                                if (TrFuncs.StrNCmp(sPrmTaskItem2.sItem.cDivCd, "J5500", 5) == 0)
                                    n신생아Bili2 += sPrmTaskItem2.sItem.fDdMqtyExecFreq * sPrmTaskItem2.sItem.lMdcnExecFreq;
                            }

                            j++;
                            if (j >= sPrmTaskArr.Length) break;
                            sPrmTaskItem2 = sPrmTaskArr[j];
                        }
                    }
                }

                if (sPrmTaskItem.sItem.fDdMqtyExecFreq * sPrmTaskItem.sItem.lMdcnExecFreq > 0)
                {
                    // && binds tighter than ||, so this reads as cSunInput not '2', or c신생아Bili사용
                    // 'Y'.
                    if (cSunInput != '2' || cSunInput == '2' && c신생아Bili사용 == 'Y')
                    {
                        // c동시입원 'Y' zeroes the row with 04020224; otherwise the row goes to
                        // tr_expert_change_code with 2, "1" and 04020220.
                        if (c동시입원 == 'Y')
                        {
                            sPrmTaskItem.sItem.lMdcnExecFreq = 0;
                            sPrmTaskItem.sItem.fDdMqtyExecFreq = 0;
                            tr_expert_jrnae_jojung_insert(sPrmTaskItem, "04020224", "B", "X");
                        }
                        else
                        {
                            tr_expert_change_code(sPrmTaskItem, 2, "1", "04020220", "B", "N");
                        }
                    }
                    else if (n신생아Bili == 0)
                    {
                        // From here on, the first test that holds decides the one code the row
                        // gets. Example: nLineCnt 6, n광선치료 4 and nKwangCnt 5 skip 04020226 and
                        // give 04020227.
                        tr_expert_jrnae_jojung_insert(sPrmTaskItem, "04020230", "B", "X");
                    }
                    else if (nKwangCnt > nLineCnt)
                    {
                        tr_expert_jrnae_jojung_insert(sPrmTaskItem, "04020226", "B", "X");
                    }
                    else if (nKwangCnt > n광선치료)
                    {
                        tr_expert_jrnae_jojung_insert(sPrmTaskItem, "04020227", "B", "X");
                    }
                    else if (TrFuncs.StrNCmp(sPrmTaskItem.sItem.cDivCd, "J5500", 5) == 0 &&
                             (cTmp1 == 'Y' || 로제트수혈 == 'Y') &&
                             n신생아Bili2 + n유전자재조합제제 > nLineCnt)
                    {
                        // Only J5500 rows, and only when cTmp1 or 로제트수혈 is 'Y', compare the J5500
                        // sum plus n유전자재조합제제 with nLineCnt.
                        tr_expert_jrnae_jojung_insert(sPrmTaskItem, "04020228", "B", "X");
                    }
                    else if (nMdcnCnt > 0 && cSunInput == '2' && nLineCnt <= 1)
                    {
                        // Last fallback: a group of at most one day with nMdcnCnt above 0 gets
                        // 04020229.
                        tr_expert_jrnae_jojung_insert(sPrmTaskItem, "04020229", "B", "X");
                    }
                }

                // The end of the array is handled as in tr_expert_check_0402020001.
                i++;
                if (i >= sPrmTaskArr.Length)
                    sPrmTaskItem = new S_TASK();
                else
                    sPrmTaskItem = sPrmTaskArr[i];
            }
            return 0;
        }
        /// <summary>
        /// Rule check 0403010001. In groups whose cSunInput is '1' and that have rule 0403010002 or
        /// 0403010003, daily quantities are capped at 1, and executions are trimmed to lineCnt when
        /// total쎌 covers it. Each positive row of a group whose cSunInput is not '1' gets 04030101.
        /// A group-level result is passed to tr_expert_jrnae_apit_rtn as each group ends, which is
        /// why that check sits at the top of the loop.
        /// </summary>
        private int tr_expert_check_0403010001(S_TASK[] sPrmTaskArr)
        {
            char cTmp1 = 'X';
            char cTmp2 = 'X';
            double n면역면해Ig = 0;
            double n면역면해미국제 = 0;
            double total쎌 = 0;
            double FFP쎌 = 0;
            char cSunInput = ' ';
            int lineCnt = 0;
            int nMinExec = 0;
            string sSpclVal = string.Empty;
            string[] arVals;
            S_TASK sPrmTaskItem;
            int i = 0, j = 0;
            string sSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = j = 0;
            // sPrmTaskArr must hold at least one row, because index 0 is read without a check.
            sPrmTaskItem = sPrmTaskArr[i];

            // nMinukCount adds each row's full executions before any trim, and the group-end check
            // reads it as well as the per-row cap.
            int nMinukCount = 0;

            while (true)
            {
                // A change of group or rule first closes the previous group and then opens the
                // next one.
                if ((TrFuncs.StrNCmp(sPrmTaskItem.cRuleNo, strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(sPrmTaskItem.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0))
                {
                    // Closes the group that just ended. j and sSpecSeqNo still hold its start
                    // index and number, so this must run before they are overwritten. On the first
                    // pass cSunInput is ' ', so nothing is called before any group exists.
                    if (cSunInput == '1')
                    {
                        // Without either rule, the whole group gets 04030105. Otherwise, when
                        // total쎌 is below lineCnt (so the per-row trim never ran) and nMinukCount
                        // exceeds total쎌, it gets 04030102. Example: total쎌 3, lineCnt 5 and
                        // nMinukCount 4 give 04030102.
                        if (cTmp1 != 'Y' && cTmp2 != 'Y')
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, j, sSpecSeqNo, "ALL", "A", 0, "04030105", "B", "X");
                        else if ((total쎌 < lineCnt) && (nMinukCount > total쎌))
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, j, sSpecSeqNo, "ALL", "A", 0, "04030102", "B", "X");
                    }

                    // Because the break comes after the close-out, the last group of the rule is
                    // closed too.
                    if (TrFuncs.StrNCmp(sPrmTaskItem.cRuleNo, strRuleNum, 10) != 0) break;

                    if (TrFuncs.StrNCmp(sPrmTaskItem.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                    {
                        j = i;
                        nMinukCount = 0;
                        cTmp1 = cTmp2 = 'X';
                        total쎌 = 0;
                        FFP쎌 = 0;
                        TrFuncs.StrNCpy(ref sSpecSeqNo, sPrmTaskItem.sItem.cSpecSeqNo, 5);

                        // FFP쎌 is set only when the fetch returns 'Y', the value splits on '/'
                        // into at least four parts and the first part trims to "3"; the fourth
                        // part is then parsed. Example: "3/a/b/2" gives 2, while "2/a/b/2" or
                        // "3/a" leave 0.
                        if (tr_expert_special_fetch(sPrmTaskItem, "MT998", 'M', ref sSpclVal) == 'Y')
                        {
                            arVals = sSpclVal.Split("/".ToCharArray());
                            if (arVals.Length >= 4 && arVals[0].Trim() == "3")
                                FFP쎌 = TrFuncs.StrToDouble(arVals[3], true);
                        }

                        n면역면해Ig = tr_expert_medi_cnt(sPrmTaskArr, i, "0403010002", "T");
                        n면역면해미국제 = tr_expert_medi_cnt(sPrmTaskArr, i, "0403010003", "T");
                        // total쎌 decides which cap applies: at or above lineCnt the per-row trim
                        // runs, and below it the group-end 04030102 check does.
                        total쎌 = n면역면해Ig + n면역면해미국제 + FFP쎌;
                        lineCnt = tr_Expert_ge_inoutday(sSpecSeqNo);
                        cSunInput = tr_Expert_ge_clause_cls(sSpecSeqNo);
                        // The return value of this call is not used.
                        tr_expert_sunhaeng_exists(sPrmTaskItem, "0403010001", "X", "Y");

                        // Each flag becomes 'Y' if tr_expert_sunhaeng_exists finds the rule, or
                        // else if tr_expert_precb_fetch does; the second call is skipped once the
                        // first succeeds.
                        if (tr_expert_sunhaeng_exists(sPrmTaskItem, "0403010002", "X", "Y") != 0) cTmp1 = 'Y';
                        if (cTmp1 != 'Y' && tr_expert_precb_fetch(sPrmTaskArr, i, "0403010002", "X", "Y") != 0) cTmp1 = 'Y';
                        if (tr_expert_sunhaeng_exists(sPrmTaskItem, "0403010003", "X", "Y") != 0) cTmp2 = 'Y';
                        if (cTmp2 != 'Y' && tr_expert_precb_fetch(sPrmTaskArr, i, "0403010003", "X", "Y") != 0) cTmp2 = 'Y';
                    }
                }

                if (sPrmTaskItem.sItem.fDdMqtyExecFreq * sPrmTaskItem.sItem.lMdcnExecFreq > 0)
                {
                    // Groups with cSunInput '1' but neither flag get no per-row code; the 04030105
                    // call at group end covers them.
                    if (cSunInput == '1')
                    {
                        if (cTmp1 == 'Y' || cTmp2 == 'Y')
                        {
                            if (sPrmTaskItem.sItem.fDdMqtyExecFreq > 1)
                            {
                                sPrmTaskItem.sItem.fDdMqtyExecFreq = 1;
                                tr_expert_jrnae_jojung_insert(sPrmTaskItem, "04030103", "B", "X");
                            }
                            // Example: lineCnt 5 and total쎌 6 with rows of 3 and 4; the second row
                            // brings nMinukCount to 7, loses 2, keeps 2 and gets 04030104.
                            nMinukCount += (int)sPrmTaskItem.sItem.lMdcnExecFreq;
                            if (total쎌 >= lineCnt && nMinukCount > lineCnt)
                            {
                                nMinExec = nMinukCount - lineCnt;
                                if (nMinExec > sPrmTaskItem.sItem.lMdcnExecFreq)
                                    sPrmTaskItem.sItem.lMdcnExecFreq = 0;
                                else
                                    sPrmTaskItem.sItem.lMdcnExecFreq -= nMinExec;
                                tr_expert_jrnae_jojung_insert(sPrmTaskItem, "04030104", "B", "X");
                            }
                        }
                    }
                    else
                    {
                        // Any cSunInput other than '1' gives each positive row 04030101 without
                        // trimming.
                        tr_expert_jrnae_jojung_insert(sPrmTaskItem, "04030101", "B", "X");
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    sPrmTaskItem = new S_TASK();
                else
                    sPrmTaskItem = sPrmTaskArr[i];
            }
            return 0;
        }
    }
}
