/*
 * Applies claim-review rules to an array of prescription tasks, one method per rule number,
 * alongside a reordering helper for blood products and a quota calculation for admission days.
 * Most check methods start at index 0 and move forward while a task's first ten rule-number
 * characters equal strRuleNum. At the array's end they switch to an empty S_TASK and stop. Several
 * first reorder the array through tr_expert_process_sort, some only when cIsSort is 'Y', and then
 * rely on tasks with the same code or sequence number lying next to each other. Findings are
 * recorded through tr_expert_jrnae_msg, tr_expert_jrnae_msg_all or tr_expert_jrnae_jojung_insert,
 * the last receiving the task with its quantity possibly adjusted. Shared state read here includes
 * s_Mynae and nSujinCnt for per-visit data, nTaskCnt for sorting and TrPublic.loginInfo.iUseGubun
 * for mode-specific arithmetic.
 */
using System;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// 20320020001 - 선천대사이상질환자
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0320020001(S_TASK[] sPrmTaskArr)
        {
            // Works in two passes over the tasks of this rule. The first collects totals for the
            // whole rule. The second walks the same tasks again and records at most one adjustment
            // per task, using those totals and facts looked up whenever the code changes.
            int nAge =0;
            int i   = 0;
            int nFreqSum = 0;
            int tot_cnt = 0;
            int tot_one = 0;
            int tot_good_cnt = 0;
            char cSex = 'E', cChal50 = 'X', cRate = 'X';
            char cHanga_Kngd_biyul = 'N', cHanga_Kndg_Bigo = 'N', cHanga_Kndg_Bigo_Eletro = 'N'; // 특정기호 코드항목
            // Quantity totals from the first pass, indexed by the fifth character of the code
            // minus one: a code ending in '3' adds to slot 2, so only codes ending in '1' to '5'
            // fit the five slots.
            double[]    fTotalDuyeong = new double[5];
            S_TASK      sCurTask, sOldTask;
            int         i2, i3;
            string divcd = "".PadRight(5);
            string olddivcd = "";
            string strInOutday      = string.Empty;
            string strpatjuminno    = string.Empty;
            int    nKwangbl = 0;
            
            //처방 코드 순 SORT
            if (cIsSort == 'Y')
            {
                // The counters below treat each change of code or sequence number between
                // neighbouring tasks as a new one, so their values depend on this ordering.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 3);
            }

            
            i2 = i3 = 0;
            sCurTask = (sPrmTaskArr[i2]);
            sOldTask = (sPrmTaskArr[i3]);

            // cRate is looked up once for all tasks and is only passed on to the inserts below as
            // "Y" or "X".
            cRate = tr_expert_task_seq_count(sPrmTaskArr, i2, "ALL", "A");
            // The task at index 0 is counted before any rule-number test; later tasks are counted
            // only while their first ten rule-number characters equal strRuleNum.
            do
            {
                // 코드 다르면
                if (TrFuncs.StrNCmp(sOldTask.sItem.cDivCd, olddivcd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref olddivcd, sOldTask.sItem.cDivCd, 5);
                    // tot_cnt rises with every change of code, so a value above 1 means the rule's
                    // tasks span more than one code run, which selects 03200204 in the second
                    // pass.
                    tot_cnt++;
                }

                // 코드 같고 처방내역이 다르면
                if (TrFuncs.StrNCmp(sOldTask.sItem.cDivCd, olddivcd, 5) == 0 &&
                    (TrFuncs.StrNCmp(sOldTask.sItem.cSpecSeqNo, divcd, 5) != 0 &&
                     tr_Expert_ge_clause_cls(sOldTask.sItem.cSpecSeqNo) == '1'))
                {
                    TrFuncs.StrNCpy(ref divcd, sOldTask.sItem.cSpecSeqNo, 5);
                    // tot_good_cnt rises when the sequence number changes and that visit's clause
                    // class is '1'; it is compared with 1 in the one-unit branch below.
                    tot_good_cnt++;
                }

                nKwangbl = sOldTask.sItem.cDivCd[4] - '0';
                // Adds days times daily count to the slot of this code's group: 2 days at 1.5 per
                // day add 3, so a slot above 1 means more than one unit was prescribed for that
                // group.
                fTotalDuyeong[nKwangbl - 1] += (sOldTask.sItem.lMdcnExecFreq * sOldTask.sItem.fDdMqtyExecFreq);


                if (++i3 >= sPrmTaskArr.Length) break;

                sOldTask = (sPrmTaskArr[i3]);

            } while (TrFuncs.StrNCmp(sOldTask.cRuleNo, strRuleNum, 10) == 0);

            // Clearing olddivcd makes the first task of the second pass trigger the per-code
            // lookups.
            olddivcd = "";
            while (TrFuncs.StrNCmp(sCurTask.cRuleNo, strRuleNum, 10) == 0)
            {
                if (TrFuncs.StrNCmp(sCurTask.sItem.cDivCd, olddivcd, 5) != 0)
                {
                    // The three condition lookups, the age and the sex are computed from the first
                    // task of each code run and reused for the following tasks with the same code.
                    cHanga_Kngd_biyul       = tr_expert_sang_exists_check(sCurTask, "0320020001", "I", "X");
                    cHanga_Kndg_Bigo        = tr_expert_sang_exists_check(sCurTask, "0320020002", "I", "X");
                    cHanga_Kndg_Bigo_Eletro = tr_expert_sang_exists_check(sCurTask, "0320020003", "I", "X");

                    // The admission date and the resident number come from the first s_Mynae
                    // entry whose sequence number matches this item. If none matches, both stay
                    // empty and the age and sex are worked out from empty strings.
                    strInOutday = string.Empty;
                    strpatjuminno = string.Empty;
                    for (int i1 = 0; i1 < nSujinCnt; i1++)
                    {
                        // 일련번호 기준으로
                        if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, s_Mynae[i1].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref strInOutday, s_Mynae[i1].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref strpatjuminno, s_Mynae[i1].cPatJuminNo, 13);
                            break;
                        }
                    }

                    nAge  = tr_Expert_gc_get_age(strInOutday, strpatjuminno);
                    cSex = tr_Expert_gc_get_sex(strpatjuminno);


                    // 코드 다르면
                    if (TrFuncs.StrNCmp(sCurTask.sItem.cDivCd, olddivcd, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref olddivcd, sCurTask.sItem.cDivCd, 5);

                        // cChal50 is later compared with 'Y', '1' and '2', and nFreqSum with 0;
                        // tot_one restarts here so the one-unit cut below is applied separately to
                        // each code run.
                        cChal50 = tr_expert_imom_exist(sPrmTaskArr, i2, olddivcd);

                        // 1일치 설정.
                        nFreqSum = tr_expert_one_ibwon(sCurTask.sItem.cSpecSeqNo);

                        tot_one = 0;
                    }
                }

                // Only the first matching branch records anything. Women under 65 with no flags
                // get 03200203, and men under 70 whose second flag is not 'Y' get 03200202. Other
                // patients under 65 with no flags get 03200201. Only the remaining tasks with a
                // positive quantity reach the total-based checks.
                if (cSex == 'W' && nAge < 65 && cHanga_Kndg_Bigo_Eletro == 'N' && cHanga_Kngd_biyul == 'N' && cHanga_Kndg_Bigo == 'N')
                {
                    tr_expert_jrnae_jojung_insert(sCurTask, "03200203", "B", "X");
                }
                else if (cSex == 'M' && nAge < 70 && cHanga_Kndg_Bigo != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sCurTask, "03200202", "B", "X");
                }
                else if (cHanga_Kngd_biyul == 'N' &&
                      cHanga_Kndg_Bigo == 'N' &&
                      cHanga_Kndg_Bigo_Eletro == 'N' &&
                      nAge < 65) // 65세 미만이면.
                {
                    tr_expert_jrnae_jojung_insert(sCurTask, "03200201", "B", "X");
                }
                else if ((sCurTask.sItem.fDdMqtyExecFreq * sCurTask.sItem.lMdcnExecFreq) > 0)
                {
                    nKwangbl = sCurTask.sItem.cDivCd[4] - '0';
                    // A group total above 1 with cChal50 'Y' takes 03200205; otherwise more than
                    // one code run gives 03200204 regardless of the group total.
                    if (fTotalDuyeong[nKwangbl - 1] > 1 && cChal50 == 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(sCurTask, "03200205", "B", cRate == 'Y' ? "Y" : "X");
                    }
                    else if (tot_cnt > 1)
                    {
                        tr_expert_jrnae_jojung_insert(sCurTask, "03200204", "B", cRate == 'Y' ? "Y" : "X");
                    }
                    else if (fTotalDuyeong[nKwangbl - 1] > 1)
                    {
                        // With cChal50 '1', a nonzero one-day setting or more than one class-'1'
                        // visit records 03200206 with the quantity unchanged; the remaining cases
                        // fall to the one-unit cut.
                        if (cChal50 == '1' && (nFreqSum != 0 || tot_good_cnt > 1))
                        {
                            tr_expert_jrnae_jojung_insert(sCurTask, "03200206", "B", cRate == 'Y' ? "Y" : "X");
                        }
                        else if (cChal50 == '2' || (cChal50 == '1' && nFreqSum == 0 && tot_good_cnt <= 1))
                        {
                            // tot_one adds each task's quantity, truncated to int, across the code
                            // run. Once it passes 1, the task is rewritten as days at one per day,
                            // minus the excess. A first task of 3 gives tot_one 3 and excess 2,
                            // leaving 1 day. A following task of 2 gives tot_one 5 and excess 4,
                            // which is larger than 2 and leaves 0.
                            tot_one += (int)(sCurTask.sItem.lMdcnExecFreq * sCurTask.sItem.fDdMqtyExecFreq);
                            if (tot_one > 1)
                            {
                                sCurTask.sItem.lMdcnExecFreq = (long)(sCurTask.sItem.lMdcnExecFreq * sCurTask.sItem.fDdMqtyExecFreq);
                                sCurTask.sItem.fDdMqtyExecFreq = 1;
                                i = (int)(tot_one - 1);

                                // The reduction never goes below zero: an excess larger than the
                                // task's own quantity sets it to 0.
                                if (i > sCurTask.sItem.lMdcnExecFreq) sCurTask.sItem.lMdcnExecFreq = 0;
                                else sCurTask.sItem.lMdcnExecFreq -= i;

                                tr_expert_jrnae_jojung_insert(sCurTask, "03200204", "B", cRate == 'Y' ? "Y" : "X");
                            }
                        }
                    }
                }

                // At the array end an empty task replaces the cursor and the loop ends; otherwise
                // the loop continues while the rule number matches.
                if (++i2 >= sPrmTaskArr.Length)
                {
                    sCurTask = new S_TASK();
                    break;
                }

                sCurTask = (sPrmTaskArr[i2]);
            }
            return 0;

        }

        /// <summary>
        /// Returns the allowance for a stay of inoutday days and sets rem_cnt from how far the stay
        /// outlasts what total covers, or to -1 when total exceeds the allowance. With gb 49 and
        /// more than 21 days, the first 21 days allow 42 and each further full week adds 4. A
        /// leftover of one day adds 2, and two to six days add 4. Otherwise each day allows 2. For
        /// inoutday 30 and gb 49, x is 9, y is 1 and z is 2, raised to 4, giving 50.
        /// </summary>
        private int tr_Expert_lm_admt_cnt_b2521(int inoutday, int gb, double total, ref int rem_cnt)
        {
            int out_cnt;
            int x = 0, y, z;

            if (inoutday > 21 && gb == 49) 
            {
                x = inoutday - 21;
                y = x / 7;
                z = x % 7; 

                 if (z == 1) 
                    z = 2;
                 else if (z > 1) 
                    z = 4;

                out_cnt = 42 + y * 4 + z;
            } 
		    else     
                out_cnt = inoutday * 2;

            // A total above the allowance returns at once with rem_cnt -1; a total equal to the
            // allowance goes on to the reverse calculation.
            if ((out_cnt < total)) 
            {
                rem_cnt = -1;
                return out_cnt;
            }

            // This reverses the quota to find how many days the total uses up. Above 42 with gb
            // 49, each 4 counts as 7 days past day 21, and the part-step is taken from the rest of
            // total above 42. Otherwise two per day, so a total of 30 gives a limit of 15.
            double limit = 0.0;
            if (total > 42 && gb == 49) 
            {
                y = (int)((total - 42) / 4);
                limit = 21 + y * 7;
                z = (int)(total - 42) % 4;
                if (z == 1) 
                    limit += 0.5;
                else if (z == 2) 
                    limit++;
                else if (z > 2) 
                    limit += 2;
            } 
            else  
                limit = total / 2;  

            // Stays of up to 21 days, or gb 50, count four per uncovered day: inoutday 10 with
            // total 12 gives limit 6 and rem_cnt 16. For gb 49 and inoutday 30, total 40 gives
            // limit 20 and rem_cnt (21 - 20) * 4 + 9 * 2 = 22. Total 46 gives limit 28 and rem_cnt
            // (30 - 28) * 2 = 4.
            if (inoutday <= 21 || gb == 50) 
                rem_cnt = (int)((inoutday - limit) * 4);
            else if (limit <= 21) 
                rem_cnt = (int)((21 - limit) * 4 + x * 2);
            else 
                rem_cnt = (int)((inoutday - limit) * 2);
            return out_cnt;
        }
                        
        /// <summary>
        /// 20207070001 - 정형외과 외래 확인처방
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0207070001(S_TASK[] sPrmTaskArr)
        {
            return 0;
        }

        /// <summary>
        /// 20208010001 - 주사제 한도액 인정 체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0208010001(S_TASK[] sPrmTaskArr)
        {
            // The task at index 0 is checked before any rule-number test, and each following task
            // only while its rule number matches.
            int x, y;
            x = y = 0;
            S_TASK    sHungupTask = sPrmTaskArr[x];

            do	// 해당처방갯수만큼	 
            {
                // Tasks with zero quantity are skipped.
                if (sHungupTask.sItem.fDdMqtyExecFreq * sHungupTask.sItem.lMdcnExecFreq > 0)
                {
                    // A task carrying key "0208010001" in cPrecId may have up to 2 per day; above
                    // that, 02080102 is recorded.
                    if (sHungupTask.sItem.cPrecId.ContainsKey("0208010001")) // 항생제가 포함되었을 경우.
                    {
                        if (sHungupTask.sItem.fDdMqtyExecFreq > 2)
                        {
                            // 처방량이 3회 이상 입니다.
                            tr_expert_jrnae_msg(sHungupTask, "02080102", "X", '1');
                        }
                    }
                    else 
                    {
                        // For other tasks, more than 2 per day records 02080103. More than 1 but
                        // at most 2 records 02080101, unless the code is C8020 or the JT001 lookup
                        // returns 'Y'.
                        if (sHungupTask.sItem.fDdMqtyExecFreq > 1)
                        {
                            if (sHungupTask.sItem.fDdMqtyExecFreq > 2)
                            {
                                // 처방량이 3회 이상 입니다.
                                tr_expert_jrnae_msg(sHungupTask, "02080103", "X", '1');
                            }
                            else if (TrFuncs.StrNCmp(sHungupTask.sItem.cDivCd, "C8020", 5) != 0 && 
                                tr_expert_special_fetch(sHungupTask, 'I', "JT001", "B", true) != 'Y')
                            {
                                tr_expert_jrnae_msg(sHungupTask, "02080101", "X", '1');
                            }            
                        }
                    }
                }
                if (++y >= sPrmTaskArr.Length)
                {
                    sHungupTask = new S_TASK();
                    break;
                }
                sHungupTask = sPrmTaskArr[y]; // 다음처방코드.

            } while (TrFuncs.StrNCmp(sHungupTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 20208020001 - 의원주사제 사용량(66)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0208020001(S_TASK[] sPrmTaskArr)
        {
            // With cIsSort 'Y' the tasks are reordered by mode 1, so neighbouring tasks of one
            // visit can share the class lookup below.
            if (cIsSort == 'Y')
            {
                //처방코드 순으로 정렬
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            S_TASK sTask;
            string    strSeqNoChk = "".PadRight(5);
            char    cBog_Fetch = ' ';

            int x = 0, y = 0;
            x = y = 0;
            sTask = (sPrmTaskArr[x]);

            do	// 해당처방갯수만큼	 
            {
                // The clause class is fetched only when the sequence number changes and is kept
                // for the following tasks of the same visit.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSeqNoChk, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSeqNoChk, sTask.sItem.cSpecSeqNo, 5);
                    // 다른보험.
                    cBog_Fetch = tr_Expert_ge_clause_cls(strSeqNoChk);
                }

                // Only tasks with a positive quantity and more than one per day are handled.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0 && sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    // Class '1' records 02080202 with the quantity as given. Any other class cuts
                    // the daily count to 1 before recording 02080201, so 3 per day over 2 days is
                    // recorded as 1 per day over 2 days.
                    if (cBog_Fetch == '1')
                    {
                        // "의료급여의 주사제 1일분 처방 시 청구자격자가 특정퇴행성관절염/양측성슬관절염 입원 진료환자가 아닌 경우.청구자격자가 특정퇴행성관절염양측성슬관절염 입원 진료환자(EDC004)가 아닌 경우 사용량이 초과되었습니다. 1일분으로 처방을 하십시오.
                        tr_expert_jrnae_jojung_insert(sTask, "02080202", "B", "X");
                    }
                    else
                    {
                        sTask.sItem.fDdMqtyExecFreq = 1;
                        tr_expert_jrnae_jojung_insert(sTask, "02080201", "B", "X");
                    }
                }
                if (++y >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                    break;
                }
                sTask = (sPrmTaskArr[y]); // 다음처방코드.

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;

        }

        /// <summary>
        /// 20209010001 - 신장투석수가산정체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0209010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int x = 0;

            sTask = (sPrmTaskArr[x]);

            do
            {
                // Every task of the rule, the first included without a rule-number test, gets
                // 02090101 when the prior-treatment lookup returns 0 for both 0209010001 and
                // 0209020009.
                if (tr_expert_sunhaeng_exists(sTask, "0209010001", "X", "Y") == 0  && 
                    tr_expert_sunhaeng_exists(sTask, "0209020009", "X", "Y") == 0)
                {
                    // 혈액투석수가 산정오류입니다. 혈액투석을 시행하지 않은 환자입니다.
                    tr_expert_jrnae_msg(sTask, "02090101", "X", '1');
                }

                if (++x >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                    break;
                }
                sTask = (sPrmTaskArr[x]); // 다음처방코드.
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
        /// <summary>
        /// 20209020001 - 신장투석수가산정체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0209020001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int cnt, i, x;

            int ntmp;
            string		strCode1 = "";
            string		strSeqNoChk = "".PadRight(5);
            char		cHind_Sunhang	= 'X';	// 환자상병신행산정특례자
            char		cHind_Onlywolis  = 'X';	// 환자상병신행산정특례자 월1회만
            // cnt bounds the code loop below to nine codes, 0209020001 to 0209020009.
            cnt = 9;

            if (cIsSort == 'Y')
            {
                // 처방코드순으로 정렬
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = ntmp = 0;
            sTask = (sPrmTaskArr[i]);
            S_TASK sHindTask = sPrmTaskArr[ntmp];

            // Tasks are grouped by sequence number. At each change of visit or rule, the group
            // that just ended is judged through sHindTask and its start index ntmp. Then flags are
            // computed for the next group.
            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSeqNoChk, 5) != 0) 
                {                                      
                    // 환자상병신행산정특례자에 대한 신장혈액투석수가 체크        
                    if (tr_expert_sunhaeng_exists(sHindTask, "0209020009", "X", "Y") == 0)  
                    {
                        if (cHind_Onlywolis != 'Y')
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, ntmp, strSeqNoChk, "ALL", "02090201", "X", '1');
                        }
                        else
                        {
                            if (cHind_Sunhang == 'N')
                            {
                                tr_expert_jrnae_msg_all(sPrmTaskArr, ntmp, strSeqNoChk, "ALL", "02090202", "X", '1');
                            }
                        }
                    }

                    // A rule change ends the loop only after the final group has been judged
                    // above.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSeqNoChk, 5) != 0)
                    {
                        // Flags go back to 'X' so that a group with no matching code is treated as
                        // unmatched.
                        cHind_Sunhang = cHind_Onlywolis = 'X';
                        strCode1 = "";
                        TrFuncs.StrNCpy(ref strSeqNoChk, sTask.sItem.cSpecSeqNo, 5);
                        // Codes are tried in order. The first one found sets cHind_Onlywolis to
                        // 'Y', and its condition result is stored in cHind_Sunhang. The 'Y' test
                        // then skips the remaining codes, so if 0209020003 is found first, only
                        // its condition is checked.
                        for (x = 0; x < cnt; x++)
                        {
                            strCode1 = "020902000" + (x+1).ToString("0");
                            if (cHind_Onlywolis != 'Y')
                            {
                                // 신장혈액투석 투석 신행상병
                                if (tr_expert_sunhaeng_exists(sTask, strCode1, "X", "Y") != 0)
                                {
                                    cHind_Onlywolis = 'Y';
                                }

                                if (cHind_Onlywolis == 'Y')
                                {
                                    // 신장혈액투석 환자상병
                                    cHind_Sunhang = tr_expert_sang_exists_check(sTask, strCode1, "I", "X");
                                }
                            }
                        }	// end for 
                    }
                    // The group's first task and index are kept so the message-all call later
                    // starts at that group.
                    sHindTask = sTask;
                    ntmp = i;
                }	// end if 

                // Past the array end an empty task is used so the last group still reaches the
                // boundary test; the loop leaves only through the rule-number break.
                if (++i >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = (sPrmTaskArr[i]); // 다음처방코드.
                }
            } // end while
            return 0;
        }
        
        /// <summary>
        /// 20210010001 - CT,MRI/MRA 촬영(351~376)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>                
        private int tr_expert_check_0210010001(S_TASK[] sPrmTaskArr)
        {
            int grGroup = 0;
            int gwanlab_count = 0;
            int kwangsoo = 0;
            int freqsum_same = 0;

            char    cHind_Sunhang = 'X';
            char    cRate = 'X';
            string  inout_max_day;
            double  grTaskIndex = 0d;

            S_TASK		sCurTask, sNoTask;
            int			i2, i3;
            string      strSeqNoChk = "";
            // damdang_cnt totals the run's quantities counted before the JS005 condition is met;
            // grTaskIndex below is the running total used for the per-task cut.
            double damdang_cnt; // 담당의사 검사횟수
            string      tmp_Str = string.Empty;

            //CT, MRI 
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 3);
            inout_max_day = "";
            i3 = i2 = 0;
            sCurTask = (sPrmTaskArr[i2]);
            sNoTask = (sPrmTaskArr[i3]);
            grTaskIndex = 0d;
            damdang_cnt = 0d;

            while (true)
            {
                // At the first task of each code run, the counters are reset and the whole run is
                // scanned ahead before its first task is judged.
                if (TrFuncs.StrNCmp(sCurTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sCurTask.sItem.cDivCd, strSeqNoChk, 5) != 0) // RULE, 처방코드
                {
                    if (TrFuncs.StrNCmp(sCurTask.cRuleNo, strRuleNum, 10) != 0) break;

                    inout_max_day = "";
                    damdang_cnt = 0;
                    freqsum_same = 0;
                    grTaskIndex = 0d;

                    // day counter검사
                    gwanlab_count = 0;
                    cHind_Sunhang = 'X';

                    // The look-ahead cursor starts at the current task, so the scan covers the
                    // whole run including this task.
                    sNoTask = sCurTask;
                    i3 = i2;

                    // 코드 다르면
                    if (TrFuncs.StrNCmp(sCurTask.sItem.cDivCd, strSeqNoChk, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strSeqNoChk, sCurTask.sItem.cDivCd, 5);
                        cRate = tr_expert_task_seq_count(sPrmTaskArr, i2, strSeqNoChk, "A");
                        cHind_Sunhang = 'N';

                        // The last digit of the code sets the default limit (1→30, 2→15, 0→55),
                        // and any other code gets 0. The explicit E71xx codes after it override
                        // that default.
                        grGroup = 0;
                        if (sCurTask.sItem.cDivCd[4] == '1') grGroup = 30;
                        if (sCurTask.sItem.cDivCd[4] == '2') grGroup = 15;
                        if (sCurTask.sItem.cDivCd[4] == '0') grGroup = 55;

                        // E7130 ends in '0', so it first gets 55 and is then set to 30; E7152 gets
                        // 20, a value the last digit alone never gives.
                        if (TrFuncs.StrNCmp(sCurTask.sItem.cDivCd, "E7130", 5) == 0)
                        {
                            grGroup = 30;
                        }

                        if (TrFuncs.StrNCmp(sCurTask.sItem.cDivCd, "E7140", 5) == 0)
                        {
                            grGroup = 15;
                        }

                        if (TrFuncs.StrNCmp(sCurTask.sItem.cDivCd, "E7150", 5) == 0 ||
                                TrFuncs.StrNCmp(sCurTask.sItem.cDivCd, "E7151", 5) == 0)
                        {
                            grGroup = 55;
                        }

                        if (TrFuncs.StrNCmp(sCurTask.sItem.cDivCd, "E7152", 5) == 0)
                        {
                            grGroup = 20;
                        }

                        // Scans each task of the run, counting only positive quantities. The scan
                        // stops at a code change, a rule change or the array end.
                        do	// 해당처방갯수만큼
                        {
                            if (sNoTask.sItem.fDdMqtyExecFreq * sNoTask.sItem.lMdcnExecFreq > 0)
                            {
                                // Once JS005 returns 'Y' for a task, or in mode 3 when the run's
                                // first task has type "1", the flag stays 'Y' for the rest of the
                                // run.
                                if (cHind_Sunhang != 'Y')
                                {
                                    if (tr_expert_special_fetch(sNoTask, "JS005", 'L', ref tmp_Str) == 'Y' ||
                                        (TrPublic.loginInfo.iUseGubun == 3 && sCurTask.sItem.cDivTypeCd == "1"))
                                    {
                                        cHind_Sunhang = 'Y';
                                    }
                                }
                                if (cHind_Sunhang != 'Y')
                                {
                                    // Until then, quantities add to damdang_cnt, and each change
                                    // of sequence number adds that visit's day count to
                                    // gwanlab_count; neighbouring tasks with the same sequence
                                    // number add it once.
                                    damdang_cnt += (sNoTask.sItem.fDdMqtyExecFreq * sNoTask.sItem.lMdcnExecFreq);

                                    if (TrFuncs.StrNCmp(sNoTask.sItem.cSpecSeqNo, inout_max_day, 5) != 0)
                                    {
                                        gwanlab_count += tr_Expert_ge_inoutday(sNoTask.sItem.cSpecSeqNo);
                                        TrFuncs.StrNCpy(ref inout_max_day, sNoTask.sItem.cSpecSeqNo, 5);
                                    }
                                }
                                if (cHind_Sunhang == 'Y')
                                {
                                    // From the task that set the flag onward, only the day count
                                    // lMdcnExecFreq is added, not days times daily count.
                                    freqsum_same += (int)sNoTask.sItem.lMdcnExecFreq;
                                }
                            }
                            if (++i3 >= sPrmTaskArr.Length) break;
                            sNoTask = (sPrmTaskArr[i3]);// 다음처방코드.
                        } while (TrFuncs.StrNCmp(sNoTask.cRuleNo, strRuleNum, 10) == 0 &&
                                   TrFuncs.StrNCmp(sNoTask.sItem.cDivCd, strSeqNoChk, 5) == 0);

                    } // end if

                } // end if

                if (sCurTask.sItem.fDdMqtyExecFreq * sCurTask.sItem.lMdcnExecFreq > 0)
                {
                    // With the flag set, the combined counts are compared with grGroup. Without
                    // it, a run whose day count is not exactly 1 gets 02100101 on every positive
                    // task once the run total exceeds grGroup.
                    if (cHind_Sunhang == 'Y' && freqsum_same + damdang_cnt > grGroup)
                    {
                        tr_expert_jrnae_msg(sCurTask, "02100102", cRate == 'Y' ? "Y" : "X", '1');
                    }
                    else if (cHind_Sunhang != 'Y')
                    {
                        if (gwanlab_count != 1 && damdang_cnt > grGroup)
                        {
                            tr_expert_jrnae_msg(sCurTask, "02100101", cRate == 'Y' ? "Y" : "X", '1');
                        }
                        else if (gwanlab_count == 1)
                        {
                            // With exactly one counted day, quantities accumulate task by task,
                            // and the task that crosses grGroup is cut by the excess. With grGroup
                            // 15 and tasks of 10 and 8, the second gets excess 3 and is recorded
                            // as 5. A third task of 4 then gets excess 7 and is recorded as 0.
                            grTaskIndex += (sCurTask.sItem.fDdMqtyExecFreq * sCurTask.sItem.lMdcnExecFreq);

                            if (grTaskIndex > grGroup)
                            {
                                sCurTask.sItem.fDdMqtyExecFreq = (sCurTask.sItem.fDdMqtyExecFreq *
                                                                    sCurTask.sItem.lMdcnExecFreq);
                                // The quantity is folded into the daily count with a single day,
                                // so the cut applies to the product.
                                sCurTask.sItem.lMdcnExecFreq = 1;

                                kwangsoo = (int)(grTaskIndex - grGroup);

                                if (kwangsoo > sCurTask.sItem.fDdMqtyExecFreq) sCurTask.sItem.fDdMqtyExecFreq = 0;
                                else sCurTask.sItem.fDdMqtyExecFreq -= kwangsoo;

                                tr_expert_jrnae_jojung_insert(sCurTask, "02100101", "B", cRate == 'Y' ? "Y" : "X");
                            }
                        }
                    }
                }
                if (++i2 >= sPrmTaskArr.Length)
                {
                    sCurTask = new S_TASK();
                    break;
                }
                sCurTask = (sPrmTaskArr[i2]);
            }
            return 0;
        }

        /// <summary>
        /// 20210020001 - CT,MRI/MRA 촬영 회수 체크(351~376)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0210020001(S_TASK[] sPrmTaskArr)
        {
            int i = 0;

            int  i2 = 0, i3 = 0, day_max_cnt = 0;
            char iCellCnt = '0';

            string kwa_dent = "".PadRight(5);
            string strSeqNoChk = "".PadRight(5);
            S_TASK  sCurTask, sNoTask;

            kwa_dent = "";

            // tot_cnt counts tasks per last digit of the code, at index digit minus '1', and is
            // not reset between visits; strindayListBuf takes the code of a digit whose count
            // passes 3.
            int[] tot_cnt = new int[8];
            string[] strindayListBuf = new string[8];
            for (i = 0; i < 8; i++)
            {
                strindayListBuf[i] = "";
                tot_cnt[i] = 0;
            }

            i3 = i2 = 0;
            sCurTask = (sPrmTaskArr[i2]);
            sNoTask = (sPrmTaskArr[i3]);

            while (true)
            {
                // At each new sequence number, the visit's tasks are scanned once; day_max_cnt
                // then stays fixed for the remaining tasks of that visit.
                if (TrFuncs.StrNCmp(sCurTask.cRuleNo, strRuleNum, 10) != 0 ||
                                TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, strSeqNoChk, 5) != 0) // 처방내역, RULE
                {
                    if (TrFuncs.StrNCmp(sCurTask.cRuleNo, strRuleNum, 10) != 0) break;


                    // 내역이 다르면
                    if (TrFuncs.StrNCmp(sCurTask.sItem.cSpecSeqNo, strSeqNoChk, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strSeqNoChk, sCurTask.sItem.cSpecSeqNo, 5);
                        tr_Expert_ge_inoutday(strSeqNoChk);
                    }

                    // The look-ahead cursor is moved to the current item before each group scan,
                    // and the code count starts again for the group.
                    sNoTask = sCurTask;
                    i3 = i2;
                    day_max_cnt = 0;
                    kwa_dent = "";

                    while (TrFuncs.StrNCmp(sNoTask.cRuleNo, strRuleNum, 10) == 0 &&
                                   (TrFuncs.StrNCmp(sNoTask.sItem.cSpecSeqNo, strSeqNoChk, 5) == 0))	// 해당처방갯수만큼	 
                    {
                        // 코드가 다르면
                        if (TrFuncs.StrNCmp(sNoTask.sItem.cDivCd, kwa_dent, 5) != 0)
                        {
                            TrFuncs.StrNCpy(ref kwa_dent, sNoTask.sItem.cDivCd, 5);
                            day_max_cnt++;
                        }
                        iCellCnt = sNoTask.sItem.cDivCd[4];
                        tot_cnt[iCellCnt - '1']++; // 갯수

                        if (tot_cnt[iCellCnt - '1'] > 3)
                        {
                            TrFuncs.StrNCpy(ref strindayListBuf[iCellCnt - '1'], sNoTask.sItem.cDivCd, 5); //관절이름
                        }
                        
                        // 다음처방코드.
                        if (++i3 >= sPrmTaskArr.Length) break;

                        sNoTask = (sPrmTaskArr[i3]);
                    }

                }
                // Every positive-quantity task of a visit with more than three code changes gets
                // 02100201, so a visit with neighbouring codes A, B, C, D flags all its tasks.
                if (sCurTask.sItem.fDdMqtyExecFreq * sCurTask.sItem.lMdcnExecFreq > 0 && day_max_cnt > 3) // 약수 * 일수
                {
                    // 4부위 처방 부적정
                    tr_expert_jrnae_msg(sCurTask, "02100201", "X", '1');
                }
                // 다음처방코드
                if (++i2 >= sPrmTaskArr.Length)
                {
                    sCurTask = new S_TASK();
                    break;
                }
                sCurTask = (sPrmTaskArr[i2]);

            }// end while

            return 0;
        }

        /// <summary>
        /// 혈액종합제제(215~225) 정렬
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <param name="iCount"></param>
        /// <param name="iGubn"></param>
        /// <returns></returns>
        private string tr_Expert_l_blood_sort(S_TASK[] sPrmTaskArr, ref int iCount, int iGubn)
        {
            // Reorders the first iCount tasks according to iGubn. For iGubn 2 and 3, it returns
            // the distinct sequence numbers as a '|'-separated list and sets iCount to the number
            // of class-'1' visits. iGubn 1 and 4 leave iCount unchanged and return an empty list.
            S_TASK[]		sAry1  = new S_TASK[CONST_LEN_PROCMAX];
            S_TASK[]		sAryTmp;

            int		i,j,oldidx,max_cnt;
            int		jojung_cnt = 0;
            int		bohum_cnt  = 0;

            string	strDiv;		// 코드
            string	strSeqNoChk;	// 코드
            string	b_Tmp;
            string	onlybohum = "";
            string	onlyeo_nok = "";
            string	all_list  = "";
            string	t_buf	 = "";
            
            // The comparer is built over s_Mynae and nSujinCnt and orders tasks in cases 2 and 3.
            SortBloodSub	pCompare_s_Mynae = new SortBloodSub(s_Mynae, nSujinCnt);
          
            strDiv	   = "";
            strSeqNoChk   = "";
            b_Tmp 	   = "";
            t_buf		   = "";

            // A single task is returned as its sequence number plus '|'; iCount becomes 0 unless
            // that visit's clause class is '1'.
            if (iCount == 1)
            {
                if (tr_Expert_ge_clause_cls(sPrmTaskArr[0].sItem.cSpecSeqNo) != '1') 
                {
                    iCount = 0;
                }
                TrFuncs.StrCat(ref t_buf, sPrmTaskArr[0].sItem.cSpecSeqNo);
                TrFuncs.StrCat(ref t_buf, "|");
                return t_buf;
            }

            //copy to ary1
            switch (iGubn)
            {
                // 1 : RBC,PLASMA,PLATLET SORT
                // 4 : RBC SORT
                case 1: 
                // Cases 1 and 4 first sort by mode 2, then sort each run of equal sequence
                // numbers, by mode 3 for iGubn 1 and mode 5 for iGubn 4.
                case 4: 
                        bohum_cnt = 0;
                        jojung_cnt  = iCount;

                        // 일련번호로 SORT
                        tr_expert_task_sort(sPrmTaskArr, 0, iCount-1, 2);

                        i = j = 0;
                        oldidx = -1 ;
                        TrFuncs.StrNCpy(ref strSeqNoChk,  sPrmTaskArr[0].sItem.cSpecSeqNo, 5);

                        i = 0;
                        // oldidx is the last index within the current run. For runs of lengths 2
                        // and 3, the boundary at i 2 sorts positions 0 to 1 of the tail starting
                        // at j 0. Then j becomes 2 and oldidx restarts at 0 for the task at i.
                        for(;i <= iCount; i++)
                        {
                            if (i == iCount || TrFuncs.StrNCmp(strSeqNoChk, sPrmTaskArr[i].sItem.cSpecSeqNo, 5) != 0) 
                            {
                                // The tail from j is copied out, sorted from its start up to
                                // oldidx and copied back, so only the run beginning at j is
                                // reordered.
                                sAryTmp = new S_TASK [sPrmTaskArr.Length - j];
                                
                                Array.Copy(sPrmTaskArr, j, sAryTmp, 0, sPrmTaskArr.Length - j);

                                if (iGubn == 1) 
                                {
                                    tr_expert_task_sort(sAryTmp, 0, oldidx, 3);
                                } 
                                else 
                                { // iGubn == 4
                                    tr_expert_task_sort(sAryTmp, 0, oldidx, 5);
                                }
                                Array.Copy(sAryTmp, 0, sPrmTaskArr, j, sPrmTaskArr.Length - j);

                                if (i == iCount) break;

                                TrFuncs.StrNCpy(ref strSeqNoChk,  sPrmTaskArr[i].sItem.cSpecSeqNo, 5);
                                oldidx = -1;
                                j = i;
                            }
                            oldidx++ ;
                        } // end for

                        // Second pass: runs of equal sequence number and equal nine-character code
                        // are each sorted by mode 4.
                        i = j = 0;
                        oldidx = -1;
                        TrFuncs.StrNCpy(ref strSeqNoChk,  sPrmTaskArr[0].sItem.cSpecSeqNo, 5);
                        TrFuncs.StrNCpy(ref strDiv    ,  sPrmTaskArr[0].sItem.cDivCd	    , 9);

                        i = 0;
                        for (; i <= iCount;i++) 
                        {
                            if (i == iCount || TrFuncs.StrCmp(strSeqNoChk,  sPrmTaskArr[i].sItem.cSpecSeqNo) != 0 || 
                                                     TrFuncs.StrCmp(strDiv	   ,  sPrmTaskArr[i].sItem.cDivCd	  ) != 0) 
                            {
                                sAryTmp = new S_TASK [sPrmTaskArr.Length - j];

                                Array.Copy(sPrmTaskArr, j, sAryTmp, 0, sPrmTaskArr.Length - j);

                                tr_expert_task_sort(sAryTmp, 0, oldidx, 4);
                                Array.Copy(sAryTmp, 0, sPrmTaskArr, j, sPrmTaskArr.Length - j);
                                if (i == iCount) break;

                                TrFuncs.StrNCpy(ref strSeqNoChk,  sPrmTaskArr[i].sItem.cSpecSeqNo, 5);
                                TrFuncs.StrNCpy(ref strDiv    ,  sPrmTaskArr[i].sItem.cDivCd	    , 9);
                                oldidx = -1;
                                j = i;
                            }
                            oldidx++ ;
                        } // end for
                        break;

                case 2: 
                        // Case 2: each sequence number not yet in all_list goes into one of three
                        // lists: clause class '1', fixed rate '0', or the rest.
                        for (i = 0; i < iCount; i++)
                        {
                            if (all_list.IndexOf(sPrmTaskArr[i].sItem.cSpecSeqNo) == -1)
                            {
                                strSeqNoChk =  sPrmTaskArr[i].sItem.cSpecSeqNo;

                                TrFuncs.StrNCat(ref all_list, strSeqNoChk, 5);
                                TrFuncs.StrCat (ref all_list, "|");

                                if (tr_Expert_ge_clause_cls(sPrmTaskArr[i].sItem.cSpecSeqNo) == '1')
                                {
                                    TrFuncs.StrNCat(ref onlybohum,  strSeqNoChk, 5);
                                    TrFuncs.StrCat (ref onlybohum, "|");
                                }
                                else if (tr_Expert_ge_fixed_rate(sPrmTaskArr[i].sItem) == '0')
                                {
                                    TrFuncs.StrCat(ref onlyeo_nok, strSeqNoChk);
                                    TrFuncs.StrCat(ref onlyeo_nok, "|");
                                }
                                else 
                                {
                                    TrFuncs.StrCat(ref t_buf, strSeqNoChk);
                                    TrFuncs.StrCat(ref t_buf, "|");
                                }
                            }
                        }

                        // all_list is rebuilt in the order rest, fixed rate '0', class '1'.
                        all_list = "";
                        TrFuncs.StrCat(ref all_list, t_buf);
                        TrFuncs.StrCat(ref all_list, onlyeo_nok);
                        TrFuncs.StrCat(ref all_list, onlybohum);

                        max_cnt = oldidx = bohum_cnt = 0;
                        sAry1[0] = sPrmTaskArr[0];

                        // Tasks of the rest and fixed-rate visits are placed first and sorted with
                        // the comparer.
                        if (t_buf.Length > 0 || onlyeo_nok.Length > 0) 
                        {
                            // 특정문구 없음
                            for (i = 0; i < iCount; i++) 
                            {
                                if (t_buf.IndexOf		(sPrmTaskArr[i].sItem.cSpecSeqNo) != -1 || 
                                    onlyeo_nok.IndexOf	(sPrmTaskArr[i].sItem.cSpecSeqNo) != -1)
                                {
                                    sAry1[max_cnt++] = sPrmTaskArr[i];
                                }
                            }
                            Array.Sort(sAry1, 0, max_cnt, pCompare_s_Mynae);
                        }

                        // Class-'1' tasks follow, visit by visit in list order, and only this tail
                        // segment is then sorted; jojung_cnt counts those visits.
                        if (onlybohum.Length > 0) 
                        {
                            // 특정문구
                            bohum_cnt = max_cnt;
                            var list = onlybohum.Split('|');
                            for (j = 0; j < list.Length; j++) 
                            {
			                    if (list[j].Equals(string.Empty))
				                    break;

                                b_Tmp = list[j];
                                strSeqNoChk = b_Tmp;
                                jojung_cnt++;

                                for (i = 0; i < iCount; i++) 
                                {
                                    if (TrFuncs.StrCmp(b_Tmp, sPrmTaskArr[i].sItem.cSpecSeqNo) == 0)
                                    {
                                        sAry1[max_cnt++] = sPrmTaskArr[i];
                                    }
                                }
                            } // end for
                            Array.Sort(sAry1, bohum_cnt, max_cnt - bohum_cnt, pCompare_s_Mynae);
                        }

                        // copy to sPrmTaskArr
                        for (i = 0; i < iCount; i++) sPrmTaskArr[i] = sAry1[i];
                        break;

                case 3: 
                        // Case 3 builds the same three lists but sorts all iCount tasks together
                        // with the comparer, counting class-'1' visits in jojung_cnt.
                        for(i = 0; i < iCount; i++)
                        {
                            if (all_list.IndexOf(sPrmTaskArr[i].sItem.cSpecSeqNo) == -1)
                            {
                                strSeqNoChk = sPrmTaskArr[i].sItem.cSpecSeqNo;

                                TrFuncs.StrNCat(ref all_list,   strSeqNoChk , 5);
                                TrFuncs.StrCat (ref all_list,   "|");

                                if (tr_Expert_ge_clause_cls(sPrmTaskArr[i].sItem.cSpecSeqNo) == '1') 
                                {
                                    jojung_cnt++ ;
                                    TrFuncs.StrNCat(ref onlybohum,  strSeqNoChk, 5);
                                    TrFuncs.StrCat (ref onlybohum, "|");
                                } 
                                else if ('0' == tr_Expert_ge_fixed_rate(sPrmTaskArr[i].sItem)) 
                                {
                                    TrFuncs.StrCat(ref onlyeo_nok, strSeqNoChk);
                                    TrFuncs.StrCat(ref onlyeo_nok, "|");
                                } 
                                else 
                                {
                                    TrFuncs.StrCat(ref t_buf, strSeqNoChk);
                                    TrFuncs.StrCat(ref t_buf, "|");
                                }
                            }
                        }
                        Array.Sort(sPrmTaskArr, 0, iCount, pCompare_s_Mynae);

                        all_list = "";
                        if (t_buf.Length > 0)     TrFuncs.StrCat(ref all_list, t_buf);
                        if (onlyeo_nok.Length > 0) TrFuncs.StrCat(ref all_list, onlyeo_nok);
                        if (onlybohum.Length > 0) 
                        {
                            TrFuncs.StrCat(ref all_list, onlybohum);
                            TrFuncs.StrCat(ref all_list, "|");
                        }
                        break;
            } // end switch
            // iCount takes the value set by the case: unchanged for 1 and 4, and the number of
            // class-'1' visits for 2 and 3.
            iCount = jojung_cnt;
            return all_list;
        }

                
        /// <summary>
        /// 20212010001 - 당일중복(녹내장+녹내장치료재료등(960~972))
        /// 20212020001 - 당일중복자료(재료대인경우 비급여11, 기본처치(MRJ03)인 경우 조제98,99,주사80~84,87)
        /// 20212030001 - 녹내장진료실시과는 011 소속   시설관리실(617),진단검사의학과(600),중앙약제실,
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0212010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sCurTask, sCompTask;
            int  curidx, compidx;

            double	yoyangbal = 0d;
            double	try_a_director = 0d;

            string	tmpStr1 = string.Empty;
            string	tmpStr2 = string.Empty;

            // For each task of the rule, a forward sum over tasks with the same visit and code
            // decides the message; the prior-treatment lookup runs once per visit and rule.
            curidx = 0;
            sCurTask = sPrmTaskArr[curidx];
            do	// 해당처방갯수만큼	 
            {
                // tmpStr1 and tmpStr2 hold the last visit and rule, so the lookup is repeated only
                // when either changes.
                if (TrFuncs.StrNCmp(tmpStr1, sCurTask.sItem.cSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(tmpStr2, sCurTask.cRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref tmpStr1, sCurTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref tmpStr2, sCurTask.cRuleNo, 10);
                    yoyangbal = tr_expert_sunhaeng_exists(sCurTask, "0212010001", "X", "Y");
                }

                try_a_director = 0d;

                // The sum starts at the current task, so earlier tasks are left out: three
                // matching tasks of 1 each give sums of 3, 2 and 1, and only the first passes 2.
                compidx = curidx;
                sCompTask = sPrmTaskArr[curidx];
                do	// 해당처방갯수만큼 
                {
                    if (sCurTask.sItem.cSpecSeqNo == sCompTask.sItem.cSpecSeqNo &&
                        sCurTask.sItem.cDivCd == sCompTask.sItem.cDivCd)
                    {
                        if(3 == TrPublic.loginInfo.iUseGubun)
                        {
                            // In mode 3 the daily count goes through RoundTrunc before
                            // multiplying.
                            try_a_director += TrFuncs.RoundTrunc(sCompTask.sItem.fDdMqtyExecFreq) * sCompTask.sItem.lMdcnExecFreq;
                        }
                        else
                        {
                            try_a_director += (sCompTask.sItem.fDdMqtyExecFreq * sCompTask.sItem.lMdcnExecFreq);
                        }
                    }


                    if (++compidx >= sPrmTaskArr.Length) break;
                    sCompTask = sPrmTaskArr[compidx];

                } while (TrFuncs.StrNCmp(sCompTask.cRuleNo, strRuleNum, 10) == 0);

                // When the lookup is positive, a daily count above 1 records adjustment 02120101;
                // in mode 3 that count is first passed through RoundTrunc. The && pairs bind
                // before the ||, so each mode uses only its own test. Otherwise, a forward sum
                // above 2 records message 02120101.
                if (yoyangbal > 0)
                {
                    if(3 == TrPublic.loginInfo.iUseGubun && 1 < TrFuncs.RoundTrunc(sCurTask.sItem.fDdMqtyExecFreq) ||
                        3 != TrPublic.loginInfo.iUseGubun && sCurTask.sItem.fDdMqtyExecFreq > 1)
                    {
                        //요양기관이 1일치 초과 처방하였습니다. 1일치로 수정하십시오.
                        tr_expert_jrnae_jojung_insert(sCurTask, "02120101", "B", "X");
                    }
                }
                else if (try_a_director > 2)
                {
                    //급여이며 처방일수 3일 이상이면 오류
                    tr_expert_jrnae_msg(sCurTask, "02120101", "N", '1');
                }
                if (++curidx >= sPrmTaskArr.Length) break;
                sCurTask = sPrmTaskArr[curidx];
            } while (TrFuncs.StrNCmp(sCurTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
    } // end class
} // end ns
