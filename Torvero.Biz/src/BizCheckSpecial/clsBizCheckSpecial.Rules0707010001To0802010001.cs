/*
 * Implements a set of rule checks on clsBizCheckSpecial. Each check takes the task array for the
 * rule held in strRuleNum and records adjustments or messages for individual tasks. Most checks
 * sort the array first when cIsSort is 'Y'. They then walk it from index 0, processing the first
 * task without a rule test and going on while each following task's cRuleNo matches strRuleNum
 * over 10 characters. Tasks are grouped by their 5-character cSpecSeqNo (the stay) and in some
 * checks by cDivCd; when a group starts, per-stay values such as stay days, clause class, prior
 * counts and 'Y'/'N' lookups come from shared helpers. Running execution counts are compared with
 * those values, and results go out through tr_expert_jrnae_jojung_insert, tr_expert_jrnae_msg or
 * tr_expert_jrnae_apit_rtn, after which each method returns 0.
 */
namespace Torvero.BizCheckSpecial
{
    using Torvero.BizCheckSpecial;
    using System;
    using System.Collections;

    public partial class clsBizCheckSpecial
    {

        /// <summary>
        /// Walks the rule's tasks in array order. On each change of stay or rule it refreshes three
        /// 'I' lookups (suffixes 0001 to 0003), one 'O' lookup (0001), a prior count for suffix
        /// 0004 and the stay days. Each task then gets at most one outcome: the "02" adjustment
        /// when the running count passes the stay days, otherwise, if no 'I' lookup is 'Y', the
        /// "01" adjustment or one of two messages. Tasks with an 'I' lookup of 'Y' and no overrun
        /// get nothing.
        /// </summary>
        private int tr_expert_check_0707010001(S_TASK[] sPrmTaskArr)
        {
            char cDiagIn0001 = 'N';
            char cDiagIn0002 = 'N';
            char cDiagIn0003 = 'N';
            char cDiagAll0001 = 'N';
            int nStayDays = 0;
            int nScanIdx = 0;
            int nFirstIdx = 0;
            double dRunCnt = 0.0;
            // Both keys start as blanks, so the first task triggers the lookups unless its own
            // stay and rule fields compare equal to spaces.
            string cStaySeqNo = "".PadRight(5);
            string cStayRuleNo = "".PadRight(10);
            nFirstIdx = nScanIdx = 0;
            S_TASK sScanTask = sPrmTaskArr[nScanIdx];
            S_TASK sFirstTask = sPrmTaskArr[nFirstIdx];
            // Sorting is optional and controlled by cIsSort; nTaskCnt is passed by reference, so
            // the sort can write back to the shared count.
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            // Both indexes and the task are read again after the sort, so the walk starts from
            // whatever element now sits at index 0.
            nFirstIdx = nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            sFirstTask = sPrmTaskArr[nFirstIdx];
            do
            {
                // Per-stay values are refreshed when either the 5-character stay number or the
                // 10-character rule number changes; the two keys are updated first so the next
                // task of the same stay skips this block.
                if ((TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cStaySeqNo, 5) != 0) || (TrFuncs.StrNCmp(sScanTask.cRuleNo, cStayRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref cStaySeqNo, sScanTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cStayRuleNo, sScanTask.cRuleNo, 10);
                    cDiagIn0001 = this.tr_expert_sang_exists_check(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cDiagIn0002 = this.tr_expert_sang_exists_check(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cDiagIn0003 = this.tr_expert_sang_exists_check(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    cDiagAll0001 = this.tr_expert_sang_exists_check(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001", "O", "X");
                    // dRunCnt is overwritten with the prior count here, so the running count never
                    // carries over from one stay into the next.
                    dRunCnt = this.tr_expert_sunhaeng_exists(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0004", "X", "T");
                    nStayDays = this.tr_Expert_ge_inoutday(sScanTask.sItem.cSpecSeqNo);
                }
                // A zero prior count keeps dRunCnt at zero, so the day test below cannot fire for
                // that stay unless the day count is negative. Otherwise dRunCnt grows task by task
                // within the stay. For example, prior 2 on a 7-day stay with frequencies 3 then 4
                // gives 5, then 9>7, so only the second task gets the "02" adjustment.
                if (dRunCnt > 0.0)
                {
                    dRunCnt += sScanTask.sItem.lMdcnExecFreq;
                }
                if (dRunCnt > nStayDays)
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (((cDiagIn0001 != 'Y') && (cDiagIn0002 != 'Y')) && (cDiagIn0003 != 'Y'))
                {
                    // Reached only when the running count is within the stay days and none of the
                    // three 'I' lookups returned 'Y'. The helper receives the whole array, the
                    // current index and the list "12|13|"; a positive result records the "01"
                    // adjustment. Otherwise the 'O' lookup picks the message: "02" when it is 'Y',
                    // "01" when not, both with flag '1'.
                    if (this.tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, nScanIdx, "12|13|", "X", "A") > 0)
                    {
                        this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "01", "B", "X");
                    }
                    else if (cDiagAll0001 == 'Y')
                    {
                        this.tr_expert_jrnae_msg(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "02", "N", '1');
                    }
                    else
                    {
                        this.tr_expert_jrnae_msg(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "01", "N", '1');
                    }
                }
                // The walk ends either at the end of the array or at the first task whose rule
                // differs from strRuleNum; tasks of other rules after that point are never visited
                // by this method.
                nScanIdx++;
                if (nScanIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sScanTask = sPrmTaskArr[nScanIdx];
            }
            while (TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Sums execution frequencies per group of consecutive tasks that share rule, stay and
        /// division. A group is settled when the next task differs in any of the three, and a
        /// failed check marks every task of that group, not only the one that pushed the total
        /// over. Stay days, the prior count for suffix 0001 in mode "U" and the clause class are
        /// fetched only when the stay changes, so a division change inside one stay keeps them and
        /// only resets the group count.
        /// </summary>
        private int tr_expert_check_0710010001(S_TASK[] sPrmTaskArr)
        {
            int nGroupExecCnt = 0;
            int nStayDays = 0;
            // With a blank class and a zero prior count the closing test cannot fire on the first
            // pass, when the blank initial keys make the first task look like a group change
            // before any group has been counted.
            char cStayClauseCls = ' ';
            double dPriorCnt = 0.0;
            S_TASK sGroupTask;
            int nGroupStartIdx;
            S_TASK sScanTask;
            int nScanIdx;
            int nFirstIdx;
            string cStaySeqNo = "".PadRight(5);
            string cGroupDivCd = "";
            nFirstIdx = nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            S_TASK sFirstTask = sPrmTaskArr[nFirstIdx];
            // Both codes are built from the first task's rule number before any sort runs, and
            // they are reused for every task.
            string cAdjCode01 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "01";
            string cPrecId0001 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001";
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nFirstIdx = nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            sFirstTask = sPrmTaskArr[nFirstIdx];
            nGroupStartIdx = nScanIdx;
            sGroupTask = sScanTask;
            while (true)
            {
                if (((TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cStaySeqNo, 5) != 0)) || (TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, cGroupDivCd, 5) != 0))
                {
                    // When a group closes (a new rule, stay or division, or the empty end marker),
                    // every task of the closed group is flagged. The walk starts at that group's
                    // first index nGroupStartIdx and runs while the saved rule, stay and division still
                    // match. It fires only for clause class '2' with a positive prior count. For
                    // example, dPriorCnt=3 prior, nGroupExecCnt=5 in this group and nStayDays=7 days gives 8>7, so
                    // every task in the group gets the cAdjCode01 adjustment.
                    if (((cStayClauseCls == '2') && (dPriorCnt > 0.0)) && ((nGroupExecCnt + dPriorCnt) > nStayDays))
                    {
                        // The walk begins with sGroupTask, the task saved when the group opened,
                        // so the group's first task is always flagged before any index test.
                        do
                        {
                            this.tr_expert_jrnae_jojung_insert(sGroupTask, cAdjCode01, "B", "X");
                            nGroupStartIdx++;
                            // Running off the array end stops the flagging walk; the outer loop
                            // then meets the empty task past the end and breaks on its rule test.
                            if (nGroupStartIdx >= sPrmTaskArr.Length)
                            {
                                break;
                            }
                            sGroupTask = sPrmTaskArr[nGroupStartIdx];
                        }
                        while (((TrFuncs.StrNCmp(this.strRuleNum, sGroupTask.cRuleNo, 10) == 0) && (TrFuncs.StrNCmp(cStaySeqNo, sGroupTask.sItem.cSpecSeqNo, 5) == 0)) && (TrFuncs.StrNCmp(cGroupDivCd, sGroupTask.sItem.cDivCd, 5) == 0));
                    }
                    // A different rule, including the empty task used past the array end, ends the
                    // method here, so tasks of other rules are left untouched.
                    if (TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    // Only a new stay refreshes the stay days, prior count and clause class; this
                    // prior lookup uses mode "U", unlike the "T" used by several other checks
                    // here.
                    if (TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cStaySeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref cStaySeqNo, sScanTask.sItem.cSpecSeqNo, 5);
                        nStayDays = this.tr_Expert_ge_inoutday(cStaySeqNo);
                        dPriorCnt = this.tr_expert_sunhaeng_exists(sScanTask, cPrecId0001, "X", "U");
                        cStayClauseCls = this.tr_Expert_ge_clause_cls(cStaySeqNo);
                    }
                    // Every group change, including a division change within the same stay,
                    // restarts the count and records the current task and index as the start of
                    // the new group for the flagging walk.
                    TrFuncs.StrNCpy(ref cGroupDivCd, sScanTask.sItem.cDivCd, 5);
                    nGroupExecCnt = 0;
                    sGroupTask = sScanTask;
                    nGroupStartIdx = nScanIdx;
                }
                // Only tasks whose daily quantity times frequency is positive are counted, and
                // then only their frequency, cast to int. For example, quantity 0 with frequency 3
                // adds nothing, while quantity 2 with frequency 3 adds 3.
                if ((sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq) > 0.0)
                {
                    nGroupExecCnt += (int)sScanTask.sItem.lMdcnExecFreq;
                }
                nScanIdx++;
                if (nScanIdx >= sPrmTaskArr.Length)
                {
                    // Past the end an empty S_TASK stands in, so its rule compares unequal at the
                    // top of the loop. The last group still gets its closing check before the
                    // break that follows it. That break is the only way out of the while(true).
                    sScanTask = new S_TASK();
                }
                else
                {
                    sScanTask = sPrmTaskArr[nScanIdx];
                }
            }
            return 0;
        }

        /// <summary>
        /// Checks each task of the rule against a chain where the first matching condition wins. An
        /// 'I' lookup equal to 'N' gives the "02" adjustment. A daily quantity above 1 is capped to
        /// 1 and gives "01". Class '2' with the rule-wide count above the weekly limit gives "05".
        /// A positive prior count whose sum with nStayExecCnt exceeds the stay days gives "04".
        /// Every adjustment is followed by a CheckConnection call with code "03" and the same
        /// two-entry list. The weekly limit comes from the stay list returned by sort mode 2.
        /// </summary>
        private int tr_expert_check_0711010001(S_TASK[] sPrmTaskArr)
        {
            int nSortCnt = 0;
            int nStayCnt = 0;
            int nRuleExecCnt = 0;
            int nStayDays = 0;
            int nWeekTotalLimit = 0;
            int nStayExecCnt = 0;
            S_TASK sScanTask;
            int nScanIdx;
            string cStaySeqNo = "".PadRight(5);
            // Only the first 31 slots are set to empty strings; any slot beyond that stays null
            // unless a stay from the sorted list fills it.
            string[] cStaySeqArr = new string[Math.Max(0x1f, sPrmTaskArr.Length)];
            int[] nStayLimit = new int[0x1f];
            char cStayClauseCls = ' ';
            char cDiagIn0001 = ' ';
            double dPriorCnt = 0.0;
            nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            for (int i = 0; i < 0x1f; i++)
            {
                cStaySeqArr[i] = "";
                nStayLimit[i] = 0;
            }
            string cAdjCode01 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "01";
            string cAdjCode02 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "02";
            string cAdjCode03 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "03";
            string cAdjCode04 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "04";
            string cAdjCode05 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "05";
            string cPrecId0001 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001";
            string cDiagId0001 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001";
            // The sort gets a local copy of nTaskCnt by reference, so whatever it writes back does
            // not change the shared field.
            nSortCnt = this.nTaskCnt;
            // Sort mode 2 returns a '|'-separated list of stays. Empty pieces are skipped. The
            // list has a slot per task, so every stay fits.
            string cSortSeqList = this.tr_expert_process_sort(sPrmTaskArr, ref nSortCnt, 2);
            nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            string[] cSortSeqArr = cSortSeqList.Split(new char[] { '|' });
            for (int j = 0; j < cSortSeqArr.Length; j++)
            {
                if (cSortSeqArr[j].Length != 0)
                {
                    cStaySeqArr[nStayCnt++] = cSortSeqArr[j];
                }
            }
            // Slot 0 carries the stay count and slot 1 the value 2, in the layout
            // tr_expert_week_chk receives. Its result nWeekTotalLimit is computed once for the whole rule.
            nStayLimit[0] = nStayCnt;
            nStayLimit[1] = 2;
            // The list is built once and the same instance is passed to every CheckConnection call
            // in the walk.
            ArrayList synonyms = new ArrayList();
            synonyms.Add("650000490");
            synonyms.Add("650000450");
            // The limit is computed once before the walk and is not recomputed when stays change,
            // unlike the checks that add stays one at a time.
            nWeekTotalLimit = this.tr_expert_week_chk(cStaySeqArr, nStayLimit);
            do
            {
                // Stay values are refreshed on a change of stay number only; the rule is tested by
                // the loop condition instead.
                if (TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cStaySeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cStaySeqNo, sScanTask.sItem.cSpecSeqNo, 5);
                    nStayExecCnt = 0;
                    cStayClauseCls = this.tr_Expert_ge_clause_cls(sScanTask.sItem.cSpecSeqNo);
                    nStayDays = this.tr_Expert_ge_inoutday(sScanTask.sItem.cSpecSeqNo);
                    dPriorCnt = this.tr_expert_sunhaeng_exists(sScanTask, cPrecId0001, "X", "T");
                    cDiagIn0001 = this.tr_expert_sang_exists_check(sScanTask, cDiagId0001, "I", "X");
                }
                // nRuleExecCnt is never reset, so the class '2' week limit test uses the total across all
                // stays of the rule.
                nRuleExecCnt += (int)sScanTask.sItem.lMdcnExecFreq;
                // A task whose 'I' lookup is not 'N' and that passes every later test gets neither
                // an adjustment nor a CheckConnection call.
                if (cDiagIn0001 == 'N')
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, cAdjCode02, "B", "N");
                    CheckConnection(sScanTask, cAdjCode03, "B", synonyms);
                }
                else if (sScanTask.sItem.fDdMqtyExecFreq > 1.0)
                {
                    // The cap is applied to sScanTask before the call, so the adjustment call is
                    // given the task with a daily quantity of 1.
                    sScanTask.sItem.fDdMqtyExecFreq = 1.0;
                    this.tr_expert_jrnae_jojung_insert(sScanTask, cAdjCode01, "B", "X");
                    CheckConnection(sScanTask, cAdjCode03, "B", synonyms);
                }
                else if ((cStayClauseCls == '2') && (nRuleExecCnt > nWeekTotalLimit))
                {
                    // Because nRuleExecCnt already includes the current task, the task that first
                    // pushes the rule total past the weekly limit is itself adjusted, and so is
                    // every later class '2' task that reaches this branch. For example, a limit of
                    // 10 with frequencies 6 and 5 gives 11 on the second task.
                    this.tr_expert_jrnae_jojung_insert(sScanTask, cAdjCode05, "B", "N");
                    CheckConnection(sScanTask, cAdjCode03, "B", synonyms);
                }
                else if ((dPriorCnt > 0.0) && ((nStayExecCnt + dPriorCnt) > nStayDays))
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, cAdjCode04, "B", "X");
                    CheckConnection(sScanTask, cAdjCode03, "B", synonyms);
                }
                nScanIdx++;
                if (nScanIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sScanTask = sPrmTaskArr[nScanIdx];
            }
            while (TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Settles each stay of the rule in two ways: per task as it is read, and once as a whole
        /// when the stay closes. Per task, neither 'I' lookup being 'Y' gives the "01" adjustment,
        /// and tasks with a positive quantity product feed running totals that are checked against
        /// 15, 7 and two prior counts against the stay days, plus a separate message for division
        /// "MM131". At the close, the prior counts for suffixes 0001 to 0004, reconciled by clause
        /// class, are added to the counted quantity and compared with the stay days. An overrun
        /// hands the whole stay to tr_expert_jrnae_apit_rtn with the fixed code "07120103".
        /// </summary>
        private int tr_expert_check_0712010001(S_TASK[] sPrmTaskArr)
        {
            char cDiagIn0001 = 'N';
            char cDiagIn0002 = 'N';
            char cStayClauseCls = 'N';
            int nScanIdx;
            int nStayStartIdx;
            int nStayDays = 0;
            string cStaySeqNo = "".PadRight(5);
            string cAdjCode01;
            string cAdjCode02;
            string cAdjCode03;
            string cAdjCode04;
            string cAdjCode05;
            S_TASK sScanTask;
            // All prior counts and totals start at zero, so the closing test on the first pass,
            // before any stay is open, finds a zero sum and does nothing.
            double dPrior0001 = 0.0;
            double dPrior0002 = 0.0;
            double dPrior0003 = 0.0;
            double dPrior0004 = 0.0;
            double dPrior0005 = 0.0;
            double dPrior0006 = 0.0;
            double dStayCountedQty = 0.0;
            double dStayQty = 0.0;
            nStayStartIdx = nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            S_TASK sFirstTask = sPrmTaskArr[nStayStartIdx];
            cAdjCode01 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "01";
            cAdjCode02 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "02";
            cAdjCode03 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "03";
            cAdjCode04 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "04";
            cAdjCode05 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "05";
            string cDiagId0001 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001";
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nStayStartIdx = nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            sFirstTask = sPrmTaskArr[nStayStartIdx];
            while (true)
            {
                if ((TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cStaySeqNo, 5) != 0))
                {
                    // Totals are settled once per stay, when the stay or rule changes. With class
                    // cStayClauseCls '1' and both counts positive, only the larger of dPrior0001 and dPrior0002 is kept
                    // and dPrior0004 is dropped. For example, dPrior0001=3 and dPrior0002=5 gives dPrior0001=0. Then 5 +
                    // dPrior0003 2 + dStayCountedQty 4 = 11 > nStayDays 10 flags the whole stay from its first index
                    // nStayStartIdx.
                    if (((dPrior0001 + dPrior0002) + dPrior0003) + dPrior0004 > 0.0)
                    {
                        if (cStayClauseCls == '1')
                        {
                            if ((dPrior0001 > 0.0) && (dPrior0002 > 0.0))
                            {
                                if (dPrior0001 > dPrior0002)
                                {
                                    dPrior0002 = 0.0;
                                }
                                else
                                {
                                    dPrior0001 = 0.0;
                                }
                            }
                            dPrior0004 = 0.0;
                        }
                        if (((((dPrior0001 + dPrior0002) + dPrior0003) + dPrior0004) + dStayCountedQty) > nStayDays)
                        {
                            // The call is given the array, the stay's first index, the stay number
                            // and "ALL"; the code "07120103" is a fixed string rather than one
                            // built from the rule number like the others.
                            this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nStayStartIdx, cStaySeqNo, "ALL", "A", 0.0, "07120103", "B", "N");
                        }
                    }
                    // As in the other grouped checks, the rule test follows the closing check, so
                    // the last stay is settled before leaving.
                    if (TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    TrFuncs.StrNCpy(ref cStaySeqNo, sScanTask.sItem.cSpecSeqNo, 5);
                    nStayStartIdx = nScanIdx;
                    // All running totals and the first four prior counts are zeroed at each new
                    // stay; dPrior0005 and dPrior0006 are not reset here because both are assigned
                    // a few lines below.
                    dStayQty = dStayCountedQty = dPrior0004 = dPrior0003 = dPrior0002 = dPrior0001 = 0.0;
                    cDiagIn0001 = this.tr_expert_sang_exists_check(sScanTask, cDiagId0001, "I", "X");
                    cDiagIn0002 = this.tr_expert_sang_exists_check(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    nStayDays = this.tr_Expert_ge_inoutday(cStaySeqNo);
                    cStayClauseCls = this.tr_Expert_ge_clause_cls(sScanTask.sItem.cSpecSeqNo);
                    // The prior ids are fixed strings, so these lookups do not depend on the rule
                    // prefix used for the adjustment codes; all five use mode "T".
                    dPrior0001 = this.tr_expert_sunhaeng_exists(sScanTask, "0712010001", "X", "T");
                    dPrior0002 = this.tr_expert_sunhaeng_exists(sScanTask, "0712010002", "X", "T");
                    dPrior0003 = this.tr_expert_sunhaeng_exists(sScanTask, "0712010003", "X", "T");
                    dPrior0005 = this.tr_expert_sunhaeng_exists(sScanTask, "0712010005", "X", "T");
                    dPrior0006 = this.tr_expert_sunhaeng_exists(sScanTask, "0712010006", "X", "T");
                    // Outside clause class '1', dPrior0004 becomes the largest of dPrior0004, dPrior0001 and dPrior0002,
                    // and dPrior0001 and dPrior0002 are zeroed so only one of them counts. For example,
                    // dPrior0004=2, dPrior0001=4, dPrior0002=3 leaves dPrior0004=4, dPrior0001=0, dPrior0002=0.
                    if (cStayClauseCls != '1')
                    {
                        // Here the suffix 0004 lookup uses mode "U"; in class '1' it is never
                        // fetched, so dPrior0004 stays at the zero set by the reset.
                        dPrior0004 = this.tr_expert_sunhaeng_exists(sScanTask, "0712010004", "X", "U");
                        if (dPrior0004 < dPrior0001)
                        {
                            dPrior0004 = dPrior0001;
                        }
                        dPrior0001 = 0.0;
                        if (dPrior0004 < dPrior0002)
                        {
                            dPrior0004 = dPrior0002;
                        }
                        dPrior0002 = 0.0;
                    }
                }
                // This check runs for every task of the stay, before the quantity tests below and
                // independent of them.
                if ((cDiagIn0001 != 'Y') && (cDiagIn0002 != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, cAdjCode01, "B", "N");
                }
                // dStayQty and dStayCountedQty are reset for each stay, so the 15 and 7 thresholds apply to
                // the running total of this stay. A total above 15 records an adjustment. A total
                // above 7 only sends a message. For example, totals of 6 then 9 give no action,
                // then a message.
                if ((sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq) > 0.0)
                {
                    // dStayQty counts every positive product, including items with clause code
                    // "U", so the 15 and 7 thresholds and the prior tests use the full quantity
                    // even where the closing total leaves those items out.
                    dStayQty += sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq;
                    // dStayCountedQty takes every item except those with clause code "U"; "U" items are
                    // included only when the stay's clause class is '1'.
                    if ((sScanTask.sItem.cSpecClauseCd.Trim() != "U") || ((sScanTask.sItem.cSpecClauseCd.Trim() == "U") && (cStayClauseCls == '1')))
                    {
                        dStayCountedQty += sScanTask.sItem.fDdMqtyExecFreq * sScanTask.sItem.lMdcnExecFreq;
                    }
                    if (dStayQty > 15.0)
                    {
                        this.tr_expert_jrnae_jojung_insert(sScanTask, cAdjCode02, "B", "N");
                    }
                    else if (dStayQty > 7.0)
                    {
                        this.tr_expert_jrnae_msg(sScanTask, cAdjCode01, "N", '1');
                    }
                    else if ((dPrior0005 > 0.0) && ((dPrior0005 + dStayQty) > nStayDays))
                    {
                        // Reached only when dStayQty is 7 or less. For example, dPrior0005=4,
                        // dStayQty=5 and nStayDays=8 give 9>8 and the "05" adjustment; the
                        // dPrior0006 test that records "04" is tried only when this one does not
                        // fire.
                        this.tr_expert_jrnae_jojung_insert(sScanTask, cAdjCode05, "B", "N");
                    }
                    else if ((dPrior0006 > 0.0) && ((dPrior0006 + dStayQty) > nStayDays))
                    {
                        this.tr_expert_jrnae_jojung_insert(sScanTask, cAdjCode04, "B", "N");
                    }
                    // This message is independent of the chain above and can be sent in addition
                    // to an adjustment or message from it; it needs division "MM131" and the
                    // second 'I' lookup to be 'Y'.
                    if ((TrFuncs.StrNCmp(sScanTask.sItem.cDivCd, "MM131", 5) == 0) && (cDiagIn0002 == 'Y'))
                    {
                        this.tr_expert_jrnae_msg(sScanTask, cAdjCode01, "N", '2');
                    }
                }
                nScanIdx++;
                if (nScanIdx >= sPrmTaskArr.Length)
                {
                    // An empty S_TASK past the end forces the rule comparison to differ, so the
                    // last stay gets its closing total check before the loop breaks.
                    sScanTask = new S_TASK();
                }
                else
                {
                    sScanTask = sPrmTaskArr[nScanIdx];
                }
            }
            return 0;
        }

        /// <summary>
        /// Combines per-stay lookups with one count that runs across the whole rule. Each new stay
        /// refreshes an 'I' and an 'O' lookup and a prior count (mode "Y") for suffix 0001, reads
        /// the clause class, and adds the stay to the list from which the weekly limit is
        /// recomputed. Each task then gets at most one adjustment, the first match in this order:
        /// "04" for an 'O' lookup of 'Y' in class '2', "02" above the weekly limit, "03" above 28,
        /// "01" without an 'I' lookup of 'Y', and "05" for class '2' with a positive prior count.
        /// </summary>
        private int tr_expert_check_0712030001(S_TASK[] sPrmTaskArr)
        {
            int nTaskIdx;
            char cDiagIn0001 = 'N';
            char cStayClauseCls = 'N';
            char cDiagAll0001 = 'N';
            double dRuleExecCnt = 0.0;
            int nWeekTotalLimit = 0;
            int nStayCnt = 0;
            int[] numArray = new int[0x1f];
            int[] nStayLimit = new int[0x1f];
            string[] cStaySeqArr = new string[Math.Max(0x1f, sPrmTaskArr.Length)];
            string cStaySeqNo = "".PadRight(5);
            double dPrior0001 = 0.0;
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nTaskIdx = 0;
            S_TASK sScanTask = sPrmTaskArr[nTaskIdx];
            for (int i = 0; i < 0x1f; i++)
            {
                numArray[i] = 0;
                nStayLimit[i] = 0;
                cStaySeqArr[i] = "";
            }
            do
            {
                if (TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cStaySeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cStaySeqNo, sScanTask.sItem.cSpecSeqNo, 5);
                    cDiagIn0001 = this.tr_expert_sang_exists_check(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cDiagAll0001 = this.tr_expert_sang_exists_check(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001", "O", "X");
                    // This prior count is used only in the last branch of the chain, for class
                    // '2'.
                    dPrior0001 = this.tr_expert_sunhaeng_exists(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    // Each new stay is appended to the list, and the weekly limit nWeekTotalLimit is
                    // recomputed over all stays seen so far. The list has a slot per task.
                    TrFuncs.StrNCpy(ref cStaySeqArr[nStayCnt++], cStaySeqNo, 5);
                    cStayClauseCls = this.tr_Expert_ge_clause_cls(sScanTask.sItem.cSpecSeqNo);
                    nStayLimit[0] = nStayCnt;
                    nStayLimit[1] = 2;
                    nWeekTotalLimit = this.tr_expert_week_chk(cStaySeqArr, nStayLimit);
                }
                // dRuleExecCnt is not reset per stay, so both the weekly limit and the cap of 28 compare
                // against the running total of the whole rule.
                dRuleExecCnt += sScanTask.sItem.lMdcnExecFreq;
                // The 'O' test comes before any count, so in class '2' a 'Y' there gives "04" even
                // when the counts are within their limits.
                if ((cDiagAll0001 == 'Y') && (cStayClauseCls == '2'))
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "04", "B", "X");
                }
                else if (dRuleExecCnt > nWeekTotalLimit)
                {
                    // The weekly limit is tried before the fixed cap, so a count above both
                    // records "02". For example, with a limit of 14, counts 10 then 16 give no
                    // count-based adjustment for the first task and "02" for the second; with a
                    // limit of 30, a count of 29 records "03".
                    this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (dRuleExecCnt > 28.0)
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (cDiagIn0001 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (((cDiagIn0001 == 'Y') && (dPrior0001 > 0.0)) && (cStayClauseCls == '2'))
                {
                    // The cDiagIn0001 == 'Y' part always holds here, since the branch before it
                    // catches every other value.
                    this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "05", "B", "X");
                }
                nTaskIdx++;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sScanTask = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Counts execution frequencies per stay and gives each task at most one adjustment: "01"
        /// when the stay's 'I' lookup for suffix 0001 is not 'Y', otherwise "02" once the running
        /// stay count passes 28. For example, frequencies 20 then 10 in one stay give 20, then
        /// 30&gt;28, so only the second task gets "02".
        /// </summary>
        private int tr_expert_check_0712050001(S_TASK[] sPrmTaskArr)
        {
            int nTaskIdx;
            char cDiagIn0001 = 'N';
            double dStayExecCnt = 0.0;
            string cStaySeqNo = "".PadRight(5);
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nTaskIdx = 0;
            S_TASK sScanTask = sPrmTaskArr[nTaskIdx];
            do
            {
                if (TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cStaySeqNo, 5) != 0)
                {
                    // The count is reset at each new stay number, so the cap of 28 applies per
                    // stay, not per rule.
                    dStayExecCnt = 0.0;
                    TrFuncs.StrNCpy(ref cStaySeqNo, sScanTask.sItem.cSpecSeqNo, 5);
                    cDiagIn0001 = this.tr_expert_sang_exists_check(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }
                dStayExecCnt += sScanTask.sItem.lMdcnExecFreq;
                if (cDiagIn0001 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (dStayExecCnt > 28.0)
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                nTaskIdx++;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sScanTask = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Sums daily quantity times frequency per stay and compares the sum with a weekly limit
        /// derived from every stay seen so far. Tasks with neither 'I' lookup 'Y' get the "01"
        /// adjustment. With the first lookup 'Y', a stay total above the limit gives the "02"
        /// adjustment; otherwise, if the second lookup is not 'Y', the task gets the "01" message.
        /// A task whose only 'Y' is the second lookup gets neither.
        /// </summary>
        private int tr_expert_check_0712070001(S_TASK[] sPrmTaskArr)
        {
            int nTaskIdx;
            char cDiagIn0001 = 'N';
            char cDiagIn0002 = 'N';
            double dStayQty = 0.0;
            string cStaySeqNo = "".PadRight(5);
            int nStayCnt = 0;
            int nWeekTotalLimit = 0;
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nTaskIdx = 0;
            S_TASK sScanTask = sPrmTaskArr[nTaskIdx];
            int[] numArray = new int[0x1f];
            int[] nStayLimit = new int[0x1f];
            string[] cStaySeqArr = new string[Math.Max(0x1f, sPrmTaskArr.Length)];
            for (int i = 0; i < 0x1f; i++)
            {
                numArray[i] = 0;
                nStayLimit[i] = 0;
                cStaySeqArr[i] = "";
            }
            do
            {
                if (TrFuncs.StrNCmp(sScanTask.sItem.cSpecSeqNo, cStaySeqNo, 5) != 0)
                {
                    // The count restarts per stay, but the weekly limit nWeekTotalLimit is taken over all
                    // stays listed so far.
                    dStayQty = 0.0;
                    TrFuncs.StrNCpy(ref cStaySeqNo, sScanTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cStaySeqArr[nStayCnt++], cStaySeqNo, 5);
                    nStayLimit[0] = nStayCnt;
                    nStayLimit[1] = 2;
                    // Slot 0 of nStayLimit carries the number of stays listed so far and slot 1
                    // the value 2 on each call.
                    nWeekTotalLimit = this.tr_expert_week_chk(cStaySeqArr, nStayLimit);
                    cDiagIn0001 = this.tr_expert_sang_exists_check(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cDiagIn0002 = this.tr_expert_sang_exists_check(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }
                // The total uses the product of frequency and daily quantity. For example, tasks
                // of 3 by 2 and then 2 by 1 give 6, then 8; against a limit of 7 the second task
                // gets "02" if the first lookup is 'Y'.
                dStayQty += sScanTask.sItem.lMdcnExecFreq * sScanTask.sItem.fDdMqtyExecFreq;
                if ((cDiagIn0001 != 'Y') && (cDiagIn0002 != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if ((dStayQty > nWeekTotalLimit) && (cDiagIn0001 == 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if ((cDiagIn0001 == 'Y') && (cDiagIn0002 != 'Y'))
                {
                    this.tr_expert_jrnae_msg(sScanTask, TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "01", "N", '1');
                }
                nTaskIdx++;
                if (nTaskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sScanTask = sPrmTaskArr[nTaskIdx];
            }
            while (TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Takes a task and returns 0 without reading or changing anything.
        /// </summary>
        private int tr_Expert_lm_08_initilize(S_TASK sPrmTask)
        {
            return 0;
        }

        /// <summary>
        /// Does nothing and returns 0 for the loginInfo settings tested first. Otherwise, for each
        /// new stay it computes a count with tr_expert_junmoon_cnt, the value cStayHospType and a
        /// result from tr_expert_subj_chk. Each task of that stay then gets one message when the
        /// count is zero or less and sCheckDoctor is "Y": "02" unless cStayHospType is '3',
        /// otherwise "06" for a non-zero nSubjChk and "03" when it is zero.
        /// </summary>
        private int tr_expert_check_0801010001(S_TASK[] sPrmTaskArr)
        {
            int nAdmTermDays = 0;
            int nSpecialistCnt = 0;
            int nSubjChk = 1;
            // Any one of these five conditions ends the check before the array is touched, so not
            // even the first task is read.
            if ((TrPublic.loginInfo.iUseGubun == 3) || (TrPublic.loginInfo.iUseGubun == 5) || (TrPublic.loginInfo.iUseGubun == 6) || (TrPublic.loginInfo.iAllCheck == 1) || (TrPublic.loginInfo.iAllCheck == 2))
            {
                return 0;
            }
            string cStayFromDate;
            string cStayEndDate;
            string cMsgCode02;
            string cMsgCode03;
            string cMsgCode06;
            char cStayHospType;
            string cDiagId0001;
            S_TASK sScanTask;
            int nScanIdx;
            string cStaySeqNo = "".PadRight(5);
            string cGroupDivCd = "";
            nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            cStayFromDate = "";
            cStayEndDate = "";
            cStayHospType = ' ';
            nAdmTermDays = 0;
            cMsgCode02 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "02";
            cMsgCode03 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "03";
            cMsgCode06 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "06";
            cDiagId0001 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "0001";
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            do
            {
                // cGroupDivCd is copied at the top of every outer pass, even when the stay is
                // unchanged, so a new division inside one stay starts a new pass without repeating
                // the per-stay lookups.
                TrFuncs.StrNCpy(ref cGroupDivCd, sScanTask.sItem.cDivCd, 5);
                if (TrFuncs.StrNCmp(cStaySeqNo, sScanTask.sItem.cSpecSeqNo, 5) != 0)
                {
                    cStayFromDate = "";
                    cStayEndDate = "";
                    TrFuncs.StrNCpy(ref cStaySeqNo, sScanTask.sItem.cSpecSeqNo, 5);
                    // CONST_STR_JUNGSIN is turned into an int with TrFuncs.StrToInt, and
                    // nAdmTermDays is passed by reference so the helper can set it.
                    nSpecialistCnt = this.tr_expert_junmoon_cnt(sScanTask, TrFuncs.StrToInt(CONST_STR_JUNGSIN), ref nAdmTermDays);
                    this.tr_expert_jikgoon_cnt(sScanTask, 200);
                    cStayHospType = this.tr_expert_get_hosp_type1(sScanTask);
                    nSubjChk = this.tr_expert_subj_chk(sScanTask, "03");
                    this.tr_expert_sang_exists_check(sScanTask, cDiagId0001, "I", "X");
                    this.tr_Expert_ge_inoutday(cStaySeqNo);
                    this.tr_Expert_ge_get_from_end_date(sScanTask.sItem, ref cStayFromDate, ref cStayEndDate);
                }
                // The inner loop walks one division within one stay. The outer loop moves to the
                // next stay, and cGroupDivCd takes the new division at the top of the outer loop.
                do
                {
                    // Only a count of zero or less leads to a message; with sCheckDoctor not "Y",
                    // no branch fires and the task gets nothing.
                    if (nSpecialistCnt <= 0)
                    {
                        if ((cStayHospType != '3') && (this.sCheckDoctor == "Y"))
                        {
                            this.tr_expert_jrnae_msg(sScanTask, cMsgCode02, "N", '1');
                        }
                        else if ((nSubjChk != 0) && (this.sCheckDoctor == "Y"))
                        {
                            this.tr_expert_jrnae_msg(sScanTask, cMsgCode06, "N", '1');
                        }
                        else if (this.sCheckDoctor == "Y")
                        {
                            this.tr_expert_jrnae_msg(sScanTask, cMsgCode03, "N", '1');
                        }
                    }
                    nScanIdx++;
                    if (nScanIdx >= sPrmTaskArr.Length)
                    {
                        // Breaking here leaves nScanIdx equal to the array length, which the outer
                        // loop's length test then uses to stop.
                        break;
                    }
                    sScanTask = sPrmTaskArr[nScanIdx];
                }
                while ((TrFuncs.StrNCmp(this.strRuleNum, sScanTask.cRuleNo, 10) == 0) && ((TrFuncs.StrNCmp(cStaySeqNo, sScanTask.sItem.cSpecSeqNo, 5) == 0) && (TrFuncs.StrNCmp(cGroupDivCd, sScanTask.sItem.cDivCd, 5) == 0)));
            }
            while ((nScanIdx < sPrmTaskArr.Length) && (TrFuncs.StrNCmp(this.strRuleNum, sScanTask.cRuleNo, 10) == 0));
            return 0;
        }

        /// <summary>
        /// Groups the rule's tasks by division and, inside each group, sums execution frequencies
        /// per stay using the stay list returned by sort mode 2. A daily quantity above 1 is capped
        /// to 1 with the "01" adjustment as each task is read. After a group closes, the leading
        /// stays are checked against their own limits and together against the weekly limit, and
        /// the trailing nTaskCnt stays are checked one by one. Each overrun passes the group to
        /// tr_expert_jrnae_apit_rtn with code "02". The second nStayLimit slot is 2 for rule
        /// "0802020001" and 1 otherwise.
        /// </summary>
        private int tr_expert_check_0802010001(S_TASK[] sPrmTaskArr)
        {
            int nGroupStartIdx;
            int nSumExecCnt;
            int nWeekTotalLimit = 0;
            int nSlot = 0;
            int nStaysWithExec = 0;
            "".PadRight(5);
            string cSortSeqList;
            string[] cStaySeqArr;
            int[] nStayLimit;
            double[] dStayExecSum;
            int nStayCnt = 0;
            string cAdjCode01;
            string cAdjCode02;
            S_TASK sScanTask;
            int nScanIdx;
            int nFirstIdx;
            string cGroupDivCd = "";
            nFirstIdx = nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            S_TASK sFirstTask = sPrmTaskArr[nFirstIdx];
            cAdjCode01 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "01";
            cAdjCode02 = TrFuncs.MidX(sScanTask.cRuleNo, 1, 6) + "02";
            cStaySeqArr = new string[Math.Max(0x1f, sPrmTaskArr.Length)];
            nStayLimit = new int[cStaySeqArr.Length];
            dStayExecSum = new double[cStaySeqArr.Length];
            // Only the first 31 entries are cleared; stay strings beyond that are filled from the
            // sorted list, while the limit and sum arrays rely on their default of zero.
            for (int i = 0; i < 0x1f; i++)
            {
                cStaySeqArr[i] = "";
                if (i < 0x1f)
                {
                    nStayLimit[i] = 0;
                    dStayExecSum[i] = 0.0;
                }
            }
            nStayLimit[0] = 0;
            if (TrFuncs.StrNCmp("0802020001", sScanTask.cRuleNo, 10) == 0)
            {
                nStayLimit[1] = 2;
            }
            else
            {
                nStayLimit[1] = 1;
            }
            // Unlike the 0711 check, this passes the shared nTaskCnt itself by reference, and the
            // group checks below read this.nTaskCnt afterwards to split the stays.
            cSortSeqList = this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 2);
            nSumExecCnt = nStaysWithExec = nSlot = 0;
            nFirstIdx = nScanIdx = 0;
            sScanTask = sPrmTaskArr[nScanIdx];
            sFirstTask = sPrmTaskArr[nFirstIdx];
            nGroupStartIdx = nScanIdx;
            string[] cSortSeqArr = cSortSeqList.Split(new char[] { '|' });
            // An empty list splits into one empty string, and the check then stops before any task
            // is examined.
            if (((cSortSeqArr[0].Length == 0) && (cSortSeqArr.Length == 1)))
            {
                return 0;
            }
            for (int j = 0; j < cSortSeqArr.Length; j++)
            {
                if (cSortSeqArr[j].Length != 0)
                {
                    TrFuncs.StrNCpy(ref cStaySeqArr[nStayCnt++], cSortSeqArr[j], 5);
                }
            }
            nStayLimit[0] = nStayCnt;
            // This call passes 7 as an extra argument, unlike the two-argument calls in the other
            // checks; the limit is computed once for the whole rule.
            nWeekTotalLimit = this.tr_expert_week_chk(cStaySeqArr, nStayLimit, 7);
            do
            {
                // Each outer pass is one division group: its first index is saved for the
                // adjustment calls, and the per-stay sums are cleared for the stays in the list.
                nSumExecCnt = 0;
                nGroupStartIdx = nScanIdx;
                TrFuncs.StrNCpy(ref cGroupDivCd, sScanTask.sItem.cDivCd, 5);
                for (int k = 0; k < nStayCnt; k++)
                {
                    dStayExecSum[k] = 0.0;
                }
                do
                {
                    nSlot = 0;
                    // A linear search finds the task's stay in the list; a stay that is not found
                    // adds nothing to any sum.
                    while (nSlot < nStayCnt)
                    {
                        if (TrFuncs.StrNCmp(cStaySeqArr[nSlot], sScanTask.sItem.cSpecSeqNo, 5) == 0)
                        {
                            dStayExecSum[nSlot] += sScanTask.sItem.lMdcnExecFreq;
                            break;
                        }
                        nSlot++;
                    }
                    // The cap happens as each task is read, so it applies whether or not the group
                    // later overruns.
                    if (sScanTask.sItem.fDdMqtyExecFreq > 1.0)
                    {
                        sScanTask.sItem.fDdMqtyExecFreq = 1.0;
                        this.tr_expert_jrnae_jojung_insert(sScanTask, cAdjCode01, "B", "N");
                    }
                    // A group ends on a new division or rule, not on a new stay, so tasks of
                    // several stays add into their own slots within one group.
                    nScanIdx++;
                    if (nScanIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sScanTask = sPrmTaskArr[nScanIdx];
                }
                while ((TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) == 0) && (TrFuncs.StrNCmp(cGroupDivCd, sScanTask.sItem.cDivCd, 5) == 0));
                // The first nStayCnt - nTaskCnt stays are summed together. For example, with nStayCnt=5
                // and nTaskCnt=2, indices 0..2 are summed and 3..4 are checked alone further down.
                if ((nStayCnt - this.nTaskCnt) - 1 >= 0)
                {
                    // Each slot's sum is compared with nStayLimit at the same index, the array
                    // that also carried the stay count and second value into tr_expert_week_chk.
                    nSlot = 0;
                    nSumExecCnt = 0;
                    nStaysWithExec = 0;
                    while (nSlot <= ((nStayCnt - this.nTaskCnt) - 1))
                    {
                        // A single stay above its own slot limit sets -1. The nSumExecCnt >= 0 guard then
                        // stops further summing, so the -1 survives.
                        if (dStayExecSum[nSlot] > nStayLimit[nSlot])
                        {
                            nSumExecCnt = -1;
                        }
                        else if (nSumExecCnt >= 0)
                        {
                            nSumExecCnt += (int)dStayExecSum[nSlot];
                        }
                        if (dStayExecSum[nSlot] > 0.0)
                        {
                            // nStaysWithExec counts stays with any executions. More than one passes "Y" as
                            // the last argument of the group adjustment below.
                            nStaysWithExec++;
                        }
                        nSlot++;
                    }
                }
                // A combined total above the weekly limit nWeekTotalLimit is treated like a single-stay
                // overrun.
                if (((nSumExecCnt >= 0) && ((nStayCnt - this.nTaskCnt) - 1) >= 0) && (nSumExecCnt > nWeekTotalLimit))
                {
                    nSumExecCnt = -1;
                }
                // When the leading range is empty, nSumExecCnt keeps the 0 set at the start of the
                // pass, so only the individual checks below can fire.
                if (nSumExecCnt < 0)
                {
                    // The adjustment covers the division group starting at its first index, saved
                    // in nGroupStartIdx.
                    this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nGroupStartIdx, "2", cGroupDivCd, "A", 0.0, cAdjCode02, "B", (nStaysWithExec > 1) ? "Y" : "X");
                }
                if (this.nTaskCnt > 0)
                {
                    // Each trailing stay over its own slot limit gets a separate adjustment
                    // limited to that stay within the group, always with "X". For example, with
                    // nStayCnt=5 and nTaskCnt=2, a sum of 3 in slot 4 against a limit of 0
                    // triggers it.
                    for (nSlot = nStayCnt - this.nTaskCnt; nSlot <= (nStayCnt - 1); nSlot++)
                    {
                        if (dStayExecSum[nSlot] > nStayLimit[nSlot])
                        {
                            this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nGroupStartIdx, cStaySeqArr[nSlot], cGroupDivCd, "A", 0.0, cAdjCode02, "B", "X");
                        }
                    }
                }
            }
            while ((nScanIdx < sPrmTaskArr.Length) && (TrFuncs.StrNCmp(sScanTask.cRuleNo, this.strRuleNum, 10) == 0));
            return 0;
        }
    }
}
