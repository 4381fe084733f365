/*
 * Supports the special-check rules of this partial class. It turns the loaded claim items in
 * s_JRNAE into sorted task and precedence arrays, hands the tasks to tr_expert_gem_exp_job, and
 * offers helpers those rules call while they run. Most helpers find the s_Mynae visit row whose
 * cSpecSeqNo agrees with the item's over five characters, and derive an age, sex, start or end
 * date, form or clause flag from it. The age helpers turn either an eight-digit date or a resident
 * registration number into a yyyymmdd birth date and compare it with a care date, returning -1 for
 * input they cannot read. The iltu_sum overloads keep parallel ArrayLists keyed by division code
 * and prescription number so that repeated rows for one prescription add up, and
 * tr_expert_auot_call_subrule dispatches a rule number to a delegate in a sorted function table.
 */
using System;
using System.Collections;
using System.Windows.Forms ;

using BizMasterObject;







namespace Torvero.BizCheckSpecial {

	public partial class clsBizCheckSpecial {

		/// <summary>
		/// Rebuilds the shared task, prec and precb arrays from the first nSujinCnt_2 entries of
		/// s_JRNAE, resets and refills the cntSunhaeng tallies, then runs the task rules. The
		/// previous values of nTask_DasangCnt, giPrecProcCnt and nTask_SunhaengBCnt size the
		/// scratch buffers, so each must already be at least the number of entries this pass
		/// produces. On return all three counts equal the new array lengths.
		/// </summary>
		void tr_expert_dasang_sunhaeng_sharing( ) {
			int     i, j ;
			int     p_task=0, p_prec=0, p_precb=0 ;
			string  s_TmpId="" ;

			S_TASK[]   p_sTask ;
			S_PREC[]   p_sPrec ;
			S_PREC[]   p_sPrecB ;
			
			SortPREC   p_compPrec = new SortPREC();
			SortTASK   p_compTask = new SortTASK();

			// 순행 업무우선순위 수  input index by 순행규칙번호/주진단코드 output :업무개수 
			// ******************************************************
			for ( j = 0 ; j < cntSunhaeng.Length ; j ++ ) cntSunhaeng[j]=0 ;
            
			// ******************************************************

			// 사전 준비 
			p_sTask    = new S_TASK[nTask_DasangCnt+1]   ;
			p_sPrec    = new S_PREC[giPrecProcCnt+1]     ;
			p_sPrecB   = new S_PREC[nTask_SunhaengBCnt+1];
			
			// Each buffer keeps one freshly created element past the last filled one, so the fill
			// loops can always write into slot p_task, p_prec or p_precb; that extra slot is why
			// each buffer has length count + 1.
			p_sTask[p_task]    = new S_TASK();
			p_sPrec[p_prec]    = new S_PREC();
			p_sPrecB[p_precb]  = new S_PREC();

            for ( i = 0; i < nSujinCnt_2; i++ ) { 
				// 1. TASK 정리 
				foreach ( string sRuleId in s_JRNAE[i].cTaskId.TrimEnd().Split('|') ) {
					if ( sRuleId == string.Empty ) break;
                    // Substring(0, 8) needs each token to be at least eight characters long; ids
                    // whose first eight characters equal FIXD_ID are left out of both the task
                    // list and sRule_Name.
                    if ( sRuleId.Substring(0,8) !=  FIXD_ID ) {
						// sRule_Name collects each new id once, followed by '|'; the check is a
						// substring search, so an id that already appears anywhere inside the
						// collected text is not added again.
						if ( sRule_Name.IndexOf (sRuleId) == -1 ){
							TrFuncs.StrCat  (ref sRule_Name, sRuleId);
							TrFuncs.StrCat  (ref sRule_Name, "|");
						}
						p_sTask[p_task].cRuleNo      = sRuleId        ; 
						// The sub-task sequence number comes from the master table lookup; when
						// that lookup returns an empty string the task gets 9999 instead.
						s_TmpId = clsLB.get_master_brulr_taskilyun(sRuleId);
						if ( s_TmpId != string.Empty ) p_sTask[p_task].lSubtaskSeqNo = TrFuncs.StrToLong(s_TmpId);
						else                     p_sTask[p_task].lSubtaskSeqNo = 9999         ;
						p_sTask[p_task].sItem        = s_JRNAE[i]               ;
						p_task ++ ;
						p_sTask[p_task]  = new S_TASK() ;
					}
				}
				
				// 2. 순행 Rule 정리 
                string[] r_firstKeys = new string[s_JRNAE[i].cPrecId.Keys.Count];
                s_JRNAE[i].cPrecId.Keys.CopyTo(r_firstKeys,0);
                for( int r_index = 0; r_index < r_firstKeys.Length; r_index++ )
                {
                    p_sPrec[p_prec].cRuleNo = r_firstKeys[r_index];
				    p_sPrec[p_prec].sItem   = s_JRNAE[i];
                    p_prec++ ;
			        p_sPrec[p_prec] = new S_PREC() ;
                    // cPrecBId.keys => oracle에서는 비급여 상병을 복잡하게 배열로 쌓아서 for문을 두번 돌림.
                    //                  우리는 배열 하나로 충분.
                }
                string[] r_secondKeys = new string[s_JRNAE[i].cPrecBId.Keys.Count];
                s_JRNAE[i].cPrecBId.Keys.CopyTo(r_secondKeys,0);
                for( int r_index = 0; r_index < r_secondKeys.Length; r_index++ )
                {
                    p_sPrecB[p_precb].cRuleNo = r_secondKeys[r_index];
				    p_sPrecB[p_precb].sItem   = s_JRNAE[i];
				    p_precb ++ ;
				    p_sPrecB[p_precb] = new S_PREC() ;
                }
			}
			
			// 복구 
			// ******************************************************
			nTask_DasangCnt      = p_task                        ;
			nTask_SunhaengACnt   = giPrecProcCnt = p_prec        ;
			nTask_SunhaengBCnt   = p_precb                       ;

			task       = new S_TASK[nTask_DasangCnt]             ;
			prec       = new S_PREC[giPrecProcCnt]               ;
			precb      = new S_PREC[nTask_SunhaengBCnt]          ;

			Array.Copy ( p_sTask,  0, task,  0, nTask_DasangCnt) ;
			Array.Copy ( p_sPrec,  0, prec,  0, giPrecProcCnt  ) ;
			Array.Copy ( p_sPrecB, 0, precb, 0, nTask_SunhaengBCnt ) ;
			// ******************************************************

			// 정렬 
			// ******************************************************
			// 순행 정렬 
			Array.Sort ( prec,  p_compPrec );

			// 순행 EXPECT 개수 
			for ( i = 0; i < nTask_SunhaengACnt; i++ ) {
				// 49 이후 예외처리 
				TrFuncs.StrNCpy (ref s_TmpId, prec[i].cRuleNo, 2);
				// The first two characters of each sorted rule number pick a cntSunhaeng slot, so
				// "03..." adds one to cntSunhaeng[3]; the loop stops at the first entry whose
				// prefix equals CONST_STR_COMMPREC, and entries sorted after it are not tallied.
				if (TrFuncs.StrNCmp (s_TmpId, CONST_STR_COMMPREC, 2) == 0) break;
				cntSunhaeng[ TrFuncs.StrToInt(s_TmpId) ] ++ ;
			}
			// After the loop i is the number of entries tallied, which is stored in slot 0; with
			// five entries before the CONST_STR_COMMPREC prefix, cntSunhaeng[0] becomes 5. Each
			// two-digit prefix has to index inside cntSunhaeng.
			cntSunhaeng[0] = i  ;
			
			// 다상 정렬 
			Array.Sort ( task,  p_compTask );
			
			// Process 
			// ******************************************************
			// 다상 행위에 대해서 수행 
			if ( nTask_DasangCnt > 0 ) {
				// The sorted tasks are passed by reference, and only when at least one task was
				// built.
				tr_expert_gem_exp_job ( ref task ) ;
			}
		}
				


