/*
 * Holds one set of rule checks, each a method that takes a task array and walks it from index 0
 * for as long as the first ten characters of cRuleNo equal the field strRuleNum. Most checks first
 * call tr_expert_process_sort when cIsSort is 'Y'. They then group consecutive tasks by their
 * five-character cSpecSeqNo and look up related rule results through tr_expert_sunhaeng_exists,
 * using a rule number built from the MidX(cRuleNo, 1, 6) prefix plus a suffix. Findings are
 * recorded through tr_expert_jrnae_msg, tr_expert_jrnae_jojung_insert or tr_expert_change_code.
 * Every method reads sPrmTaskArr[0] before any bounds check, so it needs a non-empty array, and
 * every method returns 0.
 */
using System;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Walks tasks of the current rule. On each new spec number it sets dCount from the lookup
        /// of the prefix+"0001" rule, and it inserts a CONST_STR_PREC_01 adjustment for every task
        /// while that count is positive.
        /// </summary>
        int tr_expert_check_0509010001 (S_TASK[] sPrmTaskArr)
        {
            double            dCount          = 1;
            S_TASK            sTask1,sTask2;
            int               x=0, y=0;
            // Starts as five blanks, so the first task triggers a lookup unless its own spec
            // number is also blank; in that case dCount keeps its initial 1.
            String            sSaveSpecSeqNo = "".PadRight(5);
            char              cClauseCls;

            y = x = 0;
            sTask1 = sPrmTaskArr[x];
            sTask2 = sPrmTaskArr[y];
            
            String            sRuleCode1;
            // Built from the task at index 0 before any sort, so the prefix comes from whichever
            // task was first on entry.
            sRuleCode1 = (String)(TrFuncs.MidX(sTask1.cRuleNo,1,6) + "0001");

            // The sort receives the array and nTaskCnt by reference, so index 0 is read again
            // afterwards instead of reusing the earlier sTask1.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            y = x = 0;
            sTask1 = sPrmTaskArr[x];
            sTask2 = sPrmTaskArr[y];
            do
            {
                // The lookup runs once per run of equal spec numbers; later tasks of the run reuse
                // the cached dCount.
                if (TrFuncs.StrNCmp(sTask1.sItem.cSpecSeqNo, sSaveSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5);

                    dCount = tr_expert_sunhaeng_exists(sTask1, sRuleCode1, "X", "Y");
                }
                // The clause class is looked up for every task, not only at spec changes.
                cClauseCls = tr_Expert_ge_clause_cls(sTask1.sItem.cSpecSeqNo);

                // Class '1' ends the whole check at once, so the tasks that follow, including
                // those of other specs, get no adjustment.
                if (cClauseCls == '1')
                    return (0);

                if (dCount > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask1, TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "N");
                }

                // The array-end break comes before the next element is read; the do-while test
                // then ends the walk at the first task whose rule number differs.
                x++;
                if (x >= sPrmTaskArr.Length)
                    break;
                sTask1 = sPrmTaskArr[x];
            }
            while (TrFuncs.StrNCmp(sTask1.cRuleNo, strRuleNum, 10) == 0);
            return (0);
        }
        /// <summary>
        /// Sums fDdMqtyExecFreq × lMdcnExecFreq over each run of tasks that share a rule and spec
        /// number, and compares the total with the count from the fixed rule "0510010001" once the
        /// run closes. Each task also gets a message on its own when that count is zero.
        /// </summary>
        int tr_expert_check_0510010001 (S_TASK[] sPrmTaskArr)
        {
            double            dCount             = 1;
            S_TASK            sTask1, sTask2;
            int               i = 0, j = 0;
            String            sSaveSpecSeqNo = "".PadRight(5);

            j = i = 0;
            sTask1 = sPrmTaskArr[i];
            sTask2 = sPrmTaskArr[j];

            // Running total for the open group. It is 0 before the first task, so the first
            // boundary test never reports.
            double dCount1 = 0;

            String rulecode01 = TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0001";
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = i = 0;
            sTask1 = sPrmTaskArr[i];
            do
            {
                // A group closes when either the rule number or the spec number changes. The
                // closing report goes to sTask2, which holds the last task of the finished group.
                if (TrFuncs.StrNCmp(sTask1.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sTask1.sItem.cSpecSeqNo, sSaveSpecSeqNo, 5) != 0)
                {
                    // Example: dCount = 3 and a group of two tasks with 1.0×2 and 0.5×4 gives
                    // dCount1 = 4. Since 3 < 4, code "02" is reported once, on the second task.
                    if (dCount1 != 0 && dCount < dCount1)
                    {
                        tr_expert_jrnae_msg(sTask2, TrFuncs.MidX(sTask2.cRuleNo, 1, 6) + "02", "N", '1');
                    }
                    dCount1 = 0;

                    // The rule-number test is the only exit from the do-while(true). The pending
                    // group is reported above before leaving.
                    if (TrFuncs.StrNCmp(sTask1.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    TrFuncs.StrNCpy(ref sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5);
                    // The lookup uses the literal rule number "0510010001" with "X","A", not a
                    // prefix built from the task.
                    dCount = tr_expert_sunhaeng_exists(sTask1, "0510010001", "X", "A");
                }

                dCount1 += (sTask1.sItem.fDdMqtyExecFreq * sTask1.sItem.lMdcnExecFreq);

                // This test runs per task, so a zero count reports CONST_STR_PREC_01 on every task
                // in the group as well as any "02" at its close.
                if (dCount == 0)
                    tr_expert_jrnae_msg(sTask1, TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

                // The current task is stored as sTask2 before advancing, so sTask2 always names
                // the last task added to dCount1.
                sTask2 = sPrmTaskArr[i];
                // Past the end, sTask1 becomes a new S_TASK, so the next pass meets the boundary
                // test with that empty task and flushes the final group there.
                if ((++i) >= sPrmTaskArr.Length)
                    sTask1 = new S_TASK();
                else
                    sTask1 = sPrmTaskArr[i];
            }
            while (true);

            return (0);
        }

        /// <summary>
        /// 이상지질 혈증에서 질환군 판달
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0511040001 (S_TASK[] sPrmTaskArr)
        {
            // For each run of tasks that share a spec and rule number, it fetches the
            // prefix+"0001" and prefix+"0002" rule counts and the spec's clause class once. It
            // then reports CONST_STR_PREC_01 with level '2' on tasks lacking the "0001" result,
            // unless an exemption applies.
            S_TASK           sTask1;
            int              i = 0;
            char             cCheck448 = 'N';
            double           dCount1 = 0, dCount2 = 0;
            String           sSaveSpecSeqNo = "".PadRight(5);
            String           sSaveRuleNo    = "".PadRight(10);

            i = 0;
            sTask1 = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask1 = sPrmTaskArr[i];
            do
            {
                // The rule number is part of the group key here, unlike in the other checks, so
                // the cached values are also refreshed when only the rule number changes.
                if (TrFuncs.StrNCmp(sTask1.sItem.cSpecSeqNo, sSaveSpecSeqNo, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask1.cRuleNo, sSaveRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sSaveRuleNo, sTask1.cRuleNo, 10);

                    dCount1 = tr_expert_sunhaeng_exists(sTask1, (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0001"), "X", "Y");
                    dCount2 = tr_expert_sunhaeng_exists(sTask1, (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0002"), "X", "Y");

                    // Holds the clause class from tr_Expert_ge_clause_cls for the current group.
                    cCheck448 = tr_Expert_ge_clause_cls(sTask1.sItem.cSpecSeqNo);
                }
                // Tasks are exempt when cMedcEftDivNo equals "396" and the clause class is '2', or
                // equals "245" and the "0002" rule count is positive. Any other task is reported
                // when the "0001" count is zero.
                if ( !( sTask1.sItem.cMedcEftDivNo == "396" && cCheck448 == '2' ) &&
                     !( sTask1.sItem.cMedcEftDivNo == "245" && dCount2 > 0 ) )
                {
                    if (dCount1 == 0)
                        tr_expert_jrnae_msg(sTask1, TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');
                }

                // Ends at the array end; otherwise the while test stops at the first task with a
                // different rule number.
                if ((++i) >= sPrmTaskArr.Length)
                    break;

                sTask1 = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask1.cRuleNo, strRuleNum, 10) == 0);
            return (0);                 
        }
        
        /// <summary>
        /// Derives date limits from the patient's birth date: birth+28 days and two day_before
        /// values. For each run of tasks that share rule, spec and the sixth character of cDivCd,
        /// it picks a branch by where the run's end and start dates fall against those limits. It
        /// then changes codes task by task, or sums lMdcnExecFreq over the run and inserts sCode05
        /// adjustments against day counts.
        /// </summary>
        int tr_expert_check_0601010001(S_TASK[] sPrmTaskArr)
        {
            int j = 0;
            int nCnt3 = 0, nCnt4 = 0, nCnt5 = 0, nFDate = 0, nSum = 0, nTSum = 0;
            String sOldDate, sIJaDate;
            String sSaveSpecSeqNo = "".PadRight(5);

            // When cBohoAge is 'Y', the check is skipped entirely.
            if (cBohoAge == 'Y')
                return (0);

            S_TASK sTask1;
            int    i = 0;
            
            char cCl_Check;

            sTask1 = sPrmTaskArr[i];
                
            String sCode01 = TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            String sCode02 = TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "02";
            String sCode03 = TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "03";
            String sCode04 = TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "04";
            String sCode05 = TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "05";
            String sRuleCode1 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0001");
            String sRuleCode2 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0002");
            String sRuleCode3 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0003");
            String sRuleCode4 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0004");

            int      nBirthDay1, nBirthDay2, nChkDay28;
            String   sBirthDay, sNewDate;

            sIJaDate = string.Empty;
            sOldDate = string.Empty;
            
            nSum = 0;
            nTSum = 0;

            cCl_Check = ' ';

            // Sorts with Sort06010100Sort whatever cIsSort holds, and only over the first nTaskCnt
            // elements. Array.Sort throws unless 0 ≤ nTaskCnt ≤ sPrmTaskArr.Length.
            Array.Sort(sPrmTaskArr, 0, nTaskCnt, new Sort06010100Sort());

            j = i = 0;
            sTask1 = sPrmTaskArr[i];

            //행방불명자 통계제외를 위함.
            if (s_Mynae[0].cPatJuminNo[6] == '0' || s_Mynae[0].cPatJuminNo[6] == '9')
            {
                // The century prefix depends on the character at index 6 of
                // s_Mynae[0].cPatJuminNo: '0' or '9' gives "18", '3' or '4' gives "20", and any
                // other character gives "19". The prefix is joined to the MidX(…, 1, 6) part to
                // form sBirthDay.
                sBirthDay = "18" + TrFuncs.MidX(s_Mynae[0].cPatJuminNo, 1, 6);
            }
            else if (s_Mynae[0].cPatJuminNo[6] == '3' || s_Mynae[0].cPatJuminNo[6] == '4')
            {
                sBirthDay = "20" + TrFuncs.MidX(s_Mynae[0].cPatJuminNo, 1, 6);
            }
            else
            {
                sBirthDay = "19" + TrFuncs.MidX(s_Mynae[0].cPatJuminNo, 1, 6);
            }

            // The first limit: the integer form of sBirthDay moved forward 28 days by AddXDay.
            nChkDay28 = TrFuncs.StrToInt(TrFuncs.AddXDay(sBirthDay, 28));
            // For a date value v and divisor D = CONST_LEN_PROCMAX, the next line rebuilds (v / D
            // + 8) × D + v % D, which equals v + 8·D. It is then written back as an eight-digit
            // string.
            j = (TrFuncs.StrToInt(sBirthDay) / CONST_LEN_PROCMAX) + 8;
            sNewDate = (j * CONST_LEN_PROCMAX + (TrFuncs.StrToInt(sBirthDay) % CONST_LEN_PROCMAX)).ToString("00000000");
            // A result starting with 'F' from tr_expert_day_before ends the check with 0 and no
            // findings.
            sIJaDate = tr_expert_day_before(sNewDate);
            if (sIJaDate[0] == 'F') return 0;
            nBirthDay1 = TrFuncs.StrToInt(sIJaDate);

            sNewDate = "";
            sIJaDate = "";

            // The same rebuild as for the first limit, with 70 in place of 8, giving v + 70·D
            // before day_before is applied.
            j = (TrFuncs.StrToInt(sBirthDay) / CONST_LEN_PROCMAX) + 70;
            sNewDate = (j * CONST_LEN_PROCMAX + (TrFuncs.StrToInt(sBirthDay) % CONST_LEN_PROCMAX)).ToString("00000000");
            sIJaDate = tr_expert_day_before(sNewDate);
            if (sIJaDate[0] == 'F') return (0);
            nBirthDay2 = TrFuncs.StrToInt(sIJaDate);

            // Each pass handles one run. Every inner loop advances i at least once, so the outer
            // loop always makes progress. A change of the cDivCd[5] character within one spec
            // starts a new pass that repeats all the lookups.
            do
            {
            sOldDate = "";
            sNewDate = "";

                TrFuncs.StrNCpy(ref sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5);
                // Fills sOldDate as the start date and sNewDate as the end date for the branch
                // tests below. Both are compared as integers.
                tr_Expert_ge_get_from_end_date(sTask1.sItem, ref sOldDate, ref sNewDate);

                cCl_Check = tr_Expert_ge_clause_cls(sSaveSpecSeqNo);

                nTSum = 0;
                nCnt5 = 0;
                nCnt4 = 0;
                nCnt3 = 0;

                // Here cCl_Check holds the clause class. It only selects how nCnt5 is computed,
                // counting from sOldDate up to birth+28 days.
                switch (cCl_Check)
                {
                    case '1':
                        nCnt5 = TrFuncs.GetDayCnt(sOldDate, TrFuncs.AddXDay(sBirthDay, 28));
                        break;
                    default:
                        nCnt5 = tr_Expert_ge_retrt_term_date(sSaveSpecSeqNo, sOldDate, TrFuncs.AddXDay(sBirthDay, 28));
                        break;
                }

                // When the count helper returns EXIT_ERR for the limit of 8, the count falls back
                // to tr_Expert_ge_inoutday for the spec. nCnt4 below does the same for the limit
                // of 70.
                nCnt3 = tr_expert_injung_uninjung_age_cnt(sTask1, 8, "I");

                if (nCnt3 == EXIT_ERR)
                    nCnt3 = tr_Expert_ge_inoutday(sSaveSpecSeqNo);

                nCnt4 = tr_expert_injung_uninjung_age_cnt(sTask1, 70, "R");

                if (nCnt4 == EXIT_ERR)
                    nCnt4 = tr_Expert_ge_inoutday(sSaveSpecSeqNo);

                nSum = 0;

                // From here on, cCl_Check is reused for the sixth character of the division code,
                // and every branch below switches on it.
                cCl_Check = sTask1.sItem.cDivCd[5];
                
                // The end date is on or before birth+28: tasks with division character '3' or '4'
                // get tr_expert_change_code with "1" and sCode04, and others pass unchanged.
                if (TrFuncs.StrToInt(sNewDate) <= nChkDay28)//28일 이전
                {
                    do
                    {
                        cCl_Check = sTask1.sItem.cDivCd[5];
                        switch (cCl_Check)
                        {
                            case '3'://요양병원
                            case '4'://정신병동
                                tr_expert_change_code(sTask1, 6, "1", sCode04, "B", "N");
                                break;
                        }
                        if (++i >= sPrmTaskArr.Length)
                            break;

                        sTask1 = sPrmTaskArr[i];
                        if (TrFuncs.StrNCmp(strRuleNum, sTask1.cRuleNo, 10) != 0 || TrFuncs.StrNCmp(sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5) != 0)
                            break;
                    }
                    while (cCl_Check == sTask1.sItem.cDivCd[5]);
                }
                else if (TrFuncs.StrToInt(sNewDate) <= nBirthDay1)//기준일1 검사
                {
                    // The end date is at most nBirthDay1 and the start date is at most birth+28,
                    // so the run is summed and weighed against nCnt5 and nCnt3. Otherwise the else
                    // branch changes codes.
                    if (TrFuncs.StrToInt(sOldDate) <= nChkDay28)//시작일 검사
                    {
                        do
                        {
                            // Sums the run's execution frequencies. nTSum counts its tasks.
                            nSum += (int)sTask1.sItem.lMdcnExecFreq;
                            nTSum ++;
                            if (++i >= sPrmTaskArr.Length)
                                break;

                            sTask1 = sPrmTaskArr[i];
                        }
                        while (TrFuncs.StrNCmp(strRuleNum, sTask1.cRuleNo, 10) == 0 &&
                               TrFuncs.StrNCmp(sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5) == 0 &&
                               cCl_Check == sTask1.sItem.cDivCd[5]);

                        // i is one past the run after both loop exits, so i − nFDate walks the
                        // run. For example, nTSum = 3 and i = 10 gives indices 7, 8 and 9.
                        nFDate = nTSum;
                        for (; nFDate>0;nFDate--)
                        {
                            switch (cCl_Check)
                            {
                                case '1'://질병군
                                    // Character '1' compares the sum with nCnt5; '3' compares it
                                    // with nCnt3 − nCnt5; '4' inserts for every task; any other
                                    // character inserts nothing.
                                    if (nSum > nCnt5)
                                        tr_expert_jrnae_jojung_insert(sPrmTaskArr[i - nFDate], sCode05, "B", "X");
                                    break;
                                case '3'://요양병원
                                    if (nSum > nCnt3 - nCnt5)
                                        tr_expert_jrnae_jojung_insert(sPrmTaskArr[i - nFDate], sCode05, "B", "X");
                                    break;
                                case '4'://정신병동
                                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i - nFDate], sCode05, "B", "X");
                                    break;
                                default:
                                    break;

                            }
                        }
                    }
                    else
                    {
                        // The run started after birth+28: '1' and '4' tasks are changed with "3"
                        // and sCode01.
                        do
                        {
                            switch (cCl_Check)
                            {
                                case '1'://질병군
                                case '4'://정신병동
                                    tr_expert_change_code(sTask1, 6, "3", sCode01, "B", "N");
                                    break;
                            }
                            if (++i >= sPrmTaskArr.Length)
                                break;

                            sTask1 = sPrmTaskArr[i];
                            if (TrFuncs.StrNCmp(strRuleNum, sTask1.cRuleNo, 10) != 0 || TrFuncs.StrNCmp(sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5) != 0)
                                break;
                        }
                        while (cCl_Check == sTask1.sItem.cDivCd[5]);
                    }
                }
                else if (TrFuncs.StrToInt(sNewDate) < nBirthDay2)//기준일2 검사
                {
                    // The end date is before nBirthDay2: a run that starts by nBirthDay1 is
                    // summed, and otherwise its '1', '3' and '4' tasks are changed with "0" and
                    // sCode02.
                    if (TrFuncs.StrToInt(sOldDate) <= nBirthDay1)//시작일 검사
                    {
                        do
                        {
                            nSum += (int)sTask1.sItem.lMdcnExecFreq;
                            nTSum ++;
                            if (++i >= sPrmTaskArr.Length)
                                break;

                            sTask1 = sPrmTaskArr[i];
                        }
                        while (TrFuncs.StrNCmp(strRuleNum, sTask1.cRuleNo, 10) == 0 &&
                               TrFuncs.StrNCmp(sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5) == 0 &&
                               cCl_Check == sTask1.sItem.cDivCd[5]);

                        nFDate = nTSum;
                        for (; nFDate>0;nFDate--)
                        {
                            switch (cCl_Check)
                            {
                                case '1'://질병군
                                case '4'://정신병동
                                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i - nFDate], sCode05, "B", "X");
                                    break;
                                case '3'://요양병원
                                    // Here '1' and '4' always insert, while '3' inserts only when
                                    // the sum exceeds nCnt3.
                                    if (nSum > nCnt3)
                                        tr_expert_jrnae_jojung_insert(sPrmTaskArr[i - nFDate], sCode05, "B", "X");
                                    break;
                            }
                        }
                    }
                    else
                    {
                        do
                        {
                            switch (cCl_Check)
                            {
                                case '1'://질병군
                                case '3'://요양병원
                                case '4'://정신병동
                                    tr_expert_change_code(sTask1, 6, "0", sCode02, "B", "N");
                                    break;
                            }
                            if (++i >= sPrmTaskArr.Length)
                                break;

                            sTask1 = sPrmTaskArr[i];
                            if (TrFuncs.StrNCmp(strRuleNum, sTask1.cRuleNo, 10) != 0 || TrFuncs.StrNCmp(sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5) != 0)
                                break;
                        }
                        while (cCl_Check == sTask1.sItem.cDivCd[5]);
                    }
                }
                else if (TrFuncs.StrToInt(sOldDate) >= nBirthDay2)//기준일2(70일) 이후
                {
                    // The start date is on or after nBirthDay2: '1' and '3' tasks get "4" and
                    // sCode03, and '4' tasks pass unchanged.
                    do
                    {
                        cCl_Check = sTask1.sItem.cDivCd[5];
                        switch (cCl_Check)
                        {
                            case '1'://질병군
                            case '3'://요양병원
                                tr_expert_change_code(sTask1, 6, "4", sCode03, "B", "N");
                                break;
                        }
                        if (++i >= sPrmTaskArr.Length)
                            break;

                        sTask1 = sPrmTaskArr[i];
                        if (TrFuncs.StrNCmp(strRuleNum, sTask1.cRuleNo, 10) != 0 || TrFuncs.StrNCmp(sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5) != 0)
                            break;
                    }
                    while (cCl_Check == sTask1.sItem.cDivCd[5]);
                }
                else
                {
                    // This branch is reached when the end date is at or past nBirthDay2 but the
                    // start date is before it, so the run spans that limit.
                    do
                    {
                        nSum += (int)sTask1.sItem.lMdcnExecFreq;
                        nTSum ++;
                        if (++i >= sPrmTaskArr.Length)
                            break;

                        sTask1 = sPrmTaskArr[i];
                    }
                    while (TrFuncs.StrNCmp(strRuleNum, sTask1.cRuleNo, 10) == 0 &&
                           TrFuncs.StrNCmp(sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5) == 0 &&
                           cCl_Check == sTask1.sItem.cDivCd[5]);

                    //모든 날수의 숫자만큼 건강 보험 경고 메시지
                    nFDate = nTSum;
                    // Here '1' and '3' always insert, while '4' inserts only when the sum exceeds
                    // nCnt4.
                    for (; nFDate>0;nFDate--)
                    {
                        switch (cCl_Check)
                        {
                            case '1'://질병군
                            case '3'://요양병원
                                tr_expert_jrnae_jojung_insert(sPrmTaskArr[i - nFDate], sCode05, "B", "X");
                                break;
                            case '4'://정신병동
                                if (nSum > nCnt4)
                                    tr_expert_jrnae_jojung_insert(sPrmTaskArr[i - nFDate], sCode05, "B", "X");
                                break;
                            default:
                                break;

                        }
                    }
                }


            }
            // The bounds test is needed because an inner loop can stop at the array end, leaving
            // sTask1 on the last task already handled.
            while (i < sPrmTaskArr.Length && 
                   TrFuncs.StrNCmp(sTask1.cRuleNo, strRuleNum, 10) == 0);
            
            return (0); 
            
        }
        
        /// <summary>
        /// 사회보험정보체크2
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>

        int tr_expert_check_0602010001(S_TASK[] sPrmTaskArr)
        {
            // For each spec number, it fetches the clause class, a count nChk from
            // tr_expert_holi_cnt and nMaxHolicnt from tr_expert_one_ibwon. It keeps a running
            // lMdcnExecFreq total per division code and reports tasks by those values.
            int nChk, nMaxHolicnt = 0;
            char cChk1, cChk2;
            long   lMdcnsum = 0;
            S_TASK  sTask1;
            int     i=0;
            String  sSaveSpecSeqNo = "".PadRight(5);
            String  sDivCode = "";            
            
            nChk  = 0;
            cChk2 = ' ';
            cChk1 = ' ';
            i     = 0;
            sTask1 = sPrmTaskArr[i];

            String sCode01 = TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            String sCode02 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "02");
            String sCode03 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01);
            String sCode04 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "02");

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nChk = 0;
            nMaxHolicnt = 0;
            sTask1 = sPrmTaskArr[i];
            do
            {
                // The three lookups run once per spec run. cChk1 is filled through ref but is not
                // read again in this method.
                if (TrFuncs.StrNCmp(sTask1.sItem.cSpecSeqNo, sSaveSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5);
                    cChk2      = tr_Expert_ge_clause_cls(sSaveSpecSeqNo);
                    nChk       = tr_expert_holi_cnt(sTask1, ref cChk1);
                    nMaxHolicnt= tr_expert_one_ibwon(sSaveSpecSeqNo);
                }
                // The total is reset only when the five-character division code changes. Two
                // adjacent specs with the same code keep adding to one total.
                if (TrFuncs.StrNCmp(sTask1.sItem.cDivCd, sDivCode, 5) != 0)
                {
                    lMdcnsum   = 0;
                    TrFuncs.StrNCpy(ref sDivCode, sTask1.sItem.cDivCd, 5);
                }

                lMdcnsum      += sTask1.sItem.lMdcnExecFreq;
                
                // A count of zero or less reports sCode03 as a code change unless nMaxHolicnt is
                // positive, in which case it becomes an "X" message with sCode01. Clause class '2'
                // always takes the code change. sCode03 is built like sCode01, so both paths carry
                // the same code.
                if (nChk <= 0)//참종 자격 일수 체크
                {
                    if (cChk2 == '2')//당해년도 외래 행위 일수
                        tr_expert_change_code(sTask1, 7, "0", sCode03, "B", "N");
                    else if (nMaxHolicnt > 0)//1일식 일수
                        tr_expert_jrnae_msg(sTask1, sCode01, "X", '1');
                    else
                        tr_expert_change_code(sTask1, 7, "0", sCode03, "B", "N");
                    
                }
                else
                {
                    // Example: nChk = 5 and three tasks with the same code, each with frequency 2,
                    // give running totals 2, 4 and 6. Only the third task gets sCode02.
                    if (lMdcnsum > nChk)
                        tr_expert_jrnae_msg(sTask1, sCode02, "X", '1');
                }

                if ((++i) >= sPrmTaskArr.Length)
                    break;

                sTask1 = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask1.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        /// <summary>
        /// 외래 투약료
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0605010001(S_TASK[] sPrmTaskArr)
        {
            // For each run of tasks with the same spec number, it checks whether the prefix+"0001"
            // and prefix+"0002" rules have results. It reports sCode01 on every task of the run
            // when only the second has one.
            char cCheck1, cCheck2;
            S_TASK  sTask1;
            int     i = 0,  j = 0;
            String  sSaveSpecSeqNo = "".PadRight(5);

            j = i = 0;
            sTask1 = sPrmTaskArr[i];

            String sCode01 = TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            String sRuleCode1 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0001");
            String sRuleCode2 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0002");

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = i = 0;
            sTask1 = sPrmTaskArr[i];

            do
            {
                // Each outer pass begins a new spec run, so the key is taken without comparing it
                // to the previous one.
                TrFuncs.StrNCpy(ref sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5);

                cCheck1 = (tr_expert_sunhaeng_exists(sTask1, sRuleCode1, "X", "Y") > 0) ? 'Y' : 'N';
                cCheck2 = (tr_expert_sunhaeng_exists(sTask1, sRuleCode2, "X", "Y") > 0) ? 'Y' : 'N';

                do
                {
                    // Both flags are fixed for the run, so either all of its tasks are reported or
                    // none are.
                    if (cCheck1 == 'N' && cCheck2 == 'Y')
                        tr_expert_jrnae_msg(sTask1, sCode01, "N", '1');

                    if (++i >= sPrmTaskArr.Length)
                        break;

                    sTask1 = sPrmTaskArr[i];
                }
                while (TrFuncs.StrNCmp(strRuleNum, sTask1.cRuleNo, 10) == 0 && 
                       TrFuncs.StrNCmp(sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5) == 0);
            }
            // The inner loop stops on a rule change, a spec change or the array end, and this test
            // then ends the walk for the first and last of these.
            while(i < sPrmTaskArr.Length && 
                  TrFuncs.StrNCmp(sTask1.cRuleNo, strRuleNum, 10) == 0);
            return (0);
        }



        /// <summary>
        /// 당뇨병 외래진료 경과관찰 관리료
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0606010001(S_TASK[] sPrmTaskArr)
        {
            // For each spec run, it fetches four rule counts and the run's end date, and decides
            // cJunmoon from the hospital type or tr_expert_junmoon_cnt. It also totals daily
            // quantity × execution frequency over the whole run. Each task is then reported
            // against the counts, the date "20010101" and sCheckDoctor.
            int j = 0;
            char cHosType1;
            String sOldDate;
            // cJunmoon is set back to 'N' for each claim before the specialist check.
            char cJunmoon = 'N';
            int nJunmoonCnt, nJunmoonRet;
            double dChkCnt1 = 0;
            double dTonCnt1 = 0, dTonCnt2 = 0;
            double dDoCnt1 = 0, dDoCnt2 = 0;
            String sEndDate, sCheckClauseCode = string.Empty;
            S_TASK sTask1;
            int     i = 0;
            String sSaveSpecSeqNo = "".PadRight(5);

            j = i = 0;
            sTask1 = sPrmTaskArr[i];

            sOldDate = "";
            sEndDate = "";
            cHosType1 = ' ';
            nJunmoonCnt = nJunmoonRet = 0;

            String sCode01 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01);
            String sCode02 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "02");
            String sCode03 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "03");
            String sCode04 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "04");
            String sCode05 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "05");
            String sCode06 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "06");
            String sCode07 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "07");
            String sCode08 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "08");
            String sCode09 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "09");

            String sCode21 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01);
            String sCode22 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "02");
            String sCode23 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "03");
            String sCode24 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "04");
            String sCode25 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "05");
            String sCode26 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "06");
            String sCode27 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "07");
            String sCode28 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "08");
            String sCode29 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "09");

            String sRuleCode10 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0001");
            String sRuleCode11 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0002");
            String sRuleCode12 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0003");
            String sRuleCode13 = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0004");

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = i = 0;
            sTask1 = sPrmTaskArr[i];

            do
            {
                dChkCnt1 = 0;
                TrFuncs.StrNCpy(ref sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5);

                // The two Ton counts come from the "0001" and "0002" rules, and the two Do counts
                // come from the "0003" and "0004" rules, all with "X","A".
                dTonCnt1 = tr_expert_sunhaeng_exists(sTask1, sRuleCode10, "X", "A");
                dTonCnt2 = tr_expert_sunhaeng_exists(sTask1, sRuleCode11, "X", "A");
                dDoCnt1 = tr_expert_sunhaeng_exists(sTask1, sRuleCode12, "X", "A");
                dDoCnt2 = tr_expert_sunhaeng_exists(sTask1, sRuleCode13, "X", "A");

                tr_Expert_ge_get_from_end_date(sTask1.sItem, ref sOldDate, ref sEndDate);

                cHosType1 = tr_expert_get_hosp_type1(sTask1);
                // The return value feeds cJunmoon. The count written through ref is overwritten at
                // the next step, where the variable becomes a look-ahead offset.
                nJunmoonRet = tr_expert_junmoon_cnt(sTask1, TrFuncs.StrToInt(CONST_STR_MACHI), ref nJunmoonCnt);
                cJunmoon = 'N';

                // Hospital types '1' and '4' set cJunmoon to 'Y' directly. Any other type needs a
                // positive nJunmoonRet.
                switch (cHosType1)
                {
                    case '1'://종합병원
                    case '4'://병원
                        cJunmoon = 'Y';
                        break;
                    default:
                        if (nJunmoonRet > 0)
                            cJunmoon = 'Y';
                        break;
                }

                tr_expert_special_fetch(sTask1, "JS001", 'L', ref sCheckClauseCode);
                // Scans ahead from i without moving i, so dChkCnt1 holds the run's full total
                // before any of its tasks is reported.
                nJunmoonCnt = 0;
                do
                {
                    // Example: tasks with 1.0×3 and 2.0×1 give dChkCnt1 = 5.
                    dChkCnt1 = dChkCnt1 + sPrmTaskArr[i + nJunmoonCnt].sItem.fDdMqtyExecFreq * sPrmTaskArr[i + nJunmoonCnt].sItem.lMdcnExecFreq;
                    nJunmoonCnt++;
                }
                while (i + nJunmoonCnt < sPrmTaskArr.Length && TrFuncs.StrNCmp(strRuleNum, sPrmTaskArr[i + nJunmoonCnt].cRuleNo, 10) == 0 &&
                        TrFuncs.StrNCmp(sSaveSpecSeqNo, sPrmTaskArr[i + nJunmoonCnt].sItem.cSpecSeqNo, 5) == 0);

                do
                {
                    //모든 수행 조건 0일 경우
                    if (dTonCnt1 + dTonCnt2 <= 0)
                    {
                        // The end date is compared as an eight-character string against
                        // "20010101". An end date equal to it goes to the else branch, so with no
                        // Do counts it gets sCode05.
                        if (TrFuncs.StrNCmp(sEndDate, "20010101", 8) < 0) //수행 종료일이 2001년 1월 1일 전인 경우
                        {
                            tr_expert_jrnae_msg(sTask1, sCode04, "N", '1');
                        }
                        else
                        {
                            if (dDoCnt1 == 0 && dDoCnt2 == 0)
                            {
                                tr_expert_jrnae_msg(sTask1, sCode05, "N", '1');
                            }
                        }
                    }

                    // With no Ton count, this block needs an end date strictly after "20010101"
                    // and a nonzero Do count. An end date equal to it with Do counts gets neither
                    // report.
                    if (dTonCnt1 + dTonCnt2 > 0 || (dTonCnt1 + dTonCnt2 <= 0 && TrFuncs.StrNCmp(sEndDate, "20010101", 8) > 0 && (dDoCnt1 != 0 || dDoCnt2 != 0)))
                    {
                        if (cJunmoon == 'Y' && sCheckDoctor == "Y")
                        {
                            tr_expert_jrnae_msg(sTask1, sCode01, "N", '1');
                        }

                        // Only dTonCnt1 + dDoCnt1 bound the total. With dChkCnt1 = 5, dTonCnt1 = 2
                        // and dDoCnt1 = 1, every task of the run gets sCode03, since the total is
                        // run-wide.
                        if (dChkCnt1 > dTonCnt1 + dDoCnt1)
                        {
                            tr_expert_jrnae_msg(sTask1, sCode03, "X", '1');
                        }
                    }

                    // Leaving at the array end makes the outer bounds test false as well.
                    if ((++i) >= sPrmTaskArr.Length)
                        break;

                    sTask1 = sPrmTaskArr[i];
                }
                while (TrFuncs.StrNCmp(strRuleNum, sTask1.cRuleNo, 10) == 0 &&
                        TrFuncs.StrNCmp(sSaveSpecSeqNo, sTask1.sItem.cSpecSeqNo, 5) == 0);
            }
            while (i < sPrmTaskArr.Length &&
                   TrFuncs.StrNCmp(sTask1.cRuleNo, strRuleNum, 10) == 0);

            return (0);
        }

        /// <summary>
        /// Checks each task of the current rule on its own, without sorting or spec grouping, and
        /// reports codes by daily quantity, execution frequency and division code range.
        /// </summary>
        int tr_expert_check_0607030001(S_TASK[] sPrmTaskArr)
        {
            String sSaveSpecSeqNo    = "".PadRight(5);
            S_TASK sTask1;
            int    nI=0, nJ=0;
            nJ = nI=0;
            sTask1 = sPrmTaskArr[nJ];

            String sCode01      = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01);
            String sCode02      = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "02");
            String sCode03      = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "03");
            String sCode04      = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "04");
            String sCode05      = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "05");
            String sCode06      = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "06");
            String sCode07      = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "07");
            String sCode08      = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "08");
            String sCode09      = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "09");

            String sRuleCode1   = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01);
            String sRuleCode2   = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "02");
            String sRuleCode3   = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "03");
            String sRuleCode4   = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "04");
            String sRuleCode5   = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "05");
            String sRuleCode6   = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "06");
            String sRuleCode7   = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "07");
            String sRuleCode8   = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "08");
            String sRuleCode9   = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "09");

            String sRuleCode10  = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0001");
            String sRuleCode11  = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0002");
            String sRuleCode12  = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0003");
            String sRuleCode13  = (String)(TrFuncs.MidX(sTask1.cRuleNo, 1, 6) + "0004");


            // Index 0 is handled before any rule-number test, so the first task is checked even if
            // its rule number differs from strRuleNum.
            do
            {
                if (sTask1.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_msg(sTask1, sCode01, "N", '1');
                }

                // A frequency above 1 reports sCode02, and the range test below then does not run
                // for that task.
                if (sTask1.sItem.lMdcnExecFreq > 1)
                {
                    tr_expert_jrnae_msg(sTask1, sCode02, "N", '1');
                }
                else
                {
                    // The range is inclusive at both ends by five-character comparison, so "L3170"
                    // and "L3400" both report sCode03.
                    if (TrFuncs.StrNCmp(sTask1.sItem.cDivCd, "L3170", 5) >= 0 && TrFuncs.StrNCmp(sTask1.sItem.cDivCd, "L3400", 5) <= 0)
                    {
                        tr_expert_jrnae_msg(sTask1, sCode03, "N", '1');
                    }
                }

                // The walk stops at the array end or at the first task whose rule number differs.
                if ((++nI) >= sPrmTaskArr.Length)
                    break;

                sTask1 = sPrmTaskArr[nI];
            }
            while (TrFuncs.StrNCmp(strRuleNum, sTask1.cRuleNo, 10) == 0);
            return (0);
        }
    }
}
