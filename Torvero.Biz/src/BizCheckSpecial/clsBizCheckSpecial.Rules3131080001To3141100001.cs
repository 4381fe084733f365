/*
 * Defines a set of prescription-check rules on clsBizCheckSpecial, one method per rule number,
 * which all share one shape. Each method optionally sorts the task array when the shared cIsSort
 * flag is 'Y', then walks it from index 0. It keeps going while each next task's first ten cRuleNo
 * characters match the shared strRuleNum field. Age and the tr_expert_sang_exists_check flags are
 * cached per run of tasks with the same cSpecSeqNo, and in some methods also the same cRuleNo.
 * Detail codes are built from six characters of cRuleNo plus a suffix, and findings leave only
 * through tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg. Every method returns 0.
 */
using System;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /********************************************************************
         * 3131080001  - Atopy(아토피) 상병에 처방되지 않아야 할 항목을 경고함. 
        *********************************************************************/
        private int tr_expert_check_3131080001(S_TASK[] sPrmTaskArr)
        {
            // cRtn and nAge outlive each iteration: they are refreshed only when cSpecSeqNo or
            // cRuleNo changes, so later tasks of the same run reuse the first task's lookups.
            char cRtn = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            int nAge = 0;

            // Ten blanks, so the first task's cRuleNo normally differs and forces the first
            // lookup; with cSpecSeqNo it forms the cache key.
            string cRuleNum = " ".PadRight(10);   //이전 룰번호
            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            // The array must hold at least one task, since index 0 is read before anything is
            // checked.
            sTask = sPrmTaskArr[nIdx];

            // cIsSort and nTaskCnt are shared class state; the task count is passed by reference,
            // so the sort may change it.
            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            // Index 0 is read again after the optional sort, so the loop starts from whatever
            // element now sits first.
            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            // A do-while, so the first task is processed before its cRuleNo is ever compared with
            // strRuleNum; each later task is taken only while its first ten cRuleNo characters
            // match strRuleNum.
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 || (TrFuncs.StrNCmp(sTask.cRuleNo, cRuleNum, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRuleNum, sTask.cRuleNo, 10);

                    // Age is taken from the first task of the run and reused for the rest of it.
                    nAge = tr_Expert_gc_get_age(sTask);

                    // The detail code is the six characters MidX takes from cRuleNo plus "0001".
                    // If MidX returns the leading six, rule 3131080001 looks up 3131080001 itself.
                    // This rule passes "B" where the other rules here pass "I".
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                } /* end if */

                // Both outcomes go through tr_expert_jrnae_msg here. A 'Y' result gives the
                // CONST_STR_PREC_01 code. Otherwise only age below 2 gives "02": age 1 without a
                // 'Y' gets "02", and age 2 gets nothing.
                if (cRtn == 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }
                else
                {
                    if (nAge < 2)
                    {
                        tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "X", '1');
                    }
                }

         
                // The bounds check keeps the next read inside the array, and the while test ends
                // the run at the first task with another rule number.
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            // The result is always 0; findings leave only through the message calls.
            return 0;
        }


        /********************************************************************
         * 3131210001 - Phenylketonuria(비인가고페닐알라닌혈증,
         *              PKU) 환아에 처방되지 않아야 할 항목을 경고함.
        *********************************************************************/
        private int tr_expert_check_3131210001(S_TASK[] sPrmTaskArr)
        {
            int nAge = 0;
            char cRtn = 'N';

            S_TASK sTask;
            int nIdx;
            // Only cSpecSeqNo is the cache key here; cRuleNo changes do not refresh the lookups.
            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // Age and the 0001 flag are fetched once per cSpecSeqNo and carried to later
                    // tasks of the run.
                    nAge = tr_Expert_gc_get_age(sTask);
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // Age is tested first, so a patient under 4 gets "02" whatever the 0001 check
                // returned. From age 4, the CONST_STR_PREC_01 entry is written only when that
                // check is not 'Y'.
                if (nAge < 4)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if(cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /********************************************************************
         * 3131450001 - 중대 수술 후에 처방되지 않아야 할 항목을 경고함.
         *              (CABG, CABG올러, 심장이식 수술 등) 
        *********************************************************************/
        private int tr_expert_check_3131450001(S_TASK[] sPrmTaskArr)
        {
            // cRulecode holds the 0001 lookup and cRtn the 0002 lookup. nDose and cFreq_fdt are
            // per-run state, reset with cSpecSeqNo.
            char cRulecode = 'N';
            char cRtn = 'N';
            S_TASK sTask;
            int nIdx;
            double nDose = 0.0;

            string cFreq_fdt = string.Empty;
            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // nDose restarts at zero for each new cSpecSeqNo, so the totals tested below
                    // are cumulative within one run only.
                    nDose = 0.0;
                    // The string returned for the item is compared below over its first eight
                    // characters.
                    cFreq_fdt = tr_Expert_ge_get_from_end_date(sTask.sItem);
                    // Two detail codes, 0001 and 0002, are looked up once per run and drive the
                    // branch choice together.
                    cRulecode = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // 2015.07.01 이전에 수술한 환자의 경우에는 너무 많은 처방이 나오므로 경고 내용을 완화해준다.
                nDose += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;

                // nDose has already had this task's fDdMqtyExecFreq times lMdcnExecFreq added, so
                // the thresholds apply to a running total. Tasks of 0.5×2 and then 1×1 give 1.0
                // and then 2.0, so only the second exceeds 1.0. The branch depends on whether
                // cFreq_fdt sorts before the fixed cutoff string.
                if (TrFuncs.StrNCmp(cFreq_fdt, "20150701", 8) < 0)
                {
                    // Before the cutoff, a running total above 1.0 gives "02" even when 0001 is
                    // 'Y'. Otherwise, a non-'Y' 0001 gives the CONST_STR_PREC_01 entry.
                    if (nDose > 1.0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else if (cRulecode != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");                   
                    }
                }
                else
                {
                    // On or after the cutoff, the branches are tried in order. 0001 'Y' with a
                    // total above 2.0 gives "02". Neither flag 'Y' gives CONST_STR_PREC_01. Only
                    // 0002 'Y' with a total above 1.0 gives "03". 0001 'Y' with a total up to 2.0
                    // writes nothing.
                    if (cRulecode == 'Y' && nDose > 2.0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else if (cRulecode != 'Y' && cRtn != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else if (cRulecode != 'Y' && cRtn == 'Y' && nDose > 1.0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                }

                // This sits outside every branch, so each task of the run also gets the
                // CONST_STR_PREC_01 message regardless of dose or flags.
                tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');            

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /********************************************************************
         * 3131510001 – 급성 화농성 이하선염에 처방되지 않아야 할 항목을 경고함.
        *********************************************************************/
        private int tr_expert_check_3131510001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            int nAge = 0;

            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0) //이전과 수진번호가 달라지면..
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // One lookup per cSpecSeqNo; the flag and age carry over to the rest of the
                    // run.
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    nAge = tr_Expert_gc_get_age(sTask); 

                }

                // The flag is tested before age. Without a 'Y', the CONST_STR_PREC_01 entry is
                // written at any age; with it, only age 0 gets "02".
                if (cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (nAge < 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nIdx++;                             //같은 환자, 같은 룰번호내에서 다음항목을 지정
                if (nIdx >= sPrmTaskArr.Length)     //배열의 크기보다 증가하면 
                {
                    break;                          //종료
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /********************************************************************
         * 3132040001 - 진폐증(규폐증 포함)환자에 처방되지 않아야 할 항목을 
         *              경고함.
        *********************************************************************/
        private int tr_expert_check_3132040001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N' , cRtn2 = 'N', cRtn3 = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            int nAge = 0;
            
            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0) //이전과 수진번호가 달라지면..
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // Three detail codes, 0001, 0002 and 0003, are each looked up once per
                    // cSpecSeqNo.
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cRtn2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cRtn3 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    nAge = tr_Expert_gc_get_age(sTask);
                }

                // The branch order gives 0002 priority over 0001, and 0001 priority over 0003,
                // each with its own age limit: under 2 gives "02", under 12 gives "04", under 18
                // gives "03". A patient aged 10 with both 0001 and 0002 'Y' takes the 0002 branch
                // and gets nothing, although 0001 alone would have given "04".
                if (cRtn != 'Y' && cRtn2 != 'Y' && cRtn3 != 'Y') //해당 상병이 아무것도 없으면..
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cRtn2 == 'Y')
                {
                    // Reached whenever 0002 is 'Y', whatever 0001 and 0003 returned.
                    if (nAge < 2)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }
                else if (cRtn == 'Y')
                {
                    // Reached only when 0001 is 'Y' and 0002 is not.
                    if (nAge < 12)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");
                    } /* end if */
                }
                else
                {
                    // Reached only when 0003 is 'Y' and neither 0001 nor 0002 is.
                    if (nAge < 18)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                    } /* end if */
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /********************************************************************
         * 3132090001 - 폐질환 흡입제에 처방되지 않아야 할 항목을 경고함.
        *********************************************************************/
        private int tr_expert_check_3132090001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            int nAge = 0;

            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // The flag and age are cached per cSpecSeqNo, as in the other rules.
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    nAge = tr_Expert_gc_get_age(sTask);
                } 

                // Same shape as rule 3131510001 with an age limit of 2. A non-'Y' 0001 gives
                // CONST_STR_PREC_01 at any age; with 'Y', only ages 0 and 1 get "02".
                if (cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (nAge < 2)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                    
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }



        /********************************************************************
         * 3132110001 - (Cefamandole nafate)
         *              (Ceftriaxone sodium/ Sodium carbonate 복합제)을 사용
         *              할 경우, 경고함.
        *********************************************************************/
        private int tr_expert_check_3132110001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N', cRtn2 = 'N';
            // Receives whatever tr_expert_special_fetch writes by reference.
            string cSpecial = string.Empty;
            int nCnt, nIdx;
            S_TASK sTask;
            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cRtn2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // Neither flag 'Y' gives CONST_STR_PREC_01. When only 0001 is 'Y', nothing is
                // written, because the next test looks at 0002 alone.
                if (cRtn != 'Y' && cRtn2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cRtn2 == 'Y')  //계열내 약품
                {
                    // This fetch runs for every task that reaches it, not once per run, so its
                    // answer can differ between tasks with the same cSpecSeqNo. Any result other
                    // than 'Y' gives "02".
                    if (tr_expert_special_fetch(sTask, "JX999", 'L', ref cSpecial) != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");                        
                    }
                }
                    
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /********************************************************************
         * 3132050001 - 전염성 단핵구증 상병에 처방되지 않아야 할 항목을 경고함.
        *********************************************************************/
        private int tr_expert_check_3132050001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            int nAge = 0;

            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // Both values are fetched once per cSpecSeqNo and reused.
                    nAge = tr_Expert_gc_get_age(sTask);
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // Age outranks the flag: under 6 gives "02" even when 0001 is 'Y'. From age 6, a
                // non-'Y' 0001 gives CONST_STR_PREC_01.
                if (nAge < 6)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /********************************************************************
         * 3132120001 – Spike induced change(초음파로 발견된 태아시상의 spike 
         *              음영) 상병에 처방되지 않아야 할 항목을 경고함.
        *********************************************************************/
        private int tr_expert_check_3132120001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            int nAge = 0;
          
            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    nAge = tr_Expert_gc_get_age(sTask);
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // cSpecClauseCd is read per task, not cached. A patient under 6 gets "02" unless
                // the trimmed code is "U". Such a "U" task falls through to the flag test, so it
                // still gets CONST_STR_PREC_01 when 0001 is not 'Y'.
                if (nAge < 6 && sTask.sItem.cSpecClauseCd.Trim() != "U")
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /********************************************************************
         * 3132180001 - 척추 측만증에 처방되지 않아야 할 항목을 경고함.
        *********************************************************************/
        private int tr_expert_check_3132180001(S_TASK[] sPrmTaskArr)
        {
            int nAge = 0;
            char cRtn = 'N';
            S_TASK sTask;
            int nIdx;
            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    nAge = tr_Expert_gc_get_age(sTask);
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // Under 12 gives "02" regardless of the flag. From age 12, a non-'Y' 0001 gives
                // CONST_STR_PREC_01.
                if (nAge < 12)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }        


        /********************************************************************
         * 3141010001 - metGFR 95 ml/min/1.73㎡ (55세 미만) 삼출된 사람
         *              중, 동일 주성분 metformin를 하루 2.0g 초과 1회이상
         *              처방내역을 경고함.
        *********************************************************************/
        private int tr_expert_check_3141010001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            int nAge = 0;
            // Running sum of lMdcnExecFreq over the current run.
            long nFreq = 0;

            string cRule = " ".PadRight(10); //룰디테일 코드관련
            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                // The key is cSpecSeqNo plus cRuleNo, so a change in either resets nFreq and
                // repeats both lookups.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, cRule, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRule, sTask.cRuleNo, 10);

                    nFreq = 0;
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    nAge = tr_Expert_gc_get_age(sTask);
                }

                // Added before the tests, so the current task counts toward its own threshold.
                // Tasks of 6 and 5 give totals of 6 and then 11, and only the second can reach the
                // last message branch.
                nFreq += sTask.sItem.lMdcnExecFreq;

                // fDdMqtyExecFreq is checked per task and first, so a value above 2.0 gives the
                // "02" entry even when 0001 is 'Y'. Next, a non-'Y' flag gives CONST_STR_PREC_01,
                // then age under 12 gives the "02" message, and only then does a total above 10
                // get messaged.
                if (sTask.sItem.fDdMqtyExecFreq > 2.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (nAge < 12)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "X", '1');
                }
                else if (nFreq > 10)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /********************************************************************
         * 3141050001 - metGFR 95 ml/min/1.73㎡ (55세 미만 삼출된 사람) 
         *              중, 동일 외공제조사 Gliclazide (Diamicron)이 1일 2회 
         *              이상 처방내역을 경고함.
        *********************************************************************/
        private int tr_expert_check_3141050001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            int nAge = 0;

            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분
            string cRule = " ".PadRight(10); //룰디테일 코드관련

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                // Either a new cSpecSeqNo or a new cRuleNo refreshes the flag and age.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, cRule, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRule, sTask.cRuleNo, 10);

                    cRtn = tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) +"0001", "I", "X");
                    nAge = tr_Expert_gc_get_age(sTask);
                }

                // A non-'Y' 0001 gives the entry. Otherwise, fDdMqtyExecFreq above 10 gives the
                // CONST_STR_PREC_01 message, else age under 1 gives the "02" message. A patient
                // aged 0 with a value of 12 gets only the first message.
                if (cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 10)
                {
                    tr_expert_jrnae_msg(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "X", '1');
                }
                else if (nAge < 1)
                {
                    tr_expert_jrnae_msg(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "X", '1');
                }
                 
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }


        /********************************************************************
         * 3141060001 - metGFR 95 ml/min/1.73㎡ (55세 미만 삼출된 사람) 
         *              중, Glibenclamide (Daonil)이 1일 4회 초과한 경우
         *              및 경고함.
        *********************************************************************/
        private int tr_expert_check_3141060001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            int nAge = 0;
            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분
            string cRule = " ".PadRight(10); //룰디테일 코드관련

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                // Keyed on both cSpecSeqNo and cRuleNo, like rule 3141050001.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, cRule, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRule, sTask.cRuleNo, 10);

                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    nAge = tr_Expert_gc_get_age(sTask);
                }

                // A non-'Y' 0001 gives the entry. With 'Y', only age under 6 gives the "02"
                // message; no dose field is examined in this rule.
                if (cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (nAge < 6)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "X", '1');
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;

        }
        

        /********************************************************************
         * 3141070001 - Glibenclamide (Daonil)을 적정용량 (일회2정, 일2회, l
         *              이상 처방(amaryl 포함))되지 않은 경우를 경고함.
        *********************************************************************/
        private int tr_expert_check_3141070001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                // Keyed on cSpecSeqNo only, and no age is fetched.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // A non-'Y' 0001 gives the entry. With 'Y', fDdMqtyExecFreq above 10 gives the
                // message, passed "N" where rules 3141010001 and 3141050001 pass "X".
                if (cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 10)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;

        }


        /********************************************************************
         * 3141100001 - 1일 2회 이상 이활법 트리메타딘 처방 경고
        *********************************************************************/
        private int tr_expert_check_3141100001(S_TASK[] sPrmTaskArr)
        {
            char cRtn = 'N';
            int nCnt, nIdx;
            S_TASK sTask;
            int nAge = 0;

            string cSpecSeqNo = " ".PadRight(5);  //이전과의 구분
            string cRule = " ".PadRight(10);      //룰디테일 코드관련

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            } /* end if */

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                // Either a new cSpecSeqNo or a new cRuleNo refreshes age and the flag.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, cRule, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cRule, sTask.cRuleNo, 10);

                    nAge = tr_Expert_gc_get_age(sTask);
                    cRtn = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // A non-'Y' 0001 gives the entry. Otherwise, fDdMqtyExecFreq above 1 gives the
                // CONST_STR_PREC_01 message, else age under 12 gives "02", and both messages pass
                // "N". A value of 1.5 messages at any age, while 1.0 at age 8 gives "02".
                if (cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (nAge < 12)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            // Returns 0 whatever was written.
            return 0;
        }

    }
}