		/// <summary>
		/// Writes one JG_MSMSG message row for each distinct disease code among the first nSangCnt
		/// entries of s_SANG. Each row carries the same fixed message code, text, task id and task
		/// name, tied to the current strChungNum and strYkiho and to the entry's cSpecSeqNo. cSang
		/// holds the codes already written as "code|" pairs; its check is a substring search, so a
		/// code found inside earlier text is skipped too.
		/// </summary>
		void CheckSangbyung(){
			int j;
			bool ExceptionFlag1=false;
			string cSang="",cQuery;
			for(j=0;j<nSangCnt;j++){
					if ( ! ExceptionFlag1 && cSang.IndexOf(s_SANG[j].cSickSym)==-1) {
                        cSang += s_SANG[j].cSickSym +"|";	
						// The table name is prefixed with the hospital database name from the
						// login info. Each variable value has its single quotes doubled before it
						// is placed between quotes, and a null value is written as an empty
						// string.
						cQuery =  " INSERT INTO "+TrPublic.loginInfo.sHospDBName + "JG_MSMSG";
						cQuery += " (                   ";
						cQuery += "     cChungnum      ,";
						cQuery += "     cYkiho         ,";
						cQuery += "     cIlyun         ,";
						cQuery += "     cSang  , ";
						cQuery += "     cMsgCode,";
						// MSMSG Insert시 에러 수정
						cQuery += "     vcMsgName,";
						cQuery += "     cTaskId,";
						cQuery += "     vcTaskName";
						cQuery += " )                                                 ";
						cQuery += " VALUES                                            ";
						cQuery += " (                                         ";
                        cQuery += "     '"+(strChungNum ?? "").Replace("'", "''")+"' ,   ";
						cQuery += "     '"+(strYkiho ?? "").Replace("'", "''")+"' ,   ";
                        // Core 수정으로 컬럼 명 및 타입 오류 수정
                        cQuery += "     '"+(s_SANG[j].cSpecSeqNo ?? "").Replace("'", "''")+"' ,   ";
                        cQuery += "     '"+(s_SANG[j].cSickSym ?? "").Replace("'", "''")+"',";
						cQuery += "     '20010101' ,   ";
						cQuery += "     '상병에 적합한 검사 또는 약품이 존재하는지 확인하여 주십시오,' ,   ";
						cQuery += "     '20010100',   ";
						cQuery += "     '상병연계 진료내역 점검' )   ";
                        // Each row goes through its own CmdTrans call, in the order the codes
                        // first appear in s_SANG.
                        dbMain.CmdTrans(cQuery);
					}
			}
		}

         // <summary>
        // Description : OPCODE에 많이 쓰이는 일수와 투여합계를 구하여 리턴한다.
        // </summary>
		double tr_expert_iltu_sum ( S_TASK sPrmTask, ref ArrayList sList, ref ArrayList sIltu, char gbn ) {
			int  i = 0 ;
			double j;
			Boolean bSameRow = false ;
			string s="";
			
			for ( i = 0 ; i < sList.Count ; i++ ) {
				if ( sList[i].ToString() == sPrmTask.sItem.cDivCd + "^" + sPrmTask.sItem.cMprscGrantNo ) {
					bSameRow = true ;
					break ;
				}
			}
			// The daily quantity goes through TrFuncs.RoundTrunc when any of the special checks
			// JS005 to JS008 returns 'Y' for this task, or when iUseGubun is 3 and the item's
			// cDivTypeCd is "1"; otherwise it is used as stored. The || chain stops at the first
			// 'Y', so later checks are not fetched.
			if ( tr_expert_special_fetch(sPrmTask, "JS005", 'L', ref s) == 'Y' || 		/* 2. 혈액투석 일 경우 */
				 tr_expert_special_fetch(sPrmTask, "JS006", 'L', ref s) == 'Y' || 		/* 3. 복막투석 일 경우 */
				 tr_expert_special_fetch(sPrmTask, "JS007", 'L', ref s) == 'Y' || 		/* 4. 혈액여과 and 팽창액 투여 일 경우 */
				 tr_expert_special_fetch(sPrmTask, "JS008", 'L', ref s) == 'Y' ||		/* 5. 혈액투석 and 혈액여과 일 경우 */
				(TrPublic.loginInfo.iUseGubun == 3 && sPrmTask.sItem.cDivTypeCd == "1") ) 
			{
				j = TrFuncs.RoundTrunc ( sPrmTask.sItem.fDdMqtyExecFreq ) ;
			}
			else {
				j = sPrmTask.sItem.fDdMqtyExecFreq ;
			}
						
			if ( !bSameRow ) {

				switch ( gbn ) {
				case '1' : sIltu.Add ( j )                             ;  break;  
				case '2' : sIltu.Add ( sPrmTask.sItem.lMdcnExecFreq )  ;  break;  
				case '3' : sIltu.Add ( j * sPrmTask.sItem.lMdcnExecFreq ) ;  break;  
				}
				
 				sList.Add ( sPrmTask.sItem.cDivCd + "^" + sPrmTask.sItem.cMprscGrantNo ) ;
				// The new value was just appended, so the last element is the one returned, read
				// back through its string form.
				return TrFuncs.StrToDouble ( sIltu[sIltu.Count-1].ToString() );
			}
			
			// A key seen before leaves i at its index from the search loop, which is the slot
			// updated here.
			switch ( gbn ) {
			case '1' : sIltu[i] = j     ;  break ;
			case '2' : sIltu[i] = TrFuncs.StrToDouble ( sIltu[i].ToString() ) + sPrmTask.sItem.lMdcnExecFreq  ;  break;
			case '3' : sIltu[i] = TrFuncs.StrToDouble ( sIltu[i].ToString() ) + j * sPrmTask.sItem.lMdcnExecFreq ;  break;
			}

			return TrFuncs.StrToDouble ( sIltu[i].ToString() );
		}
		
