/*
 * Runs a series of rule checks over an array of task records, one method per rule number, and
 * records their results as adjustments through tr_expert_jrnae_jojung_insert or as messages
 * through tr_expert_jrnae_msg. Each method first sorts the array in place through
 * tr_expert_process_sort when the shared flag cIsSort is 'Y', then walks the tasks from index 0.
 * Most methods repeat their lookups, such as tr_expert_sang_exists_check, only when the spec
 * sequence number (5 characters) or the rule number (10 characters) changes from the previous
 * task. Each result code is the MidX(1, 6) part of the rule number plus a two-digit suffix. Most
 * loops stop at the array's end or at the first later task whose rule number differs from the
 * shared strRuleNum. Every method returns 0.
 */
using System;
using System.Collections;
using System.Collections.Specialized;


namespace Torvero.BizCheckSpecial
{
	/// <summary>
	/// 정형 검수 - 경계 청구 Rule들.
	/// </summary>
	public partial class clsBizCheckSpecial
	{				
		#region ♣ 룰별 체크																																			

		/// <summary>																																	
		/// EYC0675 경관2 한방약제 항피로제 검증																										
		/// </summary>																																	
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>																							
		/// <returns>처리 결과</returns>																												
		private int tr_expert_check_3490000001(S_TASK[] sPrmTaskArr)
		{
			/*-----------------*/
			/* 변수 선언부     */
			/*-----------------*/
			char		cSangFlag			=	'N';
			// Holds the result of the MT002 special fetch, refreshed per group; it decides the
			// outcome only for rule 43220000 tasks.
			char		c503401CSIFlag		=	'N';
			S_TASK		sPrmTask	;
			int			i					;
			// Blank keys of width 5 and 10 make the first task differ from the saved values, so
			// the lookups run for it. A task whose spec number is also all blanks and whose rule
			// number is blank would skip them and keep the 'N' defaults.
			string		cSpecSeqSave		=	"".PadRight(5);
			string		cRuleNoSave			=	"".PadRight(10);
			// Filled per group from tr_Expert_ge_get_from_end_date and compared with StrNCmp over
			// 8 characters, so the order is by character, not by a parsed date.
			string		cSpecHangmogEndDate	=	string.Empty;


			/***********************/
			/* main process        */
			/***********************/
			i	= 0;
			// Index 0 is read without a length check, so the array must hold at least one task.
			// The value read here is replaced after the sort.
			sPrmTask	= sPrmTaskArr[i];	

			if (cIsSort == 'Y')
			{
				// nTaskCnt is passed by ref, so the sort can change the shared count as well as
				// the order of the array.
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt,  1 );
			}

			i	= 0;
			// The first task is read again because the sort may have moved a different task to
			// index 0.
			sPrmTask	= sPrmTaskArr[i];	

