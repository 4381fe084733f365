/*
 * Runs a set of per-rule checks over an array of S_TASK items. Findings are recorded through
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg, and in the first two checks also through
 * tr_expert_jrnae_apit_rtn for a group of tasks. Most checks first sort the array when the shared
 * flag cIsSort is 'Y', then walk it from index 0. Consecutive tasks with the same cSpecSeqNo (and
 * usually cRuleNo) form one group, and lookups such as tr_expert_sunhaeng_exists,
 * tr_expert_sang_exists_check, tr_expert_special_fetch or an age are fetched once, at the group's
 * first task. Each task is tested against thresholds on lMdcnExecFreq, fDdMqtyExecFreq or those
 * lookups, and the result key is a six-character MidX slice of cRuleNo plus a suffix. A walk stops
 * at the end of the array or at a task whose first ten cRuleNo characters differ from the shared
 * strRuleNum, so a rule's tasks must sit together; every check returns 0.
 */
using System;
using System.Collections;
using System.Windows.Forms;



namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
        /* ***************************************************//**
        **  tr_expert_check_4235000001 -- 4235000 경구제제(고혈압) 중복확인
** ***************************************************/

       /*#------------------------------------------------------------------------
		 *1. 기본 유효성 체크
		 *   (경구고혈압)
		 *2. 약속번호 중복확인
		 *3. 소견서 체크
		 *4. 긴급처방 내역
		 *6. 적용약품후래그먼트(적용약품을찾음)
		 *7. 전원된 환자 소견 체크
		 *-----------------------------------------------------------------------*/

		private int tr_expert_check_4235000001(S_TASK[] sPrmTaskArr)
		{ // 4235000 경구제제(고혈압) 중복확인 ------------------------------
			// Per-group state: sSpecSeqNo and sRuleNo hold the key of the group being read, and
			// iCurDay and fCurDayFreq hold its lookups. All of them are read at the next group
			// change before being overwritten.
			S_TASK 	sTask;		
			int		nIdx, nGrpStartIdx ;	
			int		iCurDay = 0 ;
			double	fTotCurDay = 0.0;
			double	fCurDayFreq = 0.0;
			// Keys of 5 and 10 blanks make the first task open a new group unless its own fields
			// are blank too; fCurDayFreq is still 0 at that point, so no apit call fires for the
			// empty "previous" group.
			string	sSpecSeqNo = "".PadRight( 5 );
			string	sRuleNo = "".PadRight( 10 ) ;

			nIdx = 0 ;
			sTask = sPrmTaskArr[nIdx] ;

			ArrayList 	  obj_1 		= new ArrayList() ;
			ArrayList 	  obj_2		= new ArrayList() ;
			// sTask was taken from index 0 before this sort, but the for loop below reads index 0
			// of sPrmTaskArr again, so the walk starts from the post-sort contents.
			if ( cIsSort == 'Y' )	tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );

			// Past the last element a freshly constructed S_TASK is compared instead of indexing
			// out of range. The loop has no condition and leaves only through the rule-number
			// break below, so the final step is one more comparison against the saved keys.
			for ( nGrpStartIdx = nIdx = 0, sTask = sPrmTaskArr[nIdx] ; ; nIdx ++, sTask = ( nIdx >= sPrmTaskArr.Length ) ? new S_TASK() : sPrmTaskArr[nIdx]) {
				if ( TrFuncs.StrNCmp( sTask.cRuleNo, sRuleNo, 10 ) != 0 || TrFuncs.StrNCmp( sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 ) {
					// Runs before the keys are replaced, so it judges the group that just ended,
					// using its start index, visit number and fCurDayFreq. Example: fCurDayFreq 5,
					// iCurDay 20 and fTotCurDay 24 give 25 > 24, and the apit call is made for the
					// group starting at nGrpStartIdx.
					if ( fCurDayFreq > 0 && (fCurDayFreq + iCurDay) > fTotCurDay )
						tr_expert_jrnae_apit_rtn(  sPrmTaskArr, nGrpStartIdx, sSpecSeqNo, "ALL", "A", 	// 01 그룹내 해당되는 Task에 apit 메세지 생성   
								0.0, "42350002", "B", "X" );

                    // A task of another rule ends the walk only after the finished group was
                    // checked above; tasks past it are not visited.
                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

					TrFuncs.StrNCpy( ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5 );
					TrFuncs.StrNCpy( ref sRuleNo, sTask.cRuleNo, 10 );
					nGrpStartIdx = nIdx ;
					// Both lookups are done once per group, at its first task, with the visit
					// number or the task itself.
					iCurDay = tr_Expert_ge_inoutday( sTask.sItem.cSpecSeqNo );
                    fCurDayFreq = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "T"); 
				}
				// Assigned, not summed: at a group change it holds the lMdcnExecFreq of the
				// group's last task, which is the value the group-end test compares.
				fTotCurDay		= sTask.sItem.lMdcnExecFreq ;
				// A per-task test, separate from the group test: a daily quantity above 1.0 adds a
				// jojung entry. Example: 1.0 is silent, 2.0 inserts.
				if ( sTask.sItem.fDdMqtyExecFreq > 1.0 ) tr_expert_jrnae_jojung_insert( sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,"B", "X" );
			}
			return 0;
		}  // end 4235000 경구제제(고혈압) 중복확인 --------------------------
