/*
 * Loads psychiatric and herbal-medicine claims from a header file and a set of numbered detail
 * files beside it, and builds each statement record in a clsLayout. Each record is then checked
 * and stored. Each loader first validates the header with setChung and confirms the detail files
 * exist. It then walks the general-record file one line at a time, pulling the matching lines from
 * the diagnosis, detail, prescription and special-item files through a held-line lookahead. It
 * also pulls entries from an optional extra file read by clsSamLoadTRS. For each record,
 * MoveSpecial, a clsBizCheckLayout check, InsertSAMFiletoDB and an optional error write run before
 * cSL.Clear resets the layout. The DTS file is opened with kind 3 for psychiatric and 2 for
 * herbal; it is closed at the end, before cSamLoadV060_dataJubsu and InsertDB run.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

using Microsoft.Win32;

using TankSecurity;

using Torvero.BizCheckLayout;

namespace Torvero.BizSamLoad
{
    /// <summary>
    /// 건강보험 SAM파일 산정모듈(V060).
    /// </summary>
    public partial class clsSamLoadV060
    {
        #region 정액

        /// <summary>
        /// 정신STD파일로부터 Layout 객체를 구성한다.
        /// </summary>
        /// <param name="sPathName">STD파일명(PATH 포함)</param>
        /// <param name="cSL">원본내역이 담겨있는 Layout 객체</param>
        /// <returns>Layout 객체 구성 성공[10]/
        /// 실패[0:헤더 오류, 3:레이아웃 변환 처리 중 오류, 11~15:내역파일 없음, 11:청구번호 불일치, 15:특정내역 처리 오류]</returns>
        public int loadStdSamFileJungsin(string sPathName, clsLayout cSL, BizLoadBase.clsLoadBase clsPBT)
        {
            // Counts general-record lines read so far; it appears in the per-record progress text
            // as iCount/nGunsu.
            int iCount = 0;
            int nTotal = 0;
            // Progress position, advanced once per general line, so at the end it equals the
            // number of lines taken from the .1 file.
            int nProgress;
            string sData;
            string strType;
            string strGubun;

            System.IO.StreamReader srFile;                              // 헤더파일
            System.IO.StreamReader srFile1;                             // 일반레이아웃
            System.IO.StreamReader srFile2;                             // 상병코드 리스트 레이아웃
            System.IO.StreamReader srFile3;                             // 진료비 세부내역(처방) 레이아웃
            System.IO.StreamReader srFile4;                             // 처방(특정내역) 레이아웃
            System.IO.StreamReader srFile5;                             // 특정내역 레이아웃

            string strFile1;                                            // 헤더파일
            string strFile2;                                            // 일반내역
            string strFile3;                                            // 상병내역
            string strFile4;                                            // 진료비 세부내역
            string strFile5;                                            // 처방/특정내역
            string strFile6;                                            // 특정내역

            // linestring, sData1, sData2 and sData3 hold the last line read from the .2, .3, .4
            // and .5 readers. They are declared outside the main loop so that a line not taken by
            // one record survives into the next pass.
            string linestring = "";
            System.Collections.Specialized.StringCollection col = new System.Collections.Specialized.StringCollection();
            string sData1 = "";
            string sData2 = "";
            string sData3 = "";
            // Starts as the name of the optional file read by clsSamLoadTRS and is later
            // overwritten with that file's first line.
            string strTrsFile = "";

            // One flag per child reader. True lets the next ReadLine run. False means the last
            // line read was not taken by the current record, so it must be parsed again on the
            // next pass instead of being replaced.
            bool bRet1 = true;
            bool bRet2 = true;
            bool bRet3 = true;

            bool bRet5 = true;
            // Five rule settings read from the registry below; they are passed on only to
            // SamFileCheckChungGu on the 068-and-later path.
            object[] os_list = new object[5];

            // Filled by HospInfoSet and handed to SamFileCheckChungGu on the newer path.
            DataTable dt = null;
            // Stays null when the optional file is absent; every use of reader or scTRS below sits
            // behind a reader != null test.
            StreamReader reader = null;
            clsSamLoadTRS scTRS = null;
            string errs = "";

            // Prepares the shared cDts helper with this load's institution code and DTS file name,
            // and routes its progress to cDts_ProgressChange.
            cDts.cYkiho = cYkiho;
            cDts.ProgressChange += new progress_delegate(cDts_ProgressChange);
            cDts.DTSFileName = DTSFileName;

            int nFileNo;

            //----------
            // 파일 확인
            //----------
            strFile1 = sPathName;
            // Drops the last four characters of the header path to get the common prefix. For
            // example, "D:\sam\X123H010" becomes "D:\sam\X123", so the first detail file is
            // "D:\sam\X123H040.1".
            string sPathNameOnlyFolder = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 4);

            // RMidX(..., 1, 4) takes the last four characters and the comparison ignores case, so
            // "h010" also selects the H040 family.
            if (String.Compare(TrFuncs.RMidX(sPathName, 1, 4), "H010", true) == 0)
            {
                // Five names are built, but which of them are opened and what each holds depends
                // on the version read from the header below.
                strFile2 = sPathNameOnlyFolder + "H040.1";
                strFile3 = sPathNameOnlyFolder + "H040.2";
                strFile4 = sPathNameOnlyFolder + "H040.3";
                strFile5 = sPathNameOnlyFolder + "H040.4";
                strFile6 = sPathNameOnlyFolder + "H040.5";
            }
            else
            {
                // HS40 family for any header whose name does not end in H010.
                strFile2 = sPathNameOnlyFolder + "HS40.1";
                strFile3 = sPathNameOnlyFolder + "HS40.2";
                strFile4 = sPathNameOnlyFolder + "HS40.3";
                strFile5 = sPathNameOnlyFolder + "HS40.4";
                strFile6 = sPathNameOnlyFolder + "HS40.5";
            }


            // Only the first line of the header file is read; its first three characters become
            // strGubun.
            srFile = new StreamReader(strFile1, Encoding.Default);
            srFile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            sData = srFile.ReadLine();

            // strType is fixed to "0" and handed to setChung together with strGubun.
            strType = "0";
            strGubun = TrFuncs.MidX(sData, 1, 3);
            // Code "087" and an "H" at column 35 must appear together. Either one without the
            // other stops the load with 0 before any detail file is examined.
            if (strGubun != "087" && TrFuncs.MidX(sData, 35, 1) == "H")
            {
                TrFuncs.btnOk("의료급여 혈액투석정액 청구버전 확인하세요 !!!", "진료내역 Load");
                return 0;
            }
            if (strGubun == "087" && TrFuncs.MidX(sData, 35, 1) != "H")
            {
                TrFuncs.btnOk("의료급여 혈액투석정액 청구버전 확인하세요 !!!", "진료내역 Load");
                return 0;
            }
            // On header failure the header reader is closed and 0 returned; no detail file has
            // been opened yet.
            if (setChung(sData, strType, strGubun, cSL) == false)
            {
                srFile.Close();
                return 0;
            }
            srFile.Close();

            // 내역파일 존재 확인
            nFileNo = 1;
            // Files .1 to .4 must exist for every version, and a missing file n returns 10+n (11
            // to 14). File .5 is required only when gubun is "068" or later (return 15). In that
            // case the special-items file is .6 of the same family. For earlier versions .5 itself
            // is the special-items file.
            while (nFileNo < 6)
            {
                if (nFileNo == 5)
                {
                    if (TrFuncs.StrNCmp(strGubun, "068", 3) >= 0)
                    {
                        // Rebuilds each numbered name from strFile2 by cutting its last character
                        // and appending nFileNo, so the H040 or HS40 prefix chosen above is kept.
                        if (!File.Exists(TrFuncs.MidX(strFile2, 1, TrFuncs.LenX(strFile2) - 1) + nFileNo))
                            return (10 + nFileNo);
                        else
                            strTrsFile = TrFuncs.MidX(strFile2, 1, TrFuncs.LenX(strFile2) - 1) + "6";
                    }
                    else
                        strTrsFile = TrFuncs.MidX(strFile2, 1, TrFuncs.LenX(strFile2) - 1) + "5";
                }
                else
                {
                    if (!File.Exists(TrFuncs.MidX(strFile2, 1, TrFuncs.LenX(strFile2) - 1) + nFileNo))
                        return (10 + nFileNo);
                }
                nFileNo += 1;
            }

            // dele1 parses the .3 reader and dele2 the .4 reader. With gubun "070" they are the
            // detail and prescription parsers, and specials come from .5. With "060" they are the
            // prescription and special parsers, because that layout has no separate special file.
            tr_delegate_check_jungsin_3 dele1;
            tr_delegate_check_jungsin_4 dele2;
            if (TrFuncs.StrNCmp(strGubun, "068", 3) >= 0)
            {
                dele1 = setMyungStd060JungsinJinryo;
                dele2 = setMyungStd060JungsinChubang;
            }
            else
            {
                dele1 = setMyungStd060JungsinChubang;
                dele2 = setMyungStd060JungsinSpecial;
            }

            // The .1 to .4 readers stay open through the whole main loop; their names come from
            // strFile2 to strFile5 chosen above.
            srFile1 = new StreamReader(strFile2, Encoding.Default);
            srFile1.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

            srFile2 = new StreamReader(strFile3, Encoding.Default);
            srFile2.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

            srFile3 = new StreamReader(strFile4, Encoding.Default);
            srFile3.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

            // The .4 file holds prescriptions for 068 and later, and special items for earlier
            // versions.
            srFile4 = new StreamReader(strFile5, Encoding.Default);
            srFile4.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

            // srFile5 is opened only for 068 and later; for older claims it stays null, which is
            // why each close below checks it.
            if (TrFuncs.StrNCmp(strGubun, "068", 3) >= 0)
            {
                srFile5 = new StreamReader(strFile6, Encoding.Default);
                srFile5.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            }
            else
                srFile5 = null;

            // This is .6 for 068 and later and .5 otherwise. The file is optional, and without it
            // the load runs with no scTRS.
            if (File.Exists(strTrsFile))
            {
                reader = new StreamReader(strTrsFile, Encoding.Default);
                scTRS = new clsSamLoadTRS();

                // An empty file leaves reader open but skips the claim-number check, so scTRS.sVer
                // and cChasu are not set here.
                if (reader.Peek() > -1)
                {
                    strTrsFile = reader.ReadLine();
                    // Characters 4 to 13 of the first line must equal the header's claim number;
                    // otherwise the load stops with 11, the same code a missing .1 file gives.
                    if(cSL.cZChung.cChungnum != TrFuncs.MidX(strTrsFile, 4, 10))
                    {
                        bool bLocal = TrPublic.loginInfo.blLocal;
                        return 11;
                    }

                    // Characters 1 to 3 become the version kept in scTRS, and character 15
                    // overwrites the claim's cChasu.
                    scTRS.sVer = TrFuncs.MidX(strTrsFile, 1, 3);
                    cSL.cZChung.cChasu = TrFuncs.MidX(strTrsFile, 15, 1);
                }
            }

            // Class fields are replaced for this load: an ARIA helper built from cYkiho with
            // UTF-8, an MDCrypto instance and a new clsZMyung.
            secAria = new TankSecurity.TankARIA(cYkiho, Encoding.UTF8);
            secCryp = new TankSecurity.MDCrypto();
            cZMyung = new clsZMyung();

            int cnt = 0;
            // All five entries are set to empty strings, so the emptiness test that follows holds
            // on this path and the registry is read on every load.
            while (cnt < os_list.Length)
            {
                os_list[cnt] = string.Empty;
                cnt++;
            }

            if (os_list[0].ToString().Trim() == "")
            {
                //레지스트리
                RegistryKey regKey;
                // CreateSubKey opens the key under the current user or creates it when missing, so
                // on a machine with no saved values every read below returns its default.
                regKey = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                // Defaults used when a value is absent: [0] "Register_Not_Found", [2] "Y", [3]
                // "0", [4] "N".
                os_list[0] = regKey.GetValue("Rule_F_OK", "Register_Not_Found").ToString();
                os_list[2] = regKey.GetValue("COST_MAX", "Y").ToString();
                os_list[3] = regKey.GetValue("Qualification", "0").ToString();
                os_list[4] = regKey.GetValue("Rule_Check_Scorecard", "N").ToString();
                // Entry [1] is normalised. Only the exact value "Y", which is also the default,
                // gives "Y". Any other value, such as "y" or "1", gives "N", because Equals is
                // case-sensitive.
                if (regKey.GetValue("Rule_Jumjuk_OK", "Y").ToString().Equals("Y"))
                    os_list[1] = "Y";
                else
                    os_list[1] = "N";
                regKey.Close();
            }


            // Kind 3 marks this psychiatric load. The same number goes to DTS_File_Close on every
            // exit from here on and to InsertDB at the end.
            DTS_File_Open(3);

            //----------------
            // 청구내역정렬정보
            //---------------- 
            Torvero.BizCheckLayout.clsBizCheckLayout cCL = new Torvero.BizCheckLayout.clsBizCheckLayout(loginInfo);

            cCL.DTSFileName = DTSFileName;
            cCL.strYkiho = cYkiho;
            cCL.InitTables(clsPBT);
            cCL.CheckChungguseoJungsin(cSL.cZChung);
            InsertSAMFiletoDB_Chung(cSL);


            //-----------------
            // 청구내역 Parsing
            //-----------------
            nProgress = 0;
            // The line total is counted from the .1 file only when a progress handler is attached;
            // otherwise nTotal stays 0.
            if (onProgressChange != null)
            {
                nTotal = TrFuncs.GetFileMaxLine(strFile2);
                onProgressChange(nProgress, "총라인수 : " + nTotal.ToString(), "", nTotal, true, true, true, true);
            }

            // 의료기관 종별 추가
            HospInfoSet(cSL, clsPBT, ref dt);

            // When the hospital's additional rate or patient-share rate is still zero, onHpInfo is called
            // and then the hospital info is loaded again. This lets the per-patient calculations
            // use non-zero values.
            if (onHpInfo != null)
            {
                if (cSL.cZChung.hosp_gasan == 0 || cSL.cZChung.hosp_bonin == 0)
                {
                    onHpInfo();
                    HospInfoSet(cSL, clsPBT, ref dt);
                }
            }
            // Level is the login's cJong minus one, stored as text; for example, cJong "3" gives
            // "2".
            cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1).ToString();

            // One pass per line of the .1 file. Each line is one record, whose lines from the
            // other files are gathered, checked and saved before cSL is cleared for the next pass.
            while (srFile1.Peek() > -1)
            {
                iCount++;
                sData = srFile1.ReadLine();
                if (onProgressChange != null)
                    onProgressChange(++nProgress, "총라인수 : " + nTotal.ToString(), "", nTotal, true, false, false, false);

                // The child readers below are matched against cSL.cZMyungList[0].cIlyun of the
                // record parsed here.
                if (setMyungStd060JungsinIlban(sData, cSL) == false)
                {
                    srFile1.Close();
                    srFile2.Close();
                    srFile3.Close();
                    srFile4.Close();
                    if (srFile5 != null)
                        srFile5.Close();
                    if (reader != null)
                        reader.Close();

                    DTS_File_Close(3);
                    return 3;
                }

                // The extra file's entry for this general line is read as kind "A". The reader is
                // passed by reference, so the kind "C" and "D" reads below continue from the
                // position it leaves.
                if (reader != null)
                {
                    if (!scTRS.Read_Line(ref reader, cSL, sData, "A", ref errs))
                    {
                        // On failure the text left in errs is shown and the load ends with 15.
                        TrFuncs.btnOk(errs, "확인");
                        reader.Close();
                        srFile.Close();
                        srFile1.Close();
                        srFile2.Close();
                        srFile3.Close();
                        srFile4.Close();
                        if (srFile5 != null)
                            srFile5.Close();
                        DTS_File_Close(3);
                        return 15;
                    }
                }

                // Diagnosis lines: while lines remain they are read and parsed until the parser
                // sets bRet1 false, which breaks out and keeps the untaken line in linestring.
                if (srFile2.Peek() > -1)
                {
                    while (srFile2.Peek() > -1)
                    {
                        // When bRet1 is still false from the previous record, the held line is
                        // parsed first instead of reading a new one.
                        if (bRet1)
                            linestring = srFile2.ReadLine();

                        if (setMyungStd060JungsinSangbyung(linestring, cSL, cSL.cZMyungList[0].cIlyun, ref bRet1) == false)
                        {
                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            if (srFile5 != null)
                                srFile5.Close();
                            if (reader != null)
                                reader.Close();

                            DTS_File_Close(3);
                            return 3;
                        }

                        if (bRet1 == false)
                            break;
                    }
                }
                else
                {
                    // At end of file a held line can still be pending. It is parsed only when its
                    // columns 11 to 15 equal the current cIlyun; for example, a held "00002" line
                    // is parsed for record 00002 and left alone for 00001.
                    if (bRet1 == false)
                    {
                        if (TrFuncs.MidX(linestring, 11, 5) == cSL.cZMyungList[0].cIlyun)
                        {
                            if (setMyungStd060JungsinSangbyung(linestring, cSL, cSL.cZMyungList[0].cIlyun, ref bRet1) == false)
                            {
                                srFile1.Close();
                                srFile2.Close();
                                srFile3.Close();
                                srFile4.Close();
                                if (srFile5 != null)
                                    srFile5.Close();
                                if (reader != null)
                                    reader.Close();

                                DTS_File_Close(3);
                                return 3;
                            }
                        }
                    }
                }

                // Same lookahead for the .3 file through dele1, with sData1 and bRet2 carrying the
                // held line.
                if (srFile3.Peek() > -1)
                {
                    while (srFile3.Peek() > -1)
                    {
                        if (bRet2)
                            sData1 = srFile3.ReadLine();

                        if (dele1(sData1, cSL, cSL.cZMyungList[0].cIlyun, ref bRet2) == false)
                        {
                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            if (srFile5 != null)
                                srFile5.Close();
                            if (reader != null)
                                reader.Close();

                            DTS_File_Close(3);
                            return 3;
                        }

                        if (bRet2 == false)
                            break;

                        // This test uses cZChung.cVersion rather than strGubun. For 068 and later,
                        // each .3 line taken by the record also advances the extra file as kind
                        // "C", and an exhausted extra file is simply skipped.
                        if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0)
                        {
                            if (reader != null && reader.Peek() > -1)
                            {
                                if (!scTRS.Read_Line(ref reader, cSL, sData1, "C", ref errs))
                                {
                                    TrFuncs.btnOk(errs, "확인");
                                    reader.Close();
                                    srFile.Close();
                                    srFile1.Close();
                                    srFile2.Close();
                                    srFile3.Close();
                                    srFile4.Close();
                                    if (srFile5 != null)
                                        srFile5.Close();
                                    DTS_File_Close(3);
                                    return 15;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The held line is parsed only when its serial number matches, and only then
                    // is the special-items reader advanced once for kind "C".
                    if (bRet2 == false)
                    {
                        if (TrFuncs.MidX(sData1, 11, 5) == cSL.cZMyungList[0].cIlyun)
                        {
                            if (dele1(sData1, cSL, cSL.cZMyungList[0].cIlyun, ref bRet2) == false)
                            {
                                srFile1.Close();
                                srFile2.Close();
                                srFile3.Close();
                                srFile4.Close();
                                if (srFile5 != null)
                                    srFile5.Close();
                                if (reader != null)
                                    reader.Close();

                                DTS_File_Close(3);
                                return 3;
                            }
                        }

                        if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0)
                        {
                            if (bRet2 && reader != null && reader.Peek() > -1)
                            {
                                if (!scTRS.Read_Line(ref reader, cSL, sData1, "C", ref errs))
                                {
                                    TrFuncs.btnOk(errs, "확인");
                                    reader.Close();
                                    srFile.Close();
                                    srFile1.Close();
                                    srFile2.Close();
                                    srFile3.Close();
                                    srFile4.Close();
                                    if (srFile5 != null)
                                        srFile5.Close();
                                    DTS_File_Close(3);
                                    return 15;
                                }
                            }
                        }
                    }
                }

                // Lines from .4 go through dele2 with sData2 and bRet3. For 068 and later each
                // taken line advances the extra file as kind "D".
                if (srFile4.Peek() > -1)
                {
                    while (srFile4.Peek() > -1)
                    {
                        if (bRet3)
                            sData2 = srFile4.ReadLine();

                        if (dele2(sData2, cSL, cSL.cZMyungList[0].cIlyun, ref bRet3) == false)
                        {
                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            if (srFile5 != null)
                                srFile5.Close();
                            if (reader != null)
                                reader.Close();

                            DTS_File_Close(3);
                            return 3;
                        }

                        if (bRet3 == false)
                            break;

                        if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0)
                        {
                            if (reader != null && reader.Peek() > -1)
                            {
                                if (!scTRS.Read_Line(ref reader, cSL, sData2, "D", ref errs))
                                {
                                    TrFuncs.btnOk(errs, "확인");
                                    reader.Close();
                                    srFile.Close();
                                    srFile1.Close();
                                    srFile2.Close();
                                    srFile3.Close();
                                    srFile4.Close();
                                    if (srFile5 != null)
                                        srFile5.Close();
                                    DTS_File_Close(3);
                                    return 15;
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (bRet3 == false)
                    {
                        // The pending .4 line is matched by columns 11 to 15 as in the other
                        // files. Kind "D" is read only when the re-parse took the line, so a line
                        // held for a later record does not consume an extra-file entry.
                        if (TrFuncs.MidX(sData2, 11, 5) == cSL.cZMyungList[0].cIlyun)
                        {
                            if (dele2(sData2, cSL, cSL.cZMyungList[0].cIlyun, ref bRet3) == false)
                            {
                                srFile1.Close();
                                srFile2.Close();
                                srFile3.Close();
                                srFile4.Close();
                                if (srFile5 != null)
                                    srFile5.Close();
                                if (reader != null)
                                    reader.Close();

                                DTS_File_Close(3);
                                return 3;
                            }
                        }

                        if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0)
                        {
                            if (bRet3 && reader != null && reader.Peek() > -1)
                            {
                                if (!scTRS.Read_Line(ref reader, cSL, sData2, "D", ref errs))
                                {
                                    TrFuncs.btnOk(errs, "확인");
                                    reader.Close();
                                    srFile.Close();
                                    srFile1.Close();
                                    srFile2.Close();
                                    srFile3.Close();
                                    srFile4.Close();
                                    if (srFile5 != null)
                                        srFile5.Close();
                                    DTS_File_Close(3);
                                    return 15;
                                }
                            }
                        }
                    }
                }

                // Only 068 and later have srFile5. Its special lines use the same held-line scheme
                // with sData3 and bRet5, but never read the extra file.
                if (TrFuncs.StrNCmp(strGubun, "068", 3) >= 0)
                {
                    if (srFile5.Peek() > -1)
                    {
                        while (srFile5.Peek() > -1)
                        {
                            if (bRet5)
                                sData3 = srFile5.ReadLine();

                            if (setMyungStd060JungsinSpecial(sData3, cSL, cSL.cZMyungList[0].cIlyun, ref bRet5) == false)
                            {
                                srFile1.Close();
                                srFile2.Close();
                                srFile3.Close();
                                srFile4.Close();
                                if (srFile5 != null)
                                    srFile5.Close();
                                if (reader != null)
                                    reader.Close();

                                DTS_File_Close(3);
                                return 3;
                            }

                            if (bRet5 == false)
                                break;
                        }
                    }
                    else
                    {
                        if (bRet5 == false)
                        {
                            if (TrFuncs.MidX(sData3, 11, 5) == cSL.cZMyungList[0].cIlyun)
                            {
                                if (setMyungStd060JungsinSpecial(sData3, cSL, cSL.cZMyungList[0].cIlyun, ref bRet5) == false)
                                {
                                    srFile1.Close();
                                    srFile2.Close();
                                    srFile3.Close();
                                    srFile4.Close();
                                    if (srFile5 != null)
                                        srFile5.Close();
                                    if (reader != null)
                                        reader.Close();

                                    DTS_File_Close(3);
                                    return 3;
                                }
                            }
                        }
                    }
                }

                // Reports records done against the header count, for example "12/40".
                if (onProgressChange != null)
                    onProgressChange(nProgress, "총라인수 : " + nTotal.ToString(), iCount.ToString() + "/" + cSL.cZChung.nGunsu, nTotal, false, false, true, false);

                //----------------------
                // 대행청구 특정내역 이동
                //----------------------
                // 현재 내역에서 hic코드가 있고, 특정금액(값>0)이 있는 특정내역을 대행청구로 이동하여 저장

                MoveSpecial(cSL);
                //-----------------
                // 청구내역산정
                //-----------------

                if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "068", 3) >= 0)
                {
                    // os_list and dt are passed only on this newer path; older versions use the
                    // psychiatric-specific check without them.
                    cCL.SamFileCheckChungGu(cSL, clsPBT, os_list, dt);
                }
                else
                {
                    cCL.SamFileCheckChungGuJungsin(cSL, clsPBT);
                }

                // DB에 저장하기
                InsertSAMFiletoDB(cSL);

                // Per-record error output happens only for iUseGubun 6 or when iAllCheck is 1. The
                // write after the loop runs either way.
                if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iAllCheck == 1)
                {
                    cCL.Write_Error_DTSFile(cSL, clsPBT);
                }

                // In this loader cSL is reset only at the end of each pass, not before the next
                // general line is parsed.
                cSL.Clear();
            }

            // Normal end: all detail readers are closed before the final checks.
            srFile1.Close();
            srFile2.Close();
            srFile3.Close();
            srFile4.Close();
            if (srFile5 != null)
                srFile5.Close();
            if (reader != null)
                reader.Close();

            // After all records, CheckKeumAek runs once on the header and the error file is
            // written again, whatever the per-record setting was.
            cCL.CheckKeumAek(cSL.cZChung);
            cCL.Write_Error_DTSFile(cSL, clsPBT);

            // End order: cSL is disposed, DTS kind 3 is closed, cSamLoadV060_dataJubsu is invoked
            // with this loader and cSL, then InsertDB runs.
            cSL.Dispose();
            DTS_File_Close(3);
            cSamLoadV060_dataJubsu(this, cSL);
            // InsertDB(3, ...) is skipped when iUseGubun is 2.
            if (TrPublic.loginInfo.iUseGubun != 2)
            {
                InsertDB(3, true, true);
            }

            // 10 is the success code; failures use 0, 3 or 11 to 15.
            return 10;
        }
        #endregion

        /// <summary>
        /// 한방STD파일로부터 Layout 객체를 구성한다.
        /// </summary>
        /// <param name="sPathName">STD파일명(PATH 포함)</param>
        /// <param name="cSL">원본내역이 담겨있는 Layout 객체</param>
        /// <returns>Layout 객체 구성 성공[10]/
        /// 실패[0:헤더 오류, 3:레이아웃 변환 처리 중 오류, 11~14:내역파일 없음, 11:청구번호 불일치, 15:특정내역 처리 오류]</returns>
        public int loadStdSamFileHanbang(string sPathName, clsLayout cSL, BizLoadBase.clsLoadBase clsPBT)
        {
            // Counts general lines; it appears in the progress text as iLine/nGunsu.
            int iLine = 0;                                              // 라인수
            int nTotal = 0;
            int nProgress;
            string sData;
            string strFile1;
            string strFile2;
            string strFile3;
            string strFile4;
            string strFile5;
            string strFile6;
            System.IO.StreamReader srFile;                              // 헤더파일
            System.IO.StreamReader srFile1;                             // 일반레이아웃
            System.IO.StreamReader srFile2;                             // 상병코드 리스트 레이아웃
            System.IO.StreamReader srFile3;                             // 진료비 세부내역 레이아웃
            System.IO.StreamReader srFile4;                             // 특정내역 레이아웃
            // Holds the optional .5 file read by clsSamLoadTRS. Here special items come from .4,
            // and there is no separate special file.
            System.IO.StreamReader srFile5 = null;                       // 특정내역 레이아웃
            clsSamLoadTRS scTRS = null;
            string errs = "";
            DataTable dt = null;

            string linestring = "";
            System.Collections.Specialized.StringCollection col = new System.Collections.Specialized.StringCollection();
            string sData1 = "";
            string sData2 = "";
            string sData3 = "";
            string strDum = string.Empty;
            // Held-line flags for .2, .3 and .4, with the same meaning as in
            // loadStdSamFileJungsin.
            bool bRet1 = true;
            bool bRet2 = true;
            bool bRet3 = true;

            cDts.cYkiho = cYkiho;
            cDts.ProgressChange += new progress_delegate(cDts_ProgressChange);
            cDts.DTSFileName = DTSFileName;


            strFile1 = sPathName;
            // Same four-character cut as the psychiatric loader for the H010 case.
            string sPathNameOnlyFolder = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 4);

            if (String.Compare(TrFuncs.RMidX(sPathName, 1, 4), "H010", true) == 0)
            {
                strFile2 = sPathNameOnlyFolder + "K020.1";
                strFile3 = sPathNameOnlyFolder + "K020.2";
                strFile4 = sPathNameOnlyFolder + "K020.3";
                strFile5 = sPathNameOnlyFolder + "K020.4";
                strFile6 = sPathNameOnlyFolder + "K020.5";
            }
            else
            {
                // For any other ending, five characters are cut before KS20 is appended; for
                // example, "...ABC12345" becomes "...ABC" followed by "KS20.1".
                sPathNameOnlyFolder = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 5);
                strFile2 = sPathNameOnlyFolder + "KS20.1";
                strFile3 = sPathNameOnlyFolder + "KS20.2";
                strFile4 = sPathNameOnlyFolder + "KS20.3";
                strFile5 = sPathNameOnlyFolder + "KS20.4";
                strFile6 = sPathNameOnlyFolder + "KS20.5";
            }

            // Only .1 to .4 are required, and a missing file n returns 10+n; for example, no
            // K020.3 gives 13. The .5 file may be absent.
            for (int i1 = 1; i1 < 5; i1++)
            {
                if (String.Compare(TrFuncs.RMidX(sPathName, 1, 4), "H010", true) == 0)
                {
                    if (!File.Exists(sPathNameOnlyFolder + "K020." + i1))
                        return 10 + i1;
                }
                else
                {
                    if (!File.Exists(sPathNameOnlyFolder + "KS20." + i1))
                        return 10 + i1;
                }
            }

            srFile = new StreamReader(strFile1, Encoding.Default);
            srFile.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
            // Only the first header line is read; its first three characters become strGubun.
            sData = srFile.ReadLine();

#region 특정내역관련 2005MOD
            string str = "0";
            string strGubun = TrFuncs.MidX(sData, 1, 3);
            // The .5 file is opened before the header is parsed, but its first line is checked
            // only after setChung has run.
            if (File.Exists(strFile6))
            {

                srFile5 = new StreamReader(strFile6, Encoding.Default);
                scTRS = new clsSamLoadTRS();
            }

#endregion

            // str is fixed to "0" as the type passed to setChung.
            if (setChung(sData, str, strGubun, cSL) == false)
            {
                srFile.Close();
                return 0;
            }
            srFile.Close();


            // The first line of .5 must carry the claim number in characters 4 to 13, or the load
            // returns 11. Characters 1 to 3 set scTRS.sVer. Unlike the psychiatric loader, cChasu
            // is not taken from this line.
            if (srFile5 != null)
            {
                strDum = srFile5.ReadLine();

                if (cSL.cZChung.cChungnum != TrFuncs.MidX(strDum, 4, 10))
                {
                    bool bLocal = TrPublic.loginInfo.blLocal;
                    return 11;
                }

                scTRS.sVer = TrFuncs.MidX(strDum, 1, 3);
            }

            srFile1 = new StreamReader(strFile2, Encoding.Default);
            srFile1.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

            srFile2 = new StreamReader(strFile3, Encoding.Default);
            srFile2.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

            srFile3 = new StreamReader(strFile4, Encoding.Default);
            srFile3.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

            srFile4 = new StreamReader(strFile5, Encoding.Default);
            srFile4.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

            // Class fields are replaced for this load; no clsZMyung is created here.
            secAria = new TankSecurity.TankARIA(cYkiho, Encoding.UTF8);
            secCryp = new TankSecurity.MDCrypto();

            // Kind 2 marks the herbal load and matches DTS_File_Close(2) and InsertDB(2, ...).
            DTS_File_Open(2);

            //----------------
            // 청구내역정렬정보
            //---------------- 
            Torvero.BizCheckLayout.clsBizCheckLayout cCL = new Torvero.BizCheckLayout.clsBizCheckLayout(loginInfo);
            // Checker setup mirrors the psychiatric loader, but the header is validated with
            // CheckChungguseoHanbang.
            cCL.DTSFileName = DTSFileName;
            cCL.strYkiho = cYkiho;
            cCL.InitTables(clsPBT);
            cCL.CheckChungguseoHanbang(cSL.cZChung);
            InsertSAMFiletoDB_Chung(cSL);

            //-----------------
            // 청구내역 Parsing
            //-----------------
            
            nProgress = 0;
            if (onProgressChange != null)
            {
                nTotal = TrFuncs.GetFileMaxLine(strFile2);
                onProgressChange(nProgress, "총라인수 : " + nTotal.ToString(), "", nTotal, true, true, true, true);
            }

            // 의료기관 종별 추가
            HospInfoSet(cSL, clsPBT, ref dt);

            if(onHpInfo != null)
            {
                // The herbal checks also need the public-insurance additional rate, so a zero
                // there also triggers onHpInfo and a reload.
                if(cSL.cZChung.hosp_gasan == 0 || cSL.cZChung.hosp_bonin == 0||cSL.cZChung.hosp_gasan_gong == 0)
                {
                    onHpInfo();
                    HospInfoSet(cSL, clsPBT, ref dt);
                }
            }
            // Same level rule: cJong minus one, stored as text.
            cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1).ToString();

            while (srFile1.Peek() > -1)
            {
                iLine++;
                sData = srFile1.ReadLine();
                if (onProgressChange != null)
                    onProgressChange(++nProgress, "총라인수 : " + nTotal.ToString(), "", nTotal, true, false, false, false);
                // cSL is cleared before parsing as well as at the end of each pass.
                cSL.Clear();
                if (setMyungStd060HanbangIlban(sData, cSL) == false)
                {
                    srFile1.Close();
                    srFile2.Close();
                    srFile3.Close();
                    srFile4.Close();
                    if (srFile5 != null)
                        srFile5.Close();

                    DTS_File_Close(2);
                    return 3;
                }

                // scTRS exists only when .5 was found. For example, sVer "T05" goes to Read_Line_2
                // and "T03" to Read_Line. Both get srFile5 by reference and kind "A" for this
                // general line.
                if (scTRS != null)
                {
                    if (TrFuncs.StrNCmp(scTRS.sVer, "T04", 3) >= 0)
                    {
                        if (!scTRS.Read_Line_2(ref srFile5, cSL, sData, "A", ref errs))
                        {
                            TrFuncs.btnOk(errs, "확인");
                            srFile5.Close();

                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            DTS_File_Close(2);
                            return 15;

                        }
                    }
                    else
                    {
                        if (!scTRS.Read_Line(ref srFile5, cSL, sData, "A", ref errs))
                        {
                            TrFuncs.btnOk(errs, "확인");
                            srFile5.Close();

                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            DTS_File_Close(2);
                            return 15;

                        }
                    }
                }
                // Diagnosis lines use the held-line scheme with linestring and bRet1.
                if (srFile2.Peek() > -1)
                {
                    while (srFile2.Peek() > -1)
                    {

                        if (bRet1)
                            linestring = srFile2.ReadLine();

                        if (setMyungStdHanbangSangbyung(linestring, cSL, cSL.cZMyungList[0].cIlyun, ref bRet1) == false)
                        {
                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            if (srFile5 != null)
                                srFile5.Close();

                            DTS_File_Close(2);
                            return 3;
                        }

                        if (bRet1 == false)
                            break;
                    }
                }
                else
                {
                    // At end of file the pending line is passed straight back to
                    // setMyungStdHanbangSangbyung with the current cIlyun, without the column 11
                    // to 15 comparison the psychiatric loader makes.
                    if (bRet1 == false)
                    {
                        if (setMyungStdHanbangSangbyung(linestring, cSL, cSL.cZMyungList[0].cIlyun, ref bRet1) == false)
                        {
                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            if (srFile5 != null)
                                srFile5.Close();

                            DTS_File_Close(2);
                            return 3;
                        }
                    }
                }

                // Detail lines from .3. Each taken line advances .5 as kind "C", with no
                // claim-version gate and no Peek test on .5, unlike the psychiatric loader.
                if (srFile3.Peek() > -1)
                {
                    while (srFile3.Peek() > -1)
                    {
                        if (bRet2)
                            sData1 = srFile3.ReadLine();

                        if (setMyungStdHanbangJinryo(sData1, cSL, cSL.cZMyungList[0].cIlyun, ref bRet2) == false)
                        {
                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            if (srFile5 != null)
                                srFile5.Close();

                            DTS_File_Close(2);
                            return 3;
                        }
                        if (bRet2 == false)
                            break;


                        if (scTRS != null)
                        {
                            if (TrFuncs.StrNCmp(scTRS.sVer, "T04", 3) >= 0)
                            {
                                if (!scTRS.Read_Line_2(ref srFile5, cSL, sData1, "C", ref errs))
                                {
                                    TrFuncs.btnOk(errs, "확인");
                                    srFile5.Close();
                                    srFile1.Close();
                                    srFile2.Close();
                                    srFile3.Close();
                                    srFile4.Close();
                                    DTS_File_Close(2);
                                    return 15;

                                }
                            }
                            else
                            {
                                if (!scTRS.Read_Line(ref srFile5, cSL, sData1, "C", ref errs))
                                {
                                    TrFuncs.btnOk(errs, "확인");
                                    srFile5.Close();
                                    srFile1.Close();
                                    srFile2.Close();
                                    srFile3.Close();
                                    srFile4.Close();
                                    DTS_File_Close(2);
                                    return 15;

                                }
                            }
                        }
                    }
                }
                else
                {
                    // The pending .3 line is re-parsed without a serial comparison, and the kind
                    // "C" entry is read only when the line was taken.
                    if (bRet2 == false)
                    {
                        if (setMyungStdHanbangJinryo(sData1, cSL, cSL.cZMyungList[0].cIlyun, ref bRet2) == false)
                        {
                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            if (srFile5 != null)
                                srFile5.Close();

                            DTS_File_Close(2);
                            return 3;
                        }
                        // Version "T04" or later is read with Read_Line_2, and earlier ones with Read_Line.
                        if (bRet2 && (scTRS != null))
                        {
                            if (TrFuncs.StrNCmp(scTRS.sVer, "T04", 3) >= 0)
                            {
                                if (!scTRS.Read_Line_2(ref srFile5, cSL, sData1, "C", ref errs))
                                {
                                    TrFuncs.btnOk(errs, "확인");
                                    srFile5.Close();

                                    srFile1.Close();
                                    srFile2.Close();
                                    srFile3.Close();
                                    srFile4.Close();
                                    DTS_File_Close(2);
                                    return 15;

                                }
                            }
                            else
                            {
                                if (!scTRS.Read_Line(ref srFile5, cSL, sData1, "C", ref errs))
                                {
                                    TrFuncs.btnOk(errs, "확인");
                                    srFile5.Close();

                                    srFile1.Close();
                                    srFile2.Close();
                                    srFile3.Close();
                                    srFile4.Close();
                                    DTS_File_Close(2);
                                    return 15;

                                }
                            }
                        }
                    }
                }

                // Special lines from .4 follow the same scheme with sData2 and bRet3 and never
                // read .5.
                if (srFile4.Peek() > -1)
                {
                    while (srFile4.Peek() > -1)
                    {

                        if (bRet3)
                            sData2 = srFile4.ReadLine();

                        if (setMyungStd060HanbangSpecial(sData2, cSL, cSL.cZMyungList[0].cIlyun, ref bRet3) == false)
                        {
                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            if (srFile5 != null)
                                srFile5.Close();
                            DTS_File_Close(2);
                            return 3;
                        }
                        if (bRet3 == false)
                            break;
                    }
                }
                else
                {
                    if (bRet3 == false)
                    {
                        if (setMyungStd060HanbangSpecial(sData2, cSL, cSL.cZMyungList[0].cIlyun, ref bRet3) == false)
                        {
                            srFile1.Close();
                            srFile2.Close();
                            srFile3.Close();
                            srFile4.Close();
                            if (srFile5 != null)
                                srFile5.Close();
                            DTS_File_Close(2);
                            return 3;
                        }
                    }
                }


                // Reports records done against the header count nGunsu.
                if (onProgressChange != null)
                    onProgressChange(nProgress, "총라인수 : " + nTotal.ToString(), iLine.ToString() + "/" + cSL.cZChung.nGunsu, nTotal, false, false, true, false);


                //----------------------
                // 대행청구 특정내역 이동
                //----------------------
                // 현재 내역에서 hic코드가 있고, 특정금액(값>0)이 있는 특정내역을 대행청구로 이동하여 저장
                MoveSpecial(cSL);

                //-----------------
                // 청구내역산정
                //-----------------
                cCL.SamFileCheckChungGuHanbang(cSL, clsPBT, cSL.cZChung.jungaek_gubun, cSL.cZChung.strBasicKumaek.ToString(), cSL.cZChung.hosp_ildang.ToString());

                // DB에 저장하기
                InsertSAMFiletoDB(cSL);

                // Per-record error write under the same iUseGubun 6 or iAllCheck 1 rule.
                if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iAllCheck == 1)
                {
                    cCL.Write_Error_DTSFile(cSL, clsPBT);
                }

                cSL.Clear();
            }


            // The header check and error write run once more after all records.
            cCL.CheckKeumAek(cSL.cZChung);

            cCL.Write_Error_DTSFile(cSL, clsPBT);

            // Here the DTS file is closed, cSamLoadV060_dataJubsu is invoked and InsertDB(2, ...)
            // runs, unless iUseGubun is 2. All of this happens before the detail readers are
            // closed, and cSL is not disposed in this loader.
            DTS_File_Close(2);
            cSamLoadV060_dataJubsu(this, cSL);
            if(TrPublic.loginInfo.iUseGubun != 2)
            {
                InsertDB(2, true, true);
            }

			srFile1.Close();
			srFile2.Close();
			srFile3.Close();
			srFile4.Close();

            if (srFile5 != null)
                srFile5.Close();

            // 10 signals success, as in the psychiatric loader.
            return 10;
        }
    }
}
