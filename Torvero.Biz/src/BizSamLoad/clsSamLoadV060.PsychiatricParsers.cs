/*
 * Parses fixed-width text lines of a claim file into record objects: a general line becomes a
 * clsZMyung appended to cSL.cZMyungList, a diagnosis line becomes a clsZSang in cSL.cZSangList,
 * and a treatment line becomes a clsZJin in cSL.cZJinList. Field offsets and accepted line lengths
 * are chosen from the header version in cSL.cZChung.cVersion, so the header must be loaded first.
 * The general line for a statement has to be parsed before its diagnosis and treatment lines,
 * because those two parsers write into or read from the last entry of cZMyungList. The diagnosis
 * and treatment parsers report through a ref flag whether the line still belonged to the statement
 * serial the caller passed in. Every parser catches its own exceptions, shows the message through
 * TrFuncs.btnOk and returns false.
 */
using System;
using BizLoadBase;
using System.Windows.Forms;

namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        /// <summary>
        /// Reads one general line into a new clsZMyung, keeps it in this.cZMyung and appends it to
        /// cSL.cZMyungList. Offsets are 1-based MidX positions and depend on the version group
        /// (060–061, 062–065, or 068–087). It returns true once the record is added and false for
        /// an unknown version or any exception. The length and institution-code checks only throw
        /// when loginInfo.blLocal is true; otherwise a line of any length is sliced with the same
        /// offsets.
        /// </summary>
        bool setMyungStd060JungsinIlban(string sLineList, clsLayout cSL)
        {
            bool rVal = false;
            string sLine = string.Empty;
            string sSerialRecalc = string.Empty;
            int nLineListLength = 0;

            try
            {
                sLine = sLineList;
                // Positions 20–27 of the line must match the institution code already read from
                // the header, compared after trimming both sides.
                if (cSL.cZChung.cSamkiho.Trim() != TrFuncs.MidX(sLine, 20, 8).Trim() && loginInfo.blLocal == true)
                {
                    throw new Exception("요양기관기호 불일치:" + TrFuncs.MidX(sLine, 20, 8));
                }

                if (cSL.cZChung.cVersion == "060" ||
                    cSL.cZChung.cVersion == "061")
                {
                    // Accepted general-line lengths for 060 and 061 are 204, 267 or 297. The
                    // extended fields below are read for 267 or 297; a 204 line falls to the
                    // hospital default rate.
                    if (TrFuncs.LenX(sLine) != 204 && TrFuncs.LenX(sLine) != 267 && TrFuncs.LenX(sLine) != 297 &&
                        loginInfo.blLocal == true)
                    {
                        throw new Exception("일반내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 1, 5));
                    }

                    // A fresh object is created per line, so the entry stored in the list is never
                    // overwritten by the next general line.
                    this.cZMyung = new clsZMyung();

                    // Field layout for 060/061: serial at 11–15, form at 16–19, then patient and
                    // amount fields up to position 204, which matches the shortest accepted
                    // length.
                    this.cZMyung.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                    this.cZMyung.cIlyun = TrFuncs.MidX(sLine, 11, 5);
                    this.cZMyung.cSusik = TrFuncs.MidX(sLine, 16, 4);
                    this.cZMyung.cBojangKiho = TrFuncs.MidX(sLine, 28, 8);
                    this.cZMyung.cBohoJonggu = TrFuncs.MidX(sLine, 36, 1);
                    this.cZMyung.cChungGubun = TrFuncs.MidX(sLine, 37, 1);
                    this.cZMyung.cPreJubsunum = TrFuncs.MidX(sLine, 38, 7);
                    this.cZMyung.cPreIlyun = TrFuncs.MidX(sLine, 45, 5);
                    this.cZMyung.cPreJibul = TrFuncs.MidX(sLine, 50, 2);
                    this.cZMyung.cdIpwonil = TrFuncs.MidX(sLine, 52, 8);
                    this.cZMyung.cdGesiil = TrFuncs.MidX(sLine, 60, 8);
                    this.cZMyung.cName = TrFuncs.MidX(sLine, 68, 20);
                    this.cZMyung.cJnum = TrFuncs.MidX(sLine, 88, 20);
                    this.cZMyung.cSujin = TrFuncs.MidX(sLine, 108, 20);
                    this.cZMyung.cJumin = TrFuncs.MidX(sLine, 128, 13);

                    this.cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 141, 3), true);
                    this.cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 144, 3), true);
                    this.cZMyung.cSuGubun = TrFuncs.MidX(sLine, 147, 1);
                    this.cZMyung.cBohoja = TrFuncs.MidX(sLine, 148, 1);
                    this.cZMyung.nTuIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 149, 3), true);
                    this.cZMyung.nCheIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 152, 3), true);
                    // The five amounts are 10-digit fields parsed as long, each starting 10
                    // positions after the previous one (155, 165, 175, 185, 195).
                    this.cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 155, 10), true);
                    this.cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 165, 10), true);
                    this.cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 175, 10), true);
                    this.cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 185, 10), true);
                    this.cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 195, 10), true);

                    // Lengths 267 and 297 carry the hospital-side block (chart, rate, patient
                    // type, doctors, departments) after the claim amounts; other lengths keep only
                    // the fixed part.
                    if (TrFuncs.LenX(sLine) == 267 || TrFuncs.LenX(sLine) == 297)
                    {
                        // In this block, the hospital fields sit at 205–267: patient type, control
                        // number, type, chart, department, doctor, rate, discount, second doctor,
                        // reviewer and group department.
                        this.cZMyung.cChart = TrFuncs.MidX(sLine, 214, 10);
                        this.cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 237, 3), true);
                        
                        this.cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 205, 2);
                        this.cZMyung.cHosConNum = TrFuncs.MidX(sLine, 207, 5);
                        this.cZMyung.cHosType = TrFuncs.MidX(sLine, 212, 2);
                        this.cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 224, 3);
                        this.cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 265, 3);
                        this.cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 227, 10);
                        this.cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 245, 10);
                        this.cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 255, 10);
                        this.cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 240, 3), true);
                    }
                    else
                    {
                        // Uses HospGasan if exists, Default Zero
                        this.cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                    }

                    // A first character at or above 'A' means the 5-character serial carries a
                    // letter in its leading place. The letter's character code minus 55 replaces
                    // it, so 'A' becomes 10 and 'B' becomes 11. For example, "B0001" gives "11" +
                    // "0001" = "110001", and lcIlyun is 110001, which lets serials run past 99999
                    // while sorting numerically.
                    if (this.cZMyung.cIlyun[0] >= 'A')
                    {
                        sSerialRecalc = Convert.ToString(Convert.ToInt32(this.cZMyung.cIlyun[0]) - 55) + TrFuncs.MidX(this.cZMyung.cIlyun, 2, 4);
                    }
                    else
                    {
                        sSerialRecalc = this.cZMyung.cIlyun;
                    }
                    // lcIlyun is the numeric form of the serial; cIlyun keeps the text as read.
                    this.cZMyung.lcIlyun = TrFuncs.StrToLong(sSerialRecalc, true);

                    // The later diagnosis and treatment parsers use this as the last list entry,
                    // so it must be added before their lines are processed.
                    cSL.cZMyungList.Add(this.cZMyung);    //-- 리스트에 추가
                    rVal = true;
                }
                else if (cSL.cZChung.cVersion == "062" || cSL.cZChung.cVersion == "063" ||
                  cSL.cZChung.cVersion == "064" || cSL.cZChung.cVersion == "065")
                {

                    // For 062–065, the accepted lengths are 235, 298 or 328, all one position
                    // longer in the fixed part than the 060 layout because of the added cGongsang
                    // field.
                    if (TrFuncs.LenX(sLine) != 235 &&
                      TrFuncs.LenX(sLine) != 298 && TrFuncs.LenX(sLine) != 328 &&
                      loginInfo.blLocal == true)
                    {
                        throw new Exception("일반내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 11, 5));
                    }

                    this.cZMyung = new clsZMyung();

                    this.cZMyung.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                    this.cZMyung.cIlyun = TrFuncs.MidX(sLine, 11, 5);
                    this.cZMyung.cSusik = TrFuncs.MidX(sLine, 16, 4);
                    this.cZMyung.cBojangKiho = TrFuncs.MidX(sLine, 28, 8);
                    this.cZMyung.cBohoJonggu = TrFuncs.MidX(sLine, 36, 1);
                    // cGongsang takes position 37, which shifts every later field one place right
                    // compared with the 060/061 layout.
                    this.cZMyung.cGongsang = TrFuncs.MidX(sLine, 37, 1);
                    this.cZMyung.cChungGubun = TrFuncs.MidX(sLine, 38, 1);
                    this.cZMyung.cPreJubsunum = TrFuncs.MidX(sLine, 39, 7);
                    this.cZMyung.cPreIlyun = TrFuncs.MidX(sLine, 46, 5);
                    this.cZMyung.cPreJibul = TrFuncs.MidX(sLine, 51, 2);
                    this.cZMyung.cdIpwonil = TrFuncs.MidX(sLine, 53, 8);
                    this.cZMyung.cdGesiil = TrFuncs.MidX(sLine, 61, 8);
                    this.cZMyung.cName = TrFuncs.MidX(sLine, 69, 20);
                    this.cZMyung.cJnum = TrFuncs.MidX(sLine, 89, 20);
                    this.cZMyung.cSujin = TrFuncs.MidX(sLine, 109, 20);
                    this.cZMyung.cJumin = TrFuncs.MidX(sLine, 129, 13);

                    this.cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 142, 3), true);
                    this.cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 145, 3), true);
                    this.cZMyung.cSuGubun = TrFuncs.MidX(sLine, 148, 1);
                    this.cZMyung.cBohoja = TrFuncs.MidX(sLine, 149, 1);
                    this.cZMyung.nTuIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 150, 3), true);
                    this.cZMyung.nCheIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 153, 3), true);
                    this.cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 156, 10), true);
                    this.cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 166, 10), true);
                    this.cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 176, 10), true);
                    this.cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 186, 10), true);
                    this.cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 196, 10), true);
                    // Three extra 10-digit amounts at 206–235 end the fixed part, which is why 235
                    // is the base length for these versions.
                    this.cZMyung.mUnPayChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 206, 10), true);
                    this.cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 216, 10), true);
                    this.cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 226, 10), true);

                    // Any length above 236 takes the hospital block at 236–298. With the accepted
                    // lengths, that means 298 or 328.
                    if (TrFuncs.LenX(sLine) > 236 || TrFuncs.LenX(sLine) == 328)
                    {
                        this.cZMyung.cChart = TrFuncs.MidX(sLine, 245, 10);
                        this.cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 268, 3), true);

                        this.cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 236, 2);
                        this.cZMyung.cHosConNum = TrFuncs.MidX(sLine, 238, 5);
                        this.cZMyung.cHosType = TrFuncs.MidX(sLine, 243, 2);
                        this.cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 255, 3);
                        this.cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 296, 3);
                        this.cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 258, 10);
                        this.cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 276, 10);
                        this.cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 286, 10);
                        this.cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 271, 3), true);
                    }
                    else
                    {
                        // Uses HospGasan if exists, Default Zero
                        this.cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                    }

                    if (this.cZMyung.cIlyun[0] >= 'A')
                    {
                        sSerialRecalc = Convert.ToString(Convert.ToInt32(this.cZMyung.cIlyun[0]) - 55) + TrFuncs.MidX(this.cZMyung.cIlyun, 2, 4);
                    }
                    else
                    {
                        sSerialRecalc = this.cZMyung.cIlyun;
                    }
                    this.cZMyung.lcIlyun = TrFuncs.StrToLong(sSerialRecalc, true);

                    cSL.cZMyungList.Add(this.cZMyung);    //-- 리스트에 추가
                    rVal = true;
                }
                else if (cSL.cZChung.cVersion == "068" || cSL.cZChung.cVersion == "069" ||
                  cSL.cZChung.cVersion == "080" || cSL.cZChung.cVersion == "081" ||
                  cSL.cZChung.cVersion == "082" ||
                  cSL.cZChung.cVersion == "085" || cSL.cZChung.cVersion == "086" ||
                  cSL.cZChung.cVersion == "087") //--대리청구 형태까지 s
                {
                    // The base length depends on the version: 068–069 use 279, 080–082 use 289,
                    // and 085 and later use 299. Each step adds one 10-digit amount field
                    // (mYakdiff from 080, mBohoonBonin from 085).
                    if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0 &&
                        TrFuncs.StrNCmp(cSL.cZChung.cVersion, "069", 3) <= 0)
                    {
                        nLineListLength = 279;
                    }
                    else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "080", 3) >= 0 &&
                        TrFuncs.StrNCmp(cSL.cZChung.cVersion, "082", 3) <= 0 )
                    {
                        nLineListLength = 289;
                    }
                    else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "085", 3) >= 0 )
                    {
                        nLineListLength = 299;
                    }

                    // Accepted lengths are 332, the base, the base plus 20, or the base plus 93.
                    // For example, version 082 accepts 332, 289, 309 or 382.
                    if (TrFuncs.LenX(sLine) != 332 && TrFuncs.LenX(sLine) != nLineListLength &&
                        TrFuncs.LenX(sLine) != nLineListLength + 20 && 
                        TrFuncs.LenX(sLine) != nLineListLength + 93 && loginInfo.blLocal == true)
                    {
                        throw new Exception("일반내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 11, 5));
                    }

                    this.cZMyung = new clsZMyung();

                    this.cZMyung.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                    // The serial is trimmed and left-padded with zeros, so "   12" becomes
                    // "00012". This keeps it comparable with the padded serials of the diagnosis
                    // and treatment lines.
                    this.cZMyung.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                    this.cZMyung.cSusik = TrFuncs.MidX(sLine, 16, 4);
                    this.cZMyung.cBojangKiho = TrFuncs.MidX(sLine, 28, 8);
                    this.cZMyung.cBohoJonggu = TrFuncs.MidX(sLine, 36, 1);
                    this.cZMyung.cGongsang = TrFuncs.MidX(sLine, 37, 1);
                    this.cZMyung.cChungGubun = TrFuncs.MidX(sLine, 38, 1);
                    this.cZMyung.cPreJubsunum = TrFuncs.MidX(sLine, 39, 7);
                    this.cZMyung.cPreIlyun = TrFuncs.MidX(sLine, 46, 5);
                    this.cZMyung.cPreJibul = TrFuncs.MidX(sLine, 51, 2);
                    this.cZMyung.cdIpwonil = TrFuncs.MidX(sLine, 53, 8);
                    this.cZMyung.cdGesiil = TrFuncs.MidX(sLine, 61, 8);
                    this.cZMyung.cName = TrFuncs.MidX(sLine, 69, 20);
                    this.cZMyung.cJnum = TrFuncs.MidX(sLine, 89, 20);
                    this.cZMyung.cSujin = TrFuncs.MidX(sLine, 109, 20);
                    this.cZMyung.cJumin = TrFuncs.MidX(sLine, 129, 13);

                    this.cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 142, 3), true);
                    this.cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 145, 3), true);
                    // This version group inserts a 31-character field at 148 plus path and result
                    // codes at 179–181, moving all the amount fields 34 positions right compared
                    // with 062–065.
                    this.cZMyung.vcNewon = TrFuncs.MidX(sLine, 148, 31);
                    this.cZMyung.cPath = TrFuncs.MidX(sLine, 179, 2);
                    this.cZMyung.cResult = TrFuncs.MidX(sLine, 181, 1);
                    this.cZMyung.cSuGubun = TrFuncs.MidX(sLine, 182, 1);
                    this.cZMyung.cBohoja = TrFuncs.MidX(sLine, 183, 1);
                    this.cZMyung.nTuIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 184, 3), true);
                    this.cZMyung.nCheIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 187, 3), true);
                    this.cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 190, 10), true);
                    this.cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 200, 10), true);
                    this.cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 210, 10), true);
                    this.cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 220, 10), true);
                    this.cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 230, 10), true);
                    this.cZMyung.mUnPayChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 240, 10), true);
                    this.cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 250, 10), true);
                    this.cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 260, 10), true);
                    this.cZMyung.mHangwiChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 270, 10), true);
                    // StrNCmp compares the first 3 characters, so this reads mYakdiff at 280–289
                    // only for versions 080 and later.
                    if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "080", 3) >= 0) 
                    {   
                        this.cZMyung.mYakdiff = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 280, 10), true);
                    }
                    // mBohoonBonin at 290–299 exists only from version 085, matching the 299 base
                    // length.
                    if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "085", 3) >= 0) 
                    {   
                        this.cZMyung.mBohoonBonin = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 290, 10), true);
                    }
                    // Lengths 332 and 372 use the hospital block starting at 280, directly after
                    // the 279-character base of 068/069 (279 + 93 = 372).
                    if (TrFuncs.LenX(sLine) == 332 || TrFuncs.LenX(sLine) == 372)
                    {
                        this.cZMyung.cChart = TrFuncs.MidX(sLine, 289, 10);
                        this.cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 312, 3), true);

                        this.cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 280, 2);
                        this.cZMyung.cHosConNum = TrFuncs.MidX(sLine, 282, 5);
                        this.cZMyung.cHosType = TrFuncs.MidX(sLine, 287, 2);
                        this.cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 299, 3);
                        this.cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 320, 3);
                        this.cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 302, 10);
                        this.cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 323, 10);
                        this.cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 333, 10);
                        this.cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 315, 3), true);
                    }
                    else if (TrFuncs.LenX(sLine) == 382)
                    {
                        this.cZMyung.cChart = TrFuncs.MidX(sLine, 299, 10);
                        this.cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 322, 3), true);

                        this.cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 290, 2);
                        this.cZMyung.cHosConNum = TrFuncs.MidX(sLine, 292, 5);
                        this.cZMyung.cHosType = TrFuncs.MidX(sLine, 297, 2);
                        this.cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 309, 3);
                        this.cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 330, 3);
                        this.cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 312, 10);
                        this.cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 333, 10);
                        this.cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 343, 10);
                        this.cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 325, 3), true);
                    }
                    else if (TrFuncs.LenX(sLine) == 392)//--c대리형예외추가..2005.05.27
                    {
                        this.cZMyung.cChart = TrFuncs.MidX(sLine, 309, 10);
                        this.cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 332, 3), true);

                        this.cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 300, 2);
                        this.cZMyung.cHosConNum = TrFuncs.MidX(sLine, 302, 5);
                        this.cZMyung.cHosType = TrFuncs.MidX(sLine, 307, 2);
                        this.cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 319, 3);
                        this.cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 340, 3);
                        this.cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 322, 10);
                        this.cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 343, 10);
                        this.cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 353, 10);
                        this.cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 335, 3), true);
                    }
                    else
                    {
                        // Uses HospGasan if exists, Default Zero
                        this.cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                    }

                    // A base-plus-20 line (for example 319 for version 085) ends in a 20-character
                    // trailer, which RMidX reads into cChart and which replaces whatever cChart
                    // held. These lengths fall to the hosp_gasan branch above for the rate.
                    if (TrFuncs.LenX(sLine) == nLineListLength + 20) //--20050228예외수정
                    {
                        this.cZMyung.cChart = TrFuncs.RMidX(sLineList, 1, 20);
                    }

                    if (this.cZMyung.cIlyun[0] >= 'A')
                    {
                        sSerialRecalc = Convert.ToString(Convert.ToInt32(this.cZMyung.cIlyun[0]) - 55) + 
                                        TrFuncs.MidX(this.cZMyung.cIlyun, 2, 4);
                    }
                    else
                    {
                        sSerialRecalc = this.cZMyung.cIlyun;
                    }
                    this.cZMyung.lcIlyun = TrFuncs.StrToLong(sSerialRecalc, true);

                    cSL.cZMyungList.Add(this.cZMyung);    //-- 리스트에 추가
                    rVal = true;
                }
                else
                {
                    // No record is added, and this is not treated as an error, so no message is
                    // shown.
                    rVal = false; //--미지원 형식의 레이아웃
                }

                return rVal;
            }
            catch (Exception cc)
            {
                // Any exception thrown inside, including the length and institution-code checks,
                // is shown to the user here, and the line is reported as not loaded.
                TrFuncs.btnOk(cc.Message, "확인");
                rVal = false;
                return rVal;
            }
        }

        /// <summary>
        /// Reads one diagnosis line for the statement whose padded serial is sSerial. A line with
        /// another serial is parsed but not stored: readNewLine2 is set false and true is returned,
        /// so the caller can tell that the line belongs to the next statement. A primary diagnosis
        /// (cSangGbn "1") is also copied onto the last general record, so cZMyungList must not be
        /// empty when a matching primary line arrives.
        /// </summary>
        bool setMyungStd060JungsinSangbyung(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine2)
        {
            int nLineListLength = 0;
            bool rVal = false;
            string sLine;
            string sSerialRecalc = string.Empty;

            try
            {
                sLine = sLineList;
                // The base length is chosen from the newest version downward: 086+ is 35, 081–085
                // is 24, 068/069/080 is 23, 065 is 21, and anything else is 20. For example, 085
                // gives 24: serial at 11–15, type at 16, 6-character code at 17–22 and department
                // at 23–24.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                {
                    nLineListLength = 35;
                }
                else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) >= 0)
                {
                    nLineListLength = 24;
                }
                else if (cSL.cZChung.cVersion == "068" || cSL.cZChung.cVersion == "069" ||
                        cSL.cZChung.cVersion == "080")
                {
                    nLineListLength = 23;
                }
                else if (cSL.cZChung.cVersion == "065")
                {
                    nLineListLength = 21;
                }
                else
                {
                    nLineListLength = 20;
                }

                // The optional 6 extra characters hold a 3-character hospital department and a
                // 3-character group department after the base fields.
                if (TrFuncs.LenX(sLine) != nLineListLength && TrFuncs.LenX(sLine) != nLineListLength + 6 && 
                    loginInfo.blLocal == true)
                {
                    throw new Exception("상병내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 11, 5));
                }

                clsZSang cSang = new clsZSang();

                // The cases mirror the lengths chosen above; the +6 hospital fields start right
                // after each base length (at 22, 24, 25 or 36).
                switch (cSL.cZChung.cVersion)
                {
                    case "065":
                        cSang.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                        cSang.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                        cSang.cSangGbn = TrFuncs.MidX(sLine, 16, 1);
                        cSang.cSang = TrFuncs.MidX(sLine, 17, 5);
                        if (TrFuncs.LenX(sLine) == nLineListLength + 6)
                        {
                            cSang.cHosKwamok = TrFuncs.MidX(sLine, 22, 3);
                            cSang.cHosGroupKwamok = TrFuncs.MidX(sLine, 25, 3);
                        }
                        break;

                    case "068":
                    case "069":
                    case "080":
                        cSang.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                        cSang.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                        cSang.cSangGbn = TrFuncs.MidX(sLine, 16, 1);
                        cSang.cSang = TrFuncs.MidX(sLine, 17, 5);
                        cSang.cKwamok = TrFuncs.MidX(sLine, 22, 2);
                        if (TrFuncs.LenX(sLine) == nLineListLength + 6)
                        {
                            cSang.cHosKwamok = TrFuncs.MidX(sLine, 24, 3);
                            cSang.cHosGroupKwamok = TrFuncs.MidX(sLine, 27, 3);
                        }
                        break;
                    case "081":
                    case "082":
                    case "085":
                        cSang.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                        cSang.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                        cSang.cSangGbn = TrFuncs.MidX(sLine, 16, 1);
                        cSang.cSang = TrFuncs.MidX(sLine, 17, 6);
                        cSang.cKwamok = TrFuncs.MidX(sLine, 23, 2);
                        if (TrFuncs.LenX(sLine) == nLineListLength + 6)
                        {
                            cSang.cHosKwamok = TrFuncs.MidX(sLine, 25, 3);
                            cSang.cHosGroupKwamok = TrFuncs.MidX(sLine, 28, 3);
                        }
                        break;
                    case "086":
                    case "087":
                        cSang.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                        cSang.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                        cSang.cSangGbn = TrFuncs.MidX(sLine, 16, 1);
                        cSang.cSang = TrFuncs.MidX(sLine, 17, 6);
                        cSang.cKwamok = TrFuncs.MidX(sLine, 23, 2);
                        cSang.cLicense = TrFuncs.MidX(sLine, 25, 1);
                        cSang.cLicense_Num = TrFuncs.MidX(sLine, 26, 10);
                        if (TrFuncs.LenX(sLine) == nLineListLength + 6)
                        {
                            cSang.cHosKwamok = TrFuncs.MidX(sLine, 36, 3);
                            cSang.cHosGroupKwamok = TrFuncs.MidX(sLine, 39, 3);
                        }
                        break;
                    // Other versions use the oldest 20-character layout. The serial is neither
                    // trimmed nor padded and cSangGbn stays unset, so such a line never updates
                    // the general record below.
                    default:
                        cSang.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                        cSang.cIlyun = TrFuncs.MidX(sLine, 11, 5);
                        cSang.cSang = TrFuncs.MidX(sLine, 16, 5);
                        break;
                }

                // The letter-serial rule here is the same as for general lines: 'A' maps to 10, so
                // "A0003" gives 100003.
                if (cSang.cIlyun[0] >= 'A')
                {
                    sSerialRecalc = Convert.ToString(Convert.ToInt32(cSang.cIlyun[0]) - 55) + TrFuncs.MidX(cSang.cIlyun, 2, 4);
                }
                else
                {
                    sSerialRecalc = cSang.cIlyun;
                }
                cSang.lcIlyun = TrFuncs.StrToLong(sSerialRecalc, true);

                // Only a primary diagnosis of the current statement fills cJusang, cKwamok and the
                // license number on the last general record.
                if (cSang.cSangGbn == "1" && cSang.cIlyun == sSerial)
                {
                    cSL.cZMyungList[cSL.cZMyungList.Count-1].cKwamok = cSang.cKwamok;
                    cSL.cZMyungList[cSL.cZMyungList.Count-1].cJusang = cSang.cSang;
                    cSL.cZMyungList[cSL.cZMyungList.Count - 1].cLicense_Num = cSang.cLicense_Num;
                    // With loginInfo.bSam set, both hospital department fields take the
                    // statement's cKwamok rather than the values read from the line.
                    if (TrPublic.loginInfo.bSam == true)
                    {
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok = cSang.cKwamok;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosGroupKwamok = cSang.cKwamok;
                    }
                }
                
                // No entry is added to cZSangList in this case, so the line has to be handed to
                // the next statement's processing by the caller.
                if (cSang.cIlyun != sSerial)
                {
                    //読み込んだ行の明細番号が検索対象の明細番号ではない場合は終了
                    readNewLine2 = false;
                    return true;
                }
                else
                {
                    readNewLine2 = true;
                }

                //一行目以外かどうかを判断
                if (cSL.cZSangList.Count == 0)
                {
                    // Diagnosis lines are numbered per statement: the first gets 1, and each
                    // following line with the same serial gets the previous number plus 1. For
                    // example, the third diagnosis line of serial 00012 gets nLine 3, and a new
                    // serial restarts at 1.
                    cSang.nLine = 1;
                }
                else
                {
                    if (cSL.cZSangList[cSL.cZSangList.Count-1].cIlyun == cSang.cIlyun)
                    {
                        cSang.nLine = cSL.cZSangList[cSL.cZSangList.Count-1].nLine + 1;
                    }
                    else
                    {
                        cSang.nLine = 1;
                    }
                }
                cSL.cZSangList.Add(cSang);
                return true;
            }
            catch (Exception cc)
            {
                TrFuncs.btnOk(cc.Message, "확인");
                rVal = false;
                return rVal;
            }
        }
        /// <summary>
        /// Reads one treatment line into a clsZJin. It uses the same serial test as the diagnosis
        /// parser: a line of another statement sets readNewLine3 false and is not stored. Unlike
        /// the diagnosis parser, the line number is read from the line itself. When loginInfo.bSam
        /// is set, it copies department fields from the last entry of cZMyungList, so that list
        /// must not be empty.
        /// </summary>
        bool setMyungStd060JungsinJinryo(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine3)
        {
            string sLine;
            int nZjinAddLength = 0;
            int nAddPosLenth = 0;
            string sSerialRecalc = string.Empty;
            
            try
            {
                sLine = sLineList;
                // Valid lengths come in pairs 48 apart, where the longer one adds the hospital
                // block. The bases are 78 for versions before 080, 98 for 080–081 (two extra
                // 10-digit fields), 100 for 082–085 (two more decimal places) and 201 for 086+ (a
                // 101-character license part).
                if (TrFuncs.LenX(sLine) != 78 && TrFuncs.LenX(sLine) != 126 &&
                  TrFuncs.LenX(sLine) != 98 && TrFuncs.LenX(sLine) != 146 &&
                  TrFuncs.LenX(sLine) != 100 && TrFuncs.LenX(sLine) != 148 &&
                  TrFuncs.LenX(sLine) != 201 && TrFuncs.LenX(sLine) != 249 &&
                  loginInfo.blLocal == true)
                {
                    throw new Exception("진료내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 11, 5));
                }

                clsZJin cJin = new clsZJin();

                cJin.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                // This is padded the same way as the general and diagnosis serials, so the
                // comparison with sSerial below works on "00012"-style text.
                cJin.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                cJin.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 20, 4), true);
                cJin.cHang = TrFuncs.MidX(sLine, 16, 2);
                cJin.cMok = TrFuncs.MidX(sLine, 18, 2);
                cJin.cGubun = TrFuncs.MidX(sLine, 24, 1);
                cJin.cCode = TrFuncs.MidX(sLine, 25, 9);
                // The integer slice (8 characters) and the following 2-character slice are joined
                // and passed to StrToDouble with 8, the length of the first slice. nIltu and
                // nHwetu below use the same pattern with a 5-character first slice.
                cJin.mCost = TrFuncs.StrToDouble(TrFuncs.MidX(sLine, 34, 8) + TrFuncs.MidX(sLine, 42, 2), 8, true);
                cJin.nIltu = TrFuncs.StrToDouble(TrFuncs.MidX(sLine, 44, 5) + TrFuncs.MidX(sLine, 49, 2), 5, true);
                cJin.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 51, 3), true);

                // From 082 on, the second part of nHwetu is 4 characters instead of 2.
                // nAddPosLenth = 2 then moves every later field two positions right.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "082", 3) >= 0)
                {
                    cJin.nHwetu = TrFuncs.StrToDouble(TrFuncs.MidX(sLine, 54, 5) + TrFuncs.MidX(sLine, 59, 4), 5, true);
                    nAddPosLenth = 2;
                }
                else
                {
                    cJin.nHwetu = TrFuncs.StrToDouble(TrFuncs.MidX(sLine, 54, 5) + TrFuncs.MidX(sLine, 59, 2), 5, true);
                }

                cJin.mAmount = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 61 + nAddPosLenth, 10), true);
                // For 080+, mBaseCost and mYakdiff take 20 characters before the change date, so
                // nZjinAddLength becomes 20 (or 22 from 082) for the fields after it.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "080", 3) >= 0) //--050126
                {
                    cJin.mBaseCost = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 71 + nAddPosLenth, 10), true);
                    cJin.mYakdiff = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 81 + nAddPosLenth, 10), true);
                    cJin.cdChangeday = TrFuncs.MidX(sLine, 91 + nAddPosLenth, 8);
                    nZjinAddLength = 20 + nAddPosLenth;
                }
                else
                {
                    // Before 080 there is no extra field, so the change date ends the 78-character
                    // base at 71–78.
                    cJin.cdChangeday = TrFuncs.MidX(sLine, 71, 8);
                }
                // For 086+, the license type and a 100-character license number follow the change
                // date. Tracing 086: nAddPosLenth 2 gives nZjinAddLength 22, the license type is
                // at 101, the number at 102–201, and nZjinAddLength becomes 123.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                {
                    cJin.cLicense = TrFuncs.MidX(sLine, 79 + nZjinAddLength, 1);
                    cJin.vcLicense_Num = TrFuncs.MidX(sLine, 80 + nZjinAddLength, 100);
                    nZjinAddLength = 101 + nZjinAddLength;
                }
                // Only the four long lengths carry the 48-character hospital block, starting right
                // after the base at 79 + nZjinAddLength. For 086 that is 202, and 201 + 48 = 249.
                if (TrFuncs.LenX(sLineList) == 126 || TrFuncs.LenX(sLineList) == 146 ||
                   TrFuncs.LenX(sLineList) == 148 || TrFuncs.LenX(sLineList) == 249) //--050127
                {
                    cJin.cJH = TrFuncs.MidX(sLine, 91 + nZjinAddLength, 1);
                    cJin.cHosGubun = TrFuncs.MidX(sLine, 79 + nZjinAddLength, 2);
                    cJin.cHosCode = TrFuncs.MidX(sLine, 81 + nZjinAddLength, 10);
                    cJin.cHosDoctor = TrFuncs.MidX(sLine, 104 + nZjinAddLength, 10);
                    cJin.cHosDoctor2 = TrFuncs.MidX(sLine, 114 + nZjinAddLength, 10);
                    cJin.cKwamok = TrFuncs.MidX(sLine, 96 + nZjinAddLength, 2);
                    cJin.cHosKwamok = TrFuncs.MidX(sLine, 98 + nZjinAddLength, 3);
                    cJin.cHosGroupKwamok = TrFuncs.MidX(sLine, 101 + nZjinAddLength, 3);
                }

                // In this mode the department fields come from the current general record and not
                // from the line, and the hospital code fields mirror the claim code fields.
                if (TrPublic.loginInfo.bSam == true)
                {
                    cJin.cKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cKwamok;
                    cJin.cHosKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok;
                    cJin.cHosGroupKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosGroupKwamok;
                    cJin.cHosGubun = cJin.cGubun;
                    cJin.cHosCode = cJin.cCode;
                }

                // The letter-serial rule is the same as in the other two parsers.
                if (cJin.cIlyun[0] >= 'A')
                {
                sSerialRecalc = Convert.ToString(Convert.ToInt32(cJin.cIlyun[0]) - 55) +
                    TrFuncs.MidX(cJin.cIlyun, 2, 4);
                }
                else
                {
                    sSerialRecalc = cJin.cIlyun;
                }
                cJin.lcIlyun = TrFuncs.StrToLong(sSerialRecalc, true);

                
                // In this case the record is dropped and no entry is added to cZJinList.
                if (cJin.cIlyun != sSerial)
                {
                    //読み込んだ行の明細番号が検索対象の明細番号ではない場合は終了
                    readNewLine3 = false;
                    return true;
                }
                else
                {
                    readNewLine3 = true;
                }

                cSL.cZJinList.Add(cJin);
                return true;
            }
            catch (Exception cc)
            {
                // Errors, including the length check, are shown to the user, and false tells the
                // caller the line was not loaded; readNewLine3 is left unchanged.
                TrFuncs.btnOk(cc.Message, "확인");
                return false;
            }
        }
    }
}