			while(true)
			{
				/* 청구명세서번호와 청구일련번호가 이전 task와 다를 경우에만 실행한다.*/
				if ( TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||
					TrFuncs.StrNCmp(sPrmTask.cRuleNo, cRuleNoSave, 10) != 0 )
				{
					// After these copies, later tasks with the same spec and rule numbers reuse
					// the flags below without repeating the lookups.
					TrFuncs.StrNCpy( ref cSpecSeqSave, sPrmTask.sItem.cSpecSeqNo, 5 );
					TrFuncs.StrNCpy( ref cRuleNoSave,  sPrmTask.cRuleNo, 10 );
					
					cSpecHangmogEndDate = tr_Expert_ge_get_from_end_date(sPrmTask.sItem);

					// The lookup uses the rule prefix plus "0001" with modes "I" and "X". Only 'Y'
					// counts as found, so any other return value sends the whole group to the
					// adjustment branch.
					cSangFlag		= tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0001", "I", "X" );
					// The second argument lists two codes separated by '|'. The returned char is
					// compared with 'Y' only for rule 43220000.
					c503401CSIFlag	= tr_expert_special_fetch(sPrmTask, "MT002", "V001|V003", false);
				}

				// Without a 'Y' flag, every task in the group gets adjustment code 01, whatever
				// the rule number.
				if ( cSangFlag != 'Y' )
				{
					tr_expert_jrnae_jojung_insert(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X" );
				}
				else 
				{
					// Compares only 8 characters, so any rule number that starts with 32290000
					// takes this branch. Its condition holds when the component code is not
					// 503401CSI or the end date sorts before the date literal.
					if ( TrFuncs.StrNCmp(sPrmTask.cRuleNo, "32290000", 8) == 0 &&
						( TrFuncs.StrNCmp(sPrmTask.sItem.cMainCompnCd, "503401CSI", 9) != 0 || TrFuncs.StrNCmp(cSpecHangmogEndDate, "20151101", 8) < 0 ) )
					{
						if ( sPrmTask.sItem.cSpecClauseCd.Trim() != "Y" )
						{
							// Even when the condition holds, a task whose clause code, trimmed, is
							// "Y" gets no message. Example: for a 32290000 rule with component
							// 503401CSI and a late end date, the condition fails and control moves
							// to the next test. That test's first part holds for any rule other
							// than 43220000, so the task gets the message whatever its clause
							// code.
							tr_expert_jrnae_msg(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
						}
					}
					else if ( TrFuncs.StrNCmp(sPrmTask.cRuleNo, "43220000", 8) != 0 ||
							( TrFuncs.StrNCmp(sPrmTask.cRuleNo, "43220000", 8) == 0 && c503401CSIFlag != 'Y') )
					{
						// Any rule other than 43220000 always reaches this line once the flag is
						// 'Y'. Rule 43220000 reaches it only when the MT002 flag is not 'Y'.
						tr_expert_jrnae_msg(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
					}
				}

				i++;
				if(i >= sPrmTaskArr.Length)break;
				sPrmTask	= sPrmTaskArr[i];	

				// The stop test checks the next task, so the first task is processed even if its
				// rule number differs from strRuleNum. The loop also stops at the first mismatch
				// even if later tasks match again.
				if(TrFuncs.StrNCmp( sPrmTask.cRuleNo, strRuleNum, 10 ) != 0)break;
			}

			return 0;
		}  // func :EYC0675

		/// <summary>																																	
		/// EYC0784 한방류 탕약,완제약 당일투여량																										
		/// </summary>																																	
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>																							
		/// <returns>처리 결과</returns>																												
		private int tr_expert_check_3613000001(S_TASK[] sPrmTaskArr)
		{
			/*-----------------*/
			/* 변수 선언부     */
			/*-----------------*/
			char	cSangFlag			=	'N';
			S_TASK	sPrmTask	;
			int		i					;
			long	lChoActTimes		=	0L;
			string	cSpecSeqSave		=	"".PadRight(5);
			string	cRuleNoSave			=	"".PadRight(10);


			/***********************/
			/* main process        */
			/***********************/
			i	= 0;
			sPrmTask	= sPrmTaskArr[i];	

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			i	= 0;
			sPrmTask	= sPrmTaskArr[i];	


			while(true)
			{
				/* 청구명세서번호와 청구일련번호가 이전 task와 다를 경우에만 실행한다.*/
				if ( TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||
					TrFuncs.StrNCmp(sPrmTask.cRuleNo, cRuleNoSave, 10) != 0 )
				{
					TrFuncs.StrNCpy( ref cSpecSeqSave, sPrmTask.sItem.cSpecSeqNo, 5 );
					TrFuncs.StrNCpy( ref cRuleNoSave,  sPrmTask.cRuleNo, 10 );

					// Only the "0001" rule variant is checked for this rule.
					cSangFlag = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0001", "I", "X" );
				}


				lChoActTimes	+= sPrmTask.sItem.lMdcnExecFreq;
								
				// A group without a 'Y' flag records adjustment 01 for every task.
				if(cSangFlag != 'Y')
				{	/* 정조고시가 아닌 경우 */
					tr_expert_jrnae_jojung_insert( sPrmTask, 
						TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else
				{	/* 정조고시인 경우 */
					// The limit is strict: 60 passes, and 60.5 gets adjustment 02.
					if (sPrmTask.sItem.fDdMqtyExecFreq > 60)
					{
						tr_expert_jrnae_jojung_insert( sPrmTask, 
							TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "02", "B", "X");
					}
				}
	
				i++;
				if(i >= sPrmTaskArr.Length)break;

				sPrmTask	= sPrmTaskArr[i];	

				// The loop ends at the array's end or at the first following task whose rule
				// number differs from strRuleNum.
				if(TrFuncs.StrNCmp( sPrmTask.cRuleNo, strRuleNum, 10 ) != 0)break;
			}

			return 0;
		}

		/// <summary>																																	
		/// EYC0785 한방류 감미건위제 당일투여량																										
		/// </summary>																																	
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>																							
		/// <returns>처리 결과</returns>																												
		private int tr_expert_check_3613030001(S_TASK[] sPrmTaskArr)
		{
			/*-----------------*/
			/* 변수 선언부     */
			/*-----------------*/
			char	cSangFlag1			=	'N';
			char	cSangFlag2			=	'N';
			char	cSangFlag3			=	'N';
			S_TASK	sPrmTask	;
			int		i					;
			long	lKWComCount			=	0L;
			string	cSpecSeqSave		=	"".PadRight(5);
			string	cRuleNoSave			=	"".PadRight(10);


			/***********************/
			/* main process        */
			/***********************/
			i	= 0;
			sPrmTask	= sPrmTaskArr[i];	

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			i	= 0;
			sPrmTask	= sPrmTaskArr[i];	


			while(true)
			{
				/* 청구명세서번호와 청구일련번호가 이전 task와 다를 경우에만 실행한다.*/
				if ( TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||
					TrFuncs.StrNCmp(sPrmTask.cRuleNo, cRuleNoSave, 10) != 0 )
				{
					TrFuncs.StrNCpy( ref cSpecSeqSave, sPrmTask.sItem.cSpecSeqNo, 5 );
					TrFuncs.StrNCpy( ref cRuleNoSave,  sPrmTask.cRuleNo, 10 );

					// The three lookups use suffixes 0001, 0002 and 0003, each run once per spec
					// and rule group.
					cSangFlag1 = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0001", "I", "X" );
					cSangFlag2 = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0002", "I", "X" );
					cSangFlag3 = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0003", "I", "X" );
				}

				
				lKWComCount += sPrmTask.sItem.lMdcnExecFreq;

				// Adjustment 01 is recorded only when none of the three flags is 'Y'.
				if(cSangFlag1 != 'Y' && cSangFlag2 != 'Y' && cSangFlag3 != 'Y')
				{/* 정조고시가 아닌 경우 */
					tr_expert_jrnae_jojung_insert( sPrmTask, 
						TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

				}
				else if (cSangFlag1	!= 'Y' && cSangFlag2 == 'Y' && cSangFlag3 != 'Y')
				{
					/* 육계탕 */
					tr_expert_jrnae_msg(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');
				}
				else if (cSangFlag1 != 'Y' && cSangFlag2 != 'Y' && cSangFlag3 == 'Y')
				{
					/* 타가정탕 */
					tr_expert_jrnae_msg(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "02", "N", '1');
				}



				i++;
				if(i >= sPrmTaskArr.Length)break;
				sPrmTask	= sPrmTaskArr[i];	

				if(TrFuncs.StrNCmp( sPrmTask.cRuleNo, strRuleNum, 10 )!=0)break;
			}
			/*--------------------*/
			/*     return         */
			/*--------------------*/
			return 0;
		}

		/// <summary>																																	
		/// EYC0790 한방류 비만약 당일투여량																											
		/// </summary>																																	
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>																							
		/// <returns>처리 결과</returns>																												
		private int tr_expert_check_3614000001(S_TASK[] sPrmTaskArr)
		{

			/*-----------------*/
			/* 변수 선언부     */
			/*-----------------*/
			char	cSangFlag1			=	'N';
			char	cSangFlag2			=	'N';
			S_TASK	sPrmTask	;
			int		i					;
			int		nChoActTimes			=	0;
			string	cSpecSeqSave		=	"".PadRight(5);
			string	cRuleNoSave			=	"".PadRight(10);			


			/***********************/
			/* main process        */
			/***********************/
			i	= 0;
			sPrmTask	= sPrmTaskArr[i];	

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			i	= 0;
			sPrmTask	= sPrmTaskArr[i];	



			while(true)
			{
				/* 청구명세서번호와 청구일련번호가 이전 task와 다를 경우에만 실행한다.*/
				if ( TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||
					TrFuncs.StrNCmp(sPrmTask.cRuleNo, cRuleNoSave, 10) != 0 )
				{
					TrFuncs.StrNCpy( ref cSpecSeqSave, sPrmTask.sItem.cSpecSeqNo, 5 );
					TrFuncs.StrNCpy( ref cRuleNoSave,  sPrmTask.cRuleNo, 10 );

					// The lookups use suffixes 0001 and 0002, refreshed per spec and rule group.
					cSangFlag1 = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0001", "I", "X" );
					cSangFlag2 = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0002", "I", "X" );

				}

				// When neither flag is 'Y', adjustment 01 is recorded and the clause code is not
				// examined.
				if(cSangFlag1 != 'Y' && cSangFlag2 != 'Y')
				{/* 정조고시가 아닌 경우 */
					tr_expert_jrnae_jojung_insert( sPrmTask, 
						TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else if (sPrmTask.sItem.cSpecClauseCd == "U")
				{
					// The component code must match exactly, with no trimming or prefix compare.
					switch(sPrmTask.sItem.cMainCompnCd)
					{
						case "225301ATB":								
							// The strength comes from class constants for two codes and from the
							// literal 10 for the third. An unlisted code gets 0, which never
							// exceeds the limit.
							nChoActTimes = CONST_LEN_ARRAY;
							break;
						case "225302ATB":
						case "225302AGN":								
							nChoActTimes = CONST_LEN_HWAKIN;
							break;
						case "225304ASS":
							nChoActTimes = 10;
							break;
						default:
							nChoActTimes = 0;
							break;
					}

					// Example: 225304ASS has strength 10. A daily amount of 31 gives 310, which is
					// over 300 and gets adjustment 02, while 30 gives exactly 300 and passes.
					if (sPrmTask.sItem.fDdMqtyExecFreq * nChoActTimes > 300)
					{
						tr_expert_jrnae_jojung_insert( sPrmTask, 
							TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "02", "B", "X");
					}
				}
				else if (cSangFlag1 != 'Y' && cSangFlag2 == 'Y')
				{
					// This branch is reached only for clause codes other than "U" with at least
					// one flag set. It raises message 01 in mode "X" only when flag 2 is set and
					// flag 1 is not. Flag 1 set gives no output.
					tr_expert_jrnae_msg(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
				}


				i++;
				if(i >= sPrmTaskArr.Length)break;
				sPrmTask	= sPrmTaskArr[i];	

				if(TrFuncs.StrNCmp( sPrmTask.cRuleNo, strRuleNum, 10 ) != 0)break;
			}

			return 0;
		}

		/// <summary>																																	
		/// EYC0791 한방류 비만약 당일투여량																											
		/// </summary>																																	
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>																							
		/// <returns>처리 결과</returns>																												
		private int tr_expert_check_3614010001(S_TASK[] sPrmTaskArr)
		{
			/*-----------------*/
			/* 변수 선언부     */
			/*-----------------*/
			char cSangFlag1 = 'N';
			char cSangFlag2 = 'N';
			int nChoActTimes = 0;
			// The current task. The loop reads it after the sort rather than before.
			S_TASK angFetchItem;
			int			i = 0					;
			string	cSpecSeqSave		=	"".PadRight(5);
			string	cRuleNoSave			=	"".PadRight(10);

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			i = 0;
			angFetchItem = sPrmTaskArr[i];
			while(true)
			{
				/* 청구명세서번호와 청구일련번호가 이전 task와 다를 경우에만 실행한다.*/
				if ( TrFuncs.StrNCmp(angFetchItem.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||
					TrFuncs.StrNCmp(angFetchItem.cRuleNo, cRuleNoSave, 10) != 0 )
				{
					
					TrFuncs.StrNCpy( ref cSpecSeqSave, angFetchItem.sItem.cSpecSeqNo, 5 );
					TrFuncs.StrNCpy( ref cRuleNoSave,  angFetchItem.cRuleNo, 10 );

					// The lookups use suffixes 0001 and 0002, refreshed only when the spec or rule
					// number changes.
					cSangFlag1 = tr_expert_sang_exists_check(angFetchItem, TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "0001", "I", "X" );
					cSangFlag2 = tr_expert_sang_exists_check(angFetchItem, TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "0002", "I", "X" );

				}

				// nChoActTimes is set per item, and an unlisted code gets 0.
				switch(angFetchItem.sItem.cMainCompnCd)
				{
					case "153602ATB":
						nChoActTimes = 500;
						break;
					case "153501ACH":
					case "154001ACH":
						nChoActTimes = 250;
						break;
					case "153502ASY":
						nChoActTimes = 25;
						break;
					default:
						nChoActTimes = 0;
						break;
				}

				
				// The dose test runs before any flag test, so a product over 4000 gives adjustment
				// 01 whatever the flags are. Example: 153602ATB at 500 times 9 gives 4500 and is
				// flagged, while 8 gives 4000 and goes on to the flag tests.
				if (angFetchItem.sItem.fDdMqtyExecFreq * nChoActTimes > 4000)
				{
					tr_expert_jrnae_jojung_insert( angFetchItem, 
						TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else if (cSangFlag1 != 'Y' && cSangFlag2 != 'Y')
					{	/* 정조고시가 아닌 경우  */
						// With no flags set, this rule records suffix 02 rather than 01, because
						// 01 is already used by the dose test above.
						tr_expert_jrnae_jojung_insert( angFetchItem, 
							TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "02", "B", "X");
					}
					else if (angFetchItem.sItem.cSpecClauseCd == "U")
					{
						// Under clause "U" the limit drops to 600. Example: 153501ACH at 250 times
						// 3 gives 750, which is flagged 03; times 2 gives 500, which passes.
						if (angFetchItem.sItem.fDdMqtyExecFreq * nChoActTimes > 600)
						{
							tr_expert_jrnae_jojung_insert( angFetchItem, 
								TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "03", "B", "X");
						
						}
					}
					else if (cSangFlag1 != 'Y' && cSangFlag2 == 'Y')
					{
						// Reached only for clause codes other than "U" with a flag set. Message 01
						// is raised when flag 2 is set and flag 1 is not.
						tr_expert_jrnae_msg(angFetchItem, TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
					}
				
				
				i++;
				if(i >= sPrmTaskArr.Length)break;
				angFetchItem	= sPrmTaskArr[i];	

				if(TrFuncs.StrNCmp( angFetchItem.cRuleNo, strRuleNum, 10 ) != 0)break;
			}

			return 0;
		}

		/// <summary>																																	
		/// EYC1211 한방류 심뇌약 당일투여량																											
		/// </summary>																																	
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>																							
		/// <returns>처리 결과</returns>																												
		private int tr_expert_check_3615000001(S_TASK[] sPrmTaskArr)
		{
			/*-----------------*/
			/* 변수 선언부     */
			/*-----------------*/
			char	cSangFlag1			=	'N';
			char	cSangFlag2			=	'N';
			char	cSangFlag3			=	'N';
			S_TASK	sPrmTask	;
			int		i					;
			string	cSpecSeqSave		=	"".PadRight(5);
			string	cRuleNoSave			=	"".PadRight(10);

			/***********************/
			/* main process        */
			/***********************/
			i	= 0;
			sPrmTask	= sPrmTaskArr[i];	

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			i	= 0;
			sPrmTask	= sPrmTaskArr[i];	


			while(true)
			{
				/* 청구명세서번호와 청구일련번호가 이전 task와 다를 경우에만 실행한다.*/
				if ( TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||
					TrFuncs.StrNCmp(sPrmTask.cRuleNo, cRuleNoSave, 10) != 0 )
				{
					TrFuncs.StrNCpy( ref cSpecSeqSave, sPrmTask.sItem.cSpecSeqNo, 5 );
					TrFuncs.StrNCpy( ref cRuleNoSave,  sPrmTask.cRuleNo, 10 );

					// The three flags use suffixes 0001 to 0003 and are refreshed only on a spec
					// or rule change.
					cSangFlag1 = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0001", "I", "X" );
					cSangFlag2 = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0002", "I", "X" );
					cSangFlag3 = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0003", "I", "X" );

					// A fourth lookup in mode "B" runs once per group. Its return value is
					// discarded.
					tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0001", "B", "X" );
				}
				
				// Flag 2 is tested before flag 3, so with both set only the limit of 3 applies.
				// Example: a daily amount of 2.5 with both flags set records nothing, although it
				// is over 2.
				if (cSangFlag2 == 'Y')
				{	
					if (sPrmTask.sItem.fDdMqtyExecFreq > 3)
					{
						tr_expert_jrnae_jojung_insert( sPrmTask, 
							TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "02", "B", "X");
					}
				}
				else if (cSangFlag3 == 'Y')
				{	
					if (sPrmTask.sItem.fDdMqtyExecFreq > 2)
					{
						tr_expert_jrnae_jojung_insert( sPrmTask, 
							TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "03", "B", "X");
					}
				}
				else if(cSangFlag1 != 'Y' && cSangFlag2 != 'Y' && cSangFlag3 != 'Y')
				{/* 모두 정조고시가 아닌 경우 */
					// This test is reached only when flags 2 and 3 are not 'Y'. When flag 1 alone
					// is 'Y', nothing is recorded.
					tr_expert_jrnae_jojung_insert( sPrmTask, 
						TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}																						
				i++;																						
				if(i >= sPrmTaskArr.Length)break;														
																										
				sPrmTask	= sPrmTaskArr[i];															
																										
				if(TrFuncs.StrNCmp( sPrmTask.cRuleNo, strRuleNum, 10 )!=0)break;						
			}																							
																										
			/*--------------------*/																	
			/*     return         */																	
			/*--------------------*/																	
			return 0;																	
		}
		
		/// <summary>																											
		/// EYC1814 혈액대용제 캡슐제 당일투여량																					
		/// </summary>																											
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>																	
		/// <returns>처리 결과</returns>																						
		private int tr_expert_check_3618000001(S_TASK[] sPrmTaskArr)															
		{																														
																														
			/*-----------------*/																							
			/* 변수 선언부     */																							
			/*-----------------*/																							
			char	cSangFlag			=	'N';																								
			S_TASK	sPrmTask	;																						
			int		i										;																
			long	lChoActTimes		=	0L;													
			string	cSpecSeqSave		=	"".PadRight(5);										
			string	cRuleNoSave			=	"".PadRight(10);									
																										
																										
			/***********************/																				
			/* main process        */																				
			/***********************/																				
			i	= 0;																								
			sPrmTask	= sPrmTaskArr[i];																				
			if (cIsSort == 'Y')																							
			{																											
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );												
			}																											
																														
			i	= 0;																								
			sPrmTask	= sPrmTaskArr[i];																				
																														
																														
			while(true)																									
			{																											
				/* 청구명세서번호와 청구일련번호가 이전 task와 다를 경우에만 실행한다.*/														
				if ( TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||						
					TrFuncs.StrNCmp(sPrmTask.cRuleNo, cRuleNoSave, 10) != 0 )									
				{																										
					TrFuncs.StrNCpy( ref cSpecSeqSave, sPrmTask.sItem.cSpecSeqNo, 5 );									
					TrFuncs.StrNCpy( ref cRuleNoSave,  sPrmTask.cRuleNo, 10 );											

					// The flag is refreshed per spec and rule group, while the running total below
					// depends only on the spec number.
					cSangFlag		= tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0001", "I", "X" );																										
																													
				}																										
																													
				// This is a running total per spec, reset when the spec number changes. Once the
				// sum of execution frequencies passes 14, every later qualifying item is flagged.
				// Example: items of 10 and 5 give 15, so the second item gets code 02.
				if (i > 0 && TrFuncs.StrNCmp(sPrmTaskArr[i - 1].sItem.cSpecSeqNo, sPrmTask.sItem.cSpecSeqNo, 5) != 0)
				{
					lChoActTimes = 0L;
				}
				lChoActTimes	+= sPrmTask.sItem.lMdcnExecFreq;																												
																										
				// Non-'Y' groups get adjustment 01 on every task, and the running total still
				// grows for them.
				if(cSangFlag != 'Y')																					
				{/* 정조고시가 아닌 경우 */																				
					tr_expert_jrnae_jojung_insert( sPrmTask,															
						TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");		
				}																										
				else																									
				{	/* 14회 초과인 경우 */																
					if (lChoActTimes > 14)																				
					{																									
						tr_expert_jrnae_jojung_insert( sPrmTask,														
							TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "02", "B", "X");	
					}																									
				}																										
																													
				i++;																									
				if(i >= sPrmTaskArr.Length)break;																		
																														
				sPrmTask	= sPrmTaskArr[i];																			
																															
				if(TrFuncs.StrNCmp( sPrmTask.cRuleNo, strRuleNum, 10 ) != 0)break;										
			}																											
																															
			return 0;																					
		}
		
		/// <summary>																											
		/// EYC1815 혈액대용제1,4번,칼슘 당일투여량																				
		/// </summary>																											
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>																	
		/// <returns>처리 결과</returns>																						
		private int tr_expert_check_3618010001(S_TASK[] sPrmTaskArr)															
		{																														
			/*-----------------*/																							
			/* 변수 선언부     */																							
			/*-----------------*/																							
			char cSangFlag1 = 'N';
			char cSangFlag2 = 'N';
			char cSangFlag3 = 'N';
			char cSangFlag4 = 'N';
			S_TASK angFetchItem;
			int i = 0;
			// Only the spec number is saved here, so the lookups refresh on a spec change but not
			// on a rule change.
			string cSpecSeqSave = "".PadRight(5);

			string sRule01 = string.Empty;
			string sRule02 = string.Empty;
			string sRule03 = string.Empty;
			string sRule04 = string.Empty;
			string sRule05 = string.Empty;

			// Set per spec from tr_expert_sunhaeng_exists. A value above 0 chooses the 1500 dose
			// limit, and 0 chooses the 1000 limit.
			double nSunhaengCnt = 0;	//선행 존재 여부
			double nChoActTimes = 0;	//청구당일투여량
			double nIltuSum = 0;		//일투 합계

			string cHangmogStart = string.Empty;
			string cHangmogEnd = string.Empty;

			i = 0;
			angFetchItem = sPrmTaskArr[i];

			// The result codes are built once from the task at index 0 before sorting, and are
			// reused for every task in the call.
			sRule01 = TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			sRule02 = TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "02";
			sRule03 = TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "03";
			sRule04 = TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "04";
			sRule05 = TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "05";

			string sRuleNo0001 = TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "0001";
			string sRuleNo0002 = TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "0002";
			string sRuleNo0003 = TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "0003";
			string sRuleNo0004 = TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "0004";

			// Both lists are created once per call and never cleared here, so whatever
			// tr_expert_iltu_sum stores in them carries over from task to task across specs.
			System.Collections.ArrayList alIDList_1 = new System.Collections.ArrayList();	//ID별 시행령에의한급여인정횟수 배열값 - TaskNo
			System.Collections.ArrayList alIDList_2 = new System.Collections.ArrayList();	//ID별 시행령에의한급여인정횟수 배열값 - TaskQty

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			i = 0;
			angFetchItem = sPrmTaskArr[i];

			while(true)
			{
				/* 청구명세서번호가 이전 task와 다를 경우에만 실행한다.*/
				if ( TrFuncs.StrNCmp(angFetchItem.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 )
				{
					TrFuncs.StrNCpy( ref cSpecSeqSave, angFetchItem.sItem.cSpecSeqNo, 5 );

					// The four flags use suffixes 0001 to 0004 for the current spec.
					cSangFlag1 = tr_expert_sang_exists_check(angFetchItem, sRuleNo0001, "I", "X" );
					cSangFlag2 = tr_expert_sang_exists_check(angFetchItem, sRuleNo0002, "I", "X" );
					cSangFlag3 = tr_expert_sang_exists_check(angFetchItem, sRuleNo0003, "I", "X" );
					cSangFlag4 = tr_expert_sang_exists_check(angFetchItem, sRuleNo0004, "I", "X" );
					
					// A mode "B" lookup whose return value is discarded, run once per spec.
					tr_expert_sang_exists_check(angFetchItem, sRuleNo0001, "B", "X" );

					// This overload fills both the start and end dates by ref. Only the start date
					// is compared below.
					tr_Expert_ge_get_from_end_date (angFetchItem.sItem, ref cHangmogStart, ref cHangmogEnd);
					// The preceding-item lookup uses the 0002 variant with modes "X" and "Y".
					nSunhaengCnt = tr_expert_sunhaeng_exists (angFetchItem, sRuleNo0002, "X", "Y");
				}

				/*-------------------------*/
				/* ID별 일투 합계 */
				/*-------------------------*/
				nIltuSum = tr_expert_iltu_sum(angFetchItem, ref alIDList_1, ref alIDList_2, '2');

				// nIltuSum is computed for every task before this point. This message and
				// adjustment chain is separate from the dose tests that follow, so one task can
				// get both a message here and an adjustment below. The first test that holds wins:
				// no flags gives adjustment 01; only flag 4 with a trimmed clause code other than
				// "U" gives message 04; flag 2 with a start date before the literal gives message
				// 01; flag 3 with a preceding item gives message 03.
				if(cSangFlag1 != 'Y' && cSangFlag2 != 'Y' && cSangFlag3 != 'Y' && cSangFlag4 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(angFetchItem, sRule01, "B", "X");
				}
				else if(cSangFlag1 != 'Y' && cSangFlag2 != 'Y' && cSangFlag3 != 'Y' && cSangFlag4 == 'Y' && angFetchItem.sItem.cSpecClauseCd.Trim() != "U")
				{
					tr_expert_jrnae_msg(angFetchItem, sRule04, "X", '1');
				}
				else if(cSangFlag2 == 'Y' && TrFuncs.StrNCmp(cHangmogStart, "20110901", 8) < 0)
				{
					tr_expert_jrnae_msg(angFetchItem, sRule01, "X", '1');
				}
				else if(cSangFlag3 == 'Y' && nSunhaengCnt > 0)
				{
					tr_expert_jrnae_msg(angFetchItem, sRule03, "X", '1');
				}

				// The clause code is compared exactly here, without trimming.
				if (angFetchItem.sItem.cSpecClauseCd != "U")
				{	
					// Components 134903ASY and 134905ASY skip the strength test and are checked
					// only against the daily total limit of 10, with code 05.
					if (TrFuncs.StrNCmp(angFetchItem.sItem.cMainCompnCd, "134903ASY", 9) != 0 && 															
						TrFuncs.StrNCmp(angFetchItem.sItem.cMainCompnCd, "134905ASY", 9) != 0 )															
					{
						nChoActTimes = 0;
						if (TrFuncs.StrNCmp(angFetchItem.sItem.cMainCompnCd, "134901ATB", 9) == 0)
						{
							nChoActTimes = 250;
						}
						else if (TrFuncs.StrNCmp(angFetchItem.sItem.cMainCompnCd, "134904ATB", 9) == 0 || 
							TrFuncs.StrNCmp(angFetchItem.sItem.cMainCompnCd, "134904ATR", 9) == 0 )
						{
							nChoActTimes = 500;
						}

						// nChoActTimes is reset for each item. A component code that is neither 134901ATB
						// nor 134904ATB/ATR, for example, has a strength of 0 and is not flagged
						// on dose here. Example: 250 strength times
						// 3 daily gives 750, which stays under both the 1000 and 1500 limits.
						nChoActTimes *= angFetchItem.sItem.fDdMqtyExecFreq;

						// The daily total test comes first, so a total over 14 gives code 04 even
						// when the dose is also over its limit. Example: 500 times 2.5 gives 1250.
						// With a preceding item this is under 1500 and passes; without one it is
						// over 1000 and gets code 03.
						if (nIltuSum > 14)
						{
							tr_expert_jrnae_jojung_insert(angFetchItem, sRule04, "B", "X");
						}
						else if (nChoActTimes > 1500 && nSunhaengCnt > 0)
						{
							tr_expert_jrnae_jojung_insert(angFetchItem, sRule02, "B", "X");
						}
						else if (nChoActTimes > 1000 && nSunhaengCnt == 0)
						{
							tr_expert_jrnae_jojung_insert(angFetchItem, sRule03, "B", "X");
						}
					}
					else if (nIltuSum > 10)
					{
						tr_expert_jrnae_jojung_insert(angFetchItem, sRule05, "B", "X");
					}
				}
				else if (cSangFlag3 != 'Y' && cSangFlag4 == 'Y')
				{
					nChoActTimes = 0;
					// Equality here needs the whole component code to match, while the StrNCmp
					// tests above compare only the first 9 characters.
					if (angFetchItem.sItem.cMainCompnCd == "134901ATB" || angFetchItem.sItem.cMainCompnCd == "134905ASY")
					{
						nChoActTimes = 250;
					}
					else if (angFetchItem.sItem.cMainCompnCd == "134904ATB" || angFetchItem.sItem.cMainCompnCd == "134904ATR")
					{
						nChoActTimes = 500;
					}
					else if (angFetchItem.sItem.cMainCompnCd == "134903ASY")
					{
						nChoActTimes = 150;
					}

					// Example: 134903ASY at 150 times 2 gives exactly 300 and passes, while times
					// 3 gives 450 and gets code 06.
					if (angFetchItem.sItem.fDdMqtyExecFreq * nChoActTimes > 300)
					{
						tr_expert_jrnae_jojung_insert(angFetchItem, TrFuncs.MidX(angFetchItem.cRuleNo, 1, 6) + "06", "B", "X");
					}
				}

				i++;
				if(i >= sPrmTaskArr.Length)break;
				angFetchItem	= sPrmTaskArr[i];	

				if(TrFuncs.StrNCmp( angFetchItem.cRuleNo, strRuleNum, 10 ) != 0)break;			
			}																									
																												
			return 0;																			
		}
		
		/// <summary>																											
		/// EYC1816 혈액대용제3번 당일투여량																						
		/// </summary>																											
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>																	
		/// <returns>처리 결과</returns>																						
		private int tr_expert_check_3618060001(S_TASK[] sPrmTaskArr)
		{																														
			/*-----------------*/																							
			/* 변수 선언부     */																							
			/*-----------------*/																							
			S_TASK sPrmTask;
			// Temporary for the swaps during sorting and for the task that gets the message.
			S_TASK sPrmTask1;
			int i;
			string cSpecSeqSave = "".PadRight(5);
			// Width 13 matches the 13-character prescription grant number compare used to form
			// groups.
			string cGrantSave = "".PadRight(13);
			bool bClauseSkip = false;
			// For the current group, alList holds the index of the first task seen for each
			// distinct cDivCd, and alType holds those cDivCd values as keys. StringDictionary
			// compares keys without regard to case.
			System.Collections.ArrayList alList = new ArrayList();								// 약품갯수용 인텍스 관리 어레이
			System.Collections.Specialized.StringDictionary alType = new StringDictionary();	// 약품갯수용 목록 어레이
			
			/*********************/																				
			/* main process		 */																				
			/********************/  																				
			i = 0;
			sPrmTask = sPrmTaskArr[i];

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			i = 0;
			sPrmTask = sPrmTaskArr[i];

			// A second in-place exchange sort orders the whole array by the first 13 characters of
			// the grant number. The earlier order by spec number is kept only where it agrees with
			// this order. The sort is not stable, so tasks with equal grant numbers may change
			// their relative order.
			for (int nCnt = 0; nCnt < sPrmTaskArr.Length - 1; nCnt++)
			{
				for (int j = nCnt + 1; j < sPrmTaskArr.Length; j++)
				{
					if (TrFuncs.StrNCmp(sPrmTaskArr[nCnt].sItem.cMprscGrantNo, sPrmTaskArr[j].sItem.cMprscGrantNo, 13) > 0)
					{
						sPrmTask1 = sPrmTaskArr[nCnt];
						sPrmTaskArr[nCnt] = sPrmTaskArr[j];
						sPrmTaskArr[j] = sPrmTask1;
					}
				}
			}

			sPrmTask = sPrmTaskArr[i];																	
																										
			while(true)																					
			{																							
				// Unlike the other loops, a rule number that differs from strRuleNum does not stop
				// the loop; it closes the group. Because the comparison is with strRuleNum rather
				// than a saved value, each such task forms a group of one with a single div code
				// and never gets the message.
				if (TrFuncs.StrNCmp(sPrmTask.cRuleNo, strRuleNum, 10) != 0 ||									
					TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||				
					TrFuncs.StrNCmp(sPrmTask.sItem.cMprscGrantNo, cGrantSave, 13) != 0) 				
				{			   																		
					// A group holding more than one distinct div code gets exactly one message.
					// The inner loop breaks after its first pass, so the message goes to the task
					// at the last recorded index. Example: div codes A, B, A in one group record A
					// and B, and the message lands on the first B task.
					if (alType.Count > 1)															
					{																				
						int nSize = alType.Count - 1;												
						while (nSize >= 0)															
						{																			
							sPrmTask1 = sPrmTaskArr[(int)alList[nSize]];							
							/*오류겟수(2개이상투약)                          */					
							tr_expert_jrnae_msg( sPrmTask1, TrFuncs.MidX(sPrmTask1.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '1');			
							break;																	
						}																			
					}																				
																									
					// The only exit from the loop. After the last task, sPrmTask is a default
					// S_TASK, so the exit depends on that task differing from the saved keys and
					// reaching this block.
					if (i >= sPrmTaskArr.Length)													
					{																				
						break;																		
					}																				

					TrFuncs.StrNCpy( ref cSpecSeqSave, sPrmTask.sItem.cSpecSeqNo, 5 );				
					TrFuncs.StrNCpy( ref cGrantSave, sPrmTask.sItem.cMprscGrantNo, 13 );			

					// A spec whose clause class is '1' is skipped. Its items are not grouped, while
					// items with other spec numbers still are.
					bClauseSkip = false;
					// Clause class '1' is looked up once per group, by that group's spec number.
					if (tr_Expert_ge_clause_cls(sPrmTask.sItem.cSpecSeqNo) == '1')                  
					{
						bClauseSkip = true;
					}																				
					// Both collections are cleared here so that counting restarts with the task
					// that opened the new group.
					alType.Clear();
					alList.Clear();
				}																					
				
								
				// Only the first task for each div code is recorded, and nothing is recorded while
				// the group is skipped.
				if (!bClauseSkip && !alType.ContainsKey(sPrmTask.sItem.cDivCd))
				{																	
					alType.Add(sPrmTask.sItem.cDivCd, string.Empty);			
					alList.Add(i);									
				}																	
																	
				i++;											
																	
				if (i >= sPrmTaskArr.Length) 						
				{
					// A default task stands in for the next one so the boundary test above can
					// close the final group.
					sPrmTask = new S_TASK();
				}
				else
				{
					sPrmTask = sPrmTaskArr[i];								
				}
			}																						
			
			return 0;																
		}
		
		/// <summary>				
		/// EYC1817 혈액대용제2번 당일투여량						
		/// </summary>				
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>		
		/// <returns>처리 결과</returns>							
		private int tr_expert_check_3618090001(S_TASK[] sPrmTaskArr)																										
		{																																		
																																				
			/*-----------------*/																												
			/* 변수 선언부     */																												
			/*-----------------*/																												
			char	cClaCls				=	'N';																										
			S_TASK	sPrmTask	;																												
			int		i					;																										
			// Passed by ref to the JX999 fetch on every task.
			string	cASchService		=	string.Empty;																						
			string	cSpecSeqSave		=	"".PadRight(5);																						
			string	cRuleNoSave			=	"".PadRight(10);																					
																																				
			/***********************/																											
			/* main process        */																											
			/***********************/																											
			i	= 0;																															
			sPrmTask	= sPrmTaskArr[i];																										
																																				
			if (cIsSort == 'Y')																													
			{																																	
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );																			
			}																																	
																																				
			i	= 0;																															
			sPrmTask	= sPrmTaskArr[i];																										
																																				
			while(true)																															
			{																																	
				if ( TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||														
					TrFuncs.StrNCmp(sPrmTask.cRuleNo, cRuleNoSave, 10) != 0 )																	
				{																																
					TrFuncs.StrNCpy( ref cSpecSeqSave, sPrmTask.sItem.cSpecSeqNo, 5 );															
					TrFuncs.StrNCpy( ref cRuleNoSave,  sPrmTask.cRuleNo, 10 );

					// The clause class is refreshed only when the spec or rule number changes.
					cClaCls = tr_Expert_ge_clause_cls(sPrmTask.sItem.cSpecSeqNo);
				}																																

				// The JX999 fetch runs for every task, not once per group, and nothing is recorded
				// unless it returns 'N'.
				if (tr_expert_special_fetch(sPrmTask, "JX999", 'L', ref cASchService) == 'N')
				{
					// Only the exact rule number 3618090001 takes the adjustment path. Its lookup
					// uses that full literal rather than a built prefix and runs for each task.
					if (TrFuncs.StrNCmp(sPrmTask.cRuleNo, "3618090001", 10) == 0)
					{
						if (cClaCls != '1' && tr_expert_sang_exists_check(sPrmTask, "3618090001", "I", "X") != 'Y')
						{
							tr_expert_jrnae_jojung_insert( sPrmTask, 																				
								TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");		
						}
					}
					else
					{
						// Any other rule number that reaches this point gets message 01 in mode
						// "X" without further checks.
						tr_expert_jrnae_msg(sPrmTask, 																						
							TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');					
					}
				}																																
																																				
				i++;																															
				if(i >= sPrmTaskArr.Length)break;																					
				sPrmTask	= sPrmTaskArr[i];																							
																																				
				if(TrFuncs.StrNCmp( sPrmTask.cRuleNo, strRuleNum, 10 ) != 0)break;															
			}																																	
																																				
			return 0;																											
		}

		/// <summary>
		/// 3618100001 룰 체크
		/// </summary>
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>
		/// <returns>처리 결과</returns>
		private int tr_expert_check_3618100001(S_TASK[] sPrmTaskArr)
		{
			/*-----------------*/
			/* 변수 선언부     */
			/*-----------------*/
			S_TASK	sPrmTask	;
			int		i					;
			char	cSangFlag1			=	'N';
			char	cSangFlag2			=	'N';
			long	lSusulCnt			=	0L;
			string	cSpecSeqSave		=	"".PadRight(5);
			string	cRuleNoSave			=	"".PadRight(10);
			double	nChoActTimes		=	0;

			/***********************/
			/* main process        */
			/***********************/
			i	= 0;
			sPrmTask	= sPrmTaskArr[i];

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );
			}

			i	= 0;
			sPrmTask	= sPrmTaskArr[i];

			while(true)
			{
				if ( TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||
					TrFuncs.StrNCmp(sPrmTask.cRuleNo, cRuleNoSave, 10) != 0 )
				{
					TrFuncs.StrNCpy( ref cSpecSeqSave, sPrmTask.sItem.cSpecSeqNo, 5 );
					TrFuncs.StrNCpy( ref cRuleNoSave,  sPrmTask.cRuleNo, 10 );

					// Both flags and the surgery count are refreshed when the spec or rule number
					// changes.
					cSangFlag1 = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0001", "I", "X" );
					cSangFlag2 = tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0002", "I", "X" );
					// The count is taken by the saved spec number, with an empty string as the
					// second argument.
					lSusulCnt = tr_expert_susul_exists(cSpecSeqSave, "");
				}

				// The strength is 0 for unlisted codes.
				switch(sPrmTask.sItem.cMainCompnCd)
				{
					case "106801BIJ":
						nChoActTimes = 100;
						break;
					case "106803BIJ":
						nChoActTimes = 200;
						break;
					case "106804BIJ":
						nChoActTimes = 250;
						break;
					case "106805BIJ":
						nChoActTimes = 500;
						break;
					default:
						nChoActTimes = 0;
						break;
				}

				// Adjustment 01 requires no surgery count and no flags. Otherwise the dose test
				// runs. Example: 106805BIJ at 500 times 4 gives 2000 and gets adjustment 02, while
				// times 3 gives exactly 1500 and passes.
				if (lSusulCnt == 0 && cSangFlag1 != 'Y' && cSangFlag2 != 'Y')
				{
					tr_expert_jrnae_jojung_insert( sPrmTask, 
						TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				}
				else if (sPrmTask.sItem.fDdMqtyExecFreq * nChoActTimes > 1500)
				{
					tr_expert_jrnae_jojung_insert( sPrmTask, 
						TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "02", "B", "X");
				}
				else if (cSangFlag1 != 'Y' && cSangFlag2 == 'Y')
				{
					// Reached only when the dose is within 1500. Message 01 is raised when flag 2
					// is set and flag 1 is not.
					tr_expert_jrnae_msg(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "X", '1');
				}

				i++;
				if(i >= sPrmTaskArr.Length)break;
				sPrmTask	= sPrmTaskArr[i];

				if(TrFuncs.StrNCmp( sPrmTask.cRuleNo, strRuleNum, 10 ) != 0)break;
			}

			return 0;
		}
		
		/// <summary>																													
		/// 3114720001 룰 체크																								
		/// </summary>																													
		/// <param name="sPrmTaskArr">작업 구조체 배열</param>																			
		/// <returns>처리 결과</returns>																								
		private int tr_expert_check_3114720001(S_TASK[] sPrmTaskArr)																								
		{																																
			/*-----------------*/																										
			/* 변수 선언부     */																										
			/*-----------------*/																										
			S_TASK	sPrmTask	;																										
			int		i					;																								
			char	cRuleCheckFlag		=	'N';																						
			long	lSusulCnt			=	0L;																							
																																		
			string	cSpecSeqSave		=	"".PadRight(5);																				
			string	cRuleNoSave			=	"".PadRight(10);																			

			/***********************/																									
			/* main process        */																									
			/***********************/																									
			i	= 0;																													
			sPrmTask	= sPrmTaskArr[i];																								
																																		
			if (cIsSort == 'Y')																											
			{																															
				tr_expert_process_sort( sPrmTaskArr, ref nTaskCnt, 1 );																	
			}																															
																																		
			i	= 0;																													
			sPrmTask	= sPrmTaskArr[i];																								
																																		
																																		
			while(true)																													
			{																															
				if ( TrFuncs.StrNCmp(sPrmTask.sItem.cSpecSeqNo, cSpecSeqSave, 5) != 0 ||												
					TrFuncs.StrNCmp(sPrmTask.cRuleNo, cRuleNoSave, 10) != 0 )															
				{																														
					TrFuncs.StrNCpy( ref cSpecSeqSave, sPrmTask.sItem.cSpecSeqNo, 5 );													
					TrFuncs.StrNCpy( ref cRuleNoSave,  sPrmTask.cRuleNo, 10 );

					// One lookup on the 0001 variant plus a surgery count for the spec, both
					// refreshed per spec and rule group.
					cRuleCheckFlag	= tr_expert_sang_exists_check(sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + "0001", "I", "X" );
					lSusulCnt		= tr_expert_susul_exists(cSpecSeqSave, "");
				}																														
																																		
				// Both conditions must hold. A spec with any surgery count, or with the flag 'Y',
				// records nothing for its tasks.
				if(lSusulCnt == 0 && cRuleCheckFlag != 'Y')																							
				{																													
					tr_expert_jrnae_jojung_insert( 																					
						sPrmTask, TrFuncs.MidX(sPrmTask.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");				
				}																													
																																		
				i++;																													
				if(i >= sPrmTaskArr.Length)break;																						
				sPrmTask	= sPrmTaskArr[i];																							
																																		
				if(TrFuncs.StrNCmp( sPrmTask.cRuleNo, strRuleNum, 10 )!=0)break;														
			} // while(true)																												
																																		
			return 0;																									
		}

		#endregion
    }
}
