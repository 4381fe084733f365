/*
 * Runs a series of rule checks that each walk the task array from index 0, after an optional sort
 * when cIsSort is 'Y'. Each walk stops at the array end or at the first following item whose rule
 * number differs from strRuleNum over ten characters. Items are grouped by their five-character
 * statement sequence number, and some checks also group by rule number. Lookups such as
 * tr_expert_sang_exists_check, tr_expert_sunhaeng_exists or tr_expert_week_chk run when a group
 * starts, and their results stay in locals for the group's later items. Each item is then tested
 * against those results and running totals, and a failing item is recorded through
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg with a code built from MidX of the rule
 * number plus a two-digit suffix.
 */
using System;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {

        /// <summary>
        /// 0925900001 비타민D3 단성분제제 180일 초과 사전심사 요청
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0925900001(S_TASK[] sPrmTaskArr)
        {

            // For each group, cFlagVitd1 records whether any of the sub-codes chosen by the rule's
            // tail returned 'Y', and cFlagVitd2 holds the single "B" lookup. Both keep their
            // values for the later items of the same statement and rule.
            char cFlagVitd1 = 'N';
            char cFlagVitd2 = 'N';
            S_TASK sTask;
            int nIdx;
            string cCurRule = "".PadRight(10);
            string cCurSeqNo = "".PadRight(5);

            // Sorting happens before any element is read, and tr_expert_process_sort receives the
            // array itself, so the walk below follows whatever order the sort leaves. nTaskCnt is
            // a class field passed by reference.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            // Index 0 is read before any length check, so the array must hold at least one item.
            sTask = sPrmTaskArr[nIdx];
            do
            {
                // A new group starts when either the statement sequence number or the rule number
                // differs from the stored key. Changes are detected only against the previous
                // item, so items of one statement must be adjacent or their lookups run again.
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cCurSeqNo, 5) != 0)
                    || (TrFuncs.StrNCmp(sTask.cRuleNo, cCurRule, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref cCurSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cCurRule, sTask.cRuleNo, 10);

                    // The reset is required because a rule tail outside the listed cases matches
                    // no case, and the flag would otherwise keep the previous group's value.
                    cFlagVitd1 = 'N';
                    // The two characters RMidX takes from the trimmed rule number choose the
                    // sub-codes to check. 01 and 03 check 0001, 0003 and 0004. 04 checks 0001,
                    // 0002, 0003, 0006 and 0007. 05 checks 0001, 0002, 0003 and 0007. 02 and 06
                    // check 0001 through 0007.
                    switch (TrFuncs.RMidX(cCurRule.Trim(), 1, 2))
                    {
                        case "01":
                            // Each chain stops calling tr_expert_sang_exists_check once a call
                            // yields 'Y', because later steps keep 'Y' without calling. For
                            // example, if 0001 gives 'N' and 0003 gives 'Y', 0004 is never
                            // queried.
                            cFlagVitd1 = (tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X") == 'Y')
                                            ? 'Y'
                                            : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");
                            break;
                        case "03":
                            cFlagVitd1 = (tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X") == 'Y')
                                            ? 'Y'
                                            : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");
                            break;
                        case "04":
                            cFlagVitd1 = (tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X") == 'Y')
                                            ? 'Y'
                                            : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0006", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0007", "I", "X");
                            break;
                        case "05":
                            cFlagVitd1 = (tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X") == 'Y')
                                            ? 'Y'
                                            : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0007", "I", "X");
                            break;
                        case "02":
                        case "06":
                            cFlagVitd1 = (tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X") == 'Y')
                                            ? 'Y'
                                            : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0005", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0006", "I", "X");
                            cFlagVitd1 = (cFlagVitd1 == 'Y') ? 'Y' : tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0007", "I", "X");
                            break;
                    }

                    // This is computed for every new group whatever cFlagVitd1 is, but it is read
                    // only when cFlagVitd1 is not 'Y'. There it picks between adjustment codes 02
                    // and 01.
                    cFlagVitd2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                }

                // The test runs for every item, not just the group's first, so each item of a
                // group whose flag is not 'Y' gets its own insert.
                if (cFlagVitd1 != 'Y')
                {
                    if (cFlagVitd2 == 'Y')
                    {
                        /// 알레르기 병용금기
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else
                    {
                        /// 상병 병용금기
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                    }
                }

                nIdx++;
                // The array-end test comes first. Otherwise the next element is loaded and the
                // loop continues only while its rule number matches strRuleNum, so after the first
                // item every processed item carries that rule.
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 0925920001   비타민D 및 그 유도체제 허가사항 초과
        ///               - 비타민D 2 또는 비타민D 3단성분 제제가 미처방 될경우(최초 투약) 
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0925920001(S_TASK[] sPrmTaskArr)
        {
            // Groups only by statement sequence number. dCnt keeps the tr_expert_sunhaeng_exists
            // result for the current statement until the next statement starts.
            S_TASK sTask;
            int nIdx;
            string cPreSeqNo = "".PadRight(5);
            double dCnt = 0d;


            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // The first element is read again after sorting, since the sort may change which item
            // sits at index 0. The walk starts from this read.
            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {
                // Only the statement sequence number keys the group here, so the lookup runs once
                // per statement even if the rule number changes within it.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPreSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPreSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    dCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "D");
                }

                // Only a result of exactly 0.5 suppresses the insert. Any other value, such as 0
                // or 1, records adjustment 01, and it does so for every item of the statement.
                if (dCnt != 0.5d)
                {
                    /// 비처방
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        ///  0925930001  비타민D3단성제제 처방일투약량 허가사항 초과 
        ///              - 일회투약량이 "6,000IU/day"를 초과하면 심사조정 대상임
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0925930001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nIdx;
            string cPreSeqNo = "".PadRight(5);
            string cCurRule = "".PadRight(10);
            double dCnt = 0d;
            // dCurCnt is the running quantity total for the current group, while dCnt decides
            // whether that total is tested at all.
            double dCurCnt = 0d;

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {

                // The group test compares against cPreSeqNo and cCurRule, both updated inside,
                // so the block runs once per statement and rule.
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPreSeqNo, 5) != 0)
                    || (TrFuncs.StrNCmp(sTask.cRuleNo, cCurRule, 10) != 0))

                {
                    TrFuncs.StrNCpy(ref cPreSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cCurRule, sTask.cRuleNo, 10);
                    dCurCnt = 0d;
                    // The lookup is made once per group. A zero result disables flagging for every
                    // item of the group, however large the total grows.
                    dCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // Zero and negative products are skipped, so they can never lower the running
                // total.
                if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0d)
                {
                    // dCurCnt is reset at each new statement, so it accumulates per statement;
                    // e.g. 0.5 x 1 plus 0.75 x 1 in one statement gives 1.25, which exceeds 1.
                    dCurCnt += (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                }

                // Within a group the total only grows, so once it passes 1 this item and every
                // later item of the group are flagged. For example, totals of 0.5, 1.25 and 1.5
                // flag the second and third items.
                if (dCnt > 0d && (dCurCnt > 1d))
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 0925940001 비타민D3단성제제 일일투약량 허가사항 초과
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0925940001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nIdx;
            string cPreSeqNo = "".PadRight(5);
            string cCurRule = "".PadRight(10);
            double dCnt = 0d;
            // dCnt and dCnt1 come from two lookups made once per statement and rule. Together they
            // choose between message 01 and message 02 for each item.
            double dCnt1 = 0d;
            double dCurCnt = 0d;

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPreSeqNo, 5) != 0)
                    || (TrFuncs.StrNCmp(sTask.cRuleNo, cCurRule, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref cPreSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cCurRule, sTask.cRuleNo, 10);
                    dCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dCnt1 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                }

                if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0d)
                {
                    dCurCnt += (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                }

                // The 0.5 limit applies to the item's own fDdMqtyExecFreq, not to a total. When
                // dCnt is positive but the quantity is 0.5 or less, control falls to the dCnt1
                // test. For example, with dCnt 1 and dCnt1 1, a quantity of 0.25 sends message 02,
                // while 0.75 sends only message 01.
                if (dCnt > 0d && (sTask.sItem.fDdMqtyExecFreq > 0.5d))
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "N", '1');
                }
                else if (dCnt1 > 0d)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }

        /// <summary>
        /// 0925950001 비타민D(산(粉)제제 ) 180일 초과 사전심사 요청
        ///            - 비타민D 2(Ergocalciferol) 는 180일 기준이나,
        ///              2015년 9월 이후 청구건부터 90일 기준 적용 
        ///           - 최초 청구 1개월은 1회 투약량을 180일 기준, 
        ///             나머지 2개월은90일 기준 125%를 적용하여 강화 심사함
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0925950001(S_TASK[] sPrmTaskArr)
        {
            // cFlagVitd1 and cFlagVitd2 come from the 0001 and 0002 lookups, and cFromEndDt comes
            // from tr_Expert_ge_get_from_end_date. All three are refreshed when a statement or
            // rule starts and steer every item of that group.
            char cFlagVitd1 = 'N';
            char cFlagVitd2 = 'N';

            S_TASK sTask;
            int nIdx;
            string cPreSeqNo = "".PadRight(5);
            string cCurRule = "".PadRight(10);
            double dCurCnt = 0d;
            string cFromEndDt = string.Empty;

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPreSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sTask.cRuleNo, cCurRule, 10) != 0)
                {

                    TrFuncs.StrNCpy(ref cPreSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cCurRule, sTask.cRuleNo, 10);
                    dCurCnt = 0d;
                    cFromEndDt = tr_Expert_ge_get_from_end_date(sTask.sItem);

                    cFlagVitd1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cFlagVitd2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }

                // Only positive products are added, and the total is reset per group, so the
                // limits below apply to one statement's summed quantity.
                if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0d)
                {
                    dCurCnt += (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                }

                // StrNCmp compares eight characters of cFromEndDt with the fixed cutoff. A
                // negative result uses the flag-based limits below. Any other result records code
                // 03 for every item, regardless of flags or totals.
                if (TrFuncs.StrNCmp(cFromEndDt, "20150901", 8) < 0)
                {
                    // cFlagVitd2 is tested first, so when both flags are 'Y' the higher limit of 2
                    // applies and cFlagVitd1 is not consulted. When neither flag is 'Y', this
                    // branch records nothing.
                    if (cFlagVitd2 == 'Y')
                    {
                        // dCurCnt is reset at each new statement and rule, so only that
                        // statement's quantities count.
                        if (dCurCnt > 2d)
                        {
                            /// 180일 초과
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                    }
                    else if (cFlagVitd1 == 'Y')
                    {
                        // Example with only cFlagVitd1 'Y': quantities 0.75 then 0.5 total 1.25,
                        // so the second item gets code 01. With cFlagVitd2 'Y', the same items
                        // stay under 2 and nothing is recorded.
                        if (dCurCnt > 1d)
                        {
                            /// 90일 초과 
                            tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                        }
                    }
                }
                else
                {
                    /// 90일초과
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        }
    /// <summary>
    /// 0925960001 비타민D3단성제제 1주 허가사항 초과
    ///            비타민D3,비타민D 및 그 유도체제, 비타민D(산(粉)제제)의 7일 이상 사용 대상
    /// </summary>
    /// <param name="sPrmTaskArr"></param>
    /// <returns></returns>
    private int tr_expert_check_0925960001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nIdx;
            // dCnt sums lMdcnExecFreq across the whole walk and is never reset. It is compared
            // against an allowance that tr_expert_week_chk recomputes as more statements are seen.
            double dCnt = 0d;
            int nCheckCnt = 0;
            int nMonthDay = 0;

            int[] n_Week;
            int[] n_Week_Count;
            string[] c_SeqNo;

            string cCurSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0; 
            sTask = sPrmTaskArr[nIdx];

            n_Week = new int[31];
            n_Week_Count = new int[31];
            // c_SeqNo needs one slot per distinct statement in the walk, which can be as many as
            // the array length, hence the larger of 31 and the length.
            c_SeqNo = new string[Math.Max(31, sPrmTaskArr.Length)];

            for (int i = 0; i < 31; i++)
            {
                n_Week[i] = 0;
                n_Week_Count[i] = 0;
                c_SeqNo[i] = "";
            }


            do
            {

                // Grouping here is by statement only. Each new statement is appended before
                // tr_expert_week_chk runs, so the allowance covers every statement seen so far,
                // including the current one.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cCurSeqNo, 5) != 0)
                {

                    TrFuncs.StrNCpy(ref cCurSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // Each new statement is appended to c_SeqNo and nMonthDay grows by one.
                    TrFuncs.StrNCpy(ref c_SeqNo[nMonthDay++], cCurSeqNo, 5);
                    // Slot 0 of n_Week_Count carries the number of recorded statements into
                    // tr_expert_week_chk, together with the fixed value in slot 1. The call's
                    // result becomes nCheckCnt.
                    n_Week_Count[0] = nMonthDay;
                    n_Week_Count[1] = 2; //투약일수
                    nCheckCnt = tr_expert_week_chk(c_SeqNo, n_Week_Count);
                }

                dCnt += sTask.sItem.lMdcnExecFreq;
                // The message is sent per item once the walk-wide total passes the allowance. For
                // example, with an allowance of 7, items of 3 and 5 give totals of 3 then 8, so
                // the second item is flagged. Later items are flagged too unless a new statement
                // raises the allowance above the total.
                if (dCnt > nCheckCnt)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "N", '1');
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 0925970001 투약일수 및 상병 기준 허가사항 초과
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0925970001(S_TASK[] sPrmTaskArr)
        {
            char cFlagVitd1 = 'N';
            char cFlagVitd2 = 'N';
            // cFlagVitd1 and cFlagVitd2 come from "I" lookups of 0001 and 0002, and cFlagVitd3
            // from a "B" lookup of 0001. All three are refreshed per statement.
            char cFlagVitd3 = 'N';

            S_TASK sTask;
            int nIdx;
            // dCurCnt sums lMdcnExecFreq across the whole walk, unlike the flags, which change
            // with each statement.
            double dCurCnt = 0d;
            int nCheckCnt = 0;
            int nMonthDay = 0;
            int[] n_Week;
            int[] n_Week_Count;
            string[] c_SeqNo;
            string cCurSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            n_Week = new int[31];
            n_Week_Count = new int[31];
            c_SeqNo = new string[Math.Max(31, sPrmTaskArr.Length)];

            for (int i = 0; i < 31; i++)
            {
                n_Week[i] = 0;
                n_Week_Count[i] = 0;
                c_SeqNo[i] = "";
            }

            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cCurSeqNo, 5) != 0)
                {

                    TrFuncs.StrNCpy(ref cCurSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // Same sequence list as in the weekly check above; the allowed day count is
                    // refreshed each time a statement is added.
                    TrFuncs.StrNCpy(ref c_SeqNo[nMonthDay++], cCurSeqNo, 5);
                    n_Week_Count[0] = nMonthDay;
                    n_Week_Count[1] = 2; //투약일수
                    nCheckCnt = tr_expert_week_chk(c_SeqNo, n_Week_Count);

                    cFlagVitd1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cFlagVitd2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cFlagVitd3 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                }

                dCurCnt += sTask.sItem.lMdcnExecFreq;

                // The three outcomes are exclusive and tested in order. Neither "I" flag gives 01,
                // a total past the allowance gives 02, and only otherwise does cFlagVitd3 give 03.
                // For example, cFlagVitd1 'Y', a total of 10 against an allowance of 7, and
                // cFlagVitd3 'Y' record 02, not 03.
                if (cFlagVitd1 != 'Y' && cFlagVitd2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (dCurCnt > nCheckCnt)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cFlagVitd3 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 0925990001 명세서별 투약량 합계 초과
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0925990001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nIdx;
            // The running total is kept per statement and rule, and no lookup gates it. Any group
            // whose positive quantity products sum past 1 is flagged.
            double dCurCnt = 0d;
            string cPreSeqNo = "".PadRight(5);
            string cCurRule = "".PadRight(10);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPreSeqNo, 5) != 0)
                    || (TrFuncs.StrNCmp(sTask.cRuleNo, cCurRule, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref cPreSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cCurRule, sTask.cRuleNo, 10);
                    // The total is reset at each new statement, so the limit of 1 applies per
                    // statement and rule; e.g. 0.6 x 1 then 0.5 x 1 reaches 1.1 and flags the
                    // second item.
                    dCurCnt = 0d;
                }

                // Zero and negative products are skipped, so the sum only grows within a group.
                if ((sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq) > 0d)
                {
                    dCurCnt += (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                }

                // Once the total passes 1, every remaining item of the group also gets message 01,
                // because the total cannot fall back within the group.
                if (dCurCnt > 1d)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "N", '1');
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 0926090001 비타민D 2성분 사용 처방시 NO CASE
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0926090001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nIdx;
            string cPreSeqNo = "".PadRight(5);
            double dCnt = 0d;
            double dCnt2 = 0d;
            // dCnt, dCnt2 and dCnt3 hold three lookups made once per statement. The rule number is
            // not part of the group key here.
            double dCnt3 = 0d;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPreSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPreSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    dCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dCnt2 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                    dCnt3 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "X", "Y");
                }

                // If either of the first two lookups is zero, code 01 is recorded and dCnt3 is not
                // consulted. Code 02 needs both to be non-zero, a rule tail of 02 and a zero
                // dCnt3. For example, values 1, 1 and 0 under rule tail 01 record nothing.
                if (dCnt == 0d || dCnt2 == 0d)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (TrFuncs.RMidX(sTask.cRuleNo, 1, 2) == "02" && dCnt3 == 0d)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 0926100001 비타민D단성제제 없을 경우
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0926100001(S_TASK[] sPrmTaskArr)
        {
            // cFlagVitd1 holds the 0001 lookup for the current statement. Every item of a
            // statement whose flag is 'Y' gets code 01.
            char cFlagVitd1 = 'N';
            S_TASK sTask;
            int nIdx;
            string cPreSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPreSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPreSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // tr_Expert_ge_clause_cls is consulted only for this exact rule number. A
                    // result of '1' returns from the method at once, so this statement and every
                    // statement after it in the walk go unchecked.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, "0926470001", 10) == 0)
                    {
                        if('1' == tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo))
                            return 0;
                    }

                    cFlagVitd1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");

                }

                if (cFlagVitd1 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 0926120001 비타민D 2 단성제제 대체처방
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0926120001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nIdx;
            string cPreSeqNo = "".PadRight(5);
            double dCnt = 0d;
            // dCnt decides, per statement and rule, whether message 01 is sent. It starts from the
            // 0002 lookup and may be replaced by a fallback that depends on the rule's tail.
            string cCurRule = "".PadRight(10);

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPreSeqNo, 5) != 0)
                    || (TrFuncs.StrNCmp(sTask.cRuleNo, cCurRule, 10) != 0))
                {

                    TrFuncs.StrNCpy(ref cPreSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cCurRule, sTask.cRuleNo, 10);

                    dCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                    // For rule tail 01, a zero 0002 result falls back directly to the 0001 lookup.
                    if (dCnt == 0d && TrFuncs.RMidX(cCurRule, 1, 2) == "01")
                    {
                        dCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    }

                    // For tail 02, the 0001 fallback is allowed only when the 0003 lookup is
                    // positive. For example, 0002 = 0 and 0003 = 0 leave dCnt at 0, so every item
                    // of the group gets the message, while 0003 = 1 and 0001 = 1 suppress it.
                    // Other tails get no fallback.
                    if (dCnt == 0d && TrFuncs.RMidX(cCurRule, 1, 2) == "02")
                    {
                        if (tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "X", "Y") > 0d)
                        {
                            dCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                        }
                    }
                }

                if (dCnt == 0d)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", '2');
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 0926050001 비타민D3단성분 65세 미만 사용불가 
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0926050001(S_TASK[] sPrmTaskArr)
        {
            S_TASK sTask;
            int nIdx;
            int nAge = 0;
            double dCnt = 0d;
            // dCurCntW sums quantity products per statement, leaving out items whose trimmed
            // clause code is W or U.
            double dCurCntW = 0d;
            string cPreSeqNo = "".PadRight(5);

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPreSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref cPreSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    dCurCntW = 0d;
                    // Age and the 0001 lookup are fetched once per statement and reused for all
                    // its items.
                    nAge = tr_Expert_gc_get_age(sTask);
                    dCnt = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // Unlike the other totals in this class, no positivity test applies here, so zero
                // or negative products are added as they are.
                if (sTask.sItem.cSpecClauseCd.Trim() != "W" && sTask.sItem.cSpecClauseCd.Trim() != "U")
                {
                    dCurCntW += (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq);
                }

                // Tests run in order, and only the first match is recorded: under 65 gives 01,
                // then a zero lookup gives 02, then a total above 2 gives 03. For example, age 70,
                // a lookup of 1 and counted items of 1.5 and 1.0 give totals of 1.5 and 2.5, so
                // only the second item gets 03.
                if (nAge < 65)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else if (dCnt == 0d)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (dCurCntW > 2d)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 0926070001 비타민D3단성제제 4주 사용허가 초과 
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0926070001(S_TASK[] sPrmTaskArr)
        {
            char cFlagVitd1 = 'N';
            char cFlagVitd2 = 'N';

            S_TASK sTask;
            int nIdx, nIdx2;
            string cCurSeqNo = "".PadRight(5);
            // dCurCnt, which sums quantity products, and n_Week_Count1, which sums lMdcnExecFreq,
            // both accumulate across the whole walk and are never reset per statement.
            double dCurCnt = 0d;
            int nCheckCnt = 0;
            int nMonthDay = 0;
            int[] n_Week;
            int[] n_Week_Count;
            long n_Week_Count1 = 0;
            string[] c_SeqNo;
            string cCurJuminNo = string.Empty;
            string cCurDiagFrDt = string.Empty;

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx2 = nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            S_TASK sRuleTask = sPrmTaskArr[nIdx2];


            n_Week = new int[31];
            n_Week_Count = new int[31];
            c_SeqNo = new string[Math.Max(31, sPrmTaskArr.Length)];

            for (int i = 0; i < 31; i++)
            {
                n_Week[i] = 0;
                n_Week_Count[i] = 0;
                c_SeqNo[i] = "";
            }

            for (int i = 0; i < nSujinCnt; i++)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                {
                    TrFuncs.StrNCpy(ref cCurDiagFrDt, s_Mynae[i].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref cCurJuminNo, s_Mynae[i].cPatJuminNo, 13);
                    break;
                }
            }

            do
            {

                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cCurSeqNo, 5) != 0)
                {

                    TrFuncs.StrNCpy(ref cCurSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    // Each new statement is appended and tr_expert_week_chk is called with 3 in
                    // slot 1, so nCheckCnt is refreshed with every statement.
                    TrFuncs.StrNCpy(ref c_SeqNo[nMonthDay++], cCurSeqNo, 5);
                    n_Week_Count[0] = nMonthDay;
                    n_Week_Count[1] = 3; //투약일수
                    nCheckCnt = tr_expert_week_chk(c_SeqNo, n_Week_Count);

                    cFlagVitd1 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cFlagVitd2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                }


                // No positivity test applies to either sum, so every product and day count is
                // added as it is.
                dCurCnt += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                n_Week_Count1 = n_Week_Count1 + sTask.sItem.lMdcnExecFreq;

                // If neither flag is 'Y', code 01 is recorded and the other tests are skipped.
                // Otherwise a product total past nCheckCnt records 02, and only below it does the
                // 28 limit on summed days apply, and then only when cFlagVitd1 is 'Y'. For
                // example, with cFlagVitd1 'Y' and small quantities, day counts of 14 then 15
                // reach 29, so the second item gets 03.
                if (cFlagVitd1 != 'Y' && cFlagVitd2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", "X");
                }
                else
                {
                    if (dCurCnt > nCheckCnt)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                    else if (cFlagVitd1 == 'Y' && n_Week_Count1 > 28)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");

                    }
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// 심사조정코드: 0926030001 비타민D,  대상여부 심사
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0926030001(S_TASK[] sPrmTaskArr)
        {

            S_TASK sTask;
            int nIdx;
            string cPreSeqNo = "".PadRight(5);
            string cCurRule = "".PadRight(10);
            // dVitDExist holds the lookup for the current statement and rule. A zero value sends
            // message 01 for every item in that group.
            double dVitDExist = 0d;


            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {
                if ((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, cPreSeqNo, 5) != 0)
                    || (TrFuncs.StrNCmp(sTask.cRuleNo, cCurRule, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref cPreSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref cCurRule, sTask.cRuleNo, 10);
                    // The lookup codes are fixed literals, not built from the rule number, while
                    // the message code below is built from the current rule. A rule tail of 02
                    // also tries the second literal when the first returns zero.
                    dVitDExist = tr_expert_sunhaeng_exists(sTask, "0926030001", "X", "Y");
                    if (dVitDExist == 0d && TrFuncs.RMidX(cCurRule, 1, 2) == "02")
                    {
                        dVitDExist = tr_expert_sunhaeng_exists(sTask, "0926030002", "X", "Y");
                    }
                }

                if (dVitDExist == 0d)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "01", "B", '2');
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) { break; }
                sTask = sPrmTaskArr[nIdx];

            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }
    }
}
