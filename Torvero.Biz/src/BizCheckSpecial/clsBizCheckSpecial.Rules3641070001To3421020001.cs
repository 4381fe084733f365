/*
 * Rule checks that each walk an S_TASK array, group its items by statement (the five-character
 * cSpecSeqNo) and pick an outcome per item. On the first item of each statement, a method runs its
 * per-statement lookups once and caches them in locals: tr_expert_sang_exists_check flags,
 * tr_expert_sunhaeng_exists amounts, ages and special fetches. Each item is then tested against
 * those cached values and its own quantities. The result is either a tr_expert_jrnae_jojung_insert
 * or a tr_expert_jrnae_msg call, keyed by a rule prefix plus a two-digit sequence. The methods
 * share cIsSort, nTaskCnt and strRuleNum with the rest of the class, and any sorting happens
 * before the walk starts.
 */
namespace Torvero.BizCheckSpecial
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Picks at most one of four sequences per item from three statement-level flags, and only
        /// when at most one flag is 'Y'. Each later branch needs exactly one flag set, so when two
        /// or three flags are 'Y' nothing is inserted. Always returns 0. The array must hold at
        /// least one element, since index 0 is read before anything else.
        /// </summary>
        private int tr_expert_check_3641070001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            char bSangMoiA_Y = 'N';
            char bSangMoiB_Y = 'N';
            char bSangMoiC_Y = 'N';
            // Starts as five blanks so that the first task's cSpecSeqNo normally differs and
            // triggers the per-statement lookups.
            string strPrevSpecSeqNo = "".PadRight(5);
            long lExecFreqSum = 0L;
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            // The rule strings are built once from the element at index 0, read before any sort.
            // Suffixes of two digits name result sequences, and suffixes of four digits are the
            // keys passed to the lookup calls.
            string pszRuleSeqNo = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01";
            string strRuleSeqNo02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02";
            string strRuleSeqNo03 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03";
            string strRuleSeqNo04 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "04";
            string pszRuleNum = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            string strRuleNum02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002";
            string strRuleNum03 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0003";
            string strSunhaengRuleNum = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            // The sort mode 1 call passes nTaskCnt by reference, so the shared count can change
            // before the walk. Index 0 is reread afterwards because the array may have been
            // reordered.
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            do
            {
                // A new statement is detected by comparing five characters of cSpecSeqNo, so items
                // of one statement must be adjacent for the cached flags to belong to them.
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, pszRuleNum, "I", "X");
                    bSangMoiB_Y = this.tr_expert_sang_exists_check(s_task, strRuleNum02, "I", "X");
                    bSangMoiC_Y = this.tr_expert_sang_exists_check(s_task, strRuleNum03, "I", "X");
                    // The return value of this lookup is discarded here, so it has no effect on
                    // any branch below.
                    this.tr_expert_sunhaeng_exists(s_task, strSunhaengRuleNum, "X", "Y");
                    lExecFreqSum = 0L;
                }
                // The total restarts for each statement, so the checks against 3 and 5 see only
                // the items of the current statement.
                lExecFreqSum += s_task.sItem.lMdcnExecFreq;
                if (((bSangMoiA_Y != 'Y') && (bSangMoiB_Y != 'Y')) && (bSangMoiC_Y != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, pszRuleSeqNo, "B", "X");
                }
                else if (((bSangMoiA_Y == 'Y') && (bSangMoiB_Y != 'Y')) && ((bSangMoiC_Y != 'Y') && (s_task.sItem.fDdMqtyExecFreq > 4.0)))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo02, "B", "X");
                }
                else if (((bSangMoiA_Y != 'Y') && (bSangMoiB_Y == 'Y')) && ((bSangMoiC_Y != 'Y') && (lExecFreqSum > 3L)))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo03, "B", "X");
                }
                else if (((bSangMoiA_Y != 'Y') && (bSangMoiB_Y != 'Y')) && ((bSangMoiC_Y == 'Y') && (lExecFreqSum > 5L)))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo04, "B", "X");
                }
                // The walk ends at the array's end, or as soon as the next task's first ten
                // cRuleNo characters differ from strRuleNum. The current task is processed before
                // that test is made.
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Applies up to five independent tests per item: a no-flag insert, a message that is
        /// always sent, and three inserts driven by flags, frequency and the iltu sum. Because the
        /// tests are separate ifs, one item can receive several calls. With A and C both 'Y' and an
        /// iltu sum above 2, sequence 04 is inserted twice for the same item.
        /// </summary>
        private int tr_expert_check_3642000001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            char bSangMoiA_Y = 'N';
            char bSangMoiB_Y = 'N';
            char bSangMoiC_Y = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);
            double dSunhaeng = 0.0;
            double dIltuSum = 0.0;
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            // These lists are created once per call and passed by reference to every
            // tr_expert_iltu_sum call, so whatever they gather carries across all statements in
            // the walk.
            ArrayList pasEntpCd = new ArrayList();
            ArrayList iltuCds = new ArrayList();
            string pszRuleSeqNo = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01";
            string strRuleSeqNo02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02";
            string strRuleSeqNo03 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03";
            string strRuleSeqNo04 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "04";
            string pszRuleNum = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            string strRuleNum02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002";
            string strRuleNum03 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0003";
            string strRuleNum04 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0004";
            string strSunhaengRuleNum = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, pszRuleNum, "I", "X");
                    bSangMoiB_Y = this.tr_expert_sang_exists_check(s_task, strRuleNum02, "I", "X");
                    bSangMoiC_Y = this.tr_expert_sang_exists_check(s_task, strRuleNum03, "I", "X");
                    // Only four flags are kept; the result of the check with sequence 0004 is not
                    // stored.
                    this.tr_expert_sang_exists_check(s_task, strRuleNum04, "I", "X");
                    dSunhaeng = this.tr_expert_sunhaeng_exists(s_task, strSunhaengRuleNum, "X", "Y");
                }
                if (((bSangMoiA_Y != 'Y') && (bSangMoiB_Y != 'Y')) && (bSangMoiC_Y != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, pszRuleSeqNo, "B", "X");
                }
                // Every item gets exactly one message. A zero dSunhaeng sends sequence 02 with
                // kind '2', and any other value sends sequence 01 with kind '1'.
                if (dSunhaeng == 0.0)
                {
                    this.tr_expert_jrnae_msg(s_task, strRuleSeqNo02, "N", '2');
                }
                else
                {
                    this.tr_expert_jrnae_msg(s_task, pszRuleSeqNo, "N", '1');
                }
                // tr_expert_iltu_sum is called for each item, not once per statement, and it
                // receives the persistent lists.
                dIltuSum = this.tr_expert_iltu_sum(s_task, ref pasEntpCd, ref iltuCds, '2');
                // The frequency test is strict: 8.0 does not qualify but 8.5 does. This branch
                // cannot overlap the insert at sequence 01, because it needs A or C to be 'Y'.
                if (((bSangMoiA_Y == 'Y') || (bSangMoiC_Y == 'Y')) && (s_task.sItem.fDdMqtyExecFreq > 8.0))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo03, "B", "X");
                }
                // The two sequence 04 tests use different thresholds. The iltu sum must exceed 1
                // when A is set and must exceed 2 when C is set.
                if ((bSangMoiA_Y == 'Y') && (dIltuSum > 1.0))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo04, "B", "X");
                }
                if ((bSangMoiC_Y == 'Y') && (dIltuSum > 2.0))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo04, "B", "X");
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Inserts sequence 01 when the statement flag is not 'Y'. Otherwise it sends a sequence 01
        /// message only for ages below 2, so an age of exactly 2 gets no call.
        /// </summary>
        private int tr_expert_check_3642010001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            int nAge = 0;
            char bSangMoiA_Y = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            string pszRuleSeqNo = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01";
            string pszRuleNum = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, pszRuleNum, "I", "X");
                    // The age is fetched once per statement and reused for all of that statement's
                    // items.
                    nAge = this.tr_Expert_gc_get_age(s_task);
                }
                if (bSangMoiA_Y != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, pszRuleSeqNo, "B", "X");
                }
                else if (nAge < 2)
                {
                    this.tr_expert_jrnae_msg(s_task, pszRuleSeqNo, "N", '1');
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Unlike the do-while methods, this loop runs to the end of the array with no stop on
        /// strRuleNum, so it visits tasks with different rule numbers. For that reason the rule
        /// strings come from each item's own cRuleNo.
        /// </summary>
        private int tr_expert_check_3142020001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            char bSangMoiA_Y = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            while (true)
            {
                // A statement boundary or a change in the ten-character rule number both refresh
                // the flag. This way the cached flag always belongs to the current rule and
                // statement pair.
                if ((TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_task.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, s_task.cRuleNo, 10);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                }
                // A frequency above 1.0 inserts sequence 02 whatever the flag says. Only items at
                // 1.0 or below fall through to the flag test for sequence 01.
                if (s_task.sItem.fDdMqtyExecFreq > 1.0)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (bSangMoiA_Y != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01", "B", "X");
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            return 0;
        }

        /// <summary>
        /// Checks cumulative quantities per statement, prescription grant number and admission type
        /// against an earlier amount, a per-item limit, a flag and a weekly unit total, in that
        /// order of priority. It always sorts with mode 6 at entry and re-sorts with mode 1 before
        /// returning, whatever cIsSort is.
        /// </summary>
        private int tr_expert_check_3264060001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            char bSangMoiA_Y = 'N';
            double dPrevQty = 0.0;
            string strPrevAdmType = "".PadRight(1);
            // Holds 13 characters of cMprscGrantNo. Together with cSpecSeqNo, it forms the group
            // key.
            string strPrevGrantNo = "".PadRight(13);
            long lWeeks = 0L;
            int nRemainWeek = 0;
            int nUnitQty = 0;
            int nInOutDays = 0;
            string strPrevSpecSeqNo = "".PadRight(5);
            long lExecFreqSum = 0L;
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 6);
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            do
            {
                if ((TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(s_task.sItem.cMprscGrantNo, strPrevGrantNo, 13) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevGrantNo, s_task.sItem.cMprscGrantNo, 13);
                    lExecFreqSum = 0L;
                    // Resetting the remembered admission type to a blank forces the admission-type
                    // block below to run for the first item of every group.
                    strPrevAdmType = "".PadRight(1);
                    // The day count comes from the statement number alone, so it is the same for
                    // every grant group inside one statement.
                    nInOutDays = this.tr_Expert_ge_inoutday(s_task.sItem.cSpecSeqNo);
                    // This lookup uses a fixed rule number instead of the prefix built from
                    // cRuleNo.
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, "3264060001", "I", "X");
                }
                // Each change of admission type restarts the running sum and re-fetches dPrevQty.
                // If types alternate within a group, the totals restart at every switch.
                if (TrFuncs.StrNCmp(s_task.sItem.cPrscAdmType, strPrevAdmType, 1) != 0)
                {
                    lExecFreqSum = 0L;
                    TrFuncs.StrNCpy(ref strPrevAdmType, s_task.sItem.cPrscAdmType, 1);
                    if (strPrevAdmType == "1")
                    {
                        // For admission type "1", the earlier amount comes from
                        // tr_expert_sunhaeng_exists. The key is built from the rule prefix, then
                        // "00", then the two characters that RMidX returns from cRuleNo.
                        dPrevQty = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(s_task.cRuleNo, 1, 2), "X", "Y");
                    }
                    else
                    {
                        // For other types, the earlier amount comes from tr_expert_precb_fetch. It
                        // receives the whole array, the current index and the part of the grant
                        // number that MidX(…, 1, 8) returns.
                        dPrevQty = this.tr_expert_precb_fetch(sPrmTaskArr, taskIdx, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(s_task.cRuleNo, 1, 2), "X", "Y", TrFuncs.MidX(s_task.sItem.cMprscGrantNo, 1, 8));
                    }
                }
                string mainCompnCd = s_task.sItem.cMainCompnCd;
                // A code that is not listed gets nUnitQty 0.
                switch (mainCompnCd)
                {
                    case "120205CPC":
                        nUnitQty = 5;
                        break;
                    case "120203CPC":
                        nUnitQty = 10;
                        break;
                    case "120204CPC":
                        nUnitQty = CONST_LEN_KWA_DENT;
                        break;
                    default:
                        nUnitQty = 0;
                        break;
                }
                lExecFreqSum += s_task.sItem.lMdcnExecFreq;
                // For type "1", sequence 01 fires when the running sum plus the earlier amount
                // exceeds nInOutDays. With 10 days, an earlier amount of 4 and frequencies 3 then
                // 4, the first item gives 7 (no insert) and the second gives 11 (insert). For
                // other types, any positive earlier amount fires.
                if ((((lExecFreqSum + dPrevQty) > nInOutDays) && (dPrevQty > 0.0) && (strPrevAdmType == "1")) || ((dPrevQty > 0.0) && (strPrevAdmType != "1")))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (s_task.sItem.lMdcnExecFreq > 4L)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (bSangMoiA_Y != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "04", "B", "X");
                }
                else
                {
                    // The division happens in long arithmetic before the cast, so lWeeks is
                    // already whole weeks. For example, a sum of 29 gives 4 weeks and a remainder
                    // flag of 1.
                    lWeeks = TrFuncs.RoundTrunc((double) (lExecFreqSum / 7L));
                    nRemainWeek = ((lExecFreqSum % 7L) > 0L) ? 1 : 0;
                    // The week count is rounded up and multiplied by the unit. With a unit of 5
                    // and a sum of 29, (4 + 1) × 5 = 25, which exceeds 20 and inserts 02. With a
                    // unit of 10 and a sum of 14, the result is 2 × 10 = 20, which does not. A
                    // unit of 0 never fires.
                    if (((lWeeks * nUnitQty) + (nRemainWeek * nUnitQty)) > 20L)
                    {
                        this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            // Sort mode 1 is restored after the walk, so later checks see the array in that order
            // again.
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            return 0;
        }

        /// <summary>
        /// Builds five flags, six sunhaeng amounts and two special fetches per statement. It then
        /// inserts sequence 01 only when every one of them is clear. Otherwise, unless the main
        /// compound code matches the excluded code, it chooses between a dose-based insert at 02
        /// and a message at 01.
        /// </summary>
        private int tr_expert_check_3142030001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            int nUnitQty = 0;
            char bSangMoiA_Y = 'N';
            char bSangMoiB_Y = 'N';
            char bSangMoiC_Y = 'N';
            char bSangMoiD_Y = 'N';
            char bSangMoiE_Y = 'N';
            char bSpecialV_Y = 'N';
            char bSpecialM_Y = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);
            double dSunhaeng1 = 0.0;
            double dSunhaeng2 = 0.0;
            double dSunhaeng3 = 0.0;
            double dSunhaeng4 = 0.0;
            double dSunhaeng5 = 0.0;
            double dSunhaeng6 = 0.0;
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            string pszRuleSeqNo = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01";
            string strRuleSeqNo02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02";
            string pszRuleNum = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            string strRuleNum02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002";
            string strRuleNum03 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0003";
            string strRuleNum04 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0004";
            string strRuleNum05 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0005";
            string strSunhaeng01 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            string strSunhaeng02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002";
            string strSunhaeng03 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0003";
            string strSunhaeng04 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0004";
            string strSunhaeng05 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0005";
            string strSunhaeng06 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0006";
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            while (true)
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, pszRuleNum, "I", "X");
                    bSangMoiB_Y = this.tr_expert_sang_exists_check(s_task, strRuleNum02, "I", "X");
                    bSangMoiC_Y = this.tr_expert_sang_exists_check(s_task, strRuleNum03, "I", "X");
                    bSangMoiD_Y = this.tr_expert_sang_exists_check(s_task, strRuleNum04, "I", "X");
                    bSangMoiE_Y = this.tr_expert_sang_exists_check(s_task, strRuleNum05, "I", "X");
                    dSunhaeng1 = this.tr_expert_sunhaeng_exists(s_task, strSunhaeng01, "X", "Y");
                    dSunhaeng2 = this.tr_expert_sunhaeng_exists(s_task, strSunhaeng02, "X", "Y");
                    dSunhaeng3 = this.tr_expert_sunhaeng_exists(s_task, strSunhaeng03, "X", "Y");
                    dSunhaeng4 = this.tr_expert_sunhaeng_exists(s_task, strSunhaeng04, "X", "Y");
                    dSunhaeng5 = this.tr_expert_sunhaeng_exists(s_task, strSunhaeng05, "X", "Y");
                    dSunhaeng6 = this.tr_expert_sunhaeng_exists(s_task, strSunhaeng06, "X", "Y");
                    // The codes are passed as one pipe-separated string, and the result is treated
                    // as a 'Y' or other flag.
                    bSpecialV_Y = this.tr_expert_special_fetch(s_task, "MT002", "V005|V013|V014|V015|V081|V082|V083|V084|V085|V086|V087|V088|V175", false);
                    bSpecialM_Y = this.tr_expert_special_fetch(s_task, "MT018", "M006", false);
                }
                string mainCompnCd = s_task.sItem.cMainCompnCd;
                // Any main compound code other than the two listed gets a unit of 0, and a unit of
                // 0 makes the dose test at sequence 02 impossible.
                switch (mainCompnCd)
                {
                    case "197801ACH":
                        nUnitQty = 250;
                        break;
                    case "197802ATB":
                        nUnitQty = 500;
                        break;
                    default:
                        nUnitQty = 0;
                        break;
                }
                // All thirteen values must be clear. A single set flag or a non-zero amount sends
                // the item to the later branches.
                if ((((bSangMoiA_Y != 'Y') && (bSangMoiB_Y != 'Y')) && ((bSangMoiC_Y != 'Y') && (bSangMoiD_Y != 'Y'))) && ((((bSangMoiE_Y != 'Y') && (dSunhaeng1 == 0.0)) && ((dSunhaeng2 == 0.0) && (dSunhaeng3 == 0.0))) && ((((dSunhaeng4 == 0.0) && (dSunhaeng5 == 0.0)) && ((dSunhaeng6 == 0.0) && (bSpecialV_Y != 'Y'))) && (bSpecialM_Y != 'Y'))))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, pszRuleSeqNo, "B", "X");
                }
                else if (TrFuncs.StrNCmp(s_task.sItem.cMainCompnCd, "197804ASS", 9) != 0)
                {
                    // A and D must be exactly 'N' here, which is stricter than "not 'Y'". For the
                    // dose test, a unit of 250 with a frequency of 9 gives 2250 and inserts 02,
                    // while a frequency of 8 gives 2000 and does not. A unit of 500 needs a
                    // frequency above 4.
                    if ((((bSangMoiC_Y == 'Y') || (dSunhaeng2 > 0.0)) && ((bSangMoiA_Y == 'N') && (bSangMoiD_Y == 'N'))) && (((dSunhaeng1 == 0.0) && (dSunhaeng3 == 0.0)) && ((((dSunhaeng4 == 0.0) && (dSunhaeng5 == 0.0)) && (dSunhaeng6 == 0.0)) && ((s_task.sItem.fDdMqtyExecFreq * nUnitQty) > 2000.0))))
                    {
                        this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo02, "B", "X");
                    }
                    else if ((((bSangMoiB_Y == 'Y') || (bSangMoiC_Y == 'Y')) || (dSunhaeng2 > 0.0)) && (((((bSangMoiA_Y == 'N') && (bSangMoiD_Y == 'N')) && (dSunhaeng1 == 0.0)) && ((dSunhaeng3 == 0.0) && (dSunhaeng4 == 0.0))) && ((dSunhaeng5 == 0.0) && (dSunhaeng6 == 0.0))))
                    {
                        this.tr_expert_jrnae_msg(s_task, pszRuleSeqNo, "X", '1');
                    }
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            return 0;
        }

        /// <summary>
        /// Age is tested first. Any age below 13 inserts sequence 02 whatever the flags say. Older
        /// ages insert 01 when neither flag is set, or send a message when only B is set. When A is
        /// set, no call is made.
        /// </summary>
        private int tr_expert_check_3142060001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            int nAge = 0;
            char bSangMoiA_Y = 'N';
            char bSangMoiB_Y = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            string pszRuleSeqNo = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01";
            string strRuleSeqNo02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02";
            string pszRuleNum = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            string strRuleNum02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002";
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            while (true)
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, pszRuleNum, "I", "X");
                    bSangMoiB_Y = this.tr_expert_sang_exists_check(s_task, strRuleNum02, "I", "X");
                    nAge = this.tr_Expert_gc_get_age(s_task);
                }
                if (nAge < 13)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo02, "B", "X");
                }
                else if ((bSangMoiA_Y != 'Y') && (bSangMoiB_Y != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, pszRuleSeqNo, "B", "X");
                }
                else if ((bSangMoiA_Y != 'Y') && (bSangMoiB_Y == 'Y'))
                {
                    this.tr_expert_jrnae_msg(s_task, pszRuleSeqNo, "X", '1');
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            return 0;
        }

        /// <summary>
        /// Inserts sequence 01 only when both flags are clear and the sunhaeng amount is zero.
        /// Otherwise it sends a message only when B is 'Y', so an A flag alone or a positive amount
        /// alone produces no call.
        /// </summary>
        private int tr_expert_check_3142100001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            char bSangMoiA_Y = 'N';
            char bSangMoiB_Y = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);
            double dSunhaeng = 0.0;
            // The prefix is taken from element 0 before the optional sort, while the lookup keys
            // below use each item's own cRuleNo.
            string pszRuleSeqNo = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "01";
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            while (true)
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    bSangMoiB_Y = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    dSunhaeng = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                if (((bSangMoiA_Y != 'Y') && (bSangMoiB_Y != 'Y')) && (dSunhaeng == 0.0))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, pszRuleSeqNo, "B", "X");
                }
                else if (bSangMoiB_Y == 'Y')
                {
                    this.tr_expert_jrnae_msg(s_task, pszRuleSeqNo, "X", '1');
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            return 0;
        }

        /// <summary>
        /// The daily limit comes first, then the flag and sunhaeng test, then age. Only the first
        /// matching branch fires for an item.
        /// </summary>
        private int tr_expert_check_3142110001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            char bSangMoiA_Y = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            string pszRuleSeqNo = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01";
            string strRuleSeqNo02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02";
            string pszRuleNum = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            int nAge = 0;
            double dSunhaeng = 0.0;
            double dDayQty = 0.0;
            double dMaxQty = 0.0;
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            while (true)
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, pszRuleNum, "I", "X");
                    dSunhaeng = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    nAge = this.tr_Expert_gc_get_age(s_task);
                }
                string mainCompnCd = s_task.sItem.cMainCompnCd;
                // Unlisted compounds get quantities of 0, and with 0 they can never exceed the
                // limit.
                switch (mainCompnCd)
                {
                    case "451401ATE":
                        dDayQty = 180.0;
                        dMaxQty = 1440.0;
                        break;
                    case "451402ATE":
                        dDayQty = 360.0;
                        dMaxQty = 1440.0;
                        break;
                    default:
                        dDayQty = 0.0;
                        dMaxQty = 0.0;
                        break;
                }
                // The limit is reached when the frequency times the daily quantity exceeds the
                // maximum. For the first code, 8 × 180 = 1440 does not exceed it, but 9 does. For
                // the second code, a frequency above 4 is enough (5 × 360 = 1800).
                if ((s_task.sItem.fDdMqtyExecFreq * dDayQty) > dMaxQty)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo02, "B", "X");
                }
                else if ((bSangMoiA_Y != 'Y') && (dSunhaeng == 0.0))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, pszRuleSeqNo, "B", "X");
                }
                else if (nAge < 18)
                {
                    this.tr_expert_jrnae_msg(s_task, pszRuleSeqNo, "X", '1');
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            return 0;
        }

        /// <summary>
        /// Four sunhaeng amounts and two flags are gathered per statement. Amounts 1 and 4 gate the
        /// insert, while amounts 2 and 3 pair with flags A and B in the final message test.
        /// </summary>
        private int tr_expert_check_3142120001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            int nAge = 0;
            char bSangMoiA_Y = 'N';
            char bSangMoiB_Y = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            string pszRuleSeqNo = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01";
            string strRuleSeqNo02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02";
            double dSunhaeng1 = 0.0;
            double dSunhaeng2 = 0.0;
            double dSunhaeng3 = 0.0;
            double dSunhaeng4 = 0.0;
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            while (true)
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    bSangMoiB_Y = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    dSunhaeng1 = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dSunhaeng2 = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "X", "Y");
                    dSunhaeng3 = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0003", "X", "Y");
                    dSunhaeng4 = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0004", "X", "Y");
                    nAge = this.tr_Expert_gc_get_age(s_task);
                }
                // The insert needs sunhaeng amounts 1 and 4 to be zero, but ignores amounts 2 and
                // 3.
                if (((dSunhaeng1 == 0.0) && (dSunhaeng4 == 0.0)) && ((bSangMoiA_Y != 'Y') && (bSangMoiB_Y != 'Y')))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, pszRuleSeqNo, "B", "X");
                }
                else if (nAge < 18)
                {
                    this.tr_expert_jrnae_msg(s_task, strRuleSeqNo02, "X", '1');
                }
                else if (((bSangMoiA_Y == 'Y') && (dSunhaeng2 == 0.0)) || ((bSangMoiB_Y == 'Y') && (dSunhaeng3 == 0.0)))
                {
                    this.tr_expert_jrnae_msg(s_task, pszRuleSeqNo, "X", '1');
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            return 0;
        }

        /// <summary>
        /// Inserts sequence 01 when the flag is clear and sequence 02 for ages below 18. For other
        /// items, it sends messages unless the trimmed cSpecClauseCd is "U".
        /// </summary>
        private int tr_expert_check_3142130001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            char bSangMoiA_Y = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            string pszRuleSeqNo = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01";
            string strRuleSeqNo02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02";
            string pszRuleNum = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            int nAge = 0;
            double dSunhaeng = 0.0;
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            while (true)
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, pszRuleNum, "I", "X");
                    dSunhaeng = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    nAge = this.tr_Expert_gc_get_age(s_task);
                }
                if (bSangMoiA_Y != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, pszRuleSeqNo, "B", "X");
                }
                else if (nAge < 18)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo02, "B", "X");
                }
                else if (s_task.sItem.cSpecClauseCd.Trim() != "U")
                {
                    this.tr_expert_jrnae_msg(s_task, pszRuleSeqNo, "X", '1');
                    // A positive sunhaeng amount adds a second message with sequence 02 on top of
                    // the one with sequence 01.
                    if (dSunhaeng > 0.0)
                    {
                        this.tr_expert_jrnae_msg(s_task, strRuleSeqNo02, "X", '1');
                    }
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            return 0;
        }

        /// <summary>
        /// Inserts sequence 01 when the flag is clear. Otherwise it inserts sequence 03 for a
        /// frequency above 6, or sends a message when the iltu sum exceeds 60. The two flag-set
        /// branches skip items whose main compound code matches the excluded code.
        /// </summary>
        private int tr_expert_check_3421020001(S_TASK[] sPrmTaskArr)
        {
            int taskIdx;
            char bSangMoiA_Y = 'N';
            string strPrevSpecSeqNo = "".PadRight(5);
            taskIdx = 0;
            S_TASK s_task = sPrmTaskArr[taskIdx];
            string pszRuleSeqNo = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01";
            string strRuleSeqNo03 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03";
            string pszRuleNum = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";
            // These lists live for the whole call and are passed by reference to each
            // tr_expert_iltu_sum call. Whatever they gather carries across every statement.
            ArrayList pasEntpCd = new ArrayList();
            ArrayList iltuCds = new ArrayList();
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            taskIdx = 0;
            s_task = sPrmTaskArr[taskIdx];
            while (true)
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    bSangMoiA_Y = this.tr_expert_sang_exists_check(s_task, pszRuleNum, "I", "X");
                }
                if (bSangMoiA_Y != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, pszRuleSeqNo, "B", "X");
                }
                else if ((s_task.sItem.fDdMqtyExecFreq > 6.0) && (TrFuncs.StrNCmp(s_task.sItem.cMainCompnCd, "215302AGN", 9) != 0))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strRuleSeqNo03, "B", "X");
                }
                else if ((this.tr_expert_iltu_sum(s_task, ref pasEntpCd, ref iltuCds, '2') > 60.0) && (TrFuncs.StrNCmp(s_task.sItem.cMainCompnCd, "215302AGN", 9) != 0))
                {
                    this.tr_expert_jrnae_msg(s_task, pszRuleSeqNo, "X", '1');
                }
                taskIdx++;
                if (taskIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[taskIdx];
            }
            return 0;
        }
    }
}
