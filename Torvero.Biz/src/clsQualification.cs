/*
 * Checks the special-case code recorded on each claim line against qualification data from an
 * external web service, and stores each mismatch as a message row. qualification_Main picks a
 * table prefix from nGubun, builds the in-memory error table, deletes this claim's earlier
 * messages of the same three codes, and loads the lines to check. It then walks the lines grouped
 * by decrypted patient id and calls the native WebService.dll once per group. Mismatches go
 * through WriteError into dtErrList, and err_db_write inserts them into the _MYMSG table.
 * ProgressChange is raised without a null check, so a handler must be attached before
 * qualification_Main runs.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace Torvero
{
    public class clsQualification
    {
        /// <summary>
        /// Message-kind codes that end up in the cMsgGbn column of each error row and then in
        /// cMsgGubun of the inserted message.
        /// </summary>
        const char OMISSION = '2';
        const char POSSIBLE = '3';
        const char FORM_CAUTION = '5';
        const char FORM_ADJUST = '6';

        /// <summary>
        /// Comes from sqlConn.GetsqlConn in the constructor, and the delete, select and insert
        /// queries all use it; qualification_Main disconnects it on every return path.
        /// </summary>
        private sqlConn dbMain;
        /// <summary>
        /// Filled by qualification_mynae_road and sorted by cJumin; it is null when the query
        /// fails.
        /// </summary>
        DataTable dtMynae;
        /// <summary>
        /// Created anew by table_layout_setting at the start of each run, so messages never carry
        /// over from an earlier call.
        /// </summary>
        DataTable dtErrList;
        
        //공단 웹서비스
        [DllImport("WebService.dll", EntryPoint = "WS_Ping")]
        static extern int WS_Ping(string sUrl);
        /// <summary>
        /// Parameters added with WS_AddParam are sent by the next WS_Qualify call, which returns -1
        /// on failure and otherwise a value that is passed to WS_GetValue as nSeq; WS_Close is
        /// called once each group's values have been read.
        /// </summary>
        [DllImport("WebService.dll", EntryPoint = "WS_Qualify")]
        static extern int WS_Qualify(string sURL);
        [DllImport("WebService.dll", EntryPoint = "WS_Approval")]
        static extern int WS_Approval(string sURL);
        [DllImport("WebService.dll", EntryPoint = "WS_Cancel")]
        static extern int WS_Cancel(string sURL);
        [DllImport("WebService.dll", EntryPoint = "WS_AddParam")]
        static extern int WS_AddParam(string sKey, string sValue);
        [DllImport("WebService.dll", EntryPoint = "WS_GetValue")]
        static extern int WS_GetValue(int nSeq, string sKey, byte[] sValue);
        [DllImport("WebService.dll", EntryPoint = "WS_Close")]
        static extern int WS_Close();

        //진행상황 Delegate
        public event progress_delegate ProgressChange;

        /// <summary>
        /// Set at the start of qualification_Main; the load and the delete and insert queries read
        /// these fields, not the method arguments.
        /// </summary>
        string sYkiho = string.Empty;
        string sChungnum = string.Empty;

        public clsQualification(clsLoginInfo loginInfo)
        {
            this.dbMain = sqlConn.GetsqlConn(loginInfo);
        }

        //자격 조정 차트번호  
        public int qualification_Main(string sChungnum, string sYkiho, int nGubun, int iQGbn)
        {
            int _return = 0;
            int _WS = 0;
            // Each returned value is read into a fresh 300-byte buffer and decoded with the system
            // default encoding, with trailing zero bytes removed.
            byte[] _reItem = new byte[300];
            string sReValue = string.Empty;
            string sReValue2 = string.Empty;
            string sPayrestricdt = string.Empty;//공단 limitdt
            string sTableName = string.Empty;
            ArrayList arSpecial = new ArrayList();
            ArrayList arIlyun = new ArrayList();
            // Keyed with the login's cYkiho; cJumin and cSujin are stored encrypted, so patients
            // are compared and sent by their decrypted values.
            TankSecurity.TankARIA clsAria = new TankSecurity.TankARIA(TrPublic.loginInfo.cYkiho, System.Text.Encoding.UTF8);

            this.sYkiho = sYkiho;
            this.sChungnum = sChungnum;

            int iTotal, iCurrent;
            iCurrent = iTotal = 0;
            ProgressChange(iCurrent, "점검 단계 3 : 공단자격조회 점검자료 삭제중입니다. ", string.Empty, iTotal, true, true, true, false);

            // Maps nGubun to the table prefix used by every query; for example 3 gives "PC", so
            // the tables are PC_MYNAE, PC_CGNAE, PC_SPECIAL and PC_MYMSG, and any value without a
            // case, including 1, gives "MD".
            switch (nGubun)
            {
                case 2:
                    sTableName = "KM";
                    break;
                case 3:
                    sTableName = "PC";
                    break;
                case 8:
                    sTableName = "DRG";
                    break;
                case 9:
                    sTableName = "PG";
                    break;
                default:
                    sTableName = "MD";
                    break;
            }

            //1)항목 정리
            table_layout_setting();
            //2)이전의 데이터 지워주기 
            if (qualification_mynae_delete(sTableName) == false)
            {
                // Return codes: 1 success, 2 delete failed, 3 load failed, 4 any exception, 5 web
                // service error, 6 message insert failed.
                dbMain.Disconnect();
                return 2;
            }
            ProgressChange(iCurrent, "점검 단계 3 : 공단자격조회 대상 로드중입니다.", string.Empty, iTotal, false, true, false, false);
            //3)대상 항목들 로드하기 
            if (qualification_mynae_road(sTableName) == false)
            {
                dbMain.Disconnect();
                return 3;
            }

            // When no rows are loaded, the loop below is skipped and only the empty message list
            // is written.
            iTotal = dtMynae.Rows.Count;
            ProgressChange(iCurrent, "점검 단계 3 : 공단자격조회 점검중입니다.", string.Empty, iTotal, false, true, false, true);

            try
            {
                #region WebService Integration
                // Rows arrive sorted by cJumin, and rows for the same patient are gathered into
                // arSpecial. The service is queried when the patient changes or after the last
                // row, and the query uses the previous row (i - 1), which is the last row of the
                // finished group.
                for(int i = 0 ; dtMynae.Rows.Count > 0 && i <= dtMynae.Rows.Count ; i ++)
                {
                    // The extra pass at i == Count only flushes the last group, so it reports no
                    // progress.
                    if (i < dtMynae.Rows.Count)
                        ProgressChange(++ iCurrent ,"점검 단계 3 : 공단자격조회 점검중입니다.", (i + 1) + "/" + dtMynae.Rows.Count, iTotal, true, false, true, false );

                    // Trace for rows A, A, B: i=0 starts the group with A's first line; i=1
                    // matches and adds the second line; i=2 differs, so the A group is queried
                    // from row 1 and B starts a new group; i=3 equals Count and queries B from row
                    // 2.
                    if (i == 0)
                    {
                        arSpecial.Add(dtMynae.Rows[i]["vcSpecial"].ToString().Trim());
                        arIlyun.Add(dtMynae.Rows[i]["cIlyun"].ToString());
                    }
                    else
                    {
                        if (i < dtMynae.Rows.Count && clsAria.Decrypt(dtMynae.Rows[i]["cJumin"].ToString()) == clsAria.Decrypt(dtMynae.Rows[(i-1)]["cJumin"].ToString()))
                        {                            
                            arSpecial.Add(dtMynae.Rows[i]["vcSpecial"].ToString().Trim());
                            arIlyun.Add(dtMynae.Rows[i]["cIlyun"].ToString());
                            
                            // The group is queried once the next patient starts or the rows run
                            // out.
                            continue;
                        }
                        _WS = WS_AddParam("sujinjaJuminNo", clsAria.Decrypt(dtMynae.Rows[(i - 1)]["cJumin"].ToString()));
                        // Users whose cUserGubun is "1" send a fixed institution code instead of
                        // sYkiho.
                        if(TrPublic.loginInfo.cUserGubun == "1")
                            _WS = WS_AddParam("ykiho", "31100058");
                        else
                            _WS = WS_AddParam("ykiho", sYkiho);

                        // The diagnosis date is sent only when the group's last row has cResult
                        // "4" or a cBohum other than "4"; the load query turns a null cBohum into
                        // '4'.
                        if (dtMynae.Rows[i - 1]["cResult"].ToString() == "4" || dtMynae.Rows[i - 1]["cBohum"].ToString().Trim() != "4")
                            _WS = WS_AddParam("diagDt", dtMynae.Rows[i - 1]["cdGesiil"].ToString());

                        _WS = WS_AddParam("sujinjaJuminNm", clsAria.Decrypt(dtMynae.Rows[i - 1]["cSujin"].ToString()));
                        _WS = WS_AddParam("date", DateTime.Now.ToString("yyyyMMdd-HHmmss"));
                        _WS = WS_AddParam("clientInfo", "127.0.0.1");
                        _WS = WS_AddParam("operatorJuminNo", TrPublic.loginInfo.sSocialSecurity);
                        _WS = WS_AddParam("msgType", "M1");

                        _WS = WS_Qualify("http://api.nhic.or.kr:1443/services/nhic?WSDL");

                        // On -1 nothing is written; messages collected for earlier groups are
                        // dropped, and the old messages were already deleted in step 2.
                        if (_WS == -1)
                        {
                            WS_Close();
                            System.Windows.Forms.MessageBox.Show("Error Code : " + _WS.ToString());
                            dbMain.Disconnect();
                            return 5;
                        }

                        sReValue = sReValue2 = string.Empty;
                        _reItem = new byte[300];
                        // disRegPrson2 goes into sReValue2 and disRegPrson4 into sReValue; both
                        // are compared below.
                        WS_GetValue(_WS, "disRegPrson2", _reItem);
                        sReValue2 = Encoding.Default.GetString(_reItem).Replace("\0", "");

                        _reItem = new byte[300];
                        WS_GetValue(_WS, "disRegPrson4", _reItem);
                        sReValue = Encoding.Default.GetString(_reItem).Replace("\0", "");

                        _reItem = new byte[300];
                        WS_GetValue(_WS, "payRestricDt", _reItem);
                        sPayrestricdt = Encoding.Default.GetString(_reItem).Replace("\0", "");

                        // A line is flagged only when its vcSpecial equals neither 15-character
                        // slice that MidX takes from position 5 of the two returned values.
                        for(int j = 0 ; j < arSpecial.Count ; j ++)
                        {
                            if (TrFuncs.MidX(sReValue,5,15).Trim() != arSpecial[j].ToString() && TrFuncs.MidX(sReValue2,5,15).Trim() != arSpecial[j].ToString())
                            {
                                    // For cBohum "4" with a valid payRestricDt that today has
                                    // reached (an 8-character compare of yyyyMMdd strings), MS0326
                                    // or MS0327 replaces MS0324, and continue skips the MS0324
                                    // message.
                                    if (dtMynae.Rows[i - 1]["cBohum"].ToString().Trim() == "4" && TrFuncs.IsValidDateTime(sPayrestricdt))
                                    {
                                        DateTime di = DateTime.Now;

                                        if (TrFuncs.StrNCmp(di.ToString("yyyyMMdd"), sPayrestricdt, 8) >= 0)
                                        {
                                            if(dtMynae.Rows[i -1]["cResult"].ToString() == "4")
                                                WriteError(FORM_ADJUST, "MS0326", arIlyun[j].ToString(), 5, 0, "", "", "");
                                            else
                                                WriteError(FORM_ADJUST, "MS0327", arIlyun[j].ToString(), 5, 0, "", "", TrFuncs.MidX(sPayrestricdt,1,4) + "-" + TrFuncs.MidX(sPayrestricdt,5,2) + "-" + TrFuncs.MidX(sPayrestricdt,7,2) + "일부로 자격상실");
                                            continue;
                                        }
                                    }

                                    // The explanation holds the recorded value followed by both
                                    // returned slices, so a maintainer can see which values failed
                                    // to match.
                                    WriteError(FORM_ADJUST, "MS0324", arIlyun[j].ToString(), 5, 0, "", "", "기입내역 : " + arSpecial[j] + " 공단자료 : " + TrFuncs.MidX(sReValue,5,15).Trim() + TrFuncs.MidX(sReValue2,5,15));
                            }
                        }
                        // The finished group is emptied and seeded with the current row, which
                        // starts the next patient's group.
                        arSpecial.Clear();
                        arIlyun.Clear();
                        if (i < dtMynae.Rows.Count)
                        {
                            arSpecial.Add(dtMynae.Rows[i]["vcSpecial"].ToString());
                            arIlyun.Add(dtMynae.Rows[i]["cIlyun"].ToString());
                        }
                        WS_Close();
                    }
                    #endregion
                }

                ProgressChange(iCurrent ,"점검 단계 3 : 공단자격조회 오류내역 정리작업중입니다.", string.Empty, iTotal, false, true, false, false );
                // Messages are inserted only after every group has been checked, so any failure
                // earlier in the loop leaves no new messages in the table.
                if (err_db_write(sTableName) == false)
                {
                    dbMain.Disconnect();
                    return 6;
                }
            }
            catch (Exception)
            {
                dbMain.Disconnect();
                return 4;
            }
            dbMain.Disconnect();
            return 1;
        }

        #region FUNCTION --> 자격 조정 SQL QUERY 구문
        /// <summary>
        /// Doubles single quotes so that a value can sit inside a quoted SQL literal;
        /// Convert.ToString turns null into an empty string.
        /// </summary>
        private static string SqlText(object oValue)
        {
            return Convert.ToString(oValue).Replace("'", "''");
        }

        /// <summary>
        /// Removes only this claim's MS0324, MS0326 and MS0327 messages, so a rerun does not
        /// duplicate them, and messages with other codes stay in place.
        /// </summary>
        private bool qualification_mynae_delete(string sTableName)
        {
            string sSql = string.Empty;
            sSql = sSql + " DELETE ";
            sSql = sSql + TrPublic.loginInfo.sHospDBName + sTableName + "_MYMSG";
            sSql = sSql + " WHERE cYkiho  = '" + SqlText(TrPublic.loginInfo.cYkiho) + "' ";
            sSql = sSql + " AND cChungnum = '" + SqlText(this.sChungnum) + "' ";
            sSql = sSql + " AND ( cMsgCode  = 'MS0324' ";
            sSql = sSql + "       OR cMsgCode  = 'MS0326' ";
            sSql = sSql + "       OR cMsgCode  = 'MS0327' ) ";

            // CmdExecute returning -1 is treated as failure; any other count, zero included,
            // counts as success.
            if (dbMain.CmdExecute(sSql) == -1)
                return false;
            return true;
        }

        /// <summary>
        /// Inner joins mean that only lines with a claim header row and an MT014 special row are
        /// loaded; isnull supplies defaults of '4' for cBohum and '1' for cResult.
        /// </summary>
        private bool qualification_mynae_road(string sTableName)
        {
            string sSql = string.Empty;
            sSql = string.Empty;
            sSql = sSql + " SELECT  my.cIlyun , ";
            sSql = sSql + "         my.cJumin, ";
            sSql = sSql + "         my.cdGesiil, ";
            sSql = sSql + "         isnull(cg.cBohum, '4')     cBohum, ";
            sSql = sSql + "         isnull(my.cResult, '1')    cResult, ";
            sSql = sSql + "         isnull(my.cSujin, '')      cSujin, ";
            sSql = sSql + "         isnull(sp.vcSpecial, '')   vcSpecial ";
            sSql = sSql + " FROM "  + TrPublic.loginInfo.sHospDBName + sTableName + "_MYNAE my ";
            sSql = sSql + " INNER JOIN " + TrPublic.loginInfo.sHospDBName + sTableName + "_CGNAE cg ";
            sSql = sSql + " ON cg.cYkiho = my.cYkiho ";
            sSql = sSql + " AND cg.cChungnum = my.cChungnum ";
            sSql = sSql + " INNER JOIN " + TrPublic.loginInfo.sHospDBName + sTableName + "_SPECIAL sp ";
            sSql = sSql + " ON my.cYkiho = sp.cYkiho ";
            sSql = sSql + " AND my.cChungnum = sp.cChungnum ";
            sSql = sSql + " AND my.cIlyun = sp.cIlyun ";
            sSql = sSql + " AND sp.cCode = 'MT014'";
            sSql = sSql + " WHERE my.cYkiho = '" + SqlText(sYkiho) + "' ";
            sSql = sSql + " AND my.cChungnum = '" + SqlText(sChungnum) + "' ";
            // The grouping in qualification_Main compares only adjacent rows, so this ordering is
            // what puts a patient's lines next to each other.
            sSql = sSql + " ORDER BY my.cJumin  ";

            this.dtMynae = dbMain.CmdTable(sSql);

            // A null table makes qualification_Main return 3.
            if (dtMynae == null)
                return false;

            return true;
        }

        #endregion

        #region ERR Function
        /// <summary>
        /// All columns are strings, so WriteError stores iFile and iLine as text and compares them
        /// as text in its filter.
        /// </summary>
        private void table_layout_setting()
        {
            dtErrList = new DataTable();
            dtErrList.Columns.Add("cIlyun", System.Type.GetType("System.String"));
            dtErrList.Columns.Add("nFile", System.Type.GetType("System.String"));
            dtErrList.Columns.Add("nLine", System.Type.GetType("System.String"));
            dtErrList.Columns.Add("cCode", System.Type.GetType("System.String"));
            dtErrList.Columns.Add("cErrCode", System.Type.GetType("System.String"));
            dtErrList.Columns.Add("cChubangnum", System.Type.GetType("System.String"));
            dtErrList.Columns.Add("cErrModify", System.Type.GetType("System.String"));
            dtErrList.Columns.Add("cMsgGbn", System.Type.GetType("System.String"));
        }
        //error object
        private void WriteError(char cMsgGbn, string sErrCode, string sIlyun, int iFile, int iLine, string sCode, string sChubangnum, string sErrModify)
        {
            // A row whose line, file, line number, code, error code and prescription number all
            // match an existing row is skipped; cErrModify and cMsgGbn are not part of this key,
            // so the first message written is the one kept.
            if (dtErrList.Select(" cIlyun = '" + sIlyun + "' and nFile = '" + iFile + "' and nLine = '" + iLine + "' and cCode = '" + sCode + "' and cErrCode = '" + sErrCode + "' and cChubangnum = '" + sChubangnum + "' ").Length == 0)
                dtErrList.Rows.Add(new object[]{sIlyun, iFile.ToString(), iLine.ToString(), sCode, sErrCode, sChubangnum, sErrModify, cMsgGbn});
        }

        //리스트 DB_QUERY    Table명은 인자값으로 전달
        private bool err_db_write(string sTableName)
        {
            string sSql = string.Empty;

            // Each message is one INSERT with empty cSimsaStep, cSayu and ckComplete; the first
            // failure returns false, and rows inserted before it stay in the table.
            for (int i = 0; i < dtErrList.Rows.Count; i++)
            {
                sSql = " INSERT INTO "
                    + TrPublic.loginInfo.sHospDBName + sTableName + "_MYMSG( " 
                    + " cYkiho, "
                    + " cChungnum,  "
                    + " cIlyun, "
                    + " cMsgGubun, "
                    + " cMsgCode, "
                    + " cSimsaStep, "
                    + " cSayu, "
                    + " ckComplete, "
                    + " vcExplanation "
                    + " )  VALUES( "
                    + " '" + SqlText(TrPublic.loginInfo.cYkiho) + "'" + "         , "
                    + " '" + SqlText(this.sChungnum) + "'" + "                        , "
                    + " '" + SqlText(dtErrList.Rows[i]["cIlyun"]) + "'" + "     , "
                    + " '" + SqlText(dtErrList.Rows[i]["cMsgGbn"]) + "'" + "    , "
                    + " '" + SqlText(dtErrList.Rows[i]["cErrCode"]) + "'" + "   , "
                    + " ''" + "                                          , "
                    + " ''" + "                                          , "
                    + " ''" + "                                          , "
                    + " '" + SqlText(dtErrList.Rows[i]["cErrModify"]) + "'" + "') ";

                if (dbMain.CmdExecute(sSql) == -1)
                    return false;
            }
            return true;
        }

        #endregion

    }
}
