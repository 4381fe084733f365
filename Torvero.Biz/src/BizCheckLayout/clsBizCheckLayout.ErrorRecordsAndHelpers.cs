/*
 * Records validation errors into the dtResult table and provides the helpers that validation code
 * in this class relies on: resident-number checks, fixed code-list lookups and amount truncation.
 * The WriteError overloads all follow one flow. Blank text arguments become single spaces,
 * Error_Double decides whether a row is added, iUseGubun picks what goes into the sixth and
 * seventh columns, and bExistError is set once a row is written. IsRegiNo and ConvRegiNoToDate
 * read the same thirteen-digit layout through TrFuncs.MidX using 1-based positions. The lookup
 * methods are exact-match predicates, some gated by a yyyyMMdd start-date string. The KumAek
 * family truncates values to a multiple of a unit, and KumAekUp rounds them up.
 */
using System;
using System.Windows.Forms;


namespace Torvero.BizCheckLayout
{
	public partial class clsBizCheckLayout
	{
        /// <summary>지정된 레이아웃에서 에러 방식에 따라 기록을 완료한다.</summary>
        /// <param name="cMsgGbn">에러메시지 구분자</param>
        /// <param name="pECode">에러코드</param>
        /// <param name="pMSerial">증빙번호(레이아웃)</param>
        /// <param name="pgubun">수진/명세서레이아웃구분</param>
        /// <param name="pLine">레이아웃 라인</param>
        /// <param name="pCode">진료과목코드 또는 청구번호</param>
        /// <param name="pErrMsg">에러메시지</param>
        /// <param name="strChubangNum">(가입자 기호 + 증번호 + "-" + 성명순번)</param>
        private void WriteError(char cMsgGbn, string pECode, string pMSerial, int pgubun, string pLine, string pCode, string pErrMsg, string strModify, string strChubangNum)
        {
            long sLine;

            // The line number arrives as text in this overload. A blank or whitespace-only value
            // is stored as 0, and anything else goes through TrFuncs.StrToInt. pLine must not be
            // null, because Trim is called on it before anything else.
            if (pLine.Trim() == "") sLine = 0;
            else sLine = TrFuncs.StrToInt(pLine);

            // Empty strings become a single space before both the Error_Double call and the row
            // insert, so both see the same value. Null is not matched by these comparisons and
            // passes through unchanged.
            if (pMSerial == "") pMSerial = " ";
            if (pCode == "") pCode = " ";
            if (pECode == "") pECode = " ";
            if (pErrMsg == "") pErrMsg = " ";
            if (strChubangNum == "") strChubangNum = " ";
            if (strModify == "") strModify = " ";
            
            // When Error_Double returns false the method stops here: no row is added and
            // bExistError keeps its previous value.
            if (!Error_Double(pMSerial, pECode, pgubun, sLine, pCode, strChubangNum)) return;

            // For iUseGubun 3 or 6, the sixth column holds a category code chosen from pgubun
            // instead of strChubangNum, and the message text is always kept.
            if (TrPublic.loginInfo.iUseGubun == 6 ||
                TrPublic.loginInfo.iUseGubun == 3)
            {
                string strTempErrorGbn = string.Empty;
                // Example: pgubun 2 stores "2" and pgubun 5 stores "1". Only pgubun 4 stores the
                // caller's strChubangNum, and any value outside 1 to 6 stores a space.
                switch (pgubun)
                {
                    case 1 :     // 수진자
                        strTempErrorGbn = "5";
                        break;
                    case 2 :    // 상병
                        strTempErrorGbn = "2";
                        break;
                    case 3 :   // 청구서
                        strTempErrorGbn = "4";
                        break;
                    case 4 :   // 명세서
                        strTempErrorGbn = strChubangNum;
                        break;
                    case 5 :    // 수진자정보
                        strTempErrorGbn = "1";
                        break;
                    case 6 :    // 자격
                        strTempErrorGbn = "3";
                        break;
                    default :
                        strTempErrorGbn = " ";
                        break;
                }
                // DataRowCollection.Add fills columns by position, so this argument order must
                // match dtResult's column order: serial, pgubun, line, code, error code, category,
                // message, modify, cMsgGbn.
                dtResult.Rows.Add(pMSerial, pgubun, sLine, pCode, pECode, strTempErrorGbn, pErrMsg, strModify, cMsgGbn);
            }
            else
            {
                // Other user types store strChubangNum directly in the sixth column. The message
                // is kept only when iUseGubun is 2; otherwise an empty string, not a space, is
                // written.
                dtResult.Rows.Add(pMSerial, pgubun, sLine, pCode, pECode, strChubangNum, 
                    (TrPublic.loginInfo.iUseGubun.Equals(2)) ? pErrMsg : "", strModify, cMsgGbn);
            }
            
            // Set only after a row has actually been added, so bExistError being true means at
            // least one error was recorded.
            bExistError = true;
        }

