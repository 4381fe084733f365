/*
 * Answers questions about the current claim's rule-matched prescription rows and its detail lines:
 * whether other specifications share a rule, how often a medication was executed, whether
 * treatment-day limits are met, and injection and fluid quantities. The rule tables prec, aprec
 * and precb, the block sizes in cntSunhaeng, and the detail arrays s_CBNAE, s_JRNAE and exptbase
 * are shared class state, filled before these methods run. prec is read block by block: the first
 * two characters of a rule id choose a block, whose bounds come from summing cntSunhaeng.
 * tr_expert_check_trt_day marks the s_CBNAE rows it uses, so repeated calls see fewer free rows.
 */
using System;
using System.Windows.Forms;


namespace Torvero.BizCheckSpecial
{
    public partial class clsBizCheckSpecial
    {
		
		#region 내부 선언

		/// <summary>
		/// Returns 'Y' when rule prec_id applies to a specification other than cSeqNo, or to more
		/// than one distinct specification; otherwise 'N'. Rows with a zero or negative quantity
		/// product are ignored. aprec is searched first and prec second, and the same counters
		/// carry across both passes.
		/// </summary>
		private char tr_expert_prec_sujin_count(string cSeqNo,string prec_id, string imom)
		{
			int i;
			string j00 = "";
			char cc = 'N';
			int n_temp;
			int n_divno =0;
			int nSunCnt=0;
			int nFirstday = 0, nLastday = 0;
			string si0_temp;

			si0_temp = "";
			n_temp = 0;
			n_divno  = n_temp;
			nLastday = n_temp;
			nFirstday = n_temp;

			// The two-character prefix picks a block of prec. For example, prefix "03" with
			// cntSunhaeng[1]=4, [2]=6 and [3]=5 gives nFirstday 10 and nLastday 15. Prefix 99
			// instead spans from cntSunhaeng[0] up to nTask_SunhaengACnt.
			TrFuncs.StrNCpy(ref si0_temp, prec_id, 2);
			n_divno = TrFuncs.StrToInt(si0_temp);

			if(n_divno != 99)
			{
				i = 1;
				while(i < n_divno)
				{
					nFirstday = nFirstday + cntSunhaeng[i];
					i ++;
				}
				nLastday = nFirstday + cntSunhaeng[n_divno];
			}
			else
			{
				nLastday = nTask_SunhaengACnt;
				nFirstday = cntSunhaeng[0];
			}

			j00 = "";
			i = 0;
			while(i < nTask_SunhaengRCnt)
			{
				if(TrFuncs.StrNCmp(aprec[i].cRuleNo,prec_id,10) == 0)
				{
					if(!(aprec[i].sItem.fDdMqtyExecFreq * aprec[i].sItem.lMdcnExecFreq <= 0d))
					{
						// j00 keeps the specifications already counted as '|'-separated
						// five-character slices, so each specification is counted at most once in
						// either pass.
						if(j00.IndexOf(aprec[i].sItem.cSpecSeqNo) == -1)
						{
							// An imom of 'A' accepts every clause class. Any other value must
							// equal the class returned for the row's specification.
							if(imom[0] == 'A' || tr_Expert_ge_clause_cls(aprec[i].sItem.cSpecSeqNo) == imom[0])
							{
								j00 = j00 + TrFuncs.MidX(aprec[i].sItem.cSpecSeqNo, 1, 5) + "|";
								// cc records that at least one counted specification is not cSeqNo
								// itself.
								if(TrFuncs.StrNCmp(aprec[i].sItem.cSpecSeqNo, cSeqNo, 5) != 0)
								{
									cc = 'Y';
								}
								nSunCnt ++;
							}
						}
					}
				}
				i ++;
			}

			// The prec scan cannot change a result that aprec has already decided, so it is
			// skipped here.
			if(nSunCnt > 1)
			{
				return 'Y';
			}
			else if(nSunCnt == 1 && cc == 'Y')
			{
				return 'Y';
			}

			i = nFirstday;
			while(i < nLastday)
			{
				// The scan stops at the first row whose rule id has a different two-character
				// prefix, even if nLastday has not been reached.
				if(TrFuncs.StrNCmp(prec[i].cRuleNo, prec_id,2) != 0)
				{
					break;
				}
				if(TrFuncs.StrNCmp(prec[i].cRuleNo,prec_id,10) == 0)
				{
					if(!(prec[i].sItem.fDdMqtyExecFreq * prec[i].sItem.lMdcnExecFreq <= 0d))
					{
						if(j00.IndexOf(prec[i].sItem.cSpecSeqNo) == -1)
						{
							if(imom[0] == 'A' || tr_Expert_ge_clause_cls(prec[i].sItem.cSpecSeqNo) == imom[0])
							{
								j00 = j00 + TrFuncs.MidX(prec[i].sItem.cSpecSeqNo, 1, 5) + "|";
								if(TrFuncs.StrNCmp(prec[i].sItem.cSpecSeqNo, cSeqNo, 5) != 0)
								{
									cc = 'Y';
								}
								nSunCnt ++;
							}
						}
					}
				}
				i ++;
			}

			// If cSeqNo was the only specification counted, the answer is 'N'. If exactly one
			// other specification was counted, or two or more were counted, the answer is 'Y'.
			if(nSunCnt == 1 && cc == 'Y')
			{
				return 'Y';
			}

			if(nSunCnt <= 1)
			{
				return 'N';
			}

			return 'Y';
		}

