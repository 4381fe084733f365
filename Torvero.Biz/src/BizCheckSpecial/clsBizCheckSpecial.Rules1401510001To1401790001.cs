/*
 * Applies per-rule checks to a task array, one method per rule number. Each method calls
 * tr_expert_process_sort when the cIsSort field is 'Y'. It then walks from index 0, refreshes
 * lookup flags when the spec sequence number changes, and compares dose-derived numbers with fixed
 * limits. Findings go to tr_expert_jrnae_jojung_insert or to the message-only tr_expert_jrnae_msg
 * calls. Except in tr_expert_check_1401690001, a walk stops at the array end or at the first later
 * task whose rule number differs from the strRuleNum field. Each method reads index 0 before
 * anything else, so the array must hold at least one task, and each returns 0.
 */
namespace Torvero.BizCheckSpecial
{
    #region

    using System;

    #endregion

    /// <summary>
    /// 전문가지식(약품간 약품/검체검사)
    /// </summary>
    public partial class clsBizCheckSpecial
    {
        #region Methods

        /// <summary>
        /// Inserts a record for each task of the rule when two conditions hold for its group: the
        /// I-type existence check is not 'Y' and the preceding-item lookup returned 0. Both values
        /// are computed once per spec sequence number and reused for the rest of that group.
        /// </summary>
        private int tr_expert_check_1401510001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';
            double dSpecCheck = 0;

            int k;
            // Holds the last spec sequence number seen and starts as five blanks. A task whose
            // first five characters differ from it triggers fresh lookups, so the first task
            // normally triggers them.
            string strSpecCd = "".PadRight(5);

            k = 0;
            S_TASK sTask = sPrmTaskArr[k];
            // Message and class codes are built from element 0 before the sort call and stay fixed
            // for the whole walk, so every task of this call is keyed by that element's rule
            // prefix.
            string strMsg = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strClass = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                // The grouping below only notices a change from the previous task. Tasks that
                // share a spec sequence number must therefore sit next to each other for their
                // lookups to run once per group.
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            sTask = sPrmTaskArr[k];
            // A do-while, so the first task is processed even if its rule number differs from
            // strRuleNum; the rule number is only tested for the tasks after it.
            do
            {
                // 항목 Break 하면서 찾기
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    // The key is stored before the lookups, so the following tasks with the same
                    // spec sequence number reuse cSangCheck and dSpecCheck.
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    // 무염체
                    cSangCheck = this.tr_expert_sang_exists_check(sTask, strClass, "I", "X");

                    // 선행항목
                    dSpecCheck = this.tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // 필요조건,(선행처방, 부처처방이 없으면에러,)
                // 무염체 처방이 없으면  - 보험약사례 99
                if (cSangCheck != 'Y' && dSpecCheck == 0)
                {
                    // Both conditions must hold: an I-type match or any non-zero preceding-item
                    // result suppresses the insert.
                    this.tr_expert_jrnae_jojung_insert(sTask, strMsg, "B", "X"); // 조건 부족일 경우
                }

                k++;
                // The length is checked before the next element is read, so the walk never indexes
                // past the array; the while condition then ends it at the first task of another
                // rule.
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            // The result is 0 on every path; findings leave only through the insert and message
            // calls.
            return 0;
        }

