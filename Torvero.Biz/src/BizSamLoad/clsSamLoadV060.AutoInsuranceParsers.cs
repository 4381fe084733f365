/*
 * Turns fixed-width claim text lines into record objects and appends them to the lists held by a
 * clsLayout, one line per call. setMyungStdJabo reads a record-type character at position 16 and
 * routes the line to one of five layouts: A fills a clsZMyung, B a clsZSang, C a clsZJin, D a
 * clsZChubang and E a clsZSpecial. The two Hanbang methods read a layout with no type character.
 * setMyungStdJaboHanbangIlban has to run before setMyungStdJaboHanbangSangbyung, because the
 * latter writes the main diagnosis into the cZMyung field the former leaves behind. Several detail
 * branches read or update the last entry of cSL.cZMyungList, so a statement's A line has to come
 * before its other lines. Every method shows an exception's message and returns false instead of
 * throwing.
 */
using System;
using System.Text;
using Torvero;
using System.Windows.Forms;
using System.Data;

namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        #region <청구자료 양식별 진료명세서 set하기 : FileType에 관계없이 한 줄씩 입력 >

        /// <summary>
        /// Returns true once a line is stored. Returns false for an unknown type, a duplicate of
        /// the first statement, a length error under iUseGubun 3 or 6, or any exception, whose
        /// message is shown first. Fields are cut from the Encoding.Default byte array, not from
        /// the string, so a multi-byte character in an earlier field makes byte positions and
        /// character positions differ.
        /// </summary>
        public bool setMyungStdJabo(string sLineList, string sVer, clsLayout cSL)
        {
            int     nRunLen = 0;
            int     nInStr  = 0;
            bool    bResult = false;
            byte[]  Line;
            string  cSerial;
            string  cLilynFormula;
            string  Serialnum = string.Empty;

            try
            {
                Line        = System.Text.Encoding.Default.GetBytes(sLineList);
                // Position 16 holds the record type. The same variable is reused in the D branch
                // to hold the prescription number, after the type has already been tested.
                cLilynFormula = TrFuncs.MidX(Line, 16, 1);

                // 청구자료 일반내역 set하기
                if ("A".Equals(cLilynFormula))
                {
                    nRunLen = 181;

                    // A mismatch between the claim header's institution code and positions 21–28
                    // aborts only when loginInfo.blLocal is set; otherwise the line is parsed
                    // anyway.
                    if (cSL.cZChung.cSamkiho.Trim() != TrFuncs.MidX(Line, 21, 8).Trim())
                    {
                        if (loginInfo.blLocal)
                        {
                            throw new Exception("요양기관기호 불일치:" + TrFuncs.MidX(Line, 21, 8));
                        }
                    }

                    nInStr      = TrFuncs.LenX(sLineList);

                    // Accepted lengths are 181, 201, 216, 244 and 274. Under iUseGubun 3 or 6 any
                    // other length rejects the line without a message. Otherwise it throws only
                    // when blLocal is set, and without blLocal parsing continues with the
                    // unexpected length.
                    if (nInStr != nRunLen && nInStr != nRunLen + 20 && nInStr != nRunLen + 35 && nInStr != nRunLen + 63 && nInStr != nRunLen + 93)
                    {
                        //한방청구는 서식지 테이터가 없어서 무조건 발생하는 문제가 있다.   //2014-12-22
                        if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                        {
                            return false;
                        }
                        else
                        {
                            if (loginInfo.blLocal)
                            {
                                throw new Exception("일반내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(Line, 11, 5));
                            }
                        }
                    }

                    // cZMyung is a field of the class, not a local, so after this call it still
                    // refers to the newest statement built here.
                    cZMyung        = new clsZMyung();
                    // None of the positions below are read unless StrNCmp ranks sVer at or above
                    // "010".
                    if (TrFuncs.StrNCmp(sVer, "010", 3) >= 0)     //3.1.0 버전 이상
                    {
                        // Positions are start and length pairs counted from 1: the claim number
                        // takes 1–10, the serial 11–15, the type 16 and cSusik 17–20.
                        cZMyung.cChungnum = TrFuncs.MidX(Line, 1, 10);
                        // The serial is trimmed and zero-padded so that serials compare equal
                        // across record types; for example a field of "   12" becomes "00012".
                        cZMyung.cIlyun = TrFuncs.MidX(Line, 11, 5).Trim().PadLeft(5, '0');
                        cZMyung.cSusik = TrFuncs.MidX(Line, 17, 4);
                        cZMyung.cJenggu = TrFuncs.MidX(Line, 29, 1);
                        cZMyung.cChungGubun = TrFuncs.MidX(Line, 30, 1);
                        cZMyung.cPreJubsunum = TrFuncs.MidX(Line, 31, 7);
                        cZMyung.cPreIlyun = TrFuncs.MidX(Line, 38, 5);
                        cZMyung.cPreJibul = TrFuncs.MidX(Line, 43, 2);
                        cZMyung.cdIpwonil = TrFuncs.MidX(Line, 45, 8);
                        cZMyung.vcSago_num = TrFuncs.MidX(Line, 53, 30);
                        cZMyung.vcJigeup_num = TrFuncs.MidX(Line, 83, 17);
                        cZMyung.cSujin = TrFuncs.MidX(Line, 100, 20);
                        cZMyung.cJumin = TrFuncs.MidX(Line, 120, 13);
                        cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(Line, 133, 3), true);
                        cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(Line, 136, 3), true);
                        cZMyung.cPath = TrFuncs.MidX(Line, 139, 2);
                        cZMyung.cResult = TrFuncs.MidX(Line, 141, 1);
                        cZMyung.mYakdiff = TrFuncs.StrToLong(TrFuncs.MidX(Line, 142, 10), true);
                        cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(Line, 152, 10), true);
                        cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(Line, 162, 10), true);
                        cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(Line, 172, 10), true);

                        // Only the 244- and 274-byte forms carry the hospital block, which starts
                        // at 182 right after the 181-byte base. The fields are not assigned in
                        // line order: nGasanyul at 214 sits between cHosDoctor at 204 and
                        // nDisCount at 217.
                        if (nRunLen + 63 == nInStr  || nRunLen + 93 == nInStr)   //3.1.1 버전 부터는 병원내부서식자료존재
                        {
                            if (TrFuncs.StrNCmp(sVer, "010", 3) >= 0)     //3.1.0 버전 이상
                            {
                                cZMyung.cChart      = TrFuncs.MidX(Line, 191, 10);
                                cZMyung.nGasanyul   = TrFuncs.StrToInt(TrFuncs.MidX(Line, 214, 3));
                                cZMyung.cHosPatientType = TrFuncs.MidX(Line, 182, 2);
                                cZMyung.cHosConNum  = TrFuncs.MidX(Line, 184, 5);
                                cZMyung.cHosType = TrFuncs.MidX(Line, 189, 2);
                                cZMyung.cHosKwamok = TrFuncs.MidX(Line, 201, 3);
                                cZMyung.cHosGroupKwamok = TrFuncs.MidX(Line, 222, 3);
                                cZMyung.cHosDoctor = TrFuncs.MidX(Line, 204, 10);
                                cZMyung.cHosDoctor2 = TrFuncs.MidX(Line, 225, 10);
                                cZMyung.cHosSimsaja = TrFuncs.MidX(Line, 235, 10);
                                cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(Line, 217, 3));
                                // The first statement read while hosp_gasan is still 0 seeds the
                                // claim-wide rate, and only when cUserGubun is "1". Later rates
                                // are not copied up. For example, statements with 20 and then 15
                                // leave hosp_gasan at 20.
                                if (cSL.cZChung.hosp_gasan == 0 && TrPublic.loginInfo.cUserGubun == "1")
                                {
                                    cSL.cZChung.hosp_gasan = cZMyung.nGasanyul;
                                }
                            }
                        }
                        else
                        {
                            // Statements without the block take whatever claim-wide rate
                            // hosp_gasan holds at this point.
                            cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                        }
                    }

                    // The 20 extra positions of the 201-byte form become the chart number. They
                    // are read with RMidX from the string rather than from the byte array.
                    if (TrFuncs.LenX(sLineList) == nRunLen + 20)
                    {
                        cZMyung.cChart = TrFuncs.RMidX(sLineList, 1, 20);
                    }

                    // 음수 일련번호를 처리한다.
                    // 음수일때는 한글8자리, 숫자4자리로 변경해서 저장한다.
                    // 숫자로 변경한후 계산시 -를 붙여준다.
                    if (cZMyung.cIlyun[0] >= 'A')
                    {
                        // A leading character at or above 'A' is replaced by its code minus 55,
                        // and the other four characters are appended as text, because int plus
                        // string concatenates. Example: "A0123" gives 65 − 55 = 10, then "10" +
                        // "0123" = "100123", which StrToLong turns into 100123.
                        Serialnum = Convert.ToInt32(cZMyung.cIlyun[0]) - 55 + TrFuncs.MidX(cZMyung.cIlyun, 2, 4);
                    }
                    else
                    {
                        Serialnum = cZMyung.cIlyun;
                    }

                    cZMyung.lcIlyun = TrFuncs.StrToLong(Serialnum, true);

                    // Under iUseGubun 6 the layout's current statement is set before the duplicate
                    // check, so even a rejected duplicate becomes cSL.cZMyung.
                    if (TrPublic.loginInfo.iUseGubun == 6) cSL.cZMyung = cZMyung;

                    //같은 일련번호가 2건이면, 2건에 일련번호를 모두 저장해야 한다.
                    if (cSL.cZMyungList.Count > 0 && cSL.cZMyungList[0].cIlyun == cZMyung.cIlyun)
                    {
                        return false;
                    }
                    cSL.cZMyungList.Add(cZMyung);

                // 청구자료 상병내역 set하기
                }
                else if ("B".Equals(cLilynFormula))
                {
                    nInStr = TrFuncs.LenX(sLineList);

                    // Accepted lengths are 35, 41, 67 and 73. The 41- and 73-byte forms add
                    // hospital subject codes at their last six positions. The 67- and 73-byte
                    // forms add a 32-byte cDenture block at position 36.
                    switch (nInStr)
                    {
                        case 35: break;
                        case 41: break;
                        case 67: break;
                        case 73: break;
                        default:
                            //한방청구는 서식지 테이터가 없어서 무조건 발생하는 문제가 있다.   //2014-12-22
                            if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                            {
                                return false;
                            }
                            else
                            {
                                if (loginInfo.blLocal)
                                {
                                    throw new Exception("상병내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(Line, 11, 5));
                                }
                            }
                            break;
                    }

                    clsZSang cZSang        = new clsZSang();

                    if (TrFuncs.StrNCmp(sVer, "010", 3) >= 0)     //3.1.0 버전 이상
                    {
                        cZSang.cChungnum = TrFuncs.MidX(Line, 1, 10);
                        cZSang.cIlyun = TrFuncs.MidX(Line, 11, 5).Trim().PadLeft(5, '0');
                        cZSang.cSangGbn = TrFuncs.MidX(Line, 17, 1);
                        cZSang.cSang = TrFuncs.MidX(Line, 18, 6);
                        cZSang.cKwamok = TrFuncs.MidX(Line, 24, 2);
                        cZSang.cDetailKwamok = TrFuncs.MidX(Line, 26, 2);
                        cZSang.cdGesiil = TrFuncs.MidX(Line, 28, 8);
                        if (TrFuncs.LenX(sLineList) == 41)
                        {
                            cZSang.cHosKwamok = TrFuncs.MidX(Line, 36, 3);
                            cZSang.cHosGroupKwamok = TrFuncs.MidX(Line, 39, 3);
                        }
                        else if (TrFuncs.LenX(sLineList) == 73)
                        {
                            cZSang.cHosKwamok = TrFuncs.MidX(Line, 68, 3);
                            cZSang.cHosGroupKwamok = TrFuncs.MidX(Line, 71, 3);
                        }
                        else    //육안 청구 2018-02-05
                        {
                            // For 35- and 67-byte lines the hospital subject fields fall back to
                            // cKwamok, but only when bSam is set; otherwise they are left as the
                            // object had them.
                            if (TrPublic.loginInfo.bSam) { 
                                cZSang.cHosKwamok = cZSang.cKwamok;
                                cZSang.cHosGroupKwamok = cZSang.cKwamok;
                            }
                        }
                        cZSang.cDenture = nInStr >= 67 ? TrFuncs.MidX(Line, 36, 32) : "";
                    }

                    // 음수 일련번호를 처리한다.
                    // 음수일때는 한글8자리, 숫자4자리로 변경해서 저장한다.
                    // 숫자로 변경한후 계산시 -를 붙여준다.
                    if (cZSang.cIlyun[0] >= 'A')
                    {
                        Serialnum = Convert.ToInt32(cZSang.cIlyun[0]) - 55 + TrFuncs.MidX(cZSang.cIlyun, 2, 4);
                    }
                    else
                    {
                        Serialnum = cZSang.cIlyun;
                    }

                    cZSang.lcIlyun = TrFuncs.StrToLong(Serialnum, true);

                    // 상병내역건수에 의해 라인번호를 정한다.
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

                    // A diagnosis with cSangGbn "1" is copied onto the last statement in
                    // cZMyungList, whichever statement that is. On an empty list the index is −1,
                    // and the resulting exception ends in the catch block. An empty start-date
                    // string is replaced by a fixed default date.
                    if (cZSang.cSangGbn == "1")
                    {
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cdGesiil = cZSang.cdGesiil.Equals(string.Empty) ? "20010101" : cZSang.cdGesiil;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cJusang = cZSang.cSang;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cKwamok = cZSang.cKwamok;
                        if (TrPublic.loginInfo.bSam)
                        {
                            cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok = cZSang.cKwamok;
                            cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosGroupKwamok = cZSang.cKwamok;
                        }
                    }

                    cSL.cZSangList.Add(cZSang);

                // 청구자료 처방내역 set하기
                }
                else if ("D".Equals(cLilynFormula))
                {
                    clsZChubang cZChubang = new clsZChubang();

                    cSerial         = TrFuncs.MidX(Line, 11, 5).Trim().PadLeft(5, '0');
                    cLilynFormula   = TrFuncs.MidX(Line, 17, 13);
 
                    cZChubang.cChungnum = TrFuncs.MidX(Line, 1, 10);
                    cZChubang.cIlyun = cSerial;
                    cZChubang.cChebangNum = cLilynFormula;
                    // nLine comes from positions 33–36 of the line itself, unlike the B branch
                    // where it is counted. nIlsu sits before it at 30–32.
                    cZChubang.nLine = TrFuncs.StrToInt(TrFuncs.MidX(Line, 33, 4), true);
                    cZChubang.nIlsu = TrFuncs.StrToInt(TrFuncs.MidX(Line, 30, 3), true);
                    cZChubang.cGubun = TrFuncs.MidX(Line, 37, 1);
                    cZChubang.cCode = TrFuncs.MidX(Line, 38, 9);
                    // Two adjacent slices, positions 47–51 and 52–55, are joined into one
                    // 9-character string, and StrToDouble is given 5, the width of the first
                    // slice.
                    cZChubang.nHwetu = TrFuncs.StrToDouble(TrFuncs.MidX(Line, 47, 5) + TrFuncs.MidX(Line, 52, 4), 5, true);
                    cZChubang.nIltu = TrFuncs.StrToInt(TrFuncs.MidX(Line, 56, 2), true);
                    cZChubang.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(Line, 58, 3), true);

                    // Only the 103-byte form adds hospital fields; positions 71–72 are not read.
                    if (TrFuncs.LenX(sLineList) == 103)
                    {
                        cZChubang.cHosCode = TrFuncs.MidX(Line, 61, 10);
                        cZChubang.cKwamok = TrFuncs.MidX(Line, 73, 2);
                        cZChubang.cHosKwamok = TrFuncs.MidX(Line, 75, 3);
                        cZChubang.cHosGroupKwamok = TrFuncs.MidX(Line, 78, 3);
                        cZChubang.cHosDoctor = TrFuncs.MidX(Line, 81, 10);
                        cZChubang.cHosDoctor2 = TrFuncs.MidX(Line, 91, 10);
                    }

                    //육안 청구 2018-02-05
                    if (TrPublic.loginInfo.bSam)
                    {
                        // With bSam set, these values replace the 103-byte ones: the hospital code
                        // becomes cCode, and the subject codes come from the last statement, which
                        // must therefore exist.
                        cZChubang.cHosCode = cZChubang.cCode;
                        cZChubang.cKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cKwamok;
                        cZChubang.cHosKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok;
                        cZChubang.cHosGroupKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosGroupKwamok;
                    }

                    // 음수 일련번호를 처리한다.
                    // 음수일때는 한글8자리, 숫자4자리로 변경해서 저장한다.
                    // 숫자로 변경한후 계산시 -를 붙여준다.
                    if (cZChubang.cIlyun[0] >= 'A')
                    {
                        Serialnum = Convert.ToInt32(cZChubang.cIlyun[0]) - 55 + TrFuncs.MidX(cZChubang.cIlyun, 2, 4);
                    }
                    else
                    {
                        Serialnum = cZChubang.cIlyun;
                    }

                    cZChubang.lcIlyun = TrFuncs.StrToLong(Serialnum, true);

                    //의원에서 전자청구와 종이청구서에 일수, 횟수, 내복량수가 맞지 않는 문제가 있다고 해서 처방건수를 최초1회만 카운트 하도록 수정
                    if (cSL.cZChubangList.Count == 0)
                    {
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].nCheGunsu += 1;
                    }
                    else if (cSL.cZChubangList[cSL.cZChubangList.Count - 1].cChebangNum != cZChubang.cChebangNum)
                    {
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].nCheGunsu += 1;
                    }

                    cSL.cZChubangList.Add(cZChubang);

                // 청구자료 특정내역 set하기
                }
                else if ("E".Equals(cLilynFormula))
                {
                    // Lines up to 739 bytes pass, which is where the 700-byte vcSpecial field
                    // starting at 40 ends. Shorter lines are not rejected here.
                    if(TrFuncs.LenX(sLineList) > 739)
                    {
                        //한방청구는 서식지 테이터가 없어서 무조건 발생하는 문제가 있다.   //2014-12-22
                        if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                        {
                            return false;
                        }
                        else
                        {
                            if (loginInfo.blLocal)
                            {
                                throw new Exception("특정내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(Line, 11, 5));
                            }
                        }
                    }

                    clsZSpecial cZSpecial = new clsZSpecial();

                    cZSpecial.cChungnum = TrFuncs.MidX(Line, 1, 10);
                    cZSpecial.cIlyun = TrFuncs.MidX(Line, 11, 5).Trim().PadLeft(5, '0');
                    cZSpecial.cDanwi = TrFuncs.MidX(Line, 17, 1);
                    cZSpecial.cChebangnum = TrFuncs.MidX(Line, 18, 13);
                    cZSpecial.nLine = TrFuncs.StrToInt(TrFuncs.MidX(Line, 31, 4), true);
                    cZSpecial.cCode = TrFuncs.MidX(Line, 35, 5);
                    cZSpecial.vcSpecial = TrFuncs.MidX(Line, 40, 700);

                    // nIndexNum counts E rows within a run of the same serial, like nLine in the B
                    // branch. The first row, or the first one after a change of serial, gets 1.
                    if (cSL.cZSpecialList.Count == 0)
                    {
                        cZSpecial.nIndexNum = 1;
                    }
                    else
                    {
                        if (cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].cIlyun == cZSpecial.cIlyun)
                        {
                            cZSpecial.nIndexNum = cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].nIndexNum + 1;
                        }
                        else
                        {
                            cZSpecial.nIndexNum = 1;
                        }
                    }

                    //2012.04.23, MX999이고 명세서에 수진자번호가 없으면 특정내역에 있는 걸로 대체
                    if (cSL.cZChung.bMx999IsChart && cZSpecial.cCode == "MX999" && cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart.Trim() == "")
                    {
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart = TrFuncs.MidX(cZSpecial.vcSpecial, 1, 10);
                    }

                    // 음수 일련번호를 처리한다.
                    // 음수일때는 한글8자리, 숫자4자리로 변경해서 저장한다.
                    // 숫자로 변경한후 계산시 -를 붙여준다.
                    if (cZSpecial.cIlyun[0] >= 'A')
                    {
                        Serialnum = Convert.ToInt32(cZSpecial.cIlyun[0]) - 55 + TrFuncs.MidX(cZSpecial.cIlyun, 2, 4);
                    }
                    else
                    {
                        Serialnum = cZSpecial.cIlyun;
                    }

                    cZSpecial.lcIlyun = TrFuncs.StrToLong(Serialnum, true);
                    cSL.cZSpecialList.Add(cZSpecial);

                //청구자료 상태가 겸상 이면 아래 else에서 문제가 발생한다.		//2012-06-11
                }
                else if ("C".Equals(cLilynFormula))
                {
                    clsZJin cZJin = new clsZJin();

                    cZJin.cChungnum = TrFuncs.MidX(Line, 1, 10);
                    cZJin.cIlyun = TrFuncs.MidX(Line, 11, 5).Trim().PadLeft(5, '0');
                    // C rows take nLine from positions 21–24 of the line, with cHang and cMok in
                    // front of it at 17–20.
                    cZJin.nLine = TrFuncs.StrToInt(TrFuncs.MidX(Line, 21, 4), true);
                    cZJin.cHang = TrFuncs.MidX(Line, 17, 2);
                    cZJin.cMok = TrFuncs.MidX(Line, 19, 2);
                    cZJin.cGubun = TrFuncs.MidX(Line, 25, 1);
                    cZJin.cCode = TrFuncs.MidX(Line, 26, 9);
                    // Each of these decimal values joins two adjacent slices into one string and
                    // passes the width of the first slice to StrToDouble: 8 of 10 here, and 5 of 7
                    // and 5 of 9 below.
                    cZJin.mCost = TrFuncs.StrToDouble(TrFuncs.MidX(Line, 35, 8) + TrFuncs.MidX(Line, 43, 2), 8, true);
                    cZJin.nIltu = TrFuncs.StrToDouble(TrFuncs.MidX(Line, 45, 5) + TrFuncs.MidX(Line, 50, 2), 5, true);
                    cZJin.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(Line, 52, 3), true);
                    cZJin.nHwetu = TrFuncs.StrToDouble(TrFuncs.MidX(Line, 55, 5) + TrFuncs.MidX(Line, 60, 4), 5, true);
                    cZJin.mAmount = TrFuncs.StrToLong(TrFuncs.MidX(Line, 64, 10), true);
                    cZJin.mBaseCost = TrFuncs.StrToLong(TrFuncs.MidX(Line, 74, 10), true);
                    cZJin.mYakdiff = TrFuncs.StrToLong(TrFuncs.MidX(Line, 84, 10), true);
                    cZJin.cdChangeday = TrFuncs.MidX(Line, 94, 8);

                    // The extra block depends on the exact length. 133 adds cDenture at 102, 149
                    // adds hospital fields at 102, and 181 has both, with the hospital fields
                    // moved 32 bytes later. Any other length keeps only the base fields without an
                    // error.
                    switch (TrFuncs.LenX(sLineList))
                    {
                        case 133:
                            cZJin.cDenture = TrFuncs.MidX(Line, 102, 32);
                            break;
                        case 149:
                            cZJin.cJH = TrFuncs.MidX(Line, 114, 1);
                            cZJin.cHosGubun = TrFuncs.MidX(Line, 102, 2);
                            cZJin.cHosCode = TrFuncs.MidX(Line, 104, 10);
                            cZJin.cKwamok = TrFuncs.MidX(Line, 119, 2);
                            cZJin.cHosKwamok = TrFuncs.MidX(Line, 121, 3);
                            cZJin.cHosGroupKwamok = TrFuncs.MidX(Line, 124, 3);
                            cZJin.cHosDoctor = TrFuncs.MidX(Line, 127, 10);
                            cZJin.cHosDoctor2 = TrFuncs.MidX(Line, 137, 10);
                            break;
                        case 181:
                            cZJin.cDenture = TrFuncs.MidX(Line, 102, 32);
                            cZJin.cJH = TrFuncs.MidX(Line, 146, 1);
                            cZJin.cHosGubun = TrFuncs.MidX(Line, 134, 2);
                            cZJin.cHosCode = TrFuncs.MidX(Line, 136, 10);
                            cZJin.cKwamok = TrFuncs.MidX(Line, 151, 2);
                            cZJin.cHosKwamok = TrFuncs.MidX(Line, 153, 3);
                            cZJin.cHosGroupKwamok = TrFuncs.MidX(Line, 156, 3);
                            cZJin.cHosDoctor = TrFuncs.MidX(Line, 159, 10);
                            cZJin.cHosDoctor2 = TrFuncs.MidX(Line, 169, 10);
                            break;
                    }
                    // With bSam set, this overrides whatever the length-specific block set: it
                    // copies cGubun and cCode and takes the subject codes from the last statement.
                    if (TrPublic.loginInfo.bSam)
                    {
                        cZJin.cHosGubun = cZJin.cGubun;
                        cZJin.cHosCode = cZJin.cCode;
                        cZJin.cKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cKwamok;
                        cZJin.cHosKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok;
                        cZJin.cHosGroupKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosGroupKwamok;
                    }

                    // 음수 일련번호를 처리한다.
                    // 음수일때는 한글8자리, 숫자4자리로 변경해서 저장한다.
                    // 숫자로 변경한후 계산시 -를 붙여준다.
                    if (cZJin.cIlyun[0] >= 'A')
                    {
                        Serialnum = Convert.ToInt32(cZJin.cIlyun[0]) - 55 + TrFuncs.MidX(cZJin.cIlyun, 2, 4);
                    }
                    else
                    {
                        Serialnum = cZJin.cIlyun;
                    }

                    cZJin.lcIlyun = TrFuncs.StrToLong(Serialnum, true);

                    cSL.cZJinList.Add(cZJin);
                }
                else
                {
                    //   한방 청구시는 스톨 방식으로 읽지 않기 때문에 기입이 올바르지 않아도 아래 메시지를 보여주지 않는다.    //2014-12-22
                    if (TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 6 && loginInfo.blLocal)
                    {
                        TrFuncs.btnOk("SamFile에 파일 구분자 값이 올바르지 않습니다." + (char)13 +
                                            "일반내역 : A 기입" + (char)13 +
                                            "상병내역 : B 기입" + (char)13 +
                                            "진료내역 : C 기입" + (char)13 +
                                            "처방내역 : D 기입" + (char)13 +
                                            "특정내역 : E 기입" + (char)13 +
                                            "전산실이나 OCS 업체에 문의하세요!", "확인");
                    }
                    return false;
                }

                bResult = true;
                return bResult;

            }
            catch (Exception ex)
            {
                // Any exception ends here, including the deliberate ones above and an index of −1
                // on an empty statement list. Its message is shown and false is returned.
                TrFuncs.btnOk(ex.Message, "확인");
                bResult = false;
                return bResult;
            }
        }
        
        #endregion

        #region <3.1.3 한방 일반 청구 set하기 : 1줄 읽기>

        /// <summary>
        /// Parses a statement line that has no record-type character, so the leading fields sit one
        /// position earlier than in the A branch (cSusik at 16 instead of 17). The cJenggu, cPath
        /// and mYakdiff fields are not read at all. It reads from the string rather than a byte
        /// array, and takes the version from cSL.cZChung.cVersion instead of a parameter. Unlike
        /// the A branch, there is no duplicate check and no early return for iUseGubun 3 or 6.
        /// </summary>
        public bool setMyungStdJaboHanbangIlban(string sLineList, clsLayout cSL)
        {
            bool blResult = false;
            int nBaseLen = 167;
            string sLine;
            string cSerial;
            int nLineLen = 0;

            try
            {
                sLine = sLineList;

                nLineLen = TrFuncs.LenX(sLine);

                // Same institution-code check as in the A branch, moved to positions 20–27 and
                // again enforced only when blLocal is set.
                if (cSL.cZChung.cSamkiho.Trim() != TrFuncs.MidX(sLine, 20, 8).Trim())
                {
                    if (loginInfo.blLocal)
                    {
                        throw new Exception("요양기관기호 불일치:" + TrFuncs.MidX(sLine, 20, 8));
                    }
                }
                // Only 167 or 260 characters are expected. Other lengths throw only when blLocal
                // is set; otherwise parsing proceeds.
                if (nLineLen != nBaseLen && nLineLen != nBaseLen + 93)
                {
                    if (loginInfo.blLocal)
                    {
                        throw new Exception("일반내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 19, 5));
                    }
                }

                // Replaces the cZMyung field, which setMyungStdJaboHanbangSangbyung later updates
                // with the main diagnosis.
                cZMyung = new clsZMyung();

                cZMyung.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                cZMyung.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                cZMyung.cSusik = TrFuncs.MidX(sLine, 16, 4);
                cZMyung.cChungGubun = TrFuncs.MidX(sLine, 28, 1);
                cZMyung.cPreJubsunum = TrFuncs.MidX(sLine, 29, 7);
                cZMyung.cPreIlyun = TrFuncs.MidX(sLine, 36, 5);
                cZMyung.cPreJibul = TrFuncs.MidX(sLine, 41, 2);
                cZMyung.cdIpwonil = TrFuncs.MidX(sLine, 43, 8);
                cZMyung.vcSago_num = TrFuncs.MidX(sLine, 51, 30);
                cZMyung.vcJigeup_num = TrFuncs.MidX(sLine, 81, 17);
                cZMyung.cSujin = TrFuncs.MidX(sLine, 98, 20);
                cZMyung.cJumin = TrFuncs.MidX(sLine, 118, 13);
                cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 131, 3), true);
                cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 134, 3), true);
                cZMyung.cResult = TrFuncs.MidX(sLine, 137, 1);
                cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 138, 10), true);
                cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 148, 10), true);
                cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 158, 10), true);

                // Only the 260-character form has the hospital block, starting at 168 right after
                // the 167-character base. nGasanyul and hosp_gasan are handled as in the A branch.
                if (nBaseLen + 93 == nLineLen)   //3.1.1 버전 부터는 병원내부서식자료존재
                {
                    if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "010", 3) >= 0)     //3.1.0 버전 이상
                    {
                        cZMyung.cChart = TrFuncs.MidX(sLine, 177, 10);
                        cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 200, 3), true);
                        cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 168, 2);
                        cZMyung.cHosConNum = TrFuncs.MidX(sLine, 170, 5);
                        cZMyung.cHosType = TrFuncs.MidX(sLine, 175, 2);
                        cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 187, 3);
                        cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 208, 3);
                        cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 190, 10);
                        cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 211, 10);
                        cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 221, 10);
                        cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 203, 3),true);

                        if (cSL.cZChung.hosp_gasan == 0 && TrPublic.loginInfo.cUserGubun == "1")
                        {
                            cSL.cZChung.hosp_gasan = cZMyung.nGasanyul;
                        }
                    }
                }
                else
                {
                    cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                }

                // 음수 일련번호를 처리한다.
                // 음수일때는 한글8자리, 숫자4자리로 변경해서 저장한다.
                // 숫자로 변경한후 계산시 -를 붙여준다.
                if (cZMyung.cIlyun[0] >= 'A')
                {
                    // Same serial conversion as in setMyungStdJabo; for example "B0007" gives 66 −
                    // 55 = 11, then "110007".
                    cSerial = Convert.ToInt32(cZMyung.cIlyun[0]) - 55 + TrFuncs.MidX(cZMyung.cIlyun, 2, 4);
                }
                else
                {
                    cSerial = cZMyung.cIlyun;
                }

                cZMyung.lcIlyun = TrFuncs.StrToLong(cSerial, true);

                // The statement is added even when its serial repeats an earlier one.
                cSL.cZMyungList.Add(cZMyung);

                blResult = true;
                return blResult;
            }
            catch (Exception ex)
            {
                TrFuncs.btnOk(ex.Message, "확인");
                blResult = false;
                return blResult;
            }
        }
        #endregion

        #region <3.1.3 한방 상병 청구 set하기 : 1줄 읽기>

        /// <summary>
        /// Stores a diagnosis line only if its padded serial equals sSerial, so sSerial has to be
        /// in the same five-character zero-padded form, such as "00012". On a mismatch nothing is
        /// stored, readNewLine2 becomes false and true is returned. On a match readNewLine2 becomes
        /// true. Main diagnoses go into the cZMyung field rather than into the list's last entry.
        /// </summary>
        public bool setMyungStdJaboHanbangSangbyung(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine2)
        {
            bool blResult = false;
            string sLine;
            int nLineLen = 0;

            try
            {
                sLine = sLineList;
                nLineLen = TrFuncs.LenX(sLineList);

                // Lengths 32 and 38 are expected. A length error throws only when blLocal is set,
                // and it throws before readNewLine2 is assigned, so the flag keeps the value the
                // caller passed.
                switch (nLineLen)
                {
                    case 32: break;
                    case 38: break;
                    default:
                        if (loginInfo.blLocal)
                        {
                            throw new Exception("상병내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 11, 5));
                        }
                        break;
                }
                clsZSang cZSang = new clsZSang();

                cZSang.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                cZSang.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                if (cZSang.cIlyun != sSerial)
                {
                    readNewLine2 = false;
                    return true;
                }
                else
                {
                    readNewLine2 = true;
                }
                
                cZSang.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                cZSang.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                cZSang.cSangGbn = TrFuncs.MidX(sLine, 16, 1);
                cZSang.cSang = TrFuncs.MidX(sLine, 17, 6);
                cZSang.cKwamok = TrFuncs.MidX(sLine, 23, 2);
                cZSang.cdGesiil = TrFuncs.MidX(sLine, 25, 8);
                // The 38-character form adds hospital subject codes at 33–38. The 32-character
                // form falls back to cKwamok under bSam, as in the B branch.
                if(TrFuncs.LenX(sLineList) == 38)
                {
                    cZSang.cHosKwamok = TrFuncs.MidX(sLine, 33, 3);
                    cZSang.cHosGroupKwamok = TrFuncs.MidX(sLine, 36, 3);
                }
                else    //육안 청구 2018-02-05
                {
                    if (TrPublic.loginInfo.bSam)
                    {
                        cZSang.cHosKwamok = cZSang.cKwamok;
                        cZSang.cHosGroupKwamok = cZSang.cKwamok;
                    }
                }

                string cSerial;

                // 상병내역건수에 의해 라인번호를 정한다.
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

                // This writes to the cZMyung field set by setMyungStdJaboHanbangIlban, so that
                // method must already have run for the same statement.
                if (cZSang.cSangGbn == "1")
                {
                    cZMyung.cdGesiil = cZSang.cdGesiil.Equals(string.Empty) ? "20010101" : cZSang.cdGesiil;
                    cZMyung.cJusang = cZSang.cSang;
                    cZMyung.cKwamok = cZSang.cKwamok;
                    if (TrPublic.loginInfo.bSam)
                    {
                        cZMyung.cHosKwamok = cZSang.cKwamok;
                        cZMyung.cHosGroupKwamok = cZSang.cKwamok;
                    }
                }
                
                // 음수 일련번호를 처리한다.
                // 음수일때는 한글8자리, 숫자4자리로 변경해서 저장한다.
                // 숫자로 변경한후 계산시 -를 붙여준다.
                if (cZSang.cIlyun[0] >= 'A')
                {
                    cSerial = Convert.ToInt32(cZSang.cIlyun[0]) - 55 + TrFuncs.MidX(cZSang.cIlyun, 2, 4);
                }
                else
                {
                    cSerial = cZSang.cIlyun;
                }

                cZSang.lcIlyun = TrFuncs.StrToLong(cSerial, true);

                cSL.cZSangList.Add(cZSang);

                blResult = true;
                return blResult;
            }
            catch (Exception ex)
            {
                // Exceptions, including the length error above, are shown and turned into a false
                // result.
                TrFuncs.btnOk(ex.Message, "확인");
                blResult = false;
                return blResult;
            }
        }
        #endregion

    }
}
