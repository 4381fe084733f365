/*
 * Runs a set of per-rule checks over an S_TASK array. Each check walks the array from index 0 and
 * treats a run of items that share strRuleNum (first 10 characters) and one 5-character cSpecSeqNo
 * as a group. When that key changes, a check first finishes the group that just ended by comparing
 * totals of fDdMqtyExecFreq × lMdcnExecFreq, or flags fetched at the group's start, with limits.
 * It then reports through the tr_expert_jrnae_*, tr_expert_jrnae_jojung_insert or
 * tr_expert_change_code helpers and fetches the new group's data. Most checks first call
 * tr_expert_process_sort when cIsSort is 'Y', and all read shared class state such as strRuleNum,
 * nTaskCnt, cIsSort and, in places, TrPublic.loginInfo, s_Mynae and nSujinCnt. Three checks return
 * 0 at once, and every check method returns 0.
 */
using System;
using Torvero;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Sums lMdcnExecFreq over each spec-seq group and reports the whole group from nKeySeq,
        /// with message code sDrgCd, when that sum exceeds a day limit taken from
        /// tr_Expert_ge_inoutday. Which limit applies is chosen at the group end from i, cChk and
        /// the two item counts, as the three branches below show.
        /// </summary>
        private int tr_expert_check_0108010001(S_TASK[] sPrmTaskArr)
        {
            int i;
            // nTotalFreq sums lMdcnExecFreq and nCnt counts items with a positive product. nAfCnt
            // counts items whose cDivCd starts with "AF", whether or not their product is
            // positive. All three are reset when a new group starts.
            int nTotalFreq = 0;
            int nCnt = 0;
            int nAfCnt = 0;
            // cChk holds the tr_expert_ismonth_chunggu result of the current group and is tested
            // when that group ends.
            char cChk;
            string sStartDate;
            string sEndDate;
            string sDrgCd;



            S_TASK sTask;
            int nKeySeq;
            int nSeq;

            // sKey starts as five spaces, so the first item opens a group at once unless its
            // cSpecSeqNo is also five spaces.
            string sKey = "".PadRight(5);
            string sKeyDrg = "".PadRight(9);
            int nTotalFreq_F;

            sStartDate = "";
            sEndDate = "";
            sDrgCd = "";
            cChk = ' ';

            // i is the day limit of the current group. It starts at 0, so at the first boundary
            // the first branch runs with sKey still blank and nTotalFreq 0.
            i = 0;
            TrFuncs.StrCpy(ref sDrgCd, "01080101");

            // The grouping below only works when all items of one rule and one cSpecSeqNo sit next
            // to each other, starting at index 0. The sort runs only when cIsSort is 'Y';
            // otherwise the caller's order is used as it is.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nKeySeq = nSeq = 0;
            // Index 0 is read without a length check, so an empty array throws here.
            sTask = sPrmTaskArr[nSeq];

            // The only exit is a break on a rule-number mismatch. Past the array end, sTask
            // becomes a new S_TASK, whose rule number must differ from strRuleNum for the loop to
            // end.
            for (; ; )
            {
                // A boundary is either a new rule number, which ends this rule's items, or a new
                // cSpecSeqNo. The group that just ended is judged first, and only then is the new
                // group set up.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    // This branch runs when the limit taken at group start is below 1 or cChk is
                    // 'Y'. The limit is read again for sKey without the minus one, and the message
                    // code goes back to "01080101".
                    if (i < 1 || cChk == 'Y')
                    {
                        TrFuncs.StrCpy(ref sDrgCd, "01080101");
                        i = tr_Expert_ge_inoutday(sKey);
                        if (nTotalFreq > i)
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                                    sDrgCd, "X", '1');
                        }
                        if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                        {
                            break;
                        }
                    }

                    // When every counted item in the group is an "AF" code (nAfCnt == nCnt), the
                    // day limit is read again and the check is run with it.
                    else if (i >= 1 && nAfCnt == nCnt)
                    {
                        TrFuncs.StrCpy(ref sDrgCd, "01080101");
                        i = tr_Expert_ge_inoutday(sKey);
                        if (nTotalFreq > i)
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                                    sDrgCd, "X", '1');
                        }
                        if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                        {
                            break;
                        }
                    }

                    // This check runs when neither case above applied, using the limit set when
                    // the group started.
                    else
                    {
                        // Example: i was set to 9 at group start (tr_Expert_ge_inoutday gave 10
                        // and the start date compared greater), and lMdcnExecFreq values 4, 3 and
                        // 3 give nTotalFreq 10 > 9, so the group from nKeySeq is reported with
                        // "01080102".
                        nTotalFreq_F = nTotalFreq;
                        if (nTotalFreq_F > i)
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                                    sDrgCd, "X", '1');
                        }
                    }
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    TrFuncs.StrNCpy(ref sKeyDrg, sTask.sItem.cDivCd, 9);
                    nTotalFreq = 0;
                    nAfCnt = 0;
                    nCnt = 0;
                    // nKeySeq marks the index of the group's first item, and the end-of-group
                    // report starts from there.
                    nKeySeq = nSeq;
                    // cChk is taken for the new group here and read when that group ends.
                    cChk = tr_expert_ismonth_chunggu(sTask);
                    // The rule number matched to reach this point, so the boundary came from a new
                    // cSpecSeqNo and this test holds whenever it is reached.
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                        // The start date from tr_Expert_ge_get_from_end_date is compared as text
                        // over eight characters with a fixed literal. When it compares greater,
                        // the limit is lowered by one and the message code becomes "01080102".
                        tr_Expert_ge_get_from_end_date(sTask.sItem, ref sStartDate, ref sEndDate);
                        if (TrFuncs.StrNCmp(sStartDate, "19990100", 8) > 0)
                        {
                            i = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo) - 1;
                            TrFuncs.StrCpy(ref sDrgCd, "01080102");
                        }
                        else
                        {
                            i = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                            TrFuncs.StrCpy(ref sDrgCd, "01080101");
                        }
                    }
                }

                // Only items with a positive fDdMqtyExecFreq × lMdcnExecFreq product add to
                // nTotalFreq and nCnt, and the sum takes lMdcnExecFreq alone, cast to int.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0)
                {
                    nTotalFreq += (int)sTask.sItem.lMdcnExecFreq;
                    nCnt++;
                }

                // The "AF" count does not depend on the positive-product test. Example: one
                // positive AF item and one zero-product AF item give nCnt 1 and nAfCnt 2, so the
                // AF branch is not taken.
                if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "AF", 2) == 0)
                {
                    nAfCnt++;
                }

                // Moves to the next item. Past the end, a new S_TASK is used so that the next pass
                // sees a boundary.
                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }
            return 0;
        }

        /// <summary>
        /// Sums the positive products of each group and reports the whole group through
        /// tr_expert_jrnae_apit_rtn when the sum exceeds 3. At each new cSpecSeqNo it also queries
        /// tr_expert_sunhaeng_exists and reports through tr_expert_jrnae_msg_all when the first
        /// answer is 0.
        /// </summary>
        private int tr_expert_check_0109010001(S_TASK[] sPrmTaskArr)
        {
            int nChk = 0;

            S_TASK sTask;
            int nSeq, nKeySeq;

            string sKey = "".PadRight(5);
            string sKeyDrg = "".PadRight(9);
            double nTotalAmt = 0.0;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nKeySeq = nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    // Example: products 2.0 and 1.5 give 3.5 > 3, and the group is reported with
                    // "01090101". A sum of exactly 3 is not reported. At the first boundary the
                    // sum is 0, so the blank key reports nothing here.
                    if (nTotalAmt > 3)
                    {
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, nKeySeq, sKey, "ALL", "A",
                                             0.0, "01090101", "B", "X");
                    }

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    // The total of the group just ended has been checked above, so it is cleared
                    // here before the items of the new group are summed.
                    nTotalAmt = 0.0;
                    // nKeySeq marks where the new group starts for its later report.
                    nKeySeq = nSeq;

                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                        // Only the first tr_expert_sunhaeng_exists result is kept in nChk; the
                        // results of the other three calls are not stored.
                        nChk = (int)tr_expert_sunhaeng_exists(sTask, "01090100", "X", "Y");
                        tr_expert_sunhaeng_exists(sTask, "0109010001", "X", "Y");
                        tr_expert_sunhaeng_exists(sTask, "0109010002", "X", "Y");
                        tr_expert_sunhaeng_exists(sTask, "0109010002", "X", "A");
                    }

                    // nChk is tested at every boundary that gets past the break, using the value
                    // from the latest key. This report starts at index 0 rather than at nKeySeq.
                    if (nChk == 0)
                    {
                        tr_expert_jrnae_msg_all(sPrmTaskArr, 0, sKey, "ALL",
                                                "01090102", "X", '2');
                    }

                }

                // The product is added only when positive, so zero or negative items leave the
                // total unchanged.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0)
                {
                    nTotalAmt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }

            return 0;
        }

        /// <summary>
        /// Walks the groups without summing anything. A group is reported with "01090106" when the
        /// two tr_expert_sunhaeng_exists results fetched at its start add up to 0.
        /// </summary>
        private int tr_expert_check_0109010002(S_TASK[] sPrmTaskArr)
        {
            // Both counts start at -1, so their sum is -2 at the first boundary and the blank key
            // is never reported.
            int nCnt1 = -1;
            int nCnt2 = -1;

            S_TASK sTask;
            int nSeq, nKeySeq;

            string sKey = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nSeq = nKeySeq = 0;
            sTask = sPrmTaskArr[nSeq];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    // The sum is tested, not each value, so 0 and 0 match, and so would 1 and -1.
                    // Example: 1 and 0 give 1, so there is no report.
                    if (nCnt1 + nCnt2 == 0)
                    {
                        tr_expert_jrnae_msg_all(sPrmTaskArr, 0, sKey, "ALL",
                                                "01090106", "X", '2');
                    }

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    nKeySeq = nSeq;

                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                        nCnt1 = (int)tr_expert_sunhaeng_exists(sTask, "0109010001", "X", "Y");
                        nCnt2 = (int)tr_expert_sunhaeng_exists(sTask, "0109010002", "X", "Y");
                    }
                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }

            return 0;
        }

        /// <summary>
        /// Works item by item. tr_expert_sunhaeng_exists is asked once per group, and each positive
        /// item is then reported with tr_expert_jrnae_msg when the answer was 0, or capped when it
        /// was nonzero. No end-of-group test is made.
        /// </summary>
        private int tr_expert_check_0109020001(S_TASK[] sPrmTaskArr)
        {
            int nChk;

            S_TASK sTask;
            int nSeq, nKeySeq;

            string sKey = "".PadRight(5);
            nChk = 0;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nKeySeq = nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    // Nothing is summed per group here, so the boundary only stops on a new rule
                    // or refreshes nChk.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                        // nChk is fetched once per key and then applies to every item of that
                        // group.
                        nChk = (int)tr_expert_sunhaeng_exists(sTask, "0109020001", "X", "Y");
                    }
                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0)
                {
                    if (nChk == 0)
                    {
                        tr_expert_jrnae_msg(sTask, "01090201", "X", '2');
                    }
                    else
                    {
                        // Example: fDdMqtyExecFreq 2.5 is set to 1 on sTask before it is passed to
                        // tr_expert_jrnae_jojung_insert. A value of 1 or less leaves the item as
                        // it is.
                        if (sTask.sItem.fDdMqtyExecFreq > 1)
                        {
                            sTask.sItem.fDdMqtyExecFreq = 1;
                            tr_expert_jrnae_jojung_insert(sTask, "01090201",
                                                                        "B",
                                                                        "X");
                        }
                    }
                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns 0 without reading the array or any class state.
        /// </summary>
        private int tr_expert_check_0110020002(S_TASK[] sPrmTaskArr)
        {
            return 0;
        }

        /// <summary>
        /// Runs its tests per item. At each new group it reads cEmgChk from
        /// tr_expert_sang_exists_check, a prior amount from tr_expert_sunhaeng_exists and a day
        /// count from tr_Expert_ge_inoutday("ALL"), and each item is then tested against them.
        /// </summary>
        private int tr_expert_check_0110020001(S_TASK[] sPrmTaskArr)
        {
            char cEmgChk = 'N';

            S_TASK sTask;
            int nSeq;

            int nInOutDays = 0;
            // dTotalAmt is not cleared at group boundaries, so it keeps growing across all groups
            // of the rule.
            double dTotalAmt = 0.0;
            double nPriorAmt = 0.0;

            string sKey = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    // The rule matched to get here, so the boundary was a new cSpecSeqNo and the
                    // key is taken without a further test.
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    cEmgChk = tr_expert_sang_exists_check(sTask, "0110020001", "I", "X");

                    nPriorAmt = tr_expert_sunhaeng_exists(sTask, "0110020001",
                                              "A", "A");

                    nInOutDays = tr_Expert_ge_inoutday("ALL");
                }

                // This test sits outside the positive-product check. When nPriorAmt is 0 and
                // iUseGubun is not 1, every item of the group gets a "01100201" adjustment,
                // zero-product items included.
                if (nPriorAmt == 0d && TrPublic.loginInfo.iUseGubun != 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "01100201",
                                                                "B",
                                                                "X");
                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0)
                {
                    // Only items whose trimmed rule number is exactly "0110020001" add to the
                    // total. Other positive items still run the two tests below against the
                    // unchanged total.
                    if (sTask.cRuleNo.Trim() == "0110020001")
                    {
                        dTotalAmt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                    }
                    // Example: nInOutDays 5 and a total of 4.5 give 5.5 > 5, so the item gets
                    // "01100202". Within a group the total never falls, so once this holds, every
                    // later positive item with cEmgChk 'N' is flagged too.
                    if (dTotalAmt + 1 > nInOutDays && cEmgChk == 'N')
                    {
                        tr_expert_jrnae_jojung_insert(sTask, "01100202",
                                                                    "B",
                                                                    "X");
                    }
                    // The nPriorAmt > 0 term stops a zero prior amount from flagging every
                    // positive item. Example: a prior amount of 3 and a total of 3.5 give
                    // "01100203".
                    if ((dTotalAmt > nPriorAmt) && cEmgChk == 'N' && nPriorAmt > 0d)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, "01100203",
                                                                    "B",
                                                                    "X");
                    }
                }
                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }

            return 0;
        }

        /// <summary>
        /// Same per-item layout as tr_expert_check_0110020001 but without the prior amount. Each
        /// positive item is tested against the day count and against a per-item quantity of 1, and
        /// both tests apply only while cEmgChk is 'N'.
        /// </summary>
        private int tr_expert_check_0110040001(S_TASK[] sPrmTaskArr)
        {
            char cEmgChk = 'N';

            S_TASK sTask;
            int nSeq;

            int nInOutDays = 0;
            // nTotalAmt is not cleared at group boundaries, so it accumulates across every group
            // of the rule.
            double nTotalAmt = 0.0;

            string sKey = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    // The rule matched, so this boundary is a new cSpecSeqNo, and cEmgChk and
                    // nInOutDays are fetched once per group.
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                    cEmgChk = tr_expert_sang_exists_check(sTask, "0110040001", "I", "X");
                    nInOutDays = tr_Expert_ge_inoutday("ALL");
                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0)
                {
                    // This compares the whole field with == and no Trim, unlike the 0110020001
                    // check, so a rule number with any padding adds nothing to the total.
                    if (sTask.cRuleNo == "0110040001")
                    {
                        nTotalAmt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                    }
                    // Example: nInOutDays 3 and a total of 2.5 give 3.5 > 3, and the item gets
                    // "01100401". The inner test leaves out a day count of 1 and a total of
                    // exactly 1.
                    if ((nTotalAmt + 1) > nInOutDays && cEmgChk == 'N')
                    {
                        if (nInOutDays != 1 && nTotalAmt != 1)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, "01100401",
                                                                        "B",
                                                                        "X");
                        }
                    }
                    // This is tested on fDdMqtyExecFreq alone, per item: 1.5 is flagged with
                    // "01100402", and 1 is not.
                    if (sTask.sItem.fDdMqtyExecFreq > 1 && cEmgChk == 'N')
                    {
                        tr_expert_jrnae_jojung_insert(sTask, "01100402",
                                                                    "B",
                                                                    "X");
                    }
                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }
            return 0;
        }

        /// <summary>
        /// Sums the positive products of each group. At the group end it reports the group with
        /// "01110101" when the sum exceeds 1. Otherwise it reports with "01110102" when cJusa is
        /// '2' and either cEmgChk or cMtChk is 'Y'. The three flags are fetched at the group's
        /// start and read at its end, before they are replaced for the next key.
        /// </summary>
        private int tr_expert_check_0111010001(S_TASK[] sPrmTaskArr)
        {
            string sStartDate, sEndDate;
            char cEmgChk = 'N';
            char cMtChk = 'N';
            char cJusa = 'N';

            S_TASK sTask;
            int nSeq, nKeySeq;

            string sKey = "".PadRight(5);
            string sKeyDrg = "".PadRight(9);
            double nTotalAmt = 0.0;

            sStartDate = "";
            sEndDate = "";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nKeySeq = nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    // Example: products 0.5 and 0.7 give 1.2 > 1.0 and take the first report,
                    // while a sum of exactly 1.0 falls to the cJusa test. The flags start as 'N',
                    // so the first boundary reports nothing.
                    if (nTotalAmt > 1.0)
                    {
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                             "A", 0.0, "01110101",
                                                            "B", "X");
                    }
                    else if (cJusa == '2')
                    {
                        if (cEmgChk == 'Y' || cMtChk == 'Y')
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                                 "A", 0.0, "01110102",
                                                                "B", "X");
                        }
                    }

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    nTotalAmt = 0.0;
                    nKeySeq = nSeq;

                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);
                        tr_Expert_ge_get_from_end_date(sTask.sItem, ref sStartDate, ref sEndDate);
                        // The rule code passed is built from TrFuncs.MidX(cRuleNo, 1, 6) with
                        // "0001" appended, so it depends on the task's own rule number rather than
                        // a fixed literal.
                        cEmgChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "O", "X");
                        cMtChk = tr_expert_special_fetch(sTask, "MT002", "V252", false);
                        cJusa = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    }

                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0)
                {
                    nTotalAmt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }
            return 0;
        }

        /// <summary>
        /// Searches the first nSujinCnt entries of s_Mynae for one whose cSpecSeqNo matches the
        /// task's first five characters. When there is no match it returns -1 at once.
        /// </summary>
        private int tr_Expert_lm_emerg_chk2(S_TASK sPrmTask)
        {
            int nCnt;
            int nChk;
            int nOneKeyFrDt;
            int nOneKeyToDt;
            nCnt = 0;

            nChk = 0;
            for (nCnt = 0; nCnt < nSujinCnt; nCnt++)
            {
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[nCnt].cSpecSeqNo, 5) == 0)
                {
                    // The break leaves nCnt at the matching index, which the two reads below use.
                    // nChk -1 serves only as a found flag.
                    nChk = -1;
                    break;
                }
            }
            if (nChk != -1)
            {
                return -1;
            }
            nOneKeyFrDt = TrFuncs.StrToInt(s_Mynae[nCnt].cDiagFrDt);
            nOneKeyToDt = TrFuncs.StrToInt(s_Mynae[nCnt].cDiagToDt);

            return -1;
        }

        /// <summary>
        /// Uses the same group sums, flags and end-of-group reports as tr_expert_check_0111010001,
        /// with a tr_Expert_lm_emerg_chk2 call added before the flags are fetched at each new key.
        /// </summary>
        private int tr_expert_check_0111010002(S_TASK[] sPrmTaskArr)
        {
            char cEmgChk = 'N';
            char cMtChk = 'N';
            char cJusa = 'N';

            string sStartDate, sEndDate;

            S_TASK sTask;
            int nSeq, nKeySeq;

            string sKey = "".PadRight(5);
            double nTotalAmt = 0.0;

            sStartDate = "";
            sEndDate = "";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nKeySeq = nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    // Example: a single positive item of 0.8 with cJusa '2' and cMtChk 'Y' does
                    // not pass the first test, so the group is reported with "01110102".
                    if (nTotalAmt > 1.0)
                    {
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                             "A", 0.0, "01110101",
                                                            "B", "X");
                    }
                    else if (cJusa == '2')
                    {
                        if (cEmgChk == 'Y' || cMtChk == 'Y')
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                                 "A", 0.0, "01110102",
                                                                "B", "X");
                        }
                    }

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    nTotalAmt = 0.0;
                    nKeySeq = nSeq;

                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);

                        tr_Expert_lm_emerg_chk2(sTask);

                        tr_Expert_ge_get_from_end_date(sTask.sItem, ref sStartDate, ref sEndDate);
                        cEmgChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "O", "X");
                        cMtChk = tr_expert_special_fetch(sTask, "MT002", "V252", false);
                        cJusa = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    }
                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0)
                {
                    nTotalAmt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }
            return 0;
        }

        /// <summary>
        /// Can cap a group's summed quantity at 1. Items are summed only when cGeneralChk is '3';
        /// otherwise each positive item is reported with "01130101". At the group end, when
        /// cBohoChk is not 'N' or cInOut is '4', and the sum exceeds 1, the group is walked again
        /// from its first item and the items past the cap are cut back with "01130102" adjustments.
        /// </summary>
        private int tr_expert_check_0113010001(S_TASK[] sPrmTaskArr)
        {
            char cGeneralChk = 'X';
            // cBohoChk starts as 'Y', so the first boundary passes the outer test, but nTotalAmt
            // is 0 there and nothing is cut.
            char cBohoChk = 'Y';
            char cInOut = ' ';

            double dA = 0.0;
            double dB = 0.0;

            S_TASK sTask;
            // sTaskKey and nKeySeq point at the current group's first item. Only the re-walk moves
            // them forward.
            S_TASK sTaskKey;
            int nSeq, nKeySeq;

            string sKey = "".PadRight(5);
            string sKeyDrg = "".PadRight(9);
            double nTotalAmt = 0.0;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nKeySeq = nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            sTaskKey = sPrmTaskArr[nKeySeq];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    if (cBohoChk != 'N' || cInOut == '4')
                    {
                        if (nTotalAmt > 1)
                        {
                            // The sum is rebuilt from 0 during the re-walk, and this pass adds
                            // every item's product, positive or not.
                            nTotalAmt = 0.0;
                            // The re-walk stops at the first item outside this rule and key, or at
                            // the end of the array.
                            while (TrFuncs.StrNCmp(sTaskKey.cRuleNo, strRuleNum, 10) == 0 &&
                                    TrFuncs.StrNCmp(sTaskKey.sItem.cSpecSeqNo, sKey, 5) == 0)
                            {
                                dB = sTaskKey.sItem.fDdMqtyExecFreq * sTaskKey.sItem.lMdcnExecFreq;
                                nTotalAmt = nTotalAmt + dB;

                                // Worked example with products 0.6, 0.7 and 0.5: after 0.6 nothing
                                // changes. After 0.7 the sum is 1.3 and dA 0.3 < dB 0.7, so the
                                // item is set to 0.4 × 1. After 0.5 the sum is 1.8 and dA 0.8 ≥
                                // 0.5, so its lMdcnExecFreq is set to 0. The kept amounts then add
                                // up to 1.0.
                                if (nTotalAmt > 1)
                                {
                                    dA = nTotalAmt - 1;
                                    // dA ≥ dB means the whole item lies past the cap, so it is
                                    // zeroed. Otherwise only the excess is removed, and the
                                    // remainder is carried in fDdMqtyExecFreq with lMdcnExecFreq
                                    // set to 1.
                                    if (dA >= dB)
                                    {
                                        sTaskKey.sItem.lMdcnExecFreq = 0;
                                        tr_expert_jrnae_jojung_insert(sTaskKey, "01130102",
                                                                                    "B",
                                                                                    "X");
                                    }
                                    else
                                    {
                                        sTaskKey.sItem.fDdMqtyExecFreq = dB - dA;
                                        sTaskKey.sItem.lMdcnExecFreq = 1;
                                        tr_expert_jrnae_jojung_insert(sTaskKey, "01130102",
                                                                            "B", "X");

                                    }
                                }

                                nKeySeq++;
                                if (nKeySeq >= sPrmTaskArr.Length)
                                {
                                    break;
                                }
                                else
                                {
                                    sTaskKey = sPrmTaskArr[nKeySeq];
                                }
                            }
                        }


                    }
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    // The end-of-group work above has already read cBohoChk, cInOut and nTotalAmt,
                    // so they can now be replaced for the new key.
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);

                        cGeneralChk = tr_expert_content_cls(sTask);
                        cBohoChk = tr_Expert_ge_boho_check(sTask.sItem.cSpecSeqNo);
                        cInOut = tr_expert_get_hosp_type(sTask);
                    }

                    // Group state resets at every boundary that gets past the break, and sTaskKey
                    // and nKeySeq move to the new group's first item.
                    nTotalAmt = 0.0;
                    sTaskKey = sTask;
                    nKeySeq = nSeq;

                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0)
                {
                    // cGeneralChk is fixed within a group, so a group is either reported item by
                    // item or summed, never both.
                    if (cGeneralChk != '3')
                    {
                        tr_expert_jrnae_msg(sTask, "01130101", "X", '1');
                    }
                    else
                    {
                        nTotalAmt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                    }
                }
                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }

            return 0;
        }

        /// <summary>
        /// Reports every group whose tr_Expert_ge_clause_cls result is '2', with "01140101" through
        /// tr_expert_jrnae_apit_rtn. The item quantities are not read.
        /// </summary>
        private int tr_expert_check_0114010001(S_TASK[] sPrmTaskArr)
        {
            // sClauseCls starts as 'N', so the first boundary, with its blank key, reports
            // nothing.
            char sClauseCls = 'N';

            S_TASK sTask;
            int nSeq, nKeySeq;

            string sKey = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nKeySeq = nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    if (sClauseCls == '2')
                    {
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                             "A", 0.0, "01140101",
                                                            "B", "X");
                    }

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    nKeySeq = nSeq;

                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);

                        sClauseCls = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    }
                }
                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }
            return 0;
        }

        /// <summary>
        /// Checks the third character of each positive item's cDivCd against a digit chosen from
        /// the group's tr_expert_get_hosp_type result. When it differs, tr_expert_change_code is
        /// called to set that digit. No sort is done here, so the array must already be grouped.
        /// </summary>
        private int tr_expert_check_0115010001(S_TASK[] sPrmTaskArr)
        {
            int nChk = 0;
            char cGeneralChk = ' ';

            S_TASK sTask;
            int nSeq, nKeySeq;

            string sKey = "".PadRight(5);

            // Index 0 is read before the login test, so an empty array throws even when the check
            // would return early.
            nKeySeq = nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            // For these iUseGubun or iAllCheck values the check does nothing and returns 0.
            if (TrPublic.loginInfo.iUseGubun == 3 ||
                TrPublic.loginInfo.iUseGubun == 5 ||
                TrPublic.loginInfo.iUseGubun == 6 ||
                TrPublic.loginInfo.iAllCheck == 1 ||
                TrPublic.loginInfo.iAllCheck == 2)
            {
                return 0;
            }

            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);

                        cGeneralChk = tr_Expert_ge_boho_check(sTask.sItem.cSpecSeqNo);
                        // tr_expert_get_hosp_type gives a char that is stored in an int, so the
                        // tests below compare character codes such as '1' and CONST_LEN_KWA_NURS.
                        nChk = tr_expert_get_hosp_type(sTask);
                    }
                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0)
                {
                    // The CONST_LEN_KWA_NURS branches are tested first. Both set the digit '1' and
                    // differ only in the message code: "01150101" when cGeneralChk is not 'Y', and
                    // "01150105" when it is.
                    if (nChk == CONST_LEN_KWA_NURS && cGeneralChk != 'Y')
                    {
                        // cDivCd[2] is the third character, so cDivCd needs at least three
                        // characters here.
                        if (sTask.sItem.cDivCd[2] != '1')
                        {
                            tr_expert_change_code(sTask, 3, "1", "01150101", "B", "X");
                        }
                    }
                    else if (nChk == CONST_LEN_KWA_NURS && cGeneralChk == 'Y')
                    {
                        if (sTask.sItem.cDivCd[2] != '1')
                        {
                            tr_expert_change_code(sTask, 3, "1", "01150105", "B", "X");
                        }
                    }
                    else if (nChk == '1')
                    {
                        if (sTask.sItem.cDivCd[2] != '2')
                        {
                            tr_expert_change_code(sTask, 3, "2", "01150102", "B", "X");
                        }
                    }
                    else if (nChk == '2')
                    {
                        // Example: nChk '2' and a cDivCd whose third character is '1' lead to
                        // tr_expert_change_code with "3" and "01150103".
                        if (sTask.sItem.cDivCd[2] != '3')
                        {
                            tr_expert_change_code(sTask, 3, "3", "01150103", "B", "X");
                        }
                    }
                    else if (nChk == '3')
                    {
                        if (sTask.sItem.cDivCd[2] != '4')
                        {
                            // An item whose cDivCd starts with "AJ" is not changed. It is reported
                            // with "01150101" through tr_expert_jrnae_msg instead.
                            if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "AJ", 2) != 0)
                            {
                                tr_expert_change_code(sTask, 3, "4", "01150104", "B", "X");
                            }
                            else
                            {
                                tr_expert_jrnae_msg(sTask, "01150101", "X", '1');
                            }
                        }
                    }
                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }



            return 0;
        }

        /// <summary>
        /// Returns 0 without reading the array or any class state.
        /// </summary>
        private int tr_expert_check_0117010001(S_TASK[] sPrmTaskArr)
        {
            return 0;
        }

        /// <summary>
        /// Does all its work at the group start. It sums three cDivCd classes over the group. Then,
        /// depending on the tr_Expert_ge_clause_cls result, it either matches fetched
        /// slash-separated tokens against arrListDrt and compares the sums with the month count, or
        /// tests two special fetches. Reports go to the whole group through
        /// tr_expert_jrnae_msg_all. No sort is done here, so the array must already be grouped.
        /// </summary>
        private int tr_expert_check_0118010001(S_TASK[] sPrmTaskArr)
        {
            char cGeneralChk = ' ';
            char cChk = 'N';

            int nChk = 0;
            int nCnt = 0;
            string strChk = string.Empty;

            double dAmt1 = 0.0;
            double dAmt2 = 0.0;
            double dAmt3 = 0.0;

            // arrListDrt holds the fixed tokens that fetched values are matched against,
            // case-sensitively.
            System.Collections.ArrayList arrListDrt = new System.Collections.ArrayList();
            arrListDrt.Add("CPATH");
            arrListDrt.Add("CS");
            arrListDrt.Add("DENT");
            arrListDrt.Add("DERM");
            arrListDrt.Add("DR");
            arrListDrt.Add("ANES");
            arrListDrt.Add("APATH");
            arrListDrt.Add("E07");
            arrListDrt.Add("EM");
            arrListDrt.Add("ENT");
            arrListDrt.Add("FM");
            arrListDrt.Add("GS");
            arrListDrt.Add("IM");
            arrListDrt.Add("KM");
            arrListDrt.Add("NEURO");
            arrListDrt.Add("NM");
            arrListDrt.Add("NS");
            arrListDrt.Add("OBGY");
            arrListDrt.Add("OM");
            arrListDrt.Add("OPH");
            arrListDrt.Add("OS");
            arrListDrt.Add("PED");
            arrListDrt.Add("PM");
            arrListDrt.Add("PS");
            arrListDrt.Add("PSYC");
            arrListDrt.Add("RM");
            arrListDrt.Add("TB");
            arrListDrt.Add("TR");
            arrListDrt.Add("URO");

            S_TASK sTask;
            int nSeq, nKeySeq;

            string sKey = "".PadRight(5);

            nKeySeq = nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sKey, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    // Every boundary past the break opens a new group here, and the key, group
                    // start, clause result and month count are refreshed.
                    TrFuncs.StrNCpy(ref sKey, sTask.sItem.cSpecSeqNo, 5);

                    nKeySeq = nSeq;


                    cGeneralChk = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    // nChk is the month count for the key. It is one of the two limits each sum
                    // must exceed below.
                    nChk = tr_expert_month_count(sKey);

                    // dAmt1 to dAmt3, nCnt and the fetched list start again at each group
                    // boundary, and every item of the group is added.
                    dAmt1 = dAmt2 = dAmt3 = 0.0;
                    nCnt = 0;
                    strChk = string.Empty;
                    // The pre-sum runs from the group's first item and stops at the first item
                    // with another cSpecSeqNo or at the array end. It does not test the rule
                    // number, and it adds products of any sign.
                    for (int k = nSeq; k < sPrmTaskArr.Length && TrFuncs.StrNCmp(sPrmTaskArr[k].sItem.cSpecSeqNo, sKey, 5) == 0; k++)
                    {
                        S_TASK kTask = sPrmTaskArr[k];
                        // Codes outside these prefixes are not summed, so a group without any of
                        // them leaves all three sums at 0.
                        if (TrFuncs.StrNCmp(kTask.sItem.cDivCd, "AH100", 5) == 0 ||
                            TrFuncs.StrNCmp(kTask.sItem.cDivCd, "AH800", 5) == 0 ||
                            TrFuncs.StrNCmp(kTask.sItem.cDivCd, "AH900", 5) == 0)
                            dAmt1 = dAmt1 + (kTask.sItem.fDdMqtyExecFreq * kTask.sItem.lMdcnExecFreq);
                        else if (TrFuncs.StrNCmp(kTask.sItem.cDivCd, "AH300", 5) == 0)
                            dAmt2 = dAmt2 + (kTask.sItem.fDdMqtyExecFreq * kTask.sItem.lMdcnExecFreq);
                        else if (TrFuncs.StrNCmp(kTask.sItem.cDivCd, "AH400", 5) == 0)
                            dAmt3 = dAmt3 + (kTask.sItem.fDdMqtyExecFreq * kTask.sItem.lMdcnExecFreq);
                    }

                    // Result '1' takes the token and sum path; any other result takes the
                    // fetch-only path below.
                    if (cGeneralChk == '1')
                    {
                        // The "JT001" fetch fills strChk. Each token between '/' is trimmed, blank
                        // tokens are skipped, and the rest are compared with every arrListDrt
                        // entry. Example: "IM/ GS /x" matches IM and GS, so cChk becomes 'Y' and
                        // nCnt becomes 2.
                        cChk = tr_expert_special_fetch(sTask, "JT001", 'L', ref strChk);
                        if (cChk == 'Y')
                        {
                            cChk = 'N';
                            for (int i = 0; i < arrListDrt.Count; i++)
                            {
                                foreach (string strStr in strChk.Split("/".ToCharArray()))
                                {
                                    if (strStr.Trim() != "")
                                    {
                                        if (string.Compare(strStr.Trim(), arrListDrt[i].ToString(), false) == 0)
                                        {
                                            cChk = 'Y';
                                            // nCnt counts every matching token of the group. A
                                            // token that appears twice counts twice.
                                            nCnt = nCnt + 1;
                                        }
                                    }
                                }
                            }

                        }

                        // "JX999" is tried only when "JT001" gave no match. nCnt is still 0 at
                        // this point, since any earlier match would have set cChk to 'Y'.
                        if (cChk == 'N')
                        {

                            cChk = tr_expert_special_fetch(sTask, "JX999", 'L', ref strChk);
                            if (cChk == 'Y')
                            {
                                cChk = 'N';

                                for (int i = 0; i < arrListDrt.Count; i++)
                                {
                                    foreach (string strStr in strChk.Split("/".ToCharArray()))
                                    {
                                        if (strStr.Trim() != "")
                                        {
                                            if (string.Compare(strStr.Trim(), arrListDrt[i].ToString(), false) == 0)
                                            {
                                                cChk = 'Y';
                                                nCnt = nCnt + 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Only the group's first item is tested for the "AH400" prefix, because
                        // sTask is the item that opened the group.
                        if (cChk == 'N' && TrFuncs.StrNCmp(sTask.sItem.cDivCd, "AH400", 5) != 0)
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                                    "01180102", "X", '1');
                        }

                        // A sum counts as over when it exceeds both the month count and the match
                        // count. Example: nChk 3, nCnt 2 and dAmt2 3.5 give 3.5 > 3 and 3.5 > 2,
                        // so "01180103" is reported unless the "JX999" fetch returns 'Y'.
                        if ((dAmt1 > nChk && dAmt1 > nCnt) || (dAmt2 > nChk && dAmt2 > nCnt) || (dAmt3 > nChk && dAmt3 > nCnt))
                        {
                            if (tr_expert_special_fetch(sTask, "JX999", 'L', ref strChk) != 'Y')
                            {
                                tr_expert_jrnae_msg_all(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                                        "01180103", "X", '1');
                            }
                        }


                    }
                    else
                    {
                        // No tokens or sums are used on this path. When the first item is not
                        // "AH400" and the "JS002" fetch gives 'N', the "MT001" fetch selects
                        // "01180104" on 'Y' and "01180101" otherwise.
                        if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "AH400", 5) != 0)
                        {
                            if (tr_expert_special_fetch(sTask, "JS002", "29") == 'N')
                            {
                                if (tr_expert_special_fetch(sTask, "MT001", "C") == 'Y')
                                    tr_expert_jrnae_msg_all(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                                            "01180104", "X", '1');
                                else
                                    tr_expert_jrnae_msg_all(sPrmTaskArr, nKeySeq, sKey, "ALL",
                                                            "01180101", "X", '1');
                            }
                        }
                    }
                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nSeq];
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns 0 without reading the array or any class state.
        /// </summary>
        private int tr_expert_check_0119010002(S_TASK[] sPrmTaskArr)
        {
            return 0;
        }

    }
}
