/*
 * Runs one family of rule checks over an array of tasks. Each check starts at index 0 and stops at
 * the array end or at the first task whose rule number differs from strRuleNum in its first ten
 * characters. Most checks first call tr_expert_process_sort when cIsSort is 'Y', then split the
 * run into groups of adjacent tasks sharing the five-character cSpecSeqNo. They look up per-group
 * facts once, at each group's first task, such as prior quantities, inpatient days, clause class
 * and surgery counts. Results leave only through the message, code-change and adjustment calls,
 * and every method returns 0.
 */
using System;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region 09.14
        /// <summary>
        /// Checks the code in sPrmTask.sItem.cDivCd against hospital type cHospType, then either
        /// posts a message or rewrites the code to fit the type; cFrDtType is read only in the
        /// 30130011 date test. Named eight-character codes are tested first, then the code's eighth
        /// character ('1' or '3'), then any other code. Each rewrite sets cDivTypeCd to "7" before
        /// calling tr_expert_change_code, with either 8 and one character or 1 and a full
        /// eight-character code.
        /// </summary>
        int tr_Expert_lm_09140600_sub04(S_TASK sPrmTask, char cHospType, string cFrDtType)
        {
            // Type '4' is folded into '1' here, so every test below treats a '4' hospital exactly
            // like a '1'.
            if (cHospType == '4')
                cHospType = '1';

            // This code fits only type '1'; any other type gets 09140605, and the code is left
            // unchanged.
            if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30041031", 8) == 0)
            {
                if (cHospType != '1')
                    tr_expert_jrnae_msg(sPrmTask, "09140605", "X", '1');
            }
            else if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30180001", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30170001", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30160021", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30160011", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30081021", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30081011", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30060021", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30041021", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30140021", 8) == 0)
            {
                // For this list of codes, type '1' passes and type '3' gets 09140606. Any other
                // type, for example '2', is sent to tr_expert_change_code with 8 and "2" under
                // 09140613.
                switch (cHospType)
                {
                    case '1':
                        break;
                    case '3':
                        tr_expert_jrnae_msg(sPrmTask, "09140606", "X", '1');
                        break;
                    default:
                        TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7", 1);
                        tr_expert_change_code(sPrmTask, 8, "2", "09140613", "B", "X");
                        break;
                }
            }
            else if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30180002", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30170002", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30160022", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30160012", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30081022", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30081012", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30060022", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30041022", 8) == 0 || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30140022", 8) == 0)
            {
                // For this list of codes, type '2' passes and type '1' is sent with 8 and "1"
                // under 09140614. Any other type gets 09140607 with no change.
                if (cHospType != '2')
                {
                    if (cHospType != '1')
                        tr_expert_jrnae_msg(sPrmTask, "09140607", "X", '1');
                    else
                    {
                        TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7", 1);
                        tr_expert_change_code(sPrmTask, 8, "1", "09140614", "B", "X");
                    }
                }
            }
            else if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30130011", 8) == 0)
            {
                // Type '1' passes and type '2' gets 09140608. Any other type is switched to
                // 30130013 only when cUnCostChgDt or cFrDtType compares at or after "19990701" in
                // its first eight characters; otherwise it gets 09140609. Example: type '3' with
                // cUnCostChgDt "20010101" gives StrNCmp >= 0, so the change is made under
                // 09140621.
                if (cHospType != '1')
                {
                    if (cHospType == '2')
                        tr_expert_jrnae_msg(sPrmTask, "09140608", "X", '1');
                    else if (TrFuncs.StrNCmp(sPrmTask.sItem.cUnCostChgDt, "19990701", 8) >= 0 || TrFuncs.StrNCmp(cFrDtType, "19990701", 8) >= 0)
                    {
                        TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7", 1);
                        tr_expert_change_code(sPrmTask, 1, "30130013", "09140621", "B", "X");
                    }
                    else
                        tr_expert_jrnae_msg(sPrmTask, "09140609", "X", '1');
                }
            }
            else if (TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30130013", 8) == 0)
            {
                // Type '3' passes, type '1' is switched to 30130011 under 09140622, and any other
                // type gets 09140610.
                if (cHospType != '3')
                {
                    if (cHospType == '1')
                    {
                        TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7", 1);
                        tr_expert_change_code(sPrmTask, 1, "30130011", "09140622", "B", "X");
                    }
                    else
                        tr_expert_jrnae_msg(sPrmTask, "09140610", "X", '1');
                }
            }
            else if (sPrmTask.sItem.cDivCd[7] == '1')
            {
                // Any other code whose eighth character is '1' suits type '1'. Type '2' goes with
                // 8 and "2" (09140615), and every other type with 8 and "3" (09140616). Reading
                // cDivCd[7] needs the code to hold at least eight characters.
                if (cHospType != '1')
                {
                    if (cHospType == '2')
                    {
                        TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7", 1);
                        tr_expert_change_code(sPrmTask, 8, "2", "09140615", "B", "X");
                    }
                    else
                    {
                        TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7", 1);
                        tr_expert_change_code(sPrmTask, 8, "3", "09140616", "B", "X");
                    }
                }
            }
            else if (sPrmTask.sItem.cDivCd[7] == '3')
            {
                // Codes whose eighth character is '3' suit type '3'. Type '1' goes with 8 and "1"
                // (09140617), and any other type with 8 and "2" (09140618).
                if (cHospType != '3')
                {
                    if (cHospType == '1')
                    {
                        TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7", 1);
                        tr_expert_change_code(sPrmTask, 8, "1", "09140617", "B", "X");
                    }
                    else
                    {
                        TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7", 1);
                        tr_expert_change_code(sPrmTask, 8, "2", "09140618", "B", "X");
                    }
                }
            }
            else if (cHospType != '2')
            {
                // All remaining codes suit type '2'. Type '3' goes with 8 and "3" (09140619), and
                // every other type, including '1' and a folded '4', goes with 8 and "1"
                // (09140620).
                if (cHospType == '3')
                {
                    TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7", 1);
                    tr_expert_change_code(sPrmTask, 8, "3", "09140619", "B", "X");
                }
                else
                {
                    TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7", 1);
                    tr_expert_change_code(sPrmTask, 8, "1", "09140620", "B", "X");
                }
            }
            return 0;
        }
        #endregion

        #region 09.14.07
        /// <summary>
        /// Posts 09140701 for every task of the current rule whose daily quantity times execution
        /// count is positive. The task at index 0 is checked without testing its rule number, so
        /// the array must hold at least one task.
        /// </summary>
        int tr_expert_check_0914070001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int i;

            #region 변수 초기화
            "".PadRight(5);
            #endregion

            i = 0; sTask = sPrmTaskArr[i];
            for (; ; )
            {
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                    tr_expert_jrnae_msg(sTask, "09140701", "X", '1');

                i++;
                if (i >= sPrmTaskArr.Length) break;

                sTask = sPrmTaskArr[i];

                // The run ends at the first task of another rule, which is never checked.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        #endregion

        #region 09.14.08
        /// <summary>
        /// For each sequence-number group, sums daily quantity times execution count over the
        /// group's tasks of the current rule. It compares that sum with the prior quantity that
        /// tr_expert_sunhaeng_exists returns for vPreGroup. Messages and the fallback call are all
        /// keyed to the group's first task.
        /// </summary>
        int tr_expert_check_0914080001(S_TASK[] sPrmTaskArr)
        {
            double vPreDoseFreq;
            double vDoseTmp;
            S_TASK sWkTask;
            int vGroupIndex;
            S_TASK sTask;
            int i;
            string vPreGroup;
            string vEndGroup;
            string vYakFetch;

            #region 변수 초기화
            vPreDoseFreq = 0;
            vDoseTmp = 0;
            // PaddingTmp starts as five spaces, so the first task opens a group whenever its
            // sequence number is not blank.
            string PaddingTmp = "".PadRight(5);
            char vIsJojungJojel = 'N';
            vYakFetch = "";
            #endregion

            #region 확인및 정렬
            vGroupIndex = i = 0; sTask = sPrmTaskArr[i];
            // Both group rule numbers are built from MidX(cRuleNo, 1, 6) of the task at index 0:
            // vEndGroup adds CONST_STR_PREC_01, and vPreGroup adds "0001".
            vEndGroup = TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + CONST_STR_PREC_01;
            vPreGroup = TrFuncs.MidX(sPrmTaskArr[i].cRuleNo, 1, 6) + "0001";

            // Sorting comes before the scan because a group is only recognised while equal
            // sequence numbers sit next to each other.
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //코드를 내부 정렬한다. 
            #endregion


            #region 0914에 대한 예외사항
            // The index and sTask are read again from index 0 after the optional sort, so the scan
            // starts from the array's current first entry.
            vGroupIndex = i = 0; sTask = sPrmTaskArr[i];
            for (; ; )
            {
                // Group work runs only at the first task of each sequence number; later tasks of
                // the same group skip straight to the advance.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, PaddingTmp, 5) != 0)
                {
                    sWkTask = sTask;
                    vGroupIndex = i;
                    vPreDoseFreq = 0;

                    TrFuncs.StrNCpy(ref PaddingTmp, sTask.sItem.cSpecSeqNo, 5);


                    // vDoseTmp is the group's prior quantity under vPreGroup. The value returned
                    // by tr_Expert_ge_clause_cls is not kept here.
                    vDoseTmp = tr_expert_sunhaeng_exists(sTask, vPreGroup, "X", "A");
                    tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);


                    // Scans forward from the group's first task while both the rule number and the
                    // sequence number still match, or until the array ends. Example: tasks of
                    // 1.5×2 and 1×1 give vPreDoseFreq 4.
                    for (; ; )
                    {
                        if (TrFuncs.StrNCmp(strRuleNum, sWkTask.cRuleNo, 10) != 0 || TrFuncs.StrNCmp(PaddingTmp, sWkTask.sItem.cSpecSeqNo, 5) != 0)
                            break;

                        vPreDoseFreq += sWkTask.sItem.fDdMqtyExecFreq * sWkTask.sItem.lMdcnExecFreq;

                        vGroupIndex++;

                        if (vGroupIndex >= sPrmTaskArr.Length)
                            break;

                        sWkTask = sPrmTaskArr[vGroupIndex];
                    }

                    //검사완료
                    sWkTask = sTask;
                    vGroupIndex = i;

                    // With no prior quantity at all, the whole group goes to
                    // tr_expert_jrnae_apit_rtn under vEndGroup instead of getting a message.
                    if (vDoseTmp == 0)
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, vGroupIndex, PaddingTmp, "ALL", "A", 0, vEndGroup, "B", "N");
                    else
                    {

                        // Checks apply only when the group total exceeds 1. If the total is above
                        // the prior, the result is 09140801. Otherwise the first task's daily
                        // quantity decides: above 2 gives 09140803, and above 1 up to 2 gives
                        // 09140802. Example: prior 3 and total 4 give 09140801.
                        if (vPreDoseFreq > 1)
                        {

                            if (vDoseTmp < vPreDoseFreq)
                                tr_expert_jrnae_msg(sTask, "09140801", "X", '1');
                            else
                            {
                                if (sTask.sItem.fDdMqtyExecFreq > 2)
                                    tr_expert_jrnae_msg(sTask, "09140803", "X", '1');
                                else if (sTask.sItem.fDdMqtyExecFreq > 1)
                                {
                                    // Reset for each group, so a "B" found for an earlier group
                                    // cannot excuse this one.
                                    vIsJojungJojel = 'N';

                                    // The JT001 result is split on '/'. Any element equal to "B"
                                    // suppresses 09140802; for example "A/B" suppresses it and
                                    // "A/C" does not.
                                    if (tr_expert_special_fetch(sTask, "JT001", 'L', ref vYakFetch) == 'Y')
                                    {
                                        foreach (string vStrData in vYakFetch.Split("/".ToCharArray()))
                                        {
                                            if (vStrData.ToString() == "B")
                                                vIsJojungJojel = 'Y';
                                        }
                                    }

                                    if (vIsJojungJojel == 'N')
                                        tr_expert_jrnae_msg(sTask, "09140802", "X", '1');
                                }
                            }
                        }
                    }
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(strRuleNum, sTask.cRuleNo, 10) != 0)
                    break;
            }
            #endregion

            return 0;
        }
        #endregion

        #region 09.15.01.
        /// <summary>
        /// Posts 09150101 or 09150103 per task, using facts looked up once for each sequence-number
        /// group. The first branch wins, so a task never gets both messages.
        /// </summary>
        int tr_expert_check_0915010001(S_TASK[] sPrmTaskArr)
        {
            char vInEntry = 'N';
            char vGbn = 'N';
            char vDoneEntry = 'N';
            char vBangsa = 'N';
            char vIsHechyul = 'N';
            string vSpecSeqNo = "".PadRight(5);
            int vJinryokHwa = 0;
            int vGroupIndex;
            S_TASK sTask;
            int i;
            long vCnt = 0;

            vGroupIndex = i = 0; sTask = sPrmTaskArr[i];
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, vSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref vSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    vIsHechyul = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    // Three rule numbers and four kinds are probed. The 'I' and 'O' results of
                    // 0915010001 play different roles below: 'O' can trigger 09150103, while 'I'
                    // excuses it.
                    vInEntry = tr_expert_sang_exists_check(sTask, "0915010001", "I", "X");
                    vGbn = tr_expert_sang_exists_check(sTask, "0915010001", "O", "X");
                    vDoneEntry = tr_expert_sang_exists_check(sTask, "0915010002", "B", "X");
                    vBangsa = tr_expert_sang_exists_check(sTask, "0915010003", "B", "X");
                    vCnt = tr_expert_susul_exists(vSpecSeqNo, "");
                    // tr_expert_jinryokwa_exists is called with fixed arguments, but it is still
                    // called again at each new group.
                    vJinryokHwa = tr_expert_jinryokwa_exists("A", "12/13");
                }

                // A positive count from tr_expert_jinryokwa_exists with no surgery for the
                // sequence gives 09150101. Without that, any of the 'O', done or bangsa flags
                // gives 09150103, but only when there is also no surgery, the clause class is not
                // '1', and the 'I' flag is not 'Y'.
                if (vJinryokHwa > 0 && vCnt == 0)
                    tr_expert_jrnae_msg(sTask, "09150101", "X", '1');
                else if (vGbn == 'Y' || vDoneEntry == 'Y' || vBangsa == 'Y')
                {
                    if (vCnt == 0 && vIsHechyul != '1' && vInEntry != 'Y')
                        tr_expert_jrnae_msg(sTask, "09150103", "X", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        #endregion

        #region 09.18.01.
        /// <summary>
        /// Checks each task with a positive quantity. If the boho check is 'N', the quantities on
        /// sTask are set to 0 and a 09180101 adjustment is inserted. If the clause rule is '1',
        /// 09180101 is posted as a message. Otherwise the quantity is added to the group total,
        /// which is tested when the group closes.
        /// </summary>
        int tr_expert_check_0918010001(S_TASK[] sPrmTaskArr)
        {
            int vInoutDay = 0;
            char vIsCheckRule = ' ';
            double vSanhaengTotal = 0;
            char vIsBohoCheckPatient = ' ';
            int vGroupIndex;
            S_TASK sTask;
            int i;
            string vSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //코드를 내부 정렬한다. 

            vGroupIndex = i = 0; sTask = sPrmTaskArr[i];
            for (; ; )
            {
                // Group boundaries are handled at the top of the loop, including the one made by a
                // change of rule number, so the last group is closed before the loop ends.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, vSpecSeqNo, 5) != 0)
                {
                    // Closes the finished group. Example: vInoutDay 3 with tasks of 2×1 and 1×2
                    // gives a total of 4, which is above 3, so 09180102 goes to every task of the
                    // group. On the first pass vIsBohoCheckPatient is still ' ', so nothing is
                    // posted.
                    if (vIsBohoCheckPatient == 'Y' && vIsCheckRule == '2' && vSanhaengTotal > vInoutDay)
                        tr_expert_jrnae_msg_all(sPrmTaskArr, vGroupIndex, vSpecSeqNo, "ALL", "09180102", "X", '1');

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                        break;


                    // vSanhaengTotal is cleared, and vGroupIndex marks the new group's first index
                    // for the tr_expert_jrnae_msg_all call at the next boundary.
                    vSanhaengTotal = 0;
                    vGroupIndex = i;

                    // This is reached only after a sequence-number change, because a change of
                    // rule number has already broken out above.
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, vSpecSeqNo, 5) != 0)
                    {
                        #region Sub Routine
                        TrFuncs.StrNCpy(ref vSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                        vInoutDay = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                        vIsBohoCheckPatient = tr_Expert_ge_boho_check(sTask.sItem.cSpecSeqNo);
                        vIsCheckRule = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                        #endregion
                    }
                }

                // Only a task with a positive quantity is counted. A boho result other than 'N',
                // including the initial ' ', falls to the else branch.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    if (vIsBohoCheckPatient == 'N')
                    {
                        sTask.sItem.lMdcnExecFreq = 0;
                        sTask.sItem.fDdMqtyExecFreq = 0;
                        tr_expert_jrnae_jojung_insert(sTask, "09180101", "B", "X");
                    }
                    else
                    {
                        if (vIsCheckRule == '1')
                            tr_expert_jrnae_msg(sTask, "09180101", "X", '1');
                        else
                            vSanhaengTotal += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                    }
                }

                // Past the end, a blank task is handed to the boundary test at the top of the
                // loop. Its rule number does not match, so the last group is closed and the loop
                // stops there.
                i++;
                if (i >= sPrmTaskArr.Length)
                    sTask = new S_TASK();
                else
                    sTask = sPrmTaskArr[i];
            }
            return 0;
        }
        #endregion

        #region 0918.02.
        /// <summary>
        /// Posts 09180103 for each task with a positive quantity whose group has a boho check of
        /// 'Y' and a clause rule other than '1'. It keeps no totals, so each task is judged on its
        /// own.
        /// </summary>
        int tr_expert_check_0918010002(S_TASK[] sPrmTaskArr)
        {
            char vIsBohoCheckPatient = ' ';
            char vIsCheckRule = ' ';
            S_TASK sWkTask;
            int vGroupIndex;
            int i;
            string vSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //코드를 내부 정렬한다. 

            vGroupIndex = i = 0; sWkTask = sPrmTaskArr[i];
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, vSpecSeqNo, 5) != 0)
                {
                    // The loop's only exit: either a task of another rule or the blank task placed
                    // after the array's end.
                    if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0)
                        break;


                    vGroupIndex = i;

                    // Lookups are made once per sequence number and reused for the rest of that
                    // group.
                    if (TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, vSpecSeqNo, 5) != 0)
                    {
                        #region Sub Routine
                        TrFuncs.StrNCpy(ref vSpecSeqNo, sWkTask.sItem.cSpecSeqNo, 5);
                        vIsBohoCheckPatient = tr_Expert_ge_boho_check(sWkTask.sItem.cSpecSeqNo);
                        vIsCheckRule = tr_Expert_ge_clause_cls(sWkTask.sItem.cSpecSeqNo);
                        #endregion
                    }
                }

                if (sWkTask.sItem.fDdMqtyExecFreq * sWkTask.sItem.lMdcnExecFreq > 0 && vIsBohoCheckPatient == 'Y')
                {
                    if (vIsCheckRule != '1')
                        tr_expert_jrnae_msg(sWkTask, "09180103", "X", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                    sWkTask = new S_TASK();
                else
                    sWkTask = sPrmTaskArr[i];
            }
            return 0;
        }
        #endregion

        #region 09.20.01.
        /// <summary>
        /// For each group, looks up a prior total of kind "T" under MidX(cRuleNo, 1, 6) + "0002",
        /// the clause class, and the surgery count. It then inserts an adjustment for every task of
        /// the group when either count is positive and the class is '2'.
        /// </summary>
        int tr_expert_check_0920010001(S_TASK[] sPrmTaskArr)
        {
            char vIsDent = 'N';
            double vPreTotal = 0;
            Int64 vSusulCnt = 0;
            S_TASK sWkTask;
            int vGroupIndex;
            int i;
            string vSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //코드를 내부 정렬한다. 

            vGroupIndex = i = 0; sWkTask = sPrmTaskArr[i];
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, vSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref vSpecSeqNo, sWkTask.sItem.cSpecSeqNo, 5);
                    vPreTotal = tr_expert_sunhaeng_exists(sWkTask, TrFuncs.MidX(sWkTask.cRuleNo, 1, 6) + "0002", "X", "T");
                    vIsDent = tr_Expert_ge_clause_cls(sWkTask.sItem.cSpecSeqNo);
                    vSusulCnt = tr_expert_susul_exists(vSpecSeqNo, "");
                }

                // The test uses only group-level values, so all tasks of a qualifying group get
                // the adjustment, whatever their own quantities are.
                if (vSusulCnt > 0 || vPreTotal > 0)
                {
                    if (vIsDent == '2')
                        tr_expert_jrnae_jojung_insert(sWkTask, TrFuncs.MidX(sWkTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

                sWkTask = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        #endregion

        #region 09.21.01.
        /// <summary>
        /// Posts a message for every task whose group has a non-zero prior under vRuleNo and
        /// exactly one inpatient day.
        /// </summary>
        int tr_expert_check_0921010001(S_TASK[] sPrmTaskArr)
        {
            int vInoutDay = 0;
            double vSanhaeng = 0;
            S_TASK sWkTask;
            int vGroupIndex;
            int i;
            string vPreRuleNo;
            string vRuleNo;
            string vSpecSeqNo = "".PadRight(5);

            vGroupIndex = i = 0; sWkTask = sPrmTaskArr[i];
            // Both rule numbers come from the task at index 0 before the optional sort.
            // vPreRuleNo, made with CONST_STR_PREC_01, is the message number, and vRuleNo, made
            // with "0001", is the lookup key.
            vPreRuleNo = TrFuncs.MidX(sWkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            vRuleNo = TrFuncs.MidX(sWkTask.cRuleNo, 1, 6) + "0001";


            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //코드를 내부 정렬한다. 

            vGroupIndex = i = 0; sWkTask = sPrmTaskArr[i];
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, vSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref vSpecSeqNo, sWkTask.sItem.cSpecSeqNo, 5);
                    vSanhaeng = tr_expert_sunhaeng_exists(sWkTask, vRuleNo, "X", "Y");
                    vInoutDay = tr_Expert_ge_inoutday(sWkTask.sItem.cSpecSeqNo);
                }

                // The message goes out with "N" in place of the "X" the other checks pass.
                if (vSanhaeng != 0 && vInoutDay == 1)
                    tr_expert_jrnae_msg(sWkTask, vPreRuleNo, "N", '1');

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

                sWkTask = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        #endregion

        #region 0922.01.
        /// <summary>
        /// For each task of the run whose cDivCd has not been seen earlier in this call, records
        /// the code and calls tr_expert_jrnae_msg_all from that task's index with its sequence
        /// number. Later tasks with a code already seen are skipped, even under another sequence
        /// number. Example: codes A, B, A give calls for indexes 0 and 1 only.
        /// </summary>
        int tr_expert_check_0922010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sWkTask;
            int i;
            string vSpecSeqNo = "".PadRight(5);
            bool vFlag = true;
            string vPreRuleNo;
            System.Collections.ArrayList sDivArr = new System.Collections.ArrayList();
            #region KCD501 로직에서 0922010001 룰 축소시행 여부 판단
            // When strRule_Yak_Result is "N", the check is skipped and nothing is posted.
            if (strRule_Yak_Result == "N")
                return 0;
            #endregion

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //코드를 내부 정렬한다. 
            i = 0;
            sWkTask = sPrmTaskArr[i];
            // The message number joins MidX(cRuleNo, 1, 6) with MidX(cRuleNo, 9, 2) of the first
            // task after the sort.
            vPreRuleNo = TrFuncs.MidX(sWkTask.cRuleNo, 1, 6) + TrFuncs.MidX(sWkTask.cRuleNo, 9, 2);


            // In a do-while, the first task is handled before any rule-number test. Past the end,
            // the blank task ends the loop through the while condition.
            do
            {
                TrFuncs.StrNCpy(ref vSpecSeqNo, sWkTask.sItem.cSpecSeqNo, 5);

                #region 처방의 같은 항목 건을 제외하고, 처방 전체를 돌면서 같은 출력 시퀀스를 찾아 위반로그를 중복으로 남기는 것을 방지함
                foreach (string sRow in sDivArr)
                {
                    if (sRow == sWkTask.sItem.cDivCd)
                    {
                        vFlag = false;
                    }
                }
                if (vFlag)
                {
                    sDivArr.Add(sWkTask.sItem.cDivCd);
                    tr_expert_jrnae_msg_all(sPrmTaskArr, i, vSpecSeqNo, "ALL", vPreRuleNo, "X", '1'); 
                }
                // Reset for each task, so every task is treated as new until the list scan finds
                // its code.
                vFlag = true;
                #endregion

                i++;
                if (i >= sPrmTaskArr.Length)
                    sWkTask = new S_TASK();
                else
                    sWkTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        #endregion

        #region 09.23.01.
        /// <summary>
        /// Looks up four prior quantities per sequence group. Each task's code prefix picks a pair
        /// of slots in the parallel tables arrDoseI and arrDoseO. The chosen table values times the
        /// task's quantity times its count build the running totals vTotalI and vTotalO over the
        /// whole scan. Each task then gets at most one of four messages.
        /// </summary>
        int tr_expert_check_0923010001(S_TASK[] sPrmTaskArr)
        {
            double vDoseFreqI = 0;
            double vDoseFreqO = 0;
            double vDoseFreqB = 0;
            double vDoseFreqT = 0;
            double[] arrDoseI = new double[] { 18, 9, 7, 3, 4, 2, 19, 9, 10, 5, 12, 6, 6, 3, 8, 4, 10, 5, 20, 10, 18, 9, 0, 0, 10, 5, 4, 2 };
            double[] arrDoseO = new double[] { 10, 5, 2, 1, 1, 1, 14, 8, 4, 3, 5, 4, 2, 2, 3, 2, 4, 3, 10, 7, 10, 5, 0, 0, 5, 3, 2, 1 };
            double vTotalO = 0;
            double vTotalI = 0;
            int vIndex = 0;
            S_TASK sWkTask;
            int vGroupIndex;
            string vPreSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //코드를 내부 정렬한다. 

            vGroupIndex = 0; sWkTask = sPrmTaskArr[vGroupIndex];
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, vPreSpecSeqNo, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    TrFuncs.StrNCpy(ref vPreSpecSeqNo, sWkTask.sItem.cSpecSeqNo, 5);
                    vDoseFreqI = tr_expert_sunhaeng_exists(sWkTask, "0923010001", "X", "A");
                    vDoseFreqO = tr_expert_sunhaeng_exists(sWkTask, "0923010002", "X", "A");
                    vDoseFreqB = tr_expert_sunhaeng_exists(sWkTask, "0923010003", "X", "A");
                    vDoseFreqT = tr_expert_sunhaeng_exists(sWkTask, "0923010004", "X", "A");
                }

                // An unlisted prefix leaves vIndex at its previous value, which is 0 before any
                // match.
                switch (TrFuncs.MidX(sWkTask.sItem.cDivCd, 1, 5))
                {
                    case "T6010":
                        vIndex = 0; break;
                    case "T6020":
                        vIndex = 2; break;
                    case "T6030":
                        vIndex = 4; break;
                    case "T6040":
                        vIndex = 6; break;
                    case "T6051":
                        vIndex = 8; break;
                    case "T6052":
                        vIndex = 10; break;
                    case "T6060":
                        vIndex = 12; break;
                    case "T6061":
                        vIndex = CONST_LEN_KWA_SPDC; break;
                    case "T6063":
                        vIndex = 16; break;
                    case "T6070":
                        vIndex = 18; break;
                    case "T6080":
                        vIndex = CONST_LEN_KWA_DENT; break;
                    case "T6090":
                        vIndex = 22; break;
                    case "T6110":
                        vIndex = 24; break;
                    case "T6120":
                        vIndex = 26; break;
                }
                // An eight-character code, after trimming, whose sixth character is '3' uses the
                // odd slot after the pair's even one. Example: "T6010300" gives index 1, so a
                // quantity of 1×2 adds 18 to vTotalI and 10 to vTotalO.
                if (sWkTask.sItem.cDivCd.Trim().Length == 8 && sWkTask.sItem.cDivCd[5] == '3')
                    vIndex++;

                vTotalO += arrDoseO[vIndex] * sWkTask.sItem.fDdMqtyExecFreq * sWkTask.sItem.lMdcnExecFreq;
                vTotalI += arrDoseI[vIndex] * sWkTask.sItem.fDdMqtyExecFreq * sWkTask.sItem.lMdcnExecFreq;

                // Indexes 22 and 23 are tied to zero in both tables. Other codes with all four
                // priors at zero get 09230103, while codes at 22 or 23 with any prior above zero
                // get 09230104.
                if (vIndex != 22 && vIndex != 23 && vDoseFreqI + vDoseFreqO + vDoseFreqB + vDoseFreqT == 0)
                    tr_expert_jrnae_msg(sWkTask, "09230103", "X", '1');
                else if ((vIndex == 22 || vIndex == 23) && vDoseFreqI + vDoseFreqO + vDoseFreqB + vDoseFreqT > 0)
                    tr_expert_jrnae_msg(sWkTask, "09230104", "X", '1');
                else if (vDoseFreqI > vTotalI && sPrmTaskArr.Length == vGroupIndex + 1)
                    tr_expert_jrnae_msg(sWkTask, "09230101", "X", '1');
                else if (vIndex == 3 || vIndex == 5)
                {
                    if (vDoseFreqB + vDoseFreqT + vDoseFreqO > vTotalO && sPrmTaskArr.Length == vGroupIndex + 1)
                        tr_expert_jrnae_msg(sWkTask, "09230102", "X", '1');
                }
                else if (vDoseFreqB + vDoseFreqT + vDoseFreqO > vTotalO && sPrmTaskArr.Length == vGroupIndex + 1)
                    tr_expert_jrnae_msg(sWkTask, "09230102", "X", '1');

                vGroupIndex++;
                if (vGroupIndex >= sPrmTaskArr.Length)
                    break;

                sWkTask = sPrmTaskArr[vGroupIndex];
                if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        #endregion

        #region 09.24.01.
        /// <summary>
        /// Posts 09240101 for each task with a positive quantity whose group has a zero prior under
        /// 0924010001 (kind "Y").
        /// </summary>
        int tr_expert_check_0924010001(S_TASK[] sPrmTaskArr)
        {
            double vSanhaengTotal = 0;
            S_TASK sWkTask;
            int vGroupIndex;
            int i;
            string vSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //코드를 내부 정렬한다. 

            vGroupIndex = i = 0; sWkTask = sPrmTaskArr[i];
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, vSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref vSpecSeqNo, sWkTask.sItem.cSpecSeqNo, 5);
                    // The prior is looked up once, at each group's first task, and reused for that
                    // group's later tasks.
                    vSanhaengTotal = tr_expert_sunhaeng_exists(sWkTask, "0924010001", "X", "Y");
                }

                if (sWkTask.sItem.fDdMqtyExecFreq * sWkTask.sItem.lMdcnExecFreq > 0 && vSanhaengTotal == 0)
                    tr_expert_jrnae_msg(sWkTask, "09240101", "X", '1');
                i++;
                if (i >= sPrmTaskArr.Length)
                    break;

                sWkTask = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }

        #endregion

        #region 0925.01.
        /// <summary>
        /// Serves rules 0925010001, 0925010002 and 0925010003, which are told apart by comparing
        /// strRuleNum. Each task may get a per-task adjustment and adds its positive quantity to
        /// vTotalCnt. When a group closes with a positive total, vDayGubun and vDayEndChk are
        /// passed to tr_expert_week_chk with 14, and the result is judged by start date, prior
        /// totals, surgery count, inpatient days and clause class.
        /// </summary>
        int tr_expert_check_0925010001(S_TASK[] sPrmTaskArr)
        {
            char vIsDent = 'N';
            int vInoutDay = 0;
            string vPreDt;
            string vEndDt;
            double vYmdTot = 0;
            int vIndex = 0;
            int vWeekChk = 0;
            int[] vDayGubun;
            string[] vDayEndChk;
            double vTotalCnt = 0;
            double vPreTotal = 0;
            double vEndTotal = 0;
            Int64 vSusulCnt = 0;
            S_TASK sWkTask;
            int vGroupIndex;
            int i;
            string vSpecSeqNo = "".PadRight(5);
            vDayGubun = new int[31];
            vDayEndChk = new string[Math.Max(31, sPrmTaskArr.Length)];

            // vIndex grows by one for each new sequence number, and vDayEndChk has a slot for
            // every task, so every group of the rule fits.
            for (int vVI = 0; vVI < 31; vVI++)
            {
                vDayGubun[vVI] = 0;
                vDayEndChk[vVI] = "";
            }


            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //코드를 내부 정렬한다. 

            vGroupIndex = i = 0; sWkTask = sPrmTaskArr[i];
            vTotalCnt = 0;
            vGroupIndex = i;
            vPreDt = "";
            vEndDt = "";

            // Called once before the scan, ahead of all the group lookups.
            tr_expert_all_month_count();
            for (; ; )
            {
                if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sWkTask.sItem.cSpecSeqNo, vSpecSeqNo, 5) != 0)
                {
                    // Closes the previous group. A zero total skips all judging, which also covers
                    // the first pass before any group has opened.
                    if (vTotalCnt > 0)
                    {

                        // vDayGubun[0] carries the number of groups opened so far, including the
                        // closing one, and vDayGubun[1] is set to 1 before the week check.
                        vDayGubun[0] = vIndex;
                        vDayGubun[1] = 1;

                        vWeekChk = tr_expert_week_chk(vDayEndChk, vDayGubun, 14);

                        // Before "20150401", the first true branch wins. Example: rule 0925010001
                        // with a total of 3, a zero vPreTotal and class '2' sends the whole group
                        // to 09250103, and a total above vWeekChk with class '1' gives 09250102
                        // instead. From that date on, only a zero vEndTotal leads to 09250101 at
                        // level '2'.
                        if (TrFuncs.StrNCmp(vPreDt, "20150401", 8) < 0)
                        {
                            if (vTotalCnt > 1 && vPreTotal == 0 && vIsDent == '2' && TrFuncs.StrNCmp(strRuleNum, "0925010001", 10) == 0)
                                tr_expert_jrnae_apit_rtn(sPrmTaskArr, vGroupIndex, vSpecSeqNo, "ALL", "A", 0, "09250103", "B", "X");
                            else if (vInoutDay <= 14 && vTotalCnt > 1 && vSusulCnt > 0 && TrFuncs.StrNCmp(strRuleNum, "0925010001", 10) == 0)
                                tr_expert_jrnae_apit_rtn(sPrmTaskArr, vGroupIndex, vSpecSeqNo, "ALL", "A", 0, "09250104", "B", "X");
                            else if (vTotalCnt > vWeekChk && TrFuncs.StrNCmp(strRuleNum, "0925010001", 10) == 0 && vIsDent == '1')
                                tr_expert_jrnae_apit_rtn(sPrmTaskArr, vGroupIndex, vSpecSeqNo, "ALL", "A", 0, "09250102", "B", "X");
                            else if ((TrFuncs.StrNCmp(strRuleNum, "0925010002", 10) == 0 || TrFuncs.StrNCmp(strRuleNum, "0925010003", 10) == 0) && vTotalCnt > 1)
                                tr_expert_jrnae_apit_rtn(sPrmTaskArr, vGroupIndex, vSpecSeqNo, "ALL", "A", 0, "09250101", "B", "X");
                            else
                            {
                                if (vEndTotal == 0)
                                    tr_expert_jrnae_msg_all(sPrmTaskArr, vGroupIndex, vSpecSeqNo, "ALL", "09250101", "X", '2');
                            }
                        }
                        else
                        {
                            if (vEndTotal == 0)
                                tr_expert_jrnae_msg_all(sPrmTaskArr, vGroupIndex, vSpecSeqNo, "ALL", "09250101", "X", '2');
                        }
                    }

                    if (TrFuncs.StrNCmp(sWkTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    vTotalCnt = 0;
                    vGroupIndex = i;

                    TrFuncs.StrNCpy(ref vSpecSeqNo, sWkTask.sItem.cSpecSeqNo, 5);
                    // The sequence number is stored in the next vDayEndChk slot, so the slots fill
                    // in group order.
                    TrFuncs.StrNCpy(ref vDayEndChk[vIndex++], vSpecSeqNo, 5);
                    vPreTotal = tr_expert_sunhaeng_exists(sWkTask, "0925010001", "X", "Y");
                    vEndTotal = tr_expert_sunhaeng_exists(sWkTask, "0925010002", "X", "Y");
                    vPreDt = "";
                    vEndDt = "";
                    vSusulCnt = tr_expert_susul_exists(vSpecSeqNo, "");
                    // vPreDt and vEndDt are cleared first and then filled from the group's first
                    // item; vPreDt drives the date test when this group closes.
                    tr_Expert_ge_get_from_end_date(sWkTask.sItem, ref vPreDt, ref vEndDt);
                    // Unlike the other checks, the inpatient days here are asked for "ALL" and not
                    // for the group's sequence number.
                    vInoutDay = tr_Expert_ge_inoutday("ALL");
                    vIsDent = tr_Expert_ge_clause_cls(sWkTask.sItem.cSpecSeqNo);
                }

                vYmdTot = sWkTask.sItem.fDdMqtyExecFreq * sWkTask.sItem.lMdcnExecFreq;
                // A "U" clause inserts 09250106 unless iUseGubun is 3. In that case a daily
                // quantity above 1 gives 09250105, except that rules whose RMidX(cRuleNo, 1, 2) is
                // "03" are exempt when the JT001 'B' fetch returns 'Y'.
                if (sWkTask.sItem.cSpecClauseCd.Trim() == "U" && TrPublic.loginInfo.iUseGubun != 3)
                {
                    tr_expert_jrnae_jojung_insert(sWkTask, "09250106", "B", "X");
                }
                else if (sWkTask.sItem.fDdMqtyExecFreq > 1)
                {
                    if ((TrFuncs.RMidX(sWkTask.cRuleNo, 1, 2) != "03" || (TrFuncs.RMidX(sWkTask.cRuleNo, 1, 2) == "03" && tr_expert_special_fetch(sWkTask, 'I', "JT001", "B", true) != 'Y')))
                        tr_expert_jrnae_jojung_insert(sWkTask, "09250105", "B", "X");
                }
                // Only positive products are counted, so tasks with a zero quantity leave
                // vTotalCnt unchanged even though they may still have received an adjustment
                // above.
                if (vYmdTot > 0)
                    vTotalCnt += vYmdTot;

                // Past the end, a blank task is passed to the boundary test, so the last group is
                // closed before the break.
                i++;
                if (i >= sPrmTaskArr.Length)
                    sWkTask = new S_TASK();
                else
                    sWkTask = sPrmTaskArr[i];
            }
            return 0;
        }
        #endregion
    }
}
