/*
 * Each private check method here walks the task array from index 0 and processes a run of tasks
 * whose rule number matches strRuleNum over CONST_LEN_RULE characters. Before the walk the array
 * may be re-sorted through tr_expert_process_sort when cIsSort is 'Y'. Whenever a task's
 * specification number (and, in some methods, its rule number) differs from the previous one, the
 * method refreshes cached per-group lookups such as diagnosis matches, prior-execution sums, age
 * or class. Each task is then tested against those cached values, and the result is recorded
 * through tr_expert_jrnae_msg or tr_expert_jrnae_jojung_insert. The methods share instance state:
 * strRule_Exam_OK, cIsSort, nTaskCnt, nSangCnt, s_SANG, s_Mynae and nSujinCnt.
 */
using System;
using System.Collections;
using System.Linq;
using Torvero;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Checks each task of the run against patient age, diagnosis presence and prior-execution
        /// quantity, in that order, and records at most one message per task. The message is "02",
        /// "01" or "03" after the rule prefix. Age, diagnosis and execution sum are computed once
        /// per specification and reused for every task of that specification.
        /// </summary>
        private int tr_expert_check_0240450001(S_TASK[] sPrmTaskArr)
        {
            char cRet_Sujin = (char)NO;
            int nRet_Age = 0;
            S_TASK pTask;
            int nTaskIndex, i;
            // szOrgSpec starts as CONST_LEN_ILYUN spaces, so the first task normally counts as a
            // new specification. A specification that is itself all spaces would match it and skip
            // the lookups, leaving cRet_Sujin NO and nRet_Age 0.
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);
            string szRuleNo;
            string prmDiagFruiDt = string.Empty;
            string prmPatJuminNo = string.Empty;
            double fDdMqtyExecFreqSum = 0;
            int nRet_PrsInday = 0;

            // When strRule_Exam_OK is "N" the check does nothing and returns 0, the same value a
            // completed run returns, so callers cannot tell the two apart by the result.
            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            // Index 0 is read without a length check, so sPrmTaskArr must hold at least one task
            // or an IndexOutOfRangeException is thrown.
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            // The lookup rule number is the prefix MidX takes from cRuleNo (start 1, length 6)
            // with "0001" appended. It is used for both the diagnosis lookup and the execution-sum
            // lookup below.
            szRuleNo = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001";

            if (this.cIsSort == 'Y')
            {
                // The sort reorders sPrmTaskArr and takes nTaskCnt by ref. Index 0 therefore has
                // to be read again afterwards, because the task that was first before sorting may
                // no longer be first.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            // Reloads the first task after the optional sort so the loop starts from the sorted
            // order.
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            do
            {
                // The group lookups below are refreshed only when the specification number
                // changes. This relies on tasks of one specification being adjacent, which the
                // sort helps ensure.
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, 5);
                    // Mode "I" asks whether a diagnosis matching szRuleNo exists for this task.
                    // The returned char is compared against YES/NO below.
                    cRet_Sujin =
                        this.tr_expert_sang_exists_check(pTask, szRuleNo,
                            "I", //I-입력
                            "X");

                    // The "T" mode sum is kept as a double. The third branch below fires when it
                    // is positive.
                    fDdMqtyExecFreqSum = tr_expert_sunhaeng_exists(pTask, szRuleNo,
                        "X",
                        "T"); //T-전체

                    // The diagnosis start date and patient registration number are taken from the
                    // first s_Mynae entry matching this specification. If none matches, both stay
                    // empty.
                    prmDiagFruiDt = string.Empty;
                    prmPatJuminNo = string.Empty;
                    for (i = 0; i < this.nSujinCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, this.s_Mynae[i].cSpecSeqNo, CONST_LEN_ILYUN) == 0)
                        {
                            TrFuncs.StrNCpy(ref prmDiagFruiDt, s_Mynae[i].cDiagFrDt, CONST_LEN_DATE);
                            TrFuncs.StrNCpy(ref prmPatJuminNo, s_Mynae[i].cPatJuminNo, CONST_LEN_JUMIN);

                            break;
                        }
                    }

                    // If no s_Mynae entry matched, both arguments are empty strings, and the age
                    // comes from whatever tr_Expert_gc_get_age returns for empty input.
                    nRet_Age = tr_Expert_gc_get_age(prmDiagFruiDt, prmPatJuminNo);

                    // The class returned here is not used by this method.
                    tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo);

                    nRet_PrsInday =
                        tr_Expert_ge_inoutday(szOrgSpec);
                }

                // The three tests form a chain, so each task gets at most one message. An age
                // above CONST_LEN_KWA_DENT wins over a missing diagnosis, which wins over the
                // execution-sum test.
                if (nRet_Age > CONST_LEN_KWA_DENT)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02",
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }
                else if (cRet_Sujin == (char)NO)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }
                else if (nRet_PrsInday < nRet_PrsInday + fDdMqtyExecFreqSum && fDdMqtyExecFreqSum > 0)
                {
                    // Reached only when age is within range and a diagnosis was found. The
                    // comparison holds exactly when fDdMqtyExecFreqSum is above zero: with
                    // nRet_PrsInday 5 and a sum of 2, 5 < 7 is true, while a sum of 0 gives 5 < 5,
                    // which is false.
                    this.tr_expert_jrnae_msg(pTask,
                        TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "03",
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }

                // The index is advanced and bounds-checked before the next task is read. The
                // do-while condition then ends the run at the first task whose rule number no
                // longer matches strRuleNum. The first task is processed without that test.
                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

            return 0;
        }

        /// <summary>
        /// Records message "04" for tasks whose specification has a diagnosis from the "0002" list,
        /// and message "02" for tasks whose specification has a positive prior-execution result
        /// under "0001". The two tests are independent, so one task may receive both messages.
        /// </summary>
        private int tr_expert_check_0240060001(S_TASK[] sPrmTaskArr)
        {
            // The initial 1 matters only if the first task's specification equals the all-space
            // szOrgSpec. In that case no lookup runs and message "02" is still recorded.
            double fGbSunhang = 1;
            char cIsSuGb = (char)NO;

            S_TASK pTask;
            int nTaskIndex;
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);
            string szRuleNo;
            string szRuleNo_Exec;

            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            // Two lookup rule numbers share the prefix from cRuleNo: "0002" feeds the
            // diagnosis-list check and "0001" feeds the execution lookup.
            szRuleNo = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0002";
            szRuleNo_Exec = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001";

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);

                    // Mode "Y" is passed here, unlike the "T" mode used by the age-based check
                    // above.
                    fGbSunhang =
                        tr_expert_sunhaeng_exists(pTask, szRuleNo_Exec,
                            "X",
                            "Y");

                    // When the shared diagnosis count nSangCnt is above 1, the diagnosis lookup is
                    // skipped and the "04" message cannot fire for this specification. The lookup
                    // runs only when nSangCnt is 0 or 1.
                    if (nSangCnt > 1)
                    {
                        cIsSuGb = (char)NO;
                    }
                    else
                    {
                        cIsSuGb =
                            tr_expert_sang_exists_check(pTask, szRuleNo,
                                "B", //B-변수의 리스트
                                "X");
                    }
                }

                // The two ifs are not chained, so a task can receive "04" and then "02".
                if (cIsSuGb == (char)YES)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "04",
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }

                if (fGbSunhang > 0)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02",
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }

                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

            return 0;
        }

        /// <summary>
        /// Checks diagnosis presence and repeated daily frequency for each task and records message
        /// "01" or "02". Groups are keyed on both rule number and specification number, so a change
        /// in either refreshes the diagnosis and class lookups. Some rule numbers get a fallback
        /// diagnosis code, and one rule number gets extra screening of its primary diagnosis.
        /// </summary>
        private int tr_expert_check_0240080001(S_TASK[] sPrmTaskArr)
        {
            char cIsSu1 = (char)NO;
            char cIsSu2 = (char)NO;
            S_TASK pTask;
            int nTaskIndex;
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);
            string szRuleNo;
            string szRuleNo_Exec;
            string szOrgCodeClsf = string.Empty;
            string strOrgCodeClsf = string.Empty;
            string[] tokenizerClsf = null;

            int nRet_Exec = 0;
            char cIsSu_Check = (char)NO;

            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            // szRuleNo ("01" suffix) and szRuleNo_Exec ("02" suffix) are message codes.
            // szRuleNo_Exec2 ("0001" suffix) is the diagnosis lookup rule.
            szRuleNo = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            szRuleNo_Exec = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02";
            string szRuleNo_Exec2 = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001";

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            do
            {
                // szOrgCodeClsf starts empty, and szOrgSpec starts as spaces, so the first task
                // always starts a new group unless both comparisons report equality.
                if (TrFuncs.StrNCmp(pTask.cRuleNo, szOrgCodeClsf, CONST_LEN_RULE) != 0 || TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
                    TrFuncs.StrNCpy(ref szOrgCodeClsf, pTask.cRuleNo, CONST_LEN_RULE);
                    // nRet_Exec and strOrgCodeClsf are reset once per group. A "B" token found for
                    // one task of a group therefore also suppresses message "02" for the later
                    // tasks of that group.
                    nRet_Exec = 0;
                    strOrgCodeClsf = string.Empty;

                    cIsSu1 =
                        this.tr_expert_sang_exists_check(pTask, szRuleNo_Exec2,
                            "I", //I-입력
                            "X");

                    if(cIsSu1 != (char)YES)
                    {
                        // Only rule numbers inside the two listed 8-character ranges, or equal to
                        // the single listed code, retry the diagnosis lookup with the fixed rule
                        // "0105010004" when the group's own rule found none. The comparisons are
                        // string comparisons over 8 characters.
                        if ((TrFuncs.StrNCmp(pTask.cRuleNo, "02400200", 8) >= 0 && TrFuncs.StrNCmp(pTask.cRuleNo, "02402200", 8) <= 0)
                            || (TrFuncs.StrNCmp(pTask.cRuleNo, "02407300", 8) >= 0 && TrFuncs.StrNCmp(pTask.cRuleNo, "02426300", 8) <= 0)
                            || TrFuncs.StrNCmp(pTask.cRuleNo, "02405600", 8) == 0)
                        {
                            cIsSu1 = this.tr_expert_sang_exists_check(pTask, "0105010004", "I",
                                        "X");

                            if (cIsSu1 == (char)YES)
                            {
                                // For this one rule number a fallback match can be cancelled. The
                                // walk over s_SANG looks only at entries of the current
                                // specification and stops at the first such entry whose cSangGbn
                                // is not "1". A "1" entry whose cSickSym starts with "C50" sets
                                // cIsSu1 back to NO.
                                if (TrFuncs.StrNCmp(pTask.cRuleNo, "02419700", 8) == 0)
                                {
                                    for (int i2 = 0; i2 < this.nSangCnt; i2++)
                                    {
                                        if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, s_SANG[i2].cSpecSeqNo, CONST_LEN_ILYUN) == 0)
                                        {
                                            if (s_SANG[i2].cSangGbn != "1") break;//맨앞은 주상병이어야 한다.

                                            if (TrFuncs.StrNCmp(s_SANG[i2].cSickSym, "C50", 3) == 0) { cIsSu1 = (char)NO; }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The class is cached per group as cIsSu_Check and tested against '2' for
                    // every task below.
                    cIsSu_Check =
                        tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo);
                }

                // The frequency is rounded or truncated before the "> 1" test, so for example 1.4
                // may not count as more than once. The listed rules are excluded, and so are the
                // rule ranges that follow.
                if (cIsSu_Check == '2' && TrFuncs.RoundTrunc(pTask.sItem.fDdMqtyExecFreq) > 1
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02400200", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02402600", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02403900", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02404200", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02404300", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02404400", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02406100", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02406200", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02411000", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02408100", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02418600", 8) != 0
                    && TrFuncs.StrNCmp(pTask.cRuleNo, "02419500", 8) != 0
                    && ((TrFuncs.StrNCmp(pTask.cRuleNo, "02403200", 8) < 0 || TrFuncs.StrNCmp(pTask.cRuleNo, "02404500", 8) > 0)
                        && (TrFuncs.StrNCmp(pTask.cRuleNo, "02423500", 8) < 0 || TrFuncs.StrNCmp(pTask.cRuleNo, "02424500", 8) > 0)
                        && (TrFuncs.StrNCmp(pTask.cRuleNo, "02404700", 8) < 0 || TrFuncs.StrNCmp(pTask.cRuleNo, "02407100", 8) > 0)
                        && (TrFuncs.StrNCmp(pTask.cRuleNo, "02426800", 8) < 0 || TrFuncs.StrNCmp(pTask.cRuleNo, "02429800", 8) > 0)
                        ))
                {
                    // strOrgCodeClsf is passed by ref. Within a group, the first qualifying task
                    // passes the empty string set at the group change, and later tasks pass
                    // whatever the previous fetch left there.
                    cIsSu2 = tr_expert_special_fetch(pTask, "JT001", 'L',
                        ref strOrgCodeClsf);
                    // The fetched text is split on '/' even when the fetch did not return YES. The
                    // tokens are inspected only on YES. For example, "A1/B2" gives two tokens, and
                    // the second contains "B", so nRet_Exec becomes 1.
                    tokenizerClsf = strOrgCodeClsf.Split("/".ToCharArray());

                    if (cIsSu2 == (char)YES)
                    {
                        cIsSu2 = (char)NO;

                        for (int i3 = 0; i3 < tokenizerClsf.Length; i3++)
                        {
                            // nRet_Exec is reset for each specification. After one 'B' match,
                            // this message stays suppressed for the later items of that
                            // specification.
                            if (tokenizerClsf[i3].IndexOf("B") > -1) { nRet_Exec = 1; break; }
                        }
                    }

                    // With no "B" token seen in this group, message "02" is recorded for every
                    // task that passed the class, frequency and rule-number tests.
                    if (nRet_Exec == 0)
                    {
                        this.tr_expert_jrnae_msg(pTask,
                            szRuleNo_Exec,
                            NO.ToString(), //N - None
                            CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                    }
                }
                else if (cIsSu1 != (char)YES)
                {
                    // This is the else branch of the frequency test. For this rule number "01" is
                    // recorded only when the class, recomputed here rather than read from
                    // cIsSu_Check, is '2'. Every other rule number records "01" whenever the
                    // diagnosis is missing.
                    if (pTask.cRuleNo.Trim() == "0242700001")
                    {
                        if (tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo) == '2')
                        {
                            this.tr_expert_jrnae_msg(pTask,
                                szRuleNo,
                                NO.ToString(), //N - None
                                CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)'
                        }
                    }
                    else
                    {
                        this.tr_expert_jrnae_msg(pTask,
                                szRuleNo,
                                NO.ToString(), //N - None
                                CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)'   
                    }
                }

                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

            return 0;
        }

        /// <summary>
        /// Records message "01" for tasks without a matching diagnosis. Once both an E6611 and an
        /// E6612 division code have been seen anywhere in the run, it adds an adjustment entry for
        /// each later task that has a diagnosis. The two flags are never reset, so they carry
        /// across specification boundaries.
        /// </summary>
        private int tr_expert_check_0240390001(S_TASK[] sPrmTaskArr)
        {
            char cIsSu1 = (char)NO;
            bool bTemp61 = false;
            bool bTemp62 = false;

            S_TASK pTask;
            int nTaskIndex;
            // Unlike the other checks, szOrgSpec starts empty here rather than space-padded.
            string szOrgSpec = string.Empty;
            string szRuleNo;
            string szRuleNo_Exec2;
            string szOrgCodeClsf = string.Empty;

            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            szRuleNo = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            szRuleNo_Exec2 = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001";

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            do
            {
                if (TrFuncs.StrNCmp(pTask.cRuleNo, szOrgCodeClsf, CONST_LEN_RULE) != 0 || TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
                    TrFuncs.StrNCpy(ref szOrgCodeClsf, pTask.cRuleNo, CONST_LEN_RULE);

                    cIsSu1 = this.tr_expert_sang_exists_check(pTask, szRuleNo_Exec2
                                , "I", //I-입력
                                "X");
                }

                // A task can set only one flag because of the else. The flags only ever go from
                // false to true, so the order of tasks decides from which task onward the
                // adjustment branch becomes reachable.
                if (TrFuncs.StrNCmp(pTask.sItem.cDivCd, "E6611", 5) == 0) { bTemp61 = true; }
                else if (TrFuncs.StrNCmp(pTask.sItem.cDivCd, "E6612", 5) == 0) { bTemp62 = true; }

                if (cIsSu1 != (char)YES)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        szRuleNo,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }
                else if (bTemp61 == true && bTemp62 == true)
                {
                    // Reached only for tasks whose group has a diagnosis. Tasks without one always
                    // take the "01" branch instead.
                    tr_expert_jrnae_jojung_insert(pTask, szRuleNo, "B", "X");
                }

                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

            return 0;
        }

        /// <summary>
        /// Records "01" for tasks whose specification lacks a matching diagnosis. Otherwise it adds
        /// an adjustment entry once the specification's running, rounded execution frequency
        /// exceeds 6.
        /// </summary>
        private int tr_expert_check_0241100001(S_TASK[] sPrmTaskArr)
        {
            char cIsSu1 = (char)NO;
            S_TASK pTask;
            int nTaskIndex;
            long dCountQty = 0;
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);
            string szRuleNo;
            string szRuleNo_Exec;

            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            szRuleNo = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            szRuleNo_Exec = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001";

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    // The running quantity restarts at 0 for each specification, so the limit of 6
                    // applies per specification, not across the run.
                    dCountQty = 0;
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);

                    cIsSu1 =
                        this.tr_expert_sang_exists_check(pTask, szRuleNo_Exec,
                            "I", //I-입력
                            "X");
                }

                // The rounded frequency of the current task is added before the tests, so the
                // total includes this task. For three tasks with frequencies 2, 3 and 2 the totals
                // are 2, 5 and 7, and only the third task, plus any later ones in the same
                // specification, passes the "> 6" test.
                dCountQty += TrFuncs.RoundTrunc(pTask.sItem.fDdMqtyExecFreq);
                // A missing diagnosis takes precedence. Such tasks never receive the adjustment
                // entry, whatever their running total.
                if (cIsSu1 != (char)YES)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        szRuleNo,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }
                else if (dCountQty > 6)
                {
                    this.tr_expert_jrnae_jojung_insert(pTask, szRuleNo, "B", "X");
                }


                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

            return 0;
        }

        /// <summary>
        /// Records remark message "01" for each item whose specification has no surgery found.
        /// Class-'2' specifications are left out.
        /// </summary>
        private int tr_expert_check_0240240001(S_TASK[] sPrmTaskArr)
        {
            S_TASK pTask;
            int nTaskIndex;
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);
            long dCountQty = 0;
            char cIsSu = (char)NO;

            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            do
            {
                // Specification changes are detected on the first 5 characters only, and only 5
                // characters are copied into szOrgSpec.
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, 5);

                    cIsSu = tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo);

                    // The surgery count is looked up once per specification using the 5-character
                    // szOrgSpec and an empty second argument. A zero result drives message "01"
                    // below.
                    dCountQty = tr_expert_susul_exists(szOrgSpec,
                        "");
                }

                // A class-'2' specification is left out. Items of later specifications are still
                // checked.
                if (cIsSu != '2' && dCountQty == 0)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        NO.ToString(),//N - None
                        CONST_CHAR_OMISSION);//2-비고, 2-급여제한내역)
                }

                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);
            return 0;
        }

        /// <summary>
        /// Checks each task against three diagnosis lookups and against running totals kept by the
        /// four-list overload of tr_expert_iltu_sum, and records one of four fixed message codes or
        /// an adjustment entry. Among the diagnosis results the "0242140003" result is tested
        /// first, then "0242140002", then "0242140001". The case with none of them has its own
        /// branch.
        /// </summary>
        private int tr_expert_check_0242140001(S_TASK[] sPrmTaskArr)
        {
            char cIsSu1 = (char)NO;
            char cIsSu2 = (char)NO;
            char cIs360 = (char)NO;
            int nWeek = 0;
            int[] iWeeks, i30Weeks;
            string[] sSujins;
            S_TASK pTask;
            int nIlsu, nIlsu2;
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);
            int k = 0;
            if (this.strRule_Exam_OK == "N") return 0;

            #region Initialize (Column, Row String Array)
            // These arrays hold 31 slots, and sSujins grows when more distinct specifications are
            // recorded. k is advanced once per new specification.
            iWeeks = new int[31];
            i30Weeks = new int[31];
            sSujins = new string[31];
            int i;
            for (i = 0; i < 31; i++)
            {
                iWeeks[i] = 0;
                i30Weeks[i] = 0;
                sSujins[i] = "";
            }
            #endregion

            // nIlsu is not the loop position. It is passed by ref to tr_expert_iltu_sum and then
            // used as an index into its lists. nIlsu2 walks the task array.
            nIlsu2 = nIlsu = 0;
            pTask = sPrmTaskArr[nIlsu];			/* skip key item	*/
            pTask = sPrmTaskArr[nIlsu2];			/* skip key item	*/

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nIlsu2 = nIlsu = 0;
            pTask = sPrmTaskArr[nIlsu];			/* skip key item	*/
            pTask = sPrmTaskArr[nIlsu2];			/* skip key item	*/

            ArrayList mylistSu = new ArrayList();
            ArrayList mylistSu2 = new ArrayList();
            ArrayList mylistSu30Hour = new ArrayList();
            ArrayList mylistSu30Hour2 = new ArrayList();

            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);

                    // The three lookups use fixed rule numbers rather than ones derived from
                    // cRuleNo, so this check does not depend on the task's rule prefix.
                    cIsSu1 =
                        this.tr_expert_sang_exists_check(pTask, "0242140001",
                            "I", //I-입력
                            "X");
                    cIsSu2 =
                        this.tr_expert_sang_exists_check(pTask, "0242140002",
                            "I", //I-입력
                            "X");

                    cIs360 =
                        this.tr_expert_sang_exists_check(pTask, "0242140003",
                            "I", //I-입력
                            "X");

                    // The result of this call is not kept. It is made with "O" for its
                    // effect on state held elsewhere.
                    tr_expert_sang_exists_check(pTask, "0242140001", "O", "X");

                    // sSujins is grown by exactly one slot when k reaches its length, so every new
                    // specification gets a slot at index k before k is incremented. After the
                    // copy, k equals the number of specifications recorded so far.
                    if (k >= sSujins.Length) Array.Resize(ref sSujins, k + 1);
                    TrFuncs.StrNCpy(ref sSujins[k++], szOrgSpec, CONST_LEN_ILYUN);

                    // The in-out-day and class results are not kept here. The class is recomputed
                    // later where it is needed.
                    tr_Expert_ge_inoutday(szOrgSpec);
                    tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo);
                }

                // This call updates the four lists and sets nIlsu, so it must run before any list
                // is indexed with nIlsu below.
                tr_expert_iltu_sum(pTask, ref mylistSu, ref mylistSu2, ref mylistSu30Hour, ref mylistSu30Hour2, ref nIlsu);

                if (cIsSu1 != (char)YES
                    && cIsSu2 != (char)YES
                    && cIs360 != (char)YES)
                {
                    // With none of the three diagnoses, a value above 1 in mylistSu30Hour2 at
                    // nIlsu records "02421404". Otherwise a class-'2' specification gets an
                    // adjustment entry under the "01" rule number.
                    if (TrFuncs.StrToDouble(mylistSu30Hour2[nIlsu].ToString()) > 1)
                    {
                        this.tr_expert_jrnae_msg(pTask,
                            "02421404",
                            NO.ToString(), //N - None
                            CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                    }
                    else if (tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo) == '2')
                    {
                        this.tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                }
                else if (cIs360 == (char)YES)
                {
                    // The "0242140003" case reads mylistSu2 rather than mylistSu30Hour2, with the
                    // same limit of 1.
                    if (TrFuncs.StrToDouble(mylistSu2[nIlsu].ToString()) > 1)
                    {
                        this.tr_expert_jrnae_msg(pTask,
                        "02421403",
                        NO.ToString(), //N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                    }
                }
                else if (cIsSu2 == (char)YES)
                {
                    // i30Weeks[0] is set to the number of specifications recorded so far (k) and
                    // i30Weeks[1] to 1. tr_expert_week_chk then returns the limit that the 30-hour
                    // total is compared with. The limit is recomputed for every task, because k
                    // can grow as new specifications appear.
                    i30Weeks[0] = k;
                    i30Weeks[1] = 1;

                    nWeek = tr_expert_week_chk(sSujins, i30Weeks);
                    if (TrFuncs.StrToDouble(mylistSu30Hour2[nIlsu].ToString()) > nWeek)
                    {
                        this.tr_expert_jrnae_msg(pTask,
                            "02421401",
                            NO.ToString(), //N - None
                            CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                    }
                }
                else if (cIsSu1 == (char)YES)
                {
                    // Only reached when just the "0242140001" diagnosis matched. It uses the same
                    // list and limit as the no-diagnosis branch but records "02421402".
                    if (TrFuncs.StrToDouble(mylistSu30Hour2[nIlsu].ToString()) > 1)
                    {
                        this.tr_expert_jrnae_msg(pTask,
                        "02421402",
                        NO.ToString(), //N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                    }
                }

                nIlsu2 = nIlsu2 + 1;
                if (nIlsu2 >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nIlsu2];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);
            return 0;
        }

        /// <summary>
        /// Records "02" for tasks whose running total from tr_expert_iltu_sum in mode '1' exceeds
        /// 30. For the remaining tasks it records "01" when the specification has no matching
        /// diagnosis. The list pair is created once before the loop, so the totals it holds are not
        /// tied to a single specification by this method.
        /// </summary>
        private int tr_expert_check_0240510001(S_TASK[] sPrmTaskArr)
        {
            char cIsSu = (char)NO;
            S_TASK pTask;
            int nTaskIndex;
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);
            string szRuleNo;
            string szRuleNo2;
            string szRuleNo_Exec;
            double fIltuSum = 0;

            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            szRuleNo = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            szRuleNo2 = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02";
            szRuleNo_Exec = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001";

            ArrayList listIltu = new ArrayList();
            ArrayList listIltu2 = new ArrayList();

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);

                    cIsSu =
                        this.tr_expert_sang_exists_check(pTask, szRuleNo_Exec,
                            "I", //I-입력
                            "X");

                    tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo);
                }

                // The total is recomputed for every task, and the "> 30" test runs before the
                // diagnosis test. A task over the limit gets "02" even when its diagnosis is also
                // missing.
                fIltuSum = tr_expert_iltu_sum(pTask, ref listIltu, ref listIltu2, '1');

                if (fIltuSum > 30)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        szRuleNo2,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }
                else if (cIsSu != (char)YES)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        szRuleNo,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }

                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

            return 0;
        }

        /// <summary>
        /// Accumulates execution frequency in two buckets across the whole run, one for division
        /// codes F6151/F6153 and one for every other code. It records "02" or "03" when a bucket
        /// passes its limit. Otherwise it records "01" for a missing diagnosis or "04" when the
        /// prior-execution lookup returns 0.
        /// </summary>
        private int tr_expert_check_0240300001(S_TASK[] sPrmTaskArr)
        {
            char cIsSu = (char)NO;
            S_TASK pTask;
            int nTaskIndex;
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);
            string szRuleNo;
            string szRuleNo2;
            string szRuleNo3;
            string szRuleNo4;
            string szRuleNo_Exec;
            double fSunhaeng = 0;
            // lExecFreq[0] holds the F6151/F6153 total and lExecFreq[1] holds the total of all
            // other division codes. Neither is reset when the specification changes.
            long[] lExecFreq = new long[2];

            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            szRuleNo = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            szRuleNo2 = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02";
            szRuleNo3 = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "03";
            szRuleNo4 = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "04";
            szRuleNo_Exec = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001";

            lExecFreq[0] = 0;
            lExecFreq[1] = 0;

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);

                    cIsSu =
                        this.tr_expert_sang_exists_check(pTask, szRuleNo_Exec,
                            "I", //I-입력
                            "X");

                    tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo);

                    // The execution lookup uses the same "0001" rule as szRuleNo_Exec, in mode
                    // "Y".
                    fSunhaeng = tr_expert_sunhaeng_exists(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001",
                        "X",
                        "Y");
                }

                if (TrFuncs.StrNCmp(pTask.sItem.cDivCd, "F6151", 5) == 0 || TrFuncs.StrNCmp(pTask.sItem.cDivCd, "F6153", 5) == 0)
                {
                    lExecFreq[0] += pTask.sItem.lMdcnExecFreq;
                }
                else
                {
                    lExecFreq[1] += pTask.sItem.lMdcnExecFreq;
                }

                // Because the totals only grow, every task after the first bucket-0 overflow
                // receives "02", whichever bucket it adds to. For example, F6151 tasks with 4 and
                // then 5 reach 9 on the second task, and every later task also gets "02".
                if (lExecFreq[0] > 7)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        szRuleNo2,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }
                else if (lExecFreq[1] > 14)
                {
                    // Tested only while bucket 0 is at most 7. A bucket-1 total of 15 or more
                    // records "03".
                    this.tr_expert_jrnae_msg(pTask,
                        szRuleNo3,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }
                else if (cIsSu != (char)YES)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        szRuleNo,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }
                else if (fSunhaeng == 0)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        szRuleNo4,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }

                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

            return 0;
        }

        /// <summary>
        /// Records "01" for each task whose running total from tr_expert_iltu_sum in mode '3' is
        /// above 5. Specification numbers are tracked, but no per-specification lookup is made.
        /// </summary>
        private int tr_expert_check_0240190001(S_TASK[] sPrmTaskArr)
        {
            S_TASK pTask;
            int nTaskIndex;
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);

            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            string szRuleNo;
            double fIltuSum = 0;
            ArrayList listIltu = new ArrayList();
            ArrayList listIltu2 = new ArrayList();

            szRuleNo = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
                }

                // The total is taken for each task after it is added, so the first task that lifts
                // the total above 5 and the tasks after it are flagged while it stays above 5.
                fIltuSum = tr_expert_iltu_sum(pTask, ref listIltu, ref listIltu2, '3');

                if (fIltuSum > 5)
                {
                    this.tr_expert_jrnae_msg(pTask,
                        szRuleNo,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }

                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

            return 0;
        }

        /// <summary>
        /// Adds an adjustment entry under rule "01" to every task of a specification whose first
        /// prior-execution lookup returns 0. Otherwise it adds one under rule "02" when the second
        /// lookup returns 0. Both lookups run once per specification.
        /// </summary>
        private int tr_expert_check_0240720001(S_TASK[] sPrmTaskArr)
        {
            double fSunhaeng1 = 0;
            double fSunhaeng2 = 0;
            S_TASK pTask;
            int nTaskIndex;
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);

            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);

                    fSunhaeng1 = tr_expert_sunhaeng_exists(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001",
                        "X",
                        "Y");
                    fSunhaeng2 = tr_expert_sunhaeng_exists(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001",
                        "X",
                        "Y");

                    tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo);
                }

                // An exact zero selects the "01" entry. Any other value, including a negative one,
                // falls through to the second test.
                if (fSunhaeng1 == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (fSunhaeng2 == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

            return 0;
        }

        /// <summary>
        /// Records "01" for class-'2' specifications that have none of three diagnoses. For
        /// specifications with the "0002" diagnosis it records "02" or "03" from counts kept by the
        /// four-list overload of tr_expert_iltu_sum. Diagnosis and class are cached per
        /// specification, and the third diagnosis check runs for each task.
        /// </summary>
        private int tr_expert_check_0242200001(S_TASK[] sPrmTaskArr)
        {
            char cIsSu1 = (char)NO;
            char cIsSu2 = (char)NO;
            char cIsSu3 = (char)NO;

            S_TASK pTask;
            int nTaskIndex;
            string szOrgSpec = "".PadRight(CONST_LEN_ILYUN);
            string szRuleNo;
            string szRuleNo2;
            string szRuleNo3;
            string szRuleNo4;

            int nNoOfHospFirstVisitMonthYear = 0;

            if (this.strRule_Exam_OK == "N") return 0;

            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            szRuleNo = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            szRuleNo2 = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02";
            szRuleNo3 = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "03";
            // szRuleNo4 ("0001") and szRuleNo5 ("0002") are the two diagnosis lookup rules.
            // szRuleNo to szRuleNo3 are message codes.
            szRuleNo4 = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001";
            string szRuleNo5 = string.Concat(TrFuncs.MidX(pTask.cRuleNo, 1, 6), "0002");

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nTaskIndex = 0;
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/
            pTask = sPrmTaskArr[nTaskIndex];			/* skip key item	*/

            System.Collections.ArrayList pSujin1 = new System.Collections.ArrayList();
            System.Collections.ArrayList pSujin2 = new System.Collections.ArrayList();
            System.Collections.ArrayList pSujin3 = new System.Collections.ArrayList();

            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, szOrgSpec, CONST_LEN_ILYUN) != 0)
                {
                    TrFuncs.StrNCpy(ref szOrgSpec, pTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);

                    cIsSu1 =
                        this.tr_expert_sang_exists_check(pTask, szRuleNo4,
                            "I", //I-입력
                            "X");
                    cIsSu2 =
                        this.tr_expert_sang_exists_check(pTask, szRuleNo5,
                            "I", //I-입력
                            "X");

                    cIsSu3 =
                        tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo);
                }

                // This call fills the three lists and sets nNoOfHospFirstVisitMonthYear, which is
                // then used as the index into pSujin2 and pSujin3. It has to run before the tests
                // below.
                tr_expert_iltu_sum(pTask, ref pSujin1, ref pSujin2, ref pSujin3, ref nNoOfHospFirstVisitMonthYear);

                // The && chain short-circuits, so the "0105010001" lookup is made only for tasks
                // whose specification lacks both cached diagnoses. Unlike those two, it is
                // repeated for every such task.
                if (cIsSu1 != (char)YES &&
                    cIsSu2 != (char)YES &&
                    this.tr_expert_sang_exists_check(pTask, "0105010001",
                        "I", //I-입력
                        "X") != (char)YES
                    && cIsSu3 == '2')
                {
                    this.tr_expert_jrnae_msg(pTask,
                        szRuleNo,
                        NO.ToString(),//N - None
                        CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                }
                else if (cIsSu2 == (char)YES)
                {
                    // A pSujin2 value above 2 records "02". Otherwise a pSujin3 value above 3
                    // records "03". For example, values 2 and 4 give "03", and 3 and 4 give only
                    // "02".
                    if (TrFuncs.StrToDouble(pSujin2[nNoOfHospFirstVisitMonthYear].ToString()) > 2)
                    {
                        this.tr_expert_jrnae_msg(pTask,
                            szRuleNo2,
                            NO.ToString(), //N - None
                            CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                    }
                    else if (TrFuncs.StrToDouble(pSujin3[nNoOfHospFirstVisitMonthYear].ToString()) > 3)
                    {
                        this.tr_expert_jrnae_msg(pTask,
                            szRuleNo3,
                            NO.ToString(), //N - None
                            CONST_CHAR_MSGGUBUN);//1-본인부담금 대상 진료내역, 2-급여제한내역)
                    }
                }

                // When the loop ends, the collected lists are dropped and the method returns 0
                // whatever was recorded.
                nTaskIndex = nTaskIndex + 1;
                if (nTaskIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                pTask = sPrmTaskArr[nTaskIndex];
            }
            while (TrFuncs.StrNCmp(pTask.cRuleNo, this.strRuleNum, CONST_LEN_RULE) == 0);

            return 0;
        }
    }
}
