/*
 * Runs rule checks over one batch of prescription items. Each check takes an S_TASK array, may
 * sort it through tr_expert_process_sort, then walks it from index 0 while remembering the
 * previous statement number, rule number and, in some checks, grant number in local strings. Facts
 * that belong to a whole group, such as record existence, age or clause class, are fetched when
 * those keys change and reused for the group's later items, so each check relies on a group's
 * items sitting next to each other. Findings go out through tr_expert_jrnae_jojung_insert or
 * tr_expert_jrnae_msg, with a message code built from the rule number or supplied by HEART_SOUL.
 * Five of the six loops stop at the first item whose rule number differs from strRuleNum.
 */
namespace Torvero.BizCheckSpecial
{
    using System.Windows.Forms;

    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Checks that a prior record exists for each statement, then reports either a missing
        /// record or a message. The array must be non-empty, because element 0 is read before
        /// sorting. Unlike the other checks, this loop runs to the end of the array and does not
        /// stop when the rule number changes.
        /// </summary>
        private int tr_expert_check_3214150001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            // Starts as 'N' and is replaced on the first pass whenever the first item's statement
            // number differs from the five spaces held in sPrevSpecSeqNo. From then on it keeps
            // the lookup result of the current statement.
            char cSangExists = 'N';
            // Five spaces match the five-character width used in the comparison below, so the
            // first real statement number counts as a change and triggers both lookups.
            string sPrevSpecSeqNo = "".PadRight(5);
            // Holds the tr_expert_sunhaeng_exists result for the current statement. Only its
            // equality with 0.0 matters below, so any non-zero value, positive or negative,
            // selects message "01".
            double dSunhaeng = 0.0;
            int index = 0;
            // The value read here is overwritten at the top of the loop before it is used, after
            // the optional sort has run.
            sTask = sPrmTaskArr[index];
            if (this.cIsSort == 'Y')
            {
                // Sorting happens only when cIsSort is 'Y'. With any other value the caller's
                // order is used as it is, and a statement's items must already be next to each
                // other for the cached lookups to fit every item.
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            // The bound is the array's Length, not nTaskCnt, so every slot of the array is
            // visited.
            while (index < sPrmTaskArr.Length)
            {
                sTask = sPrmTaskArr[index];
                // Both lookups run only when the statement number changes, so the results are
                // reused for every item of that statement. This relies on the mode 1 sort keeping
                // a statement's items together.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPrevSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // The key is built from the item's own rule number, not from strRuleNum. An
                    // item from another rule met later in the array is therefore checked against
                    // that rule's record.
                    cSangExists = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // Uses the same ten-character key as the line above. The two helpers are
                    // called separately, so their results can disagree, and the branch below looks
                    // at the existence flag first.
                    dSunhaeng = this.tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                // A missing record takes precedence. Only when the record exists does the result
                // from tr_expert_sunhaeng_exists choose between message "02" (zero) and "01"
                // (non-zero).
                if (cSangExists != 'Y')
                {
                    // A missing record is written as an adjustment through
                    // tr_expert_jrnae_jojung_insert with "B". The other two outcomes go through
                    // tr_expert_jrnae_msg instead, so the suffix "01" reaches two different
                    // outputs depending on cSangExists.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (dSunhaeng == 0.0)
                {
                    // For example, a record that is found together with a
                    // tr_expert_sunhaeng_exists result of 0.0 produces the rule prefix plus "02"
                    // as a message, not as an adjustment.
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "X", '1');
                }
                else
                {
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "X", '1');
                }
                index++;
            }
            // Returns 0 on every path, so callers get no count of the items flagged.
            return 0;
        }

        /// <summary>
        /// Compares the per-item daily amount with a per-ingredient maximum. Depending on the
        /// statement's clause class, the comparison is per item or cumulative within one
        /// prescription grant number. Sort mode 7 is forced whatever cIsSort says. Mode 1 is
        /// restored at the end so checks that run later see the order they expect.
        /// </summary>
        private int tr_expert_check_3214340001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            // The first pass replaces this whenever the first item's rule or statement number
            // differs from the blank starting keys. After that it holds the clause class of the
            // current statement.
            char cClauseCls = 'N';
            double dHam = 0.0;
            double dMax = 0.0;
            // Running amount for the current group. For clause classes other than '2' it holds
            // only the latest item's amount.
            double dTotal = 0.0;
            string sPrevSpecSeqNo = "".PadRight(5);
            string sPrevRuleNo = "".PadRight(10);
            // Starts as an empty string, so it holds no grant number until the first item's value
            // is copied in.
            string sPrevGrantNo = string.Empty;
            string sMsgCode = string.Empty;
            int index = 0;
            sTask = sPrmTaskArr[index];
            // Items are sorted before the first element is read again below. The element
            // picked up above is not used.
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 7);
            // Index 0 is read again after the mode 7 sort, so the loop starts from the first item
            // in the new order.
            sTask = sPrmTaskArr[index];
            // The body runs once before the rule test in the while clause, so the first item is
            // judged even if its rule number does not match strRuleNum.
            do
            {
                // A change of statement or rule starts a new group. The group re-reads the clause
                // class and clears the running total.
                if ((TrFuncs.StrNCmp(sTask.cRuleNo, sPrevRuleNo, 10) != 0) || (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPrevSpecSeqNo, 5) != 0))
                {
                    TrFuncs.StrNCpy(ref sPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPrevRuleNo, sTask.cRuleNo, 10);
                    // The clause class is looked up by statement number alone, so every rule group
                    // within the same statement reads the same value.
                    cClauseCls = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    dTotal = 0.0;
                }
                // A change of grant number also clears the total. A cumulative sum therefore never
                // spans two prescriptions, even inside one statement.
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, sPrevGrantNo, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref sPrevGrantNo, sTask.sItem.cMprscGrantNo, 13);
                    dTotal = 0.0;
                }
                // These values are reset before every lookup because HEART_SOUL leaves them
                // untouched for codes it does not list. An empty message code then means the
                // ingredient is not covered, and the item is skipped.
                dHam = 0.0;
                dMax = 0.0;
                sMsgCode = string.Empty;
                // Of the task, HEART_SOUL reads only sTask.sItem.cMainCompnCd. An item whose code
                // it does not list leaves sMsgCode empty and adds nothing to dTotal.
                this.HEART_SOUL(sTask, ref dHam, ref dMax, ref sMsgCode);
                if (sMsgCode != string.Empty)
                {
                    // Clause class '2' adds each item's amount to the running total. Any other
                    // class judges each item alone. For example, ingredient 247101ATB has 80 per
                    // unit and a maximum of 320. One item at frequency 3 gives 240 and passes. If
                    // a second item, 247102ATB at frequency 1 (160), follows under clause '2', the
                    // total becomes 400 and that item is flagged.
                    if (cClauseCls == '2')
                    {
                        // The total is reset only by a change of statement, rule or grant number,
                        // not by a change of message code. Under clause '2' it can therefore hold
                        // amounts from items of different ingredient groups, and each item
                        // compares it against its own dMax.
                        dTotal += dHam * sTask.sItem.fDdMqtyExecFreq;
                    }
                    else
                    {
                        // The value is overwritten, not added, so earlier items in the group have
                        // no effect. For example, 125004ACR has 64 per unit and a maximum of 128:
                        // frequency 2 gives 128 and passes, while frequency 3 gives 192 and is
                        // flagged.
                        dTotal = dHam * sTask.sItem.fDdMqtyExecFreq;
                    }
                    // The check is strictly greater than, so a total equal to the maximum passes.
                    if (dTotal > dMax)
                    {
                        // The message code comes straight from HEART_SOUL and not from the rule
                        // number, so each ingredient group reports its own code.
                        this.tr_expert_jrnae_jojung_insert(sTask, sMsgCode, "B", "X");
                    }
                }
                // After the index advances, the while condition loads the next task into sTask
                // through the assignment inside the comparison.
                index++;
            }
            while ((index < sPrmTaskArr.Length) && (TrFuncs.StrNCmp((sTask = sPrmTaskArr[index]).cRuleNo, this.strRuleNum, 10) == 0));
            // Restores the mode 1 ordering shared by the other checks.
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            return 0;
        }

        /// <summary>
        /// Maps an ingredient code to its per-unit amount (iHam), its daily maximum (iMax) and the
        /// message code to raise. Codes in one message group share one maximum, so a code added to
        /// a group should use that group's iMax. Codes not listed leave all three outputs as the
        /// caller set them.
        /// </summary>
        private void HEART_SOUL(S_TASK sPrmtask, ref double iHam, ref double iMax, ref string sMsgCode)
        {
            // Matching is on the exact code string. A code with trailing spaces, a different
            // letter case or a null value matches no case and leaves all three outputs unchanged.
            switch (sPrmtask.sItem.cMainCompnCd)
            {
                // Four strengths share the maximum of 320 with per-unit amounts of 80, 160, 40 and
                // 320. Frequencies of 4, 2, 8 and 1 respectively reach exactly 320 and still pass
                // when judged alone.
                case "247101ATB":
                    iHam = 80.0;
                    iMax = 320.0;
                    sMsgCode = "32143401";
                    break;

                case "247102ATB":
                    iHam = 160.0;
                    iMax = 320.0;
                    sMsgCode = "32143401";
                    break;

                case "247103ATB":
                    iHam = 40.0;
                    iMax = 320.0;
                    sMsgCode = "32143401";
                    break;

                case "247104ATB":
                    iHam = 320.0;
                    iMax = 320.0;
                    sMsgCode = "32143401";
                    break;

                // The ACR codes use the same arithmetic as the tablet codes. 125004ACR at 64
                // reaches the 128 maximum at frequency 2, and 125008ACR at 8 reaches it at 16.
                case "125004ACR":
                    iHam = 64.0;
                    iMax = 128.0;
                    sMsgCode = "32143402";
                    break;

                case "125006ACR":
                    iHam = 32.0;
                    iMax = 128.0;
                    sMsgCode = "32143402";
                    break;

                case "125007ACR":
                    iHam = 16.0;
                    iMax = 128.0;
                    sMsgCode = "32143402";
                    break;

                case "125008ACR":
                    iHam = 8.0;
                    iMax = 128.0;
                    sMsgCode = "32143402";
                    break;

                // The 32143403 group with maximum 30 continues further down with 110201ATB,
                // 110202ATB and 124801ATB. Message groups are not kept together in this switch, so
                // search for the message code before adding a code, to find the maximum it must
                // share.
                case "182001ATB":
                    iHam = 10.0;
                    iMax = 30.0;
                    sMsgCode = "32143403";
                    break;

                case "182002ATB":
                    iHam = 20.0;
                    iMax = 30.0;
                    sMsgCode = "32143403";
                    break;

                case "227801ATB":
                    iHam = 20.0;
                    iMax = 80.0;
                    sMsgCode = "32143405";
                    break;

                case "227802ATB":
                    iHam = 40.0;
                    iMax = 80.0;
                    sMsgCode = "32143405";
                    break;

                case "227803ATB":
                    iHam = 10.0;
                    iMax = 80.0;
                    sMsgCode = "32143405";
                    break;

                case "227805ATB":
                    iHam = 80.0;
                    iMax = 80.0;
                    sMsgCode = "32143405";
                    break;

                case "104201ATB":
                    iHam = 25.0;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "104202ATB":
                    iHam = 50.0;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "140901ATB":
                    iHam = 15.0;
                    iMax = 120.0;
                    sMsgCode = "32143407";
                    break;

                case "140902ATB":
                    iHam = 30.0;
                    iMax = 120.0;
                    sMsgCode = "32143407";
                    break;

                case "163501ATB":
                    iHam = 10.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "163502ATB":
                    iHam = 20.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "235002ATB":
                    iHam = 2.0;
                    iMax = 4.0;
                    sMsgCode = "32143409";
                    break;

                // Fractional amounts follow the same rule. 520901ATB at 22.08 reaches the 44.16
                // maximum at frequency 2, and 520902ATB at 11.04 reaches it at frequency 4.
                case "520901ATB":
                    iHam = 22.08;
                    iMax = 44.16;
                    sMsgCode = "32143410";
                    break;

                case "520902ATB":
                    iHam = 11.04;
                    iMax = 44.16;
                    sMsgCode = "32143410";
                    break;

                case "197501ATB":
                    iHam = 0.2;
                    iMax = 0.6;
                    sMsgCode = "32143411";
                    break;

                case "197502ATB":
                    iHam = 0.4;
                    iMax = 0.6;
                    sMsgCode = "32143411";
                    break;

                // 196102ATB sits away from the other 32143406 codes but shares their maximum of
                // 100. At 5 per unit, frequencies up to 20 pass.
                case "196102ATB":
                    iHam = 5.0;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "423601ATB":
                    iHam = 10.0;
                    iMax = 20.0;
                    sMsgCode = "32143413";
                    break;

                case "107901ATB":
                    iHam = 10.0;
                    iMax = 60.0;
                    sMsgCode = "32143414";
                    break;

                case "107902ATB":
                    iHam = 20.0;
                    iMax = 60.0;
                    sMsgCode = "32143414";
                    break;

                case "110201ATB":
                    iHam = 10.0;
                    iMax = 30.0;
                    sMsgCode = "32143403";
                    break;

                case "110202ATB":
                    iHam = 5.0;
                    iMax = 30.0;
                    sMsgCode = "32143403";
                    break;

                case "111401ATB":
                    iHam = 100.0;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "111402ATB":
                    iHam = 25.0;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "111403ATB":
                    iHam = 50.0;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "116801ATB":
                    iHam = 10.0;
                    iMax = 20.0;
                    sMsgCode = "32143413";
                    break;

                case "116803ATB":
                    iHam = 20.0;
                    iMax = 20.0;
                    sMsgCode = "32143413";
                    break;

                // The 32143412 group, with a maximum of 200, has only these two codes.
                case "117001ATB":
                    iHam = 100.0;
                    iMax = 200.0;
                    sMsgCode = "32143412";
                    break;

                case "117002ATB":
                    iHam = 50.0;
                    iMax = 200.0;
                    sMsgCode = "32143412";
                    break;

                case "124801ATB":
                    iHam = 5.0;
                    iMax = 30.0;
                    sMsgCode = "32143403";
                    break;

                case "125001ATB":
                    iHam = 12.5;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "125002ATB":
                    iHam = 25.0;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "125003ATB":
                    iHam = 6.25;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "125005ATB":
                    iHam = 3.125;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "483101ATB":
                    iHam = 25.0;
                    iMax = 50.0;
                    sMsgCode = "32143415";
                    break;

                case "483102ATB":
                    iHam = 12.5;
                    iMax = 50.0;
                    sMsgCode = "32143415";
                    break;

                case "133101ATB":
                    iHam = 10.0;
                    iMax = 20.0;
                    sMsgCode = "32143413";
                    break;

                case "133102ATB":
                    iHam = 5.0;
                    iMax = 20.0;
                    sMsgCode = "32143413";
                    break;

                // 145707 appears with three suffixes, ACR, ATB and ATR. Each one needs its own
                // case, because matching is on the full code.
                case "145703ACR":
                    iHam = 180.0;
                    iMax = 360.0;
                    sMsgCode = "32143416";
                    break;

                case "145707ACR":
                    iHam = 90.0;
                    iMax = 360.0;
                    sMsgCode = "32143416";
                    break;

                case "145706ATB":
                    iHam = 30.0;
                    iMax = 360.0;
                    sMsgCode = "32143416";
                    break;

                case "145707ATB":
                    iHam = 90.0;
                    iMax = 360.0;
                    sMsgCode = "32143416";
                    break;

                case "145706ATR":
                    iHam = 30.0;
                    iMax = 360.0;
                    sMsgCode = "32143416";
                    break;

                case "145707ATR":
                    iHam = 90.0;
                    iMax = 360.0;
                    sMsgCode = "32143416";
                    break;

                case "157501ATR":
                    iHam = 5.0;
                    iMax = 20.0;
                    sMsgCode = "32143413";
                    break;

                case "157503ATR":
                    iHam = 2.5;
                    iMax = 20.0;
                    sMsgCode = "32143413";
                    break;

                case "202401ATB":
                    iHam = 10.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "202402ATB":
                    iHam = 20.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "247601ACR":
                    iHam = 120.0;
                    iMax = 480.0;
                    sMsgCode = "32143417";
                    break;

                case "247603ATR":
                    iHam = 180.0;
                    iMax = 480.0;
                    sMsgCode = "32143417";
                    break;

                case "247605ATR":
                    iHam = 240.0;
                    iMax = 480.0;
                    sMsgCode = "32143417";
                    break;

                case "247606ATB":
                    iHam = 40.0;
                    iMax = 480.0;
                    sMsgCode = "32143417";
                    break;

                case "247607ATB":
                    iHam = 80.0;
                    iMax = 480.0;
                    sMsgCode = "32143417";
                    break;

                case "356202ATR":
                    iHam = 10.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "356203ATR":
                    iHam = 20.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "459801ACH":
                    iHam = 5.0;
                    iMax = 10.0;
                    sMsgCode = "32143418";
                    break;

                case "459802ACH":
                    iHam = 2.5;
                    iMax = 10.0;
                    sMsgCode = "32143418";
                    break;

                // These codes share one amount, maximum and message. A new code with the same
                // values can be added to this list.
                case "459801ATB":
                case "459901ATB":
                case "464601ATB":
                case "470801ATB":
                case "470802ATB":
                case "476201ATB":
                case "479701ATB":
                case "107601ATD":
                    iHam = 5.0;
                    iMax = 10.0;
                    sMsgCode = "32143418";
                    break;

                // 107602ATD differs from 107601ATD in the shared list above only in its amount. At
                // 10 per unit it equals the maximum, so any frequency above 1 is flagged.
                case "107602ATD":
                    iHam = 10.0;
                    iMax = 10.0;
                    sMsgCode = "32143418";
                    break;

                case "483201ATB":
                    iHam = 2.5;
                    iMax = 5.0;
                    sMsgCode = "32143419";
                    break;

                case "483202ATB":
                    iHam = 5.0;
                    iMax = 5.0;
                    sMsgCode = "32143419";
                    break;

                case "486501ATB":
                    iHam = 2.5;
                    iMax = 5.0;
                    sMsgCode = "32143419";
                    break;

                case "486502ATB":
                    iHam = 5.0;
                    iMax = 5.0;
                    sMsgCode = "32143419";
                    break;

                case "495901ATB":
                    iHam = 2.5;
                    iMax = 5.0;
                    sMsgCode = "32143419";
                    break;

                case "501701ATB":
                    iHam = 2.5;
                    iMax = 5.0;
                    sMsgCode = "32143419";
                    break;

                case "159302ATB":
                    iHam = 50.0;
                    iMax = 400.0;
                    sMsgCode = "32143420";
                    break;

                case "502101ACH":
                    iHam = 25.0;
                    iMax = 225.0;
                    sMsgCode = "32143421";
                    break;

                case "502102ACH":
                    iHam = 50.0;
                    iMax = 225.0;
                    sMsgCode = "32143421";
                    break;

                case "244501ATB":
                    iHam = 20.0;
                    iMax = 60.0;
                    sMsgCode = "32143414";
                    break;

                case "102201ACH":
                    iHam = 250.0;
                    iMax = 1200.0;
                    sMsgCode = "32143422";
                    break;

                case "473001ATR":
                    iHam = 375.0;
                    iMax = 2000.0;
                    sMsgCode = "32143423";
                    break;

                case "473002ATR":
                    iHam = 500.0;
                    iMax = 2000.0;
                    sMsgCode = "32143423";
                    break;

                case "473003ATR":
                    iHam = 750.0;
                    iMax = 2000.0;
                    sMsgCode = "32143423";
                    break;

                case "473004ATR":
                    iHam = 1000.0;
                    iMax = 2000.0;
                    sMsgCode = "32143423";
                    break;

                case "185801ATB":
                    iHam = 20.0;
                    iMax = 80.0;
                    sMsgCode = "32143405";
                    break;

                case "216601ATB":
                    iHam = 10.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "216602ATB":
                    iHam = 5.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "216603ATB":
                    iHam = 20.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "216604ATB":
                    iHam = 40.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "227801ATR":
                    iHam = 20.0;
                    iMax = 40.0;
                    sMsgCode = "32143408";
                    break;

                case "470901ATB":
                    iHam = 2.0;
                    iMax = 4.0;
                    sMsgCode = "32143409";
                    break;

                case "470902ATB":
                    iHam = 1.0;
                    iMax = 4.0;
                    sMsgCode = "32143409";
                    break;

                case "470903ATB":
                    iHam = 4.0;
                    iMax = 4.0;
                    sMsgCode = "32143409";
                    break;

                case "134001ATB":
                    iHam = 100.0;
                    iMax = 100.0;
                    sMsgCode = "32143406";
                    break;

                case "165001ACH":
                    iHam = 300.0;
                    iMax = 1500.0;
                    sMsgCode = "32143424";
                    break;

                case "146601ATB":
                    iHam = 150.0;
                    iMax = 1800.0;
                    sMsgCode = "32143425";
                    break;

                case "146602ACH":
                    iHam = 300.0;
                    iMax = 1800.0;
                    sMsgCode = "32143425";
                    break;

                // From here on the amount is 1.0, so the maximum is the largest frequency that
                // passes: 2 for 32143426, 1 for 32143427, 4 for 32143429 and 3 for 32143428.
                case "500500ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "500600ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "502700ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "503000ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "262200ATB":
                    iHam = 1.0;
                    iMax = 4.0;
                    sMsgCode = "32143429";
                    break;

                case "262300ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "440300ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "453600ATB":
                    iHam = 1.0;
                    iMax = 4.0;
                    sMsgCode = "32143429";
                    break;

                case "453700ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "423700ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "492800ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "492900ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "495800ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "511500ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "511600ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "511700ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "513900ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "582200ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "582400ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "521200ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "521300ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "521400ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "356400ATB":
                    iHam = 1.0;
                    iMax = 4.0;
                    sMsgCode = "32143429";
                    break;

                case "442600ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "385700ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "385800ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "497900ATB":
                    iHam = 1.0;
                    iMax = 4.0;
                    sMsgCode = "32143429";
                    break;

                case "440800ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "448600ATB":
                    iHam = 1.0;
                    iMax = 4.0;
                    sMsgCode = "32143429";
                    break;

                case "448700ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "513600ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "519700ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "519800ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "519900ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "520000ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "520100ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "262400ATR":
                    iHam = 1.0;
                    iMax = 4.0;
                    sMsgCode = "32143429";
                    break;

                case "262100ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "460200ATB":
                    iHam = 1.0;
                    iMax = 1.0;
                    sMsgCode = "32143427";
                    break;

                case "469800ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "469900ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                case "470000ATB":
                    iHam = 1.0;
                    iMax = 2.0;
                    sMsgCode = "32143426";
                    break;

                // A code left out of this switch is skipped entirely by check 3214340001, because
                // the empty message code stops it before any amount is added.
                case "262600ATB":
                    iHam = 1.0;
                    iMax = 3.0;
                    sMsgCode = "32143428";
                    break;
            }
        }

        /// <summary>
        /// Caps the daily quantity-times-frequency of each listed ingredient code. Codes are
        /// grouped by their cap.
        /// </summary>
        private int tr_expert_check_3214360001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            double dLimit = 0.0;
            // Blank keys of the same widths as the comparisons below, so the first item always
            // counts as a change unless its numbers are blank too.
            string sPrevSpecSeqNo = "".PadRight(5);
            string sPrevRuleNo = "".PadRight(10);
            int index = 0;
            // Sorting happens only when cIsSort is 'Y'. Otherwise the array must already be
            // grouped by rule number for the loop's stop condition to cover all items.
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            // The first item is read after the optional sort, so the loop starts from the first
            // item in the sorted order.
            sTask = sPrmTaskArr[index];
            do
            {
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPrevSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo, sPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref sPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPrevRuleNo, sTask.cRuleNo, 10);
                }
                // dLimit is set only by a matching case, so an unlisted code keeps the limit left
                // by the previous matched item.
                switch (sTask.sItem.cMainCompnCd)
                {
                    // 448801BIJ has the smallest cap, 0.33. A value of 0.5 exceeds it and is
                    // flagged, while 0.33 itself passes.
                    case "448801BIJ":
                        dLimit = 0.33;
                        break;

                    case "441201ATB":
                        dLimit = 1.5;
                        break;

                    // Codes in one case list share one limit. The order of the lists does not
                    // matter, because each code matches exactly one case.
                    case "525200ATB":
                    case "525300ATB":
                    case "522400ATB":
                    case "522200ATB":
                    case "519300ACH":
                    case "518900ATB":
                    case "613302ATB":
                    case "162403ATR":
                    case "624203ATB":
                        dLimit = 1.0;
                        break;

                    case "525000ATB":
                    case "525100ATB":
                    case "162402ACH":
                    case "624202ATB":
                    case "472300ATB":
                    case "472400ATB":
                    case "472500ATB":
                    case "614500ATB":
                    case "151602ATB":
                    case "616502ATB":
                    case "222501BIJ":
                    case "128803BIJ":
                    case "635600ATB":
                    case "635700ATB":
                    case "478500BIJ":
                    case "613301ATB":
                        dLimit = 2.0;
                        break;

                    case "128805BIJ":
                        dLimit = 2.7;
                        break;

                    case "224906ATR":
                    case "250602APD":
                    case "488503ATB":
                    case "167303BIJ":
                    case "632100ATB":
                    case "441202ATB":
                        dLimit = 3.0;
                        break;

                    case "514100ATR":
                    case "616501ATB":
                    case "162401ACH":
                    case "151601ATB":
                    case "624201ATB":
                    case "485702ACH":
                    case "128801BIJ":
                    case "468200BIJ":
                    case "488505ATB":
                        dLimit = 4.0;
                        break;

                    case "224904ATB":
                        dLimit = 4.8;
                        break;

                    case "637200ATB":
                        dLimit = 5.0;
                        break;

                    case "224905ATR":
                    case "256400ATB":
                    case "488501ATB":
                    case "220902ATB":
                    case "229706ATR":
                    case "221202ATB":
                    case "250601ATB":
                        dLimit = 6.0;
                        break;

                    case "499900ATB":
                        dLimit = 7.0;
                        break;

                    case "235801ATB":
                    case "256500ATR":
                        dLimit = 7.5;
                        break;

                    case "151603ATB":
                    case "117501ATB":
                    case "513000ATB":
                    case "513000ATR":
                    case "220901ATB":
                    case "101305ATB":
                    case "485701ACH":
                    case "328600BIJ":
                    case "153602ATB":
                    case "128804BIJ":
                    case "165801ATB":
                    case "363602ATB":
                        dLimit = 8.0;
                        break;

                    // 167301 appears with three form suffixes, ATB, ATD and BIJ, and all three
                    // share the limit of 9.
                    case "167301ATB":
                    case "167301ATD":
                    case "167301BIJ":
                        dLimit = 9.0;
                        break;

                    case "468300ATB":
                    case "468400ATB":
                    case "468900ATB":
                    case "507200ATB":
                    case "101310ASY":
                    case "200501BIJ":
                    case "229705ATB":
                    case "229705ATR":
                    case "507300ATB":
                        dLimit = 10.0;
                        break;

                    case "224902ATB":
                    case "224902ATR":
                    case "488502ATB":
                    case "221201ATB":
                    case "101404ATB":
                        dLimit = 12.0;
                        break;

                    case "101303ATB":
                        dLimit = 13.0;
                        break;

                    case "256300ATB":
                        dLimit = 15.0;
                        break;

                    case "328500BIJ":
                    case "153501ACH":
                    case "154001ACH":
                    case "128802BIJ":
                    case "363601ATB":
                        dLimit = 16.0;
                        break;

                    case "224901ATB":
                        dLimit = 24.0;
                        break;

                    case "101401ATB":
                        dLimit = 25.0;
                        break;

                    case "488504ALQ":
                        dLimit = 30.0;
                        break;

                    case "191902ATB":
                    case "185302ASY":
                        dLimit = 40.0;
                        break;

                    case "101406ATB":
                        dLimit = 50.0;
                        break;

                    case "224903ATB":
                        dLimit = 96.0;
                        break;

                    // Each limit is compared directly with fDdMqtyExecFreq, with no per-unit
                    // factor as in HEART_SOUL, so a limit here is in the same units as that field.
                    case "101403ASS":
                    case "101304ALQ":
                    case "101304ASS":
                        dLimit = 125.0;
                        break;

                    case "153502ASY":
                        dLimit = 160.0;
                        break;

                    // These codes have the same caps as earlier groups, but they are kept in
                    // separate case lists. Each code may appear only once across the whole switch,
                    // or the compiler rejects it.
                    case "518500ATR":
                    case "518600ATR":
                    case "524700ATR":
                        dLimit = 1.0;
                        break;

                    case "519600ATB":
                    case "520500ATB":
                    case "520600ATB":
                    case "520700ATB":
                    case "523800ATR":
                        dLimit = 2.0;
                        break;

                    case "443400ATB":
                    case "443500ATB":
                    case "497200ATB":
                    case "421100ATB":
                        dLimit = 5.0;
                        break;

                    case "471900ATB":
                        dLimit = 8.0;
                        break;
                }
                // The check is strictly greater than, so a quantity equal to the cap passes.
                if (sTask.sItem.fDdMqtyExecFreq > dLimit)
                {
                    // The message code is the first six characters of the rule number followed by
                    // a two-character part also taken from the rule number.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + TrFuncs.RMidX(sTask.cRuleNo, 1, 2), "B", "X");
                }
                // After the index advances, the while condition loads the next task and stops at
                // the first item of another rule or at the end of the array.
                index++;
            }
            while ((index < sPrmTaskArr.Length) && (TrFuncs.StrNCmp((sTask = sPrmTaskArr[index]).cRuleNo, this.strRuleNum, 10) == 0));
            return 0;
        }

        /// <summary>
        /// Flags every item in the run when the patient's age is under 18. The array must be
        /// non-empty, because the first element is read before the loop.
        /// </summary>
        private int tr_expert_check_3214400001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            // Reused for every item until the statement or rule number changes, when it is looked
            // up again.
            int nAge = 0;
            string sPrevSpecSeqNo = "".PadRight(5);
            string sPrevRuleNo = "".PadRight(10);
            int index = 0;
            // Read again after the optional sort, so the value read here is not used.
            sTask = sPrmTaskArr[index];
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            sTask = sPrmTaskArr[index];
            do
            {
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPrevSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo, sPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref sPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPrevRuleNo, sTask.cRuleNo, 10);
                    // The age is looked up once per statement and rule group, so an age read at
                    // the start of a group applies to all of that group's items.
                    nAge = this.tr_Expert_gc_get_age(sTask);
                }
                // The check is strictly below 18, so a patient aged exactly 18 passes. The age
                // comes from tr_Expert_gc_get_age as a whole number.
                if (nAge < 18)
                {
                    // Each item of an under-age group is flagged on its own with the rule prefix
                    // plus "01". For example, a patient aged 17 with three items yields three
                    // adjustments, and one aged 18 yields none.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                index++;
            }
            while ((index < sPrmTaskArr.Length) && (TrFuncs.StrNCmp((sTask = sPrmTaskArr[index]).cRuleNo, this.strRuleNum, 10) == 0));
            return 0;
        }

        /// <summary>
        /// Caps the daily quantity for a small set of ingredient codes. The message code is built
        /// from the cap itself, so each cap maps to its own message.
        /// </summary>
        private int tr_expert_check_3214450001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            string sPrevSpecSeqNo = "".PadRight(5);
            string sPrevRuleNo = "".PadRight(10);
            // Declared outside the loop, so it carries over from one item to the next.
            double dLimit = 0.0;
            int index = 0;
            sTask = sPrmTaskArr[index];
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            sTask = sPrmTaskArr[index];
            do
            {
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPrevSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo, sPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref sPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPrevRuleNo, sTask.cRuleNo, 10);
                }
                // dLimit is set only when the code matches a case. Otherwise it keeps the value
                // from the last matched item, or its starting value.
                switch (sTask.sItem.cMainCompnCd)
                {
                    // These three codes share a cap of 1.0, which gives suffix "01" when exceeded.
                    // For example, a value of 1.5 on 631300ATB is flagged with the rule prefix
                    // plus "01".
                    case "631300ATB":
                    case "632900ATB":
                    case "633000ATB":
                        dLimit = 1.0;
                        break;

                    // With a cap of 2.0, a value of 2.0 passes and 2.5 is flagged with the suffix
                    // "02".
                    case "632800ATB":
                        dLimit = 2.0;
                        break;
                }
                if (sTask.sItem.fDdMqtyExecFreq > dLimit)
                {
                    // Formatting the cap with "00" makes the message suffix follow the limit: 1.0
                    // gives "01" and 2.0 gives "02". A new cap value therefore needs a matching
                    // message code ending in that two-digit number.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + dLimit.ToString("00"), "B", "X");
                }
                // After the index advances, the while condition loads the next task and stops at
                // the first item of another rule.
                index++;
            }
            while ((index < sPrmTaskArr.Length) && (TrFuncs.StrNCmp((sTask = sPrmTaskArr[index]).cRuleNo, this.strRuleNum, 10) == 0));
            return 0;
        }

        /// <summary>
        /// Checks that at least one of two preceding records exists, and limits the summed
        /// execution frequency per prescription grant number. Sort mode 6 is used here, unlike the
        /// other checks, so that items sharing a grant number sit next to each other and the
        /// running sum is not cut short.
        /// </summary>
        private int tr_expert_check_3215000001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            // Existence flags for the "0001" and "0002" records of the current statement and rule
            // group.
            char cSangExists1 = 'N';
            char cSangExists2 = 'N';
            // Reset only when the grant number changes, not when the statement or rule does. Items
            // that get adjustment "01" still add to it, so a later group under the same grant
            // number continues from that total.
            long lExecFreqSum = 0L;
            string sPrevSpecSeqNo = "".PadRight(5);
            string sPrevRuleNo = "".PadRight(10);
            // Holds the grant number of the current run of items and starts empty.
            string mprscGrantCode = string.Empty;
            int index = 0;
            sTask = sPrmTaskArr[index];
            if (this.cIsSort == 'Y')
            {
                // Mode 6 is requested only when cIsSort is 'Y'. Otherwise the caller's order is
                // used, and a grant number that appears in two separate runs gets two separate
                // sums, because only the previous grant number is remembered.
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 6);
            }
            // Index 0 is read again after the optional sort.
            sTask = sPrmTaskArr[index];
            do
            {
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sPrevSpecSeqNo, 5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo, sPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref sPrevSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sPrevRuleNo, sTask.cRuleNo, 10);
                    // The two record lookups use the rule prefix plus "0001" and "0002". They run
                    // once per statement and rule group and are reused for its remaining items.
                    cSangExists1 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // Both flags are fetched whatever the other returns, so each group costs two
                    // lookups.
                    cSangExists2 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }
                // Padding the grant number to 13 characters gives every value the same width for
                // the 13-character comparison. The sum starts again at each new grant number.
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo.PadRight(13, ' '), mprscGrantCode, 13) != 0)
                {
                    // The reset comes before the current item is added, so the first item of a new
                    // grant number starts the sum at its own frequency.
                    lExecFreqSum = 0L;
                    TrFuncs.StrNCpy(ref mprscGrantCode, sTask.sItem.cMprscGrantNo, 13);
                }
                // The sum is a running total, so each item is judged on the frequency of all items
                // before it under the same grant number, plus its own. For example, with items of
                // 4 and 4, the first ends at 4 and passes. The second ends at 8 and is flagged,
                // because the total is over 7.
                lExecFreqSum += sTask.sItem.lMdcnExecFreq;
                // With neither record present, every item gets adjustment "01" whatever its
                // frequency.
                if ((cSangExists1 != 'Y') && (cSangExists2 != 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if ((lExecFreqSum > 7L) && (cSangExists1 == 'Y'))
                {
                    // Only the "0001" record enables the sum check. When only the "0002" record
                    // exists, no adjustment is written at any frequency. Sums of 7 pass, and 8 or
                    // more are flagged with the rule prefix plus "02".
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                index++;
            }
            while ((index < sPrmTaskArr.Length) && (TrFuncs.StrNCmp((sTask = sPrmTaskArr[index]).cRuleNo, this.strRuleNum, 10) == 0));
            // Returns 0 on every path, whatever was flagged.
            return 0;
        }
    }
}
