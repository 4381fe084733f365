/*
 * Two rule checks of the partial class clsBizCheckSpecial scan a sorted array of S_TASK entries
 * and act on them through the class's tr_expert_* helpers, which emit messages or write quantity
 * adjustment rows. Each check starts at index 0 and handles only the leading run of tasks whose
 * first 10 characters of cRuleNo match the shared field strRuleNum, so the sort call at its start
 * must group those tasks first. The first check makes two passes over that run. The first pass
 * tallies quantities, counts and per-group flags by division code. The second pass replays the run
 * and picks a message or caps a quantity, taking its branch from a 4-character result of
 * tr_expert_spl_chk. The second check walks the run once and flags tasks whose equipment check
 * returns negative, and both checks always return 0.
 */
using System;
using TankSecurity;
using BizMasterObject;
using clsReference;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region " Method "




        /// <summary>
        /// Its effect is entirely the messages and adjustment rows written through
        /// tr_expert_jrnae_msg, tr_expert_jrnae_msg_all and tr_expert_jrnae_jojung_insert. Element
        /// 0 is read below, so the array must hold at least one task.
        /// </summary>
        private int tr_expert_check_0213010001(S_TASK[] sPrmTaskArr)
        { /* 체크규칙 - 항리트말    ::              처치 4월 */
            // Holds four result slots copied from strHap after tr_expert_spl_chk. The second pass
            // tests slots 0 to 3 in that order for 'Y' and takes the first match, so slot 0
            // outranks the rest.
            char[] cHapReal = new char[4];
            string strHap = "";
            // Holds per-group results of tr_expert_imom_exist: slot 0 for B4810/C5181, 1 for
            // B4820/C5182, 2 for B4825/C5183/CY911/CY912, and 3 for every other code. Later tests
            // look for 'Y' or '1', and slots never written keep the space set below.
            char[] cImom = new char[4];
            // Set for each task in the first pass: 'Y' when any of the JS005 to JS008 special
            // fetches answers 'Y', or when the login use type is 3 and the item's cDivTypeCd is
            // "1".
            char isIntPrev = 'N';

            // The four f* totals sum fDdMqtyExecFreq times lMdcnExecFreq per code group over the
            // run. For example, items of 2 x 1 and 1 x 3 in the B4810 group give fSugaruleCount 5.
            double fSugaruleCount = 0;

            double fScheduleCount = 0;

            double fSpinalTapeCount = 0;

            double fEtcCount = 0;

            // The four n* counters count only those tasks of a group whose isIntPrev was 'Y'. A
            // nonzero counter makes the second pass emit 02130112 first in the branch that tests
            // it.
            int nSugaruleCount = 0;

            int nScheduleCount = 0;

            int nSpinalTapeCount = 0;

            int nEtcCount = 0;

            // Filled once from tr_expert_one_ibwon("ALL"). Any value above 0 is enough on its own
            // to reach message 02130113 in the B4810 and fallback branches.
            int nPrecSugCount = 0;
            //관내처방전

            string strSugaExist = "";

            // Each exist flag becomes "Y" when tr_expert_task_seq_count finds a code of its group,
            // and "X" when there is no ALL entry at all. The flags are passed as message arguments
            // and are paired with cImom slots 0 to 3 (suga, chuba, tape, schedule) in the 02130113
            // test.
            string strChubaexistence = "";

            string strScheduleExist = "";

            string strTapeExist = "";

            // Result of the ALL lookup, "Y" or "N". It gates the per-code lookups and is handed to
            // every adjustment insert and every message-all call.
            string strAllExist = "";


            // Running totals for the two capping branches: the first covers B4810/C5181 items and
            // the second covers fallback-branch items. Once a total reaches 1, later items in that
            // branch are zeroed.
            double strSugaScheduleCount = 0;
            double strSugaScheduleCount2 = 0;
            // Output buffer for tr_expert_special_fetch.
            string strData = "";
            // Last division code looked up, so that tr_expert_imom_exist runs only when a task's
            // code differs from it.
            string strDivCd = "";

            // Spaces mark slots not yet set, so neither the 'Y' test nor the '1' test matches
            // them.
            for (int i = 0; i < 4; i++)
            {
                cHapReal[i] = ' ';
                cImom[i] = ' ';
            }



            // Sort mode 3. Both passes below assume the strRuleNum tasks sit together from index
            // 0, since each pass stops at the first task with a different rule number.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 3); //3번째 정렬(항생제 구하기)
            // iT drives the first pass and ii drives the second, and both begin at 0.
            int iT = 0;
            int ii = 0;
            S_TASK sTask = sPrmTaskArr[iT];
            S_TASK sTask2 = sPrmTaskArr[ii];



            // Whole-task lookup for code ALL. Its answer decides whether the per-code lookups run
            // or all four flags become "X".
            if (tr_expert_task_seq_count(sPrmTaskArr, iT, "ALL", "A") == 'Y')
            { //검사처방 유무
                strAllExist = "Y";
            }
            else
            {
                strAllExist = "N";
            }
            //------------------------------------------------------- <처치>
            //상행단독검사확인시 제외코드 추가등록처리(B4820->C5182,B4810->C5181,B4825->C5183)
            if (strAllExist[0] == 'Y')
            {
                // Each code lookup can only raise a flag to "Y". The B and C variants of a group
                // share one flag, so finding either one is enough.
                if (tr_expert_task_seq_count(sPrmTaskArr, iT, "B4810", "A") == 'Y')
                {
                    strSugaExist = "Y";
                }
                if (tr_expert_task_seq_count(sPrmTaskArr, iT, "B4820", "A") == 'Y')
                {
                    strChubaexistence = "Y";
                }
                if (tr_expert_task_seq_count(sPrmTaskArr, iT, "B4840", "A") == 'Y')
                {
                    strScheduleExist = "Y";
                }
                if (tr_expert_task_seq_count(sPrmTaskArr, iT, "B4825", "A") == 'Y')
                {
                    strTapeExist = "Y";
                }
                if (tr_expert_task_seq_count(sPrmTaskArr, iT, "C5181", "A") == 'Y')
                {
                    strSugaExist = "Y";
                }
                if (tr_expert_task_seq_count(sPrmTaskArr, iT, "C5182", "A") == 'Y')
                {
                    strChubaexistence = "Y";
                }
                if (tr_expert_task_seq_count(sPrmTaskArr, iT, "C5183", "A") == 'Y')
                {
                    strTapeExist = "Y";
                }
                // Any one of the seven C...006 codes marks the schedule flag; these are the same
                // codes the passes treat as the B4840 group.
                if (tr_expert_task_seq_count(sPrmTaskArr, iT, "C5190006", "A") == 'Y' || tr_expert_task_seq_count(sPrmTaskArr, iT, "C5191006", "A") == 'Y' || tr_expert_task_seq_count(sPrmTaskArr, iT, "C5192006", "A") == 'Y' || tr_expert_task_seq_count(sPrmTaskArr, iT, "C5195006", "A") == 'Y' || tr_expert_task_seq_count(sPrmTaskArr, iT, "C5196006", "A") == 'Y' || tr_expert_task_seq_count(sPrmTaskArr, iT, "C5197006", "A") == 'Y' || tr_expert_task_seq_count(sPrmTaskArr, iT, "C5200006", "A") == 'Y')
                {
                    strScheduleExist = "Y";
                }
            }
            else
            {
                // Without an ALL entry the flags become "X", which fails every [0] == 'Y' test in
                // the 02130113 condition.
                strSugaExist = "X";
                strChubaexistence = "X";
                strScheduleExist = "X";
                strTapeExist = "X";
            }

            // The second pass starts at the same position as the first, index 0, because neither
            // index has moved yet.
            sTask2 = sTask;
            ii = iT;

            // strHap is seeded as "2" followed by three spaces before tr_expert_spl_chk may
            // rewrite it.
            cHapReal[0] = '2';
            strHap = new string(cHapReal);


            // Runs on the first task only, and the returned string picks the branch taken by the
            // second pass.
            tr_expert_spl_chk(sTask, "ALL", ref strHap);



            // Copies back at most 4 characters. If strHap comes back shorter, the remaining
            // cHapReal slots keep the '2' or spaces set earlier.
            for (int ix=0; ix<strHap.Length; ix++)
            {
                if (ix >= 4)
                {
                    break;
                }
                cHapReal[ix] = strHap[ix];
            }
            nPrecSugCount = tr_expert_one_ibwon("ALL");


            // First pass: tallies quantities and counts per code group and refreshes cImom,
            // stopping at the first task outside strRuleNum.
            while (true)
            {
                // Compares the first 10 characters of the task's rule number with the shared
                // strRuleNum.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }

                //특수선별급 제외 2013.12.20
                if (tr_expert_special_fetch(sTask, "JS005", Convert.ToChar("L"), ref strData) == 'Y' || tr_expert_special_fetch(sTask, "JS006", Convert.ToChar("L"), ref strData) == 'Y' || tr_expert_special_fetch(sTask, "JS007", Convert.ToChar("L"), ref strData) == 'Y' || tr_expert_special_fetch(sTask, "JS008", Convert.ToChar("L"), ref strData) == 'Y')
                {
                    isIntPrev = 'Y';
                }
                else if (TrPublic.loginInfo.iUseGubun ==3 && sTask.sItem.cDivTypeCd=="1")
                {
                    isIntPrev = 'Y';
                }
                else
                {
                    isIntPrev = 'N';
                }
                // Quantity is fDdMqtyExecFreq times lMdcnExecFreq. B4820/C5182 and any code
                // outside these four groups add to no total.
                if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "B4810", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5181", 5) == 0)
                {
                    fSugaruleCount = fSugaruleCount + (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                    //2013.12.20 임시 처치1 특수선별금 제외 로직 수정 => 초음파,예약진료 포함된 처방일 경우 
                    if (isIntPrev == 'Y')
                    {
                        // Counts items, not quantity. An item of 3 x 2 adds 6 to fSugaruleCount
                        // but only 1 to nSugaruleCount, and only when isIntPrev is 'Y'.
                        nSugaruleCount = nSugaruleCount + 1;
                    }
                    else
                    {
                        nSugaruleCount = nSugaruleCount + 0;
                    }
                }
                else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "B4840", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5190006", 8) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5191006", 8) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5192006", 8) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5195006", 8) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5196006", 8) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5197006", 8) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5200006", 8) == 0)
                {
                    fScheduleCount = fScheduleCount + (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                    //2013.12.20 임시 처치5 특수선별금 제외 로직 수정 => 초음파,예약진료 포함된 처방일 경우
                    if (isIntPrev == 'Y')
                    {
                        nScheduleCount = nScheduleCount + 1;
                    }
                    else
                    {
                        nScheduleCount = nScheduleCount + 0;
                    }
                }
                else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "B4825", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5183", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "CY911", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "CY912", 5) == 0)
                {
                    fSpinalTapeCount = fSpinalTapeCount + (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                    //2013.12.20 임시 처치3 특수선별금 제외 로직 수정
                    if (isIntPrev == 'Y')
                    {
                        nSpinalTapeCount = nSpinalTapeCount + 1;
                    }
                    else
                    {
                        nSpinalTapeCount = nSpinalTapeCount + 0;
                    }
                }
                //처치 4월 2013.06.20 //B4842,B4841
                else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "B4842", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "B4841", 5) == 0)
                {
                    fEtcCount = fEtcCount + (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                    //2013.12.20 임시 처치4 특수선별금 제외 로직 수정
                    if (isIntPrev == 'Y')
                    {
                        nEtcCount = nEtcCount + 1;
                    }
                    else
                    {
                        nEtcCount = nEtcCount + 0;
                    }
                }
                // When the code differs from strDivCd, strDivCd takes the first 5 characters of it
                // and the slot for the code's group is refreshed. A later task of the same group
                // overwrites that slot.
                if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, strDivCd, 10) != 0)
                { //구분코드
                    TrFuncs.StrNCpy(ref strDivCd, sTask.sItem.cDivCd, 5);
                    if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "B4810", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5181", 5) == 0)
                    {
                        // tr_expert_imom_exist receives the whole array, iT and the 5-character
                        // code. The second pass tests its character result for 'Y' or '1'.
                        cImom[0] = tr_expert_imom_exist(sPrmTaskArr, iT, strDivCd);
                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "B4820", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5182", 5) == 0)
                    {
                        cImom[1] = tr_expert_imom_exist(sPrmTaskArr, iT, strDivCd);
                    }
                    else if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "B4825", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "C5183", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "CY911", 5) == 0 || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "CY912", 5) == 0)
                    {
                        cImom[2] = tr_expert_imom_exist(sPrmTaskArr, iT, strDivCd);
                    }
                    else
                    {
                        // Every code outside the first three groups writes slot 3, including
                        // B4840, B4841 and B4842.
                        cImom[3] = tr_expert_imom_exist(sPrmTaskArr, iT, strDivCd);
                    }
                }



                // Past the end of the array a default S_TASK is used. The loop ends there only if
                // that task's rule number fails the comparison with strRuleNum.
                iT++;
                if (iT >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[iT];
                }
            }

            // Slots 0, 1 and 2 each require tr_expert_sunhaeng_exists to find their own
            // prerequisite rule before the tasks are walked. Slot 3 walks without that check, and
            // if no slot holds 'Y', 02130101 is emitted over all tasks.
            if (cHapReal[0] == 'Y')
            {
                // Prerequisite rule 0213010003. A zero result emits 02130108 with kind '2' over
                // all tasks from ii instead of running the per-task checks.
                if (tr_expert_sunhaeng_exists(sTask2, "0213010003", "ALL", "Y") != 0)
                {
                    // Walks the same run as the first pass, and reaching the end of the array
                    // breaks out of the loop.
                    while (TrFuncs.StrNCmp(sTask2.cRuleNo, strRuleNum, 10) == 0)
                    {
                        // In this branch, schedule-group items are tested against fEtcCount, the
                        // B4841/B4842 total, which must exceed 2.
                        if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4840", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5190006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5191006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5192006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5195006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5196006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5197006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5200006", 8) == 0)
                        {
                            if (fEtcCount > 2)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130104", strScheduleExist, '1');
                            }
                        }
                        else if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4810", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5181", 5) == 0)
                        {
                            // Acts only when the group total exceeds 1. For example, a single item
                            // of 1 x 1 gives 1 and draws nothing.
                            if (fSugaruleCount > 1)
                            {
                                // Flagged tasks take precedence: once any B4810/C5181 item had
                                // isIntPrev 'Y', every item of the group gets 02130112.
                                if (nSugaruleCount > 0)
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130112", strSugaExist, '1');
                                }
                                else if (cImom[0] == 'Y')
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130109", strSugaExist, '1');
                                }
                                else if (cImom[0] == '1' && strSugaExist[0] == 'Y' || cImom[1] == '1' && strChubaexistence[0] == 'Y' || cImom[2] == '1' && strTapeExist[0] == 'Y' || cImom[3] == '1' && strScheduleExist[0] == 'Y' || nPrecSugCount > 0)
                                {
                                    // The flag passed is "Y" when tr_expert_prec_sujin_count
                                    // answers 'Y' for this item's spec sequence number, and "X"
                                    // otherwise.
                                    tr_expert_jrnae_msg(sTask2, "02130113", tr_expert_prec_sujin_count(sTask2.sItem.cSpecSeqNo, "9999990101", "A") == 'Y' ? "Y" : "X", '1');
                                }
                                else
                                {
                                    //처치1  2013.12.20 임시 처치1 특수선별금 제외 로직 수정  
                                    if (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq > 1)
                                    {
                                        // Both factors are set, so the product is 1 however the
                                        // original quantity was split between them.
                                        sTask2.sItem.lMdcnExecFreq = 1;
                                        sTask2.sItem.fDdMqtyExecFreq = 1;
                                        tr_expert_jrnae_jojung_insert(sTask2, "02130101", "B", strAllExist);
                                    }
                                    else if (strSugaScheduleCount >= 1)
                                    {
                                        sTask2.sItem.lMdcnExecFreq = 0;
                                        sTask2.sItem.fDdMqtyExecFreq = 0;
                                        tr_expert_jrnae_jojung_insert(sTask2, "02130101", "B", strAllExist);
                                    }
                                    // Adds the quantity as it stands after any change, so zeroed
                                    // items add nothing to the total.
                                    strSugaScheduleCount += (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq);
                                }
                            }
                        }
                        else if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4825", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5183", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "CY911", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "CY912", 5) == 0)
                        {
                            // In this slot the 02130112 and 02130109 messages carry
                            // strChubaexistence, while the 02130114 message carries strTapeExist.
                            if (fSpinalTapeCount > 1)
                            {
                                if (nSpinalTapeCount > 0)
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130112", strChubaexistence, '1');
                                }
                                else if (cImom[2] == 'Y')
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130109", strChubaexistence, '1');
                                }
                                else
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130114", strTapeExist, '1');
                                }
                            }
                        }
                        else if (fScheduleCount > 1)
                        {
                            // If any schedule-group item was counted with isIntPrev 'Y', every
                            // fallback item emits 02130112.
                            if (nScheduleCount > 0)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130112", strChubaexistence, '1');
                            }
                            else if (cImom[1] == 'Y')
                            {
                                tr_expert_jrnae_msg(sTask2, "02130109", strChubaexistence, '1');
                            }
                            else if (cImom[0] == '1' && strSugaExist[0] == 'Y' || cImom[1] == '1' && strChubaexistence[0] == 'Y' || cImom[2] == '1' && strTapeExist[0] == 'Y' || cImom[3] == '1' && strScheduleExist[0] == 'Y' || nPrecSugCount > 0)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130113", tr_expert_prec_sujin_count(sTask2.sItem.cSpecSeqNo, "9999990101", "A") == 'Y' ? "Y" : "X", '1');
                            }
                            else
                            {
                                //처치5 2013.12.20 임시 처치5 특수선별금 제외 로직 수정
                                if (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq > 1)
                                {
                                    sTask2.sItem.lMdcnExecFreq = 1;
                                    sTask2.sItem.fDdMqtyExecFreq = 1;
                                    tr_expert_jrnae_jojung_insert(sTask2, "02130101", "B", strAllExist);
                                }
                                else if (strSugaScheduleCount2 >= 1)
                                {
                                    sTask2.sItem.lMdcnExecFreq = 0;
                                    sTask2.sItem.fDdMqtyExecFreq = 0;
                                    tr_expert_jrnae_jojung_insert(sTask2, "02130101", "B", strAllExist);
                                }
                                strSugaScheduleCount2 += (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq);
                            }
                        }


                        // Moves to the next task and stops at the array end; otherwise the while
                        // test stops at the first task of another rule.
                        ii++;
                        if (ii >= sPrmTaskArr.Length)
                        {
                            break;
                        }
                        sTask2 = sPrmTaskArr[ii];
                    }
                }
                else
                {
                    tr_expert_jrnae_msg_all(sPrmTaskArr, ii, "ALL", "ALL", "02130108", strAllExist, '2'); //처치10 2013.12.20 임시 해당사항 없음.
                }
            }
            else if (cHapReal[1] == 'Y')
            {
                // Prerequisite rule 0213010002. A zero result emits 02130107 over all tasks.
                if (tr_expert_sunhaeng_exists(sTask2, "0213010002", "ALL", "Y") != 0)
                {
                    while (TrFuncs.StrNCmp(sTask2.cRuleNo, strRuleNum, 10) == 0)
                    {
                        if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4840", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5190006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5191006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5192006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5195006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5196006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5197006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5200006", 8) == 0)
                        {
                            // Emitted unconditionally here, unlike the fEtcCount test in the slot
                            // 0 and slot 2 branches.
                            tr_expert_jrnae_msg(sTask2, "02130103", strScheduleExist, '1');
                        }
                        else if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4810", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5181", 5) == 0)
                        {
                            if (fSugaruleCount > 1)
                            {
                                if (nSugaruleCount > 0)
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130112", strSugaExist, '1');
                                }
                                else if (cImom[0] == 'Y')
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130110", strSugaExist, '1');
                                }
                                else if (cImom[0] == '1' && strSugaExist[0] == 'Y' || cImom[1] == '1' && strChubaexistence[0] == 'Y' || cImom[2] == '1' && strTapeExist[0] == 'Y' || cImom[3] == '1' && strScheduleExist[0] == 'Y' || nPrecSugCount > 0)
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130113", tr_expert_prec_sujin_count(sTask2.sItem.cSpecSeqNo, "9999990101", "A") == 'Y' ? "Y" : "X", '1');
                                }
                                else
                                {
                                    //처치1 2013.12.20 임시 처치1 특수선별금 제외 로직 수정 
                                    if (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq > 1)
                                    {
                                        sTask2.sItem.lMdcnExecFreq = 1;
                                        sTask2.sItem.fDdMqtyExecFreq = 1;
                                        tr_expert_jrnae_jojung_insert(sTask2, "02130102", "B", strAllExist);
                                    }
                                    else if (strSugaScheduleCount >= 1)
                                    {
                                        sTask2.sItem.lMdcnExecFreq = 0;
                                        sTask2.sItem.fDdMqtyExecFreq = 0;
                                        tr_expert_jrnae_jojung_insert(sTask2, "02130102", "B", strAllExist);
                                    }
                                    strSugaScheduleCount += (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq);
                                }
                            }
                        }
                        else if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4825", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5183", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "CY911", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "CY912", 5) == 0)
                        {
                            // Here all three messages carry strTapeExist.
                            if (fSpinalTapeCount > 1)
                            {
                                if (nSpinalTapeCount > 0)
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130112", strTapeExist, '1');
                                }
                                else if (cImom[2] == 'Y')
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130110", strTapeExist, '1');
                                }
                                else
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130114", strTapeExist, '1');
                                }
                            }
                        }
                        else if (fScheduleCount > 1)
                        {
                            if (nScheduleCount > 0)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130112", strChubaexistence, '1');
                            }
                            else if (cImom[1] == 'Y')
                            {
                                tr_expert_jrnae_msg(sTask2, "02130110", strChubaexistence, '1');
                            }
                            else if (cImom[0] == '1' && strSugaExist[0] == 'Y' || cImom[1] == '1' && strChubaexistence[0] == 'Y' || cImom[2] == '1' && strTapeExist[0] == 'Y' || cImom[3] == '1' && strScheduleExist[0] == 'Y' || nPrecSugCount > 0)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130113", tr_expert_prec_sujin_count(sTask2.sItem.cSpecSeqNo, "9999990101", "A") == 'Y' ? "Y" : "X", '1');
                            }
                            else
                            {
                                //처치5 2013.12.20 임시 처치5 특수선별금 제외 로직 수정
                                if (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq > 1)
                                {
                                    sTask2.sItem.lMdcnExecFreq = 1;
                                    sTask2.sItem.fDdMqtyExecFreq = 1;
                                    tr_expert_jrnae_jojung_insert(sTask2, "02130102", "B", strAllExist);
                                }
                                else if (strSugaScheduleCount2 >= 1)
                                {
                                    sTask2.sItem.lMdcnExecFreq = 0;
                                    sTask2.sItem.fDdMqtyExecFreq = 0;
                                    tr_expert_jrnae_jojung_insert(sTask2, "02130102", "B", strAllExist);
                                }
                                strSugaScheduleCount2 += (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq);
                            }
                        }
                        ii++;
                        if (ii >= sPrmTaskArr.Length)
                        {
                            break;
                        }
                        sTask2 = sPrmTaskArr[ii];
                    }
                }
                else
                {
                    tr_expert_jrnae_msg_all(sPrmTaskArr, ii, "ALL", "ALL", "02130107", strAllExist, '2'); //처치9 2013.12.20 임시 해당사항 없음.
                }
            }
            else if (cHapReal[2] == 'Y')
            {
                if (tr_expert_sunhaeng_exists(sTask2, "0213010001", "ALL", "Y") != 0)
                {
                    while (TrFuncs.StrNCmp(sTask2.cRuleNo, strRuleNum, 10) == 0)
                    {
                        if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4840", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5190006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5191006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5192006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5195006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5196006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5197006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5200006", 8) == 0)
                        {
                            // Same fEtcCount threshold as slot 0: more than 2 across B4841/B4842
                            // items.
                            if (fEtcCount > 2)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130104", strScheduleExist, '1');
                            }
                        }
                        else if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4810", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5181", 5) == 0)
                        {
                            if (fSugaruleCount > 1)
                            {
                                if (nSugaruleCount > 0)
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130112", strSugaExist, '1');
                                }
                                else if (cImom[0] == 'Y')
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130109", strSugaExist, '1');
                                }
                                else if (cImom[0] == '1' && strSugaExist[0] == 'Y' || cImom[1] == '1' && strChubaexistence[0] == 'Y' || cImom[2] == '1' && strTapeExist[0] == 'Y' || cImom[3] == '1' && strScheduleExist[0] == 'Y' || nPrecSugCount > 0)
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130113", tr_expert_prec_sujin_count(sTask2.sItem.cSpecSeqNo, "9999990101", "A") == 'Y' ? "Y" : "X", '1');
                                }
                                else
                                {
                                    //처치1 2013.12.20 임시 처치1 특수선별금 제외 로직 수정 
                                    if (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq > 1)
                                    {
                                        sTask2.sItem.lMdcnExecFreq = 1;
                                        sTask2.sItem.fDdMqtyExecFreq = 1;
                                        tr_expert_jrnae_jojung_insert(sTask2, "02130101", "B", strAllExist);
                                    }
                                    else if (strSugaScheduleCount >= 1)
                                    {
                                        sTask2.sItem.lMdcnExecFreq = 0;
                                        sTask2.sItem.fDdMqtyExecFreq = 0;
                                        tr_expert_jrnae_jojung_insert(sTask2, "02130101", "B", strAllExist);
                                    }
                                    strSugaScheduleCount += (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq);
                                }
                            }
                        }
                        else if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4825", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5183", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "CY911", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "CY912", 5) == 0)
                        {
                            if (fSpinalTapeCount > 1)
                            {
                                if (nSpinalTapeCount > 0)
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130112", strTapeExist, '1');
                                }
                                else if (cImom[2] == 'Y')
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130109", strTapeExist, '1');
                                }
                                else
                                {
                                    tr_expert_jrnae_msg(sTask2, "02130114", strTapeExist, '1');
                                }
                            }
                        }
                        else if (fScheduleCount > 1)
                        {
                            if (nScheduleCount > 0)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130112", strChubaexistence, '1');
                            }
                            else if (cImom[1] == 'Y')
                            {
                                tr_expert_jrnae_msg(sTask2, "02130109", strChubaexistence, '1');
                            }
                            else if (cImom[0] == '1' && strSugaExist[0] == 'Y' || cImom[1] == '1' && strChubaexistence[0] == 'Y' || cImom[2] == '1' && strTapeExist[0] == 'Y' || cImom[3] == '1' && strScheduleExist[0] == 'Y' || nPrecSugCount > 0)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130113", tr_expert_prec_sujin_count(sTask2.sItem.cSpecSeqNo, "9999990101", "A") == 'Y' ? "Y" : "X", '1');
                            }
                            else
                            {
                                //처치5 2013.12.20 임시 처치5 특수선별금 제외 로직 수정
                                if (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq > 1)
                                {
                                    sTask2.sItem.lMdcnExecFreq = 1;
                                    sTask2.sItem.fDdMqtyExecFreq = 1;
                                    tr_expert_jrnae_jojung_insert(sTask2, "02130101", "B", strAllExist);
                                }
                                else if (strSugaScheduleCount2 >= 1)
                                {
                                    sTask2.sItem.lMdcnExecFreq = 0;
                                    sTask2.sItem.fDdMqtyExecFreq = 0;
                                    tr_expert_jrnae_jojung_insert(sTask2, "02130101", "B", strAllExist);
                                }
                                strSugaScheduleCount2 += (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq);
                            }
                        }
                        ii++;
                        if (ii >= sPrmTaskArr.Length)
                        {
                            break;
                        }
                        sTask2 = sPrmTaskArr[ii];
                    }
                }
                else
                {
                    tr_expert_jrnae_msg_all(sPrmTaskArr, ii, "ALL", "ALL", "02130106", strAllExist, '2'); //처치8 2013.12.20 임시 해당사항 없음.
                }
            }
            else if (cHapReal[3] == 'Y')
            { ///처치 반코드 증명 -----------------
                while (TrFuncs.StrNCmp(sTask2.cRuleNo, strRuleNum, 10) == 0)
                {
                    if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4840", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5190006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5191006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5192006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5195006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5196006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5197006", 8) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5200006", 8) == 0)
                    {
                        tr_expert_jrnae_msg(sTask2, "02130103", strScheduleExist, '1');
                    }
                    else if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4810", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5181", 5) == 0)
                    {
                        if (fSugaruleCount > 1)
                        {
                            if (nSugaruleCount > 0)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130112", strSugaExist, '1');
                            }
                            else if (cImom[0] == 'Y')
                            {
                                tr_expert_jrnae_msg(sTask2, "02130110", strSugaExist, '1');
                            }
                            else if (cImom[0] == '1' && strSugaExist[0] == 'Y' || cImom[1] == '1' && strChubaexistence[0] == 'Y' || cImom[2] == '1' && strTapeExist[0] == 'Y' || cImom[3] == '1' && strScheduleExist[0] == 'Y' || nPrecSugCount > 0)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130113", tr_expert_prec_sujin_count(sTask2.sItem.cSpecSeqNo, "9999990101", "A") == 'Y' ? "Y" : "X", '1');
                            }
                            else
                            {
                                //처치1 2013.12.20 임시 처치1 특수선별금 제외 로직 수정 
                                if (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq > 1)
                                {
                                    sTask2.sItem.lMdcnExecFreq = 1;
                                    sTask2.sItem.fDdMqtyExecFreq = 1;
                                    tr_expert_jrnae_jojung_insert(sTask2, "02130102", "B", strAllExist);
                                }
                                else if (strSugaScheduleCount >= 1)
                                {
                                    sTask2.sItem.lMdcnExecFreq = 0;
                                    sTask2.sItem.fDdMqtyExecFreq = 0;
                                    tr_expert_jrnae_jojung_insert(sTask2, "02130102", "B", strAllExist);
                                }
                                strSugaScheduleCount += (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq);
                            }
                        }
                    }
                    else if (TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "B4825", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "C5183", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "CY911", 5) == 0 || TrFuncs.StrNCmp(sTask2.sItem.cDivCd, "CY912", 5) == 0)
                    {
                        if (fSpinalTapeCount > 1)
                        {
                            if (nSpinalTapeCount > 0)
                            {
                                tr_expert_jrnae_msg(sTask2, "02130112", strTapeExist, '1');
                            }
                            else if (cImom[2] == 'Y')
                            {
                                tr_expert_jrnae_msg(sTask2, "02130110", strTapeExist, '1');
                            }
                            else
                            {
                                tr_expert_jrnae_msg(sTask2, "02130114", strTapeExist, '1');
                            }
                        }
                    }
                    else if (fScheduleCount > 1)
                    {
                        if (nScheduleCount > 0)
                        {
                            tr_expert_jrnae_msg(sTask2, "02130112", strChubaexistence, '1');
                        }
                        else if (cImom[1] == 'Y')
                        {
                            tr_expert_jrnae_msg(sTask2, "02130110", strChubaexistence, '1');
                        }
                        else if (cImom[0] == '1' && strSugaExist[0] == 'Y' || cImom[1] == '1' && strChubaexistence[0] == 'Y' || cImom[2] == '1' && strTapeExist[0] == 'Y' || cImom[3] == '1' && strScheduleExist[0] == 'Y' || nPrecSugCount > 0)
                        {
                            tr_expert_jrnae_msg(sTask2, "02130113", tr_expert_prec_sujin_count(sTask2.sItem.cSpecSeqNo, "9999990101", "A") == 'Y' ? "Y" : "X", '1');
                        }
                        else
                        {
                            //처치5 2013.12.20 임시 처치5 특수선별금 제외 로직 수정
                            if (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq > 1)
                            {
                                sTask2.sItem.lMdcnExecFreq = 1;
                                sTask2.sItem.fDdMqtyExecFreq = 1;
                                tr_expert_jrnae_jojung_insert(sTask2, "02130102", "B", strAllExist);
                            }
                            else if (strSugaScheduleCount2 >= 1)
                            {
                                sTask2.sItem.lMdcnExecFreq = 0;
                                sTask2.sItem.fDdMqtyExecFreq = 0;
                                tr_expert_jrnae_jojung_insert(sTask2, "02130102", "B", strAllExist);
                            }
                            strSugaScheduleCount2 += (sTask2.sItem.lMdcnExecFreq * sTask2.sItem.fDdMqtyExecFreq);
                        }
                    }
                    ii++;
                    if (ii >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sTask2 = sPrmTaskArr[ii];
                }
            }
            else
            { //확인코드
                // Reached when no slot holds 'Y'. It passes kind '1', while the
                // prerequisite-missing cases pass '2'.
                tr_expert_jrnae_msg_all(sPrmTaskArr, ii, "ALL", "ALL", "02130101", strAllExist, '1'); //처치2 2013.12.20 임시 해당사항 없음.
            }


            // The outcome lives only in the messages and adjustment rows written above.
            return (0);

        }

        /// <summary>
        /// Flags each task of the current rule whose equipment check returns negative with message
        /// 02160101 and flag "X", unless its JS005 fetch and division code exempt it, and returns
        /// 0.
        /// </summary>
        private int tr_expert_check_0216010001(S_TASK[] sPrmTaskArr)
        { /* 체크규칙 - 처치 3 월( 관리료 - 장비) */
            int n1;
            int nChk;
            // Sorts with mode 1 only when the shared cIsSort field is 'Y'; otherwise the tasks are
            // used in the caller's order.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1); //1번째 정렬
            }
            // Requires at least one task. Because this is a do-while, the first task is processed
            // before any rule-number test.
            S_TASK sTask = sPrmTaskArr[0];

            int i = 0;
            do
            {
                // Skips tasks whose quantity product is zero or negative, and does nothing at all
                // unless the shared sCheckEquip is "Y".
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0 && sCheckEquip == "Y")
                {
                    //장비 및 재료 처방여부(RTN -'-1')
                    n1 = tr_expert_adm_eqp_chk(sTask);
                    // Only a negative result from tr_expert_adm_eqp_chk leads on; zero or positive
                    // results report nothing.
                    if (n1 < 0)
                    {
                        //주사실 제외 수가코드 로직에 반영
                        if (tr_expert_special_fetch(sTask.sItem.cSpecSeqNo, 0, "JS005", "", true) != 'Y')
                        {
                            // nChk is -1 unless this item's JS005 special fetch answers 'Y'.
                            nChk = -1;
                        }
                        else
                        {
                            nChk = 1;
                        }

                        // Without JS005 every such task is flagged. With it, only codes outside
                        // the B, C and D families, plus C codes whose second character is '8', are
                        // flagged: "C5181" passes silently, while a code starting "C8" or "M"
                        // draws 02160101.
                        if (nChk < 0)
                        {
                            tr_expert_jrnae_msg(sTask, "02160101", "X", '1');
                        }
                        else if (sTask.sItem.cDivCd[0] != 'B')
                        {
                            // cDivCd[1] is read only when the first character is 'C', because ||
                            // short-circuits.
                            if (sTask.sItem.cDivCd[0] != 'C' || sTask.sItem.cDivCd[1] == '8')
                            {
                                if (sTask.sItem.cDivCd[0] != 'D')
                                {
                                    tr_expert_jrnae_msg(sTask, "02160101", "X", '1');
                                }
                            }
                        }
                    }
                }
                // Past the end of the array a default S_TASK is used. The loop stops there only if
                // its rule number fails the comparison with strRuleNum.
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[i];
                }
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return (0); //체크성공
        }


        #endregion

    }
}
