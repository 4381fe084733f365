/*
 * Rule checks that walk a run of adjacent S_TASK entries sharing the rule number in strRuleNum and
 * decide, task by task, whether to call tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg with
 * a result code, mostly built from MidX(cRuleNo, 1, 6) and a suffix. Each method first sorts the
 * array through tr_expert_process_sort when the shared flag cIsSort is 'Y', passing the shared
 * nTaskCnt by reference, and then starts again at index 0. Lookups such as
 * tr_expert_sang_exists_check, tr_expert_sunhaeng_exists and tr_expert_special_fetch run only when
 * cSpecSeqNo changes, so their results and most running totals are shared by the consecutive tasks
 * of one cSpecSeqNo group. Each loop stops at the end of the array or at the first later task
 * whose cRuleNo differs from strRuleNum over 10 characters, and every method returns 0.
 */
using System;
using System.Windows.Forms;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        //조항계수 특정인
        private int tr_expert_check_1402540001(S_TASK[] sPrmTaskArr)
        {
            // These flags hold the lookup results for the current cSpecSeqNo group; 'Y' is the
            // only value the decisions below treat as a hit, so any other returned character
            // counts as not found.
            char chSangExistYn = 'N';
            char chSangExistYn2 = 'N';
            S_TASK sTask;
            int ii;
            // Holds the cSpecSeqNo of the group being processed; a first task whose cSpecSeqNo
            // compares equal to these five spaces triggers no lookup, and both flags keep their
            // start value 'N' for it.
            string agTmpSpecSeqNo = "".PadRight(5);

            ii = 0;
            // Reading index 0 throws IndexOutOfRangeException for an empty array, so every caller
            // must pass at least one task.
            sTask = sPrmTaskArr[ii];

            // Sorting is optional and driven by the shared cIsSort flag; when tasks of one
            // cSpecSeqNo are not adjacent, the lookups below simply run again each time that value
            // comes back.
            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            ii = 0;
            // sTask is read again after the sort so the loop begins with whatever element now sits
            // at index 0.
            sTask = sPrmTaskArr[ii];


            // A do-while is used, so the first task is processed without testing its cRuleNo
            // against strRuleNum; only the later tasks are tested by the condition at the bottom.
            do
            {
                // StrNCmp over 5 characters decides whether a new cSpecSeqNo group starts; only
                // then are the saved value and both flags refreshed.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0)
                {
                    // The saved value is updated before the lookups, so later tasks of the same
                    // group compare equal and reuse the flags without new lookups.
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Both lookups use the same rule code, MidX(cRuleNo, 1, 6) followed by "0001",
                    // and differ only in the third argument: "I" here and "B" on the next call.
                    chSangExistYn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    chSangExistYn2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                }

                #region 룰1 처리
                // Three outcomes: a 'Y' from the "I" lookup records nothing; otherwise a 'Y' from
                // the "B" lookup inserts with suffix "02"; otherwise the insert uses
                // CONST_STR_PREC_01. The "02" test must come first, because the else-if condition
                // would also match that case.
                if (chSangExistYn != 'Y' && chSangExistYn2 == 'Y')
                {
                    // The suffix "02" is appended directly after MidX(cRuleNo, 1, 6), in the place
                    // where the other branch appends CONST_STR_PREC_01; both calls pass "B" and
                    // "X".
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "B", "X");
                }
                else if (chSangExistYn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }
                #endregion

                ii++;

                // The bounds check comes before the next read, so the last element never indexes
                // past the array, and reaching the end stops the run even if strRuleNum would
                // still match.
                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                // The next task is loaded before the while test, so the test compares the upcoming
                // task's cRuleNo with strRuleNum over 10 characters and stops at the first
                // mismatch, leaving the rest of the array to other checks.
                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            // The result is 0 whatever was recorded, so the return value does not tell a caller
            // whether any insert or message happened.
            return (0);
        }

        //조항계수 특정인
        private int tr_expert_check_1402560001(S_TASK[] sPrmTaskArr)
        {
            char chSangExistYn = 'N';
            char chSangExistYn2 = 'N';
            S_TASK sTask;
            int ii;
            string agTmpSpecSeqNo = "".PadRight(5);

            ii = 0;
            sTask = sPrmTaskArr[ii];

            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            ii = 0;
            // As in the other checks, the loop restarts from index 0 after the optional sort.
            sTask = sPrmTaskArr[ii];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // chSangExistYn is reset to 'N' for each new group before the
                    // tr_expert_sunhaeng_exists check, so a 'Y' set by that check for one group
                    // does not carry into the next.
                    chSangExistYn = 'N';
                    // The tr_expert_sunhaeng_exists check runs only when the task's own cRuleNo
                    // matches "1402560001" over 10 characters; tasks with any other rule number go
                    // straight to the two lookups.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, "1402560001", 10) == 0)
                    {
                        // When the prior act is found for this rule, the current claim is left
                        // without lookups or records, and later claims of this run are still checked.
                        if (tr_expert_sunhaeng_exists(sTask, "1402560001" //병동에 선행행위 들으가있으면
                            , "X", "Y") > 0)
                        {
                            chSangExistYn = 'Y';
                            chSangExistYn2 = 'Y';
                        }
                    }


                    // This guard skips both lookups only after a count above 0; a count of 0
                    // leaves chSangExistYn at 'N' and the lookups run as usual.
                    if (chSangExistYn != 'Y')
                    {
                        // The two lookups differ only in suffix, "0001" and "0002", and both pass
                        // "I" and "X".
                        chSangExistYn = tr_expert_sang_exists_check(sTask,
                            TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                        chSangExistYn2 = tr_expert_sang_exists_check(sTask,
                            TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    }
                }

                #region 룰2 처리
                // No 'Y' from either lookup inserts with CONST_STR_PREC_01; a 'Y' from "0002"
                // alone sends a message with the same code instead; a 'Y' from "0001" records
                // nothing for the task.
                if (chSangExistYn != 'Y' && chSangExistYn2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }
                else if (chSangExistYn != 'Y')
                {
                    // This call uses the same code as the insert above but goes through
                    // tr_expert_jrnae_msg with "N" and '1', so the two outcomes differ in the call
                    // made, not in the code.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                       "N", '1');
                }
                #endregion

                ii++;

                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        //조항계수 특정인
        private int tr_expert_check_1402570001(S_TASK[] sPrmTaskArr)
        {
            char chSangExistYn = 'N';
            char chSangExistYn2 = 'N';
            // Running total of lMdcnExecFreq for the current group, compared with 60 below.
            long lSangExecFreq = 0;
            S_TASK sTask;
            int ii;
            int nKwamokCnt = 0;
            string agTmpSpecSeqNo = "".PadRight(5);

            ii = 0;
            sTask = sPrmTaskArr[ii];

            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            ii = 0;
            sTask = sPrmTaskArr[ii];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Both lookups pass "I" and "X"; the "0001" result guards the fallback insert
                    // and the "0002" result blocks the "02" insert.
                    chSangExistYn = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    chSangExistYn2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    // tr_expert_existkwamok_kwamokcnt receives the whole array and the index of
                    // the group's first task, with "03", "X" and "1"; only a result of 0 allows
                    // the "02" insert.
                    nKwamokCnt = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, ii, "03", "X", "1");
                    lSangExecFreq = 0;
                }

                #region 룰3 처리
                // This total is reset when cSpecSeqNo changes, so it adds the day counts of one
                // claim's items. For example, day counts of 30, 20 and 15 reach 65, and the third
                // item crosses 60.
                lSangExecFreq = lSangExecFreq + sTask.sItem.lMdcnExecFreq;

                // All three conditions must hold for "02": a total above 60, nKwamokCnt equal to 0
                // and no 'Y' from the "0002" lookup. A task that fails any of them falls to the
                // else-if, which inserts CONST_STR_PREC_01 only when the "0001" lookup gave no
                // 'Y'; a total of exactly 60 still fails the first test.
                if (lSangExecFreq > 60
                    && nKwamokCnt == 0
                    && chSangExistYn2 != 'Y'
                )
                {
                    // Once the total passes 60, every later task of the same group also meets that
                    // test, because each task's lMdcnExecFreq is added before the check.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + "02", "B", "X");
                }
                else if (chSangExistYn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + CONST_STR_PREC_01, "B", "X");
                }
                #endregion

                ii++;

                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        //조항계수 특정인
        private int tr_expert_check_1402590001(S_TASK[] sPrmTaskArr)
        {
            char chSangExistYn = 'N';
            char chSangExistYn2 = 'N';
            double dSunhaengExecFreq = 78d;
            S_TASK sTask;
            int ii;
            string agTmpSpecSeqNo = "".PadRight(5);

            ii = 0;
            sTask = sPrmTaskArr[ii];

            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            ii = 0;
            sTask = sPrmTaskArr[ii];


            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // The "0001" code with "I" and "X" goes both to the sang lookup and to
                    // tr_expert_sunhaeng_exists on the next call.
                    chSangExistYn = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    // The returned count is only compared with 0 below, so any positive value has
                    // the same effect.
                    dSunhaengExecFreq = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X"); //수행 횟수 가져오는 Query

                    // tr_expert_special_fetch is called with "MT002", "V001|V003" and false, and
                    // its 'Y' is the second flag used below.
                    chSangExistYn2 = tr_expert_special_fetch(sTask, "MT002", "V001|V003", false);
                }

                #region 룰4 처리
                // With a count of 0: no "0001" match inserts CONST_STR_PREC_01, a match without a
                // special 'Y' sends a CONST_STR_PREC_01 message, and a match with a special 'Y'
                // sends "02". A count above 0 fails both zero tests and always sends "02",
                // whatever the flags are.
                if (chSangExistYn != 'Y' && dSunhaengExecFreq == 0) //상병없고, 수행 횟수 0이면
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                        "B", "X");
                }
                else if (dSunhaengExecFreq == 0 && chSangExistYn2 != 'Y') //수행횟수 0, 상병 있으면
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                       "N", '1');
                }
                else if (dSunhaengExecFreq > 0 || chSangExistYn2 == 'Y')
                {
                    // This branch is reached either through a positive count or through a special
                    // 'Y' when the "0001" lookup matched and the count is 0.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                       "N", '1');
                }
                #endregion

                ii++;

                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        //조항계수 특정인
        private int tr_expert_check_1402600001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int ii;
            string agTmpSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            // No lookup is made in this check, so only the optional sort comes before the loop.
            ii = 0;
            sTask = sPrmTaskArr[ii];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                }
                // Each task is judged alone on its fDdMqtyExecFreq: a value of 4 records nothing,
                // while 4.5 or 5 inserts with CONST_STR_PREC_01.
                if (sTask.sItem.fDdMqtyExecFreq > 4)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + CONST_STR_PREC_01, "B", "X");
                }

                ii++;

                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        //조항계수 특정인
        private int tr_expert_check_1402610001(S_TASK[] sPrmTaskArr)
        {
            // dSunhaengExecFreq and dTmpSunhaengExecFreq hold the two tr_expert_sunhaeng_exists
            // counts for the "0001" and "0002" codes; lSumSunhaengExecFreq adds up each task's
            // lMdcnExecFreq.
            double dSunhaengExecFreq = 0d;
            double dTmpSunhaengExecFreq = 0d;
            long lSumSunhaengExecFreq = 0;
            S_TASK sTask;
            int ii;
            string agTmpSpecSeqNo = "".PadRight(5);

            ii = 0;
            sTask = sPrmTaskArr[ii];

            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            ii = 0;
            sTask = sPrmTaskArr[ii];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    //수행횟수
                    dSunhaengExecFreq = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y"); //일반병실 수행횟수

                    // Both count lookups pass "X" and "Y" and differ only in the "0001" and "0002"
                    // suffix; their results feed the branches in the order shown below.
                    dTmpSunhaengExecFreq = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y"); //특수병실 수행횟수

                    tr_Expert_ge_inoutday(agTmpSpecSeqNo);

                }

                // The sum is added before the checks, so the current task's lMdcnExecFreq counts
                // at once. The checks run in order: fDdMqtyExecFreq above 1 sends
                // CONST_STR_PREC_01, a "0002" count above 0 sends "03", a "0001" count above 0
                // with a sum above 5 sends "02", and a "0001" count of 0 with a sum above 3 sends
                // "04".
                lSumSunhaengExecFreq = lSumSunhaengExecFreq + sTask.sItem.lMdcnExecFreq;

                //백혈병(특수병실)

                if (sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + CONST_STR_PREC_01, "N", '1');
                }
                else if (dTmpSunhaengExecFreq > 0)
                {
                    // Once the "0002" count is above 0, every task with fDdMqtyExecFreq of 1 or
                    // less gets "03", so "02" and "04" cannot be reached for that group.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03",
                        "N", '1');
                }
                else if (dSunhaengExecFreq > 0 && lSumSunhaengExecFreq > 5)
                {
                    // Example: with a "0001" count above 0 and two tasks of fDdMqtyExecFreq 1 and
                    // lMdcnExecFreq 3, the sum goes 3 then 6, so only the second task gets "02".
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "N", '1');
                }
                else if (dSunhaengExecFreq == 0 && lSumSunhaengExecFreq > 3)
                {
                    // With a "0001" count of 0, the same two tasks reach this branch only on the
                    // second, since a sum of 3 is not above 3.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04",
                        "N", '1');
                }

                ii++;

                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        //조항계수 특정인
        private int tr_expert_check_1402630001(S_TASK[] sPrmTaskArr)
        {
            char chSangExistYn = 'N';
            char chSangExistYn2 = 'N';
            char chClauseCls = 'N';
            double l24AmountFreq = 0d;
            double dSunhaengExecFreq2 = 0d;
            S_TASK sTask;
            int lAdmDay = 0;
            int ii;
            string agTmpSpecSeqNo = "".PadRight(5);
            string sFromDate = string.Empty;
            string sToDate = string.Empty;

            ii = 0;
            sTask = sPrmTaskArr[ii];

            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            ii = 0;
            sTask = sPrmTaskArr[ii];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Two lookups with "0001" and "0002", both with "I" and "X"; the insert with
                    // CONST_STR_PREC_01 below needs neither to return 'Y'.
                    chSangExistYn = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    chSangExistYn2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");

                    // This tr_expert_sunhaeng_exists call passes "X" and "T", and any count above
                    // 0 sends every task of the group to the "08" insert ahead of all other tests.
                    dSunhaengExecFreq2 = tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "T");

                    lAdmDay = tr_Expert_ge_trt_day(agTmpSpecSeqNo);

                    // tr_Expert_ge_clause_cls gets the task's cSpecSeqNo, and only the character
                    // '2' allows the CONST_STR_PREC_01 insert.
                    chClauseCls = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);

                    // l24AmountFreq restarts at 0 for each group, so its total never spans two
                    // cSpecSeqNo values.
                    l24AmountFreq = 0d;
                    tr_Expert_ge_get_from_end_date(sTask.sItem, ref sFromDate, ref sToDate);

                    // Values of lAdmDay below 3 are raised to 3, so 0, 1 or 2 become 3 and larger
                    // values stay as returned.
                    if (lAdmDay < 3) lAdmDay = 3;
                }

                // Example: tasks of 2 × 3 and 1 × 5 give a total of 6 and then 11, so only the
                // second task can reach the "09" insert, which needs more than 10.
                l24AmountFreq = l24AmountFreq +
                    (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);

                if (dSunhaengExecFreq2 > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + "08", "B", "X");
                }
                else if (chSangExistYn != 'Y' && chSangExistYn2 != 'Y'
                    && chClauseCls == '2')
                {
                    // This insert needs both lookups without 'Y' and a clause code of '2'; it is
                    // tested before the total, so tasks of such a group never reach "09".
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + CONST_STR_PREC_01, "B", "X");
                }
                else if (l24AmountFreq > 10)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 8)
                        + "09", "B", "X");
                }

                ii++;

                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        //조항계수 특정인
        private int tr_expert_check_1402640001(S_TASK[] sPrmTaskArr)
        {
            char chSangExistYn = 'N';
            char chSangExistYn2 = 'N';
            S_TASK sTask;
            int ii;
            string agTmpSpecSeqNo = "".PadRight(5);
            string currentRuleNo = string.Empty;
            string compareRuleNo = string.Empty;

            ii = 0;
            sTask = sPrmTaskArr[ii];
            // Both codes are computed once from the task at index 0, before the optional sort, and
            // reused for every task of the run.
            currentRuleNo = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2);
            // compareRuleNo puts "00" between the MidX(cRuleNo, 1, 6) part and the RMidX part and
            // is used only for the lookup; currentRuleNo, without the "00", is the code recorded.
            compareRuleNo = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2);

            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            ii = 0;
            sTask = sPrmTaskArr[ii];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    chSangExistYn = tr_expert_sang_exists_check(sTask,
                       compareRuleNo, "I", "X");

                    // Same tr_expert_special_fetch call as in the 1402590001 check, with "MT002"
                    // and "V001|V003".
                    chSangExistYn2 = tr_expert_special_fetch(sTask, "MT002", "V001|V003", false);
                }

                // A task is recorded only when neither the lookup nor tr_expert_special_fetch
                // returned 'Y', so a 'Y' from either leaves every task of the group without a
                // record.
                if (chSangExistYn != 'Y' && chSangExistYn2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, currentRuleNo, "B", "X");
                }

                ii++;

                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        //조항계수 특정인
        private int tr_expert_check_1402670001(S_TASK[] sPrmTaskArr)
        {
            char chSangExistYn = 'N';
            S_TASK sTask;
            int ii;
            double dFreeExecFreq = 0d; //무료가용
            double dFreeMaxAmount = 0d; //무료가용
            long lOfferDay = 0;
            string agTmpSpecSeqNo = "".PadRight(5);
            // agTmpRuleNo starts as ten spaces and is compared together with cSpecSeqNo, so a new
            // lookup also runs when cRuleNo changes inside one cSpecSeqNo group.
            string agTmpRuleNo = "".PadRight(10);

            ii = 0;
            sTask = sPrmTaskArr[ii];

            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            ii = 0;
            sTask = sPrmTaskArr[ii];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTask.cRuleNo, agTmpRuleNo, 10) != 0
                )
                {
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Both saved keys are updated together, so the next task compares against the
                    // pair that triggered this lookup.
                    TrFuncs.StrNCpy(ref agTmpRuleNo, sTask.cRuleNo, 10);

                    // The lookup code places "00" between the MidX(cRuleNo, 1, 6) part and the
                    // RMidX part, the same layout as compareRuleNo in the 1402640001 check, but
                    // rebuilt for each group.
                    chSangExistYn = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00"
                        + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");
                }

                // The switch sets two numbers from cMainCompnCd. A C# string switch compares the
                // whole string, so a code with any extra character lands in default. With
                // dFreeExecFreq 0, as in default and in "132102ATB" and "132103ATB", the product
                // below is 0 for any finite fDdMqtyExecFreq and never exceeds dFreeMaxAmount, so
                // those tasks never take the "02" or "03" branch.
                switch (sTask.sItem.cMainCompnCd)
                {
                    case "214201ATB":
                        dFreeExecFreq = 20;
                        dFreeMaxAmount = 20;
                        break;
                    case "214202ATB":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 20;
                        break;
                    case "458401ATB":
                        dFreeExecFreq = 700;
                        dFreeMaxAmount = 1400;
                        break;
                    case "458402ATB":
                        dFreeExecFreq = 350;
                        dFreeMaxAmount = 1400;
                        break;
                    case "140401ACH":
                        dFreeExecFreq = 25;
                        dFreeMaxAmount = 400;
                        break;
                    case "132101ATB":
                        dFreeExecFreq = 100;
                        dFreeMaxAmount = 600;
                        break;
                    case "132102ATB":
                    case "132103ATB": //추가
                        dFreeExecFreq = 0;
                        dFreeMaxAmount = 600;
                        break;
                    case "212401ATB":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 9;
                        break;
                    case "212402ATB":
                        dFreeExecFreq = 4;
                        dFreeMaxAmount = 9;
                        break;
                    case "207001ATB":
                        dFreeExecFreq = 5;
                        dFreeMaxAmount = 20;
                        break;
                    case "207001ATR":
                        dFreeExecFreq = 5;
                        dFreeMaxAmount = 30;
                        break;
                    case "207002ATB":
                        dFreeExecFreq = 3;
                        dFreeMaxAmount = 30;
                        break;
                    case "207005ATR":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 30;
                        break;
                    case "116001ATB":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 60;
                        break;
                    case "116002ATB":
                        dFreeExecFreq = 2;
                        dFreeMaxAmount = 60;
                        break;
                    case "189701ATD":
                        dFreeExecFreq = 7.5;
                        dFreeMaxAmount = 15;
                        break;
                    case "189702ATD":
                        dFreeExecFreq = 15;
                        dFreeMaxAmount = 15;
                        break;
                    case "194101ATB":
                        dFreeExecFreq = 250;
                        dFreeMaxAmount = 4000;
                        break;
                    case "175001ATB":
                        dFreeExecFreq = 500;
                        dFreeMaxAmount = 6000;
                        break;
                    case "116201ATB":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 9;
                        break;
                    case "185102ACH":
                        dFreeExecFreq = 2;
                        dFreeMaxAmount = 16;
                        break;
                    case "131901ATB":
                        dFreeExecFreq = 100;
                        dFreeMaxAmount = 1000;
                        break;
                    case "131905ATB":
                        dFreeExecFreq = 200;
                        dFreeMaxAmount = 1000;
                        break;
                    case "131908ATB":
                        dFreeExecFreq = 50;
                        dFreeMaxAmount = 1000;
                        break;
                    case "428103ATR":
                        dFreeExecFreq = 300;
                        dFreeMaxAmount = 300;
                        break;
                    case "524901ATB":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 1;
                        break;
                    case "185501ATB":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 20;
                        break;
                    case "185503ATB":
                        dFreeExecFreq = 2;
                        dFreeMaxAmount = 20;
                        break;
                    case "185504ATB":
                        dFreeExecFreq = 0.5;
                        dFreeMaxAmount = 20;
                        break;
                    case "122901ATB":
                        dFreeExecFreq = 12.5;
                        dFreeMaxAmount = 450;
                        break;
                    case "122902ATB":
                        dFreeExecFreq = 25;
                        dFreeMaxAmount = 450;
                        break;
                    case "122903ATB":
                        dFreeExecFreq = 50;
                        dFreeMaxAmount = 450;
                        break;
                    case "117901ATB":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 20;
                        break;
                    case "117902ATB":
                        dFreeExecFreq = 5;
                        dFreeMaxAmount = 20;
                        break;
                    case "117903ATB":
                        dFreeExecFreq = 2.5;
                        dFreeMaxAmount = 20;
                        break;
                    case "167003ATB":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 8;
                        break;
                    case "106101ACH":
                        dFreeExecFreq = 100;
                        dFreeMaxAmount = 400;
                        break;
                    case "142802ACH":
                    case "233802ATB":
                        dFreeExecFreq = 50;
                        dFreeMaxAmount = 100;
                        break;
                    case "142801ACH":
                    case "233803ATB":
                        dFreeExecFreq = 25;
                        dFreeMaxAmount = 100;
                        break;
                    case "251600ATB":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 3;
                        break;
                    case "217801ATB":
                        dFreeExecFreq = 250;
                        dFreeMaxAmount = 2000;
                        break;
                    case "503801ATR":
                        dFreeExecFreq = 4;
                        dFreeMaxAmount = 8;
                        break;
                    case "503802ATR":
                        dFreeExecFreq = 8;
                        dFreeMaxAmount = 8;
                        break;
                    case "356201ATB":
                        dFreeExecFreq = 5;
                        dFreeMaxAmount = 40;
                        break;
                    case "356202ATB":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 40;
                        break;
                    case "489502ATB":
                        dFreeExecFreq = 2.5;
                        dFreeMaxAmount = 10;
                        break;
                    case "489501ATB":
                        dFreeExecFreq = 5;
                        dFreeMaxAmount = 10;
                        break;
                    case "501901BIJ":
                        dFreeExecFreq = 50;
                        dFreeMaxAmount = 600;
                        break;
                    case "501902BIJ":
                        dFreeExecFreq = 150;
                        dFreeMaxAmount = 600;
                        break;
                    case "107402BIJ":
                        dFreeExecFreq = 150;
                        dFreeMaxAmount = 1200;
                        break;
                    case "446601ATD":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 10;
                        break;
                    case "148901ACH":
                        dFreeExecFreq = 25;
                        dFreeMaxAmount = 225;
                        break;
                    case "511301ATB":
                        dFreeExecFreq = 2;
                        dFreeMaxAmount = 24;
                        break;
                    case "511302ATB":
                        dFreeExecFreq = 4;
                        dFreeMaxAmount = 24;
                        break;
                    case "484401ATB":
                        dFreeExecFreq = 5;
                        dFreeMaxAmount = 60;
                        break;
                    case "484402ATB":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 60;
                        break;
                    case "250801ATB":
                        dFreeExecFreq = 100;
                        dFreeMaxAmount = 450;
                        break;
                    case "250802ATB":
                        dFreeExecFreq = 25;
                        dFreeMaxAmount = 450;
                        break;
                    case "250803ATB":
                        dFreeExecFreq = 50;
                        dFreeMaxAmount = 450;
                        break;
                    case "200201ATB":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 60;
                        break;
                    case "200202ATB":
                        dFreeExecFreq = 3;
                        dFreeMaxAmount = 60;
                        break;
                    case "196901ATB":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 225;
                        break;
                    case "196902ATB":
                        dFreeExecFreq = 25;
                        dFreeMaxAmount = 225;
                        break;
                    case "183301ATB":
                        dFreeExecFreq = 100;
                        dFreeMaxAmount = 250;
                        break;
                    case "183302ATB":
                        dFreeExecFreq = 25;
                        dFreeMaxAmount = 250;
                        break;
                    case "183303ATB":
                        dFreeExecFreq = 50;
                        dFreeMaxAmount = 250;
                        break;
                    case "167903ATB":
                        dFreeExecFreq = 1.5;
                        dFreeMaxAmount = 100;
                        break;
                    case "167904ATB":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 100;
                        break;
                    case "167905ATB":
                        dFreeExecFreq = 20;
                        dFreeMaxAmount = 100;
                        break;
                    case "167906ATB":
                        dFreeExecFreq = 3;
                        dFreeMaxAmount = 100;
                        break;
                    case "167908ATB":
                        dFreeExecFreq = 5;
                        dFreeMaxAmount = 100;
                        break;
                    case "135702ATB":
                        dFreeExecFreq = 5;
                        dFreeMaxAmount = 60;
                        break;
                    case "402505ATR":
                        dFreeExecFreq = 0.375;
                        dFreeMaxAmount = 4.5;
                        break;
                    case "402506ATR":
                        dFreeExecFreq = 0.750;
                        dFreeMaxAmount = 4.5;
                        break;
                    case "402507ATR":
                        dFreeExecFreq = 1.5;
                        dFreeMaxAmount = 4.5;
                        break;
                    case "172812BIJ":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 3200;
                        break;
                    case "117904ATB":
                        dFreeExecFreq = 1.25;
                        dFreeMaxAmount = 20;
                        break;
                    case "449600ATB":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 8;
                        break;
                    case "203401ATB":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 150;
                        break;
                    case "203402ATB":
                        dFreeExecFreq = 25;
                        dFreeMaxAmount = 150;
                        break;
                    case "101302CSP":
                        dFreeExecFreq = 125;
                        dFreeMaxAmount = 4000;
                        break;
                    case "245601ATB":
                        dFreeExecFreq = 100;
                        dFreeMaxAmount = 300;
                        break;
                    case "493801ATB":
                        dFreeExecFreq = 5;
                        dFreeMaxAmount = 10;
                        break;
                    case "493802ATB":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 10;
                        break;
                    case "487701ACH":
                        dFreeExecFreq = 12.5;
                        dFreeMaxAmount = 87.5;
                        break;
                    case "487702ACH":
                        dFreeExecFreq = 25;
                        dFreeMaxAmount = 87.5;
                        break;
                    case "487703ACH":
                        dFreeExecFreq = 50;
                        dFreeMaxAmount = 87.5;
                        break;
                    case "247202ACH":
                        dFreeExecFreq = 250;
                        dFreeMaxAmount = 2000;
                        break;
                    case "215902ATR":
                        dFreeExecFreq = 1080;
                        dFreeMaxAmount = 10800;
                        break;
                    case "184402ATB":
                        dFreeExecFreq = 20;
                        dFreeMaxAmount = 150;
                        break;
                    case "139101ACH":
                        dFreeExecFreq = 250;
                        dFreeMaxAmount = 1000;
                        break;
                    case "106801BIJ":
                        dFreeExecFreq = 100;
                        dFreeMaxAmount = 1500;
                        break;
                    case "106803BIJ":
                        dFreeExecFreq = 200;
                        dFreeMaxAmount = 1500;
                        break;
                    case "106804BIJ":
                        dFreeExecFreq = 250;
                        dFreeMaxAmount = 1500;
                        break;
                    case "106805BIJ":
                        dFreeExecFreq = 500;
                        dFreeMaxAmount = 1500;
                        break;
                    case "629400ATB":
                        dFreeExecFreq = 40;
                        dFreeMaxAmount = 40;
                        break;
                    case "629600ATB":
                        dFreeExecFreq = 40;
                        dFreeMaxAmount = 40;
                        break;
                    case "629500ATB":
                        dFreeExecFreq = 20;
                        dFreeMaxAmount = 40;
                        break;
                    case "190802CSP":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 1;
                        break;
                    case "135201ATB":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 2;
                        break;
                    case "167601ATB":
                        dFreeExecFreq = 100;
                        dFreeMaxAmount = 800;
                        break;
                    case "167603ACH":
                        dFreeExecFreq = 200;
                        dFreeMaxAmount = 800;
                        break;
                    case "157801ACH":
                        dFreeExecFreq = 200;
                        dFreeMaxAmount = 3000;
                        break;
                    case "157802ACH":
                        dFreeExecFreq = 300;
                        dFreeMaxAmount = 3000;
                        break;
                    case "157803ATB":
                        dFreeExecFreq = 600;
                        dFreeMaxAmount = 3000;
                        break;
                    case "214001ACH":
                    case "214001ATB":
                        dFreeExecFreq = 10;
                        dFreeMaxAmount = 20;
                        break;
                    case "214004ACH":
                    case "214004ATB":
                        dFreeExecFreq = 20;
                        dFreeMaxAmount = 20;
                        break;
                    case "505801ATB":
                        dFreeExecFreq = 0.1;
                        dFreeMaxAmount = 0.4;
                        break;
                    case "199501ATB":
                        dFreeExecFreq = 275;
                        dFreeMaxAmount = 1350;
                        break;
                    case "199502ATB":
                        dFreeExecFreq = 550;
                        dFreeMaxAmount = 1350;
                        break;
                    case "149203ATB":
                        dFreeExecFreq = 3;
                        dFreeMaxAmount = 6;
                        break;
                    case "149204ATB":
                        dFreeExecFreq = 6;
                        dFreeMaxAmount = 6;
                        break;
                    case "511303ATB":
                        dFreeExecFreq = 8;
                        dFreeMaxAmount = 24;
                        break;
                    case "251900ATB":
                        dFreeExecFreq = 1;
                        dFreeMaxAmount = 2;
                        break;
                    case "625701ATR":
                        dFreeExecFreq = 50;
                        dFreeMaxAmount = 50;
                        break;
                    case "625702ATR":
                        dFreeExecFreq = 25;
                        dFreeMaxAmount = 50;
                        break;
                    default:
                        dFreeExecFreq = 0;
                        dFreeMaxAmount = 1;
                        break;
                }
                // A lookup without 'Y' inserts CONST_STR_PREC_01 before any limit is tested, so
                // the switch values matter only for tasks whose lookup returned 'Y'.
                if (chSangExistYn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq * dFreeExecFreq > dFreeMaxAmount)
                {
                    // Example: "214201ATB" sets 20 and 20, so fDdMqtyExecFreq 1 gives 20, not
                    // above 20, while 1.5 gives 30 and inserts "02". For "207002ATB" (3 and 30), a
                    // value of 11 gives 33 and inserts "03", because the three codes tested here
                    // over 9 characters take "03" instead of "02".
                    if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "207001ATR", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "207002ATB", 9) == 0 ||
                        TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "207005ATR", 9) == 0
                    )
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                         + "03", "B", "X");
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                         + "02", "B", "X");
                    }
                }
                else if (TrFuncs.StrNCmp(sTask.cRuleNo, "3122030001", 10) == 0)
                {
                    // lOfferDay starts at 0 once per call and adds lMdcnExecFreq for each task
                    // reaching this branch; for example 30 then 20 gives 50, so the second task
                    // inserts "03".
                    lOfferDay = lOfferDay + sTask.sItem.lMdcnExecFreq;
                    if (lOfferDay > 45)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                             + "03", "B", "X");
                    }
                }

                ii++;

                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        //조항계수 특정인
        private int tr_expert_check_1402750001(S_TASK[] sPrmTaskArr)
        {
            char chSangExistYn = 'N';
            char chSangExistYn2 = 'N';
            S_TASK sTask;
            int ii;
            string agTmpSpecSeqNo = "".PadRight(5);

            ii = 0;
            sTask = sPrmTaskArr[ii];

            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            ii = 0;
            sTask = sPrmTaskArr[ii];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Both lookups pass "I" and "X" with the "0001" and "0002" suffixes; their
                    // results choose between CONST_STR_PREC_01 and "02" below.
                    chSangExistYn = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    chSangExistYn2 = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");

                    tr_expert_sunhaeng_exists(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // fDdMqtyExecFreq above 3 sends "05" whatever the lookups returned. Otherwise no
                // 'Y' from either lookup sends CONST_STR_PREC_01, and a 'Y' from "0001" sends
                // "02". A 'Y' only from "0002" with a value of 3 or less sends nothing.
                if (sTask.sItem.fDdMqtyExecFreq > 3)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + "05", "N", '1');
                }
                else if (chSangExistYn != 'Y' && chSangExistYn2 != 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + CONST_STR_PREC_01, "N", '1');
                }
                else if (chSangExistYn == 'Y')
                {
                    // A 'Y' from "0001" sends "02" even when "0002" also returned 'Y', since the
                    // lookups are checked in that order.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + "02", "N", '1');
                }

                ii++;

                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        //조항계수 특정인
        private int tr_expert_check_1402760001(S_TASK[] sPrmTaskArr)
        {
            char chSangExistYn = 'N';
            S_TASK sTask;
            int ii;
            int ilNalsu = 0;
            // lMaxExecFreq is the limit for fExceed12TotAmt, and lOfferDay totals lMdcnExecFreq;
            // all of them are set again when a group starts.
            long lMaxExecFreq = 0;
            long lOfferDay = 0;
            string agTmpSpecSeqNo = "".PadRight(5);
            double fExceed12TotAmt = 0d;

            ii = 0;
            sTask = sPrmTaskArr[ii];

            if (cIsSort == 'Y')
            {
                //Task Sorting
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            ii = 0;
            sTask = sPrmTaskArr[ii];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, agTmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref agTmpSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    chSangExistYn = tr_expert_sang_exists_check(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    // The totals and the limit are reset for each claim; the limit is 20, raised
                    // to 40 for long stays.
                    lOfferDay = 0;
                    fExceed12TotAmt = 0d;
                    lMaxExecFreq = 20;

                    // tr_Expert_ge_inoutday is called once per group with the saved cSpecSeqNo,
                    // and its result only chooses the limit.
                    ilNalsu = tr_Expert_ge_inoutday(agTmpSpecSeqNo);

                    // This is integer division: ilNalsu 48 gives 6, not above 6, so the limit
                    // stays 20; 49 gives 7 and raises it to 40, as does any larger value.
                    if (ilNalsu / 7 > 6)
                    {
                        lMaxExecFreq = 40;
                    }
                }
                lOfferDay = lOfferDay + sTask.sItem.lMdcnExecFreq;
                // Example with a limit of 20: tasks of 2 × 7 and then 1 × 7 give 14 and 21, so the
                // second task sends CONST_STR_PREC_01.
                fExceed12TotAmt = fExceed12TotAmt +
                    (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);

                // The order decides the single record a task gets: the amount limit comes first,
                // then lOfferDay above 72 with "02", and only when both pass does a missing "0001"
                // match insert CONST_STR_PREC_01. With non-negative inputs the totals only grow,
                // so once one is over its limit, later tasks of the group keep taking that branch.
                if (fExceed12TotAmt > lMaxExecFreq)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + CONST_STR_PREC_01, "N", '1');
                }
                else if (lOfferDay > 72)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + "02", "N", '1');
                }
                else if (chSangExistYn != 'Y')
                {
                    // This insert passes "B" and "X", while the two branches above send messages
                    // with "N" and '1', so one task gets at most one of the three.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6)
                        + CONST_STR_PREC_01, "B", "X");
                }

                ii++;

                if (ii >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[ii];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }
    }
}
