/*
 * Runs a series of claim-item checks over an S_TASK array; each check method walks the array once
 * from index 0, most of them after sorting it with mode 1 when cIsSort is 'Y'. In most checks,
 * consecutive elements that share a 5-character spec sequence key form a group. At a group's start
 * the check fetches that group's limits through lookups such as tr_expert_sunhaeng_exists and
 * tr_Expert_ge_clause_cls. It then computes each element's amount as per-dose quantity times
 * execution count. Results go out as messages (tr_expert_jrnae_msg, tr_expert_jrnae_msg_all),
 * adjustment records (tr_expert_jrnae_jojung_insert) and code changes (tr_expert_change_code). The
 * class fields strRuleNum, cIsSort and nTaskCnt are shared by all checks, and the 0911080001 check
 * overwrites strRuleNum itself.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Torvero.BizCheckSpecial
{
    //================================================================
    // clsBizCheckSpecial : TrExpert에서 특수한 체크로직만 체크합니다.
    //================================================================
    public partial class clsBizCheckSpecial
    {
        /// <summary>
        /// 9-1-4 투약량/횟수 심사기준 [경구약제(비스포스포네이트제 제외)·경구용세포증식 억제제 제외]
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0911040001( S_TASK [] sPrmTaskArr )
        {
            // Allowed day count for the current group, looked up by the group's key only when the
            // group has a nonzero limit. The running nCheckSeqCnt is measured against it.
            int    nInOutDayCnt        = 0;
            double fMdcnExecFreqSum    = 0.0;
            // Excess of the running count over nInOutDayCnt for the element being trimmed. It is
            // held as a double, but it only ever receives whole-number differences.
            double fMdcnExecFreqSum01  = 0.0;
            // Clause class of the current group. Per-element checks run only while it is '1'.
            char   cIsCheck            = 'X' ;
            char   cTaskCheck          = 'N' ;
            // Result of tr_Expert_ge_get_from_end_date for the current group. It starts at -1 and
            // is reset to -1 for groups whose class is not '1'. The end-of-group totals therefore
            // run only for groups where that call returned 0.
            int    nEffDate            = -1 ;
            // Days added to the base limit of 3 when the group's end value lies past the second
            // cutoff. It is recomputed with TrFuncs.GetDayCnt at each class '1' group start.
            int    nCalibrationDayCnt  = 0 ;
            string cHospitalizationDate ;
            string cHospitalizationEndDate ;
            S_TASK sOldTask;
            S_TASK sTask;
            int    nLoopCnt;
            int    nCnt;

            // Key of the group being processed. It starts as five spaces, so the first element
            // opens a group unless its own key equals that blank.
            string cOldSpecSeqNo = "".PadRight(5);
            // Running total of lMdcnExecFreq over the group's counted elements. It is reset at
            // each group start.
            int nCheckSeqCnt=0;

            cHospitalizationDate = "";
            cHospitalizationEndDate = "";

            if ( cIsSort == 'Y' )
            {
                // The grouping below treats only adjacent elements with equal rule number and key
                // as one group, which is why the array is ordered first. nTaskCnt is passed by
                // reference, so the sort may update it.
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nCnt=nLoopCnt=0;
            // sTask keeps the first element of the current group and is handed to
            // tr_expert_ismonth_chunggu for every element in it, while sOldTask walks the array.
            sOldTask = sPrmTaskArr[nLoopCnt] ;
            sTask = sPrmTaskArr[nCnt] ;
            while( true )
            {

                // Group boundary: the rule number no longer matches strRuleNum, or the 5-character
                // key changed. The previous group is flushed before any new state is loaded, so
                // the flush still sees the previous group's dates, count, key and start index.
                if (TrFuncs.StrNCmp( sOldTask.cRuleNo, strRuleNum, 10 ) != 0 ||
                    TrFuncs.StrNCmp( sOldTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5 ) != 0 )
                {
                    if ( nEffDate == 0)
                    {
                        // The end-of-group totals apply only when the group's start value sorts
                        // before the first cutoff literal, compared on 8 characters as strings.
                        if ( TrFuncs.StrNCmp( cHospitalizationDate, "19970830", 8 ) < 0 )
                        {
                            // When the end value is past the second cutoff, the limit widens by
                            // nCalibrationDayCnt. For example, 10 calibration days give a limit of
                            // 13, so a total of 14 flags every element of the group from nCnt with
                            // 09110403.
                            if ( TrFuncs.StrNCmp( cHospitalizationEndDate, "19970900", 8 ) > 0 )
                            {// 전체투약량
                                if ( nCheckSeqCnt > 3 + nCalibrationDayCnt )
                                {
                                    tr_expert_jrnae_msg_all( sPrmTaskArr, nCnt, cOldSpecSeqNo, 
                                        "ALL", "09110403", "X", '1' );
                                }
                            }
                            else
                            {
                                // Otherwise the fixed limit of 3 applies: a total of 4 or more
                                // flags the whole group with 09110402.
                                if ( nCheckSeqCnt > 3 )
                                {
                                    tr_expert_jrnae_msg_all( sPrmTaskArr, nCnt, cOldSpecSeqNo, 
                                        "ALL", "09110402", "X", '1' );
                                }
                            }
                        }
                        
                    }//if ( nEffDate == 0)

                    // This is the only exit from the loop. It is reached after the last group has
                    // been flushed, once the current element no longer carries strRuleNum.
                    if ( TrFuncs.StrNCmp( sOldTask.cRuleNo, strRuleNum, 10 ) != 0)
                    {
                        break;
                    }

                    // Start a new group: clear the count, remember its first element and index for
                    // group-wide messages, and store its key.
                    nCheckSeqCnt=0;
                    sTask = sOldTask;
                    nCnt = nLoopCnt;
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, sOldTask.sItem.cSpecSeqNo, 5 );
                
                    // Groups not in class '1' skip every lookup and every per-element check.
                    cIsCheck = tr_Expert_ge_clause_cls( sOldTask.sItem.cSpecSeqNo ) ;

                    if ( cIsCheck == '1' )
                    {
                        // Limit lookup for this group. Zero means no allowed amount, which sends
                        // every positive element of the group to the 09110401 branch below.
                        fMdcnExecFreqSum   = tr_expert_sunhaeng_exists( sOldTask,
                            "0911040001", "X", "Y" );

                        // Flag read together with the monthly-claim check, to decide whether a
                        // group without a limit is excused from 09110401.
                        cTaskCheck = tr_expert_sang_exists_check( sOldTask,
                            "0911040001", "I", "X" );

                        if ( fMdcnExecFreqSum != 0.0 )
                        {
                            // The allowed day count is fetched only when a limit exists. Otherwise
                            // nInOutDayCnt keeps an earlier group's value, but such groups take
                            // the 09110401 branch and never read it.
                            nInOutDayCnt = tr_Expert_ge_inoutday( cOldSpecSeqNo );    
                        }

                        // Fills the group's start and end values by reference. The return value
                        // decides whether the end-of-group totals run at the next boundary.
                        nEffDate = tr_Expert_ge_get_from_end_date( sOldTask.sItem, 
                            ref cHospitalizationDate, ref cHospitalizationEndDate  ) ;

                        // Calibration days are counted from a fixed start literal to the group's
                        // end value. The count is capped at a fixed end literal when the end value
                        // sorts beyond it.
                        if ( TrFuncs.StrCmp( cHospitalizationEndDate, "19970930" ) > 0 )
                        {
                            nCalibrationDayCnt = TrFuncs.GetDayCnt( "19970901", "19970930" );
                        }
                        else
                        {
                            nCalibrationDayCnt = TrFuncs.GetDayCnt( "19970901", cHospitalizationEndDate );
                        }
                    }//if ( cIsCheck == '1' )

                    else 
                    { 
                        // Disables the end-of-group totals for this group. Limit values left over
                        // from an earlier group are never read, because cIsCheck is not '1'.
                        nEffDate = -1 ; 
                    }
                }//if (TrFuncs.StrNCmp( sOldTask.cRuleNo, strRuleNum, 10 ) != 0 ||

            

                // Only elements with a positive amount in a class '1' group are checked. Zero or
                // negative amounts are neither reported nor counted.
                if ( sOldTask.sItem.fDdMqtyExecFreq * sOldTask.sItem.lMdcnExecFreq > 0.0
                    &&  cIsCheck == '1' )
                {
                    if ( fMdcnExecFreqSum == 0.0 )
                    {
                        // No limit: 09110401 is raised unless both cTaskCheck is 'Y' and the
                        // monthly-claim check on the group's first element returns 'Y'.
                        if ( cTaskCheck != 'Y' || 
                            tr_expert_ismonth_chunggu( sTask ) != 'Y' )
                        {
                            tr_expert_jrnae_msg( sOldTask, "09110401", "X", '1');
                        }
                    }
                    else
                    {
                        // A per-dose quantity above 1 is capped at 1 and recorded as an adjustment
                        // with code 09110401.
                        if ( sOldTask.sItem.fDdMqtyExecFreq > 1 )
                        {
                            sOldTask.sItem.fDdMqtyExecFreq = 1.0 ;

                            tr_expert_jrnae_jojung_insert( sOldTask, "09110401","B", "X" ) ;
                        }

                        // The execution count, truncated to int, is added before the comparison,
                        // so the test includes this element's own days.
                        nCheckSeqCnt += (int)sOldTask.sItem.lMdcnExecFreq ;

                        // Trims the element so the group stays within nInOutDayCnt. Example: limit
                        // 5, running total 4 and an element count of 3 give a total of 7 and an
                        // excess of 2, so the count drops from 3 to 1. nCheckSeqCnt is not
                        // reduced, so a later element of 2 in the same group sees a total of 9 and
                        // an excess of 4, which is greater than 2, and is set to 0.
                        if ( nCheckSeqCnt > nInOutDayCnt )
                        {
                            fMdcnExecFreqSum01  = nCheckSeqCnt - nInOutDayCnt ;

                            if (fMdcnExecFreqSum01 > sOldTask.sItem.lMdcnExecFreq)
                            {
                                sOldTask.sItem.lMdcnExecFreq = 0L;
                            }
                            else
                            {
                                sOldTask.sItem.lMdcnExecFreq -= (long) fMdcnExecFreqSum01 ;
                            }

                            // Records the trimmed count as an adjustment with code 09110402.
                            tr_expert_jrnae_jojung_insert( sOldTask, "09110402","B", "X" ) ;
                        }
                    }
                }
                
                nLoopCnt++;
                // Past the end of the array, a default S_TASK takes the element's place. The loop
                // leaves only through the rule-number test at the boundary, and it relies on this
                // element to reach the last group's flush and the exit.
                if (nLoopCnt >= sPrmTaskArr.Length)
                {
                    sOldTask = new S_TASK();
	            }
                else
                {
                    sOldTask = sPrmTaskArr[nLoopCnt] ;
                }
            }

            return 0;
        }

        /// <summary>
        /// 9-1-6 자가투여용주사제 투약량/횟수 기준
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0911060001( S_TASK [] sPrmTaskArr )
        {
            // Limit for the current group, looked up when the key changes.
            double fMdcnExecFreqSum = 0.0;
            S_TASK sOldTask;
            int    nLoopCnt;
            int    nCnt;
            string cOldSpecSeqNo = "".PadRight(5);

            if ( cIsSort == 'Y' )
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nCnt = nLoopCnt = 0;
            sOldTask = sPrmTaskArr[nLoopCnt];

            // This loop processes the first element before testing its rule number. It stops once
            // the next element carries a different rule number or the array ends, and it keeps no
            // end-of-group total.
            do 
            {
                // Only the spec sequence key opens a group here; a rule-number change ends the
                // whole loop instead.
                if ( TrFuncs.StrNCmp( sOldTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5 ) != 0 )
                {
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, 
                           sOldTask.sItem.cSpecSeqNo, 5 );

                    fMdcnExecFreqSum = tr_expert_sunhaeng_exists( sOldTask,
                        "0911060001", "X", "Y" ) ;
                }

                // Every element with a positive amount in a group without a limit gets 09110601.
                // Groups with a nonzero limit raise nothing.
                if ( (sOldTask.sItem.fDdMqtyExecFreq * sOldTask.sItem.lMdcnExecFreq) > 0.0
                        &&  fMdcnExecFreqSum == 0.0 )
                {
                    tr_expert_jrnae_msg( sOldTask, "09110601", "X", '1' );
                }

                nLoopCnt++;
                if (nLoopCnt >= sPrmTaskArr.Length)
                {
                    break;
	            }
                sOldTask = sPrmTaskArr[nLoopCnt] ;

            } while ( TrFuncs.StrNCmp( sOldTask.cRuleNo, strRuleNum, 10 ) == 0 );

            return 0;
        }


        /// <summary>
        /// 9-1-7 경피제·점안제(안구형광 조영제 포함) 투약량/횟수 심사기준
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0911070001( S_TASK [] sPrmTaskArr )
        {
            // Allowed total for the current group, looked up with mode "T". Zero means the class
            // may not be claimed at all.
            double fMdcnExecFreqSum    = 0.0;
            S_TASK sOldTask;
            int    nLoopCnt;
            int    nCnt;

            string cOldSpecSeqNo = "".PadRight(5);
            // Running sum of execution counts for the group. Only elements in groups with a
            // nonzero limit add to it.
            int nCheckSeqCnt=0;

            if ( cIsSort == 'Y' )
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nCnt = nLoopCnt = 0;
            sOldTask = sPrmTaskArr[nLoopCnt];

            while( true )
            {
                if ( TrFuncs.StrNCmp( sOldTask.cRuleNo, strRuleNum, 10 ) != 0 ||
                    TrFuncs.StrNCmp( sOldTask.sItem.cSpecSeqNo, cOldSpecSeqNo, 5 ) != 0 )
                {
                    // Flushes the previous group: a summed count above its limit flags the whole
                    // group from nCnt with 09110703. Example: limit 6 and elements with counts 4
                    // and 3 give 7, which is flagged. At the first boundary both values are zero,
                    // so nothing is raised.
                    if (nCheckSeqCnt > fMdcnExecFreqSum)
                    {//09110703 안구 외용제 투여량 기준 이내로 청구하여야 합니다.<수가마스터확인>
                        tr_expert_jrnae_msg_all( sPrmTaskArr, nCnt, cOldSpecSeqNo, 
                            "ALL", "09110703", "X", '1' );

                    }

                    // Leaves after flushing the final group. The default element placed past the
                    // end serves as the last boundary.
                    if ( TrFuncs.StrNCmp( sOldTask.cRuleNo, strRuleNum, 10 ) != 0)
                    {
                        break;
                    }

                    // New group: record its first index and key and reset the count before
                    // fetching its limit.
                    nCnt = nLoopCnt;
                    nCheckSeqCnt=0;
                    TrFuncs.StrNCpy(ref cOldSpecSeqNo, 
                           sOldTask.sItem.cSpecSeqNo, 5 );

                    fMdcnExecFreqSum = tr_expert_sunhaeng_exists( sOldTask,
                        "0911070001", "X", "T" ) ;
                }

                if ( sOldTask.sItem.fDdMqtyExecFreq * sOldTask.sItem.lMdcnExecFreq > 0.0 )
                {
                    // No limit: each positive element is flagged with severity '2' and is not
                    // counted, so a zero-limit group never reaches 09110703.
                    if ( fMdcnExecFreqSum == 0.0 )
                    {//09110701 해당 분류의 약제는 청구가 불가능 합니다.<수가마스터 확인>
                        tr_expert_jrnae_msg( sOldTask, "09110701", "X", '2' );
                    }
                    else
                    {
                        // A per-dose quantity above 1 is only reported; the element is still
                        // counted toward the group total.
                        if ( sOldTask.sItem.fDdMqtyExecFreq > 1 )
                        {//09110702 점안제를 제외한 약제의 약품 1회 투여량은 1 이하이어야 합니다.<수가마스터확인>
                            tr_expert_jrnae_msg( sOldTask, "09110702", "X", '1' );
                        }

                        nCheckSeqCnt += (int)sOldTask.sItem.lMdcnExecFreq ;
                    }
                }
                            
                nLoopCnt++;
                if (nLoopCnt >= sPrmTaskArr.Length)
                {
                    sOldTask = new S_TASK();
	            }
                else
                {
                    sOldTask = sPrmTaskArr[nLoopCnt] ;
                }
            }
            return 0;
        }



        /// <summary>
        /// 9-1-8 대사성의약품류 및 전해질 다빈도 체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0911080001( S_TASK [] sPrmTaskArr )
        {
            // Sum of amounts over the whole leading run of elements with one rule number, not per
            // spec sequence key.
            double fOjoaSum        = 0.0;
            int    nFindOutday     = 0 ;
            string cFindOujoa      = "N";
            string cSpecSeqNo      = "".PadRight(5);
            S_TASK sTask,sTask01 ;
            int    nLoopCnt,nLoopCnt_01;

            // strRuleNum is shared class state. It is cleared here and then set from the elements
            // themselves, so the length of the run comes from their rule numbers rather than from
            // the caller's value.
            strRuleNum = "" ;

            // Sorted unconditionally with mode 3, while the other checks sort with mode 1 and only
            // when cIsSort is 'Y'.
            tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 3);
            
            nLoopCnt_01 = nLoopCnt = 0 ;
            sTask = sPrmTaskArr[nLoopCnt] ;
            sTask01 = sPrmTaskArr[nLoopCnt_01] ;
            // The lookup uses only the first element, and its result is truncated to int, so a
            // fractional result below 1 counts as zero.
            nFindOutday = (int) tr_expert_sunhaeng_exists( sTask, 
                    "0911080001", "A", "Y"  );

            do 
            {
                // Each positive element copies its rule number into strRuleNum. The loop therefore
                // continues while the next element shares the rule number of the last positive
                // element seen.
                if ( sTask.sItem.fDdMqtyExecFreq 
                    * sTask.sItem.lMdcnExecFreq > 0 )
                {
                    TrFuncs.StrNCpy(ref strRuleNum, sTask.cRuleNo, 10) ;
                    fOjoaSum  += sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq ;
                }

                nLoopCnt++;
                if (nLoopCnt >= sPrmTaskArr.Length)
                {                    
                    break;
	            }

                sTask = sPrmTaskArr[nLoopCnt] ;

            }while ( TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) == 0  );

            // No limit found: the elements from index 0 are flagged with 09110801, whatever the
            // sum is. The count from tr_expert_task_seq_count is passed as text in the flag
            // argument.
            if ( nFindOutday  == 0 ) 
            {
                cFindOujoa = tr_expert_task_seq_count( sPrmTaskArr, 
                        nLoopCnt_01 , "ALL","A").ToString() ;

                tr_expert_jrnae_msg_all( sPrmTaskArr, nLoopCnt_01, "ALL", 
                    "ALL", "09110801", cFindOujoa, '1' );                
            }

            // With a limit, the sum must not exceed 1. Per-dose 0.5 over 2 executions gives
            // exactly 1 and passes, while 1 over 2 executions gives 2 and flags 09110802.
            if ( nFindOutday != 0 && fOjoaSum > 1 )
            {
                cFindOujoa = tr_expert_task_seq_count( sPrmTaskArr, 
                    nLoopCnt_01 , "ALL", "A").ToString() ;

                tr_expert_jrnae_msg_all( sPrmTaskArr, nLoopCnt_01, "ALL", 
                        "ALL", "09110802", cFindOujoa, '1' );                
            }


            return 0;
        }

        /// <summary>
        /// 9-2-2 개시일수가 15일 이내일 경우 타사용 및 동일재료 다중사용체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0914010001( S_TASK [] sPrmTaskArr )
        {
            char   cIsCheck        = 'N' ;
            double fOjoaSum        = 0.0;
            int    nInOutDay       = 0 ;
            int    nInOutCnt       = 0 ;
            // nInOutCnt is incremented once per group, and cCopyCd03 has a slot for every task,
            // so every group fits.
            int[]  nCodeCnt        = new int [ 31 ] ;
            // Slot 3 receives the limit returned by tr_expert_week_chk at each flush; no other
            // slot of this array is written after the zeroing loop.
            int[]  nPlural_cnt     = new int [ 31 ] ;
            string[] cCopyCd03     = new string[ Math.Max( 31, sPrmTaskArr.Length ) ] ;

            // Surgery-day value for the current group. Together with nInOutDay, it decides the
            // 09140103 adjustment.
            long   lInOutDays       = 0 ;
            double fMdcnExecFreqSum = 0.0 ;
            // Per-group lookup. When it is zero, every element of the group that no earlier branch
            // catches receives the 09140101 message.
            double fErCheck         = 0.0 ;

            int    i ;

            string cInOutDays      = string.Empty ;

            for (i = 0; i < 31; i++)
            {
                nCodeCnt[i]   = 0;
                nPlural_cnt[i] = 0;
                cCopyCd03[i]  = "";
            }

            S_TASK sTask;
            int    nLoopCnt,nCnt;
            string cSpecSeqNo = "".PadRight(5);

            // Rule 에 맞도록 미리정렬
            if ( cIsSort == 'Y' )
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nCnt = nLoopCnt = 0 ;
            sTask = sPrmTaskArr[nLoopCnt] ;

            fOjoaSum = 0;
            nCnt = nLoopCnt;
            tr_expert_all_month_count ();

            do 
            {
                if (TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) != 0 ||
                    TrFuncs.StrNCmp( sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5 ) != 0 )
                {//새로운 처방
                    //14일 이내의 처방에서 1을 초과하는 경우체크
                    if ( fOjoaSum > 0 )
                    {
                        // Flushes the previous group when it had any positive amount. nCodeCnt[0]
                        // tells tr_expert_week_chk how many group keys cCopyCd03 now holds, and
                        // the limit it returns applies to class '1' groups.
                        nCodeCnt[0] = nInOutCnt;
                        nCodeCnt[1] = 1;
                        nPlural_cnt[3] = tr_expert_week_chk( cCopyCd03, nCodeCnt, CONST_LEN_KWA_SPDC );

                        // cIsCheck, cSpecSeqNo and nCnt still hold the previous group's values
                        // here, because they are replaced only after the flush. Class '1' example:
                        // limit 2 with amounts 1.5 and 1 gives 2.5, which flags 09140102. Class
                        // '2' groups are limited to a total of 1.
                        if( fOjoaSum > nPlural_cnt[3] && cIsCheck == '1')
                        {//09140102
                            //급여대상으로 분류된 행위 또는 치료재료 및 약제가 15일간 다중처방되었습니다.	B	
                            tr_expert_jrnae_apit_rtn( sPrmTaskArr, nCnt, cSpecSeqNo, "ALL", "A", 0.0, "09140102", "B", "N" );
                        }
                        else if (fOjoaSum > 1  && cIsCheck == '2')
                        {//09140101
                            //심사기준에 의해 한번만 투여되어야 하는 약물을 15일 이내에 중복투여하였으니 자료를 확인하시기 바랍니다.	B	
                            tr_expert_jrnae_apit_rtn( sPrmTaskArr, nCnt, cSpecSeqNo, "ALL", "A", 0.0, "09140101", "B", "N" );
                        }
                    }

                    // Leaves only after the last group has been flushed, when the element no
                    // longer carries strRuleNum.
                    if (TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) != 0 )
                    {
                        break;
                    }
                    fOjoaSum = 0;
                    nCnt = nLoopCnt;
                        
                    TrFuncs.StrNCpy(ref cSpecSeqNo, 
                        sTask.sItem.cSpecSeqNo, 5 );
                        
                    // Each group's key is appended in order. nInOutCnt counts the keys so far and
                    // is read as nCodeCnt[0] at the next flush.
                    TrFuncs.StrNCpy(ref cCopyCd03[nInOutCnt++], 
                        cSpecSeqNo, 5 );
                        

                    //약품코드로 약품 속성(주사처방입원일수) 정보 추출
                    nInOutDay = tr_Expert_ge_inoutday(cSpecSeqNo);

                    //수술일수 정보 추출
                    lInOutDays = (long) tr_expert_susul_exists ( cSpecSeqNo, "");

                    //약품 속성(ER 포함 여부) 정보 추출
                    fErCheck = tr_expert_sunhaeng_exists(sTask,"0914010002", "X", "Y" ) ;

                    // The class is read at this group's flush, not per element.
                    cIsCheck = tr_Expert_ge_clause_cls( sTask.sItem.cSpecSeqNo ) ;

                    // 2019.12.18 이전 특수질환코드 U 정비대상 코드에 대한 체크 로직 예외처리
                    cInOutDays = tr_Expert_ge_get_from_end_date(sTask.sItem);
                }

                // The amount is computed for every element, but only positive amounts add to the
                // group sum.
                fMdcnExecFreqSum = sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq;
                if (fMdcnExecFreqSum > 0)
                {
                    fOjoaSum += fMdcnExecFreqSum;
                }

                // Each element gets at most one outcome, tested in this order. First, a short
                // allowed period with surgery days and an amount above 1 gives 09140103. Next, a
                // per-dose quantity above 1 gives 09140105. Then clause code "U" with an end value
                // at or after the cutoff, outside use mode 3, gives 09140104. Last, a zero ER
                // lookup gives the 09140101 message. Zero-amount elements skip the first test but
                // can take the later ones.
                if ( nInOutDay < 15 && lInOutDays > 0 && fMdcnExecFreqSum > 1 )
                {
                    tr_expert_jrnae_jojung_insert(sTask, "09140103", "B", "X");
                }
                else if (sTask.sItem.fDdMqtyExecFreq > 1)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "09140105", "B", "X");
                }
                else if (sTask.sItem.cSpecClauseCd.Trim() == "U" && TrFuncs.StrNCmp(cInOutDays, "20150401", 8) >= 0 && TrPublic.loginInfo.iUseGubun != 3)
                {
                    tr_expert_jrnae_jojung_insert(sTask, "09140104", "B", "X");
                }
                else if (fErCheck == 0.0)
                {//15일 이내 항암제
                    //09140101	심사기준에 의해 한번만 투여되어야 하는 약물을 15일 이내에 중복투여 하였으니 자료를 확인하시기 바랍니다.(약
                    tr_expert_jrnae_msg(sTask, "09140101", "Y", '2');
                }

                nLoopCnt++;
                if (nLoopCnt >= sPrmTaskArr.Length)
                {
                    // Past the end, a default element takes the place of a real one, so the next
                    // pass goes through the boundary test and its exit.
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nLoopCnt];
                }
            } while (true );

            return 0;
        }


        /// <summary>
        /// 9-2-4 다종 항히스타민제의 다중처방 체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0914020001( S_TASK [] sPrmTaskArr )
        {
            // Per-group limits, fetched only for class '1' groups. fExtraCnt does not add to the
            // allowance; it only chooses the intravenous weight.
            double fHistamineCnt      = 0;
            double fExtraCnt          = 0;
            double fOpCnt             = 0;
            double fIntravenCnt       = 0;
            double fItemQty           = 0;
            double fOjoaSum           = 0;
            char   cAntiHistamine     = 'N' ;
            S_TASK sTask;
            S_TASK sTask01;
            int    nLoopCnt;
            int    nLoopCnt_01;
            // Weights applied to each limit when the allowed total is formed. nIntravenCnt is set
            // again at every flush: 4, or 3 when fExtraCnt is nonzero.
            int    nHistamineCnt      = 2;
            int    nOpCnt             = 3;
            int    nIntravenCnt       = 4;
            string cSpecSeqNo = "".PadRight(5);

            // Rule 에 맞도록 미리정렬
            if ( cIsSort == 'Y' )
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nLoopCnt_01 = nLoopCnt = 0 ;
            sTask = sPrmTaskArr[nLoopCnt] ;
            sTask01 = sPrmTaskArr[nLoopCnt_01];
            
            fOjoaSum = 0;

            do 
            {
                if (TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) != 0 ||
                    TrFuncs.StrNCmp( sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5 ) != 0 )
                {//새로운 처방
                    
                    //항히스타민 처방에서 1을 초과하는 경우체크
                    if ( cAntiHistamine == '1' &&
                            (fHistamineCnt + fOpCnt + fIntravenCnt) != 0 )
                    {
                        // Example: fHistamineCnt 1, fOpCnt 0, fIntravenCnt 1 and fExtraCnt 0 allow
                        // 1*4 + 0*3 + 1*2 = 6. A group sum of 7 then adds 09140206 against
                        // sTask01, the group's first element.
                        nIntravenCnt = (fExtraCnt == 0 ) ? 4 : 3;
                        if( fOjoaSum > ( fIntravenCnt *nIntravenCnt + fOpCnt * nOpCnt
                                                + fHistamineCnt * nHistamineCnt ) )
                        {
                            //09140206	항히스타민 계열 약제는 1일 1회 1정 약처방이 원칙이나 과다처방되었으니 확인하시기바랍니다.	B	
                            tr_expert_jrnae_jojung_insert( sTask01 ,"09140206", "B", "X" );
                        }

                        // Advances sTask01, leaving the loop if the group began at the last
                        // element. When another group follows, sTask01 is replaced by that group's
                        // first element below.
                        nLoopCnt_01++;
                        if (nLoopCnt_01 >= sPrmTaskArr.Length)
                        {                    
                            break;
                        }
                        sTask01 = sPrmTaskArr[nLoopCnt_01] ;
                    }
                    //새로운 처방체크
                    if ( TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) != 0 )
                    {
                        break;
                    }
                    // New group: reset the sum and remember its first element and index for the
                    // next flush.
                    fOjoaSum = 0;
                    sTask01 = sTask;
                    nLoopCnt_01 = nLoopCnt;

                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5 );
                    cAntiHistamine = tr_Expert_ge_clause_cls( cSpecSeqNo) ;
                    
                    // The limits are fetched only for class '1' groups. For other groups they keep
                    // earlier values, but cAntiHistamine keeps those values from being read.
                    if ( cAntiHistamine == '1' )
                    {
                        fHistamineCnt = tr_expert_sunhaeng_exists(sTask, "0914020001", "X", "T" ) ;

                        fExtraCnt  = tr_expert_sunhaeng_exists( sTask, "0914020003", "X", "T" ) ;
    
                        fOpCnt = tr_expert_sunhaeng_exists( sTask, "0914020004", "X", "T" ) ;
                        
                        fIntravenCnt = tr_expert_sunhaeng_exists( sTask,"0914020005", "X", "T" ) ;
                        
                    }
                }

                fItemQty = sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq ;
                if ( fItemQty > 0.0 )
                {
                    // A class '1' element is summed only when some limit exists. With all three
                    // limits zero it is adjusted with 09140202, and elements outside class '1' get
                    // 09140201 one by one.
                    if ( cAntiHistamine == '1' )
                    {
                        if ( (fHistamineCnt + fOpCnt + fIntravenCnt ) != 0 )
                        {
                            fOjoaSum += fItemQty;
                        }
                        else
                        {
                            tr_expert_jrnae_jojung_insert( sTask, "09140202", "B", "X" );
                        }
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert( sTask, "09140201", "B", "X" );
                    }
                }

                nLoopCnt++;
                if (nLoopCnt >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nLoopCnt];
                }
            } while (true );

            return 0;
        }

        /// <summary>
        /// 9-2-4 OP 항히스타민 체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0914020002( S_TASK [] sPrmTaskArr )
        {
            double fHistamineCnt    = 0;
            double fIntravenCnt     = 0;
            double fOpCnt           = 0;
            double fItemQty         = 0;
            double fOjoaSum         = 0;
            char   cAntiHistamine   = 'N' ;
            S_TASK sTask;        
            S_TASK sTask01;
            int    nLoopCnt,nLoopCnt_01;
            string cSpecSeqNo       = "".PadRight(5);

            // Rule 에 맞도록 미리정렬
            if ( cIsSort == 'Y' )
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nLoopCnt_01 = nLoopCnt = 0 ;
            sTask = sPrmTaskArr[nLoopCnt] ;
            sTask01 = sPrmTaskArr[nLoopCnt_01];
            
            fOjoaSum = 0;

            do 
            {
                if (TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) != 0 ||
                    TrFuncs.StrNCmp( sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5 ) != 0 )
                {//새로운 처방
                    //항히스타민 처방에서 수술 장소 OP의 처방 체크
                    if ( cAntiHistamine == '1' &&
                            (fHistamineCnt + fIntravenCnt + fOpCnt) != 0 )
                    {
                        // The allowed total is the plain sum of the three limits, with no weights
                        // and no extra lookup, so which variable holds which lookup key does not
                        // change the result. Example: limits 1, 2 and 0 allow 3, so a sum of 3.5
                        // adds 09140205.
                        if( fOjoaSum > (fHistamineCnt + fIntravenCnt + fOpCnt) )
                        {//09140205	항히스타민 계열의 약제가 수술장소(OP)에서 처방되었으나 치료에 관여하지 않는 약제로 과다처방되었으니 해당약제 처방전을 확인하시기바랍니다.
                            tr_expert_jrnae_jojung_insert( sTask01, "09140205", "B", "X" );
                        }

                        // Moves the group-start cursor on, leaving the loop when the group began
                        // at the last element.
                        nLoopCnt_01++;
                        if (nLoopCnt_01 >= sPrmTaskArr.Length)
                        {                    
                            break;
                        }
                        sTask01 = sPrmTaskArr[nLoopCnt_01] ;
                    }
                    //새로운 처방체크
                    if ( TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) != 0 )
                    {
                        break;
                    }
                    fOjoaSum = 0;
                    sTask01 = sTask;
                    nLoopCnt_01 = nLoopCnt;

                    TrFuncs.StrNCpy(ref cSpecSeqNo, 
                        sTask.sItem.cSpecSeqNo, 5 );
                
                    // Only class '1' groups fetch limits; other groups are adjusted per element
                    // with 09140201.
                    cAntiHistamine = tr_Expert_ge_clause_cls( cSpecSeqNo) ;
                    if ( cAntiHistamine == '1' )
                    {
                        fHistamineCnt = tr_expert_sunhaeng_exists( sTask,
                            "0914020001","X", "T" );

                        fIntravenCnt = tr_expert_sunhaeng_exists(sTask, 
                            "0914020004", "X", "T" );
    
                        fOpCnt = tr_expert_sunhaeng_exists( sTask, 
                            "0914020005", "X", "T" );                       
                    }
                }

                fItemQty = sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq ;
                if ( fItemQty > 0.0 )
                {
                    if ( cAntiHistamine == '1' )
                    {
                        // A class '1' element without any limit is adjusted with 09140202 instead
                        // of being summed.
                        if ( (fHistamineCnt + fIntravenCnt + fOpCnt ) != 0 )
                        {
                            fOjoaSum += fItemQty;
                        }
                        else
                        {
                            tr_expert_jrnae_jojung_insert( sTask, "09140202", "B", "X" );
                        }
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert( sTask, "09140201", "B", "X" );
                    }
                }

                nLoopCnt++;
                if (nLoopCnt >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nLoopCnt];
                }
            } while (true );

            return 0;
        }

        /// <summary>
        /// 9-2-4 정맥항히스타민 체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0914020003( S_TASK [] sPrmTaskArr )
        {
            string cSpecSeqNo       = "".PadRight(5);
            // Single intravenous limit for class '1' groups, looked up with key 0914020002.
            double fIntravenCnt     = 0;
            double fItemQty         = 0;
            double fOjoaSum         = 0;
            char cAntiHistamine     = 'N' ;
            S_TASK sTask;        
            S_TASK sTask01;
            int    nLoopCnt,nLoopCnt_01;

            // Rule 에 맞도록 미리정렬
            if ( cIsSort == 'Y' )
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nLoopCnt_01 = nLoopCnt = 0 ;
            sTask = sPrmTaskArr[nLoopCnt] ;
            sTask01 = sPrmTaskArr[nLoopCnt_01];
            
            fOjoaSum = 0;

            do 
            {
                if (TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) != 0 ||
                    TrFuncs.StrNCmp( sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5 ) != 0 )
                {
                    if ( cAntiHistamine == '1' 
                        && fIntravenCnt != 0 )
                    {//항히스타민 체크
                        // A group sum above the limit adds 09140204 against the group's first
                        // element. For example, limit 2 with amounts 1 and 1.5 gives 2.5.
                        if( fOjoaSum > fIntravenCnt )
                        {//09140204 항히스타민 계열의 약제가 정맥으로 과다투여 되었으니 확인하시기바랍니다.	B	
                            tr_expert_jrnae_jojung_insert( sTask01 ,"09140204", "B", "X" );
                        }

                        nLoopCnt_01++;
                        if (nLoopCnt_01 >= sPrmTaskArr.Length)
                        {                    
                            break;
                        }
                        sTask01 = sPrmTaskArr[nLoopCnt_01] ;
                    }
                    //새로운 처방체크
                    if ( TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) != 0)
                    {
                        break;
                    }
                    fOjoaSum = 0;
                    sTask01 = sTask;
                    nLoopCnt_01 = nLoopCnt;
                        
                    TrFuncs.StrNCpy(ref cSpecSeqNo, 
                        sTask.sItem.cSpecSeqNo, 5 );
                
                    cAntiHistamine = tr_Expert_ge_clause_cls( cSpecSeqNo) ;
                    if ( cAntiHistamine == '1' )
                    {
                        fIntravenCnt = tr_expert_sunhaeng_exists( sTask,
                            "0914020002","X", "T" );                        
                    }
                }

                fItemQty = sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq ;
                if ( fItemQty > 0.0 )
                {
                    if ( cAntiHistamine == '1' )
                    {
                        // Without a limit, each positive element gets 09140203. Elements outside
                        // class '1' get 09140201.
                        if ( fIntravenCnt  != 0 )
                        {
                            fOjoaSum += fItemQty;
                        }
                        else
                        {
                            tr_expert_jrnae_jojung_insert( sTask, "09140203", "B", "X" );
                        }
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert( sTask, "09140201", "B", "X" );
                    }
                }

                nLoopCnt++;
                if (nLoopCnt >= sPrmTaskArr.Length)
                {
                    sTask = new S_TASK();
                }
                else
                {
                    sTask = sPrmTaskArr[nLoopCnt];
                }
            } while (true );

            return 0;
        }


        /// <summary>
        /// 9-2-5 한약제제처방의 경우 투약총일수가60일넘는경우경고
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0914040001( S_TASK [] sPrmTaskArr )
        {
            double fComCodeCnt = 0.0;
            double fMaxIpp = 0.0;

            S_TASK sTask;
            int    nLoopCnt,nCnt;
            string cSpecSeqNo = "".PadRight(5);

            if ( cIsSort == 'Y' )
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nCnt = nLoopCnt = 0;
            sTask = sPrmTaskArr[nLoopCnt] ;

            // The first element is processed before its rule number is tested. The loop ends when
            // the next element carries another rule number or the array ends.
            do 
            {
                if ( TrFuncs.StrNCmp( sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5 ) != 0 )
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5 );

                    // Both lookups are made once per spec sequence key. A nonzero fMaxIpp exempts
                    // the whole group.
                    fComCodeCnt = tr_expert_sunhaeng_exists( sTask,
                        "0914040001", "X", "Y" ) ;

                    fMaxIpp = tr_expert_sunhaeng_exists( sTask, "0914040002", "X", "Y" );
                }

                // Only positive elements of groups with a zero fMaxIpp are adjusted: with 09140402
                // when fComCodeCnt is positive, and with 09140401 otherwise.
                if ( sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0 
                    && fMaxIpp == 0.0 )
                {
                    if ( fComCodeCnt > 0 )
                    {
                        tr_expert_jrnae_jojung_insert( sTask, 
                            "09140402", "B", "X" ) ;
                    }
                    else
                    {
                        tr_expert_jrnae_jojung_insert( sTask, 
                            "09140401", "B", "X" );
                    }
                }
               
                nLoopCnt++;
                if (nLoopCnt >= sPrmTaskArr.Length)
                {                    
                    break;
                }
                sTask = sPrmTaskArr[nLoopCnt] ;

            } while ( TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) == 0 ) ;

            return 0;

        }

        /// <summary>
        /// 9-2-6 항히스타민제 상병코드(J30.0 등) 연결 여부 체크
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0914050001( S_TASK [] sPrmTaskArr )
        {
            double fComCodeCnt = 0.0;
            long lPrecId = 0L;

            S_TASK sTask;
            int    nLoopCnt,nCnt;
            string cSpecSeqNo = "".PadRight(5);

            if ( cIsSort == 'Y' )
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nCnt = nLoopCnt = 0;
            sTask = sPrmTaskArr[nLoopCnt] ;

            do 
            {
                if ( TrFuncs.StrNCmp( sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5 ) != 0 )
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5 );

                    fComCodeCnt = tr_expert_sunhaeng_exists( sTask,
                        "0914050001", "X", "T" ) ;

                    // A zero result means no linked value was found for the group's key and rule
                    // number, and that triggers one of the two adjustments below.
                    lPrecId = tr_expert_susul_exists( cSpecSeqNo, sTask.cRuleNo ) ;
                }

                // Neither branch tests the amount, so every element of a group with a zero lPrecId
                // is adjusted, including zero-amount elements. A nonzero lPrecId leaves the group
                // alone.
                if ( fComCodeCnt > 0 && lPrecId == 0 ) 
                {//09140502
                    //상병코드가 없으면 허가사항이 없는 약품으로 청구 불가	B	“허가사항이 없는 약제로 상병명이 연결되지 않아 청구할 수 없으니 확인바랍니다.”
                    tr_expert_jrnae_jojung_insert( sTask, 
                        "09140502", "B", "X" ) ;
                }
                else if ( lPrecId == 0 )
                {//09140501
                    //항히스타민 계열은 상병코드가 필요없음
                    tr_expert_jrnae_jojung_insert( sTask, 
                        "09140501", "B", "X" );
                }

                nLoopCnt++;
                if (nLoopCnt >= sPrmTaskArr.Length)
                {                    
                    break;
                }
                sTask = sPrmTaskArr[nLoopCnt] ;

            } while ( TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) == 0 ) ;

            return 0;
        }

        /// <summary>
        /// 9-2-7 치료재료 급여기준-일반재료대 기관종별구분(2019.04.01)
        /// </summary>
        /// <param name="sPrmTaskArr"></param>
        /// <returns></returns>
        private int tr_expert_check_0914060001( S_TASK [] sPrmTaskArr )
        {
            int nEffDate = 0 ;
            // Hospital type for the current group, from tr_expert_get_hosp_type1. The sub helpers
            // branch on '1', '2' and '3', and sub03 also maps '4'.
            char cHospType = '3';
            string cHospitalizationDate,cHospitalizationEndDate ;

            S_TASK sTask;
            int    nLoopCnt,nCnt;
            string cSpecSeqNo = "".PadRight(5);

            cHospitalizationDate  = "";
            cHospitalizationEndDate = "";

            if ( cIsSort == 'Y' )
            {
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
            }

            nCnt = nLoopCnt = 0;
            sTask = sPrmTaskArr[nLoopCnt] ;

            do 
            {
                if ( TrFuncs.StrNCmp( sTask.sItem.cSpecSeqNo, cSpecSeqNo, 5 ) != 0 )
                {
                    TrFuncs.StrNCpy(ref cSpecSeqNo, sTask.sItem.cSpecSeqNo, 5 );

                    cHospType = tr_expert_get_hosp_type1( sTask );

                    // Cleared before each lookup, so a field that the call does not fill stays
                    // empty rather than holding the previous group's value.
                    cHospitalizationDate  = "";
                    cHospitalizationEndDate = "";

                    tr_Expert_ge_get_from_end_date(sTask.sItem,ref cHospitalizationDate, 
                       ref cHospitalizationEndDate);
                                            
                    // Period class: 5 unless one of the ranges below matches, tried in order.
                    // Range 4's bounds enclose ranges 1 and 2. Because it is tested after them, it
                    // only takes spans that start before range 2's start and end after range 1's
                    // end. Comparisons use the first 8 characters as strings.
                    nEffDate = 5;
                    if (TrFuncs.StrNCmp( cHospitalizationDate, "19950401", 8 ) >= 0 
                        && TrFuncs.StrNCmp( cHospitalizationEndDate, "19961231", 8 ) <= 0)
                    {
                        nEffDate = 1;
                    }
                    else if (TrFuncs.StrNCmp( cHospitalizationDate, "19970101", 8 ) >= 0 
                             && TrFuncs.StrNCmp( cHospitalizationEndDate, "19981231", 8 ) <= 0)
                    {
                        nEffDate = 2;
                    }
                    else if (TrFuncs.StrNCmp( cHospitalizationDate, "19990101", 8 ) >= 0 
                             && TrFuncs.StrNCmp( cHospitalizationEndDate, "99991231", 8 ) <= 0)
                    {
                        nEffDate = 3;
                    }
                    else if (TrFuncs.StrNCmp( cHospitalizationDate, "19950401", 8 ) >= 0 
                             && TrFuncs.StrNCmp( cHospitalizationEndDate, "19981231", 8 ) <= 0)
                    {
                        nEffDate = 4;
                    }
                }

                // Only positive elements are dispatched. The class and hospital type come from the
                // group's first element.
                if ( sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0.0 )
                {
                    switch(nEffDate)
                    {
                        case 1:
                            // Case 1 calls a helper only when the item's cPrecId holds one of two
                            // keys. With neither key, the element is left as it is.
                            if ( sTask.sItem.cPrecId.ContainsKey("0914060003") )
                            {
                                tr_Expert_lm_09140600_sub01( sTask,cHospType,"0914060001");
                            }
                            else if ( sTask.sItem.cPrecId.ContainsKey("0914060004") )
                            {	
                                tr_Expert_lm_09140600_sub02( sTask,cHospType,"0914060002");
                            }
                            break;

                        case 2:
                            tr_Expert_lm_09140600_sub03( sTask, cHospType );
                            break;

                        case 3:
                            tr_Expert_lm_09140600_sub04( sTask, cHospType, cHospitalizationDate );
                            break;

                        case 4:
                            // The item's cUnCostChgDt decides the path. If it lies inside range
                            // 2's bounds and is a valid date-time, the range-2 rule applies;
                            // otherwise the range-1 key tests follow.
                            if (TrFuncs.StrNCmp( sTask.sItem.cUnCostChgDt, "19970101", 8 ) >= 0 
                                && TrFuncs.StrNCmp( sTask.sItem.cUnCostChgDt, "19981231", 8 ) <= 0 
                                && TrFuncs.IsValidDateTime(sTask.sItem.cUnCostChgDt ) )
                            {
                                tr_Expert_lm_09140600_sub03( sTask, cHospType );
                            }
                            else if ( sTask.sItem.cPrecId.ContainsKey("0914060003") )
                            {
                                tr_Expert_lm_09140600_sub01( sTask, cHospType, "0914060001");
                            }
                            else if ( sTask.sItem.cPrecId.ContainsKey("0914060004") )
                            {	
                                tr_Expert_lm_09140600_sub02( sTask,cHospType,"0914060002");
                            }
                            break;

                        case 5:
                        default:
                            // Covers range 3, spans outside every range, and the default. A valid
                            // cUnCostChgDt at or after range 3's start selects sub04, and anything
                            // else selects sub03.
                            if (TrFuncs.StrNCmp( sTask.sItem.cUnCostChgDt, "19990101", 8 ) >= 0 
                                    && TrFuncs.StrNCmp( sTask.sItem.cUnCostChgDt, "99991231", 8 ) <= 0 
                                    && TrFuncs.IsValidDateTime(sTask.sItem.cUnCostChgDt ) )
                            {
                                tr_Expert_lm_09140600_sub04( sTask, cHospType, cHospitalizationDate);
                            }
                            else
                            {
                                tr_Expert_lm_09140600_sub03( sTask, cHospType );
                            }
                            break;
                    }
                }

                nLoopCnt++;
                if (nLoopCnt >= sPrmTaskArr.Length)
                {                    
                    break;
                }
                sTask = sPrmTaskArr[nLoopCnt] ;

            } while ( TrFuncs.StrNCmp( sTask.cRuleNo, strRuleNum, 10 ) == 0 ) ;

            return 0;
        }


         /// <summary>
        /// 9-2-7 Cochlear 코드 체크 1995.04.01 ~ 1997.07.30
        /// </summary>
        /// <param name="sPrmTask"></param>
        /// <param name="cHospType"></param>
        /// <param name="cPrecId"></param>
        /// <returns></returns>
        private int tr_Expert_lm_09140600_sub01(
                S_TASK sPrmTask, char cHospType, 
                string cPrecId)
        {

            // If the item carries the given key, any hospital type other than '3' changes field 8
            // to "2" with 09140602. Without the key, type '3' changes it to "3" with 09140601.
            // Other combinations leave the item unchanged.
            if ( sPrmTask.sItem.cPrecId.ContainsKey(cPrecId) )
            {
                if ( cHospType != '3' )
                {//09140602
                    tr_expert_change_code( sPrmTask, 8, "2", 
                            "09140602", "B", "X");
                }
            }
            else if ( cHospType == '3' )
            {//09140601
                tr_expert_change_code( sPrmTask, 8, "3",
                        "09140601", "B", "X" );
            }
            
            return 0;
        }

        /// <summary>
        /// 9-2-7 정형,커넥터 체크 1995.04.01 ~ 1997.07.30
        /// </summary>
        /// <param name="sPrmTask"></param>
        /// <param name="cHospType"></param>
        /// <param name="cPrecId"></param>
        /// <returns></returns>
        private int tr_Expert_lm_09140600_sub02(
                S_TASK sPrmTask, char cHospType, 
                string cPrecId)
        {

            // Type '3' is checked first and is only reported; the code is not changed.
            if ( cHospType == '3' )
            {//09140601
                tr_expert_jrnae_msg( sPrmTask, 
                        "09140601","X",'1' );
            }
            else if ( sPrmTask.sItem.cPrecId.ContainsKey(cPrecId) )
            {
                // With the key, only type '2' is changed, to "2" with 09140604. Without the key,
                // any type other than '2' is changed to "1" with 09140603. Type '2' without the
                // key is left as it is.
                if ( cHospType == '2' )
                {//09140604
                    tr_expert_change_code( sPrmTask, 8, "2", 
                        "09140604", "B", "X" );
                }
            }
            else if ( cHospType != '2' )
            {//09140603
                tr_expert_change_code( sPrmTask, 8, "1", 
                        "09140603", "B", "X" ) ;
            }
            
            return 0;
        }

        /// <summary>
        /// 9-2-7 일반재료대(1997.07.31이후) Cochlear 코드 체크
        /// </summary>
        /// <param name="sPrmTask"></param>
        /// <param name="cHospType"></param>
        /// <returns></returns>
        private int tr_Expert_lm_09140600_sub03(
                S_TASK sPrmTask, char cHospType)
        {

            long lTempCodeCnt      = 0;
            string cChange          = "";
            string cDest            = "";


            // Type '4' is handled as '1' in every test below, and '1' is also what the final
            // change writes. The reassignment affects only this parameter.
            if (cHospType == '4' /* 요양병원 */) { cHospType = '1'; }

            // For these two division codes the item is only reported, and only for types other
            // than '1'.
            if ( TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30130011", 8 ) == 0 
                || TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30060021", 8 ) == 0 )
            {
                if ( cHospType != '1' )
                {
                    //09140604	정형 + Cochlear의 경우 의원급에서만 치료대상입니다.	B	
                    tr_expert_jrnae_msg(sPrmTask, "09140604","X",'1');
                }
            }
            else if ( TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30120031", 8 ) == 0 )
            {
                // For this code, type '3' sets the division type to "7" and swaps field 1 to the
                // partner code with 09140605. Type '2' is only reported, and type '1' passes.
                if ( cHospType == '3' )
                {
                    TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7",1);
                    //09140605	Cochlear + 커넥터의 경우 치료대상이 아닙니다.
                    tr_expert_change_code( sPrmTask, 1, "30120033", 
                            "09140605", "B", "X" );
                }
                else if ( cHospType == '2' )
                {
                    tr_expert_jrnae_msg( sPrmTask, "09140602", "X", '1' );
                }
            }
            else if ( TrFuncs.StrNCmp(sPrmTask.sItem.cDivCd, "30120033", 8 ) == 0 )
            {
                // For the partner code, type '1' sets the division type to "7" and swaps field 1
                // back with 09140606. Type '2' is only reported, and type '3' passes.
                if ( cHospType == '1' )
                {//09140606
                    //Cochlear + 커넥터의 경우 의원급에서 치료대상입니다.
                    TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7",1);
                    tr_expert_change_code( sPrmTask, 1, "30120031", 
                         "09140606", "B", "X" );
                }
                else if ( cHospType == '2' )
                {//09140603
                    //Cochlear + 커넥터의 경우 치료대상이 아닙니다.
                    tr_expert_jrnae_msg( sPrmTask, 
                        "09140603", "X", '1' );
                }
            }
            else
            {
                // Fallback: the 8th character of cDivCd (index 7, so the code needs at least 8
                // characters) is compared with the hospital type character. On a mismatch the
                // division type becomes "7", the message code is picked from that character's
                // numeric value, and field 8 is changed to the type digit. Example: index 7 holds
                // '3' and the type is '1', so 09140609 is used and field 8 becomes "1".
                lTempCodeCnt = tr_Expert_gc_chr2int( sPrmTask.sItem.cDivCd[7] );

                if ( sPrmTask.sItem.cDivCd[7] != cHospType )
                {
                    cChange = cHospType.ToString();
                    TrFuncs.StrNCpy(ref sPrmTask.sItem.cDivTypeCd, "7",1);

                    // Value 3 separates type '1' from the other types. Values 1 and 2, and any
                    // other value, each map to a single code.
                    switch ( (int) lTempCodeCnt )
                    {
                    case 1:
                        cDest = cHospType == '2' ? "09140607" : "09140607"; 
                        break;
                    case 3:
                        cDest = cHospType == '1' ? "09140609" : "09140610"; 
                        break;
                    case 2:
                    default:
                        cDest = cHospType == '1' ? "09140612" : "09140612"; 
                        break;
                    }

                    tr_expert_change_code( sPrmTask, 8, cChange, 
                        cDest, "B", "X" );
                }
            }
            return 0;

        }
    }


}
