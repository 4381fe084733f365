/*
 * Resolves master unit prices for codes from several master lists, computes the group (bundled)
 * payment amount for a claim record, and checks prescription and list codes against the masters.
 * Each tr_auto_get_master_un_cost_* method first calls a matching tr_auto_select_* loader that
 * fills a shared instance collection (st_BYaka, dt_HSug3_stack, st_BWonrs, st_BJaer,
 * dt_YJoje_stack, and purchase tables such as dt_YYaka_stack or dt_BSuip_stack). It then scans for
 * the first row whose inclusive start/end range covers the apply date and writes the price into
 * the ref argument. The price methods return -1 only when one of their loaders returns -1, so a
 * date with no covering row still returns 1. PoGwalKumAek_Compute reuses dt_NewDrg_stack across
 * calls unless bFirst reloads it, and Check_ChuBang_Master reads st_BYaka and st_BWonrs as the
 * loaders last left them.
 */
namespace Torvero.BizCheckLayout
{
    using Torvero.BizSamLoad;
    using BizLoadBase;
    using BizMasterObject;
    using System;

    public partial class clsBizCheckLayout
    {
        /// <summary>
        /// Resolves the unit price of a code from st_BYaka, which tr_auto_select_tbjbd40 fills for
        /// cp_code. Only the first row whose range covers cp_adpt_dt is used. If no row covers it,
        /// dp_master_un_cost keeps the caller's value. Within the covering row the rules run in
        /// order: pay kind "A" or an early date, then exception type "99", then the
        /// institution-type path, then a fallback when the price is still exactly zero.
        /// </summary>
        private int tr_auto_get_master_un_cost_tbjbd40(BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code, string cp_adpt_dt, ref double dp_master_un_cost, string cp_excep_type_cd, ref string cp_eadj_reason_cd, string cp_offc_inj_type)
        {
            double dBuyCost;
            int index = 0;
            int nPayRow = 0;
            // strMaxAge is shared instance state and is cleared on every call, before the loader
            // runs, so it is empty even when the load fails and -1 is returned.
            this.strMaxAge = string.Empty;
            if (this.tr_auto_select_tbjbd40(clsPBT, cp_code) == -1)
            {
                return -1;
            }
            for (int i = 0; i < this.st_BYaka.Count; i++)
            {
                // Start and end are compared as strings, which orders fixed-width eight-digit
                // dates correctly. Both bounds are inclusive, so a row ending exactly on
                // cp_adpt_dt still matches.
                if ((this.st_BYaka[i].cdApplyStart.CompareTo(cp_adpt_dt) <= 0) && (this.st_BYaka[i].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0))
                {
                    // Trim lets a padded pay kind such as "A " match. Either condition takes plain
                    // mCost and skips every later rule, including the zero fallback.
                    if ((this.st_BYaka[i].cPayGubun.Trim() == "A") || (cp_adpt_dt.CompareTo("20000201") < 0))
                    {
                        dp_master_un_cost = this.st_BYaka[i].mCost;
                        break;
                    }
                    // CompareTo("99") == 0 is plain string equality. The break after this block
                    // means the institution-type path never runs for exception type "99" on these
                    // dates.
                    if ((cp_adpt_dt.CompareTo("20000701") >= 0) && (cp_excep_type_cd.CompareTo("99") == 0))
                    {
                        // cLowCostGbn[0] throws on an empty string, so the master row must carry
                        // at least one character. Codes '1' and '3' take mLowAddCost alone, not
                        // mCost plus it. Any other code sets the price to 0 and hands reason "B"
                        // back to the caller.
                        if ((this.st_BYaka[i].cLowCostGbn[0] == '1') || (this.st_BYaka[i].cLowCostGbn[0] == '3'))
                        {
                            dp_master_un_cost = this.st_BYaka[i].mLowAddCost;
                        }
                        else
                        {
                            dp_master_un_cost = 0.0;
                            cp_eadj_reason_cd = "B";
                        }
                        break;
                    }
                    // cYkiho must have at least three characters. For any other third character
                    // this block is skipped, and the price stays at its entry value. Only the zero
                    // check below can then change it, so a caller passing 0 gets list cost.
                    if (((cYkiho[2] == '1') || (cYkiho[2] == '2')) || (cYkiho[2] == '4'))
                    {
                        // This single code takes plain mCost without the low-cost add amount, even
                        // when rule F is on.
                        if (cp_code.CompareTo("E03440141") == 0)
                        {
                            dp_master_un_cost = this.st_BYaka[i].mCost;
                        }
                        else if ((this.str_Rule_F.Trim() == "Y") && (TrPublic.loginInfo.iUseGubun != 6))
                        {
                            // The purchase path loads dt_YYaka_stack for the instance field
                            // strYkiho, not for the cYkiho parameter tested above.
                            if (this.tr_auto_select_tbjrc40(clsPBT, this.strYkiho, cp_code) == -1)
                            {
                                return -1;
                            }
                            index = 0;
                            // Purchase rows are read in table order, and the first one whose start
                            // is on or before the date wins. No end date is checked, so the
                            // loader's row order decides which purchase applies. If no row
                            // qualifies, the price is left untouched for the zero check below.
                            while (index < this.dt_YYaka_stack.Rows.Count)
                            {
                                if (this.dt_YYaka_stack.Rows[index]["cdApplyStart"].ToString().CompareTo(cp_adpt_dt) <= 0)
                                {
                                    // nPayRow starts at the matched master row i and only feeds
                                    // the pay-kind test on '8'. The low-cost flag, add amount and
                                    // cap below always come from row i.
                                    nPayRow = i;
                                    // For purchase kind 'C' in October 2001, nPayRow is re-pointed to
                                    // the master row covering 20010930. If no row covers it, nPayRow
                                    // ends at st_BYaka.Count and the next index throws.
                                    if ((this.dt_YYaka_stack.Rows[index]["cFstBuyGubun"].ToString()[0] == 'C') && string.Compare(cp_adpt_dt, 0, "200110", 0, 6) == 0)
                                    {
                                        nPayRow = 0;
                                        while (nPayRow < this.st_BYaka.Count)
                                        {
                                            if ((this.st_BYaka[nPayRow].cdApplyStart.CompareTo("20010930") <= 0) && (this.st_BYaka[nPayRow].cdApplyEnd.CompareTo("20010930") >= 0))
                                            {
                                                break;
                                            }
                                            nPayRow++;
                                        }
                                    }
                                    // When the pay kind of row nPayRow is '8' and MidX of
                                    // cp_offc_inj_type gives "1", the raw purchase average
                                    // mInExceAvr becomes the price, with no add amount and no cap.
                                    if ((this.st_BYaka[nPayRow].cPayGubun[0] == '8') && (TrFuncs.MidX(cp_offc_inj_type, 1, 1).CompareTo("1") == 0))
                                    {
                                        dp_master_un_cost = TrFuncs.StrToDouble(this.dt_YYaka_stack.Rows[index]["mInExceAvr"].ToString(), false);
                                    }
                                    else
                                    {
                                        // Otherwise the purchase average, plus mLowAddCost when
                                        // cLowCostGbn is not '0', is capped at mCost +
                                        // mLowAddCost. Example: average 120, add 10, mCost 100
                                        // gives dBuyCost 130 against a cap of 110, so the price is
                                        // 110.
                                        if (this.st_BYaka[i].cLowCostGbn[0] != '0')
                                        {
                                            dBuyCost = TrFuncs.StrToDouble(this.dt_YYaka_stack.Rows[index]["mInExceAvr"].ToString(), false) + this.st_BYaka[i].mLowAddCost;
                                        }
                                        else
                                        {
                                            dBuyCost = TrFuncs.StrToDouble(this.dt_YYaka_stack.Rows[index]["mInExceAvr"].ToString(), false);
                                        }
                                        dp_master_un_cost = dBuyCost;
                                        // The whole untrimmed pay kind is compared here. An exact
                                        // "8" skips the cap and keeps dBuyCost, even above list
                                        // cost.
                                        if (this.st_BYaka[i].cPayGubun != "8")
                                        {
                                            if (dBuyCost < (this.st_BYaka[i].mCost + this.st_BYaka[i].mLowAddCost))
                                            {
                                                dp_master_un_cost = dBuyCost;
                                            }
                                            else
                                            {
                                                dp_master_un_cost = this.st_BYaka[i].mCost + this.st_BYaka[i].mLowAddCost;
                                            }
                                        }
                                    }
                                    break;
                                }
                                index++;
                            }
                        }
                        else
                        {
                            // Without rule F, or for usage type 6, the price is list cost plus add
                            // amount whatever cLowCostGbn holds.
                            dp_master_un_cost = this.st_BYaka[i].mCost + this.st_BYaka[i].mLowAddCost;
                        }
                    }
                    // This is an exact zero test. It catches a zero purchase average on the
                    // institution path, or a zero price left from entry on other institution
                    // types. The fallback adds mLowAddCost only when cLowCostGbn is not '0'.
                    // Example: mCost 100, add 10, flag '1' gives 110.
                    if (dp_master_un_cost == 0.0)
                    {
                        if (this.st_BYaka[i].cLowCostGbn[0] != '0')
                        {
                            dp_master_un_cost = this.st_BYaka[i].mCost + this.st_BYaka[i].mLowAddCost;
                        }
                        else
                        {
                            dp_master_un_cost = this.st_BYaka[i].mCost;
                        }
                    }
                    // Only the first covering master row is processed, even if a later row also
                    // covers the date.
                    break;
                }
            }
            return 1;
        }

