/*
 * Runs one check per rule number over an array of tasks and records results through
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg. Every method calls tr_expert_process_sort
 * first when the shared cIsSort flag is 'Y', then walks the array from index 0, recomputing
 * per-group values whenever the spec sequence number changes. Most of them multiply
 * fDdMqtyExecFreq by a factor chosen from cMainCompnCd and compare the product with a fixed limit,
 * after a gate on a 'Y' result from tr_expert_sang_exists_check. The walk stops at the array end
 * or, in all but one method, at the first later task whose rule number differs from strRuleNum.
 * Each method returns 0.
 */
#region  namespace and Uings
using System;
using System.Windows.Forms;    

#endregion

namespace Torvero.BizCheckSpecial 
{
	public partial class clsBizCheckSpecial
	{

		#region RULE 3117200001

		/// <summary>
		/// Sorts on entry only if an earlier method left cIsSort at 'Y', sets the flag itself, and
		/// sorts again on exit; the methods for 3117210001 through 3117260001 follow the same
		/// pattern.
		/// </summary>
		private int tr_expert_check_3117200001(S_TASK[] sPrmTaskArr)
		{
			// Holds the last lookup result and carries over to every task of the same group until
			// a new group starts.
			char cSangExist	= 'N'; 
			S_TASK sTask; 
			Int32 nTaskIdx;					
			Int32 nDayPerUnitCnt 	= 0;
			String sCurSpecSeqNo	= "".PadRight(5);
			String sCurRuleNo		= "".PadRight(10);
			nTaskIdx	= 0;
			// Index 0 is read before any check, so the array must hold at least one task.
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);			
			
			if(cIsSort == 'Y')
			{
				// nTaskCnt is passed by ref, so this call may change that shared field.
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
		
			// Set before the walk, so any later method that tests this flag will sort on entry.
			cIsSort	= 'Y';
			nTaskIdx	= 0;
			// Reads index 0 again because the sort call may have reordered the array.
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);

			do
			{
				// A group is a run of tasks with the same spec sequence number and rule number;
				// the lookup below runs once per group rather than once per task, which relies on
				// a group's tasks being next to each other.
				if((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo,sCurRuleNo,10) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref sCurRuleNo, sTask.cRuleNo, 10);
					// The key is the part of the rule number that MidX returns for (1,6) followed
					// by "0001"; only a result of 'Y' counts, and any other value takes the insert
					// branch below.
					cSangExist	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
				}

				// Sets the per-unit strength of the drug. An unknown code gets 0.
				switch(sTask.sItem.cMainCompnCd)
				{
					case "136301ACH" :
						nDayPerUnitCnt	= 10;
						break;
					case "136302ACH" :
					case "136302ATB" :
						nDayPerUnitCnt	= 25;
						break;
					case "136303ACH" :
						nDayPerUnitCnt	= 50;
						break; 
					default :
						nDayPerUnitCnt	= 0;
						break;
				}

				// Without a 'Y' the task gets an insert with the PREC_01 suffix and no amount
				// check at all.
				if(cSangExist != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else 
				{
					// Example: a factor of 25 with fDdMqtyExecFreq 7 gives 175, over 150, so a
					// message is written; 6 gives exactly 150 and writes nothing. A code that fell
					// to the default factor 0 never passes this limit.
					if(((double)(sTask.sItem.fDdMqtyExecFreq * nDayPerUnitCnt) > 150.0d))
					{
						tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('N').ToString(), '1');
					}
				}
				
				nTaskIdx += 1;
				
				// The index is checked against the length before the next read, so the loop also
				// ends after the last element.
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				// The loop condition tests this newly read task, so the first task whose rule
				// number differs from strRuleNum is read but never checked.
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			// Sorts again before returning.
			tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			
			return 0;
		}
		#endregion

		#region RULE 3117210001

