/*
 * Holds rule checks that each scan an array of S_TASK rows and report rows that break a counting
 * or presence rule. Most methods first call tr_expert_process_sort on the array when the shared
 * field cIsSort is 'Y', then read rows again from index 0. The walk continues while each row's
 * rule number matches, over its first 10 characters, either the first row's rule number or the
 * shared field strRuleNum. Rows are grouped by the first five characters of cSpecSeqNo, and
 * sometimes also by cDivCd. Limits and lookups are fetched once for each group, and each row is
 * then tested against them. A failing row is passed with a result code to tr_expert_jrnae_msg,
 * tr_expert_jrnae_jojung_insert, tr_expert_change_code or tr_expert_jrnae_apit_rtn. Every method
 * reads element 0 and returns 0, so the array must hold at least one row.
 */
#region USING

using System;
using System.Collections;
using System.Windows.Forms;


#endregion

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region private int tr_expert_check_0124120001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0124120001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0124120001 : 특정심사 주사일자별산정 횟수 체크     */
            /*----------------------------------------------------*/
            #region local
            S_TASK sTask;
            #endregion
            #region int nRows
            int nRows;
            #endregion
            #region string sThisSpecSeqNo = string.Empty
            string sThisSpecSeqNo = string.Empty;
            #endregion
            #region double fSumDdExecFreq = 0
            // Running total for the whole rule, never reset between statements, so it counts every
            // row the loop visits.
            double fSumDdExecFreq = 0;
            #endregion

            /* ENDDECLARE */

            nRows = 0;
            sTask = sPrmTaskArr[nRows];


            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // Row 0 is read again after the optional sort, so the rule number below comes from the
            // sorted first row.
            nRows = 0;
            sTask = sPrmTaskArr[nRows];					  // 인위적 처방순서 만들기

            // Keeps up to 10 characters of the first row's rule number; the loop stops at the
            // first later row whose rule number differs in those characters.
            TrFuncs.StrNCpy(ref sThisSpecSeqNo, Convert.ToString(sTask.cRuleNo), 10);
            /* TASK LOOP */
            do
            {
                // Each row adds daily quantity times execution count; rows of 1.0×2 and 1.0×2
                // bring the total to 2 and then 4.
                fSumDdExecFreq += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                // The limit is a total above 3. In the example above, the second row (total 4) is
                // flagged. With non-negative products the total only grows, so every later row of
                // the rule is flagged as well.
                if (fSumDdExecFreq > 3)
                {
                    // The result code is six characters that MidX takes from the rule number at
                    // position 1, followed by CONST_STR_PREC_01.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nRows++;
                // The do-while condition only tests for a change of rule, so this bound check is
                // what ends the loop on the last row of the array.
                if (nRows >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[nRows];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, sThisSpecSeqNo, 10) == 0);
            return 0;
        }
        #endregion

        #region private int tr_expert_check_0124140001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0124140001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0124140001 : 영양요법  동일일자 2회 이상 2주간 1회  */
            /*----------------------------------------------------*/
            #region L
            char cExist215 = 'N';
            // 'Y'/'N' results of two existence lookups for the current statement; they are
            // refreshed only when the statement key changes.
            char cExist215n = 'N';
            bool bClauseSkip = false;
            #endregion
            #region D#
            // Count returned by tr_expert_sunhaeng_exists for the current statement; 0 means the
            // code was not found.
            double sNut01 = 0;
            #endregion
            #region private S_TASK sTask;
            S_TASK sTask;
            #endregion
            #region R
            int nRows;
            #endregion
            #region string STR#
            // Five-space value that holds the last seen statement key, so the first row normally
            // opens a new statement.
            string STR_JUPSUBANWHAN_WAIL_SLASH_NO = "".PadRight(5);
            #endregion
            #region Local
            string sThisSpecSeqNo = string.Empty;
            #endregion
            #region double fSumDdExecFreq = 0
            double fSumDdExecFreq = 0;
            #endregion

            /* ENDDECLARE */

            nRows = 0;
            sTask = sPrmTaskArr[nRows];

            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nRows = 0;
            sTask = sPrmTaskArr[nRows];

            TrFuncs.StrNCpy(ref sThisSpecSeqNo, Convert.ToString(sTask.cRuleNo), 10);
            do
            {
                // First pass: totals daily quantity times execution count over all rows of the
                // rule, in the same way as tr_expert_check_0124120001.
                fSumDdExecFreq += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[nRows];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, sThisSpecSeqNo, 10) == 0);

            // A total above 1 ends the check with no message. For example, one row of 1×2 gives 2
            // and returns here, while a single row of 1×1 goes on to the second pass.
            if (fSumDdExecFreq > 1)// 동일일자 자주는  통과시키고. 
                return 0;

            // The second pass starts again at row 0 and walks the same rows.
            nRows = 0;
            sTask = sPrmTaskArr[nRows];

            do
            {
                // The rule number was copied from row 0 and the loop keeps only matching rows, so
                // the rule test holds on every pass, and a change in the first five characters of
                // cSpecSeqNo decides whether the lookups run again.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, sThisSpecSeqNo, 10) == 0 &&
                TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANWHAN_WAIL_SLASH_NO, 5) == 0)
                {
                    // do nothing
                }
                else
                {
                    // Remembers the new statement key so that following rows of the same statement
                    // reuse the lookups below.
                    TrFuncs.StrNCpy(ref STR_JUPSUBANWHAN_WAIL_SLASH_NO, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);
                    // A statement of clause class '1' is left out, and the rows of later
                    // statements are still checked.
                    bClauseSkip = (tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo) == '1');			// 조항 특정항목 제2호 instead of 식대산정 


                    // Two lookups with different codes and modes; either one returning 'Y' makes
                    // the statement a candidate for the message.
                    cExist215 = tr_expert_sang_exists_check(sTask, "0124140001", "I", "X", '4');
                    cExist215n = tr_expert_sang_exists_check(sTask, "0124140002", "I", "X", '1');

                    // A result of 0 means the add-on code was not found for this statement, which
                    // is the condition for the message below.
                    sNut01 = tr_expert_sunhaeng_exists(sTask,  // 특정식대외급식관리료가산료
                      "0124140001", "X", "Y");
                }
                // A later row of the same statement skips the else branch and keeps that
                // statement's cExist215, cExist215n, sNut01 and skip flag.
                if (!bClauseSkip && (cExist215 == 'Y' || cExist215n == 'Y'))
                {
                    // The message needs all three conditions: the clause is not class '1', at
                    // least one lookup found 'Y', and the count is zero.
                    if (sNut01 == 0)
                    {
                        // This call is made for each row of a qualifying statement, so a statement
                        // with three rows gives three calls.
                        tr_expert_jrnae_msg(sTask, "01241401", "N", '2');
                    }
                }

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[nRows];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, sThisSpecSeqNo, 10) == 0);

            return 0;
        }
        #endregion

        #region private int tr_expert_check_0124150001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0124150001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0124150001 : 지역사회간호관리료 산정 횟수 체크     */
            /*----------------------------------------------------*/
            #region I#
            int nInOutDay = 0; double nCommuNurseRecuitCnt = 0; double nHomeSickNurseCnt = 0;
            #endregion
            #region Local
            S_TASK sTask;
            // Five-space value that holds the last seen statement key, so the first row normally
            // starts a new statement.
            string strNanumNa = "".PadRight(5);					//나누나후 진찰대상자

            int nRows;
            #endregion
            #region string sThisSpecSeqNo = string.Empty;
            string sThisSpecSeqNo = string.Empty;
            #endregion
            #region double fSumDdExecFreq = 0
            double fSumDdExecFreq = 0;
            #endregion
            #region char cClassification
            char cClassification = 'N';
            #endregion

            /* ENDDECLARE */

            nRows = 0;
            sTask = sPrmTaskArr[nRows];

            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nRows = 0;
            sTask = sPrmTaskArr[nRows];					  // 인위적 처방순서 만들기

            TrFuncs.StrNCpy(ref sThisSpecSeqNo, Convert.ToString(sTask.cRuleNo), 10);
            /* TASK LOOP */
            do
            {
                // Within the loop the rule number always matches, so this block in practice runs
                // on the first row and on each change of statement key.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, sThisSpecSeqNo, 10) != 0 ||	//처방단위 바뀔시, 나누나후 진찰대상자 바뀔시
                   TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strNanumNa, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strNanumNa, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);
                    // The count restarts for each statement and, unlike the other checks, adds
                    // only execution counts and not daily quantity.
                    fSumDdExecFreq = 0;
                    // Only class '1' is tested below; any other value turns off the "02" check for
                    // this statement.
                    cClassification = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);	//1:사항부표 제2호(퇴원후 예고정 방문간호), 2:사항부표 제3호(방문간호 이전 상태 지속)

                    // Limit for the "02" check, looked up with the six rule characters plus "0001"
                    // in mode "T".
                    nCommuNurseRecuitCnt = tr_expert_sunhaeng_exists(sTask,TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "T");
                    //방문간호
                    nHomeSickNurseCnt = tr_expert_sunhaeng_exists(sTask,TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "T");
                    //재택치료환자방문간호
                    nInOutDay = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);                //입내원일수 계산
                    
                }
                // The row's count is added before the tests below, so a row is judged on the total
                // that includes itself.
                fSumDdExecFreq += sTask.sItem.lMdcnExecFreq;

                // A daily quantity above 1 gives the CONST_STR_PREC_01 code and skips the other
                // two tests, but its count still stays in the running total.
                if (sTask.sItem.fDdMqtyExecFreq > 1)				//방문지별 조회하는 1일 1회만요
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                    TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,
                    "B", "X");
                }
                else
                {
                    // Example: with a limit of 2 in class '1', rows with counts 1, 1 and 1 give
                    // totals 1, 2 and 3, so only the third row gets the "02" code.
                    if (fSumDdExecFreq > nCommuNurseRecuitCnt && cClassification == '1')
                    {
                        tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02",
                        "B", "X");
                    }
                    else if (nHomeSickNurseCnt > 0 && fSumDdExecFreq + nHomeSickNurseCnt > nInOutDay)
                    {
                        tr_expert_jrnae_jojung_insert(sTask,
                        TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03",
                        "B", "X");
                    }

                }
                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[nRows];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, sThisSpecSeqNo, 10) == 0);

            return 0;
        }
        #endregion

        #region private int tr_expert_check_0201010001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0201010001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0201010001 : 외래보호관리료	      연령별횟수체크  */
            /*----------------------------------------------------*/
            #region local
            S_TASK sTask;
            int nCnt; int nRows; int nStartRow;
            #endregion
            #region string STR_JUPSUBANHOSAN = "".PadRight(5)
            string STR_JUPSUBANHOSAN = "".PadRight(5);
            #endregion
            #region string sDivCd = "";
            string sDivCd = "";
            #endregion
            #region LeSum
            int nLenSum = 0;
            #endregion
            #region J
            // With cBohoAge 'Y' the check returns at once, before any sort.
            if (cBohoAge == 'Y')
                return 0;
            #endregion

            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            // nCnt starts at 0. If row 0 has a different rule number, the close-out compares 0 >
            // 0, nothing is reported, and the loop breaks.
            nCnt = nStartRow = nRows = 0;
            sTask = sPrmTaskArr[nRows];

            // The loop ends only at the break below. Past the last row a new S_TASK with default
            // fields stands in, and its rule number is compared with strRuleNum so that the last
            // group still gets its close-out before the break.
            while (true)
            {
                // A group is one statement key plus one cDivCd. A change in either, or a change of
                // rule number, closes the current group.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||				// AGE CHECk FINISHED
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANHOSAN, 5) != 0 ||		//왼쪽 조건에 만족하지 못하면
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, sDivCd, 5) != 0)	//반복 닫고 체크
                {
                    // When the summed counts exceed the allowed count, the group from nStartRow is
                    // reported with "02010102". For example, an allowed count of 2 and rows with
                    // counts 1 and 2 give 3 > 2.
                    if (nLenSum > nCnt)
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr,
                           nStartRow, STR_JUPSUBANHOSAN, "ALL", "A", 0, "02010102", "B", "X");

                    // The break comes after the close-out, so the last group is always checked
                    // before leaving.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // A change in cDivCd alone starts a new sum and start row but keeps nCnt from
                    // the same statement key.
                    TrFuncs.StrNCpy(ref sDivCd, sTask.sItem.cDivCd, 5);
                    nLenSum = 0;

                    nStartRow = nRows;					// 접수번호가 바뀌면 오더 Cnt Wrote Jan13 96
                    // The allowed count is fetched again only when the statement key changes.
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANHOSAN, 5) != 0)   // 조건에서 3종류#
                    {
                       	TrFuncs.StrNCpy(ref STR_JUPSUBANHOSAN,
                               Convert.ToString(sTask.sItem.cSpecSeqNo), 5);

                        nCnt = tr_expert_injung_uninjung_age_cnt(sTask, 8, "I");
                        //내원일수 구해옴
                        tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);

                    }
                }
                // Rows whose quantity times count is not positive are neither counted nor changed.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    // An allowed count of 0 changes the code on each positive row. EXIT_ERR leaves
                    // the row both uncounted and unchanged.
                    if (nCnt == 0)
                    {
                        tr_expert_change_code(sTask, 6, "0", "02010101",
                            "B", "X");
                    }
                    else if (nCnt != EXIT_ERR)
                    {
                        // The count is converted to int before it is added, so the sum compared
                        // with nCnt is a whole number.
                        nLenSum += (int)sTask.sItem.lMdcnExecFreq;
                    }
                }

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                    sTask = new S_TASK();
                else
                    sTask = sPrmTaskArr[nRows];
            }
            return 0;
        } 
        #endregion

        #region private int tr_expert_check_0201020001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0201020001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0201020001 : 왕진관리료	      연령별횟수체크  */
            /*----------------------------------------------------*/
            #region local
            S_TASK sTask;
            int nCnt;
            int nRows;
            int nStartRow;
            int nInOut = 0;
            #endregion
            #region string STR_JUPSUBANWANGCHIN = "".PadRight(5)
            string STR_JUPSUBANWANGCHIN = "".PadRight(5);
            #endregion
            #region string STR# = "";
            string sDivCd = "";
            #endregion
            #region M
            int MnLenSum = 0;
            #endregion
            #region J
            // With cBohoAge 'Y' the check returns at once, before any sort.
            if (cBohoAge == 'Y')
                return 0;
            #endregion

            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nCnt = nStartRow = nRows = 0;
            sTask = sPrmTaskArr[nRows];

            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||				// AGE CHECk FINISHED
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANWANGCHIN, 5) != 0 ||		//왼쪽 조건에 만족하지 못하면
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, sDivCd, 5) != 0)	//반복 닫고 체크
                {
                    // Same close-out as tr_expert_check_0201010001, but it passes the statement's
                    // visit days nInOut and the code "02010202".
                    if (MnLenSum > nCnt)
                    {
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr,
                           nStartRow, STR_JUPSUBANWANGCHIN, "ALL", "A", nInOut, "02010202", "B", "X");
                    }
                    // Breaks only after the close-out above, so the group that ends at the array's
                    // end or at a rule change is still checked.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    // A change in cDivCd alone starts a new sum from this row but keeps the
                    // statement's nCnt and nInOut.
                    TrFuncs.StrNCpy(ref sDivCd, sTask.sItem.cDivCd, 5);
                    MnLenSum = 0;

                    nStartRow = nRows;					// 접수번호가 바뀌면 오더 Cnt Wrote Jan13 96
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANWANGCHIN, 5) != 0)// 조건에서 3종류#
                    {
                         TrFuncs.StrNCpy(ref STR_JUPSUBANWANGCHIN,
                                Convert.ToString(sTask.sItem.cSpecSeqNo), 5);

                        // The allowed count and the visit days are both refreshed only when the
                        // statement key changes.
                        nCnt = tr_expert_injung_uninjung_age_cnt(sTask, 8, "I");
                        //내원일수 구해옴
                        nInOut = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                    }
                }
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    // With an allowed count of 0, the daily quantity on sTask is set to 0 before
                    // the row is passed to the insert with "02010201".
                    if (nCnt == 0)
                    {
                        sTask.sItem.fDdMqtyExecFreq = 0;
                        tr_expert_jrnae_jojung_insert(sTask,
                            "02010201", "B", "X");
                    }
                    else if (nCnt != EXIT_ERR)
                    {
                        // Rows add their execution count as an int unless nCnt is EXIT_ERR, in
                        // which case they are skipped.
                        MnLenSum += (int)sTask.sItem.lMdcnExecFreq;
                    }
                }

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                    sTask = new S_TASK();
                else
                    sTask = sPrmTaskArr[nRows];
            }

            return 0;
        }
        #endregion

        #region private int tr_expert_check_0201040001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0201040001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0201040001 : 재진료		      확 인 검 사     */
            /*----------------------------------------------------*/
            #region local
            S_TASK sTask;
            int nCnt; int nRows; int nStartRow;
            #endregion
            #region string STR_JUPSUBANJAEJIN = "".PadRight(5)
            string STR_JUPSUBANJAEJIN = "".PadRight(5);
            #endregion
            #region string STR# = "";
            string sDivCd = "";
            #endregion
            #region K
            int KnLenSum = 0;
            #endregion

            // Unlike its neighbours, this check has no cBohoAge early return.
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nCnt = nStartRow = nRows = 0;
            sTask = sPrmTaskArr[nRows];

            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||				// AGE CHECk FINISHED
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANJAEJIN, 5) != 0 ||	//왼쪽 조건에 만족하지 못하면
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, sDivCd, 5) != 0)	//반복 닫고 체크
                {
                    // The close-out passes a fixed 1 and uses "02010401", the same code the
                    // zero-count case below uses.
                    if (KnLenSum > nCnt)
                    {
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr,
                           nStartRow, STR_JUPSUBANJAEJIN, "ALL", "A", 1, "02010401", "B", "X");

                    }
                    // Breaks after the close-out, so the final group is checked.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    TrFuncs.StrNCpy(ref sDivCd, sTask.sItem.cDivCd, 5);
                    KnLenSum = 0;

                    nStartRow = nRows;					// 접수번호가 바뀌면 오더 Cnt Wrote Jan13 96
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANJAEJIN, 5) != 0)//조건에서 3종류
                    {
                         TrFuncs.StrNCpy(ref STR_JUPSUBANJAEJIN,
                               Convert.ToString(sTask.sItem.cSpecSeqNo), 5);
                        // The allowed count comes from the age lookup with 10 and "R", and no
                        // visit-day lookup is made.
                        nCnt = tr_expert_injung_uninjung_age_cnt(sTask, 10, "R");
                    }
                }
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    // An allowed count of 0 sends each positive row to the insert; EXIT_ERR leaves
                    // it uncounted.
                    if (nCnt == 0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask,
                            "02010401", "B", "X");
                    }
                    else if (nCnt != EXIT_ERR)
                    {
                        KnLenSum += (int)sTask.sItem.lMdcnExecFreq;
                    }
                }

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                    sTask = new S_TASK();
                else
                    sTask = sPrmTaskArr[nRows];
            }
            return 0;
        }
        #endregion

        #region private int tr_expert_check_0201050001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0201050001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0201050001 : 예방접종료	      연령별횟수체크  */
            /*----------------------------------------------------*/
            #region local
            S_TASK sTask;
            int nCnt;
            int nRows;
            int nStartRow;
            int nInOut = 0;
            #endregion
            #region string STR_JUPSUBANYEPBANG = "".PadRight(5)
            string STR_JUPSUBANYEPBANG = "".PadRight(5);
            #endregion
            #region string STR# = "";
            string sDivCd = "";
            #endregion
            #region K
            int KnLenSum = 0;
            #endregion
            #region J
            // With cBohoAge 'Y' the check returns at once, before any sort.
            if (cBohoAge == 'Y')
                return 0;
            #endregion

            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nCnt = nStartRow = nRows = 0;
            sTask = sPrmTaskArr[nRows];

            while (true)
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 ||				
                    TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANYEPBANG, 5) != 0 ||	//왼쪽 조건에 만족하지 못하면
                    TrFuncs.StrNCmp(sTask.sItem.cDivCd, sDivCd, 5) != 0)	//반복 닫고 체크
                {
                    // Reports the group with its visit days nInOut and "02010502" when the summed
                    // counts exceed the allowed count.
                    if (KnLenSum > nCnt)
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr,
                           nStartRow, STR_JUPSUBANYEPBANG, "ALL", "A", nInOut, "02010502", "B", "X");
                    // Breaks after the close-out, so the final group is checked.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    TrFuncs.StrNCpy(ref sDivCd, sTask.sItem.cDivCd, 5);
                    KnLenSum = 0;

                    nStartRow = nRows;					// 접수번호가 바뀌면 오더 Cnt Wrote Jan13 96
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANYEPBANG, 5) != 0)//조건에서 3종류#
                    {
                         TrFuncs.StrNCpy(ref STR_JUPSUBANYEPBANG,
                             Convert.ToString(sTask.sItem.cSpecSeqNo), 5);

                        // The allowed count comes from the age lookup with 6 and "I", and is
                        // refreshed only when the statement key changes.
                        nCnt = tr_expert_injung_uninjung_age_cnt(sTask, 6, "I");
                        //내원일수 구해옴
                        nInOut = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                    }
                }
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    // An allowed count of 0 changes the code of each positive row to "02010501";
                    // EXIT_ERR leaves the row alone.
                    if (nCnt == 0)
                    {
                        tr_expert_change_code(sTask, 6, "0", "02010501",
                            "B", "X");
                    }
                    else if (nCnt != EXIT_ERR)
                    {
                        KnLenSum += (int)sTask.sItem.lMdcnExecFreq;
                    }
                }

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                    sTask = new S_TASK();
                else
                    sTask = sPrmTaskArr[nRows];
            }
            return 0;
        }
        #endregion

        #region private int tr_expert_check_0202010001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0202010001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0202010001 : 입원환자염색체검사료 산정유무 체크  */
            /*----------------------------------------------------*/
            #region I<AMount
            int nAccTime = 0;
            #endregion
            #region J
            int nJormung = 0;
            #endregion
            #region Local
            char cMessageflag = ' ';
            string sBabScreenCode = "";
            S_TASK sTask; S_TASK sTaskNaeng;

            int nRows; int nRownaeng;
            #endregion
            #region string strNanumNa = "".PadRight(5)
            string strNanumNa = "".PadRight(5);
            #endregion

            // Runs only when sCheckDoctor is exactly "Y".
            if (sCheckDoctor != "Y") return 0;

            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nRows = nRownaeng = 0;
            sTask = sPrmTaskArr[nRows];
            sTaskNaeng = sPrmTaskArr[nRownaeng];

            do
            {
                // True on the first row and whenever the first five characters of cSpecSeqNo
                // change.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strNanumNa, 5) != 0)
                {
                    // The inner scan starts at the current row and uses its own index, so the
                    // outer position nRows is not moved.
                    sTaskNaeng = sTask;
                    nRownaeng = nRows;
                    // The flag is reset for each statement and becomes 'Y' as soon as any scanned
                    // row of the statement fails the "JS005" lookup.
                    cMessageflag = 'N';

                    TrFuncs.StrNCpy(ref sBabScreenCode, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);

                    // search row from sTask and nRows until finished
                    while (true)
                    {
                        // The scan stops at the first row whose lookup is not 'Y'.
                        if (tr_expert_special_fetch(sTaskNaeng.sItem.cSpecSeqNo, 0, "JS005", "", true) != 'Y')
                        {
                            cMessageflag = 'Y';		//묶어봉 내역에 없으면 Y
                            break;
                        }

                        nRownaeng++;
                        if (nRownaeng >= sPrmTaskArr.Length)
                        {
                            break;
                        }

                        sTaskNaeng = sPrmTaskArr[nRownaeng];

                        // The scan also stops at a change of rule number or statement key. For
                        // rows A, A, B it checks the two A rows and stops at B.
                        if (TrFuncs.StrNCmp(sTaskNaeng.cRuleNo, strRuleNum, 10) != 0
                            || TrFuncs.StrNCmp(sTaskNaeng.sItem.cSpecSeqNo, sBabScreenCode, 5) != 0)
                            break;
                    }

                    // Result for the statement; only -1 allows the message below. nAccTime is
                    // written by reference.
                    nJormung = tr_expert_junmoon_cnt(sTask,						   //주사료 산정 횟수
                        TrFuncs.StrToInt(CONST_STR_IMSANG),
                        ref nAccTime);

                    // The key is stored after the scan, so every later row of the same statement
                    // skips this block.
                    TrFuncs.StrNCpy(ref strNanumNa, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);
                }

                // A row is reported only when its product is positive, nJormung is -1, its own
                // "JS005" lookup is not 'Y', and the statement flag is 'Y'.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0
                    && nJormung == -1							//주사 산정 되지 않았으면
                    && tr_expert_special_fetch(sTask.sItem.cSpecSeqNo, 0, "JS005", "", true) != 'Y'
                    //묶음봉합검사 확인안되면
                    && cMessageflag == 'Y')
                {
                    tr_expert_jrnae_msg(sTask, "02020101", "X", '1');
                }

                nRows++;
                // Past the last row a new S_TASK is compared with strRuleNum in the loop
                // condition. The first row is handled before that test, whatever its rule number.
                if (nRows >= sPrmTaskArr.Length)
                    sTask = new S_TASK();
                else
                    sTask = sPrmTaskArr[nRows];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region private int tr_expert_check_0202010002(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0202010002(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0202010002 : 외래환자염색체검사료 산정유무 체크  */
            /*----------------------------------------------------*/
            #region L
            int nAccTime = 0; int nHaebu = 0;
            #endregion
            #region J
            int nJormung = 0;
            #endregion
            #region L
            char cMessageflag = ' ';
            string sBabScreenCode = "";
            S_TASK sTask; S_TASK sTaskNaeng;

            int nRows; int nRownaeng;
            #endregion
            #region string STR_JUPSUBANYETS = "".PadRight(5)
            string STR_JUPSUBANYETS = "".PadRight(5);
            #endregion

            // Runs only when sCheckDoctor is exactly "Y".
            if (sCheckDoctor != "Y") return 0;


            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nRows = nRownaeng = 0;
            sTask = sPrmTaskArr[nRows];
            sTaskNaeng = sPrmTaskArr[nRownaeng];

            do
            {
                // Refreshes the flag and both counts on the first row and on each change of
                // statement key.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANYETS, 5) != 0)
                {
                    sTaskNaeng = sTask;
                    nRownaeng = nRows;
                    cMessageflag = 'N';

                    TrFuncs.StrNCpy(ref sBabScreenCode, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);

                    // search row from sTask and nRows until finished
                    while (true)
                    {
                        if (tr_expert_special_fetch(sTaskNaeng.sItem.cSpecSeqNo, 0, "JS005", "", true) != 'Y')
                        {
                            // Sets the flag at the first row of the statement that fails the
                            // "JS005" lookup and ends the scan there.
                            cMessageflag = 'Y'; break;
                        }

                        nRownaeng++;
                        if (nRownaeng >= sPrmTaskArr.Length)
                        {
                            break;
                        }

                        sTaskNaeng = sPrmTaskArr[nRownaeng];

                        // The scan stops at a change of rule number or statement key, or at the
                        // end of the array.
                        if (TrFuncs.StrNCmp(sTaskNaeng.cRuleNo, strRuleNum, 10) != 0
                            || TrFuncs.StrNCmp(sTaskNaeng.sItem.cSpecSeqNo, sBabScreenCode, 5) != 0)    break;
                    }

                    // Both calls write nAccTime by reference, so after the second call it holds
                    // that call's value.
                    nJormung = tr_expert_junmoon_cnt(sTask,
                      TrFuncs.StrToInt(CONST_STR_IMSANG), ref nAccTime);
                    //해부병리학적검사 산정 있으면  체크 않한다.																		  
                    nHaebu = tr_expert_junmoon_cnt(sTask, TrFuncs.StrToInt(CONST_STR_HAEBU), ref nAccTime);

                    TrFuncs.StrNCpy(ref STR_JUPSUBANYETS, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);
                }

                // Compared with the inpatient check, this adds the test that nHaebu is 0 or less;
                // a positive nHaebu suppresses the message for the whole statement.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0
                    && nJormung == -1
                    && nHaebu <= 0	//해부병리학적검사 181 해부병리학적검사료
                    && tr_expert_special_fetch(sTask.sItem.cSpecSeqNo, 0, "JS005", "", true) != 'Y'
                    && cMessageflag == 'Y')
                {
                    tr_expert_jrnae_msg(sTask, "02020102", "X", '1');
                }

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                    sTask = new S_TASK();
                else
                    sTask = sPrmTaskArr[nRows];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region private int tr_expert_check_0203010001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0203010001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0203010001 : 입원환자염색체특수검사료  산정유무체크*/
            /*----------------------------------------------------*/
            #region I<AMount
            int nAccTime = 0;
            #endregion
            #region J
            int nHaebu = 0;
            #endregion
            #region Local
            S_TASK sTask;

            int nRows;
            #endregion
            #region string STR_JUPSUBANYETSPYOL = "".PadRight(5)
            string STR_JUPSUBANYETSPYOL = "".PadRight(5);
            #endregion

            // Runs only when sCheckDoctor is exactly "Y".
            if (sCheckDoctor != "Y") return 0;

            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nRows = 0;
            sTask = sPrmTaskArr[nRows];

            /* TASK LOOP */
            do
            {
                // nHaebu is refreshed only when the statement key changes and is then reused for
                // the statement's other rows.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANYETSPYOL, 5) != 0)
                {
                    nHaebu = tr_expert_junmoon_cnt(sTask,
                        TrFuncs.StrToInt(CONST_STR_HAEBU), ref nAccTime);

                    TrFuncs.StrNCpy(ref STR_JUPSUBANYETSPYOL, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);
                }

                // Reports a positive row when nHaebu is -1 and the row's own "JS005" lookup is not
                // 'Y'. There is no statement-wide scan here.
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0
                    && nHaebu == -1							  // check
                    && tr_expert_special_fetch(sTask.sItem.cSpecSeqNo, 0, "JS005"//특정내역상세 없을 때
                    , "", true) != 'Y')
                {
                    tr_expert_jrnae_msg(sTask, "02030101", "X", '1');
                }

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nRows];
                }
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
        #endregion

        #region private int tr_expert_check_0203020001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0203020001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0203020001 : 외래환자염색체특수검사료  산정유무체크*/
            /*----------------------------------------------------*/
            #region I<AMount
            int nAccTime = 0;
            #endregion
            #region J
            int nHaebu = 0;
            #endregion
            #region Local
            S_TASK sTask;

            int nRows;
            #endregion
            #region string STR_# = "".PadRight(5)
            string STR_JUPSUBANYETSPYOL = "".PadRight(5);
            #endregion

            // Runs only when sCheckDoctor is exactly "Y".
            if (sCheckDoctor != "Y") return 0;


            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nRows = 0;
            sTask = sPrmTaskArr[nRows];

            /* TASK LOOP */
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANYETSPYOL, 5) != 0)
                {
                    nHaebu = tr_expert_junmoon_cnt(sTask,
                        TrFuncs.StrToInt(CONST_STR_HAEBU), ref nAccTime);

                    TrFuncs.StrNCpy(ref STR_JUPSUBANYETSPYOL, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);
                }

                // Unlike the inpatient check, this one does no "JS005" lookup and sends the row to
                // the insert with "02030201".
                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0
                    && nHaebu == -1)				// check
                {
                    tr_expert_jrnae_jojung_insert(sTask,
                    "02030201", "B", "X");
                }

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nRows];
                }
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
        #endregion

        #region private int tr_expert_check_0205010001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0205010001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0205010001 : 정신요법  팀접촉치료료 산정유무체크  */
            /*----------------------------------------------------*/
            #region string STR_JUPSUBANJUNGSIN = string.Empty
            string STR_JUPSUBANJUNGSIN = string.Empty;
            #endregion
            #region ArrayLi
            // cDivCd values already looked up within the current statement; the list is replaced
            // for each new statement.
            ArrayList DivCdArray = new ArrayList();
            #endregion
            #region Local
            bool FirstFlag = true;
            S_TASK sTask;

            int nRows;
            #endregion

            // There is no sort call here, so rows are walked in the order they arrive.
            nRows = 0;
            sTask = sPrmTaskArr[nRows];
            do
            {
                // The key starts as an empty string, so the first row normally opens a new
                // statement.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANJUNGSIN, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref STR_JUPSUBANJUNGSIN, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);
                    FirstFlag = true;
                    DivCdArray = new ArrayList();
                }

                // Uses exact string equality on the full cDivCd, not the five-character comparison
                // used elsewhere.
                foreach (string single in DivCdArray)
                {
                    if (single == sTask.sItem.cDivCd)
                    {
                        FirstFlag = false;
                    }
                }

                // Only the first row with each cDivCd in a statement is looked up. For cDivCd
                // values X, X and Y in one statement, the first and third rows are checked.
                if (FirstFlag == true)
                {
                    DivCdArray.Add(sTask.sItem.cDivCd);
                    // A result of anything other than 'Y' from the "MT015"/"21" lookup leads to
                    // one of the two messages.
                    if (tr_expert_special_fetch(sTask, 'I', "MT015", "21", false) != 'Y')
                    {
                        // cDivCd values starting "B4061" or "B4062" get "02050102"; all others get
                        // "02050101".
                        if (TrFuncs.StrNCmp(sTask.sItem.cDivCd, "B4061", 5) == 0
                            || TrFuncs.StrNCmp(sTask.sItem.cDivCd, "B4062", 5) == 0)
                        {
                            tr_expert_jrnae_msg(sTask, "02050102", "X", '1');
                        }
                        else
                        {
                            tr_expert_jrnae_msg(sTask, "02050101", "X", '1');
                        }

                    }
                }
                // Reset for the next row, whose cDivCd is checked against the list again.
                FirstFlag = true;
                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nRows];
                }
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
        #endregion
        #region private int tr_expert_check_0206010001(S_TASK[]  sPrmTaskArr)

        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0206010001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0206010001 : 약제비 원내진료행위총점상한      */
            /*----------------------------------------------------*/
            #region local
            char cHospType = '3';
            S_TASK sTask;
            int nInOut = 0;
            int nRows;
            #endregion
            #region string STR_JUPSUBANYAK = "".PadRight(5)
            string STR_JUPSUBANYAK = "".PadRight(5);
            #endregion
            #region double fTotal
            double fTotal = 0;
            #endregion
            #region A
            double nANaewonSum = 0;
            #endregion

            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nRows = 0;
            sTask = sPrmTaskArr[nRows];
            /* TASK LOOP */
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANYAK, 5) != 0)
                {
                    // The hospital type is looked up once for each statement key and reused for
                    // the statement's other rows.
                    cHospType = tr_expert_get_hosp_type1(sTask);

                     TrFuncs.StrNCpy(ref STR_JUPSUBANYAK, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);
                     
                    nInOut = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);			//입원내원일수 계산
                    fTotal = tr_expert_sunhaeng_exists(sTask,
                                  "0206010001", "X", "A");

                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    // A positive row gets "02060101" only when the hospital type is not '4', the
                    // row's "JS005" lookup is not 'Y', and TrPublic.loginInfo.cJong is not "1".
                    if (cHospType != '4'
                        && tr_expert_special_fetch(sTask.sItem.cSpecSeqNo, 0, "JS005"
                            , "", true) != 'Y'
                        && TrPublic.loginInfo.cJong != "1")
                    {
                        tr_expert_jrnae_msg(sTask, "02060101", "X", '1');
                    }

                    // Adds each positive row's quantity times count; the total is never reset
                    // between statements.
                    nANaewonSum += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                }

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nRows];
                }
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region private int tr_expert_check_0206020001(S_TASK[]  sPrmTaskArr)
        /// <param name="sPrmTaskArr">
        /// S_TASK[]
        /// </param>
        private int tr_expert_check_0206020001(S_TASK[] sPrmTaskArr)
        {
            /*----------------------------------------------------*/
            /* 0206020001 : 약제비 요양기관구분체크           */
            /*----------------------------------------------------*/
            #region local
            char cHospType = '3';
            S_TASK sTask; 
            int nRows;
            #endregion
            #region string STR_JUPSUBANYAK = "".PadRight(5)
            string STR_JUPSUBANYAK = "".PadRight(5);
            #endregion

            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nRows = 0;
            sTask = sPrmTaskArr[nRows];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, STR_JUPSUBANYAK, 5) != 0)
                {
                    // The hospital type is refreshed only when the statement key changes.
                    cHospType = tr_expert_get_hosp_type1(sTask);
                     TrFuncs.StrNCpy(ref STR_JUPSUBANYAK, Convert.ToString(sTask.sItem.cSpecSeqNo), 5);
                }

                if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
                {
                    // This is the opposite of the hospital-type test in
                    // tr_expert_check_0206010001: only type '4' gives "02060201", for each
                    // positive row.
                    if (cHospType == '4')
                    {
                        tr_expert_jrnae_msg(sTask, "02060201", "X", '1');
                    }
                }

                nRows++;
                if (nRows >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nRows];
                }
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
        #endregion

	}
}
