/*
 * Runs a family of prescription checks that share one loop shape. Each method walks the task array
 * in order and redoes its diagnosis lookups when the specimen changes; some checks also redo them
 * when the prescription number or rule number changes. It then tests each line against limits and
 * records results through tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg. Lookup and result
 * codes are the cRuleNo prefix from MidX plus a suffix such as "0001" or "02". The methods share
 * the class fields cIsSort, nTaskCnt and strRuleNum, and each loop stops once the next task's
 * first ten rule characters differ from strRuleNum. Each method returns 0.
 */
namespace Torvero.BizCheckSpecial
{
    #region Using Directives
    using System;
    using System.Windows.Forms;
    #endregion

    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Checks each line of the leading run for this rule. When the specimen has the 0001
        /// diagnosis, it limits an ingredient amount times the daily quantity to 160 and the
        /// specimen's running execution total to 7. Without that diagnosis, every line gets the
        /// CONST_STR_PREC_01 result.
        /// </summary>
        private int tr_expert_check_1401810001(S_TASK[] sPrmTaskArr)
        {
            char chFlag = 'N';

            long nTemQty = 0;
            long nTotCnt = 0;

            // Holds the last five-character specimen number seen. It starts as five spaces, so any
            // specimen number that differs from blanks opens the first group.
            string sLastSpecimenM = "".PadRight(5);

            S_TASK sTaskOne;
            int nj, ni = 0;

            nj = ni = 0;
            // Index 0 is read before the loop, so the array must hold at least one task.
            sTaskOne = sPrmTaskArr[nj];

            // Sorting happens only when the shared cIsSort field is 'Y'. nTaskCnt is passed by
            // ref, so the sort can change the shared count.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            #region Main Loop
            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                #region Ruleset_1 '경고'
                // A new specimen resets the running total and repeats the diagnosis lookup, so
                // chFlag then applies to every line of that specimen until the next change.
                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, sLastSpecimenM, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sLastSpecimenM, sTaskOne.sItem.cSpecSeqNo, 5);
                    nTotCnt = 0;

