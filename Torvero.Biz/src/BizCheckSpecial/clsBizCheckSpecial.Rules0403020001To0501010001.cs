/*
 * Runs special-clause checks over a task array whose rows carry a rule number (cRuleNo), a
 * 5-character group key (sItem.cSpecSeqNo) and quantities. Each check walks sPrmTaskArr from index
 * 0 and groups consecutive rows that share a key. It loads per-group figures from lookup helpers
 * and from class state such as s_CBNAE, nChubangCnt and strRuleNum, then totals row quantities. It
 * writes result codes through tr_expert_jrnae_* or tr_expert_change_code, per row or for a whole
 * group. Grouping depends on rows with equal keys being adjacent, so tr_expert_process_sort runs
 * first, either when cIsSort is 'Y' or unconditionally after a start-date gate. Each check returns
 * 0.
 */
using System.Collections.Generic;

namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// 레이어와 무관한 순수 비즈니스 로직을 뽑아 놓은 클래스
    /// 특별조항 코드
    /// </summary>
    public partial class clsBizCheckSpecial
    {
        /* **********************************************************************************
         * [처방 특별조항 특정성분/품목 검증]
         * ********************************************************************************** */
        private int tr_expert_check_0403020001(S_TASK[] sPrmTaskArr) 
        {
            // Per-group flags start at 'X' and become 'Y' when a lookup finds a prior item: x for
            // rule 0403020001, y for 0401010001, z for 0401020001. All three are reset whenever
            // cSpecSeqNo changes.
            char x = 'X';             // 특정성분
            char y = 'X';             // 특정성분1
            char z = 'X';             // 특정성분2
            // dCnt1 and dCnt2 come from tr_expert_medi_cnt for two rule numbers and are summed
            // into medCnt. medCnt is then compared with dNum and sChk.
            double dCnt1 = 0.0;
            double dCnt2 = 0.0;
            double medCnt = 0.0;
            // strKm holds the character returned by tr_Expert_ge_clause_cls for the group. The
            // value '2' takes precedence over every other row check below.
            char strKm = ' ';
            // nOverCnt is how far the running dose total dDose has passed dNum.
            int nOverCnt = 0;
            // dNum comes from tr_Expert_ge_inoutday for the group key. It serves as the limit for
            // both medCnt and the per-row running total.
            int dNum = 0;
            // dDose is a running sum of lMdcnExecFreq over the rows that reach the capping branch.
            // It is reset to 0 at the start of every group.
            double dDose = 0.0;
            // nEndCnt comes from tr_expert_spl_org_adm_term. The value 0 produces its own code,
            // and EXIT_ERR skips the comparison with sChk.
            int nEndCnt = 0;
            // sChk is the group's total lMdcnExecFreq over rows with a positive quantity product.
            // A look-ahead pass computes it before any row of the group is judged.
            int sChk = 0;

            S_TASK q;
            S_TASK t;
            int i, j;
            // r holds the current group key. It starts as five spaces, so the first row opens a
            // group unless its own key is also five spaces.
            string r = new string(' ', 5);

            // [순서] 1) 정렬, 2) 특정성분, 3) 특정성분1, 4) 특정성분2
            // 정렬
            if (cIsSort == 'Y')
            {
                // The sort places rows of the same rule and key next to each other. nTaskCnt is
                // passed by ref, so the sort can update it.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = i = 0;
            // Reading element 0 needs a non-empty array; an empty one raises
            // IndexOutOfRangeException.
            q = sPrmTaskArr[i];
            t = sPrmTaskArr[j];

            for (; ; )
            {
                // Only the leading run of rows whose first 10 characters match strRuleNum is
                // examined. The first row with a different rule ends the check.
                if (TrFuncs.StrNCmp(q.cRuleNo, strRuleNum, 10) != 0)
                {
                    break;
                }
                // SpecSeqNo 가 바뀔 때
                if (TrFuncs.StrNCmp(q.sItem.cSpecSeqNo, r, 5) != 0)
                {
                    // The new key is stored in r before the lookups, because tr_Expert_ge_inoutday
                    // and tr_Expert_ge_clause_cls below are called with r.
                    TrFuncs.StrNCpy(ref r, q.sItem.cSpecSeqNo, 5);

                    x = 'X';
                    y = 'X';
                    z = 'X';

                    dCnt1 = 0.0;
                    dCnt2 = 0.0;
                    medCnt = 0.0;

                    // This value is fetched once per group and reused for every row of that group.
                    nEndCnt = tr_expert_spl_org_adm_term(q, "4");

                    // 품목
                    dCnt1 = tr_expert_medi_cnt(sPrmTaskArr, i, "0401010001", "T");

                    dCnt2 = tr_expert_medi_cnt(sPrmTaskArr, i, "0401020001", "T");

                    medCnt = dCnt1 + dCnt2;


                    // 요양일수
                    dNum = tr_Expert_ge_inoutday(r);
                    // 의료기관 종별
                    strKm = tr_Expert_ge_clause_cls(r);

                    // x = specific
                    if (tr_expert_sunhaeng_exists(q, "0403020001", "X", "Y") != 0.0)
                    {
                        x = 'Y';
                    }

                    // y = unit
                    if (tr_expert_sunhaeng_exists(q, "0401010001", "X", "Y") != 0.0)
                    {
                        y = 'Y';
                    }

                    // 2)
                    if (y != 'Y' &&
                        tr_expert_precb_fetch(sPrmTaskArr, i, "0401010001", "X", "Y") != 0.0)
                    {
                        y = 'Y';
                    }

                    // z = system
                    if (tr_expert_sunhaeng_exists(q, "0401020001", "X", "Y") != 0.0)
                    {
                        z = 'Y';
                    }

                    // 3)
                    if (z != 'Y' &&
                        tr_expert_precb_fetch(sPrmTaskArr, i, "0401020001", "X", "Y") != 0.0)
                    {
                        z = 'Y';
                    }

                    // 차수
                    t = q;
                    j = i;
                    sChk = 0;
                    dDose = 0;

                    // 현 SpecSeqNo 에 대한 List
                    while (TrFuncs.StrNCmp(t.cRuleNo, strRuleNum, 10) == 0 &&
                           TrFuncs.StrNCmp(t.sItem.cSpecSeqNo, r, 5) == 0)
                    {
                        if (t.sItem.fDdMqtyExecFreq * t.sItem.lMdcnExecFreq > 0.0)
                            sChk += (int)t.sItem.lMdcnExecFreq;

                        j++;
                        // At the end of the array the sum stops. Without this test, the next read
                        // of sPrmTaskArr[j] would be out of range.
                        if (j >= sPrmTaskArr.Length)
                        {
                            break;
                        }

                        t = sPrmTaskArr[j];
                    }

                    // 위치 뒤로 돌림
                    t = q;
                    j = i;
                }

                // Rows whose daily quantity times frequency is not positive skip all checks but
                // are still stepped over.
                if(q.sItem.fDdMqtyExecFreq * q.sItem.lMdcnExecFreq > 0.0)
                {
                    // 특정성분
                    if (strKm == '2')
                    {
                        tr_expert_jrnae_jojung_insert(q, "04030201", "B", "X");
                    }
                    else if (nEndCnt == 0)
                    {
                        // 종결일이 0 일 때
                        tr_expert_jrnae_jojung_insert(q, "04030207", "B", "X");
                    }
                    else if (nEndCnt != EXIT_ERR && sChk > nEndCnt)
                    {
                        tr_expert_jrnae_jojung_insert(q, "04030203", "B", "X");
                    }
                    // 병변이 없을 경우에만
                    else if (y != 'Y' && z != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(q, "04030208", "B", "X");
                    }
                    else
                    {
                        // The daily quantity is lowered to 1.0 before the insert call, so the call
                        // receives the capped value. The day checks below still run for the same
                        // row.
                        if (q.sItem.fDdMqtyExecFreq > 1.0)
                        {
                            q.sItem.fDdMqtyExecFreq = 1.0;
                            tr_expert_jrnae_jojung_insert(q, "04030204", "B", "X");
                        }

                        // Trace: dNum 10, medCnt 10, sChk 14, x 'Y', row freqs 6 then 8. The first
                        // row gives dDose 6, which is not over 10, so nothing is written. The
                        // second gives dDose 14, so nOverCnt is 4, its freq becomes 4, and
                        // 04030205 is written.
                        if (medCnt >= dNum)
                        {
                            if (sChk > dNum)
                            {
                                // 특정성분이 아니면서
                                if (x != 'Y' && medCnt != dNum)
                                {
                                    tr_expert_jrnae_jojung_insert(q, "04030206", "B", "X");
                                }
                                else
                                {
                                    dDose += q.sItem.lMdcnExecFreq;

                                    if (dDose > dNum)
                                    {
                                        nOverCnt = (int)dDose - dNum;

                                        // dDose keeps counting past dNum, so later rows see the
                                        // whole excess. In the trace above, a third row with freq
                                        // 3 gives dDose 17 and nOverCnt 7, which is more than 3,
                                        // so its freq is set to 0.
                                        if (nOverCnt > q.sItem.lMdcnExecFreq)
                                        {
                                            q.sItem.lMdcnExecFreq = 0;
                                        }
                                        else
                                            q.sItem.lMdcnExecFreq -= nOverCnt;

                                        tr_expert_jrnae_jojung_insert(q, "04030205", "B", "X");
                                    }
                                }
                            }
                        }
                        else if (medCnt < sChk)
                        {
                            tr_expert_jrnae_jojung_insert(q, "04030202", "B", "X");
                        }
                    }
                }

                // Past the end, q becomes a new S_TASK, and the rule-number test at the top of the
                // loop is then applied to it.
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    q = new S_TASK();
                }
                else
                {
                    q = sPrmTaskArr[i];
                }

            }   // end of for
            
            return 0;
        }

        /* ****************************************************************************
         * [구강검진기관(환자) 여부 검사]
         *
         *  Return : 0 - sucess otherwise - fail
         * *************************************************************************** */
        private int tr_expert_check_0405010001(S_TASK[] sPrmTaskArr) 
        {
            // outFlag holds the per-row result of tr_expert_check_trt_day. Only the values 0 and
            // -1 produce a message.
            int outFlag = 0;
            // jkTotCnt is the sum of fDdMqtyExecFreq times lMdcnExecFreq over the group's positive
            // rows.
            double jkTotCnt = 0.0;  // 중증질병 일수 합계
            int tronJlDbSlCd = 0;   // 명세서사용청구일수
            // referCnt counts s_CBNAE entries with the group's key and lMedcInputPath of 4 or
            // more.
            int referCnt = 0;       // 의뢰 건수
            // kmCd starts as '0', which matches neither branch of the group-end block. Because of
            // this, the pass made on the first row writes nothing.
            char kmCd = '0';        // 종별 : 의료기관 종별
            // spec_hosp_dept_cd comes from tr_expert_get_hosp_dept. Values below 2 allow the
            // 04050106 check.
            int spec_hosp_dept_cd = 0; //특진 : 의료기관 요양과목코드


            string stTrtSdt, stTrtEdt;
            S_TASK xTask, xp;
            int i, j;
            // jsCnt holds the key of the group being totalled. It is not updated until after the
            // previous group has been judged.
            string jsCnt = new string(' ', 5);

            stTrtSdt = "";
            stTrtEdt = "";

            j = i = 0;
            xTask = sPrmTaskArr[i];
            xp = sPrmTaskArr[j];

            // The gate uses the start date of the first row as it stands before sorting. If its
            // first 8 characters compare below "20001001", the check returns without sorting or
            // writing anything.
            tr_Expert_ge_get_from_end_date(xTask.sItem, ref stTrtSdt, ref stTrtEdt);
            if (TrFuncs.StrNCmp(stTrtSdt, "20001001", 8) < 0)
            {
                return 0;
            }

            // This check sorts regardless of cIsSort.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            // Element 0 is read again because the sort can change which row is first.
            j = i = 0;
            xTask = sPrmTaskArr[i];
            xp = sPrmTaskArr[j];

            for (; ; )
            {
                // This block runs on a change of rule or key and judges the group just finished.
                // jsCnt, kmCd and the totals still belong to that group, and j still points at its
                // first row.
                if (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0)
                {
                    if (kmCd == '1')
                    {
                        tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                                "ALL",
                                                "04050101", "N", '1');
                    }
                    else if (kmCd == '2')
                    {
                        // 중증질환점수 > 명세서사용청구일수
                        if (jkTotCnt > tronJlDbSlCd && spec_hosp_dept_cd < 2)
                        {
                            int org_j = j;
                            tr_expert_jrnae_msg_all(sPrmTaskArr, org_j, jsCnt,
                                                "ALL",
                                                "04050106", "N", '1');
                        }

                        // Example: if jkTotCnt is 6 and referCnt is 4, the group gets 04050103. If
                        // referCnt is 6, each row is checked on its own instead.
                        if (referCnt == 0)
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                                "ALL",
                                                "04050102", "N", '1');
                        }
                        else if (referCnt < jkTotCnt)
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                                "ALL",
                                                "04050103", "N", '1');
                        }
                        else
                        {
                            // xp walks forward from j over the rows that still carry the old key.
                            // Each row is checked against its treatment day and a code is written
                            // on 0 or -1; any other result writes nothing.
                            while (true)
                            {
                                if (TrFuncs.StrNCmp(xp.cRuleNo, strRuleNum, 10) != 0 ||
                                    TrFuncs.StrNCmp(xp.sItem.cSpecSeqNo, jsCnt, 5) != 0)
                                {
                                    break;
                                }

                                // 검진기관
                                outFlag = tr_expert_check_trt_day(xp, 4);
                                if (outFlag == 0)
                                {
                                    tr_expert_jrnae_msg(xp, "04050104", "X", '1');
                                }
                                // 검진자격시행일자 여부
                                else if (outFlag == -1)
                                {
                                    tr_expert_jrnae_msg(xp, "04050105", "X", '1');
                                }

                                j++;
                                if (j >= sPrmTaskArr.Length) break;

                                xp = sPrmTaskArr[j];
                            }   // end of while
                        }
                    }
                }

                // break 조건
                if (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) != 0) break;

                // jsCnt 가 바뀔 때
                if (TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0)  
                {
                    // The totals are cleared only when the key changes, so each group starts from
                    // zero.
                    referCnt = 0;
                    jkTotCnt = 0.0;

                    TrFuncs.StrNCpy(ref jsCnt, xTask.sItem.cSpecSeqNo, 5);
                    kmCd = tr_Expert_ge_clause_cls(xTask.sItem.cSpecSeqNo);     // 의료기관 종별 : #TU_HM_ASGN_HIST
                    tronJlDbSlCd = tr_Expert_ge_inoutday(xTask.sItem.cSpecSeqNo);     // 명세서사용청구일수 : #JG_CBCMM_T
                    spec_hosp_dept_cd = tr_expert_get_hosp_dept(xTask);                //특진

                    // j and xp mark the new group's first row for the messages and the per-row
                    // walk.
                    j = i;
                    xp = xTask;

                    int org_i = 0;
                    // All nChubangCnt entries of s_CBNAE are scanned once per group. Only entries
                    // with the same key are counted.
                    for (; org_i < nChubangCnt; org_i++ )
                    {
                        if (TrFuncs.StrNCmp(s_CBNAE[org_i].cSpecSeqNo, jsCnt, 5) == 0
                            && s_CBNAE[org_i].lMedcInputPath >= 4)
                        {
                            referCnt++;
                        }
                    }
                }

                if (xTask.sItem.fDdMqtyExecFreq * xTask.sItem.lMdcnExecFreq > 0.0)
                {
                    // Example: rows with 2×3 and 1×2 give jkTotCnt = 8.
                    jkTotCnt += (xTask.sItem.fDdMqtyExecFreq * xTask.sItem.lMdcnExecFreq);
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    // Past the end, xTask becomes a new S_TASK, and the rule test is applied to
                    // it.
                    xTask = new S_TASK();
                }
                else
                {
                    xTask = sPrmTaskArr[i];
                }

            }   // end of for

            return 0;
        }

        /* **************************************************************
         * [중증질환 요양급여비용 합계 검사]
         *
         * Return : 0 - sucess otherwise - fail
         * ************************************************************** */
        private int tr_expert_check_0405010002(S_TASK[] sPrmTaskArr) 
        {
            // jkCnt is the group's sum of positive quantity products. It is compared with
            // tronReqNm and grnuseQty.
            double jkCnt = 0.0;      // 중증질병 요양급여비용
            // grnuseQty counts s_CBNAE entries for the key whose lMedcInputPath has either of its
            // two low bits set.
            int grnuseQty = 0;     // 약제 요양급여비용
            // Here outFlag counts s_CBNAE entries for the key with lMedcInputPath below 4, and it
            // is compared with jkKupyeCnt.
            int outFlag = 0;       // 의료보호 대상자
            int tronReqNm = 0;     // 명세서사용청구일수
            char kmCd = '0';       // 종별 : 의료기관 종별
            int spec_hosp_dept_cd = 0; //특진 : 의료기관 요양과목코드
            // jkKupyeCnt is the part of jkCnt that comes from rows whose cDivCd is "J3500".
            double jkKupyeCnt = 0.0;   // 본인부담금차감 50%

            string stTrtSdt, stTrtEdt;
            S_TASK xTask, xp;
            int i, j;
            string jsCnt = new string(' ', 5);

            j = i = 0;
            xTask = sPrmTaskArr[i];
            xp = sPrmTaskArr[j];

            stTrtSdt = "";
            stTrtEdt = "";

            // The same start-date gate as in the referral check: an earlier start date returns 0
            // before any sorting.
            tr_Expert_ge_get_from_end_date(xTask.sItem, ref stTrtSdt, ref stTrtEdt);
            if (TrFuncs.StrNCmp(stTrtSdt, "20001001", 8) < 0)
            {
                return 0;
            }

            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = i = 0;
            xTask = sPrmTaskArr[i];
            xp = sPrmTaskArr[j];

            for (; ; )
            {
                // The group just finished is judged here, before jsCnt and the counters move to
                // the new key. On the first row kmCd is still '0', so nothing fires.
                if (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0)
                {
                    if (kmCd == '1')
                    {
                        tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                                "ALL",
                                                "04050107", "N", '1');
                    }
                    else if (kmCd == '2')
                    {
                        // 중증질환점수 > 명세서사용청구일수
                        if (jkCnt > tronReqNm && spec_hosp_dept_cd < 2)
                        {
                            int org_j = j;
                            tr_expert_jrnae_msg_all(sPrmTaskArr, org_j, jsCnt,
                                                "ALL",
                                                "04050111", "N", '1');
                        }

                        // The chain takes the first match. If grnuseQty is nonzero and at least
                        // jkCnt, the group falls through to the J3500 comparison.
                        if (grnuseQty == 0)
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                                "ALL",
                                                "04050108", "N", '1');
                        }
                        else if (grnuseQty < jkCnt)
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                                "ALL",
                                                "04050109", "N", '1');
                        }
                        else if (outFlag < jkKupyeCnt)
                        {
                            // This call passes "J3500" where the other calls pass "ALL".
                            tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                                "J3500",
                                                "04050110", "N", '1');
                        }

                    }
                }

                // break 조건
                if (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) != 0) break;

                // jsCnt 가 바뀔 때
                if (TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0)
                {
                    outFlag = 0;
                    grnuseQty = 0;
                    jkCnt = 0.0;
                    jkKupyeCnt = 0.0;

                    TrFuncs.StrNCpy(ref jsCnt, xTask.sItem.cSpecSeqNo, 5);
                    kmCd = tr_Expert_ge_clause_cls(xTask.sItem.cSpecSeqNo); // 의료기관 종별 : #TU_HM_ASGN_HIST
                    tronReqNm = tr_Expert_ge_inoutday(xTask.sItem.cSpecSeqNo);    // 명세서사용청구일수 : #JG_CBCMM_T
                    spec_hosp_dept_cd = tr_expert_get_hosp_dept(xTask);                //특진정보

                    j = i;
                    // Example: lMedcInputPath 5 has low bits 01, so it counts in grnuseQty but not
                    // in outFlag, since 5 is not below 4. The value 4 counts in neither, and the
                    // value 2 counts in both.
                    for (int org_i = 0; org_i < nChubangCnt; org_i++)
                    {
                        if (TrFuncs.StrNCmp(s_CBNAE[org_i].cSpecSeqNo, jsCnt, 5) == 0
                            && (s_CBNAE[org_i].lMedcInputPath & 0x03) != 0)
                        {
                            grnuseQty++;    // 의료보호대상자
                        }

                        if (TrFuncs.StrNCmp(s_CBNAE[org_i].cSpecSeqNo, jsCnt, 5) == 0
                            && s_CBNAE[org_i].lMedcInputPath < 4)
                        {
                            outFlag++;  // 본인부담금차감 50%
                        }
                    }
                }

                if (xTask.sItem.fDdMqtyExecFreq * xTask.sItem.lMdcnExecFreq > 0.0)
                {
                    jkCnt += (xTask.sItem.fDdMqtyExecFreq * xTask.sItem.lMdcnExecFreq);
                    // Only the first 5 characters of cDivCd are compared.
                    if (TrFuncs.StrNCmp(xTask.sItem.cDivCd, "J3500", 5) == 0)
                    {
                        jkKupyeCnt += (xTask.sItem.fDdMqtyExecFreq * xTask.sItem.lMdcnExecFreq);
                    }
                }


                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    xTask = new S_TASK();
                }
                else
                {
                    xTask = sPrmTaskArr[i];
                }

            }   // end of for

            return 0;
        }

        /* **************************************************************
         * [감기환자 폐렴상병자 여부 검사]
         *
         * Return : 0 - sucess otherwise - fail
         * ************************************************************** */
        private int tr_expert_check_0405020001(S_TASK[] sPrmTaskArr) 
        {
            // inoutDay comes from tr_Expert_ge_inoutday for the group key.
            int inoutDay = 0;      // 입외내원수
            // jkCnt is set once per group from tr_expert_sunhaeng_exists. chkPrc then adds the
            // group's own frequencies to it.
            double jkCnt = 0.0;     // 검사수
            // medInputPath is filled from tr_expert_get_hosp_dept. Values below 2 choose code
            // 04050201.
            int medInputPath = 0;   // 의료보호 본인부담경감
            string s_key, s_pass;

            string jsCnt = new string(' ', 5);
            S_TASK xTask, xp;
            int i, j;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = i = 0;
            xTask = sPrmTaskArr[i];
            // xp is set here but not read anywhere in this check.
            xp = sPrmTaskArr[i];

            int chkPrc = 0;
            s_key = "";
            s_pass = "";

            for (; ; )
            {
                // break 조건
                if (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) != 0 || 
                    TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0)
                {
                    // 검사수 합이 입내원수보다 큰 경우
                    if (jkCnt + chkPrc > inoutDay)
                    {
                        if (medInputPath < 2) 
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                                    "ALL",
                                                    "04050201", 
                                                    "X", '1');
                        }
                        else if (TrFuncs.StrNCmp(s_pass, "20000701", 8) < 0)  //! 2000.07.01 고시
                        {
                            tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                                    "ALL",
                                                    "04050202", 
                                                    "X", '1');
                        }
                    }

                    // This break runs only after the last group of the rule has been judged.
                    if (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // 진료 Key 가 다르면
                    if (TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref jsCnt, xTask.sItem.cSpecSeqNo, 5);
                        // chkPrc is cleared only on a key change. j is moved to the new group's
                        // first row on every pass through this block.
                        chkPrc = 0;
                        jkCnt = tr_expert_sunhaeng_exists(xTask, "0405020001", 
                                                    "X", 
                                                    "T");
                        inoutDay = tr_Expert_ge_inoutday(jsCnt);
                        medInputPath = tr_expert_get_hosp_dept(xTask);

                        tr_Expert_ge_get_from_end_date(xTask.sItem, ref s_key, ref s_pass);
                    }

                    j=i;
                }

                // 검사수에 더해줌
                if(xTask.sItem.fDdMqtyExecFreq * xTask.sItem.lMdcnExecFreq > 0.0)
                    chkPrc += (int)xTask.sItem.lMdcnExecFreq;

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    xTask = new S_TASK();
                }
                else
                {
                    xTask = sPrmTaskArr[i];
                }

            }   // end of for

            return 0;
        }

        /* **************************************************************
         * [선천성기형 대상여부 검사]
         *
         * Return : 0 - sucess otherwise - fail
         * ************************************************************** */
        private int tr_expert_check_0406010001(S_TASK[] sPrmTaskArr) 
        { 
            // noCnt comes from tr_expert_injung_uninjung_age_cnt(…, 6, "I"). EXIT_ERR and 0 are
            // handled separately below.
            int noCnt = 0;      // 활인된 입원격리/내원
            // injungCnt stores the char returned by tr_Expert_ge_clause_cls as its UTF-16 code, so
            // the value 49 below matches the character '1'.
            int injungCnt = 0;  // 의료기관종별
            // medinputCnt is the group's sum of lMdcnExecFreq over positive rows. It is reset at
            // every group boundary.
            int medinputCnt = 0;   // 처방조제료
            string stBaseDt, stTrtSdt, stTrtEdt;
            S_TASK xTask, xp;
            int i, j;

            string jsCnt = new string(' ', 5);

            // When cBohoAge is 'Y', the check writes nothing.
            if (cBohoAge == 'Y')
                return 0;

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            medinputCnt = 0;
            j = i = 0;
            xTask = sPrmTaskArr[i];
            xp = sPrmTaskArr[i];

            stBaseDt = "";
            stTrtSdt = "";
            stTrtEdt = "";

            // stBaseDt is the fixed 8-character value that each group's end date is compared with.
            TrFuncs.StrNCpy(ref stBaseDt, "19970106", 8);

            for (; ; )
            {
                // break 조건
                if (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0)
                {
                    // Example: if noCnt is 3 and medinputCnt is 5, every row of the finished group
                    // gets 04060101, provided injungCnt equals CONST_LEN_HWAKIN.
                    if (injungCnt == CONST_LEN_HWAKIN && noCnt != EXIT_ERR && noCnt != 0 && noCnt < medinputCnt)
                    {
                        tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                                "ALL",
                                                "04060101", "X", '1');
                    }

                    if (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // j moves to the current row on every boundary pass, so group messages start
                    // at the first row of the group.
                    j = i;
                    if (TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref jsCnt, xTask.sItem.cSpecSeqNo, 5);
                        noCnt = tr_expert_injung_uninjung_age_cnt(xTask, 6, "I");
                        injungCnt = tr_Expert_ge_clause_cls(jsCnt);       // #TU_HM_ASHN_HIST.hosp_lev : 의료기관종별
                        tr_Expert_ge_get_from_end_date(xTask.sItem, ref stTrtSdt, ref stTrtEdt);
                    }

                    medinputCnt = 0;
                }

                if(xTask.sItem.fDdMqtyExecFreq * xTask.sItem.lMdcnExecFreq > 0.0)
                {
                    // For class code 49, the date test comes first. An end date below stBaseDt
                    // writes 04060102; otherwise a valid noCnt writes 04060103.
                    if (injungCnt == 49)
                    {
                        if (TrFuncs.StrNCmp(stTrtEdt, stBaseDt, 8) < 0)
                        {
                            tr_expert_change_code(xTask, 6, "0", 
                                                    "04060102", 
                                                    "B", 
                                                    "X");
                        }
                        else if (noCnt != EXIT_ERR)
                        {
                            tr_expert_change_code(xTask, 6, "0", 
                                                    "04060103", 
                                                    "B", 
                                                    "X");
                        }
                    }
                    else if (noCnt == 0)
                    {
                        tr_expert_change_code(xTask, 6, "0", 
                                                "04060101",
                                                "B", 
                                                "X");
                    }

                    // The frequency is added for every positive row whatever the branch above did,
                    // so the group-end comparison sees the full total.
                    medinputCnt += (int)xTask.sItem.lMdcnExecFreq;
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    xTask = new S_TASK();
                }
                else
                {
                    xTask = sPrmTaskArr[i];
                }

            }   // end of for

            return 0;
        }

        /* **************************************************************
         * [항궤양치료제 비급여 검사]
         *
         * Return : 0 - sucess otherwise - fail
         * ************************************************************** */
        private int tr_expert_check_0420010001(S_TASK[] sPrmTaskArr) 
        { 
            S_TASK xTask;
            int i;
            string jsCnt = new string(' ', 5);
            string ruleNo = new string(' ', 10);
            // ngFlag becomes false at the first row of each new key-and-rule pair and true again
            // after that row is handled. As a result, only one message per pair is written.
            bool ngFlag = true;

            // 약 비급여 대상
            if (strRule_Yak_Result == "N") 
                return 0;

            // 정렬
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            // ResultSet 검사
            i = 0;
            xTask = sPrmTaskArr[i];
            // The do-while handles element 0 before any rule test. It continues only while the
            // next row's cRuleNo matches strRuleNum.
            do
            {
                // break 조건
                if (TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0 ||
                    TrFuncs.StrNCmp(xTask.cRuleNo, ruleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref jsCnt, xTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref ruleNo, xTask.cRuleNo, 10);

                    ngFlag = false;
                }

                if (ngFlag == false)
                {
                    // Every pair gets a message except rule "0925480001" pairs for which
                    // tr_expert_sunhaeng_exists finds a prior "0502010002" item.
                    if (ruleNo != "0925480001" ||
                        (ruleNo == "0925480001"
                         && tr_expert_sunhaeng_exists(xTask, "0502010002", "X", "T") == 0.0))
                    {
                        // The message code joins two pieces of cRuleNo taken with TrFuncs.MidX.
                        // The message goes to all rows from i with key jsCnt.
                        tr_expert_jrnae_msg_all(sPrmTaskArr, i, jsCnt, "ALL",
                                      TrFuncs.MidX(xTask.cRuleNo, 1, 6) + TrFuncs.MidX(xTask.cRuleNo, 9, 2),
                                      "X", '1');
                    }

                    ngFlag = true;
                }
                
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    xTask = new S_TASK();
                }
                else
                {
                    xTask = sPrmTaskArr[i];
                }
            }
            while (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /* **************************************************************
         * [재진찰료 등 초과사용 검사]
         *
         * Return : 0 - sucess otherwise - fail
         * ************************************************************** */
        private int tr_expert_check_0501010001(S_TASK[] sPrmTaskArr) 
        {
            // saeKumsaFreq comes from tr_expert_injung_uninjung_age_cnt(…, 8, "I") for the key. It
            // is kept across div-code changes within the same key.
            int saeKumsaFreq = 0;   // 재검사수
            // realFreq is how far the KK020 running count has passed saeKumsaFreq.
            int realFreq = 0;       // 실제 검사수
            // jkCnt accumulates frequencies within a KK020 division group.
            int jkCnt = 0;          // 검사수
            // jkTotCnt accumulates frequencies within a division group other than KK020, and is
            // judged when that group ends.
            double jkTotCnt = 0.0;  // 검사수 합
            S_TASK xTask;
            int i, j;
            
            string jsCnt = new string(' ', 5);
            // divCode starts empty, so the first row opens a group. Groups break on any change of
            // rule, key or div code.
            string divCode = string.Empty;
            
            saeKumsaFreq = 0;
            realFreq = 0;

            if (cBohoAge == 'Y')
                return 0;

            // 정렬
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            j = i = 0;
            xTask = sPrmTaskArr[i];

            for (; ; )
            {
                // break 조건
                if (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0 ||
                    TrFuncs.StrNCmp(xTask.sItem.cDivCd, divCode, 5) != 0)
                {
                    // 구분자가 KK020 이 아니면서
                    //  : 중간 재검사수가 0도 아니면서 999 도 아니면서 재검사수 합계가 중간 재검사수 보다 크면
                    if (TrFuncs.StrNCmp(divCode, "KK020", 5) != 0 &&
                               saeKumsaFreq != 0 && saeKumsaFreq != EXIT_ERR && jkTotCnt > saeKumsaFreq)
                    {
                        tr_expert_jrnae_msg_all(sPrmTaskArr, j, jsCnt,
                                            divCode, "05010101", "X", '1');
                    }

                    if (TrFuncs.StrNCmp(xTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // SpecSeqNo 가 바뀐 경우
                    if (TrFuncs.StrNCmp(xTask.sItem.cSpecSeqNo, jsCnt, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref jsCnt, xTask.sItem.cSpecSeqNo, 5);

                        saeKumsaFreq = tr_expert_injung_uninjung_age_cnt(xTask, 8, "I");
                    }

                    // div_cd 가 바뀐 경우
                    if (TrFuncs.StrNCmp(xTask.sItem.cDivCd, divCode, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref divCode, xTask.sItem.cDivCd, 5);  
                    }

                    // Both running counts are cleared at every boundary, including a div-code
                    // change under the same key.
                    j = i;
                    jkCnt = 0;
                    jkTotCnt = 0.0;
                }

                if (xTask.sItem.fDdMqtyExecFreq * xTask.sItem.lMdcnExecFreq > 0.0)
                {
                    // 구비서류 = 0 일
                    if (saeKumsaFreq == 0)
                    {
                        tr_expert_change_code(xTask, 6, "0",
                                                "05010101", 
                                                "B", "X");
                    }
                    else if (saeKumsaFreq != EXIT_ERR)
                    {
                        // 처방 구분 check
                        if (TrFuncs.StrNCmp(divCode, "KK020", 5) == 0) 
                        {
                            jkCnt += (int)xTask.sItem.lMdcnExecFreq;

                            // 구비서류 체크 수 보다 처방 체크 수가 클경우
                            if (jkCnt > saeKumsaFreq)
                            {
                                realFreq = jkCnt - saeKumsaFreq;

                                // 초과 수가 처방 수 이상이면 전체 삭제
                                if (realFreq >= xTask.sItem.lMdcnExecFreq)
                                {
                                    tr_expert_change_code(xTask, 6, "0",
                                                            "05010101", 
                                                            "B", "X");
                                }
                                else
                                {
                                    // 부분 삭제 후 삭제건 insert
                                    tr_expert_jrnae_msg2(xTask, realFreq, "T",
                                                        "KK020",
                                                        "05010101", 
                                                        "B", "X", 0.0);
                                }
                            }
                        }
                        else
                        {
                            // Frequencies of non-KK020 rows are only summed here; the group-end
                            // block compares the sum once.
                            jkTotCnt += xTask.sItem.lMdcnExecFreq;
                        }
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    xTask = new S_TASK();
                }
                else
                {
                    xTask = sPrmTaskArr[i];
                }

            }   // end of for

            return 0;
        }
    }
}