        /// <summary>
        /// Takes mCost from the first dt_HSug3_stack row whose range covers the apply date. When no
        /// row matches, the price stays as passed and 1 is still returned.
        /// </summary>
        private int tr_auto_get_master_un_cost_tbjbd50(BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code, string cp_adpt_dt, ref double dp_master_un_cost, string cp_excep_type_cd, ref string cp_eadj_reason_cd, string cp_offc_inj_type)
        {
            if (this.tr_auto_select_tbjbd50(clsPBT, cp_code) == -1)
            {
                return -1;
            }
            for (int i = 0; i < this.dt_HSug3_stack.Rows.Count; i++)
            {
                if ((this.dt_HSug3_stack.Rows[i]["cdApplyStart"].ToString().CompareTo(cp_adpt_dt) <= 0) && (this.dt_HSug3_stack.Rows[i]["cdApplyEnd"].ToString().CompareTo(cp_adpt_dt) >= 0))
                {
                    dp_master_un_cost = TrFuncs.StrToDouble(this.dt_HSug3_stack.Rows[i]["mCost"].ToString(), false);
                    break;
                }
            }
            return 1;
        }

        /// <summary>
        /// Derives a price from the list cost in st_BWonrs and the purchase costs in
        /// dt_BSuip_stack. The incoming dp_master_un_cost is also an input: an in-range purchase
        /// row with exactly that mAnalCost_1 ends the method at once and keeps the price.
        /// </summary>
        private int tr_auto_get_master_un_cost_tbjbe20(BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code, string cp_adpt_dt, ref double dp_master_un_cost)
        {
            int index = 0;
            bool bBuyFound = false;
            bool bListFound = false;
            if (this.tr_auto_select_tbjbe20(clsPBT, cp_code) == -1)
            {
                return -1;
            }
            // If no list row covers the date, index ends at st_BWonrs.Count. bListFound records whether
            // a covering row was found.
            for (index = 0; index < this.st_BWonrs.Count; index++)
            {
                if ((this.st_BWonrs[index].cdApplyStart.CompareTo(cp_adpt_dt) <= 0) && (this.st_BWonrs[index].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0))
                {
                    bListFound = true;
                    break;
                }
            }
            // With no institution code, the list cost is returned directly. If no covering list
            // row exists, the price is left as the caller passed it.
            if (TrFuncs.LenX(cYkiho) == 0)
            {
                if (bListFound)
                {
                    dp_master_un_cost = this.st_BWonrs[index].mCost;
                }
                return 1;
            }
            // Purchase rows are loaded for the cYkiho parameter here, unlike the drug path, which
            // uses the strYkiho field.
            if (this.tr_auto_select_tbjbe10(clsPBT, cYkiho, cp_code) == -1)
            {
                return -1;
            }
            char cPriceMatch = 'N';
            int nBuyRow = 0;
            while (nBuyRow < this.dt_BSuip_stack.Rows.Count)
            {
                // The price test uses exact double equality against the incoming value. A match
                // returns immediately, so the code after this loop only runs when no in-range row
                // carries that exact price.
                if (((this.dt_BSuip_stack.Rows[nBuyRow]["cdBuy"].ToString().CompareTo(cp_adpt_dt) <= 0) && (this.dt_BSuip_stack.Rows[nBuyRow]["cdInTerm"].ToString().CompareTo(cp_adpt_dt) >= 0)) && (TrFuncs.StrToDouble(this.dt_BSuip_stack.Rows[nBuyRow]["mAnalCost_1"].ToString(), false) == dp_master_un_cost))
                {
                    cPriceMatch = 'Y';
                    return 1;
                }
                nBuyRow++;
            }
            if (cPriceMatch == 'N')
            {
                // This second scan takes the first in-range purchase row regardless of its price.
                // nBuyRow stays at that row, or ends equal to the row count when no row is in
                // range.
                nBuyRow = 0;
                while (nBuyRow < this.dt_BSuip_stack.Rows.Count)
                {
                    if ((this.dt_BSuip_stack.Rows[nBuyRow]["cdBuy"].ToString().CompareTo(cp_adpt_dt) <= 0) && (this.dt_BSuip_stack.Rows[nBuyRow]["cdInTerm"].ToString().CompareTo(cp_adpt_dt) >= 0))
                    {
                        bBuyFound = true;
                        break;
                    }
                    nBuyRow++;
                }
            }
            // With no purchase rows the price stays as passed, even when a list row covers the
            // date. A null st_BSuga also ends here with the price unchanged.
            if ((this.dt_BSuip_stack.Rows.Count == 0) || (this.st_BSuga == null))
            {
                return 1;
            }
            // When both a purchase row and a list row cover the date, the lower of the two wins.
            // Example: list 100 with purchase 90 gives 90, and with purchase 110 gives 100. Codes
            // starting with 'G' then take the purchase cost even when it is above list cost.
            if (bBuyFound && (bListFound != false))
            {
                if (TrFuncs.StrToDouble(this.dt_BSuip_stack.Rows[nBuyRow]["mAnalCost_1"].ToString(), false) <= this.st_BWonrs[index].mCost)
                {
                    if (TrFuncs.StrToDouble(this.dt_BSuip_stack.Rows[nBuyRow]["mAnalCost_1"].ToString(), false) != dp_master_un_cost)
                    {
                        dp_master_un_cost = TrFuncs.StrToDouble(this.dt_BSuip_stack.Rows[nBuyRow]["mAnalCost_1"].ToString(), false);
                    }
                }
                else
                {
                    dp_master_un_cost = this.st_BWonrs[index].mCost;
                }
                if (cp_code[0] == 'G')
                {
                    dp_master_un_cost = TrFuncs.StrToDouble(this.dt_BSuip_stack.Rows[nBuyRow]["mAnalCost_1"].ToString(), false);
                }
            }
            else if (!bBuyFound && (this.dt_BSuip_stack.Rows.Count > 0))
            {
                // When purchase rows exist but none covers the date, the last row in table order
                // supplies mAnalCost_1, whatever its dates.
                dp_master_un_cost = TrFuncs.StrToDouble(this.dt_BSuip_stack.Rows[this.dt_BSuip_stack.Rows.Count - 1]["mAnalCost_1"].ToString(), false);
            }
            else
            {
                // Reached when a purchase row covers the date but no list row does. The price
                // becomes 0.
                dp_master_un_cost = 0.0;
            }
            return 1;
        }

