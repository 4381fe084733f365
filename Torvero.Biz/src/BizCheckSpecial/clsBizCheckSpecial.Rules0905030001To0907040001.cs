/*
 * Runs rule checks over an array of S_TASK lines that carry the current rule number (strRuleNum).
 * Results are raised as message records through tr_expert_jrnae_msg and tr_expert_jrnae_msg_all,
 * or as adjustment records through tr_expert_jrnae_jojung_insert. Each method sorts the array
 * first: two always sort, and the other six sort only when cIsSort is 'Y'. It then walks the array
 * once, splitting it into runs that share a specification sequence number and/or a division code.
 * Per-line quantities and a per-run sum of lMdcnExecFreq are compared against a limit such as the
 * day count from tr_Expert_ge_inoutday. Each walk stops at the array's end or at the first task
 * whose rule number differs from strRuleNum, so a rule's lines must sit together to be seen, and
 * every method returns 0.
 */
namespace Torvero.BizCheckSpecial
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Checks lines in runs keyed by rule number, specification sequence and division code.
        /// Each line is judged on iltuSum from tr_expert_iltu_sum, and the precondition flags of
        /// the run's first line choose the branch. Lines that reach a branch add lMdcnExecFreq to
        /// execCount. When a run closes with execCount above the run's inOutDays, the whole run
        /// gets one group message.
        /// </summary>
        private int tr_expert_check_0905030001(S_TASK[] sPrmTaskArr)
        {
            // inOutDays is reloaded only when the specification sequence changes, so several
            // division-code runs under one sequence share one limit.
            int inOutDays = 0;
            char prec1 = 'N';
            char prec2 = 'N';
            char prec3 = 'N';
            S_TASK task;
            int current;
            int groupStart;
            char fetched = 'N';
            string sPrmSpecialValue = string.Empty;
            char hasB = 'N';
            char hasM = 'N';
            string[] values;
            double iltuSum = 0.0;
            // Five spaces as the starting key, together with an empty divCd, make the first task
            // open a run unless its own codes match these values.
            string specSeqNo = "".PadRight(5);
            string divCd = "";
            int execCount = 0;
            // Both lists go by ref to tr_expert_iltu_sum for every line of the method, so whatever
            // it keeps in them carries across runs.
            ArrayList sPrmIltuList = new ArrayList();
            ArrayList sPrmIltuCntList = new ArrayList();
            // Sorting here is optional and uses mode 1, with nTaskCnt passed by ref.
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            current = groupStart = 0;
            // Element 0 is read before any check, so the array must hold at least one element.
            task = sPrmTaskArr[current];
            while (true)
            {
                // A change of rule number, sequence or division code closes the current run. The
                // test is made on the incoming task, so the run being closed is still described by
                // groupStart, specSeqNo, divCd and prec1.
                if (((TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)) || (TrFuncs.StrNCmp(task.sItem.cDivCd, divCd, 5) != 0))
                {
                    // Worked example: inOutDays 3 and two counted lines with lMdcnExecFreq 2 give
                    // execCount 4, which is above 3, so the closing run is flagged. On the first
                    // task both values are 0, so nothing is sent.
                    if (execCount > inOutDays)
                    {
                        // prec1 still holds the closing run's flag here because it is reassigned
                        // only below, so the message code follows that run's branch.
                        this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, specSeqNo, divCd, (prec1 == 'Y') ? "09050305" : "09050303", "X", '1');
                    }
                    // A task from another rule ends the walk only after the last run has been
                    // flushed above.
                    if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    TrFuncs.StrNCpy(ref divCd, task.sItem.cDivCd, 5);
                    // The three precondition flags come from the run's first line only and hold
                    // for every later line in that run.
                    if (task.sItem.cPrecId.ContainsKey("0905030001"))
                    {
                        prec1 = 'Y';
                    }
                    else
                    {
                        prec1 = 'N';
                    }
                    if (task.sItem.cPrecId.ContainsKey("0905030002"))
                    {
                        prec2 = 'Y';
                    }
                    else
                    {
                        prec2 = 'N';
                    }
                    if (task.sItem.cPrecId.ContainsKey("0905030003"))
                    {
                        prec3 = 'Y';
                    }
                    else
                    {
                        prec3 = 'N';
                    }
                    execCount = 0;
                    // groupStart marks where tr_expert_jrnae_msg_all starts when this run is later
                    // flushed.
                    groupStart = current;
                    if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref specSeqNo, task.sItem.cSpecSeqNo, 5);
                        // A new division code under the same sequence keeps the earlier inOutDays.
                        inOutDays = this.tr_Expert_ge_inoutday(specSeqNo);
                    }
                }
                // iltuSum is computed for every line, counted or not, before the quantity test.
                iltuSum = this.tr_expert_iltu_sum(task, ref sPrmIltuList, ref sPrmIltuCntList, '1');
                // Only lines whose fDdMqtyExecFreq times lMdcnExecFreq is positive are judged and
                // counted; a zero in either skips the line entirely.
                if ((task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq) > 0.0)
                {
                    if (prec1 == 'Y')
                    {
                        // With prec1 set, an iltuSum of 1 or less passes; above 1 the outcome
                        // depends on the division code.
                        if (iltuSum > 1.0)
                        {
                            // For these four codes the allowance is wider. Above 2 the line is
                            // flagged. From just above 1 up to 2, the line passes only if its
                            // JT001 lookup lists both B and M.
                            if (((TrFuncs.StrNCmp(task.sItem.cDivCd, "M0134", 5) == 0) || (TrFuncs.StrNCmp(task.sItem.cDivCd, "M0111", 5) == 0)) || ((TrFuncs.StrNCmp(task.sItem.cDivCd, "M0121", 5) == 0) || (TrFuncs.StrNCmp(task.sItem.cDivCd, "M0137", 5) == 0)))
                            {
                                if (iltuSum > 2.0)
                                {
                                    this.tr_expert_jrnae_msg(task, "09050304", "X", '1');
                                }
                                else
                                {
                                    hasB = 'N';
                                    hasM = 'N';
                                    // A fetch that does not return 'Y' leaves both flags at 'N',
                                    // so the line is flagged below.
                                    fetched = this.tr_expert_special_fetch(task, "JT001", 'L', ref sPrmSpecialValue);
                                    if (fetched == 'Y')
                                    {
                                        // Worked example: a fetched value "B / M" splits into "B "
                                        // and " M", which trim to B and M and set both flags. A
                                        // value with only B leaves hasM at 'N', so the line is
                                        // flagged.
                                        values = sPrmSpecialValue.Split(new char[] { '/' });
                                        for (int i = 0; i < values.Length; i++)
                                        {
                                            if (Convert.ToString(values[i]).Trim() == "B")
                                            {
                                                hasB = 'Y';
                                            }
                                            else if (Convert.ToString(values[i]).Trim() == "M")
                                            {
                                                hasM = 'Y';
                                            }
                                        }
                                        // hasB and hasM are cleared before each fetch, so they
                                        // reflect only this task's lookup.
                                        fetched = 'N';
                                    }
                                    if ((hasB != 'Y') || (hasM != 'Y'))
                                    {
                                        this.tr_expert_jrnae_msg(task, "09050304", "X", '1');
                                    }
                                }
                            }
                            else
                            {
                                // Any other division code with iltuSum above 1 is flagged without
                                // a lookup.
                                this.tr_expert_jrnae_msg(task, "09050304", "X", '1');
                            }
                        }
                        // The count includes flagged lines as well as passing ones, once the
                        // product test above is met.
                        execCount += (int) task.sItem.lMdcnExecFreq;
                    }
                    else if (prec2 == 'N')
                    {
                        if (iltuSum > 1.0)
                        {
                            // With prec3 set, a line above 1 must list both B and M in JT001 or it
                            // gets 09050301; a line that has both but exceeds 2 gets 09050302
                            // instead. Without prec3, anything above 1 gets 09050301.
                            if (prec3 == 'Y')
                            {
                                hasB = 'N';
                                hasM = 'N';
                                fetched = this.tr_expert_special_fetch(task, "JT001", 'L', ref sPrmSpecialValue);
                                if (fetched == 'Y')
                                {
                                    values = sPrmSpecialValue.Split(new char[] { '/' });
                                    for (int j = 0; j < values.Length; j++)
                                    {
                                        if (Convert.ToString(values[j]).Trim() == "B")
                                        {
                                            hasB = 'Y';
                                        }
                                        else if (Convert.ToString(values[j]).Trim() == "M")
                                        {
                                            hasM = 'Y';
                                        }
                                    }
                                    fetched = 'N';
                                }
                                if ((hasB != 'Y') || (hasM != 'Y'))
                                {
                                    this.tr_expert_jrnae_msg(task, "09050301", "X", '1');
                                }
                                else if (iltuSum > 2.0)
                                {
                                    this.tr_expert_jrnae_msg(task, "09050302", "X", '1');
                                }
                            }
                            else
                            {
                                this.tr_expert_jrnae_msg(task, "09050301", "X", '1');
                            }
                        }
                        execCount += (int) task.sItem.lMdcnExecFreq;
                    }
                }
                // Past the end of the array a new S_TASK is used as the next task, so the
                // run-close test runs once more for the last run. The loop relies on that task's
                // rule number differing from strRuleNum to reach the break.
                current++;
                if (current >= sPrmTaskArr.Length)
                {
                    task = new S_TASK();
                }
                else
                {
                    task = sPrmTaskArr[current];
                }
            }
            return 0;
        }

        /// <summary>
        /// Flags single lines without any counting. A line is flagged when its sequence's clause
        /// class is not '1' and either tr_expert_sunhaeng_exists gave no positive count or its
        /// division code is none of three listed codes. The do-while ends at the array's end or at
        /// the first task of another rule.
        /// </summary>
        private int tr_expert_check_0906010001(S_TASK[] sPrmTaskArr)
        {
            S_TASK task;
            int current;
            string specSeqNo = "".PadRight(5);
            char clauseCls = 'N';
            double sunhaengCount = 0.0;
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            current = 0;
            task = sPrmTaskArr[current];
            do
            {
                // Clause class and the count are looked up once per sequence, from that sequence's
                // first line, and reused for its later lines.
                if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref specSeqNo, task.sItem.cSpecSeqNo, 5);
                    clauseCls = this.tr_Expert_ge_clause_cls(specSeqNo);
                    // The rule key passed here is built from part of this task's rule number with
                    // "0001" appended.
                    sunhaengCount = this.tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                // Worked example: with clause class '2' and a positive count, a line coded M0143
                // passes and a line with a code outside the three is flagged. With a count of 0,
                // every line is flagged unless the clause class is '1'.
                if ((clauseCls != '1') && (!(sunhaengCount > 0.0) || (((TrFuncs.StrNCmp(task.sItem.cDivCd, "M0143", 5) != 0) && (TrFuncs.StrNCmp(task.sItem.cDivCd, "M0151", 5) != 0)) && (TrFuncs.StrNCmp(task.sItem.cDivCd, "M0137", 5) != 0))))
                {
                    this.tr_expert_jrnae_msg(task, "09060101", "X", '1');
                }
                current++;
                // The end of the array simply stops the loop, as there is no run total to flush.
                if (current >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[current];
            }
            while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Uses the same run walk as the first check, keyed by rule, sequence and division code,
        /// with a simpler per-line test. Any counted line whose fDdMqtyExecFreq exceeds 1 is
        /// flagged on its own. A run whose summed lMdcnExecFreq exceeds the sequence's inOutDays is
        /// flagged as a whole.
        /// </summary>
        private int tr_expert_check_0907010001(S_TASK[] sPrmTaskArr)
        {
            int inOutDays = 0;
            S_TASK task;
            int current;
            int groupStart;
            string specSeqNo = "".PadRight(5);
            string divCd = "";
            int execCount = 0;
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            current = groupStart = 0;
            task = sPrmTaskArr[current];
            while (true)
            {
                if (((TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)) || (TrFuncs.StrNCmp(task.sItem.cDivCd, divCd, 5) != 0))
                {
                    // The closing run is judged against its own sequence's limit, because
                    // inOutDays is replaced only further down.
                    if (execCount > inOutDays)
                    {
                        this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, specSeqNo, divCd, "09070102", "X", '1');
                    }
                    if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    TrFuncs.StrNCpy(ref divCd, task.sItem.cDivCd, 5);
                    execCount = 0;
                    groupStart = current;
                    if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref specSeqNo, task.sItem.cSpecSeqNo, 5);
                        inOutDays = this.tr_Expert_ge_inoutday(specSeqNo);
                        this.tr_Expert_ge_clause_cls(specSeqNo);
                    }
                }
                if ((task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq) > 0.0)
                {
                    // Example: fDdMqtyExecFreq 1.5 on a counted line is flagged while 1.0 passes;
                    // the line's lMdcnExecFreq is added either way.
                    if (task.sItem.fDdMqtyExecFreq > 1.0)
                    {
                        this.tr_expert_jrnae_msg(task, "09070101", "X", '1');
                    }
                    execCount += (int) task.sItem.lMdcnExecFreq;
                }
                // A new S_TASK after the last element forces one more run-close test before the
                // loop exits.
                current++;
                if (current >= sPrmTaskArr.Length)
                {
                    task = new S_TASK();
                }
                else
                {
                    task = sPrmTaskArr[current];
                }
            }
            return 0;
        }

        /// <summary>
        /// Corrects lines instead of only reporting them. Within each run it lowers fDdMqtyExecFreq
        /// or lMdcnExecFreq on the task and records each change through
        /// tr_expert_jrnae_jojung_insert. There is no run-level message, so the run-close block
        /// only resets state.
        /// </summary>
        private int tr_expert_check_0907010002(S_TASK[] sPrmTaskArr)
        {
            int inOutDays = 0;
            int excess = 0;
            char clauseCls = 'X';
            char isN0655 = 'X';
            S_TASK task;
            int current;
            int groupStart;
            string specSeqNo = "".PadRight(5);
            string divCd = "";
            int execCount = 0;
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            current = groupStart = 0;
            task = sPrmTaskArr[current];
            while (true)
            {
                // The rule-number exit comes first because trimming is already done line by line
                // as execCount grows, leaving nothing to flush.
                if (((TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)) || (TrFuncs.StrNCmp(task.sItem.cDivCd, divCd, 5) != 0))
                {
                    if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    TrFuncs.StrNCpy(ref divCd, task.sItem.cDivCd, 5);
                    execCount = 0;
                    groupStart = current;
                    // isN0655 is decided per division run from the run's own code, so it applies
                    // to every line of that run.
                    isN0655 = 'N';
                    if (TrFuncs.StrNCmp(divCd, "N0655", 5) == 0)
                    {
                        isN0655 = 'Y';
                    }
                    if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref specSeqNo, task.sItem.cSpecSeqNo, 5);
                        inOutDays = this.tr_Expert_ge_inoutday(specSeqNo);
                        clauseCls = this.tr_Expert_ge_clause_cls(specSeqNo);
                    }
                }
                // The positive test uses the values before any change below, so a line whose
                // fDdMqtyExecFreq is then set to 0 still adds its lMdcnExecFreq to execCount.
                if ((task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq) > 0.0)
                {
                    // For N0655 runs outside clause class '1' the quantity is cleared outright.
                    // Otherwise a quantity above 1 is capped at 1. Each change gets its own
                    // adjustment record.
                    if ((isN0655 == 'Y') && (clauseCls != '1'))
                    {
                        // S_TASK is a class, so this edit reaches the task in the array.
                        task.sItem.fDdMqtyExecFreq = 0.0;
                        this.tr_expert_jrnae_jojung_insert(task, "09070101", "B", "X");
                    }
                    else if (task.sItem.fDdMqtyExecFreq > 1.0)
                    {
                        task.sItem.fDdMqtyExecFreq = 1.0;
                        this.tr_expert_jrnae_jojung_insert(task, "09070102", "B", "X");
                    }
                    execCount += (int) task.sItem.lMdcnExecFreq;
                    // These four codes allow one day fewer than inOutDays before trimming starts.
                    if ((((TrFuncs.StrNCmp(task.sItem.cDivCd, "O7032", 5) == 0) || (TrFuncs.StrNCmp(task.sItem.cDivCd, "O7034", 5) == 0)) || (TrFuncs.StrNCmp(task.sItem.cDivCd, "O7052", 5) == 0)) || (TrFuncs.StrNCmp(task.sItem.cDivCd, "O7054", 5) == 0))
                    {
                        // Worked example: inOutDays 5 gives a limit of 4. Lines of 3 and 3 make
                        // execCount 3, then 6, so the second line's excess is 2 and its
                        // lMdcnExecFreq drops from 3 to 1. A third line of 2 makes execCount 8 and
                        // excess 4, which exceeds 2, so that line drops to 0.
                        if (execCount > (inOutDays - 1))
                        {
                            excess = execCount - (inOutDays - 1);
                            // The excess is measured against the untrimmed running total. When it
                            // exceeds the line's own count, the line is set to 0 rather than going
                            // below zero.
                            if (excess > task.sItem.lMdcnExecFreq)
                            {
                                task.sItem.lMdcnExecFreq = 0L;
                            }
                            else
                            {
                                task.sItem.lMdcnExecFreq -= excess;
                            }
                            this.tr_expert_jrnae_jojung_insert(task, "09070104", "B", "X");
                        }
                    }
                    else if (execCount > inOutDays)
                    {
                        excess = execCount - inOutDays;
                        if (excess > task.sItem.lMdcnExecFreq)
                        {
                            task.sItem.lMdcnExecFreq = 0L;
                        }
                        else
                        {
                            task.sItem.lMdcnExecFreq -= excess;
                        }
                        this.tr_expert_jrnae_jojung_insert(task, "09070103", "B", "X");
                    }
                }
                // With no run message in this method, the extra pass with a new S_TASK only leads
                // to the rule-number break.
                current++;
                if (current >= sPrmTaskArr.Length)
                {
                    task = new S_TASK();
                }
                else
                {
                    task = sPrmTaskArr[current];
                }
            }
            return 0;
        }

        /// <summary>
        /// Applies the same per-line and per-run tests as the 0907010001 check, with its own
        /// message codes and no clause class lookup.
        /// </summary>
        private int tr_expert_check_0907020001(S_TASK[] sPrmTaskArr)
        {
            int inOutDays = 0;
            S_TASK task;
            int current;
            int groupStart;
            string specSeqNo = "".PadRight(5);
            string divCd = "";
            int execCount = 0;
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            current = groupStart = 0;
            task = sPrmTaskArr[current];
            while (true)
            {
                if (((TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)) || (TrFuncs.StrNCmp(task.sItem.cDivCd, divCd, 5) != 0))
                {
                    if (execCount > inOutDays)
                    {
                        this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, specSeqNo, divCd, "09070202", "X", '1');
                    }
                    if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    TrFuncs.StrNCpy(ref divCd, task.sItem.cDivCd, 5);
                    execCount = 0;
                    groupStart = current;
                    if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref specSeqNo, task.sItem.cSpecSeqNo, 5);
                        inOutDays = this.tr_Expert_ge_inoutday(specSeqNo);
                    }
                }
                // Lines with a non-positive product are skipped, so they neither meet the per-line
                // test nor add to the run total.
                if ((task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq) > 0.0)
                {
                    if (task.sItem.fDdMqtyExecFreq > 1.0)
                    {
                        this.tr_expert_jrnae_msg(task, "09070201", "X", '1');
                    }
                    execCount += (int) task.sItem.lMdcnExecFreq;
                }
                current++;
                if (current >= sPrmTaskArr.Length)
                {
                    task = new S_TASK();
                }
                else
                {
                    task = sPrmTaskArr[current];
                }
            }
            return 0;
        }

        /// <summary>
        /// Like the previous check, but runs are keyed only by rule and specification sequence. All
        /// division codes under one sequence add to one execCount, and the run message is sent with
        /// "ALL" in place of a division code.
        /// </summary>
        private int tr_expert_check_0907020002(S_TASK[] sPrmTaskArr)
        {
            int inOutDays = 0;
            S_TASK task;
            int current;
            int groupStart;
            string specSeqNo = "".PadRight(5);
            string sPrmDivCD = "";
            int execCount = 0;
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            current = groupStart = 0;
            task = sPrmTaskArr[current];
            while (true)
            {
                // Division code is not part of this test, so a change of code inside one sequence
                // does not close the run.
                if ((TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0))
                {
                    if (execCount > inOutDays)
                    {
                        // Example: inOutDays 2 and two lines of different codes with lMdcnExecFreq
                        // 2 each in one sequence give execCount 4, so the sequence is flagged. A
                        // run keyed by code would reach only 2 and pass.
                        this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, specSeqNo, "ALL", "09070204", "X", '1');
                    }
                    if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    TrFuncs.StrNCpy(ref sPrmDivCD, task.sItem.cDivCd, 5);
                    execCount = 0;
                    groupStart = current;
                    if (TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, specSeqNo, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref specSeqNo, task.sItem.cSpecSeqNo, 5);
                        inOutDays = this.tr_Expert_ge_inoutday(specSeqNo);
                    }
                }
                if ((task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq) > 0.0)
                {
                    if (task.sItem.fDdMqtyExecFreq > 1.0)
                    {
                        this.tr_expert_jrnae_msg(task, "09070203", "X", '1');
                    }
                    execCount += (int) task.sItem.lMdcnExecFreq;
                }
                // A new S_TASK past the last element lets the final sequence be flushed before the
                // rule-number break.
                current++;
                if (current >= sPrmTaskArr.Length)
                {
                    task = new S_TASK();
                }
                else
                {
                    task = sPrmTaskArr[current];
                }
            }
            return 0;
        }

        /// <summary>
        /// Totals fDdMqtyExecFreq times lMdcnExecFreq over every line of the rule, per listed
        /// division code and per member of four code families, then flags over-use after the walk.
        /// A single code whose total exceeds 1 gets 09070301. A family member gets 09070301 above
        /// 1, or 09070302 when it has any amount while another member of its family is also
        /// positive.
        /// </summary>
        private int tr_expert_check_0907030001(S_TASK[] sPrmTaskArr)
        {
            int index;
            int inner;
            double amount = 0.0;
            // Slot counts match the digit ranges used below: two for N014 (digits 7 and 8), nine
            // for N004 (1 to 9) and three each for T616 and S573 (1 to 3).
            double[] n014Amounts = new double[2];
            double[] n004Amounts = new double[9];
            double[] t616Amounts = new double[3];
            double[] s573Amounts = new double[3];
            double m5930Sum = 0.0;
            double r3516Sum = 0.0;
            double r4480Sum = 0.0;
            double q2979Sum = 0.0;
            double q3016Sum = 0.0;
            double r4300Sum = 0.0;
            double r4310Sum = 0.0;
            double r4320Sum = 0.0;
            double r4370Sum = 0.0;
            double r4376Sum = 0.0;
            double r4106Sum = 0.0;
            double n0031Sum = 0.0;
            string digit = "";
            string divCd = "";
            string errCd = "N";
            S_TASK task;
            int groupStart;
            int current;
            for (index = 0; index < 2; index++)
            {
                n014Amounts[index] = 0.0;
            }
            for (index = 0; index < 9; index++)
            {
                n004Amounts[index] = 0.0;
            }
            for (index = 0; index < 3; index++)
            {
                t616Amounts[index] = 0.0;
            }
            for (index = 0; index < 3; index++)
            {
                s573Amounts[index] = 0.0;
            }
            digit = "";
            divCd = "";
            // Sort mode 3 is requested here regardless of cIsSort.
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 3);
            // groupStart stays 0 for the whole method, so every group message and sequence count
            // below starts from the first element of the array.
            groupStart = current = 0;
            task = sPrmTaskArr[current];
            // No run breaks are made: every line of the rule adds to the same totals, and the walk
            // stops at the first line of another rule or at the array's end.
            while (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) == 0)
            {
                amount = 0.0;
                amount = task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq;
                digit = "";
                if (amount > 0.0)
                {
                    // Exact five-character codes are tested before the four-character family
                    // prefixes, so a line adds to one total at most; codes on neither list are
                    // ignored.
                    if (TrFuncs.StrNCmp(task.sItem.cDivCd, "R4480", 5) == 0)
                    {
                        r4480Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "M5930", 5) == 0)
                    {
                        m5930Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "R3516", 5) == 0)
                    {
                        r3516Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "Q2979", 5) == 0)
                    {
                        q2979Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "Q3016", 5) == 0)
                    {
                        q3016Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "R4300", 5) == 0)
                    {
                        r4300Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "R4310", 5) == 0)
                    {
                        r4310Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "R4320", 5) == 0)
                    {
                        r4320Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "R4370", 5) == 0)
                    {
                        r4370Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "R4376", 5) == 0)
                    {
                        r4376Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "R4106", 5) == 0)
                    {
                        r4106Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "N0031", 5) == 0)
                    {
                        n0031Sum += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "N014", 4) == 0)
                    {
                        // One character taken from the code at position 5 picks the slot. Worked
                        // example, taking the fifth character of N0148 as the digit: 8 - 7 gives
                        // slot 1. The digit must fall in each family's range, or the index lands
                        // outside its array.
                        TrFuncs.StrNCpy(ref digit, TrFuncs.MidX(task.sItem.cDivCd, 5), 1);
                        n014Amounts[TrFuncs.StrToInt(digit) - 7] += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "N004", 4) == 0)
                    {
                        TrFuncs.StrNCpy(ref digit, TrFuncs.MidX(task.sItem.cDivCd, 5), 1);
                        n004Amounts[TrFuncs.StrToInt(digit) - 1] += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "T616", 4) == 0)
                    {
                        TrFuncs.StrNCpy(ref digit, TrFuncs.MidX(task.sItem.cDivCd, 5), 1);
                        t616Amounts[TrFuncs.StrToInt(digit) - 1] += amount;
                    }
                    else if (TrFuncs.StrNCmp(task.sItem.cDivCd, "S573", 4) == 0)
                    {
                        TrFuncs.StrNCpy(ref digit, TrFuncs.MidX(task.sItem.cDivCd, 5), 1);
                        s573Amounts[TrFuncs.StrToInt(digit) - 1] += amount;
                    }
                }
                current++;
                if (current >= sPrmTaskArr.Length)
                {
                    break;
                }
                task = sPrmTaskArr[current];
            }
            // Each single-code total above 1 sends 09070301 through tr_expert_jrnae_msg_all for
            // that code. The one-character result of tr_expert_task_seq_count becomes the error
            // code.
            if (r4480Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "R4480", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "R4480", "09070301", errCd, '1');
            }
            if (m5930Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "M5930", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "M5930", "09070301", errCd, '1');
            }
            if (r3516Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "R3516", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "R3516", "09070301", errCd, '1');
            }
            if (r4300Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "R4300", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "R4300", "09070301", errCd, '1');
            }
            if (r4310Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "R4310", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "R4310", "09070301", errCd, '1');
            }
            if (r4320Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "R4320", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "R4320", "09070301", errCd, '1');
            }
            if (r4370Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "R4370", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "R4370", "09070301", errCd, '1');
            }
            if (r4376Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "R4376", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "R4376", "09070301", errCd, '1');
            }
            if (q2979Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "Q2979", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "Q2979", "09070301", errCd, '1');
            }
            if (q3016Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "Q3016", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "Q3016", "09070301", errCd, '1');
            }
            if (r4106Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "R4106", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "R4106", "09070301", errCd, '1');
            }
            if (n0031Sum > 1.0)
            {
                char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "N0031", "A");
                errCd = seqCount.ToString();
                this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", "N0031", "09070301", errCd, '1');
            }
            // Worked example for a family: N0147 at 0.5 and N0148 at 0.5 are each at most 1, but
            // each is non-zero while the other is positive, so both get 09070302. N0147 at 2 alone
            // gets 09070301 and nothing else.
            for (index = 0; index < 2; index++)
            {
                divCd = "N014" + (index + 7).ToString("0");
                if (n014Amounts[index] > 1.0)
                {
                    char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, divCd, "A");
                    errCd = seqCount.ToString();
                    this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", divCd, "09070301", errCd, '1');
                }
                else if (n014Amounts[index] != 0.0)
                {
                    inner = 0;
                    while (inner < 2)
                    {
                        // The inner scan stops at the first other positive member, so a member
                        // gets at most one 09070302 however many others are positive. Its sequence
                        // count uses the family prefix rather than the full code.
                        if ((index != inner) && (n014Amounts[inner] > 0.0))
                        {
                            char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "N014", "A");
                            errCd = seqCount.ToString();
                            this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", divCd, "09070302", errCd, '1');
                            break;
                        }
                        inner++;
                    }
                }
            }
            // The same two-level test repeats for the N004, T616 and S573 families, each over its
            // own slot count.
            for (index = 0; index < 9; index++)
            {
                divCd = "N004" + (index + 1).ToString("0");
                if (n004Amounts[index] > 1.0)
                {
                    char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, divCd, "A");
                    errCd = seqCount.ToString();
                    this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", divCd, "09070301", errCd, '1');
                }
                else if (n004Amounts[index] != 0.0)
                {
                    inner = 0;
                    while (inner < 9)
                    {
                        if ((index != inner) && (n004Amounts[inner] > 0.0))
                        {
                            char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "N004", "A");
                            errCd = seqCount.ToString();
                            this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", divCd, "09070302", errCd, '1');
                            break;
                        }
                        inner++;
                    }
                }
            }
            for (index = 0; index < 3; index++)
            {
                divCd = "T616" + (index + 1).ToString("0");
                if (t616Amounts[index] > 1.0)
                {
                    char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, divCd, "A");
                    errCd = seqCount.ToString();
                    this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", divCd, "09070301", errCd, '1');
                }
                else if (t616Amounts[index] != 0.0)
                {
                    inner = 0;
                    while (inner < 3)
                    {
                        if ((index != inner) && (t616Amounts[inner] > 0.0))
                        {
                            char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "T616", "A");
                            errCd = seqCount.ToString();
                            this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", divCd, "09070302", errCd, '1');
                            break;
                        }
                        inner++;
                    }
                }
            }
            for (index = 0; index < 3; index++)
            {
                divCd = "S573" + (index + 1).ToString("0");
                if (s573Amounts[index] > 1.0)
                {
                    char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, divCd, "A");
                    errCd = seqCount.ToString();
                    this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", divCd, "09070301", errCd, '1');
                }
                else if (s573Amounts[index] != 0.0)
                {
                    inner = 0;
                    while (inner < 3)
                    {
                        if ((index != inner) && (s573Amounts[inner] > 0.0))
                        {
                            char seqCount = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, "S573", "A");
                            errCd = seqCount.ToString();
                            this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", divCd, "09070302", errCd, '1');
                            break;
                        }
                        inner++;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Groups lines by division code alone after a mode 3 sort, with a fixed run limit of 1 on
        /// summed lMdcnExecFreq instead of a day count. Per line, a quantity above 1 needs B among
        /// the JT001 values or the line is flagged. With B present, a quantity above 2 is capped at
        /// 2 and recorded as an adjustment.
        /// </summary>
        private int tr_expert_check_0907040001(S_TASK[] sPrmTaskArr)
        {
            string sPrmErrCd = "X";
            S_TASK task;
            int current;
            int groupStart;
            string divCd = "";
            int execCount = 0;
            char fetched = 'N';
            string sPrmType = string.Empty;
            char hasB = 'N';
            this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 3);
            groupStart = current = 0;
            task = sPrmTaskArr[current];
            execCount = 0;
            while (true)
            {
                // Sequence number plays no part here, so lines of one code under different
                // sequences share a run while they sit next to each other.
                if ((TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(task.sItem.cDivCd, divCd, 5) != 0))
                {
                    // Worked example: two counted lines of one code with lMdcnExecFreq 1 each give
                    // execCount 2, which exceeds 1, so the whole run is flagged; a single line of
                    // 1 is not.
                    if (execCount > 1)
                    {
                        // groupStart and the group's code are passed, so the message goes to
                        // every line of the group.
                        sPrmErrCd = this.tr_expert_task_seq_count(sPrmTaskArr, groupStart, divCd, "A").ToString();
                        this.tr_expert_jrnae_msg_all(sPrmTaskArr, groupStart, "ALL", divCd, "09070401", sPrmErrCd, '1');
                    }
                    if (TrFuncs.StrNCmp(task.cRuleNo, this.strRuleNum, 10) != 0)
                    {
                        break;
                    }
                    TrFuncs.StrNCpy(ref divCd, task.sItem.cDivCd, 5);
                    execCount = 0;
                    groupStart = current;
                }
                if ((task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq) > 0.0)
                {
                    if (task.sItem.fDdMqtyExecFreq > 1.0)
                    {
                        hasB = 'N';
                        // When the fetch does not return 'Y', the split is skipped and hasB stays
                        // 'N', so the line is flagged.
                        fetched = this.tr_expert_special_fetch(task, "JT001", 'L', ref sPrmType);
                        if (fetched == 'Y')
                        {
                            fetched = 'N';
                            foreach (string sTypeItem in sPrmType.Split(new char[] { '/' }))
                            {
                                if (sTypeItem.Trim() == "B")
                                {
                                    hasB = 'Y';
                                }
                            }
                        }
                        // hasB is cleared before each fetch, so only this line's lookup decides
                        // this test.
                        if (hasB != 'Y')
                        {
                            this.tr_expert_jrnae_msg(task, "09070402", "X", '1');
                        }
                        else if (task.sItem.fDdMqtyExecFreq > 2.0)
                        {
                            // Example: quantity 3 with B present becomes 2 and gets 09070401,
                            // while quantity 1.5 with B present is left as it is.
                            task.sItem.fDdMqtyExecFreq = 2.0;
                            this.tr_expert_jrnae_jojung_insert(task, "09070401", "B", "X");
                        }
                    }
                    // The count uses lMdcnExecFreq whatever happened to the quantity above.
                    execCount += (int) task.sItem.lMdcnExecFreq;
                }
                // A new S_TASK after the last element gives the final division run its closing
                // test before the rule-number break.
                current++;
                if (current >= sPrmTaskArr.Length)
                {
                    task = new S_TASK();
                }
                else
                {
                    task = sPrmTaskArr[current];
                }
            }
            return 0;
        }
    }
}
