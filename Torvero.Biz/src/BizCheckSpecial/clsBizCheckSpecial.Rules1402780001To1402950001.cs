/*
 * Applies a series of numbered claim-check rules to a task array. Each rule method may first sort
 * the array through tr_expert_process_sort using the shared cIsSort and nTaskCnt. It then walks
 * the contiguous block of tasks at the start of the array whose first ten rule-number characters
 * match the shared strRuleNum. Per-patient lookups (existence flags, age, prior-use values) are
 * refreshed only when the five-character cSpecSeqNo changes, so tasks for one patient must sit
 * together. Each task then gets either an adjustment row (tr_expert_jrnae_jojung_insert) or a
 * message (tr_expert_jrnae_msg), coded by the six-character MidX rule prefix plus a two-character
 * suffix.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.SqlClient;

using BizLoadBase;
using BizMasterObject;
using clsReference;


using TankSecurity;
using Microsoft.SqlServer.Server;
namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{		
		/// <summary>
		/// For each patient, looks up the "0001" condition in mode "I". If it is absent, the task
		/// gets an adjustment row with suffix CONST_STR_PREC_01. If it is present, the task only
		/// gets a message, with suffix "02" when fDdMqtyExecFreq exceeds 1 and CONST_STR_PREC_01
		/// otherwise.
		/// </summary>
		private int tr_expert_check_1402780001(S_TASK[] sPrmTaskArr)
		{
			Char cExistFlag = 'N';
			S_TASK wTask;
			int nCnt;
			Int64 lExecTotCnt = 0;
			// Starts as five spaces, so the first task with a non-blank cSpecSeqNo triggers the
			// per-patient lookups. A first task whose key is itself five spaces would keep the
			// flag defaults.
			string sSpecSeqNo ="".PadRight(5); 
			
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			// Re-reads element 0 so the loop starts from the array as it stands after the optional
			// sort.
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			do
			{
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo, wTask.sItem.cSpecSeqNo, 5);
						
					// The lookup's integer result is cast to char. Only 'Y' counts as found, and
					// the flag then holds for every later task of the same patient.
					cExistFlag = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "I");
				}
						
				//누적횟수 계산
				lExecTotCnt += wTask.sItem.lMdcnExecFreq;
						
				if(cExistFlag  != 'Y') 
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+CONST_STR_PREC_01);
				else if(wTask.sItem.fDdMqtyExecFreq > 1)
					tr_expert_jrnae_msg(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+ "02", "N", '1');
				else
					tr_expert_jrnae_msg(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+CONST_STR_PREC_01, "N", '1');

				// Advancing past the last element ends the loop here, before the do-while
				// condition would index beyond the array.
				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				// The loop condition tests this next task against strRuleNum. The first mismatch
				// stops the run, so only the leading contiguous block for the rule is handled.
				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Gathers age and a prior-use value per patient, then applies two independent checks per
		/// task. An age under 13 gives "03", else a positive prior value gives "04". Separately, a
		/// daily quantity above 6 gives CONST_STR_PREC_01, else more than 28 executions gives "02".
		/// For example, age 10 with quantity 7 produces both "03" and CONST_STR_PREC_01 rows.
		/// </summary>
		private int tr_expert_check_1402800001(S_TASK[] sPrmTaskArr)
		{	
			int nErrAge = 0;
			S_TASK wTask;
			int nCnt;
			double fSunHaeng = 0.0;
			string sSpecSeqNo ="".PadRight(5); // 처방환자 구분 

			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			do
			{
				if (TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo, sSpecSeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5); // 처방환자 구분 
					// Passes the full rule code as a literal rather than deriving it from the
					// task's rule number.
					fSunHaeng = tr_expert_sunhaeng_exists(wTask,
							"1402800001","X","Y");
						nErrAge = tr_Expert_gc_get_age(wTask);
				}

				if(nErrAge < 13)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"03");
				else if(fSunHaeng > 0.0)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"04");

				if(wTask.sItem.fDdMqtyExecFreq > 6.0)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+ CONST_STR_PREC_01);
				else if(wTask.sItem.lMdcnExecFreq > 28)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"02");

				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Uses per-patient dates, an existence flag and two prior-use values; the two prior values
		/// fall back to a per-grant fetch for admission type "2". The daily quantity is scaled by a
		/// weight chosen from the main component code. The weighted amount is then tested against
		/// thresholds, with a separate limit for clause "U".
		/// </summary>
		private int tr_expert_check_1402810001(S_TASK[] sPrmTaskArr)
		{	
			double fSunHaeng = 0.0, fSunHaeng2 = 0.0, fWeight = 0.0;
			Char cErrFlag = 'N';
			S_TASK wTask;
			int nCnt;
			string sGrademanDt1 = string.Empty;
			string sGrademanDt2 = string.Empty;
			
			string sSpecSeqNo ="".PadRight(5);
			// Thirteen spaces wide, but only the first eight characters are compared and copied
			// below.
			string sMprscGrantno ="".PadRight(13);

			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			do
			{
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);

					tr_Expert_ge_get_from_end_date(wTask.sItem, ref sGrademanDt1, ref sGrademanDt2);

					cErrFlag = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "I");

					fSunHaeng = tr_expert_sunhaeng_exists(wTask, 
							TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "X", "Y");

					fSunHaeng2 = tr_expert_sunhaeng_exists(wTask,
							TrFuncs.MidX(wTask.cRuleNo,1,6) + "0002", "X", "Y");
				}

				// Runs when the grant number changes, which is independent of the patient-key
				// change above, so it also runs for the first task.
				if(TrFuncs.StrNCmp(wTask.sItem.cMprscGrantNo,sMprscGrantno,8) != 0)
				{
					TrFuncs.StrNCpy(ref sMprscGrantno,wTask.sItem.cMprscGrantNo, 8);

					if ( wTask.sItem.cPrscAdmType == "2" ) // 외래2
					{
						// Only a zero prior value is replaced by the fetched one. A value already
						// found by tr_expert_sunhaeng_exists is kept.
						if ( fSunHaeng == 0.0 )
						{
							fSunHaeng = tr_expert_precb_fetch(sPrmTaskArr,nCnt,
								TrFuncs.MidX(wTask.cRuleNo,1,6)+"0001","X","Y",
								TrFuncs.MidX(wTask.sItem.cMprscGrantNo,1,8));// 전월선별
						}
						if ( fSunHaeng2 == 0.0 )
						{
							fSunHaeng2 = tr_expert_precb_fetch(sPrmTaskArr,nCnt,
								TrFuncs.MidX(wTask.cRuleNo,1,6)+"0002","X","Y", 
								TrFuncs.MidX( wTask.sItem.cMprscGrantNo,1,8)); // 전월선별(본인부담제외)
						}
					}
				}

				// An unlisted code leaves fWeight unchanged: it stays 0.0 for a first task, or
				// keeps the previous task's weight.
				switch (wTask.sItem.cMainCompnCd.Trim())
				{
					case "379501ATB":
						fWeight = 0.5;
						break;
					case "379502ATB":
						fWeight = 1.0;
						break;
					case "379503ATB":
						fWeight = 2.0;
						break;
					default :
						break;

				}

				if(wTask.sItem.cSpecClauseCd.Trim() != "U")
				{
					// Example: weight 0.5 and quantity 14 give 7, which exceeds 6, so suffix "02"
					// is written and the later branches are skipped.
					if((fWeight * wTask.sItem.fDdMqtyExecFreq) > 6)
						tr_expert_jrnae_jojung_insert(wTask,
							TrFuncs.MidX(wTask.cRuleNo,1,6)+"02");
					else if(fSunHaeng2 > 0 && TrFuncs.StrNCmp(sGrademanDt1, "20120701", 8) < 0 &&
						(TrFuncs.StrNCmp(wTask.sItem.cMainCompnCd,"379501ATB",8) == 0 ||
						TrFuncs.StrNCmp(wTask.sItem.cMainCompnCd,"379502ATB",8) == 0) &&
						(fWeight * wTask.sItem.fDdMqtyExecFreq) > 3)
						tr_expert_jrnae_jojung_insert(wTask,
							TrFuncs.MidX(wTask.cRuleNo,1,6)+"04");
					else if(fSunHaeng2 > 0 && TrFuncs.StrNCmp(sGrademanDt1, "20120701", 8) < 0 &&
						TrFuncs.StrNCmp(wTask.sItem.cMainCompnCd,"379503ATB",8) == 0 && (fWeight * wTask.sItem.fDdMqtyExecFreq) > 4)
						tr_expert_jrnae_jojung_insert(wTask,
							TrFuncs.MidX(wTask.cRuleNo,1,6)+"05");
					else if(fSunHaeng > 0 && TrFuncs.StrNCmp(sGrademanDt1, "20110701", 8) < 0)
						tr_expert_jrnae_jojung_insert(wTask,
							TrFuncs.MidX(wTask.cRuleNo,1,6)+"03");
					else if(cErrFlag != 'Y')
						tr_expert_jrnae_jojung_insert(wTask,
							TrFuncs.MidX(wTask.cRuleNo,1,6)+ CONST_STR_PREC_01);
					
				}
				else
					if((wTask.sItem.fDdMqtyExecFreq * fWeight) > 16) 
					tr_expert_jrnae_jojung_insert(wTask, 
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"06");
				

				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Grades by age per patient. Under 6 gives "02". Age 12 or over with quantity above 6
		/// gives "03". Ages 6 to 11 with quantity above 3 give "04". Any other task gets
		/// CONST_STR_PREC_01 when the condition flag is absent. For example, age 8 with quantity 4
		/// gives "04".
		/// </summary>
		private int tr_expert_check_1402820001(S_TASK[] sPrmTaskArr)
		{	
			int nErrAge = 0;
			Char cErrFlag = 'N';
			S_TASK wTask;
			int nCnt,i;
			
			string sSpecSeqNo ="".PadRight(5);

			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			do
			{
				
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);

					// The age is taken from the date and identifier of this statement's record.
					nErrAge = tr_Expert_gc_get_age(wTask);

					cErrFlag = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "I");
				}

				// The branches are exclusive and checked in order, so the young-age code takes
				// precedence over the quantity limits.
				if(nErrAge < 6)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"02");
				else if(nErrAge >= 12 && wTask.sItem.fDdMqtyExecFreq > 6.0)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"03");
				else if(nErrAge >= 6 && nErrAge < 12 && wTask.sItem.fDdMqtyExecFreq > 3.0)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"04");
				else if(cErrFlag != 'Y')
						tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+CONST_STR_PREC_01);

				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Looks up three conditions per patient and weights the daily quantity by component code.
		/// With none of the three present, the task gets CONST_STR_PREC_01. With condition 1
		/// present, only a weighted amount above 16 gives "03". Otherwise, condition 3 with a
		/// weighted amount above 6 gives "04". Condition 2 alone produces nothing.
		/// </summary>
		private int tr_expert_check_1402830001(S_TASK[] sPrmTaskArr)
		{	
			Char cErrFlag1 = 'N', cErrFlag2 = 'N', cErrFlag3 = 'N';
			S_TASK wTask;
			int nCnt;
			double fWeight = 0.0;
			string sSpecSeqNo ="".PadRight(5);
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nCnt = 0; 
			wTask = sPrmTaskArr[nCnt];

			do
			{
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);

					cErrFlag1 = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "I");
					cErrFlag2 = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0002", "I");
					cErrFlag3 = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+ "0003", "I");

					tr_expert_sang_exists_check(wTask,
											TrFuncs.MidX(wTask.cRuleNo,1,6)+ "0001", "B");													
				}

				// The codes ending ATB and ATD for the same base share a weight. An unlisted code
				// keeps the previous fWeight.
				switch (wTask.sItem.cMainCompnCd.Trim())
				{
                    case "224201ATB":
                        fWeight = 1.0;  break;
                    case "224202ATB":
                    case "224202ATD":
                        fWeight = 2.0;  break;
                    case "224203ATB":
                        fWeight = 3.0;  break;
                    case "224207ATB":
                        fWeight = 4.0;  break;
                    case "224204ATB":
                    case "224204ATD":
                        fWeight = 0.5;  break;
					default :
						break;
				}
				
				if(cErrFlag1 != 'Y' && cErrFlag2 != 'Y' && cErrFlag3 != 'Y')
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+ CONST_STR_PREC_01);
				else if ( cErrFlag1 == 'Y')
				{
					// Example: 224203ATB (weight 3) with quantity 6 gives 18, which exceeds 16, so
					// "03" is written.
					if((wTask.sItem.fDdMqtyExecFreq * fWeight) > 16)
						tr_expert_jrnae_jojung_insert(wTask,
							TrFuncs.MidX(wTask.cRuleNo,1,6)+ "03");
				}
				else if (cErrFlag3 == 'Y' && (wTask.sItem.fDdMqtyExecFreq * fWeight) > 6.0)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"04");
						
				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Flags two component codes over a per-code daily limit with CONST_STR_PREC_01. Other
		/// tasks get "02" when the patient lacks the "0001" condition.
		/// </summary>
		private int tr_expert_check_1402850001(S_TASK[] sPrmTaskArr)
		{	
			Char cErrFlag = 'N';
			S_TASK wTask;
			int nCnt;
			string sSpecSeqNo ="".PadRight(5);
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nCnt = 0; 
			wTask = sPrmTaskArr[nCnt];

			do
			{
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);

					cErrFlag = (char)tr_expert_sang_exists_check(wTask,
										TrFuncs.MidX(wTask.cRuleNo,1,6)+ "0001", "I");
				}

				// Because && binds tighter than ||, each code is paired with its own limit: more
				// than 2 for 202701ACH and more than 1.0 for 202703ACH.
				if((wTask.sItem.cMainCompnCd.Trim() == "202701ACH" && wTask.sItem.fDdMqtyExecFreq > 2) ||
					wTask.sItem.cMainCompnCd.Trim() == "202703ACH" && wTask.sItem.fDdMqtyExecFreq > 1.0)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+CONST_STR_PREC_01);
				else if(cErrFlag != 'Y')
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"02");
				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Gathers four condition flags, a prior-use value, a special-fetch result and age per
		/// patient. A task with none of the four conditions gets CONST_STR_PREC_01. For clauses
		/// other than "U", exactly one present condition selects the outcome. Any mix of two or
		/// more conditions writes nothing.
		/// </summary>
		private int tr_expert_check_1402860001(S_TASK[] sPrmTaskArr)
		{	
			Char cErrFlag1 = 'N', cErrFlag2 = 'N', cErrFlag3 = 'N', cErrFlag4 = 'N', cExam = 'N';
			S_TASK wTask;
			int nCnt, nAge = 0;
			double fSunHaeng = 0.0;
			string sSpecSeqNo ="".PadRight(5);
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nCnt = 0;
			wTask = sPrmTaskArr[nCnt];

			do
			{
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);

					cErrFlag1 = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "I");
					cErrFlag2 = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0002", "I");
					cErrFlag3 = (char)tr_expert_sang_exists_check(wTask,
										TrFuncs.MidX(wTask.cRuleNo,1,6)+ "0003", "I");
					cErrFlag4 = (char)tr_expert_sang_exists_check(wTask,
										TrFuncs.MidX(wTask.cRuleNo,1,6)+ "0004", "I");

					fSunHaeng = (double)tr_expert_sunhaeng_exists(wTask, 
						TrFuncs.MidX(wTask.cRuleNo,1,6)+ "0001","X","Y");

					// Returns a char compared against 'Y'. It is driven by the "MT002" key and the
					// pipe-separated list "V001|V003|V005", with false as the last argument.
					cExam = tr_expert_special_fetch(wTask,
						"MT002", "V001|V003|V005", false);

					nAge = tr_Expert_gc_get_age(wTask);
				}

				if(cErrFlag1 != 'Y'  && cErrFlag2 != 'Y'  && cErrFlag3 != 'Y'  && cErrFlag4 != 'Y')
					tr_expert_jrnae_jojung_insert(wTask, TrFuncs.MidX(wTask.cRuleNo,1,6) + CONST_STR_PREC_01);
				else if ( wTask.sItem.cSpecClauseCd.Trim() != "U")
				{
					// Condition 1 alone writes "02" only if there is no prior use and no 'Y' from
					// the special fetch. Condition 2 alone writes "03". Condition 3 alone with age
					// above 8 produces a message instead of an adjustment row.
					if(cErrFlag1 == 'Y' && cErrFlag2 != 'Y' && cErrFlag3 != 'Y' && 
						cErrFlag4 != 'Y' && fSunHaeng == 0.0 && cExam != 'Y')
						tr_expert_jrnae_jojung_insert(wTask, TrFuncs.MidX(wTask.cRuleNo,1,6)+ "02");
					else if(cErrFlag1 != 'Y' && cErrFlag2 == 'Y' && 
						cErrFlag3 != 'Y' && cErrFlag4 != 'Y')
						tr_expert_jrnae_jojung_insert(wTask, TrFuncs.MidX(wTask.cRuleNo,1,6)+"03");
					else if(cErrFlag1 != 'Y' && cErrFlag2 != 'Y' && cErrFlag3 == 'Y' &&  
						cErrFlag4 != 'Y' && nAge > 8)
						tr_expert_jrnae_msg(wTask,TrFuncs.MidX(wTask.cRuleNo,1,6)+CONST_STR_PREC_01,"N",'1');
				}
						
				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Under age 4 gives "02". Otherwise, a missing condition gives CONST_STR_PREC_01. A
		/// present condition gives only a message with that same suffix.
		/// </summary>
		private int tr_expert_check_1402880001(S_TASK[] sPrmTaskArr)
		{	
			Char cErrFlag = 'N';
			S_TASK wTask;
			int nCnt;
			string sSpecSeqNo ="".PadRight(5);
			int nErrAge = 0;
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			do
			{
				
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);

					nErrAge = tr_Expert_gc_get_age(wTask);

					cErrFlag = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "I");
				}

				if(nErrAge < 4)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"02");
				else if(cErrFlag != 'Y')
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+ CONST_STR_PREC_01);
				else
					tr_expert_jrnae_msg(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+CONST_STR_PREC_01, "N", '1');


				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Under age 5 gives "02". Otherwise, CONST_STR_PREC_01 is written only when neither
		/// condition flag is 'Y'.
		/// </summary>
		private  int tr_expert_check_1402890001(S_TASK[] sPrmTaskArr)
		{
			Char cErrFlag1 = 'N', cErrFlag2 = 'N';
			S_TASK wTask;
			int nCnt;
			string sSpecSeqNo ="".PadRight(5);
			int nErrAge = 0;
			
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			do
			{
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);

					nErrAge = tr_Expert_gc_get_age(wTask);
					cErrFlag1 = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "I");
					// cErrFlag2 is looked up only when the rule number's first eight characters
					// equal "14029000"; in every other case it keeps its initial 'N'.
					if(TrFuncs.StrNCmp(wTask.cRuleNo,"14029000",8) == 0 )
						cErrFlag2 = (char)tr_expert_sang_exists_check(wTask, 
							TrFuncs.MidX(wTask.cRuleNo,1,6) + "0002", "I");
					tr_expert_sunhaeng_exists(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+ "0001","X","Y");
				}

				if(nErrAge < 5)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"02");
				else if(cErrFlag1 != 'Y' && cErrFlag2 != 'Y')
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+CONST_STR_PREC_01);

				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Resets its per-patient state when either the patient key or the full ten-character rule
		/// number changes. A daily quantity above 6 gives "02". Otherwise, clause class '2' without
		/// the condition gives CONST_STR_PREC_01.
		/// </summary>
		private int tr_expert_check_1402910001(S_TASK[] sPrmTaskArr)
		{
			Char cErrFlag1 = 'N';
			Char cClauseCls = 'Y';
			S_TASK wTask;
			int nCnt,i;
			double lExecTotCnt = 0;
			string sSpecSeqNo ="".PadRight(5); 
			string sRuleNo = "".PadRight(10);
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			// The loop steps with i; nCnt stays 0 after this point.
			i = nCnt = 0; 
			wTask = sPrmTaskArr[nCnt];

			do
			{
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0
					|| TrFuncs.StrNCmp(wTask.cRuleNo,sRuleNo,10) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref sRuleNo,wTask.cRuleNo, 10);
					// The running total of quantity times executions restarts at 0 for each new
					// patient or rule number.
					lExecTotCnt = 0;

					cErrFlag1 = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "I");

					tr_expert_sang_exists_check(wTask, TrFuncs.MidX(wTask.cRuleNo,1,6)+ "0001","B","X",'1');
					
					// The class comes from the patient key alone and is compared as a char against
					// '2'.
					cClauseCls = (char)tr_Expert_ge_clause_cls(wTask.sItem.cSpecSeqNo);
				}

				lExecTotCnt += wTask.sItem.fDdMqtyExecFreq * wTask.sItem.lMdcnExecFreq;

				if(wTask.sItem.fDdMqtyExecFreq > 6.0)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "02");
				else if ( cClauseCls == '2' && cErrFlag1 != 'Y' )
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + CONST_STR_PREC_01);
				
				i++; 
				if (i >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// A daily quantity above 12 gives "02". Otherwise, a patient without the "0001" condition
		/// gets CONST_STR_PREC_01.
		/// </summary>
		private int tr_expert_check_1402920001(S_TASK[] sPrmTaskArr)
		{	
			Char cErrFlag = 'N';
			S_TASK wTask;
			int nCnt;
			string sSpecSeqNo ="".PadRight(5);
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nCnt = 0; 
			wTask = sPrmTaskArr[nCnt];

			do
			{
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);

					cErrFlag = (char)tr_expert_sang_exists_check(wTask,
										TrFuncs.MidX(wTask.cRuleNo,1,6)+ "0001", "I");
				}

				if(wTask.sItem.fDdMqtyExecFreq > 12.0)
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"02");
				else if(cErrFlag != 'Y')
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+CONST_STR_PREC_01);

				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Checks the same "0001" condition in mode "I" and in mode "O", plus a special fetch.
		/// Tasks are written only when both the "I" result and the fetch are not 'Y'. Then an "O"
		/// hit gives "02", else CONST_STR_PREC_01.
		/// </summary>
		private int tr_expert_check_1402930001(S_TASK[] sPrmTaskArr)
		{	
			Char cErrFlag1 = 'N', cErrFlag2 = 'N', nExam = 'N';
			S_TASK wTask;
			int nCnt;
			string sSpecSeqNo ="".PadRight(5);
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			nCnt = 0; 
			wTask = sPrmTaskArr[nCnt];

			do
			{
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);

					cErrFlag1 = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "I");
					cErrFlag2 = (char)tr_expert_sang_exists_check(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6) + "0001", "O");

					nExam = tr_expert_special_fetch(wTask,
						"MT002", "V001|V003|V005", false);
				}

				if(cErrFlag1 != 'Y' && nExam != 'Y')
				{
					if(cErrFlag2 == 'Y')
						tr_expert_jrnae_jojung_insert(wTask,
							TrFuncs.MidX(wTask.cRuleNo,1,6)+"02");
					else
						tr_expert_jrnae_jojung_insert(wTask,
							TrFuncs.MidX(wTask.cRuleNo,1,6)+ CONST_STR_PREC_01);
				}
						
				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}
		/// <summary>
		/// Compares a running execution total with a limit from tr_expert_week_chk, which is
		/// recomputed from all patient keys seen so far. Totals above that limit or above 14 give
		/// "02". Otherwise, a missing condition gives CONST_STR_PREC_01.
		/// </summary>
		private int tr_expert_check_1402950001(S_TASK[] sPrmTaskArr)
		{	
			Char cErrFlag = 'N';
			S_TASK wTask;
			int nCnt;
			Int64 lExecTotCnt = 0;
			int nCntFlag = 0, nWeekCnt = 0;
			string sSpecSeqNo ="".PadRight(5);
			int [] iWeekDayArr;
			string []strWeekDayArr;
			nCnt = 0; wTask = sPrmTaskArr[nCnt];

			//정렬처리
			if ( cIsSort == 'Y' )
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			
			nCnt = 0; 
			wTask = sPrmTaskArr[nCnt];

			// Slot 0 of iWeekDayArr holds the number of patient keys collected and slot 1 is fixed
			// at 2. strWeekDayArr receives one key per new patient, with room for at least 31
			// and for every task in the array.
			iWeekDayArr = new int[Math.Max(31, sPrmTaskArr.Length)];
			// Both arrays share one length, and at most one key is added per task, so nCntFlag
			// cannot run past the end.
			strWeekDayArr = new string[Math.Max(31, sPrmTaskArr.Length)];
			for(int j=0;j<strWeekDayArr.Length;j++)
			{
				iWeekDayArr[j] = 0;strWeekDayArr[j]="";

			}
				// 배열 선언 과 초기화

			do
			{
				if(TrFuncs.StrNCmp(wTask.sItem.cSpecSeqNo,sSpecSeqNo,5) != 0)
				{
					TrFuncs.StrNCpy(ref sSpecSeqNo,wTask.sItem.cSpecSeqNo, 5);
					
					// Appends the new patient key and advances nCntFlag. Keys accumulate across
					// patients and are not cleared.
					TrFuncs.StrNCpy(ref strWeekDayArr[nCntFlag++],sSpecSeqNo, 5);


					cErrFlag = (char)tr_expert_sang_exists_check(wTask,
										TrFuncs.MidX(wTask.cRuleNo,1,6)+ "0001", "I");
					iWeekDayArr[0] = nCntFlag;
					iWeekDayArr[1] = 2;

					// nWeekCnt is refreshed only on a patient change and then applies to every
					// task of that patient.
					nWeekCnt = tr_expert_week_chk(strWeekDayArr,iWeekDayArr);
				}
						
				//누적횟수 계산
				lExecTotCnt += wTask.sItem.lMdcnExecFreq;
						
				// lExecTotCnt is not reset between patients. Example: with nWeekCnt 3, two tasks
				// of 2 executions each total 2 and then 4, so only the second gets "02".
				if(lExecTotCnt > nWeekCnt || lExecTotCnt > 14) 
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+"02");
				else if(cErrFlag != 'Y')
					tr_expert_jrnae_jojung_insert(wTask,
						TrFuncs.MidX(wTask.cRuleNo,1,6)+CONST_STR_PREC_01);
				

				nCnt++;
				if (nCnt >= sPrmTaskArr.Length) 
					break;

				wTask = sPrmTaskArr[nCnt];

			} while(TrFuncs.StrNCmp(wTask.cRuleNo,strRuleNum,10) == 0);

			return (0);
		}

	}	
}