		/// <summary>
		/// Uses the same key lookup as the overload above, but keeps the daily quantity in sIltu
		/// and the running dose count in sChongtu at one shared index, and reports that index
		/// through nIndex. Returns false when the key was new and has just been appended, and true
		/// when it already existed. In that case sIltu takes the latest daily quantity and sChongtu
		/// adds this row's doses, so 3 doses and then 2 doses leave 5.
		/// </summary>
		bool tr_expert_iltu_sum ( S_TASK  sPrmTask,
											ref ArrayList  sList,
											ref ArrayList  sIltu,
											ref ArrayList  sChongtu,       
											ref int        nIndex ) {
			Boolean        bFound  = false;
			double   j     = 0;
			string         s = string.Empty;
			
			nIndex = 0 ;
			while ( nIndex < sList.Count ) {
				if ( sList[nIndex].ToString() == (sPrmTask.sItem.cDivCd + "^" + sPrmTask.sItem.cMprscGrantNo) ) {
					bFound = true ;
					break;
				}
				nIndex   =  nIndex + 1;
			}
			
			if ( tr_expert_special_fetch(sPrmTask, "JS005", 'L', ref s) == 'Y' || 		/* 2. 혈액투석 일 경우 */
				 tr_expert_special_fetch(sPrmTask, "JS006", 'L', ref s) == 'Y' || 		/* 3. 복막투석 일 경우 */
				 tr_expert_special_fetch(sPrmTask, "JS007", 'L', ref s) == 'Y' || 		/* 4. 혈액여과 and 팽창액 투여 일 경우 */
				 tr_expert_special_fetch(sPrmTask, "JS008", 'L', ref s) == 'Y' ||		/* 5. 혈액투석 and 혈액여과 일 경우 */
 				(TrPublic.loginInfo.iUseGubun == 3 && sPrmTask.sItem.cDivTypeCd == "1") ) 
			{
				j = TrFuncs.RoundTrunc ( sPrmTask.sItem.fDdMqtyExecFreq ) ;
			}
			else {
				j = sPrmTask.sItem.fDdMqtyExecFreq ;
			}
			
			if ( ! bFound ) {
 				sIltu.Add   ( j )   ;
 				sChongtu.Add( sPrmTask.sItem.lMdcnExecFreq ) ;      // 투여 회수 
 				sList.Add   ( sPrmTask.sItem.cDivCd + "^" + sPrmTask.sItem.cMprscGrantNo ) ;  // 순서 순서가 숫자라야 함 
				// nIndex points at the entry just appended, so the caller can read both lists at
				// it.
				nIndex  =  sIltu.Count-1;
				return false;
			}
			else {
				sIltu[nIndex]   = j;
				
				sChongtu[nIndex]= TrFuncs.StrToLong(sChongtu[nIndex].ToString()) + sPrmTask.sItem.lMdcnExecFreq;
			}
			
			return true;
		}
		
		/// <summary>
		/// Extends the overload above with sSum, the running total of daily quantity times doses,
		/// kept at the same index as sIltu, sChongtu and sList. A first row with j 2 and 3 doses
		/// stores 2, 3 and 6. A second row for the same key with j 1 and 4 doses leaves 1, 7 and 10
		/// and returns true.
		/// </summary>
		bool tr_expert_iltu_sum ( S_TASK  sPrmTask,
											ref ArrayList  sList,
											ref ArrayList  sIltu,
											ref ArrayList  sChongtu,
											ref ArrayList  sSum,
											ref int        nIndex ) {
			Boolean        bFound;
			double         j = 0 ;
			string         s = string.Empty;
			
			bFound = false;
			nIndex = 0;
			while ( nIndex < sList.Count ) {
				if ( sList[nIndex].ToString() == sPrmTask.sItem.cDivCd + "^" + sPrmTask.sItem.cMprscGrantNo ) {
					bFound = true ;
					break;
				}
				nIndex   =  nIndex + 1;
			}
			
			if ( tr_expert_special_fetch(sPrmTask, "JS005", 'L', ref s) == 'Y' || 		/* 2. 혈액투석 일 경우 */
				 tr_expert_special_fetch(sPrmTask, "JS006", 'L', ref s) == 'Y' || 		/* 3. 복막투석 일 경우 */
				 tr_expert_special_fetch(sPrmTask, "JS007", 'L', ref s) == 'Y' || 		/* 4. 혈액여과 and 팽창액 투여 일 경우 */
				 tr_expert_special_fetch(sPrmTask, "JS008", 'L', ref s) == 'Y' ||		/* 5. 혈액투석 and 혈액여과 일 경우 */
 				(TrPublic.loginInfo.iUseGubun == 3 && sPrmTask.sItem.cDivTypeCd == "1") ) 
			{
				j = TrFuncs.RoundTrunc ( sPrmTask.sItem.fDdMqtyExecFreq ) ;
			}
			else {
				j = sPrmTask.sItem.fDdMqtyExecFreq ;
			}
			if ( ! bFound ) {

 				sIltu.Add   ( j )   ;                               // 약품일투 j 
 				sChongtu.Add( sPrmTask.sItem.lMdcnExecFreq ) ;      // 약품회투
				sSum    .Add( j * sPrmTask.sItem.lMdcnExecFreq ) ;  // 총량
 				
 				if ( sPrmTask.sItem.cMprscGrantNo.Trim() == "" ) {
 					sList.Add( sPrmTask.sItem.cDivCd + "^" + sPrmTask.sItem.cMprscGrantNo ) ;  // 순서 순서가 숫자라야 함 
				}
				else {
					sList.Add( sPrmTask.sItem.cDivCd + "^" + sPrmTask.sItem.cMprscGrantNo ) ;  // 순서 순서가 숫자라야 함 
                }

   				// sList has just grown by one together with the other three lists, so its last
   				// index is the new entry in all four.
   				nIndex  =  sList.Count-1;               
				return false;
			}
			else {
				sIltu [nIndex]   = j ;
				sChongtu[nIndex] = TrFuncs.StrToLong(sChongtu[nIndex].ToString()) + sPrmTask.sItem.lMdcnExecFreq;
				sSum[nIndex]     = TrFuncs.StrToDouble(sSum[nIndex].ToString()) + j  * sPrmTask.sItem.lMdcnExecFreq ;
			}
			
			return true;
		}
		
        // ________________________________________
        //
        // Name : Enum_GetAge(char[9] Frdt, char[13] Birth) : 년 수
        // Func : 진료 년월일에 대한 만 나이를 구한다.
        // ________________________________________
		// 출생일 : Birth, 진료일 : cFrdt
		int tr_Expert_gc_get_age (string cFrdtPrm, string cBirthPrm) {
			string    p_Frdt, p_Birth ;               // 진료월일, 출생일 
			int       iBirthCharCnt=0 ;               // 입력된 출생일 길이 체크 
			
			iBirthCharCnt = TrFuncs.LenX(cBirthPrm);
			
			// 그냥 돌려 보낸다.
			if( iBirthCharCnt < 6 ) return -1;
			
			if ( iBirthCharCnt == 8 ) {
				p_Birth               =  TrFuncs.MidX(cBirthPrm,1,8)    ;
			}
			// 주민번호 6번째 자리가 0이거나 9 : 1800년대
			else if (     cBirthPrm[6] == '0' 
											|| cBirthPrm[6] == '9' ) {
				p_Birth               =  "18" + TrFuncs.MidX(cBirthPrm,1,6)    ;
			}	
			// 주민번호 6번째 자리가 3~4이거나 7~8 : 2000년대
			else if (     cBirthPrm[6] == '3' 
												 || cBirthPrm[6] == '4' 
												 || cBirthPrm[6] == '7' 
												 || cBirthPrm[6] == '8' ) {
				p_Birth               =  "20" + TrFuncs.MidX(cBirthPrm,1,6)    ;
			}
			// 그외 : 1900년대
			else {
				p_Birth               =  "19" + TrFuncs.MidX(cBirthPrm,1,6)    ;
			}
			

			// 주요 진료일 년월일 
			p_Frdt   = cFrdtPrm;
			// Both dates must be valid before the comparison below, which compares them as
			// yyyymmdd numbers.
			if ( ! TrFuncs.IsValidDateTime (p_Frdt) ) return -1;
			if ( ! TrFuncs.IsValidDateTime (p_Birth) ) return -1;

      // 진료일이 해당일보다 앞선다 : 에러 
      if ( TrFuncs.StrToLong (p_Frdt) < TrFuncs.StrToLong (p_Birth) ) {
        return -1;
      }
      
      return TrFuncs.GetAge (p_Birth, p_Frdt);
		}

