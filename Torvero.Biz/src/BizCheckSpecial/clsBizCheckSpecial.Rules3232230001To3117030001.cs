/*
 * Runs expert checks for a group of rule numbers over an array of prescription tasks, recording
 * findings through tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg. Each method starts at
 * index 0, checks that first task whatever its rule number, and then moves on while the next
 * task's ten-character cRuleNo matches strRuleNum or until the array ends. Most methods first call
 * tr_expert_process_sort, passing the shared nTaskCnt by ref, when cIsSort is 'Y', and then read
 * index 0 again. Most also compute per-segment values (situation flags, execution checks, age,
 * clause class) once when the prescription serial changes and reuse them for later tasks in that
 * segment. Each task then goes through an ordered if/else chain where only the first matching
 * branch reports, and every method returns 0.
 */
namespace Torvero.BizCheckSpecial
{
    using System;

    /// <summary>
    /// Summary description for clsBizCheckSpecial.
    /// </summary>
    public partial class clsBizCheckSpecial
    {
        /*
        대원사항 3232230001에 대한 전문가 룰
        sPrmTaskArr : 지난,처방 Collection
        */
        private int tr_expert_check_3232230001(S_TASK[] sPrmTaskArr)
        {
            // Reports suffix CONST_STR_PREC_01 when neither situation 0001 nor an execution of
            // 3234010001 is found. Otherwise it can raise a message for more than two daily
            // executions or, failing that, for an age under 16.
            int nAge = 0;
            char cSangFlag = 'N';
            S_TASK task;
            int nIndex;
            double nSunhaeng = 0;
            // The blank-padded keys mean "no segment yet", so the first task whose serial or rule
            // number differs from them opens a segment.
            string tmpSpecSeqNo = "".PadRight(5);
            string tmpRuleNo = "".PadRight(10);

            nIndex = 0;
            // An empty array makes this read throw before any rule is checked.
            task = sPrmTaskArr[nIndex];

            if (this.cIsSort == 'Y')
            {
                // The sort call uses the same array, so task is read again from index 0 afterwards
                // and matches whatever sits there after the call.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex = 0;
            task = sPrmTaskArr[nIndex];

            do
            {
                // A new segment starts when either the five-character serial or the ten-character
                // rule number changes. Age, situation flag and execution result are then refreshed
                // and kept for the following tasks of that segment.
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, tmpRuleNo, 10) != 0)
                {
                    // 처방일련번호와 오류코드가 같지않으면 ~
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref tmpRuleNo, task.cRuleNo, 10);
                    nAge = tr_Expert_gc_get_age(task);
                    // The situation code is the rule prefix from MidX(cRuleNo, 1, 6) followed by
                    // "0001". Only a returned 'Y' counts as present.
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");

                    // 데체치료 시행하였는지 확인
                    nSunhaeng = tr_expert_sunhaeng_exists(task, "3234010001", "X", "Y"); //3234010001:개별투약-데체치료 시행
                }

                // 상황조건이 없으면서 (개별투약-데체치료를 수행하지 않은 경우(2018-02-07 추가)
                if (cSangFlag != 'Y' && nSunhaeng == 0)
                {
                    // This branch wins whenever both conditions hold, so the dose and age checks
                    // below run only when a situation was found or the execution count is
                    // non-zero.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                // 1일 최대투약량 2회초과
                else if (task.sItem.fDdMqtyExecFreq > 2)
                {
                    // Example: situation 'Y' and fDdMqtyExecFreq 3 gives 3 > 2, so message 02 is
                    // raised and the age check is not reached, even for a child.
                    tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "X", '1');
                }
                // 나이가 16세 미만
                else if (nAge < 16)
                {
                    // Reached only when the daily frequency is 2 or less. An age of 15 raises the
                    // message, while 16 raises nothing.
                    tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }

