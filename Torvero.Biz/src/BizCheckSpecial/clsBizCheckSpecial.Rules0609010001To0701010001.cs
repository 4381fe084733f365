/*
 * Runs a set of rule checks over an array of S_TASK records whose rule numbers match the class
 * field strRuleNum, recording findings through tr_expert_jrnae_msg (messages) or
 * tr_expert_jrnae_jojung_insert (adjustments). Most checks first sort the array through
 * tr_expert_process_sort when cIsSort is 'Y'. Each then walks it from index 0 and detects a new
 * group by comparing a task with the values saved from the previous one, so related tasks must be
 * adjacent. Per-group facts come from shared lookups such as tr_expert_sunhaeng_exists and
 * tr_expert_sang_exists_check. tr_Expert_lm_adm_exclusive_cnt instead returns a day count built
 * from s_Mynae date ranges.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace Torvero.BizCheckSpecial
{
    #region 검사 상시감시 필수 클래스

    public partial class clsBizCheckSpecial
    {
        #region "강제일실시여부점검"

        /// <summary>
        /// 상병명별 강제 일실시건수 점검(암단계 제외)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0609010001(S_TASK[] sPrmTaskArr)
        {
            // Walks the tasks group by group (one group per run of equal cSpecSeqNo), looks up one
            // count per group and compares each task's quantity with it. A zero count gives a
            // message and a smaller count gives an adjustment. The array must hold at least one
            // element because index 0 is read before any check.
            double nSunCount;
            S_TASK sTask;
            int nSeq;
            string sTmpData = "     ";
            // Both rule codes come from the element at index 0 as it stands on entry, before any
            // sort, and stay fixed for the whole call.
            string sDs037c = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + CONST_STR_PREC_01;            
            string sDs037d = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "0001";            

            nSeq = 0; 
            sTask = sPrmTaskArr[nSeq];
            
            // Sorting happens before the walk because the inner loop treats only adjacent tasks
            // with the same cSpecSeqNo as one group.
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            
            nSeq = 0; 
            sTask = sPrmTaskArr[nSeq];

            // The outer loop starts a new group on each pass; the inner loop consumes every
            // following task that still has the same cSpecSeqNo and the rule number in strRuleNum.
            do
            {
                TrFuncs.StrNCpy(ref sTmpData, sTask.sItem.cSpecSeqNo, 5);

                // Looked up once per group with the "0001" code, so every task in the group is
                // measured against the same value.
                nSunCount = tr_expert_sunhaeng_exists(sTask, sDs037d, "X", "T");

                do
                {
                    if(nSunCount == 0)
                    {
                        tr_expert_jrnae_msg(sTask, sDs037c, "X", '2');
                    }
                    else
                    {
                        // Each task is compared on its own, not as a running total: with nSunCount
                        // 4, a task of 2 × 3 = 6 is adjusted, while two tasks of 2 × 1 each are
                        // not.
                        if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > nSunCount)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, sDs037c, "B", "N");
                        }
                    }
                    
                    // At the end of the array the inner loop breaks, and the outer condition nSeq
                    // < Length then ends the walk too.
                    nSeq++;
                    if (nSeq >= sPrmTaskArr.Length)
                        break;
                    sTask = sPrmTaskArr[nSeq];

                } while (TrFuncs.StrNCmp(strRuleNum, sTask.cRuleNo, 10) == 0
                        && TrFuncs.StrNCmp(sTmpData, sTask.sItem.cSpecSeqNo, 5) == 0);

            } while (nSeq < sPrmTaskArr.Length
                      && TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 상병명별 강제 일실시건수 점검
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0610010001(S_TASK[] sPrmTaskArr)
        {
            // Only the first task is used: it always gets one message under the fixed code
            // "06100101", with no sort and no loop.
            S_TASK sTask;

            int nSeq;

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            tr_expert_jrnae_msg(sTask, "06100101", "X", '1');

            return 0;
        }

        /// <summary>
        /// 코드별 강제일실시 기준 체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0612000001(S_TASK[] sPrmTaskArr)
        {
            // Checks groups keyed by both cSpecSeqNo and the full 10-character rule number, so
            // tasks of different sub-rules in one group are judged separately. A group with no
            // "0001" count is reported on every task unless the rule qualifies for the "0002"
            // exception.
            S_TASK sTask;
            int nSeq;
            double nCount = 0;
            double nSumCount = 0;
            string sTmpData = "     ";
            // Filled with blanks so that the first task normally differs from both saved keys and
            // triggers the lookups.
            string sTmpRuleNum1000 = "          ";

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            do
            {
                // Either key changing starts a new group; both saved keys are then replaced so the
                // next comparison is against this task.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sTmpData, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sTmpRuleNum1000, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sTmpData, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sTmpRuleNum1000, sTask.cRuleNo, 10);                    
					nSumCount = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");

                    #region "조영제추가"
                    // This second count only matters for rule numbers whose RMidX(cRuleNo, 1, 2)
                    // is "02"; it is still fetched for every group.
                    nCount = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                    #endregion
                }

                if (nSumCount == 0)
                {
                    // For a rule ending in "02", a nonzero "0002" count suppresses the message;
                    // for any other rule a zero "0001" count always gives a message.
                    if (TrFuncs.RMidX(sTask.cRuleNo, 1, 2) != "02" || nCount == 0)
                        tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nSeq];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 코드별 강제일실시 기준 체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0613000001(S_TASK[] sPrmTaskArr)
        {
            // Keeps a running quantity per cSpecSeqNo group and adjusts tasks once the group total
            // passes 1, or adjusts every task of a group whose "0001" count is zero.
            S_TASK sTask;
            int nSeq;
            string sTmpData = "     ";
            double nDoubleCount = 0;
            double nSujisung = 0;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            do
            {
                // Only cSpecSeqNo marks a new group here; the rule number is not part of the key.
                if (TrFuncs.StrNCmp(sTmpData, sTask.sItem.cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sTmpData, sTask.sItem.cSpecSeqNo, 5);
                    nSujisung = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    nDoubleCount = 0;
                }

                // This running total is reset at each new case, so only quantities of the same
                // case add up.
                nDoubleCount = nDoubleCount + sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                
                // Example with a nonzero count: tasks of 1 × 1 and then 0.5 × 1 give totals 1 and
                // 1.5, so only the second task gets the "02" adjustment. With a zero count every
                // task gets the CONST_STR_PREC_01 adjustment whatever its quantity.
                if (nSujisung == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "N");
                }
                else if (nDoubleCount > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "N");
                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nSeq];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 장비고려 강제일실시여부 점검(조영제)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0611010001(S_TASK[] sPrmTaskArr)
        {
            // Checks each task with a positive quantity on its own, without grouping. A failed
            // equipment check is forgiven only when the "JT001" lookup succeeds and returns a code
            // containing "L"; otherwise a message with code "06110101" is recorded.
            int nErrCode = 0;
            S_TASK sTask;
            int nSeq;
            char cSangExistsOk = 'N';
            string sSangEtcCode = string.Empty;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            do
            {
                // Tasks whose daily quantity times execution count is zero or negative are skipped
                // entirely, including the equipment check.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    // Only a negative result counts as a failure; zero and positive results let
                    // the task pass.
                    nErrCode = tr_expert_adm_eqp_chk(sTask);
                    if (nErrCode < 0)
                    {
                        cSangExistsOk = tr_expert_special_fetch(sTask, "JT001", 'L', ref sSangEtcCode);
                        if (cSangExistsOk == 'Y')
                        {
                            // A successful fetch still counts as absent unless the returned code
                            // string contains "L"; sSangEtcCode is passed by ref and keeps its
                            // value from earlier tasks.
                            if (sSangEtcCode.IndexOf("L") > -1)
                                cSangExistsOk = 'Y';
                            else
                                cSangExistsOk = 'N';
                        }
                                                
                        // Only an explicit 'N' leads to the message, so a fetch result other than
                        // 'Y' or 'N' produces nothing.
                        if (cSangExistsOk == 'N')
                            tr_expert_jrnae_msg(sTask, "06110101", "X", '1');
                    }
                }
                // At the end of the array an empty S_TASK takes the place of a real one instead of
                // breaking, and the rule-number test in the while clause then decides whether the
                // walk stops.
                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                    sTask = new S_TASK();
                else
                    sTask = sPrmTaskArr[nSeq];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 상병명별 강제일실시여부 점검
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0616010001(S_TASK[] sPrmTaskArr)
        {
            // Looks up one condition per group (cSpecSeqNo plus rule number). When it is missing,
            // every task of the group is adjusted; when it is present, tasks with a daily quantity
            // above 1 get a message instead.
            char cSangExistsOk = 'N';
            S_TASK sTask;
            int nSeq;
            string sTmpData = "     ";
            string sTmpRuleNum1000 = string.Empty;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            do
            { 
                if (TrFuncs.StrNCmp(sTmpData, sTask.sItem.cSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTmpRuleNum1000, sTask.cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sTmpRuleNum1000, sTask.cRuleNo, 10);
                    TrFuncs.StrNCpy(ref sTmpData, sTask.sItem.cSpecSeqNo, 5);
                    // The "0001" code is built from the current task's own rule number, so groups
                    // of different sub-rules use different codes.
                    cSangExistsOk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // Only the daily quantity is tested here, not daily quantity times execution
                // count: a task of 1 per day run 3 times passes, while 2 per day once does not.
                if (cSangExistsOk != 'Y')
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "N");
                else if (sTask.sItem.fDdMqtyExecFreq > 1)
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nSeq];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 소아흉부
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0615020001(S_TASK[] sPrmTaskArr)
        {
            // Splits each group by the last character of its trimmed rule number. Groups ending in
            // "1" are adjusted when a task's daily quantity exceeds 1. Every other task is
            // adjusted with the "02" code unless s_JRNAE holds an entry with the derived division
            // code.
            S_TASK sTask;

            int nIdx;

            int nSeq;
            bool isOk = false;
            string sCheckUsrYn;
            char cIsChild = 'N';
           
            string sTmpData = "     ";
            string sTmpRuleNum1000 = string.Empty;
                        
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            do
            {
                // The key is cSpecSeqNo plus the 10-character rule number; cIsChild is recomputed
                // only when that key changes.
                if (TrFuncs.StrNCmp(sTmpData, sTask.sItem.cSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTmpRuleNum1000, sTask.cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sTmpRuleNum1000, sTask.cRuleNo, 10);
                    TrFuncs.StrNCpy(ref sTmpData, sTask.sItem.cSpecSeqNo, 5);


                    // cIsChild is 'Y' only when the last character of the trimmed rule number is
                    // "1".
                    if (TrFuncs.RMidX(sTmpRuleNum1000.Trim(), 1, 1).Equals("1"))
                        cIsChild = 'Y';
                    else
                        cIsChild = 'N';
                }

                if (cIsChild == 'Y')
                {
                    // For these groups the s_JRNAE search is not made; only the daily quantity
                    // decides.
                    if(sTask.sItem.fDdMqtyExecFreq > 1)
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "N");
                }
                else
                {

                    isOk = false;

                    // The derived code is MidX(cDivCd, 1, 3), then a literal "1", then
                    // MidX(cDivCd, 5, 1).
                    sCheckUsrYn = String.Format("{0}1{1}", TrFuncs.MidX(sTask.sItem.cDivCd, 1, 3), TrFuncs.MidX(sTask.sItem.cDivCd, 5, 1));


                    // The code "L0104" is mapped directly to "L0103" instead of using the derived
                    // form.
                    if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "L0104", 5) == 0)
                    {
                        sCheckUsrYn = "L0103";
                    }

                    // A linear search over all of s_JRNAE; the first entry matching on 5
                    // characters ends it, so duplicates do not matter.
                    for (nIdx = 0; nIdx < s_JRNAE.Count; nIdx++)
                    {
                        if (TrFuncs.StrNCmp(s_JRNAE[nIdx].cDivCd, sCheckUsrYn, 5) == 0)
                        {
                            isOk = true;
                            break;
                        }
                    }
                    // The adjustment is made only when no entry matched, including when s_JRNAE is
                    // empty.
                    if (isOk == false)
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "N");

                }

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nSeq];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 상병명/장비고려 강제일실시여부 점검
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0616130001(S_TASK[] sPrmTaskArr)
        {
            // Runs only when sCheckEquip is "Y", and unlike the other checks it never sorts. For
            // each cSpecSeqNo group it runs one equipment check with cOtftCd set to "JB076". On
            // failure it zeroes each positive-quantity task's quantities and records an adjustment
            // under "06161301".
            int nErrCode = 0;
            S_TASK sTask;
            int nSeq;
            string sTmpData = "     ";

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            if (sCheckEquip != "Y")
                return 0;

            // The exit test comes before any work, so the method does nothing when even the first
            // task's rule number differs from strRuleNum.
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sTmpData, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;
                    }

                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sTmpData, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sTmpData, sTask.sItem.cSpecSeqNo, 5);
                        // Only the local sTask's cOtftCd is overwritten, right before the check,
                        // so the equipment check sees "JB076" for the first task of each group.
                        TrFuncs.StrNCpy(ref sTask.sItem.cOtftCd, "JB076", 5);
                        nErrCode = tr_expert_adm_eqp_chk(sTask);
                    }
                }

                // nErrCode keeps the result of the group's first task, so every later task in the
                // group shares that outcome.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    if (nErrCode < 0)
                    {
                        // The quantities are cleared before the insert, so the adjustment is
                        // recorded with both values at zero.
                        sTask.sItem.fDdMqtyExecFreq = 0;
                        sTask.sItem.lMdcnExecFreq = 0;
                        tr_expert_jrnae_jojung_insert(sTask, "06161301", "B", "X");
                    }
                }
                // Past the last element an empty S_TASK is used, and the loop ends only through
                // the rule-number test at the top.
                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                    sTask = new S_TASK();
                else
                    sTask = sPrmTaskArr[nSeq];
            }


            return 0;
        }

        /// <summary>
        /// 방광요관경 강제일실시건수 체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0616290001(S_TASK[] sPrmTaskArr)
        {
            // Like the check keyed on "0001" alone, but a group is adjusted only when the "0001"
            // condition is missing and no surgery is found for its cSpecSeqNo. Otherwise tasks
            // with a daily quantity above 1 get a message.
            char cSangExistsOk = 'N';
            S_TASK sTask;
            int nSeq;
            long lSangSusul = 0;
            string sTmpData = "     ";
            string sTmpRuleNum1000 = string.Empty;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            do
            {
                if (TrFuncs.StrNCmp(sTmpData, sTask.sItem.cSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTmpRuleNum1000, sTask.cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sTmpRuleNum1000, sTask.cRuleNo, 10);
                    TrFuncs.StrNCpy(ref sTmpData, sTask.sItem.cSpecSeqNo, 5);
                    cSangExistsOk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    // The lookup uses only the saved cSpecSeqNo and an empty second argument, so
                    // it does not depend on the rule number.
                    lSangSusul = tr_expert_susul_exists(sTmpData, "");
                }

                // When the condition is missing but a surgery exists, control falls to the else
                // branch, and the daily-quantity test applies as if the condition were present.
                if (cSangExistsOk != 'Y' && lSangSusul == 0)
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "N");
                else if (sTask.sItem.fDdMqtyExecFreq > 1)
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nSeq];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 질병분류코드별 강제일실시여부 점검
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0616330001(S_TASK[] sPrmTaskArr)
        {
            // Reports every task of a cSpecSeqNo group whose "0001" count is zero. The message
            // code is fixed for the call, while the lookup code follows each task's own rule
            // number.
            S_TASK sTask;

            int nSeq;
            double nSunhangCnt = 0;
            string sSaveSpcSeqNo = "     ";
            // Taken from index 0 before any sort, so the message code comes from whichever task is
            // first on entry.
            string sSubRuleNo = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + CONST_STR_PREC_01;
            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSaveSpcSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sSaveSpcSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    nSunhangCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // One message per task, so a group of three tasks with a zero count yields three
                // messages.
                if (nSunhangCnt == 0)
                    tr_expert_jrnae_msg(sTask, sSubRuleNo, "N", '1');

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                    break;
                sTask = sPrmTaskArr[nSeq];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 마취시전신마취고려하여 강제일 실시여부 점검
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0616360001(S_TASK[] sPrmTaskArr)
        {
            // Fetches three conditions and one count per cSpecSeqNo group, then applies a priority
            // chain: two daily-quantity thresholds that both need the "0002" condition absent, and
            // a message for rules ending in "02" when all three conditions hold but the count is
            // zero.
            char cSang1ExistsOk = 'N';
            char cSang2ExistsOk = 'N';
            char cSang3ExistsOk = 'N';
            S_TASK sTask;
            int nSeq;
            double nSunhangCnt = 0;
            string sTmpData = "     ";
            
            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nSeq = 0;
            sTask = sPrmTaskArr[nSeq];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sTmpData, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sTmpData, sTask.sItem.cSpecSeqNo, 5);
                    // The three codes differ only in their last digit and all use the current
                    // task's rule number.
                    cSang1ExistsOk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSang2ExistsOk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cSang3ExistsOk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    nSunhangCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // The first matching branch wins. Example: conditions 1 and 3 present, 2 absent,
                // daily quantity 0.4: the first test fails (0.4 is not above 0.5) and the second
                // passes (0.4 > 0.25), so the "02" adjustment is made. With 0.6 the
                // CONST_STR_PREC_01 adjustment is made instead.
                if (cSang1ExistsOk == 'Y' && cSang2ExistsOk != 'Y' && sTask.sItem.fDdMqtyExecFreq > 0.5)
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "N");
                else if (cSang3ExistsOk == 'Y' && cSang2ExistsOk != 'Y' && sTask.sItem.fDdMqtyExecFreq > 0.25)
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "N");
                else if (TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == "02" && cSang1ExistsOk == 'Y' && cSang2ExistsOk == 'Y' && cSang3ExistsOk == 'Y' && nSunhangCnt == 0)
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '3');

                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[nSeq];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        #endregion

        #region 점검 강제일실시 예외 금액구분별 체크
        /// <summary>
        /// 강제일실시여부 점검
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_Expert_lm_07_initilize(S_TASK[] sPrmTaskArr)
        {
            // Returns 0 without reading its argument or changing any state.
            return 0;
        }

        /// <summary>
        /// 강제일실시를 예외적으로 인정하는 경우여부
        /// </summary>
        /// <param name="sPrmTask"></param>
        /// <param name="cPrmItm"></param>
        /// <returns></returns>
        private int tr_Expert_lm_adm_exclusive_cnt(S_TASK sPrmTask, string cPrmItm)
        {
            // Finds the s_Mynae entry for the task's cSpecSeqNo and builds one date range per
            // pipe-separated token, all using that entry's diagnosis dates. It removes ranges
            // covered by others, then counts days: calendar days when cAppSmlClauseCls starts with
            // '1', otherwise marked days in cSecVistDt. It returns 0 when no entry matches, the
            // token list is empty or a date fails to parse.
            int nTckCnt;
            int n2;
            int n3;
            int n5;
            string sTmpdate1;
            string sTmpdate2;

            // Holds up to 100 ranges; unused slots stay null and are never read because only the
            // first k slots are used.
            S_IN_DATE[] stuInDate = new S_IN_DATE[100];
            
            int k = 0;

            nTckCnt = 0;
            
            sTmpdate1 = "";

            TrFuncs.StrNCpy(ref sTmpdate1, cPrmItm, TrFuncs.LenX(cPrmItm));
            sTmpdate2 = "";

            // Stops at the first entry with the same cSpecSeqNo; reaching the last of nSujinCnt
            // entries without a match returns 0.
            for (n5 = 0; n5 < nSujinCnt; n5++)
            {
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[n5].cSpecSeqNo, 5) == 0)
                    break;
                else
                {
                    if (n5 == nSujinCnt - 1)
                    {
                        return 0;
                    }
                }
            }

            TrFuncs.StrToInt(s_Mynae[n5].cDiagFrDt);
            TrFuncs.StrToInt(s_Mynae[n5].cDiagToDt);

            // An empty input splits into one empty token, which ends the method with 0.
            string[] tokens = sTmpdate1.Split("|".ToCharArray());
            if (tokens[0].Length == 0 && tokens.Length == 1)
            {
                return 0;
            }
            int z;
            for (z = 0; z < tokens.Length; z++)
            {
                if (tokens[z].Length != 0)
                {
                    sTmpdate1 = tokens[z];
                    // A token adds a range only when its first 5 characters differ from the last
                    // kept token, so only consecutive repeats are dropped; "A|A|B" gives two
                    // ranges.
                    if (TrFuncs.StrNCmp(sTmpdate2, sTmpdate1, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref sTmpdate2, sTmpdate1, 5);
                        stuInDate[k] = new S_IN_DATE();

                        TrFuncs.StrNCpy(ref stuInDate[k].cFr, s_Mynae[n5].cDiagFrDt, 8);
                        TrFuncs.StrNCpy(ref stuInDate[k].cTo, s_Mynae[n5].cDiagToDt, 8);

                        k++;
                    }
                }
            }

            // Compares every pair of live ranges, those whose start is nonzero, and zeroes or
            // trims ranges so that contained ones vanish. Since every range copies the same dates,
            // two ranges 20240301–20240305 become one: range 0 contains range 1, which is zeroed.
            for (n2 = 0; n2 < k; n2++)
            {
                if (TrFuncs.StrToInt(stuInDate[n2].cFr) != 0)
                {
                    for (n3 = 0; n3 < k; n3++)
                    {
                        if (TrFuncs.StrToInt(stuInDate[n3].cFr) != 0)
                        {
                            if (n3 != n2)
                            {
                                // Range n3 lies inside range n2, ends included, and is cleared; n2
                                // keeps going against the remaining ranges.
                                if (TrFuncs.StrToInt(stuInDate[n2].cFr) <= TrFuncs.StrToInt(stuInDate[n3].cFr)
                                     && TrFuncs.StrToInt(stuInDate[n3].cTo) <= TrFuncs.StrToInt(stuInDate[n2].cTo))
                                {
                                    TrFuncs.StrNCpy(ref stuInDate[n3].cTo, "00000000", 8);
                                    TrFuncs.StrNCpy(ref stuInDate[n3].cFr, "00000000", 8);
                                }
                                else
                                {
                                    // Range n2 lies strictly inside n3, so n2 itself is cleared
                                    // and the inner loop stops for it.
                                    if (TrFuncs.StrToInt(stuInDate[n3].cFr) < TrFuncs.StrToInt(stuInDate[n2].cFr)
                                    && TrFuncs.StrToInt(stuInDate[n2].cTo) < TrFuncs.StrToInt(stuInDate[n3].cTo))
                                    {
                                        TrFuncs.StrNCpy(ref stuInDate[n2].cTo, "00000000", 8);
                                        TrFuncs.StrNCpy(ref stuInDate[n2].cFr, "00000000", 8);
                                        break;
                                    }
                                    else if (TrFuncs.StrToInt(stuInDate[n2].cFr) <= TrFuncs.StrToInt(stuInDate[n3].cTo)
                                         && TrFuncs.StrToInt(stuInDate[n2].cFr) > TrFuncs.StrToInt(stuInDate[n3].cFr))
                                    {
                                        // When n2 starts inside n3, n3 is cut to end on the day
                                        // before n2's start, so 0301–0310 against n2 starting 0305
                                        // becomes 0301–0304.
                                        TrFuncs.StrNCpy(ref stuInDate[n3].cTo, tr_expert_day_before(stuInDate[n2].cFr), 8);
                                    }
                                    else if (TrFuncs.StrToInt(stuInDate[n2].cTo) >= TrFuncs.StrToInt(stuInDate[n3].cFr)
                                             && TrFuncs.StrToInt(stuInDate[n2].cTo) < TrFuncs.StrToInt(stuInDate[n3].cTo))
                                        TrFuncs.StrNCpy(ref stuInDate[n3].cFr, TrFuncs.AddXDay(stuInDate[n3].cTo, 2), 8);

                                    // Any adjustment that leaves n3 ending before it starts clears
                                    // it.
                                    if (TrFuncs.StrToInt(stuInDate[n3].cTo) < TrFuncs.StrToInt(stuInDate[n3].cFr))
                                    {
                                        TrFuncs.StrNCpy(ref stuInDate[n3].cTo, "00000000", 8);
                                        TrFuncs.StrNCpy(ref stuInDate[n3].cFr, "00000000", 8);
                                    }
                                }
                            }

                        }
                    }
                }
            }

            // The first character of cAppSmlClauseCls picks between counting calendar days and
            // counting marked days.
            if (s_Mynae[n5].cAppSmlClauseCls[0] == '1')
            {
                for (n2 = 0; n2 < k; n2++)
                {
                    if (TrFuncs.StrToInt(stuInDate[n2].cFr) != 0)
                    {                        
                        try
                        {
                            // The 8-character dates are read as yyyyMMdd; a parse failure on any
                            // range makes the whole result 0 rather than a partial count.
                            DateTime from = DateTime.Parse(stuInDate[n2].cFr.Substring(0, 4) + "-" + stuInDate[n2].cFr.Substring(4, 2) + "-" + stuInDate[n2].cFr.Substring(6, 2));

                            DateTime end = DateTime.Parse(stuInDate[n2].cTo.Substring(0, 4) + "-" + stuInDate[n2].cTo.Substring(4, 2) + "-" + stuInDate[n2].cTo.Substring(6, 2));

                            // Both ends count: a range from 20240301 to 20240303 adds 3, and a
                            // one-day range adds 1.
                            nTckCnt = nTckCnt + end.Subtract(from).Days + 1;
                        }
                        catch
                        {
                            return 0;
                        }
                    }
                }
            }
            else
            {
                for (n2 = 0; n2 < k; n2++)
                {
                    if (TrFuncs.StrToInt(stuInDate[n2].cFr) != 0)
                    {
                        // The last two digits give the day of the month, used as a zero-based
                        // index: 20240303–20240305 checks positions 2, 3 and 4 of cSecVistDt and
                        // counts those holding '1' or '9'.
                        for (n3 = TrFuncs.StrToInt(stuInDate[n2].cFr) % 100 - 1; n3 < TrFuncs.StrToInt(stuInDate[n2].cTo) % 100; n3++)
                        {
                            if (s_Mynae[n5].cSecVistDt[n3] == '1' || s_Mynae[n5].cSecVistDt[n3] == '9')
                                nTckCnt++;
                        }
                    }
                }
            }
            
            // The count sums every live range; with all ranges cleared it is 0.
            return nTckCnt;
        }

        /// <summary>
        /// 금액구분별강제일실시점검
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0701010001(S_TASK[] sPrmTaskArr)
        {
            // Sorts out each task by its division code, three flags fetched per cSpecSeqNo and a
            // limit nDosu fetched per run of equal cDivCd. Most tasks get only a message or a code
            // change. Tasks with cFlowyn 'Y' add their execution counts to a running total, and
            // every unit above nDosu is trimmed or zeroed through adjustments.
            string 수가코드행위 = "MM010";
            string 수가코드치료재료 = "MM030";
            string 수가코드의료행위 = "MM300";
            string 수가코드의료재료 = "MM310";
            string 제외대상 = "13|14|12|";

            #region "고도특수변수"
            char 고도특수행위 = ' ';
            char 고도특수재료 = ' ';
            char 고도특수기타 = ' ';
            #endregion

            char cDosuReached = ' ';
            int nSumCount = 0;
            int nDosu = 0;
            S_TASK sTask;
            int nSeq, nNewSeq;
            char cFlowyn = 'N';
            string sTmpData = "     ";
            string sPrevCode = "";
            // All rule codes come from index 0 before sorting; sDds002c and sDds002d (and the "03"
            // and "05" pairs) hold the same text.
            string sDds002c = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "02";
            string sDds003c = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "03";
            string sDds004c = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "04";
            string sDds005c = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "05";
            string sDds001d = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string sDds002d = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "02";
            string sDds003d = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "03";
            string sDds005d = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "05";
            string sDds006d = TrFuncs.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "0001";

            nNewSeq = nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nNewSeq = nSeq = 0;
            sTask = sPrmTaskArr[nSeq];

            do
            {
                cFlowyn = 'N';

                // A new group starts when either cSpecSeqNo or the 5-character division code
                // changes, so the same code in two separate runs is counted twice from zero.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sTmpData, 5) != 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, sPrevCode, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sTmpData, 5) != 0)
                    {                        
                        TrFuncs.StrNCpy(ref sTmpData, sTask.sItem.cSpecSeqNo, 5);
                        // The three flags and nNewSeq are fetched only when cSpecSeqNo changes and
                        // are shared by every division code of that group.
                        nNewSeq = tr_Expert_ge_inoutday(sTmpData);
                        고도특수행위 = tr_expert_sang_exists_check(sTask, CONST_STR_GRB_01, "I", "X");
                        고도특수기타 = tr_expert_sunhaeng_exists(sTask, sDds006d, "X", "Y") > 0 ? 'Y' : 'N';
                        
                        // Receives the whole array and the current position together with the
                        // pipe-separated code list in 제외대상; only a positive result sets the flag.
                        고도특수재료 = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, nSeq, 제외대상, "X", "A") > 0 ? 'Y' : 'N';
                    }
                    // The running total, the reached flag and the limit are reset for each new
                    // division code, so nDosu is fetched again even within one cSpecSeqNo.
                    nSumCount = 0;
                    cDosuReached = 'N';
                    TrFuncs.StrNCpy(ref sPrevCode, sTask.sItem.cDivCd, 5);
                    nDosu = tr_expert_adm_physc_chk(sTask);

                }

                // Tasks with MM010 or MM030 take this branch; every other code goes to the else
                // branch below.
                if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, 수가코드행위, 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, 수가코드치료재료, 5) == 0)
                {
                    // With 고도특수행위 set, the task joins the counting only when nDosu is positive,
                    // and no message is made here.
                    if (고도특수행위 == 'Y')
                    {
                        if (nDosu <= 0)
                            cFlowyn = 'N';
                        else
                            cFlowyn = 'Y';
                    }
                    else
                    {
                        // Without either flag a message is always made: sDds005d when nDosu is
                        // zero or less, sDds001d otherwise.
                        if (고도특수재료 != 'Y')
                        {
                            if (nDosu <= 0)
                            {
                                cFlowyn = 'N';
                                tr_expert_jrnae_msg(sTask, sDds005d, "N", '1');
                            }
                            else
                                tr_expert_jrnae_msg(sTask, sDds001d, "N", '1');
                        }
                        else
                        {
                            if (고도특수기타 == 'Y')
                                tr_expert_jrnae_msg(sTask, sDds002d, "N", '1');
                            else
                            {
                                // MM010 is changed to MM300 under sDds003c, and MM030 to MM310
                                // under sDds004c.
                                if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, 수가코드행위, 5) == 0)
                                    tr_expert_change_code(sTask, 1/*1:B(기본블럭)사용,2:D(행위)사용*/, 수가코드의료행위, sDds003c, "B", "X");
                                else
                                    tr_expert_change_code(sTask, 1/*1:B(기본블럭)사용,2:D(행위)사용*/, 수가코드의료재료, sDds004c, "B", "X");
                            }

                        }

                    }
                }
                else
                {
                    // For other codes the counting needs both a positive nDosu and 고도특수행위; a
                    // positive nDosu without the flag gives the sDds003d message.
                    if (nDosu > 0)
                    {
                        if (고도특수행위 == 'Y')
                        {
                            cFlowyn = 'Y';
                        }
                        else
                        {
                            tr_expert_jrnae_msg(sTask, sDds003d, "N", '1');
                        }
                    }
                    else
                        cFlowyn = 'N';

                }

                // Example with nDosu 3 and counts 2, 2, 1: the first task brings the total to 2;
                // the second reaches 4, is cut from 2 to 1 and adjusted; the third is zeroed and
                // adjusted because the limit was already reached.
                if (cFlowyn == 'Y')
                {
                    nSumCount = nSumCount + (int)sTask.sItem.lMdcnExecFreq;
                    // This uses the flag from before this task, so the task that first hits or
                    // passes the limit keeps its quantity and only later tasks are zeroed.
                    if (cDosuReached == 'Y')
                    {
                        sTask.sItem.lMdcnExecFreq = 0;
                        sTask.sItem.fDdMqtyExecFreq = 0;
                        if (nNewSeq == nDosu)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, sDds005c, "B", "N");
                        }
                        else
                        {
                            tr_expert_jrnae_jojung_insert(sTask, sDds002c, "B", "N");
                        }
                    }

                    // Hitting the limit exactly sets the flag without an adjustment; the following
                    // task is the first one affected.
                    if (cDosuReached == 'Y' || nSumCount == nDosu)
                    {
                        cDosuReached = 'Y';
                    }
                    else if (nSumCount > nDosu)
                    {
                        cDosuReached = 'Y';
                        // Only the excess is removed: a total of 4 against a limit of 3 lowers
                        // this task's count by 1.
                        sTask.sItem.lMdcnExecFreq = sTask.sItem.lMdcnExecFreq - (nSumCount - nDosu);
                        if (nNewSeq == nDosu)
                        {
                            tr_expert_jrnae_jojung_insert(sTask, sDds005c, "B", "N");
                        }
                        else
                        {
                            tr_expert_jrnae_jojung_insert(sTask, sDds002c, "B", "N");
                        }
                    }

                }

                // Past the last element an empty S_TASK is used in place of a real one, and the
                // rule-number test in the while clause ends the loop.
                nSeq++;
                if (nSeq >= sPrmTaskArr.Length)
                    sTask = new S_TASK();
                else
                    sTask = sPrmTaskArr[nSeq];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        #endregion
    }

    #endregion
}
