/*
 * Builds the statement table dtMynae and the per-statement special-note lists, then moves one
 * statement row at a time into the s_Mynae collection. tr_Expert_mynae_road fills dtMynae from one
 * of three sources chosen by login settings: a database query when blLocal is set, pipe-delimited
 * *.MYNAE files, or the objects clsLoadFile already holds. It then fills blanks, decrypts identity
 * fields, maps form codes to two-digit codes and sorts by cJumin. tr_Expert_mynae_fetch copies row
 * cntMynae into the sExpert_* fields and tr_Expert_mynae_move_data copies those into
 * s_Mynae[nSujinCnt], so for each row they must run in that order. jf_dtSpecial_load reads notes
 * for the first nSujinCnt entries of s_Mynae into h_Specials, choosing its source the same way;
 * the resetting, data_space and memory_free methods clear the shared collections, counters and
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.IO;

using TankSecurity;
using Torvero.BizSamLoad;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Fills dtMynae with the statements of claim strChungNum for institution strYkiho. It
        /// returns 1 only when the database query yields null; otherwise it returns 0 after the
        /// shared normalisation loop and the sort by cJumin.
        /// </summary>
        private int tr_Expert_mynae_road()
        {
            // The decryptor is keyed with sYkiho and is used below for cJumin and cSujin, while
            // cMD is used only for cChart.
            TankARIA        TruAria = new TankARIA(sYkiho);
            MDCrypto        cMD = new MDCrypto();

            // blLocal picks the database. Otherwise iUseGubun picks between reading exported files
            // and reusing what clsLoadFile already holds.
            if (TrPublic.loginInfo.blLocal)
            {
                // The selected names match the columns the other branches add by hand, so the
                // normalisation loop can treat every source alike; this query returns no cChart
                // column.
                string sSQL = "";
                sSQL += " SELECT cIlyun                              ,  ";
                sSQL += "        cChungGubun,";
                sSQL += "        cYkiho,";
                sSQL += "        cSusik,";
                sSQL += "        cJumin,";
                sSQL += "        cdGesiil,";
                sSQL += "        nNewon,";
                sSQL += "        cJenggu,";
                sSQL += "        cGongsang,";
                sSQL += "        cResult,";
                sSQL += "        nYoyang,";
                sSQL += "        vcNewon,           ";  // 재진 변경하여 본인부담금 list로 가져옴 (2005-11-23)\n"
                sSQL += "        nCheGunsu,";
                // Only a Y/N flag is fetched, never the memo text, and the normalisation loop
                // reduces it to N or Y again.
                sSQL += "        case vcMemo when null then 'N'  when '' then 'N' else 'Y' end    vcMemo ,              ";  // 참고사항
                sSQL += "        cBohoJonggu, ";
                sSQL += "        isnull(cSujin, '') cSujin, ";
                sSQL += "        cdipwonil,            ";
                sSQL += "        cJusang, \t\t\t\t";
                sSQL += "\t\t cKwamok\t\t\t\t";
                // sHospDBName is joined straight onto MD_MYNAE, with no separator added here.
                sSQL += "   FROM " + TrPublic.loginInfo.sHospDBName + "MD_MYNAE                                                              ";
                // A null claim number or institution code becomes an empty string, and each single
                // quote is doubled inside the literal, so O'K is sent as O''K.
                sSQL += "  WHERE cChungnum      = '" + (strChungNum ?? "").Replace("'", "''") + "'                                ";
                sSQL += "    AND cYkiho       = '" + (strYkiho ?? "").Replace("'", "''") + "'                                ";

                dtMynae = dbMain.CmdTable(sSQL);
                // A null table is the only failure reported; an empty table is accepted and simply
                // yields no statements.
                if (dtMynae == null)    return 1;
            }
            else
            {
                DataRow     drow;
                string      []sSamData;
                StreamReader srFile;
                int         i;
                DataRow     dr;
                Torvero.BizSamLoad.clsZMyung zMyung;

                // When iUseGubun is 3 or 6, rows come from clsLoadFile; every other value reads
                // the *.MYNAE files.
                if (TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 6)
                {
                    // The columns are all strings, with the same names and order as the query plus
                    // cChart, so later code reads every source the same way.
                    dtMynae = new DataTable();
                    dtMynae.Columns.Add("cIlyun", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cChungGubun", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cYkiho", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cSusik", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cJumin", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cdGesiil", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("nNewon", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cJenggu", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cGongsang", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cResult", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("nYoyang", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("vcNewon", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("nCheGunsu", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("vcMemo", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cBohoJonggu", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cSujin", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cdipwonil", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cJusang", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cKwamok", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cChart", System.Type.GetType("System.String"));

                    // Only the folder DTSFileName\sClaimSamPath itself is searched, not its
                    // subfolders, and every line of every matching file is examined.
                    String[]  sMynae_Files = Directory.GetFiles(String.Format(@"{0}\{1}", DTSFileName, sClaimSamPath), "*.MYNAE");
                    foreach(String sMynae_file in sMynae_Files)
                    {
                        // The files are read with the system default encoding.
                        srFile = new StreamReader(sMynae_file, System.Text.Encoding.Default);

                        while(srFile.Peek() > -1)
                        {
                            // Each line must split on '|' into at least 63 fields, because index
                            // 62 is read below; a shorter line throws and ends the load.
                            sSamData = srFile.ReadLine().Split("|".ToCharArray());

                            /// 청구구분이 같다면
                            if(sSamData[8].Trim() == "")        sSamData[8] = "0";
                            // A blank claim type (field 8) was set to 0 just above. A line is kept
                            // when its type equals sExpert_ChungGubun or is 3, so type 3 lines
                            // pass whatever the current claim type is.
                            if(sSamData[8] == sExpert_ChungGubun || sSamData[8] == "3")
                            {
                                /// 가산이면 - 내원일자이 심사년도 검사
                                if(((sSamData[3] == "H021") || (sSamData[3] == "H031") || ((sSamData[3].Trim() == "H023") || (sSamData[3].Trim() == "H033"))) && ((TrFuncs.StrNCmp(this.sExpert_Jinyymm, sSamData[40], 6)) == 0) || sSamData[3] != "H021" && sSamData[3] != "H031" && sSamData[3].Trim() != "H023" && sSamData[3].Trim() != "H033")
                                {
                                    // Blank fields get defaults before copying: 1 for fields 5 and
                                    // 22, 0 for fields 7, 18 and 19, and 31 spaces for the
                                    // CONST_LEN_KWA_DENT field.
                                    if(string.IsNullOrEmpty(sSamData[5]))   sSamData[5] = "1";
                                    if(string.IsNullOrEmpty(sSamData[7]))   sSamData[7] = "0";
                                    if(string.IsNullOrEmpty(sSamData[18]))  sSamData[18] = "0";
                                    if(string.IsNullOrEmpty(sSamData[19]))  sSamData[19] = "0";
                                    if(string.IsNullOrEmpty(sSamData[CONST_LEN_KWA_DENT])) sSamData[CONST_LEN_KWA_DENT] = "".PadRight(31);
                                    if(string.IsNullOrEmpty(sSamData[22]))  sSamData[22] = "1";

                                    // Every 9 in the revisit string becomes 1; the normalisation
                                    // loop repeats this for rows from the other two sources.
                                    sSamData[CONST_LEN_KWA_DENT] = sSamData[CONST_LEN_KWA_DENT].Replace("9", "1");       /// 2006-10-15 추가(재진 필드에 "9"가 있을 수 없다)
                                    // Field 60 is reduced to a flag: Y when it holds any non-space
                                    // text, N otherwise.
                                    sSamData[60] = sSamData[60].Trim().Equals("") ? "N" : "Y";

                                    drow = dtMynae.NewRow();

                                    // Field-to-column map: 0 institution code, 2 cIlyun, 3 form
                                    // code, 16 and 15 cJumin and cSujin (decrypted later), 40
                                    // cdGesiil, 41 cJusang, 43 cKwamok and 45 cChart; the other
                                    // columns take the fields defaulted above.
                                    drow["cIlyun"]        = sSamData[2];
                                    drow["cChungGubun"]   = sSamData[8];
                                    drow["cYkiho"]        = sSamData[0];
                                    drow["cSusik"]        = sSamData[3];
                                    drow["cJumin"]        = sSamData[16];
                                    drow["cdGesiil"]      = sSamData[40];
                                    drow["nNewon"]        = sSamData[19];
                                    drow["cJenggu"]       = sSamData[7];
                                    drow["cGongsang"]     = sSamData[6];
                                    drow["cResult"]       = sSamData[22];
                                    drow["nYoyang"]       = sSamData[18];
                                    drow["vcNewon"]       = sSamData[CONST_LEN_KWA_DENT];  // 재진 변경하여 본인부담금 list로 가져옴 (2005-11-23)
                                    drow["nCheGunsu"]     = sSamData[62];                 // 추가 (2007-12-31)
                                    drow["vcMemo"]        = sSamData[60];
                                    drow["cBohoJonggu"]   = sSamData[5];
                                    drow["cSujin"]        = sSamData[15];
                                    drow["cdipwonil"]     = sSamData[12];
                                    drow["cJusang"]       = sSamData[41];
                                    drow["cKwamok"]       = sSamData[43];
                                    drow["cChart"]        = sSamData[45];

                                    dtMynae.Rows.Add(drow);
                                }
                            }
                        }
                        // Each reader is closed after its own file, so only one file is open at a
                        // time.
                        srFile.Close();
                    }
                    // AcceptChanges marks every added row Unchanged, so none are left as pending
                    // additions.
                    dtMynae.AcceptChanges();
                }
                else
                {
                    // In this branch sSamData receives only the institution code (index 2) and
                    // cBohum (index 9, or 4 when cBohum is blank).
                    sSamData = new string[30];

                    dtMynae = new DataTable();
                    dtMynae.Columns.Add("cIlyun", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cChungGubun", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cYkiho", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cSusik", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cJumin", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cdGesiil", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("nNewon", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cJenggu", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cGongsang", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cResult", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("nYoyang", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("vcNewon", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("nCheGunsu", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("vcMemo", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cBohoJonggu", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cSujin", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cdipwonil", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cJusang", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cKwamok", System.Type.GetType("System.String"));
                    dtMynae.Columns.Add("cChart", System.Type.GetType("System.String"));

                    sSamData[2] = clsLoadFile.cZChung.cYkiho;
                    if (string.IsNullOrEmpty(clsLoadFile.cZChung.cBohum.Trim()) == true)    sSamData[9] = "4";
                    else   sSamData[9] = clsLoadFile.cZChung.cBohum;

                    // One row is added per cZMyungList entry, with no claim-type or date filter,
                    // unlike the file branch.
                    for(i = 0; i < clsLoadFile.cZMyungList.Count; i++)
                    {
                        dr = dtMynae.NewRow();
                        zMyung = clsLoadFile.cZMyungList[i];
                        // When any diagnoses are loaded, every statement's cJusang is overwritten
                        // with the cSang of the first cZSangList entry, whatever its own value
                        // was.
                        if(clsLoadFile.cZSangList.Count > 0)     zMyung.cJusang = clsLoadFile.cZSangList[0].cSang;

                        dr["cIlyun"] = zMyung.cIlyun;
                        dr["cChungGubun"] = zMyung.cChungGubun;
                        dr["cYkiho"] = clsLoadFile.cZChung.cYkiho;
                        dr["cSusik"] = zMyung.cSusik;
                        dr["cJumin"] = zMyung.cJumin;
                        dr["cdGesiil"] = zMyung.cdGesiil;
                        dr["nNewon"] = zMyung.nNewon;
                        dr["cJenggu"] = zMyung.cJenggu;
                        dr["cGongsang"] = zMyung.cGongsang;
                        dr["cResult"] = zMyung.cResult;
                        dr["nYoyang"] = zMyung.nYoyang;
                        dr["vcNewon"] = zMyung.vcNewon;
                        dr["nCheGunsu"] = zMyung.nCheGunsu;                 // 추가 (2007-12-31)
                        // The memo becomes the same Y/N flag as in the file branch.
                        dr["vcMemo"] = zMyung.vcMemo.Trim().Equals("") ? "N" : "Y";
                        dr["cBohoJonggu"] = zMyung.cBohoJonggu;
                        dr["cSujin"] = zMyung.cSujin;
                        dr["cdipwonil"] = zMyung.cdIpwonil;
                        dr["cJusang"] = zMyung.cJusang;
                        dr["cKwamok"] = zMyung.cKwamok;
                        dr["cChart"] = zMyung.cChart;
                        // Rows.Add with ItemArray adds a new row built from dr's values, not dr
                        // itself.
                        dtMynae.Rows.Add(dr.ItemArray);
                    }
                    
                    dtMynae.AcceptChanges();
                }
            }

            // 내원일자 빈값 처리
            for (int i = 0; i < dtMynae.Rows.Count; i++)
            {
                // Defaults shared by all sources: 1 for cBohoJonggu and cResult, 0 for cChungGubun
                // and cJenggu, and a single space for cdGesiil, cGongsang and cdipwonil.
                if (string.IsNullOrEmpty(dtMynae.Rows[i]["cBohoJonggu"].ToString()))
                    dtMynae.Rows[i]["cBohoJonggu"] = "1";
                if (string.IsNullOrEmpty(dtMynae.Rows[i]["cResult"].ToString()))
                    dtMynae.Rows[i]["cResult"] = "1";
                if (string.IsNullOrEmpty(dtMynae.Rows[i]["cChungGubun"].ToString()))
                    dtMynae.Rows[i]["cChungGubun"] = "0";
                if (string.IsNullOrEmpty(dtMynae.Rows[i]["cdGesiil"].ToString()))
                    dtMynae.Rows[i]["cdGesiil"] = " ";
                if (string.IsNullOrEmpty(dtMynae.Rows[i]["cGongsang"].ToString()))
                    dtMynae.Rows[i]["cGongsang"] = " ";
                // The column is named cdipwonil. Looking it up as cdIpwonil works because
                // DataTable matches column names case-insensitively when there is no exact match.
                if (string.IsNullOrEmpty(dtMynae.Rows[i]["cdIpwonil"].ToString()))
                    dtMynae.Rows[i]["cdIpwonil"] = " ";
                if (string.IsNullOrEmpty(dtMynae.Rows[i]["cJenggu"].ToString()))
                    dtMynae.Rows[i]["cJenggu"] = "0";

                // 조제수 값이 없을 경우 "0"으로 대체
                if (TrFuncs.StrToInt(dtMynae.Rows[i]["nCheGunsu"].ToString(), true) < 0)
                    dtMynae.Rows[i]["nCheGunsu"] = "0";

                // 2006-10-15 추가
                dtMynae.Rows[i]["vcMemo"] = (dtMynae.Rows[i]["vcMemo"].ToString().Trim().Equals("") || dtMynae.Rows[i]["vcMemo"].ToString().Trim().Equals("N")) ? "N" : "Y";
                // vcNewon is right-padded to CONST_LEN_KWA_DENT + 11 characters; PadRight never
                // shortens, so a longer value keeps its length.
                dtMynae.Rows[i]["vcNewon"] = dtMynae.Rows[i]["vcNewon"].ToString().PadRight(CONST_LEN_KWA_DENT + 11);
                // Repeating the 9-to-1 rule here covers database and clsLoadFile rows; file rows
                // were already converted.
                dtMynae.Rows[i]["vcNewon"] = dtMynae.Rows[i]["vcNewon"].ToString().Replace("9", "1");       /// 재진 필드에 "9"가 있을 수 없다

                // Decryption is skipped whenever iUseGubun is 3 or 6, whichever source filled the
                // table.
                if (TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 6)
                {
                    dtMynae.Rows[i]["cJumin"] = TruAria.Decrypt(dtMynae.Rows[i]["cJumin"].ToString());
                    dtMynae.Rows[i]["cSujin"] = TruAria.Decrypt(dtMynae.Rows[i]["cSujin"].ToString());
                    // The database query has no cChart column, and this check keeps those rows
                    // from failing here.
                    if (dtMynae.Columns.Contains("cChart"))
                    {
                        dtMynae.Rows[i]["cChart"] = cMD.Decrypt(dtMynae.Rows[i]["cChart"].ToString());
                    }
                }

                // Form codes collapse to two-digit codes, mostly in pairs: H021 and H031 both
                // become 03, and K020 and K030 become 12. H042, H040, H041 and H120 map alone, and
                // any other code is left unchanged. The date filter above ran on the raw codes,
                // while tr_Expert_mynae_move_data tests the mapped ones.
                switch (dtMynae.Rows[i]["cSusik"].ToString())
                {
                    case "H020":
                    case "H030":
                        dtMynae.Rows[i]["cSusik"] = "02";        break;
                    case "H021":
                    case "H031":
                        dtMynae.Rows[i]["cSusik"] = "03";        break;
                    case "H022":
                    case "H032":
                        dtMynae.Rows[i]["cSusik"] = "04";        break;
                    case "H023":
                    case "H033":
                        dtMynae.Rows[i]["cSusik"] = "05";        break;
                    case "H050":
                    case "H054":
                        dtMynae.Rows[i]["cSusik"] = "07";        break;
                    case "H051":
                    case "H055":
                        dtMynae.Rows[i]["cSusik"] = "08";        break;
                    case "H042":
                        dtMynae.Rows[i]["cSusik"] = "09";        break;
                    case "H040":
                        dtMynae.Rows[i]["cSusik"] = "10";        break;
                    case "H041":
                        dtMynae.Rows[i]["cSusik"] = "11";        break;
                    case "K020":
                    case "K030":
                        dtMynae.Rows[i]["cSusik"] = "12";        break;
                    case "K021":
                    case "K031":
                        dtMynae.Rows[i]["cSusik"] = "13";        break;
                    case "H025":
                    case "H125":
                        dtMynae.Rows[i]["cSusik"] = "20";        break;
                    case "H024":
                    case "H124":
                        dtMynae.Rows[i]["cSusik"] = "21";        break;
                    case "H120":
                        dtMynae.Rows[i]["cSusik"] = "22";        break;
                    default:
                        break;
                }
            }

            /// <summary>
            /// 수진자별로 묶기위해.. (일자 유닉으로 정리해서 보내주기 때문에 수진자로 정리가 필요함
            /// </summary>
            DataView dv = dtMynae.DefaultView;
            // Sorting comes after decryption, so rows are ordered by the plain cJumin. ToTable
            // builds a new table in that order, and that table replaces dtMynae and is what
            // cntMynae indexes in tr_Expert_mynae_fetch.
            dv.Sort = "cJumin ASC ";
            dtMynae = dv.ToTable();

            return 0;
        }

        /// <summary>
        /// Rebuilds h_Specials from scratch. For each of the first nSujinCnt statements in s_Mynae,
        /// it gathers the note lines whose cIlyun equals the statement's cSpecSeqNo and stores them
        /// under that key, skipping statements with none. Returns 0 whenever it completes.
        /// </summary>
        private int jf_dtSpecial_load()
        {
            CLS_SPECIAL spc;
            spc = default(CLS_SPECIAL);
            List<CLS_SPECIAL>       lstSpc = new List<CLS_SPECIAL>();

            var sb = new System.Text.StringBuilder();
            DataTable   dt = null;

            this.h_Specials.Clear();
            for(int x = 0; x < nSujinCnt; x++)
            {
                // Each statement gets a fresh list, so each h_Specials entry holds its own list.
                lstSpc = new List<CLS_SPECIAL>();
                // expert_ilyun is a class field, so after the loop it still holds the last
                // statement's sequence number.
                expert_ilyun = s_Mynae[x].cSpecSeqNo;
                if (TrPublic.loginInfo.blLocal)
                {
                    // The builder is reused for each statement, so it is cleared first. The query
                    // filters by institution, claim and sequence number, with quotes doubled, and
                    // orders by nLine so the list follows line order.
                    sb.Clear();
                    sb.Append(" SELECT cIlyun ");
                    sb.Append("    ,cChebangnum ");
                    sb.Append("    ,nLine ");
                    sb.Append("    ,cDanwi ");
                    sb.Append("    ,cCode ");
                    sb.Append("    ,vcSpecial ");
                    sb.Append(" FROM " + TrPublic.loginInfo.sHospDBName + "MD_SPECIAL ");
                    sb.Append(" WHERE cYkiho = '" + (strYkiho ?? "").Replace("'", "''") + "' ");
                    sb.Append(" AND cChungNum = '" + (strChungNum ?? "").Replace("'", "''") + "' ");
                    sb.Append(" AND cIlyun     = '" + (expert_ilyun ?? "").Replace("'", "''") + "' ");
                    sb.Append(" ORDER BY cIlyun, nLine ");
                    dt = dbMain.CmdTable(sb.ToString());

                    for(int i = 0; i < dt.Rows.Count; i++)
                    {
                        spc.cIlyun      = dt.Rows[i]["cIlyun"].ToString();
                        spc.cChebangNum = dt.Rows[i]["cChebangnum"].ToString();
                        spc.nLine       = TrFuncs.StrToInt(dt.Rows[i]["nLine"].ToString(), true);
                        spc.cDanwi      = dt.Rows[i]["cDanwi"].ToString();
                        spc.cCode       = dt.Rows[i]["cCode"].ToString();
                        // Only this path trims vcSpecial; the file and clsLoadFile paths keep the
                        // text as stored.
                        spc.vcSpecial   = dt.Rows[i]["vcSpecial"].ToString().Trim();
                        lstSpc.Add(spc);
                    }

                    if(lstSpc.Count > 0)    h_Specials.Add(expert_ilyun, lstSpc);
                }
                else
                {
                    if (TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 6)
                    {
                        // Each statement has its own <sequence number>.SPECIAL file in the claim
                        // folder; when the file is missing, that statement simply has no notes.
                        if (File.Exists(String.Format(@"{0}\{1}\{2}.SPECIAL", DTSFileName, sClaimSamPath, expert_ilyun)))
                        {
                            StreamReader srFile = new StreamReader(String.Format(@"{0}\{1}\{2}.SPECIAL", DTSFileName, sClaimSamPath, expert_ilyun), System.Text.Encoding.Default);

                            while (srFile.Peek() > -1)
                            {
                                // Fields used: 2 cIlyun, 4 cDanwi, 5 cChebangNum, 6 nLine, 7 cCode
                                // and 8 vcSpecial. A line with fewer than nine fields throws.
                                string[] Special = srFile.ReadLine().Split("|".ToCharArray());

                                spc.cIlyun = Special[2];
                                spc.cChebangNum = Special[5];
                                spc.nLine = TrFuncs.StrToInt(Special[6], true);
                                spc.cDanwi = Special[4];
                                spc.cCode = Special[7];
                                spc.vcSpecial = Special[8];
                                lstSpc.Add(spc);
                            }

                            if (lstSpc.Count > 0)
                                h_Specials.Add(expert_ilyun, lstSpc);

                            srFile.Close();
                        }
                    }
                    else
                    {
                        // The whole cZSpecialList is scanned for every statement, and matches keep
                        // list order rather than being sorted by nLine.
                        for (int i = 0; i < clsLoadFile.cZSpecialList.Count; i++)
                        {
                            if (expert_ilyun == clsLoadFile.cZSpecialList[i].cIlyun)
                            {
                                spc.cIlyun = clsLoadFile.cZSpecialList[i].cIlyun;
                                spc.cChebangNum = clsLoadFile.cZSpecialList[i].cChebangnum;
                                spc.nLine = clsLoadFile.cZSpecialList[i].nLine;
                                spc.cDanwi = clsLoadFile.cZSpecialList[i].cDanwi;
                                spc.cCode = clsLoadFile.cZSpecialList[i].cCode;
                                spc.vcSpecial = clsLoadFile.cZSpecialList[i].vcSpecial;
                                lstSpc.Add(spc);
                            }
                        }

                        if (lstSpc.Count > 0)
                            h_Specials.Add(expert_ilyun, lstSpc);
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// 명세서 데이터 초기화
        /// </summary>
        private void tr_Expert_mynae_resetting()
        {
            // A new collection is assigned, so any other holder of the previous s_Mynae reference
            // keeps the old entries.
            s_Mynae = new JG_MYNAE_Collection();
            s_Mynae.Clear();
        }

        /// <summary>
        /// 상병명세서 데이터 초기화
        /// </summary>
        private void tr_Expert_sang_resetting()
        {
            s_SANG = new JG_MSANG_Collection();
            s_SANG.Clear();
        }

        /// <summary>
        /// 조제명세서 데이터 초기화
        /// </summary>
        private void tr_Expert_cbnae_resetting()
        {
            s_CBNAE = new JG_CBNAE_Collection();
            s_CBNAE.Clear();
        }

        /// <summary>
        /// 진료상세명세서 데이터 초기화
        /// </summary>
        private void tr_Expert_jrnae_resetting()
        {
            s_JRNAE = new JG_JRNAE_Collection();
            s_JRNAE.Clear();
        }

        /// <summary>
        /// Blanks the sExpert_* working fields before a fetch. Sequence number, claim type,
        /// institution code, form code and cJumin become 5, 1, 8, 4 and 13 spaces, the revisit
        /// string becomes 31 spaces, and the counts become 0. A 31-space sExpert_Jaejin trims to
        /// empty, which tr_Expert_mynae_move_data treats as having no revisit days.
        /// </summary>
        private void tr_Expert_mynae_data_space()
        {
            this.sExpert_cIlyun = "".PadRight(5, ' ');
            this.sExpert_ChungGbn = "".PadRight(1, ' ');
            this.sExpert_Ykiho = "".PadRight(8, ' ');
            this.sExpert_Susik = "".PadRight(4, ' ');
            this.sExpert_Jumin = "".PadRight(13, ' ');
            this.sExpert_SujinName = "";
            this.sExpert_Jinyy = "".PadRight(8, ' ');
            this.lExpert_Naewon = 0;
            this.sExpert_Jungaek = "".PadRight(1, ' ');
            this.sExpert_Gongsang = "".PadRight(1, ' ');
            this.sExpert_Result = "".PadRight(1, ' ');
            this.lExpert_JinDay = 0;
            this.sExpert_Jaejin = "".PadRight(31, ' ');
            this.lExpert_ChubangCnt = 0;
            this.sExpert_ref = "".PadRight(1, ' ');
            this.sExpert_BohoJong = "".PadRight(1, ' ');
            this.sExpert_StartDay = "".PadRight(8, ' ');
            this.sExpert_Jusang = "";
            this.sExpert_Kwamok = "";
        }

        /// <summary>
        /// Copies row cntMynae of dtMynae into the sExpert_* fields, turning the three count
        /// columns into longs through StrToLong, and returns 0. Any exception, such as cntMynae
        /// past the last row, returns 1 and leaves the fields already assigned in place. A message
        /// box is shown unless iUseGubun is 3 or 6, and cChart is not copied.
        /// </summary>
        private int tr_Expert_mynae_fetch()
        {
            try
            {
                this.sExpert_cIlyun = dtMynae.Rows[cntMynae]["cIlyun"].ToString();
                this.sExpert_ChungGbn = dtMynae.Rows[cntMynae]["cChungGubun"].ToString();
                this.sExpert_Ykiho = dtMynae.Rows[cntMynae]["cYkiho"].ToString();
                this.sExpert_Susik = dtMynae.Rows[cntMynae]["cSusik"].ToString();
                this.sExpert_Jumin = dtMynae.Rows[cntMynae]["cJumin"].ToString();
                this.sExpert_Jinyy = dtMynae.Rows[cntMynae]["cdGesiil"].ToString();
                this.lExpert_Naewon = TrFuncs.StrToLong(dtMynae.Rows[cntMynae]["nNewon"].ToString());
                this.sExpert_Jungaek = dtMynae.Rows[cntMynae]["cJenggu"].ToString();
                this.sExpert_Gongsang = dtMynae.Rows[cntMynae]["cGongsang"].ToString();
                this.sExpert_Result = dtMynae.Rows[cntMynae]["cResult"].ToString();
                this.lExpert_JinDay = TrFuncs.StrToLong(dtMynae.Rows[cntMynae]["nYoyang"].ToString());
                this.sExpert_Jaejin = dtMynae.Rows[cntMynae]["vcNewon"].ToString();
                this.lExpert_ChubangCnt = TrFuncs.StrToLong(dtMynae.Rows[cntMynae]["nCheGunsu"].ToString());
                this.sExpert_ref = dtMynae.Rows[cntMynae]["vcMemo"].ToString();
                this.sExpert_BohoJong = dtMynae.Rows[cntMynae]["cBohoJonggu"].ToString();
                this.sExpert_SujinName = dtMynae.Rows[cntMynae]["cSujin"].ToString();
                this.sExpert_StartDay = dtMynae.Rows[cntMynae]["cdipwonil"].ToString();
                this.sExpert_Jusang = dtMynae.Rows[cntMynae]["cJusang"].ToString();
                this.sExpert_Kwamok = dtMynae.Rows[cntMynae]["cKwamok"].ToString();
                return 0;
            }
            catch (Exception ex)
            {
                if (TrPublic.loginInfo.iUseGubun != 6 && TrPublic.loginInfo.iUseGubun != 3)
                    TrFuncs.btnOk(ex.Message, "Error!!");
                return 1;
            }
        }

        /// <summary>
        /// Copies the fetched fields into slot nSujinCnt of s_Mynae, so tr_Expert_mynae_fetch must
        /// run first. cAppSmlClauseCls becomes 1 for mapped form codes 02, 04, 07, 10, 12, 22 and
        /// 23 and 2 for any other code.
        /// </summary>
        private void tr_Expert_mynae_move_data()
        {
            s_Mynae[nSujinCnt].cSpecSeqNo = this.sExpert_cIlyun;

            s_Mynae[nSujinCnt].cDmdType = this.sExpert_ChungGbn;
            s_Mynae[nSujinCnt].cYkiho = this.sExpert_Ykiho;
            s_Mynae[nSujinCnt].cFormCd = this.sExpert_Susik;
            s_Mynae[nSujinCnt].cPatJuminNo = this.sExpert_Jumin;
            s_Mynae[nSujinCnt].cPatName = this.sExpert_SujinName;
            s_Mynae[nSujinCnt].cDmdFamtFrtType = this.sExpert_Jungaek;
            s_Mynae[nSujinCnt].cOffcInjType = this.sExpert_Gongsang;
            s_Mynae[nSujinCnt].cDiagRsltType = this.sExpert_Result;
            s_Mynae[nSujinCnt].cSecVistDt = this.sExpert_Jaejin;
            s_Mynae[nSujinCnt].cDiagYyyyMm = this.sExpert_Jinyy;
            s_Mynae[nSujinCnt].cSpecAddDesc = this.sExpert_ref;
            s_Mynae[nSujinCnt].cMaclcd = this.sExpert_BohoJong;

            if (s_Mynae[nSujinCnt].cFormCd.Equals("02") ||
                s_Mynae[nSujinCnt].cFormCd.Equals("04") ||
                s_Mynae[nSujinCnt].cFormCd.Equals("07") ||
                s_Mynae[nSujinCnt].cFormCd.Equals("10") ||
                s_Mynae[nSujinCnt].cFormCd.Equals("12") ||
                s_Mynae[nSujinCnt].cFormCd.Equals("22") ||
                s_Mynae[nSujinCnt].cFormCd.Equals("23"))
                s_Mynae[nSujinCnt].cAppSmlClauseCls = "1";
            else
                s_Mynae[nSujinCnt].cAppSmlClauseCls = "2";

            s_Mynae[nSujinCnt].lVscn = lExpert_Naewon;
            s_Mynae[nSujinCnt].lDiagTerm = lExpert_JinDay;
            s_Mynae[nSujinCnt].lMprscCnt = lExpert_ChubangCnt;

            s_Mynae[nSujinCnt].cFirstIbDt = this.sExpert_StartDay;
            s_Mynae[nSujinCnt].cJusang = this.sExpert_Jusang;
            s_Mynae[nSujinCnt].cKwamok = this.sExpert_Kwamok;

            // When the revisit string is blank or 31 zeros and the class is 2, it is rebuilt from
            // the day in sExpert_Jinyy. This happens only if the first two characters of
            // sExpert_Jinyy fall between CONST_STR_PREC_01 and 31 under StrNCmp; otherwise the
            // copied value stays.
            if (this.sExpert_Jaejin.Trim() == string.Empty || this.sExpert_Jaejin == "".PadRight(31, '0'))
            {
                // 가산이 아니면 재진일 세팅
                if (s_Mynae[nSujinCnt].cAppSmlClauseCls == "2")
                {
                    this.sExpert_Jaejin = string.Empty;
                    if (TrFuncs.StrNCmp(this.sExpert_Jinyy, CONST_STR_PREC_01, 2) >= 0 && TrFuncs.StrNCmp(this.sExpert_Jinyy, "31", 2) <= 0)
                    {
                        // The two characters MidX takes from position 7 are the day. The loop
                        // writes 1 at that day's position and 0 at the other 30, so day 15 gives
                        // fourteen 0s, a 1, then sixteen 0s. A day outside 01 to 31 gives all 0s.
                        string sTemp = TrFuncs.MidX(this.sExpert_Jinyy, 7, 2);
                        for (int i = 1; i <= 31; i++)
                            this.sExpert_Jaejin += sTemp.Equals(i.ToString("00")) == true ? "1" : "0";
                        s_Mynae[nSujinCnt].cSecVistDt = this.sExpert_Jaejin;
                    }
                }
            }
        }

        /// <summary>
        /// Resets per-run state: collections are cleared or replaced, counters are set to 0, task,
        /// prec and precb are set to null, and atask and aprec get new 100000-element arrays on
        /// every call. exptbase is cleared only when nDescCnt is non-zero. Because s_Mynae is
        /// cleared and nSujinCnt is zeroed, jf_dtSpecial_load finds no statements until new ones
        /// are moved in.
        /// </summary>
        private void tr_Expert_mynae_memory_free()
        {
            this.s_SANG.Clear();
            this.nSangCnt = 0;
            if (this.nDescCnt != 0)
                this.exptbase.Clear();
            this.nDescCnt = 0;
            this.s_JRNAE = new JG_JRNAE_Collection();
            this.nSujinCnt_2 = 0;
            this.task = null;
            this.nTask_DasangCnt = 0;
            this.prec = null;
            this.nTask_SunhaengACnt = this.giPrecProcCnt = 0;
            this.precb = null;
            this.nTask_SunhaengBCnt = 0;
            this.s_aitmt.Clear();
            this.nCrtCnt = 0;

            //  행위명세서 변경에 따른 임시 저장 변수
            this.atask = new S_TASK[100000];
            this.nTask_DasangACnt = 0;

            //  내용수가 관련 임시 저장 변수 변경
            this.aprec = new S_PREC[100000];
            this.nTask_SunhaengRCnt = 0;
            this.s_Mynae.Clear();
            this.nSujinCnt = 0;
            this.s_CBNAE.Clear();
            this.nChubangCnt = 0;
            this.sRule_Name = "";
        }

        /// <summary>
        /// Sets cDiagToDt on the given statement. For class 1 it is cDiagFrDt moved forward lVscn
        /// days through AddXDay. Otherwise it is the first six characters of cDiagFrDt followed by
        /// the two-digit position of the last 1 or 9 in cSecVistDt. cAppSmlClauseCls must be
        /// non-empty, because its first character is read.
        /// </summary>
        private void tr_Expert_mynae_first_inout(CLS_JG_MYNAE sPrmEatt)
        {
            int j;
            string sDay;

            if (sPrmEatt.cAppSmlClauseCls[0] == '1')
            {
                sDay = TrFuncs.AddXDay(sPrmEatt.cDiagFrDt, (int)sPrmEatt.lVscn);
                sPrmEatt.cDiagToDt = sDay;
            }
            else
            {
                string gij = sPrmEatt.cSecVistDt;
                // The scan runs from the end, and j stops at the 0-based index of the last 1 or 9.
                // For 0010000…, j is 2 and becomes 3 after the increment, which gives day 03. With
                // no 1 or 9, the loop ends at -1 and the day becomes 00.
                for (j = TrFuncs.LenX(gij) - 1; j > -1; j--)
                {
                    if ((gij[j] == '1') || (gij[j] == '9')) break;
                }
                j++;		//	마지막 외래재진일자.
                sPrmEatt.cDiagToDt = TrFuncs.MidX(sPrmEatt.cDiagFrDt, 1, 6) + j.ToString("00");
            }
        }
    }
}