        // <summary>
        // Description : 묵시환자의 시작일을 읽어서 나이를 구한다.
        // </summary>
		int tr_Expert_gc_get_age( S_TASK   sPrmTask )  {
			int      iBirthCharCnt=0 ;   // 출생일 자리수 
			string    cStr1 = string.Empty;
			string    cStr2 = string.Empty;

			int i;
			for (i=0; i< nSujinCnt; i++)
			{
				if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0 )
				{
					TrFuncs.StrNCpy(ref cStr1, s_Mynae[i].cDiagFrDt, 8);
					TrFuncs.StrNCpy(ref cStr2, s_Mynae[i].cPatJuminNo, 13);
					break;
				}
			}
			
			iBirthCharCnt = TrFuncs.LenX(cStr2);
			if( iBirthCharCnt < 6 ) return -1;
			
			string p_Frdt, p_Birth;
			if ( iBirthCharCnt == 8 ) {
				p_Birth               =  TrFuncs.MidX(cStr2,1,8)    ;
			}
			// 주민번호 일때 
			// 주민번호 6번째 자리가 0이거나 9 : 1800년대
			else if (     cStr2[6] == '0' 
				|| cStr2[6] == '9' )
			{	
				p_Birth               =  "18" + TrFuncs.MidX(cStr2,1,6)    ;
			}	
			// 주민번호 6번째 자리가 3~4 or 7~8 : 2000년대
			else if (     cStr2[6] == '3' 
				|| cStr2[6] == '4'
				|| cStr2[6] == '7'
				|| cStr2[6] == '8' )
			{
				p_Birth               =  "20" + TrFuncs.MidX(cStr2,1,6)    ;
			}
			// 그외 : 1900년대
			else 
			{
                
				p_Birth               =  "19" + TrFuncs.MidX(cStr2,1,6)    ;
			}
			
			p_Frdt   = cStr1;
			if ( !TrFuncs.IsValidDateTime(p_Frdt) ) return -1;
			if ( !TrFuncs.IsValidDateTime(p_Birth) ) return -1;

            // 진료일이 해당일보다 앞선다 : 에러 
            if ( TrFuncs.StrToLong (p_Frdt) < TrFuncs.StrToLong (p_Birth) ) {
                return -1;
            }

			// 나이를 구한다 
            return TrFuncs.GetAge(p_Birth, p_Frdt);
		}


        /// <summary>
        /// Applies the same checks and birth-date rules as the two-string overload, then cgbn
        /// chooses the kind of age. '1' asks TrFuncs.GetAge; any other value counts years as care
        /// year minus birth year plus one. Example: care date 20240310 and birth date 20201231 give
        /// 2024 - 2020 + 1 = 5 for a cgbn other than '1'.
        /// </summary>
        int tr_Expert_gc_get_age(string cFrdtPrm, string cBirthPrm, char cgbn) {

            string   p_Frdt, p_Birth ;              // 진료월일, 출생일

            int   iBirthCharCnt = 0 ;
            // 주민번호 자릿수 체크
            iBirthCharCnt = TrFuncs.LenX(cBirthPrm);

            if (iBirthCharCnt < 6) {
                //  그냥 돌려 보낸다.
                return -1;
            }

            // 8자리 날짜 체크
            if ( iBirthCharCnt == 8 ) {
                p_Birth               =  TrFuncs.MidX(cBirthPrm,1,8)    ;
            }
            // 주민번호 일때 
            // 주민번호 6번째 자리가 0이거나 9 : 1800년대
            else if (     cBirthPrm[6] == '0' 
											|| cBirthPrm[6] == '9' ) {
                p_Birth               =  "18" + TrFuncs.MidX(cBirthPrm,1,6)    ;
            }	
            // 주민번호 6번째 자리가 3~4이거나 7~8 : 2000년대
            else if (     cBirthPrm[6] == '3' 
												 || cBirthPrm[6] == '4' 
												 || cBirthPrm[6] == '7' 
												 || cBirthPrm[6] == '8' ) {
                p_Birth               =  "20" + TrFuncs.MidX(cBirthPrm,1,6)    ;
            }
            else {
                p_Birth               =  "19" + TrFuncs.MidX(cBirthPrm,1,6)    ;
            }
			
			p_Frdt = cFrdtPrm;
			if ( !TrFuncs.IsValidDateTime(p_Frdt) ) {
				return -1;
			}

			if ( !TrFuncs.IsValidDateTime(p_Birth) ) {
				return -1;
			}

            // 진료일이 해당일보다 앞선다 : 에러 
            if ( TrFuncs.StrToLong (p_Frdt) < TrFuncs.StrToLong (p_Birth) ) {
                return -1;
            }

            // 나이를 구한다 
            int nAge = 0;
            if (cgbn == '1') {
                nAge = TrFuncs.GetAge(p_Birth, p_Frdt);
            }
            else {
                nAge = TrFuncs.StrToInt(TrFuncs.MidX(p_Frdt,1, 4), true) - TrFuncs.StrToInt(TrFuncs.MidX(p_Birth, 1, 4), true) + 1;
            }
            return nAge;
        }
		
        // _______________________________________
        //
        // Name : gc_get_age_7(char[9] Frdt, char[7] Birth, int Index)
        // Func : 진료년월일을 기할 때 
        //          해당일에 출산한 365일이 되지 않은 아이들의 나이를 구한다.
        // _______________________________________

