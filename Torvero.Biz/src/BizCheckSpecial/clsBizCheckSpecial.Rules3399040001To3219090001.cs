/*
 * Runs a group of claim-review rules over the task items of one rule number and, for each item,
 * records an adjustment, a review message or nothing. The routines share one shape. All but one
 * sort the task array first when cIsSort is 'Y', then walk it from index 0 in a do-while that
 * stops at the array's end or at an item whose rule number no longer matches strRuleNum over 10
 * characters. Per-claim lookups (diagnosis presence, earlier-treatment amounts, age, sex, clause
 * class, department count) run only when the spec sequence number changes, or in some routines the
 * grant or rule number, and are reused for the items that follow. Outcome and lookup codes are
 * built by appending a suffix to the rule prefix, a lookup flag counts as found only when it
 * equals 'Y', and every routine returns 0, so results leave only through the insert and message
 * calls.
 */
using BizMasterObject;
using System;
using System.Collections;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Checks each item of the current rule: no matching diagnosis gives the first adjustment
        /// code, and a diagnosis without an earlier treatment (amount 0.0) gives the "02" code.
        /// Returns 0 in every path.
        /// </summary>
        private int tr_expert_check_3399040001(S_TASK[] sPrmTaskArr)
        {
            // cSangExists and dSunhaeng carry the per-claim lookup results across loop iterations:
            // they are overwritten when a new spec sequence number starts and are then read by
            // every following item of that claim.
            char cSangExists = 'N';
            int i;
            double dSunhaeng = 0.0;
            S_TASK sTask = sPrmTaskArr[0];
            int num = 0;
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[num];
            // Codes are built by appending a suffix to the rule prefix. CONST_STR_PREC_01 gives
            // the first adjustment code and "02" the second, while four-digit suffixes such as
            // "0001" name the diagnosis and earlier-treatment lookups.
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strPrevSpecSeqNo = "".PadRight(5);
            // Sorting first matters: the change detection on cSpecSeqNo below only works when
            // items of one claim are adjacent.
            if (cIsSort == 'Y')
            {
                // The sort reorders the task array and receives nTaskCnt by reference, so the
                // count it leaves behind is what later code sees.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            num = (i = 0);
            // sTask is read again after the sort because index 0 may now hold a different item
            // than before.
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[num];
            // Being a do-while, the loop judges the first item without the rule-number test. Later
            // items are judged only while their cRuleNo matches strRuleNum over 10 characters.
            do
            {
                // strPrevSpecSeqNo starts as five spaces, so the first item always differs from it
                // and triggers the lookups before any item is judged.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // The diagnosis flag and the earlier-treatment amount are computed once per
                    // spec sequence number; later items with the same number reuse them, which
                    // relies on the sort keeping items of one claim together.
                    cSangExists = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    dSunhaeng = tr_expert_sunhaeng_exists(sTask, strNum3, "X", "Y");
                }
                // A missing diagnosis is tested first and always wins; the earlier-treatment
                // amount is consulted only when the diagnosis is present. For example, diagnosis
                // 'Y' with amount 0.0 gets the "02" code, while diagnosis 'Y' with amount 3.0 gets
                // nothing recorded.
                if (cSangExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (dSunhaeng == 0.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, strNum, "B", "X");
                }
                // The index is advanced and checked against the array length before the next
                // element is read, so a run that reaches the last element stops without indexing
                // past the array.
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Needs the diagnosis; with it, a male patient gets the "02" adjustment and any other sex
        /// only gets a review message.
        /// </summary>
        private int tr_expert_check_3399060001(S_TASK[] sPrmTaskArr)
        {
            // cSex is cached per claim together with the diagnosis flag and is read by every item
            // of that claim.
            char cSex = 'N';
            char cSangExists = 'N';
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strPrevSpecSeqNo = "".PadRight(5);
            string strDiagFrDt = string.Empty;
            string strJuminNo = string.Empty;
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Diagnosis and sex lookups run only when the spec sequence number changes, so
                    // items of one claim reuse the same result and the lookups are not repeated
                    // per item.
                    cSangExists = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    // The patient's registration number and diagnosis start date are taken from
                    // the first s_Mynae entry matching this spec sequence number; they stay empty
                    // when no entry matches.
                    strDiagFrDt = string.Empty;
                    strJuminNo = string.Empty;
                    // Only the first nSujinCnt entries of s_Mynae are searched, and the search
                    // stops at the first entry whose spec sequence number matches.
                    for (int j = 0; j < nSujinCnt; j++)
                    {
                        if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[j].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref strDiagFrDt, s_Mynae[j].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref strJuminNo, s_Mynae[j].cPatJuminNo, 13);
                            break;
                        }
                    }
                    // The sex comes from the registration number found above. When no entry
                    // matched, the empty string is passed, and whatever that call returns other
                    // than 'M' leads to the message branch.
                    cSex = tr_Expert_gc_get_sex(strJuminNo);
                }
                // With the diagnosis present, the sex alone decides between an adjustment and a
                // message. A claim whose registration number yields 'M' gets the "02" adjustment;
                // the same claim with any other result gets only a priority '1' message under the
                // first code.
                if (cSangExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (cSex == 'M')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strNum, "B", "X");
                }
                else
                {
                    tr_expert_jrnae_msg(sTask, strPrec, "X", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Needs the diagnosis; ages below 18 or above 70 are adjusted, and within 18 to 70 an item
        /// gets a message whose code depends on whether both earlier treatments were found.
        /// </summary>
        private int tr_expert_check_3399070001(S_TASK[] sPrmTaskArr)
        {
            int nAge = 0;
            char cSangExists = 'N';
            int i = 0;
            double dSunhaeng1 = 0.0;
            double dSunhaeng2 = 0.0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            // The "0002" code is the second earlier-treatment lookup. The "0001" code is shared by
            // the diagnosis check and the first earlier-treatment lookup.
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
            string strPrevSpecSeqNo = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSangExists = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    dSunhaeng1 = tr_expert_sunhaeng_exists(sTask, strNum2, "X", "Y");
                    dSunhaeng2 = tr_expert_sunhaeng_exists(sTask, strNum3, "X", "Y");
                    // Age is computed from the task once per claim and reused for all of its
                    // items.
                    nAge = tr_Expert_gc_get_age(sTask);
                }
                if (cSangExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (nAge < 18 || nAge > 70)
                {
                    tr_expert_jrnae_jojung_insert(sTask, strNum, "B", "X");
                }
                else if (dSunhaeng1 == 0.0 || dSunhaeng2 == 0.0)
                {
                    tr_expert_jrnae_msg(sTask, strNum, "X", '1');
                }
                else
                {
                    tr_expert_jrnae_msg(sTask, strPrec, "X", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// The earlier-treatment amounts are tracked by prescription grant number rather than by
        /// claim, so items of one claim written on different prescriptions get their own lookups.
        /// </summary>
        private int tr_expert_check_3399140001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists = 'N';
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            // This rule has three adjustment codes: the first for a missing diagnosis, "02" for
            // the listed component above its daily limit, and "03" for any other component above
            // its combined limit.
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum4 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum5 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
            string strPrevSpecSeqNo = "".PadRight(5);
            // The grant-number cache is kept separately from the spec-sequence cache, so the two
            // can reset at different items within one claim.
            string strPrevGrantNo = string.Empty;
            double dSunhaeng1 = 0.0;
            double dSunhaeng2 = 0.0;
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Only the diagnosis flag is tied to the claim here; the earlier-treatment
                    // amounts are refreshed in the grant-number block below.
                    cSangExists = tr_expert_sang_exists_check(sTask, strNum3, "I", "X");
                }
                // The grant number is padded to 13 so a shorter value compares in full against the
                // 13-character buffer.
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo.PadRight(13), strPrevGrantNo, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevGrantNo, sTask.sItem.cMprscGrantNo, 13);
                    dSunhaeng1 = tr_expert_sunhaeng_exists(sTask, strNum4, "X", "T");
                    dSunhaeng2 = tr_expert_sunhaeng_exists(sTask, strNum5, "X", "T");
                }
                if (cSangExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "442302ATE", 9) == 0)
                {
                    // A daily quantity of 2.0 is adjusted with "02". A quantity of 1.0 gets a
                    // message when the first earlier-treatment amount is above 0.0, and otherwise
                    // nothing is recorded.
                    if (sTask.sItem.fDdMqtyExecFreq > 1.0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, strNum, "B", "X");
                    }
                    else if (dSunhaeng1 > 0.0)
                    {
                        tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }
                else if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 1.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, strNum2, "B", "X");
                }
                else if (dSunhaeng2 > 0.0)
                {
                    tr_expert_jrnae_msg(sTask, strNum, "N", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Both diagnoses are checked once per claim; missing the first one is an adjustment, while
        /// the second one only chooses which review message is sent.
        /// </summary>
        private int tr_expert_check_3399190001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists1 = 'N';
            char cSangExists2 = 'N';
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            _ = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            _ = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            // The two four-digit codes name the two diagnoses that are looked up once per claim.
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
            string strPrevSpecSeqNo = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSangExists1 = tr_expert_sang_exists_check(sTask, strNum, "I", "X");
                    cSangExists2 = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                }
                // Each branch records exactly one entry, so every item gets one record. Without
                // the first diagnosis the item is adjusted whatever the second shows. With it, a
                // missing second diagnosis gives a message under the first code and a present one
                // gives a message under "02".
                if (cSangExists1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (cSangExists2 != 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Missing diagnosis is adjusted; a daily dose above 20.0 is adjusted with the "02" code;
        /// otherwise a message is sent, with priority '2' when no earlier treatment was found and
        /// '1' when one was.
        /// </summary>
        private int tr_expert_check_3429010001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists = 'N';
            double dSunhaeng = 0.0;
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrevSpecSeqNo = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Codes are rebuilt inline instead of being held in locals. The diagnosis and
                    // the earlier treatment are both looked up with the "0001" suffix.
                    cSangExists = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    dSunhaeng = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                if (cSangExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 20.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (dSunhaeng == 0.0)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');
                }
                else
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// This routine never calls the sort, so it relies on the items already being grouped by
        /// spec sequence number.
        /// </summary>
        private int tr_expert_check_3113020001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists1 = 'N';
            char cSangExists2 = 'N';
            char cSangExists3 = 'N';
            char cSangExists4 = 'N';
            int nStrength = 0;
            // nKwamokCnt holds the department count reused by all items of a claim, while
            // nStrength is set anew for every item by the switch below.
            int nKwamokCnt = 0;
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            _ = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            _ = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
            string strNum4 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003";
            string strNum5 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004";
            string strPrevSpecSeqNo = "".PadRight(5);
            new ArrayList();
            new ArrayList();
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Four diagnosis codes with suffixes "0001" to "0004" are checked once per
                    // claim. Any one of them being 'Y' is enough to avoid the first adjustment.
                    cSangExists1 = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    cSangExists2 = tr_expert_sang_exists_check(sTask, strNum3, "I", "X");
                    cSangExists3 = tr_expert_sang_exists_check(sTask, strNum4, "I", "X");
                    cSangExists4 = tr_expert_sang_exists_check(sTask, strNum5, "I", "X");
                    // The department count is taken from the whole array starting at the current
                    // index, not only from the current item.
                    nKwamokCnt = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "03", "X", "A");
                }
                // The strength per unit is set only for the listed components; any other component
                // gets 0.
                switch (sTask.sItem.cMainCompnCd)
                {
                    // The case labels are compared with cMainCompnCd exactly as stored, with no
                    // trimming, so only an identical string picks a strength.
                    case "123102ATB":
                    case "123102ATR":
                        nStrength = 200;
                        break;
                    case "123104ATR":
                        nStrength = 300;
                        break;
                    default:
                        nStrength = 0;
                        break;
                }
                // An item is adjusted only when none of the four diagnoses, no item from the
                // counted department and no special fetch match is present.
                if (cSangExists1 != 'Y' && cSangExists2 != 'Y' && cSangExists3 != 'Y' && cSangExists4 != 'Y' && nKwamokCnt == 0 && tr_expert_special_fetch(sTask, 'I', "JT001", "PSYC", true) != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "123103ASY", 9) != 0 && sTask.sItem.fDdMqtyExecFreq * nStrength > 1200.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, strNum, "B", "X");
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// The diagnosis adjustment does not end the checks: the same item can also get a dose
        /// adjustment below.
        /// </summary>
        private int tr_expert_check_3217040001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists = 'N';
            int nAge = 0;
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            // The "03" code is used for the younger age group and the "02" code for patients aged
            // 65 and over.
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strPrevSpecSeqNo = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSangExists = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    // Age is derived from the task once per claim, together with the diagnosis
                    // flag.
                    nAge = tr_Expert_gc_get_age(sTask);
                }
                if (cSangExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                // Patients aged 65 and over are allowed 1.0 per day and younger patients 2.0, each
                // with its own adjustment code.
                if (nAge >= 65)
                {
                    if (sTask.sItem.fDdMqtyExecFreq > 1.0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, strNum, "B", "X");
                    }
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 2.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, strNum3, "B", "X");
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// dDailyAmt holds the daily amount in the component's unit, e.g. 150 × 4 = 600; an unlisted
        /// component gets 0.0.
        /// </summary>
        private int tr_expert_check_3232040001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists1 = 'N';
            char cSangExists2 = 'N';
            char cSangExists3 = 'N';
            char cSangExists4 = 'N';
            char cSangExists5 = 'N';
            // cClauseCls is read once per claim, and only the value '2' changes the outcome in
            // this routine.
            char cClauseCls = 'N';
            double dDailyAmt = 0.0;
            S_TASK sTask = sPrmTaskArr[0];
            int i = 0;
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[i];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04";
            string strNum4 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05";
            // The five diagnosis codes use suffixes "0001" to "0005". The four message codes "02"
            // to "05" are paired with diagnoses 1, 4, 2 and 3 in the branches below.
            string strNum5 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum6 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
            string strNum7 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003";
            string strNum8 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004";
            string strNum9 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0005";
            string strPrevSpecSeqNo = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cSangExists1 = tr_expert_sang_exists_check(sTask, strNum5, "I", "X");
                    cSangExists2 = tr_expert_sang_exists_check(sTask, strNum6, "I", "X");
                    cSangExists3 = tr_expert_sang_exists_check(sTask, strNum7, "I", "X");
                    cSangExists4 = tr_expert_sang_exists_check(sTask, strNum8, "I", "X");
                    cSangExists5 = tr_expert_sang_exists_check(sTask, strNum9, "I", "X");
                    // The clause class is keyed on the spec sequence number alone, so it is
                    // fetched together with the diagnoses.
                    cClauseCls = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                }
                // Trim removes surrounding spaces, so a padded component code still matches its
                // case label.
                switch (sTask.sItem.cMainCompnCd.Trim())
                {
                    case "222801ATB":
                        dDailyAmt = 150.0 * sTask.sItem.fDdMqtyExecFreq;
                        break;
                    case "222803ATB":
                        dDailyAmt = 300.0 * sTask.sItem.fDdMqtyExecFreq;
                        break;
                    case "222805ATB":
                        dDailyAmt = 75.0 * sTask.sItem.fDdMqtyExecFreq;
                        break;
                    default:
                        dDailyAmt = 0.0;
                        break;
                }
                // An adjustment is made only when all five diagnoses are missing and the clause
                // class is '2'; with any other class nothing is recorded for that item.
                if (cSangExists1 != 'Y' && cSangExists2 != 'Y' && cSangExists5 != 'Y' && cSangExists3 != 'Y' && cSangExists4 != 'Y' && cClauseCls == '2')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (cSangExists1 == 'Y')
                {
                    // At 150 per unit the 6000 limit is reached at 40 units, so 41 units (6150)
                    // sends the "02" message; at 300 per unit the threshold is 20 units.
                    if (dDailyAmt > 6000.0)
                    {
                        tr_expert_jrnae_msg(sTask, strNum, "X", '1');
                    }
                }
                else if (cSangExists2 == 'Y')
                {
                    // Diagnosis 2 uses the 1200 limit and the "04" code; for example, 9 units of
                    // the 150 strength give 1350 and send the message.
                    if (dDailyAmt > 1200.0)
                    {
                        tr_expert_jrnae_msg(sTask, strNum3, "X", '1');
                    }
                }
                else if (cSangExists4 == 'Y')
                {
                    if (dDailyAmt > 600.0)
                    {
                        tr_expert_jrnae_msg(sTask, strNum2, "X", '1');
                    }
                }
                else if (cSangExists3 == 'Y' && dDailyAmt > 300.0)
                {
                    tr_expert_jrnae_msg(sTask, strNum4, "X", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// The cache key includes the rule number as well, because this routine serves several rule
        /// numbers and one of them ("3131250001") is handled specially.
        /// </summary>
        private int tr_expert_check_3219050001(S_TASK[] sPrmTaskArr)
        {
            char cClauseCls = 'N';
            char cSangExistsI = 'N';
            char cSangExistsB = 'N';
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrevRuleNo = "".PadRight(10);
            string strPrevSpecSeqNo = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                // The cache resets on a new spec sequence number or a new rule number, because
                // both lookup codes are built from the rule number.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, strPrevRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTask.cRuleNo, 10);
                    cClauseCls = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    // The same "0001" code is searched twice, once with "I" and once with "B", and
                    // the two flags together choose the branch below.
                    cSangExistsI = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cSangExistsB = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                }
                // When the "I" search finds the diagnosis, nothing is recorded for the item.
                if (cSangExistsI != 'Y')
                {
                    // A claim without the inpatient diagnosis but with it under the "B" search
                    // gets the "02" code when the clause class is '2' or for that one rule; every
                    // other case gets the first code.
                    if (cSangExistsB == 'Y' && (cClauseCls == '2' || TrFuncs.StrNCmp(sTask.cRuleNo, "3131250001", 10) == 0))
                    {
                        // Example: a claim with clause class '1' and the "B" diagnosis gets the
                        // first code under most rules, but "02" under rule 3131250001.
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// The diagnosis code is built from the rule prefix, "00" and the last two characters of
        /// the trimmed rule number, so one routine covers several numbered rules.
        /// </summary>
        private int tr_expert_check_3219060001(S_TASK[] sPrmTaskArr)
        {
            char cSangExistsI = 'N';
            char cSangExistsB = 'N';
            int i = 0;
            int num2 = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrevSpecSeqNo = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);
            num2 = (i = 0);
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[num2];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            num2 = (i = 0);
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[num2];
            do
            {
                // As above, the cache also resets on a rule-number change, since the diagnosis
                // code here is derived from the rule number.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, strPrevRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTask.cRuleNo, 10);
                    // For a rule number whose trimmed form ends in "03", the lookup code is the
                    // prefix, then "00", then "03", giving a "0003" suffix.
                    cSangExistsI = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");
                    // The "B" search passes an extra '1' argument that the "I" search does not;
                    // both use the same derived code.
                    cSangExistsB = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "B", "X", '1');
                }
                // Adjusted only when the diagnosis is missing under the "I" search but found under
                // the "B" search.
                if (cSangExistsI != 'Y' && cSangExistsB == 'Y')
                {
                    // When the diagnosis is found under "I", or missing under both searches,
                    // nothing is recorded.
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// The diagnosis adjustment and the dose adjustment are separate tests, so one item can
        /// receive both.
        /// </summary>
        private int tr_expert_check_3219090001(S_TASK[] sPrmTaskArr)
        {
            char cSangExists = 'N';
            int i = 0;
            double dSunhaeng = 0.0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            _ = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strPrevSpecSeqNo = "".PadRight(5);
            string strDiagFrDt = string.Empty;
            string strJuminNo = string.Empty;
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            // The first s_Mynae entry among nSujinCnt whose spec sequence number matches the first
            // item supplies the registration number and diagnosis start date. The search stops
            // there and leaves both strings empty when nothing matches.
            for (int j = 0; j < nSujinCnt; j++)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[j].cSpecSeqNo, 5) == 0)
                {
                    TrFuncs.StrNCpy(ref strDiagFrDt, s_Mynae[j].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref strJuminNo, s_Mynae[j].cPatJuminNo, 13);
                    break;
                }
            }
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // The diagnosis and the earlier treatment both use the "0001" code and are
                    // looked up once per claim.
                    cSangExists = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    dSunhaeng = tr_expert_sunhaeng_exists(sTask, strNum3, "X", "Y");
                    tr_Expert_gc_get_age_7(strDiagFrDt, strJuminNo, 2);
                }
                if (cSangExists != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                // A daily dose above 30.0 is adjusted only when no earlier treatment was found;
                // with a prior treatment any dose passes.
                if (dSunhaeng == 0.0 && sTask.sItem.fDdMqtyExecFreq > 30.0)
                {
                    // With no earlier treatment, 31.0 per day is adjusted with "02" while 30.0 is
                    // not.
                    tr_expert_jrnae_jojung_insert(sTask, strNum, "B", "X");
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[i];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
    }
}
