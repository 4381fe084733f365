/*
 * Runs the check pass for one cChungnum and cYkiho pair. It loads the header values through
 * tr_Expert_cgnae_road and the detail rows into dtMynae. It then walks those rows in order,
 * collecting consecutive rows that share a resident number and name into s_Mynae. Each time that
 * group ends, the check steps run on it. Finally it writes the deduplicated adjustment and message
 * logs through the insert methods. Counters, lists and tables live in instance fields shared by
 * every step, and Dispose or DisposeWithEngine releases them between runs.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Specialized;
using System.Windows.Forms;
using Microsoft.Win32;
using BizMasterObject;
using System.IO;
using BizLoadBase;
using Torvero.BizSamLoad;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// 환자 내역
        /// </summary>
        public event pridiction_asp_yoyang_fetche yoyang_data
        {
            add { dlgYoyangData += value; }
            remove { dlgYoyangData -= value; }
        }
        /// <summary>
        /// 작업 진행상황을 알려줍니다
        /// </summary>
        public event progress_delegate ProgressChange
        {
            // Subscribers are kept in dlgProgressChange, and every call site in tr_Expert_main
            // checks that field for null first, so progress reporting is skipped when nobody
            // listens.
            add { dlgProgressChange += value; }
            remove { dlgProgressChange -= value; }
        }

        /// <summary>
        /// 병원 DB명
        /// </summary>
        public string DTSFileName { set; get; }

        /// <summary>
        /// Closes the dbMain connection and releases the loaded data; the null checks let it run
        /// even when a collection was never built, and it leaves the step counters as they are.
        /// </summary>
        public void Dispose()
        {
            dbMain.Disconnect();
            clsLoadFile.Dispose();

            if (dtMynae != null) { dtMynae.Dispose(); }
            if (exptbase != null) { exptbase.Clear(); }
            if (s_aitmt != null) { s_aitmt.Clear(); }
            if (s_CBNAE != null) { s_CBNAE.Clear(); }
            if (s_JRNAE != null) { s_JRNAE.Clear(); }
            if (s_Mynae != null) { s_Mynae.Clear(); }
            if (s_Mynae_Msg != null) { s_Mynae_Msg.Dispose(); }
            if (s_SANG != null) { s_SANG.Clear(); }

            task = null;
        }
        /// <summary>
        /// Releases the same data as Dispose but leaves dbMain connected, and it zeroes the
        /// counters the check steps advance so a later tr_Expert_main call starts counting from
        /// zero.
        /// </summary>
        public void DisposeWithEngine()
        {
            clsLoadFile.Dispose();

            if (dtMynae != null) { dtMynae.Dispose(); }
            if (exptbase != null) { exptbase.Clear(); }
            if (s_aitmt != null) { s_aitmt.Clear(); }
            if (s_CBNAE != null) { s_CBNAE.Clear(); }
            if (s_JRNAE != null) { s_JRNAE.Clear(); }
            if (s_Mynae != null) { s_Mynae.Clear(); }
            if (s_Mynae_Msg != null) { s_Mynae_Msg.Dispose(); }
            if (s_SANG != null) { s_SANG.Clear(); }

            task = null;

            nTaskCnt = 0;							  // mynae count
            nChubangCnt = 0;						  // mynae cnt
            cntMynae = 0;							  // committee count
            nSujinCnt = 0;							  // sujin count
            nSujinCnt_2 = 0;						  // sujin count
            nCrtCnt = 0;							  // crt cnt
            nSpInforCnt = 0;						  // sinhup sang count
            nSpInforCodeCnt = 0;					  // sinhup sang code count
            nSangCnt = 0;							  // sinhup sang count
            cntJangb = 0;							  // jangbi count
            nTask_DasangCnt = 0;                      // 대상중
            nTask_SunhaengACnt = 0;                   // 순차 선행
            nTask_SunhaengBCnt = 0;				      // 상호 배타
            nTask_DasangACnt = 0;					  // 같은수가
            nTask_SunhaengRCnt = 0;					  // 일방 배타
            nSujin_MsgCnt = 0;						  // 결과내역 message
            nSujin_JojCnt = 0;						  // 결과내역 조정점
            nChung_JojCnt = 0;						  // 합산내역 조정점
            nChung_MsgCnt = 0;						  // 합산내역 message
            nDescCnt = 0;

        }
        // string ykiho
        // research master, monthly committee, journal file, customer file
        public int tr_Expert_main(string cChungnum, string cYkiho,
            clsLoadBase clsPBT, clsLayout cSamLayout)
        {
            // These are stored first because later steps read them: tr_Expert_cgnae_road reads
            // clsLoadFile.cZChung outside mode 1, and the local branch of tr_auto_jcc15_load reads
            // clsLB.s3Year.
            clsLB = clsPBT;
            clsLoadFile = cSamLayout;

            int nCurRowPos, nProgressMaximum;
            int idx;
            int nDasangACnt = 0; int nMsgACnt = 0;
            int nErr_Code = 0;
            int nCurYear, nCurMonth;
            char bBohum1_ange = 'N';
            char bBohum2_ange = 'N';
            // bIbwon_spec 입원명세서
            char bIbwon_spec = 'N';
            string strSpecSeqNo = "";
            string strIbwonSpec = "";
            long sujin_cnt = 0;
            

            nCurRowPos = nProgressMaximum = 0;
            try
            {
                if (dlgProgressChange != null)
                {
                    dlgProgressChange(nProgressMaximum, "", "", 0, true, false, false, false);
                }

                strYkiho = cYkiho;
                strChungNum = cChungnum;
            }
            catch (Exception e)
            {
                // A start-up failure is shown to the user and the run continues, except in mode 2,
                // where it ends the run with 1 and no dialog.
                if (TrPublic.loginInfo.iUseGubun != 2)
                {
                    TrFuncs.btnOk(e.Message.ToString(), "오류");
                }
                else
                { 
                    return 1; 
                }
            }

            // Sets sExpert_Jinyymm, sExpert_ChungGubun and sExpert_BohumCode; the loop below
            // indexes sExpert_BohumCode[0].
            if (tr_Expert_cgnae_road() == 1) return 1;               //exit the program

            tr_Expert_mynae_message_struct();                        // mynae message struct
            // Runs only while sCheckEquip is empty. Afterwards it holds a registry value
            // (defaulting to "Y") or "Not Found", so later runs on the same instance skip this
            // block and the equipment reload unless sCheckEquip is cleared. CreateSubKey opens the
            // key, creating it if absent.
            if (sCheckEquip == "" && TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 5 && TrPublic.loginInfo.iUseGubun != 6 && TrPublic.loginInfo.iAllCheck != 1 && TrPublic.loginInfo.iAllCheck != 2)
            {
                try
                {
                    RegistryKey regkey = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");
                    sCheckEquip = regkey.GetValue("Rule_Check_Equip", "Y").ToString();
                    sCheckDoctor = regkey.GetValue("Rule_Check_Doctor", "Y").ToString();
                }
                catch 
                {
                    sCheckEquip = "Not Found";
                    sCheckDoctor = "Not Found";
                }

                tr_auto_jcc15_load();                                  // hospital jangbi file
            }

            clJojLog = new collection_Jojung_Log();
            clMsgLog = new collection_Message_Log();

            // Copies at most 8 characters of strYkiho into sYkiho.
            TrFuncs.StrNCpy(ref sYkiho, strYkiho, 8);                // sYkiho set

            if (tr_Expert_mynae_road() == 1) return 1;               // get the first junga record
            
            bIbwon_spec = (char)78;//N
            bBohum1_ange = bBohum2_ange = (char)78;//N
            nSujinCnt = 0;
            sujin_cnt = 0;

            nCurYear = nCurMonth = 0;

            //s_Mynae memory init
            tr_Expert_mynae_resetting();
            tr_Expert_sang_resetting();
            tr_Expert_cbnae_resetting();
            tr_Expert_jrnae_resetting();

            // Slot 0 receives the first row when cntMynae is 0.
            s_Mynae.Add(new CLS_JG_MYNAE());

            if (dlgProgressChange != null)
            {
                // One more than the row count, matching the loop's extra pass; with 5 rows the
                // label runs "0/6" through "5/6".
                nCurRowPos = dtMynae.Rows.Count + 1;
            }
            
            cntMynae = 0;
            int nRatio = dtMynae.Rows.Count / 10;
            if (nRatio > 10)
                nRatio = 10;
            else if (dtMynae.Rows.Count < 10)
                nRatio = 1;
            
            RegistryKey regInfo;
            // The three rule flags come from the registry, defaulting to "Y" when a value is
            // missing; modes 3 and 6 and iAllCheck 1 or 2 force all three to "Y" without reading
            // it.
            if (TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 6 && TrPublic.loginInfo.iAllCheck != 1 && TrPublic.loginInfo.iAllCheck != 2)
            {
                regInfo = Registry.CurrentUser.CreateSubKey("TelreLix_Registry_Admin");

                strRule_Yaka_OK = regInfo.GetValue("Rule_Yaka_OK", "Y").ToString();
                strRule_Exam_OK = regInfo.GetValue("Rule_Exam_OK", "Y").ToString();
                strRule_Yak_Result = regInfo.GetValue("Rule_Yak_Result_OK", "Y").ToString();
                regInfo.Close();

                if (dlgProgressChange != null)
                {
                    dlgProgressChange(nProgressMaximum,
                    "점검 단계 2 : 심사점검 진행중입니다.", "", nCurRowPos, false, true, false, true);
                }

            }
            else
            { 
                strRule_Yaka_OK = "Y";
                strRule_Exam_OK = "Y";
                strRule_Yak_Result = "Y";
            }

            cntMynae = 0;

            // The bound is inclusive. The extra pass loads blank data through
            // tr_Expert_mynae_data_space, so the last real patient compares unequal and its group
            // is checked like every earlier one.
            while (cntMynae <= dtMynae.Rows.Count)    // committee count
            {
                if (cntMynae < dtMynae.Rows.Count)
                {
                    // Parses row cntMynae into the sExpert_ fields that the same-patient test
                    // below compares against.
                    if (tr_Expert_mynae_fetch() == 1) return 1;     //parse the mynae record
                }
                else
                { 
                    tr_Expert_mynae_data_space(); 
                }

                if (dlgProgressChange != null)
                {
                    dlgProgressChange(nProgressMaximum = nProgressMaximum + 1
                        , "", cntMynae + "/" + nCurRowPos, nCurRowPos, true, false, true, true);
                }

                // The first row has no earlier record to compare with, so it is only stored.
                if (cntMynae == 0)
                {
                    tr_Expert_mynae_move_data();
                    sujin_cnt++;
                }
                else
                {
                    // 장소확인이상자 (원외처방에서 한함)
                    if (s_Mynae[nSujinCnt].cOffcInjType[0] == '1' && sExpert_BohumCode[0] == '4')
                    {
                        // s_Mynae[nSujinCnt] is still the previously stored row, not the one just
                        // fetched. This flag, and the spec numbers collected with it, mark the
                        // whole group.
                        strIbwonSpec += s_Mynae[nSujinCnt].cSpecSeqNo + "|";
                        bIbwon_spec = (char)89;//Y
                    }

                    // nSujinCnt is raised by one only for the tr_Expert_sang_load_2 call and
                    // restored before it is used as an index again. A result of 1 from
                    // tr_Expert_Ibwon_Spec_Chk records the spec number and raises bBohum1_ange.
                    if (s_Mynae[nSujinCnt].cAppSmlClauseCls[0] == '1')
                    {
                        if (sExpert_BohumCode[0] == '5' || sExpert_BohumCode[0] == '1' || sExpert_BohumCode[0] == '2' || sExpert_BohumCode[0] == '7' || sExpert_BohumCode[0] == '8')
                        {
                            nSujinCnt++;

                            if (tr_Expert_sang_load_2() != 0) { nErr_Code = EXIT_ERR; break; } 

                            nSujinCnt--;
                            string yy = s_Mynae[nSujinCnt].cSpecSeqNo;
                            nMsgACnt = tr_Expert_Ibwon_Spec_Chk(yy);

                            if (nMsgACnt == 1)
                            {
                                strSpecSeqNo += s_Mynae[nSujinCnt].cSpecSeqNo + "|";
                                bBohum1_ange = 'Y';
                            }
                        }
                    }

                    // Both resident number and name must match to stay in the group. A match
                    // appends an empty slot for the incoming row; a name difference alone starts a
                    // new group.
                    if (s_Mynae[nSujinCnt].cPatJuminNo.Equals(sExpert_Jumin) && s_Mynae[nSujinCnt].cPatName.Equals(sExpert_SujinName))
                    {
                        s_Mynae.Add(new CLS_JG_MYNAE());
                        nSujinCnt++;
                    }
                    else
                    {
                        // cBohoAge starts as 'X' for every finished group and keeps that value
                        // when a flagged group skips the checks below.
                        cBohoAge = (char)88;
                        ++nSujinCnt;

                        // If any of the three flags is 'Y', the group's check steps are skipped
                        // and only the flags and collected strings are reset for the next group.
                        if (bIbwon_spec == 'Y' || bBohum2_ange == 'Y' || bBohum1_ange == 'Y')
                        {
                            strIbwonSpec = "";
                            strSpecSeqNo = "";
                            bIbwon_spec = bBohum2_ange = bBohum1_ange = (char)78;//N
                        }
                        else
                        {
                            // The seventh character of the group's last resident number (index 6)
                            // chooses 'W' for 0 to 4 or 9 and 'Y' for any other character.
                            switch (s_Mynae[nSujinCnt - 1].cPatJuminNo[6])
                            {
                                case (char)48: ///0
                                case (char)49: ///1
                                case (char)50: ///2
                                case (char)51: ///3
                                case (char)52: ///4
                                case (char)57: ///9
                                    cBohoAge = (char)87; ///W  1세 이하
                                    break;

                                default:
                                    cBohoAge = (char)89; ///Y
                                    break;
                            }
                            // The two-digit fields at positions 3 and 5 are read as a month and a
                            // day. For example, nCurYear 2 with nCurMonth 30 fails the February
                            // test and sets 'Y'. A month of 13 or a day of 0 also sets 'Y',
                            // whatever the seventh character gave.
                            nCurYear = TrFuncs.StrToInt(TrFuncs.MidX(s_Mynae[nSujinCnt - 1].cPatJuminNo, 3, 2));
                            nCurMonth = TrFuncs.StrToInt(TrFuncs.MidX(s_Mynae[nSujinCnt - 1].cPatJuminNo, 5, 2));
                            if (nCurYear == 0 || nCurYear > 12 || nCurMonth == 0 || nCurMonth > 31)
                            {
                                cBohoAge = (char)89;
                            }
                            if (nCurYear == 2 && nCurMonth > 29)
                            {
                                cBohoAge = (char)89;
                            }

                            // Failures here end the run at once with 1, while the fetch and seek
                            // failures below break out of the loop and return 1 after it.
                            if (tr_Expert_sang_injungcheck() != 0) { return 1; }
                            if (jf_dtSpecial_load() == 1) return 1;

                            if (nDasangACnt != 0)
                            {
                                tr_expert_mynae_msg(true, s_Mynae[nSujinCnt-1].cSpecSeqNo, "3001");
                            }
                            else
                            {
                                if (tr_Expert_jrnae_cbnae_fetch() != 0)
                                {
                                    nErr_Code = EXIT_ERR;
                                    break;
                                }
                                // These two steps run in this order for the finished group and
                                // stop the whole loop on the first nonzero result.
                                if (tr_Expert_lm_seek_task_prec() != 0)
                                {
                                    nErr_Code = EXIT_ERR;
                                    break;
                                }
                                // 1개 이상일경우
                                if (nTask_DasangCnt > 0)
                                {
                                    // Runs only when tr_Expert_lm_seek_task_prec left at least one
                                    // entry counted in nTask_DasangCnt.
                                    tr_expert_dasang_sunhaeng_sharing();//same
                                }
                            }

                        }
                        nDasangACnt = 0;
                        nMsgACnt = 0;

                        // Releases the finished group's data, then adds the slot that
                        // tr_Expert_mynae_move_data fills with the incoming row.
                        tr_Expert_mynae_memory_free();
                        s_Mynae.Add(new CLS_JG_MYNAE());
                      
                    }
                    // Copies the row parsed this pass, or the blank data on the final pass, into
                    // s_Mynae[nSujinCnt].
                    tr_Expert_mynae_move_data();
                    sujin_cnt++;
                }

                cntMynae++;
            }

            // Errors from the loop are reported only here, after the loop has ended.
            if (nErr_Code != 0) { return 1; }

            // Holds one key per line that the insert methods receive: trimmed cMprscGrantNo,
            // trimmed cSpecSeqNo and cLnNo joined as text. For example, "A1", "00012" and 3 give
            // "A1000123".
            System.Collections.Specialized.StringDictionary dic = new StringDictionary();

            idx = 0;
            for (idx = 0; idx < clJojLog.Count; idx++)
            {
                // Entries whose cSubtaskId starts with a listed code are left out; the codes are
                // compared over 6 or 8 characters. A repeated key is added once.
                if (TrFuncs.StrNCmp(clJojLog[idx].cSubtaskId, "140108", 6) != 0 &&
                    TrFuncs.StrNCmp(clJojLog[idx].cSubtaskId, "140169", 6) != 0 &&
                    TrFuncs.StrNCmp(clJojLog[idx].cSubtaskId, "140183", 6) != 0 &&
                    TrFuncs.StrNCmp(clJojLog[idx].cSubtaskId, "140198", 6) != 0 &&
                    TrFuncs.StrNCmp(clJojLog[idx].cSubtaskId, "180102", 6) != 0 &&
                    TrFuncs.StrNCmp(clJojLog[idx].cSubtaskId, "311402", 6) != 0 &&
                    TrFuncs.StrNCmp(clJojLog[idx].cSubtaskId, "323902", 6) != 0 &&
                    TrFuncs.StrNCmp(clJojLog[idx].cSubtaskId, "14000702", 8) != 0 && 
                    !dic.ContainsKey(clJojLog[idx].cMprscGrantNo.Trim() +
                                    clJojLog[idx].cSpecSeqNo.Trim() + clJojLog[idx].cLnNo.ToString()))
                {
                    dic.Add(clJojLog[idx].cMprscGrantNo.Trim() +
                            clJojLog[idx].cSpecSeqNo.Trim() + clJojLog[idx].cLnNo.ToString() , string.Empty);
                }
            }

            idx = 0;
            for (idx = 0; idx < clMsgLog.Count; idx++)
            {
               
                    // The message log has one more excluded code than the adjustment log. It
                    // shares dic, so a line already keyed from the adjustment log is not added
                    // again.
                    if (TrFuncs.StrNCmp(clMsgLog[idx].cSubtaskId, "140108", 6) != 0 &&
                    TrFuncs.StrNCmp(clMsgLog[idx].cSubtaskId, "140183", 6) != 0 &&
                    TrFuncs.StrNCmp(clMsgLog[idx].cSubtaskId, "140169", 6) != 0 &&
                     TrFuncs.StrNCmp(clMsgLog[idx].cSubtaskId, "140198", 6) != 0 &&
                    TrFuncs.StrNCmp(clMsgLog[idx].cSubtaskId, "140230", 6) != 0  &&
                    TrFuncs.StrNCmp(clMsgLog[idx].cSubtaskId, "180102", 6) != 0 &&
                    TrFuncs.StrNCmp(clMsgLog[idx].cSubtaskId, "311402", 6) != 0 &&
                    TrFuncs.StrNCmp(clMsgLog[idx].cSubtaskId, "323902", 6) != 0 &&
                    TrFuncs.StrNCmp(clMsgLog[idx].cSubtaskId, "14000702", 8) != 0 &&
                    !dic.ContainsKey(clMsgLog[idx].cMprscGrantNo.Trim() +
                    clMsgLog[idx].cSpecSeqNo.Trim() + clMsgLog[idx].cLnNo.ToString()))
                {
                    dic.Add(clMsgLog[idx].cMprscGrantNo.Trim() +
                    clMsgLog[idx].cSpecSeqNo.Trim() + clMsgLog[idx].cLnNo.ToString(), string.Empty);
                }
            }

            if (nSujin_JojCnt > 0)
            {
                // Each insert runs only when its counter shows entries. The message insert also
                // needs the adjustment insert to have returned 0.
                nErr_Code = tr_expert_jrnae_insert(dic); // 조정점을 문제점 테이블에 입력
            }

            if (nChung_MsgCnt > 0 && nErr_Code == 0)
            {
                nErr_Code = tr_expert_jrmsg_insert(dic); // 공단 메시지를 문제점 테이블에 입력
            }
            dic.Clear();

            // A failed insert returns 1 before the cleanup below, leaving the message rows,
            // counters and logs from this run in place.
            if (nErr_Code != 0)
            {
                return 1;
            }

            // Clears this run's messages and counters so the next call on the instance starts from
            // zero.
            s_Mynae_Msg.Rows.Clear();       

            nSujin_MsgCnt = nChung_JojCnt = nSujin_JojCnt = nChung_MsgCnt = nChubangCnt = 0;

            clJojLog = null;
            clMsgLog = null;

            tr_Expert_chung_memory_free(); // chung 배열   

            h_Specials.Clear();

            //심사백
            if (1 == TrPublic.loginInfo.iUseGubun)
            {
                // Only mode 1 disconnects here; other modes keep dbMain open until Dispose.
                dbMain.Disconnect();
            }

            return 0;
        }


        private int tr_auto_hospdata_load()	// 병원코드 가져오기
        {
            return 0;
        }

        private int tr_auto_jcc15_load()	// 장비코드 가져오기
        {
            string[] sBuff;
            DataRow tmpRow;
            string strQuery;

            // Remote mode reads equipment rows from a pipe-separated file under the application
            // folder instead of querying the database.
            if (TrPublic.loginInfo.blLocal == false) // REMOTE
            {
                dtJangb = new DataTable();

                dtJangb.Columns.Add("cOtftCd", System.Type.GetType("System.String"));
                dtJangb.Columns.Add("cAdptFrDt", System.Type.GetType("System.String"));
                dtJangb.Columns.Add("cAdptToDt", System.Type.GetType("System.String"));

                if (System.IO.File.Exists(TrPublic.AppPath + "\\Environment\\GH_JANGB.SET"))
                {
                    StreamReader sr = new StreamReader(TrPublic.AppPath + "\\Environment\\GH_JANGB.SET", Encoding.Default);

                    while (sr.Peek() > -1)
                    {
                        sBuff = sr.ReadLine().Split('|');

                        // Lines with fewer fields than ENUM_GH_JANGB has names are skipped before
                        // any index is read. The cAdptToDt field is compared over 8 characters
                        // with the date three years before today, so only rows still valid within
                        // that window are kept.
                        if (sBuff.Length >= Enum.GetNames(typeof(ENUM_GH_JANGB)).Length &&
                                TrFuncs.StrNCmp(sBuff[(int)ENUM_GH_JANGB.cAdptToDt], TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3), 8) >= 0)
                        {
                            tmpRow = dtJangb.NewRow();

                            tmpRow["cOtftCd"] = sBuff[(int)ENUM_GH_JANGB.cOtftCd]; 			// cOtftCd
                            tmpRow["cAdptFrDt"] = sBuff[(int)ENUM_GH_JANGB.cAdptFrDt];        // cAdptFrDt
                            tmpRow["cAdptToDt"] = sBuff[(int)ENUM_GH_JANGB.cAdptToDt];		//cAdptToDt

                            dtJangb.Rows.Add(tmpRow);
                        }
                    }

                    // Marks the added rows as unchanged, so the table holds no pending changes.
                    dtJangb.AcceptChanges();

                    sr.Close();
                }

                // When the file is missing, dtJangb stays empty and cntJangb becomes 0.
                cntJangb = dtJangb.Rows.Count;
            }
            else
            { // LOCAL
                // Local mode selects the same three columns from GH_JANGB for this ykiho, keeping
                // rows with a positive equipment count whose end date is not before clsLB.s3Year.
                strQuery = "";
                strQuery = strQuery + " SELECT cEquCode       cOtftCd    ,              " ;
                strQuery = strQuery + "        cdApplyStart   cAdptFrDt  ,              " ;
                strQuery = strQuery + "        cdApplyEnd     cAdptToDt                 " ;
                strQuery = strQuery + "   FROM " + TrPublic.loginInfo.sHospDBName + "GH_JANGB                                ";
                strQuery = strQuery + "  WHERE cYkiho = '" + EscapeSqlText(strYkiho) + "'              ";
                strQuery = strQuery + "    AND dEquCnt > 0                            ";
                strQuery = strQuery + "    AND cdApplyEnd >= '" + clsLB.s3Year + "' ; ";

                dtJangb = dbMain.CmdTable(strQuery);
                // A null result from CmdTable is returned as 1.
                if (dtJangb == null) { return 1; }
                cntJangb = dtJangb.Rows.Count;
            }
            return 0;

        }

        /// <summary>
        /// architecture of mynae_message_table
        /// </summary>
        private void tr_Expert_mynae_message_struct() // architecture of mynae_message_table
        {
            // A new table is built on each call, so messages from an earlier run are dropped. All
            // four columns hold strings.
            s_Mynae_Msg = new DataTable();
            s_Mynae_Msg.Columns.Clear();

            s_Mynae_Msg.Columns.Add("cSpecSeqNo", System.Type.GetType("System.String"));   // 심사번호
            s_Mynae_Msg.Columns.Add("cMsgCd", System.Type.GetType("System.String"));				// 메시지내용코드

            s_Mynae_Msg.Columns.Add("cSamePat", System.Type.GetType("System.String"));				// 동일환자여부
            s_Mynae_Msg.Columns.Add("cBelong", System.Type.GetType("System.String"));				// 해당값

            s_Mynae_Msg.Rows.Clear();
        }


        private int tr_Expert_cgnae_road()
        {
            string cYkiho = "";

            // Mode 1 reads the header from MD_CGNAE; the isnull defaults fill a blank cBunya with
            // ' ', cBohum with '4' and cChungGubun with '0'.
            if (TrPublic.loginInfo.iUseGubun == 1) // 심사백
            {
                cYkiho = "";
                cYkiho += " SELECT cJinyymm              ,          ";
                cYkiho += "        cBunya=isnull(cBunya, ' ')   ,          ";
                cYkiho += "        cBohum=isnull(cBohum, '4')   ,          ";
                cYkiho += "        cChungGubun=isnull(cChungGubun, '0')        ";
                cYkiho += "   FROM " + TrPublic.loginInfo.sHospDBName + "MD_CGNAE                         ";
                cYkiho += "  WHERE cChungnum    = '" + EscapeSqlText(strChungNum) + "' ";
                cYkiho += "    AND cYkiho       = '" + EscapeSqlText(strYkiho) + "' ";

                DataTable dt = dbMain.CmdTable(cYkiho);
                // A null result from CmdTable ends the run, and tr_Expert_main returns 1.
                if (dt == null) { return 1; }
                if (dt.Rows.Count == 0)
                {
                    // The first six characters of today's converted date give the year-month used
                    // when no row or no cJinyymm exists.
                    sExpert_Jinyymm = TrFuncs.MidX(TrFuncs.ConvStrYMD(DateTime.Now), 1, 6);
                }
                else if (dt.Rows[0]["cJinyymm"].Equals(System.DBNull.Value))
                {
                    sExpert_Jinyymm = TrFuncs.MidX(TrFuncs.ConvStrYMD(DateTime.Now), 1, 6);
                }
                else
                {
                    sExpert_Jinyymm = dt.Rows[0]["cJinyymm"].ToString();
                }

                if (dt.Rows.Count > 0)
                {
                    sExpert_ChungGubun = dt.Rows[0]["cChungGubun"].ToString();
                    sExpert_BohumCode = dt.Rows[0]["cBohum"].ToString();
                }
                else
                {
                    // With no header row, the same defaults as the SQL isnull values are used.
                    sExpert_ChungGubun = "0";
                    sExpert_BohumCode = "4";
                }
            }
            else
            {
                // Other modes take the values from the loaded layout's cZChung, with the same
                // current year-month fallback when cJinyymm is empty.
                if (clsLoadFile.cZChung.cJinyymm == "" || clsLoadFile.cZChung.cJinyymm == string.Empty)
                {
                    sExpert_Jinyymm = TrFuncs.MidX(TrFuncs.ConvStrYMD(DateTime.Now), 1, 6);
                }
                else
                {
                    sExpert_Jinyymm = clsLoadFile.cZChung.cJinyymm;
                }
                if (clsLoadFile.cZChung.cChungGubun == "" || clsLoadFile.cZChung.cChungGubun == string.Empty)
                {
                    sExpert_ChungGubun = "0";
                }
                else
                { 
                    sExpert_ChungGubun = clsLoadFile.cZChung.cChungGubun;
                }
                // cBohum is copied without a default here, unlike mode 1.
                sExpert_BohumCode = clsLoadFile.cZChung.cBohum;
            }
            // In either mode a blank or space-only sChungGubun becomes "0".
            if (sExpert_ChungGubun.Trim() == "" || sExpert_ChungGubun == " ")
            {
                sExpert_ChungGubun = "0";
            }

            return 0;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, for example
        /// "O'K" becomes "O''K"; null is returned unchanged.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