        int tr_Expert_gc_get_age_7(string cFrdtPrm, string cBirthPrm, int nIndex) {
        
            // 1. 변수 및 변수 초기화  
            // ----------------------------

            int     iFrdtYear = 0;               // 진료일 년도
            // cBirthPrm is read as a resident registration number. nIndex 1 returns TrFuncs.GetAge
            // for the rebuilt birth date; 2 returns elapsed days from GetDayCnt rounded up to
            // 30-day months; 3 returns them as whole weeks. Any other nIndex returns 0. The result
            // is -1 only when either date fails IsValidDateTime.
            int     iFrdtMonth = 0;              // 진료일 월
            int     iFrdtDay = 0;                // 진료일 일
            int     iBirthYear = 0;              // 출생일 년도
            int     iBirthMonth = 0;             // 출생일 월
            int     iBirthDay = 0;               // 출생일 일


            string   p_Frdt, p_Birth ;             // 진료월일, 출생일

            string    cStr2 = "0";

            // When the third character is 3, 4 or 5, characters three to six are replaced with
            // "0101", keeping the two-digit year and everything from the seventh character on, so
            // the month and day both become 01.
            switch(TrFuncs.MidX(cBirthPrm, 3, 1)) {
                case "3":
                case "4":
                case "5":       //추가 유아검진 보완기준 발표에 따른 주민번호가 변경됨
                    cBirthPrm = TrFuncs.MidX(cBirthPrm, 1, 2) + "0101" + TrFuncs.MidX(cBirthPrm, 7);
                    break;
            }

            // 8자리 날짜 체크
            switch(TrFuncs.MidX(cBirthPrm,7,1) ) {
                case "1":
                case "2":
                case "5":
                case "6":
                    cStr2 = "19";
                    break;
                case "3":
                case "4":
                case "7":
                case "8":
                    cStr2 = "20";
                    break;
                default:
                    cStr2 = "19";
                break;
            }

            // 진료일
            iFrdtYear =  TrFuncs.StrToInt(TrFuncs.MidX(cFrdtPrm,1,4));
            iFrdtMonth = TrFuncs.StrToInt(TrFuncs.MidX(cFrdtPrm,5,2));
            iFrdtDay = TrFuncs.StrToInt(TrFuncs.MidX(cFrdtPrm, 7, 2));

            // 출생일
            iBirthYear = TrFuncs.StrToInt(cStr2 + TrFuncs.MidX(cBirthPrm, 1, 2));
            iBirthMonth = TrFuncs.StrToInt(TrFuncs.MidX(cBirthPrm, 3, 2));
            iBirthDay = TrFuncs.StrToInt(TrFuncs.MidX(cBirthPrm, 5, 2));

            // p_Birth is the century prefix plus the first six characters, so "20" and "230115"
            // give "20230115".
            p_Birth = cStr2 + TrFuncs.MidX(cBirthPrm,1,6);
            p_Frdt = cFrdtPrm;

             if ( !TrFuncs.IsValidDateTime(p_Birth) ) return -1;
        	
             if ( !TrFuncs.IsValidDateTime(p_Frdt) ) return -1;



            // 1. 나이를 구할 때 
            if ( nIndex == 1 )
            {
                return TrFuncs.GetAge (p_Birth, p_Frdt);
            }

            else if( nIndex == 2 || nIndex == 3) // 아동일 때
            {
                int iTMPBirthYear, iTMPBirthMonth, iTMPBirthDay;
                int 	iCalcAge=0;

                // 생년월일 날짜 생성
                iTMPBirthYear = iBirthYear;
                iTMPBirthMonth = iBirthMonth;
                iTMPBirthDay = iBirthDay;

                // The birth date is rebuilt from its parsed parts with month and day padded to two
                // digits, so a month of 1 becomes "01"; the day count runs from that date to the
                // care date.
                iCalcAge = TrFuncs.GetDayCnt(iTMPBirthYear.ToString() + iTMPBirthMonth.ToString("00") + iTMPBirthDay.ToString("00"), cFrdtPrm );

                // 2. 날 계산 
                if( iCalcAge == 0) {
                    return 0;
                }
                else {

                    if ( nIndex == 2 ) {
                        // Months round up: 61 days give 61 / 30 = 2 with remainder 1, so the
                        // result is 3, while exactly 60 days give 2.
                        if ( iCalcAge % 30 > 0 ) {
                            return ( iCalcAge / 30 + 1 );
                        }
                        else {
                            return iCalcAge / 30;
                        }
                    }
                    else {
                        // iCalcAge / 7 is integer division done before RoundTrunc, so 20 days give
                        // 2 weeks.
                        return (int)TrFuncs.RoundTrunc (iCalcAge/7);
                    }
                } 
            }

            return 0;

        }

        /// <summary>
        /// p_Age begins as the difference between the care year and the birth year, and is then
        /// adjusted by month and day.
        /// </summary>
        int tr_Expert_gc_get_age_7(string cFrdtPrm, string cBirthPrm) {
        
            // 1. 변수 및 변수 초기화  
            // ----------------------------
            int    p_BirthCharCnt =0 ;             // 출생일 자리수 

            // Uses the same birth-value rules and -1 cases as tr_Expert_gc_get_age, then adjusts
            // the year difference step by step instead of calling GetAge.
            p_BirthCharCnt = TrFuncs.LenX(cBirthPrm);

            if( p_BirthCharCnt < 6 )
                return -1;

            int     iFrdtYear = 0;               // 진료일 년도
            int     iFrdtMonth = 0;              // 진료일 월
            int     iFrdtDay = 0;                // 진료일 일
            int     iBirthYear = 0;              // 출생일 년도
            int     iBirthMonth = 0;             // 출생일 월
            int     iBirthDay = 0;               // 출생일 일
            string   p_Frdt, p_Birth ;             // 진료월일, 출생일

            if ( p_BirthCharCnt == 8 )
            {
                p_Birth               =  TrFuncs.MidX(cBirthPrm,1,8)    ;
            }
            // 주민번호 일때 
            // 주민번호 6번째 자리가 0이거나 9 : 1800년대
            else if (     cBirthPrm[6] == '0' 
											|| cBirthPrm[6] == '9' )
            {
                p_Birth               =  "18" + TrFuncs.MidX(cBirthPrm,1,6)    ;
            }	
            // 주민번호 6번째 자리가 3~4이거나 7~8 : 2000년대
            else if (     cBirthPrm[6] == '3' 
												 || cBirthPrm[6] == '4' 
												 || cBirthPrm[6] == '7' 
												 || cBirthPrm[6] == '8' )
            {
                p_Birth               =  "20" + TrFuncs.MidX(cBirthPrm,1,6)    ;
            }
            // 그외 : 1900년대
            else 
            {
                p_Birth               =  "19" + TrFuncs.MidX(cBirthPrm,1,6)    ;
            }
			
			p_Frdt = cFrdtPrm;
			if ( ! TrFuncs.IsValidDateTime(p_Frdt) ) return -1;
        	
			if ( ! TrFuncs.IsValidDateTime(p_Birth) ) return -1;


            // 진료일이 해당일보다 앞선다 : 에러 
            if ( TrFuncs.StrToLong (p_Frdt) < TrFuncs.StrToLong (p_Birth) )
            {
                return -1;
            }
            // 진료일
            iFrdtYear =  TrFuncs.StrToInt(TrFuncs.MidX(p_Frdt,1,4));
            iFrdtMonth = TrFuncs.StrToInt(TrFuncs.MidX(p_Frdt,5,2));
            iFrdtDay = TrFuncs.StrToInt(TrFuncs.MidX(p_Frdt, 7, 2));

            // 출생일
            iBirthYear = TrFuncs.StrToInt(TrFuncs.MidX(p_Birth, 1, 4));
            iBirthMonth = TrFuncs.StrToInt(TrFuncs.MidX(p_Birth, 5, 2));
            iBirthDay = TrFuncs.StrToInt(TrFuncs.MidX(p_Birth, 7, 2));

            // Traces with birth 20200520: care 20240710 gives 4 and then 5, because the care month
            // is later. Care 20240310 keeps 4, since the earlier month first subtracts one and
            // then adds it back. Care 20240525 adds one for the later day to give 5, while
            // 20240520 stays 4.
            int p_Age = iFrdtYear - iBirthYear;

            // 진료월과 생년월이 다를 때
            if(iFrdtMonth < iBirthMonth || iFrdtMonth > iBirthMonth)
            {
                if(iFrdtMonth < iBirthMonth)
                {
                    p_Age = p_Age - 1;
                    // The add-back is skipped at zero: care 20240310 with birth 20230520 goes from
                    // 1 to 0 and returns 0. A difference of 0 is also never raised by the
                    // later-month or later-day steps.
                    if(p_Age != 0)
                        p_Age = p_Age + 1;
                }
                if(iFrdtMonth > iBirthMonth && p_Age != 0)
                    p_Age = p_Age + 1;
            }
            // 진료월이 같고 진료일이 생일보다 늦으면 한살 더하기
            else if(iBirthMonth == iFrdtMonth && iFrdtDay > iBirthDay && p_Age != 0)
            {
                p_Age = p_Age + 1;
            }                
            
            return p_Age;
        }


