/*
 * Adds check ids to one claim item by applying fixed rules to its codes and quantities. The method
 * first tests cPrscAdmType: '2' takes the outpatient path, and every other value takes the
 * inpatient path. Each path then switches on the first character of cDivTypeCd and works through
 * nested tests on cDivCd, cMdcCors, cMedcEftDivNo, cMainCompnCd, cSpecClauseCd, lStanQtty and
 * cUnitCd. Each id is written as a key with an empty value into the item's cPrecId, and the ref
 * counter iPrmPrecCnt goes up by one for each id added. Nothing is removed or reset, so both the
 * ids and the count build on whatever the caller already holds.
 */
namespace Torvero.BizCheckSpecial
{
    using System;


    public partial class clsBizCheckSpecial
    {        
        /// <summary>
        /// The method returns nothing; its result is the ids added to sPrmItmt.cPrecId and the
        /// matching increase in iPrmPrecCnt, which is added to and never reset. cPrscAdmType and
        /// cDivTypeCd must each hold at least one character because their first character is always
        /// read. cMdcCors and cDivCd must also be non-empty on the paths that index them. Only '2'
        /// in cPrscAdmType selects the outpatient path; any other first character, including an
        /// unexpected one, falls to the inpatient else.
        /// </summary>
        private void tr_expert_gem_prec_hrdcding(CLS_JG_JRNAE sPrmItmt, ref int iPrmPrecCnt)
        {
            // 대상대리 예리텀 코딩
            // 입력1 : cDivTypeCd : DIV_TYPE_CD :  분류구분코드 
            if (sPrmItmt.cPrscAdmType[0] == '2')
            {   // 외래
                // Outpatient items are split by the first character of cDivTypeCd. '3' runs the
                // cMdcCors and efficacy-number rules, '4' runs the cDivCd department rules, and
                // any other value adds nothing.
                switch (sPrmItmt.cDivTypeCd[0])
                {
                    // The cMdcCors chain below is exclusive, but the efficacy-number blocks after
                    // it are separate ifs, so one item can collect ids from both. Example:
                    // cMdcCors 'A' with cMedcEftDivNo starting 396 and a main component outside
                    // every exclusion list gets 0403010002, 1402400001, 1402810001 and 3396020001,
                    // and iPrmPrecCnt rises by four.
                    case '3':               // 시분리약.
                        // 입력2 : cMdcCors : MDC_CORS : MDC구분
                        if (sPrmItmt.cMdcCors[0] == 'A')
                        {   // 주기약.
                            // Only the first character of cMdcCors is tested here, so a value such
                            // as "AX" is handled exactly like "A".
                            sPrmItmt.cPrecId.Add("0403010002", "");
                            // Every Add in this method is paired with one increment. Adding an id
                            // without raising the counter, or the reverse, would leave iPrmPrecCnt
                            // out of step with what this method put into cPrecId.
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                            // 입력3: cMedcEftDivNo : MEDC_EFT_DIV_NO : 약효분류번호
                            if (TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "222", 3) == 0)
                            {
                                // Reached only for 'A' items whose cMedcEftDivNo starts with 222.
                                // The id is skipped when the first nine characters of cMainCompnCd
                                // match any of the three listed components, so those items end
                                // with one id instead of two.
                                if (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "153101ACH", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "153101ATB", 9) != 0 &&
                                    TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "153102ASY", 9) != 0)
                                {
                                    sPrmItmt.cPrecId.Add("3222010001", "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                            }
                        }
                        else if (sPrmItmt.cMdcCors[0] == 'C')
                        {   // 중기약.
                            // A 'C' item on the outpatient path gets this single id, with no
                            // quantity, unit or special-clause check.
                            sPrmItmt.cPrecId.Add("0403010003", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        else if (sPrmItmt.cMdcCors[0] == 'B')                           
                        {   // 보기약.
                            // 입력3: cMedcEftDivNo : MEDC_EFT_DIV_NO : 약효분류번호
                            if (TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("341") != 0 && TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("349") != 0 &&
                                TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("721") != 0 && TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("729") != 0)
                            {   // 보기약이면서 항생제가 아니면.
                                // 입력5: cUnitCd   : UNIT_CD   : 단위코드
                                if (sPrmItmt.lStanQtty < 100 || sPrmItmt.cUnitCd.IndexOf("IU") >= 0 || sPrmItmt.cUnitCd.IndexOf("I.U") >= 0)
                                {
                                    // Reached for a 'B' item whose three-character efficacy prefix
                                    // is none of 341, 349, 721 or 729. A base quantity under 100,
                                    // or a unit containing IU or I.U, takes CONST_LEN_JUSA1. The
                                    // two unit searches are separate because a search for "IU"
                                    // finds nothing in "I.U". Example: lStanQtty 80 with unit MG
                                    // lands here, and so does lStanQtty 1000 with unit MIU.
                                    sPrmItmt.cPrecId.Add(CONST_LEN_JUSA1, "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                                else
                                {   // String클레스에는 Like가 없으므로 MidX를 활용한다.
                                    // Only items with a quantity of at least 100 and a unit
                                    // without IU reach this test. A special clause code starting
                                    // with 06 or 08 stops them here, so they get no id from this
                                    // branch.
                                    if (TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("06") != 0 && TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("08") != 0)
                                    {
                                        // The split is at 501, so 500 still takes 0502020002.
                                        // Example: lStanQtty 600 with special clause 01 adds
                                        // 0502020001, while lStanQtty 300 adds 0502020002.
                                        if (sPrmItmt.lStanQtty >= 501)
                                        {
                                            sPrmItmt.cPrecId.Add("0502020001", "");
                                            iPrmPrecCnt = iPrmPrecCnt + 1;
                                        }
                                        else
                                        {
                                            sPrmItmt.cPrecId.Add("0502020002", "");
                                            iPrmPrecCnt = iPrmPrecCnt + 1;
                                        }
                                    }
                                }
                            }
                        }

                        // This block and the ones after it run for every '3' item, whatever its
                        // cMdcCors, because they follow the cMdcCors chain rather than sit inside
                        // it.
                        if (TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "396", 3) == 0)
                        {   // 편두통치료제
                            // 입력5: MainCompnCd : MAIN_COMPN_CD : 주성분코드
                            if (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "488800ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "488900ATB", 9) != 0 &&
                                TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "489000ATB", 9) != 0)
                            {   // Sumatriptan 또는 Naratriptan제제가 아니면
                                // The three inner tests in this block are independent. A 396 item
                                // can therefore receive zero to three ids here, depending on which
                                // exclusion lists its nine-character main component falls into.
                                sPrmItmt.cPrecId.Add("1402400001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                            }

                            // 입력5: MainCompnCd : MAIN_COMPN_CD : 주성분코드
                            if (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "379501ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "379502ATB", 9) != 0 &&
                                TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "379503ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "191501ATB", 9) != 0 &&
                                TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "191502ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "191503ATB", 9) != 0 &&
                                TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "191504ATB", 9) != 0)
                            {   // Ergotamine 또는 Dihydroergotamine제제가 아니면
                                // Added when the main component matches none of the seven listed
                                // codes. A component that was excluded by the previous list still
                                // reaches this test.
                                sPrmItmt.cPrecId.Add("1402810001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                            }

                            // 입력5: MainCompnCd : MAIN_COMPN_CD : 주성분코드
                            if (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "431901ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "431902ATB", 9) != 0)
                            {
                                // 입력2 : cMdcCors : MDC_CORS : MDC구분
                                if (sPrmItmt.cMdcCors[0] == 'B')
                                {   // 보기약
                                    // The id depends on the first character of cMdcCors: 'B' takes
                                    // 3396020002, while 'A', 'C' or any other value takes
                                    // 3396020001.
                                    sPrmItmt.cPrecId.Add("3396020002", "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                                else
                                {
                                    sPrmItmt.cPrecId.Add("3396020001", "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                            }
                        }

                        // Needs both the 241 efficacy prefix and an exact nine-character main
                        // component match. Because the 241 and 396 prefixes exclude each other,
                        // this block never runs together with the one above for the same item.
                        if (TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "241", 3) == 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "348412BIJ", 9) == 0)
                        {   // Propantheline bromide 30mg tab
                            // These are the same three ids that the 396 block gives a 'B' item
                            // with no excluded component, but here they are added for this one
                            // component regardless of cMdcCors.
                            sPrmItmt.cPrecId.Add("1402400001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                            sPrmItmt.cPrecId.Add("1402810001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                            sPrmItmt.cPrecId.Add("3396020002", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }

                        // Unlike the prefix tests elsewhere, cMedcEftDivNo and cMdcCors are
                        // compared here as whole strings, so "1141" or "AB" does not qualify. The
                        // main component must miss every listed code. The code 2423 is matched on
                        // four characters only, so any component beginning with 2423 is excluded.
                        if (sPrmItmt.cMedcEftDivNo == "114" && sPrmItmt.cMdcCors == "A" &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101302CSP", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101303ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101304AEL", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101305ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101402ATR", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101403ASS", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101404ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101405ATR", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101406ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "166201ACH", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "233801ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "233802ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "233803ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "251800ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "2423", 4) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "348201ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "430600ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "415501ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "415601ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "416601ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "480600ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101401ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "499401ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "509501ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "513000ATB", 9) != 0)
                        {
                            sPrmItmt.cPrecId.Add("3234020031", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }

                        // The range test compares three-character prefixes, so a value such as
                        // 6155 lies between 611 and 619 and qualifies. The 629 test matches the
                        // whole string exactly, so 6291 fails both parts.
                        if ((TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "611", 3) >= 0 &&
                             TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "619", 3) <= 0) || sPrmItmt.cMedcEftDivNo == "629")
                        {
                            sPrmItmt.cPrecId.Add("3234010001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }

                        // Either prefix adds the same single id. The two prefixes cannot both
                        // match, so the id is added at most once here.
                        if (TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "133", 3) == 0 || TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "622", 3) == 0)
                        {
                            sPrmItmt.cPrecId.Add("0244210001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        break;
                    case '4':
                        // Outpatient '4' items are routed on the first character of cDivCd alone.
                        // Letters not listed fall to default and add nothing.
                        switch (sPrmItmt.cDivCd[0])
                        {
                            // D, G, H and K share one id, and F, J and M share another, with no
                            // further checks on quantity, unit or efficacy.
                            case 'D':
                            case 'G':
                            case 'H':
                            case 'K':
                                sPrmItmt.cPrecId.Add("0403010002", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                break;
                            case 'F':
                            case 'J':
                            case 'M':   // 주사제
                                sPrmItmt.cPrecId.Add("0403010003", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                break;
                            // The antibiotic exclusion here lists only 341, 349 and 721, so a 729
                            // item goes on to the quantity test, unlike on the 'B' drug path.
                            // There is no 501 split and no special-clause check, so a qualifying
                            // item gets either CONST_LEN_JUSA1 or nothing.
                            case 'E':       // 외용제
                                // 입력3: cMedcEftDivNo : MEDC_EFT_DIV_NO : 약효분류번호
                                if (TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("341") != 0 && TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("349") != 0 &&
                                    TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("721") != 0)
                                {   // 항생제가 아니면.
                                    // 입력5: lStanQtty : STAN_QTTY : 기준량
                                    if (sPrmItmt.lStanQtty < 100 || sPrmItmt.cUnitCd.IndexOf("IU") >= 0 || sPrmItmt.cUnitCd.IndexOf("I.U") >= 0)
                                    {
                                        // Example: lStanQtty 50 adds CONST_LEN_JUSA1, while
                                        // lStanQtty 200 with unit ML adds nothing, since this case
                                        // has no else branch.
                                        sPrmItmt.cPrecId.Add(CONST_LEN_JUSA1, "");
                                        iPrmPrecCnt = iPrmPrecCnt + 1;
                                    }
                                }
                                break;
                            // 입력5: cStanQtty : STAN_QTTY : 기준량
                            // 입력5: cUnitCd : UNIT_CD : 단위코드
                            case 'I':
                            case 'L':   // 완제품약, 제조용약      
                                if (sPrmItmt.lStanQtty < 100 || sPrmItmt.cUnitCd.IndexOf("IU") >= 0 || sPrmItmt.cUnitCd.IndexOf("I.U") >= 0)
                                {    // 항생제약
                                    sPrmItmt.cPrecId.Add(CONST_LEN_JUSA1, "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                                else
                                {
                                    if (TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("06") != 0 && TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("08") != 0)
                                    {
                                        if (sPrmItmt.lStanQtty >= 501)
                                        {
                                            sPrmItmt.cPrecId.Add("0502020001", "");
                                            iPrmPrecCnt = iPrmPrecCnt + 1;
                                        }
                                        else
                                        {
                                            sPrmItmt.cPrecId.Add("0502020002", "");
                                            iPrmPrecCnt = iPrmPrecCnt + 1;
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            else
            {   // 입원
                // Inpatient items are split by the first character of cDivTypeCd into '1', '3',
                // '4' and '8'; any other value adds nothing.
                switch (sPrmItmt.cDivTypeCd[0])
                {
                    // Case '1' runs four independent groups of tests on cDivCd. Within each group
                    // the first match wins, but one item can match one test from each group.
                    case '1':       // 입원
                        // HA, HE and HF are checked first, so these codes never reach the HC group
                        // or the H01 to H99 range below.
                        if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("HA") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("HE") == 0 ||
                            TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("HF") == 0)
                        {
                            sPrmItmt.cPrecId.Add("0303020001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        else if ((TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("HC") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("HX") == 0 ||
                                  TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("HY") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2).CompareTo("HZ") == 0) &&
                                  TrFuncs.StrNCmp(sPrmItmt.cDivCd, "HZ271", 5) != 0)
                        {
                            // HZ271 is carved out of the HZ prefix. It then also fails the H01 to
                            // H99 test, because Z sorts after 9, and the AB, AJ, AK test, so it
                            // gets nothing from this group.
                            sPrmItmt.cPrecId.Add("0303020002", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        else if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "H01", 3) >= 0 && TrFuncs.StrNCmp(sPrmItmt.cDivCd, "H99", 3) <= 0)
                        {
                            // The range compares three-character prefixes, so H05 and H991 qualify
                            // while HA and HC do not, because letters sort after digits. These
                            // codes also get 0303020001 from a later group, so an H01 to H99 code
                            // adds two ids in case '1'.
                            sPrmItmt.cPrecId.Add("0303020004", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        else if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "AB", 2) == 0 || TrFuncs.StrNCmp(sPrmItmt.cDivCd, "AJ", 2) == 0 || TrFuncs.StrNCmp(sPrmItmt.cDivCd, "AK", 2) == 0)
                        {
                            // This test comes last in the chain, so it is reached only by codes
                            // that missed every H test above.
                            sPrmItmt.cPrecId.Add("0926460001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }

                        // The G05 to G99 range leaves out GB codes because B sorts after 9, so
                        // this group and the GB test below never both fire for one code.
                        if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "G05", 3) >= 0 && TrFuncs.StrNCmp(sPrmItmt.cDivCd, "G99", 3) <= 0)
                        {
                            sPrmItmt.cPrecId.Add("0303020003", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;

                            // Example: cDivCd G271 gets 0303020003 and then 0303020005, raising
                            // the count by two.
                            if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("G27") == 0)
                            {
                                sPrmItmt.cPrecId.Add("0303020005", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                            }
                        }

                        // HB, HG and GB are mutually exclusive prefixes; a GB code adds two ids.
                        if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "HB", 2) == 0)
                        {
                            sPrmItmt.cPrecId.Add("0320370001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        else if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "HG", 2) == 0)
                        {
                            sPrmItmt.cPrecId.Add("0320370002", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        else if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "GB", 2) == 0)
                        {
                            sPrmItmt.cPrecId.Add("0320370003", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                            sPrmItmt.cPrecId.Add("0320370005", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }

                        // This group tests for a leading D first, so D codes skip the inpatient
                        // ward, laboratory and KK tests that follow.
                        if (sPrmItmt.cDivCd[0] == 'D')
                        {   // 영양공급부
                            sPrmItmt.cPrecId.Add("0299990101", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        else if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("H01") >= 0 && TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("H99") <= 0)
                        {   // 내과계 병동 입원
                            // 0303020001 is also the id for HA, HE and HF above, but those codes
                            // fall outside H01 to H99, so one item gets it at most once.
                            sPrmItmt.cPrecId.Add("0303020001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        else if (sPrmItmt.cDivCd[0] == 'L')
                        {   // 진단검사 관련 코드
                            // 입력11: cDivCd : DIV_CD : 분류코드
                            if ((TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5).CompareTo("L7010") >= 0 && TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5).CompareTo("L7961") < 0) ||
                                TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5).CompareTo("L1210") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5).CompareTo("L1211") == 0 ||
                                TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5).CompareTo("L1212") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5).CompareTo("L1220") == 0 ||
                                TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5).CompareTo("L1221") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5).CompareTo("L1222") == 0)
                            {   // 제외코드 : L7010-L7960, L1210-L1222
                                // The upper bound of the range is exclusive, so L7960 is included
                                // and L7961 is not. L1210 to L1212 and L1220 to L1222 are listed
                                // one by one, so L1213 adds nothing. Only the first five
                                // characters count, so L70105 behaves like L7010.
                                sPrmItmt.cPrecId.Add("0606010001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                            }

                            // This test is independent of the range above. An LA code is outside
                            // L7010 to L7960 because A sorts after 7, so it gets only these two
                            // ids.
                            if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2) == "LA")
                            {   // 진단혈액은행
                                sPrmItmt.cPrecId.Add("0511040002", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                sPrmItmt.cPrecId.Add("4245040001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                            }
                        }
                        else if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 2) == "KK" && TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5) != "KK059" &&
                                TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5) != "KK058" && TrFuncs.MidX(sPrmItmt.cDivCd, 1, 5) != "KK158")
                        {   // 사혈과
                            // KK058, KK059 and KK158 are excluded by their first five characters;
                            // every other KK code that reaches this test adds this id.
                            sPrmItmt.cPrecId.Add("0511040001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        break;
                    // Inpatient '3' follows the outpatient '3' rules except in the 'A' and 'C'
                    // branches. There, extra ids are added, and the 'C' branch also applies a
                    // special-clause check.
                    case '3':       // 시분리약
                        if (sPrmItmt.cMdcCors[0] == 'A')
                        {   // 주기약
                            // An inpatient 'A' item gets 0402010001 in addition to the 0403010002
                            // that the outpatient path adds.
                            sPrmItmt.cPrecId.Add("0402010001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                            sPrmItmt.cPrecId.Add("0403010002", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                            if (TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "222", 3) == 0)
                            {   // Vitamin A (비타민 A) 제제(유도체 포함).
                                if (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "153101ACH", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "153101ATB", 9) != 0 &&
                                    TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "153102ASY", 9) != 0)
                                {
                                    sPrmItmt.cPrecId.Add("3222010001", "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                            }
                        }
                        else if (sPrmItmt.cMdcCors[0] == 'C')
                        {   // 중기약
                            // A 'C' item whose special clause code begins with 06 or 08 gets
                            // nothing here, whereas an outpatient 'C' item always gets 0403010003.
                            if (TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("06") != 0 && TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("08") != 0)
                            {
                                sPrmItmt.cPrecId.Add("0402020001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                sPrmItmt.cPrecId.Add("0403010003", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                            }
                        }
                        else if (sPrmItmt.cMdcCors[0] == 'B')
                        {   // 보기약
                            // 입력3: cMedcEftDivNo : MEDC_EFT_DIV_NO : 약효분류번호
                            if (TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("341") != 0 && TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("349") != 0 &&
                                TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("721") != 0 && TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("729") != 0)
                            {   // 보기약이면서 항생제가 아니면.
                                // 입력5: cUnitCd   : UNIT_CD   : 단위코드
                                if (sPrmItmt.lStanQtty < 100 || sPrmItmt.cUnitCd.IndexOf("IU") >= 0 || sPrmItmt.cUnitCd.IndexOf("I.U") >= 0)
                                {
                                    // Same quantity and unit rules as the outpatient 'B' branch:
                                    // under 100, or an IU or I.U unit, gives CONST_LEN_JUSA1.
                                    // Otherwise the 501 split applies unless the special clause
                                    // starts with 06 or 08.
                                    sPrmItmt.cPrecId.Add(CONST_LEN_JUSA1, "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                                else
                                {   // String클레스에는 Like가 없으므로 MidX를 활용한다.
                                    if (TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("06") != 0 && TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("08") != 0)
                                    {
                                        // Example: lStanQtty 501 adds 0502020001, while 500 adds
                                        // 0502020002.
                                        if (sPrmItmt.lStanQtty >= 501)
                                        {
                                            sPrmItmt.cPrecId.Add("0502020001", "");
                                            iPrmPrecCnt = iPrmPrecCnt + 1;
                                        }
                                        else
                                        {
                                            sPrmItmt.cPrecId.Add("0502020002", "");
                                            iPrmPrecCnt = iPrmPrecCnt + 1;
                                        }
                                    }
                                }
                            }
                        }

                        // From here to the end of case '3' the blocks match the outpatient ones id
                        // for id, so a change to one copy needs the same change in the other.
                        if (TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "396", 3) == 0)
                        {   // 편두통치료제
                            // 입력5: MainCompnCd : MAIN_COMPN_CD : 주성분코드
                            if (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "488800ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "488900ATB", 9) != 0 &&
                                TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "489000ATB", 9) != 0)
                            {   // Sumatriptan 또는 Naratriptan제제가 아니면
                                sPrmItmt.cPrecId.Add("1402400001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                            }

                            // 입력5: MainCompnCd : MAIN_COMPN_CD : 주성분코드
                            if (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "379501ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "379502ATB", 9) != 0 &&
                                TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "379503ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "191501ATB", 9) != 0 &&
                                TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "191502ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "191503ATB", 9) != 0 &&
                                TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "191504ATB", 9) != 0)
                            {   // Ergotamine 또는 Dihydroergotamine제제가 아니면
                                sPrmItmt.cPrecId.Add("1402810001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                            }

                            // 입력5: MainCompnCd : MAIN_COMPN_CD : 주성분코드
                            if (TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "431901ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "431902ATB", 9) != 0)
                            {
                                // 입력2 : cMdcCors : MDC_CORS : MDC구분
                                if (sPrmItmt.cMdcCors[0] == 'B')
                                {   // 보기약
                                    sPrmItmt.cPrecId.Add("3396020002", "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                                else
                                {
                                    sPrmItmt.cPrecId.Add("3396020001", "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                            }
                        }

                        if (TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "241", 3) == 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "348412BIJ", 9) == 0)
                        {   // Propantheline bromide 30mg tab
                            sPrmItmt.cPrecId.Add("1402400001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                            sPrmItmt.cPrecId.Add("1402810001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                            sPrmItmt.cPrecId.Add("3396020002", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;

                        }

                        // Same whole-string tests as the outpatient copy. A cMdcCors of "A " with
                        // a trailing space takes the 'A' branch above, because only its first
                        // character is read there, yet it fails this test.
                        if (sPrmItmt.cMedcEftDivNo == "114" && sPrmItmt.cMdcCors == "A" &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101302CSP", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101303ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101304AEL", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101305ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101402ATR", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101403ASS", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101404ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101405ATR", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101406ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "166201ACH", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "233801ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "233802ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "233803ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "251800ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "2423", 4) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "348201ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "430600ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "415501ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "415601ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "416601ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "480600ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "101401ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "499401ATB", 9) != 0 && TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "509501ATB", 9) != 0 &&
                            TrFuncs.StrNCmp(sPrmItmt.cMainCompnCd, "513000ATB", 9) != 0)
                        {
                            sPrmItmt.cPrecId.Add("3234020031", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }

                        // Same three-character range and exact 629 test as the outpatient copy.
                        if ((TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "611", 3) >= 0 &&
                             TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "619", 3) <= 0) || sPrmItmt.cMedcEftDivNo == "629")
                        {
                            sPrmItmt.cPrecId.Add("3234010001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }

                        if (TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "133", 3) == 0 || TrFuncs.StrNCmp(sPrmItmt.cMedcEftDivNo, "622", 3) == 0)
                        {
                            sPrmItmt.cPrecId.Add("0244210001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }

                        break;
                    case '4':
                        // Inpatient '4' items add a fixed set of ids per department letter for K,
                        // D, G, H and M, with no further checks. The same id appears under several
                        // letters, but one item takes only one case.
                        switch (sPrmItmt.cDivCd[0])
                        {
                            case 'K':   // 담당과목코드가 '주사'인 경우에만 '담당과목품목제한' 실시
                                sPrmItmt.cPrecId.Add("0401010001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                sPrmItmt.cPrecId.Add("0402010001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                sPrmItmt.cPrecId.Add("0403010002", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                break;
                            case 'D':   // 담당과목코드가 '내과'인 경우에만 '담당과목품목제한' 실시
                                sPrmItmt.cPrecId.Add("0402010001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                sPrmItmt.cPrecId.Add("0403010002", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                break;
                            // G is the only department here that adds 0402020002.
                            case 'G':   // 담당과목코드가 '이비인후과'인 경우에만 '담당과목품목제한' 실시
                                sPrmItmt.cPrecId.Add("0402020002", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                sPrmItmt.cPrecId.Add("0402010001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                sPrmItmt.cPrecId.Add("0403010002", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                break;
                            case 'H':   // 담당과목코드가 '피부과'인 경우에만 '담당과목품목제한' 실시
                                sPrmItmt.cPrecId.Add("0402010001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                sPrmItmt.cPrecId.Add("0403010002", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                break;
                            // M uses 0401020001 and 0402020001 in place of the 0402010001 that K,
                            // D, G and H add.
                            case 'M':   // 담당과목코드가 '안과'인 경우에만 '담당과목품목제한' 실시
                                sPrmItmt.cPrecId.Add("0401020001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                sPrmItmt.cPrecId.Add("0402020001", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                sPrmItmt.cPrecId.Add("0403010002", "");
                                iPrmPrecCnt = iPrmPrecCnt + 1;
                                break;
                            // 입력2: cMdcCors : MDC_CORS : MDC구분
                            // 입력5: cStanQtty : STAN_QTTY : 기준량
                            case 'F':
                            // F and J add their two ids only when the special clause code does not
                            // begin with 06 or 08; otherwise nothing is added.
                            case 'J':   // 담당과목코드가 '주사', '내과', '신경과', '정신과', '일반외과', '흉부외과', '정형외과', '산부인과', '소아과', '비뇨기과'인 경우에만 '담당과목품목제한' 실시
                                if (TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("06") != 0 && TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("08") != 0)
                                {
                                    sPrmItmt.cPrecId.Add("0402020001", "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                    sPrmItmt.cPrecId.Add("0403010002", "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                                break;
                            // Outpatient and inpatient 'E' use the same three-value antibiotic
                            // exclusion. The inpatient version ignores cUnitCd and applies the
                            // special-clause test to both of its branches.
                            case 'E':   // 외용제
                                // 입력3: cMedcEftDivNo : MEDC_EFT_DIV_NO : 약효분류번호
                                if (TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("341") != 0 && TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("349") != 0 &&
                                    TrFuncs.MidX(sPrmItmt.cMedcEftDivNo, 1, 3).CompareTo("721") != 0)
                                {   // 항생제가 아니면.
                                    // 입력5: lStanQtty : STAN_QTTY : 기준량
                                    if (sPrmItmt.lStanQtty >= 100 && TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("06") != 0 &&
                                        TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("08") != 0)
                                    {
                                        // 0403010002 is never added on the inpatient 'E' path
                                        // itself, so this check reads what cPrecId held before the
                                        // call. If it is already there, a quantity of 100 or more
                                        // adds nothing. Example: lStanQtty 150, special clause 01
                                        // and no prior 0403010002 adds 0502020001.
                                        if (sPrmItmt.cPrecId.ContainsKey("0403010002") == false)
                                        {
                                            sPrmItmt.cPrecId.Add("0502020001", "");
                                            iPrmPrecCnt = iPrmPrecCnt + 1;
                                        }
                                    }
                                    else if (TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("06") != 0 && TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("08") != 0)
                                    {
                                        // Reached when the quantity is under 100 and the special
                                        // clause is not 06 or 08. Example: lStanQtty 50 with
                                        // clause 08 adds nothing from either branch.
                                        sPrmItmt.cPrecId.Add(CONST_LEN_JUSA1, "");
                                        iPrmPrecCnt = iPrmPrecCnt + 1;
                                    }
                                }
                                break;
                            // 입력5: cStanQtty : STAN_QTTY : 기준량
                            // 입력5: cUnitCd : UNIT_CD : 단위코드
                            case 'I':
                            case 'L':   // 완제품약, 제조용약      
                                if (sPrmItmt.lStanQtty < 100 || sPrmItmt.cUnitCd.IndexOf("IU") >= 0 || sPrmItmt.cUnitCd.IndexOf("I.U") >= 0)
                                {    // 항생제약
                                    sPrmItmt.cPrecId.Add(CONST_LEN_JUSA1, "");
                                    iPrmPrecCnt = iPrmPrecCnt + 1;
                                }
                                else
                                {
                                    if (TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("06") != 0 && TrFuncs.MidX(sPrmItmt.cSpecClauseCd, 1, 2).CompareTo("08") != 0)
                                    {
                                        if (sPrmItmt.lStanQtty >= 501)
                                        {
                                            sPrmItmt.cPrecId.Add("0502020001", "");
                                            iPrmPrecCnt = iPrmPrecCnt + 1;
                                        }
                                        else
                                        {
                                            sPrmItmt.cPrecId.Add("0502020002", "");
                                            iPrmPrecCnt = iPrmPrecCnt + 1;
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    // Case '8' runs two independent tests on cDivCd. K60 and K71 codes never match
                    // the K20 and K21 prefixes, so one code gets ids from at most one of the two
                    // tests.
                    case '8':
                        if (TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("K60") == 0 || TrFuncs.MidX(sPrmItmt.cDivCd, 1, 3).CompareTo("K71") == 0)
                        {
                            sPrmItmt.cPrecId.Add("0924010001", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }

                        // Matched on four characters, so K2051 counts as K205. K201 is not in this
                        // list; it is handled by the else branch with a different id.
                        if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "K200", 4) == 0 || TrFuncs.StrNCmp(sPrmItmt.cDivCd, "K202", 4) == 0 ||
                            TrFuncs.StrNCmp(sPrmItmt.cDivCd, "K203", 4) == 0 || TrFuncs.StrNCmp(sPrmItmt.cDivCd, "K204", 4) == 0 ||
                            TrFuncs.StrNCmp(sPrmItmt.cDivCd, "K205", 4) == 0 || TrFuncs.StrNCmp(sPrmItmt.cDivCd, "K206", 4) == 0 ||
                            TrFuncs.StrNCmp(sPrmItmt.cDivCd, "K212", 4) == 0)
                        {
                            sPrmItmt.cPrecId.Add("0320370004", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        else if (TrFuncs.StrNCmp(sPrmItmt.cDivCd, "K201", 4) == 0)
                        {
                            // K201 adds 0320370005, the same id that the GB test in case '1' adds.
                            sPrmItmt.cPrecId.Add("0320370005", "");
                            iPrmPrecCnt = iPrmPrecCnt + 1;
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
}
