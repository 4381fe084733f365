/*
 * Runs a set of per-rule checks over an array of S_TASK items, one method per rule number. Each
 * method may first sort the array through tr_expert_process_sort when the shared flag cIsSort is
 * 'Y'. It then walks the items from index 0 and treats a run of adjacent items with the same
 * specification number (and, in most methods, the same rule number) as a group, doing that group's
 * lookups once at its first item. For each item, the resulting flags decide whether to call
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg with a code built from the rule number.
 * Most loops stop at the end of the array or at the first later item whose rule number differs
 * from the shared strRuleNum, and every method returns 0.
 */
using System;
using System.Data.OleDb;
using clsReference;
using TankSecurity;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Calls tr_expert_jrnae_jojung_insert when neither of the rule's two codes is found for a
        /// group. When only the second code is found and the tr_expert_sunhaeng_exists total is
        /// zero, it calls tr_expert_jrnae_msg instead. It needs at least one item, because index 0
        /// is read before anything else.
        /// </summary>
        private int tr_expert_check_3235020001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1;
            char cIsThereCode2;

            // Holds the value returned by tr_expert_sunhaeng_exists for the current group. It is
            // compared only against exactly zero.
            double dTotalHddv;

            S_TASK s_Task;
            int i;

            cIsThereCode1 = 'N';
            cIsThereCode2 = 'N';

            dTotalHddv = 0;

            // The previous-group keys start as blanks of the compared widths (5 and 10). The first
            // item therefore opens a group unless its own fields are blank.
            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            i = 0;
            s_Task = sPrmTaskArr[i];

            // nTaskCnt is passed by ref, so the sort can change this shared count as well as the
            // array.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // s_Task is read again from index 0 so that the loop starts from the first entry of
            // the array as it stands after the optional sort.
            i = 0;
            s_Task = sPrmTaskArr[i];
            // A do-while loop always checks the first item, even if its rule number differs from
            // strRuleNum. Only the items after it are tested against strRuleNum.
            do
            {
                // The group key is compared only with the item just before it. Items of one
                // specification form a single group only while they sit next to each other in the
                // array.
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0
                    || TrFuncs.StrNCmp(s_Task.cRuleNo, strPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPreRuleNo, s_Task.cRuleNo, 10);

                    // Both code lookups and the total are computed once per group and then reused
                    // for every later item in that group, so they reflect the group's first item.
                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIsThereCode2 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");
                    dTotalHddv = tr_expert_sunhaeng_exists(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // Each item in a group takes the same branch, because the flags only change at a
                // group start.
                if (cIsThereCode1 != 'Y' && cIsThereCode2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cIsThereCode1 != 'Y' && cIsThereCode2 == 'Y' && dTotalHddv == 0)
                {
                    // Example: the first code is absent, the second code is present and the total
                    // is 0, so this message is produced. With a total of 2.5, no branch is taken
                    // and the item is left alone.
                    tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

                }

                // The index is advanced before the bounds test so that reading past the last entry
                // never happens. The loop exits here on the final item.
                i = i + 1;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                // The next item is loaded and then the while condition checks its rule number
                // against strRuleNum. The loop continues only while they match.
                s_Task = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            // Every path ends here with 0, so the return value carries no result of the check.
            return 0;
        }

        /// <summary>
        /// Flags items once the running execution count for one specification group goes above 7.
        /// </summary>
        private int tr_expert_check_3235040001(S_TASK[] sPrmTaskArr)
        {
            S_TASK s_Task;
            int i;
            // cnt is a long and adds up lMdcnExecFreq item by item. It is reset below on every
            // group change.
            long cnt = 0;

            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            i = 0;
            s_Task = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            s_Task = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0
                    || TrFuncs.StrNCmp(s_Task.cRuleNo, strPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPreRuleNo, s_Task.cRuleNo, 10);
                    // The reset happens only when the specification or rule number changes.
                    // Adjacent items of the same group keep adding to the same count.
                    cnt = 0;
                }

                // cnt restarts for each specification and rule group. For example, counts 3, 3
                // and 2 reach 8 on the third item, and that item and every later one in the group
                // are adjusted.
                cnt += s_Task.sItem.lMdcnExecFreq;

                // The test is strictly greater than 7, so a running count of exactly 7 is not
                // adjusted. For example, 4 and 3 reach 7 and neither item is adjusted.
                if (cnt > 7)
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i = i + 1;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_Task = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Checks each group against two codes, limited by the first diagnosis date and the
        /// patient's age, both looked up in the shared s_Mynae table.
        /// </summary>
        private int tr_expert_check_3237050001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1 = 'N';
            char cIsThereCode2 = 'N';

            S_TASK s_Next;
            S_TASK s_Task;
            int nTaskIdx;
            int nSujinIdx;

            string strDiagFrDt = string.Empty;
            string strPatJuminNo = string.Empty;
            // nAge and bDateSkip are set at each group start and hold for every item of that
            // group.
            int nAge = 0;
            bool bDateSkip = false;

            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            nSujinIdx = nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            s_Next = sPrmTaskArr[nSujinIdx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            //JG_MYNAE 의 regDt, birthDate 정보 가져 오기
            nSujinIdx = nTaskIdx = 0;			//task , sujin init
            s_Task = sPrmTaskArr[nTaskIdx];
            s_Next = sPrmTaskArr[nSujinIdx];

            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0
                    || TrFuncs.StrNCmp(s_Task.cRuleNo, strPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPreRuleNo, s_Task.cRuleNo, 10);

                    // The diagnosis date and resident number come from the s_Mynae entry matching
                    // this group's specification. If no entry matches, both stay empty.
                    strDiagFrDt = string.Empty;
                    strPatJuminNo = string.Empty;
                    // Only the first nSujinCnt entries of s_Mynae are searched, and the first
                    // entry whose specification number matches wins.
                    for (int i = 0; i < nSujinCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref strDiagFrDt, s_Mynae[i].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref strPatJuminNo, s_Mynae[i].cPatJuminNo, 13);
                            break;
                        }
                    }

                    // The dates are compared as 8-character yyyymmdd strings. A specification
                    // whose first diagnosis date is before 20111001 is skipped.
                    bDateSkip = TrFuncs.StrNCmp(strDiagFrDt, "20111001", 8) < 0;
                    // The age comes from the looked-up date and resident number. When no s_Mynae
                    // entry matched, both inputs are empty strings.
                    nAge = tr_Expert_gc_get_age(strDiagFrDt, strPatJuminNo);

                    // Both lookups use the same "I" and "X" arguments and differ only in the last
                    // four characters of the code, "0001" or "0002".
                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIsThereCode2 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // Having neither code gives the prefix plus CONST_STR_PREC_01. The "02" branch is
                // reached only when the second code is found and the first is not.
                if (!bDateSkip && cIsThereCode1 != 'Y' && cIsThereCode2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (!bDateSkip && cIsThereCode2 == 'Y' && cIsThereCode1 != 'Y' && nAge >= 6)
                {
                    // Example: with only the second code present, an age of 6 gives "02" and an
                    // age of 5 gives nothing. A skipped date blocks both branches.
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nTaskIdx = nTaskIdx + 1;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Checks one code in two modes, "I" and "O", and combines the result with a total from a
        /// fixed rule number that is not derived from the current rule.
        /// </summary>
        private int tr_expert_check_3239050001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1 = 'N';
            char cIsThereCode2 = 'N';
            // bClauseSkip is reset at every group start, so a clause class of '1' affects only
            // that group's items.
            bool bClauseSkip = false;

            double dAdDdMqtyExecFreqSum = 0;

            S_TASK s_Task;
            int nTaskIdx;

            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0
                    || TrFuncs.StrNCmp(s_Task.cRuleNo, strPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPreRuleNo, s_Task.cRuleNo, 10);

                    // The items of a clause class '1' group go unchecked; later groups are still
                    // checked.
                    bClauseSkip = tr_Expert_ge_clause_cls(s_Task.sItem.cSpecSeqNo) == '1';

                    // The code is built from the MidX prefix, then "00", then RMidX of the trimmed
                    // rule number. It follows the current rule's own ending rather than a fixed
                    // "0001".
                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(s_Task.cRuleNo.Trim(), 1, 2), "I", "X");
                    // This is the same code as the line above but looked up with "O" instead of
                    // "I". The two results can differ.
                    cIsThereCode2 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(s_Task.cRuleNo.Trim(), 1, 2), "O", "X");

                    // The total is taken once per group from tr_expert_sunhaeng_exists for the
                    // literal rule "3234010001".
                    dAdDdMqtyExecFreqSum = tr_expert_sunhaeng_exists(s_Task, "3234010001", "X", "Y");
                }

                // The insert needs both a missing "I" match and a zero total. A missing match with
                // a non-zero total falls through to the "O" test below.
                if (!bClauseSkip && cIsThereCode1 != 'Y' && dAdDdMqtyExecFreqSum == 0)
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (!bClauseSkip && cIsThereCode2 == 'Y')
                {
                    // Example: no "I" match, a total of 4 and an "O" match lead to this message.
                    // An "I" match with no "O" match leads to nothing.
                    tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nTaskIdx = nTaskIdx + 1;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Calls tr_expert_jrnae_jojung_insert with the literal suffix "01" for each item whose
        /// group has a match in "O" mode, unless the group's clause class is '1'.
        /// </summary>
        private int tr_expert_check_3239060001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1 = 'N';
            bool bClauseSkip = false;

            S_TASK s_Task;
            int nTaskIdx;


            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            do
            {

                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0
                    || TrFuncs.StrNCmp(s_Task.cRuleNo, strPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPreRuleNo, s_Task.cRuleNo, 10);

                    // A clause class of '1' leaves out only this specification.
                    bClauseSkip = tr_Expert_ge_clause_cls(s_Task.sItem.cSpecSeqNo) == '1';

                    // Only the "O" lookup is made here, using the same rule-derived code form as
                    // in the method above.
                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(s_Task.cRuleNo.Trim(), 1, 2), "O", "X");
                }

                // Unlike most checks in this class, a found code leads to the insert, and a
                // missing code leaves the item untouched.
                if (!bClauseSkip && cIsThereCode1 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "01", "B", "X");
                }

                nTaskIdx = nTaskIdx + 1;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Applies three tests in order per item: a missing code, then the group's running
        /// execution sum, then the item's own daily frequency.
        /// </summary>
        private int tr_expert_check_3239080001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1 = 'N';

            S_TASK s_Task;
            int nTaskIdx;
            // A long running sum of lMdcnExecFreq, restarted at every group change below.
            long lMdcnExecFreqSum = 0;

            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0
                    || TrFuncs.StrNCmp(s_Task.cRuleNo, strPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPreRuleNo, s_Task.cRuleNo, 10);
                    lMdcnExecFreqSum = 0;

                    tr_Expert_ge_get_from_end_date(s_Task.sItem);

                    // The code lookup is done once per group, after tr_Expert_ge_get_from_end_date
                    // has been called with the group's first item.
                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(s_Task.cRuleNo.Trim(), 1, 2), "I", "X");
                }
                // The sum restarts for each group. For example, counts 2, 2 and 2 reach 6 on the
                // third item, which gets "02".
                lMdcnExecFreqSum += s_Task.sItem.lMdcnExecFreq;
                // A missing code takes precedence, so such items get CONST_STR_PREC_01 whatever
                // their counts are.
                if (cIsThereCode1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (lMdcnExecFreqSum > 5)
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (s_Task.sItem.fDdMqtyExecFreq > 6)
                {
                    // Reached only when the running sum is still 5 or less. Example: a sum of 3
                    // with fDdMqtyExecFreq of 7 gives "03", and 6 gives nothing.
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                nTaskIdx = nTaskIdx + 1;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Checks a code, a 90-unit running sum, the patient's sex and a per-product daily
        /// quantity, in that order, taking the first test that fails.
        /// </summary>
        private int tr_expert_check_3239110001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1 = 'N';
            char cIsThereCode2 = 'N';

            S_TASK s_Task;
            int nTaskIdx;
            long lMdcnExecFreqSum = 0;
            // Set for each item from its main component code. It multiplies fDdMqtyExecFreq in the
            // last test.
            double d1DayQty = 0.0d;

            string strDiagFrDt = string.Empty;
            string strPatJuminNo = string.Empty;

            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            do
            {

                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0
                    || TrFuncs.StrNCmp(s_Task.cRuleNo, strPreRuleNo, 10) != 0)
                {
                    // The execution sum restarts at zero for each specification and rule group.
                    lMdcnExecFreqSum = 0;

                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPreRuleNo, s_Task.cRuleNo, 10);

                    // The resident number for the sex check is looked up for each group.
                    strDiagFrDt = string.Empty;
                    strPatJuminNo = string.Empty;
                    // This is the same first-match search of s_Mynae as in
                    // tr_expert_check_3237050001. Without a match, strPatJuminNo stays empty.
                    for (int i = 0; i < nSujinCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref strDiagFrDt, s_Mynae[i].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref strPatJuminNo, s_Mynae[i].cPatJuminNo, 13);
                            break;
                        }
                    }

                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    // The char returned for the resident number is kept in cIsThereCode2 and
                    // tested against 'W' below.
                    cIsThereCode2 = tr_Expert_gc_get_sex(strPatJuminNo);
                }

                lMdcnExecFreqSum += s_Task.sItem.lMdcnExecFreq;

                // 제품별 용량
                switch (s_Task.sItem.cMainCompnCd)
                {
                    // Only these two component codes get a non-zero quantity. For any other code
                    // the product is 0, so the "04" branch can never fire.
                    case "222602ATB": d1DayQty = 2.5; break;
                    case "222603ATB": d1DayQty = 5.0; break;
                    default: d1DayQty = 0.0d; break;
                }

                // This is a first-match chain: a missing code, then a sum above 90, then 'W', then
                // quantity. Each item gets at most one insert.
                if (cIsThereCode1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (lMdcnExecFreqSum > 90)
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cIsThereCode2 == 'W')
                {
                    // Reached only when the code is present and the running sum is 90 or less.
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (d1DayQty * s_Task.sItem.fDdMqtyExecFreq > 10.0)
                {
                    // Example: 2.5 × 5 = 12.5 exceeds 10 and gives "04", while 2.5 × 4 = 10.0 is
                    // not above 10 and gives nothing.
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "04", "B", "X");
                }

                nTaskIdx = nTaskIdx + 1;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Flags groups with no matching code. Patients under 12 may satisfy the rule with a second
        /// code.
        /// </summary>
        private int tr_expert_check_3239120001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1 = 'N';
            bool bClauseSkip = false;

            S_TASK s_Task;
            int nTaskIdx;

            int age = 0;

            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0
                    || TrFuncs.StrNCmp(s_Task.cRuleNo, strPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPreRuleNo, s_Task.cRuleNo, 10);

                    // A clause class of '1' leaves out only this group; later groups are still
                    // checked.
                    bClauseSkip = tr_Expert_ge_clause_cls(s_Task.sItem.cSpecSeqNo) == '1';

                    // This overload takes the whole task rather than a date and a resident number.
                    age = tr_Expert_gc_get_age(s_Task);

                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");

                    // Example: age 8 with only the "0002" code counts as found. Age 15 with only
                    // "0002" stays not found, because the second lookup is skipped.
                    if (age < 12 && cIsThereCode1 != 'Y')
                    {
                        cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");
                    }
                }

                // Both the clause skip and the code result were fixed at the group start, so every
                // item in the group gets the same outcome.
                if (!bClauseSkip && cIsThereCode1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nTaskIdx = nTaskIdx + 1;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);




            return 0;
        }

        /// <summary>
        /// The group key is the specification number alone. Sex, code presence and, for one exact
        /// rule number, daily frequency decide the code.
        /// </summary>
        private int tr_expert_check_3247000001(S_TASK[] sPrmTaskArr)
        {
            char cIsMan = 'N';
            char cIsThereCode1 = 'N';

            S_TASK s_Next;
            S_TASK s_Task;
            int nTaskIdx;
            int nSujinIdx;

            string strPreSpecNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nSujinIdx = nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            s_Next = sPrmTaskArr[nSujinIdx];
            do
            {
                // The rule number is not part of the key here, so a rule change within the same
                // specification keeps the earlier flags.
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);

                    // This overload reads the sex from the task. Only the value 'M' is tested.
                    cIsMan = tr_Expert_gc_get_sex(s_Task);
                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // The sex test comes first, so a group with 'M' gets "02" on every item regardless
                // of codes or frequency.
                if (cIsMan == 'M')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cIsThereCode1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (TrFuncs.StrNCmp(s_Task.cRuleNo, "3247000001", 10) == 0 && s_Task.sItem.fDdMqtyExecFreq > 1)
                {
                    // Only items whose rule number is exactly "3247000001" can get "03". Any other
                    // rule number falls through with no call.
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "03", "B", "X");
                }

                nTaskIdx = nTaskIdx + 1;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Every item gets exactly one of three outcomes: "02" for a daily frequency above 1,
        /// CONST_STR_PREC_01 for a missing code, or otherwise a message.
        /// </summary>
        private int tr_expert_check_3247050001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1 = 'N';

            S_TASK s_Task;
            int nTaskIdx;

            string strPreSpecNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);

                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // The frequency test runs before the code test, so a frequency of 2 gives "02"
                // even when the code is missing.
                if (s_Task.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cIsThereCode1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // The final else means that items passing both tests still produce a call to
                    // tr_expert_jrnae_msg.
                    tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nTaskIdx = nTaskIdx + 1;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Produces a message per item from two code lookups and two tr_expert_sunhaeng_exists
        /// values. The codes and the message string are fixed before the loop starts.
        /// </summary>
        private int tr_expert_check_3325000001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1 = 'N';
            char cIsThereCode2 = 'N';

            S_TASK s_Task;
            int nTaskIdx;

            string strPreSpecNo = "".PadRight(5);
            string sOutStr;
            string sCode1;
            string sCode2;

            double getEc = 0.0d;
            double getGb = 0.0d;

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            // The three strings are built once from the entry at index 0, before the optional
            // sort, and are used for every item regardless of its own rule number.
            sOutStr = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            sCode1 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001";
            sCode2 = TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);

                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, sCode1, "I", "X");
                    cIsThereCode2 = tr_expert_sang_exists_check(s_Task, sCode2, "I", "X");

                    // Here tr_expert_sunhaeng_exists is called with "T" as its last argument,
                    // where the other checks use "Y".
                    getEc = tr_expert_sunhaeng_exists(s_Task, sCode1, "X", "T");
                    getGb = tr_expert_sunhaeng_exists(s_Task, sCode2, "X", "T");
                }

                // !(getEc > 0) is true for zero and for negative values. Any positive getEc
                // suppresses the message.
                if (!(getEc > 0))
                {
                    if (getGb != 0 || cIsThereCode1 != 'Y')
                    {
                        if (cIsThereCode2 != 'Y')
                        {
                            // Example: getEc 0, getGb 0 and code 1 found gives no message. getEc 0
                            // with both codes missing gives a message with "X" and '1'.
                            tr_expert_jrnae_msg(s_Task, sOutStr, "X", '1');
                        }
                    }
                }

                nTaskIdx = nTaskIdx + 1;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Uses the same two-code pattern as tr_expert_check_3235020001, but the message case also
        /// needs clause code "03", and the loop runs to the end of the array.
        /// </summary>
        private int tr_expert_check_3263010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK s_Task;
            int i;
            int j;

            char cIsThereCode1 = 'N';
            char cIsThereCode2 = 'N';

            double curCodeSang = 0;

            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            // j is assigned together with i at every step and always holds the same index.
            j = i = 0;
            s_Task = sPrmTaskArr[i];
            s_Task = sPrmTaskArr[j];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = i = 0;
            s_Task = sPrmTaskArr[i];
            s_Task = sPrmTaskArr[j];

            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0
                    || TrFuncs.StrNCmp(s_Task.cRuleNo, strPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPreRuleNo, s_Task.cRuleNo, 10);

                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIsThereCode2 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");

                    curCodeSang = tr_expert_sunhaeng_exists(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                if (cIsThereCode1 != 'Y' && cIsThereCode2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (s_Task.sItem.cSpecClauseCd == "03" && cIsThereCode2 == 'Y' && curCodeSang == 0)
                {
                    // Reached when at least one code was found. Example: clause "03", second code
                    // found and total 0 gives a message with '2'. Clause "01" gives nothing.
                    tr_expert_jrnae_msg(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '2');
                }

                // Both indexes move together. The only exit is the bounds check below.
                i = j = i + 1;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                // Because the loop condition is true, items are visited whatever their rule
                // number, unlike the checks that compare with strRuleNum.
                s_Task = sPrmTaskArr[i];
            }
            while (true);

            return 0;
        }

        /// <summary>
        /// Calls tr_expert_jrnae_jojung_insert for items whose group lacks the "0001" code, but it
        /// returns at once when tr_Expert_ge_boho_check returns 'N' for a group.
        /// </summary>
        private int tr_expert_check_3264000001(S_TASK[] sPrmTaskArr)
        {
            S_TASK s_Task;
            int i;
            int j;

            char cIsThereCode = 'N';

            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            j = i = 0;
            s_Task = sPrmTaskArr[i];
            s_Task = sPrmTaskArr[j];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = i = 0;
            s_Task = sPrmTaskArr[i];
            s_Task = sPrmTaskArr[j];

            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0
                    || TrFuncs.StrNCmp(s_Task.cRuleNo, strPreRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPreRuleNo, s_Task.cRuleNo, 10);

                    cIsThereCode = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    // The early return leaves the current item and all later items, including
                    // later groups, unchecked. strPreSpecNo already holds the current
                    // specification at this point.
                    if (tr_Expert_ge_boho_check(strPreSpecNo) == 'N') { return 0; }
                }

                // The flag comes from the group's first item, so every item of the group takes the
                // same branch.
                if (cIsThereCode != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i = j = i + 1;

                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }

                // This loop also uses while (true), so only the array end or the early return
                // stops it.
                s_Task = sPrmTaskArr[i];
            }
            while (true);

            return 0;
        }

        /// <summary>
        /// Does no per-item loop and makes a single call to tr_expert_jrnae_apit_rtn with the whole
        /// array.
        /// </summary>
        private int tr_expert_check_3269090001(S_TASK[] sPrmTaskArr)
        {
            string strPreSpecNo = "".PadRight(5);
            string strPreRuleNo = "".PadRight(10);

            S_TASK s_Task;
            int nTaskIdx;

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];

            // The specification number and rule prefix come from the entry at index 0 after the
            // optional sort. The other arguments are fixed literals.
            tr_expert_jrnae_apit_rtn(sPrmTaskArr, 0, s_Task.sItem.cSpecSeqNo, "ALL", "A", 0, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

            return 0;
        }

        /// <summary>
        /// The group key is the specification number alone. A group that is missing both the first
        /// code and any total is flagged with CONST_STR_PREC_01, and otherwise a missing second
        /// code gives "02".
        /// </summary>
        private int tr_expert_check_3311040001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1 = 'N';
            char cIsThereCode2 = 'N';

            double dTotalHddv = 0;

            S_TASK s_Task;
            int nTaskIdx;

            string strPreSpecNo = "".PadRight(5);

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            do
            {
                // The total and both code flags are refreshed only when the specification number
                // changes.
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);

                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
                    cIsThereCode2 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0002", "I", "X");

                    dTotalHddv = tr_expert_sunhaeng_exists(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // Example: first code missing and a total of 0 gives CONST_STR_PREC_01. First code
                // missing and a total of 1.5 moves on to the second-code test.
                if (cIsThereCode1 != 'Y' && dTotalHddv == 0)
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cIsThereCode2 != 'Y')
                {
                    // This also catches items whose first code was found, so any group without the
                    // second code gets "02".
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nTaskIdx = nTaskIdx + 1;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// The daily frequency is tested before the code. The suffix order is reversed from most
        /// checks: CONST_STR_PREC_01 is used for frequency and "02" for a missing code.
        /// </summary>
        private int tr_expert_check_3321000001(S_TASK[] sPrmTaskArr)
        {
            char cIsThereCode1 = 'N';

            S_TASK s_Task;
            int nTaskIdx;

            string strPreSpecNo = "".PadRight(5);


            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);

                    cIsThereCode1 = tr_expert_sang_exists_check(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // Example: a frequency of 5 gives CONST_STR_PREC_01 even if the code is missing. A
                // frequency of exactly 4 goes on to the code test.
                if (s_Task.sItem.fDdMqtyExecFreq > 4)
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cIsThereCode1 != 'Y')
                {
                    // The code flag was set at the group start, so every item of the group with a
                    // frequency of 4 or less shares this outcome.
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nTaskIdx = nTaskIdx + 1;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Flags every item of a group whose age is under 12. For older patients, only items with a
        /// daily frequency above 1 are flagged.
        /// </summary>
        private int tr_expert_check_3321010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK s_Task;
            int nTaskIdx;

            int nBirthDay = 0;


            string strPreSpecNo = "".PadRight(5);


            nTaskIdx = 0;
            s_Task = sPrmTaskArr[nTaskIdx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nTaskIdx = 0;			//task , sujin init
            s_Task = sPrmTaskArr[nTaskIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_Task.sItem.cSpecSeqNo, strPreSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPreSpecNo, s_Task.sItem.cSpecSeqNo, 5);
                    // nBirthDay holds an age in years, not a date. It is recomputed per group from
                    // that group's date and resident number.
                    nBirthDay = tr_Expert_gc_get_age(s_Task);
                }

                // The age test comes first. Example: age 11 gives CONST_STR_PREC_01 at any
                // frequency, and age 12 moves on to the frequency test.
                if (nBirthDay < 12)
                {
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (s_Task.sItem.fDdMqtyExecFreq > 1)
                {
                    // Example: age 30 with frequency 2 gives "02", and frequency 1 gives nothing.
                    tr_expert_jrnae_jojung_insert(s_Task, TrFuncs.MidX(s_Task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nTaskIdx = nTaskIdx + 1;

                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }

                s_Task = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(s_Task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
    }
}