        // ________________________________________
        //
        // Name : Str2Chr_Find( 검색할 문자열, 찾을 문자열, 숫자여부 )
        //        ( char[], char[], int ) : int
        // Func  : 문자열에 찾을 문자열이 있는지 찾는다
        // ________________________________________

        // 검색할 문자열, 찾을 문자열, 숫자여부
        int tr_Expert_gc_str2chr_find( string cStr, string cComp, string cNumFlag )
        {
            // initialize variables
            int    p_CompLen=0;
            // Splits cComp on '/' and tries each token against cStr through
            // tr_Expert_gc_str2chr_find_ond, returning the first result that is 0 or more; -1
            // means no token matched. The first empty token ends the search, so a leading '/'
            // gives -1 at once. Example: cComp "AB/CD" tries "AB" first and tries "CD" only when
            // "AB" gives -1.
            string p_temp_str="" ;
            string p_temp_Old="" ;
            int    p_Index;

            p_CompLen = TrFuncs.LenX(cComp);

            p_temp_Old = cComp ;

            // [선별적용 체크] 토큰핸들링
            // "/" 문자로 token을 구분하여 인자로들어온 값을 split 한다
            String[] p_tempArr = p_temp_Old.Split("/".ToCharArray());
            
            for ( int i = 0 ; i < p_tempArr.Length ; i++ )
            {
                if ( p_tempArr[i].Length == 0 )
                    break;

                p_temp_str = p_tempArr[i];
                p_Index = tr_Expert_gc_str2chr_find_ond ( cStr, p_temp_str, cNumFlag );
                if ( p_Index == 0 || p_Index > 0 )
                    return p_Index;
            }

            return -1;
        }



        /// <summary>
        /// Searches an upper-cased copy of cStr for the first occurrence of cCompr, which is not
        /// upper-cased itself, so only an upper-case cCompr can match letters. That occurrence
        /// counts only at the start of the text or right after '/' or a space; later occurrences
        /// are not examined. With cNumFlag 'Y' it cuts a slice at the match, ending before the next
        /// '/' or at five characters, and returns it as an integer when IsNumeric reports 0.
        /// Otherwise it returns 0 when the text at the computed offset is empty or starts with a
        /// space or '/'. Everything else gives -1.
        /// </summary>
        int tr_Expert_gc_str2chr_find_ond(string cStr, string cCompr, string cNumFlag) {
            try {
                int p_CompLen;

                p_CompLen = TrFuncs.LenX(cCompr);
                string p_cstr = "";

                TrFuncs.LenX(cStr);

                p_cstr = cStr.ToUpper();
                p_cstr = p_cstr.TrimEnd(new Char[0]);

                string p_Dummy;
                int p_Index, p_Index1;
                string p_pszsource = "";

                p_Index = p_cstr.IndexOf(cCompr);
                if (p_Index == -1) {
                    return -1;
                }

                // 검색번호가 처음에 들어있으면 
                if (p_Index == 0) {
                    // 기호 처리 
                    if (cNumFlag[0] == 'Y') {
                        p_Index = p_Index + 1;
                        p_Dummy = TrFuncs.MidX(p_cstr, p_Index + 1);
                        p_Index1 = p_Dummy.IndexOf("/");
                        // A '/' at the very start of the slice means no value follows, so the
                        // result is -1.
                        if (p_Index1 == 0)
                            return -1;
                        if (p_Index1 != -1) {
                            TrFuncs.StrNCpy(ref p_pszsource, p_Dummy, p_Index1 - p_Index);
                        }
                        else {
                            TrFuncs.StrNCpy(ref p_pszsource, p_Dummy, 5);
                        }
                        if (TrFuncs.IsNumeric(p_pszsource) == 0) {
                            p_cstr = "";
                            return TrFuncs.StrToInt(p_pszsource);
                        }
                    }
                    else {
                        p_Dummy = TrFuncs.MidX(p_cstr, p_Index + 1);
                        if (TrFuncs.MidX(p_Dummy, p_Index + p_CompLen) == string.Empty) {
                            p_cstr = "";
                            return 0;
                        }
                        if (TrFuncs.MidX(p_Dummy, p_Index + p_CompLen)[0] == ' ' || TrFuncs.MidX(p_Dummy, p_Index + p_CompLen)[0] == '/') {
                            p_cstr = "";
                            return 0;
                        }

                    }
                }
                else if (p_cstr[p_Index - 1] == '/' || p_cstr[p_Index - 1] == ' ') {
                    if (cNumFlag[0] == 'Y') {
                        p_Index = p_Index + 1;
                        p_Dummy = TrFuncs.MidX(p_cstr, p_Index + 1);
                        p_Index1 = p_Dummy.IndexOf("/");
                        if (p_Index1 == 0)
                            return -1;
                        if (p_Index1 != -1) {
                            TrFuncs.StrNCpy(ref p_pszsource, p_Dummy, p_Index1 - p_Index);
                        }
                        else {
                            TrFuncs.StrNCpy(ref p_pszsource, p_Dummy, 5);
                        }
                        if (TrFuncs.IsNumeric(p_pszsource) == 0) {
                            p_cstr = "";
                            return TrFuncs.StrToInt(p_pszsource);
                        }
                    }
                    else {
                        p_Dummy = TrFuncs.MidX(p_cstr, p_Index + 1);
                        if (TrFuncs.MidX(p_Dummy, p_Index + p_CompLen) == string.Empty) {
                            p_cstr = "";
                            return 0;
                        }
                        if (TrFuncs.MidX(p_Dummy, p_Index + p_CompLen)[0] == ' ' || TrFuncs.MidX(p_Dummy, p_Index + p_CompLen)[0] == '/') {
                            p_cstr = "";
                            return 0;
                        }
                    }
                }
                p_cstr = "";
                return -1;
            }
            catch (Exception msg) {
                // Errors, such as an empty cNumFlag or a slice index out of range, are written to
                // the console and reported as not found.
                Console.WriteLine(msg.Message.ToString());
                return -1;
            }
        }

