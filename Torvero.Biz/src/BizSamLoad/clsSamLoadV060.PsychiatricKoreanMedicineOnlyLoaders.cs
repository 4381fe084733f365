/*
 * Loads one SAM v06x claim set into cSL and the database, one statement at a time. The given path
 * names the claim file. Its first line fills the claim header, and its first three characters give
 * the format version. Sibling files numbered .1 to .4 hold the statement lines and their detail
 * lines, with a .5 or .6 file in some cases. Each statement line from .1 is parsed, then the
 * detail lines that belong to it are pulled from each detail file in a fixed order, each file
 * using a one-line look-ahead kept in a string and a flag. An optional TRS file is read in step
 * with them. After each statement the data is inserted and cSL is cleared, and after the last one
 * the accumulated data is finalized through cSamLoadV060_dataJubsu and InsertDB.
 */
using System;
using System.Text;
using System.Data;
using System.IO;
using System.Windows.Forms;

using TankSecurity;
using BizLoadBase;
using Torvero.BizCheckLayout;

namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        #region SAM v06x 단일로딩

        /// <summary>
        /// SAM v06x 단일로딩(정신과)
        /// </summary>
        /// <returns>로딩 결과(0 = 청구서 로딩 실패, 3 = 명세서 로딩 실패, 10 = 로딩 완료, 11~15 = 파일 없음(10 + 파일번호), 11 = 청구번호 불일치, 15 = TRS 로딩 실패)</returns>
        public int loadStdSamFileJungsin_Only(string sPathName, clsLayout cSL, clsLoadBase clsPBT)
        {
            // loadGunsu counts the statement lines consumed from the .1 file and is shown against
            // cSL.cZChung.nGunsu in the progress text. progCount drives the per-line progress
            // callback.
            int progCount, loadGunsu = 0;
            int rowCount = 0;
            int i;

            string temp, cver, temp2, filename;
            string strMsg = "";

            // sr_trs reads the fifth sibling file (str_filename_special) and is opened only for
            // versions 068 and up. The TRS records themselves are read through rdr2.
            StreamReader sr_myung, sr_sangbyung, sr_jinchiry, sr_chubang, sr_trs;
            string str_filename_myung, str_filename_sangbyung, str_filename_jinchiry, str_filename_chubang, str_filename_special;

            StreamReader rdr2 = null;
            string str_filename_trs = String.Empty;
            DataTable dtHospInfo = null;
            clsSamLoadTRS clsTRS = null;

            // Each string is a one-line look-ahead buffer for one detail file. It keeps a line
            // that the parser did not consume, so the next statement can examine the same line
            // without reading again.
            string str_Sangbyung_Line = "";
            string str_Chubang_Line = "";
            string str_Special_Line = "";
            string str_Trs_Line = "";

            // These flags pair with the buffers above. True means the buffered line was consumed
            // and a fresh line must be read. When a parser sets a flag to false, its read loop
            // breaks and the next pass skips the ReadLine, reusing the held line.
            bool data_sangbyung_flag = true;
            bool data_jinryo_flag = true;
            bool data_special_flag = true;
            bool data_trs_flag = true;

            // Two parser slots whose targets depend on the version, chosen below, so the reading
            // loops for the .3 and .4 files stay the same across versions.
            tr_delegate_check_jungsin_3 setMyungDelegate;
            tr_delegate_check_jungsin_4 jinDelegate;

            // cDts receives the institution code and the DTS file name, and its progress events
            // are routed to cDts_ProgressChange before any DTS file is opened.
            cDts.cYkiho = cYkiho;
            cDts.ProgressChange += new progress_delegate(cDts_ProgressChange);
            cDts.DTSFileName = DTSFileName;

            filename = sPathName;
            // temp2 is the path without its last four characters. Every detail file name is built
            // by appending a family code and a file number to this stem.
            temp2 = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 4);

            // The last four characters of the path pick the file family. A tail of H010, compared
            // case-insensitively, selects the H040 files, and any other tail selects the HS40
            // files. For a stem S, the names run from S + "H040.1" to S + "H040.5".
            if (string.Compare(TrFuncs.RMidX(sPathName, 1, 4), "H010", true) == 0)
            {
                str_filename_myung = temp2 + "H040.1";
                str_filename_sangbyung = temp2 + "H040.2";
                str_filename_jinchiry = temp2 + "H040.3";
                str_filename_chubang = temp2 + "H040.4";
                str_filename_special = temp2 + "H040.5";
            }
            else
            {
                str_filename_myung = temp2 + "HS40.1";
                str_filename_sangbyung = temp2 + "HS40.2";
                str_filename_jinchiry = temp2 + "HS40.3";
                str_filename_chubang = temp2 + "HS40.4";
                str_filename_special = temp2 + "HS40.5";
            }

            // Only the first line of the claim file is read. Its first three characters are the
            // version, which later picks the file set, the parsers and the TRS handling. setChung
            // fills cSL.cZChung from this line, and a false result ends the load with code 0.
            StreamReader rdr1 = new StreamReader(filename, System.Text.Encoding.Default);
            rdr1.BaseStream.Seek(0, SeekOrigin.Begin);
            temp = rdr1.ReadLine();
            cver = TrFuncs.MidX(temp, 1, 3);

            if (!this.setChung(temp, "0", cver, cSL))
            {
                rdr1.Close();
                return 0;
            }
            rdr1.Close();

            // Checks the detail files before any of them is opened. A missing file n returns 10 +
            // n, so a missing .3 returns 13. Files .1 to .4 are required in every version.
            for (i = 1; i < 6; i++)
            {
                // For i == 5 the rule depends on the version. From 068 on, .5 must exist and the
                // TRS file becomes .6. Below 068, .5 is not required and is itself treated as the
                // TRS file.
                if (i == 5)
                {
                    if (TrFuncs.StrNCmp(cver, "068", 3) >= 0)     //068버전부터 trs파일 추가
                    {
                        // The LenX - 1 cut removes the trailing file number from the statement
                        // file name so another number can be appended. For example, "…H040.1"
                        // becomes "…H040." and then "…H040.5".
                        if (System.IO.File.Exists(TrFuncs.MidX(str_filename_myung, 1, TrFuncs.LenX(str_filename_myung) - 1) + i))
                        {
                            // The TRS name is built with the same family as the statement file.
                            // When that file is absent, the File.Exists check below skips
                            // TRS handling.
                            str_filename_trs = TrFuncs.MidX(str_filename_myung, 1, TrFuncs.LenX(str_filename_myung) - 1) + "6";
                        }
                        else
                        {
                            // This returns 15 when .5 is missing in a version 068 or later set. 15
                            // is also the value returned for TRS failures.
                            return 10 + i;
                        }
                    }
                    else
                    {
                        // Below 068 the .5 file, if present, is handled only as the TRS file. When
                        // it is absent, the File.Exists check below skips all TRS handling.
                        str_filename_trs = TrFuncs.MidX(str_filename_myung, 1, TrFuncs.LenX(str_filename_myung) - 1) + "5";
                    }
                }
                else
                {
                    if (!System.IO.File.Exists(TrFuncs.MidX(str_filename_myung, 1, TrFuncs.LenX(str_filename_myung) - 1) + i))
                    {
                        return 10 + i;
                    }
                }
            }

            // The resulting routing: from 068 on, .3 lines go to setMyungStd060JungsinJinryo, .4
            // lines to setMyungStd060JungsinChubang, and .5 lines later to
            // setMyungStd060JungsinSpecial. Below 068, .3 lines go to the Chubang parser and .4
            // lines to the Special parser.
            if (TrFuncs.StrNCmp(cver, "068", 3) >= 0) //정신과 진료내역 00201 일반진료로 오기 때문에 체크시 068이상은 모두 jinchiry  chubang부분 서로 바꿔 주었음.
            {
                setMyungDelegate = new tr_delegate_check_jungsin_3(setMyungStd060JungsinJinryo);
                jinDelegate = new tr_delegate_check_jungsin_4(setMyungStd060JungsinChubang); 
            }
            else
            {
                setMyungDelegate = new tr_delegate_check_jungsin_3(setMyungStd060JungsinChubang);
                jinDelegate = new tr_delegate_check_jungsin_4(setMyungStd060JungsinSpecial);
            }

            // The four required detail files are opened together and read in step with the
            // statement file. Like the claim file, they are decoded with Encoding.Default.
            sr_myung = new StreamReader(str_filename_myung, System.Text.Encoding.Default);
            sr_myung.BaseStream.Seek(0, SeekOrigin.Begin);

            sr_sangbyung = new StreamReader(str_filename_sangbyung, System.Text.Encoding.Default);
            sr_sangbyung.BaseStream.Seek(0, SeekOrigin.Begin);

            sr_jinchiry = new StreamReader(str_filename_jinchiry, System.Text.Encoding.Default);
            sr_jinchiry.BaseStream.Seek(0, SeekOrigin.Begin);

            sr_chubang = new StreamReader(str_filename_chubang, System.Text.Encoding.Default);
            sr_chubang.BaseStream.Seek(0, SeekOrigin.Begin);

            if (TrFuncs.StrNCmp(cver, "068", 3) >= 0)     //068버전부터 trs파일 추가
            {
                // From 068 on, the .5 file becomes a fifth detail stream, drained per statement
                // after the .4 lines. Below 068, sr_trs stays null and the later 068 block is not
                // entered.
                sr_trs = new StreamReader(str_filename_special, System.Text.Encoding.Default);
                sr_trs.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            }
            else
                sr_trs = null;

            // The TRS file is optional. When it has a line, that first line is a header that must
            // carry the same claim number that setChung stored in cSL.cZChung.cChungnum. A
            // mismatch returns 11.
            if (File.Exists(str_filename_trs))
            {
                rdr2 = new StreamReader(str_filename_trs, System.Text.Encoding.Default);

                clsTRS = new clsSamLoadTRS();
                // sVer starts as the claim version. If the file has a header line, sVer is
                // replaced by the header's first three characters, and from then on it alone
                // selects Read_Line_2 or Read_Line.
                clsTRS.sVer = cver;
                if (rdr2.Peek() > -1)
                {

                    str_filename_trs = rdr2.ReadLine();
                    clsTRS.sVer = TrFuncs.MidX(str_filename_trs, 1, 3);
                    // Headers at T04 and above are pipe-delimited: field 1 is the claim number and
                    // field 3 becomes cChasu. For example, "T04|A|B|C" compares "A" with cChungnum
                    // and sets cChasu to "C". A header with fewer than four fields stops the load
                    // with 11.
                    if (TrFuncs.StrNCmp(clsTRS.sVer, "T04", 3) >= 0)
                    {
                        String[] str1 = str_filename_trs.Split('|');

                        if (str1.Length < 4)
                        {
                            return 11;
                        }
                        if (cSL.cZChung.cChungnum != str1[1])
                        {
                            return 11;
                        }

                        cSL.cZChung.cChasu = str1[3];
                    }
                    else
                    {
                        // Older headers are fixed-width. The ten characters from position 4 must
                        // equal the claim number, and the single character at position 15 becomes
                        // cChasu.
                        if (cSL.cZChung.cChungnum != TrFuncs.MidX(str_filename_trs, 4, 10))
                        {
                            return 11;
                        }

                        cSL.cZChung.cChasu = TrFuncs.MidX(str_filename_trs, 15, 1);
                    }
                }

            }

            // A fresh cZMyung and the two security helpers are set on the instance once per load,
            // before any statement is parsed. The ARIA helper is constructed from cYkiho with
            // UTF-8.
            cZMyung = new clsZMyung();

            secAria = new TankSecurity.TankARIA(cYkiho, System.Text.Encoding.UTF8);

            secCryp = new TankSecurity.MDCrypto();

            // Every exit after this point that returns 3, 15 or 10 calls DTS_File_Close with the
            // same argument, 3.
            this.DTS_File_Open(3);

            // ci gets the same DTS file name and institution code as this loader. InitTables runs
            // before clsPBT.CreateDetailTables, and ci is called again at the end of each
            // statement.
            BizCheckLayout.clsBizCheckLayout ci = new BizCheckLayout.clsBizCheckLayout(loginInfo);
            ci.DTSFileName = DTSFileName;
            ci.strYkiho = cYkiho;
            ci.InitTables(clsPBT);
            clsPBT.CreateDetailTables();

            // The claim header is written once, before any statement is inserted.
            this.InsertSAMFiletoDB_Chung(cSL);

            rowCount = progCount = 0;

            // The statement file's line count is computed only when a progress listener exists, so
            // rowCount stays 0 otherwise. This first call passes true for all four flags, and
            // later calls pass other combinations.
            if (onProgressChange != null)
            {
                rowCount = TrFuncs.GetFileMaxLine(str_filename_myung);
                onProgressChange(progCount, "총라인수 : " + rowCount, String.Empty, rowCount, true, true, true, true);
            }

            // After this call the three hospital rates are read from cSL.cZChung. dtHospInfo is
            // passed by ref so the retry below reuses the same variable.
            HospInfoSet(cSL, clsPBT, ref dtHospInfo);
            if (onHpInfo != null)
            {
                // A zero in any of the three hospital rates means the hospital information is
                // incomplete. The onHpInfo callback is given one chance to supply it, and then the rates
                // are reloaded. If they are still zero, loading continues with those values.
                if (cSL.cZChung.hosp_gasan == 0 || cSL.cZChung.hosp_bonin == 0 || cSL.cZChung.hosp_gasan_gong == 0)
                {
                    onHpInfo();
                    HospInfoSet(cSL, clsPBT, ref dtHospInfo);
                }
            }

            // hosp_level is the login's cJong minus one, stored as text. A cJong of "3" gives "2".
            cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1).ToString();

            // One pass per statement line of the .1 file. Each pass parses the statement, feeds
            // the line to TRS, pulls the matching detail lines from .2, .3, .4 and, from 068 on,
            // .5, then checks, inserts and clears cSL.
            while (sr_myung.Peek() > -1)
            {
                loadGunsu = loadGunsu + 1;

                temp = sr_myung.ReadLine();

                if (onProgressChange != null)
                {
                    onProgressChange(++progCount, "총라인수 : " + rowCount, String.Empty, rowCount, true, false, false, false);
                }

                // The cSL.cZMyungList[0].cIlyun value read after this call is passed to every
                // detail parser below as the key of the current statement. A parse failure closes
                // all readers and DTS and returns 3.
                if (!this.setMyungStd060JungsinIlban(temp, cSL))
                {
                    sr_myung.Close();
                    sr_sangbyung.Close();
                    sr_jinchiry.Close();
                    sr_chubang.Close();

                    if (sr_trs != null) sr_trs.Close();
                    if (rdr2 != null) rdr2.Close();
                    this.DTS_File_Close(3);

                    return 3;
                }

                // The TRS stream advances once per statement, with record kind "A" and the raw
                // statement line. On a TRS failure, strMsg is passed to TrFuncs.btnOk, the readers
                // and DTS are closed, and the load returns 15.
                if (rdr2 != null)
                {
                    if (TrFuncs.StrNCmp(clsTRS.sVer, "T04", 3) >= 0)
                    {
                        if (!clsTRS.Read_Line_2(ref rdr2, cSL, temp, "A", ref strMsg))
                        {
                            TrFuncs.btnOk(strMsg);
                            rdr2.Close(); rdr1.Close(); sr_myung.Close(); sr_sangbyung.Close(); sr_jinchiry.Close(); sr_chubang.Close(); if (sr_trs != null) sr_trs.Close(); this.DTS_File_Close(3);
                            return 15;
                        }
                    }
                    else if (!clsTRS.Read_Line(ref rdr2, cSL, temp, "A", ref strMsg))
                    {
                        TrFuncs.btnOk(strMsg);
                        rdr2.Close(); rdr1.Close(); sr_myung.Close(); sr_sangbyung.Close(); sr_jinchiry.Close(); sr_chubang.Close(); if (sr_trs != null) sr_trs.Close(); this.DTS_File_Close(3);
                        return 15;
                    }
                }

                //상병 (있으면 돌림)
                if (sr_sangbyung.Peek() > -1)
                {
                    // Look-ahead read: a new line is taken only when the previous one was
                    // consumed. When the parser clears data_sangbyung_flag, the loop breaks and
                    // the line stays in str_Sangbyung_Line for the next statement's pass.
                    while (sr_sangbyung.Peek() > -1)
                    {
                        if (data_sangbyung_flag) str_Sangbyung_Line = sr_sangbyung.ReadLine();

                        if (!setMyungStd060JungsinSangbyung(str_Sangbyung_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_sangbyung_flag))
                        {
                            sr_myung.Close();
                            sr_sangbyung.Close();
                            sr_jinchiry.Close();
                            sr_chubang.Close();

                            if (sr_trs != null) sr_trs.Close();
                            if (rdr2 != null) rdr2.Close();
                            this.DTS_File_Close(3);

                            return 3;
                        }

                        if (data_sangbyung_flag == false) break;
                    }
                }
                else
                {
                    // Once the file is exhausted, a held line would otherwise never be read again.
                    // It is passed to the parser only if the five characters from position 11
                    // equal the current cIlyun, so a held line whose characters 11 to 15 are
                    // "00007" is processed only in the statement whose cIlyun is "00007".
                    if (data_sangbyung_flag == false)
                    {
                        if (TrFuncs.MidX(str_Sangbyung_Line,11,5) == cSL.cZMyungList[0].cIlyun)
                        {
                            if (!this.setMyungStd060JungsinSangbyung(str_Sangbyung_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_sangbyung_flag))
                            {
                                sr_myung.Close();
                                sr_sangbyung.Close();
                                sr_jinchiry.Close();
                                sr_chubang.Close();

                                if (sr_trs != null) sr_trs.Close();
                                if (rdr2 != null) rdr2.Close();
                                this.DTS_File_Close(3);

                                return 3;
                            }
                        }                        
                    }
                }

                //진료
                if (sr_jinchiry.Peek() > -1)
                {
                    // The same look-ahead over the .3 file runs through setMyungDelegate. From 068
                    // on, each consumed line is also matched against the next TRS record of kind
                    // "C", but only while the TRS file still has lines.
                    while (sr_jinchiry.Peek() > -1)
                    {
                        if (data_jinryo_flag) str_Chubang_Line = sr_jinchiry.ReadLine();

                        if (!setMyungDelegate(str_Chubang_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_jinryo_flag))
                        {
                            sr_myung.Close();
                            sr_sangbyung.Close();
                            sr_jinchiry.Close();
                            sr_chubang.Close();
                            if (sr_trs != null) sr_trs.Close();
                            if (rdr2 != null) rdr2.Close();
                            this.DTS_File_Close(3);

                            return 3;
                        }

                        if (data_jinryo_flag == false) break;
                        // This check uses cSL.cZChung.cVersion rather than cver. Because it comes
                        // after the break, a line that is being held is not sent to TRS in this
                        // pass.
                        if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0 && rdr2 != null)
                        {
                            if (rdr2.Peek() > -1)
                            {
                                if (TrFuncs.StrNCmp(clsTRS.sVer, "T04", 3) >= 0)
                                {
                                    if (!clsTRS.Read_Line_2(ref rdr2, cSL, str_Chubang_Line, "C", ref strMsg))
                                    {
                                        TrFuncs.btnOk(strMsg);
                                        rdr2.Close(); rdr1.Close(); sr_myung.Close(); sr_sangbyung.Close(); sr_jinchiry.Close(); sr_chubang.Close(); if (sr_trs != null) sr_trs.Close(); this.DTS_File_Close(3);
                                        return 15;
                                    }
                                }
                                else if (!clsTRS.Read_Line(ref rdr2, cSL, str_Chubang_Line, "C", ref strMsg))
                                {
                                    TrFuncs.btnOk(strMsg);
                                    rdr2.Close(); rdr1.Close(); sr_myung.Close(); sr_sangbyung.Close(); sr_jinchiry.Close(); sr_chubang.Close(); if (sr_trs != null) sr_trs.Close(); this.DTS_File_Close(3);
                                    return 15;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // End-of-file handling for a held .3 line works the same way as for .2. The
                    // TRS "C" read happens only if the flag is true after the parser call.
                    if (data_jinryo_flag == false)
                    {
                        if (TrFuncs.MidX(str_Chubang_Line, 11, 5) == cSL.cZMyungList[0].cIlyun)
                        {
                            if (!setMyungDelegate(str_Chubang_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_jinryo_flag))
                            {
                                sr_myung.Close();
                                sr_sangbyung.Close();
                                sr_jinchiry.Close();
                                sr_chubang.Close();
                                if (sr_trs != null) sr_trs.Close();
                                if (rdr2 != null) rdr2.Close();
                                this.DTS_File_Close(3);

                                return 3;
                            }
                        }
                        if (data_jinryo_flag && TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0 && rdr2 != null)
                        {
                            if (rdr2.Peek() > -1)
                            {

                                if (TrFuncs.StrNCmp(clsTRS.sVer, "T04", 3) >= 0)
                                {
                                    if (!clsTRS.Read_Line_2(ref rdr2, cSL, str_Chubang_Line, "C", ref strMsg))
                                    {
                                        TrFuncs.btnOk(strMsg);
                                        rdr2.Close(); rdr1.Close(); sr_myung.Close(); sr_sangbyung.Close(); sr_jinchiry.Close(); sr_chubang.Close(); if (sr_trs != null) sr_trs.Close(); this.DTS_File_Close(3);
                                        return 15;
                                    }
                                }
                                else if (!clsTRS.Read_Line(ref rdr2, cSL, str_Chubang_Line, "C", ref strMsg))
                                {
                                    TrFuncs.btnOk(strMsg);
                                    rdr2.Close(); rdr1.Close(); sr_myung.Close(); sr_sangbyung.Close(); sr_jinchiry.Close(); sr_chubang.Close(); if (sr_trs != null) sr_trs.Close(); this.DTS_File_Close(3);
                                    return 15;
                                }
                            }
                        }
                    }
                }

                // Sets mGasanAmt on every cZJinList entry gathered so far. Entries with cJH "2"
                // get mAmount raised by cZMyung.nGasanyul percent, and all others copy mAmount.
                // For example, mAmount 1000 with nGasanyul 20 gives 1000 × 1.2 = 1200 before
                // RoundUp. This runs after the .3 lines and before the .4 lines.
                for (int k = 0; k < cSL.cZJinList.Count; k++)
                {
                    if (cSL.cZJinList[k].cJH == "2")
                    {
                        cSL.cZJinList[k].mGasanAmt = TrFuncs.RoundUp(cSL.cZJinList[k].mAmount * (1 + cZMyung.nGasanyul * 0.01), 3);
                    }
                    else
                    {
                        cSL.cZJinList[k].mGasanAmt = cSL.cZJinList[k].mAmount;
                    }

                }

                //진료(060버전은 없지만..)
                if (sr_chubang.Peek() > -1)
                {
                    // The .4 lines go through jinDelegate with the same look-ahead. From 068 on,
                    // each consumed line is matched against the next TRS record of kind "D" while
                    // the TRS file has lines.
                    while (sr_chubang.Peek() > -1)
                    {
                        if (data_special_flag) str_Special_Line = sr_chubang.ReadLine();

                        // A line that is empty after trimming ends the .4 reading for this
                        // statement. Its flag is still true, so the next pass reads past the blank
                        // line instead of holding it.
                        if (str_Special_Line.Trim() == "")
                            break;
                        if (!jinDelegate(str_Special_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_special_flag))
                        {
                            sr_myung.Close();
                            sr_sangbyung.Close();
                            sr_jinchiry.Close();
                            sr_chubang.Close();

                            if (sr_trs != null) sr_trs.Close();
                            if (rdr2 != null) rdr2.Close();
                            this.DTS_File_Close(3);

                            return 3;
                        }

                        if (data_special_flag == false) break;

                        if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0 && rdr2 != null)
                        {
                            if (rdr2.Peek() > -1)
                            {
                                if (TrFuncs.StrNCmp(clsTRS.sVer, "T04", 3) >= 0)
                                {
                                    if (!clsTRS.Read_Line_2(ref rdr2, cSL, str_Special_Line, "D", ref strMsg))
                                    {
                                        TrFuncs.btnOk(strMsg);
                                        rdr2.Close(); rdr1.Close(); sr_myung.Close(); sr_sangbyung.Close(); sr_jinchiry.Close(); sr_chubang.Close(); if (sr_trs != null) sr_trs.Close(); this.DTS_File_Close(3);
                                        return 15;
                                    }
                                }
                                else if (!clsTRS.Read_Line(ref rdr2, cSL, str_Special_Line, "D", ref strMsg))
                                {
                                    TrFuncs.btnOk(strMsg);
                                    rdr2.Close(); rdr1.Close(); sr_myung.Close(); sr_sangbyung.Close(); sr_jinchiry.Close(); sr_chubang.Close(); if (sr_trs != null) sr_trs.Close(); this.DTS_File_Close(3);
                                    return 15;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // End-of-file handling for a held .4 line uses the same position-11 match
                    // against cIlyun, and the TRS "D" read happens only if the flag is true after
                    // the parser call.
                    if (data_special_flag == false)
                    {
                        if (TrFuncs.MidX(str_Special_Line, 11, 5) == cSL.cZMyungList[0].cIlyun)
                        {
                            if (!jinDelegate(str_Special_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_special_flag))
                            {
                                sr_myung.Close();
                                sr_sangbyung.Close();
                                sr_jinchiry.Close();
                                sr_chubang.Close();

                                if (sr_trs != null) sr_trs.Close();
                                if (rdr2 != null) rdr2.Close();
                                this.DTS_File_Close(3);

                                return 3;
                            }
                        }
                        if (data_special_flag && TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0 && rdr2 != null)
                        {
                            if (rdr2.Peek() > -1)
                            {

                                if (TrFuncs.StrNCmp(clsTRS.sVer, "T04", 3) >= 0)
                                {
                                    if (!clsTRS.Read_Line_2(ref rdr2, cSL, str_Special_Line, "D", ref strMsg))
                                    {
                                        TrFuncs.btnOk(strMsg);
                                        rdr2.Close(); rdr1.Close(); sr_myung.Close(); sr_sangbyung.Close(); sr_jinchiry.Close(); sr_chubang.Close(); if (sr_trs != null) sr_trs.Close(); this.DTS_File_Close(3);
                                        return 15;
                                    }
                                }
                                else if (!clsTRS.Read_Line(ref rdr2, cSL, str_Special_Line, "D", ref strMsg))
                                {
                                    TrFuncs.btnOk(strMsg);
                                    rdr2.Close(); rdr1.Close(); sr_myung.Close(); sr_sangbyung.Close(); sr_jinchiry.Close(); sr_chubang.Close(); if (sr_trs != null) sr_trs.Close(); this.DTS_File_Close(3);
                                    return 15;
                                }
                            }
                        }
                    }
                }

                // From 068 on, the .5 file read through sr_trs is drained per statement with
                // setMyungStd060JungsinSpecial, using str_Trs_Line and data_trs_flag as its
                // look-ahead. These lines are not matched against TRS records.
                if (TrFuncs.StrNCmp(cver, "068", 3) >= 0) //068이상 부터 추가 
                {
                    if (sr_trs.Peek() > -1)
                    {
                        while (sr_trs.Peek() > -1)
                        {
                            if (data_trs_flag) str_Trs_Line = sr_trs.ReadLine();

                            if (!setMyungStd060JungsinSpecial(str_Trs_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_trs_flag))
                            {
                                sr_myung.Close();
                                sr_sangbyung.Close();
                                sr_jinchiry.Close();
                                sr_chubang.Close();
                                if (sr_trs != null) sr_trs.Close();
                                if (rdr2 != null) rdr2.Close();
                                this.DTS_File_Close(3);

                                return 3;
                            }

                            if (data_trs_flag == false) break;
                        }
                    }
                    else
                    {
                        // A held .5 line left after the file ends is processed only when its
                        // characters 11 to 15 equal the current cIlyun.
                        if (data_trs_flag == false)
                        {
                            if (TrFuncs.MidX(str_Trs_Line, 11, 5) == cSL.cZMyungList[0].cIlyun)
                            {
                                if (!setMyungStd060JungsinSpecial(str_Trs_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_trs_flag))
                                {
                                    sr_myung.Close();
                                    sr_sangbyung.Close();
                                    sr_jinchiry.Close();
                                    sr_chubang.Close();
                                    if (sr_trs != null) sr_trs.Close();
                                    if (rdr2 != null) rdr2.Close();
                                    this.DTS_File_Close(3);

                                    return 3;
                                }
                            }
                        }
                    }
                }


                // After all detail files, the progress text shows the statements loaded so far
                // against nGunsu, for example "4/10".
                if (onProgressChange != null)
                {
                    onProgressChange(progCount, "총라인수 : " + rowCount, loadGunsu + "/" + cSL.cZChung.nGunsu, rowCount, false, false, true, false);
                }

                // The layout check runs on the filled cSL before the statement is inserted.
                // cSL.Clear runs after the insert, so the next pass begins from a cleared layout.
                ci.SamFileCheckChungGu_Read(cSL, clsPBT);
                this.InsertSAMFiletoDB(cSL);
                cSL.Clear();
            }//while-get ptninfo and runing

            // After the last statement, the readers close, cSL is disposed and DTS is closed
            // before cSamLoadV060_dataJubsu and InsertDB(3, true, false) run. Code 10 means the
            // whole set was loaded.
            sr_myung.Close();
            sr_sangbyung.Close();
            sr_jinchiry.Close();
            sr_chubang.Close();
            if (sr_trs != null) sr_trs.Close();
            if (rdr2 != null) rdr2.Close();
            cSL.Dispose();
            this.DTS_File_Close(3);

            this.cSamLoadV060_dataJubsu(this, cSL);
            this.InsertDB(3, true, false);

            return 10;  // 완료

        }


        /// <summary>
        /// SAM v06x 단일로딩(한방)
        /// </summary>
        /// <returns>로딩 결과(0 = 청구서 로딩 실패, 3 = 명세서 로딩 실패, 10 = 로딩 완료, 11~14 = 파일 없음(10 + 파일번호), 11 = 청구번호 불일치, 15 = TRS 로딩 실패)</returns>
        public int loadStdSamFileHanbang_Only(string sPathName, clsLayout cSL, clsLoadBase clsPBT)
        {
            // Follows the same flow and return codes as loadStdSamFileJungsin_Only, but with one
            // fixed parser set, no version switch and no layout check. Only files .1 to .4 are
            // required, and the TRS file is .5 when present.
            int progCount, loadGunsu = 0;
            int rowCount = 0;
            int i;

            string temp, cver, temp2, filename;
            string strMsg = "";

            StreamReader sr_myung, sr_sangbyung, sr_jinchiry, sr_chubang;
            string str_filename_myung, str_filename_sangbyung, str_filename_jinchiry, str_filename_chubang;

            StreamReader rdr2 = null;
            clsSamLoadTRS clsTRS = null;
            string str_filename_trs = string.Empty;
            DataTable dtHospInfo = null;

            string str_Sangbyung_Line = "";
            string str_Jinryo_Line = "";
            string str_Special_Line = "";

            bool data_sangbyung_flag = true;
            bool data_jinryo_flag = true;
            bool data_special_flag = true;

            cDts.cYkiho = cYkiho;
            cDts.ProgressChange += new progress_delegate(cDts_ProgressChange);
            cDts.DTSFileName = DTSFileName;
 
            filename = sPathName;
            // The first stem drops four characters and is used with the K020 names when the path
            // ends in H010. Otherwise the stem drops five characters and the KS20 names are built.
            // For a stem S, the names run from S + "K020.1" to S + "K020.5".
            temp2 = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName)-4);

            if (string.Compare(TrFuncs.RMidX(sPathName, 1, 4), "H010", true) == 0)
            {
                str_filename_myung = temp2 + "K020.1";
                str_filename_sangbyung = temp2 + "K020.2";
                str_filename_jinchiry = temp2 + "K020.3";
                str_filename_chubang = temp2 + "K020.4";
                str_filename_trs = temp2 + "K020.5";
            }
            else
            {
                temp2 = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 5);
                str_filename_myung = temp2 + "KS20.1";
                str_filename_sangbyung = temp2 + "KS20.2";
                str_filename_jinchiry = temp2 + "KS20.3";
                str_filename_chubang = temp2 + "KS20.4";
                str_filename_trs = temp2 + "KS20.5";
            }

            // A missing .1 to .4 returns 10 + n, from 11 to 14, before the claim file is opened.
            // The .5 file is never required.
            for (i = 1; i < 5; i++)
            {
                if (string.Compare(TrFuncs.RMidX(sPathName, 1, 4), "H010", true) == 0)
                {
                    if (!System.IO.File.Exists(temp2 + "K020." + i)) return 10 + i;
                }
                else
                {
                    if (!System.IO.File.Exists(temp2 + "KS20." + i)) return 10 + i;
                }
            }

            // The version is the first three characters of the claim file's first line, and it
            // seeds clsTRS.sVer before the TRS header replaces it.
            StreamReader rdr1 = new StreamReader(filename, System.Text.Encoding.Default);
            rdr1.BaseStream.Seek(0, SeekOrigin.Begin);
            temp = rdr1.ReadLine();
            cver = TrFuncs.MidX(temp, 1, 3);


            // The TRS reader is opened before setChung, but its header is checked only after
            // setChung, because the comparison needs the claim number that setChung stores.
            if (System.IO.File.Exists(str_filename_trs))
            {
                rdr2 = new StreamReader(str_filename_trs, System.Text.Encoding.Default);
                clsTRS = new clsSamLoadTRS();
                clsTRS.sVer = cver;
            }

            if (!this.setChung(temp, "0", cver, cSL))
            {
                rdr1.Close();
                return 0;
            }
            rdr1.Close();


            // The header formats match the other loader: at T04 and above, pipe field 1 is
            // compared, and older headers compare the ten characters from position 4. A mismatch
            // or a pipe header with fewer than four fields returns 11. cChasu is not taken from
            // the header here.
            if (rdr2 != null)
            {
                temp = rdr2.ReadLine();

                clsTRS.sVer = TrFuncs.MidX(temp, 1, 3);
                if (TrFuncs.StrNCmp(clsTRS.sVer, "T04", 3) >= 0)
                {
                    String[] str1 = temp.Split('|');

                    if (str1.Length < 4)
                    {
                        return 11;
                    }
                    if (cSL.cZChung.cChungnum != str1[1])
                    {
                        return 11;
                    }
                }

                else if (cSL.cZChung.cChungnum != TrFuncs.MidX(temp, 4, 10))
                {
                    return 11;
                }
            }

            // The four required detail files are opened only after the claim and TRS headers pass.
            sr_myung = new StreamReader(str_filename_myung, System.Text.Encoding.Default);
            sr_myung.BaseStream.Seek(0, SeekOrigin.Begin);

            sr_sangbyung = new StreamReader(str_filename_sangbyung, System.Text.Encoding.Default);
            sr_sangbyung.BaseStream.Seek(0, SeekOrigin.Begin);

            sr_jinchiry = new StreamReader(str_filename_jinchiry, System.Text.Encoding.Default);
            sr_jinchiry.BaseStream.Seek(0, SeekOrigin.Begin);

            sr_chubang = new StreamReader(str_filename_chubang, System.Text.Encoding.Default);
            sr_chubang.BaseStream.Seek(0, SeekOrigin.Begin);


            secAria = new TankSecurity.TankARIA(cYkiho, System.Text.Encoding.UTF8);

            secCryp = new TankSecurity.MDCrypto();

            // Every exit after this point that returns 3, 15 or 10 calls DTS_File_Close with the
            // same argument, 2.
            this.DTS_File_Open(2);


            // The claim header is written once, before any statement is inserted.
            this.InsertSAMFiletoDB_Chung(cSL);

            rowCount = progCount = 0;

            if (onProgressChange != null)
            {
                rowCount = TrFuncs.GetFileMaxLine(str_filename_myung);
                onProgressChange(progCount, "총라인수 : " + rowCount, String.Empty, rowCount, true, true, true, true);
            }

            // Hospital rates are loaded as in the other loader, with one onHpInfo prompt and a
            // reload when any of the three rates is zero.
            HospInfoSet(cSL, clsPBT, ref dtHospInfo);

            if (onHpInfo != null)
            {
                if (cSL.cZChung.hosp_gasan == 0 || cSL.cZChung.hosp_bonin == 0 || cSL.cZChung.hosp_gasan_gong == 0)
                {
                    onHpInfo();
                    HospInfoSet(cSL, clsPBT, ref dtHospInfo);
                }
            }

            // hosp_level is cJong minus one, stored as text. A cJong of "3" gives "2".
            cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1).ToString();

            // One pass per line of the .1 file: parse the statement, feed TRS, drain .2, .3 and .4
            // for this statement, then insert and clear.
            while (sr_myung.Peek() > -1)
            {
                loadGunsu = loadGunsu + 1;

                temp = sr_myung.ReadLine();

                if (onProgressChange != null)
                {
                    onProgressChange(++progCount, "총라인수 : " + rowCount, String.Empty, rowCount, true, false, false, false);
                }

                // cSL is cleared before the statement is parsed as well as after its insert.
                cSL.Clear();

                if (!this.setMyungStd060HanbangIlban(temp, cSL))
                {
                    sr_myung.Close();
                    sr_sangbyung.Close();
                    sr_jinchiry.Close();
                    sr_chubang.Close();
                    if (rdr2 != null) rdr2.Close();

                    this.DTS_File_Close(2);

                    return 3;
                }

                // The TRS stream advances once per statement with kind "A". On failure, strMsg is
                // passed to TrFuncs.btnOk, the readers and DTS are closed, and the load returns
                // 15.
                if (rdr2 != null)
                {
                    if (TrFuncs.StrNCmp(clsTRS.sVer, "T04", 3) >= 0)
                    {
                        if (!clsTRS.Read_Line_2(ref rdr2, cSL, temp, "A", ref strMsg))
                        {
                            TrFuncs.btnOk(strMsg);
                            rdr2.Close();
                            sr_myung.Close();
                            sr_sangbyung.Close();
                            sr_jinchiry.Close();
                            sr_chubang.Close();
                            this.DTS_File_Close(2);
                            return 15;
                        }
                    }
                    else if (!clsTRS.Read_Line(ref rdr2, cSL, temp, "A", ref strMsg))
                    {
                        TrFuncs.btnOk(strMsg);
                        rdr2.Close();
                        sr_myung.Close();
                        sr_sangbyung.Close();
                        sr_jinchiry.Close();
                        sr_chubang.Close();
                        this.DTS_File_Close(2);
                        return 15;
                    }
                }

                //상병 (있으면 돌림)
                if (sr_sangbyung.Peek() > -1)
                {
                    // The .2 lines go through setMyungStdHanbangSangbyung with the look-ahead
                    // buffer. A cleared flag holds the line for a later statement.
                    while (sr_sangbyung.Peek() > -1)
                    {
                        if (data_sangbyung_flag)  str_Sangbyung_Line = sr_sangbyung.ReadLine();

                        if (!this.setMyungStdHanbangSangbyung(str_Sangbyung_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_sangbyung_flag))
                        {
                            sr_myung.Close();
                            sr_sangbyung.Close();
                            sr_jinchiry.Close();
                            sr_chubang.Close();
                            if (rdr2 != null) rdr2.Close();

                            this.DTS_File_Close(2);

                            return 3;
                        }

                        if (data_sangbyung_flag == false) break;
                    }
                }
                else
                {
                    // Once .2 is exhausted, a held line is passed on without comparing its
                    // characters 11 to 15 to cIlyun.
                    if (data_sangbyung_flag == false)
                    {
                        if (!this.setMyungStdHanbangSangbyung(str_Sangbyung_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_sangbyung_flag))
                        {
                            sr_myung.Close();
                            sr_sangbyung.Close();
                            sr_jinchiry.Close();
                            sr_chubang.Close();
                            if (rdr2 != null) rdr2.Close();

                            this.DTS_File_Close(2);

                            return 3;
                        }
                    }
                }



                //진료
                if (sr_jinchiry.Peek() > -1)
                {
                    // The .3 lines go through setMyungStdHanbangJinryo. Each consumed line is
                    // matched against the next TRS record of kind "C" whenever rdr2 exists, with
                    // no version or Peek check.
                    while (sr_jinchiry.Peek() > -1)
                    {
                        if (data_jinryo_flag) str_Jinryo_Line = sr_jinchiry.ReadLine();

                        if (!this.setMyungStdHanbangJinryo(str_Jinryo_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_jinryo_flag))
                        {

                            sr_myung.Close();
                            sr_sangbyung.Close();
                            sr_jinchiry.Close();
                            sr_chubang.Close();
                            if (rdr2 != null) rdr2.Close();

                            this.DTS_File_Close(2);

                            return 3;
                        }

                        // mGasanAmt is recomputed over the whole cZJinList after every parser
                        // call, before the break check. Entries with cJH "2" get mAmount × (1 +
                        // nGasanyul/100), and all others copy mAmount.
                        for (int k = 0; k < cSL.cZJinList.Count; k++)
                        {
                            if (cSL.cZJinList[k].cJH == "2")
                            {
                                cSL.cZJinList[k].mGasanAmt = TrFuncs.RoundUp(cSL.cZJinList[k].mAmount * (1 + cZMyung.nGasanyul * 0.01), 3);
                            }
                            else
                            {
                                cSL.cZJinList[k].mGasanAmt = cSL.cZJinList[k].mAmount;
                            }

                        }

                        if (data_jinryo_flag == false) break;

                        if (rdr2 != null)
                        {
                            if (TrFuncs.StrNCmp(clsTRS.sVer, "T04", 3) >= 0)
                            {
                                if (!clsTRS.Read_Line_2(ref rdr2, cSL, str_Jinryo_Line, "C", ref strMsg))
                                {
                                    TrFuncs.btnOk(strMsg);
                                    rdr2.Close();
                                    sr_myung.Close();
                                    sr_sangbyung.Close();
                                    sr_jinchiry.Close();
                                    sr_chubang.Close();
                                    this.DTS_File_Close(2);
                                    return 15;
                                }
                            }
                            else if (!clsTRS.Read_Line(ref rdr2, cSL, str_Jinryo_Line, "C", ref strMsg))
                            {
                                TrFuncs.btnOk(strMsg);
                                rdr2.Close();
                                sr_myung.Close();
                                sr_sangbyung.Close();
                                sr_jinchiry.Close();
                                sr_chubang.Close();
                                this.DTS_File_Close(2);
                                return 15;
                            }
                        }
                    }
                }
                else
                {
                    // A held .3 line is processed once .3 is exhausted, without the cIlyun
                    // comparison. The TRS "C" read then happens only if the flag is true after the
                    // parser call.
                    if (data_jinryo_flag == false)
                    {
                        if (!this.setMyungStdHanbangJinryo(str_Jinryo_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_jinryo_flag))
                        {
                            sr_myung.Close();
                            sr_sangbyung.Close();
                            sr_jinchiry.Close();
                            sr_chubang.Close();
                            if (rdr2 != null) rdr2.Close();

                            this.DTS_File_Close(2);

                            return 3;
                        }
                        if (data_jinryo_flag && (rdr2 != null))
                        {
                            if (TrFuncs.StrNCmp(clsTRS.sVer, "T04", 3) >= 0)
                            {
                                if (!clsTRS.Read_Line_2(ref rdr2, cSL, str_Jinryo_Line, "C", ref strMsg))
                                {
                                    TrFuncs.btnOk(strMsg);
                                    rdr2.Close();
                                    sr_myung.Close();
                                    sr_sangbyung.Close();
                                    sr_jinchiry.Close();
                                    sr_chubang.Close();
                                    this.DTS_File_Close(2);
                                    return 15;
                                }
                            }
                            else if (!clsTRS.Read_Line(ref rdr2, cSL, str_Jinryo_Line, "C", ref strMsg))
                            {
                                TrFuncs.btnOk(strMsg);
                                rdr2.Close();
                                sr_myung.Close();
                                sr_sangbyung.Close();
                                sr_jinchiry.Close();
                                sr_chubang.Close();
                                this.DTS_File_Close(2);
                                return 15;
                            }
                        }
                    }
                }

                //진료(있으면 돌림)
                if (sr_chubang.Peek() > -1)
                {
                    // The .4 lines go through setMyungStd060HanbangSpecial with the same
                    // look-ahead. There is no TRS matching here and no stop on blank lines.
                    while (sr_chubang.Peek() > -1)
                    {
                        if (data_special_flag) str_Special_Line = sr_chubang.ReadLine();

                        if (!this.setMyungStd060HanbangSpecial(str_Special_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_special_flag))
                        {
                            sr_myung.Close();
                            sr_sangbyung.Close();
                            sr_jinchiry.Close();
                            sr_chubang.Close();
                            if (rdr2 != null) rdr2.Close();
                            this.DTS_File_Close(2);

                            return 3;
                        }

                        if (data_special_flag == false) break;
                    }
                }
                else
                {
                    // A held .4 line is processed once .4 is exhausted, without the cIlyun
                    // comparison.
                    if (data_special_flag == false)
                    {
                        if (!this.setMyungStd060HanbangSpecial(str_Special_Line, cSL, cSL.cZMyungList[0].cIlyun, ref data_special_flag))
                        {
                            sr_myung.Close();
                            sr_sangbyung.Close();
                            sr_jinchiry.Close();
                            sr_chubang.Close();
                            if (rdr2 != null) rdr2.Close();
                            this.DTS_File_Close(2);

                            return 3;
                        }
                    }
                }

                // Progress shows the statements loaded so far against nGunsu.
                if (onProgressChange != null)
                {
                    onProgressChange(progCount, "총라인수 : " + rowCount, loadGunsu + "/" + cSL.cZChung.nGunsu, rowCount, false, false, true, false);
                }

                // Each statement is inserted with no layout check, then cSL is cleared for the
                // next pass.
                this.InsertSAMFiletoDB(cSL);

                cSL.Clear();
            }
            // After the last statement, cSL is disposed and DTS is closed before
            // cSamLoadV060_dataJubsu runs. InsertDB(2, true, false) is skipped when
            // TrPublic.loginInfo.iUseGubun is 2.
            cSL.Dispose();

            this.DTS_File_Close(2);

            this.cSamLoadV060_dataJubsu(this, cSL);


            if (TrPublic.loginInfo.iUseGubun != 2)
            {
                this.InsertDB(2, true, false);
            }
            
            // The detail readers and the TRS reader are closed only after the final database
            // steps, just before code 10 is returned.
            sr_myung.Close();
            sr_sangbyung.Close();
            sr_jinchiry.Close();
            sr_chubang.Close();

            if (rdr2 != null) rdr2.Close();
            return 10;  // 완료
        }
        #endregion
    }
}
