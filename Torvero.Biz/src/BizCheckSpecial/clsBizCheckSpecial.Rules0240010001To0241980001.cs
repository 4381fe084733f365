/*
 * Runs one family of rule checks per method on an array of tasks and records, for each task that
 * belongs to the current rule, a message (tr_expert_jrnae_msg) or an adjustment entry
 * (tr_expert_jrnae_jojung_insert). Each method reads the first task and sorts the array through
 * tr_expert_process_sort when cIsSort is 'Y'. It then walks from index 0 while the first ten
 * characters of each rule number match strRuleNum, stopping at the array's end. Whenever the
 * five-character statement number differs from the previous task's, the method refreshes its
 * per-statement lookups, such as tr_expert_sang_exists_check and tr_expert_sunhaeng_exists, and
 * reuses them for the following tasks. Each method then picks an outcome per task from those
 * cached values, with codes built from six characters of the rule number plus a suffix. Every
 * method returns 0; most of them do nothing when strRule_Exam_OK is "N".
 */
namespace Torvero.BizCheckSpecial
{
    using System;
    using System.Collections;
    using System.Windows.Forms;

    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// Picks at most one outcome per task from three "I" Sang lookups, one "B" Sang lookup, a
        /// Sunhaeng amount, two MT002 special-code fetches and a susul quantity, all refreshed once
        /// per statement. Unlike most methods here, it runs without checking strRule_Exam_OK.
        /// </summary>
        private int tr_expert_check_0240010001(S_TASK[] sPrmTaskArr)
        {
            char cSang1 = 'N';
            char cSang2 = 'N';
            char cSang3 = 'N';
            char cSangB = 'N';
            char cSpecV001 = 'N';
            char cSpecV013 = 'N';
            long lSpecQty = 0L;
            double fSunhaeng = 0.0;
            // Starting at five spaces makes the first task count as a new statement unless its own
            // sequence number is five spaces.
            string strPrevSpecSeq = "".PadRight(5);
            int nIdx = 0;
            // Element 0 is read before any check, so the array must hold at least one task; an
            // empty array throws IndexOutOfRangeException here.
            S_TASK sTask = sPrmTaskArr[nIdx];
            if (this.cIsSort == 'Y')
            {
                // nTaskCnt is passed by reference to the sort, and the task is read again below
                // because the sort receives the same array that index 0 is taken from.
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            // The body runs before the condition is tested, so the first task is always handled
            // even if its rule number differs from strRuleNum; later tasks are handled only while
            // their first ten characters match it.
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                    // Each code is the six characters MidX(cRuleNo, 1, 6) returns followed by a
                    // four-character suffix, so the lookups follow the rule family of the current
                    // task; the "B" check reuses suffix 0001.
                    cSang1 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X", '0');
                    cSang2 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X", '0');
                    cSang3 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X", '0');
                    cSangB = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                    fSunhaeng = this.tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    cSpecV013 = this.tr_expert_special_fetch(sTask, "MT002", "V013|V073|V074|V075|V076|V077|V078", false);
                    cSpecV001 = this.tr_expert_special_fetch(sTask, "MT002", "V001|V002|V003|V004|V005|V027|V193|V194|", false);
                    // The susul lookup is keyed by the statement number alone; a result of 0 is
                    // one of the conditions for adjustment 01 below.
                    lSpecQty = this.tr_expert_susul_exists(strPrevSpecSeq, "");
                    // This break leaves the whole loop, not just the statement. The current task
                    // and every later task, including those of other statements, get no outcome,
                    // and the method returns 0.
                    if (cSpecV013 == 'Y')
                    {
                        break;
                    }
                }
                // Priority order: message 01 when Sang code 0002 exists without 0001; then message
                // 02 when the V001 group matched and Sunhaeng is 0.0; then adjustment 01 when none
                // of the three Sang codes exists and lSpecQty is 0; then adjustment 02 when the
                // "B" check succeeded. Example: cSang1 'N', cSang2 'N', cSang3 'Y', cSpecV001 'N'
                // and cSangB 'Y' give adjustment 02.
                if ((cSang1 != 'Y') && (cSang2 == 'Y'))
                {
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "N", '1');
                }
                else if ((cSpecV001 == 'Y') && (fSunhaeng == 0.0))
                {
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (((cSang1 != 'Y') && (cSang2 != 'Y')) && ((cSang3 != 'Y') && (lSpecQty == 0L)))
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (cSangB == 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                // The pre-increment moves to the next task and stops at the array's physical
                // Length, so the loop never reads past the end even when every remaining task
                // shares strRuleNum; nTaskCnt is not the bound here.
                if (++nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            // Returns 0 on every path; results are reported only through the message and
            // adjustment calls.
            return 0;
        }

        /// <summary>
        /// Writes message 01 or 02 for a missing Sang code. For a clause class '2' task whose
        /// RoundTrunc of fDdMqtyExecFreq exceeds 1, it writes message 04 in place of that message.
        /// It also writes adjustment 05 whenever the statement has a Sunhaeng amount.
        /// </summary>
        private int tr_expert_check_0240110001(S_TASK[] sPrmTaskArr)
        {
            char cSang1 = 'N';
            char cSangB = 'N';
            char cClauseCls = 'N';
            double fSunhaeng = 0.0;
            string strPrevSpecSeq = "".PadRight(5);
            // Only the exact value "N" skips the work; any other value, including null, runs the
            // checks.
            if (this.strRule_Exam_OK != "N")
            {
                int nIdx = 0;
                S_TASK sTask = sPrmTaskArr[nIdx];
                // These codes come from the first task read before sorting and stay fixed for the
                // whole loop, while message 04 below is built from each task's own rule number.
                string strMsg01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01";
                string strMsg02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
                string strMsg05 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05";
                string strSang0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                string strSang0002 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
                string strSunhaeng0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                if (this.cIsSort == 'Y')
                {
                    this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                }
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                do
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                        cSang1 = this.tr_expert_sang_exists_check(sTask, strSang0001, "I", "X");
                        if (cSang1 != 'Y')
                        {
                            // For a rule number whose first eight characters fall in either
                            // inclusive range, or equal the single listed value, a missing Sang
                            // code falls back to the fixed code 0105010001. StrNCmp is used as an
                            // ordered comparison here. Example: 02401500 lies in the first range
                            // and gets the fallback; 02403000 lies in neither range and does not.
                            if (((TrFuncs.StrNCmp(sTask.cRuleNo, "02400200", 8) >= 0) && (TrFuncs.StrNCmp(sTask.cRuleNo, "02402200", 8) <= 0)) || ((TrFuncs.StrNCmp(sTask.cRuleNo, "02407100", 8) >= 0) && (TrFuncs.StrNCmp(sTask.cRuleNo, "02426300", 8) <= 0)) || (TrFuncs.StrNCmp(sTask.cRuleNo, "02405600", 8) == 0))
                            {
                                cSang1 = this.tr_expert_sang_exists_check(sTask, "0105010001", "I", "X");
                            }
                        }
                        // The "B" check runs only when the field nSangCnt is at most 1 at this
                        // point. Otherwise cSangB is forced to 'N', so a missing Sang code yields
                        // message 01 unless the clause case applies.
                        if (this.nSangCnt <= 1)
                        {
                            cSangB = this.tr_expert_sang_exists_check(sTask, strSang0002, "B", "X");
                        }
                        else
                        {
                            cSangB = 'N';
                        }
                        // Sunhaeng uses the same 0001 suffix as the Sang code; a positive amount
                        // drives adjustment 05 for every task of the statement.
                        fSunhaeng = this.tr_expert_sunhaeng_exists(sTask, strSunhaeng0001, "X", "Y");
                        // Only the clause class value '2' changes behaviour below.
                        cClauseCls = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    }
                    // This case is tested first, so such a task gets no Sang message, though
                    // adjustment 05 may still follow.
                    if ((cClauseCls == '2') && (TrFuncs.RoundTrunc(sTask.sItem.fDdMqtyExecFreq) > 1L))
                    {
                        this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "N", '1');
                    }
                    else if (cSang1 != 'Y')
                    {
                        if (cSangB == 'Y')
                        {
                            this.tr_expert_jrnae_msg(sTask, strMsg02, "N", '1');
                        }
                        else
                        {
                            this.tr_expert_jrnae_msg(sTask, strMsg01, "N", '1');
                        }
                    }
                    // This test is independent of the chain above, so one task can get both a
                    // message and adjustment 05.
                    if (fSunhaeng > 0.0)
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, strMsg05, "B", "X");
                    }
                    if (++nIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sTask = sPrmTaskArr[nIdx];
                }
                while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            }
            return 0;
        }

        /// <summary>
        /// Follows the same per-statement pattern with two Sunhaeng amounts. A clause class '2'
        /// task whose RoundTrunc of fDdMqtyExecFreq is above 1 is skipped entirely; any other task
        /// gets at most one message.
        /// </summary>
        private int tr_expert_check_0240270001(S_TASK[] sPrmTaskArr)
        {
            char cSang1 = 'N';
            char cClauseCls = 'N';
            double fSunhaeng1 = 0.0;
            double fSunhaeng2 = 0.0;
            string strPrevSpecSeq = "".PadRight(5);
            if (this.strRule_Exam_OK != "N")
            {
                int nIdx = 0;
                S_TASK sTask = sPrmTaskArr[nIdx];
                string strMsg01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01";
                string strMsg02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
                string strMsg03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
                string strMsg04 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04";
                string strSang0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                string strSunhaeng0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                string strSunhaeng0002 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
                if (this.cIsSort == 'Y')
                {
                    this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                }
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                do
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                        cSang1 = this.tr_expert_sang_exists_check(sTask, strSang0001, "I", "X");
                        fSunhaeng1 = this.tr_expert_sunhaeng_exists(sTask, strSunhaeng0001, "X", "Y");
                        fSunhaeng2 = this.tr_expert_sunhaeng_exists(sTask, strSunhaeng0002, "X", "Y");
                        cClauseCls = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    }
                    // The condition is written as a negation: the chain runs for any clause class
                    // other than '2', or when RoundTrunc(fDdMqtyExecFreq) is at most 1.
                    if ((cClauseCls != '2') || (TrFuncs.RoundTrunc(sTask.sItem.fDdMqtyExecFreq) <= 1L))
                    {
                        // Order matters. Message 03 covers a missing Sang code with no Sunhaeng1.
                        // Message 01 applies only to rules other than 0240270001 itself. Message
                        // 02 covers a zero Sunhaeng1, and message 04 a positive Sunhaeng2.
                        // Example: rule 0240270001, cSang1 'N', fSunhaeng1 3.0 and fSunhaeng2 1.0
                        // skip 03, 01 and 02 and give message 04.
                        if ((cSang1 != 'Y') && (fSunhaeng1 == 0.0))
                        {
                            this.tr_expert_jrnae_msg(sTask, strMsg03, "N", '1');
                        }
                        else if ((cSang1 != 'Y') && (TrFuncs.StrNCmp(sTask.cRuleNo, "0240270001", 10) != 0))
                        {
                            this.tr_expert_jrnae_msg(sTask, strMsg01, "N", '1');
                        }
                        else if (fSunhaeng1 == 0.0)
                        {
                            this.tr_expert_jrnae_msg(sTask, strMsg02, "N", '1');
                        }
                        else if (fSunhaeng2 > 0.0)
                        {
                            this.tr_expert_jrnae_msg(sTask, strMsg04, "N", '1');
                        }
                    }
                    if (++nIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sTask = sPrmTaskArr[nIdx];
                }
                while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            }
            return 0;
        }

        /// <summary>
        /// Three-way message choice: 03 when both the Sang code and the Sunhaeng amount are
        /// missing, 01 when only the Sang code is missing, and 02 when only Sunhaeng is 0.0;
        /// nothing is written when both are present.
        /// </summary>
        private int tr_expert_check_0240310001(S_TASK[] sPrmTaskArr)
        {
            char cSang1 = 'N';
            double fSunhaeng = 0.0;
            S_TASK sTask;
            int nIdx;
            string strPrevSpecSeq = "".PadRight(5);
            if (this.strRule_Exam_OK != "N")
            {
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                string strMsg01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01";
                string strMsg02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
                string strMsg03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
                string strSang0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                string strSunhaeng0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                if (this.cIsSort == 'Y')
                {
                    this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                }
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                do
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                        cSang1 = this.tr_expert_sang_exists_check(sTask, strSang0001, "I", "X");
                        fSunhaeng = this.tr_expert_sunhaeng_exists(sTask, strSunhaeng0001, "X", "Y");
                        this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    }
                    if ((cSang1 != 'Y') && (fSunhaeng == 0.0))
                    {
                        this.tr_expert_jrnae_msg(sTask, strMsg03, "N", '1');
                    }
                    else if (cSang1 != 'Y')
                    {
                        this.tr_expert_jrnae_msg(sTask, strMsg01, "N", '1');
                    }
                    else if (fSunhaeng == 0.0)
                    {
                        // Message 02 is the only one in this method written with '2' as the last
                        // argument.
                        this.tr_expert_jrnae_msg(sTask, strMsg02, "N", '2');
                    }
                    if (++nIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sTask = sPrmTaskArr[nIdx];
                }
                while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            }
            return 0;
        }

        /// <summary>
        /// Writes message 01 only for tasks whose statement has neither the Sang code nor a
        /// Sunhaeng amount.
        /// </summary>
        private int tr_expert_check_0240320001(S_TASK[] sPrmTaskArr)
        {
            char cSang1 = 'N';
            double fSunhaeng = 0.0;
            S_TASK sTask;
            int nIdx;
            string strPrevSpecSeq = "".PadRight(5);
            if (this.strRule_Exam_OK != "N")
            {
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                string strMsg01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01";
                string strSang0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                string strSunhaeng0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                if (this.cIsSort == 'Y')
                {
                    this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                }
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                do
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                        cSang1 = this.tr_expert_sang_exists_check(sTask, strSang0001, "I", "X");
                        fSunhaeng = this.tr_expert_sunhaeng_exists(sTask, strSunhaeng0001, "X", "Y");
                        this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    }
                    if ((cSang1 != 'Y') && (fSunhaeng == 0.0))
                    {
                        this.tr_expert_jrnae_msg(sTask, strMsg01, "N", '1');
                    }
                    if (++nIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sTask = sPrmTaskArr[nIdx];
                }
                while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            }
            return 0;
        }

        /// <summary>
        /// When RMidX(cRuleNo, 1, 2) returns "02" and the statement has no Sunhaeng amount, writes
        /// adjustment 01; otherwise a missing Sang code gives message 01 with the same code. It
        /// does not check strRule_Exam_OK.
        /// </summary>
        private int tr_expert_check_0240640001(S_TASK[] sPrmTaskArr)
        {
            char cSang1 = 'N';
            string strPrevSpecSeq = "".PadRight(5);
            // Ten spaces make the first task refresh the lookups. Tracking the rule number as well
            // means a change of rule number refreshes the lookups even inside one statement.
            string strPrevRuleNo = "".PadRight(10);
            double fSunhaeng = 0.0;
            int nIdx = 0;
            S_TASK sTask = sPrmTaskArr[nIdx];
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTask.cRuleNo, 10);
                    cSang1 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    fSunhaeng = this.tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                // Only this branch depends on the rule suffix; a task that meets it never also
                // gets the message, even when cSang1 is not 'Y'.
                if ((TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == "02") && (fSunhaeng == 0.0))
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (cSang1 != 'Y')
                {
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "N", '1');
                }
                if (++nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Keeps a running total of lMdcnExecFreq across the tasks of one statement and rule
        /// number. Adjustment 02 is written once that total plus the Sunhaeng amount passes the
        /// value tr_Expert_ge_inoutday returns; otherwise a missing Sang code gives adjustment 01.
        /// It does not check strRule_Exam_OK.
        /// </summary>
        private int tr_expert_check_0240650001(S_TASK[] sPrmTaskArr)
        {
            char cSang = 'N';
            char cSangB = 'N';
            string strPrevSpecSeq = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);
            double fSunhaeng = 0.0;
            int nInOutDay = 0;
            long lExecFreqSum = 0L;
            int nIdx = 0;
            S_TASK sTask = sPrmTaskArr[nIdx];
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }
            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTask.cRuleNo, 10);
                    // The reset sits inside the refresh block, so the total restarts whenever the
                    // statement or the rule number changes.
                    lExecFreqSum = 0L;
                    // The Sang suffix is "00" followed by the two characters RMidX returns from
                    // the trimmed rule number, so the code follows the rule's own ending rather
                    // than a fixed 0001. The "B" check below passes the extra '1' argument.
                    cSang = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");
                    cSangB = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "B", "X", '1');
                    fSunhaeng = this.tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    nInOutDay = this.tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                }
                lExecFreqSum += sTask.sItem.lMdcnExecFreq;
                // The current task is added before the comparison. Example: nInOutDay 10,
                // fSunhaeng 4.0, cSangB 'Y' and frequencies 3, 3, 3 give totals 3, 6 and 9, and
                // sums 7, 10 and 13. Only the third task passes the strict > and gets adjustment
                // 02; the first two fall through to the cSang test.
                if (((lExecFreqSum + fSunhaeng) > nInOutDay) && (fSunhaeng > 0.0) && (cSangB == 'Y'))
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cSang != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                if (++nIdx >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[nIdx];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// Writes message 01 for a task when the MT002 fetch for F005 returns 'Y' and the statement
        /// passed the "B" Sang check.
        /// </summary>
        private int tr_expert_check_0241060001(S_TASK[] sPrmTaskArr)
        {
            char cSangB = 'N';
            if (this.strRule_Exam_OK != "N")
            {
                int nIdx = 0;
                string strPrevSpecSeq = "".PadRight(5);
                S_TASK sTask = sPrmTaskArr[nIdx];
                string strMsg01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01";
                string strSang0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                if (this.cIsSort == 'Y')
                {
                    this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                }
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                do
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                        cSangB = this.tr_expert_sang_exists_check(sTask, strSang0001, "B", "X");
                    }
                    // The fetch runs for every task rather than once per statement. Because it is
                    // evaluated before cSangB in the &&, it runs even when cSangB is 'N'.
                    if ((this.tr_expert_special_fetch(sTask, "MT002", "F005") == 'Y') && (cSangB == 'Y'))
                    {
                        this.tr_expert_jrnae_msg(sTask, strMsg01, "N", '1');
                    }
                    if (++nIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sTask = sPrmTaskArr[nIdx];
                }
                while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            }
            return 0;
        }

        /// <summary>
        /// Uses fixed codes rather than codes built from the rule number. It makes two independent
        /// decisions per task, so one task can get two adjustment entries.
        /// </summary>
        private int tr_expert_check_0241090001(S_TASK[] sPrmTaskArr)
        {
            char cSang1 = 'N';
            char cSang2 = 'N';
            char cSang3 = 'N';
            string strPrevSpecSeq = "".PadRight(5);
            if (this.strRule_Exam_OK != "N")
            {
                int nIdx = 0;
                S_TASK sTask = sPrmTaskArr[nIdx];
                if (this.cIsSort == 'Y')
                {
                    this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                }
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                do
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                        cSang1 = this.tr_expert_sang_exists_check(sTask, "0241090001", "I", "X");
                        cSang2 = this.tr_expert_sang_exists_check(sTask, "0241090002", "I", "X");
                        cSang3 = this.tr_expert_sang_exists_check(sTask, "0241090003", "I", "X");
                        this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    }
                    // The JX999 fetch passes an empty code list and true; any result other than
                    // 'Y' writes adjustment 02410901, whatever the Sang codes are.
                    if (this.tr_expert_special_fetch(sTask, "JX999", string.Empty, true) != 'Y')
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, "02410901", "B", "X");
                    }
                    // With none of the three Sang codes, adjustment 02410902 is written. With only
                    // the second code present, message 02410901 is written. Any other combination,
                    // for example cSang1 'Y', writes nothing in this chain.
                    if (((cSang1 != 'Y') && (cSang2 != 'Y')) && (cSang3 != 'Y'))
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, "02410902", "B", "X");
                    }
                    else if (((cSang1 != 'Y') && (cSang2 == 'Y')) && (cSang3 != 'Y'))
                    {
                        this.tr_expert_jrnae_msg(sTask, "02410901", "N", '1');
                    }
                    if (++nIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sTask = sPrmTaskArr[nIdx];
                }
                while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            }
            return 0;
        }

        /// <summary>
        /// Compares each task's tr_expert_iltu_sum with a limit set by the first Sang code the
        /// statement has: a fixed 6 for 0001, a tr_expert_week_chk result for 0002, a fixed 5 for
        /// 0003, and another week-check result for 0004. With none of them, a successful "B" check
        /// alone writes adjustment 05.
        /// </summary>
        private int tr_expert_check_0241360001(S_TASK[] sPrmTaskArr)
        {
            char cSang1 = 'N';
            char cSang2 = 'N';
            char cSang3 = 'N';
            char cSang4 = 'N';
            char cSangB = 'N';
            int nSpecCnt = 0;
            int nWeekLimit = 0;
            S_TASK sTask;
            int nIdx;
            string strPrevSpecSeq = "".PadRight(5);
            // Starts with 31 entries. nSpecCnt grows once for each distinct statement, and
            // strSpecSeqArr is extended when a statement arrives past its end.
            int[] nWeekArgs = new int[0x1f];
            string[] strSpecSeqArr = new string[0x1f];
            if (this.strRule_Exam_OK != "N")
            {
                for (int i = 0; i < 0x1f; i++)
                {
                    nWeekArgs[i] = 0;
                    strSpecSeqArr[i] = "";
                }
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                string strMsg01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01";
                string strMsg02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
                string strMsg03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
                string strMsg04 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04";
                string strMsg05 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05";
                if (this.cIsSort == 'Y')
                {
                    this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                }
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                ArrayList alIltu1 = new ArrayList();
                ArrayList alIltu2 = new ArrayList();
                do
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                        cSang1 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                        cSang2 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                        cSang3 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                        cSang4 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");
                        cSangB = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                        // Once the 31 slots are used up, the array grows by exactly one slot per
                        // new statement, so index nSpecCnt is always valid before the
                        // post-increment stores there.
                        if (nSpecCnt >= strSpecSeqArr.Length)
                        {
                            Array.Resize(ref strSpecSeqArr, nSpecCnt + 1);
                            strSpecSeqArr[nSpecCnt] = "";
                        }
                        // strSpecSeqArr[0] through strSpecSeqArr[nSpecCnt - 1] now hold the
                        // statements seen so far, in order of arrival, including the current one.
                        TrFuncs.StrNCpy(ref strSpecSeqArr[nSpecCnt++], strPrevSpecSeq, 5);
                        this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    }
                    // Both lists are created once before the loop and passed by reference for
                    // every task, so anything tr_expert_iltu_sum leaves in them carries across
                    // tasks and statements.
                    double fIltuSum = this.tr_expert_iltu_sum(sTask, ref alIltu1, ref alIltu2, '3');
                    // Every limit uses a strict >, so a sum of exactly 6.0 here, or exactly 5.0
                    // for code 0003, writes nothing.
                    if (cSang1 == 'Y')
                    {
                        if (fIltuSum > 6.0)
                        {
                            this.tr_expert_jrnae_jojung_insert(sTask, strMsg02, "B", "X");
                        }
                    }
                    else if (cSang2 == 'Y')
                    {
                        // Slot 0 carries the number of statements seen so far, and slot 1 carries
                        // mode 1; code 0004 below uses mode 2. Example: at the third statement
                        // slot 0 is 3; if tr_expert_week_chk returns 3 and fIltuSum is 4.0,
                        // adjustment 01 is written.
                        nWeekArgs[0] = nSpecCnt;
                        nWeekArgs[1] = 1;
                        nWeekLimit = this.tr_expert_week_chk(strSpecSeqArr, nWeekArgs);
                        if (fIltuSum > nWeekLimit)
                        {
                            this.tr_expert_jrnae_jojung_insert(sTask, strMsg01, "B", "X");
                        }
                    }
                    else if (cSang3 == 'Y')
                    {
                        if (fIltuSum > 5.0)
                        {
                            this.tr_expert_jrnae_jojung_insert(sTask, strMsg03, "B", "X");
                        }
                    }
                    else if (cSang4 == 'Y')
                    {
                        nWeekArgs[0] = nSpecCnt;
                        nWeekArgs[1] = 2;
                        nWeekLimit = this.tr_expert_week_chk(strSpecSeqArr, nWeekArgs);
                        if (fIltuSum > nWeekLimit)
                        {
                            this.tr_expert_jrnae_jojung_insert(sTask, strMsg04, "B", "X");
                        }
                    }
                    else if (cSangB == 'Y')
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, strMsg05, "B", "X");
                    }
                    if (++nIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sTask = sPrmTaskArr[nIdx];
                }
                while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            }
            return 0;
        }

        /// <summary>
        /// lExecFreqSum is reset for each statement, like the per-statement reset in 0240650001.
        /// </summary>
        private int tr_expert_check_0242020001(S_TASK[] sPrmTaskArr)
        {
            char cSang1 = 'N';
            double fSunhaeng = 0.0;
            int nInOutDay = 0;
            S_TASK sTask;
            int nIdx;
            string strPrevSpecSeq = "".PadRight(5);
            long lExecFreqSum = 0L;
            if (this.strRule_Exam_OK != "N")
            {
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                string strMsg01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01";
                string strSang0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                string strSunhaeng0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
                if (this.cIsSort == 'Y')
                {
                    this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                }
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                do
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                        cSang1 = this.tr_expert_sang_exists_check(sTask, strSang0001, "I", "X");
                        fSunhaeng = this.tr_expert_sunhaeng_exists(sTask, strSunhaeng0001, "X", "Y");
                        // nInOutDay is read with strPrevSpecSeq, which was just copied from the
                        // first five characters of this task's cSpecSeqNo.
                        nInOutDay = this.tr_Expert_ge_inoutday(strPrevSpecSeq);
                        this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                        lExecFreqSum = 0L;
                    }
                    // The current task is added before the test. Example: nInOutDay 5, fSunhaeng
                    // 2.0 and frequencies 2, 2 give totals 2 and 4, and sums 4 and 6, so only the
                    // second task gets the adjustment.
                    lExecFreqSum += sTask.sItem.lMdcnExecFreq;
                    // Both branches use code 01: a message for a missing Sang code, and an
                    // adjustment entry when the Sang code exists but the total passes nInOutDay
                    // with a positive Sunhaeng amount.
                    if (cSang1 != 'Y')
                    {
                        this.tr_expert_jrnae_msg(sTask, strMsg01, "N", '1');
                    }
                    else if (((fSunhaeng + lExecFreqSum) > nInOutDay) && (fSunhaeng > 0.0))
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, strMsg01, "B", "X");
                    }
                    if (++nIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sTask = sPrmTaskArr[nIdx];
                }
                while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            }
            return 0;
        }

        /// <summary>
        /// Splits behaviour on the first diagnosis date of each task's statement, found in s_Mynae
        /// when the statement starts.
        /// </summary>
        private int tr_expert_check_0241980001(S_TASK[] sPrmTaskArr)
        {
            char cSang1 = 'N';
            char cSang2 = 'N';
            double fSunhaeng = 0.0;
            int nIdx;
            string cDiagFrDt = string.Empty;
            string cPatJuminNo = string.Empty;
            string strPrevSpecSeq = "".PadRight(5);
            if (this.strRule_Exam_OK != "N")
            {
                nIdx = 0;
                S_TASK sTask = sPrmTaskArr[nIdx];
                if (this.cIsSort == 'Y')
                {
                    this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
                }
                nIdx = 0;
                sTask = sPrmTaskArr[nIdx];
                do
                {
                    if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strPrevSpecSeq, 5) != 0)
                    {
                        TrFuncs.StrNCpy(ref strPrevSpecSeq, sTask.sItem.cSpecSeqNo, 5);
                        // Both values are cleared first, so a statement with no match in s_Mynae
                        // does not inherit the previous statement's values.
                        cDiagFrDt = string.Empty;
                        cPatJuminNo = string.Empty;
                        // Only the first nSujinCnt entries of s_Mynae are searched. The first
                        // entry whose statement number matches supplies eight characters of
                        // cDiagFrDt and thirteen of cPatJuminNo.
                        for (int i = 0; i < this.nSujinCnt; i++)
                        {
                            if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, this.s_Mynae[i].cSpecSeqNo, 5) == 0)
                            {
                                TrFuncs.StrNCpy(ref cDiagFrDt, this.s_Mynae[i].cDiagFrDt, 8);
                                TrFuncs.StrNCpy(ref cPatJuminNo, this.s_Mynae[i].cPatJuminNo, 13);
                                break;
                            }
                        }
                        cSang1 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                        cSang2 = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                        fSunhaeng = this.tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                        this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    }
                    // Tasks whose date compares below the fixed eight-character cutoff follow this
                    // branch. When cSang2 is 'Y' nothing is written; otherwise a missing code 0001
                    // gives message 01, a zero Sunhaeng gives message 02 at level '2', and a task
                    // with both gives message 03.
                    if (TrFuncs.StrNCmp(cDiagFrDt, "20101101", 8) < 0)
                    {
                        if (cSang2 != 'Y')
                        {
                            if (cSang1 != 'Y')
                            {
                                this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "N", '1');
                            }
                            else if (fSunhaeng == 0.0)
                            {
                                this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '2');
                            }
                            else
                            {
                                this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "N", '1');
                            }
                        }
                    }
                    else if ((cSang1 != 'Y') && (cSang2 != 'Y'))
                    {
                        // From the cutoff onward, message 01 requires both Sang codes to be
                        // missing.
                        this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "N", '1');
                    }
                    else
                    {
                        // Reached from the cutoff onward when at least one of codes 0001 and 0002
                        // exists; Sunhaeng plays no part in this branch.
                        this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "N", '1');
                    }
                    if (++nIdx >= sPrmTaskArr.Length)
                    {
                        break;
                    }
                    sTask = sPrmTaskArr[nIdx];
                }
                while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0);
            }
            return 0;
        }
    }
}