#region "4235010001 고혈압 전문치료제 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *   (경구고혈압)
                 *2. 약속번호 중복확인
                 *3. 소견서 체크
                 *4. 긴급처방 내역
                 *6. 적용약품후래그먼트(적용약품을찾음)
                 *7. 전원된 환자 소견 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4235010001( S_TASK[] sPrmTaskArr)
        { // 4235010 고혈압 전문치료제 중복확인 ------------------------------
            S_TASK sTask;	
            int		nIdx, nGrpStartIdx ;	
            int		iCurDay = 0, nRetVal = 0;
            double	fTotCurDay = 0.0;
            double  fCurDayFreq = 0.0;
            double  fCurDayHighFreq = 0.0;
            double  fCurDayDiOne = 0.0;
            double  fSumIltu = 0.0;
            string	sSpecSeqNo = "".PadRight(5);
            string  sRuleNo = "".PadRight(10);
            // A blank 13-character key, like the other two, so the first task's cMprscGrantNo also
            // counts as a change.
            string sMprscGrantNo = "".PadRight(13);
            
            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;

            ArrayList obj_1 = new ArrayList();
            ArrayList obj_2 = new ArrayList();

            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            for (nGrpStartIdx = nIdx = 0, sTask = sPrmTaskArr[nIdx]; ; nIdx++, sTask = (nIdx >= sPrmTaskArr.Length) ? new S_TASK() : sPrmTaskArr[nIdx])
            {
                // The group key here is visit number, rule number and cMprscGrantNo, so two
                // prescriptions in one visit are judged as separate groups.
                if (TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, sMprscGrantNo, 13) != 0)
                {
                    // fSumIltu restarts at every group change, so it holds the total of the group
                    // that just ended.
                    if (fCurDayFreq > 0 && (fCurDayFreq + fSumIltu) > iCurDay)
                        tr_expert_jrnae_apit_rtn(sPrmTaskArr, nGrpStartIdx, sSpecSeqNo, "ALL", "A", 	// 01 그룹내 해당되는 Task에 apit 메세지 생성   
                                0.0, "42350101", "B", "X");

                    if (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) != 0) break;

                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTask.cRuleNo, 10);
                    // sMprscGrantNo is saved so the grant-number comparison above sees the group's
                    // own prescription.
                    TrFuncs.StrNCpy(ref sMprscGrantNo, sTask.sItem.cMprscGrantNo, 13);
                    fSumIltu = 0.0;

                    nGrpStartIdx = nIdx;
                    iCurDay = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);

                    // The three lookups use suffixes 0001, 0002 and 0003 on the same six-character
                    // rule prefix. The first two feed the group-end test; the third only selects
                    // the per-task limit below.
                    fTotCurDay = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "T"); //해당급여에 대한 선별급여
                    fCurDayHighFreq = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "T"); // 해당약에 대한 선별급여
                    fCurDayDiOne = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "X", "T"); // 해당약에 대한  2개 이상 병용 (zone 02)
                    // Example: 0001 returns 4 and 0002 returns 6, so fCurDayFreq is 10; with a
                    // group total of 25 and iCurDay 30, the group-end test sees 35 > 30 and calls
                    // apit for the group.
                    fCurDayFreq = fTotCurDay + fCurDayHighFreq;
                }

                // Added before the per-task tests, so when the group ends fSumIltu includes every
                // task of that group.
                fSumIltu += sTask.sItem.lMdcnExecFreq;
                // A positive 0003 lookup raises the daily-quantity limit from 2.0 to 3.0 and
                // switches the key from the "02" suffix to CONST_STR_PREC_01. Example: a quantity
                // of 3.0 is silent when fCurDayDiOne > 0, but gives the "02" message when it is 0.
                if (fCurDayDiOne > 0)
                {
                    if (sTask.sItem.fDdMqtyExecFreq > 3.0) tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else
                {
                    if (sTask.sItem.fDdMqtyExecFreq > 2.0) tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
            }
            return 0;
        } // 4235010 고혈압 전문치료제 중복확인 ------------------------------
