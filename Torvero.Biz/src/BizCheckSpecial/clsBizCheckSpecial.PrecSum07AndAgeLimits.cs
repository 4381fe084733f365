/*
 * Computes values for rule checks from prescription records and patient visit records held in
 * class fields, which must be filled before any of these methods is called.
 * tr_expert_sunhaeng_exists_07 picks the records whose rule number matches, first from aprec and
 * then from a slice of prec. It groups them by a 5-character cDivCd code, keeps a running total
 * per code and returns the largest total. The two age methods choose a date from s_Mynae, take the
 * patient's age at that date and compare it with a limit. The last method tests a pair of codes
 * against a fixed list.
 */
using System.Windows.Forms;		//MessageBox.Show
using System.IO;		//File
using System.Diagnostics;       // Trace

using BizLoadBase;
using BizMasterObject;

using System.Threading;     // for Thread

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        // 검사 조건 종류 2_3 20110622
        // 점검기준 1,2,3 비교조건 A - 합, T - 투약일수합, D - MAX[일수X내역수]
        // comp : "A" - 합 , "T" - 투약일수합, "D" - MAX[일수X내역수]
        private double tr_expert_sunhaeng_exists_07(S_TASK sPrmTask, string prec_id, string gubn, string comp)
        {
            // base_i holds one slot per distinct cDivCd code with its running total; base_cnt
            // counts the slots in use, and new slots are always appended at index base_cnt.
            base_item[] base_i = new base_item[CONST_LEN_HWAKIN];
            int i = 0, j = 0;
            double cc = 0;
            int base_cnt = 0;
            int k_start = 0;
            int k_end = 0;
            char sEffect_div_cd;
            string cSpecSeqNo = "";
            string sRuleGubn = "";
            int nRuleGubn = 0;

            base_cnt = 0;
            i = 0;
            k_start = 0;
            k_end = 0;

            // The first two characters of prec_id pick the group of prec to scan. The groups lie
            // one after another, and cntSunhaeng[n] holds the size of group n. For example,
            // prec_id starting "03" gives k_start = cntSunhaeng[1] + cntSunhaeng[2] and k_end =
            // k_start + cntSunhaeng[3].
            TrFuncs.StrNCpy(ref sRuleGubn, prec_id, 2);
            nRuleGubn = TrFuncs.StrToInt(sRuleGubn);
            if (nRuleGubn != 99)
            {
                for (i = 1; i < nRuleGubn; i++)
                {
                    k_start += cntSunhaeng[i];
                }
                k_end = k_start + cntSunhaeng[nRuleGubn];
            }
            else
            {
                // Group 99 instead covers everything from cntSunhaeng[0] up to nTask_SunhaengACnt.
                k_end = nTask_SunhaengACnt;
                k_start = cntSunhaeng[0];
            }

            // gubn '1' or '2' is matched against each record's clause class in the else branch.
            // 'A' takes every record with the rule number. 'X' takes only records whose first five
            // cSpecSeqNo characters equal the task's. Any other gubn adds nothing, so the result
            // is 0.
            if (gubn[0] != '1' && gubn[0] != '2')
            {
                TrFuncs.StrNCpy(ref cSpecSeqNo, sPrmTask.sItem.cSpecSeqNo, 5);
                for (i = 0; i < nTask_SunhaengRCnt; i++)
                {
                    // aprec is scanned over its first nTask_SunhaengRCnt entries, with 10
                    // characters of the rule number compared.
                    if (TrFuncs.StrNCmp(prec_id, aprec[i].cRuleNo, 10) == 0)                // 점검코드 일치하는 것 검색
                    {
                        if (gubn[0] == 'A' || (gubn[0] == 'X' && TrFuncs.StrNCmp(cSpecSeqNo, aprec[i].sItem.cSpecSeqNo, 5) == 0))
                        {
                            // cc is the product of the two frequency fields, e.g. 2.0 and 3 give
                            // 6. A record counts if cDivTypeCd starts with '3', '4' or 'C', or if
                            // the product is positive, so zero-product records of other types are
                            // skipped.
                            cc = aprec[i].sItem.fDdMqtyExecFreq * aprec[i].sItem.lMdcnExecFreq;
                            if (aprec[i].sItem.cDivTypeCd[0] == '3' || aprec[i].sItem.cDivTypeCd[0] == '4' || aprec[i].sItem.cDivTypeCd[0] == 'C' || cc > 0)
                            {
                                // Looks for an existing slot with the same 5-character cDivCd. On
                                // a match the break leaves j at that slot. If the last slot is
                                // passed with no match, j becomes -1. With base_cnt 0 the loop
                                // never runs and j stays 0, which the check below handles through
                                // base_cnt == 0.
                                for (j = 0; j < base_cnt; j++) //질병구분검색
                                {
                                    if (TrFuncs.StrNCmp(base_i[j].code, aprec[i].sItem.cDivCd, 5) == 0) //같은거
                                        break;
                                    if (j == base_cnt - 1) //없으면
                                    {
                                        j = -1;
                                        break;
                                    }
                                }//for            
                                // A new code gets the next free slot; its total starts from
                                // whatever the slot already held.
                                if (base_cnt == 0 || j == -1)
                                {
                                    j = base_cnt;
                                    base_cnt++;
                                    TrFuncs.StrNCpy(ref base_i[j].code, aprec[i].sItem.cDivCd, 5);
                                }//if

                                // comp picks what is added: 'A' the product, 'T' lMdcnExecFreq
                                // alone, 'D' fDdMqtyExecFreq alone. Any other letter still creates
                                // the slot but adds nothing.
                                switch (comp[0])
                                {
                                    case 'A':
                                        base_i[j].total += cc;
                                        break;
                                    case 'T':
                                        base_i[j].total += aprec[i].sItem.lMdcnExecFreq;
                                        break;
                                    case 'D':
                                        base_i[j].total += aprec[i].sItem.fDdMqtyExecFreq;
                                        break;
                                }
                            }
                        }
                    }
                }//for
                // The second pass adds prec records from the group slice into the same slots, so
                // each code's total combines both sources.
                for (i = k_start; i < k_end; i++)                      // 전체 처방건수
                {
                    if (TrFuncs.StrNCmp(prec_id, prec[i].cRuleNo, 10) == 0)                // 점검코드 일치하는 것 검색
                    {
                        if (gubn[0] == 'A' || (gubn[0] == 'X' && TrFuncs.StrNCmp(cSpecSeqNo, prec[i].sItem.cSpecSeqNo, 5) == 0))
                        {
                            cc = prec[i].sItem.fDdMqtyExecFreq * prec[i].sItem.lMdcnExecFreq;
                            if (prec[i].sItem.cDivTypeCd[0] == '3' || prec[i].sItem.cDivTypeCd[0] == '4' || prec[i].sItem.cDivTypeCd[0] == 'C' || cc > 0)
                            {
                                for (j = 0; j < base_cnt; j++) //질병구분검색
                                {
                                    if (TrFuncs.StrNCmp(base_i[j].code, prec[i].sItem.cDivCd, 5) == 0) //같은거
                                        break;
                                    if (j == base_cnt - 1) //없으면
                                    {
                                        j = -1;
                                        break;
                                    }
                                }//for            
                                if (base_cnt == 0 || j == -1)
                                {
                                    j = base_cnt;
                                    base_cnt++;
                                    TrFuncs.StrNCpy(ref base_i[j].code, prec[i].sItem.cDivCd, 5);
                                }//if

                                switch (comp[0])
                                {
                                    case 'A':
                                        base_i[j].total += cc;
                                        break;
                                    case 'T':
                                        base_i[j].total += prec[i].sItem.lMdcnExecFreq;
                                        break;
                                    case 'D':
                                        base_i[j].total += prec[i].sItem.fDdMqtyExecFreq;
                                        break;
                                }
                            }
                        }
                    }
                }//for
            }
            else
            {
                for (i = 0; i < nTask_SunhaengRCnt; i++)
                {
                    // The clause class of the record's cSpecSeqNo must equal gubn[0] as well as
                    // the rule number matching.
                    sEffect_div_cd = tr_Expert_ge_clause_cls(aprec[i].sItem.cSpecSeqNo);

                    if (sEffect_div_cd == gubn[0] && TrFuncs.StrNCmp(prec_id, aprec[i].cRuleNo, 10) == 0)
                    {
                        cc = aprec[i].sItem.fDdMqtyExecFreq * aprec[i].sItem.lMdcnExecFreq;
                        if (aprec[i].sItem.cDivTypeCd[0] == '3' || aprec[i].sItem.cDivTypeCd[0] == '4' || aprec[i].sItem.cDivTypeCd[0] == 'C' || cc > 0)
                        {
                            for (j = 0; j < base_cnt; j++) //질병구분검색
                            {
                                if (TrFuncs.StrNCmp(base_i[j].code, aprec[i].sItem.cDivCd, 5) == 0) //같은거
                                    break;
                                if (j == base_cnt - 1) //없으면
                                {
                                    j = -1;
                                    break;
                                }
                            }//for            
                            if (base_cnt == 0 || j == -1)
                            {
                                j = base_cnt;
                                base_cnt++;
                                TrFuncs.StrNCpy(ref base_i[j].code, aprec[i].sItem.cDivCd, 5);
                            }//if

                            switch (comp[0])
                            {
                                case 'A':
                                    base_i[j].total += cc;
                                    break;
                                case 'T':
                                    base_i[j].total += aprec[i].sItem.lMdcnExecFreq;
                                    break;
                                case 'D':
                                    base_i[j].total += aprec[i].sItem.fDdMqtyExecFreq;
                                    break;
                            }
                        }
                    }
                }//for
                // This pass uses the same k_start..k_end slice as the branch above.
                for (i = k_start; i < k_end; i++)                      // 전체 처방건수
                {
                    // Stops as soon as a record's rule number sorts after prec_id. This works only
                    // if the slice is ordered by cRuleNo; otherwise later matching records would
                    // be missed. The 'A'/'X' branch scans the whole slice instead.
                    if (TrFuncs.StrNCmp(prec[i].cRuleNo, prec_id, 10) > 0)
                        break;
                    sEffect_div_cd = tr_Expert_ge_clause_cls(prec[i].sItem.cSpecSeqNo);

                    if (sEffect_div_cd == gubn[0] && TrFuncs.StrNCmp(prec_id, prec[i].cRuleNo, 10) == 0)
                    {
                        cc = prec[i].sItem.fDdMqtyExecFreq * prec[i].sItem.lMdcnExecFreq;
                        if (prec[i].sItem.cDivTypeCd[0] == '3' || prec[i].sItem.cDivTypeCd[0] == '4' || prec[i].sItem.cDivTypeCd[0] == 'C' || cc > 0)
                        {
                            // Same slot search as above: j ends at the matching slot, or -1 when
                            // the last slot was checked without a match.
                            for (j = 0; j < base_cnt; j++)
                            {
                                if (TrFuncs.StrNCmp(base_i[j].code, prec[i].sItem.cDivCd, 5) == 0) //같은거
                                    break;
                                if (j == base_cnt - 1) //없으면
                                {
                                    j = -1;
                                    break;
                                }
                            }
                            if (base_cnt == 0 || j == -1)
                            {
                                j = base_cnt;
                                base_cnt++;
                                TrFuncs.StrNCpy(ref base_i[j].code, prec[i].sItem.cDivCd, 5);
                            }
                            switch (comp[0])
                            {
                                case 'A':
                                    base_i[j].total += cc;
                                    break;
                                case 'T':
                                    base_i[j].total += prec[i].sItem.lMdcnExecFreq;
                                    break;
                                case 'D':
                                    base_i[j].total += prec[i].sItem.fDdMqtyExecFreq;
                                    break;
                            }
                        }
                    }
                }//for
            }

            // The result is the largest single per-code total, not their sum. For example, totals
            // of 6 and 9 return 9. It is 0 when nothing matched, and also when every total is
            // negative, since cc starts at 0.
            cc = 0;
            for (i = 0; i < base_cnt; i++)
            {
                if (cc < base_i[i].total)
                {
                    cc = base_i[i].total;
                }
            }

            return cc;
        }

        /// <summary>
        /// Returns 0 when the patient is younger than comp_age at the chosen end date, or when the
        /// guardian check answers 'Y'; otherwise it returns -1. seq_cnt 1 uses the end date of the
        /// visit matching the task's cSpecSeqNo. seq_cnt 9 uses the earliest end date over all
        /// visits. Any other value uses the earliest end date among visits whose clause class
        /// equals the task's.
        /// </summary>
        private int tr_expert_get_end_age(S_TASK sPrmTask, int seq_cnt, int comp_age)
        {
            int i = 0, age = 0;
            char kubnbyul = 'A';
            string syear = "";

            // Stops at the first visit whose 5-character cSpecSeqNo matches; if none matches,
            // syear stays empty.
            if (seq_cnt == 1)
            {
                for (i = 0; i < nSujinCnt; i++)
                {
                    if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                    {
                        // The character at index 6 of cPatJuminNo decides whether the guardian
                        // check runs. Values '0' to '4' and '9' skip it; any other value runs it,
                        // and an answer of 'Y' ends the method with 0 before any age is computed.
                        switch (s_Mynae[i].cPatJuminNo[6])
                        {
                            case '0':
                            case '1':
                            case '2':
                            case '3':
                            case '4':
                            case '9':
                                break;
                            default:
                                if (tr_Expert_ge_boho_check(s_Mynae[i].cSpecSeqNo) == 'Y') return 0;	// 보호자 조회(20100217)
                                break;
                        }
                        TrFuncs.StrNCpy(ref syear, s_Mynae[i].cDiagToDt, 8);
                        break;
                    }
                }
            }
            else
            {
                // With seq_cnt 9 kubnbyul stays 'A' but is not used, because the filter below
                // accepts every visit.
                if (seq_cnt != 9)
                {
                    kubnbyul = tr_Expert_ge_clause_cls(sPrmTask.sItem.cSpecSeqNo);
                }

                // "99999999" sorts above any real 8-digit date, so the first accepted visit always
                // replaces it. If no visit is accepted, it is passed on to the age calculation as
                // is.
                syear = "99999999";
                for (i = 0; i < nSujinCnt; i++)
                {
                    if (seq_cnt == 9 || s_Mynae[i].cAppSmlClauseCls[0] == kubnbyul)
                    {
                        switch (s_Mynae[i].cPatJuminNo[6])
                        {
                            case '0':
                            case '1':
                            case '2':
                            case '3':
                            case '4':
                            case '9':
                                break;
                            default:
                                if (tr_Expert_ge_boho_check(s_Mynae[i].cSpecSeqNo) == 'Y') return 0;	// 보호자 조회(20100217)
                                break;
                        }
                        // The lowest date wins, so the earliest end date among the accepted visits
                        // is kept.
                        if (TrFuncs.StrNCmp(s_Mynae[i].cDiagToDt, syear, 8) < 0)
                        {
                            TrFuncs.StrNCpy(ref syear, s_Mynae[i].cDiagToDt, 8);
                        }
                    }
                }
            }
            // The age always uses the first visit's cPatJuminNo, whichever visit supplied the
            // date.
            age = tr_Expert_gc_get_age(syear, s_Mynae[0].cPatJuminNo);
            // Example: with comp_age 6, an age of 5 returns 0 and an age of 6 returns -1, so
            // reaching the limit counts as at or above it.
            if (age < comp_age)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Works like tr_expert_get_end_age but uses cDiagFrDt, the start dates. seq_cnt 1 takes
        /// the matching visit's start date; otherwise the earliest start date among the accepted
        /// visits is used. It returns 0 below comp_age or on a guardian 'Y', and -1 otherwise.
        /// </summary>
        private int tr_expert_get_first_age(S_TASK sPrmTask, int seq_cnt, int comp_age)
        {
            int i, age;
            char kubnbyul = 'A';
            string syear = "";

            // Only the first visit whose 5-character cSpecSeqNo matches the task is used; with no
            // match syear stays empty.
            if (seq_cnt == 1)
            {
                for (i = 0; i < nSujinCnt; i++)
                {
                    if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                    {
                        // As in the end-age check, the guardian lookup runs only when the
                        // character at index 6 is outside '0' to '4' and '9'.
                        switch (s_Mynae[i].cPatJuminNo[6])
                        {
                            case '0':
                            case '1':
                            case '2':
                            case '3':
                            case '4':
                            case '9':
                                break;
                            default:
                                if (tr_Expert_ge_boho_check(s_Mynae[i].cSpecSeqNo) == 'Y') return 0;	// 보호자 조회(20100217)
                                break;
                        }
                        TrFuncs.StrNCpy(ref syear, s_Mynae[i].cDiagFrDt, 8);
                        break;
                    }
                }
            }
            else
            {
                // Apart from seq_cnt 9, visits are filtered by the task's clause class.
                if (seq_cnt != 9)
                {
                    kubnbyul = tr_Expert_ge_clause_cls(sPrmTask.sItem.cSpecSeqNo);
                }

                // The high sentinel lets the first accepted start date replace it.
                syear = "99999999";
                for (i = 0; i < nSujinCnt; i++)
                {
                    if (seq_cnt == 9 || s_Mynae[i].cAppSmlClauseCls[0] == kubnbyul)
                    {
                        switch (s_Mynae[i].cPatJuminNo[6])
                        {
                            case '0':
                            case '1':
                            case '2':
                            case '3':
                            case '4':
                            case '9':
                                break;
                            default:
                                if (tr_Expert_ge_boho_check(s_Mynae[i].cSpecSeqNo) == 'Y') return 0;	// 보호자 조회(20100217)
                                break;
                        }
                        // The lowest start date wins, so syear ends as the earliest start date
                        // among the accepted visits.
                        if (TrFuncs.StrNCmp(s_Mynae[i].cDiagFrDt, syear, 8) < 0)
                        {
                            TrFuncs.StrNCpy(ref syear, s_Mynae[i].cDiagFrDt, 8);
                        }
                    }
                }
            }
            // The patient number again comes from the first visit, whatever visit gave the date.
            age = tr_Expert_gc_get_age(syear, s_Mynae[0].cPatJuminNo);
            // Ages below comp_age return 0; ages at or above it return -1.
            if (age < comp_age)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Returns true only for a pair listed together: sEffectBunru picks a group and sEffectCode
        /// must be one of that group's codes. Both are compared by exact string equality, so case
        /// or padding differences, a code listed under another group, or a null gives false.
        /// </summary>
        private bool tr_expert_Another_Anodynia(string sEffectBunru, string sEffectCode)
        {
            // Group "114" holds most of the codes; the other seven groups list one to three codes
            // each.
            if ((sEffectBunru == "114" && (sEffectCode == "101302CSP" || sEffectCode == "101303ATB" || sEffectCode == "101304AEL" || sEffectCode == "101305ACH" || sEffectCode == "101305ATB" || sEffectCode == "101306ATB" || sEffectCode == "101308BIJ" || sEffectCode == "101401ATB" || sEffectCode == "101402ATR" || sEffectCode == "101403ASS" || sEffectCode == "101404ATB" || sEffectCode == "101405ATR" || sEffectCode == "101406ATB" || sEffectCode == "101408ATB" || sEffectCode == "116102ATB" || sEffectCode == "200001BIJ" || sEffectCode == "219401BIJ" || sEffectCode == "231201BIJ" || sEffectCode == "242301ACR" || sEffectCode == "242301ATR" || sEffectCode == "242301BIJ" || sEffectCode == "242301CSP" || sEffectCode == "242302ATR" || sEffectCode == "242302BIJ" || sEffectCode == "242303BIJ" || sEffectCode == "242304ATR" || sEffectCode == "242305ACH" || sEffectCode == "242305ATB" || sEffectCode == "242306ATR" || sEffectCode == "242307ATR" || sEffectCode == "251700ATB" || sEffectCode == "252000ATB" || sEffectCode == "252300ATB" || sEffectCode == "252400ACH" || sEffectCode == "252600ATB" || sEffectCode == "253100ATB" || sEffectCode == "253500ATB" || sEffectCode == "254100ATB" || sEffectCode == "255500ATB" || sEffectCode == "330800CSP" || sEffectCode == "377900ATB" || sEffectCode == "378000ATB" || sEffectCode == "378100ATB" || sEffectCode == "383800ATB" || sEffectCode == "384300APD" || sEffectCode == "384500APD" || sEffectCode == "384900ATB" || sEffectCode == "394500ATB" || sEffectCode == "394700ATB" || sEffectCode == "415501ATB" || sEffectCode == "415601ATB" || sEffectCode == "430600ATB" || sEffectCode == "440900ASY" || sEffectCode == "441500AGN" || sEffectCode == "441500ATB" || sEffectCode == "456600ASY" || sEffectCode == "478100ATB" || sEffectCode == "480600ATB"))
                || (sEffectBunru == "129" && (sEffectCode == "380601BIJ"))
                || (sEffectBunru == "431" && (sEffectCode == "369201BIJ"))
                || (sEffectBunru == "811" && (sEffectCode == "313400ACH"))
                || (sEffectBunru == "112" && (sEffectCode == "256800ATB" || sEffectCode == "256900ATB"))
                || (sEffectBunru == "259" && (sEffectCode == "412201ATB" || sEffectCode == "412202ATB"))
                || (sEffectBunru == "264" && (sEffectCode == "172808CCM" || sEffectCode == "183806CPO"))
                || (sEffectBunru == "821" && (sEffectCode == "232501BIJ" || sEffectCode == "232502BIJ" || sEffectCode == "232503BIJ")))
            {
                return true;
            }
            return false;
        }
    }
}