		/// <summary>
		/// Returns 0 for every input. Neither argument is read.
		/// </summary>
		private int tr_expert_wrappimg_fetch(string cSeqNo, string gubn)
		{
			return 0;
		}

		/// <summary>
		/// Returns an execution count for the task at iPrmTaskArr under rule prec_id. For gb 'A' or
		/// 'T' it is the sum of two helper results. Otherwise the method scans prec and then precb
		/// and keeps a running maximum. That maximum is returned only when gb is 'X'; for any other
		/// gb, the last computed group sum is returned.
		/// </summary>
		private double tr_expert_medi_cnt(S_TASK[] sPrmTaskArr, int iPrmTaskArr, string prec_id, string gb)
		{
			string row_div_no, mdcn_eft_div_no;
			string[] mdcn_eft_div_no_arr, div_no_arr;
			string s08_temp;
			char divtp = 'X', mdc = 'X', div = 'X';
			double max_exe_freq = 0d, exe_freq = 0d, tmp = 0d;
			int arr_cnt = 0;
			int i, k;
			string CodePre;
			int idivno;
			int istart = 0, iend = 0;
			string[] sArrCode;
			S_TASK sTask;

			int iArr = iPrmTaskArr;
			sTask = sPrmTaskArr[iArr];

			row_div_no = "";
			mdcn_eft_div_no = "";
			s08_temp = "";

			mdcn_eft_div_no_arr = new string[CONST_LEN_ARRAY];
			div_no_arr = new string[CONST_LEN_ARRAY];

            #region 배열 초기화
            for (int incr = 0; incr < CONST_LEN_ARRAY; incr++)
			{
				mdcn_eft_div_no_arr[incr] = "";
				div_no_arr[incr] = "";
			}
			#endregion

            // s08_temp holds the task's five-character specification key, which is used to match
            // rows in every scan below.
            TrFuncs.StrNCpy(ref s08_temp, sTask.sItem.cSpecSeqNo, 5);
			CodePre = "";
			idivno = 0;
			iend = 0;
			istart = 0;
			TrFuncs.StrNCpy(ref CodePre, prec_id, 2);
			idivno = TrFuncs.StrToInt(CodePre);

			if(idivno != 99)
			{
				i = 1;
				while(i < idivno)
				{
					istart = istart + cntSunhaeng[i];
					i ++;
				}
				iend = istart + cntSunhaeng[idivno];
			}
			else
			{
				iend = nTask_SunhaengACnt;
				istart = cntSunhaeng[0];
			}

			// The 'A' and 'T' modes delegate entirely to the two helpers and skip all grouping
			// below.
			if(gb[0] == 'A' || gb[0] == 'T')
			{
				exe_freq  = tr_expert_sunhaeng_exists(sTask, prec_id, "X", gb);
				tmp = tr_expert_precb_fetch(sPrmTaskArr,iArr, prec_id, "X", gb);
				exe_freq += tmp;
			}
			else
			{
				k = istart;
				while(k < iend)
				{
					if(TrFuncs.StrNCmp(prec_id, prec[k].cRuleNo,10) == 0)
					{
						if(TrFuncs.StrNCmp(s08_temp, prec[k].sItem.cSpecSeqNo,5) == 0)
						{
							divtp = prec[k].sItem.cDivTypeCd[0];
							mdc = prec[k].sItem.cMdcCors[0];
							div = prec[k].sItem.cDivCd[0];
							// These type, route and division combinations are grouped by
							// medication effect number. Each distinct number is summed separately
							// in a later pass.
							if((divtp == '3' && mdc == 'A') || (divtp == '4' && div == 'D') || (divtp == 'C' && mdc == 'A') || (divtp == 'C' && div == 'D'))
							{
								if(mdcn_eft_div_no.IndexOf(prec[k].sItem.cMedcEftDivNo) == -1)
								{
									TrFuncs.StrCat(ref mdcn_eft_div_no, prec[k].sItem.cMedcEftDivNo);
									TrFuncs.StrCat(ref mdcn_eft_div_no, "|");
								}
							}
							else
							{
								if(divtp == '4')
								{
									// For type '4', divisions 'H' and 'K' are grouped by division
									// code instead of by effect number.
									if(div == 'H' || div == 'K')
									{
										if(row_div_no.IndexOf(prec[k].sItem.cDivCd) == -1)
										{
											TrFuncs.StrCat(ref row_div_no, prec[k].sItem.cDivCd);
											TrFuncs.StrCat(ref row_div_no, "|");
										}
									}
									else if(divtp == '3' && mdc == 'C' || (divtp == '4' && (div == 'F' || div == 'J' || div == 'M')))
									{
										// Rows in the remaining listed combinations are not
										// grouped; their execution counts are added straight into
										// the running maximum.
										max_exe_freq = max_exe_freq + prec[k].sItem.lMdcnExecFreq;
									}
								}
								else
								{
									if(divtp == '3' && mdc == 'C' || (divtp == '4' && (div == 'F' || div == 'J' || div == 'M')))
									{
										max_exe_freq = max_exe_freq + prec[k].sItem.lMdcnExecFreq;
									}
								}
							}
						}
					}
					k ++;
				}

				// The '|' list ends with a separator, so splitting it yields an empty last piece.
				// Reading stops at the first empty piece.
				sArrCode = mdcn_eft_div_no.Split("|".ToCharArray());
				arr_cnt = 0;
				for(int incr = 0; incr < sArrCode.Length; incr++)
				{
					if(sArrCode[incr].Length == 0)
						break;
					mdcn_eft_div_no_arr[arr_cnt++] = sArrCode[incr];
				}

				i = 0;
				while(i < arr_cnt)
				{
					exe_freq = 0d;
					k = istart;
					while(k < iend)
					{
						if(TrFuncs.StrNCmp(s08_temp, prec[k].sItem.cSpecSeqNo,5) == 0 && TrFuncs.StrNCmp(prec_id, prec[k].cRuleNo,10) == 0 && TrFuncs.StrCmp(mdcn_eft_div_no_arr[i], prec[k].sItem.cMedcEftDivNo) == 0)
						{
							exe_freq = exe_freq + prec[k].sItem.lMdcnExecFreq;
						}
						k ++;
					}

					// The maximum becomes the largest of the ungrouped total and each group's sum.
					// For example, an ungrouped total of 5, effect group sums 7 and 3, and a
					// division group sum of 4 leave 7.
					if(exe_freq >= max_exe_freq)
					{
						max_exe_freq = exe_freq;
					}
					i ++;
				}

				arr_cnt = 0;
				sArrCode = row_div_no.Split("|".ToCharArray());
				for(int incr = 0; incr < sArrCode.Length; incr++)
				{
					if(sArrCode[incr].Length == 0)
						break;
					div_no_arr[arr_cnt++] = sArrCode[incr];
				}

				i = 0;
				while(i < arr_cnt)
				{
					exe_freq = 0d;
					k = istart;
					while(k < iend)
					{
						if(TrFuncs.StrNCmp(s08_temp, prec[k].sItem.cSpecSeqNo, 5) == 0 && TrFuncs.StrNCmp(prec_id, prec[k].cRuleNo, 10) == 0 && TrFuncs.StrCmp(div_no_arr[i], prec[k].sItem.cDivCd) == 0)
						{
							exe_freq = exe_freq + prec[k].sItem.lMdcnExecFreq;
						}
						k ++;
					}

					if(exe_freq >= max_exe_freq)
					{
						max_exe_freq = exe_freq;
					}
					i ++;
				}

				// The code lists and arrays are reset for precb, but max_exe_freq is not. precb's
				// ungrouped rows therefore add on top of the maximum found in prec.
				row_div_no = "";
				mdcn_eft_div_no = "";

                #region 배열 초기화
                mdcn_eft_div_no_arr = new string[CONST_LEN_ARRAY];
				div_no_arr = new string[CONST_LEN_ARRAY];
				for(int incr = 0; incr < CONST_LEN_ARRAY; incr++)
				{
					mdcn_eft_div_no_arr[incr] = "";
					div_no_arr[incr] = "";
				}
				#endregion

                // precb is scanned in full from index 0, without the block bounds used for prec.
                k = 0;
				while(k < nTask_SunhaengBCnt)
				{
					if(TrFuncs.StrNCmp(prec_id, precb[k].cRuleNo,10) == 0)
					{
						if(TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, precb[k].sItem.cSpecSeqNo,5) == 0)
						{
							divtp = precb[k].sItem.cDivTypeCd[0];
							mdc = precb[k].sItem.cMdcCors[0];
							div = precb[k].sItem.cDivCd[0];
							if((divtp == '3' && mdc == 'A') || (divtp == '4' && div == 'D') || (divtp == 'C' && mdc == 'A') || (divtp == 'C' && div == 'D'))
							{
								if(mdcn_eft_div_no.IndexOf(precb[k].sItem.cMedcEftDivNo) == -1)
								{
									TrFuncs.StrCat(ref mdcn_eft_div_no, precb[k].sItem.cMedcEftDivNo);
									TrFuncs.StrCat(ref mdcn_eft_div_no, "|");
								}
							}
							else
							{
								if(divtp == '4')
								{
									if(div == 'H' || div == 'K')
									{
										if(row_div_no.IndexOf(precb[k].sItem.cDivCd) == -1)
										{
											TrFuncs.StrCat(ref row_div_no, precb[k].sItem.cDivCd);
											TrFuncs.StrCat(ref row_div_no, "|");
										}
									}
									else if(divtp == '3' && mdc == 'C' || (divtp == '4' && (div == 'F' || div == 'J' || div == 'M')))
									{
										max_exe_freq = max_exe_freq + precb[k].sItem.lMdcnExecFreq;
									}
								}
								else
								{
									if(divtp == '3' && mdc == 'C' || (divtp == '4' && (div == 'F' || div == 'J' || div == 'M')))
									{
										max_exe_freq = max_exe_freq + precb[k].sItem.lMdcnExecFreq;
									}
								}
							}
						}
					}
					k ++;
				}

				arr_cnt = 0;
				sArrCode = mdcn_eft_div_no.Split("|".ToCharArray());
				for(int incr = 0; incr < sArrCode.Length; incr++)
				{
					if(sArrCode[incr].Length == 0)
						break;
					mdcn_eft_div_no_arr[arr_cnt++] = sArrCode[incr];
				}

				i = 0;
				while(i < arr_cnt)
				{
					exe_freq = 0d;
					k = 0;
					while(k < nTask_SunhaengBCnt)
					{
						if(TrFuncs.StrNCmp(s08_temp, precb[k].sItem.cSpecSeqNo,5) == 0 && TrFuncs.StrNCmp(prec_id, precb[k].cRuleNo,10) == 0 && TrFuncs.StrCmp(mdcn_eft_div_no_arr[i], precb[k].sItem.cMedcEftDivNo) == 0)
						{
							exe_freq = exe_freq + precb[k].sItem.lMdcnExecFreq;
						}
						k ++;
					}

					if(exe_freq >= max_exe_freq)
					{
						max_exe_freq = exe_freq;
					}
					i ++;
				}

				arr_cnt = 0;
				sArrCode = row_div_no.Split("|".ToCharArray());
				for(int incr = 0; incr < sArrCode.Length; incr++)
				{
					if(sArrCode[incr].Length == 0)
						break;
					div_no_arr[arr_cnt++] = sArrCode[incr];
				}

				i = 0;
				while(i < arr_cnt)
				{
					exe_freq = 0d;
					k = 0;
					while(k < nTask_SunhaengBCnt)
					{
						if(TrFuncs.StrNCmp(s08_temp, precb[k].sItem.cSpecSeqNo, 5) == 0 && TrFuncs.StrNCmp(prec_id, precb[k].cRuleNo, 10) == 0 && TrFuncs.StrCmp(div_no_arr[i], precb[k].sItem.cDivCd) == 0)
						{
							exe_freq = exe_freq + precb[k].sItem.lMdcnExecFreq;
						}
						k ++;
					}

					if(exe_freq >= max_exe_freq)
					{
						max_exe_freq = exe_freq;
					}
					i ++;
				}
			}

