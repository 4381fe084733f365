/*
 * Applies a set of per-claim rule checks to an array of tasks and writes findings through
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg. Every method follows the same path. When
 * cIsSort is 'Y' it sorts first, then walks the array from index 0, treating a run of tasks with
 * the same first 5 characters of sItem.cSpecSeqNo and first 10 of cRuleNo as one group. Look-ups
 * such as tr_expert_sunhaeng_exists or tr_expert_sang_exists_check run once when a group starts,
 * and most running totals reset there, so limits apply per group. The walk ends at the array end
 * or at the first task whose rule number no longer matches the shared field strRuleNum, and each
 * method returns 0.
 */
using System;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Derives 19 look-up values per group from codes "0927070001" to "0927070019". For each
        /// task it picks one finding code from an ordered else-if chain, keyed on which of those
        /// values are positive and on the group's running total. At least one task is required,
        /// since index 0 is read before any check.
        /// </summary>
        private int tr_expert_check_0927070001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nI;
            bool isFlag = false;
            // The keys start as padded blanks, so a first task with a non-blank sequence number or
            // rule number opens a group on the first pass.
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);
            double[] freq = new double[19];
            double sum_freq = 0f;

            nI = 0;
            sTask = sPrmTaskArr[nI];

            for (int i = 0; i < freq.Length; i++)
            {
                freq[i] = 0;
            }

            // Sorting may reorder sPrmTaskArr, which is why sTask is fetched again from index 0
            // afterwards. The grouping below relies on the tasks of one group lying next to each
            // other.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                // A group changes when either key differs, so one sequence number under two rule
                // numbers forms two groups, each with its own look-ups and totals.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);
                    isFlag = false;
                    sum_freq = 0;

                    for (int nJ = 1; nJ <= freq.Length; nJ++)
                    {
                        // nJ runs from 1 to 19 and is zero-padded to two digits. So nJ = 1 looks
                        // up "0927070001" into freq[0], and nJ = 19 looks up "0927070019" into
                        // freq[18].
                        freq[nJ - 1] = tr_expert_sunhaeng_exists(sTask, "09270700" + nJ.ToString("00"), "X", "Y");
                        // isFlag is set back to false for each group, so only a group with its own
                        // prior use takes the else branch.
                        if (freq[nJ - 1] > 0)
                            isFlag = true;
                    }
                }

                // sum_freq starts again at each group change, so it adds only within one claim.
                // Example: 1 dose per day over 3 days adds 3.
                sum_freq += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;

                // When no look-up is positive for the whole group, every task in it gets 09270701,
                // whatever the totals.
                if (isFlag == false)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "09270701", "B", "X");
                }
                else
                {
                    // First branch: any of freq[9], freq[12], freq[13] or freq[16] positive while
                    // freq[18] is zero gives 09270709, with no total check. The branches below are
                    // tried in order, and only the first whose condition holds is used.
                    if (((freq[9] > 0) || (freq[12] > 0) || (freq[13] > 0) ||
                        (freq[16] > 0)) && (freq[18] == 0))
                    {
                        tr_expert_jrnae_jojung_insert(sTask, "09270709", "B", "X");
                    }
                    else if (TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == CONST_STR_PREC_01)
                    {
                        // With the CONST_STR_PREC_01 suffix the limit is a group total of 1. This
                        // branch ends the chain for such tasks even when the total stays within
                        // it, so later branches are never reached for them; a total of 1 writes
                        // nothing.
                        if (sum_freq > 1)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, "09270702", "B", "X");
                        }
                    }
                    else if ((freq[17] > 0) || ((freq[11] > 0) && (freq[18] > 0)))
                    {
                        // Reached when freq[17] is positive, or when freq[11] and freq[18] both
                        // are. For example, 2 per day over 4 days gives sum_freq 8, which is above
                        // 6, so 09270708 is written.
                        if (sum_freq > 6)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, "09270708", "B", "X");
                        }
                    }
                    else if ((freq[15] > 0) && (freq[18] > 0))
                    {
                        // freq[15] together with freq[18] allows a total of up to 5. freq[15]
                        // alone falls through to the next branch, whose limit is 4.
                        if (sum_freq > 5)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, "09270707", "B", "X");
                        }
                    }
                    else if ((freq[14] > 0) || (freq[15] > 0) || ((freq[16] > 0) && (freq[18] > 0)))
                    {
                        // Reached when freq[14] or freq[15] is positive, or when freq[16] is
                        // positive together with freq[18]. A total above 4 gives 09270706.
                        if (sum_freq > 4)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, "09270706", "B", "X");
                        }
                    }
                    else if ((freq[11] > 0) || ((freq[12] > 0) || (freq[13] > 0)) && (freq[18] > 0))
                    {
                        // && binds tighter than ||, so this condition is freq[11] alone, or
                        // freq[12] or freq[13] together with freq[18]. A total above 3 gives
                        // 09270705.
                        if (sum_freq > 3)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, "09270705", "B", "X");
                        }
                    }
                    else if (((freq[1] > 0) || (freq[2] > 0) || (freq[3] > 0) || (freq[4] > 0) || (freq[5] > 0) ||
                        (freq[6] > 0) || (freq[7] > 0) || (freq[8] > 0) || (freq[10] > 0)) || ((freq[9] > 0)) && (freq[18] > 0))
                    {                        if (sum_freq > 2)
                        {
                            // By the same precedence, this branch takes any of freq[1] to freq[8]
                            // or freq[10] alone, or freq[9] together with freq[18]. It writes
                            // 09270704 once the total passes 2.
                            tr_expert_jrnae_jojung_insert(sTask, "09270704", "B", "X");
                        }
                    }
                    else if (freq[0] > 0 && sum_freq > 1)
                    {
                        // Reached only when every earlier condition fails. A group that matches
                        // none of the branches gets no finding at all.
                        tr_expert_jrnae_jojung_insert(sTask, "09270703", "B", "X");
                    }
                }

                // The next task is read only after the bound check. The loop condition then
                // compares its rule number with strRuleNum, so tasks of another rule end the walk
                // even if more follow.
                nI++;

                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            // The return value is 0 on every path.
            return 0;
        }

        /// <summary>
        /// Runs one group look-up with code 0927080001 through both tr_expert_sunhaeng_exists and
        /// tr_expert_sang_exists_check. It then checks each task's daily quantity against a limit
        /// that depends on the rule suffix and on a JT001 fetch.
        /// </summary>
        private int tr_expert_check_0927080001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nI;
            char yn = 'N';
            double freq = 0;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);
            double max_freq = 0;

            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);

                    // Both look-ups use the same code and run once per group; their results serve
                    // every task in it.
                    freq = tr_expert_sunhaeng_exists(sTask, "0927080001", "X", "Y");
                    yn = tr_expert_sang_exists_check(sTask, "0927080001", "X", "Y");
                }

                // The limit is 4 for the CONST_STR_PREC_01 suffix and 2 otherwise, doubled when
                // tr_expert_special_fetch for JT001 returns 'Y'. For example, another suffix with
                // 'Y' gives 4, so a daily quantity of 5 writes 09270803. The limit is computed per
                // task, not per group.
                max_freq = TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == CONST_STR_PREC_01 ? 4 : 2;

                max_freq = tr_expert_special_fetch(sTask, 'I', "JT001", "B", true) == 'Y' ? max_freq * 2 : max_freq;

                // The order matters: a zero look-up gives 09270802 before yn is tested. The daily
                // limit is checked only when both look-ups pass.
                if (freq == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "09270802", "B", "X");
                }
                else if (yn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, "09270801", "B", "X");
                }
                else
                {
                    if (sTask.sItem.fDdMqtyExecFreq > max_freq)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, "09270803", "B", "X");
                    }
                }

                nI++;
                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Builds the look-up code from MidX(cRuleNo, 1, 6), a literal "00" and the RMidX suffix of
        /// the rule number. For every task of a group whose look-up is zero, it writes a message
        /// with "N" and '2' instead of a finding.
        /// </summary>
        private int tr_expert_check_0927090001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nI;
            double freq = 0;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);

            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);

                    // freq is set only at a group change, so it stays fixed for every task in the
                    // group.
                    freq = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo, 1, 2),
                        "X", "Y");
                }

                if (freq == 0)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');
                }
                nI++;

                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Sums lMdcnExecFreq per group and compares the sum with the group's look-up value. Tasks
        /// with suffix "01" or "02" get a daily-limit check first. Tasks with suffix "03" get only
        /// a presence check, and any other suffix is not checked.
        /// </summary>
        private int tr_expert_check_0927110001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nI;
            double freq = 0;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);
            long sum_freq = 0;

            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);

                    // sum_freq is a long and adds only lMdcnExecFreq, so the daily quantity plays
                    // no part in its comparison with freq.
                    sum_freq = 0;

                    freq = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "X", "T");
                }

                switch (TrFuncs.RMidX(sTask.cRuleNo, 1, 2))
                {
                    case "01":
                    case "02":
                        // Each task is added before the checks, so a task flagged for its daily
                        // quantity still counts toward the later tasks of the group.
                        sum_freq += sTask.sItem.lMdcnExecFreq;

                        // The daily limit is 2 when the suffix equals CONST_STR_PREC_01 and 3 for
                        // "02". Above it, the finding ends with CONST_STR_PREC_01, and the zero
                        // and total checks are skipped for this task.
                        if (TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == CONST_STR_PREC_01 && sTask.sItem.fDdMqtyExecFreq > 2 ||
                            TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == "02" && sTask.sItem.fDdMqtyExecFreq > 3)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                        }
                        else if (freq == 0)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                        }
                        else if (sum_freq > freq)
                        {
                            // Example: with a look-up of 10, tasks of 4 and 7 give sum_freq 4 and
                            // then 11. Only the second task, at 11 > 10, gets the "05" finding.
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05", "B", "X");
                        }

                        break;
                    case "03":
                        // For "03" tasks, a positive look-up is itself the finding, written with
                        // suffix "04".
                        if (freq > 0)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");
                        }
                        break;
                }

                nI++;

                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Runs two group checks, with the "0001" and "0002" codes. When neither returns 'Y', every
        /// task gets the CONST_STR_PREC_01 finding. When the second returns 'Y', a task whose daily
        /// quantity times days exceeds 1 gets message '1'. When only the first is 'Y', nothing is
        /// written.
        /// </summary>
        private int tr_expert_check_0927130001(S_TASK[] sPrmTaskArr)
        {
            char yn1 = 'N', yn2 = 'N';
            S_TASK sTask;
            int nI;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);

            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);

                    yn1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "I", "X");
                    yn2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002",
                        "I", "X");
                }

                if (yn1 != 'Y' && yn2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (yn2 == 'Y' && sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 1)
                {
                    // Example: 0.5 per day over 3 days gives 1.5, which is above 1, so the message
                    // is written.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nI++;

                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// A group whose sequence number is in class '1' is left out; the groups after it are
        /// still checked.
        /// </summary>
        private int tr_expert_check_0927160001(S_TASK[] sPrmTaskArr)
        {
            // Reads one look-up per group with the "0001" code. A daily quantity above 1 gives the
            // CONST_STR_PREC_01 finding; otherwise a positive look-up gives "02", so a task gets
            // at most one of the two.
            S_TASK sTask;
            int nI;
            double freq = 0;
            bool bClauseSkip = false;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);

            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);

                    bClauseSkip = false;
                    // tr_Expert_ge_clause_cls is called once per group with the sequence number,
                    // and the flag holds for all of the group's tasks.
                    if (tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo) == '1')
                    {
                        bClauseSkip = true;
                    }
                    freq = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "X", "Y");
                }

                // The skip flag is tested in both branches, so a class-'1' group writes neither
                // finding.
                if (!bClauseSkip && sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (!bClauseSkip && freq > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nI++;

                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// The total above 1 is kept per group, since sum_freq is reset at each group change. After
        /// the first overage, every later item of the group is also flagged.
        /// </summary>
        private int tr_expert_check_0927170001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nI;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);
            double sum_freq = 0;
            bool bClauseSkip = false;

            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);
                    sum_freq = 0;

                    // A class-'1' group is left out; the groups after it are still checked.
                    bClauseSkip = false;
                    if (tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo) == '1')
                    {
                        bClauseSkip = true;
                    }
                }

                // Example: tasks of 0.5 per day over 1 day and 1 per day over 1 day give totals of
                // 0.5 and then 1.5, so only the second task is flagged.
                sum_freq += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;

                if (!bClauseSkip && sum_freq > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nI++;

                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Keeps a per-group total of daily quantity times days and checks it by rule suffix.
        /// CONST_STR_PREC_01 is checked against a fixed 2, then against the look-up plus the total
        /// versus tr_Expert_ge_inoutday. "02" and "03" are checked against a limit from
        /// tr_expert_week_chk.
        /// </summary>
        private int tr_expert_check_0927180001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nI;
            // Holds the tr_Expert_ge_inoutday result cast to int, refreshed at each group change.
            int warning_age = 0;
            double freq = 0;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);
            double warning_day = 0;
            // week keeps its last value when a group's suffix is neither "02" nor "03". It is read
            // only in those two cases, and the group key includes the rule number, so their group
            // start has always recomputed it.
            int week = 0;
            nI = 0;
            sTask = sPrmTaskArr[nI];
            // t is the next free slot in esory and grows by one for each group that is not
            // skipped.
            int t = 0;
            bool bClauseSkip = false;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            // esory collects the sequence numbers seen so far, and aryInt[0] holds their count.
            // Both are passed to tr_expert_week_chk. esory has a slot for every task, so every
            // group of the run fits.
            int[] aryInt = new int[31];
            string[] esory = new string[Math.Max(31, sPrmTaskArr.Length)];
            for (int i = 0; i < 31; i++)
            {
                aryInt[i] = 0;
                esory[i] = "";
            }

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);

                    // A class-'1' group is left out, also from esory.
                    bClauseSkip = false;
                    if (tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo) == '1')
                    {
                        bClauseSkip = true;
                    }

                    warning_day = 0;
                    freq = tr_expert_sunhaeng_exists(sTask, "0927180001",
                        "X", "Y");
                    warning_age = (int)tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);

                    if (!bClauseSkip)
                    {
                        TrFuncs.StrNCpy(ref esory[t++], sKey, 5);
                    }
                    // aryInt[0] is set even for a skipped group, so tr_expert_week_chk then sees
                    // only the count of earlier groups.
                    aryInt[0] = t;

                    // When tr_expert_week_chk runs, aryInt[1] is 2 for suffix "02" and 1 for
                    // suffix "03".
                    if (TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == "02")
                    {
                        aryInt[1] = 2;
                        week = tr_expert_week_chk(esory, aryInt);
                    }
                    else if (TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == "03")
                    {
                        aryInt[1] = 1;
                        week = tr_expert_week_chk(esory, aryInt);
                    }
                }
                // The total is added after the group-change block, so the first task of a group
                // counts from 0.
                warning_day += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;


                switch (TrFuncs.RMidX(sTask.cRuleNo, 1, 2))
                {
                    case CONST_STR_PREC_01:
                        // Example: a total of 2 is not above 2. With a look-up of 5 and a
                        // warning_age of 6, 5 + 2 = 7 > 6 gives the "02" finding. A zero look-up
                        // never gives "02".
                        if (!bClauseSkip && warning_day > 2)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                        }
                        else if (!bClauseSkip && freq > 0 && freq + warning_day > warning_age)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                        break;
                    case "02":
                        // "02" groups write "04" and "03" groups write "03" once the total passes
                        // week.
                        if (!bClauseSkip && warning_day > week)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");
                        }
                        break;
                    case "03":
                        if (!bClauseSkip && warning_day > week)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                        }
                        break;
                }

                nI++;

                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Weighs each task by a factor chosen from its trimmed cDivCd, and flags the task once the
        /// group's weighted total passes 60. Class-'1' groups are left out.
        /// </summary>
        private int tr_expert_check_0927190001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nI;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);
            double warning_max_tlsrk = 0, warning_day = 0;
            bool bClauseSkip = false;

            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);
                    warning_day = 0;

                    bClauseSkip = false;
                    if (tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo) == '1')
                    {
                        bClauseSkip = true;
                    }
                }

                // A code that is not listed counts 0.
                switch (sTask.sItem.cDivCd.Trim())
                {
                    // Because cDivCd is trimmed before the switch, a code padded with spaces still
                    // matches these cases.
                    case "L3201002":
                    case "L3201006":
                        warning_max_tlsrk = 28;
                        break;
                    case "L3201003":
                        warning_max_tlsrk = 25;
                        break;
                    case "L3201005":
                        warning_max_tlsrk = 50;
                        break;
                    default:
                        warning_max_tlsrk = 0;
                        break;
                }
                // warning_day is reset at each group change, so the 60 limit applies per claim.
                warning_day += warning_max_tlsrk * sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;

                // Example: a factor of 25 at 1 per day over 3 days adds 75, which is above 60, so
                // that task is flagged. With a factor of 28, two tasks of 1 per day for 1 day give
                // 28 and then 56, and neither is flagged.
                if (!bClauseSkip && warning_day > 60)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nI++;

                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Flags each task once the group total of daily quantity times days passes 1. Groups of
        /// class '2' are left out.
        /// </summary>
        private int tr_expert_check_0927200001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nI;
            double warning_day = 0;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);
            bool bClauseSkip = false;

            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);
                    warning_day = 0;

                    // This method leaves out class '2'; the methods above leave out class '1'.
                    bClauseSkip = false;
                    if (tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo) == '2')
                    {
                        bClauseSkip = true;
                    }
                }

                warning_day += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                // Example: 1 per day for 1 day gives a total of 1, which is not flagged; a second
                // such task raises it to 2 and is flagged.
                if (!bClauseSkip && warning_day > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }


                nI++;

                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// For each group, reads tr_Expert_ge_inoutday into nL, one 'Y' check and one look-up with
        /// "X" and "T". It then adds each task's days to that look-up value.
        /// </summary>
        private int tr_expert_check_0927210001(S_TASK[] sPrmTaskArr)
        {
            char yn = 'N';
            S_TASK sTask;
            int nI;
            double freq = 0;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);

            nI = 0;
            sTask = sPrmTaskArr[nI];
            int nL = 0;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);

                    nL = (int)tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                    yn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "I", "X");
                    freq = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "X", "T");
                }

                // freq is set from the look-up at a group change and then grows by lMdcnExecFreq
                // per task, so the comparison with nL includes earlier tasks of the group.
                // Example: with a look-up of 3 and nL of 5, a task of 4 days gives 7 > 5 and the
                // "02" finding.
                freq += sTask.sItem.lMdcnExecFreq;

                // The 'Y' check comes first: without 'Y', every task gets the CONST_STR_PREC_01
                // finding. The daily-quantity message '1' is reached only when the total stays
                // within nL.
                if (yn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (freq > 0 && freq > nL)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nI++;
                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }        

        /// <summary>
        /// Runs two 'Y' checks per group, with codes "0001" and "0002". If neither is 'Y', every
        /// task gets the CONST_STR_PREC_01 finding. If only the first is, tasks whose daily
        /// quantity times days exceeds 1 get "02". If the second is 'Y', nothing is written.
        /// </summary>
        private int tr_expert_check_0927330001(S_TASK[] sPrmTaskArr)
        {
            char yn_sang1 = 'N', yn_sang2 = 'N';
            S_TASK sTask;
            int nI;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);

            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);

                    yn_sang1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                            "I", "X");
                    yn_sang2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002",
                            "I", "X");
                }

                if (yn_sang1 != 'Y' && yn_sang2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (yn_sang1 == 'Y' && yn_sang2 != 'Y')
                {
                    if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 1)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }

                nI++;

                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Compares age, the tr_Expert_ge_inoutday result, with a look-up value that grows by each
        /// task's daily quantity times days.
        /// </summary>
        private int tr_expert_check_0927350001(S_TASK[] sPrmTaskArr)
        {
            char yn = 'N';
            S_TASK sTask;
            int nI;
            int age = 0;
            double freq = 0;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);

            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);

                    age = (int)tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                    yn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "I", "X");
                    freq = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "X", "Y");
                }
                // The value grows only when the look-up is positive. With a zero look-up freq
                // stays 0, so the first branch would need an age below 0. Example: a look-up of 4
                // plus a task of 2 per day over 1 day gives 6; age 5 < 6 writes the
                // CONST_STR_PREC_01 finding.
                if (freq > 0)
                {
                    freq += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                }

                // Otherwise, a missing 'Y' gives message '1' rather than a finding.
                if (age < freq)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (yn != 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nI++;
                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Uses tr_Expert_gc_get_age, two 'Y' checks of the same "0001" code with "I" and "B", and
        /// a tr_expert_week_chk limit over all sequence numbers seen so far. Each task gets the
        /// first finding that applies from an ordered chain.
        /// </summary>
        private int tr_expert_check_0927360001(S_TASK[] sPrmTaskArr)
        {
            char yn1 = 'N', yn2 = 'N';
            S_TASK sTask;
            int nI;
            int age = 0;
            double freq = 0;
            string sKey = "".PadRight(5);
            string sKey2 = "".PadRight(10);
            int jj = 0;
            int week = 0;
            nI = 0;
            sTask = sPrmTaskArr[nI];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nI = 0;
            sTask = sPrmTaskArr[nI];
            int[] aryInt = new int[31];
            string[] esory = new string[Math.Max(31, sPrmTaskArr.Length)];
            for (int i = 0; i < 31; i++)
            {
                aryInt[i] = 0;
                esory[i] = "";
            }


            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.cRuleNo, sKey2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sKey2, sTask.cRuleNo, 10);

                    age = (int)tr_Expert_gc_get_age(sTask);
                    yn1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "I", "X");
                    yn2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001",
                        "B", "X");

                    // Unlike 0927180001, every group is added to esory, and aryInt[1] is always 2
                    // here.
                    TrFuncs.StrNCpy(ref esory[jj++], sKey, 5);
                    aryInt[0] = jj;
                    aryInt[1] = 2;
                    week = tr_expert_week_chk(esory, aryInt);
                }

                freq += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;

                // An age outside 3 to 10 inclusive gives "02" before any other check. For example,
                // ages 2 and 11 do; ages 3 and 10 do not.
                if (age < 3 || age > 10)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (freq > week)
                {
                    // Example: with age 5 and week 2, freq reaching 3 gives "03".
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (yn1 != 'Y')
                {
                    // With age and total in range, a missing 'Y' for "I" gives the
                    // CONST_STR_PREC_01 finding. Only after that does a 'Y' for "B" give "04".
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (yn2 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");
                }
                nI++;
                if (nI >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nI];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
    }
}
