using System;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        //======================================================================================================
        // tr_expert_check_0402010001 :                                                심사용 주기준
        // 1. 맹독성의약품기준           : 1 Line = 1 건
        // 2. 의료기사관리법규정의약품기준 : 여러Line 중 1건 적용
        // 본 기준은 성격을 달리하는 기준 2개가 함께 적용됨.
        //======================================================================================================
        int tr_expert_check_0402010001(S_TASK[] sPrmTaskArr)
        {
            // Holds the result of tr_expert_spl_chk; only a zero result, together with cPregLact1
            // not being 'Y', leads to the entries recorded after that call.
            int nReturn;
            // These flags use 'X' until group setup decides them, and they are reset to 'X' at
            // every new specification group so that a value from the previous group never carries
            // into the next one.
            char cR9Gb = 'X', cR6Pass = 'X', cR9Pass = 'X';
            // Remembers the specification number of the group being processed. Because it starts
            // as five spaces, a first task whose specification number is also five spaces would
            // skip group setup and be judged with these initial values.
            string cPreSpec = "".PadRight(5);
            // Per-specification limits looked up at group setup; the day count is measured against
            // nInOutDay and the weighted total against nInOutDay_R6.
            int nInOutDay = 0, nInOutDay_R6 = 0;
            // Sums lMdcnExecFreq, truncated to int, over the group's positive rows whose division
            // code does not start with J1170.
            int nDayMqty = 0;
            double fMedCnt = 0;
            // fClinics is the group's weighted total built from the division type in cDivCd;
            // fClinics_1 and fClinics7 gather the type 16 and type 17 parts that are folded into
            // fClinics after the scan; fDayMqty is the plain sum of daily quantity times
            // frequency.
            double fClinics = 0, fClinics_1 = 0, fClinics7 = 0, fDayMqty = 0;
            // Counts returned by tr_expert_sunhaeng_exists in mode "T"; they are used as numbers
            // in limits and sums, not as flags.
            double fSameDrug = 0, fSameDrug_R6 = 0, fSameDrug_R9 = 0;
            int nOneIbWon = 0;
            char cOP = 'X';
            char cPregLact1 = 'X';
            // nCodeCnt splits hospital types 1 and 4 after the check-date cutoff between the
            // quantity branch (below 2) and the period branch (2 or more); nJikgoonCnt of 2 or
            // more ends the whole method early.
            int nCodeCnt = 0, nJikgoonCnt = 0;
            char cHAirDuct = ' ';
            String jsFinishDt1, jsFinishDt7;
            char cClause_cls = ' ';
            String cCheckDate;
            int nDrugMax = 0;
            int nDivType = 0;
            // Declared once for the whole call and never reset at group setup, so it keeps the
            // largest coded division type seen in this group or any earlier group.
            double fMaxDivType = 0;
            String bSplClsGb = "1";

            S_TASK pCurTask, pOutTask;
            int I, J;

            // The whole rule is skipped, returning 0 without touching any task, when iUseGubun is
            // 3, 5 or 6 or iAllCheck is 1 or 2.
            if (TrPublic.loginInfo.iUseGubun == 3
                || TrPublic.loginInfo.iUseGubun == 5
                || TrPublic.loginInfo.iUseGubun == 6
                || TrPublic.loginInfo.iAllCheck == 1
                || TrPublic.loginInfo.iAllCheck == 2)
            {
                return 0;
            }

            /* sorting */
            if (cIsSort == 'Y')
            {
                // Sorting matters because a new group is detected only by comparing with the
                // previous specification number; tasks of one specification must be adjacent,
                // otherwise a repeated specification starts a new group and its totals are rebuilt
                // from that point.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // Both cursors start on element 0, which is read before any length check, so
            // sPrmTaskArr must hold at least one element or indexing throws.
            I = 0; J = 0;
            pCurTask = sPrmTaskArr[I];
            pOutTask = sPrmTaskArr[J];

            nDayMqty = 0;
            nDivType = 0;
            bSplClsGb = "";
            jsFinishDt1 = "";
            jsFinishDt7 = "";
            cCheckDate = "";

            // The loop has no condition of its own; it ends only at the rule-number break below or
            // at an early return. Each pass handles one task: group setup if its specification is
            // new, then the per-task judgement.
            while (true)
            {
                /* rule_num + spc_code가 같은 경우가 대상.  다른 경우(이미 처리한 것) 끝 */
                if (TrFuncs.StrNCmp(pCurTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(pCurTask.sItem.cSpecSeqNo, cPreSpec, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(pCurTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        // The method stops at the first task with another rule number, even if
                        // later tasks match strRuleNum again.
                        break;	// 대상외 rule_num 이거나 (전체끝)
                    }

                    /* SPEC_CODE가 다른 경우 초기화 */
                    if (TrFuncs.StrNCmp(pCurTask.sItem.cSpecSeqNo, cPreSpec, 5) != 0)
                    {
                        // Copying the new number first makes each following task with the same
                        // number skip this setup and reuse the values gathered here.
                        TrFuncs.StrNCpy(ref cPreSpec, pCurTask.sItem.cSpecSeqNo, 5);

                        cR9Gb = 'X';		/* 향정,마약 여부 */
                        cR6Pass = cR9Pass = cPregLact1 = 'X';
                        cOP = 'X';

                        nInOutDay = tr_Expert_ge_inoutday(cPreSpec);	/* Drug 적용일수 */
                        nInOutDay_R6 = tr_Expert_ge_trt_day(cPreSpec);	// 향정의 상한일수
                        
                        nOneIbWon = tr_expert_one_ibwon(cPreSpec);      /* 입원당 1회 투여 원외처방인지 확인 */
                        
                        // Only a 'Y' here suppresses the entries that follow a zero result from
                        // tr_expert_spl_chk.
                        cPregLact1 = tr_expert_sang_exists_check(pCurTask, "0402010001", "I", "X");

                        // cR9Pass always ends as 'Y' or 'N' after setup; it decides below whether
                        // clause class '2' rows are zeroed during the scan.
                        if (tr_expert_sunhaeng_exists(pCurTask, "0401010003", "X", "Y") != 0)   /*임부,수유부 예외 공통적용여부 */
                        {
                            cR9Pass = 'Y';
                        }
                        else
                        {
                            cR9Pass = 'N';
                        }

                        // nCodeCnt and nDrugMax are read only by the hospital-type and period
                        // tests in the per-task judgement.
                        nCodeCnt = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, I, "CNT", "X", "A");	/*특이질환처방과목 여부*/
                        nDrugMax = tr_expert_max_naewon_cnt(pCurTask);                                  /* 투약 기간제한 및 처방과목 조건 검사*/

                        cHAirDuct = tr_expert_get_hosp_type1(pCurTask);
                        // Both finish dates are filled by reference and feed the cutoff
                        // comparisons and the check date.
                        tr_Expert_ge_get_from_end_date(pCurTask.sItem, ref jsFinishDt1, ref jsFinishDt7);

                        cClause_cls = tr_Expert_ge_clause_cls(pCurTask.sItem.cSpecSeqNo);

                        // Clause class '2' takes jsFinishDt1 as the check date and any other class
                        // takes jsFinishDt7. Later tests compare only eight characters as strings,
                        // so the order holds only while both sides share one fixed-width digit
                        // format.
                        if (cClause_cls == '2')
                        {
                            TrFuncs.StrNCpy(ref cCheckDate, jsFinishDt1, 9);
                        }
                        else
                        {
                            TrFuncs.StrNCpy(ref cCheckDate, jsFinishDt7, 9);
                        }

                        fSameDrug = tr_expert_sunhaeng_exists(pCurTask, "0402010002", "X", "T");		/* 의안,치안과 공통복용여부 */
                        fSameDrug_R9 = tr_expert_sunhaeng_exists(pCurTask, "0402010003", "X", "T");
                        fSameDrug_R6 = tr_expert_sunhaeng_exists(pCurTask, "0402010004", "X", "T");
                        // fMedCnt is compared against the weighted total fClinics to choose
                        // between recorded entries.
                        fMedCnt = tr_expert_medi_cnt(sPrmTaskArr, I, "0402010001", "T");                /* 의료기사의 투여량 계산 */

                        // cR9Gb becomes 'Y' only here and otherwise stays 'X'; the two values pick
                        // the two halves of the nOneIbWon branches below.
                        if (tr_expert_sunhaeng_exists(pCurTask, "0402010005", "X", "Y") != 0)
                        {
                            cR9Gb = 'Y';
                        }

                        if (tr_expert_sunhaeng_exists(pCurTask, "0402020001", "X", "Y") != 0)            // 치과의사와의 병원/부서 동일 여부(1)
                        {
                            cOP = 'Y';
                        }

                        // The second lookup runs only when the first did not already set cOP, so
                        // either source is enough to make it 'Y'.
                        if (cOP != 'Y')                                                                 // 치과의사와의 병원/부서 동일 여부(2)
                        {
                            if (tr_expert_precb_fetch(sPrmTaskArr, I, "0402020001", "X", "Y") != 0)
                            {
                                cOP = 'Y';
                            }
                        }

                        if (tr_expert_sunhaeng_exists(pCurTask, "0402010001", "X", "Y") != 0)            // 의료기사의 처방으로 마약  의료기사와의 병원/부서 동일 여부(1)
                        {
                            cR6Pass = 'Y';
                        }

                        // Same two-step lookup for cR6Pass, which decides the whole shape of the
                        // per-task judgement below.
                        if (cR6Pass != 'Y')                                                             // 의료기사의 처방으로 마약  의료기사와의 병원/부서 동일 여부(2)
                        {
                            if (tr_expert_precb_fetch(sPrmTaskArr, I, "0402010001", "X", "Y") != 0)
                            {
                                cR6Pass = 'Y';
                            }
                        }

                        nJikgoonCnt = tr_expert_get_hosp_dept(pCurTask);

                        // Group totals are reset before the scan so they reflect only this
                        // specification.
                        nDayMqty = 0;

                        fClinics = fClinics_1 = fClinics7 = fDayMqty = 0;

                        // The scan starts at the current task, so the group's first task is
                        // counted as well.
                        pOutTask = pCurTask;
                        J = I;

                        while (TrFuncs.StrNCmp(pOutTask.cRuleNo, strRuleNum, 10) == 0
                            && TrFuncs.StrNCmp(pOutTask.sItem.cSpecSeqNo, cPreSpec, 5) == 0)
                        {
                            /* 0303 Task이면 질화, 자율, 수량, 향정, 마약 구분에서 제외 */
                            if (TrFuncs.StrNCmp(jsFinishDt1, "20010700", 8) > 0 && cClause_cls == '2' && cR9Pass != 'Y')
                            {
                                /* 자율도 없을 경우 Display Table 적용대상 제외*/
                                pOutTask.sItem.lMdcnExecFreq = 0;
                                // Past the jsFinishDt1 cutoff, for clause class '2' without the
                                // cR9Pass exception, each row has both quantity and frequency
                                // zeroed and code 04020104 recorded, so it adds nothing to any
                                // total.
                                pOutTask.sItem.fDdMqtyExecFreq = 0;
                                tr_expert_jrnae_jojung_insert(pOutTask, "04020104", "B", "X");
                            }
                            else
                            {
                                // Only rows with a positive product are capped and weighted; a
                                // zero or negative product skips both.
                                if (pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq > 0)
                                {
                                    if (cR6Pass == 'Y')
                                    {
                                        // Before the jsFinishDt7 cutoff the cap depends on
                                        // hospital type and check date; from the cutoff on, any
                                        // row qualifies, but first a count of 2 or more returns
                                        // from the method.
                                        if (TrFuncs.StrNCmp(jsFinishDt7, "20000701", 8) < 0)
                                        {
                                            // Types 2 and 3 always qualify; types 1 and 4 qualify
                                            // before the check-date cutoff or with nCodeCnt below
                                            // 2. A '7' as the fourth character of cDivCd, or a
                                            // daily quantity of 1 or less, leaves the row
                                            // uncapped.
                                            if ((cHAirDuct == '2' || cHAirDuct == '3' ||
                                                (cHAirDuct == '1' || cHAirDuct == '4') && TrFuncs.StrNCmp(cCheckDate, "19990801", 8) < 0 ||
                                                (cHAirDuct == '1' || cHAirDuct == '4') && (TrFuncs.StrNCmp(cCheckDate, "19990801", 8) >= 0 && nCodeCnt < 2)) &&
                                                pOutTask.sItem.cDivCd[3] != '7' &&
                                                pOutTask.sItem.fDdMqtyExecFreq > 1)
                                            {
                                                // The cap is applied before the weighting below, so
                                                // the capped value is what enters fClinics and
                                                // fDayMqty; quantity 3, frequency 2, coded type 05
                                                // adds 1×2×5 = 10 instead of 30.
                                                pOutTask.sItem.fDdMqtyExecFreq = 1;
                                                tr_expert_jrnae_msg(pOutTask, "04020121", "X", '1');
                                            }
                                        }
                                        else
                                        {
                                            if (nJikgoonCnt >= 2)
                                            {
                                                // Returning here abandons all remaining tasks and
                                                // groups, not just this one.
                                                return 0;	/* Skip for 치과의사 시설장 */
                                            }

                                            if (pOutTask.sItem.cDivCd[3] != '7' &&
                                                pOutTask.sItem.fDdMqtyExecFreq > 1)
                                            {
                                                pOutTask.sItem.fDdMqtyExecFreq = 1;
                                                tr_expert_jrnae_msg(pOutTask, "04020121", "X", '1');
                                            }
                                        }
                                    }

                                    // Cleared per row so a type text left from the previous row
                                    // cannot carry over.
                                    bSplClsGb = "";

                                    // A '0' at this position marks the coded form: two characters
                                    // of cDivCd become the division type that selects the
                                    // weighting. Other rows take a two-digit multiplier from
                                    // another offset instead.
                                    if (TrFuncs.MidX(pOutTask.sItem.cDivCd, 5, 1) == "0")   // 의약 EDI 청구형
                                    {
                                        TrFuncs.StrNCpy(ref bSplClsGb, TrFuncs.MidX(pOutTask.sItem.cDivCd, 3), 2);
                                        nDivType = TrFuncs.StrToInt(bSplClsGb);

                                        // The largest type is kept for the fallback period test
                                        // near the end of the per-task judgement.
                                        if (nDivType >= fMaxDivType)
                                        {
                                            fMaxDivType = nDivType;
                                        }

                                        // Type 16 is set aside raw; 17 adds 31 per frequency unit
                                        // when the daily quantity exceeds 1, else 1; 18 multiplies
                                        // by 31; 19 by 61; any other type multiplies by its own
                                        // number, so type 05 with quantity 2 and frequency 3 adds
                                        // 30.
                                        switch (TrFuncs.StrToInt(bSplClsGb))
                                        {
                                            case 16:
                                                fClinics_1 += pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq;
                                                break;
                                            case 17:
                                                /* 용량 산출 */
                                                fClinics += (pOutTask.sItem.fDdMqtyExecFreq > 1 ? 31 : 1) * pOutTask.sItem.lMdcnExecFreq;
                                                // fClinics7 counts only the frequency of type 17
                                                // rows for the fold after the scan.
                                                fClinics7 += pOutTask.sItem.lMdcnExecFreq;
                                                break;
                                            case 18:
                                                fClinics += pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq * 31;
                                                break;
                                            case 19:
                                                fClinics += pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq * 61;
                                                break;
                                            default:
                                                fClinics += pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq * TrFuncs.StrToInt(bSplClsGb);
                                                break;
                                        }
                                    }
                                    else
                                    {
                                        // Uncoded rows weigh by their two-digit multiplier; a
                                        // multiplier of 14 with quantity 1 and frequency 2 adds
                                        // 28.
                                        fClinics += pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq * TrFuncs.StrToInt(TrFuncs.MidX(pOutTask.sItem.cDivCd, 4, 2));
                                    }

                                    // Rows starting with J1170 still weigh into fClinics but not
                                    // into the day count.
                                    if (TrFuncs.StrNCmp(pOutTask.sItem.cDivCd, "J1170", 5) != 0)
                                    {
                                        nDayMqty += (int)pOutTask.sItem.lMdcnExecFreq;
                                    }
                                }
                            }

                            if (TrFuncs.StrNCmp(pOutTask.sItem.cDivCd, "J1170", 5) != 0)
                            {
                                // This runs outside the positive-product test, so rows with a
                                // negative product reduce fDayMqty, while zeroed rows add nothing.
                                fDayMqty += (pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq);	/* 일투여량 계산 */
                            }

                            J++;
                            if (J >= sPrmTaskArr.Length)
                            {
                                // Reaching the array end stops the scan even when the group still
                                // matches.
                                break;
                            }

                            pOutTask = sPrmTaskArr[J];
                        }

                        // J and pOutTask are moved back to the group's first task; J stays there
                        // for the later tasks of the same group.
                        pOutTask = pCurTask;
                        J = I;

                        if (fClinics_1 != 0)
                        {
                            // Example: type 16 row with quantity 2, frequency 3 gives fClinics_1
                            // 6; type 17 row with quantity 2, frequency 4 gives fClinics 124 and
                            // fClinics7 4. The fold adds 30×4 + 16×(6−4) = 152, making 276, so
                            // type 17 rows count both in the scan and here.
                            fClinics += 30 * fClinics7 + 16 * (fClinics_1 - fClinics7);
                        }
                    }
                }

                /* ---------------------------------------------------------------------------- */
                if (pCurTask.sItem.fDdMqtyExecFreq * pCurTask.sItem.lMdcnExecFreq > 0)
                {
                    /* 의료기사의 처방으로 마약(의료기사 예외사항:분만,접골,의안,치기공,치안의 경우)*/
                    if (cR6Pass != 'Y')
                    {
                        // Runs for each positive task of the group, so each gets its own entry:
                        // cOP not 'Y' gives message 04020108; with cOP 'Y', a zero fSameDrug_R9
                        // gives insert 04020101 and a nonzero one gives message 04020108.
                        if (cOP != 'Y')
                        {
                            tr_expert_jrnae_msg(pCurTask, "04020108", "X", '1');
                        }
                        else if (fSameDrug_R9 == 0)
                        {
                            tr_expert_jrnae_jojung_insert(pCurTask, "04020101", "B", "X");
                        }
                        else if (cOP == 'Y' && fSameDrug_R9 != 0)
                        {
                            tr_expert_jrnae_msg(pCurTask, "04020108", "X", '1');
                        }
                    }
                    else
                    {
                        // The same early exit as in the scan is checked again for each task,
                        // ending the method for all remaining tasks.
                        if (cR6Pass == 'Y' &&
                            TrFuncs.StrNCmp(jsFinishDt7, "20000701", 8) >= 0 &&
                            nJikgoonCnt >= 2)
                        {
                            return 0;	/* Skip for 치과의사 시설장 */
                        }

                        // cR6Pass is 'Y' throughout this branch. The hospital-type test matches
                        // the cap test in the scan and leads to the day and volume checks; the
                        // remaining combinations fall to the period branch.
                        if (cR6Pass == 'Y')
                        {
                            /* 의료기사 처방일 경우 수량점검 */
                            if (cHAirDuct == '2' ||
                                cHAirDuct == '3' ||
                                (cHAirDuct == '1' || cHAirDuct == '4') && TrFuncs.StrNCmp(cCheckDate, "19990801", 8) < 0 ||
                                (cHAirDuct == '1' || cHAirDuct == '4') && (TrFuncs.StrNCmp(cCheckDate, "19990801", 8) >= 0 && nCodeCnt < 2))
                            {
                                // The clause class is recomputed from cPreSpec, the same key
                                // cClause_cls was read from.
                                if (tr_Expert_ge_clause_cls(cPreSpec) == '2')		/* 대상자 중 Claue Class가  '2' 이면 event check */
                                {
                                    // The day count is tested first; with nInOutDay 3 and nDayMqty
                                    // 5, code 04020102 is recorded whatever fClinics is. Only
                                    // within the day limit is fClinics compared with nInOutDay_R6.
                                    if (nDayMqty > nInOutDay)
                                    {
                                        tr_expert_jrnae_jojung_insert(pCurTask, "04020102", "B", "X");
                                    }
                                    else if (fClinics > nInOutDay_R6)
                                    {
                                        // tr_expert_spl_chk takes bSplClsGb by reference, so it is
                                        // set to "1" before every call for each call to start
                                        // alike.
                                        bSplClsGb = "1";
                                        nReturn = tr_expert_spl_chk(pCurTask, cPreSpec, ref bSplClsGb);

                                        if (nReturn == 0 && cPregLact1 != 'Y')
                                        {
                                            tr_expert_jrnae_jojung_insert(pCurTask, "04020112", "B", "X");
                                        }
                                        else if (fMedCnt < fClinics)
                                        {
                                            // When the special check does not clear the task, a
                                            // fMedCnt below fClinics still records 04020111.
                                            tr_expert_jrnae_jojung_insert(pCurTask, "04020111", "B", "X");
                                        }
                                    }
                                    else if (fMedCnt < fClinics)
                                    {
                                        // Within both limits, a fMedCnt below fClinics still
                                        // records 04020115.
                                        tr_expert_jrnae_jojung_insert(pCurTask, "04020115", "B", "X");
                                    }
                                }
                                else
                                {
                                    // With a nonzero nOneIbWon, cR9Gb 'X' tests the day count
                                    // against nInOutDay, then fClinics plus fSameDrug against
                                    // nInOutDay_R6; cR9Gb 'Y' tests the day count against
                                    // fSameDrug_R6 plus 1, then fClinics plus nInOutDay against
                                    // nInOutDay_R6.
                                    if (nOneIbWon != 0)				/* 일부 예외식약품(비타민,주사제)에 대해 원외처방 가능 */
                                    {
                                        if (cR9Gb == 'X' && nDayMqty > nInOutDay)		/* 향정이 아닌경우(일반 )*/
                                        {
                                            tr_expert_jrnae_jojung_insert(pCurTask, "04020115", "B", "X");
                                        }
                                        else if (cR9Gb == 'X' && nDayMqty <= nInOutDay &&
                                                (fClinics + fSameDrug) > nInOutDay_R6)
                                        {
                                            bSplClsGb = "1";
                                            nReturn = tr_expert_spl_chk(pCurTask, cPreSpec, ref bSplClsGb);

                                            if (nReturn == 0 && cPregLact1 != 'Y')
                                            {
                                                tr_expert_jrnae_msg(pCurTask, "04020107", "X", '1');
                                            }
                                        }
                                        else if (cR9Gb == 'X' && nDayMqty <= nInOutDay &&
                                                (fClinics + fSameDrug) <= nInOutDay_R6)
                                        {
                                        }
                                        else if (cR9Gb == 'Y' && nDayMqty > fSameDrug_R6 + 1)	/* 향정 출혈금액 1ml/day 체크 */
                                        {
                                            // Example: fSameDrug_R6 2 allows a day count of 3;
                                            // nDayMqty 4 records 04020115.
                                            tr_expert_jrnae_jojung_insert(pCurTask, "04020115", "B", "X");
                                        }
                                        else if (cR9Gb == 'Y' && nDayMqty <= fSameDrug_R6 + 1 && nInOutDay_R6 < fClinics + nInOutDay)
                                        {
                                            // Example: nInOutDay_R6 30, fClinics 28 and nInOutDay
                                            // 3 give 31 above 30, so the special check decides
                                            // whether message 04020107 is recorded.
                                            bSplClsGb = "1";
                                            nReturn = tr_expert_spl_chk(pCurTask, cPreSpec, ref bSplClsGb);

                                            if (nReturn == 0 && cPregLact1 != 'Y')
                                            {
                                                tr_expert_jrnae_msg(pCurTask, "04020107", "X", '1');
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Without nOneIbWon any day count above 1 records
                                        // 04020113, and only a count of 1 or less reaches the
                                        // volume test.
                                        if (nDayMqty > 1)		                /* 원외처방 Event */
                                        {
                                            tr_expert_jrnae_jojung_insert(pCurTask, "04020113", "B", "X");
                                        }
                                        else if (nInOutDay_R6 < fClinics + nInOutDay)             /* 처방용량 대비 사용가능 용량*/
                                        {
                                            bSplClsGb = "1";
                                            nReturn = tr_expert_spl_chk(pCurTask, cPreSpec, ref bSplClsGb);

                                            if (nReturn == 0 && cPregLact1 != 'Y')
                                            {
                                                tr_expert_jrnae_msg(pCurTask, "04020107", "X", '1');
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Other hospital types record nothing here. Types 1 and 4 reach
                                // this branch only with the check date on or after the cutoff and
                                // nCodeCnt of 2 or more, which is exactly what the next test
                                // checks.
                                if (cHAirDuct == '1' || cHAirDuct == '4')
                                {
                                    if (TrFuncs.StrNCmp(cCheckDate, "19990801", 8) >= 0 && nCodeCnt > 1)
                                    {
                                        // With the cached clause class '2', fDayMqty is limited by
                                        // nDrugMax first and fClinics by fMedCnt second.
                                        if (cClause_cls == '2')
                                        {
                                            if (fDayMqty > nDrugMax)		/* 향정,마약 기간제한 */
                                            {
                                                tr_expert_jrnae_jojung_insert(pCurTask, "04020116", "B", "X");
                                            }
                                            else if (fClinics > fMedCnt)	/* 향정 주사제 용량 체크 */
                                            {
                                                tr_expert_jrnae_jojung_insert(pCurTask, "04020117", "B", "X");
                                            }
                                        }
                                        else if (fSameDrug_R6 != 0)
                                        {
                                            // A nonzero fSameDrug_R6 applies the same nOneIbWon
                                            // split as the quantity branch, without its empty
                                            // case.
                                            if (nOneIbWon != 0)
                                            {
                                                if (cR9Gb == 'X' && nDayMqty > nInOutDay)		/* 향정이 아닌경우(일반 )*/
                                                {
                                                    tr_expert_jrnae_jojung_insert(pCurTask, "04020115", "B", "X");
                                                }
                                                else if (cR9Gb == 'X' && nDayMqty <= nInOutDay &&
                                                        (fClinics + fSameDrug) > nInOutDay_R6)
                                                {
                                                    bSplClsGb = "1";
                                                    nReturn = tr_expert_spl_chk(pCurTask, cPreSpec, ref bSplClsGb);

                                                    if (nReturn == 0 && cPregLact1 != 'Y')
                                                    {
                                                        tr_expert_jrnae_msg(pCurTask, "04020107", "X", '1');
                                                    }
                                                }
                                                else if (cR9Gb == 'Y' && nDayMqty > fSameDrug_R6 + 1)	/* 향정 출혈금액 1ml/day 체크 */
                                                {
                                                    tr_expert_jrnae_jojung_insert(pCurTask, "04020115", "B", "X");
                                                }
                                                else if (cR9Gb == 'Y' && nDayMqty <= fSameDrug_R6 + 1 &&
                                                        nInOutDay_R6 < fClinics + nInOutDay)
                                                {
                                                    bSplClsGb = "1";
                                                    nReturn = tr_expert_spl_chk(pCurTask, cPreSpec, ref bSplClsGb);

                                                    if (nReturn == 0 && cPregLact1 != 'Y')
                                                    {
                                                        tr_expert_jrnae_msg(pCurTask, "04020107", "X", '1');
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Example: nDayMqty 2 records 04020113 here, while 1
                                                // moves on to the volume test.
                                                if (nDayMqty > 1)			/* 향정 원외처방 */
                                                {
                                                    tr_expert_jrnae_jojung_insert(pCurTask, "04020113", "B", "X");
                                                }
                                                else if (nInOutDay_R6 < fClinics + nInOutDay)		/* 처방용량 대비 사용가능 용량 */
                                                {
                                                    bSplClsGb = "1";
                                                    nReturn = tr_expert_spl_chk(pCurTask, cPreSpec, ref bSplClsGb);

                                                    if (nReturn == 0 && cPregLact1 != 'Y')
                                                    {
                                                        tr_expert_jrnae_msg(pCurTask, "04020107", "X", '1');
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With no comparison count, fDayMqty is limited by
                                            // nCodeCnt itself, and the largest coded type plus
                                            // nInOutDay is compared with nInOutDay_R6; type 30,
                                            // nInOutDay 2 and limit 31 give 32, which calls the
                                            // special check.
                                            if (fDayMqty > nCodeCnt)	/* 향정 */
                                            {
                                                tr_expert_jrnae_jojung_insert(pCurTask, "04020116", "B", "X");
                                            }
                                            else if (fMaxDivType + nInOutDay > nInOutDay_R6)
                                            {
                                                bSplClsGb = "1";
                                                nReturn = tr_expert_spl_chk(pCurTask, cPreSpec, ref bSplClsGb);

                                                if (nReturn == 0 && cPregLact1 != 'Y')
                                                {
                                                    tr_expert_jrnae_msg(pCurTask, "04020107", "X", '1');
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                /* ---------------------------------------------------------------------------- */

                I++;
                // Past the end a new S_TASK becomes the current task; the loop still exits only
                // through the rule-number break at its top or an early return.
                if (I >= sPrmTaskArr.Length)
                {
                    pCurTask = new S_TASK();
                }
                else
                {
                    pCurTask = sPrmTaskArr[I];
                }
            }

            // Always 0, whether the loop ended normally or not.
            return 0;
        }

        //======================================================================================================
        // tr_expert_check_0402010002 : 심사용 향정신성의약품 주기준
        // 1. 의료기사관리법규정의약품기준 : 같은 성분 4일 이상 투여시 1주 전문의 검토 및 진료 필요
        //========================================================================================================
        int tr_expert_check_0402010002(S_TASK[] sPrmTaskArr)
        {
            // Holds the tr_expert_spl_chk result; only zero, with cR6Gb not 'Y', leads to the
            // paired message and insert below.
            int nReturn;
            // cR9Pass, cR9Lic and cR6Lic always end as 'Y' or 'N' after group setup; cR6Gb and
            // cR6Pass may stay 'X'.
            char cR9Pass = 'X', cR9Lic = 'X';
            char cR6Lic = 'X', cR6Gb = 'X', cR6Pass = 'X';
            char cOP = 'X';
            // Same group key as the first rule, with the same five-space start and the same
            // skipped-setup case.
            string cPreSpec = "".PadRight(5);
            int nInOutDay = 0, nInOutDay_R6 = 0;
            int nDayMqty = 0;
            double fMedCnt = 0;
            // Only tested for being above 0 in the last check of the per-task judgement.
            int nMedCnt = 0;
            // Weighted total for the group: coded type 17 counts ×31, other coded types × their
            // type number, and an uncoded row × its two-digit multiplier.
            double fTemCnt7 = 0;
            int nDivType = 0;

            String bSplClsGb = String.Empty;
            // nJikgoonCnt gates the scan; nHospDeptCnt of 2 or more ends the method or skips the
            // quantity checks.
            int nJikgoonCnt = 0, nHospDeptCnt = 0;
            char cClause_cls;
            String jsFinishDt1, jsFinishDt7;
            // Two-character division type text, cleared for every scanned row.
            String ceType = String.Empty;
            String cMlCode = String.Empty;

            S_TASK pCurTask, pOutTask;
            int I, J;

            /* sorting */
            if (cIsSort == 'Y')
            {
                // Same sort as the first rule, needed because groups are found by adjacency.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // sPrmTaskArr must hold at least one element; element 0 is read before any length
            // check.
            J = I = 0;
            pCurTask = sPrmTaskArr[I];
            pOutTask = sPrmTaskArr[J];

            nDayMqty = 0;
            nDivType = 0;
            nJikgoonCnt = 0;
            nHospDeptCnt = 0;

            ceType = "";
            jsFinishDt1 = "";
            jsFinishDt7 = "";
            cClause_cls = ' ';

            // Same loop shape as the first rule: group setup on a new specification, then a
            // per-task judgement, ending only at the rule-number break or an early return.
            while (true)
            {
                /* rule_num + spc_code가 같은 경우가 대상.  다른 경우(이미 처리한 것) 끝 */
                if (TrFuncs.StrNCmp(pCurTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(pCurTask.sItem.cSpecSeqNo, cPreSpec, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(pCurTask.cRuleNo, strRuleNum, 10) != 0)
                    {
                        break;	// 대상외 rule_num 이거나 (전체끝)
                    }

                    /* SPEC_CODE가 다른 경우 초기화 */
                    if (TrFuncs.StrNCmp(pCurTask.sItem.cSpecSeqNo, cPreSpec, 5) != 0)
                    {
                        // Copying the number first makes later tasks of this group skip setup.
                        TrFuncs.StrNCpy(ref cPreSpec, pCurTask.sItem.cSpecSeqNo, 5);

                        cR6Gb = cR6Lic = cR9Lic = cR9Pass = cR6Pass = 'X';
                        cOP = 'X';

                        nInOutDay = tr_Expert_ge_inoutday(cPreSpec);	/* Drug 적용일수 */
                        nInOutDay_R6 = tr_Expert_ge_trt_day(cPreSpec);
                        // Filled by the same lookup the first rule uses for cPregLact1; only 'Y'
                        // suppresses the entries after a zero special-check result.
                        cR6Gb = tr_expert_sang_exists_check(pCurTask, "0402010001", "I", "X");

                        if (tr_expert_sunhaeng_exists(pCurTask, "0401010003", "X", "Y") != 0)   /*임부,수유부 예외 공통적용여부 */
                        {
                            cR9Pass = 'Y';
                        }
                        else
                        {
                            cR9Pass = 'N';
                        }

                        if (tr_expert_sunhaeng_exists(pCurTask, "0402010006", "X", "Y") != 0)    // 의료기사관리규정의약품 기준 경우 전문의료기사 자동확인 부분
                        {
                            cR6Lic = 'Y';
                        }
                        else
                        {
                            cR6Lic = 'N';
                        }

                        // A 'Y' here makes every positive task of the group on the first judgement
                        // path get zeroed and code 04020109.
                        if (tr_expert_sunhaeng_exists(pCurTask, "0402010007", "X", "Y") != 0)    // 마약의 처방기준 경우 의사 외 각재활의학전문의이 예외 처리됨(2005.01.20) 
                        {
                            cR9Lic = 'Y';
                        }
                        else
                        {
                            cR9Lic = 'N';
                        }

                        // The return values of these three lookups are discarded here.
                        tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, I, "CNT", "X", "A");  /*특이질환처방과목 여부*/
                        tr_expert_max_naewon_cnt(pCurTask); /* 투약 기간제한 및 처방과목 조건 검사*/         


                        tr_expert_get_hosp_type1(pCurTask);
                        tr_Expert_ge_get_from_end_date(pCurTask.sItem, ref jsFinishDt1, ref jsFinishDt7);

                        
                        // Clause class '2' is what moves tasks from the first judgement path into
                        // the scan and the quantity checks.
                        cClause_cls = tr_Expert_ge_clause_cls(pCurTask.sItem.cSpecSeqNo);


                        // Only nJikgoonCnt above 0 matters, as one of the conditions for counting
                        // rows in the scan.
                        nJikgoonCnt = tr_expert_jikgoon_cnt(pCurTask, CONST_LEN_KWA_PHAR);

                        nMedCnt = tr_Expert_get_Mprsc_cnt(cPreSpec);                   //Guide line 특이질환기준 일수 계산

                        // fMedCnt is compared with fTemCnt7 in the quantity checks.
                        fMedCnt = tr_expert_medi_cnt(sPrmTaskArr, I, "0402010001", "T");             // 의료기사의 기간계산 

                        if (tr_expert_sunhaeng_exists(pCurTask, "0402020001", "X", "Y") != 0)         // 치과의사와의 병원/부서 동일 여부(1)
                        {
                            cOP = 'Y';
                        }

                        // Either the direct lookup or the fetch over the array is enough to set
                        // cOP.
                        if (cOP != 'Y')                                                             // 치과의사와의 병원/부서 동일 여부(2)
                        {
                            if (tr_expert_precb_fetch(sPrmTaskArr, I, "0402020001", "X", "Y") != 0)
                            {
                                cOP = 'Y';
                            }
                        }

                        if (tr_expert_sunhaeng_exists(pCurTask, "0402010001", "X", "Y") != 0)        // 의료기사의 처방으로 마약  의료기사와의 병원/부서 동일 여부(1)
                        {
                            cR6Pass = 'Y';
                        }

                        // Same two-step lookup for cR6Pass.
                        if (cR6Pass != 'Y')                                                        // 의료기사의 처방으로 마약  의료기사와의 병원/부서 동일 여부(2)
                        {
                            if (tr_expert_precb_fetch(sPrmTaskArr, I, "0402010001", "X", "Y") != 0)
                            {
                                cR6Pass = 'Y';
                            }
                        }

                        nHospDeptCnt = tr_expert_get_hosp_dept(pCurTask);

                        nDayMqty = 0;

                        pOutTask = pCurTask;
                        J = I;
                        // fTemCnt7 and nDayMqty are reset so totals cover only this group.
                        fTemCnt7 = 0;

                        // Scans from the group's first task until the rule or specification number
                        // changes, the array ends, or an uncoded row breaks out.
                        while (TrFuncs.StrNCmp(pOutTask.cRuleNo, strRuleNum, 10) == 0
                            && TrFuncs.StrNCmp(pOutTask.sItem.cSpecSeqNo, cPreSpec, 5) == 0)
                        {
                            /* 0303 Task이면 질화, 자율, 수량, 향정, 마약 구분에서 제외 */
                            if (cClause_cls == '2' && nJikgoonCnt > 0 && cR9Pass == 'N' && cR6Pass == 'Y')
                            {
                                // The four conditions are fixed for the whole group, so either
                                // every row is counted or none is; with nJikgoonCnt 0 both totals
                                // stay 0.
                                if (pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq > 0)       
                                {
                                    if (nHospDeptCnt >= 2)
                                    {
                                        // Returning here abandons all remaining tasks and groups.
                                        return 0;	/* Skip for 치과의사 시설장 */
                                    }

                                    // Caps a daily quantity above 1 at 1 and records 04020108 for
                                    // each capped row; the capped value then enters fTemCnt7.
                                    if (pOutTask.sItem.fDdMqtyExecFreq > 1)
                                    {
                                        pOutTask.sItem.fDdMqtyExecFreq = 1;
                                        tr_expert_jrnae_jojung_insert(pOutTask, "04020108", "B", "X");
                                    }
                                }
                                
                                ceType = "";

                                // A '0' at this position marks the coded form, whose two
                                // characters give the division type.
                                if (TrFuncs.MidX(pOutTask.sItem.cDivCd, 5, 1) == "0")   // 의약 EDI 청구형
                                {
                                    TrFuncs.StrNCpy(ref ceType, TrFuncs.MidX(pOutTask.sItem.cDivCd, 3), 2);
                                    nDivType = TrFuncs.StrToInt(ceType);

                                    // Example: type 17 with quantity 2 and frequency 3 adds 2×3×31
                                    // = 186; type 05 with quantity 1 and frequency 4 adds 20.
                                    if (TrFuncs.StrToInt(ceType) == 17)
                                    {
                                        fTemCnt7 += pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq * 31;		//주사제
                                    }
                                    else
                                    {
                                        fTemCnt7 += pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq * nDivType;	//그외
                                    }
                                }
                                else
                                {
                                    // Uncoded rows take the two-digit multiplier from another
                                    // offset.
                                    TrFuncs.StrNCpy(ref ceType, TrFuncs.MidX(pOutTask.sItem.cDivCd, 4), 2);		// 질화 claim from 단위
                                    nDivType = TrFuncs.StrToInt(ceType);

                                    fTemCnt7 += pOutTask.sItem.fDdMqtyExecFreq * pOutTask.sItem.lMdcnExecFreq * nDivType;
                                    // This break ends the scan at the first uncoded row: that row
                                    // adds to fTemCnt7 but not to nDayMqty, and later rows of the
                                    // group are not visited.
                                    break;
                                }


                                // Counts frequency for coded rows even when their product is not
                                // positive, since it sits outside the positive-product test.
                                nDayMqty += (int)pOutTask.sItem.lMdcnExecFreq;
                            }

                            
                            J++;
                            if (J >= sPrmTaskArr.Length)
                            {
                                break;
                            }

                            pOutTask = sPrmTaskArr[J];
                        }

                        // J stays on the group's first task for every later task of the same
                        // group, and that index is what tr_expert_jrnae_apit_rtn receives below.
                        pOutTask = pCurTask;
                        J = I;
                    }
                }

                /* ---------------------------------------------------------------------------- */
                if (pCurTask.sItem.fDdMqtyExecFreq * pCurTask.sItem.lMdcnExecFreq > 0)
                {
                    // First path, for clause class other than '2' or with cR9Pass 'Y', tested in
                    // order: cR9Lic, then an exact J5170 division code, then the special fetch.
                    if (cClause_cls != '2' || (cClause_cls == '2' && cR9Pass == 'Y'))
                    {
                        if (cR9Lic == 'Y')
                        {
                            // Quantity and frequency of the current task are zeroed before the
                            // insert.
                            pCurTask.sItem.lMdcnExecFreq = 0;
                            pCurTask.sItem.fDdMqtyExecFreq = 0;
                            tr_expert_jrnae_jojung_insert(pCurTask, "04020109", "B", "X");
                        }
                        else if (TrFuncs.StrCmp(pCurTask.sItem.cDivCd, "J5170") == 0)
                        {
                            // StrCmp compares the whole division code here, unlike the
                            // five-character prefix tests; the group's first index J and cPreSpec
                            // are passed on.
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, J, cPreSpec, "ALL", "A", 0, "04020122", "B", "X");
                        }
                        else if (tr_expert_special_fetch(pCurTask, "JS008", 'L', ref cMlCode) != 'Y')
                        {
                            // When tr_expert_special_fetch with JS008 and 'L' does not return 'Y',
                            // the code is changed through tr_expert_change_code.
                            tr_expert_change_code(pCurTask, 2, "1", "04020105", "B", "N");
                        }
                    }
                    else  /* 의료기사 예외사항:분만,접골,의안,치기공,치안의 경우*/
                    {
                        // Second path records only when cR6Pass is not 'Y': 04020110 when cOP is
                        // not 'Y' or cR6Lic is 'Y', otherwise 04020118.
                        if (cR6Pass != 'Y')
                        {
                            if (cOP != 'Y')
                            {
                                tr_expert_jrnae_jojung_insert(pCurTask, "04020110", "B", "X");
                            }
                            else if (cR6Lic == 'Y')
                            {
                                tr_expert_jrnae_jojung_insert(pCurTask, "04020110", "B", "X");
                            }
                            else
                            {
                                tr_expert_jrnae_jojung_insert(pCurTask, "04020118", "B", "X");
                            }
                        }
                    }

                    // Runs after either path, with the scan's conditions except nJikgoonCnt, plus
                    // a department count below 2; with nJikgoonCnt 0 both totals stay 0, so only
                    // the fMedCnt comparison can fire.
                    if (cClause_cls == '2' && cR9Pass == 'N' && cR6Pass == 'Y' && nHospDeptCnt < 2)
                    {
                        // The day count is tested first; only within nInOutDay is fTemCnt7
                        // compared with nInOutDay_R6.
                        if (nDayMqty > nInOutDay)
                        {
                            tr_expert_jrnae_jojung_insert(pCurTask, "04020119", "B", "X");
                        }
                        else if (fTemCnt7 > nInOutDay_R6)
                        {
                            // bSplClsGb is set to "1" because tr_expert_spl_chk takes it by
                            // reference.
                            bSplClsGb = "1";
                            nReturn = tr_expert_spl_chk(pCurTask, cPreSpec, ref bSplClsGb);

                            if (nReturn == 0 && cR6Gb != 'Y')
                            {
                                // Both a message and an insert are recorded for the same task.
                                tr_expert_jrnae_msg(pCurTask, "04020119", "X", '1');
                                tr_expert_jrnae_jojung_insert(pCurTask, "04020121", "B", "X");
                            }
                            else if (fMedCnt < fTemCnt7)
                            {
                                // When the special check does not clear the task, fMedCnt below
                                // fTemCnt7 records 04020120.
                                tr_expert_jrnae_jojung_insert(pCurTask, "04020120", "B", "X");
                            }
                        }
                        else if (fMedCnt < fTemCnt7)
                        {
                            // Within both limits, fMedCnt below fTemCnt7 still gives message
                            // 04020118.
                            tr_expert_jrnae_msg(pCurTask, "04020118", "X", '1');
                        }
                    }
                    // Independent of the checks above: clause class '2' with a positive nMedCnt
                    // and nInOutDay of 1 or less records 04020123 for each positive task.
                    if (nMedCnt > 0 && cClause_cls == '2' && nInOutDay <= 1)
                    {
                        tr_expert_jrnae_jojung_insert(pCurTask, "04020123", "B", "X");
                    }
                }

                /* ---------------------------------------------------------------------------- */

                I++;
                // Past the end a new S_TASK becomes the current task; the loop still exits only at
                // the rule-number break or an early return.
                if (I >= sPrmTaskArr.Length)
                {
                    pCurTask = new S_TASK();
                }
                else
                {
                    pCurTask = sPrmTaskArr[I];
                }
            }

            // Always 0; results are only in the recorded entries.
            return 0;
        }
    }
}
