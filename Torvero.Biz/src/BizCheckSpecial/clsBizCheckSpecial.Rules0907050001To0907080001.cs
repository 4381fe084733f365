/*
 * Runs four checks for one rule number over the task array. Each check walks consecutive tasks
 * whose cRuleNo matches strRuleNum and groups them by the first five characters of cDivCd; the
 * last check groups by sequence number and a plus_flag class instead. Within a group it totals
 * fDdMqtyExecFreq and lMdcnExecFreq over tasks where their product is positive. It then either
 * lowers those fields and passes the task to tr_expert_jrnae_jojung_insert, or reports through
 * tr_expert_jrnae_msg and tr_expert_jrnae_msg_all. Each check starts by calling
 * tr_expert_process_sort and reads the returned string of sequence entries, plus the by-ref count,
 * to pick limits. A group closes only when a task differs from the one that opened it, so tasks of
 * one group must sit next to each other, and every check returns 0 whatever it finds.
 */
using System;


namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// 성분중복체크 (예: A,B,C,D제제 합쳐서 하루 3회)
    /// </summary>

    public partial class clsBizCheckSpecial
    {
        //////////////////////////////////////////////////
        /// <summary>
        /// [0907005001] 여러가지 투여제한 약물 사용
        /// 
        /// 
        ///     00: 설명 Text
        ///     0907005001:
        ///     *** 단순경고 *** 신환 무관
        ///     [4.1 8개군으로 분류되어있는 약물류가 중복인가]
        ///         9e303f4b N0301 1회 1일 x 병원분리조제료 21180 not null
        ///         51208e9b N0308 1회 1일 x 병원분리조제료 23110 not null
        ///         fe16ee59 N0316 1회 1일 x 병원분리조제료 23120 not null
        ///         c2b35fe8 N0324 1회 1일 x 병원분리조제료 23120 not null
        ///         8978e55c N0329 1회 1일 x 병원분리조제료 23120 not null
        ///         31cd3f31 N0335 1회 1일 x 병원분리조제료 23120 not null
        ///         6b6002f1 N0341 1회 1일 x 병원분리조제료 23120 not null
        ///         1ff94e68 N0350 1회 1일 x 병원분리조제료 23090 not null
        ///     ** Expert.js 290line
        /// 
        ///     - 자동교정 시 1109 업무 기준으로 grid 바로 적용
        ///     - 1회투여횟수 1회 강제감산, 투약일수, 1회투여량 증감없음
        ///     - 49oct - 4.1번으로 분류되어있는 약물에 대해 8개의 군으로 분류하여 중복처방을 체크한다.
        ///             - Expert.js 290-297line
        /// </summary>
        private int tr_expert_check_0907050001(S_TASK[] sPrmTaskArr)
        {
            int i = 0;
            int cnt = 0;
            int ibwon_cnt = 0;
            int fetchcnt = 0;
			// count keeps the fDdMqtyExecFreq of the group's first counted task; -1 marks that
			// none has been seen yet, so the first counted task always sets it and later tasks are
			// compared with it.
			double count = -1;
            double bun_cnt = 0;
            
            // pharmac_flag turns 'Y' once a suffix outside the listed cases is ranked; after that
            // only 010/050 can still replace div_cd2, and the other listed cases leave it alone.
            char pharmac_flag = Convert.ToChar("N");
            // big_flag turns 'Y' when a counted task's fDdMqtyExecFreq differs from count; from
            // then on suffix ranking stops for the group and, at group end, the report path is
            // taken instead of the trimming path.
            char big_flag = Convert.ToChar("N");				//조제 및 처방료
            // div_cd2 holds the three characters from position 6 of cDivCd that rank highest in
            // the group so far; the trimming pass keeps the first task carrying that suffix.
            string div_cd, div_cd2;
            string sp_data = "".PadRight(5);
            // compare holds the first five characters of the current group's cDivCd. It starts
            // empty while all counters are zero, so the group-end block run for the first task
            // reports nothing and only opens the first group.
            string compare = "";
            div_cd2 = "";

            S_TASK sTask, BTask;
            int point, point_b;

            // i enters the sort as nTaskCnt and comes back rewritten; it then sets the slot offset
            // for sp_data and, when above 1, replaces the result of tr_expert_one_ibwon in
            // ibwon_cnt.
            i = nTaskCnt;

            div_cd = tr_expert_process_sort(sPrmTaskArr, ref i, 2);

            point_b = point = 0;
            sTask = sPrmTaskArr[point];
            BTask = sPrmTaskArr[point_b];

            // The sort result is read as 6-character slots: cnt is the slot count minus i, floored
            // at 0, and sp_data takes five characters from slot cnt. Example: a 24-character
            // result with i = 1 gives cnt = 3, so sp_data is read from character 19, the fourth
            // slot.
            cnt = TrFuncs.LenX(div_cd);
            cnt = cnt / 6 - i;

            if (cnt <= 0)
                cnt = 0;

            TrFuncs.StrNCpy(ref sp_data, TrFuncs.MidX(div_cd, (cnt * 6) + 1), 5);

            // Unless tr_Expert_ge_clause_cls returns '1' for sp_data, the leading rule tasks are
            // switched off one by one up to the first task whose cSpecSeqNo equals sp_data; with
            // '1' the scan starts at index 0 with nothing changed.
            if (tr_Expert_ge_clause_cls(sp_data) != '1')
            {
                while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0 &&
                       TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sp_data, 5) != 0)
                {
                    //청구코드             투여일수                         1회투여량
                    if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                    {
                        // A zero fDdMqtyExecFreq makes the product zero, so the counting loop
                        // below passes over this task; the change is handed on with code 09070501.
                        sTask.sItem.fDdMqtyExecFreq   = 0;
                        //                강제감산                    투약일수,            1회투여량 증감없음            
                        tr_expert_jrnae_jojung_insert(sTask, "09070501", "B", "X");
                    }

                    point++;
                    if (point >= sPrmTaskArr.Length) break;
                    sTask = sPrmTaskArr[point];
                }
            }

            // Reached only when the switch-off scan ran past the last task without meeting
            // sp_data, leaving nothing to group.
            if (point >= sPrmTaskArr.Length)
            {
                return 0;
            }

            // BTask and point_b remember where the current group starts, because the trimming pass
            // at group end walks the group again from that point.
            BTask = sTask;
            point_b = point;

            fetchcnt = 0;
            bun_cnt = 0;
            
            // ibwon_cnt picks the report at group end: non-zero sends 09070504, and zero leaves
            // the choice between reporting and trimming to big_flag.
            ibwon_cnt = tr_expert_one_ibwon("ALL");
            if (i > 1)
                ibwon_cnt = i;

            while (true)
            {
                // A group ends when the rule number, the sequence number or the five-character
                // code changes; this block first settles the closing group, then opens a new one
                // from sTask.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0      ||
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sp_data, 5) != 0 ||
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, compare, 5) != 0)
                {
                    // bun_cnt sums the product only for N0652 and N0654 tasks, so more than 1 here
                    // means those codes exceed one in total; the whole group is then reported with
                    // 09070501 and nothing else is checked.
                    if (bun_cnt > 1)						//관련초진분류
                    {
                        tr_expert_jrnae_msg_all(sPrmTaskArr, point_b, "ALL", compare, "09070501", "X", '1');
                    }
                    else if (fetchcnt > 1)
                    {
                        // When the other codes total two or more in lMdcnExecFreq, the group is
                        // reported rather than trimmed if ibwon_cnt is set (09070504) or the doses
                        // differed (09070503). Example: ibwon_cnt = 0, fetchcnt = 3 and big_flag
                        // 'N' go to the trimming loop.
                        if (ibwon_cnt != 0 || (ibwon_cnt == 0 && big_flag == 'Y'))
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, point_b, "ALL", compare, ibwon_cnt != 0 ? "09070504" : "09070503", "X", '1');
                        }
                        else
                        {
                            // Trimming pass from the group start: the first counted task whose
                            // suffix equals div_cd2 keeps at most 1 in lMdcnExecFreq, and every
                            // other counted task gets 0; each change is handed on with 09070502.
                            while ((TrFuncs.StrNCmp(BTask.cRuleNo, strRuleNum, 10) == 0) &&
                                   (TrFuncs.StrNCmp(BTask.sItem.cDivCd, compare, 5) == 0))
                            {
                                if (BTask.sItem.fDdMqtyExecFreq * BTask.sItem.lMdcnExecFreq > 0)
                                {
                                    if (TrFuncs.StrNCmp(TrFuncs.MidX(BTask.sItem.cDivCd, 6), div_cd2, 3) == 0)
                                    {
                                        // Overwriting div_cd2 with "xxx" sends later tasks with
                                        // the same suffix to the zeroing branch, so no second task
                                        // with that suffix is kept.
                                        div_cd2 = "xxx";
                                        if (BTask.sItem.lMdcnExecFreq > 1)
                                        {
                                            BTask.sItem.lMdcnExecFreq = 1;
                                            tr_expert_jrnae_jojung_insert(BTask, "09070502", "B", "X");
                                        }
                                    }
                                    else
                                    {
                                        // Any counted task other than the kept one loses all of
                                        // its lMdcnExecFreq.
                                        BTask.sItem.lMdcnExecFreq = 0;
                                        tr_expert_jrnae_jojung_insert(BTask, "09070502", "B", "X");
                                    }
                                }

                                point_b++;

                                if (point_b >= sPrmTaskArr.Length)
                                    break;

                                BTask = sPrmTaskArr[point_b];
                            }
                        }
                    }

                    // A task of another rule ends the loop here, after the group before it has
                    // been settled above.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // The new group is keyed by this task's code and sequence number, and all
                    // per-group counters, flags, i, count and the ranked suffix start over.
                    TrFuncs.StrNCpy(ref compare, sTask.sItem.cDivCd, 5);
                    TrFuncs.StrNCpy(ref sp_data, sTask.sItem.cSpecSeqNo, 5);

                    fetchcnt = 0;
                    bun_cnt  = 0;

                    BTask = sTask;
                    point_b = point;

                    i = 0;

                    big_flag = pharmac_flag = Convert.ToChar("N");
                    count = -1;
                    div_cd2 = "";
                }

                // Only tasks where fDdMqtyExecFreq times lMdcnExecFreq is positive are counted or
                // ranked; zeroed tasks pass straight on to the next one.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    if (TrFuncs.StrNCmp(sp_data, sTask.sItem.cSpecSeqNo, 5) != 0)
                    {
                        i++;
                    }

                    // N0652 and N0654 add their full product to bun_cnt; every other code adds its
                    // lMdcnExecFreq to fetchcnt and is held to at most 1 in fDdMqtyExecFreq,
                    // handed on with 09070503.
                    if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0652", 5) == 0 ||                         //병원3_조제료
					    TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0654", 5) == 0)                            //병원1_조제료	
                    {
                        bun_cnt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                    }
                    else
                    {
                        fetchcnt += (int)sTask.sItem.lMdcnExecFreq;

                        if (sTask.sItem.fDdMqtyExecFreq > 1)
                        {
                            sTask.sItem.fDdMqtyExecFreq = 1;
                            tr_expert_jrnae_jojung_insert(sTask, "09070503", "B", "X");
                        }
                    }

                    // Ranking runs only while all counted tasks so far share one fDdMqtyExecFreq.
                    // For codes other than N0652/N0654, count is compared after the clamp above,
                    // so a task lowered from 3 to 1 matches a task that already had 1.
                    if (big_flag == 'N')
                    {
                        if (count == -1)
                        {
                            count = sTask.sItem.fDdMqtyExecFreq;
                        }
                        if (count != sTask.sItem.fDdMqtyExecFreq)
                        {
                            big_flag = Convert.ToChar("Y");
                        }
                        else
                        {
                            // 010/050 always win. 011/012/051/052 replace anything but 010/050.
                            // 001/002 replace anything but those six. 013/053 replace only "003"
                            // or an empty value, and 003 is taken only when nothing is held.
                            // Example: suffixes 001, 011, 003 in that order leave div_cd2 = "011".
                            switch (TrFuncs.MidX(sTask.sItem.cDivCd, 6, 3))
                            {
                                case "010":
                                case "050":
                                    TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                                    break;

                                case "011":
                                case "012":
                                case "051":
                                case "052":

                                    if (TrFuncs.StrNCmp(div_cd2, "010", 3) != 0 &&
                                        TrFuncs.StrNCmp(div_cd2, "050", 3) != 0 &&
                                        pharmac_flag == 'N')
                                    {
                                        TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                                    }
                                    break;

                                case "001":
                                case "002":
                                    if (TrFuncs.StrNCmp(div_cd2, "010", 3) != 0 &&
                                        TrFuncs.StrNCmp(div_cd2, "050", 3) != 0 &&
                                        TrFuncs.StrNCmp(div_cd2, "011", 3) != 0 &&
                                        TrFuncs.StrNCmp(div_cd2, "012", 3) != 0 &&
                                        TrFuncs.StrNCmp(div_cd2, "051", 3) != 0 &&
                                        TrFuncs.StrNCmp(div_cd2, "052", 3) != 0 &&
                                        pharmac_flag == 'N')
                                    {
                                        TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                                    }
                                    break;

                                case "013":
                                case "053":
                                    if (TrFuncs.StrNCmp(div_cd2, "003", 3) == 0 || 
                                        (div_cd2.Length == 0 && pharmac_flag == 'N'))
                                    {
                                        TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                                    }
                                    break;

                                case "003":
                                    if (div_cd2.Length == 0 && pharmac_flag == 'N')
                                        TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                                    break;

                                // An unlisted suffix replaces anything but 010/050 and sets
                                // pharmac_flag, which then stops the lower listed cases from
                                // replacing it.
                                default:
                                    if (TrFuncs.StrNCmp(div_cd2, "010", 3) != 0 &&
                                        TrFuncs.StrNCmp(div_cd2, "050", 3) != 0)
                                    {
                                        TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                                    }

                                    pharmac_flag = Convert.ToChar("Y");
                                    break;
                            } //close inner switch ...
                        }
                    }
                } //close ..하루투약

                //loop 돌수있도록 "TASK" 로 진행
                point++;
                // Past the array end an empty S_TASK is taken instead of indexing further, so the
                // next pass still has a task to compare and can close the last group.
                if (point >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[point];
                }
            } //close while ...

            return 0;
        }

        //////////////////////////////////////////////////
        /// <summary>
        /// [0907006001] 투여기간중 투여제한 약물 사용
        /// 
        /// 
        ///     00: 설명 Text
        ///     *** 단순경고 *** 신환 무관
        ///     0907006001:
        ///     [4.1 8개군으로 분류되어있는 약물류가 중복인가]
        ///         1ff94e68 N0350 x 병원분리조제료 23090 not null
        ///         2760e809 N0351 1회 1일 x 병원분리조제료 23190 not null
        ///         d462ea49 N0354 1회 1일 x 병원분리조제료 23100 not null
        ///         78278b3e N0355 1회 1일 x 병원분리조제료 23180 not null
        /// 
        ///         c2b35fe8 N0324 x 병원분리조제료 23120 not null
        ///         9c606478 N0325 1회 1일 x 병원분리조제료 23200 not null
        ///         8978e55c N0329 x 병원분리조제료 23120 not null
        ///         20394f8b N0330 1회 1일 x 병원분리조제료 23190 not null
        ///         c2cd231a N0333 1회 1일 x 병원분리조제료 23110 not null
        ///         51208e9b N0308 x 병원분리조제료 23110 not null
        ///         fe16ee59 N0316 x 병원분리조제료 23120 not null
        ///         9e303f4b N0301 x 병원분리조제료 21180 not null
        ///         31cd3f31 N0335 x 병원분리조제료 23120 not null
        ///         6b6002f1 N0341 x 병원분리조제료 23120 not null
        ///     ** Expert.js 290line
        /// 
        ///     - N0147 단순경고 Expert.js 291line
        ///         d3cfe340 N0147
        ///         e02e4bd5 N0148
        ///     - 적용
        ///         2일 강제감산
        ///         1109 업무 기준으로 grid 바로 적용
        ///     - Pdata p909.pc
        ///         09070601 - 조제
        ///         09070602 - 조제
        ///         09070603 - 조제
        ///         09070604 - 처방료
        ///         09070605 - 조제
        ///         09070606 - 처방료
        /// </summary>
        private int tr_expert_check_0907060001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask, BTask, tempTask;
            int point, point2, point3, i, j;
            // owon_flag is the result of tr_expert_one_ibwon("ALL"); when non-zero it lets a Q2260
            // group with owon_flag2 '1' be reported with 09070605 instead of trimmed.
            int owon_flag = 0;
            // ibol_flag counts the non-empty entries split from the sort result and bounds every
            // later read of sp_date.
            int ibol_flag = 0;
            int fetchcnt = 0;

            char pharmac_flag = Convert.ToChar("N");
            char big_flag = Convert.ToChar("N");			//조제 및 처방료
            // owon_flag2 is set from tr_expert_imom_exist when a Q2260 group opens and is read
            // only for Q2260 groups, where 'Y' and '1' each select a report instead of trimming.
            char owon_flag2 = Convert.ToChar("X");
            string div_cd, div_cd2;
            string spec_no;
            string string_any_divcd;
            // owon_date becomes "Y" when owon_flag exceeds 1 and is the flag argument of every
            // report and change whenever fetchcnt is 0.
            string owon_date = "X";
            // These slots hold the sequence numbers split from the sort result, at least 31 and
            // one per task, so every non-empty entry fits.
            string[] sp_date = new string[Math.Max(31, sPrmTaskArr.Length)];
            int[] fetchcnt2 = new int[sp_date.Length];
            int[] fetchcnt3 = new int[sp_date.Length];
            // total_ownoun_day sums lMdcnExecFreq over the group's counted tasks; more than 2
            // triggers the group-end handling.
            int total_ownoun_day;
            // as_date holds the second-choice suffix, ranked during the first trimming pass among
            // tasks whose suffix differs from div_cd2.
            string as_date = "";
            char cTmp = Convert.ToChar("N");
            string sTemp = string.Empty;
            char check_flag = Convert.ToChar("N");
            string sp_data = "".PadRight(5);
            int m;

            // bun_cnt adds the product for N0147 and N0148 tasks and is never reset between
            // groups, so it totals them over all groups of the rule.
            double bun_cnt = 0;

            div_cd2 = "";

            // Only the first 31 slots are cleared; later reads of sp_date stop below ibol_flag,
            // and the split fills those slots.
            for (m = 0; m < 31; m++)
            {
                sp_date[m] = "";
                fetchcnt3[m] = 0;
                fetchcnt2[m] = 0;
            }

            total_ownoun_day = 0;

            // fetchcnt carries the count into and out of the sort but is set to 0 when the first
            // group opens, before any group-end test reads it; after that it counts counted tasks
            // whose sequence number differs from the group's first task.
            fetchcnt = nTaskCnt;
            div_cd = tr_expert_process_sort(sPrmTaskArr, ref fetchcnt, 3);

            point3 = point = point2 = 0;
            sTask = sPrmTaskArr[point];
            BTask = sPrmTaskArr[point2];

            string[] loopTmpArray = div_cd.Split("|".ToCharArray());

            for (i = 0; i < loopTmpArray.Length; i++)
            {
                if (loopTmpArray[i].Length > 0)
                {
                    spec_no = loopTmpArray[i];
                    sp_date[ibol_flag++] = spec_no;
                }
            }

            // fetchcnt2[0] passes the entry count and fetchcnt2[1] the value 2 to
            // tr_expert_week_chk.
            fetchcnt2[0] = ibol_flag;
            fetchcnt2[1] = 2;
            tr_expert_week_chk(sp_date, fetchcnt2);
            owon_flag = tr_expert_one_ibwon("ALL");
            if (owon_flag > 1)
            {
                owon_date = "Y";
            }

            // tempTask and point3 mark the group start for the second trimming pass, kept apart
            // from BTask and point2, which the first pass moves forward.
            tempTask = sTask;
            point3 = point;
            
            // The code of the current group starts empty, so the first task opens a group while
            // total_ownoun_day is still 0 and nothing is reported.
            string_any_divcd = ""; //청구코드를 구하기 위한 변수

            for ( ; ; )
            {
                // A group ends on a new rule number or a new five-character code; sequence numbers
                // may differ inside one group.
                if ((TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(sTask.sItem.cDivCd, string_any_divcd, 5) != 0))
                {
                    // When the closing group sums more than 2, a non-Q2260 code is only reported
                    // with 09070602. Q2260 is reported or trimmed depending on owon_flag2,
                    // owon_flag and fetchcnt.
                    if (total_ownoun_day > 2)
                    {
                        #region *
                        if (TrFuncs.StrNCmp(string_any_divcd, "Q2260", 5) == 0)
                        {
                            if (owon_flag2 == 'Y')
                            {
                                tr_expert_jrnae_msg_all(sPrmTaskArr, point2, "ALL", string_any_divcd, "09070603", "Y", '1');
                            }
                            else
                            {
                                // With owon_flag2 '1', the group is reported with 09070605 when
                                // owon_flag is non-zero or the group spans several sequence
                                // numbers; the flag argument is "Y" when fetchcnt is non-zero and
                                // owon_date otherwise.
                                if (owon_flag2 == Convert.ToChar("1") &&
                                    (owon_flag != 0 || fetchcnt != 0))
                                {
                                    tr_expert_jrnae_msg_all(sPrmTaskArr, point2, "ALL", string_any_divcd, "09070605", (fetchcnt != 0) ? "Y" : owon_date, '1');
                                }
                                else
                                {
                                    // First trimming pass from the group start: tasks carrying
                                    // div_cd2 are kept and marked plus_flag "P" until their
                                    // lMdcnExecFreq reach 2, and the task that crosses 2 is cut by
                                    // the excess. The suffixes of all other tasks are ranked into
                                    // as_date.
                                    total_ownoun_day = 0;
                                    pharmac_flag = big_flag = Convert.ToChar("N");
                                    while (TrFuncs.StrNCmp(BTask.cRuleNo, strRuleNum, 10) == 0 &&
                                           TrFuncs.StrNCmp(BTask.sItem.cDivCd, string_any_divcd, 5) == 0)
                                    {
                                        if (BTask.sItem.fDdMqtyExecFreq * BTask.sItem.lMdcnExecFreq > 0)
                                        {
                                            // pharmac_flag here means 2 is already covered, so the
                                            // next counted task ends the pass.
                                            if (pharmac_flag == 'Y') break;

                                            if (TrFuncs.StrNCmp(TrFuncs.MidX(BTask.sItem.cDivCd, 6), div_cd2, 3) == 0)
                                            {
                                                total_ownoun_day += (int)BTask.sItem.lMdcnExecFreq;
                                                BTask.sItem.plus_flag = "P";

                                                if (total_ownoun_day > 2)
                                                {
                                                    // Only the excess is cut. Example: kept tasks of 1
                                                    // and 3 give totals 1 then 4, so the second drops by
                                                    // 2 to 1 and the total is held at 2.
                                                    BTask.sItem.lMdcnExecFreq -= (total_ownoun_day - 2);
                                                    //                         일수변경             단순알림
                                                    tr_expert_jrnae_jojung_insert(BTask, "09070602", "B", (fetchcnt != 0) ? "Y" : owon_date);
                                                    total_ownoun_day = 2;
                                                    pharmac_flag = 'Y';
                                                }
                                                else if (total_ownoun_day == 2)
                                                {
                                                    pharmac_flag = 'Y';
                                                }
                                            }
                                            else
                                            {
                                                // StrToInt turns the suffix into a number, so labels
                                                // such as 010 and 050 are the decimal values 10 and
                                                // 50 in C#. The order matches the main scan, and
                                                // big_flag, set by an unlisted suffix, blocks the
                                                // lower cases.
                                                switch (TrFuncs.StrToInt(TrFuncs.MidX(BTask.sItem.cDivCd, 6)))
                                                {
                                                    case 010:
                                                    case 050:
                                                        TrFuncs.StrNCpy(ref as_date, TrFuncs.MidX(BTask.sItem.cDivCd, 6), 3);break;
                                                    case 011:
                                                    case 012:
                                                    case 051:
                                                    case 052:
                                                        if (TrFuncs.StrNCmp(as_date, "010", 3) != 0 &&
                                                            TrFuncs.StrNCmp(as_date, "050", 3) != 0 &&
                                                            big_flag == 'N')
                                                        {
                                                            TrFuncs.StrNCpy(ref as_date, TrFuncs.MidX(BTask.sItem.cDivCd, 6), 3);
                                                        }
                                                        break;
                                                    case 001:
                                                    case 002:
                                                        if (TrFuncs.StrNCmp(as_date, "010", 3) != 0 &&
                                                            TrFuncs.StrNCmp(as_date, "050", 3) != 0 &&
                                                            TrFuncs.StrNCmp(as_date, "011", 3) != 0 &&
                                                            TrFuncs.StrNCmp(as_date, "012", 3) != 0 &&
                                                            TrFuncs.StrNCmp(as_date, "051", 3) != 0 &&
                                                            TrFuncs.StrNCmp(as_date, "052", 3) != 0 &&
                                                            big_flag == 'N')
                                                        {
                                                            TrFuncs.StrNCpy(ref as_date, TrFuncs.MidX(BTask.sItem.cDivCd, 6), 3);
                                                        }
                                                        break;
                                                    case 013:
                                                    case 053:
                                                        if (TrFuncs.StrNCmp(as_date, "003", 3) == 0 ||
                                                            (as_date.Length == 0 && big_flag == 'N'))
                                                        {
                                                            TrFuncs.StrNCpy(ref as_date, TrFuncs.MidX(BTask.sItem.cDivCd, 6), 3);
                                                        }
                                                        break;
                                                    case 003:
                                                        {
                                                            if (as_date.Length == 0 && big_flag == 'N')
                                                            {
                                                                TrFuncs.StrNCpy(ref as_date, TrFuncs.MidX(BTask.sItem.cDivCd, 6), 3);
                                                            }
                                                        }
                                                        break;
                                                    default:
                                                        if (TrFuncs.StrNCmp(as_date, "010", 3) != 0 &&
                                                            TrFuncs.StrNCmp(as_date, "050", 3) != 0)
                                                        {
                                                            TrFuncs.StrNCpy(ref as_date, TrFuncs.MidX(BTask.sItem.cDivCd, 6), 3);
                                                        }
                                                        big_flag = Convert.ToChar("Y");
                                                        break;
                                                } //close  ...(투여기간)
                                            }
                                        } //close ..투여기간

                                        point2++;
                                        if (point2 >= sPrmTaskArr.Length) break;
                                        BTask = sPrmTaskArr[point2];

                                    } //close while ...

                                    // Second trimming pass from the group start: one task with
                                    // suffix as_date fills what is still missing up to 2, and
                                    // every other counted task not marked "P" is set to 0; each
                                    // change is handed on with 09070602.
                                    BTask = tempTask;
                                    point2 = point3;

                                    while (TrFuncs.StrNCmp(tempTask.cRuleNo, strRuleNum, 10) == 0 &&
                                           TrFuncs.StrNCmp(tempTask.sItem.cDivCd, string_any_divcd, 5) == 0)
                                    {
                                        if (tempTask.sItem.fDdMqtyExecFreq * tempTask.sItem.lMdcnExecFreq > 0)
                                        {
                                            // Runs only while fewer than 2 are covered; as_date
                                            // then becomes "zzz", so at most one second-choice
                                            // task is taken. Example: 1 kept plus a second choice
                                            // of 4 gives 5, so that task is cut by 3 to 1.
                                            if (total_ownoun_day < 2 && TrFuncs.StrNCmp(TrFuncs.MidX(tempTask.sItem.cDivCd, 6), as_date, 3) == 0)
                                            {
                                                total_ownoun_day += (int)tempTask.sItem.lMdcnExecFreq;
                                                if (total_ownoun_day > 2)
                                                {
                                                    tempTask.sItem.lMdcnExecFreq -= (total_ownoun_day - 2);
                                                    //                         일수변경             단순알림
                                                    tr_expert_jrnae_jojung_insert(tempTask, "09070602", "B", (fetchcnt != 0) ? "Y" : owon_date);
                                                    pharmac_flag = 'Y';
                                                }
                                                as_date = "zzz";
                                            }
                                            else
                                            {
                                                // Tasks kept in the first pass carry "P" and are
                                                // left alone; all others lose their lMdcnExecFreq.
                                                if (tempTask.sItem.plus_flag[0] != 'P')
                                                {
                                                    tempTask.sItem.lMdcnExecFreq = 0;
                                                    tr_expert_jrnae_jojung_insert(tempTask, "09070602", "B", (fetchcnt != 0)?"Y":owon_date);
                                                }
                                            }
                                        } //close ..투약일수

                                        point3++;
                                        if (point3 >= sPrmTaskArr.Length) break;
                                        tempTask = sPrmTaskArr[point3];

                                    } //close while ...

                                    total_ownoun_day = 2;   
                                }

                            }  //close if ...

                        }//close if ...
                        else
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, point2, "ALL", string_any_divcd, "09070602", (fetchcnt != 0)?"Y":owon_date, '1');
                        }
                        #endregion
                    }
                    else if (bun_cnt == 2 && TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        // Reached only at the end of the rule's tasks with a group total of 2 or
                        // less. If bun_cnt is exactly 2, each N0147 or N0148 task of the last
                        // group, from BTask on, is reported with 09070606.
                        while (TrFuncs.StrNCmp(BTask.cRuleNo, strRuleNum, 10) == 0 &&
                               TrFuncs.StrNCmp(BTask.sItem.cDivCd, string_any_divcd, 5) == 0)
                        {
                            if ((TrFuncs.StrNCmp(BTask.sItem.cDivCd, "N0147", 5) == 0) || (TrFuncs.StrNCmp(BTask.sItem.cDivCd, "N0148", 5) == 0))
                            {
                                //                단순알림
                                tr_expert_jrnae_msg(BTask, "09070606", "X", '1');
                            }

                            point2++;
                            if (point2 >= sPrmTaskArr.Length) break;
                            BTask = sPrmTaskArr[point2];
                        }                 
                    }

                    // A task of another rule ends the loop after the group before it has been
                    // settled.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;
    
                    // Opening a group: sp_data and the code come from this task, and both trimming
                    // start points are set here. Counters, flags and ranked suffixes start over,
                    // while bun_cnt carries on.
                    TrFuncs.StrNCpy(ref sp_data, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref string_any_divcd, sTask.sItem.cDivCd, 5);

                    total_ownoun_day = 0;

                    BTask        = sTask;
                    point2       = point;
                    tempTask     = sTask;
                    point3       = point;

                    if (TrFuncs.StrNCmp(string_any_divcd, "Q2260", 5) == 0)
                    {
                        //월, 화 존재CHK
                        owon_flag2 = tr_expert_imom_exist(sPrmTaskArr, point3, string_any_divcd);
                    }

                    // fetchcnt3 is cleared over its full length, not only the first 31 slots.
                    for (i = 0; i < fetchcnt3.Length; i++)
                    {
                        fetchcnt3[i] = 0;
                    }

                    pharmac_flag = big_flag = Convert.ToChar("N");
                    fetchcnt = 0;
                    div_cd2  = "";
                    as_date  = "";
                }

                // Only tasks with a positive product are clamped, counted and ranked.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    if (sTask.sItem.fDdMqtyExecFreq > 1)
                    {
                        // A special-fetch result for key JT001 that contains a "B" entry among its
                        // "/"-separated parts allows up to 2 a day. check_flag is cleared before
                        // each fetch, so only this line's lookup decides.
                        check_flag = 'N';
                        cTmp = tr_expert_special_fetch(sTask, "JT001", 'L', ref sTemp);
                        if (cTmp == 'Y')
                        {
                            string[] TempDiv = sTemp.Split("/".ToCharArray());

                            for (m = 0; m < TempDiv.Length; m++)
                            {
                                if (TempDiv[m].ToString().Trim() == "B")
                                {
                                    check_flag = 'Y';
                                }
                            }

                            cTmp = 'N';
                        }

                        // Q2260 is always held to 1 in fDdMqtyExecFreq (09070601). Other codes
                        // above 1 are only reported with 09070604, unless the JT001 lookup allowed
                        // 2, in which case values above 2 are lowered to 2 (09070603).
                        if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "Q2260", 5) == 0)
                        {
                            sTask.sItem.fDdMqtyExecFreq = 1;
                            //                강제감산       일수변경                    양변 줄임
                            tr_expert_jrnae_jojung_insert(sTask, "09070601", "B", "X");
                        }
                        else if (check_flag != 'Y')
                        {
                            //                단순알림
                            tr_expert_jrnae_msg(sTask, "09070604", "X", '1');
                        }
                        else if (sTask.sItem.fDdMqtyExecFreq > 2)
                        {
                            sTask.sItem.fDdMqtyExecFreq = 2;
                            // 일수변경
                            tr_expert_jrnae_jojung_insert(sTask, "09070603", "B", "X");
                        }
                    }

                    // Counts tasks of the group whose sequence number differs from the group's
                    // first task; a non-zero fetchcnt makes the flag argument "Y".
                    if (TrFuncs.StrNCmp(sp_data, sTask.sItem.cSpecSeqNo, 5) != 0)
                    {
                        fetchcnt++;
                    }

                    // Ranks this task's suffix into div_cd2 in the same order the trimming pass
                    // uses for as_date; once an unlisted suffix sets big_flag, the lower listed
                    // cases stop replacing it.
                    switch (TrFuncs.StrToInt(TrFuncs.MidX(sTask.sItem.cDivCd, 6)))
                    {
                        case 010:
                        case 050: TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3); break;
                        case 011:
                        case 012:
                        case 051:
                        case 052:
                            if (TrFuncs.StrNCmp(div_cd2, "010", 3) != 0 &&
                                TrFuncs.StrNCmp(div_cd2, "050", 3) != 0 &&
                                big_flag == 'N')
                            {
                                TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                            }
                            break;
                        case 001:
                        case 002:
                            if (TrFuncs.StrNCmp(div_cd2, "010", 3) != 0 &&
                                TrFuncs.StrNCmp(div_cd2, "050", 3) != 0 &&
                                TrFuncs.StrNCmp(div_cd2, "011", 3) != 0 &&
                                TrFuncs.StrNCmp(div_cd2, "012", 3) != 0 &&
                                TrFuncs.StrNCmp(div_cd2, "051", 3) != 0 &&
                                TrFuncs.StrNCmp(div_cd2, "052", 3) != 0 &&
                                big_flag == 'N')
                            {
                                TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                            }
                            break;
                        case 013:
                        case 053:
                            if (TrFuncs.StrNCmp(div_cd2, "003", 3) == 0 || 
                                (div_cd2.Length == 0 && big_flag == 'N'))
                            {
                                TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                            }
                            break;

                        case 003:
                            if (div_cd2.Length == 0 && big_flag == 'N')
                            {
                                TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                            }
                            break;

                        default:
                            if (TrFuncs.StrNCmp(div_cd2, "010", 3) != 0 &&
                                TrFuncs.StrNCmp(div_cd2, "050", 3) != 0)
                            {
                                TrFuncs.StrNCpy(ref div_cd2, TrFuncs.MidX(sTask.sItem.cDivCd, 6), 3);
                            }
                            big_flag = 'Y';
                            break;
                    } //close  ...(투여기간)

                    // Every counted task adds its lMdcnExecFreq to the group total, whatever its
                    // suffix.
                    total_ownoun_day += (int)sTask.sItem.lMdcnExecFreq;
                    if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0147", 5) == 0 || 
                        TrFuncs.StrNCmp(sTask.sItem.cDivCd, "N0148", 5) == 0)
                    {
                        bun_cnt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                    }

                    // Adds lMdcnExecFreq to fetchcnt3 for each split entry equal to this task's
                    // sequence number.
                    for (j = 0; j < ibol_flag; j++)
                    {
                        if (TrFuncs.StrNCmp(sp_date[j], sTask.sItem.cSpecSeqNo, 5) == 0)
                        {
                            fetchcnt3[j] += (int)sTask.sItem.lMdcnExecFreq;
                        }
                    }
                }//close ..투여기간

                point++;
                if (point >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[point];
                }
            } //close while ...

            return 0;
        }

        //////////////////////////////////////////////////
        /// <summary>
        /// [0907070001] 처방건수 초과
        /// 
        /// 
        ///     00: 설명 Text
        ///     *** 단순경고 *** 신환 무관
        ///     0907070001:
        ///     [4.1 8개군으로 분류되어있는 약물류가 중복인가]
        ///         
        ///     ** Expert.js 292line
        /// 
        ///     - 4가지 약물로 분류시에 dummy로 9개 이상의 처방건수
        ///     - 4개 이상이면 상병군에 관계없이 경고처리
        ///     - 중복처방시 중복 체크로하여 상병별로 처방건수 세서 1개라도 5약제 이상이면 경고
        ///     - 중복되지 않았지만 4약제 이상 처방시 경고
        /// 
        ///     - Expert.js 293-296line
        /// </summary>
        private int tr_expert_check_0907070001(S_TASK[] sPrmTaskArr)
        {
            int j;
            // s_flag becomes "Y" when the sort result is longer than 6 characters, and it is
            // passed with every group warning.
            string s_flag = "X";

            string div_cd = ""; 

            string sv_fetch;

            S_TASK sTask, BTask;
            int sPoint, bPoint;
            int cnt = 0;

            // Unlike the other checks, the shared nTaskCnt itself is passed by ref to the sort.
            sv_fetch = tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 3);

            bPoint = sPoint = 0;
            sTask = sPrmTaskArr[sPoint];
            BTask = sPrmTaskArr[bPoint];

            j = TrFuncs.LenX(sv_fetch); 
            if (j > 6) s_flag = "Y";

            // j, from tr_Expert_ge_inoutday, is the second limit on each group total.
            j = tr_Expert_ge_inoutday(sv_fetch);

            for ( ; ; )
            {
                // Each outer pass opens a group at sTask, keyed by the first five characters of
                // its cDivCd.
                cnt  = 0;
                BTask = sTask;
                bPoint = sPoint;
                TrFuncs.StrNCpy(ref div_cd, BTask.sItem.cDivCd, 5);

                // Sums lMdcnExecFreq over the group's counted tasks and reports each one whose
                // fDdMqtyExecFreq is above 1 with 09070703, without changing it.
                for ( ; ; )
                {
                    if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                    {
                        if (sTask.sItem.fDdMqtyExecFreq > 1)
                        {
                            // 해당 청구코드는 최대 1투입니다. 확인해 주시기 바랍니다.
                            tr_expert_jrnae_msg(sTask, "09070703", "X", '1');
                        }

                        cnt += (int)sTask.sItem.lMdcnExecFreq; 
                    }

                    sPoint++;
                    if (sPoint >= sPrmTaskArr.Length)
                        break;

                    // The group closes on a new rule number or a new five-character code; that
                    // task stays in sTask and opens the next group.
                    sTask = sPrmTaskArr[sPoint];

                    //while 조건식
                    if ((TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) ||
                        (TrFuncs.StrNCmp(sTask.sItem.cDivCd, div_cd, 5) != 0))
                        break;

                } //close inner for

                // The group is reported when its total exceeds 3 or j, so the lower of the two is
                // the limit. Example: j = 2 and a total of 3 warns, and j = 5 with a total of 4
                // also warns. The code is "090707" plus two characters RMidX takes from the
                // trimmed rule number.
                if (cnt > 3 || cnt > j)
                {
                    //          단순알림
                    tr_expert_jrnae_msg_all(sPrmTaskArr, bPoint, "ALL", div_cd, "090707" + TrFuncs.RMidX(sPrmTaskArr[bPoint].cRuleNo.Trim(), 1, 2), s_flag, '1');
                }

                //sTask는 마지막까지..
                if (sPoint >= sPrmTaskArr.Length)
                {
                    break;
                }
                else if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }

            } //close outer for

            return 0;
        }

        //////////////////////////////////////////////////
        /// <summary>
        /// [0907080001] 병원3 - 조제료
        /// [0907080002] 병원1 - 조제료
        /// 
        /// 
        ///     00: 설명 Text
        ///     0907080001: 
        ///     *** 단순경고 *** 신환 무관
        ///     [4.1 8개군으로 분류되어있는 약물류가 중복인가]
        ///         d6d7bb89 N0360 1회 1일 x 병원분리조제료 23010 not null
        ///         7f6c301d N0363 x 병원분리조제료 23050 not null
        ///         d6d7bb89 N0360 x 병원분리조제료 23010 not null
        ///         cc18d4cb N0361 x 병원분리조제료 23030 not null
        ///         7f6c301d N0363 x 병원분리조제료 23050 not null
        ///     ** Expert.js 297line
        /// 
        ///     - 당뇨분류(제한약제), 변경안해도 되는것 체크부터
        /// </summary>
        private int tr_expert_check_0907080001(S_TASK[] sPrmTaskArr)
        {
            int j;
            int 	count1 = 0;
            int	nTotCnt = 0;
            int 	ibol = 0;
            int 	ocnt = 0;
            int 	fetchcnt = 0;
            // j_code holds the result of the JT001 special fetch and is set back to 'N' once read.
            char j_code = Convert.ToChar("N");
            string 	sGeneralPharmacy;
            string  sSpecial = string.Empty;
            string	div_cd;
            int[]     sp_fetchcnt;
            int[]     sp_fetchcnt2;
            string[]  sp_date;



            int		i;
            string	temp = "";
            string	sp_data;
            string 	sp_data2 = "".PadRight(5);
            string  sp_fetch_string;
            S_TASK         sTemp,sTempTask;
            int dPoint, ePoint, oPoint, rPoint;
            char cFlag, cFlag2;
            string[] loopTmpArray;
            // chLoopChange is the plus_flag class of the current group; '@' matches none of the
            // classes set below, so the first rule task opens a group.
            char chLoopChange = Convert.ToChar("@");
            char check_flag = Convert.ToChar("N");

            // diay_date 'Y' sends the group to the single report with "2"; it is set to 'N'
            // whenever a group opens.
            char diay_date = Convert.ToChar("@");


            sp_date  = new string[Math.Max(31, sPrmTaskArr.Length)];
            sp_fetchcnt  = new int[sp_date.Length];
            sp_fetchcnt2 = new int[sp_date.Length];
            // sGeneralPharmacy is "1" for a group opened by a task with sequence sp_data2 and "2"
            // otherwise; it picks which slice of sp_date is checked and how overruns are reported.
            sGeneralPharmacy = "X";
            sp_fetch_string = "";

            for (int loop = 0; loop < 31; loop++)
            {
                sp_date[loop] = "";
                sp_fetchcnt[loop] = 0;
                sp_fetchcnt2[loop] = 0;
            }

            cFlag = Convert.ToChar(" ");
            cFlag2 = Convert.ToChar(" ");

            nTotCnt = nTaskCnt;

            // nTotCnt carries nTaskCnt into the sort and is read back once for the slot offset,
            // then reused as the number of split entries.
            div_cd = tr_expert_process_sort(sPrmTaskArr, ref nTotCnt, 2);
        
            dPoint = ePoint = oPoint = rPoint = 0;

            sTemp = sPrmTaskArr[rPoint];
            sTempTask = sPrmTaskArr[oPoint];

            // Same slot arithmetic as the first check: j is the slot count minus nTotCnt, floored
            // at 0, and sp_data2 is five characters of slot j. j also splits sp_date into entries
            // below j and entries from j up.
            j = TrFuncs.LenX(div_cd);
            j = j / 6 - nTotCnt;
            if (j <= 0)
                j = 0;

            TrFuncs.StrNCpy(ref sp_data2, TrFuncs.MidX(div_cd, (j * 6) + 1), 5);

            /*** 당뇨관련 분류체크 ***/
            nTotCnt = 0;

            loopTmpArray = div_cd.Split("|".ToCharArray());

            for (int loop = 0; loop < loopTmpArray.Length; loop++)
            {
                if (loopTmpArray[loop].Length > 0)
                {
                    sp_data = loopTmpArray[loop];
                    sp_date[nTotCnt++] = sp_data;
                }
            }

            sp_fetchcnt[0] = nTotCnt;
            sp_fetchcnt[1] = 2;

            // sp_fetchcnt[0] passes the entry count and sp_fetchcnt[1] the value 2 to
            // tr_expert_week_chk, whose result ibol limits "2" groups; later sp_fetchcnt[i] is
            // compared as the limit for sp_date[i].
            ibol = tr_expert_week_chk(sp_date, sp_fetchcnt);
            /*** .. ***/

            while (TrFuncs.StrNCmp(sTemp.cRuleNo, strRuleNum, 10) == 0)
            {
                // First pass over the rule's tasks: each gets a plus_flag class, "X" for O1081 and
                // O1086, "Y" for R3650 and "Z" for the rest, which the grouping loop below relies
                // on.
                if (TrFuncs.StrNCmp(sTemp.sItem.cDivCd, "O1081", 5) == 0 ||
                    TrFuncs.StrNCmp(sTemp.sItem.cDivCd, "O1086", 5) == 0)
                {
                    sTemp.sItem.plus_flag = "X";

                    if (sTemp.sItem.fDdMqtyExecFreq > 1)
                    {
                        // O1081 above 1 is only reported (09070804) unless the JT001 lookup
                        // returns a "B" part, in which case values above 2 are lowered to 2
                        // (09070802); O1086 above 1 is always lowered to 1 (09070801).
                        if (TrFuncs.StrNCmp(sTemp.sItem.cDivCd, "O1081", 5) == 0)
                        {
                            check_flag = 'N';
                            j_code = tr_expert_special_fetch(sTemp, "JT001", 'L', ref sSpecial);
                            if (j_code == 'Y') //special에 관련데이터 존재..
                            {
                                j_code = 'N';

                                string[] TempDiv = sSpecial.Split("/".ToCharArray());
                                for (int loop = 0; loop < TempDiv.Length; loop++)
                                {
                                    if (TempDiv[loop].Trim() == "B")
                                    {
                                        check_flag = 'Y';
                                    }
                                }
                            }

                            if (check_flag != 'Y')
                            {
                                //해당 청구코드는 최대 1회 1일 투입니다. 확인해 주시기 바랍니다.
                                tr_expert_jrnae_msg(sTemp, "09070804", "X", '1');
                            }
                            else if (sTemp.sItem.fDdMqtyExecFreq > 2)
                            {
                                sTemp.sItem.fDdMqtyExecFreq = 2;

                                //일수변경 (業務에서 항시 감산기능 보유하도록 update)
                                tr_expert_jrnae_jojung_insert(sTemp, "09070802", "B", "X");
                            }
                        }
                        else if (TrFuncs.StrNCmp(sTemp.sItem.cDivCd, "O1086", 5) == 0)
                        {
                            sTemp.sItem.fDdMqtyExecFreq = 1;

                            //일수변경 (業務에서 항시 감산기능 보유하도록 update)
                            tr_expert_jrnae_jojung_insert(sTemp, "09070801", "B", "X");
                        }
                    }
                }
                else if (TrFuncs.StrNCmp(sTemp.sItem.cDivCd, "R3650", 5) == 0)
                {
                    sTemp.sItem.plus_flag = "Y";
                }
                else
                {
                    sTemp.sItem.plus_flag = "Z";
                }

                rPoint++;

                if (rPoint >= sPrmTaskArr.Length)
                    break;

                sTemp = sPrmTaskArr[rPoint];
            }

            // The grouping pass restarts from index 0; ocnt starts at 0, so the first group-end
            // pass reports nothing.
            ocnt = 0;
            sTemp = sTempTask;
            rPoint = oPoint;
            temp = "";

            for ( ; ; )
            {
                // A group closes on a new rule number, a change of plus_flag class, or any task
                // whose sequence number equals sp_data2, so such a task always opens a group and
                // can only be its first member.
                if (TrFuncs.StrNCmp(sTemp.cRuleNo, strRuleNum, 10) != 0      ||
                    sTemp.sItem.plus_flag[0] != chLoopChange                 ||
                    TrFuncs.StrNCmp(sTemp.sItem.cSpecSeqNo, sp_data2, 5) == 0)
                {

                    // ocnt is the group's summed lMdcnExecFreq, and an empty group reports
                    // nothing. The code is 09070802 when both O1081 and O1086 were counted,
                    // 09070803 for other "X" groups, and 09070801 otherwise.
                    if (ocnt != 0)
                    {
                        if (cFlag == 'Y' && cFlag2 == 'Y')
                        {
                            sp_fetch_string = "09070802";
                        }
                        else if (chLoopChange == 'X')
                        {
                            sp_fetch_string = "09070803";
                        }
                        else
                        {
                            sp_fetch_string = "09070801";
                        }

                        // A "2" group is checked against entries 0 to j-1 and is flagged outright
                        // when ocnt exceeds ibol; a "1" group is checked against entries j to
                        // nTotCnt-1.
                        if (sGeneralPharmacy[0] == '2')
                        {
                            if (ocnt > ibol)
                            {
                                diay_date = 'Y';
                            }

                            dPoint = 0;
                            ePoint = j;
                        }
                        else
                        {
                            dPoint = j;
                            ePoint = nTotCnt;
                        }

                        if (diay_date == 'N')
                        {
                            for (i = dPoint; i < ePoint; i++)
                            {
                                // An entry whose total in this group exceeds its limit is reported
                                // on its own in a "1" group, but in a "2" group it only flags the
                                // group for the single report. Example: totals 5 and 1 against
                                // limits 4 and 2 overrun only the first entry.
                                if (sp_fetchcnt2[i] > sp_fetchcnt[i]) 
                                {
                                    if (sGeneralPharmacy[0] == '1')
                                    {
                                        // 강제감산,
                                        tr_expert_jrnae_msg_all(sPrmTaskArr, oPoint, sp_date[i], temp, sp_fetch_string, "X", '1');
                                    }
                                    else
                                    {
                                        diay_date = 'Y';
                                    }
                                }
                            }
                        }

                        //대표약제를 규정하지 못한경우
                        if (diay_date == 'Y')
                        {
                            // A flagged group is reported once with "2" in place of an entry; the
                            // flag argument is "Y" when more than one entry was hit.
                            tr_expert_jrnae_msg_all(sPrmTaskArr, oPoint, "2", temp, sp_fetch_string, fetchcnt > 1 ? "Y" : "X", '1');
                        }
                        else if (sp_fetch_string == "09070802")
                        {
                            // An unflagged group holding both O1081 and O1086 is still reported as
                            // a whole.
                            tr_expert_jrnae_msg_all(sPrmTaskArr, oPoint, "ALL", temp, sp_fetch_string, fetchcnt > 1 ? "Y" : "X", '1');
                        }
                    }//close if ...

                    // A task of another rule ends the loop once the group before it is settled.
                    if (TrFuncs.StrNCmp(sTemp.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    cFlag = cFlag2 = 'N';
                    ocnt = 0;
                    sTempTask = sTemp;
                    oPoint = rPoint;
                    // The new group takes this task's plus_flag class and the first four
                    // characters of its cDivCd as temp; a "1" group clears temp.
                    chLoopChange = sTemp.sItem.plus_flag[0];

                    TrFuncs.StrNCpy(ref temp, sTemp.sItem.cDivCd, 4);

                    if (TrFuncs.StrNCmp(sTemp.sItem.cSpecSeqNo, sp_data2, 5)  == 0)
                    {
                        sGeneralPharmacy = "1";
                        temp = "";
                    }
                    else
                    {
                        sGeneralPharmacy = "2";
                    }

                    /*** 조회변수 초기화 ***/
                    for (int loop = 0; loop < sp_fetchcnt2.Length; loop++)
                    {
                        // Per-entry totals, the count of entries hit, the flags and diay_date
                        // start over for each group.
                        sp_fetchcnt2[loop] = 0;
                    }
                    fetchcnt = 0;
                    diay_date = 'N';
                    count1 = 0;
                } //close if ...

                if (sTemp.sItem.fDdMqtyExecFreq * sTemp.sItem.lMdcnExecFreq > 0)
                {
                    // Counted tasks add to ocnt and to the total of each split entry equal to
                    // their sequence number, and fetchcnt counts an entry on its first hit.
                    // Example: tasks A 3, A 2, B 1 give totals A 5, B 1 and fetchcnt 2.
                    ocnt += (int)sTemp.sItem.lMdcnExecFreq;

                    for (i = 0; i < nTotCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(sp_date[i], sTemp.sItem.cSpecSeqNo, 5) == 0)
                        {
                            if (sp_fetchcnt2[i] == 0)
                            {
                                count1 += tr_Expert_ge_clause_cls(sp_date[i]);
                                fetchcnt++;
                            }

                            sp_fetchcnt2[i] += (int)sTemp.sItem.lMdcnExecFreq;
                        }
                    }//close inner for ...

                    // cFlag and cFlag2 record that O1081 and O1086 were counted in this group,
                    // which selects code 09070802.
                    if (TrFuncs.StrNCmp(sTemp.sItem.cDivCd, "O1081", 5) == 0)
                    {
                        cFlag = 'Y';
                    }
                    else if (TrFuncs.StrNCmp(sTemp.sItem.cDivCd, "O1086", 5) == 0)
                    {
                        cFlag2 = 'Y';
                    }

                } //close if ...

                // Past the array end an empty S_TASK is taken so the loop still has a task to
                // compare and can close the last group.
                rPoint++;
                if (rPoint >= sPrmTaskArr.Length)
                {
                    sTemp = new S_TASK();
                }
                else
                {
                    sTemp = sPrmTaskArr[rPoint];
                }

            } //close while ...

            return 0;
        }
    }//close class ...
}//close namespace ...