			if(gb[0] != 'X')
			{
				return exe_freq;
			}

			return max_exe_freq;
		}

		/// <summary>
		/// Checks whether enough unused prescription rows of this specification have the day count
		/// required by the task's division code. Returns 1 when the quantity product is reached, 0
		/// when no row matches, and -1 when some rows match but not enough. A product of 0 returns
		/// 1.
		/// </summary>
		private int tr_expert_check_trt_day(S_TASK sPrmTask, int iPath)
		{
			#region 사용 변수 선언 및 초기화

			int i = 0;
			int max_day = 0;
			string gb;
			int day_ok = 0, day_warnung = 0;

			// Two characters of cDivCd set the required day bucket: "19" means 61, "18" means 31,
			// "16" means 16. Any other code is used as a plain number.
			gb = TrFuncs.MidX(sPrmTask.sItem.cDivCd, 3, 2);

			if(TrFuncs.StrNCmp(gb, "19", 2) == 0)
				max_day = 61;
			else if(TrFuncs.StrNCmp(gb, "18", 2) == 0)
				max_day = 31;
			else if(TrFuncs.StrNCmp(gb, "16", 2) == 0)
				max_day = 16;
			else 
				max_day = TrFuncs.StrToInt(gb);
			#endregion

			#region 행위별 통과여부 판단
			i = 0;
			while(i < nChubangCnt)
			{
				// A row's prescribed day count is placed in the same buckets. For example, 45 days
				// becomes 31, and 10 stays 10.
				if(s_CBNAE[i].iMprscMdcDdCnt >= 61)
					day_ok = 61;
				else if(s_CBNAE[i].iMprscMdcDdCnt >= 31)
					day_ok = 31;
				else if(s_CBNAE[i].iMprscMdcDdCnt >= 16)
					day_ok = 16;
				else
					day_ok = s_CBNAE[i].iMprscMdcDdCnt;

				if(TrFuncs.StrNCmp(s_CBNAE[i].cSpecSeqNo, sPrmTask.sItem.cSpecSeqNo, 5) == 0)
					if((s_CBNAE[i].lMedcInputPath & iPath) != 0)
						if(s_CBNAE[i].cMprscChkYn == 'N')
							if(max_day == day_ok)
								if(day_warnung < sPrmTask.sItem.fDdMqtyExecFreq * sPrmTask.sItem.lMdcnExecFreq)
								{
									// Each matching row is marked 'Y' as soon as it is used, even
									// if the call later returns -1. Later calls then skip that
									// row. Example: with code "18", a product of 2 and a single
									// 45-day row, the call marks that row and returns -1.
									s_CBNAE[i].cMprscChkYn = 'Y';
									day_warnung ++;
									if(day_warnung == sPrmTask.sItem.fDdMqtyExecFreq * sPrmTask.sItem.lMdcnExecFreq)
										return 1;
								}
				i++;
			}
			#endregion

			#region 하나라도 통과할 경우 문제없음
			if(day_warnung == sPrmTask.sItem.fDdMqtyExecFreq * sPrmTask.sItem.lMdcnExecFreq)
				return 1;
			#endregion

			if(day_warnung == 0)
				return 0;

			return -1;
		}

