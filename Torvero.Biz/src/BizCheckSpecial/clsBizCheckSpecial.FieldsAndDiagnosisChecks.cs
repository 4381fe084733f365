/*
 * Builds and checks the diagnosis data used by special review for the records in s_Mynae.
 * tr_Expert_sang_injungcheck gathers every record's diagnosis rows into the shared list s_SANG.
 * The rows come from a pipe-delimited MSANG file, the MD_MSANG table or the preloaded
 * clsLoadFile.cZSangList, chosen by loginInfo.iUseGubun. It then stamps each record with its
 * earliest start date and fills one S_DESC per record in exptbase with task codes looked up
 * through clsLB.get_em_bsubi. tr_Expert_sang_load_2 repeats the gathering step without the
 * lookups, and tr_Expert_dupinout_chk tests records against each other and the header fields
 * sExpert_Jusang and sExpert_Jinyy for overlapping care. The methods share nSujinCnt, nSangCnt,
 * nDescCnt, expert_ilyun and expert_fromdate, so s_Mynae and nSujinCnt must be filled before any
 * of them runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Text;
using Torvero.BizSamLoad;

namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// 특정심사 클래스
    /// </summary>
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// 특정심사에 필요한 면허번호 상수 입력
        /// </summary>

        /// <summary> 심사시 Sam 파일 위치 </summary>

        /// <summary>
        /// DB연결
        /// </summary>

        /// <summary>
        /// 연계 Client 경로
        /// </summary>

        /// <summary>
        /// TR 요양기관기호
        /// </summary>

        /// <summary>
        /// TR 청구번호
        /// </summary>

        /// <summary>
        /// TR 수진내역갯수
        /// </summary>

        /// <summary>
        /// TR 명세서 상병 건수
        /// </summary>

        /// <summary>
        /// TR 명세서 기본 건수
        /// </summary>

        /// <summary>
        /// TR 명세서 진료일
        /// </summary>

        /// <summary>
        /// TR 명세서 상병내역
        /// </summary>

        /// <summary>
        /// TR 명세서 특정심사 분석용
        /// </summary>

        /// <summary>
        /// TR 명세서 수진내역 일련번호
        /// </summary>
        /// <summary>
        /// TR 명세서 수진내역 일자
        /// </summary>
        
        /// <summary>
        /// 라이브러리 클래스
        /// </summary>

        /// <summary>
        /// SAM 파일 조회
        /// </summary>
        /// <summary>
        /// 입원 청구인 경우 입원전 유무 체크
        /// </summary>
        /// <summary>
        /// 입원 청구인 경우 헤더 주상병
        /// </summary>

        /// <summary>
        /// SQL 문자열 값의 따옴표 처리
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles every single quote so the value can sit inside a quoted SQL literal, and
            // turns null into an empty string; for example a'b becomes a''b.
            return (value ?? "").Replace("'", "''");
        }

        /// <summary>
        /// 상병 점검
        /// </summary>
        private int tr_Expert_sang_injungcheck()
        {
            int x, y;
            int nSuCnt = 0;
            int nDCnt = 0;
            // tmp_buf001 holds the five-character record key of the current group, tmp_buf002 the
            // clause class, tmp_buf003 the earliest start date seen, tmp_buf004 one ten-character
            // task code, and tmp_buf006 first the SQL text, then the trimmed diagnosis code.
            string tmp_buf001, tmp_buf002, tmp_buf003, tmp_buf004;
            string tmp_buf005, tmp_buf006;
            DataTable rs = null;

            tmp_buf001 = "".PadRight(5, ' ');
            tmp_buf002 = "".PadRight(1, ' ');
            tmp_buf003 = "".PadRight(8, ' ');
            tmp_buf004 = "".PadRight(11, ' ');

            // nSangCnt is reset together with s_SANG, so s_SANG[nSangCnt] is always the element
            // added just before it is filled.
            nSangCnt = 0;

            s_SANG.Clear();
            
            // Use modes 3, 5 and 6 take diagnoses from clsLoadFile.cZSangList (else branch); mode
            // 1 queries the database; every other mode reads the per-record MSANG file.
            if (TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 5 && TrPublic.loginInfo.iUseGubun != 6)
            {
                x = 0;
                for (; x < nSujinCnt; x++)
                {
                    expert_ilyun = s_Mynae[x].cSpecSeqNo;
                    tmp_buf002 = s_Mynae[x].cAppSmlClauseCls;
                    // "29991231" is the no-date sentinel; for eight-digit yyyyMMdd strings the
                    // string comparison orders like the dates, so any real date compares lower and
                    // replaces it.
                    tmp_buf003 = "29991231";

                    if (TrPublic.loginInfo.iUseGubun != 1)
                    {
                        // The table is rebuilt for each record, so a record without an MSANG file
                        // yields zero rows instead of reusing the previous record's rows.
                        rs = new DataTable();
                        rs.Columns.Add("cSang", Type.GetType("System.String"));
                        rs.Columns.Add("cKwamok", Type.GetType("System.String"));
                        rs.Columns.Add("cdGesiil", Type.GetType("System.String"));
                        rs.Columns.Add("cSangGbn", Type.GetType("System.String"));

                        if(File.Exists(string.Format(@"{0}\{1}\{2}.MSANG", DTSFileName, sClaimSamPath, expert_ilyun)))
                        {
                            string[] samArr;
                            StreamReader sr = new StreamReader(string.Format(@"{0}\{1}\{2}.MSANG", DTSFileName, sClaimSamPath, expert_ilyun),
                                Encoding.Default);

                            while (sr.Peek() > -1)
                            {
                                // Field 4 is the diagnosis class, field 5 the code, field 6 the
                                // subject and field 8 the start date; a line with fewer than nine
                                // fields throws on indexing.
                                samArr = sr.ReadLine().Split("|".ToCharArray());

                                DataRow dr = rs.NewRow();
                                dr["cSang"] = samArr[5];
                                dr["cKwamok"] = samArr[6];
                                dr["cdGesiil"] = samArr[8];
                                dr["cSangGbn"] = samArr[4];
                                rs.Rows.Add(dr);
                            }

                            sr.Close();
                        }
                    }
                    else
                    {
                        tmp_buf006 = "";
                        // The isnull defaults give a blank code or subject, the "29991231"
                        // sentinel date and class "1" for null columns, and rows come back ordered
                        // by start date.
                        tmp_buf006 = tmp_buf006 + " SELECT isnull(cSang,      ' ')       cSang   ,        ";
                        tmp_buf006 = tmp_buf006 + "        isnull(cKwamok,    ' ')       cKwamok ,        ";
                        tmp_buf006 = tmp_buf006 + "        isnull(cdGesiil,   '29991231') cdGesiil, ";
                        tmp_buf006 = tmp_buf006 + "		 isnull(cSangGbn,   '1')	   cSangGbn ";
                        tmp_buf006 = tmp_buf006 + "   FROM " + TrPublic.loginInfo.sHospDBName + "MD_MSANG                                ";
                        tmp_buf006 = tmp_buf006 + "  WHERE cChungnum    = '" + SqlText(strChungNum) + "'  ";
                        tmp_buf006 = tmp_buf006 + "    AND cYkiho       = '" + SqlText(strYkiho) + "'  ";
                        tmp_buf006 = tmp_buf006 + "    AND cIlyun       = '" + SqlText(expert_ilyun) + "'  ";
                        tmp_buf006 = tmp_buf006 + "  ORDER BY cdGesiil;                          ";

                        rs = dbMain.CmdTable(tmp_buf006);
                    }

                    // A null result from CmdTable aborts the whole pass with FAIL, leaving the
                    // diagnoses already added in s_SANG.
                    if (rs == null)
                    {
                        return (int) FAIL;
                    }
                    
                    for (int i = 0; i < rs.Rows.Count; i++)
                    {
                        // nSangCnt runs across all records, not per record, so entries of every
                        // record sit in one list in record order.
                        s_SANG.Add(new CLS_JG_MSANG());

                        s_SANG[nSangCnt].cSpecSeqNo = expert_ilyun;
                        s_SANG[nSangCnt].cClauseCls = tmp_buf002;

                        s_SANG[nSangCnt].cDiagIn = new StringDictionary();
                        s_SANG[nSangCnt].cDiagBin = new StringDictionary();
                        s_SANG[nSangCnt].cDiagIn_100 = new StringDictionary();
                        s_SANG[nSangCnt].cDiagBin_100 = new StringDictionary();

                        s_SANG[nSangCnt].cSickSym = rs.Rows[i]["cSang"].ToString().TrimEnd();
                        s_SANG[nSangCnt].cDsbjtCd = rs.Rows[i]["cKwamok"].ToString();
                        s_SANG[nSangCnt].cDiagFrDt = rs.Rows[i]["cdGesiil"].ToString();
                        s_SANG[nSangCnt].cSangGbn = rs.Rows[i]["cSangGbn"].ToString();

                        // A sentinel start date takes the date of the entry added just before it,
                        // which can belong to the previous record; only the very first entry keeps
                        // the sentinel.
                        if (s_SANG[nSangCnt].cDiagFrDt.CompareTo("29991231") == 0 && nSangCnt > 0)
                        {
                            s_SANG[nSangCnt].cDiagFrDt = s_SANG[nSangCnt - 1].cDiagFrDt;
                        }

                        // The earliest date is taken from the raw row value, not the inherited
                        // one, and the strict less-than keeps an equal sentinel from replacing it;
                        // rows dated A and B with A earlier, plus one sentinel row, leave A.
                        if (TrFuncs.IsValidDateTime(rs.Rows[i]["cdGesiil"].ToString()) &&
                            rs.Rows[i]["cdGesiil"].ToString().CompareTo(tmp_buf003) < 0)
                        {
                            tmp_buf003 = rs.Rows[i]["cdGesiil"].ToString();
                        }

                        nSangCnt++;
                    }

                    // A record with no valid dated diagnosis keeps "29991231" here;
                    // tr_Expert_mynae_first_inout is called only after the date is written, so it
                    // sees the new value.
                    s_Mynae[x].cDiagFrDt = tmp_buf003;
                    tr_Expert_mynae_first_inout(s_Mynae[x]);
                }
            }
            else
            {
                x = 0;
                for (; x < nSujinCnt; x++)
                {
                    expert_ilyun = s_Mynae[x].cSpecSeqNo;
                    tmp_buf002 = s_Mynae[x].cAppSmlClauseCls;
                    tmp_buf003 = "29991231";

                    for (int i = 0; i < clsLoadFile.cZSangList.Count; i++)
                    {
                        // A list entry belongs to this record when either its text key cIlyun
                        // equals expert_ilyun or its numeric key lcIlyun equals TrFuncs.StrToInt
                        // of it.
                        if (clsLoadFile.cZSangList[i].cIlyun != expert_ilyun &&
                            clsLoadFile.cZSangList[i].lcIlyun != TrFuncs.StrToInt(expert_ilyun, true))
                            continue;

                        s_SANG.Add(new CLS_JG_MSANG());

                        s_SANG[nSangCnt].cSpecSeqNo = expert_ilyun;
                        s_SANG[nSangCnt].cClauseCls = tmp_buf002;

                        s_SANG[nSangCnt].cDiagIn = new StringDictionary();
                        s_SANG[nSangCnt].cDiagBin = new StringDictionary();
                        s_SANG[nSangCnt].cDiagIn_100 = new StringDictionary();
                        s_SANG[nSangCnt].cDiagBin_100 = new StringDictionary();

                        s_SANG[nSangCnt].cSangGbn = clsLoadFile.cZSangList[i].cSangGbn;
                        // Blank code and subject become a single space and a blank date becomes
                        // the sentinel, matching the isnull defaults of the SQL branch; cSangGbn
                        // is copied unchanged.
                        s_SANG[nSangCnt].cSickSym  = string.IsNullOrWhiteSpace(clsLoadFile.cZSangList[i].cSang) ? " " : clsLoadFile.cZSangList[i].cSang;
                        s_SANG[nSangCnt].cDsbjtCd  = string.IsNullOrWhiteSpace(clsLoadFile.cZSangList[i].cKwamok) ? " " : clsLoadFile.cZSangList[i].cKwamok;
                        s_SANG[nSangCnt].cDiagFrDt = string.IsNullOrWhiteSpace(clsLoadFile.cZSangList[i].cdGesiil) ? "29991231" : clsLoadFile.cZSangList[i].cdGesiil;
                       

                        if (s_SANG[nSangCnt].cDiagFrDt.CompareTo("29991231") == 0 && nSangCnt > 0)
                        {
                            s_SANG[nSangCnt].cDiagFrDt = s_SANG[nSangCnt - 1].cDiagFrDt;
                        }

                        if (TrFuncs.IsValidDateTime(clsLoadFile.cZSangList[i].cdGesiil) &&
                            clsLoadFile.cZSangList[i].cdGesiil.CompareTo(tmp_buf003) < 0)
                        {
                            tmp_buf003 = clsLoadFile.cZSangList[i].cdGesiil;
                        }

                        nSangCnt++;
                    }

                    s_Mynae[x].cDiagFrDt = tmp_buf003;
                    tr_Expert_mynae_first_inout(s_Mynae[x]);
                }
            }

            // tmp_buf003 here is the value left by the last record processed; with nSujinCnt of
            // zero it is still eight spaces, so s_Mynae[0] is not touched.
            if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iUseGubun == 3
                || TrPublic.loginInfo.iAllCheck == 1 || TrPublic.loginInfo.iAllCheck == 2)
            {
                if (tmp_buf003 == "29991231")
                {
                    // The first record gets today's date as its start date and
                    // tr_Expert_mynae_first_inout is run again with it.
                    s_Mynae[0].cDiagFrDt = TrFuncs.ConvStrYMD(DateTime.Now);
                    tr_Expert_mynae_first_inout(s_Mynae[0]);
                }
            }

            nDescCnt = 0;

            // exptbase gets one empty S_DESC per record; nDescCnt counts the slots actually
            // opened, one for each key change found below.
            exptbase = new S_DESC_Collection();
            for (y = 0; y < nSujinCnt; y++)
            {
                exptbase.Add(new S_DESC());
            }

            // Starting from an empty key makes the first entry with a non-empty key open a slot.
            tmp_buf001 = "";
            x = 0;
            for (; x < nSangCnt; x++)
            {
                expert_ilyun = s_SANG[x].cSpecSeqNo;
                // s_SANG is grouped by record because it was filled record by record, so a change
                // in the first five characters of the key marks the start of the next record's
                // diagnoses.
                if (TrFuncs.StrNCmp(tmp_buf001, s_SANG[x].cSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref tmp_buf001, s_SANG[x].cSpecSeqNo, 5);
                    for (y = 0; y < nSujinCnt; y++)
                    {
                        // The first record with the same five-character key supplies
                        // expert_fromdate for the lookups and opens the next slot with cOneIbwon
                        // "N" and its clause class.
                        if (TrFuncs.StrNCmp(tmp_buf001, s_Mynae[y].cSpecSeqNo, 5) == 0)
                        {
                            expert_fromdate = s_Mynae[y].cDiagFrDt;
                            exptbase[nDescCnt].cSpecSeqNo = tmp_buf001;
                            exptbase[nDescCnt].cOneIbwon = "N";
                            // Until the next key change, every diagnosis writes into
                            // exptbase[nDescCnt - 1], the slot opened here.
                            exptbase[nDescCnt++].cClauseCls = s_Mynae[y].cAppSmlClauseCls;
                            break;
                        }
                    }
                }

                tmp_buf006 = s_SANG[x].cSickSym.Trim();
                var em_bsubi_list = new List<BizMasterObject.STRUCT_EM_BSUBI_CODE>();
                // First lookup: the whole diagnosis code with flag 'N' at the record's start date;
                // the result comes back serialized and is turned into a list.
                em_bsubi_list.AddRange(TrFuncs.ArrayDeserializeMsg<BizMasterObject.STRUCT_EM_BSUBI_CODE>(clsLB.get_em_bsubi(
                        tmp_buf006, 'N', expert_fromdate)));

                for (int i = 0; i < em_bsubi_list.Count; i++)
                {
                    // cTaskId packs ten-character task codes back to back, read at positions 1,
                    // 11, 21 and so on; the loop ends at the first blank slice.
                    nSuCnt = 1;
                    while (true)
                    {
                        tmp_buf004 = TrFuncs.MidX(em_bsubi_list[i].cTaskId, nSuCnt, 10);
                        if (string.IsNullOrWhiteSpace(tmp_buf004))
                            break;

                        // cSangUnrecogu 1 to 4 picks cDiagIn, cDiagBin, cDiagIn_100 or
                        // cDiagBin_100, and any other value adds nothing; each key maps to the
                        // diagnosis class.
                        if (em_bsubi_list[i].cSangUnrecogu == "1")
                        {
                            // The duplicate test looks only at the record's slot, so a code
                            // already added by an earlier diagnosis of the same record is not
                            // recorded on this diagnosis; because this entry's keys are a subset
                            // of the slot's, the second Add cannot hit a duplicate key.
                            if (!exptbase[nDescCnt - 1].cDiagIn.ContainsKey(tmp_buf004))
                            {
                                exptbase[nDescCnt - 1].cDiagIn.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                s_SANG[x].cDiagIn.Add(tmp_buf004, s_SANG[x].cSangGbn);
                            }
                        }
                        else if (em_bsubi_list[i].cSangUnrecogu == "2")
                        {
                            if (!exptbase[nDescCnt - 1].cDiagBin.ContainsKey(tmp_buf004))
                            {
                                exptbase[nDescCnt - 1].cDiagBin.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                s_SANG[x].cDiagBin.Add(tmp_buf004, s_SANG[x].cSangGbn);
                            }
                        }
                        else if (em_bsubi_list[i].cSangUnrecogu == "3")
                        {
                            if (!exptbase[nDescCnt - 1].cDiagIn_100.ContainsKey(tmp_buf004))
                            {
                                exptbase[nDescCnt - 1].cDiagIn_100.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                s_SANG[x].cDiagIn_100.Add(tmp_buf004, s_SANG[x].cSangGbn);
                            }
                        }
                        else if (em_bsubi_list[i].cSangUnrecogu == "4")
                        {
                            if (!exptbase[nDescCnt - 1].cDiagBin_100.ContainsKey(tmp_buf004))
                            {
                                exptbase[nDescCnt - 1].cDiagBin_100.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                s_SANG[x].cDiagBin_100.Add(tmp_buf004, s_SANG[x].cSangGbn);
                            }
                        }

                        nSuCnt += 10;
                    }
                }

                // Second lookup runs once per leading prefix with flag 'Y'; for a code M5421 it
                // asks for M, M5, M54, M542 and M5421, and codes already found are absorbed by the
                // ContainsKey tests.
                nDCnt = 0;
                for (; nDCnt < tmp_buf006.Length; nDCnt++)
                {
                    em_bsubi_list = new List<BizMasterObject.STRUCT_EM_BSUBI_CODE>();
                    em_bsubi_list.AddRange(TrFuncs.ArrayDeserializeMsg<BizMasterObject.STRUCT_EM_BSUBI_CODE>(clsLB.get_em_bsubi(
                            TrFuncs.MidX(tmp_buf006, 1, nDCnt + 1), 'Y', expert_fromdate)));

                    for (int i = 0; i < em_bsubi_list.Count; i++)
                    {
                        nSuCnt = 1;
                        while (true)
                        {
                            tmp_buf004 = TrFuncs.MidX(em_bsubi_list[i].cTaskId, nSuCnt, 10);
                            if (string.IsNullOrWhiteSpace(tmp_buf004))
                                break;

                            if (em_bsubi_list[i].cSangUnrecogu == "1")
                            {
                                if (!exptbase[nDescCnt - 1].cDiagIn.ContainsKey(tmp_buf004))
                                {
                                    exptbase[nDescCnt - 1].cDiagIn.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                    s_SANG[x].cDiagIn.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                }
                            }
                            else if (em_bsubi_list[i].cSangUnrecogu == "2")
                            {
                                if (!exptbase[nDescCnt - 1].cDiagBin.ContainsKey(tmp_buf004))
                                {
                                    exptbase[nDescCnt - 1].cDiagBin.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                    s_SANG[x].cDiagBin.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                }
                            }
                            else if (em_bsubi_list[i].cSangUnrecogu == "3")
                            {
                                if (!exptbase[nDescCnt - 1].cDiagIn_100.ContainsKey(tmp_buf004))
                                {
                                    exptbase[nDescCnt - 1].cDiagIn_100.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                    s_SANG[x].cDiagIn_100.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                }
                            }
                            else if (em_bsubi_list[i].cSangUnrecogu == "4")
                            {
                                if (!exptbase[nDescCnt - 1].cDiagBin_100.ContainsKey(tmp_buf004))
                                {
                                    exptbase[nDescCnt - 1].cDiagBin_100.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                    s_SANG[x].cDiagBin_100.Add(tmp_buf004, s_SANG[x].cSangGbn);
                                }
                            }
                            
                            nSuCnt += 10;
                        }
                    }
                }

                // After both lookups, the fixed code-range rule adds its marker to the current
                // record's slot.
                tr_Expert_sang_injungcheck_hard(exptbase[nDescCnt - 1], tmp_buf006, s_SANG[x].cSangGbn);
            }

            // Returns OK even when no diagnoses were found; only a null database result gives
            // FAIL.
            return (int) OK;
        }

        /// <summary>
        /// Adds CONST_STR_GRB_01 to the slot's cDiagIn, tagged with the diagnosis class, when the
        /// code starts with M or G2, or its first two characters fall from G5 up to but not
        /// including G9. Read as strncmp-style comparisons, G40 falls below G5 and G95 equals G9 at
        /// two characters, so neither qualifies. Only the S_DESC slot gets the key, not the s_SANG
        /// entry, and an existing key keeps its first class.
        /// </summary>
        private void tr_Expert_sang_injungcheck_hard(S_DESC tmp_exptbase, string diag_dea_cls, string sSangGbn)
        {
            if (TrFuncs.StrNCmp(diag_dea_cls, "M", 1) == 0 || TrFuncs.StrNCmp(diag_dea_cls, "G2", 2) == 0 ||
                (TrFuncs.StrNCmp(diag_dea_cls, "G5", 2) >= 0 && TrFuncs.StrNCmp(diag_dea_cls, "G9", 2) < 0))
            {
                if (!tmp_exptbase.cDiagIn.ContainsKey(CONST_STR_GRB_01))
                {
                    tmp_exptbase.cDiagIn.Add(CONST_STR_GRB_01, sSangGbn);
                }
            }
        }

        private int tr_Expert_sang_only_chk(string cGbFlag, string cRuleId, int iGubn)
        {
            int result = 1;
 
            return result;
        }

        /// <summary>
        /// 상병 관련 비즈니스 로직 호출
        /// </summary>
        private int tr_Expert_sang_load_2()
        {
            int x;
            string hMaxDt = "";
            string hDieaCls = "";
            string tmp_buf001;
            // In file mode one table is created on first use and reused for every record, with its
            // rows cleared before each file is read.
            DataTable rs = null;

            // Entries are counted from zero again with s_SANG cleared, so index nSangCnt always
            // names the entry just added.
            nSangCnt = 0;
            
            s_SANG.Clear();
            
            for (x = 0; x < nSujinCnt; x++)
            {
                expert_ilyun = s_Mynae[x].cSpecSeqNo;
                hDieaCls = s_Mynae[x].cAppSmlClauseCls;
                // This pass uses "99999999" as the no-date sentinel, both here and in the SQL
                // default.
                hMaxDt = "99999999";

                if (TrPublic.loginInfo.iUseGubun != 1)
                {
                    if (rs == null)
                    {
                        rs = new DataTable();
                        rs.Columns.Add("cSang", Type.GetType("System.String"));
                        rs.Columns.Add("cKwamok", Type.GetType("System.String"));
                        rs.Columns.Add("cdGesiil", Type.GetType("System.String"));
                        rs.Columns.Add("cSangGbn", Type.GetType("System.String"));
                    }

                    // A record without an MSANG file is skipped entirely and adds no entries.
                    if (!File.Exists(string.Format(@"{0}\{1}\{2}.MSANG", DTSFileName, sClaimSamPath, expert_ilyun)))
                    {
                        continue;
                    }

                    // Clearing here keeps the previous record's rows from being added again under
                    // this record's key.
                    rs.Rows.Clear();

                    string[] samArr;
                    StreamReader sr = new StreamReader(string.Format(@"{0}\{1}\{2}.MSANG", DTSFileName, sClaimSamPath, expert_ilyun),
                        Encoding.Default);

                    while (sr.Peek() > -1)
                    {
                        samArr = sr.ReadLine().Split("|".ToCharArray());

                        DataRow dr = rs.NewRow();
                        dr["cSang"] = samArr[5];
                        dr["cKwamok"] = samArr[6];
                        dr["cdGesiil"] = samArr[8];
                        dr["cSangGbn"] = samArr[4];
                        rs.Rows.Add(dr);
                    }

                    sr.Close();
                }
                else
                {
                    tmp_buf001 = "";
                    // Only cSangGbn is named in the select list, so the other columns are read by
                    // position below.
                    tmp_buf001 += " SELECT isnull(cSang,       ' '),        ";
                    tmp_buf001 += "        isnull(cKwamok,     ' '),        ";
                    tmp_buf001 += "        isnull(cdGesiil,    '99999999'), ";
                    tmp_buf001 += "		 isnull(cSangGbn,    '1') AS cSangGbn	   ";
                    tmp_buf001 += "   FROM " + TrPublic.loginInfo.sHospDBName + "MD_MSANG                                ";
                    tmp_buf001 += "  WHERE cChungnum    = '" + SqlText(strChungNum) + "'  ";
                    tmp_buf001 += "    AND cYkiho       = '" + SqlText(strYkiho) + "'  ";
                    tmp_buf001 += "    AND cIlyun       = '" + SqlText(expert_ilyun) + "'  ";
                    tmp_buf001 += "  ORDER BY cdGesiil;                          ";

                    rs = dbMain.CmdTable(tmp_buf001);

                    // A null result from CmdTable ends the pass with FAIL, keeping the entries
                    // already added.
                    if (rs == null)
                    {
                        return (int)FAIL;
                    }
                }

                for (int i = 0; i < rs.Rows.Count; i++)
                {
                    // Unlike tr_Expert_sang_injungcheck, this pass assigns no dictionaries on the
                    // entries and does not update s_Mynae or call tr_Expert_mynae_first_inout.
                    s_SANG.Add(new CLS_JG_MSANG());

                    s_SANG[nSangCnt].cSpecSeqNo = expert_ilyun;
                    s_SANG[nSangCnt].cClauseCls = hDieaCls;

                    // Positions 0, 1 and 2 work for both sources because the file table's columns
                    // are added in the order cSang, cKwamok, cdGesiil, cSangGbn.
                    s_SANG[nSangCnt].cSickSym = rs.Rows[i][0].ToString().TrimEnd();
                    s_SANG[nSangCnt].cDsbjtCd = rs.Rows[i][1].ToString();
                    s_SANG[nSangCnt].cDiagFrDt = rs.Rows[i][2].ToString();
                    s_SANG[nSangCnt].cSangGbn = rs.Rows[i]["cSangGbn"].ToString();

                    // A sentinel date inherits the previous entry's date, which may belong to the
                    // previous record; the first entry overall keeps it.
                    if (s_SANG[nSangCnt].cDiagFrDt.CompareTo("99999999") == 0 && nSangCnt > 0)
                    {
                        s_SANG[nSangCnt].cDiagFrDt = s_SANG[nSangCnt - 1].cDiagFrDt;
                    }

                    if (TrFuncs.IsValidDateTime(rs.Rows[i][2].ToString()) &&
                        rs.Rows[i][2].ToString().CompareTo(hMaxDt) < 0)
                    {
                        hMaxDt = rs.Rows[i][2].ToString();
                    }

                    nSangCnt++;
                }
            }

            return (int) OK;
        }

        /// <summary>
        /// 동일요양,동일요양(중복제외) 점검
        /// </summary>
        private int tr_Expert_dupinout_chk()
        {
            // Returns -1 at the first conflict found and 0 when none is found; every record's
            // cAppSmlClauseCls must be non-empty because its first character is read.
            int x, y;
            int nCnt = 0;
            int nBCnt = 0;
            char[] chArr = new char[31];
            string tmp_buf001, tmp_buf002;
            char tmp_fdie1 = 'N';
            char tmp_fdie2 = 'N';

            // chArr holds 31 '0' characters, one per day of a month, and is read only in the
            // second pass.
            chArr = "".PadRight(31, '0').ToCharArray(0, 31);

            // tmp_buf002 ends up holding the yyyyMM prefix of the last class-2 record's start
            // date, used in the second pass to build full dates.
            tmp_buf002 = "".PadRight(6, ' ');

            x = 0;
            for (; x < nSujinCnt; x++)
            {
                // A class-2 record is compared with every later record in s_Mynae, whatever that
                // record's class.
                if (s_Mynae[x].cAppSmlClauseCls[0] == '2') /* 조제료 */
                {
                    tmp_fdie2 = 'Y';
                    tmp_buf002 = TrFuncs.MidX(s_Mynae[x].cDiagFrDt, 1, 6);
                    // cSecVistDt is compared position by position, at most 31 positions, using the
                    // first record's length; a '1' at the same position in both records is a
                    // shared flagged day.
                    nCnt = TrFuncs.LenX(s_Mynae[x].cSecVistDt);
                    if (nCnt > 31) nCnt = 31;
                    for (int i = x + 1; i < nSujinCnt; i++)
                    {
                        y = 0;
                        for (; y < nCnt; y++)
                        {
                            if (s_Mynae[x].cSecVistDt[y] == '1' && s_Mynae[i].cSecVistDt[y] == '1')
                            {
                                // A shared flagged day counts as a conflict only when main
                                // diagnosis, start date and subject all match.
                                if (s_Mynae[x].cJusang.Equals(s_Mynae[i].cJusang)
                                    && s_Mynae[x].cDiagFrDt.Equals(s_Mynae[i].cDiagFrDt)
                                    && s_Mynae[x].cKwamok.Equals(s_Mynae[i].cKwamok))
                                {
                                    return -1;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any other record is compared only with earlier records whose class starts
                    // with '1', so the result depends on the order of s_Mynae.
                    tmp_fdie1 = 'Y';
                    y = 0;
                    for (; y < x; y++)
                    {
                        if (s_Mynae[y].cAppSmlClauseCls[0] == '1') /*처방전*/
                        {
                            // Identical start dates are a conflict on their own, with no further
                            // field checked.
                            nBCnt = s_Mynae[x].cDiagFrDt.CompareTo(s_Mynae[y].cDiagFrDt);
                            if (nBCnt == 0)
                            {
                                return -1;
                            }
                            else if (nBCnt > 0)
                            {
                                // When this record starts later, the periods overlap if it starts
                                // before the other ends. It counts only when its main diagnosis
                                // equals sExpert_Jusang and its start date equals sExpert_Jinyy.
                                if (s_Mynae[x].cDiagFrDt.CompareTo(s_Mynae[y].cDiagToDt) < 0
                                    &&s_Mynae[x].cJusang.Equals(sExpert_Jusang)
                                    && s_Mynae[x].cDiagFrDt.Equals(sExpert_Jinyy))
                                {
                                    return -1;
                                }
                            }
                            else
                            {
                                // When this record starts earlier, the periods overlap if it ends
                                // after the other starts; the strict comparisons mean that one
                                // period ending on the day the other starts is not an overlap.
                                if (s_Mynae[x].cDiagToDt.CompareTo(s_Mynae[y].cDiagFrDt) > 0
                                    && s_Mynae[x].cJusang.Equals(sExpert_Jusang)
                                    && s_Mynae[x].cDiagFrDt.Equals(sExpert_Jinyy))
                                {
                                    return -1;
                                }
                            }
                        }
                    }
                }
            }

            // The second pass runs only when both a class-2 record and a record of another class
            // were seen.
            if (tmp_fdie1 == 'Y' && tmp_fdie2 == 'Y')
            {
                x = 0;
                for (; x < nSujinCnt; x++)
                {
                    if (s_Mynae[x].cAppSmlClauseCls[0] == '1')  // 1. 처방전
                    {
                        y = 0;
                        for (; y < 31; y++)
                        {
                            if (chArr[y] == '1')
                            {
                                // The date is the month prefix plus the two-digit day y + 1; y of
                                // 6 gives the prefix followed by "07", and a hit inside the
                                // record's inclusive start-to-end range is a conflict.
                                tmp_buf001 = tmp_buf002 + (y + 1).ToString("00");
                                if (s_Mynae[x].cDiagFrDt.CompareTo(tmp_buf001) <= 0
                                    && s_Mynae[x].cDiagToDt.CompareTo(tmp_buf001) >= 0)
                                {
                                    return -1;
                                }
                            }
                        }
                    }
                }
            }

            // Reached only when neither pass found a conflict.
            return 0;
        }
    }
}
