/*
 * Runs a series of rule checks on the clsBizCheckSpecial partial class, each walking an array of
 * S_TASK lines and flagging those that break its rule. Each check sorts the array first when
 * cIsSort is 'Y', then walks it from index 0 in a do-while loop. The loop stops at the end of the
 * array or at the first line whose ten-character rule number no longer matches the strRuleNum
 * field, so the first line is always handled whatever its rule number. Per-spec values such as
 * diagnosis lookups (tr_expert_sang_exists_check), earlier-treatment quantities
 * (tr_expert_sunhaeng_exists) and running totals are fetched or reset only when the five-character
 * cSpecSeqNo changes, so a spec's lines must sit next to each other for its totals to cover it.
 * Each line then goes down a fixed order of tests that call tr_expert_jrnae_jojung_insert or
 * tr_expert_jrnae_msg with a code built from the rule number's six-character MidX prefix plus a
 * suffix.
 */
using System;
using Torvero.BizCheckSpecial;
using System.Windows.Forms;
using System.Collections;

namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// clsBizCheckSpecial_가정의학과에 대한 요약 설명입니다.
    /// </summary>
    /// 
    public partial class clsBizCheckSpecial
    {
        //01.의료법[소아개인지도]
        private int tr_expert_check_1401370001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Flags lines by daily quantity and falls back to a diagnosis check. Index 0 is read
            // before any length test, so the array needs at least one element or the read throws
            // IndexOutOfRangeException.
            S_TASK sBifArr;
            int i, k;
            string strOldSpecSeqNo, strTmpCode;
            char cRtn = 'N';
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            // Both trackers start as runs of spaces, so the first real line normally differs from
            // them and triggers a diagnosis lookup.
            strOldSpecSeqNo = "".PadRight(5);
            strTmpCode = "".PadRight(10);
            #endregion
            #region Sort
            // The sort reorders the array, so the first element is read again after it.
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion

            do
            {
                // The diagnosis result cRtn is fetched again when either the five-character spec
                // number or the ten-character rule number changes. Following lines with the same
                // pair reuse it.
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sBifArr.cRuleNo, strTmpCode, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strTmpCode, sBifArr.cRuleNo, 10);
                    // The lookup code is the rule number's six-character MidX prefix followed by
                    // "0001", and only the result 'Y' counts as found by the tests below.
                    cRtn = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "I", "X");
                }
                
                // A daily quantity above 2 is recorded unless the rule number is one of the two
                // listed. Example: 2.5 under any other rule is recorded, while exactly 2 drops to
                // the else branch.
                if(sBifArr.sItem.fDdMqtyExecFreq > 2 
                    && TrFuncs.StrNCmp(sBifArr.cRuleNo, "1401370001", 10) != 0
                    && TrFuncs.StrNCmp(sBifArr.cRuleNo, "1400730001", 10) != 0)
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    // A line not recorded above only gets a message when the spec has no matching
                    // diagnosis. A line with the diagnosis gets neither call.
                    if (cRtn != 'Y')
                        tr_expert_jrnae_msg(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }
                
                k++;
                #region Check End Condition
                // The length is tested before the next element is read, so the last element ends
                // the loop without going out of range, and the while clause stops at the first
                // line of another rule.
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

       
        //05.의료법[비급여]
        private int tr_expert_check_1401380001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Checks each line against two diagnosis codes and its daily quantity. The spec-level
            // lookups run once per spec, and a separate lookup runs once per prescription number.
            S_TASK sBifArr;
            int i, k;
            string strOldSpecSeqNo, strOldMpresGrantNo, strTmpCode;
            char cRtn1 = 'N', cRtn2 = 'N';
            long lCnt = 0, lCheckCnt = 0;

            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion
            strOldSpecSeqNo = "".PadRight(5);
            // This tracker is padded to 13 but is only compared and copied on eight characters, so
            // prescriptions that share their first eight characters count as one.
            strOldMpresGrantNo = "".PadRight(13);
            
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion


            do
            {
                // Both diagnosis lookups and the tr_Expert_ge_inoutday and tr_Expert_ge_clause_cls
                // calls run only on the first line of each spec. cRtn1 and cRtn2 then hold for all
                // the spec's lines.
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                    cRtn1 = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    cRtn2 = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0002", "I", "X");
                    tr_Expert_ge_inoutday(sBifArr.sItem.cSpecSeqNo);
                    tr_Expert_ge_clause_cls(sBifArr.sItem.cSpecSeqNo);

                }



                // tr_expert_sunhaeng_exists, called with "T" as its last argument, runs once per
                // change in the first eight characters of the prescription number and not once per
                // line.
                if (TrFuncs.StrNCmp(sBifArr.sItem.cMprscGrantNo, strOldMpresGrantNo, 8) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldMpresGrantNo, sBifArr.sItem.cMprscGrantNo, 8);
                    tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "X", "T");
                }

                
                lCnt += sBifArr.sItem.lMdcnExecFreq;

                // The first matching test wins. No diagnosis under either code records PREC_01.
                // Otherwise a daily quantity above 4 records "03", and a quantity strictly between
                // 1 and 4, or exactly 4 without the second diagnosis, records "02". Example:
                // quantity 4 with only the first diagnosis gives "02", with the second diagnosis
                // it gives nothing, and quantity 1 gives nothing.
                if (cRtn1 != 'Y' && cRtn2 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sBifArr.sItem.fDdMqtyExecFreq > 4)
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if ((sBifArr.sItem.fDdMqtyExecFreq > 1 && sBifArr.sItem.fDdMqtyExecFreq < 4)
                        || (cRtn2 != 'Y' && sBifArr.sItem.fDdMqtyExecFreq == 4))
                {

                    lCheckCnt += sBifArr.sItem.lMdcnExecFreq;
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02", "B", "X");
                }


                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        
        //06.의료법[투약비]
        private int tr_expert_check_1401390001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Adds up daily quantity times run count over a spec and records lines once the total
            // passes 1. It also sends a message for every line.
            S_TASK sBifArr;
            int i, k;
            string strOldSpecSeqNo, strTmpCode;
            char cRtn = 'N';
            double dbCount = 0;
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            strOldSpecSeqNo = "".PadRight(5);
            #endregion
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion

            do
            {
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                    // The diagnosis result and the running total are both renewed on a spec's
                    // first line, so neither carries over into the next spec.
                    cRtn = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6)+"0001", "I", "X");
                    dbCount = 0;
                }

                // dbCount grows over the lines of one spec and starts again for the next.
                // After it passes 1, every following line of the spec is cut under code "02".
                // Example: 0.5 × 2 = 1 is not cut, but the next line with any quantity is.
                dbCount = dbCount + (sBifArr.sItem.fDdMqtyExecFreq * sBifArr.sItem.lMdcnExecFreq);
                switch (sBifArr.sItem.cMainCompnCd.Trim())
                {
                    case "450301BIJ":
                    case "450302BIJ":
                        break;
                    default:
                        break;

                }

                
                 if(dbCount > 1) {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else {
                    // While the total is still at most 1, a line is recorded under PREC_01 only
                    // when the spec lacks the diagnosis.
                    if (cRtn != 'Y')
                        tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                } 
                // The message call sits outside the if/else, so every line also gets a PREC_01
                // message, including a line already recorded above.
                tr_expert_jrnae_msg(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');


                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;
        }

        //07.의료법[투여ㆍ처치 14]
        private int tr_expert_check_1401400001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Sends a message for every line of a spec that shows an earlier-treatment quantity.
            S_TASK sBifArr;

            double dbRetFeeQty = 0;

            int i, k;
            string strOldSpecSeqNo, strTmpCode;
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            strOldSpecSeqNo = "".PadRight(5);
            strTmpCode = "".PadRight(10);
            #endregion
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion

            do
            {
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0
                    || TrFuncs.StrNCmp(sBifArr.cRuleNo, strTmpCode, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref strTmpCode, sBifArr.cRuleNo, 10);

                    // The earlier-treatment quantity is fetched once per spec and rule pair and is
                    // kept for that pair's lines.
                    dbRetFeeQty = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                // Any positive quantity gives each line of that spec a PREC_01 message. A quantity
                // of 0 or less gives none.
                if (dbRetFeeQty > 0)
                {
                    tr_expert_jrnae_msg(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }
                
                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //08.의료법[의료관리료]부분
        private int tr_expert_check_1401410001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Looks up three diagnosis codes per spec and tests a run count that keeps adding up
            // across the spec's lines.
            S_TASK sBifArr;
            string strOldSpecSeqNo;
            char cRtn1, cRtn2, cRtn3;
            int i, k;
            long lExecFreq = 0;
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            strOldSpecSeqNo = "".PadRight(5);
            cRtn1 = cRtn2 = cRtn3 = 'N';
            #endregion
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion
            do
            {
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                    cRtn1 = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    cRtn2 = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0002", "I", "X");
                    cRtn3 = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0003", "I", "X");
                    // The run count restarts on each new spec, so totals never mix specs.
                    lExecFreq = 0;
                }

                // The run count adds up over the lines of one spec. The tests run in a fixed
                // order: the second diagnosis with more than 10 runs, then the third diagnosis
                // alone with more than 3 runs, then the first diagnosis with a daily quantity over
                // 19, then no diagnosis at all.
                lExecFreq += sBifArr.sItem.lMdcnExecFreq;

                // Example: with the second diagnosis, lines of 6 and 5 runs give totals of 6 and
                // then 11, so only the second line is recorded under "02". The first line goes on
                // to the later tests.
                if (cRtn2 == 'Y'
                    && lExecFreq > 10)
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cRtn3 == 'Y'
                            && lExecFreq > 3
                            && cRtn2 != 'Y')
                {
                    tr_expert_jrnae_msg(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }
                else if (cRtn1 == 'Y'
                            && sBifArr.sItem.fDdMqtyExecFreq > 19)
                {
                    // The quantity above 19 is checked on each line and not summed. A single line
                    // of 20 records "03", while two lines of 10 do not.
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (cRtn1 != 'Y'
                        && cRtn2 != 'Y'
                        && cRtn3 != 'Y')
                {
                    // This branch is reached only when none of the three diagnosis codes matched.
                    // A spec that has some diagnosis and passes every test above gets no record.
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
               
                

                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //09.의료법[병실]
        private int tr_expert_check_1401420001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Records lines by earlier treatment, then by a dose product and a running run count
            // for specs without the diagnosis.
            S_TASK sBifArr;
            string strOldSpecSeqNo;
            int i, k;
            long lExecFreq = 0;
            double zero = 0;
            double zero1 = 0;
            char cRtn = 'N';
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            strOldSpecSeqNo = "".PadRight(5);
            #endregion
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion

            do
            {
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                    cRtn = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    // zero1 holds the spec's earlier-treatment quantity, fetched once with the
                    // same "0001" code as the diagnosis lookup.
                    zero1 = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                    lExecFreq = 0;
                }

                lExecFreq += sBifArr.sItem.lMdcnExecFreq;
                // zero is chosen by the sixth character of the main component code. An unmatched
                // character gives 0.
                switch (TrFuncs.MidX(sBifArr.sItem.cMainCompnCd, 6, 1))
                {
                    case "1":
                        zero = 40;
                        break;
                    case "2":
                        zero = 10;
                        break;
                    case "4":
                        zero = 5;
                        break;
                    case "5":
                        zero = 15;
                        break;
                    case "6":
                        zero = 30;
                        break;
                    default:
                        zero = 0;
                        break;
                }
                

                // A positive earlier quantity records every line under "02", whether or not the
                // diagnosis is present. Otherwise only specs without the diagnosis are tested:
                // daily quantity times zero above 40 records PREC_01. Example: sixth character "2"
                // gives 10, and quantity 5 gives 50, which is recorded, while quantity 4 gives
                // exactly 40, which is not.
                if (zero1 > 0)
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cRtn != 'Y')
                {
                    // When the character is unmatched the product is 0, so such a line can only
                    // reach the run-count message.
                    if (sBifArr.sItem.fDdMqtyExecFreq * zero > 40)
                    {
                        tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else if (lExecFreq > 3)
                    {
                        // The running total counts the spec's lines so far. A spec's fourth
                        // single-run line is the first one to get the message.
                        tr_expert_jrnae_msg(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                    }
                }


                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //10.의료법[수술료] 
        private int tr_expert_check_1401430001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Records lines by an earlier-treatment quantity, the result of a special fetch, and
            // the daily quantity.
            S_TASK sBifArr;
            string strOldSpecSeqNo;
            int i, j, k;
            double zero = 0;
            char cRtn = 'N';
            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            strOldSpecSeqNo = "".PadRight(5);
            #endregion
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion

            do
            {
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                    tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    // zero (the earlier-treatment quantity) and cRtn (the result of
                    // tr_expert_special_fetch with the fixed arguments shown) are both fetched
                    // once per spec and drive the tests below.
                    zero = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                    cRtn = tr_expert_special_fetch(sBifArr, "MT002", "V001|V003", false);
                }

                // A line is recorded under PREC_01 only when zero is exactly 0 and cRtn is not
                // 'Y'. Otherwise a daily quantity above 1, such as 1.5, records "02", and a
                // quantity of 1 or less records nothing.
                if (zero == 0 && cRtn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (sBifArr.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02", "B", "X");
                }



                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //11.의료법[마취료] 
        private int tr_expert_check_1401440001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Gives every line of the current rule a message under code "02". The spec tracker is
            // updated but no test here reads it.
            S_TASK sBifArr;
            string strOldSpecSeqNo;
            int i, k;
            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            strOldSpecSeqNo = "".PadRight(5);
            #endregion
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion

            do
            {
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                   
                }

                tr_expert_jrnae_msg(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02", "X", '1');


                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        //12.의료법[의료안전관리료_일반]
        private int tr_expert_check_1401450001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Records lines by two diagnosis codes and the patient age, which is fetched once per
            // spec.
            S_TASK sBifArr;
            string strOldSpecSeqNo;
            int i, k;
            char cRtn1 = 'N', cRtn2 = 'N';
            int nDiag_Age = 0;
            
            #endregion
            strOldSpecSeqNo = "".PadRight(5);
            
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion

            do
            {
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                    cRtn1 = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    // The second lookup passes "B" where the first passes "I". The age comes from
                    // tr_Expert_gc_get_age, and all three values are taken on the spec's first
                    // line.
                    cRtn2 = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0002", "B", "X");
                    nDiag_Age = tr_Expert_gc_get_age(sBifArr);

                }


                // With no first diagnosis, PREC_01 is recorded. With the first diagnosis, the
                // second diagnosis gives a message. With only the first diagnosis, an age below 3
                // (for example 2) records "02", and an age of 3 or more records nothing.
                if (cRtn1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cRtn2 == 'Y')
                {
                    tr_expert_jrnae_msg(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
                }
                else if (nDiag_Age < 3)
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02", "B", "X");
                }

                

                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);

            return 0;

        }

        //13.의료법[의료안전관리료_영아]
        private int tr_expert_check_1401460001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Works at two levels. Per spec it fetches diagnosis, inpatient days, age, start date
            // and four earlier-treatment quantities. Per prescription it fetches the quantities
            // again and sums run counts. Each line then goes through a date-bound order of tests.
            S_TASK sBifArr;

            double zero = 0, zero1 = 0, zero2 = 0, zero3 = 0, zero4 = 0;
            int d = 0, nIpwon_Day = 0;
            char cRtn = 'N';

            string strOldSpecSeqNo, strTmpCode;
            // sOldPresGrantNo tracks the 13-character prescription number, so the per-prescription
            // block below runs again on each new prescription inside a spec.
            string sOldPresGrantNo = string.Empty;
            string szFromDate = string.Empty;
            string szFromTime = "".PadRight(1);
            int i, k;
            int nDiag_Age = 0;
            Boolean IsBabyUnder1 = false;
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            strOldSpecSeqNo = "".PadRight(5);
            #endregion
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion

            do
            {
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                    cRtn = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "B", "X");
                    nIpwon_Day = tr_Expert_ge_inoutday(sBifArr.sItem.cSpecSeqNo);
                    // zero, zero1, zero2 and zero3 take the earlier-treatment quantities for the
                    // four consecutive lookup codes "0001" to "0004".
                    zero = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                    zero1 = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0002", "X", "Y");
                    zero2 = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0003", "X", "Y");
                    zero3 = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0004", "X", "Y");
                    // Once the spec shows a prior treatment under the third code, IsBabyUnder1
                    // stays true for the rest of this spec. Later prescriptions then keep the
                    // current zero2 and do not fetch it again.
                    IsBabyUnder1 = false;
                    if (zero2 > 0)
                        IsBabyUnder1 = true;
                    // Only the first three fall back to tr_expert_precb_fetch when they are 0. The
                    // fallback passes the current index and the eight-character prescription
                    // prefix. zero3 has no fallback at this level.
                    if (zero == 0)
                    {
                        zero = tr_expert_precb_fetch(sPrmTaskArr, k, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "X", "Y", TrFuncs.MidX(sBifArr.sItem.cMprscGrantNo,1,8));
                    }

                    if (zero1 == 0)
                    {
                        zero1 = tr_expert_precb_fetch(sPrmTaskArr, k, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0002", "X", "Y",TrFuncs.MidX(sBifArr.sItem.cMprscGrantNo,1,8));
                    }

                    if (zero2 == 0)
                    {
                        zero2 = tr_expert_precb_fetch(sPrmTaskArr, k, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0003", "X", "Y", TrFuncs.MidX(sBifArr.sItem.cMprscGrantNo,1,8));
                    }

                    nDiag_Age = tr_Expert_gc_get_age(sBifArr);
                    // szFromDate is compared below on eight characters against fixed cutoff
                    // literals, so the test results depend on its format.
                    szFromDate = tr_Expert_ge_get_from_end_date(sBifArr.sItem);

                }

                // On each new prescription, zero4 restarts and zero, zero1 and zero3 are read
                // again: from tr_expert_sunhaeng_exists when cPrscAdmType is "1", and from
                // tr_expert_precb_fetch otherwise. These values replace the per-spec values on the
                // same line, so the tests below see the prescription's figures.
                if (TrFuncs.StrNCmp(sBifArr.sItem.cMprscGrantNo, sOldPresGrantNo, 13) != 0)
                {
                    TrFuncs.StrNCpy(ref sOldPresGrantNo, sBifArr.sItem.cMprscGrantNo, 13);
                    zero4 = 0;
                    if (sBifArr.sItem.cPrscAdmType == "1")
                    {
                        zero = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                        zero1 = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0002", "X", "Y");
                        zero3 = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0004", "X", "Y");

                    }
                    else
                    {
                        zero = tr_expert_precb_fetch(sPrmTaskArr, k, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "X", "Y", TrFuncs.MidX(sBifArr.sItem.cMprscGrantNo, 1, 8));
                        zero1 = tr_expert_precb_fetch(sPrmTaskArr, k, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0002", "X", "Y", TrFuncs.MidX(sBifArr.sItem.cMprscGrantNo, 1, 8));
                        zero3 = tr_expert_precb_fetch(sPrmTaskArr, k, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0004", "X", "Y", TrFuncs.MidX(sBifArr.sItem.cMprscGrantNo, 1, 8));
                    }

                    if (!IsBabyUnder1)
                    {
                        zero2 = tr_expert_precb_fetch(sPrmTaskArr, k, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0003", "X", "Y", TrFuncs.MidX(sBifArr.sItem.cMprscGrantNo, 1, 8));
                    }

                }

                // d is 0 when the component code matches no case, so an unlisted line never trips
                // the dose tests.
                switch (sBifArr.sItem.cMainCompnCd)
                {
                    case "498100ATB":
                    case "431901ATB":
                        d = 15;
                        break;
                    case "431902ATB":
                    case "525500ATB":
                    case "525600ATB":
                        d = 30;
                        break;
                    default:
                        d = 0;
                        break;
                }

                // zero4 sums run counts over the lines of the current prescription, not over the
                // whole spec.
                zero4 += sBifArr.sItem.lMdcnExecFreq;

                // The first matching test wins, and most tests apply only when szFromDate sorts
                // before the first cutoff literal. Here, no earlier quantity under any of the four
                // codes records "02", and an age below 8 records "03".
                if (zero == 0 && zero1 == 0 && zero2 == 0 && zero3 == 0 && TrFuncs.StrNCmp(szFromDate, "20110701", 8) < 0)
                {

                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02", "B", "X");

                }
                else if (nDiag_Age < 8 && TrFuncs.StrNCmp(szFromDate, "20110701", 8) < 0)
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (d * sBifArr.sItem.fDdMqtyExecFreq > 15 && TrFuncs.StrNCmp(szFromDate, "20130101", 8) < 0)
                {
                    // With dose factor d, the product of d and the daily quantity must exceed 15
                    // before the second cutoff and 30 from that cutoff on. Example: d of 30 and
                    // quantity 0.75 give 22.5, which is recorded under "04" only before that
                    // cutoff. d of 15 and quantity 1 give exactly 15, which is never recorded.
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "04", "B", "X");
                }
                else if (d * sBifArr.sItem.fDdMqtyExecFreq > 30 && TrFuncs.StrNCmp(szFromDate, "20130101", 8) >= 0)
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "04", "B", "X");
                }
                else if (sBifArr.sItem.cPrscAdmType == "1" && zero4 > 0 && nIpwon_Day < zero4 + zero3 && zero3 > 0 && TrFuncs.StrNCmp(szFromDate, "20110701", 8) < 0)
                {
                    // For cPrscAdmType "1", "06" is recorded when the prescription's runs plus
                    // zero3 exceed the inpatient days. Example: 7 runs plus 4 against 10 days
                    // gives 11, which is above 10.
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "06", "B", "X");
                }
                else if (sBifArr.sItem.cPrscAdmType == "2" && zero3 > 0 && TrFuncs.StrNCmp(szFromDate, "20110701", 8) < 0)
                {
                    // For cPrscAdmType "2", any positive zero3 records "06" before the first
                    // cutoff, without the day comparison.
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "06", "B", "X");
                }
                else if ((zero + zero1 + zero2 == 0 || zero + zero1 + zero2 > 1) && TrFuncs.StrNCmp(szFromDate, "20110701", 8) < 0)
                {
                    // The sum of the first three quantities must lie above 0 and at most 1 to
                    // pass. Example: 0.5 + 0.5 = 1 passes, while 1 + 1 = 2 records "05".
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "05", "B", "X");
                    
                }
                else if (cRtn != 'Y')
                {
                    // A line that passes every earlier test is still recorded under PREC_01 when
                    // the spec lacks the diagnosis.
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }

               


                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        private int tr_expert_check_1401480001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            // Records lines without the first diagnosis, choosing the code by the second
            // diagnosis. The first line of a spec whose division code already appeared in an
            // earlier spec is skipped.
            S_TASK sBifArr;
            string strOldSpecSeqNo;
            int k;
            char cRtn1 = 'N', cRtn2 = 'N';
            bool bCheck = true;
            string strPrec01, strPrec02, strSang01, strSang02;
            // arrDivCd collects each spec's cDivCd for the whole call and is never cleared, so it
            // grows by one entry per spec, repeated codes included.
            System.Collections.ArrayList arrDivCd = new System.Collections.ArrayList();
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            strOldSpecSeqNo = "".PadRight(5);
            // The four codes are built once from the element at index 0 and reused for every line,
            // instead of being derived from each line's rule number.
            strPrec01 = TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            strPrec02 = TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02";
            strSang01 = TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001";
            strSang02 = TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0002";
            #endregion
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion

            do
            {
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);

                    // bCheck turns false when the new spec's division code equals one already
                    // stored, which always comes from an earlier spec because the current code is
                    // added after the scan.
                    foreach (string sDivCd in arrDivCd)
                    {
                        if (sDivCd == sBifArr.sItem.cDivCd)
                            bCheck = false;
                    }
                    arrDivCd.Add(sBifArr.sItem.cDivCd);

                    cRtn1 = tr_expert_sang_exists_check(sBifArr, strSang01, "I", "X");
                    cRtn2 = tr_expert_sang_exists_check(sBifArr, strSang02, "B", "X");
                }

                // A line is recorded only when the first diagnosis is missing and bCheck holds.
                // The second diagnosis then selects "02" over PREC_01.
                if (cRtn1 != 'Y' && bCheck)
                {
                    if (cRtn2 == 'Y')
                        tr_expert_jrnae_jojung_insert(sBifArr, strPrec02, "B", "X");
                    else
                        tr_expert_jrnae_jojung_insert(sBifArr, strPrec01, "B", "X");
                }

                // bCheck is reset after every line, so a repeated division code skips only the
                // first line of its spec, and later lines of that spec are tested normally.
                bCheck = true;

                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }

        /// <summary>
        /// The run count lExecFreq adds up over the lines of one spec. When earlier treatments
        /// exist, this runs count is checked against the inpatient day count before any diagnosis
        /// test.
        /// </summary>
        private int tr_expert_check_1401490001(S_TASK[] sPrmTaskArr)
        {
            #region Define
            S_TASK sBifArr;
            string strOldSpecSeqNo;
            int k;
            char cRtn1 = 'N', cRtn2 = 'N';
            double dbRetFreq = 0;
            double dbUnit = 0;
            int nIpwon_Day = 0;
            long lExecFreq = 0;
            long lSusulCnt = 0;
            string szFromDate, szEndDate;
            #endregion

            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            strOldSpecSeqNo = "".PadRight(5);
            szFromDate = szEndDate = string.Empty;
            #endregion
            #region Sort
            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            #endregion
            #region Init
            k = 0;
            sBifArr = sPrmTaskArr[k];
            #endregion

            do
            {
                if (TrFuncs.StrNCmp(sBifArr.sItem.cSpecSeqNo, strOldSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strOldSpecSeqNo, sBifArr.sItem.cSpecSeqNo, 5);
                    // Both diagnosis codes use "I", and the earlier-treatment quantity shares the
                    // "0001" code with the first of them. All three are fetched once per spec.
                    cRtn1 = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "I", "X");
                    cRtn2 = tr_expert_sang_exists_check(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0002", "I", "X");
                    dbRetFreq = tr_expert_sunhaeng_exists(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "0001", "X", "Y");
                    // The dates come back through ref parameters. Only szFromDate is read by the
                    // tests below.
                    tr_Expert_ge_get_from_end_date(sBifArr.sItem, ref szFromDate, ref szEndDate);
                    // The inpatient days and the tr_expert_susul_exists count are looked up with
                    // the five characters just copied into strOldSpecSeqNo.
                    nIpwon_Day = tr_Expert_ge_inoutday(strOldSpecSeqNo);
                    lSusulCnt = tr_expert_susul_exists(strOldSpecSeqNo, string.Empty);
                    lExecFreq = 0;
                }

                lExecFreq += sBifArr.sItem.lMdcnExecFreq;

                // Example: an earlier quantity of 5 plus a running total of 16 against 20 days
                // gives 21, which records PREC_01. With no earlier quantity this test never fires,
                // however large the run total grows.
                if (dbRetFreq + lExecFreq > nIpwon_Day && dbRetFreq > 0)
                {
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cRtn1 != 'Y' && cRtn2 != 'Y')
                {
                    // With neither diagnosis the line is recorded under "02". With the first
                    // diagnosis, no test after the first one applies.
                    tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cRtn1 != 'Y')
                {
                    // An unlisted code gets dbUnit 0, so it passes the dose test.
                    switch (sBifArr.sItem.cMainCompnCd.Trim())
                    {
                        case "359001ATR":
                            dbUnit = 40;
                            break;
                        case "359002ATR":
                            dbUnit = 10;
                            break;
                        case "359003ATR":
                            dbUnit = 20;
                            break;
                        case "359007ATR":
                            dbUnit = 80;
                            break;
                        case "359008ATR":
                            dbUnit = 60;
                            break;
                        default:
                            dbUnit = 0;
                            break;
                    }

                    // From here on, the spec has the second diagnosis but not the first. The run
                    // total's limit is 15, with a message before the cutoff literal, and 30, with
                    // a "04" record from the cutoff on.
                    if (lExecFreq > 15 && TrFuncs.StrNCmp(szFromDate, "20090323", 8) < 0)
                    {
                        tr_expert_jrnae_msg(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "02", "X", '1');
                    }
                    else if (lExecFreq > 30 && TrFuncs.StrNCmp(szFromDate, "20090323", 8) >= 0)
                    {
                        tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "04", "B", "X");
                    }
                    else if (sBifArr.sItem.fDdMqtyExecFreq * dbUnit > 40)
                    {
                        // Example: 359001ATR gives 40, and quantity 1.5 gives 60, recorded under
                        // "03". 359007ATR at 0.5 gives exactly 40 and passes.
                        tr_expert_jrnae_jojung_insert(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                    else if (lSusulCnt > 0)
                    {
                        // A line that passes every dose test still gets a "03" message when
                        // tr_expert_susul_exists returned a positive count for the spec.
                        tr_expert_jrnae_msg(sBifArr, TrFuncs.MidX(sBifArr.cRuleNo, 1, 6) + "03", "X", '1');
                    }
                }

                k++;
                #region Check End Condition
                if (k >= sPrmTaskArr.Length)
                    break;

                sBifArr = sPrmTaskArr[k];
                #endregion

            } while (TrFuncs.StrNCmp(sBifArr.cRuleNo, this.strRuleNum, 10) == 0);
            return 0;
        }
    }
}
