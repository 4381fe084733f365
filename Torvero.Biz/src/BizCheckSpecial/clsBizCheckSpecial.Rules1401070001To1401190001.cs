/*
 * Runs rule checks, each over the tasks at the start of the task array whose first ten rule-number
 * characters equal strRuleNum, after an optional sort when cIsSort is 'Y'. Each check recomputes
 * claim-level facts only when the five-character claim sequence number changes between adjacent
 * tasks, then tests each item against limits. Examples of such facts are diagnosis presence,
 * earlier use, patient age, admission days and surgery. Hits go to tr_expert_jrnae_msg,
 * tr_expert_jrnae_msg_all or tr_expert_jrnae_jojung_insert with a code that is usually the rule
 * number's first six characters plus a two-digit suffix. Each check returns 0 and reads element 0
 * unguarded, so an empty array throws.
 */
using System;
using System.Windows.Forms;
using Torvero;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region function Implementation
        /// <summary>
        /// Flags items whose dHwetu exceeds an age-dependent ceiling. The age comes from
        /// tr_Expert_gc_get_age, fed with the diagnosis start date and patient number of the
        /// claim's first matching s_Mynae row.
        /// </summary>
        private int tr_expert_check_1401070001(S_TASK[] sPrmTaskArr)
        {
            S_TASK stTask;
            int sa;
            string l_prev_spec_seq = "".PadRight(5);
            int nMenAge = 0;
            string l_from_dt = string.Empty;
            string l_kyoro_n = string.Empty;
            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort (sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            // The loop body runs at least once, so the first task is checked even if its rule
            // number differs from strRuleNum; later tasks are checked only while their rule number
            // keeps matching.
            do
            {
                // l_prev_spec_seq starts as five spaces, so the first task enters this block.
                // Afterwards the block runs each time the claim number differs from the previous
                // task's, so the age is computed once per run of adjacent tasks of one claim.
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref l_prev_spec_seq, stTask.sItem.cSpecSeqNo, 5);
                    l_from_dt = string.Empty;
                    l_kyoro_n = string.Empty;
                    // Only the first s_Mynae row with the same claim number is used; with no
                    // match, both strings stay empty when passed to tr_Expert_gc_get_age.
                    for (int n = 0; n < this.nSujinCnt; ++n)
                    {
                        if (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, this.s_Mynae[n].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref l_from_dt, this.s_Mynae[n].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref l_kyoro_n, this.s_Mynae[n].cPatJuminNo, 13);
                            break;
                        }
                    }
                    nMenAge = tr_Expert_gc_get_age(l_from_dt, l_kyoro_n);
                }

                // Bands are tested from the oldest down, and each item is reported at most once.
                // Example: age 6 falls in 5 to 7, so dHwetu 8 exceeds 7 and gives suffix 04, while
                // dHwetu 7 gives nothing; rule 1401070001 with suffix 04 yields 14010704.
                if (nMenAge > CONST_LEN_KWA_SPDC)
                {
                    if (stTask.sItem.dHwetu > 20)
                    {
                        tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }
                else if (nMenAge >= 11 && nMenAge <= CONST_LEN_KWA_SPDC)
                {
                    if (stTask.sItem.dHwetu > 13)
                    {
                        tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "02", "N", '1');
                    }
                }
                else if (nMenAge >= 8 && nMenAge <= 10)
                {
                    if (stTask.sItem.dHwetu > 10)
                    {
                        tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "03", "N", '1');
                    }
                }
                else if (nMenAge >= 5 && nMenAge <= 7)
                {
                    if (stTask.sItem.dHwetu > 7)
                    {
                        tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "04", "N", '1');
                    }
                }
                else if (nMenAge >= 3 && nMenAge <= 4)
                {
                    if (stTask.sItem.dHwetu > 5)
                    {
                        tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "05", "N", '1');
                    }
                }
                else if (nMenAge >= 1 && nMenAge <= 2)
                {
                    if (stTask.sItem.dHwetu > 4)
                    {
                        tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "06", "N", '1');
                    }
                }
                else
                {
                    // Ages below 1 land here and get the tightest ceiling, 2.
                    if (stTask.sItem.dHwetu > 2)
                    {
                        tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "07", "N", '1');
                    }
                }
                // Leaving at the array end guards the index; otherwise the loop stops at the first
                // task whose rule number no longer matches.
                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Flags items of claims that have a diagnosis code starting J00 through J06 or J3, but
        /// only for rule numbers whose trailing suffix equals CONST_STR_PREC_01; the claim's clause
        /// class gates the diagnosis scan.
        /// </summary>
        private int tr_expert_check_1401080001(S_TASK[] sPrmTaskArr)
        {
            char tr_mbTDunso = 'N';
            char tr_jilbyung_yn = 'N';
            char tr_sang_yn = 'N';
            S_TASK stTask;
            int sa;
            string l_prev_spec_seq = "".PadRight(5);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort (sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            do
            {
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref l_prev_spec_seq, stTask.sItem.cSpecSeqNo, 5);
                    tr_jilbyung_yn = 'N';
                    // A claim of clause class '1' is skipped: its diagnosis rows are not scanned,
                    // so none of its items is flagged. Later claims are still checked.
                    tr_sang_yn = tr_Expert_ge_clause_cls(stTask.sItem.cSpecSeqNo);

                    // Diagnosis rows (s_SANG entries) of other claims are skipped, and the scan
                    // stops at the first qualifying row of this claim.
                    for (int n = 0; tr_sang_yn != '1' && n < this.nSangCnt; ++n)
                    {
                        if (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, this.s_SANG[n].cSpecSeqNo, 5) != 0)
                            continue;

                        //상병코드가 소아과의 우선진료상병, 참조상병: J0, J1, J2, J3, J4 
                        if ((TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J0", 2) == 0) || (TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J1", 2) == 0) ||
                            TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J2", 2) == 0 || TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J3", 2) == 0 ||
                            (TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J4", 2) == 0))
                        {
                            tr_mbTDunso = 'Y';
                        }
                        //상병코드가 질병코드 J00-J06 또는 상병코드가 J3인 사항 
                        if ((TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J00", 3) == 0) || (TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J01", 3) == 0) ||
                            (TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J02", 3) == 0) || (TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J03", 3) == 0) ||
                            (TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J04", 3) == 0) || (TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J05", 3) == 0) ||
                            (TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J06", 3) == 0) || (TrFuncs.StrNCmp(s_SANG[n].cSickSym, "J3", 2) == 0))
                        {
                            // Example: a code starting J069 matches J06 and J309 matches J3, while
                            // J209 and J07 match neither, so the scan moves on to the claim's next
                            // row.
                            tr_jilbyung_yn = 'Y';
                            break;
                        }
                        continue;
                    }
                }

                // The flag is reset when the claim changes, so only items of a qualifying claim
                // are flagged.
                if (TrFuncs.RMidX(stTask.cRuleNo.Trim(),1,2) == CONST_STR_PREC_01 && tr_jilbyung_yn == 'Y')
                {		//소아과 1-2차 질병제한
                    // The reported code always ends in 02, whatever suffix the rule number
                    // carries.
                    tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "02", "N", '1');
                }

                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Reports items of claims lacking the rule's 0001 diagnosis. For claims that have it,
        /// items are reported when daily quantity times a per-component weight exceeds 2550.
        /// </summary>
        private int tr_expert_check_1401100001(S_TASK[] sPrmTaskArr)
        {
            char tr_sang_yn = 'N';		//상병 여부
            S_TASK stTask;
            int sa;
            string l_prev_spec_seq = "".PadRight(5);			//	전진료명세서

            int tr_mbCount = 0;

            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort (sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            do
            {
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref l_prev_spec_seq, stTask.sItem.cSpecSeqNo, 5);
                    // Checked once per claim; the result is reused for every item until the claim
                    // number changes.
                    tr_sang_yn = tr_expert_sang_exists_check(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                if (tr_sang_yn != 'Y')
                {
                    // Without a qualifying diagnosis, every item of the claim is reported with
                    // suffix CONST_STR_PREC_01 and the quantity test is skipped.
                    tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // tr_mbCount is set for every item, so a component code outside the four cases
                    // gets 0 and can never exceed the limit.
                    switch (stTask.sItem.cMainCompnCd)
                    {
                        case "191501ATB": tr_mbCount = 250; break;
                        case "191502ATB": tr_mbCount = 500; break;
                        case "191503ATB": tr_mbCount = 850; break;
                        case "191504ATB": tr_mbCount = 1000; break;
                        default: tr_mbCount = 0; break;
                    }

                    // Example: fDdMqtyExecFreq 3 with code 191504ATB gives 3000, above 2550, so
                    // suffix 02 is reported; with 191503ATB it gives 2550, which is not above the
                    // limit.
                    if (stTask.sItem.fDdMqtyExecFreq * tr_mbCount > 2550)
                    {
                        tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }
                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Compares running administration counts per admission type against earlier use. It uses
        /// two diagnosis lists, 0001 and 0002, and for inpatients the claim's admission days from
        /// tr_Expert_ge_inoutday.
        /// </summary>
        private int tr_expert_check_1401110001(S_TASK[] sPrmTaskArr)
        {
            char tr_sang_yn_a = 'N', tr_sang_yn_b = 'N';		//	상병 여부
            double dYockCnt = 0;
            S_TASK stTask;
            int sa;
            int n_ay_value = 0;
            long l_execfreq = 0;

            string l_prev_spec_seq = "".PadRight(5);			//	전진료명세서
            string l_prev_pres_admit_type = "".PadRight(1);		//	입내원 구분'1'입원'2'외래
            string l_frm_dt = string.Empty;
            string l_to_dt = string.Empty;

            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort ( sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            do
            {
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref l_prev_spec_seq, stTask.sItem.cSpecSeqNo, 5);
                    tr_sang_yn_a = tr_expert_sang_exists_check(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    tr_sang_yn_b = tr_expert_sang_exists_check(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    tr_Expert_ge_clause_cls(stTask.sItem.cSpecSeqNo);
                    tr_Expert_ge_get_from_end_date(stTask.sItem, ref l_frm_dt, ref l_to_dt);
                    l_prev_pres_admit_type = "".PadRight(1);
                    // The start date is compared as text against 20080501, which orders correctly
                    // for same-length digit strings in year-month-day order.
                    if (TrFuncs.StrNCmp(l_frm_dt, "20080501", 8) < 0)
                    {
                        // break leaves the whole do-while, not just this claim: a claim starting
                        // before 20080501 ends the check, and no later task is examined.
                        break;
                    }
                }

                // l_prev_spec_seq was already updated above, so the first test never differs here.
                // A new claim clears the saved admission type, so it resets the running count too.
                if (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0 ||
                    TrFuncs.StrNCmp(stTask.sItem.cPrscAdmType, l_prev_pres_admit_type, 1) != 0)
                {
                    TrFuncs.StrNCpy(ref l_prev_pres_admit_type, stTask.sItem.cPrscAdmType, 1);
                    l_execfreq = 0;
                    // For inpatients ("1"), earlier use comes from tr_expert_sunhaeng_exists and
                    // the ceiling from the admission days. Other types use tr_expert_precb_fetch
                    // with the first eight characters of the prescription grant number, and
                    // n_ay_value keeps its last value.
                    if (l_prev_pres_admit_type == "1")
                    {  	//입원
                        dYockCnt = tr_expert_sunhaeng_exists(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "X", "T");
                        n_ay_value = tr_Expert_ge_inoutday(stTask.sItem.cSpecSeqNo);
                    }
                    else
                    {	//외래
                        dYockCnt = tr_expert_precb_fetch(sPrmTaskArr, sa, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "X", "Y", TrFuncs.MidX(stTask.sItem.cMprscGrantNo, 1, 8));
                    }
                }

                // l_execfreq sums lMdcnExecFreq over consecutive items of the same claim and
                // admission type.
                l_execfreq = l_execfreq + stTask.sItem.lMdcnExecFreq;

                // Each item gets at most one code. With no diagnosis it gets CONST_STR_PREC_01,
                // and with diagnosis A plus earlier use it gets 02. Diagnosis B alone gives
                // nothing.
                if (tr_sang_yn_a != 'Y' && tr_sang_yn_b != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (tr_sang_yn_a == 'Y')
                {
                    if (l_prev_pres_admit_type == "1")
                    {
                        // Example: n_ay_value 10, dYockCnt 4 and item counts 3 then 4; the first
                        // item totals 7 and passes, while the second totals 11 and is reported.
                        // Items with no earlier use are never reported here, even when their own
                        // count exceeds the days.
                        if (dYockCnt + l_execfreq > n_ay_value)
                        {
                            if (dYockCnt > 0)
                            {
                                tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "02", "B", "X");
                            }
                        }
                    }
                    else if (l_prev_pres_admit_type == "2")
                    {
                        // Outpatient items ("2") are reported whenever any earlier use exists,
                        // regardless of count; other admission types are not checked.
                        if (dYockCnt > 0)
                        {
                            tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                    }
                }
                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Chooses a daily-quantity ceiling from four earlier-use checks (0001 to 0004) and the
        /// patient's age, reporting fixed codes 14011201 to 14011204.
        /// </summary>
        private int tr_expert_check_1401120001(S_TASK[] sPrmTaskArr)
        {
            double dYockCntA = 0, dYockCntB = 0, dYockCntC = 0, dYockCntD = 0;
            string l_kyoro_n = string.Empty;
            int nMenAge = 0;
            S_TASK stTask;
            int sa;
            string l_prev_spec_seq = "".PadRight(5);			//	전진료명세서
            string tmp_sym = string.Empty;
            int nCtrtCnt = 0;
            string l_from_dt = string.Empty;

            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') this.tr_expert_process_sort (sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            do
            {
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref l_prev_spec_seq, stTask.sItem.cSpecSeqNo, 5);
                    // All four queries use "X","Y" and run once per claim; the age is derived from
                    // the claim's first s_Mynae row, as in tr_expert_check_1401070001.
                    dYockCntA = tr_expert_sunhaeng_exists(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dYockCntB = tr_expert_sunhaeng_exists(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                    dYockCntC = tr_expert_sunhaeng_exists(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0003", "X", "Y");
                    dYockCntD = tr_expert_sunhaeng_exists(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0004", "X", "Y");
                    l_from_dt = string.Empty;
                    l_kyoro_n = string.Empty;
                    for (int n = 0; n < this.nSujinCnt; ++n)
                    {
                        if (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, this.s_Mynae[n].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref l_from_dt, this.s_Mynae[n].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref l_kyoro_n, this.s_Mynae[n].cPatJuminNo, 13);
                            break;
                        }
                    }
                    nMenAge = tr_Expert_gc_get_age(l_from_dt, l_kyoro_n);
                }

                // With no earlier use of any of the four kinds, every item gets CONST_STR_PREC_01.
                if (dYockCntA == 0 && dYockCntB == 0 && dYockCntC == 0 && dYockCntD == 0)
                {
                    tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    nCtrtCnt = 0;
                    tmp_sym = string.Empty;
                    // Because && binds tighter than ||, this is true when B exists and the age is
                    // under 18, or when A exists and B does not. Example: age 20 with A and B both
                    // present fails here and falls through to the adult ceiling of 80.
                    if (dYockCntA > 0 && ((dYockCntB > 0 && nMenAge < 18) || dYockCntB == 0) || dYockCntB > 0 && nMenAge < 18)
                    {
                        // nCtrtCnt and tmp_sym are reset for each item before a ceiling is
                        // chosen.
                        nCtrtCnt = CONST_LEN_KWA_DENT;
                        if (dYockCntB > 0 && nMenAge < 18)
                        {
                            tmp_sym = "14011202";
                        }
                        else
                        {
                            tmp_sym = "14011201";
                        }
                    }
                    else
                    {
                        if (dYockCntB > 0 && nMenAge >= 18)
                        {
                            // Example: an adult with B present and daily quantity 90 exceeds 80
                            // and gets 14011203.
                            nCtrtCnt = 80;
                            tmp_sym = "14011203";
                        }
                    }

                    if (nCtrtCnt > 0)
                    {
                        if (stTask.sItem.fDdMqtyExecFreq > nCtrtCnt)
                        {
                            tr_expert_jrnae_msg(stTask, tmp_sym, "N", '1');
                        }
                    }
                    else if (dYockCntD > 0 && TrFuncs.StrNCmp(l_from_dt, "20130101", 8) < 0)
                    {
                        // Reached only when no ceiling was chosen, which means neither A nor B is
                        // present. D alone then gives 14011204 for claims whose start date sorts
                        // before 20130101 as text.
                        tr_expert_jrnae_msg(stTask, "14011204", "N", '1');
                    }
                }

                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Checks inpatient use against admission days. Other items are limited by weighted daily
        /// quantity, weighted dHwetu and the running count.
        /// </summary>
        private int tr_expert_check_1401130001(S_TASK[] sPrmTaskArr)
        {
            int n_ay_value = 0;
            double dYockCntB = 0, dYockCntC = 0, dYockCntD = 0;
            S_TASK stTask;
            int sa;
            long l_execfreq = 0;
            string l_prev_spec_seq = "".PadRight(5);			//	전진료명세서
            string l_prev_pres_admit_type = "".PadRight(1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort (sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            do
            {
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref l_prev_spec_seq, stTask.sItem.cSpecSeqNo, 5);
                    // dYockCntC (0002, "X","T") and the admission days are fixed per claim, while
                    // dYockCntB is reloaded at each change of admission type.
                    dYockCntC = tr_expert_sunhaeng_exists(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0002", "X", "T");
                    n_ay_value = tr_Expert_ge_inoutday(stTask.sItem.cSpecSeqNo);
                    l_prev_pres_admit_type = "".PadRight(1);
                }

                // A new claim clears the saved admission type, so a new claim or a change of
                // admission type resets the running count and reloads earlier use (dYockCntB).
                if (TrFuncs.StrNCmp(stTask.sItem.cPrscAdmType, l_prev_pres_admit_type, 1) != 0)
                {
                    TrFuncs.StrNCpy(ref l_prev_pres_admit_type, stTask.sItem.cPrscAdmType, 1);
                    l_execfreq = 0;
                    if (l_prev_pres_admit_type == "1")
                    {  	//입원
                        dYockCntB = tr_expert_sunhaeng_exists(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "X", "T");
                    }
                    else
                    {	//외래
                        dYockCntB = tr_expert_precb_fetch(sPrmTaskArr, sa, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "X", "T", TrFuncs.MidX(stTask.sItem.cMprscGrantNo, 1, 8));
                    }
                }
                l_execfreq = l_execfreq + stTask.sItem.lMdcnExecFreq;
                // Only inpatient items can get 04: the running count plus either earlier-use value
                // must exceed the days, and at least one earlier-use value must be positive.
                // Example: days 7, B 0, C 3 and running count 5 give 8 > 7, so 04.
                if (l_prev_pres_admit_type == "1" &&
                    (l_execfreq + dYockCntB > n_ay_value || l_execfreq + dYockCntC > n_ay_value) &&
                    dYockCntB + dYockCntC > 0)
                {		//입원
                    tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "04", "B", "X");
                }
                else
                {
                    // Codes outside the two cases set dYockCntD to 0.
                    switch (stTask.sItem.cMainCompnCd)
                    {
                        case "204601ATB": dYockCntD = 4; break;
                        case "204603ATB": dYockCntD = 8; break;
                        default: dYockCntD = 0; break;
                    }
                    // The three limits are tried in order and only the first hit is reported.
                    // Example: 204603ATB weighs 8, so daily quantity 3 gives 24 > 16 and
                    // CONST_STR_PREC_01; daily quantity 2 gives only 16, and then dHwetu 2 gives
                    // 16 > 8 and 02.
                    if (stTask.sItem.fDdMqtyExecFreq * dYockCntD > 16)
                    {
                        tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else if (stTask.sItem.dHwetu * dYockCntD > 8)
                    {
                        tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else if (l_execfreq > 5)
                    {
                        // For a code outside the switch both weighted products are 0, so only a
                        // running count above 5 can report 03.
                        tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                }

                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Follows the pattern of tr_expert_check_1401130001's inpatient test, but outpatient items
        /// with any earlier use are also reported. A separate daily-quantity limit of 9 applies
        /// when the 0003 earlier use exists.
        /// </summary>
        private int tr_expert_check_1401140001(S_TASK[] sPrmTaskArr)
        {
            int n_ay_value = 0;
            double dYockCntB = 0, dYockCntC = 0, dYockCntD = 0;
            S_TASK stTask;
            int sa;
            long l_execfreq = 0;
            string l_prev_spec_seq = "".PadRight(5);			//	전진료명세서
            string l_prev_pres_admit_type = "".PadRight(1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort (sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            do
            {
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref l_prev_spec_seq, stTask.sItem.cSpecSeqNo, 5);
                    dYockCntC = tr_expert_sunhaeng_exists(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0002", "X", "T");
                    dYockCntD = tr_expert_sunhaeng_exists(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0003", "X", "Y");
                    l_prev_pres_admit_type = "".PadRight(1);
                    n_ay_value = tr_Expert_ge_inoutday(stTask.sItem.cSpecSeqNo);
                }

                // A change of admission type inside one claim also restarts l_execfreq and reloads
                // dYockCntB.
                if (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0 ||
                    TrFuncs.StrNCmp(stTask.sItem.cPrscAdmType, l_prev_pres_admit_type, 1) != 0)
                {
                    TrFuncs.StrNCpy(ref l_prev_pres_admit_type, stTask.sItem.cPrscAdmType, 1);
                    l_execfreq = 0;
                    if (l_prev_pres_admit_type == "1")
                    {		//입원
                        dYockCntB = tr_expert_sunhaeng_exists(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "X", "T");
                    }
                    else
                    {	//외래
                        dYockCntB = tr_expert_precb_fetch(sPrmTaskArr, sa, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "X", "Y", TrFuncs.MidX(stTask.sItem.cMprscGrantNo, 1, 8));
                    }
                }
                l_execfreq = l_execfreq + stTask.sItem.lMdcnExecFreq;
                // Example: an outpatient item ("2") with B + C = 1 gets 03 whatever its count; an
                // inpatient item also needs its running total plus B or C to exceed the days.
                if (((l_prev_pres_admit_type == "1" && (l_execfreq + dYockCntB > n_ay_value || l_execfreq + dYockCntC > n_ay_value)) &&
                    dYockCntB + dYockCntC > 0) || l_prev_pres_admit_type == "2" && dYockCntB + dYockCntC > 0)
                {
                    tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (stTask.sItem.fDdMqtyExecFreq > 9 && dYockCntD > 0)
                {
                    // Reached only when 03 did not apply; a daily quantity above 9 with 0003
                    // earlier use gives suffix 01.
                    tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) == 0);


            return 0;
        }

        /// <summary>
        /// Reports every item of a claim that has the 0001 diagnosis, checked with "O", and stops
        /// at the first claim with recorded surgery.
        /// </summary>
        private int tr_expert_check_1401150001(S_TASK[] sPrmTaskArr)
        {
            char tr_sang_yn = 'N';		//	상병 여부
            S_TASK stTask;
            int sa;
            long lMdcnExecFreqSum = 0;
            string l_prev_spec = "".PadRight(5);			//	전진료명세서
            string l_prev_rule = "".PadRight(10);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort (sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            // The array is re-read after the sort, so the first pass uses the first sorted task.
            do
            {
                // l_prev_rule is stored with l_prev_spec, so the per-claim lookup runs once per
                // claim.
                if (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec, 5) != 0 || TrFuncs.StrNCmp(stTask.cRuleNo, l_prev_rule, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref l_prev_spec, stTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref l_prev_rule, stTask.cRuleNo, 10);
                    // tr_expert_susul_exists is given the claim number and an empty second
                    // argument; a positive result means surgery is recorded for the claim.
                    lMdcnExecFreqSum = tr_expert_susul_exists(l_prev_spec, "");
                    if (lMdcnExecFreqSum > 0)
                    {
                        // break leaves the loop, so the claim with surgery and all tasks after it
                        // are skipped and the method returns 0.
                        break;
                    }
                    tr_sang_yn = tr_expert_sang_exists_check(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "O", "X");
                }

                // tr_sang_yn keeps the claim's result, so it applies to every item until the claim
                // or rule number changes.
                if (tr_sang_yn == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Chooses between CONST_STR_PREC_01 and 02 from several claim facts. These are two checks
        /// of the same 0001 list, run with "I" and "B", the clause class and the number of
        /// diagnosis rows.
        /// </summary>
        private int tr_expert_check_1401160001(S_TASK[] sPrmTaskArr)
        {
            char tr_sang_yn_a = 'N', tr_sang_yn_b = 'N';		//	상병 여부
            char tr_gubun_2 = 'N';
            S_TASK stTask;
            int sa;
            int sang_count = 0;
            string l_prev_spec_seq = "".PadRight(5);			//	전진료명세서
            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort ( sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            do
            {
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref l_prev_spec_seq, stTask.sItem.cSpecSeqNo, 5);
                    tr_sang_yn_a = tr_expert_sang_exists_check(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    tr_sang_yn_b = tr_expert_sang_exists_check(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "B", "X");
                    if (tr_expert_susul_exists(stTask.sItem.cSpecSeqNo, string.Empty) > 0)
                    {
                        // A claim with recorded surgery ends the whole check, because the break
                        // leaves the loop.
                        break;
                    }
                    tr_gubun_2 = tr_Expert_ge_clause_cls(stTask.sItem.cSpecSeqNo);
                    sang_count = 0;
                    // sang_count counts every s_SANG row of the claim across the whole collection,
                    // not only adjacent rows, and restarts at 0 for each claim.
                    for (int n = 0; n < this.s_SANG.Count; n++)
                    {
                        if (TrFuncs.StrNCmp(l_prev_spec_seq, this.s_SANG[n].cSpecSeqNo, 5) == 0)
                            ++sang_count;
                    }
                }

                // Example: a claim with one diagnosis row, the "B" check true and clause class '2'
                // gets CONST_STR_PREC_01 on each item. With two rows it falls to the next test and
                // gets 02 only if the "I" check failed.
                if (sang_count == 1 && tr_sang_yn_b == 'Y' && tr_gubun_2 == '2')
                {
                    tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }
                else if (tr_sang_yn_a != 'Y')
                {
                    tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "02", "X", '1');
                }
                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Reports items of claims lacking the 0001 diagnosis, choosing the code by whether earlier
        /// use of the fixed code 3234020031 exists.
        /// </summary>
        private int tr_expert_check_1401170001(S_TASK[] sPrmTaskArr)
        {
            char tr_sang_yn = 'N';
            S_TASK stTask;
            int sa;
            string l_prev_spec_seq_a = "".PadRight(5);
            string l_prev_mprsc_grant_n = "".PadRight(13);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            double dYockCnt = 0;

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort (sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            do
            {
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq_a, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref l_prev_spec_seq_a, stTask.sItem.cSpecSeqNo, 5);
                    tr_sang_yn = tr_expert_sang_exists_check(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    dYockCnt = tr_expert_sunhaeng_exists(stTask, "3234020031", "X", "Y");
                    tr_Expert_ge_get_from_end_date(stTask.sItem);
                }
                // l_prev_mprsc_grant_n is not cleared per claim, so this re-query runs whenever
                // the grant number differs from the previous item's, even across claims. Once a
                // positive count is found it is kept for the rest of the claim.
                if (TrFuncs.StrNCmp(stTask.sItem.cMprscGrantNo, l_prev_mprsc_grant_n, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref l_prev_mprsc_grant_n, stTask.sItem.cMprscGrantNo, 13);
                    if (dYockCnt == 0)
                    {
                        dYockCnt = tr_expert_sunhaeng_exists(stTask, "3234020031", "X", "Y");
                    }
                }
                // Claims with the diagnosis are never reported. Without it, no earlier use gives
                // an insert with "B", and earlier use gives a message with "X" unless the clause
                // code trims to "U". A null cSpecClauseCd would make Trim throw.
                if (tr_sang_yn != 'Y' && dYockCnt == 0)
                {
                    tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (tr_sang_yn != 'Y' && dYockCnt > 0)
                {
                    if (stTask.sItem.cSpecClauseCd.Trim() != "U")
                    {
                        tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                    }
                }
                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// Finds which numbered diagnosis list, from 01 up to CONST_LEN_KWA_DENT, the claim first
        /// matches. It reports a code based on that number, or a fixed code when no list and no
        /// special record match.
        /// </summary>
        private int tr_expert_check_1401180001(S_TASK[] sPrmTaskArr)
        {
            char tr_sang_yn = 'N';
            char tr_gubun_2 = 'N';
            string sang_cd = "00";
            S_TASK stTask;
            int sa;
            string l_prev_spec_seq = "".PadRight(5);
            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort (sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            do
            {
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref l_prev_spec_seq, stTask.sItem.cSpecSeqNo, 5);
                    // tr_gubun_2 becomes 'Y' when either special lookup hits; the MT018 lookup
                    // runs only after MT002 returns 'N'.
                    tr_gubun_2 = tr_expert_special_fetch(stTask, "MT002", "V005|V013|V014|V015|V081|V082|V083|V084|V085|V086|V087|V088", false);
                    if (tr_gubun_2 == 'N')
                        tr_gubun_2 = tr_expert_special_fetch(stTask, "MT018", "M006", false);

                    // Lists are tried in order and the first hit stops the loop. Example: n = 3
                    // gives sang_cd "03" and checks list 1401180003, and a hit keeps sang_cd at
                    // "03". With no hit, sang_cd ends as the last number tried.
                    for (int n = 1; n <= CONST_LEN_KWA_DENT; ++n)
                    {
                        sang_cd = n.ToString("00");
                        tr_sang_yn = tr_expert_sang_exists_check(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "00" + sang_cd, "I", "X");
                        if (tr_sang_yn == 'Y')
                            break;
                    }
                }

                // Without any listed diagnosis, the fixed code 14011815 is reported unless a
                // special record was found.
                if (tr_sang_yn != 'Y')
                {
                    if (tr_gubun_2 != 'Y')
                    {
                        tr_expert_jrnae_msg(stTask, "14011815", "X", '1');
                    }
                }
                else
                {
                    // A hit on list 15, 16 or 20 is not reported. Any other list number is
                    // reported as the rule prefix plus that number, for example 14011803.
                    if (sang_cd != "15" && sang_cd != "16" && sang_cd != "20")
                    {
                        tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + sang_cd, "X", '1');
                    }
                }

                if (++sa >= sPrmTaskArr.Length)
                    break;

                stTask = sPrmTaskArr[sa];
            } while (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Sums administration counts per claim and reports claim-wide codes when each claim ends.
        /// It also checks each item's daily quantity and diagnosis lists 0001 and 0002.
        /// </summary>
        private int tr_expert_check_1401190001(S_TASK[] sPrmTaskArr)
        {
            char tr_sang_yn_a = 'N', tr_sang_yn_b = 'N';		//	상병 여부
            S_TASK stTask;
            int sa;
            long dYockCntSum = 0, dSusulSum = 0;
            string l_prev_spec_seq = "".PadRight(5);			//	<= 5,	  KEY	  : 전진료명세서

            sa = 0;
            stTask = sPrmTaskArr[sa];

            //** 심평원이 정리한 작업표준순으로 정렬
            if (this.cIsSort == 'Y') tr_expert_process_sort (sPrmTaskArr, ref this.nTaskCnt, 1);

            sa = 0;
            stTask = sPrmTaskArr[sa];

            // Unlike the other checks, the rule test sits at the top, so the last claim can be
            // summarised before leaving; the only exit is the break below.
            while (true)
            {
                if ((TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0) ||
                    (TrFuncs.StrNCmp(stTask.sItem.cSpecSeqNo, l_prev_spec_seq, 5) != 0))
                {
                    // The sa > 0 guard skips the summary before the first claim, when the saved
                    // values are still their initial ones.
                    if (sa > 0)
                    {
                        // Summarises the claim just finished and sends the code to all its tasks
                        // via tr_expert_jrnae_msg_all. Without either diagnosis, a total count
                        // above 3 gives 14011902; otherwise no surgery gives 14011901. Example:
                        // counts 1, 2 and 1 total 4, so 14011902.
                        if (tr_sang_yn_a != 'Y' && tr_sang_yn_b != 'Y')
                        {
                            if (dYockCntSum > 3)
                            {
                                tr_expert_jrnae_msg_all(sPrmTaskArr, 0, l_prev_spec_seq, "ALL", "14011902", "X", '1');
                            }
                            else if (dSusulSum == 0)
                            {
                                tr_expert_jrnae_msg_all(sPrmTaskArr, 0, l_prev_spec_seq, "ALL", "14011901", "X", '1');
                            }
                        }
                    }

                    if (TrFuncs.StrNCmp(stTask.cRuleNo, this.strRuleNum, 10) != 0)
                    {
                        // A rule-number change ends the check, after the previous claim has been
                        // summarised above.
                        break;
                    }
                    TrFuncs.StrNCpy(ref l_prev_spec_seq, stTask.sItem.cSpecSeqNo, 5);
                    dSusulSum = tr_expert_susul_exists(l_prev_spec_seq, "");
                    dYockCntSum = 0;


                    tr_sang_yn_a = tr_expert_sang_exists_check(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    tr_sang_yn_b = tr_expert_sang_exists_check(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }
                // dYockCntSum is cleared when a claim changes, so the total covers one claim.
                dYockCntSum = dYockCntSum + stTask.sItem.lMdcnExecFreq;

                // Per item, a daily quantity above 8 gives CONST_STR_PREC_01; otherwise an item
                // whose claim has only the 0002 diagnosis gets 04.
                if (stTask.sItem.fDdMqtyExecFreq > 8)
                {
                    tr_expert_jrnae_jojung_insert(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (tr_sang_yn_a == 'Y' || tr_sang_yn_b == 'Y')
                {
                    if (tr_sang_yn_a != 'Y')
                    {
                        tr_expert_jrnae_msg(stTask, TrFuncs.MidX(stTask.cRuleNo, 1, 6) + "04", "X", '1');
                    }
                }
                // Past the array end a new S_TASK becomes the current task, and the next pass
                // reaches the rule test at the top. The loop depends on that test seeing a
                // different rule number, so that it summarises the last claim and breaks.
                if (++sa >= sPrmTaskArr.Length)
                    stTask = new S_TASK();
                else
                    stTask = sPrmTaskArr[sa];
            }

            return 0;
        }
        #endregion
    }
}