                    chFlag = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "I", "X");
                }
                #endregion

                #region Ruleset_2 '주의'

                // nTotCnt restarts when the specimen changes, so the total runs per specimen.
                nTotCnt = nTotCnt + sTaskOne.sItem.lMdcnExecFreq;

                // Without the diagnosis, the line gets the CONST_STR_PREC_01 result and neither
                // quantity limit is tested.
                if (chFlag != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // nTemQty is 0 when the ingredient code matches none of the cases.
                    switch (sTaskOne.sItem.cMainCompnCd.Trim())
                    {
                        case "359501BIJ":
                            nTemQty = 20;
                            break;
                        case "359502BIJ":
                            nTemQty = 40;
                            break;
                        case "359503BIJ":
                            nTemQty = 80;
                            break;
                        default:
                            nTemQty = 0;
                            break;
                    }

                    // Example: 359502BIJ gives 40, and 40 times a daily quantity of 4.5 is 180,
                    // which is above 160 and gives result 02. Only the count test below can apply
                    // to an unlisted code.
                    if (nTemQty * sTaskOne.sItem.fDdMqtyExecFreq > 160d)
                    {
                        // Result 02 takes precedence, so a line above 160 is not also tested
                        // against the execution total.
                        tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else if (nTotCnt > 7)
                    {
                        // Example: lines with 3, 3 and 2 executions reach totals of 3, 6 and 8, so
                        // only the third line gets result 03.
                        tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                    else
                    {
                        // Lines within both limits still get a message, with mode "N" and '1',
                        // through tr_expert_jrnae_msg instead of the insert call.
                        tr_expert_jrnae_msg(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }
                #endregion

                // The loop stops at the array end. Otherwise it looks at the next task, so the
                // loop ends as soon as the run for strRuleNum is over.
                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// Groups tasks by rule, specimen and prescription number and counts the distinct
        /// cMedcEftDivNo plus cMainCompnCd pairs in each group. When a group closes, it compares
        /// that count with a limit chosen by age and by the 0001 or 0002 diagnosis. The 0003
        /// diagnosis turns the check off for the group.
        /// </summary>
        private int tr_expert_check_1401830001(S_TASK[] sPrmTaskArr)
        {
            char chKwamok1 = 'N';
            char chKwamok2 = 'N';
            char chKwamok3 = 'N';

            double nMdcnDay = 0d;

            string strSpecno = string.Empty;

            // The keys are the trimmed cMedcEftDivNo joined to the trimmed cMainCompnCd. The set
            // is cleared for each group, so a repeated pair within one group counts once.
            System.Collections.Specialized.StringDictionary av_dup_check = new System.Collections.Specialized.StringDictionary();

            S_TASK sTaskOne;
            int nj, ni = 0;
            int nAge = 0;

            string cr_select_spec_no = "".PadRight(5);

            nj = ni;
            sTaskOne = sPrmTaskArr[nj];

            // This check sorts with argument 6 regardless of cIsSort. The grouping below only
            // merges tasks that sit next to each other, so it depends on the order this sort
            // produces.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

            nj = ni;
            sTaskOne = sPrmTaskArr[nj];

            // When the classification for the first task's specimen is '1', the whole check
            // returns here, not just that specimen.
            if (tr_Expert_ge_clause_cls(sTaskOne.sItem.cSpecSeqNo) == '1')
            {
                return 0;
            }

            // Each pass handles one task. A group is evaluated when the current task no longer
            // matches the stored rule, specimen or prescription number, so its message goes to
            // sPrmTaskArr[nj - 1], the last task of the group that just closed.
            while (true)
            {
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0
                    || TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, cr_select_spec_no, 5) != 0
                    || TrFuncs.StrNCmp(sTaskOne.sItem.cMprscGrantNo, strSpecno, 13) != 0)
                {
                    // The flags start as 'N', so evaluating a group at index 0 writes nothing and
                    // never reads index -1. A group with the 0003 diagnosis gets no message.
                    if (chKwamok3 != 'Y')
                    {
                        // Under age 6 the limits are 4 with the 0002 diagnosis and 3 with 0001.
                        // From age 6 up they are 3 and 2. Example: age 4 with 0002 and five
                        // distinct pairs gives 5 > 4 and the 14018304 message.
                        if (nAge < 6)
                        {
                            if (chKwamok2 == 'Y')
                            { // 주의
                                if (nMdcnDay > 4)
                                {
                                    tr_expert_jrnae_msg(sPrmTaskArr[nj - 1], "14018304", "X", '1');
                                }
                            }
                            else if (chKwamok1 == 'Y')
                            {
                                if (nMdcnDay > 3)
                                {
                                    tr_expert_jrnae_msg(sPrmTaskArr[nj - 1], "14018303", "X", '1');
                                }
                            }
                        }
                        else
                        {
                            if (chKwamok2 == 'Y')
                            {
                                if (nMdcnDay > 3)
                                {
                                    tr_expert_jrnae_msg(sPrmTaskArr[nj - 1], "14018302", "X", '1');
                                }
                            }
                            else if (chKwamok1 == 'Y')
                            {
                                if (nMdcnDay > 2)
                                {
                                    tr_expert_jrnae_msg(sPrmTaskArr[nj - 1], "14018301", "X", '1');
                                }
                            }
                        }
                    }

                    // This is the loop's only exit. Past the array end sTaskOne becomes a default
                    // S_TASK, which has to compare unequal here for the loop to stop. The last
                    // group is evaluated before this exit.
                    if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    // Starts the next group: the count and key set restart, the stored keys move
                    // to this task, and the three diagnoses and the age are looked up once per
                    // group.
                    nMdcnDay = 0;
                    av_dup_check.Clear();

                    TrFuncs.StrNCpy(ref cr_select_spec_no, sTaskOne.sItem.cSpecSeqNo, 5);
                    // The full prescription number is copied, but the change test above compares
                    // only 13 characters.
                    TrFuncs.StrNCpy(ref strSpecno, sTaskOne.sItem.cMprscGrantNo, sTaskOne.sItem.cMprscGrantNo.Length);

                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "I", "X");
                    chKwamok2 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0002", "I", "X");
                    chKwamok3 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0003", "I", "X");

                    nAge = tr_Expert_gc_get_age(sTaskOne);
                }

                // nMdcnDay counts distinct pairs, not lines. For example, two lines with the same
                // pair add 1.
                if (! av_dup_check.ContainsKey(sTaskOne.sItem.cMedcEftDivNo.Trim() + sTaskOne.sItem.cMainCompnCd.Trim()))
                {
                    nMdcnDay++;
                    av_dup_check.Add(sTaskOne.sItem.cMedcEftDivNo.Trim() + sTaskOne.sItem.cMainCompnCd.Trim(), string.Empty);
                }

                nj++;
                if (nj >= sPrmTaskArr.Length)
                {
                    sTaskOne = new S_TASK();
                }
                else
                {
                    sTaskOne = sPrmTaskArr[nj];
                }
            }

            // After grouping, the array is sorted again with argument 1, the same call the other
            // checks make.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            return 0;
        }

        /// <summary>
        /// Flags tasks where the 0001 diagnosis is found with "O" mode. A specimen with
        /// classification '1' and no 10 or 11 kwamok entries is skipped.
        /// </summary>
        private int tr_expert_check_1401850001(S_TASK[] sPrmTaskArr)
        {
            char chKwamok1 = 'N';
            // Set anew for each specimen. When true, that specimen's lines get no result, but
            // later specimens are still checked.
            bool bClauseSkip = false;

            S_TASK sTaskOne;
            int nj, ni = 0;

            string cr_select_spec_no = "".PadRight(5);

            nj = ni = 0;
            sTaskOne = sPrmTaskArr[nj];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, cr_select_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cr_select_spec_no, sTaskOne.sItem.cSpecSeqNo, 5);
                    bClauseSkip = false;
                    // The skip needs both conditions. A classification other than '1' never skips
                    // the specimen.
                    if (tr_Expert_ge_clause_cls(cr_select_spec_no) == '1'
                            && tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, nj, "10|11", "X", "A") == 0)
                    {
                        // Only this specimen is skipped; the remaining specimens are still
                        // checked.
                        bClauseSkip = true;
                    }

                    // This lookup uses mode "O", where most checks here use "I". It runs even for
                    // a skipped specimen, but its result is then ignored.
                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "O", "X");
                }

                // Every line of a flagged specimen gets result 02, so a specimen with three lines
                // gets three results.
                if (!bClauseSkip && chKwamok1 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "02", "B", "X");
                }

                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }

            return 0;
        }

        /// <summary>
        /// Gives the CONST_STR_PREC_01 result when the "B" mode 0001 lookup finds a match but
        /// neither "I" mode diagnosis is present. When the 0002 diagnosis is present, it limits the
        /// daily quantity to 6.
        /// </summary>
        private int tr_expert_check_1401860001(S_TASK[] sPrmTaskArr)
        {
            char chFlag = 'N';
            char chKwamok1 = 'N';
            char chKwamok2 = 'N';

            S_TASK sTaskOne;
            int nj, ni = 0;

            string cr_select_spec_no = "".PadRight(5);

            nj = ni = 0;
            sTaskOne = sPrmTaskArr[nj];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            #region Main Loop
            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                #region Ruleset_1 '경고'
                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, cr_select_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cr_select_spec_no, sTaskOne.sItem.cSpecSeqNo, 5);

                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "I", "X");
                    chKwamok2 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0002", "I", "X");
                    // This repeats code 0001 with mode "B" and an extra '1' argument, so chFlag
                    // can differ from chKwamok1 for the same code.
                    chFlag = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "B", "X", '1');
                }
                #endregion

                #region Ruleset_2
                // The first branch wins. The quantity test is reached only when a diagnosis is
                // present or chFlag is not 'Y'. Example: with 0002, a daily quantity of 7 exceeds
                // 6 and gives result 03, but 6 does not.
                if (chKwamok1 != 'Y'
                    && chKwamok2 != 'Y'
                    && chFlag == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTaskOne.sItem.fDdMqtyExecFreq > 6
                    && chKwamok2 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "03", "B", "X");
                }
                #endregion

                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// Gives the CONST_STR_PREC_01 result to specimens with neither diagnosis and a zero
        /// tr_expert_sunhaeng_exists result. Otherwise it limits the daily quantity to 6 with the
        /// 0001 diagnosis, or to 3 with 0002 alone.
        /// </summary>
        private int tr_expert_check_1401910001(S_TASK[] sPrmTaskArr)
        {
            char chKwamok1 = 'N';
            char chKwamok2 = 'N';
            double nSunhaeng1 = 0;

            S_TASK sTaskOne;
            int nj, ni = 0;

            string cr_select_spec_no = "".PadRight(5);

            nj = ni = 0;
            sTaskOne = sPrmTaskArr[nj];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            #region Main Loop
            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                #region Ruleset_1 '경고'
                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, cr_select_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cr_select_spec_no, sTaskOne.sItem.cSpecSeqNo, 5);

                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "I", "X");
                    chKwamok2 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0002", "I", "X");
                    // The call returns a number, and only 0 counts as absent in the test below.
                    nSunhaeng1 = tr_expert_sunhaeng_exists(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                #endregion

                #region Ruleset_2
                // Result 02 needs 0001, and result 03 needs 0002 without 0001, so a specimen with
                // both diagnoses uses the limit of 6. Example: a daily quantity of 5 passes with
                // 0001 but gives result 03 with only 0002.
                if (chKwamok1 != 'Y'
                    && chKwamok2 != 'Y'
                    && nSunhaeng1 == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTaskOne.sItem.fDdMqtyExecFreq > 6
                    && chKwamok1 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (sTaskOne.sItem.fDdMqtyExecFreq > 3
                    && chKwamok2 == 'Y'
                    && chKwamok1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "03", "B", "X");
                }
                #endregion

                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// Adds lMdcnExecFreq per specimen and gives the CONST_STR_PREC_01 result once the total
        /// passes 14. While the total is 8 or less, it writes a message only when the age and every
        /// lookup allow it.
        /// </summary>
        private int tr_expert_check_1401920001(S_TASK[] sPrmTaskArr)
        {
            char chKwamok1 = 'N';
            char chKwamok2 = 'N';
            char chKwamok3 = 'N';
            double nSunhaeng1 = 0;

            long nMdcnCnt = 0;
            long cr_record_susul_cnt = 0;


            S_TASK sTaskOne;
            int nj, ni = 0;
            int Age = 0;

            string cr_select_spec_no = "".PadRight(5);

            nj = ni = 0;
            sTaskOne = sPrmTaskArr[nj];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nj = ni;
            sTaskOne = sPrmTaskArr[nj];

            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, cr_select_spec_no, 5) != 0)
                {
                    // As with nTotCnt in 1401810001, the count here restarts for each specimen.
                    nMdcnCnt = 0;
                    TrFuncs.StrNCpy(ref cr_select_spec_no, sTaskOne.sItem.cSpecSeqNo, 5);

                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "I", "X");
                    chKwamok2 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0002", "I", "X");
                    // This check passes code 0002 to tr_expert_sunhaeng_exists, where 1401910001
                    // passes 0001.
                    nSunhaeng1 = tr_expert_sunhaeng_exists(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0002", "X", "Y");
                    Age = tr_Expert_gc_get_age(sTaskOne);   // 주민번호로부터 연령을 산출하여 리턴함.
                    // The result for "MT002" with the list "V001|V003" is treated as a flag, like
                    // the diagnosis lookups.
                    chKwamok3 = tr_expert_special_fetch(sTaskOne, "MT002", "V001|V003", false);

                    // Counted once per specimen. Any nonzero count suppresses the message below.
                    cr_record_susul_cnt = tr_expert_susul_exists(cr_select_spec_no, "");
                }

                // Example: lines with 6, 5 and 4 executions give totals of 6, 11 and 15. The first
                // line can get the message, the second gets nothing because 11 lies between 9 and
                // 14, and the third gets the result.
                nMdcnCnt = nMdcnCnt + sTaskOne.sItem.lMdcnExecFreq;

                // 주의:
                if (nMdcnCnt > 8)
                {
                    // 경고:
                    if (nMdcnCnt > 14)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) +
                            CONST_STR_PREC_01, "B", "X");
                    }
                }
                else if (Age < 75
                        && chKwamok1 != 'Y'
                        && chKwamok2 != 'Y'
                        && nSunhaeng1 == 0
                        && chKwamok3 != 'Y'
                        && cr_record_susul_cnt == 0)
                {
                    // Only totals of 8 or less get here. If any one condition fails, the line gets
                    // no message.
                    tr_expert_jrnae_msg(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) +
                            CONST_STR_PREC_01, "N", '1');
                }

                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }

            return 0;
        }

        /// <summary>
        /// For each line, it gives result 02 when the daily quantity is above 2, or the
        /// CONST_STR_PREC_01 result when the specimen lacks the 0001 diagnosis.
        /// </summary>
        private int tr_expert_check_1401930001(S_TASK[] sPrmTaskArr)
        {
            char chKwamok1 = 'N';

            S_TASK sTaskOne;
            int nj, ni = 0;

            string cr_select_spec_no = "".PadRight(5);
            string sTxter1, sTxter2;
            // Holds the last ten-character rule number. Together with the specimen, it forms the
            // group key, so a change in either one repeats the lookup.
            string popArg = "".PadRight(10);

            nj = ni = 0;
            sTaskOne = sPrmTaskArr[nj];
            // Both result codes are built once from the task at index 0 and reused for every line.
            sTxter1 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            sTxter2 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "02";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            #region Main loop
            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                #region Ruleset_1 '경고'
                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, cr_select_spec_no, 5) != 0
                    || TrFuncs.StrNCmp(sTaskOne.cRuleNo, popArg, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cr_select_spec_no, sTaskOne.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref popArg, sTaskOne.cRuleNo, 10);

                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "I", "X");
                }
                #endregion

                #region Ruleset_2
                // The quantity is tested first and needs no diagnosis: a daily quantity above 2
                // always gives result 02. Only lines at or below 2 fall through to the diagnosis
                // test.
                if (sTaskOne.sItem.fDdMqtyExecFreq > 2)
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, sTxter2, "B", "X");
                }
                else if (chKwamok1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, sTxter1, "B", "X");
                }
                #endregion

                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// Assigns each line an amount by ingredient code and multiplies it by the daily quantity.
        /// The limit is 1200 with the 0002 diagnosis and 400 without it. Lines within the limit get
        /// the CONST_STR_PREC_01 result when the specimen has neither diagnosis.
        /// </summary>
        private int tr_expert_check_1401970001(S_TASK[] sPrmTaskArr)
        {
            char chKwamok1 = 'N';
            char chKwamok2 = 'N';

            // fKojum is the amount of the task's ingredient code, 0 for a code outside the list,
            // which never exceeds a limit.
            double fKojum = 0d;

            // popArg here holds the five-character specimen number, not a rule number as in
            // 1401930001.
            string popArg = "".PadRight(5);
            string strCode01, strCode02, sTxter1, sTxter2, sTxter3;

            S_TASK sTaskOne;
            int nj, ni = 0;

            nj = ni = 0;
            sTaskOne = sPrmTaskArr[nj];
            // All result and lookup codes are built once from the task at index 0.
            sTxter1 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            sTxter2 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "02";
            sTxter3 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "03";
            strCode01 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001";
            strCode02 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0002";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            #region Main loop
            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                #region Ruleset_1 '경고'
                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, popArg, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref popArg, sTaskOne.sItem.cSpecSeqNo, 5);

                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, strCode01, "I", "X");
                    chKwamok2 = tr_expert_sang_exists_check(sTaskOne, strCode02, "I", "X");
                }
                #endregion

                // The code is trimmed before the switch, so trailing padding does not prevent a
                // match.
                string cr_main_compn_cd = sTaskOne.sItem.cMainCompnCd.Trim();
                switch (cr_main_compn_cd)
                {
                    case "171701ATB":
                        fKojum = 100;
                        break;
                    case "171702ATB":
                        fKojum = 200;
                        break;
                    case "171703ATB":
                        fKojum = 400;
                        break;
                    case "171704ATB":
                        fKojum = 150;
                        break;
                    case "171705ATB":
                        fKojum = 300;
                        break;
                    default:
                        fKojum = 0;
                        break;
                }

                #region Ruleset_2
                // Example: 171703ATB gives 400, so a daily quantity of 2 gives 800. That passes
                // with 0002, where the limit is 1200, but gives result 02 without it.
                if (chKwamok2 == 'Y' && sTaskOne.sItem.fDdMqtyExecFreq * fKojum > 1200d)
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, sTxter3, "B", "X");
                }
                else if (chKwamok2 != 'Y' && sTaskOne.sItem.fDdMqtyExecFreq * fKojum > 400d)
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, sTxter2, "B", "X");
                }
                else if (chKwamok1 != 'Y'
                    && chKwamok2 != 'Y')
                {
                    // This is reached only when the line is within its limit and the specimen has
                    // neither diagnosis.
                    tr_expert_jrnae_jojung_insert(sTaskOne, sTxter1, "B", "X");
                }
                #endregion

                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// Keeps two running totals per specimen: daily quantity times executions, and the same
        /// product weighted by a strength from the ingredient code. With the 0003 diagnosis it
        /// tests one line's strength times daily quantity against 100 and then the totals. With
        /// other diagnoses it only writes a message.
        /// </summary>
        private int tr_expert_check_1401990001(S_TASK[] sPrmTaskArr)
        {
            char chKwamok1 = 'N';
            char chKwamok2 = 'N';
            char chKwamok3 = 'N';
            // nGmNong is the strength of the line's ingredient code, 0 for unlisted codes.
            int nGmNong = 0;

            // nMdcnCnt and nTotMCnt both reset when the specimen changes.
            double nMdcnCnt = 0d;
            double nTotMCnt = 0d;

            S_TASK sTaskOne;
            int nj, ni = 0;

            string cr_select_spec_no = "".PadRight(5);
            string strCode01, strCode02, strCode03;
            string sChkCode1, sChkCode2, sChkCode3;

            nj = ni = 0;
            sTaskOne = sPrmTaskArr[nj];
            strCode01 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            strCode02 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "02";
            strCode03 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "03";
            sChkCode1 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001";
            sChkCode2 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0002";
            sChkCode3 = TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0003";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            #region Main Loop
            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                #region Ruleset_1 '경고'
                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, cr_select_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cr_select_spec_no, sTaskOne.sItem.cSpecSeqNo, 5);
                    nMdcnCnt = 0d;
                    nTotMCnt = 0d;

                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, sChkCode1, "I", "X");
                    chKwamok2 = tr_expert_sang_exists_check(sTaskOne, sChkCode2, "I", "X");
                    chKwamok3 = tr_expert_sang_exists_check(sTaskOne, sChkCode3, "I", "X");
                }
                #endregion

                #region Ruleset_2
                switch (sTaskOne.sItem.cMainCompnCd.Trim())
                {
                    case "223501BIJ":
                        nGmNong = 20;
                        break;
                    case "223502BIJ":
                        nGmNong = 50;
                        break;
                    default:
                        nGmNong = 0;
                        break;
                }

                // Both totals accumulate per specimen and restart when the specimen changes. For
                // example, 2.0 a day times 1 execution at strength 50 adds 2 to nMdcnCnt and 100
                // to nTotMCnt.
                nMdcnCnt = nMdcnCnt + sTaskOne.sItem.fDdMqtyExecFreq * sTaskOne.sItem.lMdcnExecFreq;
                nTotMCnt = nTotMCnt + sTaskOne.sItem.fDdMqtyExecFreq * sTaskOne.sItem.lMdcnExecFreq * nGmNong;

                // Without any of the three diagnoses, each line gets the CONST_STR_PREC_01 result
                // and the totals are not compared.
                if (chKwamok1 != 'Y'
                    && chKwamok2 != 'Y'
                    && chKwamok3 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, strCode01, "B", "X");
                }
                else if (chKwamok3 == 'Y')
                {
                    // Example: 223502BIJ gives 50. A daily quantity of 3 gives 150 > 100 and
                    // result 02. A quantity of 2 gives exactly 100 and falls through, but 2 times
                    // one execution already makes nMdcnCnt 2, above 1, so the line gets result 03.
                    if (sTaskOne.sItem.fDdMqtyExecFreq * nGmNong > 100d)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskOne, strCode02, "B", "X");
                    }
                    else if (nMdcnCnt > 1d || nTotMCnt > 100d)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskOne, strCode03, "B", "X");
                    }
                    else
                    {
                        // A line within every limit still sends the 03 code to tr_expert_jrnae_msg
                        // with mode "N".
                        tr_expert_jrnae_msg(sTaskOne, strCode03, "N", '1');
                    }
                }
                else if (chKwamok2 == 'Y')
                {
                    // With 0002 but not 0003, the message uses the CONST_STR_PREC_01 code. With
                    // 0001 alone, the branch below uses code 02.
                    tr_expert_jrnae_msg(sTaskOne, strCode01, "N", '1');
                }
                else if (chKwamok1 == 'Y')
                {
                    tr_expert_jrnae_msg(sTaskOne, strCode02, "N", '1');
                }
                #endregion

                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// The diagnosis is looked up once per specimen and prescription number group.
        /// </summary>
        private int tr_expert_check_1402000001(S_TASK[] sPrmTaskArr)
        {
            char chKwamok1 = 'N';

            S_TASK sTaskOne;
            int nj, ni = 0;

            string cr_select_spec_no = "".PadRight(5);
            string strParam = "".PadRight(13);

            nj = ni = 0;
            sTaskOne = sPrmTaskArr[nj];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            #region Main Loop
            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                #region Ruleset_1
                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, cr_select_spec_no, 5) != 0
                    || TrFuncs.StrNCmp(sTaskOne.sItem.cMprscGrantNo, strParam, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref cr_select_spec_no, sTaskOne.sItem.cSpecSeqNo, 5);
                    // The stored prescription number is the full copy, while the change test
                    // compares 13 characters.
                    TrFuncs.StrNCpy(ref strParam, sTaskOne.sItem.cMprscGrantNo, sTaskOne.sItem.cMprscGrantNo.Length);

                    // The "O" mode lookup runs once per group. Every line of a group with the
                    // diagnosis then gets the CONST_STR_PREC_01 result.
                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "O", "X");
                }
                #endregion

                #region Ruleset_2 '경고'
                if (chKwamok1 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                #endregion

                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// Keeps per-group sums of an ingredient-weighted amount (Gm), of executions, and of one
        /// ingredient's quantity times executions. The limits it applies depend on the three
        /// diagnoses and on whether cSpecClauseCd is "U".
        /// </summary>
        private int tr_expert_check_1402010001(S_TASK[] sPrmTaskArr)
        {
            char chKwamok1 = 'N';
            char chKwamok2 = 'N';
            char chKwamok3 = 'N';

            long nMdcnCnt = 0;
            // Gm adds the daily quantity times a factor of 250 or 500 chosen by the ingredient
            // code.
            double Gm = 0.0;
            double nTotMCnt = 0;

            S_TASK sTaskOne;
            int nj, ni = 0;

            string cr_select_spec_no = "".PadRight(5);
            string strParam = "".PadRight(13);

            nj = ni = 0;
            sTaskOne = sPrmTaskArr[nj];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            #region Main Loop
            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                #region Ruleset_1
                // Gm, nMdcnCnt and nTotMCnt reset when the specimen or prescription number
                // changes, so limits apply per group.
                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, cr_select_spec_no, 5) != 0
                    || TrFuncs.StrNCmp(sTaskOne.sItem.cMprscGrantNo, strParam, 13) != 0)
                {
                    nMdcnCnt = 0;
                    Gm = 0;
                    nTotMCnt = 0;

                    TrFuncs.StrNCpy(ref cr_select_spec_no, sTaskOne.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strParam, sTaskOne.sItem.cMprscGrantNo, sTaskOne.sItem.cMprscGrantNo.Length);

                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "I", "X");
                    chKwamok2 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0002", "I", "X");
                    chKwamok3 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0003", "I", "X");
                }
                #endregion

                #region Ruleset_2 '경고'

                // This switch compares cMainCompnCd without Trim, so only an exact match adds to
                // Gm. Any other code adds nothing to Gm but still counts toward nMdcnCnt.
                switch (sTaskOne.sItem.cMainCompnCd)
                {
                    case "112702ASY":
                        Gm = Gm + sTaskOne.sItem.fDdMqtyExecFreq * 250;
                        // nTotMCnt restarts with Gm, so the syrup total runs per group. For
                        // example, 7.5 a day over 5 executions reaches 37.5, which still passes.
                        nTotMCnt = nTotMCnt + sTaskOne.sItem.fDdMqtyExecFreq * sTaskOne.sItem.lMdcnExecFreq;
                        break;
                    case "112701ATB":
                        Gm = Gm + sTaskOne.sItem.fDdMqtyExecFreq * 250;
                        break;
                    case "112705ATB":
                        Gm = Gm + sTaskOne.sItem.fDdMqtyExecFreq * 500;
                        break;
                }
                // Executions from every line of the group are added, whatever the ingredient.
                nMdcnCnt = nMdcnCnt + sTaskOne.sItem.lMdcnExecFreq;

                // Without any diagnosis, each line gets result 07 and nothing else is tested.
                if ((chKwamok1 != 'Y')
                    && (chKwamok2 != 'Y')
                    && (chKwamok3 != 'Y'))
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "07", "B", "X");
                }
                else if (sTaskOne.sItem.cSpecClauseCd != "U")
                {
                    // Lines whose first nine code characters equal 112702ASY face only the
                    // nTotMCnt limit. Other lines go through the Gm and execution limits.
                    if (TrFuncs.StrNCmp(sTaskOne.sItem.cMainCompnCd, "112702ASY", 9) == 0)
                    {
                        if (nTotMCnt > 37.5)
                        {
                            tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "06", "B", "X");
                        }
                    }
                    else if (chKwamok1 == 'Y')
                    {
                        // With 0001 the limit is Gm above 1000. For example, 112705ATB at a daily
                        // quantity of 2.5 adds 1250 and gets the CONST_STR_PREC_01 result. At 1000
                        // or less, result 02 follows when executions exceed 1.
                        if (Gm > 1000)
                        {
                            tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                        }
                        else if (sTaskOne.sItem.lMdcnExecFreq > 1)
                        {
                            tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                    }
                    else if (Gm > 500)
                    {
                        // Without 0001 the limits apply in order: Gm above 500 gives 04, Gm of
                        // exactly 500 with more than 3 executions gives 03, and a group execution
                        // total above 5 gives 05. For example, 112701ATB at 2 a day adds 500, so 4
                        // executions give 03.
                        tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "04", "B", "X");
                    }
                    else if (Gm == 500 && sTaskOne.sItem.lMdcnExecFreq > 3)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                    else if (nMdcnCnt > 5)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "05", "B", "X");
                    }

                    // When 0003 is the only diagnosis, this message is written in addition to any
                    // result above.
                    if (chKwamok1 != 'Y'
                        && chKwamok2 != 'Y'
                        && chKwamok3 == 'Y')
                    {
                        tr_expert_jrnae_msg(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }
                else if (Gm > 500)
                {
                    // With cSpecClauseCd exactly "U" (compared without Trim), only Gm above 500 is
                    // tested, and it gives result 08.
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "08", "B", "X");
                }

                #endregion

                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }
            #endregion

            return 0;
        }

        /// <summary>
        /// Gives the CONST_STR_PREC_01 result or message to each line, depending on the 0001 and
        /// 0002 diagnoses and the trimmed cSpecClauseCd.
        /// </summary>
        private int tr_expert_check_1402020001(S_TASK[] sPrmTaskArr)
        {
            char chKwamok1 = 'N';
            char chKwamok2 = 'N';

            S_TASK sTaskOne;
            int nj, ni = 0;

            string cr_select_spec_no = "".PadRight(5);

            nj = ni = 0;
            sTaskOne = sPrmTaskArr[nj];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            #region Main Loop
            for (nj = ni; nj < sPrmTaskArr.Length; nj++)
            {
                sTaskOne = sPrmTaskArr[nj];

                #region Ruleset_1 '경고'
                if (TrFuncs.StrNCmp(sTaskOne.sItem.cSpecSeqNo, cr_select_spec_no, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cr_select_spec_no, sTaskOne.sItem.cSpecSeqNo, 5);

                    chKwamok1 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0001", "I", "X");
                    chKwamok2 = tr_expert_sang_exists_check(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + "0002", "I", "X");
                }
                #endregion

                #region Ruleset_2
                // With no diagnosis, the line gets the result. With 0001 and a clause other than
                // "U", it gets a message. With 0002 but not 0001 and clause "U", it gets the
                // result. 0001 with "U", or 0002 alone without "U", gives nothing.
                if (chKwamok1 != 'Y' && chKwamok2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (chKwamok1 == 'Y' && sTaskOne.sItem.cSpecClauseCd.Trim() != "U")
                {
                    tr_expert_jrnae_msg(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (chKwamok1 != 'Y' && sTaskOne.sItem.cSpecClauseCd.Trim() == "U")
                {
                    tr_expert_jrnae_jojung_insert(sTaskOne, TrFuncs.MidX(sTaskOne.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                #endregion

                if ((nj + 1) == sPrmTaskArr.Length)
                {
                    break;
                }
                sTaskOne = sPrmTaskArr[nj + 1];
                if (TrFuncs.StrNCmp(sTaskOne.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
            }
            #endregion

            return 0;
        }
    }
}