		/// <summary>
		/// Returns the prescribed day count of the first row whose specification key (5 characters)
		/// and grant number (13 characters) both match, or 0 if no row matches.
		/// </summary>
		private int tr_expert_check_trt_day(string sSeq, string cMprscGrantNo)
		{
			int i;    

			i = 0;
			while(i < nChubangCnt)
			{
				if(TrFuncs.StrNCmp(s_CBNAE[i].cSpecSeqNo, sSeq, 5) == 0 && TrFuncs.StrNCmp(s_CBNAE[i].cMprscGrantNo, cMprscGrantNo, 13) == 0)
				{
					return s_CBNAE[i].iMprscMdcDdCnt;
				}
				i ++;
			}

			return 0;
		}

		/// <summary>
		/// Returns -1 for every input.
		/// </summary>
		private int tr_expert_medi_tot(S_TASK sPrmTask, string gb)
		{
			return -1;
		}

		/// <summary>
		/// Returns 'Y' if any detail line of the specification has an effect number starting with
		/// "396".
		/// </summary>
		private char tr_expert_bunru_flag(string cSeqNo)
		{
			int i;
			i = 0;
			while(i < nSujinCnt_2)
			{
				if(TrFuncs.StrNCmp(s_JRNAE[i].cSpecSeqNo, cSeqNo, 5) == 0)
				{
					if(TrFuncs.StrNCmp(s_JRNAE[i].cMedcEftDivNo, "396", 3) == 0)
					{
						return 'Y';
					}
				}
				i ++;
			}

			return 'N';
		}

