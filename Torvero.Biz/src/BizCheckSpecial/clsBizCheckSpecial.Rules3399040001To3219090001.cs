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
            char c = 'N';
            int i;
            double num4 = 0.0;
            S_TASK sTask = sPrmTaskArr[0];
            int num = 0;
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[num];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string text = "".PadRight(5);
            // Sorting first matters: the change detection on cSpecSeqNo below only works when
            // items of one claim are adjacent.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            num = (i = 0);
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[num];
            do
            {
                // The text buffer starts as five spaces, so the first item always differs from it
                // and triggers the lookups before any item is judged.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    // The diagnosis flag and the earlier-treatment amount are computed once per
                    // spec sequence number; later items with the same number reuse them, which
                    // relies on the sort keeping items of one claim together.
                    c = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    num4 = tr_expert_sunhaeng_exists(sTask, strNum3, "X", "Y");
                }
                if (c != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (num4 == 0.0)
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
        /// Needs the diagnosis; with it, a male patient gets the "02" adjustment and any other sex
        /// only gets a review message.
        /// </summary>
        private int tr_expert_check_3399060001(S_TASK[] sPrmTaskArr)
        {
            char c = 'N';
            char c2 = 'N';
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string text = "".PadRight(5);
            string text2 = string.Empty;
            string text3 = string.Empty;
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    // Diagnosis and sex lookups run only when the spec sequence number changes, so
                    // items of one claim reuse the same result and the lookups are not repeated
                    // per item.
                    c2 = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    // The patient's registration number and diagnosis start date are taken from
                    // the first s_Mynae entry matching this spec sequence number; they stay empty
                    // when no entry matches.
                    text2 = string.Empty;
                    text3 = string.Empty;
                    for (int num = 0; num < nSujinCnt; num++)
                    {
                        if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[num].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref text2, s_Mynae[num].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref text3, s_Mynae[num].cPatJuminNo, 13);
                            break;
                        }
                    }
                    c = tr_Expert_gc_get_sex(text3);
                }
                if (c2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (c == 'M')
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
            int num = 0;
            char c = 'N';
            int i = 0;
            double num3 = 0.0;
            double num4 = 0.0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
            string text = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    c = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    num3 = tr_expert_sunhaeng_exists(sTask, strNum2, "X", "Y");
                    num4 = tr_expert_sunhaeng_exists(sTask, strNum3, "X", "Y");
                    num = tr_Expert_gc_get_age(sTask);
                }
                if (c != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (num < 18 || num > 70)
                {
                    tr_expert_jrnae_jojung_insert(sTask, strNum, "B", "X");
                }
                else if (num3 == 0.0 || num4 == 0.0)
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
            char c = 'N';
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum4 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum5 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
            string text = "".PadRight(5);
            string text2 = string.Empty;
            double num = 0.0;
            double num2 = 0.0;
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    c = tr_expert_sang_exists_check(sTask, strNum3, "I", "X");
                }
                // The grant number is padded to 13 so a shorter value compares in full against the
                // 13-character buffer.
                if (TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo.PadRight(13), text2, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref text2, sTask.sItem.cMprscGrantNo, 13);
                    num = tr_expert_sunhaeng_exists(sTask, strNum4, "X", "T");
                    num2 = tr_expert_sunhaeng_exists(sTask, strNum5, "X", "T");
                }
                if (c != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "442302ATE", 9) == 0)
                {
                    if (sTask.sItem.fDdMqtyExecFreq > 1.0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, strNum, "B", "X");
                    }
                    else if (num > 0.0)
                    {
                        tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }
                else if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 1.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, strNum2, "B", "X");
                }
                else if (num2 > 0.0)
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
            char c = 'N';
            char c2 = 'N';
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string value = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            _ = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            _ = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
            string text = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    c = tr_expert_sang_exists_check(sTask, strNum, "I", "X");
                    c2 = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                }
                if (c != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, value, "B", "X");
                }
                else if (c2 != 'Y')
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
            char c = 'N';
            double num = 0.0;
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string text = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    c = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    num = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                if (c != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 20.0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (num == 0.0)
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
            char c = 'N';
            char c2 = 'N';
            char c3 = 'N';
            char c4 = 'N';
            int num = 0;
            int num2 = 0;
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
            string text = "".PadRight(5);
            new ArrayList();
            new ArrayList();
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    c = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    c2 = tr_expert_sang_exists_check(sTask, strNum3, "I", "X");
                    c3 = tr_expert_sang_exists_check(sTask, strNum4, "I", "X");
                    c4 = tr_expert_sang_exists_check(sTask, strNum5, "I", "X");
                    // The department count is taken from the whole array starting at the current
                    // index, not only from the current item.
                    num2 = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, i, "03", "X", "A");
                }
                // The strength per unit is set only for the listed components; any other component
                // gets 0.
                switch (sTask.sItem.cMainCompnCd)
                {
                    case "123102ATB":
                    case "123102ATR":
                        num = 200;
                        break;
                    case "123104ATR":
                        num = 300;
                        break;
                    default:
                        num = 0;
                        break;
                }
                // An item is adjusted only when none of the four diagnoses, no item from the
                // counted department and no special fetch match is present.
                if (c != 'Y' && c2 != 'Y' && c3 != 'Y' && c4 != 'Y' && num2 == 0 && tr_expert_special_fetch(sTask, 'I', "JT001", "PSYC", true) != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (TrFuncs.StrNCmp(sTask.sItem.cMainCompnCd, "123103ASY", 9) != 0 && sTask.sItem.fDdMqtyExecFreq * num > 1200.0)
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
            char c = 'N';
            int num2 = 0;
            int num3 = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string value = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string text = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            num3 = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    c = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    num2 = tr_Expert_gc_get_age(sTask);
                }
                if (c != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, value, "B", "X");
                }
                // Patients aged 65 and over are allowed 1.0 per day and younger patients 2.0, each
                // with its own adjustment code.
                if (num2 >= 65)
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
                num3++;
                if (num3 >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[num3];
            }
            while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// num holds the daily amount in the component's unit, e.g. 150 × 4 = 600; an unlisted
        /// component gets 0.0.
        /// </summary>
        private int tr_expert_check_3232040001(S_TASK[] sPrmTaskArr)
        {
            char c = 'N';
            char c2 = 'N';
            char c3 = 'N';
            char c4 = 'N';
            char c5 = 'N';
            char c6 = 'N';
            double num = 0.0;
            S_TASK sTask = sPrmTaskArr[0];
            int num2 = 0;
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[num2];
            string strPrec = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04";
            string strNum4 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05";
            string strNum5 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum6 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002";
            string strNum7 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003";
            string strNum8 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0004";
            string strNum9 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0005";
            string text = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            num2 = 0;
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[num2];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    c = tr_expert_sang_exists_check(sTask, strNum5, "I", "X");
                    c2 = tr_expert_sang_exists_check(sTask, strNum6, "I", "X");
                    c3 = tr_expert_sang_exists_check(sTask, strNum7, "I", "X");
                    c4 = tr_expert_sang_exists_check(sTask, strNum8, "I", "X");
                    c5 = tr_expert_sang_exists_check(sTask, strNum9, "I", "X");
                    c6 = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                }
                switch (sTask.sItem.cMainCompnCd.Trim())
                {
                    case "222801ATB":
                        num = 150.0 * sTask.sItem.fDdMqtyExecFreq;
                        break;
                    case "222803ATB":
                        num = 300.0 * sTask.sItem.fDdMqtyExecFreq;
                        break;
                    case "222805ATB":
                        num = 75.0 * sTask.sItem.fDdMqtyExecFreq;
                        break;
                    default:
                        num = 0.0;
                        break;
                }
                // An adjustment is made only when all five diagnoses are missing and the clause
                // class is '2'; with any other class nothing is recorded for that item.
                if (c != 'Y' && c2 != 'Y' && c5 != 'Y' && c3 != 'Y' && c4 != 'Y' && c6 == '2')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strPrec, "B", "X");
                }
                else if (c == 'Y')
                {
                    if (num > 6000.0)
                    {
                        tr_expert_jrnae_msg(sTask, strNum, "X", '1');
                    }
                }
                else if (c2 == 'Y')
                {
                    if (num > 1200.0)
                    {
                        tr_expert_jrnae_msg(sTask, strNum3, "X", '1');
                    }
                }
                else if (c4 == 'Y')
                {
                    if (num > 600.0)
                    {
                        tr_expert_jrnae_msg(sTask, strNum2, "X", '1');
                    }
                }
                else if (c3 == 'Y' && num > 300.0)
                {
                    tr_expert_jrnae_msg(sTask, strNum4, "X", '1');
                }
                num2++;
                if (num2 >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[num2];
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
            char c = 'N';
            char c2 = 'N';
            char c3 = 'N';
            int i = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string text = "".PadRight(10);
            string text2 = "".PadRight(5);
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text2, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, text, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref text2, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref text, sTask.cRuleNo, 10);
                    c = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    c2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    c3 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                }
                if (c2 != 'Y')
                {
                    // A claim without the inpatient diagnosis but with it under the "B" search
                    // gets the "02" code when the clause class is '2' or for that one rule; every
                    // other case gets the first code.
                    if (c3 == 'Y' && (c == '2' || TrFuncs.StrNCmp(sTask.cRuleNo, "3131250001", 10) == 0))
                    {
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
            char c = 'N';
            char c2 = 'N';
            int num = 0;
            int num2 = 0;
            S_TASK sTask = sPrmTaskArr[0];
            string text = "".PadRight(5);
            string text2 = "".PadRight(10);
            num2 = (num = 0);
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[num2];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            num2 = (num = 0);
            sTask = sPrmTaskArr[0];
            _ = sPrmTaskArr[num2];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, text2, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref text2, sTask.cRuleNo, 10);
                    c = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");
                    c2 = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTask.cRuleNo.Trim(), 1, 2), "B", "X", '1');
                }
                // Adjusted only when the diagnosis is missing under the "I" search but found under
                // the "B" search.
                if (c != 'Y' && c2 == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                num++;
                if (num >= sPrmTaskArr.Length)
                {
                    break;
                }
                sTask = sPrmTaskArr[num];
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
            char c = 'N';
            int i = 0;
            double num2 = 0.0;
            S_TASK sTask = sPrmTaskArr[0];
            string value = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strNum = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02";
            _ = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03";
            string strNum2 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string strNum3 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001";
            string text = "".PadRight(5);
            string text2 = string.Empty;
            string text3 = string.Empty;
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0;
            sTask = sPrmTaskArr[0];
            for (int num = 0; num < nSujinCnt; num++)
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[num].cSpecSeqNo, 5) == 0)
                {
                    TrFuncs.StrNCpy(ref text2, s_Mynae[num].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref text3, s_Mynae[num].cPatJuminNo, 13);
                    break;
                }
            }
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, text, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref text, sTask.sItem.cSpecSeqNo, 5);
                    c = tr_expert_sang_exists_check(sTask, strNum2, "I", "X");
                    num2 = tr_expert_sunhaeng_exists(sTask, strNum3, "X", "Y");
                    tr_Expert_gc_get_age_7(text2, text3, 2);
                }
                if (c != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, value, "B", "X");
                }
                // A daily dose above 30.0 is adjusted only when no earlier treatment was found;
                // with a prior treatment any dose passes.
                if (num2 == 0.0 && sTask.sItem.fDdMqtyExecFreq > 30.0)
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
    }
}