        /// <summary>
        /// Takes mMaxCost from the first st_BJaer row covering the date. Under rule F it may
        /// replace that with a purchase cost from dt_YOjae_stack. An empty list forces the price to
        /// 0, whereas an uncovered date with rows present keeps the caller's value.
        /// </summary>
        private int tr_auto_get_master_un_cost_tbjbf30(BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code, string cp_adpt_dt, ref double dp_master_un_cost)
        {
            if (this.tr_auto_select_tbjbf30(clsPBT, cp_code) == -1)
            {
                return -1;
            }
            if (this.st_BJaer.Count == 0)
            {
                dp_master_un_cost = 0.0;
                return 1;
            }
            char cBuyFound = 'N';
            int index = 0;
            // index ends at the covering row, or at st_BJaer.Count when none covers the date. That
            // count is what the rule-F test below checks.
            while (index < this.st_BJaer.Count)
            {
                if ((this.st_BJaer[index].cdApplyStart.CompareTo(cp_adpt_dt) <= 0) && (this.st_BJaer[index].cdApplyEnd.CompareTo(cp_adpt_dt) >= 0))
                {
                    dp_master_un_cost = this.st_BJaer[index].mMaxCost;
                    break;
                }
                index++;
            }
            // Only with rule F "Y"; here the comparison is untrimmed, unlike the drug path. If no
            // row covered the date, the price is left as it is.
            if ((this.str_Rule_F == "Y") && (index < this.st_BJaer.Count))
            {
                int nListRow = index;
                // Pay kind "2" always uses the max cost and skips the purchase lookup.
                if (this.st_BJaer[nListRow].cPayGubun == "2")
                {
                    dp_master_un_cost = this.st_BJaer[nListRow].mMaxCost;
                    return 1;
                }
                // Pay kinds "6" and "7" also keep the max cost for these institution types. A
                // third character of '3' or '5' qualifies, and so does '9' unless the fourth
                // character is '2'. When the third character is '9', cYkiho must have at least
                // four characters.
                if (((this.st_BJaer[nListRow].cPayGubun == "6") || (this.st_BJaer[nListRow].cPayGubun == "7")) && (((cYkiho[2] == '3') || (cYkiho[2] == '5')) || ((cYkiho[2] == '9') && (cYkiho[3] != '2'))))
                {
                    dp_master_un_cost = this.st_BJaer[nListRow].mMaxCost;
                    return 1;
                }
                // Purchase rows are loaded for the strYkiho field, not for the cYkiho parameter.
                if (this.tr_auto_select_tbjbf10(clsPBT, this.strYkiho, cp_code) == -1)
                {
                    return -1;
                }
                cBuyFound = 'N';
                index = 0;
                // index ends at the first purchase row whose buy date is on or before the apply
                // date and whose term end is on or after it. When none qualifies, it ends at the
                // row count.
                while (index < this.dt_YOjae_stack.Rows.Count)
                {
                    if ((this.dt_YOjae_stack.Rows[index]["cdBuy"].ToString().CompareTo(cp_adpt_dt) <= 0) && (this.dt_YOjae_stack.Rows[index]["cdInTerm"].ToString().CompareTo(cp_adpt_dt) >= 0))
                    {
                        cBuyFound = 'Y';
                        break;
                    }
                    index++;
                }
                if (cBuyFound == 'N')
                {
                    index = 0;
                    while (index < this.dt_YOjae_stack.Rows.Count)
                    {
                        if (((this.dt_YOjae_stack.Rows[index]["cdBuy"].ToString().CompareTo(cp_adpt_dt) <= 0) && (this.dt_YOjae_stack.Rows[index]["cdInTerm"].ToString().CompareTo(cp_adpt_dt) >= 0)) && (TrFuncs.StrToDouble(this.dt_YOjae_stack.Rows[index]["mInCost"].ToString(), false) == dp_master_un_cost))
                        {
                            break;
                        }
                        index++;
                    }
                }
                // A max cost of zero or less means no cap, and an in-range purchase cost is taken
                // as is. If index equals the row count, both branches leave the max-cost price in
                // place.
                if (this.st_BJaer[nListRow].mMaxCost <= 0)
                {
                    if ((this.dt_YOjae_stack.Rows.Count > index) && (TrFuncs.StrToDouble(this.dt_YOjae_stack.Rows[index]["mInCost"].ToString(), false) != dp_master_un_cost))
                    {
                        dp_master_un_cost = TrFuncs.StrToDouble(this.dt_YOjae_stack.Rows[index]["mInCost"].ToString(), false);
                    }
                }
                else if (this.dt_YOjae_stack.Rows.Count > index)
                {
                    // With a positive cap, a purchase cost at or below mMaxCost wins and a higher
                    // one is replaced by the cap. Example: cap 500 with purchase 450 gives 450,
                    // and with purchase 520 gives 500.
                    if (TrFuncs.StrToDouble(this.dt_YOjae_stack.Rows[index]["mInCost"].ToString(), false) <= this.st_BJaer[nListRow].mMaxCost)
                    {
                        if (TrFuncs.StrToDouble(this.dt_YOjae_stack.Rows[index]["mInCost"].ToString(), false) != dp_master_un_cost)
                        {
                            dp_master_un_cost = TrFuncs.StrToDouble(this.dt_YOjae_stack.Rows[index]["mInCost"].ToString(), false);
                        }
                    }
                    else
                    {
                        dp_master_un_cost = this.st_BJaer[nListRow].mMaxCost;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Takes mInAmount from the first dt_YJoje_stack row covering the date. The rows are loaded
        /// for this institution and code. With no match the price stays as passed.
        /// </summary>
        private int tr_auto_get_master_un_cost_tbjbh10(BizLoadBase.clsLoadBase clsPBT, string cYkiho, string cp_code, string cp_adpt_dt, ref double dp_master_un_cost)
        {
            if (this.tr_auto_select_tbjbh10(clsPBT, cYkiho, cp_code) == -1)
            {
                return -1;
            }
            for (int i = 0; i < this.dt_YJoje_stack.Rows.Count; i++)
            {
                if ((this.dt_YJoje_stack.Rows[i]["cdApplyStart"].ToString().CompareTo(cp_adpt_dt) <= 0) && (this.dt_YJoje_stack.Rows[i]["cdApplyEnd"].ToString().CompareTo(cp_adpt_dt) >= 0))
                {
                    dp_master_un_cost = TrFuncs.StrToDouble(this.dt_YJoje_stack.Rows[i]["mInAmount"].ToString(), false);
                    break;
                }
            }
            return 1;
        }

        /// <summary>
        /// Computes the group-payment figures for one record, using rates from the dt_NewDrg_stack
        /// row that covers the admission date. sGubun selects the output. "1" gives the patient
        /// share in PoGwalKumAek, and "2" and "5" give the group amount. "3" classifies the stay
        /// length into nHwnaJaBunRyuCode_Check, and "4" gives group plus outside amounts. "-1" only
        /// loads rates. Other sGubun values leave both outputs untouched and return 1.
        /// </summary>
        private int PoGwalKumAek_Compute(BizLoadBase.clsLoadBase clsPBT, bool bFirst, string sYkiho, Torvero.BizSamLoad.clsZMyung cZMyung, long nSikDae_Total_Kumaek, long nSHang_Total_Kumaek, long nBoninBudamRate, string sGubun, string strIpWonDate, string strJinStart, bool bBohum, string ChungGubun, ref string nHwnaJaBunRyuCode_Check, ref double PoGwalKumAek)
        {
            double dAvgDay = 0.0;
            int nLowDay = 0;
            int nMaxDay = 0;
            int nExtraDay = 0;
            double dDayAmt = 0.0;
            double dStdAmt = 0.0;
            double dInDayAmt = 0.0;
            double dInStdAmt = 0.0;
            double dBonin = 0.0;
            double dShareRate = 0.0;
            double dStdShare = 0.0;
            double dGroupAmt = 0.0;
            double dOutAmt = 0.0;
            double dExtraShare = 0.0;
            double dIncenRate = 0.0;
            string sDrgGroup = "";
            bool bNormalStay = false;
            // The table is cleared and reloaded only when bFirst is true. Otherwise the rows from
            // the previous call are reused, so the first call for a record must pass true.
            if (bFirst)
            {
                this.dt_NewDrg_stack.Rows.Clear();
                clsPBT.LoadNewDRG(sYkiho, cZMyung.cDrgNum.Trim(), ref this.dt_NewDrg_stack);
            }
            if (this.dt_NewDrg_stack.Rows.Count > 0)
            {
                int index = 0;
                while (index < this.dt_NewDrg_stack.Rows.Count)
                {
                    // StrNCmp compares the first eight characters, and the first covering row
                    // wins. If no row covers the admission date, every amount stays 0 and
                    // dIncenRate stays 0, so the incentive branches are skipped.
                    if ((TrFuncs.StrNCmp(this.dt_NewDrg_stack.Rows[index]["cdApplyStart"].ToString(), strIpWonDate, 8) <= 0) && (TrFuncs.StrNCmp(this.dt_NewDrg_stack.Rows[index]["cdApplyEnd"].ToString(), strIpWonDate, 8) >= 0))
                    {
                        dAvgDay = TrFuncs.StrToDouble(this.dt_NewDrg_stack.Rows[index]["mAvgDay"].ToString(), true);
                        nLowDay = TrFuncs.StrToInt(this.dt_NewDrg_stack.Rows[index]["mLowDay"].ToString(), true);
                        nMaxDay = TrFuncs.StrToInt(this.dt_NewDrg_stack.Rows[index]["mMaxDay"].ToString(), true);
                        // DRGMaxDayilSu is shared state set as a side effect, including on the
                        // sGubun "-1" path.
                        this.DRGMaxDayilSu = nMaxDay;
                        // bBohum selects the insured columns or the B-prefixed columns. The same
                        // flag later sets the share rate to 0.2 or 0.1.
                        if (bBohum)
                        {
                            dDayAmt = TrFuncs.StrToDouble(this.dt_NewDrg_stack.Rows[index]["mIldAmount"].ToString(), true);
                            dStdAmt = TrFuncs.StrToDouble(this.dt_NewDrg_stack.Rows[index]["mStdAmount"].ToString(), true);
                            dInDayAmt = TrFuncs.StrToDouble(this.dt_NewDrg_stack.Rows[index]["mInIldAmount"].ToString(), true);
                            dInStdAmt = TrFuncs.StrToDouble(this.dt_NewDrg_stack.Rows[index]["mInStdAmount"].ToString(), true);
                        }
                        else
                        {
                            dDayAmt = TrFuncs.StrToDouble(this.dt_NewDrg_stack.Rows[index]["mBIldAmount"].ToString(), true);
                            dStdAmt = TrFuncs.StrToDouble(this.dt_NewDrg_stack.Rows[index]["mBStdAmount"].ToString(), true);
                            dInDayAmt = TrFuncs.StrToDouble(this.dt_NewDrg_stack.Rows[index]["mInBIldAmount"].ToString(), true);
                            dInStdAmt = TrFuncs.StrToDouble(this.dt_NewDrg_stack.Rows[index]["mInBStdAmount"].ToString(), true);
                        }
                        if (this.dt_NewDrg_stack.Rows[index]["mIncenRate"].ToString().Trim() != "")
                        {
                            // The rate is stored as a multiplier. Example: mIncenRate 5 gives
                            // 1.05. A blank value leaves 0.0, which the > 0 tests treat as no
                            // incentive.
                            dIncenRate = (TrFuncs.StrToDouble(this.dt_NewDrg_stack.Rows[index]["mIncenRate"].ToString(), true) / 100.0) + 1.0;
                        }
                        break;
                    }
                    index++;
                }
                // "-1" returns 0 after loading the rate row and setting DRGMaxDayilSu, leaving
                // PoGwalKumAek and the classification flag untouched.
                if (sGubun == "-1")
                {
                    return 0;
                }
                if (bBohum)
                {
                    dShareRate = 0.2;
                }
                else
                {
                    dShareRate = 0.1;
                }
                if (sGubun == "1")
                {
                    // The first four characters of cDrgNum are compared with StrNCmp. Groups from
                    // "U010" to "V610" inclusive take the short-stay formula whatever the length
                    // of stay.
                    sDrgGroup = TrFuncs.MidX(cZMyung.cDrgNum, 1, 4);
                    if ((TrFuncs.StrNCmp(sDrgGroup, "U010", 4) >= 0) && (TrFuncs.StrNCmp(sDrgGroup, "V610", 4) <= 0))
                    {
                        bNormalStay = true;
                    }
                    if (ChungGubun == "8")
                    {
                        // For claim kind "8", GetDayCnt of the admission date and strJinStart
                        // gives extra days. These are added to nNewon in the stay-length tests.
                        nExtraDay = TrFuncs.GetDayCnt(strIpWonDate, strJinStart);
                    }
                    else
                    {
                        nExtraDay = 0;
                    }
                    if ((TrFuncs.StrNCmp(strIpWonDate, "20150415", 8) >= 0) && (dIncenRate > 0.0))
                    {
                        // dGroupAmt is first the group amount with incentive, for dates from 20150415,
                        // or the inpatient amount, for dates from 20140101. dOutAmt is the part of
                        // the total outside the group, and dGroupAmt is then recomputed as the base
                        // group amount.
                        dGroupAmt = TrFuncs.RoundUp10(TrFuncs.RoundUp10(dStdAmt + ((cZMyung.nNewon - dAvgDay) * dDayAmt)) * dIncenRate);
                    }
                    else if (TrFuncs.StrNCmp(strIpWonDate, "20140101", 8) >= 0)
                    {
                        dGroupAmt = TrFuncs.RoundUp10(dInStdAmt + ((cZMyung.nNewon - dAvgDay) * dInDayAmt));
                    }
                    dOutAmt = cZMyung.mPogwalChong - dGroupAmt;
                    // Before 20140101, dOutAmt is never reassigned after this point and stays 0.
                    // Those branches use mPogwalChong instead.
                    dGroupAmt = TrFuncs.RoundUp10(dStdAmt + ((cZMyung.nNewon - dAvgDay) * dDayAmt));
                    // Example: nNewon 4, nExtraDay 0 and dAvgDay 5.3 give 4 <= 5.3, so the
                    // short-stay formula applies.
                    if (((cZMyung.nNewon + nExtraDay) <= dAvgDay) || bNormalStay)
                    {
                        if (bBohum)
                        {
                            if (TrFuncs.StrNCmp(strIpWonDate, "20140101", 8) >= 0)
                            {
                                // Example: group plus outside 1,000,000, meals 50,000, other
                                // 100,000 at rate 30. That gives 850,000 * 0.2 + 25,000 + 30,000 =
                                // 225,000 before KumAek. Meals are always charged at half.
                                dBonin = KumAek((((dGroupAmt + dOutAmt) - (nSHang_Total_Kumaek + nSikDae_Total_Kumaek)) * dShareRate) + (nSikDae_Total_Kumaek * 0.5) + (nSHang_Total_Kumaek * (TrFuncs.StrToDouble(nBoninBudamRate.ToString(), true) / 100.0)), 1.0);
                            }
                            else
                            {
                                dBonin = KumAek(((cZMyung.mPogwalChong - (nSHang_Total_Kumaek + nSikDae_Total_Kumaek)) * dShareRate) + (nSikDae_Total_Kumaek * 0.5) + (nSHang_Total_Kumaek * (TrFuncs.StrToDouble(nBoninBudamRate.ToString(), true) / 100.0)), 1.0);
                            }
                        }
                        else if (TrFuncs.StrNCmp(strIpWonDate, "20140101", 8) >= 0)
                        {
                            dBonin = KumAek(((dGroupAmt + dOutAmt) - nSikDae_Total_Kumaek) * dShareRate, 1.0);
                        }
                        else
                        {
                            dBonin = KumAek((cZMyung.mPogwalChong - nSikDae_Total_Kumaek) * dShareRate, 1.0);
                        }
                        // For patient type "94", when the behaviour total exceeds the group total
                        // by more than 0x1e8480 (2,000,000), 20% of the part above that threshold
                        // is added. Example: a difference of 2,500,000 adds 100,000.
                        if (((cZMyung.mHangwiChong - cZMyung.mPogwalChong) > 0x1e8480L) && (cZMyung.cHwanjaBun.Trim() == "94"))
                        {
                            PoGwalKumAek = KumAek(dBonin + ((cZMyung.mHangwiChong - cZMyung.mPogwalChong - 0x1e8480L) * 0.2), 1.0);
                        }
                        else
                        {
                            PoGwalKumAek = dBonin;
                        }
                    }
                    else if ((cZMyung.nNewon + nExtraDay) > dAvgDay)
                    {
                        if (bBohum)
                        {
                            // On a long stay the insured share is 20% of the standard amount plus
                            // 23% of the part above it. Example: dStdAmt 1,000,000 and dGroupAmt
                            // 1,300,000 give 200,000 + 69,000, before the non-group part is added.
                            dStdShare = dStdAmt * 0.2;
                            if (TrFuncs.StrNCmp(strIpWonDate, "20140101", 8) >= 0)
                            {
                                dExtraShare = (dGroupAmt - dStdAmt) * 0.23;
                            }
                            else
                            {
                                dExtraShare = (cZMyung.mPogwal - dStdAmt) * 0.23;
                            }
                            // The non-group part here is always mPogwalChong - mPogwal, whichever
                            // date rule set dExtraShare.
                            dBonin = KumAek((dStdShare + dExtraShare) + (((cZMyung.mPogwalChong - cZMyung.mPogwal) - (nSHang_Total_Kumaek + nSikDae_Total_Kumaek)) * dShareRate) + (nSikDae_Total_Kumaek * 0.5) + (nSHang_Total_Kumaek * (TrFuncs.StrToDouble(nBoninBudamRate.ToString(), true) / 100.0)), 1.0);
                            if (((cZMyung.mHangwiChong - cZMyung.mPogwalChong) > 0x1e8480L) && (cZMyung.cHwanjaBun.Trim() == "94"))
                            {
                                PoGwalKumAek = KumAek(dBonin + ((cZMyung.mHangwiChong - cZMyung.mPogwalChong - 0x1e8480L) * 0.2), 1.0);
                            }
                            else
                            {
                                PoGwalKumAek = dBonin;
                            }
                        }
                        else
                        {
                            // Non-insured long stays use the same share formula as short stays.
                            // For type "94" they add 10% of the excess instead of 20%.
                            if (TrFuncs.StrNCmp(strIpWonDate, "20140101", 8) >= 0)
                            {
                                dBonin = KumAek(((dGroupAmt + dOutAmt) - nSikDae_Total_Kumaek) * dShareRate, 1.0);
                            }
                            else
                            {
                                dBonin = KumAek((cZMyung.mPogwalChong - nSikDae_Total_Kumaek) * dShareRate, 1.0);
                            }
                            if (((cZMyung.mHangwiChong - cZMyung.mPogwalChong) > 0x1e8480L) && (cZMyung.cHwanjaBun.Trim() == "94"))
                            {
                                PoGwalKumAek = KumAek(dBonin + ((cZMyung.mHangwiChong - cZMyung.mPogwalChong - 0x1e8480L) * 0.1), 1.0);
                            }
                            else
                            {
                                PoGwalKumAek = dBonin;
                            }
                        }
                    }
                }
                else if (sGubun == "2")
                {
                    if (ChungGubun == "8")
                    {
                        nExtraDay = TrFuncs.GetDayCnt(strIpWonDate, strJinStart);
                        if ((TrFuncs.StrNCmp(strIpWonDate, "20150415", 8) >= 0) && (dIncenRate > 0.0))
                        {
                            // Here the extra days nExtraDay are multiplied by the per-day amount, but
                            // the average days dAvgDay are not, because of operator precedence. This
                            // differs from the parenthesized forms below.
                            PoGwalKumAek = TrFuncs.RoundUp10(TrFuncs.RoundUp10(dStdAmt + ((cZMyung.nNewon + nExtraDay) - dAvgDay) * dDayAmt) * dIncenRate);
                        }
                        else if (TrFuncs.StrNCmp(strIpWonDate, "20140101", 8) >= 0)
                        {
                            // The per-day column dInDayAmt multiplies as the existing note
                            // describes for the incentive case.
                            PoGwalKumAek = TrFuncs.RoundUp10(dInStdAmt + ((cZMyung.nNewon + nExtraDay) - dAvgDay) * dInDayAmt);
                        }
                        else
                        {
                            PoGwalKumAek = TrFuncs.RoundUp10(dInStdAmt + ((cZMyung.nNewon + nExtraDay) - dAvgDay) * dInDayAmt);
                        }
                    }
                    else if ((TrFuncs.StrNCmp(strIpWonDate, "20150415", 8) >= 0) && (dIncenRate > 0.0))
                    {
                        // Example: dStdAmt 1000, nNewon 7, dAvgDay 5 and dDayAmt 100 give 1200
                        // before RoundUp10. With incentive 1.05, that rounded value is multiplied
                        // and passed through RoundUp10 again.
                        PoGwalKumAek = TrFuncs.RoundUp10(TrFuncs.RoundUp10(dStdAmt + ((cZMyung.nNewon - dAvgDay) * dDayAmt)) * dIncenRate);
                    }
                    else if (TrFuncs.StrNCmp(strIpWonDate, "20140101", 8) >= 0)
                    {
                        PoGwalKumAek = TrFuncs.RoundUp10(dInStdAmt + ((cZMyung.nNewon - dAvgDay) * dInDayAmt));
                    }
                    else
                    {
                        PoGwalKumAek = TrFuncs.RoundUp10(dStdAmt + ((cZMyung.nNewon - dAvgDay) * dDayAmt));
                    }
                }
                else if (sGubun == "3")
                {
                    // Example: with nLowDay 2 and nMaxDay 10, a stay of 1 gives "1", 11 gives "2",
                    // and any stay from 2 to 10 gives "0". Both bounds count as inside.
                    if (nLowDay > cZMyung.nNewon)
                    {
                        nHwnaJaBunRyuCode_Check = "1";
                    }
                    else if (nMaxDay < cZMyung.nNewon)
                    {
                        nHwnaJaBunRyuCode_Check = "2";
                    }
                    else
                    {
                        nHwnaJaBunRyuCode_Check = "0";
                    }
                }
                else if (sGubun == "4")
                {
                    // "4" has no branch for the earlier date rule: without incentive it always
                    // uses the inpatient columns to split off dOutAmt. It then returns the base
                    // group amount plus that outside part.
                    if ((TrFuncs.StrNCmp(strIpWonDate, "20150415", 8) >= 0) && (dIncenRate > 0.0))
                    {
                        dGroupAmt = TrFuncs.RoundUp10(TrFuncs.RoundUp10(dStdAmt + ((cZMyung.nNewon - dAvgDay) * dDayAmt)) * dIncenRate);
                    }
                    else
                    {
                        dGroupAmt = TrFuncs.RoundUp10(dInStdAmt + ((cZMyung.nNewon - dAvgDay) * dInDayAmt));
                    }
                    dOutAmt = cZMyung.mPogwalChong - dGroupAmt;
                    dGroupAmt = TrFuncs.RoundUp10(dStdAmt + ((cZMyung.nNewon - dAvgDay) * dDayAmt));
                    if (cZMyung.cHwanjaBun.Trim() == "94")
                    {
                        PoGwalKumAek = (dGroupAmt + dOutAmt) + (cZMyung.mHangwiChong - cZMyung.mPogwalChong - 0x1e8480L);
                    }
                    else
                    {
                        PoGwalKumAek = dGroupAmt + dOutAmt;
                    }
                }
                else if (sGubun == "5")
                {
                    // "5" differs from "2" only when the claim kind is not "8". There it always
                    // uses the base standard formula, with no incentive or inpatient columns.
                    if (ChungGubun == "8")
                    {
                        nExtraDay = TrFuncs.GetDayCnt(strIpWonDate, strJinStart);
                        if ((TrFuncs.StrNCmp(strIpWonDate, "20150415", 8) >= 0) && (dIncenRate > 0.0))
                        {
                            PoGwalKumAek = TrFuncs.RoundUp10(TrFuncs.RoundUp10(dStdAmt + ((cZMyung.nNewon + nExtraDay) - dAvgDay) * dDayAmt) * dIncenRate);
                        }
                        else
                        {
                            PoGwalKumAek = TrFuncs.RoundUp10(dInStdAmt + ((cZMyung.nNewon + nExtraDay) - dAvgDay) * dInDayAmt);
                        }
                    }
                    else
                    {
                        PoGwalKumAek = TrFuncs.RoundUp10(dStdAmt + ((cZMyung.nNewon - dAvgDay) * dDayAmt));
                    }
                }
            }
            else
            {
                // No group rows loaded: the flag becomes "-1", PoGwalKumAek is left unchanged, and
                // 1 is returned, even for sGubun "-1".
                dAvgDay = 0.0;
                nLowDay = 0;
                nMaxDay = 0;
                dDayAmt = 0.0;
                dStdAmt = 0.0;
                nHwnaJaBunRyuCode_Check = "-1";
            }
            return 1;
        }

        /// <summary>
        /// Checks one prescription entry against the master lists, copies code attributes onto
        /// cZCbSs, and writes warnings. It returns -1 only when a check or pay-type loader returns
        /// -1. A missing code or a flagged pay type is reported through WriteError and still
        /// returns 1.
        /// </summary>
        private int Check_ChuBang_Master(BizLoadBase.clsLoadBase clsPBT, ref clsZChubang cZCbSs, Torvero.BizSamLoad.clsZMyung cZMyung, clsZChung cZChung, ref int ip_ln_no_pr_adjst_no, ref bool bTuyeRoute_B, ref bool bTuyeRoute_C)
        {
            char cExist = 'Y';
            char cPayOk = 'Y';
            string sCodeName = "", str_cs_buy_mode = "", sLowCostAddYn = "";
            string sPayType = "0";
            cPayOk = 'Y';
            // The first eight characters of cChebangNum serve as the lookup date. An invalid value
            // falls back to "19000101" so the lookups still run.
            string sChebangDate = TrFuncs.MidX(cZCbSs.cChebangNum, 1, 8);
            if (!TrFuncs.IsValidDateTime(sChebangDate))
            {
                sChebangDate = "19000101";
            }
            // Flag '3' checks st_BYaka through tbjbd40 and '4' checks st_BWonrs through tbjbe20.
            // '5' only copies an empty name, and any other flag is reported as missing and not
            // payable.
            switch (cZCbSs.cGubun.ToString()[0])
            {
                case '3':
                    if (this.tr_auto_check_tbjbd40(clsPBT, cZCbSs.cCode.Trim(), sChebangDate, ref cExist, ref sCodeName, ref str_cs_buy_mode, ref sLowCostAddYn) == -1)
                    {
                        return -1;
                    }
                    if (this.tr_auto_get_pay_type_tbjbd40(clsPBT, cZCbSs.cCode.Trim(), sChebangDate, ref sPayType) == -1)
                    {
                        return -1;
                    }
                    // sPayType starts as "0". Types 1, 2, 3, 4, 5, 7 and 9 are flagged. "8" is
                    // flagged only when cGongsang is not "1" and bJabo is false, and every other
                    // value passes.
                    if ((sPayType == "3") || (sPayType == "4"))
                    {
                        cPayOk = 'N';
                    }
                    else if ((sPayType == "5") || (sPayType == "9"))
                    {
                        cPayOk = 'N';
                    }
                    else if (((sPayType == "1") || (sPayType == "2")) || (sPayType == "7"))
                    {
                        cPayOk = 'N';
                    }
                    else if (((sPayType == "8") && (cZMyung.cGongsang.Trim() != "1")) && !this.bJabo)
                    {
                        cPayOk = 'N';
                    }
                    // Scans st_BYaka as currently filled for a row with the same trimmed code
                    // covering the date. mCost includes mLowAddCost. bTuyeRoute_B and bTuyeRoute_C
                    // are only ever set to true here, never reset.
                    for (int i = 0; i < this.st_BYaka.Count; i++)
                    {
                        if (((this.st_BYaka[i].cCode.Trim() == cZCbSs.cCode.Trim()) && (TrFuncs.StrNCmp(this.st_BYaka[i].cdApplyStart, sChebangDate, 8) <= 0)) && (TrFuncs.StrNCmp(this.st_BYaka[i].cdApplyEnd, sChebangDate, 8) >= 0))
                        {
                            cZCbSs.cTuyeRoute = this.st_BYaka[i].cTuyeRoute;
                            cZCbSs.cATCCode = this.st_BYaka[i].cGeCode;
                            cZCbSs.cEffectCode = this.st_BYaka[i].cEffectCode.Trim();
                            cZCbSs.cEffectBunru = this.st_BYaka[i].cEffectBunru.Trim();
                            cZCbSs.vcDanwi = this.st_BYaka[i].vcDanwi;
                            cZCbSs.vcKukek = this.st_BYaka[i].vcKukek;
                            cZCbSs.mCost = this.st_BYaka[i].mCost + this.st_BYaka[i].mLowAddCost;
                            string cTuyeRoute = this.st_BYaka[i].cTuyeRoute;
                            if ((cTuyeRoute == "A") || (cTuyeRoute == "B"))
                            {
                                bTuyeRoute_B = true;
                            }
                            else if (cTuyeRoute == "C")
                            {
                                bTuyeRoute_C = true;
                            }
                            break;
                        }
                    }
                    // sCodeName stays empty unless the check call filled it.
                    cZCbSs.vcCodeName = sCodeName;
                    break;

                case '4':
                    // Codes starting D–G or K–M go to the tbjbe20 check, and any other code counts
                    // as missing. Trim()[0] throws on a blank code.
                    if (((cZCbSs.cCode.Trim()[0] >= 'D') && (cZCbSs.cCode.Trim()[0] <= 'G')) || ((cZCbSs.cCode.Trim()[0] >= 'K') && (cZCbSs.cCode.Trim()[0] <= 'M')))
                    {
                        if (this.tr_auto_check_tbjbe20(clsPBT, cZCbSs.cCode.Trim(), sChebangDate, ref cExist, ref sCodeName) == -1)
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        cExist = 'N';
                    }
                    for (int j = 0; j < this.st_BWonrs.Count; j++)
                    {
                        if (((this.st_BWonrs[j].cCode.Trim() == cZCbSs.cCode.Trim()) && (TrFuncs.StrNCmp(this.st_BWonrs[j].cdApplyStart, sChebangDate, 8) <= 0)) && (TrFuncs.StrNCmp(this.st_BWonrs[j].cdApplyEnd, sChebangDate, 8) >= 0))
                        {
                            // List entries clear the route, ATC and effect code and copy only the
                            // effect class, unit and size.
                            cZCbSs.cTuyeRoute = string.Empty;
                            cZCbSs.cATCCode = string.Empty;
                            cZCbSs.cEffectCode = string.Empty;
                            cZCbSs.cEffectBunru = this.st_BWonrs[j].cEffectBunru;
                            cZCbSs.vcDanwi = this.st_BWonrs[j].vcDanwi;
                            cZCbSs.vcKukek = this.st_BWonrs[j].vcKukek;
                            break;
                        }
                    }
                    cZCbSs.vcCodeName = sCodeName;
                    // Only codes starting D–G get a pay-type check, so K–M codes are never flagged
                    // as non-payable. Types 1, 3 and 9 are flagged.
                    if ((cZCbSs.cCode.Trim()[0] >= 'D') && (cZCbSs.cCode.Trim()[0] <= 'G'))
                    {
                        if (this.tr_auto_get_pay_type_tbjbe20(clsPBT, cZCbSs.cCode.Trim(), sChebangDate, ref sPayType) == -1)
                        {
                            return -1;
                        }
                        if (sPayType == "1")
                        {
                            cPayOk = 'N';
                        }
                        else if ((sPayType == "3") || (sPayType == "9"))
                        {
                            cPayOk = 'N';
                        }
                    }
                    break;

                case '5':
                    cZCbSs.vcCodeName = sCodeName;
                    break;

                default:
                    cZCbSs.vcCodeName = sCodeName;
                    cExist = 'N';
                    cPayOk = 'N';
                    break;
            }
            // A missing code writes WW0021 and returns at once, so a pay-type warning is never
            // written for the same entry. WW0023 is written only for codes that exist.
            if (cExist == 'N')
            {
                this.WriteError(FORM_ADJUST, "WW0021", cZCbSs.cIlyun, 4, cZCbSs.nLine, cZCbSs.cCode, "처방전 표준코드 Not Found", "", cZCbSs.cChebangNum);
                return 1;
            }
            if (cPayOk == 'N')
            {
                this.WriteError(FORM_ADJUST, "WW0023", cZCbSs.cIlyun, 4, cZCbSs.nLine, cZCbSs.cCode, "처방전 급여구분 오류", "", cZCbSs.cChebangNum);
            }
            return 1;
        }

        /// <summary>
        /// First passes every cZSangList entry through gifp_get_sang_sex, whose outputs land in
        /// locals that are overwritten on each pass. Then it stores a name from tbjbd10 on each
        /// cZJinList entry. cZSangList[0] throws when the list is empty. Results of the lookups are
        /// not checked, and 1 is always returned.
        /// </summary>
        public int get_master_CodeName(ref clsLayout cSL, ref clsLoadBase clsPBT)
        {
            int pi_age = 0;
            int pi_age_year = 0;
            int index = 0;
            int nJinIdx = 0;
            char pcp_op_flag = 'N';
            char pcp_pay_kind = 'N';
            char pcp_pay_integrated = 'N';
            string pcp_jDrug_name = string.Empty;
            string pcp_gesiil = string.Empty;
            clsZSangList cZSangList = cSL.cZSangList;
            clsZJinList cZJinList = cSL.cZJinList;
            // The delegate field is reassigned on every call, so gifp_get_sang_sex always points
            // at tr_auto_get_sang_sex afterwards.
            this.gifp_get_sang_sex = new tr_delegate_get_sang_sex(this.tr_auto_get_sang_sex);
            while (index < cZSangList.Count)
            {
                pcp_op_flag = 'N';
                pcp_pay_kind = 'N';
                pcp_pay_integrated = 'N';
                this.gifp_get_sang_sex(clsPBT, cZSangList[index].cSang, cZSangList[index].cdGesiil, "", ref pcp_pay_integrated, ref pcp_pay_kind, ref pcp_op_flag, ref pcp_jDrug_name, ref pi_age, ref pi_age_year);
                index++;
            }
            // The first diagnosis entry's cdGesiil is the date used for every list lookup.
            pcp_gesiil = cZSangList[0].cdGesiil;
            while (nJinIdx < cZJinList.Count)
            {
                pcp_pay_integrated = 'N';
                // The name is reset before each lookup, so an entry with no match gets an empty
                // name instead of the previous entry's.
                pcp_jDrug_name = string.Empty;
                this.tr_auto_check_tbjbd10(clsPBT, cZJinList[nJinIdx].cCode, pcp_gesiil, ref pcp_pay_integrated, ref pcp_jDrug_name);
                cZJinList[nJinIdx].vcCodeName = pcp_jDrug_name;
                nJinIdx++;
            }
            return 1;
        }
    }
}
