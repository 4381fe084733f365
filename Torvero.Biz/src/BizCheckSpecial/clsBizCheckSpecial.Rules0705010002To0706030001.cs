/*
 * Checks the rows of one rule in a task array against quantity limits and records an adjustment, a
 * return or a message when a limit is passed. Each method starts at index 0, sorts the rows first
 * (always or only when cIsSort is 'Y'), then walks consecutive rows while the first 10 characters
 * of cRuleNo equal the shared field strRuleNum. A run of rows with equal 5-character cSpecSeqNo is
 * handled as one group, with its limits and flags fetched from lookup helpers when the group
 * starts. Results go to tr_expert_jrnae_jojung_insert for a single row, tr_expert_jrnae_apit_rtn
 * for a group from its first index, or tr_expert_jrnae_msg. Every method returns 0.
 */
using System;
using System.Windows.Forms;



namespace Torvero.BizCheckSpecial
{
	public partial class clsBizCheckSpecial
	{
		/// <summary>
		/// Keeps a running quantity per specification group and compares it with a day limit plus
		/// two prior counts, inserting adjustment "07050102" or "07050103" for each row where a
		/// total is exceeded.
		/// </summary>
		private int tr_expert_check_0705010002(S_TASK[] sPrmTaskArr)
		{
			int i = 0;
			double dExecQty = 0.0;
			double dSunCnt = 0.0;
			double dSunCnt2 = 0.0;
			char cClauseCls = ' ';
			char cBuKwaBt = 'N';

			S_TASK sTaskT;
			S_TASK sTaskW;

			int j;
			int k;

			// A blank five-character key, so the first row opens a new group unless its own
			// sequence is blank.
			string strOldSeqNo = "".PadRight(5);

			k = 0;

			sTaskT = sPrmTaskArr[j = 0];
			sTaskW = sPrmTaskArr[k = 0];

			string PrcsRtnNo01 = TrFuncs.MidX(sTaskT.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			string strJojung01 = TrFuncs.MidX(sTaskT.cRuleNo, 1, 6) +  "02";
			string strJojung02 = TrFuncs.MidX(sTaskT.cRuleNo, 1, 6) +  "03";
			string strSunhCd01 = TrFuncs.MidX(sTaskT.cRuleNo, 1, 6) +  "0002";
			string strSunhCd02 = TrFuncs.MidX(sTaskT.cRuleNo, 1, 6) +  "0003";

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			k = 0;

			// The sort may have reordered the array, so row 0 is read again before the walk.
			sTaskT = sPrmTaskArr[j = 0];
			sTaskW = sPrmTaskArr[k = 0];

			// A do-while loop, so row 0 is processed before its rule number is checked.
			do
			{
				if (TrFuncs.StrNCmp(sTaskT.sItem.cSpecSeqNo, strOldSeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSeqNo, sTaskT.sItem.cSpecSeqNo, 5);

					i = tr_Expert_ge_inoutday(strOldSeqNo);

					dSunCnt = tr_expert_sunhaeng_exists(sTaskT, strSunhCd01, "X", "A");
					dSunCnt2 = tr_expert_sunhaeng_exists(sTaskT, strSunhCd02, "X", "T");

					cClauseCls = tr_Expert_ge_clause_cls(sTaskT.sItem.cSpecSeqNo);
					cBuKwaBt = tr_expert_special_fetch(sTaskT, "MT001", "");

					// When the first day lookup gives 0, the second lookup supplies the limit.
					if (i == 0)
					{
						i = tr_Expert_ge_trt_day(strOldSeqNo);
					}

					// Clause class '1' doubles the limit, for example 3 days becomes 6.
					if (cClauseCls == '1')
					{
						i = i * 2;
					}

					// The quantity restarts for each group, but the two prior counts and the limit
					// stay fixed for the whole group.
					dExecQty = 0;
				}

				// Example with limit 6 and dSunCnt 2: rows of 1×2 and 1×3 give totals 2 and 5, so
				// 2+2=4 passes but 5+2=7 exceeds 6 and the second row is recorded.
				dExecQty = dExecQty + sTaskT.sItem.fDdMqtyExecFreq * sTaskT.sItem.lMdcnExecFreq;

				if (dExecQty + dSunCnt > i)
				{
					// With a limit of 0, a row is recorded only when the MT001 lookup returned
					// 'Y'.
					if (cBuKwaBt == 'Y' || i > 0)
					{
						tr_expert_jrnae_jojung_insert(sTaskT, "07050102", "B", "N");
					}
				}

				if (dExecQty + dSunCnt2 > i)
				{
					if (cBuKwaBt == 'Y' || i > 0)
					{
						tr_expert_jrnae_jojung_insert(sTaskT, "07050103", "B", "N");
					}
				}

				// Stops at the array end. Otherwise the loop condition ends the walk at the first
				// row of another rule.
				j++;
				if (j >= sPrmTaskArr.Length)
				{
					break;
				}
				else
				{
					sTaskT = sPrmTaskArr[j];
				}
			} while (TrFuncs.StrNCmp(sTaskT.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}

		/// <summary>
		/// Sorts the rows, then for each specification group compares summed frequencies with
		/// limits from tr_Expert_lm_adm_exclusive_cnt. Rows before the cutoff date return the whole
		/// group. Rows from the cutoff on spread the excess over the group's rows as reductions.
		/// </summary>
		private int tr_expert_check_0705020001(S_TASK[] sPrmTaskArr)
		{
			double dAdmSumExecQty;
			double dSangSumExecQty;
			double dJojungCalcQty;
			double dModExecQty;
			double dModSunCnt;
			double dModSunCnt2;
			int iInOut;
			int iPrecExecQty2;
			string strPrecCodeList;
			string strDivCdList;
			char cSangCheck;
			S_TASK sWTask;

			int j;
			SortAscSort comparer = new SortAscSort();
			S_TASK sTask;
			int m;

			string strOldSeqNo = "".PadRight(5);

			m = 0;
			sTask = sPrmTaskArr[j = 0];
			sWTask = sPrmTaskArr[m = 0];

			strPrecCodeList = "";
			strDivCdList = "";

			dSangSumExecQty = dAdmSumExecQty = 0;
			dModSunCnt2 = dModSunCnt = iPrecExecQty2 = 0;
			cSangCheck = ' ';

			string PrcsRtnNo01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			string PrcsRtnNo02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "02";
			string PrcsRtnNo03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "03";
			string PrcsRtnNo04 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "04";
			string PrcsRtnNo05 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "05";
			string PrcsRtnNo06 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) + CONST_STR_PREC_01;
			string strJojung02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "02";
			string strJojung03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "03";
			string strJojung04 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "04";
			string strJojung05 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "05";
			string strJojung06 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "06";
			string strJojung07 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0001";
			string strSunh0002 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0002";
			string strSunh0003 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0003";
			string strSunhCd0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0001";
			string strSunhCd0002 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0002";
			string strSunhCd0003 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0003";
			string PrcsRtnNo0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0001";
			string PrcsRtnNo0002 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0002";
			string PrcsRtnNo0003 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0003";

			// Only the first nTaskCnt rows are sorted. Any rows after them keep their order.
			Array.Sort(sPrmTaskArr, 0, nTaskCnt, comparer);

			m = 0;
			sTask = sPrmTaskArr[j = 0];
			sWTask = sPrmTaskArr[m = 0];

			S_TASK sCompTask;
			int iCompare;

			// sCompTask and iCompare mark the first row of the current group for the scans and the
			// return below.
			sCompTask = sTask;
			iCompare = j;

			do
			{
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strOldSeqNo, 5) != 0)
				{
					sCompTask = sTask;
					iCompare = j;

					dSangSumExecQty = 0;
					strPrecCodeList = "";

					TrFuncs.StrNCpy(ref strOldSeqNo, sTask.sItem.cSpecSeqNo, 5);

					iInOut = tr_Expert_ge_inoutday(strOldSeqNo);

					cSangCheck = tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo);

					// Fills strPrecCodeList with the codes it finds and returns a quantity that is
					// added to the group sum in the pre-cutoff test.
					dAdmSumExecQty = tr_expert_get_prec_code(sTask.sItem.cSpecSeqNo, strSunhCd0001, "T", ref strPrecCodeList);

					// Scans the whole group once so that the sum and code lists are complete
					// before any row is judged.
					while (TrFuncs.StrNCmp(strRuleNum, sCompTask.cRuleNo, 10) == 0
						&& TrFuncs.StrNCmp(strOldSeqNo, sCompTask.sItem.cSpecSeqNo, 5) == 0)
					{
						dSangSumExecQty += sCompTask.sItem.lMdcnExecFreq;
						// IndexOf is a substring test, so a code that already appears inside the
						// list text is not added again. strDivCdList is not cleared between
						// groups, so it collects codes from every group seen so far.
						if (strPrecCodeList.IndexOf(sCompTask.sItem.cDivCd) == -1)
						{
							TrFuncs.StrCat(ref strPrecCodeList, sCompTask.sItem.cDivCd);
							TrFuncs.StrCat(ref strPrecCodeList, "|");
						}

						if (strDivCdList.IndexOf(sCompTask.sItem.cDivCd) == -1)
						{
							TrFuncs.StrCat(ref strDivCdList, sCompTask.sItem.cDivCd);
							TrFuncs.StrCat(ref strDivCdList, "|");
						}

						iCompare++;

						if (iCompare >= sPrmTaskArr.Length)
						{
							break;
						}
						else
						{
							sCompTask = sPrmTaskArr[iCompare];
						}
					}

					// Both limits come from the group's first row and differ only in the code list
					// passed.
					iPrecExecQty2 = tr_Expert_lm_adm_exclusive_cnt(sTask, strPrecCodeList);
					dModSunCnt = tr_Expert_lm_adm_exclusive_cnt(sTask, strDivCdList);

					// Reset to the group start so the reduction walk below begins at the group's
					// first row.
					sCompTask = sTask;
					iCompare = j;

					if (cSangCheck == '1')
					{
						iPrecExecQty2 = iPrecExecQty2 * 2;
						dModSunCnt = dModSunCnt * 2;
					}
				}

				// The dates are compared as 8-character strings on each row. The totals are fixed
				// per group, but rows of one group can still take different branches.
				if (TrFuncs.StrNCmp(sTask.sItem.cUnCostChgDt, "20030101", 8) < 0)
				{
					// A nonzero quantity from the prior-code lookup is required. When it is found,
					// the whole group from its first index is returned under routine number "02".
					if (dAdmSumExecQty + dSangSumExecQty > iPrecExecQty2 && dAdmSumExecQty != 0)
					{
						tr_expert_jrnae_apit_rtn(sPrmTaskArr, iCompare, strOldSeqNo, "ALL", "A", 0, PrcsRtnNo02, "B", "X");

						while (TrFuncs.StrNCmp(strRuleNum, sTask.cRuleNo, 10) == 0
							&& TrFuncs.StrNCmp(strOldSeqNo, sTask.sItem.cSpecSeqNo, 5) == 0)
						{
							j++;
							if (j >= sPrmTaskArr.Length)
							{
								break;
							}
							else
							{
								sTask = sPrmTaskArr[j];
							}
						}

						if (j >= sPrmTaskArr.Length)
						{
							break;
						}

						// In a do-while, continue jumps to the rule test with sTask already on the
						// next group's first row, so that row is not skipped.
						continue;
					}
				}
				else
				{
					// Example: sum 8 and limit 5 give an excess of 3. Rows of quantity 2 and 4
					// then go: 2-3=-1, so the first row is zeroed and the excess becomes 1; 4-1=3,
					// so the second row becomes frequency 3 with daily quantity 1 and the excess
					// becomes -3. Later rows are left alone.
					if (dSangSumExecQty > dModSunCnt)
					{
						dModSunCnt2 = dSangSumExecQty - dModSunCnt;

						while (TrFuncs.StrNCmp(sCompTask.cRuleNo, strRuleNum, 10) == 0
							&& TrFuncs.StrNCmp(strOldSeqNo, sCompTask.sItem.cSpecSeqNo, 5) == 0)
						{
							dModExecQty = sCompTask.sItem.fDdMqtyExecFreq * sCompTask.sItem.lMdcnExecFreq;

							if (dModSunCnt2 > 0)
							{
								dJojungCalcQty = dModExecQty - dModSunCnt2;
								if (dJojungCalcQty <= 0)
								{
									sCompTask.sItem.lMdcnExecFreq = 0;
									sCompTask.sItem.fDdMqtyExecFreq = 0;
									tr_expert_jrnae_jojung_insert(sCompTask, PrcsRtnNo01, "B", "N");
								}
								else if (dJojungCalcQty > 0)
								{
									sCompTask.sItem.lMdcnExecFreq = (int)(dModExecQty - dModSunCnt2);
									sCompTask.sItem.fDdMqtyExecFreq = 1;
									tr_expert_jrnae_jojung_insert(sCompTask, PrcsRtnNo01, "B", "N");
								}

								dModSunCnt2 = dModSunCnt2 - dModExecQty;
							}

							iCompare++;
							if (iCompare >= sPrmTaskArr.Length)
							{
								break;
							}

							sCompTask = sPrmTaskArr[iCompare];
						}

						// Moves j past the rest of the group, because the reductions above already
						// handled all of its rows.
						while (TrFuncs.StrNCmp(strRuleNum, sTask.cRuleNo, 10) == 0
							&& TrFuncs.StrNCmp(strOldSeqNo, sTask.sItem.cSpecSeqNo, 5) == 0)
						{
							j++;
							if (j >= sPrmTaskArr.Length)
							{
								break;
							}
							else
							{
								sTask = sPrmTaskArr[j];
							}
						}

						if (j >= sPrmTaskArr.Length)
						{
							break;
						}
						continue;
					}
				}
				// Normal advance for rows that triggered neither branch.
				j++;
				if (j >= sPrmTaskArr.Length) break;
				sTask = sPrmTaskArr[j];
			} while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);
			return (0);
		}

		/// <summary>
		/// For each specification group, counts the distinct division codes and sums the
		/// frequencies. A group with more than one code whose sum exceeds its exclusive-count limit
		/// is returned whole.
		/// </summary>
		private int tr_expert_check_0705030001(S_TASK[] sPrmTaskArr)
		{
			int i;
			string strTemp;
			int dModCalcQty;
			int dModSunCnt;

			int j;
			S_TASK sTask;

			int k;
			S_TASK sWTask;

			string strOldSeqNo = "".PadRight(5);

			k = 0;
			sTask = sPrmTaskArr[j = 0];
			sWTask = sPrmTaskArr[k = 0];

			strTemp = "";

			dModSunCnt = i = 0;

			string PrcsRtnNo0007 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01;

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}
			k = 0;
			sTask = sPrmTaskArr[j = 0];
			sWTask = sPrmTaskArr[k = 0];
			do
			{
				dModSunCnt = 0;
				dModCalcQty = 0;
				S_TASK sCompTask;
				int iCompare;

				sCompTask = sTask;
				iCompare = j;
				strTemp = "";

				// Each outer pass starts a new group at the current row, because the inner loop
				// always leaves j on the next group's first row.
				TrFuncs.StrNCpy(ref strOldSeqNo, sTask.sItem.cSpecSeqNo, 5);

				// Consumes every row of the group. Example: codes A, B, A with frequencies 2, 1, 3
				// give 2 distinct codes and a sum of 6.
				do
				{
					if (strTemp.IndexOf(sTask.sItem.cDivCd) == -1)
					{
						TrFuncs.StrCat(ref strTemp, sTask.sItem.cDivCd);
						TrFuncs.StrCat(ref strTemp, "|");
						dModCalcQty++;
					}

					dModSunCnt = dModSunCnt + (int)sTask.sItem.lMdcnExecFreq;

					j++;
					if (j >= sPrmTaskArr.Length)
					{
						break;
					}

					sTask = sPrmTaskArr[j];
				} while (TrFuncs.StrNCmp(strRuleNum, sTask.cRuleNo, 10) == 0
					&& TrFuncs.StrNCmp(strOldSeqNo, sTask.sItem.cSpecSeqNo, 5) == 0);


				// A group with a single code is never checked. The outer condition's j test ends
				// the walk once the inner loop has reached the array end.
				if (dModCalcQty > 1)
				{
					i = tr_Expert_lm_adm_exclusive_cnt(sCompTask, strTemp);

					if (dModSunCnt > i)
					{
						tr_expert_jrnae_apit_rtn(sPrmTaskArr, iCompare, strOldSeqNo, "ALL", "A", 0,
							PrcsRtnNo0007, "B", "X");
					}
				}

			} while (j < sPrmTaskArr.Length && TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}

		/// <summary>
		/// For each specification group, sums MM085 rows and other rows separately and returns the
		/// whole group when their total exceeds the day limit and at least one MM085 frequency is
		/// present.
		/// </summary>
		private int tr_expert_check_0705040001(S_TASK[] sPrmTaskArr)
		{
			int dModCalcQty;
			int i;
			int iModSunCnt2;
			string strTemp;

			int j;
			S_TASK sTask;

			int k;
			S_TASK sWTask;

			string strOldSeqNo = "".PadRight(5);

			k = 0;
			sTask = sPrmTaskArr[j = 0];
			sWTask = sPrmTaskArr[k = 0];

			strTemp = "";

			dModCalcQty = 0;
			i = 0;
			iModSunCnt2 = 0;

			string PrcsRtnNo0007 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01;

			if (cIsSort == 'Y')
			{
				tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 1);
			}

			k = 0;
			sTask = sPrmTaskArr[j = 0];
			sWTask = sPrmTaskArr[k = 0];
			do
			{
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strOldSeqNo, 5) != 0)
				{
					dModCalcQty = 0;
					iModSunCnt2 = 0;

					S_TASK sCompTask;
					int iCompare;

					sCompTask = sTask;
					iCompare = j;

					strOldSeqNo = "";
					strTemp = "";

					TrFuncs.StrNCpy(ref strOldSeqNo, sTask.sItem.cSpecSeqNo, 5);

					// The limit is taken once per group from the group's sequence number.
					i = tr_Expert_ge_inoutday(sTask.sItem.cSpecSeqNo);

					while (TrFuncs.StrNCmp(strRuleNum, sCompTask.cRuleNo, 10) == 0
						&& TrFuncs.StrNCmp(strOldSeqNo, sCompTask.sItem.cSpecSeqNo, 5) == 0)
					{
						// Only the first five characters of the division code are compared.
						if (TrFuncs.StrNCmp("MM085", sCompTask.sItem.cDivCd, 5) == 0)
						{
							iModSunCnt2 = iModSunCnt2 + (int)sCompTask.sItem.lMdcnExecFreq;
						}
						else
						{
							dModCalcQty = dModCalcQty + (int)sCompTask.sItem.lMdcnExecFreq;
						}

						if (strTemp.IndexOf(sCompTask.sItem.cDivCd) == -1)
						{
							TrFuncs.StrCat(ref strTemp, sCompTask.sItem.cDivCd);
							TrFuncs.StrCat(ref strTemp, "|");
						}

						iCompare++;
						if (iCompare >= sPrmTaskArr.Length)
						{
							break;
						}
						sCompTask = sPrmTaskArr[iCompare];
					}

					sCompTask = sTask;
					iCompare = j;

					// Example with limit 4: MM085 sum 2 plus others 3 gives 5 > 4, so the group is
					// returned. With an MM085 sum of 0 nothing is returned, whatever the other
					// total.
					if (dModCalcQty + iModSunCnt2 > i && iModSunCnt2 != 0)
					{
						tr_expert_jrnae_apit_rtn(sPrmTaskArr, iCompare, strOldSeqNo, "ALL", "A", 0,
							PrcsRtnNo0007, "B", "X");
					}
				}

				// Rows within a group are stepped through one by one. The check above runs only on
				// each group's first row.
				j++;
				if (j >= sPrmTaskArr.Length) break;
				sTask = sPrmTaskArr[j];

			} while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}

		/// <summary>
		/// Checks a running frequency total against one of three limits chosen by prior-code flags,
		/// and records a per-row adjustment or a message. Both the limits and the routine numbers
		/// depend on whether a prior record was found.
		/// </summary>
		private int tr_expert_check_0706010001(S_TASK[] sPrmTaskArr)
		{
			int iExecQtySum;
			int iSunCnt;
			int iSunCnt2;
			int iSunCnt3;
			char cClauseCls;
			char cSangCheck;
			char cSangCheck2;
			char cSangCheck3;
			char cJorm = 'N';
			char cPreprocess;
			bool bClauseSkip = false;
			string strPrntRemark;
			S_TASK sWTask;

			int j;
			S_TASK sTask;

			int k;

			string strOldSeqNo = "".PadRight(5);

			k = 0;
			sTask = sPrmTaskArr[j = 0];
			sWTask = sPrmTaskArr[k = 0];

			iExecQtySum = iSunCnt = iSunCnt2 = iSunCnt3 = 0;

			cSangCheck = cSangCheck2 = cSangCheck3 = cPreprocess = 'N';

			cClauseCls = 'N';

			string strRtnNo10 = "";
			string strRtnNo0Y = "";
			string strRtnNoX0 = "";

			string PrcsRtnNo01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01;
			string strJojung02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "02";
			string strJojung03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "03";
			string strJojung04 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "04";
			string strJojung05 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "05";
			string PrcsRtnNo011 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01;
			string strJojung022 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "02";
			string strJojung033 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "03";
			string strJojung044 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "04";
			string strJojung055 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "05";
			string strJojung06 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "06";
			string strJojung07 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "07";
			string strSunh0701 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0001";
			string strSunh0702 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0002";
			string strSunh0703 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0003";
			string strSunhCd01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0001";
			string strSunhCd02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0002";
			string strSunhCd03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0003";
			string strSunhCd04 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0004";
			string PrcsRtnNo0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0001";
			string PrcsRtnNo0002 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0002";
			string PrcsRtnNo0003 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0003";

			// Mode 8 returns a "|"-separated remark list. Counting starts at 1 and adds each
			// non-empty entry.
			strPrntRemark = tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 8);

			iSunCnt = 1;

			k = 0;
			sTask = sPrmTaskArr[j = 0];
			sWTask = sPrmTaskArr[k = 0];

			string[] strRemarkArr = strPrntRemark.Split("|".ToCharArray());

			foreach (string strCheckRemark in strRemarkArr)
			{
				if (strCheckRemark.Length == 0) continue;

				iSunCnt++;
			}

			// Example: remarks "a|b|" give 3, so with nTaskCnt 3 nothing is checked.
			if (iSunCnt == nTaskCnt)
			{
				return (0);
			}

			S_TASK sCompTask;
			int iCompare;

			sCompTask = sTask;
			iCompare = j;

			strOldSeqNo = "".PadRight(5);

			do
			{
				// Flags are fetched once per group and reused for each of its rows.
				if (TrFuncs.StrNCmp(sCompTask.sItem.cSpecSeqNo, strOldSeqNo, 5) != 0)
				{
					TrFuncs.StrNCpy(ref strOldSeqNo, sCompTask.sItem.cSpecSeqNo, 5);

					// The clause test reads the current row of the specification. A specification
					// of class '1' is skipped, and later ones are still checked.
					bClauseSkip = false;
					if (tr_Expert_ge_clause_cls(sCompTask.sItem.cSpecSeqNo) == '1')
					{
						bClauseSkip = true;
					}

					cSangCheck = tr_expert_sang_exists_check(sCompTask, strSunhCd01, "I", "X");
					cSangCheck2 = tr_expert_sang_exists_check(sCompTask, strSunhCd02, "I", "X");
					cSangCheck3 = tr_expert_sang_exists_check(sCompTask, strSunhCd03, "I", "X");
					cPreprocess = tr_expert_sang_exists_check(sCompTask, strSunhCd04, "I", "X");

					// cJorm decides the limit set below.
					cJorm = (tr_expert_sunhaeng_exists(sCompTask, strSunh0701, "A", "Y") > 0 ? 'Y' : 'N');
				}

				// The sum adds the current row's frequency.
				if (!bClauseSkip)
				{
					// The total is not reset when a group starts, so it runs over every
					// non-skipped row of the rule.
					iExecQtySum += (int)sCompTask.sItem.lMdcnExecFreq;
				}

				// Without the prior record the limits are 10, 4 and 7 with codes ending
				// "01"-constant, "03" and "04". With it they are 21, 7 and CONST_LEN_KWA_SPDC with
				// "02", "05" and "06". StrNCpy copies 8 characters.
				if (cJorm != 'Y')
				{
					iSunCnt = 10;
					iSunCnt2 = 4;
					iSunCnt3 = 7;
					TrFuncs.StrNCpy(ref strRtnNo10, PrcsRtnNo011, 8);
					TrFuncs.StrNCpy(ref strRtnNo0Y, strJojung033, 8);
					TrFuncs.StrNCpy(ref strRtnNoX0, strJojung044, 8);
				}
				else
				{
					iSunCnt = 21;
					iSunCnt2 = 7;
					iSunCnt3 = CONST_LEN_KWA_SPDC;
					TrFuncs.StrNCpy(ref strRtnNo10, strJojung022, 8);
					TrFuncs.StrNCpy(ref strRtnNo0Y, strJojung055, 8);
					TrFuncs.StrNCpy(ref strRtnNoX0, strJojung06, 8);
				}

				// Checked in order: the second flag uses iSunCnt, then the third uses iSunCnt3,
				// then the first uses iSunCnt2. Example without cJorm and with the second flag:
				// frequencies 6 and 5 give 6 ≤ 10, then 11 > 10, so the second row is recorded.
				if (!bClauseSkip && cSangCheck2 == 'Y')
				{
					// Looked up until it returns 'Y', then kept for the rest of the walk.
					if (cClauseCls != 'Y')
					{
						cClauseCls = tr_expert_sang_sujin_count(strOldSeqNo, strSunhCd02, "I", "2");
					}
					if (iExecQtySum > iSunCnt) tr_expert_jrnae_jojung_insert(sCompTask, strRtnNo10, "B", "X");
				}
				else if (!bClauseSkip)
				{
					if (cSangCheck3 == 'Y')
					{
						if (cClauseCls != 'Y')
						{
							cClauseCls = tr_expert_sang_sujin_count(strOldSeqNo, strSunhCd03, "I", "2");
						}
						if (iExecQtySum > iSunCnt3) tr_expert_jrnae_jojung_insert(sCompTask, strRtnNoX0, "B", "X");
					}
					else
					{
						if (cSangCheck == 'Y')
						{
							if (cClauseCls != 'Y')
							{
								cClauseCls = tr_expert_sang_sujin_count(strOldSeqNo, strSunhCd03, "I", "2");
							}

							if (iExecQtySum > iSunCnt2) tr_expert_jrnae_jojung_insert(sCompTask, strRtnNo0Y, "B", "X");
						}
						else
						{
							// Without any of the four flags, each such row gets message
							// "07060101".
							if (cPreprocess != 'Y')
							{
								tr_expert_jrnae_msg(sCompTask, "07060101", "N", '1');
							}
						}
					}
				}

				iCompare++;

				if (iCompare >= sPrmTaskArr.Length)
				{
					break;
				}
				else
				{
					sCompTask = sPrmTaskArr[iCompare];
				}
			} while (TrFuncs.StrNCmp(sCompTask.cRuleNo, strRuleNum, 10) == 0);

			// Re-sorts with mode 2 after the checks. The returned remark is not read again.
			strPrntRemark = tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 2);

			return (0);
		}

		/// <summary>
		/// Sums the rule's frequencies in a first pass, then in a second pass picks one limit from
		/// prior-record flags and records "05", "03" or the constant-suffixed adjustment. Most
		/// branches stop after the first row.
		/// </summary>
		private int tr_expert_check_0706020001(S_TASK[] sPrmTaskArr)
		{
			int iCompare;
			int iExecQtySum;
			int iCalcCalcCnt;
			char cClauseCls;
			char cKroBt = 'N';
			char cKroBt2;
			char cPreProc;
			char cKroJrm = 'N';
			char cSangCheck;
			string strPrntRemark;
			int k;
			S_TASK sCompTask;
			int j;
			S_TASK sTask;

			int m;

			string strOldSeqNo = "".PadRight(5);

			m = 0;
			sTask = sPrmTaskArr[j = 0];
			sCompTask = sPrmTaskArr[m = 0];

			iExecQtySum = 0;
			cClauseCls = ' ';
			k = j;

			cPreProc = cKroBt2 = cKroBt = 'N';
			cSangCheck = 'N';

			string PrcsRtnNo01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01;
			string strJojung02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "02";
			string strJojung03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "03";
			string strJojung04 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "04";
			string PrcsRtnNo011 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01;
			string strSunh0701 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0001";
			string strSunh0702 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0002";
			string strSunh0703 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0003";
			string strSunhCd01 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0001";
			string strSunhCd02 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0002";
			string strSunhCd03 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0003";
			string PrcsRtnNo0001 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0001";
			string PrcsRtnNo0002 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0002";
			string PrcsRtnNo0003 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  "0003";

			// Uses the same remark count and early return as the mode 8 check, here with sort mode
			// 3.
			strPrntRemark = tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 3);

			k = j = 0;
			sTask = sPrmTaskArr[j = 0];
			sCompTask = sPrmTaskArr[k = 0];

			iCalcCalcCnt = 1;

			string[] strRemarkArr = strPrntRemark.Split("|".ToCharArray());

			foreach (string strCheckRemark in strRemarkArr)
			{
				if (strCheckRemark.Length == 0) continue;

				iCalcCalcCnt++;
			}

			if (iCalcCalcCnt == nTaskCnt)
			{
				return (0);
			}

			// cKroBt is overwritten in the second pass before it is read, so these lookups only
			// run their queries.
			cKroBt = tr_expert_task_seq_count(sPrmTaskArr, j, "ALL", "O");

			if (cKroBt != 'O')
			{
				cKroBt = tr_expert_sang_sujin_count(sTask.sItem.cSpecSeqNo, strSunhCd01, "I", "2");
				// cKroJrm and cKroBt2 still hold their initial 'N' here, so only the first sujin
				// query runs.
				if (cKroBt != 'O' && cKroJrm == 'Y')
				{
					cKroBt = tr_expert_sang_sujin_count(sTask.sItem.cSpecSeqNo, strSunhCd03, "I", "2");
					if (cKroBt != 'O')
					{
						cKroBt = tr_expert_prec_sujin_count(sTask.sItem.cSpecSeqNo, PrcsRtnNo0001, "2");
					}
				}

				if (cKroBt != 'Y' && cKroBt2 == 'Y')
				{
					cKroBt = tr_expert_sang_sujin_count(sTask.sItem.cSpecSeqNo, strSunhCd02, "I", "2");
				}
			}

			// First pass: stops at the first group of clause class '1' and adds only rows whose
			// daily quantity times frequency is positive.
			do
			{
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strOldSeqNo, 5) != 0)
				{
					if (tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo) == '1')
					{
						break;
					}
					TrFuncs.StrNCpy(ref strOldSeqNo, sTask.sItem.cSpecSeqNo, 5);
				}
				if (sTask.sItem.fDdMqtyExecFreq * sTask.sItem.lMdcnExecFreq > 0)
				{
					iExecQtySum += (int)sTask.sItem.lMdcnExecFreq;
				}

				j++;
				if (j >= sPrmTaskArr.Length)
				{
					break;
				}
				else
				{
					sTask = sPrmTaskArr[j];
				}
			} while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			strOldSeqNo = "";
			// Second pass, restarting from the first row.
			sCompTask = sPrmTaskArr[k];
			iCompare = k;
			do
			{
				if (TrFuncs.StrNCmp(sCompTask.sItem.cSpecSeqNo, strOldSeqNo, 5) != 0)
				{
					if (tr_Expert_ge_clause_cls(sCompTask.sItem.cSpecSeqNo) == '1')
					{
						break;
					}

					TrFuncs.StrNCpy(ref strOldSeqNo, sCompTask.sItem.cSpecSeqNo, 5);

					// Without the first prior record nothing is recorded for the rule.
					if (tr_expert_sang_exists_check(sCompTask, strSunhCd01, "I", "2") != 'Y')
					{
						return (0);
					}

					cKroBt = tr_expert_sang_exists_check(sCompTask, strSunhCd02, "I", "2");
					cKroBt2 = tr_expert_sang_exists_check(sCompTask, strSunhCd03, "I", "2");
					cPreProc = tr_expert_sang_exists_check(sCompTask, "0704020006", "B", "X");
					cSangCheck = tr_expert_sang_exists_check(sCompTask, TrFuncs.MidX(sCompTask.cRuleNo, 1, 6) +  "0004", "I", "X");

					cKroJrm = (tr_expert_sunhaeng_exists(sCompTask, strSunh0701, "2", "Y") == 1 ? 'Y' : 'N');
					cClauseCls = (tr_expert_sunhaeng_exists(sCompTask, strSunh0702, "2", "Y") == 1 ? 'Y' : 'N');

					// The third flag is accepted only together with the first prior record.
					if (cKroBt2 == 'Y' && cKroJrm != 'Y')
					{
						return (0);
					}
				}

				// Only this branch and the cutoff branch for cKroBt keep walking. Because
				// iExecQtySum is a rule-wide total, a sum of 9 with cKroBt 'Y' on or after the
				// cutoff records "03" on every row.
				if (cSangCheck == 'Y' && cClauseCls == 'Y')
				{
					tr_expert_jrnae_jojung_insert(sCompTask, TrFuncs.MidX(sCompTask.cRuleNo, 1, 6) +  "05", "B", "X");
				}
				else
				{
					if (cKroBt2 == 'Y')
					{
						if (iExecQtySum > CONST_LEN_KWA_SPDC)
						{
							tr_expert_jrnae_jojung_insert(sCompTask, TrFuncs.MidX(sCompTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01, "B", "X");
						}
						break;
					}
					else
					{
						if (cKroBt == 'Y')
						{
							// Dates are compared as 8-character strings. Rows before the cutoff
							// use the larger CONST_LEN_KWA_SPDC limit and end the pass.
							if (TrFuncs.StrNCmp(sCompTask.sItem.cUnCostChgDt, "20021101", 8) >= 0)
							{
								if (iExecQtySum > 7)
								{
									tr_expert_jrnae_jojung_insert(sCompTask, TrFuncs.MidX(sCompTask.cRuleNo, 1, 6) +  "03", "B", "X");
								}
							}
							else
							{
								if (iExecQtySum > CONST_LEN_KWA_SPDC)
								{
									tr_expert_jrnae_jojung_insert(sCompTask, TrFuncs.MidX(sCompTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01, "B", "X");
								}
								break;
							}
						}
						else
						{
							// The preprocess flag gives a message instead of an adjustment, and
							// the pass ends either way.
							if (cPreProc == 'Y')
							{
								tr_expert_jrnae_msg(sCompTask, TrFuncs.MidX(sCompTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01, "N", '1');
								break;
							}
							else
							{
								if (iExecQtySum > 7)
								{
									tr_expert_jrnae_jojung_insert(sCompTask, TrFuncs.MidX(sCompTask.cRuleNo, 1, 6) +  "03", "B", "X");
								}
							}
							break;
						}
					}
				}
				iCompare++;
				if (iCompare >= sPrmTaskArr.Length)
				{
					break;
				}
				else
				{
					sCompTask = sPrmTaskArr[iCompare];
				}
			} while (TrFuncs.StrNCmp(sCompTask.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}

		/// <summary>
		/// Keeps a running frequency total over the rule's rows until the first group of clause
		/// class '1', and records an adjustment on each row where the total exceeds 21.
		/// </summary>
		private int tr_expert_check_0706030001(S_TASK[] sPrmTaskArr)
		{
			int iExecQtySum;

			int j;
			S_TASK sTask;

			int k;
			S_TASK sWTask;

			string strOldSeqNo = "".PadRight(5);

			k = 0;
			sTask = sPrmTaskArr[j = 0];
			sWTask = sPrmTaskArr[k = 0];

			iExecQtySum = 0;

			string PrcsRtnNo0008 = TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01;

			tr_expert_process_sort(sPrmTaskArr, ref nTaskCnt, 2);
			k = 0;
			sTask = sPrmTaskArr[j = 0];
			sWTask = sPrmTaskArr[k = 0];
			// The return value of this call is not used.
			tr_expert_task_seq_count(sPrmTaskArr, 0, "ALL", "2");
			do
			{
				if (TrFuncs.StrNCmp(sTask.sItem.cSpecSeqNo, strOldSeqNo, 5) != 0)
				{
					if (tr_Expert_ge_clause_cls(sTask.sItem.cSpecSeqNo) == '1')
					{
						break;
					}

					TrFuncs.StrNCpy(ref strOldSeqNo, sTask.sItem.cSpecSeqNo, 5);
				}

				// Example: frequencies 10, 10 and 5 give 10, 20 and 25, so the third row is
				// recorded, and so is each later row while the total stays above 21.
				iExecQtySum += (int)sTask.sItem.lMdcnExecFreq;

				if (iExecQtySum > 21)
				{
					tr_expert_jrnae_jojung_insert(sTask, TrFuncs.MidX(sTask.cRuleNo, 1, 6) +  CONST_STR_PREC_01, "B", "X");
				}

				j++;
				if (j >= sPrmTaskArr.Length)
				{
					break;
				}
				else
				{
					sTask = sPrmTaskArr[j];
				}
			} while (TrFuncs.StrNCmp(sTask.cRuleNo, strRuleNum, 10) == 0);

			return (0);
		}

	}
}
