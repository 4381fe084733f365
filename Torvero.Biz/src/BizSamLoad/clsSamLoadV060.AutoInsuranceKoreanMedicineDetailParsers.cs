/*
 * Parses fixed-width claim text lines for Korean-medicine outpatient statements into detail and
 * special-note records, and builds a 31-day activity string for a month. Each parser checks a
 * line's 5-character statement serial against the one the caller is working on. On a mismatch it
 * records nothing and reports that through a ref flag, so the caller can keep that line for the
 * next statement. On a match it fills a record, derives a numeric serial and appends the record to
 * the matching list in the clsLayout. SetCalendar turns GC_MONTH rows into a Y/N string with one
 * letter per day, using Access or SQL Server syntax depending on loginInfo.strProduct.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data;

using Torvero;
using System.Text.RegularExpressions;

namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        /// <summary>
        /// 한방외래보험용 명세서생성(진료내역부분, 일반항목)
        /// 보건복지부 2010년 기준
        /// </summary>
        /// <param name="sLineList"></param>
        /// <returns></returns>
        public bool setMyungStdJaboHanbangJinryo(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine3)
        {
            // Stays false until the record has been appended, so any exception caught below yields
            // false.
            bool setDumpOutput = false;

            try
            {
                string mSouceData = sLineList;

                #region 명세서 길이 체크
                // Only two widths are expected: 81 for a covered-care line and 129 for a line that
                // also carries in-house codes.
                int msouceDataLen = TrFuncs.LenX(sLineList);
                switch (msouceDataLen)
                {
                    case 81:    //급여 진료내역
                        break;
                    case 129:   //보호자부담 진료내역
                        break;
                    // An unexpected width is rejected only when loginInfo.blLocal is set;
                    // otherwise parsing goes on, and MidX reads whatever columns the line has.
                    default:
                        if (loginInfo.blLocal)
                        {
                            // The message carries the statement serial from columns 11-15 and is
                            // shown by the catch block below, which turns it into a false return.
                            throw new Exception("진료내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(mSouceData, 11, 5));
                        }
                        break;
                }
                #endregion

                clsZJin ccc = new clsZJin();

                #region 진료내역 부분 읽기
                // MidX takes a 1-based start column and a width, as the positions show: 1-10 claim
                // number, 11-15 serial, 16-17 section, 18-19 item, 20-23 line number.
                ccc.cChungnum = TrFuncs.MidX(mSouceData, 1, 10); //청구번호
                // Trimming and then padding on the left to 5 characters turns "  123" into
                // "00123", so sSerial must be passed in the same zero-padded 5-character form to
                // match.
                ccc.cIlyun = TrFuncs.MidX(mSouceData, 11, 5).Trim().PadLeft(5, '0');//명세서일련번호
                // A different serial means the line belongs to another statement. readNewLine3 is
                // set false so the caller can tell the line was not used, and returning true keeps
                // this from counting as an error.
                if (ccc.cIlyun != sSerial)
                {
                    readNewLine3 = false;
                    return true;
                }
                readNewLine3 = true;
                // The fields are read by column position rather than in order; the line number
                // sits at 20-23, after the section and item codes at 16-19.
                ccc.nLine = TrFuncs.StrToInt(TrFuncs.MidX(mSouceData, 20, 4), true);    //진료내역 일련번호
                ccc.cHang = TrFuncs.MidX(mSouceData, 16, 2);                            //구분항 항번호
                ccc.cMok = TrFuncs.MidX(mSouceData, 18, 2);                             //구분목 목번호
                ccc.cGubun = TrFuncs.MidX(mSouceData, 24, 1);                           //항목 구분기호
                ccc.cCode = TrFuncs.MidX(mSouceData, 25, 9);                            //급여(비급여) 항목코드
                // The 8-character and 2-character fields are joined into one 10-character string
                // before conversion, with 8 passed to StrToDouble; the daily dose below is built
                // the same way from 5 and 2 characters, with 5 passed.
                ccc.mCost = TrFuncs.StrToDouble(TrFuncs.MidX(mSouceData, 34, 8) + TrFuncs.MidX(mSouceData, 42, 2), 8, true);   //금액
                ccc.nIltu = TrFuncs.StrToDouble(TrFuncs.MidX(mSouceData, 44, 5) + TrFuncs.MidX(mSouceData, 49, 2), 5, true);   //일투
                ccc.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(mSouceData, 51, 3), true);                                   //총투
                // The total amount is a 10-digit whole number at 54-63, read as a long rather than
                // a double.
                ccc.mAmount = TrFuncs.StrToLong(TrFuncs.MidX(mSouceData, 54, 10), true);//총금액
                ccc.cPlusMinus = TrFuncs.MidX(mSouceData, 64, 10);                      //가감율
                ccc.cdChangeday = TrFuncs.MidX(mSouceData, 74, 8);                      //변경된 항목의 진료일
                // Only 129-character lines hold the in-house columns 82-126; on 81-character lines
                // these fields keep the values set by clsZJin's constructor. Columns 95-98 are
                // never read.
                if (TrFuncs.LenX(mSouceData) == 129) //보호자한테
                {
                    ccc.cJH = TrFuncs.MidX(mSouceData, 94, 1); //제형(투약)
                    ccc.cHosGubun = TrFuncs.MidX(mSouceData, 82, 2); //원내구분기호
                    ccc.cHosCode = TrFuncs.MidX(mSouceData, 84, 10); //원내코드
                    ccc.cKwamok = TrFuncs.MidX(mSouceData, 99, 2);   //원내과목
                    ccc.cHosKwamok = TrFuncs.MidX(mSouceData, 101, 3); //원내과목
                    ccc.cHosGroupKwamok = TrFuncs.MidX(mSouceData, 104, 3); //원내과목
                    ccc.cHosDoctor = TrFuncs.MidX(mSouceData, 107, 10); //원내의사
                    ccc.cHosDoctor2 = TrFuncs.MidX(mSouceData, 117, 10); //원내의사
                }
                // This override runs after the 129-column block, so it replaces any in-house
                // division, code and department read there with the claim's own division and code
                // and the department of cZMyung. The two doctor fields are not touched.
                if (TrPublic.loginInfo.bSam)//심평수검체
                {
                    ccc.cHosGubun = ccc.cGubun; //원내구분기호
                    ccc.cHosCode = ccc.cCode; //원내코드
                    ccc.cKwamok = cZMyung.cKwamok;
                    ccc.cHosKwamok = cZMyung.cKwamok; //원내과목
                    ccc.cHosGroupKwamok = cZMyung.cKwamok; //원내과목
                }
                #endregion

                //명세서 등록번호(lcIlyun) 수정
                string ilyun = string.Empty;
                // Serials whose first character is a letter are turned into numbers by replacing
                // that letter with its character code minus 55, so 'A' becomes 10 and 'B' becomes
                // 11. Digits sort below 'A' and are left as they are.
                if (ccc.cIlyun[0] >= 'A')
                {
                    // The int subtraction runs first and the + then joins it to the string, so
                    // "A1234" gives "10" + "1234" = "101234". cIlyun is always 5 characters here
                    // because of the PadLeft above.
                    ilyun = Convert.ToInt32(ccc.cIlyun[0]) - 55 + ccc.cIlyun.Substring(1, 4);
                }
                else
                {
                    ilyun = ccc.cIlyun;
                }
                // "00123" parses to 123 and "101234" to 101234.
                ccc.lcIlyun = TrFuncs.StrToLong(ilyun, true);

                // Records are appended in the order the lines are read, so the list follows the
                // file order.
                cSL.cZJinList.Add(ccc);

                setDumpOutput = true;
            }
            catch (System.Exception err)
            {
                // Exceptions are not rethrown. The message is shown in a dialog through
                // TrFuncs.btnOk, and the caller learns of the failure only from the false return.
                TrFuncs.btnOk(err.Message, "확인");
                setDumpOutput = false;
            }
            return setDumpOutput;
        }
        /// <summary>
        /// 한방외래보험용 명세서생성(특정내역부분, 비급여)
        /// 보건복지부 2010년 기준
        /// </summary>
        /// <param name="sLineList"></param>
        public bool setMyungStdJaboHanbangSpecial(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine4)
        {
            // Stays false until the special record has been appended, so any exception caught
            // below yields false.
            bool setDumpOutput = false;

            try
            {
                // Unlike the detail parser, this one does no length check before reading columns.
                string mSouceData = sLineList;
                clsZSpecial ccc = new clsZSpecial();
                #region 특정내역 부분 읽기
                ccc.cChungnum = TrFuncs.MidX(mSouceData, 1, 10); //청구번호
                // Uses the same trim and zero-pad rule as the detail parser, so sSerial must be in
                // zero-padded 5-character form.
                ccc.cIlyun = TrFuncs.MidX(mSouceData, 11, 5).Trim().PadLeft(5, '0');//명세서일련번호
                // A line for another statement is left unrecorded, with readNewLine4 set false and
                // true returned, just as the detail parser does with readNewLine3.
                if (ccc.cIlyun != sSerial)
                {
                    readNewLine4 = false;
                    return true;
                }
                readNewLine4 = true;
                // Column layout: 16 category, 17-20 line number, 21-25 code, then up to 700
                // characters of free text from column 26.
                ccc.cDanwi = TrFuncs.MidX(mSouceData, 16, 1);                               //항목분류
                ccc.nLine = TrFuncs.StrToInt(TrFuncs.MidX(mSouceData, 17, 4), true);        //특정내역 일련번호
                ccc.cCode = TrFuncs.MidX(mSouceData, 21, 5);                                //코드
                ccc.vcSpecial = TrFuncs.MidX(mSouceData, 26, 700);                          //내용
                // nIndexNum counts special lines within one statement and depends on lines for the
                // same statement arriving next to each other. Three lines for "00012" get 1, 2, 3,
                // and the next line for "00013" starts again at 1.
                if (cSL.cZSpecialList.Count == 0)
                {
                    ccc.nIndexNum = 1;
                }
                else if (cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].cIlyun == ccc.cIlyun)
                {
                    ccc.nIndexNum = cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].nIndexNum + 1;
                }
                else
                {
                    ccc.nIndexNum = 1;
                }

                //차트번호가 명세서상에 없을경우, MX999에서 찾아서 넣어주면 됨
                if (cSL.cZChung.bMx999IsChart && ccc.cCode == "MX999" && cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart.Trim() == "")
                {
                    // When the claim header has bMx999IsChart set, a special line coded MX999
                    // supplies the chart number (first 10 characters of its text) to the latest
                    // statement, but only if that statement's chart is blank. This expects
                    // cZMyungList to hold at least one statement once the first two conditions are
                    // true.
                    cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart = TrFuncs.MidX(ccc.vcSpecial, 1, 10);
                }
                #endregion
                //명세서 등록번호(lcIlyun) 수정
                string ilyun = string.Empty;
                // Same letter-to-number serial conversion as in the detail parser: 'A' becomes 10,
                // so "A1234" yields 101234.
                if (ccc.cIlyun[0] >= 'A')
                {
                    ilyun = Convert.ToInt32(ccc.cIlyun[0]) - 55 + ccc.cIlyun.Substring(1, 4);
                }
                else
                {
                    ilyun = ccc.cIlyun;
                }
                ccc.lcIlyun = TrFuncs.StrToLong(ilyun, true);

                // The record is appended after nIndexNum was computed from the list's last entry,
                // so the next line for the same statement counts on from this one.
                cSL.cZSpecialList.Add(ccc);

                setDumpOutput = true;
            }
            catch (System.Exception err)
            {
                // Errors are shown in a dialog rather than rethrown, and the method returns false.
                TrFuncs.btnOk(err.Message, "확인");
                setDumpOutput = false;
            }
            return setDumpOutput;
        }
        /// <summary>
        /// 한방 명세서일자 표시
        /// </summary>
        /// <param name="sYYMM"></param>
        public string SetCalendar(string sYYMM)
        {
            // Returns a 31-character string in which position n is 'Y' if day n of month sYYMM has
            // activity in GC_MONTH and 'N' otherwise.
            string strSql;
            // sYYMM is placed straight into the SQL text, so single quotes are doubled first; a
            // null becomes an empty string.
            string sYYMMSafe = (sYYMM ?? string.Empty).Replace("'", "''");

            // Product "M" gets Access/Jet syntax (Switch, MID, True); every other product gets SQL
            // Server syntax (CASE, substring, cast, LIKE).
            if (loginInfo.strProduct == "M")
            {
                // The inner query spreads each row's cType into the column for its day, taken from
                // characters 7-8 of cdDate, and puts 0 in the other 30 columns. The outer query
                // sums each column and maps 0 to 'N' and anything else to 'Y', then joins the 31
                // letters with +. A row whose cdDate ends in "05" with cType 1 makes position 5
                // 'Y'.
                strSql = " SELECT a.yymm," +
                                " Switch(Sum(a.[1일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[2일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[3일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[4일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[5일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[6일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[7일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[8일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[9일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[10일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[11일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[12일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[13일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[14일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[15일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[16일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[17일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[18일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[19일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[20일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[21일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[22일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[23일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[24일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[25일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[26일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[27일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[28일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[29일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[30일])=0,'N',True,'Y') " +
                                " + Switch(Sum(a.[31일])=0,'N',True,'Y') " +
                                " FROM (select '" + sYYMMSafe + "' as yymm " +
                                        " ,SWITCH(MID(cdDate,7,2) = '01', cType, TRUE, 0) AS [1일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '02', cType, TRUE, 0) AS [2일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '03', cType, TRUE, 0) AS [3일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '04', cType, TRUE, 0) AS [4일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '05', cType, TRUE, 0) AS [5일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '06', cType, TRUE, 0) AS [6일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '07', cType, TRUE, 0) AS [7일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '08', cType, TRUE, 0) AS [8일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '09', cType, TRUE, 0) AS [9일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '10', cType, TRUE, 0) AS [10일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '11', cType, TRUE, 0) AS [11일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '12', cType, TRUE, 0) AS [12일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '13', cType, TRUE, 0) AS [13일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '14', cType, TRUE, 0) AS [14일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '15', cType, TRUE, 0) AS [15일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '16', cType, TRUE, 0) AS [16일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '17', cType, TRUE, 0) AS [17일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '18', cType, TRUE, 0) AS [18일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '19', cType, TRUE, 0) AS [19일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '20', cType, TRUE, 0) AS [20일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '21', cType, TRUE, 0) AS [21일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '22', cType, TRUE, 0) AS [22일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '23', cType, TRUE, 0) AS [23일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '24', cType, TRUE, 0) AS [24일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '25', cType, TRUE, 0) AS [25일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '26', cType, TRUE, 0) AS [26일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '27', cType, TRUE, 0) AS [27일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '28', cType, TRUE, 0) AS [28일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '29', cType, TRUE, 0) AS [29일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '30', cType, TRUE, 0) AS [30일] " +
                                        " ,SWITCH(MID(cdDate,7,2) = '31', cType, TRUE, 0) AS [31일] " +
                                        " FROM GC_MONTH " +
                                        " WHERE MID(cdDate, 1, 6) = " +
                                        " '" + sYYMMSafe + "'" +
                                      " ) AS A" +
                                      " Group by a.yymm";
            }
            else
            {
                // Same pivot as the Access branch. cType is cast to tinyint before summing, and
                // the month filter is a prefix LIKE on cdDate rather than a MID comparison.
                strSql = " select A.yymm,                                                                           " +
                                " case when sum(A.[1일]) = 0 then 'N' else 'Y' end                                  " +
                                " + case when sum(A.[2일]) = 0 then 'N' else 'Y' end                                " +
                                " + case when sum(A.[3일]) = 0 then 'N' else 'Y' end                                " +
                                " + case when sum(A.[4일]) = 0 then 'N' else 'Y' end                                " +
                                " + case when sum(A.[5일]) = 0 then 'N' else 'Y' end                                " +
                                " + case when sum(A.[6일]) = 0 then 'N' else 'Y' end                                " +
                                " + case when sum(A.[7일]) = 0 then 'N' else 'Y' end                                " +
                                " + case when sum(A.[8일]) = 0 then 'N' else 'Y' end                                " +
                                " + case when sum(A.[9일]) = 0 then 'N' else 'Y' end                                " +
                                " + case when sum(A.[10일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[11일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[12일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[13일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[14일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[15일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[16일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[17일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[18일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[19일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[20일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[21일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[22일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[23일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[24일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[25일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[26일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[27일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[28일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[29일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[30일]) = 0 then 'N' else 'Y' end                               " +
                                " + case when sum(A.[31일]) = 0 then 'N' else 'Y' end                               " +
                                " from (select '" + sYYMMSafe + "' as yymm" +    //전체 31개의 필드이니 31개를 연결
                                          " ,[1일] = case when substring(cdDate,7,2) = '01' then cast(cType as tinyint) else 0 end" +
                                          " ,[2일] = case when substring(cdDate,7,2) = '02' then cast(cType as tinyint) else 0 end" +
                                          " ,[3일] = case when substring(cdDate,7,2) = '03' then cast(cType as tinyint) else 0 end" +
                                          " ,[4일] = case when substring(cdDate,7,2) = '04' then cast(cType as tinyint) else 0 end" +
                                          " ,[5일] = case when substring(cdDate,7,2) = '05' then cast(cType as tinyint) else 0 end" +
                                          " ,[6일] = case when substring(cdDate,7,2) = '06' then cast(cType as tinyint) else 0 end" +
                                          " ,[7일] = case when substring(cdDate,7,2) = '07' then cast(cType as tinyint) else 0 end" +
                                          " ,[8일] = case when substring(cdDate,7,2) = '08' then cast(cType as tinyint) else 0 end" +
                                          " ,[9일] = case when substring(cdDate,7,2) = '09' then cast(cType as tinyint) else 0 end" +
                                          " ,[10일] = case when substring(cdDate,7,2) = '10' then cast(cType as tinyint) else 0 end" +
                                          " ,[11일] = case when substring(cdDate,7,2) = '11' then cast(cType as tinyint) else 0 end" +
                                          " ,[12일] = case when substring(cdDate,7,2) = '12' then cast(cType as tinyint) else 0 end" +
                                          " ,[13일] = case when substring(cdDate,7,2) = '13' then cast(cType as tinyint) else 0 end" +
                                          " ,[14일] = case when substring(cdDate,7,2) = '14' then cast(cType as tinyint) else 0 end" +
                                          " ,[15일] = case when substring(cdDate,7,2) = '15' then cast(cType as tinyint) else 0 end" +
                                          " ,[16일] = case when substring(cdDate,7,2) = '16' then cast(cType as tinyint) else 0 end" +
                                          " ,[17일] = case when substring(cdDate,7,2) = '17' then cast(cType as tinyint) else 0 end" +
                                          " ,[18일] = case when substring(cdDate,7,2) = '18' then cast(cType as tinyint) else 0 end" +
                                          " ,[19일] = case when substring(cdDate,7,2) = '19' then cast(cType as tinyint) else 0 end" +
                                          " ,[20일] = case when substring(cdDate,7,2) = '20' then cast(cType as tinyint) else 0 end" +
                                          " ,[21일] = case when substring(cdDate,7,2) = '21' then cast(cType as tinyint) else 0 end" +
                                          " ,[22일] = case when substring(cdDate,7,2) = '22' then cast(cType as tinyint) else 0 end" +
                                          " ,[23일] = case when substring(cdDate,7,2) = '23' then cast(cType as tinyint) else 0 end" +
                                          " ,[24일] = case when substring(cdDate,7,2) = '24' then cast(cType as tinyint) else 0 end" +
                                          " ,[25일] = case when substring(cdDate,7,2) = '25' then cast(cType as tinyint) else 0 end" +
                                          " ,[26일] = case when substring(cdDate,7,2) = '26' then cast(cType as tinyint) else 0 end" +
                                          " ,[27일] = case when substring(cdDate,7,2) = '27' then cast(cType as tinyint) else 0 end" +
                                          " ,[28일] = case when substring(cdDate,7,2) = '28' then cast(cType as tinyint) else 0 end" +
                                          " ,[29일] = case when substring(cdDate,7,2) = '29' then cast(cType as tinyint) else 0 end" +
                                          " ,[30일] = case when substring(cdDate,7,2) = '30' then cast(cType as tinyint) else 0 end" +
                                          " ,[31일] = case when substring(cdDate,7,2) = '31' then cast(cType as tinyint) else 0 end" +
                                      " from gc_month" +
                                      " where cdDate like '" + sYYMMSafe + "%') A" +
                                " group by A.yymm";
            }
            // Runs the query for the current product through the class's GetCmdTable, using dbMain
            // and oConn.
            DataTable dt = GetCmdTable(strSql, loginInfo.strProduct, dbMain, oConn);
            // Column 1 is the joined day string and column 0 is yymm. When no GC_MONTH rows match,
            // GROUP BY returns no row, so the result is 31 'N's, the same as a month with no
            // activity.
            if (dt != null && dt.Rows.Count > 0)
                return dt.Rows[0][1].ToString();
            else
                return "NNNNNNNNNNNNNNNNNNNNNNNNNNNNNNN";
        }
    }
}
