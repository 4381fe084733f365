/*
 * Each method applies one billing-check rule to a run of tasks that share the rule number held in
 * this.strRuleNum. A method can sort the task array first, then walk it from index 0 with a
 * do-while loop. When the specimen sequence number changes, the method runs its diagnosis,
 * prior-use, age or visit-day lookups once and caches the results. For each task it then takes the
 * first matching branch and calls tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg with a rule
 * code made from the rule number's MidX slice and a suffix. The class fields cIsSort, nTaskCnt,
 * strRuleNum, nSangCnt and s_SANG are shared by every method here.
 */
using System;
using System.Collections;


using TASK = Torvero.BizCheckSpecial.S_TASK;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// 진찰료(재진) → apkg 부분
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3399030001(TASK[] sPrmTaskArr)
        {
            // Cached per specimen: the diagnosis check result, which decides whether rule 01 is
            // recorded for every task of that specimen.
            char cSANG21132    = 'N';
            TASK sTask;

            double fTotalCnt     = 0;
            double fSunTotalCnt  = 0;

            // Five spaces, so the first task's specimen number normally differs and triggers the
            // lookups.
            string cPrevSpecSeqNo = "".PadRight(5);

            int a         = 0;
            // Every rule and lookup code is built from element 0 before the optional sort runs, so
            // the codes come from the pre-sort first task.
            string cRule001 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string cRule002 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "02";
            string cRule003 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "03";
            string cRule004 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "04";
            string cSangCode = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";
            string cSunCode1 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";
            string cSunCode2 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0002";

            // The sort receives this.nTaskCnt by reference, and the array is read again from index
            // 0 afterwards.
            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            a = 0;
            sTask = sPrmTaskArr[a];

            do
            {
                // The lookups run only when the specimen changes, so tasks of one specimen must be
                // contiguous; if a specimen shows up again later, its lookups simply run again.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    cSANG21132 = tr_expert_sang_exists_check(sTask, cSangCode, "I", "X");
                    // Both prior-use lookups return counts. A positive count picks rule 02 or 03
                    // further down, and rule 02 is checked first.
                    fTotalCnt = tr_expert_sunhaeng_exists(sTask, cSunCode1, "X", "Y");
                    fSunTotalCnt = tr_expert_sunhaeng_exists(sTask, cSunCode2, "X", "C");
                }

                // This insert does not depend on the count chain below, so a task can get both
                // rule 01 and one of rules 02 to 04.
                if (cSANG21132 != 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, cRule001, "B", "X");

                // Rule 04 applies only when both counts are zero, the task's own rule number is
                // the literal shown, and its daily quantity is above 1. Example: counts 0 and 0
                // with a daily quantity of 2 give rule 04.
                if (fTotalCnt > 0)
                    tr_expert_jrnae_jojung_insert(sTask, cRule002, "B", "X");
                else if (fSunTotalCnt > 0)
                    tr_expert_jrnae_jojung_insert(sTask, cRule003, "B", "X");
                else if (TrFuncs.StrNCmp(sTask.cRuleNo, "3399030001", 10) == 0 && sTask.sItem.fDdMqtyExecFreq > 1)
                    tr_expert_jrnae_jojung_insert(sTask, cRule004, "B", "X");

                // The message is sent only for tasks whose rule number differs from that literal,
                // and it is added on top of any insert made above.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, "3399030001", 10) != 0)
                    tr_expert_jrnae_msg(sTask, cRule001, "N", '1');

                a++;

                // Leaving at the array end keeps sPrmTaskArr[a] from going out of range. Otherwise
                // the loop stops at the first task whose rule number no longer matches strRuleNum.
                // The first task is always processed, and an empty array throws at index 0.
                if (a >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[a];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// VDRL [정성](입원) --> apkg 부분
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3218000001(TASK[] sPrmTaskArr)
        {
            char cSANG11010 = 'N';
            char cTaskSang42021 = 'N';
            char cSANG41054 = 'N';
            char cSANG41055 = 'N';
            TASK sTask;

            int i = 0;
            int a = 0;
            string cPrevSpecSeqNo = "".PadRight(5);
            // Thirteen spaces, the width used for the grant-number comparison below.
            string cSaveGrantNo = "".PadRight(13);

            sTask = sPrmTaskArr[a];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            sTask = sPrmTaskArr[a];


            do
            {
                // A new group starts when either the specimen number or the grant number changes.
                // With several grant numbers inside one specimen, the lookups run again for each
                // one.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, cSaveGrantNo, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cSaveGrantNo, sTask.sItem.cMprscGrantNo, 13);

                    cSANG11010 = tr_expert_sang_exists_check(sTask, "3218000001", "I", "X");
                    cTaskSang42021 = tr_expert_sang_exists_check(sTask, "3218000002", "I", "X");
                    cSANG41054 = tr_expert_sang_exists_check(sTask, "3218000001", "B", "X");
                    // The value returned by tr_Expert_ge_clause_cls is compared with '2' below.
                    cSANG41055 = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    // Counts entries from index a against the pipe-separated code list. The
                    // rule-02 branch needs a count above zero.
                    i = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, a, "01|04|11|13|14|23|24", "X", "A");
                }

                // Rule 02 needs both 'I' checks not 'Y', the 'B' check 'Y', a positive count and
                // class '2'. If any of the last three fails while both 'I' checks are still not
                // 'Y', rule 01 is recorded instead.
                if (cSANG11010 != 'Y' && cTaskSang42021 != 'Y' && cSANG41054 == 'Y' && i > 0 && cSANG41055 == '2')
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                else if (cSANG11010 != 'Y' && cTaskSang42021 != 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");


                a++;
                if (a >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[a];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// CMV DNA (1) / CMV DNA정량 (1) --> -2118 
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3219080001(TASK[] sPrmTaskArr)
        {
            char cSANG44001 = 'N';
            char cSANG11010 = 'N';
            char cSANG42021 = 'N';
            char cSANG551303 = 'N';
            TASK sTask;

            int a = 0;
            int i = 0;
            string cPrevSpecSeqNo = "".PadRight(5);

            string cStartDate = string.Empty;
            string cEndDate = string.Empty;

            sTask = sPrmTaskArr[a];

            // The trailing comments show the full codes the concatenations are meant to produce.
            string cRule001 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + CONST_STR_PREC_01;   // 3219080001
            string cRule003 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "03";               // 3219080003
            string cSangCode = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";           // CMV DNA (1)
            string cSunCode1 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0002";           // CMV DNA (1)
            string cSunCode2 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0003";           // CMV DNA정량 (1)
            string cRule003sun = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";           // CMV DNA (1)

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            a = 0;
            sTask = sPrmTaskArr[a];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSANG44001 = tr_expert_sang_exists_check(sTask, cSangCode, "I", "X");
                    cSANG11010 = tr_expert_sang_exists_check(sTask, cSunCode1, "I", "X");
                    // Reset before the s_SANG scan, so a flag from the previous specimen never
                    // carries over.
                    cSANG551303 = 'N';
                    cSANG42021 = tr_expert_sang_exists_check(sTask, cSunCode2, "I", "X");
                    // The return value is discarded here, and the decisions below use only the
                    // diagnosis flags.
                    tr_expert_sunhaeng_exists(sTask, cRule003sun, "X", "Y");
                    // Task 에서 기산상병 찾기
                    for (i = 0; i < nSangCnt; i++)
                    {
                        // Scans the first nSangCnt entries of s_SANG for this specimen. It stops
                        // at the first entry with cSangGbn "1" and a trimmed cDsbjtCd of "10".
                        if (TrFuncs.StrNCmp(cPrevSpecSeqNo, s_SANG[i].cSpecSeqNo, 5) == 0)
                        {
                            if (s_SANG[i].cSangGbn == '1'.ToString() && s_SANG[i].cDsbjtCd.Trim() == "10")
                            {
                                cSANG551303 = 'Y';
                                break;
                            }
                        }
                    }
                    // Fills cStartDate and cEndDate by reference for the current task's item.
                    tr_Expert_ge_get_from_end_date(sTask.sItem, ref cStartDate, ref cEndDate);
                }

                // Rule 01 is recorded only when none of the three diagnosis checks returned 'Y'.
                if (cSANG44001 != 'Y' && cSANG11010 != 'Y' && cSANG42021 != 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, cRule001, "B", "X");

                // Checked separately from rule 01, so a task can get both when the s_SANG scan
                // matched and the first check is not 'Y'.
                if (cSANG551303 == 'Y' && cSANG44001 != 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, cRule003, "B", "X");

                a++;
                if (a >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[a];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Measles IgM , Rubella IgM --> -2222
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3222060001(TASK[] sPrmTaskArr)
        {
            char cSANG42041 = 'N';
            TASK sTask;

            int a = 0;
            string cPrevSpecSeqNo = "".PadRight(5);

            sTask = sPrmTaskArr[a];

            string cRule001 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + CONST_STR_PREC_01;   // 3222060001
            string cSangCode = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";           // Measles IgM

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            a = 0;
            sTask = sPrmTaskArr[a];


            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSANG42041 = tr_expert_sang_exists_check(sTask, cSangCode, "I", "X");
                }

                // This rule only sends a message and never records an adjustment.
                if (cSANG42041 != 'Y')
                    tr_expert_jrnae_msg(sTask, cRule001, "N", '1');

                a++;
                if (a >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[a];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// CA 125 --> -2121
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3121000001(TASK[] sPrmTaskArr)
        {
            int a = 0;
            double fTotalCnt = 0;
            double fTotalCnt2 = 0;
            TASK sTask;

            string cPrevSpecSeqNo = "".PadRight(5);

            a = 0;
            sTask = sPrmTaskArr[a];

            string cRule01 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + CONST_STR_PREC_01;   // 3121000001
            string cRule02 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "02";               // 3121000002

            string cSunCode1 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";           // CA 125
            string cSunCode2 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0002";           // OVEXEPT CA125

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            a = 0;
            sTask = sPrmTaskArr[a];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Two prior-use counts, cached per specimen. When both are zero the task gets
                    // rule 01.
                    fTotalCnt = tr_expert_sunhaeng_exists(sTask, cSunCode1, "X", "Y");
                    fTotalCnt2 = tr_expert_sunhaeng_exists(sTask, cSunCode2, "X", "Y");
                }

                // A positive second count takes precedence: the daily limit becomes 3 even if the
                // first count is also positive. Example: counts 1 and 0 with a daily quantity of 2
                // give rule 02, while counts 1 and 1 with the same quantity give nothing.
                if (fTotalCnt == 0 && fTotalCnt2 == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, cRule01, "B", "X");
                }
                else if (fTotalCnt2 > 0)
                {
                    if (sTask.sItem.fDdMqtyExecFreq > 3)
                        tr_expert_jrnae_jojung_insert(sTask, cRule02, "B", "X");
                }
                else if (fTotalCnt > 0 && sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, cRule02, "B", "X");
                }

                a++;
                if (a >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[a];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// stool occult blood --> -2122
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3122020001(TASK[] sPrmTaskArr)
        {
            int a = 0;
            char cSANG44001 = 'N';
            TASK sTask;

            // Running total of lMdcnExecFreq for the current specimen. It is reset when the
            // specimen changes and only grows for the two component codes that use rule suffix 03.
            long lOccult = 0;
            string cPrevSpecSeqNo = "".PadRight(5);
            string cRule001;
            string cRule002;
            string cSangCode;
            int iDailyLimit = 0;

            sTask = sPrmTaskArr[a];
            cRule001 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + CONST_STR_PREC_01;   // 3122020001
            cSangCode = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";           // stool occult blood (^2)

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            a = 0;
            sTask = sPrmTaskArr[a];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    lOccult = 0;
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSANG44001 = tr_expert_sang_exists_check(sTask, cSangCode, "I", "X");

                }

                // Sets the daily limit and the rule-02 suffix for each task. The default branch
                // assigns both, which satisfies definite assignment for cRule002. Its limit of 0
                // means any positive daily quantity goes past it.
                switch (sTask.sItem.cMainCompnCd)
                {
                    case "138701ATB":
                        iDailyLimit = 6;
                        cRule002 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "02";              // 3122020002
                        break;
                    case "138702ACR":
                        iDailyLimit = 2;
                        cRule002 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "03";              // 3122020003
                        lOccult += sTask.sItem.lMdcnExecFreq;
                        break;
                    case "138703ACR":
                        iDailyLimit = 1;
                        cRule002 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "03";              // 3122020003
                        lOccult += sTask.sItem.lMdcnExecFreq;
                        break;
                    default:
                        iDailyLimit = 0;
                        cRule002 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "02";              // 3122020002
                        break;
                }

                // The order matters: a missing diagnosis gives rule 01, then going past the daily
                // limit gives rule 02 or 03, and only after that is the running total checked.
                if (cSANG44001 != 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, cRule001, "B", "X");
                else if (sTask.sItem.fDdMqtyExecFreq > iDailyLimit)
                {
                    tr_expert_jrnae_jojung_insert(sTask, cRule002, "B", "X");
                }
                else if (cRule002 == TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03" && lOccult > 21)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "04", "B", "X");         // 3122020004
                }
                a++;
                if (a >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[a];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 희귀기관 정량검사 --> -2122
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3122050001(TASK[] sPrmTaskArr)
        {
            int a = 0;
            char cSANG551303 = 'N';
            char cSANG422101 = 'N';
            TASK sTask;

            string cPrevSpecSeqNo = "".PadRight(5);

            a = 0;
            sTask = sPrmTaskArr[a];

            string cRule001 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + CONST_STR_PREC_01;   // 3122050001
            string cSangCode = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";           // 희귀기관 정량검사
            string cSangCode2 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0002";           // 희귀기관 정량검사

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            a = 0;
            sTask = sPrmTaskArr[a];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSANG551303 = tr_expert_sang_exists_check(sTask, cSangCode, "I", "X");
                    cSANG422101 = tr_expert_sang_exists_check(sTask, cSangCode2, "I", "X");
                }

                // Both checks not 'Y' records rule 01. If only the first is not 'Y', a message is
                // sent instead. If the first is 'Y', nothing happens.
                if (cSANG551303 != 'Y' && cSANG422101 != 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, cRule001, "B", "X");
                else if (cSANG551303 != 'Y')
                    tr_expert_jrnae_msg(sTask, cRule001, "N", '1');

                a++;
                if (a >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[a];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 종양 패널 4항 9항 --> -2122
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3122080001(TASK[] sPrmTaskArr)
        {
            int a = 0;
            TASK sTask;
            int iAge = 0;
            long lExecFreqSum = 0;

            string cPrevSpecSeqNo = "".PadRight(5);
            string cSTD02Code;

            int iDailyLimit = 0;

            a = 0;
            sTask = sPrmTaskArr[a];
            cSTD02Code = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            a = 0;
            sTask = sPrmTaskArr[a];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    lExecFreqSum = 0;
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // The result of this check is discarded, and only the age is used below.
                    tr_expert_sang_exists_check(sTask, cSTD02Code, "I", "X");
                    iAge = tr_Expert_gc_get_age(sTask);
                }

                // The running total includes the current task and resets with each new specimen.
                lExecFreqSum += sTask.sItem.lMdcnExecFreq;

                // One component code has a daily limit of 4. Any other code gets 9999, which
                // effectively turns the daily check off.
                switch (sTask.sItem.cMainCompnCd)
                {
                    case "237701ACH":
                        iDailyLimit = 4;
                        break;

                    default:
                        iDailyLimit = 9999;
                        break;
                }

                // The first matching condition wins: age under 16, then the daily limit, then a
                // running total above 7, then dHwetu above 2. Example: execution counts 3, 3 and 2
                // reach 8 on the third task, giving rule 03 if the earlier conditions do not
                // apply.
                if (iAge < 16)
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                else if (sTask.sItem.fDdMqtyExecFreq > iDailyLimit)
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                else if (lExecFreqSum > 7)
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                else if (sTask.sItem.dHwetu > 2)
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");

                a++;
                if (a >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[a];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 종양 패널 10항 --> -2122
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3122090001(TASK[] sPrmTaskArr)
        {
            int a = 0;
            TASK sTask;
            int iAge = 0;
            long lExecFreqSum = 0;
            char cSANG44001 = 'N';
            string cPrevSpecSeqNo = "".PadRight(5);

            a = 0;
            sTask = sPrmTaskArr[a];
            string cSTD02Code = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            a = 0;
            sTask = sPrmTaskArr[a];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    lExecFreqSum = 0;
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSANG44001 = tr_expert_sang_exists_check(sTask, cSTD02Code, "I", "X");
                    iAge = tr_Expert_gc_get_age(sTask);
                }

                lExecFreqSum += sTask.sItem.lMdcnExecFreq;

                // The order differs from the method above: age under 16 gives rule 02 and a
                // missing diagnosis gives rule 01. After that come a daily quantity above 4 (rule
                // 03) and a running total above 7 (rule 04).
                if (iAge < 16)
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                else if (cSANG44001 != 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                else if (sTask.sItem.fDdMqtyExecFreq > 4)
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                else if (lExecFreqSum > 7)
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");

                a++;
                if (a >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[a];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Enzyme immunoassay method (표준 4항) --> -2123
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3123020001(TASK[] sPrmTaskArr)
        {
            int a = 0;
            int i = 0;
            char cSANG447001 = 'N';
            char cSANG422001 = 'N';
            TASK sTask;
            // Passed by reference to tr_expert_iltu_sum for every task. They are never cleared
            // between specimens, so they collect entries across the whole run.
            ArrayList sInputSunCodeVector = new ArrayList();
            ArrayList sInputSunHeInfoVector = new ArrayList();
            string cPrevSpecSeqNo = "".PadRight(5);

            int iUnitWeight = 0;

            a = 0;
            sTask = sPrmTaskArr[a];

            string cRule001 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string cRule002 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "02";
            string cRule003 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "03";
            string cSTD02Code = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";
            string cSTD42Code = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0002";

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            // The loop walks with i, while a stays 0.
            i = a = 0;
            sTask = sPrmTaskArr[a];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSANG447001 = tr_expert_sang_exists_check(sTask, cSTD02Code, "I", "X");
                    cSANG422001 = tr_expert_sang_exists_check(sTask, cSTD42Code, "I", "X");
                }

                // Each component has its own unit weight. Multiplied by the daily quantity, it is
                // compared against the 100 and 120 limits. Example: 116902ATB at 5 per day gives
                // 125, which exceeds both. An unknown code has a weight of 0.
                switch (sTask.sItem.cMainCompnCd)
                {
                    case "116901ATB":
                        iUnitWeight = 5;
                        break;
                    case "116902ATB":
                        iUnitWeight = 25;
                        break;
                    case "116904ATB":
                        iUnitWeight = 10;
                        break;
                    default:
                        iUnitWeight = 0;
                        break;
                }

                // Called for every task before any rule is decided.
                tr_expert_iltu_sum(sTask, ref sInputSunCodeVector, ref sInputSunHeInfoVector, '1');

                // Does not depend on the weighted check below, so a task can get rule 01 together
                // with rule 02 or 03.
                if (cSANG447001 != 'Y' && cSANG422001 != 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, cRule001, "B", "X");

                // Rule 02 is chosen when the product is above 100 and the second check is not 'Y'.
                // Otherwise, a product above 120 with the first check 'Y' gives rule 03. Example:
                // 116904ATB at a daily quantity of 13 gives 130. It gets rule 02 if the second
                // check is not 'Y', and rule 03 if that check is 'Y' and the first one is too.
                if (sTask.sItem.fDdMqtyExecFreq * iUnitWeight > 100 && cSANG422001 != 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, cRule002, "B", "X");
                else if (sTask.sItem.fDdMqtyExecFreq * iUnitWeight > 120 && cSANG447001 == 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, cRule003, "B", "X");


                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 병리조직학/림프절 절제(1~3cm) --> -2629
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3629200001(TASK[] sPrmTaskArr)
        {
            int a = 0;
            int i = 0;
            char cSANG440181 = 'N';
            char cSANG44050 = 'N';
            TASK sTask;
            int iAge = 0;
            int iInoutDay = 0;

            string cPrevSpecSeqNo = "".PadRight(5);
            string cSaveGrantNo = string.Empty;
            string cRule001;

            string cRule002;

            string cRule003;

            string cRule004;

            string cRule007;

            string cSangCode;

            string cSangCode2;

            string cSunCode1;
            string cSunCode2;

            string cSunCode3;

            string cSunCode4;


            string cFromDate = string.Empty;
            double fSTD15V00 = 0;
            double fSTD2300 = 0;
            double fSTD2301 = 0;
            double fSTD2302 = 0;
            double fSTD2303 = 0;

            a = 0;
            sTask = sPrmTaskArr[a];

            cRule001 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + CONST_STR_PREC_01;       // 3629200001
            cRule002 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "02";                   // 3629200002
            cRule003 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "03";                   // 3629200003
            cRule004 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "04";                   // 3629200004
            cRule007 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "07";                   // 3629200007
            string cRule005 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "05";             // 3629200005
            string cRule006 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "06";             // 3629200006
            cSangCode = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";                 // 병리조직학/림프절 절제(1~3)^1
            cSangCode2 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0002";                 // 병리조직학/림프절 절제(1~3)^2
            cSunCode1 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";                 // 병리조직학/림프절 절제(1~3)^3
            cSunCode2 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0002";                 // 병리조직학/림프절 절제(1~3)^4
            cSunCode3 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0003";                 // 병리조직학/림프절 절제(1~3)^5
            cSunCode4 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0004";                 // 병리조직학/림프절 절제(1~3)^6

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            // The loop advances with i. Since a stays 0, sPrmTaskArr[a] below always refers to
            // element 0.
            a = i = 0;
            sTask = sPrmTaskArr[a];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Saving the grant number here means the grant-change test below does not fire
                    // for a specimen's first task.
                    TrFuncs.StrNCpy(ref cSaveGrantNo, sTask.sItem.cMprscGrantNo, 13);
                    // Running total of execution counts for the specimen, added to fSTD2302 in the
                    // rule-07 test.
                    fSTD2303 = 0;

                    // 병리조직학/림프절 절제(1~3cm)
                    cSANG440181 = tr_expert_sang_exists_check(sTask, cSangCode, "I", "X");

                    // 선형절제(2.5cm)  
                    cSANG44050 = tr_expert_sang_exists_check(sTask, cSangCode2, "I", "X");

                    //  병리조직학/피부절제(1.1~3)
                    fSTD15V00 = tr_expert_sunhaeng_exists(sTask, cSunCode1, "X", "Y");

                    //  단일임파절 절제술
                    fSTD2300 = tr_expert_sunhaeng_exists(sTask, cSunCode2, "X", "F");

                    //  병리조직학/림프절 절제(1~3)
                    fSTD2301 = tr_expert_sunhaeng_exists(sTask, cSunCode3, "X", "Y");

                    //  병리조직학/림프절 절제(1~3)
                    fSTD2302 = tr_expert_sunhaeng_exists(sTask, cSunCode4, "X", "Y");

                    //  처방구분코드
                    tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);

                    //  입내원년월일
                    iInoutDay = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);


                    //  내원나이
                    iAge = tr_Expert_gc_get_age(sTask);

                    // This overload returns the from-date, which is compared with a fixed
                    // eight-character literal in the rule-04 test.
                    cFromDate = tr_Expert_ge_get_from_end_date(sTask.sItem);
                }

                fSTD2303 += sTask.sItem.lMdcnExecFreq;

                // A grant-number change inside the same specimen runs this prior-use lookup again
                // with flag "T" and reloads iInoutDay. The other cached values stay as they are.
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, cSaveGrantNo, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref cSaveGrantNo, sTask.sItem.cMprscGrantNo, 13);
                    fSTD15V00 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001", "X", "T");
                    iInoutDay = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                }

                // The first matching condition wins, and a task that matches none of them gets the
                // rule-01 message instead of an adjustment.
                if (sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, cRule002, "B", "X");
                }
                else if (cSANG440181 != 'Y' && cSANG44050 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, cRule001, "B", "X");
                }
                else if (fSTD15V00 > 0 && sTask.sItem.cSpecClauseCd.Trim() != "U")
                {
                    tr_expert_jrnae_jojung_insert(sTask, cRule003, "B", "X");
                }
                else if (TrFuncs.StrNCmp(cFromDate, "20140601", 8) >= 0 && iAge < 18)
                {
                    tr_expert_jrnae_jojung_insert(sTask, cRule004, "B", "X");
                }
                else if (fSTD2300 > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, cRule005, "B", "X");
                }
                else if (fSTD2301 > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, cRule006, "B", "X");
                }
                else if (fSTD2302 + fSTD2303 > iInoutDay && fSTD2302 > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, cRule007, "B", "X");
                }
                else
                {
                    tr_expert_jrnae_msg(sTask, cRule001, "N", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 병리조직학/림프절 절제(4개이하) --> -2629
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3629210001(TASK[] sPrmTaskArr)
        {
            int a = 0;
            int i = 0;
            char cSANG446101 = 'N';
            char cSANG446201 = 'N';
            char cSANG446301 = 'N';
            TASK sTask;

            string cPrevSpecSeqNo = "".PadRight(5);

            sTask = sPrmTaskArr[a];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            a = i = 0;
            sTask = sPrmTaskArr[a];


            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // The same 0001 code is checked with flag "O" and with flag "I", and 0002 is
                    // checked with "I".
                    cSANG446301 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "O", "X");
                    cSANG446101 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSANG446201 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // When the "O" check is 'Y', this branch wins outright. If it is not 'Y' and the
                // first "I" check is 'Y', no branch matches and nothing is recorded.
                if (cSANG446301 == 'Y')      // 크기가(4) 포함되지 않은 청구코드로 크기가 4개 이하인 검사청구시
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cSANG446101 != 'Y' && cSANG446201 == 'Y')
                {
                    // Only a message is sent when the 0002 check is 'Y' but the 0001 "I" check is
                    // not.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (cSANG446101 != 'Y' && cSANG446201 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 인후샘조직의 절제(경부 혈관 주위까지)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_3629460001(TASK[] sPrmTaskArr)
        {
            int a = 0;
            TASK sTask;

            int iInoutDay = 0;
            string cPrevSpecSeqNo = "".PadRight(5);

            // Stores the char returned by the diagnosis check as its numeric code. The comparison
            // with 'Y' below still matches exactly when the check returned 'Y'.
            double fSangCode = 0;
            double fSTD2305 = 0;
            double fSTD2306 = 0;


            string cSangCode1;


            a = 0;
            sTask = sPrmTaskArr[a];

            cSangCode1 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0001";
            string cSangCode2 = TrFuncs.MidX(sPrmTaskArr[a].cRuleNo, 1, 6) + "0002";

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            a = 0;
            sTask = sPrmTaskArr[a];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // 입내원년월일
                    iInoutDay = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);

                    // 인후샘조직의 절제(경부 혈관 주위까지)
                    fSangCode = tr_expert_sang_exists_check(sTask, cSangCode1, "I", "X");

                    // This lookup uses the same 0001 code as the diagnosis check. A result of zero
                    // selects rule 02.
                    fSTD2305 = tr_expert_sunhaeng_exists(sTask, cSangCode1, "X", "Y");

                    // 인후샘조직의 응압동결절편검사
                    fSTD2306 = tr_expert_sunhaeng_exists(sTask, cSangCode2, "X", "Y");
                }

                // Only grows when the lookup for this specimen was positive, and then keeps adding
                // each task's execution count. Example: a lookup result of 1 and tasks with 2 and
                // 2 give 3 and then 5.
                if (fSTD2306 > 0)
                    fSTD2306 += sTask.sItem.lMdcnExecFreq;

                // The first matching condition wins. A clause code other than "U" with the running
                // value above iInoutDay gives rule 03; in the example above, an iInoutDay of 4
                // flags the second task.
                if (fSangCode != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (fSTD2305 == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (sTask.sItem.cSpecClauseCd.Trim() != "U" && fSTD2306 > iInoutDay)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }

                a++;
                if (a >= sPrmTaskArr.Length) break;
                // Moves to the next task. The while test then ends the run at the first task whose
                // rule number differs from strRuleNum.
                sTask = sPrmTaskArr[a];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }
    }
}