        /// <summary>
        /// Scales each task's daily quantity by a factor chosen from its main component code. The
        /// product is compared with a limit that depends on which of three group lookups matched.
        /// </summary>
        private int tr_expert_check_1401520001(S_TASK[] sPrmTaskArr)
        {
            char cSangExist = 'N';
            char cChoRoyYepang = 'N';
            char cJudsXExist = 'N';

            int k;
            string strSpecCd = "".PadRight(5);
            // Factor for the current task. It is set only by the switch below and is not reset
            // between tasks.
            double dJudsunIndex = 0;

            k = 0;
            S_TASK sTask = sPrmTaskArr[k];

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                // Grouping relies on equal spec sequence numbers being adjacent, as in the other
                // checks here.
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            sTask = sPrmTaskArr[k];
            do
            {
                // 처방변경 Break 하면서 찾기
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    // Three existence lookups, with class suffixes 0002, 0003 and 0005, are
                    // refreshed once per spec sequence number. In the chain below the 0005 result
                    // takes priority, then 0003, then 0002.
                    cSangExist = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cChoRoyYepang = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    cJudsXExist = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0005", "I", "X");
                }

                // The switch has no default. An unlisted code keeps the factor of the previous
                // task, and before any listed code is seen the factor is 0, which makes the
                // product 0 and passes every limit.
                switch (sTask.sItem.cMainCompnCd.Trim())
                {
                    case "242001ATB":
                        dJudsunIndex = 10;
                        break;
                    case "242002ATB":
                        dJudsunIndex = 2.5;
                        break;
                    case "242003ATB":
                        dJudsunIndex = 5;
                        break;
                    case "242004ATB":
                        dJudsunIndex = 20;
                        break;
                }

                if (cJudsXExist == 'Y')
                {
                    // Limit 100 under a 0005 match, with message suffix 04. Example: code
                    // 242004ATB with daily quantity 6 gives 6 × 20 = 120, which is over 100.
                    if (sTask.sItem.fDdMqtyExecFreq * dJudsunIndex > 100)
                    {
                        this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "N", '1');
                    }
                }
                else if (cChoRoyYepang == 'Y')
                {
                    // Limit 40 under a 0003 match without a 0005 match. Example: code 242003ATB
                    // with daily quantity 10 gives 50, which is over 40.
                    if (sTask.sItem.fDdMqtyExecFreq * dJudsunIndex > 40)
                    {
                        this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "N", '1');
                    }
                }
                else if (cSangExist == 'Y')
                {
                    // Limit 20 when only the 0002 lookup matched.
                    if (sTask.sItem.fDdMqtyExecFreq * dJudsunIndex > 20)
                    {
                        this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                    }
                }
                else if (sTask.sItem.fDdMqtyExecFreq * dJudsunIndex > 5)
                {
                    // With none of the three matches the limit is 5. Example: code 242002ATB with
                    // daily quantity 3 gives 3 × 2.5 = 7.5, so a message with the PREC_01 suffix
                    // is written.
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        /// <summary>
        /// Inserts a record for each task whose group lacks the I-type match. Otherwise it sends a
        /// message when a digit of the main component code times the daily quantity exceeds 8.
        /// </summary>
        private int tr_expert_check_1401550001(S_TASK[] sPrmTaskArr)
        {
            char cSangExist = 'N';
            S_TASK sTask;
            int k;
            string strSpecCd = "".PadRight(5);

            k = 0;
            sTask = sPrmTaskArr[k];
            cSangExist = 'N';

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            sTask = sPrmTaskArr[k];
            do
            {
                // 처방변경 Break 하면서 찾기
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    // Looked up only when the spec sequence number changes, then shared by the
                    // rest of the group.
                    cSangExist = this.tr_expert_sang_exists_check(
                        sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                if (cSangExist != 'Y')
                {
                    // The insert and the message exclude each other, so a task lacking the match
                    // is never tested against the dose limit.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if ((TrFuncs.StrToInt(TrFuncs.MidX(sTask.sItem.cMainCompnCd, 6, 1), true) * sTask.sItem.fDdMqtyExecFreq) > 8)
                {
                    // The digit is the character MidX takes at position 6 of the main component
                    // code. Example: digit 3 with daily quantity 3 gives 9, over 8, so a
                    // message-only record is written.
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1'); // 메시지만 처리
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        /// <summary>
        /// Tests the daily quantity against 12 and a running execution count per grant number
        /// against 7. It falls back to a message when the group has a B-type match but no I-type
        /// match.
        /// </summary>
        private int tr_expert_check_1401560001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';
            char cChochCheck = 'N';

            int k;
            string strSpecCd = "".PadRight(5);
            long lMultiMget = 0;
            // Last grant number seen, 13 wide. When it changes, lMultiMget restarts.
            string strMprscGrant = "".PadRight(13);

            k = 0;
            S_TASK sTask = sPrmTaskArr[k];
            cSangCheck = 'N';

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            sTask = sPrmTaskArr[k];
            do
            {
                // 항목 Break 하면서 찾기
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    // 무염체
                    cSangCheck = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                    // 동종약품
                    cChochCheck = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                }

                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo.PadRight(13), strMprscGrant, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref strMprscGrant, sTask.sItem.cMprscGrantNo, 13);
                    // Reset only on a grant-number change, so tasks under one grant number add
                    // their execution counts together.
                    lMultiMget = 0;
                }

                // Example: execution counts 3 and then 5 under one grant number give 8. The second
                // task then gets the "02" insert if its daily quantity is at most 12.
                lMultiMget += sTask.sItem.lMdcnExecFreq;

                // The daily-quantity limit is tested first, so a task over 12 gets the PREC_01
                // insert whatever its running count.
                if (sTask.sItem.fDdMqtyExecFreq > 12)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X"); // 조건 부족일 경우
                }
                else if (lMultiMget > 7)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X"); // 조건 부족일 경우
                }
                else if (cSangCheck != 'Y')
                {
                    // A group with neither match gets nothing here; only a B-type match without
                    // the I-type one yields the message.
                    if (cChochCheck == 'Y')
                    {
                        this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1'); // 조건 부족일 경우
                    }
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        /// <summary>
        /// Inserts "03" when the group lacks the I-type match and its clause class is '2'.
        /// Otherwise it inserts PREC_01 when the daily quantity is over 3.
        /// </summary>
        private int tr_expert_check_1401590001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';
            char cOrderCheck = 'N';

            int k;
            string strSpecCd = "".PadRight(5);
            string strMprscGrant = "".PadRight(13);
            long lMultiMget = 0;

            k = 0;
            S_TASK sTask = sPrmTaskArr[k];

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            sTask = sPrmTaskArr[k];
            do
            {
                // 항목 Break 하면서 찾기
                if ((TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0))
                {
                    // The loop ends before any later task with a different rule number, so the
                    // rule-number part of the test above can only affect the first task.
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    // 무염체
                    cSangCheck = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");

                    // Clause class for the spec sequence number; the value '2' enables the first
                    // branch below.
                    cOrderCheck = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    this.tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                }

                // 선행처방
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, strMprscGrant, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref strMprscGrant, sTask.sItem.cMprscGrantNo, 13);
                    // Runs once per grant-number change, independently of the spec-sequence
                    // grouping above.
                    this.tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                lMultiMget += sTask.sItem.lMdcnExecFreq;

                if (cSangCheck != 'Y' && '2' == cOrderCheck)
                {
                    // Needs both a missing I-type match and clause class '2'. With any other class
                    // the task falls through to the daily-quantity test.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X"); // 조건 부족일 경우
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 3)
                {
                    // Example: daily quantity 4 in a group that has the I-type match gives the
                    // PREC_01 insert.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X"); // 조건 부족일 경우
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        /// <summary>
        /// Applies three tests in priority order: a group condition, a strength-times-quantity
        /// limit, then form and department checks combined with the group lookups.
        /// </summary>
        private int tr_expert_check_1401640001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';
            char cChoRoyYepang = 'N';
            char cOrderCheck = 'N';

            int k;
            int nGagsuCnt = 0;
            int nExistKwamok = 0;
            double dSunhaengCheck = 0;

            string strSpecCd = "".PadRight(5);

            k = 0;
            S_TASK sTask = sPrmTaskArr[k];
            cSangCheck = 'N';

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            sTask = sPrmTaskArr[k];
            do
            {
                // 항목 Break 하면서 찾기
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);

                    cSangCheck = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    // Same class code as the I-type lookup above, queried with the B type.
                    cChoRoyYepang = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                    dSunhaengCheck = this.tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    // The count uses the whole array and the current index k with code "10".
                    nGagsuCnt = this.tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, k, "10", "X", "A"); // 서식 존재여부 체크
                    nExistKwamok = this.tr_expert_jinryokwa_exists(strSpecCd, "10");
                    cOrderCheck = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                }

                // Message only. When this holds, the dose and department tests are skipped for the
                // task.
                if (cSangCheck != 'Y' && cOrderCheck == '2')
                {
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1'); // 조건 부족일 경우
                }
                else if ((TrFuncs.StrToInt(TrFuncs.MidX(sTask.sItem.cMainCompnCd, 6, 1)) * 100 * sTask.sItem.fDdMqtyExecFreq) > 800)
                {
                    // Example: digit 2 at position 6 of the main component code with daily
                    // quantity 5 gives 2 × 100 × 5 = 1000. That is over 800, so "02" is inserted
                    // and the last branch is not tested.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if ((nGagsuCnt > 0) && (nExistKwamok == 1))
                {
                    // Reached only when the count is positive and the department lookup returned
                    // exactly 1. Either the B-type match or a positive preceding-item value then
                    // yields the message.
                    if ((cChoRoyYepang == 'Y') || (dSunhaengCheck > 0))
                    {
                        this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "X", '1');
                    }
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        /// <summary>
        /// Inserts PREC_01 for tasks whose group lacks the I-type match. For the others it
        /// multiplies the daily quantity by a factor from two component codes and inserts "02"
        /// above 40.
        /// </summary>
        private int tr_expert_check_1401650001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';

            int k;

            // Set only by the two cases below and not reset between tasks, so it starts at 0 and
            // otherwise keeps the last listed code's factor.
            long lJudsunIndex = 0;

            string strRuleNoTmp = "".PadRight(10);
            string strSpecCd = "".PadRight(5);

            k = 0;
            S_TASK sTask = sPrmTaskArr[k];
            cSangCheck = 'N';

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            sTask = sPrmTaskArr[k];
            do
            {
                // 항목 Break 하면서 찾기
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNoTmp, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    cSangCheck = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                if (cSangCheck != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X"); // 조건 부족일 경우
                }
                else
                {
                    // Only reached when the group has the I-type match.
                    switch (sTask.sItem.cMainCompnCd.Trim())
                    {
                        case "219701ATB":
                            lJudsunIndex = 10;
                            break;
                        case "219702ATB":
                            lJudsunIndex = 20;
                            break;
                    }

                    // Example: code 219702ATB with daily quantity 2.5 gives 50, over 40, so "02"
                    // is inserted.
                    if ((sTask.sItem.fDdMqtyExecFreq * lJudsunIndex) > 40)
                    {
                        this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        /// <summary>
        /// Totals daily quantity times a per-code factor under one grant number and inserts "02"
        /// above 60. The total carries across tasks only for clause class '1'. Otherwise it inserts
        /// PREC_01 when the group lacks the I-type match.
        /// </summary>
        private int tr_expert_check_1401660001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';
            char cOrderCheck = 'N';

            int k;

            double dMultiMget = 0;
            double dJundogbTongib = 0;
            string strRuleNoTmp = "".PadRight(5);
            string strRuleNoTmp1 = "".PadRight(10);
            // Compared over eight characters only, so grant numbers that share their first eight
            // characters share one running total.
            string strPrescGrant = "".PadRight(8);

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            S_TASK sTask = sPrmTaskArr[k];
            do
            {
                // 항목 Break 하면서 찾기
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strRuleNoTmp, 5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNoTmp1, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strRuleNoTmp, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strRuleNoTmp1, sTask.cRuleNo, 10);
                    cOrderCheck = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    // The class code is the rule prefix, then "00", then the two characters RMidX
                    // takes from the trimmed rule number, so the lookup follows each rule's own
                    // suffix.
                    cSangCheck = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");
                    this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "O", "X");
                }

                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, strPrescGrant, 8) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrescGrant, sTask.sItem.cMprscGrantNo, 8);
                    // A new grant number starts a new total.
                    dMultiMget = 0;
                }

                if (cOrderCheck != '1')
                {
                    // Any clause class other than '1' clears the total before each task. Example:
                    // code 120501ATB with quantities 3 then 4 under class '1' totals 30 then 70,
                    // which flags the second task. Under another class each task is judged alone,
                    // at 30 and 40.
                    dMultiMget = 0;
                }

                switch (sTask.sItem.cMainCompnCd.Trim())
                {
                    case "120501ATB":
                        dJundogbTongib = 10;
                        break;
                    case "120502ATB":
                        dJundogbTongib = 5;
                        break;
                    case "120503ATB":
                        dJundogbTongib = 15;
                        break;
                    default:
                        // Unlisted codes add nothing to the total.
                        dJundogbTongib = 0;
                        break;
                }

                dMultiMget += (sTask.sItem.fDdMqtyExecFreq * dJundogbTongib);

                // The total is tested before the I-type absence, so a task over 60 gets only the
                // "02" insert.
                if (dMultiMget > 60)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X"); // 조건 부족일 경우
                }
                else if (cSangCheck != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X"); // 조건 부족일 경우
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        /// <summary>
        /// Groups tasks by rule number, spec sequence number and grant number, and gathers five
        /// lookup values for each group. At each group change it judges the finished group's values
        /// to issue one array-wide record. Separately, each task whose group lacks the I-type match
        /// is inserted on its own.
        /// </summary>
        private int tr_expert_check_1401690001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';
            char cOrderCheck = 'N';
            int nInit;
            string strSpecCd = "".PadRight(5);
            string strMprscGrant = "".PadRight(13);
            // These five values, cOrderCheck and strWhereIn belong to the group that is currently
            // open. They are judged when the next group begins and only then overwritten.
            double dSunhaeng = 0, dJeoHam = 0, dDaeChe = 0, dBunmac = 0, dPart1 = 0;
            string strWhereIn = string.Empty;

            nInit = 0;
            S_TASK sTask = sPrmTaskArr[nInit];

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            nInit = 0;
            sTask = sPrmTaskArr[nInit];
            // Index of the current group's first task, passed to tr_expert_jrnae_apit_rtn when
            // that group is closed.
            int nPrev = 0;

            // 서식코드별 처방조제일자로 정렬
            for (int i = 0; i < sPrmTaskArr.Length - 1; i++)
            {
                for (int j = i + 1; j < sPrmTaskArr.Length; j++)
                {
                    // An in-place exchange sort. For each pair it compares 13 characters of grant
                    // number and swaps when the earlier one is greater, which leaves grant numbers
                    // ascending after n(n-1)/2 comparisons. It runs after tr_expert_process_sort,
                    // so grant number leads the order of the walk below.
                    if (TrFuncs.StrNCmp(sPrmTaskArr[i].sItem.cMprscGrantNo, sPrmTaskArr[j].sItem.cMprscGrantNo, 13) > 0)
                    {
                        S_TASK temp = sPrmTaskArr[i];
                        sPrmTaskArr[i] = sPrmTaskArr[j];
                        sPrmTaskArr[j] = temp;
                    }
                }
            }

            // The walk restarts from the reordered element 0.
            nInit = 0;
            sTask = sPrmTaskArr[nInit];

            // Unlike the do-while loops in the other checks, this loop walks the entire array. A
            // task whose rule number differs from strRuleNum enters the group branch every time.
            while (true)
            {
                // 항목 Break 하면서 찾기
                if (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) != 0
                    || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0
                    || TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, strMprscGrant, 13) != 0)
                {
                    // On the first pass all five values are still 0, so nothing is issued before
                    // the first group's lookups.
                    if (dSunhaeng > 0)
                    {
                        // Before the fixed eight-character cutoff string, 14016904 needs clause
                        // class '2', a positive dPart1 and a positive value among the other three.
                        if (((dJeoHam + dDaeChe + dBunmac) > 0) && (dPart1 > 0) && ('2' == cOrderCheck)
                            && (TrFuncs.StrNCmp(strWhereIn, "20150301", 8) < 0))
                        {
                            this.tr_expert_jrnae_apit_rtn(
                                sPrmTaskArr,
                                nPrev,
                                strSpecCd,
                                "ALL",
                                "A",
                                0,
                                "14016904",
                                "B",
                                "X"); // 조건 부족일 경우 조처 + 병리만 검사하는것이 아닌 모든 처방들을 검사하기 위해
                        }
                        else if (((dJeoHam + dDaeChe + dBunmac + dPart1) > 2) && ((dJeoHam + dDaeChe + dBunmac) > 0)
                            && ('2' == cOrderCheck) && (TrFuncs.StrNCmp(strWhereIn, "20150301", 8) >= 0))
                        {
                            // From the cutoff on, the four values must total over 2 and include a
                            // positive one of the first three. Example: dJeoHam 1 and dPart1 2
                            // total 3, so 14016904 applies.
                            this.tr_expert_jrnae_apit_rtn(
                                sPrmTaskArr,
                                nPrev,
                                strSpecCd,
                                "ALL",
                                "A",
                                0,
                                "14016904",
                                "B",
                                "X"); // 조건 부족일 경우 조처 + 병리만 검사하는것이 아닌 모든 처방들을 검사하기 위해
                        }
                        else if ((dPart1 > 1) && ('2' == cOrderCheck))
                        {
                            // Falls to 14016903 when dPart1 alone exceeds 1 under clause class
                            // '2'.
                            this.tr_expert_jrnae_apit_rtn(
                                sPrmTaskArr,
                                nPrev,
                                strSpecCd,
                                "ALL",
                                "A",
                                0,
                                "14016903",
                                "B",
                                "X"); // 조건 부족일 경우 조처 + 병리만 검사하는것이 아닌 모든 처방들을 검사하기 위해
                        }
                    }
                    else if ((dJeoHam + dDaeChe + dBunmac + dPart1) > 0)
                    {
                        // Without a preceding item, totals over 3 give 14016902, and totals over 2
                        // but not over 3 give a message only. Example: a dDaeChe lookup returning
                        // 1 counts as 2; with dBunmac 1 the total is 3, which gives the message
                        // only.
                        if (((dJeoHam + dDaeChe + dBunmac + dPart1) > 3) && ('2' == cOrderCheck))
                        {
                            this.tr_expert_jrnae_apit_rtn(
                                sPrmTaskArr,
                                nPrev,
                                strSpecCd,
                                "ALL",
                                "A",
                                0,
                                "14016902",
                                "B",
                                "X"); // 조건 부족일 경우 조처 + 병리만 검사하는것이 아닌 모든 처방들을 검사하기 위해
                        }
                        else if (((dJeoHam + dDaeChe + dBunmac + dPart1) > 2) && ('2' == cOrderCheck))
                        {
                            // Passes 0 as the start index, while the apit calls pass nPrev.
                            this.tr_expert_jrnae_msg_all(sPrmTaskArr, 0, strSpecCd, "ALL", "14016901", "X", '1'); // 메시지만 처리
                        }
                    }

                    // Checked only inside the group branch. Once nInit is past the last task, the
                    // final group has just been judged and the loop ends.
                    if (nInit >= sPrmTaskArr.Length)
                    {
                        break;
                    }

                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strMprscGrant, sTask.sItem.cMprscGrantNo, sTask.sItem.cMprscGrantNo.Length);

