/*
 * Checks each claimed line (a clsZJin row within a clsZChung claim) against filing data and master
 * unit prices. Results are written as messages through WriteError, and adjustment lines are
 * counted in the caller's ref counter. The check methods return 1 to go on and pass a -1 from any
 * lookup straight back. The tr_auto_select_* methods fill single-code caches in class fields
 * (st_BSuga, st_BYaka, st_BJaer, the dt_*_stack tables and others) that the checks then scan. A
 * scan only finds rows if the matching select ran for that code first. Class flags such as bJabo,
 * IsSanjae, IsHanbang, str_Rule_F, sMaxCost and strJS008 decide which rules apply.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using BizLoadBase;
using Torvero.BizSamLoad;

using BizMasterObject;

namespace Torvero.BizCheckLayout
{

    public partial class clsBizCheckLayout
    {
        /// <summary>
        /// Decides whether a line's code lacks the filing data its category needs. If it does, the
        /// method bumps the adjustment counter, writes a missing-filing message and sets cp_skip_yn
        /// to 'Y' for the caller. cheUnit starts at 'Y' here and only the per-category lookups can
        /// turn it to 'N'. A category with no branch, or a lookup that leaves cheUnit alone, yields
        /// no message. cZJin.cGubun must be non-empty, since its first character is read without a
        /// guard.
        /// </summary>
        int tr_auto_check_yoyang_table(
            BizLoadBase.clsLoadBase clsPBT,
            ref int ip_ln_no_pr_adjst_no,
            ref clsZJin cZJin,
            clsZChung cZChung,
            string cd_adpt_dt,
            ref char cp_skip_yn)
        {
            char cheUnit = ' ';
            string sayak_gubun = " ";

            // Reset first, so every return path, including the early exit just below, reports 'N'
            // unless a message branch sets it.
            cp_skip_yn = 'N';

            // Any non-empty strJS008 ends the check with success and no message.
            if (strJS008 != "") return 1;
            cheUnit = 'Y';

            // Category '3' is only looked up when all of these hold: the adoption date is on or
            // after the first cutoff; the third character of cSamkiho is 1, 2 or 4, or 7 followed
            // by 5; and the date is before the second cutoff or out_cls is not "99". Dates are
            // eight-digit yyyyMMdd strings, so string order matches date order.
            if (cZJin.cGubun[0] == '3')
            {
                if (cd_adpt_dt.CompareTo("20000201") >= 0
                    && (cZChung.cSamkiho[2] == '1' || cZChung.cSamkiho[2] == '2' || cZChung.cSamkiho[2] == '4'
                    || (cZChung.cSamkiho[2] == '7' && cZChung.cSamkiho[3] == '5')) && (cd_adpt_dt.CompareTo("20000701") < 0
                    || cZJin.out_cls.Trim().CompareTo("99") != 0)
                    )
                {
                    if (tr_auto_check_tbjrc40(clsPBT, strYkiho, cZJin.cCode.Trim(), cd_adpt_dt, ref cheUnit) == -1)
                    {
                        return -1;
                    }
                }
            }
            else if (cZJin.cGubun[0] == '4')
            {
                // Category '4' routes on the code's first letter: D through G go to the tbjbe10
                // check and H through M to tbjbh10. Any other letter keeps cheUnit at 'Y'.
                switch (cZJin.cCode[0])
                {
                    case 'D':
                    case 'E':
                    case 'F':
                    case 'G':
                        if (tr_auto_check_tbjbe10(clsPBT, strYkiho, cZJin.cCode.Trim(), cd_adpt_dt, ref cheUnit) == -1)
                        {
                            return -1;
                        }
                        break;
                    case 'H':
                    case 'I':
                    case 'J':
                    case 'K':
                    case 'L':
                    case 'M':
                        if (tr_auto_check_tbjbh10(clsPBT, strYkiho, cZJin.cCode.Trim(), cd_adpt_dt, ref cheUnit) == -1)
                        {
                            return -1;
                        }
                        break;
                }
            }
            else if (cZJin.cGubun[0] == '8')
            {
                // Category '8' fetches the pay type first, and several pay types end the check
                // with no message. These are "2"; "6" or "7" where the third cSamkiho character is
                // 3 or 5, or 9 not followed by 2; and "5" before the cutoff date.
                if (tr_auto_get_pay_type_tbjbf30(clsPBT, cZJin.cCode.Trim(), cd_adpt_dt, ref sayak_gubun) == -1)
                {
                    return -1;
                }

                if (sayak_gubun == "2")
                {
                    return 1;
                }
                else if (sayak_gubun == "6" || sayak_gubun == "7")
                {
                    if (cZChung.cSamkiho[2] == '3' || cZChung.cSamkiho[2] == '5' || (cZChung.cSamkiho[2] == '9' && cZChung.cSamkiho[3] != '2'))
                    {
                        return 1;
                    }
                }

                if (cd_adpt_dt.CompareTo("20010501") < 0 && sayak_gubun == "5")
                {
                    return 1;
                }

                if (tr_auto_check_tbjbf10(clsPBT, strYkiho, cZJin.cCode.Trim(), cd_adpt_dt, ref cheUnit) == -1)
                {
                    return -1;
                }
            }
            else if (bJabo && cZJin.cGubun[0] == '1')
            {
                // Under bJabo, category '1' reads its pay type from tbjbd30 when cJinGu is "9" and
                // from tbjbd10 otherwise. Only pay type "2" goes on to the tbjbd10_C filing check.
                if (cZChung.cJinGu == "9")
                {
                    if (tr_auto_get_pay_type_tbjbd30(clsPBT, cZJin.cCode.Trim(), cd_adpt_dt, ref sayak_gubun) == -1)
                    {
                        return -1;
                    }
                }
                else
                {
                    if (tr_auto_get_pay_type_tbjbd10(clsPBT, cZJin.cCode.Trim(), cd_adpt_dt, ref sayak_gubun) == -1)
                    {
                        return -1;
                    }
                }

                if (sayak_gubun != "2")
                {
                    return 1;
                }

                if (tr_auto_check_tbjbd10_C(clsPBT, strYkiho, cZJin.cCode.Trim(), cd_adpt_dt, cZChung.cJinGu, ref cheUnit) == -1)
                {
                    return -1;
                }
            }

            // The counter is bumped for every missing filing, including the six listed N codes and
            // hosp_level "3". Those cases get no message and keep cp_skip_yn at 'N'.
            if (cheUnit == 'N')
            {
                ip_ln_no_pr_adjst_no = ip_ln_no_pr_adjst_no + 1;

                if (cZJin.cCode.Trim() != "N0001001"
                    && cZJin.cCode.Trim() != "N0011001"
                    && cZJin.cCode.Trim() != "N0021001"
                    && cZJin.cCode.Trim() != "N0031001"
                    && cZJin.cCode.Trim() != "N0031002"
                    && cZJin.cCode.Trim() != "N0031003" && cZChung.hosp_level != "3")
                {
                    if (cZJin.cGubun[0] == '3')
                    {
                        WriteError(FORM_ADJUST, "JR0000", cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, "의약품 신고자료 미제출 발생일자(" + cd_adpt_dt + ")");
                    }
                    else if (cZJin.cGubun[0] == '4')
                    {
                        WriteError(FORM_ADJUST, "JR0000", cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, "수입원료약 신고자료 미제출 발생일자(" + cd_adpt_dt + ")");
                    }
                    else if (cZJin.cGubun[0] == '8')
                    {
                        // For category '8' with purchase rows, the first row whose cdBuy (first
                        // eight characters) is on or after the adoption date gets the
                        // missing-filing message and returns at once. If no row qualifies, a
                        // JR0037 notice is written and cp_skip_yn is still set below. With no rows
                        // at all, the plain missing-filing message is used.
                        if (dt_YOjae_stack.Rows.Count > 0)
                        {
                            for (int i = 0; i < dt_YOjae_stack.Rows.Count; i++)
                            {
                                if (TrFuncs.StrNCmp(dt_YOjae_stack.Rows[i]["cdBuy"].ToString(), cd_adpt_dt, 8) >= 0)
                                {
                                    WriteError(FORM_ADJUST, "JR0000", cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, "치료재료 신고자료 미제출 발생일자(" + cd_adpt_dt + ")");
                                    cp_skip_yn = 'Y';
                                    return 1;
                                }
                            }

                            WriteError(FORM_ADJUST, "JR0037", cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, "2년경과 구입재료대 대상 신고내역 확인");
                        }
                        else
                        {
                            WriteError(FORM_ADJUST, "JR0000", cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, "치료재료 신고자료 미제출 발생일자(" + cd_adpt_dt + ")");
                        }
                    }
                    else if (bJabo && cZJin.cGubun[0] == '1')
                    {
                        WriteError(FORM_ADJUST, "JR0000", cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, "비용산정통보서 미제출");
                    }
                    // Reached after every message branch above except the early return inside the
                    // purchase-row loop.
                    cp_skip_yn = 'Y';
                }
            }
            return 1;
        }

        /// <summary>
        /// Flags category '3' lines whose span from cd_adpt_dt to lc_recu_to_dt crosses the
        /// hard-coded cutoff, outside Hanbang mode. When the pay type there is "9", it pushes
        /// message 00000010. An empty code or cGubun returns 1 at once, which also guards the
        /// cGubun[0] read. The adjustment counter is not touched here.
        /// </summary>
        int tr_auto_check_unpay_type(
             BizLoadBase.clsLoadBase clsPBT,
             ref int ip_ln_no_pr_adjst_no,
             ref clsZJin cZJin,
             clsZChung cZChung,
             string cd_adpt_dt,
              string lc_recu_to_dt)
        {
            string sayak_gubun = "0";

            if (cZJin.cCode.Trim() == "" || cZJin.cGubun.Trim() == "")
            {
                return 1;
            }

            if (cZJin.cGubun[0] == '3')
            {
                // sayak_gubun still holds its initial "0" at this point, so that term always
                // holds. The pay type is looked up at lc_recu_to_dt, the end of the span, not at
                // cd_adpt_dt.
                if (cd_adpt_dt.CompareTo("20020510") <= 0 && lc_recu_to_dt.CompareTo("20020511") >= 0 && IsHanbang == false && sayak_gubun == "0")
                {
                    if (gifp_get_pay_type_medc(clsPBT, cZJin.cCode.Trim(), lc_recu_to_dt, ref sayak_gubun) == -1)
                    {
                        return -1;
                    }
                    if (sayak_gubun == "9")
                    {
                        if (tr_auto_push_insert_jrmsg_stack(clsPBT, cZJin, cZChung, "00000010", "비급여 전환품목으로 확인심사요!") == -1)
                        {
                            return -1;
                        }
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Recomputes the line amount as cost × nIltu × nChongtu. When the result differs from the
        /// claimed mAmount, the method bumps the counter and pushes an adjustment with reason "D".
        /// When the two match, nothing is pushed and the counter stays as it was.
        /// </summary>
        int tr_auto_check_amt_calc_error(
        BizLoadBase.clsLoadBase clsPBT,
        ref int ip_ln_no_pr_adjst_no,
        ref clsZJin cZJin,
        clsZChung cZChung)
        {
            long add_adjamt = 0;
            long add_admt_amt = 0;

            long incr_adjamt = 0;
            long pr_adjst_adjamt = 0;

            // In Hanbang mode, a category '3' code starting with 'A' and marked 'S' in cPlusMinus
            // is a negative line, so the product is negated before rounding.
            if (IsHanbang == true && cZJin.cGubun[0] == '3' && cZJin.cCode[0] == 'A' && cZJin.cPlusMinus[0] == 'S')
            {
                add_admt_amt = TrFuncs.RoundUp(cZJin.mCost * cZJin.nIltu * cZJin.nChongtu * -1);
            }
            else
            {
                add_admt_amt = TrFuncs.RoundUp(cZJin.mCost * cZJin.nIltu * cZJin.nChongtu);
            }                

            // The result is clamped to twelve digits in either direction, and message 00000004 is
            // pushed. The clamped value then feeds the difference below.
            if (add_admt_amt > 999999999999)
            {
                add_admt_amt = 999999999999;
                if (tr_auto_push_insert_jrmsg_stack(clsPBT, cZJin, cZChung, "00000004", "계산금액이 12자리 금액을 초과하여 발생되었음. 확인심사요") == -1)
                {
                    return -1;
                }
            }
            else if (add_admt_amt < -999999999999)
            {
                add_admt_amt = -999999999999;
                if (tr_auto_push_insert_jrmsg_stack(clsPBT, cZJin, cZChung, "00000004", "계산금액이 12자리 금액을 초과하여 발생되었음. 확인심사요") == -1)
                {
                    return -1;
                }
            }

            // Split rule, also used by the next method: cost 1200, nIltu 2 and nChongtu 3 give
            // 7200. With mAmount 7000 the difference is +200, so incr_adjamt is 200 and the
            // approved amount is held at the claimed 7000. With mAmount 8000 the difference is
            // -800, so add_adjamt is 800 and the approved amount stays 7200.
            pr_adjst_adjamt = add_admt_amt - cZJin.mAmount;

            if (pr_adjst_adjamt > 0)
            {
                incr_adjamt = pr_adjst_adjamt;
                add_adjamt = 0;
                add_admt_amt = cZJin.mAmount;
            }
            else if (pr_adjst_adjamt < 0)
            {
                incr_adjamt = 0;
                add_adjamt = pr_adjst_adjamt * -1;
            }

            if (pr_adjst_adjamt != 0)
            {
                ip_ln_no_pr_adjst_no = ip_ln_no_pr_adjst_no + 1;
                if (tr_auto_push_insert_tbjfe31_stack(cZJin,
                        cZChung, cZJin.mCost, ip_ln_no_pr_adjst_no,
                        "D", add_adjamt, incr_adjamt,
                        add_admt_amt) == -1)
                {
                    return -1;
                }
            }
            return 1;
        }

        /// <summary>
        /// Prices a line from the standard-fee master, keyed by the MidX(cCode, 1, 5) slice of its
        /// code. It then bumps the counter and pushes an adjustment with reason "AK" on every
        /// successful path. That includes a zero difference, where both add_adjamt and incr_adjamt
        /// stay 0. The amount split follows the rule in tr_auto_check_amt_calc_error, with the
        /// master price in place of the claimed cost.
        /// </summary>
        int tr_auto_check_un_cost_std_fee_base(
            BizLoadBase.clsLoadBase clsPBT,
            ref int ip_ln_no_pr_adjst_no,
            ref clsZJin cZJin,
            clsZChung cZChung,
            string cd_adpt_dt)
        {
            long add_adjamt = 0;
            long incr_adjamt = 0;
            long admt_amt = 0;
            long pr_adjst_adjamt = 0;
            double mCost = 0;
            double a_value = 0;

            string code = TrFuncs.MidX(cZJin.cCode, 1, 5);

            if (gifp_get_master_un_cost_std_fee(clsPBT, code, cd_adpt_dt, ref mCost, ref a_value) == -1)
            {
                return -1;
            }

            ip_ln_no_pr_adjst_no = ip_ln_no_pr_adjst_no + 1;
            admt_amt = TrFuncs.RoundUp(mCost * cZJin.nIltu * cZJin.nChongtu);

            pr_adjst_adjamt = admt_amt - cZJin.mAmount;

            if (pr_adjst_adjamt > 0)
            {
                incr_adjamt = pr_adjst_adjamt;
                add_adjamt = 0;
                admt_amt = cZJin.mAmount;
            }
            else if (pr_adjst_adjamt < 0)
            {
                incr_adjamt = 0;
                add_adjamt = pr_adjst_adjamt * -1;
            }
            string cp_eadj_reason_cd = "AK";

            if (tr_auto_push_insert_tbjfe31_stack(cZJin, cZChung, mCost, ip_ln_no_pr_adjst_no,
                        cp_eadj_reason_cd, add_adjamt, incr_adjamt, admt_amt) == -1)
            {
                return -1;
            }
            return 1;
        }


        /// <summary>
        /// Compares a line's claimed unit price with the master price for its category. On a
        /// counted difference it writes a JR0038 price-error message, or in IsSanjae mode sets
        /// bolDangaError. It first maps the line to a body category, cp_body_gubun, then fills
        /// mCost from the master that category uses. It then decides whether the difference counts
        /// and whether an exemption applies. It writes messages rather than pushing adjustment
        /// records, and returns -1 only when a lookup fails.
        /// </summary>
        int tr_auto_check_un_cost(
        BizLoadBase.clsLoadBase clsPBT,
        ref int ip_ln_no_pr_adjst_no,
        ref clsZJin cZJin,
        clsZMyung cZMyung,
        clsZChung cZChung,
        string cd_adpt_dt)
        {
            char cp_body_gubun = '0';
            string sayak_gubun = " ";
            string au_max_cost = "";
            long admt_amt = 0;
            long pr_adjst_adjamt = 0;
            double mCost = 0;
            double a_value = 0;
            double val_chk = 0;
            string lowyn = " ";
            int i;

            // Outside IsSanjae mode, only categories 1, 3, 4, 7 and 8 are checked, taken from the
            // first character of cGubun.
            if (IsSanjae == false)
            {
                switch (cZJin.cGubun[0])
                {
                    case '1':
                    case '3':
                    case '4':
                    case '7':
                    case '8':
                        cp_body_gubun = cZJin.cGubun[0];
                        break;
                    default:
                        return 1;
                }
            }
            else
            {
                // In IsSanjae mode, claims whose cVersion sorts below "070" in its first three
                // characters use the 7I-prefixed codes, mapped as listed (7I4 to '7', 7I6 to '4').
                // Newer versions take cGubun's first character directly.
                if (TrFuncs.StrNCmp(cZChung.cVersion, "070", 3) < 0)
                {
                    switch (cZJin.cGubun.Trim())
                    {
                        case "7I1":
                            cp_body_gubun = '1';
                            break;
                        case "7I3":
                            cp_body_gubun = '3';
                            break;
                        case "7I4":
                            cp_body_gubun = '7';
                            break;
                        case "7I5":
                            cp_body_gubun = '8';
                            break;
                        case "7I6":
                            cp_body_gubun = '4';
                            break;
                        default:
                            return 1;
                    }
                }
                else
                {
                    cp_body_gubun = cZJin.cGubun[0];
                }
            }
            if (cZJin.cCode.Trim() == "")
            {
                return 1;
            }

            // Categories 4 and 8 are skipped entirely when strJS008 is "T".
            if (cp_body_gubun == '4' || cp_body_gubun == '8')
            {
                if (strJS008 == "T")
                    return 1;
            }

            // lowyn is passed by ref into the drug master lookup, which may replace this "A".
            lowyn = "A";
            switch (cp_body_gubun)
            {
                case '1':
                    // Special case that forces the adoption date to a fixed earlier day. It
                    // applies when the valid start month equals the hard-coded month, the claim
                    // type is "3", Hanbang is off, cIpGubun is "1", and the code starts "AL" with
                    // '5' or '6' as its fourth character. cd_adpt_dt is a local copy, so the
                    // override holds for the rest of this method, including the apply-window
                    // scans, but not for the caller.
                    if (TrFuncs.MidX(valid_recu_fr_dt, 1, 6).CompareTo("200204") == 0 &&
                        cZChung.cChungGubun.CompareTo("3") == 0 && IsHanbang == false &&
                        cZChung.cIpGubun == "1" && TrFuncs.MidX(cZJin.cCode, 1, 2).CompareTo("AL") == 0)
                    {
                        if (cZJin.cCode[3] == '5' || cZJin.cCode[3] == '6')
                        {
                            cd_adpt_dt = "20020331";
                        }
                    }

                    if (gifp_get_master_un_cost_std_fee(clsPBT, cZJin.cCode.Trim(), cd_adpt_dt, ref mCost, ref a_value) == -1)
                        return -1;

                    // Under bJabo, a zero standard price falls back to st_BSuga rows (loaded by
                    // tr_auto_select_tbjbd10) that match the code, have pay type "2" and cover the
                    // date. A match sets sayak_gubun to "2". With str_Rule_F "Y", the Jabo master
                    // then supplies mCost and the au_max_cost price string.
                    if (bJabo && mCost == 0.0)
                    {
                        foreach (STRUCT_GM_BSUGA bSuga in st_BSuga)
                        {
                            if(bSuga.cCode.Trim() == cZJin.cCode.Trim() &&
                                bSuga.cPayGubun.Trim() == "2" &&
                                TrFuncs.StrNCmp(bSuga.cdApplyStart, cd_adpt_dt, 8) <= 0 &&
                                TrFuncs.StrNCmp(bSuga.cdApplyEnd, cd_adpt_dt, 8) >= 0)
                        
                            {
                                sayak_gubun = "2";
                                if (str_Rule_F == "Y")
                                {
                                    if (gifp_get_jabomaster_un_cost_std_fee(clsPBT, strYkiho, cZJin.cCode.Trim(), cd_adpt_dt, cZChung.cJinGu, ref mCost, ref au_max_cost) == -1)
                                        return -1;
                                    
                                }
                            }
                        }
                    }

                    break;
                case '3':
                    // Hanbang codes starting with 'C' are not price-checked in this category.
                    if (IsHanbang == true && cZJin.cCode[0] == 'C') return 1;

                    if (gifp_get_master_un_cost_medc(clsPBT, cZChung.cSamkiho, cZJin.cCode.Trim(), cd_adpt_dt, ref mCost, cZJin.out_cls.Trim(), ref lowyn, cZMyung.cGongsang.Trim()) == -1)
                        return -1;

                    // A st_BYaka row (loaded by tr_auto_select_tbjbd40) with pay type "8" that
                    // covers the date sets sayak_gubun to "8". Rows for another code never match,
                    // so a cache left from another code just finds nothing.
                    foreach (STRUCT_GM_BYAKA bYaka in st_BYaka)
                    {
                        if (cZJin.cCode.Trim() == bYaka.cCode.Trim() &&
                        TrFuncs.StrNCmp(bYaka.cdApplyStart, cd_adpt_dt, 8) <= 0 &&
                        TrFuncs.StrNCmp(bYaka.cdApplyEnd, cd_adpt_dt, 8) >= 0 &&
                        bYaka.cPayGubun.Trim() == "8")                                
                        {
                            sayak_gubun = "8";
                        }
                    }
                    
                    break;
                case '4':
                    // Category '4' starts from the claimed price. A code outside D–M, or a lookup
                    // that leaves mCost as it is, therefore gives no difference.
                    mCost = cZJin.mCost;
                    if (cZJin.cCode[0] >= 'D' && cZJin.cCode[0] <= 'G')
                    {
                        mCost = cZJin.mCost;
                        if (tr_auto_get_master_un_cost_tbjbe20(clsPBT, strYkiho, cZJin.cCode.Trim(), cd_adpt_dt, ref mCost) == -1)
                            return -1;
                    }
                    else if (cZJin.cCode[0] >= 'H' && cZJin.cCode[0] <= 'M')
                    {
                        mCost = cZJin.mCost;
                        if (tr_auto_get_master_un_cost_tbjbh10(clsPBT, strYkiho, cZJin.cCode.Trim(), cd_adpt_dt, ref mCost) == -1)
                            return -1;
                    }
                    break;
                case '8':
                    // Category '8' also starts from the claimed price. After the tbjbf30 lookup, a
                    // st_BJaer row with pay type "9" covering the date sets sayak_gubun to "8".
                    mCost = cZJin.mCost;
                    if (cZChung.cSamkiho[2] != '3' || cZChung.cSamkiho[2] == '5' || (cZChung.cSamkiho[2] == '7' && cZChung.cSamkiho[3] == '7'))
                    {
                        if (tr_auto_get_master_un_cost_tbjbf30(clsPBT, cZChung.cSamkiho, cZJin.cCode.Trim(), cd_adpt_dt, ref mCost) == -1)
                            return -1;
                       
                        foreach (STRUCT_GM_BJAER bJaer in st_BJaer)
                        {
                            if (cZJin.cCode.Trim() == bJaer.cCode.Trim() &&
                                bJaer.cPayGubun == "9" &&
                                TrFuncs.StrNCmp(bJaer.cdApplyStart, cd_adpt_dt, 8) <= 0 &&
                                TrFuncs.StrNCmp(bJaer.cdApplyEnd, cd_adpt_dt, 8) >= 0)
                            {
                                 sayak_gubun = "8";
                                // With bJabo and str_Rule_F "Y", each purchase row whose
                                // cdBuy–cdInTerm window contains the date appends its mInCost to
                                // au_max_cost, comma-separated. For example, rows of 1500 and 1800
                                // give "1500,1800". A single price has no comma and is cleared, so
                                // only a list of two or more reaches the exemptions and message
                                // below.
                                if (bJabo && str_Rule_F == "Y")
                                {
                                    for (i = 0; i < dt_YOjae_stack.Rows.Count; i++)
                                    {
                                        if (dt_YOjae_stack.Rows[i]["cdBuy"].ToString().CompareTo(cd_adpt_dt) <= 0 &&
                                            dt_YOjae_stack.Rows[i]["cdInTerm"].ToString().CompareTo(cd_adpt_dt) >= 0)
                                        {
                                            au_max_cost += au_max_cost.Equals(string.Empty) ? dt_YOjae_stack.Rows[i]["mInCost"].ToString() : "," + dt_YOjae_stack.Rows[i]["mInCost"].ToString();
                                        }
                                    }
                                    if (au_max_cost.Trim() != "" && au_max_cost.IndexOf(',') < 0)
                                        au_max_cost = string.Empty;
                                }
                            }
                        }
                    }
                    break;
            }


             // Because && binds tighter than ||, the test reads as follows. Categories other than
             // '1' need a master price below the claimed one. Category '1' counts any difference.
             // Categories 3 and 8 also count any difference when str_Rule_F is not "Y", sMaxCost
             // is "Y" and iUseGubun is not 6. Example: master 900 against claimed 1000 counts in
             // every category, while master 1100 against 1000 counts only for '1' or that max-cost
             // case.
             if ((mCost < cZJin.mCost && cp_body_gubun != '1') 
                || (mCost != cZJin.mCost && (cp_body_gubun == '1'  || (str_Rule_F != "Y" && sMaxCost == "Y" && (cp_body_gubun == '3' || cp_body_gubun == '8')) && TrPublic.loginInfo.iUseGubun != 6 )  ))
            {
                // A non-IsSanjae drug line with cGongsang "1" and pay type "8" gets the JR0025
                // message when the third cSamkiho character is 3 or 5, or 7 followed by 7. It then
                // returns before the counter is bumped. This lookup replaces any sayak_gubun set
                // by the scans above.
                if (IsSanjae == false && cp_body_gubun == '3' && cZMyung.cGongsang.Trim() == "1")
                {
                    if (gifp_get_pay_type_medc(clsPBT, cZJin.cCode.Trim(), cd_adpt_dt, ref sayak_gubun) == -1)
                    {
                        return -1;
                    }
 
                    if (sayak_gubun == "8")
                    {
                        if (cZChung.cSamkiho[2] == '3' || cZChung.cSamkiho[2] == '5' ||
                            (cZChung.cSamkiho[2] == '7' && cZChung.cSamkiho[3] == '7'))
                        {
                            WriteError(FORM_ADJUST, "JR0025", cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, "건강보험의 비급여 약제, 확인요!");
                            return 1;

                        }
                    }
                }

                // The approved amount follows the negation and cap-at-claimed rule of
                // tr_auto_check_amt_calc_error, without the twelve-digit clamp.
                ip_ln_no_pr_adjst_no = ip_ln_no_pr_adjst_no + 1;
                if (IsHanbang == true && cp_body_gubun == '3' && cZJin.cCode[0] == 'A' && cZJin.cPlusMinus[0] == 'S')
                {
                    admt_amt = TrFuncs.RoundUp(mCost * cZJin.nIltu * cZJin.nChongtu * -1);
                    pr_adjst_adjamt = admt_amt - cZJin.mAmount;
                }
                else
                {
                    admt_amt = TrFuncs.RoundUp(mCost * cZJin.nIltu * cZJin.nChongtu);
                    pr_adjst_adjamt = admt_amt - cZJin.mAmount;
                }

                if (pr_adjst_adjamt > 0)
                {
                    admt_amt = cZJin.mAmount;
                }
                // By operator precedence, V items are never reported and W items only when the
                // master price is positive; every other item goes on.
                if (cZJin.cHang.Trim() != "W" && cZJin.cHang.Trim() != "V" || (cZJin.cHang.Trim() == "W" && mCost > 0))
                {
                    if (IsSanjae == false)
                    {
                        // Each negated term is an exemption. New-DRG L items with cMok 51 to 56
                        // are exempt. Under Jabo with str_Rule_F "N", lines with the pay-type
                        // match are exempt, as are category '1' codes with the listed prefixes or
                        // VM codes priced above the claim when sMaxCost is not "Y". Under
                        // str_Rule_F "Y", lines whose claimed price appears in au_max_cost are
                        // exempt, as are DRG 09/02 items whose nIltu is not 1.
                        if(!(bNewDRG && cZJin.cHang.Trim() == "L" && (TrFuncs.StrNCmp(cZJin.cMok, "51", 2) >= 0 && TrFuncs.StrNCmp(cZJin.cMok, "56", 2) <= 0))
                            && !(bJabo && str_Rule_F == "N" && ((cp_body_gubun == '1' && sayak_gubun == "2")
                            || (cp_body_gubun != '1' && sayak_gubun == "8") || (cp_body_gubun == '1' && sMaxCost != "Y" && mCost > cZJin.mCost
                            && (TrFuncs.StrNCmp(cZJin.cCode, "10", 2) == 0 || TrFuncs.StrNCmp(cZJin.cCode, "12", 2) == 0
                            || TrFuncs.StrNCmp(cZJin.cCode, "20", 2) == 0 || cZJin.cCode.Trim() == "VM010" || cZJin.cCode.Trim() == "VM020"
                            || cZJin.cCode.Trim() == "VM030" || cZJin.cCode.Trim() == "VM040"))))
                            && !(str_Rule_F == "Y" && cp_body_gubun == '1' && sayak_gubun == "2" && IsInCostList(au_max_cost, cZJin.mCost))
                            && !(str_Rule_F == "Y" && cp_body_gubun == '8' && sayak_gubun == "8" && IsInCostList(au_max_cost, cZJin.mCost))
                            && !(bDRG && cZJin.cHang == "09" && cZJin.cMok == "02" && cZJin.nIltu != 1.0))
                        {
                            if (bJabo)
                            {
                                // For Jabo lines with a price list, the message shows the claimed
                                // price against the whole list and returns, so the single-price
                                // message below is not written.
                                if (cp_body_gubun == '1' && sayak_gubun == "2" || cp_body_gubun == '8' && sayak_gubun == "8")
                                {
                                    if (au_max_cost != "")
                                    {
                                        WriteError(FORM_ADJUST, "JR0038", cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, "단가산정 오류(" + cZJin.mCost + " => " + au_max_cost + ")", au_max_cost);
                                        return 1;
                                    }
                                }
                            }

                            // The extra argument is the master price with thousands separators
                            // added by InsertComma.
                            WriteError(FORM_ADJUST, "JR0038", cZJin.cIlyun, 6, cZJin.nLine, cZJin.cCode, "단가산정 오류(" + cZJin.mCost + " => " + mCost + ")", TrFuncs.InsertComma(mCost.ToString()));
                        }
                    }
                    else
                    {
                        // Dates from 20150101 take 70, each year from 2001 to 2014 its own
                        // factor; dates before 20010101 leave val_chk at 0.
                        if (TrFuncs.StrNCmp(cd_adpt_dt, "20150101", 8) >= 0)
                        {
                            val_chk = 70;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20140101", 8) >= 0)
                        {
                            val_chk = 68.8;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20130101", 8) >= 0)
                        {
                            val_chk = 67.5;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20120101", 8) >= 0)
                        {
                            val_chk = 66;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20110101", 8) >= 0)
                        {
                            val_chk = 64.9;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20100101", 8) >= 0)
                        {
                            val_chk = 64.3;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20080101", 8) >= 0)
                        {
                            val_chk = 62.2;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20070101", 8) >= 0)
                        {
                            val_chk = 62.1;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20060101", 8) >= 0)
                        {
                            val_chk = 60.7;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20050101", 8) >= 0)
                        {
                            val_chk = 58.6;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20040101", 8) >= 0)
                        {
                            val_chk = 56.9;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20030101", 8) >= 0)
                        {
                            val_chk = 55.4;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20020101", 8) >= 0)
                        {
                            val_chk = 53.8;
                        }
                        else if (TrFuncs.StrNCmp(cd_adpt_dt, "20010101", 8) >= 0)
                        {
                            val_chk = 55.4;
                        }

                        // The claimed price is accepted only when three things hold: it equals
                        // RoundUp10 of RoundUp(a_value × 1.35, 3) × val_chk, loginInfo.cJong is
                        // "0", and the code starts with AB1, AJ1 or AK1. For example, a_value 100
                        // in the top band gives 135 × 70 = 9450 before RoundUp10. Every other
                        // outcome sets bolDangaError to true.
                        if (cZJin.mCost == TrFuncs.RoundUp10(TrFuncs.RoundUp(a_value * 1.35, 3) * val_chk)
                            && TrPublic.loginInfo.cJong == "0")
                        {
                            if (TrFuncs.MidX(cZJin.cCode, 1, 3) == "AB1" || TrFuncs.MidX(cZJin.cCode, 1, 3) == "AJ1" || TrFuncs.MidX(cZJin.cCode, 1, 3) == "AK1")
                            {
                                bolDangaError = false;
                                return 1;
                            }
                        }

                        bolDangaError = true;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Splits costList on commas, skips blank entries and returns true on the first entry whose
        /// parsed value equals cost exactly. For example, "1500,1800" with 1800 gives true, and an
        /// empty string gives false.
        /// </summary>
        private static bool IsInCostList(string costList, double cost)
        {
            foreach (string s in costList.Split(','))
            {
                if (s.Trim() != "" && TrFuncs.StrToDouble(s, false) == cost) return true;
            }
            return false;
        }

        /// <summary>
        /// Callers pass the running adjustment line number, a reason code ("D" or "AK" in this
        /// class), and the reduction, increase and approved amounts from the difference split. A -1
        /// result makes them return -1.
        /// </summary>
        int tr_auto_push_insert_tbjfe31_stack(
            clsZJin cZJin,
            clsZChung cZChung,
            double mCost,
            int i_ln_no_pr_adjst_no,
            string  cp_eadj_reason_cd,
            double d_rduct_adjamt,
            double d_incr_adjamt,
            double d_admt_amt
            )
        {
            return 1;
        }

        /// <summary>
        /// Callers pass a message code such as 00000004 or 00000010 with its text. A -1 result
        /// makes them return -1.
        /// </summary>
        int tr_auto_push_insert_jrmsg_stack(
            BizLoadBase.clsLoadBase clsPBT,
            clsZJin cZJin,
            clsZChung cZChung,
            string cp_msg_cd,
            string cp_msg_nm
            )
        {
            return 1;
        }

        /// <summary>
        /// Rebuilds toTable's schema from fromTable, copying only each column's name and data type,
        /// then empties its rows. Any exception is written to the console and shown in a message
        /// box, and the method returns false.
        /// </summary>
        bool Table_Columns_Copy(DataTable fromTable, DataTable toTable)
        {
            try
            {
                toTable.Columns.Clear();
                for (int i = 0; i < fromTable.Columns.Count; i++)
                {
                    toTable.Columns.Add(fromTable.Columns[i].ColumnName, fromTable.Columns[i].DataType);
                }

                toTable.Rows.Clear();

                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                MessageBox.Show(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Keeps st_BSuga holding rows for one code, so only row 0 is compared. A hit returns at
        /// once; a miss clears the list and reloads it. An empty load leaves the list empty, so the
        /// next call for the same code loads again. Under bJabo the loader's second argument is
        /// "1", otherwise an empty string.
        /// </summary>
        int tr_auto_select_tbjbd10(BizLoadBase.clsLoadBase clsPBT, string cp_code)
        {
            string sGaib = bJabo ? "1" : "";

            cp_code = cp_code.Trim();
            if (st_BSuga.Count > 0 && st_BSuga[0].cCode.Trim().CompareTo(cp_code) == 0)
            {
                return 1;
            }

            st_BSuga.Clear();

            st_BSuga.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_GM_BSUGA>(
                clsPBT.LoadBSuga(cp_code, sGaib)));

            return 1;
        }


        /// <summary>
        /// Same single-code cache pattern over the dt_HSug1_stack table. The !blLocal flag and the
        /// bJabo argument go to get_Master_Hanbang_Suga, and a false result returns -1 after the
        /// rows were already cleared.
        /// </summary>
        int tr_auto_select_tbjbd30(BizLoadBase.clsLoadBase clsPBT, string cp_code)
        {
            if (dt_HSug1_stack.Rows.Count > 0 && dt_HSug1_stack.Rows[0]["cCode"].ToString().CompareTo(cp_code) == 0)
            {
                return 1;
            }
            dt_HSug1_stack.Rows.Clear();


            if (clsPBT.get_Master_Hanbang_Suga(
                !TrPublic.loginInfo.blLocal, cp_code.Trim(), ref dt_HSug1_stack, (bJabo.Equals(true)) ? "1" : "") == false)
            {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Same cache pattern as tr_auto_select_tbjbd10, filling the st_BYaka rows that category
        /// '3' of tr_auto_check_un_cost scans.
        /// </summary>
        int tr_auto_select_tbjbd40(BizLoadBase.clsLoadBase clsPBT, string cp_code)
        {
            string sGaib = bJabo ? "1" : "";

            cp_code = cp_code.Trim();
            if (st_BYaka.Count > 0 && st_BYaka[0].cCode.Trim().CompareTo(cp_code) == 0)
            {
                return 1;
            }
            st_BYaka.Clear();

            st_BYaka.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_GM_BYAKA>(
                clsPBT.LoadBYaka(cp_code.Trim(), sGaib)));

            return 1;
        }


        /// <summary>
        /// Caches st_BYakalow rows for one code under the same row-0 rule, comparing the code as
        /// passed, without trimming.
        /// </summary>
        int tr_auto_select_lowyaka(BizLoadBase.clsLoadBase clsPBT, string cp_code, string cd_Day)
        {
            if (st_BYakalow.Count > 0 && st_BYakalow[0].cCode.CompareTo(cp_code) == 0)
            {
                return 1;
            }

            st_BYakalow.Clear();

            st_BYakalow.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_GM_BYAKALOW>(
                clsPBT.LoadBYakaLow(cp_code)));

            return 1;
        }

        /// <summary>
        /// Hanbang drug master cache in dt_HSug3_stack. A false loader result returns -1 after the
        /// rows were already cleared.
        /// </summary>
        int tr_auto_select_tbjbd50(BizLoadBase.clsLoadBase clsPBT, string cp_code)
        {
            if (dt_HSug3_stack.Rows.Count > 0 && dt_HSug3_stack.Rows[0]["cCode"].ToString().CompareTo(cp_code) == 0)
            {
                return 1;
            }
            dt_HSug3_stack.Rows.Clear();


            if (clsPBT.get_Master_Hanbang_Yaka(
                !TrPublic.loginInfo.blLocal, cp_code.Trim(), ref dt_HSug3_stack) == false)
            {
                return -1;
            }

            return 1;
        }

        /// <summary>
        /// Caches st_BWonrs for one trimmed code by deserializing the message returned by
        /// LoadBWONR.
        /// </summary>
        int tr_auto_select_tbjbe20(BizLoadBase.clsLoadBase clsPBT, string cp_code)
        {
            cp_code = cp_code.Trim();
            if (st_BWonrs.Count > 0 && st_BWonrs[0].cCode.Trim().CompareTo(cp_code) == 0)
            {
                return 1;
            }
            st_BWonrs.Clear();
            byte[] wonrh_msg = clsPBT.LoadBWONR(cp_code);

            st_BWonrs.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_GM_BWONR>(
                wonrh_msg ));

            return 1;
        }

        /// <summary>
        /// Caches the st_BJaer rows that category '8' of tr_auto_check_un_cost scans, with the same
        /// bJabo argument rule as the other list caches.
        /// </summary>
        int tr_auto_select_tbjbf30(BizLoadBase.clsLoadBase clsPBT, string cp_code)
        {
            string sGaib = bJabo ? "1" : "";

            if (st_BJaer.Count > 0 && st_BJaer[0].cCode.Trim().CompareTo(cp_code) == 0)
            {
                return 1;
            }
            st_BJaer.Clear();

            st_BJaer.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_GM_BJAER>(
                clsPBT.LoadBJAER(cp_code, sGaib) ));


            return 1;
        }

        /// <summary>
        /// DRG cache in dt_BDRG_stack, keyed on the trimmed code. It returns -1 when LoadBDRG
        /// reports false.
        /// </summary>
        int tr_auto_select_drg(BizLoadBase.clsLoadBase clsPBT, string cp_code)
        {
            cp_code = cp_code.Trim();
            if (dt_BDRG_stack.Rows.Count > 0 && dt_BDRG_stack.Rows[0]["cCode"].ToString().Trim().CompareTo(cp_code) == 0)
            {
                return 1;
            }
            dt_BDRG_stack.Rows.Clear();


            if (clsPBT.LoadBDRG(
                !TrPublic.loginInfo.blLocal, cp_code, ref dt_BDRG_stack) == false)
            {
                return -1;
            }
            return 1;
        }

        /// <summary>
        /// Caches st_DuplSang, keyed on the cSang of row 0 rather than on a cCode.
        /// </summary>
        int tr_auto_select_duplsang(BizLoadBase.clsLoadBase clsPBT, string cp_code)
        {
            cp_code = cp_code.Trim();
            if (st_DuplSang.Count > 0 && st_DuplSang[0].cSang.CompareTo(cp_code) == 0)
            {
                return 1;
            }

            st_DuplSang.Clear();

            st_DuplSang.AddRange(TrFuncs.ArrayDeserializeMsg<STRUCT_GM_DUPLSANG>(
               clsPBT.LoadDUPLSang(cp_code)));

            return 1;
        }

        /// <summary>
        /// Caches dt_BSuip_stack keyed on both cYkiho and code. Both must match row 0 for a hit, so
        /// a different institution reloads even for the same code.
        /// </summary>
        int tr_auto_select_tbjbe10(BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code)
        {
            if (dt_BSuip_stack.Rows.Count > 0 && dt_BSuip_stack.Rows[0]["cYkiho"].ToString().Trim().CompareTo(cYkiho) == 0 &&
                dt_BSuip_stack.Rows[0]["cCode"].ToString().Trim().CompareTo(cp_code) == 0)
            {
                return 1;
            }
            dt_BSuip_stack.Rows.Clear();


            if (clsPBT.LoadBSUIP(!TrPublic.loginInfo.blLocal, cYkiho, cp_code, ref dt_BSuip_stack) == false)
            {
                return -1;
            }

            return 1;
        }
    }
}
