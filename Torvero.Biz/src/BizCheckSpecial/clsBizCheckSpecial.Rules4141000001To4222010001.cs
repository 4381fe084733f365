/*
 * Runs a set of rule checks over an array of S_TASK rows. Each check may first sort the array,
 * then walk it from index 0 and split the rows into groups by cSpecSeqNo, and in some checks also
 * by cRuleNo. Lookups are made once per group and cached in locals until the key changes, and each
 * row is then flagged through tr_expert_jrnae_jojung_insert (or noted through tr_expert_jrnae_msg)
 * under a rule number built from the MidX(…, 1, 6) prefix plus a suffix. Checks whose loop tests
 * strRuleNum stop at the first row whose cRuleNo differs from it; the while (true) checks stop
 * only at the array end or at an explicit break, and every check returns 0.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial      //특정내역점검
	{

        //특정내역 검증
        private int tr_expert_check_4141000001(S_TASK[] sPrmTaskArr)
        //■■ 마취적정성 점검
        {
            // Flags each row with suffix CONST_STR_PREC_01 unless its cSpecSeqNo group got a 'Y'
            // from tr_expert_sang_exists_check or a nonzero tr_expert_sunhaeng_exists result. The
            // array must hold at least one row: index 0 is read before any test, so an empty array
            // throws IndexOutOfRangeException.
            char cSangExists = 'N';
            double dSunhaeng = 0.0d;
            S_TASK idx;
            int nRow;
            // Starts as five blanks, so a first row whose key differs from blanks runs the lookups
            // below.
            string hb_spec_seq_no = "".PadRight(5);
            // The optional sort puts rows of the same key next to each other; the per-group
            // caching below needs that, because a key that comes back later is looked up again as
            // a new group.
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            // Row 0 is read after the optional sort, so the walk starts from whatever sits at
            // index 0 once sorting has run.
            nRow = 0; idx = sPrmTaskArr[nRow];
            do
            {
                // The group key here is cSpecSeqNo alone, so rows with another cRuleNo but the
                // same key reuse the cached results.
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    // Both lookups use the rule prefix with "0001", not the row's own suffix.
                    cSangExists = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "I", "X");
                    dSunhaeng = this.tr_expert_sunhaeng_exists(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "X", "Y");
                }
                // Both cached results must be negative: a 'Y' or any nonzero amount clears every
                // row of the group.
                if (((cSangExists != 'Y') && (dSunhaeng == 0.0d)))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                // The pre-increment moves to the next row and leaves at the array end; otherwise
                // the while test ends the walk at the first row of another rule.
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) == 0));
            return (0);
        }

        /// <summary>
        /// Same flow as the anesthesia check above, without the second lookup, but the group key is
        /// the pair of cSpecSeqNo and cRuleNo, so a change in either one refreshes cSangExists.
        /// </summary>
        private int tr_expert_check_4141010001(S_TASK[] sPrmTaskArr)
        //■■ 마취 마약류사용 점검 
        {
            char cSangExists = 'N';
            S_TASK idx;
            int nRow;
            string sRuleNo = "".PadRight(10);
            string sSpecno = "".PadRight(5);
            // This read is repeated after the optional sort, so the value taken here is replaced
            // before use.
            nRow = 0; idx = sPrmTaskArr[nRow];
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow = 0; idx = sPrmTaskArr[nRow];
            do
            {
                // sSpecno and sRuleNo start blank, so a first row whose keys differ from blanks
                // runs the lookup.
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, sSpecno, 5) != 0) || (TrFuncs.StrNCmp(idx.cRuleNo, sRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref sSpecno, idx.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, idx.cRuleNo, 10);
                    cSangExists = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "I", "X");
                }
                if ((cSangExists != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) == 0));
            return (0);
        }

        /// <summary>
        /// Flags rows whose group has no 'Y' from tr_expert_special_fetch for the "MT002" code
        /// list. The whole check is skipped for some login settings.
        /// </summary>
        private int tr_expert_check_4142000001(S_TASK[] sPrmTaskArr)
        //■■ 환자의식수준
        {
            char cBonkv = 'N';
            S_TASK idx;
            int nRow;
            string hb_spec_seq_no = "".PadRight(5);
            string hb_rule_no = "".PadRight(10);
            nRow = 0; idx = sPrmTaskArr[nRow];
            // Returns before sorting when iUseGubun is 3, 5 or 6 or iAllCheck is 1 or 2, so no row
            // is flagged and the array keeps its order.
            if (TrPublic.loginInfo.iUseGubun == 3 || TrPublic.loginInfo.iUseGubun == 5 || TrPublic.loginInfo.iUseGubun == 6 || TrPublic.loginInfo.iAllCheck == 1 || TrPublic.loginInfo.iAllCheck == 2) return 0;
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow = 0; idx = sPrmTaskArr[nRow];
            do
            {
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0) || (TrFuncs.StrNCmp(idx.cRuleNo, hb_rule_no, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref hb_rule_no, idx.cRuleNo, 10);
                    // The result is cached per key pair; the code list is passed as one
                    // pipe-separated string.
                    cBonkv = this.tr_expert_special_fetch(idx, "MT002", "V084|V085|V087|V088", false);
                }
                if ((cBonkv != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) == 0));
            return (0);
        }

        /// <summary>
        /// Uses six cached lookups per group and a running total of lMdcnExecFreq. It flags suffix
        /// CONST_STR_PREC_01 when every lookup is negative, or suffix "02" when the second check
        /// says 'Y', the first amount is positive and the running total passes 3.
        /// </summary>
        private int tr_expert_check_4142010001(S_TASK[] sPrmTaskArr)
        //■■ 프로포폴주입 간호사 마취
        {
            char cBonkv = 'N';
            char cSangExists1 = 'N';
            char cSangExists2 = 'N';
            S_TASK idx;
            int nRow;
            long lMdcnExecCnt = 0;
            double dSunhaeng1 = 0.0;
            double dSunhaeng2 = 0.0;
            double dSunhaeng3 = 0.0;
            string hb_spec_seq_no = "".PadRight(5);
            string hb_rule_no = "".PadRight(10);
            nRow = 0; idx = sPrmTaskArr[nRow];
            if (this.cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow = 0; idx = sPrmTaskArr[nRow];
            do
            {
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0) || (TrFuncs.StrNCmp(idx.cRuleNo, hb_rule_no, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref hb_rule_no, idx.cRuleNo, 10);
                    // Reset only when a new group starts, so the total counts rows seen so far in
                    // this group, not the whole group.
                    lMdcnExecCnt = 0;
                    cBonkv = this.tr_expert_special_fetch(idx, "MT002", "V015|V023|V081|V082|V083|V084|V087", false);
                    cSangExists1 = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "I", "X");
                    cSangExists2 = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0002"), "I", "X");
                    dSunhaeng1 = this.tr_expert_sunhaeng_exists(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "X", "Y");
                    dSunhaeng2 = this.tr_expert_sunhaeng_exists(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0002"), "X", "Y");
                    // The third amount only takes part in the first branch.
                    dSunhaeng3 = this.tr_expert_sunhaeng_exists(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0003"), "X", "Y");
                }
                // This total keeps running from row to row within a statement and is compared with 3 below.
                lMdcnExecCnt += idx.sItem.lMdcnExecFreq;
                // The first branch wins whenever all six results are negative; the "02" branch is
                // tested only if at least one of them is positive.
                if (((((cBonkv != 'Y') && (cSangExists1 != 'Y') && (cSangExists2 != 'Y')) && ((dSunhaeng1 == 0.0) && (dSunhaeng2 == 0.0) && (dSunhaeng3 == 0.0)))))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                else if ((cSangExists2 == 'Y') && dSunhaeng1 > 0.0 && lMdcnExecCnt > 3)
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "02"), "B", "X");
                }
                nRow++;
                if (((nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) == 0));
            return (0);
        }

        /// <summary>
        /// Flags rows under the cTaskId prefix with CONST_STR_PREC_01 when the group's check
        /// result, special fetch and amount are all negative. The walk runs to the end of the array
        /// whatever each row's cRuleNo is.
        /// </summary>
        private int tr_expert_check_4142020001(S_TASK[] sPrmTaskArr)
        //■■ 프로포폴 에토미데이트 고령환자보고
        {
            S_TASK idx;
            int nRow, nRow2;
            char cSangExists = 'N';
            char cBonkv = 'N';
            string hb_spec_seq_no = "".PadRight(5);
            double dSunhaeng = 0.0;
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; S_TASK idx2 = sPrmTaskArr[nRow2];
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; idx2 = sPrmTaskArr[nRow2];
            do
            {
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    // The rule numbers here come from sItem.cTaskId, not cRuleNo, so rows are
                    // grouped and flagged by their task id prefix.
                    cSangExists = tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + "0001"), "I", "X");
                    dSunhaeng = this.tr_expert_sunhaeng_exists(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + "0001"), "X", "Y");
                    cBonkv = this.tr_expert_special_fetch(idx, "MT002", "V083|V084|V085|V086|V087|V088", false);
                }
                // Any one positive result, a 'Y' or a nonzero amount, clears the row.
                if ((cSangExists != 'Y') && (cBonkv != 'Y') && dSunhaeng == 0.0)
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while (true);
            return (0);
        }

        /// <summary>
        /// Same as the previous check without the amount lookup: rows are flagged with
        /// CONST_STR_PREC_01 when neither the check result nor the special fetch says 'Y'.
        /// </summary>
        private int tr_expert_check_4142030001(S_TASK[] sPrmTaskArr)
        //■■ 프로포폴 마취 기록지작성 (O)
        {
            S_TASK idx;
            int nRow, nRow2;
            char cSangExists = 'N';
            char cBonkv = 'N';
            string hb_spec_seq_no = "".PadRight(5);
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; S_TASK idx2 = sPrmTaskArr[nRow2];
            if (this.cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; idx2 = sPrmTaskArr[nRow2];
            do
            {
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    cSangExists = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + "0001"), "I", "X");
                    cBonkv = this.tr_expert_special_fetch(idx, "MT002", "V083|V084|V085|V086|V087|V088", false);
                }
                // Both cached results come from the row that opened the group, so all rows of a
                // group get the same outcome.
                if ((cSangExists != 'Y') && (cBonkv != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while (true);
            return (0);
        }

        /// <summary>
        /// Chooses one of three outcomes per row: suffix "02" for an age under 18, suffix
        /// CONST_STR_PREC_01 when the check result is not 'Y', and otherwise a notice through
        /// tr_expert_jrnae_msg.
        /// </summary>
        private int tr_expert_check_4142040001(S_TASK[] sPrmTaskArr)
        //■■ 케타민 고령환자보고(O)
        {
            S_TASK idx;
            int nRow, nRow2;
            int nSbpAge = 0;
            char cSangExists = 'N';
            string hb_spec_seq_no = "".PadRight(5);
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; S_TASK idx2 = sPrmTaskArr[nRow2];
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; idx2 = sPrmTaskArr[nRow2];
            do
            {
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    cSangExists = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + "0001"), "I", "X");
                    // The age is read once per cSpecSeqNo group, from that group's first row.
                    nSbpAge = this.tr_Expert_gc_get_age(idx);
                }
                // Age wins over the check result. Example: age 17 gives "02" even with a 'Y'; age
                // 70 with 'N' gives CONST_STR_PREC_01; age 70 with 'Y' gives the notice.
                if (nSbpAge < 18)
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + "02"), "B", "X");
                }
                else if (cSangExists != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                else
                {
                    // The notice uses the cRuleNo prefix while the flags above use the cTaskId
                    // prefix.
                    this.tr_expert_jrnae_msg(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "N", '1');
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];

            }
            while (true);
            return (0);
        }

        /// <summary>
        /// Like the previous check but with two check results: under 18 gives "02", neither 'Y'
        /// gives CONST_STR_PREC_01, and only the first 'Y' gives the notice.
        /// </summary>
        private int tr_expert_check_4142060001(S_TASK[] sPrmTaskArr)
        //■■ 티올펜탈 고령환자보고(O)
        {
            S_TASK idx;
            int nRow, nRow2;
            int nSbpAge = 0;
            char cSangExists1 = 'N';
            char cSangExists2 = 'N';
            string hb_spec_seq_no = "".PadRight(5);
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; S_TASK idx2 = sPrmTaskArr[nRow2];
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; idx2 = sPrmTaskArr[nRow2];
            do
            {
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    cSangExists1 = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + "0001"), "I", "X");
                    cSangExists2 = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + "0002"), "I", "X");
                    nSbpAge = this.tr_Expert_gc_get_age(idx);
                }
                if (nSbpAge < 18)
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + "02"), "B", "X");
                }
                else if ((cSangExists1 != 'Y') && (cSangExists2 != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.sItem.cTaskId, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                else if (cSangExists1 == 'Y' && cSangExists2 != 'Y')
                {
                    this.tr_expert_jrnae_msg(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "N", '1');
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];

            }
            while (true);
            return (0);
        }

        /// <summary>
        /// Flags CONST_STR_PREC_01 when the group's check result is not 'Y', and otherwise flags
        /// "02" when tr_expert_iltu_sum returns more than 2 for the row.
        /// </summary>
        private int tr_expert_check_4212000001(S_TASK[] sPrmTaskArr)
        //■■ (사용약제) 투약량 점검
        {
            char cSangExists = 'N';
            S_TASK idx;
            int nRow, nRow2;
            string hb_spec_seq_no = "".PadRight(5);
            double dIlYakRyang = 0.0;
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; S_TASK idx2 = sPrmTaskArr[nRow2];
            // These lists are created once and passed by ref to every tr_expert_iltu_sum call in
            // this method; nothing here clears them between rows or groups.
            System.Collections.ArrayList arg_fDdMqtyExecFreq = new System.Collections.ArrayList();
            System.Collections.ArrayList arg_lMdcnExecFreq = new System.Collections.ArrayList();
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; idx2 = sPrmTaskArr[nRow2];
            do
            {
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    cSangExists = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "I", "X");
                }
                // Called on every row before the branch, even for rows whose flag does not depend
                // on it.
                dIlYakRyang = this.tr_expert_iltu_sum(idx, ref arg_fDdMqtyExecFreq, ref arg_lMdcnExecFreq, '2');
                if ((cSangExists != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                else if ((dIlYakRyang > 2))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "02"), "B", "X");
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) == 0));
            return (0);
        }

        /// <summary>
        /// Flags CONST_STR_PREC_01 when the check result is not 'Y'; otherwise flags "02" once the
        /// running product total passes 10.
        /// </summary>
        private int tr_expert_check_4214010001(S_TASK[] sPrmTaskArr)
        //■■ 수면마취, 국소마취, 척추마취 동시시행 점검 
        {
            char cSangExists = 'N';
            S_TASK idx;
            int nRow;
            string hb_spec_seq_no = "".PadRight(5);
            string hb_rule_no = "".PadRight(10);
            double dIlYakRyang = 0.0;
            nRow = 0; idx = sPrmTaskArr[nRow];
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow = 0; idx = sPrmTaskArr[nRow];
            do
            {
                // hb_spec_seq_no and hb_rule_no keep their blank start values in this method, so
                // the lookup runs again on every row whose keys differ from blanks rather than
                // once per group.
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0) || (TrFuncs.StrNCmp(idx.cRuleNo, hb_rule_no, 10) != 0))
                {
                    cSangExists = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "I", "X");
                }
                // Not reset anywhere, so the total grows across all rows the walk visits. Example:
                // rows of 2.5×2 and 3×2 give 5 then 11, so with a 'Y' only the second row gets
                // "02".
                dIlYakRyang += (idx.sItem.fDdMqtyExecFreq * idx.sItem.lMdcnExecFreq);
                if ((cSangExists != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                else if (dIlYakRyang > 10)
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "02"), "B", "X");
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) == 0));
            return (0);
        }

        /// <summary>
        /// Flags only rows whose first check result is not 'Y': suffix "02" if the second result is
        /// 'Y', else CONST_STR_PREC_01. A first 'Y' clears the row whatever the second says.
        /// </summary>
        private int tr_expert_check_4219000001(S_TASK[] sPrmTaskArr)
        //■■ 진통제사용과다
        {
            char cSangExists1 = 'N';
            char cSangExists2 = 'N';
            S_TASK idx;
            int nRow;
            string hb_spec_seq_no = "".PadRight(5);
            string hb_rule_no = "".PadRight(10);
            nRow = 0; idx = sPrmTaskArr[nRow];
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow = 0; idx = sPrmTaskArr[nRow];
            do
            {
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0) || (TrFuncs.StrNCmp(idx.cRuleNo, hb_rule_no, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref hb_rule_no, idx.cRuleNo, 10);
                    cSangExists1 = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "I", "X");
                    cSangExists2 = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0002"), "I", "X");
                }
                if ((cSangExists1 != 'Y'))
                {
                    if ((cSangExists2 == 'Y'))
                    {
                        this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "02"), "B", "X");
                    }
                    else
                    {
                        this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                    }
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) == 0));
            return (0);
        }

        /// <summary>
        /// Handles two kinds of result. Per row, it flags "02", "03" or "04" from the cached check
        /// results, the main component code, the daily quantity and the running frequency total.
        /// When a group closes, it may call tr_expert_jrnae_apit_rtn for the whole group from its
        /// first row, nRow1.
        /// </summary>
        private int tr_expert_check_4219010001(S_TASK[] sPrmTaskArr)
        //■■ 프로포폴 28일 초과시행(모든 타깃에 적용 1막/10ml 기준) / 펜타닐 3회 초과 시행
        {
            char cSangExists = 'N';
            char cSangExists2 = 'N';
            S_TASK idx;
            int nRow;
            int nPreditIO = 0;
            double dSunhaeng = 0.0;
            double dSunhaeng2 = 0.0;
            long lMdcnExecCnt = 0;
            int nRow1;
            string hb_spec_seq_no = "".PadRight(5);
            string hb_rule_no = "".PadRight(10);
            nRow = 0; idx = sPrmTaskArr[nRow];
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow = nRow1 = 0; idx = sPrmTaskArr[nRow];
            do
            {
                // The close-out below runs before the keys are replaced, so it sees the finished
                // group's values. On the first row cSangExists2 is still 'N', so nothing fires.
                if ((TrFuncs.StrNCmp(idx.cRuleNo, hb_rule_no, 10) != 0) || (TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0))
                {
                    // Example: with a 'Y' second result, dSunhaeng 5, total 20 and nPreditIO 24,
                    // 25 > 24 fires; dSunhaeng 0 never fires.
                    if (cSangExists2 == 'Y' && dSunhaeng + lMdcnExecCnt > nPreditIO && dSunhaeng > 0)
                    {
                        //■■■ Rule 변환
                        this.tr_expert_jrnae_apit_rtn(sPrmTaskArr, nRow1, hb_spec_seq_no, "ALL", "A", 0d, "42190101", "B", "X");
                    }
                    // Leaves after the close-out, so the last group of this rule is settled before
                    // the method returns.
                    if ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) != 0)) break;
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref hb_rule_no, idx.cRuleNo, 10);
                    lMdcnExecCnt = 0;
                    // Remembers where this group starts, for the group check above once the group
                    // closes.
                    nRow1 = nRow;
                    nPreditIO = this.tr_Expert_ge_inoutday(idx.sItem.cSpecSeqNo);
                    cSangExists = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "I", "Y");
                    cSangExists2 = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0002"), "I", "Y");
                    // The first amount uses "T" as its last argument, the second uses "Y"; the
                    // close-out uses the first and the "02" branch uses the second.
                    dSunhaeng = this.tr_expert_sunhaeng_exists(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "X", "T");
                    dSunhaeng2 = this.tr_expert_sunhaeng_exists(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0002"), "X", "Y");
                }
                lMdcnExecCnt += idx.sItem.lMdcnExecFreq;
                // "02" needs both check results negative and a zero second amount.
                if ((cSangExists != 'Y') && (cSangExists2 != 'Y') && dSunhaeng2 == 0.0)
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "02"), "B", "X");
                }
                else if (cSangExists2 == 'Y')
                {
                    //■■■ Rule 변환
                    if (idx.sItem.cMainCompnCd.Trim() == "105601BIJ" && idx.sItem.fDdMqtyExecFreq > 1 || idx.sItem.cMainCompnCd.Trim() == "105603BIJ" && idx.sItem.fDdMqtyExecFreq > 2)
                    {
                        this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "03"), "B", "X");
                    }
                    else if ((lMdcnExecCnt > 28))
                    {
                        this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "04"), "B", "X");
                    }
                }
                nRow++;
                // Past the last row, a default S_TASK takes the place of the current row so that
                // the loop's first rule compare starts the close-out. That way the last group still
                // gets its group check before the loop ends.
                if ((nRow >= sPrmTaskArr.Length)) idx = new S_TASK();
                else idx = sPrmTaskArr[nRow];
            }
            while (true);
            return (0);
        }

        /// <summary>
        /// Flags CONST_STR_PREC_01 when the group's check result is not 'Y'. Otherwise it flags
        /// "02" when the amount is zero, or when the amount is positive and the running frequency
        /// total passes 3.
        /// </summary>
        private int tr_expert_check_4219050001(S_TASK[] sPrmTaskArr)
        //■■ 케토롤락트로메타민 (토라돌액 30MG/1ML) 길이 28일 미만 처방
        {
            char cSangExists = 'N';
            int nPreditIO;
            double dSunhaeng = 0.0;
            S_TASK idx;
            int nRow;
            long lMdcnExecCnt = 0;
            string hb_spec_seq_no = "".PadRight(5);
            string hb_rule_no = "".PadRight(10);
            nRow = 0; idx = sPrmTaskArr[nRow];
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow = 0; idx = sPrmTaskArr[nRow];
            do
            {
                if ((TrFuncs.StrNCmp(idx.cRuleNo, hb_rule_no, 10) != 0) || (TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0))
                {
                    // Leaves at the first row of another rule. The end of the array is handled at
                    // the bottom of the loop.
                    if ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) != 0)) break;
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref hb_rule_no, idx.cRuleNo, 10);
                    lMdcnExecCnt = 0;
                    // nPreditIO is filled per group but no condition in this method reads it.
                    nPreditIO = this.tr_Expert_ge_inoutday(idx.sItem.cSpecSeqNo);
                    cSangExists = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "I", "Y");
                    dSunhaeng = this.tr_expert_sunhaeng_exists(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "X", "T");
                }
                lMdcnExecCnt += idx.sItem.lMdcnExecFreq;
                if ((cSangExists != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                else if (dSunhaeng == 0 || (dSunhaeng > 0 && lMdcnExecCnt > 3))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "02"), "B", "X");
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while (true);
            return (0);
        }

        /// <summary>
        /// Flags CONST_STR_PREC_01 when the group's check result is not 'Y', and otherwise flags
        /// "02" on each row where the running frequency total has passed 3.
        /// </summary>
        private int tr_expert_check_4219060001(S_TASK[] sPrmTaskArr)
        //■■ 케타민 3일 주입시간초과
        {
            char cSangExists = 'N';
            S_TASK idx;
            int nRow;
            long lMdcnExecCnt = 0;
            string hb_spec_seq_no = "".PadRight(5);
            string hb_rule_no = "".PadRight(10);
            nRow = 0; idx = sPrmTaskArr[nRow];
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow = 0; idx = sPrmTaskArr[nRow];
            do
            {
                if ((TrFuncs.StrNCmp(idx.cRuleNo, hb_rule_no, 10) != 0) || (TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0))
                {
                    // Stops at the first row of another rule; the array end is handled at the
                    // bottom of the loop.
                    if ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) != 0)) break;
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref hb_rule_no, idx.cRuleNo, 10);
                    lMdcnExecCnt = 0;
                    cSangExists = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "I", "Y");
                }
                lMdcnExecCnt += idx.sItem.lMdcnExecFreq;
                if ((cSangExists != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                else if (lMdcnExecCnt > 3)
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "02"), "B", "X");
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while (true);
            return (0);
        }

        /// <summary>
        /// Flags rows by daily quantity against a limit chosen by the two characters RMidX takes
        /// from the trimmed rule number. Rows that pass get flag "04" if the daily sum is over 7,
        /// or a notice if the group's amount is positive.
        /// </summary>
        private int tr_expert_check_4221000001(S_TASK[] sPrmTaskArr)
        //■■ 약제 과량처방
        {
            S_TASK idx;
            int nRow;
            string hb_spec_seq_no = "".PadRight(5);
            string sRuleNo;
            double dSunhaeng = 0.0;
            bool bPass = false;
            nRow = 0; idx = sPrmTaskArr[nRow];
            System.Collections.ArrayList arg_fDdMqtyExecFreq = new System.Collections.ArrayList();
            System.Collections.ArrayList arg_lMdcnExecFreq = new System.Collections.ArrayList();
            // Built from row 0 before the optional sort and used for every notice, whatever row is
            // being noticed.
            sRuleNo = TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow = 0; idx = sPrmTaskArr[nRow];
            do
            {
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    bPass = false;
                    dSunhaeng = this.tr_expert_sunhaeng_exists(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "0001"), "X", "Y");
                }
                // Each case has its own limit and flag suffix: "01" above 3 gives "02", "02" above
                // 12 gives "01", "03" above 1 gives "03". Any other value sets nothing.
                switch (TrFuncs.RMidX(idx.cRuleNo.Trim(), 1, 2))
                {
                    case "01":
                        if ((idx.sItem.fDdMqtyExecFreq > 3))
                        {
                            // Once set, bPass stays set until the next statement, so no later row
                            // of this statement gets flag 04 or the notice.
                            bPass = true;
                            //■■■ Rule 변환
                            this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "02"), "B", "X");
                        }
                        break;
                    case "02":
                        if ((idx.sItem.fDdMqtyExecFreq > 12))
                        {
                            bPass = true;
                            //■■■ Rule 변환
                            this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "01"), "B", "X");
                        }
                        break;
                    case "03":
                        if ((idx.sItem.fDdMqtyExecFreq > 1))
                        {
                            bPass = true;
                            //■■■ Rule 변환
                            this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "03"), "B", "X");
                        }
                        break;
                }
                // The sum is the left operand, so tr_expert_iltu_sum runs on every row, even when
                // bPass is already set. Example: sum 8 with bPass false gives "04"; sum 7 falls to
                // the notice test.
                if ((this.tr_expert_iltu_sum(idx, ref arg_fDdMqtyExecFreq, ref arg_lMdcnExecFreq, '2') > 7) && (!bPass))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "04"), "B", "X");
                }
                else if ((dSunhaeng > 0) && (!bPass))
                {
                    this.tr_expert_jrnae_msg(idx, sRuleNo, "N", '1');
                }
                if (((++nRow) >= sPrmTaskArr.Length)) break;
                idx = sPrmTaskArr[nRow];
            }
            while ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) == 0));
            return (0);
        }

        /// <summary>
        /// Flags CONST_STR_PREC_01 for rows whose group has neither a 'Y' check result nor a
        /// nonzero count from tr_expert_susul_exists.
        /// </summary>
        private int tr_expert_check_4222010001(S_TASK[] sPrmTaskArr)
        //■■ 국소마취제 협심증 환자
        {
            char cSangExists = 'N';
            S_TASK idx;
            int nRow, nRow2;
            long lBonkv = 0;
            string hb_spec_seq_no = "".PadRight(5);
            string hb_rule_no = "".PadRight(10);
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; S_TASK idx2 = sPrmTaskArr[nRow2];
            if (cIsSort == 'Y') this.tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            nRow2 = nRow = 0; idx = sPrmTaskArr[nRow]; idx2 = sPrmTaskArr[nRow2];
            do
            {
                if ((TrFuncs.StrNCmp(idx.sItem.cSpecSeqNo, hb_spec_seq_no, 5) != 0) || (TrFuncs.StrNCmp(idx.cRuleNo, hb_rule_no, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref hb_spec_seq_no, idx.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref hb_rule_no, idx.cRuleNo, 10);
                    // Given the key just copied, so the count belongs to the new group; an empty
                    // string is passed as the second argument.
                    lBonkv = this.tr_expert_susul_exists(hb_spec_seq_no, "");
                    // The sub-rule is picked by the row's own suffix: if RMidX yields "03", the
                    // check uses the prefix plus "0003".
                    cSangExists = this.tr_expert_sang_exists_check(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(idx.cRuleNo.Trim(), 1, 2)), "I", "X");
                }
                // Both conditions must hold: a count of 1 or more clears the whole group even with
                // no 'Y'.
                if ((cSangExists != 'Y') && (lBonkv == 0))
                {
                    this.tr_expert_jrnae_jojung_insert(idx, (TrFuncs.MidX(idx.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                if ((++nRow) >= sPrmTaskArr.Length) break;
                idx = sPrmTaskArr[nRow];
            }
            while ((TrFuncs.StrNCmp(idx.cRuleNo, this.strRuleNum, 10) == 0));
            return (0);
        }

    }
}