                    cOrderCheck = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    // The value compared with the cutoff string when this group is judged.
                    strWhereIn = this.tr_Expert_ge_get_from_end_date(sTask.sItem);

                    cSangCheck = this.tr_expert_sang_exists_check(sTask, "1401690001", "I", "X");

                    dSunhaeng = this.tr_expert_sunhaeng_exists(sTask, "1401690001", "X", "Y", false);
                    dJeoHam = this.tr_expert_sunhaeng_exists(sTask, "1401690002", "X", "S", false);
                    // The 1401690003 result is doubled, so a match there weighs twice in the
                    // totals.
                    dDaeChe = this.tr_expert_sunhaeng_exists(sTask, "1401690003", "X", "S", false) * 2;
                    dBunmac = this.tr_expert_sunhaeng_exists(sTask, "1401690004", "X", "S", false);
                    dPart1 = this.tr_expert_sunhaeng_exists(sTask, "1401690005", "X", "S", false);

                    // When a direct lookup returns 0, tr_expert_precb_fetch over the array at
                    // nInit supplies the value instead; the dDaeChe fallback is doubled as well.
                    dSunhaeng = (dSunhaeng == 0 ? this.tr_expert_precb_fetch(
                        sPrmTaskArr,
                        nInit,
                        "1401690001",
                        "X",
                        "Y") : dSunhaeng);
                    dJeoHam = (dJeoHam == 0 ? this.tr_expert_precb_fetch(
                        sPrmTaskArr,
                        nInit,
                        "1401690002",
                        "X",
                        "S") : dJeoHam);
                    dDaeChe = (dDaeChe == 0 ? (this.tr_expert_precb_fetch(
                        sPrmTaskArr,
                        nInit,
                        "1401690003",
                        "X",
                        "S") * 2) : dDaeChe);
                    dBunmac = (dBunmac == 0 ? this.tr_expert_precb_fetch(
                        sPrmTaskArr,
                        nInit,
                        "1401690004",
                        "X",
                        "S") : dBunmac);
                    dPart1 = (dPart1 == 0 ? this.tr_expert_precb_fetch(
                        sPrmTaskArr,
                        nInit,
                        "1401690005",
                        "X",
                        "S") : dPart1);

