/*
 * Runs one claim rule per method over the task array it is given, and records findings statement
 * by statement. Each method reads index 0 before anything else, so the array must hold at least
 * one task. When cIsSort is 'Y', each method runs the shared sort first. It then walks forward
 * from index 0 until the array ends or a later task's first ten characters of cRuleNo differ from
 * strRuleNum. A change in the first five characters of sItem.cSpecSeqNo marks a new statement,
 * where lookups run once and totals are set up. Findings go to tr_expert_jrnae_msg or
 * tr_expert_jrnae_jojung_insert with a code made of the rule number's first six characters plus a
 * suffix, and every method returns 0.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.Specialized;
using System.Data.SqlTypes;
using System.Windows.Forms;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        // 전군 수술 50%이상..
        int tr_expert_check_0242920001(S_TASK[] sPrmTaskArr)
        {
            // f_sunhaeng holds the statement's tr_expert_sunhaeng_exists result and f_injo its
            // running quantity. s_substring starts as five spaces, so the first task opens a new
            // statement unless its statement number is blank too.
            double f_sunhaeng = 0;
            double f_injo = 0;
            string s_tmp = String.Empty;
            string s_substring = "".PadRight(5);
            //  퇴원약방은 심사대상 아님
            if (strRule_Exam_OK == "N")
            {
                return 0;
            }
            S_TASK one_task = sPrmTaskArr[0];
            if (cIsSort == 'Y')
            {
                // The sort gets nTaskCnt by ref. The loop below reads tasks from index 0 only
                // after this call.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            // i moves only at the bottom of the loop. The first task is never compared with
            // strRuleNum; only later tasks can end the run on a rule change.
            for (int i = 0; ; )
            {
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    // Loaded only when the statement changes. Later tasks of the same statement
                    // reuse it, and f_injo restarts from zero for each statement.
                    f_sunhaeng = tr_expert_sunhaeng_exists(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "X", "A");
                    f_injo = 0;
                }

                // The four fetches short-circuit at the first 'Y'. The daily quantity goes through
                // RoundTrunc only when a fetch hits or iUseGubun is 3, and the trimmed cDivTypeCd
                // is also "1". Every other case multiplies the raw values, e.g. 0.5 × 3 adds 1.5.
                if ((tr_expert_special_fetch(one_task, "JS005", 'L', ref s_tmp) == 'Y') ||
                    (tr_expert_special_fetch(one_task, "JS006", 'L', ref s_tmp) == 'Y') ||
                    (tr_expert_special_fetch(one_task, "JS007", 'L', ref s_tmp) == 'Y') ||
                    (tr_expert_special_fetch(one_task, "JS008", 'L', ref s_tmp) == 'Y') ||
                    TrPublic.loginInfo.iUseGubun == 3)
                {
                    if (one_task.sItem.cDivTypeCd.Trim() == "1")
                    {
                        f_injo = f_injo + (TrFuncs.RoundTrunc(one_task.sItem.fDdMqtyExecFreq) * (double)one_task.sItem.lMdcnExecFreq);
                    }
                    else
                    {
                        f_injo = f_injo + (one_task.sItem.fDdMqtyExecFreq * (double)one_task.sItem.lMdcnExecFreq);
                    }
                }
                else
                {
                    f_injo = f_injo + (one_task.sItem.fDdMqtyExecFreq * (double)one_task.sItem.lMdcnExecFreq);
                }

                // 수술이있는 경우
                if (f_sunhaeng != 1 && f_injo != 1 && (f_sunhaeng / 2) < f_injo)
                {
                    tr_expert_jrnae_msg(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                // Goto next
                i++;
                // These two exits are the same in most methods: the end of the array, or a next
                // task whose first ten characters of cRuleNo differ from strRuleNum.
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        // 진단코드, 수가코드..
        int tr_expert_check_0242950001(S_TASK[] sPrmTaskArr)
        {
            // The two flags keep the statement's lookup results for every task of that statement,
            // until the statement or the rule number changes.
            char c_jojung1 = 'N';
            char c_jojung2 = 'N';

            string s_key = "".PadRight(10);
            string s_substring = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            for (int i = 0; ; )
            {
                S_TASK one_task = sPrmTaskArr[i];
                // s_key starts blank, so the first task always reruns the lookups. They rerun
                // again whenever the statement or the ten-character rule number changes.
                if (TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0 ||
                    TrFuncs.StrNCmp(one_task.cRuleNo, s_key, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_key, one_task.cRuleNo, 10);

                    // There are three lookups: rule code ending 0001 with "I", 0002 with "I", and
                    // 0001 with "B". The third call's return value is not stored.
                    c_jojung1 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    c_jojung2 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "B", "X");
                }

                // If the first lookup is 'Y', nothing is recorded. Otherwise a 'Y' from the second
                // lookup selects suffix "03", and neither selects CONST_STR_PREC_01. The test runs
                // per task, so each task of the statement gets its own entry.
                if (c_jojung1 != 'Y')
                {
                    if (c_jojung2 != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        // 진단코드, 계열 진단코드 상병..
        int tr_expert_check_0242990001(S_TASK[] sPrmTaskArr)
        {
            // Both flags come from the same rule code ending 0001, read once per statement with
            // types "I" and "B".
            char c_jojung1 = 'N';
            char c_jojung2 = 'N';

            S_TASK one_task;

            string s_substring = "".PadRight(5);
            int i = 0;
            one_task = sPrmTaskArr[i];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            for (i = 0; ; )
            {
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);

                    c_jojung1 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    c_jojung2 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "B", "X");
                }

                // An insert happens only when the "B" lookup is 'Y' and the "I" lookup is not.
                // Both 'Y', or neither, records nothing.
                if (!(c_jojung1 == 'Y') && c_jojung2 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        // 영상진단 1일 1회
        int tr_expert_check_0243000001(S_TASK[] sPrmTaskArr)
        {
            // f_sunhaeng selects which limit applies, f_execfreq totals the statement's positive
            // quantities, and j is the allowed count from tr_expert_week_chk.
            double f_sunhaeng = 0;
            S_TASK one_task;

            int i = 0;
            int j = 0;
            string s_substring = "".PadRight(5);
            //  수행일자 배열
            int i_arr_cnt;
            double f_execfreq = 0;
            i = 0;
            one_task = sPrmTaskArr[i];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            one_task = sPrmTaskArr[i];

            // These 31-slot arrays are the input to tr_expert_week_chk, and they are cleared again
            // for each statement.
            int[] iSub54_3 = new int[31];
            int[] iSub54_2 = new int[31];
            string[] sSub54_1 = new string[31];

            for (int iIdx = 0; iIdx < 31; iIdx++)
            {
                iSub54_3[iIdx] = 0;
                iSub54_2[iIdx] = 0;
                sSub54_1[iIdx] = "";
            }

            // 일자 배열
            for (; ; )
            {
                if (TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    f_sunhaeng = tr_expert_sunhaeng_exists(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "X", "Y");

                    i_arr_cnt = 0;
                    f_execfreq = 0;

                    for (int iIdx = 0; iIdx < 31; iIdx++)
                    {
                        iSub54_3[iIdx] = 0;
                        iSub54_2[iIdx] = 0;
                        sSub54_1[iIdx] = "";
                    }

                    // The arrays describe only the current statement. The post-increment writes
                    // slot 0 and leaves i_arr_cnt at 1, so iSub54_2[0] holds one entry and
                    // iSub54_2[1] is 1, and week_chk's third argument is 3.
                    TrFuncs.StrNCpy(ref sSub54_1[i_arr_cnt++], s_substring, 5);
                    iSub54_2[0] = i_arr_cnt;
                    iSub54_2[1] = 1;

                    j = tr_expert_week_chk(sSub54_1, iSub54_2, 3);
                }

                // Only positive products are added, so zero or negative quantities never lower the
                // total. f_execfreq is reset when the statement changes.
                if (one_task.sItem.fDdMqtyExecFreq * (double)one_task.sItem.lMdcnExecFreq > 0)
                {
                    f_execfreq = f_execfreq +
                        (one_task.sItem.fDdMqtyExecFreq * (double)one_task.sItem.lMdcnExecFreq);
                }

                // 수행일자
                if (f_sunhaeng == 0)
                {
                    if (f_execfreq > 1)
                    {
                        tr_expert_jrnae_msg(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                    }
                }
                // 수행일자
                else
                {
                    if (j < f_execfreq)
                    {
                        tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }
                i++;
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        // 다음코드
        int tr_expert_check_0243010001(S_TASK[] sPrmTaskArr)
        {
            // Here j is the statement's running quantity, not a limit. s_temp is the date string
            // read once per statement.
            double f_sunhaeng = 0;
            S_TASK one_task;

            int i = 0;
            double j = 0;

            string s_substring = "".PadRight(5);
            string s_temp = String.Empty;
            i = 0;
            one_task = sPrmTaskArr[i];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            one_task = sPrmTaskArr[i];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    j = 0;
                    f_sunhaeng = tr_expert_sunhaeng_exists(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    s_temp = tr_Expert_ge_get_from_end_date(one_task.sItem);
                }


                if (one_task.sItem.fDdMqtyExecFreq * (double)one_task.sItem.lMdcnExecFreq > 0)
                {
                    j = j + (one_task.sItem.fDdMqtyExecFreq * (double)one_task.sItem.lMdcnExecFreq);
                }

                // Only the first eight characters of s_temp are compared with the fixed cutoff
                // string. Below it the limit is 7; at or above it the limit is 9. A total of 8 is
                // therefore flagged before the cutoff but not after it.
                if ((TrFuncs.StrNCmp(s_temp, "20150615", 8) < 0 && j > 7) ||
                    (TrFuncs.StrNCmp(s_temp, "20150615", 8) >= 0 && j > 9))
                {
                    tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (f_sunhaeng == 0)
                {
                    tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        // 방사선치료
        int tr_expert_check_0243020001(S_TASK[] sPrmTaskArr)
        {
            // s_subcode and count grow across the whole run. j is the per-statement limit, and
            // sdic keeps one running total per trimmed cDivCd of the statement.
            S_TASK one_task;
            
            int i, l;
            double f_injo = 0;
            int count = 0;
            int j = 0;
            int k = 0;
            string s_tmp = string.Empty;
            string s_tpcd_1 = string.Empty;
            string s_substring = "".PadRight(5);

            string[] s_subcode;
            int[] iSub54_2, iSub54_3;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            StringDictionary sdic = new StringDictionary();
            l = i = 0;
            one_task = sPrmTaskArr[i];
            S_TASK one_task_1 = sPrmTaskArr[l];

            iSub54_3 = new int[31];
            iSub54_2 = new int[31];
            s_subcode = new string[31];


            for (int iIdx = 0; iIdx < 31; iIdx++)
            {
                iSub54_3[iIdx] = 0;
                iSub54_2[iIdx] = 0;
                s_subcode[iIdx] = "";
            }

            // Unlike the for loops, this loop leaves only from inside the change branch. That
            // happens on a rule-number change, a statement whose clause class is '2', or a
            // positive department count at index i. Tasks after that point are not checked.
            while (true)
            {
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0 ||
                        '2' == tr_Expert_ge_clause_cls(one_task.sItem.cSpecSeqNo) ||
                        tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, CONST_STR_PREC_01, "X", "1") > 0)
                    {
                        break;
                    }

                    f_injo = 0;
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    // s_subcode collects every statement seen so far, growing past 31 entries.
                    // count is never reset.
                    if (count >= s_subcode.Length) Array.Resize(ref s_subcode, count + 1);
                    TrFuncs.StrNCpy(ref s_subcode[count++], s_substring, 5);
                    // The limit comes from k: below 4 gives 1, 4 to 6 gives 2, and 7 gives 3. For
                    // example, k = 5 gives j = 2. Above 7, week_chk runs over every statement
                    // collected so far, with iSub54_2[0] = count and iSub54_2[1] = 3.
                    k = tr_Expert_ge_inoutday(one_task.sItem.cSpecSeqNo);

                    if (k <= 7)
                    {
                        if (k < 4)
                        {
                            j = 1;
                        }
                        else if (k < 7)
                        {
                            j = 2;
                        }
                        else
                        {
                            j = 3;
                        }
                    }
                    else
                    {
                        iSub54_2[0] = count; iSub54_2[1] = 3;
                        sdic.Clear();
                        j = tr_expert_week_chk(s_subcode, iSub54_2);
                    }
                    s_tpcd_1 = TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
                    // Each statement gets a fresh dictionary, so totals per cDivCd start at zero.
                    // StringDictionary keys are case-insensitive.
                    sdic = new StringDictionary();
                }

                // The truncation rule is the same as in tr_expert_check_0242920001, but here the
                // total is kept per cDivCd instead of per statement.
                if ((tr_expert_special_fetch(one_task, "JS005", 'L', ref s_tmp) == 'Y') ||
                    (tr_expert_special_fetch(one_task, "JS006", 'L', ref s_tmp) == 'Y') ||
                    (tr_expert_special_fetch(one_task, "JS007", 'L', ref s_tmp) == 'Y') ||
                    (tr_expert_special_fetch(one_task, "JS008", 'L', ref s_tmp) == 'Y') ||
                    TrPublic.loginInfo.iUseGubun == 3)
                {
                    if (one_task.sItem.cDivTypeCd.Trim() == "1")
                    {
                        // The value round-trips as text. It is read with StrToDouble, the product
                        // is added, and the key is removed and re-added with ToString. For
                        // example, a stored "1" plus 2 × 1 becomes "3".
                        if (sdic.ContainsKey(one_task.sItem.cDivCd.Trim()))
                        {
                            f_injo = TrFuncs.StrToDouble(sdic[one_task.sItem.cDivCd.Trim()], true);
                            double d_a = TrFuncs.RoundTrunc(one_task.sItem.fDdMqtyExecFreq);
                            double d_b = (double)one_task.sItem.lMdcnExecFreq;
                            f_injo = f_injo + (d_a * d_b);
                            sdic.Remove(one_task.sItem.cDivCd.Trim());
                            sdic.Add(one_task.sItem.cDivCd.Trim(), f_injo.ToString());
                        }
                        else
                        {
                            sdic.Add(one_task.sItem.cDivCd.Trim(), (TrFuncs.RoundTrunc(one_task.sItem.fDdMqtyExecFreq) * (double)one_task.sItem.lMdcnExecFreq).ToString());
                        }
                    }
                    else
                    {
                        if (sdic.ContainsKey(one_task.sItem.cDivCd.Trim()))
                        {
                            f_injo = TrFuncs.StrToDouble(sdic[one_task.sItem.cDivCd.Trim()], true);
                            double d_a = one_task.sItem.fDdMqtyExecFreq;
                            double d_b = (double)one_task.sItem.lMdcnExecFreq;
                            f_injo = f_injo + (d_a * d_b);
                            sdic.Remove(one_task.sItem.cDivCd.Trim());
                            sdic.Add(one_task.sItem.cDivCd.Trim(), f_injo.ToString());
                        }
                        else
                        {
                            sdic.Add(one_task.sItem.cDivCd.Trim(), (one_task.sItem.fDdMqtyExecFreq * (double)one_task.sItem.lMdcnExecFreq).ToString());
                        }
                    }
                }
                else
                {
                    if (sdic.ContainsKey(one_task.sItem.cDivCd.Trim()))
                    {
                        f_injo = TrFuncs.StrToDouble(sdic[one_task.sItem.cDivCd.Trim()], true);
                        double d_a = one_task.sItem.fDdMqtyExecFreq;
                        double d_b = (double)one_task.sItem.lMdcnExecFreq;
                        f_injo = f_injo + (d_a * d_b);
                        sdic.Remove(one_task.sItem.cDivCd.Trim());
                        sdic.Add(one_task.sItem.cDivCd.Trim(), f_injo.ToString());
                    }
                    else
                    {
                        sdic.Add(one_task.sItem.cDivCd.Trim(), (one_task.sItem.fDdMqtyExecFreq * (double)one_task.sItem.lMdcnExecFreq).ToString());
                    }
                }

                // The total is read back for this task's own cDivCd, so different cDivCd values
                // are compared separately. With j = 2 and totals 1, 2, 3 under one key, only the
                // third task is flagged.
                f_injo = TrFuncs.StrToDouble(sdic[one_task.sItem.cDivCd.Trim()], true);

                if (f_injo > j)
                {
                    tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;
                // A blank S_TASK replaces the finished array. For the loop to end, the change
                // branch at the top must find this blank task's rule number different from
                // strRuleNum.
                if (i >= sPrmTaskArr.Length)
                {
                    one_task = new S_TASK();
                    continue;
                }
                one_task = sPrmTaskArr[i];
            }

            return 0;
        }

        // 통증관리
        int tr_expert_check_0243030001(S_TASK[] sPrmTaskArr)
        {
            // c_innae keeps the statement's clause class, and the two c_sang flags keep the "O"
            // lookups for rule codes ending 0001 and 0002.
            char c_sang1 = 'N';
            char c_sang2 = 'N';
            char c_innae = 'N';

            S_TASK one_task;
            int i = 0;
            i = 0;
            int count = 0;
            int j = 0;
            string s_substring = "".PadRight(5);
            string s_tpcd_1 = "".PadRight(10);

            //  수행일자 배열
            string[] s_subcode;
            int[] iSub54_2, iSub54_3;
            double f_injo = 0;

            iSub54_3 = new int[31];
            iSub54_2 = new int[31];
            s_subcode = new string[31];
            for (int iIdx = 0; iIdx < 31; iIdx++)
            {
                iSub54_3[iIdx] = 0;
                iSub54_2[iIdx] = 0;
                s_subcode[iIdx] = "";
            }
            i = 0;
            one_task = sPrmTaskArr[i];
            S_TASK one_task_1 = sPrmTaskArr[0];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            one_task = sPrmTaskArr[i];
            one_task_1 = sPrmTaskArr[0];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0 ||
                    TrFuncs.StrNCmp(one_task.cRuleNo, s_tpcd_1, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_tpcd_1, one_task.cRuleNo, 10);
                    // count is never reset, so s_subcode holds every statement seen in the run.
                    // week_chk gets all of them with iSub54_2[0] = count and iSub54_2[1] = 1.
                    if (count >= s_subcode.Length) Array.Resize(ref s_subcode, count + 1);
                    TrFuncs.StrNCpy(ref s_subcode[count++], s_substring, 5);

                    iSub54_2[0] = count; iSub54_2[1] = 1;
                    j = tr_expert_week_chk(s_subcode, iSub54_2);

                    c_sang1 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "O", "X");
                    c_sang2 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0002", "O", "X");

                    c_innae = tr_Expert_ge_clause_cls(one_task.sItem.cSpecSeqNo);
                }

                // f_injo is never reset in this method, so it totals quantities across all
                // statements of the run. When all four fetches return 'N', truncation applies only
                // if cDivTypeCd is exactly "1" (compared untrimmed here) and iUseGubun is 3. Any
                // 'Y' always truncates.
                if ((tr_expert_special_fetch(one_task, "JS005", "", true) == 'N') &&
                    (tr_expert_special_fetch(one_task, "JS006", "", true) == 'N') &&
                    (tr_expert_special_fetch(one_task, "JS007", "", true) == 'N') &&
                    (tr_expert_special_fetch(one_task, "JS008", "", true) == 'N'))
                {
                    if ((one_task.sItem.cDivTypeCd != "1")
                       || ((TrPublic.loginInfo.iUseGubun != 3)
                       && (one_task.sItem.cDivTypeCd == "1")))
                    {
                        f_injo = f_injo + (one_task.sItem.fDdMqtyExecFreq * (double)one_task.sItem.lMdcnExecFreq);
                    }
                    else
                    {
                        f_injo = f_injo + (TrFuncs.RoundTrunc(one_task.sItem.fDdMqtyExecFreq) * (double)one_task.sItem.lMdcnExecFreq);
                    }
                }
                else
                {
                    /** 의약 투여의 분류 소수점 >. 절단한값으로 설정 */
                    f_injo = f_injo + (TrFuncs.RoundTrunc(one_task.sItem.fDdMqtyExecFreq) * (double)one_task.sItem.lMdcnExecFreq);
                }
                // && binds before ||. Clause '2' with c_sang1, or clause '1' with c_sang2, gives
                // the "02" message. Only otherwise is the running total compared with j.
                if (c_innae == '2' && c_sang1 == 'Y' || c_innae == '1' && c_sang2 == 'Y')
                {
                    tr_expert_jrnae_msg(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (f_injo > j)
                {
                    tr_expert_jrnae_msg(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        // 내과
        int tr_expert_check_0243040001(S_TASK[] sPrmTaskArr)
        {
            char c_sangbyung1 = 'N';

            S_TASK one_task;

            string s_substring = "".PadRight(5);
            string s_tpcd_1 = "".PadRight(10);
            int i = 0;
            S_TASK one_task_1 = sPrmTaskArr[0];
            i = 0;
            one_task = sPrmTaskArr[i];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            one_task = sPrmTaskArr[i];
            one_task_1 = sPrmTaskArr[0];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0 ||
                    TrFuncs.StrNCmp(one_task.cRuleNo, s_tpcd_1, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_tpcd_1, one_task.cRuleNo, 10);

                    // The whole run stops at the first statement with clause class '2', or with no
                    // department count for "10|11". Tasks after it are not checked.
                    if (tr_Expert_ge_clause_cls(one_task.sItem.cSpecSeqNo) == '2' ||
                        tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "10|11", "X", "A") == 0)
                    {
                        break;
                    }

                    // The rule code is the first six characters, then "00", then two characters
                    // taken by RMidX from the trimmed rule number. The second call adds "B" and
                    // '1', and its result is not stored.
                    c_sangbyung1 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "00" +
                        TrFuncs.RMidX(one_task.cRuleNo.Trim(), 1, 2), "I", "X");
                    tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "00" +
                        TrFuncs.RMidX(one_task.cRuleNo.Trim(), 1, 2), "B", "X", '1');
                }

                // Every task of a statement whose "I" lookup is not 'Y' gets its own insert.
                if (c_sangbyung1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        // 신경과 전문..
        int tr_expert_check_0243050001(S_TASK[] sPrmTaskArr)
        {
            char c_sangbyung1 = 'N';
            char c_sangbyung2 = 'N';

            S_TASK one_task;
            int i = 0;

            string s_substring = "".PadRight(5);
            string s_RuleNo = "".PadRight(10);
            i = 0;
            one_task = sPrmTaskArr[i];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            one_task = sPrmTaskArr[i];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0 ||
                    TrFuncs.StrNCmp(one_task.cRuleNo, s_RuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_RuleNo, one_task.cRuleNo, 10);

                    c_sangbyung1 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "00" +
                        TrFuncs.RMidX(one_task.cRuleNo.Trim(), 1, 2), "I", "X");
                    c_sangbyung2 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // c_sangbyung2 takes precedence: when both flags are 'Y', only the "02" insert is
                // made.
                if (c_sangbyung2 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (c_sangbyung1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        // 물리치료 항목..
        int tr_expert_check_0243060001(S_TASK[] sPrmTaskArr)
        {
            // cnt totals the statement's quantities, cnt1 is its sunhaeng count, and cnt2 is its
            // inoutday value. All of these, with both codes, still describe the previous statement
            // when the change branch starts.
            S_TASK one_task;
            int i, l;
            int cnt2 = 0;
            char c_sang = 'N';
            double cnt = 0;
            double cnt1 = 0;
            string s_tpcd_1 = string.Empty;
            string s_tpcd_2 = string.Empty;
            string s_tmp = string.Empty;
            i = 0;
            string s_substring = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            l = i = 0;
            one_task = sPrmTaskArr[i];
            S_TASK one_task_1 = sPrmTaskArr[l];

            // The finished statement is checked before its values are reset. For example, cnt = 2
            // reports s_tpcd_2 (suffix "03"). cnt = 1, cnt1 = 3, cnt2 = 3 gives 4 > 3 and reports
            // s_tpcd_1 (suffix "02"). On the first task all counters are 0, so nothing is
            // reported. l stays 0 throughout.
            while (true)
            {
                /// <summary>
                /// 자료 변동시에는 체크
                /// </summary>
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0)
                {
                    /// <summary>
                    /// 자료의 변동을 지나 전년 자료를 체크
                    /// </summary>
                    if (cnt > 1)
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, l, s_substring, "ALL", "A", 0, s_tpcd_2, "B", "X");
                    else if (cnt2 > 0 && cnt + cnt1 > cnt2 && cnt1 > 0)
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, l, s_substring, "ALL", "A", 0, s_tpcd_1, "B", "X");

                    // The break follows the check, so the last statement's totals are reported
                    // before the loop ends.
                    if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;

                    /// <summary>
                    /// 자료의 변동 체크
                    /// </summary>                
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    cnt = 0;
                    // This lookup uses a fixed rule code instead of one built from cRuleNo, and
                    // s_tmp is filled by the JT005 fetch.
                    c_sang = tr_expert_sang_exists_check(one_task, "0243060001", "I", "X");
                    tr_expert_special_fetch(one_task, "JT005", string.Empty, false, ref s_tmp);
                    cnt1 = tr_expert_sunhaeng_exists(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    s_tpcd_2 = TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "03";
                    s_tpcd_1 = TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "02";
                    cnt2 = tr_Expert_ge_inoutday(one_task.sItem.cSpecSeqNo);
                }
                // Every product is added, including zero or negative ones.
                cnt = cnt + (one_task.sItem.fDdMqtyExecFreq * (double)one_task.sItem.lMdcnExecFreq);
                // The check looks at the first two characters of the JT005 value. An insert is
                // made per task when they sort before "28" and c_sang is not 'Y'.
                if (TrFuncs.StrNCmp(s_tmp, "28", 2) < 0)
                {
                    if (c_sang != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                }

                i++;
                // A blank task makes the next pass enter the change branch, which checks the final
                // statement's totals. That happens when the blank rule number compares as
                // different from strRuleNum.
                if (i >= sPrmTaskArr.Length)
                {
                    one_task = new S_TASK();
                    continue;
                }
                one_task = sPrmTaskArr[i];
            }
            return 0;
        }
        // 의료재료대..
        int tr_expert_check_0243070001(S_TASK[] sPrmTaskArr)
        {
            // j is the limit from tr_expert_week_chk, built over every statement collected in
            // s_subcode. count is never reset.
            int j = 0;
            int count = 0;

            int[] iSub54_2, iSub54_3;
            string[] s_subcode;
            S_TASK one_task;
            int i, l;
            double cnt = 0;
            string s_substring = "".PadRight(5);
            ArrayList hashtable = new ArrayList();
            ArrayList tpcd_arr = new ArrayList();
            iSub54_3 = new int[31];
            iSub54_2 = new int[31];
            s_subcode = new string[31];

            for (int iIdx = 0; iIdx < 31; iIdx++)
            {
                iSub54_3[iIdx] = 0;
                iSub54_2[iIdx] = 0;
                s_subcode[iIdx] = "";
            }
            l = i = 0;
            one_task = sPrmTaskArr[i];
            S_TASK one_task_1 = sPrmTaskArr[l];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            l = i = 0;
            one_task = sPrmTaskArr[i];
            one_task_1 = sPrmTaskArr[l];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    if (count >= s_subcode.Length) Array.Resize(ref s_subcode, count + 1);
                    TrFuncs.StrNCpy(ref s_subcode[count++], s_substring, 5);

                    iSub54_2[0] = count; iSub54_2[1] = 1;

                    j = tr_expert_week_chk(s_subcode, iSub54_2);

                    // Fresh lists per statement mean the sums in tr_expert_iltu_sum restart for
                    // each statement.
                    hashtable = new ArrayList();
                    tpcd_arr = new ArrayList();
                }

                // cnt is replaced, not added to. The lists passed by ref carry the running state,
                // and the returned sum is compared with j after each task.
                cnt = tr_expert_iltu_sum(one_task, ref hashtable, ref tpcd_arr, '3');
                if (cnt > j)
                {
                    tr_expert_jrnae_msg(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        // 병리진단료
        int tr_expert_check_0243090001(S_TASK[] sPrmTaskArr)
        {
            char c_jojung1 = 'N';
            char c_jojung2 = 'N';
            char c_bunlyu = 'N';

            S_TASK one_task;
            int i = 0;
            long i_susul = 0;
            string s_substring = "".PadRight(5);
            string s_from_date = string.Empty, s_end_date = string.Empty;
            i = 0;
            one_task = sPrmTaskArr[i];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            one_task = sPrmTaskArr[i];

            s_from_date = s_end_date = string.Empty;
            for (; ; )
            {
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);

                    // c_bunlyu is the MT002 fetch against a pipe-separated code list. The two
                    // c_jojung flags read the same 0001 rule code with types "I" and "B".
                    c_bunlyu = tr_expert_special_fetch(one_task, "MT002", "V001|V002|V003|V004|V005|V073|V074|V075|V077|V078", false);
                    c_jojung1 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    c_jojung2 = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "B", "X");

                    // 보류, 삭제, 잔류삭제 무시
                    i_susul = tr_expert_susul_exists(s_substring, "");
                    tr_Expert_ge_get_from_end_date(one_task.sItem, ref s_from_date, ref s_end_date);
                }

                // A 'Y' from the "I" lookup suppresses everything. Otherwise the "B" lookup
                // triggers an insert. Failing that, a message is recorded when
                // tr_expert_susul_exists returned 0 and c_bunlyu is not 'Y'.
                if (c_jojung1 != 'Y')
                {
                    if (c_jojung2 == 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else if (i_susul == 0 && c_bunlyu != 'Y')
                    {
                        tr_expert_jrnae_msg(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                    }
                }


                i++;
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        /// <summary>
        /// Each statement runs one "B" lookup on the rule's 0001 code. When it returns 'Y', every
        /// task of that statement gets a CONST_STR_PREC_01 message with "N".
        /// </summary>
        int tr_expert_check_0243110001(S_TASK[] sPrmTaskArr)
        {
            S_TASK one_task;
            int i;

            string s_substring = "".PadRight(5);
            char c_sang = 'N';

            i = 0;
            one_task = sPrmTaskArr[i];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            one_task = sPrmTaskArr[i];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(one_task.sItem.cSpecSeqNo, s_substring, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_substring, one_task.sItem.cSpecSeqNo, 5);
                    c_sang = tr_expert_sang_exists_check(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + "0001", "B", "X");
                }

                if (c_sang == 'Y')
                {
                    tr_expert_jrnae_msg(one_task, TrFuncs.MidX(one_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                one_task = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(one_task.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
    }
}