		/// <summary>
		/// Same walk and branches as 3117200001; only the factor table and the limit of 300 differ.
		/// </summary>
		private int tr_expert_check_3117210001(S_TASK[] sPrmTaskArr)
		{

			char cSangExist	= 'N'; 
			S_TASK sTask; 
			Int32 nTaskIdx;					
			Int32 nDayPerUnitCnt 	= 0;
			String sCurSpecSeqNo	= "".PadRight(5);
			String sCurRuleNo		= "".PadRight(10);
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			if(cIsSort == 'Y')
			{
				  tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
		
			cIsSort	= 'Y';

			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);

			do
			{
				if((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo,sCurRuleNo,10) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref sCurRuleNo, sTask.cRuleNo, 10);
					cSangExist	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
				}

				switch(sTask.sItem.cMainCompnCd)
				{
					case "107501ATB" :
						nDayPerUnitCnt	= 10;
						break;
					case "107502ATB" :
						nDayPerUnitCnt	= 25;
						break;
					case "107504ATB" :
						nDayPerUnitCnt	= 5;
						break; 
					default :
						nDayPerUnitCnt	= 0;
						break;
				}

				if(cSangExist != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else 
				{
					// Example: factor 25 with 13 gives 325, over 300, so a message is written; 12
					// gives exactly 300 and nothing.
					if(((double)(sTask.sItem.fDdMqtyExecFreq * nDayPerUnitCnt) > 300.0d))
					{
						tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('N').ToString(), '1');
					}
				}

				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			
			return 0;
		}
		#endregion

		#region RULE 3117220001

		/// <summary>
		/// Differs from 3117200001 by reading a clause class per group, which picks one of two
		/// limits, and by writing inserts instead of messages when a limit is passed.
		/// </summary>
		private int tr_expert_check_3117220001(S_TASK[] sPrmTaskArr)
		{

			char cSangExist	= 'N'; 
			char cClauseCls	= 'N';
			S_TASK sTask; 
			Int32 nTaskIdx;					
			Int32 nDayPerUnitCnt 	= 0;
			String sCurSpecSeqNo	= "".PadRight(5);
			String sCurRuleNo		= "".PadRight(10);
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
		
			cIsSort	= 'Y';
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);