        /// <summary>지정된 레이아웃에서 에러 방식에 따라 기록을 완료한다.</summary>
        /// <param name="cMsgGbn">에러메시지 구분자</param>
        /// <param name="pECode">에러코드</param>
        /// <param name="pMSerial">증빙번호(레이아웃)</param>
        /// <param name="pgubun">수진/명세서레이아웃구분</param>
        /// <param name="nLine">레이아웃 라인</param>
        /// <param name="pCode">진료과목코드 또는 청구번호</param>
        /// <param name="pErrMsg">에러메시지</param>
        /// <param name="strChubangNum">(가입자 기호 + 증번호 + "-" + 성명순번)</param>
        private void WriteError(char cMsgGbn, string pECode, string pMSerial, int pgubun, long nLine, string pCode, string pErrMsg, string strModify, string strChubangNum)
        {
            // Same flow as the text-line overload, except the line number is already numeric and
            // goes to Error_Double and the row unchanged, with no blank-to-zero step.
            if (pMSerial == "") pMSerial = " ";
            if (pCode == "") pCode = " ";
            if (pECode == "") pECode = " ";
            if (pErrMsg == "") pErrMsg = " ";
            if (strChubangNum == "") strChubangNum = " ";
            if (strModify == "") strModify = " ";

            // Error_Double receives the blank-filled values, so a blank argument is passed to it
            // as a space.
            if (!Error_Double(pMSerial, pECode, pgubun, nLine, pCode, strChubangNum)) return;

            if (TrPublic.loginInfo.iUseGubun == 6 ||
                TrPublic.loginInfo.iUseGubun == 3)
            {
                string strTempErrorGbn = string.Empty;
                switch (pgubun)
                {
                    case 1 :     // 수진자
                        strTempErrorGbn = "5";
                        break;
                    case 2 :    // 상병
                        strTempErrorGbn = "2";
                        break;
                    case 3 :   // 청구서
                        strTempErrorGbn = "4";
                        break;
                    case 4 :   // 명세서
                        strTempErrorGbn = strChubangNum;
                        break;
                    case 5 :    // 수진자정보
                        strTempErrorGbn = "1";
                        break;
                    case 6 :    // 자격
                        strTempErrorGbn = "3";
                        break;
                    default :
                        strTempErrorGbn = " ";
                        break;
                }
                // Same positional layout as the other overloads, with nLine in the third column.
                dtResult.Rows.Add(pMSerial, pgubun, nLine, pCode, pECode, strTempErrorGbn, pErrMsg, strModify, cMsgGbn);
            }
            else
            {
                // Outside user types 3 and 6, the message survives only for iUseGubun 2.
                dtResult.Rows.Add(pMSerial, pgubun, nLine, pCode, pECode, strChubangNum, 
                    TrPublic.loginInfo.iUseGubun.Equals(2) ? pErrMsg : "", strModify, cMsgGbn);
            }

            bExistError = true;
        }

