/*
 * Runs several claim-row checks of the clsBizCheckSpecial partial class. Each takes an S_TASK
 * array and returns 0. Most of them walk the rows in order and group consecutive rows that share
 * the 10-character rule number strRuleNum and the 5-character cSpecSeqNo key. When a group ends,
 * the counters gathered over it are evaluated and then reloaded from the next group's first row.
 * Rows are sorted first, by tr_expert_process_sort or by Array.Sort with SortRule2, so that a
 * group's rows sit side by side. Results are reported only through calls such as
 * tr_expert_jrnae_msg, tr_expert_jrnae_jojung_insert and tr_expert_change_code.
 */
using System;

using System.Windows.Forms;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// For rows with a positive quantity times frequency, this check does one of two things. If
        /// the group's clause flag is not '1', it changes a code on the row. If the flag is '1', it
        /// counts treatments and derives a day limit from cDivCd. At group end, for flag '1'
        /// groups, it emits 01230211 or rewrites every row's code with a value taken from the span
        /// days.
        /// </summary>
        private int tr_expert_check_0123020001(S_TASK[] sPrmTaskArr)
        {
            double cFreeTrt = 0;      // 1.무료 시술 일수
            double cMaxFreeTrt = 0;   // 3.분야별 치료 재활 총일수
            Int32 nSpanDay = 0;     // 3.진료경과일수
            Int32 nMaxTrt = 0;      // 3.분야별 치료 재활 총일수
            // sYoyang and sMaxDay first hold the year and month used to build sMax1Day. They are
            // then cleared and reused: sYoyang for the replacement code and sMaxDay for the
            // group's end date.
            string sYoyang = string.Empty;
            string sMinDay = string.Empty;
            string sMaxDay = string.Empty;
            string sMin1Ym = string.Empty;
            string sMax1Day = string.Empty;
            char cJaehaeFlag = ' ';
            char cSangFlag;

            S_TASK s_task_target;
            S_TASK s_task_prior;
            S_TASK s_task_change;

            int row_target;
            int row_prior;
            int row_change;
            int nTrtCnt;
            // Reset to "" below. The first row's key therefore compares unequal, and the first
            // loop pass opens a group.
            string sPrior_sang = "".PadRight(5);

            nTrtCnt = 0;
            sPrior_sang = "";
            sYoyang = "";
            sMinDay = "";
            sMaxDay = "";
            sMin1Ym = "";
            sMax1Day = "";

            // sMin1Ym is the first six characters of sExpert_Jinyymm followed by
            // CONST_STR_PREC_01. Group-end logic compares it over 8 characters with the group's
            // start date sMinDay.
            TrFuncs.StrNCpy(ref sMin1Ym, this.sExpert_Jinyymm, 6);
            TrFuncs.StrCat(ref sMin1Ym, CONST_STR_PREC_01);

            TrFuncs.StrNCpy(ref sYoyang, this.sExpert_Jinyymm, 4);
            TrFuncs.StrNCpy(ref sMaxDay, TrFuncs.MidX(this.sExpert_Jinyymm, 5), 2);
            // sMax1Day is the first six characters plus the month's day count as two digits. For
            // example, sExpert_Jinyymm "202402" gives year 2024 and month 2, so DaysInMonth
            // returns 29 and sMax1Day becomes "20240229". DaysInMonth throws
            // ArgumentOutOfRangeException if the parsed month is outside 1 to 12.
            sMax1Day = TrFuncs.MidX(this.sExpert_Jinyymm, 1, 6).PadRight(6) + System.DateTime.DaysInMonth(TrFuncs.StrToInt(sYoyang), TrFuncs.StrToInt(sMaxDay)).ToString("00");

            sYoyang = "";
            sMaxDay = "";
            // Sorting happens only when cIsSort is 'Y'. Without it, rows with the same key that
            // are not adjacent are handled as separate groups.
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                
            }
            // Element 0 is read without a length check, so an empty array throws
            // IndexOutOfRangeException.
            row_prior = row_target = 0;
            s_task_target = sPrmTaskArr[row_target];
            s_task_prior = sPrmTaskArr[row_prior];
            // This value covers the first group only. It is recomputed whenever a new key is
            // loaded.
            cSangFlag = this.tr_expert_ismonth_chunggu(s_task_prior);         // 시술가능월 체크
            // The loop is left only when the current row's rule number differs from strRuleNum.
            // After the last row it keeps going with a new S_TASK, so the group-end step still
            // runs for the final group.
            while (true)
            {
                // 병상별 Loop
                if (TrFuncs.StrNCmp(s_task_target.cRuleNo, this.strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(s_task_target.sItem.cSpecSeqNo, sPrior_sang, 5) != 0)
                {
                    // Group-end evaluation runs only when the finished group's clause flag was
                    // '1'. On the first pass the flag is still ' ', so nothing is evaluated before
                    // any group exists.
                    if (cJaehaeFlag == '1')
                    {
                        // The tests are tried in order and the first match wins. A treatment count
                        // above 1 or a month flag of 'Y' reports 01230211 before any date test.
                        // The rewrite branch is reached only when sMinDay differs from sMin1Ym and
                        // either the span is below nMaxTrt, or the span has reached nMaxTrt and
                        // sMaxDay is not sMax1Day.
                        if (nTrtCnt > 1)
                            this.tr_expert_jrnae_msg_all(sPrmTaskArr, row_prior, sPrior_sang, "ALL", "01230211", "X", '1');  // 시술 청구 중복건
                        else if (cSangFlag == 'Y') 
                            this.tr_expert_jrnae_msg_all(sPrmTaskArr, row_prior, sPrior_sang, "ALL", "01230211", "X", '1');
                        else if (TrFuncs.StrNCmp(TrFuncs.MidX(sMinDay, 7), CONST_STR_PREC_01, 2) == 0) // 첫시술월은 무시.
                            this.tr_expert_jrnae_msg_all(sPrmTaskArr, row_prior, sPrior_sang, "ALL", "01230211", "X", '1');   // 시술 청구 중복건
                        else if ((TrFuncs.StrNCmp(sMinDay, sMin1Ym, 8) != 0 && nSpanDay >= nMaxTrt && TrFuncs.StrNCmp(sMax1Day, sMaxDay, 8) == 0))
                            this.tr_expert_jrnae_msg_all(sPrmTaskArr, row_prior, sPrior_sang, "ALL", "01230211", "X", '1');   // 시술 청구 중복건
                        else if ((TrFuncs.StrNCmp(sMinDay, sMin1Ym, 8) != 0 && nSpanDay < nMaxTrt) ||
                                 (TrFuncs.StrNCmp(sMinDay, sMin1Ym, 8) != 0 && nSpanDay >= nMaxTrt && TrFuncs.StrNCmp(sMax1Day, sMaxDay, 8) != 0))
                        {
                            
                            // cMaxFreeTrt comes from the last counted row of the group. When it
                            // exceeds the span days, a two-digit code is chosen from nSpanDay. For
                            // example, 45 falls in 40–59 and gives "67", 95 gives "69", and 10
                            // falls to the default and gives 10 + 50 = "60".
                            if (cMaxFreeTrt > nSpanDay)
                            {
                                s_task_change = s_task_prior; row_change = row_prior;

                                sYoyang = "";
                                if (nSpanDay >= 90) TrFuncs.StrNCpy(ref sYoyang, "69", 2);
                                else if (nSpanDay >= 60 && nSpanDay <= 89) TrFuncs.StrNCpy(ref sYoyang, "68", 2);
                                else if (nSpanDay >= 40 && nSpanDay <= 59) TrFuncs.StrNCpy(ref sYoyang, "67", 2);
                                else if (nSpanDay >= 28 && nSpanDay <= 39) TrFuncs.StrNCpy(ref sYoyang, "66", 2);
                                else if (nSpanDay >= 20 && nSpanDay <= 27) TrFuncs.StrNCpy(ref sYoyang, "65", 2);
                                else if (nSpanDay >= 14 && nSpanDay <= 19) TrFuncs.StrNCpy(ref sYoyang, "64", 2);
                                else sYoyang = (nSpanDay + 50).ToString("00");
                                // The walk starts at the group's first row and follows rows while
                                // the rule and key still match. The bound check stops it at the
                                // array end, so the last group never indexes past the array.
                                while (TrFuncs.StrNCmp(s_task_change.cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(s_task_change.sItem.cSpecSeqNo, sPrior_sang, 5) == 0)
                                {
                                    this.tr_expert_change_code(s_task_change, 4, sYoyang, "01230203", "B", "X");

                                    row_change++;
                                    if (row_change >= sPrmTaskArr.Length)

                                        break;

                                    s_task_change = sPrmTaskArr[row_change];
                                }
                              }



                            // This test is separate from the rewrite. It compares cMaxFreeTrt with
                            // cFreeTrt, the value tr_expert_sunhaeng_exists returned for rule
                            // 0123010001. One group can therefore get both the code rewrite and
                            // the 01230211 message.
                            if (cMaxFreeTrt > cFreeTrt)
                                this.tr_expert_jrnae_msg_all(sPrmTaskArr, row_prior, sPrior_sang, "ALL", "01230211", "X", '1'); // 시술 청구 중복건
                        }
                    }
                    // 처방지침 공통로직
                    if (TrFuncs.StrNCmp(s_task_target.cRuleNo, this.strRuleNum, 10) != 0) break;

                    // This point is reached only for a new key within the same rule. The current
                    // row becomes the group's first row, and its index is what the group-end calls
                    // later receive as row_prior.
                    s_task_prior = s_task_target;
                    row_prior = row_target;

                    if (TrFuncs.StrNCmp(s_task_target.sItem.cSpecSeqNo, sPrior_sang, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sPrior_sang, s_task_target.sItem.cSpecSeqNo, 5);
                        // All group state is reloaded from the new first row. nTrtCnt and
                        // cMaxFreeTrt return to 0, so counts never carry from one group into the
                        // next.
                        cFreeTrt = this.tr_expert_sunhaeng_exists(s_task_target, "0123010001", "X", "T");
                        nTrtCnt = 0;
                        nSpanDay = this.tr_Expert_ge_inoutday(sPrior_sang);
                        nMaxTrt = this.tr_Expert_ge_trt_day(sPrior_sang);
                        cMaxFreeTrt = 0;
                        this.tr_Expert_ge_get_from_end_date(s_task_target.sItem, ref sMinDay, ref sMaxDay);
                        // The end date returned by tr_Expert_ge_get_from_end_date is replaced by
                        // sMinDay moved forward nSpanDay days with AddXDay. The group-end date
                        // tests compare this value with sMax1Day.
                        TrFuncs.StrNCpy(ref sMaxDay, TrFuncs.AddXDay(sMinDay, nSpanDay), 8);
                        cJaehaeFlag = this.tr_Expert_ge_clause_cls(s_task_target.sItem.cSpecSeqNo);
                        // s_task_prior was just set to the new first row, so this flag describes
                        // the new group rather than the one that ended.
                        cSangFlag = this.tr_expert_ismonth_chunggu(s_task_prior);  // 시술기능한 상태인지를 판별
                    }
                    // 처방지침 공통로직 끝
                }
                // Rows whose quantity times frequency is zero or negative are neither counted nor
                // changed, but they still advance the loop.
                if (s_task_target.sItem.fDdMqtyExecFreq * s_task_target.sItem.lMdcnExecFreq > 0)
                {
                    string sTrtDay = "";
                    if (cJaehaeFlag == '1')
                    {
                        // The daily quantity is set to 1 on s_task_target before
                        // tr_expert_jrnae_jojung_insert receives that row.
                        if (s_task_target.sItem.fDdMqtyExecFreq > 1)
                        {
                            s_task_target.sItem.fDdMqtyExecFreq = 1;
                            this.tr_expert_jrnae_jojung_insert(s_task_target, "01230202", "B", "X");
                        }

                        // Only the execution frequency is summed. A group total above 1 triggers
                        // the first group-end branch.
                        nTrtCnt = nTrtCnt + (int)s_task_target.sItem.lMdcnExecFreq;
                        // Two characters of cDivCd are read starting at position 4. "65" to "69"
                        // map to 20, 28, 40, 60 and 90, which are the same lower bounds used by
                        // the span table above. Any other code gives its integer value minus
                        // CONST_LEN_HWAKIN. Each counted row overwrites cMaxFreeTrt, so only the
                        // last counted row's value reaches group end.
                        TrFuncs.StrNCpy(ref sTrtDay, TrFuncs.MidX(s_task_target.sItem.cDivCd, 4), 2);

                        if (TrFuncs.StrNCmp(sTrtDay, "65", 2) == 0)
                            cMaxFreeTrt = 20;
                        else if (TrFuncs.StrNCmp(sTrtDay, "66", 2) == 0)
                            cMaxFreeTrt = 28;
                        else if (TrFuncs.StrNCmp(sTrtDay, "67", 2) == 0)
                            cMaxFreeTrt = 40;
                        else if (TrFuncs.StrNCmp(sTrtDay, "68", 2) == 0)
                            cMaxFreeTrt = 60;
                        else if (TrFuncs.StrNCmp(sTrtDay, "69", 2) == 0)
                            cMaxFreeTrt = 90;
                        else
                            cMaxFreeTrt = TrFuncs.StrToInt(sTrtDay) - CONST_LEN_HWAKIN;
                    }
                    else
                        this.tr_expert_change_code(s_task_target, 4, s_task_target.sItem.cDivCd[3] == '5' ? "0" : "1", "01230201", "B", "X");
                }

                // Moving past the end loads a new S_TASK instead of indexing the array. The loop
                // head then runs the group-end test for the last group before the break.
                row_target = row_target + 1;
                if (row_target >= sPrmTaskArr.Length) s_task_target = new S_TASK();
                else s_task_target = sPrmTaskArr[row_target];
            }
           
            return 0;
        }



        /// <summary>
        /// Only re-sorts the rows when cIsSort is 'Y'. It performs no check and returns 0.
        /// </summary>
        private int tr_expert_check_0103010001(S_TASK[] sPrmTaskArr)
        {
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);     // 재조회
             
            }

            return 0;
        }

        /// <summary>
        /// Inserts 01030102 for each row of the current rule whose daily quantity exceeds 1. The
        /// key is tracked, but there is no per-group state.
        /// </summary>
        private int tr_expert_check_0103010002(S_TASK[] sPrmTaskArr)
        {
            S_TASK s_task_target;
            int row_target;
            string sPrior_sang = "".PadRight(5);       // 병상.

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);     // 재조회
            }
            row_target = 0;
            // Element 0 is read unconditionally, so an empty array throws.
            s_task_target = sPrmTaskArr[row_target];
            while (true)
            {

                
                // The first row is tested here too, so a first row with another rule number ends
                // the method before any insert.
                if (TrFuncs.StrNCmp(s_task_target.cRuleNo, this.strRuleNum, 10) != 0 ||
                  TrFuncs.StrNCmp(s_task_target.sItem.cSpecSeqNo, sPrior_sang, 5) != 0)
                {
                    // 처방지침 공통로직
                    if (TrFuncs.StrNCmp(s_task_target.cRuleNo, this.strRuleNum, 10) != 0)
                        break;

                    TrFuncs.StrNCpy(ref sPrior_sang, s_task_target.sItem.cSpecSeqNo, 5);

                }

                if (s_task_target.sItem.fDdMqtyExecFreq > 1)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task_target, "01030102", "B", "X");
                }

                // This loop stops directly at the array end, or right after moving onto a row of
                // another rule, so it never processes an empty S_TASK.
                row_target++;
                if (row_target >= sPrmTaskArr.Length) break;

                s_task_target = sPrmTaskArr[row_target];

                if (TrFuncs.StrNCmp(s_task_target.cRuleNo, this.strRuleNum, 10) != 0) break;
            }
            return 0;

        }

        /// <summary>
        /// For each group, this check sums quantity times frequency into day_cnt and joins the
        /// JT002 values into RegStr. At group end it decides, from hospital type, department,
        /// clause flag and the counts, whether to call tr_expert_jrnae_apit_rtn with 01040102 for
        /// the group.
        /// </summary>
        private int tr_expert_check_0104010001(S_TASK[] sPrmTaskArr)
        {
            int i;
            int cnt = 0;
            char cQuery = '0';
            double pre_cnt, day_cnt;
            char ijang;
            int sang1, sang_cnt, apit_cnt;
            int crd_sang1_cnt = 0;
            string sMin1Day, sMax1Day;
            string strTemp = String.Empty;
            // Holds the group's JT002 values joined by "/". It is cleared whenever a new group
            // starts.
            string RegStr = String.Empty;

            S_TASK s_task_target;
            int row_target, row_prior;
            string sPrior_sang = "".PadRight(5);

            cnt = 0; i = 0; day_cnt = 0; pre_cnt = 0; sang1 = 0; sang_cnt = 0; apit_cnt = 0;
            sPrior_sang = ""; sMin1Day = ""; sMax1Day = ""; strTemp = "";
            ijang = ' ';

            // Unlike the other checks, this one sorts regardless of cIsSort.
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            row_prior = row_target = 0;
            cnt = 0;
            day_cnt = 0;
            crd_sang1_cnt = 0;
            s_task_target = sPrmTaskArr[row_target];
            while (true)
            {
                if (TrFuncs.StrNCmp(s_task_target.cRuleNo, this.strRuleNum, 10) != 0 ||
                  TrFuncs.StrNCmp(s_task_target.sItem.cSpecSeqNo, sPrior_sang, 5) != 0)
                {
                    //
                    //	건강보험	한방 물리치료 시행 시 요양기관 종류 파악
                    //				1 (한방병원/한방병원)
                    //				2 (한방병원/병원)
                    //				3 (병원,의원)
                    //				4 (산부인과)
                    //

                    // 처방지침 공통로직 시작
                    if (day_cnt > 1)
                    { // 같은 장소의 병변에 대한 초진료
                        // The text appended here is strTemp, which holds whatever the most recent
                        // tr_expert_special_fetch call left in it. If the joined text contains no
                        // "/", Split returns one part and the integer expression 1 / 2 - 1 is -1,
                        // which lowers crd_sang1_cnt.
                        if (RegStr != String.Empty)
                        {
                            RegStr = RegStr + strTemp;
                            // The group's "/"-separated register values are counted in pairs. For
                            // example, "a/b/c/d" splits into 4 parts, and 4 / 2 - 1 adds 1 to
                            // crd_sang1_cnt.
                            crd_sang1_cnt = crd_sang1_cnt + (RegStr.Split("/".ToCharArray()).Length / 2 - 1);
                        }
                        // Hospital types '2' and '3' with sang1 below 2 make a single call when
                        // day_cnt exceeds crd_sang1_cnt. Other cases depend on the clause flag.
                        // For '2', sang_cnt is compared with the subject count cnt. For any other
                        // flag, the same day_cnt > crd_sang1_cnt test applies.
                        if ((ijang == '2' || ijang == '3') && sang1 < 2)        // 요양기관 종별코드(병원, 의원)
                        {
                            if (day_cnt > crd_sang1_cnt)  // 초진료 1회 청구
                            {
                                // This is the only call that passes day_cnt. Every other call in
                                // this evaluation passes 0.
                                this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, row_prior, sPrior_sang, "ALL", "A", day_cnt, "01040102", "B", "X");
                                apit_cnt++;
                            }
                        }
                        else
                        {
                            if (cQuery == '2')
                            {
                                // When sang_cnt is at least cnt and cnt exceeds 1, a call happens
                                // only if sMin1Day sorts before "20000401" and day_cnt exceeds
                                // cnt. For example, sMin1Day "20000315", day_cnt 3 and cnt 2 lead
                                // to a call.
                                if (sang_cnt >= cnt)
                                {
                                    if (cnt <= 1)
                                    {  //전기외과 1건
                                        this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, row_prior, sPrior_sang, "ALL", "A", 0, "01040102", "B", "X");
                                        apit_cnt++;
                                    }
                                    else
                                    {  // 전기치료 2건이상
                                        if (TrFuncs.StrNCmp(sMin1Day, "20000401", 8) < 0)
                                        {
                                            if (day_cnt > cnt)
                                            {  // 초진료 1회 청구
                                                this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, row_prior, sPrior_sang, "ALL", "A", 0, "01040102", "B", "X");
                                            }
                                            apit_cnt++;
                                        }
                                    }
                                }
                                else
                                {   //전기외과 1건이하
                                    this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, row_prior, sPrior_sang, "ALL", "A", 0, "01040102", "B", "X");
                                    apit_cnt++;
                                }
                            }
                            else
                            {
                                if (day_cnt > crd_sang1_cnt)
                                {  // 초진료 1회 청구
                                    this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, row_prior, sPrior_sang, "ALL", "A", 0, "01040102", "B", "X");
                                    apit_cnt++;
                                }
                            }
                        }
                    }

                    // 처방지침 공통로직
                    if (row_target >= sPrmTaskArr.Length) break;

                    // There is no rule-number break in this loop. Rows of other rules are grouped
                    // and evaluated as well, and the loop ends only when row_target has passed the
                    // array end and the last group has been evaluated.
                    TrFuncs.StrNCpy(ref sPrior_sang, s_task_target.sItem.cSpecSeqNo, 5);
                    row_prior = row_target;

                    i++;
                    day_cnt = 0;
                    crd_sang1_cnt = 0;
                    RegStr = String.Empty;

                    // Hospital type, department, spec count, subject count and dates are all read
                    // from the group's first row and then fixed for the whole group.
                    ijang = tr_expert_get_hosp_type(s_task_target);
                    sang1 = tr_expert_get_hosp_dept(s_task_target);

                    sang_cnt = this.tr_expert_sang_cnt(sPrmTaskArr, row_target, "X");
                    cnt = this.tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, row_target, "CNT", "X", "A");

                    tr_Expert_ge_get_from_end_date(s_task_target.sItem, ref sMin1Day, ref sMax1Day);
                    cQuery = this.tr_Expert_ge_clause_cls(sPrior_sang);
                }

                // When the JT002 fetch returns 'Y', the trimmed value is appended, with a "/"
                // added unless RegStr already ends with one. For example, RegStr "a" and strTemp "
                // b " give "a/b", and RegStr "a/" also gives "a/b".
                if (tr_expert_special_fetch(s_task_target, "JT002", 'L', ref strTemp) == 'Y')
                {
                    if (RegStr == String.Empty)
                    {
                        RegStr += strTemp.Trim();
                    }
                    else
                    {
                        if (TrFuncs.RMidX(RegStr, 1, 1) == "/")
                        {
                            RegStr += strTemp.Trim();
                        }
                        else
                        {
                            RegStr = RegStr + "/" + strTemp.Trim();
                        }
                    }
                }

                // day_cnt is reset for each group, while pre_cnt keeps growing across all rows.
                day_cnt = day_cnt + s_task_target.sItem.lMdcnExecFreq * s_task_target.sItem.fDdMqtyExecFreq;
                pre_cnt = pre_cnt + s_task_target.sItem.lMdcnExecFreq * s_task_target.sItem.fDdMqtyExecFreq;
                row_target++;
                if (row_target >= sPrmTaskArr.Length)
                {
                    s_task_target = new S_TASK();                    
                }
                else
                {
                    s_task_target = sPrmTaskArr[row_target];
                }
                
            }

            return 0;
        }


        /// <summary>
        /// Performs no check and returns 0.
        /// </summary>
        private int tr_expert_check_0104040001(S_TASK[] sPrmTaskArr)
        {
            return 0;
        }
        /// <summary>
        /// Returns at once for iUseGubun 3, 5 or 6, or for iAllCheck 1 or 2. Otherwise it raises
        /// 01040402 for each row that has a positive quantity and a 'Y' JS008 fetch, unless
        /// pre_flag is 'Y'.
        /// </summary>
        private int tr_expert_check_0104040002(S_TASK[] sPrmTaskArr)
        {
            char pre_flag;

            int row_target;
            S_TASK s_task_target;

            if ((TrPublic.loginInfo.iUseGubun == 3) || (TrPublic.loginInfo.iUseGubun == 5) || (TrPublic.loginInfo.iUseGubun == 6)
                || (TrPublic.loginInfo.iAllCheck == 1) || (TrPublic.loginInfo.iAllCheck == 2)
                )
            {
                return 0;
            }

            row_target = 0;
            s_task_target = sPrmTaskArr[row_target];

            // pre_flag is taken once from the first row's key and used for every later row,
            // including rows with other keys.
            pre_flag = tr_Expert_ge_form_no(s_task_target.sItem.cSpecSeqNo, "04|05");

            while (true)
            {
                // Because of && short-circuiting, the JS008 fetch runs only for rows with a
                // positive quantity times frequency.
                if (s_task_target.sItem.fDdMqtyExecFreq * s_task_target.sItem.lMdcnExecFreq > 0 &&
                    this.tr_expert_special_fetch(s_task_target.sItem.cSpecSeqNo, s_task_target.sItem.lLnNo, "JS008", String.Empty, true) == 'Y' && pre_flag != 'Y')
                {   // PRE 있는지 검사 
                    this.tr_expert_jrnae_msg(s_task_target, "01040402", "X", '1');
                }

                row_target = row_target + 1;
                if (row_target >= sPrmTaskArr.Length) break;

                s_task_target = sPrmTaskArr[row_target];

                if (TrFuncs.StrNCmp(s_task_target.cRuleNo, this.strRuleNum, 10) != 0) break;

            }
            return 0;
        }

        /// <summary>
        /// Goes through the first nSangCnt entries of s_SANG with a matching 5-character key and
        /// sorts their cDsbjtCd into two lists. It returns 'B' if both lists were hit, 'A' for the
        /// first list only, 'C' for the second only and 'G' for neither. Example: codes "02" and
        /// "05" give 'B'.
        /// </summary>
        private char tr_Expert_lm_get_diag_type(string cSeqNo)
        {
            int i;

            int cnt1 = 0, cnt2 = 0;

            for (i = 0; i < this.nSangCnt; i++)
            {

                if (TrFuncs.StrNCmp(this.s_SANG[i].cSpecSeqNo, cSeqNo, 5) == 0)
                {
                    // IndexOf matches substrings, so a code of "1" counts in the first list
                    // because it occurs inside "01". An empty code gives index 0 and also counts
                    // there. A null code makes IndexOf throw ArgumentNullException.
                    if ("01|11|23|02|03|20|".IndexOf(this.s_SANG[i].cDsbjtCd) != -1) cnt1++;
                    else if ("04|05|06|07|08|09|10|12|13|14|15|21|".IndexOf(this.s_SANG[i].cDsbjtCd) != -1) cnt2++;
                }
            }

            if (cnt1 > 0 && cnt2 > 0)
                return 'B';
            else if (cnt1 > 0 && cnt2 == 0)
                return 'A';
            else if (cnt1 == 0 && cnt2 > 0)
                return 'C';
            else if (cnt1 == 0 && cnt2 == 0)
                return 'G';
            else
                return ' ';
        }


        /// <summary>
        /// Returns 0 when cBohoAge is 'Y'. For each new key it loads eight existence flags and four
        /// amounts. The flag tests that follow run on every row, so the same message call is made
        /// once per row of the group.
        /// </summary>
        private int tr_expert_check_0105010001(S_TASK[] sPrmTaskArr)
        {
            char[] sg_ID_022 = { 'N', 'N', 'N', 'N', 'N', 'N', 'N', 'N' };

            double[] lAmtyType_ID_022 = { 0, 0, 0, 0 };

            S_TASK s_task_target, s_task_prior;
            int row_target, row_prior;

            string sPrior_Sang = "".PadRight(5);

            if (this.cBohoAge == 'Y') return 0;

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                
            }

            row_prior = row_target = 0;
            s_task_target = sPrmTaskArr[row_target];
            s_task_prior = sPrmTaskArr[row_prior];
            while (true)
            {
                // Only the key is compared here. The rule number is checked after advancing, so
                // the first row is processed even if its rule differs.
                if (TrFuncs.StrNCmp(s_task_target.sItem.cSpecSeqNo, sPrior_Sang, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPrior_Sang, s_task_target.sItem.cSpecSeqNo, 5);         // 병상.
                    s_task_prior = s_task_target; row_prior = row_target;

                    // The rule prefix is the first six characters of cRuleNo. For example,
                    // "0105010001" gives "010501", so the queries are "0105010001" through
                    // "0105010008". Only the sixth query passes "B" instead of "I".
                    sg_ID_022[0] = this.tr_expert_sang_exists_check(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0001", "I", "X");
                    sg_ID_022[1] = this.tr_expert_sang_exists_check(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0002", "I", "X");
                    sg_ID_022[2] = this.tr_expert_sang_exists_check(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0003", "I", "X");
                    sg_ID_022[3] = this.tr_expert_sang_exists_check(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0004", "I", "X");
                    sg_ID_022[4] = this.tr_expert_sang_exists_check(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0005", "I", "X");
                    sg_ID_022[5] = this.tr_expert_sang_exists_check(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0006", "B", "X");
                    sg_ID_022[6] = this.tr_expert_sang_exists_check(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0007", "I", "X");
                    sg_ID_022[7] = this.tr_expert_sang_exists_check(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0008", "I", "X");

                    lAmtyType_ID_022[0] = this.tr_expert_sunhaeng_exists(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0001", "X", "Y");
                    lAmtyType_ID_022[1] = this.tr_expert_sunhaeng_exists(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0002", "X", "Y");
                    lAmtyType_ID_022[2] = this.tr_expert_sunhaeng_exists(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0003", "X", "Y");
                    lAmtyType_ID_022[3] = this.tr_expert_sunhaeng_exists(s_task_target, TrFuncs.MidX(s_task_target.cRuleNo, 1, 6) + "0004", "X", "Y");
                }

                // Most tests are skipped when flag 0 is 'Y'. The all-'N' test checks flags 0 to 6
                // and leaves out flag 7.
                if (sg_ID_022[1] == 'Y' && lAmtyType_ID_022[1] == 0 && sg_ID_022[0] != 'Y')
                    this.tr_expert_jrnae_msg(s_task_prior, "01050102", "X", '1');            // 처방지침: 적출 후 치료경과 확인 안됨
                if (sg_ID_022[0] == 'N' && sg_ID_022[1] == 'N' && sg_ID_022[2] == 'N' && sg_ID_022[3] == 'N' &&
                    sg_ID_022[4] == 'N' && sg_ID_022[5] == 'N' && sg_ID_022[6] == 'N')
                    this.tr_expert_jrnae_msg(s_task_prior, "01050101", "X", '1');            // 처방지침 만성 골괴사병 식이요법 제외
                if (sg_ID_022[3] == 'Y' && sg_ID_022[0] != 'Y')
                    this.tr_expert_jrnae_msg(s_task_prior, "01050104", "X", '1');            // 처방지침 골수이식병 급여일수
                if (lAmtyType_ID_022[0] > 0 && sg_ID_022[0] != 'Y')
                    this.tr_expert_jrnae_msg(s_task_prior, "01050105", "X", '1');            // 처방지침 대퇴골 경부 생검조직
                if (sg_ID_022[2] == 'Y' && lAmtyType_ID_022[3] == 0 && sg_ID_022[0] != 'Y')
                    this.tr_expert_jrnae_msg(s_task_prior, "01050106", "X", '1');            // 처방지침 생검 조직전문의 검사료 산정
                // This insert targets the current row, while the messages around it target the
                // group's first row.
                if (sg_ID_022[5] == 'Y' && sg_ID_022[0] != 'Y')
                    this.tr_expert_jrnae_jojung_insert(s_task_target, "01050101", "B", "X");     // 처방지침 식이요법 급여인정
                // Because of the else-if, 01050103 is raised whenever 01050107 is not raised and
                // flag 7 is not 'Y'.
                if (sg_ID_022[4] == 'Y' && lAmtyType_ID_022[2] == 0 && sg_ID_022[0] != 'Y')
                    this.tr_expert_jrnae_msg(s_task_prior, "01050107", "X", '1');            // 처방지침 표준방사선 치료후 관절형성술 이하 순
                else if (sg_ID_022[7] != 'Y')
                    this.tr_expert_jrnae_msg(s_task_prior, "01050103", "X", '1');            // 처방지침 방사선 치료후 표준 치료계획 수립여부 확인

                row_target = row_target + 1;
                if (row_target >= sPrmTaskArr.Length) break;

                s_task_target = sPrmTaskArr[row_target];

                if (TrFuncs.StrNCmp(s_task_target.cRuleNo, this.strRuleNum, 10) != 0) break;

            }

            return 0;
        }

        /// <summary>
        /// Returns 0 when cBohoAge is 'Y'. Each positive row adds its quantity times frequency to
        /// sAmt_Trt and may get insert 01060105. At each group end, the first matching branch,
        /// chosen by nAgeCnt, prior counts and dates, walks the group from row_prior and applies
        /// its insert, code change or message to each row.
        /// </summary>
        private int tr_expert_check_0106010001(S_TASK[] sPrmTaskArr)
        {
            int nOneDay = 0, nOneIcheon = 0, nAgeCnt = 0;
            double sAmt_Trt = 0, y_Trt_cnt = 0;
            int nSpan_Day = 0, n_Trt_cnt = 0, n_gyemsa_cnt = 0, y_gyemsa_cnt = 0;
            int diff_Day = 0;
            string sIn1Ymd = string.Empty;
            string sOut1Ymd, sDate, sOut2Ymd, sOutEtYmd;
            char cOneFungs = 'N';

            string sPrior_sang = "".PadRight(5);
            string sPrior_DivCd = "".PadRight(9);

            double Rel_K33_cnt = 0;

            S_TASK s_task_target, s_task_prior;
            int row_target, row_prior;

            // Array.Sort with index 0 and length nTaskCnt sorts only the first nTaskCnt rows. It
            // throws if nTaskCnt is negative or larger than the array.
            SortRule2 comparer = new SortRule2();

            if (this.cBohoAge == 'Y') return 0;
            sIn1Ymd = "";
            sOut1Ymd = "";
            sDate = ""; sOut2Ymd = ""; sOutEtYmd = "";
            sAmt_Trt = 0;
            row_prior = row_target = 0;
            s_task_target = sPrmTaskArr[row_target];
            s_task_prior = sPrmTaskArr[row_prior];
            nOneDay = 0; nOneIcheon = 0; nAgeCnt = 0;
            diff_Day = 0;

            y_gyemsa_cnt = n_gyemsa_cnt = 0;
            y_Trt_cnt = n_Trt_cnt = 0;
            Rel_K33_cnt = 0;

            // 정렬한다.
            System.Array.Sort(sPrmTaskArr, 0, nTaskCnt, comparer);

            nSpan_Day = 0;

            // Row 0 is read again because the sort may have moved a different row into position 0.
            s_task_target = sPrmTaskArr[row_target];

            while (true)
            {
                if (TrFuncs.StrNCmp(s_task_target.cRuleNo, this.strRuleNum, 10) != 0 ||
                  TrFuncs.StrNCmp(s_task_target.sItem.cSpecSeqNo, sPrior_sang, 5) != 0)
                {
                    // The group total starts as this group's summed amount plus the prior count
                    // n_Trt_cnt.
                    Rel_K33_cnt = sAmt_Trt + n_Trt_cnt;

                    // For pre-"20000401" end dates whose span is below the total, the group's rows
                    // are summed one by one. Once the running total exceeds nSpan_Day - n_Trt_cnt,
                    // the excess is nOneDay. For example, with span 10, prior 4 and rows of 4 and
                    // 4: after 4 nothing happens, then 8 > 6 gives nOneDay 2. That is less than 4,
                    // so message 01060102 carries 2. An excess that covers the whole row changes
                    // the code instead.
                    if (nAgeCnt == EXIT_ERR && n_Trt_cnt > 0)
                    {
                        if (TrFuncs.StrNCmp(sOut1Ymd, "20000401", 8) < 0)
                        {
                            if (nSpan_Day < Rel_K33_cnt)
                            {  // 2000.09.10 경과한 체계 적용
                                Rel_K33_cnt = 0;
                                while (TrFuncs.StrNCmp(s_task_prior.cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(s_task_prior.sItem.cSpecSeqNo, sPrior_sang, 5) == 0)
                                {
                                    Rel_K33_cnt += s_task_prior.sItem.fDdMqtyExecFreq * s_task_prior.sItem.lMdcnExecFreq;
                                    if (Rel_K33_cnt > nSpan_Day - n_Trt_cnt)
                                    {
                                        nOneDay = (int)(Rel_K33_cnt - nSpan_Day + n_Trt_cnt);
                                        if (nOneDay >= s_task_prior.sItem.fDdMqtyExecFreq * s_task_prior.sItem.lMdcnExecFreq)
                                        {
                                            this.tr_expert_change_code(s_task_prior, 7, "00", "01060102", "B", "X");
                                        }
                                        else
                                        {
                                            sDate = "";
                                            // The date passed with the message is the first six
                                            // characters of cDivCd followed by "00".
                                            TrFuncs.StrNCpy(ref sDate, s_task_prior.sItem.cDivCd, 6);
                                            TrFuncs.StrCat(ref sDate, "00");
                                            this.tr_expert_jrnae_msg2(s_task_prior, nOneDay, "A", sDate, "01060102", "B", "X", 0);
                                        }
                                    }

                                    row_prior = row_prior + 1;
                                    if (row_prior >= sPrmTaskArr.Length)
                                    {
                                        s_task_prior = new S_TASK();                                            
                                        
                                    }
                                    else
                                    {
                                        s_task_prior = sPrmTaskArr[row_prior];
                                    }
                                }
                            }
                        }
                        else
                        {  // 경과한 체계
                            int allday = TrFuncs.GetDayCnt(sIn1Ymd, "20000331");  //기본일수
                            int spanday = TrFuncs.GetDayCnt("20000401", sOut1Ymd);
                            if (allday < (n_Trt_cnt + sAmt_Trt - spanday))
                            {	// 선택 산정
                            }
                        }
                    }
                    else if (nAgeCnt != 0 && nAgeCnt < Rel_K33_cnt)
                    {
                        // In this branch every row of the group, starting at row_prior, gets
                        // insert 01060101.
                        while (TrFuncs.StrNCmp(s_task_prior.cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(s_task_prior.sItem.cSpecSeqNo, sPrior_sang, 5) == 0)
                        {
                            this.tr_expert_jrnae_jojung_insert(s_task_prior, "01060101", "B", "X");  //K491
                            row_prior = row_prior + 1;
                            if (row_prior >= sPrmTaskArr.Length)
                            {
                                s_task_prior = new S_TASK();
                            }
                            else
                            {
                                s_task_prior = sPrmTaskArr[row_prior];
                            }
                        }
                    }
                    else if (y_gyemsa_cnt > 0 && nOneIcheon == 0)
                    {  // 체계적 물리치료 특례대상자
                        // Each walk in this branch uses row_prior and s_task_prior and leaves them
                        // on the row after the group. Here, a department end date later than
                        // sOutEtYmd combined with an amount above diff_Day inserts 01060104.
                        if (TrFuncs.StrNCmp(sOut2Ymd, sOutEtYmd, 8) > 0 && sAmt_Trt > diff_Day)
                        {
                            while (TrFuncs.StrNCmp(s_task_prior.cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(s_task_prior.sItem.cSpecSeqNo, sPrior_sang, 5) == 0)
                            {
                                this.tr_expert_jrnae_jojung_insert(s_task_prior, "01060104", "B", "X");
                                row_prior = row_prior + 1;
                                if (row_prior >= sPrmTaskArr.Length)
                                {
                                    s_task_prior = new S_TASK();
                                }
                                else
                                {
                                    s_task_prior = sPrmTaskArr[row_prior];
                                }
                            }
                        }
                        // yyyymmdd strings compare in date order, so "19990101" is at or after
                        // "19990100" and "19981231" is before it. Example: span 10, amount 10,
                        // cOneFungs 'Y' and a positive y_Trt_cnt pass 10 > 9 and insert 01060106.
                        if (TrFuncs.StrNCmp(sOut2Ymd, sOutEtYmd, 8) <= 0 && TrFuncs.StrNCmp(sIn1Ymd, "19990100", 8) >= 0 && nSpan_Day > 1)
                        {
                            if ((y_Trt_cnt == 0 && sAmt_Trt > nSpan_Day) || (cOneFungs == 'Y' && y_Trt_cnt > 0 && sAmt_Trt > nSpan_Day - 1))
                            {
                                while (TrFuncs.StrNCmp(s_task_prior.cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(s_task_prior.sItem.cSpecSeqNo, sPrior_sang, 5) == 0)
                                {
                                    this.tr_expert_jrnae_jojung_insert(s_task_prior, "01060106", "B", "X");
                                    row_prior = row_prior + 1;
                                    if (row_prior >= sPrmTaskArr.Length)
                                    {
                                        s_task_prior = new S_TASK();
                                    }
                                    else
                                    {
                                        s_task_prior = sPrmTaskArr[row_prior];
                                    }
                                }
                            }
                        }
                        // For start dates before "19990100", any amount above the span inserts
                        // 01060103.
                        if (TrFuncs.StrNCmp(sOut2Ymd, sOutEtYmd, 8) <= 0 && TrFuncs.StrNCmp(sIn1Ymd, "19990100", 8) < 0 && sAmt_Trt > nSpan_Day)
                        {  // 경과한 체계
                            while (TrFuncs.StrNCmp(s_task_prior.cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(s_task_prior.sItem.cSpecSeqNo, sPrior_sang, 5) == 0)
                            {
                                this.tr_expert_jrnae_jojung_insert(s_task_prior, "01060103", "B", "X");
                                row_prior = row_prior + 1;
                                if (row_prior >= sPrmTaskArr.Length)
                                {
                                    s_task_prior = new S_TASK();
                                }
                                else
                                {
                                    s_task_prior = sPrmTaskArr[row_prior];
                                }
                            }
                        }

                        // This test needs a start date strictly after "19990100". It inserts
                        // 01060103 when the amount exceeds the span and either the span is at most
                        // 1 or cOneFungs is 'Y'. For example, span 1 and amount 2 qualify.
                        if ((TrFuncs.StrNCmp(sOut2Ymd, sOutEtYmd, 8) <= 0))
                        {
                            if (TrFuncs.StrNCmp(sIn1Ymd, "19990100", 8) > 0)
                            { // 신체의 기능이 상실된 경우체계적 물리치료 특례자 인정기준
                                if (nSpan_Day <= 1 || cOneFungs == 'Y')
                                {
                                    if (sAmt_Trt > nSpan_Day)
                                    {
                                        while (TrFuncs.StrNCmp(s_task_prior.cRuleNo, this.strRuleNum, 10) == 0 && TrFuncs.StrNCmp(s_task_prior.sItem.cSpecSeqNo, sPrior_sang, 5) == 0)
                                        {
                                            this.tr_expert_jrnae_jojung_insert(s_task_prior, "01060103", "B", "X");
                                            row_prior = row_prior + 1;
                                            if (row_prior >= sPrmTaskArr.Length)
                                            {
                                                s_task_prior = new S_TASK();
                                            }
                                            else
                                            {
                                                s_task_prior = sPrmTaskArr[row_prior];
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // This is the loop's only exit. The evaluation above runs first, and only then
                    // does a different rule end the method. Otherwise the current row starts the
                    // next group and sAmt_Trt returns to 0.
                    if (TrFuncs.StrNCmp(s_task_target.cRuleNo, this.strRuleNum, 10) != 0) break;

                    TrFuncs.StrNCpy(ref sPrior_DivCd, s_task_target.sItem.cDivCd, 9);
                    sAmt_Trt = 0;
                    s_task_prior = s_task_target; row_prior = row_target;

                    if (TrFuncs.StrNCmp(s_task_target.sItem.cSpecSeqNo, sPrior_sang, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sPrior_sang, s_task_target.sItem.cSpecSeqNo, 5);

                        // The start date and end date of the new key are loaded into sIn1Ymd and
                        // sOut1Ymd. The pre-"20000401" test and diff_Day both use them.
                        tr_Expert_ge_get_from_end_date(s_task_target.sItem, ref sIn1Ymd, ref sOut1Ymd);
                        n_gyemsa_cnt = this.tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, row_target, "11", "X", "A");
                        y_gyemsa_cnt = this.tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, row_target, "01|02|03|11|23", "X", "A");

                        this.tr_expert_jinryokwa_deptdate(s_task_target, "01|02|03|11|23", ref sOut2Ymd, 1);
                        // The cast to int drops any fraction of the returned value. For example,
                        // 2.7 becomes 2.
                        n_Trt_cnt = (int)this.tr_expert_sunhaeng_exists(s_task_target, "0106010001", "X", "A");
                        y_Trt_cnt = this.tr_expert_sunhaeng_exists(s_task_target, "0106010002", "X", "Y");

                        nSpan_Day = this.tr_Expert_ge_inoutday(s_task_target.sItem.cSpecSeqNo);
                        nOneIcheon = this.tr_expert_jinryokwa_exists(sPrior_sang, "01|02|03|11|23");
                        cOneFungs = this.tr_expert_ismonth_chunggu(s_task_target);

                        // diff_Day and sOutEtYmd are refreshed only when nOneIcheon is 0. They may
                        // keep an earlier group's values, but the only branch that reads them also
                        // requires nOneIcheon to be 0.
                        if (nOneIcheon == 0)
                        {   // 체계적 방지
                            // This is the calendar day count between two yyyymmdd values, both
                            // included. For example, 20240301 to 20240305 gives 5.
                            diff_Day = TrFuncs.GetDayCnt(sOut2Ymd, sOut1Ymd);
                            this.tr_expert_jinryokwa_deptdate(s_task_target, "01|02|03|11|23", ref sOutEtYmd, 2);
                        }

                        // nAgeCnt is used by the per-row 01060105 test below and by the choice of
                        // group-end branch.
                        nAgeCnt = this.tr_expert_injung_uninjung_age_cnt(s_task_target, 8, "I");
                    }
                }

                // The 01060105 test runs before the row's amount is added. Rows with a zero or
                // negative product are neither flagged nor summed.
                if (s_task_target.sItem.fDdMqtyExecFreq * s_task_target.sItem.lMdcnExecFreq > 0)
                {
                    if (nAgeCnt == 0 && n_gyemsa_cnt == 0 && y_gyemsa_cnt == 0)
                        this.tr_expert_jrnae_jojung_insert(s_task_target, "01060105", "B", "X");   // 부적정한 시술
                    sAmt_Trt += s_task_target.sItem.lMdcnExecFreq * s_task_target.sItem.fDdMqtyExecFreq;
                }

                // After the last row a new S_TASK is loaded, so the loop head can still evaluate
                // the final group before the rule test ends the loop.
                row_target = row_target + 1;
                if (row_target >= sPrmTaskArr.Length)
                {
                    s_task_target = new S_TASK();
                }
                else
                {
                    s_task_target = sPrmTaskArr[row_target];
                }
            }
            return 0;
        }

    }
}
