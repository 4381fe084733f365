/*
 * Loads a claim sample file in the 060 layout, checks every claim with clsBizCheckLayout, and
 * writes the claim rows to DTS text files through cDts. loadStdSamFile reads the header line, then
 * reads the detail lines grouped by serial number. When the serial changes, the finished claim in
 * cSL is checked, written and cleared. An optional TRS file next to the sample file is read in
 * step with it. DTS_File_Open must create the cDts writers (sw00 to sw06) before any Insert method
 * writes rows, and DTS_File_Close must close them before InsertDB loads the files into the
 * database.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text;
using BizLoadBase;
using BizMasterObject;
using Microsoft.Win32;
using Torvero.BizCheckLayout;
using TankSecurity;

namespace Torvero.BizSamLoad {
    public partial class clsSamLoadV060 {
		#region 04. 청구 프로그램변환 060표준 방문청구(TYPE:M)
		/// <summary>
		/// 060 표준 청구 샘파일을 읽어 점검하고 DTS 파일로 저장한다.
		/// </summary>
		/// <param name="sFileName"></param>
		/// <param name="cSL"></param>
		/// <param name="clsPBT"></param>
		/// <returns></returns>
		public int loadStdSamFile(string sFileName, clsLayout cSL, BizLoadBase.clsLoadBase clsPBT) {
			// SerialArea starts as "*****" and is replaced by IsChangedSerial with the serial of
			// each line read. pIlyun holds the readable form of that serial.
			string cMessage = string.Empty, cTRSData = string.Empty, cEncYkiho, cLine, cVer, SerialArea = "*****", pIlyun = string.Empty;
            // nRet starts at 10 and is returned on a normal finish. It becomes 7 once any claim's
            // rows fail to be written. nMaxNum first receives the line count from GetFileMaxLine
            // and is later reused as the index of the last entry in cZMyungList.
            int nNowJgCnt = 0, nMaxNum = 0, nRet = 10;
            StreamReader cPreFile = null;
            clsSamLoadTRS cTRS = null;
            int nProgress, nTotal;

			DataTable dtbHospInfo = null;
			StreamWriter strmIndex = null;

            string[] sItem;
			// The five check settings passed to every claim check. Slot 0 holds Rule_F_OK, 1 the
			// Y/N Rule_Jumjuk_OK, 2 COST_MAX, 3 Qualification and 4 Rule_Check_Scorecard, as read
			// from the registry.
			Object[] chkTemp = new Object[5];

			nProgress = nTotal = 0;

            // SAMFILE LOAD.
            cDts.cYkiho = cYkiho;
            // The handler is added on every call, so loading twice with the same cDts raises
            // cDts_ProgressChange once per call made so far.
            cDts.ProgressChange += new progress_delegate(cDts_ProgressChange);
            cDts.DTSFileName = DTSFileName;
            if (onProgressChange != null) {
                // The line count is needed only for the progress display, so it is read only when
                // a progress handler is attached.
                nTotal = TrFuncs.GetFileMaxLine(sFileName, ref nMaxNum);
            }
            StreamReader reader = new System.IO.StreamReader(sFileName, System.Text.Encoding.Default);
            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            cLine = reader.ReadLine();
            cEncYkiho = "0";
            // The first line is the claim header. Its first three characters are the layout
            // version that is passed to the header parser and the detail parser.
            cVer = TrFuncs.MidX(cLine, 1, 3);

            // The TRS companion has the same path as the sample file, with RCutX taking off as
            // many characters as the extension is long and ".TRS" added. For example, "A123.SAM"
            // pairs with "A123.TRS". cTRS is created only when that file exists.
            if (File.Exists(TrFuncs.RCutX(sFileName, Path.GetExtension(sFileName).Length) + ".TRS")) {
                cPreFile = new StreamReader(TrFuncs.RCutX(sFileName, Path.GetExtension(sFileName).Length) + ".TRS", System.Text.Encoding.Default);
                cTRS = new clsSamLoadTRS();
            }

			// A header that setChung cannot parse ends the load with 0 before any output file is
			// opened.
			if (!setChung(cLine, cEncYkiho, cVer, cSL))	{
                reader.Close();
                if (cPreFile != null) {
                    cPreFile.Close();
                }
                return 0;
			}

            if (onProgressChange != null) {
                onProgressChange(nProgress, "점검중입니다. [청구건수 : " + cSL.cZChung.nGunsu + "]     [전체 줄수 : " + nTotal + "]",
                    string.Empty, nTotal, true, true, true, true);
            }

            #region TRS 헤더 읽기
            // The TRS header must name the same claim number as the sample header. Otherwise the
            // load returns 11. It also supplies cChasu, which replaces the value set from the
            // sample header.
            if (cPreFile != null && cPreFile.Peek() > -1) {
                cTRSData = cPreFile.ReadLine();
                cTRS.sVer = TrFuncs.MidX(cTRSData, 1, 3);
                // Versions from "T04" on use a '|'-separated header: field 1 is the claim number
                // and field 3 the chasu, so at least four fields are required. Earlier versions
                // use fixed columns: 4 to 13 for the number and 15 for the chasu.
                if (TrFuncs.StrNCmp(cTRS.sVer, "T04", 3) >= 0) {
                    sItem = cTRSData.Split("|".ToCharArray());
                    if (sItem.Length < 4) {
                        return 11;
                    }
                    if (cSL.cZChung.cChungnum != sItem[1]) {
                        return 11;
                    }
                    cSL.cZChung.cChasu = sItem[3];
                } else {
                    if (cSL.cZChung.cChungnum != TrFuncs.MidX(cTRSData, 4, 10)) {
                        return 11;
                    }
                    cSL.cZChung.cChasu = TrFuncs.MidX(cTRSData, 15, 1);
                }
            }
            #endregion

            // Mode 2 (iUseGubun 2) writes one output folder per claim. It also writes an index
            // file named after the claim number, with one line per serial.
            if (TrPublic.loginInfo.iUseGubun == 2) {
                strmIndex = new StreamWriter(DTSFileName + "\\" + cSL.cZChung.cChungnum + ".IDX", false, System.Text.Encoding.Default);
            }

            if (onProgressChange != null) {
                onProgressChange(nProgress, " 점검중입니다. [청구건수 : " + cSL.cZChung.nGunsu + "]   [전체 줄수 : " + nTotal + "])",
                    string.Empty, nTotal, false, true, false, false);
            }

            cZMyung = new clsZMyung();
			
            // 점검
            bool isChanged = false;
            // The ARIA object is keyed with cYkiho and encrypts the two personal fields written to
            // each index line.
            secAria = new TankARIA(cYkiho, System.Text.Encoding.UTF8);
            secCryp = new MDCrypto();
            var biz = new clsBizCheckLayout(TrPublic.loginInfo);
            biz.DTSFileName = DTSFileName;
            biz.strYkiho = cYkiho;
            // InitTables must run before any check. It receives clsPBT, the same object later
            // passed to every check call.
            biz.InitTables(clsPBT);

            biz.CheckChungguseo(cSL.cZChung);

            // In mode 2 the claim header goes to its own file, which is opened, written and closed
            // at once (nFileNum 0 closes only sw00). In other modes the full writer set is opened
            // here and stays open until the end of the load.
            if (TrPublic.loginInfo.iUseGubun == 2) {
                cDts.DTSFileName = string.Format("{0}\\{1}\\{2}", DTSFileName, sClaimSamPath, sFileName_Chung);
                DTS_File_Open(cSL.cZChung.nGubun);
                InsertSAMFiletoDB_Chung(cSL);
                DTS_File_Close(cSL.cZChung.nGubun, 0);
            } else {
                DTS_File_Open(cSL.cZChung.nGubun);
                InsertSAMFiletoDB_Chung(cSL);
            }

            // The loop fills all five slots with empty strings, so the registry block below always
            // runs.
            for (int count = 0; count < chkTemp.Length; chkTemp[count++] = string.Empty) ;

            if (chkTemp[0].ToString() == "") {
                RegistryKey rkey = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                chkTemp[0] = rkey.GetValue("Rule_F_OK", "Register_Not_Found").ToString();
                chkTemp[2] = rkey.GetValue("COST_MAX", "Y").ToString();
                chkTemp[3] = rkey.GetValue("Qualification", "0").ToString();
                chkTemp[4] = rkey.GetValue("Rule_Check_Scorecard", "N").ToString();
                // For user type "1", CheckIlyun names one serial to load. For example, "00005"
                // gives nNowJgCnt 5, and only the lines of serial 5 are parsed and checked. A
                // value of 0 means every serial is loaded.
                if (TrPublic.loginInfo.cUserGubun == "1") {
                    pIlyun = rkey.GetValue("CheckIlyun", "00000").ToString();
                    // A letter in the first place stands for a two-digit number. 'A' is 65, and 65
                    // - 55 gives 10, so "B0023" becomes 11 joined as text with the characters MidX
                    // takes from position 2.
                    if (pIlyun[0] >= 'A') {
                        //일련번호 첫번째 숫자 꼴 보기 좋게
                        pIlyun = Convert.ToInt32(pIlyun[0]) - 55 + TrFuncs.MidX(pIlyun, 2, 4);
                    }
                    nNowJgCnt = TrFuncs.StrToInt(pIlyun, true);
                }

                chkTemp[1] = rkey.GetValue("Rule_Jumjuk_OK", "Y").ToString().Equals("Y") ? "Y" : "N";
                rkey.Close();
            }

            HospInfoSet(cSL, clsPBT, ref dtbHospInfo);
            // If any hospital rate is still 0, onHpInfo runs first and the settings are loaded again, so
            // the checks never run with zero rates.
            if (onHpInfo != null) {
                if (cSL.cZChung.hosp_gasan == 0 || cSL.cZChung.hosp_bonin == 0 || cSL.cZChung.hosp_gasan_gong == 0) {
                    onHpInfo();
                    HospInfoSet(cSL, clsPBT, ref dtbHospInfo);
                }
            }

            // The hospital level is the cJong number minus one. For example, a cJong of "3" stores
            // "2".
            cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1).ToString();

			while (reader.Peek() > -1) {
                cLine = reader.ReadLine();

                // IsChangedSerial updates SerialArea from the line and reports whether the serial
                // differs from the previous line's serial. A change means the claim collected so
                // far is complete.
                isChanged = IsChangedSerial(ref SerialArea, cLine);

                // The serial is converted the same way as CheckIlyun, so the two can be compared
                // as numbers.
                if (SerialArea[0] >= 'A') {
                    //일련번호 첫번째 숫자 꼴 보기 좋게
                    pIlyun = Convert.ToInt32(SerialArea[0]) - 55 + TrFuncs.MidX(SerialArea, 2, 4);
                } else {
                    pIlyun = SerialArea;
                }

                // 다음 일련번호 읽을 때, MyungList에 저장한다. 
                if (isChanged && (TrPublic.loginInfo.iUseGubun != 2 || cSL.cZMyungList.Count > 0)) {
                    #region 폴더 검사 030419
                    if (TrPublic.loginInfo.iUseGubun == 2) {
                        // The index line describes the claim just completed, which is the last
                        // entry added to cZMyungList. A serial change while the list is empty is
                        // skipped by the condition above.
                        nMaxNum = cSL.cZMyungList.Count - 1;
                        strmIndex.WriteLine(cSL.cZMyungList[nMaxNum].cIlyun + "|" +
                            secAria.Encrypt(cSL.cZMyungList[nMaxNum].cSujin) + "|" +
                            secAria.Encrypt(cSL.cZMyungList[nMaxNum].cJumin) + "|" +
                            cSL.cZMyungList[nMaxNum].cdGesiil.Trim());
                    }

                    // When the serial changes, SerialArea already holds the next serial. With a
                    // chosen serial n, the claim that just ended is checked when the new serial is
                    // n + 1. Operator precedence groups the && terms before the ||.
                    if (TrPublic.loginInfo.cUserGubun == "1" && nNowJgCnt > 0 && TrFuncs.StrToInt(pIlyun, true) == nNowJgCnt + 1 ||
                        TrPublic.loginInfo.cUserGubun != "1" || nNowJgCnt == 0) {
                        // MoveSpecial runs on the claim data before the check that follows.
                        MoveSpecial(cSL);

                        try {
                            // Claims with cJinType "B" go through the Wanhwa check variant, and
                            // all others through the standard check. Both receive the same
                            // settings and hospital table.
                            if (cSL.cZChung.cJinType == "B") {
                                biz.SamFileCheckChungGuWanhwa(cSL, clsPBT, chkTemp, dtbHospInfo);
                            } else {
                                biz.SamFileCheckChungGu(cSL, clsPBT, chkTemp, dtbHospInfo);
                            }

                            if (TrPublic.loginInfo.iUseGubun == 2) {
                                // In mode 2 each claim's rows go to files named after its serial.
                                // These are opened with type 1 so the five detail writers are
                                // used, and closed with nFileNum 1.
                                cDts.DTSFileName = string.Format("{0}\\{1}\\{2}", DTSFileName, sClaimSamPath, cSL.cZMyungList[nMaxNum].cIlyun);

                                DTS_File_Open(cSL.cZChung.nGubun);
                                if (InsertSAMFiletoDB(cSL) != 0) nRet = 7;
                                DTS_File_Close(cSL.cZChung.nGubun, 1);
                            } else {
                                if (InsertSAMFiletoDB(cSL) != 0) nRet = 7;
                            }

                            // With iUseGubun 6 or iAllCheck 1, the error file is written after
                            // every claim, not only at the end.
                            if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iAllCheck == 1) {
                                biz.Write_Error_DTSFile(cSL, clsPBT);
                            }
                            // The claim holder is cleared after a successful check and write, so
                            // the next serial starts empty. If an exception is shown instead, its
                            // rows are cleared in the catch as well.
                            cSL.Clear();
                        } catch (Exception e) {
                            TrFuncs.btnOk(e.Message, "서식점검 오류");
                            cSL.Clear();
                        }
                    }
                    #endregion
                    if (onProgressChange != null) {
                        // After a claim is handled, the progress shows the current serial against
                        // the claim count from the header, for example "6/120".
                        onProgressChange(nProgress, string.Empty, TrFuncs.StrToInt(pIlyun) + "/" + cSL.cZChung.nGunsu
                            , nTotal, false, false, true, false);
                    }
                }

                if (onProgressChange != null) {
                    // nProgress counts lines read, so it runs up to nTotal.
                    onProgressChange(++nProgress, string.Empty, TrFuncs.StrToInt(pIlyun) + "/" + cSL.cZChung.nGunsu
                        , nTotal, true, false, false, false);
                }

                #region 청구정보 만듬
                try {
                    // Only lines of the chosen serial are parsed when a serial is set. Lines of
                    // other serials are read but skipped.
                    if (TrPublic.loginInfo.cUserGubun == "1" && nNowJgCnt > 0 && TrFuncs.StrToInt(pIlyun, true) == nNowJgCnt ||
                        TrPublic.loginInfo.cUserGubun != "1" || nNowJgCnt == 0) {
                        // A detail line that setMyungStd060 rejects ends the load with 3. The TRS
                        // reader, the output writers or index file, and the sample reader are
                        // closed first.
                        if (!setMyungStd060(cLine, cVer, cSL)) {
                            if (cPreFile != null) {
                                cPreFile.Close();
                            }
                            #region 종결처리
                            if (TrPublic.loginInfo.iUseGubun != 2) {
                                DTS_File_Close(cSL.cZChung.nGubun);
                            } else strmIndex.Close();
                            #endregion
                            reader.Close();
                            return 3;
                        }
                    } //NowJg
                } catch (Exception e) {
                    #region 종결처리
                    if (TrPublic.loginInfo.iUseGubun != 2) {
                        DTS_File_Close(cSL.cZChung.nGubun);
                    }
                    #endregion
                    TrFuncs.btnOk(e.Message, "");
                    if (TrPublic.loginInfo.iUseGubun != 2) {
                        if (cPreFile != null) {
                            cPreFile.Close();
                        }
                        reader.Close();
                        return 3;
                    }
                }
                #endregion
                #region TRS 읽기
                if (cTRS != null) {
                    if (TrFuncs.StrNCmp(cTRS.sVer, "T04", 3) >= 0) {
                        // The TRS reader advances cPreFile alongside the claim file using the
                        // record type at column 16. A mismatch aborts the whole load with 15, and
                        // the open readers and output files are closed.
                        if (!cTRS.Read_Line_2(ref cPreFile, cSL, cLine, TrFuncs.MidX(cLine, 16, 1), ref cMessage)) {
                            TrFuncs.btnOk(cMessage, "TRS 파일 오류");
                            cPreFile.Close();
                            reader.Close();
                            #region 종결처리
                            if (TrPublic.loginInfo.iUseGubun == 2) {
                                strmIndex.Close();
                            } else {
                                DTS_File_Close(cSL.cZChung.nGubun);
                            }
                            #endregion
                            return 15;
                        }
                    } else {
                        if (!cTRS.Read_Line(ref cPreFile, cSL, cLine, TrFuncs.MidX(cLine, 16, 1), ref cMessage)) {
                            TrFuncs.btnOk(cMessage, "TRS 파일 오류");
                            cPreFile.Close();
                            reader.Close();
                            #region 종결처리
                            if (TrPublic.loginInfo.iUseGubun == 2) {
                                strmIndex.Close();
                            } else {
                                DTS_File_Close(cSL.cZChung.nGubun);
                            }
                            #endregion
                            return 15;
                        }
                    }
                }
                #endregion
            }
            #region 099. 폴더 처리(인덱스,종결, 레이아웃 체크)
            // The last claim causes no serial change, so its index line is written here, and only
            // when at least one claim was collected.
            if (TrPublic.loginInfo.iUseGubun == 2) {
                nMaxNum = cSL.cZMyungList.Count - 1;
                if (nMaxNum >= 0) {
                    strmIndex.WriteLine(cSL.cZMyungList[nMaxNum].cIlyun + "|" +
                        secAria.Encrypt(cSL.cZMyungList[nMaxNum].cSujin) + "|" +
                        secAria.Encrypt(cSL.cZMyungList[nMaxNum].cJumin) + "|" +
                        cSL.cZMyungList[nMaxNum].cdGesiil.Trim());
                }
                strmIndex.Close();
            }

            // The same serial filter as in the loop decides whether the last claim is checked.
            // With a chosen serial n, the last claim is checked only when it is serial n.
            if (TrPublic.loginInfo.cUserGubun == "1" && nNowJgCnt > 0 &&
                TrFuncs.StrToInt(pIlyun, true) == nNowJgCnt ||
                TrPublic.loginInfo.cUserGubun != "1" || nNowJgCnt == 0) {
                MoveSpecial(cSL);

                try {
                    if (cSL.cZChung.cJinType == "B") {
                        biz.SamFileCheckChungGuWanhwa(cSL, clsPBT, chkTemp, dtbHospInfo);
                    } else {
                        biz.SamFileCheckChungGu(cSL, clsPBT, chkTemp, dtbHospInfo);
                    }

                    if (TrPublic.loginInfo.iUseGubun == 2) {
                        // nMaxNum was set just above to the index of the last claim, whose serial
                        // names its output files.
                        cDts.DTSFileName = string.Format("{0}\\{1}\\{2}", DTSFileName, sClaimSamPath, cSL.cZMyungList[nMaxNum].cIlyun);

                        DTS_File_Open(cSL.cZChung.nGubun);
                        if (InsertSAMFiletoDB(cSL) != 0) nRet = 7;
                        DTS_File_Close(cSL.cZChung.nGubun, 1);

                        if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iAllCheck == 1) {
                            biz.Write_Error_DTSFile(cSL, clsPBT);
                        }
                    } else {
                        if (InsertSAMFiletoDB(cSL) != 0) nRet = 7;
                    }
                } catch (Exception e) {
                    TrFuncs.btnOk(e.Message, "서식점검 오류");
                }
            } //NowJg

            // CheckKeumAek runs once, after all claims, on the claim header.
            biz.CheckKeumAek(cSL.cZChung);

            if (TrPublic.loginInfo.iUseGubun == 2) {
                // Mode 2 writes the balance errors to a "<claim number>.MSG" file in the output
                // folder. Other modes write the error DTS file once more at the end.
                biz.Write_Error_Balance(cSL, clsPBT, string.Format("{0}\\{1}.MSG", DTSFileName, cSL.cZChung.cChungnum));
            } else {
                biz.Write_Error_DTSFile(cSL, clsPBT);
            }
            #endregion
            reader.Close();
            #region 종결처리
            // In modes other than 2, the writer set opened at the start stays open across all
            // claims and is closed only here.
            if (TrPublic.loginInfo.iUseGubun != 2) {
                DTS_File_Close(cSL.cZChung.nGubun);
            }

            if (cPreFile != null)
            {
                cPreFile.Close();
            }
            #endregion
            cSamLoadV060_dataJubsu(this, cSL);

            // Outside mode 2, the DTS files written during the load are read into the database,
            // with progress and error checking turned on.
            if (TrPublic.loginInfo.iUseGubun != 2) InsertDB(cSL.cZChung.nGubun, true, true);
            // A claim whose rows could not be moved (InsertSAMFiletoDB gives 7) is missing from the
            // stored data, so the load returns 7 and not 10.
            return nRet;
        }//void loadStdSamFile

        /// <summary>
        /// Turns the parsed claim header into a cJChung record, links it into cDts, and for nGubun
        /// 4 or 5 also links each nurse-care row. It then writes the header DTS file through
        /// CreateChungDTSFile. Returns 6 at the first failed move or link, or 0 on success.
        /// </summary>
        public int InsertSAMFiletoDB_Chung(clsLayout cSL) {
            cJChung = new clsJChung();
            // CJCHUNG INFO.
            if (!datamoveZToJChung(dbMain, cSL)) {
                return 6;
            }
            if (!cDts.ChungLink(cJChung, cSL.cZChung.nGubun)) {
                return 6;
            }

            if (cSL.cZChung.nGubun == 4 || cSL.cZChung.nGubun == 5) {
                cJGanho = new clsChungGanho();
                for (int i = 0; i < cSL.cZChungGanhoList.Count; i++) {
                    // The row index is stored in nGanhoCnt before datamoveChungGanho is called. A
                    // single cJGanho object is reused for every row.
                    nGanhoCnt = i;
                    if (!datamoveChungGanho(cJGanho, cSL)) {
                        return 6;
                    }
                    if (!cDts.ChungGanhoLinkS(cJGanho)) {
                        return 6;
                    }
                }
            }
            //119 INSERT
            cDts.CreateChungDTSFile(cSL.cZChung.nGubun);
            return 0;
        }


        /// <summary>
        /// Clears the six cDts row lists so only this claim's rows are written. setAndinsertJMyung
        /// then fills them from cSL, and CreateDTSFile writes them to the open writers. Returns 7
        /// when the rows cannot be built, or 0 on success. DTS_File_Open must have run for the same
        /// nGubun.
        /// </summary>
        public int InsertSAMFiletoDB(clsLayout cSL) {

            cDts.alJChubang.Clear();
            cDts.alJChung.Clear();
            cDts.alJJin.Clear();
            cDts.alJMyung.Clear();
            cDts.alJSang.Clear();
            cDts.alJSpecial.Clear();

            if (!setAndinsertJMyung(cSL)) {
                return 7;
            }

            //119 INSERT
            cDts.CreateDTSFile(cSL.cZChung.nGubun);

            return 0;
        }

        /// <summary>
        /// Works the same way as InsertSAMFiletoDB, but builds the rows with
        /// setAndinsertJMyungSanjae.
        /// </summary>
        public int InsertSAMFiletoDBSanjae(clsLayout cSL)
        {
            cDts.alJChubang.Clear();
            cDts.alJChung.Clear();
            cDts.alJJin.Clear();
            cDts.alJMyung.Clear();
            cDts.alJSang.Clear();
            cDts.alJSpecial.Clear();

            if (!setAndinsertJMyungSanjae(cSL)) {
                return 7;
            }

            //119 INSERT
            cDts.CreateDTSFile(cSL.cZChung.nGubun);
            return 0;
        }

        /// <summary>
        /// The DRG variant clears alDjin in place of alJChubang before setAndinsertJMyungDRG fills
        /// the lists. It then writes them as the other variants do, returning 7 on failure and 0 on
        /// success.
        /// </summary>
        public int InsertSAMFiletoDBDRG(clsLayout cSL)
        {
            cDts.alJChung.Clear();
            cDts.alJJin.Clear();
            cDts.alJMyung.Clear();
            cDts.alJSang.Clear();
            cDts.alJSpecial.Clear();
            cDts.alDjin.Clear();

            if (!setAndinsertJMyungDRG(cSL))
            {
                return 7;
            }
            //119 INSERT
            cDts.CreateDTSFile(cSL.cZChung.nGubun);
            return 0;
        }

        /// <summary>
        /// Works the same way as InsertSAMFiletoDB, but builds the rows with
        /// setAndinsertJMyungJabo.
        /// </summary>
        public int InsertSAMFiletoDBJabo(clsLayout cSL)
        {
            cDts.alJChubang.Clear();
            cDts.alJChung.Clear();
            cDts.alJJin.Clear();
            cDts.alJMyung.Clear();
            cDts.alJSang.Clear();
            cDts.alJSpecial.Clear();

            if (!setAndinsertJMyungJabo(cSL)) {
                return 7;
            }

            //119 INSERT
            cDts.CreateDTSFile(cSL.cZChung.nGubun);
            return 0;
        }

        /// <summary>
        /// For a local login, LoadDTSFile runs inside a transaction. Product "M" uses oConn, and
        /// any other product uses dbMain. The commit follows on the same connection that began the
        /// transaction.
        /// </summary>
        public void InsertDB(int iGubun, bool bIsProgress, bool bErrorChk) {
            if (TrPublic.loginInfo.blLocal) {
                if (loginInfo.strProduct == "M") {
                    oConn.BeginTrans();
                } else {
                    dbMain.BeginTrans();
                }
            }

            cDts.LoadDTSFile(iGubun, bErrorChk);

            if (TrPublic.loginInfo.blLocal) {
                if (loginInfo.strProduct == "M") {
                    oConn.CommitTrans();
                } else {
                    dbMain.CommitTrans();
                }
            }
        }
        #endregion
        #region 08. DTS Package

        /// <summary>
        /// DTS_File_Open
        /// </summary>
        /// <param name="type"></param>
        private void DTS_File_Open(int type) {
            // In mode 2 with type 1, the file name decides which writers open. The claim header
            // file (named sFileName_Chung) gets only sw00, and a serial file gets five detail
            // writers named by adding an extension.
            if (TrPublic.loginInfo.iUseGubun == 2 && type == 1) {
                if (Path.GetFileNameWithoutExtension(cDts.DTSFileName) == sFileName_Chung) {
                    cDts.sw00 = new StreamWriter(cDts.DTSFileName, true, System.Text.Encoding.Default);
                } else {
                    cDts.sw01 = new StreamWriter(cDts.DTSFileName + ".MYNAE", true, System.Text.Encoding.Default);
                    cDts.sw02 = new StreamWriter(cDts.DTSFileName + ".MSANG", true, System.Text.Encoding.Default);
                    cDts.sw03 = new StreamWriter(cDts.DTSFileName + ".JRNAE", true, System.Text.Encoding.Default);
                    cDts.sw04 = new StreamWriter(cDts.DTSFileName + ".CBNAE", true, System.Text.Encoding.Default);
                    cDts.sw05 = new StreamWriter(cDts.DTSFileName + ".SPECIAL", true, System.Text.Encoding.Default);
                }
                return;
            }

            string cPath = string.Empty;
            // The suffix picks the file set for the claim type. For example, type 3 gives
            // DTSFileName + "_PC_CGNAE.EDT" and so on. Type 1 and any unlisted type use "_MD".
            switch (type) {
                case 2:
                    cPath = "_KM";
                    break;
                case 3:
                    cPath = "_PC";
                    break;
                case 4:
                    cPath = "_IA";
                    break;
                case 5:
                    cPath = "_IKM";
                    break;
                case 6:
                    cPath = "_CAR";
                    break;
                case 7:
                    cPath = "_CKM";
                    break;
                case 8:
                    cPath = "_DRG";
                    break;
                case 9:
                    cPath = "_PG";
                    break;
                default:
                    cPath = "_MD";
                    break;
            }

            // Types 4 and 5 have two header files, sw00 and sw01, which always use the "_IA"
            // names, so every detail writer moves up one number. Type 4 adds CBNAE as sw05 and
            // SPECIAL as sw06, and type 5 puts SPECIAL in sw05.
            if (type == 4 || type == 5) {
                //2006.12.20 xkg 추가
                cDts.sw00 = new StreamWriter(cDts.DTSFileName + "_IA_CGNAE.EDT", true, System.Text.Encoding.Default);

                //2006.12.20 xkg 추가
                cDts.sw01 = new StreamWriter(cDts.DTSFileName + "_IA_CGNAE_G.EDT", true, System.Text.Encoding.Default);

                //2006.12.20 xkg 에 맞게 번호 변경
                cDts.sw02 = new StreamWriter(cDts.DTSFileName + cPath + "_MYNAE.EDT", true, System.Text.Encoding.Default);
                cDts.sw03 = new StreamWriter(cDts.DTSFileName + cPath + "_MSANG.EDT", true, System.Text.Encoding.Default);
                cDts.sw04 = new StreamWriter(cDts.DTSFileName + cPath + "_JRNAE.EDT", true, System.Text.Encoding.Default);
                if (type == 4) {
                    cDts.sw05 = new StreamWriter(cDts.DTSFileName + cPath + "_CBNAE.EDT", true, System.Text.Encoding.Default);
                    cDts.sw06 = new StreamWriter(cDts.DTSFileName + cPath + "_SPECIAL.EDT", true, System.Text.Encoding.Default);
                } else { //2006.12.20 xkg(DRG포함) 에 맞게 번호 하나씩 감소
                    cDts.sw05 = new StreamWriter(cDts.DTSFileName + cPath + "_SPECIAL.EDT", true, System.Text.Encoding.Default);
                }
                return;
            } else if (type == 7) {
                // Type 7 names its header file with "_CAR", while its detail files use "_CKM".
                cDts.sw00 = new StreamWriter(cDts.DTSFileName + "_CAR_CGNAE.EDT", true, System.Text.Encoding.Default);
            } else {
                cDts.sw00 = new StreamWriter(cDts.DTSFileName + cPath + "_CGNAE.EDT", true, System.Text.Encoding.Default);
            }

            // Types 2, 7 and 8 have no CBNAE file, so sw04 is SPECIAL. Type 8 also adds a JRNAE_H
            // file as sw05, while types 2 and 7 leave sw05 unopened.
            if (type == 2 || type == 7 || type == 8) {
                cDts.sw04 = new StreamWriter(cDts.DTSFileName + cPath + "_SPECIAL.EDT", true, System.Text.Encoding.Default);
                if (type == 8) {
                    cDts.sw05 = new StreamWriter(cDts.DTSFileName + cPath + "_JRNAE_H.EDT", true, System.Text.Encoding.Default);
                }
            } else {
                cDts.sw04 = new StreamWriter(cDts.DTSFileName + cPath + "_CBNAE.EDT", true, System.Text.Encoding.Default);
                cDts.sw05 = new StreamWriter(cDts.DTSFileName + cPath + "_SPECIAL.EDT", true, System.Text.Encoding.Default);
            }

            // Every writer opens in append mode, so rows from earlier runs or earlier claims stay
            // in the file.
            cDts.sw01 = new StreamWriter(cDts.DTSFileName + cPath + "_MYNAE.EDT", true, System.Text.Encoding.Default);
            cDts.sw02 = new StreamWriter(cDts.DTSFileName + cPath + "_MSANG.EDT", true, System.Text.Encoding.Default);
            cDts.sw03 = new StreamWriter(cDts.DTSFileName + cPath + "_JRNAE.EDT", true, System.Text.Encoding.Default);
        }

        /// <summary>
        /// Closes the writers that DTS_File_Open created for the same type. In mode 2 with type 1,
        /// sw01 to sw05 are closed and the method returns. Otherwise sw00 to sw04 are closed, sw05
        /// is closed except for types 2 and 7, and sw06 only for type 4.
        /// </summary>
        private void DTS_File_Close(int type) {
            if (TrPublic.loginInfo.iUseGubun == 2 && type == 1) {
                if (type == 0) {
                   cDts.sw00.Close();
                } else {
                    cDts.sw01.Close();
                    cDts.sw02.Close();
                    cDts.sw03.Close();
                    cDts.sw04.Close();
                    cDts.sw05.Close();
                }
                return;
            }

            cDts.sw00.Close();
            cDts.sw01.Close();
            cDts.sw02.Close();
            cDts.sw03.Close();
            cDts.sw04.Close();
            if (type != 2 && type != 7) {
                cDts.sw05.Close();
            }
            if (type == 4) {
                cDts.sw06.Close();
            }
        }

        /// <summary>
        /// Closes one part of the writer set: nFileNum 0 closes only the header writer sw00. Any
        /// other value closes the detail writers, skipping sw05 for types 2 and 7 and closing sw06
        /// only for type 4.
        /// </summary>
        private void DTS_File_Close(int type, int nFileNum) {
            // In mode 2 only type 1 opens a split set; other types open the full set, closed whole.
            if (TrPublic.loginInfo.iUseGubun == 2 && type != 1) {
                DTS_File_Close(type);
                return;
            }
            if (nFileNum == 0) {
                cDts.sw00.Close();
            } else {
                cDts.sw01.Close();
                cDts.sw02.Close();
                cDts.sw03.Close();
                cDts.sw04.Close();
                if (type != 2 && type != 7) {
                    cDts.sw05.Close();
                }
                if (type == 4) {
                    cDts.sw06.Close();
                }
            }
        }
        #endregion
    }
}
