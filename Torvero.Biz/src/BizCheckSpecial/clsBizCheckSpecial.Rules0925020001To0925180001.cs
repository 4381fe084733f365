/*
 * Drug-review rule checks, one private method per rule number, all in the partial
 * clsBizCheckSpecial class. Each method sorts the task array through tr_expert_process_sort when
 * cIsSort is 'Y'. It then walks sPrmTaskArr from index 0 while the first 10 characters of each
 * task's cRuleNo equal the shared strRuleNum, grouping tasks by their 5-character cSpecSeqNo. When
 * that key changes, per-specimen values are fetched once through helpers such as
 * tr_expert_sunhaeng_exists and reused for the rest of the group. Findings go to
 * tr_expert_jrnae_msg or tr_expert_jrnae_jojung_insert. Element 0 is read before any check, so the
 * array must be non-empty, and every method returns 0.
 */
using System;
using BizLoadBase;
using BizMasterObject;

namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {   
		/// <summary>
		/// Runs one priority chain per task, so at most one of the chain's records is written per
		/// task. The zero-total-day message after the chain is added independently. Example: class
		/// '2' and frequency 2 takes the first branch and skips every later chain branch, but can
		/// still get the zero-day message.
		/// </summary>
		private int tr_expert_check_0925020001(S_TASK[] sPrmTaskArr)
		//STS2710U 8802	
		//                     2.3.2-7.2-1  GREVIEW001
		//       *         혈압상승제 투약검토
		{
			int     nMAge = 0;         // 나이
			char    cExistPre = 'N';   // 사전통보사항 Check (상담료)
			char    cExistCom = 'N';   // 사후통보사항 Check (상담료)
			char    cExistPlanl = 'N'; // 계획서여부Check
			char    cProfCheck = '0';  // 상담대상종별  1:상급종병  2:병원  3:의원
			int     xi, wi;
			S_TASK  Task;
			double  d_nTotDay = 0;
			double  d_nChkDay = 0;
			// Five spaces, so the first task with a non-blank specimen number differs from it and
			// triggers the per-specimen lookups.
			string  cExistSpecNo = "".PadRight(5);

			// Sorting must come before the scan, because grouping only compares each task with the
			// previous specimen number. Unsorted input would split one specimen into several
			// groups, repeat the lookups and, in the summing methods below, split the totals.
			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}

			xi = wi = 0;
			// The first task is processed without checking its rule number; the check is made only
			// after advancing, so index 0 is taken to belong to strRuleNum.
			Task = sPrmTaskArr[xi];
			S_TASK task2 = sPrmTaskArr[wi];


			do 
			{
				// All flags, day counts, class and age are refreshed together, so every later
				// branch sees values of the current specimen only.
				if(TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, cExistSpecNo, 5) != 0) {
					TrFuncs.StrNCpy(ref cExistSpecNo, Task.sItem.cSpecSeqNo, 5);
					cExistPre         = tr_expert_sang_exists_check(Task, "0925020001", "I", "X");
					cExistCom  = tr_expert_sang_exists_check(Task, "0925020002", "I", "X");
					cExistPlanl       = tr_expert_sang_exists_check(Task, "0925020003", "I", "X");

					d_nTotDay         =  tr_expert_sunhaeng_exists(Task, "0925020001", "X", "Y");
					d_nChkDay         =  tr_expert_sunhaeng_exists(Task, "0925020002", "X", "Y");
					cProfCheck        =  tr_Expert_ge_clause_cls(Task.sItem.cSpecSeqNo);

					nMAge             =  tr_Expert_gc_get_age(Task);         // 나이
				}
			
				// Branch order is the priority. For example, a task with no notice or plan flag
				// set goes to 09250205 even when d_nChkDay is zero.
				if((cProfCheck == '2') && (Task.sItem.fDdMqtyExecFreq > 1)) {
					// 병원이상인 경우는 3항을 적용하지 않는다.
					tr_expert_jrnae_jojung_insert(Task, "09250201", "B", "X");
				} else if(!(cExistPre == 'Y' || cExistCom == 'Y' || cExistPlanl == 'Y')) {
					// 사전통보, 사후통보, 통보제외, 심사평가결과통보
					tr_expert_jrnae_jojung_insert(Task, "09250205", "B", "X");
				}else if(d_nChkDay == 0 && TrPublic.loginInfo.cJong != "4") {
					// The message code is the rule number prefix from MidX plus "02". It is raised
					// only when the check-day lookup returned zero and the login cJong is not "4".
					tr_expert_jrnae_msg(Task,TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02","N",'2');
				} else if((cExistPlanl == 'Y') && (nMAge > 65)) { 
				    // 계획서제출여부가 Y 일 경우만 초과기준 Check 
				    if(Task.sItem.fDdMqtyExecFreq > 6) {
						// With a plan and age over 65 the limit is 6, against 3 when only the
						// pre-notice flag is set. Frequency 5 passes here but would be recorded as
						// 09250203 under the next branch. Age exactly 65 falls through to the
						// later branches.
						tr_expert_jrnae_jojung_insert(Task, "09250204", "B", "X");
				    }
				} else if((cExistPre == 'Y') && (nMAge > 65)) {
				    // 사전통보여부가은 Y 일 경우만 초화기준 Check 
				    if(Task.sItem.fDdMqtyExecFreq > 3) {
						tr_expert_jrnae_jojung_insert(Task, "09250203", "B", "X");
				    }
				    // 사후통보여부가 Y 일 경우만 초과기준 Check
				} else if((Task.sItem.fDdMqtyExecFreq > 1) && (cExistCom == 'Y')) {
		            // Reached only when the age-based branches did not apply, so a post-notice
		            // specimen with frequency 2 is recorded here.
		            tr_expert_jrnae_jojung_insert(Task, "09250202", "B", "X");
				} else if(cExistPre == 'Y' || cExistPlanl == 'Y') {
				   // 종별구분에 따른 분기
				    if(cProfCheck == '1') {
				        // 상급종합병원
						if(!(nMAge <= 8)&& !(nMAge >= 65) && Task.sItem.fDdMqtyExecFreq > 1)
				        {
				            // Fires only for class '1' with age 9 to 64 inclusive and frequency
				            // over 1. Example: age 30, frequency 2 gives the message; age 8 or 65
				            // does not.
				            tr_expert_jrnae_msg(Task,TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01,"N",'1');
				        }
				    }
				}
											
				// Outside the chain, so a specimen whose total-day lookup is zero gets this
				// message on every one of its tasks, whatever the chain did.
				if(d_nTotDay == 0) {
					tr_expert_jrnae_msg(Task,TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01,"N",'2');
				}
				xi++;
				// Checked before reading the next element, so the loop ends at the array end even
				// when every remaining task has the same rule number.
				if(xi >= sPrmTaskArr.Length) {
					break;
				}
				Task = sPrmTaskArr[xi];
			} while( TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Sums fDdMqtyExecFreq times lMdcnExecFreq over a specimen and reports the total once, at
		/// the group change. Example: 0.5×2 plus 1×1 gives 2, which is over 1, so
		/// tr_expert_jrnae_msg_all is called for that specimen.
		/// </summary>
		private int tr_expert_check_0925030001(S_TASK[] sPrmTaskArr)
		//STS2710U 8810	
		//                     2.3.2-7.3-2  GREVIEW002
		//           *     혈압상승제 일 처방량 2개 이상
		{
			double  wn_total_exec = 0  ;  // 수행수합계
			char    cTmpYn = '0';
			int     xi, wi;
			S_TASK  Task;
			string  cUpDate = "".PadRight(5) ;

			if(cIsSort == 'Y') {
				// 사전적합성2차심사 정렬
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}


			xi = wi = 0;
			Task = sPrmTaskArr[xi];
			S_TASK task2 = sPrmTaskArr[wi];
            			
			do
			{
				// The flush runs before the current task is added, so the total still belongs to
				// the previous specimen. On the first task the total is 0 and nothing is reported.
				if((TrFuncs.StrNCmp( Task.cRuleNo, strRuleNum, 10) != 0) || (TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, cUpDate,5) != 0) ) {
					if(wn_total_exec > 1) {
				       tr_expert_jrnae_msg_all(sPrmTaskArr, wi, cUpDate, "ALL" , "09250302", "X",'1');
				    }

					// Breaking only after the flush lets the last specimen of the rule group be
					// reported.
					if(TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) != 0) {
						break;
					}
					wn_total_exec = 0  ;  // 수행수합계
					TrFuncs.StrNCpy(ref cUpDate, Task.sItem.cSpecSeqNo, 5);
					cTmpYn        = tr_Expert_ge_clause_cls(Task.sItem.cSpecSeqNo);
				}
					
				wn_total_exec = wn_total_exec + (Task.sItem.fDdMqtyExecFreq * Task.sItem.lMdcnExecFreq);

				// Per-task message for every task whose specimen class is not '1', separate from
				// the summed check.
				if(cTmpYn != '1') {
				    tr_expert_jrnae_msg(Task,"09250301", "X",'1');
				}

				xi++;
				if(xi >= sPrmTaskArr.Length) {
					// Past the array end a default S_TASK is used, so the group-change branch can
					// flush the last specimen's total when its rule number differs from
					// strRuleNum.
					Task = new S_TASK();
				} else {
					Task = sPrmTaskArr[xi];
				}
			} while(true);
			
			return 0;
		}


		/// <summary>
		/// One existence flag per specimen; every task of a flagged specimen with daily frequency
		/// over 1 gets a message.
		/// </summary>
		private int tr_expert_check_0925040001(S_TASK[] sPrmTaskArr)
		//STS2710U 8818	
		//                     2.3.2-7.4-4  GREVIEW004
		//           *     혈압상승제 중복처방
		{
			char    cTmpYn = '0' ;
			int     xi, wi;
			S_TASK  Task;
			string  cUpDate = "".PadRight(5) ;

			if(cIsSort == 'Y') {
				// 사전적합성2차심사 정렬
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}


			xi = wi = 0;
			Task = sPrmTaskArr[xi];
			S_TASK task2 = sPrmTaskArr[wi];
			
			do
			{
				if(TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, cUpDate,5) != 0) {
					TrFuncs.StrNCpy(ref cUpDate, Task.sItem.cSpecSeqNo, 5);
					// The lookup code is the rule number prefix from MidX plus "0001".
					cTmpYn = tr_expert_sang_exists_check(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "I", "X");
				}
					
				// 새로운 점검기준
				if((cTmpYn == 'Y') && (Task.sItem.fDdMqtyExecFreq > 1)) {
			           tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X",'1');
				}

				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}
				Task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp( Task.cRuleNo, strRuleNum, 10) == 0);
			
			return 0;
		}


		/// <summary>
		/// Per specimen, looks up the patient in s_Mynae, derives sex, a week-based limit and a
		/// total-day value, then tests each task against them in a priority chain.
		/// </summary>
		private int tr_expert_check_0925050001(S_TASK[] sPrmTaskArr)
		//STS2710U 8824	
		//                     2.3.2-7.5-5  GREVIEW005
		//           *     혈압상승제 2주 처방량 28개/2주 이상
		{
			char    cIsMale       = 'N' ;
			double  w_mdcn        = 0   ;  // 투여량(소수)
			int     xi, wi;
			S_TASK  task;
			int     w_week        = 0 ;
			int     w_cnt         = 0 ;
			int [] nWeekArr = new int[31];
			// One slot is filled per distinct specimen, so the array must be at least as long as
			// the task array as well as 31.
			string [] cWeekArr = new string[Math.Max(31, sPrmTaskArr.Length)];
			string strDiagFr = string.Empty; // 진료일
			string strPatJumin = string.Empty; // 주민번호
			string cUpDate = "".PadRight(5) ; 
			double w_nTotalDay = 0;

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}


			xi= wi = 0;
			task = sPrmTaskArr[xi];
			S_TASK task2 = sPrmTaskArr[wi];

			for(int i = 0; i < 31; i++)
			{
				nWeekArr[i] = 0;
				cWeekArr[i] = "";
			}

			do
			{
				if(TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, cUpDate, 5) != 0) {
					TrFuncs.StrNCpy(ref cUpDate, task.sItem.cSpecSeqNo, 5);
					// Diagnosis date and patient id come from this specimen; if no match is found
					// both stay empty.
					strDiagFr = string.Empty;
					strPatJumin = string.Empty;
					// Only the first nSujinCnt entries of s_Mynae are searched; the first entry
					// with a matching specimen number wins.
					for(int cSunjinIdx = 0; cSunjinIdx < nSujinCnt; cSunjinIdx++)
					{
						if(TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, s_Mynae[cSunjinIdx].cSpecSeqNo, 5) == 0)
						{
							TrFuncs.StrNCpy(ref strDiagFr, s_Mynae[cSunjinIdx].cDiagFrDt, 8);
							TrFuncs.StrNCpy(ref strPatJumin, s_Mynae[cSunjinIdx].cPatJuminNo, 13);
							break;
						}
					}
					cIsMale      = tr_Expert_gc_get_sex(strPatJumin);
					// Each new specimen number is appended to cWeekArr and the count passed in
					// slot 0, so the week limit grows with the number of distinct specimens seen.
					TrFuncs.StrNCpy(ref cWeekArr[w_cnt++], cUpDate, 5);

					nWeekArr[0] = w_cnt ;
					nWeekArr[1] = 3 ;
					w_week  = tr_expert_week_chk(cWeekArr, nWeekArr); 
					w_nTotalDay = tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "A");
				}

				// w_mdcn is not reset on a specimen change, so it is a running total of
				// lMdcnExecFreq over the whole rule group.
				w_mdcn = w_mdcn + task.sItem.lMdcnExecFreq;

				// Chain order: male patient, then running total over the week limit, then zero
				// total days, then running total over total days. Example: w_week 14 and w_mdcn 16
				// gives message 09250501 for a non-male patient.
				if(cIsMale == 'M') {
					tr_expert_jrnae_jojung_insert(task, "09250501", "B", "X");
				} else if (w_mdcn > (w_week)){
					tr_expert_jrnae_msg(task,"09250501", "X",'1');
				} else if(w_nTotalDay == 0)
				{
					tr_expert_jrnae_msg(task, "09250502", "X", '1');
				}
                else if (w_mdcn > w_nTotalDay)
                {
                    tr_expert_jrnae_jojung_insert(task, "09250502", "B", "X");
                }

				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}
				task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);			
			
			return 0;
		}
		
		
		private int tr_expert_check_0925060001(S_TASK[] sPrmTaskArr)
		//STS2710U 8831	
		//                     2.3.2-7.6-6  GREVIEW006
		//           *     혈압상승제 50mg 이상 처방량 4개 초과 여부 검토
		{
			int     xi;
			S_TASK  task;
			string  cUpDate       = "".PadRight(5) ;

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}

			xi = 0;
			task = sPrmTaskArr[xi];

			do
			{
				if(TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, cUpDate, 5) != 0) {
					TrFuncs.StrNCpy(ref cUpDate, task.sItem.cSpecSeqNo, 5);
				}
				// Compared per task, not summed: a frequency of 5 is reported, 4 is not.
				if(task.sItem.fDdMqtyExecFreq > 4) {
			           tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N",'1');
				}

				xi++;

				if(xi >= sPrmTaskArr.Length) {
					break;
				}

				task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);			
			
			return 0;
		}
		
		/// <summary>
		/// Sums frequency times execution count per group and reports each task once the sum
		/// exceeds 2.
		/// </summary>
		private int tr_expert_check_0925090001(S_TASK[] sPrmTaskArr)
		//STS2710U 8837	
		//                     2.3.2-7.7-9  GREVIEW009
		//           혈압상승제 3개 광범위 항생제 2일 이상 처방금지
		//       2.3.2-8.신약
		//              2.3.2-8.1-1 (항생제)
		//           2.3.2-7.8-7 (항생제)
		{
			int     xi;
			S_TASK  task;
			double  w_total_exec = 0;
			string  cUpDate       = "".PadRight(5) ;
			string  cDrugCode       = "".PadRight(5) ;

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}


			xi = 0;
			task = sPrmTaskArr[xi];

			do {
				// The group key is the specimen number plus the 5-character cDivCd, so the sum
				// restarts for each drug code within a specimen.
				if((TrFuncs.StrNCmp(task.sItem.cSpecSeqNo ,cUpDate,5) != 0)
					|| (TrFuncs.StrNCmp(task.sItem.cDivCd, cDrugCode,5) != 0)) {
					w_total_exec = 0 ;
					TrFuncs.StrNCpy(ref cUpDate, task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref cDrugCode, task.sItem.cDivCd, 5);
				}

				w_total_exec = w_total_exec + (task.sItem.fDdMqtyExecFreq * task.sItem.lMdcnExecFreq);
					
				// Example: 1×2 gives 2, which is not reported; a following 1×1 makes 3 and is
				// reported. Later tasks of the group are reported again while the sum stays above
				// 2.
				if(w_total_exec > 2) {
					tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X",'1');
				}

				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}

				task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// One lookup per specimen; when it returns zero, every task of that specimen gets the
		/// message.
		/// </summary>
		private int tr_expert_check_0925100001(S_TASK[] sPrmTaskArr)
		//STS2710U 8847	
		//                     2.3.2-7.10-10  GREVIEW010
		//           혈압상승제 3개 광범위 항생제 3일 이상 처방시　적용질병 검토
		{
			int     xi;
			double  wn_exec = 0   ; // 3항제2 적용질환 처방일수)
			S_TASK  task;
			string  cUpDate = "".PadRight(5)   ;  

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}

			xi = 0;
			task = sPrmTaskArr[xi];

			do {
				if(TrFuncs.StrNCmp(task.sItem.cSpecSeqNo, cUpDate,5) != 0) {
					TrFuncs.StrNCpy(ref cUpDate, task.sItem.cSpecSeqNo, 5);
					wn_exec  =  tr_expert_sunhaeng_exists(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + "0001", "X", "Y");
				}
					
				if(wn_exec == 0) {
					tr_expert_jrnae_msg(task, TrFuncs.MidX(task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X",'1');
				}
				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}
				task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp(task.cRuleNo, strRuleNum, 10) == 0);			
			
			return 0;
		}

		/// <summary>
		/// Three lookups per specimen decide one outcome per task, using the first matching branch.
		/// </summary>
		private int tr_expert_check_0925110001(S_TASK[] sPrmTaskArr)
		//STS2710U 8858	
		//                     2.3.2-7.11-11  GREVIEW011
		//           혈압상승제 3개 광범위 항생제 3일 이상 처방시　처방금지 질병 검토
		{
			int     xi;
			S_TASK  Task;
			double  wn_total        = 0  ;  // 3항제2 적용질환 처방일수)
    		double  wn_exist_1      = 0  ;  // 상병부호 코드존재여부1]
			double  wn_exist_2      = 0  ;  // 상병부호 코드존재여부2]
			string  cUpDate       = "".PadRight(5)   ;

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}

			xi = 0;
			Task = sPrmTaskArr[xi];

			do {
				if(TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, cUpDate,5) != 0) {
					TrFuncs.StrNCpy(ref cUpDate, Task.sItem.cSpecSeqNo, 5);
					wn_total  =  tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "X", "Y");
					wn_exist_1 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "X", "Y");
					wn_exist_2 =  tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0003", "X", "Y"); 
				}
					
				// Priority: a positive first lookup gives the 01 record; otherwise a positive
				// third lookup gives the 02 record. Only when both are zero does a zero second
				// lookup give a message.
				if(wn_total > 0) {
					tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				} else if(wn_exist_2 > 0) {
					tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");
				} else if(wn_exist_1 == 0) {
					tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X",'1');
				}
				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}
				Task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);			
			
			return 0;
		}
	
		
		/// <summary>
		/// Per specimen, compares the day value from a "T"-mode lookup with a limit from
		/// tr_expert_week_chk over the specimen numbers seen so far.
		/// </summary>
		private int tr_expert_check_0925120001(S_TASK[] sPrmTaskArr)
		//STS2710U 8866	
		//                     2.3.2-7.12-12  GREVIEW012
		//           *     혈압상승제 3개 광범위 항생제 연속 투여 기준 초과
		{
			int     wn_connt        = 0  ;  // 항생제 연속 날 수
			double  wn_exec         = 0  ;  // GREVIEW009 처방 일자
			int     xi, wi, wk;
			S_TASK  Task;
			string  cUpDate       = "".PadRight(5) ;
			int [] n_WeekArr = new int[31];
			string [] c_WeekArr = new string[Math.Max(31, sPrmTaskArr.Length)];	

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}

			wi = xi = 0;
			Task = sPrmTaskArr[xi];
			S_TASK task2 = sPrmTaskArr[wi];

			for(wk = 0; wk < 31; wk++)
			{
				n_WeekArr[wk] = 0;
				c_WeekArr[wk] = "";
			}
						
			do {
				if(TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, cUpDate,5) != 0) {
					TrFuncs.StrNCpy(ref cUpDate, Task.sItem.cSpecSeqNo, 5);
					// wi counts distinct specimens here and becomes the count in slot 0, so the
					// limit is recomputed over all specimens seen so far.
					TrFuncs.StrNCpy(ref c_WeekArr[wi++], cUpDate, 5);
					wn_exec = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "X", "T");

					n_WeekArr[0] = wi;
					n_WeekArr[1] = 3;
					wn_connt  = tr_expert_week_chk(c_WeekArr, n_WeekArr, CONST_LEN_KWA_SPDC);
				}
					
				// A zero lookup takes precedence. Otherwise, for example, wn_exec 10 against
				// wn_connt 7 gives 09251201.
				if(wn_exec == 0) { // 코드유효성 검토
					tr_expert_jrnae_msg(Task, "09251202", "N",'1');
				} else if(wn_exec > wn_connt) {
					tr_expert_jrnae_msg(Task, "09251201", "N",'1');
				}

				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}

				Task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);
			
			return 0;
		}
		
		/// <summary>
		/// Two lookups per specimen and rule number; a positive first lookup takes precedence over
		/// a positive second one, and neither gives a message.
		/// </summary>
		private int tr_expert_check_0925140001(S_TASK[] sPrmTaskArr)
		//STS2710U 8873	
		//                     2.3.2-7.13-13  GREVIEW013
		//           *     혈압상승제 3개 광범위 항생제 추가 금지
		{
			int     xi;
			S_TASK Task;
			double  wn_exist_1    = 0  ;  // G0001 코드부존재
			double  wn_exist_2    = 0  ;  // G0002 코드부존재
			string  cUpDate       = "".PadRight(5) ;
			string  cUpRule       = "".PadRight(10) ;

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}

			xi = 0;
			Task = sPrmTaskArr[xi];

			do {
				// The group key includes the full 10-character rule number as well as the specimen
				// number, so a rule change also refreshes the lookups.
				if((TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo ,cUpDate,5) != 0) 
								|| (TrFuncs.StrNCmp(Task.cRuleNo ,cUpRule,10) != 0)) {
					TrFuncs.StrNCpy(ref cUpDate, Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref cUpRule, Task.cRuleNo, 10);
					wn_exist_1 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "X", "Y");
					wn_exist_2 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "X", "Y");
				}

				if(wn_exist_1 > 0) {
					tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				} else if(wn_exist_2 > 0) {
					tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");
				}

				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}

				Task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);			

			return 0;
		}
		
		/// <summary>
		/// Keeps a running sum per specimen and rule number and records every task once the sum
		/// exceeds 1.
		/// </summary>
		private int tr_expert_check_0925150001(S_TASK[] sPrmTaskArr)
		//STS2710U 8879	
		//                     2.3.2-7.14-14  GREVIEW014
		//           *    혈압상승제 3개 광범위 항생제 중복/연속 처방
		{
			int     xi;
			S_TASK Task;
			double  wn_exec       = 0   ;
			string  cUpDate       = "".PadRight(5) ;
			string  cUpRule       = "".PadRight(10) ;

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}

			xi = 0;
			Task = sPrmTaskArr[xi];

			do {
				if((TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, cUpDate,5) != 0) 
					|| (TrFuncs.StrNCmp(Task.cRuleNo ,cUpRule,10) != 0)) {
					TrFuncs.StrNCpy(ref cUpDate, Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref cUpRule, Task.cRuleNo, 10);
					wn_exec = 0 ;
				}

				// Only positive products are added, so a zero or negative product cannot lower the
				// running sum.
				if(Task.sItem.fDdMqtyExecFreq*Task.sItem.lMdcnExecFreq > 0) {
					wn_exec  +=  Task.sItem.fDdMqtyExecFreq * Task.sItem.lMdcnExecFreq;
				}
					
				// Example: 0.5×1 then 1×1 gives 1.5, so the second task is recorded, and so is
				// each later task of the group.
				if(wn_exec > 1) {
					tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}
				Task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}
			
		/// <summary>
		/// Per specimen, fetches two lookups and a block-day value, sums positive products and
		/// tests the sum against both.
		/// </summary>
		private int tr_expert_check_0925160001(S_TASK[] sPrmTaskArr)
		//STS2710U 8886  
		//                     2.3.2-7.16-16  GREVIEW016
		//           *      혈압상승제 2주×3개월[블록제외]
		{
			int     xi;
			int     wBlockDay = 0;
			S_TASK Task;
			double  wn_exec       = 0   ;
			double  wn_exist_1    = 0   ;
			double  wn_exist_2    = 0   ;
			string  cUpDate       = "".PadRight(5) ;

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}

			xi = 0;
			Task = sPrmTaskArr[xi];

			do {
				if(TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, cUpDate,5) != 0) {
						TrFuncs.StrNCpy(ref cUpDate, Task.sItem.cSpecSeqNo, 5);
						wn_exist_1 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "X", "Y");
						wn_exist_2 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "X", "Y");
				   wBlockDay = tr_Expert_ge_inoutday(Task.sItem.cSpecSeqNo);
				   wn_exec = 0;
				}
				// wn_exec is reset when the specimen changes, so the sum covers one specimen.
				if(Task.sItem.fDdMqtyExecFreq*Task.sItem.lMdcnExecFreq > 0) {
					wn_exec +=  Task.sItem.fDdMqtyExecFreq * Task.sItem.lMdcnExecFreq;
				}
					
				// Example: sum 8 with a positive first lookup gives the 01 record. Otherwise,
				// second lookup 3 plus sum 5 is 8, over a block-day value of 7, so the 02 record
				// is written.
				if(wn_exec > 7 && wn_exist_1 > 0) {
					tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				} else if(wn_exist_2 > 0 && wn_exec + wn_exist_2 > wBlockDay) {
					tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");
				}
				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}
				Task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}
		
		/// <summary>
		/// Per specimen and rule number, compares execution counts summed by rule-number suffix
		/// with two "T"-mode lookups.
		/// </summary>
		private int tr_expert_check_0925170001(S_TASK[] sPrmTaskArr)
		//STS2710U 8894	
		//                     2.3.2-7.17-17  GREVIEW017
		//           *      혈압상승제 1개 항생제 3개[블록제외]
		{
			int     xi;
			double  wn_exec1      = 0   ;                   // 상병의 코드부존재
			double  wn_exec2      = 0   ;                   // 영역별약품코드관리
			double  wn_total_exec1  = 0   ;                 // 조건1 수행회수
			double  wn_total_exec2  = 0   ;                 // 조건2 수행회수
			string  cUpRule       = "".PadRight(10)  ;  
			string  cUpDate       = "".PadRight(5) ;

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}

			xi = 0;
			S_TASK Task = sPrmTaskArr[xi];

			do {
				if((TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, cUpDate,5) != 0) 
					|| (TrFuncs.StrNCmp(Task.cRuleNo ,cUpRule,10) != 0)) {
					TrFuncs.StrNCpy(ref cUpDate, Task.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref cUpRule, Task.cRuleNo, 10);
					wn_total_exec1 = 0  ;  
					wn_total_exec2 = 0  ;  
					wn_exec1 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "X", "T");
					wn_exec2 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "X", "T");
				}

				// Items whose rule number ends in CONST_STR_PREC_01 count toward condition 1, all
				// others toward condition 2; both totals are reset per specimen.
				if(TrFuncs.RMidX(Task.cRuleNo, 1, 2) == CONST_STR_PREC_01) {
					wn_total_exec1 += Task.sItem.lMdcnExecFreq;
				} else {
					wn_total_exec2 +=  Task.sItem.lMdcnExecFreq;
				}

				// && binds tighter than ||, so either suffix paired with its zero lookup fires. A
				// rule ending in neither "01" nor "02" adds to condition 2 but cannot match this
				// branch.
				if((TrFuncs.RMidX(Task.cRuleNo, 1, 2) == CONST_STR_PREC_01) && (wn_exec1 == 0)
									|| (TrFuncs.RMidX(Task.cRuleNo, 1, 2) == "02") && (wn_exec2 == 0)) {
					tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01,"X",'1');
				} else if((wn_total_exec1 > wn_exec1) || (wn_total_exec2 > wn_exec2)) {
					tr_expert_jrnae_msg(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02","X",'1');
				}
				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}
				Task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp( Task.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}
		
		/// <summary>
		/// Per specimen, takes four lookups and sums drug quantities into A and B totals by drug
		/// code, then picks one of four records per task.
		/// </summary>
		private int tr_expert_check_0925180001(S_TASK[] sPrmTaskArr)
		//STS2710U 8902	
		//                     2.3.2-7.18-18  GREVIEW018
		//           *      혈압상승제 동일제제 다른처방코드 중복 처방
		{
			int     xi, wi;
			S_TASK Task;
			S_TASK task2;
			double  wn_total_exec1  = 0   ;  // 조건1 수행회수
			double  wn_total_exec2  = 0   ;  // 조건2 수행회수
			double  wn_total_exec3  = 0   ;  // 조건3 수행회수
			double  wn_total_exec4  = 0   ;  // 조건4 수행회수
			double  w_total_chk_A   = 0 ;     // A유형중복
			double  w_total_chk_B   = 0 ;     // B유형중복
			string  cUpDate       = "".PadRight(5) ;

			if(cIsSort == 'Y') {
					//0507011 혈압상승제 정렬
					tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);
			}

			wi = xi = 0;
			Task = sPrmTaskArr[xi];
			task2 = sPrmTaskArr[wi];

			do {
				if(TrFuncs.StrNCmp(Task.sItem.cSpecSeqNo, cUpDate,5) != 0) {
					TrFuncs.StrNCpy(ref cUpDate, Task.sItem.cSpecSeqNo, 5);
					wn_total_exec1 = 0 ;
					wn_total_exec2 = 0 ;
					wn_total_exec3 = 0 ;
					wn_total_exec4 = 0 ;
					w_total_chk_A = 0 ;
					w_total_chk_B = 0 ;
					wn_total_exec1 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0001", "X", "T");
					wn_total_exec2 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0002", "X", "T");
					wn_total_exec3 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0003", "X", "T");
					wn_total_exec4 = tr_expert_sunhaeng_exists(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "0004", "X", "T");
					// The inner scan starts at the specimen's first task and runs only when the
					// specimen changes.
					wi = xi;
					task2 = Task;
				}
				
				// Inner scan over the current specimen's items from wi; wi is set at each new
				// specimen, so each specimen's A and B totals are summed once.
				while((wi < sPrmTaskArr.Length) && (TrFuncs.StrNCmp(task2.cRuleNo, strRuleNum, 10) == 0)
					&& (TrFuncs.StrNCmp(task2.sItem.cSpecSeqNo, cUpDate, 5) == 0)) {
					// 숫자가 포함된 n자리 코드를 넘으로 Check 하여
					// n자리 코드 일 경우 메모리에 적용을 한다.
					if(task2.sItem.cDivCd.Trim().Length == 5) {
						if((TrFuncs.StrNCmp(task2.sItem.cDivCd, "Q7351" ,5) == 0) || (TrFuncs.StrNCmp(task2.sItem.cDivCd, "Q7352" ,5) == 0)) {
							w_total_chk_A += task2.sItem.fDdMqtyExecFreq * task2.sItem.lMdcnExecFreq ;
						}
					} else {
						if((TrFuncs.StrNCmp(task2.sItem.cDivCd, "Q7351010", 8) == 0) || (TrFuncs.StrNCmp(task2.sItem.cDivCd, "Q7352050", 8) == 0)) {
							w_total_chk_A += task2.sItem.fDdMqtyExecFreq * task2.sItem.lMdcnExecFreq ;
						} else {
							if((TrFuncs.StrNCmp(task2.sItem.cDivCd, "Q7351" ,5) == 0) || (TrFuncs.StrNCmp(task2.sItem.cDivCd, "Q7352" ,5) == 0)) {
								w_total_chk_B +=  task2.sItem.fDdMqtyExecFreq * task2.sItem.lMdcnExecFreq ;
							}
						}
					}

					// The bounds check stops the inner scan at the array end before the next
					// element is read.
					wi++;
					if(wi >= sPrmTaskArr.Length) {
						break;
					}
					task2 = sPrmTaskArr[wi];
				}

				// The chain runs for every outer task using the specimen's fixed totals, so each
				// task of a specimen gets the same record. Order: both lookup pairs with A or B,
				// then the first pair with A or B, then the third or fourth with the first lookup,
				// then the third or fourth with A.
				if((wn_total_exec1 > 0 || wn_total_exec2 > 0) && (wn_total_exec3 > 0 || wn_total_exec4 > 0)
					&& (w_total_chk_A > 0 || w_total_chk_B > 0)) {
					tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "02", "B", "X");
				} else if((wn_total_exec1 > 0 || wn_total_exec2 > 0) && (w_total_chk_A > 0 || w_total_chk_B > 0)) {
					tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				} else if((wn_total_exec3 > 0 || wn_total_exec4 > 0) && wn_total_exec1 > 0) {
							tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "03", "B", "X");
				} else if((wn_total_exec3 > 0 || wn_total_exec4 > 0) && w_total_chk_A > 0) {
							tr_expert_jrnae_jojung_insert(Task, TrFuncs.MidX(Task.cRuleNo, 1, 6) + "04", "B", "X");
				}
				xi++;
				if(xi >= sPrmTaskArr.Length) {
					break;
				}
				Task = sPrmTaskArr[xi];
			} while(TrFuncs.StrNCmp(Task.cRuleNo, strRuleNum, 10) == 0);		
			return 0;
		}
    }
}
