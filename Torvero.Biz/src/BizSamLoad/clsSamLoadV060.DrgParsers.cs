using System;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        /* ========================================================================= 
'     Funtion Name               : setMyungStd060DrgIlban
'     Description                : 명세서일반내역의 내용을 자료형으로 변환해서 List에 저장
'     Create Date                : 2.0.0.0 
'     Update date                : 최초작성		
'     Calling program            :
'     Variable                   : bat : string series, idx: 시작위치
'     Calling Function           : None
'     Release Program            : None
'     User                       : 
''*************************************************************************/
        #region setMyungStd060DrgIlban(string sLineList, clsLayout cSL)
        private bool setMyungStd060DrgIlban(string sLineList, clsLayout cSL)
        {
            // Stays false for versions 060 and 061 and for any version outside the switch, so
            // those calls return false without adding a statement.
            bool retBool = false;
            string sTemp;
            // Expected length of a 062-065 record; the 066-and-later branch replaces it with its
            // own value.
            int recordSize = 255;
            // Used twice in the 066-and-later branch: first as the 20-character widening of the
            // DRG add-on code, then as the length of the version-specific amount tail.
            int recordSize2 = 0;

            try
            {
                sTemp = sLineList;
                // The provider code in characters 20-27 must match the header's code after
                // trimming; a mismatch is raised only when loginInfo.blLocal is set, otherwise the
                // line is parsed anyway.
                if (cSL.cZChung.cSamkiho.Trim() != TrFuncs.MidX(sTemp, 20, 8).Trim() && loginInfo.blLocal)
                {
                    throw new Exception("요양기관기호 불일치:" + TrFuncs.MidX(sTemp, 20, 8));
                }

                switch (cSL.cZChung.cVersion)
                {
                    case "060":
                    case "061":
                        // 060 and 061 only show a notice; retBool stays false and nothing is added
                        // to cZMyungList.
                        TrFuncs.btnOk("062 이상 버전만 지원합니다.", "확인");
                        break;
                    case "062":
                    case "063":
                    case "064":
                    case "065":
                        // Any of 062-065 accepts a 255- or 258-character line; other lengths throw
                        // only under blLocal.
                        if (TrFuncs.LenX(sTemp) != recordSize && TrFuncs.LenX(sTemp) != (recordSize + 3) && loginInfo.blLocal)
                        {
                            throw new Exception("일반내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sTemp, 11, 5));

                        }
                        // A new object replaces the shared cZMyung here, so the detail parsers
                        // that run afterwards refer to this statement.
                        cZMyung = new clsZMyung();
                        cZMyung.cChungnum = TrFuncs.MidX(sTemp, 1, 10);
                        // The serial is trimmed and zero-padded to five characters, e.g. " 12  "
                        // becomes "00012".
                        cZMyung.cIlyun = TrFuncs.MidX(sTemp, 11, 5).Trim().PadLeft(5, '0');
                        cZMyung.lcIlyun = TrFuncs.StrToLong(cZMyung.cIlyun, true);
                        cZMyung.cSusik = TrFuncs.MidX(sTemp, 16, 4);
                        // Version 065 carries an 11-character cBojangKiho instead of 8, so every
                        // later field in this branch sits three positions further right than in
                        // 062-064.
                        if (cSL.cZChung.cVersion == "065")
                        {
                            cZMyung.cBojangKiho = TrFuncs.MidX(sTemp, 28, 11);
                            cZMyung.cBohoJonggu = TrFuncs.MidX(sTemp, 39, 1);
                            cZMyung.cGongsang = TrFuncs.MidX(sTemp, 40, 1);
                            cZMyung.cChungGubun = TrFuncs.MidX(sTemp, 41, 1);
                            cZMyung.cPreJubsunum = TrFuncs.MidX(sTemp, 42, 7);
                            cZMyung.cPreIlyun = TrFuncs.MidX(sTemp, 49, 5);
                            cZMyung.cPreJibul = TrFuncs.MidX(sTemp, 54, 2);
                            cZMyung.cName = TrFuncs.MidX(sTemp, 56, 20);
                            cZMyung.cJnum = TrFuncs.MidX(sTemp, 76, 20);
                            cZMyung.cSujin = TrFuncs.MidX(sTemp, 96, 20);
                            cZMyung.cJumin = TrFuncs.MidX(sTemp, 116, 13);
                            cZMyung.cResult = TrFuncs.MidX(sTemp, 129, 1);
                            cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 130, 3), true);
                            cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 133, 3), true);
                            cZMyung.cPath = TrFuncs.MidX(sTemp, 136, 1);
                            cZMyung.cIPath = TrFuncs.MidX(sTemp, 137, 1);
                            cZMyung.cDrgNum = TrFuncs.MidX(sTemp, 138, 6);
                            cZMyung.cDrgBugaCode = TrFuncs.MidX(sTemp, 144, 5);
                            // Amounts are ten characters each, back to back from position 149 to
                            // 258.
                            cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 149, 10), true);
                            cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 159, 10), true);
                            cZMyung.mSelfOver = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 169, 10), true);
                            cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 179, 10), true);
                            cZMyung.mHangwiChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 189, 10), true);
                            cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 199, 10), true);
                            cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 209, 10), true);
                            cZMyung.mBhBaekBonin = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 219, 10), true);
                            cZMyung.mUnPayChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 229, 10), true);
                            cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 239, 10), true);
                            cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 249, 10), true);
                        }
                        else
                        {
                            cZMyung.cBojangKiho = TrFuncs.MidX(sTemp, 28, 8);
                            cZMyung.cBohoJonggu = TrFuncs.MidX(sTemp, 36, 1);
                            cZMyung.cGongsang = TrFuncs.MidX(sTemp, 37, 1);
                            cZMyung.cChungGubun = TrFuncs.MidX(sTemp, 38, 1);
                            cZMyung.cPreJubsunum = TrFuncs.MidX(sTemp, 39, 7);
                            cZMyung.cPreIlyun = TrFuncs.MidX(sTemp, 46, 5);
                            cZMyung.cPreJibul = TrFuncs.MidX(sTemp, 51, 2);
                            cZMyung.cName = TrFuncs.MidX(sTemp, 53, 20);
                            cZMyung.cJnum = TrFuncs.MidX(sTemp, 73, 20);
                            cZMyung.cSujin = TrFuncs.MidX(sTemp, 93, 20);
                            cZMyung.cJumin = TrFuncs.MidX(sTemp, 113, 13);
                            cZMyung.cResult = TrFuncs.MidX(sTemp, 126, 1);
                            cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 127, 3), true);
                            cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 130, 3), true);
                            cZMyung.cPath = TrFuncs.MidX(sTemp, 133, 1);
                            cZMyung.cIPath = TrFuncs.MidX(sTemp, 134, 1);
                            cZMyung.cDrgNum = TrFuncs.MidX(sTemp, 135, 6);
                            cZMyung.cDrgBugaCode = TrFuncs.MidX(sTemp, 141, 5);
                            // The same ten-character amounts, running from 146 to 255.
                            cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 146, 10), true);
                            cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 156, 10), true);
                            cZMyung.mSelfOver = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 166, 10), true);
                            cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 176, 10), true);
                            cZMyung.mHangwiChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 186, 10), true);
                            cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 196, 10), true);
                            cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 206, 10), true);
                            cZMyung.mBhBaekBonin = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 216, 10), true);
                            cZMyung.mUnPayChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 226, 10), true);
                            cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 236, 10), true);
                            cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 246, 10), true);
                        }
                        // The last entry of cZMyungList is the one setMyungStd060DrgSpecial may
                        // update with an MX999 chart number.
                        cSL.cZMyungList.Add(cZMyung);
                        retBool = true;
                        break;
                    case "066":
                    case "067":
                    case "068":
                    case "069":
                    case "080":
                    case "081":
                    case "083":
                    case "084":
                    case "085":
                    case "086":
                    case "087":
                        // From version 066 on, the base record is 288 characters. Each later
                        // version band appends amount fields: 083 gives 298, 085
                        // gives 308, and 087 gives 348. The checks run from highest to lowest so
                        // that each version gets the largest band it reaches.
                        recordSize = 288;
                        // Widens cDrgBugaCode from 5 to 25 characters (positions 144-168) and
                        // shifts every amount after it by 20, so mBohoonChung ends at position
                        // 288, the base length.
                        recordSize2 = 20;
                        // TrFuncs.StrNCmp compares the first three characters of the version, so
                        // "084" passes the 083 test but not the 085 test and gets 298; 066 through
                        // 081 all end at 288.
                        if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "087", 3) >= 0)
                        {
                            recordSize = 348;
                        }
                        else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "085", 3) >= 0)
                        {
                            recordSize = 308;
                        }
                        else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "083", 3) >= 0)
                        {
                            recordSize = 298;
                        }
                        else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "080", 3) >= 0)
                        {
                            recordSize = 288;
                        }
                        // Besides the base length, a line may carry a 93-character extension of
                        // hospital-side fields, read further down; any other length throws only
                        // under blLocal.
                        if (TrFuncs.LenX(sTemp) != recordSize && TrFuncs.LenX(sTemp) != (recordSize + 93) && loginInfo.blLocal)
                        {
                            throw new Exception("일반내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sTemp, 11, 5));

                        }
                        cZMyung = new clsZMyung();
                        cZMyung.cChungnum = TrFuncs.MidX(sTemp, 1, 10);
                        cZMyung.cIlyun = TrFuncs.MidX(sTemp, 11, 5).Trim().PadLeft(5, '0');
                        cZMyung.lcIlyun = TrFuncs.StrToInt(cZMyung.cIlyun, true);
                      
                        cZMyung.cSusik = TrFuncs.MidX(sTemp, 16, 4);
                        cZMyung.cBojangKiho = TrFuncs.MidX(sTemp, 28, 11);
                        cZMyung.cBohoJonggu = TrFuncs.MidX(sTemp, 39, 1);
                        cZMyung.cGongsang = TrFuncs.MidX(sTemp, 40, 1);
                        cZMyung.cChungGubun = TrFuncs.MidX(sTemp, 41, 1);
                        cZMyung.cPreJubsunum = TrFuncs.MidX(sTemp, 42, 7);
                        cZMyung.cPreIlyun = TrFuncs.MidX(sTemp, 49, 5);
                        cZMyung.cPreJibul = TrFuncs.MidX(sTemp, 54, 2);
                        cZMyung.cName = TrFuncs.MidX(sTemp, 56, 20);
                        cZMyung.cJnum = TrFuncs.MidX(sTemp, 76, 20);
                        cZMyung.cSujin = TrFuncs.MidX(sTemp, 96, 20);
                        cZMyung.cJumin = TrFuncs.MidX(sTemp, 116, 13);
                        cZMyung.cResult = TrFuncs.MidX(sTemp, 129, 1);
                        cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 130, 3), true);
                        cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 133, 3), true);
                        cZMyung.cPath = TrFuncs.MidX(sTemp, 136, 1);
                        cZMyung.cIPath = TrFuncs.MidX(sTemp, 137, 1);
                        cZMyung.cDrgNum = TrFuncs.MidX(sTemp, 138, 6);
                        cZMyung.cDrgBugaCode = TrFuncs.MidX(sTemp, 144, 5 + recordSize2);
                        // For example, mChong sits at 169-178, and mSupport, present only in this
                        // branch, at 209-218.
                        cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 149 + recordSize2, 10), true);
                        cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 159 + recordSize2, 10), true);
                        cZMyung.mSelfOver = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 169 + recordSize2, 10), true);
                        cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 179 + recordSize2, 10), true);
                        cZMyung.mSupport = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 189 + recordSize2, 10), true);
                        cZMyung.mHangwiChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 199 + recordSize2, 10), true);
                        cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 209 + recordSize2, 10), true);
                        cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 219 + recordSize2, 10), true);
                        cZMyung.mBhBaekBonin = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 229 + recordSize2, 10), true);
                        cZMyung.mUnPayChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 239 + recordSize2, 10), true);
                        cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 249 + recordSize2, 10), true);
                        cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 259 + recordSize2, 10), true);
                        // recordSize2 is reset and now counts the characters appended after
                        // position 288, ending at 0, 10, 20 or 60, so that 288 + recordSize2
                        // equals the recordSize chosen above.
                        recordSize2 = 0;
                        if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "083", 3) >= 0)
                        {
                            // 083 and later: one extra amount at 289-298.
                            cZMyung.mBaekBoninChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 289, 10), true);
                            recordSize2 = 10;
                        }
                        if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "085", 3) >= 0)
                        {
                            // 085 and later: one more at 299-308.
                            cZMyung.mBohoonBonin = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 299, 10), true);
                            recordSize2 += 10;
                        }
                        if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "087", 3) >= 0)
                        {
                            // 087 and later: four amounts filling 309-348.
                            cZMyung.mBaekUnderChong = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 309, 10), true);
                            cZMyung.mBaekUnderBonin = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 319, 10), true);
                            cZMyung.mBaekUnderChung = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 329, 10), true);
                            cZMyung.mBaekUnderBhChung = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 339, 10), true);
                            recordSize2 += 40;
                        }
                        // The extension starts right after the version tail, at 289 + recordSize2;
                        // for 087 (recordSize2 60) cHosPatientType is at 349-350 and cChart at
                        // 358-367. The assignments are not in position order, so check each offset
                        // on its own when editing.
                        if (TrFuncs.LenX(sTemp) == (recordSize + 93))
                        {
                            cZMyung.cChart = TrFuncs.MidX(sTemp, 298 + recordSize2, 10);
                            cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 321 + recordSize2, 3), true);
                            cZMyung.cHosPatientType = TrFuncs.MidX(sTemp, 289 + recordSize2, 2);
                            cZMyung.cHosConNum = TrFuncs.MidX(sTemp, 291 + recordSize2, 5);
                            cZMyung.cHosType = TrFuncs.MidX(sTemp, 296 + recordSize2, 2);
                            cZMyung.cHosKwamok = TrFuncs.MidX(sTemp, 308 + recordSize2, 3);
                            cZMyung.cHosGroupKwamok = TrFuncs.MidX(sTemp, 329 + recordSize2, 3);
                            cZMyung.cHosDoctor = TrFuncs.MidX(sTemp, 311 + recordSize2, 10);
                            cZMyung.cHosDoctor2 = TrFuncs.MidX(sTemp, 332 + recordSize2, 10);
                            cZMyung.cHosSimsaja = TrFuncs.MidX(sTemp, 342 + recordSize2, 10);
                            cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 324 + recordSize2, 3), true);
                        }


                        // Without the extension cChart is not assigned here;
                        // setMyungStd060DrgSpecial may fill it from an MX999 row when
                        // bMx999IsChart is on.
                        cSL.cZMyungList.Add(cZMyung);
                        retBool = true;
                        break;
                    // Any version not listed, such as 070 or 082, returns false without a message.
                    default:
                        retBool = false;
                        break;
                }
                return retBool;
            }
            catch (Exception ce)
            {
                // Any exception, including the length and provider-code checks above, is shown to
                // the user and turned into a false return.
                TrFuncs.btnOk(ce.Message, "확인");
                retBool = false;
                return retBool;
            }
        }
        #endregion
        /* End of setMyungStd060DrgIlban ====================================================================*/

        /* ============================================================================= 
'     Funtion Name               : setMyungStd060DrgSangbyung
'     Description                : 명세서 상병내역 자료를 변환해서 List에 저장
'     Create Date                : 2.0.0.0 
'     Update date                : 최초작성		
'     Calling program            : 
'     Variable                   : bat : string series, idx: 시작위치, se : 일련번호
'     Calling Function           : None
'     Release Program            : None
'     User                       : 
''*************************************************************************/
        #region setMyungStd060DrgSangbyung()
        private bool setMyungStd060DrgSangbyung(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine2)
        {
            bool retBool = false;
            string sTemp;
            // Holds the extra diagnosis codes found after the fixed part of the line; there are
            // ten slots, while the validated lengths for 084 and later allow at most nine codes.
            string[] sSangBunho = new string[10];
            try
            {
                sTemp = sLineList;
                // Accepted layouts by version: before 081, 30 fixed characters plus 5-character
                // codes; 081-083, 31 plus 6-character codes; 084-085, the same but at most 85
                // characters (nine codes); 086 and later, 42 plus 6-character codes, at most 96
                // characters or exactly 102. Under 086, for example, a 60-character line passes
                // and a 61-character one fails.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) < 0 && (TrFuncs.LenX(sTemp) < 30 || TrFuncs.LenX(sTemp) % 5 != 0) ||
                    (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) >= 0 && TrFuncs.StrNCmp(cSL.cZChung.cVersion, "083", 3) <= 0 && (TrFuncs.LenX(sTemp) < 31 || ((TrFuncs.LenX(sTemp) - 31) % 6) != 0)) ||
                    (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "084", 3) >= 0 &&
                     TrFuncs.StrNCmp(cSL.cZChung.cVersion, "085", 3) <= 0 &&
                     (TrFuncs.LenX(sTemp) < 31 ||
                      ((TrFuncs.LenX(sTemp) - 31) % 6) != 0 || TrFuncs.LenX(sTemp) > 85)) ||
                    (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0 &&
                     (TrFuncs.LenX(sTemp) < 42 ||
                      ((TrFuncs.LenX(sTemp) - 42) % 6) != 0 || ((TrFuncs.LenX(sTemp) > 96) && (TrFuncs.LenX(sTemp) != 102)))))
                {
                    // A failed layout check throws only under blLocal; otherwise parsing goes on
                    // with whatever length arrived.
                    if (loginInfo.blLocal)
                    {
                        throw new Exception("상병내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sTemp, 11, 5));
                    }
                }


                clsZSang zSang = new clsZSang();

                int nCountSang = 0;
                int nLoop = 0;
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                {
                    if (TrFuncs.LenX(sTemp) > 96)
                    {
                        // Only a 102-character line gets here: (102 - 42 - 6) / 6 = 9 codes, and
                        // its final six characters are not read as a code.
                        nLoop = ((TrFuncs.LenX(sTemp) - 42) - 6) / 6;
                    }
                    else
                    {
                        // For example, a 60-character line gives (60 - 42) / 6 = 3 codes.
                        nLoop = ((TrFuncs.LenX(sTemp) - 42) / 6);
                    }
                }
                else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) >= 0)
                {
                    nLoop = (TrFuncs.LenX(sTemp) - 31) / 6;
                }
                else
                {
                    // Older layout with five-character codes after 30 fixed characters, e.g. 45
                    // characters give 3.
                    nLoop = (TrFuncs.LenX(sTemp) - 30) / 5;
                }
                // After the loop nCountSang is the number of codes before the first blank one,
                // e.g. codes "A01", blank, "B02" give 1; with no blank it equals nLoop.
                for (nCountSang = 0; nCountSang < nLoop; nCountSang++)
                {
                    if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                    {
                        // Codes start at 43 for 086 and later, at 32 for 081-085 and at 31 before
                        // 081.
                        sSangBunho[nCountSang] = TrFuncs.MidX(sTemp, 43 + (nCountSang * 6), 6);
                    }
                    else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) >= 0)
                    {
                        sSangBunho[nCountSang] = TrFuncs.MidX(sTemp, 32 + (nCountSang * 6), 6);
                    }
                    else
                    {
                        sSangBunho[nCountSang] = TrFuncs.MidX(sTemp, 31 + (nCountSang * 5), 5);
                    }
                    if (sSangBunho[nCountSang].Trim() == "")
                    {
                        break;
                    }

                }

                zSang.cChungnum = TrFuncs.MidX(sTemp, 1, 10);
                zSang.cIlyun = TrFuncs.MidX(sTemp, 11, 5).Trim().PadLeft(5, '0');
                zSang.lcIlyun = TrFuncs.StrToLong(zSang.cIlyun, true);


                // The fixed part of the line becomes the row marked "1"; each extra code below
                // becomes a row marked "2".
                zSang.cSangGbn = "1";

                // From 081 on the diagnosis code is six characters, so the date and subject sit
                // one position later than in the older layout.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) >= 0)
                {
                    zSang.cSang = TrFuncs.MidX(sTemp, 16, 6);
                    zSang.cdGesiil = TrFuncs.MidX(sTemp, 22, 8);
                    zSang.cKwamok = TrFuncs.MidX(sTemp, 30, 2);
                    // Hospital-side subject fields are read from the line only when loginInfo.bSam
                    // is off; under bSam they are copied from cKwamok further down.
                    if (!TrPublic.loginInfo.bSam)
                    {
                        zSang.cHosKwamok = TrFuncs.MidX(sTemp, 32, 3);
                        zSang.cHosGroupKwamok = TrFuncs.MidX(sTemp, 35, 3);
                    }
                    // For 086 and later a license type and a ten-character number occupy 32-42, so
                    // the hospital subject fields are read again from 43 and 46, replacing the
                    // values just taken from 32 and 35.
                    if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                    {
                        zSang.cLicense = TrFuncs.MidX(sTemp, 32, 1);
                        zSang.cLicense_Num = TrFuncs.MidX(sTemp, 33, 10);
                        if (!TrPublic.loginInfo.bSam)
                        {
                            zSang.cHosKwamok = TrFuncs.MidX(sTemp, 43, 3);
                            zSang.cHosGroupKwamok = TrFuncs.MidX(sTemp, 46, 3);
                        }
                    }
                }
                else
                {
                    // The older layout replaces the padded serial with the raw five characters, so
                    // the serial check below compares that unpadded text against sSerial.
                    zSang.cIlyun = TrFuncs.MidX(sTemp, 11, 5);
                    zSang.cSang = TrFuncs.MidX(sTemp, 16, 5);
                    zSang.cdGesiil = TrFuncs.MidX(sTemp, 21, 8);
                    zSang.cKwamok = TrFuncs.MidX(sTemp, 29, 2);
                    if (!TrPublic.loginInfo.bSam)
                    {
                        zSang.cHosKwamok = TrFuncs.MidX(sTemp, 31, 3);
                        zSang.cHosGroupKwamok = TrFuncs.MidX(sTemp, 34, 3);
                    }
                }

                if (zSang.cIlyun != sSerial) // 명일련번호가 틀리면 다음으로 넘김
                {
                    // The ref flag tells the caller the line was not consumed; true is still
                    // returned because this is not an error, and nothing has been added to any
                    // list.
                    readNewLine2 = false;
                    return true;
                }
                readNewLine2 = true;

                // nLine starts at 1 for the first diagnosis of each statement. Later main rows and
                // sub rows of the same statement number on from the previous list entry.
                if (cSL.cZSangList.Count == 0 || cSL.cZSangList[cSL.cZSangList.Count - 1].cIlyun.Trim().PadLeft(5, '0') != zSang.cIlyun.Trim().PadLeft(5, '0'))
                {
                    zSang.nLine = 1;
                }
                else
                {
                    zSang.nLine = cSL.cZSangList[cSL.cZSangList.Count - 1].nLine + 1;
                }

                // The fixed-part row's date, code, subject and license number are written into the
                // shared cZMyung; when several diagnosis lines belong to one statement, the last
                // one parsed wins.
                cZMyung.cdGesiil = zSang.cdGesiil;
                cZMyung.cJusang = zSang.cSang;
                cZMyung.cKwamok = zSang.cKwamok;
                cZMyung.cLicense_Num = zSang.cLicense_Num;
                // Under bSam the hospital subject fields of both the statement and the row mirror
                // the claim subject cKwamok.
                if (TrPublic.loginInfo.bSam)
                {
                    cZMyung.cHosKwamok = zSang.cKwamok;
                    cZMyung.cHosGroupKwamok = zSang.cKwamok;
                    zSang.cHosKwamok = zSang.cKwamok;
                    zSang.cHosGroupKwamok = zSang.cKwamok;
                }
                cSL.cZSangList.Add(zSang);


                // One row per collected code, stopping at the first blank code counted above.
                for (int i = 0; i < nCountSang; i++)
                {
                    clsZSang zSang2 = new clsZSang();
                    zSang2.cChungnum = TrFuncs.MidX(sTemp, 1, 10);
                    // Unlike the fixed-part row, these rows keep the raw, unpadded serial.
                    zSang2.cIlyun = TrFuncs.MidX(sTemp, 11, 5);
                    zSang2.cSang = sSangBunho[i];
                    zSang2.cSangGbn = "2";
                    if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) >= 0)
                    {
                        zSang2.cdGesiil = TrFuncs.MidX(sTemp, 22, 8);
                        zSang2.cKwamok = TrFuncs.MidX(sTemp, 30, 2);
                        if (!TrPublic.loginInfo.bSam)
                        {
                            // For 081 and later the hospital subjects are copied from the
                            // fixed-part row rather than read from the line again.
                            zSang2.cHosKwamok = zSang.cHosKwamok;
                            zSang2.cHosGroupKwamok = zSang.cHosGroupKwamok;
                        }
                    }
                    else
                    {
                        zSang2.cdGesiil = TrFuncs.MidX(sTemp, 21, 8);
                        zSang2.cKwamok = TrFuncs.MidX(sTemp, 29, 2);
                        if (!TrPublic.loginInfo.bSam)
                        {
                            zSang2.cHosKwamok = TrFuncs.MidX(sTemp, 31, 3);
                            zSang2.cHosGroupKwamok = TrFuncs.MidX(sTemp, 34, 3);
                        }
                    }

                    // Numbering continues from the last list entry, e.g. a fixed-part row at nLine
                    // 1 followed by two codes gives 2 and 3.
                    zSang2.nLine = cSL.cZSangList[cSL.cZSangList.Count - 1].nLine + 1;


                    if (TrPublic.loginInfo.bSam)
                    {
                        zSang2.cHosKwamok = zSang2.cKwamok;
                        zSang2.cHosGroupKwamok = zSang2.cKwamok;
                    }


                    cSL.cZSangList.Add(zSang2);
                    
                }



                retBool = true;
                return retBool;
            }
            catch (Exception ce)
            {
                TrFuncs.btnOk(ce.Message, "확인");
                retBool = false;
                return retBool;
            }
        }
        #endregion
        /* End of setMyungStd060DrgSangbyung ===================================================================*/

        /* ============================================================================= 
'     Funtion Name               : setMyungStdDrgJinryo
'     Description                : 명세서 DRG진료코드목록을 변환하여 List에 저장
'     Create Date                : 2.0.0.0 
'     Update date                : 최초작성		
'     Calling program            : 
'     Variable                   : bat : string series, idx: 시작위치, se : 일련번호
'     Calling Function           : None
'     Release Program            : None
'     User                       : 
''*************************************************************************/
        #region setMyungStdDrgJinryo(string sLineList, clsLayout cSL)
        private bool setMyungStdDrgJinryo(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine3)
        {
            bool retBool = false;
            try
            {
                string sTemp = sLineList; 
                // Every version handled here uses a 30-character line; other lengths throw only
                // under blLocal.
                if (TrFuncs.LenX(sTemp) != 30 && loginInfo.blLocal)
                {
                    throw new Exception("진료내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sTemp, 11, 5));

                }
                clsDZJin dzJin = new clsDZJin();
                dzJin.cChungnum = TrFuncs.MidX(sTemp, 1, 10);
                dzJin.cIlyun = TrFuncs.MidX(sTemp, 11, 5).Trim().PadLeft(5, '0');

                // sSerial is compared as given, so it matches only when it has the same trimmed,
                // five-digit zero-padded form.
                if (dzJin.cIlyun != sSerial)  // 명일련번호가 틀리면 다음으로 넘김
                {
                    readNewLine3 = false;
                    return true;
                }
                readNewLine3 = true;

                // Fields are cHang at 16-17, nLine at 18-21 and the nine-character code at 22-30;
                // nLine is taken from the line itself rather than counted.
                dzJin.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 18, 4), true);
                dzJin.cHang = TrFuncs.MidX(sTemp, 16, 2);
                dzJin.cCode = TrFuncs.MidX(sTemp, 22, 9);
                cSL.cZDJinList.Add(dzJin);
                retBool = true;
                return retBool;
            }

            catch (Exception ce)
            {
                TrFuncs.btnOk(ce.Message, "확인");
                retBool = false;
                return retBool;
            }
        }
        #endregion
        /* End of setMyungStdDrgJinryo ===================================================================*/

        /* ============================================================================= 
'     Funtion Name               : setMyungStd060DrgSpecial
'     Description                : 명세서 특정내역을 변환하여 List에 저장
'     Create Date                : 2.0.0.0 
'     Update date                : 최초작성		
'     Calling program            :
'     Variable                   : bat : string series, idx: 시작위치, se : 일련번호
'     Calling Function           : None
'     Release Program            : None
'     User                       : 
''*************************************************************************/
        #region setMyungStd060DrgSpecial(string sLineList, clsLayout cSL)
        private bool setMyungStd060DrgSpecial(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine4)
        {
            bool retBool = false;
            try
            {
                string sTemp = sLineList;
                // No length check is made here; vcSpecial takes up to 700 characters starting at
                // position 26.
                clsZSpecial zSpecial = new clsZSpecial();
                zSpecial.cChungnum = TrFuncs.MidX(sTemp, 1, 10);
                zSpecial.cIlyun = TrFuncs.MidX(sTemp, 11, 5).Trim().PadLeft(5, '0');
                zSpecial.lcIlyun = TrFuncs.StrToLong(zSpecial.cIlyun, true);


                // As in the other detail parsers, sSerial must already be in the padded five-digit
                // form to match.
                if (zSpecial.cIlyun != sSerial)  // 명일련번호가 틀리면 다음으로 넘김
                {
                    readNewLine4 = false;
                    return true;
                }
                readNewLine4 = true;

                zSpecial.cDanwi = TrFuncs.MidX(sTemp, 16, 1);
                zSpecial.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 17, 4), true);
                zSpecial.cCode = TrFuncs.MidX(sTemp, 21, 5);
                zSpecial.vcSpecial = TrFuncs.MidX(sTemp, 26, 700);

                // nIndexNum restarts at 1 for each statement and otherwise continues from the last
                // entry, e.g. three rows of "00012" get 1, 2 and 3, and a following "00013" row
                // gets 1.
                if (cSL.cZSpecialList.Count == 0)
                {
                    zSpecial.nIndexNum = 1;
                }
                else
                    if (cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].cIlyun == zSpecial.cIlyun)
                {
                    zSpecial.nIndexNum = cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].nIndexNum + 1;
                }
                else
                {
                    zSpecial.nIndexNum = 1;
                }

                // 청구명세서 진료내역 차트번호 사용시
                if (cSL.cZChung.bMx999IsChart)
                {
                    // The MX999 text fills the chart number of the last statement in cZMyungList
                    // only when that chart is blank, so a chart read from the general-record
                    // extension takes precedence; this step needs cZMyungList to hold at least one
                    // statement.
                    if (zSpecial.cCode == "MX999" && cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart.Trim() == "")
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart = TrFuncs.MidX(zSpecial.vcSpecial, 1, 10);
                }

                cSL.cZSpecialList.Add(zSpecial);
                retBool = true;
                return retBool;
            }
            catch (Exception ce)
            {
                TrFuncs.btnOk(ce.Message, "확인");
                retBool = false;
                return retBool;
            }
        }
        #endregion
        /* End of setMyungStd060DrgSpecial =======================================================================*/

        /* ============================================================================= 
'     Funtion Name               : setMyungStd060DrgHaengwi
'     Description                : 명세서 행위별진료내역 Expo자료를 변환해서 List에 저장
'     Create Date                : 2.0.0.0 
'     Update date                : 최초작성		
'     Calling program            : 
'     Variable                   : bat : string series, idx: 시작위치, se : 일련번호
'     Calling Function           : None
'     Release Program            : None
'     User                       : 
''*************************************************************************/
        #region setMyungStd060DrgHaengwi(string sLineList, clsLayout cSL)
        private bool setMyungStd060DrgHaengwi(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine5)
        {
            bool retBool = false;
            string sTemp = string.Empty;
            int recordSize = 0;
            try
            {
                sTemp = sLineList;
                // 086 and later add a license type and a 100-character license number at 81-181,
                // so the base record grows from 80 to 181 characters.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                {
                    recordSize = 181;
                }
                else
                {
                    recordSize = 80;
                }

                // A line may also carry a 48-character hospital-side extension, read below; other
                // lengths throw only under blLocal.
                if (TrFuncs.LenX(sTemp) != recordSize && TrFuncs.LenX(sTemp) != (recordSize + 48) && loginInfo.blLocal)
                {
                    throw new Exception("행위별진료내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sTemp, 11, 5));
                }

                clsZJin zJin = new clsZJin();
                zJin.cChungnum = TrFuncs.MidX(sTemp, 1, 10);
                zJin.cIlyun = TrFuncs.MidX(sTemp, 11, 5).Trim().PadLeft(5, '0');
                zJin.lcIlyun = TrFuncs.StrToLong(zJin.cIlyun, true);

                // Unlike the other detail parsers, this one trims and pads sSerial before
                // comparing.
                if (zJin.cIlyun != sSerial.Trim().PadLeft(5, '0'))  // 명일련번호가 틀리면 다음으로 넘김
                {
                    // sPreIlyun holds the serial of the last row this method accepted; a line
                    // whose serial sorts before it is reported as out of order, e.g. after "00005"
                    // was accepted, a "00003" line shows the message. Either way the line is
                    // handed back unconsumed.
                    if (TrFuncs.StrNCmp(zJin.cIlyun, sPreIlyun, 5) < 0)
                    {
                        // The message names the expected serial sSerial, not the serial found on
                        // the line.
                        TrFuncs.btnOk("행위별 진료내역 명일련번호(" + sSerial + ") 순차적 기재 오류", "확인");
                    }
                    readNewLine5 = false;
                    return true;
                }
                readNewLine5 = true;

                // Fields are cHang 16-17, cMok 18-19, nLine 20-23, cGubun 24 and the
                // nine-character code 25-33.
                zJin.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 20, 4), true);
                zJin.cHang = TrFuncs.MidX(sTemp, 16, 2);
                zJin.cMok = TrFuncs.MidX(sTemp, 18, 2);
                zJin.cGubun = TrFuncs.MidX(sTemp, 24, 1);
                zJin.cCode = TrFuncs.MidX(sTemp, 25, 9);
                // Each decimal value joins its whole and fractional parts and passes the first
                // part's width to StrToDouble: 8+2 for mCost, 5+2 for nIltu and 5+4 for nHwetu.
                zJin.mCost = TrFuncs.StrToDouble(TrFuncs.MidX(sTemp, 34, 8) + TrFuncs.MidX(sTemp, 42, 2), 8, true);
                zJin.nIltu = TrFuncs.StrToDouble(TrFuncs.MidX(sTemp, 44, 5) + TrFuncs.MidX(sTemp, 49, 2), 5, true);
                zJin.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(sTemp, 51, 3), true);
                zJin.nHwetu = TrFuncs.StrToDouble(TrFuncs.MidX(sTemp, 54, 5) + TrFuncs.MidX(sTemp, 59, 4), 5, true);
                // mAmount at 63-72 and the change date at 73-80 end the 80-character base.
                zJin.mAmount = TrFuncs.StrToLong(TrFuncs.MidX(sTemp, 63, 10), true);
                zJin.cdChangeday = TrFuncs.MidX(sTemp, 73, 8);
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                {
                    zJin.cLicense = TrFuncs.MidX(sTemp, 81, 1);
                    zJin.vcLicense_Num = TrFuncs.MidX(sTemp, 82, 100);
                }
                // Extension offsets are relative to recordSize, e.g. for an 80-character base
                // cHosGubun is at 81-82 and cHosCode at 83-92; for 086 they move to 182-183 and
                // 184-193.
                if (TrFuncs.LenX(sTemp) == (recordSize + 48))
                {
                    zJin.cJH = TrFuncs.MidX(sTemp, recordSize + 13, 1);
                    zJin.cHosGubun = TrFuncs.MidX(sTemp, recordSize + 1, 2);
                    zJin.cHosCode = TrFuncs.MidX(sTemp, recordSize + 3, 10);
                    zJin.cKwamok = TrFuncs.MidX(sTemp, recordSize + 18, 2);
                    zJin.cHosKwamok = TrFuncs.MidX(sTemp, recordSize + 20, 3);
                    zJin.cHosGroupKwamok = TrFuncs.MidX(sTemp, recordSize + 23, 3);
                    zJin.cHosDoctor = TrFuncs.MidX(sTemp, recordSize + 26, 10);
                    zJin.cHosDoctor2 = TrFuncs.MidX(sTemp, recordSize + 36, 10);
                }


                // Under bSam the hospital fields are overwritten even when the extension was read:
                // the kind and code come from the claim fields, and all subjects come from
                // cZMyung.cKwamok, which setMyungStd060DrgSangbyung copies from the diagnosis
                // line.
                if (TrPublic.loginInfo.bSam)
                {
                    zJin.cHosGubun = zJin.cGubun;
                    zJin.cHosCode = zJin.cCode;
                    zJin.cKwamok = cZMyung.cKwamok;
                    zJin.cHosKwamok = cZMyung.cKwamok;
                    zJin.cHosGroupKwamok = cZMyung.cKwamok;
                }

                cSL.cZJinList.Add(zJin);
                // Updated only after a row is accepted, so the order check above always compares
                // against the serial of the last consumed row; the field keeps its value between
                // calls.
                sPreIlyun = zJin.cIlyun;
                retBool = true;
                return retBool;
            }
            catch (Exception ce)
            {
                TrFuncs.btnOk(ce.Message, "확인");
                retBool = false;
                return retBool;
            }
        }
        #endregion
        /* End of setMyungStd060DrgHaengwi ===============================================================================*/
    }
}
