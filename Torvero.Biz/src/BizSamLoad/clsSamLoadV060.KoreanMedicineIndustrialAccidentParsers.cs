/*
 * Reads fixed-width claim records into the shared clsLayout. A header line fills cSL.cZChung, and
 * each statement's general, diagnosis, treatment, prescription, nursing and special lines become
 * objects appended to the matching cSL lists. The header has to be parsed first, because later
 * parsers branch on cZChung.nGubun, cVersion and bMx999IsChart. A statement's general line must
 * come before its detail lines: it stores the new statement in the class-level cZMyung, which the
 * diagnosis and prescription parsers then update in place. The serial-aware parsers report through
 * a ref flag whether a line belonged to the expected statement, and every method turns an
 * exception into a message box and a false result.
 */
using System;
using System.Windows.Forms;

namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        #region Private Method

        /// <summary>
        /// Parses one special-note line of the 060 layout and appends it to cSL.cZSpecialList.
        /// Unlike setMyungStdSanjaeSpecial, it has no length check and only one layout, and it
        /// turns a letter-prefixed serial into a wider numeric index. It returns true both when the
        /// row is stored and when the row belongs to another serial.
        /// </summary>
        private bool setMyungStd060HanbangSpecial(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine4)
        {
            string sData = sLineList;
            string sIlyun = string.Empty;


            try
            {
                sData = sLineList;
                clsZSpecial cZSpecial = new clsZSpecial();
                cZSpecial.cChungnum = TrFuncs.MidX(sData, 1, 10);                              // 레이아웃 1변경
                // Trimming and left-padding to five characters make " 12" compare equal to an
                // expected "00012". An empty field becomes "00000", so the first-character test
                // below always has a character to read.
                cZSpecial.cIlyun = TrFuncs.MidX(sData, 11, 5).Trim().PadLeft(5, '0');          // 레이아웃 2변경
                // A row whose serial differs from the expected one is not stored. The flag is
                // cleared and true is returned, so a mismatch is reported through the flag and not
                // as a failure.
                if (cZSpecial.cIlyun != sSerial)
                {
                    readNewLine4 = false;
                    return true;
                }
                else
                {
                    readNewLine4 = true;
                }
                // A leading letter extends the serial past five digits. The character code minus
                // 55 maps 'A' (65) to 10, 'B' to 11, and so on.
                if (cZSpecial.cIlyun[0] >= 'A')
                {
                    // The int result is concatenated as text with characters 2 to 5. For example,
                    // "A1234" gives "10" + "1234" = "101234", which StrToLong then turns into
                    // lcIlyun.
                    sIlyun = Convert.ToInt32(cZSpecial.cIlyun[0]) - 55 + TrFuncs.MidX(cZSpecial.cIlyun, 2, 4);
                }
                else
                {
                    sIlyun = cZSpecial.cIlyun;
                }
                cZSpecial.lcIlyun = TrFuncs.StrToLong(sIlyun, true);
                cZSpecial.cDanwi = TrFuncs.MidX(sData, 16, 1);
                // The line number comes from the record itself, separate from the running count
                // kept in nIndexNum.
                cZSpecial.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sData, 17, 4), true);          // 레이아웃 3변경
                cZSpecial.cCode = TrFuncs.MidX(sData, 21, 5);
                // The special text occupies positions 26 to 725.
                cZSpecial.vcSpecial = TrFuncs.MidX(sData, 26, 700);
                // nIndexNum counts rows per serial. The first row in the list, or the first row of
                // a new serial, gets 1; each further row with the same serial as the last stored
                // row gets the previous value plus one. For example, three rows of 00012 get 1, 2,
                // 3.
                if (cSL.cZSpecialList.Count == 0)
                {
                    cZSpecial.nIndexNum = 1;
                }
                else if (cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].cIlyun == cZSpecial.cIlyun)
                {
                    cZSpecial.nIndexNum = cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].nIndexNum + 1;
                }
                else
                {
                    cZSpecial.nIndexNum = 1;
                }
                // When the header enables bMx999IsChart and the row code is MX999, the first ten
                // characters of the special text become the latest statement's chart number, but
                // only while that chart is still blank. The list access relies on cZMyungList
                // already holding the statement, and the && order means the list is touched only
                // after the flag and code match.
                if (cSL.cZChung.bMx999IsChart && cZSpecial.cCode == "MX999" && cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart.Trim() == "")
                {
                    cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart = TrFuncs.MidX(cZSpecial.vcSpecial, 1, 10);
                }
                cSL.cZSpecialList.Add(cZSpecial);                                               //레이아웃 5변경
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including an index outside a list, is shown in a message box, and
                // the row is reported as failed.
                TrFuncs.btnOk(ex.Message, "확인");
                return false;
            }
        }

        /// <summary>
        /// Parses the claim header line into cSL.cZChung and derives cJinGu, nGubun, cIpGubun and
        /// cBohum from its day counts and amounts. After a message, it returns false when the
        /// version or the line length is not accepted.
        /// </summary>
        private Boolean SetChungSanjae(String sLine, clsLayout cSL)
        {
            Boolean bFunc = false;

            try
            {
                string sData = sLine;

                // StrNCmp compares the first three characters as text against "070", so "070" and
                // "071" pass and "069" is rejected.
                if (TrFuncs.StrNCmp(TrFuncs.MidX(sData, 1, 3), "070", 3) >= 0)
                {
                    // 216 is the fixed part alone. 1966 adds the 1750-character memo (217 + 1750 −
                    // 1 = 1966). 1977 to 1979 also carry a one- to three-character cChasu that
                    // starts at position 1977.
                    if (TrFuncs.LenX(sData) == 216 || TrFuncs.LenX(sData) == 1966 || TrFuncs.LenX(sData) == 1977 || TrFuncs.LenX(sData) == 1978 || TrFuncs.LenX(sData) == 1979)
                    {
                        //SIL_CHUGNUM a10 청구번호 :: 레이아웃 1번 ':'포함시 10byte
                        cSL.cZChung.cChungnum = TrFuncs.MidX(sData, 7, 10);
                        //SIL_SAMKIHO a7  요양기관번호
                        cSL.cZChung.cSamkiho = TrFuncs.MidX(sData, 21, 7);
                        //SIL_TUYAKV a3  투약용 버젼
                        cSL.cZChung.cVersion = TrFuncs.MidX(sData, 1, 3);
                        //SIL_TUSAKV a3  투액용 버젼
                        cSL.cZChung.cMversion = TrFuncs.MidX(sData, 4, 3);
                        //SIL_SUSIK a4  전송형식
                        cSL.cZChung.cSusik = TrFuncs.MidX(sData, 17, 4);
                        //SIL_RECEIVE a1  잠정,완전,보완
                        cSL.cZChung.cReceive = TrFuncs.MidX(sData, 28, 1);
                        //SIL_GUBUN  청구구분(1.건강보험, 2.자동차보험, 3.의료급여, 4.일본국민건강보험, 5.일반(비급여), 6.보호, 7.산재) :: 레이아웃 1번 ':'포함시 9byte
                        cSL.cZChung.cGubun = TrFuncs.MidX(sData, 29, 1);
                        //SIL_CHUGGUBUN 1  청구구분(1.신규, 2.수정(삭제), 3.증가, 4.재청구
                        cSL.cZChung.cChungGubun = TrFuncs.MidX(sData, 30, 1);
                        //SIL_JINYYMM a6  진료년월
                        cSL.cZChung.cJinyymm = TrFuncs.MidX(sData, 31, 6);
                        //SIL_CHUGDAY a8  청구일
                        cSL.cZChung.cdChungday = TrFuncs.MidX(sData, 37, 8);
                        //SIL_IPJIN1  입원구분(1.정상, 2.재원, 3.전원, 4.사망)
                        cSL.cZChung.cIpJinGu = TrFuncs.MidX(sData, 45, 1);
                        //SIL_IPGUN1  입원사용일수
                        cSL.cZChung.nIpGunsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 46, 6), true);
                        //SIL_IPCHUNG1  입원원내역
                        cSL.cZChung.nIpChung = TrFuncs.StrToLong(TrFuncs.MidX(sData, 52, 12), true);
                        //SIL_WEJIN1  외래구분(1.정상, 2.재원, 3.전원, 4.사망)
                        cSL.cZChung.cWeJinGu = TrFuncs.MidX(sData, 64, 1);
                        //SIL_WEGUN1  외래사용일수
                        cSL.cZChung.nWeGunsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 65, 6), true);
                        //SIL_WECHUNG1  외래원내역
                        cSL.cZChung.nWeChung = TrFuncs.StrToLong(TrFuncs.MidX(sData, 71, 12), true);
                        //SIL_IPJIN2  입원구분(1.정상, 2.재원, 3.전원, 4.사망)
                        cSL.cZChung.cIpCJinGu = TrFuncs.MidX(sData, 83, 1);
                        //SIL_IPGUN2  입원사용일수
                        cSL.cZChung.nIpCGunsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 84, 6), true);
                        //SIL_IPCHUNG2  입원원내역
                        cSL.cZChung.nIpCChung = TrFuncs.StrToLong(TrFuncs.MidX(sData, 90, 12), true);
                        //SIL_WEJIN2  외래구분(1.정상, 2.재원, 3.전원, 4.사망)
                        cSL.cZChung.cWeCJinGu = TrFuncs.MidX(sData, 102, 1);
                        //SIL_WEGUN2  외래사용일수
                        cSL.cZChung.nWeCGunsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 103, 6), true);
                        //SIL_WECHUNG2  외래원내역
                        cSL.cZChung.nWeCChung = TrFuncs.StrToLong(TrFuncs.MidX(sData, 109, 12), true);
                        //SIL_IPJIN3  입원구분(1.정상, 2.재원, 3.전원, 4.사망)
                        cSL.cZChung.cIpHJinGu = TrFuncs.MidX(sData, 121, 1);
                        //SIL_IPGUN3  입원사용일수
                        cSL.cZChung.nIpHGunsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 122, 6), true);
                        //SIL_IPCHUNG3  입원원내역
                        cSL.cZChung.nIpHChung = TrFuncs.StrToLong(TrFuncs.MidX(sData, 128, 12), true);
                        //SIL_WEJIN3  외래구분(1.정상, 2.재원, 3.전원, 4.사망)
                        cSL.cZChung.cWeHJinGu = TrFuncs.MidX(sData, 140, 1);
                        //SIL_WEGUN3  외래사용일수
                        cSL.cZChung.nWeHGunsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 141, 6), true);
                        //SIL_WECHUNG3  외래원내역
                        cSL.cZChung.nWeHChung = TrFuncs.StrToLong(TrFuncs.MidX(sData, 147, 12), true);
                        //SIL_CHUGTOGUN  총진료일수 
                        cSL.cZChung.nGunsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 159, 6), true);
                        //SIL_CHUGTOCHUNG  총진료비의료급여비용청구액
                        cSL.cZChung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(sData, 165, 12), true);
                        //SIL_MEMO13  회송
                        cSL.cZChung.cChungName = TrFuncs.MidX(sData, 177, 20);
                        //SIL_MEMO14  회송기관명
                        cSL.cZChung.cJobName = TrFuncs.MidX(sData, 197, 20);
                        //SIL_MEMO  메모
                        cSL.cZChung.vcMemo = TrFuncs.MidX(sData, 217, 1750).Trim();
                        //SIL_YKIHO  요양기관기호 #
                        cSL.cZChung.cYkiho = TrPublic.loginInfo.cYkiho;
                        // The line length decides how many characters of cChasu are read. Lines
                        // without that tail get "1".
                        if (TrFuncs.LenX(sData) == 1977)
                        {
                            cSL.cZChung.cChasu = TrFuncs.MidX(sData, 1977, 1);
                        }
                        else if (TrFuncs.LenX(sData) == 1978)
                        {
                            cSL.cZChung.cChasu = TrFuncs.MidX(sData, 1977, 2);
                        }
                        else if (TrFuncs.LenX(sData) == 1979)
                        {
                            cSL.cZChung.cChasu = TrFuncs.MidX(sData, 1977, 3);
                        }
                        else
                        {
                            cSL.cZChung.cChasu = "1";
                        }

                        //--- 입원이면..
                        if (cSL.cZChung.nIpHGunsu > 0 || cSL.cZChung.nIpHChung > 0
                            || cSL.cZChung.nWeHGunsu > 0 || cSL.cZChung.nWeHChung > 0)
                        {
                            // The third group (the H fields) takes priority. Any positive day
                            // count or amount there gives cJinGu "9" and nGubun 5, even when the
                            // second group is filled too.
                            cSL.cZChung.cJinGu = "9";
                            cSL.cZChung.nGubun = 5;
                        }
                        //--- 입원2이면.. 
                        else if (cSL.cZChung.nIpCGunsu > 0 || cSL.cZChung.nIpCChung > 0
                            || cSL.cZChung.nWeCGunsu > 0 || cSL.cZChung.nWeCChung > 0)
                        {
                            // This branch is reached only when every H field is zero. Any positive
                            // C field then gives "2" and 5; for example, H fields all zero and
                            // nIpCChung 35000 yield cJinGu "2" and nGubun 5.
                            cSL.cZChung.cJinGu = "2";
                            cSL.cZChung.nGubun = 5;
                        }
                        else
                        {
                            // With both the H and C groups at zero, nGubun is 4. The first-group
                            // values play no part in this choice.
                            cSL.cZChung.cJinGu = "1";
                            cSL.cZChung.nGubun = 4;
                        }

                        //--- 입원구분
                        if (cSL.cZChung.nIpHGunsu > 0 || cSL.cZChung.nIpHChung > 0
                            || cSL.cZChung.nIpGunsu > 0 || cSL.cZChung.nIpChung > 0
                            || cSL.cZChung.nIpCGunsu > 0 || cSL.cZChung.nIpCChung > 0)
                        {
                            // cIpGubun is "1" when any of the three inpatient day counts or
                            // amounts is positive. Outpatient values are not consulted, so a claim
                            // with only outpatient amounts gets "2".
                            cSL.cZChung.cIpGubun = "1";
                        }
                        //--- 입원구분이 외래이면
                        else
                        {
                            cSL.cZChung.cIpGubun = "2";
                        }
                        // cBohum is fixed to "S" for every header accepted here, and cYkiho is
                        // taken from the login rather than the line.
                        cSL.cZChung.cBohum = "S";
                    }
                    else
                    {
                        // A wrong length and a low version show the same message, and cZChung is
                        // left unchanged in both cases.
                        TrFuncs.btnOk("070버전 이상만 처리됩니다", "Message!!", 1);
                        return bFunc;
                    }
                }
                else
                {
                    TrFuncs.btnOk("070버전 이상만 처리됩니다", "Message!!", 1);
                    return bFunc;
                }

                return true;

            }
            catch (Exception ex)
            {
                TrFuncs.btnOk(ex.Message, "확인");
                bFunc = false;
                return bFunc;
            }
        }

        /// <summary>
        /// Parses a nursing-grade line into clsZChungGanho rows: one fixed block at positions
        /// 11–36, plus up to eight repeat blocks of 26 characters each, starting at position 37. At
        /// most nine rows come from one line.
        /// </summary>
        private Boolean SetChungSanjae_Ganho(String sLine, clsLayout cSL)
        {
            Boolean bFunc = false;

            try
            {
                string sData = sLine;
                clsZChungGanho cZChungGanho = new clsZChungGanho();
                // The first block is added without any blank check and always gets nLine 1,
                // whatever rows the list already holds.
                cZChungGanho.cChungnum = TrFuncs.MidX(sData, 1, 10);                                    //SIL_CHUGNUM
                cZChungGanho.cChungGigan = TrFuncs.MidX(sData, 11, 16);                                 //SIL_GIGSTA1
                cZChungGanho.cGanhoLevel = TrFuncs.MidX(sData, 27, 1);                                  //SIL_GANHOTYPE1                
                cZChungGanho.cBdCaRate = TrFuncs.MidX(sData, 28, 1);                                    //SIL_BEDCARE1_RATE
                cZChungGanho.nBedCnt = TrFuncs.StrToInt(TrFuncs.MidX(sData, 29, 4), true);              //SIL_BED1_CNT
                cZChungGanho.nCareCnt = TrFuncs.StrToInt(TrFuncs.MidX(sData, 33, 4), true);             //SIL_CARE1_CNT
                cZChungGanho.nLine = 1;
                cSL.cZChungGanhoList.Add(cZChungGanho);

                int nSpace = 0;                                                                         //SIL_RATE_START2 -360
                // The loop runs eight times, and a repeat block is stored only when all five of
                // its fields are non-blank.
                for (int i = 1; i < 9; i++)
                {
                    cZChungGanho = new clsZChungGanho();
                    // nSpace grows only after a block is stored. A blank block therefore leaves
                    // the offset unchanged, every later pass re-tests that same block, and blocks
                    // after the first incomplete one are never read.
                    if (TrFuncs.MidX(sData, 37 + nSpace, 16).Trim() != "" && TrFuncs.MidX(sData, 53 + nSpace, 1).Trim() != "" && TrFuncs.MidX(sData, 54 + nSpace, 1).Trim() != "" && TrFuncs.MidX(sData, 55 + nSpace, 4).Trim() != "" && TrFuncs.MidX(sData, 59 + nSpace, 4).Trim() != "")
                    {
                        cZChungGanho.cChungnum = TrFuncs.MidX(sData, 1, 10);                            //SIL_CHUGNUM
                        cZChungGanho.cChungGigan = TrFuncs.MidX(sData, 37 + nSpace, 16);                //SIL_GIGSTA1
                        cZChungGanho.cGanhoLevel = TrFuncs.MidX(sData, 53 + nSpace, 1);                 //SIL_GANHOTYPE1   
                        cZChungGanho.cBdCaRate = TrFuncs.MidX(sData, 54 + nSpace, 1);                   //SIL_BEDCARE1_RATE
                        cZChungGanho.nBedCnt = TrFuncs.StrToInt(TrFuncs.MidX(sData, 55 + nSpace, 4), true);   //SIL_BED1_CNT
                        cZChungGanho.nCareCnt = TrFuncs.StrToInt(TrFuncs.MidX(sData, 59 + nSpace, 4), true);  //SIL_CARE1_CNT

                        // The first block was just added with the same claim number, so repeat
                        // blocks continue its numbering as 2, 3 and so on.
                        if (cSL.cZChungGanhoList.Count == 0)
                        {
                            cZChungGanho.nLine = 1;
                        }
                        else if (cSL.cZChungGanhoList[cSL.cZChungGanhoList.Count - 1].cChungnum == cZChungGanho.cChungnum)
                        {
                            cZChungGanho.nLine = cSL.cZChungGanhoList[cSL.cZChungGanhoList.Count - 1].nLine + 1;
                        }
                        else
                        {
                            cZChungGanho.nLine = 1;
                        }
                        cSL.cZChungGanhoList.Add(cZChungGanho);

                        // 26 = 16 + 1 + 1 + 4 + 4, the width of one block. The second repeat block
                        // therefore starts at 63 and the third at 89.
                        nSpace += 26;
                    }
                }

                return true;

            }
            catch (Exception ex)
            {
                TrFuncs.btnOk(ex.Message, "확인");
                bFunc = false;
                return bFunc;
            }
        }

        /// <summary>
        /// Parses a statement's general line into a new clsZMyung. The object is held in the
        /// class-level cZMyung and appended to cSL.cZMyungList. Because it is one shared object,
        /// later changes made through cZMyung by the diagnosis and prescription parsers show up in
        /// the list entry too.
        /// </summary>
        private Boolean setMyungStdSanjaeIlban(String sLineList, clsLayout cSL)
        {
            Boolean bFunc = false;

            int nSpace = 0;
            try
            {
                string sData = sLineList;
                //--- 사전체크
                if (TrFuncs.LenX(sData) != 266 && TrFuncs.LenX(sData) != 248
                    && TrFuncs.LenX(sData) != 359 && TrFuncs.LenX(sData) != 341
                    && TrFuncs.LenX(sData) != 306 && TrFuncs.LenX(sData) != 288
                    && TrFuncs.LenX(sData) != 399 && TrFuncs.LenX(sData) != 381
                    && this.loginInfo.blLocal)
                {
                    throw new Exception("일반내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sData, 11, 5));
                }                

                // Replacing cZMyung here makes this statement the target of the detail parsers
                // that follow.
                cZMyung = new clsZMyung();
                cZMyung.cChungnum = TrFuncs.MidX(sData, 1, 10);                     //청구번호
                cZMyung.cIlyun = TrFuncs.MidX(sData, 11, 5).Trim().PadLeft(5, '0');     //일련번호
                cZMyung.lcIlyun = TrFuncs.StrToLong(cZMyung.cIlyun, true);          //색인처리
                cZMyung.cSusik = TrFuncs.MidX(sData, 16, 4);                        //전송형식
                cZMyung.cSamKiho = TrFuncs.MidX(sData, 20, 7);                      //기관기호
                cZMyung.cGubun = TrFuncs.MidX(sData, 27, 1);                        //청구구분(1.건강보험, 2.자동차보험, 3.의료급여, 4.일본국민건강보험, 5.일반(비급여), 6.보호, 7.산재, 8.공상순직)
                cZMyung.cChungGubun = TrFuncs.MidX(sData, 28, 1);                   //구분(1.신규, 2.수정(삭제), 3.증가, 4.재청구)
                cZMyung.cPreJubsunum = TrFuncs.MidX(sData, 29, 15);                 //최초접수번호
                cZMyung.cPreIlyun = TrFuncs.MidX(sData, 44, 5);                     //최초일련번호
                cZMyung.cPreJibul = TrFuncs.MidX(sData, 49, 4);                     //최초지불거부사유
                // Header versions of 71 or above carry a 60-character name instead of 20, which
                // shifts every later position by 40.
                if (TrFuncs.StrToInt(cSL.cZChung.cVersion) >= 71)
                {
                    cZMyung.cName = TrFuncs.MidX(sData, 53, 60);                    //성명+명수
                    nSpace += 40;
                }
                else
                {
                    cZMyung.cName = TrFuncs.MidX(sData, 53, 20);                    //성명 #
                }
                cZMyung.cJumin = TrFuncs.MidX(sData, 73 + nSpace, 13);              //주민
                cZMyung.cdApplyDay = TrFuncs.MidX(sData, 86 + nSpace, 8);           //신청일
                cZMyung.vcEstName = TrFuncs.MidX(sData, 94 + nSpace, 35);           //상호                
                // Only k한방병원 claims use a two-character cKwamok. All others read 20 characters and
                // shift later positions by another 18. For example, version 071 without k한방병원
                // gives nSpace 58, so cdGesiil is read from 131 + 58 = 189.
                if (cSL.cZChung.nGubun == (int)nsGubun.k.k한방병원)
                {
                    cZMyung.cKwamok = TrFuncs.MidX(sData, 129 + nSpace, 2);         //종별 #
                }
                else
                {
                    cZMyung.cKwamok = TrFuncs.MidX(sData, 129 + nSpace, 20);        //종별 #
                    nSpace += 18;
                }
                cZMyung.cdGesiil = TrFuncs.MidX(sData, 131 + nSpace, 8);            //게시일                
                cZMyung.cJinGigan = TrFuncs.MidX(sData, 139 + nSpace, 16);          //진료기간                
                cZMyung.nJinIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 155 + nSpace, 3), true);    //진료일수
                cZMyung.nTuIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 158 + nSpace, 3), true);     //투약일수
                cZMyung.vcNewon = TrFuncs.MidX(sData, 161 + nSpace, 31);            //재적원사유
                cZMyung.cIcuIpwon = TrFuncs.MidX(sData, 192 + nSpace, 16);          //중환자입원
                cZMyung.nIcuIpwonIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 208 + nSpace, 3), true);                             //중환자입원일수
                cZMyung.cJinGubun = TrFuncs.MidX(sData, 211 + nSpace, 2);           //진료결과코드
                cZMyung.cResult = TrFuncs.MidX(sData, 213 + nSpace, 1);             //정상,재원,전원,사망
                cZMyung.cCaScope = TrFuncs.MidX(sData, 214 + nSpace, 2);            //보호범위
                cZMyung.mJeryo = TrFuncs.StrToLong(TrFuncs.MidX(sData, 216 + nSpace, 10), true);    //제액계
                cZMyung.mHangwi = TrFuncs.StrToLong(TrFuncs.MidX(sData, 226 + nSpace, 10), true);   //항목외계
                cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(sData, 236 + nSpace, 10), true);    //청구계
                cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sData, 246 + nSpace, 3), true);   //가산율($$_)


                // Only the four extended lengths carry these hospital fields; for shorter lines
                // they stay unset. The positions are not in ascending order: the chart number sits
                // at 258, after patient type (249), contact (251) and type (256).
                if (TrFuncs.LenX(sData) == 359 || TrFuncs.LenX(sData) == 341 || TrFuncs.LenX(sData) == 399 || TrFuncs.LenX(sData) == 381)
                {
                    cZMyung.cChart = TrFuncs.MidX(sData, 258 + nSpace, 10);             //진료번호(CHART No)
                    cZMyung.cHosPatientType = TrFuncs.MidX(sData, 249 + nSpace, 2);     //환자종류(원무보험메세지 기준)
                    cZMyung.cHosConNum = TrFuncs.MidX(sData, 251 + nSpace, 5);          //콘택트
                    cZMyung.cHosType = TrFuncs.MidX(sData, 256 + nSpace, 2);            //진료구분(원외처방전딜리버리) #
                    cZMyung.cHosKwamok = TrFuncs.MidX(sData, 268 + nSpace, 3);          //약국전용항목
                    cZMyung.cHosGroupKwamok = TrFuncs.MidX(sData, 289 + nSpace, 3);     //진료과(원외처방전딜리버리)
                    cZMyung.cHosDoctor = TrFuncs.MidX(sData, 271 + nSpace, 10);         //의사면허번호(원외처방전딜리버리) #
                    cZMyung.cHosDoctor2 = TrFuncs.MidX(sData, 292 + nSpace, 10);        //전문의번호(원외처방전딜리버리) #
                    cZMyung.cHosSimsaja = TrFuncs.MidX(sData, 302 + nSpace, 10);        //심사면허번호 #
                    cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sData, 284 + nSpace, 3));             //정액할인액(원외처방전딜리버리) #
                }


                cSL.cZMyungList.Add(cZMyung);

                bFunc = true;
                return bFunc;
            }
            catch (Exception ex)
            {
                TrFuncs.btnOk(ex.Message, "확인");
                bFunc = false;
                return bFunc;
            }
        }

        /// <summary>
        /// Parses a diagnosis line of the current statement into cSL.cZSangList and records the
        /// main diagnosis on cZMyung. setMyungStdSanjaeIlban must already have run for this
        /// statement.
        /// </summary>
        private Boolean setMyungStdSanjaeSangbyung(String sLineList, clsLayout cSL, string sSerial, ref bool readNewLine2)
        {
            Boolean bFunc = false;

            try
            {
                string sData = sLineList;
                // Only lengths 22 and 28 pass, and only when blLocal is set; otherwise any length
                // is read.
                if (TrFuncs.LenX(sData) != 22 && TrFuncs.LenX(sData) != 28
                    && this.loginInfo.blLocal)
                {
                    throw new Exception("상병내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sData, 11, 5));
                }


                clsZSang cZSang = new clsZSang();
                cZSang.cChungnum = TrFuncs.MidX(sData, 1, 10);                      //청구번호
                cZSang.cIlyun = TrFuncs.MidX(sData, 11, 5).Trim().PadLeft(5, '0');  //일련번호
                cZSang.lcIlyun = TrFuncs.StrToLong(cZSang.cIlyun, true);         //색인처리
                // On a serial mismatch the diagnosis object is discarded before any further field
                // is read.
                if (cZSang.cIlyun != sSerial)
                {
                    readNewLine2 = false;
                    return true;
                }
                else
                {
                    readNewLine2 = true;
                }
                cZSang.cSangGbn = TrFuncs.MidX(sData, 16, 1);                       //상병구분
                cZSang.cSang = TrFuncs.MidX(sData, 17, 6);

                // A row with cSangGbn "1" copies its code into the current statement's cJusang. If
                // several such rows appear for one statement, the last one wins.
                if (cZSang.cSangGbn == "1") // 주상병이면..
                {
                    cZMyung.cJusang = cZSang.cSang;
                }

                // nLine numbers diagnoses per serial. For example, serials 00007, 00007, 00008 get
                // 1, 2, 1.
                if (cSL.cZSangList.Count > 0)
                {
                    if (cSL.cZSangList[cSL.cZSangList.Count - 1].cIlyun == cZSang.cIlyun)
                    {
                        cZSang.nLine = cSL.cZSangList[cSL.cZSangList.Count - 1].nLine + 1;
                    }
                    else
                    {
                        cZSang.nLine = 1;
                    }
                }
                else
                {
                    cZSang.nLine = 1;
                }

                if (cZSang.cSangGbn == "1") // 주상병이면..
                {
                    cZMyung.cJusang = cZSang.cSang;
                }

                cSL.cZSangList.Add(cZSang);

                bFunc = true;
                return bFunc;
            }
            catch (Exception ex)
            {
                TrFuncs.btnOk(ex.Message, "확인");
                bFunc = false;
                return bFunc;
            }
        }

        /// <summary>
        /// Parses a treatment line into a clsZJin and appends it to cSL.cZJinList. Unlike the
        /// diagnosis rows, the line number is taken from the record instead of being counted.
        /// </summary>
        private Boolean setMyungStdSanjaeJinryo(String sLineList, clsLayout cSL, string sSerial, ref bool readNewLine3)
        {
            Boolean bFunc = false;

            try
            {
                string sData = sLineList;
                // 150 is the base layout. 182 adds the 32-character denture field, 198 adds a
                // 48-character hospital block, and 230 carries both.
                if (TrFuncs.LenX(sData) != 150 && TrFuncs.LenX(sData) != 182 && TrFuncs.LenX(sData) != 198 && TrFuncs.LenX(sData) != 230
                    && this.loginInfo.blLocal)
                {
                    throw new Exception("진료내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sData, 11, 5));
                }


                clsZJin cZJin = new clsZJin();
                cZJin.cChungnum = TrFuncs.MidX(sData, 1, 10);                       //청구번호
                cZJin.cIlyun = TrFuncs.MidX(sData, 11, 5).Trim().PadLeft(5, '0');   //일련번호
                cZJin.lcIlyun = TrFuncs.StrToLong(cZJin.cIlyun, true);           //색인처리
                // The mismatch rule is the same as for diagnoses: nothing is added, the flag is
                // cleared and true is returned.
                if (cZJin.cIlyun != sSerial)
                {
                    readNewLine3 = false;
                    return true;
                }
                else
                {
                    readNewLine3 = true;
                }
                cZJin.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sData, 20, 4), true);   //라인번호
                // Fields are read out of position order here: the 항 and 목 codes (16–19) precede
                // the line number (20–23).
                cZJin.cHang = TrFuncs.MidX(sData, 16, 2);                           //항
                cZJin.cMok = TrFuncs.MidX(sData, 18, 2);                            //목
                cZJin.cGubun = TrFuncs.MidX(sData, 24, 1);                          //진료구분
                cZJin.cCode = TrFuncs.MidX(sData, 25, 9);                           //보험코드
                cZJin.vcCodeName = TrFuncs.MidX(sData, 34, 70);                     //수가코드명
                cZJin.cCheGigan = TrFuncs.MidX(sData, 104, 16);                     //수가기간
                cZJin.cJH = TrFuncs.MidX(sData, 120, 1);                            //정현
                // The 8-character and 2-character fields are joined into one 10-character string
                // and passed to StrToDouble with 8, the width of the first part. The quantity
                // below is built the same way from parts of 5 and 2 characters.
                cZJin.mCost = TrFuncs.StrToDouble(TrFuncs.MidX(sData, 121, 8) + TrFuncs.MidX(sData, 129, 2), 8, true);    //수가금액
                cZJin.nCheQty = TrFuncs.StrToDouble(TrFuncs.MidX(sData, 131, 5) + TrFuncs.MidX(sData, 136, 2), 5, true);  //수가량
                cZJin.nCheIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 138, 3), true);//수가일수
                cZJin.mAmount = TrFuncs.StrToLong(TrFuncs.MidX(sData, 141, 10), true);//수가금액
                // Claims other than k한방병원 read the denture field at 151–182, whatever the line
                // length.
                if (cSL.cZChung.nGubun != (int)nsGubun.k.k한방병원)
                {
                    cZJin.cDenture = TrFuncs.MidX(sData, 151, 32);                  //틀니내역
                }
                // For length 230 the hospital block starts at 183, right after the denture field;
                // for 198 the same block starts 32 positions earlier, at 151. In both, the five
                // characters after the code (195–199 or 163–167) are skipped.
                if (TrFuncs.LenX(sData) == 230)
                {
                    cZJin.cHosGubun = TrFuncs.MidX(sData, 183, 2);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cHosCode = TrFuncs.MidX(sData, 185, 10);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cKwamok = TrFuncs.MidX(sData, 200, 2);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cHosKwamok = TrFuncs.MidX(sData, 202, 3);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cHosGroupKwamok = TrFuncs.MidX(sData, 205, 3);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cHosDoctor = TrFuncs.MidX(sData, 208, 10);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cHosDoctor2 = TrFuncs.MidX(sData, 218, 10);                   //원외처방전딜리버리 (True Hospital Message)
                }
                else if (TrFuncs.LenX(sData) == 198)
                {
                    cZJin.cHosGubun = TrFuncs.MidX(sData, 151, 2);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cHosCode = TrFuncs.MidX(sData, 153, 10);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cKwamok = TrFuncs.MidX(sData, 168, 2);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cHosKwamok = TrFuncs.MidX(sData, 170, 3);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cHosGroupKwamok = TrFuncs.MidX(sData, 173, 3);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cHosDoctor = TrFuncs.MidX(sData, 176, 10);                   //원외처방전딜리버리 (True Hospital Message)
                    cZJin.cHosDoctor2 = TrFuncs.MidX(sData, 186, 10);                   //원외처방전딜리버리 (True Hospital Message)
                }
                cSL.cZJinList.Add(cZJin);

                bFunc = true;
                return bFunc;
            }
            catch (Exception ex)
            {
                TrFuncs.btnOk(ex.Message, "확인");
                bFunc = false;
                return bFunc;
            }
        }

        /// <summary>
        /// Parses a prescription line into cSL.cZChubangList and counts distinct prescriptions on
        /// the current statement's nCheGunsu.
        /// </summary>
        private Boolean setMyungStdSanjaeChubang(String sLineList, clsLayout cSL, string sSerial, ref bool readNewLine4)
        {
            Boolean bFunc = false;

            try
            {
                string sData = sLineList;
                // The accepted lengths are 127, which ends with the total dose at 125–127, and
                // 170. The check applies only when blLocal is set.
                if (TrFuncs.LenX(sData) != 127 && TrFuncs.LenX(sData) != 170
                    && this.loginInfo.blLocal)
                {
                    throw new Exception("처방내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sData, 11, 5));
                }


                clsZChubang cZChubang = new clsZChubang();
                cZChubang.cChungnum = TrFuncs.MidX(sData, 1, 10);                       //청구번호
                cZChubang.cIlyun = TrFuncs.MidX(sData, 11, 5).Trim().PadLeft(5, '0');   //일련번호
                cZChubang.lcIlyun = TrFuncs.StrToLong(cZChubang.cIlyun, true);           //색인처리
                // A row for another serial is dropped before it can change nCheGunsu.
                if (cZChubang.cIlyun != sSerial)
                {
                    readNewLine4 = false;
                    return true;
                }
                else
                {
                    readNewLine4 = true;
                }
                // The prescription days (29–31) sit before the line number (32–35) in the record,
                // though they are read after it.
                cZChubang.cChebangNum = TrFuncs.MidX(sData, 16, 13);                //처방전교부번호
                cZChubang.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sData, 32, 4), true);//라인번호
                cZChubang.nIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 29, 3), true);//처방일수
                cZChubang.cGubun = TrFuncs.MidX(sData, 36, 1);                      //진료구분
                cZChubang.cCode = TrFuncs.MidX(sData, 37, 9);                       //보험코드
                cZChubang.vcCodeName = TrFuncs.MidX(sData, 46, 70);                 //수가코드명
                // The single dose is kept twice: as its raw seven characters in strHwetu, and in
                // nHwetu as a number built from its 5- and 2-character parts. Here false is passed
                // where the other numeric reads pass true.
                cZChubang.strHwetu = TrFuncs.MidX(sData, 116, 7);                    //1회투약량
                cZChubang.nHwetu = TrFuncs.StrToDouble(TrFuncs.MidX(sData, 116, 5) + TrFuncs.MidX(sData, 121, 2), 5, false); //1회투약량
                cZChubang.nIltu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 123, 2), true);//1일투약량
                cZChubang.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(sData, 125, 3), true);//총투약량
                // nCheGunsu grows by one when the list is empty or the prescription number differs
                // from the last stored row. For example, numbers X, X, Y add 1, 0, 1 for a count
                // of 2. The comparison looks only at the last row of the whole list, whichever
                // statement it came from.
                if (cSL.cZChubangList.Count == 0)
                {
                    cZMyung.nCheGunsu += 1;
                }
                else if (cSL.cZChubangList[cSL.cZChubangList.Count - 1].cChebangNum != cZChubang.cChebangNum)
                {
                    cZMyung.nCheGunsu += 1;
                }
                cSL.cZChubangList.Add(cZChubang);

                bFunc = true;
                return bFunc;
            }
            catch (Exception ex)
            {
                TrFuncs.btnOk(ex.Message, "확인");
                bFunc = false;
                return bFunc;
            }
        }

        /// <summary>
        /// Parses a special-note line into cSL.cZSpecialList. The header's nGubun chooses between
        /// two layouts.
        /// </summary>
        private Boolean setMyungStdSanjaeSpecial(String sLineList, clsLayout cSL, string sSerial, ref bool readNewLine5)
        {
            Boolean bFunc = false;

            try
            {
                string sData = sLineList;
                // Only an upper bound is checked, and only when blLocal is set. 738 is where the
                // non-k한방병원 layout's 700-character text ends (39 + 700 − 1).
                if (TrFuncs.LenX(sData) > 738
                    && this.loginInfo.blLocal)
                {
                    throw new Exception("특정내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sData, 11, 5));
                }


                clsZSpecial cZSpecial = new clsZSpecial();
                cZSpecial.cChungnum = TrFuncs.MidX(sData, 1, 10);               //청구번호
                cZSpecial.cIlyun = TrFuncs.MidX(sData, 11, 5).Trim().PadLeft(5, '0');       //일련번호
                cZSpecial.lcIlyun = TrFuncs.StrToLong(cZSpecial.cIlyun, true);   //색인처리
                // A foreign serial leaves the list and the chart number untouched.
                if (cZSpecial.cIlyun != sSerial)
                {
                    readNewLine5 = false;
                    return true;
                }
                else
                {
                    readNewLine5 = true;
                }
                cZSpecial.cDanwi = TrFuncs.MidX(sData, 16, 1);                  //구분단위

                // In the k한방병원 layout, line, code and text follow the unit flag directly. Other
                // claims first insert a 13-character prescription number, which shifts each field
                // by 13 (17 → 30, 21 → 34, 26 → 39).
                if (cSL.cZChung.nGubun == (int)nsGubun.k.k한방병원)
                {
                    cZSpecial.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sData, 17, 4), true);
                    cZSpecial.cCode = TrFuncs.MidX(sData, 21, 5);               //항외코드
                    cZSpecial.vcSpecial = TrFuncs.MidX(sData, 26, 700);         //특정내역
                }
                else
                {
                    cZSpecial.cChebangnum = TrFuncs.MidX(sData, 17, 13);        //처방전교부번호
                    cZSpecial.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sData, 30, 4), true);//라인번호
                    cZSpecial.cCode = TrFuncs.MidX(sData, 34, 5);               //항외코드
                    cZSpecial.vcSpecial = TrFuncs.MidX(sData, 39, 700);         //특정내역
                }
                // Rows are numbered per serial exactly as in setMyungStd060HanbangSpecial, so a
                // new serial restarts at 1. Here lcIlyun is the plain numeric serial, with no
                // letter conversion.
                if (cSL.cZSpecialList.Count == 0)
                {
                    cZSpecial.nIndexNum = 1;
                }
                else if (cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].cIlyun == cZSpecial.cIlyun)
                {
                    cZSpecial.nIndexNum = cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].nIndexNum + 1;
                }
                else
                {
                    cZSpecial.nIndexNum = 1;
                }
                // Filling the chart number from an MX999 row depends on the header flag and needs
                // the statement to be already listed in cZMyungList. A chart that is already set
                // is kept.
                if (cSL.cZChung.bMx999IsChart && cZSpecial.cCode == "MX999" && cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart.Trim() == "")
                {
                    cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart = TrFuncs.MidX(cZSpecial.vcSpecial, 1, 10);
                }
                cSL.cZSpecialList.Add(cZSpecial);

                bFunc = true;
                return bFunc;
            }
            catch (Exception ex)
            {
                TrFuncs.btnOk(ex.Message, "확인");
                bFunc = false;
                return bFunc;
            }
        }
        #endregion

    }
}
