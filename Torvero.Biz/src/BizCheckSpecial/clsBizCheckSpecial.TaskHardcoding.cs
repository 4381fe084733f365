/*
 * Works out which adjustment task codes apply to one item record and appends each code to the
 * item's cTaskId as ten characters followed by "|", adding one to the caller's counter for every
 * append. The first character of cDivTypeCd picks a rule family. Within each family, prefixes and
 * fixed character positions of cDivCd, cMedcEftDivNo, cMainCompnCd, cSpecClauseCd, cMdcCors and
 * cUnitCd decide which codes are added. For type '3', when strRule_Yaka_OK is "Y", more codes come
 * from master rows loaded through clsLB.get_master_bsuby and filtered against the item. Many paths
 * return early, and codes appended before a return stay in place.
 */
using BizMasterObject;
using System.Collections.Generic;
using BizLoadBase;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Nothing here clears or shortens cTaskId or lowers iPrmTaskCnt; every branch appends
        /// exactly one code and increments the counter once, so the two stay in step. The counter
        /// is passed by ref so the caller sees the increments. No rule checks whether a code is
        /// already in cTaskId, so two rules that both match can add the same code twice.
        /// </summary>
        private void tr_expert_gem_task_hrdcding(CLS_JG_JRNAE sPrmItmt, ref int iPrmTaskCnt)
        {
            // Read position into a master row's cTaskId; it starts at 1 for each row and moves
            // forward in steps of ten while the row is split into codes.
            int                                     InPoss;

            // Filled by tr_Expert_ge_get_from_end_date and compared as a date string, alongside
            // cUnCostChgDt, in the HA and G rules below.
            string                                  tempDt1;
            string                                  tempDt2;
            // Used for two things: first the four-character cDivCd prefix in the type '1' rules,
            // and later each ten-character code split out of a master row.
            string                                  tempTaskId;
            // Master rows for the type '3' lookup; a new list is built only when strRule_Yaka_OK
            // is "Y".
            List<STRUCT_EM_BSUBY_CODE>              str_em_bsuby_code;
            int                                     i;

            tempDt1 = "";
            tempDt2 = "";
            tempTaskId = string.Empty;

            // Runs before the empty-code check, so the dates are fetched even for items that then
            // return with nothing appended.
            tr_Expert_ge_get_from_end_date(sPrmItmt, ref tempDt1, ref tempDt2);

            // An empty cDivCd ends the method with no codes added. The test is an exact
            // comparison, so a value made only of spaces does not stop here and goes on to the
            // padding step below.
            if (sPrmItmt.cDivCd == "") { return; }

            // Normalised by TrFuncs.PadX to width 9. Later code indexes cDivCd directly up to
            // cDivCd[7], so everything after this line depends on cDivCd holding at least eight
            // characters.
            sPrmItmt.cDivCd = TrFuncs.PadX(sPrmItmt.cDivCd, 9);

            // cDivTypeCd must hold at least one character, or indexing it throws. Type characters
            // without a case here (anything other than 1 to 8) reach the final return with nothing
            // added.
            switch (sPrmItmt.cDivTypeCd[0])
            {
                case '1' :      /* 약가 제외품목 */
                    /* 원료의약품 && 군수품 예외
                       작업관리 과제 : 원료봉합 DPR12000 고유 #2243 2019-01-28 */
                    if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("AS") != 0)
                    {
                        // Every type '1' item whose first two cDivCd characters are not "AS" gets
                        // this code before any of the form-specific rules run. The early returns
                        // further down do not remove it.
                        sPrmItmt.cTaskId += "1102010001" + "|";
                        iPrmTaskCnt++;

                    }

                    /* 내복액재, 외용액, 소화제, 정장제, 흡수제, 통풍치료제 :
                       20150206 요청(대행건) */
                    if ((TrFuncs.StrNCmp(sPrmItmt.cSpecClauseCd, "09", 2) == 0) || (TrFuncs.StrNCmp(sPrmItmt.cSpecClauseCd, "10", 2) == 0))
                    {
                        // 20200124 설파살라진 제외
                        if(TrFuncs.StrNCmp(sPrmItmt.cDivCd, "E7325", 5) != 0) 
                        {
                            // Requires cSpecClauseCd to begin with "09" or "10" and cDivCd not to
                            // begin with "E7325". For example, cSpecClauseCd "10" with cDivCd
                            // "E7326…" gets this code, but "E7325…" does not.
                            sPrmItmt.cTaskId += "0242660001" + "|";
                            iPrmTaskCnt++;
                        }    
                    }

                    // A trimmed length over five selects the prefix-list test, and anything
                    // shorter goes to the first-letter test in the else-if. The two paths exclude
                    // each other, so this pair adds 0927140001 at most once.
                    if (sPrmItmt.cDivCd.Trim().Length > 5)
                    {
                       /* 2연밀인 경우 */
                        tempTaskId = TrFuncs.MidX(sPrmItmt.cDivCd, 1, 4);

                        // Matches any of the listed four-character prefixes, the five-character
                        // prefix N0170, or a five-character prefix from N0173 through N0179
                        // inclusive. For example, N0175 passes both bounds, while N0172 fails the
                        // lower bound and N0171 is not listed.
                        if ((tempTaskId == "SB16") || (tempTaskId == "SB17") || (tempTaskId == "SB27") || (tempTaskId == "S016") ||
                            (tempTaskId == "S017") || (tempTaskId == "SC16") || (tempTaskId == "SA16") || (tempTaskId == "N007") ||
                            (tempTaskId == "N001") || (tempTaskId == "N005") || (tempTaskId == "N004") || (tempTaskId == "N024") ||
                            (tempTaskId == "NA05") || (tempTaskId == "NA24") || (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5) == "N0170") ||
                            ((TrFuncs.StrNCmp(sPrmItmt.cDivCd, "N0173", 5) >= 0) && (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "N0179", 5) <= 0)))
                        {
                            // Even with a matching prefix, the character at MidX position 6 must
                            // also be W or Z.
                            if ((TrFuncs.MidX(sPrmItmt.cDivCd, 6, 1) == "W") || (TrFuncs.MidX(sPrmItmt.cDivCd, 6, 1) == "Z"))
                            {
                                sPrmItmt.cTaskId += "0927140001" + "|";
                                iPrmTaskCnt++;
                            }
                        }
                    }
                    /* 3연밀인 경우 */
                    else if ((TrFuncs.StrNCmp(TrFuncs.MidX(sPrmItmt.cDivCd, 1, 1), "O", 1) >= 0 &&
                                TrFuncs.StrNCmp(TrFuncs.MidX(sPrmItmt.cDivCd, 1, 1), "S", 1) >= 0) ||
                                    (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 1) == "M" ||
                                     TrFuncs.MidX(sPrmItmt.cDivCd, 1, 1) == "N" ||
                                     TrFuncs.MidX(sPrmItmt.cDivCd, 1, 1) == "U"))
                    {
                        // This is a second route to 0927140001, keyed on the character at MidX
                        // position 6 being 6, 7, U, V, X or Y.
                        if ((TrFuncs.MidX(sPrmItmt.cDivCd, 6, 1) == "6") ||
                            (TrFuncs.MidX(sPrmItmt.cDivCd, 6, 1) == "7") ||
                            (TrFuncs.MidX(sPrmItmt.cDivCd, 6, 1) == "U") ||
                            (TrFuncs.MidX(sPrmItmt.cDivCd, 6, 1) == "V") ||
                            (TrFuncs.MidX(sPrmItmt.cDivCd, 6, 1) == "X") ||
                            (TrFuncs.MidX(sPrmItmt.cDivCd, 6, 1) == "Y"))
                        {
                            sPrmItmt.cTaskId += "0927140001" + "|";
                            iPrmTaskCnt++;
                        }
                    }

                    // A second dispatch on the first character of the padded cDivCd. Every letter
                    // handled below returns from the method. Only first characters with no case,
                    // such as A, B, V to Z or digits, reach the break after this switch.
                    switch (sPrmItmt.cDivCd[0]) 
                    {
                        case 'C':
                        case 'D':
                        case 'E':
                        case 'F':
                        case 'I':
                        case 'J':
                        case 'K':   /* "내복액재, 시럽제, 젤리제, 산제, 팽화제, 과립제, 교액제 & 경질, 연질 */
                            // These forms get no further rules; any codes already added above for
                            // this item are kept.
                            return;
                        case 'H':   /*경질캡슐제*/
                            // For HA codes, index 7 decides the result. The character '6' gets
                            // both 0302010001 and 0320370001. The character '1' gets only
                            // 0302010001, and only when cUnCostChgDt or tempDt1 sorts after
                            // "20020000" as a string (for example "20020315"). Any other character
                            // gets only 0320370001.
                            if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("HA") == 0)
                            {
                                if ((sPrmItmt.cDivCd[7] == '6') || (((sPrmItmt.cDivCd[7] == '1')) &&
                                    ((sPrmItmt.cUnCostChgDt.CompareTo("20020000") > 0) || (tempDt1.CompareTo("20020000") > 0))))
                                {
                                    sPrmItmt.cTaskId += "0302010001" + "|";
                                    iPrmTaskCnt++;
                                }

                                if (sPrmItmt.cDivCd[7] != '1')
                                {
                                    sPrmItmt.cTaskId += "0320370001" + "|";
                                    iPrmTaskCnt++;
                                }
                            }
                            else if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "HE", 2) == 0)
                            {
                                /* 2008년 7월 HE 약품은 제제군 수가조정이 일어나지 않음 */
                                if (sPrmItmt.cDivCd[7] != '1')
                                {
                                    // Unlike HA, an HE code never gets 0302010001 here; the only
                                    // test is that index 7 is not '1'.
                                    sPrmItmt.cTaskId += "0320370001" + "|";
                                    iPrmTaskCnt++;
                                }
                            }
                            else if ((TrFuncs.StrNCmp(sPrmItmt.cDivCd, "HC", 2) == 0)
                                    && ((TrFuncs.StrNCmp(sPrmItmt.cDivCd, "HC341", 5) < 0) || (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "HC345", 5) > 0))
                                || (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "HX", 2) == 0) || (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "HZ", 2) == 0
                                && TrFuncs.StrNCmp(sPrmItmt.cDivCd, "HZ271", 5) != 0))
                            {
                                // Because && binds tighter than ||, the condition groups as (HC
                                // outside HC341–HC345) or HX or (HZ other than HZ271). For
                                // example, HC343 is excluded while HC346 and HZ272 qualify. Each
                                // one still adds the code only when index 7 is not '1'.
                                if (sPrmItmt.cDivCd[7] != '1')
                                {
                                    sPrmItmt.cTaskId += "0320370002" + "|";
                                    iPrmTaskCnt++;
                                }
                            }

                            // This test runs for every H code, whichever prefix branch matched
                            // above, so one H item can collect several codes.
                            if (sPrmItmt.cDivCd[5] == '3')
                            {
                                sPrmItmt.cTaskId += "0301010001" + "|";
                                iPrmTaskCnt++;
                            }

                            // A three-character range test from H01 to H99, where the second
                            // character is a digit. HA sorts after H99 because a letter follows a
                            // digit, so this test cannot add 0302010001 a second time to an HA
                            // item.
                            if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("H01") >= 0 && TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("H99") <= 0)
                            {
                                // Index 3 is the fourth character; for example, H1203 has '0'
                                // there and qualifies.
                                if ((sPrmItmt.cDivCd[3] == '0') || (sPrmItmt.cDivCd[3] == '6'))
                                {
                                    sPrmItmt.cTaskId += "0302010001" + "|";
                                    iPrmTaskCnt++;
                                }
                            }

                            //{ HB,HG로 시작하는 코드 확인 }
                            if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("HB") == 0)
                            {
                                // HB and HG each add their own code and return. The plain return
                                // after them gives every other H code the same outcome.
                                sPrmItmt.cTaskId += "0303020001" + "|";
                                iPrmTaskCnt++;
                                return;
                            }
                            else if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("HG") == 0)
                            {
                                sPrmItmt.cTaskId += "0303020002" + "|";
                                iPrmTaskCnt++;
                                return;
                            }
                            return;
                        case 'G':   /*이형캡슐제*/
                            /* 적용 2000.04.01 / 2000.4.1 이후 장려 수가조정 대상이 아님 */
                            if ((sPrmItmt.cUnCostChgDt.CompareTo("20000399") > 0) || (tempDt1.CompareTo("20000399") > 0))
                            {
                                /* 이형캡슐제 중 부착독성약 */
                                if (sPrmItmt.cDivCd[7] == '6')
                                {
                                    // Added only when index 7 is '6' and cUnCostChgDt or tempDt1
                                    // sorts after "20000399" (for example "20000401"). This test
                                    // runs for every G code, before the prefix checks.
                                    sPrmItmt.cTaskId += "0302010001" + "|";
                                    iPrmTaskCnt++;
                                }
                            }

                            // For G05 to G99 codes, index 5 of '3' adds 0301010001. Then exactly
                            // one of 0320370003 and 0320370004 is added: the second for a G27
                            // prefix (for example G2710), the first otherwise (for example G2810).
                            // The method then returns.
                            if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("G05") >= 0 && TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("G99") <= 0)
                            {
                                /* 이형캡슐제 중 질제 */
                                if (sPrmItmt.cDivCd[5] == '3')
                                {
                                    sPrmItmt.cTaskId += "0301010001" + "|";
                                    iPrmTaskCnt++;
                                }

                                if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "G27", 3) != 0)
                                {
                                    sPrmItmt.cTaskId += "0320370003" + "|";
                                    iPrmTaskCnt++;
                                }
                                else
                                {
                                    sPrmItmt.cTaskId += "0320370004" + "|";
                                    iPrmTaskCnt++;
                                }
                                return;
                            }
                            else if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "GB", 2) == 0)
                            {
                                // GB sorts outside G05–G99 because B comes after the digits, so GB
                                // codes reach this branch, add their code and return.
                                sPrmItmt.cTaskId += "0303020003" + "|";
                                iPrmTaskCnt++;
                                return;
                            }
                            return;
                        case 'L':   /*내복시럽제*/
                            // Index 5 of '1', '3' or '4' adds 0601010001. The index 6 test for
                            // 0602010001 below is independent, so an L item can get both.
                            if ((sPrmItmt.cDivCd[5] == '1') || (sPrmItmt.cDivCd[5] == '3') || (sPrmItmt.cDivCd[5] == '4'))
                            {
                                sPrmItmt.cTaskId += "0601010001" + "|";
                                iPrmTaskCnt++;
                            }

                            if (sPrmItmt.cDivCd[6] == '5')
                            {
                                sPrmItmt.cTaskId += "0602010001" + "|";
                                iPrmTaskCnt++;
                            }

                            /* 창시럽제, 내복시럽-1-2-3-4 군 조정 */
                            if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 1).CompareTo("L") == 0 && TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5).CompareTo("L7990") != 0 &&
                                TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("L08") != 0 && TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("L09") != 0 &&
                                TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("L04") != 0)
                            {
                                // The leading "L" test always holds inside this case. The
                                // exclusions are L7990 and the L04, L08 and L09 prefixes; for
                                // example, L0512 qualifies and L0812 does not.
                                sPrmItmt.cTaskId += "0607030001" + "|";
                                iPrmTaskCnt++;
                            }

                            /* 경구분유제조-폴리뉴트리몬-액제, 에페리즈-액제 구분 할증 */
                            if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("LA") == 0 && sPrmItmt.cDivCd.Trim().Length == 8)
                            {
                                // Only LA codes whose trimmed length is exactly eight qualify; a
                                // nine-character LA code does not.
                                sPrmItmt.cTaskId += "0610010001" + "|";
                                iPrmTaskCnt++;
                            }
                            return;
                        case 'T':   /*관장제*/
                            if (sPrmItmt.cDivCd[5] == '3')
                            {
                                // Index 5 and index 6 are tested separately, so one T item can
                                // receive both 0901010001 and 0902010001.
                                sPrmItmt.cTaskId += "0901010001" + "|";
                                iPrmTaskCnt++;
                            }

                            if (sPrmItmt.cDivCd[6] == '1' || sPrmItmt.cDivCd[6] == '5')
                            {
                                sPrmItmt.cTaskId += "0902010001" + "|";
                                iPrmTaskCnt++;
                            }
                            return;
                        case 'M':   /*질좌제*/
                        case 'N':   /*설하제*/
                        case 'O':
                        case 'P':
                        case 'Q':
                        case 'R':
                        case 'S':
                            // A code that does not start with MM or NN and has index 6 of '1' or
                            // '5' gets 0902010001 and returns at once.
                            if ((TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("MM") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("NN") == 0) == false)
                            {
                                /* 질좌제 중 질염치료제 */
                                if (sPrmItmt.cDivCd[6] == '5' || sPrmItmt.cDivCd[6] == '1')
                                {
                                    sPrmItmt.cTaskId += "0902010001" + "|";
                                    iPrmTaskCnt++;
                                    return;
                                }
                            }

                            // A second list of exact five-character prefixes; it is checked only
                            // when the test above did not return.
                            if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "M0111", 5) == 0 || TrFuncs.StrNCmp(sPrmItmt.cDivCd, "M0121", 5) == 0 ||
                                TrFuncs.StrNCmp(sPrmItmt.cDivCd, "N0051", 5) == 0 || TrFuncs.StrNCmp(sPrmItmt.cDivCd, "N0052", 5) == 0 ||
                                TrFuncs.StrNCmp(sPrmItmt.cDivCd, "N0053", 5) == 0 || TrFuncs.StrNCmp(sPrmItmt.cDivCd, "N0054", 5) == 0)
                            {
                                /* 질좌제 중 질염치료제 */
                                if (sPrmItmt.cDivCd[6] == '1')
                                {
                                    sPrmItmt.cTaskId += "0902010001" + "|";
                                    iPrmTaskCnt++;
                                    return;
                                }
                            }
                            return;
                        case 'U':       /* 시럽 U군 가산 2007.11.01 */
                            // Every U code gets this code with no further test.
                            sPrmItmt.cTaskId += "1106010001" + "|";
                            iPrmTaskCnt++;
                            return;
                    }   /* 내복, 주사, 외용여부에 따라 - 종료 */
                    // Reached only for first characters with no case in the inner switch; the
                    // codes already added are kept.
                    break;
                case '3' :  /* 채혈비 별도 지급품목 */
                    /* 중심 정맥 카테터, 일반정맥 카테터 불가 품목 */
                    if ((sPrmItmt.cMedcEftDivNo == "391") || (sPrmItmt.cMedcEftDivNo == CONST_STR_PIBU))      /* 비닐주머니 PIBU 수정 */
                    {
                        // Nineteen nine-character cMainCompnCd prefixes are excluded. Any other
                        // value with cMedcEftDivNo "391" or CONST_STR_PIBU gets 1801020001.
                        if (!((TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "111001ACH", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "111001ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "111001ATE", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "116201ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "133201ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "133202ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "136901ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "174701ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "184101ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "226101ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "233001ACS", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "233301ACS", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "239201ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "239202ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "244101ACH", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "244102ACH", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "430301ACH", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "498900ATB", 9) == 0) ||
                            (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "506100ATB", 9) == 0)))
                        {
                            sPrmItmt.cTaskId += "1801020001" + "|";
                            iPrmTaskCnt++;
                        }
                    }

                    // Requires cPrscAdmType "2" and a cMedcEftDivNo other than the ten values
                    // listed. The type '3' tests do not return early, so every match adds its
                    // code.
                    if ((sPrmItmt.cPrscAdmType == "2") && (sPrmItmt.cMedcEftDivNo != "396") &&
                        (sPrmItmt.cMedcEftDivNo != "222") && (sPrmItmt.cMedcEftDivNo != "114") && (sPrmItmt.cMedcEftDivNo != "232") &&
                        (sPrmItmt.cMedcEftDivNo != "234") && (sPrmItmt.cMedcEftDivNo != "237") && (sPrmItmt.cMedcEftDivNo != "239") &&
                        (sPrmItmt.cMedcEftDivNo != "313") && (sPrmItmt.cMedcEftDivNo != "622") && (sPrmItmt.cMedcEftDivNo != "613"))
                    {
                        sPrmItmt.cTaskId += "1801040001" + "|";
                        iPrmTaskCnt++;
                    }

                    /* 멸바르 부틸(검룡소) 수가조정 할증적용 */
                    if (sPrmItmt.cMainCompnCd == "234501ATB")
                    {
                        // Uses exact equality rather than StrNCmp, so a value with trailing spaces
                        // or a longer suffix does not match.
                        sPrmItmt.cTaskId += "3421060001" + "|";
                        iPrmTaskCnt++;
                    }

                    /* 방사선 치료재료 소수점단위 */
                    if ((TrFuncs.RMidX(sPrmItmt.cMainCompnCd.Trim(), 1, 3) == "ATR") || (TrFuncs.RMidX(sPrmItmt.cMainCompnCd.Trim(), 1,3)== "ACR"))
                    {
                        // dHwetu % 1d leaves the fractional part. For example, 2.5 gives 0.5 and
                        // adds the code, while 3.0 gives 0 and does not. A negative value gives a
                        // zero or negative remainder and never adds it. The test applies when
                        // TrFuncs.RMidX over the trimmed cMainCompnCd yields ATR or ACR.
                        if (sPrmItmt.dHwetu % 1d > 0)
                        {
                            sPrmItmt.cTaskId += "3999400001" + "|";
                            iPrmTaskCnt++; // 소수점계산
                        }
                    }

                    /* 일반진료재료 할증품목
                       전기종합진료심사조정실시요청(보컴-5)
                       기획팀-20140103 : 진행-페이퍼이리게이션/ 일회용간편묶음(p420, p423)*/
                    if (sPrmItmt.cMdcCors == "A" && sPrmItmt.cPrscAdmType == "2" &&
                        sPrmItmt.cMedcEftDivNo != "222" && sPrmItmt.cMedcEftDivNo != "396" && sPrmItmt.cMedcEftDivNo != "232" &&
                        sPrmItmt.cMedcEftDivNo != "234" && sPrmItmt.cMedcEftDivNo != "239" && sPrmItmt.cMedcEftDivNo != "613" &&
                        !(TrFuncs.MidX(sPrmItmt.cMainCompnCd, 1, 4) == "1836" || TrFuncs.MidX(sPrmItmt.cMainCompnCd, 1, 4) == "2491"))
                    {
                        // Requires cMdcCors "A" and cPrscAdmType "2". Six cMedcEftDivNo values and
                        // the 1836 and 2491 four-character cMainCompnCd prefixes are excluded. The
                        // conditions overlap the 1801040001 test, so an item can get both codes.
                        sPrmItmt.cTaskId += "3999500001" + "|";
                        iPrmTaskCnt++;
                    }

                    /* 위장관영양유지용기구, 위장관영양견인기구, 방광루삽입기구  */
                    if (sPrmItmt.cMedcEftDivNo == "321" && sPrmItmt.cMdcCors == "A")
                    {
                        // Since 321 and 113 cannot both equal cMedcEftDivNo, this if/else-if adds
                        // at most one of its two codes.
                        sPrmItmt.cTaskId += "1400360001" + "|";
                        iPrmTaskCnt++;
                    }
                    else if (sPrmItmt.cMedcEftDivNo == "113" && sPrmItmt.cMdcCors == "A")
                    {
                        sPrmItmt.cTaskId += "3113110001" + "|";
                        iPrmTaskCnt++;
                    }

                    /* 카테터 소아용 및 프로포폴용기
                       　① [222] 일회용카테터 > ⑩Foley계열 ㎜당산출가>6Fr.이상 : 11.02% 제외
                       　② [229] 일회용캐테터-기타 > 123007ATB : 11.02% 제외 */
                    if (sPrmItmt.cMedcEftDivNo == "222" || sPrmItmt.cMedcEftDivNo == "229")
                    {
                        if (sPrmItmt.cMdcCors == "A" && sPrmItmt.cMainCompnCd != "220901ATB" &&
                            sPrmItmt.cMainCompnCd != "220902ATB" && sPrmItmt.cMainCompnCd != "180102ASY" &&
                            sPrmItmt.cMainCompnCd != "180101ATB" && sPrmItmt.cMainCompnCd != "180102ASY")

                        {
                            // Only cMdcCors "A" qualifies. The listed cMainCompnCd values are
                            // excluded by exact comparison, not by prefix.
                            sPrmItmt.cTaskId += "1401830001" + "|";
                            iPrmTaskCnt++;
                        }
                    }

                  
                    if (sPrmItmt.cMedcEftDivNo == "124")
                    {
                        /* [124] 일회용 캐테터 : "⑤일회용수술용장갑"
                           (세트품으로 구성품목을 비닐주머니 PIBU 구분으로UNIT 가산이 중복적용 예외)                         
                           2003년1월17일                         
                        */
                        if (sPrmItmt.cMdcCors == "A" || sPrmItmt.cMdcCors == "B")
                        {
                            if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "A07600671", 9) != 0)
                            {
                                // cMdcCors "A" or "B" qualifies, unless cDivCd begins with the
                                // nine characters A07600671.
                                sPrmItmt.cTaskId += "1401850001" + "|";
                                iPrmTaskCnt++;
                            }
                        }
                    }

                    /* 담도음압배액도관, 담도음압배액도관, 인공항문조설기구  */
                    if (sPrmItmt.cMedcEftDivNo == "114" && sPrmItmt.cMdcCors == "B")
                    {
                        // cMedcEftDivNo "114" with cMdcCors "B" adds two codes and bumps the
                        // counter twice. "122" with "B" adds only the second of those codes.
                        sPrmItmt.cTaskId += "4114030001" + "|";
                        iPrmTaskCnt++;

                        sPrmItmt.cTaskId += "4114040001" + "|";
                        iPrmTaskCnt++;
                    }
                    /* 소아용피이지욤기구 가산 2007.11.01 */
                    else if (sPrmItmt.cMedcEftDivNo == "122" && sPrmItmt.cMdcCors == "B")
                    {
                        sPrmItmt.cTaskId += "4114040001" + "|";
                        iPrmTaskCnt++;
                    }

                    /* 약가 : 전기종합진료심사조정실시요청(보컴-5)
                       기획팀-20140103 진행
                       스판거즈 수조 제외 */
                    if (TrFuncs.IsNumeric(TrFuncs.MidX(sPrmItmt.cDivCd, 9, 1)) == 0)
                    {
                        // Reached when TrFuncs.IsNumeric returns 0 for the MidX slice at position
                        // 9 of cDivCd. cMdcCors must not be empty here, or indexing it throws.
                        // Values other than A, B or C add nothing.
                        switch (sPrmItmt.cMdcCors[0])
                        {
                            case 'A': /* 일반의 A, N)유지보수 품목 의뢰     */
                                // Because && short-circuits, tr_expert_special_fetch with JS002
                                // and "99" is called only once cSpecClauseCd equals "03". A
                                // returned 'Y' suppresses the code.
                                if ((sPrmItmt.cSpecClauseCd.CompareTo("03") == 0) && (tr_expert_special_fetch(sPrmItmt.cSpecSeqNo, (sPrmItmt.lLnNo), "JS002", "99", true) != 'Y'))
                                {
                                    sPrmItmt.cTaskId += "1101010001" + "|";
                                    iPrmTaskCnt++;
                                }
                                break;
                            case 'B':   /* 수술용 A*/
                                // Requires cSpecClauseCd "04", lStanQtty under 100, no
                                // 341/349/721/729 prefix on cMedcEftDivNo, and none of the listed
                                // cMainCompnCd prefixes. B0188801 is compared over eight
                                // characters and the rest over nine.
                                if (sPrmItmt.cSpecClauseCd.CompareTo("04") == 0 && sPrmItmt.lStanQtty < 100 && TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("341") != 0 &&
                                    TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("349") != 0 && TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("721") != 0 &&
                                    TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("729") != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "B0188801", 8) != 0 &&
                                    TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "234702BIJ", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "234701BIJ", 9) != 0 &&
                                    TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "455801BIJ", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "455802BIJ", 9) != 0 &&
                                    TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "488401BIJ", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "621201BIJ", 9) != 0 &&
                                    TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "621202BIJ", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "512202BIJ", 9) != 0)
                                { // 2014.02.04 cMainCompnCd : 메이메이트X 전처치도구 비닐주머니,  2014.02.27 : 프리못 비닐주머니,

                                    sPrmItmt.cTaskId += "1101030001" + "|";
                                    iPrmTaskCnt++;                                    
                                }

                                // The three branches from here form one else-if chain. With a unit
                                // starting ML (any case, via ToUpper) and cSpecClauseCd not "08",
                                // 100–500 adds 0510020001 and 501–1000 adds 0510030001; for
                                // example, 750 ml gets 0510030001. The 0511040001 test is tried
                                // only when neither band applies, so an item under 100 can get
                                // both 1101030001 and 0511040001.
                                if (sPrmItmt.lStanQtty >= 100 && sPrmItmt.lStanQtty <= 500 && TrFuncs.StrNCmp(sPrmItmt.cUnitCd.ToUpper(), "ML", 2) == 0 && sPrmItmt.cSpecClauseCd != "08")
                                {
                                    //500ML 이하 사용량에따라 차등가산 (정형외과수술용소재)
                                    //2015-04-30 ML 소문자처리
                    
                                    sPrmItmt.cTaskId += "0510020001" + "|";
                                    iPrmTaskCnt++;
                                }
                                else if (sPrmItmt.lStanQtty >= 501 && sPrmItmt.lStanQtty <= 1000 && TrFuncs.StrNCmp(sPrmItmt.cUnitCd.ToUpper(), "ML", 2) == 0 && sPrmItmt.cSpecClauseCd != "08")
                                {
                                    //1000ML 이하 사용량에따라 차등가산(정형외과수술용소재)
                                    //2015-04-30 ML 소문자처리
                                 
                                    sPrmItmt.cTaskId += "0510030001" + "|";
                                    iPrmTaskCnt++;
                                }
                                else if ((sPrmItmt.cSpecClauseCd.CompareTo("04") == 0) && (tr_expert_special_fetch(sPrmItmt.cSpecSeqNo, (sPrmItmt.lLnNo), "JS002", "55", true) != 'Y') &&
                                    (sPrmItmt.cMedcEftDivNo != "721") &&
                                    (sPrmItmt.cMedcEftDivNo != "341") && (sPrmItmt.cMedcEftDivNo != "349") && (sPrmItmt.cMedcEftDivNo != "121") &&
                                    (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "243301BIJ", 9) != 0) && (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "243303BIJ", 9) != 0) &&
                                    (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "243305BIJ", 9) != 0) && (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "228708BIJ", 9) != 0))        /* 2008년 7월 비닐주머니 가산 - 생검침*/
                                {
                                    /* 혈관궤이도카테타용도입기기는 제외 2003년1월17일
                                    수압 factor 제외  2006년5월3일*/

                                    sPrmItmt.cTaskId += "0511040001" + "|";
                                    // This increment pairs with the 0511040001 append above. That
                                    // code needs cSpecClauseCd "04" and a JS002/"55" fetch that is
                                    // not 'Y'; the fetch runs only after the "04" test passes.
                                    // Four cMedcEftDivNo values and four cMainCompnCd prefixes are
                                    // excluded.
                                    iPrmTaskCnt++;                                    
                                }

                                break;
                            case 'C':   /* 소독목적의 A */
                                // Form C needs only cSpecClauseCd "03"; unlike A, it makes no
                                // tr_expert_special_fetch call.
                                if (sPrmItmt.cSpecClauseCd.CompareTo("03") == 0)
                                {
                                    sPrmItmt.cTaskId += "1101020001" + "|";
                                    iPrmTaskCnt++;                                    
                                }
                                break;
                        }
                    }   

                    /* 세정용가산(가산율 : 30%) */
                    if ((TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("06") == 0) && TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("264") == 0)
                    {
                        // The unit is tested without ToUpper, so the leading "G" or "ML" must
                        // already be upper case. The clause and efficacy slices must equal "06"
                        // and "264".
                        if ((TrFuncs.MidX(sPrmItmt.cUnitCd, 1, 1).CompareTo("G") == 0) || (TrFuncs.MidX(sPrmItmt.cUnitCd, 1, 2).CompareTo("ML") == 0))
                        {
                            sPrmItmt.cTaskId += "0709010001" + "|";
                            iPrmTaskCnt++;
                        }
                    }

                    // strRule_Yaka_OK is a member of this class, and only its exact value "Y"
                    // turns on the master-table rules below.
                    if (strRule_Yaka_OK == "Y")
                    {
                        // When cPrscAdmType is "2", the login's iUseGubun is not 3 and the JT999
                        // fetch returns 'Y', cSpecClauseCd is overwritten with "U". The loop below
                        // treats "U" items differently, so this overwrite must come first. It
                        // changes the item's own field, not a local copy.
                        if ((sPrmItmt.cPrscAdmType == "2") && (TrPublic.loginInfo.iUseGubun != 3) && (tr_expert_special_fetch(sPrmItmt.cSpecSeqNo, (sPrmItmt.lLnNo), "JT999", string.Empty, true) == 'Y'))
                        {
                            sPrmItmt.cSpecClauseCd = "U"; // 산정특례 5 COMM025    
                        }

                        str_em_bsuby_code = new List<STRUCT_EM_BSUBY_CODE>();
                        // Rows are loaded by clsLB.get_master_bsuby, keyed on the trimmed
                        // cMedcEftDivNo, the trimmed cMainCompnCd and cUnCostChgDt, then
                        // deserialised by TrFuncs.ArrayDeserializeMsg. When no rows come back, the
                        // loop adds nothing.
                        str_em_bsuby_code.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBY_CODE>(clsLB.get_master_bsuby(sPrmItmt.cMedcEftDivNo.Trim(), sPrmItmt.cMainCompnCd.Trim(), sPrmItmt.cUnCostChgDt)));

                        for (i = 0; i < str_em_bsuby_code.Count; i++)
                        {
                            // Each row's cTaskId packs ten-character codes back to back, read from
                            // position 1. For example, "32321400011400360001" yields 3232140001 at
                            // position 1 and 1400360001 at position 11; the slice at 21 is blank,
                            // so the scan ends.
                            InPoss = 1;
                            while (true)
                            {
                                tempTaskId = TrFuncs.MidX(str_em_bsuby_code[i].cTaskId, InPoss, 10);
                                // The first null, empty or whitespace slice ends the scan of this
                                // row, so no code after a blank gap is read.
                                if (string.IsNullOrWhiteSpace(tempTaskId)) break;
                                // The position is advanced before any filter, so every continue
                                // below moves on to the next code instead of rereading the same
                                // one.
                                InPoss += 10;
                                
                                // 3232140001 is kept only for items whose trimmed cSpecClauseCd is
                                // "U"; for any other clause it is skipped.
                                if (tempTaskId == "3232140001")                          /* 손톱가속처리신관리 때문에 추가 2003/09/25 */
                                {
                                    if (sPrmItmt.cSpecClauseCd.Trim() != "U") { continue;}
                                }

                                // For "U" items, every code in the long list below is dropped.
                                // Items that are not "U" skip this test and keep those codes.
                                if (sPrmItmt.cSpecClauseCd.Trim() == "U")                        /* 5.일반의 수가조정이 개정시 수정해야함 COMM025 */
                                {
                                    if (tempTaskId == "3237050001" /* 신 손톱발톱가공처리 */ ||  /* 5.2007.11.1 수가조정 수술용가위(값 15/19기준)중 일반진료용으로 추가한 가위들 */
                                        tempTaskId == "3111000001" || tempTaskId == "3113090001" || tempTaskId == "3113150001" || tempTaskId == "3114230001" ||
                                        tempTaskId == "3115010001" || tempTaskId == "3117000001" || tempTaskId == "3117150001" || tempTaskId == "3117320001" ||
                                        tempTaskId == "3117340001" || tempTaskId == "3131450001" || tempTaskId == "4219060001" || tempTaskId == "4219080001" ||
                                        tempTaskId == "4219090001" || tempTaskId == "4219100001" || tempTaskId == "4111000001" || tempTaskId == "4111010001" ||
                                        tempTaskId == "4111010001" || tempTaskId == "4113000001" || tempTaskId == "4113010001" || tempTaskId == "4114010001" ||
                                        tempTaskId == "4114090001" || tempTaskId == "4117020001" || tempTaskId == "4119010001" || tempTaskId == "4119020001" ||
                                        tempTaskId == "4121040001" || tempTaskId == "4122010001" || tempTaskId == "4123020001" || tempTaskId == "4131000001" ||
                                        tempTaskId == "4142010001" || tempTaskId == "4142020001" || tempTaskId == "4142040001" || tempTaskId == "4142050001" ||
                                        tempTaskId == "4142060001" || tempTaskId == "4149000001" || tempTaskId == "4211010001" || tempTaskId == "4212000001" ||
                                        tempTaskId == "4214020001" || tempTaskId == "4219030001" || tempTaskId == "4219050001" || tempTaskId == "4221010001" ||
                                        tempTaskId == "4222010001" || tempTaskId == "4229000001" || tempTaskId == "4229010001" || tempTaskId == "4232020001" ||
                                        tempTaskId == "4235010001" || tempTaskId == "4239000001" || tempTaskId == "4239010001" || tempTaskId == "4243000001" ||
                                        tempTaskId == "4243010001" || tempTaskId == "4249040001" || tempTaskId == "4249050001" || tempTaskId == "4259000001" ||
                                        tempTaskId == "4311000001" || tempTaskId == "4322000001" || tempTaskId == "4325000001" || tempTaskId == "4331000001" ||
                                        tempTaskId == "4333000001" || tempTaskId == "4333010001" || tempTaskId == "4339000001" || tempTaskId == "4339010001" ||
                                        tempTaskId == "4339040001" || tempTaskId == "4339050001" || tempTaskId == "4339060001" || tempTaskId == "4392030001" ||
                                        tempTaskId == "4395020001" || tempTaskId == "4395050001" || tempTaskId == "4399020001" || tempTaskId == "4399030001" ||
                                        tempTaskId == "4399060001" || tempTaskId == "4399120001" || tempTaskId == "4421070001" || tempTaskId == "4421080001" ||
                                        tempTaskId == "4439000001" || tempTaskId == "4439010001" || tempTaskId == "4439020001" || tempTaskId == "4439040001" ||
                                        tempTaskId == "4439050001" || tempTaskId == "4439060001" || tempTaskId == "4439070001" || tempTaskId == "4439080001" ||
                                        tempTaskId == "4612030001" || tempTaskId == "4616000001" || tempTaskId == "4616010001" || tempTaskId == "4616020001" ||
                                        tempTaskId == "4618040001" || tempTaskId == "4629010001" || tempTaskId == "4629020001" || tempTaskId == "4629030001" ||
                                        tempTaskId == "4629040001" || tempTaskId == "4629050001" || tempTaskId == "4629060001" || tempTaskId == "4632000001" ||
                                        tempTaskId == "4634000001" || tempTaskId == "4634030001" || tempTaskId == "4634070001" || tempTaskId == "4634080001" ||
                                        tempTaskId == "4634090001" || tempTaskId == "4639020001" || tempTaskId == "4639030001" || tempTaskId == "4639060001" ||
                                        tempTaskId == "4721000001" || tempTaskId == "4811000001" || tempTaskId == "4821000001" || tempTaskId == "3132150001"
                                        || tempTaskId == "3142100001" || tempTaskId == "3142120001" || tempTaskId == "3117330001" || tempTaskId == "3141160001" ||
                                        tempTaskId == "3212000001" || tempTaskId == "3212010001" || tempTaskId == "3212040001" || tempTaskId == "3214370001" ||
                                        tempTaskId == "3218000001" || tempTaskId == "3218070001" || tempTaskId == "3219020001" || tempTaskId == "3219030001" ||
                                        tempTaskId == "3219110001" || tempTaskId == "3219140001" || tempTaskId == "3219160001" || tempTaskId == "3219260001" ||
                                        tempTaskId == "3219280001" || tempTaskId == "3220000001" || tempTaskId == "3221000001" || tempTaskId == "3222010001" ||
                                        tempTaskId == "3222040001" || tempTaskId == "3222050001" || tempTaskId == "3222150001" || tempTaskId == "3222160001" ||
                                        tempTaskId == "3222200001" || tempTaskId == "3222240001" || tempTaskId == "3222270001" || tempTaskId == "3222280001" ||
                                        tempTaskId == "3222290001" || tempTaskId == "3229010001" || tempTaskId == "3229020001" || tempTaskId == "3231000001" ||
                                        tempTaskId == "3231010001" || tempTaskId == "3231020001" || tempTaskId == "3232120001" || tempTaskId == "3232240001" ||
                                        tempTaskId == "3235000001" || tempTaskId == "3237050001" || tempTaskId == "3243000001" || tempTaskId == "3243040001" ||
                                        tempTaskId == "3247090001" || tempTaskId == "3247130001" || tempTaskId == "3249000001" || tempTaskId == "3259040001"
                                        || tempTaskId == "3269140001" || tempTaskId == "3311000001" || tempTaskId == "3311010001" || tempTaskId == "3321000001" ||
                                        tempTaskId == "3321020001" || tempTaskId == "3321030001" || tempTaskId == "3321040001" || tempTaskId == "3322010001" ||
                                        // 220131 - 보험청구번호 부여작업(새보험반영) COMM024->COMM025로 변경
                                        tempTaskId == "3322020001" || tempTaskId == "3325010001" || tempTaskId == "3332020001" || tempTaskId == "3333000001" ||
                                        tempTaskId == "3333010001" || tempTaskId == "3333020001" || tempTaskId == "3339000001" || tempTaskId == "3391000001" ||
                                        tempTaskId == "3391010001" || tempTaskId == "3391020001" || tempTaskId == "3391040001" || tempTaskId == "3391050001" ||
                                        tempTaskId == "3394020001" || tempTaskId == "3394030001" || tempTaskId == "3396010001" || tempTaskId == "3396020001" ||
                                        tempTaskId == "3396040001" || tempTaskId == "3396050001" || tempTaskId == "3396100001" || tempTaskId == "3396110001"
                                        || tempTaskId == "3396120001" || tempTaskId == "3396130001" || tempTaskId == "3399030001" || tempTaskId == "3399040001" ||
                                        tempTaskId == "3399070001" || tempTaskId == "3399110001" || tempTaskId == "3399120001" || tempTaskId == "3399130001" ||
                                        tempTaskId == "3399140001" || tempTaskId == "3429000001" || tempTaskId == "3439000001" || tempTaskId == "3490000001" ||
                                        tempTaskId == "3613000001" || tempTaskId == "3613030001" || tempTaskId == "3618120001" || tempTaskId == "3629010001"
                                        || tempTaskId == "3629030001" || tempTaskId == "3629040001" || tempTaskId == "3629050001" || tempTaskId == "3629080001" ||
                                        tempTaskId == "3629120001" || tempTaskId == "3629140001" || tempTaskId == "3629150001" || tempTaskId == "3629220001" ||
                                        tempTaskId == "3629230001" || tempTaskId == "3629240001" || tempTaskId == "3629260001" || tempTaskId == "3629270001" ||
                                        tempTaskId == "3629310001" || tempTaskId == "3641030001" || tempTaskId == "3641050001" || tempTaskId == "3721000001" ||
                                        tempTaskId == "3729010001" || tempTaskId == "3729020001" || tempTaskId == "3811010001" || tempTaskId == "3811020001" ||
                                        tempTaskId == "3811030001" || tempTaskId == "3821040001" || tempTaskId == "1400270001" || tempTaskId == "1400280001" ||
                                        tempTaskId == "1400290001" || tempTaskId == "1400300001" || tempTaskId == "1400310001" || tempTaskId == "1400330001" ||
                                        tempTaskId == "1400340001" || tempTaskId == "1400360001" || tempTaskId == "1400370001" || tempTaskId == "1400380001"
                                        || tempTaskId == "1400400001" || tempTaskId == "1400410001" || tempTaskId == "1400430001" || tempTaskId == "1400440001" ||
                                        tempTaskId == "1400590001" || tempTaskId == "1400600001" || tempTaskId == "1400610001" || tempTaskId == "1400620001" ||
                                        tempTaskId == "1400640001" || tempTaskId == "1400660001" || tempTaskId == "1400690001" || tempTaskId == "1400880001" ||
                                        tempTaskId == "1400890001" || tempTaskId == "1401110001" || tempTaskId == "1401130001" || tempTaskId == "1401140001" ||
                                        tempTaskId == "1401180001" || tempTaskId == "1401190001" || tempTaskId == "1401210001" || tempTaskId == "1401220001" ||
                                        tempTaskId == "1401240001" || tempTaskId == "1401310001" || tempTaskId == "1401350001" || tempTaskId == "1401390001" ||
                                        tempTaskId == "1401460001" || tempTaskId == "1401560001" || tempTaskId == "1401690001" || tempTaskId == "1401770001" ||
                                        tempTaskId == "1401810001" || tempTaskId == "1401810001" || tempTaskId == "1401830001" || tempTaskId == "1401990001" ||
                                        tempTaskId == "1402070001" || tempTaskId == "1402130001" || tempTaskId == "1402230001" || tempTaskId == "3119210001" || tempTaskId == "1402300001" ||
                                        tempTaskId == "1402310001" || tempTaskId == "1402320001" || tempTaskId == "1402360001" || tempTaskId == "1402370001" ||
                                        tempTaskId == "1402400001" || tempTaskId == "1402410001" || tempTaskId == "1402420001" || tempTaskId == "1402430001" ||
                                        tempTaskId == "1402440001" || tempTaskId == "1402450001" || tempTaskId == "1402460001" || tempTaskId == "1402470001" ||
                                        tempTaskId == "1402490001" || tempTaskId == "1402500001" || tempTaskId == "1402520001" || tempTaskId == "1402530001" ||
                                        tempTaskId == "1402560001" || tempTaskId == "1402580001" || tempTaskId == "1402590001" || tempTaskId == "1402610001" ||
                                        tempTaskId == "1402710001" || tempTaskId == "1402760001" || tempTaskId == "1402780001" || tempTaskId == "1402790001" ||
                                        tempTaskId == "1402800001" || tempTaskId == "1402820001" || tempTaskId == "1402880001" || tempTaskId == "1402890001" ||
                                        tempTaskId == "1402900001" || tempTaskId == "1402960001") continue;         //20191202530 옵티뮤볼륨라벨제트 제외
                                }

                                // 첩약 여부에 따라 채택
                                if (TrFuncs.StrNCmp(str_em_bsuby_code[i].cCheGubun, "0", 1) != 0)
                                {
                                    // A row whose cCheGubun starts with "0" applies to every item.
                                    // Any other first character must match the first character of
                                    // cPrscAdmType; for example, cCheGubun "2" keeps the code only
                                    // for cPrscAdmType "2".
                                    if (TrFuncs.StrNCmp(str_em_bsuby_code[i].cCheGubun, sPrmItmt.cPrscAdmType, 1) != 0) continue;
                                }

                                // Codes that pass every filter are appended in the same "code|"
                                // form as the hard-coded ones. A code added earlier in this method
                                // is not checked for, so it can appear twice.
                                sPrmItmt.cTaskId += string.Format("{0}|", tempTaskId);
                                iPrmTaskCnt++;
                            }
                        }
                    }

                    // Type '3' ends here, with every matching hard-coded and master code already
                    // accumulated.
                    break;

                case '4' :  /* 약가 추가 대상 품목 */

                    // Type '4' takes one of three mutually exclusive paths: "03" with a non-'Y'
                    // JS002/"99" fetch, then "04", then the cleaning-use test. An "03" item whose
                    // fetch returns 'Y' lands in the last path, where the "06" slice test fails,
                    // so it gets nothing.
                    if ((sPrmItmt.cSpecClauseCd.CompareTo("03") == 0) && (tr_expert_special_fetch(sPrmItmt.cSpecSeqNo, (sPrmItmt.lLnNo), "JS002", "99", true) != 'Y'))
                    {
                        // D, G, H and K forms get 1101010001, while F, J and M get 1101020001. Any
                        // other first character of cDivCd adds nothing on this path.
                        if ((sPrmItmt.cDivCd[0] == 'D') || (sPrmItmt.cDivCd[0] == 'G')  || (sPrmItmt.cDivCd[0] == 'H') || (sPrmItmt.cDivCd[0] == 'K'))
                        {
                            sPrmItmt.cTaskId += "1101010001" + "|";
                            iPrmTaskCnt++;                            
                        }
                        else if ((sPrmItmt.cDivCd[0] == 'F') || (sPrmItmt.cDivCd[0] == 'J') || (sPrmItmt.cDivCd[0] == 'M'))
                        {
                            sPrmItmt.cTaskId += "1101020001" + "|";
                            iPrmTaskCnt++;
                        }
                    }
                    else if (sPrmItmt.cSpecClauseCd.CompareTo("04") == 0 )
                    {
                        if  (
                                ((sPrmItmt.cDivCd[0] == 'E') || (sPrmItmt.cDivCd[0] == 'I') || (sPrmItmt.cDivCd[0] == 'L')) &&
                                !((TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("341") == 0) || (TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("349") == 0) ||
                                 (TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("721") == 0) || (TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("729") == 0) ||
                                 (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "B0188801", 8) == 0) ||        /* 2002년 10월 01일 생검침은 제외 */
                                 (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "234702BIJ", 9) == 0)   || (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "234701BIJ", 9) == 0) ||
                                 (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "455801BIJ", 9) == 0)   || (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "455802BIJ", 9) == 0) ||
                                 (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "488401BIJ", 9) == 0)   || (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "621201BIJ", 9) == 0) ||
                                 (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "621202BIJ", 9) == 0)   || (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "512202BIJ", 9) == 0)) &&
                                  /* 2014.02.04 cMainCompnCd : 메이메이트X 전처치도구 비닐주머니,  2014.02.27 : 프리못 비닐주머니,  */
                                 (sPrmItmt.lStanQtty < 100)
                            )
                        {
                            sPrmItmt.cTaskId += "1101030001" + "|";
                            iPrmTaskCnt++;              
                        }                        
                    }
                    else
                    {
                        /* 일반약 세정용 가산(가산율 : 30%) */
                        if ((TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("06") == 0) && 
                            (TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("264") == 0) &&
                            (sPrmItmt.cDivCd[0] == 'F') &&
                            ((TrFuncs.MidX(sPrmItmt.cUnitCd, 1, 2).CompareTo("PK") == 0) || (TrFuncs.MidX(sPrmItmt.cUnitCd, 1, 4).CompareTo("G/TB") == 0) ||
                             (TrFuncs.MidX(sPrmItmt.cUnitCd, 1, 5).CompareTo("OZ/TB") == 0) || (TrFuncs.MidX(sPrmItmt.cUnitCd, 1, 5).CompareTo("G/JAR") == 0)))
                        {
                            // Requires an F form whose unit starts with PK, G/TB, OZ/TB or G/JAR;
                            // the clause and efficacy slices must equal "06" and "264".
                            sPrmItmt.cTaskId += "0709010001" + "|";
                            iPrmTaskCnt++;
                        }
                    }

                    break;

                case '8':                                                          /*폐암환자 인프라유지 비급여
                                                                                     2001.7.30*/
                    if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("18") == 0)
                    {
                        /*부착독성약*/
                    }
                    else if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("K5") == 0)
                    {                            
                        // A K5 prefix ends the method with no code added.
                        return;
                    }
                    else if ((TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("19") == 0) || (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("K60") == 0) || (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("K69") == 0))
                    {
                        /* 공온냉장고, 신공온냉장고
                           2004.10.1 이후 장려조제품 공온냉장(생물학적제제) 항목
                        */
                        sPrmItmt.cTaskId += "0914040001" + "|";
                        // Pairs with the append above, taken by a "19", K60 or K69 prefix; no
                        // later branch is tried for these.
                        iPrmTaskCnt++;
                    }
                    else if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "B0", 2) == 0)
                    {
                        /* 2007.11.1 이후 장려조제품 
                           -약품군코드 "B0*" [682]생물학적제제-혈장분획 및 성분제제-추가항목*/
                        sPrmItmt.cTaskId += "0914050001" + "|";
                        // Any cDivCd starting "B0" adds 0914050001; the K2 prefixes below are
                        // tested only when none of the earlier prefixes matched.
                        iPrmTaskCnt++;
                    }
                    else if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 4).CompareTo("K200") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 4).CompareTo("K202") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 4).CompareTo("K204") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 4).CompareTo("K203") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 4).CompareTo("K205") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 4).CompareTo("K206") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 4).CompareTo("K212") == 0)
                    {
                        /* 2006년 3월19일 안전장비 수가 운영(심평원 보고용) */
                        /* 2008년 7월 수술실용 주사제- K2[690]종양분자표적치료제+면역변조제 중 항암제 추가 (3월 KLJ32060만 제외) */
                        sPrmItmt.cTaskId += "0303020004" + "|";
                        // K200, K202 to K206, and K212 add 0303020004 and return at once. K201 is
                        // not in this list and is handled by the next branch. The return and the
                        // later break lead to the same end, because nothing follows the outer
                        // switch.
                        iPrmTaskCnt++;
                        return;
                    }
                    else if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 4).CompareTo("K201") == 0)
                    {
                        /*2013*/
                        sPrmItmt.cTaskId += "0303020005" + "|";
                        iPrmTaskCnt++;
                    }
                    else
                    {
                        // A prefix matched by no type '8' branch ends here with no code added.
                        return;
                    }
                    break;
                // Types 2, 5 and 6 add nothing.
                case '2' :       /*냉장품 추가 비급여  2001.2.20*/
                case '5' :  /* 2004.10.1 이후 장려조제품 공온냉장 항목 */
                case '6' :  /* 2007.11.1 이후 장려조제품 공온냉장 항목 */
                    break;
                case '7' :       /* 2008.07.1이후 수술실 가산 안전장비 */
                    // Type '7' always gets 1105010001, with no further test.
                    sPrmItmt.cTaskId += "1105010001" + "|";
                    iPrmTaskCnt++;
                    break;
            }   /* 약 분류에 따라 - 종료 */
            // Every path ends here or at an earlier return. Its effects are the changes made to
            // sPrmItmt (padded cDivCd, appended cTaskId, possibly a "U" cSpecClauseCd) and the
            // increments to iPrmTaskCnt.
            return;
        }
    }
}
