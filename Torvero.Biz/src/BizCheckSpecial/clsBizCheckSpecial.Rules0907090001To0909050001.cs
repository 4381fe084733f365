/*
 * Checks tasks of the rule number held in the strRuleNum field, one method per rule. Each method
 * has tr_expert_process_sort order the shared array (some only when cIsSort is 'Y') and then walks
 * it from index 0 while a task's cRuleNo matches strRuleNum, so the rule's tasks must lead the
 * sorted array. Runs of adjacent tasks form groups that split when the spec sequence number
 * changes, and in some checks when the division code changes. Each new group fetches its values
 * through helpers such as tr_expert_sunhaeng_exists, tr_expert_sang_exists_check or
 * tr_Expert_ge_inoutday, and tasks add execution frequency, or daily quantity times frequency, to
 * per-group totals. Findings are recorded through tr_expert_jrnae_msg, tr_expert_jrnae_msg_all,
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_apit_rtn.
 */
using System;
using System.Windows.Forms;

using Torvero;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Compares execution counts per clause with per-clause limits, and caps daily quantities
        /// at 2, within groups of tasks that share a division code. A group closes when the rule
        /// number or division code changes, or when a task reaches the clause held in strWeek. A
        /// group opened at that clause is judged in mode '1' over clauses from nfra onward. Any
        /// other group is judged in mode '2' over the clauses before nfra and against the overall
        /// limit nFirstOrder.
        /// </summary>
        private int tr_expert_check_0907090001(S_TASK [] sPrmTaskArr)
        {
            int i, ii;
            int nRestNum = 0;
            int nfra;
            int nToday;
            int nCls;
            int nConCnt = 0;
            int nFirstOrder;
			int nSpecTotCnt = 0;
            char cSilsuleJudge = 'N';
            char cCheck = 'X';
            char cTimeJudge = 'N';
            string strCnt;
            char cJunggyichk = 'N';
            S_TASK sTask;
            int index, index_start;

            string[]    strClauseArr;
            int []      intClauseCnt;
            int []      intSpecCnt;

            string strDay;
            string tmpstr;
            string strRestClause = string.Empty;

            string strWeek = "".PadRight(5);
            string strDivCd_Pre = "";

            // Each array gets one slot per task and at least 31 slots. The loop below clears only
            // the first 31 clause slots, while intSpecCnt is zeroed in full at every group start.
            strClauseArr    = new string[Math.Max(31, sPrmTaskArr.Length)];
            intClauseCnt    = new int[strClauseArr.Length];
            intSpecCnt      = new int[strClauseArr.Length];

            for (ii = 0; ii < 31; ii++)
            {
                strClauseArr[ii] = "";
                intClauseCnt[ii] = 0;
                intSpecCnt[ii]   = 0; 
            }

            strDay = "";
            nfra   = 0;
            nConCnt = 0 ;
            nCls   = 0;
            nToday = nTaskCnt;
            // Sort mode 2 also returns strDay, a '|'-separated list of entries that are later
            // compared with spec sequence numbers, and writes a count back into nToday. Passing
            // the local nToday by reference keeps that write out of the nTaskCnt field.
            strDay = tr_expert_process_sort(sPrmTaskArr, ref nToday, 2);
            index = index_start = 0;
            sTask = sPrmTaskArr[index];
            nfra = TrFuncs.LenX(strDay);
            // nfra counts back nToday entries from the end, taking 6 characters per entry.
            // Example: a 30-character strDay holds 5 entries, so with nToday 2, nfra = 30 / 6 - 2
            // = 3 and strWeek takes the 5 characters at offset 18. A result of 0 or less is
            // clamped to 0, which points strWeek at the first entry.
            nfra = nfra / 6 - nToday;

            if ( nfra <= 0 ) { nfra = 0; }

            TrFuncs.StrNCpy(ref strWeek, strDay.Substring(nfra * 6), 5);

            nCls = 0;

            // Empty pieces from leading, trailing or doubled separators are skipped, so nCls
            // counts only real clauses. The arrays have a slot per task, so all of them fit.
            string []arr = strDay.Split("|".ToCharArray());
            for ( i = 0 ; i < arr.Length ; i++)
            {
                if (arr[i].Length == 0) continue;

                tmpstr = arr[i];
                strClauseArr[nCls++] = tmpstr;
            }
            // tr_expert_week_chk receives the clause list with slot 0 holding the clause count and
            // slot 1 holding 1. After the call, intClauseCnt[i] is read as the limit for clause i,
            // and nFirstOrder as the limit on a group's total execution count.
            intClauseCnt[0] = nCls;
            intClauseCnt[1] = 1;

            nFirstOrder = tr_expert_week_chk(strClauseArr , intClauseCnt);
            while (true)
            {
                // Closes the current group and opens a new one. While nConCnt is still 0, as
                // before any task has been counted, the closing step reports nothing.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, strDivCd_Pre, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strWeek, 5) == 0)
                {

                    if (nConCnt != 0)
                    {
                        // Mode '2': a group total in nConCnt above nFirstOrder, or any clause
                        // before nfra that is over its own limit, sets cJunggyichk. That flag
                        // sends one group-level message below rather than one message per clause.
                        if (cSilsuleJudge == '2')
                        {
                            if (nConCnt > nFirstOrder)
                            {
                                cJunggyichk = 'Y';
                            }
                            ii = 0;
                            nRestNum = nfra;
                        }
                        else
                        {
                            // Mode '1': each clause from nfra to the end that is over its limit
                            // gets its own message naming that clause. cJunggyichk stays 'N' in
                            // this mode, so the group message below is not sent.
                            ii = nfra;
                            nRestNum = nCls;
                        }

                        for ( i = ii ;  i < nRestNum ; i++ )
                        {
                            if (intSpecCnt[i] > intClauseCnt[i])
                            {
                                if (cSilsuleJudge == '2') {
                                	cJunggyichk = 'Y';
                                } else {
	                                tr_expert_jrnae_msg_all(	
	                                    sPrmTaskArr, index_start, strClauseArr[i], strDivCd_Pre, "09070902", "X", '1');
                                }
                            }

                            // nSpecTotCnt counts how many clauses in the mode '2' range had any
                            // execution in this group.
                            if (cSilsuleJudge == '2' && intSpecCnt[i] != 0) {
                         		nSpecTotCnt = nSpecTotCnt + 1;
                            }
                        }

						// The group message carries "Y" when executions spread over more than one
						// clause in range, otherwise "X". For example, counts on clauses 0 and 2
						// give nSpecTotCnt 2 and therefore "Y".
						strCnt = "X";

                        if (cJunggyichk == 'Y') {
                        	if (nSpecTotCnt > 1) {
                        		strCnt = "Y";
                        	}
                            tr_expert_jrnae_msg_all(
                                sPrmTaskArr, index_start, "2", strDivCd_Pre, "09070902", strCnt, '1');
                        }
                    }

                    // The rule check comes after the close, so the last group is still reported
                    // before the loop ends.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

                    index_start = index;
                    TrFuncs.StrNCpy(ref strDivCd_Pre, sTask.sItem.cDivCd, 5);

                    nConCnt     = 0;

                    // Only the per-clause execution counters are reset here. The intClauseCnt
                    // limits stay the same for every group.
                    for( i = 0 ; i < intSpecCnt.Length ; i ++ ) {
                    	intSpecCnt[i]   = 0;
                    }

					nSpecTotCnt = 0;
                    cJunggyichk = 'N';

                    // Only a group that starts at the strWeek clause becomes mode '1'. Clearing
                    // strWeek stops later tasks of that clause from matching the boundary test
                    // again, so they stay in the current group.
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strWeek, 5) == 0)
                    {
                        strWeek         = "";
                        cSilsuleJudge   = '1';
                    }
                    else
                    {
                        cSilsuleJudge   = '2';
                    }
                }

                // Only tasks with a positive product of daily quantity and frequency are counted.
                // A zero or negative product leaves every total unchanged.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    if (sTask.sItem.fDdMqtyExecFreq > 1)
                    {
                        // Option "B" in the JT001 restriction lets a daily quantity of 2 pass
                        // without a message. cTimeJudge is cleared before each fetch, so only this
                        // item's lookup decides.
                        cTimeJudge  = 'N';
                        cCheck      = tr_expert_special_fetch(sTask, "JT001" , 'L' , ref strRestClause);

                        if (cCheck == 'Y')
                        {
                            cCheck = 'N';
                            foreach ( string item in strRestClause.Split( "/".ToCharArray() ) ) {
                                if ( item.Trim() == "B" ) {
                                    cTimeJudge = 'Y';
                                }
                            }
                        }

                        // For daily quantity: exactly 2 without option "B" gives message 09070901,
                        // and anything above 2 is capped whatever the option. A value of 2 with
                        // option "B" passes. Fractional values between 1 and 2 fall through both
                        // branches.
                        if (cTimeJudge != 'Y' && sTask.sItem.fDdMqtyExecFreq == 2)
                        {
                            tr_expert_jrnae_msg(sTask, "09070901", "X", '1');
                        }
                        else if (sTask.sItem.fDdMqtyExecFreq > 2)
                        {
                            // The task handed to the insert carries the capped quantity 2,
                            // together with code "B".
                            sTask.sItem.fDdMqtyExecFreq = 2;

                            tr_expert_jrnae_jojung_insert(sTask, "09070901", "B", "X");
                        }
                    }

                    // nConCnt sums execution frequency only, not quantity times frequency.
                    nConCnt = (int)(nConCnt + sTask.sItem.lMdcnExecFreq);

                    for (i = 0; i < nCls ; i++)
                    {
                        // Every clause entry whose first 5 characters match the task's spec
                        // sequence number is credited, so a clause listed twice in strDay is
                        // credited twice.
                        if ( TrFuncs.StrNCmp(strClauseArr[i], sTask.sItem.cSpecSeqNo, 5) == 0)
                        {
                            intSpecCnt[i] = (int)(intSpecCnt[i] + sTask.sItem.lMdcnExecFreq);
                        }
                    }
                }

                index ++;

                // Past the last task a default S_TASK is used. The loop relies on its rule number
                // failing the match, so the last group closes and the loop breaks.
                if ( index  >=  sPrmTaskArr.Length ) {
                    sTask    = new S_TASK();
                } else {
                    sTask    = sPrmTaskArr[index];
                }
            }
            return 0;
        }

        /// <summary>
        /// Totals quantity times frequency for three pairs of division codes across all tasks of
        /// the rule. It then walks the same tasks again, recording adjustments where a pair's total
        /// exceeds its limit and a message for every task when the existence check does not pass.
        /// Sort mode 3 orders the array first.
        /// </summary>
        private int tr_expert_check_0907100001(S_TASK [] sPropTaskArr)
        {
            char cCheck = 'X';
            double fHalf = 0;
            double fEvntPostAkpany = 0;
            double fPostPoiVmtpy = 0;

            int index, index_start;
            S_TASK    sTask, sTask_start;

            tr_expert_process_sort(sPropTaskArr, ref nTaskCnt, 3);

            index = index_start = 0;
            sTask    = sPropTaskArr[index];
            sTask_start = sPropTaskArr[index_start];
            sTask_start = sTask;
            index_start = index;
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;
                
                // The existence check runs on the first task and is repeated only while its result
                // is still 'X'. Once it returns anything else, that result applies to every task.
                if (cCheck == 'X')
                {
                    cCheck = tr_expert_sang_exists_check(sTask, "0907100001", "I", "X");
                }

                // Pass one adds each product into one of three totals chosen by division code.
                // Tasks with other codes add nothing.
                if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3501", 5) == 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3505", 5) == 0)
                {
                    fHalf += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                }
                else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3502", 5) == 0 ||
                         TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3506", 5) == 0)
                {
                    fEvntPostAkpany += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                }
                else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3503", 5) == 0 ||
                         TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3507", 5) == 0)
                {
                    fPostPoiVmtpy += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                }

                index ++;

                if ( index  >=  sPropTaskArr.Length ) {
                    sTask    = new S_TASK();
                } else {
                    sTask    = sPropTaskArr[index];
                }
            }

            // Pass two restarts at index 0. sTask_start stays the array's first task, so every
            // adjustment below is recorded against it, not against the task being visited.
            index = index_start = 0;
            sTask    = sPropTaskArr[index];
            sTask_start = sPropTaskArr[index_start];
            sTask_start = sTask;
            index_start = index;
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

                if (fHalf != 0 &&
                    (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3501", 5) == 0 ||
                     TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3505", 5) == 0))
                {
                    // The limits are above 1 for the first pair, above 2 for the second and above
                    // 5 for the third. An adjustment is inserted once for each task of an
                    // over-limit pair, so a total of 3 split over two tasks of the first pair
                    // inserts 09071001 twice.
                    if (fHalf > 1) {
                        tr_expert_jrnae_jojung_insert(sTask_start, "09071001", "B", "X");
                    }
                }
                else if (fEvntPostAkpany != 0 &&
                         (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3502", 5) == 0 ||
                          TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3506", 5) == 0))
                {
                    if (fEvntPostAkpany > 2) {
                        tr_expert_jrnae_jojung_insert(sTask_start, "09071003", "B", "X");
                    }
                }
                else if (fPostPoiVmtpy > 5 &&
                         (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3503", 5) == 0 ||
                          TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R3507", 5) == 0))
                {
                    tr_expert_jrnae_jojung_insert(sTask_start, "09071002", "B", "X");
                }

                // When the existence check did not give 'Y', every task of the rule gets message
                // 09071004, whatever the totals.
                if (cCheck != 'Y')
                {
                    tr_expert_jrnae_msg(sTask, "09071004", "X", '1');
                }

                index ++;

                if ( index  >=  sPropTaskArr.Length ) {
                    sTask    = new S_TASK();
                } else {
                    sTask    = sPropTaskArr[index];
                }
            }
            return 0;
        }

        /// <summary>
        /// Within each spec-sequence group of clause class '1', sums quantity times frequency for
        /// codes R4370, R4371 and R4373 and checks them against the looked-up allowance fPostEofpy.
        /// Groups close on a change of rule or spec sequence. sTask_nxt and index_nxt mark the
        /// group's first task, which is used for group messages and as the start of a second walk
        /// over the group.
        /// </summary>
        private int tr_expert_check_0907110001(S_TASK [] sPropTaskArr)
        {

            double fPostPoiPostMtpy = 0;
            double fSunpy = 0;
            double fEvntAkpany = 0;
            double fPostPoiVmtpy = 0;
            double fPostAmtpy = 0;
            double fPostEofpy = 0;
            char cClause = 'X';

            S_TASK sTask;
            S_TASK sTask_nxt;

            int index, index_nxt;

            string strSpecNo = "".PadRight(5);

            // Sort mode 1 runs only when cIsSort is 'Y'. Otherwise the array must already have the
            // rule's tasks first, with equal spec sequences next to each other, for the grouping
            // to hold.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPropTaskArr, ref nTaskCnt, 1);
            }

            index_nxt = index = 0;
            sTask    = sPropTaskArr[index];
            sTask_nxt = sPropTaskArr[index_nxt];
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecNo, 5) != 0)
                {
                    // A group whose first task has code R4370 is judged only on fSunpy. A total
                    // above 1 gives message 09071109 on that first task.
                    if (TrFuncs.StrNCmp(sTask_nxt.sItem.cDivCd, "R4370", 5) == 0)
                    {
                        if (fSunpy > 1)
                        {
                            tr_expert_jrnae_msg(sTask_nxt, "09071109", "X", '1');
                        }
                    }
                    else
                    {
                        // The second walk runs when the R4371 and R4373 totals are both non-zero,
                        // and either the R4371 total exceeds 1 or the R4373 total exceeds
                        // fPostEofpy, or fPostEofpy is 0.
                        if (fPostPoiVmtpy != 0 && fPostAmtpy != 0)
                        {
                            if (fPostPoiVmtpy > 1 ||
                                (fPostAmtpy > fPostEofpy || (fPostAmtpy != 0  && fPostEofpy == 0)))
                            {
                                // fPostPoiVmtpy is rebuilt as a running total while the group is
                                // walked again from its first task. The walk stops at the array
                                // end, at a new rule or at a new spec sequence.
                                fPostPoiVmtpy = 0;
                                while (true)
                                {
                                    double fPostPoiPostMtpy_tmp;

                                    fPostPoiPostMtpy_tmp = sTask_nxt.sItem.fDdMqtyExecFreq * sTask_nxt.sItem.lMdcnExecFreq;
                                    if (fPostPoiPostMtpy_tmp > 0)
                                    {
                                        if (TrFuncs.StrNCmp(sTask_nxt.sItem.cDivCd, "R4373", 5) == 0)
                                        {
                                            if (fPostEofpy == 0)
                                            {
                                                // Each positive R4373 task gets 09071107 when the
                                                // allowance is 0, or 09071104 when the group's R4373
                                                // total exceeds the allowance.
                                                tr_expert_jrnae_msg(sTask_nxt, "09071107", "X", '1');
                                            }
                                            else if (fPostAmtpy > fPostEofpy)
                                            {
                                                tr_expert_jrnae_msg(sTask_nxt, "09071104", "X", '1');
                                            }
                                        }
                                        else if (TrFuncs.StrNCmp(sTask_nxt.sItem.cDivCd, "R4371", 5) == 0)
                                        {
                                            fPostPoiVmtpy += fPostPoiPostMtpy_tmp;

                                            if (fPostPoiVmtpy > 1)
                                            {
                                                // Only the first unit of R4371 is allowed. Example
                                                // with three R4371 tasks of 1 each: a running total
                                                // of 1 passes. A total of 2 leaves an excess of 1,
                                                // not above the task's own 1, so adjustment 09071105
                                                // is inserted. A total of 3 leaves an excess of 2,
                                                // which is above it, so that task's frequency is set
                                                // to 0 instead.
                                                fPostPoiPostMtpy = fPostPoiVmtpy - 1;
                                                if (fPostPoiPostMtpy > fPostPoiPostMtpy_tmp) {
                                                    sTask_nxt.sItem.lMdcnExecFreq = 0 ;
                                                } else {
                                                    tr_expert_jrnae_jojung_insert(sTask_nxt, "09071105", "B", "X");
                                                }
                                            }
                                        }
                                    }

                                    index_nxt ++;

                                    if ( index_nxt  >=  sPropTaskArr.Length ) {
                                        break;
                                    } else {
                                        sTask_nxt    = sPropTaskArr[index_nxt];
                                    }

                                    if (TrFuncs.StrNCmp(sTask_nxt.cRuleNo, strRuleNum, 10) != 0) {
                                        break;
                                    }

                                    if (TrFuncs.StrNCmp(sTask_nxt.sItem.cSpecSeqNo, strSpecNo, 5) == 0) {
                                       continue;
                                    }
                                    else
                                    {
                                        break;
                                    }

                                } // while (true)

                            }
                        }

                        // fPostPoiVmtpy holds the group's R4371 total here, whether or not the
                        // walk ran. 09071103 covers an R4373 total above 1 with no R4371. 09071102
                        // covers an R4371 total above 1 with no R4373 and a non-zero allowance.
                        if ( ( fPostPoiVmtpy == 0 && fPostAmtpy > 1  ) ||
                             ( fPostAmtpy == 0 && fPostPoiVmtpy > 1 && (fPostEofpy != 0)))
                        {
                            tr_expert_jrnae_msg_all(sPropTaskArr, index_nxt, strSpecNo, "ALL",
                                (fPostPoiVmtpy != 0 ? "09071102" : "09071103"), "X", '1');
                        }
                        else if (fPostAmtpy == 0 && fPostPoiVmtpy > 1 && fPostEofpy < 1)
                        {
                            // This branch is reached only when fPostEofpy is 0, because a non-zero
                            // allowance with the same totals is caught by the branch above. It
                            // gives 09071106 for an R4371 total above 1 with no R4373 and no
                            // allowance.
                            tr_expert_jrnae_msg_all(sPropTaskArr, index_nxt, strSpecNo, "ALL",
                                "09071106", "X", '1');
                        }
                    }

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

                    // The new group's first task and index are kept for the messages and for the
                    // second walk when this group closes.
                    sTask_nxt = sTask;
                    index_nxt = index;

                    TrFuncs.StrNCpy(ref strSpecNo, sTask.sItem.cSpecSeqNo, 5);

                    fPostPoiPostMtpy = fSunpy             =
                    fEvntAkpany      = fPostPoiVmtpy      = fPostAmtpy         =
                    fPostEofpy
                                                = 0;

                    // Only clause class '1' fetches the two looked-up values and tallies tasks.
                    // For any other class every total stays 0, so closing that group reports
                    // nothing.
                    cClause = tr_Expert_ge_clause_cls(strSpecNo);

                    if (cClause == '1')
                    {
                        fEvntAkpany = tr_expert_sunhaeng_exists(sTask, "0907110001", "X", "Y");
                        fPostEofpy  = tr_expert_sunhaeng_exists(sTask, "0907110002", "X", "A");
                    }
                }

                fPostPoiPostMtpy = sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;

                if (fPostPoiPostMtpy > 0 && cClause == '1')
                {
                    // In a class '1' group, a positive task is tallied by its code when either
                    // looked-up value is non-zero. When both are 0, each positive task gets
                    // message 09071101 and nothing is tallied.
                    if (fEvntAkpany != 0 || fPostEofpy != 0)
                    {
                        if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R4371", 5) == 0)
                        {
                            fPostPoiVmtpy += fPostPoiPostMtpy;
                        }
                        if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R4373", 5) == 0)
                        {
                            fPostAmtpy += fPostPoiPostMtpy;
                        }
                        if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "R4370", 5) == 0)
                        {
                            fSunpy += fPostPoiPostMtpy;
                        }
                    }
                    else
                    {
                        tr_expert_jrnae_msg(sTask, "09071101", "X", '1');
                    }
                }

                index ++;

                if ( index  >=  sPropTaskArr.Length ) {
                    sTask    = new S_TASK();
                } else {
                    sTask    = sPropTaskArr[index];
                }
            }
            return 0;
        }

        /// <summary>
        /// Records message 09071110 for each task with a positive quantity times frequency whose
        /// spec sequence has a non-zero value from tr_expert_sunhaeng_exists. cCheck holds that
        /// value as a double and is fetched once for each run of equal spec sequence numbers.
        /// </summary>
        private int tr_expert_check_0907110002(S_TASK [] sPropTaskArr)
        {
            double cCheck = 0;

            int index, index_nxt;
            S_TASK sTask;

            string strSpecNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPropTaskArr, ref nTaskCnt, 1);
            }

            index = index_nxt = 0;
            sTask = sPropTaskArr[index];
            sTask    = sPropTaskArr[index_nxt];
            while (true)
            {
                // The first task fetches a value only if its spec sequence differs from the five
                // spaces that strSpecNo starts with. Otherwise cCheck stays 0 for that run.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecNo, sTask.sItem.cSpecSeqNo, 5);
                    cCheck = tr_expert_sunhaeng_exists(sTask, "0907110003", "X", "Y");
                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0 && cCheck != 0)
                {
                    tr_expert_jrnae_msg(sTask, "09071110", "X", '1');
                }
                index ++;

                if ( index  >=  sPropTaskArr.Length ) {
                    break;
                } else {
                    sTask    = sPropTaskArr[index];
                }
                // The rule is checked only after advancing, so the task at index 0 is processed
                // without a rule check. At the array end the loop breaks directly, without using a
                // default task.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }

        /// <summary>
        /// Groups tasks by rule, spec sequence and division code. For spec sequences of clause
        /// class '1', a looked-up value fMix decides each positive task: 0 gives message 09071201,
        /// otherwise the product is added to fCount. A group total above 1 gives 09071202 for the
        /// whole group.
        /// </summary>
        private int tr_expert_check_0907120001(S_TASK[] sPropTaskArr)
        {
            double fMix = 0;
            double fCount = 0;

            int kk;
            int index, index_nxt;
            S_TASK sTask;

            string strSpecNo = "".PadRight(5);
            string strDivCd_Pre = "";

            fCount = 0;

            tr_expert_process_sort(sPropTaskArr, ref nTaskCnt, 1);


            index_nxt = index = 0;
            sTask = sPropTaskArr[index];
            sTask = sPropTaskArr[index_nxt];
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, strDivCd_Pre, 5) != 0)
                {
                    // Example: two tasks of 1 each with a non-zero fMix give fCount 2, which is
                    // above 1, so 09071202 is recorded for the group starting at index_nxt.
                    if (fCount > 1)
                    {
                        tr_expert_jrnae_msg_all(sPropTaskArr, index_nxt, strSpecNo, strDivCd_Pre, "09071202", "X", '1');
                    }

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

                    index_nxt = index;
                    fCount = 0;
                    TrFuncs.StrNCpy(ref strDivCd_Pre, sTask.sItem.cDivCd, 5);

                    // fMix is refreshed only when the spec sequence changes, so a division-code
                    // change within the same spec sequence keeps it. The value 999 marks a spec
                    // sequence outside clause class '1', and its tasks are skipped.
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strSpecNo, sTask.sItem.cSpecSeqNo, 5);
                        fMix = 999;
                        // kk is an int that holds the returned character, so the comparison with
                        // '1' is made on character codes.
                        kk = tr_Expert_ge_clause_cls(strSpecNo);

                        if (kk == '1')
                        {
                            fMix = tr_expert_sunhaeng_exists(sTask, "0907120001", "X", "Y");
                        }
                    }
                }

                double fMix_tmp;

                fMix_tmp = sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                if (fMix_tmp > 0 && fMix != 999)
                {
                    if (fMix == 0)
                    {
                        tr_expert_jrnae_msg(sTask, "09071201", "X", '1');
                    }
                    else
                    {
                        fCount += fMix_tmp;
                    }
                }

                index ++;
                if ( index  >=  sPropTaskArr.Length ) {
                    sTask    = new S_TASK();
                } else {
                    sTask    = sPropTaskArr[index];
                }

            }

            return 0;
        }

        /// <summary>
        /// Groups tasks by rule, spec sequence and division code and fetches four values for every
        /// group. Each task is checked against the existence result and a limit of 4. In groups
        /// with a positive fPwst1_pwsttgokpy_03, tasks also add their product to fOpTcnt for a
        /// group-level comparison at close.
        /// </summary>
        private int tr_expert_check_0907140001(S_TASK[] sPropTaskArr)
        {
            char cSangExists            = 'N';
            double fPwstTcntpy_02                 = 0;
            double fPwst1_pwsttgokpy_03                 = 0;
            double fPwst2_pwsttgokpy_04                 = 0;
            double fOpTcnt              = 0;

            int index, index_nxt;

            S_TASK sTask;
            string strSpecNo = "".PadRight(5);
            string strDivCd_Pre = "";

            fOpTcnt = 0;
            tr_expert_process_sort(sPropTaskArr, ref nTaskCnt, 1);

            index_nxt = index = 0;

            sTask = sPropTaskArr[index];
            sTask = sPropTaskArr[index_nxt];
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, strDivCd_Pre, 5) != 0)
                {
                    if (fOpTcnt != 0)
                    {
                        if (fPwst2_pwsttgokpy_04 > 0) {
                            // With a positive fPwst2_pwsttgokpy_04, fPwst1_pwsttgokpy_03 must
                            // reach twice the remainder. For example, fOpTcnt 3 and
                            // fPwst2_pwsttgokpy_04 1 give (3 - 1) * 2 = 4, so a value of 3 records
                            // 09071401. Otherwise, a value of at least twice fOpTcnt records
                            // 09071402, for example 6 against 3.
                            if (fPwst1_pwsttgokpy_03 < ( fOpTcnt - fPwst2_pwsttgokpy_04 ) * 2 )
                            {
                                tr_expert_jrnae_apit_rtn(sPropTaskArr, index_nxt, strSpecNo, strDivCd_Pre, "A", 0,
                                    "09071401", "B", "X");
                            }
                        }
                        else if (fPwst1_pwsttgokpy_03 >= fOpTcnt * 2)
                        {
                            tr_expert_jrnae_apit_rtn(sPropTaskArr, index_nxt, strSpecNo, strDivCd_Pre, "A", 0,
                                "09071402", "B", "X");
                        }
                    }

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

                    fOpTcnt = 0;
                    index_nxt = index;

                    TrFuncs.StrNCpy(ref strSpecNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strDivCd_Pre, sTask.sItem.cDivCd, 5);

                    // All four values are fetched again at every group boundary, including a
                    // division change within the same spec sequence.
                    cSangExists = tr_expert_sang_exists_check(sTask, "0907140001", "I", "X");
                    fPwstTcntpy_02 = tr_expert_sunhaeng_exists(sTask, "0907140001", "X", "A");
                    fPwst1_pwsttgokpy_03 = tr_expert_sunhaeng_exists(sTask, "0907140002", "X", "A");
                    fPwst2_pwsttgokpy_04 = tr_expert_sunhaeng_exists(sTask, "0907140003", "X", "A");

                    // A positive fPwstTcntpy_02 ends the whole check here, before the new group's
                    // tasks are visited, so no later group is examined.
                    if (fPwstTcntpy_02 > 0) break;
                }

                // Every task is checked here, whatever its quantity. A result other than 'Y' from
                // the existence check inserts adjustment 09071403. Otherwise, either fetched value
                // above 4 gives message 09071401.
                if (cSangExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, "09071403", "B", "X");
                }
                else if (fPwst1_pwsttgokpy_03 > 4 || fPwst2_pwsttgokpy_04 > 4)
                {
                    tr_expert_jrnae_msg(sTask, "09071401", "X", '1');
                }

                // fOpTcnt grows only in groups where fPwst1_pwsttgokpy_03 is positive, so the
                // close step skips all other groups.
                if (fPwst1_pwsttgokpy_03 > 0)
                {
                    fOpTcnt += (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                }
                index ++;

                if ( index  >=  sPropTaskArr.Length ) {
                    sTask    = new S_TASK();
                } else {
                    sTask    = sPropTaskArr[index];
                }
            }

            return 0;
        }

        /// <summary>
        /// For spec sequences outside clause class '1', each division-code family needs its own
        /// existence result. A positive task whose family result is 'N' gets that family's message,
        /// and a code outside every family gets 09080102. The seven results are fetched once for
        /// each run of equal spec sequence numbers.
        /// </summary>
        private int tr_expert_check_0908010001(S_TASK[] sPrmTaskArr)
        {
            char cH3ttY         = 'N';
            char cH6ttY         = 'N';
            char cH8ttY         = 'N';
            char cH9ttY         = 'N';
            char cHatt1Y        = 'N';
            char cHatt2Y        = 'N';
            char cHatt3Y        = 'N';
            
            char cClauseCls     = 'X';

            int index, index_nxt;

            S_TASK sTask;

            string strSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            index = index_nxt = 0;

            sTask = sPrmTaskArr[index];
            sTask    = sPrmTaskArr[index_nxt];
            while (true)
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    cClauseCls      = tr_Expert_ge_clause_cls(strSpecSeqNo);

                    cH3ttY          = tr_expert_sang_exists_check(sTask, "0908010001", "I", "X");

                    // cH9ttY is fetched only when cH3ttY is 'N', which is also the only case in
                    // which it is read below. A value left from an earlier spec sequence is
                    // therefore never used.
                    if (cH3ttY == 'N')
                    {
                        cH9ttY = tr_expert_sang_exists_check(sTask, "0908010002", "I", "X");
                    }

                    cH6ttY = tr_expert_sang_exists_check(sTask, "0908010003", "I", "X");
                    cH8ttY = tr_expert_sang_exists_check(sTask, "0908010004", "I", "X");
                    cHatt1Y = tr_expert_sang_exists_check(sTask, "0908010005", "I", "X");
                    cHatt2Y = tr_expert_sang_exists_check(sTask, "0908010006", "I", "X");
                    cHatt3Y = tr_expert_sang_exists_check(sTask, "0908010007", "I", "X");
                }

                // Each test compares with 'N' exactly, so any other result from the existence
                // check, not only 'Y', suppresses the message.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0 && cClauseCls != '1')
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0210", 5) == 0)
                    {
                        // N0210 chooses between two messages by cH9ttY: 09080108 when it is 'Y',
                        // otherwise 09080101.
                        if (cH3ttY == 'N')
                        {
                            tr_expert_jrnae_msg(sTask, cH9ttY == 'Y' ? "09080108" : "09080101", "X", '1');
                        }
                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0911", 5) == 0 ||
                             TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0912", 5) == 0)
                    {
                        if (cH6ttY == 'N')
                        {
                            tr_expert_jrnae_msg(sTask, "09080104", "X", '1');
                        }
                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "S5571", 5) == 0 ||
                             TrFuncs.StrNCmp(sTask.sItem.cDivCd, "S5572", 5) == 0)
                    {
                        if (cH8ttY == 'N')
                        {
                            tr_expert_jrnae_msg(sTask, "09080103", "X", '1');
                        }
                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0844", 5) == 0)
                    {
                        if (cHatt1Y == 'N')
                        {
                            tr_expert_jrnae_msg(sTask, "09080105", "X", '1');
                        }

                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0843", 5) == 0)
                    {
                        if (cHatt2Y == 'N')
                        {
                            tr_expert_jrnae_msg(sTask, "09080106", "X", '1');
                        }
                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0841", 5) == 0 ||
                             TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0842", 5) == 0)
                    {
                        if (cHatt3Y == 'N')
                        {
                            tr_expert_jrnae_msg(sTask, "09080107", "X", '1');
                        }
                    }
                    else
                    {
                        tr_expert_jrnae_msg(sTask, "09080102", "X", '1');
                    }
                }

                index ++;

                if ( index  >=  sPrmTaskArr.Length ) {
                    break;
                } else {
                    sTask    = sPrmTaskArr[index];
                }

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }

        /// <summary>
        /// Counts execution frequency per spec sequence and division code, starting the count from
        /// a looked-up value, and compares it with a day count from tr_Expert_ge_inoutday. When the
        /// day count is above 1, a group whose count exceeds it gets one message for its spec
        /// sequence. When the day count is 1 or less, each counted task has its frequency set to 0
        /// and an adjustment inserted.
        /// </summary>
        private int tr_expert_check_0909010001(S_TASK[] sPrmTaskArr)
        {
            double fTimejyogun = 0;
            string strErrorCode;
            int  FromDate = 0;

            int index, index_nxt;
            S_TASK sTask;

            string strSpecNo = "".PadRight(5);
            string strDivCd_Pre = "";

            strErrorCode = "";
            int fCountWeek = 0 ;
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            index_nxt = index = 0;

            sTask = sPrmTaskArr[index];
            sTask = sPrmTaskArr[index_nxt];
            // The message code is built from two pieces of strRuleNum taken by MidX. The
            // adjustment below builds its code differently, from the trimmed rule number through
            // RMidX.
            strErrorCode = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, strDivCd_Pre, 5) != 0)
                {
                    // Example: a looked-up 2, a day count of 3 and two tasks of frequency 1 give 2
                    // + 1 + 1 = 4 > 3, so the message is recorded. No message is possible while
                    // the day count is 1 or less.
                    if (FromDate > 1)
                    {
                        if (fCountWeek > FromDate ) {
                        	tr_expert_jrnae_msg_all(sPrmTaskArr, index_nxt, strSpecNo,  "ALL",
                            	strErrorCode, "X", '1');
                        }
                    }

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

                    TrFuncs.StrNCpy(ref strDivCd_Pre, sTask.sItem.cDivCd, 5);

                    index_nxt = index;
                    if (TrFuncs.StrNCmp(strSpecNo, sTask.sItem.cSpecSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strSpecNo, sTask.sItem.cSpecSeqNo, 5);

                        fTimejyogun = tr_expert_sunhaeng_exists(sTask, strRuleNum, "X", "T");

                        FromDate = tr_Expert_ge_inoutday(strSpecNo);

                    }

                    // The count restarts from the truncated looked-up value at every group,
                    // including a division change within the same spec sequence. fTimejyogun and
                    // FromDate carry over from the first group of that spec sequence.
                    fCountWeek = (int)fTimejyogun;
                }

                double fTimejyogun_tmp;
                fTimejyogun_tmp = sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;

                // Tasks are counted only when the looked-up value is non-zero, so a spec sequence
                // whose value is 0 triggers neither finding.
                if (fTimejyogun_tmp > 0 && fTimejyogun != 0)
                {
                    fCountWeek = fCountWeek + (int)sTask.sItem.lMdcnExecFreq;
                    // The frequency is set to 0 on sTask after it has been added to fCountWeek and
                    // before the task is passed to the insert.
                    if (FromDate <= 1)
                    {
                        sTask.sItem.lMdcnExecFreq = 0;
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.RMidX(strRuleNum.Trim(), 1, 2), "B", "X");
                    }
                }

                index ++;

                if ( index  >=  sPrmTaskArr.Length ) {
                    sTask    = new S_TASK();
                } else {
                    sTask    = sPrmTaskArr[index];
                }
            }
            return 0;
        }

        /// <summary>
        /// Records the rule's own message code for each task with a positive quantity times
        /// frequency whose spec sequence has a non-zero looked-up value. The value is fetched once
        /// for each run of equal spec sequence numbers.
        /// </summary>
        private int tr_expert_check_0909020001(S_TASK[] sPrmTaskArr)
        {
            double fTimejyogun = 0;
            string strErrorCode;

            S_TASK sTask;
            int index, index_nxt;

            string strSpecNo = "".PadRight(5);

            strErrorCode = "";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            index_nxt = index = 0;

            sTask = sPrmTaskArr[index];

            sTask    = sPrmTaskArr[index_nxt];
            strErrorCode = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);
            while (true)
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecNo, sTask.sItem.cSpecSeqNo, 5);

                    // The rule number itself is the lookup key, with option "Y".
                    fTimejyogun = tr_expert_sunhaeng_exists(sTask, strRuleNum, "X", "Y");
                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0 && fTimejyogun != 0)
                {
                    tr_expert_jrnae_msg(sTask, strErrorCode, "X", '1');
                }

                index ++;

                if ( index  >=  sPrmTaskArr.Length ) {
                    break;
                } else {
                    sTask    = sPrmTaskArr[index];
                }

                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }

        /// <summary>
        /// Follows the same walk as the check above. Each positive task in a spec sequence with a
        /// non-zero value from tr_expert_sunhaeng_exists, keyed by strRuleNum with option "Y", gets
        /// the message code built from strRuleNum.
        /// </summary>
        private int tr_expert_check_0909030001(S_TASK[] sPrmTaskArr)
        {
            double fTimejyogun = 0;
            string strErrorCode;

            S_TASK sTask;
            int index, index_nxt;

            string strSpecNo = "".PadRight(5);

            strErrorCode = "";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            index_nxt = index = 0;

            sTask = sPrmTaskArr[index];

            sTask    = sPrmTaskArr[index_nxt];
            strErrorCode = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);
            while (true)
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecNo, sTask.sItem.cSpecSeqNo, 5);

                    fTimejyogun = tr_expert_sunhaeng_exists(sTask, strRuleNum, "X", "Y");
                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0 && fTimejyogun != 0)
                {
                    tr_expert_jrnae_msg(sTask, strErrorCode, "X", '1');
                }

                index ++;

                if ( index  >=  sPrmTaskArr.Length ) {
                    break;
                } else {
                    sTask    = sPrmTaskArr[index];
                }

                // The walk ends at the array end or at the first later task of another rule. The
                // task at index 0 is never tested against the rule.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }

        /// <summary>
        /// Per spec sequence, adds the execution frequency of positive tasks to fFromPoiVmtpy and
        /// compares that sum plus the looked-up fSameM with the day count from
        /// tr_Expert_ge_inoutday. An excess records a group-wide result through
        /// tr_expert_jrnae_apit_rtn, with a code built from part of strRuleNum and
        /// CONST_STR_PREC_01.
        /// </summary>
        private int tr_expert_check_0909040001(S_TASK[] sPrmTaskArr)
        {
            int nTimejyogun = 0;

            double fFromPoiVmtpy = 0;
            double fSameM    = 0;

            S_TASK sTask;
            int index, index_nxt;

            string strSpecNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            index_nxt = index = 0;

            sTask = sPrmTaskArr[index];
            sTask    = sPrmTaskArr[index_nxt];

            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 || 
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecNo, 5) != 0)
                {
                    // Both parts must be non-zero. Example: fSameM 1 and frequencies 2 and 1 give
                    // 1 + 3 = 4, above a day count of 3, so the result is recorded. With fSameM 0
                    // nothing is recorded, however large the frequency sum.
                    if (fFromPoiVmtpy != 0 && fSameM != 0)
                    {
                        if ( (fFromPoiVmtpy + fSameM) > nTimejyogun )
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, index_nxt, strSpecNo, "ALL", "A", 0,
                                TrFuncs.MidX(strRuleNum, 1, 6) + CONST_STR_PREC_01 , "B", "X");
                        }
                    }

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

                    index_nxt = index;
                    // Groups split only on spec sequence, and a rule change breaks above, so this
                    // branch runs for every new group and clears the sum.
                    if (TrFuncs.StrNCmp(strSpecNo, sTask.sItem.cSpecSeqNo, 5) != 0)
                    {
                        fFromPoiVmtpy = 0;
                        TrFuncs.StrNCpy(ref strSpecNo, sTask.sItem.cSpecSeqNo, 5);

                        fSameM = tr_expert_sunhaeng_exists(sTask, strRuleNum, "X", "T");

                        nTimejyogun = tr_Expert_ge_inoutday(strSpecNo);
                    }
                }
                
                // The frequency is added, not the product; the product only decides whether the
                // task counts.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    fFromPoiVmtpy += sTask.sItem.lMdcnExecFreq;
                }

                index ++;

                if ( index  >=  sPrmTaskArr.Length ) {
                    sTask    = new S_TASK();
                } else {
                    sTask    = sPrmTaskArr[index];
                }

            }
            return 0;
        }

        /// <summary>
        /// Per spec sequence, starts a counter at the truncated looked-up value fSameM and adds the
        /// execution frequency of each positive task. A group-wide result is recorded when the
        /// counter exceeds the day count from tr_Expert_ge_inoutday.
        /// </summary>
        private int tr_expert_check_0909050001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;

            int index, index_nxt;

            string strSpecSeqNo = "".PadRight(5);
            string strDivCdPre = "";

            int nFromPoiVmtpy;

            int nTimejyogun = 0;
            double fSameM = 0;

            string strErrorCode = "";

            nFromPoiVmtpy = 0;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            index_nxt = index = 0;

            sTask = sPrmTaskArr[index];

            sTask    = sPrmTaskArr[index_nxt];
            strErrorCode = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    // Before the first group, both the counter and nTimejyogun are 0, so the first
                    // close records nothing.
                    if (nFromPoiVmtpy > nTimejyogun)
                    {
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, index_nxt, strSpecSeqNo, "ALL", "A", 0,
                            strErrorCode, "B", "X");
                    }

                    strErrorCode = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

                    TrFuncs.StrNCpy(ref strDivCdPre, sTask.sItem.cDivCd, 5);

                    index_nxt = index;
                    if (TrFuncs.StrNCmp(strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                        fSameM = tr_expert_sunhaeng_exists(sTask, strRuleNum, "X", "T");

                        nTimejyogun = tr_Expert_ge_inoutday(strSpecSeqNo);
                    }
                    // Counting continues only from a non-zero start. A looked-up value below 1
                    // truncates to 0, and the test below then keeps the counter at 0 for the whole
                    // group. Example: fSameM 1 and frequencies 1 and 1 give 3, above a day count
                    // of 2.
                    nFromPoiVmtpy = (int)fSameM;
                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0 && nFromPoiVmtpy != 0)
                {
                    nFromPoiVmtpy = nFromPoiVmtpy + (int)sTask.sItem.lMdcnExecFreq;
                }

                index ++;

                if ( index  >=  sPrmTaskArr.Length ) {
                    sTask    = new S_TASK();
                } else {
                    sTask    = sPrmTaskArr[index];
                }
            }

            return 0;
        }
    }
}
