/*
 * Loads a claim SAM text file into the clsLayout buffers, then checks and stores each patient
 * block, in two variants: a standard loader and a Jabo loader that adds rule flags read from the
 * registry, a single-patient partial check and, in mode 7, a byte-offset index. Both parse the
 * header line through setChung first. Next they read an optional sibling .TRS file, whose first
 * line must carry the same claim number, and then stream the detail lines. When IsChangedSerial
 * reports a new serial, the previous patient is checked by clsBizCheckLayout and stored before the
 * new line is mapped; the last patient is flushed after the loop. TrPublic.loginInfo.iUseGubun
 * picks the outputs: DTS files, per-patient SQLite source files with an IDX file, or IDX and MSG
 * files.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Collections.Specialized;

using Microsoft.Win32;





using BizLoadBase;
using Torvero;

namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {
        #region 2006.3월 기준 신규 SAM파일
        /// <summary>
        /// Loads one standard claim file and returns a status. It returns 0 if setChung rejects the
        /// header, 11 if the first TRS line does not match the claim, 3 if a detail line cannot be
        /// mapped and 15 if TRS pairing fails. It returns 7 if any patient insert or SQLite bulk
        /// insert fails, and otherwise 10. cSL holds the header and, in turn, each patient; clsPBT
        /// is passed on to the hospital lookup and the layout checker.
        /// </summary>
        public int loadStdSamFile_Only(string sFileName, clsLayout cSL, clsLoadBase clsPBT)
        {
            string sErrMsg = string.Empty;
            string temp, sMyung, sBufTRS = string.Empty;
            string sTRS_First = string.Empty;
            // sCurrSeri holds the serial of the patient being read; it starts as a run of
            // asterisks, and IsChangedSerial updates it by reference on every line.
            string sCurrSeri = "*****", sCurrSeriNumberic;
            string sCata = string.Empty;

            // nCheckSeri is never assigned in this method, so it stays 0 and every partial-check
            // condition below reduces to true.
            int nCheckSeri = 0;
            // nRet starts at the success code 10 and drops to 7 once any patient insert returns
            // nonzero; later successful inserts never raise it again.
            int nPos2 = 0, nRet = 10;
            int iBufTRS;
            int nProgress = 0, nTotal = 0;

            string[] sSplit;
            System.Data.DataTable dt_hosp = null;

            StreamWriter IdxFile = null;
            StreamReader sr_TRS = null;

            clsSamLoadTRS claimTRS = null;

            StringCollection SC = new StringCollection();
            // cDts is class state shared with the DTS helpers; its progress events go to
            // cDts_ProgressChange and its target file name starts at DTSFileName, which mode 2
            // changes for each output file.
            cDts.cYkiho = cYkiho;
            cDts.ProgressChange += new progress_delegate(cDts_ProgressChange);
            cDts.DTSFileName = this.DTSFileName;

            if (onProgressChange != null)
                nTotal = TrFuncs.GetFileMaxLine(sFileName);

            // The SAM file is read with the system default code page; its first line is the claim
            // header and every later line is a detail line.
            StreamReader sr = new StreamReader(sFileName, System.Text.Encoding.Default);
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            
            string sBuf = sr.ReadLine();
            sMyung = "0";

            // temp keeps the first three header characters, which are passed to setChung and
            // setMyungStd060 and seed claimTRS.sVer.
            temp = TrFuncs.MidX(sBuf, 1, 3);

            // The TRS file is the SAM path with its extension replaced, so C:\a\B123.SAM pairs
            // with C:\a\B123.TRS. Without it claimTRS stays null and every TRS step below is
            // skipped.
            if (File.Exists(TrFuncs.RCutX(sFileName, Path.GetExtension(sFileName).Length) + ".TRS"))
            {
                sTRS_First = TrFuncs.RCutX(sFileName, Path.GetExtension(sFileName).Length) + ".TRS";
                sr_TRS = new StreamReader(sTRS_First, System.Text.Encoding.Default);
                claimTRS = new clsSamLoadTRS();
                claimTRS.sVer = temp;
            }

            // If the header is rejected, nothing has been written yet and 0 is returned.
            if (!setChung(sBuf, sMyung, temp, cSL))
            {
                sr.Close();
                return 0;
            }

            if (onProgressChange != null)
                onProgressChange(nProgress, "점검중입니다. [청구건수 : " + cSL.cZChung.nGunsu + "]     [전체 줄수 : " + nTotal + "]",
                    string.Empty, nTotal, true, true, true, true);

            // TRS 저장
            if (claimTRS != null)
            {
                // Only the first TRS line is read here. When its first three characters compare at
                // or above T04 (for example T05), it is split on pipes: field 1 must equal the
                // header's claim number and field 3 becomes cChasu. Below T04 (for example T03),
                // it is fixed width: characters 4 to 13 must equal the claim number and character
                // 15 becomes cChasu.
                if (sr_TRS.Peek() > -1)
                {
                    sCata = sr_TRS.ReadLine();
                    claimTRS.sVer = TrFuncs.MidX(sCata, 1, 3);

                    if (TrFuncs.StrNCmp(claimTRS.sVer, "T04", 3) >= 0)
                    {
                        sSplit = sCata.Split("|".ToCharArray());

                        // Fewer than four fields, or a claim number that differs from the
                        // header's, ends the load with 11.
                        if (sSplit.Length < 4)
                            return 11;

                        if (cSL.cZChung.cChungnum != sSplit[1])
                            return 11;

                        cSL.cZChung.cChasu = sSplit[3];
                    }
                    else
                    {
                        if (cSL.cZChung.cChungnum != TrFuncs.MidX(sCata, 4, 10))
                            return 11;

                        cSL.cZChung.cChasu = TrFuncs.MidX(sCata, 15, 1);
                    }
                }

            }

            // Mode 2 writes one IDX line per patient to a file under DTSFileName named by the
            // claim number, replacing any earlier file.
            if (TrPublic.loginInfo.iUseGubun == 2)
            {
                IdxFile = new StreamWriter(DTSFileName + "\\" + cSL.cZChung.cChungnum + ".IDX", false, Encoding.Default);
            }


            if (onProgressChange != null)
                onProgressChange(nProgress, " 점검중입니다. [청구건수 : " + cSL.cZChung.nGunsu + "]   [전체 줄수 : " + nTotal + "])",
                    string.Empty, nTotal, false, true, false, false);

            // cZMyung is a fresh instance whose nGasanyul the add-on calculation below reads;
            // secAria is keyed on cYkiho and encrypts the IDX fields.
            cZMyung = new clsZMyung();
            bool blSerial = false;
            secAria = new TankSecurity.TankARIA(this.cYkiho, Encoding.UTF8);
            secCryp = new TankSecurity.MDCrypto();

            // Outside mode 2, one DTS output is opened for the whole load; in mode 2 outputs are
            // opened and closed per file instead.
            if (TrPublic.loginInfo.iUseGubun != 2)
                DTS_File_Open(cSL.cZChung.nGubun);


            Torvero.BizCheckLayout.clsBizCheckLayout chkLayOut = new Torvero.BizCheckLayout.clsBizCheckLayout(TrPublic.loginInfo);
            chkLayOut.DTSFileName = this.DTSFileName;
            chkLayOut.strYkiho = this.cYkiho;
            // The layout checker gets the DTS folder and cYkiho, and loads its tables from clsPBT
            // before any patient is checked.
            chkLayOut.InitTables(clsPBT);

            if (TrPublic.loginInfo.iUseGubun == 2)
            {
                // In mode 2 the header row goes to its own file, sFileName_Chung in the claim SAM
                // folder, which is closed with flag 0 before any patient file is created.
                cDts.DTSFileName = string.Format("{0}\\{1}\\{2}", this.DTSFileName, clsSamLoadV060.sClaimSamPath, clsSamLoadV060.sFileName_Chung);
                DTS_File_Open(cSL.cZChung.nGubun);
            }

            InsertSAMFiletoDB_Chung(cSL);

            if (TrPublic.loginInfo.iUseGubun == 2)
                DTS_File_Close(cSL.cZChung.nGubun, 0);

            HospInfoSet(cSL, clsPBT, ref dt_hosp);

            // If any hospital add-on rate is still zero, onHpInfo is called and HospInfoSet runs again to
            // reload the rates.
            if (onHpInfo != null)
            {
                if (cSL.cZChung.hosp_gasan == 0 || cSL.cZChung.hosp_bonin == 0 || cSL.cZChung.hosp_gasan_gong == 0)
                {
                    onHpInfo();
                    HospInfoSet(cSL, clsPBT, ref dt_hosp);
                }
            }

            // hosp_level is the login's cJong minus one, so a cJong of 3 gives 2.
            cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1).ToString();

            while (sr.Peek() > -1)
            {
                sBuf = sr.ReadLine();

                // IsChangedSerial compares this line's serial with sCurrSeri. A change means the
                // previous patient in cSL is complete, so it is flushed before this line is mapped
                // into cSL.
                blSerial = IsChangedSerial(ref sCurrSeri, sBuf);

                if (blSerial)
                {
                    if (TrPublic.loginInfo.iUseGubun == 2)
                    {
                        // The patient being flushed is the last entry of cZMyungList. Its IDX line
                        // holds cIlyun, the encrypted cSujin, the encrypted cJumin and the trimmed
                        // cdGesiil, joined by pipes.
                        nPos2 = cSL.cZMyungList.Count - 1;

                        IdxFile.WriteLine(cSL.cZMyungList[nPos2].cIlyun + "|" + secAria.Encrypt(cSL.cZMyungList[nPos2].cSujin) + "|" +
                            secAria.Encrypt(cSL.cZMyungList[nPos2].cJumin) + "|" + cSL.cZMyungList[nPos2].cdGesiil.Trim());
                    }


                    //체크 개수 입력
                    if ((TrPublic.loginInfo.cUserGubun == "1" && nCheckSeri > 0 &&
                        TrFuncs.StrToInt(sCurrSeri, true) == nCheckSeri + 1) ||
                        (TrPublic.loginInfo.cUserGubun != "1" || nCheckSeri == 0))
                    {
                        // The patient is checked first, then stored. In mode 2 each patient gets
                        // its own DTS file, named by cIlyun in the claim SAM folder and closed
                        // with flag 1. A nonzero insert result sets nRet to 7, but the load
                        // continues.
                        try
                        {
                            chkLayOut.SamFileCheckChungGu_Read(cSL, clsPBT);

                            if (TrPublic.loginInfo.iUseGubun == 2)
                            {
                                cDts.DTSFileName = string.Format("{0}\\{1}\\{2}",
                                    this.DTSFileName, clsSamLoadV060.sClaimSamPath, cSL.cZMyungList[nPos2].cIlyun);

                                DTS_File_Open(cSL.cZChung.nGubun);
                                if (InsertSAMFiletoDB(cSL) != 0) nRet = 7;
                                DTS_File_Close(cSL.cZChung.nGubun, 1);
                            }
                            else
                                if (InsertSAMFiletoDB(cSL) != 0) nRet = 7;

                            // cSL is cleared after a successful store. If the check or the insert
                            // throws, the message is shown and cSL is cleared in the catch.
                            cSL.Clear();
                        }
                        catch (Exception Ex)
                        {
                            TrFuncs.btnOk(Ex.Message, "데이터 생성 중 오류");
                            cSL.Clear();
                        }
                    }

                    // After a flush the progress text shows the new serial against the header's
                    // count, for example 3/120.
                    if (onProgressChange != null)
                        onProgressChange(nProgress, string.Empty, TrFuncs.StrToInt(sCurrSeri) + "/" + cSL.cZChung.nGunsu, nTotal, false, false, true, false);
                }
                // Every detail line advances nProgress by one, so it ends at the number of lines
                // after the header.
                if (onProgressChange != null)
                    onProgressChange(++nProgress, string.Empty, TrFuncs.StrToInt(sCurrSeri) + "/" + cSL.cZChung.nGunsu, nTotal, true, false, false, false);


                #region 2005.5월 기준 신규 SAM파일 매핑         
                try
                {
                    if ((TrPublic.loginInfo.cUserGubun == "1" && nCheckSeri > 0 &&
                        TrFuncs.StrToInt(sCurrSeri, true) == nCheckSeri) ||
                        (TrPublic.loginInfo.cUserGubun != "1" || nCheckSeri == 0))
                    {
                        // A line that setMyungStd060 rejects ends the load with 3, after the open
                        // readers and outputs are closed; patients flushed before this stay
                        // stored.
                        if (!setMyungStd060(sBuf, temp, cSL))
                        {
                            if (claimTRS != null)
                            {
                                sr_TRS.Close();
                            }
                            if (TrPublic.loginInfo.iUseGubun != 2)
                                DTS_File_Close(cSL.cZChung.nGubun);
                            else
                                IdxFile.Close();

                            sr.Close();
                            return 3;
                        }

                        // After each mapped line, every entry in cZJinList is recomputed. Entries
                        // whose cJH is 2 get mAmount raised by nGasanyul percent and passed to
                        // RoundUp with 3, so 10000 at 20 gives 12000; all other entries copy
                        // mAmount.
                        for (iBufTRS = 0; iBufTRS < cSL.cZJinList.Count; iBufTRS++)
                        {
                            if (cSL.cZJinList[iBufTRS].cJH.Equals("2"))
                            {
                                cSL.cZJinList[iBufTRS].mGasanAmt = TrFuncs.RoundUp(
                                    (cSL.cZJinList[iBufTRS].mAmount * (1 + (cZMyung.nGasanyul * .01))), 3);
                            }
                            else
                                cSL.cZJinList[iBufTRS].mGasanAmt = cSL.cZJinList[iBufTRS].mAmount;
                        }
                    }
                }
                catch (Exception Ex)
                {
                    // If mapping throws, the DTS output is closed and the message shown. Outside
                    // mode 2 the load stops with 3; in mode 2 the loop goes on with the next line.
                    DTS_File_Close(cSL.cZChung.nGubun);

                    TrFuncs.btnOk(Ex.Message);

                    if (TrPublic.loginInfo.iUseGubun != 2)
                    {
                        if (claimTRS != null)
                            sr_TRS.Close();
                        sr.Close();
                        return 3;
                    }
                }
                #endregion


                // 2005.10월 기준 TRS 파일 매핑  
                if (claimTRS != null)
                {
                    // Each SAM line is paired with TRS input by the reader for the TRS version,
                    // which gets the line's character 16. On failure the reader's message in
                    // sBufTRS is shown, everything is closed and 15 is returned.
                    if (TrFuncs.StrNCmp(claimTRS.sVer, "T04", 3) >= 0)
                    {
                        if (!claimTRS.Read_Line_2(ref sr_TRS, cSL, sBuf, TrFuncs.MidX(sBuf, 16, 1), ref sBufTRS))
                        {
                            TrFuncs.btnOk(sBufTRS, "확인");
                            if (TrPublic.loginInfo.iUseGubun != 2)
                                DTS_File_Close(cSL.cZChung.nGubun);
                            else
                                IdxFile.Close();
                            sr_TRS.Close();
                            sr.Close();
                            return 15;
                        }
                    }
                    else
                    {
                        if (!claimTRS.Read_Line(ref sr_TRS, cSL, sBuf, TrFuncs.MidX(sBuf, 16, 1), ref sBufTRS))
                        {
                            TrFuncs.btnOk(sBufTRS, "확인");
                            if (TrPublic.loginInfo.iUseGubun != 2)
                                DTS_File_Close(cSL.cZChung.nGubun);
                            else
                                IdxFile.Close();
                            sr_TRS.Close();
                            sr.Close();
                            return 15;
                        }
                    }
                }
            }

            // The loop flushes only on a serial change, so the last patient's IDX line, check and
            // insert are done here.
            if (TrPublic.loginInfo.iUseGubun == 2)
            {
                nPos2 = cSL.cZMyungList.Count - 1;
                IdxFile.WriteLine(cSL.cZMyungList[nPos2].cIlyun + "|" + secAria.Encrypt(cSL.cZMyungList[nPos2].cSujin) + "|" +
                    secAria.Encrypt(cSL.cZMyungList[nPos2].cJumin) + "|" + cSL.cZMyungList[nPos2].cdGesiil.Trim());

                IdxFile.Close();
            }


            // This guard compares with nCheckSeri rather than nCheckSeri plus one, because no
            // following serial exists; with nCheckSeri at 0 it always passes.
            if ((TrPublic.loginInfo.cUserGubun == "1" && nCheckSeri > 0 &&
                TrFuncs.StrToInt(sCurrSeri, true) == nCheckSeri) ||
                (TrPublic.loginInfo.cUserGubun != "1" || nCheckSeri == 0))
            {
                try
                {
                    chkLayOut.SamFileCheckChungGu_Read(cSL, clsPBT);

                    if (TrPublic.loginInfo.iUseGubun == 2)
                    {
                        cDts.DTSFileName = string.Format("{0}\\{1}\\{2}",
                            this.DTSFileName, clsSamLoadV060.sClaimSamPath, cSL.cZMyungList[nPos2].cIlyun);

                        DTS_File_Open(cSL.cZChung.nGubun);
                        if (InsertSAMFiletoDB(cSL) != 0) nRet = 7;
                        DTS_File_Close(cSL.cZChung.nGubun, 1);
                    }
                    else
                        if (InsertSAMFiletoDB(cSL) != 0) nRet = 7;
                }
                catch (Exception Ex)
                {
                    TrFuncs.btnOk(Ex.Message, "데이터 생성 중 오류");
                }
            }

            sr.Close();
            if (claimTRS != null)
                sr_TRS.Close();

            if (TrPublic.loginInfo.iUseGubun != 2)
                DTS_File_Close(cSL.cZChung.nGubun);

            // cSamLoadV060_dataJubsu is raised with cSL only after both readers are closed.
            cSamLoadV060_dataJubsu(this, cSL);

            if (TrPublic.loginInfo.iUseGubun == 2)
            {
                // In mode 2 every file in the claim SAM folder is bulk inserted into SQLite. The
                // header file goes to MD_CGNAE; any other file goes to MD_ plus its extension
                // without the dot, so a file ending .ABC goes to MD_ABC. The first failure returns
                // 7 and skips the remaining files.
                if (Directory.Exists(DTSFileName + "\\" + clsSamLoadV060.sClaimSamPath))
                {
                    TankSQLite sqlite = new TankSQLite();
                    string tablename = string.Empty;

                    foreach (string sFile in Directory.GetFiles(DTSFileName + "\\" + clsSamLoadV060.sClaimSamPath))
                    {
                        if (sFile.Length == 0) continue;

                        if (Path.GetFileNameWithoutExtension(sFile) == clsSamLoadV060.sFileName_Chung)
                        {
                            tablename = "MD_CGNAE";
                        }
                        else
                            tablename = "MD_" + TrFuncs.MidX(Path.GetExtension(sFile), 2);

                        if (!sqlite.BInsert(tablename, sFile))
                            return 7; //db insert error
                    }
                }
            }
            else
                InsertDB(cSL.cZChung.nGubun, true, false);

            // As in loadStdSamFile, a claim whose rows could not be moved makes the load return 7.
            return nRet;
        }

        #endregion        

        #region 부도청구 주/부상 신규 SAM파일
        /// <summary>
        /// Loads one Jabo claim file with the same header, TRS and per-patient flow as
        /// loadStdSamFile_Only, and adds rule flags from the registry, a partial check of one
        /// patient and, in mode 7, an IDX file of byte offsets. It returns 0, 11, 3 or 15 on the
        /// same failures and otherwise 10; insert results are never inspected.
        /// </summary>
        public int loadStdSamFileJabo(string sFileName, clsLayout cSL, clsLoadBase clsPBT)
        {
            string sErrMsg = string.Empty;
            string sMyung, temp, sBufTRS = string.Empty;
            string sTRS_First = string.Empty;
            string sCurrSeri = "*****", sCurrSeriNumberic;
            string sCata = string.Empty;

            int nCheckSeri = 0;
            int nPos2 = 0;
            int iBufTRS;
            int nProgress = 0, nTotal = 0;
            // nNlLen is filled by GetFileMaxLine only when a progress listener is attached;
            // otherwise it stays 0.
            int nNlLen = 0;
            int n;

            // recordMemory is the byte offset where the current patient starts, cumulativeBytes is
            // the offset of the next line to count, and totalBytes is the bytes of the current
            // patient so far.
            long recordMemory = 0;
            long cumulativeBytes = 0;
            long totalBytes = 0;
            // nSub carries five rule settings from the registry into SamFileCheckChungGuJabo for
            // every patient check.
            object[] nSub = new object[5];

            string[] sSplit;

            StreamWriter IdxFile = null;
            StreamWriter recordFile = null;
            StreamReader sr_TRS = null;

            clsSamLoadTRS claimTRS = null;

            System.Data.DataTable dt_hosp = null;

            StringCollection SC = new StringCollection();

            cDts.cYkiho = cYkiho;
            cDts.ProgressChange += new progress_delegate(cDts_ProgressChange);
            cDts.DTSFileName = this.DTSFileName;

            if (onProgressChange != null)
                nTotal = TrFuncs.GetFileMaxLine(sFileName, ref nNlLen);

            StreamReader sr = new StreamReader(sFileName, System.Text.Encoding.Default);
            sr.BaseStream.Seek(0, SeekOrigin.Begin);
            string sBuf = sr.ReadLine();

            // In mode 7, byte offsets are tracked for the position index. nNlLen is added to each
            // line's length to count the line terminator, as reported by GetFileMaxLine. The
            // header's bytes set the starting offset of the first patient.
            if (TrPublic.loginInfo.iUseGubun == 7)
                recordMemory = cumulativeBytes = TrFuncs.LenX(sBuf) + nNlLen;

            sMyung = "0";

            temp = TrFuncs.MidX(sBuf, 1, 3);

            if (File.Exists(TrFuncs.RCutX(sFileName, Path.GetExtension(sFileName).Length) + ".TRS"))
            {
                sTRS_First = TrFuncs.RCutX(sFileName, Path.GetExtension(sFileName).Length) + ".TRS";
                sr_TRS = new StreamReader(sTRS_First, System.Text.Encoding.Default);
                // Unlike the standard loader, sVer is not seeded from the header here; it comes
                // only from the first TRS line.
                claimTRS = new clsSamLoadTRS();
            }

            // A rejected header returns 0 after closing both readers.
            if (!setChung(sBuf, sMyung, temp, cSL))
            {
                sr.Close();
                if (claimTRS != null)
                {
                    sr_TRS.Close();
                }
                return 0;
            }

            if (onProgressChange != null)
                onProgressChange(nProgress, "점검중입니다. [청구건수 : " + cSL.cZChung.nGunsu + "]     [전체 줄수 : " + nTotal + "]",
                    string.Empty, nTotal, true, true, true, true);

            // TRS 저장
            if (claimTRS != null)
            {
                // The same TRS header rule as the standard loader applies: the first TRS line must
                // carry the header's claim number, or 11 is returned.
                if (sr_TRS.Peek() > -1)
                {
                    sCata = sr_TRS.ReadLine();
                    claimTRS.sVer = TrFuncs.MidX(sCata, 1, 3);

                    if (TrFuncs.StrNCmp(claimTRS.sVer, "T04", 3) >= 0)
                    {
                        sSplit = sCata.Split("|".ToCharArray());

                        if (sSplit.Length < 4)
                            return 11;

                        if (cSL.cZChung.cChungnum != sSplit[1])
                            return 11;

                        cSL.cZChung.cChasu = sSplit[3];
                    }
                    else
                    {
                        if (cSL.cZChung.cChungnum != TrFuncs.MidX(sCata, 4, 10))
                            return 11;

                        cSL.cZChung.cChasu = TrFuncs.MidX(sCata, 15, 1);
                    }
                }

            }

            if (TrPublic.loginInfo.iUseGubun == 7)
            {
                // Mode 7 opens the IDX and MSG writers, both named by the claim number, replacing
                // any earlier files.
                IdxFile = new StreamWriter(this.DTSFileName + "\\" + cSL.cZChung.cChungnum + ".IDX", false, Encoding.Default);
                recordFile = new StreamWriter(this.DTSFileName + "\\" + cSL.cZChung.cChungnum + ".MSG", false, Encoding.Default);
            }

            cZMyung = new clsZMyung();
            bool blSerial = false;
            secAria = new TankSecurity.TankARIA(this.cYkiho, Encoding.UTF8);
            secCryp = new TankSecurity.MDCrypto();

            // The DTS output with code 6 is opened in every mode; each return after this point
            // closes it.
            DTS_File_Open(6);

            Torvero.BizCheckLayout.clsBizCheckLayout chkLayOut = new Torvero.BizCheckLayout.clsBizCheckLayout(TrPublic.loginInfo);
            chkLayOut.DTSFileName = this.DTSFileName;
            chkLayOut.strYkiho = this.cYkiho;
            chkLayOut.InitTables(clsPBT);
            // The header is checked by CheckChungguseoJabo before it is stored.
            chkLayOut.CheckChungguseoJabo(cSL.cZChung);

            InsertSAMFiletoDB_Chung(cSL);

            ///2010.07 보통(책임) 감액 요건확인 >부도청구 주,부상 더욱 특별함 
            for (n = 0; n < nSub.Length; n++) nSub[n] = string.Empty;
            // nSub was just filled with empty strings, so this block always runs. The settings
            // come from a subkey of HKEY_CURRENT_USER, created if missing, and each has a default
            // when its value is absent.
            if (nSub[0].ToString() == "")
            {
                RegistryKey key1 = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");

                nSub[0] = key1.GetValue("Rule_F_OK", "Register_Not_Found").ToString();
                nSub[2] = key1.GetValue("COST_MAX", "Y").ToString();
                nSub[3] = key1.GetValue("Qualification", "0").ToString();
                nSub[4] = key1.GetValue("Rule_Check_Scorecard", "N").ToString();

                if (TrPublic.loginInfo.cUserGubun == "1")     //부분 점검
                {
                    // In partial check, the one patient to load comes from CheckIlyun. A leading
                    // letter is replaced by its character code minus 55, so A gives 10 and A0012
                    // becomes 100012; a leading digit is left as it is.
                    sCata = key1.GetValue("CheckIlyun", "00000").ToString();

                    if (sCata[0] >= 'A')
                        sCata = Convert.ToInt32(sCata[0] - 55) + TrFuncs.MidX(sCata, 2, 4);

                    nCheckSeri = TrFuncs.StrToInt(sCata, true);
                }

                // For one fixed cYkiho value, Rule_Jumjuk_OK is written as N before it is read, so
                // that value always yields N.
                if (cYkiho == "11100729")
                    key1.SetValue("Rule_Jumjuk_OK", "N");

                // nSub[1] is Y only when the stored value is exactly Y; anything else, including
                // y, becomes N.
                nSub[1] = key1.GetValue("Rule_Jumjuk_OK", "Y").ToString().Equals("Y") ? "Y" : "N";

                key1.Close();
            }

            HospInfoSet(cSL, clsPBT, ref dt_hosp);

            if (onHpInfo != null)
            {
                // Only hosp_gasan is tested here before onHpInfo is asked to refresh and the rates
                // are reloaded.
                if (cSL.cZChung.hosp_gasan == 0)
                {
                    onHpInfo();
                    HospInfoSet(cSL, clsPBT, ref dt_hosp);
                }
            }

            cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1).ToString();

            while (sr.Peek() > -1)
            {
                sBuf = sr.ReadLine();

                blSerial = IsChangedSerial(ref sCurrSeri, sBuf);

                // sCata is sCurrSeri with a leading letter converted the same way as CheckIlyun,
                // so it can be compared numerically with nCheckSeri. The starting asterisks sort
                // below A and pass through unchanged.
                if (sCurrSeri[0] >= 'A')
                    sCata = Convert.ToInt32(sCurrSeri[0] - 55) + TrFuncs.MidX(sCurrSeri, 2, 4);
                else
                    sCata = sCurrSeri;

                if (blSerial)
                {
                    if (TrPublic.loginInfo.iUseGubun == 7)
                    {
                        nPos2 = cSL.cZMyungList.Count - 1;

                        // In mode 7 the IDX line also records the patient's starting byte offset
                        // and its byte length. The length excludes the final line's terminator, so
                        // nNlLen is subtracted once.
                        IdxFile.WriteLine(cSL.cZMyungList[nPos2].cIlyun + "|" + cSL.cZMyungList[nPos2].cSujin.Trim() + "|"
                            + cSL.cZMyungList[nPos2].cJumin + "|" + cSL.cZMyungList[nPos2].cChart.Trim() + "|" + recordMemory + "|" + (totalBytes - nNlLen));
                        // The next patient starts at the current line, whose bytes are not counted
                        // yet, so cumulativeBytes is its offset. For example, a 100-byte header
                        // with nNlLen 2 gives 102. Patient lines of 50 and 60 bytes then bring
                        // cumulativeBytes to 216 and totalBytes to 114, so the IDX line holds 102
                        // and 112, and the next patient starts at 216.
                        recordMemory = cumulativeBytes;
                        totalBytes = 0;
                    }

                    //체크 개수 입력
                    if ((TrPublic.loginInfo.cUserGubun == "1" && nCheckSeri > 0 &&
                        TrFuncs.StrToInt(sCata, true) == nCheckSeri + 1) ||
                        (TrPublic.loginInfo.cUserGubun != "1" || nCheckSeri == 0))
                    {
                        // In partial check, the chosen patient is flushed only when the serial
                        // after it, nCheckSeri plus one, first appears; other serial changes skip
                        // the flush. MoveSpecial runs outside the try, so an exception from it is
                        // not caught here.
                        MoveSpecial(cSL);

                        try
                        {
                            chkLayOut.SamFileCheckChungGuJabo(cSL, clsPBT, nSub, dt_hosp);

                            #region old setp                                 

                            InsertSAMFiletoDBJabo(cSL);

                            // In mode 6, or when iAllCheck is 1, the checker's errors for this
                            // patient are also written to the DTS output.
                            if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iAllCheck == 1)
                                chkLayOut.Write_Error_DTSFile(cSL, clsPBT);

                            #endregion

                            cSL.Clear();
                        }
                        catch (Exception e)
                        {
                            TrFuncs.btnOk(e.Message, "서식점검 오류");
                            cSL.Clear();
                        }
                    }

                    if (onProgressChange != null)
                        onProgressChange(nProgress, string.Empty, TrFuncs.StrToInt(sCata) + "/" + cSL.cZChung.nGunsu, nTotal, false, false, true, false);
                }

                // Bytes are counted after the flush, so a new patient's first line belongs to its
                // own block.
                if (TrPublic.loginInfo.iUseGubun == 7)
                {
                    cumulativeBytes += TrFuncs.LenX(sBuf) + nNlLen;
                    totalBytes += TrFuncs.LenX(sBuf) + nNlLen;
                }

                if (onProgressChange != null)
                    onProgressChange(++nProgress, string.Empty, TrFuncs.StrToInt(sCata) + "/" + cSL.cZChung.nGunsu, nTotal, true, false, false, false);

                #region 2005.5월 기준 신규 SAM파일 매핑         
                try
                {
                    // In partial check only the chosen patient's lines are mapped; with nCheckSeri
                    // 5, only lines of serial 5 reach setMyungStdJabo.
                    if ((TrPublic.loginInfo.cUserGubun == "1" && nCheckSeri > 0 &&
                        TrFuncs.StrToInt(sCata, true) == nCheckSeri) ||
                        (TrPublic.loginInfo.cUserGubun != "1" || nCheckSeri == 0))
                    {
                        // A rejected line returns 3 after closing the readers, the DTS output and,
                        // in mode 7, both writers.
                        if (!setMyungStdJabo(sBuf, temp, cSL))
                        {
                            if (claimTRS != null)
                            {
                                sr_TRS.Close();
                            }

                            DTS_File_Close(6);
                            sr.Close();

                            if (TrPublic.loginInfo.iUseGubun == 7)
                            {
                                recordFile.Close();
                                IdxFile.Close();
                            }

                            return 3;
                        }

                    }
                }
                catch (Exception e)
                {
                    // Unlike the standard loader, an exception while mapping ends the load with 3
                    // in every mode.
                    DTS_File_Close(6);
                    TrFuncs.btnOk(e.Message);

                    if (claimTRS != null)
                        sr_TRS.Close();
                    sr.Close();
                    if (TrPublic.loginInfo.iUseGubun == 7)
                    {
                        recordFile.Close();
                        IdxFile.Close();
                    }
                    return 3;
                }
                #endregion

                //// 2005.10월 기준 TRS 파일 매핑  
                if (claimTRS != null)
                {
                    // TRS pairing follows the same version rule as the standard loader; a failure
                    // returns 15 after closing everything opened so far.
                    if (TrFuncs.StrNCmp(claimTRS.sVer, "T04", 3) >= 0)
                    {
                        if (!claimTRS.Read_Line_2(ref sr_TRS, cSL, sBuf, TrFuncs.MidX(sBuf, 16, 1), ref sBufTRS))
                        {
                            TrFuncs.btnOk(sBufTRS, "TRS 파일 오류");
                            DTS_File_Close(6);
                            sr_TRS.Close();
                            sr.Close();
                            if (TrPublic.loginInfo.iUseGubun == 7)
                            {
                                recordFile.Close();
                                IdxFile.Close();
                            }
                            return 15;
                        }
                    }
                    else
                    {
                        if (!claimTRS.Read_Line(ref sr_TRS, cSL, sBuf, TrFuncs.MidX(sBuf, 16, 1), ref sBufTRS))
                        {
                            TrFuncs.btnOk(sBufTRS, "TRS 파일 오류");
                            DTS_File_Close(6);
                            sr_TRS.Close();
                            sr.Close();
                            if (TrPublic.loginInfo.iUseGubun == 7)
                            {
                                recordFile.Close();
                                IdxFile.Close();
                            }
                            return 15;
                        }
                    }
                }
            }

            // The last patient has no following serial, so its IDX line is written here with the
            // same offset and length rule.
            if (TrPublic.loginInfo.iUseGubun == 7)
            {
                nPos2 = cSL.cZMyungList.Count - 1;

                IdxFile.WriteLine(cSL.cZMyungList[nPos2].cIlyun + "|" + cSL.cZMyungList[nPos2].cSujin.Trim() + "|"
                    + cSL.cZMyungList[nPos2].cJumin + "|" + cSL.cZMyungList[nPos2].cChart.Trim() + "|" + recordMemory + "|" + (totalBytes - nNlLen));
                IdxFile.Close();
            }

            // The final flush compares with nCheckSeri itself, because the chosen patient may be
            // the last and no later serial follows; sCata still holds the last line's serial.
            if ((TrPublic.loginInfo.cUserGubun == "1" && nCheckSeri > 0 &&
                TrFuncs.StrToInt(sCata, true) == nCheckSeri) ||
                (TrPublic.loginInfo.cUserGubun != "1" || nCheckSeri == 0))
            {
                MoveSpecial(cSL);

                try
                {
                    chkLayOut.SamFileCheckChungGuJabo(cSL, clsPBT, nSub, dt_hosp);


                    #region old step               
                    InsertSAMFiletoDBJabo(cSL);
                    #endregion
                }
                catch (Exception e)
                {
                    TrFuncs.btnOk(e.Message, "서식점검 오류");
                }
            }
            // After all patients have been flushed, CheckKeumAek runs once on the header.
            chkLayOut.CheckKeumAek(cSL.cZChung);

            // Mode 7 writes the balance errors to an MSG file named by cChungName; other modes
            // write the checker's errors to the DTS output.
            if (TrPublic.loginInfo.iUseGubun == 7)
            {
                chkLayOut.Write_Error_Balance(cSL, clsPBT, string.Format("{0}\\{1}.MSG", this.DTSFileName, cSL.cZChung.cChungName));
                recordFile.Close();
            }

            else chkLayOut.Write_Error_DTSFile(cSL, clsPBT);//special type in error messge are wroting to dts for 부도특수

            sr.Close();

            DTS_File_Close(6);
            // cSL is disposed before the TRS reader is closed and before cSamLoadV060_dataJubsu
            // receives it.
            cSL.Dispose();            

            if (claimTRS != null)
            {
                sr_TRS.Close();
            }

            cSamLoadV060_dataJubsu(this, cSL);

            // Outside mode 2 the code 6 output is moved to the database with InsertDB; its result
            // is not checked, so reaching this point always returns 10.
            if (TrPublic.loginInfo.iUseGubun != 2)
                InsertDB(6, true, true);

            return 10;
        }
        #endregion
    }
}