#endregion
#region "4245000001 소화성궤양용제(상기약-PPI계열) 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 덱시란티돈 조회 일수 체크
                 *4. 약 투약 조회 필터
                 *5. 투여일수가 00일 이상일 경우 MSG
                 *6. 진단명 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4245000001( S_TASK[] sPrmTaskArr)
        { // 4245000 소화성궤양용제(상기약-PPI계열) 중복확인 ------------------------------
            S_TASK sTask;	
            int nIdx ;	
            int iCurDay = 0 ;
            double fTotCurDay = 0.0;
            double fGrpCurDayFreq = 0.0;
            string strSunhangDay = string.Empty ;
            string sSpecSeqNo = "".PadRight( 5 );
            string sRuleNo = "".PadRight( 10 ) ;
            
            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            if ( cIsSort == 'Y' ) tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );

            // Read again after the optional sort, so the walk starts from whatever now sits at
            // index 0.
            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;

            /******************************************
	         * 다중처방에서 검색 용 같은 병원코드 처방번호
	         ******************************************/
	        do {
		        // Group key is visit number plus rule number. The running total, the visit-day
		        // count, the 0001 lookup and strSunhangDay are all refreshed together at a group's
		        // first task.
		        if ( TrFuncs.StrNCmp( sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5 ) != 0 || TrFuncs.StrNCmp( sTask.cRuleNo, sRuleNo, 10 ) != 0 ) {
			        TrFuncs.StrNCpy( ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5 );
			        TrFuncs.StrNCpy( ref sRuleNo, sTask.cRuleNo, 10 );
			        fTotCurDay 		= 0.0;
			        // iCurDay comes from tr_Expert_ge_inoutday for the visit number and is
			        // compared with the lookup plus the running total below.
			        iCurDay = tr_Expert_ge_inoutday( sTask.sItem.cSpecSeqNo ) ;
                    fGrpCurDayFreq	= tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "T");
                    // Taken from tr_Expert_ge_get_from_end_date on the task's item once per group,
                    // then compared as an eight-character string.
                    strSunhangDay = tr_Expert_ge_get_from_end_date(sTask.sItem); 
		        }
		        // The total grows task by task, so the tests below see a partial sum. With
		        // lMdcnExecFreq 2 and 2, the first task (total 2) passes and only the second
		        // (total 4 > 3.0) gets the message.
		        fTotCurDay		= fTotCurDay + sTask.sItem.lMdcnExecFreq ;

                // The jojung branch needs three things: a positive lookup, lookup plus total above
                // iCurDay, and strSunhangDay not below a fixed eight-character value by StrNCmp.
                // Example: lookup 10, total 25 and iCurDay 30 give 35 > 30. When this fires, the
                // over-3 message is skipped for that task.
                if (fGrpCurDayFreq > 0 && fGrpCurDayFreq + fTotCurDay > iCurDay && TrFuncs.StrNCmp(strSunhangDay, "20150913", 8) >= 0)
                {
                    tr_expert_jrnae_jojung_insert( sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,"B", "X" );
                }
                else if (fTotCurDay > 3.0) 
                {
                    tr_expert_jrnae_msg( sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
	            nIdx ++ ;					
	            // The do/while handles index 0 before the rule test, so strRuleNum is checked only
	            // from the second task on; the walk ends at the array's end or at a task of
	            // another rule.
	            if ( nIdx >= sPrmTaskArr.Length ) break;

                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0) ;
                    
            return 0;
        } // 4245000 소화성궤양용제(상기약-PPI계열) 중복확인 ------------------------------
