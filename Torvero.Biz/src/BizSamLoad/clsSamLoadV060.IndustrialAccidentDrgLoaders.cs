/*
 * Loads a claim submission, made of a header file and several sibling text files with fixed names,
 * into the layout object cSL, checks it and writes it to the database. There are two variants:
 * loadStdSamFileSanjae for the M020/M021/MS20/MS21 file set chosen by strHanGubun, and
 * loadStdSamFileDrg for the D020/DS20 set. Both parse the header line first, derive the detail
 * file names from the given path, and return 10 plus n when required file n is missing. They then
 * walk the statement file one line per statement and pull that statement's lines from each detail
 * file in step. Every detail reader keeps a buffered line and a flag across statements, so a line
 * read one step too far is handed to the next statement instead of being lost. Each statement is
 * checked by clsBizCheckLayout, inserted and cleared; after the loop the totals are checked and
 * InsertDB runs unless loginInfo.iUseGubun is 2.
 */
using System;
using System.Data;
using BizLoadBase;
using clsReference;
using System.IO;


namespace Torvero.BizSamLoad
{
    public partial class clsSamLoadV060
    {

        #region StreamReader 생성
        /// <summary>
        /// 청구서 파일 열기
        /// </summary>
        public int loadStdSamFileSanjae(string sPathName, clsLayout cSL, BizLoadBase.clsLoadBase clsPBT, string strHanGubun)
        {
            // These four buffer/flag pairs carry one detail line between iterations of the
            // statement loop. A flag of true means the buffer has been used and a fresh line must
            // be read; false means the buffer still holds a line that no statement has taken yet.
            // They must start true so the first statement reads its first lines from the files.
            string strbuffersang = "";
            string strbufferjin = "";
            string strbufferchu = "";
            string strbufferspecial = "";
            bool blsangnew = true;
            bool jinnew = true;
            bool churnew = true;
            bool specialnew = true;

            // Hands cYkiho and DTSFileName to cDts and subscribes cDts_ProgressChange so cDts
            // progress events are relayed; the subscription is made on every call of this method.
            cDts.cYkiho = cYkiho;
            cDts.ProgressChange += new progress_delegate(cDts_ProgressChange);
            cDts.DTSFileName = DTSFileName;

            string fileNameSanjae = sPathName;
            // The given path is the header file. Only its first line is used, parsed by
            // SetChungSanjae into cSL.cZChung, and a false result ends the load with 0 before any
            // detail file is opened.
            System.IO.StreamReader F_Sanjae = new System.IO.StreamReader(fileNameSanjae, System.Text.Encoding.Default);
            //2012-09-06 BOM처리
            F_Sanjae.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

            string strBufferSanjae;
            strBufferSanjae = F_Sanjae.ReadLine();
            if (!SetChungSanjae(strBufferSanjae, cSL))
            {
                F_Sanjae.Close();
                return 0;
            }
            F_Sanjae.Close();

            // From header version 070 upward (a string comparison of three characters) an add-on
            // header is read from the sibling named by replacing the trailing six characters of
            // the path with M010.2. Example: version "071" and path C:\d\ABCM010.1 read
            // C:\d\ABCM010.2, and only a non-blank first line is passed to SetChungSanjae_Ganho.
            if (TrFuncs.StrNCmp(cSL.cZChung.cVersion, "070", 3) >= 0)
            {
                //청구서 가산
                F_Sanjae = new System.IO.StreamReader(TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 6) + "M010.2", System.Text.Encoding.Default);
                F_Sanjae.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);

                strBufferSanjae = F_Sanjae.ReadLine();
                if (strBufferSanjae != null && TrFuncs.LenX(strBufferSanjae.Trim()) > 0)
                {
                    SetChungSanjae_Ganho(strBufferSanjae, cSL);
                }
                F_Sanjae.Close();
            }


