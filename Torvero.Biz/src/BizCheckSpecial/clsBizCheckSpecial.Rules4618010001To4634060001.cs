/*
 * Runs a set of rule checks over an array of S_TASK rows and turns per-claim facts into messages
 * or adjustment records. Most methods reorder the array in place through tr_expert_process_sort
 * when the shared flag cIsSort is 'Y'. Each then walks the array with a do-while loop: the first
 * row is always visited, the walk stops at the array end, and otherwise it continues only while a
 * row's first ten rule-number characters match the shared strRuleNum. When the five-character
 * claim sequence number changes (and, in some methods, the rule number, division code or grant
 * number), per-group lookups are fetched once and counters are reset. Each row is then tested
 * against thresholds and passed to tr_expert_jrnae_msg or tr_expert_jrnae_jojung_insert with a
 * result code made of MidX of the rule number (from position 1, six characters) plus a suffix such
 * as CONST_STR_PREC_01 or "02".
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

using BizLoadBase;
using BizMasterObject;


namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// clsBizCheckSpecial에 대한 요약 설명입니다.
    /// </summary>
    public partial class clsBizCheckSpecial
    {
        #region 물전 세부처방 선택급여 확인
        /// <summary>
        /// 물전 세부처방 선택급여 확인
        /// 일투 합계가 10을 초과하면 메시지
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4618010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            // Holds the previous row's claim sequence number at full five-character width. Group
            // changes are found only by comparing with the previous row, so rows of one claim must
            // be adjacent in the array.
            string strPrevSeqNo = "".PadRight(5);
            string strPrevRuleNum = "".PadRight(10);
            double fSum = 0.0;
            // Both lists are created once per call and passed by reference to tr_expert_iltu_sum
            // on every row. Whatever that method stores in them therefore persists across rows and
            // claim groups within this call.
            ArrayList arrHangWiList = new ArrayList();
            ArrayList arrIltuList = new ArrayList();

            i = 0;
            // Index 0 is read before anything else is checked, so an empty array throws
            // IndexOutOfRangeException. Callers must pass at least one row.
            sTaskTemp = sPrmTaskArr[i];

            // When the flag is 'Y', the array and the shared count nTaskCnt are handed to
            // tr_expert_process_sort, which may reorder the rows in place.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            // The first row is read again after the optional sort so that the walk starts from
            // whatever row is now at index 0.
            sTaskTemp = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strPrevRuleNum, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNum, sTaskTemp.cRuleNo, 10);
                }

                // The character '3' is passed through unchanged to tr_expert_iltu_sum. The
                // returned sum is tested row by row, so each row whose sum is above 10 gets its
                // own message. A sum of 10.5 raises one; exactly 10 does not.
                fSum = tr_expert_iltu_sum(sTaskTemp, ref arrHangWiList, ref arrIltuList, '3');
                if (fSum > 10)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                // The index is pre-incremented and the loop is left at the array end, so the loop
                // test never reads past the last element.
                if (++i >= sPrmTaskArr.Length) break;

                // The next row is loaded before the loop test. If its first ten rule-number
                // characters differ from strRuleNum, the walk ends without handling that row.
                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            // Always returns 0. All results leave the method only through the message and
            // adjustment calls.
            return 0;
        }
        /// <summary>
        /// 수진건의 특정 행위를 일정 갯수 이상하면 Jojung Insert
        /// ex)옥내 운동치료 1일 실시 횟수가 4회를 초과여부 : ==
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4618020001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            // This check has no sort and no claim grouping. Each row is judged only on its own
            // daily quantity.
            int i = 0;

            sTaskTemp = sPrmTaskArr[i];

            do
            {
                // The result code is rebuilt for every row from that row's own rule number.
                string strRuleNo = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01;

                // The test is strictly greater than 4. A daily count of 4 passes; 4.5 or 5
                // triggers.
                if (sTaskTemp.sItem.fDdMqtyExecFreq > 4)
                {
                    // When the composed code equals this literal, the row gets only a message at
                    // level "X". Every other code gets an adjustment record with "B" and "X".
                    if (strRuleNo == "13520101")
                    {
                        tr_expert_jrnae_msg(sTaskTemp, strRuleNo, "X", '1');
                    }
                    else tr_expert_jrnae_jojung_insert(sTaskTemp, strRuleNo, "B", "X");
                }

                // The loop is left at the array end, so the loop test below always reads a valid
                // element.
                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];

            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 동일 행위가 3일 이상 요양 예상 & 첫 처방 이후 1개월 경과 여부
        /// 지료명 : 경피경면적전기요법 지료, 경피경면적전기자려법 지료,
        ///          경피경면적이온토포레시스 지료, 경피전기신경자극치료
        /// 내용일수 합계가 14일 초과이면 Jojung Insert
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4618030001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            long lDaySum = 0;
            string strPrevSeqNo = "".PadRight(5);
            // The group key also includes the nine-character division code. The day total
            // therefore restarts when either the claim or the division code changes.
            string strPrevDivCd = "".PadRight(9);

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskTemp.sItem.cDivCd, strPrevDivCd, 9) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevDivCd, sTaskTemp.sItem.cDivCd, 9);
                    // The total is reset only here, at a group change, so it carries across all
                    // adjacent rows that share the claim and division code.
                    lDaySum = 0;
                }

                // Keeps a running total of lMdcnExecFreq within the group. Example: rows of 7, 5
                // and 4 give totals 7, 12 and 16, so the first two rows take the message branch
                // and the third gets the adjustment.
                lDaySum += sTaskTemp.sItem.lMdcnExecFreq;

                // Every row gets exactly one outcome: an adjustment record when the running total
                // is above 14, otherwise a message with "N" and '1'.
                if (lDaySum > 14)
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];

            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 특정행위 13250101 실시건 또는 상병코드 2가지가 동시 존재하는 여부
        /// 실비/비급여대상 4개 상병
        /// rule_no : 13250304 (투시촬영 및 조영제로서의 황산바륨 제재)
        ///           14640101 (요석 분쇄제거술)
        ///           14640102 (체외충격파쇄석술)
        /// Jojung insert
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4618040001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            // These flags and the count are filled once per claim at a group change and reused for
            // every row of that claim.
            char cYebangCompn = 'N';
            char cYul85 = 'N';
            double fSunFreq = 0;
            string strPrevSeqNo = "".PadRight(5);

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    // The diagnosis lookups use rule-specific keys made of the first six
                    // rule-number characters plus "0001" or "0002". A result counts as found only
                    // when it equals 'Y'.
                    cYebangCompn = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cYul85 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002", "I", "X");
                    // This returns a numeric count. Below, only zero versus nonzero matters.
                    fSunFreq = tr_expert_sunhaeng_exists(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // When the count is nonzero, the row gets no outcome at all.
                if (fSunFreq == 0)
                {
                    // With a zero count: neither diagnosis found gives an adjustment; only the
                    // first found gives a message; the second found (with or without the first)
                    // gives nothing.
                    if (cYebangCompn != 'Y' && cYul85 != 'Y')
                    {
                        tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else if (cYebangCompn == 'Y' && cYul85 != 'Y')
                    {
                        tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건이 18세 미만 여부 & 모든 수가코드(E) 회좌관절 스트레칭, 견관절 스트레칭, 모든인대 스트레칭,골반근신경 트리거 포인트 주사술 비급여
        /// 단, 수가 유형'B(비급여)','X'상병코드존재시 제외
        /// 케이스 : 
        /// 수가코드    관련 수가명
        ///  'X' E0240360 '건, 인대 음파통과요법(급성기 환자인 경우)'
        ///  'X' E0242310 '둔근 스트레칭'
        /// Jojung Insert
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4618050001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i = 0;
            int nAge = 0;
            double fSunBi = 0;
            string strPrevSeqNo = "".PadRight(5);

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            do
            {
                // Age and the count are looked up once per claim. Every later row of the same
                // claim reuses them.
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    nAge = tr_Expert_gc_get_age(sTaskTemp);
                    fSunBi = tr_expert_sunhaeng_exists(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // Age is tested first, so under 18 always gets the adjustment whatever the count.
                // Age 17 gives the adjustment. Age 18 with a zero count gives the
                // CONST_STR_PREC_01 message. Age 18 with a nonzero count gives the "02" message.
                if (nAge < 18)
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (fSunBi == 0)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "02", "N", '1');
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 근골격계초음파치료
        /// 환산 일횟수 4회 초과시 메시지
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4618070001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            // fTranRate is set in the switch cases. An unlisted code gets a weight of 0, and 0
            // never produces a message.
            double fTranRate = 0;
            string strPrevSeqNo = "".PadRight(5);

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    // The claim number is tracked here, but no per-claim lookup or counter depends
                    // on it. Each row is judged only on its own main code and daily count.
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                }

                // The match is an exact string comparison on the full cMainCompnCd. Any other
                // length, or any padding, falls to the default case.
                switch (sTaskTemp.sItem.cMainCompnCd)
                {
                    case "126501BIJ":
                        fTranRate = 1;
                        break;
                    case "126502BIJ":
                        fTranRate = 0.5;
                        break;
                    case "126503BIJ":
                        fTranRate = 2;
                        break;
                    default:
                        fTranRate = 0;
                        break;
                }

                // Applies a weighted daily count. With weight 0.5, a daily count of 9 gives 4.5
                // and raises a message, while 8 gives exactly 4 and does not. With weight 2, a
                // count of 3 gives 6.
                if (fTranRate * sTaskTemp.sItem.fDdMqtyExecFreq > 4)
                {
                    // This rule reports at level "X", whereas most messages in this group use "N".
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];

            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 단순초음파진단  행위가 일정기간 내용일수 초과시 
        /// 중간에 청구보류된 건을 빼고 Count하여 동일상병이 아닌 경우는 Count를 초기화한다. 
        /// 위험도 CGS 모든 코드 
        /// 일 횟수가 2를 초과하거나 회수가 14를 초과할 때
        /// 등급제한자료건까지 동시존재하면 지정된 doc_lv가 '1'
        /// 없으면 doc_lv가 '2'이다
        /// 로직 참조한 Tuxedo 설명 :
        /// Ge_FromEnd_Date	1주전		i_uc_ptntno, i_uc_frstdiagno
        /// Ge_FromEnd_Date	2주전		i_uc_ptntno, i_uc_frstdiagno
        /// Ge_FromEnd_Date	3주전		i_uc_ptntno, i_uc_frstdiagno
        /// Ge_FromEnd_Date	4주전		i_uc_ptntno, i_uc_frstdiagno
        /// Ge_FromEnd_Date	6주전		i_uc_ptntno, i_uc_frstdiagno
        /// Ge_FromEnd_Date	3개월		i_uc_ptntno, i_uc_frstdiagno
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4629000001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            char cWholeBodyYn = 'N';   // variable cWholeBodyYn
            long lDdSum = 0;
            string strPrevSeqNo = "".PadRight(5);

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    // tr_Expert_ge_clause_cls is keyed only by the claim sequence number. Its
                    // result is compared with the character '2', not 'Y'.
                    cWholeBodyYn = tr_Expert_ge_clause_cls(sTaskTemp.sItem.cSpecSeqNo);
                    lDdSum = 0;
                }

                // lDdSum is reset at the start of each claim group.
                lDdSum += sTaskTemp.sItem.lMdcnExecFreq;

                // The tests are ordered, so a row gets at most one message: daily count above 2
                // first, then running total above 14, then the '2' flag. Example: rows with totals
                // 10 and 16 and a daily count of 1 give no message for the first and "03" for the
                // second, unless the flag is '2'.
                if (sTaskTemp.sItem.fDdMqtyExecFreq > 2)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (lDdSum > 14)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "03", "N", '1');
                }
                else if (cWholeBodyYn == '2')
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 단순초음파진단  행위가 일정기간 내용일수 초과시 1개상병, 2개 상병 체크
        /// 단순초음파진단 상병 2개가 모두 존재하면 doc_lv가 '2', 그 외의 경우 Jojung Insert
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4629010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            int nAge = 0;               // Age계산 
            char cWholeBodyYn = 'N';   // variable cWholeBodyYn
            char cCompn1004 = 'N';
            char cCompn1005 = 'N';
            long lDdSum = 0;
            string strPrevSeqNo = "".PadRight(5);

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    cWholeBodyYn = tr_Expert_ge_clause_cls(sTaskTemp.sItem.cSpecSeqNo);
                    // Two diagnosis flags and the age are fetched once per claim and reused for
                    // every row of that claim.
                    cCompn1004 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cCompn1005 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002", "I", "X");
                    nAge = tr_Expert_gc_get_age(sTaskTemp);
                }

                lDdSum += sTaskTemp.sItem.lMdcnExecFreq;

                // Neither diagnosis gives the CONST_STR_PREC_01 adjustment. If the first is found,
                // "02" applies only above age 2. If only the second is found, "03" applies above
                // age 1. Age 2 with the first found gives nothing; age 2 with only the second
                // gives "03".
                if (cCompn1004 != 'Y' && cCompn1005 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cCompn1004 == 'Y')
                {
                    if (nAge > 2)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }
                else if (nAge > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "03", "B", "X");
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 단순초음파진단  행위가 일정기간 내용일수 초과시 1개 상병&Main코드 체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4629020001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            char cWholeBodyYn = 'N';   // variable cWholeBodyYn
            char cCompn1002 = 'N';     // variable cCompn1002
            long lDdSum = 0;
            string strPrevSeqNo = "".PadRight(5);
            // The second key is the 13-character grant number. It is tracked apart from the claim,
            // so the day total restarts whenever the grant number changes, even within one claim.
            string strPrevGcId = "".PadRight(13);

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    cWholeBodyYn = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cCompn1002 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // The grant number is padded to 13 characters so that shorter values are compared
                // at the same width as the stored previous value.
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cMprscGrantNo.PadRight(13), strPrevGcId, 13) != 0)
                {
                    lDdSum = 0;
                    TrFuncs.StrNCpy(ref strPrevGcId, sTaskTemp.sItem.cMprscGrantNo, 13);
                }

                lDdSum += sTaskTemp.sItem.lMdcnExecFreq;

                // Neither diagnosis gives an adjustment. The second diagnosis gives "02" when the
                // total is above 14 and "03" otherwise. Only the first gives the CONST_STR_PREC_01
                // message. Example: with the second found, totals of 10 then 20 give "03" then
                // "02".
                if (cWholeBodyYn != 'Y' && cCompn1002 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cCompn1002 == 'Y' && lDdSum > 14)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (cCompn1002 == 'Y')
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "03", "N", '1');
                }
                else if (cWholeBodyYn == 'Y')
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 단순초음파진단  행위가 일정기간 내용일수 초과시
        /// 단순초음파진단 상병 5개가 모두 존재하면 doc_lv가 '2', cCompn1007존재시 Jojung Insert
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4629030001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            char cWholeBodyYn = 'N';   //variable cWholeBodyYn
            char cCompn1004 = 'N';     // variable cCompn1004
            char cCompn1005 = 'N';     // variable cCompn1005
            char cCompn1006 = 'N';     // variable cCompn1006
            char cCompn1007 = 'N';     // variable cCompn1007
            long lDdSum = 0;
            string strPrevSeqNo = "".PadRight(5);
            string strPrevGcId = "".PadRight(13);
            double fSunSum = 0.0;
            double fSunSum1 = 0.0;

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    // Five diagnosis flags and one count (key suffix "0006") are fetched once per
                    // claim. The day total, by contrast, follows the grant number.
                    cWholeBodyYn = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cCompn1004 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002", "I", "X");
                    cCompn1005 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0003", "I", "X");
                    cCompn1006 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0004", "I", "X");
                    cCompn1007 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0005", "I", "X");
                    fSunSum1 = tr_expert_sunhaeng_exists(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0006", "X", "Y");
                }

                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cMprscGrantNo.PadRight(13), strPrevGcId, 13) != 0)
                {
                    lDdSum = 0;
                    TrFuncs.StrNCpy(ref strPrevGcId, sTaskTemp.sItem.cMprscGrantNo, 13);
                }

                // fSunSum is set for the two listed codes and is 0 otherwise. For 159904BIJ it is
                // 200 × the daily count, so a daily count of 3 gives 600, which is above 400.
                switch (sTaskTemp.sItem.cMainCompnCd)
                {
                    case "159902BIJ":
                        fSunSum = 100;
                        break;
                    case "159904BIJ":
                        fSunSum = 200 * sTaskTemp.sItem.fDdMqtyExecFreq;
                        break;
                    default:
                        fSunSum = 0;
                        break;
                }

                lDdSum += sTaskTemp.sItem.lMdcnExecFreq;

                // This test is a plain if, separate from the chain below. A row with no flag and a
                // zero count gets this adjustment and can also get "06" from the final else when
                // its total is above 14.
                if (cWholeBodyYn != 'Y' && cCompn1004 != 'Y' && cCompn1005 != 'Y'
                    && cCompn1006 != 'Y' && cCompn1007 != 'Y' && fSunSum1 == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                // The first, fourth and fifth flags share one branch. The fourth with a total
                // above 56 gives "05"; otherwise a weighted value above 400 gives "02". Code
                // 159902BIJ is fixed at 100, so it never reaches "02".
                if (cWholeBodyYn == 'Y' || cCompn1006 == 'Y' || cCompn1007 == 'Y')
                {
                    if (cCompn1006 == 'Y' && lDdSum > 56)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "05", "B", "X");
                    }
                    else if (fSunSum > 400)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }
                else if (cCompn1005 == 'Y')
                {
                    if (lDdSum > 30)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "04", "B", "X");
                    }
                    else if (fSunSum > 50)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                }
                else
                {
                    // Rows with none of the first, third, fourth or fifth flags fall here and are
                    // tested only on the total being above 14.
                    if (lDdSum > 14)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "06", "B", "X");
                    }
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 단순초음파진단  행위가 일정기간 내용일수 초과시 
        /// 단순초음파진단 상병 3개가 모두 존재하면 doc_lv가 '2'
        /// cCompn1009존재시
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4629050001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            char cCompn1008 = 'N';     // variable cCompn1008
            char cCompn1009 = 'N';     // variable cCompn1009
            char cCompn1010 = 'N';     // variable cCompn1010
            long lDdSum = 0;
            string strPrevSeqNo = "".PadRight(5);
            string strPrevGcId = "".PadRight(13);

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    cCompn1008 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cCompn1009 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002", "I", "X");
                    cCompn1010 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0003", "I", "X");
                    // The day total resets per claim, not per grant number, even though a grant
                    // key is declared.
                    lDdSum = 0;
                }

                lDdSum += sTaskTemp.sItem.lMdcnExecFreq;

                // The order sets precedence. No flag gives an adjustment. The first flag gives the
                // CONST_STR_PREC_01 message whatever the others are. The third gives "02". The
                // second alone gives "03" above 14 and "04" otherwise. Example: second alone with
                // totals 8 then 15 gives "04" then "03".
                if (cCompn1008 != 'Y' && cCompn1009 != 'Y' && cCompn1010 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cCompn1008 == 'Y')
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (cCompn1010 == 'Y')
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (cCompn1009 == 'Y' && lDdSum > 14)
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "03", "N", '1');
                }
                else if (cCompn1009 == 'Y')
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "04", "N", '1');
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];

            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 단순초음파진단
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4629060001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            char cCompn1008 = 'N';   // variable cCompn1008
            char cCompn1009 = 'N';   // variable cCompn1009
            double fSunFreq = 0;
            string strPrevSeqNo = "".PadRight(5);
            string strPrevGcId = "".PadRight(13);

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    // The count lookup and the first diagnosis lookup both use the suffix "0001"
                    // but are different lookups, and each is stored separately.
                    fSunFreq = tr_expert_sunhaeng_exists(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "X", "Y");
                    cCompn1008 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cCompn1009 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // A nonzero count means no outcome. With a zero count, neither diagnosis gives an
                // adjustment, the first gives a message, and only the second gives nothing.
                if (fSunFreq == 0 && cCompn1008 != 'Y' && cCompn1009 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (fSunFreq == 0 && cCompn1008 == 'Y')
                {
                    tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 신경전도 검사 청구건중 18세미만 횟수 외 불인정,
        /// 검사일수 +1 에 1회 이상 청구 불인정
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4632000001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            int i;
            int nAge = 0;               // Age계산 
            char cCompn1002 = 'N';     // variable cCompn1002
            char cCompn1003 = 'N';     // variable cCompn1003
            char cCompn1004 = 'N';     // variable cCompn1004
            string strDiagFrDt = string.Empty;
            string strEndDate = string.Empty;
            long lDaySum = 0;
            string strPrevSeqNo = "".PadRight(5);
            string strPrevGcId = "".PadRight(13);

            i = 0;
            sTaskTemp = sPrmTaskArr[i];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTaskTemp = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    lDaySum = 0;
                    nAge = tr_Expert_gc_get_age(sTaskTemp);
                    cCompn1002 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cCompn1003 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002", "I", "X");
                    cCompn1004 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0003", "I", "X");
                    // tr_Expert_ge_get_from_end_date fills strDiagFrDt and strEndDate by reference
                    // once per claim. strDiagFrDt is then tested in the branch below.
                    tr_Expert_ge_get_from_end_date(sTaskTemp.sItem, ref strDiagFrDt, ref strEndDate);
                }

                lDaySum += sTaskTemp.sItem.lMdcnExecFreq;

                // Which diagnoses exempt a row depends on the main code. For 474601BIJ the third
                // diagnosis also exempts it; for any other code only the first two do.
                if ((sTaskTemp.sItem.cMainCompnCd != "474601BIJ" && cCompn1002 != 'Y' && cCompn1003 != 'Y')
                    || (sTaskTemp.sItem.cMainCompnCd == "474601BIJ" && cCompn1002 != 'Y' && cCompn1003 != 'Y' && cCompn1004 != 'Y'))
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cCompn1003 == 'Y')
                {
                    // Needs all three: main code 474601BIJ, the first eight characters of
                    // strDiagFrDt not less than the fixed value, and a daily count above 3.
                    if (TrFuncs.StrNCmp(sTaskTemp.sItem.cMainCompnCd, "474601BIJ", 9) == 0
                        && TrFuncs.StrNCmp(strDiagFrDt, "20130101", 8) >= 0
                        && sTaskTemp.sItem.fDdMqtyExecFreq > 3
                        )
                    {
                        tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "04", "B", "X");
                    }
                    else if (nAge < 18)
                    {
                        tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                    else if (lDaySum > 6)
                    {
                        tr_expert_jrnae_msg(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 이명도검사 모든 행위
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4634010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            S_TASK rightTaskTemp;
            int i, j = 0;
            char cCompn1001 = 'N';     // variable cCompn1001
            char cYul85 = 'N';         // variable cYul85u
            string strPrevSeqNo = "".PadRight(5);
            string strPrevRuleNum = "".PadRight(10);

            j = i = 0;
            sTaskTemp = sPrmTaskArr[i];
            rightTaskTemp = sPrmTaskArr[j];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = i = 0;
            sTaskTemp = sPrmTaskArr[i];
            rightTaskTemp = sPrmTaskArr[j];
            do
            {
                // Groups restart when either the rule number or the claim changes, so the lookups
                // are repeated for each rule within a claim.
                if (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strPrevRuleNum, 10) != 0
                    || TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNum, sTaskTemp.cRuleNo, 10);
                    // The lookup key is the first six rule-number characters, then "00", then two
                    // characters taken by RMidX from the trimmed rule number. The key therefore
                    // follows each row's own rule number instead of a fixed suffix.
                    cCompn1001 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTaskTemp.cRuleNo.Trim(), 1, 2), "I", "X");
                    // The codes are passed through unchanged to tr_expert_special_fetch. Its
                    // result counts only when it equals 'Y'.
                    cYul85 = tr_expert_special_fetch(sTaskTemp, "MT002", "V013|V085", false);
                }

                // An adjustment is made only when both the diagnosis flag and the fetched flag are
                // something other than 'Y'.
                if (cCompn1001 != 'Y' && cYul85 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        /// <summary>
        /// 수진건 이명도검사 음성치료 일 3회 초과여부
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_4634060001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTaskTemp;
            S_TASK rightTaskTemp;
            int i, j = 0;
            char cCompn1001 = 'N';     // variable cCompn1001
            char cCompn1002 = 'N';     // variable cCompn1002
            long lPersonalDaySum = 0;
            string strPrevSeqNo = "".PadRight(5);
            string ruleNum1 = string.Empty;
            string ruleNum2 = string.Empty;
            string strPrevRuleNum = "".PadRight(10);

            j = i = 0;
            sTaskTemp = sPrmTaskArr[i];
            rightTaskTemp = sPrmTaskArr[j];

            // Both result codes are built once from the row at index 0, before the optional sort,
            // and reused for every row instead of being rebuilt per row.
            ruleNum1 = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            ruleNum2 = TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "02";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            j = i = 0;
            sTaskTemp = sPrmTaskArr[i];
            rightTaskTemp = sPrmTaskArr[j];
            do
            {
                if (TrFuncs.StrNCmp(sTaskTemp.sItem.cSpecSeqNo, strPrevSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strPrevRuleNum, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSeqNo, sTaskTemp.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNum, sTaskTemp.cRuleNo, 10);
                    // Both diagnosis flags are fetched again at each claim or rule change, and the
                    // running total is reset at the same point.
                    cCompn1001 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0001", "I", "X");
                    cCompn1002 = tr_expert_sang_exists_check(sTaskTemp, TrFuncs.MidX(sTaskTemp.cRuleNo, 1, 6) + "0002", "I", "X");
                    lPersonalDaySum = 0;
                }

                // lPersonalDaySum is reset at the start of each claim and rule group.
                // Above 2 with the first diagnosis gives "02". Having neither diagnosis gives
                // CONST_STR_PREC_01.
                lPersonalDaySum += sTaskTemp.sItem.lMdcnExecFreq;

                // Example: rows with lMdcnExecFreq 1, 1 and 1 give totals 1, 2 and 3. With the
                // first diagnosis found, only the third row gets the "02" adjustment.
                if (lPersonalDaySum > 2 && cCompn1001 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, ruleNum2, "B", "X");
                }
                else if (cCompn1001 != 'Y' && cCompn1002 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskTemp, ruleNum1, "B", "X");
                }

                // The loop is left at the array end before the next row is read.
                if (++i >= sPrmTaskArr.Length) break;

                sTaskTemp = sPrmTaskArr[i];
            }
            //  룰번호 키의 자리까지 비교
            while (TrFuncs.StrNCmp(sTaskTemp.cRuleNo, strRuleNum, 10) == 0);

            // Always returns 0, like every check in this group.
            return 0;
        }
        #endregion
    }
}
