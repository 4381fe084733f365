/*
 * Runs a set of rule checks on the S_TASK rows of a claim, as members of the partial
 * clsBizCheckSpecial class; each check returns 0 and reports only through helpers such as
 * tr_expert_jrnae_apit_rtn, tr_expert_jrnae_jojung_insert and tr_expert_jrnae_msg. Every check
 * first calls tr_expert_process_sort when the cIsSort field is 'Y'. It then walks the array from
 * index 0 and stops at the first later row whose first ten rule-number characters differ from the
 * strRuleNum field. Along the way it treats each run of rows with the same five-character
 * cSpecSeqNo, and in most checks the same rule number, as one group. Most checks look up diagnosis
 * and related-code state through tr_expert_sang_exists_check and tr_expert_sunhaeng_exists when a
 * group starts. The do-while checks then judge each row as they read it, while the while(true)
 * checks keep a per-group tally and judge it when the next group begins.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region 급여비용 특수검사

        #region 0243130001 - 특수1.3원칙 : 대표 주사 1개만 산정 여부 검토
        /// <summary>
        /// 0243130001 - 특수1.3원칙 : 대표 주사 1개만 산정 여부 검토
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0243130001(S_TASK[] sPrmTaskArr)
        {
            // Adds up the daily quantity of every row in a statement group and grades the total
            // when the next group starts. With the first diagnosis set present, a total under 7 is
            // returned with 02431301. With only the second set, a total above 7 gives 02431303 and
            // one under 7 gives a level-'2' message. With neither set, a total above 3 gives
            // 02431304 and anything above 0 up to 3 gives a level-'1' message.
            char cSetCheck = 'N';
            char cSetCheck2 = 'N';             // CT 조영제 2종
            S_TASK sTaskArr;                        // AR_TASK Struct
            int nTaskCnt;                           // 명세서 처방 Cnt
            // Array index where the current group began; it is handed to tr_expert_jrnae_apit_rtn
            // when the group is judged, after the walk has already moved past it.
            int nSaveSeqNo = 0;
            // Five spaces, so the first row normally differs and opens the first group while the
            // total is still 0, which reports nothing.
            string sSpecSeqNo = "".PadRight(5);
            // Running quantity of the current group, reset to 0 at every boundary.
            double nSetDdMqtyExecFreq = 0;

            nTaskCnt = nSaveSeqNo = 0;

            // Reading element 0 throws IndexOutOfRangeException when the array is empty.
            sTaskArr = sPrmTaskArr[nTaskCnt];

            // The sort receives the class field nTaskCnt by reference, not this method's local
            // counter of the same name.
            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            // The first row is read again after the optional sort so the walk starts from whatever
            // sits at index 0 once the sort has run.
            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];
            // The only exit is the break inside the boundary branch, so the end of the array must
            // lead there.
            while (true)
            {
                // A group ends when the spec sequence changes or when the row no longer belongs to
                // strRuleNum; the second case also ends the walk.
                if (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    // A total of 0, as for the empty group opened by the blank starting key,
                    // reports nothing.
                    if (nSetDdMqtyExecFreq > 0)
                    {
                        // Example: with the first set present, rows of 2, 2 and 2 total 6, which
                        // is under 7, so 02431301 is returned; a total of 7 or more reports
                        // nothing here.
                        if (cSetCheck == 'Y')
                        {
                            if (nSetDdMqtyExecFreq < 7)
                                this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nSaveSeqNo, sSpecSeqNo, "ALL", "A", 0, "02431301", "B", "X");
                        }
                        else if (cSetCheck != 'Y' && cSetCheck2 == 'Y')
                        {
                            // A total of exactly 7 matches neither branch, so with only the second
                            // set present it reports nothing.
                            if (nSetDdMqtyExecFreq > 7)
                            {
                                this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nSaveSeqNo, sSpecSeqNo, "ALL", "A", 0, "02431303", "B", "X");
                            }
                            else if (nSetDdMqtyExecFreq < 7)
                            {
                                this.tr_expert_jrnae_msg_all(sPrmTaskArr, 0, sSpecSeqNo, "ALL", "02431301", "X", '2');
                            }
                        }
                        else if (cSetCheck != 'Y' && cSetCheck2 != 'Y')
                        {
                            // Example: totals of 2.5 and 3 get the level-'1' message, while 3.5 is
                            // returned with 02431304.
                            if (nSetDdMqtyExecFreq > 3)
                            {
                                this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nSaveSeqNo, sSpecSeqNo, "ALL", "A", 0, "02431304", "B", "X");
                            }
                            else
                            {
                                this.tr_expert_jrnae_msg_all(sPrmTaskArr, 0, sSpecSeqNo, "ALL", "02431301", "X", '1');
                            }
                        }
                    }

                    // The total is reset before the break test, so the next group always starts
                    // from zero.
                    nSetDdMqtyExecFreq = 0;

                    // Only a change of spec sequence within the same rule gets past this point; it
                    // opens a new group.
                    if (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) != 0)
                        break;
                    // The new group's key and start index are saved before its diagnosis lookups,
                    // which read the same row.
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    nSaveSeqNo = nTaskCnt;

                    // 주사 - 행위 상병 체크
                    cSetCheck = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    // CT 조영제 2종 : 주사 상병 #2 사용 케이스
                    cSetCheck2 = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0002", "I", "X");

                    // 행위 - 질병관련약 체크
                    this.tr_expert_sunhaeng_exists(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                // The && chain stops at the first JS code whose fetch is not 'N'. If any of JS005
                // to JS008 returns something else, the RoundTrunc value is added instead of the
                // raw quantity.
                if (this.tr_expert_special_fetch(sTaskArr, "JS005", "", true) == 'N' && this.tr_expert_special_fetch(sTaskArr, "JS006", "", true) == 'N' &&
                    this.tr_expert_special_fetch(sTaskArr, "JS007", "", true) == 'N' && this.tr_expert_special_fetch(sTaskArr, "JS008", "", true) == 'N')
                {
                    // Equivalent to excluding only rows with iUseGubun 3 and division type "1";
                    // those rows also add the RoundTrunc value.
                    if (sTaskArr.sItem.cDivTypeCd != "1" || (TrPublic.loginInfo.iUseGubun != 3 && sTaskArr.sItem.cDivTypeCd == "1"))
                    {
                        nSetDdMqtyExecFreq += sTaskArr.sItem.fDdMqtyExecFreq;
                    }
                    else
                    {
                        nSetDdMqtyExecFreq += TrFuncs.RoundTrunc(sTaskArr.sItem.fDdMqtyExecFreq);
                    }
                }
                else
                {
                    nSetDdMqtyExecFreq += TrFuncs.RoundTrunc(sTaskArr.sItem.fDdMqtyExecFreq);
                }

                nTaskCnt++;

                // Past the end an empty S_TASK is loaded, so the next pass enters the boundary
                // branch, judges the last group and leaves through the rule-number break.
                if (nTaskCnt >= sPrmTaskArr.Length)
                    sTaskArr = new S_TASK();
                else
                    sTaskArr = sPrmTaskArr[nTaskCnt];
            }
            // The result is always 0; findings exist only through the helper calls above.
            return 0;
        }
        #endregion 0243130001 - 특수1.3원칙 : 대표 주사 1개만 산정 여부 검토

        #region 0243150001 - 동일주사에 대한 1-3차 ,I-X 임상적 적합성에서 낮은 등급의 약물을 상대치가12시간전인고 상병이 아닌데 중복 사용
        /// <summary>
        /// 0243150001 - 동일주사에 대한 1-3차 ,I-X 임상적 적합성에서 낮은 등급의 약물을 상대치가12시간전인고 상병이 아닌데 중복 사용
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243150001(S_TASK[] sPrmTaskArr)
        {
            // Totals quantities per group in the same way as 0243130001 but makes no diagnosis
            // lookups. A group is returned with 02431501 only when its total is above 0 and below
            // 3: 1 + 1.5 = 2.5 is reported, while 3 is not.
            S_TASK sTaskArr;
            int nTaskCnt;
            int nSaveSeqNo = 0;
            string sSpecSeqNo = "".PadRight(5);
            // Running group quantity; the raw value is added unless a JS code matches or iUseGubun
            // is 3 with division type "1", and in those cases the RoundTrunc value is added.
            double nSetDdMqtyExecFreq = 0;

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            // Same group walk as the check above.
            nSaveSeqNo = nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            while (true)
            {
                if (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    // The lower bound keeps the empty first group, whose total is 0, from being
                    // reported.
                    if (nSetDdMqtyExecFreq > 0 && nSetDdMqtyExecFreq < 3)
                        this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nSaveSeqNo, sSpecSeqNo, "ALL", "A", 0, "02431501", "B", "X");

                    // The total is reset before the break test so each group counts from zero.
                    nSetDdMqtyExecFreq = 0;

                    if (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    nSaveSeqNo = nTaskCnt;
                }

                if (this.tr_expert_special_fetch(sTaskArr, "JS005", "", true) == 'N' && this.tr_expert_special_fetch(sTaskArr, "JS006", "", true) == 'N' &&
                    this.tr_expert_special_fetch(sTaskArr, "JS007", "", true) == 'N' && this.tr_expert_special_fetch(sTaskArr, "JS008", "", true) == 'N')
                {
                    if (sTaskArr.sItem.cDivTypeCd != "1" || (TrPublic.loginInfo.iUseGubun != 3 && sTaskArr.sItem.cDivTypeCd == "1"))
                    {
                        nSetDdMqtyExecFreq += sTaskArr.sItem.fDdMqtyExecFreq;
                    }
                    else
                    {
                        nSetDdMqtyExecFreq += TrFuncs.RoundTrunc(sTaskArr.sItem.fDdMqtyExecFreq);
                    }
                }
                else
                {
                    nSetDdMqtyExecFreq += TrFuncs.RoundTrunc(sTaskArr.sItem.fDdMqtyExecFreq);
                }

                nTaskCnt++;

                // The empty S_TASK past the end forces one more boundary pass, which judges the
                // last group before the loop stops.
                if (nTaskCnt >= sPrmTaskArr.Length)
                    sTaskArr = new S_TASK();
                else
                    sTaskArr = sPrmTaskArr[nTaskCnt];
            }

            return 0;
        }
        #endregion 0243150001 - 동일주사에 대한 1-3차 ,I-X 임상적 적합성에서 낮은 등급의 약물을 상대치가12시간전인고 상병이 아닌데 중복 사용

        #region 0243170001 - 해당 상병이 아님에도 상병 지정된 신생물 치료주사를 산정한 경우
        /// <summary>
        /// 0243170001 - 해당 상병이 아님에도 상병 지정된 신생물 치료주사를 산정한 경우
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243170001(S_TASK[] sPrmTaskArr)
        {
            // Reports once per group, at the next boundary. If the O-type diagnosis lookup
            // returned 'Y', the group gets the error code; otherwise, if its related-code count is
            // positive, it gets the warning code. Rows between boundaries are only stepped over.
            char cSetCheck = 'N';
            double iSunhaengCnt = 0;
            S_TASK sTaskArr;
            int nTaskCnt;
            int nSaveSeqNo = 0;
            string sSpecSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = nSaveSeqNo = 0;

            sTaskArr = sPrmTaskArr[nTaskCnt];
            // Both codes are built once from the row at index 0 and reused for every group in the
            // walk.
            string strErrCd = TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strWarnCd = TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "02";
            while (true)
            {
                if (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    // At this point cSetCheck and iSunhaengCnt still describe the group that just
                    // ended; at the first boundary they are 'N' and 0, so nothing is reported.
                    if (cSetCheck == 'Y')
                        this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nSaveSeqNo, sSpecSeqNo, "ALL", "A", 0, strErrCd, "B", "X");
                    else if (iSunhaengCnt > 0)
                        this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nSaveSeqNo, sSpecSeqNo, "ALL", "A", 0, strWarnCd, "B", "X");


                    // The break comes after the last group is judged and before its state is
                    // cleared.
                    if (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    iSunhaengCnt = 0;
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    nSaveSeqNo = nTaskCnt;

                    this.tr_Expert_ge_clause_cls(sTaskArr.sItem.cSpecSeqNo);

                    // 주사 - 행위 상병 체크
                    this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    //  인정상병 체크
                    cSetCheck = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "O", "X");

                    // The related-code lookup here passes "T" as its last argument, where the
                    // other checks pass "Y".
                    iSunhaengCnt = this.tr_expert_sunhaeng_exists(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "X", "T");
                }
                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    sTaskArr = new S_TASK();
                else
                    sTaskArr = sPrmTaskArr[nTaskCnt];
            }

            return 0;
        }
        #endregion 0243170001 - 해당 상병이 아님에도 상병 지정된 신생물 치료주사를 산정한 경우

        #region 0243180001 - 상대가치점수  12시간 이내 유사 성분 항생제 2가지이상 병용투여한 경우
        /// <summary>
        /// 0243180001 - 상대가치점수  12시간 이내 유사 성분 항생제 2가지이상 병용투여한 경우
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243180001(S_TASK[] sPrmTaskArr)
        {
            // Flags every row of a group on its own when the statement has clause class '1' and
            // the B-type lookup, called with the extra '1' argument, returns 'Y'.
            char cSetCheck = 'N';
            bool bClauseSkip = false;
            S_TASK sTaskArr;
            int nRow, nTaskCnt;
            string sSpecSeqNo = "".PadRight(5);
            // Tracks the current group's rule number so that a rule change also opens a new group.
            string sRuleNo = "".PadRight(10);

            nTaskCnt = nRow = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = nRow = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            // In this do-while form the row at index 0 is judged before any rule-number test. The
            // walk ends at the array end or at the first later row outside strRuleNum.
            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0
                   )
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);

                    // A statement whose class is not '1' is skipped. Statements sorted after it
                    // are still examined.
                    bClauseSkip = false;
                    if (this.tr_Expert_ge_clause_cls(sTaskArr.sItem.cSpecSeqNo) != '1')
                        bClauseSkip = true;

                    // Only this check and 0243330001 pass the extra '1' argument to the diagnosis
                    // lookup.
                    cSetCheck = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "B", "X", '1');
                }

                // The test runs per row, so a qualifying group produces one adjustment for each of
                // its rows.
                if (!bClauseSkip && cSetCheck == 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nTaskCnt++;

                // No end-of-array row is needed here: each row is judged as it is read, so nothing
                // is left pending.
                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion 0243180001 - 상대가치점수  12시간 이내 유사 성분 항생제 2가지이상 병용투여한 경우

        #region 0243260001 - 해당 상병과 상관없는 질병관련 상대가치 급여 항암제 투여한 경우 (I코드와 일반약제만 체크)
        /// <summary>
        /// 0243260001 - 해당 상병과 상관없는 질병관련 상대가치 급여 항암제 투여한 경우 (I코드와 일반약제만 체크)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243260001(S_TASK[] sPrmTaskArr)
        {
            // Flags each row when its statement's clause class is not '1', the I-type lookup is
            // not 'Y', the B-type lookup is 'Y' and no related code is counted.
            char cSetCheck = 'N';
            char cSetCheck2 = 'N';
            bool bClauseSkip = false;
            S_TASK sTaskArr;
            int nTaskCnt;
            int nRow;
            double iSunhaengCnt = 0;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            nTaskCnt = nRow = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = nRow = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0
                   )
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);

                    // This is the opposite of the previous check: a statement of class '1' is
                    // skipped.
                    bClauseSkip = false;
                    if (this.tr_Expert_ge_clause_cls(sTaskArr.sItem.cSpecSeqNo) == '1')
                        bClauseSkip = true;

                    // Both lookups use the same 0001 code and differ only in the "I" and "B" type
                    // argument.
                    cSetCheck = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSetCheck2 = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "B", "X");

                    iSunhaengCnt = this.tr_expert_sunhaeng_exists(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                }


                if (!bClauseSkip && cSetCheck != 'Y' && cSetCheck2 == 'Y' && iSunhaengCnt == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion 0243260001 - 해당 상병과 상관없는 질병관련 상대가치 급여 항암제 투여한 경우 (I코드와 일반약제만 체크)

        #region 0243270001 - 해당 코드의 질병명 인정 상병이 아닌 경우 (202009 별표 제외)
        /// <summary>
        /// 0243270001 - 해당 코드의 질병명 인정 상병이 아닌 경우
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243270001(S_TASK[] sPrmTaskArr)
        {
            // For each row of a statement whose clause class is not '1', a diagnosis lookup that
            // does not return 'Y' gives the CONST_STR_PREC_01 code. Otherwise a positive
            // related-code count gives the "02" code.
            char cSetCheck = 'N';
            bool bClauseSkip = false;
            S_TASK sTaskArr;
            int nTaskCnt;
            double iSunhaengCnt = 0;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0
                   )
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);

                    // Here a class-'1' statement is also skipped, while the rows after it are
                    // still checked.
                    bClauseSkip = false;
                    if ('1' == this.tr_Expert_ge_clause_cls(sTaskArr.sItem.cSpecSeqNo))
                        bClauseSkip = true;

                    // The lookup code is built from the MidX prefix, then "00", then the RMidX
                    // slice of the trimmed rule number. It therefore changes with the row's rule
                    // number, unlike the related-code lookup below, which is fixed to 0001.
                    cSetCheck = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTaskArr.cRuleNo.Trim(), 1, 2), "I", "X");
                    iSunhaengCnt = this.tr_expert_sunhaeng_exists(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // A skipped statement gets neither code, even when its diagnosis is missing.
                if (!bClauseSkip && cSetCheck != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (!bClauseSkip && iSunhaengCnt > 0)
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion 0243270001 - 해당 코드의 질병명 인정 상병이 아닌 경우 (202009 별표 제외)

        #region 0243330001 - 질병관련 상대가치 발생시 아프리칸 수면병의 경우 산정할 수 없다. 해당코드의 질병명 인정 상병이 아닌 경우 (202009 별표 제외)
        /// <summary>
        /// 0243330001 - 질병관련 상대가치 발생시 아프리칸 수면병의 경우 산정할 수 없다. 해당코드의 질병명 인정 상병이 아닌 경우
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243330001(S_TASK[] sPrmTaskArr)
        {
            // Judges each row. With no B-type diagnosis and no related code, every row gets the
            // "02" code. Otherwise a row gets CONST_STR_PREC_01 once the group's running quantity
            // exceeds 1.
            char cSetCheck = 'N';
            S_TASK sTaskArr;
            int nTaskCnt, nRow;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            // 수량을 횟수화하여 체크
            double iNowQty = 0;
            double iSunhaengCnt = 0;

            nRow = nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nRow = nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0
                   )
                {
                    // The running quantity restarts at each new group.
                    iNowQty = 0;
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);

                    cSetCheck = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "B", "X", '1');
                    iSunhaengCnt = this.tr_expert_sunhaeng_exists(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // Each row counts as its daily quantity times its execution frequency, summed over
                // the group's rows so far.
                iNowQty += sTaskArr.sItem.fDdMqtyExecFreq * sTaskArr.sItem.lMdcnExecFreq;

                if (cSetCheck != 'Y' && iSunhaengCnt == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (iNowQty > 1)
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion 0243330001 - 질병관련 상대가치 발생시 아프리칸 수면병의 경우 산정할 수 없다. 해당코드의 질병명 인정 상병이 아닌 경우 (202009 별표 제외)

        #region 0243400001 - 연령(6세 기준)에 따른 코드 산정 여부 검토
        /// <summary>
        /// 0243400001 - 연령(6세 기준)에 따른 코드 산정 여부 검토
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243400001(S_TASK[] sPrmTaskArr)
        {
            // Compares two division codes with the age that tr_Expert_gc_get_age returns once per
            // group. FY333 under age 6 gets "02", and FY334 at age 6 or over gets
            // CONST_STR_PREC_01.
            S_TASK sTaskArr;
            int nTaskCnt;
            int nAge = 0;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            // The statement date and resident number are taken from each group's statement, and
            // the age is computed from them for that group.
            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0
                   )
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);

                    // The age is fetched once per group, and every row in the group is compared
                    // against it.
                    nAge = this.tr_Expert_gc_get_age(sTaskArr);
                }

                // Example: at age 5 an FY333 row is flagged and an FY334 row is not; at age 6 it
                // is the other way round. Rows with any other division code are never flagged.
                if (TrFuncs.StrNCmp(sTaskArr.sItem.cDivCd, "FY333", 5) == 0 && nAge < 6)
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (TrFuncs.StrNCmp(sTaskArr.sItem.cDivCd, "FY334", 5) == 0 && nAge >= 6)
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion 0243400001 - 연령(6세 기준)에 따른 코드 산정 여부 검토

        #region 0243420001 - 동일 명세서에 서로 다른 코드 3종 이상 산정 여부 검토
        /// <summary>
        /// 0243420001 - 동일 명세서에 서로 다른 코드 3종 이상 산정 여부 검토
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243420001(S_TASK[] sPrmTaskArr)
        {
            // Counts the distinct trimmed division codes in each statement group and returns the
            // group with 02434201 when there are three or more.
            S_TASK sTaskArr;
            int nTaskCnt, nSaveSeqNo;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            // StringDictionary compares keys without regard to case, so codes that differ only in
            // letter case count once.
            StringDictionary dicDivCd = new StringDictionary();

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nSaveSeqNo = nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            while (true)
            {
                if (TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0 || TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    // Example: codes A, A, B, C give three keys, Count 3 > 2, so the group is
                    // reported; A, B, B gives 2 and is not.
                    if (dicDivCd.Count > 2)
                        this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nSaveSeqNo, sSpecSeqNo, "ALL", "A", 0, "02434201", "B", "X");

                    // The set is cleared before the break test so each group counts from empty.
                    dicDivCd.Clear();

                    if (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) != 0)
                        break;

                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);
                    nSaveSeqNo = nTaskCnt;
                }

                // Trimming makes padded and unpadded forms of a code the same key.
                if (!dicDivCd.ContainsKey(sTaskArr.sItem.cDivCd.Trim()))
                {
                    dicDivCd.Add(sTaskArr.sItem.cDivCd.Trim(), string.Empty);
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    sTaskArr = new S_TASK();
                else
                    sTaskArr = sPrmTaskArr[nTaskCnt];
            }

            return 0;
        }
        #endregion 0243420001 - 동일 명세서에 서로 다른 코드 3종 이상 산정 여부 검토

        #region 0243440001 - 인정 상병인 경우 질병관련 코드 및 일투량 검토
        /// <summary>
        /// 0243440001 - 인정 상병인 경우 질병관련 코드 및 일투량 검토
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243440001(S_TASK[] sPrmTaskArr)
        {
            // Judges rows only when the I-type lookup for 0243440001 returns 'Y'. If no related
            // code is counted the row gets 02434402; otherwise a daily-quantity sum above 1 gets
            // 02434401.
            char cSetCheck = 'N';
            S_TASK sTaskArr;
            int nTaskCnt;
            double iSunhaengCnt = 0;
            double iIltuSum = 0;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);
            // Both lists are created once for the whole walk and are not cleared at group
            // boundaries in this method. They go by reference to tr_expert_iltu_sum for every row,
            // so anything the helper keeps in them carries into later rows and groups.
            ArrayList arrIltuList1 = new ArrayList();
            ArrayList arrIltuList2 = new ArrayList();

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0
                    || TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                   )
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);

                    // The lookup codes are fixed literals rather than derived from the row's rule
                    // number, so the 0243440001 entries are used whatever strRuleNum holds.
                    cSetCheck = this.tr_expert_sang_exists_check(sTaskArr, "0243440001", "I", "X");
                    iSunhaengCnt = this.tr_expert_sunhaeng_exists(sTaskArr, "0243440001", "X", "Y");
                }

                // The sum is computed for every row, including rows whose group is then not
                // judged.
                iIltuSum = this.tr_expert_iltu_sum(sTaskArr, ref arrIltuList1, ref arrIltuList2, '1');

                if (cSetCheck == 'Y')
                {
                    if (iSunhaengCnt == 0)
                    {
                        this.tr_expert_jrnae_jojung_insert(sTaskArr, "02434402", "B", "X");
                    }
                    else if (iIltuSum > 1)
                    {
                        this.tr_expert_jrnae_jojung_insert(sTaskArr, "02434401", "B", "X");
                    }
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion 0243440001 - 인정 상병인 경우 질병관련 코드 및 일투량 검토

        #region 0243460001 - 인정 상병(1~3) 및 질병관련 코드 검토
        /// <summary>
        /// 0243460001 - 인정 상병(1~3) 및 질병관련 코드 검토
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243460001(S_TASK[] sPrmTaskArr)
        {
            // Uses three I-type lookups per group. If none returns 'Y' the row gets 02434601; if
            // the first does and the third does not, it gets 02434602. If only the second does and
            // no related code is counted, a level-'2' message is sent. When the third returns 'Y',
            // nothing is reported.
            char cSetCheck = 'N';
            char cSetCheck2 = 'N';
            char cSetCheck3 = 'N';
            S_TASK sTaskArr;
            int nTaskCnt;
            double iSunhaengCnt = 0;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0
                    || TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                   )
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);

                    cSetCheck = this.tr_expert_sang_exists_check(sTaskArr, "0243460001", "I", "X");
                    cSetCheck2 = this.tr_expert_sang_exists_check(sTaskArr, "0243460002", "I", "X");
                    cSetCheck3 = this.tr_expert_sang_exists_check(sTaskArr, "0243460003", "I", "X");
                    iSunhaengCnt = this.tr_expert_sunhaeng_exists(sTaskArr, "0243460001", "X", "Y");
                }

                if (cSetCheck != 'Y' && cSetCheck2 != 'Y' && cSetCheck3 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, "02434601", "B", "X");
                }
                else if (cSetCheck3 != 'Y')
                {
                    if (cSetCheck == 'Y')
                    {
                        this.tr_expert_jrnae_jojung_insert(sTaskArr, "02434602", "B", "X");
                    }
                    else if (cSetCheck == 'Y' || cSetCheck2 == 'Y')
                    {
                        if (iSunhaengCnt == 0)
                            this.tr_expert_jrnae_msg(sTaskArr, "02434601", "N", '2');
                    }
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion 0243460001 - 인정 상병(1~3) 및 질병관련 코드 검토

        #region 0243700001 - 인정/불인정 상병 및 주간 산정 횟수 검토
        /// <summary>
        /// 0243700001 - 인정/불인정 상병 및 주간 산정 횟수 검토
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243700001(S_TASK[] sPrmTaskArr)
        {
            // Groups rows by spec sequence alone. Each new statement is appended to a running
            // list, which goes with its count to tr_expert_week_chk, and the result caps the
            // group's running quantity.
            S_TASK sTaskArr;
            int nTaskCnt;
            string sSpecSeqNo = "".PadRight(5);
            char cSetCheck = 'N';
            char cSetCheck2 = 'N';

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            // nSpecCnt counts every statement met so far in the walk, not only the current one.
            int nSpecCnt = 0;
            int nWeekCnt = 0;
            int[] nWeekArg;
            string[] sSpecArr;
            double iNowQty = 0;

            // Slot 0 holds the statement count and slot 1 holds the mode passed to
            // tr_expert_week_chk. The statement array starts with 31 slots and grows as needed.
            nWeekArg = new int[31];
            sSpecArr = new string[31];
            for (int i = 0; i < 31; i++)
            {
                nWeekArg[i] = 0;
                sSpecArr[i] = "";
            }

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    // Example: the 32nd statement finds nSpecCnt 31 equal to the length, so the
                    // array doubles to 62 and slots 31 to 61 are set to "", because Array.Resize
                    // leaves new string slots null.
                    if (nSpecCnt >= sSpecArr.Length)
                    {
                        Array.Resize(ref sSpecArr, sSpecArr.Length * 2);
                        for (int i = nSpecCnt; i < sSpecArr.Length; i++)
                            sSpecArr[i] = "";
                    }
                    TrFuncs.StrNCpy(ref sSpecArr[nSpecCnt++], sSpecSeqNo, 5);
                    // nWeekArg keeps its 31 slots; only slots 0 and 1 are written, and both are
                    // rewritten for every new statement.
                    nWeekArg[0] = nSpecCnt;
                    nWeekArg[1] = 1;

                    cSetCheck = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSetCheck2 = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "O", "X");

                    nWeekCnt = this.tr_expert_week_chk(sSpecArr, nWeekArg);
                    iNowQty = 0;
                }

                // Each row adds its daily quantity times its execution frequency to the group's
                // running total.
                iNowQty += sTaskArr.sItem.fDdMqtyExecFreq * sTaskArr.sItem.lMdcnExecFreq;

                // An O-type 'Y' flags every row of the group whatever its quantity; the weekly
                // limit is tested only when that result is not 'Y'.
                if (cSetCheck2 == 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cSetCheck == 'Y' && iNowQty > nWeekCnt)
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "02", "B", "X");
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion 0243700001 - 인정/불인정 상병 및 주간 산정 횟수 검토

        #region 0243730001 - 산정 횟수, 인정 상병 및 질병관련 코드 검토
        /// <summary>
        /// 0243730001 - 산정 횟수, 인정 상병 및 질병관련 코드 검토
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243730001(S_TASK[] sPrmTaskArr)
        {
            // Judges each row on its own quantity rather than a running total. Above 1 gives
            // CONST_STR_PREC_01; otherwise a missing I-type diagnosis gives "02"; otherwise a
            // related-code count of 0 gives a level-'2' message.
            char cSetCheck = 'N';
            S_TASK sTaskArr;
            int nTaskCnt;

            // 수량을 횟수화하여 체크
            double iNowQty = 0;
            double iSunhaengCnt = 0;
            // Overwritten by each special-fetch call that the || chain actually makes.
            string sFetchValue = string.Empty;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0
                   )
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);

                    cSetCheck = this.tr_expert_sang_exists_check(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    iSunhaengCnt = this.tr_expert_sunhaeng_exists(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // This overload is tested for 'Y', and the || chain stops at the first 'Y'; the
                // totalling checks above call a different overload and test for 'N'.
                if (this.tr_expert_special_fetch(sTaskArr, "JS005", 'L', ref sFetchValue) == 'Y' ||
                    this.tr_expert_special_fetch(sTaskArr, "JS006", 'L', ref sFetchValue) == 'Y' ||
                    this.tr_expert_special_fetch(sTaskArr, "JS007", 'L', ref sFetchValue) == 'Y' ||
                    this.tr_expert_special_fetch(sTaskArr, "JS008", 'L', ref sFetchValue) == 'Y' ||
                    (TrPublic.loginInfo.iUseGubun == 3 && sTaskArr.sItem.cDivTypeCd == "1")
                    )
                {
                    iNowQty = TrFuncs.RoundTrunc(sTaskArr.sItem.fDdMqtyExecFreq);
                }
                else
                {
                    iNowQty = sTaskArr.sItem.fDdMqtyExecFreq;
                }

                // Example: a raw 1.5 on a row with no JS code and no iUseGubun-3, type-"1" match
                // is compared as 1.5 and flagged; on the other path the RoundTrunc value is what
                // is compared with 1.
                if (iNowQty > 1)
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cSetCheck != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (iSunhaengCnt == 0)
                {
                    this.tr_expert_jrnae_msg(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '2');
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion 0243730001 - 산정 횟수, 인정 상병 및 질병관련 코드 검토

        #region 0243750001 - B형 간염 주사를 투여한 경우 반드시 질병 관련코드 입력 여부 검토
        /// <summary>
        /// 0243750001 - B형 간염 주사를 투여한 경우 반드시 질병 관련코드 입력 여부 검토
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243750001(S_TASK[] sPrmTaskArr)
        {
            // Flags every row of a group with CONST_STR_PREC_01 when the group's related-code
            // count is 0; no diagnosis lookup is made.
            S_TASK sTaskArr;
            int nTaskCnt;
            double iSunhaengCnt = 0;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0
                   )
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);

                    // The count is taken once per group, and every row of that group is judged by
                    // it.
                    iSunhaengCnt = this.tr_expert_sunhaeng_exists(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                if (iSunhaengCnt == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion 0243750001 - B형 간염 주사를 투여한 경우 반드시 질병 관련코드 입력 여부 검토

        #region 0243810001 - 주사 : 대용량 수액제 조제료 및 주입관리료(210.88) 주3에 따라 2개이상 산정 불가
        /// <summary>
        /// 0243810001 - 주사:대용량 수액제 조제료 및 주입관리료(210.88) 주3에 따라 2개이상 산정 불가
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        int tr_expert_check_0243810001(S_TASK[] sPrmTaskArr)
        {
            // Flags each row whose daily quantity exceeds 1 with a level-'1' message, apart from
            // one exception; the boundary branch only tracks the group keys and keeps no per-group
            // state.
            S_TASK sTaskArr;
            int nTaskCnt;
            double iNowQty = 0;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            if (cIsSort == 'Y')
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nTaskCnt = 0;
            sTaskArr = sPrmTaskArr[nTaskCnt];

            do
            {
                if (TrFuncs.StrNCmp(sTaskArr.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTaskArr.cRuleNo, sRuleNo, 10) != 0
                   )
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTaskArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTaskArr.cRuleNo, 10);

                }

                // The exception needs cJong "4", a quantity exactly equal to the double literal
                // 1.1 and a whole rule-number string other than "0244520001"; such a row counts as
                // 1 and is not flagged.
                if (TrPublic.loginInfo.cJong == "4" && sTaskArr.sItem.fDdMqtyExecFreq == 1.1 && sTaskArr.cRuleNo != "0244520001")
                {
                    iNowQty = 1;
                }
                else
                {
                    iNowQty = sTaskArr.sItem.fDdMqtyExecFreq;
                }

                // Example: under the exception 1.1 becomes 1 and passes; outside it 1.1 is
                // flagged, 1.2 is flagged in every case, and exactly 1 never is.
                if (iNowQty > 1)
                {
                    this.tr_expert_jrnae_msg(sTaskArr, TrFuncs.MidX(sTaskArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nTaskCnt++;

                if (nTaskCnt >= sPrmTaskArr.Length)
                    break;

                sTaskArr = sPrmTaskArr[nTaskCnt];
            } while (TrFuncs.StrNCmp(sTaskArr.cRuleNo, strRuleNum, 10) == 0);

            // The result is always 0; findings exist only through the message calls.
            return 0;
        }
        #endregion 0243810001 - 주사 : 대용량 수액제 조제료 및 주입관리료(210.88) 주3에 따라 2개이상 산정 불가
        #endregion
    }
}
