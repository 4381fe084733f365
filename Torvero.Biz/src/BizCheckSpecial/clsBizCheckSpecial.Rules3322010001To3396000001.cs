/*
 * Each method here checks one group of tasks against a rule code, and all of them follow one
 * shape. The method optionally sorts the S_TASK array when cIsSort is 'Y', then walks it from
 * index 0. Most stop at the array end or at the first later task whose cRuleNo differs from
 * strRuleNum in its first ten characters; the last method walks to the array end. Lookups that
 * depend only on the spec (first five characters of cSpecSeqNo), and in some methods also on the
 * rule, run once and are kept in locals for the following tasks. A chain of if/else tests then
 * makes at most one tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg call per task, and every
 * method returns 0.
 */
using System;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        #region TR_EXPERT_CHECK_3322010001 : 33220101(항생물질),33220103(조합성항생제),33220104(결핵치료제),33220105(말라리아치료제),33220106(기생충박멸제) 
        /// <summary>
        /// 33220101(항생물질),33220103(조합성항생제),33220104(결핵치료제),33220105(말라리아치료제),33220106(기생충박멸제)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3322010001()" return="0">
        /// <desc>33220101(항생물질),33220103(조합성항생제),33220104(결핵치료제),33220105(말라리아치료제),33220106(기생충박멸제)</desc>
        /// </remarks>
        private int tr_expert_check_3322010001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33220101(항생물질),33220103(조합성항생제),33220104(결핵치료제),33220105(말라리아치료제),33220106(기생충박멸제)
            //***********************************************************************
            
            char c_has1     = 'N'   ;
            // The three flags hold the lookups for sub-rules 0001, 0002 and 0003 of the current
            // spec. They start as 'N' and are replaced only when a new spec is seen, so every task
            // of one spec reuses them.
            char c_has2     = 'N'   ;
            char c_has3     = 'N'   ;
            long l_tot_freq =  0    ;
            S_TASK s_task ;
            int    n_idx  ;

            // A previous-spec key of five spaces makes the first task run the lookups at once,
            // unless its own cSpecSeqNo begins with five spaces.
            string s_prev_spec = "".PadRight(5) ;


            n_idx = 0 ;
            // Index 0 is read with no length check, so the array must hold at least one task or
            // this line throws IndexOutOfRangeException.
            s_task = sPrmTaskArr[n_idx];

            // nTaskCnt is passed by ref, so the sort may change that shared field. The first task
            // is fetched again below so the loop starts from whatever sits at index 0 after the
            // sort.
            if( this.cIsSort == 'Y' ) {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0 ;
            s_task = sPrmTaskArr[n_idx];
            do {
                // Only the first five characters of cSpecSeqNo are compared. A change there
                // re-runs every lookup and clears the running total.
                if( TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0 ) {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5) ;
                    // The sub-rule code is the MidX piece of cRuleNo plus a four-digit suffix. The
                    // returned char is only ever compared with 'Y', so any other value counts as
                    // absent.
                    c_has1 = tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    c_has2 = tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    c_has3 = tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0003", "I", "X");
                    // The results of these two tr_expert_sunhaeng_exists calls are not kept; the
                    // chain below reads only the three flags and the total.
                    tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "X", "Y");
                    l_tot_freq = 0;
                }

                // l_tot_freq is reset when the spec changes, so it is a running total over the
                // tasks of one spec. The "> 28" check below therefore sees the sum of that spec's
                // earlier tasks too.
                l_tot_freq = l_tot_freq + s_task.sItem.lMdcnExecFreq ;

                // The tests overlap, so their order decides the outcome. Trace: c_has1 'N', c_has2
                // 'N', c_has3 'Y' with a running total of 30 gives the 33220104 message. With a
                // total of 20 the second test fails and the fourth matches, giving 33220106. When
                // c_has1 and c_has3 are both 'Y', no branch matches.
                if( c_has1 != 'Y' && c_has2 != 'Y' && c_has3 != 'Y'  ) {

                    // Here the codes are fixed literals, not built from cRuleNo as in the later
                    // methods.
                    this.tr_expert_jrnae_jojung_insert(s_task, "33220101", "B", "X");

                } else if ( c_has1 != 'Y' && c_has2 != 'Y' && c_has3 == 'Y' && l_tot_freq > 28 ) {

                    this.tr_expert_jrnae_msg(s_task, "33220104", "X", '1'); 

                } else if( c_has1 == 'Y' && c_has2 != 'Y' && c_has3 != 'Y'  ) {
                    
                    this.tr_expert_jrnae_msg(s_task, "33220105", "X", '1');
                            
                } else if( c_has1 != 'Y' && (c_has2 == 'Y' || c_has3 == 'Y') ) {
                
                    this.tr_expert_jrnae_msg(s_task, "33220106", "X", '1');

                } else if ( (c_has1 == 'Y' || c_has2 == 'Y') && (c_has3 != 'Y') ){

                    this.tr_expert_jrnae_msg(s_task, "33220103", "X", '1');
                }

                // The index moves first and the length check ends the loop at the array end. The
                // next element is therefore read only when it exists.
                n_idx = n_idx + 1 ;
                if ( n_idx >= sPrmTaskArr.Length ) {
                    break;
                }
                // The loop continues only while this newly read task's cRuleNo matches strRuleNum
                // in ten characters. The test sits at the bottom of the do loop, so index 0 is
                // processed even if it does not match.
                s_task = sPrmTaskArr[n_idx];
            } while ( TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0 );
            // The result is 0 on every path. Outcomes leave this method only through the insert
            // and message calls.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_3332020001 : 33320201(갑상선기능강화제),33320202(갑상선기능강화제복합제),33320203(갑상선기능강화제 2개이상중복)
        /// <summary>
        /// 33320201(갑상선기능강화제),33320202(갑상선기능강화제복합제),33320203(갑상선기능강화제 2개이상중복)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3332020001()" return="0">
        /// <desc>33320201(갑상선기능강화제),33320202(갑상선기능강화제복합제),33320203(갑상선기능강화제 2개이상중복)</desc>
        /// </remarks>
        private int tr_expert_check_3332020001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33320201(갑상선기능강화제),33320202(갑상선기능강화제복합제),33320203(갑상선기능강화제 2개이상중복)
            //***********************************************************************

            S_TASK s_task ;

            // Rule codes are built once from the first task, before any sort. The only per-spec
            // state is d_cnt, taken from tr_expert_sunhaeng_exists with "T" as its last argument.
            int    n_idx ;
            string s_prev_spec = "".PadRight(5);
            string s_rule_01, s_rule_02, s_rule_03, s_sunhaeng_rule;
            double d_cnt = 0;

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            // CONST_STR_PREC_01, "02" and "03" are each appended to the same MidX piece to give
            // the three codes used below. s_sunhaeng_rule instead takes the four-digit suffix
            // "0001".
            s_rule_01 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            s_rule_02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02";
            s_rule_03 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03";
            s_sunhaeng_rule = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";

            // If the sort moves a different task to index 0, the codes above still come from the
            // task that was there before.
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);

                    // The count is held as a double and stays in place until the spec changes, so
                    // all tasks of one spec share it.
                    d_cnt = this.tr_expert_sunhaeng_exists(s_task, s_sunhaeng_rule, "X", "T");
                }

                // Trace: d_cnt 0 gives rule 01 whatever the quantity. d_cnt 2 with fDdMqtyExecFreq
                // 1.5 gives rule 02. d_cnt 2 with quantity 1 in an array of 3 gives rule 03, since
                // 3 > 2. d_cnt 3 with quantity 1 in that array gives nothing.
                if (d_cnt == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, s_rule_01, "B", "X");
                }
                else if (s_task.sItem.fDdMqtyExecFreq > 1)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, s_rule_02, "B", "X");
                }
                else if (sPrmTaskArr.Length > d_cnt)
                {
                    // sPrmTaskArr.Length counts every element of the array, including tasks of
                    // other rules or specs that this loop never visits.
                    this.tr_expert_jrnae_jojung_insert(s_task, s_rule_03, "B", "X");
                }
                

                // This is the same end-of-array stop as above; the loop never reads past the last
                // element.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);
            // The method returns 0 whatever was inserted.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_3332030001 : 33320301(항갑상선제)
        /// <summary>
        /// 33320301(항갑상선제)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3332030001()" return="0">
        /// <desc>33320301(항갑상선제)</desc>
        /// </remarks>
        private int tr_expert_check_3332030001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33320301(항갑상선제)
            //***********************************************************************

            S_TASK s_task ;

            // A single per-spec count from tr_expert_susul_exists decides every task. A count of 0
            // flags the task under rule 01, and any other value leaves it alone.
            int    n_idx ;
            long   l_susul_cnt = 0;
            string s_prev_spec  = "".PadRight(5);

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            // s_rule_01 is built from index 0 before the optional sort, so it reflects the rule of
            // the task first in the array at that moment.
            string s_rule_01    = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01;


            if (this.cIsSort == 'Y')
            {
                // The sort runs after the rule code is fixed; only the loop start below sees its
                // effect.
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            // n_idx and s_task are read again after the sort, so the first pass uses the
            // sorted first task.
            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);

                    // s_prev_spec is passed right after being refreshed, so the lookup gets the
                    // current task's five-character spec key. The second argument is an empty
                    // string.
                    l_susul_cnt = this.tr_expert_susul_exists(s_prev_spec, "");
                }

                // l_susul_cnt keeps its value across tasks of the same spec, so the lookup runs
                // once per spec rather than once per task.
                if (l_susul_cnt == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, s_rule_01, "B", "X");
                }

                // The loop ends at the array end or at the first task of another rule.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        }

        #endregion
        #region TR_EXPERT_CHECK_3333000001 : 33330001(이뇨제) 
        /// <summary>
        /// 33330001(이뇨제) 
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3333000001()" return="0">
        /// <desc>33330001(이뇨제) </desc>
        /// </remarks>
        private int tr_expert_check_3333000001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33330001(이뇨제) 
            //***********************************************************************

            int    i_age = 0    ;
            // The per-spec values are age, an end-date string, three 'I' flags for sub-rules 0001
            // to 0003, and two counts. All of them are refreshed only when the five-character spec
            // changes.
            char   c_has = 'N'  ;
            char   i_has = 'N'  ;
            char   l_has = 'N'  ;
            double d_cnt = 0    ;
            double d_sn_cnt = 0 ;
            string ls_end_dt = string.Empty ;

            S_TASK s_task ;

            int    n_idx ;

            string s_prev_spec = "".PadRight(5);

            // The sort happens before the first read here, so every later step sees the sorted
            // order.
            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);

                    // Age and end date come from the task and its item, but they are fetched once
                    // per spec, so all tasks of one spec share the first task's values.
                    i_age    = tr_Expert_gc_get_age(s_task);
                    ls_end_dt= tr_Expert_ge_get_from_end_date(s_task.sItem);

                    c_has = tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    i_has = tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    l_has = tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0003", "I", "X");

                    // d_cnt belongs to sub-rule 0001 and d_sn_cnt to sub-rule 0002. Both are only
                    // ever compared with 0.
                    d_cnt    = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    d_sn_cnt = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "X", "Y");

                }

                // The first test that matches wins. Trace: c_has 'Y', i_has 'N', d_cnt 0 and age
                // 45 fail the first two tests and match the third, giving a message under rule 01.
                // The same task at age 60 gets no call at all.
                if( c_has != 'Y' && i_has !='Y' && l_has != 'Y' && d_cnt == 0 ) {

                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

                } else if( i_has == 'Y' && d_sn_cnt > 0 && TrFuncs.StrNCmp(ls_end_dt, "20150701", 8) < 0 ) {

                    // The end-date test is a plain eight-character string comparison. ls_end_dt
                    // must be in the same fixed-width digit form as the literal for the ordering
                    // to hold, and only lower strings reach this insert.
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");

                } else if( c_has == 'Y' && d_cnt == 0 && i_age < 60 ) {

                    // Messages pass "N" and '1', while every insert in this method passes "B" and
                    // "X".
                    this.tr_expert_jrnae_msg(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

                } else if( i_has == 'Y' ) {

                    // This branch is reached when i_has is 'Y', the rule 02 insert test failed
                    // (d_sn_cnt is 0 or the end date is not below the literal), and the third test
                    // did not match.
                    this.tr_expert_jrnae_msg(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "N", '1');

                }

                // This is the usual index step and end-of-array stop.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);
            // The method returns 0 on every path.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_3333010001 : 33330101(칼륨보충제),33330102(칼슘제제 2개이상중복),33330103(칼륨제재 칼슘2개이상중복)
        /// <summary>
        /// 33330101(칼륨보충제),33330102(칼슘제제 2개이상중복),33330103(칼륨제재 칼슘2개이상중복)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3333010001()" return="0">
        /// <desc>33330101(칼륨보충제),33330102(칼슘제제 2개이상중복),33330103(칼륨제재 칼슘2개이상중복)</desc>
        /// </remarks>
        private int tr_expert_check_3333010001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33330101(칼륨보충제),33330102(칼슘제제 2개이상중복),33330103(칼륨제재 칼슘2개이상중복)
            //***********************************************************************

            char c_has1 = 'N';
            // Here the flags are refreshed when either the spec or the rule number changes,
            // because the refresh test below compares both keys.
            char c_has2 = 'N';
            char c_has_b = 'N';
            S_TASK s_task ;

            int n_idx ;
            double d_cnt = 0;
            int    i_age = 0;
            string ls_end_dt = string.Empty;

            string s_prev_spec = "".PadRight(5);
            // Ten spaces as the previous-rule key work like the spec key: the first task always
            // causes a refresh, unless its fields begin with spaces.
            string s_prev_rule = "".PadRight(10);

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];
            do
            {
                // A new five-character spec or a new ten-character cRuleNo triggers the refresh.
                // Tasks of the same spec under another rule therefore get their own lookups.
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0 || TrFuncs.StrNCmp(s_task.cRuleNo, s_prev_rule, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_prev_rule, s_task.cRuleNo, 10);
                    ls_end_dt = tr_Expert_ge_get_from_end_date(s_task.sItem);


                    c_has1 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    c_has2 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    // c_has_b queries sub-rule 0001 again, but passes "B" where the two flags
                    // above pass "I", so it is a separate flag for the same code.
                    c_has_b = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "B", "X");
                    d_cnt = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");

                    // The age is read from the first task of each spec and rule pair.
                    i_age = tr_Expert_gc_get_age(s_task);

                }

                // Trace: c_has1 'Y', c_has2 'N', c_has_b 'N', d_cnt 0 and age 70 pass over the
                // first three tests and get a message under rule 01. At age 75 nothing fires. With
                // c_has1 'N' and c_has2 'Y' no branch matches.
                if (c_has1 != 'Y' && c_has2 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (c_has1 == 'Y' && c_has2 != 'Y' && c_has_b == 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (c_has1 == 'Y' && c_has2 != 'Y' && d_cnt > 0 && TrFuncs.StrNCmp(ls_end_dt, "20150701", 8) < 0)
                {
                    // Only tasks with c_has1 'Y' and c_has2 not 'Y' reach this test, with a
                    // nonzero d_cnt and an end date that sorts below the literal.
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03", "B", "X");
                }
                else if (c_has1 == 'Y' && i_age < 75)
                {
                    this.tr_expert_jrnae_msg(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                // The loop advances and stops at the array end.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);
            // The method returns 0 on every path.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_3322050001 : 33220501(구충제)
        /// <summary>
        /// 33220501(구충제)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3322050001()" return="0">
        /// <desc>33220501(구충제)</desc>
        /// </remarks>
        private int tr_expert_check_3322050001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33220501(구충제)
            //***********************************************************************

            char c_has1 = 'N';
            // There are two outcomes: rule 01 when neither flag is 'Y', and rule 02 under a
            // four-part test. Any other case gets no call.
            char c_has2 = 'N';
            S_TASK s_task;
            int n_idx;
            double d_cnt = 0;
            string s_prev_spec = "".PadRight(5);

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);

                    c_has1 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    c_has2 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    // d_cnt is taken once per spec and is read only in the rule 02 test.
                    d_cnt = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                }

                // The && chain in the second test short-circuits. tr_expert_special_fetch, with
                // "MT002" and "V001|V003|V005" as given, runs only for tasks with c_has1 not 'Y'
                // and c_has2 'Y'. It runs per task, not per spec, and only a 'Y' result blocks
                // rule 02.
                if (c_has1 != 'Y' && c_has2 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (c_has1 != 'Y' && c_has2 == 'Y' &&
                        this.tr_expert_special_fetch(s_task, "MT002", "V001|V003|V005", false) != 'Y' &&
                        d_cnt == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                // The loop advances and stops at the array end.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);
            // The method returns 0 on every path.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_3333020001 : 33330201(복합철제),33330202(철제제제복합성분),33330203(철제제제복합성분 3개이상중복)
        /// <summary>
        /// 33330201(복합철제),33330202(철제제제복합성분),33330203(철제제제복합성분 3개이상중복)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3333020001()" return="0">
        /// <desc>33330201(복합철제),33330202(철제제제복합성분),33330203(철제제제복합성분 3개이상중복)</desc>
        /// </remarks>
        private int tr_expert_check_3333020001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33330201(복합철제),33330202(철제제제복합성분),33330203(철제제제복합성분 3개이상중복)
            //***********************************************************************

            char c_has1 = 'N';
            // The per-spec values are age, end date, three 'I' flags, one 'B' flag and two counts.
            // The refresh compares only the spec, not the rule number.
            char c_has2 = 'N';
            char c_has3 = 'N';
            char c_has_b = 'N';
            S_TASK s_task ;
            int    i_age = 0;
            int    n_idx;
            double d_cnt = 0;
            double d_sn_cnt = 0;
            string ls_end_dt = string.Empty;

            string s_prev_spec = "".PadRight(5);

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];
            // Rule codes are taken from the pre-sort first task. The loop starts from the task
            // read again after the sort.
            string s_rule_01 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string s_rule_02 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02";
            string s_rule_03 = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03";

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);

                    // The age and end date come from the first task of each spec.
                    i_age = this.tr_Expert_gc_get_age(s_task);
                    ls_end_dt = this.tr_Expert_ge_get_from_end_date(s_task.sItem);

                    c_has1 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    c_has2 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    c_has3 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0003", "I", "X");
                    // c_has_b queries sub-rule 0001 with "B", separately from c_has1, which
                    // queries the same code with "I".
                    c_has_b = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "B", "X");
                    d_cnt = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "Y");
                    d_sn_cnt = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "X", "Y");
                }

                // Trace: c_has1 'Y', c_has2 'N', c_has3 'N', d_cnt 0 and age 50 fail the first
                // three tests and match the fourth, giving a message under rule 01. The fourth
                // test ignores the flags, so it also covers tasks where only c_has3 is 'Y'.
                if (c_has1 != 'Y' && c_has2 != 'Y' && c_has3 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, s_rule_01, "B", "X");
                }
                else if (c_has2 == 'Y' && c_has_b == 'Y')
                {
                    // Rule 02 is inserted when both the 'I' flag of sub-rule 0002 and the 'B' flag
                    // of sub-rule 0001 are 'Y'.
                    this.tr_expert_jrnae_jojung_insert(s_task, s_rule_02, "B", "X");
                }
                else if (c_has2 == 'Y' && d_sn_cnt > 0 && TrFuncs.StrNCmp(ls_end_dt, "20150701", 8) < 0)
                {
                    // Here the end date must sort below the eight-character literal, and d_sn_cnt
                    // must be above 0.
                    this.tr_expert_jrnae_jojung_insert(s_task, s_rule_03, "B", "X");
                }
                else if (d_cnt == 0 && i_age < 60)
                {
                    this.tr_expert_jrnae_msg(s_task, s_rule_01, "N", '1');
                }
                else if (c_has2 == 'Y')
                {
                    // This branch is reached only when c_has2 is 'Y', both insert tests for it
                    // failed, and the age test above did not match.
                    this.tr_expert_jrnae_msg(s_task, s_rule_02, "N", '1');
                }

                // The loop advances and stops at the array end.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            // The method returns 0 on every path.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_3349000001 : 33490001(백신류)
        /// <summary>
        /// 33490001(백신류)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3349000001()" return="0">
        /// <desc>33490001(백신류)</desc>
        /// </remarks>
        private int tr_expert_check_3349000001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33490001(백신류)
            //***********************************************************************

            S_TASK s_task ;
            // The only per-spec value is d_cnt. The component-code test is made for each task.
            int    n_idx ;

            string s_prev_spec = "".PadRight(5);

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            // The four codes are built from index 0 before the optional sort.
            string s_rule_01       = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01;
            string s_rule_02       = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02";
            string s_rule_03       = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03";
            string s_sunhaeng_rule = TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001";

            double d_cnt = 0;

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);

                    // The count is kept until the five-character spec changes.
                    d_cnt = this.tr_expert_sunhaeng_exists(s_task, s_sunhaeng_rule, "X", "Y");
                }

                // The component check comes first, so a task whose cMainCompnCd begins with
                // "362200CIS" gets rule 03 whatever d_cnt or its quantity. Otherwise d_cnt 0 gives
                // rule 01, and a nonzero d_cnt with fDdMqtyExecFreq above 1 gives rule 02. For
                // example, d_cnt 1 with quantity 1 gives nothing.
                if (TrFuncs.StrNCmp(s_task.sItem.cMainCompnCd, "362200CIS", 9) == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, s_rule_03, "B", "X");
                }
                else if (d_cnt == 0)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, s_rule_01, "B", "X");
                }
                else if (s_task.sItem.fDdMqtyExecFreq > 1)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, s_rule_02, "B", "X");
                }

                // The loop advances and stops at the array end.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            // The method returns 0 on every path.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_4332010001 : 43320101(수액제 복합중복)
        /// <summary>
        /// 43320101(수액제 복합중복)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_4332010001()" return="0">
        /// <desc>43320101(수액제 복합중복)</desc>
        /// </remarks>
        private int tr_expert_check_4332010001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 43320101(수액제 복합중복)
            //***********************************************************************

            S_TASK s_task ;
            // There are no lookups and no per-spec state here; each task is judged alone by its
            // fDdMqtyExecFreq.
            int    n_idx = 0;

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            do
            {
                // The test is strictly above 3.0: quantity 3.0 gives nothing, while 3.5 gives a
                // message under rule 01.
                if (s_task.sItem.fDdMqtyExecFreq > 3.0)
                {
                    this.tr_expert_jrnae_msg(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                // The loop advances and stops at the array end.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            // The method returns 0 on every path.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_3392060001 : 33920601(고지혈증치료제 2개이상 중복)
        /// <summary>
        /// 33920601(고지혈증치료제 2개이상 중복)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3392060001()" return="0">
        /// <desc>33920601(고지혈증치료제 2개이상 중복)</desc>
        /// </remarks>
        private int tr_expert_check_3392060001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33920601(고지혈증치료제 2개이상 중복)
            //***********************************************************************

            char c_has1 = 'N';

            // The age and c_has1 are refreshed when the spec or the rule number changes.
            int i_age = 0;

            string s_prev_spec = "".PadRight(5);
            string s_prev_rule = "".PadRight(10);

            S_TASK s_task ;

            int    n_idx ;

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0 || TrFuncs.StrNCmp(s_task.cRuleNo, s_prev_rule, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_prev_rule, s_task.cRuleNo, 10);

                    // The age is taken from the first task of each spec and rule pair.
                    i_age = this.tr_Expert_gc_get_age(s_task);

                    c_has1 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // c_has1 'Y' always gives rule 01. Otherwise, at age 13 a quantity of 7 gives
                // nothing, because the age branch is taken and its inner test needs more than 8.
                // At age 12 the same quantity gives rule 03.
                if (c_has1 == 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (i_age > 12)
                {
                    // The nested if keeps tasks above age 12 from falling through to the lower
                    // threshold test below.
                    if (s_task.sItem.fDdMqtyExecFreq > 8)
                    {
                        this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                    }
                }
                else if (s_task.sItem.fDdMqtyExecFreq > 6)
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03", "B", "X");
                }

                // The loop advances and stops at the array end.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);
            // The method returns 0 on every path.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_3394000001 : 33940001(피부과 연고류)
        /// <summary>
        /// 33940001(피부과 연고류)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3394000001()" return="0">
        /// <desc>33940001(피부과 연고류)</desc>
        /// </remarks>
        private int tr_expert_check_3394000001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33940001(피부과 연고류)
            //***********************************************************************

            char c_has1 = 'N';
            // The three flags and the end date are refreshed when the spec or the rule number
            // changes.
            char c_has2 = 'N';
            char c_has3 = 'N';

            string ls_end_dt    = string.Empty;
            string s_prev_spec  = "".PadRight(5);
            string s_prev_rule  = "".PadRight(10);

            S_TASK s_task ;
            int    n_idx ;



            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0 || TrFuncs.StrNCmp(s_task.cRuleNo, s_prev_rule, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_prev_rule, s_task.cRuleNo, 10);

                    // The end date is read from the first task's item for each spec and rule pair.
                    ls_end_dt = this.tr_Expert_ge_get_from_end_date(s_task.sItem);

                    c_has1 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    c_has2 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0002", "I", "X");
                    c_has3 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0003", "I", "X");

                }

                // c_has1 'Y' takes precedence over the other flags. The threshold then depends on
                // where ls_end_dt sorts against the eight-character literal: below it, more than 6
                // triggers rule 02; otherwise, more than 8. A quantity of 7 therefore triggers
                // rule 02 only for the lower end dates.
                if (c_has1 == 'Y')
                {
                    // 크림제 적용일자 청구여부에 따른 1일 사용량 6g 기준 처리
                    if (TrFuncs.StrNCmp(ls_end_dt, "20110325", 8) < 0)
                    {
                        if (s_task.sItem.fDdMqtyExecFreq > 6)
                        {
                            this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                    }
                    else
                    {
                        if (s_task.sItem.fDdMqtyExecFreq > 8)
                        {
                            this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                        }
                    }
                }
                else if (c_has2 == 'Y')
                {
                    // This branch is reached only with c_has1 not 'Y'. A quantity above 2 gives
                    // rule 03, so 2 itself gives nothing.
                    if (s_task.sItem.fDdMqtyExecFreq > 2)
                    {
                        this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "03", "B", "X");
                    }
                }
                else if (c_has1 != 'Y' && c_has2 != 'Y' && c_has3 != 'Y')
                {
                    // c_has1 and c_has2 are already known not to be 'Y' here, so only c_has3
                    // decides. A task with only c_has3 'Y' gets no call.
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }


                // The loop advances and stops at the array end.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, strRuleNum, 10) == 0);
            // The method returns 0 on every path.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_3394020001 : 33940201(시력장애치료제 6개월이상 사용 필요)
        /// <summary>
        /// 33940201(시력장애치료제 6개월이상 사용 필요)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3394020001()" return="0">
        /// <desc>33940201(시력장애치료제 6개월이상 사용 필요)</desc>
        /// </remarks>
        private int tr_expert_check_3394020001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33940201(시력장애치료제 6개월이상 사용 필요)
            //***********************************************************************

            char c_has1 = 'N';

            S_TASK s_task ;

            int    n_idx;
            // i_inout_day, c_has1 and d_cnt are taken once per spec and rule pair. l_tot_freq
            // accumulates each task's lMdcnExecFreq on top of them.
            int    i_inout_day = 0;
            long   l_tot_freq = 0;
            double d_cnt = 0;
            string s_prev_spec = "".PadRight(5);
            string s_prev_rule = "".PadRight(10);



            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;
            s_task = sPrmTaskArr[n_idx];
            do
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0 || TrFuncs.StrNCmp(s_task.cRuleNo, s_prev_rule, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_prev_rule, s_task.cRuleNo, 10);

                    // tr_Expert_ge_inoutday receives the task's full cSpecSeqNo, not the
                    // five-character key copied above.
                    i_inout_day = this.tr_Expert_ge_inoutday(s_task.sItem.cSpecSeqNo);

                    c_has1 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                    // This call passes "T" as its last argument, as the second method does, where
                    // most others pass "Y".
                    d_cnt = this.tr_expert_sunhaeng_exists(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "X", "T");
                    l_tot_freq = 0;
                }

                // Like the cache, this running total is reset when the spec or rule changes.
                // Later specs do not inherit earlier frequencies.
                l_tot_freq = l_tot_freq + s_task.sItem.lMdcnExecFreq;

                // Trace: with c_has1 'Y', d_cnt 10 and i_inout_day 30, a running total of 25 gives
                // 35 > 30 and rule 02. A total of 15 gives 25, which is not above 30, so the task
                // gets a message under rule 01. With d_cnt 0 the message branch is taken whatever
                // the total.
                if (c_has1 != 'Y')
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (l_tot_freq + d_cnt > i_inout_day && d_cnt > 0)
                {
                    // The sum mixes long and double, so l_tot_freq is widened to double, and the
                    // int day count is widened too for the comparison.
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else
                {
                    this.tr_expert_jrnae_msg(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }

                // The loop advances and stops at the array end.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            } while (TrFuncs.StrNCmp(s_task.cRuleNo, this.strRuleNum, 10) == 0);
            // The method returns 0 on every path.
            return 0;
        }
        #endregion
        #region TR_EXPERT_CHECK_3396000001 : 33960001(관절염치료제) 
        /// <summary>
        /// 33960001(관절염치료제)
        /// </summary>
        /// <param name="sPrmTaskArr">처방기준 S_TASK</param>
        /// <returns>int</returns>
        /// <remarks public="int" target="$1" method="tr_expert_check_3396000001()" return="0">
        /// <desc>33960001(관절염치료제) </desc>
        /// </remarks>
        private int tr_expert_check_3396000001(S_TASK[] sPrmTaskArr)
        {
            //***********************************************************************
            // 33960001(관절염치료제) 
            //***********************************************************************

            S_TASK s_task ;
            // The loop here is for(;;) and stops only at the array end, so every task in the array
            // is checked whatever its cRuleNo or strRuleNum.
            int n_idx;

            char   c_has1  = 'N';
            string s_prev_spec = "".PadRight(5);
            string s_prev_rule = "".PadRight(10);

            n_idx = 0;

            s_task = sPrmTaskArr[n_idx];

            if (this.cIsSort == 'Y')
            {
                this.tr_expert_process_sort(sPrmTaskArr, ref this.nTaskCnt, 1);
            }

            n_idx = 0;

            s_task = sPrmTaskArr[n_idx];
            for ( ; ; )
            {
                if (TrFuncs.StrNCmp(s_task.sItem.cSpecSeqNo, s_prev_spec, 5) != 0 || TrFuncs.StrNCmp(s_task.cRuleNo, s_prev_rule, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref s_prev_spec, s_task.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref s_prev_rule, s_task.cRuleNo, 10);

                    // c_has1 is refreshed for each spec and rule pair and matters only when the
                    // component test below fails.
                    c_has1 = this.tr_expert_sang_exists_check(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "0001", "I", "X");
                }

                // Codes are compared whole after Trim, so surrounding spaces in cMainCompnCd do
                // not matter. The 249001 codes allow up to 4.5 and the 249002 codes up to 3, for
                // both suffixes. Example: "249002ATB" with quantity 3.5 gives rule 01 even when
                // c_has1 is 'Y'.
                if ((s_task.sItem.cMainCompnCd.Trim() == "249001ATB" && s_task.sItem.fDdMqtyExecFreq > 4.5) ||
                    (s_task.sItem.cMainCompnCd.Trim() == "249002ATB" && s_task.sItem.fDdMqtyExecFreq > 3) ||
                    (s_task.sItem.cMainCompnCd.Trim() == "249001ATD" && s_task.sItem.fDdMqtyExecFreq > 4.5) || 
                    (s_task.sItem.cMainCompnCd.Trim() == "249002ATD" && s_task.sItem.fDdMqtyExecFreq > 3))
                {
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (c_has1 != 'Y')
                {
                    // A task under its component threshold, or with another component code, gets
                    // rule 02 only when c_has1 is not 'Y'.
                    this.tr_expert_jrnae_jojung_insert(s_task, TrFuncs.MidX(s_task.cRuleNo, 1, 6) + "02", "B", "X");
                }

                // Without a rule test in the loop condition, this length check is the only exit.
                n_idx = n_idx + 1;
                if (n_idx >= sPrmTaskArr.Length)
                {
                    break;
                }
                s_task = sPrmTaskArr[n_idx];
            }
            // The method returns 0 on every path.
            return 0;
        }
		#endregion
	}
}
