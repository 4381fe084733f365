/*
 * Builds the detail-line list for every special-claim statement in s_Mynae and updates the
 * per-statement and s_CBNAE records that depend on those lines. For each statement,
 * tr_Expert_jrnae_cbnae_fetch gathers its JRNAE-side rows (field class '1') and CBNAE-side rows
 * (field class '2') into one DataTable with a shared 23-column layout. Those rows come from the
 * hospital database, from the preloaded clsLoadFile lists, or from pipe-delimited files, depending
 * on the login settings. Qualifying rows become CLS_JG_JRNAE entries in s_JRNAE, and class-'2'
 * rows create or raise s_CBNAE entries. s_JRNAE is cleared on every call, while s_CBNAE and
 * nChubangCnt carry over and must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.IO;
using System.Data;
using System.Windows.Forms;
using TankSecurity;
using System.Security.Cryptography;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Doubles every single quote so the value can sit inside a '...' SQL literal; for example
        /// a'b becomes a''b. A null input comes back as null, and string concatenation then turns
        /// it into empty text between the quotes.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            // Replace only touches the quote character, so any other text passes through
            // unchanged.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 명세서 대상자 명세서 정보 read
        /// </summary>
        /// <returns></returns>
        private int tr_Expert_jrnae_cbnae_fetch()
        {
            #region [  변수 선언 ]

            // i is the statement index; it selects s_Mynae[i] for the dates and exptbase[i] for
            // the flag set on injection-type lines, so both arrays must hold at least nSujinCnt
            // entries.
            int i = 0;
            int j = 0;
            int iCntCursor = 0;
            // nHninnoCnt, iCntCursor and iMQty are passed by ref to tr_expert_check_fetch. They
            // are reset before each statement's rows, so they accumulate across the rows of one
            // statement only.
            int nHninnoCnt = 0;
            Boolean msgFlag1 = false;
            Boolean msgFlag2 = false;
            long yLnNo = 0;
            long expert_ln_no = 0;
            int iMQty = 0;
            string t_c_prsc_adm_type, t_cihu_grt_no;
            string strValue = "";
            // Holds the claim type of the statement being read; it is copied into cAppCls of every
            // line added for that statement.
            string expert_prsc_adm_type = "  ";
            string expert_field_cls, expert_mprsc_grant_no;
            string expert_div_type_cd, un_cost_chg_dt;
            string expert_eadj_reason_cd;
            double expert_f_un_cost;
            long expert_l_amt;

            #endregion



            // Returns 1 as soon as a database query yields no table, leaving entries already added
            // for earlier statements in place; otherwise returns 0 after all nSujinCnt statements
            // are processed.
            nSujinCnt_2 = 0;

            // Clearing here together with the counter reset above keeps the invariant nSujinCnt_2
            // == s_JRNAE.Count, which the index-based writes below depend on.
            s_JRNAE.Clear();
            for (i = 0; i < nSujinCnt; i++)
            {
                // expert_ilyun and expert_fromdate are class fields, not locals, so after the
                // method returns they still hold the last processed statement's values.
                expert_ilyun = s_Mynae[i].cSpecSeqNo;
                expert_fromdate = s_Mynae[i].cDiagFrDt;//스페셜청구상세내역 시작일자
                String expert_todate = s_Mynae[i].cDiagToDt;//스페셜청구상세내역 종료일자
                expert_prsc_adm_type = s_Mynae[i].cDmdType;//청구종류(구분)

                System.Data.DataTable dt;

                // Three row sources share one column layout: a SQL query when blLocal is set, the
                // in-memory clsLoadFile lists when iUseGubun is 3 or 6, and otherwise
                // .JRNAE/.CBNAE files on disk.
                if (TrPublic.loginInfo.blLocal)
                {
                    //mdjrnae 테이블 가져오기
                    strValue = " SELECT a.nLine                    l_ln_no,";
                    strValue += "        a.cHang                    c_spec_clause_cd,";
                    strValue += "        a.cMOk                     c_spec_item_cd,";
                    strValue += "        a.cGubun                   c_div_type_cd,";
                    strValue += "        a.cJH                      c_i_ii_type,";
                    strValue += "        a.cCode                    cDivCd,";
                    strValue += "        a.mCost                    f_un_cost,";
                    // isnull defaults a missing nHwetu to 1, so a row with null nHwetu and nIltu 3
                    // yields 3.
                    strValue += " isnull(a.nHwetu, 1) * a.nIltu     f_dd_mqty_exec_freq,";
                    strValue += "        a.nHwetu					nHwetu,";
                    strValue += "        a.nChongtu                 i_mdcd_exec_freq,";
                    strValue += "        a.mAmount                  l_amt,";
                    strValue += "        a.cdChangeday              c_un_cost_chg_dt,";
                    // T-SQL also accepts the alias = expression form, so these constant columns
                    // line up with the aliased columns of the second SELECT.
                    strValue += "        c_eadj_reason_cd			= '@',      ";
                    strValue += "        i_ln_no_pr_adjst_no		= 0,		";
                    strValue += "        c_div_type_cd_tbjfe31		= ' ',		";
                    strValue += "        c_div_cd_tbjfe31			= ' ',      ";
                    strValue += "        f_un_cost_tbjfe31			= 0,		";
                    strValue += "        l_admt_amt					= 0,        ";
                    strValue += "        c_i_ii_type_tbjfe31		= ' ',		";
                    strValue += "        '1'                        c_field_cls,";
                    strValue += "        ' '                        c_mprsc_grant_no,";
                    strValue += "        a.nIltu                    i_dd_exec_freq, ";
                    strValue += "        a.vcLicense_num            doctor_license ";
                    // The database-name prefix is placed directly before the table name, so it
                    // must already carry whatever separator the server needs.
                    strValue += "   FROM " + TrPublic.loginInfo.sHospDBName + "MD_JRNAE a  ";
                    // Every value spliced into the WHERE clause passes through EscapeSqlLiteral
                    // first.
                    strValue += "  WHERE a.cYkiho       = '" + EscapeSqlLiteral(strYkiho) + "'";
                    strValue += "    AND a.cChungnum    = '" + EscapeSqlLiteral(strChungNum) + "'";
                    strValue += "    AND a.cIlyun       = '" + EscapeSqlLiteral(expert_ilyun) + "'";
                    strValue += "    AND a.ccode is not null";

                    // UNION ALL keeps duplicate rows; repeated keys are filtered only by the
                    // adjacent-row check further down, and no ORDER BY fixes the row order.
                    strValue += " UNION ALL                                                            ";

                    strValue += " SELECT a.nLine             l_ln_no,";
                    strValue += "        ' '                 c_spec_clause_cd,";
                    strValue += "        ' '                 c_spec_item_cd, ";
                    strValue += "        a.cGubun            c_div_type_cd,";
                    strValue += "        ' '                 c_i_ii_type,";
                    strValue += "        a.cCode             cDivCd,";
                    strValue += "        0                   f_un_cost,";
                    // Unlike the first half, there is no isnull default here, so a null nHwetu
                    // makes this product null.
                    strValue += "		 a.nHwetu * a.nIltu  f_dd_mqty_exec_freq,";
                    strValue += "        a.nHwetu			 nHwetu,";
                    strValue += "        a.nChongtu          i_mdcd_exec_freq,";
                    // These rows carry cost 0 and amount 100, so the amount-and-cost test below
                    // fails for them and they pass only when their div type is 3 or 4.
                    strValue += "        100                 l_amt,";
                    // The statement's start date is used as the change date; it equals the lower
                    // bound of the range test below, so that test does not replace it when the
                    // value is numeric.
                    strValue += "        '" + EscapeSqlLiteral(expert_fromdate) + "' c_un_cost_chg_dt,";
                    strValue += "        '@'                 c_eadj_reason_cd ,                             ";
                    strValue += "        0                   i_ln_no_pr_adjst_no,                     ";
                    strValue += "        ' '	             c_div_type_cd_tbjfe31 ,                         ";
                    strValue += "        ' '                 c_div_cd_tbjfe31  ,                              ";
                    strValue += "        0                   f_un_cost_tbjfe31,                                                            ";
                    strValue += "        0                   l_admt_amt,";
                    strValue += "        ' '                 c_i_ii_type_tbjfe31,";
                    strValue += "        '2'                 c_field_cls,";
                    strValue += "        a.cChebangNum       c_mprsc_grant_no,";
                    strValue += "        a.nIltu             i_dd_exec_freq, ";
                    strValue += "        ''                  doctor_license ";
                    strValue += "   FROM " + TrPublic.loginInfo.sHospDBName + "MD_CBNAE a  ";
                    strValue += "  WHERE a.cChungnum        = '" + EscapeSqlLiteral(strChungNum) + "'            ";
                    strValue += "    AND a.cYkiho           = '" + EscapeSqlLiteral(strYkiho) + "'            ";
                    strValue += "    AND a.cIlyun           = '" + EscapeSqlLiteral(expert_ilyun) + "'            ";

                    // A null table aborts the whole method, not only this statement.
                    dt = dbMain.CmdTable(strValue);
                    if (dt == null)
                    {
                        return 1;
                    }

                    #region [ clear ]

                    expert_ln_no = 0;
                    expert_field_cls = "";
                    expert_mprsc_grant_no = "";
                    nHninnoCnt = 0;
                    iCntCursor = 0;
                    iMQty = 0;

                    #endregion
                }
                else
                {
                    // iUseGubun 3 or 6 takes the rows from the lists already loaded in clsLoadFile
                    // instead of from the database or from files.
                    if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
                    {
                        expert_ln_no = 0;
                        expert_field_cls = "";
                        expert_mprsc_grant_no = "";
                        nHninnoCnt = 0;
                        iCntCursor = 0;
                        iMQty = 0;

                        // All columns are typed as String; the numbers assigned below are stored
                        // as text and parsed back with TrFuncs later.
                        dt = new System.Data.DataTable();
                        dt.Columns.Add("l_ln_no", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_spec_clause_cd", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_spec_item_cd", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_div_type_cd", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_i_ii_type", System.Type.GetType("System.String"));
                        dt.Columns.Add("cDivCd", System.Type.GetType("System.String"));
                        dt.Columns.Add("f_un_cost", System.Type.GetType("System.String"));
                        dt.Columns.Add("f_dd_mqty_exec_freq", System.Type.GetType("System.String"));
                        dt.Columns.Add("nHwetu", System.Type.GetType("System.String"));
                        dt.Columns.Add("i_mdcd_exec_freq", System.Type.GetType("System.String"));
                        dt.Columns.Add("l_amt", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_un_cost_chg_dt", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_eadj_reason_cd", System.Type.GetType("System.String"));
                        dt.Columns.Add("i_ln_no_pr_adjst_no", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_div_type_cd_tbjfe31", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_div_cd_tbjfe31", System.Type.GetType("System.String"));
                        dt.Columns.Add("f_un_cost_tbjfe31", System.Type.GetType("System.String"));
                        dt.Columns.Add("l_admt_amt", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_i_ii_type_tbjfe31", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_field_cls", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_mprsc_grant_no", System.Type.GetType("System.String"));
                        dt.Columns.Add("i_dd_exec_freq", System.Type.GetType("System.String"));
                        dt.Columns.Add("doctor_license", System.Type.GetType("System.String"));

                        // Both lists are scanned in full for every statement, and only entries
                        // whose trimmed cIlyun equals the statement's sequence number are kept.
                        foreach (BizSamLoad.clsZJin zJin in clsLoadFile.cZJinList)
                        {
                            if (zJin.cIlyun.Trim() != expert_ilyun.Trim())
                                continue;

                            DataRow dr = dt.NewRow();

                            dr["l_ln_no"] = zJin.nLine;
                            dr["c_spec_clause_cd"] = zJin.cHang;
                            dr["c_spec_item_cd"] = zJin.cMok;
                            dr["c_div_type_cd"] = zJin.cGubun;
                            dr["c_i_ii_type"] = zJin.cJH;
                            dr["cDivCd"] = zJin.cCode;
                            dr["f_un_cost"] = zJin.mCost;
                            // Same product as the SQL column: with nHwetu 2 and nIltu 1.5 the
                            // value is 3.
                            dr["f_dd_mqty_exec_freq"] = zJin.nHwetu * zJin.nIltu;
                            dr["nHwetu"] = zJin.nHwetu;
                            dr["i_mdcd_exec_freq"] = zJin.nChongtu;
                            dr["l_amt"] = zJin.mAmount;
                            dr["c_un_cost_chg_dt"] = zJin.cdChangeday;
                            dr["c_eadj_reason_cd"] = "@";
                            dr["i_ln_no_pr_adjst_no"] = "0";
                            dr["c_div_type_cd_tbjfe31"] = " ";
                            dr["c_div_cd_tbjfe31"] = " ";
                            dr["f_un_cost_tbjfe31"] = "0";
                            dr["l_admt_amt"] = "0";
                            dr["c_i_ii_type_tbjfe31"] = " ";
                            dr["c_field_cls"] = "1";
                            // Thirteen spaces, the same width the grant number is padded to at the
                            // key comparison, so these rows share one empty grant number.
                            dr["c_mprsc_grant_no"] = "".PadRight(13);
                            dr["i_dd_exec_freq"] = zJin.nIltu;
                            dr["doctor_license"] = zJin.vcLicense_Num;

                            dt.Rows.Add(dr);
                        }

                        //본배
                        foreach (BizSamLoad.clsZChubang zChubang in clsLoadFile.cZChubangList)
                        {
                            // Same trimmed sequence-number filter as the first list.
                            if (zChubang.cIlyun.Trim() != expert_ilyun.Trim())
                                continue;

                            DataRow dr = dt.NewRow();

                            dr["l_ln_no"] = zChubang.nLine;
                            dr["c_spec_clause_cd"] = " ";
                            dr["c_spec_item_cd"] = " ";
                            dr["c_div_type_cd"] = zChubang.cGubun;
                            dr["c_i_ii_type"] = "1";//본배
                            dr["cDivCd"] = zChubang.cCode;
                            dr["f_un_cost"] = zChubang.mCost;
                            dr["f_dd_mqty_exec_freq"] = zChubang.nHwetu * zChubang.nIltu;
                            dr["nHwetu"] = zChubang.nHwetu;
                            dr["i_mdcd_exec_freq"] = zChubang.nChongtu;
                            // Fixed amount 100 with the list's own cost, so these rows pass the
                            // amount-and-cost test whenever mCost is nonzero.
                            dr["l_amt"] = 100;
                            dr["c_un_cost_chg_dt"] = expert_fromdate;
                            dr["c_eadj_reason_cd"] = "@";
                            dr["i_ln_no_pr_adjst_no"] = "0";
                            dr["c_div_type_cd_tbjfe31"] = " ";
                            dr["c_div_cd_tbjfe31"] = " ";
                            dr["f_un_cost_tbjfe31"] = "0";
                            dr["l_admt_amt"] = "0";
                            dr["c_i_ii_type_tbjfe31"] = " ";
                            dr["c_field_cls"] = "2";
                            dr["c_mprsc_grant_no"] = zChubang.cChebangNum;
                            dr["i_dd_exec_freq"] = zChubang.nIltu;
                            dr["doctor_license"] = "";

                            dt.Rows.Add(dr);
                        }
                    }
                    else
                    {
                        // File mode: the statement's rows are read from
                        // DTSFileName\sClaimSamPath\<sequence number>.JRNAE and .CBNAE.
                        dt = new System.Data.DataTable();
                        dt.Columns.Add("l_ln_no", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_spec_clause_cd", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_spec_item_cd", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_div_type_cd", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_i_ii_type", System.Type.GetType("System.String"));
                        dt.Columns.Add("cDivCd", System.Type.GetType("System.String"));
                        dt.Columns.Add("f_un_cost", System.Type.GetType("System.String"));
                        dt.Columns.Add("f_dd_mqty_exec_freq", System.Type.GetType("System.String"));
                        dt.Columns.Add("nHwetu", System.Type.GetType("System.String"));
                        dt.Columns.Add("i_mdcd_exec_freq", System.Type.GetType("System.String"));
                        dt.Columns.Add("l_amt", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_un_cost_chg_dt", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_eadj_reason_cd", System.Type.GetType("System.String"));
                        dt.Columns.Add("i_ln_no_pr_adjst_no", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_div_type_cd_tbjfe31", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_div_cd_tbjfe31", System.Type.GetType("System.String"));
                        dt.Columns.Add("f_un_cost_tbjfe31", System.Type.GetType("System.String"));
                        dt.Columns.Add("l_admt_amt", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_i_ii_type_tbjfe31", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_field_cls", System.Type.GetType("System.String"));
                        dt.Columns.Add("c_mprsc_grant_no", System.Type.GetType("System.String"));
                        dt.Columns.Add("i_dd_exec_freq", System.Type.GetType("System.String"));
                        dt.Columns.Add("doctor_license", System.Type.GetType("System.String"));
                        // Only the .JRNAE file's existence is checked; when it is absent the
                        // statement is skipped entirely, including the MT001 check.
                        if (File.Exists(String.Format("{0}\\{1}\\{2}.JRNAE", DTSFileName, sClaimSamPath, expert_ilyun)))
                        {
                            // The file is read with the platform's default encoding, not UTF-8.
                            StreamReader sr = new StreamReader(String.Format("{0}\\{1}\\{2}.JRNAE", DTSFileName, sClaimSamPath, expert_ilyun), Encoding.Default);

                            while (sr.Peek() > -1)
                            {
                                // Fields are separated by '|'. The indexes read below require at
                                // least 19 fields per line, or the indexing throws.
                                var strRead = sr.ReadLine().Split("|".ToCharArray());
                                // Lines whose code field (index 7) is blank are dropped here,
                                // before any row is built.
                                if (!string.IsNullOrWhiteSpace(strRead[7]))
                                {

                                    DataRow dr = dt.NewRow();

                                    dr["l_ln_no"] = strRead[3];
                                    dr["c_spec_clause_cd"] = strRead[4];
                                    dr["c_spec_item_cd"] = strRead[5];
                                    dr["c_div_type_cd"] = strRead[6];
                                    dr["c_i_ii_type"] = strRead[8];


                                    dr["cDivCd"] = strRead[7];
                                    dr["f_un_cost"] = strRead[9];
                                    // Daily frequency (field 10) times nHwetu (field 12); with "2"
                                    // and "0.5" the value is 1.
                                    dr["f_dd_mqty_exec_freq"] = TrFuncs.StrToDouble(strRead[10], true) * TrFuncs.StrToDouble(strRead[12], true);
                                    dr["nHwetu"] = strRead[12];
                                    dr["i_mdcd_exec_freq"] = strRead[11];
                                    dr["l_amt"] = strRead[13];
                                    // The change date comes from field 16 and is range-checked
                                    // against the statement dates later.
                                    dr["c_un_cost_chg_dt"] = strRead[16];
                                    dr["c_eadj_reason_cd"] = "@";
                                    dr["i_ln_no_pr_adjst_no"] = "0";
                                    dr["c_div_type_cd_tbjfe31"] = " ";
                                    dr["c_div_cd_tbjfe31"] = " ";
                                    dr["f_un_cost_tbjfe31"] = "0";
                                    dr["l_admt_amt"] = "0";
                                    dr["c_i_ii_type_tbjfe31"] = " ";
                                    dr["c_field_cls"] = "1";
                                    dr["c_mprsc_grant_no"] = " ";
                                    dr["i_dd_exec_freq"] = strRead[10];
                                    dr["doctor_license"] = strRead[18];

                                    dt.Rows.Add(dr);
                                }
                            }
                            // Closing the first reader before reusing the variable frees the
                            // .JRNAE file handle.
                            sr.Close();

                            //본배
                            sr = new StreamReader(String.Format("{0}\\{1}\\{2}.CBNAE", DTSFileName, sClaimSamPath, expert_ilyun), Encoding.Default);
                            // Every CBNAE line is taken without a blank-code filter; a row whose
                            // code (field 8) is empty is dropped later, when its s_JRNAE entry is
                            // removed again.
                            while (sr.Peek() > -1)
                            {
                                var strRead = sr.ReadLine().Split("|".ToCharArray());

                                DataRow dr = dt.NewRow();

                                dr["l_ln_no"] = strRead[4];
                                dr["c_spec_clause_cd"] = " ";
                                dr["c_spec_item_cd"] = " ";
                                dr["c_div_type_cd"] = strRead[7];
                                dr["c_i_ii_type"] = "1";//본배

                                dr["cDivCd"] = strRead[8];
                                dr["f_un_cost"] = strRead[12];
                                // nHwetu (field 9) times daily frequency (field 10).
                                dr["f_dd_mqty_exec_freq"] = TrFuncs.StrToDouble(strRead[9], true) * TrFuncs.StrToDouble(strRead[10], true);
                                dr["nHwetu"] = strRead[9];
                                dr["i_mdcd_exec_freq"] = strRead[11];
                                dr["l_amt"] = strRead[13];
                                dr["c_un_cost_chg_dt"] = expert_fromdate;
                                dr["c_eadj_reason_cd"] = "@";
                                dr["i_ln_no_pr_adjst_no"] = "0";
                                dr["c_div_type_cd_tbjfe31"] = " ";
                                dr["c_div_cd_tbjfe31"] = " ";
                                dr["f_un_cost_tbjfe31"] = "0";
                                dr["l_admt_amt"] = "0";
                                dr["c_i_ii_type_tbjfe31"] = " ";
                                dr["c_field_cls"] = "2";
                                dr["c_mprsc_grant_no"] = strRead[3];
                                dr["i_dd_exec_freq"] = strRead[10];
                                dr["doctor_license"] = "";

                                dt.Rows.Add(dr);
                            }
                            sr.Close();
                        }
                        else
                        {
                            // Moves on to the next statement without touching s_JRNAE or s_CBNAE.
                            continue;
                        }
                    }
                }

                // The previous-row key and the check counters start fresh for each statement, so
                // the first row of a statement always counts as a new key.
                expert_ln_no = 0;
                expert_field_cls = "";
                expert_mprsc_grant_no = "";
                nHninnoCnt = 0;
                iCntCursor = 0;
                iMQty = 0;

                //BCP 건강보험 초음파, 특정치료비 체크
                msgFlag1 = tr_expert_special_fetch(expert_fromdate, 0L, "MT001", "F", false) == 'Y';

                // msgFlag1 is computed once per statement, from its start date and the MT001 code,
                // before the rows are scanned.
                foreach (DataRow drGet in dt.Rows)
                {
                    #region [청구횟수제한]
                    // Rows with div type 2 or 0, or with clause code V or W, are skipped
                    // completely and neither update lVscn nor produce an s_JRNAE entry.
                    if (drGet["c_div_type_cd"].ToString() != "2"
                        && drGet["c_div_type_cd"].ToString() != "0"
                        && drGet["c_spec_clause_cd"].ToString().Trim() != "V"
                        && drGet["c_spec_clause_cd"].ToString().Trim() != "W")
                    {
                        #region [소아초고도비만치료 6회 초음파검사 4회 제한]
                        // Only the lVscn of statement i, the one being read, is raised.
                        // It is raised only when the MT001
                        // check returned 'Y' and the row's total count is higher than the stored
                        // value. The updated statement is then passed to
                        // tr_Expert_mynae_first_inout.
                        if (msgFlag1 && s_Mynae[i].lVscn < TrFuncs.StrToLong(drGet["i_mdcd_exec_freq"].ToString(), true))
                        {
                            // Only raises lVscn, never lowers it: with a stored 4 and a row total
                            // of 6 it becomes 6, while a row total of 3 leaves it at 4.
                            s_Mynae[i].lVscn = TrFuncs.StrToInt(drGet["i_mdcd_exec_freq"].ToString(), true);
                            tr_Expert_mynae_first_inout(s_Mynae[i]);
                        }
                        #endregion

                        // A line number that does not parse comes back from StrToInt as whatever
                        // its second argument selects; the same applies to the other TrFuncs
                        // conversions.
                        yLnNo = TrFuncs.StrToInt(drGet["l_ln_no"].ToString(), true);
                        // PadRight(1) turns an empty div type into a single space, so the later
                        // comparisons against "3" see a one-character value.
                        expert_div_type_cd = drGet["c_div_type_cd"].ToString().PadRight(1);
                        expert_f_un_cost = TrFuncs.StrToDouble(drGet["f_un_cost"].ToString(), true);
                        expert_l_amt = TrFuncs.StrToLong(drGet["l_amt"].ToString(), true);

                        un_cost_chg_dt = drGet["c_un_cost_chg_dt"].ToString();
                        expert_eadj_reason_cd = drGet["c_eadj_reason_cd"].ToString();

                        t_c_prsc_adm_type = drGet["c_field_cls"].ToString();
                        // Padding to 13 characters makes the space, empty and padded forms of a
                        // blank grant number from the three sources compare equal.
                        t_cihu_grt_no = drGet["c_mprsc_grant_no"].ToString().PadRight(13);

                        if (expert_ln_no != yLnNo || TrFuncs.StrNCmp(expert_field_cls, t_c_prsc_adm_type, 1) != 0 || TrFuncs.StrNCmp(expert_mprsc_grant_no, t_cihu_grt_no, 13) != 0)
                        {
                            // The key is updated before the amount test, so a duplicate that
                            // follows a rejected row is still skipped.
                            expert_ln_no = yLnNo;
                            expert_field_cls = t_c_prsc_adm_type;
                            expert_mprsc_grant_no = t_cihu_grt_no;

                            // A row passes with both amount and cost nonzero, or with div type 3
                            // or 4 regardless. A CBNAE database row (cost 0, amount 100) passes
                            // only as type 3 or 4.
                            if ((expert_l_amt != 0 && expert_f_un_cost != 0) || (expert_div_type_cd.Trim() == "3" || expert_div_type_cd.Trim() == "4"))
                            {
                                //본배 있는것만 HIS 조제료 검색가능.
                                if (expert_div_type_cd != "3" || !string.IsNullOrWhiteSpace(t_cihu_grt_no) || tr_expert_special_fetch(expert_ilyun, yLnNo, "JS002", "99", true) != 'Y')
                                {
                                    // Reached unless the row has div type 3 with a blank grant
                                    // number and the JS002 lookup for its line returns 'Y'.
                                    // Because of short-circuiting, that lookup runs only in this
                                    // case.
                                    s_JRNAE.Add(new CLS_JG_JRNAE());
                                    // nSujinCnt_2 is the index of the entry just added, so it must
                                    // equal s_JRNAE.Count - 1 here. It is advanced only when
                                    // cDivCd is non-empty, and an entry with an empty code is
                                    // removed from the list again.
                                    s_JRNAE[nSujinCnt_2].cSpecSeqNo = expert_ilyun;
                                    s_JRNAE[nSujinCnt_2].lLnNo = yLnNo;
                                    s_JRNAE[nSujinCnt_2].cSpecClauseCd = drGet["c_spec_clause_cd"].ToString();
                                    s_JRNAE[nSujinCnt_2].cSpecItemCd = drGet["c_spec_item_cd"].ToString();
                                    s_JRNAE[nSujinCnt_2].cDivTypeCd = expert_div_type_cd;
                                    s_JRNAE[nSujinCnt_2].cIIiType = drGet["c_i_ii_type"].ToString();
                                    s_JRNAE[nSujinCnt_2].cDivCd = drGet["cDivCd"].ToString();
                                    s_JRNAE[nSujinCnt_2].fUnCost = expert_f_un_cost;
                                    s_JRNAE[nSujinCnt_2].fDdMqtyExecFreq = TrFuncs.StrToDouble(drGet["f_dd_mqty_exec_freq"].ToString(), true);
                                    s_JRNAE[nSujinCnt_2].lMdcnExecFreq = TrFuncs.StrToInt(drGet["i_mdcd_exec_freq"].ToString(), true);
                                    s_JRNAE[nSujinCnt_2].lAmt = expert_l_amt;
                                    // The statement's claim type is stamped on each line of that
                                    // statement.
                                    s_JRNAE[nSujinCnt_2].cAppCls = expert_prsc_adm_type;    //CSP건강보험    청구종류'1'

                                    //훼투별 금액계산시 필요하여 Hwetu넘김.
                                    s_JRNAE[nSujinCnt_2].dHwetu = TrFuncs.StrToDouble(drGet["nHwetu"].ToString(), true);

                                    //의사 면허번호
                                    s_JRNAE[nSujinCnt_2].doctor_license = drGet["doctor_license"].ToString();

                                    // An empty code rejects the entry after it was filled; see the
                                    // removal at the end.
                                    if (s_JRNAE[nSujinCnt_2].cDivCd != string.Empty)
                                    {

                                        // The row's change date is kept only when it lies within
                                        // the statement's start and end dates, comparing the first
                                        // 8 characters. When TrFuncs.IsNumeric returns nonzero, or
                                        // the date is outside that range, the statement start date
                                        // is used instead.
                                        if (TrFuncs.IsNumeric(un_cost_chg_dt) != 0
                                            || TrFuncs.StrNCmp(un_cost_chg_dt, expert_fromdate, 8) < 0
                                            || TrFuncs.StrNCmp(un_cost_chg_dt, expert_todate, 8) > 0)

                                        {
                                            s_JRNAE[nSujinCnt_2].cUnCostChgDt = expert_fromdate;
                                        }
                                        else
                                        {
                                            s_JRNAE[nSujinCnt_2].cUnCostChgDt = un_cost_chg_dt;
                                        }

                                        // When the reason code does not start with '@', cost,
                                        // amount, type and code are taken from the *_tbjfe31 and
                                        // l_admt_amt columns, and the reason and adjust line
                                        // number are recorded.
                                        if (expert_eadj_reason_cd[0] != '@')
                                        {
                                            s_JRNAE[nSujinCnt_2].fUnCost = TrFuncs.StrToDouble(drGet["f_un_cost_tbjfe31"].ToString(), true);
                                            s_JRNAE[nSujinCnt_2].lAmt = TrFuncs.StrToLong(drGet["l_admt_amt"].ToString(), true);
                                            s_JRNAE[nSujinCnt_2].cIIiType = drGet["c_i_ii_type_tbjfe31"].ToString();
                                            s_JRNAE[nSujinCnt_2].cDivTypeCd = drGet["c_div_type_cd_tbjfe31"].ToString().Trim();
                                            s_JRNAE[nSujinCnt_2].cDivCd = drGet["c_div_cd_tbjfe31"].ToString();
                                            s_JRNAE[nSujinCnt_2].cEadjReasonCd = expert_eadj_reason_cd;
                                            s_JRNAE[nSujinCnt_2].lLnNoPrAdjstNo = TrFuncs.StrToInt(drGet["i_ln_no_pr_adjst_no"].ToString(), true);
                                        }

                                        // cOrgCode copies cDivCd after any override above, so it
                                        // holds the code actually used.
                                        s_JRNAE[nSujinCnt_2].cOrgCode = s_JRNAE[nSujinCnt_2].cDivCd;
                                        s_JRNAE[nSujinCnt_2].cPrscAdmType = drGet["c_field_cls"].ToString();
                                        s_JRNAE[nSujinCnt_2].cMprscGrantNo = t_cihu_grt_no;
                                        s_JRNAE[nSujinCnt_2].iDdExecFreq = TrFuncs.StrToDouble(drGet["i_dd_exec_freq"].ToString(), true);

                                        // Field class '2' marks CBNAE-side rows; for these the
                                        // line's total count is folded into the matching s_CBNAE
                                        // entry.
                                        if (s_JRNAE[nSujinCnt_2].cPrscAdmType == "2")
                                        {
                                            msgFlag2 = false;

                                            // A match needs both the same sequence number and the
                                            // same 13-character grant number.
                                            for (j = 0; j < s_CBNAE.Count; j++)
                                            {
                                                if (s_CBNAE[j].cSpecSeqNo == s_JRNAE[nSujinCnt_2].cSpecSeqNo
                                                    && s_CBNAE[j].cMprscGrantNo == s_JRNAE[nSujinCnt_2].cMprscGrantNo)
                                                {
                                                    msgFlag2 = true;
                                                    // The loop stops only after a raise. A match that
                                                    // already holds an equal or higher count leaves the
                                                    // scan running over the remaining entries.
                                                    if (s_CBNAE[j].iMprscMdcDdCnt < s_JRNAE[nSujinCnt_2].lMdcnExecFreq)
                                                    {
                                                        s_CBNAE[j].iMprscMdcDdCnt = (int)s_JRNAE[nSujinCnt_2].lMdcnExecFreq;
                                                        break;
                                                    }
                                                }
                                            }

                                            if (!msgFlag2)
                                            {
                                                // s_CBNAE is not cleared here and nChubangCnt is
                                                // never reset here, so nChubangCnt must equal
                                                // s_CBNAE.Count - 1 at this point for the writes to
                                                // reach the new entry.
                                                s_CBNAE.Add(new CLS_JG_CBNAE());
                                                s_CBNAE[nChubangCnt].cSpecSeqNo = expert_ilyun;
                                                s_CBNAE[nChubangCnt].cMprscGrantNo = t_cihu_grt_no;
                                                s_CBNAE[nChubangCnt].iMprscMdcDdCnt = (int)s_JRNAE[nSujinCnt_2].lMdcnExecFreq;
                                                s_CBNAE[nChubangCnt].cMprscChkYn = 'N';


                                                nChubangCnt++;
                                            }
                                        }

                                        // Types 3, 4 and 5 set the statement's cFlag04 and run
                                        // both per-line checks, in this order, using the date
                                        // chosen above.
                                        if (s_JRNAE[nSujinCnt_2].cDivTypeCd == "3" || s_JRNAE[nSujinCnt_2].cDivTypeCd == "4" || s_JRNAE[nSujinCnt_2].cDivTypeCd == "5") //주사제 회피내역 체크.
                                        {
                                            exptbase[i].cFlag04 = "Y";
                                            tr_expert_check_fetch(s_JRNAE[nSujinCnt_2], ref nHninnoCnt, ref iCntCursor, ref iMQty, s_JRNAE[nSujinCnt_2].cUnCostChgDt);

                                            tr_Expert_cbnae_tuyeroute(s_JRNAE[nSujinCnt_2]);

                                        }

                                        // Applies only to type-1 lines with a fractional daily
                                        // quantity and a code not starting with C8: 1.5 % 1 is 0.5
                                        // and qualifies, while 2.0 % 1 is 0 and does not.
                                        if (s_JRNAE[nSujinCnt_2].cDivTypeCd == "1" && s_JRNAE[nSujinCnt_2].fDdMqtyExecFreq % 1 > 0
                                            && TrFuncs.StrNCmp(s_JRNAE[nSujinCnt_2].cDivCd, "C8", 2) != 0)
                                        {
                                            // With iUseGubun 3 the decision rests on the clause
                                            // and item codes; in every other mode it rests on the
                                            // special entries for this sequence number.
                                            if (TrPublic.loginInfo.iUseGubun == 3)
                                            {
                                                if (s_JRNAE[nSujinCnt_2].cSpecClauseCd == "09" && //초음파 검사 소수점 올림 처리.
                                                   s_JRNAE[nSujinCnt_2].cSpecItemCd == "02")
                                                {
                                                    s_JRNAE[nSujinCnt_2].fDdMqtyExecFreq = TrFuncs.RoundTrunc(s_JRNAE[nSujinCnt_2].fDdMqtyExecFreq);
                                                }
                                            }
                                            else
                                            {
                                                // The list is fetched once per qualifying line and
                                                // searched for an entry on the same line number.
                                                List<CLS_SPECIAL> S_ARRAY = get_special_ilyun(s_JRNAE[nSujinCnt_2].cSpecSeqNo);

                                                for (int ii = 0; ii < S_ARRAY.Count; ii++)
                                                {
                                                    if (S_ARRAY[ii].nLine == s_JRNAE[nSujinCnt_2].lLnNo)
                                                    {
                                                        if (S_ARRAY[ii].cCode == "JS005" ||
                                                            S_ARRAY[ii].cCode == "JS006" ||
                                                            S_ARRAY[ii].cCode == "JS007" ||
                                                            S_ARRAY[ii].cCode == "JS008")//소수점 올림처리.
                                                        {
                                                            // The first matching JS005 to JS008 entry on the
                                                            // line applies the conversion once and ends the
                                                            // search.
                                                            s_JRNAE[nSujinCnt_2].fDdMqtyExecFreq = TrFuncs.RoundTrunc(s_JRNAE[nSujinCnt_2].fDdMqtyExecFreq);
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // Advances the index only for kept entries, preserving
                                        // nSujinCnt_2 == s_JRNAE.Count.
                                        nSujinCnt_2++;
                                    }
                                    else
                                    {
                                        // Drops the just-added entry with an empty code; since the
                                        // index is not advanced, the next Add lands at this same
                                        // position.
                                        s_JRNAE.RemoveAt(nSujinCnt_2);
                                    }
                                }
                            }
                        }
                    }
                    #endregion
                }
            }
            // Success is reported even when statements were skipped for a missing file or produced
            // no entries.
            return 0;
        }

    }
}