#endregion
#region "4245010001 소화성궤양용제(상기약-PPI계열) 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 덱시란티돈 조회 일수 체크
                 *4. 약 투약 조회 필터
                 *5. 지로신이 없는 처방건은 데이타 메세지 처리
                 *6. 14일 조회 처리
                 *7. 위식도 역류 질환 진단명 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4245010001( S_TASK[] sPrmTaskArr)
        { // 4245010 소화성궤양용제(상기약-PPI계열) 중복확인 ------------------------------
            S_TASK sTask;	
            int nIdx ;	
            double fGrpCurDayFreq = 0.0;
            double fGrpCurDayFreq2 = 0.0;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);
            
            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            if ( cIsSort == 'Y' ) tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );

            // Read again after the optional sort so the walk starts from the post-sort index 0.
            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;

            /******************************************
	         * 다중처방에서 검색 용 같은 병원코드 처방번호
	         ******************************************/
	        do {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTask.cRuleNo, 10);

                    // Both lookups pass "Y" as the last argument, while the first two checks pass
                    // "T".
                    fGrpCurDayFreq = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                    fGrpCurDayFreq2 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "X", "Y");
		        }
                // Three outcomes: both lookups zero gives a message of kind '2'; a positive 0002
                // value gives a jojung entry whatever 0001 returned; a positive 0001 alone gives
                // nothing.
                if (fGrpCurDayFreq == 0 && fGrpCurDayFreq2 == 0)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');
                }
                else if (fGrpCurDayFreq2 > 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
	            nIdx ++ ;					
	            if ( nIdx >= sPrmTaskArr.Length ) break;
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0) ;
                    
            return 0;
        } // 4245010 소화성궤양용제(상기약-PPI계열) 중복확인 ------------------------------
#endregion
#region "4245020001 소화성궤양용제(상기약-PPI계열) 일투량 체크"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 덱시란티돈 조회 일수 체크
                 *4. 약 투약 조회 필터
                 *5. 지로신 처방 체크
                 *6. 소견서 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4245020001( S_TASK[] sPrmTaskArr)
        { // 4245020 소화성궤양용제(상기약-PPI계열) 일투량 체크 ------------------------------
            double fGrpCurDayFreq = 0.0;
            S_TASK sTask;
            int nIdx;


            double fTotCurDay = 0.0;
            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            ArrayList obj_1 = new ArrayList();
            ArrayList obj_2 = new ArrayList();

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];

            /******************************************
                 * 다중처방에서 검색 용 같은 병원코드 처방번호
                 ******************************************/
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTask.cRuleNo, 10);
                    // obj_1 and obj_2 go by reference to tr_expert_iltu_sum and are renewed only
                    // here, so whatever that call keeps in them lasts for one visit/rule group and
                    // no longer.
                    obj_1 = new ArrayList();
                    obj_2 = new ArrayList();
                    fTotCurDay = 0.0;

                    fGrpCurDayFreq = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
                }
                // Assigned from the call on every task rather than added here, so any total across
                // the group comes from tr_expert_iltu_sum and its two lists.
                fTotCurDay = tr_expert_iltu_sum(sTask, ref obj_1, ref obj_2, '2');
                // With a zero 0001 lookup the task is skipped. Otherwise a value above 3.0 gives a
                // jojung entry, and 3.0 or less gives a message of kind '1'.
                if (fGrpCurDayFreq > 0)
                {
                    if (fTotCurDay > 3.0)
                    {
                        tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                    }
                    else
                    {
                        tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                    }
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) break;

                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        } // 4245020 소화성궤양용제(상기약-PPI계열) 일투량 체크 ------------------------------
#endregion
#region "4245030001 소화성궤양용제(헬리코박터 병합) 일투량 체크"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 덱시란티돈 조회 일수 체크
                 *3. 약 투약 조회 필터
                 *4. 1일 수량 체크
                 *5. 소견서 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4245030001( S_TASK[] sPrmTaskArr)
        { // 4245030 소화성궤양용제(상기약-PPI계열) 중복확인 ------------------------------
            double fGrpCurDayFreq = 0.0;
            S_TASK sTask;
            int nIdx;
            
            string sSpecSeqNo = "".PadRight( 5 );
            string sRuleNo = "".PadRight( 10 ) ;

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            if ( cIsSort == 'Y' ) tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;

            /******************************************
	         * 다중처방에서 검색 용 같은 병원코드 처방번호
	         ******************************************/
	        do {
                // Same visit/rule grouping; only the single 0001 lookup is refreshed per group.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTask.cRuleNo, 10);

			        fGrpCurDayFreq	= tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y");
		        }
		        // Both parts must hold: a positive group lookup and a daily quantity above 1.0. A
		        // quantity of exactly 1.0 passes silently.
		        if ( fGrpCurDayFreq > 0 && sTask.sItem.fDdMqtyExecFreq > 1.0 ) tr_expert_jrnae_jojung_insert( sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,"B", "X" );
	            nIdx ++ ;					
	            if ( nIdx >= sPrmTaskArr.Length ) break;
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0) ;
                    
            return 0;
        } // 4245030 소화성궤양용제(상기약-PPI계열) 중복확인 ------------------------------
