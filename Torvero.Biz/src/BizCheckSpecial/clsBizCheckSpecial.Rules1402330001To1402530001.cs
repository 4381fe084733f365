/*
 * Applies a set of special billing rules to an array of S_TASK lines, with one private method per
 * rule number, and every method follows the same pattern. When cIsSort is 'Y', a method first
 * sorts the array through tr_expert_process_sort. It then walks the array from index 0 while each
 * task's cRuleNo matches the shared strRuleNum in its first ten characters, and stops at the array
 * end. Lookups that depend only on the statement are run when the five-character cSpecSeqNo
 * changes and are cached in locals for the following lines. Each line then falls through an
 * if/else chain, and the first branch that matches passes a result code to
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg. Every method returns 0.
 */
using System;

namespace Torvero.BizCheckSpecial {
    public partial class clsBizCheckSpecial {
        #region TR_EXPERT_ROLE_CHECK_1402330001 소견서 및 농양 배농 및 소파술, 자간전간증
        private int tr_expert_check_1402330001(S_TASK[] sPrmTaskArr) {
            char cSpeRuleExist = 'N';
            // cTmpSpc starts as five spaces, so the first task's statement number normally differs
            // and triggers the statement-level lookups. StrNCpy then keeps the last five
            // characters seen.
            string cTmpSpc = "".PadRight(5);
            string cTmpfrom = string.Empty;
            string cTmpNm = string.Empty;
            string cTmpWeek = string.Empty;
            // cTmpwee, cTmpTot and cTmpwee1 hold fields 0, 2 and 4 of the JT007 result. Empty
            // fields 2 and 4 become 0.
            long cTmpwee = 0;
            double cTmpTot = 0;
            long cTmpwee1 = 0;
            string strRetTask = string.Empty;
            string ckTmpDt = string.Empty;

            int i = 0;
            // This exit happens before the sort, so with iUseGubun 3 the array keeps its incoming
            // order and nothing is recorded for the run.
            if (TrPublic.loginInfo.iUseGubun == 3) {
                return 0;
            }

            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            // The first task is read again after the sort, because the sort works on this same
            // array and can leave a different task at index 0.
            sTask = sPrmTaskArr[0];

            // The body always runs once for index 0 before the rule-number test. The test at the
            // bottom ends the run at the first task whose rule number differs from strRuleNum.
            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);

                    //상병을 체크한다
                    cSpeRuleExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    //진료시작일 부터 종료일 까지의 기간
                    tr_Expert_ge_get_from_end_date(sTask.sItem, ref cTmpfrom, ref cTmpNm);
                }
                // ckTmpDt is the reference date for the day-count windows. It is the line's
                // cUnCostChgDt when that is a valid date, and otherwise the start date cTmpfrom
                // captured at the last statement change.
                if(TrFuncs.IsValidDateTime(sTask.sItem.cUnCostChgDt)) {
                    ckTmpDt = sTask.sItem.cUnCostChgDt;
                } else {
                    ckTmpDt = cTmpfrom;
                }