        /// <summary>
        /// Returns a digit character's value, so '7' gives 7, and -1 for any character Char.IsDigit
        /// rejects.
        /// </summary>
        int tr_Expert_gc_chr2int(char cPrmChr)
        {
            if ( Char.IsDigit (cPrmChr) ) return cPrmChr - '0' ;
            return -1 ;
        }


        /// <summary>
        /// Splits sEffect on '^' and returns true as soon as any s_JRNAE item with cDivTypeCd "3"
        /// has a cMainCompnCd equal to one of the tokens. Items of other types are ignored, and an
        /// empty s_JRNAE gives false.
        /// </summary>
        bool tr_expert_find_effectCode (string sEffect) {

			string[] sArrEffect=null;
			sArrEffect=sEffect.Split('^') ;
			for ( int r_index1 = 0; r_index1 < s_JRNAE.Count; r_index1++ ) {
				
				if ( s_JRNAE[r_index1].cDivTypeCd == "3" ) {
					for ( int r_index2 = 0; r_index2 < sArrEffect.Length; r_index2++ ) {
						if (s_JRNAE[r_index1].cMainCompnCd == sArrEffect[r_index2]) {
							return true ;
                        }
                    }
                }
            }
			
			return false ;
		}


        /// <summary>
        /// 목적 : 5.5 큰제목에 나타낸것처럼 업무심사평가기준을 호출합니다.
        /// </summary>
        /// <param name="cRuleNo">처방구분번호(7자리) - BRULRLst.cRuleNo + cRuleSubNo</param>
        /// <param name="sPrmTask">처방건의 정보</param>
        /// <param name="iRcrdCnt">DB의 Brulrlst에서 읽어온 총개수</param>
        /// <returns>-1</returns>

        int tr_expert_auot_call_subrule ( string      cRuleNo, 
                                          ref S_TASK[]   sPrmTask,
                                          S_FUNC[]    sFunctable,
                                          int         iRcrdCnt ) {
            int nPosition = -1 ;
            object target ;

            // 대소문자 구별은 하질 않음
            FindFunc brlrFind = new FindFunc();

            // Binary Search를 하기위한 target의 값을 지정해줌
            // Binary Search는 정렬된 배열을 찾는 Algorithm이기 때문에
            // 이미 Sort된 배열에 print를 해보면 fldTable배열에 
            // sort가 되어 있으므로 바로 출력이 가능하다는 것을 알았습니다.
            // 그래서 print를 하는 과정중에
            // BinarySearch에 이미 call한 순간에
            // Sort를 콜할 필요가 없었습니다.

            // target에 값을 넣어주는 것
            target = cRuleNo;

            // Binary Search Class의 BinarySearch()라는 부분을
            // 구현한 method를 이용하여 원하는 문자열을 Return받는다.
            // 이부분이 중요한게 C#의 BinarySearch는
            // 기본적으로 기본검색을 지원하기 때문에 몇개의 parameter를 넘겨서
            // 원하는 형태의 검색을 할 수 있다는 것입니다.
            nPosition = System.Array.BinarySearch(sFunctable, target, brlrFind);

            // Array.BinarySearch returns a negative number when cRuleNo is not found, so only a
            // real hit calls the delegate, which receives the task array by reference. sFunctable
            // has to be sorted in the order FindFunc compares, or the search can miss entries that
            // are present.
            if ( nPosition > -1 && nPosition < sFunctable.Length ) {
                // call subrule ---
                // Method호출의 방식은 배열속에 있는 메쏘드의 Delegate(위임)으로 호출한다.
                sFunctable[  nPosition  ].func( sPrmTask );
                // /call subrule ---
            }
            else {
                // 함수가 없을 경우는 서비스 이후 처리해 주어야 하기 때문입니다.
                Console.WriteLine("Not Found : " + target);
            }
            
            // 수행 결과 뿌리기 
            return -1 ;
        }



		/// <summary>
		/// Reads the seventh character of a 13-character resident number: odd digits give 'M' and
		/// even digits give 'W'. Any other length or character gives 'E'.
		/// </summary>
		char tr_Expert_gc_get_sex (string sJumin) {
			if ( sJumin.Length != 13   ) { return 'E'; }	
			switch (TrFuncs.MidX(sJumin,7,1))	{
				case "1" :
				case "3" :
				case "5" :
				case "7" :
				case "9" : return 'M';
				case "0" :
				case "2" :
				case "4" :
				case "6" :
                case "8" : return 'W';
                default: return 'E';
			}		
		}