#endregion
#region "4246000001 케모카인(CCR1) 수용체길항제 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 소견서 체크
                 *4. 상병 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4246000001( S_TASK[] sPrmTaskArr)
        { // 4246000 소화성궤양용제(상기약-PPI계열) 중복확인 ------------------------------
            char cCurDayChk = 'N';
            char cSangBueiChk = 'N';
            S_TASK sTask;
            int nIdx ;
            string sSpecSeqNo = "".PadRight( 5 );
            string sRuleNo = "".PadRight( 10 ) ;

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            if ( cIsSort == 'Y' ) tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;

            /******************************************
	         * 다중처방에서 검색 용 같은 병원코드 처방번호
	         ******************************************/
            do
            {
                if (TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Both flags are chars compared with 'Y', fetched once per group with the "I"
                    // and "X" arguments.
                    cCurDayChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X"); // 인정상병
                    cSangBueiChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X"); // 인정상병
                }

                // Decision table: neither flag 'Y' gives a jojung entry; a 'Y' 0002 flag gives a
                // message; a 'Y' 0001 flag alone gives nothing.
                if (cCurDayChk != 'Y' && cSangBueiChk != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cSangBueiChk == 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0;
        } // 4246000 소화성궤양용제(상기약-PPI계열) 중복확인 ------------------------------
#endregion
#region "4247010001 경구제제(요로결석용제팜토제) 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 소견서 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4247010001( S_TASK[] sPrmTaskArr)
        { // 4247010 경구제제(요로결석용제팜토제) 중복확인 ------------------------------
            return 0; // 4247010 경구제제(요로결석용제팜토제) 중복확인 ----------------------------------------
        }
#endregion
#region "4249000001 소화성궤양용제(역류성식도염치료제) 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 로신 체크
                 *4. 진단명 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4249000001( S_TASK[] sPrmTaskArr)
        { // 4249000 소화성궤양용제(역류성식도염치료제) 중복확인 ------------------------------
            char cSangBueiChk = 'N';
            char cJiangChk = 'N';
            char jan = 'N';
            double fTotCurDay = 0.0;
            S_TASK sTask ;
            int nIdx ;
            double fGrpCurDayFreq = 0.0;
            string sSpecSeqNo = "".PadRight( 5 );
            string sRuleNo = "".PadRight(10);

            ArrayList obj_1 = new ArrayList();
            ArrayList obj_2 = new ArrayList();

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            if ( cIsSort == 'Y' ) tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;

            /******************************************
	         * 다중처방에서 검색 용 같은 병원코드 처방번호
	         ******************************************/
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTask.cRuleNo, 10);
                    obj_1 = new ArrayList();
                    obj_2 = new ArrayList();

                    fTotCurDay = 0.0;
                    // Three diagnosis flags and one lookup are fetched per group. The branch chain
                    // below reads them in a fixed order, and only the first matching branch acts.
                    cSangBueiChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X"); // 인정상병
                    cJiangChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X"); 
                    jan = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0003", "I", "X");
                    fGrpCurDayFreq = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "X", "Y"); // 당월 급여 있는지 조회
                }

                // Overwritten on each task by tr_expert_iltu_sum, which works on the per-group
                // obj_1 and obj_2 lists renewed above.
                fTotCurDay = tr_expert_iltu_sum(sTask, ref obj_1, ref obj_2, '2'); // 투약일수 가져옴

                // The jojung entry needs each flag to be exactly 'N' and a zero lookup.
                if (cSangBueiChk == 'N' && cJiangChk == 'N' && jan == 'N' && fGrpCurDayFreq == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cSangBueiChk == 'Y')
                {
                    // With the 0001 flag set, the only limit is a total above 31.0 (suffix "02").
                    // The later branches are not reached, so a total of 20 stays silent even with
                    // a positive lookup, although 20 > 7.0.
                    if (fTotCurDay > 31.0) tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (fGrpCurDayFreq > 0) // 인정상병이 없는 경우 선별급여에서 당월 급여 있는지 조회
                {
                    // Example: 0001 flag not 'Y', lookup 2 and total 10; 10 exceeds 7.0, giving
                    // the "03" message.
                    if (fTotCurDay > 7.0) tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "03", "N", '1');
                }
                else if (cJiangChk == 'Y')
                {
                    if (sTask.sItem.fDdMqtyExecFreq > 6.0) tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                else if (jan == 'Y')
                {
                    // For the 0003 flag, a daily quantity above 6.0 gives "04". Only when that
                    // fails is the total tested, and above 5.0 it gives "05".
                    if (sTask.sItem.fDdMqtyExecFreq > 6.0) tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "04", "N", '1');
                    else if (fTotCurDay > 5.0) tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "05", "N", '1');
                }

                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

            return 0; // 4249000 소화성궤양용제(역류성식도염치료제) 중복확인 ------------------------------
        }