                // The loop advances after every task. It stops at the array end, or when the next
                // task's rule number no longer equals strRuleNum.
                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];
            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /*
        Anzet에 대한 전문가 룰
        */
        private int tr_expert_check_3232270001(S_TASK[] sPrmTaskArr)
        {
            // Checks clause class, the dose of one listed component, patient age, and the
            // situation condition, in that order. A segment with clause class '1' reports nothing.
            char cSangFlag = 'N';
            S_TASK task;
            int nAge = 0;
            int nIndex = 0;
            int nSionche = 0;
            bool bClauseSkip = false;

            string tmpSpecSeqNo = "".PadRight(5);
            string tmpRuleNo = "".PadRight(10);

            nIndex = 0;
            task = sPrmTaskArr[nIndex];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex = 0;
            task = sPrmTaskArr[nIndex];

            do
            {
                //처방일련번호와 오류코드가 같지않으면 ~
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, tmpRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref tmpRuleNo, task.cRuleNo, 10);
                    // A clause class of '1' leaves out this segment; later prescriptions in the
                    // group are still checked.
                    bClauseSkip = false;
                    if (tr_Expert_ge_clause_cls(task.sItem.cSpecSeqNo) == '1')
                    {
                        bClauseSkip = true;
                    }
                    nAge = tr_Expert_gc_get_age(task);
                    // Situation 0001 is looked up once per segment, and its flag is used by the
                    // last branch below.
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");
                }
                // nSionche is set only for the listed main component and is 0 for any other.
                switch (task.sItem.cMainCompnCd)//Main약품합
                {
                    case "202704ATB":
                        // With a factor of 75, the 150 limit is passed only above two daily
                        // executions.
                        nSionche = 75;
                        break;
                    default:
                        nSionche = 0;
                        break;
                }
                // Example: fDdMqtyExecFreq 2 gives 2 * 75 = 150, which is not over the limit,
                // while 3 gives 225 and reports 02. For any other component the product is 0, so
                // this branch never fires.
                if (!bClauseSkip && task.sItem.fDdMqtyExecFreq * nSionche > 150)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (!bClauseSkip && (nAge < 15 || nAge > 79))
                {
                    // Ages 15 through 79 pass. Only ages outside that range reach error 03, and
                    // only when the dose branch did not fire.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if(!bClauseSkip && cSangFlag!='Y')
                {
                    // The missing-situation check comes last, so a task already reported for dose
                    // or age does not also get the CONST_STR_PREC_01 code.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];
            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /*
        심장내科 무통자동분사장치 고시코드의 전문가 룰
        */
        private int tr_expert_check_3232290001(S_TASK[] sPrmTaskArr)
        {
            // Reports 01 when situation 0001 is absent and an execution is found for one of the
            // sibling rule numbers that share the first nine characters and end in 1 to 4. There
            // is no sort step, so the array is walked in the order given.
            char cSangFlag = 'N';
            S_TASK task;
            int nIndex;
            double ndSunhaeng = 0;
            string tmpSpecSeqNo = string.Empty, tmpRuleNo = string.Empty;
            string comHoCode = string.Empty;

            nIndex = 0;
            task = sPrmTaskArr[nIndex];
            comHoCode = TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01;

            do
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, tmpRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref tmpRuleNo, task.cRuleNo, 10);
                    // The execution result is reset at each new segment, so a segment with
                    // situation 'Y' keeps 0 and reports nothing, instead of inheriting the
                    // previous segment's hit.
                    ndSunhaeng = 0;

                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");

                    if (cSangFlag != 'Y')
                    {
                        // The search runs only when the situation flag is not 'Y'. It tries at
                        // most four sibling codes.
                        for (int i = 1; i <= 4; i++)
                        {
                            // The digit equal to the last character of the current rule number
                            // (per RMidX) is skipped, so the rule never counts its own execution.
                            if (TrFuncs.RMidX(tmpRuleNo, 1, 1) == i.ToString()) { continue; }

                            // The candidate code is the first nine characters of the current rule
                            // number plus the loop digit.
                            ndSunhaeng = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(tmpRuleNo, 1, 9) + i.ToString(), "X", "Y");

                            if (ndSunhaeng > 0)
                            {
                                // The first sibling with a positive result ends the search, and
                                // that value is kept for the whole segment.
                                break;
                            }
                        }
                    }
                }
                // Because ndSunhaeng survives across tasks of a segment, every task in a segment
                // with a hit is reported, not only the first one.
                if (ndSunhaeng > 0)
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "01", "B", "X");
                }

                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];
            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /*
        고지혈증치료제(3234000001)의 전문가 룰
        */
        private int tr_expert_check_3234000001(S_TASK[] sPrmTaskArr)
        {
            // Checks each task on its own daily frequency. There is no sort and no per-segment
            // state.
            S_TASK task;
            int nIndex = 0;
            string tmpErrCd;

            task = sPrmTaskArr[nIndex];
            // The error code comes from the first task and is used for every task in the run.
            tmpErrCd = TrFuncs.MidX(task.cRuleNo, 1, 6) + "01";

            do
            {
                // Example: a frequency of 61 reports the code, while exactly 60 does not.
                if (task.sItem.fDdMqtyExecFreq > 60)
                {
                    tr_expert_jrnae_jojung_insert(task, tmpErrCd, "B", "X");
                }

                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];
            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;

        }

        /*
        개별약품 데체치료제 4종을 처방하고있는데,
        개별투약 - 데체치료를 하지않은 경우

        점검룰 3234010001
        */
        private int tr_expert_check_3234010001(S_TASK[] sPrmTaskArr)
        {
            // Reports CONST_STR_PREC_01 for a segment whose clause class is not '1', whose
            // situation 0001 is absent, and whose execution check returns 0.
            char cSangFlag = 'N';
            S_TASK task;
            int nIndex, nIndex1;
            double nSunhaeng = 0;
            bool bClauseSkip = false;
            string tmpSpecSeqNo = "".PadRight(5);
            string tmpRuleNo = "".PadRight(10);

            nIndex1 = nIndex = 0;
            task = sPrmTaskArr[nIndex];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex1 = nIndex = 0;
            task = sPrmTaskArr[nIndex];

            do
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, tmpRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref tmpRuleNo, task.cRuleNo, 10);

                    // As in the other rule, clause class '1' leaves out this segment only.
                    bClauseSkip = false;
                    if (tr_Expert_ge_clause_cls(task.sItem.cSpecSeqNo) == '1')
                    {
                        bClauseSkip = true;
                    }

                    // 상황조건을 확인한다.
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");
                    // 전문가에 의해 전인적 케어를 시행하지않았는지 확인한다.

                    nSunhaeng = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "Y");

                }

                // 상황조건이 없으면서 전인적 케어를 시행하지않은 경우
                if (!bClauseSkip && cSangFlag != 'Y' && nSunhaeng == 0)
                {
                    // Both the situation lookup and the execution lookup use the same prefix +
                    // "0001" code, with different flag arguments. A non-zero execution result, or
                    // situation 'Y', suppresses the report.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];

            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;

        }

        /*
        과다투약 점검률 : 3219100001
        */
        private int tr_expert_check_3219100001(S_TASK[] sPrmTaskArr)
        {
            // Combines two situation flags and an execution check with daily-frequency limits of 3
            // and 6. It chooses between four recorded codes and two messages.
            char cSangFlag = 'N';   // 상황조건 확인한다.
            char cSangFlag1 = 'N';  // 제외되는 약품코드를 확인한다.
            S_TASK task = null;
            int nIndex, nIndex1;
            string tmpSpecSeqNo = "".PadRight(5);
            string tmpErrCd1 = null, tmpErrCd2 = null, tmpErrCd3 = null, tmpErrCd4 = null;
            string tmpSangHangCd1 = null, tmpSangHangCd2 = null;
            double tmpDbl1 = 0;

            nIndex1 = nIndex = 0;
            task = sPrmTaskArr[nIndex];
            // The error and situation codes are built from the task at index 0 before the sort
            // call, and are then used for every task.
            tmpErrCd1 = TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            tmpErrCd2 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";
            tmpErrCd3 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "03";
            tmpErrCd4 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "04";

            tmpSangHangCd1 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001";
            tmpSangHangCd2 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002";

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex1 = nIndex = 0;
            task = sPrmTaskArr[nIndex];

            // 환자처방건별 수행한다.
            do
            {
                // Segments here follow the prescription serial only, so a rule-number change
                // within the same serial does not refresh the flags.
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    cSangFlag = tr_expert_sang_exists_check(task, tmpSangHangCd1, "I", "X");
                    cSangFlag1 = tr_expert_sang_exists_check(task, tmpSangHangCd2, "I", "X");
                    // The execution check uses the same situation code 0001 as the first flag.
                    tmpDbl1 = tr_expert_sunhaeng_exists(task, tmpSangHangCd1, "X", "Y");
                }

                // 상황조건이 만족되지않았고, 제외되는 약품에 해당되지 않은 경우
                if (cSangFlag != 'Y' && cSangFlag1 != 'Y')
                {
                    // The first branch takes every task where neither flag is 'Y'. Every later
                    // branch therefore runs with at least one flag set.
                    tr_expert_jrnae_jojung_insert(task, tmpErrCd1, "B", "X");
                }
                else if (cSangFlag1 == 'Y' && task.sItem.fDdMqtyExecFreq > 6)
                {
                    // Example: situation 0002 'Y' and frequency 7 reports 02, while frequency 6
                    // falls through.
                    tr_expert_jrnae_jojung_insert(task, tmpErrCd2, "B", "X");
                }
                else if (cSangFlag1 != 'Y' && task.sItem.fDdMqtyExecFreq > 3)
                {
                    // Because of the first branch, this is reached only with situation 0001 'Y'
                    // and 0002 absent. Example: frequency 4 reports 04.
                    tr_expert_jrnae_jojung_insert(task, tmpErrCd4, "B", "X");
                }
                else if (cSangFlag == 'Y')
                {
                    // Reached with situation 0001 'Y' when the frequency limits above were not
                    // exceeded. For instance, both flags 'Y' with frequency 4 gives this message
                    // for code 01.
                    tr_expert_jrnae_msg(task, tmpErrCd1, "N", '1');
                }
                else if (cSangFlag != 'Y' && cSangFlag1 == 'Y' && tmpDbl1 == 0)
                {
                    // By this point, flag 0001 is not 'Y' and 0002 is 'Y' with frequency at most
                    // 6. So the message for 02 depends only on the execution check returning 0.
                    tr_expert_jrnae_msg(task, tmpErrCd2, "N", '1');
                }
            
                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];

            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Reports fixed code 36290601 for a segment only when none of the eight situation
        /// conditions 0001 through 0008 returns 'Y'.
        /// </summary>
        private int tr_expert_check_3629060001(S_TASK[] sPrmTaskArr)
        {
			char cSang1Flag = 'N';
            char cSang2Flag = 'N';
            char cSang3Flag = 'N';
            char cSang4Flag = 'N';
            char cSang5Flag = 'N';
            char cSang6Flag = 'N';
            char cSang7Flag = 'N';
            char cSang8Flag = 'N';
            S_TASK task;
            int nIndex, nIndex1;
            string tmpSpecSeqNo = "".PadRight(5);
            string tmpRuleNo = "".PadRight(10);
			
            string strSang1Rule = string.Empty;
            string strSang2Rule = string.Empty;
            string strSang3Rule = string.Empty;
            string strSang4Rule = string.Empty;
            string strSang5Rule = string.Empty;
            string strSang6Rule = string.Empty;
            string strSang7Rule = string.Empty;
            string strSang8Rule = string.Empty;
			
            nIndex1 = 0;
            nIndex = 0;
            task = sPrmTaskArr[nIndex];

            //Iltu약품은 MVP(35000) 1일 1병 이상 처방한 경우 점검 하지 않음
            strSang1Rule = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001";

            //householdOxygen Flow rate 3Lpm 이상적용자 중 Venti masuka 50% 이상적용자는점검제외
            strSang2Rule = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002";

            //산소수치 상이
            strSang3Rule = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003";

            //householdOxygen Flow rate 10Lpm 이상적용자는 점검제외
            strSang4Rule = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0004";

            //request약품 중 paytotak-rin soko 4mg 별도필수코드가 있을 경우 점검 하지 않음.
            strSang5Rule = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0005";

            //request약품 중 1일 1회 처방일 경우 점검 하지 않음.
            strSang6Rule = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0006";

            //request약품 중 시행상태변경: 불인정의 경우 점검 하지 않음.
            strSang7Rule = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0007";

            //request약품 중 지침약국설정비급여(1:급여) 환자의 경우 점검 하지 않음.
            strSang8Rule = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0008";

            // The eight situation codes above come from the task at index 0 before this sort call.
            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex1 = nIndex = 0;
            task = sPrmTaskArr[nIndex];

            do
            {
                // All eight flags are refreshed together when the serial or rule number changes,
                // and apply to each task of the segment.
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, tmpRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref tmpRuleNo, task.cRuleNo, 10);

                    //결과 상황
                    cSang1Flag = tr_expert_sang_exists_check(task, strSang1Rule, "I", "X");
                    // Each segment costs eight situation lookups, even when an earlier flag
                    // already suppresses the report.
                    cSang2Flag = tr_expert_sang_exists_check(task, strSang2Rule, "I", "X");
                    cSang3Flag = tr_expert_sang_exists_check(task, strSang3Rule, "I", "X");
                    cSang4Flag = tr_expert_sang_exists_check(task, strSang4Rule, "I", "X");
                    cSang5Flag = tr_expert_sang_exists_check(task, strSang5Rule, "I", "X");
                    cSang6Flag = tr_expert_sang_exists_check(task, strSang6Rule, "I", "X");
                    cSang7Flag = tr_expert_sang_exists_check(task, strSang7Rule, "I", "X");
                    cSang8Flag = tr_expert_sang_exists_check(task, strSang8Rule, "I", "X");
                }

                //모든 상황룰을 위배하지 않는 경우
                if (cSang1Flag != 'Y' && cSang2Flag != 'Y' && cSang3Flag != 'Y' && cSang4Flag != 'Y' && cSang5Flag != 'Y' && cSang6Flag != 'Y' && cSang7Flag != 'Y' && cSang8Flag != 'Y')
                {
                    // This code is fixed and does not follow the task's rule number.
                    tr_expert_jrnae_jojung_insert(task, "36290601", "B", "X");
                }
                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];
            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /*
        과량투약 ( 3자 5033 ) 일자에 해당되는 점검룰

        점검룰코드[3114070001]에 대한 전문가 룰
        */
        private int tr_expert_check_3114070001(S_TASK[] sPrmTaskArr)
        {
            // Compares a per-component dose against a total limit that depends on whether the
            // clause code is "U". If the limit is not exceeded, it reports a missing situation
            // instead.
            char cSangFlag = 'N';
            S_TASK task;
            int nIndex;
            string tmpSpecSeqNo = "".PadRight(5);
            string tmpErrCd1, tmpErrCd2;
            double nMaxDdMqty = 0;
            double nMaxTotDdMqty = 0;

            nIndex = 0;
            task = sPrmTaskArr[nIndex];

            // Both codes come from the pre-sort first task. tmpErrCd2 is set again for every task
            // by the clause switch below.
            tmpErrCd1 = TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            tmpErrCd2 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex = 0;
            task = sPrmTaskArr[nIndex];

            do
            {
                // The situation check runs once per prescription serial.
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0)
                {
                    // 처방일련번호와 오류코드가 같지않으면 ~
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    // The situation flag is refreshed only when the serial changes, so a
                    // rule-number change within one serial keeps the old flag.
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // The first switch sets the per-unit amount. The clause switch below then sets the
                // total limit again for the same component.
                switch (task.sItem.cMainCompnCd)
                {
                    case "233802ATB":
                        nMaxDdMqty = 50;
                        nMaxTotDdMqty = 100;
                        break;

                    case "233803ATB":
                        nMaxDdMqty = 25;
                        nMaxTotDdMqty = 100;
                        break;
                    case "415601ATB":
                        nMaxDdMqty = 2.5;
                        nMaxTotDdMqty = 5;
                        break;

                    default:
                        // An unlisted component gets 1 and 1, so any daily frequency above 1
                        // counts as over the limit.
                        nMaxDdMqty = 1;
                        nMaxTotDdMqty = 1;
                        break;
                }

                // Clause "U" raises the total limit and switches error 02 to 03; other clauses
                // report 02.
                switch (task.sItem.cSpecClauseCd.Trim())
                {
                    // Clause "U" raises the total to 300 for the first two components and to 9999
                    // for 415601ATB, and routes overdoses to error 03.
                    case "U":

                        switch (task.sItem.cMainCompnCd)
                        {
                            case "233802ATB":
                                nMaxTotDdMqty = 300;
                                break;
                            case "233803ATB":
                                nMaxTotDdMqty = 300;
                                break;
                            case "415601ATB":
                                // Example: with 2.5 per unit, the frequency must exceed 3999.6 to
                                // pass 9999.
                                nMaxTotDdMqty = 9999;
                                break;
                            default:
                                nMaxDdMqty = 1;
                                nMaxTotDdMqty = 1;
                                break;
                        }
                        tmpErrCd2 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "03";
                        break;

                    default:

                        switch (task.sItem.cMainCompnCd)
                        {
                            case "233802ATB":
                                nMaxTotDdMqty = 100;
                                break;
                            case "233803ATB":
                                nMaxTotDdMqty = 100;
                                break;
                            case "415601ATB":
                                nMaxTotDdMqty = 5;
                                break;
                            default:
                                nMaxDdMqty = 1;
                                nMaxTotDdMqty = 1;
                                break;
                        }
                        tmpErrCd2 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";
                        break;
                }

                // Example: 233802ATB with frequency 3 gives 150. Under clause "U" that is within
                // 300, but otherwise it exceeds 100 and reports 02.
                if (task.sItem.fDdMqtyExecFreq * nMaxDdMqty > nMaxTotDdMqty)
                {
                    tr_expert_jrnae_jojung_insert(task, tmpErrCd2, "B", "X");
                }
                else if (cSangFlag != 'Y')
                {
                    // The situation check runs only when the dose is within the limit, so an
                    // overdose task never also gets code 01.
                    tr_expert_jrnae_jojung_insert(task, tmpErrCd1, "B", "X");
                }

                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];
            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /*
        점검룰[3114080001]에 과량투약(3자5033)일자에 해당하는 전문가 룰
        */
        private int tr_expert_check_3114080001(S_TASK[] sPrmTaskArr)
        {
            // Reports 01 for a daily frequency above 4, and otherwise 02 when the value summed by
            // tr_expert_iltu_sum exceeds 7.
            S_TASK task;
            int nIndex;
            string tmpSpecSeqNo = "".PadRight(5);
            string tmpErrCd1, tmpErrCd2, tmpErrCd3;
            string sDiagFrDt = string.Empty;  // 진료일자
            string sPatJuminNo = string.Empty; // 환자 주민
            double ddByeonwon = 0;  // 입원일수 
            System.Collections.ArrayList mAryRoid = new System.Collections.ArrayList();
            System.Collections.ArrayList mAryDayliIguan = new System.Collections.ArrayList();

            nIndex = 0;
            task = sPrmTaskArr[nIndex];
            tmpErrCd1 = TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            tmpErrCd2 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";
            tmpErrCd3 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "03";

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex = 0;
            task = sPrmTaskArr[nIndex];

            // Only the first task's serial is matched, and the search stops at the first matching
            // entry among the first nSujinCnt. If nothing matches, the date and number strings
            // stay empty.
            for (int j = 0; j < nSujinCnt; j++)
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, s_Mynae[j].cSpecSeqNo, 5) == 0)
                {
                    TrFuncs.StrNCpy(ref sDiagFrDt, s_Mynae[j].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref sPatJuminNo, s_Mynae[j].cPatJuminNo, 13);
                    break;
                }
            }
            do
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0)
                {
                    // 처방일련번호와 오류코드가 같지않으면 ~
                    tr_Expert_gc_get_age(sDiagFrDt, sPatJuminNo);
                } 

                // The same two lists are passed by ref for every task, so anything
                // tr_expert_iltu_sum keeps in them carries over from one task to the next within
                // this call.
                ddByeonwon = tr_expert_iltu_sum(task,ref mAryRoid, ref mAryDayliIguan, '2');
                
                // Example: frequency 5 reports 01 whatever the summed value. With frequency 4 and
                // a sum of 8, error 02 is reported.
                if (task.sItem.fDdMqtyExecFreq > 4)
                {
                    tr_expert_jrnae_jojung_insert(task, tmpErrCd1, "B", "X");
                }
                else if (ddByeonwon > 7)
                {
                    tr_expert_jrnae_jojung_insert(task, tmpErrCd2, "B", "X");
                }
                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];
            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /*
        과량투약(3자5033)일자에 해당되는 점검룰 [3114120001]을 수행하는 전문가 룰
        */
        private int tr_expert_check_3114120001(S_TASK[] sPrmTaskArr)
        {
            // Applies, in order, a child message for one component, a missing-transfer check and a
            // daily-dose limit of 400.
            int nAge = 0;
            char cSangFlag = 'N';
            char cSang2Flag = 'N';
            S_TASK task;
            int nIndex;
            int nMaxDdMqty = 0;
            long nByeonwonCnt = 0;
            string tmpSpecSeqNo = "".PadRight(5);
            string tmpRuleNo = "".PadRight(10);

            // Here the sort runs before any element is read, so every value below comes from the
            // array as it is after the sort call.
            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex = 0;
            task = sPrmTaskArr[nIndex];


            do
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, tmpRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref tmpRuleNo, task.cRuleNo, 10);

                    // Per segment, this method keeps the age, the count from
                    // tr_expert_susul_exists for the serial, and a situation code. That code is
                    // built from the prefix plus "00" plus the two characters RMidX takes from the
                    // trimmed rule number.
                    nAge = tr_Expert_gc_get_age(task);

                    // 24시간 이내 변원정보를 발췌
                    nByeonwonCnt = tr_expert_susul_exists(tmpSpecSeqNo,"");

                    // 상황조건을 확인한다.
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(task.cRuleNo.Trim(), 1, 2), "I", "X");

                    // The clause class is kept as a character and tested against '2' in the first
                    // branch.
                    cSang2Flag = tr_Expert_ge_clause_cls(task.sItem.cSpecSeqNo);
                }

                // An unlisted component gets nMaxDdMqty 0.
                switch (task.sItem.cMainCompnCd)
                {                    
                    // Unlisted components get 0, so the 400 limit below can never be passed for
                    // them.
                    case "242301ACR":
                    case "242301ATR":
                        nMaxDdMqty = 100;
                        break;

                    case "242302ATR":
                        nMaxDdMqty = 150;
                        break;

                    case "242304ATR":
                        nMaxDdMqty = 200;
                        break;

                    case "242306ATR":
                        nMaxDdMqty = 300;
                        break;

                    case "242307ATR":
                        nMaxDdMqty = 100;
                        break;

                    case "242308ATR":
                        nMaxDdMqty = 75;
                        break;

                    case "242305ACH":
                    case "242305ATB":
                        nMaxDdMqty = 50;
                        break;

                    default:
                        nMaxDdMqty = 0;
                        break;
                }
                if (nAge < 12 && cSang2Flag == '2' && TrFuncs.StrNCmp(task.sItem.cMainCompnCd, "242302ATR", 9) == 0)
                {
                    // Only age under 12, clause class '2' and component 242302ATR together give
                    // message 02. Such a task skips the other two checks.
                    tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "N", '1');

                }
                else if (nByeonwonCnt == 0 && cSangFlag != 'Y')
                {       //변원정보가 없는 경우
                    // This is reported when the transfer count is zero and the situation flag is
                    // not 'Y'. A task reported here is not dose-checked.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (task.sItem.fDdMqtyExecFreq * nMaxDdMqty > 400)
                {
                    // Example: 242306ATR at frequency 2 gives 600 > 400 and reports 03, while
                    // 242304ATR at frequency 2 gives exactly 400 and does not.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");
                }

                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];

            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /*
        과량투약 점검룰 [3114130001]을 수행하는 전문가 룰
        */
        private int tr_expert_check_3114130001(S_TASK[] sPrmTaskArr)
        {
            // Reports 01 when the situation condition is present, but only for segments with
            // clause class '2' that have a line in department 12 or 13.
            char cSangFlag = 'N';
            S_TASK task;
            int nIndex, nIndex1;
            bool bClauseSkip = false;
            string tmpSpecSeqNo = "".PadRight(5);
            string tmpRuleNo = "".PadRight(10);

            nIndex1 = nIndex = 0;
            task = sPrmTaskArr[nIndex];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex1 = nIndex = 0;
            task = sPrmTaskArr[nIndex];

            do
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(task.cRuleNo, tmpRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref tmpRuleNo, task.cRuleNo, 10);

                    // Without clause class '2' or any line of departments 12 or 13, this segment
                    // is left out; later lines are still checked.
                    bClauseSkip = false;
                    // The department count runs only when the clause class is '2', and starts from
                    // the segment's first task at nIndex. A count of 0 skips the segment.
                    if (tr_Expert_ge_clause_cls(task.sItem.cSpecSeqNo) != '2' ||
                        tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, nIndex, "12|13", "X", "A") == 0)
                    {
                        bClauseSkip = true;
                    }

                    // 상황조건을 확인한다.
                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(task.cRuleNo.Trim(), 1, 2), "I", "X");
                }

                // Unlike most checks here, this one reports when the situation flag is 'Y'.
                if (!bClauseSkip && cSangFlag == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];

            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /*
        3자5069명 과량투약 [3117020001] 전문가룰
        */
        private int tr_expert_check_3117020001(S_TASK[] sPrmTaskArr)
        {
            // Reports a missing situation, a daily-dose excess for two components, or an excess in
            // the summed value when situations and exemptions allow it.
            char cSangFlag = 'N';
            char cSang2Flag = 'N';
            char cSang3Flag = 'N';
            int nMaxDdMqty = 0;
            S_TASK task;
            int nIndex;
            string tmpSpecSeqNo = "".PadRight(5);
            double nMaxAmt = 0;
            System.Collections.ArrayList mAryRoid = new System.Collections.ArrayList();
            System.Collections.ArrayList mAryDayliIguan = new System.Collections.ArrayList();

            nIndex = 0;
            task = sPrmTaskArr[nIndex];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex = 0;
            task = sPrmTaskArr[nIndex];

            do
            {
                // 처방일련번호와 오류코드가 같지않으면 ~
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0)
                {
                    // The three situation flags are refreshed only when the serial changes.
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);

                    cSangFlag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSang2Flag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002", "I", "X");
                    // 복강, 방광 용
                    cSang3Flag = tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0003", "I", "X");

                }

                // The sum is computed for every task, using lists shared across the whole call as
                // in the other summing rule.
                nMaxAmt = tr_expert_iltu_sum(task, ref mAryRoid, ref mAryDayliIguan, '2');

                switch (task.sItem.cMainCompnCd)
                {
                    // Unlisted components get 0, so the 60 limit in the dose branch cannot be
                    // passed for them.
                    case "495501ACH":
                        nMaxDdMqty = 30;
                        break;
                    case "495502ACH":
                        nMaxDdMqty = 60;
                        break;
                    default:
                        nMaxDdMqty = 0;
                        break;
                }

                if (cSang2Flag != 'Y' && cSangFlag != 'Y')
                {
                    // The first branch takes tasks with neither situation 0001 nor 0002. The later
                    // branches therefore need at least one of them.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "01", "B", "X");
                }
                // 1일 용량이 최대수액량 초과
                else if (nMaxDdMqty * task.sItem.fDdMqtyExecFreq > 60)
                {
                    // Example: 495502ACH at frequency 2 gives 120 > 60 and reports 03, while
                    // 495501ACH at frequency 2 gives exactly 60 and falls through.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (cSangFlag == 'Y' && cSang3Flag != 'Y' && nMaxAmt > 60
                                            && tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, nIndex, "03", "X", "A") <= 0
                                            && tr_expert_special_fetch(task, 'I', "JT001", "PSYC", true) != 'Y')
                {
                    // Error 02 needs situation 0001 'Y', situation 0003 absent, a sum over 60, no
                    // department 03 line and no 'Y' from the special fetch. The last two calls run
                    // only when the earlier conditions hold.
                    tr_expert_jrnae_jojung_insert(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];
            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /*
        Amp_Ampistad [3117030001]의 전문가 룰
        과량투여(3자)5069일자에 대한 전문가 룰
        */
        private int tr_expert_check_3117030001(S_TASK[] sPrmTaskArr)
        {
            // Reports a missing situation, then a running execution total above 60, then a
            // per-component daily frequency limit, taking the first that applies.
            char cSangFlag = 'N';
            char cSang2Flag = 'N';
            S_TASK task;
            int nIndex, nIndex1;
            double nTotMaxDdMqty = 0d;
            string tmpSpecSeqNo = "".PadRight(5);
            string tmpErrRuleCd1, tmpErrRuleCd2, tmpErrRuleCd3;
            string tmpSangHangCd1, tmpSangHangCd2;

            nIndex1 = nIndex = 0;
            task = sPrmTaskArr[nIndex];

            // The codes come from the task at index 0 before the sort call.
            tmpErrRuleCd1 = TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            tmpErrRuleCd2 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "02";
            tmpErrRuleCd3 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "03";
            tmpSangHangCd1 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001";
            tmpSangHangCd2 = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002";

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIndex1 = nIndex = 0;
            task = sPrmTaskArr[nIndex];

            do
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, tmpSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref tmpSpecSeqNo, task.sItem.cSpecSeqNo, 5);
                    cSangFlag = tr_expert_sang_exists_check(task, tmpSangHangCd1, "I", "X");
                    cSang2Flag = tr_expert_sang_exists_check(task, tmpSangHangCd2, "I", "X");
                    // The running total is reset for each new serial.
                    nTotMaxDdMqty = 0d;
                }
                // The execution count accumulates across the lines of one prescription serial
                // and starts again for the next.
                nTotMaxDdMqty = nTotMaxDdMqty + task.sItem.lMdcnExecFreq;

                // A missing situation 0001 reports 01 and skips the total and frequency checks for
                // that task.
                if (cSangFlag != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(task, tmpErrRuleCd1, "B", "X");
                }
                else if (nTotMaxDdMqty > 60 && cSang2Flag != 'Y')
                {
                    // If department 03 exists or the special fetch returns 'Y', nothing is
                    // reported. The 02 branch below is not tried because this branch was already
                    // taken.
                    if (tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, nIndex, "03", "X", "A") <= 0
                        && tr_expert_special_fetch(task, 'I', "JT001", "PSYC", true) != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(task, tmpErrRuleCd3, "B", "X");
                    }
                }
                else if ((TrFuncs.StrNCmp(task.sItem.cMainCompnCd, "227001ATB", 9) == 0 && task.sItem.fDdMqtyExecFreq > 4)
                    || (TrFuncs.StrNCmp(task.sItem.cMainCompnCd, "227002ATB", 9) == 0 && task.sItem.fDdMqtyExecFreq > 2)
                    )
                {
                    // Example: lines with execution counts 30, 20 and 15 give totals 30, 50 and
                    // 65. So only the third can reach error 03, while the first two can still
                    // reach 02 through this branch.
                    tr_expert_jrnae_jojung_insert(task, tmpErrRuleCd2, "B", "X");
                }

                nIndex++;
                if (nIndex >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[nIndex];
            } while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

	}
}