        ///지정된 레이아웃에서 에러 방식에 따라 기록을 완료한다.
        private void WriteError(char cMsgGbn, string pECode, string pMSerial, int pgubun, long pLine, string pCode, string pErrMsg)
        {
            // This variant has no strChubangNum or strModify. Both are written as a single space,
            // and Error_Double gets a space in their place, the same arguments as a full overload
            // called with a blank strChubangNum.
            if (pMSerial == "") pMSerial = " ";
            if (pCode == "") pCode = " ";
            if (pECode == "") pECode = " ";
            if (pErrMsg == "") pErrMsg = " ";

            if (!Error_Double(pMSerial, pECode, pgubun, pLine, pCode, " ")) return;

            if (TrPublic.loginInfo.iUseGubun == 6 ||
                TrPublic.loginInfo.iUseGubun == 3)
            {
                string strTempErrorGbn = string.Empty;
                switch (pgubun)
                {
                    case 1 :     // 수진자
                        strTempErrorGbn = "5";
                        break;
                    case 2 :    // 상병
                        strTempErrorGbn = "2";
                        break;
                    case 3 :   // 청구서
                        strTempErrorGbn = "4";
                        break;
                    case 4 :   // 명세서
                        // With no strChubangNum available, pgubun 4 maps to a space here rather
                        // than to a caller value.
                        strTempErrorGbn = " ";
                        break;
                    case 5 :    // 수진자정보
                        strTempErrorGbn = "1";
                        break;
                    case 6 :    // 자격
                        strTempErrorGbn = "3";
                        break;
                    default :
                        strTempErrorGbn = " ";
                        break;
                }
                dtResult.Rows.Add(pMSerial, pgubun, pLine, pCode, pECode, strTempErrorGbn, pErrMsg, " ", cMsgGbn);
            }
            else
            {
                // In this branch both the sixth and eighth columns are a space.
                dtResult.Rows.Add(pMSerial, pgubun, pLine, pCode, pECode, " ", (TrPublic.loginInfo.iUseGubun.Equals(
                    2)) ? pErrMsg : "", " ", cMsgGbn);
            }
            bExistError = true;
        }

        ///지정된 레이아웃에서 에러 방식에 따라 기록을 완료한다.
        private void WriteError(char cMsgGbn, string pECode, string pMSerial, int pgubun, long pLine, string pCode, string pErrMsg, string strModify)
        {
            // Like the previous overload, but strModify is kept (blank-filled) in the eighth
            // column. strChubangNum is still replaced by a space, both for Error_Double and in the
            // row.
            if (pMSerial == "") pMSerial = " ";
            if (pCode == "") pCode = " ";
            if (pECode == "") pECode = " ";
            if (pErrMsg == "") pErrMsg = " ";
            if (strModify == "") strModify = " ";

            // The duplicate-decision call ignores strModify, so two calls differing only in
            // strModify get the same Error_Double arguments.
            if (!Error_Double(pMSerial, pECode, pgubun, pLine, pCode, " ")) return;

            if (TrPublic.loginInfo.iUseGubun == 6 ||
                TrPublic.loginInfo.iUseGubun == 3)
            {
                string strTempErrorGbn = string.Empty;
                switch (pgubun)
                {
                    case 1 :     // 수진자
                        strTempErrorGbn = "5";
                        break;
                    case 2 :    // 상병
                        strTempErrorGbn = "2";
                        break;
                    case 3 :   // 청구서
                        strTempErrorGbn = "4";
                        break;
                    case 4 :   // 명세서
                        strTempErrorGbn = " ";
                        break;
                    case 5 :    // 수진자정보
                        strTempErrorGbn = "1";
                        break;
                    case 6 :    // 자격
                        strTempErrorGbn = "3";
                        break;
                    default :
                        strTempErrorGbn = " ";
                        break;
                }
                dtResult.Rows.Add(pMSerial, pgubun, pLine, pCode, pECode, strTempErrorGbn, pErrMsg, strModify, cMsgGbn);
            }
            else
            {
                dtResult.Rows.Add(pMSerial, pgubun, pLine, pCode, pECode, " ", (TrPublic.loginInfo.iUseGubun.Equals(
                    2)) ? pErrMsg : "", strModify, cMsgGbn);
            }
            bExistError = true;
        }

