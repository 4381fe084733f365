/*
 * Runs rule checks that each walk a task array as groups of consecutive tasks sharing the first
 * five characters of sItem.cSpecSeqNo, until a task's first ten characters of cRuleNo no longer
 * match strRuleNum. Each method keeps the start index and code of the current group. When the code
 * changes, it may first settle the finished group, then loads per-group limits and flags through
 * the class's lookup helpers, and then judges each following row of that group. Over-limit rows
 * may have lMdcnExecFreq lowered and be recorded through tr_expert_jrnae_jojung_insert; other
 * findings go through the message helpers. Several methods sort first when cIsSort is 'Y', and
 * every method returns 0.
 */
using System;
using Torvero;

namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		/// <summary>
		/// Per group, sums the counts of active rows into nJubiSuryo before any row is judged. Each
		/// active row then gets at most one of four outcomes from the duplicate flags and day
		/// counts, plus possible daily-quantity records. This method changes no row values itself.
		/// </summary>
		private int tr_expert_check_0504020001(S_TASK[] sPrmTaskArr)
		{
			//************************************
			// 성분명처방 : 약614-중복(주사+구강)인경우
			//************************************
			/* 초기값 Setting */
			double 	fSangFreq1  = 0;  	//중복약품1추적변수
			double 	fSangFreq2  = 0;  	//중복약품2추적변수
			double 	fSunFreq1  	= 0;  	//해당일수추적변수
			double 	fSunFreq2  	= 0;  	//해당일수추적변수
			int	 	bSujuAmt	= 0;	//투약일수
			int	 	nNameCnt	= 0;	//체크성분수
			int		nNotSpecIlsuB	= 0;	//TCT-YJGS 예외 제약사(B) 체크
			int		nNotSpecIlsuM	= 0;	//TCT-YJGS 예외 제약사(M) 체크
			int	 	nJubiSuryo	= 0;	//조제별투여량
			// The three lists get one slot per task, and at least 51. They are indexed through
			// nNameCnt, which grows by one per group.
			double[] ttSuryoList = new double[Math.Max(51, sPrmTaskArr.Length)];
			int[] ttInoutDayList = new int[ttSuryoList.Length];
			string[] tSpecSeqnoList = new string[ttSuryoList.Length];

			string szCheckClsList;
			char cCheckSpecSangFlg1 = 'X';	//구강내복-주사 구분
			char cCheckSpecSangFlg2 = 'X';	//구강내복-구강내복 구분
			char cCheckSpecSangFlg3 = 'X';	//구강내복-TB&SELT 구분
			char cCheckSpecIlsu = 'N';		//TCT-YJGS 예외체크
			string szSpecIlsu = string.Empty;
			string[] szSpecIlsuSplit;
			S_TASK pt_task, pt_task1;
			int i, j;

			string szPreDivCd = "".PadRight (5);

			j = i = 0;
			pt_task = sPrmTaskArr[i];
			pt_task1 = sPrmTaskArr[j];

			/* 초기 변수명 setting */
			for (int k = 0; k < 51; k++)
			{
				ttInoutDayList[k] = 0;
				ttSuryoList[k] = 0;
				tSpecSeqnoList[k] = "";
			}

			szCheckClsList = "";
			nJubiSuryo = 0;

			// Grouping below joins only consecutive tasks with the same code, so this call decides
			// what counts as one group.
			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			// Index 0 is read again after the optional sort so the walk starts from the array as
			// it stands after that call.
			j = i = 0;
			pt_task = sPrmTaskArr[i];
			pt_task1 = sPrmTaskArr[j];

			while (true)
			{
				// Entered only when the rule number or the code changes. The first test ends the
				// walk, so the else branch handles a code change. szPreDivCd starts as five
				// spaces, so the first task with a different code opens the first group.
				if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
				{
					if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					else if (TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
					{
						/* 새로운 성분I CODE */
						nJubiSuryo = 0;
						TrFuncs.StrNCpy(ref szPreDivCd, pt_task.sItem.cSpecSeqNo, 5);
						// One slot is used per group. The lists have a slot per task, so every
						// group fits.
						TrFuncs.StrNCpy(ref tSpecSeqnoList[nNameCnt++], pt_task.sItem.cSpecSeqNo, 5);
						if (tr_Expert_ge_clause_cls(szPreDivCd) != '1')
						{
							szCheckClsList = szCheckClsList + TrFuncs.MidX(szPreDivCd, 1, 7);
						}

						// bSujuAmt is the group's day count, the limit that nJubiSuryo plus
						// fSunFreq1 or fSangFreq2 is compared with below.
						bSujuAmt = tr_Expert_ge_inoutday(pt_task.sItem.cSpecSeqNo);
						tr_expert_sang_cnt(sPrmTaskArr, i, "X");
						// These three flags and four frequencies are looked up once per group and
						// drive every row decision in that group.
						cCheckSpecSangFlg1 = tr_expert_sang_exists_check(pt_task, "0504020001", "I", "X");
						cCheckSpecSangFlg2 = tr_expert_sang_exists_check(pt_task, "0504020002", "I", "X");
						cCheckSpecSangFlg3 = tr_expert_sang_exists_check(pt_task, "0504020003", "I", "X");
						fSangFreq1 = tr_expert_sunhaeng_exists(pt_task, "0504020001", "X", "T");
						fSangFreq2 = tr_expert_sunhaeng_exists(pt_task, "0504020002", "X", "T");
						fSunFreq1 = tr_expert_sunhaeng_exists(pt_task, "0504020003", "X", "T");
						fSunFreq2 = tr_expert_sunhaeng_exists(pt_task, "0504020004", "X", "Y");
						nNotSpecIlsuB = nNotSpecIlsuM = 0;
						cCheckSpecIlsu = tr_expert_special_fetch(pt_task, "JT001", 'L', ref szSpecIlsu);
						if (cCheckSpecIlsu == 'Y')
						{
							cCheckSpecIlsu = 'N';
							// The JT001 value is a list separated by "/". A "B" or "M" entry marks
							// the B or M exception. These flags are cleared for each group.
							szSpecIlsuSplit = szSpecIlsu.Split("/".ToCharArray());
							for (int k = 0; k < szSpecIlsuSplit.Length; k++)
							{
								if (szSpecIlsuSplit[k].ToString() == "B")
								{
									nNotSpecIlsuB = 1;
								}
								else if (szSpecIlsuSplit[k].ToString() == "M")
								{
									nNotSpecIlsuM = 1;
								}
							}
						}
					}

					/* 주사량 cal */
					pt_task1 = pt_task;
					// Scans ahead with its own cursor and sums lMdcnExecFreq over rows whose daily
					// quantity times count is positive. This runs only on a code change, so each
					// row is later checked against the full group total, not a running one.
					// Example: counts 3, 0 and 2 give 5.
					j = i;
					while (TrFuncs.StrNCmp(pt_task1.cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(pt_task1.sItem.cSpecSeqNo, szPreDivCd, 5) == 0)
					{
						if (pt_task1.sItem.fDdMqtyExecFreq * pt_task1.sItem.lMdcnExecFreq > 0)
						{
							nJubiSuryo += (int)pt_task1.sItem.lMdcnExecFreq;
						}
						j++;
						if (j >= sPrmTaskArr.Length)
						{
							break;
						}
						pt_task1 = sPrmTaskArr[j];
					}
				}

				// Only rows whose daily quantity times count is positive are judged; the others
				// are passed over.
				if ((pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq) > 0)
				{
					// JT001 is read again per row, but with a plain substring test: any value
					// containing "B" sets the B flag, and "M" is tested only when no "B" is found.
					// Flags set here stay set for the rest of the group.
					cCheckSpecIlsu = tr_expert_special_fetch(pt_task, "JT001", 'L', ref szSpecIlsu);
					if (cCheckSpecIlsu == 'Y')
					{
						cCheckSpecIlsu = 'N';
						if (szSpecIlsu.IndexOf("B") > -1)
						{
							nNotSpecIlsuB = 1;
						}
						else if (szSpecIlsu.IndexOf("M") > -1)
						{
							nNotSpecIlsuM = 1;
						}
					}

					// First match wins. If neither flag 1 nor flag 2 is 'Y', 05040201 is recorded.
					// Flag 1 alone with a nonzero fSangFreq1 gives 05040202. Otherwise a total
					// over the day count gives message 1; for example, nJubiSuryo 5 plus fSunFreq1
					// 3 is 8, above a bSujuAmt of 7. Otherwise a zero fSunFreq2 gives message 2.
					if (cCheckSpecSangFlg1 != 'Y' && cCheckSpecSangFlg2 != 'Y')
					{
						tr_expert_jrnae_jojung_insert(pt_task, "05040201", "B", "X");
					}
					else if (cCheckSpecSangFlg1 == 'Y' && cCheckSpecSangFlg2 != 'Y' && fSangFreq1 != 0)
					{
						tr_expert_jrnae_jojung_insert(pt_task, "05040202", "B", "X");
					}
					else if ((nJubiSuryo + fSunFreq1) > bSujuAmt && fSunFreq1 > 0)
					{
						tr_expert_jrnae_msg(pt_task, "05040201", "X", '1');
					}
					else if (fSunFreq2 == 0)
					{
						tr_expert_jrnae_msg(pt_task, "05040201", "X", '2');
					}

					// Independent of the chain above. Applies when flag 2 is set, or flag 1 is set
					// with a zero fSangFreq1.
					if (cCheckSpecSangFlg2 == 'Y' || (cCheckSpecSangFlg1 == 'Y' && fSangFreq1 == 0))
					{
						// Needs a nonzero fSangFreq2. The group total plus it above the day count
						// records 05040203, e.g. 5 + 3 > 7.
						if (fSangFreq2 != 0 && (nJubiSuryo + fSangFreq2) > bSujuAmt)
						{
							tr_expert_jrnae_jojung_insert(pt_task, "05040203", "B", "X");
						}

						// A daily quantity above 2 records 05040205 whatever the exception flags.
						// Above 1, it does so only when neither the B nor the M exception is set.
						if (pt_task.sItem.fDdMqtyExecFreq > 2)
						{
							tr_expert_jrnae_jojung_insert(pt_task, "05040205", "B", "X");
						}
						else if (pt_task.sItem.fDdMqtyExecFreq > 1 && nNotSpecIlsuB == 0 && nNotSpecIlsuM == 0)
						{
							tr_expert_jrnae_jojung_insert(pt_task, "05040205", "B", "X");
						}
						else if (pt_task.sItem.fDdMqtyExecFreq > 1 && cCheckSpecSangFlg3 != 'Y' && nNotSpecIlsuB == 0 && nNotSpecIlsuM == 0)
						{
							tr_expert_jrnae_jojung_insert(pt_task, "05040206", "B", "X");
						}

						// Stores the group total in the current group's slot; nNameCnt is already
						// one past it.
						ttSuryoList[nNameCnt - 1] = nJubiSuryo;
					}

				} // end of if (pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq > 0) 

				// Past the last element a default S_TASK is compared on the next pass; the loop
				// leaves only through the rule-number break.
				i++;
				if (i >= sPrmTaskArr.Length)
				{
					pt_task = new S_TASK();
				}
				else
				{
					pt_task = sPrmTaskArr[i];
				}
			} // 각 task별 LOOP END

			return 0;
		}

		/// <summary>
		/// Skipped entirely when cBohoAge is 'Y'. Settles each finished group with that group's
		/// values. Per active row, a joosa flag of 'N' gives a message, while 'Y' caps the KK058
		/// and KK158 counts separately by the group's day count. Any other flag leaves the row
		/// alone.
		/// </summary>
		private int tr_expert_check_0505010001(S_TASK[] sPrmTaskArr)
		{
			//************************************
			// 성분명처방 : 약609-블루온(비아그라) 조제제한
			//************************************
			char cCheckUnins = 'X';
			char cCheckSpec1 = 'N';
			char cCheckSpec2 = 'N';
			double fKk58Freq = 0;
			double fKk158Freq = 0;
			int bKK158_AMT = 0;
			double fKK158_res = 0;		// KK158 예외 처리
			string szFrDt;
			string szToDt;
			int nInOutDays;
			int nCutAmt = 0;
			int nKk58Cnt = 0;
			int nAge = 0;
			S_TASK pt_task;
			int i, j;
			string szPreDivCd = "".PadRight(5);

			if (cBohoAge == 'Y')
			{
				return 0;
			}

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			j = i = 0;
			pt_task = sPrmTaskArr[i];
			S_TASK pt_task1 = sPrmTaskArr[j];

			int bKK058_AMT = 0;
			double fKK058_res = 0;		// KK058 예외 처리

			fKK158_res = bKK158_AMT = 0;
			szFrDt = "";
			szToDt = "";
			nInOutDays = 0;
			while(true)
			{
				if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
				{
					// These settle the group that just ended, before its values are replaced. On
					// the first pass every value tested here is 0, so nothing fires. A count of
					// 999 turns off both total checks, which need fKk58Freq to be 0 and compare
					// quantity totals with nKk58Cnt.
					if (nKk58Cnt != 999 && fKK058_res > nKk58Cnt && fKk58Freq == 0)
					{
						tr_expert_jrnae_msg_all(sPrmTaskArr, j, szPreDivCd, "KK058", "05050103", "X", '1');
					}

					if (nKk58Cnt != 999 && fKK158_res > nKk58Cnt && fKk58Freq == 0)
					{
						tr_expert_jrnae_msg_all(sPrmTaskArr, j, szPreDivCd, "KK158", "05050103", "X", '1');
					}

					// Reported for the whole group from index j when the age is above 1, neither
					// frequency was found and neither special code matched.
					if (nAge > 1 && fKk158Freq == 0 && fKk58Freq == 0 && cCheckSpec1 != 'Y' && cCheckSpec2 != 'Y')
					{
						tr_expert_jrnae_apit_rtn(sPrmTaskArr, j, szPreDivCd, "ALL", "A", 0, "05050101", "B", "X");
					}

					if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					else if (TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
					{
						TrFuncs.StrNCpy(ref szPreDivCd, pt_task.sItem.cSpecSeqNo, 5);

						tr_Expert_ge_get_from_end_date(pt_task.sItem, ref szFrDt, ref szToDt);

						cCheckUnins = tr_expert_joosa_flag(szPreDivCd);

						tr_expert_sunhaeng_exists(pt_task, "0505010001", "X", "Y");
						tr_expert_sunhaeng_exists(pt_task, "0505010002", "X", "Y");
						fKk58Freq = tr_expert_sunhaeng_exists(pt_task, "0505010003" , "X" , "Y");
						fKk158Freq = tr_expert_sunhaeng_exists(pt_task, "0505010004" , "X" , "Y");

						nInOutDays = tr_Expert_ge_inoutday(szPreDivCd);
						tr_Expert_ge_clause_cls(szPreDivCd);
						nKk58Cnt = tr_expert_injung_uninjung_age_cnt(pt_task, 1, "I");
						nAge = tr_Expert_gc_get_age(pt_task);

						// A 'Y' from either fetch suppresses the group-level 05050101 return.
						cCheckSpec1 = tr_expert_special_fetch(pt_task, "MT027", "", false);
						cCheckSpec2 = tr_expert_special_fetch(pt_task, "MT002", "V191|V192|V193", false);
					}
					// j marks the new group's first row for the group-wide calls made when it
					// closes, and the totals restart for each group.
					j = i;

					bKK058_AMT = 0;
					fKK058_res = 0 ;
					fKK158_res = bKK158_AMT = 0;
				}

				if ((pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq) > 0 )
				{
					if (cCheckUnins == 'N')
					{
						tr_expert_jrnae_msg(pt_task, "05050102", "X", '1');
						// 제외 약품
					}
					else if (cCheckUnins == 'Y')
					{			
						if (TrFuncs.StrNCmp(pt_task.sItem.cDivCd, "KK058", 5) == 0)
						{
							// bKK058_AMT keeps uncut counts, so once over the day count, every
							// later row is cut by the whole excess. Continuing the example below,
							// a next row of 2 makes 9, the excess is 4, and the row drops to 0.
							bKK058_AMT += (int)pt_task.sItem.lMdcnExecFreq;
							// Daily quantity times count, the total that the group-close check
							// compares with nKk58Cnt.
							fKK058_res += pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq;

							// Cuts the excess above the day count (nInOutDays) from this row. The cut is
							// capped at what the row holds. For example, nInOutDays 5, earlier rows 4,
							// this row 3: total 7, cut 2, row left with 1.
							if (bKK058_AMT > nInOutDays)
							{
								nCutAmt = bKK058_AMT - nInOutDays;
								if (nCutAmt > pt_task.sItem.lMdcnExecFreq)
								{
									pt_task.sItem.lMdcnExecFreq = 0;
								}
								else
								{
									//한번호 삭감량 계신
									pt_task.sItem.lMdcnExecFreq -= nCutAmt;
								}
								tr_expert_jrnae_jojung_insert(pt_task, "05050102", "B", "X");
							}
						}

						// Same capping as for KK058, with separate running totals; a row matching
						// neither code is not limited.
						if (TrFuncs.StrNCmp(pt_task.sItem.cDivCd, "KK158", 5) == 0)
						{
							bKK158_AMT += (int)pt_task.sItem.lMdcnExecFreq;
							fKK158_res += pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq;

							if (bKK158_AMT > nInOutDays)
							{
								nCutAmt = bKK158_AMT - nInOutDays;
								if (nCutAmt > pt_task.sItem.lMdcnExecFreq)
								{
									pt_task.sItem.lMdcnExecFreq = 0;
								}
								else
								{
									//한번호 삭감량 계신
									pt_task.sItem.lMdcnExecFreq -= nCutAmt;
								}

								tr_expert_jrnae_jojung_insert(pt_task, "05050102", "B", "X");
							}
						}
					}
				}

				i++;
				if (i >= sPrmTaskArr.Length)
				{
					pt_task = new S_TASK();
				}
				else
				{
					pt_task = sPrmTaskArr[i];
				}
			} // 각 task별 LOOP END

			return 0;
		}

		/// <summary>
		/// Derives three allowances per group. one_amt and two_amt are counts divided by 3 and
		/// rounded up; three_amt is the day count less the count behind two_amt. Rows are judged by
		/// where the group's date strings fall against fixed values, and over-limit rows are cut
		/// through running totals in lMdcnExecFreq, sometimes after folding the daily quantity into
		/// the count.
		/// </summary>
		private int tr_expert_check_0506010001(S_TASK[] sPrmTaskArr)
		{
			//************************************
			// 성분명처방 : 약603-(을지레펙손주사)
			//                     -(휴비라액) 토큰체크(2003.3.1)
			//************************************
			string szFromDt, szToDt;
			char cCheckDate = 'X', cCheckSameDate = 'X', cCheckChgDate = 'X';
			int bOneIbwon = 0, bErrCount = 0, bSpecCls = 0;
			int one_amt, nArr, k2, k3;
			int bJubiAmt2 = 0, bJubiAmt1 = 0, two_amt = 0, three_amt = 0, bArr1 = 0;
			double fFreq = 0, fSunFreq1 = 0, fSunFreq2 = 0, fSameFreq = 0, fFreq2 = 0;
			S_TASK pt_task, pt_task1;
			int i, j;
			string szPreDivCd = "".PadRight(5);

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			j = i = 0;
			pt_task = sPrmTaskArr[i];
			pt_task1 = sPrmTaskArr[j];

			int nCnt = 0;
			double first_amt = 0;

			k3 = k2 = nArr = one_amt = 0;

			szFromDt="";
			szToDt="";
			while(true)
			{
				if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
				{
					if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					else if (TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
					{
						nCnt = 0;
						TrFuncs.StrNCpy(ref szPreDivCd, pt_task.sItem.cSpecSeqNo, 5);
						bSpecCls = tr_Expert_ge_clause_cls(szPreDivCd);
						cCheckDate = tr_expert_joosa_flag(szPreDivCd);
						bErrCount = tr_Expert_ge_inoutday(szPreDivCd);
						fSunFreq1 = tr_expert_sunhaeng_exists(pt_task, "0506010001", "X", "Y");
						fSunFreq2 = tr_expert_sunhaeng_exists(pt_task, "0506010002", "X", "Y");

						// one_amt is the day count divided by 3, rounded up: 10 gives 4, 9 gives
						// 3. It is set only when the date lookup returns 0; otherwise the earlier
						// value stays.
						if (tr_Expert_ge_get_from_end_date(pt_task.sItem, ref szFromDt, ref szToDt) == 0)
						{
							if ( (bErrCount % 3) != 0 )
							{
								one_amt = (bErrCount / 3) + 1;
							}
							else
							{
								one_amt = (bErrCount / 3);
							}
						}

						bOneIbwon = tr_expert_one_ibwon(szPreDivCd);

						// bJubiAmt1 comes from one of three sources. It is 0 when szFromDt
						// compares above the fixed string. For clause class 49 it is a day count
						// between szFromDt and that string. Otherwise it is a count of marks in
						// s_Mynae.
						if (TrFuncs.StrNCmp(szFromDt, "19970105", 8) > 0)
						{
						    bJubiAmt1 = 0;
						}
						else if (bSpecCls == 49)
						{
							bJubiAmt1 = TrFuncs.GetDayCnt(szFromDt, "19970105");
						}
						else
						{
							bJubiAmt1 = 0;
							k2 = 0;

							// Counts '1' characters in the first five positions of cSecVistDt for
							// each s_Mynae entry with this group's code. The k3 > 4 break caps the
							// scan at five positions; a value starting 10110 adds 3.
							while (k2 < nSujinCnt)
							{
								if (TrFuncs.StrNCmp(s_Mynae[k2].cSpecSeqNo, szPreDivCd, 5) == 0)
								{
									k3 = 0;
									while (k3 < 31)
									{
										if (k3 > 4)
										{
											break;
										}
										else if (s_Mynae[k2].cSecVistDt[k3] == '1')
										{
											bJubiAmt1++;
										}
										k3++;
									}
								}
								k2++;
							}
						}

						// two_amt is bJubiAmt1 divided by 3, rounded up, e.g. 7 gives 3.
						if (bJubiAmt1 % 3 != 0)
					   	{
							two_amt = (bJubiAmt1 / 3) + 1;
						}
					   	else
						{
							two_amt = (bJubiAmt1 / 3);
						}

						// three_amt becomes the day count left after bJubiAmt1, or 0 when szToDt
						// compares below the fixed string. Day count 10 and bJubiAmt1 7 give 3.
						if (TrFuncs.StrNCmp(szToDt, "19970105", 8) < 0)
					   	{
							bJubiAmt2 = 0;
						}
					   	else
					   	{
							bJubiAmt2 = (int)(bErrCount) - bJubiAmt1;
						}

						three_amt = bJubiAmt2;
					}

					// Scans the group ahead. first_amt is the group's total quantity, and
					// fSameFreq is the part on rows whose cUnCostChgDt equals szFromDt.
					// cCheckSameDate becomes 'Y' if any other row carries the fixed change date.
					pt_task1 = pt_task;
					j = i;

					// The running totals used for row cuts restart with each group.
					first_amt = fSameFreq = fFreq = fFreq2 = 0;
					bArr1 = 0;
					cCheckSameDate = 'X';

					while (TrFuncs.StrNCmp(pt_task1.cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(pt_task1.sItem.cSpecSeqNo, szPreDivCd, 5) == 0)
					{
						first_amt += (pt_task1.sItem.fDdMqtyExecFreq * pt_task1.sItem.lMdcnExecFreq);
						if (TrFuncs.StrNCmp(pt_task1.sItem.cUnCostChgDt, szFromDt, 8) == 0)
						{
							fSameFreq += (pt_task1.sItem.fDdMqtyExecFreq * pt_task1.sItem.lMdcnExecFreq);
						}
						else if (TrFuncs.StrNCmp(pt_task1.sItem.cUnCostChgDt, "19970106", 8) == 0)
						{
							cCheckSameDate = 'Y';
						}

						j++;
						if (j >= sPrmTaskArr.Length)
						{
							break;
						}
						pt_task1 = sPrmTaskArr[j];
					} // 각 고시일자별 LOOP END

					pt_task1 = pt_task;
					j = i;
				}

				if ((pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq) > 0)
				{
					// Says whether this row's change date equals the group's start date string; it
					// selects between the two cut paths below.
					if (TrFuncs.StrNCmp(pt_task.sItem.cUnCostChgDt, szFromDt, 8) == 0)
					{
						cCheckChgDate = 'Y';
					}
					else
					{
						cCheckChgDate = 'X';
					}

					// First match wins: two lookup-based messages first, then three date cases
					// chosen by 8-character comparison of szToDt and szFromDt with fixed strings.
					if (cCheckDate == 'N' && fSunFreq2 == 0) // 매핑 테이블 == 'x' 고시개정일자 !NULL
					{
						tr_expert_jrnae_msg(pt_task, "05060101", "X", '1');
					}
					else if (fSunFreq1 == 0) // 고시개정일자 NULL
					{
						tr_expert_jrnae_msg(pt_task, "05060102", "X", '1');
					}
					else if (TrFuncs.StrNCmp(szToDt, "19970106", 8) < 0)	// 투약  시작일 비교
					{
						// Applies when the group total exceeds one_amt. Class 50 and a nonzero
						// bOneIbwon only give messages. Otherwise fFreq2 accumulates each row, and
						// the part above one_amt is cut from the row that crosses it and from all
						// later rows.
						if (one_amt < first_amt)
						{
							if (bSpecCls == 50)
							{
								tr_expert_jrnae_msg(pt_task, "05060107", "X", '1');
							}
							else if (bOneIbwon != 0)
							{
								tr_expert_jrnae_msg(pt_task, "05060106", "X", '1');
							}
							else
							{
								fFreq2 += pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq;

								if (one_amt < fFreq2)
								{
									// A daily quantity above 1 is folded into the count so the cut
									// works in single units: daily 2 and count 3 become count 6
									// with daily 1. The cast applies to the daily quantity alone,
									// so its fraction is dropped.
									if (pt_task.sItem.fDdMqtyExecFreq > 1)
									{
										pt_task.sItem.lMdcnExecFreq = (int)pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq;
										pt_task.sItem.fDdMqtyExecFreq = 1;
									}

									// Example: one_amt 4 and rows of 3 then 6 units. fFreq2
									// reaches 9, the excess of 5 is cut, and the second row keeps
									// 1.
									nArr = (int)(fFreq2 - one_amt);
									if (nArr > pt_task.sItem.lMdcnExecFreq)
									{
										pt_task.sItem.lMdcnExecFreq = 0;
									}
									else
									{
										pt_task.sItem.lMdcnExecFreq -= nArr;
									}
									tr_expert_jrnae_jojung_insert(pt_task, "05060101", "B", "X");
								}
							}
						}
					}
					else if (TrFuncs.StrNCmp(szFromDt, "19970106", 8) < 0)
					{
						// With the fixed change date present, any daily quantity above 1 becomes 1
						// before the count checks.
						if (cCheckSameDate == 'Y' && pt_task.sItem.fDdMqtyExecFreq > 1)
						{
							pt_task.sItem.fDdMqtyExecFreq = 1;
							tr_expert_jrnae_jojung_insert(pt_task, "05060106", "B", "X");
						}

						// Without the change date, only a message is possible, when first_amt
						// exceeds three_amt plus two_amt. With it, cuts happen only once fSameFreq
						// exceeds two_amt. Rows on the start date are held to two_amt for class 49
						// without bOneIbwon; rows on other dates are held to three_amt.
						if (cCheckSameDate != 'Y')
						{
							if ((three_amt + two_amt) < first_amt)
							{
								tr_expert_jrnae_msg(pt_task, "05060103", "X", '1');
							}
						}
						else if (fSameFreq > two_amt)
						{
							if (cCheckChgDate == 'Y')
							{
								if (bSpecCls == 49)
								{
									if (bOneIbwon != 0)
									{
										tr_expert_jrnae_msg(pt_task, "05060105", "X", '1');
									}
									else
									{
										fFreq += (pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq);
										if (pt_task.sItem.fDdMqtyExecFreq > 1)
										{
											pt_task.sItem.lMdcnExecFreq = (int)pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq;
											pt_task.sItem.fDdMqtyExecFreq = 1;
										}

										if (two_amt < fFreq)
									   	{
											nArr = (int)fFreq - two_amt;
											if (nArr > pt_task.sItem.lMdcnExecFreq)
											{
												pt_task.sItem.lMdcnExecFreq = 0;
											}
											else
											{
												pt_task.sItem.lMdcnExecFreq -= nArr;
											}
											tr_expert_jrnae_jojung_insert(pt_task, "05060105", "B", "X");
										}
									}
								}
								else
								{
									tr_expert_jrnae_msg(pt_task, "05060104", "X", '1');
								}
							}

							if (cCheckChgDate != 'Y')
					 		{
								// bArr1 counts only rows off the start date. Example: three_amt 3
								// and counts 2 then 4 give bArr1 6, a cut of 3, and the row keeps
								// 1.
								bArr1 += (int)pt_task.sItem.lMdcnExecFreq;
								if (three_amt < bArr1)
								{
									nArr = bArr1 - three_amt;
									if (nArr > pt_task.sItem.lMdcnExecFreq)
								   	{
										pt_task.sItem.lMdcnExecFreq = 0;
									}
								   	else
								   	{
										pt_task.sItem.lMdcnExecFreq -= nArr;
									}
									tr_expert_jrnae_jojung_insert(pt_task, "05060104", "B", "X");
								}
							}
						}
						
					}
					else if (TrFuncs.StrNCmp(szToDt, "19990101", 8) < 0)
					{
						// Each daily quantity above 1 becomes 1. The running count nCnt is held to
						// bErrCount by cutting the excess from the crossing row and from later
						// ones.
						if (pt_task.sItem.fDdMqtyExecFreq > 1)
						{
							pt_task.sItem.fDdMqtyExecFreq = 1;
							tr_expert_jrnae_jojung_insert(pt_task, "05060102", "B", "X");
						}

						nCnt += (int)pt_task.sItem.lMdcnExecFreq;

						if (nCnt > bErrCount)
						{
							nArr = nCnt - bErrCount;
							if (nArr > pt_task.sItem.lMdcnExecFreq)
						   	{
								pt_task.sItem.lMdcnExecFreq = 0;
							}
						   	else
						   	{
								pt_task.sItem.lMdcnExecFreq -= nArr;
							}
							tr_expert_jrnae_jojung_insert(pt_task, "05060103", "B", "X");
						}
					}
				} //  if ((pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq) > 0)

				i++;
				if (i >= sPrmTaskArr.Length)
				{
					pt_task = new S_TASK();
				}
				else
				{
					pt_task = sPrmTaskArr[i];
				}
			} // 각 task별 LOOP END

			return 0;
		}

		/// <summary>
		/// Performs no check and always returns 0.
		/// </summary>
		private int tr_expert_check_0507010001(S_TASK[] sPrmTaskArr)
		{
			//************************************
			// 성분명처방 : 약619(정신지체환자 한달 처방량 115,000원 이하)
			//************************************
			return 0;
		}

		/// <summary>
		/// Does not sort. Groups break on a change of code or of cDivCd. A finished group has its
		/// counts trimmed so their sum fits the day count nChokFreq, and J0043 groups may get one
		/// of two group-wide results. A code whose tr_expert_jikgoon_cnt is below 1 ends the method
		/// at once, leaving later tasks unexamined.
		/// </summary>
		private int tr_expert_check_0507030001(S_TASK[] sPrmTaskArr)
		{
			//************************************
			// 성분명처방 : 약631-파랭(주)의 KE생리식염수(J0043)
			//************************************
			int nCnt = 0, nChokFreq = 0, nCount = 0, nTot = 0;
			S_TASK pt_task1, pt_task2;
			int i;
			string szFrDt, szToDt;
			int nDayCount = 9999, nDayCount1 = 9999;
			S_TASK pt_task3;
			int j, k;
			string szPreDateCd = "".PadRight (5);

			string szDivCd = "";

			j = i = 0;
			pt_task1 = sPrmTaskArr[i];
			pt_task2 = sPrmTaskArr[j];

			szFrDt = "";
			szToDt = "";

			// pt_task2/j and pt_task3/k both mark the current group's first row: j drives the trim
			// pass, and k drives the J0043 calls.
			pt_task3 = pt_task1;
			k = i;

			while(true)
			{
				// On the first pass nCnt and nChokFreq are both 0 and both day counts are 9999, so
				// nothing is trimmed or reported.
				if (TrFuncs.StrNCmp(pt_task1.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pt_task1.sItem.cSpecSeqNo, szPreDateCd, 5) != 0 || TrFuncs.StrNCmp(pt_task1.sItem.cDivCd, szDivCd, 5) != 0)
				{
					// Trims before the keys are replaced, because the do-while still compares with
					// the finished group's szPreDateCd and szDivCd. nTot is the number of units
					// left. With a day count of 5 and counts 3 then 4, the first row keeps 3 and
					// leaves 2, the second row is cut to 2, and any later row to 0.
					if (nCnt > nChokFreq)
					{
						nTot = nChokFreq;
						do
						{
							if ((pt_task2.sItem.fDdMqtyExecFreq * pt_task2.sItem.lMdcnExecFreq) > 0)
							{
								if(nTot < 1)
								{
									pt_task2.sItem.lMdcnExecFreq = 0;
									tr_expert_jrnae_jojung_insert(pt_task2, "05070302", "B", "X");
								}
								else
								{
									if(pt_task2.sItem.lMdcnExecFreq > nTot)
									{
										pt_task2.sItem.lMdcnExecFreq = nTot;
										tr_expert_jrnae_jojung_insert(pt_task2, "05070302", "B", "X");
									}
									nTot -= (int)pt_task2.sItem.lMdcnExecFreq;
								}
							}
							j++;
							if (j >= sPrmTaskArr.Length)
							{
								break;
							}
							pt_task2 = sPrmTaskArr[j];
						} while(TrFuncs.StrNCmp(pt_task2.cRuleNo, strRuleNum, 10) == 0 && TrFuncs.StrNCmp(pt_task2.sItem.cSpecSeqNo, szPreDateCd, 5) == 0 && TrFuncs.StrNCmp(pt_task2.sItem.cDivCd, szDivCd, 5) == 0);
					}

					if (TrFuncs.StrNCmp(pt_task3.sItem.cDivCd, "J0043", 5) == 0)
					{
						// A day count of 0 or 9999 is ignored, and the first count takes
						// precedence over the second.
						if (nDayCount != 0 && nDayCount != 9999)
						{
							tr_expert_jrnae_apit_rtn(sPrmTaskArr, k, szPreDateCd, "ALL", "A", 0, "05070303", "B", "X");
						}
						else if (nDayCount1 != 0 && nDayCount1 != 9999)
						{
							tr_expert_jrnae_msg_all(sPrmTaskArr, k, szPreDateCd, "J0043", "05070302", "X", '1');
						}
					}
					
					if (TrFuncs.StrNCmp(pt_task1.cRuleNo, strRuleNum, 10) != 0) // end of function 
					{
						break;
					}
					else if (TrFuncs.StrNCmp(pt_task1.sItem.cSpecSeqNo, szPreDateCd, 5) != 0)
					{
						TrFuncs.StrNCpy(ref szPreDateCd, pt_task1.sItem.cSpecSeqNo, 5);
						nCount = tr_expert_jikgoon_cnt(pt_task1, CONST_LEN_KWA_PHAR);
						if (nCount < 1)
						{
							return 0;
						}
						nCnt = 0;
						nTot = 0;

						nChokFreq = tr_Expert_ge_inoutday(szPreDateCd);
						nDayCount = tr_expert_injung_uninjung_age_cnt(pt_task1, 8, "I", true);
						nDayCount1 = tr_expert_injung_uninjung_age_cnt(pt_task1, 8, "I", false);
						tr_Expert_ge_get_from_end_date(pt_task1.sItem, ref szFrDt, ref szToDt);
					}

					// A new cDivCd within the same code restarts the counts.
					if (TrFuncs.StrNCmp(pt_task1.sItem.cDivCd, szDivCd, 5) != 0)
				   	{
						nCnt = 0;
						nTot = 0;
					}

					pt_task2 = pt_task1;
					j = i;

					pt_task3 = pt_task1;
					k = i;
				}

				if ((pt_task1.sItem.fDdMqtyExecFreq * pt_task1.sItem.lMdcnExecFreq) > 0)
				{
					// szDivCd follows the last active row, and the boundary test compares each
					// task with it.
					TrFuncs.StrNCpy(ref szDivCd, pt_task1.sItem.cDivCd, 5);
					nCnt += (int)pt_task1.sItem.lMdcnExecFreq;

					// When szFrDt compares below the fixed string, a daily quantity above 1
					// becomes 1 and is recorded.
					if (pt_task1.sItem.fDdMqtyExecFreq > 1 && TrFuncs.StrNCmp(szFrDt, "20150901", 8) < 0)
					{
						pt_task1.sItem.fDdMqtyExecFreq = 1;
						tr_expert_jrnae_jojung_insert(pt_task1, "05070301", "B", "X");
					}
				}

				i++;
				if (i >= sPrmTaskArr.Length)
				{
					pt_task1 = new S_TASK();
				}
				else
				{
					pt_task1 = sPrmTaskArr[i];
				}
			} // end of til	

			return 0;
		}

		/// <summary>
		/// Does not sort. Per group, sums count times daily quantity times a unit price. The price
		/// comes from the first of nine cPrecId keys found; with no key it is 0 and the row adds
		/// nothing. A sum over lHanAmt reports 05070501 for the whole group from index j.
		/// </summary>
		private int tr_expert_check_0507050001(S_TASK[] sPrmTaskArr)
		{
			//************************************
			// 성분명처방 : 약637-64건의 성분명처방 상한액 적용, 상한액 3,000,000원 
			//************************************
			int nPrice = 0;
			long lHanAmt = 3000000;
			double fTmpSumAmt = 0;
			S_TASK pt_task;
			int i, j;
			string szPreDivCd = "".PadRight(5);

		   	j = i = 0;
			pt_task = sPrmTaskArr[i];
			S_TASK pt_task1 = sPrmTaskArr[j];

			while(true)
			{
				if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
				{
					// Settles the ended group; on the first pass the sum is 0, so no message is
					// sent.
					if (fTmpSumAmt > lHanAmt)
					{
						tr_expert_jrnae_msg_all(sPrmTaskArr, j, szPreDivCd, "ALL", "05070501", "X", '1');
					}

					if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					else if (TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
					{
						TrFuncs.StrNCpy(ref szPreDivCd, pt_task.sItem.cSpecSeqNo, 5);
					}
					// The sum restarts for every group.
					fTmpSumAmt = 0;
					j = i;
				}

				if ( (pt_task.sItem.fDdMqtyExecFreq * pt_task.sItem.lMdcnExecFreq) > 0)
				{
					nPrice = 0;
					if ( pt_task.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_01) )
					{
						nPrice = CONST_LEN_COMCERN_DANWI_01;
					}
					else if ( pt_task.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_02) )
					{
						nPrice = CONST_LEN_COMCERN_DANWI_02;
					}
					else if ( pt_task.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_03) )
					{
						nPrice = CONST_LEN_COMCERN_DANWI_03;
					}
					else if ( pt_task.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_04) )
					{
						nPrice = 100000;
					}
					else if ( pt_task.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_05) )
					{
						nPrice = CONST_LEN_COMCERN_DANWI_05;
					}
					else if ( pt_task.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_06) )
					{
						nPrice = CONST_LEN_COMCERN_DANWI_06;
					}
					else if ( pt_task.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_07) )
					{
						nPrice = CONST_LEN_COMCERN_DANWI_07;
					}
					else if ( pt_task.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_08) )
					{
						nPrice = CONST_LEN_COMCERN_DANWI_08;
					}
					else if (pt_task.sItem.cPrecId.ContainsKey(CONST_STR_COMCERN_09))
					{
						nPrice = CONST_LEN_COMCERN_DANWI_09;
					}
					// Example: count 10, daily 2 and price 200000 give 4,000,000, over the
					// 3,000,000 cap.
					fTmpSumAmt += pt_task.sItem.lMdcnExecFreq * pt_task.sItem.fDdMqtyExecFreq * nPrice;
				}

				i++;
				if (i >= sPrmTaskArr.Length)
				{
					pt_task = new S_TASK();
				}
				else
				{
					pt_task = sPrmTaskArr[i];
				}
			} // 각 task별 LOOP END

			return 0;
		}

		/// <summary>
		/// Works only at group level. Per code, the check helper is asked with the task's own rule
		/// number, and an 'N' reports 05070701 for the whole group when it ends. Rows are not
		/// examined, and the starting 'X' keeps the first boundary silent.
		/// </summary>
		private int tr_expert_check_0507070001(S_TASK[] sPrmTaskArr)
		{
			//************************************
			// 성분명처방 : 약634-하복부초음파촬영 후 조영제(이오헥솔, 이오파미돌 ) 처방 여부 체크
			// 2003.1.13
			//************************************
			char cCheckSpec = 'X';
			S_TASK pt_task;
			int i, j;
			string szPreDivCd = "".PadRight(5);

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			j = i = 0;
			pt_task = sPrmTaskArr[i];
			S_TASK pt_task1 = sPrmTaskArr[j];

			while(true)
			{
				if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
				{
					if (cCheckSpec == 'N')
					{
						tr_expert_jrnae_msg_all(sPrmTaskArr, j, szPreDivCd, "ALL", "05070701", "X", '1');
					}

					if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					else if (TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
					{
						TrFuncs.StrNCpy(ref szPreDivCd, pt_task.sItem.cSpecSeqNo, 5);
						cCheckSpec = tr_expert_sang_exists_check(pt_task, pt_task.cRuleNo, "I", "X");
					}

					j = i;
				}

				i++;
				if (i >= sPrmTaskArr.Length)
				{
					pt_task = new S_TASK();
				}
				else
				{
					pt_task = sPrmTaskArr[i];
				}
			} // 각 task별 LOOP END

			return 0;
		}

		/// <summary>
		/// Same group-level shape. An 'N' from the check reports 05080101 for the group; otherwise
		/// both frequencies being nonzero after conversion reports 05080102. The starting values
		/// 'X' and 0 keep the first boundary silent.
		/// </summary>
		private int tr_expert_check_0508010001(S_TASK[] sPrmTaskArr)
		{
			//************************************
			// 성분명처방 : 약644-레토로비어프탈산주사 18cc 이상 주사시 일반진료행위료(I 0010 001) 산정, 
			//            :               23cc 이상 주사시 향정신성의약품관리료(I 0010 012) 산정 여부 체크
			// 2004.10.29
			//************************************
			char cCheckSpec = 'X';
			int cCheckSpecJubsu = 0;
			int cCheckSpecSangTab = 0;
			S_TASK pt_task;
			int i, j;
			string szPreDivCd = "".PadRight(5);

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			j = i = 0;
			pt_task = sPrmTaskArr[i];
			S_TASK pt_task1 = sPrmTaskArr[j];

			while (true)
			{
				if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0 || TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
				{
					if (cCheckSpec == 'N')
					{
						tr_expert_jrnae_msg_all(sPrmTaskArr, j, szPreDivCd, "ALL", "05080101", "X", '1');
					}
					else if (cCheckSpecJubsu != 0 && cCheckSpecSangTab != 0)
					{
						tr_expert_jrnae_msg_all(sPrmTaskArr, j, szPreDivCd, "ALL", "05080102", "X", '1');
					}

					if (TrFuncs.StrNCmp(pt_task.cRuleNo, strRuleNum, 10) != 0)
					{
						break;
					}
					else if (TrFuncs.StrNCmp(pt_task.sItem.cSpecSeqNo, szPreDivCd, 5) != 0)
					{
						TrFuncs.StrNCpy(ref szPreDivCd, pt_task.sItem.cSpecSeqNo, 5);
						cCheckSpec = tr_expert_sang_exists_check(pt_task, pt_task.cRuleNo, "I", "X");
						// The cast to int drops any fraction, so a frequency of 0.5 counts as 0 in
						// the test above.
						cCheckSpecJubsu = (int)tr_expert_sunhaeng_exists(pt_task, "0508010001", "X", "Y");
						cCheckSpecSangTab = (int)tr_expert_sunhaeng_exists(pt_task, "0508010002", "X", "Y");
					}

					j = i;
				}

				i++;
				if (i >= sPrmTaskArr.Length)
				{
					pt_task = new S_TASK();
				}
				else
				{
					pt_task = sPrmTaskArr[i];
				}
			} // 각 task별 LOOP END

			return 0;
		}
	}
}