		/// <summary>
		/// Sums the quantity products of a specification's fluid-related lines for one volume tier.
		/// Lines whose clause code starts with "06" or "08" are skipped.
		/// </summary>
		private double tr_expert_suaek_count(string cSeqNo, int plStanQtty)
		{
			int i;
			double qty = 0d;
			
			i = 0;
			while(i < nSujinCnt_2)
			{
				if(TrFuncs.StrNCmp(s_JRNAE[i].cSpecSeqNo, cSeqNo, 5) == 0)
				{
					if(TrFuncs.MidX(s_JRNAE[i].cSpecClauseCd, 1, 2).CompareTo("06") != 0 && 
						TrFuncs.MidX(s_JRNAE[i].cSpecClauseCd, 1, 2).CompareTo("08") != 0)
					{
						//약
						if(s_JRNAE[i].cDivTypeCd[0] == '3' && s_JRNAE[i].cMdcCors[0] == 'B'
							&& TrFuncs.MidX(s_JRNAE[i].cMedcEftDivNo, 1, 3).CompareTo("341")!=0
							&& TrFuncs.MidX(s_JRNAE[i].cMedcEftDivNo, 1, 3).CompareTo("349")!=0
							&& TrFuncs.MidX(s_JRNAE[i].cMedcEftDivNo, 1, 3).CompareTo("721")!=0
							&& TrFuncs.MidX(s_JRNAE[i].cMedcEftDivNo, 1, 3).CompareTo("729")!=0
							|| s_JRNAE[i].cDivTypeCd[0] == '4' && (s_JRNAE[i].cDivCd[0] == 'l' || s_JRNAE[i].cDivCd[0] == 'L'))
						{
							// Tier 500 counts lines with a standard quantity above 500, and tier
							// 100 counts 100 to 500 inclusive. Any other plStanQtty adds nothing
							// from medication lines. Example: tier 100, quantity 250, daily amount
							// 1.5 and 2 executions add 3.
							if(plStanQtty == 500 && s_JRNAE[i].lStanQtty > 500 
								|| plStanQtty == 100 && s_JRNAE[i].lStanQtty >= 100 && s_JRNAE[i].lStanQtty <= 500)
							{
								qty = qty + s_JRNAE[i].fDdMqtyExecFreq * s_JRNAE[i].lMdcnExecFreq;
							}
						}
						//주사료
						else if(s_JRNAE[i].cDivTypeCd[0] == '1' && TrFuncs.StrNCmp(s_JRNAE[i].cDivCd, "X2", 2) == 0 && 
							TrFuncs.StrNCmp(s_JRNAE[i].cDivCd, "X2505", 5) != 0 && TrFuncs.StrNCmp(s_JRNAE[i].cDivCd, "X2506", 5) != 0 &&
							TrFuncs.StrNCmp(s_JRNAE[i].cDivCd, "X2507", 5) != 0 && TrFuncs.StrNCmp(s_JRNAE[i].cDivCd, "X2508", 5) != 0
							&& plStanQtty == 100)
						{
							// Injection-fee lines with a division code starting "X2", other than
							// X2505 to X2508, count only toward tier 100 and take no
							// standard-quantity check.
							qty = qty + s_JRNAE[i].fDdMqtyExecFreq * s_JRNAE[i].lMdcnExecFreq;
						}
					}
				}
				i ++;
			}
			return qty;
		}