        /// <summary>입력자료의 주민번호 체크를 확인한다.</summary>
        /// <param name="ccResNo">체크하고자 하는 주민번호</param>
        /// <returns>주민번호 체크에 이상이 있으면 false 그렇지 않으면 true</returns>
        private bool IsRegiNo(string ccResNo, char sBogumGbn)
        {
            string strTemp;
            long nA;
            
            // Position 7 is the digit after the six date digits. A value of 5 to 8 returns true at
            // once, skipping the date and checksum tests.
            nA = TrFuncs.StrToInt(TrFuncs.MidX(ccResNo, 7, 1));
            if (nA == 5 || nA == 6 || nA == 7 || nA == 8)
            {
                return true; //-- 외국인
            }
            // When positions 8 to 13 read 000000, 000001 or 000002, the number is accepted with no
            // further checks.
            strTemp = TrFuncs.MidX(ccResNo, 8, 6);
            if (strTemp == "000000" || strTemp == "000001" || strTemp == "000002")
            {
                return true;
            }
            // Any number whose positions 8 and 9 are both zero is also accepted without the date
            // or checksum tests.
            if (TrFuncs.MidX(ccResNo, 8, 2) == "00")
            {
                return true;
            }
            // Positions 3 and 4 are the month, and a value outside 1 to 12 rejects the number.
            nA = TrFuncs.StrToInt(TrFuncs.MidX(ccResNo, 3, 2));
            if (nA < 1 || nA > 12)
            {
                return false;
            }
            // February is rejected only for days above 29, so day 29 passes in any year. Other
            // months are held only to the 1 to 31 range checked next.
            if (nA == 2 && TrFuncs.StrToInt(TrFuncs.MidX(ccResNo, 5, 2)) > 29)
            {
                return false;
            }
            nA = TrFuncs.StrToInt(TrFuncs.MidX(ccResNo, 5, 2));
            if (nA < 1 || nA > 31)
            {
                return false;
            }
            
            // Checksum step: each of the first twelve digits is multiplied by the weight at the
            // same position in this string, and the products are summed.
            strTemp = "234567892345";
            nA = 0;
            for (int i = 1; i <= 12; i++)
            {
                nA = nA + TrFuncs.StrToInt(TrFuncs.MidX(ccResNo, i, 1)) * TrFuncs.StrToInt(TrFuncs.MidX(strTemp, i, 1));
            }
            // The check digit is 11 minus the sum modulo 11, with 10 folded to 0 and 11 folded to
            // 1. Example: a sum of 145 gives 145 % 11 = 2, so the expected digit is 9. A sum of
            // 143 leaves remainder 0, giving 11, which folds to 1.
            nA = 11 - nA % 11;
            if (nA == 10)
            {
                nA = 0;
            }
            else if (nA == 11)
            {
                nA = 1;
            }
            // Position 13 must equal the computed digit, and any mismatch rejects the number.
            if (TrFuncs.StrToInt(TrFuncs.MidX(ccResNo, 13, 1)) != nA)
            {
                return false;
            }
            return true;
        }
        
