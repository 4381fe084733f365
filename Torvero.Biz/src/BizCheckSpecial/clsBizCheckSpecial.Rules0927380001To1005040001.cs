/*
 * Runs a set of rule checks over an array of S_TASK items. Each check handles the run of items
 * whose rule number matches strRuleNum, and within it groups neighbouring items by spec sequence
 * number and rule number. For each group, helper lookups run once: a condition check, quantity
 * lookups, age, clause class or in/out days. Each item is then judged against those results and
 * its own quantity, and the check records an adjustment with tr_expert_jrnae_jojung_insert, a
 * message with tr_expert_jrnae_msg or tr_expert_jrnae_msg_all, or a code change with
 * tr_expert_change_code. Every method returns 0.
 */
using System;
using Torvero;
using TankSecurity;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        //전문 0927380001 - LASIX 사용현황 체크
        private int tr_expert_check_0927380001(S_TASK[] sPrmTaskArr)
        {
            // Flags each spec group in one of two ways. When the per-group condition check does
            // not return 'Y', every item gets the PREC_01 adjustment. Otherwise items get the "02"
            // adjustment once the group's running quantity passes 6.
            char cSang = 'N';
            S_TASK sTaskData;
            int nCount;
            double fTotMqty = 0;

            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            nCount = 0;
            // The first element is read before the optional sort and read again after it, because
            // sorting can reorder the array. With an empty array this first read throws
            // IndexOutOfRangeException.
            sTaskData = sPrmTaskArr[nCount];

            // Sorting happens only when cIsSort is 'Y'. Otherwise the caller must pass items
            // already grouped, because the group test below compares each item only with the
            // previous one.
            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nCount = 0;
            sTaskData = sPrmTaskArr[nCount];

            do
            {
                // A new group starts when the spec sequence number, compared over 5 characters, or
                // the rule number, compared over 10, differs from the values saved for the
                // previous group.
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);
                    // The condition check runs once per group, using the MidX(1, 6) part of the
                    // rule number plus "0001". Its result in cSang is reused for every later item
                    // of the same group.
                    cSang = tr_expert_sang_exists_check(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0001"), "I", "X");
                    fTotMqty = 0;
                }

                // Each item adds its daily quantity times its execution count. For example, 2 × 3
                // = 6 is not above 6, so nothing is flagged yet; a following item of 0.5 × 2
                // raises the total to 7, and that item is flagged.
                fTotMqty += sTaskData.sItem.fDdMqtyExecFreq * sTaskData.sItem.lMdcnExecFreq;

                // Without a 'Y' result, every item of the group gets the PREC_01 adjustment,
                // whatever the total.
                if (cSang != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                else if (fTotMqty > 6)
                {
                    // An adjustment is recorded only when the condition was found and the running
                    // total has passed 6. Every later item of the group is flagged too, because the
                    // total only grows within the group.
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "02"), "B", "X");
                }
                // The loop ends at the end of the array or at the first item whose rule number no
                // longer matches strRuleNum. The first item is processed before that test is ever
                // made.
                nCount++;
                if (nCount >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[nCount];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //전문 0927390001 - GC 환자 35세이상 알림
        private int tr_expert_check_0927390001(S_TASK[] sPrmTaskArr)
        {
            // Sends a severity '2' message with the PREC_01 suffix to every item of a spec group
            // whose age, looked up once per group, is 35 or more. An age of 34 raises nothing.
            S_TASK sTaskData;
            int i, nAge;
            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            nAge = 0;

            i = 0;
            sTaskData = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sTaskData = sPrmTaskArr[i];
            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);
                    // nAge holds until the next group starts, so items that share a spec sequence
                    // number reuse one age lookup.
                    nAge = tr_Expert_gc_get_age(sTaskData);
                }

                if (nAge >= 35)
                    tr_expert_jrnae_msg(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01), "N", '2');
                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //전문 0927440001 - 수술장 스테록스수화제 처방체크
        private int tr_expert_check_0927440001(S_TASK[] sPrmTaskArr)
        {
            // Judges each item against a running group total and a per-group lookup. Passing a
            // total of 1 gives the PREC_01 adjustment; otherwise a zero lookup gives the "02"
            // adjustment, and any other case gives a severity '2' message.
            S_TASK sTaskData;
            int i;
            double Mqty, Dqty;
            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            Mqty = Dqty = 0.0f;

            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);
                    // Mqty is the lookup result for the rule's "0001" entry with "X" and "Y". It
                    // is only ever tested for zero.
                    Mqty = tr_expert_sunhaeng_exists(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0001"), "X", "Y");
                    Dqty = 0;
                }

                // Dqty is a running total that is reset for each group, unlike Mqty, which is only
                // refreshed.
                Dqty += sTaskData.sItem.fDdMqtyExecFreq * sTaskData.sItem.lMdcnExecFreq;

                // The total test comes first, so once the total passes 1, Mqty no longer matters.
                // For example, items of 0.5 × 2 and then 0.5 × 1 give totals of 1 and 1.5. The
                // first item gets "02" if Mqty is 0 and the message otherwise; the second gets the
                // PREC_01 adjustment.
                if (Dqty > 1)
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                else if (Mqty == 0)
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "02"), "B", "X");
                else tr_expert_jrnae_msg(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01), "N", '2');

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        //전문 0927470001 - 수술장 SINSO 처방체크
        private int tr_expert_check_0927470001(S_TASK[] sPrmTaskArr)
        {
            // Checks each item against two per-group lookups, and picks the adjustment code from
            // the rule number's RMidX(1, 2) part. The codes are fixed strings rather than built
            // from the rule number.
            S_TASK sTaskData;
            int i;
            double Mqty = 0, Dqty = 0, OnceQty;
            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            i = 0;
            sTaskData = sPrmTaskArr[i];
            OnceQty = 0.0f;

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);
                    // Mqty and Dqty are not running totals here. Both are lookup results, held for
                    // the group, for the "0001" and "0002" entries.
                    Mqty = tr_expert_sunhaeng_exists(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0001"), "X", "Y");
                    Dqty = tr_expert_sunhaeng_exists(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0002"), "X", "A");

                }
                // OnceQty is the current item's own quantity, so each item is tested alone rather
                // than against a group sum.
                OnceQty = sTaskData.sItem.fDdMqtyExecFreq * sTaskData.sItem.lMdcnExecFreq;
                
                // When both lookups are zero, "09274701" is used whatever the rule suffix.
                // Otherwise the suffix picks the test. For example, with suffix "02", Dqty 2 and
                // an item of 1.5 × 2 = 3, 3 exceeds 2 and "09274703" is recorded.
                if ((Mqty == 0) && (Dqty == 0))
                    tr_expert_jrnae_jojung_insert(sTaskData, "09274701", "B", "X");
                else if ((TrFuncs.RMidX(sTaskData.cRuleNo, 1, 2) == CONST_STR_PREC_01) && (OnceQty > 1))
                    tr_expert_jrnae_jojung_insert(sTaskData, "09274702", "B", "X");
                else if ((TrFuncs.RMidX(sTaskData.cRuleNo, 1, 2) == "02") && (OnceQty > Dqty))
                    tr_expert_jrnae_jojung_insert(sTaskData, "09274703", "B", "X");

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

       
        //전문 0927480002 - 비뇨기과(전립선) 처방체크
        private int tr_expert_check_0927480002(S_TASK[] sPrmTaskArr)
        {
            // Sends a severity '1' message when the "0002" lookup is positive and the "0003"
            // lookup is zero, both fetched once per group.
            S_TASK sTaskData;
            int i;
            double Mqty = 0, Nqty = 0;
            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sTaskData = sPrmTaskArr[i];
            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);
                    Mqty = tr_expert_sunhaeng_exists(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0002"), "X", "Y");
                    Nqty = tr_expert_sunhaeng_exists(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0003"), "X", "Y");
                }
                // Neither test depends on the item, so either every item of a group gets the
                // message or none does.
                if ((Mqty > 0) && (Nqty == 0))
                    tr_expert_jrnae_msg(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01), "N", '1');

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //전문 0927500001 - 주사처방시 개수 체크
        private int tr_expert_check_0927500001(S_TASK[] sPrmTaskArr)
        {
            // Follows the same flow as the 0927380001 check, with a limit of 4 instead of 6.
            char cSang = 'N';
            S_TASK sTaskData;
            int nCount;
            double fTotMqty = 0;

            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            nCount = 0;
            sTaskData = sPrmTaskArr[nCount];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            nCount = 0;
            sTaskData = sPrmTaskArr[nCount];

            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);
                    cSang = tr_expert_sang_exists_check(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0001"), "I", "X");
                    fTotMqty = 0;
                }

                // For example, a first item of 2 × 2 = 4 is not above 4, so it is not flagged. A
                // next item of 1 × 0.5 raises the total to 4.5, so it is flagged with "02", and so
                // is every later item of the group.
                fTotMqty += sTaskData.sItem.fDdMqtyExecFreq * sTaskData.sItem.lMdcnExecFreq;

                if (cSang != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01), "B", "X");
                }
                else if (fTotMqty > 4)
                {
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "02"), "B", "X");
                }
                nCount++;
                if (nCount >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[nCount];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //전문 0927550001 - 주사 투여횟수 체크
        private int tr_expert_check_0927550001(S_TASK[] sPrmTaskArr)
        {
            // Applies four tests in order to each item of a group, using the group's condition
            // check, two "T" lookups, its clause class and its in/out day count.
            char cJu = 'N', cCl = 'N';
            S_TASK sPT;
            int i, InOutDay = 0;
            double sqren = 0;
            double sqjoo = 0;
            long RulFreq;

            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            i = 0;
            sPT = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sPT = sPrmTaskArr[i];

            RulFreq = 0;

            do
            {
                if (TrFuncs.StrNCmp(sPT.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0
                     || TrFuncs.StrNCmp(sPT.cRuleNo, strPrevRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sPT.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sPT.cRuleNo, 10);
                    // RulFreq counts execution events within the group only, so it is reset with
                    // each new group.
                    RulFreq = 0;

                    // Clause class and in/out day count depend only on the spec sequence number,
                    // yet they are fetched again whenever the rule number changes too.
                    cCl = tr_Expert_ge_clause_cls(sPT.sItem.cSpecSeqNo);
                    InOutDay = tr_Expert_ge_inoutday(sPT.sItem.cSpecSeqNo);

                    cJu = tr_expert_sang_exists_check(sPT, (TrFuncs.MidX(sPT.cRuleNo, 1, 6) + "0001"),
                                                          "I", "X");

                    sqren = tr_expert_sunhaeng_exists(sPT, (TrFuncs.MidX(sPT.cRuleNo, 1, 6) + "0001"),
                                                              "X", "T");

                    sqjoo = tr_expert_sunhaeng_exists(sPT, (TrFuncs.MidX(sPT.cRuleNo, 1, 6) + "0002"),
                                                              "X", "T");
                }

                // Only the execution count is summed here; the daily quantity is ignored by this
                // running figure.
                RulFreq += sPT.sItem.lMdcnExecFreq;

                // The first test that holds wins. No 'Y' gives PREC_01. Next, a positive sqren
                // whose sum with RulFreq exceeds InOutDay gives "02". Next, class '2' with an item
                // quantity above 9 gives "03". Last, the same sum test on sqjoo gives only a
                // severity '1' message.
                if (cJu != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sPT, (TrFuncs.MidX(sPT.cRuleNo, 1, 6) + CONST_STR_PREC_01),
                                                       "B", "X");
                }
                else if (sqren > 0 && sqren + RulFreq > InOutDay)
                {
                    // For example, with InOutDay 5 and sqren 3, items with counts 2 and 1 give
                    // sums of 5 and 6. Only the second item passes 5 and gets "02".
                    tr_expert_jrnae_jojung_insert(sPT, (TrFuncs.MidX(sPT.cRuleNo, 1, 6) + "02"),
                                                       "B", "X");
                }
                else if (cCl == '2' && sPT.sItem.fDdMqtyExecFreq * sPT.sItem.lMdcnExecFreq > 9)
                {
                    // This test uses the item's own quantity product, not RulFreq. An item of 2 ×
                    // 5 = 10 in a class '2' group gets "03".
                    tr_expert_jrnae_jojung_insert(sPT, (TrFuncs.MidX(sPT.cRuleNo, 1, 6) + "03"),
                                                       "B", "X");
                }
                else if (sqjoo > 0 && sqjoo + RulFreq > InOutDay)
                    tr_expert_jrnae_msg(sPT, (TrFuncs.MidX(sPT.cRuleNo, 1, 6) + CONST_STR_PREC_01),
                                              "N", '1');

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sPT = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sPT.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        //전문 0927560001 - 주사처방 체크
        private int tr_expert_check_0927560001(S_TASK[] sPrmTaskArr)
        {
            // Gives the PREC_01 adjustment to every item of a group without a 'Y' condition
            // result. Otherwise it sends a severity '1' message, except for one exempt case.
            char cSang = 'N';
            S_TASK sTaskData;
            int i;

            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);

                    cSang = tr_expert_sang_exists_check(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0001"),
                                                                   "I", "X");
                }

                // The exemption compares cRuleNo by plain string equality, not the 10-character
                // StrNCmp used elsewhere, so the rule number must match one of the two literals
                // exactly, and the clause code must be "U". Those items get neither an adjustment
                // nor a message.
                if (cSang != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01),
                                                       "B", "X");
                }
                else if ((sTaskData.cRuleNo == "3229050001" || sTaskData.cRuleNo == "3229060001") &&
                          sTaskData.sItem.cSpecClauseCd == "U") { }
                else
                    tr_expert_jrnae_msg(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01),
                                          "N", '1');

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //전문 0927570001 - 국소마취 처방시 경과일확인체크
        private int tr_expert_check_0927570001(S_TASK[] sPrmTaskArr)
        {
            // Combines a per-group condition check with a per-group age. A missing 'Y' gives
            // PREC_01, and an age above 15 gives "02".
            char cSang = 'N';
            S_TASK sTaskData;
            int i, Age = 0;

            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);

                    Age = tr_Expert_gc_get_age(sTaskData);

                    cSang = tr_expert_sang_exists_check(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0001"),
                                                                   "I", "X");
                }

                // For example, with cSang 'Y', an age of 16 is flagged with "02", while 15 raises
                // nothing.
                if (cSang != 'Y')
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01),
                                                       "B", "X");
                else if (Age > 15)
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "02"),
                                                       "B", "X");

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }
        
        //전문 0927590001 - 응급약품
        private int tr_expert_check_0927590001(S_TASK[] sPrmTaskArr)
        {
            // Gives the PREC_01 adjustment to every item of a group whose "0001" lookup is
            // positive, unless the group's clause class is '1'.
            S_TASK sTaskData;
            int i;
            double qty;
            bool bClauseSkip = false;
            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            qty = 0.0f;

            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);

                    // A class '1' group is skipped; later items in the run are still examined.
                    bClauseSkip = tr_Expert_ge_clause_cls(sTaskData.sItem.cSpecSeqNo) == '1';

                    // qty is a per-group lookup result, so the test below flags all items of the
                    // group or none, whatever each item's own quantity is.
                    qty = tr_expert_sunhaeng_exists(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0001"),
                                                              "X", "Y");
                }
                if (!bClauseSkip && qty > 0)
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01),
                                                       "B", "X");

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        //전문 0927610001 - 국소스테로이드 (0, 1, 2)
        private int tr_expert_check_0927610001(S_TASK[] sPrmTaskArr)
        {
            // Keeps a running group quantity and compares it with a limit looked up per group. A
            // zero limit sends a severity '2' message; exceeding the limit gives the PREC_01
            // adjustment.
            S_TASK sTaskData;
            int i;
            double Mqty = 0;
            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);
            double cqty = 0;

            i = 0;
            sTaskData = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sTaskData = sPrmTaskArr[i];
            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);

                    // The running quantity is reset for each group, so the limit applies per spec
                    // code.
                    cqty = 0.0f;
                    // The lookup key is the MidX(1, 6) part plus "00" plus the RMidX(1, 2) part of
                    // the rule number, so each rule variant handled here reads its own limit
                    // entry.
                    Mqty = tr_expert_sunhaeng_exists(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTaskData.cRuleNo, 1, 2)),
                                                        "X", "A");
                }

                cqty = cqty + (sTaskData.sItem.fDdMqtyExecFreq * sTaskData.sItem.lMdcnExecFreq);

                // A zero limit sends the message to every item and never reaches the total test.
                // For example, with Mqty 3, items of 1 × 2 and then 1 × 2 give totals of 2 and 4,
                // so only the second item is adjusted.
                if (Mqty == 0)
                    tr_expert_jrnae_msg(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + TrFuncs.RMidX(sTaskData.cRuleNo, 1, 2)),
                                          "N", '2');
                else if (cqty > Mqty)
                    tr_expert_jrnae_jojung_insert(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + CONST_STR_PREC_01),
                                                       "B", "X");

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        //전문 0927620001 - 혈구용적 (연령)
        private int tr_expert_check_0927620001(S_TASK[] sPrmTaskArr)
        {
            // Applies five outcomes in order, all from per-group values. None of the tests reads
            // the item's own quantity.
            S_TASK sTaskData;
            int i, Age = 0;
            char cSang = 'N';
            double Mqty1 = 0, Mqty2 = 0;
            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);

                    Age = tr_Expert_gc_get_age(sTaskData);

                    cSang = tr_expert_sang_exists_check(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0001"),
                                                                   "I", "X");
                    Mqty1 = tr_expert_sunhaeng_exists(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0001"),
                                                        "X", "A");
                    Mqty2 = tr_expert_sunhaeng_exists(sTaskData, (TrFuncs.MidX(sTaskData.cRuleNo, 1, 6) + "0002"),
                                                        "X", "A");
                }

                // The order matters: no 'Y' gives "09276201", an age under 18 gives "09276202",
                // Mqty1 above 1 gives "09276203" and Mqty2 above 2 gives "09276204". Only items
                // passing all of these get the severity '1' message with "X".
                if (cSang != 'Y')
                    tr_expert_jrnae_jojung_insert(sTaskData, "09276201",
                                                       "B", "X");
                else if (Age < 18)
                    tr_expert_jrnae_jojung_insert(sTaskData, "09276202",
                                                       "B", "X");
                else if (Mqty1 > 1)
                    tr_expert_jrnae_jojung_insert(sTaskData, "09276203",
                                                       "B", "X");
                else if (Mqty2 > 2)
                    tr_expert_jrnae_jojung_insert(sTaskData, "09276204",
                                                       "B", "X");
                else
                    tr_expert_jrnae_msg(sTaskData, "09276201",
                                          "X", '1');

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //전문 0927630001 - 고비용 의약품
        private int tr_expert_check_0927630001(S_TASK[] sPrmTaskArr)
        {
            // Checks each item against a per-group lookup keyed by the full current rule number. A
            // zero lookup gives "09276301", and an item quantity above 1 gives "09276302".
            S_TASK sTaskData;
            int i;
            double Mqty = 0;
            string strPrevSpecCd = "".PadRight(5);
            string strPrevRuleNo = "".PadRight(10);

            i = 0;
            sTaskData = sPrmTaskArr[i];
            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            i = 0;
            sTaskData = sPrmTaskArr[i];

            do
            {
                if ((TrFuncs.StrNCmp(sTaskData.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0) ||
                    (TrFuncs.StrNCmp(sTaskData.cRuleNo, strPrevRuleNo, 10) != 0))
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sTaskData.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strPrevRuleNo, sTaskData.cRuleNo, 10);
                    // strPrevRuleNo has just received the current rule number, so the lookup uses
                    // the item's own 10-character rule number rather than a built key.
                    Mqty = tr_expert_sunhaeng_exists(sTaskData, strPrevRuleNo,
                                                        "X", "Y");
                }

                // For example, with a non-zero Mqty, an item of 1 × 1 = 1 raises nothing, while
                // 0.5 × 3 = 1.5 gets "09276302".
                if (Mqty == 0)
                    tr_expert_jrnae_jojung_insert(sTaskData, "09276301",
                                                       "B", "X");
                else if ((sTaskData.sItem.fDdMqtyExecFreq * sTaskData.sItem.lMdcnExecFreq) > 1)
                    tr_expert_jrnae_jojung_insert(sTaskData, "09276302",
                                                       "B", "X");

                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sTaskData = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sTaskData.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //전문 1002010001 - 주사용기보험적용급여체크
        private int tr_expert_check_1002010001(S_TASK[] sPrmTaskArr)
        {
            // Returns 0 without reading the array, so this rule produces no adjustment or message.
            return 0;
        }

        //전문 1004010001 - CC(응) 페니실린계 주사제
        private int tr_expert_check_1004010001(S_TASK[] sPrmTaskArr)
        {
            // Does not sort, and groups only by spec sequence number. It sends a severity '1'
            // message with "10040101" for each item with a positive quantity, unless the group's
            // clause class is '1'.
            char cl = 'N';
            S_TASK sPT;
            int i, j;

            string strPrevSpecCd = "".PadRight(5);

            i = j = 0;
            sPT = sPrmTaskArr[i];
            do
            {
                if (TrFuncs.StrNCmp(sPT.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strPrevSpecCd, sPT.sItem.cSpecSeqNo, 5);
                    // The clause class is fetched once per spec sequence number and kept in cl for
                    // later items with the same number.
                    cl = tr_Expert_ge_clause_cls(strPrevSpecCd);
                }

                if (cl != '1' && sPT.sItem.fDdMqtyExecFreq * sPT.sItem.lMdcnExecFreq > 0)
                {
                    tr_expert_jrnae_msg(sPT, "10040101", "X", '1');
                }
                i++;
                if (i >= sPrmTaskArr.Length)
                    break;
                sPT = sPrmTaskArr[i];
            } while (TrFuncs.StrNCmp(sPT.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }
        
        //전문 1005010001 - 응급약품(췌장염)퇴원후 추가구입 필요
        private int tr_expert_check_1005010001(S_TASK[] sPrmTaskArr)
        {
            // Sorts first, then for each spec group reads a date range and two flags. Items with a
            // positive quantity then get a message or a code change, depending on the item's
            // division code, those flags and how fr_dt compares with Hyper_dt.
            string fr_dt, to_dt;
            string Hyper_dt;
            char cHyper = 'N';
            char cPano = 'N';
            int HyperAge;
            S_TASK sPT;
            int i;

            // Here the sort comes before the first read, so no second read is needed.
            if (this.cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);

            int j = i = 0;
            sPT = sPrmTaskArr[i];
            _ = sPrmTaskArr[j];

            string strPrevSpecCd = "".PadRight(5);

            fr_dt = to_dt = "";
            Hyper_dt = "19980401";

            // The loop has no end condition of its own. It exits only through the rule-number
            // break at the top.
            while (true)
            {
                if (TrFuncs.StrNCmp(sPT.cRuleNo, this.strRuleNum, 10) != 0 ||
                    TrFuncs.StrNCmp(sPT.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(sPT.cRuleNo, this.strRuleNum, 10) != 0)
                        break;
                    if(TrFuncs.StrNCmp(sPT.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0)
                    {
                        // Both flags are reset to 'N' for each new spec group before the two age
                        // checks can set them to 'Y'.
                        int nAge = (int)'N';
                        cPano = (char)nAge;
                        cHyper = (char)nAge;
                        TrFuncs.StrNCpy(ref strPrevSpecCd, sPT.sItem.cSpecSeqNo, 5);
                        
                        // fr_dt and to_dt are filled from the first item of the group and used for
                        // all its items.
                        tr_Expert_ge_get_from_end_date(sPT.sItem, ref fr_dt, ref to_dt);
                        if (tr_expert_get_end_age(sPT, 1, 6) != 0)
                            cHyper = 'Y';

                        if (tr_expert_get_first_age(sPT, 1, 6) != 0)
                            cPano = 'Y';
                    }
                }
                // Items with a zero quantity product skip all the tests below.
                if(sPT.sItem.fDdMqtyExecFreq * sPT.sItem.lMdcnExecFreq > 0)
                {
                    // Division code "X5012" always gives the message, ahead of any flag test.
                    if (TrFuncs.StrNCmp(sPT.sItem.cDivCd, "X5012", 5) == 0)
                        tr_expert_jrnae_msg(sPT, "10050101", "X", '1');
                    else if (cHyper == 'Y')
                    {
                        // fr_dt is compared with Hyper_dt over 8 characters; a negative result
                        // sends the item down the earlier-date branch.
                        if (TrFuncs.StrNCmp(fr_dt , Hyper_dt, 8) < 0)
                        {                  
                            if (TrFuncs.StrNCmp(sPT.sItem.cDivCd, "X5002", 5) == 0)
                            {
                                if (cPano == 'Y')
                                {
                                    tr_expert_change_code(sPT, 5, "1", "10050101", "B", "X");
                                }
                            }
                            else
                            {
                                // HyperAge is computed per item from its own cUnCostChgDt, so
                                // items of the same group can differ.
                                HyperAge = tr_expert_date_comp_age(sPT, sPT.sItem.cUnCostChgDt);
                                if (HyperAge > 5)
                                {
                                    // The fifth character of the division code selects the
                                    // replacement value: '4' gives "3" and '2' gives "1". Any
                                    // other character changes nothing.
                                    switch(sPT.sItem.cDivCd[4])
                                    {
                                        case '4' :
                                            tr_expert_change_code(sPT, 5, "3", "10050102", "B", "X");
                                            break;
                                        case '2' :
                                            tr_expert_change_code(sPT, 5, "1", "10050102", "B", "X");
                                            break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            if(cPano == 'Y')
                            {
                                switch(sPT.sItem.cDivCd[4])
                                {
                                    case '4' :
                                        tr_expert_change_code(sPT, 5, "3", "10050103", "B", "X");
                                        break;
                                    case '2' :
                                        tr_expert_change_code(sPT, 5, "1", "10050103", "B", "X");
                                        break;
                                }
                            }
                        }
                    }
                }

                // At the end of the array, a new S_TASK becomes the next item, and the loop
                // depends on its rule number failing the strRuleNum comparison to reach the break.
                i++;
                if (i >= sPrmTaskArr.Length)
                    sPT = new S_TASK();
                else
                    sPT = sPrmTaskArr[i];
            }
            return 0;
        }

        //전문 1005040001 - 응급약품(췌장염)복합처방 체크
        private int tr_expert_check_1005040001(S_TASK[] sPrmTaskArr)
        {
            // Sums each group's item quantities in total1 and its lookup results in total2. When a
            // group closes, it reports the whole group from index l with tr_expert_jrnae_msg_all:
            // "10050401" when total2 is zero, "10050402" when total1 exceeds total2.
            int i = 0;
            int j = 0;

            double total2 = 0, total1 = 0;
            char ccl = 'N';
            string cDays;
            S_TASK sPT;
            int k, l;

            string strPrevSpecCd = "".PadRight(5);
            string IndStr = "";

            total1 = total2 = 0;

            // i starts as nTaskCnt and is passed by reference to the sort, which also returns the
            // string cDays; i may hold a different count afterwards.
            i = nTaskCnt;

            cDays = tr_expert_process_sort(sPrmTaskArr, ref i, 2);

            l = k = 0;
            sPT = sPrmTaskArr[k];
            _ = sPrmTaskArr[l];

            // cDays is read as 6-character entries. For example, a length of 30 with i equal to 3
            // gives j = 30 / 6 − 3 = 2, so the spec code is taken from position 13. A negative
            // result is clamped to 0.
            j = TrFuncs.LenX(cDays);
            j = j / 6 - i;
            if (j <= 0) j = 0;

            TrFuncs.StrNCpy(ref strPrevSpecCd, TrFuncs.MidX(cDays, j * 6 + 1), 5);

            total1 = total2 = 0;

            while (true)
            {
                // The block runs when the rule number run ends, on the first pass while ccl is
                // still 'N', or when the item's spec code equals strPrevSpecCd. It reports the
                // group just closed before starting the next one.
                if (TrFuncs.StrNCmp(sPT.cRuleNo, this.strRuleNum, 10) != 0 ||
                    ccl == 'N' || TrFuncs.StrNCmp(sPT.sItem.cSpecSeqNo, strPrevSpecCd, 5) == 0)
                {
                    // On the first pass ccl is 'N', so neither class branch reports anything, even
                    // though total2 is zero.
                    if (total2 != 0)
                    {
                        if (total1 > total2)
                        {
                            if (ccl == '1')
                                tr_expert_jrnae_msg_all(sPrmTaskArr, l, "1", IndStr, "10050402", (i > 1) ? "Y" : "X", '1');
                            if (ccl == '2')
                                tr_expert_jrnae_msg_all(sPrmTaskArr, l, "2", IndStr, "10050402", (j > 1) ? "Y" : "X", '1');
                        }
                    }
                    else
                    {
                        if (ccl == '1')
                            tr_expert_jrnae_msg_all(sPrmTaskArr, l, "1", IndStr, "10050401", (i > 1) ? "Y" : "X", '1');
                        if (ccl == '2')
                            tr_expert_jrnae_msg_all(sPrmTaskArr, l, "2", IndStr, "10050401", (j > 1) ? "Y" : "X", '1');
                    }
                    if (TrFuncs.StrNCmp(sPT.cRuleNo, this.strRuleNum, 10) != 0)
                        break;
                    // A spec code that differs from strPrevSpecCd opens a class '2' group and is
                    // remembered. A matching one opens a class '1' group and clears strPrevSpecCd.
                    if (TrFuncs.StrNCmp(sPT.sItem.cSpecSeqNo, strPrevSpecCd, 5) != 0)
                    {
                        ccl = '2';
                        TrFuncs.StrNCpy(ref strPrevSpecCd, sPT.sItem.cSpecSeqNo, 5);
                    }
                    else
                    {
                        ccl = '1';
                        strPrevSpecCd = "";
                    }
                    total1 = total2 = 0;
                    // l records the index where the new group starts, so the report made when it
                    // closes covers items from there on.
                    l = k;
                }
                if (sPT.sItem.fDdMqtyExecFreq * sPT.sItem.lMdcnExecFreq > 0)
                {
                    // The lookup is keyed by the fixed number "1005040001" with the group's class
                    // as "2" or "1". For example, two items of 2 × 1 with lookups of 1 each give a
                    // total1 of 4 and a total2 of 2, so the group gets "10050402".
                    if (ccl == '2')
                        total2 += tr_expert_sunhaeng_exists(sPT, "1005040001", "2", "A");
                    else total2 += tr_expert_sunhaeng_exists(sPT, "1005040001", "1", "A");
                    total1 += sPT.sItem.fDdMqtyExecFreq * sPT.sItem.lMdcnExecFreq;
                }
                // Past the end, a new S_TASK is used so that the next pass closes the last group
                // before the rule-number break.
                k++;
                if (k >= sPrmTaskArr.Length)
                    sPT = new S_TASK();
                else
                    sPT = sPrmTaskArr[k];
            }
            return 0;
        }
    }
}
