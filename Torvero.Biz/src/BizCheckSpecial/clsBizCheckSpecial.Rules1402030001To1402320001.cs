/*
 * Checks runs of S_TASK items against a set of special rules, one method per rule number, all
 * built on the same loop. Each method reads the first item, sorts the array through
 * tr_expert_process_sort when the shared flag cIsSort is 'Y', and then walks from index 0 for as
 * long as the first ten characters of cRuleNo match the shared strRuleNum. Whenever an item's
 * five-character cSpecSeqNo differs from the previous item's, the method reruns its per-group
 * lookups and resets its running totals. Each item then goes through an if/else chain that ends in
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg, with a code built from the MidX prefix of
 * cRuleNo plus a suffix. Every method except tr_expert_check_1402320001 makes at most one such
 * call per item, and every method returns 0.
 */
using System;



namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region 메소드 명 : tr_expert_check_1402030001 => SP_01_CASE_01 조정금연 상담대상자
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402030001(S_TASK[] sPrmTaskArr)
        {
            // cIsTarget, dIsTarget and lTotalProc are set once per cSpecSeqNo group and reused for
            // each item of that group, while lTotalHydrn builds up across the group's items.
            char cIsTarget      = 'N';
            int nIdx            =  0;
            long lTotalHydrn    =  0;
            long lTotalProc     =  0;
            double dIsTarget    =  0;
            // Starts as five blanks, so an item whose cSpecSeqNo differs from five blanks opens
            // the first group. After that it holds the number of the group being walked.
            string cSpecSeqNo   = "".PadRight(5);
            string cCheckRule   = String.Empty;
            S_TASK pTask;
            S_TASK pTaskSp;

            nIdx = 0;
            // The array must hold at least one item, because index 0 is read here without a length
            // check; an empty array throws IndexOutOfRangeException.
            pTask = sPrmTaskArr[nIdx];
            pTaskSp = sPrmTaskArr[nIdx];

            // Built once from the item at index 0 as the MidX prefix of cRuleNo followed by
            // "0001", and passed to the group lookups below.
            cCheckRule = TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "0001";

            // cIsSort and nTaskCnt are shared fields. The sort takes nTaskCnt by reference, so it
            // may update the count that other methods see.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // Index 0 is read again after the optional sort because the sort can reorder the
            // array, and the walk must start from whichever item is first now.
            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            pTaskSp = sPrmTaskArr[nIdx];
            // The do-while runs its body for the item at index 0 before strRuleNum is tested, so
            // that item is always checked. Later items are checked only while their cRuleNo still
            // matches, and the walk also stops at the end of the array.
            do
            {

                // A group change is detected only by comparing with the previous item, so items
                // with the same cSpecSeqNo must be next to each other. If a number comes back
                // after a different one, its lookups run again and its total restarts from zero.
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                    //--------------------------------------------------
                    //특수일련번호가 최초 발생되었을경우의 조건
                    //--------------------------------------------------
                    TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    lTotalHydrn = 0;
                    // The lookups run once per group, not per item. cIsTarget keeps the result of
                    // the "I" check, and the result of the "B" call on the next line is not kept.
                    cIsTarget = tr_expert_sang_exists_check(pTask, cCheckRule, "I", "X");
                    tr_expert_sang_exists_check(pTask, cCheckRule, "B", "X");
                    // dIsTarget is only tested for being above zero in the chain below.
                    dIsTarget = tr_expert_sunhaeng_exists(pTask, cCheckRule, "X", "Y");
                    tr_expert_special_fetch(pTask, "MT002", "V081|V082|V083", false);
                    tr_Expert_ge_clause_cls(pTask.sItem.cSpecSeqNo);
                    // Receives the whole array together with nIdx, which at this point is the
                    // index of the group's first item.
                    tr_expert_existkwamok_kwamokcnt(sPrmTaskArr, nIdx, "01|04|11|23|24", "X", "A");
                    // cSpecSeqNo has already been updated above, so this call gets the new group's
                    // number. lTotalProc is only compared with zero below.
                    lTotalProc = tr_expert_susul_exists(cSpecSeqNo, "");

                }

                // lTotalHydrn restarts when cSpecSeqNo changes, so it adds up one patient's
                // items. For example, items of 8 and 7 give 15, which passes the "03" cap of 14.
                lTotalHydrn = lTotalHydrn + pTask.sItem.lMdcnExecFreq;

                //--------------------------------------------------
                //수검항목의 갯수가 10개를 넘으면서 수술검사일경우
                //--------------------------------------------------
                if (pTask.sItem.fDdMqtyExecFreq > 10 && dIsTarget > 0)
                {
                    // The first matching branch wins. When dIsTarget is above zero, an item whose
                    // fDdMqtyExecFreq is over 10 gets "02" even if the running total is also over
                    // 14; for example, 12 with a total of 20 gives "02", not "03". When dIsTarget
                    // is zero, neither limit is tested and only the two cIsTarget branches can
                    // fire.
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (lTotalHydrn > 14 && dIsTarget > 0)
                {
                    // Reached only when fDdMqtyExecFreq is 10 or less and dIsTarget is above zero.
                    // Each item whose running total is still over 14 at that point gets "03".
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "03", "B", "X");
                }
               
                else if (cIsTarget != 'Y' && lTotalProc == 0)
                {
                    //--------------------------------------------------
                    //상담정보가 없을경우
                    //--------------------------------------------------
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cIsTarget != 'Y' && dIsTarget > 0 )
                {
                    //--------------------------------------------------
                    //조건만족하나 상담정보가 없을경우
                    //--------------------------------------------------
                    tr_expert_jrnae_msg(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                // The index moves forward and is checked against the array length before the next
                // read, so the while test never reads past the last element.
                nIdx         = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask        = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);


            // Outcomes are recorded through the insert and message calls; the return value carries
            // nothing.
            return 0;
        }

        #endregion 메소드 명 : tr_expert_check_1402030001 => SP_01_CASE_01 조정금연 상담대상자

        #region 메소드 명 : tr_expert_check_1402040001 => SP_02_CASE_01 위험갯수 조건확인
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402040001(S_TASK[] sPrmTaskArr)
        {
            // Adds up lMdcnExecFreq for each cSpecSeqNo group and checks the running total after
            // each item. No lookups are made, so a change of group only resets the total.
            int nIdx = 0;
            long lTotalHydrn = 0;
            S_TASK pTask;
            string cSpecSeqNo = "".PadRight(5);

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            
            // Same optional sort on the shared fields as the other rule checks; pTask is then
            // reread from index 0 so it reflects any new order.
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                      TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                      lTotalHydrn = 0;
                }

                // lTotalHydrn restarts for a new cSpecSeqNo, so the limit of 21 is applied to the
                // running total of one patient. Once it passes 21, every following item of that
                // patient gets a message too.
                lTotalHydrn = lTotalHydrn + pTask.sItem.lMdcnExecFreq;
   
                // Items of 10, 8 and 5 give running totals of 10, 18 and 23, so the third item is
                // the first one over 21.
                if (lTotalHydrn > 21)
                {
                    tr_expert_jrnae_msg(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nIdx        = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask     = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);

 
            // Always 0; the message calls above are this method's only output.
            return 0;
        }

        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402040001 => SP_02_CASE_01 위험갯수 조건확인


        #region 메소드 명 : tr_expert_check_1402060001 => SP_03_CASE_01 신체측정 / 계측검사
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402060001(S_TASK[] sPrmTaskArr)
        {
            // cIsHeight and nAge are fetched once per group and reused for every item of that
            // group.
            char cIsHeight = 'N';
            int nIdx = 0;
            int nAge = 0;
            S_TASK pTask;
            string cSpecSeqNo = "".PadRight(5);
            string cCheckRule = String.Empty;

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            cCheckRule = TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001";
            
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    // Only the result of this "I" lookup and the age decide the outcome for the
                    // group's items.
                    cIsHeight = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001", "I", "X");

                    //나이, 생년월일 구하기

                    nAge = tr_Expert_gc_get_age(pTask);
                }

                // A group whose lookup did not return 'Y' gets the CONST_STR_PREC_01 insert on
                // every item, whatever the age. Otherwise only ages from 1 to 12 pass; for
                // example, age 0 or 13 gives "02", and age 12 gives no call.
                if (cIsHeight != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (nAge < 1 || nAge > 12)
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02", "B", "X");
                
                }
  
                nIdx        = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask     = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);

 
            return 0;
        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402060001 => SP_03_CASE_01 신체측정 / 계측검사

        #region 메소드 명 : tr_expert_check_1402070001 => SP_03_CASE_02 신체측정 / 계측검사
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402070001(S_TASK[] sPrmTaskArr)
        {
            // One lookup flag is fetched per group for each suffix from "0001" to "0005" on the
            // rule prefix. The item's cMainCompnCd then decides which flags count.
            char cMngCompn_HBA = 'N';
            char cMngCompn_MAHPHY = 'N';
            char cMngCompn_HI3SFANGAY = 'N';
            char cMngCompn_HI3SFANGAZ = 'N';
            char cMngCompn_HI3SFANG = 'N';

            S_TASK pTask;
            int nIdx = 0;
            string cSpecSeqNo = "".PadRight(5);
            string cCheckRule = String.Empty;
            
            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            cCheckRule = TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001";
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    // All five lookups run when a new group starts, before any item is checked,
                    // even though each code tests only some of them.
                    cMngCompn_HBA = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001", "I", "X");
                    cMngCompn_MAHPHY = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0002", "I", "X");
                    cMngCompn_HI3SFANGAY = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0003", "I", "X");
                    cMngCompn_HI3SFANGAZ = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0004", "I", "X");
                    cMngCompn_HI3SFANG = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0005", "I", "X");
                }

                // cMainCompnCd is compared with == without Trim, so only an exact string matches.
                // "167201BIJ" fails when neither the "0001" nor the "0005" flag is 'Y';
                // "167202BIJ" fails when none of "0002" to "0005" is 'Y'. No other code enters
                // this branch.
                if (((pTask.sItem.cMainCompnCd == "167201BIJ") && cMngCompn_HBA != 'Y' && cMngCompn_HI3SFANG != 'Y')
                    || ((pTask.sItem.cMainCompnCd == "167202BIJ") && cMngCompn_MAHPHY != 'Y' && cMngCompn_HI3SFANGAY != 'Y'
                        && cMngCompn_HI3SFANGAZ != 'Y' && cMngCompn_HI3SFANG != 'Y'))
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                }
                else if (cMngCompn_MAHPHY == 'Y')
                {
                    // The message branches test the flags in the order "0002", "0003", "0004" and
                    // send CONST_STR_PREC_01, "02" or "03", reporting only the first flag that is
                    // 'Y'. For example, a "167201BIJ" item whose "0001" and "0003" flags are 'Y'
                    // and whose "0002" flag is not gets "02".
                    tr_expert_jrnae_msg(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (cMngCompn_HI3SFANGAY == 'Y')
                {
                    tr_expert_jrnae_msg(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (cMngCompn_HI3SFANGAZ == 'Y')
                {
                    tr_expert_jrnae_msg(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "03", "N", '1');
  
                }
                  
                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);

 
            return 0;

        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402070001 => SP_03_CASE_02 신체측정 / 계측검사

        #region 메소드 명 : tr_expert_check_1402080001 => SP_03_CASE_03 신체계측 / 혈압
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402080001(S_TASK[] sPrmTaskArr)
        {

            // Two per-group lookup flags (suffixes "0001" and "0002") and one dIsTarget value
            // decide the outcome; the chain reads no field of the item itself.
            char cMngCompn = 'N';
            char cMngCompn_MAHPHY = 'N';
            S_TASK pTask;
            int nIdx = 0;
            double dIsTarget = 0;
            string cSpecSeqNo = "".PadRight(5);
            string cCheckRule = String.Empty;
            
            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            cCheckRule = TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);

                    // cCheckRule already ends in "0001", so this flag and the one on the next line
                    // come from the "0001" and "0002" lookups.
                    cMngCompn = tr_expert_sang_exists_check(pTask, cCheckRule, "I", "X");
                    cMngCompn_MAHPHY = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0002", "I", "X");

                    dIsTarget = tr_expert_sunhaeng_exists(pTask, cCheckRule, "X", "Y");

                }

                // Because only group values are tested, every item in a group gets the same
                // outcome. If neither flag is 'Y', the result is CONST_STR_PREC_01. If only the
                // "0002" flag is 'Y' and dIsTarget is exactly 0, the result is "02". If the "0001"
                // flag is 'Y', no call is made.
                if (cMngCompn != 'Y' && cMngCompn_MAHPHY != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (dIsTarget == 0 && cMngCompn != 'Y' && cMngCompn_MAHPHY == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02", "B", "X");       
                }

                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);


            return 0;

        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402080001 => SP_03_CASE_03 신체계측 / 혈압

        #region 메소드 명 : tr_expert_check_1402090001 => SP_03_CASE_04 신체계측 건수
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402090001(S_TASK[] sPrmTaskArr)
        {
            // cIsCheck holds the group's lookup result, and dISsum is a running sum that restarts
            // for each group.
            char cIsCheck = 'N';

            S_TASK pTask;
            int nIdx = 0;
            double dISsum = 0d;
            string cSpecSeqNo = "".PadRight(5);
            
            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    cIsCheck = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001", "I", "X");

                    // The sum restarts only when a new group begins, so it covers all items of one
                    // cSpecSeqNo seen so far.
                    dISsum = 0d;
                }

                // Each item adds fDdMqtyExecFreq times lMdcnExecFreq; for example, items of 3×2
                // and then 4×2 bring the sum to 6 and then 14.
                dISsum = dISsum + (pTask.sItem.fDdMqtyExecFreq * pTask.sItem.lMdcnExecFreq);

                // A failed lookup gives the CONST_STR_PREC_01 insert on every item and skips the
                // sum test. Otherwise each item at which the sum is over 12 gets a message, so
                // with sums of 6 and then 14 only the second item does.
                if (cIsCheck != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (dISsum > 12)
                {
                    tr_expert_jrnae_msg(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);


            return 0;

        }

        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402090001 => SP_03_CASE_04 신체계측 건수


        #region 메소드 명 : tr_expert_check_1402100001 => SP_05_CASE_01 소변검사
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402100001(S_TASK[] sPrmTaskArr)
        {
            char cMngCompn = 'N';

            S_TASK pTask;
            int nIdx = 0;
            string cSpecSeqNo = "".PadRight(5);

            
            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    // One lookup per group, and its result is reused for every item of that group.
                    cMngCompn = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001", "I", "X");
                }

                // A group whose lookup is not 'Y' gets the insert on every item. Otherwise an item
                // gets a message only when its trimmed cSpecClauseCd is "U" and
                // RMidX(cMainCompnCd, 1, 3) returns "COO".
                if (cMngCompn != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                else if (pTask.sItem.cSpecClauseCd.Trim() == "U" && TrFuncs.RMidX(pTask.sItem.cMainCompnCd, 1, 3) == "COO")
                {
                    tr_expert_jrnae_msg(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                  
                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);
 
            return 0;

        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402100001 => SP_05_CASE_01 소변검사


        #region 메소드 명 : tr_expert_check_1402140001 => SP_04_CASE_01 흉부촬영(89109) 검사
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402140001(S_TASK[] sPrmTaskArr)
        {
            char cIsTarget = 'N';
            int nIdx = 0;
            string cSpecSeqNo = "".PadRight(5);
            string cCheckRule = String.Empty;

            S_TASK pTask;
            // Reset by the switch for every item, so no value carries over from the previous item.
            double dTokExecFreqCntAmt = 0d;
            
            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            cCheckRule = TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001";
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    cIsTarget = tr_expert_sang_exists_check(pTask, cCheckRule, "I", "X");
                }

                // Codes not listed get a dTokExecFreqCntAmt of 0, so they never pass 320.
                switch (pTask.sItem.cMainCompnCd.Trim())
                {
                    // The code is trimmed before the switch, so surrounding spaces do not affect
                    // the match.
                    case "165601ACS":
                        dTokExecFreqCntAmt = 40d;
                        break;
                    case "165602ACS":
                    case "165602ATB":
                        dTokExecFreqCntAmt = 80d;
                        break;
                    default:
                        dTokExecFreqCntAmt = 0d;
                        break;
                }

                // The cap is tested before the lookup flag, so a listed code can get "02" even
                // when the group's lookup returned 'Y'. At 40 per unit, fDdMqtyExecFreq must be
                // over 8 (9 × 40 = 360); at 80, it must be over 4 (5 × 80 = 400). Exactly 8 or 4
                // gives 320, which does not pass.
                if (pTask.sItem.fDdMqtyExecFreq * dTokExecFreqCntAmt > 320)
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "02", "B", "X");
                }
                else if (cIsTarget != 'Y')
                {
                    // Reached only by items under the cap in a group whose lookup did not return
                    // 'Y'.
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);
 
            return 0;

        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402140001 => SP_04_CASE_01 흉부촬영(89109) 검사


        #region 메소드 명 : tr_expert_check_1402160001 => SP_06_CASE_01 갑상선(87602) 검사
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402160001(S_TASK[] sPrmTaskArr)
        {
            char cIsTarget = 'N';
            int nIdx = 0;
            int nAge = 0;
            S_TASK pTask;
            string cSpecSeqNo   = "".PadRight(5);
            string cCheckRule   = String.Empty;

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            cCheckRule = TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    // The lookup flag and the age are fetched once per group from its first item.
                    cIsTarget = tr_expert_sang_exists_check(pTask, cCheckRule, "I", "X");
                    //나이, 생년월일 구하기
                    nAge = tr_Expert_gc_get_age(pTask);
                }

                // The order sets priority. Any age below 2 gives "02" whatever the count; next, a
                // count over 20 gives "03" at any age; then ages 2 to 11 with a count over 10 give
                // "04". For example, age 5 with 15 gives "04", age 5 with 25 gives "03", and age
                // 30 with 15 gives no call if the flag is 'Y'.
                if (nAge < 2)
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "02", "B", "X");
                }
                else if (pTask.sItem.fDdMqtyExecFreq > 20)
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "03", "B", "X");
                }
                else if (nAge < 12 && pTask.sItem.fDdMqtyExecFreq > 10)
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "04", "B", "X");
                }
                else if (cIsTarget != 'Y')
                {
                    // The lookup flag is consulted only after all three limits have passed.
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);
 
            return 0;

        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402160001 => SP_06_CASE_01 갑상선(87602) 검사


        #region 메소드 명 : tr_expert_check_1402190001 => SP_07_CASE_01 항체검사(4090) 검사
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402190001(S_TASK[] sPrmTaskArr)
        {
            // This rule makes no lookup; cEndDate, fetched once per group, chooses which count
            // limit applies.
            int nIdx = 0;
            S_TASK pTask;
            string cSpecSeqNo = "".PadRight(5);
            string cCheckRule = String.Empty;
            string cEndDate = string.Empty;

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            cCheckRule = TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    // Read from the group's first item and reused for every later item in that
                    // group.
                    cEndDate = tr_Expert_ge_get_from_end_date(pTask.sItem);
                }

                // cEndDate is compared with the fixed cutoff string over eight characters. An end
                // date up to and including the cutoff allows a count of 20; a later one allows
                // only 10. For example, a count of 15 gives "02" only when cEndDate sorts after
                // the cutoff.
                if (pTask.sItem.fDdMqtyExecFreq > 20 && TrFuncs.StrNCmp(cEndDate, "20150130", 8) <= 0)
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "02", "B", "X");
                }
                else if (pTask.sItem.fDdMqtyExecFreq > 10 && TrFuncs.StrNCmp(cEndDate, "20150130", 8) > 0)
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "02", "B", "X");
                }
                else if (pTask.sItem.lMdcnExecFreq > 14)
                {
                    // Reached only when the count limit passed; lMdcnExecFreq above 14 then gives
                    // CONST_STR_PREC_01, so 14 itself passes.
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                   
                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);
 
            return 0;

        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402190001 => SP_07_CASE_01 항체검사(4090) 검사


        #region 메소드 명 : tr_expert_check_1402230001 => SP_07_CASE_02(뇌검사) 검사
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402230001(S_TASK[] sPrmTaskArr)
        {
            char cIsTarget = 'N';
            int nIdx = 0;
            S_TASK pTask;
            string cSpecSeqNo = "".PadRight(5);
            string cCheckRule = String.Empty;
            double dIsTarget = 0d;

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            cCheckRule = TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001";
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    cIsTarget = tr_expert_sang_exists_check(pTask, cCheckRule, "I", "X");

                    // dIsTarget is set once per group and is tested below only for equality with
                    // 89.
                    dIsTarget = tr_expert_sunhaeng_exists(pTask, cCheckRule, "X", "Y");
                }

                // The multiplier is one character of cMainCompnCd, taken by MidX(…, 6, 1) and
                // converted by StrToInt. For example, a digit of 2 with a count of 2 gives 2 × 10
                // × 2 = 40, which is over 20, so "02". With a digit of 1, the count must be over
                // 2.
                if (TrFuncs.StrToInt(TrFuncs.MidX(pTask.sItem.cMainCompnCd, 6, 1),true) * 10 * pTask.sItem.fDdMqtyExecFreq > 20)
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "02", "B", "X");
                }
                else if (dIsTarget == 89)
                {
                    // Reached only under the cap. A dIsTarget of exactly 89 sends the message and
                    // also skips the lookup-flag insert below.
                    tr_expert_jrnae_msg(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (cIsTarget != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);
 
            return 0;

        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402230001 => SP_07_CASE_02(뇌검사) 검사


        #region 메소드 명 : tr_expert_check_1402250001 => SP_08_CASE_01 폐기능(C4092) 검사
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402250001(S_TASK[] sPrmTaskArr)
        {
            char cIsCheck = 'N';
            int nIdx = 0;
            int nLimitTime = 0;
            int nAge = 0;
            S_TASK pTask;
            string cSpecSeqNo = "".PadRight(5);
            string cCheckRule = String.Empty;
            
            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            cCheckRule = TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001";

            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    cIsCheck = tr_expert_sang_exists_check(pTask, cCheckRule, "I", "X");
                    // The result of this "B" lookup is not kept; only the "I" result above feeds
                    // the chain.
                    tr_expert_sang_exists_check(pTask, cCheckRule, "B", "X");
                    //나이, 생년월일 구하기
                    nAge = tr_Expert_gc_get_age(pTask);
                }

                // Codes not listed get a nLimitTime of 0, which can never go over either limit.
                switch (pTask.sItem.cMainCompnCd.Trim())
                {
                    case "133301ATB":
                        nLimitTime = 200;
                        break;
                    case "133302ATB":
                        nLimitTime = 300;
                        break;
                    case "133303ATB":
                        nLimitTime = 400;
                        break;
                    case "133304ATB":
                        nLimitTime = 800;
                        break;
                    case "133305ATR":
                        nLimitTime = 350;
                        break;
                    default:
                        nLimitTime = 0;
                        break;
                }
                   

                // The 350 code is tested first. Its product passes 700 once fDdMqtyExecFreq is
                // over 2 (3 × 350 = 1050), and only ages above 12 get the "02" message; at age 12
                // or below the item falls through to the 2400 cap. The cap works out to counts
                // over 12 for 200, over 8 for 300, over 6 for 400, over 3 for 800, and over 6 for
                // 350 (7 × 350 = 2450).
                if (nLimitTime == 350 && pTask.sItem.fDdMqtyExecFreq * nLimitTime > 700 && nAge > 12)
                {
                    tr_expert_jrnae_msg(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "02", "N", '1');
                }
                else if (pTask.sItem.fDdMqtyExecFreq * nLimitTime > 2400)
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cIsCheck != 'Y')
                {
                    // Here a failed lookup produces a message rather than an insert, and only when
                    // neither limit branch fired.
                    tr_expert_jrnae_msg(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + CONST_STR_PREC_01, "N", '1');
                }


                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);
 
            return 0;

        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402250001 => SP_08_CASE_01 폐기능(C4092) 검사


        #region 메소드 명 : tr_expert_check_1402270001 => SP_09_CASE_01 검체검사(7) 검사
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402270001(S_TASK[] sPrmTaskArr)
        {
            // Four lookup flags, one for each suffix from "0001" to "0004" on the rule prefix,
            // fetched once per group.
            char cIsT3490010 = 'N';
            char cIsT3750010 = 'N';
            char cIsC4271020 = 'N';
            char cIsC4272020 = 'N';
            S_TASK pTask;
            int nIdx = 0;
            string cSpecSeqNo = "".PadRight(5);

           nIdx = 0;
           pTask = sPrmTaskArr[nIdx];
            
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    cIsT3490010 = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001", "I", "X");
                    cIsT3750010 = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0002", "I", "X");
                    cIsC4271020 = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0003", "I", "X");
                    cIsC4272020 = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0004", "I", "X");
                }

                // If none of the four flags is 'Y', the result is CONST_STR_PREC_01. Otherwise the
                // flags are tried in the order "0003", "0002", "0001", so only the first 'Y' flag
                // in that order counts. Once a branch is chosen, its own limits decide, with no
                // fallback to later flags.
                if (cIsT3490010 != 'Y' && cIsT3750010 != 'Y' && cIsC4271020 != 'Y' && cIsC4272020 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cIsC4271020 == 'Y')
                {
                    // A count over 20, or exactly 20 with lMdcnExecFreq over 1, gives "04", and so
                    // does any other count over 4. Counts up to 4 pass, and exactly 20 passes only
                    // with lMdcnExecFreq of 1 or less; for example, 10 gives "04", while 20 with 1
                    // gives no call.
                    if (pTask.sItem.fDdMqtyExecFreq > 20 || (pTask.sItem.fDdMqtyExecFreq == 20 && pTask.sItem.lMdcnExecFreq > 1))
                    {
                        tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "04", "B", "X");
                    }
                    else if (pTask.sItem.fDdMqtyExecFreq != 20 && pTask.sItem.fDdMqtyExecFreq > 4)
                    {
                        tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "04", "B", "X");
                    }
                }
                else if (cIsT3750010 == 'Y')
                {
                    if (pTask.sItem.fDdMqtyExecFreq > 4)
                    {
                        // Under the "0002" flag, a count over 4 gives "03"; 4 or less passes.
                        tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                }
                else if (cIsT3490010 == 'Y' && pTask.sItem.fDdMqtyExecFreq > 2)
                {
                    // Reached only when "0001" is the sole 'Y' flag of the four; a count over 2
                    // then gives "02".
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX(pTask.cRuleNo, 1, 6) + "02" , "B", "X");
                }
                    
                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);
 
            return 0;

        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402270001 => SP_09_CASE_01 검체검사(7) 검사


        #region 메소드 명 : tr_expert_check_1402320001 => SP_09_CASE_01 정신과 병력 청취
        /// <summary>
        /// <pre>
        /// 특수조건 점검함수.
        /// </pre>
        /// </summary>
        /// <param name="sPrmTaskArr">
        /// <pre>
        /// param1 : 특수조건 배열
        /// </pre>
        /// </param>
        private int tr_expert_check_1402320001(S_TASK[] sPrmTaskArr)
        {
            char cIsCheck = 'N';
            int nIdx = 0;
            S_TASK pTask;
            string cSpecSeqNo = "".PadRight(5);           

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            if (cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nIdx = 0;
            pTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(pTask.sItem.cSpecSeqNo, cSpecSeqNo, 5) != 0)
                {
                     TrFuncs.StrNCpy(ref cSpecSeqNo, pTask.sItem.cSpecSeqNo, 5);
                    // One lookup per group, and its result is reused for each of the group's
                    // items.
                    cIsCheck = tr_expert_sang_exists_check(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + "0001", "I", "X");
                }

                if (cIsCheck != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                // This call sits outside the if, so every item gets the CONST_STR_PREC_01 message.
                // Items of a group whose lookup is not 'Y' also get the insert before it.
                tr_expert_jrnae_msg(pTask, TrFuncs.MidX((pTask.cRuleNo), 1, 6) + CONST_STR_PREC_01, "N", '1');
                   
                nIdx = nIdx + 1;
                if (nIdx >= sPrmTaskArr.Length) break;
                pTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(pTask.cRuleNo, strRuleNum, 10) == 0);
 
            // Returns 0 like the other rule checks; the insert and message calls carry the
            // outcome.
            return 0;
        }
        //===================================================================
        #endregion 메소드 명 : tr_expert_check_1402320001 => SP_09_CASE_01 정신과 병력 청취


    }
}