        /// <summary>주민번호에서 날짜를 반환한다.</summary>
        /// <param name="ccResNo">주민번호</param>
        /// <returns>주민번호에서 추구된 날짜(8자리 yyyyMMdd)</returns>
        private string ConvRegiNoToDate(string ccResNo)
		{
            string strDate;
            // The century comes from position 7: 1 or 2 gives 19, 3 or 4 gives 20, and 0 or 9
            // gives 18. Example: leading digits 850312 with a 1 at position 7 yield "19850312".
            string strTemp = TrFuncs.MidX(ccResNo, 7, 1);
            if (strTemp == "1" || strTemp == "2")
            {
                strDate = "19" + TrFuncs.MidX(ccResNo, 1, 6);
            }
            else if (strTemp == "3" || strTemp == "4")
            {
                strDate = "20" + TrFuncs.MidX(ccResNo, 1, 6);
            }
            else if (strTemp == "0" || strTemp == "9")
            {
                strDate = "18" + TrFuncs.MidX(ccResNo, 1, 6);
            }
            else if (TrFuncs.MidX(ccResNo, 1, 1) == "0")
            {
                // For any other digit at position 7, such as 5 to 8, the century follows the
                // year's first digit: a leading 0 gives 20 and anything else gives 19. No date
                // validation is done here.
                strDate = "20" + TrFuncs.MidX(ccResNo, 1, 6);
            }
            else
            {
                strDate = "19" + TrFuncs.MidX(ccResNo, 1, 6);
            }
            return strDate;
		}


        private bool nosukJaJohapGihoCheck(string strNosukKiho)
        {
            // Exact, case-sensitive comparison against a fixed list of seven-character values.
            // Nothing is trimmed, so padded input returns false.
            if (strNosukKiho == "6110000" || 
                strNosukKiho == "6260000" || 
                strNosukKiho == "6270000" || 
                strNosukKiho == "6280000" || 
                strNosukKiho == "6290000" || 
                strNosukKiho == "6300000" || 
                strNosukKiho == "6310000" || 
                strNosukKiho == "6410000" ||
                strNosukKiho == "6420000" ||
                strNosukKiho == "6430000" ||
                strNosukKiho == "6440000" ||
                strNosukKiho == "6450000" ||
                strNosukKiho == "6460000" ||
                strNosukKiho == "6470000" ||
                strNosukKiho == "6480000" ||
                strNosukKiho == "6490000")
            {
                return true;
            }
            return false;
        }

