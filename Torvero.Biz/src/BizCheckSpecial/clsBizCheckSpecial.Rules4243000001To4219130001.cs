/*
 * Runs one claim-checking rule per method over an array of S_TASK items that share a rule number.
 * Each method can first reorder the array through tr_expert_process_sort when the class flag
 * cIsSort is 'Y'. It then walks the tasks in order and treats each change of the first five
 * characters of sItem.cSpecSeqNo as the start of a new group. At a group start it runs lookups
 * once (diagnosis presence, prior-administration day sums, age, in/out days) and resets per-group
 * counters. For each task it then picks at most one outcome per branch chain, using rule numbers
 * made from the first six characters of cRuleNo plus a suffix. Walking stops at the end of the
 * array or at the first task whose first ten cRuleNo characters differ from the class member
 * strRuleNum.
 */
using System;


namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		#region #####   tr_expert_check_4243000001   #####
		/// <summary>
		/// Checks rule 4243 per sequence group: rule 01 is raised when neither the main nor the sub
		/// diagnosis lookup returns 'Y'. Separately, a chain picks suffix 02 when the first
		/// prior-day sum is positive, otherwise 03 when the second is positive, otherwise the
		/// component-specific 04 checks. A message under 01 also fires when the group's end date
		/// sorts before the fixed eight-character cutoff.
		/// </summary>
		private int tr_expert_check_4243000001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;

			int nI;
			char cIpwon = 'N';
			char cHwetu = 'N';

			long nJoHoCnt = 0;
			int nCnt = 0;
			double dDayTot = 0;
			double dDayTot2 = 0;
			string strOutDat = string.Empty;
			
			//이/전원 유무
			System.Collections.ArrayList vecPharmID  =  new System.Collections.ArrayList();
			System.Collections.ArrayList vecIpInlay  =  new System.Collections.ArrayList();

			//1주 검출
			int[] iWeekDay = new int[Math.Max(31, sPrmTaskArr.Length)] ;
			int[] iWeekVal = new int[Math.Max(31, sPrmTaskArr.Length)] ;
			string[] iWeekKey = new string[Math.Max(31, sPrmTaskArr.Length)] ;
			for(int i=0; i<iWeekKey.Length; ++i)
			{
				iWeekDay[i] = 0;
				iWeekVal[i] = 0;
				iWeekKey[i] = "";
			}

			// Five spaces, so the first task whose sequence number is not blank starts a group at
			// once.
			string strOneRow = "".PadRight(5);

			nI = 0;
			swkTask = sPrmTaskArr[nI];
			
			// Rule numbers come from the first element as it stands before any sorting; every
			// suffix is appended to the same six-character prefix.
			string strRuleNum1 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			string strRuleNum2 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02";
			string strRuleNum3 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "03";
			string strRuleNum4 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "04";
			string strRuleSang = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001";
			string strRuleSun  = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001";
			string strRuleSun2 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0002";
			
			// Sorting may reorder sPrmTaskArr, which is why swkTask is read again from index 0
			// right after.
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			do
			{
				// Group start: the diagnosis flags, day sums, week keys and end date below are
				// refreshed here and reused for every later task with the same sequence number.
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);

					// 상병-주상병
					cIpwon = tr_expert_sang_exists_check (swkTask, strRuleSang, "I", "X");
					// 상병-부상병
					cHwetu = tr_expert_sang_exists_check (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0002", "I", "X");

					// 약제별투여일수합 (A04)					
					string strCodeName = strRuleSun; // 약제코드명
					
					// Both sums stay fixed for the whole group, so the 02/03 choice is the same
					// for all of its tasks.
					dDayTot = tr_expert_sunhaeng_exists(swkTask, strCodeName, "X", "Y");
					dDayTot2 = tr_expert_sunhaeng_exists(swkTask, strRuleSun2, "X", "Y");

					// nCnt grows by one per new sequence number; the arrays have a slot for every
					// task, so more than 31 distinct sequence numbers still fit.
					TrFuncs.StrNCpy(ref iWeekKey[nCnt++], strOneRow, 5);
					// Slot 0 carries how many week keys are filled so far and slot 1 the value 2;
					// for the third group, nCnt is 3 and keys 0 to 2 are set.
					iWeekDay[0] = nCnt;
					iWeekDay[1] = 2;
					tr_expert_week_chk(iWeekKey, iWeekDay);

					// The end date is taken from the group's first task only and drives the cutoff
					// comparison for all tasks in the group.
					strOutDat = tr_Expert_ge_get_from_end_date(swkTask.sItem);
				}

				nJoHoCnt += swkTask.sItem.lMdcnExecFreq;

				// 상병-주상병, 상병-부상병 조회시 N(미등록)인 경우 점검
				if (cIpwon != 'Y' && cHwetu != 'Y')
					tr_expert_jrnae_jojung_insert (swkTask, strRuleNum1, "B", "X");

				// 2주 초과
				if (dDayTot > 0)
					tr_expert_jrnae_jojung_insert (swkTask, strRuleNum2, "B", "X");
				// 3주 초과
				else if (dDayTot2 > 0)
					tr_expert_jrnae_jojung_insert (swkTask, strRuleNum3, "B", "X");
				// 약제별투여일수수합 (A20)
				else if(swkTask.cRuleNo.Trim() == "4243010001" && 
					cIpwon != 'Y' && cHwetu == 'Y')
				{
					// Only nine characters are compared, and no code can match both values, so at
					// most one of these two inserts runs per task: more than 2 for the first code,
					// more than 1 for the second.
					if (TrFuncs.StrNCmp(swkTask.sItem.cMainCompnCd, "225703BIJ", 9) == 0 &&
						swkTask.sItem.fDdMqtyExecFreq > 2) 
						tr_expert_jrnae_jojung_insert(swkTask, strRuleNum4, "B", "X");
					if (TrFuncs.StrNCmp(swkTask.sItem.cMainCompnCd, "225701BIJ", 9) == 0 &&
						swkTask.sItem.fDdMqtyExecFreq > 1) 
						tr_expert_jrnae_jojung_insert(swkTask, strRuleNum4, "B", "X");
				}
				// 약제 수가코드 고시일자가 2011년 11월01일 이후가 아니면 약제수가코드 오류
				if (TrFuncs.StrNCmp (strOutDat, "20111101", 8) < 0)
					tr_expert_jrnae_msg (swkTask, strRuleNum1, "N", '1');

				// Leaving by break at the array end avoids reading past the last element;
				// otherwise the do-while test ends the walk at the first task of another rule.
				++nI;
				if (nI >= sPrmTaskArr.Length) 
					break;
				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		} 

		#endregion

		#region #####   tr_expert_check_4229010001   #####
		/// <summary>
		/// Checks rule 4229 per task: age below 16 or above 75 gives 01. Otherwise, a daily-dose
		/// sum above 14 gives 02, and any other task gets a message under 01. For example, age 40
		/// with a sum of 15 gives 02, and age 40 with a sum of 10 gives the message.
		/// </summary>
		private int tr_expert_check_4229010001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;
			int nI; // 인덱스
			double dSumIltu = 0; // 일투여량 합계
			int nAge = 0; // 나이
			string strOneRow = "".PadRight(5);			
			System.Collections.ArrayList vecCompnCd  =  new System.Collections.ArrayList(); //처방코드
			// vecCompnCd and vecSunhang are passed by ref to tr_expert_iltu_sum on every task and
			// are never cleared here, so they persist for the whole call.
			System.Collections.ArrayList vecSunhang  =  new System.Collections.ArrayList();


			nI = 0;
			swkTask = sPrmTaskArr[nI];

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			do
			{
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);			
					// Age is computed once per group from the group's first task.
					nAge = tr_Expert_gc_get_age(swkTask);
					
				}

				// 일투여량 합계 조회
				dSumIltu = tr_expert_iltu_sum (swkTask, ref vecCompnCd, ref vecSunhang, '2');
						
				// 16세 미만/75세 초과
				if (nAge < 16 || nAge > 75)
					tr_expert_jrnae_jojung_insert (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				// 최대일투여량의 1.2배 초과
				else if (dSumIltu > 14)
					tr_expert_jrnae_jojung_insert (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02", "B", "X");
				else
					tr_expert_jrnae_msg (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

				++nI;
				if (nI >= sPrmTaskArr.Length) 
					break;
				swkTask = sPrmTaskArr[nI];
			}
				
			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);
			
			return 0;
		}  

		#endregion

		#region #####   tr_expert_check_4232000001   #####
		/// <summary>
		/// Checks rule 4232 with one ordered chain per task, in which the first true branch wins.
		/// Without the main diagnosis, a positive second sum gives a message under 02, and a zero
		/// first sum gives insert 01. Next, a daily quantity above 2 gives 02, then a positive
		/// second sum with more than 14 cumulative days gives 03, and finally more than 7 days
		/// gives a message under 01.
		/// </summary>
		private int tr_expert_check_4232000001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;
			int nI;
			char cIpwon   = 'N';			
			double dHwetu   = 0;
			double dHwetu2  = 0;

			long nJoHoCnt = 0;
			string strOneRow = "".PadRight(5);

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			string strRuleNum1 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			string strRuleNum2 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02";
			string strRuleNum3 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "03";
			
			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			do
			{
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);

					// 상병-주상병
					cIpwon = tr_expert_sang_exists_check(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "I", "X");
					// The cumulative day count restarts for each group, so the 14- and 7-day
					// limits apply per sequence number.
					nJoHoCnt = 0;
					// 약제별투여일수합 (A04)
					dHwetu = tr_expert_sunhaeng_exists (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "X", "Y");
					// 약제별투여일수합 (A10)
					dHwetu2 = tr_expert_sunhaeng_exists (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0002", "X", "Y");
					// 약제별 특정분류특정 코드 체크 (V081|V082|V083:소화성궤양치료제)
					tr_expert_special_fetch(swkTask, "MT002", "V081|V082|V083", false);

					// Runs once per group with the sequence number; its return value is not kept.
					tr_Expert_ge_clause_cls(swkTask.sItem.cSpecSeqNo);
				}
				
				// 조회일수 합
				nJoHoCnt += swkTask.sItem.lMdcnExecFreq;
						
				// 주상병이 아니면서 보험상병 검사에서 N(미등록)
				if(cIpwon != 'Y' && dHwetu2 > 0)
					tr_expert_jrnae_msg (swkTask, strRuleNum2, "N", '1');
					// 주상병이 아니면서 보험상병 검사에서 N(미등록)
				else if(cIpwon != 'Y' && dHwetu == 0)
					tr_expert_jrnae_jojung_insert (swkTask, strRuleNum1, "B", "X");
					// 위궤양[K25-K27] 1일최대투여량(DDD)초과
				else if(swkTask.sItem.fDdMqtyExecFreq > 2)
					tr_expert_jrnae_jojung_insert (swkTask, strRuleNum2, "B", "X");
					// 위궤양[K25-K27] 14일초과투여	
				else if(dHwetu2 > 0 && nJoHoCnt > 14)
					tr_expert_jrnae_jojung_insert (swkTask, strRuleNum3, "B", "X");
					// 7일조과투여
				else if(nJoHoCnt > 7)
					tr_expert_jrnae_msg (swkTask, strRuleNum1, "N", '1');

				// Example: tasks of 5 and 5 days in one group give a count of 10 on the second
				// task, which reaches the 7-day branch if no earlier branch matched.
				++nI;
				if (nI >= sPrmTaskArr.Length) 
					break;
				swkTask = sPrmTaskArr[nI];
			}
			
			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		} 

		#endregion

		#region #####   tr_expert_check_4217000001   #####
		/// <summary>
		/// Checks rule 4217: if both the main-diagnosis lookup and the JS008 special fetch fail to
		/// return 'Y', the task gets insert 01. Otherwise, a positive prior-day sum gives a message
		/// under 01, else a daily-dose sum above 14 gives a message under 02. Both messages pass
		/// "X" where the other methods pass "N".
		/// </summary>
		private int tr_expert_check_4217000001(S_TASK[] sPrmTaskArr)
		{
			char cIpwon = 'N';
			char cHwetu = 'N';
			
			S_TASK swkTask;
			int nI;
			
			System.Collections.ArrayList vecCompnCd  =  new System.Collections.ArrayList();
			System.Collections.ArrayList vecSunhang  =  new System.Collections.ArrayList();			
			
			string strOneRow = "".PadRight(5);
			string strRuleTitle1, strRuleTitle2;

			double dSumIltu = 0,dDay = 0;

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			strRuleTitle1 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			// Titles are built before sorting from the first element's rule prefix.
			strRuleTitle2 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02";

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			
			nI = 0;
			swkTask = sPrmTaskArr[nI];

			do
			{
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);

					// 상병-주상병
					cIpwon = tr_expert_sang_exists_check(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "I", "X");
					// 약제별투여일수합 (A04)
					dDay   = tr_expert_sunhaeng_exists(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "X", "Y");
					// GI천공 지혈제 조회
					cHwetu = tr_expert_special_fetch(swkTask, "JS008", "", true);
				}				
				// 일투여량 합계 조회
				dSumIltu = tr_expert_iltu_sum (swkTask, ref vecCompnCd, ref vecSunhang, '2');
						
				// 상병-주상병, 보험상병 조회시 N(미등록)
				if (cIpwon != 'Y' && cHwetu != 'Y') 
					tr_expert_jrnae_jojung_insert (swkTask, strRuleTitle1, "B", "X");
					// 10~14일간 지혈제 사용						
				else if (dDay > 0)
					tr_expert_jrnae_msg (swkTask, strRuleTitle1, "X", '1');
					// 15일 이상 지혈제 사용
				else if (dSumIltu > 14)
					tr_expert_jrnae_msg (swkTask, strRuleTitle2,  "X", '1');

				++nI;
				if (nI >= sPrmTaskArr.Length) 
					break;
				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		} 

		#endregion

		#region #####   tr_expert_check_4114060001   #####
		/// <summary>
		/// Checks rule 4114060001 with two independent parts per task. The first is a
		/// daily-quantity limit that depends on age, under 01. The second is a cumulative dose
		/// total compared with a limit chosen by the group's clause class, giving 02 or 03.
		/// </summary>
		private int tr_expert_check_4114060001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask, swkTask2;

			int nI, nJ;
			int nAge = 0;
			char cClause = 'N';
			
			string strOneRow = "".PadRight(5);
			string strRuleTitle1, strRuleTitle2, strRuleTitle3;
			double dDays = 0;
			
			nI = nJ = 0;
			swkTask  = sPrmTaskArr[nI];
			swkTask2 = sPrmTaskArr[nJ];

			strRuleTitle1 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			strRuleTitle2 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02";
			strRuleTitle3 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "03";

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nI = nJ = 0;
			swkTask  = sPrmTaskArr[nI];
			swkTask2 = sPrmTaskArr[nJ];
			
			do
			{
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);
					// The clause class and age are read once per group, and the running dose total
					// restarts at zero.
					cClause = tr_Expert_ge_clause_cls(swkTask.sItem.cSpecSeqNo);
					nAge    = tr_Expert_gc_get_age(swkTask);
					dDays   = 0;
				}
				
				// 조회일수합 累
				dDays += swkTask.sItem.fDdMqtyExecFreq * swkTask.sItem.lMdcnExecFreq;


				// Over 65, the limit is a daily quantity above 2; otherwise it is above 3. For
				// example, 2.5 is flagged only for a patient over 65.
				if (nAge > 65)
				{
					if (swkTask.sItem.fDdMqtyExecFreq > 2)
						tr_expert_jrnae_jojung_insert (swkTask, strRuleTitle1, "B", "X");
				}
				else
				{
					if (swkTask.sItem.fDdMqtyExecFreq > 3)
						tr_expert_jrnae_jojung_insert (swkTask, strRuleTitle1, "B", "X");
				}

				// dDays adds daily quantity times days for each task, so 1.5 for 2 days gives 3,
				// which is above 2 and triggers 02 when the clause class is '1'. Class '2' needs
				// more than 6.
				if (dDays > 2 && cClause == '1')
					tr_expert_jrnae_jojung_insert (swkTask, strRuleTitle2, "B", "X");
				else if (dDays > 6 && cClause == '2')
					tr_expert_jrnae_jojung_insert (swkTask, strRuleTitle3, "B", "X");

				++nI;
				if (nI >= sPrmTaskArr.Length) break;
				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		} 

		#endregion

		#region #####   tr_expert_check_4114080001   #####
		/// <summary>
		/// Checks rule 4114080001 per task by scaling two item values with a factor chosen from the
		/// main component code. A message under 01 or 02 follows when a scaled value passes its
		/// limit.
		/// </summary>
		private int tr_expert_check_4114080001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask, swkTask2;
			int nFactor = 0;
			int nI, nJ; 
			string strOneRow = "".PadRight(5);

			nI = nJ = 0;
			swkTask  = sPrmTaskArr[nI];
			swkTask2 = sPrmTaskArr[nJ];

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nI = nJ = 0;
			swkTask  = sPrmTaskArr[nI];
			swkTask2 = sPrmTaskArr[nJ];
			
			do
			{
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);
				}

				// nFactor is 0 for components not listed, so neither check can fire.
				switch(swkTask.sItem.cMainCompnCd.Trim())
				{
					// With factor 10, the first limit is hit when dHwetu exceeds 2 (2 × 10 = 20 is
					// not above 20). The second is hit when the daily quantity exceeds 16.
					case "198901BIJ": 
						nFactor = 10;
						break;
					case "198902BIJ": 
						nFactor = CONST_LEN_KWA_DENT;
						break;
					default:
						nFactor = 0;
						break;
				}

				// The else makes 02 possible only when 01 did not fire for this task.
				if (swkTask.sItem.dHwetu * nFactor > 20)
					tr_expert_jrnae_msg (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
				else if (swkTask.sItem.fDdMqtyExecFreq * nFactor > 160)
					tr_expert_jrnae_msg (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02", "N", '1');

				++nI;
				if (nI >= sPrmTaskArr.Length) break;
				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);
			return 0;
		} 

		#endregion

		#region #####   tr_expert_check_4117000001   #####
		/// <summary>
		/// Checks rule 4117: the diagnosis lookup uses "O" where most methods here pass "I". Insert
		/// 01 fires for each task of a group whose lookup returned 'Y' while its prior-day sum is
		/// zero.
		/// </summary>
		private int tr_expert_check_4117000001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;
			int nI;
			string strOneRow = "".PadRight(5);

			char cIpwon = 'N';
			double dHwetu = 0;

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
						
			nI = 0;
			swkTask = sPrmTaskArr[nI];

			do
			{
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);

					// 상병-주상병, 보험상병
					cIpwon = tr_expert_sang_exists_check(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "O", "X");
					// 약제별투여일수합계(A01|A02)
					dHwetu = tr_expert_sunhaeng_exists(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "X", "Y");
				}				

				// 상병-주상병, 보험상병 조회시 : N인 경우
				if (cIpwon == 'Y' && dHwetu == 0)
					tr_expert_jrnae_jojung_insert (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				++nI;
				if (nI >= sPrmTaskArr.Length) break;
				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		} 


		#endregion

		#region #####   tr_expert_check_4119020001   #####
		/// <summary>
		/// Checks rule 4119020001. If the group has a positive prior-day sum or a 'Y' from the V191
		/// special fetch, only cumulative days above 21 give 01. Otherwise every task gets 02,
		/// since the else-if condition is the exact complement of the if.
		/// </summary>
		private int tr_expert_check_4119020001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;
			
			int nI;
			
			string strOneRow = "".PadRight(5);
			long nJoHoCnt = 0;
			
			char cIpwon = 'N';
			double dHwetu = 0;

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
						
			nI = 0;
			swkTask = sPrmTaskArr[nI];

			do
			{
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);
					// The day count restarts per group; for example, tasks of 14 and 10 days reach
					// 24 on the second task, which is above 21.
					nJoHoCnt = 0;
					
					// 약제별투여일수합 (A04)
					dHwetu = tr_expert_sunhaeng_exists (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "X", "Y");
					// 약제별 특정분류특정 코드 체크 (V191:전립선 비대증 치료제)
					cIpwon = tr_expert_special_fetch(swkTask, "MT002", "V191", false);
				}
				
				// 조회일수합 累 
				nJoHoCnt += swkTask.sItem.lMdcnExecFreq;

				if(dHwetu > 0 || cIpwon == 'Y')
				{
					if(nJoHoCnt > 21)
						tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else if(dHwetu == 0 && cIpwon != 'Y')
					tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02", "B", "X");

				++nI;
				if (nI >= sPrmTaskArr.Length) 
					break;

				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		} 

		#endregion

		#region #####   tr_expert_check_4119040001   #####
		/// <summary>
		/// Checks rule 4119040001 with one ordered chain. A missing main diagnosis gives insert 01.
		/// When the clause code is not "U", age under 18 gives 02, and otherwise a positive
		/// prior-day sum plus cumulative days above the in/out day count gives a message under 01.
		/// </summary>
		private int tr_expert_check_4119040001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;
			
			int nI;
			int nAge   = 0;
			int nInOut = 0;
			
			string strOneRow = "".PadRight(5);
			long nJoHoCnt = 0;
			
			char cIpwon = 'N';
			double dHwetu = 0;

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
						
			nI = 0;
			swkTask = sPrmTaskArr[nI];

			do
			{
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);
					nJoHoCnt = 0;
					nAge     = tr_Expert_gc_get_age(swkTask);
					// Age and the in/out day count are fetched once per group and used as fixed
					// limits for all of its tasks.
					nInOut   = tr_Expert_ge_inoutday(swkTask.sItem.cSpecSeqNo);
					
					// 상병-주상병, 보험상병 조회시 : N,
					cIpwon = tr_expert_sang_exists_check(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "I", "X");
					// 약제별투여일수합 (A04)
					dHwetu = tr_expert_sunhaeng_exists (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "X", "Y");
				}
				// 조회일수합 累 
				nJoHoCnt += swkTask.sItem.lMdcnExecFreq;
				//  주상병 및 부상병 체크
				if (cIpwon != 'Y') 
					tr_expert_jrnae_jojung_insert (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				// 진료형태조건과 (처방및약제처리의조제A25TYPE='U')가 아니면 검사 - *수정일자:2011/1/18 ***
					// 18세 이상 여부			 
				else if(swkTask.sItem.cSpecClauseCd.Trim() != "U" && nAge < 18)
					tr_expert_jrnae_jojung_insert (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02", "B", "X");
				else if(swkTask.sItem.cSpecClauseCd.Trim() != "U" && dHwetu > 0 && (dHwetu + nJoHoCnt) > nInOut) 
					// 처방 및 약제처리가 아닐시,
					// 입원일수보다 약제투여기간이 길 경우
					tr_expert_jrnae_msg(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');

				++nI;
				if (nI >= sPrmTaskArr.Length) 
					break;
				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		} 

		#endregion

		#region #####   tr_expert_check_4214000001   #####
		/// <summary>
		/// Checks rule 4214 against a running daily-dose sum: above 7 gives insert 01, otherwise
		/// above the group's in/out day count gives 02. For example, with 5 in/out days a sum of 6
		/// gives 02, and a sum of 8 gives 01.
		/// </summary>
		private int tr_expert_check_4214000001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;
			int nI;
			int nAge   = 0;
			int nInOut = 0;
			double dSumIltu = 0;
			
			string strOneRow = "".PadRight(5);
			string strRuleTitle1, strRuleTitle2;

			System.Collections.ArrayList vecCompnCd  =  new System.Collections.ArrayList();
			System.Collections.ArrayList vecSunhang  =  new System.Collections.ArrayList();

			string strDiagFrDt = string.Empty;  // 진료 시작일
			string strJuminNo  = string.Empty;  // 주민번호

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			strRuleTitle1 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			strRuleTitle2 = TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02";

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
						
			nI = 0;
			swkTask = sPrmTaskArr[nI];

			do
			{
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);
					
					nAge   = tr_Expert_gc_get_age(strDiagFrDt, strJuminNo);
					nInOut = tr_Expert_ge_inoutday(swkTask.sItem.cSpecSeqNo);

					// The component and prior-administration lists are emptied only for groups
					// whose clause class is '2'; for other groups they carry over from earlier
					// tasks.
					if (tr_Expert_ge_clause_cls(swkTask.sItem.cSpecSeqNo) == '2')
					{
						vecCompnCd.Clear();
						vecSunhang.Clear();
					}
				}
				
				// 일투여량 합계 조회
				dSumIltu = tr_expert_iltu_sum (swkTask, ref vecCompnCd, ref vecSunhang, '2');

				if (dSumIltu > 7)
					tr_expert_jrnae_jojung_insert (swkTask, strRuleTitle1, "B", "X");
				else if (dSumIltu > nInOut)
					tr_expert_jrnae_jojung_insert (swkTask, strRuleTitle2, "B", "X");

				++nI;
				if (nI >= sPrmTaskArr.Length) 
					break;
				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}  

		#endregion

		#region #####   tr_expert_check_4219080001   #####
		/// <summary>
		/// Checks rule 4219080001: cumulative days above 21 give 01; otherwise a missing main
		/// diagnosis gives 02.
		/// </summary>
		private int tr_expert_check_4219080001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;
			int nI;
			
			int nCount  = 0;
			
			char cIpwon = 'N';
			
			string strOneRow = "".PadRight(5);
			string strRulePrev = "".PadRight(10);

			long nJoHoCnt = 0;

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
						
			nI = 0;
			swkTask = sPrmTaskArr[nI];
			
			do
			{
				// A group starts on a change of either the sequence number or the full
				// ten-character rule number, and both keys are stored for the next comparison.
				if (TrFuncs.StrNCmp(swkTask.cRuleNo, strRulePrev, 10) != 0 || TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					nJoHoCnt = 0;
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strRulePrev, swkTask.cRuleNo, 10);

					// 상병-주상병
					cIpwon = tr_expert_sang_exists_check(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "I", "X");
				}
				
				// For example, tasks of 15 and 10 days give 25 on the second task, which gives 01
				// from then on within the group.
				nJoHoCnt += swkTask.sItem.lMdcnExecFreq;

				// 21일 초과
				if(nJoHoCnt > 21)
					tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				// 상병-주상병 검사에서 N(미등록)
				else if(cIpwon != 'Y')
					tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02", "B", "X");

				++nI;
				if (nI >= sPrmTaskArr.Length) 
					break;
				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);
			
			return 0;
		}	

		#endregion

		#region #####   tr_expert_check_4219100001   #####
		/// <summary>
		/// Checks rule 4219100001 per group by summing days × daily quantity × a unit factor, then
		/// flags every task of the group at once through tr_expert_jrnae_msg_all when the sum
		/// passes nWeight. Unlike the other methods here, it neither sorts nor uses do-while. Each
		/// group is judged only when the next group begins or the walk ends.
		/// </summary>
		private int tr_expert_check_4219100001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;

			int nI;
			
			string strOneRow = "".PadRight(5);

			double dSumDay = 0;
			int nFirst = 0;
			int nFactor = 0;		
			// The limit applies to the weighted sum, so one task of 2 days × 1.5 × 100000 adds
			// 300,000 toward it.
			int nWeight = 3000000;

			nFirst = 0;
			nI	   = 0;

			nFirst = nI;
			swkTask = sPrmTaskArr[nI];
			
			while (true)
			{
				
				// A change of rule or sequence number closes the current group; on the first pass
				// dSumDay is 0, so nothing is flagged.
				if (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
				{
					// nFirst and strOneRow still describe the group that is closing here, because
					// they are updated only after this call.
					if (dSumDay > nWeight)
						tr_expert_jrnae_msg_all(sPrmTaskArr, nFirst, strOneRow, "ALL", "42191001", "X", '1');

					// Leaves only after the last group has been judged, so a group ending at a
					// rule boundary is still checked.
					if (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) != 0) break;

					if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0)
					{
						TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);
					}

					dSumDay = 0;
					// The next group's first task index is recorded for a later flag.
					nFirst = nI;
				}

				// Tasks with a zero or negative product add nothing and do not even look up a
				// factor.
				if (swkTask.sItem.fDdMqtyExecFreq * swkTask.sItem.lMdcnExecFreq > 0)
				{
					// The first matching key wins; with no key matched, nFactor is 0.
					nFactor = 0;
					if (swkTask.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_01))
						nFactor = CONST_LEN_COMCERN_DANWI_01;
					else if (swkTask.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_02))
						nFactor = CONST_LEN_COMCERN_DANWI_02;
					else if (swkTask.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_03))
						nFactor = CONST_LEN_COMCERN_DANWI_03;
					else if (swkTask.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_04))
						nFactor = 100000;
					else if (swkTask.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_05))
						nFactor = CONST_LEN_COMCERN_DANWI_05;
					else if (swkTask.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_06))
						nFactor = CONST_LEN_COMCERN_DANWI_06;
					else if (swkTask.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_07))
						nFactor = CONST_LEN_COMCERN_DANWI_07;
					else if (swkTask.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_08))
						nFactor = CONST_LEN_COMCERN_DANWI_08;
					else if (swkTask.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_09))
						nFactor = CONST_LEN_COMCERN_DANWI_09;

					// The day count is multiplied by the daily quantity and the factor, so a
					// factor of 0 leaves the sum unchanged.
					dSumDay += (swkTask.sItem.lMdcnExecFreq * swkTask.sItem.fDdMqtyExecFreq * nFactor);
				}

				++nI;
				// Past the end, a fresh S_TASK takes the place of the next element so the
				// top-of-loop check runs once more for the final group before the rule comparison
				// ends the walk.
				if (nI >= sPrmTaskArr.Length)
					swkTask = new S_TASK();
				else
					swkTask = sPrmTaskArr[nI];
			}
			
			return 0;
		}  

		#endregion

		#region #####   tr_expert_check_4219120001   #####
		/// <summary>
		/// Checks rule 4219120001 with three diagnosis lookups per group (suffixes 0001, 0002,
		/// 0003). If none returns 'Y', the task gets 01. When the 0002 lookup is 'Y', cumulative
		/// days above 28 give 02, else a daily quantity above 3 gives 03. Only when 0002 is not 'Y'
		/// and 0001 is does a count above 10 give 04.
		/// </summary>
		private int tr_expert_check_4219120001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;
			int nI;

			char cIpwon      = 'N';
			char cHwetu      = 'N';
			char cHwetu2	 = 'N';

			long nDayTot = 0;

			string strOneRow = "".PadRight(5);
			string strRulePrev = "".PadRight(10);

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
						
			nI = 0;
			swkTask = sPrmTaskArr[nI];
			
			do
			{
				// Grouping uses both the sequence number and the full rule number, so the day
				// total restarts when either changes.
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0 ||
					TrFuncs.StrNCmp(swkTask.cRuleNo, strRulePrev, 10) != 0)
				{
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strRulePrev, swkTask.cRuleNo, 10);

					nDayTot = 0;
					// 상병-주상병
					cIpwon   = tr_expert_sang_exists_check(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "I", "X");
					// 상병-부상병
					cHwetu   = tr_expert_sang_exists_check(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0002", "I", "X");
					// 제외상병
					cHwetu2  = tr_expert_sang_exists_check(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0003", "I", "X");
				}

				// 조회일수 합 
				nDayTot += swkTask.sItem.lMdcnExecFreq;

				// A 'Y' from the 0003 lookup alone stops 01 but matches neither later branch, so
				// such tasks get no outcome here.
				if(cIpwon != 'Y' && cHwetu != 'Y' && cHwetu2 != 'Y' )
					tr_expert_jrnae_jojung_insert (swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				else if(cHwetu == 'Y')
				{
					// For example, days of 20 then 10 give 30 on the second task and raise 02;
					// with only 20 days, a daily quantity of 4 raises 03 instead.
					if(nDayTot > 28)
						tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02", "B", "X");
					else if(swkTask.sItem.fDdMqtyExecFreq > 3)
						tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "03", "B", "X");
				}
				else if(cIpwon == 'Y' && nDayTot > 10)
					tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "04", "B", "X");

				++nI;
				if (nI >= sPrmTaskArr.Length) 
					break;
				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}
		#endregion

		#region #####   tr_expert_check_4219130001   #####
		/// <summary>
		/// Checks rule 4219130001 like the 4219120001 method but with two lookups and different
		/// limits. The sub diagnosis takes priority, giving 04 above 28 days, else 03 above a daily
		/// quantity of 2. The main diagnosis alone gives 02 above 7 days and otherwise a message
		/// under 01.
		/// </summary>
		private int tr_expert_check_4219130001(S_TASK[] sPrmTaskArr)
		{
			S_TASK swkTask;
			int nI;
			
			char cIpwon = 'N';
			char cHwetu = 'N';

			long nDayTot = 0;
			
			string strOneRow = "".PadRight(5);
			string strRulePrev = "".PadRight(10);

			nI = 0;
			swkTask = sPrmTaskArr[nI];

			if (cIsSort == 'Y') tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
						
			nI = 0;
			swkTask = sPrmTaskArr[nI];
			
			do
			{
				if (TrFuncs.StrNCmp(swkTask.sItem.cSpecSeqNo, strOneRow, 5) != 0 ||
					 TrFuncs.StrNCmp(swkTask.cRuleNo, strRulePrev, 10) != 0)
				{
					nDayTot = 0;
					TrFuncs.StrNCpy(ref strOneRow, swkTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strRulePrev, swkTask.cRuleNo, 10);

					// 상병-주상병
					cIpwon = tr_expert_sang_exists_check(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0001", "I", "X");
					// 상병-부상병
					cHwetu = tr_expert_sang_exists_check(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "0002", "I", "X");
				}

				// 조회일수 合 
				nDayTot += swkTask.sItem.lMdcnExecFreq;

				// Neither lookup returning 'Y' gives insert 01 for every task of the group.
				if(cIpwon != 'Y' && cHwetu != 'Y')
					tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				else if(cHwetu == 'Y')
				{
					if(nDayTot > 28)
						tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "04", "B", "X");
					else if(swkTask.sItem.fDdMqtyExecFreq > 2)
						tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) +"03", "B", "X");
				}
				else if(cIpwon == 'Y')
				{
					// For example, a group with the main diagnosis only and tasks of 3 and 5 days
					// gets a message on the first task (3) and 02 on the second (8).
					if(nDayTot > 7)
						tr_expert_jrnae_jojung_insert(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + "02", "B", "X");
					else
						tr_expert_jrnae_msg(swkTask, TrFuncs.MidX(swkTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
				}

				++nI;
				if (nI >= sPrmTaskArr.Length) 
					break;
				swkTask = sPrmTaskArr[nI];
			}

			while (TrFuncs.StrNCmp(swkTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		#endregion
	}
}
