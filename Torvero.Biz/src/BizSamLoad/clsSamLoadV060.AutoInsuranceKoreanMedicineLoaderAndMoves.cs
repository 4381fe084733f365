/*
 * Loads one claim package that is split over a header file and four or five sibling detail files,
 * checks it and stores it. loadStdSamFileJaboHanbang reads the header, then walks the .1 detail
 * file one line per record. For each record it pulls lines from the .2, .3 and .4 files, and from
 * the optional .5 file, into a shared clsLayout, then checks, inserts and clears that layout.
 * MoveSpecial copies JS002 special values onto matching treatment lines inside the layout before
 * each check. The three datamove methods copy the layout's header and statement entries into the
 * cJChung and cJMyung fields, encrypting personal fields with the secAria and secCryp objects that
 * the loader creates, and the header copy has to run before either statement copy.
 */
namespace Torvero.BizSamLoad
{
    using Torvero.BizCheckLayout;
    using BizLoadBase;
    using Microsoft.Win32;
    using System;
    using System.Data;
    using System.IO;
    using System.Text;
    using TankSecurity;

    public partial class clsSamLoadV060
    {
        /// <summary>
        /// Returns a status code: 11 to 14 when detail file .1 to .4 is missing, 0 when setChung
        /// rejects the header, 11 when the .5 header carries a different cChungnum, 3 when a .1 to
        /// .4 line fails to parse, 15 when the .5 file fails, and 10 after a full load. Every
        /// return after DTS_File_Open(7) closes that DTS file and the detail readers open at that
        /// point.
        /// </summary>
        public int loadStdSamFileJaboHanbang(string sPathName, clsLayout cSL, clsLoadBase clsPBT)
        {
            int recordCount = 0;
            int lineNo = 0;
            string sLine = string.Empty;
            string cFName = string.Empty;
            string ilbanPath = string.Empty;
            string sangbyungPath = string.Empty;
            string jinryoPath = string.Empty;
            string specialPath = string.Empty;
            string trsPath = string.Empty;
            string trsHeader = string.Empty;
            StreamReader trsReader = null;
            clsSamLoadTRS trs = null;
            string trsMessage = string.Empty;
            string sPrg = string.Empty;
            string sangbyungLine = "";
            string jinryoLine = "";
            string specialLine = "";
            string basePath = string.Empty;
            // These flags work with the held line strings above. While a flag is false, its reader
            // is not advanced, and the line read earlier is handed to the setter again.
            bool readSangbyung = true;
            bool readJinryo = true;
            bool readSpecial = true;
            // Five rule options are handed to SamFileCheckChungGuJaboHanbang. Only slots 0 and 2
            // get values, from the registry below, and slots 1, 3 and 4 stay empty strings.
            object[] ruleOptions = new object[5];
            // The DTS helper shares this loader's cYkiho and DTS file name and reports progress
            // through cDts_ProgressChange.
            this.cDts.cYkiho = this.cYkiho;
            this.cDts.ProgressChange += new progress_delegate(this.cDts_ProgressChange);
            this.cDts.DTSFileName = this.DTSFileName;
            // The sibling file names are built by cutting a tag off the end of sPathName. Example:
            // for "D:\in\x1C010", four characters are cut, leaving "D:\in\x1", so the detail files
            // are "D:\in\x1C110.1" through "D:\in\x1C110.5".
            basePath = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 4);
            if (TrFuncs.RMidX(sPathName, 1, 4) == "C010")
            {
                ilbanPath = basePath + "C110.1";
                sangbyungPath = basePath + "C110.2";
                jinryoPath = basePath + "C110.3";
                specialPath = basePath + "C110.4";
                trsPath = basePath + "C110.5";
            }
            else
            {
                // Any other name loses five characters and uses the CS110 suffixes. For example,
                // "D:\in\x1CS010" gives "D:\in\x1CS110.1" through "D:\in\x1CS110.5".
                basePath = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 5);
                ilbanPath = basePath + "CS110.1";
                sangbyungPath = basePath + "CS110.2";
                jinryoPath = basePath + "CS110.3";
                specialPath = basePath + "CS110.4";
                trsPath = basePath + "CS110.5";
            }
            // Files .1 to .4 are required and are checked in order, so the first missing one sets
            // the code: a missing .3 returns 13. The .5 file is optional and is opened only when
            // it exists.
            for (int i = 1; i < 5; i++)
            {
                if (TrFuncs.RMidX(sPathName, 1, 4) == "C010")
                {
                    if (!File.Exists(basePath + "C110." + i.ToString()))
                    {
                        return (10 + i);
                    }
                }
                else if (!File.Exists(basePath + "CS110." + i.ToString()))
                {
                    return (10 + i);
                }
            }
            // Only the first line of the header file is read. Its first three characters go to
            // setChung as sLine, with sPrg "0", and setChung fills the cSL.cZChung used from here
            // on.
            StreamReader chungReader = new StreamReader(sPathName, Encoding.Default);
            chungReader.BaseStream.Seek(0L, SeekOrigin.Begin);
            cFName = chungReader.ReadLine();
            sPrg = "0";
            sLine = TrFuncs.MidX(cFName, 1, 3);
            if (File.Exists(trsPath))
            {
                trsReader = new StreamReader(trsPath, Encoding.Default);
                trs = new clsSamLoadTRS();
            }
            // A rejected header returns 0 before any detail reader or DTS file is opened.
            if (!this.setChung(cFName, sPrg, sLine, cSL))
            {
                chungReader.Close();
                return 0;
            }
            chungReader.Close();
            if (trsReader != null)
            {
                // The .5 file's first line holds the ten characters that MidX takes from position
                // 4, which must equal the header's cChungnum, and a three-character version in its
                // first three characters.
                trsHeader = trsReader.ReadLine();
                if (cSL.cZChung.cChungnum != TrFuncs.MidX(trsHeader, 4, 10))
                {
                    return 11;
                }
                trs.sVer = TrFuncs.MidX(trsHeader, 1, 3);
            }
            StreamReader ilbanReader = new StreamReader(ilbanPath, Encoding.Default);
            ilbanReader.BaseStream.Seek(0L, SeekOrigin.Begin);
            StreamReader sangbyungReader = new StreamReader(sangbyungPath, Encoding.Default);
            sangbyungReader.BaseStream.Seek(0L, SeekOrigin.Begin);
            StreamReader jinryoReader = new StreamReader(jinryoPath, Encoding.Default);
            jinryoReader.BaseStream.Seek(0L, SeekOrigin.Begin);
            StreamReader specialReader = new StreamReader(specialPath, Encoding.Default);
            specialReader.BaseStream.Seek(0L, SeekOrigin.Begin);
            // The datamove methods read these two objects. The ARIA instance is keyed by cYkiho
            // and encrypts names and resident numbers, while MDCrypto encrypts the licence and
            // chart numbers.
            this.secAria = new TankARIA(this.cYkiho, Encoding.UTF8);
            this.secCryp = new MDCrypto();
            // DTS file 7 is opened here, and each later return, including the error exits inside
            // the record loop, closes it.
            this.DTS_File_Open(7);
            // The checker shares the DTS file name and cYkiho and loads its tables from clsPBT. It
            // checks the header, and the header row is inserted before the first statement record.
            clsBizCheckLayout layout = new clsBizCheckLayout(this.loginInfo);
            layout.DTSFileName = this.DTSFileName;
            layout.strYkiho = this.cYkiho;
            layout.InitTables(clsPBT);
            layout.CheckChungguseoJabo(cSL.cZChung);
            this.InsertSAMFiletoDB_Chung(cSL);
            // totalLines is counted from the .1 file only when a progress handler is attached.
            // lineNo only advances inside that handler branch, so without a handler both stay 0.
            int totalLines = lineNo = 0;
            if (this.onProgressChange != null)
            {
                totalLines = TrFuncs.GetFileMaxLine(ilbanPath);
                this.onProgressChange(lineNo, "총라인수 : " + totalLines, string.Empty, totalLines, true, true, true, true);
            }
            for (int j = 0; j < ruleOptions.Length; j++)
            {
                ruleOptions[j] = string.Empty;
            }
            if (ruleOptions[0].ToString() == "")
            {
                // CreateSubKey opens the key under HKEY_CURRENT_USER, or creates it if it is
                // absent. A missing value yields its default: Register_Not_Found for Rule_F_OK in
                // slot 0, and Y for COST_MAX in slot 2.
                RegistryKey key = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                ruleOptions[0] = key.GetValue("Rule_F_OK", "Register_Not_Found").ToString();
                ruleOptions[2] = key.GetValue("COST_MAX", "Y").ToString();
                key.Close();
            }
            // Hospital row for cYkiho and cJinyymm. With no row, the global cJong keeps its
            // current value, and so do the chart and gasan settings.
            DataTable table = clsPBT.get_HospInfor(this.cYkiho, cSL.cZChung.cJinyymm);
            if (table.Rows.Count > 0)
            {
                // StrNCmp compares only the first character, so a cLevel such as "3" replaces the
                // global login cJong, while "0" or an empty level leaves it as it was.
                if (TrFuncs.StrNCmp(table.Rows[0]["cLevel"].ToString().Trim(), "0", 1) > 0)
                {
                    if (table.Rows[0]["cLevel"].ToString().Trim().Length > 0)
                    {
                        TrPublic.loginInfo.cJong = table.Rows[0]["cLevel"].ToString().Trim();
                    }
                    else
                    {
                        TrPublic.loginInfo.cJong = "2";
                    }
                }
                // bMx999IsChart is true only when cIsChart is exactly "0".
                cSL.cZChung.bMx999IsChart = table.Rows[0]["cIsChart"].ToString().Equals("0");
                // An empty dJaboGasan counts as 0, which triggers the onHpInfo callback below.
                cSL.cZChung.hosp_gasan = table.Rows[0]["dJaboGasan"].ToString().Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToInt(table.Rows[0]["dJaboGasan"].ToString(), true);
            }
            // hosp_level is one less than cJong, for example cJong "3" gives "2". It is set even
            // when no hospital row was found.
            cSL.cZChung.hosp_level = ((TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1)).ToString();
            if ((this.onHpInfo != null) && (cSL.cZChung.hosp_gasan == 0))
            {
                this.onHpInfo();
            }
            // Each .1 line starts one record. After it is parsed, the .2, .3 and .4 readers are
            // advanced in that order, and each setter receives the record's cIlyun from
            // cZMyungList[0].
            while (ilbanReader.Peek() > -1)
            {
                recordCount++;
                cFName = ilbanReader.ReadLine();
                if (this.onProgressChange != null)
                {
                    this.onProgressChange(++lineNo, "총라인수 : " + totalLines, string.Empty, totalLines, true, false, false, false);
                }
                // The layout is cleared before each .1 line is parsed, and again after the record
                // is stored.
                cSL.Clear();
                if (!this.setMyungStdJaboHanbangIlban(cFName, cSL))
                {
                    ilbanReader.Close();
                    sangbyungReader.Close();
                    jinryoReader.Close();
                    specialReader.Close();
                    if (trsReader != null) trsReader.Close();
                    this.DTS_File_Close(7);
                    return 3;
                }
                // The .5 file is read strictly in sequence. Each .1 line reads one line tagged A,
                // and each accepted .3 line reads one tagged C, so the .5 lines must follow the
                // same record and line order.
                if (trs != null)
                {
                    // The three-character version compare picks the reader: "T04" or "T05" uses
                    // Read_Line_2, while "T03" uses Read_Line. Both report failure through
                    // trsMessage, which is shown before returning 15.
                    if (TrFuncs.StrNCmp(trs.sVer, "T04", 3) >= 0)
                    {
                        if (!trs.Read_Line_2(ref trsReader, cSL, cFName, "A", ref trsMessage))
                        {
                            TrFuncs.btnOk(trsMessage, "확인");
                            trsReader.Close();
                            ilbanReader.Close();
                            sangbyungReader.Close();
                            jinryoReader.Close();
                            specialReader.Close();
                            this.DTS_File_Close(7);
                            return 15;
                        }
                    }
                    else if (!trs.Read_Line(ref trsReader, cSL, cFName, "A", ref trsMessage))
                    {
                        TrFuncs.btnOk(trsMessage, "확인");
                        trsReader.Close();
                        ilbanReader.Close();
                        sangbyungReader.Close();
                        jinryoReader.Close();
                        specialReader.Close();
                        this.DTS_File_Close(7);
                        return 15;
                    }
                }
                // When the setter clears readSangbyung, the loop breaks and sangbyungLine is kept.
                // If, for example, the first .2 line of record 2 is read while record 1 is loading
                // and the setter clears the flag, that same line is the first one passed for
                // record 2.
                if (sangbyungReader.Peek() > -1)
                {
                    while (sangbyungReader.Peek() > -1)
                    {
                        if (readSangbyung)
                        {
                            sangbyungLine = sangbyungReader.ReadLine();
                        }
                        // A false return from any setter ends the whole load with 3. Records
                        // already inserted stay inserted, since nothing here rolls them back.
                        if (!this.setMyungStdJaboHanbangSangbyung(sangbyungLine, cSL, cSL.cZMyungList[0].cIlyun, ref readSangbyung))
                        {
                            ilbanReader.Close();
                            sangbyungReader.Close();
                            jinryoReader.Close();
                            specialReader.Close();
                            if (trsReader != null) trsReader.Close();
                            this.DTS_File_Close(7);
                            return 3;
                        }
                        if (!readSangbyung)
                        {
                            break;
                        }
                    }
                }
                else if (!readSangbyung && !this.setMyungStdJaboHanbangSangbyung(sangbyungLine, cSL, cSL.cZMyungList[0].cIlyun, ref readSangbyung))
                {
                    ilbanReader.Close();
                    sangbyungReader.Close();
                    jinryoReader.Close();
                    specialReader.Close();
                    if (trsReader != null) trsReader.Close();
                    this.DTS_File_Close(7);
                    return 3;
                }
                // The .3 file follows the same held-line pattern, with the .5 C line added.
                if (jinryoReader.Peek() > -1)
                {
                    while (jinryoReader.Peek() > -1)
                    {
                        if (readJinryo)
                        {
                            jinryoLine = jinryoReader.ReadLine();
                        }
                        if (!this.setMyungStdJaboHanbangJinryo(jinryoLine, cSL, cSL.cZMyungList[0].cIlyun, ref readJinryo))
                        {
                            ilbanReader.Close();
                            sangbyungReader.Close();
                            jinryoReader.Close();
                            specialReader.Close();
                            if (trsReader != null) trsReader.Close();
                            this.DTS_File_Close(7);
                            return 3;
                        }
                        if (!readJinryo)
                        {
                            break;
                        }
                        // The C line is read only when the setter leaves readJinryo true. A held
                        // line that is passed again therefore gets its C line only on the record
                        // where it is accepted.
                        if (trs != null)
                        {
                            if (TrFuncs.StrNCmp(trs.sVer, "T04", 3) >= 0)
                            {
                                if (!trs.Read_Line_2(ref trsReader, cSL, jinryoLine, "C", ref trsMessage))
                                {
                                    TrFuncs.btnOk(trsMessage, "확인");
                                    trsReader.Close();
                                    ilbanReader.Close();
                                    sangbyungReader.Close();
                                    jinryoReader.Close();
                                    specialReader.Close();
                                    this.DTS_File_Close(7);
                                    return 15;
                                }
                            }
                            else if (!trs.Read_Line(ref trsReader, cSL, jinryoLine, "C", ref trsMessage))
                            {
                                TrFuncs.btnOk(trsMessage, "확인");
                                trsReader.Close();
                                ilbanReader.Close();
                                sangbyungReader.Close();
                                jinryoReader.Close();
                                specialReader.Close();
                                this.DTS_File_Close(7);
                                return 15;
                            }
                        }
                    }
                }
                else if (!readJinryo)
                {
                    if (!this.setMyungStdJaboHanbangJinryo(jinryoLine, cSL, cSL.cZMyungList[0].cIlyun, ref readJinryo))
                    {
                        ilbanReader.Close();
                        sangbyungReader.Close();
                        jinryoReader.Close();
                        specialReader.Close();
                        if (trsReader != null) trsReader.Close();
                        this.DTS_File_Close(7);
                        return 3;
                    }
                    if (readJinryo && (trs != null))
                    {
                        if (TrFuncs.StrNCmp(trs.sVer, "T04", 3) >= 0)
                        {
                            if (!trs.Read_Line_2(ref trsReader, cSL, jinryoLine, "C", ref trsMessage))
                            {
                                TrFuncs.btnOk(trsMessage, "확인");
                                trsReader.Close();
                                ilbanReader.Close();
                                sangbyungReader.Close();
                                jinryoReader.Close();
                                specialReader.Close();
                                this.DTS_File_Close(7);
                                return 15;
                            }
                        }
                        else if (!trs.Read_Line(ref trsReader, cSL, jinryoLine, "C", ref trsMessage))
                        {
                            TrFuncs.btnOk(trsMessage, "확인");
                            trsReader.Close();
                            ilbanReader.Close();
                            sangbyungReader.Close();
                            jinryoReader.Close();
                            specialReader.Close();
                            this.DTS_File_Close(7);
                            return 15;
                        }
                    }
                }
                // The .4 file uses the same held-line pattern as the .2 file and has no .5 reads.
                if (specialReader.Peek() > -1)
                {
                    while (specialReader.Peek() > -1)
                    {
                        if (readSpecial)
                        {
                            specialLine = specialReader.ReadLine();
                        }
                        if (!this.setMyungStdJaboHanbangSpecial(specialLine, cSL, cSL.cZMyungList[0].cIlyun, ref readSpecial))
                        {
                            ilbanReader.Close();
                            sangbyungReader.Close();
                            jinryoReader.Close();
                            specialReader.Close();
                            if (trsReader != null) trsReader.Close();
                            this.DTS_File_Close(7);
                            return 3;
                        }
                        if (!readSpecial)
                        {
                            break;
                        }
                    }
                }
                else if (!readSpecial && !this.setMyungStdJaboHanbangSpecial(specialLine, cSL, cSL.cZMyungList[0].cIlyun, ref readSpecial))
                {
                    ilbanReader.Close();
                    sangbyungReader.Close();
                    jinryoReader.Close();
                    specialReader.Close();
                    if (trsReader != null) trsReader.Close();
                    this.DTS_File_Close(7);
                    return 3;
                }
                // The progress text shows records read against the header's nGunsu, for example
                // "12/40".
                if (this.onProgressChange != null)
                {
                    this.onProgressChange(lineNo, "총라인수 : " + totalLines, recordCount + "/" + cSL.cZChung.nGunsu, totalLines, false, false, true, false);
                }
                // Per record, the JS002 specials are copied onto treatment lines, then the record
                // is checked with the rule options and inserted. Errors are written per record
                // only when iUseGubun is 6 or iAllCheck is 1, and they are written once more after
                // the loop in every case.
                this.MoveSpecial(cSL);
                layout.SamFileCheckChungGuJaboHanbang(cSL, clsPBT, ruleOptions);
                this.InsertSAMFiletoDBJabo(cSL);
                if ((TrPublic.loginInfo.iUseGubun == 6) || (TrPublic.loginInfo.iAllCheck == 1))
                {
                    layout.Write_Error_DTSFile(cSL, clsPBT);
                }
                cSL.Clear();
            }
            // After the last record, the header amount check and a final error write run. Then the
            // layout is disposed and DTS file 7 is closed before cSamLoadV060_dataJubsu runs.
            layout.CheckKeumAek(cSL.cZChung);
            layout.Write_Error_DTSFile(cSL, clsPBT);
            cSL.Dispose();
            this.DTS_File_Close(7);
            this.cSamLoadV060_dataJubsu(this, cSL);
            // InsertDB for DTS file 7 is skipped only when iUseGubun is 2.
            if (TrPublic.loginInfo.iUseGubun != 2)
            {
                this.InsertDB(7, true, true);
            }
            // On the success path, the detail readers are closed only after the database work.
            ilbanReader.Close();
            sangbyungReader.Close();
            jinryoReader.Close();
            specialReader.Close();
            if (trsReader != null)
            {
                trsReader.Close();
            }
            return 10;
        }

        /// <summary>
        /// Copies the trimmed vcSpecial of each JS002 entry into out_cls of the treatment entry
        /// with the same cIlyun and nLine, and skips entries whose code is null or not JS002. Each
        /// search starts at the position of the previous match. Example: with matches at cZJinList
        /// positions 3 and 7, the first search scans 0 to 3 and the second 3 to 7. A match lying
        /// before the previous one is not found. The method always returns true.
        /// </summary>
        public bool MoveSpecial(clsLayout cSL)
        {
            int index = 0;
            for (int i = 0; i < cSL.cZSpecialList.Count; i++)
            {
                Convert.ToInt32(cSL.cZSpecialList[i].cIlyun);
                string code = cSL.cZSpecialList[i].cCode;
                if (code == null)
                {
                    continue;
                }
                if (!(code == "JS002"))
                {
                    continue;
                }
                // With no match, the start position stays where it was for the next JS002 entry.
                for (int j = index; j < cSL.cZJinList.Count; j++)
                {
                    if ((cSL.cZJinList[j].cIlyun == cSL.cZSpecialList[i].cIlyun) && (cSL.cZJinList[j].nLine == cSL.cZSpecialList[i].nLine))
                    {
                        switch (cSL.cZSpecialList[i].cCode)
                        {
                            case "JS002":
                                cSL.cZJinList[j].out_cls = cSL.cZSpecialList[i].vcSpecial.Trim();
                                index++;
                                break;
                        }
                        index = j;
                        break;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the header from cSL.cZChung into cJChung field by field, trimming strings, so
        /// each string field read must be non-null. Numeric amounts and counts are assigned
        /// unchanged. The method always returns true.
        /// </summary>
        private bool datamoveZToJChung(sqlConn dbMain, clsLayout cSL)
        {
            this.cJChung.cYkiho = cSL.cZChung.cYkiho.Trim();
            this.cJChung.cChungnum = cSL.cZChung.cChungnum.Trim();
            this.cJChung.cSamkiho = cSL.cZChung.cSamkiho.Trim();
            this.cJChung.cVersion = cSL.cZChung.cVersion.Trim();
            this.cJChung.cMversion = cSL.cZChung.cMversion.Trim();
            this.cJChung.cSusik = cSL.cZChung.cSusik.Trim();
            this.cJChung.cReceive = cSL.cZChung.cReceive.Trim();
            this.cJChung.cBohum = cSL.cZChung.cBohum.Trim();
            this.cJChung.cChungGubun = cSL.cZChung.cChungGubun.Trim();
            this.cJChung.cChungDan = cSL.cZChung.cChungDan.Trim();
            this.cJChung.cJinGu = cSL.cZChung.cJinGu.Trim();
            this.cJChung.cBunya = cSL.cZChung.cBunya.Trim();
            this.cJChung.cJinType = cSL.cZChung.cJinType.Trim();
            this.cJChung.cIpGubun = cSL.cZChung.cIpGubun.Trim();
            this.cJChung.cJinyymm = cSL.cZChung.cJinyymm.Trim();
            this.cJChung.nGunsu = cSL.cZChung.nGunsu;
            this.cJChung.mChong = cSL.cZChung.mChong;
            this.cJChung.mBonin = cSL.cZChung.mBonin;
            this.cJChung.mSelfOver = cSL.cZChung.mSelfOver;
            this.cJChung.mChung = cSL.cZChung.mChung;
            this.cJChung.mSupport = cSL.cZChung.mSupport;
            this.cJChung.mJangae = cSL.cZChung.mJangae;
            this.cJChung.mJinChong = cSL.cZChung.mJinChong;
            this.cJChung.mBohoonChung = cSL.cZChung.mBohoonChung;
            this.cJChung.mBaekBoninChong = cSL.cZChung.mBaekBoninChong;
            this.cJChung.mBohoonBonin = cSL.cZChung.mBohoonBonin;
            this.cJChung.mBaekUnderChong = cSL.cZChung.mBaekUnderChong;
            this.cJChung.mBaekUnderBonin = cSL.cZChung.mBaekUnderBonin;
            this.cJChung.mBaekUnderChung = cSL.cZChung.mBaekUnderChung;
            this.cJChung.mBaekUnderBhChung = cSL.cZChung.mBaekUnderBhChung;
            this.cJChung.dChaIlsu = cSL.cZChung.dChaIlsu;
            this.cJChung.dChaDoctor = cSL.cZChung.dChaDoctor;
            this.cJChung.dChaJisu = cSL.cZChung.dChaJisu;
            this.cJChung.mChasuChung = cSL.cZChung.mChasuChung;
            this.cJChung.cdChungday = cSL.cZChung.cdChungday.Trim();
            this.cJChung.cChungName = cSL.cZChung.cChungName.Trim();
            // cJobName and cJobJumin have every space removed, not only the outer ones, before
            // ARIA encryption.
            this.cJChung.cJobName = this.secAria.Encrypt(cSL.cZChung.cJobName.Replace(" ", "").Trim());
            this.cJChung.cJobJumin = this.secAria.Encrypt(cSL.cZChung.cJobJumin.Replace(" ", "").Trim());
            this.cJChung.vcExmRecNum = cSL.cZChung.vcExmRecNum.Trim();
            this.cJChung.cViExeCode = cSL.cZChung.cViExeCode.Trim();
            this.cJChung.vcMemo = cSL.cZChung.vcMemo.Trim();
            this.cJChung.cChasu = cSL.cZChung.cChasu.Trim();
            this.cJChung.cGubun = cSL.cZChung.cGubun.Trim();
            this.cJChung.cIpJinGu = cSL.cZChung.cIpJinGu.Trim();
            this.cJChung.nIpGunsu = cSL.cZChung.nIpGunsu;
            this.cJChung.nIpChung = cSL.cZChung.nIpChung;
            this.cJChung.cWeJinGu = cSL.cZChung.cWeJinGu.Trim();
            this.cJChung.nWeGunsu = cSL.cZChung.nWeGunsu;
            this.cJChung.nWeChung = cSL.cZChung.nWeChung;
            this.cJChung.cIpCJinGu = cSL.cZChung.cIpCJinGu.Trim();
            this.cJChung.nIpCGunsu = cSL.cZChung.nIpCGunsu;
            this.cJChung.nIpCChung = cSL.cZChung.nIpCChung;
            this.cJChung.cWeCJinGu = cSL.cZChung.cWeCJinGu.Trim();
            this.cJChung.nWeCGunsu = cSL.cZChung.nWeCGunsu;
            this.cJChung.nWeCChung = cSL.cZChung.nWeCChung;
            this.cJChung.cIpHJinGu = cSL.cZChung.cIpHJinGu.Trim();
            this.cJChung.nIpHGunsu = cSL.cZChung.nIpHGunsu;
            this.cJChung.nIpHChung = cSL.cZChung.nIpHChung;
            this.cJChung.cWeHJinGu = cSL.cZChung.cWeHJinGu.Trim();
            this.cJChung.nWeHGunsu = cSL.cZChung.nWeHGunsu;
            this.cJChung.nWeHChung = cSL.cZChung.nWeHChung;
            this.cJChung.cJabo_code = cSL.cZChung.cJabo_code.Trim();
            return true;
        }

        /// <summary>
        /// Fills cJMyung from statement entry nIndex of cSL. It reads cYkiho, cChungnum and cBohum
        /// from cJChung, so datamoveZToJChung must have run first. cJMyung is reused across calls,
        /// and fields not assigned here keep their previous values. The method always returns true.
        /// </summary>
        private bool datamoveZToJMyung(int nIndex, clsLayout cSL)
        {
            int nPos = 0;
            // When cName or cSujin holds the literal "본인", it is replaced by the other field. This
            // changes the entry in cSL itself, not only the copy.
            if (cSL.cZMyungList[nIndex].cName == "본인")
            {
                cSL.cZMyungList[nIndex].cName = cSL.cZMyungList[nIndex].cSujin;
            }
            else if (cSL.cZMyungList[nIndex].cSujin == "본인")
            {
                cSL.cZMyungList[nIndex].cSujin = cSL.cZMyungList[nIndex].cName;
            }
            this.cJMyung.cYkiho = this.cJChung.cYkiho.Trim();
            this.cJMyung.cChungnum = this.cJChung.cChungnum.Trim();
            this.cJMyung.cIlyun = cSL.cZMyungList[nIndex].cIlyun.Trim();
            this.cJMyung.cSusik = cSL.cZMyungList[nIndex].cSusik.Trim();
            this.cJMyung.cBojangKiho = cSL.cZMyungList[nIndex].cBojangKiho.Trim();
            this.cJMyung.cBohoJonggu = cSL.cZMyungList[nIndex].cBohoJonggu.Trim();
            this.cJMyung.cGongsang = cSL.cZMyungList[nIndex].cGongsang.Trim();
            this.cJMyung.cJenggu = cSL.cZMyungList[nIndex].cJenggu.Trim();
            this.cJMyung.cChungGubun = cSL.cZMyungList[nIndex].cChungGubun.Trim();
            this.cJMyung.cPreJubsunum = cSL.cZMyungList[nIndex].cPreJubsunum.Trim();
            this.cJMyung.cPreIlyun = cSL.cZMyungList[nIndex].cPreIlyun.Trim();
            this.cJMyung.cPreJibul = cSL.cZMyungList[nIndex].cPreJibul.Trim();
            this.cJMyung.cdIpwonil = cSL.cZMyungList[nIndex].cdIpwonil.Trim();
            // These four personal fields are encrypted with secAria, while cLicense_Num and cChart
            // below use MDCrypto.
            this.cJMyung.cName = this.secAria.Encrypt(cSL.cZMyungList[nIndex].cName.Trim());
            this.cJMyung.cJnum = this.secAria.Encrypt(cSL.cZMyungList[nIndex].cJnum.Trim());
            this.cJMyung.cSujin = this.secAria.Encrypt(cSL.cZMyungList[nIndex].cSujin.Trim());
            this.cJMyung.cJumin = this.secAria.Encrypt(cSL.cZMyungList[nIndex].cJumin.Trim());
            this.cJMyung.nYoyang = cSL.cZMyungList[nIndex].nYoyang;
            this.cJMyung.nNewon = cSL.cZMyungList[nIndex].nNewon;
            this.cJMyung.cPath = cSL.cZMyungList[nIndex].cPath.Trim();
            this.cJMyung.cResult = cSL.cZMyungList[nIndex].cResult.Trim();
            this.cJMyung.mChong = cSL.cZMyungList[nIndex].mChong;
            this.cJMyung.mBonin = cSL.cZMyungList[nIndex].mBonin;
            this.cJMyung.mSelfOver = cSL.cZMyungList[nIndex].mSelfOver;
            this.cJMyung.mChung = cSL.cZMyungList[nIndex].mChung;
            this.cJMyung.mSupport = cSL.cZMyungList[nIndex].mSupport;
            this.cJMyung.mJangae = cSL.cZMyungList[nIndex].mJangae;
            this.cJMyung.mDebul = cSL.cZMyungList[nIndex].mDebul;
            this.cJMyung.mJinChong = cSL.cZMyungList[nIndex].mJinChong;
            this.cJMyung.mBohoonChung = cSL.cZMyungList[nIndex].mBohoonChung;
            this.cJMyung.mYakdiff = cSL.cZMyungList[nIndex].mYakdiff;
            this.cJMyung.mSujinChong = cSL.cZMyungList[nIndex].mSujinChong;
            this.cJMyung.mBaekBoninChong = cSL.cZMyungList[nIndex].mBaekBoninChong;
            this.cJMyung.mBohoonBonin = cSL.cZMyungList[nIndex].mBohoonBonin;
            this.cJMyung.mBaekUnderChong = cSL.cZMyungList[nIndex].mBaekUnderChong;
            this.cJMyung.mBaekUnderBonin = cSL.cZMyungList[nIndex].mBaekUnderBonin;
            this.cJMyung.mBaekUnderChung = cSL.cZMyungList[nIndex].mBaekUnderChung;
            this.cJMyung.mBaekUnderBhChung = cSL.cZMyungList[nIndex].mBaekUnderBhChung;
            this.cJMyung.nAge = cSL.cZMyungList[nIndex].nAge;
            this.cJMyung.cJusang = cSL.cZMyungList[nIndex].cJusang.Trim();
            this.cJMyung.cdGesiil = cSL.cZMyungList[nIndex].cdGesiil.Trim();
            this.cJMyung.cSusul = cSL.cZMyungList[nIndex].cSusul.Trim();
            this.cJMyung.cKwamok = cSL.cZMyungList[nIndex].cKwamok.Trim();
            this.cJMyung.cLicense_Num = this.secCryp.Encrypt(cSL.cZMyungList[nIndex].cLicense_Num.Trim());
            this.cJMyung.cChart = this.secCryp.Encrypt(cSL.cZMyungList[nIndex].cChart.Trim());
            this.cJMyung.nGasanyul = cSL.cZMyungList[nIndex].nGasanyul;
            this.cJMyung.cHosPatientType = cSL.cZMyungList[nIndex].cHosPatientType.Trim();
            this.cJMyung.cHosConNum = cSL.cZMyungList[nIndex].cHosConNum.Trim();
            this.cJMyung.cHosType = cSL.cZMyungList[nIndex].cHosType.Trim();
            this.cJMyung.cHosKwamok = cSL.cZMyungList[nIndex].cHosKwamok.Trim();
            this.cJMyung.cHosGroupKwamok = cSL.cZMyungList[nIndex].cHosGroupKwamok.Trim();
            this.cJMyung.cHosDoctor = cSL.cZMyungList[nIndex].cHosDoctor.Trim();
            this.cJMyung.cHosDoctor2 = cSL.cZMyungList[nIndex].cHosDoctor2.Trim();
            this.cJMyung.cHosSimsaja = cSL.cZMyungList[nIndex].cHosSimsaja.Trim();
            this.cJMyung.nDisCount = cSL.cZMyungList[nIndex].nDisCount;
            this.cJMyung.vcMemo = cSL.cZMyungList[nIndex].vcMemo.Trim();
            this.cJMyung.nCheIlsu = cSL.cZMyungList[nIndex].nCheIlsu;
            this.cJMyung.nCheGunsu = cSL.cZMyungList[nIndex].nCheGunsu;
            this.cJMyung.cHwanjaBun = cSL.cZMyungList[nIndex].cHwanjaBun.Trim();
            this.cJMyung.mPogwal = cSL.cZMyungList[nIndex].mPogwal;
            this.cJMyung.mHangwiChong = cSL.cZMyungList[nIndex].mHangwiChong;
            this.cJMyung.mPogwalChong = cSL.cZMyungList[nIndex].mPogwalChong;
            this.cJMyung.mPrePogwal = cSL.cZMyungList[nIndex].mPrePogwal;
            this.cJMyung.mPrePogwalChong = cSL.cZMyungList[nIndex].mPrePogwalChong;
            this.cJMyung.cIPath = cSL.cZMyungList[nIndex].cIPath.Trim();
            this.cJMyung.cDrgNum = cSL.cZMyungList[nIndex].cDrgNum.Trim();
            this.cJMyung.cDrgBugaCode = cSL.cZMyungList[nIndex].cDrgBugaCode.Trim();
            this.cJMyung.mBhBaekBonin = cSL.cZMyungList[nIndex].mBhBaekBonin;
            this.cJMyung.vcSago_num = cSL.cZMyungList[nIndex].vcSago_num.Trim();
            this.cJMyung.vcJigeup_num = cSL.cZMyungList[nIndex].vcJigeup_num.Trim();
            this.cJMyung.cSuGubun = cSL.cZMyungList[nIndex].cSuGubun.Trim();
            this.cJMyung.cBohoja = cSL.cZMyungList[nIndex].cBohoja.Trim();
            this.cJMyung.nTuIlsu = cSL.cZMyungList[nIndex].nTuIlsu;
            this.cJMyung.mUnPayChong = cSL.cZMyungList[nIndex].mUnPayChong;
            // When cBohum starts with 1 or 2, a seven-character cBojangKiho keeps its first five
            // characters and gets "00" appended, so "1234567" becomes "1234500". cBohum must not
            // be empty, because its first character is read.
            if (((this.cJChung.cBohum[0] == '1') || (this.cJChung.cBohum[0] == '2')) && (TrFuncs.LenX(this.cJMyung.cBojangKiho) == 7))
            {
                this.cJMyung.cBojangKiho = this.cJMyung.cBojangKiho.Substring(0, 5) + "00";
            }
            string cSusik = this.cJMyung.cSusik;
            if (cSusik != null)
            {
                // For these six form codes, the first 31 characters of vcNewon are reduced to two
                // values: 9 or 1 become 9, and anything else becomes 0, so "19 0" starts "9900".
                // vcNewon must hold at least 31 characters. For other codes, vcNewon is not
                // assigned here.
                if ((cSusik == "H021") || (cSusik == "H023") || (cSusik == "H041") || (cSusik == "H042") || (cSusik == "K021") || (cSusik == "K031"))
                {
                    char[] chArray = cSL.cZMyungList[nIndex].vcNewon.ToCharArray();
                    for (nPos = 0; nPos < 31; nPos++)
                    {
                        if ((chArray[nPos] == '9') || (chArray[nPos] == '1'))
                        {
                            chArray[nPos] = '9';
                        }
                        else
                        {
                            chArray[nPos] = '0';
                        }
                    }
                    this.cJMyung.vcNewon = new string(chArray);
                }
            }
            return true;
        }

        /// <summary>
        /// Fills cJMyung with a smaller set of statement fields and skips the "본인" swap, the
        /// cBojangKiho change and the vcNewon mapping. Like datamoveZToJMyung, it reads cYkiho and
        /// cChungnum from cJChung and leaves unassigned cJMyung fields as they were. It always
        /// returns true.
        /// </summary>
        private bool datamoveZToJMyungS(int nIndex, clsLayout cSL)
        {
            this.cJMyung.cYkiho = this.cJChung.cYkiho.Trim();
            this.cJMyung.cChungnum = this.cJChung.cChungnum.Trim();
            this.cJMyung.cIlyun = cSL.cZMyungList[nIndex].cIlyun.Trim();
            this.cJMyung.cSusik = cSL.cZMyungList[nIndex].cSusik.Trim();
            this.cJMyung.cGubun = cSL.cZMyungList[nIndex].cGubun.Trim();
            this.cJMyung.cChungGubun = cSL.cZMyungList[nIndex].cChungGubun.Trim();
            this.cJMyung.cPreJubsunum = cSL.cZMyungList[nIndex].cPreJubsunum.Trim();
            this.cJMyung.cPreIlyun = cSL.cZMyungList[nIndex].cPreIlyun.Trim();
            this.cJMyung.cPreJibul = cSL.cZMyungList[nIndex].cPreJibul.Trim();
            // Only cName and cJumin are ARIA-encrypted here, and cChart uses MDCrypto.
            this.cJMyung.cName = this.secAria.Encrypt(cSL.cZMyungList[nIndex].cName.Trim());
            this.cJMyung.cJumin = this.secAria.Encrypt(cSL.cZMyungList[nIndex].cJumin.Trim());
            this.cJMyung.nAge = cSL.cZMyungList[nIndex].nAge;
            this.cJMyung.cdApplyDay = cSL.cZMyungList[nIndex].cdApplyDay.Trim();
            this.cJMyung.vcEstName = cSL.cZMyungList[nIndex].vcEstName.Trim();
            this.cJMyung.cKwamok = cSL.cZMyungList[nIndex].cKwamok.Trim();
            this.cJMyung.cdGesiil = cSL.cZMyungList[nIndex].cdGesiil.Trim();
            this.cJMyung.cJinGigan = cSL.cZMyungList[nIndex].cJinGigan.Trim();
            this.cJMyung.nJinIlsu = cSL.cZMyungList[nIndex].nJinIlsu;
            this.cJMyung.nTuIlsu = cSL.cZMyungList[nIndex].nTuIlsu;
            this.cJMyung.cIcuIpwon = cSL.cZMyungList[nIndex].cIcuIpwon.Trim();
            this.cJMyung.nIcuIpwonIlsu = cSL.cZMyungList[nIndex].nIcuIpwonIlsu;
            this.cJMyung.cJinGubun = cSL.cZMyungList[nIndex].cJinGubun.Trim();
            this.cJMyung.cResult = cSL.cZMyungList[nIndex].cResult.Trim();
            this.cJMyung.cCaScope = cSL.cZMyungList[nIndex].cCaScope.Trim();
            this.cJMyung.mJeryo = cSL.cZMyungList[nIndex].mJeryo;
            this.cJMyung.mHangwi = cSL.cZMyungList[nIndex].mHangwi;
            this.cJMyung.mChung = cSL.cZMyungList[nIndex].mChung;
            this.cJMyung.nGasanyul = cSL.cZMyungList[nIndex].nGasanyul;
            this.cJMyung.cJusang = cSL.cZMyungList[nIndex].cJusang.Trim();
            this.cJMyung.cSusul = cSL.cZMyungList[nIndex].cSusul.Trim();
            this.cJMyung.nCheGunsu = cSL.cZMyungList[nIndex].nCheGunsu;
            this.cJMyung.nCheIlsu = cSL.cZMyungList[nIndex].nCheIlsu;
            this.cJMyung.cChart = this.secCryp.Encrypt(cSL.cZMyungList[nIndex].cChart.Trim());
            this.cJMyung.cHosPatientType = cSL.cZMyungList[nIndex].cHosPatientType.Trim();
            this.cJMyung.cHosConNum = cSL.cZMyungList[nIndex].cHosConNum.Trim();
            this.cJMyung.cHosType = cSL.cZMyungList[nIndex].cHosType.Trim();
            this.cJMyung.cHosKwamok = cSL.cZMyungList[nIndex].cHosKwamok.Trim();
            this.cJMyung.cHosGroupKwamok = cSL.cZMyungList[nIndex].cHosGroupKwamok.Trim();
            this.cJMyung.cHosDoctor = cSL.cZMyungList[nIndex].cHosDoctor.Trim();
            this.cJMyung.cHosDoctor2 = cSL.cZMyungList[nIndex].cHosDoctor2.Trim();
            this.cJMyung.cHosSimsaja = cSL.cZMyungList[nIndex].cHosSimsaja.Trim();
            this.cJMyung.nDisCount = cSL.cZMyungList[nIndex].nDisCount;
            return true;
        }
    }
}
