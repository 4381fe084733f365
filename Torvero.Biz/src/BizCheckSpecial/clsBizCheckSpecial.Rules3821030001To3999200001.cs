/*
 * Runs five rule checks that walk an array of task rows from index 0 and stop at the array end or
 * when a following row's rule number differs from strRuleNum in its first ten characters;
 * 3999200001 also tests the first row. Per-claim lookups (clause class, history values, age, stay
 * days) run again only when the claim number changes from the previous row. Some totals are also
 * kept per prescription grant number. A row that meets a condition is passed to
 * tr_expert_jrnae_jojung_insert with a code and "B", "X". Three checks sort by mode 1 only when
 * cIsSort is 'Y', two sort by mode 6 and sort back by mode 1 before returning, and every check
 * returns 0.
 */
namespace Torvero.BizCheckSpecial
{
    using System;

    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Flags rows by a daily dose weighted per ingredient, with a higher limit for claims where
        /// tr_expert_sang_exists_check reports 'Y'.
        /// </summary>
        private int tr_expert_check_3821030001(S_TASK[] sPrmTaskArr)
        {
            char chSangYn = 'N';
            int nIdx;
            int nFactor = 0;
            S_TASK s_task;
            // Five spaces, so the first row triggers the per-claim lookup unless its claim number
            // is itself blank.
            string strSpecSeqNo = "".PadRight(5);
            nIdx = 0;
            s_task = sPrmTaskArr[nIdx];
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            // The loop compares each row's claim number only with the previous row's, so the
            // lookup runs once per run of adjacent rows that share a claim number.
            nIdx = 0;
            s_task = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    // The result is kept in chSangYn for every following row of the same claim.
                    chSangYn = this.tr_expert_sang_exists_check(s_task, "3821030001", "I", "X");
                }
                // Factor is 0 when the ingredient code is not listed, so such a row's dose product
                // is 0.
                switch (s_task.sItem.cMainCompnCd)
                {
                    case "517100ATR":
                        nFactor = 5;
                        break;

                    case "517200ATR":
                        nFactor = 40;
                        break;

                    case "564000ATR":
                        nFactor = 10;
                        break;

                    case "564100ATR":
                        nFactor = 20;
                        break;

                    default:
                        nFactor = 0;
                        break;
                }
                // Example: a dose of 10 with factor 5 gives 50; a 'Y' claim passes because 50 is
                // not above 80, while any other claim gets suffix 02 because 50 exceeds 40.
                if (chSangYn == 'Y')
                {
                    // For a 'Y' claim only the 80 limit applies; the 40 and day-count checks below
                    // are never reached for it.
                    if ((s_task.sItem.fDdMqtyExecFreq * nFactor) > 80.0)
                    {
                        // The code passed is built by TrFuncs.MidX from the rule number plus a
                        // two-digit suffix.
                        this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01", "B", "X");
                    }
                }
                else if ((s_task.sItem.fDdMqtyExecFreq * nFactor) > 40)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (s_task.sItem.lMdcnExecFreq > 30)
                {
                    // Reached only for a claim not marked 'Y' whose product is at most 40, so a
                    // row gets at most one code.
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                nIdx++;
                // The bound check stops at the array end; otherwise the loop goes on only while
                // the next row keeps the same rule number, and the first row's rule number is not
                // tested.
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[nIdx];
            }
            while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Flags rows of claims that have neither history value, or only the second one with a
        /// patient under 18.
        /// </summary>
        private int tr_expert_check_3821040001(S_TASK[] sPrmTaskArr)
        {
            int nAge = 0;
            int nIdx;
            S_TASK s_task;
            string strSpecSeqNo = "".PadRight(5);
            double dSunhaeng1 = 0.0;
            double dSunhaeng2 = 0.0;
            nIdx = 0;
            s_task = sPrmTaskArr[nIdx];
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nIdx = 0;
            s_task = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    // Both history values and the age are fetched once per claim and reused by its
                    // remaining rows.
                    dSunhaeng1 = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dSunhaeng2 = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "X", "Y");
                    // The age is taken from the task row here, while 3999000001 passes a diagnosis
                    // date and a resident number.
                    nAge = this.tr_Expert_gc_get_age(s_task);
                }
                // Every row of a claim with both values zero gets suffix 01; with the first 0, the
                // second 2.0 and age 17 a row gets suffix 02, while age 18 gives nothing.
                if ((dSunhaeng1 == 0.0) && (dSunhaeng2 == 0.0))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (((dSunhaeng1 == 0.0) && (dSunhaeng2 > 0.0)) && (nAge < 18))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[nIdx];
            }
            while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Flags rows by history entries, surgery count, stay days and a weighted dose, using the
        /// fixed codes 38210901 to 38210903.
        /// </summary>
        private int tr_expert_check_3821090001(S_TASK[] sPrmTaskArr)
        {
            char chSang1 = 'N';
            char chSang2 = 'N';
            char chSkip = 'N';
            S_TASK s_task;
            int nIdx;
            string strSpecSeqNo = "".PadRight(5);
            int nInOutDay = 0;
            int nFactor = 0;
            long lSusul = 0L;
            double dSunhaeng = 0.0;
            nIdx = 0;
            s_task = sPrmTaskArr[nIdx];
            // Sorts by mode 6 without testing cIsSort; the call at the end sorts by mode 1 again,
            // so the array is left in mode 1 order on return.
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 6);
            nIdx = 0;
            s_task = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    chSkip = 'N';
                    if (this.tr_Expert_ge_clause_cls(s_task.sItem.cSpecSeqNo) == '1')
                    {
                        // When the clause class is '1' the rows of this claim get no check. Later
                        // claims are still checked.
                        chSkip = 'Y';
                    }
                    chSang1 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    chSang2 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    // dSunhaeng is reassigned here, which also drops the total built up for the
                    // previous claim.
                    dSunhaeng = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "T");
                    lSusul = this.tr_expert_susul_exists(strSpecSeqNo, "");
                    nInOutDay = this.tr_Expert_ge_inoutday(s_task.sItem.cSpecSeqNo);
                }
                // Only a positive start value is extended, each row adding its day count: a start
                // of 5 with rows of 3 and 4 days gives 8, then 12. A zero start stays zero for the
                // whole claim.
                if (dSunhaeng > 0.0)
                {
                    dSunhaeng += s_task.sItem.lMdcnExecFreq;
                }
                // Unlisted ingredient codes get factor 0, so their rows can never exceed the 200
                // limit below.
                switch (s_task.sItem.cMainCompnCd)
                {
                    case "628401ATB":
                        nFactor = 50;
                        break;

                    case "628402ATB":
                        nFactor = 100;
                        break;

                    case "628406ATB":
                        nFactor = 75;
                        break;

                    default:
                        nFactor = 0;
                        break;
                }
                if (chSkip == 'Y')
                {
                    // Rows of a class '1' claim are not reviewed.
                }
                else if (((chSang1 != 'Y') && (chSang2 != 'Y')) && (lSusul == 0L))
                {
                    // A claim with neither entry and no surgery flags every row with 38210901,
                    // whatever its clause code.
                    this.tr_expert_jrnae_jojung_insert(s_task, "38210901", "B", "X");
                }
                else if (s_task.sItem.cSpecClauseCd.Trim() != "U")
                {
                    // Rows with clause code "U" skip both checks here. Example: a dose of 3 times
                    // factor 75 is 225, above 200, giving 38210902 when the second entry and a
                    // surgery exist.
                    if (((chSang2 == 'Y') && (lSusul > 0L)) && ((s_task.sItem.fDdMqtyExecFreq * nFactor) > 200.0))
                    {
                        this.tr_expert_jrnae_jojung_insert(s_task, "38210902", "B", "X");
                    }
                    else if (dSunhaeng > nInOutDay)
                    {
                        // Otherwise the running total from above is compared with the stay days:
                        // with 10 days, totals of 8 then 12 flag only the second row.
                        this.tr_expert_jrnae_jojung_insert(s_task, "38210903", "B", "X");
                    }
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[nIdx];
            }
            while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            return 0;
        }

        /// <summary>
        /// Checks rule 3999000001: rows are sorted by mode 6, and the diagnosis date and resident
        /// number are taken from the first s_Mynae entry whose claim matches each claim. If none
        /// matches, both stay empty.
        /// </summary>
        private int tr_expert_check_3999000001(S_TASK[] sPrmTaskArr)
        {
            char chSang1 = 'N';
            char chSang2 = 'N';
            char chSkip = 'N';
            int nIdx;
            S_TASK s_task;
            string strSpecSeqNo = "".PadRight(5);
            int nAge = 0;
            int nInOutDay = 0;
            string strDiagFrDt = string.Empty;
            string strJuminNo = string.Empty;
            string strGrantNo = string.Empty;
            double dSunhaeng1 = 0.0;
            double dSunhaeng2 = 0.0;
            double dExecSum = 0.0;
            nIdx = 0;
            s_task = sPrmTaskArr[nIdx];
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 6);
            nIdx = 0;
            s_task = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    // Each claim's date and number are looked up for the age and the date cut-off.
                    strDiagFrDt = string.Empty;
                    strJuminNo = string.Empty;
                    // Only the first nSujinCnt entries of s_Mynae are searched.
                    for (int i = 0; i < this.nSujinCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, this.s_Mynae[i].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref strDiagFrDt, this.s_Mynae[i].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref strJuminNo, this.s_Mynae[i].cPatJuminNo, 13);
                            break;
                        }
                    }
                    // Clause class '1' or a diagnosis date before 20111001 skips this claim only.
                    // Later claims are still checked.
                    chSkip = 'N';
                    if ((this.tr_Expert_ge_clause_cls(s_task.sItem.cSpecSeqNo) == '1') || (TrFuncs.StrNCmp(strDiagFrDt, "20111001", 8) < 0))
                    {
                        chSkip = 'Y';
                    }
                    chSang1 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    chSang2 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    // The second history value is fetched once per claim; the first is fetched
                    // once per grant number below.
                    dSunhaeng2 = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "X", "T");
                    // The age is computed from the found date and number, not from the task row.
                    nAge = this.tr_Expert_gc_get_age(strDiagFrDt, strJuminNo);
                    // Any of these exemption conditions also skips this claim only.
                    if (((chSang1 == 'Y') && (chSang2 == 'Y')) || ((dSunhaeng2 > 0.0) && (chSang2 == 'Y')) || (nAge < 12) || ((nAge > 65) && (chSang2 == 'Y')))
                    {
                        chSkip = 'Y';
                    }
                    // Stay days are read even for a skipped claim, since the skip is only tested
                    // later, per row.
                    nInOutDay = this.tr_Expert_ge_inoutday(s_task.sItem.cSpecSeqNo);
                }
                // Totals restart whenever the grant number changes; this test ignores the claim
                // number, so two adjacent claims sharing a grant number keep one running total.
                if (TrFuncs.StrNCmp(s_task.sItem.cMprscGrantNo.PadRight(13, ' '), strGrantNo, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref strGrantNo, s_task.sItem.cMprscGrantNo, 13);
                    dExecSum = 0.0;
                    dSunhaeng1 = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "H");
                }
                // Every row adds its day count, rows of skipped claims included, so skipped rows
                // still count toward the total seen by later rows of the same grant number.
                dExecSum += s_task.sItem.lMdcnExecFreq;
                if (chSkip == 'Y')
                {
                    // Rows of a skipped claim are not reviewed.
                }
                else if (s_task.sItem.cPrscAdmType == "1")
                {
                    // Stay days are compared with history plus days so far: with 10 days, history
                    // 4 and rows of 3 and 5 days, the sums are 7 then 12, so only the second row
                    // is flagged.
                    if ((nInOutDay < (dSunhaeng1 + dExecSum)) && (dSunhaeng1 > 0.0))
                    {
                        this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01", "B", "X");
                    }
                }
                else if (dSunhaeng1 > 0.0)
                {
                    // For any other admission type a positive first history value flags every row
                    // that is not skipped, with no day-count test.
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "01", "B", "X");
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[nIdx];
            }
            while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            return 0;
        }

        /// <summary>
        /// Checks a weighted daily dose against a limit, taking the code and limit from the rule
        /// number and the unit from the ingredient code.
        /// </summary>
        private int tr_expert_check_3999200001(S_TASK[] sPrmTaskArr)
        {
            char chClauseCls = 'N';
            int nIdx;
            double dUnit = 0.0;
            double dSum = 0.0;
            double dLimit = 0.0;
            string strSpecSeqNo = "".PadRight(5);
            string strJojungCd = string.Empty;
            // Eight spaces; grant numbers are compared on eight characters here, not thirteen as
            // in 3999000001.
            string strGrantNo = "".PadRight(8);
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nIdx = 0;
            S_TASK s_task = sPrmTaskArr[nIdx];
            do
            {
                // The first row's rule number is tested too, so a first row from another rule ends
                // the check at once.
                if ((TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0))
                {
                    if (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    TrFuncs.StrNCpy(ref strSpecSeqNo, s_task.sItem.cSpecSeqNo, 5);
                    // The clause class is read once per claim; dSum restarts on both a claim
                    // change and a grant number change.
                    chClauseCls = this.tr_Expert_ge_clause_cls(s_task.sItem.cSpecSeqNo);
                    dSum = 0.0;
                }
                if (TrFuncs.StrNCmp(s_task.sItem.cMprscGrantNo, strGrantNo, 8) != 0)
                {
                    TrFuncs.StrNCpy(ref strGrantNo, s_task.sItem.cMprscGrantNo, 8);
                    dSum = 0.0;
                }
                // Rules 3999200005 and 3999200006 share code 39992005, and 3999200003 and
                // 3999200009 share 39992003. An unlisted rule number keeps the last values, so on
                // the first row the limit stays 0.
                switch (s_task.cRuleNo)
                {
                    case "3999200001":
                        strJojungCd = "39992001";
                        dLimit = 10.0;
                        break;

                    case "3999200002":
                        strJojungCd = "39992002";
                        dLimit = 100.0;
                        break;

                    case "3999200003":
                        strJojungCd = "39992003";
                        dLimit = 450.0;
                        break;

                    case "3999200004":
                        strJojungCd = "39992004";
                        dLimit = 2.0;
                        break;

                    case "3999200005":
                        strJojungCd = "39992005";
                        dLimit = 1.0;
                        break;

                    case "3999200006":
                        strJojungCd = "39992005";
                        dLimit = 1.0;
                        break;

                    case "3999200007":
                        strJojungCd = "39992006";
                        dLimit = 20.0;
                        break;

                    case "3999200008":
                        strJojungCd = "39992007";
                        dLimit = 40.0;
                        break;

                    case "3999200009":
                        strJojungCd = "39992003";
                        dLimit = 450.0;
                        break;

                    case "3999200010":
                        strJojungCd = "39992008";
                        dLimit = 100.0;
                        break;

                    case "3999200011":
                        strJojungCd = "39992009";
                        dLimit = 8.0;
                        break;

                    case "3999200012":
                        strJojungCd = "39992010";
                        dLimit = 6.0;
                        break;
                }
                // An ingredient not listed gets a unit of 0, so such a row adds nothing.
                switch (s_task.sItem.cMainCompnCd)
                {
                    case "454003ATB":
                    case "107601ATB":
                        dUnit = 5.0;
                        break;

                    case "468502ATB":
                    case "454001ATB":
                    case "107602ATB":
                        dUnit = 10.0;
                        break;

                    case "468501ATB":
                    case "454002ATB":
                        dUnit = 20.0;
                        break;

                    case "468503ATB":
                        dUnit = 40.0;
                        break;

                    case "185701ATB":
                    case "216405ATB":
                    case "216405ASS":
                        dUnit = 50.0;
                        break;

                    case "216406ASS":
                        dUnit = 70.0;
                        break;

                    case "185702ATB":
                        dUnit = 100.0;
                        break;

                    case "216407ASS":
                        dUnit = 140.0;
                        break;

                    case "262500ATB":
                    case "486900ATB":
                    case "378900ATB":
                        dUnit = 1.0;
                        break;

                    // 126202ATB shares the default and so gets 0; case order does not matter in
                    // C#, so 518200ATB and 518300ATB still get 1 although listed after it.
                    case "126202ATB":
                    default:
                        dUnit = 0.0;
                        break;

                    case "518200ATB":
                    case "518300ATB":
                        dUnit = 1.0;
                        break;
                }
                // For any clause class other than '1' the sum restarts on every row, so each row
                // is judged alone; only class '1' claims add up rows with the same grant number.
                // With unit 5 and limit 10, rows of 1.0 and 1.5 give 5, then 12.5, flagging the
                // second, while otherwise neither row is flagged.
                if (chClauseCls != '1')
                {
                    dSum = 0.0;
                }
                dSum += s_task.sItem.fDdMqtyExecFreq * dUnit;
                if (dSum > dLimit)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, strJojungCd, "B", "X");
                }
                else if ((s_task.cRuleNo == "3999200010") && (s_task.sItem.lMdcnExecFreq > 14L))
                {
                    // Rule 3999200010 also flags rows over 14 days when the sum stays within the
                    // limit; for the other rules only the sum counts.
                    this.tr_expert_jrnae_jojung_insert(s_task, strJojungCd, "B", "X");
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[nIdx];
            }
            while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }
    }
}
