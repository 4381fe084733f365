/*
 * Checks a run of sorted claim lines against ten rule numbers. A line is flagged by calling
 * tr_expert_jrnae_jojung_insert or tr_expert_jrnae_msg with a rule code, mostly built from the
 * MidX(cRuleNo,1,6) prefix plus a two-character suffix. Each method sorts the shared task array
 * when cIsSort is 'Y' and walks it from index 0. Lookups such as tr_expert_sang_exists_check,
 * tr_expert_sunhaeng_exists and age are repeated only when the statement number (and in some
 * methods the rule number or cMprscGrantNo) changes, and their results carry over to the following
 * lines of that group. Each method returns 0.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using System.Collections.Specialized;

namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		/// <summary>
		/// Each line gets at most one outcome, tested in this order. If none of targets 1, 3 or 4
		/// is found, szRuleNo is used. Next, a statement total above 60 gives szRuleException1, but
		/// only without target 2, without a positive "03" kwamok count and without the JT001 "PSYC"
		/// special entry. Last, targets 4 and 3 set dose ceilings on daily quantity times strength.
		/// </summary>
		private int tr_expert_check_3117630001(S_TASK[] sPrmTaskArr)
		{
			char        cTarget1    = 'N';
			char        cTarget2    = 'N';
			char        cTarget3    = 'N';
			char        cTarget4    = 'N';
			// Starts as CONST_LEN_ILYUN blanks, so the first line with a non-blank statement
			// number sets off the per-statement lookups.
			string      szSpecSeqNo = "".PadRight(CONST_LEN_ILYUN);

			S_TASK      sTask;
			int         i;
			string      szRuleNo;
			string      szRuleException1;
			string      szRuleException2;
			string      szRuleException3;
			string      szWhere1;
			string      szWhere2;
			string      szWhere3;
			string      szWhere4;

			double      dblSungCnt  = 0;
			double      dblSungCnt2 = 0;

			// 1. 초기화
			i = 0;
			sTask = sPrmTaskArr[i];
			// The base code ends in CONST_STR_PREC_01 and the exceptions end in "02" to "04". The
			// lookup keys put "0001" to "0004" after the same MidX prefix.
			szRuleNo   = TrFuncs.MidX(sTask.cRuleNo, 1,6) + CONST_STR_PREC_01;
			szRuleException1 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "02";
			szRuleException2 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "03";
			szRuleException3 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "04";

			szWhere1 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001";
			szWhere2 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0002";
			szWhere3 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0003";
			szWhere4 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0004";

			// 정렬
			if(cIsSort == 'Y')
			{
				// nTaskCnt is passed by ref, so the sort may change the shared count. sTask is
				// read again afterwards so the loop starts at the sorted first element.
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}

			// 2. 로직체크
			i = 0;
			sTask = sPrmTaskArr[i];
			do
			{
					// The four targets are fetched only when the statement changes, and every
					// later line of that statement reuses them.
					if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, szSpecSeqNo, CONST_LEN_ILYUN) != 0)
					{
						TrFuncs.StrNCpy(ref szSpecSeqNo, sTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
						dblSungCnt = 0;

						cTarget1 = tr_expert_sang_exists_check(sTask,szWhere1,"I","X");

						cTarget2 = tr_expert_sang_exists_check(sTask,szWhere2,"I","X");
						cTarget3 = tr_expert_sang_exists_check(sTask,szWhere3,"I","X");
						cTarget4 = tr_expert_sang_exists_check(sTask,szWhere4,"I","X");
					}

					// Execution frequency adds up over the lines of one statement and restarts at
					// each statement change, so the "> 60" test sees a per-statement total.
					dblSungCnt  += sTask.sItem.lMdcnExecFreq;

					// Strength per unit for the two component codes. For any other code it is 0.
					switch(sTask.sItem.cMainCompnCd) 
					{ 
						case "209304ATR" :
							dblSungCnt2 = 12.5;
							break; 
						case "209305ATR" :
							dblSungCnt2 = 25.0;
							break; 
						default :
							dblSungCnt2 = 0;
							break;
					} 

					// When both target 3 and target 4 are found, target 4 is tested first, so its
					// 75 ceiling applies instead of 62.5.
					if(cTarget1 != 'Y' && cTarget3 != 'Y' && cTarget4 != 'Y')
					{
						tr_expert_jrnae_jojung_insert(sTask, szRuleNo, "B", "X");
					}
					else if(dblSungCnt > 60 && cTarget2 != 'Y' && tr_expert_existkwamok_kwamokcnt(sPrmTaskArr,i,"03","X","A") <= 0 && tr_expert_special_fetch(sTask, 'I', "JT001", "PSYC", true) != 'Y')
					{
						tr_expert_jrnae_jojung_insert(sTask, szRuleException1, "B" , "X");
					}
					else if(cTarget4 == 'Y' )
					{
						// Example: daily quantity 4 of "209305ATR" gives 4 × 25 = 100 > 75, so the
						// line is flagged "04". With any other code the strength is 0 and the test
						// never fires.
						if(sTask.sItem.fDdMqtyExecFreq * dblSungCnt2 > 75)
						{
							tr_expert_jrnae_jojung_insert(sTask, szRuleException3, "B" , "X");
						}
					}
					else if(cTarget3 == 'Y' )
					{
						// Example: 3 × 25 = 75 > 62.5 is flagged "03". 5 × 12.5 = 62.5 is not
						// above the ceiling and passes.
						if(sTask.sItem.fDdMqtyExecFreq * dblSungCnt2 > 62.5)
						{
							tr_expert_jrnae_jojung_insert(sTask, szRuleException2, "B", "X");
						}
					}
				i++;

				// This break keeps sPrmTaskArr[i] in range. Otherwise the loop goes on only while
				// the next line's rule number matches strRuleNum over 10 characters.
				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Same per-statement walk as 3117630001, with two targets and an age that
		/// tr_Expert_gc_get_age works out once per statement.
		/// </summary>
		private int tr_expert_check_3117660001(S_TASK[] sPrmTaskArr)
		{
			char        cTarget1    = 'N';
			char        cTarget2    = 'N';

			S_TASK      sTask;
			int         i;
			int         age = 0;
			string      szRuleNo;
			string      szRuleException1;
			string      szRuleException2;
			string      szWhere1;
			string      szWhere2;
			string      szSpecSeqNo = "".PadRight(CONST_LEN_ILYUN);
			double      dblSungCnt2 = 0;
			long        lSungCnt = 0;

			// 1. 초기화
			i = 0;
			sTask = sPrmTaskArr[i];
			szRuleNo   = TrFuncs.MidX(sTask.cRuleNo, 1,6) + CONST_STR_PREC_01;
			szRuleException1 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "02";
			szRuleException2 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "03";
			szWhere1 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001";
			szWhere2 = TrFuncs.MidX(sTask.cRuleNo,1,6) + "0002";
			
			// 정렬
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}

			// 2. 로직체크
			i = 0;
			sTask = sPrmTaskArr[i];
			do
			{
				if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, szSpecSeqNo, CONST_LEN_ILYUN) != 0)
				{
					TrFuncs.StrNCpy(ref szSpecSeqNo, sTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
					lSungCnt = 0;

					cTarget1 = tr_expert_sang_exists_check(sTask,szWhere1,"I","X");
					cTarget2 = tr_expert_sang_exists_check(sTask,szWhere2,"I","X");
					
					age = tr_Expert_gc_get_age(sTask);
				}

				// The total restarts at each statement. Example: frequencies 40 then 30 give 70 on
				// the second line, which passes the "> 60" test when target 1 is found and target
				// 2 is not.
				lSungCnt += sTask.sItem.lMdcnExecFreq;

				switch(sTask.sItem.cMainCompnCd) 
				{ 
					case "626401ATR" :
						dblSungCnt2 = 50;
						break; 
					case "626402ATR" :
						dblSungCnt2 = 100;
						break; 
					default :
						dblSungCnt2 = 0;
						break;
				} 

				// Branches are exclusive and ordered. With neither target found the line gets
				// szRuleNo. The target-1 frequency case comes next, then the dose test, then the
				// age message.
				if(cTarget1 != 'Y' && cTarget2 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, szRuleNo, "B", "X");
				}
				else if(cTarget1 == 'Y' && lSungCnt > 60 && cTarget2 != 'Y' && tr_expert_existkwamok_kwamokcnt(sPrmTaskArr,i,"03","X","X") <= 0)
				{
					tr_expert_jrnae_jojung_insert(sTask, szRuleException1, "B", "X");
				}
				else if(sTask.sItem.fDdMqtyExecFreq * dblSungCnt2 > 200)
				{
					tr_expert_jrnae_jojung_insert(sTask, szRuleException2, "B", "X");
				}
				else if(cTarget1 == 'Y' && age < 24)
				{
					// Reached only when no earlier branch fired: target 1 found and age below 24
					// send a message under szRuleNo with "N".
					tr_expert_jrnae_msg(sTask, szRuleNo, "N" ,'1');
				}

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Flags a line of a statement when its cDivCd first appears after the statement's rule
		/// number is already stored under another division. When both prior counts are positive, it
		/// also flags every line of the statement.
		/// </summary>
		private int tr_expert_check_3119010001(S_TASK[] sPrmTaskArr)
		{
			S_TASK      sTask;
			int         nInCnt;
			int         i;

			double      nTargetCnt1     = 0;
			double      nTargetCnt2     = 0;

			string      szPreSpecSeqNo = "".PadRight(CONST_LEN_ILYUN);
			
			// key=Div, val=RuleNo
			StringDictionary dic = new StringDictionary();

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}

			nInCnt = i = 0;
			sTask = sPrmTaskArr[i];

			while(true)
			{
				// A change of rule number ends the scan. A change of statement only resets the
				// dictionary and the counts.
				if(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, CONST_LEN_RULE) != 0 || TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, szPreSpecSeqNo, CONST_LEN_ILYUN) != 0)
				{
					if(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, CONST_LEN_RULE) != 0)
					{
						break;
					}

					// Cleared at each statement start, so division codes from one statement never
					// match those of another.
					dic.Clear();

					nInCnt = i;
					TrFuncs.StrNCpy(ref szPreSpecSeqNo, sTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
					TrFuncs.StrNCpy(ref strRuleNum, sTask.cRuleNo, CONST_LEN_RULE);

					nTargetCnt1 = 0;
					nTargetCnt2 = 0;

					// Counts are fetched only when RMidX(strRuleNum,1,2) equals CONST_STR_PREC_01.
					// Otherwise both stay 0 and the both-found test never fires for that
					// statement.
					if(TrFuncs.RMidX(strRuleNum, 1, 2) == CONST_STR_PREC_01)
					{
						nTargetCnt1 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001", "X", "Y");
						nTargetCnt2 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "0002", "X", "Y");
					}
				}

				if(!dic.ContainsKey(sTask.sItem.cDivCd))
				{
					if(dic.ContainsValue(sTask.cRuleNo))
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "B" , "X");
					}

					dic.Add(sTask.sItem.cDivCd, sTask.cRuleNo);
				}

				// Both prior counts positive flags every line of the statement with the
				// CONST_STR_PREC_01 code.
				if(nTargetCnt1 > 0 && nTargetCnt2 > 0)
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "B" , "X");
				}

				i++;

				// Past the end, an empty S_TASK replaces sTask. The loop's only exit is the
				// rule-number break at its top.
				if(i >= sPrmTaskArr.Length)
				{
					sTask = new S_TASK();
				}
				else
				{
					sTask = sPrmTaskArr[i];
				}
			}

			return 0;
		}

		/// <summary>
		/// Groups lines by statement, rule number and cMprscGrantNo and fetches a date range and a
		/// prior count per group. Each line then goes through a date-limited prior check, a dose
		/// ceiling, and finally a parse of the JT007 special record.
		/// </summary>
		private int tr_expert_check_3119020001(S_TASK[] sPrmTaskArr)
		{

			S_TASK      sTask;
			int         i;
			int         age = 0;

			long        lDate = 0;
			double      targetTexVal = 0;
			long        targetTexVal2 = 0;

			double      dNoNum = 0;

			string      szFromDate = string.Empty;
			string      szToDate = string.Empty;

			string      szPreSpecSeqNo = "".PadRight(CONST_LEN_ILYUN);
			string      szPreRuleNum   = "".PadRight(CONST_LEN_RULE);
			string      szPreMprscGrantNo = "".PadRight(CONST_LEN_CBNUM);

			string      specialTxtVal = string.Empty;

			string[]    arraySpecialVal;

			string      szDiagCd = string.Empty;
			string      szId = string.Empty;

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}

			i = 0;
			sTask = sPrmTaskArr[i];
			do
			{
				if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, szPreSpecSeqNo, CONST_LEN_ILYUN) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, szPreRuleNum, CONST_LEN_RULE) != 0
					|| TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, szPreMprscGrantNo, CONST_LEN_CBNUM) != 0)
				{
					TrFuncs.StrNCpy(ref szPreSpecSeqNo, sTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
					TrFuncs.StrNCpy(ref szPreRuleNum, sTask.cRuleNo, CONST_LEN_RULE);
					TrFuncs.StrNCpy(ref szPreMprscGrantNo, sTask.sItem.cMprscGrantNo, CONST_LEN_CBNUM);

					// Fills szFromDate and szToDate by ref. Only szFromDate is read later in this
					// method.
					tr_Expert_ge_get_from_end_date(sTask.sItem, ref szFromDate, ref szToDate);

					tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001","I","X");
					// dNoNum feeds the first branch. Every special-info message below also needs
					// it to be 0.
					dNoNum = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001", "X", "Y");
				}

				// The dose multiplier for each strength is kept in age; an unlisted code gets 0.
				switch(sTask.sItem.cMainCompnCd) 
				{ 
					case "148601ATD" :
						age = 10;
						break; 
					case "148602ATD" :
						age = 5;
						break; 
					default :
						age = 0;
						break;
				} 

				// szFromDate is compared as text over 8 characters with a fixed cutoff, so an
				// earlier date in the same format sorts lower.
				if(dNoNum > 0 && TrFuncs.StrNCmp(szFromDate, "20141001", 8) < 0 )
				{
					// 연장처방가능기간이 2014년 10월 일자 이후인 경우 361일 초과를 본심사에서 체크하므로 해당요양기관의 요양개시일이 2014년 10월 일자 이전인 경우에만 체크된다. 
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "B" , "X");
				}
				else if(sTask.sItem.fDdMqtyExecFreq * age > 10)
				{
					// Example: daily quantity 2 of "148601ATD" gives 20 > 10 and is flagged "03".
					// 2 of "148602ATD" gives exactly 10 and passes.
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "03", "B" , "X");
				}
				else if(3 != TrPublic.loginInfo.iUseGubun)
				{
					// The special-info checks are skipped when iUseGubun is 3.
					specialTxtVal = string.Empty;

					//특수정보(JT007) 검색
					if(tr_expert_special_fetch(sTask, "JT007", 'L', ref specialTxtVal) != 'Y' && dNoNum == 0)
					{
						// The message is sent only when JT007 is missing and there is no prior
						// count. If JT007 is missing but dNoNum is nonzero, specialTxtVal stays
						// empty and Split returns one element, so the six-field test skips every
						// check.
						tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "N" ,'1');
					}
					else
					{

						// The record is split on '/', and with fewer than six fields nothing is
						// checked. Fields 0, 2 and 4 are read as numbers, and a blank field 2 or 4
						// counts as 0.
						arraySpecialVal = specialTxtVal.Split('/');

						if(arraySpecialVal.Length >= 6)
						{
							lDate = TrFuncs.StrToLong(arraySpecialVal[0], true);

							targetTexVal = arraySpecialVal[2].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToDouble(arraySpecialVal[2], true);
							targetTexVal2 = arraySpecialVal[4].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToLong(arraySpecialVal[4], true);
							// A bare "." in field 2 is cleared after parsing, so the blank tests
							// below treat it as absent. A dot with spaces around it is kept.
							if(arraySpecialVal[2] == ".")
							{
								arraySpecialVal[2] = string.Empty;
							}
							szDiagCd = arraySpecialVal[1].Trim();

							// Examples, each with dNoNum 0 and each giving "02": field 0 "30" (30
							// > 26), field 2 "4" (outside 1 to 3), field 4 "8" (outside 3 to 7),
							// or fields 2 and 4 both blank.
							if(lDate > 26 && dNoNum == 0)
							{
								tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "N" ,'1');
							}
							else if(arraySpecialVal[2].Trim() != string.Empty && !(targetTexVal >= 1 && targetTexVal <= 3) && dNoNum == 0)
							{
								tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "N" ,'1');
							}
							else if(arraySpecialVal[4].Trim() != string.Empty && !(targetTexVal2 >= 3 && targetTexVal2 <= 7) && dNoNum == 0)
							{
								tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "N" ,'1');
							}
							else if(arraySpecialVal[2].Trim() == string.Empty && arraySpecialVal[4].Trim() == string.Empty && dNoNum == 0)
							{
								tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "N" ,'1');
							}
						}
					}

				}
				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTask = sPrmTaskArr[i];
			} while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}
		/// <summary>
		/// Age is worked out from the birthday and number of the first matching s_Mynae entry. That
		/// lookup is repeated at each statement change, so every line uses its own patient.
		/// </summary>
		private int tr_expert_check_3119030001
			(S_TASK[] sPrmTaskArr)
		{
			char        cTarget1    = 'N';
			char        cTarget2    = 'N';

			S_TASK      sTask;
			int         i;

			int         age = 0;

			string      szPreSpecSeqNo = "".PadRight(CONST_LEN_ILYUN);
			string      szPreRuleNum = "".PadRight(CONST_LEN_RULE);
			string      szBirthday = string.Empty;
			// Despite its name, this holds the patient's cPatJuminNo copied from s_Mynae, at
			// length CONST_LEN_CBNUM.
			string      szPreMprscGrantNo = string.Empty;

			// 정렬
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}

			// 2. 로직체크
			i = 0;
			sTask = sPrmTaskArr[i];

			do
			{
				if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, szPreSpecSeqNo, CONST_LEN_ILYUN) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, szPreRuleNum, CONST_LEN_RULE) != 0)
				{
					TrFuncs.StrNCpy(ref szPreSpecSeqNo, sTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
					TrFuncs.StrNCpy(ref szPreRuleNum, sTask.cRuleNo, CONST_LEN_RULE);

					cTarget1 = tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001","I","X");
					cTarget2 = tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + "0002","I","X");

					szBirthday = string.Empty;
					szPreMprscGrantNo = string.Empty;
					// Only the first nSujinCnt entries of s_Mynae are searched, and the first
					// match wins. With no match, both strings stay empty.
					for(int j = 0; j < nSujinCnt; j++)
					{
						if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, s_Mynae[j].cSpecSeqNo, CONST_LEN_ILYUN) == 0)
						{
							TrFuncs.StrNCpy(ref szBirthday, s_Mynae[j].cDiagFrDt, CONST_LEN_DATE);
							TrFuncs.StrNCpy(ref szPreMprscGrantNo, s_Mynae[j].cPatJuminNo, CONST_LEN_CBNUM);
							break;
						}
					}

					age = tr_Expert_gc_get_age(szBirthday, szPreMprscGrantNo);
				}

				// Target 1 takes priority, so with both found only the ceiling of 4 is tested.
				// Example with target 2 alone and quantity 2: age 70 gives 2 > 1 and "04", age 40
				// passes. Age exactly 65 uses the limit of 2.
				if(cTarget1 != 'Y' && cTarget2 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "B", "X");
				}
				else if(cTarget1 == 'Y')
				{
					if(sTask.sItem.fDdMqtyExecFreq > 4)
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "B", "X");
					}
				}
				else if(cTarget2 == 'Y')
				{
					if( age > 65)
					{
						if(sTask.sItem.fDdMqtyExecFreq > 1)
							tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "04", "B", "X");
					}
					else
					{
						if(sTask.sItem.fDdMqtyExecFreq > 2)
							tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "03", "B", "X");
					}
				}

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Flags a line whose statement lacks the "0001" match under the "I" lookup. It uses "02"
		/// when the same key matches under "B" and the CONST_STR_PREC_01 code otherwise.
		/// </summary>
		private int tr_expert_check_3119040001(S_TASK[] sPrmTaskArr)
		{
			char        cTarget1    = 'N';
			char        cTarget2    = 'N';

			S_TASK      sTask;
			int         i;

			string      szPreRuleNum = "".PadRight(CONST_LEN_RULE);
			string      szPreSpecSeqNo = "".PadRight(CONST_LEN_ILYUN);

			// 2. 로직체크
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}

			i = 0;
			sTask = sPrmTaskArr[i];

			do
			{
				if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, szPreSpecSeqNo, CONST_LEN_ILYUN) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, szPreRuleNum, CONST_LEN_RULE) != 0)
				{
					TrFuncs.StrNCpy(ref szPreSpecSeqNo, sTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
					TrFuncs.StrNCpy(ref szPreRuleNum, sTask.cRuleNo, CONST_LEN_RULE);

					cTarget1 = tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001","I","X");

					// Same "0001" key as target 1, but looked up with "B" instead of "I".
					cTarget2 = tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001","B","X");
				}

				if(cTarget1 != 'Y')
				{
					if(cTarget2 =='Y')
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "B", "X");
					}
					else
					{
						tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "B", "X");
					}
				}

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}
		/// <summary>
		/// Tests age first, then the "0001" lookup, then a daily dose ceiling built from per-code
		/// strengths.
		/// </summary>
		private int tr_expert_check_3119050001(S_TASK[] sPrmTaskArr)
		{
			int         nSang           = 0;
			char        cYn             = 'N';

			S_TASK      sTask;
			int         i;

			string      szPreSpecSeqNo = "".PadRight(CONST_LEN_ILYUN);

			int         iSang = 0;

			i = 0;
			sTask = sPrmTaskArr[i];

			// 정렬
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}

			// 2. 로직체크
			i = 0;
			// Read again after the optional sort so the loop starts at the sorted first element.
			sTask = sPrmTaskArr[i];

			do
			{
				if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, szPreSpecSeqNo, CONST_LEN_ILYUN) != 0)
				{
					TrFuncs.StrNCpy(ref szPreSpecSeqNo, sTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);

					// nSang holds the tr_Expert_gc_get_age result.
					nSang = tr_Expert_gc_get_age(sTask);

					cYn = tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001","I","X");
				}

				switch(sTask.sItem.cMainCompnCd) 
				{ 
					case "489601ACH":
						iSang = 10;
						break;
					case "489602ACH":
						iSang = 18;
						break;
					case "489603ACH":
						iSang = 25;
						break;
					case "489604ACH":
						iSang = 40;
						break;
					case "489605ACH":
						iSang = 60;
						break;
					case "489606ACH":
						iSang = 80;
						break;
					default:
						iSang = 0;
						break;
				}

				// Age below 6 is flagged "02" before the lookup or dose is looked at, so such
				// lines never reach the "03" test.
				if(nSang < 6)
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "B", "X");
				}
				else if(cYn != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "B" , "X");					
				}
				else if(sTask.sItem.fDdMqtyExecFreq * iSang > 100)
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "03", "B" , "X");					
				}

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}
		/// <summary>
		/// Compares a running execution count per statement and rule with the day figure that
		/// tr_Expert_ge_inoutday gives for the statement.
		/// </summary>
		private int tr_expert_check_3119200001(S_TASK[] sPrmTaskArr)
		{
			char        cTarget1    = 'N';

			string      szPreRuleNum    = "".PadRight(CONST_LEN_RULE);
			string      szPreSpecSeqNo  = "".PadRight(CONST_LEN_ILYUN);

			S_TASK      sTask;
			int         i;
			int         sungCnt = 0;

			double      dNoNum1 = 0;

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			// 2. 로직체크
			i = 0;
			sTask = sPrmTaskArr[i];

			do
			{
				if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, szPreSpecSeqNo, CONST_LEN_ILYUN) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, szPreRuleNum, CONST_LEN_RULE) != 0)
				{
					TrFuncs.StrNCpy(ref szPreSpecSeqNo, sTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
					TrFuncs.StrNCpy(ref szPreRuleNum, sTask.cRuleNo, CONST_LEN_RULE);

					sungCnt = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);
					cTarget1 = tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001","I","X");
					// The running count starts from the prior count fetched with "T", not from 0.
					dNoNum1 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001", "X", "T");
				}

				// Example: prior 10, limit 20, lines of 5 then 8. The first line reaches 15 and
				// passes; the second reaches 23 > 20 and gets the message.
				dNoNum1 += sTask.sItem.lMdcnExecFreq;

				if(cTarget1 != 'Y')
				{
					// Without target 1, the line is flagged whatever its count.
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "B", "X");					
				}
				else if(dNoNum1 > sungCnt)
				{
					tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "X" ,'1');
				}

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}
		/// <summary>
		/// For statements with a positive prior count under "3119210001", it checks the JT007
		/// special record and flags problems with the fixed code "31192101" through jojung_insert.
		/// </summary>
		private int tr_expert_check_3119210001(S_TASK[] sPrmTaskArr)
		{
			double      dNoNum1 = 0;

			S_TASK      sTask;
			int         i;

			string      szWhereVal = string.Empty;
			string[]    arraySpecialVal;
			string      szPreSpecSeqNo = "".PadRight(CONST_LEN_ILYUN);
			string      szPreRuleNo = "".PadRight(CONST_LEN_RULE);

			string      szDiagCd = string.Empty;
			string      szId = string.Empty;
			string      dbDate = string.Empty;

			long        lDate = 0;
			double      targetTexVal = 0;
			long        targetTexVal2 = 0;

			// 2. 로직체크
			i = 0;
			sTask = sPrmTaskArr[i];

			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}

			// 2. 로직체크
			i = 0;
			sTask = sPrmTaskArr[i];

			do
			{
				if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, szPreSpecSeqNo, CONST_LEN_ILYUN) != 0)
				{
					TrFuncs.StrNCpy(ref szPreSpecSeqNo, sTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);

					dNoNum1 = tr_expert_sunhaeng_exists(sTask, "3119210001", "X", "Y");
					dbDate = tr_Expert_ge_get_from_end_date(sTask.sItem);

					// A from-date that sorts before the cutoff breaks out of the whole do-while,
					// so neither this line nor any later line is checked in this call.
					if(TrFuncs.StrNCmp(dbDate, "20141001", 8) < 0)
					{
						break;
					}
				}

				// Unlike 3119020001, these checks run only when the prior count is positive and
				// flag through jojung_insert, not a message.
				if(dNoNum1 > 0)
				{
					szWhereVal = string.Empty;

					//특수정보(JT007) 검색
					if(tr_expert_special_fetch(sTask, "JT007", 'L', ref szWhereVal) != 'Y')
					{
						// A missing JT007 record sends a message, not an insert.
						tr_expert_jrnae_msg(sTask, "31192101", "N" ,'1');
					}
					else
					{
						arraySpecialVal = szWhereVal.Split('/');

						if(arraySpecialVal.Length >= 6)
						{
							lDate = TrFuncs.StrToLong(arraySpecialVal[0], true);

							targetTexVal = arraySpecialVal[2].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToDouble(arraySpecialVal[2], true);
							targetTexVal2 = arraySpecialVal[4].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToLong(arraySpecialVal[4], true);
							if(arraySpecialVal[2] == ".")
							{
								arraySpecialVal[2] = string.Empty;
							}

							// Field 0 is compared against the 26-day limit here. The allowed
							// ranges are narrower than in 3119020001: field 2 must be 2 to 3 and
							// field 4 must be 4 to 7.
							if(lDate > 26)
							{
								tr_expert_jrnae_jojung_insert(sTask, "31192101", "B" ,"X");
							}
							else if(!(targetTexVal >= 2 && targetTexVal <= 3) && arraySpecialVal[2].Trim() != string.Empty)
							{
								tr_expert_jrnae_jojung_insert(sTask, "31192101", "B" ,"X");
							}
							else if(!(targetTexVal2 >= 4 && targetTexVal2 <= 7) && arraySpecialVal[4].Trim() != string.Empty)
							{
								tr_expert_jrnae_jojung_insert(sTask, "31192101", "B" ,"X");
							}
							else if(arraySpecialVal[2].Trim() == string.Empty && arraySpecialVal[4].Trim() == string.Empty)
							{
								tr_expert_jrnae_jojung_insert(sTask, "31192101", "B" ,"X");
							}
						}
					}
				}

				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Groups lines like 3119020001, then takes one of three paths per line. Missing both
		/// targets gets the base code. Target 2 alone outside clause "U" gets a message. Otherwise
		/// the JT007 record is checked, which adds a day-span test against the from-date.
		/// </summary>
		private int tr_expert_check_3119220001(S_TASK[] sPrmTaskArr)
		{
			char        cTarget1 = 'N';
			char        cTarget2 = 'N';

			double      dNoNum1 = 0;

			S_TASK      sTask;
			int         i;

			string      specialTxtVal = string.Empty;
			string[]    arraySpecialVal;

			string      szPreSpecSeqNo  = "".PadRight(CONST_LEN_ILYUN);
			string      szPreRuleNum    = "".PadRight(CONST_LEN_RULE);
			string      szPreMprscGrantNo = "".PadRight(CONST_LEN_CBNUM);
			string      szFromDate = string.Empty;
			string      szToDate = string.Empty;

			long        lDate = 0;
			double      targetTexVal = 0;
			long        targetTexVal2 = 0;

			// 정렬
			if(cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt, 1);
			}

			// 2. 로직체크
			i = 0;
			sTask = sPrmTaskArr[i];
			
			do
			{
				if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, szPreSpecSeqNo, CONST_LEN_ILYUN) != 0 || TrFuncs.StrNCmp(sTask.cRuleNo, szPreRuleNum, CONST_LEN_RULE) != 0
					|| TrFuncs.StrNCmp(sTask.sItem.cMprscGrantNo, szPreMprscGrantNo, CONST_LEN_CBNUM) != 0)
				{
					TrFuncs.StrNCpy(ref szPreSpecSeqNo, sTask.sItem.cSpecSeqNo, CONST_LEN_ILYUN);
					TrFuncs.StrNCpy(ref szPreRuleNum, sTask.cRuleNo, CONST_LEN_RULE);
					TrFuncs.StrNCpy(ref szPreMprscGrantNo, sTask.sItem.cMprscGrantNo, CONST_LEN_CBNUM);

					// szToDate from this call is overwritten by field 1 of the special record
					// before it is used.
					tr_Expert_ge_get_from_end_date(sTask.sItem, ref szFromDate, ref szToDate);

					cTarget1 = tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001","I","X");

					cTarget2 = tr_expert_sang_exists_check(sTask,TrFuncs.MidX(sTask.cRuleNo,1,6) + "0002","I","X");

					dNoNum1 = tr_expert_sunhaeng_exists(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "0001", "X", "Y");
				} 

				if(cTarget1 != 'Y' && cTarget2 != 'Y')
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "B", "X");					
				}
				else if(cTarget1 != 'Y' && cTarget2 == 'Y' && sTask.sItem.cSpecClauseCd.Trim() != "U")
				{
					// Target 2 alone with clause "U" skips this and goes on to the special-info
					// path.
					tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "04", "N" ,'1');
				}
				else if(3 != TrPublic.loginInfo.iUseGubun)
				{
					specialTxtVal = string.Empty;

					//특수정보(JT007) 검색
					if(tr_expert_special_fetch(sTask, "JT007", 'L', ref specialTxtVal) != 'Y' && dNoNum1 == 0)
					{
						tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + CONST_STR_PREC_01, "N" ,'1');
					}
					else
					{
						arraySpecialVal = specialTxtVal.Split('/');

						if(arraySpecialVal.Length >= 6)
						{
							lDate = TrFuncs.StrToLong(arraySpecialVal[0], true);

							targetTexVal = arraySpecialVal[2].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToDouble(arraySpecialVal[2], true);
							targetTexVal2 = arraySpecialVal[4].Trim().Equals(string.Empty) ? 0 : TrFuncs.StrToLong(arraySpecialVal[4], true);
							if(arraySpecialVal[2] == ".")
							{
								arraySpecialVal[2] = string.Empty;
							}
							// Field 1 of the special record replaces szToDate and becomes one end
							// of the day count below.
							szToDate = arraySpecialVal[1].Trim();

							// With dNoNum1 nonzero every "02" test fails, so only the day-count
							// test can fire.
							if(lDate > 26 && dNoNum1 == 0)
							{
								tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "N" ,'1');
							}
							else if(arraySpecialVal[2].Trim() != string.Empty && !(targetTexVal >= 1 && targetTexVal <= 3) && dNoNum1 == 0)
							{
								tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "N" ,'1');
							}
							else if(arraySpecialVal[4].Trim() != string.Empty && !(targetTexVal2 >= 3 && targetTexVal2 <= 7) && dNoNum1 == 0)
							{
								tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "N" ,'1');
							}
							else if(arraySpecialVal[2].Trim() == string.Empty && arraySpecialVal[4].Trim() == string.Empty && dNoNum1 == 0)
							{
								tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "02", "N" ,'1');
							}
							else if(TrFuncs.GetDayCnt(szToDate, szFromDate) > 365)
							{
								// Reached only when no "02" test fired: a GetDayCnt result above
								// 365 gives the "03" message.
								tr_expert_jrnae_msg(sTask, TrFuncs.MidX(sTask.cRuleNo,1,6) + "03", "N" ,'1');
							}
						}
					}
				}
				i++;

				if(i >= sPrmTaskArr.Length)
				{
					break;
				}

				sTask = sPrmTaskArr[i];

			} while(TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}
	}
}
