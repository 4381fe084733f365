/*
 * Fills standard quantity, route and classification fields on claim lines from drug, material and
 * compound masters, then walks the claim lines and collects the review, pre-notice and pre-review
 * task codes that apply to each one. tr_Expert_lm_seek_task_prec drives the walk over s_JRNAE. It
 * calls the clsLB master getters, splits each returned cTaskId into 10-character codes and stores
 * them on the line: as a '|'-separated string for review tasks, or in the cPrecBId and cPrecId
 * dictionaries for pre-notice and pre-review. It also keeps the shared counters nTask_DasangCnt,
 * nTask_SunhaengBCnt and giPrecProcCnt and sets exptbase[k].cOneIbwon. The type 3 lookups read
 * lStanQtty, cMedcEftDivNo and cMainCompnCd, which tr_expert_check_fetch writes. The message and
 * adjustment helpers turn a line into fixed-width records, append them to clMsgLog or clJojLog and
 * count them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using BizMasterObject;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Writes master-derived values onto sPrmItmt according to its division type. Type "3" uses
        /// the drug master plus fixed overrides, and type "5" copies cDivCd into cMainCompnCd.
        /// Codes starting D, E, F or G use the material master. Every other code goes down the
        /// compound path, which depends on the login's all-check and usage modes. All lookups use
        /// the yyyyMMdd date cCompDt. The three ref int parameters are not read or written here.
        /// </summary>
        private void tr_expert_check_fetch(CLS_JG_JRNAE sPrmItmt, ref int iJbd40Str, ref int iJbe20Str, ref int iJbh10Str, string cCompDt)
        {
            string v_query;

            DataRow[] dr_rtn;

            // "99999999" means no date was given. It is replaced by the current year and month
            // plus CONST_STR_PREC_01 as the day, keeping the 8-character yyyyMMdd form used by the
            // master queries.
            if (cCompDt == "99999999")
            {
                cCompDt = DateTime.Now.Year.ToString("0000") + DateTime.Now.Month.ToString("00") + CONST_STR_PREC_01;
            }

            // Only this branch and the type "5" branch return before the first-character test on
            // cDivCd, so any other type reaches the cDivCd[0] checks below.
            if (sPrmItmt.cDivTypeCd == "3")
            {
                List<STRUCT_GM_BYAKA> wStruct = new List<STRUCT_GM_BYAKA>();
                // The drug master is queried with the trimmed code. Only the first returned row is
                // used. With no rows the line keeps its incoming values, but the two override
                // switches below still run.
                wStruct.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_GM_BYAKA>(this.clsLB.get_yaka_master(sPrmItmt.cDivCd.Trim(), cCompDt)));
                if (wStruct.Count > 0)
                {
                    sPrmItmt.lStanQtty = wStruct[0].lStanQtty;
                    sPrmItmt.cMdcCors = wStruct[0].cTuyeRoute;
                    sPrmItmt.cMedcEftDivNo = wStruct[0].cEffectBunru;
                    sPrmItmt.cUnitCd = wStruct[0].vcDanwi;
                    sPrmItmt.cMainCompnCd = wStruct[0].cEffectCode;
                    // The master's cGeCode is stored in drg_atc_code, and cTuyeRoute becomes
                    // cMdcCors, which tr_Expert_cbnae_tuyeroute later reads by its first letter.
                    sPrmItmt.drg_atc_code = wStruct[0].cGeCode;
                }
                // Fixed standard quantities for specific drug codes override whatever the master
                // returned; the active-ingredient overrides below run afterwards and take
                // precedence.
                switch (sPrmItmt.cDivCd.Trim())
                {
                    case "648503270": sPrmItmt.lStanQtty = 50; break;
                    case "648503290": sPrmItmt.lStanQtty = 200; break;
                    case "648503280":
                    case "643502773":
                    case "643502783":
                    case "643503033":
                    case "643503363":
                    case "643503563":
                    case "643503573":
                    case "643503613":
                    case "672900200": sPrmItmt.lStanQtty = 100; break;

                }
                // Worked order: a line with code 648503270 and main component 134106BIJ first gets
                // 50 from the code switch. This switch then sets it to 200, so 200 is kept.
                switch (sPrmItmt.cMainCompnCd.Trim())
                {
                    case "466100BIJ":
                    case "468100BIJ":
                    case "468200BIJ":
                    case "478500BIJ":
                    case "479800BIJ":
                    case "420702BIJ":
                    case "134104BIJ":
                        sPrmItmt.lStanQtty = 100;
                        break;
                    case "134106BIJ":
                        sPrmItmt.lStanQtty = 200;
                        break;
                    default:
                        break;
                }
                // Drug lines return here and never reach the material or compound branches.
                return;
            }
            else if (sPrmItmt.cDivTypeCd == "5") { sPrmItmt.cMainCompnCd = sPrmItmt.cDivCd; return; }

            // Codes starting D, E, F or G are looked up in the material master. The loop takes
            // only the first row and clears the route to a blank.
            if (sPrmItmt.cDivCd[0] == 'D' || sPrmItmt.cDivCd[0] == 'E' || sPrmItmt.cDivCd[0] == 'F' || sPrmItmt.cDivCd[0] == 'G')
            {
                List<STRUCT_GM_BWONR> wStruct = new List<STRUCT_GM_BWONR>();
                // Unlike the drug lookup, this passes cDivCd untrimmed. If the material master
                // returns no rows, the loop body never runs and control falls to the end of the
                // method with the line unchanged.
                wStruct.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_GM_BWONR>(this.clsLB.get_wonr_master(sPrmItmt.cDivCd, cCompDt)));

                for (int i = 0; i < wStruct.Count; i++)
                {
                    sPrmItmt.lStanQtty = wStruct[i].lStanQtty;
                    // A single blank is stored, not an empty string, so a later cMdcCors[0] read
                    // gets ' ' and maps to route bit 0.
                    sPrmItmt.cMdcCors = " ";
                    sPrmItmt.cMedcEftDivNo = wStruct[i].cEffectBunru;
                    sPrmItmt.cUnitCd = wStruct[i].vcDanwi;
                    return;
                }
            }
            else
            {
                // In all-check modes 1 and 2, non-material compound lines keep their incoming
                // standard quantity.
                if (TrPublic.loginInfo.iAllCheck == 1 || TrPublic.loginInfo.iAllCheck == 2) { return; }

                // Usage modes 1, 2 and 5 load a fresh table per call through LoadYJOJE. The other
                // modes use the cached dtYJOJE further down.
                if (TrPublic.loginInfo.iUseGubun == 1 || TrPublic.loginInfo.iUseGubun == 5 || TrPublic.loginInfo.iUseGubun == 2)
                {
                    DataTable dtbase = new DataTable();
                    this.clsLB.LoadYJOJE(true, TrPublic.loginInfo.cYkiho, sPrmItmt.cDivCd, ref dtbase, "0");
                    // Every row whose apply period contains cCompDt overwrites the quantity, so
                    // when periods overlap the last matching row wins.
                    for (int i = 0; i < dtbase.Rows.Count; i++)
                    {
                        // Both bounds are inclusive and compare the first eight characters as
                        // text. For fixed-width yyyyMMdd digits, text order matches date order.
                        if ((TrFuncs.StrNCmp(dtbase.Rows[i]["cdApplyStart"].ToString(), cCompDt, 8) <= 0 &&
                            TrFuncs.StrNCmp(dtbase.Rows[i]["cdApplyEnd"].ToString(), cCompDt, 8) >= 0))
                        {
                            sPrmItmt.lStanQtty = TrFuncs.StrToDouble(dtbase.Rows[i]["lStanQtty"].ToString(), true);
                        }
                    }
                    // This returns even when no row matched, so the line keeps its incoming
                    // lStanQtty in that case.
                    return;
                }

                // dtYJOJE is loaded once and reused. It is filtered by code here, so a table
                // cached for another code may yield no rows.
                if (dtYJOJE == null) { dtYJOJE = this.get_Joje_master(strYkiho, sPrmItmt.cDivCd, cCompDt); }

                // The filter is an ADO.NET DataTable.Select expression. The code and date are
                // placed inside single quotes, so the apply dates are compared as strings, with
                // the same inclusive bounds as the LoadYJOJE path.
                v_query = "( cMedcCd = '" + sPrmItmt.cDivCd + "') and";
                v_query += "( cdApplyStart <= '" + cCompDt + "' ) and ";
                v_query += "( cdApplyEnd >= '" + cCompDt + "' )";

                dr_rtn = dtYJOJE.Select(v_query);

                if (dr_rtn.Length != 0)
                {
                    // Here the first matching row wins, unlike the LoadYJOJE path above, where the
                    // last matching row wins.
                    sPrmItmt.lStanQtty = TrFuncs.StrToDouble(dr_rtn[0]["lStanQtty"].ToString(), true);
                }
            }
        }
        /// <summary>
        /// Finds the first s_CBNAE entry whose first 5 characters of cSpecSeqNo and first 13 of
        /// cMprscGrantNo match the line, then merges the line's route bit into that entry's
        /// lMedcInputPath. Later entries with the same keys are never touched because of the break.
        /// If no entry matches, nothing changes.
        /// </summary>
        private void tr_Expert_cbnae_tuyeroute(CLS_JG_JRNAE sPrmItmt)
        {
            int i;
            int lRoute = 0;

            for (i = 0; i < s_CBNAE.Count; i++)
            {
                if (TrFuncs.StrNCmp(sPrmItmt.cSpecSeqNo, s_CBNAE[i].cSpecSeqNo, 5) == 0 &&
                    TrFuncs.StrNCmp(sPrmItmt.cMprscGrantNo, s_CBNAE[i].cMprscGrantNo, 13) == 0)
                {
                    // Route letters map to bits A=4, B=2, C=1 and are OR-ed in, so repeated lines
                    // for the same prescription accumulate routes rather than replace them. An
                    // empty cMdcCors throws on [0].
                    if (sPrmItmt.cMdcCors[0] == 'A') lRoute = 4;
                    else if (sPrmItmt.cMdcCors[0] == 'B') lRoute = 2;
                    else if (sPrmItmt.cMdcCors[0] == 'C') lRoute = 1;
                    else lRoute = 0;
                    // Worked example: an entry already holding 4 from an 'A' line, then a 'C'
                    // line, gives 4 | 1 = 5. A letter other than A, B or C ORs in 0 and leaves the
                    // value as it was. The OR result is turned into a string and parsed back with
                    // StrToLong.
                    s_CBNAE[i].lMedcInputPath = TrFuncs.StrToLong((s_CBNAE[i].lMedcInputPath | lRoute).ToString(), true);
                    break;
                }
            }
        }
        /// <summary>
        /// Resets the shared sJojungCase string to empty.
        /// </summary>
        private void tr_Expert_chung_memory_free()
        {
            sJojungCase = "";
        }
        /// <summary>
        /// Loads the special entries for cSeqno through get_special_ilyun. An empty list returns 0.
        /// cCode must equal MT001 exactly, while vcSpecial is trimmed first, so "E " also counts.
        /// </summary>
        private int tr_Expert_Ibwon_Spec_Chk(string cSeqno)
        {
            int result;
            List<CLS_SPECIAL> specialList = get_special_ilyun(cSeqno);

            for (int i = 0; i < specialList.Count; i++)
            {
                // Returns 1 as soon as any special entry has code MT001 with value "E", otherwise
                // 0.
                if (specialList[i].cCode == "MT001" && specialList[i].vcSpecial.Trim() == "E")
                {
                    result = 1;
                    return result;
                }
            }
            return 0;

        }
        /// <summary>
        /// Walks the first this.nSujinCnt_2 entries of s_JRNAE. Each line passes through two
        /// sections. The first adds review tasks to cTaskId when the amount or grant number and the
        /// reason code allow it. The second either adds pre-notice codes to cPrecBId or, in its
        /// else branch, pre-review codes to cPrecId. The counters are only ever increased here and
        /// are never reset, so they carry over from earlier work. The method always returns 0.
        /// </summary>
        private int tr_Expert_lm_seek_task_prec()
        {
            char cFlgCd = ' ', cEflgGubun = ' ';
            int bPool = 0;
            int i = 0, j = 0, k = 0;
            int nCodeIdx = 0;

            string sztask_id = "";

            int nSujinCnt_2 = 0;

            // The loop variable is a local with the same name as the field. The bound is read
            // through this, so it is the field count, not the local.
            for (nSujinCnt_2 = 0; nSujinCnt_2 < this.nSujinCnt_2; nSujinCnt_2++)
            {
                // Lines must arrive grouped by the first five characters of cSpecSeqNo. Each
                // change of specification resets i and advances k, so k indexes s_Mynae and
                // exptbase for the current specification; unsorted lines would point k at the
                // wrong entry.
                if (nSujinCnt_2 > 0 && TrFuncs.StrNCmp(s_JRNAE[nSujinCnt_2 - 1].cSpecSeqNo, s_JRNAE[nSujinCnt_2].cSpecSeqNo, 5) != 0)
                {
                    i = 0;
                    k++;
                }
                #region 심사과정및심사결과
                // A non-null reason code must have at least two characters, since both [0] and [1]
                // are read. A null code gives two blanks, which later counts as not being a
                // re-evaluation.
                if (s_JRNAE[nSujinCnt_2].cEadjReasonCd == null) { cFlgCd = ' '; cEflgGubun = ' '; }
                else { cFlgCd = s_JRNAE[nSujinCnt_2].cEadjReasonCd[0]; cEflgGubun = s_JRNAE[nSujinCnt_2].cEadjReasonCd[1]; }
                

                // Review task collection only considers lines with a positive amount or a
                // non-blank grant number. Other lines go straight to the pre-notice or pre-review
                // section.
                if (s_JRNAE[nSujinCnt_2].lAmt > 0 || s_JRNAE[nSujinCnt_2].cMprscGrantNo.Trim() != "")
                {
                    if ((s_JRNAE[nSujinCnt_2].cSpecClauseCd.Trim() != "W" && s_JRNAE[nSujinCnt_2].cSpecClauseCd.Trim() != "V") &&
                        !((cFlgCd != ' ') && //    /* 사후평가비적용청구분이 있는 AA;As;B[Z];D;I[K] 에 대해 재평가로 보지않음  */
                            (cFlgCd != 'B' || cEflgGubun != 'Z') &&
                            (cFlgCd != 'D' || cEflgGubun != ' ') &&
                            (cFlgCd != 'A' || (cEflgGubun != ' ' && cEflgGubun != 'K')) &&
                            (cFlgCd != 'I' || (cEflgGubun != ' ' && cEflgGubun != 'K'))))
                    {
                        #region 결과값이 'U' 이면서 DivTypeCd 가 3 이 아닌것은 제외 ####################################
                        // The inner test repeats the outer one, so this reduces to: skip clause U
                        // unless the division type is 3.
                        if (!(s_JRNAE[nSujinCnt_2].cSpecClauseCd.Trim() == "U" && (s_JRNAE[nSujinCnt_2].cSpecClauseCd.Trim() == "U" &&
                            s_JRNAE[nSujinCnt_2].cDivTypeCd.Trim() != "3")))
                        {
                            // Only type "1" lines, outside usage modes 3, 5 and 6 and all-check
                            // modes 1 and 2, reach this call. The per-specification counter i goes
                            // in by reference and is reset at each change of specification.
                            if ((s_JRNAE[nSujinCnt_2].cDivTypeCd == "1") &&
                                (TrPublic.loginInfo.iUseGubun != 3 && TrPublic.loginInfo.iUseGubun != 5 && TrPublic.loginInfo.iUseGubun != 6) &&
                                (TrPublic.loginInfo.iAllCheck != 1 && TrPublic.loginInfo.iAllCheck != 2))
                            {
                                this.tr_Expert_lm_eqcd_fetch(s_JRNAE[nSujinCnt_2], ref i);
                            }
                            List<STRUCT_EM_BSUBD_CODE> wStruct = new List<STRUCT_EM_BSUBD_CODE>();
                            // This is the exact-code lookup with flag 'N'. It uses the first
                            // character of cDivTypeCd as the type and the first eight characters
                            // of cUnCostChgDt as the effective date.
                            wStruct.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBD_CODE>(this.clsLB.get_master_bsubd(s_JRNAE[nSujinCnt_2].cDivTypeCd[0], s_JRNAE[nSujinCnt_2].cDivCd.Trim(), 'N', TrFuncs.MidX(s_JRNAE[nSujinCnt_2].cUnCostChgDt, 1, 8))));
                            for (bPool = 0; bPool < wStruct.Count; bPool++)
                            {
                                // nCodeIdx restarts at 1 for each master row, because task codes
                                // are read from the start of every row's cTaskId.
                                nCodeIdx = 1;
                                // A master row applies when its category is "0" (any admission
                                // type) or matches the line's prescription admission type.
                                if (TrFuncs.StrNCmp(wStruct[bPool].cCheGubun, "0", 1) == 0 ||
                                    TrFuncs.StrNCmp(wStruct[bPool].cCheGubun, s_JRNAE[nSujinCnt_2].cPrscAdmType, 1) == 0)
                                {
                                    while (true)
                                    {
                                        // cTaskId is a run of 10-character task codes read from
                                        // position 1. For example, a 30-character value yields
                                        // codes at 1, 11 and 21, and the blank or empty read at 31
                                        // ends the loop. A blank slot in the middle also stops
                                        // reading there.
                                        sztask_id = TrFuncs.MidX(wStruct[bPool].cTaskId, nCodeIdx, 10);
                                        nCodeIdx += 10;
                                        if (String.IsNullOrWhiteSpace(sztask_id)) { break; }
                                        // Review tasks are appended as "code|" with no duplicate
                                        // check, so the same code can appear twice if both the
                                        // full-code and prefix lookups return it.
                                        s_JRNAE[nSujinCnt_2].cTaskId += sztask_id + "|";
                                        // The review counter rises once for each code appended to
                                        // any line, including repeats, so it counts appends rather
                                        // than distinct codes.
                                        this.nTask_DasangCnt++;
                                    }
                                }
                            }
                        
                            if (s_JRNAE[nSujinCnt_2].cDivTypeCd.Trim() == "1")
                            {
                                wStruct = new List<STRUCT_EM_BSUBD_CODE>();
                                // For division type 1 a second lookup uses only the first five
                                // characters of the code with flag 'Y', picking up tasks
                                // registered against the code family rather than the exact code.
                                wStruct.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBD_CODE>(this.clsLB.get_master_bsubd(s_JRNAE[nSujinCnt_2].cDivTypeCd[0], TrFuncs.MidX(s_JRNAE[nSujinCnt_2].cDivCd.Trim(), 1, 5), 'Y', TrFuncs.MidX(s_JRNAE[nSujinCnt_2].cUnCostChgDt, 1, 8))));
                                // This runs the same parsing as the exact-code pass, over rows
                                // keyed by the five-character code prefix.
                                for (bPool = 0; bPool < wStruct.Count; bPool++)
                                {
                                    nCodeIdx = 1;
                                    if (TrFuncs.StrNCmp(wStruct[bPool].cCheGubun, "0", 1) == 0 ||
                                        TrFuncs.StrNCmp(wStruct[bPool].cCheGubun, s_JRNAE[nSujinCnt_2].cPrscAdmType, 1) == 0)
                                    {
                                        while (true)
                                        {
                                            sztask_id = TrFuncs.MidX(wStruct[bPool].cTaskId, nCodeIdx, 10);
                                            nCodeIdx += 10;
                                            if (String.IsNullOrWhiteSpace(sztask_id)) { break; }
                                            s_JRNAE[nSujinCnt_2].cTaskId += sztask_id + "|";
                                            this.nTask_DasangCnt++;
                                        }
                                    }
                                }
                            }

                            // When sCheckEquip is "Y", a non-empty result from get_JANGB is stored
                            // in cOtftCd, and fixed task 1107010001 is appended and counted like
                            // any master task.
                            if (sCheckEquip == "Y")
                            {
                                string strCheckCode = "";
                                strCheckCode = clsLB.get_JANGB(s_JRNAE[nSujinCnt_2].cDivCd.Trim());
                                if (strCheckCode != "")
                                {
                                    s_JRNAE[nSujinCnt_2].cOtftCd = strCheckCode;
                                    s_JRNAE[nSujinCnt_2].cTaskId += "1107010001" + "|";
                                    this.nTask_DasangCnt++;
                                }
                            }

                            // The hardcoded-task step receives the review counter by reference, so
                            // codes it adds are counted in the same total.
                            this.tr_expert_gem_task_hrdcding(s_JRNAE[nSujinCnt_2], ref this.nTask_DasangCnt);
                        }
                        #endregion
                    }
                }
                #endregion

                #region 사전고지
                // Pre-notice applies to drug or material lines (type 3 or 4) carrying reason B or
                // F with a blank sub-code, or to any zero or negative amount line whose reason is
                // not E or K. Everything else falls to pre-review in the else branch.
                if (((s_JRNAE[nSujinCnt_2].cDivTypeCd == "3" || s_JRNAE[nSujinCnt_2].cDivTypeCd == "4") && (cFlgCd == 'B' || cFlgCd == 'F') && cEflgGubun == ' ') ||
                    ((cFlgCd != 'E') && (cFlgCd != 'K') && (s_JRNAE[nSujinCnt_2].lAmt <= 0)))
                {
                    #region 의약품사전고지 ##################################################################################
                    // This is the exact-code pre-notice lookup with flag 'N', using the same type
                    // character and eight-character effective date as the review lookup.
                    List<STRUCT_EM_BSUBS_CODE> wStruct = new List<STRUCT_EM_BSUBS_CODE>();
                    wStruct.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBS_CODE>(this.clsLB.get_master_bsubs(s_JRNAE[nSujinCnt_2].cDivTypeCd[0], s_JRNAE[nSujinCnt_2].cDivCd.Trim(), 'N', TrFuncs.MidX(s_JRNAE[nSujinCnt_2].cUnCostChgDt, 1, 8))));
                    for (j = 0; j < wStruct.Count; j++)
                    {
                        nCodeIdx = 1;
                        if (TrFuncs.StrNCmp(wStruct[j].cCheGubun, "0", 1) == 0 ||
                            TrFuncs.StrNCmp(wStruct[j].cCheGubun, s_JRNAE[nSujinCnt_2].cPrscAdmType, 1) == 0)
                        {
                            while (true)
                            {
                                sztask_id = TrFuncs.MidX(wStruct[j].cTaskId, nCodeIdx, 10);
                                nCodeIdx += 10;
                                if (String.IsNullOrWhiteSpace(sztask_id)) { break; }
                                // Dictionary.Add throws on a duplicate key. The exact-code lookup
                                // adds without ContainsKey; the prefix and type 3 paths check
                                // first, so a code already collected for the line is skipped.
                                s_JRNAE[nSujinCnt_2].cPrecBId.Add(sztask_id, "");
                                // nTask_SunhaengBCnt counts pre-notice codes across all lines, not
                                // per line.
                                this.nTask_SunhaengBCnt++;
                            }
                        }
                    }
                    if (s_JRNAE[nSujinCnt_2].cDivTypeCd.Trim() == "1")
                    {
                        // Prefix lookups run for lengths 1 through 5 of the code, so tasks keyed
                        // at any prefix level from one character up to five are all collected.
                        for (int nBlock = 1; nBlock <= 5; nBlock++)
                        {
                            wStruct = new List<STRUCT_EM_BSUBS_CODE>();
                            // cDivCd is not trimmed here. For a code "ABCDE1234", the five passes
                            // query "A", "AB", "ABC", "ABCD" and "ABCDE", each with flag 'Y'.
                            wStruct.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBS_CODE>(this.clsLB.get_master_bsubs(s_JRNAE[nSujinCnt_2].cDivTypeCd[0], TrFuncs.MidX(s_JRNAE[nSujinCnt_2].cDivCd, 1, nBlock), 'Y', TrFuncs.MidX(s_JRNAE[nSujinCnt_2].cUnCostChgDt, 1, 8))));
                            for (j = 0; j < wStruct.Count; j++)
                            {
                                nCodeIdx = 1;
                                if (TrFuncs.StrNCmp(wStruct[j].cCheGubun, "0", 1) == 0 ||
                                    TrFuncs.StrNCmp(wStruct[j].cCheGubun, s_JRNAE[nSujinCnt_2].cPrscAdmType, 1) == 0)
                                {
                                    while (true)
                                    {
                                        sztask_id = TrFuncs.MidX(wStruct[j].cTaskId, nCodeIdx, 10);
                                        nCodeIdx += 10;
                                        if (String.IsNullOrWhiteSpace(sztask_id)) { break; }
                                        if (!s_JRNAE[nSujinCnt_2].cPrecBId.ContainsKey(sztask_id))
                                        {
                                            s_JRNAE[nSujinCnt_2].cPrecBId.Add(sztask_id, "");
                                            this.nTask_SunhaengBCnt++;
                                        }
                                        // A common pre-review code whose ninth and tenth
                                        // characters equal CONST_STR_PREC_01 marks the current
                                        // specification as cOneIbwon, but only when its clause
                                        // class starts with '1' and lVscn is greater than 1.
                                        if (TrFuncs.StrNCmp(sztask_id, CONST_STR_COMMPREC, 8) == 0)
                                        {
                                            if (TrFuncs.StrNCmp(TrFuncs.MidX(sztask_id, 9, 2), CONST_STR_PREC_01, 2) == 0)
                                            {
                                                // s_Mynae[k] must exist for the current
                                                // specification, and its cAppSmlClauseCls must be
                                                // non-empty for [0].
                                                if (s_Mynae[k].cAppSmlClauseCls[0] == '1')
                                                {
                                                    if (s_Mynae[k].lVscn > 1)
                                                    {
                                                        // cOneIbwon is only ever set to "Y" in this method,
                                                        // never cleared, so one matching code marks the
                                                        // whole specification.
                                                        exptbase[k].cOneIbwon = "Y";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (s_JRNAE[nSujinCnt_2].cDivTypeCd == "3")
                    {
                        // The type 3 lookup is keyed by the trimmed efficacy class and main
                        // component, the fields tr_expert_check_fetch fills from the drug master.
                        // If they are blank, this lookup sees blank keys.
                        List<STRUCT_EM_BYUBS_CODE> xStruct = new List<STRUCT_EM_BYUBS_CODE>();
                        xStruct.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BYUBS_CODE>(this.clsLB.get_master_byubs(s_JRNAE[nSujinCnt_2].cMedcEftDivNo.Trim(), s_JRNAE[nSujinCnt_2].cMainCompnCd.Trim())));
                        for (j = 0; j < xStruct.Count; j++)
                        {
                            nCodeIdx = 1;
                            if (TrFuncs.StrNCmp(xStruct[j].cCheGubun, "0", 1) == 0 ||
                                TrFuncs.StrNCmp(xStruct[j].cCheGubun, s_JRNAE[nSujinCnt_2].cPrscAdmType, 1) == 0)
                            {
                                while (true)
                                {
                                    sztask_id = TrFuncs.MidX(xStruct[j].cTaskId, nCodeIdx, 10);
                                    nCodeIdx += 10;
                                    if (String.IsNullOrWhiteSpace(sztask_id)) { break; }
                                    // Task 0510010001 is attached only when the standard quantity
                                    // is at least 10 and below 100. For example 50 keeps it, while
                                    // 5 or 100 skips it.
                                    if (TrFuncs.StrNCmp(sztask_id, "0510010001", 10) == 0)
                                    {
                                        // nCodeIdx was advanced before the test, so continue moves
                                        // on to the next 10-character slot instead of reading the
                                        // same slot again.
                                        if (s_JRNAE[nSujinCnt_2].lStanQtty < 10 || s_JRNAE[nSujinCnt_2].lStanQtty >= 100) { continue; }
                                    }
                                    // This path checks ContainsKey before adding, so a code
                                    // already collected from the earlier lookups is not counted
                                    // twice.
                                    if (!s_JRNAE[nSujinCnt_2].cPrecBId.ContainsKey(sztask_id))
                                    {
                                        s_JRNAE[nSujinCnt_2].cPrecBId.Add(sztask_id, "");
                                        nTask_SunhaengBCnt += 1;
                                    }
                                }
                            }
                        }
                    }

                    // Hardcoded pre-notice codes are added after all master lookups, with the
                    // pre-notice counter passed by reference.
                    this.tr_expert_gem_prcb_hrdcding(s_JRNAE[nSujinCnt_2], ref this.nTask_SunhaengBCnt);

                    #endregion 의약품사전고지 ##############################################################################
                }
                #endregion
                else
                {
                    // Lines carrying a re-evaluation reason code skip pre-review through continue.
                    // This is the end of the loop body, so it only skips this section. The i and k
                    // updates for the line have already happened.
                    if ((cFlgCd != ' ') &&
                        (cFlgCd != 'B' || cEflgGubun != 'Z') &&
                        (cFlgCd != 'D' || cEflgGubun != ' ') &&
                        (cFlgCd != 'A' || (cEflgGubun != ' ' && cEflgGubun != 'K')) &&
                        (cFlgCd != 'I' || (cEflgGubun != ' ' && cEflgGubun != 'K')))
                    {
                        continue;
                    }

                    #region 사전심사   *****************************************************************************
                    // Pre-review repeats the pre-notice lookups, but collects into cPrecId and
                    // counts in giPrecProcCnt.
                    List<STRUCT_EM_BSUBS_CODE> wStruct = new List<STRUCT_EM_BSUBS_CODE>();
                    wStruct.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBS_CODE>(this.clsLB.get_master_bsubs(s_JRNAE[nSujinCnt_2].cDivTypeCd[0], s_JRNAE[nSujinCnt_2].cDivCd.Trim(), 'N', TrFuncs.MidX(s_JRNAE[nSujinCnt_2].cUnCostChgDt, 1, 8))));
                    for (j = 0; j < wStruct.Count; j++)
                    {
                        nCodeIdx = 1;
                        if (TrFuncs.StrNCmp(wStruct[j].cCheGubun, "0", 1) == 0 ||
                            TrFuncs.StrNCmp(wStruct[j].cCheGubun, s_JRNAE[nSujinCnt_2].cPrscAdmType, 1) == 0)
                        {
                            while (true)
                            {
                                sztask_id = TrFuncs.MidX(wStruct[j].cTaskId, nCodeIdx, 10);
                                nCodeIdx += 10;
                                if (String.IsNullOrWhiteSpace(sztask_id)) { break; }
                                // As in pre-notice, the exact-code pass adds without a ContainsKey
                                // check, while the prefix and type 3 passes check first.
                                s_JRNAE[nSujinCnt_2].cPrecId.Add(sztask_id, "");
                                giPrecProcCnt++;
                                // Unlike pre-notice, pre-review also runs the cOneIbwon test on
                                // codes from the exact-code lookup, not only on prefix results.
                                if (TrFuncs.StrNCmp(sztask_id, CONST_STR_COMMPREC, 8) == 0)
                                {
                                    if (TrFuncs.StrNCmp(TrFuncs.MidX(sztask_id, 9, 2), CONST_STR_PREC_01, 2) == 0)
                                    {
                                        if (s_Mynae[k].cAppSmlClauseCls[0] == '1')
                                        {
                                            if (s_Mynae[k].lVscn > 1)
                                            {
                                                exptbase[k].cOneIbwon = "Y";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (s_JRNAE[nSujinCnt_2].cDivTypeCd.Trim() == "1")
                    {
                        for (int nBlock = 1; nBlock <= 5; nBlock++)
                        {
                            wStruct = new List<STRUCT_EM_BSUBS_CODE>();
                            // Prefix lookups for lengths 1 to 5 again. Codes already in cPrecId
                            // from the exact lookup or an earlier prefix are skipped and not
                            // counted again.
                            wStruct.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BSUBS_CODE>(this.clsLB.get_master_bsubs(s_JRNAE[nSujinCnt_2].cDivTypeCd[0], TrFuncs.MidX(s_JRNAE[nSujinCnt_2].cDivCd, 1, nBlock), 'Y', TrFuncs.MidX(s_JRNAE[nSujinCnt_2].cUnCostChgDt, 1, 8))));
                            for (j = 0; j < wStruct.Count; j++)
                            {
                                nCodeIdx = 1;
                                if (TrFuncs.StrNCmp(wStruct[j].cCheGubun, "0", 1) == 0 ||
                                    TrFuncs.StrNCmp(wStruct[j].cCheGubun, s_JRNAE[nSujinCnt_2].cPrscAdmType, 1) == 0)
                                {
                                    while (true)
                                    {
                                        sztask_id = TrFuncs.MidX(wStruct[j].cTaskId, nCodeIdx, 10);
                                        nCodeIdx += 10;
                                        if (String.IsNullOrWhiteSpace(sztask_id)) { break; }
                                        if (!s_JRNAE[nSujinCnt_2].cPrecId.ContainsKey(sztask_id))
                                        {
                                            s_JRNAE[nSujinCnt_2].cPrecId.Add(sztask_id, "");
                                            giPrecProcCnt += 1;
                                        }
                                        if (TrFuncs.StrNCmp(sztask_id, CONST_STR_COMMPREC, 8) == 0)
                                        {
                                            if (TrFuncs.StrNCmp(TrFuncs.MidX(sztask_id, 9, 2), CONST_STR_PREC_01, 2) == 0)
                                            {
                                                if (s_Mynae[k].cAppSmlClauseCls[0] == '1')
                                                {
                                                    if (s_Mynae[k].lVscn > 1)
                                                    {
                                                        exptbase[k].cOneIbwon = "Y";
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (s_JRNAE[nSujinCnt_2].cDivTypeCd == "3")
                    {
                        List<STRUCT_EM_BYUBS_CODE> xStruct = new List<STRUCT_EM_BYUBS_CODE>();
                        xStruct.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_EM_BYUBS_CODE>(this.clsLB.get_master_byubs(s_JRNAE[nSujinCnt_2].cMedcEftDivNo.Trim(), s_JRNAE[nSujinCnt_2].cMainCompnCd.Trim())));

                        for (j = 0; j < xStruct.Count; j++)
                        {
                            nCodeIdx = 1;
                            if (TrFuncs.StrNCmp(xStruct[j].cCheGubun, "0", 1) == 0 ||
                                TrFuncs.StrNCmp(xStruct[j].cCheGubun, s_JRNAE[nSujinCnt_2].cPrscAdmType, 1) == 0)
                            {
                                while (true)
                                {
                                    sztask_id = TrFuncs.MidX(xStruct[j].cTaskId, nCodeIdx, 10);
                                    nCodeIdx = nCodeIdx + 10;
                                    if (String.IsNullOrWhiteSpace(sztask_id)) { break; }

                                    // The same 10-to-below-100 standard quantity rule as in
                                    // pre-notice. For example, a quantity of 99 keeps task
                                    // 0510010001 and 100 drops it.
                                    if (TrFuncs.StrNCmp(sztask_id, "0510010001", 10) == 0)
                                    {
                                        if (s_JRNAE[nSujinCnt_2].lStanQtty < 10 ||
                                            s_JRNAE[nSujinCnt_2].lStanQtty >= 100) { continue; }
                                    }
                                    if (!s_JRNAE[nSujinCnt_2].cPrecId.ContainsKey(sztask_id))
                                    {
                                        s_JRNAE[nSujinCnt_2].cPrecId.Add(sztask_id, "");
                                        giPrecProcCnt += 1;
                                    }
                                }
                            }
                        }
                    }

                    // Hardcoded pre-review codes are added last, with giPrecProcCnt passed by
                    // reference.
                    this.tr_expert_gem_prec_hrdcding(s_JRNAE[nSujinCnt_2], ref this.giPrecProcCnt);

                    #endregion
                }

            }

            // No path returns anything other than 0.
            return 0;
        }

        private void tr_Expert_lm_eqcd_fetch(CLS_JG_JRNAE sPrmItmt, ref int iEqcdStr)
        {
        }
        /// <summary>
        /// Builds one cls_mesg_01 record from the line and the message code, appends it to clMsgLog
        /// and adds one to nChung_MsgCnt. Each call adds a new record, even for a code already
        /// logged for the line.
        /// </summary>
        private void tr_Expert_itmt_message(CLS_JG_JRNAE sPrmItmt, string cMesg, string cSameYn, char cMsgStep)
        {
            /******************************************************************************
            메세지를 조건 만족시마다 저장
            ******************************************************************************/
            string cBuf4;
            cls_mesg_01 SendMessage = new cls_mesg_01();
            // The subtask id is the message padded to six characters plus "00". For example "AB12"
            // becomes "AB12  00".
            cBuf4 = cMesg.PadRight(6) + "00";
            SendMessage.cSpecSeqNo = sPrmItmt.cSpecSeqNo;
            SendMessage.cLnNo = sPrmItmt.lLnNo;
            // The message code is cut or padded to exactly eight characters, so "AB12" becomes
            // "AB12" followed by four blanks.
            SendMessage.cMsgCd = TrFuncs.MidX(cMesg, 1, 8).PadRight(8);
            // Worked lengths: an eight-character message "ABCDEFGH" gives cBuf4 "ABCDEFGH00", so
            // the subtask id equals the message code. A seven-character "ABCDEFG" gives
            // "ABCDEFG0".
            SendMessage.cSubtaskId = TrFuncs.MidX(cBuf4, 1, 8).PadRight(8);
            // Only the first character of cSameYn is kept, padded to one character.
            SendMessage.cSameFlag = TrFuncs.MidX(cSameYn, 1, 1).PadRight(1);
            SendMessage.cCfrRsltCd = "   ";
            // Every message takes its diagnosis start date from the last s_Mynae entry, so s_Mynae
            // must not be empty.
            SendMessage.cDiagFrDt = s_Mynae[s_Mynae.Count - 1].cDiagFrDt;
            SendMessage.cMsgStep = cMsgStep;
            this.clMsgLog.Add(SendMessage);
            this.nChung_MsgCnt += 1;
        }
        /// <summary>
        /// Builds one cls_apit_01 adjustment record for the line, appends it to clJojLog and adds
        /// one to nSujin_JojCnt. Before building the record it writes to sPrmItmt: it may zero the
        /// frequencies, raises the adjustment number and may reset cIIiType.
        /// </summary>
        private void tr_Expert_itmt_apit(CLS_JG_JRNAE sPrmItmt, string cApit, string cReas, string cSameYn)
        {
            cls_apit_01 SendApit01 = new cls_apit_01();
            string cEadjReasonCd;

            // Trailing blanks are dropped and PadRight(2) below restores the width, so "A " and
            // "A" both become "A ". A value longer than two characters is kept whole.
            cEadjReasonCd = cReas.TrimEnd();

            // When the product of daily quantity and execution count is zero or negative, both are
            // stored as zero.
            if ((sPrmItmt.fDdMqtyExecFreq * sPrmItmt.lMdcnExecFreq) <= 0)
            {
                // Worked example: a daily quantity of 2 with an execution count of -1 gives -2, so
                // both are stored as 0 on the line and in this record.
                sPrmItmt.fDdMqtyExecFreq = 0;
                sPrmItmt.lMdcnExecFreq = 0;
            }

            // Each adjustment record gets the next per-line adjustment number, so calling this
            // twice for a line numbers the records 1 and 2.
            sPrmItmt.lLnNoPrAdjstNo = sPrmItmt.lLnNoPrAdjstNo + 1;
            // Any type other than '1' or '2' is normalised to "1". An empty cIIiType throws on
            // [0].
            if (!(sPrmItmt.cIIiType[0] == '1' || sPrmItmt.cIIiType[0] == '2')) { sPrmItmt.cIIiType = "1"; }
            
            SendApit01.cSpecSeqNo = sPrmItmt.cSpecSeqNo;
            SendApit01.cLnNo = sPrmItmt.lLnNo;
            // PadRight only widens. Fields that are already longer than their pad width pass
            // through at full length.
            SendApit01.cEadjReasonCd = cEadjReasonCd.PadRight(2);
            SendApit01.cLnNoPrAdjstNo = sPrmItmt.lLnNoPrAdjstNo;
            SendApit01.cDivTypeCd = sPrmItmt.cDivTypeCd.PadRight(1);
            SendApit01.cDivCd = sPrmItmt.cDivCd.PadRight(9);
            SendApit01.cClauseCd = sPrmItmt.cSpecClauseCd.PadRight(2);
            SendApit01.cItemCd = sPrmItmt.cSpecItemCd.PadRight(2);
            SendApit01.cUnCost = sPrmItmt.fUnCost;
            SendApit01.cDdMqtyExecFreq = sPrmItmt.fDdMqtyExecFreq;
            SendApit01.cMdcnExecFreq = sPrmItmt.lMdcnExecFreq;
            SendApit01.cAmt = sPrmItmt.lAmt;
            SendApit01.cIIiType = sPrmItmt.cIIiType.PadRight(1);
            SendApit01.cSubtaskId = cApit.PadRight(8);
            SendApit01.cSameFlag = cSameYn.PadRight(1);
            SendApit01.cUnCostChgDt = sPrmItmt.cUnCostChgDt.PadRight(8);
            SendApit01.cOrgCode = sPrmItmt.cOrgCode.PadRight(9);
            // The grant number is trimmed rather than padded, unlike the other text fields of the
            // record.
            SendApit01.cMprscGrantNo = sPrmItmt.cMprscGrantNo.Trim();
            // Like the message records, the diagnosis start date comes from the last s_Mynae
            // entry, so s_Mynae must hold at least one entry.
            SendApit01.cDiagFrDt = s_Mynae[s_Mynae.Count - 1].cDiagFrDt;
            this.clJojLog.Add(SendApit01);
            this.nSujin_JojCnt += 1;
        }
    }
}
