/*
 * Implements fourteen rule checks that scan a task array for one rule number. Each check records
 * reductions through tr_expert_jrnae_jojung_insert or tr_expert_jrnae_apit_rtn, or messages
 * through tr_expert_jrnae_msg, item by item. All but 0926230001 first pass the array to
 * tr_expert_process_sort when cIsSort is 'Y'. They then walk it from index 0, redoing their
 * lookups only when the cSpecSeqNo key (and for some the rule number or div code) differs from the
 * previous item's, and keep the results in locals for the rest of that group. Most loops stop at
 * the array end or at the first item whose cRuleNo differs from strRuleNum. Every method returns
 * 0.
 */
using System;
using System.Collections.Generic;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// For each item of the current rule, records the CONST_STR_PREC_01 reduction when the
        /// first prior-treatment lookup finds nothing. It records reduction 02 when that lookup
        /// finds something and the fixed 0926130021 lookup does too. Index 0 is read without a
        /// length check, so the array must not be empty, and the first item is handled before any
        /// comparison with strRuleNum.
        /// </summary>
        private int tr_expert_check_0926130001(S_TASK[] sPrmTaskArr)
        {
            //대상1, 대상2(200709)   
            string mFrDt = string.Empty, mToDt = string.Empty;
            S_TASK mTASK;
            int i;
            double mSUNHAENG1_CNT = 0, mSUNHAENG2_CNT = 0;
            // Both keys start as blanks of their compare widths, 5 and 9, so a first item with a
            // real key differs and fills the caches. The group key here is cSpecSeqNo plus cDivCd,
            // not the rule number.
            string CONST_CC = "".PadRight(5), CONST_DD = "".PadRight(9);

            if (this.cIsSort == 'Y')
            {
                // The cached lookups below refresh whenever the key differs from the previous
                // item's, so items sharing a key must sit together to be looked up once; with
                // cIsSort other than 'Y' the incoming order is used as is.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            for (i = 0; ;)
            {
                mTASK = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0 || TrFuncs.StrNCmp(mTASK.sItem.cDivCd, CONST_DD, 9) != 0)
                //specseq와 divcd 기준으로 상코 실행여부 판정
                {
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref CONST_DD, mTASK.sItem.cDivCd, 9);
                    // The first lookup's rule is "09261300" followed by the two-character piece
                    // TrFuncs.RMidX takes from the trimmed div code; if that piece is "05", rule
                    // 0926130005 is looked up. Both counts then serve every following item with
                    // the same key.
                    mSUNHAENG1_CNT = tr_expert_sunhaeng_exists(mTASK, string.Concat("09261300", TrFuncs.RMidX(CONST_DD.Trim(), 1, 2)), "X", "Y");
                    mSUNHAENG2_CNT = tr_expert_sunhaeng_exists(mTASK, "0926130021", "X", "Y");

                }

                // The second count matters only when the first is non-zero, and with both zero
                // nothing is recorded. The code is the six characters MidX takes from cRuleNo plus
                // a suffix; if those are its first six, rule 0926130001 with suffix "02" gives
                // 09261302.
                if (mSUNHAENG1_CNT == 0)
                    tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                else if (mSUNHAENG2_CNT > 0)
                    tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + "02", "B", "X");

                // The loop ends at the array end or at the first item whose first ten cRuleNo
                // characters differ from strRuleNum, so items of this rule placed after another
                // rule are not visited.
                if (++i >= sPrmTaskArr.Length)
                    break;

                mTASK = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Sends message CONST_STR_PREC_01 of type '2' for each item whose group has the sang
        /// record looked up under the rule prefix plus "0001". Items of rule 0926140002 also need
        /// the clause of their cSpecSeqNo to be '1'.
        /// </summary>
        private int tr_expert_check_0926140001(S_TASK[] sPrmTaskArr)
        {
            //환자=수진자여부 판단(200707) 
            char mSANG_EXISTS = 'N', mGE_CLAUSE_RTN_0 = 'N';

            S_TASK mTASK;
            int i;
            string CONST_CC = "".PadRight(5), CONST_DD = "".PadRight(10);

            i = 0;
            // This read happens before sorting and is overwritten after the sort, so only the
            // post-sort first item is used.
            mTASK = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
            i = 0; mTASK = sPrmTaskArr[i];

            for (; ;)
            {
                // The key is cSpecSeqNo plus the full ten-character rule number, so one cSpecSeqNo
                // under two rule numbers is looked up twice.
                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0 || TrFuncs.StrNCmp(mTASK.cRuleNo, CONST_DD, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref CONST_DD, mTASK.cRuleNo, 10);
                    mSANG_EXISTS = tr_expert_sang_exists_check(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + "0001", "I", "X");
                    mGE_CLAUSE_RTN_0 = tr_Expert_ge_clause_cls(mTASK.sItem.cSpecSeqNo);
                }

                if (mSANG_EXISTS == 'Y')
                {
                    // && binds tighter than ||, so this reads as rule 0926140002 with clause '1',
                    // or any other rule. A 0926140002 item whose clause is not '1' gets no
                    // message.
                    if (TrFuncs.StrNCmp(mTASK.cRuleNo, "0926140002", 10) == 0 && mGE_CLAUSE_RTN_0 == '1'
                        || TrFuncs.StrNCmp(mTASK.cRuleNo, "0926140002", 10) != 0)
                        tr_expert_jrnae_msg(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');
                }

                if (++i >= sPrmTaskArr.Length) break;
                mTASK = sPrmTaskArr[i]; if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0) break;
            }

            return 0;
        }

        /// <summary>
        /// Checks each item's daily dose against thresholds chosen by age band, dosage form and the
        /// rule's two-character code. It records one reduction code when the dose is not exactly
        /// one of the thresholds collected for that cSpecSeqNo group.
        /// </summary>
        private int tr_expert_check_0926150001(S_TASK[] sPrmTaskArr)
        {
            //0.5g이하
            S_TASK mTASK;
            int i, mAge = 0;
            string CONST_SPEC_SEQ_NO = "".PadRight(5),
                CONST_RULE_NO = "".PadRight(9),
                mfromDt = string.Empty, mpat_jumin_no = string.Empty, mCODE = String.Empty;
            double m1 = 0, m2 = 0, m3 = 0, m4 = 0;
            Dictionary<string, string> dicResult = new Dictionary<string, string>();

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            mTASK = sPrmTaskArr[i];

            while (true)
            {
                // Only cSpecSeqNo forms the key here, so mCODE and the dictionary come from the
                // first item of each group even when later items of that group carry other rule
                // numbers.
                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_SPEC_SEQ_NO, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref CONST_SPEC_SEQ_NO, mTASK.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref CONST_RULE_NO, mTASK.sItem.cDivCd, 9);
                    // mCODE is the two-character piece RMidX takes from the trimmed rule number
                    // and selects the case in every switch below. A value other than
                    // CONST_STR_PREC_01, "02" or "03" leaves dicResult empty.
                    mCODE = TrFuncs.RMidX(mTASK.cRuleNo.Trim(), 1, 2);
                    dicResult.Clear();
                    // Diagnosis start date and resident number are taken from this patient; with no
                    // match both stay empty.
                    mfromDt = string.Empty;
                    mpat_jumin_no = string.Empty;
                    // Linear search over the first nSujinCnt entries of s_Mynae; the first entry
                    // with the same five-character cSpecSeqNo wins.
                    for (int n1 = 0; n1 < this.nSujinCnt; n1++)
                    {
                        if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, this.s_Mynae[n1].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref mfromDt, this.s_Mynae[n1].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref mpat_jumin_no, this.s_Mynae[n1].cPatJuminNo, 13);
                            break;
                        }
                    }
                    // Age is computed once per group from the date and number found above and
                    // decides which threshold table applies.
                    mAge = tr_Expert_gc_get_age(mfromDt, mpat_jumin_no);

                    // Four prior-treatment counts, one per dosage form. The switch labels tie m1
                    // to liquid, m2 to dry syrup, m3 to injection and m4 to external solution.
                    m1 = tr_expert_sunhaeng_exists(mTASK, "0926150001", "X", "Y");
                    m2 = tr_expert_sunhaeng_exists(mTASK, "0926150002", "X", "Y");
                    m3 = tr_expert_sunhaeng_exists(mTASK, "0926150003", "X", "Y");
                    m4 = tr_expert_sunhaeng_exists(mTASK, "0926150004", "X", "Y");
                    
                    // Below age 8 the first table applies, and at 8 and over the second. Blocks
                    // run in the order m3, m4, m1, m2, which fixes the order of the dictionary's
                    // keys. Example: age 5, mCODE "02", with m3 and m1 found, gives {"0.11":
                    // "09261514", "0.07": "09261510"}.
                    if (mAge < 8)
                    {
                        if (m3 > 0)
                        {
                            //주사, 1g 이상-소아
                            switch (mCODE)
                            {
                                //0926150003      주사          4미만    27   0.16  0.16 0.1 0.09크기이하        1 
                                case CONST_STR_PREC_01:   
                                    // ContainsKey guards Add, which throws on a repeated key; the
                                    // first form to claim a threshold keeps its code.
                                    if (!dicResult.ContainsKey("0.16")) dicResult.Add("0.16", "09261506");
                                    break;
                                //0926150005      주사          4미만-8    20   0.11  0.11 0.07 0.06크기이하        2                                              
                                case "02":
                                    if (!dicResult.ContainsKey("0.11")) dicResult.Add("0.11", "09261514");
                                    break;
                                //0926150007      주사          8미만      15   0.1  0.1 0.06 0.05크기이하        3               
                                case "03":
                                    if (!dicResult.ContainsKey("0.1")) dicResult.Add("0.1", "09261522");
                                    break;
                            }
                        }
                        if (m4 > 0)
                        {
                            //외용액, 1g 이상-소아
                            switch (mCODE)
                            {
                                //0926150004         외용      4미만    18   0.11  0.11 0.07 0.06크기이하        1
                                case CONST_STR_PREC_01:
                                    if (!dicResult.ContainsKey("0.11")) dicResult.Add("0.11", "09261508");
                                    break;
                                //0926150006         외용      4미만-8    13   0.08  0.08  0.05 0.04크기이하        2
                                case "02":
                                    if (!dicResult.ContainsKey("0.08")) dicResult.Add("0.08", "09261516");
                                    break;
                                //0926150008         외용      8미만      10   0.07  0.07 0.04 0.04크기이하        3
                                case "03":
                                    if (!dicResult.ContainsKey("0.07")) dicResult.Add("0.07", "09261524");
                                    break;
                            }
                        }
                        if (m1 > 0)
                        {
                            //액제, 1g 이상-소아
                            switch (mCODE)
                            {
                                //0926150001      액제          4미만    18   0.1  0.1  0.06   0.05크기이하        1 
                                case CONST_STR_PREC_01:
                                    if (!dicResult.ContainsKey("0.1")) dicResult.Add("0.1", "09261502");
                                    break;
                                //0926150003         액제          4미만-8    13   0.07  0.07 0.05 0.04크기이하        2 
                                case "02":
                                    if (!dicResult.ContainsKey("0.07")) dicResult.Add("0.07", "09261510");
                                    break;
                                //0926150005         액제          8미만      10   0.06  0.06 0.05 0.04크기이하        3 
                                case "03":
                                    if (!dicResult.ContainsKey("0.06")) dicResult.Add("0.06", "09261518");
                                    break;
                            }
                        }
                        if (m2 > 0)
                        {
                            //건조시럽, 1g 이상-소아
                            switch (mCODE)
                            {
                                //0926150002    건조시럽      4미만    13   0.08  0.08 0.05 0.04크기이하        1 
                                case CONST_STR_PREC_01:
                                    if (!dicResult.ContainsKey("0.07")) dicResult.Add("0.07", "09261504");
                                    break;
                                //0926150004      건조시럽      4미만-8  10   0.07  0.07 0.05 0.04크기이하        2                                                
                                case "02":
                                    if (!dicResult.ContainsKey("0.05")) dicResult.Add("0.05", "09261512");
                                    break;
                                //0926150006      건조시럽      8미만      8   0.04  0.04 0.04 0.04크기이하        3                                              
                                case "03":
                                    if (!dicResult.ContainsKey("0.04")) dicResult.Add("0.04", "09261520");
                                    break;
                            }
                        }
                    }
                    else
                    {
                        if (m3 > 0)
                        {
                            //주사, 1g 이상
                            switch (mCODE)
                            {
                                //0926150009      주사          성인      30   0.27  0.27  0.16  0.13 크기이하        1  
                                case CONST_STR_PREC_01:
                                    if (!dicResult.ContainsKey("0.27")) dicResult.Add("0.27", "09261505");
                                    break;
                                //0926150011      주사          성인      25   0.2   0.2  0.13  0.1 크기이하        2  
                                case "02":
                                    if (!dicResult.ContainsKey("0.2")) dicResult.Add("0.2", "09261513");
                                    break;
                                //0926150013    주사          성인      20   0.16  0.16 0.1   0.09크기이하        3  
                                case "03":
                                    if (!dicResult.ContainsKey("0.16")) dicResult.Add("0.16", "09261521");
                                    break;
                            }
                        }
                        if (m4 > 0)
                        {
                            //외용액, 1g 이상
                            switch (mCODE)
                            {
                                //0926150010        외용      성인      22   0.18 0.18  0.12   0.1  크기이하        1  
                                case CONST_STR_PREC_01:
                                    if (!dicResult.ContainsKey("0.18")) dicResult.Add("0.18", "09261507");
                                    break;
                                //0926150012      외용      성인      17   0.13 0.13  0.09  0.07 크기이하        2  
                                case "02":
                                    if (!dicResult.ContainsKey("0.13")) dicResult.Add("0.13", "09261515");
                                    break;
                                //0926150014    외용      성인      13   0.11 0.11  0.07  0.06 크기이하        3  
                                case "03":
                                    if (!dicResult.ContainsKey("0.11")) dicResult.Add("0.11", "09261523");
                                    break;
                            }
                        }
                        if (m1 > 0)
                        {
                            //액제, 1g 이상
                            switch (mCODE)
                            {
                                //0926150007  액제          성인      22   0.16 0.16  0.11   0.09 크기이하        1  
                                case CONST_STR_PREC_01:
                                    if (!dicResult.ContainsKey("0.16")) dicResult.Add("0.16", "09261501");
                                    break;
                                //0926150009        액제      성인      17   0.11  0.11 0.08  0.07 크기이하        2  
                                case "02":
                                    if (!dicResult.ContainsKey("0.11")) dicResult.Add("0.11", "09261509");
                                    break;
                                //0926150011    액제      성인      13   0.1  0.1  0.08  0.06 크기이하        3  
                                case "03":
                                    if (!dicResult.ContainsKey("0.1")) dicResult.Add("0.1", "09261517");
                                    break;
                            }
                        }
                        if (m2 > 0)
                        {
                            //건조시럽, 1g 이상
                            switch (mCODE)
                            {
                                //0926150008     건조시럽  성인     15  0.09 0.09  0.07 0.05 크기이하        1  
                                case CONST_STR_PREC_01:
                                    if (!dicResult.ContainsKey("0.09")) dicResult.Add("0.09", "09261503");
                                    break;
                                //0926150010   건조시럽      성인   12  0.07 0.07  0.05  0.05 크기이하        2  
                                case "02":
                                    if (!dicResult.ContainsKey("0.07")) dicResult.Add("0.07", "09261511");
                                    break;
                                //0926150012    건조시럽    성인    10  0.05 0.05  0.05  0.05 크기이하        3  
                                case "03":
                                    if (!dicResult.ContainsKey("0.05")) dicResult.Add("0.05", "09261519");
                                    break;
                            }
                        }
                    }
                }

                // With none of the four forms found, the item gets message 09261501 in place of a
                // dose check. The counts belong to the group, so every item of that group takes
                // this branch.
                if ((m1 + m2 + m3 + m4) == 0)
                {
                    tr_expert_jrnae_msg(mTASK, "09261501", "X", '2');
                }
                else
                {
                    // Keys are compared as text, and double.ToString() uses the current culture,
                    // so a dose of 0.07 matches key "0.07" only where the decimal separator is a
                    // period. With the example above, dose 0.07 records nothing and dose 0.2
                    // records 09261514. mCODE "04" never records here, and an empty dictionary
                    // makes the loop below do nothing.
                    if (!dicResult.ContainsKey(mTASK.sItem.fDdMqtyExecFreq.ToString()) && mCODE != "04")
                    {
                        // Only the first key gives the reduction code. Dictionary gives its keys in
                        // the order they were added while none is removed, so it is the first form's.
                        foreach (string wKey in dicResult.Keys)
                        {
                            tr_expert_jrnae_jojung_insert(mTASK, dicResult[wKey], "B", "X");
                            break;
                        }
                    }
                }

                if (++i >= sPrmTaskArr.Length) break;
                mTASK = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0) break;
            }

            return 0;

        }

        /// <summary>
        /// Looks only at the first task, with no sort and no loop. When the age computed for that
        /// task's cSpecSeqNo is over 12, it calls tr_expert_jrnae_apit_rtn from index 0 for that
        /// cSpecSeqNo with suffix 01.
        /// </summary>
        private int tr_expert_check_0926230001(S_TASK[] sPrmTaskArr)
        {
			S_TASK mTASK;
            int i;
            string mFrDt = string.Empty, mpat_jumin_no = string.Empty; 
            i = 0; 
            mTASK = sPrmTaskArr[i];
            
            // With no matching s_Mynae entry, both strings stay empty when they reach the age
            // call.
            for (int n1 = 0; n1 < this.nSujinCnt; n1++)
            {
                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, this.s_Mynae[n1].cSpecSeqNo, 5) == 0)
                {
                    TrFuncs.StrNCpy(ref mFrDt, this.s_Mynae[n1].cDiagFrDt, 8);
                    TrFuncs.StrNCpy(ref mpat_jumin_no, this.s_Mynae[n1].cPatJuminNo, 13);
                    break;
                }
            }

            // The test is strictly over 12, so an age of exactly 12 records nothing.
            if (tr_Expert_gc_get_age(mFrDt, mpat_jumin_no) > 12)
            {
                tr_expert_jrnae_apit_rtn(sPrmTaskArr, i, mTASK.sItem.cSpecSeqNo, "ALL", "A", 0, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("01"), "B", "X");
            }

            return 0;
        }

        /// <summary>
        /// Keeps a running total of daily dose times execution count per group. It records
        /// reduction 01 on the item that takes the total over the limit and on every later item of
        /// that group.
        /// </summary>
        private int tr_expert_check_0926240001(S_TASK[] sPrmTaskArr)
        {
            //targrs(1세미만에 투여횟수) 300007(200707)
            S_TASK mTASK;
            int i;
            int targrs = 0;
            double mqty = 0;
            string CONST_CC = "".PadRight(5), CONST_DD = "".PadRight(10);


            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            mTASK = sPrmTaskArr[i];

            for (; ;)
            {
                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0 || TrFuncs.StrNCmp(mTASK.cRuleNo, CONST_DD, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref CONST_DD, mTASK.cRuleNo, 10);
                    mqty = 0;
                    // The limit is 2 when special fetch JT001 with "B" returns 'Y', otherwise 1.
                    // The limit and the total reset together at each new key.
                    targrs = tr_expert_special_fetch(mTASK, 'I', "JT001", "B", true).Equals('Y') ? 2 : 1;
                }

                // Only positive products are added. Example with limit 1 and products 0.5, 0.5,
                // 0.5: the totals are 0.5, 1.0 and 1.5, so only the third item is flagged, since
                // 1.0 is not over 1.
                if (mTASK.sItem.fDdMqtyExecFreq * mTASK.sItem.lMdcnExecFreq > 0)
                    mqty = mqty + mTASK.sItem.fDdMqtyExecFreq * mTASK.sItem.lMdcnExecFreq;

                if (mqty > targrs)
                    tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("01"), "B", "X");

                if (++i >= sPrmTaskArr.Length) break;
                mTASK = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0) break;
            }

            return 0;
        }
        
        /// <summary>
        /// Sends a message for each item of a group that has no prior treatment under strRuleNum in
        /// mode "T". The message suffix depends on the item's own two-character rule code.
        /// </summary>
        private int tr_expert_check_0926270001(S_TASK[] sPrmTaskArr)
        {
            //대상상코취득(200903) 

            S_TASK mTASK;
            int i;
            double mSUNHAENG_CNT = 0;
            string CONST_CC = "".PadRight(5), CONST_DD = "".PadRight(10);

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            mTASK = sPrmTaskArr[i];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0 || TrFuncs.StrNCmp(mTASK.cRuleNo, CONST_DD, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref CONST_DD, mTASK.cRuleNo, 10);
                    // The lookup uses strRuleNum, not the item's cRuleNo, so every group checks
                    // the same rule.
                    mSUNHAENG_CNT = tr_expert_sunhaeng_exists(mTASK, this.strRuleNum, "X", "T");
                }

                if (mSUNHAENG_CNT == 0)
                {
                    // Two-character string comparison: a code from CONST_STR_PREC_01 up to "04"
                    // inclusive sends suffix CONST_STR_PREC_01. Any code outside that range, such
                    // as "05", sends "02".
                    if (TrFuncs.StrNCmp(TrFuncs.RMidX(mTASK.cRuleNo.Trim(), 1, 2), CONST_STR_PREC_01, 2) >= 0 && TrFuncs.StrNCmp(TrFuncs.RMidX(mTASK.cRuleNo.Trim(), 1, 2), "04", 2) <= 0)
                        tr_expert_jrnae_msg(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + (CONST_STR_PREC_01), "X", '2');
                    else
                        tr_expert_jrnae_msg(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("02"), "X", '2');
                }

                if (++i >= sPrmTaskArr.Length) break;
                mTASK = sPrmTaskArr[i];

                if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0) break;
            }

            return 0;
        }

        /// <summary>
        /// Adds daily dose times execution count per group. Items reached once the total is over 1
        /// get reduction CONST_STR_PREC_01. Earlier items get 02 only when there is no prior
        /// treatment under strRuleNum.
        /// </summary>
        private int tr_expert_check_0926300001(S_TASK[] sPrmTaskArr)
        {
            //일일투여량 + 투여일수 >= 투약량(200709)
            S_TASK mTASK = new S_TASK();
            int i;
            // mDD_MQTY is reset for each patient, so only that patient's items count toward the
            // limit of 1.
            double mSUNHAENG_CNT = 0, mDD_MQTY = 0;
            string CONST_CC = "".PadRight(5), CONST_DD = "".PadRight(10);

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }
        
            // 투약량 이전에 투여일수가 없으면 오류
            // 일일투여량 + 투여일수 >= 투약량은 있으면 오케이
            // 일일투여량은 0보다 커야 하며, 일일투여량 + 투여일수 == 투약량
            // 일일투여량이 0이면 -->오류             
            i = 0;
            mTASK = sPrmTaskArr[i];
            
            for (; ;)
            {
                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0 || TrFuncs.StrNCmp(mTASK.cRuleNo, CONST_DD, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref CONST_DD, mTASK.cRuleNo, 10);
                    mSUNHAENG_CNT = tr_expert_sunhaeng_exists(mTASK, this.strRuleNum, "X", "T");
                    mDD_MQTY = 0;
                }

                if (mTASK.sItem.fDdMqtyExecFreq * mTASK.sItem.lMdcnExecFreq > 0)
                    mDD_MQTY = mDD_MQTY + mTASK.sItem.fDdMqtyExecFreq * mTASK.sItem.lMdcnExecFreq;

                // Example: products 0.5 then 0.7 give totals 0.5 and 1.2. The first item gets 02
                // only if mSUNHAENG_CNT is 0, and the second gets the CONST_STR_PREC_01 reduction
                // regardless. A total of exactly 1 is not over the limit.
                if (mDD_MQTY > 1)
                    tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + (CONST_STR_PREC_01), "B", "X");
                else if (mSUNHAENG_CNT == 0)
                    tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("02"), "B", "X");

                if (++i >= sPrmTaskArr.Length)
                    break;

                mTASK = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }

            return 0;

        }

        /// <summary>
        /// Chooses one of three outcomes per item from two group lookups under strRuleNum. No prior
        /// treatment gives a reduction, prior treatment without the sang record gives reduction 02,
        /// and both give a message of type '1'.
        /// </summary>
        private int tr_expert_check_0926310001(S_TASK[] sPrmTaskArr)

        {
            //상이 없고(internal), 투여중이 아니면 40000-01:current, 40000-02:preview
            char mSANG_EXISTS = 'N';

            S_TASK mTASK;
            int    i;
            double mSUNHAENG_CNT = 0;

            string CONST_CC = "".PadRight(5), CONST_DD = "".PadRight(10);


            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            mTASK = sPrmTaskArr[i];

            for (; ;)
            {
                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0 || TrFuncs.StrNCmp(mTASK.cRuleNo, CONST_DD, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref CONST_DD, mTASK.cRuleNo, 10);
                    mSANG_EXISTS = tr_expert_sang_exists_check(mTASK, this.strRuleNum, "I", "X");
                    mSUNHAENG_CNT = tr_expert_sunhaeng_exists(mTASK, this.strRuleNum, "X", "T");
                }

                // The order matters: the prior-treatment count is tested first, so the sang record
                // only matters once that count is non-zero.
                if (mSUNHAENG_CNT == 0)
                    tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + (CONST_STR_PREC_01), "B", "X");
                else if (mSANG_EXISTS != 'Y')
                    tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("02"), "B", "X");
                else
                    tr_expert_jrnae_msg(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + (CONST_STR_PREC_01), "X", '1');

                if (++i >= sPrmTaskArr.Length)
                    break;

                mTASK = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0)
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Decides per cSpecSeqNo group when the group ends, comparing the group's total dose with
        /// four days per week of stay. Single items with too large a dose for patients under 3 or
        /// with the sang record are reduced as they are met.
        /// </summary>
        private int tr_expert_check_0926320001(S_TASK[] sPrmTaskArr)
        {
            //주경구용제 3세이상, 4일간   
            char mAGEOK = 'N', mSANGEXIST = 'N';

            int n, mWDAY = 0, mWDAY_MAX = 0, mFIRSTIN = 0, mWEEK = 0, mAGE = 0;
            // After the clearing loop, only indexes 0 and 1 of mPRM_ARR and index 0 of mPRM_ARR1
            // are written; these are what tr_expert_week_chk receives.
            int[]    mNWEEK    = new int[31];
            int[]    mPRM_ARR  = new int[31];
            string[] mPRM_ARR1 = new string[31];

            S_TASK mTASK;
            int i;
            double mSUNHAENGSUM = 0;
            bool bClauseSkip = false;

            for (n = 0; n < 31; n++) { mNWEEK[n] = 0; mPRM_ARR[n] = 0; mPRM_ARR1[n] = ""; }

            string CONST_CC = "".PadRight(5), CONST_DD = "".PadRight(10);

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            mTASK = sPrmTaskArr[i];

            while (true)
            {
                // A group ends when the rule number or cSpecSeqNo changes. The block first settles
                // the group just finished, then either ends the loop or loads the new group. At i
                // == 0 there is no finished group, so only the loading runs.
                if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0 || TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0)
                {
                    // The verdict runs only for a group that is not clause-skipped and whose total
                    // exceeds mFIRSTIN, and the limit is mWEEK times 4. Example: a 10-day stay
                    // gives 2 weeks and a limit of 8, so a total of 9 at age 3 or over without the
                    // sang record calls apit_rtn for this CONST_CC with suffix 0003. Otherwise,
                    // without the JX999 record, msg_all is called with suffix CONST_STR_PREC_01.
                    if (i > 0 && !bClauseSkip && mSUNHAENGSUM > mFIRSTIN)
                    {
                        if (mWEEK * mPRM_ARR[1] < mSUNHAENGSUM && mAGEOK != 'Y' && mAGE >= 3)
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, 0, CONST_CC, "ALL", "A", 0, TrFuncs.MidX(this.strRuleNum, 1, 6) + ("0003"), "B", "X");
                        else if (mSANGEXIST != 'Y')
                            tr_expert_jrnae_msg_all(sPrmTaskArr, 0, CONST_CC, "ALL", TrFuncs.MidX(this.strRuleNum, 1, 6) + (CONST_STR_PREC_01), "X", '1');
                    }

                    // This is the loop's only exit. After the last item a new S_TASK is compared,
                    // so the loop ends only if that empty task's rule number differs from
                    // strRuleNum.
                    if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0)
                        break;

                    // A patient clause of '1' is skipped; the remaining patients are still
                    // checked.
                    bClauseSkip = tr_Expert_ge_clause_cls(mTASK.sItem.cSpecSeqNo) == '1';

                    // Resetting mWDAY_MAX to 0 puts the new key in mPRM_ARR1[0] and makes
                    // mPRM_ARR[0] equal 1, the entry count; mPRM_ARR[1] holds the day allowance.
                    mSUNHAENGSUM = mWDAY_MAX = mWDAY = 0;
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref mPRM_ARR1[mWDAY_MAX++], CONST_CC, 5);
                    mPRM_ARR[0] = mWDAY_MAX;
                    mPRM_ARR[1] = 4; //최대 4일간 허용

                    mWDAY = tr_Expert_ge_inoutday(mTASK.sItem.cSpecSeqNo);
                    mFIRSTIN = tr_expert_week_chk(mPRM_ARR1, mPRM_ARR);
                    mSANGEXIST = tr_expert_special_fetch(mTASK, "JX999", string.Empty, true);

                    // Weeks round up: 14 days give 2, 15 give 3, and 0 days give 0, which makes
                    // the limit 0.
                    mWEEK = mWDAY / 7;
                    mWEEK += ((mWDAY % 7).Equals(0) ? 0 : 1);
                    mAGE = tr_Expert_gc_get_age(mTASK);
                    mAGEOK = tr_expert_sang_exists_check(mTASK, "0926320001", "I", "X");
                }

                // The total counts every positive product, even in clause-skipped groups; the
                // group verdict ignores it in that case.
                if (mTASK.sItem.fDdMqtyExecFreq * mTASK.sItem.lMdcnExecFreq > 0)
                    mSUNHAENGSUM = mSUNHAENGSUM + mTASK.sItem.fDdMqtyExecFreq * mTASK.sItem.lMdcnExecFreq;

                // With the sang record or an age under 3, each single item whose product exceeds 1
                // gets reduction 04 at once, whatever the group total.
                if (!bClauseSkip && (mAGEOK == 'Y' || mAGE < 3))
                {
                    if (mTASK.sItem.fDdMqtyExecFreq * mTASK.sItem.lMdcnExecFreq > 1)
                        tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("04"), "B", "X");
                }

                // Past the end a new S_TASK is loaded, so the group-end block at the top still
                // runs for the last group.
                if (++i >= sPrmTaskArr.Length)
                    mTASK = new S_TASK();
                else
                    mTASK = sPrmTaskArr[i];
            }
            
            return 0;
        }

        /// <summary>
        /// Records reduction 01 on each item when the second prior treatment exists but the first
        /// does not; a patient with a surgery record gets none.
        /// </summary>
        private int tr_expert_check_0926380001(S_TASK[] sPrmTaskArr)
        {
            //급여항생제의 주사, oral / 산제 Cef 계열중 하나만(200704)
            //대항생제(주사1, oral2) 둘다 1일 이상 투약여부(0) 판단
            //               1일 이상이면 matched data 저장 
            S_TASK mTASK;
            int i;
            double mAntiCnt = 0, mAntiGiCnt = 0;

            string CONST_CC = "".PadRight(5), CONST_DD = "".PadRight(10);

            i = 0;
            mTASK = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            mTASK = sPrmTaskArr[i];

            for (; ;)
            {
                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0 || TrFuncs.StrNCmp(mTASK.cRuleNo, CONST_DD, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref CONST_DD, mTASK.cRuleNo, 10);
                    
                    // The two prior-treatment rules are the item's rule prefix plus "0001" and
                    // plus "0002". For rule 0926380001, if MidX takes the first six characters,
                    // they are 0926380001 and 0926380002.
                    mAntiCnt = tr_expert_sunhaeng_exists(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + "0001", "X", "Y");
                    mAntiGiCnt = tr_expert_sunhaeng_exists(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + "0002", "X", "Y");

                    // A surgery record leaves out this patient's items only; later patients are
                    // still checked.
                    if (tr_expert_susul_exists(CONST_CC, "") > 0)
                    {
                        mAntiGiCnt = 0;
                    }
                }

                // Example: a first count of 0 and a second count of 2 records the reduction on
                // each item of the group. A first count of 1 records nothing, whatever the second
                // count is.
                if (mAntiCnt == 0 && mAntiGiCnt > 0)
                    tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + (CONST_STR_PREC_01), "B", "X");

                if (++i >= sPrmTaskArr.Length) break;
                mTASK = sPrmTaskArr[i];
                if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0) break;
            }

            return 0;
        }

        /// <summary>
        /// At the end of each cSpecSeqNo group, compares a maximum taken from prior treatment
        /// "0001" in mode "A" with the group's total of daily dose times execution count. It then
        /// records one of three reductions for the group through tr_expert_jrnae_apit_rtn.
        /// </summary>
        private int tr_expert_check_0926390001(S_TASK[] sPrmTaskArr)
        {
            //40020-02 : max(산제 or oral)과 일반항생제(oral) 복합처방은 max 제외                    
            S_TASK mTASK = new S_TASK();
            int i;
            double mGetDayMax = 0, mAntiCnt = 0;

            string CONST_CC = "".PadRight(5);

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            mTASK = sPrmTaskArr[i];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0 || TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0)
                {
                    // Verdict for the finished group: a maximum of 0 gives the CONST_STR_PREC_01
                    // suffix. Otherwise a maximum of 3 with total 4 gives 02, with total 2 gives
                    // 03, and with total 3 records nothing.
                    if (i > 0)
                    {
                        if (mGetDayMax == 0)
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, 0, CONST_CC, "ALL", "A", 0, TrFuncs.MidX(this.strRuleNum, 1, 6) + (CONST_STR_PREC_01), "B", "X");
                        else if (mGetDayMax < mAntiCnt)
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, 0, CONST_CC, "ALL", "A", 0, TrFuncs.MidX(this.strRuleNum, 1, 6) + ("02"), "B", "X");
                        else if (mGetDayMax > mAntiCnt)
                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, 0, CONST_CC, "ALL", "A", 0, TrFuncs.MidX(this.strRuleNum, 1, 6) + ("03"), "B", "X");
                    }

                    // As in 0926320001, this break is the only exit. Past the last item a new
                    // S_TASK is compared, so the last group is settled before the loop ends.
                    if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0)
                        break;

                    mAntiCnt = 0;
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);

                    mGetDayMax = tr_expert_sunhaeng_exists(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("0001"), "X", "A");
                    // The maximum is rounded by TrFuncs.RoundUp before any comparison, while the
                    // total stays unrounded.
                    mGetDayMax = TrFuncs.RoundUp(mGetDayMax);
                }

                if (mTASK.sItem.fDdMqtyExecFreq * mTASK.sItem.lMdcnExecFreq > 0)
                    mAntiCnt = mAntiCnt + mTASK.sItem.fDdMqtyExecFreq * mTASK.sItem.lMdcnExecFreq;

                if (++i >= sPrmTaskArr.Length)
                    mTASK = new S_TASK();
                else
                    mTASK = sPrmTaskArr[i];
            }
            
            return 0;
        }
        
        /// <summary>
        /// Adds every item's execution count into a total that is reset per patient and never stops
        /// at a rule change.
        /// </summary>
        private int tr_expert_check_0926420001(S_TASK[] sPrmTaskArr)
        {
            //Prn 2회 이상(200709) 
            S_TASK mTASK;
            int i, j;
            long mMDCN_EXEC_SUM = 0;
            string CONST_CC = "".PadRight(5);

            double mCheckCnt = 0;

            i = j = 0;
            mTASK = sPrmTaskArr[i];
            S_TASK mTASKB = sPrmTaskArr[j];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = j = 0;
            mTASK = sPrmTaskArr[i];
            mTASKB = sPrmTaskArr[j];

            for (; ;)
            {
                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    // The group key is cSpecSeqNo alone, and the lookup rule is the first item's
                    // prefix plus "0001".
                    mCheckCnt = tr_expert_sunhaeng_exists(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("0001"), "X", "Y");
                    mMDCN_EXEC_SUM = 0;
                }

                // lMdcnExecFreq is added unconditionally, so zero or negative values also enter
                // the total.
                mMDCN_EXEC_SUM = mMDCN_EXEC_SUM + mTASK.sItem.lMdcnExecFreq;

                // Without prior treatment, every item of the group gets the CONST_STR_PREC_01
                // reduction. Otherwise the item at which the total first exceeds 1, and each later
                // one, gets 02. Example: counts 1 and 1 give totals 1 and 2, so only the second
                // item is flagged; a single item with count 2 is flagged at once.
                if (mCheckCnt == 0)
                    tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + (CONST_STR_PREC_01), "B", "X");
                else if (mMDCN_EXEC_SUM > 1)
                    tr_expert_jrnae_jojung_insert(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("02"), "B", "X");

                if (++i >= sPrmTaskArr.Length)
                {
                    break;
                }
                else
                {
                    mTASK = sPrmTaskArr[i];
                }

            }

            return 0;
        }

        /// <summary>
        /// Per cSpecSeqNo group, records reduction 09264401 when prior treatment exists without the
        /// sang record. It sends message 09264401 when there is no prior treatment and neither
        /// MT004 "Y" nor MT015 "23" is found. The code is fixed, not built from the item's rule
        /// number.
        /// </summary>
        private int tr_expert_check_0926440001(S_TASK[] sPrmTaskArr)
        {
            //10%이상 고농도 제재는 용기사용금지(200709)
            char mselectchk = 'N', mcri_clr_cd23 = 'N', mis_jb = 'N'; //10%이상 고농도 제제          

            S_TASK mTASK;
            int i;
            string CONST_CC = "".PadRight(5);
            double mSUNHAENG = 0;


            i = 0;
            mTASK = sPrmTaskArr[i];

            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            mTASK = sPrmTaskArr[i];

            for (; ;)
            {
                if (TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    // All four lookups use the first item's rule prefix and serve the whole group.
                    mselectchk = tr_expert_sang_exists_check(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("0001"), "I", "X");
                    mSUNHAENG = tr_expert_sunhaeng_exists(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("0001"), "X", "Y");
                    mis_jb = tr_expert_special_fetch(mTASK, 'I', "MT004", "Y", false);
                    mcri_clr_cd23 = tr_expert_special_fetch(mTASK, 'I', "MT015", "23", false);
                }

                // Prior treatment with the sang record, or no prior treatment with MT004 or MT015
                // found, leaves the item without any entry.
                if (mSUNHAENG > 0 && mselectchk != 'Y')
                    tr_expert_jrnae_jojung_insert(mTASK, "09264401", "B", "X");
                else if (mSUNHAENG == 0 && mis_jb != 'Y' && mcri_clr_cd23 != 'Y')
                    tr_expert_jrnae_msg(mTASK, "09264401", "X", '1');

                // The loop runs to the array end with no strRuleNum check, so items under other
                // rule numbers are judged too.
                if (++i >= sPrmTaskArr.Length)
                    break;

                mTASK = sPrmTaskArr[i];
            }

            return 0;
        }

        /// <summary>
        /// Per cSpecSeqNo group: with no first prior treatment but a second one, each item gets
        /// reduction 09264601. With a first count, once the group's running execution total exceeds
        /// it, tr_expert_jrnae_apit_rtn is called from the group's start index.
        /// </summary>
        private int tr_expert_check_0926460001(S_TASK[] sPrmTaskArr)
        {
            // Fix 처방은 반드시 약품 1개 이상 포함(Infusion 제외)(200705)
            S_TASK mTASK = new S_TASK();
            int i = 0, mStartIdx = 0;
            string CONST_CC = "".PadRight(5);
            double mSUNHAENG1 = 0, mSUNHAENG2 = 0;
            // The execution total is reset per patient, so each patient is compared on its own
            // counts.
            long mAntiGeSum = 0;
            
            if (this.cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            i = 0;
            mTASK = sPrmTaskArr[i];

            for (; ; )
            {
                if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0 || TrFuncs.StrNCmp(mTASK.sItem.cSpecSeqNo, CONST_CC, 5) != 0)
                {
                    if (TrFuncs.StrNCmp(mTASK.cRuleNo, this.strRuleNum, 10) != 0)
                        break;

                    // mStartIdx records where the group begins, so the group-wide call below
                    // starts there rather than at 0.
                    mStartIdx = i;
                    mAntiGeSum = 0;
                    TrFuncs.StrNCpy(ref CONST_CC, mTASK.sItem.cSpecSeqNo, 5);
                    mSUNHAENG1 = tr_expert_sunhaeng_exists(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("0001"), "X", "T");
                    mSUNHAENG2 = tr_expert_sunhaeng_exists(mTASK, TrFuncs.MidX(mTASK.cRuleNo, 1, 6) + ("0002"), "X", "T");
                }

                mAntiGeSum = mAntiGeSum + mTASK.sItem.lMdcnExecFreq;

                if (mSUNHAENG1 == 0)
                {
                    if (mSUNHAENG2 > 0)
                        tr_expert_jrnae_jojung_insert(mTASK, "09264601", "B", "X");
                }
                else if (mSUNHAENG1 > 0 && mSUNHAENG1 < mAntiGeSum)
                {
                    // Example: a first count of 2 with execution counts 1, 1, 1 gives totals 1, 2,
                    // 3. Only the third item triggers the call, and each further item of the group
                    // calls it again.
                    tr_expert_jrnae_apit_rtn(sPrmTaskArr, mStartIdx, CONST_CC, "ALL", "A", 0, "09264601", "B", "X");
                }

                // Past the end a new S_TASK is compared at the top of the loop; the rule-number
                // break there is the only way out.
                if (++i >= sPrmTaskArr.Length)
                    mTASK = new S_TASK();
                else
                    mTASK = sPrmTaskArr[i];
            }
            
            return 0;
        }

    }
}