                    // Marks where the group just opened starts.
                    nPrev = nInit;
                }

                if (cSangCheck != 'Y')
                {
                    // Uses a fixed code and does not depend on the group judgment.
                    this.tr_expert_jrnae_jojung_insert(sTask, "14016901", "B", "X"); // 조건 부족일 경우
                }

                nInit++;
                if (nInit >= sPrmTaskArr.Length)
                {
                    // A new empty S_TASK replaces the element past the end. If its keys differ
                    // from the stored ones, the group branch judges the last group and then leaves
                    // the loop at the length check.
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nInit];
                }
            }

            return 0;
        }

        /// <summary>
        /// Multiplies the daily quantity by a factor from three component codes and inserts PREC_01
        /// when the result exceeds 32. Under clause class '2' the result accumulates across tasks
        /// of one grant number.
        /// </summary>
        private int tr_expert_check_1401700001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';

            int k;

            long lJudsunIndex = 0;
            double dMultiMget1 = 0;
            string strSpecCd = "".PadRight(5);
            string strMprscGrant = "";

            k = 0;
            S_TASK sTask = sPrmTaskArr[k];

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            sTask = sPrmTaskArr[k];
            do
            {
                // 항목 Break 하면서 찾기
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    // Here cSangCheck holds the clause class, not an existence result.
                    cSangCheck = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                }

                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, strMprscGrant, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref strMprscGrant, sTask.sItem.cMprscGrantNo, 13);
                    // The running value restarts for each new grant number.
                    dMultiMget1 = 0;
                }

                // Unlisted codes keep the previous task's factor, which starts at 0.
                switch (sTask.sItem.cMainCompnCd.Trim())
                {
                    case "122601ATB":
                        lJudsunIndex = 8;
                        break;
                    case "122602ATB":
                        lJudsunIndex = 16;
                        break;
                    case "122603ATB":
                        lJudsunIndex = 32;
                        break;
                }

                if (cSangCheck == '2')
                {
                    // Example: two 122601ATB tasks with quantities 2 and 3 under class '2' total
                    // 16, then 40, which flags the second. Under another class each is judged
                    // alone, at 16 and 24, and neither is flagged.
                    dMultiMget1 += lJudsunIndex * sTask.sItem.fDdMqtyExecFreq;
                }
                else
                {
                    dMultiMget1 = (lJudsunIndex * sTask.sItem.fDdMqtyExecFreq);
                }

                // Tested for every task, whether or not the value accumulates.
                if (dMultiMget1 > 32)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X"); // 조건 부족일 경우
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        /// <summary>
        /// Inserts a record for tasks of a group lacking the I-type match. A group's opening task
        /// is skipped instead when tr_expert_special_fetch with "MT002" returns 'Y'.
        /// </summary>
        private int tr_expert_check_1401710001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';

            int k;
            string strSpecCd = "".PadRight(5);

            k = 0;
            S_TASK sTask = sPrmTaskArr[k];
            // Both codes come from element 0 before the sort call. This one is the insert code;
            // the next one adds "00" before the same two-character suffix and serves as the lookup
            // class.
            string strRuleNoTmp2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2);
            string strRuleNoTmp1 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2);

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            sTask = sPrmTaskArr[k];
            do
            {
                // 항목 Break 하면서 찾기
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    cSangCheck = this.tr_expert_sang_exists_check(sTask, strRuleNoTmp1, "I", "X");

                    if (cSangCheck != 'Y')
                    {
                        // A continue inside a do-while jumps to the while condition, so the
                        // skipped task gets no insert and the walk still stops at a different rule
                        // number.
                        if (this.tr_expert_special_fetch(sTask, "MT002", CONST_STR_V001, false) == 'Y')
                        {
                            k++;
                            if (k >= sPrmTaskArr.Length)
                            {
                                break;
                            }

                            sTask = sPrmTaskArr[k];
                            continue;
                        }
                    }
                }

                // Only the task that opened the group can be skipped above. Later tasks of the
                // same group do not enter the group branch and reach this insert.
                if (cSangCheck != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, strRuleNoTmp2, "B", "X"); // 조건 부족일 경우
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        /// <summary>
        /// Sends one message for each task: PREC_01 when the group lacks the I-type match, and "02"
        /// otherwise.
        /// </summary>
        private int tr_expert_check_1401770001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';

            int k;

            // This local strRuleNum hides the field of the same name. The group test uses the
            // local copy, while the loop condition uses this.strRuleNum.
            string strRuleNum = "".PadRight(10);
            string strSpecCd = "".PadRight(5);

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            S_TASK sTask = sPrmTaskArr[k];
            do
            {
                // 항목 Break 하면서 찾기
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strRuleNum, sTask.cRuleNo, 10);
                    // Refreshed when either the spec sequence number or the rule number changes.
                    cSangCheck = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                if (cSangCheck != 'Y')
                {
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1'); // 조건 부족일 경우
                }
                else
                {
                    this.tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        /// <summary>
        /// Inserts "02" when the group lacks the I-type match under clause class '2'. Otherwise it
        /// limits the daily quantity by the rule's two-character suffix.
        /// </summary>
        private int tr_expert_check_1401790001(S_TASK[] sPrmTaskArr)
        {
            char cSangCheck = 'N';
            char cOrderCheck = 'N';

            int k;
            string strSpecCd = "".PadRight(5);

            // A local that hides the field; it tracks the rule number of the current group.
            string strRuleNum = "".PadRight(10);

            k = 0;
            S_TASK sTask = sPrmTaskArr[k];

            // 차수 정렬일 경우 차수 정렬 수행을 위해
            if (cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // 처리할 룰번호 Task의 처리
            k = 0;
            sTask = sPrmTaskArr[k];
            do
            {
                // 항목 Break 하면서 찾기
                if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strSpecCd, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strRuleNum, sTask.cRuleNo, 10);
                    cSangCheck = this.tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cOrderCheck = this.tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                }

                // This test has priority, so a task caught here is not also tested against the
                // quantity limits.
                if (cSangCheck != 'Y' && '2' == cOrderCheck)
                {
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == "01" && sTask.sItem.fDdMqtyExecFreq > 4)
                {
                    // The suffix is taken by RMidX from the untrimmed rule number; suffixes other
                    // than "01" and "02" get no quantity test. Example: suffix "01" with daily
                    // quantity 5 gives the PREC_01 insert.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X"); // 조건부족일 경우
                }
                else if (TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == "02" && sTask.sItem.fDdMqtyExecFreq > 2)
                {
                    // Example: suffix "02" with daily quantity 3, which is over 2, gives the "03"
                    // insert.
                    this.tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X"); // 조건부족일 경우
                }

                k++;
                if (k >= sPrmTaskArr.Length)
                {
                    break;
                }

                sTask = sPrmTaskArr[k];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, this.strRuleNum, 10) == 0); // 처리할 룰번호 Task의 처리를 반복

            return 0;
        }

        #endregion
    }
}
