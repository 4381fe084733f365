using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        /// <summary>
        /// Parses sLineList according to sVer and stores the result in cSL. Its cZChung supplies
        /// the institution code, the hosp_gasan values, cVersion, cJinType and bMx999IsChart, and
        /// its lists receive the records. The class field cZMyung is replaced on each A line that
        /// gets past the length checks, so after such a call it holds that statement even when the
        /// repeat check then rejects it. Lines must arrive in file order: diagnosis numbering, note
        /// numbering, the prescription count and the bSam specialty copies look only at the last
        /// entries of the lists.
        /// </summary>
        public bool setMyungStd060(string sLineList, string sVer, clsLayout cSL)
        {
            // Base size of the current record kind. The accepted lengths are this value plus tail
            // sizes that differ per kind: 20, 35, 63 or 93 for A, 6 for B, 43 for D and 48 for C.
            int iBaseLen;
            // Base size plus the 32-byte field that B and C lines may carry; it is assigned only
            // in those two branches.
            int iFullLen;
            bool blRet = false;
            byte[] byteLine = null;
            string sGubun;
            // Working copy of a serial after a leading letter, if any, has been turned into
            // digits. Each record kind reuses it just before the StrToLong conversion.
            string sIlyun = string.Empty;
            try
            {
                // Every position below counts bytes of this Encoding.Default form, not characters,
                // so a 20-wide name field holds 20 bytes. In a double-byte ANSI code page a Hangul
                // character takes two of them, and cutting the string by character index would
                // shift every later field.
                byteLine = Encoding.Default.GetBytes(sLineList);
                // Byte 16 sits between the five-byte serial at 11–15 and the first kind-specific
                // field at 17. Its letter selects one of the five branches; any other value, a
                // space included, ends in the final else and returns false.
                sGubun = TrFuncs.MidX(byteLine, 16, 1);


                // A lines start a statement. After the institution and length checks, a new
                // clsZMyung replaces the class field cZMyung, is filled from one of six version
                // layouts, and is appended to cZMyungList unless its serial repeats the first
                // stored statement.
                if (sGubun == "A")
                {
                    #region A일때

                    // iBaseLen is the base length of a statement line for each version. Later checks
                    // accept iBaseLen plus 0, 20, 35, 63 or 93 bytes of optional tail. For example,
                    // version 083 has a base of 298, so lines of 298, 318, 333, 361 and 391 bytes
                    // are accepted. Any version that no branch below names, such as 060, 061 or
                    // 070, keeps 235.
                    iBaseLen = 235;

                    if (sVer == "062" || sVer == "063" || sVer == "064")
                    {
                        // Versions 062 to 064 add two 10-byte amounts after the 060 layout's last
                        // amount, so 235 + 20 = 255. A 062 line is therefore accepted at 255, 275,
                        // 290, 318 or 348 bytes.
                        iBaseLen = 255;
                    }
                    else if (sVer == "065")
                    {
                        // Version 065 ends its amounts with the 10-byte field at 249, so 249 + 10
                        // - 1 = 258.
                        iBaseLen = 258;
                    }
                    else if (sVer == "066")
                    {
                        // Versions 066 to 069 carry one 10-byte amount more than 065, and their
                        // last amount ends at byte 268.
                        iBaseLen = 268;
                    }
                    else if (sVer == "067" || sVer == "068" || sVer == "069")
                    {
                        iBaseLen = 268;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "080", 3) >= 0 && TrFuncs.StrNCmp(sVer, "082", 3) <= 0)
                    {
                        iBaseLen = 288;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "083", 3) == 0)
                    {
                        // Version 083 appends mBaekBoninChong at 289–298.
                        iBaseLen = 298;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "085", 3) >= 0 && TrFuncs.StrNCmp(sVer, "086", 3) <= 0)
                    {
                        // Versions 085 and 086 append mBohoonBonin at 299–308.
                        iBaseLen = 308;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "087", 3) >= 0)
                    {
                        iBaseLen = 348;
                    }
                    else if (sVer == "072" || sVer == "073")
                    {
                        // Versions 072 and 073 insert 8 bytes after byte 42 and carry three more
                        // amounts, ending with mPogwalChong at 317–326.
                        iBaseLen = 326;
                    }
                    else if (sVer == "074" || sVer == "075" || sVer == "076")
                    {
                        // Versions 074 to 076 add mBaekBoninChong at 297, which pushes
                        // mPogwalChong to 327–336.
                        iBaseLen = 336;
                    }
                    else if (sVer == "077")
                    {
                        // Version 077 adds mPrePogwal and mPrePogwalChong, ending at 347 + 10 - 1
                        // = 356.
                        iBaseLen = 356;
                    }
                    else if (sVer == "078")
                    {
                        // Version 078 puts four 10-byte amounts before the pogwal amounts, so 356
                        // + 40 = 396.
                        iBaseLen = 396;
                    }
                    else if (sVer == "079")
                    {
                        // Version 079 also carries a 10-byte chart number after the resident
                        // number, so 396 + 10 = 406.
                        iBaseLen = 406;
                    }

                    // Bytes 21–28 must equal the header's institution code after both are trimmed.
                    // On a mismatch, modes 3 and 6 drop the line silently. A blLocal session gets
                    // an exception that the catch block turns into a message box and a false
                    // result, and other sessions parse the line anyway.
                    if (cSL.cZChung.cSamkiho.Trim() != TrFuncs.MidX(byteLine, 21, 8).Trim())
                    {
                        if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                        {
                            return false;
                        }
                        else if (loginInfo.blLocal)
                        {
                            throw new Exception("요양기관기호 불일치:" + TrFuncs.MidX(byteLine, 21, 8));
                        }
                    }

                    // Five sizes pass: the base alone, or the base with a 20-byte chart tail, or
                    // with a 35-, 63- or 93-byte hospital tail. Failures are handled as in the
                    // institution check: silent false in modes 3 and 6, a message through the
                    // catch when blLocal is set, and otherwise the line is parsed with the
                    // version's offsets.
                    if (TrFuncs.LenX(sLineList) != iBaseLen
                        && TrFuncs.LenX(sLineList) != iBaseLen + 20
                        && TrFuncs.LenX(sLineList) != iBaseLen + 35
                        && TrFuncs.LenX(sLineList) != iBaseLen + 63
                        && TrFuncs.LenX(sLineList) != iBaseLen + 93)
                    {
                        if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                        {
                            return false;
                        }
                        else if (loginInfo.blLocal)
                        {
                            throw new Exception("일반내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(byteLine, 11, 5));
                        }
                    }

                    // cZMyung is a class field rather than a local, so the new statement stays
                    // reachable on the instance after the call. It is created before any field is
                    // read, so an exception further down leaves it partly filled and not appended.
                    cZMyung = new clsZMyung();

                    // Versions 066–069 and 080 or later share one layout from byte 1 to 268, and
                    // newer versions append 10-byte amounts after it, read by the version tests
                    // below. The strings 072 to 079 compare below 080, so they fall through to the
                    // later branches.
                    if ((TrFuncs.StrNCmp(sVer, "066", 3) >= 0 && TrFuncs.StrNCmp(sVer, "069", 3) <= 0) ||
                        TrFuncs.StrNCmp(sVer, "080", 3) >= 0)
                    {
                        cZMyung.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        // The serial is trimmed and left-padded with zeros, so " 12  " becomes
                        // "00012" and a blank field becomes "00000". Every record kind normalises
                        // it the same way, which keeps the string comparisons in the repeat and
                        // numbering checks consistent and guarantees a first character for the
                        // letter test.
                        cZMyung.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZMyung.cSusik = TrFuncs.MidX(byteLine, 17, 4);
                        // The insurer number is 11 bytes here, at 29–39. The oldest layout reads
                        // only 8 bytes at 29, so its later fields start 3 bytes earlier.
                        cZMyung.cBojangKiho = TrFuncs.MidX(byteLine, 29, 11);
                        cZMyung.cBohoJonggu = TrFuncs.MidX(byteLine, 40, 1);
                        cZMyung.cGongsang = TrFuncs.MidX(byteLine, 41, 1);
                        cZMyung.cJenggu = TrFuncs.MidX(byteLine, 42, 1);
                        cZMyung.cChungGubun = TrFuncs.MidX(byteLine, 43, 1);
                        cZMyung.cPreJubsunum = TrFuncs.MidX(byteLine, 44, 7);
                        cZMyung.cPreIlyun = TrFuncs.MidX(byteLine, 51, 5);
                        cZMyung.cPreJibul = TrFuncs.MidX(byteLine, 56, 2);
                        cZMyung.cdIpwonil = TrFuncs.MidX(byteLine, 58, 8);
                        cZMyung.cName = TrFuncs.MidX(byteLine, 66, 20);
                        cZMyung.cJnum = TrFuncs.MidX(byteLine, 86, 20);
                        cZMyung.cSujin = TrFuncs.MidX(byteLine, 106, 20);
                        cZMyung.cJumin = TrFuncs.MidX(byteLine, 126, 13);
                        cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 139, 3), true);
                        cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 142, 3), true);
                        cZMyung.vcNewon = TrFuncs.MidX(byteLine, 145, 31);
                        cZMyung.cPath = TrFuncs.MidX(byteLine, 176, 2);
                        cZMyung.cResult = TrFuncs.MidX(byteLine, 178, 1);
                        // The amounts are consecutive 10-byte fields. Nine of them from 179 end at
                        // 268, and 179 + 9 × 10 = 269 is where the hospital block begins for
                        // versions without extra amounts.
                        cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 179, 10), true);
                        cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 189, 10), true);
                        cZMyung.mSelfOver = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 199, 10), true);
                        cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 209, 10), true);
                        cZMyung.mSupport = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 219, 10), true);
                        cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 229, 10), true);
                        cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 239, 10), true);
                        cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 249, 10), true);
                        cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 259, 10), true);
                        // The version tests below append fields past byte 268 in ascending order,
                        // so a later version also reads every amount of the earlier ones. An 087
                        // line gets mYakdiff, mSujinChong, mBaekBoninChong, mBohoonBonin and the
                        // four under amounts, ending at 348.
                        if (TrFuncs.StrNCmp(sVer, "080", 3) >= 0)
                        {
                            cZMyung.mYakdiff = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 269, 10), true);
                            cZMyung.mSujinChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 279, 10), true);
                        }
                        if (TrFuncs.StrNCmp(sVer, "083", 3) >= 0)
                        {
                            cZMyung.mBaekBoninChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 289, 10), true);
                        }
                        if (TrFuncs.StrNCmp(sVer, "085", 3) >= 0)
                        {
                            cZMyung.mBohoonBonin = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 299, 10), true);
                        }
                        if (TrFuncs.StrNCmp(sVer, "087", 3) >= 0)
                        {
                            cZMyung.mBaekUnderChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 309, 10), true);
                            cZMyung.mBaekUnderBonin = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 319, 10), true);
                            cZMyung.mBaekUnderChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 329, 10), true);
                            cZMyung.mBaekUnderBhChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 339, 10), true);
                        }

                        // The hospital block is 63 bytes long. For 083 it runs from 299 through
                        // 361, where the last 10-byte field starting at 352 ends. It is therefore
                        // read only with the 63- or 93-byte tail; with a 20- or 35-byte tail, or
                        // with none, nGasanyul comes from the header instead.
                        if (iBaseLen + 63 == TrFuncs.LenX(sLineList) || iBaseLen + 93 == TrFuncs.LenX(sLineList))
                        {
                            // The hospital block starts right after the last amount for each
                            // version: 299 for 083, 309 for 085–086, 349 for 087+, 289 for
                            // 080–082, and 269 for the rest. Each start is one byte past the base
                            // length iBaseLen. For example, 083 has a base of 298, so its block starts
                            // at 299.
                            if (TrFuncs.StrNCmp(sVer, "083", 3) == 0)
                            {
                                cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 299, 2);
                                cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 301, 5);
                                cZMyung.cHosType = TrFuncs.MidX(byteLine, 306, 2);
                                cZMyung.cChart = TrFuncs.MidX(byteLine, 308, 10);
                                cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 318, 3);
                                cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 321, 10);
                                cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 331, 3), true);
                                cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 334, 3), true);
                                cZMyung.cKwamok = TrFuncs.MidX(byteLine, 337, 2);
                                cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 339, 3);
                                cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 342, 10);
                                cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 352, 10);
                            }
                            else if (TrFuncs.StrNCmp(sVer, "085", 3) >= 0 && TrFuncs.StrNCmp(sVer, "086", 3) <= 0)
                            {
                                cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 309, 2);
                                cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 311, 5);
                                cZMyung.cHosType = TrFuncs.MidX(byteLine, 316, 2);
                                cZMyung.cChart = TrFuncs.MidX(byteLine, 318, 10);
                                cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 328, 3);
                                cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 331, 10);
                                cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 341, 3), true);
                                cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 344, 3), true);
                                cZMyung.cKwamok = TrFuncs.MidX(byteLine, 347, 2);
                                cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 349, 3);
                                cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 352, 10);
                                cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 362, 10);
                            }
                            else if (TrFuncs.StrNCmp(sVer, "087", 3) >= 0)
                            {
                                cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 349, 2);
                                cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 351, 5);
                                cZMyung.cHosType = TrFuncs.MidX(byteLine, 356, 2);
                                cZMyung.cChart = TrFuncs.MidX(byteLine, 358, 10);
                                cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 368, 3);
                                cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 371, 10);
                                cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 381, 3), true);
                                cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 384, 3), true);
                                cZMyung.cKwamok = TrFuncs.MidX(byteLine, 387, 2);
                                cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 389, 3);
                                cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 392, 10);
                                cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 402, 10);
                            }
                            else if (TrFuncs.StrNCmp(sVer, "080", 3) >= 0 && TrFuncs.StrNCmp(sVer, "082", 3) <= 0)
                            {
                                cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 289, 2);
                                cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 291, 5);
                                cZMyung.cHosType = TrFuncs.MidX(byteLine, 296, 2);
                                cZMyung.cChart = TrFuncs.MidX(byteLine, 298, 10);
                                cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 308, 3);
                                cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 311, 10);
                                cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 321, 3), true);
                                cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 324, 3), true);
                                cZMyung.cKwamok = TrFuncs.MidX(byteLine, 327, 2);
                                cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 329, 3);
                                cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 332, 10);
                                cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 342, 10);
                            }
                            else
                            {
                                cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 269, 2);
                                cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 271, 5);
                                cZMyung.cHosType = TrFuncs.MidX(byteLine, 276, 2);
                                cZMyung.cChart = TrFuncs.MidX(byteLine, 278, 10);
                                cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 288, 3);
                                cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 291, 10);
                                cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 301, 3), true);
                                cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 304, 3), true);
                                cZMyung.cKwamok = TrFuncs.MidX(byteLine, 307, 2);
                                cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 309, 3);
                                cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 312, 10);
                                cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 322, 10);
                            }

                            // hosp_gasan is taken from a statement only while it is still 0 and
                            // the user kind is "1". So the first statement with a hospital block
                            // fixes it for the run, and later ones do not change it: rates of 20
                            // and then 15 leave it at 20.
                            if (cSL.cZChung.hosp_gasan == 0)
                            {
                                if (TrPublic.loginInfo.cUserGubun == "1")
                                {
                                    cSL.cZChung.hosp_gasan = cZMyung.nGasanyul;
                                }
                            }
                        }
                        else
                        {
                            // Without a hospital block the rate is copied from the header:
                            // hosp_gasan_gong when cGongsang is "1", otherwise hosp_gasan. Because
                            // hosp_gasan may itself have been seeded from an earlier statement's
                            // block, the order of lines affects this value.
                            if (cZMyung.cGongsang == "1")
                            {
                                cZMyung.nGasanyul = cSL.cZChung.hosp_gasan_gong;
                            }
                            else
                            {
                                cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                            }
                        }
                    }
                    else if (sVer == "072" || sVer == "073")
                    {
                        cZMyung.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZMyung.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZMyung.cSusik = TrFuncs.MidX(byteLine, 17, 4);
                        cZMyung.cBojangKiho = TrFuncs.MidX(byteLine, 29, 11);
                        cZMyung.cBohoJonggu = TrFuncs.MidX(byteLine, 40, 1);
                        cZMyung.cGongsang = TrFuncs.MidX(byteLine, 41, 1);
                        cZMyung.cJenggu = TrFuncs.MidX(byteLine, 42, 1);
                        cZMyung.cHwanjaBun = TrFuncs.MidX(byteLine, 43, 2);
                        cZMyung.cDrgNum = TrFuncs.MidX(byteLine, 45, 6);
                        cZMyung.cChungGubun = TrFuncs.MidX(byteLine, 51, 1);
                        cZMyung.cPreJubsunum = TrFuncs.MidX(byteLine, 52, 7);
                        cZMyung.cPreIlyun = TrFuncs.MidX(byteLine, 59, 5);
                        cZMyung.cPreJibul = TrFuncs.MidX(byteLine, 64, 2);
                        cZMyung.cdIpwonil = TrFuncs.MidX(byteLine, 66, 8);
                        cZMyung.cName = TrFuncs.MidX(byteLine, 74, 20);
                        cZMyung.cJnum = TrFuncs.MidX(byteLine, 94, 20);
                        cZMyung.cSujin = TrFuncs.MidX(byteLine, 114, 20);
                        cZMyung.cJumin = TrFuncs.MidX(byteLine, 134, 13);
                        cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 147, 3), true);
                        cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 150, 3), true);
                        cZMyung.vcNewon = TrFuncs.MidX(byteLine, 153, 31);
                        cZMyung.cPath = TrFuncs.MidX(byteLine, 184, 2);
                        cZMyung.cResult = TrFuncs.MidX(byteLine, 186, 1);
                        cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 187, 10), true);
                        cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 197, 10), true);
                        cZMyung.mSelfOver = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 207, 10), true);
                        cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 217, 10), true);
                        cZMyung.mSupport = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 227, 10), true);
                        cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 237, 10), true);
                        cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 247, 10), true);
                        cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 257, 10), true);
                        cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 267, 10), true);
                        cZMyung.mYakdiff = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 277, 10), true);
                        cZMyung.mSujinChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 287, 10), true);
                        // The three amounts after mSujinChong end at 326, the base for 072 and
                        // 073.
                        cZMyung.mPogwal = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 297, 10), true);
                        cZMyung.mHangwiChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 307, 10), true);
                        cZMyung.mPogwalChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 317, 10), true);
                        // Here only the 93-byte tail triggers the hospital block, which starts at
                        // 327, one past the base. With a 63-byte tail nothing is read and there is
                        // no fallback to the header rate, so nGasanyul is not assigned on that
                        // path.
                        if (iBaseLen + 93 == TrFuncs.LenX(sLineList))
                        {
                            cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 327, 2);
                            cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 329, 5);
                            cZMyung.cHosType = TrFuncs.MidX(byteLine, 334, 2);
                            cZMyung.cChart = TrFuncs.MidX(byteLine, 336, 10);
                            cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 346, 3);
                            cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 349, 10);
                            cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 359, 3), true);
                            cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 362, 3), true);
                            cZMyung.cKwamok = TrFuncs.MidX(byteLine, 365, 2);
                            cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 367, 3);
                            cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 370, 10);
                            cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 380, 10);

                            if (cSL.cZChung.hosp_gasan == 0)
                            {
                                if (TrPublic.loginInfo.cUserGubun == "1")
                                {
                                    cSL.cZChung.hosp_gasan = cZMyung.nGasanyul;
                                }
                            }
                        }
                    }
                    else if (sVer == "074" || sVer == "075" || sVer == "076")
                    {
                        cZMyung.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZMyung.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZMyung.cSusik = TrFuncs.MidX(byteLine, 17, 4);
                        cZMyung.cBojangKiho = TrFuncs.MidX(byteLine, 29, 11);
                        cZMyung.cBohoJonggu = TrFuncs.MidX(byteLine, 40, 1);
                        cZMyung.cGongsang = TrFuncs.MidX(byteLine, 41, 1);
                        cZMyung.cJenggu = TrFuncs.MidX(byteLine, 42, 1);
                        cZMyung.cHwanjaBun = TrFuncs.MidX(byteLine, 43, 2);
                        cZMyung.cDrgNum = TrFuncs.MidX(byteLine, 45, 6);
                        cZMyung.cChungGubun = TrFuncs.MidX(byteLine, 51, 1);
                        cZMyung.cPreJubsunum = TrFuncs.MidX(byteLine, 52, 7);
                        cZMyung.cPreIlyun = TrFuncs.MidX(byteLine, 59, 5);
                        cZMyung.cPreJibul = TrFuncs.MidX(byteLine, 64, 2);
                        cZMyung.cdIpwonil = TrFuncs.MidX(byteLine, 66, 8);
                        cZMyung.cName = TrFuncs.MidX(byteLine, 74, 20);
                        cZMyung.cJnum = TrFuncs.MidX(byteLine, 94, 20);
                        cZMyung.cSujin = TrFuncs.MidX(byteLine, 114, 20);
                        cZMyung.cJumin = TrFuncs.MidX(byteLine, 134, 13);
                        cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 147, 3), true);
                        cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 150, 3), true);
                        cZMyung.vcNewon = TrFuncs.MidX(byteLine, 153, 31);
                        cZMyung.cPath = TrFuncs.MidX(byteLine, 184, 2);
                        cZMyung.cResult = TrFuncs.MidX(byteLine, 186, 1);
                        cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 187, 10), true);
                        cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 197, 10), true);
                        cZMyung.mSelfOver = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 207, 10), true);
                        cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 217, 10), true);
                        cZMyung.mSupport = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 227, 10), true);
                        cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 237, 10), true);
                        cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 247, 10), true);
                        cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 257, 10), true);
                        cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 267, 10), true);
                        cZMyung.mYakdiff = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 277, 10), true);
                        cZMyung.mSujinChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 287, 10), true);
                        cZMyung.mBaekBoninChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 297, 10), true);
                        cZMyung.mPogwal = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 307, 10), true);
                        cZMyung.mHangwiChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 317, 10), true);
                        cZMyung.mPogwalChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 327, 10), true);
                        if (iBaseLen + 93 == TrFuncs.LenX(sLineList))
                        {
                            cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 337, 2);
                            cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 339, 5);
                            cZMyung.cHosType = TrFuncs.MidX(byteLine, 344, 2);
                            cZMyung.cChart = TrFuncs.MidX(byteLine, 346, 10);
                            cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 356, 3);
                            cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 359, 10);
                            cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 369, 3), true);
                            cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 372, 3), true);
                            cZMyung.cKwamok = TrFuncs.MidX(byteLine, 375, 2);
                            cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 377, 3);
                            cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 380, 10);
                            cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 390, 10);

                            if (cSL.cZChung.hosp_gasan == 0)
                            {
                                if (TrPublic.loginInfo.cUserGubun == "1")
                                {
                                    cSL.cZChung.hosp_gasan = cZMyung.nGasanyul;
                                }
                            }
                        }
                    }
                    else if (sVer == "077" || sVer == "078" || sVer == "079")
                    {
                        // iAdd holds how far the extras push later fields. It grows by 10 after
                        // the chart number that 079 reads at 147, and by 40 more after the four
                        // under amounts of 078 and 079. Traced: 077 ends with iAdd 0 and a block
                        // at 357, 078 with 40 and a block at 397, and 079 with 50 and a block at
                        // 407, each one past its base length.
                        int iAdd = 0;
                        cZMyung.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZMyung.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZMyung.cSusik = TrFuncs.MidX(byteLine, 17, 4);
                        cZMyung.cBojangKiho = TrFuncs.MidX(byteLine, 29, 11);
                        cZMyung.cBohoJonggu = TrFuncs.MidX(byteLine, 40, 1);
                        cZMyung.cGongsang = TrFuncs.MidX(byteLine, 41, 1);
                        cZMyung.cJenggu = TrFuncs.MidX(byteLine, 42, 1);
                        cZMyung.cHwanjaBun = TrFuncs.MidX(byteLine, 43, 2);
                        cZMyung.cDrgNum = TrFuncs.MidX(byteLine, 45, 6);
                        cZMyung.cChungGubun = TrFuncs.MidX(byteLine, 51, 1);
                        cZMyung.cPreJubsunum = TrFuncs.MidX(byteLine, 52, 7);
                        cZMyung.cPreIlyun = TrFuncs.MidX(byteLine, 59, 5);
                        cZMyung.cPreJibul = TrFuncs.MidX(byteLine, 64, 2);
                        cZMyung.cdIpwonil = TrFuncs.MidX(byteLine, 66, 8);
                        cZMyung.cName = TrFuncs.MidX(byteLine, 74, 20);
                        cZMyung.cJnum = TrFuncs.MidX(byteLine, 94, 20);
                        cZMyung.cSujin = TrFuncs.MidX(byteLine, 114, 20);
                        cZMyung.cJumin = TrFuncs.MidX(byteLine, 134, 13);
                        // Only 079 carries a chart here. It is read before iAdd grows, so it lands
                        // at 147, and every field from nYoyang on shifts by 10.
                        if (TrFuncs.StrNCmp(sVer, "079", 3) == 0)
                        {
                            cZMyung.cChart = TrFuncs.MidX(byteLine, 147, 10);
                            iAdd += 10;
                        }
                        cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 147 + iAdd, 3), true);
                        cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 150 + iAdd, 3), true);
                        cZMyung.vcNewon = TrFuncs.MidX(byteLine, 153 + iAdd, 31);
                        cZMyung.cPath = TrFuncs.MidX(byteLine, 184 + iAdd, 2);
                        cZMyung.cResult = TrFuncs.MidX(byteLine, 186 + iAdd, 1);
                        cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 187 + iAdd, 10), true);
                        cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 197 + iAdd, 10), true);
                        cZMyung.mSelfOver = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 207 + iAdd, 10), true);
                        cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 217 + iAdd, 10), true);
                        cZMyung.mSupport = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 227 + iAdd, 10), true);
                        cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 237 + iAdd, 10), true);
                        cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 247 + iAdd, 10), true);
                        cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 257 + iAdd, 10), true);
                        cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 267 + iAdd, 10), true);
                        cZMyung.mYakdiff = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 277 + iAdd, 10), true);
                        cZMyung.mSujinChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 287 + iAdd, 10), true);
                        cZMyung.mBaekBoninChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 297 + iAdd, 10), true);

                        // Version 077 has the five pogwal amounts right after mBaekBoninChong.
                        // Versions 078 and 079 place four under amounts first, so their pogwal
                        // amounts start 40 bytes later.
                        if (TrFuncs.StrNCmp(sVer, "077", 3) == 0)
                        {
                            cZMyung.mPogwal = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 307 + iAdd, 10), true);
                            cZMyung.mHangwiChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 317 + iAdd, 10), true);
                            cZMyung.mPogwalChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 327 + iAdd, 10), true);
                            cZMyung.mPrePogwal = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 337 + iAdd, 10), true);
                            cZMyung.mPrePogwalChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 347 + iAdd, 10), true);
                        }
                        else
                        {
                            cZMyung.mBaekUnderChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 307 + iAdd, 10), true);
                            cZMyung.mBaekUnderBonin = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 317 + iAdd, 10), true);
                            cZMyung.mBaekUnderChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 327 + iAdd, 10), true);
                            cZMyung.mBaekUnderBhChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 337 + iAdd, 10), true);
                            cZMyung.mPogwal = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 347 + iAdd, 10), true);
                            cZMyung.mHangwiChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 357 + iAdd, 10), true);
                            cZMyung.mPogwalChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 367 + iAdd, 10), true);
                            cZMyung.mPrePogwal = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 377 + iAdd, 10), true);
                            cZMyung.mPrePogwalChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 387 + iAdd, 10), true);
                            // The 40 is added after the reads above, which used the previous
                            // offset. Only the hospital block below sees the larger value.
                            iAdd += 40;
                        }

                        if (iBaseLen + 93 == TrFuncs.LenX(sLineList))
                        {
                            cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 357 + iAdd, 2);
                            cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 359 + iAdd, 5);
                            cZMyung.cHosType = TrFuncs.MidX(byteLine, 364 + iAdd, 2);
                            // For 079 this replaces the chart number read at 147 whenever the
                            // hospital block is present.
                            cZMyung.cChart = TrFuncs.MidX(byteLine, 366 + iAdd, 10);
                            cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 376 + iAdd, 3);
                            cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 379 + iAdd, 10);
                            cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 389 + iAdd, 3), true);
                            cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 392 + iAdd, 3), true);
                            cZMyung.cKwamok = TrFuncs.MidX(byteLine, 395 + iAdd, 2);
                            cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 397 + iAdd, 3);
                            cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 400 + iAdd, 10);
                            cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 410 + iAdd, 10);

                            if (cSL.cZChung.hosp_gasan == 0)
                            {
                                if (TrPublic.loginInfo.cUserGubun == "1")
                                {
                                    cSL.cZChung.hosp_gasan = cZMyung.nGasanyul;
                                }
                            }
                        }
                    }
                    else if (sVer == "065")
                    {
                        cZMyung.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZMyung.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZMyung.cSusik = TrFuncs.MidX(byteLine, 17, 4);
                        cZMyung.cBojangKiho = TrFuncs.MidX(byteLine, 29, 11);
                        cZMyung.cBohoJonggu = TrFuncs.MidX(byteLine, 40, 1);
                        cZMyung.cGongsang = TrFuncs.MidX(byteLine, 41, 1);
                        cZMyung.cJenggu = TrFuncs.MidX(byteLine, 42, 1);
                        cZMyung.cChungGubun = TrFuncs.MidX(byteLine, 43, 1);
                        cZMyung.cPreJubsunum = TrFuncs.MidX(byteLine, 44, 7);
                        cZMyung.cPreIlyun = TrFuncs.MidX(byteLine, 51, 5);
                        cZMyung.cPreJibul = TrFuncs.MidX(byteLine, 56, 2);
                        cZMyung.cdIpwonil = TrFuncs.MidX(byteLine, 58, 8);
                        cZMyung.cName = TrFuncs.MidX(byteLine, 66, 20);
                        cZMyung.cJnum = TrFuncs.MidX(byteLine, 86, 20);
                        cZMyung.cSujin = TrFuncs.MidX(byteLine, 106, 20);
                        cZMyung.cJumin = TrFuncs.MidX(byteLine, 126, 13);
                        cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 139, 3), true);
                        cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 142, 3), true);
                        cZMyung.vcNewon = TrFuncs.MidX(byteLine, 145, 31);
                        cZMyung.cPath = TrFuncs.MidX(byteLine, 176, 2);
                        cZMyung.cResult = TrFuncs.MidX(byteLine, 178, 1);
                        cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 179, 10), true);
                        cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 189, 10), true);
                        cZMyung.mSelfOver = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 199, 10), true);
                        cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 209, 10), true);
                        cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 219, 10), true);
                        cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 229, 10), true);
                        cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 239, 10), true);
                        cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 249, 10), true);
                        // As in the 066+ branch, the 63- and 93-byte tails carry the hospital
                        // block, and shorter lines take the rate from the header.
                        if (iBaseLen + 63 == TrFuncs.LenX(sLineList) || iBaseLen + 93 == TrFuncs.LenX(sLineList))
                        {
                            cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 259, 2);
                            cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 261, 5);
                            cZMyung.cHosType = TrFuncs.MidX(byteLine, 266, 2);
                            cZMyung.cChart = TrFuncs.MidX(byteLine, 268, 10);
                            cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 278, 3);
                            cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 281, 10);
                            cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 291, 3), true);
                            cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 294, 3), true);
                            cZMyung.cKwamok = TrFuncs.MidX(byteLine, 297, 2);
                            cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 299, 3);
                            cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 302, 10);
                            cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 312, 10);
                            if (cSL.cZChung.hosp_gasan == 0)
                            {
                                if (TrPublic.loginInfo.cUserGubun == "1")
                                {
                                    cSL.cZChung.hosp_gasan = cZMyung.nGasanyul;
                                }
                            }
                        }
                        else
                        {
                            if (cZMyung.cGongsang == "1")
                            {
                                cZMyung.nGasanyul = cSL.cZChung.hosp_gasan_gong;
                            }
                            else
                            {
                                cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                            }
                        }
                    }
                    else
                    {
                        cZMyung.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZMyung.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZMyung.cSusik = TrFuncs.MidX(byteLine, 17, 4);
                        cZMyung.cBojangKiho = TrFuncs.MidX(byteLine, 29, 8);
                        cZMyung.cBohoJonggu = TrFuncs.MidX(byteLine, 37, 1);
                        cZMyung.cGongsang = TrFuncs.MidX(byteLine, 38, 1);
                        cZMyung.cJenggu = TrFuncs.MidX(byteLine, 39, 1);
                        cZMyung.cChungGubun = TrFuncs.MidX(byteLine, 40, 1);
                        cZMyung.cPreJubsunum = TrFuncs.MidX(byteLine, 41, 7);
                        cZMyung.cPreIlyun = TrFuncs.MidX(byteLine, 48, 5);
                        cZMyung.cPreJibul = TrFuncs.MidX(byteLine, 53, 2);
                        cZMyung.cdIpwonil = TrFuncs.MidX(byteLine, 55, 8);
                        cZMyung.cName = TrFuncs.MidX(byteLine, 63, 20);
                        cZMyung.cJnum = TrFuncs.MidX(byteLine, 83, 20);
                        cZMyung.cSujin = TrFuncs.MidX(byteLine, 103, 20);
                        cZMyung.cJumin = TrFuncs.MidX(byteLine, 123, 13);
                        cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 136, 3), true);
                        cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 139, 3), true);
                        cZMyung.vcNewon = TrFuncs.MidX(byteLine, 142, 31);
                        cZMyung.cPath = TrFuncs.MidX(byteLine, 173, 2);
                        cZMyung.cResult = TrFuncs.MidX(byteLine, 175, 1);
                        cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 176, 10), true);
                        cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 186, 10), true);
                        cZMyung.mSelfOver = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 196, 10), true);
                        cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 206, 10), true);
                        cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 216, 10), true);
                        cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 226, 10), true);
                        // Only 062–064 read the two extra amounts at 236–255. For 060 and 061
                        // those bytes start the hospital block instead.
                        if (sVer == "062" || sVer == "063" || sVer == "064")
                        {
                            cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 236, 10), true);
                            cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 246, 10), true);
                        }
                        // Versions 060 and 061 accept a partial hospital block. The 35-byte tail
                        // runs from 236 to the rate field ending at 270, and the 63- or 93-byte
                        // tail continues to cHosSimsaja, which ends at 298.
                        if (sVer == "060" || sVer == "061")
                        {
                            if ((iBaseLen + 35 == TrFuncs.LenX(sLineList) || iBaseLen + 63 == TrFuncs.LenX(sLineList) ||
                                 iBaseLen + 93 == TrFuncs.LenX(sLineList)))
                            {
                                cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 236, 2);
                                cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 238, 5);
                                cZMyung.cHosType = TrFuncs.MidX(byteLine, 243, 2);
                                cZMyung.cChart = TrFuncs.MidX(byteLine, 245, 10);
                                cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 255, 3);
                                cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 258, 10);
                                cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 268, 3), true);
                                // These five fields exist only in the longer tails; with the
                                // 35-byte tail they stay unassigned.
                                if (iBaseLen + 63 == TrFuncs.LenX(sLineList) || iBaseLen + 93 == TrFuncs.LenX(sLineList))
                                {
                                    cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 271, 3), true);
                                    cZMyung.cKwamok = TrFuncs.MidX(byteLine, 274, 2);
                                    cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 276, 3);
                                    cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 279, 10);
                                    cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 289, 10);
                                }

                                // The rate from the partial 35-byte block is enough to seed
                                // hosp_gasan, under the same rule that it is set only while still
                                // 0.
                                if (cSL.cZChung.hosp_gasan == 0)
                                {
                                    if (TrPublic.loginInfo.cUserGubun == "1")
                                    {
                                        cSL.cZChung.hosp_gasan = cZMyung.nGasanyul;
                                    }
                                }
                            }
                            else
                            {
                                if (cZMyung.cGongsang.Equals("1"))
                                {
                                    cZMyung.nGasanyul = cSL.cZChung.hosp_gasan_gong;
                                }
                                else
                                {
                                    cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                                }
                            }
                        }
                        else if (sVer == "062" || sVer == "063" || sVer == "064")
                        {
                            // Versions 062–064 have no 35-byte variant. Their block starts at 256,
                            // one past the base of 255.
                            if (iBaseLen + 63 == TrFuncs.LenX(sLineList) || iBaseLen + 93 == TrFuncs.LenX(sLineList))
                            {
                                cZMyung.cHosPatientType = TrFuncs.MidX(byteLine, 256, 2);
                                cZMyung.cHosConNum = TrFuncs.MidX(byteLine, 258, 5);
                                cZMyung.cHosType = TrFuncs.MidX(byteLine, 263, 2);
                                cZMyung.cChart = TrFuncs.MidX(byteLine, 265, 10);
                                cZMyung.cHosKwamok = TrFuncs.MidX(byteLine, 275, 3);
                                cZMyung.cHosDoctor = TrFuncs.MidX(byteLine, 278, 10);
                                cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 288, 3), true);
                                cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 291, 3), true);
                                cZMyung.cKwamok = TrFuncs.MidX(byteLine, 294, 2);
                                cZMyung.cHosGroupKwamok = TrFuncs.MidX(byteLine, 296, 3);
                                cZMyung.cHosDoctor2 = TrFuncs.MidX(byteLine, 299, 10);
                                cZMyung.cHosSimsaja = TrFuncs.MidX(byteLine, 309, 10);

                                if (cSL.cZChung.hosp_gasan == 0)
                                {
                                    if (TrPublic.loginInfo.cUserGubun == "1")
                                    {
                                        cSL.cZChung.hosp_gasan = cZMyung.nGasanyul;
                                    }
                                }
                            }
                            else
                            {
                                if (cZMyung.cGongsang == "1")
                                {
                                    cZMyung.nGasanyul = cSL.cZChung.hosp_gasan_gong;
                                }
                                else
                                {
                                    cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                                }
                            }
                        }
                        else
                        {
                            // Other versions in this branch, such as 070 and 071, read no hospital
                            // block and always take the rate from the header.
                            if (cZMyung.cGongsang.Equals("1"))
                            {
                                cZMyung.nGasanyul = cSL.cZChung.hosp_gasan_gong;
                            }
                            else
                            {
                                cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                            }
                        }
                    }

                    // This runs after every layout, so a 20-byte chart tail replaces any chart
                    // number read above. It reads from the string sLineList rather than from the
                    // byte array.
                    if (TrFuncs.LenX(sLineList) == iBaseLen + 20)
                    {
                        cZMyung.cChart = TrFuncs.RMidX(sLineList, 1, 20);
                    }

                    // A serial may start with a letter, and its character code minus 55 replaces
                    // it, so one character becomes two digits. For example, "A0012" gives 65 - 55
                    // = 10 followed by the four characters after the letter, "100012", which
                    // converts to 100012. A serial such as "00345" is kept and converts to 345.
                    if (cZMyung.cIlyun[0] >= 'A')
                    {
                        sIlyun = (Convert.ToInt32(cZMyung.cIlyun[0]) - 55) + TrFuncs.MidX(cZMyung.cIlyun, 2, 4);
                    }
                    else
                    {
                        sIlyun = cZMyung.cIlyun;
                    }
                    
                    // Any character at or above 'A' yields at least 10, so a letter serial
                    // converts to at least 100000 and lies numerically above every all-digit
                    // serial, whose maximum is 99999.
                    cZMyung.lcIlyun = TrFuncs.StrToLong(sIlyun, true);

                    // In mode 6 the statement is also placed on cSL.cZMyung. This happens before
                    // the repeat check, so a rejected repeat still ends up there.
                    if (TrPublic.loginInfo.iUseGubun == 6)
                    {
                        cSL.cZMyung = cZMyung;
                    }

                    // The repeat check compares with the first statement in the list. A line whose
                    // serial equals that one returns false and is not appended, while a serial
                    // that matches a later entry is appended.
                    if (cSL.cZMyungList.Count > 0)
                    {
                        if (cSL.cZMyungList[0].cIlyun == cZMyung.cIlyun)
                        {
                            return false;
                        }
                    }

                    // The statement is appended last, so the B, C, D and E lines that follow find
                    // it at the end of cZMyungList.
                    cSL.cZMyungList.Add(cZMyung);

                    #endregion
                }
                else if (sGubun.Equals("B"))
                {
                    #region B 일때

                    // For diagnosis records, iBaseLen and iFullLen are the base lengths without and with the
                    // 32-byte field. Each base also allows a 6-byte hospital specialty tail. For
                    // example, 065–069 accept 34, 40, 66 or 72 bytes. Versions 070–072 and 081–085
                    // fall through to the "<= 085" branch and get 35 and 67. Versions 070–072
                    // reach that branch only because it is tested after the 080 check.
                    iBaseLen = 31;
                    iFullLen = 63;

                    // Up to 064 a diagnosis line is 31 bytes, ending with the 8-byte start date at
                    // 24–31. Later versions add fields and the base grows, and in every branch
                    // iFullLen is the base plus 32.
                    if (TrFuncs.StrNCmp(sVer, "064", 3) <= 0)
                    {
                        iBaseLen = 31;
                        iFullLen = 63;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "065", 3) >= 0 && TrFuncs.StrNCmp(sVer, "069", 3) <= 0)
                    {
                        // Versions 065–069 add cSangGbn at 17 and cDetailKwamok, so the start date
                        // ends at 34.
                        iBaseLen = 34;
                        iFullLen = 66;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "073", 3) >= 0 && TrFuncs.StrNCmp(sVer, "074", 3) <= 0)
                    {
                        // Versions 073 and 074 share the 35-byte layout of 072 and 081–085, in
                        // which the diagnosis code is 6 bytes, at 18–23.
                        iBaseLen = 35;
                        iFullLen = 67;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "075", 3) == 0)
                    {
                        // Version 075 adds the 1-byte cSangYN at 24, giving 36.
                        iBaseLen = 36;
                        iFullLen = 68;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "076", 3) >= 0 && TrFuncs.StrNCmp(sVer, "079", 3) <= 0)
                    {
                        // Versions 076–079 add a 1-byte license kind and a 10-byte license number
                        // after the date, so 36 + 11 = 47.
                        iBaseLen = 47;
                        iFullLen = 79;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "080", 3) == 0)
                    {
                        iBaseLen = 34;
                        iFullLen = 66;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "085", 3) <= 0)
                    {
                        iBaseLen = 35;
                        iFullLen = 67;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "086", 3) >= 0)
                    {
                        // Version 086 and later keep the license fields but drop cSangYN, so 35 +
                        // 11 = 46.
                        iBaseLen = 46;
                        iFullLen = 78;
                    }

                    // Four sizes pass: base, base + 6, full and full + 6, where the 6 bytes are
                    // two 3-byte specialty codes. For 076–079 that means 47, 53, 79 or 85, the
                    // same lengths the matching parse branch tests when it looks for the specialty
                    // codes.
                    if (TrFuncs.LenX(sLineList) != iBaseLen
                        && TrFuncs.LenX(sLineList) != iBaseLen + 6
                        && TrFuncs.LenX(sLineList) != iFullLen
                        && TrFuncs.LenX(sLineList) != iFullLen + 6)
                    {
                        if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                        {
                            return false;
                        }
                        else if (loginInfo.blLocal)
                        {
                            throw new Exception("상병내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(byteLine, 11, 5));
                        }
                    }
                    else if (sVer == "086" || sVer == "087" || sVer == "089")
                    {
                        if (TrFuncs.LenX(sLineList) != 46
                            && TrFuncs.LenX(sLineList) != 52
                            && TrFuncs.LenX(sLineList) != 78
                            && TrFuncs.LenX(sLineList) != 84)
                        {
                            if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                            {
                                return false;
                            }
                            else if (loginInfo.blLocal)
                            {
                                throw new Exception("상병내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(byteLine, 11, 5));
                            }
                        }
                    }

                    // A fresh diagnosis is filled from one of six layouts chosen by version. Only
                    // the claim number at 1–10 and the serial at 11–15 are at the same positions
                    // in all of them.
                    clsZSang cZSang = new clsZSang();
                    if (TrFuncs.StrNCmp(sVer, "086", 3) >= 0)
                    {
                        // Layout for 086 and later: cSangGbn at 17, a 6-byte code at 18–23, the
                        // specialty fields at 24–27, the start date at 28–35, the license kind at
                        // 36 and the license number at 37–46, ending at the base of 46.
                        cZSang.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZSang.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZSang.cSangGbn = TrFuncs.MidX(byteLine, 17, 1);
                        cZSang.cSang = TrFuncs.MidX(byteLine, 18, 6);
                        cZSang.cKwamok = TrFuncs.MidX(byteLine, 24, 2);
                        cZSang.cDetailKwamok = TrFuncs.MidX(byteLine, 26, 2);
                        cZSang.cdGesiil = TrFuncs.MidX(byteLine, 28, 8);
                        cZSang.cLicense = TrFuncs.MidX(byteLine, 36, 1);
                        cZSang.cLicense_Num = TrFuncs.MidX(byteLine, 37, 10);

                        // With bSam, both hospital specialty fields copy the 2-byte cKwamok.
                        // Otherwise they come from the 6-byte tail at base + 1: byte 47 in a
                        // 52-byte line, and 79 in an 84-byte line, where the 32-byte field sits in
                        // between. Lines of 46 or 78 bytes leave them unassigned.
                        if (TrPublic.loginInfo.bSam)
                        {
                            cZSang.cHosKwamok = cZSang.cKwamok;
                            cZSang.cHosGroupKwamok = cZSang.cKwamok;
                        }
                        else
                        {
                            if (TrFuncs.LenX(sLineList) == 52)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 47, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 50, 3);
                            }
                            else if (TrFuncs.LenX(sLineList) == 84)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 79, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 82, 3);
                            }
                        }

                        // The 32-byte field follows the base at 47 and is present from 78 bytes
                        // on; shorter lines get an empty string.
                        cZSang.cDenture = TrFuncs.LenX(sLineList) >= 78 ? TrFuncs.MidX(byteLine, 47, 32) : "";
                    }
                    else if (TrFuncs.StrNCmp(sVer, "081", 3) >= 0 || (TrFuncs.StrNCmp(sVer, "072", 3) >= 0 && TrFuncs.StrNCmp(sVer, "074", 3) <= 0))
                    {
                        cZSang.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZSang.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZSang.cSangGbn = TrFuncs.MidX(byteLine, 17, 1);
                        cZSang.cSang = TrFuncs.MidX(byteLine, 18, 6);
                        cZSang.cKwamok = TrFuncs.MidX(byteLine, 24, 2);
                        cZSang.cDetailKwamok = TrFuncs.MidX(byteLine, 26, 2);
                        cZSang.cdGesiil = TrFuncs.MidX(byteLine, 28, 8);

                        if (TrPublic.loginInfo.bSam)
                        {
                            cZSang.cHosKwamok = cZSang.cKwamok;
                            cZSang.cHosGroupKwamok = cZSang.cKwamok;
                        }
                        else
                        {
                            if (TrFuncs.LenX(sLineList) == 41)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 36, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 39, 3);
                            }
                            else if (TrFuncs.LenX(sLineList) == 73)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 68, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 71, 3);
                            }
                        }

                        cZSang.cDenture = TrFuncs.LenX(sLineList) >= 67 ? TrFuncs.MidX(byteLine, 36, 32) : "";
                    }
                    else if (TrFuncs.StrNCmp(sVer, "075", 3) == 0)
                    {
                        // Version 075 inserts cSangYN at 24, which moves the specialty fields and
                        // the date one byte later. The tail is then read at 37 for 42-byte lines
                        // or at 69 for 74-byte lines.
                        cZSang.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZSang.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZSang.cSangGbn = TrFuncs.MidX(byteLine, 17, 1);
                        cZSang.cSang = TrFuncs.MidX(byteLine, 18, 6);
                        cZSang.cSangYN = TrFuncs.MidX(byteLine, 24, 1);
                        cZSang.cKwamok = TrFuncs.MidX(byteLine, 25, 2);
                        cZSang.cDetailKwamok = TrFuncs.MidX(byteLine, 27, 2);
                        cZSang.cdGesiil = TrFuncs.MidX(byteLine, 29, 8);

                        if (TrPublic.loginInfo.bSam)
                        {
                            cZSang.cHosKwamok = cZSang.cKwamok;
                            cZSang.cHosGroupKwamok = cZSang.cKwamok;
                        }
                        else
                        {
                            if (TrFuncs.LenX(sLineList) == 42)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 37, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 40, 3);
                            }
                            else if (TrFuncs.LenX(sLineList) == 74)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 69, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 72, 3);
                            }
                        }

                        cZSang.cDenture = TrFuncs.LenX(sLineList) >= 68 ? TrFuncs.MidX(byteLine, 37, 32) : "";
                    }
                    else if (TrFuncs.StrNCmp(sVer, "076", 3) >= 0 && TrFuncs.StrNCmp(sVer, "079", 3) <= 0)
                    {
                        // Versions 076–079 use the 075 layout plus the license kind at 37 and the
                        // license number at 38–47. The specialty tail is read at 48 for 53 bytes
                        // or at 80 for 85 bytes.
                        cZSang.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZSang.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZSang.cSangGbn = TrFuncs.MidX(byteLine, 17, 1);
                        cZSang.cSang = TrFuncs.MidX(byteLine, 18, 6);
                        cZSang.cSangYN = TrFuncs.MidX(byteLine, 24, 1);
                        cZSang.cKwamok = TrFuncs.MidX(byteLine, 25, 2);
                        cZSang.cDetailKwamok = TrFuncs.MidX(byteLine, 27, 2);
                        cZSang.cdGesiil = TrFuncs.MidX(byteLine, 29, 8);
                        cZSang.cLicense = TrFuncs.MidX(byteLine, 37, 1);
                        cZSang.cLicense_Num = TrFuncs.MidX(byteLine, 38, 10);

                        if (TrPublic.loginInfo.bSam)
                        {
                            cZSang.cHosKwamok = cZSang.cKwamok;
                            cZSang.cHosGroupKwamok = cZSang.cKwamok;
                        }
                        else
                        {
                            if (TrFuncs.LenX(sLineList) == 53)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 48, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 51, 3);
                            }
                            else if (TrFuncs.LenX(sLineList) == 85)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 80, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 83, 3);
                            }
                        }

                        cZSang.cDenture = TrFuncs.LenX(sLineList) >= 79 ? TrFuncs.MidX(byteLine, 48, 32) : "";
                    }
                    else if (sVer == "065" || sVer == "066" || sVer == "067" || sVer == "068" || sVer == "069" || sVer == "080")
                    {
                        // Versions 065–069 and 080 use a 5-byte diagnosis code at 18–22 with no
                        // cSangYN or license fields. Their base of 34 puts the tail at 35 for 40
                        // bytes or at 67 for 72 bytes.
                        cZSang.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZSang.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZSang.cSangGbn = TrFuncs.MidX(byteLine, 17, 1);
                        cZSang.cSang = TrFuncs.MidX(byteLine, 18, 5);
                        cZSang.cKwamok = TrFuncs.MidX(byteLine, 23, 2);
                        cZSang.cDetailKwamok = TrFuncs.MidX(byteLine, 25, 2);
                        cZSang.cdGesiil = TrFuncs.MidX(byteLine, 27, 8);

                        if (TrPublic.loginInfo.bSam)
                        {
                            cZSang.cHosKwamok = cZSang.cKwamok;
                            cZSang.cHosGroupKwamok = cZSang.cKwamok;
                        }
                        else
                        {
                            if (TrFuncs.LenX(sLineList) == 40)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 35, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 38, 3);
                            }
                            else if (TrFuncs.LenX(sLineList) == 72)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 67, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 70, 3);
                            }
                        }

                        cZSang.cDenture = TrFuncs.LenX(sLineList) >= 66 ? TrFuncs.MidX(byteLine, 35, 32) : "";
                    }
                    else
                    {
                        // Everything else, which includes 064 and earlier and strings such as 070
                        // and 071: no cSangGbn, the code at 17–21 and the date at 24–31, with the
                        // tail at 32 or 64. cSangGbn is not assigned in this layout.
                        cZSang.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZSang.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZSang.cSang = TrFuncs.MidX(byteLine, 17, 5);
                        cZSang.cKwamok = TrFuncs.MidX(byteLine, 22, 2);
                        cZSang.cdGesiil = TrFuncs.MidX(byteLine, 24, 8);

                        if (TrPublic.loginInfo.bSam)
                        {
                            cZSang.cHosKwamok = cZSang.cKwamok;
                            cZSang.cHosGroupKwamok = cZSang.cKwamok;
                        }
                        else
                        {
                            if (TrFuncs.LenX(sLineList) == 37)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 32, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 35, 3);
                            }
                            else if (TrFuncs.LenX(sLineList) == 69)
                            {
                                cZSang.cHosKwamok = TrFuncs.MidX(byteLine, 64, 3);
                                cZSang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 67, 3);
                            }
                        }

                        cZSang.cDenture = TrFuncs.LenX(sLineList) >= 63 ? TrFuncs.MidX(byteLine, 32, 32) : "";
                    }

                    // Uses the same serial conversion as statements, so a diagnosis's lcIlyun
                    // matches its statement's.
                    if (cZSang.cIlyun[0] >= 'A')
                    {
                        sIlyun = (Convert.ToInt32(cZSang.cIlyun[0]) - 55) + TrFuncs.MidX(cZSang.cIlyun, 2, 4);
                    }
                    else
                    {
                        sIlyun = cZSang.cIlyun;
                    }
                    cZSang.lcIlyun = TrFuncs.StrToLong(sIlyun, true);

                    // nLine numbers consecutive diagnoses of one statement from 1 by comparing
                    // with the last stored diagnosis, so serials 00001, 00001, 00002 get 1, 2 and
                    // 1. If lines of the same statement are not adjacent, the count restarts.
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

                    // When cSangGbn is "1", the start date, code, specialty and license number are
                    // copied onto the statement at the end of cZMyungList. If that list is empty
                    // the index is -1, and the resulting exception is handled by the catch block
                    // as a message and a false result.
                    if (cZSang.cSangGbn == "1")
                    {
                        // An exactly empty start date is replaced by a fixed default date string
                        // before it is copied to the statement.
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cdGesiil = cZSang.cdGesiil.Equals(string.Empty) ? "20010101" : cZSang.cdGesiil;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cJusang = cZSang.cSang;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cKwamok = cZSang.cKwamok;
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].cLicense_Num = cZSang.cLicense_Num;

                        // With bSam, the statement's hospital specialty fields take the diagnosis
                        // specialty. Later C and D lines read these values back from the
                        // statement.
                        if (TrPublic.loginInfo.bSam)
                        {
                            cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok = cZSang.cKwamok;
                            cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosGroupKwamok = cZSang.cKwamok;
                        }
                    }
                    else
                    {
                        // Other diagnoses fill the statement's start date only when it is blank
                        // after trimming, so a non-primary diagnosis supplies it only if nothing
                        // did before.
                        if (cSL.cZMyungList[cSL.cZMyungList.Count - 1].cdGesiil.ToString().Trim() == "")
                        {
                            cSL.cZMyungList[cSL.cZMyungList.Count - 1].cdGesiil = cZSang.cdGesiil;
                        }
                    }

                    // The diagnosis is appended after the statement has been updated, so the nLine
                    // lookup of the next diagnosis sees it.
                    cSL.cZSangList.Add(cZSang);
                    #endregion
                }
                else if (sGubun.Equals("D"))
                {
                    #region D 일때

                    // Prescription lines are 60 bytes in the older layout and 62 in the newer one,
                    // where the dose field has two more bytes. An optional 43-byte hospital tail
                    // may follow.
                    iBaseLen = 60;

                    // Versions 062–069 and 080–081 keep 60, and 073–079 and 082 or later use 62.
                    // Versions not named, such as 070–072, keep the 60 set above.
                    if (TrFuncs.StrNCmp(sVer, "062", 3) >= 0 && TrFuncs.StrNCmp(sVer, "069", 3) <= 0)
                    {
                        iBaseLen = 60;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "073", 3) >= 0 && TrFuncs.StrNCmp(sVer, "079", 3) <= 0)
                    {
                        iBaseLen = 62;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "080", 3) >= 0 && TrFuncs.StrNCmp(sVer, "081", 3) <= 0)
                    {
                        iBaseLen = 60;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "082", 3) >= 0)
                    {
                        iBaseLen = 62;
                    }

                    // The accepted sizes are the base or the base plus 43: 60 or 103, and 62 or
                    // 105.
                    if (TrFuncs.LenX(sLineList) != iBaseLen && TrFuncs.LenX(sLineList) != iBaseLen + 43)
                    {
                        if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                        {
                            return false;
                        }
                        else if (loginInfo.blLocal)
                        {
                            throw new Exception("처방내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(byteLine, 11, 5));
                        }
                    }

                    // Fields shared by both layouts are the prescription number at 17–29, the days
                    // at 30–32, the repeat count at 33–34, the line number at 35–38, the kind at
                    // 39 and the code at 40–48. The dose starts at 49.
                    var cZChubang = new clsZChubang
                    {
                        cChungnum = TrFuncs.MidX(byteLine, 1, 10),
                        cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0'),
                        cChebangNum = TrFuncs.MidX(byteLine, 17, 13),
                        nLine = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 35, 4), true),
                        nIlsu = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 30, 3), true),
                        nRepeat = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 33, 2), true),
                        cGubun = TrFuncs.MidX(byteLine, 39, 1),
                        cCode = TrFuncs.MidX(byteLine, 40, 9)
                    };

                    sIlyun = cZChubang.cIlyun;
                    // The letter in the serial is replaced by its character code minus 55, as in
                    // the other record kinds.
                    if (sIlyun[0] >= 'A')
                    {
                        sIlyun = (Convert.ToInt32(sIlyun[0]) - 55) + TrFuncs.MidX(sIlyun, 2, 4);
                    }

                    cZChubang.lcIlyun = TrFuncs.StrToLong(sIlyun, true);

                    // This test reads the header's cVersion, not sVer, so the dose layout follows
                    // the file header even when a different version string is passed in. The range
                    // 073–079 plus 082 and later matches the versions that get a 62-byte base
                    // above.
                    if ((TrFuncs.StrNCmp(cSL.cZChung.cVersion, "082", 3) >= 0) ||
                        (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "073", 3) >= 0 && TrFuncs.StrNCmp(cSL.cZChung.cVersion, "079", 3) <= 0))
                    {
                        // The 5-byte and 4-byte dose slices are joined into one digit string and
                        // passed to StrToDouble together with 5, the width of the first slice. The
                        // daily and total counts follow at 58 and 60, ending at the base of 62.
                        cZChubang.nHwetu = TrFuncs.StrToDouble((TrFuncs.MidX(byteLine, 49, 5) + TrFuncs.MidX(byteLine, 54, 4)), 5, true);
                        cZChubang.nIltu = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 58, 2), true);
                        cZChubang.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 60, 3), true);
                        // 105 is 62 + 43. The tail starts at 63 with a 10-byte hospital code, and
                        // bytes 73–74 are not read.
                        if (TrFuncs.LenX(sLineList) == 105)
                        {
                            cZChubang.cHosCode = TrFuncs.MidX(byteLine, 63, 10);
                            cZChubang.cKwamok = TrFuncs.MidX(byteLine, 75, 2);
                            cZChubang.cHosKwamok = TrFuncs.MidX(byteLine, 77, 3);
                            cZChubang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 80, 3);
                            cZChubang.cHosDoctor = TrFuncs.MidX(byteLine, 83, 10);
                            cZChubang.cHosDoctor2 = TrFuncs.MidX(byteLine, 93, 10);
                        }
                    }
                    else
                    {
                        // The older layout joins 5 + 2 bytes for the dose, so the daily and total
                        // counts end at byte 60.
                        cZChubang.nHwetu = TrFuncs.StrToDouble((TrFuncs.MidX(byteLine, 49, 5) + TrFuncs.MidX(byteLine, 54, 2)), 5, true);
                        cZChubang.nIltu = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 56, 2), true);
                        cZChubang.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 58, 3), true);
                        // 103 is 60 + 43, with the tail starting at 61. A 100-byte line is read
                        // with the same offsets.
                        if (TrFuncs.LenX(sLineList) == 103 || TrFuncs.LenX(sLineList) == 100)
                        {
                            cZChubang.cHosCode = TrFuncs.MidX(byteLine, 61, 10);
                            cZChubang.cKwamok = TrFuncs.MidX(byteLine, 73, 2);
                            cZChubang.cHosKwamok = TrFuncs.MidX(byteLine, 75, 3);
                            cZChubang.cHosGroupKwamok = TrFuncs.MidX(byteLine, 78, 3);
                            cZChubang.cHosDoctor = TrFuncs.MidX(byteLine, 81, 10);
                            cZChubang.cHosDoctor2 = TrFuncs.MidX(byteLine, 91, 10);
                        }
                    }

                    // With bSam, the hospital code repeats the line's own code and the three
                    // specialty fields are taken from the current statement, overriding anything
                    // read from the tail. This needs an A line parsed first.
                    if (TrPublic.loginInfo.bSam)
                    {
                        cZChubang.cHosCode = cZChubang.cCode;
                        cZChubang.cKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cKwamok;
                        cZChubang.cHosKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok;
                        cZChubang.cHosGroupKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosGroupKwamok;
                    }

                    // nCheGunsu counts prescription numbers on the current statement. It rises for
                    // the first prescription line ever stored and whenever the number differs from
                    // the previous line's, so numbers P1, P1, P2 raise it by 2. The previous line
                    // is the last in the whole list and may belong to an earlier statement.
                    if (cSL.cZChubangList.Count == 0)
                    {
                        cSL.cZMyungList[cSL.cZMyungList.Count - 1].nCheGunsu++;
                    }
                    else
                    {
                        if (cSL.cZChubangList[cSL.cZChubangList.Count - 1].cChebangNum != cZChubang.cChebangNum)
                        {
                            cSL.cZMyungList[cSL.cZMyungList.Count - 1].nCheGunsu++;
                        }
                    }
                    // Appended after the count, so the next line compares its prescription number
                    // with this one.
                    cSL.cZChubangList.Add(cZChubang);
                    #endregion
                }
                else if (sGubun.Equals("E"))
                {
                    #region E 일때

                    // 739 is where the 700-byte note read from byte 40 in the 065+ layout ends (40
                    // + 700 - 1). Only longer lines are rejected, so short notes pass.
                    if (TrFuncs.LenX(sLineList) > 739)
                    {
                        if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                        {
                            return false;
                        }
                        else if (loginInfo.blLocal)
                        {
                            throw new Exception("특정내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(byteLine, 11, 5));
                        }
                    }

                    clsZSpecial cZSpecial = new clsZSpecial();

                    if (TrFuncs.StrNCmp(sVer, "065", 3) >= 0)
                    {
                        // Version 065 and later insert a 13-byte prescription number at 18–30,
                        // which moves the line number, code and note 13 bytes later than in the
                        // older layout: 18 to 31, 22 to 35 and 27 to 40.
                        cZSpecial.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZSpecial.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZSpecial.cDanwi = TrFuncs.MidX(byteLine, 17, 1);
                        cZSpecial.cChebangnum = TrFuncs.MidX(byteLine, 18, 13);
                        cZSpecial.nLine = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 31, 4), true);
                        cZSpecial.cCode = TrFuncs.MidX(byteLine, 35, 5);
                        cZSpecial.vcSpecial = TrFuncs.MidX(byteLine, 40, 700);
                    }
                    else
                    {
                        cZSpecial.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                        cZSpecial.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                        cZSpecial.cDanwi = TrFuncs.MidX(byteLine, 17, 1);
                        cZSpecial.nLine = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 18, 4), true);
                        cZSpecial.cCode = TrFuncs.MidX(byteLine, 22, 5);
                        cZSpecial.vcSpecial = TrFuncs.MidX(byteLine, 27, 700);
                    }

                    // Same serial conversion as the other record kinds.
                    if (cZSpecial.cIlyun[0] >= 'A')
                    {
                        sIlyun = (Convert.ToInt32(cZSpecial.cIlyun[0]) - 55) + TrFuncs.MidX(cZSpecial.cIlyun, 2, 4);
                    }
                    else
                    {
                        sIlyun = cZSpecial.cIlyun;
                    }

                    cZSpecial.lcIlyun = TrFuncs.StrToLong(sIlyun, true);

                    // nIndexNum counts consecutive notes of one serial from 1 by looking only at
                    // the last stored note, the same way diagnoses are numbered.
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

                    // When the header flag is set, an MX999 note supplies the statement's chart
                    // number from the note's first 10 bytes. This happens only if the last
                    // statement has no chart yet after trimming, so a chart from the hospital
                    // block or the 20-byte tail is kept.
                    if (cSL.cZChung.bMx999IsChart == true)
                    {
                        if (cZSpecial.cCode == "MX999")
                        {
                            if (cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart.Trim() == "")
                            {
                                cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart = TrFuncs.MidX(cZSpecial.vcSpecial, 1, 10);
                            }
                        }
                    }

                    // The note is appended after its index is computed, so the next note of the
                    // same serial continues the count.
                    cSL.cZSpecialList.Add(cZSpecial);
                    #endregion
                }
                else if (sGubun.Equals("C"))
                {
                    #region C 일때

                    // Treatment line sizes are a base per version, a full size with the 32-byte
                    // field, and each of those plus a 48-byte hospital block. So 065–069 accept
                    // 79, 111, 127 or 159 bytes.
                    iBaseLen = 72;
                    iFullLen = 104;
                    if (TrFuncs.StrNCmp(sVer, "064", 3) <= 0)
                    {
                        iBaseLen = 72;
                        iFullLen = 104;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "065", 3) >= 0 && TrFuncs.StrNCmp(sVer, "069", 3) <= 0)
                    {
                        iBaseLen = 79;
                        iFullLen = 111;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "073", 3) >= 0 && TrFuncs.StrNCmp(sVer, "075", 3) <= 0)
                    {
                        iBaseLen = 107;
                        iFullLen = 139;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "076", 3) >= 0 && TrFuncs.StrNCmp(sVer, "079", 3) <= 0)
                    {
                        iBaseLen = 208;
                        iFullLen = 240;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "080", 3) >= 0 && TrFuncs.StrNCmp(sVer, "081", 3) <= 0)
                    {
                        // Versions 080–081 have a base of 99, ending with the change date at
                        // 92–99.
                        iBaseLen = 99;
                        iFullLen = 131;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "085", 3) <= 0)
                    {
                        // Strings not caught earlier, such as 070–072 and 082–085, land here with
                        // a base of 101.
                        iBaseLen = 101;
                        iFullLen = 133;
                    }
                    else if (TrFuncs.StrNCmp(sVer, "086", 3) >= 0)
                    {
                        // Version 086 and later have a base of 202, ending with the 100-byte
                        // license list.
                        iBaseLen = 202;
                        iFullLen = 234;
                    }

                    // Same four-way test as for diagnoses, but with a 48-byte block. For 086 and
                    // later this accepts 202, 250, 234 or 282 bytes.
                    if (TrFuncs.LenX(sLineList) != iBaseLen &&
                            TrFuncs.LenX(sLineList) != iBaseLen + 48 &&
                            TrFuncs.LenX(sLineList) != iFullLen &&
                            TrFuncs.LenX(sLineList) != iFullLen + 48)
                    {
                        if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                        {
                            return false;
                        }
                        else if (loginInfo.blLocal)
                        {
                            throw new Exception("진료내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(byteLine, 11, 5));
                        }
                    }

                    // Fields up to byte 54 are common to every version; the dose, amounts and
                    // dates after that depend on the version.
                    clsZJin cZJin = new clsZJin();
                    cZJin.cChungnum = TrFuncs.MidX(byteLine, 1, 10);
                    cZJin.cIlyun = TrFuncs.MidX(byteLine, 11, 5).Trim().PadLeft(5, '0');
                    if (cZJin.cIlyun[0] >= 'A')
                    {
                        sIlyun = (Convert.ToInt32(cZJin.cIlyun[0]) - 55) + TrFuncs.MidX(cZJin.cIlyun, 2, 4);
                    }
                    else
                    {
                        sIlyun = cZJin.cIlyun;
                    }
                    cZJin.lcIlyun = TrFuncs.StrToLong(sIlyun, true);
                    // The line number sits at 21–24, after the 2-byte hang at 17–18 and the 2-byte
                    // mok at 19–20.
                    cZJin.nLine = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 21, 4), true);
                    cZJin.cHang = TrFuncs.MidX(byteLine, 17, 2);
                    cZJin.cMok = TrFuncs.MidX(byteLine, 19, 2);
                    cZJin.cGubun = TrFuncs.MidX(byteLine, 25, 1);
                    cZJin.cCode = TrFuncs.MidX(byteLine, 26, 9);
                    // mCost joins an 8-byte and a 2-byte slice at 35–44 into one digit string and
                    // passes it with 8, the first slice's width. nIltu does the same with 5 + 2
                    // bytes at 45–51.
                    cZJin.mCost = TrFuncs.StrToDouble((TrFuncs.MidX(byteLine, 35, 8) + TrFuncs.MidX(byteLine, 43, 2)), 8, true);
                    cZJin.nIltu = TrFuncs.StrToDouble((TrFuncs.MidX(byteLine, 45, 5) + TrFuncs.MidX(byteLine, 50, 2)), 5, true);
                    cZJin.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(byteLine, 52, 3), true);

                    // A P-type header sets the rate to 1 first. The 072, 073–079, 080–081 and 082+
                    // branches below assign it again, so this value lasts only for 065–069 and for
                    // versions that reach the final else.
                    if (cSL.cZChung.cJinType == "P")
                    {
                        cZJin.nBSRate = 1;
                    }

                    // Versions 065–069 have the dose at 55–61, the amount at 62–71 and the change
                    // date at 72–79, ending at the base of 79.
                    if (sVer == "065" || sVer == "066" || sVer == "067" || sVer == "068" || sVer == "069")
                    {
                        cZJin.nHwetu = TrFuncs.StrToDouble((TrFuncs.MidX(byteLine, 55, 5) + TrFuncs.MidX(byteLine, 60, 2)), 5, true);
                        cZJin.mAmount = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 62, 10), true);
                        cZJin.cdChangeday = TrFuncs.MidX(byteLine, 72, 8);
                    }
                    else if (sVer == "072" || sVer == "080" || sVer == "081")
                    {
                        // Versions 072, 080 and 081 add a base cost and a second amount after the
                        // amount. For 080 and 081 the change date at 92–99 ends at their base of
                        // 99.
                        cZJin.nHwetu = TrFuncs.StrToDouble((TrFuncs.MidX(byteLine, 55, 5) + TrFuncs.MidX(byteLine, 60, 2)), 5, true);
                        cZJin.mAmount = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 62, 10), true);
                        cZJin.mBaseCost = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 72, 10), true);
                        cZJin.mYakdiff = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 82, 10), true);
                        if (sVer == "072")
                        {
                            // Version 072 also reads a 4 + 2-byte rate before the date, which then
                            // sits at 98.
                            cZJin.nBSRate = TrFuncs.StrToDouble((TrFuncs.MidX(byteLine, 92, 4) + TrFuncs.MidX(byteLine, 96, 2)), 4, true);
                            cZJin.cdChangeday = TrFuncs.MidX(byteLine, 98, 8);
                        }
                        else
                        {
                            cZJin.nBSRate = 1;
                            cZJin.cdChangeday = TrFuncs.MidX(byteLine, 92, 8);
                        }
                    }
                    else if (TrFuncs.StrNCmp(sVer, "082", 3) >= 0 || (
                               (sVer == "073" || sVer == "074" || sVer == "075" || sVer == "076" || sVer == "077" || sVer == "078" || sVer == "079")))
                    {
                        // Versions 073–079 and 082 or later widen the dose to 5 + 4 bytes, which
                        // moves the amounts 2 bytes later than in the 080 layout.
                        cZJin.nHwetu = TrFuncs.StrToDouble((TrFuncs.MidX(byteLine, 55, 5) + TrFuncs.MidX(byteLine, 60, 4)), 5, true);
                        cZJin.mAmount = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 64, 10), true);
                        cZJin.mBaseCost = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 74, 10), true);
                        cZJin.mYakdiff = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 84, 10), true);
                        // Versions 073–079 read the rate at 94–99 and the date at 100–107, ending
                        // at 107, the base for 073–075. The others take the date at 94–101, ending
                        // at 101, the base for 082–085.
                        if (sVer == "073" || sVer == "074" || sVer == "075" || sVer == "076" || sVer == "077" || sVer == "078" || sVer == "079")
                        {
                            cZJin.nBSRate = TrFuncs.StrToDouble((TrFuncs.MidX(byteLine, 94, 4) + TrFuncs.MidX(byteLine, 98, 2)), 4, true);
                            cZJin.cdChangeday = TrFuncs.MidX(byteLine, 100, 8);
                        }
                        else
                        {
                            cZJin.nBSRate = 1;
                            cZJin.cdChangeday = TrFuncs.MidX(byteLine, 94, 8);
                        }
                        if (TrFuncs.StrNCmp(sVer, "086", 3) >= 0)
                        {
                            // Version 086 and later append a license kind at 102 and a 100-byte
                            // license list at 103–202, matching their base of 202.
                            cZJin.cLicense = TrFuncs.MidX(byteLine, 102, 1);
                            cZJin.vcLicense_Num = TrFuncs.MidX(byteLine, 103, 100);
                        }
                        if (TrFuncs.StrNCmp(sVer, "076", 3) >= 0 && TrFuncs.StrNCmp(sVer, "079", 3) <= 0)
                        {
                            // Versions 076–079 append the same two fields after their date, at 108
                            // and 109–208, matching their base of 208.
                            cZJin.cLicense = TrFuncs.MidX(byteLine, 108, 1);
                            cZJin.vcLicense_Num = TrFuncs.MidX(byteLine, 109, 100);
                        }
                    }
                    else
                    {
                        // Versions before 065, and strings such as 070 and 071, have no dose: the
                        // amount is at 55–64 and the date at 65–72, ending at the base of 72.
                        cZJin.mAmount = TrFuncs.StrToLong(TrFuncs.MidX(byteLine, 55, 10), true);
                        cZJin.cdChangeday = TrFuncs.MidX(byteLine, 65, 8);
                    }

                    if (TrFuncs.StrNCmp(sVer, "065", 3) >= 0)
                    {
                        // The total length decides where the optional parts sit, and lengths not
                        // listed leave them unassigned. A 48-byte hospital block starting at byte
                        // S holds the kind at S, the code at S+2, JH at S+12, the specialty at
                        // S+17, the hospital specialty at S+19, the group at S+22, the doctor at
                        // S+25 and the second doctor at S+35. S is one past the base or full size,
                        // so for 147 = 99 + 48, S is 100.
                        int iLenX = TrFuncs.LenX(sLineList);

                        switch (iLenX)
                        {
                            case 111:
                                // 111 is the full size for 065–069, so the 32-byte field starts at
                                // 80.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 80, 32);
                                break;
                            case 124:
                            case 127:
                                // 127 is 79 + 48, so the hospital block starts at 80, right after
                                // the 065–069 base.
                                cZJin.cJH = TrFuncs.MidX(byteLine, 92, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 105, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 115, 10);
                                // With bSam the hospital kind and code repeat the line's own, and
                                // the specialty fields are left to the override after the switch.
                                // Otherwise all five come from the block.
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 80, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 82, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 97, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 99, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 102, 3);
                                }
                                break;
                            case 131:
                                // 131 is the full size for 080–081 (99 + 32), so the field starts
                                // at 100.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 100, 32);
                                break;
                            case 133:
                                // 133 is the full size for 082–085 (101 + 32), so the field starts
                                // at 102.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 102, 32);
                                break;
                            case 137:
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 106, 32);
                                break;
                            case 139:
                                // 139 is the full size for 073–075 (107 + 32), so the field starts
                                // at 108.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 108, 32);
                                break;
                            case 147:
                                // 147 is 99 + 48 for 080–081, so the block starts at 100.
                                cZJin.cJH = TrFuncs.MidX(byteLine, 112, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 125, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 135, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 100, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 102, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 117, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 119, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 122, 3);
                                }
                                break;
                            case 149:
                                // 149 is 101 + 48 for 082–085, so the block starts at 102.
                                cZJin.cJH = TrFuncs.MidX(byteLine, 114, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 127, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 137, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 102, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 104, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 119, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 121, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 124, 3);
                                }
                                break;
                            case 153:
                                cZJin.cJH = TrFuncs.MidX(byteLine, 118, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 131, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 141, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 106, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 108, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 123, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 125, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 128, 3);
                                }
                                break;
                            case 155:
                                // 155 is 107 + 48 for 073–075, so the block starts at 108.
                                cZJin.cJH = TrFuncs.MidX(byteLine, 120, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 133, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 143, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 108, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 110, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 125, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 127, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 130, 3);
                                }
                                break;
                            case 156:
                            case 159:
                                // 159 is 111 + 48, so both parts are present: the 32-byte field at
                                // 80 and the block at 112.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 80, 32);
                                cZJin.cJH = TrFuncs.MidX(byteLine, 124, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 137, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 147, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 112, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 114, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 129, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 131, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 134, 3);
                                }
                                break;
                            case 179:
                                // 179 is 131 + 48 for 080–081: the field is at 100 and the block
                                // at 132.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 100, 32);
                                cZJin.cJH = TrFuncs.MidX(byteLine, 144, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 157, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 167, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 132, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 134, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 149, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 151, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 154, 3);
                                }
                                break;
                            case 181:
                                // 181 is 133 + 48: the field is at 102 and the block at 134.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 102, 32);
                                cZJin.cJH = TrFuncs.MidX(byteLine, 146, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 159, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 169, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 134, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 136, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 151, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 153, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 156, 3);
                                }
                                break;
                            case 185:
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 106, 32);
                                cZJin.cJH = TrFuncs.MidX(byteLine, 150, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 163, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 173, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 138, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 140, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 155, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 157, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 160, 3);
                                }
                                break;
                            case 187:
                                // 187 is 139 + 48: the field is at 108 and the block at 140.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 108, 32);
                                cZJin.cJH = TrFuncs.MidX(byteLine, 152, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 165, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 175, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 140, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 142, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 157, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 159, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 162, 3);
                                }
                                break;
                            // Length 234 puts the 32-byte field at 203, after the 086+ base of
                            // 202. Length 240 puts it at 209, after the 076–079 base of 208.
                            case 234:
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 203, 32);
                                break;
                            case 240:
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 209, 32);
                                break;
                            case 250:
                                // 250 is 202 + 48 for 086 and later, so the block starts at 203.
                                cZJin.cJH = TrFuncs.MidX(byteLine, 215, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 228, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 238, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 203, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 205, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 220, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 222, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 225, 3);
                                }
                                break;
                            case 256:
                                // 256 is 208 + 48 for 076–079, so the block starts at 209.
                                cZJin.cJH = TrFuncs.MidX(byteLine, 221, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 234, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 244, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 209, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 211, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 226, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 228, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 231, 3);
                                }
                                break;
                            case 282:
                                // 282 is 234 + 48: the 32-byte field is at 203 and the block at
                                // 235.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 203, 32);
                                cZJin.cJH = TrFuncs.MidX(byteLine, 247, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 260, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 270, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 235, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 237, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 252, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 254, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 257, 3);
                                }
                                break;
                            case 288:
                                // 288 is 240 + 48: the field is at 209 and the block at 241.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 209, 32);
                                cZJin.cJH = TrFuncs.MidX(byteLine, 253, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 266, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 276, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 241, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 243, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 258, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 260, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 263, 3);
                                }
                                break;
                        }
                    }
                    else
                    {
                        // Before 065 the base is 72 and the full size 104, so the optional parts
                        // start at 73 and, after the 32-byte field, at 105.
                        int iLenX = TrFuncs.LenX(sLineList);

                        switch (iLenX)
                        {
                            case 104:
                                // 104 carries only the 32-byte field, right after the 72-byte
                                // base.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 73, 32);
                                break;
                            case 117:
                            case 120:
                                // 120 is 72 + 48, so the block starts at 73 and follows the same
                                // S-relative offsets as above.
                                cZJin.cJH = TrFuncs.MidX(byteLine, 85, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 98, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 108, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 73, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 75, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 90, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 92, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 95, 3);
                                }
                                break;
                            case 149:
                            case 152:
                                // 152 is 104 + 48: the field is at 73 and the block at 105.
                                cZJin.cDenture = TrFuncs.MidX(byteLine, 73, 32);
                                cZJin.cJH = TrFuncs.MidX(byteLine, 117, 1);
                                cZJin.cHosDoctor = TrFuncs.MidX(byteLine, 130, 10);
                                cZJin.cHosDoctor2 = TrFuncs.MidX(byteLine, 140, 10);
                                if (TrPublic.loginInfo.bSam)
                                {
                                    cZJin.cHosGubun = cZJin.cGubun;
                                    cZJin.cHosCode = cZJin.cCode;
                                }
                                else
                                {
                                    cZJin.cHosGubun = TrFuncs.MidX(byteLine, 105, 2);
                                    cZJin.cHosCode = TrFuncs.MidX(byteLine, 107, 10);
                                    cZJin.cKwamok = TrFuncs.MidX(byteLine, 122, 2);
                                    cZJin.cHosKwamok = TrFuncs.MidX(byteLine, 124, 3);
                                    cZJin.cHosGroupKwamok = TrFuncs.MidX(byteLine, 127, 3);
                                }
                                break;
                        }
                    }

                    // With bSam, the specialty values come from the current statement, which needs
                    // an A line already parsed, and the hospital kind and code repeat the line's
                    // own. This runs after the switch, so it overrides any values read from the
                    // block.
                    if (TrPublic.loginInfo.bSam)
                    {
                        cZJin.cKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cKwamok;
                        cZJin.cHosKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok;
                        cZJin.cHosGroupKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosGroupKwamok;
                        cZJin.cHosGubun = cZJin.cGubun;
                        cZJin.cHosCode = cZJin.cCode;
                    }

                    // The treatment line is appended last; unlike diagnoses and notes, it gets no
                    // running index, because nLine was read from the line itself.
                    cSL.cZJinList.Add(cZJin);

                    #endregion

                }
                else
                {
                    // For an unknown kind byte, the help message is shown only outside modes 3 and
                    // 6 and with blLocal set. The line is dropped with false in every case.
                    if ((TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 6) &&
                         loginInfo.blLocal)
                    {
                        TrFuncs.btnOk("SamFile에 파일 구분자 값이 올바르지 않습니다." + '\r' +
                            "일반내역 : A 기입" + '\r' +
                            "상병내역 : B 기입" + '\r' +
                            "진료내역 : C 기입" + '\r' +
                            "처방내역 : D 기입" + '\r' +
                            "특정내역 : E 기입" + '\r' +
                            "전산실이나 OCS 업체에 문의하세요!", "확인");
                    }

                    return false;
                }

                // Reached only after one of the five branches has appended its record.
                blRet = true;

                return blRet;
            }
            catch (Exception exEtc)
            {
                // Every exception in the method lands here: the length and institution errors
                // thrown for blLocal sessions, and index errors when no statement has been parsed
                // yet. The message is shown and the line is reported as not loaded.
                TrFuncs.btnOk(exEtc.Message, "확인");
                blRet = false;
                return blRet;
            }
        }
    }
}