            // Base name shared by all detail files: the path without its six-character suffix, so
            // C:\d\ABCM010.1 gives C:\d\ABC.
            string fileNameSanjae1 = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 6);
            string NameSang = "";
            // The prefix depends on two things: whether the path ends in M010.1 (case ignored),
            // and whether strHanGubun is "6" or "7", which picks the 21 variant. Example:
            // C:\d\ABCM010.1 with strHanGubun "1" gives C:\d\ABCM020.1 to .5, the same path with
            // "6" gives ABCM021.1 to .4, and any other ending gives the MS20./MS21. names.
            if (string.Compare(TrFuncs.RMidX(sPathName, 1, 6), "M010.1", true) == 0)
            {
                if (strHanGubun == "6" || strHanGubun == "7") { NameSang = "M021."; }
                else { NameSang = "M020."; }
            }
            else
            {
                if (strHanGubun == "6" || strHanGubun == "7") { NameSang = "MS21."; }
                else { NameSang = "MS20."; }
            }
            string fileNameSanjaeMy = fileNameSanjae1 + NameSang + "1";
            string fileNameSanjaeSang = fileNameSanjae1 + NameSang + "2";
            string fileNameSanjaeJin = fileNameSanjae1 + NameSang + "3";
            string fileNameSanjaeChu = "";
            string fileNameSanjaeSpecial = "";
            // For "6" and "7" there is no Chu file, so numbering stops at .4, which becomes the
            // special-code file; for every other value .4 is the Chu file and .5 the special-code
            // file.
            if (strHanGubun == "6" || strHanGubun == "7") //6:입원진료 7:외래진료
            {
                fileNameSanjaeChu = "";
                fileNameSanjaeSpecial = fileNameSanjae1 + NameSang + "4";
            }
            else
            {
                fileNameSanjaeChu = fileNameSanjae1 + NameSang + "4";
                fileNameSanjaeSpecial = fileNameSanjae1 + NameSang + "5";
            }

            //파일존재여부 Check
            for (int i = 1; i < 6; i++)
            {
                if (i == 5)
                {
                    // For "6" and "7" no .5 exists, so index 5 checks .4 again; because .4 was
                    // already checked at index 4, this cannot fail here.
                    if (strHanGubun == "6" || strHanGubun == "7")
                    {
                        if (System.IO.File.Exists(TrFuncs.MidX(fileNameSanjaeMy, 1, TrFuncs.LenX(fileNameSanjaeMy) - 1) + (i - 1)))
                            continue;
                        return 10 + i;
                    }
                }
                if (!System.IO.File.Exists(TrFuncs.MidX(fileNameSanjaeMy, 1, TrFuncs.LenX(fileNameSanjaeMy) - 1) + (i)))
                {
                    return 10 + i;
                }
            }

            //(5)본인부담상한초과액 Stream Open
            System.IO.StreamReader F_My = new System.IO.StreamReader(fileNameSanjaeMy, System.Text.Encoding.Default);
            F_My.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리
            //(6)상병내역(명세서) Stream Open
            System.IO.StreamReader F_Sang = new System.IO.StreamReader(fileNameSanjaeSang, System.Text.Encoding.Default);
            F_Sang.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리
            //(7)진료내역(진료비) Stream Open
            System.IO.StreamReader F_Jin = new System.IO.StreamReader(fileNameSanjaeJin, System.Text.Encoding.Default);
            F_Jin.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리
            //(8)조제내역 Stream Open
            System.IO.StreamReader F_Chu = null;
            if (strHanGubun == "6" || strHanGubun == "7")
            {
                F_Chu = null;
            }
            else
            {
                F_Chu = new System.IO.StreamReader(fileNameSanjaeChu, System.Text.Encoding.Default);
                F_Chu.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리
            }
            //(9)특수코드 Stream Open
            System.IO.StreamReader F_Special = new System.IO.StreamReader(fileNameSanjaeSpecial, System.Text.Encoding.Default);
            F_Special.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리


            //설 정
            secAria = new TankSecurity.TankARIA(cYkiho, System.Text.Encoding.UTF8);
            secCryp = new TankSecurity.MDCrypto();
            DTS_File_Open(cSL.cZChung.nGubun);

            // The checker gets the same DTS file name and cYkiho as this loader, and its fee
            // tables are initialised from clsPBT before any check runs. The header and add-on data
            // are checked and the header row inserted once, before any statement is read.
            Torvero.BizCheckLayout.clsBizCheckLayout PBC = new Torvero.BizCheckLayout.clsBizCheckLayout(loginInfo);
            PBC.DTSFileName = this.DTSFileName;
            PBC.strYkiho = this.cYkiho;
            PBC.InitTables(clsPBT); // 수가테이블 초기화

            PBC.CheckChungguseoSanjae_New(cSL.cZChung, cSL.cZChungGanho, cSL.cZChungGanhoList);
            InsertSAMFiletoDB_Chung(cSL);

            int iLine = 0;
            int iPos = 0;
            // The line count of the .1 file sets the progress range. It is counted only when a
            // progress handler is attached; otherwise iLine stays 0.
            if (onProgressChange != null)
            {
                iLine = TrFuncs.GetFileMaxLine(fileNameSanjaeMy);
                onProgressChange(iPos, "총라인수 : " + iLine, "", iLine, true, true, true, true);
            }

            int cnt = 0;

            // When the hospital info for loginInfo.cYkiho and the header's treatment month has a
            // cLevel that compares at least "0" on its first character, TrPublic.loginInfo.cJong
            // takes that value, or "2" when it trims to empty. The value stays set on loginInfo
            // after this method returns.
            DataTable dt = clsPBT.get_HospInfor(loginInfo.cYkiho, cSL.cZChung.cJinyymm);
            if (dt.Rows.Count > 0 && TrFuncs.StrNCmp(dt.Rows[0]["cLevel"].ToString().Trim(), "0", 1) >= 0)
            {
                if (dt.Rows[0]["cLevel"].ToString().Trim().Length > 0) { TrPublic.loginInfo.cJong = dt.Rows[0]["cLevel"].ToString().Trim(); }
                else { TrPublic.loginInfo.cJong = "2"; }
            }
            // hosp_level is cJong minus one, kept as text; for example, cJong "3" gives "2".
            cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong.ToString(), true) - 1).ToString();

            // Each line of the .1 file is one statement. cnt counts them for the "cnt / nGunsu"
            // progress text, while iPos advances the progress bar.
            while (F_My.Peek() > -1)
            {
                cnt = cnt + 1;
                strBufferSanjae = F_My.ReadLine();
                if (onProgressChange != null)
                {
                    onProgressChange(++iPos, "총라인수 : " + iLine, "", iLine, true, false, false, false);
                }

                // Cleared before parsing so that no statement inherits detail lists from the
                // previous one.
                cSL.Clear();

                //'환자인적사항 Data Move
                if (!setMyungStdSanjaeIlban(strBufferSanjae, cSL))
                {
                    // A rejected line ends the load with 3 after all readers and the DTS file are
                    // closed. Statements already inserted stay as they are, and InsertDB is not
                    // reached.
                    F_My.Close(); F_Sang.Close(); F_Jin.Close(); if (F_Chu != null) F_Chu.Close(); F_Special.Close();
                    DTS_File_Close(cSL.cZChung.nGubun);
                    return 3;
                }

                //'상병내역 Data Move
                if (F_Sang.Peek() > -1)
                {
                    while (F_Sang.Peek() > -1)
                    {
                        // 같은 내역
                        if (blsangnew == true)
                        {
                            strbuffersang = F_Sang.ReadLine();
                        }
                        //'환자상병 Data Move
                        if (!setMyungStdSanjaeSangbyung(strbuffersang, cSL, cSL.cZMyungList[0].cIlyun, ref blsangnew))
                        {
                            F_My.Close(); F_Sang.Close(); F_Jin.Close(); if (F_Chu != null) F_Chu.Close(); F_Special.Close();
                            DTS_File_Close(cSL.cZChung.nGubun);
                            return 3;
                        }
                        if (!blsangnew)
                        { break; }
                    }
                }
                else
                {
                    // When the file is exhausted but a line is still held (flag false), that held
                    // line is offered to this statement. This is how the last line of the file
                    // reaches its statement.
                    if (!blsangnew)
                    {
                        //'환자상병 Data Move
                        if (!setMyungStdSanjaeSangbyung(strbuffersang, cSL, cSL.cZMyungList[0].cIlyun, ref blsangnew))
                        {
                            F_My.Close(); F_Sang.Close(); F_Jin.Close(); if (F_Chu != null) F_Chu.Close(); F_Special.Close();
                            DTS_File_Close(cSL.cZChung.nGubun);
                            return 3;
                        }
                    }
                }
                //'진료내역 (행위)Data Move
                if (F_Jin.Peek() > -1)
                {
                    while (F_Jin.Peek() > -1)
                    {
                        // 같은 내역
                        if (jinnew == true)
                        {
                            strbufferjin = F_Jin.ReadLine();
                        }
                        //'환자진료 Data Move
                        if (!setMyungStdSanjaeJinryo(strbufferjin, cSL, cSL.cZMyungList[0].cIlyun, ref jinnew))
                        {
                            F_My.Close(); F_Sang.Close(); F_Jin.Close(); if (F_Chu != null) F_Chu.Close(); F_Special.Close();
                            DTS_File_Close(cSL.cZChung.nGubun);
                            return 3;
                        }
                        if (!jinnew)
                        { break; }
                    }
                }
                else
                {
                    // End of the treatment file with a held line: it is offered to the current
                    // statement once.
                    if (!jinnew)
                    {
                        //'환자진료 Data Move
                        if (!setMyungStdSanjaeJinryo(strbufferjin, cSL, cSL.cZMyungList[0].cIlyun, ref jinnew))
                        {
                            F_My.Close(); F_Sang.Close(); F_Jin.Close(); if (F_Chu != null) F_Chu.Close(); F_Special.Close();
                            DTS_File_Close(cSL.cZChung.nGubun);
                            return 3;
                        }
                    }
                }
                //'조제내역Data Move
                if (F_Chu != null)
                {
                    if (F_Chu.Peek() > -1)
                    {
                        while (F_Chu.Peek() > -1)
                        {
                            // 같은 내역
                            if (churnew == true)
                            {
                                strbufferchu = F_Chu.ReadLine();
                            }
                            //'환자조제 Data Move
                            if (!setMyungStdSanjaeChubang(strbufferchu, cSL, cSL.cZMyungList[0].cIlyun, ref churnew))
                            {
                                F_My.Close(); F_Sang.Close(); F_Jin.Close(); F_Chu.Close(); F_Special.Close();
                                DTS_File_Close(cSL.cZChung.nGubun);
                                return 3;
                            }
                            if (!churnew)
                            { break; }
                        }
                    }
                    else
                    {
                        if (!churnew)
                        {
                            //'환자조제 Data Move
                            if (!setMyungStdSanjaeChubang(strbufferchu, cSL, cSL.cZMyungList[0].cIlyun, ref churnew))
                            {
                                F_My.Close(); F_Sang.Close(); F_Jin.Close(); F_Chu.Close(); F_Special.Close();
                                DTS_File_Close(cSL.cZChung.nGubun);
                                return 3;
                            }
                        }
                    }
                }
                //'특수코드Data Move
                if (F_Special.Peek() > -1)
                {
                    while (F_Special.Peek() > -1)
                    {
                        // 같은 내역
                        if (specialnew == true)
                        {
                            strbufferspecial = F_Special.ReadLine();
                        }
                        //'특수 Data Move
                        if (!setMyungStdSanjaeSpecial(strbufferspecial, cSL, cSL.cZMyungList[0].cIlyun, ref specialnew))
                        {
                            F_My.Close(); F_Sang.Close(); F_Jin.Close(); if (F_Chu != null) F_Chu.Close(); F_Special.Close();
                            DTS_File_Close(cSL.cZChung.nGubun);
                            return 3;
                        }
                        if (!specialnew)
                        { break; }
                    }
                }
                else
                {
                    // End of the special-code file with a held line: it is offered to the current
                    // statement once.
                    if (!specialnew)
                    {
                        if (!setMyungStdSanjaeSpecial(strbufferspecial, cSL, cSL.cZMyungList[0].cIlyun, ref specialnew))
                        {
                            F_My.Close(); F_Sang.Close(); F_Jin.Close(); if (F_Chu != null) F_Chu.Close(); F_Special.Close();
                            DTS_File_Close(cSL.cZChung.nGubun);
                            return 3;
                        }
                    }
                }

                if (onProgressChange != null)
                {
                    // Refreshes the progress text with the count of statements read against nGunsu
                    // from the header, without moving the position.
                    onProgressChange(iPos, "총라인수 : " + iLine, cnt.ToString() + " / " + cSL.cZChung.nGunsu, iLine, false, false, true, false);
                }

                // MoveSpecial runs after all detail lines of the statement are in cSL and before
                // the check, so the check and the insert see its result.
                MoveSpecial(cSL);

                //'[03] CheckLayout
                PBC.SamFileCheckChungGuSanjae_New(cSL, clsPBT);
                //' Insert Database

                InsertSAMFiletoDBSanjae(cSL);

                // Write_Error_DTSFile is called per statement only when iUseGubun is 6 or
                // iAllCheck is 1; otherwise it is called just once, after the loop.
                if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iAllCheck == 1) { PBC.Write_Error_DTSFile(cSL, clsPBT); }

                cSL.Clear();
            }

            // After the last statement the header amounts are checked with CheckKeumAek_Sanjae and
            // Write_Error_DTSFile runs again. The DTS file is then closed before
            // cSamLoadV060_dataJubsu and InsertDB are called.
            PBC.CheckKeumAek_Sanjae(cSL.cZChung);
            PBC.Write_Error_DTSFile(cSL, clsPBT);

            DTS_File_Close(cSL.cZChung.nGubun); //파일 Close
            //성형외과적확인 체크 함수
            cSamLoadV060_dataJubsu(this, cSL);

            //'Save Database
            if (2 != TrPublic.loginInfo.iUseGubun)
            {
                InsertDB(cSL.cZChung.nGubun, true, true);
            }

            //'Memo Close
            F_My.Close();
            F_Sang.Close();
            F_Jin.Close();

            if (F_Chu != null)
            {
                F_Chu.Close();
            }

            F_Special.Close();

            // 10 is the only success value; 0, 3 and 11 to 15 are the failure returns of this
            // method.
            return 10;   //모두성공
        }

        /// <summary>
        /// Loads a DRG claim whose header path ends in H010 (the D020 sibling set) or in any other
        /// four characters (the DS20 set). It returns 0, 3, 10 and 11 to 15 as the other loader
        /// does, with 15 also used when the cTRS reader fails.
        /// </summary>
        public int loadStdSamFileDrg(string sPathName, clsLayout cSL, BizLoadBase.clsLoadBase clsPBT)
        {
            // istate counts statements for the progress text; iPos is passed to onProgressChange
            // as it is and stays 0 in this method.
            int istate = 0;
            int iline = 0;
            int iPos = 0;

            string strData = string.Empty;
            string tempShainno = string.Empty;

            string pline = string.Empty;
            string strver = string.Empty;

            string strType = string.Empty;

            string m_strLogSang, m_strLogJin, m_strLogSpecial, m_strLogMyung, m_strLogHaengUi, m_strLogSulgye;
            string m_strLine = string.Empty;
            string strHeader = string.Empty;

            // Buffer/flag pairs for the lookahead reads, as in the other loader, with the extra
            // hang pair for the .5 file.
            string strbuffersang = "";
            string strbufferjin = "";
            string strbufferspecial = "";
            string strbufferhang = "";
            bool blsangnew = true;
            bool jinnew = true;
            bool specialnew = true;
            bool hangnew = true;

            cDts.cYkiho = cYkiho;
            cDts.ProgressChange += new progress_delegate(cDts_ProgressChange);
            cDts.DTSFileName = DTSFileName;

            // tempShainno is the path without its last four characters. Example: C:\d\ABCH010
            // gives C:\d\ABC and siblings C:\d\ABCD020.1 to .6; any other ending gives ABCDS20.1
            // to .6. Note that the .5 name is read through F_I_Haengui, while the .6 name is read
            // through F_MyungHaengUi by cTRS.
            tempShainno = TrFuncs.MidX(sPathName, 1, TrFuncs.LenX(sPathName) - 4);
            if (string.Compare(TrFuncs.RMidX(sPathName, 1, 4), "H010", true) == 0)
            {
                m_strLogSang = tempShainno + "D020.2";
                m_strLogJin = tempShainno + "D020.3";
                m_strLogSpecial = tempShainno + "D020.4";
                m_strLogMyung = tempShainno + "D020.1";
                m_strLogHaengUi = tempShainno + "D020.6";
                m_strLogSulgye = tempShainno + "D020.5";
            }
            else
            {
                m_strLogSang = tempShainno + "DS20.2";
                m_strLogJin = tempShainno + "DS20.3";
                m_strLogSpecial = tempShainno + "DS20.4";
                m_strLogMyung = tempShainno + "DS20.1";
                m_strLogHaengUi = tempShainno + "DS20.6";
                m_strLogSulgye = tempShainno + "DS20.5";
            }

            System.IO.StreamReader F_MyungIlban = new System.IO.StreamReader(sPathName, System.Text.Encoding.Default);
            F_MyungIlban.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리
            // Only the first line of the header file is read. Its first three characters form
            // strver, which decides below whether the .5 file is used, and strType is fixed at "0"
            // for setChung.
            pline = F_MyungIlban.ReadLine();        //청구서1, 명세서1
            strType = "0";
            strver = TrFuncs.MidX(pline, 1, 3);

            // Requires .1 to .4, and .5 only from strver "084" upward (string comparison). So
            // "083" skips .5, while "084" with .5 missing returns 15. The .6 file is not required
            // here, and a missing D020.2 returns 12.
            for (int i = 1; i < 6; i++)
            {
                if (i == 5) //total_sul(계산서) 한개 추가되면서 형태가 변경된것
                {
                    if (TrFuncs.StrNCmp(strver, "084", 3) < 0)
                    {
                        continue;
                    }
                }
                if (string.Compare(TrFuncs.RMidX(sPathName, 1, 4), "H010", true) == 0)
                {
                    if (System.IO.File.Exists(tempShainno + "D020." + i)) { } //file exist
                    else
                    {
                        return 10 + i;
                    }
                }
                else
                {
                    if (System.IO.File.Exists(tempShainno + "DS20." + i)) { } //file exist
                    else
                    {
                        return 10 + i;
                    }
                }
            }

            // The .6 file is optional. cTRS is created only together with its reader, so a
            // non-null cTRS below also means F_MyungHaengUi is open.
            System.IO.StreamReader F_MyungHaengUi = null;
            clsSamLoadTRS cTRS = null;
            if (System.IO.File.Exists(m_strLogHaengUi))
            {
                F_MyungHaengUi = new System.IO.StreamReader(m_strLogHaengUi, System.Text.Encoding.Default);
                cTRS = new clsSamLoadTRS();
            }

            // setChung parses the header line into cSL; a false result returns 0.
            if (!setChung(pline, strType, strver, cSL))
            {
                F_MyungIlban.Close();
                return 0;
            }
            F_MyungIlban.Close();

            if (F_MyungHaengUi != null)
            {
                // The first line of .6 is its header. Its characters 4 to 13 must equal the
                // claim's cChungnum, or the load returns 11. Its first three characters become
                // cTRS.sVer, which selects Read_Line_2 (from "T04" up) or Read_Line.
                strHeader = F_MyungHaengUi.ReadLine();
                if (cSL.cZChung.cChungnum != TrFuncs.MidX(strHeader, 4, 10))
                {
                    return 11;
                }
                cTRS.sVer = TrFuncs.MidX(strHeader, 1, 3);
            }

            // The detail files are checked again just before each is opened, and any missing one
            // here returns 11, whatever its number.
            if (!System.IO.File.Exists(m_strLogMyung))
            {
                return 11;
            }
            System.IO.StreamReader F_I_Myung = new System.IO.StreamReader(m_strLogMyung, System.Text.Encoding.Default);
            F_I_Myung.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리
            if (!System.IO.File.Exists(m_strLogSang))
            {
                return 11;
            }
            System.IO.StreamReader F_I_Sang = new System.IO.StreamReader(m_strLogSang, System.Text.Encoding.Default);
            F_I_Sang.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리
            if (!System.IO.File.Exists(m_strLogJin))
            {
                return 11;
            }
            System.IO.StreamReader F_I_Jin = new System.IO.StreamReader(m_strLogJin, System.Text.Encoding.Default);
            F_I_Jin.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리
            if (!System.IO.File.Exists(m_strLogSpecial))
            {
                return 11;
            }
            System.IO.StreamReader F_I_Special = new System.IO.StreamReader(m_strLogSpecial, System.Text.Encoding.Default);
            F_I_Special.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리
            System.IO.StreamReader F_I_Haengui = null;
            // The .5 reader exists only from strver "084" upward. The later loop over it sits
            // behind the same comparison, so it never touches a null reader.
            if (TrFuncs.StrNCmp(strver, "084", 3) >= 0)
            {
                if (!System.IO.File.Exists(m_strLogSulgye))
                {
                    return 11;
                }
                F_I_Haengui = new System.IO.StreamReader(m_strLogSulgye, System.Text.Encoding.Default);
                F_I_Haengui.BaseStream.Seek(0, System.IO.SeekOrigin.Begin); //2012-09-06 BOM처리
            }


            secAria = new TankSecurity.TankARIA(cYkiho, System.Text.Encoding.UTF8);
            secCryp = new TankSecurity.MDCrypto();

            // This loader always opens and closes the DTS file with 8, not with the header's
            // nGubun.
            DTS_File_Open(8); //파일 Open


            Torvero.BizCheckLayout.clsBizCheckLayout PBC = new Torvero.BizCheckLayout.clsBizCheckLayout(loginInfo);
            PBC.DTSFileName = this.DTSFileName;
            PBC.strYkiho = this.cYkiho;
            PBC.InitTables(clsPBT); // 수가테이블 초기화

            DataTable dt_hos2 = null;
            // dt_hos2 is filled by reference and later passed to every statement check.
            HospInfoSet(cSL, clsPBT, ref dt_hos2);


            // The hospital rates are reloaded after onHpInfo runs only when the add-on or co-payment rate
            // is 0. This makes those values take effect for this load.
            if (onHpInfo != null)
            {
                if (cSL.cZChung.hosp_gasan == 0 || cSL.cZChung.hosp_bonin == 0)
                {
                    onHpInfo();
                    HospInfoSet(cSL, clsPBT, ref dt_hos2); //2014.11.03 즉시적용하기 위함.
                }
            }

            // Unlike the other loader, this one does not look up hospital info here and uses cJong
            // as it already stands; cJong "1" gives hosp_level "0".
            cSL.cZChung.hosp_level = (TrFuncs.StrToInt(TrPublic.loginInfo.cJong, true) - 1).ToString();  // 분류번호-1


            // The header is checked with CheckChungguseo and its row inserted once, before any
            // statement.
            PBC.CheckChungguseo(cSL.cZChung);
            InsertSAMFiletoDB_Chung(cSL);


            iline = 0;
            if (onProgressChange != null)
            {
                // The progress range is the number of lines in the .1 file, and it is counted only
                // when a handler is attached.
                iline = TrFuncs.GetFileMaxLine(m_strLogMyung);
                onProgressChange(iPos, "총명세서수 : " + iline, "", iline, true, true, true, true);
            }

            // One .1 line per statement. Progress is reported before the line is parsed, so the
            // count shown includes the statement currently being loaded.
            while (F_I_Myung.Peek() > -1)
            {
                istate = istate + 1;
                strData = F_I_Myung.ReadLine();

                if (onProgressChange != null)
                {
                    onProgressChange(iPos, "총라인수 : " + iline, istate + " / " + cSL.cZChung.nGunsu, iline, false, false, true, false);
                }

                cSL.Clear();
                //'환자인적사항 Data Move
                if (!setMyungStd060DrgIlban(strData, cSL))
                {
                    if (F_MyungHaengUi != null) F_MyungHaengUi.Close();
                    F_I_Myung.Close();
                    F_I_Sang.Close();
                    F_I_Jin.Close();
                    F_I_Special.Close();


                    if (F_I_Haengui != null)
                        F_I_Haengui.Close();

                    DTS_File_Close(8); //파일 Close

                    return 3;
                }

                // When the .6 file is open, it is advanced once per statement with tag "A" and the
                // statement line. On failure, m_strLine is passed to TrFuncs.btnOk, all readers
                // are closed and the method returns 15.
                if (cTRS != null)
                {
                    if (TrFuncs.StrNCmp(cTRS.sVer, "T04", 3) >= 0)
                    {
                        if (!cTRS.Read_Line_2(ref F_MyungHaengUi, cSL, strData, "A", ref m_strLine))
                        {
                            TrFuncs.btnOk(m_strLine, "확인");
                            F_MyungHaengUi.Close();
                            F_I_Myung.Close();
                            F_I_Sang.Close();
                            F_I_Jin.Close();
                            F_I_Special.Close();

                            if (F_I_Haengui != null)
                            {
                                F_I_Haengui.Close();
                            }

                            DTS_File_Close(8); //파일 Close

                            return 15;
                        }
                    }
                    else
                    {
                        if (!cTRS.Read_Line(ref F_MyungHaengUi, cSL, strData, "A", ref m_strLine))
                        {
                            TrFuncs.btnOk(m_strLine, "확인");
                            F_MyungHaengUi.Close();
                            F_I_Myung.Close();
                            F_I_Sang.Close();
                            F_I_Jin.Close();
                            F_I_Special.Close();

                            if (F_I_Haengui != null)
                            {
                                F_I_Haengui.Close();
                            }

                            DTS_File_Close(8); //파일 Close

                            return 15;
                        }
                    }
                }


                //'1명 명세서
                if (F_I_Sang.Peek() > -1)
                {
                    while (F_I_Sang.Peek() > -1)
                    {
                        if (blsangnew == true)
                        {
                            strbuffersang = F_I_Sang.ReadLine();
                        }

                        //'환자상병 Data Move
                        if ((!setMyungStd060DrgSangbyung(strbuffersang, cSL, cSL.cZMyungList[0].cIlyun, ref blsangnew)))
                        {
                            if (F_MyungHaengUi != null) F_MyungHaengUi.Close();
                            F_I_Myung.Close();
                            F_I_Sang.Close();
                            F_I_Jin.Close();
                            F_I_Special.Close();


                            if (F_I_Haengui != null)
                                F_I_Haengui.Close();

                            DTS_File_Close(8); //파일 Close

                            return 3;
                        }
                        if (!blsangnew)
                        { break; }

                    }
                }
                else
                {
                    // End of the disease file with a held line: it is offered to this statement
                    // once.
                    if (!blsangnew)
                    {
                        //'환자상병 Data Move
                        if (!setMyungStd060DrgSangbyung(strbuffersang, cSL, cSL.cZMyungList[0].cIlyun, ref blsangnew))
                        {
                            if (F_MyungHaengUi != null) F_MyungHaengUi.Close();
                            F_I_Myung.Close();
                            F_I_Sang.Close();
                            F_I_Jin.Close();
                            F_I_Special.Close();


                            if (F_I_Haengui != null)
                                F_I_Haengui.Close();

                            DTS_File_Close(8); //파일 Close

                            return 3;
                        }
                    }


                }

                //'진료
                if (F_I_Jin.Peek() > -1)
                {
                    while (F_I_Jin.Peek() > -1)
                    {
                        if (jinnew)
                        {
                            strbufferjin = F_I_Jin.ReadLine();
                        }
                        //'환자진료 Data Move
                        if (!setMyungStdDrgJinryo(strbufferjin, cSL, cSL.cZMyungList[0].cIlyun, ref jinnew))
                        {
                            if (F_MyungHaengUi != null) F_MyungHaengUi.Close();
                            F_I_Myung.Close();
                            F_I_Sang.Close();
                            F_I_Jin.Close();
                            F_I_Special.Close();


                            if (F_I_Haengui != null)
                                F_I_Haengui.Close();

                            DTS_File_Close(8); //파일 Close

                            return 3;
                        }
                        if (!jinnew)
                        { break; }
                    }


                }
                else
                {
                    // End of the treatment file with a held line: it is offered to this statement
                    // once.
                    if (!jinnew)
                    {
                        //'환자진료 Data Move
                        if (!setMyungStdDrgJinryo(strbufferjin, cSL, cSL.cZMyungList[0].cIlyun, ref jinnew))
                        {
                            if (F_MyungHaengUi != null) F_MyungHaengUi.Close();
                            F_I_Myung.Close();
                            F_I_Sang.Close();
                            F_I_Jin.Close();
                            F_I_Special.Close();


                            if (F_I_Haengui != null)
                                F_I_Haengui.Close();

                            DTS_File_Close(8); //파일 Close

                            return 3;
                        }
                    }
                }



                //'특수
                if (F_I_Special.Peek() > -1)
                {
                    while (F_I_Special.Peek() > -1)
                    {
                        if (specialnew)
                        {
                            strbufferspecial = F_I_Special.ReadLine();
                        }
                        //'환자특수 Data Move
                        if (!setMyungStd060DrgSpecial(strbufferspecial, cSL, cSL.cZMyungList[0].cIlyun, ref specialnew))
                        {
                            if (F_MyungHaengUi != null) F_MyungHaengUi.Close();
                            F_I_Myung.Close();
                            F_I_Sang.Close();
                            F_I_Jin.Close();
                            F_I_Special.Close();


                            if (F_I_Haengui != null)
                            {
                                F_I_Haengui.Close();
                            }
                            DTS_File_Close(8); //파일 Close
                            return 3;
                        }
                        if (!specialnew)
                        { break; }
                    }


                }
                else
                {
                    // End of the special-code file with a held line: it is offered to this
                    // statement once.
                    if (!specialnew)
                    {
                        if (!setMyungStd060DrgSpecial(strbufferspecial, cSL, cSL.cZMyungList[0].cIlyun, ref specialnew))
                        {
                            if (F_MyungHaengUi != null) F_MyungHaengUi.Close();
                            F_I_Myung.Close();
                            F_I_Sang.Close();
                            F_I_Jin.Close();
                            F_I_Special.Close();


                            if (F_I_Haengui != null)
                            {
                                F_I_Haengui.Close();
                            }
                            DTS_File_Close(8); //파일 Close
                            return 3;
                        }
                    }
                }



                // The .5 file is read only from strver "084" upward, matching the condition under
                // which F_I_Haengui was opened.
                if (TrFuncs.StrNCmp(strver, "084", 3) >= 0)
                {
                    //'행위
                    if (F_I_Haengui.Peek() > -1)
                    {
                        // Each .5 line that the current statement keeps (hangnew still true) is
                        // followed by a cTRS read from .6 with tag "C" and that line. A line left
                        // for the next statement breaks out before the cTRS call, so the call
                        // happens only when a statement accepts the line.
                        while (F_I_Haengui.Peek() > -1)
                        {
                            if (hangnew)
                            {
                                strbufferhang = F_I_Haengui.ReadLine();
                            }
                            //'환자행위 Data Move
                            if (!setMyungStd060DrgHaengwi(strbufferhang, cSL, cSL.cZMyungList[0].cIlyun, ref hangnew))
                            {
                                if (F_MyungHaengUi != null) F_MyungHaengUi.Close();
                                F_I_Myung.Close();
                                F_I_Sang.Close();
                                F_I_Jin.Close();
                                F_I_Special.Close();
                                F_I_Haengui.Close();
                                DTS_File_Close(8); //파일 Close

                                return 3;
                            }
                            if (!hangnew)
                            {
                                break;
                            }

                            // The cTRS version chooses the reader the same way as for the "A"
                            // read. A failure returns 15 after closing all readers and the DTS
                            // file.
                            if (cTRS != null)
                            {
                                if (TrFuncs.StrNCmp(cTRS.sVer, "T04", 3) >= 0)
                                {
                                    if (!cTRS.Read_Line_2(ref F_MyungHaengUi, cSL, strbufferhang, "C", ref m_strLine))
                                    {
                                        TrFuncs.btnOk(m_strLine, "확인");
                                        F_MyungHaengUi.Close();
                                        F_I_Myung.Close();
                                        F_I_Sang.Close();
                                        F_I_Jin.Close();
                                        F_I_Special.Close();
                                        if (F_I_Haengui != null)
                                        {
                                            F_I_Haengui.Close();
                                        }

                                        DTS_File_Close(8); //파일 Close

                                        return 15;
                                    }
                                }
                                else
                                {
                                    if (!cTRS.Read_Line(ref F_MyungHaengUi, cSL, strbufferhang, "C", ref m_strLine))
                                    {
                                        TrFuncs.btnOk(m_strLine, "확인");
                                        F_MyungHaengUi.Close();
                                        F_I_Myung.Close();
                                        F_I_Sang.Close();
                                        F_I_Jin.Close();
                                        F_I_Special.Close();
                                        if (F_I_Haengui != null)
                                        {
                                            F_I_Haengui.Close();
                                        }

                                        DTS_File_Close(8); //파일 Close

                                        return 15;
                                    }
                                }
                            }
                        }


                    }
                    else
                    {
                        // End of the .5 file with a held line: it is offered once, and the cTRS
                        // "C" read follows only if the setter leaves hangnew true.
                        if (!hangnew)
                        {
                            //'환자행위 Data Move
                            if (!setMyungStd060DrgHaengwi(strbufferhang, cSL, cSL.cZMyungList[0].cIlyun, ref hangnew))
                            {
                                if (F_MyungHaengUi != null) F_MyungHaengUi.Close();
                                F_I_Myung.Close();
                                F_I_Sang.Close();
                                F_I_Jin.Close();
                                F_I_Special.Close();
                                F_I_Haengui.Close();
                                DTS_File_Close(8); //파일 Close

                                return 3;
                            }

                            if (hangnew && (cTRS != null))
                            {
                                if (TrFuncs.StrNCmp(cTRS.sVer, "T04", 3) >= 0)
                                {
                                    if (!cTRS.Read_Line_2(ref F_MyungHaengUi, cSL, strbufferhang, "C", ref m_strLine))
                                    {
                                        TrFuncs.btnOk(m_strLine, "확인");
                                        F_MyungHaengUi.Close();
                                        F_I_Myung.Close();
                                        F_I_Sang.Close();
                                        F_I_Jin.Close();
                                        F_I_Special.Close();
                                        F_I_Haengui.Close();

                                        DTS_File_Close(8); //파일 Close

                                        return 15;
                                    }
                                }
                                else
                                {
                                    if (!cTRS.Read_Line(ref F_MyungHaengUi, cSL, strbufferhang, "C", ref m_strLine))
                                    {
                                        TrFuncs.btnOk(m_strLine, "확인");
                                        F_MyungHaengUi.Close();
                                        F_I_Myung.Close();
                                        F_I_Sang.Close();
                                        F_I_Jin.Close();
                                        F_I_Special.Close();
                                        F_I_Haengui.Close();

                                        DTS_File_Close(8); //파일 Close

                                        return 15;
                                    }
                                }
                            }


                        }
                    }
                }

                if (onProgressChange != null)
                {
                    // Refreshes the progress text after all detail files were read for this
                    // statement.
                    onProgressChange(iPos, "총라인수 : " + iline, istate + " / " + cSL.cZChung.nGunsu, iline, false, false, true, false);
                }

                // MoveSpecial runs before the check. SamFileCheckChungGuDRG_Read uses dt_hos2 from
                // HospInfoSet, and each statement is inserted and cleared before the next line is
                // read.
                MoveSpecial(cSL);

                PBC.SamFileCheckChungGuDRG_Read(cSL, clsPBT, dt_hos2);
                //' Insert Database
                InsertSAMFiletoDBDRG(cSL);

                cSL.Clear();
            }

            // After the last statement the header amounts are checked and Write_Error_DTSFile runs
            // once. All readers are then closed, with the two optional ones closed only if they
            // were opened, and finally the DTS file is closed.
            PBC.CheckKeumAek(cSL.cZChung);
            PBC.Write_Error_DTSFile(cSL, clsPBT);

            F_I_Myung.Close();
            F_I_Sang.Close();
            F_I_Jin.Close();
            F_I_Special.Close();

            if (F_I_Haengui != null)
            {
                F_I_Haengui.Close();
            }

            if (F_MyungHaengUi != null)
            {
                F_MyungHaengUi.Close();
            }

            DTS_File_Close(8); //파일 Close

            // Below version "084", B11.EDT beside the DTS file is opened in append mode and closed
            // at once. This creates it empty when missing and leaves any existing content
            // unchanged.
            if (TrFuncs.StrNCmp(strver, "084", 3) < 0)
            {
                System.IO.StreamWriter swLog = new System.IO.StreamWriter(DTSFileName + "B11.EDT", true, System.Text.Encoding.Default);
                swLog.Close();
            }

            //성형외과적확인 체크 함수
            cSamLoadV060_dataJubsu(this, cSL);

            //'Save Database
            if (TrPublic.loginInfo.iUseGubun != 2)
            {
                InsertDB(8, true, true);
            }

            // 10 means every statement was loaded; the failure returns are 0, 3, 11 and 15, and 12
            // to 15 for a missing file.
            return 10;            //모두 성공
        }

        #endregion
    }
}
