/*
 * Each private method runs one rule check over an array of S_TASK entries for the rule held in the
 * strRuleNum member, sorting the array first when cIsSort is 'Y'. A method walks the array from
 * index 0 and opens a new group when the five-character visit number changes; some methods also
 * open one when the ten-character rule number changes. At each group change it reloads per-group
 * values through lookups such as tr_expert_sang_exists_check, tr_expert_sunhaeng_exists,
 * tr_expert_week_chk and tr_Expert_gc_get_age. Each task is then tested against those values and
 * running totals, and a match is recorded through tr_expert_jrnae_jojung_insert,
 * tr_expert_jrnae_msg or tr_expert_jrnae_apit_rtn, with a code built from part of a rule number
 * plus a two-character suffix. The walk stops at the end of the array or at a task whose rule
 * number differs from strRuleNum, and every method returns 0.
 */
using System;
using Torvero;
using BizLoadBase;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Per visit, the flag from tr_expert_sang_exists_check picks the first code and the
        /// truncated count from tr_expert_sunhaeng_exists picks the second. A task gets at most one
        /// insert, because the CONST_STR_PREC_01 branch wins whenever the flag is not 'Y'.
        /// </summary>
        private int tr_expert_check_0925590001(S_TASK[] sPrmTaskArr)
        {
            char cYNNN = 'N';
            S_TASK ioSvTask;

            int i = 0;

            int nRetryCnt = 0;
            string cOldSpecSeqNo = "".PadRight(5);


            // Group detection compares each task only with the one before it, so tasks of one
            // visit must be adjacent to form a single group. nTaskCnt is passed by ref, so the
            // sort may update that shared member.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;

            // The array must hold at least one task: reading index 0 of an empty array throws
            // IndexOutOfRangeException.
            ioSvTask = sPrmTaskArr[i];

            while (true)
            {
                // cOldSpecSeqNo starts as five spaces, so the first task opens a group unless its
                // visit number is also five spaces. A rule number that differs from strRuleNum
                // ends the loop, because this while (true) has no other exit. If the first task
                // already differs, nothing is processed.
                if (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);
                    // strRuleNum is a class member, not a local, so this write is seen by whatever
                    // reads it later; it happens only after the rule number has compared equal.
                    TrFuncs.StrNCpy(ref strRuleNum, ioSvTask.cRuleNo, 10);

                    cYNNN = tr_expert_sang_exists_check(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    // The lookup result is cast to int, so a fractional count such as 2.7 becomes
                    // 2 before the comparison with 0 below.
                    nRetryCnt = (int)tr_expert_sunhaeng_exists(ioSvTask, strRuleNum, "X", "T");
                    tr_Expert_ge_inoutday(cOldSpecSeqNo);
                }

                // Only one branch runs. A flag other than 'Y', including the initial 'N', gets the
                // CONST_STR_PREC_01 suffix. With 'Y', suffix "02" needs a positive count and a
                // clause code that does not trim to "U".
                if (cYNNN != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (nRetryCnt > 0 && ioSvTask.sItem.cSpecClauseCd.Trim() != "U")
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;

                // Past the end, a default S_TASK is loaded so that the next pass can reach the
                // break in the group-change test. That test must find the default task's rule
                // number unequal to strRuleNum, or the loop would not end.
                if (i >= sPrmTaskArr.Length)
                {
                    ioSvTask = new S_TASK();
                }
                else
                {
                    ioSvTask = sPrmTaskArr[i];
                }
            }

            return 0;
        }


        /// <summary>
        /// This uses the same visit grouping as tr_expert_check_0925590001. Here the count from
        /// tr_expert_sunhaeng_exists grows with each task's lMdcnExecFreq and decides between an
        /// insert and a tr_expert_jrnae_msg message; both use the CONST_STR_PREC_01 suffix.
        /// </summary>
        private int tr_expert_check_0925640001(S_TASK[] sPrmTaskArr)
        {
            S_TASK ioSvTask;
            int i = 0;

            int nRetryCnt = 0;
            string cOldSpecSeqNo = "".PadRight(5);


            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;

            ioSvTask = sPrmTaskArr[i];


            while (true)
            {
                if (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strRuleNum, ioSvTask.cRuleNo, 10);

                    tr_expert_sang_exists_check(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    nRetryCnt = (int)tr_expert_sunhaeng_exists(ioSvTask, strRuleNum, "X", "T");
                    tr_Expert_ge_inoutday(cOldSpecSeqNo);
                }

                // The count grows only when the lookup returned a nonzero value, and only for
                // tasks whose fDdMqtyExecFreq times lMdcnExecFreq is positive; it is not reset
                // until the next visit. Example: a lookup of 1 and tasks with lMdcnExecFreq 2 and
                // 3 give 3, then 6.
                if (ioSvTask.sItem.fDdMqtyExecFreq * ioSvTask.sItem.lMdcnExecFreq > 0 && (nRetryCnt != 0))
                {
                    nRetryCnt += (int)ioSvTask.sItem.lMdcnExecFreq;
                }

                // A lookup of 0 keeps nRetryCnt at 0 for the whole visit, so each of its tasks
                // gets the message instead of the insert.
                if (nRetryCnt > 0)
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    tr_expert_jrnae_msg(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    ioSvTask = new S_TASK();
                }
                else
                {
                    ioSvTask = sPrmTaskArr[i];
                }
            }

            return 0;
        }


        /// <summary>
        /// For each visit and rule group, compares the running sum of lMdcnExecFreq with a limit
        /// from tr_expert_week_chk. Every task after the sum passes the limit is inserted.
        /// </summary>
        private int tr_expert_check_0925650001(S_TASK[] sPrmTaskArr)
        {
            S_TASK ioSvTask;
            int i;

            string cOldSpecSeqNo = "".PadRight(5);

            int Cnt = 0;
            int nWon_Cnt = 0;

            // cHangPrec has a slot for every task, so every visit or rule group fits.
            int[] nPara = new int[31];
            string[] cHangPrec = new string[Math.Max(31, sPrmTaskArr.Length)];

            long TotalCnt = 0;
            string cRuleCdBK = string.Empty;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            ioSvTask = sPrmTaskArr[i];


            // Only the first 31 slots are blanked; any slots beyond them stay null until a group
            // writes them.
            Array.Clear(nPara, 0, 31);
            for (int y = 0; y < 31; y++)
            {
                cHangPrec[y] = "";
            }


            // The do/while processes the first task whatever its rule number, then continues only
            // while the next task's rule number matches strRuleNum.
            do
            {
                // Cnt is never reset, so cHangPrec collects one visit number per group in order of
                // appearance and nPara[0] holds the number of groups so far. A visit that appears
                // under two rule numbers is stored twice.
                if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(ioSvTask.cRuleNo, cRuleCdBK, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleCdBK, ioSvTask.cRuleNo, 10);

                    TrFuncs.StrNCpy(ref cHangPrec[Cnt++], cOldSpecSeqNo, 5);
                    nPara[0] = Cnt;
                    nPara[1] = 1;
                    // The MidX(cRuleCdBK, 9, 2) part picks the tr_expert_week_chk call, which
                    // passes CONST_LEN_KWA_SPDC only when the part differs from CONST_STR_PREC_01.
                    // The same part is the suffix of the insert below.
                    if (TrFuncs.MidX(cRuleCdBK, 9, 2) == CONST_STR_PREC_01)
                    {
                        nWon_Cnt = tr_expert_week_chk(cHangPrec, nPara);
                    }
                    else
                    {
                        nWon_Cnt = tr_expert_week_chk(cHangPrec, nPara, CONST_LEN_KWA_SPDC);
                    }

                    TotalCnt = 0;
                }

                TotalCnt += ioSvTask.sItem.lMdcnExecFreq;

                // Example: with a limit of 3 and tasks with lMdcnExecFreq 2 and 2, the total is 2,
                // then 4, so only the second task is inserted.
                if (TotalCnt > nWon_Cnt)
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + TrFuncs.MidX(cRuleCdBK, 9, 2), "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                ioSvTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Sums a weighted count for each visit and rule group and inserts each task once the sum
        /// exceeds 1.5.
        /// </summary>
        private int tr_expert_check_0925660001(S_TASK[] sPrmTaskArr)
        {
            S_TASK ioSvTask;
            int i;

            string cOldSpecSeqNo = "".PadRight(5);
            string cOldRuleNo = string.Empty;

            double TotalCnt = 0;
            double RoundCnt = 0;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            ioSvTask = sPrmTaskArr[i];


            do
            {
                if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(ioSvTask.cRuleNo, cOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cOldRuleNo, ioSvTask.cRuleNo, 10);

                    // TotalCnt and RoundCnt restart per group.
                    TotalCnt = 0;
                    RoundCnt = 0;
                }

                // A full product (fDdMqtyExecFreq times lMdcnExecFreq) goes to TotalCnt when
                // cDivCd trims to five characters, or when its RMidX(…, 1, 3) part is "010" or
                // "050". Any other code adds half of lMdcnExecFreq to RoundCnt.
                if (ioSvTask.sItem.cDivCd.Trim().Length == 5)
                {
                    TotalCnt += ioSvTask.sItem.fDdMqtyExecFreq * ioSvTask.sItem.lMdcnExecFreq;
                }
                else
                {
                    if ((TrFuncs.RMidX(ioSvTask.sItem.cDivCd.Trim(), 1, 3) == "010") || (TrFuncs.RMidX(ioSvTask.sItem.cDivCd.Trim(), 1, 3) == "050"))
                    {
                        TotalCnt += ioSvTask.sItem.fDdMqtyExecFreq * ioSvTask.sItem.lMdcnExecFreq;
                    }
                    else
                    {
                        RoundCnt += 0.5 * ioSvTask.sItem.lMdcnExecFreq;
                    }
                }

                // Example: four tasks on the half-weight path, each with lMdcnExecFreq 1, give
                // 0.5, 1.0, 1.5 and 2.0. Only the fourth is inserted, because the test is strict.
                if (RoundCnt + TotalCnt > 1.5)
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                ioSvTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// For each visit and rule group, fetches a count from tr_expert_sunhaeng_exists for the
        /// trimmed strRuleNum. Tasks are inserted with a suffix taken from strRuleNum, not from the
        /// task's own rule number.
        /// </summary>
        private int tr_expert_check_0925700001(S_TASK[] sPrmTaskArr)
        {
            S_TASK ioSvTask;
            int i = 0;

            double Cnt = 0;
            string cOldSpecSeqNo = "".PadRight(5);
            string cOldRuleNo = "".PadRight(10);


            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            ioSvTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(ioSvTask.cRuleNo, cOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cOldRuleNo, ioSvTask.cRuleNo, 10);

                    Cnt = tr_expert_sunhaeng_exists(ioSvTask, strRuleNum.Trim(), "X", "Y");
                }

                // Cnt is set only at a group change and no task changes it, so within one group
                // either every task enters this block or none does.
                if (Cnt > 0)
                {
                    if (TrFuncs.RMidX(ioSvTask.cRuleNo.Trim(), 1, 2) == "16")
                    {
                        // The && chain short-circuits left to right, so tr_Expert_ge_clause_cls
                        // and tr_Expert_ge_inoutday run only when the tests before them pass.
                        if (tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, CONST_STR_PREC_01, "X", "A") > 0 && tr_Expert_ge_clause_cls(ioSvTask.sItem.cSpecSeqNo) == '1'
                            && ioSvTask.sItem.lMdcnExecFreq + Cnt > tr_Expert_ge_inoutday(ioSvTask.sItem.cSpecSeqNo))
                        {
                            tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2), "B", "X");
                        }
                        else
                        {
                            tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2), "B", "X");

                        }
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2), "B", "X");
                    }
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                ioSvTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Groups by visit only. For each visit, tr_expert_week_chk is called with nPara[1] set to
        /// 2 and with all visit numbers collected so far.
        /// </summary>
        private int tr_expert_check_0925710001(S_TASK[] sPrmTaskArr)
        {
            S_TASK ioSvTask;
            int i;

            double Cnt = 0;
            int nIdx = 0;
            int nWon_Cnt = 0;
            string cOldSpecSeqNo = "".PadRight(5);

            int[] nPara = new int[31];
            string[] cHangPrec = new string[Math.Max(31, sPrmTaskArr.Length)];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;

            ioSvTask = sPrmTaskArr[i];

            Array.Clear(nPara, 0, 31);
            for (int y = 0; y < 31; y++)
            {
                cHangPrec[y] = "";
            }


            do
            {
                if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);

                    TrFuncs.StrNCpy(ref cHangPrec[nIdx++], cOldSpecSeqNo, 5);

                    nPara[0] = nIdx;
                    nPara[1] = 2;
                    nWon_Cnt = tr_expert_week_chk(cHangPrec, nPara);
                }

                // Cnt is not cleared at a visit change, so it sums lMdcnExecFreq over every task
                // walked so far and is compared with the latest visit's limit. Example: limits 2
                // then 4, with frequencies 1 and 2 in the first visit and 2 in the second, give 1,
                // 3 and 5, so the second and third tasks are inserted.
                Cnt += ioSvTask.sItem.lMdcnExecFreq;

                if (Cnt > nWon_Cnt)
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                ioSvTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// For each visit, compares two sums of fDdMqtyExecFreq times lMdcnExecFreq with a limit
        /// from tr_expert_week_chk. One sum covers tasks whose cDivCd compares equal to "O1081"
        /// over five characters, the other covers the rest. After that, lookup flags and the value
        /// from tr_Expert_gc_get_age decide the remaining cases.
        /// </summary>
        private int tr_expert_check_0925740001(S_TASK[] sPrmTaskArr)
        {
            char cYNNN = 'N';

            S_TASK ioSvTask;
            string cOldSpecSeqNo = "".PadRight(5);
            int nWon_Code = 0;
            int Cnt = 0;
            int F10 = 0;
            int[] nPara = new int[31];
            string[] cHangPrec = new string[Math.Max(31, sPrmTaskArr.Length)];
            double cThan_Cnt = 0;
            double cThan_Cnt2 = 0;
            double cThan_Cnt3 = 0;
            double cThan_Cnt4 = 0;
            int i = 0;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }


            i = 0;
            ioSvTask = sPrmTaskArr[i];

            #region - 초기화

            Array.Clear(nPara, 0, 31);
            for (int y = 0; y < 31; y++)
            {
                cHangPrec[y] = "";
            }

            #endregion

            do
            {
                if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);

                    #region  - 초기화
                    TrFuncs.StrNCpy(ref cHangPrec[Cnt++], cOldSpecSeqNo, 5);
                    // Both sums restart at each visit, while Cnt and cHangPrec keep growing across
                    // visits.
                    cThan_Cnt3 = cThan_Cnt4 = 0;

                    nPara[0] = Cnt;
                    nPara[1] = 2;
                    F10 = tr_expert_week_chk(cHangPrec, nPara);

                    nWon_Code = tr_Expert_gc_get_age(ioSvTask);

                    cYNNN = tr_expert_sang_exists_check(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cThan_Cnt = tr_expert_sunhaeng_exists(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    cThan_Cnt2 = tr_expert_sunhaeng_exists(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0002", "X", "Y");

                    #endregion
                }


                // A product of zero or less adds nothing, but such a task can still be flagged by
                // sums built from earlier tasks of the visit.
                if (ioSvTask.sItem.fDdMqtyExecFreq * ioSvTask.sItem.lMdcnExecFreq > 0)
                {
                    if (TrFuncs.StrNCmp(ioSvTask.sItem.cDivCd, "O1081", 5) == 0)
                    {
                        cThan_Cnt3 += ioSvTask.sItem.fDdMqtyExecFreq * ioSvTask.sItem.lMdcnExecFreq;
                    }
                    else
                    {
                        cThan_Cnt4 += ioSvTask.sItem.fDdMqtyExecFreq * ioSvTask.sItem.lMdcnExecFreq;
                    }
                }

                // The first matching test wins. Exceeding F10 gives suffix "03". An "O1081" task
                // with a positive first count gets "04". A flag of 'N' gets the CONST_STR_PREC_01
                // suffix. An "O1081" task with a zero second count and nWon_Code of 3 or less gets
                // "02". Example: with F10 at 2, one "O1081" task of 1 × 3 makes cThan_Cnt3 3, so
                // it gets "03".
                if (F10 < cThan_Cnt3 || F10 < cThan_Cnt4)
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (TrFuncs.StrNCmp(ioSvTask.sItem.cDivCd, "O1081", 5) == 0 && cThan_Cnt > 0)
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "04", "B", "X");
                }
                else if (cYNNN == 'N')
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (TrFuncs.StrNCmp(ioSvTask.sItem.cDivCd, "O1081", 5) == 0 && cThan_Cnt2 == 0 && nWon_Code <= 3)
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                ioSvTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// For each visit, reads a value from tr_Expert_gc_get_age. Each task is inserted when that
        /// value is below 60; otherwise it gets a tr_expert_jrnae_msg message. Both use the
        /// CONST_STR_PREC_01 suffix.
        /// </summary>
        private int tr_expert_check_0925760001(S_TASK[] sPrmTaskArr)
        {
            S_TASK ioSvTask;
            int i;

            int age = 0;
            string cOldSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            ioSvTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);

                    age = tr_Expert_gc_get_age(ioSvTask);
                    tr_expert_sunhaeng_exists(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                if (age < 60)
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    tr_expert_jrnae_msg(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                ioSvTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// For each visit, grows a count as tr_expert_check_0925640001 does. When the visit group
        /// ends, the whole group goes to tr_expert_jrnae_apit_rtn if the count exceeds the value
        /// from tr_Expert_ge_inoutday. Separately, each task whose flag is not 'Y' is inserted on
        /// its own.
        /// </summary>
        private int tr_expert_check_0925800001(S_TASK[] sPrmTaskArr)
        {
            char cYNNN = 'N';
            int nWon_Code = 0;

            string cRuleNo1 = "";
            S_TASK ioSvTask;

            int i = 0;
            int j = 0;

            string cOldSpecSeqNo = "".PadRight(5);
            // cRuleNo1 is the code handed to tr_expert_jrnae_apit_rtn. The first group uses parts
            // of strRuleNum; every later group uses the first part plus "02".
            cRuleNo1 = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);

            int nRetryCnt = 0;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = i = 0;

            ioSvTask = sPrmTaskArr[i];

            while (true)
            {
                if (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0)
                {
                    // The previous group is flushed before the rule-number test, so the last group
                    // is still handled when the default task past the end arrives. On the first
                    // task both values are 0, so nothing is flushed. j marks the index where the
                    // flushed group began.
                    if (nRetryCnt > nWon_Code)
                    {
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, j, cOldSpecSeqNo, "ALL", "A", 0, cRuleNo1, "B", "X");
                    }

                    if (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    // i is 0 only for the first group. So cRuleNo1 keeps its initial value for
                    // that group's flush, which happens above, and switches to the "02" suffix for
                    // all later groups.
                    if (i > 0)
                    {
                        cRuleNo1 = TrFuncs.MidX(strRuleNum, 1, 6) + "02";
                    }
                    j = i;

                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);

                    cYNNN = tr_expert_sang_exists_check(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    nRetryCnt = (int)tr_expert_sunhaeng_exists(ioSvTask, strRuleNum.Trim(), "X", "T");

                    nWon_Code = tr_Expert_ge_inoutday(cOldSpecSeqNo);
                }

                if (ioSvTask.sItem.fDdMqtyExecFreq * ioSvTask.sItem.lMdcnExecFreq > 0 && (nRetryCnt != 0))
                {
                    nRetryCnt += (int)ioSvTask.sItem.lMdcnExecFreq;
                }

                if (cYNNN != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    ioSvTask = new S_TASK();
                }
                else
                {
                    ioSvTask = sPrmTaskArr[i];
                }
            }

            return 0;
        }


        /// <summary>
        /// For each visit, finds the visit's row in s_Mynae and derives an age from it. It then
        /// reads two flags from tr_expert_special_fetch and two counts from
        /// tr_expert_sunhaeng_exists, and chooses between an insert and two kinds of message.
        /// </summary>
        private int tr_expert_check_0925840001(S_TASK[] sPrmTaskArr)
        {
            int age = 0;
            string cOldSpecSeqNo = "".PadRight(5);

            S_TASK ioSvTask;
            int i = 0;

            char grant_check = 'N';
            char bac_check = 'N';
            string cRegDt = string.Empty;
            string cPatJuminNo = string.Empty;
            double cCnt1 = 0;
            double cCnt2 = 0;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }


            i = 0;
            ioSvTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);

                    // The registration date and ID come from this visit; if no visit matches, both
                    // stay empty.
                    cRegDt = string.Empty;
                    cPatJuminNo = string.Empty;
                    for (int t = 0; t < nSujinCnt; t++)
                    {
                        if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, s_Mynae[t].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref cRegDt, s_Mynae[t].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref cPatJuminNo, s_Mynae[t].cPatJuminNo, 13);
                            break;
                        }
                    }
                    age = tr_Expert_gc_get_age(cRegDt, cPatJuminNo);

                    // After this step age is 1 whenever it exceeds the threshold for its side of
                    // the fixed cutoff string: 1 before it, 8 from it on. So the test below
                    // matches these ages as well as an actual 1. Example: age 5 before the cutoff
                    // becomes 1; from the cutoff on, age 5 stays 5 and age 9 becomes 1.
                    if (TrFuncs.StrNCmp(cRegDt, "20140601", 8) < 0 && age > 1)
                    {
                        age = 1;
                    }
                    else if (TrFuncs.StrNCmp(cRegDt, "20140601", 8) >= 0 && age > 8)
                    {
                        age = 1;
                    }

                    grant_check = tr_expert_special_fetch(ioSvTask, "MT027", "", false);
                    bac_check = tr_expert_special_fetch(ioSvTask, "MT002", "V191|V192|V193", false);

                    cCnt1 = tr_expert_sunhaeng_exists(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    cCnt2 = tr_expert_sunhaeng_exists(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                }
                // Only the first true branch runs. A task that fails the first test and has a
                // nonzero cCnt2 gets a message only when its whole rule number equals
                // "0925840002".
                if (age == 1 && cCnt1 == 0 && grant_check != 'Y' && bac_check != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cCnt2 == 0)
                {
                    tr_expert_jrnae_msg(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "02", "N", '2');
                }
                else if (TrFuncs.StrNCmp(ioSvTask.cRuleNo, "0925840002", 10) == 0)
                {
                    tr_expert_jrnae_msg(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                ioSvTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// For each visit and rule group, combines three lookups with the class from
        /// tr_Expert_ge_clause_cls. A task whose "I" flag is not 'Y' is inserted. It gets the
        /// CONST_STR_PREC_01 suffix only when the "B" flag is 'Y', the count is 0 and the class is
        /// '2'; otherwise it gets "02". A task whose "I" flag is 'Y' gets nothing.
        /// </summary>
        private int tr_expert_check_0926170001(S_TASK[] sPrmTaskArr)
        {
            char cYNNN = 'N';
            char cYNNN1 = 'N';
            char cYNNN2 = 'N';

            S_TASK ioSvTask;

            int i = 0;

            double cThan_Cnt = 0;
            string cOldSpecSeqNo = "".PadRight(5);
            string cOldRuleNo = "".PadRight(10);

            i = 0;
            ioSvTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            // ioSvTask is read again after the sort, so the walk starts at the first task in
            // sorted order.
            ioSvTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(ioSvTask.cRuleNo, cOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cOldRuleNo, ioSvTask.cRuleNo, 10);

                    cYNNN2 = tr_Expert_ge_clause_cls(ioSvTask.sItem.cSpecSeqNo);
                    cYNNN = tr_expert_sang_exists_check(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cYNNN1 = tr_expert_sang_exists_check(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "B", "X");
                    cThan_Cnt = tr_expert_sunhaeng_exists(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                if (cYNNN1 == 'Y' && cYNNN != 'Y' && cThan_Cnt == 0 && cYNNN2 == '2')
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cYNNN != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                ioSvTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// For each visit, a single "B" flag from tr_expert_sang_exists_check decides whether each
        /// task is inserted with the CONST_STR_PREC_01 suffix.
        /// </summary>
        private int tr_expert_check_0925860001(S_TASK[] sPrmTaskArr)
        {

            S_TASK ioSvTask;
            int i = 0;

            string cOldSpecSeqNo = "".PadRight(5);
            char cYNNN = 'N';


            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            ioSvTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);

                    cYNNN = tr_expert_sang_exists_check(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "B", "X");
                }

                if (cYNNN == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                ioSvTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// For each visit and rule group, totals fDdMqtyExecFreq times lMdcnExecFreq. The total and
        /// the task's clause code are checked against a date from tr_Expert_ge_get_from_end_date to
        /// choose one of three insert suffixes.
        /// </summary>
        private int tr_expert_check_0925870001(S_TASK[] sPrmTaskArr)
        {
            char cYNNN = 'N';
            S_TASK ioSvTask;

            int i;

            string cOldSpecSeqNo = "".PadRight(5);
            string cOldRuleNo = string.Empty;
            string cFetchData = string.Empty;
            double dLenTmp1 = 0.0;
            string cFromEndDt = string.Empty;

            // This guard runs before the array is read, so when strRule_Exam_OK is "N" even an
            // empty array returns 0.
            if (strRule_Exam_OK == "N")
                return 0;

            i = 0;
            ioSvTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }


            i = 0;
            ioSvTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(ioSvTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(ioSvTask.cRuleNo, cOldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, ioSvTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cOldRuleNo, ioSvTask.cRuleNo, 10);

                    cYNNN = tr_expert_sang_exists_check(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "0001", "I", "X", '0');
                    cFromEndDt = tr_Expert_ge_get_from_end_date(ioSvTask.sItem);
                    dLenTmp1 = 0.0;
                }

                // The four tr_expert_special_fetch calls run for every task, not once per group,
                // and stop at the first 'Y'. The last clause reduces to cDivTypeCd not "1" or
                // iUseGubun not 3. When the whole condition holds, the raw product is added;
                // otherwise the product goes through TrFuncs.RoundTrunc first.
                if (tr_expert_special_fetch(ioSvTask, "JS005", 'L', ref cFetchData) != 'Y'
                    && tr_expert_special_fetch(ioSvTask, "JS006", 'L', ref cFetchData) != 'Y'
                    && tr_expert_special_fetch(ioSvTask, "JS007", 'L', ref cFetchData) != 'Y'
                    && tr_expert_special_fetch(ioSvTask, "JS008", 'L', ref cFetchData) != 'Y'
                    && (ioSvTask.sItem.cDivTypeCd != "1" || (TrPublic.loginInfo.iUseGubun != 3 && ioSvTask.sItem.cDivTypeCd == "1")))
                {
                    // dLenTmp1 is reset for each visit and rule group, so the total runs within one
                    // group.
                    dLenTmp1 += ioSvTask.sItem.fDdMqtyExecFreq * ioSvTask.sItem.lMdcnExecFreq;
                }
                else
                {
                    dLenTmp1 += TrFuncs.RoundTrunc(ioSvTask.sItem.fDdMqtyExecFreq * ioSvTask.sItem.lMdcnExecFreq);
                }

                // The first true branch wins, and the cutoff string splits tasks by cFromEndDt.
                // Example: before the cutoff, raw products 0.5 and 0.7 make dLenTmp1 0.5, then
                // 1.2, so the second task gets "02".
                if (ioSvTask.sItem.cSpecClauseCd.Trim() == "U" && TrFuncs.StrNCmp(cFromEndDt, "20150401", 8) >= 0 && TrPublic.loginInfo.iUseGubun != 3)
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (dLenTmp1 > 1 && TrFuncs.StrNCmp(cFromEndDt, "20150401", 8) < 0)
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cYNNN != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(ioSvTask, TrFuncs.MidX(ioSvTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                ioSvTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(ioSvTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
    }
}
