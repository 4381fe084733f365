/*
 * Applies prescription-review rules to an array of S_TASK entries. Each method walks the tasks and
 * works out flags for a prescription once, when the five-character cSpecSeqNo changes. It then
 * decides per task whether to record a message through tr_expert_jrnae_msg or an adjustment
 * through tr_expert_jrnae_jojung_insert. Every method returns 0 at once when strRule_Exam_OK is
 * "N", calls tr_expert_process_sort first when cIsSort is 'Y', and stops at the end of the array
 * or at the first later task whose first ten rule-number characters differ from strRuleNum.
 * Several methods pass each task to tr_expert_iltu_sum and compare the collected totals with
 * limits from tr_expert_week_chk or tr_expert_month_count. Result codes are a MidX slice of the
 * task's rule number with a suffix appended, so a slice "024205" plus "0001" gives "0242050001".
 */
using System.Collections;

using System.Windows.Forms;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// 필수사항
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0242050001(S_TASK[] sPrmTaskArr)
        {
            // Each flag holds the result of a lookup for the current prescription and keeps it for
            // that prescription's tasks until the number changes.
            char cExistsAge = 'N';
            char cExistsJuiDang = 'N';
            char cExistsJuiDangBegi = 'N';
            S_TASK pSTask;
            int i, j;
            // Starts as five spaces so that the first task, unless its own number is blank, counts
            // as a new prescription and triggers the lookups.
            string sJeSpecSeqNo = "".PadRight(5);
            string sKs_Yn = "";

            // The early return leaves the array untouched; past it, the array needs at least one
            // task, since index 0 is read with no length check.
            if (strRule_Exam_OK == "N") return 0;

            j = i = 0;
            pSTask = sPrmTaskArr[i];

            // nTaskCnt is passed by ref, so the sort may update that shared count.
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = i = 0;
            // Index 0 is read again after the optional sort so the loop starts from the task that
            // is first at this point.
            pSTask = sPrmTaskArr[i];

            //** 새로운 약속일때 **//
            while (true)
            {
                // A five-character mismatch with the remembered number marks a new prescription,
                // and the lookups in this block run once per run of equal numbers. If tasks of one
                // prescription are not next to each other, the lookups repeat each time the number
                // reappears.
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);

                    //연령경고
                    cExistsAge = tr_expert_sang_exists_check(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    //주의사항(장기사용)
                    cExistsJuiDang = tr_expert_sang_exists_check(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + "0001", "B", "X", '1');
                    // The class char returned here is compared with '2' below, and only together
                    // with the long-use caution flag.
                    cExistsJuiDangBegi = tr_Expert_ge_clause_cls(pSTask.sItem.cSpecSeqNo);
                }

                if (cExistsAge != 'Y')              // 연령경고불포함이면(즉..연령는 포함되어 있으면 응급처리하지 않음)
                {
                    // With no age warning, a task gets an adjustment record only when the long-use
                    // caution was found and the class is '2'. Every other case gets a message
                    // under the same code; for example, caution 'Y' with class '1' still ends in a
                    // message.
                    if (cExistsJuiDang == 'Y' && cExistsJuiDangBegi == '2')
                        tr_expert_jrnae_jojung_insert(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    else
                        tr_expert_jrnae_msg(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                // The first task is handled before any rule-number test. Each later task must
                // match strRuleNum in its first ten characters, so the loop covers the first task
                // plus the unbroken run of matching tasks behind it.
                if (++i >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }

            // Every path returns 0; findings are left only through the message and adjustment
            // calls.
            return 0;
        }
        /// <summary>
        /// 필수사항
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0242060001(S_TASK[] sPrmTaskArr)
        {
            char cExistsAge = 'N';
            // Holds the "O"-mode lookup on the same 0001 code that the age check reads in "I"
            // mode.
            char cExistsTime = 'N';
            S_TASK pSTask;
            int i, j;
            string sJeSpecSeqNo = "".PadRight(5);
            string sKs_Yn = "";

            // Same early exit and same need for at least one task as the rule above.
            if (strRule_Exam_OK == "N") return 0;

            j = i = 0;
            pSTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = i = 0;
            pSTask = sPrmTaskArr[i];

            //** 새로운 약속일때 **//
            while (true)
            {
                // On a new prescription both lookups are refreshed together, so the two flags
                // describe the same prescription.
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    // Copying the new number makes the following tasks of the same prescription
                    // skip the lookups.
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);

                    //연령경고
                    cExistsAge = tr_expert_sang_exists_check(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    //투여시간_TIME
                    cExistsTime = tr_expert_sang_exists_check(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + "0001", "O", "X");
                }

                if (cExistsAge != 'Y')              // 연령경고불포함이면(즉..연령는 포함되어 있으면 응급처리하지 않음)
                {
                    // The choice between an adjustment and a message rests only on the
                    // administration-time flag; no class from tr_Expert_ge_clause_cls is consulted
                    // in this rule.
                    if (cExistsTime == 'Y')
                        tr_expert_jrnae_jojung_insert(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    else
                        tr_expert_jrnae_msg(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                if (++i >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[i];

                // Stops at the first later task with a different rule number, even if matching
                // tasks appear further on.
                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        /// <summary>
        /// 권장사항
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0242070001(S_TASK[] sPrmTaskArr)
        {
            char cExistsAge = 'N';		/* 연령경고 */
            char cExistsBl = 'N';
            // The 31 floor keeps the clearing loop below in range when there are fewer tasks than
            // that.
            string[] sJkArr = new string[System.Math.Max(31, sPrmTaskArr.Length)];
            int[] nRuleArr = new int[31];
            // cnt_arr is the block passed to tr_expert_week_chk. Slot 0 gets the number of
            // prescriptions collected so far, and slot 1 is set to 1 before each call.
            int[] cnt_arr = new int[31];
            int age_cnt = 0;

            int i, j;
            // buho_cnt counts the prescriptions recorded in sJkArr and is what feeds cnt_arr[0].
            int buho_cnt = 0;
            int nJKcount = 0;
            char Tr_Gs_kwamok_Gb = 'N';
            double gFDdMqtyExecFreq = 0;

            string sJeSpecSeqNo = "".PadRight(5);
            string sDivCd = string.Empty;

            // These lists are filled by tr_expert_iltu_sum and read at index nDrugDDMQtyArrCnt.
            // They are created once here and are not cleared when the prescription changes.
            ArrayList pDrugDdMqtyExecFreqArr = new ArrayList();				//투여단위
            ArrayList pMDcnExecFreqArr = new ArrayList();				    //횟수
            ArrayList pMDoseQtyR1ExecFreqArr = new ArrayList();				//용량
            ArrayList pMDoseQtyR2ExecFreqArr = new ArrayList();			    //용량
            S_TASK pSTask;

            int nDrugDDMQtyArrCnt = 0;

            if (strRule_Exam_OK == "N") return 0;

            // Clears the first 31 slots; sJkArr collects one prescription number per distinct
            // prescription and has a slot for every task, so every prescription fits.
            for (int k = 0; k < 31; k++)
            {
                nRuleArr[k] = 0;
                cnt_arr[k] = 0;
                sJkArr[k] = "";
            }

            buho_cnt = i = j = 0;
            pSTask = sPrmTaskArr[i];

            // Both codes come from the task at index 0 before the optional sort and are reused for
            // every task of the loop. The 0001 code drives cExistsAge and the 0002 code drives
            // cExistsBl.
            string sAgeJang = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0001");
            string sAgeDongGgung = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0002");

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = i = 0;
            pSTask = sPrmTaskArr[i];

            //** 새로운 약속일때 **//
            while (true)
            {
                // On a new prescription its flags, class, count and week limit are recomputed;
                // tasks sharing the number reuse them.
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);
                    cExistsAge = tr_expert_sang_exists_check(pSTask, sAgeJang, "I", "X");
                    cExistsBl = tr_expert_sang_exists_check(pSTask, sAgeDongGgung, "I", "X");

                    // The number goes into slot buho_cnt, which then rises by one; with three
                    // distinct prescriptions so far, slots 0 to 2 are filled and buho_cnt is 3.
                    TrFuncs.StrNCpy(ref sJkArr[buho_cnt++], sJeSpecSeqNo, 5);

                    Tr_Gs_kwamok_Gb = tr_Expert_ge_clause_cls(pSTask.sItem.cSpecSeqNo);
                    // nJKcount is computed once per prescription from position i, and only whether
                    // it is above zero matters, in the branch that gives code 04.
                    nJKcount = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "10|11", "X", "A");

                    cnt_arr[0] = buho_cnt;
                    cnt_arr[1] = 1;
                    // cnt_arr[0] is the prescription count just reached and cnt_arr[1] is 1. The
                    // returned age_cnt is the limit the R2 total is compared against in the branch
                    // that gives code 03.
                    age_cnt = tr_expert_week_chk(sJkArr, cnt_arr);
                }

                // Called for every task, not once per prescription, so the totals grow task by
                // task. The reads below index the lists with nDrugDDMQtyArrCnt as this call leaves
                // it.
                tr_expert_iltu_sum(pSTask, ref pDrugDdMqtyExecFreqArr, ref pMDcnExecFreqArr, ref pMDoseQtyR1ExecFreqArr, ref pMDoseQtyR2ExecFreqArr, ref nDrugDDMQtyArrCnt);

                // The fetches run in order and stop at the first 'Y', with sDivCd passed by ref to
                // each call made. The last clause applies when the login use code is 3 and the
                // item's division type is "1".
                if (tr_expert_special_fetch(pSTask, "JS005", 'L', ref sDivCd) == 'Y'
                    || tr_expert_special_fetch(pSTask, "JS006", 'L', ref sDivCd) == 'Y'
                    || tr_expert_special_fetch(pSTask, "JS007", 'L', ref sDivCd) == 'Y'
                    || tr_expert_special_fetch(pSTask, "JS008", 'L', ref sDivCd) == 'Y'
                    || (TrPublic.loginInfo.iUseGubun == 3 && pSTask.sItem.cDivTypeCd == "1"))
                {
                    // If RoundTrunc drops the fraction, a daily unit of 1.5 becomes 1 and no
                    // longer passes the > 1 test that leads to code 05.
                    gFDdMqtyExecFreq = TrFuncs.RoundTrunc(pSTask.sItem.fDdMqtyExecFreq);      //투여단위는 소수이하 무시
                }
                else
                {
                    gFDdMqtyExecFreq = pSTask.sItem.fDdMqtyExecFreq;
                }

                // The first matching branch wins. With the age warning, a count total over 2 gives
                // the CONST_STR_PREC_01 code, else an R1 total over 3 gives 02, else nothing.
                // Without it, a unit over 1 gives 05, else an R2 total over age_cnt gives 03, else
                // class '1' with no 0002 finding and a positive nJKcount gives 04. Example: no
                // warning, unit 1, R2 total 8 and age_cnt 7 give 03.
                if (cExistsAge == 'Y' && TrFuncs.StrToDouble(pMDcnExecFreqArr[nDrugDDMQtyArrCnt].ToString()) > 2)   //횟수
                {
                    tr_expert_jrnae_msg(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (gFDdMqtyExecFreq > 1 && cExistsAge != 'Y')   //투여단위
                {
                    tr_expert_jrnae_msg(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + "05", "N", '1');
                }
                else if (cExistsAge == 'Y' && TrFuncs.StrToDouble(pMDoseQtyR1ExecFreqArr[nDrugDDMQtyArrCnt].ToString()) > 3)   //용량
                {
                    tr_expert_jrnae_msg(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (cExistsAge != 'Y')
                {
                    // Reached only with no age warning and a unit of at most 1; age_cnt is the
                    // value from the latest prescription change.
                    if (TrFuncs.StrToDouble(pMDoseQtyR2ExecFreqArr[nDrugDDMQtyArrCnt].ToString()) > age_cnt)
                    {
                        tr_expert_jrnae_msg(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + "03", "N", '1');
                    }
                    else if (cExistsAge == 'N' && cExistsBl == 'N' && nJKcount > 0 && Tr_Gs_kwamok_Gb == '1')
                    {
                        tr_expert_jrnae_msg(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + "04", "N", '1');
                    }
                }

                if (++i >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        /// <summary>
        /// 권장사항
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0242190001(S_TASK[] sPrmTaskArr)
        {
            char cExistsNono = 'N';       //연령 노인
            char cExistsPigugan = 'N';    //청소년 폐기능
            char cGsYn = 'N';

            S_TASK pSTask;       
            int i, j;
            int nDrugDDMQtyArrCnt = 0;

            string sJeSpecSeqNo = "".PadRight(5);

            ArrayList pDrugDdMqtyExecFreqArr = new ArrayList();				//투여단위
            ArrayList pMDcnExecFreqArr = new ArrayList();				    //횟수
            ArrayList pMDoseQtyR2ExecFreqArr = new ArrayList();				//용량

            if (strRule_Exam_OK == "N") return 0;

            j = i = 0;
            pSTask = sPrmTaskArr[i];

            // All five codes are built from the index-0 task before the optional sort. Yn_Begi,
            // cond_jang and cond_dong carry the short message suffixes, while cond_young_pjk and
            // trSangTypeCd end in 0001 and 0002 for the lookups.
            string Yn_Begi = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), CONST_STR_PREC_01);
            string cond_jang = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "02");
            string cond_dong = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "03");
            string cond_young_pjk = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0001");
            string trSangTypeCd = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0002");

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = i = 0;
            pSTask = sPrmTaskArr[i];

            //** 새로운 약속일때 **//
            while (true)
            {
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);

                    //처방별로 처방전에 특정한 정보가 있는지 유무를 구한다.// 연령노인
                    cExistsNono = tr_expert_sang_exists_check(pSTask, cond_young_pjk, "I", "X");
                    //처방별로 처방전에 특정한 정보가 있는지 유무를 구한다.// 청소년,폐기능
                    cExistsPigugan = tr_expert_sang_exists_check(pSTask, trSangTypeCd, "I", "X");
                    // cGsYn is compared with '2' in the first branch only.
                    cGsYn = tr_Expert_ge_clause_cls(pSTask.sItem.cSpecSeqNo);
                }

                // This form passes three lists, the third being the pMDoseQtyR2ExecFreqArr read
                // below, and every task adds to the running totals.
                tr_expert_iltu_sum(pSTask, ref pDrugDdMqtyExecFreqArr, ref pMDcnExecFreqArr, ref pMDoseQtyR2ExecFreqArr, ref nDrugDDMQtyArrCnt);                

                // The fixed-code lookup sits inside the condition, so it runs per task and only
                // when both cached flags are not 'Y'. A task with the 0002 finding skips this
                // branch and is judged on totals: a count over 2 gives cond_jang, else an R2 total
                // over 10 gives cond_dong. For example, a count of 3 gives cond_jang even if the
                // dose total is 12.
                if (cExistsNono != 'Y' && cExistsPigugan != 'Y' && tr_expert_sang_exists_check(pSTask, "0105010001", "I", "X") != 'Y' && cGsYn == '2')
                {
                    tr_expert_jrnae_msg(pSTask, Yn_Begi, "N", '1');
                }   
                else if (cExistsPigugan == 'Y')
                {
                    if (TrFuncs.StrToDouble(pMDcnExecFreqArr[nDrugDDMQtyArrCnt].ToString()) > 2)
                    {
                        tr_expert_jrnae_msg(pSTask, cond_jang, "N", '1');
                    }
                    else if (TrFuncs.StrToDouble(pMDoseQtyR2ExecFreqArr[nDrugDDMQtyArrCnt].ToString()) > 10)
                    {
                        tr_expert_jrnae_msg(pSTask, cond_dong, "N", '1');
                    }
                }

                if (++i >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }               
        /// <summary>
        /// 권장사항
        /// </summary>
        private int tr_expert_check_0242470001(S_TASK[] sPrmTaskArr)
        {
            int nRet = 0;
            int nJKcnt, j;
            int[] cnt_arr = new int[31];
            int[] nRuleArr2 = new int[31];
            // The 31 floor keeps the clearing loop below in range when there are fewer tasks than
            // that.
            string[] sSpSpecSeqArr = new string[System.Math.Max(31, sPrmTaskArr.Length)];
            ArrayList pDrugDdMqtyExecFreqArr = new ArrayList();				//투여단위
            ArrayList pMDcnExecFreqArr = new ArrayList();				    //횟수
            ArrayList pMDoseQtyR1ExecFreqArr = new ArrayList();				//용량
            ArrayList pMDoseQtyR2ExecFreqArr = new ArrayList();			    //용량
            S_TASK pSTask;
            int i;
            int nDrugDDMQtyArrCnt = 0;
            double gFDdMqtyExecFreq = 0;
            string sDivCd = string.Empty;
            string sJeSpecSeqNo = "".PadRight(5);

            if (strRule_Exam_OK == "N") return 0;

            for (int k = 0; k < 31; k++)
            {
                nRuleArr2[k] = 0;
                cnt_arr[k] = 0;
                sSpSpecSeqArr[k] = "";
            }

            nJKcnt = 0;
            j = i = 0;
            pSTask = sPrmTaskArr[i];

            // rule_03 carries the "02" suffix and rule_02 the CONST_STR_PREC_01 one; both come
            // from the index-0 task before the optional sort.
            string rule_02 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), CONST_STR_PREC_01);
            string rule_03 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "02");
            string rule_04 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "03");
            string rule_15 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0001");
            string rule_16 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0002");

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = i = 0;
            pSTask = sPrmTaskArr[i];

            //** 새로운 약속일때 **//
            while (true)
            {
                // A new prescription only records its number in this rule; no lookups are made.
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);
                    // nJKcnt grows once per distinct prescription; there is a slot for every task.
                    TrFuncs.StrNCpy(ref sSpSpecSeqArr[nJKcnt++], sJeSpecSeqNo, 5);
                }
                
                // Every task adds to the totals, and only the R2 total at index nDrugDDMQtyArrCnt
                // is tested below.
                tr_expert_iltu_sum(pSTask, ref pDrugDdMqtyExecFreqArr, ref pMDcnExecFreqArr, ref pMDoseQtyR1ExecFreqArr, ref pMDoseQtyR2ExecFreqArr, ref nDrugDDMQtyArrCnt);

                // Unlike the rules that call it once per prescription, the week check runs for
                // every task here, with cnt_arr[0] set to the prescriptions collected so far and
                // nRet taking each result.
                cnt_arr[0] = nJKcnt;
                cnt_arr[1] = 1;
                nRet = tr_expert_week_chk(sSpSpecSeqArr, cnt_arr);

                if (tr_expert_special_fetch(pSTask, "JS005", 'L', ref sDivCd) == 'Y'
                    || tr_expert_special_fetch(pSTask, "JS006", 'L', ref sDivCd) == 'Y'
                    || tr_expert_special_fetch(pSTask, "JS007", 'L', ref sDivCd) == 'Y'
                    || tr_expert_special_fetch(pSTask, "JS008", 'L', ref sDivCd) == 'Y'
                    || (TrPublic.loginInfo.iUseGubun == 3 && pSTask.sItem.cDivTypeCd == "1"))
                {
                    gFDdMqtyExecFreq = TrFuncs.RoundTrunc(pSTask.sItem.fDdMqtyExecFreq);
                }
                else
                {
                    gFDdMqtyExecFreq = pSTask.sItem.fDdMqtyExecFreq;
                }

                // The R2 total is tested first, and above nRet it gives rule_03. Only when it is
                // within the limit does a daily unit over 1 give rule_02. Example: an R2 total of
                // 5 with nRet 7 and an unrounded unit of 1.5 gives rule_02.
                if (TrFuncs.StrToDouble(pMDoseQtyR2ExecFreqArr[nDrugDDMQtyArrCnt].ToString()) > nRet)
                {
                    tr_expert_jrnae_msg(pSTask, rule_03, "N", '1');
                }
                else if (gFDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_msg(pSTask, rule_02, "N", '1');
                }

                if (++i >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        /// <summary>
        /// 권장사항 
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0241520001(S_TASK[] sPrmTaskArr)
        {
            char cExistsAge = 'N';
            bool bClauseSkip = false;
            S_TASK pSTask;
            int j;
            string sJeSpecSeqNo = "".PadRight(5);           

            ArrayList pDrugDdMqtyExecFreqArr = new ArrayList();				//투여단위
            ArrayList pMDcnExecFreqArr = new ArrayList();				    //횟수

            if (strRule_Exam_OK == "N") return 0;

            j = 0;
            pSTask = sPrmTaskArr[j];

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = 0;
            pSTask = sPrmTaskArr[j];

            //** 새로운 약속일때 **//
            while (true)
            {
                // The 0001 lookup and the class test are refreshed together for each new
                // prescription and reused for its later tasks.
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);
                    cExistsAge = tr_expert_sang_exists_check(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0001"), "I", "X"); //"<특정상병>"
                    // A prescription with class '1' is left out, and the lines of later
                    // prescriptions are still checked.
                    bClauseSkip = ('1' == tr_Expert_ge_clause_cls(pSTask.sItem.cSpecSeqNo));
                }
                
                // A task gets the message only when its prescription is not in class '1' and the
                // 0001 lookup did not return 'Y'.
                if (!bClauseSkip && cExistsAge != 'Y')
                {
                    tr_expert_jrnae_msg(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), CONST_STR_PREC_01), "N", '1');
                }

                if (++j >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[j];

                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        /// <summary>
        /// 권장사항
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0241530001(S_TASK[] sPrmTaskArr)
        {
            char cExistsAge = 'N';
            char cExistsOUT = 'N';
            int nCount = 0;
            int[] cnt_arr = new int[31];
            int[] nRuleArr = new int[31];       //룰 넘버
            string[] sJkArr = new string[System.Math.Max(31, sPrmTaskArr.Length)];
            char OUT_TF = 'N';
            S_TASK pSTask;
            int j;
            int nJKcount = 0;

            string sJeSpecSeqNo = "".PadRight(5);
            string sDivCd = string.Empty;
            string Tr_rule_1, Tr_rule_2, Tr_rule_3, Tr_rule_4, Tr_rule_5;

            ArrayList pDrugDdMqtyExecFreqArr = new ArrayList();				//투여단위
            ArrayList pMDcnExecFreqArr = new ArrayList();				    //횟수

            double gFDdMqtyExecFreq = 0;

            if (strRule_Exam_OK == "N") return 0;

            for (int k = 0; k < 31; k++)
            {
                cnt_arr[k] = 0;
                nRuleArr[k] = 0;
                sJkArr[k] = "";
            }

            j = 0;
            pSTask = sPrmTaskArr[j];

            // Tr_rule_1 to Tr_rule_4 are message codes and Tr_rule_5 is the 0001 lookup code, all
            // taken from the index-0 task before the optional sort.
            Tr_rule_1 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), CONST_STR_PREC_01);
            Tr_rule_2 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "02");
            Tr_rule_3 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "03");
            Tr_rule_4 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "04");
            Tr_rule_5 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0001");

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = 0;
            pSTask = sPrmTaskArr[j];

            //** 새로운 약속일때 **//
            while (true)
            {
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sJkArr[nCount++], sJeSpecSeqNo, 5);                   

                    OUT_TF = tr_Expert_ge_clause_cls(pSTask.sItem.cSpecSeqNo);
                    // Only one flag is refreshed per prescription: class '2' refreshes the "I"
                    // lookup and any other class the "O" lookup. Each flag is read below only
                    // under a class that refreshed it, so a value left from an earlier
                    // prescription is not read.
                    if (OUT_TF == '2')
                    {
                        cExistsAge = tr_expert_sang_exists_check(pSTask, Tr_rule_5, "I", "X"); //"<특정상병>"
                    }
                    else
                    {
                        cExistsOUT = tr_expert_sang_exists_check(pSTask, Tr_rule_5, "O", "X");
                    }
                    // Counted from position j once per prescription; only whether it is above zero
                    // matters, in the Tr_rule_4 branch.
                    nJKcount = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, j, "10|11", "X", "A");
                }

                // For special items, and for use code 3 with division type "1", the daily quantity
                // goes through RoundTrunc before the unit limits of 1 and 2 are tested.
                if (tr_expert_special_fetch(pSTask, "JS005", 'L', ref sDivCd) == 'Y'
                    || tr_expert_special_fetch(pSTask, "JS006", 'L', ref sDivCd) == 'Y'
                    || tr_expert_special_fetch(pSTask, "JS007", 'L', ref sDivCd) == 'Y'
                    || tr_expert_special_fetch(pSTask, "JS008", 'L', ref sDivCd) == 'Y'
                    || (TrPublic.loginInfo.iUseGubun == 3 && pSTask.sItem.cDivTypeCd == "1"))
                {
                    gFDdMqtyExecFreq = TrFuncs.RoundTrunc(pSTask.sItem.fDdMqtyExecFreq);
                }
                else
                {
                    gFDdMqtyExecFreq = pSTask.sItem.fDdMqtyExecFreq;
                }
                                
                // The first matching branch wins. In class '2', no 0001 finding gives Tr_rule_1,
                // otherwise a unit over 1 gives Tr_rule_2. In class '1', a positive nJKcount with
                // the "O" finding gives Tr_rule_4, otherwise a unit over 2 gives Tr_rule_3. Other
                // classes get nothing. Example: class '1', nJKcount 0 and unit 3 give Tr_rule_3.
                if (cExistsAge != 'Y' && OUT_TF == '2')
                {
                    //특정분류&약사법(투여단위)
                    tr_expert_jrnae_msg(pSTask, Tr_rule_1, "N", '1');
                }
                else if (OUT_TF == '1' && nJKcount > 0 && cExistsOUT == 'Y')
                {
                    tr_expert_jrnae_msg(pSTask, Tr_rule_4, "N", '1');
                }
                else if (OUT_TF == '2' && gFDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_msg(pSTask, Tr_rule_2, "N", '1');
                }
                else if (OUT_TF == '1' && gFDdMqtyExecFreq > 2)
                {
                    tr_expert_jrnae_msg(pSTask, Tr_rule_3, "N", '1');
                }

                if (++j >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[j];

                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        /// <summary>
        /// 권장사항
        /// </summary>
        private int tr_expert_check_0241160001(S_TASK[] sPrmTaskArr)
        {
            int[] cnt_arr = new int[31];
            int[] nRuleArr = new int[31];

            char cExistsOut = 'N';

            int nMonthCnt = 0;
            int nWeekCnt = 0;
            int j;
            int nJKcount = 0;
            int nDrugDDMQtyArrCnt = 0;

            string[] sJkArr = new string[System.Math.Max(31, sPrmTaskArr.Length)];

            string sJeSpecSeqNo = "".PadRight(5);

            S_TASK pSTask;

            ArrayList pDrugDdMqtyExecFreqArr = new ArrayList();				//투여단위
            ArrayList pMDcnExecFreqArr = new ArrayList();				    //횟수
            ArrayList pMDoseQtyR1ExecFreqArr = new ArrayList();				//용량
            ArrayList pMDoseQtyR2ExecFreqArr = new ArrayList();			    //용량

            if (strRule_Exam_OK == "N") return 0;

            for (int k = 0; k < 31; k++)
            {
                cnt_arr[k] = 0;
                nRuleArr[k] = 0;
                sJkArr[k] = "";
            }

            j = nJKcount = 0;
            pSTask = sPrmTaskArr[j];

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = 0;
            pSTask = sPrmTaskArr[j];
            //** 새로운 약속일때 **//
            while (true)
            {
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);
                    // Records the prescription number, then tr_expert_week_chk gets the count just
                    // reached in cnt_arr[0]. Its result, nWeekCnt, is the limit for the R2 total
                    // below.
                    TrFuncs.StrNCpy(ref sJkArr[nJKcount++], sJeSpecSeqNo, 5);
                    nMonthCnt = tr_expert_month_count(sJeSpecSeqNo);            //개월수체크

                    cnt_arr[0] = nJKcount;
                    cnt_arr[1] = 1;
                    nWeekCnt = tr_expert_week_chk(sJkArr, cnt_arr);

                    tr_expert_sang_exists_check(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0001"), "I", "X");  //특정상병
                    // cExistsOut comes from the "O"-mode lookup on the 0001 code and decides
                    // between an adjustment and a message below.
                    cExistsOut = tr_expert_sang_exists_check(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0001"), "O", "X");

                    // Fresh lists on each new prescription mean tr_expert_iltu_sum starts from
                    // empty lists for every prescription. nDrugDDMQtyArrCnt is not reset here and
                    // is left to that call.
                    pDrugDdMqtyExecFreqArr = new ArrayList();				//투여단위
                    pMDcnExecFreqArr = new ArrayList();				        //횟수
                    pMDoseQtyR1ExecFreqArr = new ArrayList();				//용량
                    pMDoseQtyR2ExecFreqArr = new ArrayList();			    //용량
                }
                // Tasks whose daily quantity times count is zero or negative are skipped and add
                // nothing to the totals; 0.5 × 3 = 1.5 passes, while a count of 0 does not.
                if (pSTask.sItem.fDdMqtyExecFreq * pSTask.sItem.lMdcnExecFreq > 0)
                {  //투여량*횟수
                    tr_expert_iltu_sum(pSTask, ref pDrugDdMqtyExecFreqArr, ref pMDcnExecFreqArr, ref pMDoseQtyR1ExecFreqArr, ref pMDoseQtyR2ExecFreqArr, ref nDrugDDMQtyArrCnt);
                    if (cExistsOut == 'Y')
                    {
                        // This rule uses the fixed code "02411601" for both outcomes instead of
                        // deriving it from the task's rule number. The "O" finding takes
                        // precedence, and the R2 total is compared with nWeekCnt only when that
                        // finding is absent.
                        tr_expert_jrnae_jojung_insert(pSTask, "02411601", "B", "X");
                    }
                    else if (TrFuncs.StrToDouble(pMDoseQtyR2ExecFreqArr[nDrugDDMQtyArrCnt].ToString()) > nWeekCnt)
                    {
                        tr_expert_jrnae_msg(pSTask, "02411601", "N", '1');
                    }
                }                

                if (++j >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[j];
                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }           

            return 0;
        }

        /// <summary>
        /// 권장사항
        /// </summary>
        private int tr_expert_check_0241170001(S_TASK[] sPrmTaskArr)
        {
            int nMonthCnt = 0;
            char cExistsBegi = 'N';
            int j;
            // Holds a running sum of lMdcnExecFreq values for the current prescription.
            double gFDdMqtyExecFreq = 0;
            string sJeSpecSeqNo = "".PadRight(5);
            string Tr_rule_1, Tr_rule_2, Tr_rule_3, Tr_rule_4, Tr_rule_5, Tr_rule_6, Tr_rule_7;

            ArrayList pDrugDdMqtyExecFreqArr = new ArrayList();				//투여단위
            ArrayList pMDcnExecFreqArr = new ArrayList();				    //횟수
            S_TASK pSTask;


            if (strRule_Exam_OK == "N") return 0;

            j = 0;
            pSTask = sPrmTaskArr[j];

            Tr_rule_1 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), CONST_STR_PREC_01);
            Tr_rule_2 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "02");
            Tr_rule_3 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "03");
            Tr_rule_4 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "04");
            Tr_rule_5 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0001");            //'연령경고'
            Tr_rule_6 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0002");
            Tr_rule_7 = string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0003");

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = 0;
            pSTask = sPrmTaskArr[j];
            
            while (true)
            {
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    // The running total is cleared on each new prescription, so it sums counts for
                    // one prescription only.
                    gFDdMqtyExecFreq = 0;
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);
                    tr_expert_sang_exists_check(pSTask, Tr_rule_5, "I", "X");
                    // cExistsBegi comes from the "O"-mode lookup on the 0002 code; a 'Y' turns
                    // each task of the prescription into an adjustment instead of a limit test.
                    cExistsBegi = tr_expert_sang_exists_check(pSTask, Tr_rule_6, "O", "X");
                    // nMonthCnt is the limit the running count total is compared with below.
                    nMonthCnt = tr_expert_month_count(sJeSpecSeqNo);                                         //개월수체크
                    tr_Expert_ge_inoutday(sJeSpecSeqNo);
                    tr_Expert_ge_clause_cls(pSTask.sItem.cSpecSeqNo);
                }

                //투여기간(SUM)일수 증가
                gFDdMqtyExecFreq += pSTask.sItem.lMdcnExecFreq;

                // The test runs on the running total after each task, so once the limit is passed
                // every later task of that prescription gets the message too. Example: a limit of
                // 30 with counts 14, 14 and 7 gives totals 14, 28 and 35, so only the third task
                // is flagged; a fourth task of 5 (total 40) would also be flagged.
                if (cExistsBegi == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(pSTask, Tr_rule_1, "B", "X");
                }
                else if (gFDdMqtyExecFreq > nMonthCnt)
                {
                    tr_expert_jrnae_msg(pSTask, Tr_rule_1, "N", '1');
                }

                if (++j >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[j];

                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }
            return 0;
        }
        /// <summary>
        /// 권장사항
        /// </summary>
        private int tr_expert_check_0241180001(S_TASK[] sPrmTaskArr)
        {
            int j;
            int nMonthCnt = 0;          //개월수
            int nWeekCnt = 0;
            int[] cnt_arr = new int[31];
            int[] nRuleArr = new int[31];         
            char cExistsAge;            //'연령경고'
            char cExistsBegi = 'N';
            char buho = 'N';
            // Set to 0 only here and not reset when the prescription changes, so the total runs
            // across every task the loop visits.
            double gFDdMqtyExecFreq = 0;
            // The 31 floor keeps the clearing loop in range when there are fewer tasks than that.
            string[] sJkArr = new string[System.Math.Max(31, sPrmTaskArr.Length)];         
            string sJeSpecSeqNo = "".PadRight(5);

            int nJKcount = 0;
            string sDivCd = string.Empty;
            S_TASK pSTask;

            if (strRule_Exam_OK == "N") return 0;

            j = 0;
            pSTask = sPrmTaskArr[j];

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            for (int k = 0; k < 31; k++)
            {
                nRuleArr[k] = 0;
                cnt_arr[k] = 0;
                sJkArr[k] = "";
            }

            j = 0;
            pSTask = sPrmTaskArr[j];
           
            while (true)
            {
                //** 새로운 약속일때 **//
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    // The age lookup runs in "I" mode and the cExistsBegi lookup in "O" mode, both
                    // on the same 0001 code.
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);
                    cExistsAge = tr_expert_sang_exists_check(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + "0001", "I", "X"); //연령경고
                    cExistsBegi = tr_expert_sang_exists_check(pSTask, TrFuncs.MidX(pSTask.cRuleNo, 1, 6) + "0001", "O", "X");
                    nMonthCnt = tr_expert_month_count(sJeSpecSeqNo); //개월수                       
                    // The number goes into sJkArr before tr_expert_week_chk is called, so
                    // cnt_arr[0] includes the current prescription; for the second prescription it
                    // is 2.
                    TrFuncs.StrNCpy(ref sJkArr[nJKcount++], sJeSpecSeqNo, 5);

                    cnt_arr[0] = nJKcount;
                    cnt_arr[1] = 1;
                    nWeekCnt = tr_expert_week_chk(sJkArr, cnt_arr);
                    // buho is the class that the message branch requires to be '2'.
                    buho = tr_Expert_ge_clause_cls(pSTask.sItem.cSpecSeqNo);
                    tr_Expert_ge_inoutday(pSTask.sItem.cSpecSeqNo);             //입원일자                                        
                    tr_expert_disease_cnt(sJeSpecSeqNo);                     //병명카운트                   
                }
                //투여기간(SUM)일수 증가

                if (pSTask.sItem.fDdMqtyExecFreq * pSTask.sItem.lMdcnExecFreq > 0)
                {  // 투여량*횟수
                    // Only tasks with a positive quantity-times-count product reach this point.
                    // Special items add RoundTrunc(daily quantity) times count, and others add the
                    // raw product. For example, quantity 1.5 with count 3 adds 4.5, or 3 if
                    // RoundTrunc drops the fraction.
                    if (tr_expert_special_fetch(pSTask, "JS005", 'L', ref sDivCd) == 'Y'
                        || tr_expert_special_fetch(pSTask, "JS006", 'L', ref sDivCd) == 'Y'
                        || tr_expert_special_fetch(pSTask, "JS007", 'L', ref sDivCd) == 'Y'
                        || tr_expert_special_fetch(pSTask, "JS008", 'L', ref sDivCd) == 'Y'
                        || (TrPublic.loginInfo.iUseGubun == 3 && pSTask.sItem.cDivTypeCd == "1"))
                    {
                        gFDdMqtyExecFreq += (double)TrFuncs.RoundTrunc(pSTask.sItem.fDdMqtyExecFreq) * (double)pSTask.sItem.lMdcnExecFreq;
                    }
                    else
                    {
                        gFDdMqtyExecFreq += (pSTask.sItem.fDdMqtyExecFreq * pSTask.sItem.lMdcnExecFreq);
                    }

                    // An "O" finding on the 0001 code turns each qualifying task into an
                    // adjustment. Otherwise a message needs both the running total above nWeekCnt
                    // and class '2'.
                    if (cExistsBegi == 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), CONST_STR_PREC_01), "B", "X");
                    }
                    else if (gFDdMqtyExecFreq > nWeekCnt && buho == '2')
                    {
                        tr_expert_jrnae_msg(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), CONST_STR_PREC_01), "N", '1');
                    }
                }                

                if (++j >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[j];
                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }            
            return 0;
        }
        /// <summary>
        /// 권장사항
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0240480001(S_TASK[] sPrmTaskArr)
        {
            char cExistsAge = 'N';
            // Three "I"-mode lookups per prescription, on the 0001, 0002 and 0003 codes, set
            // cExistsYakValueAge, cExistsAge and cExistValue in that order.
            char cExistsYakValueAge = 'N';
            char cExistValue = 'N';
            char cGsYn = 'N';
            S_TASK pSTask;
            int j;
            
            string sJeSpecSeqNo = "".PadRight(5);

            if (strRule_Exam_OK == "N") return 0;

            j = 0;
            pSTask = sPrmTaskArr[j];

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = 0;
            pSTask = sPrmTaskArr[j];

            //** 새로운 약속일때 **//
            while (true)
            {
                // All three flags and the class are refreshed together once per prescription.
                if (TrFuncs.StrNCmp(pSTask.sItem.cSpecSeqNo, sJeSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sJeSpecSeqNo, pSTask.sItem.cSpecSeqNo, 5);             
                    cExistsYakValueAge = tr_expert_sang_exists_check(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0001"), "I", "X");                                   
                    cExistsAge = tr_expert_sang_exists_check(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0002"), "I", "X");
                    cExistValue = tr_expert_sang_exists_check(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "0003"), "I", "X"); //특정상병   
                    cGsYn = tr_Expert_ge_clause_cls(pSTask.sItem.cSpecSeqNo);
                }

                // RoundTrunc is applied to every task here, not only to special items, so a class
                // '2' task with quantity 1.5 passes the > 1 test only if RoundTrunc keeps it above
                // 1. A match gives the 02 code and skips the checks below.
                if (cGsYn == '2' && (TrFuncs.RoundTrunc(pSTask.sItem.fDdMqtyExecFreq)) > 1) 
                {
                    tr_expert_jrnae_msg(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), "02"), "N", '1');
                }
                else if (TrFuncs.StrNCmp(pSTask.sItem.cDivCd, "F6932", 5) == 0)
                {
                    // Items whose division code starts with "F6932" use the 0003 finding in place
                    // of the 0002 one. In both cases the message also needs the 0001 lookup not to
                    // be 'Y'.
                    if (cExistsYakValueAge != 'Y' && cExistValue != 'Y')
                    {
                        tr_expert_jrnae_msg(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), CONST_STR_PREC_01), "N", '1');
                    }
                }
                else if (cExistsYakValueAge != 'Y' && cExistsAge != 'Y')
                {
                    tr_expert_jrnae_msg(pSTask, string.Concat(TrFuncs.MidX(pSTask.cRuleNo, 1, 6), CONST_STR_PREC_01), "N", '1');
                }


                if (++j >= sPrmTaskArr.Length) break;
                pSTask = sPrmTaskArr[j];
                
                if (TrFuncs.StrNCmp(pSTask.cRuleNo, strRuleNum, 10) != 0) break;
            }

            // Every path returns 0; findings are left only through the message calls.
            return 0;
        }
    }    
}
