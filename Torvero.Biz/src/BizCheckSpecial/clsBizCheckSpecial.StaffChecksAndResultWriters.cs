/*
 * Turns the check results for one claim into output records and sends them to a writer that
 * depends on the login mode. Two lookup checks first find the claim's statement in s_Mynae by the
 * first five characters of its spec sequence number. They then compare that statement's diagnosis
 * period and per-day visit flags with the staff-class table and the equipment table.
 * tr_expert_jrnae_insert reads the adjustment log clJojLog, recomputes the admitted, reduced and
 * increased amounts for each line, and passes the kept records to a database, file or in-memory
 * writer. tr_expert_jrmsg_insert does the same for the message log clMsgLog and raises the
 * caution, omission and possible counters in clsLoadFile; in both paths the writer is chosen from
 * TrPublic.loginInfo, checking the usage type 3 or 6 first and then the local flag.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Text;
using Torvero.BizSamLoad;
using BizLoadBase;
using clsReference;
using System.Windows.Forms;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /*******************************
		* 직군별 가산관리 파일 조회
		* input
		*         iNopCd : 의료인 코드
		*         S_TASK : S_TASK 구조체
		* output
		*         건수
		*******************************/
        private int tr_expert_jikgoon_cnt(S_TASK sPrmTask, int iNopCd)
        {
            // lDayCnt holds the diagnosis start date with its day digits zeroed, so adding a
            // 1-based day index gives a full yyyymmdd date. lNopCnt is the running maximum that is
            // returned.
            int i, j, k, lDayCnt = 0, lNopCnt = 0, nMod = 0, lDay = 0;

            // Linear search over the first nSujinCnt statements for the one whose spec sequence
            // number matches on its first five characters. i is set to -1 only on a match, and j
            // keeps the matched index for the rest of the method.
            for (i = j = 0; j < nSujinCnt; j++)
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[j].cSpecSeqNo, 5) == 0)
                {
                    i = -1;
                    break;
                }
            // No matching statement: -1 tells the caller the claim could not be checked, which is
            // distinct from a count of 0.
            if (i != -1) return -1;

            // Example: a start date of 20240315 gives 20240315 / 100 * 100 = 20240300 by integer
            // division. For any other class lDayCnt stays 0.
            if (s_Mynae[j].cAppSmlClauseCls[0] == '2')
                lDayCnt = TrFuncs.StrToInt(s_Mynae[j].cDiagFrDt) / 100 * 100;

            // The staff-class table is loaded on first use and reused by later calls on the same
            // instance.
            if (dtJikss == null)
                dtJikss = get_yoyang_master_jikgoon(strYkiho);

            for (i = 0; i < dtJikss.Rows.Count; i++)
            {
                // Keeps only rows whose adaptation period overlaps the diagnosis period: the row
                // starts no later than the last diagnosis date and ends no earlier than the first.
                // The 8-character string comparison orders yyyymmdd dates correctly.
                if ((TrFuncs.StrNCmp(dtJikss.Rows[i]["cAdptFrDt"].ToString(), s_Mynae[j].cDiagToDt, 8) <= 0) &&
                    (TrFuncs.StrNCmp(dtJikss.Rows[i]["cAdptToDt"].ToString(), s_Mynae[j].cDiagFrDt, 8) >= 0))
                {
                    // For class '1' the whole period counts, and the largest lNopCnt among
                    // overlapping rows for this staff code wins.
                    if (s_Mynae[j].cAppSmlClauseCls[0] == '1')
                    {
                        if (TrFuncs.StrToInt(dtJikss.Rows[i]["cGnlNopCd"].ToString()) == iNopCd)
                        {
                            nMod = TrFuncs.StrToInt(dtJikss.Rows[i]["lNopCnt"].ToString());
                            if (nMod > lNopCnt)
                                lNopCnt = nMod;
                        }
                    }
                    else
                    {
                        // Otherwise cSecVistDt is a 31-position day map where '1' marks a visit
                        // day. Example: lDayCnt 20240300 and k = 4 give lDay 20240305. Only the
                        // first visit day inside this row's period decides the row, because every
                        // path out of that branch breaks the loop.
                        for (k = 0; k < 31; k++)
                        {
                            if (s_Mynae[j].cSecVistDt[k] == '1')
                            {
                                lDay = lDayCnt + 1 + k;
                                if ((TrFuncs.StrToInt(dtJikss.Rows[i]["cAdptFrDt"].ToString()) <= lDay) &&
                                    (lDay <= TrFuncs.StrToInt(dtJikss.Rows[i]["cAdptToDt"].ToString())))
                                {
                                    // A row for another staff code ends the scan of this row
                                    // without changing the result.
                                    if (TrFuncs.StrToInt(dtJikss.Rows[i]["cGnlNopCd"].ToString()) != iNopCd)
                                        break;

                                    nMod = TrFuncs.StrToInt(dtJikss.Rows[i]["lNopCnt"].ToString());
                                    if (nMod <= lNopCnt)
                                        break;
                                    lNopCnt = nMod;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            // Returns 0 when no overlapping row matched the staff code.
            return lNopCnt;
        }

        /// <summary>
        /// Checks whether equipment listed in dtJangb, matched by code, was in use on a visit day
        /// of the statement. Returns 0 on a match and -1 when the statement is missing or no row
        /// qualifies. dtJangb and cntJangb must already be filled.
        /// </summary>
        private int tr_expert_adm_eqp_chk(S_TASK sPrmTask)
        {
            string sTemp1 = "";
            string sTemp2 = "";
            string sAllTarS25 = "";
            int j;
            int iStDay, iEdDay, nDiffDayS, nDiffDayE;
            int nDayCnt = 0;

            // The item's equipment code field is searched as a string, so a table code matches
            // when it appears anywhere inside it.
            sAllTarS25 = sPrmTask.sItem.cOtftCd;

            j = 0;
            for (nDayCnt = 0; nDayCnt < nSujinCnt; nDayCnt++)
                if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[nDayCnt].cSpecSeqNo, 5) == 0)
                {
                    j = -1;
                    break;
                }
            if (j != -1) return -1;	// 그런 보험증번호 진료장비목록에 없다.

            // 상세내역기간을 편의상 세팅해준다.
            iStDay = TrFuncs.StrToInt(s_Mynae[nDayCnt].cDiagFrDt);
            iEdDay = TrFuncs.StrToInt(s_Mynae[nDayCnt].cDiagToDt);

            for (j = 0; j < cntJangb; j++)
            {
                // A row qualifies when its code occurs in the item's code string and its
                // adaptation period overlaps the diagnosis period.
                if ((sAllTarS25.IndexOf(dtJangb.Rows[j]["cOtftCd"].ToString()) != -1) &&
                    (iStDay <= TrFuncs.StrToInt(dtJangb.Rows[j]["cAdptToDt"].ToString()) &&
                    (TrFuncs.StrToInt(dtJangb.Rows[j]["cAdptFrDt"].ToString()) <= iEdDay)))
                {
                    if (s_Mynae[nDayCnt].cAppSmlClauseCls[0] == '1')
                        return 0;	// 주보험급여 이면  상세내역의 장비가 장비장에 수록되면  정상

                    // Clamps the overlap to the later of the two start dates and the earlier of
                    // the two end dates.
                    if (TrFuncs.StrToInt(dtJangb.Rows[j]["cAdptFrDt"].ToString()) >= iStDay)
                        TrFuncs.StrNCpy(ref sTemp1, dtJangb.Rows[j]["cAdptFrDt"].ToString(), 8);
                    else
                        TrFuncs.StrNCpy(ref sTemp1, s_Mynae[nDayCnt].cDiagFrDt, 8);

                    if (TrFuncs.StrToInt(dtJangb.Rows[j]["cAdptToDt"].ToString()) <= iEdDay)
                        TrFuncs.StrNCpy(ref sTemp2, dtJangb.Rows[j]["cAdptToDt"].ToString(), 8);
                    else
                        TrFuncs.StrNCpy(ref sTemp2, s_Mynae[nDayCnt].cDiagToDt, 8);

                    // Only the day-of-month digits are used: the start becomes a 0-based index and
                    // the end an exclusive bound. Example: diagnosis 20240301–20240331 and
                    // equipment 20240310–20240420 give the overlap 20240310–20240331, so indices 9
                    // through 30 of cSecVistDt are checked.
                    nDiffDayS = TrFuncs.StrToInt(sTemp1) % 100 - 1;

                    nDiffDayE = TrFuncs.StrToInt(sTemp2) % 100;

                    // Any visit day inside the overlap is enough to pass.
                    for (; nDiffDayS < nDiffDayE; nDiffDayS++)
                        if (s_Mynae[nDayCnt].cSecVistDt[nDiffDayS] == '1')
                            return 0;
                }
            }

            // Returned when no equipment row covered a visit day.
            return -1;
        }

        private int tr_expert_spl_org_adm_term(S_TASK sPrmTask, string cPrmGb)
        {
            return 1;
        }

        private int tr_expert_adm_physc_chk(S_TASK sPrmTask)
        {
            return -1;
        }

        // 대상 보류사유가 주어진 사유코드를 가지고 있는가?
        int tr_expert_subj_chk(S_TASK sPrmTask, string sPrmSubj)
        {
            return 1;
        }

        // 적용결과메세지내역 점검테이블 전송기록
        private int tr_expert_jrnae_insert(StringDictionary sdException)
        {
            // Builds adjustment records from clJojLog and writes them out. Returns -1 if clJojLog
            // is null, 0 if nothing is kept, and otherwise the chosen writer's result.
            int i, j, k, m;
            string sIlyun = "".PadRight(5);
            long nLine = -1;
            cls_gsa_apit_collection gsa_apit = new cls_gsa_apit_collection();
            cls_gsa_mesg_collection gsa_mesg = new cls_gsa_mesg_collection();
            StringDictionary dicJojung = new StringDictionary();
            sIlyun = "".PadRight(5); //""
            nLine = -1;

            k = 0;

            if (clJojLog == null)
                return -1;

            sIlyun = "".PadRight(5); //""
            nLine = -1;
            k = 0;
            // Both adjustment counters restart at 0 on every call. Only nSujin_JojCnt is increased
            // further down.
            nChung_JojCnt = nSujin_JojCnt = 0;
            for (j = 0; j < clJojLog.Count; j++)
            {
                // A log entry is skipped only when its subtask id is in this list and its trimmed
                // key (grant number + spec sequence + line) is in sdException. Every other entry
                // goes on.
                if (!(TrFuncs.StrNCmp(clJojLog[j].cSubtaskId, "140183", 6) == 0 ||
                    TrFuncs.StrNCmp(clJojLog[j].cSubtaskId, "323902", 6) == 0 ||
                    TrFuncs.StrNCmp(clJojLog[j].cSubtaskId, "140169", 6) == 0 ||
                    TrFuncs.StrNCmp(clJojLog[j].cSubtaskId, "140198", 6) == 0 ||
                    TrFuncs.StrNCmp(clJojLog[j].cSubtaskId, "180102", 6) == 0 ||
                    TrFuncs.StrNCmp(clJojLog[j].cSubtaskId, "140108", 6) == 0 ||
                    TrFuncs.StrNCmp(clJojLog[j].cSubtaskId, "14000702", 8) == 0)
                    || !sdException.ContainsKey(clJojLog[j].cMprscGrantNo.Trim() + clJojLog[j].cSpecSeqNo.Trim() + clJojLog[j].cLnNo.ToString()))
                {
                    // dicJojung keeps only the first log entry for each combination of spec
                    // sequence, grant number, line and subtask id within this call.
                    if (!dicJojung.ContainsKey(clJojLog[j].cSpecSeqNo + "|" + clJojLog[j].cMprscGrantNo + "|" + clJojLog[j].cLnNo + "|" + clJojLog[j].cSubtaskId))
                    {
                        dicJojung.Add((clJojLog[j].cSpecSeqNo + "|" + clJojLog[j].cMprscGrantNo + "|" + clJojLog[j].cLnNo + "|" + clJojLog[j].cSubtaskId), string.Empty);

                        // A new element is appended before it is known whether the record will be
                        // kept. k advances only for kept records, so the next record reuses a
                        // dropped record's slot through gsa_apit[k]. Only the first k elements
                        // reach the writer.
                        gsa_apit.Add(new cls_gsa_apit());

                        gsa_apit[k].cIlyun = clJojLog[j].cSpecSeqNo;
                        gsa_apit[k].nLine = clJojLog[j].cLnNo;
                        gsa_apit[k].cSimsaStep = clJojLog[j].cEadjReasonCd.TrimEnd();
                        gsa_apit[k].l_ln_no_pr_adjst_no = clJojLog[j].cLnNoPrAdjstNo;
                        gsa_apit[k].c_div_type_cd = clJojLog[j].cDivTypeCd;
                        gsa_apit[k].c_div_cd = clJojLog[j].cDivCd;
                        gsa_apit[k].c_clause_cd = clJojLog[j].cClauseCd;
                        gsa_apit[k].c_item_cd = clJojLog[j].cItemCd;
                        gsa_apit[k].f_un_cost = clJojLog[j].cUnCost;
                        gsa_apit[k].f_dd_mqty_exec_freq = clJojLog[j].cDdMqtyExecFreq;
                        gsa_apit[k].l_mdcn_exec_freq = clJojLog[j].cMdcnExecFreq;

                        // The first record of a spec-sequence/line pair starts from the logged
                        // amount. Later records for the same pair start from the amount admitted
                        // by the record just before, so successive adjustments on one line build
                        // on each other.
                        if (TrFuncs.StrNCmp(clJojLog[j].cSpecSeqNo, sIlyun, 5) != 0 || clJojLog[j].cLnNo != nLine)
                        {
                            sIlyun = clJojLog[j].cSpecSeqNo;
                            nLine = clJojLog[j].cLnNo;
                            gsa_apit[k].l_amt = clJojLog[j].cAmt;
                        }
                        else
                        {
                            gsa_apit[k].l_amt = k > 0 ? gsa_apit[k - 1].l_admt_amt : clJojLog[j].cAmt;
                        }

                        gsa_apit[k].c_i_ii_type = clJojLog[j].cIIiType;
                        gsa_apit[k].c_subtask_id = clJojLog[j].cSubtaskId;
                        gsa_apit[k].c_subtask_nm = clJojLog[j].cSameFlag;
                        gsa_apit[k].c_cMprscGrantNo = clJojLog[j].cMprscGrantNo;

                        // Outside local mode, the subtask's display name and type are looked up
                        // and replace the copied cSameFlag.
                        if (!TrPublic.loginInfo.blLocal)
                            tr_expert_get_code_name("4", gsa_apit[k].c_subtask_id, clJojLog[j].cDiagFrDt, ref gsa_apit[k].c_subtask_nm, ref gsa_apit[k].c_subtask_type);

                        // Records whose subtask does not pass the date check for the diagnosis
                        // start date (a result other than 'Y') are dropped here.
                        if (tr_expert_get_date_check("4", gsa_apit[k].c_subtask_id, clJojLog[j].cDiagFrDt) == 'Y')
                        {
                            gsa_mesg.Add(new cls_gsa_mesg());
                            gsa_apit[k].c_eadj_grant_step_type = "E";
                            gsa_apit[k].c_del_yn = "N";

                            // D.B.결과반영상세. c_simsa_step [A:현행유지, B1:감증, B2:접증감증, B3:3점증감증]
                            // D.B.결과반영상세. c_simsa_step [I1:감증, I2:접증감증, I3:3점증감증]
                            if (TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "BZ", 2) != 0)
                            {
                                // Admitted amount = daily quantity × execution count × unit price,
                                // rounded up by TrFuncs.RoundUp. Example: 1.5 × 3 × 1000 = 4500.
                                // Lines without a grant number get no reduction; for the others
                                // the reduction is the starting amount minus the admitted amount.
                                gsa_apit[k].l_admt_amt = TrFuncs.RoundUp(gsa_apit[k].f_dd_mqty_exec_freq * gsa_apit[k].l_mdcn_exec_freq * gsa_apit[k].f_un_cost);
                                if (gsa_apit[k].c_cMprscGrantNo.Trim() == string.Empty)
                                {
                                    gsa_apit[k].l_rduct_adjamt = 0;
                                }
                                else
                                {
                                    gsa_apit[k].l_rduct_adjamt = (gsa_apit[k].l_amt - gsa_apit[k].l_admt_amt);
                                }

                                // A negative reduction means the recalculated amount exceeds the
                                // starting amount. Unless the step is B2, the admitted amount is
                                // capped back to the starting amount. The negative reduction
                                // itself stays for the increase handling below.
                                if (gsa_apit[k].l_rduct_adjamt < 0 && TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "B2", 2) != 0)
                                {
                                    gsa_apit[k].l_admt_amt = gsa_apit[k].l_amt;
                                }

                                if (TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "B1", 2) == 0 || TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "I1", 2) == 0)
                                {
                                    // B1/I1 records carry a fixed reduction of 1 instead of the
                                    // computed difference.
                                    gsa_apit[k].l_rduct_adjamt = 1;
                                }
                                else if (TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "B2", 2) == 0 || TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "I2", 2) == 0)
                                {
                                    // B2/I2 folds this record into the one just before it. The
                                    // previous admitted amount grows by this record's amount, the
                                    // reduction is recomputed from the shared starting amount and
                                    // stored on the previous record, the previous admitted amount
                                    // is capped, and this record ends with zero amounts. Example:
                                    // previous start 10000 and admitted 6000, plus this admitted
                                    // 3000, give previous admitted 9000 and reduction 1000. Needs
                                    // k ≥ 1.
                                    gsa_apit[k - 1].l_admt_amt = gsa_apit[k - 1].l_admt_amt + gsa_apit[k].l_admt_amt;
                                    gsa_apit[k].l_amt = gsa_apit[k - 1].l_amt;
                                    gsa_apit[k].l_rduct_adjamt = (gsa_apit[k].l_amt - gsa_apit[k - 1].l_admt_amt);

                                    gsa_apit[k - 1].l_rduct_adjamt = gsa_apit[k].l_rduct_adjamt;
                                    if (gsa_apit[k - 1].l_admt_amt > gsa_apit[k].l_amt)
                                    {
                                        gsa_apit[k - 1].l_admt_amt = gsa_apit[k - 1].l_amt;
                                    }
                                    gsa_apit[k].l_admt_amt = 0;
                                    gsa_apit[k].l_rduct_adjamt = 0;
                                }
                                else if (TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "B3", 2) == 0 || TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "I3", 2) == 0)
                                {
                                    // B3/I3 does the same against the record two places back,
                                    // without the cap. Needs k ≥ 2.
                                    gsa_apit[k - 2].l_admt_amt = gsa_apit[k - 2].l_admt_amt + gsa_apit[k].l_admt_amt;
                                    gsa_apit[k].l_admt_amt = 0;
                                    gsa_apit[k].l_amt = gsa_apit[k - 2].l_amt;
                                    gsa_apit[k].l_rduct_adjamt = (gsa_apit[k].l_amt - gsa_apit[k - 2].l_admt_amt);
                                    gsa_apit[k - 2].l_rduct_adjamt = gsa_apit[k].l_rduct_adjamt;
                                    gsa_apit[k].l_rduct_adjamt = 0;
                                }
                            }

                            // Records whose step starts with 'A' are kept only if a positive
                            // reduction remains; records with any other step are always kept.
                            if (TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "A", 1) != 0 || gsa_apit[k].l_rduct_adjamt > 0)
                            {
                                // A negative reduction is turned into an increase. This applies to
                                // a negative reduction on this record or on the earlier record
                                // that a B2/I2 or B3/I3 step folded into.
                                if (gsa_apit[k].l_rduct_adjamt < 0 || (((TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "B2", 2) == 0 || TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "I2", 2) == 0) && gsa_apit[k - 1].l_rduct_adjamt < 0) || ((TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "B3", 2) == 0 || TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "I3", 2) == 0) && gsa_apit[k - 2].l_rduct_adjamt < 0)))
                                {
                                    // i is the number of records, counting back from k, that get
                                    // the conversion. It is 1 by default and 2 for B2/I2. For
                                    // B3/I3 it is 3 when the record two back is B1/I1, 2 when the
                                    // previous record is B2/I2, and 1 otherwise.
                                    i = 1;
                                    if (TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "B2", 2) == 0 || TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "I2", 2) == 0)
                                    {
                                        i = 2;
                                    }
                                    else if (TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "B3", 2) == 0 || TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "I3", 2) == 0)
                                    {
                                        if (k > 1)
                                        {
                                            if (TrFuncs.StrNCmp(gsa_apit[k - 2].cSimsaStep, "B1", 2) == 0 || TrFuncs.StrNCmp(gsa_apit[k - 2].cSimsaStep, "I1", 2) == 0)
                                            {
                                                i = 3;
                                            }
                                            else if (TrFuncs.StrNCmp(gsa_apit[k - 1].cSimsaStep, "B2", 2) == 0 || TrFuncs.StrNCmp(gsa_apit[k - 1].cSimsaStep, "I2", 2) == 0)
                                            {
                                                i = 2;
                                            }
                                            else
                                            {
                                                i = 1;
                                            }
                                        }
                                        else if (k > 0)
                                        {
                                            if (TrFuncs.StrNCmp(gsa_apit[k - 1].cSimsaStep, "B2", 2) == 0 || TrFuncs.StrNCmp(gsa_apit[k - 1].cSimsaStep, "I2", 2) == 0)
                                            {
                                                i = 2;
                                            }
                                            else
                                            {
                                                i = 1;
                                            }
                                        }
                                        else
                                        {
                                            i = 1;
                                        }
                                    }

                                    for (m = 0; m < i; m++)
                                    {
                                        // Example: a reduction of -500 becomes an increase of 500,
                                        // and the reduction is cleared.
                                        gsa_apit[k - m].l_incr_adjamt = (-1 * gsa_apit[k - m].l_rduct_adjamt);
                                        gsa_apit[k - m].l_rduct_adjamt = 0;
                                    }
                                }

                                // A record cut to zero that did not fold into an earlier record
                                // takes its division code from the log's cOrgCode.
                                if (gsa_apit[k].l_admt_amt == 0 && TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "B2", 2) != 0 && TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "I2", 2) != 0 && TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "B3", 2) != 0 && TrFuncs.StrNCmp(gsa_apit[k].cSimsaStep, "I3", 2) != 0)
                                {
                                    gsa_apit[k].c_div_cd = clJojLog[j].cOrgCode;
                                }
                                k++;
                                // Counts every kept record in the shared load counter.
                                clsLoadFile.iRevisionGunsu += 1;
                            }
                        }
                    }
                }
            }
            dicJojung.Clear();
            if (k == 0) return 0;

            // 전산 입력
            prediction_joj_jojung Func;

            // Usage types 3 and 6 collect results in memory. Other non-local logins append to a
            // file, and local logins insert into the database.
            if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 6)
            {
                Func = new prediction_joj_jojung(chunggu_simsa_local_make);
            }
            else if (TrPublic.loginInfo.blLocal == false)
            {
                Func = new prediction_joj_jojung(asp_jojung_make);
            }
            else
            {
                Func = new prediction_joj_jojung(asp_local_make);
            }

            // Counted before writing, so the total grows even if the writer then fails.
            nSujin_JojCnt += k;
            return Func(gsa_apit, k);
        }

        /// <summary>
        /// Inserts each record into the hospital database inside one transaction. Records without a
        /// grant number go to MD_JRMSG; the others go to MD_CBMSG with the grant number as
        /// cChebangNum. The first failed statement rolls back the whole batch and returns -1;
        /// otherwise the method commits and returns 0.
        /// </summary>
        private int asp_local_make(cls_gsa_apit_collection gsa_apit, int gsi_cnt)
        {
            StringBuilder sqlstmt = new StringBuilder(600);

            dbMain.BeginTrans();

            for (int i = 0; i < gsi_cnt; i++)
            {
                // The builder is reused and emptied for each record.
                sqlstmt.Remove(0, sqlstmt.Length);
                if (gsa_apit[i].c_cMprscGrantNo.Trim() == "")
                {
                    // sHospDBName is prepended directly to the table name. cSayu receives the
                    // review step, cSimsaStep receives the step type that the caller set to 'E',
                    // and the message kind is fixed at '4'.
                    sqlstmt.Append(" INSERT INTO " + TrPublic.loginInfo.sHospDBName + "MD_JRMSG ( ");
                    sqlstmt.Append(" cChungnum	, ");
                    sqlstmt.Append(" cYkiho		, ");
                    sqlstmt.Append(" cIlyun		, ");
                    sqlstmt.Append(" nLine		, ");
                    sqlstmt.Append(" cSayu		, ");
                    sqlstmt.Append(" cSimsaStep	, ");
                    sqlstmt.Append(" cMsgGubun	, ");
                    sqlstmt.Append(" cMsgCode	) ");
                    sqlstmt.Append(" VALUES		( ");
                    sqlstmt.Append("     '" + TrFuncs.SetSqlString(strChungNum) + "', ");
                    sqlstmt.Append("     '" + TrFuncs.SetSqlString(strYkiho) + "', ");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(gsa_apit[i].cIlyun) + "', ");
                    sqlstmt.Append("  " + TrFuncs.SetSqlString(gsa_apit[i].nLine.ToString()) + " , ");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(gsa_apit[i].cSimsaStep) + "', ");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(gsa_apit[i].c_eadj_grant_step_type) + "', ");
                    sqlstmt.Append("     '4', ");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(gsa_apit[i].c_subtask_id) + "' ) ");
                }
                else
                {
                    sqlstmt.Append(" INSERT INTO " + TrPublic.loginInfo.sHospDBName + "MD_CBMSG ( ");
                    sqlstmt.Append(" cChungnum	, ");
                    sqlstmt.Append(" cYkiho		, ");
                    sqlstmt.Append(" cIlyun		, ");
                    sqlstmt.Append(" cChebangNum	, ");
                    sqlstmt.Append(" nLine		, ");
                    sqlstmt.Append(" cSayu		, ");
                    sqlstmt.Append(" cSimsaStep	, ");
                    sqlstmt.Append(" cMsgGubun   , ");
                    sqlstmt.Append(" cMsgCode	) ");
                    sqlstmt.Append(" VALUES (");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(strChungNum) + "', ");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(strYkiho) + "', ");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(gsa_apit[i].cIlyun) + "', ");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(gsa_apit[i].c_cMprscGrantNo) + "',	");
                    sqlstmt.Append("  " + TrFuncs.SetSqlString(gsa_apit[i].nLine.ToString()) + " ,	");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(gsa_apit[i].cSimsaStep) + "' , ");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(gsa_apit[i].c_eadj_grant_step_type) + "', ");
                    sqlstmt.Append("     '4', ");
                    sqlstmt.Append(" '" + TrFuncs.SetSqlString(gsa_apit[i].c_subtask_id) + "') ");
                }
                if (dbMain.CmdTrans(sqlstmt.ToString()) == -1)
                {
                    dbMain.RollbackTrans();
                    return -1;
                }
            }

            dbMain.CommitTrans();
            return 0;
        }

        private int asp_jojung_make(cls_gsa_apit_collection gsa_apit, int gsi_cnt)
        {
            int iRt = 0;
            StringBuilder buff = new StringBuilder();
            // Appends to <DTSFileName>\<strChungNum>.MSG in the system default encoding and
            // creates the file if it does not exist. The file is opened outside the try, so a
            // failure to open reaches the caller as an exception.
            StreamWriter spw = new StreamWriter(string.Format(@"{0}\{1}.MSG", DTSFileName, strChungNum), true, Encoding.Default);

            try
            {
                for (int i = 0; i < gsi_cnt; i++)
                {
                    buff.Clear();

                    // Writes one pipe-separated line per record: spec sequence, line, division
                    // code, subtask name, subtask id, kind '4', grant number, subtask type, and a
                    // length field.
                    buff.AppendFormat("{0}|", gsa_apit[i].cIlyun);
                    buff.AppendFormat("{0}|", gsa_apit[i].nLine);
                    buff.AppendFormat("{0}|", gsa_apit[i].c_div_cd);
                    buff.AppendFormat("{0}|", gsa_apit[i].c_subtask_nm);
                    buff.AppendFormat("{0}|", gsa_apit[i].c_subtask_id);
                    buff.AppendFormat("{0}|", '4');
                    buff.AppendFormat("{0}|", gsa_apit[i].c_cMprscGrantNo);
                    buff.AppendFormat("{0}|", gsa_apit[i].c_subtask_type);
                    // The last field is "13" when the grant number is blank or whitespace, and
                    // CONST_LEN_KWA_SPDC otherwise.
                    buff.AppendFormat("{0}", string.IsNullOrWhiteSpace(gsa_apit[i].c_cMprscGrantNo) ? "13" : CONST_LEN_KWA_SPDC.ToString());
                    spw.WriteLine(buff.ToString());

                }
            }

            catch
            {
                // Any write error returns 1. Lines written before the error stay in the file, and
                // the writer is closed in finally.
                iRt = 1;
            }
            finally
            {
                spw.Close();
            }

            return iRt;
        }

        /// <summary>
        /// Adds one Prediction_Output per record to clsLoadFile.outputs, filled in from the loaded
        /// detail lists. Returns 1 on any exception, and outputs already added remain; otherwise
        /// returns 0.
        /// </summary>
        private int chunggu_simsa_local_make(cls_gsa_apit_collection gsa_apit, int gsi_cnt)
        {
            clsReference.Prediction_Output tmp = default(clsReference.Prediction_Output);
            try
            {
                String sChart = string.Empty;
                String sSujin = string.Empty;
                for (int i = 0; i < gsi_cnt; i++)
                {
                    sChart = string.Empty;
                    sSujin = string.Empty;
                    // Chart and visit numbers come from the first cZMyungList entry with the same
                    // trimmed spec sequence. Both stay empty if none matches.
                    foreach (clsZMyung zmyung in clsLoadFile.cZMyungList)
                    {
                        if (zmyung.cIlyun.Trim() == gsa_apit[i].cIlyun.Trim())
                        {
                            sChart = zmyung.cChart.Trim();
                            sSujin = zmyung.cSujin.Trim();
                            break;
                        }
                    }

                    tmp.cIlyun = gsa_apit[i].cIlyun.Trim();
                    tmp.cChart = sChart;
                    tmp.cSujin = sSujin;
                    tmp.nLine = gsa_apit[i].nLine.ToString();
                    tmp.cCode = gsa_apit[i].c_div_cd;
                    tmp.cTaskid = gsa_apit[i].c_subtask_id.Trim();
                    tmp.cTasknm = gsa_apit[i].c_subtask_nm.Trim();
                    tmp.cTaskGbn = '4'.ToString();
                    // Reset on every pass so that a record with no matching detail does not keep
                    // values from the previous record.
                    tmp.cHosCode = string.Empty;
                    tmp.cdGesiil = string.Empty;

                    // Set to Y when a user setting exists for kind '4' and this subtask id.
                    tmp.cUserSet = clsLB.get_userset_exists(tmp.cTaskGbn, tmp.cTaskid) ? "Y" : "N";

                    // Usage type 3 encodes the prescription kind as "1" when there is no grant
                    // number and "2" when there is one. Other types use "3" or the trimmed grant
                    // number itself.
                    if (TrPublic.loginInfo.iUseGubun == 3)
                    {
                        tmp.cCheGubun = gsa_apit[i].c_cMprscGrantNo.Trim().Equals(string.Empty) ? "1" : "2";
                    }
                    else
                    {
                        tmp.cCheGubun = gsa_apit[i].c_cMprscGrantNo.Trim().Equals(string.Empty) ? "3" : gsa_apit[i].c_cMprscGrantNo.Trim();
                    }

                    // Without a grant number, the hospital code and change date come from the
                    // cZJinList entry with the same spec sequence and line.
                    if (string.IsNullOrWhiteSpace(gsa_apit[i].c_cMprscGrantNo.Trim()))
                    {
                        foreach (clsZJin zjin in clsLoadFile.cZJinList)
                        {
                            // Only the record's side is trimmed here; the list values are compared
                            // as stored.
                            if (gsa_apit[i].cIlyun.Trim() != zjin.cIlyun) continue;

                            if (gsa_apit[i].nLine.ToString().Trim() != zjin.nLine.ToString()) continue;

                            tmp.cHosCode = zjin.cHosCode;
                            tmp.cdGesiil = zjin.cdChangeday;
                            break;
                        }
                    }
                    else
                    {
                        // With a grant number, the match must also agree on the grant number, and
                        // the first matching cZChubangList entry supplies the hospital code.
                        foreach (clsZChubang zchubang in clsLoadFile.cZChubangList)
                        {
                            if (gsa_apit[i].cIlyun.Trim() != zchubang.cIlyun) continue;

                            if (gsa_apit[i].c_cMprscGrantNo.Trim() != zchubang.cChebangNum.Trim()) continue;

                            if (gsa_apit[i].nLine.ToString().Trim() != zchubang.nLine.ToString()) continue;

                            tmp.cHosCode = zchubang.cHosCode;
                            // The date field is cut from the grant number by TrFuncs.MidX with
                            // arguments 1 and 8, not read from a date column.
                            tmp.cdGesiil = TrFuncs.MidX(zchubang.cChebangNum, 1, 8);
                            break;
                        }
                    }
                    clsLoadFile.outputs.Add(tmp);
                }
            }

            catch
            {
                return 1;
            }

            return 0;
        }

        // 점검결과 TABLE에 전송기록
        private int tr_expert_jrmsg_insert(StringDictionary sdException)
        {
            // Builds message records from clMsgLog, filters them, counts them by step and passes
            // them to a writer chosen as in the adjustment path. Returns 0 when the log is empty
            // or nothing is kept, and otherwise the writer's result.
            int i;
            string sIlyun = string.Empty;
            long nLine = -1;
            string sMsgCd = string.Empty;
            string sMprscGrantNo = string.Empty;
            StringDictionary dicJojung = new StringDictionary();
            int rowcount;
            StringCollection rowList = new StringCollection();

            string sOutData;
            cls_gsa_mesg_collection gsa_mesg = new cls_gsa_mesg_collection();

            if (clMsgLog.Count == 0) return 0;

            rowcount = 0;
            for (i = 0; i < clMsgLog.Count; i++)
            {
                // An entry is skipped only when its subtask id is in this list and its trimmed
                // grant + spec sequence + line key is in sdException. This list also holds 140230.
                if (TrFuncs.StrNCmp(clMsgLog[i].cSubtaskId, "140108", 6) == 0 || TrFuncs.StrNCmp(clMsgLog[i].cSubtaskId, "14000702", 8) == 0 ||
                    TrFuncs.StrNCmp(clMsgLog[i].cSubtaskId, "140169", 6) == 0 || TrFuncs.StrNCmp(clMsgLog[i].cSubtaskId, "140183", 6) == 0 ||
                    TrFuncs.StrNCmp(clMsgLog[i].cSubtaskId, "140198", 6) == 0 || TrFuncs.StrNCmp(clMsgLog[i].cSubtaskId, "140230", 6) == 0 ||
                    TrFuncs.StrNCmp(clMsgLog[i].cSubtaskId, "180102", 6) == 0 || TrFuncs.StrNCmp(clMsgLog[i].cSubtaskId, "323902", 6) == 0)
                    if (sdException.ContainsKey(clMsgLog[i].cMprscGrantNo.Trim() + clMsgLog[i].cSpecSeqNo.Trim() + clMsgLog[i].cLnNo.ToString()))
                        continue;

                sOutData = "";
                TrFuncs.StrNCpy(ref sOutData, clMsgLog[i].cSpecSeqNo, 5);
                TrFuncs.StrNCat(ref sOutData, clMsgLog[i].cLnNo.ToString("0000"), 4);

                // Repeats of spec|grant|line|message code|step are kept once per call.
                if (!dicJojung.ContainsKey(clMsgLog[i].cSpecSeqNo + "|" + clMsgLog[i].cMprscGrantNo + "|" + clMsgLog[i].cLnNo + "|" + clMsgLog[i].cMsgCd + "|" + clMsgLog[i].cMsgStep))
                {
                    dicJojung.Add((clMsgLog[i].cSpecSeqNo + "|" + clMsgLog[i].cMprscGrantNo + "|" + clMsgLog[i].cLnNo + "|" + clMsgLog[i].cMsgCd + "|" + clMsgLog[i].cMsgStep), string.Empty);
                    // Positions listed in sJojungCase are left out. A null sJojungCase filters
                    // nothing.
                    if (sJojungCase == null || sJojungCase.IndexOf(sOutData) == -1)
                    {
                        // A record is added only when it differs from the last record that reached
                        // this point in spec sequence, message code, grant number or line. These
                        // markers are updated before the date check, so a record dropped there
                        // still counts as the last one.
                        if (TrFuncs.StrNCmp(clMsgLog[i].cSpecSeqNo, sIlyun, 5) != 0 || TrFuncs.StrNCmp(clMsgLog[i].cMsgCd, sMsgCd, 8) != 0 ||
                            TrFuncs.StrNCmp(clMsgLog[i].cMprscGrantNo, sMprscGrantNo, 13) != 0 || clMsgLog[i].cLnNo != nLine)
                        {
                            sIlyun = clMsgLog[i].cSpecSeqNo;
                            nLine = clMsgLog[i].cLnNo;
                            sMsgCd = clMsgLog[i].cMsgCd;
                            // Uses the same slot pattern as the adjustment path: the element is
                            // appended first and reused through rowcount if the date check drops
                            // it.
                            gsa_mesg.Add(new cls_gsa_mesg());
                            gsa_mesg[rowcount].c_spec_seq_no = clMsgLog[i].cSpecSeqNo;
                            gsa_mesg[rowcount].l_ln_no = clMsgLog[i].cLnNo;
                            gsa_mesg[rowcount].c_msg_cd = clMsgLog[i].cMsgCd;
                            gsa_mesg[rowcount].c_msg_nm = clMsgLog[i].cSameFlag;
                            gsa_mesg[rowcount].cMsgStep = clMsgLog[i].cMsgStep;
                            if (!TrPublic.loginInfo.blLocal)
                                tr_expert_get_code_name(gsa_mesg[rowcount].cMsgStep.ToString(), gsa_mesg[rowcount].c_msg_cd, clMsgLog[i].cDiagFrDt, ref gsa_mesg[rowcount].c_msg_nm, ref gsa_mesg[rowcount].c_msg_type);
                            gsa_mesg[rowcount].c_subtask_id = clMsgLog[i].cSubtaskId;
                            gsa_mesg[rowcount].c_cMprscGrantNo = clMsgLog[i].cMprscGrantNo;
                            gsa_mesg[rowcount].cDivCd = clMsgLog[i].cDivCd;
                            gsa_mesg[rowcount].f_un_cost = clMsgLog[i].f_un_cost;
                            gsa_mesg[rowcount].f_dd_mqty_exec_freq = clMsgLog[i].f_dd_mqty_exec_freq;
                            gsa_mesg[rowcount].l_mdcn_exec_freq = clMsgLog[i].l_mdcn_exec_freq;

                            // The second lookup fills the subtask name and writes c_msg_type
                            // again, so the type from this call is the one that is kept.
                            if (!TrPublic.loginInfo.blLocal)
                                tr_expert_get_code_name(gsa_mesg[rowcount].cMsgStep.ToString(), gsa_mesg[rowcount].c_subtask_id, clMsgLog[i].cDiagFrDt, ref gsa_mesg[rowcount].c_subtask_nm, ref gsa_mesg[rowcount].c_msg_type);

                            // Only messages that pass the date check are counted and written.
                            // rowList receives the first three characters of the result code, in
                            // the same order as the kept records.
                            if (tr_expert_get_date_check(clMsgLog[i].cMsgStep.ToString(), clMsgLog[i].cMsgCd, clMsgLog[i].cDiagFrDt) == 'Y')
                            {
                                string sCfrRsltCd = string.Empty;
                                TrFuncs.StrNCpy(ref sCfrRsltCd, clMsgLog[i].cCfrRsltCd, 3);
                                rowList.Add(sCfrRsltCd);

                                // The step is parsed into BRULM.cChGubun. Steps other than
                                // caution, omission and possible are written but not counted.
                                switch (ENUMConverter.StrToEnum<BRULM.cChGubun>(gsa_mesg[rowcount].cMsgStep.ToString(), true))
                                {
                                    case BRULM.cChGubun.Caution:
                                        clsLoadFile.iCautionGunsu++;
                                        break;
                                    case BRULM.cChGubun.Omission:
                                        clsLoadFile.iOmissionGunsu++;
                                        break;
                                    case BRULM.cChGubun.Possible:
                                        clsLoadFile.iPossibleGunsu++;
                                        break;
                                    default:
                                        break;
                                }

                                rowcount++;
                            }

                        }

                    }
                }
            }
            dicJojung.Clear();

            if (rowcount == 0) return 0;

            // 전산 입력
            prediction_msg_jojung Func;

            // Usage types 6 and 3 use the in-memory writer. Other non-local logins use the file
            // writer, and local logins use the database writer.
            if (TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iUseGubun == 3)
            {
                Func = new prediction_msg_jojung(chunggusimsa_jojung_msg);
            }
            else if (TrPublic.loginInfo.blLocal == false)
            {
                Func = new prediction_msg_jojung(asp_jojung_mag);
            }
            else
            {
                Func = new prediction_msg_jojung(local_jojung_mag);
            }

            return Func(gsa_mesg, rowList, rowcount);
        }
    }
}
