/*
 * Rule checks of the partial class clsBizCheckSpecial. Each check scans an S_TASK array for one
 * rule number and reports findings through tr_expert_jrnae_msg, tr_expert_jrnae_msg_all or
 * tr_expert_jrnae_jojung_insert. Nearly all checks first call tr_expert_process_sort when cIsSort
 * is 'Y'. They then walk from index 0 and group adjacent rows by spec sequence number (first five
 * characters), often also by div code (first nine). Most stop at the first row whose first ten
 * rule-number characters differ from strRuleNum. Counts are sums of lMdcnExecFreq over rows whose
 * daily quantity times frequency is positive, compared with day counts looked up per spec. Every
 * method reads sPrmTaskArr[0] before anything else, so the array must not be empty, and every
 * method returns 0.
 */
using System;
using System.Windows.Forms;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        //---------------------------------------------------------------------
        // 다빈도 약남용
        //---------------------------------------------------------------------      
        private int tr_expert_check_1005050001(S_TASK[] sPrmTaskArr)
        {
            // Every row in the rule's run gets the gwamokno1 message. When the spec sequence
            // number changes, tr_expert_sunhaeng_exists is called with divcd for that spec's first
            // row before the row is messaged. The scan ends at the array end, or at the first
            // later row whose rule number differs from strRuleNum.
            S_TASK psTask;							/* pointer to task array */
            int nIdx, nIdxP;
            // Five spaces, so the first row counts as a new spec unless its own first five
            // characters compare equal to five spaces.
            string sOldSpecSeqNo = "".PadRight(5);
            string gwamokno1, divcd;
            psTask = sPrmTaskArr[nIdxP = nIdx = 0];
            //==========================================================================
            gwamokno1 = TrFuncs.MidX(psTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            // Both codes are built from the row at index 0 before any sort. Each takes the piece
            // of the rule number that TrFuncs.MidX(…, 1, 6) returns; gwamokno1 appends
            // CONST_STR_PREC_01 and divcd appends "0001".
            divcd = TrFuncs.MidX(psTask.cRuleNo, 1, 6) + "0001";
            //==========================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            // Index 0 is read again after the sort, so the walk starts from the first row of the
            // array's current order.
            psTask = sPrmTaskArr[nIdxP = nIdx = 0];
            while (true)
            {
                // Only adjacent rows sharing their first five spec characters form one group, so a
                // spec split by other rows is treated as two specs.
                if (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, sOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);
                    tr_expert_sunhaeng_exists(psTask, divcd, "X", "Y");
                }

                //==========================================================================
                tr_expert_jrnae_msg(psTask, gwamokno1, "X", '1');

                // The starting row is never compared with strRuleNum. Only rows after it can end
                // the scan early.
                if (++nIdx >= sPrmTaskArr.Length)
                    break;

                psTask = sPrmTaskArr[nIdx];
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                    break;

                //==========================================================================
            }
            return (0);
        }

        //---------------------------------------------------------------------
        // PIH-C의존형 다약제사용
        //---------------------------------------------------------------------
        private int tr_expert_check_1101010001(S_TASK[] sPrmTaskArr)
        {
            // Rows are grouped by rule number, spec sequence number and div code. Each group's
            // counted frequencies are compared with nDays_trt of its spec. When the sum is larger
            // and tr_expert_spl_chk gave 0, the whole group is reported from its first index with
            // 11010101 or 11010102, chosen by fgSpeSW and specCSW.
            Int32 nDays_inout = 0;                   /* 입원일수 */
            Int32 nDays_trt = 0;                    /* 진료일수 */
            Int32 nDays_plus = 0;                   /* 중복일수 */
            Int32 nResult = 0;
            char fgSpeSW = 'N';
            char specCSW = 'N';
            S_TASK psTask;                          /* pointer to task array */
            S_TASK psTaskP;                         /* pointer to task array */
            Int32 nIdx, nIdxP;
            string oldSpecSeqNo = "".PadRight(5);
            string oldDivCd = "";

            nDays_plus = 0;
            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            // psTaskP and nIdxP mark the current group's first row. The flush uses nIdxP, and the
            // look-ahead below returns to both.
            psTaskP = psTask = sPrmTaskArr[nIdxP = nIdx = 0];

            // 한방인 경우 체크 PASS.
            if (3 == TrPublic.loginInfo.iUseGubun) return (0);

            // The early return for iUseGubun 3 comes after the sort, so the array is still
            // reordered when the check is skipped.
            while (true)
            {
                // A group ends when any of the three keys changes. Past the array end a new empty
                // S_TASK is used, and the loop relies on its rule number not matching, so the last
                // group is flushed here before the break. On the first row nDays_plus and
                // nDays_trt are both 0, so the empty starting group raises nothing.
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(psTask.sItem.cDivCd, oldDivCd, 9) != 0)
                {
                    //==================================================================================
                    // check old task, alarm with old task
                    if ((nDays_plus > nDays_trt) && (nResult == 0))
                    {
                        // fgSpeSW 'N' selects 11010101. Any other fgSpeSW leads to 11010102, and
                        // only while specCSW is 'N'. Example: frequencies 2, 3 and 1 with
                        // nDays_trt 5 give nDays_plus 6, which is greater than 5, so the group is
                        // reported if nResult is 0.
                        if (fgSpeSW == 'N')
                            tr_expert_jrnae_msg_all(sPrmTaskArr, nIdxP, oldSpecSeqNo, oldDivCd,
                                                    "11010101", "X", '1');
                        else if (specCSW == 'N')
                            tr_expert_jrnae_msg_all(sPrmTaskArr, nIdxP, oldSpecSeqNo, oldDivCd,
                                                    "11010102", "X", '1');
                    }
                    //==================================================================================
                    if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    //==================================================================================
                    TrFuncs.StrNCpy(ref oldDivCd, psTask.sItem.cDivCd, 9);
                    // The count restarts for every div-code group. A spec with two div codes is
                    // judged per div code, against the same day counts.
                    nDays_plus = 0;
                    psTaskP = psTask;
                    nIdxP = nIdx;
                    //==================================================================================
                    if (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);
                        // specCSW is reset once per spec, not per div code. Its value holds for
                        // every group of that spec.
                        specCSW = 'N';
                        //==================================================================================							
                        while (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) == 0 &&
                               TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) == 0)
                        {
                            //==================================================================================
                            // 613 : 실내 신체운동치료, 622 : 신체운동치료료(실내)
                            if (TrFuncs.StrNCmp(psTask.sItem.cMedcEftDivNo, "613", 3) == 0 ||
                                TrFuncs.StrNCmp(psTask.sItem.cMedcEftDivNo, "622", 3) == 0)
                            {
                                // The look-ahead stops at the first row of this spec whose
                                // cMedcEftDivNo starts with 613 or 622. It scans across all of the
                                // spec's div codes, not only the current group.
                                specCSW = 'Y';
                                break;
                            }
                            //==================================================================================
                            if (++nIdx >= sPrmTaskArr.Length)
                                break;

                            // The look-ahead also ends at the array end or at a rule or spec
                            // change. In every case psTask and nIdx have moved past the group
                            // start.
                            psTask = sPrmTaskArr[nIdx];
                        }
                        //==================================================================================
                        psTask = psTaskP;
                        // Restoring psTask and nIdx from psTaskP and nIdxP makes the main loop
                        // count from the group's first row, so no row is skipped.
                        nIdx = nIdxP;
                        //==================================================================================
                        nDays_inout = tr_Expert_ge_inoutday(oldSpecSeqNo);
                        // Both day counts are fetched once per spec and reused for each of its
                        // div-code groups. Rows add to nDays_plus only while nDays_trt is at least
                        // nDays_inout. Otherwise every group of the spec sums to 0 and nothing is
                        // reported.
                        nDays_trt = tr_Expert_ge_trt_day(oldSpecSeqNo);
                        //==================================================================================
                        string sFgSpel = "1";
                        // Any non-zero nResult suppresses both messages for every group of this
                        // spec.
                        nResult = tr_expert_spl_chk(psTask, oldSpecSeqNo, ref sFgSpel);
                        fgSpeSW = tr_expert_sang_exists_check(psTask, "1101010001", "I", "X");
                    }
                }
                //==================================================================================
                // 중복일수 + => 명수 * 횟수
                if ((((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq) > 0.0) &&
                    (nDays_trt >= nDays_inout))
                    nDays_plus += (Int32)psTask.sItem.lMdcnExecFreq;

                // After the last row a new empty S_TASK is read so that the group-change branch
                // runs once more and flushes the final group.
                if (++nIdx >= sPrmTaskArr.Length)
                    psTask = new S_TASK();
                else
                    psTask = sPrmTaskArr[nIdx];
            }
            // Reached only through the break on a rule-number change.
            return (0);
        }

        //---------------------------------------------------------------------
        // PIH-C의존형 다약제사용
        //---------------------------------------------------------------------
        private int tr_expert_check_1101020001(S_TASK[] sPrmTaskArr)
        {
            // Same grouping as 1101010001, but without the 613/622 look-ahead, the special check,
            // the flags or the iUseGubun exit. A div-code group is reported with 11010201 whenever
            // its counted frequencies exceed nDays_trt.
            Int32 nDays_inout = 0;                   /* 입원일수 */
            Int32 nDays_trt = 0;                    /* 진료일수 */
            Int32 nDays_plus = 0;                   /* 중복일수 */
            S_TASK psTask;                          /* pointer to task array */
            Int32 nIdx, nIdxP;
            string oldSpecSeqNo = "".PadRight(5);
            string oldDivCd = "";

            nDays_plus = 0;
            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            psTask = sPrmTaskArr[nIdxP = nIdx = 0];
            while (true)
            {
                // Example: nDays_trt 3, nDays_inout 3 and a group with frequencies 2 and 2 give 4,
                // which is greater than 3, so the group is reported. If nDays_inout were 4, no row
                // would count and the sum would stay 0.
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(psTask.sItem.cDivCd, oldDivCd, 9) != 0)
                {
                    //==================================================================================
                    // check old task, alarm with old task
                    if (nDays_plus > nDays_trt)
                        tr_expert_jrnae_msg_all(sPrmTaskArr, nIdxP, oldSpecSeqNo, oldDivCd,
                                                "11010201", "X", '1');
                    //==================================================================================
                    if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    //==================================================================================
                    TrFuncs.StrNCpy(ref oldDivCd, psTask.sItem.cDivCd, 9);
                    nDays_plus = 0;
                    // nIdxP is the new group's first index. It is passed to
                    // tr_expert_jrnae_msg_all when this group is flushed, so the whole group is
                    // reported together.
                    nIdxP = nIdx;
                    //==================================================================================
                    if (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);

                        // Both day counts change only on a new spec and are shared by that spec's
                        // div-code groups.
                        nDays_inout = tr_Expert_ge_inoutday(oldSpecSeqNo);
                        nDays_trt = tr_Expert_ge_trt_day(oldSpecSeqNo);
                    }
                }
                //==================================================================================
                // 중복일수 + => 명수 * 횟수
                if ((((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq) > 0.0) &&
                    (nDays_trt >= nDays_inout))
                    nDays_plus += (Int32)psTask.sItem.lMdcnExecFreq;

                // The empty S_TASK after the last row lets the rule-number test flush the last
                // group and end the loop.
                if (++nIdx >= sPrmTaskArr.Length)
                    psTask = new S_TASK();
                else
                    psTask = sPrmTaskArr[nIdx];
            }
            return (0);
        }

        //---------------------------------------------------------------------
        // 드레싱처치료 중복사용
        //---------------------------------------------------------------------
        private int tr_expert_check_1101030001(S_TASK[] sPrmTaskArr)
        {
            // tr_Expert_ge_clause_cls gives a class per spec that decides how rows are counted.
            // Class '2' sums frequencies per div-code group. Class '1' makes every row its own
            // group holding that row's frequency. Any other class counts nothing and raises
            // nothing. Each finished group is compared with nDays_inout and reported with
            // 11010301.
            Int32 nDays_inout = 0;                   /* 입원일수 */
            Int32 nDays_plus = 0;                   /* 중복일수 */
            // A space until the first lookup. The lookup happens on the first row unless that
            // row's spec compares equal to five spaces.
            char seclassSW = ' ';
            S_TASK psTask;                          /* pointer to task array */
            Int32 nIdx, nIdxP;
            string oldSpecSeqNo = "".PadRight(5);
            string oldDivCd = "";

            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            psTask = sPrmTaskArr[nIdxP = nIdx = 0];
            while (true)
            {
                //==================================================================================
                // check old task, alarm with old task
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                {
                    // The last group is flushed here when the rule number changes, because the
                    // branch below only runs for class '1' or '2'.
                    if (nDays_plus > nDays_inout)
                        tr_expert_jrnae_msg_all(sPrmTaskArr, nIdxP, oldSpecSeqNo, oldDivCd,
                                                "11010301", "X", '1');
                    break;
                }
                //==================================================================================
                if (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0)
                    seclassSW = tr_Expert_ge_clause_cls(psTask.sItem.cSpecSeqNo);

                //==================================================================================
                if ((seclassSW == '2') &&
                    ((TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0) ||
                     (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0) ||
                     (TrFuncs.StrNCmp(psTask.sItem.cDivCd, oldDivCd, 9) != 0))
                    || (seclassSW == '1'))
                {
                    // The class is looked up while oldSpecSeqNo still holds the previous spec. For
                    // class '1' every row enters this branch and flushes the row before it.
                    // Example: with nDays_inout 2, a row of frequency 3 sets nDays_plus to 3, and
                    // the next row's pass reports it because 3 > 2.
                    if (nDays_plus > nDays_inout)
                        tr_expert_jrnae_msg_all(sPrmTaskArr, nIdxP, oldSpecSeqNo, oldDivCd,
                                                "11010301", "X", '1');

                    TrFuncs.StrNCpy(ref oldDivCd, psTask.sItem.cDivCd, 9);
                    // Reset per group. For class '1' this discards the previous row's value once
                    // it has been compared.
                    nDays_plus = 0;
                    nIdxP = nIdx;
                    //==================================================================================
                    if (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);

                        // When the class is neither '1' nor '2', oldSpecSeqNo is not updated, so
                        // the class is looked up again on every row of that spec.
                        nDays_inout = tr_Expert_ge_inoutday(oldSpecSeqNo);
                    }
                }
                //==================================================================================
                // 중복일수 + => 명수 * 횟수
                if (seclassSW == '2')
                {
                    // Class '2' adds each counted row's frequency to its div-code group.
                    if ((((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq)) > 0.0)
                        nDays_plus += (Int32)psTask.sItem.lMdcnExecFreq;
                }
                else if (seclassSW == '1')
                {
                    // Class '1' assigns instead of adding, because each row is judged alone. A row
                    // with zero quantity or frequency leaves the value reset to 0.
                    if ((((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq)) > 0.0)
                        nDays_plus = (Int32)psTask.sItem.lMdcnExecFreq;
                }
                //==================================================================================
                if (++nIdx >= sPrmTaskArr.Length)
                    psTask = new S_TASK();
                else
                    psTask = sPrmTaskArr[nIdx];
            }
            return (0);
        }

        //---------------------------------------------------------------------
        // 1102010001 신고일수범위 중복사용
        //---------------------------------------------------------------------
        private int tr_expert_check_1102010001(S_TASK[] sPrmTaskArr)
        {
            // Rows are counted per div-code group with weighted frequencies. When a group ends,
            // its rows are revisited, and those outside a fixed list of div codes are reported
            // with 11020101 if the count exceeds nDays_inout and several special conditions hold.
            // Rows with a fractional daily quantity may be reported at once with 11020102.
            Int32 nDays_inout = 0;
            // Starts as 'X', so the revisit triggered by the first row reports nothing.
            char fgSpeSW = 'X';

            // A 'Y' from the MT001 fetch suppresses 11020101 for every group of the spec.
            char fgFirstIn = 'N';
            //==================================================================================
            if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                return 0;
            else if (TrPublic.loginInfo.iAllCheck == 1 || TrPublic.loginInfo.iAllCheck == 2)
                return 0;
            //==================================================================================
            string oldSpecSeqNo = "";
            // The login-based returns above come before the sort, so these settings leave the
            // array in its given order.
            string oldDivCd = "";
            Int32 nCnt = 0;
            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            S_TASK psTask, psTaskP;                         // pointer to task array
            Int32 nIdx, nIdxP;

            nIdxP = nIdx = 0;
            // psTaskP walks through the finished group during the revisit. psTask stays on the
            // first row of the next group.
            psTaskP = psTask = sPrmTaskArr[nIdx];
            while (true)
            {
                // On the first row both old keys are empty strings rather than padded ones.
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(psTask.sItem.cDivCd, oldDivCd, 9) != 0)
                {
                    //==================================================================================
                    // check old task, alarm with old task
                    while (TrFuncs.StrNCmp(psTaskP.cRuleNo, strRuleNum, 10) == 0 &&
                           TrFuncs.StrNCmp(psTaskP.sItem.cSpecSeqNo, oldSpecSeqNo, 5) == 0 &&
                           TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, oldDivCd, 9) == 0)
                    {
                        // Rows whose first five div-code characters match these codes or fall in
                        // these inclusive ranges are skipped by the revisit. For example, CY281
                        // and CY286 are both excluded.
                        if (!((TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "AT100", 5) == 0) ||
                              (TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "C5120", 5) == 0) ||
                              (TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "C5575", 5) == 0) ||
                              (TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "CY281", 5) >= 0 &&
                               TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "CY286", 5) <= 0) ||
                              (TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "G0011", 5) >= 0 &&
                               TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "G0015", 5) <= 0) ||
                              (TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "GB011", 5) >= 0 &&
                               TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "GB015", 5) <= 0) ||
                              (TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "GB021", 5) >= 0 &&
                               TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "GB025", 5) <= 0) ||
                              (TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "GB031", 5) >= 0 &&
                               TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "GB035", 5) <= 0) ||
                              (TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "GB041", 5) >= 0 &&
                               TrFuncs.StrNCmp(psTaskP.sItem.cDivCd, "GB045", 5) <= 0)))
                        {
                            //==================================================================================
                            if ((fgSpeSW == 'N') && (nCnt > nDays_inout) && (fgFirstIn != 'Y'))
                            {
                                // nDays_inout must be positive and neither the JS005 nor the JS008
                                // fetch may return 'Y'. Both fetches run once per qualifying row.
                                if ((nDays_inout > 0) &&
                                    (tr_expert_special_fetch(psTaskP.sItem.cSpecSeqNo, 0, "JS005", "", true) != 'Y') &&
                                    (tr_expert_special_fetch(psTaskP.sItem.cSpecSeqNo, 0, "JS008", "", true) != 'Y'))
                                    tr_expert_jrnae_msg(psTaskP, "11020101", "X", '1');
                            }
                        }

                        // The revisit stops at the first row with a different key or at the array
                        // end. nIdxP is then set back to the new group start below.
                        if (++nIdxP >= sPrmTaskArr.Length)
                            break;

                        psTaskP = sPrmTaskArr[nIdxP];
                    }
                    //==================================================================================
                    if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                        break;
                    TrFuncs.StrNCpy(ref oldDivCd, psTask.sItem.cDivCd, 9);
                    nCnt = 0;
                    nIdxP = nIdx;
                    // fgSpeSW is set per group from whether the group's first row has strRuleNum
                    // in cPrecId. A 'Y' suppresses 11020101 for the whole group.
                    psTaskP = psTask;
                    //==================================================================================
                    if (psTask.sItem.cPrecId.ContainsKey(strRuleNum))
                        fgSpeSW = 'Y';
                    else
                        fgSpeSW = 'N';

                    if (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);

                        // The admission-day count and fgFirstIn are fetched once per spec and
                        // shared by its div-code groups.
                        nDays_inout = tr_Expert_ge_inoutday(oldSpecSeqNo);
                        //==================================================================================
                        fgFirstIn = tr_expert_special_fetch(psTask, "MT001", "H", false);
                    }
                }
                //==================================================================================
                // 명수 * 횟수
                if ((((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq)) > 0.0)
                {
                    // The fraction is the value minus its truncation: 1.5 gives 0.5 and enters
                    // this branch, while 2.0 gives 0. A fractional row adds to nCnt only when it
                    // is also reported with 11020102, and it never reaches the code-specific
                    // weighting below.
                    if (((double)psTask.sItem.fDdMqtyExecFreq - (Int32)psTask.sItem.fDdMqtyExecFreq) != 0.0)
                    {
                        // Div codes starting with L or HE are excluded, and both special fetches
                        // must return exactly 'N'. Since iUseGubun 3 returned earlier, the last
                        // test passes for every div type.
                        if ((TrFuncs.StrNCmp(psTask.sItem.cDivCd, "L", 1) != 0) &&
                           (TrFuncs.StrNCmp(psTask.sItem.cDivCd, "HE", 2) != 0) &&
                           (tr_expert_special_fetch(psTask, "JS005", "", true) == 'N') &&
                           (tr_expert_special_fetch(psTask, "JS008", "", true) == 'N') &&
                           ((psTask.sItem.cDivTypeCd != "1") || (TrPublic.loginInfo.iUseGubun != 3) &&
                            (psTask.sItem.cDivTypeCd == "1"))
                           )
                        {
                            // The 11020102 message goes out immediately for the row, separate from
                            // the group-level 11020101.
                            tr_expert_jrnae_msg(psTask, "11020102", "X", '1');
                            nCnt += (Int32)psTask.sItem.lMdcnExecFreq;
                        }
                    }
                    //==================================================================================
                    else if ((psTask.sItem.cDivCd.Trim() == "C3720" ||
                             psTask.sItem.cDivCd.Trim() == "C3721" ||
                             psTask.sItem.cDivCd.Trim() == "C3791" ||
                             psTask.sItem.cDivCd.Trim() == "C3792" ||
                             psTask.sItem.cDivCd.Trim() == "C3793" ||
                             psTask.sItem.cDivCd.Trim() == "C3794" ||
                             psTask.sItem.cDivCd.Trim() == "C3795" ||
                             psTask.sItem.cDivCd.Trim() == "C3796" ||
                             psTask.sItem.cDivCd.Trim() == "C3797" ||
                             psTask.sItem.cDivCd.Trim() == "C3811" ||
                             psTask.sItem.cDivCd.Trim() == "C3812" ||
                             psTask.sItem.cDivCd.Trim() == "C3813" ||
                             psTask.sItem.cDivCd.Trim() == "C3814" ||
                             psTask.sItem.cDivCd.Trim() == "C3815" ||
                             psTask.sItem.cDivCd.Trim() == "C3710"))
                    {
                        // For these codes, compared after Trim, a frequency above 4 adds the
                        // frequency minus 3, otherwise 1. Frequency 6 adds 3, 5 adds 2, and 4 or
                        // less adds 1.
                        if ((int)psTask.sItem.lMdcnExecFreq > 4)
                        {
                            nCnt += (int)psTask.sItem.lMdcnExecFreq - 3;
                        }
                        else
                        {
                            nCnt++;
                        }

                    }
                    //==================================================================================
                    else if (psTask.sItem.cDivCd.Trim() == "C3730" ||
                             psTask.sItem.cDivCd.Trim() == "C3750" ||
                             psTask.sItem.cDivCd.Trim() == "C3780" ||
                             psTask.sItem.cDivCd.Trim() == "C3711")
                    {
                        // For these codes a frequency above 2 adds the frequency minus 1,
                        // otherwise 1. Frequency 5 adds 4, and 2 or less adds 1.
                        if ((int)psTask.sItem.lMdcnExecFreq > 2)
                        {
                            nCnt += (int)psTask.sItem.lMdcnExecFreq - 1;
                        }
                        else
                        {
                            nCnt++;
                        }
                    }
                    else
                    {
                        // Every other integer-quantity row adds its full frequency.
                        nCnt += (Int32)psTask.sItem.lMdcnExecFreq;
                    }
                }
                //==================================================================================
                if (++nIdx >= sPrmTaskArr.Length)
                    psTask = new S_TASK();
                else
                    psTask = sPrmTaskArr[nIdx];
            }
            //==================================================================================
            return (0);
        }

        //---------------------------------------------------------------------
        // 검체검사 중복청구
        //---------------------------------------------------------------------
        private int tr_expert_check_1103010001(S_TASK[] sPrmTaskArr)
        {
            // For each spec, tr_expert_sunhaeng_exists is called with strRuleNum for its first
            // row, and the result is kept in nDays_inout. While that value is non-zero, every
            // counted row of the spec is reported with 11030101. A zero result leaves the whole
            // spec unreported.
            Int32 nDays_inout = 0;                   /* 입원일수 */
            S_TASK psTask;                          /* pointer to task array */
            Int32 nIdx, nIdxP;
            string oldSpecSeqNo = "".PadRight(5);

            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            psTask = sPrmTaskArr[nIdxP = nIdx = 0];
            while (true)
            {
                // The rule-number part only matters for the first row. Later rows with another
                // rule number end the loop before reaching this test.
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);

                    // The result applies to every later row until the spec changes.
                    nDays_inout = (Int32)tr_expert_sunhaeng_exists(psTask, strRuleNum, "X", "Y");
                }
                //==================================================================================
                // 명수 * 횟수
                if (nDays_inout != 0 &&
                    (((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq)) > 0.0)
                    tr_expert_jrnae_msg(psTask, "11030101", "X", '1');
                //==================================================================================
                if (++nIdx >= sPrmTaskArr.Length)
                    break;

                psTask = sPrmTaskArr[nIdx];
                // The scan ends at the first row after the start whose rule number differs from
                // strRuleNum.
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }
            return (0);
        }

        //---------------------------------------------------------------------
        // 검체검사중복체크
        //---------------------------------------------------------------------
        private int tr_expert_check_1103020001(S_TASK[] sPrmTaskArr)
        {
            // Rows are grouped by spec only. The count is seeded with the value
            // tr_expert_sunhaeng_exists returns in mode "T", then grows by each counted row's
            // frequency, but only while it is non-zero. It is compared with tr_Expert_ge_inoutday,
            // which this method keeps in nDays_trt, and reported for the whole spec with "ALL" as
            // div code.
            Int32 nDays_trt = 0;                    /* 진료일수 */
            Int32 nDays_plus = 0;                   /* 중복일수 */

            S_TASK psTask;                          /* pointer to task array */
            Int32 nIdx, nIdxP;
            string oldSpecSeqNo = "".PadRight(5);

            nDays_plus = 0;
            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            psTask = sPrmTaskArr[nIdxP = nIdx = 0];
            while (true)
            {
                //==================================================================================
                // check old task, alarm with old task
                //==================================================================================
                // 새로운 처방인 경우 체크
                if ((TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0))
                {
                    // Example: a seed of 2 and rows with frequencies 1 and 2 give 5. Against
                    // nDays_trt 4 this is larger, so every row of the spec is reported. With a
                    // seed of 0 the count stays 0 and nothing is reported.
                    if (nDays_plus > nDays_trt)
                        tr_expert_jrnae_msg_all(sPrmTaskArr, nIdxP, oldSpecSeqNo, "ALL",
                                                "11030201", "X", '1');
                    //==================================================================================
                    if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    //==================================================================================
                    TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);
                    nIdxP = nIdx;
                    // The seed is taken from the spec's first row before that row is counted, so
                    // the first row's frequency is added on top of it.
                    nDays_plus = (Int32)tr_expert_sunhaeng_exists(psTask, "1103020001",
                                                                  "X", "T");
                    nDays_trt = tr_Expert_ge_inoutday(oldSpecSeqNo);
                }
                //==================================================================================
                // 명수 * 횟수
                if (((((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq)) > 0.0) &&
                    (nDays_plus != 0))
                    nDays_plus += (Int32)psTask.sItem.lMdcnExecFreq;
                //==================================================================================
                if (++nIdx >= sPrmTaskArr.Length)
                    psTask = new S_TASK();
                else
                    psTask = sPrmTaskArr[nIdx];
            }
            return (0);
        }

        //---------------------------------------------------------------------
        // 검체검사중복분리체크
        //---------------------------------------------------------------------
        private int tr_expert_check_1103020002(S_TASK[] sPrmTaskArr)
        {
            // Rows are grouped by spec. The first row's first five div-code characters are
            // remembered, and the switch sw turns 'Y' once a counted row has a different prefix.
            // The spec is reported with 11030201 only when its prefixes differ and its frequency
            // sum exceeds tr_Expert_ge_inoutday.
            Int32 nDays_trt = 0;                    /* 진료일수 */
            Int32 nDays_plus = 0;                   /* 중복일수 */
            string oldDivCd = "";
            S_TASK psTask;                          /* pointer to task array */
            char sw;
            Int32 nIdxP, nIdx;

            string oldSpecSeqNo = "".PadRight(5);

            nDays_plus = 0;
            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            psTask = sPrmTaskArr[nIdxP = nIdx = 0];

            // sw stays 'N' until a counted row with another prefix appears, and it is reset for
            // each spec.
            sw = 'N';
            while (true)
            {
                //==================================================================================
                // check old task, alarm with old task
                if ((TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0))
                {
                    // Example: prefixes C1000 and C2000 with frequencies 2 and 2 give sw 'Y' and a
                    // sum of 4. Against a day count of 3 the spec is reported; with only C1000
                    // rows it never is.
                    if (sw == 'Y' && nDays_plus > nDays_trt)
                        tr_expert_jrnae_msg_all(sPrmTaskArr, nIdxP, oldSpecSeqNo, "ALL",
                                                "11030201", "X", '1');
                    //==================================================================================
                    if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                        break;
                    //==================================================================================
                    TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);
                    // Only five characters are kept, so div codes that share the first five count
                    // as the same.
                    TrFuncs.StrNCpy(ref oldDivCd, psTask.sItem.cDivCd, 5);
                    nDays_trt = tr_Expert_ge_inoutday(oldSpecSeqNo);
                    nDays_plus = 0;
                    nIdxP = nIdx;
                    sw = 'N';
                }
                //==================================================================================
                // 명수 * 횟수
                if ((((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq)) > 0.0)
                {
                    // Rows with zero quantity or frequency neither set sw nor add to the sum.
                    if (TrFuncs.StrNCmp(oldDivCd, psTask.sItem.cDivCd, 5) != 0)
                        sw = 'Y';

                    nDays_plus += ((Int32)psTask.sItem.lMdcnExecFreq);
                }
                //==================================================================================
                if (++nIdx >= sPrmTaskArr.Length)
                    psTask = new S_TASK();
                else
                    psTask = sPrmTaskArr[nIdx];
            }
            return (0);
        }

        //---------------------------------------------------------------------
        // 검체검사중복분리체크
        //---------------------------------------------------------------------
        private int tr_expert_check_1103020003(S_TASK[] sPrmTaskArr)
        {
            // Counts and reports like 1103020002, with the same message 11030201. In addition, the
            // scan stops entirely at the first new spec whose first row does not get 'Y' from
            // tr_expert_sang_exists_check. The code for that check is the MidX(…, 1, 6) piece of
            // the rule number followed by "1103020001".
            Int32 nDays_trt = 0;                    /* 진료일수 */
            Int32 nDays_plus = 0;                   /* 중복일수 */
            string oldDivCd = "";
            S_TASK psTask;                          /* pointer to task array */
            char sw;
            Int32 nIdxP, nIdx;

            string oldSpecSeqNo = "".PadRight(5);

            nDays_plus = 0;
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            psTask = sPrmTaskArr[nIdxP = nIdx = 0];

            sw = 'N';
            while (true)
            {
                //==================================================================================
                // check old task, alarm with old task
                if ((TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0))
                {
                    // The previous spec is flushed before the new spec's check, so a spec that
                    // fails the check still leaves the earlier one reported.
                    if (sw == 'Y' && nDays_plus > nDays_trt)
                        tr_expert_jrnae_msg_all(sPrmTaskArr, nIdxP, oldSpecSeqNo, "ALL",
                                                "11030201", "X", '1');
                    //==================================================================================
                    if ((TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0) ||
                        (tr_expert_sang_exists_check(psTask,
                                                           TrFuncs.MidX(psTask.cRuleNo, 1, 6) + "1103020001",
                                                           "I", "X") != 'Y'))
                        break;

                    //==================================================================================
                    TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);
                    // Reached only after a 'Y'. A failing spec ends the method, so later specs of
                    // the rule are not checked even if they would pass.
                    TrFuncs.StrNCpy(ref oldDivCd, psTask.sItem.cDivCd, 5);
                    nDays_trt = tr_Expert_ge_inoutday(oldSpecSeqNo);
                    nDays_plus = 0;
                    nIdxP = nIdx;
                    sw = 'N';
                }
                //==================================================================================
                // 명수 * 횟수
                if ((((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq)) > 0.0)
                {
                    if (TrFuncs.StrNCmp(oldDivCd, psTask.sItem.cDivCd, 5) != 0)
                        sw = 'Y';

                    nDays_plus += ((Int32)psTask.sItem.lMdcnExecFreq);
                }
                //==================================================================================
                if (++nIdx >= sPrmTaskArr.Length)
                    psTask = new S_TASK();
                else
                    psTask = sPrmTaskArr[nIdx];
            }
            return (0);
        }


        //---------------------------------------------------------------------
        // 1105010001 검체검사 사용횟수 오류
        //---------------------------------------------------------------------
        private int tr_expert_check_1105010001(S_TASK[] sPrmTaskArr)
        {
            // The array is not sorted here. A row is reported with 11050101 when quantity times
            // frequency is positive, its div code is neither of the two listed nine-character
            // codes, and its daily quantity has a fractional part. For example, 1.5 is reported
            // and 3.0 is not.
            S_TASK psTask;							// 작업 구조체 포인터 
            Int32 nIdx, nIdxP;

            psTask = sPrmTaskArr[nIdxP = nIdx = 0];
            while (true)
            {
                if ((psTask.sItem.fDdMqtyExecFreq * psTask.sItem.lMdcnExecFreq > 0.0) &&
                    (TrFuncs.StrNCmp(psTask.sItem.cDivCd, "A00000002", 9) != 0) &&
                    (TrFuncs.StrNCmp(psTask.sItem.cDivCd, "699900020", 9) != 0) &&
                    ((psTask.sItem.fDdMqtyExecFreq - (int)psTask.sItem.fDdMqtyExecFreq) != 0.0))

                    tr_expert_jrnae_msg(psTask, "11050101", "X", '1');

                // The scan ends at the array end or at the first later row whose rule number
                // differs from strRuleNum.
                if (++nIdx >= sPrmTaskArr.Length)
                    break;

                psTask = sPrmTaskArr[nIdx];
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }
            return (0);
        }

        //---------------------------------------------------------------------
        // 1106010001 주사제 사용가능 서류건
        //---------------------------------------------------------------------
        private int tr_expert_check_1106010001(S_TASK[] sPrmTaskArr)
        {
            // A spec qualifies when tr_Expert_ge_form_no finds no form from "04|05",
            // tr_expert_sunhaeng_exists returns 0, and the third character of sYkiho is neither
            // '4' nor '5'. In a qualifying spec, every counted row that gets 'N' from
            // tr_expert_sang_exists_check is reported with 11060101.
            string strFormList;
            char spewkwamok = 'X';
            char kwamoksw = 'X';

            S_TASK psTask;							// 업무사항 구조체에 대한 포인터
            Int32 nIdx, nIdxP;
            string oldSpecSeqNo = "".PadRight(5);
            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nIdxP = nIdx = 0;
            psTask = sPrmTaskArr[nIdx];

            strFormList = "";
            TrFuncs.StrCat(ref strFormList, "04|05");
            // sYkiho[2] is the third character, so sYkiho needs at least three characters or this
            // indexing throws. A '4' or '5' disables the check for every spec.
            if ((sYkiho[2] == '4') || (sYkiho[2] == '5'))
                spewkwamok = 'Y';

            while (true)
            {
                if (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);

                    kwamoksw = 'X';
                    // kwamoksw is recomputed for each spec, and the form and sunhaeng lookups run
                    // once per spec.
                    if ((tr_Expert_ge_form_no(oldSpecSeqNo, strFormList) != 'Y') &&
                        (tr_expert_sunhaeng_exists(psTask, "1106010001", "X", "Y") == 0.0) &&
                        (spewkwamok == 'X'))
                        kwamoksw = 'Y';
                }

                //==================================================================================
                if ((psTask.sItem.fDdMqtyExecFreq * psTask.sItem.lMdcnExecFreq > 0.0) && (kwamoksw == 'Y'))
                {
                    // Only an exact 'N' reports. Any other return leaves the row unreported.
                    if (tr_expert_sang_exists_check(psTask, "1106010001", "I", "X") == 'N')
                        tr_expert_jrnae_msg(psTask, "11060101", "X", '1');
                }

                if (++nIdx >= sPrmTaskArr.Length)
                    break;

                psTask = sPrmTaskArr[nIdx];
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }
            return (0);
        }

        //---------------------------------------------------------------------
        // 1107010001 보험인정범위 
        //---------------------------------------------------------------------
        private int tr_expert_check_1107010001(S_TASK[] sPrmTaskArr)
        {
            // Unless sCheckEquip is exactly "Y", the check returns before the sort.
            if (sCheckEquip != "Y")
                return 0;
            int nResult = 0;

            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            S_TASK psTask;                          // pointer to task array
            Int32 nIdx, nIdxP;

            psTask = sPrmTaskArr[nIdxP = nIdx = 0];
            while (true)
            {
                //==================================================================================
                // 명수 * 횟수
                if (((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq) > 0.0)
                {
                    // tr_expert_adm_eqp_chk runs for each counted row, and a negative result
                    // reports that row with 11070101.
                    nResult = tr_expert_adm_eqp_chk(psTask);
                    if (nResult < 0)
                        tr_expert_jrnae_msg(psTask, "11070101", "X", '1');
                }

                // Past the last row the empty S_TASK is read, and the loop relies on its rule
                // number not matching strRuleNum to end.
                if (++nIdx >= sPrmTaskArr.Length)
                    psTask = new S_TASK();
                else
                    psTask = sPrmTaskArr[nIdx];
                //==================================================================================
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }
            return (0);
        }

        /// <summary>
        /// Each spec is checked once against three condition codes. Every counted row's daily
        /// quantity and frequency are then checked against fixed limits, with entries inserted
        /// through tr_expert_jrnae_jojung_insert. Unlike the other checks, this one does not stop
        /// at a rule-number change and walks the whole array.
        /// </summary>
        private int tr_expert_check_3629050001(S_TASK[] sPrmTaskArr)
        {
            S_TASK psTask;
            Int32 nIdx;
            Int32 nIdxP;
            // The three switches keep their values from the last spec lookup and apply to every
            // row until the spec changes.
            char sw03 = 'N';
            char sw01 = 'N';
            char sw02 = 'N';

            string oldSpecSeqNo = "".PadRight(5);
            nIdx = 0;
            //=================================================================================
            nIdxP = nIdx;
            psTask = sPrmTaskArr[nIdx];
            //=================================================================================
            string gwamokno1 = TrFuncs.MidX(psTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            // Codes are built from the row at index 0 before the sort. gwamokno1 uses
            // CONST_STR_PREC_01 and the others use fixed two-character suffixes.
            string gwamokno2 = TrFuncs.MidX(psTask.cRuleNo, 1, 6) + "02";
            string gwamokno3 = TrFuncs.MidX(psTask.cRuleNo, 1, 6) + "03";
            string gwamokno4 = TrFuncs.MidX(psTask.cRuleNo, 1, 6) + "04";

            //==================================================================================
            string divcd1 = TrFuncs.MidX(psTask.cRuleNo, 1, 6) + "0001";
            string divcd2 = TrFuncs.MidX(psTask.cRuleNo, 1, 6) + "0002";
            string divcd3 = TrFuncs.MidX(psTask.cRuleNo, 1, 6) + "0003";

            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nIdx = 0;
            nIdxP = nIdx;
            psTask = sPrmTaskArr[nIdx];
            //=============================================================
            while (true)
            {
                if (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);
                    // sw03 holds the result for divcd1, sw02 for divcd2 and sw01 for divcd3.
                    sw03 = tr_expert_sang_exists_check(psTask, divcd1, "I", "X");
                    sw02 = tr_expert_sang_exists_check(psTask, divcd2, "I", "X");
                    sw01 = tr_expert_sang_exists_check(psTask, divcd3, "I", "X");
                    if ((sw03 != 'Y') && (sw02 != 'Y') && (sw01 != 'Y'))
                    {
                        // When none of the three is 'Y', gwamokno1 is inserted once for the spec.
                        // When only sw01 is 'Y', the message path is used instead. With sw03 or
                        // sw02 'Y' and sw01 not 'Y', nothing happens at spec level.
                        tr_expert_jrnae_jojung_insert(psTask, gwamokno1, "B", "X");
                    }
                    else if (sw01 == 'Y')
                    {
                        tr_expert_jrnae_msg(psTask, gwamokno1, "N", '1');
                    }

                }

                if (((double)psTask.sItem.fDdMqtyExecFreq) * ((double)psTask.sItem.lMdcnExecFreq) > 0.0)
                {
                    // A daily quantity above 3.0, such as 3.5, inserts gwamokno2 regardless of the
                    // switches.
                    if (psTask.sItem.fDdMqtyExecFreq > 3.0)
                        tr_expert_jrnae_jojung_insert(psTask, gwamokno2, "B", "X");

                    // Frequency 8 with sw03 'Y' inserts gwamokno3. Frequency 6 with sw02 'Y' and
                    // sw03 not 'Y' inserts gwamokno4. Frequency 6 with sw03 'Y' inserts neither,
                    // since the second branch excludes sw03.
                    if ((psTask.sItem.lMdcnExecFreq > 7) && (sw03 == 'Y'))
                    {
                        tr_expert_jrnae_jojung_insert(psTask, gwamokno3, "B", "X");
                    }
                    else if (((psTask.sItem.lMdcnExecFreq > 5) && (sw02 == 'Y')) && (sw03 != 'Y'))
                    {
                        tr_expert_jrnae_jojung_insert(psTask, gwamokno4, "B", "X");
                    }
                }

                //=============================================================
                if (++nIdx >= sPrmTaskArr.Length)
                    break;

                psTask = sPrmTaskArr[nIdx];
            }
            return (0);
        }


        //---------------------------------------------------------------------
        // 빈칸서류체크
        //---------------------------------------------------------------------
        private int tr_expert_check_3421000001(S_TASK[] sPrmTaskArr)
        {
            // A group starts on each change of spec or rule number. While insu_sw is not 'Y',
            // every row of the group gets an inserted entry whose code combines the MidX(…, 1, 6)
            // and RMidX(…, 1, 2) pieces of the rule number.
            char insu_sw = 'N';                     /* 빈칸서류 inseung은 신체검사 */
            S_TASK psTask;                          /* pointer to task array */
            Int32 nIdx;
            string oldSpecSeqNo = "".PadRight(5);
            // Tracking the rule number as well makes a new rule number open a new group even
            // within the same spec.
            string oldRuleNo = "".PadRight(10);

            nIdx = 0;
            psTask = sPrmTaskArr[nIdx];
            //==================================================================================
            // non call mode && process call mode
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nIdx = 0;
            // The walk restarts at index 0 after the optional sort.
            psTask = sPrmTaskArr[nIdx];
            while (true)
            {
                if (TrFuncs.StrNCmp(psTask.sItem.cSpecSeqNo, oldSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(psTask.cRuleNo, oldRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref oldSpecSeqNo, psTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref oldRuleNo, psTask.cRuleNo, 10);

                    // PRSCT8000076: DUR 마취/수술동시상병, 노화관련 노인성질환 3월모니터링 간이신체검사 확인서 안되도록 요청의 건 (IT230-05688)
                    if (TrFuncs.StrNCmp(oldRuleNo, "0244170001", 10) == 0)
                    {
                        // A zero count returns from the whole method at once, so no later row or
                        // spec is checked.
                        if (tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, nIdx, "01|02|03", "X", "A") == 0)
                            return 0;
                    }

                    // The lookup code places "00" between the two rule-number pieces, while the
                    // inserted code below uses the same pieces without it.
                    insu_sw = tr_expert_sang_exists_check(psTask,
                             TrFuncs.MidX(psTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(psTask.cRuleNo.Trim(), 1, 2), "I", "X");
                }

                // insu_sw is set only at a group start, so it applies to every row until the next
                // spec or rule change.
                if (insu_sw != 'Y')
                    tr_expert_jrnae_jojung_insert(psTask,
                                                        TrFuncs.MidX(psTask.cRuleNo, 1, 6) +
                                                       TrFuncs.RMidX(psTask.cRuleNo.Trim(), 1, 2),
                                                       "B", "X");

                if (++nIdx >= sPrmTaskArr.Length)
                    break;

                psTask = sPrmTaskArr[nIdx];
                // The first row is not compared with strRuleNum. Every later row must match it in
                // its first ten characters to stay in the scan.
                if (TrFuncs.StrNCmp(psTask.cRuleNo, strRuleNum, 10) != 0)
                    break;
            }
            return (0);
        }
    }
}
