/*
 * Runs rule checks over a task array, one private method per rule, each handling the leading rows
 * whose rule number matches strRuleNum. Each check, unless it returns early, sorts the rows when
 * cIsSort is 'Y' and then walks them from index 0. It keeps the current five-character cSpecSeqNo,
 * and in most checks the ten-character cRuleNo, as a group key, so lookups such as age,
 * tr_expert_sang_exists_check flags or tr_expert_sunhaeng_exists amounts run once per group and
 * are reused for its later rows. Each row is then routed by those values to
 * tr_expert_jrnae_jojung_insert, tr_expert_jrnae_msg or another output helper, with a code built
 * from MidX of the rule number and a suffix. The checks share the fields strRuleNum, cIsSort and
 * nTaskCnt, and the last ones also read prec, aprec and cntSunhaeng.
 */
using System;
using System.Windows.Forms;

using Torvero;



using Torvero.BizCheckSpecial;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Routes each row by two flags and an age value. When neither the "0001" nor the "0002"
        /// flag is 'Y', the row gets a jojung insert with CONST_STR_PREC_01; otherwise the div code
        /// decides which message, if any, is written. The array must hold at least one element,
        /// because the do-while reads index 0 before any length or rule-number test, so the first
        /// row is processed even if its rule number differs from strRuleNum.
        /// </summary>
        private int tr_expert_check_0243840001(S_TASK[] sPrmTaskArr)
        {
            char cFlag1, cFlag2;
            int nAge;
            int i;
            // Five spaces as the starting key, so the first row triggers the group lookups unless
            // its sequence and rule number compare equal to these blanks.
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);

            i = 0;

            // Flags and age live across iterations and are recalculated only when the group key
            // changes, so later rows of a group reuse the values taken from its first row.
            cFlag1 = cFlag2 = 'N';
            nAge = 0;

            // The grouping below relies on rows that share a key sitting next to each other; if
            // they are interleaved, the key changes and the lookups rerun every time a group
            // reappears.
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                // A change in either the sequence number or the rule number starts a new group.
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                   TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold, sPrmTaskArr[i].sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cholds, sPrmTaskArr[i].cRuleNo, 10);

                    nAge = tr_Expert_gc_get_age(sPrmTaskArr[i]);

                    // Only a returned 'Y' counts as set in the branches below; any other char is
                    // treated as not set.
                    cFlag1 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                                   TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001",
                                        "I", "X");

                    cFlag2 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                                   TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0002",
                                        "I", "X");
                }

                if (cFlag1 != 'Y' &&
                   cFlag2 != 'Y'
                   )
                {
                    // Neither flag set: the row is inserted with the CONST_STR_PREC_01 suffix and
                    // no message is written.
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                       TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                        "B", "X");
                }
                else
                {
                    // 40세 미만 C4280
                    if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cDivCd, "C4280", 5) == 0 ||
                        TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cDivCd, "C7428", 5) == 0)
                    {
                        if (cFlag2 != 'Y') // 2011-07-05, 성인용의 경우만 경고
                        {
                            // Reached only for div code C4280 or C7428 with cFlag2 not 'Y'.
                            // Example: nAge 39 gives the "03" suffix and nAge 40 gives "02"; with
                            // cFlag2 'Y' these codes produce nothing.
                            if (nAge < 40)
                                tr_expert_jrnae_msg(sPrmTaskArr[i],
                                            TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "03",
                                                "N", '1');
                            else
                                tr_expert_jrnae_msg(sPrmTaskArr[i],
                                            TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "02",
                                                "N", '1');
                        }
                    }
                    else
                    tr_expert_jrnae_msg(sPrmTaskArr[i],
                                         TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                            "N", '1');
                }

                i++;
                // Stopping here keeps the while condition from indexing past the end; otherwise
                // the loop ends at the first row whose rule number no longer matches strRuleNum.
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Writes a message for each row of the run whose fDdMqtyExecFreq exceeds 1, such as 1.5 or
        /// 2; a value of 1 or less writes nothing.
        /// </summary>
        private int tr_expert_check_0243920001(S_TASK[] sPrmTaskArr)
        {
            int i;
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);

            i = 0;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                              TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold,
                                    sPrmTaskArr[i].sItem.cSpecSeqNo,
                                    5);

                    TrFuncs.StrNCpy(ref cholds,
                                    sPrmTaskArr[i].cRuleNo, 10);
                }

                if (sPrmTaskArr[i].sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_msg(sPrmTaskArr[i],
                                 TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                        "N", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Sorts rows by age range: nAge below 3 or above 15 gives a jojung insert, so 2 and 16 are
        /// inserted while 3 through 15 get a message with mode "X".
        /// </summary>
        private int tr_expert_check_0243950001(S_TASK[] sPrmTaskArr)
        {
            int nAge = 0;
            int i;
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);

            i = 0;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                              TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold,
                                    sPrmTaskArr[i].sItem.cSpecSeqNo,
                                    5);

                    TrFuncs.StrNCpy(ref cholds,
                                    sPrmTaskArr[i].cRuleNo, 10);

                    nAge = tr_Expert_gc_get_age(sPrmTaskArr[i]);

                    tr_expert_sang_exists_check(sPrmTaskArr[i],
                                       TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001",
                                            "I", "X");
                }

                if (nAge < 3 || nAge > 15)
                {
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                       TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                        "B", "X");
                }
                else
                {
                    tr_expert_jrnae_msg(sPrmTaskArr[i],
                                         TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                            "X", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Three outcomes in order: flag not 'Y' inserts with CONST_STR_PREC_01, flag 'Y' with nAge
        /// below 5 inserts with "02", and flag 'Y' with nAge 5 or more writes a message. Example:
        /// flag 'Y' and nAge 4 gives "02", while nAge 5 gives the message.
        /// </summary>
        private int tr_expert_check_0244000001(S_TASK[] sPrmTaskArr)
        {
            char cFlag1;
            int i;
            int nAge;
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);

            i = 0;

            cFlag1 = 'N';
            nAge = 0;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                              TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold,
                                    sPrmTaskArr[i].sItem.cSpecSeqNo,
                                    5);

                    TrFuncs.StrNCpy(ref cholds,
                                    sPrmTaskArr[i].cRuleNo, 10);

                    nAge = tr_Expert_gc_get_age(sPrmTaskArr[i]);

                    cFlag1 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                                   TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001",
                                        "I", "X");
                }

                if (cFlag1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                       TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                        "B", "X");
                }
                else if (nAge < 5)
                {
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                        TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) +
                                        "02", "B", "X");
                }
                else
                {
                    tr_expert_jrnae_msg(sPrmTaskArr[i],
                                         TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                            "X", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Inserts with CONST_STR_PREC_01 for every row of a group whose nAge is below 8; at 8 or
        /// more the row produces nothing.
        /// </summary>
        private int tr_expert_check_0244020001(S_TASK[] sPrmTaskArr)
        {
            int nAge = 0;
            int i;
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);

            i = 0;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                              TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold,
                                    sPrmTaskArr[i].sItem.cSpecSeqNo,
                                    5);

                    TrFuncs.StrNCpy(ref cholds,
                                    sPrmTaskArr[i].cRuleNo, 10);

                    nAge = tr_Expert_gc_get_age(sPrmTaskArr[i]);
                }

                if (nAge < 8)
                {
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                       TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                        "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Combines a flag, a day count from tr_Expert_ge_inoutday, a tr_expert_sunhaeng_exists
        /// amount cy and a running total of lMdcnExecFreq to pick an insert suffix, falling back to
        /// a message when no branch applies.
        /// </summary>
        private int tr_expert_check_0244070001(S_TASK[] sPrmTaskArr)
        {
            char cFlag1;
            int i;
            long lTol = 0;
            int day = 0;
            double cy = 0;
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);

            i = 0;

            cFlag1 = 'N';

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                   TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold, sPrmTaskArr[i].sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cholds, sPrmTaskArr[i].cRuleNo, 10);

                    // lTol restarts at zero per group and grows by lMdcnExecFreq on each row, so
                    // each branch sees the running total up to that row, not the group's full
                    // total.
                    lTol = 0;
                    day = tr_Expert_ge_inoutday(sPrmTaskArr[i].sItem.cSpecSeqNo);

                    cFlag1 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                                   TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001",
                                        "I", "X");

                    cy = tr_expert_sunhaeng_exists(sPrmTaskArr[i], sPrmTaskArr[i].cRuleNo, "X", "T");
                }

                lTol = lTol + sPrmTaskArr[i].sItem.lMdcnExecFreq;

                if (cFlag1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                       TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (lTol > 1)
                {
                    // Flag 'Y' and running total above 1. Example: two rows with lMdcnExecFreq 1
                    // each give lTol 1 on the first row, which falls to later branches, and lTol 2
                    // on the second, which gets "02".
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                        TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (day > cy + lTol &&
                    cy > 0)
                {
                    // Needs cy above zero. Example: day 10, cy 5 and lTol 1 gives 10 > 6, so "03"
                    // is inserted; cy 0 skips this branch whatever day is.
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                        TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "03", "B", "X");
                }
                else
                {
                    tr_expert_jrnae_msg(sPrmTaskArr[i],
                                         TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                            "X", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Groups on cSpecSeqNo alone, so a new rule number under the same sequence keeps the
        /// previous flag and amounts. Branch order: flag not 'Y' inserts, cy of zero writes a
        /// message with mode '1', ct of zero writes one with mode '2', and otherwise nothing is
        /// written.
        /// </summary>
        private int tr_expert_check_0244140001(S_TASK[] sPrmTaskArr)
        {
            char cFlag1;
            int i;
            string hold = "".PadRight(5);
            double cy = 0;
            double ct = 0;

            i = 0;

            cFlag1 = 'N';

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref hold,
                                    sPrmTaskArr[i].sItem.cSpecSeqNo,
                                    5);


                    cFlag1 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                               TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001",
                                    "I", "X");

                    // cy and ct come from the "0001" and "0002" variants of the rule number and
                    // are compared to exactly zero below.
                    cy = tr_expert_sunhaeng_exists(sPrmTaskArr[i],
                          TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001",
                              "X", "Y");
                    ct = tr_expert_sunhaeng_exists(sPrmTaskArr[i],
                          TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0002",
                              "X", "Y");

                }

                if (cFlag1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                       TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                        "B", "X");

                }

                else if (cy == 0)
                {
                    tr_expert_jrnae_msg(sPrmTaskArr[i],
                                 TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                    "N", '1');

                }

                else if (ct == 0)
                {
                    tr_expert_jrnae_msg(sPrmTaskArr[i],
                                         TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                            "N", '2');

                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// cy is the tr_expert_sunhaeng_exists value for the row's full rule number, recalculated
        /// per group; rows with cy of zero or below produce nothing.
        /// </summary>
        private int tr_expert_check_0244160001(S_TASK[] sPrmTaskArr)
        {
            int i;
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);
            double cy = 0;

            i = 0;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                              TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold, sPrmTaskArr[i].sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cholds, sPrmTaskArr[i].cRuleNo, 10);

                    cy = tr_expert_sunhaeng_exists(sPrmTaskArr[i], sPrmTaskArr[i].cRuleNo, "X", "T");
                }

                if (cy > 0d)
                {
                    // cholds holds the group's rule number as copied by StrNCpy; if it equals this
                    // literal a message is written, and any other rule number gets an insert
                    // instead.
                    if (cholds == "0244160001")
                    {
                        tr_expert_jrnae_msg(sPrmTaskArr[i],
                                     TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                        "X", '1');
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                           TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                            "B", "X");
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        private int tr_expert_check_0244210001(S_TASK[] sPrmTaskArr)
        {
            char cFlag1;
            char cFlag2;
            int i;
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);
            double cy = 0;

            i = 0;

            cFlag1 = cFlag2 = 'N';

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                        TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold, sPrmTaskArr[i].sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cholds, sPrmTaskArr[i].cRuleNo, 10);

                    cFlag1 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                            TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001",
                                "I", "X");

                    cFlag2 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                               TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0002",
                                    "I", "X");

                    cy = tr_expert_sunhaeng_exists(sPrmTaskArr[i], sPrmTaskArr[i].cRuleNo, "X", "T");
                }

                // Both flags must be unset; then cy picks the output: 0 inserts, a positive value
                // writes a message, and a negative value matches neither branch. If either flag is
                // 'Y' the row produces nothing.
                if (cFlag1 != 'Y' &&
                        cFlag2 != 'Y' &&
                            cy == 0)
                {
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                            TrFuncs.MidX(sPrmTaskArr[i].cRuleNo,
                             1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                else if (cFlag1 != 'Y' &&
                        cFlag2 != 'Y' &&
                            cy > 0)
                {
                    tr_expert_jrnae_msg(sPrmTaskArr[i],
                            TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                             "X", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        private int tr_expert_check_0244330001(S_TASK[] sPrmTaskArr)
        {
            char cFlag1;
            char cFlag2;
            int i;
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);

            i = 0;

            cFlag1 = cFlag2 = 'N';

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                              TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold, sPrmTaskArr[i].sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cholds, sPrmTaskArr[i].cRuleNo, 10);

                    cFlag1 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                               TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001",
                                    "I", "X");

                    cFlag2 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                               TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0002",
                                    "I", "X");
                }

                if (cFlag1 != 'Y' &&
                              cFlag2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                       TrFuncs.MidX(sPrmTaskArr[i].cRuleNo,
                                       1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                else if (cFlag1 != 'Y' &&
                              cFlag2 == 'Y' &&
                                    sPrmTaskArr[i].sItem.cSpecClauseCd.Trim() != "U")
                {
                    // Reached when only cFlag2 is 'Y' and the trimmed cSpecClauseCd is not "U".
                    // cFlag1 'Y', or cFlag2 'Y' with clause "U", writes nothing.
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                        TrFuncs.MidX(sPrmTaskArr[i].cRuleNo,
                                        1, 6) + "02", "B", "X");
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        private int tr_expert_check_0244390001(S_TASK[] sPrmTaskArr)
        {
            char cFlag1;
            char cFlag2;
            char cFlag3;
            int i;
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);

            i = 0;

            cFlag1 = cFlag2 = cFlag3 = 'N';

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                                TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold,
                                    sPrmTaskArr[i].sItem.cSpecSeqNo,
                                    5);

                    TrFuncs.StrNCpy(ref cholds,
                                    sPrmTaskArr[i].cRuleNo, 10);

                    cFlag1 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                                   TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001",
                                        "I", "X");

                    cFlag2 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                                   TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0002",
                                        "I", "X");

                    cFlag3 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                                   TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0003",
                                        "I", "X");
                }

                if (cFlag1 != 'Y' &&
                    cFlag2 != 'Y' &&
                    cFlag3 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                       TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                        "B", "X");
                }

                  else if (cFlag2 != 'Y' &&
                      sPrmTaskArr[i].sItem.cSpecClauseCd.Trim() != "B")
                {
                    // The first branch wins when no flag is set; after that a missing cFlag2
                    // outranks the quantity test, so a row with cFlag2 not 'Y' and a clause other
                    // than "B" gets "03" even if its quantity product exceeds 1.
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                        TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "03",
                                            "B", "X");
                }

                else if (sPrmTaskArr[i].sItem.fDdMqtyExecFreq * sPrmTaskArr[i].sItem.lMdcnExecFreq > 1)
                {
                    // Example: fDdMqtyExecFreq 0.5 times lMdcnExecFreq 3 is 1.5, above 1, so "02"
                    // is inserted; 0.5 times 2 is exactly 1 and is not.
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                        TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "02",
                                            "B", "X");
                }

                // Runs after the if-chain for every row of the run, whichever branch was taken,
                // and uses a fixed code instead of one built from the rule number.
                tr_expert_jrnae_msg(sPrmTaskArr[i], "02443901",
                                        "X", '1');

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        private int tr_expert_check_0244460001(S_TASK[] sPrmTaskArr)
        {
            char cFlag1;
            int i;
            string hold = "".PadRight(5);
            string cholds = "".PadRight(10);

            i = 0;

            cFlag1 = 'N';

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;
            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0 ||
                              TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, cholds, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref hold, sPrmTaskArr[i].sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cholds, sPrmTaskArr[i].cRuleNo, 10);

                    cFlag1 = tr_expert_sang_exists_check(sPrmTaskArr[i],
                               TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001",
                                    "I", "X");
                }

                if (cFlag1 == 'Y' &&
                         sPrmTaskArr[i].sItem.fDdMqtyExecFreq > 2)
                {
                    // The first branch wins, so with the flag 'Y' a quantity of 7 is inserted with
                    // CONST_STR_PREC_01, not "02". With the flag unset, 3 to 6 writes nothing and
                    // anything above 6 gives "02".
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                       TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01,
                                        "B", "X");
                }

                else if (sPrmTaskArr[i].sItem.fDdMqtyExecFreq > 6)
                {
                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i],
                                        TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "02",
                                            "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

            } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Compares a per-sequence limit, nAge from tr_expert_injung_uninjung_age_cnt, with the
        /// summed lMdcnExecFreq of adjacent rows that share a div code. Returns at once when
        /// cBohoAge is 'Y'. The outer loop runs per cSpecSeqNo and the inner loop per row of that
        /// sequence; the outer condition also tests i against the length, because the inner loop's
        /// break at the end leaves i equal to the length.
        /// </summary>
        private int tr_expert_check_0301010001(S_TASK[] sPrmTaskArr)
        {
            int nAge = 0;
            int excnt_yak = 0;
            double yak_day = 0;
            int i, k;
            int nCount = 0;
            string hold = "".PadRight(5);
            string choldgn = "";

            if (cBohoAge == 'Y') //20040127
                return 0;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            i = 0;

            do
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref hold,
                                    sPrmTaskArr[i].sItem.cSpecSeqNo,
                                    5);

                    // nAge, excnt_yak and yak_day are fetched once per sequence number and reused
                    // for its rows; excnt_yak is taken over the whole array starting from i.
                    nAge = tr_expert_injung_uninjung_age_cnt(sPrmTaskArr[i],
                                       8, "I");

                    excnt_yak = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i,
                                        "10|", "X", "A");

                    yak_day = tr_expert_sunhaeng_exists(sPrmTaskArr[i],
                                   "0301010001", "X", "Y");
                }

                do
                {
                    // A new div code starts a fresh sum; rows whose div code matches choldgn reuse
                    // the last nCount.
                    if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cDivCd, choldgn, 5) != 0)
                    {
                        nCount = 0;
                        // Scans forward from i, adding lMdcnExecFreq while rule number, sequence
                        // and div code still match; e.g. two adjacent rows with 2 and 3 give
                        // nCount 5. The scan works on k and leaves i unchanged, so every row is
                        // still visited below.
                        k = i;
                        do
                        {
                            nCount += (int)sPrmTaskArr[k].sItem.lMdcnExecFreq;
                            k = k + 1;
                            if (k >= sPrmTaskArr.Length)
                                break;
                            else
                            {
                                // choldgn takes row i's div code, so the scan stops at the first
                                // row whose div code differs from row i's.
                                TrFuncs.StrNCpy(ref choldgn,
                                   sPrmTaskArr[i].sItem.cDivCd, 5);
                            }
                        }
                        while ((TrFuncs.StrNCmp(sPrmTaskArr[
                            k].cRuleNo, strRuleNum, 10) == 0) &&
                            ((TrFuncs.StrNCmp(sPrmTaskArr[k
                            ].sItem.cSpecSeqNo, hold, 5) == 0) &&
                        (TrFuncs.StrNCmp(sPrmTaskArr[k].sItem.cDivCd,
                                choldgn, 5) == 0)));
                    }

                    // nAge 0 and 999 share a case, but only 0 acts: with excnt_yak nonzero,
                    // "03010102" is written only when yak_day is 0, and with excnt_yak zero
                    // tr_expert_change_code runs instead. 999 produces no output.
                    switch (nAge)
                    {
                        case 0:
                        case 999:
                            if (nAge == 0)
                            {
                                if (excnt_yak != 0)
                                {
                                    if (yak_day == 0)
                                        tr_expert_jrnae_msg(sPrmTaskArr[i], "03010102", "X", '1');
                                }
                                else
                                {
                                    tr_expert_change_code(sPrmTaskArr[i], 6, "0",
                                                    "03010101", "B", "X");
                                }
                            }

                            break;

                        default:
                            // Example: nAge 4 with nCount 5 writes "03010101"; nAge 5 or more
                            // writes nothing for the row.
                            if (nAge < nCount)
                            {
                                tr_expert_jrnae_msg(sPrmTaskArr[i], "03010101", "X", '1');
                            }
                            break;
                    }

                    i++;
                    if (i >= sPrmTaskArr.Length)
                        break;

                } while (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0 &&
                 TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) == 0);

            } while (i < sPrmTaskArr.Length &&
             TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// Writes "03020101" for rows with a nonzero fDdMqtyExecFreq in any sequence group whose
        /// tr_expert_junmoon_cnt result is not above 0. Returns at once unless sCheckDoctor is "Y".
        /// The rule number is tested before a row is used, so the loop stops at the first
        /// non-matching row, index 0 included.
        /// </summary>
        private int tr_expert_check_0302010001(S_TASK[] sPrmTaskArr)
        {
            int prefday;
            char cFlag;
            int i;
            string hold = "".PadRight(5);

            if (sCheckDoctor != "Y")
                return 0;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   


            prefday = 0;
            cFlag = 'X';
            i = 0;
            while (true)
            {
                if (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) != 0 ||
                              TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref hold,
                                        sPrmTaskArr[i].sItem.cSpecSeqNo,
                                        5);

                        // cFlag is reset to 'X' and set once per cSpecSeqNo, so each group is
                        // judged on its own count.
                        cFlag = 'X';
                        // prefday is passed by ref and carries over between groups, since it is
                        // set to 0 only once before the loop.
                        if (tr_expert_junmoon_cnt(sPrmTaskArr[i], TrFuncs.StrToInt(CONST_STR_JINDAN),
                                           ref prefday) > 0)
                            cFlag = 'Y';
                    }
                }

                // Squaring makes this true for any nonzero fDdMqtyExecFreq, negative values
                // included, and false only at zero.
                if (sPrmTaskArr[i].sItem.fDdMqtyExecFreq * sPrmTaskArr[i].sItem.fDdMqtyExecFreq > 0)
                {
                    if (cFlag != 'Y')
                    {
                        tr_expert_jrnae_msg(sPrmTaskArr[i], "03020101",
                                                "X", '1');
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
            }

            return 0;
        }


        /// <summary>
        /// Balances recorded quantities against the current rows for each sequence number, bucketed
        /// by the digit at index 4 of cDivCd. For each group it loads totals from a slice of prec
        /// and from aprec, then subtracts each current row's product; a group whose buckets do not
        /// all end at zero is reported with "03030101" through tr_expert_jrnae_msg_all from its
        /// first row j. The loop has no condition and leaves only through the boundary check, which
        /// also reports the last group.
        /// </summary>
        private int tr_expert_check_0303010001(S_TASK[] sPrmTaskArr)
        {
            int start = 0;
            int i;
            string hold = "".PadRight(5);
            int nCount = 0;
            int j = 0;

            string startdt, enddt;
            char datez = ' ';
            double[,] tcnt = new double[10, 10];

            startdt = enddt = "";

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //2005-01-26   

            j = i = 0;

            // The sort above has already run when this return is taken.
            if (TrPublic.loginInfo.cJong == "4")
                return 0;


            // nCount is cntSunhaeng[1] plus cntSunhaeng[2], and start adds cntSunhaeng[3]; e.g.
            // counts 4, 6 and 3 give nCount 10 and start 13, so prec indexes 10 to 12 are read
            // below.
            for (int k = 1; k < 3; k++)
                nCount = nCount + cntSunhaeng[k];

            start = nCount + cntSunhaeng[3];

            do
            {
                // A boundary is the end of the array, a rule change or a sequence change, and the
                // pending group's buckets are checked before anything is reset. On the first pass
                // tcnt is all zero, so nothing is reported.
                if (i >= sPrmTaskArr.Length ||
                    TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) != 0 ||
                              TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0)
                {
                    // One nonzero bucket is enough, and the break keeps a group from being
                    // reported more than once.
                    for (int k = 0; k < 10; k++)
                    {
                        if (tcnt[0, k] != 0)
                        {
                            // 중복
                            tr_expert_jrnae_msg_all(sPrmTaskArr, j, hold, "ALL",
                                      "03030101", "X", '1');
                            break;
                        }
                    }

                    if (i >= sPrmTaskArr.Length ||
                        TrFuncs.StrNCmp(sPrmTaskArr[i].cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo, hold, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref hold, sPrmTaskArr[i].sItem.cSpecSeqNo, 5);
                    }

                    datez = ' ';
                    // j marks the group's first row for the report at the next boundary.
                    j = i;

                    tr_Expert_ge_get_from_end_date(
                            sPrmTaskArr[i].sItem, ref startdt, ref enddt);

                    for (int k = 0; k < 10; k++)
                        tcnt[0, k] = 0;


                    for (int k = nCount; k < start; k++)
                    {
                        if (TrFuncs.StrNCmp("0303010001", prec[k].cRuleNo, 10) == 0 &&
                            TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo,
                                              prec[k].sItem.cSpecSeqNo, 5) == 0)
                        {
                            // datez - 48 turns a digit char into its value, so '3' lands in bucket
                            // 3; matching rows add fDdMqtyExecFreq times lMdcnExecFreq.
                            datez = (prec[k].sItem.cDivCd)[4];
                            tcnt[0, datez - 48] = tcnt[0, datez - 48] +
                              (prec[k].sItem.fDdMqtyExecFreq * prec[k].sItem.lMdcnExecFreq);
                        }
                    }

                    for (int k = 0; k < nTask_SunhaengRCnt; k++)
                    {
                        if (TrFuncs.StrNCmp("0303010001", aprec[k].cRuleNo, 10) == 0 &&
                            TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cSpecSeqNo,
                                aprec[k].sItem.cSpecSeqNo, 5) == 0)
                        {
                            datez = aprec[k].sItem.cDivCd[4];
                            tcnt[0, datez - 48] = tcnt[0, datez - 48] +
                             (aprec[k].sItem.fDdMqtyExecFreq * aprec[k].sItem.lMdcnExecFreq);
                        }
                    }
                }

                // Runs for every row, the group's first included, after the buckets for its group
                // have been loaded.
                datez = (sPrmTaskArr[i].sItem.cDivCd)[4];
                // Only positive products are subtracted. Example: a recorded 1.5 times 2 puts 3 in
                // bucket 2; a current row of 1 times 3 with the same digit brings it to 0 and
                // nothing is reported, while 1 times 2 leaves 1 and triggers a report.
                if (sPrmTaskArr[i].sItem.fDdMqtyExecFreq * sPrmTaskArr[i].sItem.lMdcnExecFreq > 0)
                {
                    tcnt[0, datez - 48]
                            = tcnt[0, datez - 48] -
                              (sPrmTaskArr[i].sItem.fDdMqtyExecFreq *
                               sPrmTaskArr[i].sItem.lMdcnExecFreq);
                }

                // No length check here; the boundary test at the top of the next pass sees i at
                // the end, reports the pending group and breaks.
                i++;

            } while (true);

            return 0;
        }
    }
}
