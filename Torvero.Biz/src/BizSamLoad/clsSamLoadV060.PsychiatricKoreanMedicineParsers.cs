/*
 * Parses fixed-width claim lines into in-memory lists on a clsLayout: one general line opens each
 * statement, and diagnosis, treatment, prescription and special-note lines follow it. Every field
 * is cut out with TrFuncs.MidX using a start position and a length. The positions, the accepted
 * line lengths and which fields are present all depend on the three-character version code in
 * cSL.cZChung.cVersion. setMyungStd060HanbangIlban must run first for a statement, because it
 * replaces this.cZMyung, which the diagnosis, treatment and prescription parsers then update or
 * read. The detail parsers take the current statement's serial, and when a line carries another
 * serial they set their ref flag to false and return true without storing anything; each method
 * catches its own exceptions, shows the message with TrFuncs.btnOk and returns false.
 */
namespace Torvero.BizSamLoad
{
    using System;

    public partial class clsSamLoadV060
    {
        /// <summary>
        /// Parses one prescription line into a clsZChubang and appends it to cSL.cZChubangList.
        /// Only versions 068–069 and 080 onward are parsed. For any other version the length is
        /// checked, nothing is added, readNewLine3 keeps the value passed in, and true is returned.
        /// </summary>
        private bool setMyungStd060JungsinChubang(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine3)
        {
            int lineLength = 0;
            int shift = 0;
            bool result;
            try
            {
                string sLine = sLineList;
                // StrNCmp compares the first three characters of the version, so this selects 068
                // through 069 and every version from 080 up; the same test decides further down
                // whether the line is parsed at all.
                if (((TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0) && (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "069", 3) <= 0)) || (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "080", 3) >= 0))
                {
                    // The base length is 0x3d (61) from 082 on and 0x3b (59) below it. The two
                    // extra characters widen the dose field that is read later.
                    lineLength = (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "082", 3) >= 0) ? 0x3d : 0x3b;
                }
                else
                {
                    // Base length 0x1c (28) for the remaining versions, which are only
                    // length-checked.
                    lineLength = 0x1c;
                }
                // A line passes at the base length, at base + 40 or at base + 43; the longer forms
                // carry the hospital fields. The check runs only when loginInfo.blLocal is set.
                // For 082 this accepts 61, 101 or 104 characters.
                if (((TrFuncs.LenX(sLine) != lineLength) && (TrFuncs.LenX(sLine) != (lineLength + 40))) && ((TrFuncs.LenX(sLine) != (lineLength + 0x2b)) && this.loginInfo.blLocal))
                {
                    // This exception is caught by the method's own catch, so it surfaces as a
                    // message box and a false result.
                    throw new Exception("처방내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 11, 5));
                }
                if (((TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0) && (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "069", 3) <= 0)) || (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "080", 3) >= 0))
                {
                    string ilyunText;
                    clsZChubang item = new clsZChubang();
                    // The serial is trimmed and left-padded with zeros to five characters so that
                    // it compares equal to sSerial in the same form.
                    string ilyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                    // When the first character sorts at or above 'A', it is converted with
                    // StrToInt, reduced by 0x37 and placed in front of the remaining four
                    // characters before the whole text is read as a long.
                    if (ilyun[0] >= 'A')
                    {
                        ilyunText = TrFuncs.StrToInt(ilyun[0].ToString(), true) - 0x37 + TrFuncs.MidX(ilyun, 2, 4);
                    }
                    else
                    {
                        ilyunText = ilyun;
                    }
                    item.lcIlyun = TrFuncs.StrToLong(ilyunText, true);
                    // A line of another statement is not taken. readNewLine3 becomes false and
                    // true is returned, because a serial change is not an error.
                    if (ilyun != sSerial)
                    {
                        readNewLine3 = false;
                        return true;
                    }
                    readNewLine3 = true;
                    item.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                    item.cIlyun = ilyun;
                    // Prescription number from position 0x10 (16) for 13 characters, after the
                    // claim number at 1 for 10 and the serial at 11 for 5.
                    item.cChebangNum = TrFuncs.MidX(sLine, 0x10, 13);
                    item.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x22, 4), true);
                    item.nIlsu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x1d, 3), true);
                    item.nRepeat = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x20, 2), true);
                    item.cGubun = TrFuncs.MidX(sLine, 0x26, 1);
                    item.cCode = TrFuncs.MidX(sLine, 0x27, 9);
                    if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "082", 3) >= 0)
                    {
                        // From 082 the dose joins five integer characters with four fraction
                        // characters instead of two. Setting shift to 2 then moves every later
                        // field two positions to the right.
                        item.nHwetu = TrFuncs.StrToDouble(TrFuncs.MidX(sLine, 0x30, 5) + TrFuncs.MidX(sLine, 0x35, 4), 5, true);
                        shift = 2;
                    }
                    else
                    {
                        item.nHwetu = TrFuncs.StrToDouble(TrFuncs.MidX(sLine, 0x30, 5) + TrFuncs.MidX(sLine, 0x35, 2), 5, true);
                    }
                    // For 082 the daily dose is read at 0x37 + 2 = 57 for 2 characters, and the
                    // total at 0x39 + 2 = 59 for 3.
                    item.nIltu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x37 + shift, 2), true);
                    item.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x39 + shift, 3), true);
                    // sLineList and sLine are the same string; the hospital-side fields exist only
                    // in the two longer line forms.
                    if ((TrFuncs.LenX(sLineList) == (lineLength + 40)) || (TrFuncs.LenX(sLineList) == (lineLength + 0x2b)))
                    {
                        // For 082 the hospital code starts at 60 + 2 = 62, directly after the
                        // 61-character base record; below 082 it starts at 60, after the
                        // 59-character base.
                        item.cHosCode = TrFuncs.MidX(sLine, 60 + shift, 10);
                        item.cKwamok = TrFuncs.MidX(sLine, 0x48 + shift, 2);
                        item.cHosKwamok = TrFuncs.MidX(sLine, 0x4a + shift, 3);
                        item.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x4d + shift, 3);
                        item.cHosDoctor = TrFuncs.MidX(sLine, 80 + shift, 10);
                        item.cHosDoctor2 = TrFuncs.MidX(sLine, 90 + shift, 10);
                    }
                    // With bSam set, the hospital fields are overwritten with the item code and
                    // with the departments of the last statement in cSL.cZMyungList, whatever the
                    // line held. This needs that list to be non-empty; otherwise the index throws
                    // and the method returns false.
                    if (TrPublic.loginInfo.bSam)
                    {
                        item.cHosCode = item.cCode;
                        item.cKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cKwamok;
                        item.cHosKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosKwamok;
                        item.cHosGroupKwamok = cSL.cZMyungList[cSL.cZMyungList.Count - 1].cHosGroupKwamok;
                    }
                    // nCheGunsu on the current statement counts distinct prescriptions. It rises
                    // for the first prescription in the whole list and whenever the prescription
                    // number differs from the last stored one, so consecutive lines of one
                    // prescription count once.
                    if (cSL.cZChubangList.Count == 0)
                    {
                        this.cZMyung.nCheGunsu++;
                    }
                    else if (cSL.cZChubangList[cSL.cZChubangList.Count - 1].cChebangNum != item.cChebangNum)
                    {
                        this.cZMyung.nCheGunsu++;
                    }
                    if (item.cIlyun != sSerial)
                    {
                        readNewLine3 = false;
                        return true;
                    }
                    readNewLine3 = true;
                    // The item is stored only after the counter update, so the comparison above
                    // always sees the previous line's prescription number.
                    cSL.cZChubangList.Add(item);
                }
                result = true;
            }
            catch (Exception exception)
            {
                // Every failure, including the length check, ends here: the message is shown
                // through TrFuncs.btnOk, false is returned and no item is added.
                TrFuncs.btnOk(exception.Message, "확인");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Parses one special-note line into a clsZSpecial, numbers it within its statement and
        /// appends it to cSL.cZSpecialList.
        /// </summary>
        private bool setMyungStd060JungsinSpecial(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine4)
        {
            bool result = false;
            try
            {
                string sLine = sLineList;
                clsZSpecial item = new clsZSpecial();
                // Here the raw five characters are compared with sSerial without trimming or
                // zero-padding, so a match needs the field to be in exactly the same form.
                if (TrFuncs.MidX(sLine, 11, 5) != sSerial)
                {
                    readNewLine4 = false;
                    return true;
                }
                readNewLine4 = true;
                // The switch matches exact version strings. In the listed versions a unit flag, a
                // prescription number and a line number come before the code.
                switch (cSL.cZChung.cVersion)
                {
                    case "068":
                    case "069":
                    case "080":
                    case "081":
                    case "082":
                    case "085":
                    case "086":
                    case "087":
                        item.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                        item.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                        item.cDanwi = TrFuncs.MidX(sLine, 0x10, 1);
                        item.cChebangnum = TrFuncs.MidX(sLine, 0x11, 13);
                        item.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 30, 4), true);
                        item.cCode = TrFuncs.MidX(sLine, 0x22, 5);
                        // The note text is read for up to 700 characters starting at 0x27 (39).
                        item.vcSpecial = TrFuncs.MidX(sLine, 0x27, 700);
                        break;

                    // Every other version has the code at 0x11 and the note text at 0x16 (22),
                    // with no prescription number, and the line number is set to 0.
                    default:
                        item.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                        item.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                        item.cDanwi = TrFuncs.MidX(sLine, 0x10, 1);
                        item.cCode = TrFuncs.MidX(sLine, 0x11, 5);
                        item.vcSpecial = TrFuncs.MidX(sLine, 0x16, 700);
                        item.nLine = 0;
                        break;
                }
                string ilyunText = string.Empty;
                // Convert.ToInt32 gives the character code, so 'A' becomes 65 − 55 = 10.
                // Concatenated with the last four characters, "A0123" becomes the text "100123"
                // and then the number 100123.
                if (item.cIlyun[0] >= 'A')
                {
                    ilyunText = Convert.ToInt32(item.cIlyun[0]) - 0x37 + TrFuncs.MidX(item.cIlyun, 2, 4);
                }
                else
                {
                    ilyunText = item.cIlyun;
                }
                item.lcIlyun = TrFuncs.StrToLong(ilyunText, true);
                // nIndexNum numbers the notes of one statement from 1. It continues from the last
                // stored note when the serial matches and restarts at 1 otherwise, so three notes
                // of one statement get 1, 2 and 3.
                if (cSL.cZSpecialList.Count == 0)
                {
                    item.nIndexNum = 1;
                }
                else if (cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].cIlyun == item.cIlyun)
                {
                    item.nIndexNum = cSL.cZSpecialList[cSL.cZSpecialList.Count - 1].nIndexNum + 1;
                }
                else
                {
                    item.nIndexNum = 1;
                }
                // When the claim header marks MX999 notes as chart numbers, an MX999 note fills a
                // blank chart number on the last statement. The last-statement lookup runs only
                // after the first two tests pass.
                if ((cSL.cZChung.bMx999IsChart && (item.cCode == "MX999")) && (cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart.Trim() == ""))
                {
                    // The chart number is taken from the first 10 characters of the note text.
                    cSL.cZMyungList[cSL.cZMyungList.Count - 1].cChart = TrFuncs.MidX(item.vcSpecial, 1, 10);
                }
                cSL.cZSpecialList.Add(item);
                result = true;
            }
            catch (Exception exception)
            {
                TrFuncs.btnOk(exception.Message, "확인");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Parses the general line that opens a statement. It builds a new clsZMyung, makes it
        /// this.cZMyung for the detail parsers that follow, and appends it to cSL.cZMyungList.
        /// </summary>
        private bool setMyungStd060HanbangIlban(string sLineList, clsLayout cSL)
        {
            bool result = false;
            // Default base length 0xe8 (232) with both shifts at zero; any version that matches
            // none of the branches below keeps these values.
            int lineLength = 0xe8;
            int shift = 0;
            int extraShift = 0;
            try
            {
                string sLine = sLineList;
                // 062 and 064 use 0xfc (252). shift counts the three extra insurer-code characters
                // from 065 on, and extraShift the ten positions added from 080 on before the
                // disability amount.
                if ((cSL.cZChung.cVersion == "062") || (cSL.cZChung.cVersion == "064"))
                {
                    lineLength = 0xfc;
                }
                else if ((TrFuncs.StrNCmp(cSL.cZChung.cVersion, "065", 3) >= 0) && (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "080", 3) < 0))
                {
                    lineLength = 0xff;
                    shift = 3;
                }
                else if ((TrFuncs.StrNCmp(cSL.cZChung.cVersion, "080", 3) >= 0) && (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) <= 0))
                {
                    lineLength = 0x109;
                    shift = 3;
                    extraShift = 10;
                }
                else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "083", 3) == 0)
                {
                    lineLength = 0x113;
                    shift = 3;
                    extraShift = 10;
                }
                else if ((TrFuncs.StrNCmp(cSL.cZChung.cVersion, "085", 3) >= 0) && (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) <= 0))
                {
                    lineLength = 0x11d;
                    shift = 3;
                    extraShift = 10;
                }
                else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "087", 3) >= 0)
                {
                    lineLength = 0x145;
                    shift = 3;
                    extraShift = 10;
                }
                // The institution code at 20 for 8 must match the claim header's code. Like the
                // length check, this test applies only when loginInfo.blLocal is set.
                if ((cSL.cZChung.cSamkiho.Trim() != TrFuncs.MidX(sLine, 20, 8).Trim()) && this.loginInfo.blLocal)
                {
                    throw new Exception("요양기관기호 불일치:" + TrFuncs.MidX(sLine, 20, 8));
                }
                // The accepted lengths are the base, base + 63 and base + 93, and the two longer
                // forms carry the hospital fields. For 070 (base 255) that means 255, 318 or 348
                // characters.
                if (((TrFuncs.LenX(sLine) != lineLength) && (TrFuncs.LenX(sLine) != (lineLength + 0x3f))) && ((TrFuncs.LenX(sLine) != (lineLength + 0x5d)) && this.loginInfo.blLocal))
                {
                    throw new Exception("일반내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 11, 5));
                }
                // The new statement replaces this.cZMyung before any field is read. If an
                // exception occurs above this line, this.cZMyung still refers to the previous
                // statement.
                this.cZMyung = new clsZMyung();
                this.cZMyung.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                this.cZMyung.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                this.cZMyung.cSusik = TrFuncs.MidX(sLine, 0x10, 4);
                // The insurer code widens from 8 to 8 + shift characters, which is why every
                // following field moves by shift; with shift 3 the next flag is read at 0x24 + 3 =
                // 39.
                this.cZMyung.cBojangKiho = TrFuncs.MidX(sLine, 0x1c, 8 + shift);
                this.cZMyung.cBohoJonggu = TrFuncs.MidX(sLine, 0x24 + shift, 1);
                this.cZMyung.cGongsang = TrFuncs.MidX(sLine, 0x25 + shift, 1);
                this.cZMyung.cJenggu = TrFuncs.MidX(sLine, 0x26 + shift, 1);
                this.cZMyung.cChungGubun = TrFuncs.MidX(sLine, 0x27 + shift, 1);
                this.cZMyung.cPreJubsunum = TrFuncs.MidX(sLine, 40 + shift, 7);
                this.cZMyung.cPreIlyun = TrFuncs.MidX(sLine, 0x2f + shift, 5);
                this.cZMyung.cPreJibul = TrFuncs.MidX(sLine, 0x34 + shift, 2);
                this.cZMyung.cdIpwonil = TrFuncs.MidX(sLine, 0x36 + shift, 8);
                this.cZMyung.cName = TrFuncs.MidX(sLine, 0x3e + shift, 20);
                this.cZMyung.cJnum = TrFuncs.MidX(sLine, 0x52 + shift, 20);
                this.cZMyung.cSujin = TrFuncs.MidX(sLine, 0x66 + shift, 20);
                this.cZMyung.cJumin = TrFuncs.MidX(sLine, 0x7a + shift, 13);
                // Care days at 0x87 + shift and visit days at 0x8a + shift, each 3 characters,
                // parsed as integers.
                this.cZMyung.nYoyang = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x87 + shift, 3), true);
                this.cZMyung.nNewon = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x8a + shift, 3), true);
                this.cZMyung.vcNewon = TrFuncs.MidX(sLine, 0x8d + shift, 0x1f);
                this.cZMyung.cResult = TrFuncs.MidX(sLine, 0xac + shift, 1);
                // Money amounts are 10-character fields parsed as longs, laid out back to back.
                this.cZMyung.mChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0xad + shift, 10), true);
                this.cZMyung.mBonin = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0xb7 + shift, 10), true);
                this.cZMyung.mSelfOver = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0xc1 + shift, 10), true);
                this.cZMyung.mChung = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0xcb + shift, 10), true);
                // mSupport is read at the fixed position 0xd8 (216). From 080, shift 3 puts mChung
                // at 206–215 and mSupport at 216–225, and extraShift 10 moves the disability
                // amount past it to 0xd5 + 13 = 226.
                this.cZMyung.mSupport = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0xd8, 10), true);
                this.cZMyung.mJangae = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0xd5 + shift + extraShift, 10), true);
                this.cZMyung.mDebul = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0xdf + shift + extraShift, 10), true);
                // These two amounts exist for 062, 064 and every version from 065 on. For 087 the
                // treatment total is read at 0xe9 + 13 = 246.
                if (((cSL.cZChung.cVersion == "062") || (cSL.cZChung.cVersion == "064")) || (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "065", 3) >= 0))
                {
                    this.cZMyung.mJinChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0xe9 + shift + extraShift, 10), true);
                    this.cZMyung.mBohoonChung = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0xf3 + shift + extraShift, 10), true);
                }
                // Later versions append more amounts at fixed positions: from 083 at 0x10a (266),
                // from 085 at 0x114 (276), and from 087 four more starting at 0x11e (286) in steps
                // of 10.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "083", 3) >= 0)
                {
                    this.cZMyung.mBaekBoninChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0x10a, 10), true);
                }
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "085", 3) >= 0)
                {
                    this.cZMyung.mBohoonBonin = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0x114, 10), true);
                }
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "087", 3) >= 0)
                {
                    this.cZMyung.mBaekUnderChong = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0x11e, 10), true);
                    this.cZMyung.mBaekUnderBonin = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0x128, 10), true);
                    this.cZMyung.mBaekUnderChung = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0x132, 10), true);
                    this.cZMyung.mBaekUnderBhChung = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0x13c, 10), true);
                }
                // Hospital-side fields are read only from the two longer forms. A base-length line
                // instead takes the surcharge rate from the claim header's hosp_gasan.
                if ((TrFuncs.LenX(sLine) == (lineLength + 0x3f)) || (TrFuncs.LenX(sLine) == (lineLength + 0x5d)))
                {
                    // Up to 081 the offsets follow shift and extraShift. For example, the chart
                    // number is at 0x106 + 3 = 265 for 070 and at 0x106 + 13 = 275 for 080.
                    if ((((cSL.cZChung.cVersion == "062") || (cSL.cZChung.cVersion == "064")) || (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "065", 3) >= 0)) && (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) <= 0))
                    {
                        this.cZMyung.cChart = TrFuncs.MidX(sLine, 0x106 + shift + extraShift, 10);
                        this.cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x11d + shift + extraShift, 3), true);
                        this.cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 0xfd + shift + extraShift, 2);
                        this.cZMyung.cHosConNum = TrFuncs.MidX(sLine, 0xff + shift + extraShift, 5);
                        this.cZMyung.cHosType = TrFuncs.MidX(sLine, 260 + shift + extraShift, 2);
                        this.cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x125 + shift + extraShift, 3);
                        this.cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 0x110 + shift + extraShift, 3);
                        this.cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 0x113 + shift + extraShift, 10);
                        this.cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 0x128 + shift + extraShift, 10);
                        this.cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 0x132 + shift + extraShift, 10);
                        this.cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x120 + shift + extraShift, 3), true);
                    }
                    else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "083", 3) == 0)
                    {
                        this.cZMyung.cChart = TrFuncs.MidX(sLine, 0x11d, 10);
                        this.cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x134, 3), true);
                        this.cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 0x114, 2);
                        this.cZMyung.cHosConNum = TrFuncs.MidX(sLine, 0x116, 5);
                        this.cZMyung.cHosType = TrFuncs.MidX(sLine, 0x11b, 2);
                        this.cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 0x127, 3);
                        this.cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x13c, 3);
                        this.cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 0x12a, 10);
                        this.cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 0x13f, 10);
                        this.cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 0x149, 10);
                        this.cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x137, 3), true);
                    }
                    else if ((TrFuncs.StrNCmp(cSL.cZChung.cVersion, "085", 3) >= 0) && (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) <= 0))
                    {
                        this.cZMyung.cChart = TrFuncs.MidX(sLine, 0x127, 10);
                        this.cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x13e, 3), true);
                        this.cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 0x11e, 2);
                        this.cZMyung.cHosConNum = TrFuncs.MidX(sLine, 0x120, 5);
                        this.cZMyung.cHosType = TrFuncs.MidX(sLine, 0x125, 2);
                        this.cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 0x131, 3);
                        this.cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x146, 3);
                        this.cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 0x134, 10);
                        this.cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 0x149, 10);
                        this.cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 0x153, 10);
                        this.cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x141, 3), true);
                    }
                    else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "087", 3) >= 0)
                    {
                        this.cZMyung.cChart = TrFuncs.MidX(sLine, 0x14f, 10);
                        this.cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x166, 3), true);
                        this.cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 0x146, 2);
                        this.cZMyung.cHosConNum = TrFuncs.MidX(sLine, 0x148, 5);
                        this.cZMyung.cHosType = TrFuncs.MidX(sLine, 0x14d, 2);
                        this.cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 0x159, 3);
                        this.cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x16e, 3);
                        this.cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 0x15c, 10);
                        this.cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 0x171, 10);
                        this.cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 0x17b, 10);
                        this.cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x169, 3), true);
                    }
                    else
                    {
                        // Versions that match none of the ranges read the hospital fields from
                        // fixed offsets. These start at 0xe9 (233), right after the 232-character
                        // default base.
                        this.cZMyung.cChart = TrFuncs.MidX(sLine, 0xf2, 10);
                        this.cZMyung.nGasanyul = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x109, 3), true);
                        this.cZMyung.cHosPatientType = TrFuncs.MidX(sLine, 0xe9, 2);
                        this.cZMyung.cHosConNum = TrFuncs.MidX(sLine, 0xeb, 5);
                        this.cZMyung.cHosType = TrFuncs.MidX(sLine, 240, 2);
                        this.cZMyung.cHosKwamok = TrFuncs.MidX(sLine, 0xfc, 3);
                        this.cZMyung.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x111, 3);
                        this.cZMyung.cHosDoctor = TrFuncs.MidX(sLine, 0xff, 10);
                        this.cZMyung.cHosDoctor2 = TrFuncs.MidX(sLine, 0x114, 10);
                        this.cZMyung.cHosSimsaja = TrFuncs.MidX(sLine, 0x11e, 10);
                        this.cZMyung.nDisCount = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x10c, 3), true);
                    }
                }
                else
                {
                    this.cZMyung.nGasanyul = cSL.cZChung.hosp_gasan;
                }
                string ilyunText = string.Empty;
                // The serial is converted to a number the same way as in the special-note parser:
                // a leading letter's character code minus 0x37 is placed in front of the last four
                // characters.
                if (this.cZMyung.cIlyun[0] >= 'A')
                {
                    ilyunText = Convert.ToInt32(this.cZMyung.cIlyun[0]) - 0x37 + TrFuncs.MidX(this.cZMyung.cIlyun, 2, 4);
                }
                else
                {
                    ilyunText = this.cZMyung.cIlyun;
                }
                this.cZMyung.lcIlyun = TrFuncs.StrToLong(ilyunText, true);
                // The statement is added only when every step above succeeded. After a later
                // failure, this.cZMyung refers to the partly filled object, but that object is not
                // in the list.
                cSL.cZMyungList.Add(this.cZMyung);
                result = true;
            }
            catch (Exception exception)
            {
                TrFuncs.btnOk(exception.Message, "확인");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Parses one diagnosis line into a clsZSang, numbers it within its statement and appends
        /// it to cSL.cZSangList. A main diagnosis is also copied onto this.cZMyung.
        /// </summary>
        private bool setMyungStdHanbangSangbyung(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine2)
        {
            bool result = false;
            try
            {
                string sLine = sLineList;
                int lineLength = 0;
                // Base length 0x2b (43) from 086, 0x20 (32) from 081 and 30 before that; a line
                // six characters longer is also accepted.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                {
                    lineLength = 0x2b;
                }
                else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) >= 0)
                {
                    lineLength = 0x20;
                }
                else
                {
                    lineLength = 30;
                }
                // This check is active only when loginInfo.blLocal is set. For 081, lengths 32 and
                // 38 pass.
                if (((TrFuncs.LenX(sLine) != lineLength) && (TrFuncs.LenX(sLine) != (lineLength + 6))) && this.loginInfo.blLocal)
                {
                    throw new Exception("상병내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 11, 5));
                }
                clsZSang item = new clsZSang();
                item.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                item.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                // A line belonging to another statement is left untaken: the flag is set to false
                // and true is returned.
                if (item.cIlyun != sSerial)
                {
                    readNewLine2 = false;
                    return true;
                }
                readNewLine2 = true;
                string ilyunText = string.Empty;
                if (item.cIlyun[0] >= 'A')
                {
                    ilyunText = Convert.ToInt32(item.cIlyun[0]) - 0x37 + TrFuncs.MidX(item.cIlyun, 2, 4);
                }
                else
                {
                    ilyunText = item.cIlyun;
                }
                item.lcIlyun = TrFuncs.StrToLong(ilyunText, true);
                // From 081 the diagnosis code has six characters, so every later field starts one
                // position further on than in the 070 layout.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) >= 0)
                {
                    item.cSangGbn = TrFuncs.MidX(sLine, 0x10, 1);
                    item.cSang = TrFuncs.MidX(sLine, 0x11, 6);
                    item.cKwamok = TrFuncs.MidX(sLine, 0x17, 2);
                    item.cdGesiil = TrFuncs.MidX(sLine, 0x19, 8);
                    // The hospital department fields are read only when the line is not the
                    // six-longer form.
                    if (TrFuncs.LenX(sLine) != (lineLength + 6))
                    {
                        item.cHosKwamok = TrFuncs.MidX(sLine, 0x21, 3);
                        item.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x24, 3);
                    }
                    // From 086 a license type and a ten-character number occupy positions
                    // 0x21–0x2b. The department fields set just above are therefore overwritten
                    // with the values at 0x2c and 0x2f.
                    if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                    {
                        item.cLicense = TrFuncs.MidX(sLine, 0x21, 1);
                        item.cLicense_Num = TrFuncs.MidX(sLine, 0x22, 10);
                        if (TrFuncs.LenX(sLine) != (lineLength + 6))
                        {
                            item.cHosKwamok = TrFuncs.MidX(sLine, 0x2c, 3);
                            item.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x2f, 3);
                        }
                    }
                }
                else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "070", 3) >= 0)
                {
                    item.cSangGbn = TrFuncs.MidX(sLine, 0x10, 1);
                    item.cSang = TrFuncs.MidX(sLine, 0x11, 5);
                    item.cKwamok = TrFuncs.MidX(sLine, 0x16, 2);
                    item.cdGesiil = TrFuncs.MidX(sLine, 0x18, 8);
                    if (TrFuncs.LenX(sLine) != (lineLength + 6))
                    {
                        item.cHosKwamok = TrFuncs.MidX(sLine, 0x20, 3);
                        item.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x23, 3);
                    }
                }
                else
                {
                    // Before 070 there is no diagnosis type character: the code starts at 0x10 and
                    // cSangGbn is not assigned here.
                    item.cSang = TrFuncs.MidX(sLine, 0x10, 5);
                    item.cKwamok = TrFuncs.MidX(sLine, 0x15, 2);
                    item.cdGesiil = TrFuncs.MidX(sLine, 0x17, 8);
                    if (TrFuncs.LenX(sLine) != (lineLength + 6))
                    {
                        item.cHosKwamok = TrFuncs.MidX(sLine, 0x1f, 3);
                        item.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x22, 3);
                    }
                }
                // nLine counts diagnoses per statement. It continues from the last stored
                // diagnosis when the serial matches and restarts at 1 otherwise.
                if (cSL.cZSangList.Count > 0)
                {
                    if (cSL.cZSangList[cSL.cZSangList.Count - 1].cIlyun == item.cIlyun)
                    {
                        item.nLine = cSL.cZSangList[cSL.cZSangList.Count - 1].nLine + 1;
                    }
                    else
                    {
                        item.nLine = 1;
                    }
                }
                else
                {
                    item.nLine = 1;
                }
                // A type of "1" copies the diagnosis onto this.cZMyung, which should be the
                // statement built for this serial. An empty start date is replaced with a fixed
                // default, and the license number is set only from 086 on.
                if (item.cSangGbn == "1")
                {
                    this.cZMyung.cdGesiil = item.cdGesiil.Equals(string.Empty) ? "20010101" : item.cdGesiil;
                    this.cZMyung.cJusang = item.cSang;
                    this.cZMyung.cKwamok = item.cKwamok;
                    this.cZMyung.cLicense_Num = item.cLicense_Num;
                    // With bSam set, both hospital department fields of the statement take the
                    // diagnosis department code.
                    if (TrPublic.loginInfo.bSam)
                    {
                        this.cZMyung.cHosKwamok = item.cKwamok;
                        this.cZMyung.cHosGroupKwamok = item.cKwamok;
                    }
                }
                cSL.cZSangList.Add(item);
                result = true;
            }
            catch (Exception exception)
            {
                TrFuncs.btnOk(exception.Message, "확인");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Parses one treatment line into a clsZJin and appends it to cSL.cZJinList. Hospital-side
        /// fields are read only when the line has one of the longer lengths.
        /// </summary>
        private bool setMyungStdHanbangJinryo(string sLineList, clsLayout cSL, string sSerial, ref bool readNewLine3)
        {
            bool result = false;
            try
            {
                string sLine = sLineList;
                int lineLength = 0;
                int shift = 0;
                // Base length 0xb6 (182) from 086, 0x51 (81) from 081 and 0x4c (76) before that.
                // When loginInfo.blLocal is set, base + 45 and base + 48 are accepted as well.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                {
                    lineLength = 0xb6;
                }
                else if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "081", 3) >= 0)
                {
                    lineLength = 0x51;
                }
                else
                {
                    lineLength = 0x4c;
                }
                if (((TrFuncs.LenX(sLine) != lineLength) && (TrFuncs.LenX(sLine) != (lineLength + 0x2d))) && ((TrFuncs.LenX(sLine) != (lineLength + 0x30)) && this.loginInfo.blLocal))
                {
                    throw new Exception("진료내역길이오류 + 명세서일련번호:" + TrFuncs.MidX(sLine, 11, 5));
                }
                clsZJin item = new clsZJin();
                item.cChungnum = TrFuncs.MidX(sLine, 1, 10);
                item.cIlyun = TrFuncs.MidX(sLine, 11, 5).Trim().PadLeft(5, '0');
                // A line belonging to another statement is left untaken: readNewLine3 becomes
                // false and true is returned.
                if (item.cIlyun != sSerial)
                {
                    readNewLine3 = false;
                    return true;
                }
                readNewLine3 = true;
                string ilyunText = string.Empty;
                if (item.cIlyun[0] >= 'A')
                {
                    ilyunText = Convert.ToInt32(item.cIlyun[0]) - 0x37 + TrFuncs.MidX(item.cIlyun, 2, 4);
                }
                else
                {
                    ilyunText = item.cIlyun;
                }
                item.lcIlyun = TrFuncs.StrToLong(ilyunText, true);
                // These fields share one layout in every version: the line number at 20 for 4, the
                // two section codes at 0x10 and 0x12, and the type character at 0x18.
                item.nLine = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 20, 4), true);
                item.cHang = TrFuncs.MidX(sLine, 0x10, 2);
                item.cMok = TrFuncs.MidX(sLine, 0x12, 2);
                item.cGubun = TrFuncs.MidX(sLine, 0x18, 1);
                item.cCode = TrFuncs.MidX(sLine, 0x19, 9);
                // The unit cost joins eight integer characters with two fraction characters, and
                // the daily dose joins five with two. Each pair is passed to StrToDouble with the
                // length of its first part.
                item.mCost = TrFuncs.StrToDouble(TrFuncs.MidX(sLine, 0x22, 8) + TrFuncs.MidX(sLine, 0x2a, 2), 8, true);
                item.nIltu = TrFuncs.StrToDouble(TrFuncs.MidX(sLine, 0x2c, 5) + TrFuncs.MidX(sLine, 0x31, 2), 5, true);
                item.nChongtu = TrFuncs.StrToInt(TrFuncs.MidX(sLine, 0x33, 3), true);
                item.mAmount = TrFuncs.StrToLong(TrFuncs.MidX(sLine, 0x36, 10), true);
                // From 070 the adjustment field widens from 5 to 10 characters, which moves the
                // change date from 0x45 to 0x4a.
                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "070", 3) >= 0)
                {
                    item.cPlusMinus = TrFuncs.MidX(sLine, 0x40, 10);
                    item.cdChangeday = TrFuncs.MidX(sLine, 0x4a, 8);
                    if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "086", 3) >= 0)
                    {
                        item.cLicense = TrFuncs.MidX(sLine, 0x52, 1);
                        item.vcLicense_Num = TrFuncs.MidX(sLine, 0x53, 100);
                        // From 086 a license type and a 100-character license number fill
                        // 0x52–0xb6. shift 0x65 (101) moves the hospital fields past them, so
                        // cHosGubun lands at 0x52 + 101 = 183, right after the 182-character base.
                        shift = 0x65;
                    }
                    // 126 and 129 are the 81-character layout plus 45 or 48, and 227 and 230 are
                    // the 182-character layout plus 45 or 48. In both cases the hospital fields
                    // begin directly after the base record.
                    if (((TrFuncs.LenX(sLine) == 0x7e) || (TrFuncs.LenX(sLine) == 0x81)) || ((TrFuncs.LenX(sLine) == 0xe3) || (TrFuncs.LenX(sLine) == 230)))
                    {
                        item.cJH = TrFuncs.MidX(sLine, 0x5e + shift, 1);
                        item.cHosGubun = TrFuncs.MidX(sLine, 0x52 + shift, 2);
                        item.cHosCode = TrFuncs.MidX(sLine, 0x54 + shift, 10);
                        item.cKwamok = TrFuncs.MidX(sLine, 0x63 + shift, 2);
                        item.cHosKwamok = TrFuncs.MidX(sLine, 0x65 + shift, 3);
                        item.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x68 + shift, 3);
                        item.cHosDoctor = TrFuncs.MidX(sLine, 0x6b + shift, 10);
                        item.cHosDoctor2 = TrFuncs.MidX(sLine, 0x75 + shift, 10);
                    }
                }
                else
                {
                    item.cPlusMinus = TrFuncs.MidX(sLine, 0x40, 5);
                    item.cdChangeday = TrFuncs.MidX(sLine, 0x45, 8);
                    // Before 070, 121 and 124 are the 76-character layout plus 45 or 48, and the
                    // hospital fields start at 0x4d (77).
                    if ((TrFuncs.LenX(sLine) == 0x79) || (TrFuncs.LenX(sLine) == 0x7c))
                    {
                        item.cJH = TrFuncs.MidX(sLine, 0x59, 1);
                        item.cHosGubun = TrFuncs.MidX(sLine, 0x4d, 2);
                        item.cHosCode = TrFuncs.MidX(sLine, 0x4f, 10);
                        item.cKwamok = TrFuncs.MidX(sLine, 0x5e, 2);
                        item.cHosKwamok = TrFuncs.MidX(sLine, 0x60, 3);
                        item.cHosGroupKwamok = TrFuncs.MidX(sLine, 0x63, 3);
                        item.cHosDoctor = TrFuncs.MidX(sLine, 0x66, 10);
                        item.cHosDoctor2 = TrFuncs.MidX(sLine, 0x70, 10);
                    }
                }
                // With bSam set, the department fields come from the current statement in
                // this.cZMyung, and the hospital type and code copy the line's own type and code,
                // replacing what the line held.
                if (TrPublic.loginInfo.bSam)
                {
                    item.cKwamok = this.cZMyung.cKwamok;
                    item.cHosKwamok = this.cZMyung.cKwamok;
                    item.cHosGroupKwamok = this.cZMyung.cKwamok;
                    item.cHosGubun = item.cGubun;
                    item.cHosCode = item.cCode;
                }
                cSL.cZJinList.Add(item);
                result = true;
            }
            catch (Exception exception)
            {
                // As in the other parsers, the error is shown and false is returned; the item is
                // not added because the Add comes last.
                TrFuncs.btnOk(exception.Message, "확인");
                result = false;
            }
            return result;
        }
    }
}