		/// <summary>
		/// Returns 'Y' if any expert row of the specification has a flag that starts with 'Y'.
		/// </summary>
		private char tr_expert_joosa_flag(string cSeqNo)
		{
			int i;
			i = 0;
			while(i < nDescCnt)
			{
				// Rows with an empty flag are skipped, so the flag is indexed only when it has a
				// character.
				if(exptbase[i].cFlag04.CompareTo("") != 0)
					if(TrFuncs.StrNCmp( exptbase[i].cSpecSeqNo,cSeqNo,5) == 0 && exptbase[i].cFlag04[0] == 'Y')
						return 'Y';
				i ++;
			}
			return 'N';
		}

		/// <summary>
		/// Returns "F1" for an input date that fails validation; otherwise the day before the given
		/// date.
		/// </summary>
		private string tr_expert_day_before(string s_date)
		{
			if(!TrFuncs.IsValidDateTime(s_date))
				return "F1";
			return TrFuncs.AddXDay(s_date, -1);
		}

		/// <summary>
		/// In any mode other than 'Y', this appends each distinct matching division code to
		/// prec_code, keeping its existing contents, and returns a summed amount. In mode 'Y',
		/// prec_code is a division-code prefix, and the result is 0 when no rows match, 1 when only
		/// s_seq_no's rows match, 2 when only other specifications' rows match, and 3 when both do.
		/// </summary>
		private double tr_expert_get_prec_code(string s_seq_no, string prec_id, string gubn, ref string prec_code)
		{
			#region 사용 변수 선언 및 초기화
			int i, j, n_in_cnt, n_de_cnt;
			double sum;
			string si0_prec_cd="";
			int n_temp = 0;
			int n_divno = 0, nLastday = 0, nFirstday = 0;

			// The block bounds are computed the same way as in tr_expert_prec_sujin_count.
			TrFuncs.StrNCpy(ref si0_prec_cd, prec_id, 2);
			n_divno = TrFuncs.StrToInt(si0_prec_cd);

			if(n_divno != 99)
			{
				j = 1;
				while(j < n_divno)
				{
					nFirstday = nFirstday + cntSunhaeng[j];
					j = j + 1;
				}
				nLastday = nFirstday + cntSunhaeng[n_divno];
			}
			else
			{
				nLastday = nTask_SunhaengACnt;
				nFirstday = cntSunhaeng[0];
			}
			
			n_temp = 0;
			n_de_cnt = n_temp;
			n_in_cnt = n_temp;
			i = n_temp;
			sum = 0;
			#endregion
			#region 항목별 증감치 판단
			i = nFirstday;
			while(i  < nLastday)
			{
				// The scan stops at the first rule id that sorts after prec_id in its first ten
				// characters, so rows in the block must be ordered by rule id.
				if(TrFuncs.StrNCmp(prec[i].cRuleNo, prec_id,10) > 0)
					break;
				if(!(prec[i].sItem.fDdMqtyExecFreq * prec[i].sItem.lMdcnExecFreq <= 0))
				{
					if(gubn[0] != 'Y')
					{
						if(TrFuncs.StrNCmp(prec_id, prec[i].cRuleNo,10) == 0)
							if(TrFuncs.StrNCmp( s_seq_no, prec[i].sItem.cSpecSeqNo,5) == 0 || TrFuncs.StrNCmp(s_seq_no, "ALL",3) == 0)
							{
								if(prec_code.IndexOf(prec[i].sItem.cDivCd) == -1)
								{
									TrFuncs.StrCat(ref prec_code, prec[i].sItem.cDivCd);
									TrFuncs.StrCat(ref prec_code, "|");
								}
								// Each row's amount is truncated to an integer before it is added.
								// With 'D' it is the daily amount, with 'T' the execution count,
								// and otherwise their product; for example, 0.5 times 3 adds 1.
								switch(gubn[0])
								{
									case 'D':
										sum = sum + (int)(prec[i].sItem.fDdMqtyExecFreq);
										break;
									case 'T':
										sum = sum + (int)(prec[i].sItem.lMdcnExecFreq);
										break;
									default:
										sum = sum + (int)(prec[i].sItem.fDdMqtyExecFreq * prec[i].sItem.lMdcnExecFreq);
										break;
								}
							}
					}
					else
					{
						// Only rows whose division code starts with the whole of prec_code are
						// counted, split into rows of s_seq_no and rows of other specifications.
						if(TrFuncs.StrNCmp(prec_id, prec[i].cRuleNo,10) == 0 &&
							TrFuncs.StrNCmp(prec_code, prec[i].sItem.cDivCd, TrFuncs.LenX(prec_code)) == 0)
						{
							if(TrFuncs.StrNCmp(s_seq_no, prec[i].sItem.cSpecSeqNo, 5) == 0)
								n_in_cnt ++;
							else
								n_de_cnt ++;
						}
					}
					
				}
				i ++;
				
			}

			// The aprec pass uses the same filters, except that an s_seq_no of "ALL" is not
			// treated as a wildcard here.
			i = 0;
			while(i < nTask_SunhaengRCnt)
			{
				if(!(aprec[i].sItem.fDdMqtyExecFreq  * aprec[i].sItem.lMdcnExecFreq <= 0))
				{
					if(gubn[0] != 'Y')
					{
						if(TrFuncs.StrNCmp(prec_id, aprec[i].cRuleNo,10) == 0)
							if(TrFuncs.StrNCmp(s_seq_no, aprec[i].sItem.cSpecSeqNo,5) == 0)
							{
								if(prec_code.IndexOf(aprec[i].sItem.cDivCd) == -1)
								{
									TrFuncs.StrCat(ref prec_code, aprec[i].sItem.cDivCd);
									TrFuncs.StrCat(ref prec_code, "|");
								}
								switch(gubn[0])
								{
									case 'D':
										sum = sum + (int)(aprec[i].sItem.fDdMqtyExecFreq);
										break;
									case 'T':
										sum = sum + (int)(aprec[i].sItem.lMdcnExecFreq);
										break;
									default:
										sum = sum + (int)(aprec[i].sItem.fDdMqtyExecFreq * aprec[i].sItem.lMdcnExecFreq);
										break;
								}
							}
					}
					else
					{
						if(TrFuncs.StrNCmp(prec_id, aprec[i].cRuleNo,10) == 0 &&
							TrFuncs.StrNCmp(prec_code, aprec[i].sItem.cDivCd, TrFuncs.LenX(prec_code)) == 0)
						{
							if(TrFuncs.StrNCmp(s_seq_no, aprec[i].sItem.cSpecSeqNo, 5) == 0)
								n_in_cnt ++;
							else
								n_de_cnt ++;
						}
					}
					
				}
				i ++;
			}
			#endregion
			#region 증감치 종합 판단
			if(gubn[0] != 'Y')
			{
				
				return sum;
			}

			if(n_in_cnt == 0 && n_de_cnt == 0)
			{
				return 0d;
			}
			if(n_in_cnt > 0 && n_de_cnt == 0)
			{
				return 1d;
			}
			if(n_in_cnt == 0 && n_de_cnt > 0)
			{
				return 2d;
			}
			return 3d;
			#endregion
		}

