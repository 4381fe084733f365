/*
 * Applies claim-check rules to an array of S_TASK items, with one method for each rule number held
 * in strRuleNum. Each method sorts the array first when cIsSort is 'Y', then walks it from index
 * 0. It groups consecutive items by the five-character statement key cSpecSeqNo, sometimes also by
 * the ten-character rule number, and stops when the rule number changes or the array ends. At the
 * start of each group it loads facts about the statement through shared helpers such as
 * tr_expert_sunhaeng_exists and tr_Expert_ge_clause_cls. It records results per item or per
 * finished group through tr_expert_jrnae_msg, tr_expert_jrnae_jojung_insert,
 * tr_expert_jrnae_msg_all or tr_expert_jrnae_apit_rtn, and most totals are sums of fDdMqtyExecFreq
 * * lMdcnExecFreq.
 */
using System;


namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		#region  Checking
		
		/// <summary>
		/// Compares each statement's dose-times-frequency total with the limit from
		/// tr_Expert_ge_inoutday. This happens only when tr_Expert_ge_boho_check gave 'Y',
		/// CONST_CHAR_ORGTYPE is 'Y' and the clause class is '2'. The comparison runs when a group
		/// closes, so it always concerns the previous statement, and j still holds that statement's
		/// first index.
		/// </summary>
		private int tr_expert_check_0119020001(S_TASK[] sPrmTaskArr)
		{
			int nMaxTerm = 0;
			char cInOut = ' ';
			char cClauseCls = ' ';
			S_TASK sKeyTaskBuf, sTaskBuf;
			int i, j;			
			// Starts as five spaces, so the first item always takes the group-change branch;
			// cInOut is still ' ' then, so nothing is reported for that empty group.
			string strKeySeqNo = "".PadRight(5);
			double dSumDayCnt = 0;

			i = j = 0;			
			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			sKeyTaskBuf = sPrmTaskArr[j];
			sTaskBuf = sPrmTaskArr[i];
			
			while(true)
			{
				// A change of rule or statement closes the current group. Example: nMaxTerm 5 with
				// items 2×2 and 1×2 gives 6 > 5, so tr_expert_jrnae_apit_rtn is called for the
				// group from j with limit 5. A sum of 4 gives message 3011, and exactly 5 gives
				// nothing.
				if (TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
				{
					if(cInOut == 'Y' && this.CONST_CHAR_ORGTYPE == 'Y' && cClauseCls == '2')
					{
						if(dSumDayCnt > nMaxTerm)
							tr_expert_jrnae_apit_rtn(sPrmTaskArr, j, strKeySeqNo,"ALL","A",nMaxTerm, "01190201","B","X");
						else if(dSumDayCnt < nMaxTerm)
							tr_expert_mynae_msg(sKeyTaskBuf.sItem.cSpecSeqNo,"3011");
					}

					// The loop may only leave after the closing group has been evaluated, so the
					// rule's last statement is still checked.
					if (TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strRuleNum, 10) != 0)
						break;

					dSumDayCnt = 0;

					sKeyTaskBuf = sTaskBuf;
					// j marks where the new group starts, for the next closing call.
					j = i;
				
					if(TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
					{
						TrFuncs.StrNCpy(ref strKeySeqNo, sTaskBuf.sItem.cSpecSeqNo, 5);
					
						nMaxTerm = tr_Expert_ge_inoutday(sTaskBuf.sItem.cSpecSeqNo);
						cInOut = tr_Expert_ge_boho_check(sTaskBuf.sItem.cSpecSeqNo);
						cClauseCls = tr_Expert_ge_clause_cls(strKeySeqNo);
					}
				}

				// Zero or negative products are left out of the sum.
				if(sTaskBuf.sItem.fDdMqtyExecFreq * sTaskBuf.sItem.lMdcnExecFreq > 0)
					dSumDayCnt = dSumDayCnt + sTaskBuf.sItem.fDdMqtyExecFreq * sTaskBuf.sItem.lMdcnExecFreq;

				i++;
				// Past the end an empty S_TASK is used, so that, when its rule number does not
				// match strRuleNum, the top of the loop evaluates the last group and breaks.
				if(i >= sPrmTaskArr.Length)
					sTaskBuf = new S_TASK();
				else
					sTaskBuf = sPrmTaskArr[i];
			}
			
			return 0;
		}
		
		/// <summary>
		/// Per item it inserts 02 when a record for strRuleNo1 exists, else 03 when one for
		/// strRuleNo2 exists, plus the PREC_01 code when the daily dose exceeds 1. Per statement it
		/// sends code 07 when the summed dose times frequency exceeds 8.
		/// </summary>
		private int tr_expert_check_0121010001(S_TASK[] sPrmTaskArr)
		{
			double dCnt1 = 1;
			S_TASK sKeyTaskBuf, sTaskBuf;
			int i, j;
			double dSumDayCnt = 0;
			double dNhicIng = 0;	
			string strKeySeqNo = "".PadRight(5);

			j = i = 0;
			sKeyTaskBuf = sPrmTaskArr[i];
			sTaskBuf = sPrmTaskArr[j];

			// Both rule numbers take the first six characters of the item at index 0, read before
			// the sorting below, and append 0001 or 0002.
			string strRuleNo1 = TrFuncs.MidX(sKeyTaskBuf.cRuleNo ,1 ,6) + "0001";
			string strRuleNo2 = TrFuncs.MidX(sKeyTaskBuf.cRuleNo ,1 ,6) + "0002";

			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = i = 0;
			sKeyTaskBuf = sPrmTaskArr[i];
			sTaskBuf = sPrmTaskArr[j];
			
			do
			{
				// The 8-day total is checked for the previous statement when the next one starts.
				// The last statement of the rule is checked after the loop ends.
				if(TrFuncs.StrNCmp(sKeyTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
				{
					if(dSumDayCnt > 8)
						tr_expert_jrnae_msg(sKeyTaskBuf, TrFuncs.MidX(sKeyTaskBuf.cRuleNo ,1 ,6) + "07", "N", '1');

					dSumDayCnt = 0;
					TrFuncs.StrNCpy(ref strKeySeqNo, sKeyTaskBuf.sItem.cSpecSeqNo, 5);

					dCnt1 = tr_expert_sunhaeng_exists(sKeyTaskBuf, strRuleNo1, "X", "Y");
					dNhicIng =  tr_expert_sunhaeng_exists(sKeyTaskBuf, strRuleNo2, "X", "Y");
				}

				// dCnt1 takes priority: when both counts are positive only 02 is inserted, and
				// this repeats for every item of the statement.
				if(dCnt1 > 0)
					tr_expert_jrnae_jojung_insert(sKeyTaskBuf, TrFuncs.MidX(sKeyTaskBuf.cRuleNo ,1 ,6) + "02", "B", "X");
                else if (dNhicIng > 0)
					tr_expert_jrnae_jojung_insert(sKeyTaskBuf, TrFuncs.MidX(sKeyTaskBuf.cRuleNo ,1 ,6) + "03", "B", "X");

                if (sKeyTaskBuf.sItem.fDdMqtyExecFreq > 1)
                    tr_expert_jrnae_jojung_insert(sKeyTaskBuf, TrFuncs.MidX(sKeyTaskBuf.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				
				if(sKeyTaskBuf.sItem.fDdMqtyExecFreq * sKeyTaskBuf.sItem.lMdcnExecFreq > 0)
					dSumDayCnt = dSumDayCnt + sKeyTaskBuf.sItem.fDdMqtyExecFreq * sKeyTaskBuf.sItem.lMdcnExecFreq;

				// The item whose rule differs is read into sKeyTaskBuf but not processed, because
				// the while condition ends the loop first.
				i++;
				if(i >= sPrmTaskArr.Length)
					break;
				else
					sKeyTaskBuf = sPrmTaskArr[i];
			}while(TrFuncs.StrNCmp(sKeyTaskBuf.cRuleNo, strRuleNum, 10) == 0);

			// i - 1 is the rule's last item either way: after a break i equals the array length,
			// and after the condition fails i points at another rule's first item. Example: items
			// 1×5 and 2×2 give 9 > 8, so 07 is sent.
			if(dSumDayCnt > 8)
				tr_expert_jrnae_msg(sPrmTaskArr[i - 1], TrFuncs.MidX(sPrmTaskArr[i - 1].cRuleNo ,1 ,6) + "07", "N", '1');

			return 0;
		}

		/// <summary>
		/// Returns 'Y' only when statement cSeqNo has at least one diagnosis whose first three
		/// characters of cSickSym are found by IndexOf in the first list and at least one found in
		/// the second. An entry counted for the first list is not also counted for the second.
		/// </summary>
		private char tr_Expert_lm_get_diag_type2(string cSeqNo)
		{
			int i;
			int nHTCnt = 0;
            int nDMCnt = 0;
			string strBuf = "";

			// Only the first nSangCnt entries of s_SANG are scanned.
			for (i = 0; i < nSangCnt; i++)
			{
				if(TrFuncs.StrNCmp(s_SANG[i].cSpecSeqNo, cSeqNo, 5) == 0)
				{
					TrFuncs.StrNCpy(ref strBuf, s_SANG[i].cSickSym,3);
					if("I10|I11|I12|I13|I15|".IndexOf(strBuf) != -1)
						nHTCnt++;
					else if("E10|E11|E12|E13|E14|".IndexOf(strBuf) != -1)
						nDMCnt++;
				}
			}

			if(nHTCnt > 0 && nDMCnt > 0)
				return 'Y';
			else
				return 'N';
		}

		/// <summary>
		/// Checks rule 0122010001 item by item. Statements of clause class '1' get only 01220101.
		/// Other statements are tested against a date literal, two characters of s_Mynae[0].cYkiho,
		/// the diagnosis check, a prior-record count and the running dose total.
		/// </summary>
		private int tr_expert_check_0122010001(S_TASK[] sPrmTaskArr)
		{
			double dSumVal = 0;
			double dSumDayCnt = 0;
			char cExist = 'Y';
			double dCheopbangCnt = 0;
			double dPrscPubMgtCnt = 0;
			string fromDate, toDate;
			char cLclasSortCd = ' ';
            char cMclasSortCd = ' ';
            char cDrFreeYn = ' ';
			S_TASK sKeyTaskBuf, sTaskBuf;
			int i, j;			
			string strKeySeqNo = "".PadRight(5);

			fromDate = "";
			toDate = "";

			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = i = 0;			
			sKeyTaskBuf = sPrmTaskArr[i];
			sTaskBuf = sPrmTaskArr[j];

			do
			{
				if(TrFuncs.StrNCmp(sKeyTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strKeySeqNo, sKeyTaskBuf.sItem.cSpecSeqNo, 5);
					tr_Expert_ge_get_from_end_date(sKeyTaskBuf.sItem, ref fromDate, ref toDate);
					
					// Tries rule numbers 0122010001 to 0122010011 and stops at the first for which
					// tr_expert_sang_exists_check returns 'Y'; if none does, cExist keeps the
					// eleventh result.
					for(int nRuleSeq = 1; nRuleSeq <= 11; nRuleSeq++)
					{
						cExist = tr_expert_sang_exists_check(sKeyTaskBuf ,"01220100" + (nRuleSeq.ToString()).PadLeft(2, '0') ,"I" ,"X");
						if(cExist == 'Y')
							break;
					}

					dPrscPubMgtCnt = 0;
					dSumVal = 0;
					dCheopbangCnt = tr_expert_sunhaeng_exists(sKeyTaskBuf ,"0122010001" ,"X" ,"Y");
					cLclasSortCd = tr_Expert_ge_clause_cls(strKeySeqNo);
					// Both characters come from s_Mynae[0], so every statement uses the same two
					// values.
					cMclasSortCd = s_Mynae[0].cYkiho[2];
					cDrFreeYn = s_Mynae[0].cYkiho[3];
				}
				
				if(sKeyTaskBuf.sItem.fDdMqtyExecFreq * sKeyTaskBuf.sItem.lMdcnExecFreq > 0)
				{
					dSumVal = dSumVal +  sKeyTaskBuf.sItem.fDdMqtyExecFreq * sKeyTaskBuf.sItem.lMdcnExecFreq;
					// dSumDayCnt is never reset, so it accumulates across every statement of the
					// rule.
					dSumDayCnt = dSumDayCnt + sKeyTaskBuf.sItem.lMdcnExecFreq;					
				}

				// 일투여량
				dPrscPubMgtCnt = dPrscPubMgtCnt + sKeyTaskBuf.sItem.fDdMqtyExecFreq;
				// dPrscPubMgtCnt is a running total within the statement, so once it passes 1
				// every later item is flagged too. Doses of 0.5 and 0.7 flag the second item
				// (1.2).
				if (dPrscPubMgtCnt > 1)
					tr_expert_jrnae_jojung_insert (sKeyTaskBuf ,"01220112" ,"B" ,"X");
				
				if(cLclasSortCd == '1')
					tr_expert_jrnae_jojung_insert(sKeyTaskBuf, "01220101",  "B", "X");
                else
                {
					// A string comparison of fromDate's first eight characters with the literal.
					// When it is greater, 01220105 is inserted unless cMclasSortCd is '3' or both
					// characters are '7'.
					if(TrFuncs.StrNCmp(fromDate, "20030100", 8) > 0)
					{
						if (cMclasSortCd != '3')
						{
							if (!(cMclasSortCd == '7' && cDrFreeYn == '7' ))
								tr_expert_jrnae_jojung_insert(sKeyTaskBuf, "01220105",  "B", "X");
						}
					}

					// Only the first matching case applies. dSumVal is a running total, so
					// products of 1 and 2 make the second item (3 > 2) get 01220104.
					if(cExist != 'Y')
						tr_expert_jrnae_jojung_insert(sKeyTaskBuf, "01220102",  "B", "X");
					else if(dCheopbangCnt == 0)
						tr_expert_jrnae_jojung_insert(sKeyTaskBuf, "01220109",  "B", "X");
					else if(dSumVal > 2)
						tr_expert_jrnae_jojung_insert(sKeyTaskBuf, "01220104",  "B", "X");
                }

				i++;
				if (i >= sPrmTaskArr.Length)
					break;
				else
					sKeyTaskBuf = sPrmTaskArr[i];
			}while(TrFuncs.StrNCmp(sKeyTaskBuf.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}


		/// <summary>
		/// Evaluates each statement using prior counts for rules 0123020001 to 0123020003, the day
		/// counts from tr_Expert_ge_inoutday and tr_Expert_ge_trt_day, and per-item sums. Items are
		/// flagged with 01230204 or 01230205, and the whole group is reported with 01230207 to
		/// 01230209.
		/// </summary>
		private int tr_expert_check_0123020002(S_TASK[] sPrmTaskArr)
		{
			double dCheopbang25High_1Cnt = 0;
			double dCheopbang25High_2Cnt = 0;
			double dCheopbang26higher_if1ML = 0;
			double dCheopbang26higher = 0;
			double dSumCnt = 0;
			int nInOutCount = 0;
			int nTrtDayCnt=0;
			int nHospDayCnt=0;
			int nKwa = 0;
			int nHospDept = 0;
			string cDivCd ="";
			string strKeySeqNo = "".PadRight(5);

			// When TrPublic.loginInfo.iUseGubun is 3 the rule is skipped, before any sorting.
			if(TrPublic.loginInfo.iUseGubun == 3)
				return 0;

			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			S_TASK sTaskBuf;
			int i, j;
			j = i = 0;
			sTaskBuf = sPrmTaskArr[i];
			
			while(true)
			{
				if(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
				{
					// Groups without a positive treatment-day count are not evaluated. With a
					// positive 0123020001 count, more execution days than nHospDayCnt sends
					// 01230208 to all items. Failing that, an AB-code product over 1 calls
					// tr_expert_jrnae_apit_rtn with limit 0.
					if(nTrtDayCnt > 0)	
					{
						if(dCheopbang25High_1Cnt > 0)
						{
                            if ( nInOutCount > nHospDayCnt)
                            {
                                tr_expert_jrnae_msg_all(sPrmTaskArr, j, strKeySeqNo, "ALL", "01230208", "X", '1');
                            }
                            else if ( dCheopbang26higher_if1ML > 1 )
                            {
	                            tr_expert_jrnae_apit_rtn(sPrmTaskArr, j, strKeySeqNo,"ALL","A",0, "01230207","B","X");
                            }
						}
                        else if ( dCheopbang25High_1Cnt == 0 )
                        {
                            // Example: a 0123020002 count of 3, a 0123020003 count of 2 and a sum
                            // of 6 give 6 > 5, so 01230207 goes to every item. A sum of 5 falls
                            // through to the day-count and AB-code tests.
                            if (dCheopbang26higher > 0)
                            {
                                if ( dSumCnt > (dCheopbang25High_2Cnt + dCheopbang26higher) )
                                {
	                                tr_expert_jrnae_msg_all(sPrmTaskArr, j, strKeySeqNo,"ALL","01230207", "X", '1');
                                }
                                else if (nInOutCount > nHospDayCnt)
                                {
	                                tr_expert_jrnae_msg_all(sPrmTaskArr, j, strKeySeqNo,"ALL","01230208", "X", '1');
                                }
                                else if ( dCheopbang26higher_if1ML > 1 )
                                {
	                                tr_expert_jrnae_apit_rtn(sPrmTaskArr, j, strKeySeqNo,"ALL","A",0, "01230207","B","X");
                                }
                            }
                            else if (dCheopbang26higher == 0)
                            {
                                // A zero 0123020002 count never leads to 01230209.
                                if (dCheopbang25High_2Cnt != 0 && dSumCnt > dCheopbang25High_2Cnt)
                                {
                                    tr_expert_jrnae_msg_all(sPrmTaskArr, j, strKeySeqNo, "ALL", "01230209", "X", '1');
                                }
                                else if (dCheopbang26higher_if1ML > 1)
                                {
                                    tr_expert_jrnae_apit_rtn(sPrmTaskArr, j, strKeySeqNo, "ALL", "A", 0, "01230207", "B", "X");
                                }
                            }
                        }
					}

					if(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strRuleNum, 10) != 0)
						break;

					// j marks the new statement's first item for the group-wide calls.
					j = i;

					if(TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
					{
						dCheopbang26higher_if1ML = 0;

						TrFuncs.StrNCpy(ref strKeySeqNo, sTaskBuf.sItem.cSpecSeqNo, 5);

						// rule 0123020001 
						dCheopbang25High_1Cnt = tr_expert_sunhaeng_exists(sTaskBuf, "0123020001", "X", "A");

						// rule 0123020002 
						dCheopbang25High_2Cnt = tr_expert_sunhaeng_exists(sTaskBuf, "0123020002", "X", "A");

						// rule 0123020003 
						dCheopbang26higher = tr_expert_sunhaeng_exists(sTaskBuf, "0123020003", "X", "A");

						// 진료과
						nHospDept = tr_expert_get_hosp_dept(sTaskBuf);

						dSumCnt = 0;
						nInOutCount = 0;

						// 입원일수 구하기
						nHospDayCnt = tr_Expert_ge_inoutday(strKeySeqNo);

						// 진료일수 구하기
						nTrtDayCnt = tr_Expert_ge_trt_day(strKeySeqNo);
			
						tr_expert_jikgoon_cnt(sTaskBuf, CONST_LEN_KWA_PHAR);
						// For clause class '1', hospital days are taken off the treatment days and
						// nHospDayCnt becomes 1, so the 01230208 test then compares execution days
						// with 1. Example: 10 and 4 give nTrtDayCnt 6.
						if (tr_Expert_ge_clause_cls(sTaskBuf.sItem.cSpecSeqNo) == '1')
						{
							nTrtDayCnt = nTrtDayCnt - nHospDayCnt;
							nHospDayCnt = 1;
						}
					}
				}

				if (sTaskBuf.sItem.fDdMqtyExecFreq * sTaskBuf.sItem.lMdcnExecFreq > 0)
				{
					// An item with no treatment days gets 01230204 and stays out of all sums. This
					// path advances and breaks by itself, without the group-end evaluation, which
					// for nTrtDayCnt 0 would report nothing anyway.
					if(nTrtDayCnt == 0)
					{
						tr_expert_jrnae_msg(sTaskBuf, "01230204", "X", '1');

						i++;
						if(i >= sPrmTaskArr.Length)
							break;
						else
							sTaskBuf = sPrmTaskArr[i];

						continue;
					}
                    else if(sTaskBuf.sItem.fDdMqtyExecFreq > 1 && nHospDept < 2)
					{
						sTaskBuf.sItem.fDdMqtyExecFreq = 1;
						tr_expert_jrnae_jojung_insert(sTaskBuf, "01230204", "B", "X");
					}

					// 일투여량 * 투여빈도 총합
					dSumCnt = dSumCnt + sTaskBuf.sItem.fDdMqtyExecFreq * sTaskBuf.sItem.lMdcnExecFreq;
					nInOutCount = nInOutCount + (int)sTaskBuf.sItem.lMdcnExecFreq;

					cDivCd = "";
					// Two characters come from MidX(cDivCd, 4): codes 14 to 19 map to fixed
					// values, and any other code is read as a number. Example: 17 gives 40, so
					// with 30 treatment days and a positive 0123020001 count, 01230205 is sent.
					TrFuncs.StrNCpy(ref cDivCd, TrFuncs.MidX(sTaskBuf.sItem.cDivCd, 4), 2);

					if(TrFuncs.StrNCmp(cDivCd, "14", 2) == 0)
						nKwa = CONST_LEN_KWA_SPDC;
					else if(TrFuncs.StrNCmp(cDivCd, "15", 2) == 0)
						nKwa = CONST_LEN_KWA_DENT;
					else if(TrFuncs.StrNCmp(cDivCd, "16", 2) == 0)
						nKwa = 28;
					else if(TrFuncs.StrNCmp(cDivCd, "17", 2) == 0)
						nKwa = 40;
					else if(TrFuncs.StrNCmp(cDivCd, "18", 2) == 0)
						nKwa = 60;
					else if(TrFuncs.StrNCmp(cDivCd, "19", 2) == 0)
						nKwa = 90;
					else
						nKwa = (int)TrFuncs.StrToInt(cDivCd);

					if(dCheopbang25High_1Cnt > 0 && nKwa > nTrtDayCnt)
						tr_expert_jrnae_msg(sTaskBuf, "01230205", "X", '1');

					switch(sTaskBuf.sItem.cDivCd.Trim())
					{
						case "AB100":
						case "AB200":
						case "AB300":
						case "AB400":
						{
							// The product is overwritten, not added, so the statement's last AB100
							// to AB400 item decides the > 1 tests at group end.
							dCheopbang26higher_if1ML = sTaskBuf.sItem.fDdMqtyExecFreq * sTaskBuf.sItem.lMdcnExecFreq;
							break;
						}
					}
				}

				// As in tr_expert_check_0119020001, an empty S_TASK after the end lets the
				// group-end branch run once more.
				i++;
				if(i >= sPrmTaskArr.Length)
					sTaskBuf = new S_TASK();
				else
					sTaskBuf = sPrmTaskArr[i];
			}

			return 0;
		}

		/// <summary>
		/// Sets a required count per statement and compares it with tr_expert_jikgoon_cnt(sTaskBuf,
		/// 901) for every item, so a shortfall reports each item of the statement.
		/// </summary>
		private int tr_expert_check_0124000001(S_TASK[] sPrmTaskArr)
		{
			char cHospType;
			int nJikgoon_cnt = 0;
			int nRequireCnt = 0;
			S_TASK sKeyTaskBuf, sTaskBuf;
			int j, i;
			string strKeySeqNo = "".PadRight(5);

			j = i = 0;
			sKeyTaskBuf = sPrmTaskArr[i];
			sTaskBuf = sPrmTaskArr[j];

			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = i = 0;
			sKeyTaskBuf = sPrmTaskArr[i];
			sTaskBuf = sPrmTaskArr[j];
			
			do
			{
				// processing
				if(TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strKeySeqNo, sTaskBuf.sItem.cSpecSeqNo, 5);
					
					cHospType = tr_expert_get_hosp_type(sTaskBuf);
					
					// The requirement comes from the statement's first item. 'Y' or 'T' as the
					// first character of cDivCd selects by tr_expert_get_hosp_type: '1', '2' or
					// '4' need 2 and '3' needs 1. Otherwise the second character selects 15, 10, 6
					// or 3, and any other value needs 0.
					if(sTaskBuf.sItem.cDivCd[0] == 'Y' || sTaskBuf.sItem.cDivCd[0] == 'T')
					{
						switch (cHospType)
						{
							case '1' :
							case '2' :
							case '4' :
								nRequireCnt = 2;
								break;
							case '3' :
								nRequireCnt = 1;
								break;
							default  :
								nRequireCnt = 0;
								break;
						}
					}
					else
					{
						switch (sTaskBuf.sItem.cDivCd[1])
						{
							case '1' :
								nRequireCnt = 15;
								break;
							case '2' :
								nRequireCnt = 10;
								break;
							case '3' :
								nRequireCnt = 6;
								break;
							case '4' :
								nRequireCnt = 3;
								break;
							default  :
								nRequireCnt = 0;
								break;
						}
					}
					
					nJikgoon_cnt = tr_expert_jikgoon_cnt(sTaskBuf, 901);
				}
				
				// A negative count with a nonzero requirement sends the PREC_01 code. With a zero
				// requirement, a negative count falls to the second test (-1 < 0) and sends 02.
				// Example: required 6 and count 4 send 02.
				if(nJikgoon_cnt < 0 && nRequireCnt != 0)
					tr_expert_jrnae_msg(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo , 1, 6) + CONST_STR_PREC_01, "N", '1');
				else if(nJikgoon_cnt < nRequireCnt)
					tr_expert_jrnae_msg(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo , 1, 6) + "02", "N", '1');

				j++;
				if(j >= sPrmTaskArr.Length)
					break;
				else
					sTaskBuf = sPrmTaskArr[j];

			}while(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Groups by statement and rule number, and reports every item of a group at level '2' when
		/// no prior record of the derived rule exists.
		/// </summary>
		private int tr_expert_check_0124020001(S_TASK[] sPrmTaskArr)
		{
			double dCheckCnt = 0;
			S_TASK sTaskBuf;
			int j;
			string strKeySeqNo = "".PadRight(5);
			string strKeyRuleNo = "".PadRight(10);

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = 0;
			sTaskBuf = sPrmTaskArr[j];
			
			do
			{
				if(TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0 ||
					TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strKeyRuleNo, 10) != 0)
				{
					TrFuncs.StrNCpy(ref strKeySeqNo, sTaskBuf.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strKeyRuleNo, sTaskBuf.cRuleNo, 10);
				
					// The rule number looked up is the first six characters, then 00, then the two
					// characters RMidX returns; the message code uses the same six characters plus
					// those two.
					dCheckCnt = tr_expert_sunhaeng_exists(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + "00" + TrFuncs.RMidX(sTaskBuf.cRuleNo, 1, 2), "X", "Y");
				}
				
				if(dCheckCnt == 0)
					tr_expert_jrnae_msg(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + TrFuncs.RMidX(sTaskBuf.cRuleNo, 1, 2), "N", '2');
				
				j++;
				if(j >= sPrmTaskArr.Length)
					break;
				else
					sTaskBuf = sPrmTaskArr[j];

			}while(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Checks each item against a limit chosen by the rule's two-character suffix, the clause
		/// class, two special fetches and a prior record for rule 0001. Once the running total
		/// exceeds the limit, it counts fetched entries by their first two characters.
		/// </summary>
		private int tr_expert_check_0124100001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sTaskBuf;
			int j;
			char cFlag = 'N';
			char cFlag2 = 'N';
			char cClauseCls = 'N';
			string strFetchData = string.Empty;
			string strKeySeqNo = "".PadRight(5);
			double dCheckCnt = 0;
			string strRuleNo = "";
			int nCnt = 0;
			Int64 lCheckCnt = 0;
			double dSumDayCnt = 0;
			System.Collections.Hashtable sHashTable = new System.Collections.Hashtable();

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

            if (cIsSort == 'Y')
                tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);

			j = 0;
			sTaskBuf = sPrmTaskArr[j];
			
			do
			{
				// processing
                if (TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
                {
                    TrFuncs.StrNCpy(ref strKeySeqNo, sTaskBuf.sItem.cSpecSeqNo, 5);
                    strFetchData = string.Empty;
                    dSumDayCnt = 0;
                    sHashTable.Clear();

                    cClauseCls = tr_Expert_ge_clause_cls(sTaskBuf.sItem.cSpecSeqNo);
                    dCheckCnt = tr_expert_sunhaeng_exists(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + "0001", "X", "Y");

                    // strRuleNo is refreshed only on a statement change; since the loop stays in
                    // one rule, it always holds that rule's RMidX suffix.
                    strRuleNo = TrFuncs.RMidX(sTaskBuf.cRuleNo, 1, 2);
                }

                cFlag = tr_expert_special_fetch(sTaskBuf, "JT001", 'L', ref strFetchData);
                cFlag2 = tr_expert_special_fetch(sTaskBuf, "JX999", string.Empty, true);

                // A suffix not listed keeps lCheckCnt from the previous item, or 0 for the first
                // item.
                switch (strRuleNo)
                {
                    case CONST_STR_PREC_01:
                        lCheckCnt = 5;
                        break;
                    case "02":
                        lCheckCnt = 3;
                        break;
                    case "03":
                        lCheckCnt = 2;
                        break;
                    case "04":
                        lCheckCnt = 999999;
                        break;
                }

                // Unlike the other checks, zero and negative products are added too.
                dSumDayCnt = dSumDayCnt + sTaskBuf.sItem.fDdMqtyExecFreq * sTaskBuf.sItem.lMdcnExecFreq;

                // Only the first matching case applies, in this order: no prior record for suffix
                // 04, clause class '2', neither fetch flag 'Y', then the count test.
                if (strRuleNo == "04" && dCheckCnt == 0)
                {
                    tr_expert_jrnae_jojung_insert(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
                }
                else if (cClauseCls == '2')
                {
                    tr_expert_jrnae_msg(sTaskBuf, "01241004", "N", '1');
                }
                else if (cFlag != 'Y' && cFlag2 != 'Y')
                {
                    tr_expert_jrnae_msg(sTaskBuf, "01241005", "N", '1');
                }
                else if (dSumDayCnt > lCheckCnt)
                {
                    string[] strTmpArr = strFetchData.Split('/');
                    System.Array.Sort(strTmpArr);

                    foreach (string strTmp in strTmpArr)
                    {
                        // sHashTable is cleared only on a new statement, so counts keep building
                        // across that statement's items. Example: limit 2 and entries AA1/AA2/AA3
                        // give counts 1, 2 and 3; the third sends 012410 plus the suffix, and each
                        // further excess sends it again.
                        if (sHashTable.ContainsKey(TrFuncs.MidX(strTmp, 1, 2)))
                        {
                            // Remove then Add replaces the boxed count with the incremented value.
                            nCnt = (int)sHashTable[TrFuncs.MidX(strTmp, 1, 2)] + 1;
                            sHashTable.Remove(TrFuncs.MidX(strTmp, 1, 2));
                            sHashTable.Add(TrFuncs.MidX(strTmp, 1, 2), nCnt);
                        }
                        else
                        {
                            nCnt = 1;
                            sHashTable.Add(TrFuncs.MidX(strTmp, 1, 2), nCnt);
                        }

                        if (nCnt > lCheckCnt)
                            tr_expert_jrnae_msg(sTaskBuf, "012410" + strRuleNo, "N", '1');
                    }
                }

				j++;
                if (j >= sPrmTaskArr.Length)
                    break;
                else
                    sTaskBuf = sPrmTaskArr[j];

			}while(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Inserts the PREC_01 adjustment for every item of a statement for which
		/// tr_expert_sang_exists_check, called with 'O', finds the rule's 0001 record.
		/// </summary>
		private int tr_expert_check_0124040001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sTaskBuf;
			int j;
			string strKeySeqNo = "".PadRight(5);
			char cExist = 'N';
			bool bClauseSkip = false;

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			do
			{
				// processing
				if(TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strKeySeqNo, sTaskBuf.sItem.cSpecSeqNo, 5);

					// A statement of clause class '2' is left out, and the statements after it
					// are still processed.
					bClauseSkip = (tr_Expert_ge_clause_cls(sTaskBuf.sItem.cSpecSeqNo) == '2');

					cExist = tr_expert_sang_exists_check(sTaskBuf ,TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + "0001", "O", "X");
				}

				if(!bClauseSkip && cExist == 'Y')
					tr_expert_jrnae_jojung_insert(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");

				j++;
				if(j >= sPrmTaskArr.Length)
					break;
				else
					sTaskBuf = sPrmTaskArr[j];

			}while(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strRuleNum, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Checks only statements whose from-date falls on a Saturday; each item of such a
		/// statement without a prior record for its rule is reported at level '2'.
		/// </summary>
		private int tr_expert_check_0124060001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sTaskBuf;
			int j;			
			string strKeySeqNo = "".PadRight(5);
			double dCheckCnt = 0;
			string strKeyRuleNo = string.Empty;
			string fromDate = string.Empty;
			DateTime dt = new DateTime();

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			do
			{
				// processing
				if(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strKeyRuleNo, 10) != 0 || TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strKeySeqNo, sTaskBuf.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strKeyRuleNo, sTaskBuf.cRuleNo, 10);

					fromDate = tr_Expert_ge_get_from_end_date(sTaskBuf.sItem);

					// fromDate is read as year from characters 1 to 4, month from 5 to 6 and day
					// from 7 to 8; parts outside the valid ranges make the DateTime constructor
					// throw ArgumentOutOfRangeException.
					dt = new DateTime( TrFuncs.StrToInt( TrFuncs.MidX(fromDate, 1 ,4 )), TrFuncs.StrToInt( TrFuncs.MidX(fromDate, 5 , 2)), TrFuncs.StrToInt( TrFuncs.MidX(fromDate, 7, 2) ));

					// dCheckCnt is fetched only for Saturdays; on other days it keeps an older
					// value, which the test below never reads because it checks the weekday first.
					if(  dt.DayOfWeek == DayOfWeek.Saturday )
						dCheckCnt = tr_expert_sunhaeng_exists(sTaskBuf, strKeyRuleNo, "X", "Y");
				}
				
				if(dt.DayOfWeek == DayOfWeek.Saturday && dCheckCnt == 0)
					tr_expert_jrnae_msg(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');

				// The loop goes on while the next item has the current group's rule, rather than
				// strRuleNum, so it ends at the first rule change.
				j++;
				if(j >= sPrmTaskArr.Length)
					break;
				else
					sTaskBuf = sPrmTaskArr[j];

			}while(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strKeyRuleNo, 10) == 0);

			return 0;
		}

		/// <summary>
		/// After each item, the statement's running sum is compared with the prior count: above it
		/// inserts PREC_01, below it sends a level '2' message, and equal sends nothing. Example:
		/// count 3 with items 1×2 and 1×2 gives 2 (message), then 4 (insert).
		/// </summary>
		private int tr_expert_check_0124070001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sTaskBuf;
			int j;
			string strKeySeqNo = "".PadRight(5);
			double dCheckCnt = 0;
			string strKeyRuleNo = string.Empty;
			double dSumCnt = 0;

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			do
			{
				// processing
				if(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strKeyRuleNo, 10) != 0 || TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strKeySeqNo, sTaskBuf.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strKeyRuleNo, sTaskBuf.cRuleNo, 10);

					dSumCnt = 0;
					dCheckCnt = tr_expert_sunhaeng_exists(sTaskBuf, strKeyRuleNo, "X", "A");
				}

				dSumCnt = dSumCnt + sTaskBuf.sItem.fDdMqtyExecFreq * sTaskBuf.sItem.lMdcnExecFreq;

				if(dSumCnt > dCheckCnt)
					tr_expert_jrnae_jojung_insert(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				else if (dSumCnt < dCheckCnt)
					tr_expert_jrnae_msg(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + CONST_STR_PREC_01, "N", '2');

				j++;
				if(j >= sPrmTaskArr.Length)
					break;
				else
					sTaskBuf = sPrmTaskArr[j];

			}while(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strKeyRuleNo, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Sends 01240901 for every item when tr_expert_jinryokwa_exists returns 1 for the listed
		/// codes, or when the age from tr_Expert_gc_get_age is below 8.
		/// </summary>
		private int tr_expert_check_0124090001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sTaskBuf;
			int j;
			string strKeySeqNo = "".PadRight(5);
			string strKeyRuleNo = string.Empty;
			double dCheckCnt = 0;
			string strDivCd = "01|02|03|11|20|23";
			int nCnt = 0;
			int nAge = 0;

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			do
			{
				// processing
				if(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strKeyRuleNo, 10) != 0 || TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strKeySeqNo, sTaskBuf.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strKeyRuleNo, sTaskBuf.cRuleNo, 10);

					dCheckCnt = 0;
					tr_expert_sunhaeng_exists(sTaskBuf, strKeyRuleNo, "X", "A");
					nAge = tr_Expert_gc_get_age(sTaskBuf);
					nCnt = tr_expert_jinryokwa_exists(strKeySeqNo, strDivCd);
				}

				dCheckCnt = dCheckCnt + sTaskBuf.sItem.fDdMqtyExecFreq * sTaskBuf.sItem.lMdcnExecFreq;

				// Only a count of exactly 1 triggers here; 2 or more falls through to the age
				// test.
				if(nCnt == 1)
					tr_expert_jrnae_msg(sTaskBuf, "01240901", "X", '2');
				else if(nAge < 8)
					tr_expert_jrnae_msg(sTaskBuf, "01240901", "X", '2');

				j++;
				if(j >= sPrmTaskArr.Length)
					break;
				else
					sTaskBuf = sPrmTaskArr[j];

			}while(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strKeyRuleNo, 10) == 0);

			return 0;
		}

		/// <summary>
		/// Inserts PREC_01 when neither rule 0124110001 nor 0124110002 has a prior record (with "U"
		/// as the fifth argument). Otherwise it inserts 02 once the statement's running
		/// dose-times-frequency sum exceeds the limit from tr_expert_week_chk.
		/// </summary>
		private int tr_expert_check_0124110001(S_TASK[] sPrmTaskArr)
		{
			S_TASK sTaskBuf;
			int j;
			string strKeySeqNo = "".PadRight(5);
			double dCheckCnt = 0;
			string strKeyRuleNo = string.Empty;
			double dSumCnt = 0;

			int nCnt = 0;
			int nFlag2 = 0;
			// The arrays start with one slot per statement up to 31, and strArrSeqNo grows for a
			// 32nd distinct statement or rule group.
			int[] nArrFlag = new int[31];
			int[] nArrFlag2 = new int[31];
			string[] strArrSeqNo = new string[31];

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			if(cIsSort == 'Y')
				tr_expert_process_sort(sPrmTaskArr,ref nTaskCnt,1);

			j = 0;
			sTaskBuf = sPrmTaskArr[j];

			for(int nLoop = 0; nLoop < 31; nLoop++)
			{
				nArrFlag[nLoop] = 0;
				nArrFlag2[nLoop] = 0;
				strArrSeqNo[nLoop] = "";
			}

			do
			{
				// processing
				if(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strKeyRuleNo, 10) != 0 || TrFuncs.StrNCmp(sTaskBuf.sItem.cSpecSeqNo, strKeySeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strKeySeqNo, sTaskBuf.sItem.cSpecSeqNo, 5);
					TrFuncs.StrNCpy(ref strKeyRuleNo, sTaskBuf.cRuleNo, 10);

					if (nCnt >= strArrSeqNo.Length) Array.Resize(ref strArrSeqNo, nCnt + 1);
					// Each new group appends its statement key, so strArrSeqNo holds the keys seen
					// so far, in order, and nCnt their number.
					TrFuncs.StrNCpy(ref strArrSeqNo[nCnt++], strKeySeqNo, 5);

					dSumCnt = 0;
					dCheckCnt = tr_expert_sunhaeng_exists(sTaskBuf, "0124110001", "X", "Y", "U");
				
					if(dCheckCnt == 0)
						dCheckCnt = tr_expert_sunhaeng_exists(sTaskBuf, "0124110002", "X", "Y", "U");

					// tr_expert_week_chk receives the key list, with nArrFlag2[0] set to the
					// number of keys and nArrFlag2[1] set to 1.
					nArrFlag2[0] = nCnt;
					nArrFlag2[1] = 1;

					nFlag2 = tr_expert_week_chk(strArrSeqNo, nArrFlag2);
				}

				dSumCnt = dSumCnt + sTaskBuf.sItem.fDdMqtyExecFreq * sTaskBuf.sItem.lMdcnExecFreq;

				if(dCheckCnt == 0)
					tr_expert_jrnae_jojung_insert(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + CONST_STR_PREC_01, "B", "X");
				else if(nFlag2 < dSumCnt)
					tr_expert_jrnae_jojung_insert(sTaskBuf, TrFuncs.MidX(sTaskBuf.cRuleNo, 1, 6) + "02", "B", "X");

				j++;
				if(j >= sPrmTaskArr.Length)
					break;
				else
					sTaskBuf = sPrmTaskArr[j];

			}while(TrFuncs.StrNCmp(sTaskBuf.cRuleNo, strKeyRuleNo, 10) == 0);

			return 0;
		}
		#endregion	
	}
}
