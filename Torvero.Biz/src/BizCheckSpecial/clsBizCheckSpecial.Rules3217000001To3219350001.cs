/*
 * Runs a set of rule checks, one private method per rule number, over an array of S_TASK records
 * and records a result for each task that fails a rule. Each method first re-sorts the array
 * through tr_expert_process_sort when the shared flag cIsSort is 'Y'. It then walks from index 0
 * and caches lookups such as tr_expert_sang_exists_check, tr_expert_special_fetch and
 * tr_expert_sunhaeng_exists each time the specification number, and in most methods the rule
 * number, changes. Each task is tested against those cached results and against amounts such as
 * fDdMqtyExecFreq or lMdcnExecFreq. A finding goes out through tr_expert_jrnae_jojung_insert ("B",
 * "X") and a notice through tr_expert_jrnae_msg ("N", '1'), under the slice MidX(cRuleNo, 1, 6)
 * plus a suffix. All loops but the one in 3219160001 stop at the array end or at the first task
 * whose rule number differs from the shared strRuleNum in ten characters, so they expect this
 * rule's tasks to run together from index 0.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region <3217000001> 소화성궤양치료제 동일성분 중복정보

        //3217000001 소화성궤양치료제 동일성분 중복정보
        private int tr_expert_check_3217000001(S_TASK[] sPrmTaskArr)
        {
            // Adds lMdcnExecFreq across the tasks of one grant number (cMprscGrantNo), on top of a
            // prior amount from tr_expert_precb_fetch, and compares the total with the limit from
            // tr_expert_check_trt_day. Example: with limit 30 and prior amount 10, tasks of 15 and
            // 10 give 25 and then 35. Only the second task is recorded with "02", and only if its
            // cPrscAdmType is "2".
            Char CheckR = 'N';
            int i_target_day = 0;
            int i;
            S_TASK TaskCom;
            Int64 nSumQty = 0;
            double _fDdMqtyExecFreq = 0;
            string a_task_no = "".PadRight(10);
            String lastspec = "".PadRight(5);
            String lastdate = "".PadRight(13);

            i = 0; TaskCom = sPrmTaskArr[i];
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            // The second read at index 0 takes whatever task the optional sort leaves in that
            // position.
            i = 0; TaskCom = sPrmTaskArr[i];

            do
            {
                // Redoes the specification-level lookups whenever the specification number or the
                // rule number differs from the saved one.
                if (TrFuncs.StrNCmp(TaskCom.sItem.cSpecSeqNo, lastspec, 5) != 0 || TrFuncs.StrNCmp(TaskCom.cRuleNo, a_task_no, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, TaskCom.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a_task_no, TaskCom.cRuleNo, 10);
                    // Resetting the limit to 0 means any positive total exceeds it until the
                    // grant-number branch below recomputes it.
                    i_target_day = 0;
                    // CheckR is the result of the sub-rule "0001" lookup. When it is not 'Y', a
                    // task gets CONST_STR_PREC_01 unless the amount test has already recorded it.
                    CheckR = tr_expert_sang_exists_check(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // Pads the grant number to 13 characters so a shorter value still compares across
                // the full saved width. A change starts a new running total.
                if (TrFuncs.StrNCmp(TaskCom.sItem.cMprscGrantNo.PadRight(13, ' '), lastdate, 13) != 0)
                {
                    nSumQty = 0;
                    TrFuncs.StrNCpy(ref lastdate, TaskCom.sItem.cMprscGrantNo, 13);
                    // This call must come after the StrNCpy above so that it reads the limit for
                    // the new grant number.
                    i_target_day = tr_expert_check_trt_day(lastspec, lastdate);

                    // Fetches the prior amount from index i, keyed by MidX(cMprscGrantNo, 1, 8). A
                    // result of 0 turns off the "02" finding for every task of this grant.
                    _fDdMqtyExecFreq = tr_expert_precb_fetch(sPrmTaskArr, i, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0001", "X", "T", TrFuncs.MidX(TaskCom.sItem.cMprscGrantNo, 1, 8));
                }

                // The running total includes the current task, so each task is judged on all
                // earlier tasks of the same grant plus itself.
                nSumQty = nSumQty + (long)TaskCom.sItem.lMdcnExecFreq;

                if (nSumQty + _fDdMqtyExecFreq > i_target_day && _fDdMqtyExecFreq > 0 && TaskCom.sItem.cPrscAdmType == "2")
                {
                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else
                {
                    // The diagnosis test is reached only by tasks that did not trip the amount
                    // test, so a task gets at most one finding.
                    if (CheckR != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                }
                i++;
                // Stops at the array end before reading past it. Otherwise the loop goes on while
                // the next task's rule number still matches strRuleNum.
                if (i >= sPrmTaskArr.Length) break;
                TaskCom = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(TaskCom.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219000001> 소화성궤양치료제 청소년 용량 중복 체크

        //3219000001 소화성궤양치료제 청소년 용량 중복 체크
        private int tr_expert_check_3219000001(S_TASK[] sPrmTaskArr)
        {
            // Records CONST_STR_PREC_01 for a task when neither the "0001" lookup nor the MT002
            // special-value lookup (V001, V003, V005) returns 'Y'. Both results are cached per
            // specification and rule number.
            Char CheckR = 'N';
            Char CheckR1 = 'N';
            S_TASK TaskCom;
            int i;
            string a_task_no = "".PadRight(10);
            String lastspec = "".PadRight(5);

            i = 0; TaskCom = sPrmTaskArr[i];
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; TaskCom = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(TaskCom.sItem.cSpecSeqNo, lastspec, 5) != 0 || TrFuncs.StrNCmp(TaskCom.cRuleNo, a_task_no, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, TaskCom.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a_task_no, TaskCom.cRuleNo, 10);
                    CheckR = tr_expert_sang_exists_check(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0001", "I", "X");
                    CheckR1 = tr_expert_special_fetch(TaskCom, "MT002", "V001|V003|V005", false);
                }

                // A 'Y' from either lookup clears the task. This rule has no amount test.
                if (CheckR != 'Y' && CheckR1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                TaskCom = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(TaskCom.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219020001> 소화성궤양치료제 용량 중복 체크

        //3219020001 소화성궤양치료제 용량 중복 체크
        private int tr_expert_check_3219020001(S_TASK[] sPrmTaskArr)
        {
            // Follows the rule above, but tasks that pass the lookups are also tested. A daily
            // amount above 4 gives "02"; failing that, a running lMdcnExecFreq total above 30
            // within the specification gives "03".
            Char CheckR = 'N';
            Char CheckR1 = 'N';
            int i;
            S_TASK TaskCom;
            String a_task_no = "".PadRight(10);
            String lastspec = "".PadRight(5);

            i = 0; TaskCom = sPrmTaskArr[i];

            // i_sump restarts at 0 for each specification and rule group and includes the current
            // task. Example: tasks of 20 and 15 give totals of 20 and 35. Only the second task is
            // recorded with "03", and only if its fDdMqtyExecFreq is 4 or less.
            double i_sump = 0;

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; TaskCom = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(TaskCom.sItem.cSpecSeqNo, lastspec, 5) != 0 || TrFuncs.StrNCmp(TaskCom.cRuleNo, a_task_no, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, TaskCom.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a_task_no, TaskCom.cRuleNo, 10);
                    i_sump = 0;
                    CheckR = tr_expert_sang_exists_check(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0001", "I", "X");
                    // Unlike the rule above, this lookup does not accept V005.
                    CheckR1 = tr_expert_special_fetch(TaskCom, "MT002", "V001|V003", false);
                }

                // The total grows for every task, including those recorded with CONST_STR_PREC_01
                // below.
                i_sump = i_sump + TaskCom.sItem.lMdcnExecFreq;

                if (CheckR != 'Y' && CheckR1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // The daily-amount test is checked first, so a task over both limits gets only
                    // "02".
                    if (TaskCom.sItem.fDdMqtyExecFreq > 4)
                    {
                        tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else
                    {
                        if (i_sump > 30)
                        {
                            tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "03", "B", "X");
                        }
                    }
                }
                i++;
                if (i >= sPrmTaskArr.Length) break;
                TaskCom = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(TaskCom.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219030001> 소화성궤양치료제 성분 일부 기간 중복정보

        //3219030001 소화성궤양치료제 성분 일부 기간 중복정보
        private int tr_expert_check_3219030001(S_TASK[] sPrmTaskArr)
        {
            // Picks between two tests by comparing eight characters of the from value (filled by
            // tr_Expert_ge_get_from_end_date) with fixed cut-off values.
            Char CheckR = 'N';
            Char CheckR1 = 'N';
            Char CheckR2 = 'N';
            S_TASK TaskCom;
            int i;
            string ls_from_dt = string.Empty;
            string ls_to_dt = string.Empty;

            String a_task_no = "".PadRight(10);
            String lastspec = "".PadRight(5);

            i = 0; TaskCom = sPrmTaskArr[i];
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; TaskCom = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(TaskCom.sItem.cSpecSeqNo, lastspec, 5) != 0 || TrFuncs.StrNCmp(TaskCom.cRuleNo, a_task_no, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, TaskCom.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref a_task_no, TaskCom.cRuleNo, 10);
                    CheckR = tr_expert_sang_exists_check(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0001", "I", "X");
                    CheckR1 = tr_expert_sang_exists_check(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0002", "I", "X");
                    // This third lookup passes "O" where the first two pass "I". Its result
                    // matters only in the last branch.
                    CheckR2 = tr_expert_sang_exists_check(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0003", "O", "X");
                    // The from and to values are refreshed along with the lookups, so all tasks of
                    // one specification share one from value.
                    tr_Expert_ge_get_from_end_date(TaskCom.sItem, ref ls_from_dt, ref ls_to_dt);
                }

                // Below the first cut-off, a task is recorded only when both lookups fail.
                if (TrFuncs.StrNCmp(ls_from_dt, "20110901", 8) < 0)
                {
                    if (CheckR != 'Y' && CheckR1 != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                }
                else
                {
                    //병의원가입코드 && 요양기관(경영상의 구분)코드
                    if (TrFuncs.StrNCmp(TaskCom.sItem.cDivCd, "670302150", 9) != 0 && ((CheckR != 'Y' || CheckR1 != 'Y') && TrFuncs.StrNCmp(ls_from_dt, "20140201", 8) < 0) || (CheckR != 'Y' || CheckR1 != 'Y') && TrFuncs.StrNCmp(ls_from_dt, "20140201", 8) >= 0)
                    {
                        // The condition above parses as (cDivCd differs from the fixed code &&
                        // either lookup fails && from value below the second cut-off) || (either
                        // lookup fails && from value at or past the second cut-off), since &&
                        // binds tighter than ||. Example: with CheckR 'Y' and CheckR1 'N', a task
                        // past the second cut-off is recorded whatever its cDivCd.
                        tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else
                    {
                        // This branch is reached when both lookups pass, or when the from value is
                        // below the second cut-off and cDivCd equals the fixed code. A 'Y' from
                        // the "O" lookup then records "02".
                        if (CheckR2 == 'Y')	//취소
                        {
                            tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                TaskCom = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(TaskCom.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219150001> 소화성궤양치료제 1일 복용량 체크 기능 추가

        //3219150001 소화성궤양치료제 1일 복용량 체크기능 추가
        private int tr_expert_check_3219150001(S_TASK[] sPrmTaskArr)
        {
            // Picks a result from two diagnosis lookups and the daily amount times a per-code
            // multiplier. In the else-if chain below, the first condition that holds decides, so
            // each task gets at most one result.
            Char r1check = 'N';
            Char r2check = 'N';
            S_TASK SpecTask;
            double qty1 = 0;
            int i;
            String a_spec = "".PadRight(5);
            String last_task_no = "".PadRight(10);

            i = 0; SpecTask = sPrmTaskArr[i];
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; SpecTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(SpecTask.cRuleNo, last_task_no, 10) != 0 || TrFuncs.StrNCmp(SpecTask.sItem.cSpecSeqNo, a_spec, 5) != 0)
                {
                    // Both keys are saved, so the diagnosis checks run once per specification and
                    // rule group.
                    TrFuncs.StrNCpy(ref a_spec, SpecTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref last_task_no, SpecTask.cRuleNo, 10);
                    r1check = tr_expert_sang_exists_check(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    r2check = tr_expert_sang_exists_check(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // qty1 is the amount per unit for each main ingredient code. An unknown code gets
                // 0, which makes the daily-amount tests below pass.
                switch (SpecTask.sItem.cMainCompnCd)
                {
                    case "201407ACS":
                        qty1 = 5;
                        break;
                    case "201401ACS":
                    case "201401ATB":
                        qty1 = 10;
                        break;
                    case "201405ATR":
                        qty1 = 30;
                        break;
                    case "201409ATR":
                        qty1 = 40;
                        break;
                    case "201408ATR":
                        qty1 = 60;
                        break;
                    default:
                        qty1 = 0;
                        break;
                }

                if (r1check != 'Y' && r2check != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (r1check == 'Y' && SpecTask.sItem.fDdMqtyExecFreq * qty1 > 120)
                {
                    // Example: qty1 40 and fDdMqtyExecFreq 4 give 160. With r1check 'Y' that
                    // exceeds 120 and records "02", even if r2check is also 'Y', because this
                    // branch is tested first. With only r2check 'Y', 160 is not above 160, so the
                    // task falls through.
                    tr_expert_jrnae_jojung_insert(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (r2check == 'Y' && SpecTask.sItem.fDdMqtyExecFreq * qty1 > 160)
                {
                    tr_expert_jrnae_jojung_insert(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (TrFuncs.StrNCmp(SpecTask.sItem.cMainCompnCd, "201408ATR", 9) == 0 && SpecTask.sItem.fDdMqtyExecFreq > 1)
                {
                    // Applies only to this one code, on top of its multiplier of 60. Any daily
                    // amount above 1 is recorded, but only when the product tests above did not
                    // fire.
                    tr_expert_jrnae_jojung_insert(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "04", "B", "X");
                }
                else if (r2check == 'Y') //st_130
                {
                    // When nothing above fired and r2check is 'Y', a notice is written instead. A
                    // task with only r1check 'Y' and no limit exceeded gets nothing.
                    tr_expert_jrnae_msg(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                SpecTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(SpecTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219160001> 소화성궤양치료제/위장장애치료제(메토클로프라마이드) 중복조회 기능 추가 20130301

        //3219160001 소화성궤양치료제/위장장애치료제(메토클로프라마이드) 중복조회 기능 추가 20130301
        private int tr_expert_check_3219160001(S_TASK[] sPrmTaskArr)
        {
            // Looks for tasks under one grant number that mix ingredient groups, keyed by the
            // first four characters of cMainCompnCd. It also checks three groups against earlier
            // amounts from tr_expert_sunhaeng_exists. Unlike the other rules, this loop walks the
            // whole array: a change of rule or specification only triggers a flush and fresh
            // lookups.
            S_TASK TaskCom;
            S_TASK FlushTask;
            int i;
            bool bIsTarget = false;
            String lastspec = "".PadRight(5);
            String lastmprscgrantno = "".PadRight(13);
            double i_compn01_precb = 0;
            double i_compn02_precb = 0;
            double i_compn03_precb = 0;
            double i_compn04_precb = 0;

            // sd holds each distinct key (trimmed grant number plus four-character ingredient
            // prefix) seen since the last grant change. arl holds, in the same order, the array
            // index of the first task with that key.
            ArrayList arl = new ArrayList();
            StringDictionary sd = new StringDictionary();

            i = 0; TaskCom = sPrmTaskArr[i];
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; TaskCom = sPrmTaskArr[i];

            // Exchanges pairs so that cMprscGrantNo values (first 13 characters) end up ascending.
            // This places tasks of one grant number side by side for the grant-change test below.
            for (int a = 0; a < sPrmTaskArr.Length - 1; a++)
            {
                for (int b = a + 1; b < sPrmTaskArr.Length; b++)
                {
                    if (TrFuncs.StrNCmp(sPrmTaskArr[a].sItem.cMprscGrantNo, sPrmTaskArr[b].sItem.cMprscGrantNo, 13) > 0)
                    {
                        S_TASK ttt = sPrmTaskArr[a];
                        sPrmTaskArr[a] = sPrmTaskArr[b];
                        sPrmTaskArr[b] = ttt;
                    }
                }
            }

            TaskCom = sPrmTaskArr[i];
            while (true)
            {
                if (TrFuncs.StrNCmp(TaskCom.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(TaskCom.sItem.cSpecSeqNo, lastspec, 5) != 0)
                {
                    // A group is reported when it holds more than one distinct key, or more than
                    // two when one key is in the "1110" group. Example: keys for 1110 and 1332
                    // alone are not reported; adding 1369 makes three, and the group is reported.
                    if (sd.Count > 1 && !bIsTarget ||
                        bIsTarget && sd.Count > 2)
                    {
                        // The break ends this loop after its first pass. Only the task at
                        // arl[sd.Count - 1], the last key added, receives the "02" notice.
                        for (int tot = sd.Count - 1; tot >= 0; tot--)
                        {
                            FlushTask = sPrmTaskArr[(Int32)arl[tot]];
                            tr_expert_jrnae_msg(FlushTask, TrFuncs.MidX(FlushTask.cRuleNo, 1, 6) + "02", "N", '1');

                            break;
                        }
                    }

                    // This is the while loop's only exit. It is checked after the flush, so the
                    // last group is still reported.
                    if (i >= sPrmTaskArr.Length) break;

                    TrFuncs.StrNCpy(ref lastspec, TaskCom.sItem.cSpecSeqNo, 5);
                    // i_compn01_precb is fetched once per specification. The other three amounts
                    // are fetched once per grant number, with an extra true argument.
                    i_compn01_precb = tr_expert_sunhaeng_exists(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0001", "X", "Y");
                    tr_Expert_ge_clause_cls(TaskCom.sItem.cSpecSeqNo);
                }

                if (TrFuncs.StrNCmp(TaskCom.sItem.cMprscGrantNo.PadRight(13, ' '), lastmprscgrantno, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref lastmprscgrantno, TaskCom.sItem.cMprscGrantNo, 13);
                    i_compn02_precb = tr_expert_sunhaeng_exists(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0002", "X", "Y", true);
                    i_compn03_precb = tr_expert_sunhaeng_exists(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0003", "X", "Y", true);
                    i_compn04_precb = tr_expert_sunhaeng_exists(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0004", "X", "Y", true);

                    // This flush reports the previous grant's group, so it must run before sd, arl
                    // and bIsTarget are reset below.
                    if (sd.Count > 1 && !bIsTarget ||
                        bIsTarget && sd.Count > 2)
                    {
                        for (int tot = sd.Count - 1; tot >= 0; tot--)
                        {
                            FlushTask = sPrmTaskArr[(Int32)arl[tot]];
                            tr_expert_jrnae_msg(FlushTask, TrFuncs.MidX(FlushTask.cRuleNo, 1, 6) + "02", "N", '1');

                            break;
                        }
                    }
                    bIsTarget = false;
                    sd.Clear();
                    arl.Clear();
                }

                // bIsTarget is set after the reset above, so it describes the current grant
                // number's group.
                if (TrFuncs.StrNCmp(TaskCom.sItem.cMainCompnCd, "1110", 4) == 0) bIsTarget = true;

                if (TrFuncs.StrNCmp(TaskCom.sItem.cMainCompnCd, "1110", 4) == 0 || TrFuncs.StrNCmp(TaskCom.sItem.cMainCompnCd, "1332", 4) == 0 || TrFuncs.StrNCmp(TaskCom.sItem.cMainCompnCd, "1369", 4) == 0)
                {
                    // Tasks in the three groups are judged only when all three per-grant amounts
                    // are positive. Then a zero per-specification amount gives the "02" finding;
                    // otherwise the task gets a notice.
                    if (i_compn02_precb > 0 && i_compn03_precb > 0 && i_compn04_precb > 0)
                    {
                        if (i_compn01_precb == 0)
                        {
                            tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                        else
                        {
                            tr_expert_jrnae_msg(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                        }
                    }
                }

                // Only the first task with each key is recorded, so repeats of a key do not raise
                // the count.
                if (!sd.ContainsKey(TaskCom.sItem.cMprscGrantNo.Trim() + TrFuncs.MidX(TaskCom.sItem.cMainCompnCd, 1, 4)))
                {
                    sd.Add(TaskCom.sItem.cMprscGrantNo.Trim() + TrFuncs.MidX(TaskCom.sItem.cMainCompnCd, 1, 4), i.ToString());
                    arl.Add(i);
                }

                i++;
                // Once past the end, a default S_TASK takes the current task's place. The next
                // pass then compares its default fields with the saved keys, which is how the loop
                // can reach the final flush and the exit.
                if (i >= sPrmTaskArr.Length) TaskCom = new S_TASK();
                else TaskCom = sPrmTaskArr[i];
            }
            return 0;
        }
        #endregion
        #region <3219170001> 소화성궤양치료제 청소년 1일 복용량 체크 기능 추가 20130327

        //3219170001 소화성궤양치료제 청소년 1일 복용량 체크 기능 추가 20130327
        private int tr_expert_check_3219170001(S_TASK[] sPrmTaskArr)
        {
            // A task that passes either lookup is split by daily amount: above 4 gives the "02"
            // finding, otherwise a CONST_STR_PREC_01 notice. Every task therefore gets exactly one
            // result.
            Char CheckR = 'N';
            Char CheckR1 = 'N';
            S_TASK SpecTask;
            int i;
            String lastspec = "".PadRight(5);
            String LastRuleCode = "".PadRight(10);


            i = 0; SpecTask = sPrmTaskArr[i];
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; SpecTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(SpecTask.sItem.cSpecSeqNo, lastspec, 5) != 0 || TrFuncs.StrNCmp(SpecTask.cRuleNo, LastRuleCode, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, SpecTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref LastRuleCode, SpecTask.cRuleNo, 10);
                    CheckR = tr_expert_sang_exists_check(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // Either the diagnosis or the patient group lets the line on to the dose check.
                    CheckR1 = tr_expert_special_fetch(SpecTask, "MT002", "V001|V003", false);
                }

                if (CheckR != 'Y' && CheckR1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    if (SpecTask.sItem.fDdMqtyExecFreq > 4)
                    {
                        tr_expert_jrnae_jojung_insert(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else
                    {
                        tr_expert_jrnae_msg(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                SpecTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(SpecTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219260001> 제산제(마그네슘계)-일수

        //3219260001 제산제(마그네슘계)-일수
        private int tr_expert_check_3219260001(S_TASK[] sPrmTaskArr)
        {
            // Once the "0001" lookup passes, each task is judged on lMdcnExecFreq alone: above 30
            // gives "02", anything else a notice. Example: 31 is recorded, while 30 gets only the
            // notice.
            Char CheckR = 'N';
            S_TASK SpecTask;
            int i;
            String lastspec = "".PadRight(5);
            String LastRuleCode = "".PadRight(10);
            i = 0; SpecTask = sPrmTaskArr[i];
            // sRuleNo is built from the task at index 0 before the optional sort and is then used
            // for every task in the loop.
            string sRuleNo = TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "0001";
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; SpecTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(SpecTask.cRuleNo, LastRuleCode, 10) != 0 || TrFuncs.StrNCmp(SpecTask.sItem.cSpecSeqNo, lastspec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, SpecTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref LastRuleCode, SpecTask.cRuleNo, 10);
                    CheckR = tr_expert_sang_exists_check(SpecTask, sRuleNo, "I", "X");
                }

                if (CheckR != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    if (SpecTask.sItem.lMdcnExecFreq > 30)
                    {
                        tr_expert_jrnae_jojung_insert(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else
                    {
                        tr_expert_jrnae_msg(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }
                i++;
                if (i >= sPrmTaskArr.Length) break;
                SpecTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(SpecTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219290001> Pylori균(헬리코박터) 제균치료(억제)

        //3219290001 Pylori균(헬리코박터) 제균치료(억제)
        private int tr_expert_check_3219290001(S_TASK[] sPrmTaskArr)
        {
            // A task is recorded with CONST_STR_PREC_01 only when all three tests fail: the "0001"
            // lookup, an earlier "0001" amount, and the MT002 lookup over four values.
            Char CheckR1 = 'N';
            Char CheckR = 'N';
            S_TASK SpecTask;
            int i;
            double iSang1 = 0;
            double iSang2 = 0;
            String lastspec = "".PadRight(5);
            String LastRuleCode = "".PadRight(10);

            i = 0; SpecTask = sPrmTaskArr[i];
            string sRevRuleNo = TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "0001";
            string sSunRuleNo = TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "0002";
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; SpecTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(SpecTask.cRuleNo, LastRuleCode, 10) != 0 || TrFuncs.StrNCmp(SpecTask.sItem.cSpecSeqNo, lastspec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, SpecTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref LastRuleCode, SpecTask.cRuleNo, 10);
                    CheckR1 = tr_expert_sang_exists_check(SpecTask, sRevRuleNo, "I", "X");
                    // iSang1 and iSang2 are earlier amounts for the two sub-rules, fetched once
                    // per specification and rule group.
                    iSang1 = tr_expert_sunhaeng_exists(SpecTask, sRevRuleNo, "X", "Y");
                    iSang2 = tr_expert_sunhaeng_exists(SpecTask, sSunRuleNo, "X", "Y");
                    CheckR = tr_expert_special_fetch(SpecTask, "MT002", "V001|V003|V005|V084", false);
                }


                if (CheckR1 != 'Y' && iSang1 == 0 && CheckR != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // Among the tasks that pass, one with the "0001" lookup gets a
                    // CONST_STR_PREC_01 notice. Otherwise a "02" notice is written only when there
                    // is no earlier "0002" amount; when one exists, nothing is written.
                    if (CheckR1 == 'Y')
                        tr_expert_jrnae_msg(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    else if (iSang2 == 0) //st_130
                        tr_expert_jrnae_msg(SpecTask, TrFuncs.MidX(SpecTask.cRuleNo, 1, 6) + "02", "N", '1');
                }


                i++;
                if (i >= sPrmTaskArr.Length) break;
                SpecTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(SpecTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219300001> 궤양성대장염용제 1일 사용량

        //3219300001 궤양성대장염용제 1일 사용량
        private int tr_expert_check_3219300001(S_TASK[] sPrmTaskArr)
        {
            // Tests each task's daily amount against a ceiling picked by the two-character code
            // that RMidX takes from its rule number. The finding is recorded under that same code.
            S_TASK TaskCom;
            int i;
            double iMaxDay = 0;
            String lastspec = "".PadRight(5);
            String LastRuleCode = "".PadRight(10);


            i = 0; TaskCom = sPrmTaskArr[i];
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; TaskCom = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(TaskCom.cRuleNo, LastRuleCode, 10) != 0 || TrFuncs.StrNCmp(TaskCom.sItem.cSpecSeqNo, lastspec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, TaskCom.sItem.cSpecSeqNo, 5);
                }

                // Codes "01" and "02" set ceilings of 1 and 2. Any other code leaves iMaxDay at
                // its previous value, which is 0 before the first match. Example: under code "02",
                // fDdMqtyExecFreq 3 is recorded with suffix "02", while 2 is not.
                switch (TrFuncs.RMidX(TaskCom.cRuleNo, 1, 2))
                {
                    case "01":
                        iMaxDay = 1;
                        break;
                    case "02":
                        iMaxDay = 2;
                        break;
                    default:
                        break;
                }

                if (TaskCom.sItem.fDdMqtyExecFreq > iMaxDay)
                {
                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + TrFuncs.RMidX(TaskCom.cRuleNo, 1, 2), "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                TaskCom = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(TaskCom.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219320001> 제염증제/면역조절제 복합상병 점검세부규칙

        //3219320001 제염증제/면역조절제 복합상병 점검세부규칙
        private int tr_expert_check_3219320001(S_TASK[] sPrmTaskArr)
        {
            // Lookups are cached per specification only, so two rule numbers under one
            // specification share the results of the first. A task that passes both lookups gets a
            // ceiling from the RMidX code of its rule number: above 1 under CONST_STR_PREC_01
            // records "03", above 2 under "02" records "04".
            S_TASK TaskCom;
            int i;
            Char CheckR = 'N';
            Char CheckR1 = 'N';
            String lastspec = "".PadRight(5);
            i = 0; TaskCom = sPrmTaskArr[i];
            // Both sub-rule numbers are taken from the task at index 0 before the optional sort.
            string sRuleNo = TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0001";
            string sRule2No = TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0002";

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; TaskCom = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(TaskCom.sItem.cSpecSeqNo, lastspec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, TaskCom.sItem.cSpecSeqNo, 5);
                    CheckR = tr_expert_sang_exists_check(TaskCom, sRuleNo, "I", "X");
                    CheckR1 = tr_expert_sang_exists_check(TaskCom, sRule2No, "I", "X");
                }

                // The lookups are tested in order: a failed first lookup gives CONST_STR_PREC_01,
                // and a failed second lookup alone gives "02".
                if (CheckR != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    if (CheckR1 != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else
                    {
                        // Tasks with any other RMidX code get no amount test.
                        if (TrFuncs.RMidX(TaskCom.cRuleNo, 1, 2) == CONST_STR_PREC_01)
                        {
                            if (TaskCom.sItem.fDdMqtyExecFreq > 1)
                            {
                                tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "03", "B", "X");
                            }
                        }
                        else
                        {
                            if (TrFuncs.RMidX(TaskCom.cRuleNo, 1, 2) == "02")
                            {
                                if (TaskCom.sItem.fDdMqtyExecFreq > 2)
                                {
                                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "04", "B", "X");
                                }
                            }
                        }
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                TaskCom = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(TaskCom.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219340001> 제염증제/면역조절제 1일 사용량

        //3219340001 제염증제/면역조절제 1일 사용량
        private int tr_expert_check_3219340001(S_TASK[] sPrmTaskArr)
        {
            // Same layout as the rule above, with higher ceilings of 2 and 4 and a different gate:
            // the amount test runs whenever the second lookup passes, even if the first fails.
            S_TASK TaskCom;
            int i;
            Char CheckR = 'N';
            Char CheckR1 = 'N';
            String lastspec = "".PadRight(5);
            i = 0; TaskCom = sPrmTaskArr[i];
            string sRuleNo = TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0001";
            string sRule2No = TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0002";

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; TaskCom = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(TaskCom.sItem.cSpecSeqNo, lastspec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, TaskCom.sItem.cSpecSeqNo, 5);
                    CheckR = tr_expert_sang_exists_check(TaskCom, sRuleNo, "I", "X");
                    CheckR1 = tr_expert_sang_exists_check(TaskCom, sRule2No, "I", "X");
                }



                if (CheckR != 'Y' && CheckR1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // "02" is given only when the first lookup passes and the second fails. If the
                    // second passes, the branch below applies.
                    if (CheckR == 'Y' && CheckR1 != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else
                    {
                        if (TrFuncs.RMidX(TaskCom.cRuleNo, 1, 2) == CONST_STR_PREC_01)
                        {
                            // Example: under CONST_STR_PREC_01, an amount of 3 exceeds 2 and
                            // records "03"; under "02", the same amount stays within 4.
                            if (TaskCom.sItem.fDdMqtyExecFreq > 2)
                            {
                                tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "03", "B", "X");
                            }
                        }
                        else
                        {
                            if (TrFuncs.RMidX(TaskCom.cRuleNo, 1, 2) == "02")
                            {
                                if (TaskCom.sItem.fDdMqtyExecFreq > 4)
                                {
                                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "04", "B", "X");
                                }
                            }
                        }
                    }
                }


                i++;

                if (i >= sPrmTaskArr.Length) break;

                TaskCom = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(TaskCom.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
        #region <3219350001> 제염증제/면역조절제 지속일수 체크

        //3219350001 제염증제/면역조절제 지속일수 체크
        private int tr_expert_check_3219350001(S_TASK[] sPrmTaskArr)
        {
            // With neither lookup, a task gets CONST_STR_PREC_01. With the first lookup but not
            // the second, it gets "02" unless cSpecClauseCd is "U". Otherwise the daily amount
            // times a per-code multiplier is held to 320.
            S_TASK TaskCom;
            int i;
            int iTrans = 0;
            Char CheckR1 = 'N';
            Char CheckR2 = 'N';
            String lastspec = "".PadRight(5);
            i = 0; TaskCom = sPrmTaskArr[i];
            // Sub-rule numbers come from index 0 before the optional sort. Lookups are cached per
            // specification only.
            string sRule1No = TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0001";
            string sRule2No = TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "0002";


            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            i = 0; TaskCom = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(TaskCom.sItem.cSpecSeqNo, lastspec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref lastspec, TaskCom.sItem.cSpecSeqNo, 5);
                    CheckR1 = tr_expert_sang_exists_check(TaskCom, sRule1No, "I", "X");
                    CheckR2 = tr_expert_sang_exists_check(TaskCom, sRule2No, "I", "X");
                }

                // iTrans is the amount per unit for each ingredient code. An unknown code gets 0,
                // which makes the 320 ceiling pass.
                switch (TaskCom.sItem.cMainCompnCd)
                {
                    case "635000ATB":
                    case "635200ATB":
                        iTrans = 80;
                        break;
                    case "634900ATB":
                    case "635100ATB":
                        iTrans = CONST_LEN_KWA_SPEC;
                        break;
                    default:
                        iTrans = 0;
                        break;
                }

                if (CheckR1 != 'Y' && CheckR2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (CheckR1 == 'Y' && CheckR2 != 'Y' && TaskCom.sItem.cSpecClauseCd != "U")
                {
                    // A task that passes only the first lookup but has clause code "U" skips this
                    // finding and goes on to the ceiling test.
                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (TaskCom.sItem.fDdMqtyExecFreq * iTrans > 320)
                {
                    // Example: multiplier 80 with a daily amount of 5 gives 400, which records
                    // "03". An amount of 4 gives exactly 320, which passes.
                    tr_expert_jrnae_jojung_insert(TaskCom, TrFuncs.MidX(TaskCom.cRuleNo, 1, 6) + "03", "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                TaskCom = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(TaskCom.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

    }
}
