/*
 * Runs a set of per-rule claim checks on an array of S_TASK rows, each method handling the rows
 * whose rule number matches the shared strRuleNum. Each method first sorts the array through
 * tr_expert_process_sort. Some do this with mode 1 only when cIsSort is 'Y'; others always sort
 * with mode 6 and sort again with mode 1 before returning. Each then walks the array from index 0
 * until a row's first 10 cRuleNo characters stop matching strRuleNum or the array ends. When a new
 * claim group starts (keyed by cSpecSeqNo, sometimes also cRuleNo or cMprscGrantNo), the lookups
 * are redone, cached in locals, and running totals restart. Rows that fail a limit lead to
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg with a code built from a cRuleNo prefix
 * plus a suffix; every method returns 0.
 */
#region Using
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using TF = Torvero.TrFuncs;
using TP = Torvero.TrPublic;

#endregion

namespace Torvero.BizCheckSpecial
{
    /// <summary>
    /// clsBizCheckSpecial에 대한 요약 설명입니다.
    /// </summary>
    public partial class clsBizCheckSpecial
    {

        #region tr_expert_check

        /// <summary>
        /// Groups rows by cSpecSeqNo and caches three flags per group: the 0001 and 0002 lookups in
        /// "I" mode and the 0001 lookup in "O" mode. It sums lMdcnExecFreq over the group and tests
        /// each row against a clause-class rule, then against one of three mutually exclusive
        /// outcomes. Because the loop is do-while, the row at index 0 is checked before its rule
        /// number is compared with strRuleNum. An empty array throws IndexOutOfRangeException at
        /// the first index access.
        /// </summary>
        private int tr_expert_check_3232020001(S_TASK[] sPrmTaskArr)  // 정신보호가족치료수가용결정오류
        {
            char cChkFlag1  = 'N';  /* 약품처방여부 */
            char cChkFlag2  = 'N';  /* 약품처방여부 */
            char cChkFlag3  = 'N';  /* 정신보호가족치료수가용결정오류 */
            string strSpecSeqNo = new string(' ', 5);
            S_TASK sTask;
            int i;
            long lMdcnExecFreq = 0;
            
            /* 초기값 설정 */
            i = 0;
            sTask = sPrmTaskArr[i];
            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            // Index 0 is read again after sorting because the sort call receives the array and can
            // change which row sits there; the value read before the sort is discarded.
            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {                 
                // strSpecSeqNo starts as five spaces, so the first row normally triggers the
                // lookups. Later rows trigger them only when the first five characters of
                // cSpecSeqNo change, which relies on rows of one claim being adjacent after the
                // sort.
                if(TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Restarting the total here means the 14-day test below counts only rows of
                    // the current cSpecSeqNo.
                    lMdcnExecFreq           = 0;

                    cChkFlag1 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo,1,6) + "0001", "I", "X");
                    cChkFlag2 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo,1,6) + "0002", "I", "X");
                    cChkFlag3 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo,1,6) + "0001", "O", "X");
                }

                // Example: three rows of 5 days in one claim give totals of 5, 10 and 15, so only
                // the third row can pass the > 14 test below.
                lMdcnExecFreq += sTask.sItem.lMdcnExecFreq; // 총투여일수

                // This test stands apart from the if/else chain below, so one row can get this
                // "02" insert and also one of the later outcomes. tr_Expert_ge_clause_cls is
                // called for every row rather than cached with the flags.
                if(cChkFlag3 == 'Y' && '2'==tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo))
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo,1,6) + "02", "B", "X");
                } 

                // && binds tighter than ||, so each ingredient code has its own daily limit.
                // 488601ATB must exceed 1 and 488602ATB must exceed 2; for example, 488602ATB at 3
                // per day matches but at 2 it does not. Trim removes padding before the
                // comparison.
                if (sTask.sItem.cMainCompnCd.Trim() == "488601ATB" && sTask.sItem.fDdMqtyExecFreq > 1 ||
                    sTask.sItem.cMainCompnCd.Trim() == "488602ATB" && sTask.sItem.fDdMqtyExecFreq > 2)  // 약품 사용 기준을 넘은 경우
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "B", "X");
                }
                else if(cChkFlag1 != 'Y' && cChkFlag2 != 'Y')
                {
                    // Reached only when the row is within its daily limit and neither "I" lookup
                    // returned 'Y'.
                    tr_expert_jrnae_msg(sTask, TF.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "N", '1');
                }
                else if(cChkFlag2 == 'Y' && lMdcnExecFreq > 14)
                {
                    // Needs the 0002 lookup to be 'Y' and the claim total to exceed 14. A row
                    // already over its daily limit never gets here, because the first branch takes
                    // priority.
                    tr_expert_jrnae_msg(sTask, TF.MidX(sTask.cRuleNo,1,6) + "02", "N", '1');
                }

                i++;
                // The explicit break stops the walk at the array end. Otherwise the while
                // condition stops it at the first row whose rule number differs from strRuleNum,
                // and later rows are left untouched by this method.
                if(i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];

            }while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return(0);
        }

        /// <summary>
        /// Caches three "I" flags per cSpecSeqNo (codes ending 0001 to 0003) and two
        /// tr_expert_sunhaeng_exists values per cMprscGrantNo. It maps each row's ingredient code
        /// to a factor i_time and compares i_time times the daily quantity with 120 or 40. The
        /// branches apply in a fixed priority: no flag set, third flag set, both sunhaeng values
        /// positive, then the 40 limit when the second sunhaeng value is zero.
        /// </summary>
        private int tr_expert_check_3232030001(S_TASK[] sPrmTaskArr)  // 정방공신력수가
        {
            char cChkFlag1  = 'N';  /* 약품처방여부 */
            char cChkFlag2  = 'N';  /* 약품처방여부 */
            char cChkFlag3  = 'N';
            S_TASK sTask;
            int cc, j;
            int i_time = 0;
            long lMdcnExecFreq = 0;
            string strSpecSeqNo     = new string(' ', 5);
            string strMprscGrantNo  = new string(' ', 13);
            // These codes are built once from the row at index 0, before any sort, rather than
            // from each row as the later lookups in the loop are.
            string strRuleNo1 = TF.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string strRuleNo2 = TF.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "02";
            string strRuleNo3 = TF.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "03";
            string strRuleNo4 = TF.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "04";            
            string strRuleNo5 = TF.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "0001";
            string strRuleNo6 = TF.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "0002";
            string strRuleNo7 = TF.MidX(sPrmTaskArr[0].cRuleNo, 1, 6) + "0003";
            double d30m_div_num_by_whole = 0;  
            double d60m_div_num_by_whole = 0;  
            string strMyMainCompnCd = string.Empty;
            
            /* 초기값 설정 */
            cc = j = 0;
            sTask = sPrmTaskArr[cc];
            sTask = sPrmTaskArr[j];

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            cc = j = 0;
            sTask = sPrmTaskArr[cc];
            sTask = sPrmTaskArr[j];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    cChkFlag1 = tr_expert_sang_exists_check(sTask, strRuleNo5, "I", "X");
                    cChkFlag2 = tr_expert_sang_exists_check(sTask, strRuleNo6, "I", "X");
                    cChkFlag3 = tr_expert_sang_exists_check(sTask, strRuleNo7, "I", "X");
                }

                // A second, finer group key: the 13-character cMprscGrantNo. Both sunhaeng values
                // are fetched again whenever it changes, even inside one cSpecSeqNo.
                if(TF.StrNCmp(sTask.sItem.cMprscGrantNo, strMprscGrantNo, 13) != 0)
                {
                    TF.StrNCpy(ref strMprscGrantNo, sTask.sItem.cMprscGrantNo, 13);
                    lMdcnExecFreq = 0;
                    // Both lookups use "T" mode, and the branches below read their results only as
                    // greater than zero or equal to zero.
                    d30m_div_num_by_whole = tr_expert_sunhaeng_exists(sTask, 
                        TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "T");
                    d60m_div_num_by_whole = tr_expert_sunhaeng_exists(sTask, 
                        TF.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "T");
                }


                // 기준이 되는 주처방은 각각 다름
                strMyMainCompnCd = sTask.sItem.cMainCompnCd.Trim();
                // An ingredient code not listed here gets an i_time of 0.
                switch(strMyMainCompnCd)  // 2005.08.03
                {
                    // Both 204401 codes share the factor CONST_LEN_KWA_DENT. The branches below
                    // test the product of i_time and the daily quantity, so a factor of 0 can
                    // never exceed a limit.
                    case "204401ACE" :
                    case "204401ATE" : i_time = CONST_LEN_KWA_DENT; break;
                    case "204403ATE" : i_time = 10; break;
                    case "204402ATE" : i_time = 40; break;
                    default : i_time = 0; break;
                }

                lMdcnExecFreq += sTask.sItem.lMdcnExecFreq;

                // When none of the three flags is 'Y', every row gets strRuleNo1 whatever its
                // quantity, and no later branch is tried.
                if(cChkFlag1 != 'Y' && cChkFlag2 != 'Y' && cChkFlag3 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, strRuleNo1, "B", "X");
                } 
                else if(cChkFlag3 == 'Y')        //정신보호치료비산식적용과진료수가방문횟수 
                {
                    // Example: 204402ATE has i_time 40, so a daily quantity of 4 gives 160, which
                    // is over 120 and inserts strRuleNo2. A quantity of 3 gives exactly 120, and
                    // nothing is recorded.
                    if (i_time * sTask.sItem.fDdMqtyExecFreq > 120)
                    {                           
                        tr_expert_jrnae_jojung_insert(sTask, strRuleNo2, "B", "X");
                    }
                } 
                else if(d30m_div_num_by_whole > 0 && d60m_div_num_by_whole > 0)
                {
                    // When both sunhaeng values are positive, the message is sent whatever the
                    // quantity. The 40 limit below is then never tested for this row.
                    tr_expert_jrnae_msg(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                } 
                else if(i_time * sTask.sItem.fDdMqtyExecFreq > 40 && d60m_div_num_by_whole == 0)
                {
                    // Example: 204403ATE has i_time 10, so 5 per day gives 50, which is over 40.
                    // The earlier branches rule out no flags and flag 3, so if flag 1 is not 'Y'
                    // here, flag 2 is, and strRuleNo3 is used.
                    if(cChkFlag1 == 'Y')
                    {
                        tr_expert_jrnae_msg(sTask, strRuleNo2, "N", '1');
                    }
                    else
                    {
                        tr_expert_jrnae_msg(sTask, strRuleNo3, "N", '1');
                    }
                }

                cc++;
                if(cc >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[cc];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return(0);
        }

        /// <summary>
        /// Runs the lookup again whenever cSpecSeqNo or the full 10-character cRuleNo changes, so
        /// rows with different rule numbers in one claim each get their own lookup. The lookup code
        /// is the MidX prefix, then "00", then the two characters RMidX takes from the trimmed rule
        /// number.
        /// </summary>
        private int tr_expert_check_3232050001(S_TASK[] sPrmTaskArr)  // 60세이상감액공신력수가
        {
            char cChkFlag1 = 'N';        // 입원여부
            bool bClauseSkip = false;
            S_TASK sTask;
            int j, cc;
            string strSpecSeqNo    = new string(' ', 5);
            string strBasicRuleNo  = new string(' ', 10);

            /* 초기값 설정 */
            cc = j = 0;
            sTask = sPrmTaskArr[cc];
            sTask = sPrmTaskArr[j];

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            cc = j = 0;
            sTask = sPrmTaskArr[cc];
            sTask = sPrmTaskArr[j];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0 ||
                    TF.StrNCmp(sTask.cRuleNo, strBasicRuleNo, 10) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TF.StrNCpy(ref strBasicRuleNo, sTask.cRuleNo, 10);

                    // A claim of clause class '1' is skipped; the remaining claims are still
                    // checked.
                    bClauseSkip = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo) == '1';

                    cChkFlag1 = tr_expert_sang_exists_check(sTask, 
                        TF.MidX(sTask.cRuleNo, 1, 6) + "00" + TF.RMidX(sTask.cRuleNo.Trim(), 1, 2), "I", "X");
                }

                // bClauseSkip and cChkFlag1 hold for every row of the group. A skipped claim
                // produces no insert; any other row is inserted whenever the lookup did not return
                // 'Y'.
                if(!bClauseSkip && cChkFlag1 != 'Y')           //건강보험가산적용오류 
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                cc++;
                if(cc >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[cc];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return(0);
        }

        /// <summary>
        /// Fetches two values per group: a sunhaeng value in "Y" mode and a tr_expert_special_fetch
        /// flag. If either is found, every row of the group gets its own PREC_01 insert. The test
        /// depends only on group-level values, so all rows of a group share the same outcome.
        /// </summary>
        private int tr_expert_check_3232070001(S_TASK[] sPrmTaskArr)  // 실시기관 75% 생활습관개선 교육비 25% 본인부담
        {
            char cChk_901_flag = 'N';
            S_TASK sTask;
            int j, i;
            string strSpecSeqNo         = new string(' ', 5);
            string strBasicRuleNo       = new string(' ', 10);
            double dSmmMainDrgQty = 0;

            /* 초기값 설정 */
            i = j = 0;
            sTask = sPrmTaskArr[i];
            sTask = sPrmTaskArr[j];

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            i = j = 0;
            sTask = sPrmTaskArr[i];
            sTask = sPrmTaskArr[j];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0 ||
                    TF.StrNCmp(sTask.cRuleNo, strBasicRuleNo, 10) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TF.StrNCpy(ref strBasicRuleNo, sTask.cRuleNo, 10);

                    // The lookup code has the same shape as in the 60-plus check: the MidX prefix,
                    // then "00", then two characters from RMidX.
                    dSmmMainDrgQty = tr_expert_sunhaeng_exists(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "00" + TF.RMidX(sTask.cRuleNo.Trim(), 1, 2)
                        , "X", "Y");

                    cChk_901_flag = tr_expert_special_fetch(sTask, "MT002", "V001|V003", false);
                }

                if(dSmmMainDrgQty > 0 || cChk_901_flag  == 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;
                if(i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return(0);
        }

        /// <summary>
        /// Always sorts with mode 6, whatever cIsSort is, and sorts with mode 1 before returning.
        /// For each cSpecSeqNo and cRuleNo group it gets a day count. For each cMprscGrantNo it
        /// restarts the running total and fetches the 0002 sunhaeng value in "T" mode. Rows are
        /// then tested by admission type.
        /// </summary>
        private int tr_expert_check_3232080001(S_TASK[] sPrmTaskArr)  // 조현병식사치료관리료산식적용오류
        {
            S_TASK sTask;
            int cc;
            int t_kind_of_medcn = 0;
            long lMdcnExecFreq  = 0;
            string strSpecSeqNo         = new string(' ', 5);
            string strBasicRuleNo1      = new string(' ', 10);
            string strBasicRuleNo2      = new string(' ', 13);
            double dSunhangExistsFlag   = 0;

            /* 초기값 설정 */
            cc = 0;
            sTask = sPrmTaskArr[cc];

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);
            cc = 0;
            sTask = sPrmTaskArr[cc];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0 ||
                    TF.StrNCmp(sTask.cRuleNo, strBasicRuleNo1, 10) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TF.StrNCpy(ref strBasicRuleNo1, sTask.cRuleNo, 10);

                    // The result of this lookup is not read; only the call itself has an effect
                    // here.
                    tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");

                    // When TP.loginInfo.iUseGubun is 3, the day count comes from
                    // tr_Expert_ge_inoutday on cSpecSeqNo. Any other value uses
                    // tr_Expert_ge_trt_day on the five-character copy strSpecSeqNo.
                    if(TP.loginInfo.iUseGubun != 3)  // 2005.06.17. 추가
                    {
                        t_kind_of_medcn = tr_Expert_ge_trt_day(strSpecSeqNo);
                    }
                    else
                    {
                        t_kind_of_medcn = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
                    }
                }


                // PadRight(13) makes the current number as wide as strBasicRuleNo2, which starts
                // as 13 spaces, so the first row normally starts a new grant group.
                if(TF.StrNCmp(sTask.sItem.cMprscGrantNo.PadRight(13), strBasicRuleNo2, 13) != 0)
                {
                    lMdcnExecFreq = 0;
                    TF.StrNCpy(ref strBasicRuleNo2, sTask.sItem.cMprscGrantNo, 13);
                    
                    dSunhangExistsFlag = tr_expert_sunhaeng_exists(sTask, TF.MidX(sTask.cRuleNo, 1, 6)  + "0002" , 
                        "X", "T");  /* 행위가 있으면 */
                }

                lMdcnExecFreq += sTask.sItem.lMdcnExecFreq;

                // && binds tighter than ||, so this reads as (positive sunhaeng and type "1" and
                // days below total plus sunhaeng) or type "2". The inner test then still needs a
                // positive sunhaeng for type "2". Example: type "1", t_kind_of_medcn 10, total 6
                // and sunhaeng 5 give 10 < 11, so "02" is inserted.
                if(dSunhangExistsFlag > 0 &&
                    (sTask.sItem.cPrscAdmType == "1" && t_kind_of_medcn < lMdcnExecFreq + dSunhangExistsFlag) ||
                    (sTask.sItem.cPrscAdmType == "2"))
                {
                    if(dSunhangExistsFlag > 0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X"); //시간
                    }
                }

                cc++;
                if(cc >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[cc];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            // The mode-1 sort just above runs before returning, so the caller gets the array in
            // mode-1 order, not mode-6 order.
            return(0);
        }

        /// <summary>
        /// Caches three flags and two sunhaeng values per cSpecSeqNo, and scales each row's daily
        /// quantity by 10 or 20 according to the ingredient code. The branches apply in order: no
        /// flag, flag 3 with a ceiling of 120, both sunhaeng values with 40 plus a total over 7,
        /// then flag 1 alone with 20. Two of these calls use fixed codes rather than codes derived
        /// from cRuleNo, and pass "X" instead of "N".
        /// </summary>
        private int tr_expert_check_3232090001(S_TASK[] sPrmTaskArr)   // 점토치료크라프트치료(정신보호)산식오류
        {
            char cChkFlag1 = 'N';  /* 약품처방여부 */
            char cChkFlag2 = 'N';  /* 약품처방여부 */
            char cChkFlag3 = 'N';  /* 역학조사산식 */
            long lMdcnExecFreq = 0;
            double dRuleFmlPcnt = 0;
            double dSunhangExistsFlag1 = 0;  /* 행위1 */
            double dSunhangExistsFlag2 = 0;  /* 행위2 */
            S_TASK sTask;
            int i;
            string strSpecSeqNo = new string(' ', 5);

            /* 초기값 설정 */
            i = 0;
            sTask = sPrmTaskArr[i];

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }


            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // The total restarts only when cSpecSeqNo changes, so it counts days across
                    // all rows of one claim.
                    lMdcnExecFreq = 0;
                    cChkFlag1 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cChkFlag2 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cChkFlag3 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    dSunhangExistsFlag1 = tr_expert_sunhaeng_exists(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    dSunhangExistsFlag2 = tr_expert_sunhaeng_exists(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                }

                // 기준이 되는 주처방은 각각 다름
                switch(sTask.sItem.cMainCompnCd.Trim())
                {
                    case "222201ATE" :
                    // For example, 222201ATB at 13 per day gives 130, which exceeds the 120
                    // ceiling. An unlisted code gives 0.
                    case "222201ATB" : dRuleFmlPcnt = sTask.sItem.fDdMqtyExecFreq * 10 ; break ;
                    case "222202ATE" :
                    case "222202ATB" : dRuleFmlPcnt = sTask.sItem.fDdMqtyExecFreq * 20 ; break ;
                    default : dRuleFmlPcnt = 0 ; break ;
                }

                lMdcnExecFreq += sTask.sItem.lMdcnExecFreq;

                if(cChkFlag1 != 'Y' && cChkFlag2 != 'Y' && cChkFlag3 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                } 
                else if(cChkFlag3 == 'Y')   /* 역학조사산식 */
                {
                    if(dRuleFmlPcnt > 120)
                    {
                        tr_expert_jrnae_msg(sTask, "32320902", "X", '1');
                    }
                } 
                else if(dSunhangExistsFlag1 > 0 && dSunhangExistsFlag2 > 0)
                {
                    // Example: 222202ATB at 2 per day gives 40, which meets >= 40. The insert then
                    // runs once the claim total reaches 8; at 7 it does not.
                    if(dRuleFmlPcnt >= 40  && lMdcnExecFreq > 7)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, "32320902", "B", "X");
                    }
                } 
                else if(cChkFlag1 == 'Y' && cChkFlag2 != 'Y' && dRuleFmlPcnt > 20)
                {
                    // Example: 222201ATB at 3 per day gives 30, which is over 20. This branch is
                    // reached only when flag 3 is not 'Y' and the two sunhaeng values are not both
                    // positive.
                    tr_expert_jrnae_msg(sTask, "32320901", "X", '1');
                }

                i++;
                if(i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return(0);
        }

        /// <summary>
        /// Caches three "I" flags per cSpecSeqNo and scales the daily quantity by 30 or 15
        /// according to the ingredient code. With no flag, every row is inserted. With flag 3, the
        /// ceiling is 120. Without flag 3, the ceiling is 30.
        /// </summary>
        private int tr_expert_check_3232110001(S_TASK[] sPrmTaskArr)  // 환자평가치료(공신력)산식오류
        {
            char cChkFlag1 = 'N';  /* 약품처방여부 */
            char cChkFlag2 = 'N';  /* 약품처방여부 */
            char cChkFlag3 = 'N';  /* 역학조사산식 */
            long lMdcnExecFreq = 0;
            double dRuleFmlPcnt = 0;
            S_TASK sTask;
            int i;
            string strSpecSeqNo = new string(' ', 5);

            /* 초기값 설정 */
            i = 0;
            sTask = sPrmTaskArr[i];

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);

                    cChkFlag1 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cChkFlag2 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    cChkFlag3 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");

                    // These three results are not stored, and no branch below reads them.
                    tr_expert_sunhaeng_exists(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    tr_expert_sunhaeng_exists(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
                    tr_expert_sunhaeng_exists(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0003", "X", "Y"); 
                }

                lMdcnExecFreq += sTask.sItem.lMdcnExecFreq;

                // 기준이 되는 주처방은 각각 다름
                switch(sTask.sItem.cMainCompnCd.Trim())
                {
                    case "181301ACH" :
                    case "181301ATE" : 
                        dRuleFmlPcnt = sTask.sItem.fDdMqtyExecFreq * 30 ; break ;
                    case "181302ACH" :
                    case "181302ATE" :
                        dRuleFmlPcnt = sTask.sItem.fDdMqtyExecFreq * 15 ; break ;
                    default :
                        dRuleFmlPcnt = 0 ; break ;
                }

                if(cChkFlag1 != 'Y' && cChkFlag2 != 'Y' && cChkFlag3 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                } 
                else if(cChkFlag3 == 'Y' && dRuleFmlPcnt > 120)
                {
                    // Example: 181301ACH at 5 per day gives 150, which is over 120, so the PREC_01
                    // message is sent. At 3 per day it gives 90, and nothing is sent, because the
                    // 30 limit applies only when flag 3 is not 'Y'.
                    tr_expert_jrnae_msg(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if(cChkFlag3 != 'Y' && dRuleFmlPcnt > 30)
                {
                    // Example: 181302ATE at 3 per day gives 45, which is over 30, so "02" is sent.
                    // A code outside the switch scales to 0 and never reaches either limit.
                    tr_expert_jrnae_msg(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }

                i++;
                if(i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return(0);
        }

        /// <summary>
        /// Always sorts with mode 6 and groups rows by cRuleNo, cSpecSeqNo and cMprscGrantNo
        /// together. Per group it gets an in/out day count, an "I"-style flag in "B" mode and a
        /// sunhaeng value, and it collects distinct cDivCd values. The PREC_01 insert fires from
        /// the second distinct value onward; otherwise the day count is compared with the group
        /// total plus the sunhaeng value.
        /// </summary>
        private int tr_expert_check_3232130001(S_TASK[] sPrmTaskArr)  // 정신치료산식오류
        {
            char cChkFlag1 = 'N';        // 입원여부
            S_TASK sTask;
            int i;
            long lMdcnExecFreq = 0;
            double dSunhangExistsFlag1 = 0;  /* 행위 */
            int cnt_of_inOutDay = 0;
            string strSpecSeqNo     = new string(' ', 5);
            string strBasicRuleNo   = new string(' ', 10);
            string strBasicRuleNo2  = new string(' ', 13);
      
            // StringDictionary compares keys without regard to case, so cDivCd values that differ
            // only in letter case count as one. A null cDivCd would make ContainsKey throw
            // ArgumentNullException.
            System.Collections.Specialized.StringDictionary sd = new System.Collections.Specialized.StringDictionary();

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.cRuleNo, strBasicRuleNo, 10) != 0 || 
                    TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0 ||
                    TF.StrNCmp(sTask.sItem.cMprscGrantNo, strBasicRuleNo2, 13) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TF.StrNCpy(ref strBasicRuleNo, sTask.cRuleNo, 10);
                    TF.StrNCpy(ref strBasicRuleNo2, sTask.sItem.cMprscGrantNo, 13);

                    cnt_of_inOutDay = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);

                    cChkFlag1 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "B", "X");
                    dSunhangExistsFlag1 = tr_expert_sunhaeng_exists(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "T");

                    // Clearing the dictionary and the total on each new group keeps values from
                    // different groups from adding up.
                    sd.Clear();
                    lMdcnExecFreq = 0;
                }

                lMdcnExecFreq += sTask.sItem.lMdcnExecFreq;

                if(!sd.ContainsKey(sTask.sItem.cDivCd))
                {
                    sd.Add(sTask.sItem.cDivCd, string.Empty);
                }                   

                // Example: cDivCd values A, A and B in one group give counts of 1, 1 and 2. Only
                // the third row, and any later row of that group, gets the PREC_01 insert; the
                // first two fall through to the day-count test.
                if(sd.Count > 1) //진료과가 2과목 이상인경우 ⇒ 정신치료치료를 모과씩 점수 나누어 달라고 조청함. 08.07.17
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (dSunhangExistsFlag1 > 0 && cnt_of_inOutDay > lMdcnExecFreq + dSunhangExistsFlag1 && cChkFlag1 == 'Y')
                {
                    // Example: cnt_of_inOutDay 10, total 3 and sunhaeng 5 give 10 > 8, so "02" is
                    // inserted. This also needs the lookup flag to be 'Y'.
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;
                if(i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            return(0);
        }

        /// <summary>
        /// Caches one "I" flag per cSpecSeqNo and cRuleNo group. A daily quantity above 8 always
        /// inserts PREC_01, whatever the flag. Otherwise a missing flag inserts "02", so a row gets
        /// at most one insert.
        /// </summary>
        private int tr_expert_check_3234030001(S_TASK[] sPrmTaskArr)  // 작업치료산식오류
        {
            char cChkFlag1 = 'N';        // 입원여부
            S_TASK sTask;
            int i;
            string strSpecSeqNo     = new string(' ', 5);
            string strBasicRuleNo   = new string(' ', 10);

            /* 초기값 설정 */
            i = 0;
            sTask = sPrmTaskArr[i];

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0 ||
                    TF.StrNCmp(sTask.cRuleNo, strBasicRuleNo, 10) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TF.StrNCpy(ref strBasicRuleNo, sTask.cRuleNo, 10);

                    cChkFlag1 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                if(sTask.sItem.fDdMqtyExecFreq > 8)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                } 
                else if(cChkFlag1 != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }

                i++;
                if(i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return(0);
        }

        /// <summary>
        /// Always sorts with mode 6 and groups rows by rule number, cSpecSeqNo and cMprscGrantNo.
        /// It inserts PREC_01 for each row from the group's second distinct cDivCd onward, unless
        /// the flag is 'Y'.
        /// </summary>
        private int tr_expert_check_3234040001(S_TASK[] sPrmTaskArr)  // 중복 입원인 경우
        {
            char cChkFlag1 = 'N';        // 입원여부
            S_TASK sTask;
            int i;
            string strSpecSeqNo     = new string(' ', 5);
            string strBasicRuleNo   = new string(' ', 10);
            string strBasicRuleNo1  = new string(' ', 13);
            System.Collections.Specialized.StringDictionary sd = new System.Collections.Specialized.StringDictionary();


            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.cRuleNo, strBasicRuleNo, 10) != 0 || 
                    TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0 ||
                    TF.StrNCmp(sTask.sItem.cMprscGrantNo, strBasicRuleNo1, sTask.sItem.cMprscGrantNo.Length) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TF.StrNCpy(ref strBasicRuleNo, sTask.cRuleNo, 10);
                    TF.StrNCpy(ref strBasicRuleNo1, sTask.sItem.cMprscGrantNo, sTask.sItem.cMprscGrantNo.Length);

                    // strBasicRuleNo now holds the ten characters just copied from cRuleNo. Only
                    // these two rule numbers run the lookup; any other rule keeps cChkFlag1 at
                    // 'N', so two distinct cDivCd values always lead to the insert.
                    if(strBasicRuleNo == "3239200001"  || strBasicRuleNo == "3239190001")
                    {
                        cChkFlag1 = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    }
                    else
                    {
                        cChkFlag1 = 'N';
                    }
                    sd.Clear();
                }

                if(!sd.ContainsKey(sTask.sItem.cDivCd))
                {
                    sd.Add(sTask.sItem.cDivCd, string.Empty);
                }

                if(cChkFlag1 != 'Y' && sd.Count > 1) //진료과별로 수가적용한 경우⇒진단검사 및 입원료
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }

                i++;
                if(i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            return(0);
        }

        /// <summary>
        /// Always sorts with mode 6 and groups rows as the checks above do. Per group it gets the
        /// age and one flag. The rules apply in priority order: missing flag, group total over 5,
        /// ingredient daily limit, then a message for age 18 or under. Each row gets at most one
        /// outcome.
        /// </summary>
        private int tr_expert_check_3239260001(S_TASK[] sPrmTaskArr)  // 게임중독 치료비 입력 적정성 평가기준
        {
            char cAgeCutChkFlag = 'N';  
            S_TASK sTask;
            int i;
            int tAge = 0;
            long lMdcnExecFreq = 0;
            string strSpecSeqNo         = new string(' ', 5);
            string strBasicRuleNo       = new string(' ', 10);
            string strBasicRuleNo2      = new string(' ', 13);

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.cRuleNo, strBasicRuleNo, 10) != 0 || 
                    TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0 ||
                    TF.StrNCmp(sTask.sItem.cMprscGrantNo, strBasicRuleNo2, sTask.sItem.cMprscGrantNo.Length) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TF.StrNCpy(ref strBasicRuleNo, sTask.cRuleNo, 10);
                    TF.StrNCpy(ref strBasicRuleNo2, sTask.sItem.cMprscGrantNo, sTask.sItem.cMprscGrantNo.Length);

                    lMdcnExecFreq = 0;

                    tAge = tr_Expert_gc_get_age(sTask);
                    cAgeCutChkFlag = tr_expert_sang_exists_check(sTask, 
                        TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                lMdcnExecFreq += sTask.sItem.lMdcnExecFreq;

                if(cAgeCutChkFlag != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                } 
                else if(lMdcnExecFreq > 5)
                {
                    // Example: rows of 3 and 3 days give a total of 6 on the second row. From then
                    // on, every later row of the group takes this branch, and the ingredient and
                    // age tests are skipped.
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                } 
                else if
                  (
                   (TF.StrNCmp(sTask.sItem.cMainCompnCd, "193701ATB", 9) == 0 && sTask.sItem.fDdMqtyExecFreq > 6) || 
                   (TF.StrNCmp(sTask.sItem.cMainCompnCd, "193708ATR", 9) == 0 && sTask.sItem.fDdMqtyExecFreq > 2) 
                  ) 
                {
                    // Example: 193701ATB at 7 per day is over its limit of 6, and 193708ATR at 3
                    // is over its limit of 2. Each code is matched on its first 9 characters.
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                } 
                else if(tAge <= 18)
                {
                    // Age 18 itself qualifies. The age is used only when no insert applied to the
                    // row.
                    tr_expert_jrnae_msg(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                i++;
                if(i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            return(0);
        }

        /// <summary>
        /// Always sorts with mode 6 and groups rows by cRuleNo and cSpecSeqNo. Per group it caches
        /// the age, the clause class and one flag. Each row's daily quantity is scaled by a
        /// per-ingredient factor and tested against 30, then the total is tested against 7 for
        /// clause class '2', then the age.
        /// </summary>
        private int tr_expert_check_3239270001(S_TASK[] sPrmTaskArr)  // 전문의모임,SC,임상심리사 치료횟수
        {
            char cAgeCutChkFlag = 'N';  
            S_TASK sTask;
            int i;
            char cBunryuGi = 'N';
            int tAge = 0;
            long lMdcnExecFreq = 0;
            double du1Qty = 0;
            string strSpecSeqNo                                            = new string(' ', 5);
            string strBasicRuleNo                                        = new string(' ', 10);

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 6);

            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.cRuleNo, strBasicRuleNo, 10) != 0 || 
                    TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TF.StrNCpy(ref strBasicRuleNo, sTask.cRuleNo, 10);

                    tAge = tr_Expert_gc_get_age(sTask);
                    cBunryuGi = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
                    lMdcnExecFreq = 0;

                    cAgeCutChkFlag = tr_expert_sang_exists_check(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // Unlike the other ingredient switches, this one matches cMainCompnCd without
                // Trim. A padded code therefore falls to the factor 0 and never exceeds 30.
                switch(sTask.sItem.cMainCompnCd)
                {
                    case "148401ALQ": du1Qty = 0.133; break;
                    case "148402ATB":                      // 사회적기술향상치료A, 30분
                    case "148501ATB":                      // 사회적기술향상치료A, 30분
                    case "148402AGN":                      // 사회적기술향상치료A, 30분
                    case "148402APD": du1Qty = 10; break;  // 사회적기술향상치료A, 30분
                    case "148403ASS": du1Qty = 1; break;   // 사회적기술향상치료B, 30분
                    default: du1Qty = 0; break;
                }

                lMdcnExecFreq += sTask.sItem.lMdcnExecFreq;

                if(cAgeCutChkFlag != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if(sTask.sItem.fDdMqtyExecFreq * du1Qty > 30)
                {
                    // Example: 148402ATB at 4 per day gives 40, which is over 30. 148401ALQ needs
                    // about 226 per day, since 226 × 0.133 = 30.058 while 225 gives 29.925.
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if(lMdcnExecFreq > 7 && cBunryuGi == '2')
                {
                    // Example: rows of 4 and 4 days give a total of 8 on the second row. That
                    // exceeds 7, so the row is inserted if the claim's clause class is '2'.
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "03", "B", "X");
                } 
                else if(tAge < 12 && TF.RMidX(strBasicRuleNo, 1, 2) == CONST_STR_PREC_01)
                {
                    // Requires age under 12, so 12 itself does not qualify. The two characters
                    // RMidX takes from the group's rule number must also equal CONST_STR_PREC_01.
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6) + "04", "B", "X");
                }
                i++;
                if(i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            return(0);
        }

        /// <summary>
        /// Runs no lookups: within the walk, every row with a daily quantity above 1 gets the
        /// PREC_01 insert.
        /// </summary>
        private int tr_expert_check_3235000001(S_TASK[] sPrmTaskArr)  /* 외국인 전용 코드 치과치료및마취료 중복계산 */
        {
            S_TASK sTask;
            int i;
            string strSpecSeqNo      = new string(' ', 5);
            string strBasicRuleNo    = new string(' ', 10);

            /* 초기값 설정 */
            i = 0;
            sTask = sPrmTaskArr[i];

            /* 정렬 (reference by comma_Rule_No_tbw_1) */
            if(cIsSort == 'Y')
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            /* 기준이 되는 주처방은 각각 다름 : GET_BASIC_RECORD(FETCH) */
            i = 0;
            sTask = sPrmTaskArr[i];
            do
            {
                /* 중복 읽음 방지(Multi DB field) */
                if(TF.StrNCmp(sTask.sItem.cSpecSeqNo, strSpecSeqNo, 5) != 0 ||
                    TF.StrNCmp(sTask.cRuleNo, strBasicRuleNo, 10) != 0)
                {
                    TF.StrNCpy(ref strSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TF.StrNCpy(ref strBasicRuleNo, sTask.cRuleNo, 10);
                }


                // Example: a daily quantity of 2 inserts, while exactly 1 does not.
                if(sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TF.MidX(sTask.cRuleNo, 1, 6)+CONST_STR_PREC_01, "B", "X");
                }

                i++;
                if(i >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[i];   //다음로우를 sTask에 셋팅하고

            } while(TF.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return(0);
        }
        #endregion
    }
}