        // ________________________________________
        //
        // Name : Enum_getsex(char[14] str)
        // Func  : 주민번호 뒤1자리 인덱스
        // ________________________________________
        char tr_Expert_gc_get_sex (S_TASK   sPrmTask ) {

	        // Finds the resident number in the first s_Mynae row matching the item over five
	        // characters and applies the same rule as the string overload; with no matching row
	        // the string stays empty and the result is 'E'.
	        string    cStr = string.Empty;

             int i;
             for (i=0; i< nSujinCnt; i++)
             {
                 if (TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo, 5) == 0 )
                 {
                    TrFuncs.StrNCpy(ref cStr, s_Mynae[i].cPatJuminNo, 13);
                    break;
                 }
             }
             if ( cStr.Length  != 13   ) { return 'E'; }	

		     
			switch (TrFuncs.MidX(cStr, 7, 1) )	{
				case "1" :
				case "3" :
				case "5" :
				case "7" :
				case "9" : return 'M';
				case "0" :
				case "2" :
				case "4" :
				case "6" :
                case "8" : return 'W';
                default: return 'E';
			}
		}

        // * 입원시작일 구하기(업무지식집)
        // - 시작일을 하나만 돌려보낸다.
        // - 입원일이 아닌 시작일만 돌려 보낸다
        int tr_Expert_ge_get_from_start_date ( CLS_JG_JRNAE    sPrmItmt,
                                                  ref string       cFrDt,
                                                  ref int          iDays)
        {
            // Sets cFrDt to the first admission date cFirstIbDt of the matching s_Mynae row and
            // iDays to GetDayCnt from it to that row's cDiagToDt, then returns 0. A blank
            // admission date clears cFrDt, sets iDays to 0 and returns -1. With no matching row,
            // cFrDt is left as eight spaces, iDays keeps the caller's value, and the result is -1.
            int     x=0;
            string  cCurFrdt = "";	// 진료년월일
            cFrDt = "".PadRight(8);	// 시작년월일 
            cCurFrdt = "".PadRight(8);

            for (x=0; x < nSujinCnt; x++)
            {
                if (TrFuncs.StrNCmp(sPrmItmt.cSpecSeqNo, s_Mynae[x].cSpecSeqNo, 5) == 0 ) 
                {
                    TrFuncs.StrNCpy(ref cFrDt, s_Mynae[x].cFirstIbDt, 8);
                    TrFuncs.StrNCpy(ref cCurFrdt, s_Mynae[x].cDiagToDt, 8);

                    if ( TrFuncs.LenX(cFrDt.Trim()) == 0 ) {
                        cFrDt = "";
                        iDays = 0;
                        return -1;
                    }
					
                    iDays  = TrFuncs.GetDayCnt(cFrDt,cCurFrdt);

                    return 0 ;
                }
            }
            return -1 ;
        }

        int tr_Expert_ge_get_from_end_date ( CLS_JG_JRNAE    sPrmItmt,
                                              ref string       cFrDt,
                                              ref string       cToDt)
        {
            // Copies the matching row's care start and end dates, cDiagFrDt and cDiagToDt, up to
            // eight characters each and returns 0; with no match both stay eight spaces and the
            // result is -1.
            cFrDt = "".PadRight(8);
            cToDt = "".PadRight(8);

			for (int x=0; x<nSujinCnt; x++ )
			{			
				if (TrFuncs.StrNCmp(sPrmItmt.cSpecSeqNo, s_Mynae[x].cSpecSeqNo, 5) == 0 )
				{
					TrFuncs.StrNCpy(ref cFrDt, s_Mynae[x].cDiagFrDt, 8);
					TrFuncs.StrNCpy(ref cToDt, s_Mynae[x].cDiagToDt, 8);
					return 0;
				}
			}
			return -1 ;
		}


        /// <summary>
        /// Returns the matching row's cDiagFrDt as stored, or "20000101" when no row among the
        /// first nSujinCnt matches.
        /// </summary>
        string tr_Expert_ge_get_from_end_date ( CLS_JG_JRNAE    sPrmItmt )
        {
            for (int x=0; x<nSujinCnt; x++ )
            {
                if (TrFuncs.StrNCmp(sPrmItmt.cSpecSeqNo, s_Mynae[x].cSpecSeqNo, 5) == 0 )
                {
                    return s_Mynae[x].cDiagFrDt;
                }
            }
            return "20000101";
        }



		/// <summary>
		/// Returns 'Y' when the matching row's form code occurs anywhere in cFormCdSeq, and 'N'
		/// otherwise or when no row matches. The trimmed code is written back into s_Mynae. A code
		/// that trims to empty always gives 'Y', because IndexOf of an empty string is 0.
		/// </summary>
		char tr_Expert_ge_form_no (string cSeqNo, string cFormCdSeq)
		{		
			for (int x =0; x< nSujinCnt; x++)
			{
				if (TrFuncs.StrNCmp(cSeqNo, s_Mynae[x].cSpecSeqNo, 5) == 0 ) 
				{
                    s_Mynae[x].cFormCd = s_Mynae[x].cFormCd.TrimEnd();

					// formcd가 코드 문자열안에 있으면 
                    if (cFormCdSeq.IndexOf(s_Mynae[x].cFormCd) != -1)
					{	
						return 'Y';
					}
					else
					{
						return 'N';
					}
				}
			}
			
			return 'N';
		}
		
		
		/// <summary>
		/// Returns the first character of the matching row's cAppSmlClauseCls, or 'X' when no row
		/// matches; the field must not be empty, since index 0 is read directly.
		/// </summary>
		char tr_Expert_ge_clause_cls ( string cSeqNo ) {
			
			for ( int x = 0; x< nSujinCnt; x++) {
				if ( TrFuncs.StrNCmp(cSeqNo, s_Mynae[x].cSpecSeqNo,5) == 0 ) {
					return s_Mynae[x].cAppSmlClauseCls[0];
				}
			}
			return 'X';
		}
		
		
		/// <summary>
		/// Counts the s_SANG entries whose cSpecSeqNo agrees with cSeqNo over five characters; the
		/// value "ALL" counts every entry.
		/// </summary>
		int tr_expert_disease_cnt ( string cSeqNo ) {
			int x=0;
			for (int y =0; y< s_SANG.Count; y++ ) {
				if ( TrFuncs.StrNCmp(cSeqNo,s_SANG[y].cSpecSeqNo,5)==0 || cSeqNo=="ALL") {
					x++;
				}
			}
			return x ;
		}
			
		
		/// <summary>
		/// Maps the patient's age to a fee age band from 1 to 7. For clause class '1' only the age
		/// on the start date is used. Otherwise the ages on the start and end dates are both taken,
		/// and when they differ the band records the crossing of the age 1, 3 or 6 boundary.
		/// </summary>
		int tr_expert_jinchal_age_check ( S_TASK sPrmTask ) {
			int iSugaAge=0 ;
			int iAge2=0 , nAge =0 ;
			char cAge = ' ';
			
            int x;
			for (x=0; x<nSujinCnt; x++ ) {
				if ( TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo,s_Mynae[x].cSpecSeqNo, 5)==0) {
					cAge = s_Mynae[x].cAppSmlClauseCls[0];
					if ( s_Mynae[x].cAppSmlClauseCls[0]=='1') {
						// The resident number is passed with trailing spaces removed, so padding
						// does not count toward the helper's length check.
						nAge = tr_Expert_gc_get_age(s_Mynae[x].cDiagFrDt, s_Mynae[x].cPatJuminNo.TrimEnd());
						break;
					}
					else {
						nAge = tr_Expert_gc_get_age(s_Mynae[x].cDiagFrDt, s_Mynae[x].cPatJuminNo.TrimEnd());
						iAge2 = tr_Expert_gc_get_age(s_Mynae[x].cDiagToDt, s_Mynae[x].cPatJuminNo.TrimEnd());
						break;
					}
				}
			}
			// For the same age on both dates, or clause class '1': under 1 gives 1, under 3 gives
			// 3, under 6 gives 5, and anything else gives 7. When no row matches, both ages stay 0
			// and the band is 1; a -1 from the age helper also falls under 1.
			if ( cAge == '1' || nAge == iAge2 ) {
				if      ( nAge <  1 ) { iSugaAge =1; }
				else if ( nAge <  3 ) { iSugaAge =3; }
				else if ( nAge <  6 ) { iSugaAge =5; }
				else                    { iSugaAge =7; }
			}
			else {
				// Differing ages are tested in order and the first match wins. Start 0 and end 1
				// give 2; start 1 and end 2 give 3; start 2 and end 3 give 4; start 5 and end 6
				// give 6; start 6 and end 7 give 7.
				if      ( iAge2 <  1           ) { iSugaAge =1 ; }
				else if ( nAge <  1 && iAge2 >= 1 ) { iSugaAge =2 ; }
				else if ( nAge == 1 && iAge2 == 2 ) { iSugaAge =3; }
				else if ( nAge >  1 && iAge2 <  3 ) { iSugaAge =3; }
				else if ( nAge <= 3 && iAge2 >= 3 ) { iSugaAge =4; }
				else if ( nAge >  3 && iAge2 <  6 ) { iSugaAge =5; }
				else if ( nAge <  6 && iAge2 >= 6 ) { iSugaAge =6; }
				else if ( nAge >= 6               ) { iSugaAge =7; }
			}
			
			return iSugaAge;
		}
	}
}
