/*
 * Rule checks that each walk the task array for the rule number held in the shared strRuleNum
 * field, treating consecutive tasks with the same first five characters of their spec sequence key
 * as one group. Unless a method returns early, it reads element 0 before any test, so the array
 * must hold at least one task. All but the 0220030001 check sort the array through
 * tr_expert_process_sort when cIsSort is 'Y'. Several checks add up the quantity product
 * fDdMqtyExecFreq times lMdcnExecFreq for a group and compare it with a limit from
 * tr_expert_sunhaeng_exists. Findings go through the tr_expert_jrnae_* helpers, and every method
 * returns 0.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region [0217010001] 수가 적용시점
        /// <summary>
        /// Walks the tasks of the current rule and calls tr_expert_wrappimg_fetch with "P02" once
        /// each time the spec key changes; the do-while checks the first task before any
        /// rule-number test.
        /// </summary>
        private int tr_expert_check_0217010001(S_TASK[] sPrmTaskArr)
        {
            int nRtn = 0;
            S_TASK task;
            int i;
            // Five spaces, so the first task triggers the fetch unless its own key is also blank.
            string sCurrSpecKey = "".PadRight(5);

            // Task 를 정렬하는 경우
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            i = 0;

            task = sPrmTaskArr[i];

            do
            {
                // nRtn keeps the result of the last fetch and applies to every following task with
                // the same spec key.
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, sCurrSpecKey, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sCurrSpecKey, task.sItem.cSpecSeqNo, 5);
                    nRtn = tr_expert_wrappimg_fetch(sCurrSpecKey, "P02");
                }

                // Only tasks with a positive quantity product are checked: 0.5 times 2 gives 1 and
                // is checked, while a zero in either factor skips the task.
                if (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq > 0)
                {
                    // Division codes whose first five characters sort before "B4061" or after
                    // "B4064" are checked; codes from "B4061" through "B4064" pass.
                    if ((TrFuncs.StrNCmp(task.sItem.cDivCd, "B4061", 5) < 0) ||
                         (TrFuncs.StrNCmp(task.sItem.cDivCd, "B4064", 5) > 0))
                    {
                        // A nonzero fetch result zeroes the day quantity and records an adjustment
                        // under 02170101; a zero result only writes a message with level '1'.
                        if (nRtn != 0)
                        {
                            task.sItem.fDdMqtyExecFreq = 0;
                            tr_expert_jrnae_jojung_insert(task, "02170101", "F", "X");
                        }
                        else
                        {
                            tr_expert_jrnae_msg(task, "02170101", "X", '1');
                        }
                    }
                }

                // Past the end of the array a new S_TASK goes into the loop condition instead of
                // an element beyond the array.
                if (++i >= sPrmTaskArr.Length)
                    task = new S_TASK();
                else
                    task = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region [0218010001] 수가 진료과목 검증 TR
        /// <summary>
        /// Totals the quantity of each spec-key group and compares the total with that group's
        /// limit when the group closes; inpatient groups also add their counted inpatient days.
        /// </summary>
        private int tr_expert_check_0218010001(S_TASK[] sPrmTaskArr)
        {
            // A dLimit of 0 means the lookup gave no limit: the group-end check then never fires,
            // and each task with a positive quantity gets message 02180101 instead.
            double dLimit = 0;
            int iIpwon = 0;
            char cIsIpwon = 'N';
            S_TASK task;
            int nTask = 0;
            int nStaskIdx;
            string sCurrSpecKey = "".PadRight(5);
            double dIjaeSusul = 0;
            string sSpecReferDetail = string.Empty;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            while (true)
            {
                // A group closes when the rule number or the spec key changes. This includes the
                // first pass, where the key is still blank and dLimit is still 0, so nothing is
                // reported then.
                if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, sCurrSpecKey, 5) != 0)
                {
                    if (cIsIpwon == 'Y')
                    {
                        // With dLimit 2, dIjaeSusul 1.5 and iIpwon 1, the inpatient total of 2.5
                        // exceeds the limit, so the group starting at nStaskIdx goes to
                        // tr_expert_jrnae_apit_rtn under 02180103; a non-inpatient group with the
                        // same 1.5 passes.
                        if ((iIpwon + dIjaeSusul > dLimit) && dLimit != 0)
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, nStaskIdx, sCurrSpecKey, "ALL", "A", 0, "02180103", "B", "X");
                        }
                    }
                    else
                    {
                        if ((dIjaeSusul > dLimit) && dLimit != 0)
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, nStaskIdx, sCurrSpecKey, "ALL", "A", 0, "02180102", "B", "X");
                        }
                    }

                    // 룰넘버 변경됨
                    if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // 기관특례 및 입원일 초기화
                    dIjaeSusul = 0;
                    iIpwon = 0;
                    // The totals are reset only after the closing check, so that check sees the
                    // finished group; nStaskIdx marks the new group's first task for the next
                    // closing call.
                    nStaskIdx = nTask;
                    cIsIpwon = 'N';
                    TrFuncs.StrNCpy(ref sCurrSpecKey, task.sItem.cSpecSeqNo, 5);

                    // The limit is read once per group, from the group's first task.
                    dLimit = tr_expert_sunhaeng_exists(task, strRuleNum, "X", "A");
                }

                if (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq > 0)
                {
                    if (dLimit == 0)
                    {
                        // 적용 수가가 입력된 행위코드가 없습니다. 적용 수가 정보를 입력해 주시기 바랍니다.
                        tr_expert_jrnae_msg(task, "02180101", "X", '2');
                    }
                    else
                    {
                        // The inpatient test looks up JS005 by spec key alone; each task that
                        // matches adds its lMdcnExecFreq to iIpwon and marks the whole group as
                        // inpatient.
                        if (tr_expert_special_fetch(task.sItem.cSpecSeqNo, 0, "JS005", string.Empty, true) == 'Y')
                        {
                            cIsIpwon = 'Y';
                            iIpwon += (int)task.sItem.lMdcnExecFreq;
                        }
                        // When any of JS005 to JS008 applies, or the login use type is 3 with
                        // division type "1", the day quantity goes through TrFuncs.RoundTrunc
                        // before the multiplication; otherwise the raw product is added.
                        if (tr_expert_special_fetch(task, "JS005", 'L', ref sSpecReferDetail) == 'Y'
                            || tr_expert_special_fetch(task, "JS006", 'L', ref sSpecReferDetail) == 'Y'
                            || tr_expert_special_fetch(task, "JS007", 'L', ref sSpecReferDetail) == 'Y'
                            || tr_expert_special_fetch(task, "JS008", 'L', ref sSpecReferDetail) == 'Y'
                            || (TrPublic.loginInfo.iUseGubun == 3 && task.sItem.cDivTypeCd == "1"))
                        {
                            dIjaeSusul = dIjaeSusul + (TrFuncs.RoundTrunc(task.sItem.fDdMqtyExecFreq) * task.sItem.lMdcnExecFreq);
                        }
                        else
                        {
                            dIjaeSusul = dIjaeSusul + (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq);
                        }
                    }
                }

                // The while(true) loop has no exit other than the break on a rule-number change,
                // which after the last element is reached by comparing against this new S_TASK.
                if (++nTask >= sPrmTaskArr.Length)
                    task = new S_TASK();
                else
                    task = sPrmTaskArr[nTask];
            }

            return 0;
        }
        #endregion

        #region [0218020001] 재활치료 두가지 항목 이상 산정 불가
        /// <summary>
        /// Counts rehabilitation items per spec-key group. When the group closes, it rescans the
        /// group from its first task and checks each task against the group totals.
        /// </summary>
        private int tr_expert_check_0218020001(S_TASK[] sPrmTaskArr)
        {
            double dOverallDay = 0.0;
            double dOther2Day = 0.0;
            double dOther1Day = 0.0;
            // The dOt*Day counters hold integer counts of lMdcnExecFreq, used when cIsSogeum is
            // 'Y'; otherwise the double counters hold quantity products.
            int dOt3Day = 0;
            int dOt4Day = 0;
            int dOt5Day = 0;
            double dMisogi6Day = 0.0;
            char nNotAbove2 = 'N';
            char cIsSogeum = 'N';
            string sSpecDetail = string.Empty;
            long lPrescDay = 0;

            S_TASK task, startTask;
            int nStaskIdx, nTask;

            string sCurrSpecKey = "".PadRight(5);

            // Task 를 정렬하는 경우
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];
            // startTask and nStaskIdx trail task and mark where the rescan of the closing group
            // begins.
            startTask = sPrmTaskArr[nStaskIdx];

            while (true)
            {
                //Rule이 변경되거나 기관별 특례코드가 변경되면
                if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, sCurrSpecKey, 5) != 0)
                {
                    // The rescan runs at least once. On the first pass it sees task 0 with every
                    // total and the limit still 0, so no comparison exceeds its threshold and
                    // nothing is recorded.
                    do
                    {
                        // 사용일자 0인경우 넘어간다.
                        if (startTask.sItem.fDdMqtyExecFreq * startTask.sItem.lMdcnExecFreq > 0)
                        {
                            // Tasks in the C5501 and C5911 to C5917 set are judged against
                            // dMisogi6Day, which is the limit read for the last task processed
                            // before the close; all other tasks are judged by item counts.
                            if (TrFuncs.StrNCmp(startTask.sItem.cDivCd, "C5501", 5) == 0 || TrFuncs.StrNCmp(startTask.sItem.cDivCd, "C5911", 5) == 0
                                 || TrFuncs.StrNCmp(startTask.sItem.cDivCd, "C5912", 5) == 0 || TrFuncs.StrNCmp(startTask.sItem.cDivCd, "C5913", 5) == 0
                                 || TrFuncs.StrNCmp(startTask.sItem.cDivCd, "C5914", 5) == 0 || TrFuncs.StrNCmp(startTask.sItem.cDivCd, "C5915", 5) == 0
                                 || TrFuncs.StrNCmp(startTask.sItem.cDivCd, "C5916", 5) == 0 || TrFuncs.StrNCmp(startTask.sItem.cDivCd, "C5917", 5) == 0)
                            {
                                if (cIsSogeum == 'Y')
                                {
                                    // With cIsSogeum 'Y' the integer count dOt3Day is added: 2
                                    // overall days plus 2 counted days against a limit of 3 gives
                                    // 4 and records 02180206.
                                    if ((dOverallDay + dOt3Day) > dMisogi6Day)
                                    {
                                        tr_expert_jrnae_jojung_insert(startTask, "02180206", "B", "X");
                                    }
                                }
                                else if (dOverallDay > dMisogi6Day)
                                {
                                    tr_expert_jrnae_jojung_insert(startTask, "02180206", "B", "X");
                                }
                            }
                            else if ((dOther2Day + dOther1Day + dOt4Day + dOt5Day) > 3)
                            {
                                // More than three items across the four other counters, for
                                // example 2 + 1 + 1 + 0, records 02180203 on each such task;
                                // otherwise more than one in dOther2Day plus dOt4Day records
                                // 02180204.
                                tr_expert_jrnae_jojung_insert(startTask, "02180203", "B", "X");
                            }
                            else if ((dOther2Day + dOt4Day) > 1)
                            {
                                tr_expert_jrnae_jojung_insert(startTask, "02180204", "B", "X");
                            }
                        }

                        // The rescan stops at the array end; otherwise it continues while the rule
                        // number and spec key still match the closing group.
                        if (++nStaskIdx >= sPrmTaskArr.Length)
                            break;

                        startTask = sPrmTaskArr[nStaskIdx];

                    } while (TrFuncs.StrNCmp(startTask.cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(startTask.sItem.cSpecSeqNo, sCurrSpecKey, 5) == 0);

                    //카운터 초기화
                    dOverallDay = dOther1Day = dOther2Day = 0;
                    // dMisogi6Day and cIsSogeum are not reset here, because both are set again for
                    // each task below.
                    dOt3Day = dOt4Day = dOt5Day = 0;
                }

                //Rule 번호가 변경되었을 경우 빠져나간다
                if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0)
                    break;

                // 위의  while 문을 돌기 위해 변경 
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, sCurrSpecKey, 5) != 0)
                {
                    // Only a new spec key moves the rescan start; on a rule change the loop has
                    // already ended.
                    startTask = task;
                    nStaskIdx = nTask;
                }

                // 기관별 특례코드 정의..
                TrFuncs.StrNCpy(ref sCurrSpecKey, task.sItem.cSpecSeqNo, 5);
                // The sogeum flag, the clause class, the limit and lPrescDay are refreshed for
                // every task rather than once per group, so the group-end checks use the values of
                // the group's last task.
                cIsSogeum = 'N';

                nNotAbove2 = tr_Expert_ge_clause_cls(sCurrSpecKey);
                dMisogi6Day = tr_expert_sunhaeng_exists(task, strRuleNum, "X", "A");
                lPrescDay = tr_expert_susul_exists(task.sItem.cSpecSeqNo, strRuleNum);
                if ((TrPublic.loginInfo.iUseGubun == 3) || (tr_expert_special_fetch(task, "JS005", 'L', ref sSpecDetail) == 'Y'))
                {
                    cIsSogeum = 'Y';
                }

                // Nothing is counted or reported unless the clause class from
                // tr_Expert_ge_clause_cls is '2' and the quantity product is positive.
                if ((task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq > 0) && (nNotAbove2 == '2'))
                {
                    if ((TrFuncs.StrNCmp(task.sItem.cDivCd, "C5502", 5) == 0) || (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5503", 5) == 0)
                         || (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5506", 5) == 0) || (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5511", 5) == 0)
                         || (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5512", 5) == 0) || (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5513", 5) == 0)
                         || (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5918", 5) == 0) || (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5919", 5) == 0)
                         || (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5500", 5) == 0) || (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5504", 5) == 0))

                    {
                        // Codes in this list are recorded under 02180201 at once and never enter
                        // the counters.
                        tr_expert_jrnae_jojung_insert(task, "02180201", "B", "X");
                    }
                    //해당일자의 제한일자가 0이면 로그를 추가한다.
                    else if (dMisogi6Day == 0 && lPrescDay == 0)
                    {
                        // 적용 수가가 입력된 행위코드가 없습니다. 적용 수가 정보를 입력해 주시기 바랍니다.
                        tr_expert_jrnae_msg(task, "02180202", "X", '2');
                    }
                    else
                    {
                        // 치료항목별 날짜 계산
                        if (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5501", 5) == 0 || TrFuncs.StrNCmp(task.sItem.cDivCd, "C5911", 5) == 0
                             || TrFuncs.StrNCmp(task.sItem.cDivCd, "C5912", 5) == 0 || TrFuncs.StrNCmp(task.sItem.cDivCd, "C5913", 5) == 0
                             || TrFuncs.StrNCmp(task.sItem.cDivCd, "C5914", 5) == 0 || TrFuncs.StrNCmp(task.sItem.cDivCd, "C5915", 5) == 0
                             || TrFuncs.StrNCmp(task.sItem.cDivCd, "C5916", 5) == 0 || TrFuncs.StrNCmp(task.sItem.cDivCd, "C5917", 5) == 0)
                        {
                            if (cIsSogeum == 'Y')
                            {
                                dOt3Day += (int)task.sItem.lMdcnExecFreq;
                            }
                            else
                            {
                                dOverallDay += (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq);
                            }
                        }
                        else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "C5533", 5) == 0)
                        {
                            // C5533 is tested before the four-character prefix C553 because it
                            // also matches that prefix; reversing the order would move C5533 into
                            // dOther2Day and dOt4Day.
                            if (cIsSogeum == 'Y')
                            {
                                dOt5Day += (int)task.sItem.lMdcnExecFreq;
                            }
                            else
                            {
                                dOther1Day += (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq);
                            }
                        }
                        else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "C553", 4) == 0)
                        {
                            // Any other code starting with C553, such as C5530, is counted here.
                            if (cIsSogeum == 'Y')
                            {
                                dOt4Day += (int)task.sItem.lMdcnExecFreq;
                            }
                            else
                            {
                                dOther2Day += (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq);
                            }
                        }
                    }
                }

                if (++nTask >= sPrmTaskArr.Length)
                    task = new S_TASK();
                else
                    task = sPrmTaskArr[nTask];
            }

            return 0;
        }
        #endregion

        #region [0220010001]  재활치료계획동시 사용금지 (물리치료(재활),작업치료(재활))
        /// <summary>
        /// For each spec-key group, starts from a value returned by tr_expert_sunhaeng_exists with
        /// mode "T" and adds lMdcnExecFreq for each task. When the group closes, the total is
        /// judged by the two characters MidX takes at position 9 of the rule number.
        /// </summary>
        private int tr_expert_check_0220010001(S_TASK[] sPrmTaskArr)
        {
            char cIsIpwon = 'N';
            int iIpwon = 0;
            string sRuleNum = "";
            S_TASK task;
            int nStaskIdx, nTask, nRet;
            int nCnt = 0;
            string strSpecKey = "".PadRight(5);
            // Passed to tr_expert_existkwamok_kwamokcnt only for rules whose suffix is "12".
            string sBuwi = "04|05|06|07|08|21";

            nRet = 0;

            // Task 를 정렬하는 경우
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            while (true)
            {
                if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, strSpecKey, 5) != 0)
                {
                    // For suffix "12", a group with a positive nCnt from the count lookup is
                    // returned whenever the total is positive; other rules compare the total with
                    // iIpwon from tr_Expert_ge_inoutday.
                    if (TrFuncs.MidX(strRuleNum, 9, 2) == "12" && nCnt > 0)
                    {
                        if (nRet > 0)
                        {
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, nStaskIdx, strSpecKey, "ALL", "A", 0, sRuleNum, "B", "X");
                        }
                    }
                    else
                    {
                        if (nRet > iIpwon)
                        {
                            if (TrFuncs.MidX(strRuleNum, 9, 2) == "03")
                            {
                                // Suffix "03" reports through tr_expert_jrnae_msg_all starting at
                                // index 0 with level '1'; other suffixes return the group from
                                // nStaskIdx.
                                tr_expert_jrnae_msg_all(sPrmTaskArr, 0, strSpecKey, "ALL", sRuleNum, "X", '1');
                            }
                            else
                            {
                                tr_expert_jrnae_apit_rtn(sPrmTaskArr, nStaskIdx, strSpecKey, "ALL", "A", 0, sRuleNum, "B", "X");
                            }
                        }
                    }

                    // 룰넘버 변경됨
                    if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // 기관특례 초기화
                    nRet = 0;
                    nStaskIdx = nTask;
                    // sRuleNum joins six characters from position 1 and two from position 9 of
                    // strRuleNum into the eight-character result code used at the group close.
                    sRuleNum = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);
                    TrFuncs.StrNCpy(ref strSpecKey, task.sItem.cSpecSeqNo, 5);

                    // A zero from this lookup keeps nRet at 0 for the whole group, because tasks
                    // are added only while nRet is nonzero. For example, a start of 5 plus tasks
                    // of 2 and 3 gives 10, which a rule without suffix "12" reports when iIpwon is
                    // below 10.
                    nRet = (int)tr_expert_sunhaeng_exists(task, strRuleNum.Trim(), "X", "T");
                    iIpwon = tr_Expert_ge_inoutday(strSpecKey);
                    sRuleNum = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);
                    // cIsIpwon is read once per group and only feeds the extra condition for rules
                    // starting with 02200100.
                    cIsIpwon = tr_expert_sang_exists_check(task, "0220010001", "I", "X");

                    if (TrFuncs.MidX(strRuleNum, 9, 2) == "12")
                    {
                        // nCnt is refreshed only for suffix "12", which is also the only case that
                        // reads it.
                        nCnt = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, nTask, sBuwi, "X", "1");
                    }
                }

                // Tasks of rules starting with 02200100 are counted only when the 0242660001
                // lookup with mode "G" returns 0 or the group is not inpatient; tasks of any other
                // rule are counted whenever nRet is nonzero.
                if (((TrFuncs.StrNCmp(task.cRuleNo, "02200100", 8) == 0) &&
                     ((tr_expert_sunhaeng_exists(task, "0242660001", "X", "G") == 0) || (cIsIpwon != 'Y'))) ||
                   (TrFuncs.StrNCmp(task.cRuleNo, "02200100", 8) != 0))
                {
                    if (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq > 0 && nRet != 0)
                    {
                        nRet += (int)task.sItem.lMdcnExecFreq;
                    }
                }

                if (++nTask >= sPrmTaskArr.Length)
                    task = new S_TASK();
                else
                    task = sPrmTaskArr[nTask];
            }

            return 0;
        }
        #endregion

        #region [0220020001]  재활치료기간 전 사용 금지
        /// <summary>
        /// Works like the 0220010001 check, but the start value comes from the lookup with mode
        /// "A", and every rule compares the closing total with iIpwon and reports through
        /// tr_expert_jrnae_msg_all from nStaskIdx.
        /// </summary>
        private int tr_expert_check_0220020001(S_TASK[] sPrmTaskArr)
        {

            int iIpwon = 0;
            string sRuleNum = "";
            S_TASK task;
            int nStaskIdx, nTask;
            int nCnt = 0;
            string strSpecKey = "".PadRight(5);



            // Task 를 정렬하는 경우
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            while (true)
            {
                if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, strSpecKey, 5) != 0)
                {
                    // On the first pass nCnt and iIpwon are both 0, so nothing is reported.
                    if (nCnt > iIpwon)
                    {
                        // 재활치료계획일수보다 사용일수가 많은 경우 급여제한
                        tr_expert_jrnae_msg_all(sPrmTaskArr, nStaskIdx, strSpecKey, "ALL", sRuleNum, "X", '1');
                    }

                    // 룰넘버 변경됨
                    if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // 기관특례 초기화
                    nCnt = 0;
                    nStaskIdx = nTask;
                    TrFuncs.StrNCpy(ref strSpecKey, task.sItem.cSpecSeqNo, 5);
                    // Writes the shared strRuleNum field, which every later rule-number comparison
                    // uses.
                    TrFuncs.StrNCpy(ref strRuleNum, task.cRuleNo, 10);
                    sRuleNum = TrFuncs.MidX(strRuleNum, 1, 6) + TrFuncs.MidX(strRuleNum, 9, 2);

                    // 치료내용 확인
                    nCnt = (int)tr_expert_sunhaeng_exists(task, strRuleNum, "X", "A");
                    iIpwon = tr_Expert_ge_inoutday(strSpecKey);
                }

                // A zero start value leaves nCnt at 0, so the group cannot be reported.
                if (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq > 0 && nCnt != 0)
                {
                    nCnt += (int)task.sItem.lMdcnExecFreq;
                }

                if (++nTask >= sPrmTaskArr.Length)
                    task = new S_TASK();
                else
                    task = sPrmTaskArr[nTask];
            }

            return 0;
        }
        #endregion

        #region [0220030001]  운동치료 재활동시 실시 가능 (기본가산료 제외)
        /// <summary>
        /// Walks the array in the order it is given, without the optional sort, and reports per
        /// spec-key group.
        /// </summary>
        private int tr_expert_check_0220030001(S_TASK[] sPrmTaskArr)
        {
            // Starting at -1 keeps the first group close, where no lookup has run yet, from
            // reporting 02200301, which needs a value of 0.
            int iJaehwal = -1;
            double dUndong = 0;
            S_TASK task;
            int nStaskIdx, nTask;

            string strSpecKey = "".PadRight(5);

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            while (true)
            {
                if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, strSpecKey, 5) != 0)
                {
                    if (iJaehwal == 0)
                    {
                        tr_expert_jrnae_msg_all(sPrmTaskArr, nStaskIdx, strSpecKey, "ALL", "02200301", "Y", '2');
                    }

                    // A total of 1.5 or 2 exceeds 1 and returns the group under 02200302; a single
                    // task of 1 does not.
                    if (dUndong > 1)
                    {
                        // 동일일자에 2회 이상의 급여를 실시한 경우 
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, nStaskIdx, strSpecKey, "ALL", "A", 0, "02200302", "B", "X");
                    }

                    // 룰넘버 변경됨
                    if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // 기관특례 초기화
                    dUndong = 0;
                    nStaskIdx = nTask;
                    TrFuncs.StrNCpy(ref strSpecKey, task.sItem.cSpecSeqNo, 5);

                    // The lookup uses the fixed rule number 0220030001 with mode "Y", not
                    // strRuleNum; a result of 0 makes the group close report 02200301 with level
                    // '2'.
                    iJaehwal = (int)tr_expert_sunhaeng_exists(task, "0220030001", "X", "Y");
                }

                if (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq > 0)
                {
                    dUndong += (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq);
                }

                if (++nTask >= sPrmTaskArr.Length)
                    task = new S_TASK();
                else
                    task = sPrmTaskArr[nTask];
            }

            return 0;
        }
        #endregion

        #region [0222010001] 진료과목별 재활치료 사용가능
        /// <summary>
        /// Checks each task of the rule, unless the two characters at position 3 of sYkiho are
        /// "28"; in that case it returns before sorting.
        /// </summary>
        private int tr_expert_check_0222010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK task;
            int nTask, nStaskIdx;
            char cSpecYN = 'N';
            string sSpecKey = string.Empty;
            string sCurrSpecKey = "".PadRight(5);

            if (TrFuncs.MidX(sYkiho, 3, 2) == "28")
                return 0;

            // Task 를 정렬하는 경우
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            do
            {
                if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, sCurrSpecKey, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sCurrSpecKey, task.sItem.cSpecSeqNo, 5);
                    // Called once per spec-key group with the task rule's first six characters
                    // plus "0001".
                    tr_expert_sang_exists_check(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "B", "X", '1');
                }
                // Only tasks without JS008 and with JS005 are handled; all other tasks pass with
                // nothing recorded.
                if (tr_expert_special_fetch(task, "JS008", 'L', ref sSpecKey) != 'Y')   //기관특례적용여부 코드
                {

                    if (tr_expert_special_fetch(task, "JS005", 'L', ref sSpecKey) == 'Y')
                    {
                        if (TrFuncs.StrNCmp(task.sItem.cDivCd, "B0510", 5) == 0)
                        {
                            cSpecYN = 'N';

                            // The fetch writes its detail into sSpecKey, replacing the text from
                            // the earlier lookups, and that text is then read as a '/'-separated
                            // list.
                            cSpecYN = tr_expert_special_fetch(task, "JT001", 'L', ref sSpecKey);
                            if (cSpecYN == 'Y')
                            {
                                cSpecYN = 'N';
                                //당해처방 진료과목 코드 중...
                                foreach (string sAry in sSpecKey.Split("/".ToCharArray()))
                                {
                                    // For example, "F01/X02" gives 'Y' but "F011" does not,
                                    // because a part must equal "F01" exactly.
                                    if (sAry.ToString() == "F01")
                                    {
                                        cSpecYN = 'Y';
                                    }
                                }
                            }

                            // A B0510 task is recorded under 02220101 with zeroed counts when F01
                            // is listed; otherwise it is recorded under 02220102 with its counts
                            // unchanged.
                            if (cSpecYN == 'Y')
                            {
                                // 산정횟수 및 금액을 0으로 하여 추출
                                task.sItem.fDdMqtyExecFreq = 0;
                                task.sItem.lMdcnExecFreq = 0;

                                tr_expert_jrnae_jojung_insert(task, "02220101", "B", "X");
                            }
                            else
                            {
                                tr_expert_jrnae_jojung_insert(task, "02220102", "B", "X");
                            }
                        }
                        else
                        {
                            // 산정횟수 및 금액을 0으로 하여 추출
                            task.sItem.fDdMqtyExecFreq = 0;
                            task.sItem.lMdcnExecFreq = 0;

                            // Every other code is zeroed; C3710 (after trimming) gets 02220102,
                            // and all other codes get 02220101.
                            tr_expert_jrnae_jojung_insert(task, task.sItem.cDivCd.Trim() == "C3710" ? "02220102" : "02220101", "B", "X");
                        }
                    }
                }

                if (++nTask >= sPrmTaskArr.Length)
                    task = new S_TASK();
                else
                    task = sPrmTaskArr[nTask];

            } while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region [0223010001] 직업재활치료 사용가능
        /// <summary>
        /// Adds up the quantity of each spec-key group whose clause class is '1' and records each
        /// task that pushes the total over 1; in a group with any other class, every task is
        /// recorded under 02230102.
        /// </summary>
        private int tr_expert_check_0223010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK task;
            int nTask, nStaskIdx;
            int iTotalIpwonilsoo = 0;
            double danggae = 0;
            char nNotAbove2 = 'N';
            string sSpecReferDetail = string.Empty;
            string sCurrSpecKey = "".PadRight(5);

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            do
            {
                if (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, sCurrSpecKey, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sCurrSpecKey, task.sItem.cSpecSeqNo, 5);

                    // 수가분류형
                    nNotAbove2 = tr_Expert_ge_clause_cls(task.sItem.cSpecSeqNo);
                    // danggae restarts at 0 for each group, so the limit of 1 applies per spec
                    // key.
                    danggae = 0;
                }

                if (nNotAbove2 == '1')
                {
                    if (
                         (tr_expert_special_fetch(task, "JS005", 'L', ref sSpecReferDetail) == 'Y')
                            || (tr_expert_special_fetch(task, "JS006", 'L', ref sSpecReferDetail) == 'Y')
                            || (tr_expert_special_fetch(task, "JS007", 'L', ref sSpecReferDetail) == 'Y')
                            || (tr_expert_special_fetch(task, "JS008", 'L', ref sSpecReferDetail) == 'Y')
                            || ((TrPublic.loginInfo.iUseGubun == 3) && (task.sItem.cDivTypeCd == "1"))
                        )
                    {
                        // Uses the same rounding rule as the 0218010001 check: RoundTrunc applies
                        // to the day quantity when JS005 to JS008 apply, or when use type 3 goes
                        // with division type "1".
                        danggae = danggae + (TrFuncs.RoundTrunc(task.sItem.fDdMqtyExecFreq) * task.sItem.lMdcnExecFreq);
                    }
                    else
                    {
                        danggae = danggae + (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq);
                    }

                    // The test runs after each addition, so with two tasks of 1 the first passes
                    // at total 1 and only the second, at total 2, is recorded. A task within the
                    // limit gets a message instead when tr_expert_junmoon_cnt returns -1, the use
                    // type is not 3, 5 or 6, iAllCheck is not 1 or 2, and sCheckDoctor is "Y".
                    if (danggae > 1)
                    {
                        // 직업재활치료의 급여는 치료횟수를 1회 초과하여 입력 할 수 없습니다. 
                        tr_expert_jrnae_jojung_insert(task, "02230101", "B", "X");
                    }
                    else if (tr_expert_junmoon_cnt(task, TrFuncs.StrToInt(CONST_STR_IMSANG), ref iTotalIpwonilsoo) == -1
                              && TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 5 && TrPublic.loginInfo.iUseGubun != 6
                              && TrPublic.loginInfo.iAllCheck != 1 && TrPublic.loginInfo.iAllCheck != 2 && sCheckDoctor == "Y")
                    {
                        // 진료인원 부족
                        tr_expert_jrnae_msg(task, "02230101", "X", '1');
                    }
                }
                else
                {
                    tr_expert_jrnae_jojung_insert(task, "02230102", "B", "X");
                }

                if (++nTask >= sPrmTaskArr.Length)
                    task = new S_TASK();
                else
                    task = sPrmTaskArr[nTask];

            } while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region [0240020001] 재활실급여및해당점수계산가능
        /// <summary>
        /// Returns at once when strRule_Exam_OK is "N"; otherwise reports each task on its own
        /// rather than by group total.
        /// </summary>
        private int tr_expert_check_0240020001(S_TASK[] sPrmTaskArr)
        {
            char cIsIpwon = 'N';
            char nNotAbove2 = 'N';
            S_TASK task;
            int nStaskIdx, nTask;
            string sCurrSpecKey = "".PadRight(5);

            if (strRule_Exam_OK == "N")
                return 0;

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            // strOpCode is built from element 0 before the optional sort, so it comes from
            // whichever task is first in the array as passed.
            string strOpCode = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002";

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            do
            {
                // Groups change only on the spec key; the rule number is tested only in the loop
                // condition, after the first task.
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, sCurrSpecKey, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sCurrSpecKey, task.sItem.cSpecSeqNo, 5);
                    nNotAbove2 = tr_Expert_ge_clause_cls(task.sItem.cSpecSeqNo);

                    // When nSangCnt is above 1, the inpatient lookup is skipped and the group
                    // counts as not inpatient.
                    if (nSangCnt > 1)
                    {
                        cIsIpwon = 'N';
                    }
                    else
                    {
                        cIsIpwon = tr_expert_sang_exists_check(task, strOpCode, "B", "X");
                    }
                }

                // Clause class '2' with a rounded day quantity above 1 gives the rule prefix plus
                // "02"; only when that does not hold does an inpatient group give the prefix plus
                // CONST_STR_PREC_01.
                if (nNotAbove2 == '2' && TrFuncs.RoundTrunc(task.sItem.fDdMqtyExecFreq) > 1)
                {
                    tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (cIsIpwon == 'Y')
                {
                    tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                // The walk breaks at the array end instead of taking a new S_TASK.
                if (++nTask >= sPrmTaskArr.Length)
                    break;

                task = sPrmTaskArr[nTask];

            } while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region [0240030001] 진료행위 사용가능
        /// <summary>
        /// For each spec-key group, reads the inpatient flag and a lookup result, then writes up to
        /// two messages for each task.
        /// </summary>
        private int tr_expert_check_0240030001(S_TASK[] sPrmTaskArr)
        {
            char cIsIpwon = 'N';
            double dResult = 0;
            S_TASK task;
            int nStaskIdx, nTask;

            string sCurrSpecKey = "".PadRight(5);

            if (strRule_Exam_OK == "N")
                return 0;

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            // Both codes are built from element 0 before the optional sort.
            string strOpCode = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002";
            string strJaehwal = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0002";

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            do
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, sCurrSpecKey, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sCurrSpecKey, task.sItem.cSpecSeqNo, 5);

                    // As in the previous check, nSangCnt above 1 turns the inpatient lookup off
                    // for the group.
                    if (nSangCnt > 1)
                    {
                        cIsIpwon = 'N';
                    }
                    else
                    {
                        cIsIpwon = tr_expert_sang_exists_check(task, strOpCode, "B", "X");
                    }

                    dResult = tr_expert_sunhaeng_exists(task, strJaehwal, "X", "Y");
                }

                // A lookup result of exactly 89 writes the prefix plus "05", and an inpatient
                // group writes the prefix plus "04"; a task that meets both gets both messages, in
                // that order.
                if (cIsIpwon == 'Y' || dResult == 89)
                {
                    if (dResult == 89)
                    {
                        tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "05", "N", '1');
                    }
                    if (cIsIpwon == 'Y')
                    {
                        tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "04", "N", '1');
                    }
                }

                if (++nTask >= sPrmTaskArr.Length)
                    break;

                task = sPrmTaskArr[nTask];

            } while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region [0240040001] 재활실급여및해당점수계산불가
        /// <summary>
        /// Reports the tasks of a group whose lookup returned 0; otherwise it reports tasks in
        /// clause class '2' whose rounded day quantity exceeds 1.
        /// </summary>
        private int tr_expert_check_0240040001(S_TASK[] sPrmTaskArr)
        {
            char cIsWonnae = 'N';
            // The starting value of 1 is replaced by a lookup result as soon as the first group
            // opens.
            double dResult = 1;
            S_TASK task;
            int nStaskIdx, nTask;

            string sCurrSpecKey = "".PadRight(5);

            if (strRule_Exam_OK == "N")
                return 0;

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            // This lookup code ends in "0001", unlike the "0002" codes of the two previous checks.
            string strOpCode = TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001";

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nStaskIdx = nTask = 0;
            task = sPrmTaskArr[nTask];

            do
            {
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, sCurrSpecKey, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sCurrSpecKey, task.sItem.cSpecSeqNo, 5);

                    // A result of 0 makes every task of the group report the prefix plus "02" with
                    // level '2', ahead of the quantity test.
                    dResult = tr_expert_sunhaeng_exists(task, strOpCode, "X", "Y");

                    // 수가분류형
                    cIsWonnae = tr_Expert_ge_clause_cls(task.sItem.cSpecSeqNo);
                }

                if (dResult == 0)
                {
                    tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "02", "N", '2');
                }
                else if (cIsWonnae == '2' && TrFuncs.RoundTrunc(task.sItem.fDdMqtyExecFreq) > 1 &&
                    TrFuncs.StrNCmp(task.cRuleNo, "02403300", 8) != 0)
                {
                    // Rules whose first eight characters are 02403300 are exempt from the
                    // rounded-quantity test.
                    tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                if (++nTask >= sPrmTaskArr.Length)
                    break;

                task = sPrmTaskArr[nTask];

            } while (TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
    }
}