			do
			{
				if((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo,sCurRuleNo,10) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref sCurRuleNo, sTask.cRuleNo, 10);
					cSangExist	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
					// Keyed only on the spec sequence number and kept for the whole group; only
					// the value '1' selects the higher limit.
					cClauseCls	= tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);
				}

				switch(sTask.sItem.cMainCompnCd)
				{
					case "242901ACH" :
					case "242901ATB" :
						nDayPerUnitCnt	= 25;
						break;
					case "242902ACH" :
					case "242902ATB" :
						nDayPerUnitCnt	= 50;
						break;
					case "242903ATR" :
						nDayPerUnitCnt	= 75;
						break;								
					default :
						nDayPerUnitCnt	= 0;
						break;
				}

				if(cSangExist != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else if(cClauseCls == '1')
				{
					// With class '1' the limit is 600 and the suffix "03". Example: factor 75 with
					// 9 gives 675, so this insert is written.
					if((double)(sTask.sItem.fDdMqtyExecFreq * nDayPerUnitCnt) > 600.0d)
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"03", ('B').ToString(), ('X').ToString()); 
					}
				}
				else 
				{
					// Example: factor 50 with 10 gives 500, which passes this 400 limit and gets
					// the "02" insert, while under class '1' the same item stays below 600 and
					// gets nothing.
					if(((double)(sTask.sItem.fDdMqtyExecFreq * nDayPerUnitCnt) > 400.0d))
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"02", ('B').ToString(), ('X').ToString()); 
					}
				}

				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			
			return 0;
		}
		#endregion

		#region RULE 3117230001

		/// <summary>
		/// Like 3117200001, but a product over the limit writes an insert with suffix "02" instead
		/// of a message.
		/// </summary>
		private int tr_expert_check_3117230001(S_TASK[] sPrmTaskArr)
		{

			char cSangExist	= 'N'; 
			S_TASK sTask; 
			Int32 nTaskIdx;					
			Int32 nDayPerUnitCnt 	= 0;
			String sCurSpecSeqNo	= "".PadRight(5);
			String sCurRuleNo		= "".PadRight(10);
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
		
			cIsSort	= 'Y';
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);

			do
			{
				if((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo,sCurRuleNo,10) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref sCurRuleNo, sTask.cRuleNo, 10);
					cSangExist	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
				}

				switch(sTask.sItem.cMainCompnCd)
				{
					case "108001ATB" :
						nDayPerUnitCnt	= 100;
						break;
					case "108002ATB" :
						nDayPerUnitCnt	= 50;
						break;
					default :
						nDayPerUnitCnt	= 0;
						break;
				}

				if(cSangExist != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else 
				{
					// Example: factor 100 with 7 gives 700, over 600, so the "02" insert is
					// written; factor 50 with 12 gives exactly 600 and nothing.
					if(((double)(sTask.sItem.fDdMqtyExecFreq * nDayPerUnitCnt) > 600.0d))
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"02", ('B').ToString(), ('X').ToString()); 
					}
				}

				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			
			return 0;
		}
		#endregion

		#region RULE 3117260001

		/// <summary>
		/// Same shape as 3117200001 with factors 25 and 50 and a limit of 100 for the message.
		/// </summary>
		private int tr_expert_check_3117260001(S_TASK[] sPrmTaskArr)
		{

			char cSangExist	= 'N'; 
			S_TASK sTask; 
			Int32 nTaskIdx;					
			Int32 nDayPerUnitCnt 	= 0;
			String sCurSpecSeqNo	= "".PadRight(5);
			String sCurRuleNo		= "".PadRight(10);
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
		
			cIsSort	= 'Y';
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			do
			{
				if((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo,sCurRuleNo,10) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref sCurRuleNo, sTask.cRuleNo, 10);
					cSangExist	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
				}

				switch(sTask.sItem.cMainCompnCd)
				{
					case "355801ACH" :
						nDayPerUnitCnt	= 25;
						break;
					case "355802ACH" :
						nDayPerUnitCnt	= 50;
						break;
					default :
						nDayPerUnitCnt	= 0;
						break;
				}

				if(cSangExist != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else 
				{
					// Example: factor 50 with 3 gives 150, so a message is written; factor 25 with
					// 4 gives exactly 100 and nothing.
					if(((double)(sTask.sItem.fDdMqtyExecFreq * nDayPerUnitCnt) > 100.0d))
					{
						tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('N').ToString(), '1');
					}
				}

				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			
			return 0;
		}
		#endregion

		#region RULE 3117330001

		/// <summary>
		/// Unlike the five methods above, this one does not set cIsSort and makes no sort call
		/// before returning, so the array keeps the order it had after the entry sort.
		/// </summary>
		private int tr_expert_check_3117330001(S_TASK[] sPrmTaskArr)
		{

			char cSangExist	= 'N'; 
			S_TASK sTask; 
			int nTaskIdx;
			// nDayCnt is the per-code factor and nDayCntkey the limit the product must exceed;
			// both are chosen together in the switch below.
			double nDayCnt 		= 0;
			double nDayCntkey 	= 0;
			String sCurSpecSeqNo	= "".PadRight(5);
			String sCurRuleNo		= "".PadRight(10);
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
			
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);

			do
			{
				if((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo,sCurRuleNo,10) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref sCurRuleNo, sTask.cRuleNo, 10);
					cSangExist	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
				}

				switch(sTask.sItem.cMainCompnCd)
				{
					case "183301ATB" :
						nDayCnt 	= 100; 
						nDayCntkey 	= 250; 
						break;
					case "183302ATB" :
						nDayCnt 	= 25 ; 
						nDayCntkey 	= 250; 
						break;
					case "183303ATB" :
						nDayCnt 	= 50 ; 
						nDayCntkey 	= 250; 
						break;
					default :
						nDayCnt 	= 0	 ; 
						// The default limit of 1 pairs with a factor of 0, so an unknown code
						// gives a product of 0 and never reaches the "02" insert.
						nDayCntkey 	= 1	 ; 
						break;
				}

				if(cSangExist != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else if((double)(sTask.sItem.fDdMqtyExecFreq * nDayCnt) > nDayCntkey)
				{
					// Example: factor 25 with 11 gives 275, over the 250 limit, so this insert is
					// written; 10 gives exactly 250 and nothing.
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"02", ('B').ToString(), ('X').ToString()); 
				}
				
				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			return 0;
		}
		#endregion

		#region RULE 3117340001

		/// <summary>
		/// Reads two keys per group, "0001" and "0002", and lets the first decide the limit when
		/// both are 'Y'; like 3117330001 it neither sets cIsSort nor sorts on exit.
		/// </summary>
		private int tr_expert_check_3117340001(S_TASK[] sPrmTaskArr)
		{


			char cSangExist1	= 'N'; 
			char cSangExist2	= 'N';
			S_TASK sTask; 
			Int32 nTaskIdx;					
			Int32 nDayPerUnitCnt 	= 0;
			String sCurSpecSeqNo	= "".PadRight(5);
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
			
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);

			do
			{
				// A group starts when the task's rule number differs from strRuleNum or its spec
				// sequence number changes; the first test can be true only for the first task,
				// since the loop stops at any later mismatch.
				if((TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) != 0) || (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					cSangExist1	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
					cSangExist2	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0002","I","X");
				}

				switch(sTask.sItem.cMainCompnCd)
				{
					case "233401ATB" :
						nDayPerUnitCnt	= 200;
						break;
					default :
						nDayPerUnitCnt	= 0;
						break;
				}
				
				// With neither key 'Y' the task gets the PREC_01 insert and no amount check.
				if(cSangExist1 != 'Y' && cSangExist2 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else if(cSangExist1 == 'Y')
				{
					// When "0001" is 'Y' its limit of 1200 applies even if "0002" is also 'Y'.
					// Example: factor 200 with 4 gives 800, under 1200, so nothing is written
					// here, though the same item would exceed 600 on the branch below.
					if((double)(sTask.sItem.fDdMqtyExecFreq * nDayPerUnitCnt) > 1200.0d)
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"02", ('B').ToString(), ('X').ToString()); 
					}
				}
				else 
				{
					// Reached only when "0002" alone is 'Y'. Example: factor 200 with 4 gives 800,
					// over 600, so the "03" insert is written.
					if((double)(sTask.sItem.fDdMqtyExecFreq * nDayPerUnitCnt) > 600.0d)
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"03", ('B').ToString(), ('X').ToString()); 
					}
				}

				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			return 0;
		}
		#endregion		
	
		#region RULE 3117350001

		/// <summary>
		/// The date and person number used for the age come from each group's claim. They are
		/// looked up when the group starts.
		/// </summary>
		private int tr_expert_check_3117350001(S_TASK[] sPrmTaskArr)

		{
			char cSangExist	= 'N'; 
			S_TASK sTask; 
			int nTaskIdx;			
			int nDayCnt 		= 0;
			int nVisitAge		= 0;
			// Both are cleared at each group start, so a group with no matching s_Mynae entry
			// passes empty values to tr_Expert_gc_get_age rather than the previous group's.
			String cDiagFrDt = string.Empty;
			String cPatJuminNo = string.Empty;
			String sCurSpecSeqNo	= "".PadRight(5);
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			do
			{
				if((TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) != 0) || (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					cSangExist	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
					cDiagFrDt = string.Empty;
					cPatJuminNo = string.Empty;
					// Scans the first nSujinCnt entries of s_Mynae; the first entry with the same
					// spec sequence number wins and the scan stops there.
					for (int i = 0; i < nSujinCnt; i ++) 
					{
						if ( TrFuncs.StrNCmp (sTask.sItem.cSpecSeqNo, s_Mynae[i].cSpecSeqNo,5) == 0)
						{
							TrFuncs.StrNCpy(ref cDiagFrDt, s_Mynae[i].cDiagFrDt, 8); 
							TrFuncs.StrNCpy(ref cPatJuminNo, s_Mynae[i].cPatJuminNo, 13);
							break;
						}
					}
					nVisitAge = tr_Expert_gc_get_age(cDiagFrDt, cPatJuminNo);
				}

				switch(sTask.sItem.cMainCompnCd)
				{
					case "420002ATB" :
						nDayCnt	= 400;
						break;
					case "420003ATB" :
						nDayCnt	= 100;
						break;
					case "420004ATB" :
						nDayCnt	= 200;
						break;
					default :
						nDayCnt	= 0;
						break;
				}
				
				// Branch order matters: the amount check comes before the age check, so an item
				// over 1200 gets the "03" insert whatever the age, and the age test applies only
				// to items at or under 1200.
				if(cSangExist != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else if((double)(sTask.sItem.fDdMqtyExecFreq * nDayCnt) > 1200.0d)
				{
					// Example: the factor 400 with 4 gives 1600, over 1200, so this insert is
					// written; the factor 100 with 12 gives exactly 1200 and goes on to the age
					// test.
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"03", ('B').ToString(), ('X').ToString()); 
				}
				else if(nVisitAge < 15) 
				{
					// With a 'Y' key, an unknown code's product of 0 always falls through to this
					// age test.
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"02", ('B').ToString(), ('X').ToString()); 
				}

				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			return 0;
		}
		#endregion

		#region RULE 3117440001

		/// <summary>
		/// Like 3117340001, but "0002" takes priority: when it is 'Y' its 200 limit applies even if
		/// "0001" is also 'Y'.
		/// </summary>
		private int tr_expert_check_3117440001(S_TASK[] sPrmTaskArr)
		{
			char cSangExist1	= 'N'; 
			char cSangExist2	= 'N';
			S_TASK sTask; 
			Int32 nTaskIdx;					
			// A double rather than an int because one code uses a factor of 12.5.
			Double nDayPerUnitCnt 	= 0;
			String sCurSpecSeqNo	= "".PadRight(5);
			
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
			
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);

			do
			{
				if((TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) != 0) || (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, sCurSpecSeqNo,5) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					cSangExist1	= tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001", ('I').ToString(), ('X').ToString());
					cSangExist2	= tr_expert_sang_exists_check(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"0002", ('I').ToString(), ('X').ToString());
				}

				switch(sTask.sItem.cMainCompnCd)
				{
					case "355801ACH" :
						nDayPerUnitCnt	= 25;
						break;
					case "355802ACH" :
						nDayPerUnitCnt	= 50;
						break;
					case "355803ACH" :
						nDayPerUnitCnt	= 12.5;
						break;
					default :
						nDayPerUnitCnt	= 0;
						break;
				}
				
				if(cSangExist1 != 'Y' && cSangExist2 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else if(cSangExist2 == 'Y')
				{
					// Example: 12.5 with 10 gives 125, under 200, so nothing is written here; with
					// only "0001" 'Y' the same item would exceed 100 and get the "02" insert.
					if((double)(sTask.sItem.fDdMqtyExecFreq * nDayPerUnitCnt) > 200.0d)
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"03", ('B').ToString(), ('X').ToString()); 
					}
				}
				else 
				{
					if((double)(sTask.sItem.fDdMqtyExecFreq * nDayPerUnitCnt) > 100.0d)
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"02", ('B').ToString(), ('X').ToString()); 
					}
				}

				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);
			
			return 0;
		}
		#endregion	
	
		#region RULE 3117460001

		/// <summary>
		/// Combines an amount limit with an age test and a running total of lMdcnExecFreq per
		/// group; the two message branches only run for items at or under the amount limit.
		/// </summary>
		private int tr_expert_check_3117460001(S_TASK[] sPrmTaskArr)
		{

			char cSangExist1	= 'N'; 
			char cSangExist2	= 'N';
			S_TASK sTask; 
			Int32 nTaskIdx;					
			Int32 nAge 		= 0;
			String sCurSpecSeqNo	= "".PadRight(5);
			// The total is reset when a new group starts, so it adds up the items of one claim.
			Int64 lTotCnt = 0;
			Int32 nPerDayUnitCnt = 0;
			
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}

			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			do
			{
				if((TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) != 0) || (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					cSangExist1	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
					cSangExist2	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0002","I","X");
					// The age comes from the task itself here, while 3117350001 looks up its
					// inputs in s_Mynae.
					nAge= tr_Expert_gc_get_age(sTask);
					lTotCnt = 0;
				}					

				switch(sTask.sItem.cMainCompnCd)
				{
					case "521101ATD" :
						nPerDayUnitCnt 	= 10;
						break;
					case "521102ATD" :
						nPerDayUnitCnt 	= 20;
						break;
					default :
						nPerDayUnitCnt 	= 0;
						break;
				}
				
				// Added before the branches, so items that take an insert still count toward the
				// total. Example: items of 30, 20 and 15 give totals 30, 50 and 65, so only the
				// third and any later item of the group can pass the over-60 test.
				lTotCnt += sTask.sItem.lMdcnExecFreq;
				
				if(cSangExist1 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else if((double)(sTask.sItem.fDdMqtyExecFreq * nPerDayUnitCnt) > 20.00d)
				{
					// Example: factor 20 with 1.5 gives 30, over 20, so this insert is written;
					// factor 10 with 2 gives exactly 20 and goes on to the age and total checks,
					// as does every unknown code with its factor of 0.
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"02", ('B').ToString(), ('X').ToString()); 
				}
				else 
				{
					// Both messages require "0002" not to be 'Y'; age is tested first, so for a
					// patient under 24 the total is not looked at.
					if(cSangExist1 == 'Y' && cSangExist2 != 'Y')
					{
						if(nAge < 24)
						{
							tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"02", ('N').ToString(), '1');
						}
						else if(lTotCnt > 60)
						{
							tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, ('N').ToString(),'1');
						}
					}
				}

				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			return 0;
		}
		#endregion

		#region RULE 3117520001

		/// <summary>
		/// Loops with while(true), so unlike the other methods it runs to the end of the array
		/// whatever each task's rule number is; a change in rule number opens a new group just as a
		/// new spec sequence number does.
		/// </summary>
		private int tr_expert_check_3117520001(S_TASK[] sPrmTaskArr)
		{

			S_TASK sTask; 
			int nTaskIdx;
			int nAge 		= 0;
			char cSangExist = 'N';
			String sCurSpecSeqNo	= "".PadRight(5);
			String sCurRuleNo		= "".PadRight(10);
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
			
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			while(true)
			{
				if((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo,sCurRuleNo,10) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref sCurRuleNo, sTask.cRuleNo, 10);
					cSangExist	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
					nAge = tr_Expert_gc_get_age(sTask);
				}
				// The quantity test comes first and ignores both the key and the age. Example: 5
				// exceeds 4.5 and gets the PREC_01 insert; 4.5 itself does not and goes on to the
				// key test.
				if(sTask.sItem.fDdMqtyExecFreq > 4.5)
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, ('B').ToString(), ('X').ToString());
				}
				else if(cSangExist != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"02", ('B').ToString(), ('X').ToString()); 
				}
				else if(nAge < 24)
				{
					// This message passes 'X' where the messages in the other methods pass 'N'.
					tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('X').ToString(), '1');
				}

				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}

			return 0;
		}
		#endregion

		#region RULE 3117570001

		/// <summary>
		/// Makes only an age and quantity test per item; no key lookup is done and the cIsSort flag
		/// is left as it is.
		/// </summary>
		private int tr_expert_check_3117570001(S_TASK[] sPrmTaskArr)
		{

			S_TASK sTask; 
			int nTaskIdx;
			Int32 nAge 		= 0;
			String sCurSpecSeqNo	= "".PadRight(5);
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
			
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			
			do
			{
				if((TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) != 0) || (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					nAge = tr_Expert_gc_get_age(sTask);
				}

				// Patients under 65 are not adjusted. Items that follow, including other claims,
				// are still checked.
				if(nAge >= 65 && sTask.sItem.fDdMqtyExecFreq > 3)
				{
					// Uses the literal "01" suffix rather than CONST_STR_PREC_01. Example: age 70
					// with 3.5 gets this insert; age 70 with exactly 3 does not.
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"01", ('B').ToString(), ('X').ToString()); 
				}
				
				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			return 0;
		}
		#endregion

		#region RULE 3117580001

		/// <summary>
		/// Tests items only by their 9-character cDivCd and makes no amount check.
		/// </summary>
		private int tr_expert_check_3117580001(S_TASK[] sPrmTaskArr)
		{
				char cSangExist	= 'N'; 
			S_TASK sTask; 
			int nTaskIdx;
			String sCurSpecSeqNo	= "".PadRight(5);
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			do
			{
				if((TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) != 0) || (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					cSangExist	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
				}
				// Only an item matching "649900360" reaches the insert; "649900350" and every
				// other code are passed over.
				if(TrFuncs.StrNCmp(sTask.sItem.cDivCd,"649900350",9) != 0)
				{
					if(TrFuncs.StrNCmp(sTask.sItem.cDivCd,"649900360",9) == 0)
					{
						// The insert is written only when key "0001" is not 'Y'.
						if(cSangExist != 'Y')
						{
							tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
						}
					}					
				}
				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			return 0;
		}
		#endregion

		#region RULE 3117590001

		/// <summary>
		/// Sorts on entry before reading index 0, then combines two keys, a per-group count and a
		/// running total of lMdcnExecFreq.
		/// </summary>
		private int tr_expert_check_3117590001(S_TASK[] sPrmTaskArr)
		{

			char cSangExist1	= 'N'; 
			char cSangExist2	= 'N';
			S_TASK sTask; 
			Int32 nTaskIdx;					
			String sCurRuleNo		= "".PadRight(10);
			String sCurSpecSeqNo	= "".PadRight(5);
			Int32 nExistCnt = 0;
			Int64 lTotalCnt = 0;

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}
			nTaskIdx	= 0;
			sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
			do
			{
				if((TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo,sCurSpecSeqNo,5) != 0) || (TrFuncs.StrNCmp(sTask.cRuleNo,sCurRuleNo,10) != 0))
				{
					TrFuncs.StrNCpy(ref sCurSpecSeqNo, sTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref sCurRuleNo, sTask.cRuleNo, 10);
					cSangExist1	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0001","I","X");
					cSangExist2	= tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6)+"0002","I","X");
					// Counted once per group from the group's first index with the fixed arguments
					// "03", "X" and "A", and kept while the rest of the group is walked.
					nExistCnt = tr_expert_existkwamok_kwamokcnt(sPrmTaskArr,nTaskIdx,"03","X","A");
					lTotalCnt = 0;
				}

				// Running total over the current group, reset when a new claim starts.
				lTotalCnt += sTask.sItem.lMdcnExecFreq;
				// With "0001" not 'Y' the task gets the PREC_01 insert regardless of the other
				// conditions.
				if(cSangExist1 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+CONST_STR_PREC_01, ('B').ToString(), ('X').ToString()); 
				}
				else if(nExistCnt == 0 && lTotalCnt > 60 && tr_expert_special_fetch(sTask, 'I', "JT001", "PSYC", true) != 'Y' && cSangExist2 != 'Y')
				{
					// Reached only when all four conditions hold; since && stops at the first
					// false part, tr_expert_special_fetch is called only for items where the count
					// is 0 and the total is over 60, possibly again for each later item of the
					// group, and key "0002" is tested last.
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6)+"02", ('B').ToString(), ('X').ToString()); 
				}
				
				nTaskIdx += 1;
				
				if(nTaskIdx >= sPrmTaskArr.Length)
				{
					break;
				}
				
				sTask	= (S_TASK)(sPrmTaskArr[nTaskIdx]);
				
			}while(TrFuncs.StrNCmp(sTask.cRuleNo,strRuleNum,10) == 0);

			return 0;
		}
		#endregion
	}
}
