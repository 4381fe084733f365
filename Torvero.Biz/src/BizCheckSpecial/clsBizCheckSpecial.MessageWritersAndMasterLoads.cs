/*
 * Turns check results into outputs and loads master data for insurance recalculation. Check
 * messages are copied three ways: into Prediction_Output records in clsLoadFile.outputs, into
 * local MD_JRMSG/MD_CBMSG rows inside one transaction, or into lines appended to a .MSG file.
 * Master tables (doctor counts, job-group counts, dispensing fees) come from .SET files under
 * Environment when TrPublic.loginInfo.blLocal is false, or from hospital-database queries when it
 * is true, and only rows ending within three years of today are kept. The remaining methods change
 * shared class state in place: the s_Mynae surgery-count cache, the s_Mynae_Msg rows counted by
 * nSujin_MsgCnt, the adjustment log clJojLog with sJojungCase and nSujin_JojCnt, and the s_aitmt
 * records counted by nCrtCnt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using BizLoadBase;
using BizMasterObject;
using Torvero.BizSamLoad;
using System.Collections.Specialized;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region ▒ 총괄메세지 점검 ▒

        #region ▶ 총괄 잡음 점검
        /// <summary>
        /// Builds one Prediction_Output for each of the first gsi_cnt messages and appends it to
        /// clsLoadFile.outputs. Returns 0 on success and 1 if any exception occurs. Outputs added
        /// before the exception stay in the list.
        /// </summary>
        private int chunggusimsa_jojung_msg(cls_gsa_mesg_collection gsa_mesg,
                                            StringCollection gsa_conf_rst_code,
                                            int gsi_cnt)
        {
            int    li_ind_cnt, li_cnt;
            int    li_rtn = 0;
            clsReference.Prediction_Output stPrediction_Output;

            try
            {

                // gsi_cnt must not exceed the number of messages in gsa_mesg, or the indexer
                // throws and the method returns 1.
                li_cnt = gsi_cnt;

                for (li_ind_cnt = 0; li_ind_cnt < li_cnt; li_ind_cnt++)
                {

                    stPrediction_Output = new clsReference.Prediction_Output();

                    string cChart = string.Empty;
                    string cSujin = string.Empty;

                    // The first cZMyungList entry whose trimmed cIlyun equals the trimmed message
                    // sequence number supplies the chart and sujin values. If no entry matches,
                    // both stay empty.
                    foreach (clsZMyung cz in this.clsLoadFile.cZMyungList)
                    {
                        if (cz.cIlyun.Trim() == gsa_mesg[li_ind_cnt].c_spec_seq_no.Trim())
                        {
                            cChart = cz.cChart.Trim();
                            cSujin = cz.cSujin.Trim();
                            break;
                        }
                    }

                    stPrediction_Output.cIlyun     = gsa_mesg[li_ind_cnt].c_spec_seq_no.Trim();
                    stPrediction_Output.cChart     = cChart;
                    stPrediction_Output.cSujin     = cSujin;
                    // The line number is stored as text, the same form the cZJin and cZChubang
                    // lookups below compare against.
                    stPrediction_Output.nLine      = gsa_mesg[li_ind_cnt].l_ln_no.ToString();

                    stPrediction_Output.cCode       = gsa_mesg[li_ind_cnt].cDivCd;
                    stPrediction_Output.cTaskid     = gsa_mesg[li_ind_cnt].c_msg_cd.Trim();
                    stPrediction_Output.cTasknm     = gsa_mesg[li_ind_cnt].c_msg_nm.Trim();
                    stPrediction_Output.cTaskGbn    = gsa_mesg[li_ind_cnt].cMsgStep.ToString();
                    stPrediction_Output.cHosCode    = string.Empty;
                    stPrediction_Output.cdGesiil    = string.Empty;

                    // cUserSet is "Y" when clsLB reports a user setting for this message step and
                    // code, and "N" otherwise.
                    stPrediction_Output.cUserSet    = clsLB.get_userset_exists(stPrediction_Output.cTaskGbn, stPrediction_Output.cTaskid) ? "Y" : "N";

                    // With iUseGubun 3, cCheGubun is "1" for a blank grant number and "2" for any
                    // other. In every other mode it is "3" for a blank grant number, or else the
                    // trimmed grant number itself.
                    if (TrPublic.loginInfo.iUseGubun == 3)
                    {
                        stPrediction_Output.cCheGubun = (gsa_mesg[li_ind_cnt].c_cMprscGrantNo.Trim().Equals("")) ? "1" : "2";
                    }
                    else
                    {
                        stPrediction_Output.cCheGubun = (gsa_mesg[li_ind_cnt].c_cMprscGrantNo.Trim().Equals("")) ? "3" : gsa_mesg[li_ind_cnt].c_cMprscGrantNo.Trim();
                    }

                    // A blank grant number means the hospital code and date come from cZJinList.
                    // The first entry whose cIlyun equals the trimmed sequence number and whose
                    // nLine text equals the line-number text wins, e.g. l_ln_no 7 matches nLine 7
                    // as "7". If nothing matches, both fields stay empty.
                    if ( string.IsNullOrWhiteSpace(gsa_mesg[li_ind_cnt].c_cMprscGrantNo.Trim()))
                    {
                        foreach (clsZJin cz in this.clsLoadFile.cZJinList)
                        {
                            if ((gsa_mesg[li_ind_cnt].c_spec_seq_no.Trim() == cz.cIlyun) &&
                                (gsa_mesg[li_ind_cnt].l_ln_no.ToString().Trim() == cz.nLine.ToString()))
                            {
                                stPrediction_Output.cHosCode = cz.cHosCode;
                                stPrediction_Output.cdGesiil = cz.cdChangeday;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // With a grant number, the cZChubangList entry must also carry the same
                        // trimmed cChebangNum. cdGesiil is then taken as the MidX(…, 1, 8) slice
                        // of that grant number, not as a change date.
                        foreach (clsZChubang cz in this.clsLoadFile.cZChubangList)
                        {
                            if ((gsa_mesg[li_ind_cnt].c_spec_seq_no.Trim() == cz.cIlyun) &&
                                 (gsa_mesg[li_ind_cnt].c_cMprscGrantNo.Trim() == cz.cChebangNum.Trim()) &&
                                (gsa_mesg[li_ind_cnt].l_ln_no.ToString().Trim() == cz.nLine.ToString()))
                            {
                                stPrediction_Output.cHosCode = cz.cHosCode;
                                stPrediction_Output.cdGesiil = TrFuncs.MidX(cz.cChebangNum, 1, 8);
                                break;
                            }
                        }
                    }


                    // The record is added even when no lookup matched, so cChart, cSujin, cHosCode
                    // and cdGesiil can be empty strings.
                    this.clsLoadFile.outputs.Add(stPrediction_Output);
                }
            }
            catch
            {
                li_rtn = 1;
            }
            return li_rtn;
        }

        /// <summary>
        /// Writes every message with a non-blank name as an insert on dbMain inside one
        /// transaction. Messages without a grant number go to MD_JRMSG, and those with one go to
        /// MD_CBMSG, which has the extra cChebangNum column. Returns -1 after a rollback on the
        /// first failed command, or 0 after commit. The strChungNum and strYkiho fields must be set
        /// before the call.
        /// </summary>
        private int local_jojung_mag(cls_gsa_mesg_collection gsa_mesg,
                                    StringCollection gsa_conf_rst_code,
                                    int gsi_cnt)
        {
            StringBuilder strSql = new StringBuilder();

            // The transaction opens before the loop, so all rows for this batch are committed
            // together or none are.
            dbMain.BeginTrans();
            for (int li_ind_cnt = 0; li_ind_cnt < gsi_cnt; li_ind_cnt++)
            {
                // A message with a blank name writes no row, and gsi_cnt still bounds the loop.
                if (gsa_mesg[li_ind_cnt].c_msg_nm.Trim() != "")
                {
                    // One builder is reused for every message, so it must be cleared before each
                    // statement.
                    strSql.Clear();

                    if (gsa_mesg[li_ind_cnt].c_cMprscGrantNo.Trim() == "")
                    {
                        #region == 로컬 잡음가능성 점검 용 insert문 자료 생성 ==

                        // The table name is prefixed with sHospDBName. Text values are passed
                        // through SetSqlString inside single quotes. The line number goes in
                        // unquoted as a numeric value.
                        strSql.Append(" INSERT INTO " + TrPublic.loginInfo.sHospDBName + "MD_JRMSG                              ");
                        strSql.Append(" (                                                 ");
                        strSql.Append("     cChungnum,");
                        strSql.Append("     cYkiho,");
                        strSql.Append("     cIlyun,");
                        strSql.Append("     nLine,");
                        strSql.Append("     cMsgCode,");
                        strSql.Append("     cMsgGubun ");
                        strSql.Append(" )                                                 ");
                        strSql.Append(" VALUES                                            ");
                        strSql.Append(" (                                                 ");
                        strSql.Append("     '" + TrFuncs.SetSqlString(strChungNum) + "' ,   ");
                        strSql.Append("     '" + TrFuncs.SetSqlString(strYkiho) + "' ,   ");
                        strSql.Append("     '" + TrFuncs.SetSqlString(gsa_mesg[li_ind_cnt].c_spec_seq_no) + "' ,   ");
                        strSql.Append("      " + TrFuncs.SetSqlString(gsa_mesg[li_ind_cnt].l_ln_no.ToString()) + "  ,   ");
                        strSql.Append("     '" + TrFuncs.SetSqlString(gsa_mesg[li_ind_cnt].c_msg_cd) + "' ,   ");
                        strSql.Append("     '" + gsa_mesg[li_ind_cnt].cMsgStep + "' )   ");

                        #endregion
                    }
                    else
                    {
                        #region == 로컬 처방전 잡음가능성 점검 용 insert문 자료 생성 ==

                        // Same column order as MD_JRMSG, with the grant number inserted between
                        // cIlyun and nLine.
                        strSql.Append(" INSERT INTO " + TrPublic.loginInfo.sHospDBName + "MD_CBMSG                              ");
                        strSql.Append(" (                                                 ");
                        strSql.Append("     cChungnum,");
                        strSql.Append("     cYkiho,");
                        strSql.Append("     cIlyun,");
                        strSql.Append("     cChebangNum, ");
                        strSql.Append("     nLine,");
                        strSql.Append("     cMsgCode,");
                        strSql.Append("     cMsgGubun ");
                        strSql.Append(" )                                                 ");
                        strSql.Append(" VALUES                                            ");
                        strSql.Append(" (                                                 ");
                        strSql.Append("     '" + TrFuncs.SetSqlString(strChungNum) + "' ,   ");
                        strSql.Append("     '" + TrFuncs.SetSqlString(strYkiho) + "' ,   ");
                        strSql.Append("     '" + TrFuncs.SetSqlString(gsa_mesg[li_ind_cnt].c_spec_seq_no) + "' ,   ");
                        strSql.Append("     '" + TrFuncs.SetSqlString(gsa_mesg[li_ind_cnt].c_cMprscGrantNo) + "'," );
                        strSql.Append("      " + TrFuncs.SetSqlString(gsa_mesg[li_ind_cnt].l_ln_no.ToString()) + "  ,   ");
                        strSql.Append("     '" + TrFuncs.SetSqlString(gsa_mesg[li_ind_cnt].c_msg_cd) + "' ,   ");
                        strSql.Append("     '" + gsa_mesg[li_ind_cnt].cMsgStep + "' )   ");

                        #endregion
                    }

                    // CmdTrans returning -1 marks a failed statement. Rollback then discards every
                    // earlier insert of this call.
                    if (dbMain.CmdTrans(strSql.ToString()) == -1)
                    {
                        dbMain.RollbackTrans();
                        return -1;
                    }
                }
            }
            dbMain.CommitTrans();

            return 0;
        }

        //local 조정하지 않은 보험 claim을 위한 정보작성.
        private int asp_jojung_mag(cls_gsa_mesg_collection gsa_mesg,
                                   StringCollection gsa_conf_rst_code,
                                   int gsi_cnt)
        {
            // Returns 0 on success, or 1 if writing a line throws.
            int li_rtn = 0;

            StringBuilder sb = new StringBuilder();
            // The file is DTSFileName\<strChungNum>.MSG, opened in append mode with the system
            // default encoding, so repeated calls add lines rather than replace them. Opening the
            // file sits outside the try, so an open failure throws instead of returning 1. The
            // using block disposes the writer, flushing lines already written, even after a caught
            // exception.
            using (StreamWriter sw = new StreamWriter(string.Format("{0}\\{1}.MSG", this.DTSFileName, strChungNum), true, Encoding.Default))
            {
                try
                {
                    for (int li_ind_cnt = 0; li_ind_cnt < gsi_cnt; li_ind_cnt++)
                    {
                        // Blank-name messages are skipped, matching local_jojung_mag.
                        if (gsa_mesg[li_ind_cnt].c_msg_nm.Trim() != "")
                        {
                            // Each line holds nine pipe-separated fields with no trailing pipe:
                            // sequence number, line number, DivCd, message name, message code,
                            // step, grant number, message type, and a length value. Fields are
                            // written untrimmed.
                            sb.Clear();
                            sb.AppendFormat("{0}|", gsa_mesg[li_ind_cnt].c_spec_seq_no);
                            sb.AppendFormat("{0}|", gsa_mesg[li_ind_cnt].l_ln_no);
                            sb.AppendFormat("{0}|", gsa_mesg[li_ind_cnt].cDivCd);
                            sb.AppendFormat("{0}|", gsa_mesg[li_ind_cnt].c_msg_nm);
                            sb.AppendFormat("{0}|", gsa_mesg[li_ind_cnt].c_msg_cd);
                            sb.AppendFormat("{0}|", gsa_mesg[li_ind_cnt].cMsgStep);
                            sb.AppendFormat("{0}|", gsa_mesg[li_ind_cnt].c_cMprscGrantNo);
                            sb.AppendFormat("{0}|", gsa_mesg[li_ind_cnt].c_msg_type);
                            // The last field is 13 when the grant number is null, empty or
                            // whitespace, and CONST_LEN_KWA_SPDC otherwise.
                            sb.AppendFormat("{0}", (string.IsNullOrWhiteSpace(gsa_mesg[li_ind_cnt].c_cMprscGrantNo) ? 13: CONST_LEN_KWA_SPDC ));
                            sw.WriteLine(sb.ToString());
                        }
                    }
                }
                catch
                {
                    li_rtn = 1;
                }
            }
            return li_rtn;
        }
        #endregion

        #endregion





        #region ▒ 보험재산출을 위한 작업 ▒



        #region ▶ 수술 수진내역 유무 체크
        /// <summary>
        /// Returns the surgery count for the visit whose first five sequence characters match
        /// sSeqNo. Calls with an empty sTaskId read and write a cached count in
        /// s_Mynae[].lSusulCnt, where -1 means not yet computed. A task id makes the count leave
        /// out items whose codes are listed for that task, so those results are neither read from
        /// nor written to the cache.
        /// </summary>
        private long tr_expert_susul_exists(string sSeqNo, string sTaskId)
        {
            int li_rtn = 0;
            string ls_cnt = string.Empty;
            string ls_sql = string.Empty;

            for (int li_ind_cnt = 0; li_ind_cnt < s_Mynae.Count; li_ind_cnt++)
            {
                // li_rtn ends as the index of the last matching visit, and that is where the
                // computed count is cached below.
                if (TrFuncs.StrNCmp(s_Mynae[li_ind_cnt].cSpecSeqNo, sSeqNo, 5) == 0)
                    li_rtn = li_ind_cnt;

                // A cached value of 0 or more on a matching visit is returned at once when no task
                // id is given, skipping the lookup.
                if (s_Mynae[li_ind_cnt].lSusulCnt > -1 && TrFuncs.StrNCmp(s_Mynae[li_ind_cnt].cSpecSeqNo, sSeqNo, 5) == 0 && sTaskId == string.Empty)
                    return s_Mynae[li_ind_cnt].lSusulCnt;
            }

            


            // Without a local database, the count comes from the in-memory s_JRNAE items: division
            // type "1", the same visit, a task id that is empty or absent from cPrecId, and a
            // trimmed cDivCd that clsLB lists as surgery. The first such item sets the count to
            // "1" and stops the scan, so this path yields only 0 or 1.
            if (!TrPublic.loginInfo.blLocal)
            {
                for (int li_ind_cnt = 0; li_ind_cnt < s_JRNAE.Count; li_ind_cnt++)
                {
                    if (s_JRNAE[li_ind_cnt].cDivTypeCd.Trim() == "1" && TrFuncs.StrNCmp(s_JRNAE[li_ind_cnt].cSpecSeqNo, sSeqNo, 5) == 0)
                    {
                        if (string.IsNullOrEmpty(sTaskId) || !(s_JRNAE[li_ind_cnt].cPrecId.ContainsKey(sTaskId)))
                        {
                            if (clsLB.get_exist_susul_List(s_JRNAE[li_ind_cnt].cDivCd.Trim()))
                            {
                                ls_cnt = "1";
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // The local path counts MD_JRNAE rows for this ykiho, claim number and visit with
                // cGubun '1' and cSusul '9'.
                ls_sql = " SELECT count(1) FROM " + TrPublic.loginInfo.sHospDBName + "MD_JRNAE JR ";
                ls_sql = ls_sql + " WHERE JR.cYkiho = '" + TrFuncs.SetSqlString(strYkiho) + "' ";
                ls_sql = ls_sql + " AND cChungnum = '" + TrFuncs.SetSqlString(strChungNum) + "' ";
                ls_sql = ls_sql + " AND cIlyun = '" + TrFuncs.SetSqlString(sSeqNo) + "' ";
                ls_sql += " AND cGubun = '1' ";
                ls_sql += " AND cSusul = '9' ";
                if (sTaskId != "")
                {
                    // With a task id, rows are excluded when the first five characters of their
                    // code appear in EM_BSUBS for cTaskid MidX(sTaskId, 1, 8) and cTaskGubun
                    // RMidX(sTaskId, 1, 2).
                    ls_sql = ls_sql + " AND NOT EXISTS (SELECT cCode FROM EM_BSUBS WHERE cTaskid = '" + TrFuncs.SetSqlString(TrFuncs.MidX(sTaskId, 1, 8)) + "' and cTaskGubun = '" + TrFuncs.SetSqlString(TrFuncs.RMidX(sTaskId, 1, 2)) + "' and cCode = SUBSTRING(JR.cCode, 1, 5)) ";
                }

                ls_cnt = dbMain.GetStrField(ls_sql);
            }

            // An empty result, from no query value or no matching in-memory item, is treated as a
            // count of 0.
            if (ls_cnt == string.Empty)
                ls_cnt = "0";

            if (sTaskId == string.Empty)
                s_Mynae[li_rtn].lSusulCnt = TrFuncs.StrToLong(ls_cnt);

            return TrFuncs.StrToLong(ls_cnt);
        }
        #endregion

        #region ▶ 실효기관의 경우 마스터의 의사 정원 정보를 가져옴.
        /// <summary>
        /// Returns a table with the columns cAdptFrDt, cAdptToDt, cDsbjtCd and lSDrCnt, from
        /// Environment\GH_JDRSS.SET or from the local GH_JDRSS table. Only rows whose end date is
        /// on or after today minus three years are kept.
        /// </summary>
        private DataTable get_yoyang_master_doctor(string sYkiho)
        {
            DataTable dt;
            string[] li_rtn;
            System.IO.StreamReader sr;

            DataRow Dr;             //LocalDB Row
            string li_sql;

            // If the .SET file is missing, an empty table with the four columns is returned rather
            // than null.
            if (!TrPublic.loginInfo.blLocal)
            {
                dt = new DataTable();
                dt.Columns.Add("cAdptFrDt", System.Type.GetType("System.String"));
                dt.Columns.Add("cAdptToDt", System.Type.GetType("System.String"));
                dt.Columns.Add("cDsbjtCd", System.Type.GetType("System.String"));
                dt.Columns.Add("lSDrCnt", System.Type.GetType("System.String"));

                if (System.IO.File.Exists(TrPublic.AppPath + "\\Environment\\GH_JDRSS.SET"))
                {
                    sr = new System.IO.StreamReader(TrPublic.AppPath + "\\Environment\\GH_JDRSS.SET", System.Text.Encoding.Default);

                    while (sr.Peek() > -1)
                    {
                        li_rtn = sr.ReadLine().Split('|');

                        // A line with fewer pipe fields than ENUM_GH_JDRSS has names is skipped.
                        // The end date is compared with the cutoff on its first 8 characters. The
                        // file path does not filter by sYkiho or by specialty code.
                        if (li_rtn.Length >= Enum.GetNames(typeof(ENUM_GH_JDRSS)).Length && TrFuncs.StrNCmp(li_rtn[(int)ENUM_GH_JDRSS.END], TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3), 8) >= 0)
                        {
                            Dr = dt.NewRow();
                            Dr["cAdptFrDt"] = li_rtn[(int)ENUM_GH_JDRSS.STR];
                            Dr["cAdptToDt"] = li_rtn[(int)ENUM_GH_JDRSS.END];
                            Dr["cDsbjtCd"] = li_rtn[(int)ENUM_GH_JDRSS.CD];
                            Dr["lSDrCnt"] = li_rtn[(int)ENUM_GH_JDRSS.CNT];
                            dt.Rows.Add(Dr);

                        }
                    }
                    sr.Close();
                    // AcceptChanges marks the added rows as unchanged, matching the state of a
                    // table filled by a query.
                    dt.AcceptChanges();
                }
                return dt;
            }
            else
            {
                // The local query also filters by sYkiho and a fixed list of cDetailKwamok codes,
                // and orders by start date, then code. The aliases give both paths the same column
                // names.
                li_sql = "";
                li_sql = li_sql + " SELECT cdApplyStart          cAdptFrDt  ,                          ";
                li_sql = li_sql + "        cdApplyEnd            cAdptToDt  ,                          ";
                li_sql = li_sql + "        cDetailKwamok         cDsbjtCd   ,                          ";
                li_sql = li_sql + "        nDetailDocNum         lSDrCnt                               ";
                li_sql = li_sql + " FROM " + TrPublic.loginInfo.sHospDBName + "GH_JDRSS                                                              ";
                li_sql = li_sql + "  WHERE cYkiho = '" + TrFuncs.SetSqlString(sYkiho) + "' ";

                li_sql = li_sql + "   AND   cDetailKwamok IN                 ";
                li_sql = li_sql + "       ( '011','021','031','041','051','061','071','081',   ";
                li_sql = li_sql + "         '091','101','111','112','121','131','141','151',   ";
                li_sql = li_sql + "         '161','171','181','191','201','211','221','231',   ";
                li_sql = li_sql + "         '241','251','261','501','511','521','531','541',   ";
                li_sql = li_sql + "         '551','561','571','581','591','801','811','821',   ";
                li_sql = li_sql + "         '831','841','851','861','871','881') ";
                li_sql = li_sql + "   AND cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3) + "' ";


                li_sql += " ORDER by cdApplyStart, cDetailKwamok;   ";


                return dbMain.CmdTable(li_sql);
            }
        }
        #endregion


        #region ▶ 실효기관의 경우 마스터의 직군 정보를 가져옴.
        /// <summary>
        /// Returns a table with the columns cYkiho, cGnlNopCd, lNopCnt, cAdptFrDt and cAdptToDt,
        /// from Environment\GH_JIKSS.SET or from the local GH_JIKSS table, using the same
        /// three-year end-date cutoff as the doctor master.
        /// </summary>
        private DataTable get_yoyang_master_jikgoon(string sYkiho)
        {
            DataTable dt;
            string[] li_rtn;
            System.IO.StreamReader sr;

            DataRow Dr;             //LocalDB Row
            string li_sql;

            if (!TrPublic.loginInfo.blLocal)
            {
                dt = new DataTable();
                dt.Columns.Add("cYkiho", System.Type.GetType("System.String"));
                dt.Columns.Add("cGnlNopCd", System.Type.GetType("System.String"));
                dt.Columns.Add("lNopCnt", System.Type.GetType("System.String"));
                dt.Columns.Add("cAdptFrDt", System.Type.GetType("System.String"));
                dt.Columns.Add("cAdptToDt", System.Type.GetType("System.String"));

                if (System.IO.File.Exists(TrPublic.AppPath + "\\Environment\\GH_JIKSS.SET"))
                {
                    sr = new System.IO.StreamReader(TrPublic.AppPath + "\\Environment\\GH_JIKSS.SET", System.Text.Encoding.Default);

                    while (sr.Peek() > -1)
                    {
                        li_rtn = sr.ReadLine().Split('|');

                        // Short lines are skipped, and each kept row is stamped with the sYkiho
                        // argument because the file lines carry no ykiho field.
                        if (li_rtn.Length >= Enum.GetNames(typeof(ENUM_GH_JIKSS)).Length && TrFuncs.StrNCmp(li_rtn[(int)ENUM_GH_JIKSS.END], TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3), 8) >= 0)
                        {
                            Dr = dt.NewRow();
                            Dr["cYkiho"] = sYkiho;
                            Dr["cGnlNopCd"] = li_rtn[(int)ENUM_GH_JIKSS.CD];
                            Dr["lNopCnt"] = li_rtn[(int)ENUM_GH_JIKSS.CNT];
                            Dr["cAdptFrDt"] = li_rtn[(int)ENUM_GH_JIKSS.STR];
                            Dr["cAdptToDt"] = li_rtn[(int)ENUM_GH_JIKSS.END];
                            dt.Rows.Add(Dr);

                        }
                    }
                    sr.Close();
                    dt.AcceptChanges();
                }
                return dt;
            }
            else
            {
                // The local query limits cGeDeJwCode to a fixed set of eight codes and has no
                // ORDER BY, so row order is not fixed.
                li_sql = "";
                li_sql = li_sql + " SELECT cYkiho, cGeDeJwCode    cGnlNopCd   , ";
                li_sql = li_sql + "        nDeJwNum       lNopCnt     ,         ";
                li_sql = li_sql + "        cdApplyStart        cAdptFrDt   ,         ";
                li_sql = li_sql + "        cdApplyEnd        cAdptToDt             ";
                li_sql = li_sql + "   FROM " + TrPublic.loginInfo.sHospDBName + "GH_JIKSS                                ";
                li_sql = li_sql + "    WHERE cykiho = '" + TrFuncs.SetSqlString(sYkiho) + "' ";
                li_sql = li_sql + "    and  cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3) + "'   ";
                li_sql = li_sql + "    AND cGeDeJwCode IN                       ";
                li_sql = li_sql + "        ( '071',                                ";
                li_sql = li_sql + "          '010',                                ";
                li_sql = li_sql + "          '014',                                ";
                li_sql = li_sql + "          '100',                                ";
                li_sql = li_sql + "          '160',                                ";
                li_sql = li_sql + "          '052',                                ";
                li_sql = li_sql + "          '200',                                ";
                li_sql = li_sql + "          '020' )  ;                            ";

                return dbMain.CmdTable(li_sql);
            }
        }
        #endregion

        #region ▶ 월별 공휴일을 가져옴.
        /// <summary>
        /// Rebuilds arHoliday from every holiday clsLB returns for "*". Keys are cdDate values and
        /// the values are empty strings, so only key lookups matter. Hashtable.Add throws if two
        /// records share a cdDate.
        /// </summary>
        private void get_month_holiday()
        {
            List<STRUCT_GC_MONTH> s_Month = new List<STRUCT_GC_MONTH>();

            s_Month.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_GC_MONTH>(clsLB.get_Holiday("*")));

            this.arHoliday = new Hashtable();

            foreach (STRUCT_GC_MONTH month in s_Month)
            {
                this.arHoliday.Add(month.cdDate, string.Empty);
            }

            // dtLoadHoliday records when the table was last loaded.
            this.dtLoadHoliday = DateTime.Now;                                  //마지막 가져온 시간설정
        }
        #endregion



        #region ▶ 최신 조제료/투약료를 읽음.
        /// <summary>
        /// Returns GM_YJOJE rows for sYkiho that end on or after today minus three years. lStanQtty
        /// is the first five characters of vcKukek when vcDanwi starts with ML or CC in any case,
        /// and a single space otherwise. The query does not filter on code or start date.
        /// </summary>
        private DataTable get_Joje_master(string sYkiho, string sCode, string sJinStart)
        {
            StringBuilder li_sql = new StringBuilder();

            li_sql.Append(" SELECT  cMedcCd = cCode, cdApplyStart, cdApplyEnd, ");
            li_sql.Append(" case isnull(upper(substring(vcDanwi,1,2)), ' ' ) ");
            li_sql.Append("         when 'ML' then substring(vcKukek,1,5) " );
            li_sql.Append("         when 'CC' then substring(vcKukek,1,5) else ' ' end  lStanQtty   ");
            li_sql.Append("   FROM " + TrPublic.loginInfo.sHospDBName + "GM_YJOJE ");
            li_sql.Append(" WHERE cYkiho = '" + TrFuncs.SetSqlString(sYkiho) + "' ");
            li_sql.Append(" AND cdApplyEnd >= '" + TrFuncs.AddXYear(TrFuncs.ConvStrYMD(DateTime.Now), -3) + "' ");

            return dbMain.CmdTable(li_sql.ToString());
        }
        #endregion

        #region ▶ 수진내역 정렬을 위한 테이블 column 추가
        /// <summary>
        /// Appends rows to s_Mynae_Msg for the first nSujinCnt visits, either every visit when
        /// cSeqNo is "ALL" or those whose first five sequence characters match cSeqNo. cSamePat
        /// receives the concatenated sequence numbers of all visits when cSeqNo is "ALL" or bAll is
        /// true, and is empty otherwise. cBelong is always empty.
        /// </summary>
        private void tr_expert_mynae_msg(bool bAll, string cSeqNo, string cMesg)
        {
            int li_ind_cnt;
            string ls_all_bang = "";
            string ls_belong;

            ls_belong = "";

            for (li_ind_cnt = 0; li_ind_cnt < nSujinCnt; li_ind_cnt++)
            {
                if (cSeqNo.Equals("ALL") || bAll)
                    TrFuncs.StrNCat(ref ls_all_bang, s_Mynae[li_ind_cnt].cSpecSeqNo, 5);
            }

            for (li_ind_cnt = 0; li_ind_cnt < nSujinCnt; li_ind_cnt++)
            {
                // nSujin_MsgCnt is used as the index of the next row, so it must equal
                // s_Mynae_Msg's row count on entry.
                if (cSeqNo.Equals("ALL") || TrFuncs.StrNCmp(s_Mynae[li_ind_cnt].cSpecSeqNo, cSeqNo, 5) == 0)
                {
                    // A row is skipped only when it would repeat the previous row's visit (5
                    // characters) and message code (4 characters). For example, after a row for
                    // visit 00002 with code M001, another M001 call for 00002 adds nothing, but an
                    // M002 call adds a row. Non-adjacent repeats are still added.
                    if (nSujin_MsgCnt < 1 ||
                        TrFuncs.StrNCmp(s_Mynae_Msg.Rows[nSujin_MsgCnt - 1]["cSpecSeqNo"].ToString(), s_Mynae[li_ind_cnt].cSpecSeqNo, 5) != 0 ||
                        TrFuncs.StrNCmp(s_Mynae_Msg.Rows[nSujin_MsgCnt - 1]["cMsgCd"].ToString(), cMesg, 4) != 0)
                    {
                        s_Mynae_Msg.Rows.Add(s_Mynae_Msg.NewRow());
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cSpecSeqNo"] = s_Mynae[li_ind_cnt].cSpecSeqNo;
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cMsgCd"] = cMesg;
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cSamePat"] = ls_all_bang;
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cBelong"] = ls_belong;

                        nSujin_MsgCnt++;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the bAll overload called with bAll false: cSamePat is filled only when cSeqNo is
        /// "ALL".
        /// </summary>
        private void tr_expert_mynae_msg(string cSeqNo, string cMesg)
        {
            int li_ind_cnt;
            string ls_all_bang = "";
            string ls_belong;

            ls_belong = "";

            for (li_ind_cnt = 0; li_ind_cnt < nSujinCnt; li_ind_cnt++)
            {
                if (cSeqNo.Equals("ALL"))
                    TrFuncs.StrNCat(ref ls_all_bang, s_Mynae[li_ind_cnt].cSpecSeqNo, 5);
            }

            for (li_ind_cnt = 0; li_ind_cnt < nSujinCnt; li_ind_cnt++)
            {
                if (cSeqNo.Equals("ALL") || TrFuncs.StrNCmp(s_Mynae[li_ind_cnt].cSpecSeqNo, cSeqNo, 5) == 0)
                {
                    if (nSujin_MsgCnt < 1 ||
                        TrFuncs.StrNCmp(s_Mynae_Msg.Rows[nSujin_MsgCnt - 1]["cSpecSeqNo"].ToString(), s_Mynae[li_ind_cnt].cSpecSeqNo, 5) != 0 ||
                        TrFuncs.StrNCmp(s_Mynae_Msg.Rows[nSujin_MsgCnt - 1]["cMsgCd"].ToString(), cMesg, 4) != 0)
                    {
                        s_Mynae_Msg.Rows.Add(s_Mynae_Msg.NewRow());
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cSpecSeqNo"] = s_Mynae[li_ind_cnt].cSpecSeqNo;
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cMsgCd"] = cMesg;
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cSamePat"] = ls_all_bang;
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cBelong"] = ls_belong;

                        nSujin_MsgCnt++;
                    }
                }
            }
        }

        /// <summary>
        /// Same as the two-argument overload, except that each added row's cBelong is set to the
        /// given cBelong.
        /// </summary>
        private void tr_expert_mynae_msg(string cSeqNo, string cMesg, string cBelong)
        {
            int li_ind_cnt;
            string ls_all_bang = "";

            for (li_ind_cnt = 0; li_ind_cnt < nSujinCnt; li_ind_cnt++)
            {
                if (cSeqNo.Equals("ALL"))
                    TrFuncs.StrNCat(ref ls_all_bang, s_Mynae[li_ind_cnt].cSpecSeqNo, 5);
            }


            for (li_ind_cnt = 0; li_ind_cnt < nSujinCnt; li_ind_cnt++)
            {
                if (cSeqNo.Equals("ALL") || TrFuncs.StrNCmp(s_Mynae[li_ind_cnt].cSpecSeqNo, cSeqNo, 5) == 0)
                {
                    if (nSujin_MsgCnt < 1 ||
                        TrFuncs.StrNCmp(s_Mynae_Msg.Rows[nSujin_MsgCnt - 1]["cSpecSeqNo"].ToString(), s_Mynae[li_ind_cnt].cSpecSeqNo, 5) != 0 ||
                        TrFuncs.StrNCmp(s_Mynae_Msg.Rows[nSujin_MsgCnt - 1]["cMsgCd"].ToString(), cMesg, 4) != 0)
                    {
                        s_Mynae_Msg.Rows.Add(s_Mynae_Msg.NewRow());
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cSpecSeqNo"] = s_Mynae[li_ind_cnt].cSpecSeqNo;
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cMsgCd"] = cMesg;
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cSamePat"] = ls_all_bang;
                        s_Mynae_Msg.Rows[nSujin_MsgCnt]["cBelong"] = cBelong;

                        nSujin_MsgCnt++;
                    }
                }
            }
        }
        #endregion

        #region ▶ 분류코드의 명칭을 읽어온다
        /// <summary>
        /// Looks up a master message using the first character of cGubn, which must not be empty.
        /// If nothing is found, cName gets a fixed not-found text and stask_type is left unchanged.
        /// Otherwise both come from the deserialized STRUCT_EM_BRULM record.
        /// </summary>
        private void tr_expert_get_code_name(string cGubn, string cCode, string cDiagFrDt, ref string cName, ref string stask_type)
        {
            byte[] pBuf;

            pBuf = clsLB.get_master_msg(cGubn[0], cCode, cDiagFrDt);

            if (pBuf == null)
            {
                cName = "명칭을 찾을 수 없음";
                return;
            }

            STRUCT_EM_BRULM s_Rulem = TrFuncs.DeserializeMsg<STRUCT_EM_BRULM>(pBuf);
            cName = s_Rulem.vcChName;
            stask_type = s_Rulem.cErrType;
        }
        #endregion


        #region ▶ 해당일자 진료행위코드, 약제코드의 사용여부
        /// <summary>
        /// Returns 'Y' when clsLB's apply-rule lookup gives a positive result for the code on
        /// sFromDate, and 'N' otherwise.
        /// </summary>
        private char tr_expert_get_date_check(string cGubn, string cCode, string sFromDate)
        {
            char cAvil = 'N';

            if (clsLB.get_master_apply_rule(cGubn[0], cCode, sFromDate, 'N') > 0)
            {
                cAvil = 'Y';
            }
            else
            {
                cAvil = 'N';
            }
            return cAvil;
        }
        #endregion

        #region ▶ 행위/약제 코드 변경 조정
        private void tr_expert_change_code(S_TASK sPrmTask, int iPos, string cChgCode, string cApit, string cReas, string cSame)
        {
            // Items of division type other than '1', '2' or 'A' get cIIiType "1" before they are
            // logged.
            switch (sPrmTask.sItem.cDivTypeCd[0])
            {
                case '1':
                case '2':
                case 'A':
                    break;
                default:
                    TrFuncs.StrNCpy(ref sPrmTask.sItem.cIIiType, "1", 1);
                    break;
            }
            // Unit cost is zeroed before the log call so the logged entry carries cost 0. Quantity
            // and frequency are zeroed only after the call, so the entry keeps their values.
            sPrmTask.sItem.fUnCost = 0;
            tr_expert_jrnae_jojung_insert(sPrmTask, cApit, cReas, cSame);
            sPrmTask.sItem.fDdMqtyExecFreq = 0;
            sPrmTask.sItem.lMdcnExecFreq = 0;
        }
        #endregion

        #region ▶ 조정테이블 생성
        /// <summary>
        /// Logs one adjustment for the item in clJojLog and increments nSujin_JojCnt, unless an
        /// equal entry is already present. s_Mynae must not be empty, because the last visit
        /// supplies the diagnosis date.
        /// </summary>
        private void tr_expert_jrnae_jojung_insert(S_TASK sPrmTask, string cApit, string cReas = "B", string cSame = "X")
        {
            string ls_buf;

            // When daily quantity times execution frequency is zero or negative, both are zeroed.
            // The five-character visit number, the line number and a "|" are then appended to
            // sJojungCase.
            if (sPrmTask.sItem.fDdMqtyExecFreq * sPrmTask.sItem.lMdcnExecFreq <= 0)
            {
                sPrmTask.sItem.fDdMqtyExecFreq = 0;
                sPrmTask.sItem.lMdcnExecFreq = 0;

                TrFuncs.StrNCat(ref sJojungCase, sPrmTask.sItem.cSpecSeqNo, 5);

                // The line number is zero-padded to four digits, e.g. 12 becomes "0012".
                ls_buf = sPrmTask.sItem.lLnNo.ToString("0000");
                TrFuncs.StrCat(ref sJojungCase, ls_buf);
                TrFuncs.StrCat(ref sJojungCase, "|");
            }

            // The item's adjustment counter and reason code change even when the entry later turns
            // out to be a duplicate and is not logged.
            sPrmTask.sItem.lLnNoPrAdjstNo++;
            TrFuncs.StrNCpy(ref sPrmTask.sItem.cEadjReasonCd, cReas, 2);

            // The reason is trimmed and then padded to two characters, e.g. "B" is stored as "B ".
            cReas = cReas.TrimEnd();
            cls_apit_01 clsNew = new cls_apit_01();
            clsNew.cSpecSeqNo = sPrmTask.sItem.cSpecSeqNo;
            clsNew.cLnNo = sPrmTask.sItem.lLnNo;
            clsNew.cEadjReasonCd = cReas.PadRight(2);
            clsNew.cLnNoPrAdjstNo = sPrmTask.sItem.lLnNoPrAdjstNo;
            clsNew.cDivTypeCd = sPrmTask.sItem.cDivTypeCd.PadRight(1);
            clsNew.cDivCd = sPrmTask.sItem.cDivCd.PadRight(9);
            clsNew.cClauseCd = sPrmTask.sItem.cSpecClauseCd.PadRight(2);
            clsNew.cItemCd = sPrmTask.sItem.cSpecItemCd.PadRight(2);
            clsNew.cUnCost = sPrmTask.sItem.fUnCost;
            clsNew.cDdMqtyExecFreq = sPrmTask.sItem.fDdMqtyExecFreq;
            clsNew.cMdcnExecFreq = sPrmTask.sItem.lMdcnExecFreq;
            clsNew.cAmt = sPrmTask.sItem.lAmt;
            clsNew.cIIiType = sPrmTask.sItem.cIIiType.PadRight(1);
            clsNew.cSubtaskId = cApit.PadRight(8);
            clsNew.cSameFlag = cSame.PadRight(1);
            clsNew.cUnCostChgDt = sPrmTask.sItem.cUnCostChgDt.PadRight(8);
            clsNew.cOrgCode = sPrmTask.sItem.cOrgCode.PadRight(9);
            clsNew.cMprscGrantNo = sPrmTask.sItem.cMprscGrantNo.Trim();
            clsNew.cDiagFrDt = s_Mynae[s_Mynae.Count - 1].cDiagFrDt;

            // Contains uses cls_apit_01's equality to skip entries already logged. The count is
            // incremented only for new ones.
            if (clJojLog.Count > 0 && clJojLog.Contains(clsNew)) return;

            clJojLog.Add(clsNew);
            nSujin_JojCnt++;
        }
        #endregion


        #region ▶ 연령산정, 마취 운영율에 대한 Data Record 추가
        /// <summary>
        /// Appends a copy of the item to s_aitmt at index nCrtCnt, with unit cost -1 and dDay and
        /// lTot as quantity and frequency. Returns the new count. nCrtCnt must equal s_aitmt.Count
        /// before the call.
        /// </summary>
        private int tr_expert_create_aitmt(S_TASK sPrmTask, string cItemCode, double dDay, long lTot)
        {
            string li_buf = "";

            TrFuncs.StrNCpy(ref li_buf, cItemCode, TrFuncs.LenX(cItemCode));

            // A code whose part from position 6 starts with "000" is cut to its first five
            // characters and padded to eight, e.g. "AB123000" becomes "AB123   ".
            if (TrFuncs.StrNCmp(TrFuncs.MidX(li_buf, 6), "000", 3) == 0)
                li_buf = TrFuncs.MidX(li_buf, 1, 5).PadRight(8);

            // The source item's quantity and frequency are zeroed, so the amount is carried by the
            // new record rather than by the original line.
            sPrmTask.sItem.fDdMqtyExecFreq = 0;
            sPrmTask.sItem.lMdcnExecFreq = 0;

            s_aitmt.Add(new CLS_JG_JRNAE());


            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cSpecSeqNo, sPrmTask.sItem.cSpecSeqNo, 5);
            s_aitmt[nCrtCnt].lLnNo = sPrmTask.sItem.lLnNo;
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cSpecClauseCd, sPrmTask.sItem.cSpecClauseCd, 2);
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cSpecItemCd, sPrmTask.sItem.cSpecItemCd, 2);
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cIIiType, sPrmTask.sItem.cIIiType, 1);
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cDivTypeCd, sPrmTask.sItem.cDivTypeCd, 1);
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cDivCd, li_buf, TrFuncs.LenX(li_buf));
            s_aitmt[nCrtCnt].fUnCost = -1;
            s_aitmt[nCrtCnt].fDdMqtyExecFreq = dDay;
            s_aitmt[nCrtCnt].lMdcnExecFreq = lTot;
            s_aitmt[nCrtCnt].lAmt = sPrmTask.sItem.lAmt;
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cUnCostChgDt, sPrmTask.sItem.cUnCostChgDt, 8);
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cOtftCd, sPrmTask.sItem.cOtftCd, TrFuncs.LenX(sPrmTask.sItem.cOtftCd));
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cEadjReasonCd, sPrmTask.sItem.cEadjReasonCd, 2);
            s_aitmt[nCrtCnt].lLnNoPrAdjstNo = sPrmTask.sItem.lLnNoPrAdjstNo;
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cOrgCode, sPrmTask.sItem.cOrgCode, 9);
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cToothPos, sPrmTask.sItem.cToothPos, 32);
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cAppCls, sPrmTask.sItem.cAppCls, 1);
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cPrscAdmType, sPrmTask.sItem.cPrscAdmType, 1);
            TrFuncs.StrNCpy(ref s_aitmt[nCrtCnt].cMprscGrantNo, sPrmTask.sItem.cMprscGrantNo, 13);

            s_aitmt[nCrtCnt].iDdExecFreq = sPrmTask.sItem.iDdExecFreq;

            // The new record is passed to tr_expert_item_resharing before the counter moves on.
            tr_expert_item_resharing(s_aitmt[nCrtCnt]);

            nCrtCnt++;

            return nCrtCnt;
        }



        
        #endregion

        #endregion
    }
}