                // The quantity test comes first. A line with fDdMqtyExecFreq of 3 gets "02" even
                // when the diagnosis is missing, and it skips every later check.
                if (sTask.sItem.fDdMqtyExecFreq > 2) {
                    tr_expert_jrnae_jojung_insert( sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                
                } else {
                    if (cSpeRuleExist != 'Y') {
                        // A missing diagnosis gives the PREC_01 adjustment without any JT007
                        // fetch.
                        tr_expert_jrnae_jojung_insert( sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    } else {
                        // The condition reduces to this: the character MidX takes at position 4 of
                        // strYkiho is "8", or the system date is at or after the fixed cutoff,
                        // compared as yyyyMMdd text. The outcome can therefore depend on the day
                        // the check runs.
                        if (TrFuncs.MidX(strYkiho, 4, 1) == "8" || (TrFuncs.MidX(strYkiho, 4, 1) != "8" && TrFuncs.StrNCmp(System.DateTime.Now.ToString("yyyyMMdd"), "20111001", 8) >=0)) {
                            // The string is cleared before each fetch, so no text from an earlier
                            // line is left in it.
                            strRetTask = string.Empty;
         
                            // When the JT007 fetch does not return 'Y', the line gets the PREC_01
                            // message instead of any range or date check.
                            if (tr_expert_special_fetch(sTask, "JT007", 'L', ref strRetTask) != 'Y') {
                                tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

                            } else {
                                
                                //상병데이터 추출
                                string[] arDtArr = strRetTask.Split("/".ToCharArray());

                                // With fewer than six slash-separated fields, no code is recorded
                                // for the line. Field 0 is numeric and field 1 is used as a date.
                                // Fields 2 and 4 are optional numbers, and fields 3 and 5 are
                                // optional dates checked with IsValidDateTime.
                                if (arDtArr.Length >= 6) {
                                    cTmpWeek = arDtArr[1].Trim();
                                    cTmpwee = TrFuncs.StrToLong(arDtArr[0], true);
                                    cTmpTot = arDtArr[2].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToDouble(arDtArr[2], true);
                                    cTmpwee1 = arDtArr[4].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToLong(arDtArr[4], true);

                                    // Because && binds tighter than ||, this reads as three cases:
                                    // field 0 above CONST_LEN_KWA_DENT, a non-empty field 2
                                    // outside 2 to 3, or a non-empty field 4 outside 4 to 7.
                                    // Example: field 2 = "2.5" with field 4 = "8" gives "03"
                                    // through the field-4 test alone. Empty fields 2 and 4 skip
                                    // their tests.
                                    if ((TrFuncs.StrToInt(arDtArr[0], true) > CONST_LEN_KWA_DENT)
                                    || ((TrFuncs.StrToDouble(arDtArr[2], true) < 2 || TrFuncs.StrToDouble(arDtArr[2], true) > 3) && arDtArr[2].Trim() != string.Empty
                                    || (TrFuncs.StrToInt(arDtArr[4], true) < 4 || TrFuncs.StrToInt(arDtArr[4], true) > 7) && arDtArr[4].Trim() != string.Empty)) {
                                        // After this branch, the two else-if branches choose a
                                        // window. Field 0 under 10, together with field 2 equal to
                                        // 3 or field 4 of 6 or 7, selects the 1095-day test. Any
                                        // other line goes to the 365-day test.
                                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                                    
                                    } else if (cTmpwee < 10 && (cTmpTot == 3 || (cTmpwee1 >= 6 && cTmpwee1 <= 7))) {
                                        //청구요양종료일 - 3년 <= 상병일자, 최종검사일자, 임신확인일자 <= 청구요양종료일
                                        if (TrFuncs.GetDayCnt(cTmpWeek, ckTmpDt) > 1095
                                        || (TrFuncs.IsValidDateTime(arDtArr[3]) && TrFuncs.GetDayCnt(arDtArr[3], ckTmpDt) > 1095)
                                        || (TrFuncs.IsValidDateTime(arDtArr[5]) && TrFuncs.GetDayCnt(arDtArr[5], ckTmpDt) > 1095)) {
                                            // These two codes are written out in full rather than
                                            // built from the cRuleNo prefix. Example: field 0 = 5,
                                            // field 2 = 3 and a field-1 date 500 days from ckTmpDt
                                            // enter the 1095-day branch and stay within it, so
                                            // nothing is recorded. The 365-day branch is an else
                                            // and is never tried for such a line.
                                            tr_expert_jrnae_jojung_insert(sTask, "14023305", "B", "X");
                                        }

                                        //청구요양종료일 - 1년 <= 상병일자, 최종검사일자, 임신확인일자 <= 청구요양종료일
                                    } else if (TrFuncs.GetDayCnt(cTmpWeek, ckTmpDt) > 365
                                    || (TrFuncs.IsValidDateTime(arDtArr[3]) && TrFuncs.GetDayCnt(arDtArr[3], ckTmpDt) > 365)
                                    || (TrFuncs.IsValidDateTime(arDtArr[5]) && TrFuncs.GetDayCnt(arDtArr[5], ckTmpDt) > 365)) {
                                        // A day count above 365 from any of fields 1, 3 or 5 to
                                        // ckTmpDt is enough. Fields 3 and 5 count only when they
                                        // are valid dates, while field 1 is not validated first.
                                        tr_expert_jrnae_jojung_insert(sTask, "14023304", "B", "X");
                                    }
                                }
                            }
                        }
                    }
                }

                // i advances before the bounds check, so the loop leaves at the array end without
                // reading past it.
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402360001 페싸리 소독 재사용 본인부담 50% 산정 규칙
        /// <summary>
        /// Rule 14023600 check. Counts the medication frequency cumulatively per statement.
        /// </summary>
        private int tr_expert_check_1402360001(S_TASK[] sPrmTaskArr) {
            char cSpeRuleExist = 'N';

            int i = 0;
            string cTmpSpc = "".PadRight(5);

            long cMdcnExecFreq = 0;

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[i];

            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);
                    cSpeRuleExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cMdcnExecFreq = 0;
                }
                // cMdcnExecFreq restarts when the statement changes. Example: 15 followed by 10 in
                // one statement reaches 25, which is over 21, so the second line gets "02".
                cMdcnExecFreq += sTask.sItem.lMdcnExecFreq;

                // Once the running total passes 21, every later line of the statement gets "02".
                // The missing-diagnosis adjustment is then no longer reached.
                if (cMdcnExecFreq > 21) {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                } else {
                    // Only lines whose running total stays at 21 or less reach the diagnosis test.
                    // When the diagnosis is present, those lines record nothing.
                    if (cSpeRuleExist != 'Y') {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402370001 바르톨린선 염증, 오르테올폴립 한방 허가 규칙
        /// <summary>
        /// The check records only messages. A line gets the PREC_01 message when its statement has
        /// neither the 0001 diagnosis nor a nonzero 0001 quantity from tr_expert_sunhaeng_exists.
        /// </summary>
        private int tr_expert_check_1402370001(S_TASK[] sPrmTaskArr) {
            char cSpeRuleExist = 'N';
            double cChkQty = 0;

            int i = 0;
            string cTmpSpc = "".PadRight(5);

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[i];

            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);
                    cSpeRuleExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // Both values are taken once per statement, so every line of a statement gets
                    // the same outcome.
                    cChkQty = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                if (cSpeRuleExist != 'Y' && cChkQty == 0) {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402390001 수족구병 한방 본인부담 100%
        private int tr_expert_check_1402390001(S_TASK[] sPrmTaskArr) {
            char cSpeRuleExist = 'N';
            char cSpeRuleExist2 = 'N';

            int i = 0;
            string cTmpSpc = "".PadRight(5);
            // cTmpBok holds the last rule number seen, so the lookups also rerun when the rule
            // number changes inside one statement. Both the diagnosis query name and the result
            // code are built from the two characters RMidX takes from the trimmed rule number.
            string cTmpBok = "".PadRight(10);

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[i];

            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, cTmpBok, 10) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cTmpBok, sTask.cRuleNo, 10);

                    // This special_fetch overload takes the MT002 group, a pipe-separated symbol
                    // list and false, and returns a char. A 'Y' from either this call or the
                    // diagnosis check spares the line.
                    cSpeRuleExist2 = tr_expert_special_fetch(sTask, "MT002", "V001|V002|V003|V004|V005", false);

                    cSpeRuleExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");
                }

                // The adjustment is recorded only when both are missing. Its code is the prefix
                // plus the same two RMidX characters, so it follows each task's own rule number.
                if (cSpeRuleExist != 'Y' && cSpeRuleExist2 != 'Y') {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402400001 수๊핍직증, 습관성반복성변비 한방 5항병 특례 적용
        private int tr_expert_check_1402400001(S_TASK[] sPrmTaskArr) {
            char cSpeRuleExist = 'N';

            int i = 0;
            // bHanyakExists records whether the statement-level 0001 quantity was positive. It
            // decides whether the per-prescription fallback below may run.
            bool bHanyakExists = false;
            string cTmpSpc = "".PadRight(5);
            string cTmpFromY = string.Empty;
            string cTmpFromH = string.Empty;
            double cChkQty = 0;

            // cTmpMPrepno tracks the last prescription grant number. It starts as 13 spaces, but
            // only eight characters are compared and copied.
            string cTmpMPrepno = "".PadRight(13);

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[i];

            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);

                    //상병체크
                    cSpeRuleExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    //한약행위
                    cChkQty = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    bHanyakExists = false;
                    if (cChkQty > 0) {
                        bHanyakExists = true;
                    }

                    //진료시작일 부터 종료일 까지의 기간
                    tr_Expert_ge_get_from_end_date(sTask.sItem, ref cTmpFromY, ref cTmpFromH);
                }


                // When the grant number changes, the cChkQty taken at the statement level can be
                // replaced here. Type "1" repeats the statement-level query. Other types use
                // tr_expert_precb_fetch over the array at index i, but only when the statement had
                // no positive quantity; otherwise the previous value stands.
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, cTmpMPrepno, 8) != 0) {
                    TrFuncs.StrNCpy(ref cTmpMPrepno, sTask.sItem.cMprscGrantNo, 8);

                    if (sTask.sItem.cPrscAdmType == "1") {
                        //한약행위
                        cChkQty = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    } else if (!bHanyakExists) {
                        //한약행위
                        cChkQty = tr_expert_precb_fetch(sPrmTaskArr, i, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y", TrFuncs.MidX(sTask.sItem.cMprscGrantNo, 1, 8));
                    }
                }

                // Dates are compared as 8-character yyyyMMdd text, which sorts chronologically. A
                // statement starting inside the fixed window gets "04" on every line, whatever its
                // quantity or diagnosis.
                if (TrFuncs.StrNCmp(cTmpFromY, "20090925", 8) >= 0 && TrFuncs.StrNCmp(cTmpFromY, "20110701", 8) < 0) {
                    //산정특례 특정기호 체크 20090925 ~ 20110630 까지
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");
                } else {
                    // Outside the window, a daily quantity above 1 takes "03" before any other
                    // test.
                    if (sTask.sItem.fDdMqtyExecFreq > 1) {

                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                    } else if (cChkQty > 0 && TrFuncs.StrNCmp(cTmpFromY, "20110701", 8) < 0) {

                        // The window test has already failed here, so the earlier-than-cutoff test
                        // holds only for start dates before the window. "02" therefore needs both
                        // a positive quantity and such a start date.
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                    } else {
                        // When the diagnosis is present, only lines whose cSpecClauseCd trims to
                        // "U" go on to the ingredient-specific limit test.
                        if (cSpeRuleExist != 'Y') {
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                        } else {
                            if (sTask.sItem.cSpecClauseCd.Trim() == "U") {
                                if (((sTask.sItem.cMainCompnCd == "488800ATB"
                               || sTask.sItem.cMainCompnCd == "488900ATB") && sTask.sItem.fDdMqtyExecFreq > 2)
                              || (sTask.sItem.cMainCompnCd == "489000ATB" && sTask.sItem.fDdMqtyExecFreq > 1)) {
                                    //인정된도를 초과한 경우
                                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05", "B", "X");
                                }
                            }
                        }
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402410001 아시아린수종 또는유방선종이 해당되는 양, 한방 건강보험 산정특례 필수 규칙
        private int tr_expert_check_1402410001(S_TASK[] sPrmTaskArr) {
            char cSpeRuleExist = 'N';
            double cChkQty = 0;
            double cUquery1 = 0;
            double cUquery2 = 0;
            double cUquery3 = 0;
            // cChkDurgPrd1 is a per-ingredient factor that the switch below sets again for each
            // line.
            double cChkDurgPrd1 = 0;

            string cTmpSju = string.Empty;
            // cBirthDate holds the age returned by tr_Expert_gc_get_age, not a date.
            double cBirthDate = 0;
            string cTmpCompCodeDs = string.Empty;

            int i = 0;
            string cTmpSpc = "".PadRight(5);

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[i];

            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);

                    // Age is computed from this statement's start date and resident number. If no
                    // record matches, it is -1.
                    cBirthDate = tr_Expert_gc_get_age(sTask);

                    //상병명(D360 or D361)
                    cSpeRuleExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "X");

                    // Queries 0003 and 0004 are read once per statement. Unlike the other rules,
                    // the diagnosis check above passes "X" rather than "I" as its third argument.
                    cUquery2 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "X", "Y");

                    cUquery3 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "X", "Y");
                    // Clearing cTmpSju makes the prescription-type block below run again for the
                    // first line of each statement, even when the type matches the previous
                    // statement's.
                    cTmpSju = string.Empty;
                }

                // Herbal and oral lookups are refreshed when the statement or the one-character
                // prescription type changes.
                if (TrFuncs.StrNCmp(sTask.sItem.cPrscAdmType, cTmpSju, 1) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSju, sTask.sItem.cPrscAdmType, 1);

                    // Type "1" reads queries 0001 and 0002 at the statement level. Any other type
                    // reads them through tr_expert_precb_fetch for the line's eight-character
                    // grant number.
                    if (cTmpSju == "1") {
                        //한약행위
                        cChkQty = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");

                        // 내복인경우
                        cUquery1 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                    } else {
                        //한약행위
                        cChkQty = tr_expert_precb_fetch(sPrmTaskArr, i, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y", TrFuncs.MidX(sTask.sItem.cMprscGrantNo, 1, 8));

                        //내복인경우
                        cUquery1 = tr_expert_precb_fetch(sPrmTaskArr, i, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y", TrFuncs.MidX(sTask.sItem.cMprscGrantNo, 1, 8));
                    }
                }

                // Ingredient codes outside the switch get a period of 0.
                cTmpCompCodeDs = sTask.sItem.cMainCompnCd.Trim();
                // Example: 487801ACH with fDdMqtyExecFreq 4 gives 40, which is above 30, so the
                // line gets "03". With 3 it gives exactly 30 and falls through. For 487802ACH, 1.5
                // gives 45 and "03". Other codes give 0 and never match.
                switch (cTmpCompCodeDs) {
                    case "487801ACH":
                        cChkDurgPrd1 = 10;
                        break;
                    case "487802ACH":
                        cChkDurgPrd1 = 30;
                        break;
                    default:
                        cChkDurgPrd1 = 0;
                        break;
                }

                //1회 수가 * 일수 > 30
                if (sTask.sItem.fDdMqtyExecFreq * cChkDurgPrd1 > 30) {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                } else if (cChkQty > 0 || cUquery3 > 0) {
                    // A positive 0001 or 0004 quantity yields "02". A positive 0002 quantity alone
                    // yields "04".
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                } else if (cUquery1 > 0) {
                    //내복제인경우
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");
                } else {
                    if (cSpeRuleExist != 'Y') {
                        //양방 상병(D360, D361)이 없는 경우
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    } else {
                        // When the diagnosis is present, a positive 0003 quantity gives the
                        // PREC_01 message. Otherwise age decides: the "05" adjustment under 18, or
                        // the "02" message at 18 and above.
                        if (cUquery2 > 0) {
                            tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                        } else {
                            //18세 미만
                            if (cBirthDate < 18) {
                                // Any negative age also passes this test.
                                tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05", "B", "X");
                            } else {
                                //18세 이상
                                tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                            }
                        }
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402420001 전립선, 비뇨기계감염 및 전립선염 한방 특례적용
        private int tr_expert_check_1402420001(S_TASK[] sPrmTaskArr) {
            char cSpeRuleExist = 'N';
            char cSpeRuleExist1 = 'N';
            double cChkQty = 0;

            int i = 0;
            string cTmpSpc = "".PadRight(5);

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);

                    //상병명
                    cSpeRuleExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    //한약행위 쿼리
                    cChkQty = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");

                    //특정기호 쿼리
                    cSpeRuleExist1 = tr_expert_special_fetch(sTask, "MT002", "V001|V003|V005", false);
                }

                // Only the last branch records an adjustment. The diagnosis is tested only when
                // the 0001 quantity is positive and no V001, V003 or V005 symbol was found. A line
                // with a quantity, no symbol and a present diagnosis gets nothing.
                if (cChkQty == 0) {
                    //한약행위 쿼리가 0이면
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                } else if (cSpeRuleExist1 == 'Y') {
                    //특정기호 쿼리가 있으면
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                } else if (cSpeRuleExist != 'Y') {
                    //상병명이 없으면
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402440001 양약 특정기호, 퇴행성청추간판치료 양약제 산정특례 필수 규칙
        private int tr_expert_check_1402440001(S_TASK[] sPrmTaskArr) {
            char cSpeRuleExist = 'N';
            double cChkQty = 0;

            int i = 0;
            string cTmpSpc = "".PadRight(5);

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            sTask = sPrmTaskArr[i];

            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);

                    //상병명
                    cSpeRuleExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    //양약행위 쿼리
                    cChkQty = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // The diagnosis is tested first: if it is missing, the line gets the PREC_01
                // adjustment. If it is present and the 0001 quantity is zero, the line gets the
                // PREC_01 message.
                if (cSpeRuleExist != 'Y') {
                    //상병명이 없으면
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                } else {
                    if (cChkQty == 0) {
                        //양약행위 쿼리가 0이면
                        tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    } else {
                        // The "02" message is given only when the task's rule number equals
                        // 1402440001 in its first ten characters. Other rule numbers record
                        // nothing in this branch.
                        if (TrFuncs.StrNCmp(sTask.cRuleNo, "1402440001", 10) == 0) {
                            tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                        }
                    }
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402460001 코카서스사태도롱뇽 전용
        private int tr_expert_check_1402460001(S_TASK[] sPrmTaskArr) {
            char cSpeRuleExist = 'N';
            char cSpeRuleExist1 = 'N';
            double fUnitQty = 0;
            double fMaxQty = 0;

            int i = 0;
            string cTmpSpc = "".PadRight(5);
            // As in the 1402390001 check, the lookups rerun when either the statement number or
            // the rule number changes.
            string cTmpBok = "".PadRight(10);

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[i];

            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, cTmpBok, 10) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cTmpBok, sTask.cRuleNo, 10);

                    cSpeRuleExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSpeRuleExist1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // Example: 145001ATB with fDdMqtyExecFreq 7 gives 140, above 120, so the line gets
                // "02", while 6 gives exactly 120 and passes. 483701ATB allows up to 8. Unlisted
                // codes multiply by 0 against a limit of 1, so they never exceed it. The match
                // uses cMainCompnCd as stored, without Trim.
                switch (sTask.sItem.cMainCompnCd) {
                    case "483701ATB":
                        fUnitQty = 1;
                        fMaxQty = 8;
                        break;
                    case "145001ATB":
                        fUnitQty = 20;
                        fMaxQty = 120;
                        break;
                    case "145002ATB":
                        fUnitQty = 5;
                        fMaxQty = 120;
                        break;
                    default:
                        fUnitQty = 0;
                        fMaxQty = 1;
                        break;
                }

                // When both diagnoses are missing, the line takes the PREC_01 adjustment before
                // the quantity test. The message branch applies only when the second diagnosis
                // alone is present, the quantity is within its limit, and the clause code does not
                // trim to "U".
                if (cSpeRuleExist != 'Y' && cSpeRuleExist1 != 'Y') {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                } else if (sTask.sItem.fDdMqtyExecFreq * fUnitQty > fMaxQty) {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                } else if (cSpeRuleExist != 'Y' && cSpeRuleExist1 == 'Y' && sTask.sItem.cSpecClauseCd.Trim() != "U") {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402500001 가슴왼쪽인 경우, 본인부담 무조건 100%
        private int tr_expert_check_1402500001(S_TASK[] sPrmTaskArr) {
            int i = 0;
            string cTmpSpc = "".PadRight(5);
            char cJgSpcilty = 'N';
            char cJgSpcilty1 = 'N';

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            sTask = sPrmTaskArr[i];

            // The result codes are built from the first task after sorting and are reused for
            // every line in the run.
            string strOrigin1 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strOrigin2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";

            string query_name1 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string query_name2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";

            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);

                    //한방
                    cJgSpcilty = tr_expert_sang_exists_check(sTask, query_name1, "I", "X");
                    //양방
                    cJgSpcilty1 = tr_expert_sang_exists_check(sTask, query_name2, "I", "X");
                }

                // Query 0001 is tested first, so the 0002 result matters only when 0001 is
                // present. Lines that have both record nothing.
                if (cJgSpcilty != 'Y') {
                    tr_expert_jrnae_jojung_insert(sTask, strOrigin1, "B", "X");
                } else if (cJgSpcilty1 != 'Y') {
                    tr_expert_jrnae_jojung_insert(sTask, strOrigin2, "B", "X");
                }
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402520001 사상의학(- C16.3 제외 상병확인 할 것), 본인부담 50%적용, 요양급여기준/ 본인부담 94일 이상들을 경우
        private int tr_expert_check_1402520001(S_TASK[] sPrmTaskArr) {
            int i = 0;
            char cSangExist1 = 'N';
            char cSangExist2 = 'N';
            char cSangExist3 = 'N';
            char cSangExist4 = 'N';
            char cSpeRuleExist = 'N';
            string cTmpSpc = "".PadRight(5);
            string cTmpFrom = string.Empty;
            string cTmpEnd = string.Empty;
            double cChkQty = 0;

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            // i is still 0 here, so the loop starts at whichever task the sort left first.
            sTask = sPrmTaskArr[i];
            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);

                    cChkQty = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");

                    //진료시작일 부터 종료일 까지의 기간
                    tr_Expert_ge_get_from_end_date(sTask.sItem, ref cTmpFrom, ref cTmpEnd);

                    cSangExist1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSangExist2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cSangExist3 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    cSangExist4 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");

                    // This symbol list is wider than in the neighbouring rules, and it feeds only
                    // the first branch.
                    cSpeRuleExist = tr_expert_special_fetch(sTask, "MT002", "V005|V013|V014|V015|V083|V084|V085|V086|V087|V088", false);
                }

                // The PREC_01 message needs every value to be absent. "02" and "03" each need
                // exactly one of the four diagnoses present, the second or the third, regardless
                // of quantity or symbols. Example: diagnoses N, Y, N, N give "02", while Y for
                // both the second and the third gives nothing.
                if (cChkQty == 0 && cSpeRuleExist != 'Y' && cSangExist1 != 'Y' && cSangExist2 != 'Y' && cSangExist3 != 'Y' && cSangExist4 != 'Y') {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                } else if (cSangExist1 != 'Y' && cSangExist2 == 'Y' && cSangExist3 != 'Y' && cSangExist4 != 'Y') {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                } else if (cSangExist1 != 'Y' && cSangExist2 != 'Y' && cSangExist3 == 'Y' && cSangExist4 != 'Y') {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "N", '1');
                }

                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion

        #region TR_EXPERT_ROLE_CHECK_1402530001 옴 또는 개미(주로 귓구멍에 들어가서 외이도 질환 유발 증, include 한방 필수 산정 특례
        private int tr_expert_check_1402530001(S_TASK[] sPrmTaskArr) {
            char cSpeRuleExist = 'N';
            char cSpeRuleExist1 = 'N';
            double cChkQty = 0;

            int i = 0;
            string cTmpSpc = "".PadRight(5);

            i = 0;
            S_TASK sTask = sPrmTaskArr[i];

            if (cIsSort == 'Y') {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[i];

            do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cTmpSpc, 5) != 0) {
                    TrFuncs.StrNCpy(ref cTmpSpc, sTask.sItem.cSpecSeqNo, 5);
                    cSpeRuleExist = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cChkQty = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    cSpeRuleExist1 = tr_expert_special_fetch(sTask, "MT002", "V001|V003|V005", false);
                }

                // Every line gets exactly one outcome. The PREC_01 adjustment applies when both
                // the diagnosis and the V001/V003/V005 symbol are missing. Otherwise the line gets
                // the PREC_01 message when the 0001 quantity is 0, and the "02" message when it is
                // positive.
                if (cSpeRuleExist != 'Y' && cSpeRuleExist1 != 'Y') {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                } else if (cChkQty == 0) {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                } else {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
        #endregion
    }
}