#endregion
#region "4256000001 섬유근육통치료제 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 소견서 체크
                 *4. 긴급처방 내역
                 *6. 이부프로펜 함유제제(ATC-M01A)
                 *7. 수술 후 아답
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4256000001( S_TASK[] sPrmTaskArr)
        { // 4256000 섬유근육통치료제 중복확인 ------------------------------
            char cJiangChk = 'N';
            char cSangBueiChk = 'N';
            S_TASK sTask;
            int nIdx, nGrpStartIdx ;	
	        string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);

            double fTotCurDay = 0.0;
            long sAdapCnt = 0;

            nGrpStartIdx = nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            S_TASK sAdapTask = sPrmTaskArr[nGrpStartIdx] ;

            if ( cIsSort == 'Y' ) tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTask.cRuleNo, 10);
                    // Count of surgery records for the visit, held as a long; any nonzero value
                    // skips the first two branches below.
                    sAdapCnt = tr_expert_susul_exists(sSpecSeqNo, ""); // 수술건 존재 여부
                    cSangBueiChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X");
                    cJiangChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0002", "I", "X");
                    // fTotCurDay restarts at every visit/rule change, so the over-3 check below
                    // uses the total of the current visit.
                    fTotCurDay = 0.0;
                }
                // A running total, so in a group only the tasks reached after the sum passes 3.0
                // get the final message.
                fTotCurDay = fTotCurDay + sTask.sItem.lMdcnExecFreq;
                // Example: with sAdapCnt 2 both flags are ignored and a total of 4 gives the
                // CONST_STR_PREC_01 message. With sAdapCnt 0 and cSangBueiChk not 'Y', the jojung
                // entry is added whatever the total.
                if (cSangBueiChk != 'Y' && sAdapCnt == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cJiangChk == 'Y' && sAdapCnt == 0)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "N", '1');
                }
                else if (fTotCurDay > 3.0)
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        } // 4256000 섬유근육통치료제 중복확인 ------------------------------
#endregion
#region "4311000001 항탈모제 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 소견서 체크
                 *4. 수술 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4311000001( S_TASK[] sPrmTaskArr)
        { // 4311000 항탈모제 중복확인 ------------------------------
            char cJiangChk = 'N';
            char cSangBueiChk = 'N';
            S_TASK sTask;
            int nIdx ;	

            string sSpecSeqNo = "".PadRight( 5 );
            string sRuleNo = "".PadRight(10);
            
            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            if ( cIsSort == 'Y' ) tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;

            /******************************************
	         * 다중처방에서 검색 용 같은 병원코드 처방번호
	         ******************************************/
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTask.cRuleNo, 10);
                    cSangBueiChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X"); // 인정상병
                    // The second flag comes from tr_expert_special_fetch on "MT002" with
                    // "V001|V003"; as with the diagnosis flag, only 'Y' counts.
                    cJiangChk = tr_expert_special_fetch(sTask, "MT002", "V001|V003", false); // 질병적용구분차수
                }
                // Both flags must be 'Y' for the message; if either is not, the jojung entry is
                // added. So each task leads to exactly one of the two calls.
                if (cSangBueiChk != 'Y' || cJiangChk != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        } // 4311000 항탈모제 중복확인 ------------------------------
