/*
 * Rule checks that walk a task array whose leading tasks share the rule number held in strRuleNum,
 * deciding for each task whether to record a cut or raise a message. Most methods first sort the
 * array in place through tr_expert_process_sort when the class flag cIsSort is 'Y'. They then walk
 * from index 0 and stop at the array end or at the first task whose ten-character rule number
 * differs from strRuleNum. Results from tr_expert_sang_exists_check, prior-claim lookups, age and
 * similar values are fetched only when the five-character spec key (in some methods also the rule
 * number) changes, and running counters are reset there. A cut goes through
 * tr_expert_jrnae_jojung_insert with "B" and a message through tr_expert_jrnae_msg, each with a
 * code built from the six-character rule prefix plus a two-character suffix; every method returns
 * 0.
 */
using System;
using System.Collections;

namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// 특수한 케이스를 위한 규칙 체크
    /// </summary>
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// 4439010001.어린이 놀이치료
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4439010001(S_TASK[] sPrmTaskArr)
        {
            // strSpecCd and strRuleNo hold the key of the group last looked up; starting them as
            // blanks makes the first task whose key differs from blanks trigger the lookups.
            string strSpecCd = "".PadRight(5);
            string strRuleNo = "".PadRight(10);
            S_TASK sTask;
            char cSangExists = 'N';
            int nPatAge = 0;
            string strFromDate = string.Empty;
            int i = 0;

            sTask = sPrmTaskArr[i];
            // tr_expert_process_sort receives the shared nTaskCnt by ref, so that count may be
            // updated before the walk begins.
            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // The first task is read again after the optional sort, because the sort may reorder
            // sPrmTaskArr in place.
            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {

                // 구 버전에서 seq에 해당하던 것
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0 ||
                     TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNo, 10) != 0)
                {
                    // The keys are stored before the lookups so later tasks of the same spec and
                    // rule number skip them and reuse the results.
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strRuleNo, sTask.cRuleNo, 10);

                    // The code checked here joins the six-character prefix, the literal "00" and a
                    // two-character piece RMidX takes from the trimmed rule number, unlike the
                    // fixed "0001" suffix the other methods use.
                    cSangExists = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");

                    // Age and from-date are fetched once per group and reused for each task in it.
                    nPatAge = (int)tr_Expert_gc_get_age(sTask);
                    strFromDate = tr_Expert_ge_get_from_end_date(sTask.sItem);
                }

                // When the check is not 'Y', the cut code is the prefix plus the same RMidX piece,
                // without the "00".
                if (cSangExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "B", "X");
                }
                else if (nPatAge < 4 && TrFuncs.StrNCmp(strFromDate, "20130701", 8) >= 0)
                {
                    // Otherwise a message is raised only for patients under 4 whose from-date,
                    // compared by its first eight characters as text, is not before the literal
                    // cut-off; all other tasks pass with no record.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }


                i++;

                // The index check comes before reading the next task, so a group running to the
                // array end stops without indexing past it; otherwise the loop continues only
                // while the next rule number matches strRuleNum.
                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /// <summary>
        /// 4439020001.혀운동치료
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4439020001(S_TASK[] sPrmTaskArr)
        {
            // This check does not call tr_expert_process_sort, so it walks sPrmTaskArr in the
            // order it was given.
            char cSangExists = 'N', cSunhaengExists = 'N';
            S_TASK sTask;
            int i;
            int nBongWeight = 0;
            double dQty = 0.0f, dRep = 0.0f;
            // The group key here is the spec key alone; PadLeft(5) yields five blanks just as
            // PadRight does.
            string strSpecCd = "".PadLeft(5);
            // Padded to 13 characters, but only the first eight are copied and compared.
            string strMprscGrantNoCd = "".PadRight(13);
            string strFromDate = string.Empty;
            string strEndDate = string.Empty;


            i = 0;
            sTask = sPrmTaskArr[i];


            do
            {
                // 구 버전에서 Seq에 해당하던 것
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    cSangExists = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSunhaengExists = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    // nBongWeight is 2 when the "JT001" fetch returns "Y" and 1 otherwise, and
                    // multiplies the count tested below; for example dRep 6 with weight 2 gives
                    // 12, over the middle limit of 10.
                    nBongWeight = tr_expert_special_fetch(sTask, 'I', "JT001", "B", true).Equals("Y") ? 2 : 1;

                    // Fills strFromDate and strEndDate by ref; only strFromDate is read by the
                    // period tests.
                    tr_Expert_ge_get_from_end_date(sTask.sItem, ref strFromDate, ref strEndDate);
                    dRep = 0;
                }

                //필터링 추가('2007-02-19')
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, strMprscGrantNoCd, 8) != 0)
                {
                    // dQty is refreshed when the first eight characters of cMprscGrantNo change,
                    // independently of the spec group, so a spec change alone does not reset it.
                    TrFuncs.StrNCpy(ref strMprscGrantNoCd, sTask.sItem.cMprscGrantNo, 8);

                    dQty = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "D");
                }


                // dRep is reset when the spec changes, so repetitions accumulate over the tasks
                // of one spec; for example 2 per day over 3 days adds 6.
                dRep += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;

                // Branch order sets priority: missing both checks comes first, then the period
                // limits, then a positive dQty, and only then the messages.
                if (cSangExists != 'Y' && cSunhaengExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (dRep * nBongWeight > 5 && TrFuncs.StrNCmp(strFromDate, "20130101", 8) < 0)  //2012년 12월 까지  5회 넘으면 삭감
                {
                    // Each period has its own limit on the weighted count, chosen by comparing the
                    // first eight characters of strFromDate with the literal boundaries as text; a
                    // weighted count of 12 is cut in the middle period (over 10) but not in the
                    // latest one (limit 14).
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (dRep * nBongWeight > 10 && TrFuncs.StrNCmp(strFromDate, "20130101", 8) >= 0 && TrFuncs.StrNCmp(strFromDate, "20141030", 8) <= 0) //2013년 1월~2014년 10월 30일까지  10회 넘으면 삭감
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (dRep * nBongWeight > 14 && TrFuncs.StrNCmp(strFromDate, "20141101", 8) >= 0) //2014년 11월부터  14회 넘으면 삭감
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (dQty > 0)
                {
                    // Reached only when no period limit applied; any positive result from the
                    // "0001" prior lookup cuts with suffix "03".
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (cSunhaengExists == 'Y')
                {
                    // With the count inside its limit, a 'Y' from the "0002" check gives message
                    // "02", and otherwise the CONST_STR_PREC_01 message is raised.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }


                i++;

                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];


            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 4439030001.인지치료
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4439030001(S_TASK[] sPrmTaskArr)
        {
            string strSpecCd = "".PadRight(5);
            string strRuleNo = "".PadRight(10);
            S_TASK sTask;
            int i;
            // One flag per checked code "0001" to "0003", refreshed when the spec key or the rule
            // number changes.
            char c_exists1 = 'N', c_exists2 = 'N', c_exists3 = 'N';      //불린 값 확인 필드

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0 ||
               TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strRuleNo, sTask.cRuleNo, 10);


                    c_exists1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    c_exists2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    c_exists3 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                }

                // The task is cut only when none of the three checks returns 'Y'.
                if (c_exists1 != 'Y' && c_exists2 != 'Y' && c_exists3 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (c_exists1 == 'Y')
                {
                    // Otherwise the first flag that is 'Y', in the order 1, 2, 3, picks the
                    // message suffix, so a task matching several gets only the lowest.
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (c_exists2 == 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (c_exists3 == 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "N", '1');
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 4439050001.이학요법(물리치료) 소아인 경우
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4439050001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists = 'N';
            S_TASK sTask;
            int i;
            string strSpecCd = "".PadRight(5);
            string strRuleNo = "".PadRight(10);
            int nAge = 0;


            i = 0;
            sTask = sPrmTaskArr[i];


            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }


            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                // 구양식에서 Seq에 해당하던 것
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strRuleNo, sTask.cRuleNo, 10);

                    cSangExists = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    // The age is recomputed per group from that statement's patient record.
                    nAge = tr_Expert_gc_get_age(sTask);           //환자나이
                }

                // Tasks without a 'Y' from the check get neither a cut nor a message.
                if (cSangExists == 'Y')
                {
                    // Ages below 15 or above CONST_LEN_HWAKIN are cut; both bounds belong to the
                    // allowed range, so age 15 passes.
                    if (nAge < 15 || nAge > CONST_LEN_HWAKIN)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 1)
                    {
                        // Within the allowed ages, a daily quantity times execution days above 1
                        // (for example 1 × 2 = 2) raises message "02"; a product of exactly 1
                        // falls to the CONST_STR_PREC_01 message.
                        tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                    }
                    else
                    {
                        tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 4439060001.소아 발달장애 재활 치료수가 예외인정 청구항목
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4439060001(S_TASK[] sPrmTaskArr)
        {
            string strSpecCd = "".PadRight(5);
            string strRuleNo = "".PadRight(10);
            S_TASK sTask;
            int i;
            // gv_check_011 holds the "0001" check result and gv_check_021 the class value
            // tr_Expert_ge_clause_cls returns for the spec.
            char gv_check_011, gv_check_021;
            double gv_Unit_Qty = 0.0f;

            gv_check_011 = gv_check_021 = 'N';

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0 ||
               TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strRuleNo, sTask.cRuleNo, 10);


                    gv_check_011 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    gv_check_021 = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    gv_Unit_Qty = 0;
                }

                // gv_Unit_Qty counts executions of the current spec, so the limit of 28 applies
                // to each spec's running total.
                gv_Unit_Qty += sTask.sItem.lMdcnExecFreq;                          //'보조항목 회   




                // Priority: a failing check comes first, then admission type "2", then the running
                // limit; only a task passing all three gets the CONST_STR_PREC_01 message.
                if (gv_check_011 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (sTask.sItem.cPrscAdmType == "2")
                { //external 2009-05-29
                    // Admission type "2" is cut with "02" whatever the running total is.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");

                }
                else if (gv_check_021 == '2' && gv_Unit_Qty > 28)
                {
                    // The limit applies only when the class value is '2'; tasks of 20 and 10 days
                    // give 30, so the second task is cut with "03", as is every later task of that
                    // spec while the total stays above 28.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");

                }
                else
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

                }



                i++;

                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;

        }

        /// <summary>
        /// 4439070001.정신질환자 내원일수 관리
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4439070001(S_TASK[] sPrmTaskArr)
        {
            // This check judges a spec group as a whole once the group has ended; cSangCount
            // starts at 'Y' and dSunCount at 0, so the evaluation triggered by the very first task
            // records nothing.
            char cSangCount = 'Y'; //상병수
            double dSunCount = 0;
            S_TASK sTask;
            int i;
            string RuleSpec_cd = "".PadRight(5);
            // iInOut_Count is the day count tr_Expert_ge_inoutday gives for the current spec, and
            // k is the index of the group's first task.
            int iInOut_Count = 0;
            int k;
            string cla_sec1;//삭감주석내용1
            string cla_sec2;//삭감주석내용2


            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // Both cut codes are built once, from the first task after sorting.
            k = i = 0;
            sTask = sPrmTaskArr[i];
            cla_sec1 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            cla_sec2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";

            do
            {
                // A group ends when the task's rule number leaves strRuleNum or its spec key
                // differs from RuleSpec_cd; the finished group is judged before its state is
                // replaced.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, RuleSpec_cd, 5) != 0)
                {

                    // A non-'Y' check passes the finished group's start index k and its spec key
                    // to tr_expert_jrnae_apit_rtn with "ALL" and cla_sec1; only otherwise is the
                    // day test tried.
                    if (cSangCount != 'Y')
                    {//주상병1
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, k, RuleSpec_cd, "ALL", "A", 0, cla_sec1, "B", "X");
                    }
                    else if (dSunCount > iInOut_Count)
                    { //내원일수
                        // A count above the spec's day count is cut with cla_sec2; for example a
                        // prior count of 3 plus tasks of 2 and 2 days gives 7, which exceeds 5.
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, k, RuleSpec_cd, "ALL", "A", 0, cla_sec2, "B", "X");
                    }

                    // A change of rule number ends the walk, but only after the last group has
                    // been judged above.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // New group: k records its first index, RuleSpec_cd its spec key, and the day
                    // count, check and prior count are fetched for it.
                    dSunCount = 0;
                    k = i;
                    TrFuncs.StrNCpy(ref RuleSpec_cd, sTask.sItem.cSpecSeqNo, 5);
                    iInOut_Count = (int)tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                    cSangCount = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    dSunCount = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "T");

                }

                // Days are added only for tasks with a positive daily quantity times days and only
                // while dSunCount is nonzero, so a group whose prior lookup returns 0 never
                // accumulates and is never cut by the day test.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0 && dSunCount != 0)
                {
                    dSunCount += (int)sTask.sItem.lMdcnExecFreq;
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    // After the last task a new S_TASK is examined instead, and the loop can end
                    // only through the break in the group-change block.
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[i];
                }

            } while (true);

            return 0;
        }

        /// <summary>
        /// 4617000001.신경병조사지도료-입원/외래 동시 불가
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4617000001(S_TASK[] sPrmTaskArr)
        {
            string strSpecCd = "".PadRight(5);
            S_TASK sTask;
            int i;
            char gv_check_011;

            gv_check_011 = 'N';

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    // The check runs once per spec key; tasks of a spec with a non-'Y' result are
                    // cut with CONST_STR_PREC_01, and all others get the message with the same
                    // code.
                    gv_check_011 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                if (gv_check_011 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }


                i++;

                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 4232010001.신경가소성 시기경과
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4232010001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists1 = 'N', cSangExists2 = 'N';
            S_TASK sTask;
            int i;
            double dRepTreat1 = 0, dRepTreat2 = 0;
            long nRepTreat = 0;
            string strSpecCd = "".PadRight(5);

            string strRuleCls02 = string.Empty, strRuleCls03 = string.Empty, strRuleCls04 = string.Empty, strRuleCls05 = string.Empty;
            int  iLimit = 0;


            i = 0;
            sTask = sPrmTaskArr[i];

            // The four cut codes are built from the task at index 0 before any sort and are reused
            // for every task.
            strRuleCls02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            strRuleCls03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            strRuleCls04 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04";
            strRuleCls05 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05";


            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    cSangExists1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");       // '목표상병 1
                    cSangExists2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");       //'목표상병 2
                    tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");       //'목표상병 3

                    // dRepTreat1 and dRepTreat2 are the prior-claim results for "0001" and "0002";
                    // only whether they are zero or positive is tested.
                    dRepTreat1 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dRepTreat2 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                    nRepTreat = 0;
                }

                // nRepTreat is reset when the spec changes, so the limits of 5 and 14 apply to
                // the running total of each spec.
                nRepTreat += sTask.sItem.lMdcnExecFreq;

                // iLimit is 0 for item codes other than the two listed.
                switch (sTask.sItem.cMainCompnCd)
                {
                    case "222802BIJ":
                        iLimit = 100;
                        break;
                    case "222804BIJ":
                        iLimit = 50;
                        break;
                    default:
                        iLimit = 0;
                        break;
                }

                // Without a 'Y' from the first check and without any prior "0001" claim, the task
                // is cut with "04" before any count test.
                if (cSangExists1 != 'Y' && dRepTreat1 == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, strRuleCls04, "B", "X");
                }
                else if (dRepTreat2 > 0 && nRepTreat > 14)
                {
                    // A prior "0002" claim allows up to 14 execution days in the spec; a running
                    // total of 15 is cut with "05".
                    tr_expert_jrnae_jojung_insert(sTask, strRuleCls05, "B", "X");
                }
                else if (cSangExists2 == 'Y')
                {
                    // With the second check 'Y' the tighter limit of 5 applies, then the daily
                    // quantity times iLimit test; 222802BIJ at daily quantity 5 gives 500, over
                    // 400, while codes with iLimit 0 never reach it.
                    if (nRepTreat > 5)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, strRuleCls02, "B", "X");
                    }
                    else if ((sTask.sItem.fDdMqtyExecFreq * iLimit) > 400)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, strRuleCls03, "B", "X");
                    }
                    else if (cSangExists1 != 'Y' && dRepTreat2 > 0)
                    {
                        // This "04" message with "X" is raised only when no cut applied, the first
                        // check is not 'Y' and a prior "0002" claim exists; the same test is
                        // repeated below for tasks without the second check.
                        tr_expert_jrnae_msg(sTask, strRuleCls04, "X", '1');
                    }
                }
                else if (cSangExists1 != 'Y' && dRepTreat2 > 0)
                {
                    tr_expert_jrnae_msg(sTask, strRuleCls04, "X", '1');
                }


                i++;

                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;

        }

        /// <summary>
        /// 4232020001.통합적 신경재활 치료지속여부 삭감
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4232020001(S_TASK[] sPrmTaskArr)
        {
            // Three check results for "0001" to "0003" and one prior-claim result are kept per
            // spec, while nRepTreat sums execution days within it.
            char cSangExists1 = 'N', cSangExists2 = 'N', cSangExists3 = 'N';
            S_TASK sTask;
            int j;
            long nRepTreat = 0;
            string strSpecCd = "".PadRight(5);

            string strRuleCls01, strRuleCls02, strRuleCls03, strRuleCls04, strRuleCls05;
            double dRepTreat = 0;

            j = 0;
            sTask = sPrmTaskArr[j];

            strRuleCls01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            strRuleCls02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            strRuleCls03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            strRuleCls04 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04";
            strRuleCls05 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = 0;
            sTask = sPrmTaskArr[j];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    // The total is reset before the new spec key is stored, so each spec starts
                    // counting from 0.
                    nRepTreat = 0;
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    cSangExists1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSangExists2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cSangExists3 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");

                    dRepTreat = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");

                }

                nRepTreat += sTask.sItem.lMdcnExecFreq;

                // Branches are tried in order and at most one cut is recorded per task; tasks
                // matching none get no message in this method.
                if (cSangExists1 != 'Y' && cSangExists2 != 'Y' && cSangExists3 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strRuleCls01, "B", "X");
                }
                else if (cSangExists1 == 'Y' && cSangExists3 != 'Y' && sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    // With the first check 'Y' but not the third, a daily quantity above 1 is cut
                    // with "02".
                    tr_expert_jrnae_jojung_insert(sTask, strRuleCls02, "B", "X");
                }
                else if (cSangExists1 == 'Y' && dRepTreat == 0 && nRepTreat > 3)
                {
                    // Without a prior claim, the first check allows 3 days per spec; tasks of 2
                    // and 2 days give 4, so the second task is cut with "03".
                    tr_expert_jrnae_jojung_insert(sTask, strRuleCls03, "B", "X");
                }
                else if (dRepTreat > 0 && nRepTreat > 14)
                {
                    // With a prior claim, the limit rises to 14 days per spec.
                    tr_expert_jrnae_jojung_insert(sTask, strRuleCls04, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 2)
                {
                    // Any task still uncut with a daily quantity above 2 is cut with "05",
                    // whatever the checks returned.
                    tr_expert_jrnae_jojung_insert(sTask, strRuleCls05, "B", "X");
                }

                j++;

                if (j >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[j];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 4339010001.경피적 전기 신경자극치료
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4339010001(S_TASK[] sPrmTaskArr)
        {
            char c_exists1 = 'N';
            char c_exists2 = 'N';
            S_TASK sTask;
            int i;
            string strSpecCd = "".PadRight(5);

            string strRulejo01, strRulejo02, strRulejo03;

            double gv_check_021 = 0.0f;
            double dTimes = 0.0f;
            // seTarget1 and seTarget2 are created once per call and passed by ref to
            // tr_expert_iltu_sum for every task, so whatever it stores in them carries across spec
            // groups.
            System.Collections.ArrayList seTarget1 = new System.Collections.ArrayList();
            System.Collections.ArrayList seTarget2 = new System.Collections.ArrayList();


            i = 0;
            sTask = sPrmTaskArr[i];

            strRulejo01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            strRulejo02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            strRulejo03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";

            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    // 목표상병 특정 
                    c_exists1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");           //'목표상병 1
                    c_exists2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");           //'목표상병 2

                    // Holds the "0001" prior-claim result; only zero versus nonzero is tested.
                    gv_check_021 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // dTimes is recomputed for every task, not once per spec.
                dTimes = tr_expert_iltu_sum(sTask, ref seTarget1, ref seTarget2, '2');

                // The three tests are independent ifs, so a single task can receive up to three
                // cuts.
                if (c_exists1 != 'Y' && c_exists2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strRulejo01, "B", "X");
                }
                if (gv_check_021 == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, strRulejo02, "B", "X");
                }
                if (dTimes > 21)
                {
                    tr_expert_jrnae_jojung_insert(sTask, strRulejo03, "B", "X");
                }
                // The CONST_STR_PREC_01 message with "X" is raised for every task, whether or not
                // a cut was recorded.
                tr_expert_jrnae_msg(sTask, strRulejo01, "X", '1');

                i++;

                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;

        }

        /// <summary>
        /// 4339030001.상지연축치료
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4339030001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists1 = 'N';
            S_TASK sTask;
            int i;
            // strJuminNo is filled per spec from the s_Mynae records.
            string strJuminNo = string.Empty, strSpecCd = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    // The resident number comes from this task's spec.
                    strJuminNo = string.Empty;
                    // Scans the first nSujinCnt entries of s_Mynae and stops at the first whose
                    // spec key matches; when none matches, strJuminNo stays empty.
                    for (int j = 0; j < nSujinCnt; j++)
                    {
                        if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[j].cSpecSeqNo, 5) == 0)
                        {
                            // 구버전에서 sPatJuminNo 환자주민번호
                            TrFuncs.StrNCpy(ref strJuminNo, s_Mynae[j].cPatJuminNo, 13);

                            break;
                        }
                    }

                    // 목표상병 특정 
                    cSangExists1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");       //'대상상병
                }

                if (cSangExists1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (TrFuncs.StrNCmp(strJuminNo, "830101", 6) < 0 && strJuminNo != string.Empty)
                {
                    // Only the first six characters are compared with the literal, as text; the
                    // empty-string guard keeps a spec with no matching record from being cut here.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 4349010001.2012년고시변경 진찰료(외래환자)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4349010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int i;
            // gv_check_01 and gv_check_02 are the prior-claim results for "0001" and "0002";
            // gv_check_10 is a weighted running count reset per spec.
            double gv_check_01 = 0.0f, gv_check_02 = 0.0f, gv_check_10 = 0.0f;
            string strSpecCd = "".PadRight(5);

            i = 0;
            sTask = sPrmTaskArr[i];


            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    // 목표상병 특정 
                    tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // Both prior lookups run once per spec and are reused for each of its tasks.
                    gv_check_01 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    gv_check_02 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                    gv_check_10 = 0;
                }

                // The first item code counts three times its quantity and the second once, and
                // other codes add nothing; 1 daily × 2 days of the first gives 6, and one more
                // unit of the second gives 7.
                switch (sTask.sItem.cMainCompnCd.Trim())
                {
                    case "324100BIS":
                        gv_check_10 = gv_check_10 + (3 * sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                        break;
                    case "496800BIS":
                        gv_check_10 = gv_check_10 + (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                        break;
                }

                // The two tests are separate ifs, so one task can be cut twice.
                if (gv_check_01 == 0 && gv_check_02 == 0)
                { //'(1), (2) 삭감
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                // The weighted limit applies only when a prior "0001" claim exists; the 7 from the
                // example above exceeds 6 and is cut with "02".
                if (gv_check_01 > 0 && gv_check_10 > 6)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;

                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 4618000001.HDXR 체외고주파도수절세 1년 2회[n회] 이상 제한 
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_4618000001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int i, j;
            // iRepTreat and iRepTreat1 hold the prior-claim results for "0001" and "0002".
            double iRepTreat = 0.0f, iRepTreat1 = 0.0f;
            string strSpecCd = "".PadRight(5);
            string strRuleNoCd = "".PadRight(10);
            // dCnt is set once before the loop and not reset on a group change, so it sums over
            // every group walked in this call.
            double dCnt = 0.0f;            

            i = 0;
            sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                //특정항목 Sorting 추가 ('2007-06-14')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNoCd, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strRuleNoCd, sTask.cRuleNo, 10);

                    // j is the count tr_expert_existkwamok_kwamokcnt returns for the group
                    // starting at index i.
                    j = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "05", "X", "A");

                    // A result of 0 ends the whole walk, not just this group, so later groups are
                    // not checked.
                    if (j == 0)
                        break;

                    //'목표수술 1회 이상 청구 체크
                    iRepTreat = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");   //'HDXR 

                    //'목표수술 1회 이상 청구 체크
                    iRepTreat1 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");   //'PULSRF

                }



                // A prior "0001" claim takes precedence, and then only a daily quantity above 2
                // raises the CONST_STR_PREC_01 message.
                if (iRepTreat > 0)
                {
                    if (sTask.sItem.fDdMqtyExecFreq > 2)
                    {
                        tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }
                else if (iRepTreat1 > 0)
                {
                    // dCnt is tested before this task's days are added, so the task that lifts it
                    // past 3 is not flagged here; two earlier tasks of daily 3 and 2 days each
                    // give 4, so a third task gets "03" if its daily quantity exceeds 2, else
                    // "02".
                    if (dCnt > 3)
                    {
                        if (sTask.sItem.fDdMqtyExecFreq > 2)
                        {
                            tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "N", '1');
                        }
                        else
                        {
                            tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                        }
                    }

                    // Only tasks with a daily quantity of 3 or more add their execution days;
                    // above 3 they also raise message "02", which can follow a message from the
                    // test above.
                    if (sTask.sItem.fDdMqtyExecFreq >= 3)
                    {
                        dCnt = dCnt + sTask.sItem.lMdcnExecFreq;

                        if (sTask.sItem.fDdMqtyExecFreq > 3)
                        {
                            tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                        }
                    }
                }


                i++;

                if (i >= sPrmTaskArr.Length)
                    break;

                sTask = sPrmTaskArr[i];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;

        }

    }

}
