/*
 * Runs nine rule checks. Each takes the task array for one rule number, combines
 * earlier-prescription lookups, diagnosis checks and dose or frequency totals, and records results
 * through tr_expert_jrnae_jojung_insert, tr_expert_jrnae_msg or tr_expert_jrnae_apit_rtn. Each
 * check reads index 0, sorts the array with tr_expert_process_sort when cIsSort is 'Y' (one check
 * sorts regardless), then reads index 0 again. It walks forward until a task's rule number no
 * longer matches strRuleNum in its first 10 characters or, in most checks, until the array ends.
 * Adjacent tasks that share a specification sequence number and a rule or grant number form a
 * group, and lookups run when a group starts rather than for every task. Most result codes are the
 * rule number's first six characters plus a two-character suffix, some checks use fixed codes, and
 * every check returns 0.
 */
using System;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Walks the tasks of the current rule number and inserts at most one result code per task,
        /// chosen by the group's two-character precedence code and six earlier-prescription
        /// lookups. The array must hold at least one task, since index 0 is read before anything
        /// else.
        /// </summary>
        int tr_expert_check_3396080001(S_TASK[] sPrmTaskArr)
        {
            S_TASK task;
            int idx;
            // prior1 to prior6 keep their values from task to task until the grant number or the
            // group changes.
            double prior1 = 0.0;
            double prior2 = 0.0;
            double prior3 = 0.0;
            double prior4 = 0.0;
            double prior5 = 0.0;
            double prior6 = 0.0;
            // The previous-key strings start as blanks of the compared width, so the first task
            // opens a group unless its own keys are blank too.
            string prevRuleNo = "".PadRight(10);
            string prevSpecSeqNo = "".PadRight(5);
            string prevGrantNo = "".PadRight(13);
            string precCode = string.Empty;
            string endDate = string.Empty;

            idx = 0;
            task = sPrmTaskArr[idx];

            if (this.cIsSort == 'Y')
            {
                // The group-change tests below only compare each task with the one before it, so
                // tasks of one group are handled together only when they are adjacent, which the
                // sort arranges when cIsSort is 'Y'.
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 6);
            }

            // The task is read again after sorting because the sort may have moved another task to
            // index 0.
            idx = 0;
            task = sPrmTaskArr[idx];

            for (; ; )
            {
                // A group is a run of adjacent tasks with the same 5-character specification
                // sequence number and 10-character rule number; precCode and endDate are set once
                // for the group.
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, prevSpecSeqNo, 5) != 0
                     || TrFuncs.StrNCmp(task.cRuleNo, prevRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref prevRuleNo, task.cRuleNo, 10);
                    TrFuncs.StrNCpy(ref prevSpecSeqNo, task.sItem.cSpecSeqNo, 5);

                    // precCode is a two-character code taken by RMidX from the trimmed rule
                    // number; it picks the switch case below, and a code with no matching case
                    // adds nothing for the whole group.
                    precCode = TrFuncs.RMidX(prevRuleNo.Trim(), 1, 2);
                    endDate = tr_Expert_ge_get_from_end_date(task.sItem);
                    // Blanking prevGrantNo makes the grant-number test below true for the first
                    // task of every group, so the six lookups run again for a new group even when
                    // the grant number is unchanged, unless that grant number is blank.
                    prevGrantNo = "".PadRight(13);
                }

                // Only the first 8 characters of the grant number are compared and copied. The six
                // earlier-prescription lookups therefore run again only when those 8 characters
                // change or a new group starts, not on every task.
                if (TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, prevGrantNo, 8) != 0)
                {
                    TrFuncs.StrNCpy(ref prevGrantNo, task.sItem.cMprscGrantNo, 8);

                    // Each lookup uses the rule number's first six characters followed by a
                    // four-digit suffix; below, only whether a result is above zero, or equal to
                    // zero for prior5, matters.
                    prior1 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    prior2 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "Y");
                    prior3 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "Y");
                    prior4 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0004", "X", "Y");
                    prior5 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0005", "X", "Y");
                    prior6 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0006", "X", "Y");
                }

                switch (precCode)
                {
                    // Branches are tried in order and only the first match inserts, so a task gets
                    // at most one code. The prior2 and prior3 tests split on endDate against a
                    // fixed cut-off: before it they give suffix 02 or 03, and on or after it they
                    // give 06 or 07, but only when prior5 is zero. Example: prior2 = 1, prior5 = 1
                    // and endDate after the cut-off skip both prior2 branches and fall through to
                    // the prior3, prior4 and prior6 tests.
                    case CONST_STR_PREC_01:
                        if (prior1 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                        }
                        else if (prior2 > 0 && TrFuncs.StrNCmp(endDate, "20131101", 8) < 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                        else if (prior2 > 0 && prior5 == 0 && TrFuncs.StrNCmp(endDate, "20131101", 8) >= 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "06", "B", "X");
                        }
                        else if (prior3 > 0 && TrFuncs.StrNCmp(endDate, "20131101", 8) < 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");
                        }
                        else if (prior3 > 0 && prior5 == 0 && TrFuncs.StrNCmp(endDate, "20131101", 8) >= 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "07", "B", "X");
                        }
                        else if (prior4 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "B", "X");
                        }
                        else if (prior6 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "08", "B", "X");
                        }
                        break;
                    // Case 02 reports only when prior3 is positive, and then uses suffix 05.
                    case "02":
                        if (prior3 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "05", "B", "X");
                        }
                        break;
                    case "03":
                        if (prior4 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "B", "X");
                        }
                        break;
                    // For 04 the order is prior2, then prior4, then prior3, giving suffixes 09, 04
                    // and 05; case 05 puts prior1 first and ends with prior2.
                    case "04":
                        if (prior2 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "09", "B", "X");
                        }
                        else if (prior4 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "B", "X");
                        }
                        else if (prior3 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "05", "B", "X");
                        }
                        break;
                    case "05":
                        if (prior1 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                        }
                        else if (prior4 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "B", "X");
                        }
                        else if (prior3 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "05", "B", "X");
                        }
                        else if (prior2 > 0)
                        {
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "09", "B", "X");
                        }
                        break;
                    default:
                        break;
                }

                // The loop stops after the last array element or at the first task whose rule
                // number differs from strRuleNum in its first 10 characters; tasks after that
                // point are not looked at.
                idx++;
                if (idx >= sPrmTaskArr.Length) break;

                task = sPrmTaskArr[idx];
                if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Checks each task of the current rule number against how often it was run, in groups of
        /// one specification sequence number and one full 13-character grant number. Unlike the
        /// other checks here, it sorts with mode 6 whatever cIsSort holds, and it sorts again with
        /// mode 1 before returning.
        /// </summary>
        int tr_expert_check_3396090001(S_TASK[] sPrmTaskArr)
        {
            double priorSame = 0.0;
            double prior3 = 0.0;
            string prevAdmType = "".PadRight(1);
            string prevGrantNo = "".PadRight(13);

            S_TASK task;
            int idx;
            int inOutDays = 0;
            string prevSpecSeqNo = "".PadRight(5);
            long execFreqSum = 0;

            idx = 0;
            task = sPrmTaskArr[idx];

            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

            idx = 0;
            task = sPrmTaskArr[idx];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, prevSpecSeqNo, 5) != 0
                     || TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, prevGrantNo, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref prevSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref prevGrantNo, task.sItem.cMprscGrantNo, 13);

                    // inOutDays and the two lookups are fetched once per group, and execFreqSum
                    // starts again from zero with each group.
                    inOutDays = tr_Expert_ge_inoutday(task.sItem.cSpecSeqNo);
                    execFreqSum = 0;

                    // priorSame looks up the rule number rebuilt from its first six characters, 00
                    // and the two characters RMidX takes from it, while prior3 always uses suffix
                    // 0003.
                    priorSame = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(task.cRuleNo, 1, 2), "X", "Y");
                    prior3 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "Y");
                }

                // execFreqSum is reset when the group changes and when the admission type changes,
                // so each group keeps its own running total.
                if (TrFuncs.StrNCmp(task.sItem.cPrscAdmType, prevAdmType, 1) != 0)
                {
                    execFreqSum = 0;
                    TrFuncs.StrNCpy(ref prevAdmType, task.sItem.cPrscAdmType, 1);
                }
                // The running total includes the current task, so the tests below see every
                // frequency of the group up to and including this one.
                execFreqSum += task.sItem.lMdcnExecFreq;

                // For admission type 1, a report needs a positive earlier count, and the running
                // total plus that count must go above inOutDays. Example: inOutDays 10, priorSame
                // 4 and frequencies 3 then 4 give totals 3 and 7, so 7 and 11 are tested; the
                // first task passes and the second gets suffix 01.
                if (prevAdmType == "1")
                {
                    if (((execFreqSum + priorSame) > inOutDays) && priorSame > 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else if (TrFuncs.RMidX(task.cRuleNo, 1, 2) == CONST_STR_PREC_01
                         && ((execFreqSum + prior3) > inOutDays) && prior3 > 0)
                    {
                        // Reached only when the 01 test fails and the rule's own two-character
                        // code equals CONST_STR_PREC_01; the same sum test is then made against
                        // prior3.
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }
                else
                {
                    // Other admission types ignore frequencies: any positive priorSame reports 01;
                    // otherwise a positive prior3 reports 02 for a rule whose own code equals
                    // CONST_STR_PREC_01.
                    if (priorSame > 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else if (TrFuncs.RMidX(task.cRuleNo, 1, 2) == CONST_STR_PREC_01
                         && prior3 > 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }

                idx++;
                if (idx >= sPrmTaskArr.Length) break;

                task = sPrmTaskArr[idx];
                if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }



            // This second sort runs after the walk whether or not cIsSort is set, so the array
            // leaves this check in mode 1 order.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            return 0;
        }

        /// <summary>
        /// Chooses one result per task for the current rule number from a diagnosis check, a clause
        /// class and four earlier-prescription lookups, in groups of one specification sequence
        /// number and one rule number. Which tests apply depends on whether endDate falls before or
        /// after a fixed cut-off.
        /// </summary>
        int tr_expert_check_3396110001(S_TASK[] sPrmTaskArr)
        {
            char sangExists = 'N';
            char clauseCls = 'N';
            S_TASK task;
            int idx;
            string endDate = string.Empty;
            double prior1 = 0.0;
            double prior2 = 0.0;
            double prior3 = 0.0;
            double prior4 = 0.0;

            string prevSpecSeqNo = "".PadRight(5);
            string prevRuleNo = "".PadRight(10);
            string prevGrantNo = "".PadRight(13);

            idx = 0;
            task = sPrmTaskArr[idx];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            idx = 0;
            task = sPrmTaskArr[idx];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, prevSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, prevRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref prevSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref prevRuleNo, task.cRuleNo, 10);
                    endDate = tr_Expert_ge_get_from_end_date(task.sItem);
                    // sangExists and clauseCls are taken once per group, and sangExists is only
                    // ever compared with 'Y'.
                    sangExists = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");
                    clauseCls = tr_Expert_ge_clause_cls(task.sItem.cSpecSeqNo);
                    // The prior values and the grant number start again for each group, so no
                    // group keeps what an earlier group left.
                    prior1 = 0.0;
                    prior2 = 0.0;
                    prior3 = 0.0;
                    prior4 = 0.0;
                    prevGrantNo = "".PadRight(13);
                    // With clause class 2 the lookups are made once for the whole group; prior2 is
                    // looked up with C as the last argument and the others with T.
                    if (clauseCls == '2')
                    {
                        prior1 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "T");

                        prior2 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "C");
                        prior3 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "T");
                        prior4 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0004", "X", "T");
                    }
                }

                // With clause class 1 the lookups are redone whenever the grant number changes
                // within the group, and the blanking at group start makes this happen for the
                // first task of each group unless its grant number is blank. For any clause class
                // other than 1 or 2, all four values stay zero.
                if (clauseCls == '1' && TrFuncs.StrNCmp(task.sItem.cMprscGrantNo.PadRight(13, ' '), prevGrantNo, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref prevGrantNo, task.sItem.cMprscGrantNo, 13);

                    prior1 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "T");

                    prior2 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "X", "C");
                    prior3 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "X", "T");
                    prior4 = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0004", "X", "T");
                }

                // Only the first passing test acts, and prior2 must be above 1, not just above 0,
                // to give 02. Example on or after the cut-off: prior1 0, prior2 1, prior3 0,
                // prior4 0 and sangExists 'Y' miss the 01, 02, 03 and 04 tests and reach the inner
                // branch, which sends message 01 instead of inserting a code.
                if (TrFuncs.StrNCmp(endDate, "20151001", 8) >= 0)
                {
                    if (prior1 > 0 && prior4 == 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");        // 전문의 아님
                    }
                    else if (prior2 > 1 || prior3 > 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");   // 전문의 아님
                    }
                    else if (sangExists != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");   // 전문의 아님
                    }
                    else if (prior2 == 0 && prior3 == 0 && prior4 == 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "B", "X");   // 전문의 아님
                    }
                    else
                    {
                        // 16년 심평원에 의해 정신과에 pfp 진료재량권 부여
                        if (prior2 > 0 || prior3 > 0)
                        {
                            // prior3 is not positive here, since the 02 test would have caught it,
                            // so the outer test turns on prior2; with prior4 also positive the
                            // task still gets code 05, otherwise it gets only a message.
                            if (prior4 > 0)
                            {
                                tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "05", "B", "X");   // 전문의 아님                            
                            }
                            else
                            {
                                tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "01", "N", '1');
                            }
                        }
                        else
                        {
                            // With neither prior2 nor prior3 positive, a positive prior4 gives
                            // message 02, and anything else gives message 01.
                            if (prior4 > 0)
                            {
                                tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "N", '1');
                            }
                            else
                            {
                                tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                            }
                        }
                    }
                }
                else
                {
                    // Before the cut-off, prior1 reports on its own without the prior4 condition,
                    // prior4 plays no part in the 04 test, and every case the tests miss ends in
                    // message 01.
                    if (prior1 > 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");        // 전문의 아님
                    }
                    else if (prior2 > 1 || prior3 > 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");   // 전문의 아님
                    }
                    else if (sangExists != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");   // 전문의 아님
                    }
                    else if (prior2 == 0 && prior3 == 0)
                    {
                        tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "B", "X");   // 전문의 아님
                    }
                    else
                    {
                        tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }

                idx++;
                if (idx >= sPrmTaskArr.Length) break;

                task = sPrmTaskArr[idx];
                if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Adds up a weighted dose over each group of tasks that share a rule number, specification
        /// sequence number and 13-character grant number. A group whose total goes above 2000 is
        /// reported once, through tr_expert_jrnae_apit_rtn with the group's specification number
        /// rather than a single task.
        /// </summary>
        int tr_expert_check_3396120001(S_TASK[] sPrmTaskArr)
        {
            S_TASK task;
            int idx;
            string prevSpecSeqNo = "".PadRight(5);
            string prevGrantNo = "".PadRight(13);
            string prevRuleNo = "".PadRight(10);
            double unitDose = 0.0;
            double totalDose = 0.0;

            idx = 0;
            task = sPrmTaskArr[idx];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            idx = 0;
            task = sPrmTaskArr[idx];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(task.cRuleNo, prevRuleNo, 10) != 0 ||
                    TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, prevSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, prevGrantNo, 13) != 0)
                {
                    // The finished group's total is checked when the next group starts, before the
                    // previous-key strings are overwritten, so prevSpecSeqNo still names the group
                    // being reported. On the first pass totalDose is zero and nothing is reported.
                    // Example: unit dose 500 with quantity 3 and unit dose 1000 with quantity 1
                    // give 2500, which is above 2000.
                    if (totalDose > 0 && totalDose > 2000)
                    {
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, 0, prevSpecSeqNo, "ALL", "A", 0.0, "33961201", "B", "X");
                    }

                    // This is the loop's only exit, and it is tested only after the finished group
                    // has been checked, so the last group is judged before the method leaves.
                    if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                        break;

                    totalDose = 0;

                    TrFuncs.StrNCpy(ref prevSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref prevGrantNo, task.sItem.cMprscGrantNo, 13);
                    TrFuncs.StrNCpy(ref prevRuleNo, task.cRuleNo, 10);
                }

                // The unit dose comes from the main component code; codes with the same value
                // share a case.
                switch (task.sItem.cMainCompnCd)
                {
                    case "641800ATR":
                    case "191502ATR":
                        unitDose = 500;
                        break;
                    case "642000ATR":
                    case "191504ATR":
                        unitDose = 1000;
                        break;
                    case "641900ATR":
                    case "191505ATR":
                        unitDose = 750;
                        break;
                    case "474300ATR":
                        unitDose = 500;
                        break;
                    case "518500ATR":
                        unitDose = 500;
                        break;
                    case "502300ATR":
                    case "524700ATR":
                    case "632000ATR":
                    case "518600ATR":
                        unitDose = 1000;
                        break;
                    case "513700ATR":
                    case "523800ATR":
                        unitDose = 500;
                        break;
                    default:
                        break;
                }

                totalDose = totalDose + unitDose * task.sItem.fDdMqtyExecFreq;
                idx++;
                // Past the end of the array an empty S_TASK is used, so the group-change test
                // above is evaluated once more for the last group.
                if (idx < sPrmTaskArr.Length)
                    task = sPrmTaskArr[idx];
                else
                    task = new S_TASK();
            }
            return 0;
        }

        /// <summary>
        /// Builds a weighted daily total for each group of one specification sequence number and
        /// one grant number. Once a task with one of four marked component codes has appeared in
        /// the group, every following task of that group is checked against fixed limits, first on
        /// its own and then together with earlier prescriptions.
        /// </summary>
        int tr_expert_check_3396130001(S_TASK[] sPrmTaskArr)
        {
            S_TASK task;

            int idx;
            string endDate = "".PadRight(8);
            string prevSpecSeqNo = "".PadRight(5);
            string prevGrantNo = "".PadRight(13);
            double unitDose = 0.0;
            double totalDose = 0.0;
            double priorTotal = 0.0;
            double prior500 = 0.0;
            double prior1000 = 0.0;
            double prior750 = 0.0;
            bool isTarget = false;

            idx = 0;
            task = sPrmTaskArr[idx];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            idx = 0;
            task = sPrmTaskArr[idx];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, prevSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, prevGrantNo, 13) != 0)
                {
                    totalDose = 0;
                    isTarget = false;
                    TrFuncs.StrNCpy(ref prevSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref prevGrantNo, task.sItem.cMprscGrantNo, 13);
                    endDate = tr_Expert_ge_get_from_end_date(task.sItem);
                    // Each earlier-prescription result is weighted by its own unit dose, and the
                    // three are summed into priorTotal. Example: results 2, 0 and 1 give 1000 + 0
                    // + 750 = 1750.
                    prior500 = tr_expert_sunhaeng_exists(task, "3396130001", "X", "D") * 500;
                    prior1000 = tr_expert_sunhaeng_exists(task, "3396130002", "X", "D") * 1000;
                    prior750 = tr_expert_sunhaeng_exists(task, "3396130003", "X", "D") * 750;
                    priorTotal = prior500 + prior1000 + prior750;
                }

                // Only the last four cases set isTarget, but every listed code adds to the group
                // total, so doses from tasks before the marked one count too.
                switch (task.sItem.cMainCompnCd)
                {
                    case "421100ATB":
                        unitDose = 400;
                        break;
                    case "443400ATB":
                        unitDose = 500;
                        break;
                    case "443500ATB":
                        unitDose = 500;
                        break;
                    case "452700ATB":
                        unitDose = 500;
                        break;
                    case "452900ATB":
                        unitDose = 500;
                        break;
                    case "461200ATB":
                        unitDose = 500;
                        break;
                    case "469100ATB":
                        unitDose = 1000;
                        break;
                    case "471800ATB":
                        unitDose = 1000;
                        break;
                    case "471900ATB":
                        unitDose = 250;
                        break;
                    case "474200ATB":
                        unitDose = 250;
                        break;
                    case "474300ATB":
                        unitDose = 500;
                        break;
                    case "497200ATB":
                        unitDose = 500;
                        break;
                    case "498100ATB":
                        unitDose = 850;
                        break;
                    case "498600ATB":
                        unitDose = 500;
                        break;
                    case "502200ATB":
                        unitDose = 500;
                        break;
                    case "502300ATB":
                        unitDose = 1000;
                        break;
                    case "502900ATB":
                        unitDose = 850;
                        break;
                    case "507000ATB":
                        unitDose = 850;
                        break;
                    case "507100ATB":
                        unitDose = 1000;
                        break;
                    case "513700ATB":
                        unitDose = 500;
                        break;
                    case "518800ATB":
                    case "519600ATB":
                    case "520500ATB":
                        unitDose = 1000;
                        break;
                    case "520600ATB":
                        unitDose = 850;
                        break;
                    case "520700ATB":
                        unitDose = 500;
                        break;
                    case "523600ATB":
                    case "523700ATB":
                        unitDose = 500;
                        break;
                    case "637200ATB":
                        unitDose = 500;
                        break;
                    case "191501ATB":
                        isTarget = true;
                        unitDose = 250;
                        break;
                    case "191502ATB":
                        isTarget = true;
                        unitDose = 500;
                        break;
                    case "191503ATB":
                        isTarget = true;
                        unitDose = 850;
                        break;
                    case "191504ATB":
                        isTarget = true;
                        unitDose = 1000;
                        break;
                    default:
                        break;
                }

                totalDose = totalDose + unitDose * task.sItem.fDdMqtyExecFreq;

                // isTarget is cleared only at a group change, so once set it stays set and every
                // later task of the group is checked as well. The limit on the current total is
                // 2500 before the endDate cut-off and 2550 from it onward, and the sum with
                // priorTotal is tried only when that test fails. Example: priorTotal 1750 and a
                // current total of 1000 on or after the cut-off miss the first test but give 2750,
                // so code 33961302 is inserted.
                if (isTarget)
                {
                    if ((TrFuncs.StrNCmp(endDate, "20140701", 8) < 0 && totalDose > 2500)
                         || (TrFuncs.StrNCmp(endDate, "20140701", 8) >= 0 && totalDose > 2550))
                    {
                        tr_expert_jrnae_jojung_insert(task, "33961301", "B", "X");
                    }
                    else if (priorTotal > 0 && (priorTotal + totalDose) > 2550)
                    {
                        tr_expert_jrnae_jojung_insert(task, "33961302", "B", "X");
                    }
                }
                idx++;
                if (idx >= sPrmTaskArr.Length) break;

                task = sPrmTaskArr[idx];
                if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }
            return 0;
        }

        /// <summary>
        /// For each group of one specification sequence number and one grant number, adds up unit
        /// dose times daily quantity. It reports a single task when the group holds both a
        /// component from the first seven cases and one from the last four, and the total is above
        /// 8.
        /// </summary>
        int tr_expert_check_3396140001(S_TASK[] sPrmTaskArr)
        {
            S_TASK task;
            int idx;
            string prevSpecSeqNo = "".PadRight(5);
            string prevGrantNo = "".PadRight(13);
            double unitDose = 0.0;
            double totalDose = 0.0;
            bool hasTarget = false;
            // checkIdx holds the array index of the latest task in the group with one of the first
            // seven component codes, and that task receives the report; -1 means there is none
            // yet.
            int checkIdx = -1;

            idx = 0;
            task = sPrmTaskArr[idx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            idx = 0;
            task = sPrmTaskArr[idx];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, prevSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.sItem.cMprscGrantNo, prevGrantNo, 13) != 0)
                {
                    // The finished group is judged when the next group starts, before the counters
                    // are reset; on the first pass checkIdx is -1 and nothing happens.
                    if (checkIdx > -1)
                    {
                        if (hasTarget && totalDose > 8)
                            tr_expert_jrnae_jojung_insert(sPrmTaskArr[checkIdx], "33961401", "B", "X");
                    }

                    checkIdx = -1;
                    totalDose = 0;
                    hasTarget = false;

                    TrFuncs.StrNCpy(ref prevSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref prevGrantNo, task.sItem.cMprscGrantNo, 13);
                }

                switch (task.sItem.cMainCompnCd)
                {
                    case "474200ATB":
                        checkIdx = idx;
                        unitDose = 1;
                        break;
                    case "474300ATB":
                        checkIdx = idx;
                        unitDose = 2;
                        break;
                    case "474300ATR":
                        checkIdx = idx;
                        unitDose = 2;
                        break;
                    case "488800ATB":
                        checkIdx = idx;
                        unitDose = 1;
                        break;
                    case "488900ATB":
                        checkIdx = idx;
                        unitDose = 2;
                        break;
                    case "489000ATB":
                        checkIdx = idx;
                        unitDose = 4;
                        break;
                    case "498600ATB":
                        checkIdx = idx;
                        unitDose = 1;
                        break;
                    case "165701ATB":
                        hasTarget = true;
                        unitDose = 1;
                        break;
                    case "165702ATB":
                        hasTarget = true;
                        unitDose = 2;
                        break;
                    case "165703ATB":
                        hasTarget = true;
                        unitDose = 3;
                        break;
                    case "165704ATB":
                        hasTarget = true;
                        unitDose = 4;
                        break;
                    default:
                        break;
                }

                totalDose = totalDose + unitDose * task.sItem.fDdMqtyExecFreq;

                idx++;
                if (idx >= sPrmTaskArr.Length) break;

                task = sPrmTaskArr[idx];
                if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }

            // The last group has no following group to trigger the check above, so it is judged
            // here after the loop. Example: a 474300ATB task with quantity 2 adds 4 and a
            // 165704ATB task with quantity 1.5 adds 6, so the total of 10 is above 8 and the
            // 474300ATB task is reported.
            if (checkIdx > -1 && hasTarget && totalDose > 8)
                tr_expert_jrnae_jojung_insert(sPrmTaskArr[checkIdx], "33961401", "B", "X");

            return 0;
        }

        /// <summary>
        /// Looks up three earlier-prescription results once per group of one specification sequence
        /// number and one rule number. It inserts code 01 for every task of a group where the first
        /// two results are both positive or the third is positive; both branches give the same
        /// code, so all tasks in a group get the same result.
        /// </summary>
        int tr_expert_check_3396190001(S_TASK[] sPrmTaskArr)
        {
            double prior1 = 0.0;
            double prior2 = 0.0;
            double prior3 = 0.0;

            S_TASK task;
            int idx;
            long execFreqSum = 0;
            string prevSpecSeqNo = "".PadRight(5);
            string prevRuleNo = "".PadRight(10);

            idx = 0;
            task = sPrmTaskArr[idx];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            idx = 0;
            task = sPrmTaskArr[idx];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, prevSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, prevRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref prevSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref prevRuleNo, task.cRuleNo, 10);
                    tr_Expert_ge_inoutday(task.sItem.cSpecSeqNo);
                    prior1 = tr_expert_sunhaeng_exists(task, "3396190001", "X", "U");
                    prior2 = tr_expert_sunhaeng_exists(task, "3396190002", "X", "U");
                    prior3 = tr_expert_sunhaeng_exists(task, "3396190003", "X", "U");

                }
                execFreqSum += task.sItem.lMdcnExecFreq;


                if (prior1 > 0 && prior2 > 0)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (prior3 > 0)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                idx++;
                if (idx >= sPrmTaskArr.Length) break;

                task = sPrmTaskArr[idx];
                if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Reports each task of the current rule number from three diagnosis checks and, for one
        /// case, from a sex and an age derived from the group's entry in s_Mynae; these are found
        /// once per group of one rule number and one specification sequence number.
        /// </summary>
        int tr_expert_check_3399000001(S_TASK[] sPrmTaskArr)
        {
            char sex = 'E';
            char sang1 = 'N';
            char sang2 = 'N';
            char sang3 = 'N';
            int age = 0;
            S_TASK task;
            int idx;
            bool inserted = false;
            string prevSpecSeqNo = "".PadRight(5);
            string prevRuleNo = "".PadRight(10);
            string diagFrDt = string.Empty;
            string juminNo = string.Empty;

            idx = 0;
            task = sPrmTaskArr[idx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            idx = 0;
            task = sPrmTaskArr[idx];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(task.cRuleNo, prevRuleNo, 10) != 0 || TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, prevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref prevSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref prevRuleNo, task.cRuleNo, 10);

                    // Start date and resident number are taken for the specification of the
                    // current group.
                    diagFrDt = string.Empty;
                    juminNo = string.Empty;
                    // Only the first of the nSujinCnt entries in s_Mynae with a matching
                    // specification number is used; if none matches, both strings stay empty and
                    // are passed on that way.
                    for (int i = 0; i < nSujinCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref diagFrDt, s_Mynae[i].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref juminNo, s_Mynae[i].cPatJuminNo, 13);
                            break;
                        }
                    }

                    sex = tr_Expert_gc_get_sex(juminNo);
                    age = tr_Expert_gc_get_age(diagFrDt, juminNo);

                    // The three checks use the rule's first six characters with suffixes 0001 to
                    // 0003, and only a result of 'Y' counts as present.
                    sang1 = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");
                    sang2 = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "I", "X");
                    sang3 = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "I", "X");
                }

                // inserted is reset for each task and records whether a code was inserted for it,
                // which decides the message that follows.
                inserted = false;
                // When none of the three checks is present, the task gets 01. When the second is
                // present but not the first, the age limit is above 15 for sex 'W' and above 17
                // otherwise. Example: sex 'W' and age 16 give code 02, while age 15 gives no code.
                if (sang1 != 'Y' && sang2 != 'Y' && sang3 != 'Y')
                {
                    inserted = true;
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sang1 != 'Y' && sang2 == 'Y')
                {
                    if (sex == 'W')
                    {
                        if (age > 15)
                        {
                            inserted = true;
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                    }
                    else
                    {
                        if (age > 17)
                        {
                            inserted = true;
                            tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                        }

                    }
                }

                // A task that got no code gets message 01, and that includes every task where the
                // first check is present; a task that got a code also gets message 02 when the
                // third check is present.
                if (!inserted)
                {
                    tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (sang3 == 'Y')
                {
                    tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "N", '1');
                }

                idx++;
                if (idx >= sPrmTaskArr.Length) break;

                task = sPrmTaskArr[idx];
                if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Checks each task of the current rule number against its dosing count and against a
        /// diagnosis check made once per group of one specification sequence number and one rule
        /// number.
        /// </summary>
        int tr_expert_check_3439000001(S_TASK[] sPrmTaskArr)
        {
            char sangExists = 'N';
            S_TASK task;
            int idx;
            string prevSpecSeqNo = "".PadRight(5);
            string prevRuleNo = "".PadRight(10);
            string insertCode1, insertCode2, sangCode;

            idx = 0;
            task = sPrmTaskArr[idx];

            // The two insert codes and the diagnosis rule number are built once from the task at
            // index 0 before sorting, and are reused for every task.
            insertCode1 = TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            insertCode2 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";
            sangCode = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            idx = 0;
            task = sPrmTaskArr[idx];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, prevSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, prevRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref prevSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref prevRuleNo, task.cRuleNo, 10);

                    sangExists = tr_expert_sang_exists_check(task, sangCode, "I", "X");
                }

                // The count test comes first, so a task over the limit gets 02 whatever the
                // diagnosis check says. Example: quantity 1.5 and frequency 2 give 3, which is
                // above 2; quantity 1 and frequency 2 give exactly 2 and fall through to the
                // diagnosis test.
                if (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq > 2d) //3655701ATB 투여 횟수가 2보다 큰 경우(1일 2회 또는 8시간 간격 1회 초과)					
                {
                    tr_expert_jrnae_jojung_insert(task, insertCode2, "B", "X");
                }
                else if (sangExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(task, insertCode1, "B", "X");
                }

                idx++;
                if (idx >= sPrmTaskArr.Length) break;

                task = sPrmTaskArr[idx];
                if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }
    }
}