#endregion
#region "4331000001 저용량아스피린정 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 소견서 체크
                 *4. 제제별 비율
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4331000001( S_TASK[] sPrmTaskArr)
        { // 4331000 혈전용해제 중복확인 ------------------------------
            S_TASK sTask;
            int nIdx ;	
            int iRatio = 0 ;
	        string sSpecSeqNo = "".PadRight( 5 );
            string sRuleNo = "".PadRight( 10 ) ;
            
            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            if ( cIsSort == 'Y' ) tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            do
            {
			if ( TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5 ) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10 ) != 0 ) {
				TrFuncs.StrNCpy( ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5 );
				TrFuncs.StrNCpy( ref sRuleNo, sTask.cRuleNo, 10 );
			}

			// No default case: an unlisted code leaves iRatio as it was, which is 0 until a listed
			// code has been seen.
			switch ( sTask.sItem.cMainCompnCd.Trim() ) // 제제별 비율 처리
			{
				case "377000BIJ" :
					iRatio = 250;
					break;
				case "319200BIJ" :
					iRatio = 500;
					break;
				case "376900BIJ" :
					iRatio = 1000;
					break;
       
			}
			// The product of iRatio and daily quantity must exceed 1500. Example: 500 × 3.0 = 1500
			// gives the message; 1000 × 2.0 = 2000 gives the jojung entry; iRatio 0 yields the
			// message. Each task produces one of the two calls.
			if ( (iRatio * sTask.sItem.fDdMqtyExecFreq) > 1500)
			{
				tr_expert_jrnae_jojung_insert( sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01,"B", "X" );
			}
			else
			{
				tr_expert_jrnae_msg( sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
			}
            nIdx ++ ;					
            if(  nIdx >= sPrmTaskArr.Length ) break;
            sTask = sPrmTaskArr[nIdx];
        } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0) ;
        return 0;
    } // 4331000 혈전용해제 중복확인 ------------------------------
#endregion
#region "4332000001 임부금기 약제 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 약 투약 조회 필터
                 *4. 1일 수량 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4332000001( S_TASK[] sPrmTaskArr)
        { // 4332000 임부금기 약제 중복확인 ------------------------------
            S_TASK sTask;
            int nIdx ;	
            // No sort and no grouping here: tasks are taken in array order from index 0.
            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            do
            {
                // Example: a daily quantity of 3.0 is silent; 3.5 adds the jojung entry.
                if (sTask.sItem.fDdMqtyExecFreq > 3.0) tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0; // 4332000 임부금기 약제 중복확인 ------------------------------
        }
#endregion
#region "4395000001 근위축성측색경화증(ALS) 치료제 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 소견서 체크
                 *4. 수진자 수
                 *5. 상병 체크
                 *-----------------------------------------------------------------------*/
        private int tr_expert_check_4395000001(S_TASK[] sPrmTaskArr)
        { // 4395000 근위축성측색경화증(ALS) 중복확인 ------------------------------
            char cCurDayChk = 'N';
            char cSangBueiChk = 'N';
            S_TASK sTask;
            int nIdx, nAge = 0;

            string sSpecSeqNo = "".PadRight(5);
            string sRuleNo = "".PadRight(10);
            string sBirth = string.Empty ;
            string sPatJuminNo = string.Empty;

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nIdx = 0;
            sTask = sPrmTaskArr[nIdx];
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTask.cRuleNo, 10);
                    // Linear search of s_Mynae up to nSujinCnt for the same visit number. If none
                    // matches, sBirth and sPatJuminNo keep the previous group's values, or stay
                    // empty for the first group.
                    for (int i = 0; i < nSujinCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref sBirth, s_Mynae[i].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref sPatJuminNo, s_Mynae[i].cPatJuminNo, 13);
                            break;
                        }
                    }
                    // Age is computed from the copied cDiagFrDt and cPatJuminNo values, once per
                    // group.
                    nAge = tr_Expert_gc_get_age(sBirth, sPatJuminNo);
                    cCurDayChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X"); // 인정상병
                    cSangBueiChk = tr_expert_special_fetch(sTask, "MT004", string.Empty); // 처방특이사항(경우에 따라 원내약/원외약)
                    // MT015 is consulted only when MT004 did not yield 'Y', so either source can
                    // set the flag.
                    if (cSangBueiChk != 'Y') // 원내약 영역에서 데이타를 찾지 못한경우
                    {
                        cSangBueiChk = tr_expert_special_fetch(sTask, "MT015", string.Empty); // 처방의 순번에 따른 처방특정사항
                    }
                }
                // Without the 0001 flag the jojung entry is added regardless of age. With it, a
                // message follows only when nAge is under 5 and neither fetch gave 'Y'. Example:
                // age 3 with no 'Y' gives the message; age 5 gives nothing.
                if (cCurDayChk != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (nAge < 5 && cSangBueiChk != 'Y')
                {
                    tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
                }
                nIdx++;
                if (nIdx >= sPrmTaskArr.Length) break;
                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
            return 0;
        } // 4395000 근위축성측색경화증(ALS) 중복확인 ------------------------------