		/// <summary>
		/// Counts expert rows whose diagnosis table for mode gubn contains diag and whose clause
		/// class matches imom, where 'A' matches any class. It returns 'Y' if more than one row is
		/// counted, or if the single counted row belongs to a specification other than cSeqNo. Rows
		/// are counted individually, so two rows of cSeqNo already give 'Y'.
		/// </summary>
		private char tr_expert_sang_sujin_count(string cSeqNo, string diag, string gubn, string imom)
		{
			int i, n_sunaeng_cnt;
			char frequence;
			n_sunaeng_cnt = 0;
			frequence = 'N';
			// "I", "B", "S" and "K" each select a different diagnosis table. Any other gubn counts
			// nothing and yields 'N'.
			if(gubn == "I")
			{
				i = 0;
				while(i < nDescCnt)
				{
					if(exptbase[i].cDiagIn.ContainsKey(diag))
					{
						if(imom[0] == 'A' || imom[0] == exptbase[i].cClauseCls[0])
						{
							if(TrFuncs.StrNCmp(cSeqNo, exptbase[i].cSpecSeqNo, 5) != 0)
							{
								frequence = 'Y';
							}
							n_sunaeng_cnt ++;
						}
					}
					i ++;
				}
			}
			else if(gubn == "B")
			{
				i = 0;
				while(i < nDescCnt)
				{
					if(exptbase[i].cDiagBin.ContainsKey(diag) == true)
					{
						if(imom[0] == 'A' || imom[0] == exptbase[i].cClauseCls[0])
						{
							if(TrFuncs.StrNCmp(cSeqNo, exptbase[i].cSpecSeqNo, 5) != 0)
							{
								frequence = 'Y';
							}
							n_sunaeng_cnt ++;
						}
					}
					i ++;
				}
			}
			else if(gubn == "S")
			{
				i = 0;
				while(i < nDescCnt)
				{
					if(exptbase[i].cDiagIn_100.ContainsKey(diag) == true)
					{
						if(imom[0] == 'A' || imom[0] == exptbase[i].cClauseCls[0])
						{
							if(TrFuncs.StrNCmp(cSeqNo, exptbase[i].cSpecSeqNo, 5) != 0)
							{
								frequence = 'Y';
							}
							n_sunaeng_cnt ++;
						}
					}
					i ++;
				}
			}
			else if(gubn == "K")
			{
				i = 0;
				while(i < nDescCnt)
				{
					if(exptbase[i].cDiagBin_100.ContainsKey(diag) == true)
					{
						if(imom[0] == 'A' || imom[0] == exptbase[i].cClauseCls[0])
						{
							if(TrFuncs.StrNCmp(cSeqNo, exptbase[i].cSpecSeqNo, 5) != 0)
							{
								frequence = 'Y';
							}
							n_sunaeng_cnt ++;
						}
					}
					i ++;
				}
			}

			// One row that belongs to cSeqNo itself, or no rows at all, gives 'N'.
			if(n_sunaeng_cnt == 1 && frequence == 'Y')
				return 'Y';
			else if(n_sunaeng_cnt <= 1)
				return 'N';
			return 'Y';
		}
		#endregion
	}
}