        // 수진자 c레코드 16번부터 들어있는 코드 검색
        // 20050701 부터는 20090101 부터는 치료 요양 사용 코드임
        // 유전자 검사
        // 경구용 항암제
        // 성대내시경 - 20050915부터
        private bool Suag_ChiRyo_1_Find(string CurCode, string strJinStart)
        {
            bool ret;
            // Dates are compared as yyyyMMdd strings over their first eight characters with
            // StrNCmp. Before 20050701 the wider list applies, which also includes N0071, N0072
            // and N0073.
            if (TrFuncs.StrNCmp(strJinStart, "20050701", 8) < 0)
            {
                if (CurCode == "B0001" || CurCode == "MM141" ||
                    CurCode == "NN111" || CurCode == "N0071" ||
                    CurCode == "N0072" || CurCode == "N0073" ||
                    CurCode == "N0045" || CurCode == "N0651" ||
                    CurCode == "N0652" || CurCode == "N0653" ||
                    CurCode == "Q2979" || CurCode == "R4370" ||
                    CurCode == "B2061")
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            else if (CurCode == "B0001" || CurCode == "MM141" ||
                    CurCode == "NN111" || CurCode == "N0045" ||
                    CurCode == "N0651" || CurCode == "N0652" ||
                    CurCode == "N0653" || CurCode == "Q2979" ||
                    CurCode == "R4370" || CurCode == "B2061")
            {
                //2009-01-01 부터는 정상처치/요양 코드에서 B2061 사용할수 없음
                if (TrFuncs.StrNCmp(strJinStart, "20090101", 8) >= 0 && CurCode == "B2061")
                {
                    ret = false;
                }
                else
                {
                    // On or after 20050701 the shorter list, without N0071 to N0073, decides the
                    // result.
                    ret = true;
                }
            }
            else
            {
                ret = false;
            }

            // These overrides run after the list checks and replace their result. HD021 to HD023
            // count here only before 20050915, while Suag_ChiRyo_2_Find accepts them from that
            // date on, so each date sends these codes to exactly one of the two methods.
            if (CurCode == "HD021" || CurCode == "HD022" || CurCode == "HD023")
            {
                if (TrFuncs.StrNCmp(strJinStart, "20050915", 8) < 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }

            // N0071 is accepted only before 20060101, whatever the list gave. Example: N0071 on
            // 20051001 fails the post-20050701 list, then this check sets the result back to true;
            // N0072 on the same date stays false.
            if (CurCode == "N0071")
            {
                if (TrFuncs.StrNCmp(strJinStart, "20060101", 8) < 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        // 수진자 c레코드 40번부터 들어있는 코드 검색
        // 20050915부터는 식도조기암에 대한 없이검사 및 점막 내 치료(EMR) 인정
        private bool Suag_ChiRyo_2_Find(string CurCode, string strJinStart)
        {
            bool ret;
            // MM142, MM143 and Q2260 are accepted on any date.
            if (CurCode == "MM142" || CurCode == "MM143" || CurCode == "Q2260")
            {
                ret = true;
            }
            else
            {
                ret = false;
            }

            // HD021 to HD023 are decided by date alone, which overrides the false set just above.
            if (CurCode == "HD021" || CurCode == "HD022" || CurCode == "HD023")
            {
                if (TrFuncs.StrNCmp(strJinStart, "20050915", 8) >= 0)
                {
                    ret = true;
                }
                else
                {
                    ret = false;
                }
            }
            return ret;
        }

        // 수진자 c코드 중에 레코드 16번부터 들어 있는 코드만 리턴해주는 함수
        // 보험기호이명 오류(OC008)
        // 경구용 항암제
        // 성대내시경
        // 성문연장파를 이용한 분석
        // 유전자 검사
        private bool Suag_ChiRyo_single_Find(string CurCode)
        {
            // A plain membership test with no date condition; any code not listed returns false.
            if (CurCode == "C8020" || 
                CurCode == "C8080" || CurCode == "E6674" || 
                CurCode == "C8090" || CurCode == "C8513" || 
                CurCode == "C8520" || CurCode == "E6671" || 
                CurCode == "E6672" || CurCode == "HA132" || 
                CurCode == "E6660" || CurCode == "E6691" || 
                CurCode == "E6681" || CurCode == "E6670" || 
                CurCode == "F6111" || CurCode == "F6112" || 
                CurCode == "F6121" || CurCode == "F6122" || 
                CurCode == "F6123" || CurCode == "E6690" || 
                CurCode == "E6701" || 
                CurCode == "E6702" || CurCode == "F6124" || 
                CurCode == "FA111" || CurCode == "FA112" || CurCode == "P4571" || 
                CurCode == "N0811" || CurCode == "R4331" ||
                CurCode == "P4551" || CurCode == "P4553" ||
                CurCode == "FY687" || CurCode == "FY688" ||
                CurCode == "Q2193" || CurCode == "Q2198")
            {
                return true;
            }
            return false;
        }

        private bool Suag_ChiRyo_Double_Find(string CurCode)
        {
            // Exact matches plus one range: any string ordered strictly between R4420 and R4429 by
            // String.CompareTo matches. R4421 to R4428 therefore match while the two endpoints do
            // not. The comparison is culture-sensitive and is not limited to five-character codes.
            if (CurCode == "N0812" || CurCode == "O0980" || CurCode == "O1086" ||
                CurCode == "O2034" || CurCode == "O2037" || CurCode == "Q2162" ||
                CurCode == "Q2194" || CurCode == "Q2199" || CurCode == "R3170" ||
                CurCode == "R3235" || CurCode == "R3861" || CurCode == "R3862" ||
                CurCode == "R3892" || CurCode == "R3893" || CurCode == "R3894" ||
                CurCode == "R3896" || CurCode == "R4332" || CurCode == "R4341" ||
                CurCode == "R4342" || CurCode == "R4343" || CurCode == "R4344" ||
                CurCode == "R4345" || CurCode == "R4390" || 
                (CurCode.CompareTo("R4420") > 0 && CurCode.CompareTo("R4429") < 0) ||
                CurCode == "P4552" || CurCode == "R3896" || CurCode == "P4554" ||
                CurCode == "P4572" || CurCode == "E6751" || CurCode == "E6752" ||
                CurCode == "E6755" || CurCode == "E9422" || CurCode == "E9442" ||
                CurCode == "E9446")
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// 원단위에 따른 금액 절삭하기
        /// </summary>
        private long KumAek(long lDate, double dDate)
        {
            long ret;
            // The product is computed as a double, and any positive remainder modulo 10 is
            // subtracted, which truncates to a multiple of 10 and drops fractions. Example: 1234 ×
            // 1.5 = 1851 becomes 1850, and 1851.5 also becomes 1850. A negative product has a
            // non-positive remainder, so it is left as is.
            double lTemp = lDate * dDate;
            if (lTemp % 10 > 0)
            {
                lTemp -= lTemp % 10;
            }
            // Convert.ToInt64 rounds a double to the nearest whole number, with ties going to
            // even.
            ret = Convert.ToInt64(lTemp);
            return ret;
        }

        /// <summary>
        /// TPiece.cs 에서 넘어온 레이아웃에 대한 대체번호에 대한 금액에 10원단위를 절삭하여 반환
        /// </summary>
        private long KumAek(double lDate, double dDate)
        {
            long ret;
            // Same truncation as the long overload; only the first operand's type differs.
            double lTemp = lDate * dDate;
            if (lTemp % 10 > 0)
            {
                lTemp -= lTemp % 10;
            }
            ret = Convert.ToInt64(lTemp);
            return ret;
        }

        /// <summary>
        /// 원단위에 따른 금액 절삭하기
        /// </summary>
        private long KumAek(double lDate, int nRound)
        {
            // nRound is the unit to truncate to, so 100 turns 12345 into 12300. With nRound 0 the
            // remainder is NaN, the test fails, and the value is only rounded by Convert.ToInt64.
            if (lDate % nRound > 0)
            {
                lDate -= lDate % nRound;
            }
            long ret = Convert.ToInt64(lDate);
            return ret;
        }

        private long KumAekUp(double lDate, int nRound)
        {
            // Rounds up instead of down: a positive remainder is topped up to the next multiple.
            // Example: 1851 with nRound 10 becomes 1851 + (10 - 1) = 1860, and exact multiples
            // stay unchanged.
            if (lDate % nRound > 0)
            {
                lDate += nRound - lDate % nRound;
            }
            long ret = Convert.ToInt64(lDate);
            return ret;
        }

        private long KumAek(double lDate, string nRound)
        {
            // The unit is parsed from text by TrFuncs.StrToInt on each use. A unit of 0 leaves
            // lDate untouched apart from the final rounding, as in the int overload.
            if (lDate % TrFuncs.StrToInt(nRound) > 0)
            {
                lDate -= lDate % TrFuncs.StrToInt(nRound);
            }
            long ret = Convert.ToInt64(lDate);
            return ret;
        }

        /// <summary>
        /// TPiece.cs 에서 넘어온 항목에 대한 대체번호에 대한 금액에 입력된 원단위대로 절삭하여 반환
        /// </summary>
        private long KumAek(double lDate, double dDate, int nRound)
        {
            long ret;
            // Multiplies first, then truncates the product to a multiple of nRound. Example: 3333
            // × 0.3 = 999.9 with nRound 10 gives 990.
            double lTemp = lDate * dDate;
            if (lTemp % nRound > 0)
            {
                lTemp -= lTemp % nRound;
            }
            ret = Convert.ToInt64(lTemp);
            return ret;
        }


        private bool Boho_Exception(string sCode, string sHang)
        {
            // Starts as true, and only the code list below turns it false.
            bool ret = true;

            // A hang value of V, after trimming, returns true before the code list is checked, so
            // even listed codes pass in that case. sHang must not be null.
            if (sHang.Trim() == "V")
            {
                ret = true;
            }
            else if (sCode == "A27852691" ||
                    sCode == "A09351861" ||
                    sCode == "A60656741" ||
                    sCode == "A50752421" ||
                    sCode == "A01306441" ||
                    sCode == "A22651501" ||
                    sCode == "A10703471" ||
                    sCode == "A15651920" ||
                    sCode == "A05730321" ||
                    sCode == "A63200131" ||
                    sCode == "A15601011" ||
                    sCode == "A15601012" ||
                    sCode == "A09351841" ||
                    sCode == "A30650911" ||
                    sCode == "A13852051" ||
                    sCode == "A09351842" ||
                    sCode == "A13852052" ||
                    sCode == "A05752841" ||
                    sCode == "A26451021" ||
                    sCode == "A22651911" ||
                    sCode == "A01352591" ||
                    sCode == "A05652005" ||
                    sCode == "A04303991" ||
                    sCode == "A10950571" ||
                    sCode == "A35552241" ||
                    sCode == "E00680191" ||
                    sCode == "A35501681" ||
                    sCode == "W25490031" ||
                    sCode == "A26451001" ||
                    sCode == "A10950631" ||
                    sCode == "A27852521" ||
                    sCode == "W25490011" ||
                    sCode == "A35502571" ||
                    sCode == "E00680121" ||
                    sCode == "A10703271" ||
                    sCode == "A03404371" ||
                    sCode == "A04203691" ||
                    sCode == "A15603251" ||
                    sCode == "A13852091" ||
                    sCode == "A10901231" ||
                    sCode == "A16254591" ||
                    sCode == "A02304061" ||
                    sCode == "A02303811" ||
                    sCode == "A09350841" ||
                    sCode == "A35552261" ||
                    sCode == "A20752451" ||
                    sCode == "A50752221" ||
                    sCode == "A00353251" ||
                    sCode == "A21453461" ||
                    sCode == "A05705091" ||
                    sCode == "A03451241" ||
                    sCode == "A26451381" ||
                    sCode == "A02304021" ||
                    sCode == "A04203961" ||
                    sCode == "A10850381" ||
                    sCode == "A04203781" ||
                    sCode == "A15651771" ||
                    sCode == "A10901211" ||
                    sCode == "A35552262" ||
                    sCode == "A26451141" ||
                    sCode == "A05653001" ||
                    sCode == "A22651921" ||
                    sCode == "A04204081" ||
                    sCode == "A18901541")
            {
                // An exact match against one of the listed nine-character codes yields false.
                ret = false;
            }
            return ret;
        }

        private bool Boho_Jagyuk_BoninCode_Find(string sCode)
        {
            // Exact match on M001 through M016 and B001 through B009; anything else, including
            // lowercase or padded forms, returns false.
            if (sCode == "M001" || sCode == "M002" || sCode == "M003" || sCode == "M004" ||
                sCode == "M005" || sCode == "M006" || sCode == "M007" || sCode == "M008" ||
                sCode == "M009" || sCode == "M010" || sCode == "M011" || sCode == "M012" ||
                sCode == "M013" || sCode == "M014" || sCode == "M015" || sCode == "M016" ||
                sCode == "B001" || sCode == "B002" || sCode == "B003" || sCode == "B004" ||
                sCode == "B005" || sCode == "B006" || sCode == "B007" || sCode == "B008" ||
                sCode == "B009")
            {
                return true;
            }
            return false;
        }
    }

}