#endregion
#region "4395020001 당뇨병 치료제 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 소견서 체크
                 *4. 수진자 수
                 *5. 8 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4395020001(S_TASK[] sPrmTaskArr)
        { // 4395020 당뇨병 치료제 중복확인 ------------------------------
            char cCurDayChk = 'N';
            S_TASK sTask;
            int nIdx;
            int nAge = 0;
            string sBirth = string.Empty ;
            string sPatJuminNo = string.Empty;

            string sSpecSeqNo = "".PadRight( 5 );
            string sRuleNo = "".PadRight(10) ;
            
            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            if ( cIsSort == 'Y' ) tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            do
            {
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, sRuleNo, 10) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    TrFuncs.StrNCpy(ref sRuleNo, sTask.cRuleNo, 10);

                    // Same s_Mynae search as the previous check; sBirth and sPatJuminNo carry over
                    // when no entry matches.
                    for (int i = 0; i < nSujinCnt; i++)
                    {
                        if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0)
                        {
                            TrFuncs.StrNCpy(ref sBirth, s_Mynae[i].cDiagFrDt, 8);
                            TrFuncs.StrNCpy(ref sPatJuminNo, s_Mynae[i].cPatJuminNo, 13);
                            break;
                        }
                    }
                    nAge = tr_Expert_gc_get_age(sBirth, sPatJuminNo);

                    cCurDayChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X"); // 인정상병
                }
                if (cCurDayChk != 'Y')
                {
                   tr_expert_jrnae_jojung_insert( sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X"  );
                }
                else if ( ((nAge > 1) && (TrFuncs.StrNCmp(sBirth, "20111231", 8) <= 0)) || ((nAge > 8) && (TrFuncs.StrNCmp(sBirth, "20111231", 8) > 0)) ) 
                {
                    tr_expert_jrnae_jojung_insert( sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X" );
                }
                nIdx ++ ;					
	            if ( nIdx >= sPrmTaskArr.Length ) break;

                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0) ;
                    
                    
            return 0;
        } // 4395020 당뇨병 치료제 중복확인 ------------------------------
#endregion
#region "4395030001 당뇨병 치료제 중복확인"
                /*#------------------------------------------------------------------------
                 *1. 기본 유효성 체크
                 *2. 약속번호 중복확인
                 *3. 소견서 체크
                 *4. 수진자 수
                 *5. 8 체크
                 *-----------------------------------------------------------------------*/

        private int tr_expert_check_4395030001( S_TASK[] sPrmTaskArr)
        { // 4395030 당뇨병 치료제 중복확인 ------------------------------
            char cCurDayChk = 'N';
            S_TASK sTask;
            int nIdx ;	
            int nAge = 0;
            
            string sSpecSeqNo = "".PadRight(5);

            // Sorted before index 0 is first read, so no second read is needed.
            if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

            nIdx = 0 ;
            sTask = sPrmTaskArr[nIdx] ;
            do
            {
                // Grouped on the visit number alone; the rule number is not part of the key.
                if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref sSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
                    // Uses the tr_Expert_gc_get_age overload that takes the task itself rather
                    // than s_Mynae fields.
                    nAge = tr_Expert_gc_get_age(sTask);
                    cCurDayChk = tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "0001", "I", "X"); // 인정상병
                }
                // Age is tested first: above 65 gives the "02" entry even when cCurDayChk is 'Y'.
                // Otherwise a missing 'Y' gives the CONST_STR_PREC_01 entry. Example: 66 gives
                // "02"; 40 without 'Y' gives CONST_STR_PREC_01; 40 with 'Y' gives nothing.
                if (nAge > 65)
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + "02", "B", "X");
                }
                else if (cCurDayChk != 'Y')
                {
                    tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                nIdx ++ ;					
	            if ( nIdx >= sPrmTaskArr.Length ) break;

                sTask = sPrmTaskArr[nIdx];
            } while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0) ;
            return 0;
        } // 4395030 당뇨병 치료제 중복확인 ------------------------------
#endregion
    }
}
